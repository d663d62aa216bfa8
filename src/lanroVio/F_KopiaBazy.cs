/*
 * Runs a SQL Server BACKUP DATABASE of the shared connection's database into a file path, typed in
 * or chosen through the save dialog, and reports either success or the SQL error.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace lanroVio
{
    /// <summary>Backs the database up to a file that the user picks.</summary>
    public class F_KopiaBazy : Form
    {
        private TextBox txtPlik;
        private Button btnWybierz;
        private Button btnWykonaj;
        private SaveFileDialog saveFileDialog;

        public F_KopiaBazy()
        {
            InitializeComponent();
        }

        private void btnWykonaj_Click(object sender, EventArgs e)
        {
            if (txtPlik.Text.Trim().Length == 0)
            {
                gnMsgBox.MsgBox.Show("Wskaż plik kopii bazy.", "Kopia bazy", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // The database name cannot be a parameter, so it goes into the text in brackets,
                // while the path is a parameter. The path is resolved on the database server, and
                // WITH INIT overwrites backup sets already in the file.
                using var cmd = new SqlCommand("BACKUP DATABASE [" + CommonInfo.Conn.Database + "] TO DISK = @path WITH INIT", CommonInfo.Conn);
                cmd.Parameters.AddWithValue("@path", txtPlik.Text.Trim());
                cmd.ExecuteNonQuery();
                gnMsgBox.MsgBox.Show("Kopia bazy " + CommonInfo.Conn.Database + " została zapisana w pliku " + txtPlik.Text.Trim(), "Kopia bazy", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (SqlException ex)
            {
                CommonInfo.SQLErrorHandlerMsg(ex);
            }
        }

        private void InitializeComponent()
        {
            txtPlik = new TextBox { Name = "txtPlik", Location = new Point(12, 30), Size = new Size(380, 22) };
            btnWybierz = new Button { Name = "btnWybierz", Text = "...", Location = new Point(398, 28), Size = new Size(30, 25) };
            btnWykonaj = new Button { Name = "btnWykonaj", Text = "Wykonaj kopię", Location = new Point(318, 65), Size = new Size(110, 27) };
            saveFileDialog = new SaveFileDialog { Title = "Plik kopii bazy", Filter = "Kopie bazy (*.bak)|*.bak|Wszystkie pliki (*.*)|*.*", DefaultExt = "bak" };
            btnWybierz.Click += (_, _) => { if (saveFileDialog.ShowDialog() == DialogResult.OK) txtPlik.Text = saveFileDialog.FileName; };
            btnWykonaj.Click += btnWykonaj_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Plik kopii:", Location = new Point(12, 10), AutoSize = true }, txtPlik, btnWybierz, btnWykonaj });
            ClientSize = new Size(440, 104);
            Name = "F_KopiaBazy";
            Text = "Kopia bazy";
        }
    }
}
