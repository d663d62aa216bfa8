/*
 * A window that runs a typed SQL statement on the shared connection and shows what it returns. The
 * button and F5, anywhere in the window, both call Execute, which replaces the grid's data and the
 * status line on each run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace lanroVio
{
    /// <summary>
    /// The SQL editor: runs the typed statement on CommonInfo.Conn; rows come back in the grid, a
    /// statement without rows reports how many rows it changed, an error shows SQL's message.
    /// </summary>
    public class F_ADM_EdytorSQL : Form
    {
        private TextBox txtSQL;
        private Button btnWykonaj;
        private DataGridView dgWynik;
        private Label lblStatus;

        /// <summary>sql: the statement to start with; caption: the window's title (a default when null).</summary>
        public F_ADM_EdytorSQL(string? sql, string? caption)
        {
            InitializeComponent();
            txtSQL.Text = sql ?? "";
            if (caption != null)
                Text = caption;
        }

        private void Execute()
        {
            if (txtSQL.Text.Trim().Length == 0)
                return;
            try
            {
                // When text is selected, only the selection runs, so one statement among several
                // can be run on its own.
                using var cmd = new SqlCommand(txtSQL.SelectionLength > 0 ? txtSQL.SelectedText : txtSQL.Text, CommonInfo.Conn);
                using var reader = cmd.ExecuteReader();
                var table = new DataTable();
                // FieldCount is zero for a statement that returns no rows; RecordsAffected then
                // counts the rows it changed, and the grid gets an empty table.
                if (reader.FieldCount > 0)
                {
                    table.Load(reader);
                    lblStatus.Text = "Wierszy: " + table.Rows.Count;
                }
                else
                    lblStatus.Text = "Zmienionych wierszy: " + reader.RecordsAffected;
                dgWynik.DataSource = table;
            }
            catch (SqlException ex)
            {
                // After an SQL error the grid keeps the previous result; only the status line
                // changes.
                lblStatus.Text = "Błąd: " + ex.Message;
            }
        }

        /// <summary>
        /// The last control added docks first: txtSQL takes the top, the bar sits below it and the
        /// grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            txtSQL = new TextBox { Name = "txtSQL", Dock = DockStyle.Top, Height = 120, Multiline = true, ScrollBars = ScrollBars.Both, AcceptsTab = true, Font = new Font(FontFamily.GenericMonospace, 10F) };
            btnWykonaj = new Button { Name = "btnWykonaj", Text = "Wykonaj (F5)", Dock = DockStyle.Right, Width = 110 };
            lblStatus = new Label { Name = "lblStatus", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            var bar = new Panel { Dock = DockStyle.Top, Height = 30 };
            bar.Controls.Add(lblStatus);
            bar.Controls.Add(btnWykonaj);
            dgWynik = new DataGridView { Name = "dgWynik", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
            btnWykonaj.Click += (_, _) => Execute();
            KeyPreview = true;
            KeyDown += (_, e) => { if (e.KeyCode == Keys.F5) { Execute(); e.Handled = true; } };
            Controls.Add(dgWynik);
            Controls.Add(bar);
            Controls.Add(txtSQL);
            ActiveControl = txtSQL;
            ClientSize = new Size(800, 500);
            Name = "F_ADM_EdytorSQL";
            Text = "Edytor SQL";
        }
    }
}
