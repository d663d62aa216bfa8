/*
 * Lists the session rows in toolSysSesje, oldest start first, narrowed to CommonInfo.ModuleName
 * when onlyForThisApp is set. The list loads when the window opens and again on each click of the
 * refresh button.
 */
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace lanroVio
{
    /// <summary>The connected users: the sessions that logins write; onlyForThisApp shows only this program's.</summary>
    public class F_ADM_PodlUz : Form
    {
        private readonly bool _onlyForThisApp;
        private DataGridView dgMain;
        private Button btnRefresh;

        public F_ADM_PodlUz(bool onlyForThisApp)
        {
            _onlyForThisApp = onlyForThisApp;
            InitializeComponent();
        }

        private void LoadData()
        {
            using var cmd = new SqlCommand("SELECT Login, Komputer, Program, DataStart FROM toolSysSesje" +
                (_onlyForThisApp ? " WHERE Program=@program" : "") + " ORDER BY DataStart", CommonInfo.Conn);
            // The parameter is always added, but the query uses it only when filtered.
            cmd.Parameters.AddWithValue("@program", CommonInfo.ModuleName);
            var table = new DataTable();
            new SqlDataAdapter(cmd).Fill(table);
            dgMain.DataSource = table;
        }

        private void InitializeComponent()
        {
            dgMain = new DataGridView { Name = "dgMain", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false };
            dgMain.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Login", HeaderText = "Login", Width = 120 });
            dgMain.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Komputer", HeaderText = "Komputer", Width = 150 });
            dgMain.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Program", HeaderText = "Program", Width = 120 });
            dgMain.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "DataStart", HeaderText = "Początek pracy", Width = 150 });
            btnRefresh = new Button { Name = "btnRefresh", Text = "Odśwież", Dock = DockStyle.Top, Height = 28 };
            btnRefresh.Click += (_, _) => LoadData();
            Controls.Add(dgMain);
            Controls.Add(btnRefresh);
            ClientSize = new Size(560, 300);
            Name = "F_ADM_PodlUz";
            Text = "Podłączeni użytkownicy";
            Load += (_, _) => LoadData();
        }
    }
}
