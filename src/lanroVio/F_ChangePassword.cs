/*
 * A dialog that changes a login's password in toolSysUzytkownicy. OK passes the three fields to
 * ChangePassword, which can also be called without the window. On an error the message is shown
 * and the dialog stays open; on success DialogResult OK closes it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace lanroVio
{
    /// <summary>Changes the login's password: the current one, then the new one twice.</summary>
    public class F_ChangePassword : Form
    {
        private readonly string _login;
        private readonly string _connStr;
        private TextBox txtOld;
        private TextBox txtNew;
        private TextBox txtRepeat;
        private Button btnOK;
        private Button btnCancel;

        public F_ChangePassword(string login, string connStr)
        {
            _login = login;
            _connStr = connStr;
            InitializeComponent();
        }

        /// <summary>Null when the password was changed, else what the user is told.</summary>
        public string? ChangePassword(string oldPassword, string newPassword, string repeated)
        {
            // Only the new password is checked here; an empty current password still goes to the
            // database check.
            if (newPassword.Length == 0)
                return "Nowe hasło nie może być puste.";
            if (newPassword != repeated)
                return "Nowe hasło i jego powtórzenie różnią się.";
            using var conn = new SqlConnection(_connStr);
            conn.Open();
            // The UPDATE also checks the current password: it matches only a row whose stored
            // value equals F_Login.PasswordHash of the typed password, so no separate read is
            // needed.
            using var cmd = new SqlCommand("UPDATE toolSysUzytkownicy SET Haslo=@nowe WHERE Login=@login AND Haslo=@stare", conn);
            cmd.Parameters.AddWithValue("@nowe", F_Login.PasswordHash(newPassword));
            cmd.Parameters.AddWithValue("@login", _login);
            cmd.Parameters.AddWithValue("@stare", F_Login.PasswordHash(oldPassword));
            // Zero changed rows means no row has this login with that password, which covers both
            // a wrong password and an unknown login.
            return cmd.ExecuteNonQuery() == 0 ? "Obecne hasło jest nieprawidłowe." : null;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string? error = ChangePassword(txtOld.Text, txtNew.Text, txtRepeat.Text);
            if (error != null)
            {
                gnMsgBox.MsgBox.Show(error, "Zmiana hasła", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            gnMsgBox.MsgBox.Show("Hasło zostało zmienione.", "Zmiana hasła", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            txtOld = new TextBox { Name = "txtOld", Location = new Point(150, 12), Size = new Size(180, 22), UseSystemPasswordChar = true, TabIndex = 0 };
            txtNew = new TextBox { Name = "txtNew", Location = new Point(150, 44), Size = new Size(180, 22), UseSystemPasswordChar = true, TabIndex = 1 };
            txtRepeat = new TextBox { Name = "txtRepeat", Location = new Point(150, 76), Size = new Size(180, 22), UseSystemPasswordChar = true, TabIndex = 2 };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(174, 112), Size = new Size(75, 27), TabIndex = 3 };
            btnCancel = new Button { Name = "btnCancel", Text = "Anuluj", Location = new Point(255, 112), Size = new Size(75, 27), TabIndex = 4, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Obecne hasło:", Location = new Point(12, 15), AutoSize = true }, txtOld,
                new Label { Text = "Nowe hasło:", Location = new Point(12, 47), AutoSize = true }, txtNew,
                new Label { Text = "Powtórz nowe hasło:", Location = new Point(12, 79), AutoSize = true }, txtRepeat,
                btnOK, btnCancel,
            });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(345, 152);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "F_ChangePassword";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Zmiana hasła - " + _login;
        }
    }
}
