/*
 * Logs a user in. The constructor reads the configured connection string and shows its catalog and
 * server. OK calls CheckLogin, which opens its own connection and compares the stored hash with
 * PasswordHash of the typed password. On success it fills LoginName, UserName and LoginType for
 * the caller. The dialog closes with OK only after a successful check.
 */
using System;
using System.Data.Common;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

namespace lanroVio
{
    /// <summary>
    /// Asks for the login and password and checks them against toolSysUzytkownicy on the
    /// connection of Settings.Default.GNConnStr. Cancel ends the program (F_Main).
    /// </summary>
    public class F_Login : Form
    {
        private Label lblConnectionCaption;
        private Label lblConnection;
        private Label lblLogin;
        private TextBox txtLogin;
        private Label lblPassword;
        private TextBox txtPassword;
        private Button btnOK;
        private Button btnCancel;

        public F_Login()
        {
            InitializeComponent();
            ConnString = GN_Admin.Properties.Settings.Default.GNConnStr;
            var parts = new DbConnectionStringBuilder { ConnectionString = ConnString };
            // Only the keys Initial Catalog and Data Source are read: "Data Source=srv;Initial
            // Catalog=gn" gives "gn (srv)", and a missing catalog gives "?".
            ConnectionName = (parts.TryGetValue("Initial Catalog", out object catalog) ? catalog : "?") +
                             (parts.TryGetValue("Data Source", out object server) ? " (" + server + ")" : "");
            lblConnection.Text = ConnectionName;
        }

        public string ConnString { get; }
        public string ConnectionName { get; }
        public string LoginName { get; private set; } = "";
        public string UserName { get; private set; } = "";
        public string LoginType { get; private set; } = "";

        /// <summary>How passwords are stored: the SHA-256 of the text, in hexadecimal.</summary>
        public static string PasswordHash(string password)
        {
            using var sha = SHA256.Create();
            // BitConverter gives pairs such as "AB-01"; removing the dashes and lowering the case
            // yields 64 lowercase hex characters, which must match Haslo exactly.
            return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "").ToLowerInvariant();
        }

        /// <summary>Null when the login and password are accepted, else what the user is told.</summary>
        public string? CheckLogin(string login, string password)
        {
            // The login is trimmed, but the password is taken exactly as typed.
            if (login.Trim().Length == 0 || password.Length == 0)
                return "Podaj login i hasło.";
            using var conn = new SqlConnection(ConnString);
            try
            {
                conn.Open();
                using var cmd = new SqlCommand("SELECT Login, Nazwa, Typ, Aktywny, Haslo FROM toolSysUzytkownicy WHERE UPPER(Login)=UPPER(@login)", conn);
                cmd.Parameters.AddWithValue("@login", login.Trim());
                using var reader = cmd.ExecuteReader();
                // An unknown login and a wrong password get the same message; the active flag is
                // checked only after the password matches.
                if (!reader.Read() || Convert.ToString(reader["Haslo"]) != PasswordHash(password))
                    return "Nieprawidłowy login lub hasło.";
                if (!Convert.ToBoolean(reader["Aktywny"]))
                    return "Konto użytkownika jest nieaktywne.";
                LoginName = Convert.ToString(reader["Login"]);
                // An empty or null name falls back to the login.
                UserName = Convert.ToString(reader["Nazwa"]) is { Length: > 0 } name ? name : LoginName;
                LoginType = Convert.ToString(reader["Typ"]);
                return null;
            }
            catch (SqlException ex)
            {
                // Only SQL errors become a message; other exceptions pass to the caller.
                return "Błąd połączenia z bazą danych: " + ex.Message;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string? error = CheckLogin(txtLogin.Text, txtPassword.Text);
            if (error != null)
            {
                gnMsgBox.MsgBox.Show(error, "Logowanie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                txtPassword.Focus();
                return;
            }
            // btnOK has no DialogResult of its own, so the dialog stays open after a failed check
            // and closes only here.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            lblConnectionCaption = new Label { Text = "Połączenie:", Location = new Point(12, 15), AutoSize = true };
            lblConnection = new Label { Name = "lblConnection", Location = new Point(100, 15), Size = new Size(230, 20), Font = new Font(Font, FontStyle.Bold) };
            lblLogin = new Label { Text = "Login:", Location = new Point(12, 48), AutoSize = true };
            txtLogin = new TextBox { Name = "txtLogin", Location = new Point(100, 45), Size = new Size(230, 22), TabIndex = 0 };
            lblPassword = new Label { Text = "Hasło:", Location = new Point(12, 80), AutoSize = true };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(100, 77), Size = new Size(230, 22), TabIndex = 1, UseSystemPasswordChar = true };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(174, 115), Size = new Size(75, 27), TabIndex = 2 };
            btnCancel = new Button { Name = "btnCancel", Text = "Anuluj", Location = new Point(255, 115), Size = new Size(75, 27), TabIndex = 3, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { lblConnectionCaption, lblConnection, lblLogin, txtLogin, lblPassword, txtPassword, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(345, 155);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "F_Login";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Logowanie";
        }
    }
}
