/*
 * Loads a delimited text file into a grid and inserts its rows into an SQL Server table. Reading
 * copies the chosen file to a temporary working file, settles its line breaks, and hands it to
 * CSVParser, which produces intermediate files that fill the grid and are then deleted. Checking
 * compares the grid's column names and cell lengths with the table's metadata and lists mismatches
 * in F_CharacterLength, which can call JumpToRow back. Import sends one parameterized INSERT per
 * row. F_EditMenu gets the current column and this form so it can reach TableName and
 * TableColumns, and the hint text shown in empty boxes is treated as no input.
 */
using System.Data;
using GN_Admin.Common_methods;
using GN_Admin.ImportCSV.Forms_CompatibilityDetails;
using GN_Admin.ImportCSV.Forms_EditMenu;
using GN_Admin.ImportCSV.Methods;
using lanroVio;
using Microsoft.Data.SqlClient;

namespace GN_Admin.ImportCSV
{
    /// <summary>
    /// Imports a CSV file into a table: reads a working copy of the file through CSVParser into the
    /// grid, checks the grid against the table (F_CharacterLength), lets a column be edited
    /// (F_EditMenu, for the current cell's column) and inserts the rows.
    /// </summary>
    public class F_ImportCSV : Form
    {
        /// <summary>
        /// Takes the place of a row number in a checked pair when the table has no such column; its
        /// lengths are recorded as 0 and 0.
        /// </summary>
        public const string MissingColumn = "Nie znaleziono odpowiadającej kolumny";
        const string SeparatorHint = "Separator kolumn", DefaultNameHint = "Domyślna nazwa kolumny", TableHint = "Nazwa tabeli";

        private TextBox TB_file;
        private Button BT_file;
        private ComboBox CB_encoding;
        private TextBox TB_separator;
        private CheckBox CHB_header;
        private TextBox TB_defaultName;
        private Button BT_read;
        private TextBox TB_table;
        private Button BT_check;
        private Button BT_import;
        private Button BT_editColumn;
        private DataGridView DGV_data;

        public F_ImportCSV()
        {
            InitializeComponent();
            Placeholder.AddPlaceHolder(TB_separator, SeparatorHint);
            Placeholder.AddPlaceHolder(TB_defaultName, DefaultNameHint);
            Placeholder.AddPlaceHolder(TB_table, TableHint);
        }

        /// <summary>
        /// The placeholder shows the hint as the box's text, so both the hint and an empty box
        /// yield the fallback; for example, a separator box showing "Separator kolumn" gives ";".
        /// </summary>
        static string Value(TextBox box, string hint, string empty) => box.Text == hint || box.Text.Length == 0 ? empty : box.Text;

        /// <summary>A table or column name as an SQL identifier: in brackets, a ']' doubled.</summary>
        public static string Quoted(string name) => "[" + name.Replace("]", "]]") + "]";

        /// <summary>
        /// Empty while the table box shows its hint; surrounding spaces are trimmed before every
        /// database call.
        /// </summary>
        public string TableName => Value(TB_table, TableHint, "").Trim();

        /// <summary>The table's columns: name, maximum length in characters (-1 unlimited or not text).</summary>
        public Dictionary<string, int> TableColumns()
        {
            // Matches names case-insensitively, so a grid column "NAZWA" finds a table column
            // "Nazwa" when CheckCompatibility looks it up.
            var columns = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            // The metadata arrives as the DataSource of SQLMethods' result and is read through its
            // columns "Typ", "Długość" and "Nazwa kolumny".
            foreach (DataRow row in ((DataTable)SQLMethods.GetTablePropertiesQuery(TableName).DataSource).Rows)
            {
                string type = Convert.ToString(row["Typ"]).ToLowerInvariant();
                int length = Convert.ToInt32(row["Długość"]);
                // A type without "char" or a negative length gives -1, which means no limit; a
                // type starting with "n" halves the length, so nvarchar with 100 gives 50, while
                // varchar with 100 stays 100.
                columns[(string)row["Nazwa kolumny"]] = !type.Contains("char") || length < 0 ? -1 : type.StartsWith("n") ? length / 2 : length;
            }
            return columns;
        }

        private void BT_file_Click(object sender, EventArgs e)
        {
            // An empty result leaves the previous path in the box.
            string file = PickFile.MenuDialog("Wybierz plik CSV", null!, "Pliki CSV (*.csv;*.txt)|*.csv;*.txt|Wszystkie pliki (*.*)|*.*");
            if (file.Length > 0)
                TB_file.Text = file;
        }

        /// <summary>Reads a working copy of the file into the grid; the user's file is not rewritten.</summary>
        private void BT_read_Click(object sender, EventArgs e)
        {
            // The separator falls back to ";" when the box is empty or shows its hint.
            string file = TB_file.Text, encoding = CB_encoding.Text, separator = Value(TB_separator, SeparatorHint, ";");
            if (!File.Exists(file))
            {
                MessageBox.Show("Wybierz plik CSV.", "Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (FileTools.IsFileLocked(file))
            {
                MessageBox.Show("Plik jest używany przez inny program.", "Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The working copy sits in the temp folder under the source's file name, so the user's
            // file is only read; reading another file with the same name overwrites the earlier
            // copy.
            string work = Path.Combine(Path.GetTempPath(), "GN_Admin_import_" + Path.GetFileName(file));
            string text;
            using (var reader = FileTools.ReadWithEncoding(file, encoding))
                text = reader.ReadToEnd();
            // A single CRLF anywhere makes CRLF the line separator; otherwise LF is used.
            string lineSeparator = text.Contains("\r\n") ? "\r\n" : "\n";
            FileTools.WriteWithEncocding(work, text, encoding);
            CSVParser.ConvertToLineBreak(work, encoding, lineSeparator);
            // ReadCSVFile returns the path of its output and whether lines end with a separator;
            // with no default name given, generated column names start from "Kolumna".
            var (path, endsWithSeparator) = CSVParser.ReadCSVFile(work, encoding, separator, CHB_header.Checked, Value(TB_defaultName, DefaultNameHint, "Kolumna"));
            // The grid is then filled from path + "2", not from path itself, after both the rows
            // and the columns have been cleared.
            CSVParser.FixIncorrectLineBreaks(path, encoding, separator);
            DGV_data.Rows.Clear();
            DGV_data.Columns.Clear();
            CSVParser.ParseDataToDataGridView(DGV_data, path + "2", encoding, separator, endsWithSeparator);
            // Rows keep the file's order, so that the row numbers listed by the checks stay right.
            foreach (DataGridViewColumn column in DGV_data.Columns)
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
            // Both intermediate files are removed once the grid holds the data.
            File.Delete(path);
            File.Delete(path + "2");
        }

        private bool TableExists()
        {
            // Shows a warning and returns false when the table is missing, so callers can simply
            // stop.
            if (SQLMethods.CheckIfTableExists(TableName))
                return true;
            MessageBox.Show("Tabela " + TableName + " nie istnieje.", "Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Lists grid columns that the table lacks and cells longer than their column allows, as
        /// pairs of column name and row (F_CharacterLength's "Kolumna" and "Wiersz") with pairs of
        /// length and maximum length.
        /// </summary>
        public void CheckCompatibility()
        {
            // The table must exist before its column limits are read; the limits are fetched once
            // for all grid columns.
            if (!TableExists())
                return;
            var maxLengths = TableColumns();
            var cells = new List<string>();
            var lengths = new List<int>();
            foreach (DataGridViewColumn column in DGV_data.Columns)
            {
                // A column that the table lacks adds a single pair and its cells are not checked,
                // so the later lookup in maxLengths only sees columns that exist.
                if (!SQLMethods.CheckIfColumnExists(TableName, column.Name))
                {
                    cells.AddRange(new[] { column.Name, MissingColumn });
                    lengths.AddRange(new[] { 0, 0 });
                    continue;
                }
                int max = maxLengths[column.Name];
                // Skips the new-row placeholder and columns whose limit is -1. A null cell becomes
                // "" and never overflows. For example, with a limit of 10, a 12-character cell at
                // row index 4 adds the pair (name, "5") and the lengths (12, 10).
                foreach (DataGridViewRow row in DGV_data.Rows)
                    if (!row.IsNewRow && max >= 0 && Convert.ToString(row.Cells[column.Index].Value)!.Length > max)
                    {
                        cells.AddRange(new[] { column.Name, (row.Index + 1).ToString() });
                        lengths.AddRange(new[] { Convert.ToString(row.Cells[column.Index].Value)!.Length, max });
                    }
            }
            // No pairs means every column exists and every cell fits.
            if (cells.Count == 0)
            {
                MessageBox.Show("Dane są zgodne z tabelą " + TableName + ".", "Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The list opens without blocking, owned by this form, so the grid stays usable while
            // jumping between the listed cells.
            var details = new F_CharacterLength();
            details.PrintOverflowingCells(cells, lengths);
            details.Show(this);
        }

        /// <summary>Selects the cell of a listed column and row (numbered from 1), in F_CharacterLength's order.</summary>
        public void JumpToRow(List<string> columnAndRow)
        {
            // Expects [column name, row number from 1]; a pair holding MissingColumn in place of
            // the row number does not parse.
            DGV_data.CurrentCell = DGV_data.Rows[int.Parse(columnAndRow[1]) - 1].Cells[columnAndRow[0]];
            DGV_data.Focus();
        }

        /// <summary>Inserts the grid's rows into the table, an empty cell as NULL.</summary>
        public void Import()
        {
            if (!TableExists())
                return;
            // One column list builds both the column names and the parameter names, so every
            // @p<index> lines up with its column.
            var columns = DGV_data.Columns.Cast<DataGridViewColumn>().ToList();
            // For columns Id and Name at indexes 0 and 1 on table T, this gives INSERT INTO [T]
            // ([Id], [Name]) VALUES (@p0, @p1).
            string sql = "INSERT INTO " + Quoted(TableName) + " (" + string.Join(", ", columns.Select(c => Quoted(c.Name))) +
                         ") VALUES (" + string.Join(", ", columns.Select(c => "@p" + c.Index)) + ")";
            int inserted = 0;
            foreach (DataGridViewRow row in DGV_data.Rows)
            {
                if (row.IsNewRow)
                    continue;
                // Each row is its own statement on the shared connection with no transaction, so
                // rows inserted before an error remain in the table.
                using var cmd = new SqlCommand(sql, CommonInfo.Conn);
                // A null cell is sent as DBNull, which the table stores as NULL.
                foreach (var column in columns)
                    cmd.Parameters.AddWithValue("@p" + column.Index, row.Cells[column.Index].Value ?? DBNull.Value);
                try
                {
                    cmd.ExecuteNonQuery();
                    inserted++;
                }
                catch (SqlException ex)
                {
                    // Stops at the first failing row, naming it from 1 and reporting how many rows
                    // went in before it.
                    MessageBox.Show($"Błąd w wierszu {row.Index + 1}: {ex.Message}\nZaimportowano wierszy: {inserted}", "Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            MessageBox.Show("Zaimportowano wierszy: " + inserted, "Import CSV", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void BT_editColumn_Click(object sender, EventArgs e)
        {
            // With no current cell (for example, an empty grid), no column can be edited.
            if (DGV_data.CurrentCell == null)
                return;
            // The menu is modal and changes this grid's column object directly.
            using var menu = new F_EditMenu(DGV_data.CurrentCell.OwningColumn, this);
            menu.ShowDialog(this);
        }

        /// <summary>
        /// The encoding list starts at UTF-8, and its text goes as-is to FileTools and CSVParser;
        /// the grid does not offer an empty row for new input.
        /// </summary>
        private void InitializeComponent()
        {
            TB_file = new TextBox { Name = "TB_file", Location = new Point(12, 12), Size = new Size(420, 22), ReadOnly = true };
            BT_file = new Button { Name = "BT_file", Text = "Plik...", Location = new Point(438, 10), Size = new Size(75, 25) };
            CB_encoding = new ComboBox { Name = "CB_encoding", Location = new Point(12, 42), Size = new Size(120, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            CB_encoding.Items.AddRange(new object[] { "Windows-1250", "UTF-8", "UTF-32", "ISO-8859-2", "Domyślne" });
            CB_encoding.SelectedIndex = 1;
            TB_separator = new TextBox { Name = "TB_separator", Location = new Point(138, 42), Size = new Size(110, 22) };
            CHB_header = new CheckBox { Name = "CHB_header", Text = "Pierwszy wiersz to nazwy kolumn", Location = new Point(254, 42), Size = new Size(220, 22), Checked = true };
            TB_defaultName = new TextBox { Name = "TB_defaultName", Location = new Point(480, 42), Size = new Size(150, 22) };
            BT_read = new Button { Name = "BT_read", Text = "Wczytaj", Location = new Point(636, 40), Size = new Size(80, 25) };
            TB_table = new TextBox { Name = "TB_table", Location = new Point(12, 72), Size = new Size(236, 22) };
            BT_check = new Button { Name = "BT_check", Text = "Sprawdź zgodność", Location = new Point(254, 70), Size = new Size(130, 25) };
            BT_import = new Button { Name = "BT_import", Text = "Importuj", Location = new Point(390, 70), Size = new Size(80, 25) };
            BT_editColumn = new Button { Name = "BT_editColumn", Text = "Edytuj kolumnę", Location = new Point(476, 70), Size = new Size(120, 25) };
            DGV_data = new DataGridView { Name = "DGV_data", Location = new Point(12, 102), Size = new Size(704, 330), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, AllowUserToAddRows = false };
            BT_file.Click += BT_file_Click;
            BT_read.Click += BT_read_Click;
            BT_check.Click += (_, _) => CheckCompatibility();
            BT_import.Click += (_, _) => Import();
            BT_editColumn.Click += BT_editColumn_Click;
            Controls.AddRange(new Control[] { TB_file, BT_file, CB_encoding, TB_separator, CHB_header, TB_defaultName, BT_read, TB_table, BT_check, BT_import, BT_editColumn, DGV_data });
            ClientSize = new Size(728, 444);
            Name = "F_ImportCSV";
            Text = "Import danych z plików CSV";
        }
    }
}
