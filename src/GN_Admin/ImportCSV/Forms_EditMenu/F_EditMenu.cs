/*
 * Edits one grid column of F_ImportCSV. It holds the column object itself, so renaming and
 * trimming act on the grid directly, and it holds the import form for TableName and TableColumns.
 * Renaming reads the new name from LB_data_name after F_edit_NewName closes. Trimming and listing
 * repeated values first confirm the column exists in the table.
 */
using GN_Admin.Common_methods;
using GN_Admin.ImportCSV.Forms_EditMenu.Forms_EditForms;

namespace GN_Admin.ImportCSV.Forms_EditMenu
{
    /// <summary>
    /// The edit menu of one grid column: rename it (F_edit_NewName writes the new name into
    /// LB_data_name), trim its cells to the table column's maximum length, list its values that
    /// already stand in the table (F_repeatingElemets).
    /// </summary>
    public class F_EditMenu : Form
    {
        private readonly DataGridViewColumn _column;
        private readonly F_ImportCSV _import;
        /// <summary>
        /// Starts with the column's current name, so closing the rename dialog without a change
        /// renames the column to itself.
        /// </summary>
        public Label LB_data_name;
        private Button BT_rename;
        private Button BT_trim;
        private Button BT_repeating;

        public F_EditMenu(DataGridViewColumn column, F_ImportCSV import)
        {
            _column = column;
            _import = import;
            InitializeComponent();
            LB_data_name.Text = column.Name;
        }

        private void BT_rename_Click(object sender, EventArgs e)
        {
            using (var rename = new F_edit_NewName())
            {
                rename.TB_oldName.Text = _column.Name;
                rename.ShowDialog(this);
            }
            // An empty name is ignored. Name and HeaderText are set together, so the checks and
            // the INSERT, which use Name, match the displayed header.
            if (LB_data_name.Text.Length > 0)
                _column.Name = _column.HeaderText = LB_data_name.Text;
        }

        private bool ColumnInTable()
        {
            if (SQLMethods.CheckIfColumnExists(_import.TableName, _column.Name))
                return true;
            MessageBox.Show("W tabeli " + _import.TableName + " nie ma kolumny " + _column.Name + ".", "Edycja kolumny", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        private void BT_trim_Click(object sender, EventArgs e)
        {
            if (!ColumnInTable())
                return;
            // The limit comes from the table; -1 leaves every cell alone. With a limit of 5,
            // "abcdefg" becomes "abcde", and cells that do not hold strings are skipped.
            int max = _import.TableColumns()[_column.Name];
            foreach (DataGridViewRow row in _column.DataGridView.Rows)
                if (max >= 0 && row.Cells[_column.Index].Value is string text && text.Length > max)
                    row.Cells[_column.Index].Value = text.Substring(0, max);
        }

        private void BT_repeating_Click(object sender, EventArgs e)
        {
            if (!ColumnInTable())
                return;
            // Loads every value of the table column into a set, which compares them as exact,
            // case-sensitive strings.
            var existing = new HashSet<string>(SQLMethods.ReturnSingleColumn("SELECT " + F_ImportCSV.Quoted(_column.Name) + " FROM " + F_ImportCSV.Quoted(_import.TableName)));
            var repeating = new List<string>();
            // Null cells are skipped; each match adds its row number from 1 and its text, for
            // example ("3", "ABC").
            foreach (DataGridViewRow row in _column.DataGridView.Rows)
                if (row.Cells[_column.Index].Value is { } value && existing.Contains(Convert.ToString(value)))
                    repeating.AddRange(new[] { (row.Index + 1).ToString(), Convert.ToString(value) });
            using var form = new F_repeatingElemets();
            form.GenerateForm(repeating);
            form.ShowDialog(this);
        }

        private void InitializeComponent()
        {
            LB_data_name = new Label { Name = "LB_data_name", Location = new Point(12, 12), Size = new Size(260, 20), Font = new Font(Font, FontStyle.Bold) };
            BT_rename = new Button { Name = "BT_rename", Text = "Zmień nazwę kolumny", Location = new Point(12, 40), Size = new Size(260, 27) };
            BT_trim = new Button { Name = "BT_trim", Text = "Przytnij do maksymalnej długości", Location = new Point(12, 72), Size = new Size(260, 27) };
            BT_repeating = new Button { Name = "BT_repeating", Text = "Wartości powtarzające się w tabeli", Location = new Point(12, 104), Size = new Size(260, 27) };
            BT_rename.Click += BT_rename_Click;
            BT_trim.Click += BT_trim_Click;
            BT_repeating.Click += BT_repeating_Click;
            Controls.AddRange(new Control[] { LB_data_name, BT_rename, BT_trim, BT_repeating });
            ClientSize = new Size(284, 143);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "F_EditMenu";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Edycja kolumny";
        }
    }
}
