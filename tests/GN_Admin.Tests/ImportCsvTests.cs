/*
 * Drives the CSV import window end to end against a test database with a Klienci table, where Kod
 * is required and Nazwa takes at most 10 characters. WithFile writes the CSV text into the
 * database folder and opens the window. Once the window is visible, it fills in the file, header
 * flag and table name and reads the file into the grid. The test's own steps follow, and a final
 * step closes the window after no message box or edit menu is left open. Grid() looks up the data
 * grid on whichever import window is open, so every step can use it.
 */
using System.Reflection;
using GN_Admin.ImportCSV;
using GN_Admin.ImportCSV.Forms_CompatibilityDetails;
using GN_Admin.ImportCSV.Forms_EditMenu;
using GN_Admin.ImportCSV.Forms_EditMenu.Forms_EditForms;
using static GN_Admin.Tests.UiDriver;

namespace GN_Admin.Tests
{
    public class ImportCsvTests
    {
        /// <summary>
        /// The seeded K1 row must still be unchanged after the imports, and K1 is also the single
        /// entry the repeating-values test expects.
        /// </summary>
        static TestDatabase Database()
        {
            var db = new TestDatabase();
            db.Execute("CREATE TABLE Klienci (Kod NVARCHAR(5) NOT NULL, Nazwa NVARCHAR(10), Miasto NVARCHAR(20))");
            db.Execute("INSERT INTO Klienci VALUES ('K1', 'Stara', NULL)");
            return db;
        }

        /// <summary>Opens the import window on a CSV file written with the text, read into the grid for the table.</summary>
        static void WithFile(TestDatabase db, string csv, bool header, string table, params Step[] steps)
        {
            string path = Path.Combine(db.Folder, "dane.csv");
            File.WriteAllText(path, csv);
            var window = new F_ImportCSV();
            // Reading comes first and closing last. The closing condition requires that no message
            // box and no F_EditMenu are open, so the window is not closed while one of them is
            // still being answered or used.
            Run(window, new[]
            {
                When(() => window.Visible, () =>
                {
                    Type(window, "TB_file", path);
                    ((CheckBox)Find(window, "CHB_header")).Checked = header;
                    Type(window, "TB_table", table);
                    Click(window, "BT_read");
                }),
            }.Concat(steps).Append(When(() => MessageBoxForm() == null && Open<F_EditMenu>() == null, () => window.Close())).ToArray());
        }

        static DataGridView Grid() => (DataGridView)Find(Open<F_ImportCSV>()!, "DGV_data");

        [Fact]
        public void A_file_without_header_is_imported_with_empty_cells_as_null_and_a_failing_row_is_reported()
        {
            using var db = Database();
            var messages = new List<string>();
            WithFile(db, "K2;;Gdynia;\r\nK3;FirmaC;Puck;", false, "Klienci",
                When(() => Grid().Rows.Count == 2, () =>
                {
                    // With no header line the grid columns do not carry the table's names, so they
                    // are renamed to Kod, Nazwa and Miasto before the first import.
                    Grid().Columns[0].Name = "Kod";
                    Grid().Columns[1].Name = "Nazwa";
                    Grid().Columns[2].Name = "Miasto";
                    Click(Open<F_ImportCSV>()!, "BT_import");
                }),
                When(() => MessageBoxForm() != null, () => messages.Add(Answer("OK"))),
                When(() => MessageBoxForm() == null, () =>
                {
                    // Clearing Kod in the second grid row makes that row break the NOT NULL on
                    // Kod. The message numbers it 2, counting rows from 1, and the K2 row is still
                    // imported, giving a count of 1.
                    Grid().Rows[1].Cells[0].Value = null;
                    Click(Open<F_ImportCSV>()!, "BT_import");
                }),
                When(() => MessageBoxForm() != null, () => messages.Add(Answer("OK"))));
            Assert.Equal("Zaimportowano wierszy: 2", messages[0]);
            Assert.StartsWith("Błąd w wierszu 2: ", messages[1]);
            Assert.EndsWith("Zaimportowano wierszy: 1", messages[1]);
            // K2 appears twice because both imports insert it. Its empty Nazwa cell was stored as
            // NULL, which ItemArray joins as empty text. K3 appears once, from the first import.
            Assert.Equal(new[] { "K1|Stara|", "K2||Gdynia", "K2||Gdynia", "K3|FirmaC|Puck" },
                db.Table("SELECT Kod, Nazwa, Miasto FROM Klienci ORDER BY Kod").Rows.Cast<System.Data.DataRow>().Select(r => string.Join("|", r.ItemArray)));
        }

        [Fact]
        public void The_check_refuses_a_missing_table_and_lists_missing_columns_and_long_cells_of_a_file_with_a_broken_row()
        {
            using var db = Database();
            string refused = "";
            var listed = new List<string>();
            int selectedRow = -1;
            string selectedColumn = "", count = "";
            // The K3 row is split by a line break inside Krótka, yet the grid must show 2 rows, so
            // the reader has joined it back together.
            WithFile(db, "Kod;Nazwa;Uwagi\nK2;Firma bardzo długa;x\nK3;Krót\nka;y\n", true, "Brak",
                When(() => Grid().Rows.Count == 2, () => Click(Open<F_ImportCSV>()!, "BT_check")),
                When(() => MessageBoxForm() != null, () => refused = Answer("OK")),
                When(() => MessageBoxForm() == null, () =>
                {
                    // The first check names a table that does not exist and is refused with a
                    // message. Retrying with Klienci opens the details window.
                    Type(Open<F_ImportCSV>()!, "TB_table", "Klienci");
                    Click(Open<F_ImportCSV>()!, "BT_check");
                }),
                When(() => Open<F_CharacterLength>() != null, () =>
                {
                    var details = Open<F_CharacterLength>()!;
                    var grid = (DataGridView)Find(details, "DGV_missingCells");
                    // Each listed row joins column name, 1-based row, cell length and column
                    // limit. Firma bardzo długa has 18 characters against Nazwa's 10, and Uwagi,
                    // absent from Klienci, gets the MissingColumn marker with zero lengths.
                    listed = grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToList();
                    count = Find(details, "label1").Text;
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    // JumpToRow is private and takes the sender and arguments of a grid cell
                    // event, so it is invoked by reflection for cell (0,0). It moves the import
                    // grid to listed row 1, which is index 0, in column Nazwa.
                    typeof(F_CharacterLength).GetMethod("JumpToRow", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(details, new object[] { grid, new DataGridViewCellEventArgs(0, 0) });
                    (selectedRow, selectedColumn) = (Grid().CurrentCell.RowIndex, Grid().CurrentCell.OwningColumn.Name);
                    details.Close();
                }));
            Assert.Equal("Tabela Brak nie istnieje.", refused);
            Assert.Equal(new[] { "Nazwa|1|18|10", "Uwagi|" + F_ImportCSV.MissingColumn + "|0|0" }, listed);
            Assert.Equal("Ilość: 2", count);
            Assert.Equal((0, "Nazwa"), (selectedRow, selectedColumn));
        }

        [Fact]
        public void The_edit_menu_renames_trims_and_finds_repeating_values()
        {
            using var db = Database();
            List<string> repeating = new();
            string header = "", trimmed = "";
            // Symbol is not a Klienci column and is renamed to Kod through the edit menu before
            // the repeating check. K1 in the first row is also the Kod of the seeded row.
            WithFile(db, "Symbol;Nazwa\nK1;Firma bardzo długa\nK9;Inna\n", true, "Klienci",
                When(() => Grid().Rows.Count == 2, () =>
                {
                    Grid().CurrentCell = Grid().Rows[0].Cells[0];
                    Click(Open<F_ImportCSV>()!, "BT_editColumn");
                }),
                When(() => Open<F_EditMenu>() != null, () => Click(Open<F_EditMenu>()!, "BT_rename")),
                When(() => Open<F_edit_NewName>() != null, () =>
                {
                    Type(Open<F_edit_NewName>()!, "TB_newName", "Kod");
                    Click(Open<F_edit_NewName>()!, "BT_save");
                }),
                When(() => Open<F_edit_NewName>() == null, () => Click(Open<F_EditMenu>()!, "BT_repeating")),
                When(() => Open<F_repeatingElemets>() != null, () =>
                {
                    // Each repeating entry is read as its first cell, a space and its second cell,
                    // and the only one expected is 1 K1.
                    repeating = Open<F_repeatingElemets>()!.DGV_repeatingCells.Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[0].Value} {r.Cells[1].Value}").ToList();
                    Open<F_repeatingElemets>()!.Close();
                }),
                When(() => Open<F_repeatingElemets>() == null, () =>
                {
                    // The menu is closed and opened again with the current cell in column 1, and
                    // the trim that follows changes that column.
                    header = Grid().Columns[0].HeaderText;
                    Open<F_EditMenu>()!.Close();
                    Grid().CurrentCell = Grid().Rows[0].Cells[1];
                    Click(Open<F_ImportCSV>()!, "BT_editColumn");
                }),
                When(() => Open<F_EditMenu>() != null, () =>
                {
                    Click(Open<F_EditMenu>()!, "BT_trim");
                    // Trim cuts each value to the 10 characters of Nazwa, so Firma bardzo długa
                    // becomes Firma bard, while the shorter Inna stays as it is.
                    trimmed = string.Join("|", Grid().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
                    Open<F_EditMenu>()!.Close();
                }));
            Assert.Equal("Kod", header);
            Assert.Equal(new[] { "1 K1" }, repeating);
            Assert.Equal("Firma bard|Inna", trimmed);
        }
    }
}
