/*
 * Covers the users window and its add/edit dialog through UiDriver, then several shared pieces
 * used directly: the filter builder, the image check-box column, CSV export of a grid and stored
 * window bounds. The UI tests write a demo licence first, let Run drive F_Uzytkownicy or
 * F_Uzytkownicy_Add, and capture grid contents into lists that are asserted after the window
 * closes. The other tests build their own DataTable, DataGridView or forms; only the settings test
 * needs a TestDatabase, which also points FormSettingStore at its temp folder.
 */
using System.Data;
using gnCommonControls;
using lanroVio;
using TorsaTec;
using static GN_Admin.Tests.UiDriver;

namespace GN_Admin.Tests
{
    public class UsersTests
    {
        [Fact]
        public void Users_window_adds_edits_and_deletes_a_user()
        {
            using var db = new TestDatabase();
            new Licence(db.ConnectionString).CreateDemoLic();
            var list = new F_Uzytkownicy(false);
            string question = "";
            List<string> afterAdd = new(), afterEdit = new(), afterDelete = new();
            // Steps: wait for the single seeded ADMIN row, add JAN, record the list, edit JAN,
            // record again, delete with a Yes answer, then close the list, which ends Run.
            Run(list,
                When(() => GridRows(list).Count == 1, () => ClickTool(list, "bindingNaviAddNew")),
                When(() => Open<F_Uzytkownicy_Add>() != null, () =>
                {
                    var f = Open<F_Uzytkownicy_Add>()!;
                    Type(f, "txtLogin", "JAN");
                    Type(f, "txtNazwa", "Jan Kowalski");
                    Type(f, "txtHaslo", "haslo");
                    // Every day box is set explicitly, so only the named ones stay checked; each
                    // name carries a bit value, and their sum is stored in DniTygodnia (see the
                    // next test).
                    foreach (var day in f.Controls.OfType<CheckBox>().Where(c => c.Name.StartsWith("chkDzien")))
                        day.Checked = day.Name is "chkDzien128" or "chkDzien64";
                    ((CheckedListBox)Find(f, "clbModuly")).SetItemChecked(0, true);
                    Click(f, "btnOK");
                }),
                When(() => Open<F_Uzytkownicy_Add>() == null, () =>
                {
                    afterAdd = GridRows(list).Select(r => $"{r["Login"]} {r["Nazwa"]}").ToList();
                    // After the add, the binding source's current row is the new user, so the Edit
                    // button below opens JAN.
                    Assert.Equal("JAN", ((DataRowView)((BindingSource)((DataGridView)Find(list, "dgMain")).DataSource).Current)["Login"]);
                    ClickTool(list, "bindingNaviEdit");
                }),
                When(() => Open<F_Uzytkownicy_Add>() != null, () =>
                {
                    var f = Open<F_Uzytkownicy_Add>()!;
                    // The edit dialog opens loaded with JAN's saved data.
                    Assert.Equal("JAN", Find(f, "txtLogin").Text);
                    Type(f, "txtNazwa", "Jan Nowak");
                    ((CheckBox)Find(f, "chkAktywny")).Checked = false;
                    Click(f, "btnOK");
                }),
                When(() => Open<F_Uzytkownicy_Add>() == null, () =>
                {
                    // Aktywny reads False after the active box was cleared in the edit.
                    afterEdit = GridRows(list).Select(r => $"{r["Login"]} {r["Nazwa"]} {r["Aktywny"]}").ToList();
                    ClickTool(list, "bindingNaviDelete");
                }),
                When(() => MessageBoxForm() != null, () => question = Answer("Yes")),
                When(() => MessageBoxForm() == null, () =>
                {
                    afterDelete = GridRows(list).Select(r => $"{r["Login"]}").ToList();
                    list.Close();
                }));

            Assert.Equal(new[] { "ADMIN Administrator", "JAN Jan Kowalski" }, afterAdd);
            Assert.Equal(new[] { "ADMIN Administrator True", "JAN Jan Nowak False" }, afterEdit);
            Assert.Equal("Czy na pewno chcesz usunąć tą pozycję?", question);
            Assert.Equal(new[] { "ADMIN" }, afterDelete);
            // The delete reaches the database as well as the grid.
            Assert.Equal(0, db.Scalar("SELECT COUNT(*) FROM toolSysUzytkownicy WHERE Login='JAN'"));
        }

        [Fact]
        public void A_new_user_is_saved_with_weekday_bits_password_and_module_access()
        {
            using var db = new TestDatabase();
            var lc = new Licence(db.ConnectionString);
            lc.CreateDemoLic();
            // -1 opens the dialog for a new record; after saving, CurrID holds the new user's ID,
            // which the query below uses.
            var dialog = new F_Uzytkownicy_Add(-1, true);
            string refused = "";
            // The first OK with an empty login is refused and the dialog stays open for the second
            // OK, which saves; if the dialog is still open after the last step, Run closes it.
            Run(dialog,
                When(() => dialog.Visible, () => Click(dialog, "btnOK")),
                When(() => MessageBoxForm() != null, () => refused = Answer("OK")),
                When(() => MessageBoxForm() == null, () =>
                {
                    Type(dialog, "txtLogin", "ANNA");
                    Type(dialog, "txtHaslo", "tajne");
                    foreach (var day in dialog.Controls.OfType<CheckBox>().Where(c => c.Name.StartsWith("chkDzien")))
                        day.Checked = day.Name is "chkDzien128" or "chkDzien64" or "chkDzien2";
                    ((CheckedListBox)Find(dialog, "clbModuly")).SetItemChecked(0, true);
                    Click(dialog, "btnOK");
                }));
            Assert.Equal("Podaj login użytkownika.", refused);
            // Boxes 128, 64 and 2 are checked, and 128 + 64 + 2 = 194.
            Assert.Equal(194, db.Scalar($"SELECT DniTygodnia FROM toolSysUzytkownicy WHERE ID={dialog.CurrID}"));
            Assert.Null(new F_Login().CheckLogin("anna", "tajne"));
            // Ticking the first module in the list gives the account access.
            Assert.True(lc.CheckDefaultAccess("ANNA"));
        }

        [Fact]
        public void Filter_quotes_the_value_and_an_empty_value_clears_it()
        {
            var table = new DataTable();
            table.Columns.Add("Login");
            table.Columns.Add("Nazwa");
            table.Rows.Add("A", "O'Brien [50%]");
            table.Rows.Add("B", "OBrien 50");
            var filter = new F_FilterBuilderForm(FilterDefinition.Builder().AddString("Login", "Login").AddString("Nazwa", "Nazwa")) { DefaultField = "Nazwa" };
            // While DialogResult is not OK, GetFiter returns an empty string.
            Type(filter, "txtValue", "'Brien [50%");
            Assert.Equal("", filter.GetFiter());
            filter.DialogResult = DialogResult.OK;
            // The value is wrapped as LIKE '%...%' with the quote doubled and [ and % bracketed,
            // so they match literally: only 'O'Brien [50%]' passes, not 'OBrien 50'.
            Assert.Equal("[Nazwa] LIKE '%''Brien [[]50[%]%'", filter.GetFiter());
            Assert.Equal(1, new DataView(table, filter.GetFiter(), "", DataViewRowState.CurrentRows).Count);
            // An empty value clears the filter even with DialogResult still OK.
            Type(filter, "txtValue", "");
            Assert.Equal("", filter.GetFiter());
        }

        [Fact]
        public void CheckBoxColumn_shows_the_picture_for_true_false_and_null()
        {
            // Three bitmaps of different sizes, so each expected image is a distinct object,
            // including the one shown for DBNull.
            Image on = new Bitmap(1, 1), off = new Bitmap(2, 2), none = new Bitmap(3, 3);
            using var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add(new gnDataGridViewCheckBoxColumn { CheckedImage = on, UncheckedImage = off, NullValueImage = none });
            grid.Rows.Add(true);
            grid.Rows.Add(false);
            grid.Rows.Add(DBNull.Value);
            Assert.Equal(new[] { on, off, none }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].FormattedValue));
        }

        [Fact]
        public void Grid_export_writes_visible_columns_with_a_header_and_quotes_separators()
        {
            string path = Path.GetTempFileName();
            using var grid = new DataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("Login", "Login");
            grid.Columns.Add("Ukryta", "Ukryta");
            grid.Columns.Add("Nazwa", "Nazwa");
            // The hidden column must be left out of both the header and the row.
            grid.Columns["Ukryta"].Visible = false;
            grid.Rows.Add("JAN", "x", "Kowalski; Jan");
            CommonInfo.ExtractDatagridToCSV(grid, path);
            // The separator is ';', and a value that contains it is wrapped in double quotes.
            Assert.Equal(new[] { "Login;Nazwa", "JAN;\"Kowalski; Jan\"" }, File.ReadAllLines(path));
            File.Delete(path);
        }

        [Fact]
        public void Settings_store_brings_back_a_windows_bounds()
        {
            using var db = new TestDatabase();
            // Manual start position with set bounds; a second form with the same Name gets both
            // back, because the store is looked up by the form's name.
            using var first = new Form { Name = "F_Test", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(40, 50, 300, 200) };
            new FormSettingStore(first.Name).SaveSettings(first);
            using var second = new Form { Name = "F_Test" };
            new FormSettingStore(second.Name).ApplySettings(second);
            Assert.Equal(new Rectangle(40, 50, 300, 200), second.Bounds);
            Assert.Equal(FormStartPosition.Manual, second.StartPosition);
        }
    }
}
