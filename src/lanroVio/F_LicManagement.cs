/*
 * Shows licensed modules with their licence and holder counts on the left, and active users on the
 * right, checked where they hold the selected module. Loading the modules fills the grid and then
 * the users. A user check calls Licence.SetAccess and, when it succeeds, reloads both lists so the
 * counts follow. The _loading flag keeps list rebuilding from being taken as user checks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using TorsaTec;

namespace lanroVio
{
    /// <summary>
    /// Licence allocation: for each licensed module its number of licences and the users who hold
    /// its access; checking a user gives him the module, unchecking takes it back.
    /// onlyForThisApp shows only this program's module.
    /// </summary>
    public class F_LicManagement : Form
    {
        private readonly bool _onlyForThisApp;
        private DataGridView dgModuly;
        private CheckedListBox clbUzytkownicy;
        private DataTable _modules = new DataTable();
        private DataTable _users = new DataTable();
        private bool _loading;

        public F_LicManagement(bool onlyForThisApp)
        {
            _onlyForThisApp = onlyForThisApp;
            InitializeComponent();
        }

        private void LoadModules()
        {
            // Keeps the row position so that after the reload the cursor returns there, if the new
            // result still has that many rows.
            int position = dgModuly.CurrentRow?.Index ?? 0;
            // Przydzielone counts distinct users with Dostep = 1 for the module; with
            // onlyForThisApp only the row named CommonInfo.ModuleName is read.
            using var cmd = new SqlCommand("SELECT LIC.IDMod, LIC.NazwaMod, LIC.LiczbaLic, (SELECT COUNT(DISTINCT AA.IDLog) FROM toolSysAppsAccess AA WHERE AA.IDMod = LIC.IDMod AND AA.Dostep = 1) AS Przydzielone FROM toolSysLicencja LIC" +
                (_onlyForThisApp ? " WHERE LIC.NazwaMod = @nazwaMod" : "") + " ORDER BY LIC.NazwaMod", CommonInfo.Conn);
            cmd.Parameters.AddWithValue("@nazwaMod", CommonInfo.ModuleName);
            _modules = new DataTable();
            new SqlDataAdapter(cmd).Fill(_modules);
            dgModuly.DataSource = _modules;
            if (position < dgModuly.Rows.Count)
                dgModuly.CurrentCell = dgModuly.Rows[position].Cells[1];
            LoadUsers();
        }

        /// <summary>
        /// -1 when the grid has no current row, so no user shows as checked and ItemCheck ignores
        /// changes.
        /// </summary>
        private int CurrentModule => dgModuly.CurrentRow == null ? -1 : Convert.ToInt32(((DataRowView)dgModuly.CurrentRow.DataBoundItem)["IDMod"]);

        /// <summary>The active users, checked when they hold the current module.</summary>
        private void LoadUsers()
        {
            using var cmd = new SqlCommand("SELECT UZ.ID, UZ.Login, UZ.Nazwa, (SELECT COUNT(*) FROM toolSysAppsAccess AA WHERE AA.IDLog = UZ.ID AND AA.IDMod = @idMod AND AA.Dostep = 1) AS Dostep FROM toolSysUzytkownicy UZ WHERE UZ.Aktywny = 1 ORDER BY UZ.Login", CommonInfo.Conn);
            cmd.Parameters.AddWithValue("@idMod", CurrentModule);
            _users = new DataTable();
            new SqlDataAdapter(cmd).Fill(_users);
            // Items.Add with a check state raises ItemCheck; the flag makes the handler skip
            // those, so loading writes nothing back.
            _loading = true;
            clbUzytkownicy.Items.Clear();
            foreach (DataRow row in _users.Rows)
                clbUzytkownicy.Items.Add(row["Login"] + " - " + row["Nazwa"], Convert.ToInt32(row["Dostep"]) > 0);
            clbUzytkownicy.Invalidate(); // Mono paints an item before it stores its check
            _loading = false;
        }

        private void clbUzytkownicy_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (_loading || CurrentModule < 0)
                return;
            // Items were added in _users row order, so the item index is the row index.
            int userId = Convert.ToInt32(_users.Rows[e.Index]["ID"]);
            if (!Licence.SetAccess(userId, CurrentModule, e.NewValue == CheckState.Checked))
            {
                // Setting NewValue back to CurrentValue cancels the click when SetAccess returns
                // false.
                e.NewValue = e.CurrentValue;
                gnMsgBox.MsgBox.Show("Wszystkie licencje modułu zostały już przydzielone.", "Licencje", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // Deferred until the ItemCheck event finishes, because the list box applies the new
            // check after the handler returns and the reload clears its items.
            BeginInvoke((Action)LoadModules);
        }

        private void InitializeComponent()
        {
            dgModuly = new DataGridView
            {
                Name = "dgModuly", Dock = DockStyle.Left, Width = 380, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false,
            };
            dgModuly.Columns.Add(new DataGridViewTextBoxColumn { Name = "dgcNazwaMod", DataPropertyName = "NazwaMod", HeaderText = "Moduł", Width = 170 });
            dgModuly.Columns.Add(new DataGridViewTextBoxColumn { Name = "dgcLiczbaLic", DataPropertyName = "LiczbaLic", HeaderText = "Licencji", Width = 90 });
            dgModuly.Columns.Add(new DataGridViewTextBoxColumn { Name = "dgcPrzydzielone", DataPropertyName = "Przydzielone", HeaderText = "Przydzielono", Width = 100 });
            dgModuly.SelectionChanged += (_, _) => { if (!_loading) LoadUsers(); };
            clbUzytkownicy = new CheckedListBox { Name = "clbUzytkownicy", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
            clbUzytkownicy.ItemCheck += clbUzytkownicy_ItemCheck;
            Controls.Add(clbUzytkownicy);
            Controls.Add(new Splitter { Dock = DockStyle.Left });
            Controls.Add(dgModuly);
            Controls.Add(new Label { Text = "Moduły i ich licencje; zaznaczeni użytkownicy mają dostęp do wybranego modułu.", Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft });
            ClientSize = new Size(700, 400);
            Name = "F_LicManagement";
            Text = "Zarządzanie alokacją licencji";
            Load += (_, _) => LoadModules();
        }
    }
}
