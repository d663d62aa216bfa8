/*
 * Tests the CSV import's file and grid helpers, plus some shared controls, directly and without
 * any window. Each test instance gets its own temporary folder, created in the constructor and
 * deleted with its contents in Dispose. FileWith writes each CSV text there under a fresh name.
 * The CSVParser tests pass a file path, an encoding name and a separator, then read the file back
 * or inspect a grid to see what the parser did.
 */
using System.Collections;
using System.Text;
using GN_Admin.Common_methods;
using GN_Admin.ImportCSV.Methods;
using gnCommonControls;
using lanroVio;

namespace GN_Admin.Tests
{
    public class ImportToolsTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so every test works in a folder of its own.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "gn_csv_" + Guid.NewGuid().ToString("N"));

        public ImportToolsTests() => Directory.CreateDirectory(folder);

        public void Dispose() => Directory.Delete(folder, true);

        string FileWith(string text)
        {
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".csv");
            // Encoding.UTF8 puts a byte order mark before the text.
            File.WriteAllText(path, text, Encoding.UTF8);
            return path;
        }

        [Fact]
        public void ReadCSVFile_adds_a_header_when_the_file_has_none()
        {
            string path = FileWith("1;a;\r\n2;b;\r\n");
            // The file has two fields per row, and each line ends in the separator. The generated
            // names are Kolumna 1 and Kolumna 2, the header line keeps the trailing separator, and
            // the returned Boolean reports it.
            var (result, endsWithSeparator) = CSVParser.ReadCSVFile(path, "UTF-8", ";", false, "Kolumna");
            Assert.True(endsWithSeparator);
            Assert.StartsWith("Kolumna 1;Kolumna 2;" + Environment.NewLine + "1;a;", File.ReadAllText(result));

            string noTrailing = FileWith("1;a\r\n2;b\r\n");
            // The header is written into the input file itself, as reading noTrailing shows.
            // Without trailing separators the header ends right after K 2.
            Assert.False(CSVParser.ReadCSVFile(noTrailing, "UTF-8", ";", false, "K").Item2);
            Assert.StartsWith("K 1;K 2" + Environment.NewLine, File.ReadAllText(noTrailing));
        }

        [Fact]
        public void ReadCSVFile_with_a_header_looks_at_the_first_row_only()
        {
            // With a header only the first line counts. ID;Nazwa; gives true even though the data
            // row does not end with the separator, and the reverse case gives false.
            Assert.True(CSVParser.ReadCSVFile(FileWith("ID;Nazwa;\r\n1;a\r\n"), "UTF-8", ";", true, "K").Item2);
            string path = FileWith("ID;Nazwa\r\n1;a;\r\n");
            Assert.False(CSVParser.ReadCSVFile(path, "UTF-8", ";", true, "K").Item2);
            // A file that has a header keeps exactly the same text.
            Assert.Equal("ID;Nazwa\r\n1;a;\r\n", File.ReadAllText(path));
        }

        [Fact]
        public void FixIncorrectLineBreaks_joins_a_broken_row_and_leaves_a_long_one_alone_in_the_2_file()
        {
            // The header has three fields. Row 1 breaks after dwie and has too few fields, so it
            // is joined to the next line with nothing in between, giving dwielinie. Row 2 has four
            // fields and is not changed.
            string path = FileWith("ID;Opis;Cena\r\n1;dwie\r\nlinie;5\r\n2;jedna;6;7\r\n3;trzy;8\r\n");
            CSVParser.FixIncorrectLineBreaks(path, "UTF-8", ";");
            // The result goes to a new file whose name is the input path with 2 appended.
            var lines = File.ReadAllLines(path + "2");
            Assert.Equal(new[] { "ID;Opis;Cena", "1;dwielinie;5", "2;jedna;6;7", "3;trzy;8" }, lines);
        }

        [Fact]
        public void ConvertToLineBreak_strips_tabs_inside_rows_and_keeps_a_last_row_without_a_separator()
        {
            // The last row has no line break but is still written and gets one. The tab between a
            // and b is dropped rather than turned into a separator.
            string path = FileWith("a\tb;c\nd;e\nlast");
            CSVParser.ConvertToLineBreak(path, "UTF-8", "\n");
            Assert.Equal("ab;c" + Environment.NewLine + "d;e" + Environment.NewLine + "last" + Environment.NewLine, File.ReadAllText(path));
            // A file that already ends with the break gets no extra empty line.
            string ended = FileWith("a;b\n");
            CSVParser.ConvertToLineBreak(ended, "UTF-8", "\n");
            Assert.Equal("a;b" + Environment.NewLine, File.ReadAllText(ended));
        }

        [Fact]
        public void ParseDataToDataGridView_fills_columns_and_rows_with_empty_fields_as_null()
        {
            // The header's trailing separator gives no third column, and an empty Nazwa becomes
            // null rather than an empty string. Only two data rows are expected, even though a
            // third row follows the blank line.
            string path = FileWith("ID;Nazwa;\r\n1;;\r\n2;b;\r\n\r\n3;c;\r\n");
            using var grid = new DataGridView();
            CSVParser.ParseDataToDataGridView(grid, path, "UTF-8", ";", true);
            Assert.Equal(new[] { "ID", "Nazwa" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            // AllowUserToAddRows is on by default, so the grid's empty new row is filtered out
            // before counting.
            var rows = grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();
            Assert.Equal(2, rows.Count);
            Assert.Null(rows[0].Cells[1].Value);
            Assert.Equal("b", rows[1].Cells[1].Value);
        }

        [Fact]
        public void ReadWithEncoding_picks_the_encoding_by_name()
        {
            string path = Path.Combine(folder, "enc.txt");
            File.WriteAllText(path, "zażółć", Encoding.GetEncoding(1250));
            using (var reader = FileTools.ReadWithEncoding(path, "Windows-1250"))
                Assert.Equal("zażółć", reader.ReadToEnd());
            File.WriteAllText(path, "zażółć", Encoding.GetEncoding("ISO-8859-2"));
            using (var reader = FileTools.ReadWithEncoding(path, "ISO-8859-2"))
                Assert.Equal("zażółć", reader.ReadToEnd());
            File.WriteAllText(path, "zażółć", Encoding.UTF32);
            using (var reader = FileTools.ReadWithEncoding(path, "UTF-32"))
                Assert.Equal("zażółć", reader.ReadToEnd());
            // A name the helper does not know throws FormatException rather than picking some
            // other encoding.
            Assert.Throws<FormatException>(() => FileTools.ReadWithEncoding(path, "Windows-xyz"));
        }

        [Fact]
        public void NumberOfOccurences_counts_without_overlaps()
        {
            Assert.Equal(2, "a;;b;;c".NumberOfOccurences(";;", true));
            // With false the lower-case x is not counted, so that match is case-sensitive. In the
            // first case the two ;; pairs are apart, and both count.
            Assert.Equal(1, "aXbx".NumberOfOccurences("X", false));
        }

        [Fact]
        public void Accelerators_are_found_by_AcceleratorKey_and_read_by_raw_keys()
        {
            Hashtable table = Parametry.accelHash;
            // The same Hashtable answers to an AcceleratorKey wrapper and to a bare Keys value,
            // including combined flags such as Alt+F for Filter.
            Assert.True(table.ContainsKey(new AcceleratorKey(Keys.F10)));
            Assert.Equal(Accelerators.Exit, table[Keys.F10]);
            Assert.Equal(Accelerators.Filter, table[Keys.F | Keys.Alt]);
            Assert.False(table.ContainsKey(new AcceleratorKey(Keys.F11)));
        }

        [Fact]
        public void ImageListColumn_keeps_values_unique_and_picks_the_picture()
        {
            Image ok = new Bitmap(1, 1), error = new Bitmap(2, 2), unknown = new Bitmap(3, 3), none = new Bitmap(4, 4);
            var column = new gnDataGridViewImageListColumn { DefaultImage = unknown, NullValueImage = none };
            column.Images.Add(new gnDataGridViewImageListColumn.ImageListItem { Value = 0, Image = ok });
            column.Images.Add(new gnDataGridViewImageListColumn.ImageListItem { Value = 4, Image = error });
            column.Images.Add(new gnDataGridViewImageListColumn.ImageListItem { Value = 4, Image = ok });
            column.Images.Add(new gnDataGridViewImageListColumn.ImageListItem { Value = -1, Image = ok });
            // The repeated 4 becomes 5 and the -1 becomes 6, while the first item with 4 keeps its
            // picture.
            Assert.Equal(new[] { 0, 4, 5, 6 }, column.Images.Select(i => i.Value));

            using var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add(column);
            // A long 4 still picks the picture stored for the int value 4. DBNull picks
            // NullValueImage, and 9, which no item has, picks DefaultImage.
            grid.Rows.Add(4L);
            grid.Rows.Add(DBNull.Value);
            grid.Rows.Add((object)9);
            Assert.Same(error, grid.Rows[0].Cells[0].FormattedValue);
            Assert.Same(none, grid.Rows[1].Cells[0].FormattedValue);
            Assert.Same(unknown, grid.Rows[2].Cells[0].FormattedValue);
        }
    }
}
