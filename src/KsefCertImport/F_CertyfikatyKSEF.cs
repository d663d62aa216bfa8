/*
 * Manages KSeF login and offline certificates for the rows of dbo.toolSysUzytkownicy. A grid,
 * bound through a BindingSource, lists the users, and the side buttons do three jobs: import a
 * certificate into the current user's personal store, write a thumbprint or a base64 PFX into the
 * selected rows, or clear those columns. Certificates come either from a .crt/.pfx file,
 * optionally paired with an encrypted PEM .key file, or from the personal store, and IsOffline
 * decides whether the login or the offline column pair is used. Each database write updates every
 * selected grid row and then calls LoadData with the current row's ID, so the grid reloads and
 * returns to that user. The password box both decrypts input files and encrypts the PFX data
 * stored in the table, so importing a stored certificate back needs the same password.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using gnMsgBox;
using lanroVio;
using Microsoft.Data.SqlClient;


namespace KsefCertImport
{
    public partial class F_CertyfikatyKSEF : Form
    {
        #region Zmienne lokalne

        /// <summary>
        /// Replaced rather than cleared by LoadData, which rebinds the grid and navigator to the
        /// new instance, so any filter or position kept on an older instance is lost.
        /// </summary>
        private BindingSource bs = new BindingSource();
        private DataTable dt = new DataTable();
        /// <summary>
        /// Holds the adapter from the most recent LoadData; AddWithKey also loads the table's key
        /// schema into dt.
        /// </summary>
        private SqlDataAdapter? da;

        #endregion
        #region Konstruktor

        public F_CertyfikatyKSEF()
        {
            InitializeComponent();
            // The query selects every column, so automatic column generation is turned off and
            // only the six designer columns bound by DataPropertyName are shown.
            dgMain.AutoGenerateColumns = false;
            lanroVio.CommonInfo.DataGridDoubleBuffered(dgMain, true);
        }
        #endregion

        #region Load detali

        /// <summary>
        /// Rebuilds the binding source and table on each load, so a filter set through FilterIt is
        /// dropped. cbAktywni index 0 means no condition, index 1 active and index 2 inactive
        /// users. When id is above -1, the row with that ID is made current if it is still in the
        /// result.
        /// </summary>
        public void LoadData(int id)
        {
            bs = new BindingSource();
            dt = new DataTable();
            try
            {
                string warunki = string.Empty;

                // SelectedIndex -1, meaning nothing is chosen, is also not 0. It takes this branch
                // and, because -1 == 1 is false, yields " WHERE Aktywny=0". Shown sets index 1
                // before the first load, which avoids this case.
                if (cbAktywni.SelectedIndex != 0)
                {
                    // Only the literal 1 or 0 is placed in the text. For example, index 2 gives
                    // "SELECT * FROM dbo.toolSysUzytkownicy WHERE Aktywny=0 ORDER BY Login".
                    warunki = $" WHERE Aktywny={(cbAktywni.SelectedIndex == 1 ? 1 : 0)}";
                }
                string query = string.Format(@"SELECT * FROM dbo.toolSysUzytkownicy{0} ORDER BY Login", warunki);
                SqlCommand sql = new SqlCommand(query, lanroVio.CommonInfo.Conn);
                da = new SqlDataAdapter(sql)
                {
                    MissingSchemaAction = MissingSchemaAction.AddWithKey
                };
                da.Fill(dt);
                bs.DataSource = dt;
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught; the empty new table stays bound, so the grid shows
                // no rows after a failed query.
                MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Binding comes after the try block, so the grid and navigator are attached to the new
            // source whether or not the fill succeeded.
            dgMain.DataSource = bs;
            bindingNavi.BindingSource = bs;


            if (id > -1)
            {
                // Find searches the rows bs currently exposes and returns -1 when the ID is gone,
                // in which case the position stays at the first row.
                int rowIndex = bs.Find("ID", id);
                if (rowIndex >= 0)
                {
                    bs.Position = rowIndex;
                }
            }
        }
        #endregion
        #region Filtrowanie

        private void btnFilter_Click(object sender, EventArgs e)
        {
            FilterIt();
        }

        private void FilterIt()
        {

            using var filter = new F_FilterBuilderForm(FilterDefinition.Builder()
                                        .AddString("Login", "Login")
                                        .AddString("Nazwa", "Nazwa"))
            {
                DefaultField = "Login"
            };
            // Opens the filter dialog offset 20 pixels right and down from the form's own screen
            // position.
            filter.Location = new System.Drawing.Point(this.Location.X + 20, this.Location.Y + 20);
            filter.ShowDialog();
            // The dialog's result replaces any previous filter on bs.
            bs.Filter = filter.GetFiter();
        }
        #endregion
        #region Odśwież

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshIt();
        }

        private void RefreshIt()
        {
            // Remembers the current user's ID so the reload can reselect it; -1 tells LoadData to
            // skip the search.
            int id = -1;
            if (bs.Current != null)
                id = (int)((DataRowView)bs.Current).Row["ID"];

            LoadData(id);
        }
        #endregion
        #region Navigator

        private void bingindNaviExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region Obsługa okna

        private void F_CertyfikatyKSEF_Load(object sender, EventArgs e)
        {
            // Settings are keyed by the form's Name; they are applied here and saved in
            // FormClosed, which relies on Load having created _formSettings.
            _formSettings = new FormSettingStore(this.Name);
            _formSettings.ApplySettings(this);
        }

        private void F_CertyfikatyKSEF_Shown(object sender, EventArgs e)
        {
            // Setting the index raises SelectedIndexChanged, but that handler reloads only when
            // the combo has focus, so the explicit load below is the single initial load, limited
            // to active users.
            cbAktywni.SelectedIndex = 1;
            LoadData(-1);
        }

        private void F_CertyfikatyKSEF_FormClosed(object sender, FormClosedEventArgs e)
        {
            _formSettings.SaveSettings(this);
        }

        private void F_CertyfikatyKSEF_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before the grid does. Any key found in
            // Parametry.accelHash is marked handled, even when it maps to none of the three
            // actions below.
            e.Handled = false;
            AcceleratorKey ak = new AcceleratorKey(e.KeyData);
            if (Parametry.accelHash.ContainsKey(ak))
            {
                Accelerators? accelerators = (Accelerators?)Parametry.accelHash[ak];
                if (accelerators != null)
                {
                    switch (accelerators)
                    {
                        case Accelerators.Exit:
                            this.Close();
                            break;
                        case Accelerators.Filter:
                            FilterIt();
                            break;
                        case Accelerators.Refresh:
                            RefreshIt();
                            break;
                    }
                }
                e.Handled = true;
            }
        }
        #endregion

        #region Wczytywanie certyfikatow

        private void systemFileImport_Click(object sender, EventArgs e)
        {
            // Checked here because, when a key is wanted, SelectCertificateFromFile calls
            // GetPassword outside its try blocks, and an empty box would throw from this click
            // handler.
            if (string.IsNullOrEmpty(passwordText.Text))
            {
                MsgBox.Show("Należy podać hasło do certyfikatu.", "Brak hasła", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            var cert = SelectCertificateFromFile();
            // A cancelled dialog or a load error yields null, and SystemImport then does nothing.
            SystemImport(cert);
        }

        private void systemLoginImport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(passwordText.Text))
            {
                MsgBox.Show("Należy podać hasło do certyfikatu.", "Brak hasła", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (bs.Current == null)
                return;

            // The column holds a base64 PFX. DBNull fails the as-cast and becomes an empty string,
            // and any load failure, including a wrong password, is reported by the string
            // overload.
            SystemImport((((DataRowView)bs.Current)["KsefLoginCert"] as string) ?? string.Empty);
        }

        private void systemOfflineImport_Click(object sender, EventArgs e)
        {
            if (bs.Current == null)
                return;

            // There is no password check here; an empty box surfaces as GetPassword's exception,
            // which SystemImport(string) catches and shows.
            SystemImport((((DataRowView)bs.Current)["KsefOfflineCert"] as string) ?? string.Empty);
        }
        #endregion

        #region Wczytywanie odciskow
        private void systemThumbAssign_Click(object sender, EventArgs e)
        {
            // Only the thumbprint is stored, so no password is asked for here.
            var cert = SelectCertificateFromStore();
            AssignThumbUser(cert);
        }

        private void fileThumbAssign_Click(object sender, EventArgs e)
        {
            // With false, neither a password nor a .key file is needed, because only the
            // thumbprint is written.
            var cert = SelectCertificateFromFile(false);
            AssignThumbUser(cert);
        }

        #endregion

        #region Przypisywanie certyfikatow

        private void systemAssign_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(passwordText.Text))
            {
                MsgBox.Show("Należy podać hasło do certyfikatu.", "Brak hasła", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The password is needed because AssignCertUser encrypts the exported PFX with it
            // before storing it.
            var cert = SelectCertificateFromStore();
            AssignCertUser(cert);
        }
        private void fileAssign_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(passwordText.Text))
            {
                MsgBox.Show("Należy podać hasło do certyfikatu.", "Brak hasła", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var cert = SelectCertificateFromFile();
            AssignCertUser(cert);
        }

        #endregion

        #region Usuwanie certyfikatow

        private void thumbLoginRemove_Click(object sender, EventArgs e)
        {
            // A null value is written as DBNull, clearing the column for every selected row.
            UpdateSelectedUsers("KsefLoginThumb", null);
        }

        private void thumbOfflineRemove_Click(object sender, EventArgs e)
        {
            UpdateSelectedUsers("KsefOfflineThumb", null);
        }

        private void loginRemove_Click(object sender, EventArgs e)
        {
            UpdateSelectedUsers("KsefLoginCert", null);
            // The certificate is cleared first; the thumbprint is cleared only after a Yes, in a
            // second pass with its own reload.
            if (MsgBox.Show("Czy usunąć również odcisk palca certyfikatu?", "Usuwanie odcisku palca", MessageBoxButtons.YesNo) == DialogResult.Yes)
                UpdateSelectedUsers("KsefLoginThumb", null);
        }

        private void offlineRemove_Click(object sender, EventArgs e)
        {
            UpdateSelectedUsers("KsefOfflineCert", null);
            if (MsgBox.Show("Czy usunąć również odcisk palca certyfikatu?", "Usuwanie odcisku palca", MessageBoxButtons.YesNo) == DialogResult.Yes)
                UpdateSelectedUsers("KsefOfflineThumb", null);
        }
        #endregion
        #region Filtrowanie

        private void cbAktywni_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a change the user makes while the combo has focus reloads the data; the
            // programmatic selection in Shown does not.
            if (cbAktywni.Focused)
            {
                LoadData(-1);
            }
        }
        #endregion

        private void tbExportCSV_Click(object sender, EventArgs e)
        {
            lanroVio.CommonInfo.ExtractDatagridToCSV(dgMain);
        }
        #region Metody prywatne

        /// <summary>
        /// Throws instead of returning an empty string. Callers either check the box first or call
        /// this inside a try block that shows the message.
        /// </summary>
        private string GetPassword()
        {
            if (!string.IsNullOrEmpty(passwordText.Text))
            {
                return passwordText.Text;
            }
            else
            {
                throw new InvalidOperationException("Należy podać hasło do certyfikatu.");
            }
        }

        /// <summary>
        /// Adds the certificate to the personal store of the current user. Null input, from a
        /// cancelled or failed selection, is ignored silently.
        /// </summary>
        private static void SystemImport(X509Certificate2? cert)
        {
            if (cert == null)
                return;

            try
            {
                using (X509Store store = new X509Store(StoreName.My))
                {
                    store.Open(OpenFlags.ReadWrite);
                    store.Add(cert);
                    MessageBox.Show("Certyfikat został pomyślnie zaimportowany do systemu.", "Import certyfikatu do systemu");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd importu certyfikatu do systemu");
            }
        }

        /// <summary>
        /// Reads the password before any dialog opens, so when the key is wanted an empty password
        /// box throws InvalidOperationException here and no file is picked. withPrivateKey false
        /// takes the box as it is, empty too, and skips the key search, so the result may have no
        /// private key.
        /// </summary>
        private X509Certificate2? SelectCertificateFromFile(bool withPrivateKey = true)
        {
            string password = withPrivateKey ? GetPassword() : passwordText.Text;

            if (openCertDialog.ShowDialog() != DialogResult.OK)
                return null;

            X509Certificate2? cert;
            try
            {
                // The plain loader handles unencrypted certificate files; a password-protected
                // PKCS#12 makes it throw CryptographicException, and the catch below retries with
                // the password.
                cert = X509CertificateLoader.LoadCertificateFromFile(openCertDialog.FileName);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // Plik ma szyfrowanie hasłem (np. AES-256) - zakładamy format PFX/PKCS#12
                // Klucz jest zapisywany trwale (PersistKeySet), aby certyfikat dodany potem do magazynu systemu miał swój klucz prywatny
                try
                {
                    cert = X509CertificateLoader.LoadPkcs12FromFile(openCertDialog.FileName, password, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Błąd wczytywania certyfikatu");
                    return null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd wczytywania certyfikatu");
                return null;
            }

            // Thumbprint-only callers take the certificate as loaded, whether or not it carries a
            // private key.
            if (!withPrivateKey)
                return cert;

            // Sprawdź, czy certyfikat ma dołączony klucz prywatny
            if (cert.HasPrivateKey)
                return cert;
            // Szukam klucza prywatnego w pliku .key
            if (openKeyDialog.ShowDialog() != DialogResult.OK)
                return null;

            try
            {
                // Wczytaj klucz prywatny z pliku .key
                string keyPem = File.ReadAllText(openKeyDialog.FileName);

                // The public key algorithm OID selects which key type is read from the PEM text;
                // any other algorithm throws and is reported below.
                string algorithmOid = cert.PublicKey.Oid.Value ?? string.Empty;
                X509Certificate2 certWithKey;
                switch (algorithmOid)
                {
                    // 1.2.840.113549.1.1.1 - RSA (PKCS #1)
                    case "1.2.840.113549.1.1.1":
                        {
                            using RSA rsa = RSA.Create();
                            // The PEM must hold an encrypted private key that matches the
                            // password; otherwise this throws, and the catch shows the error and
                            // returns null.
                            rsa.ImportFromEncryptedPem(keyPem, password);
                            certWithKey = cert.CopyWithPrivateKey(rsa);
                            break;
                        }
                    // 1.2.840.10045.2.1 - Elliptic Curve (EC)
                    case "1.2.840.10045.2.1":
                        {
                            using ECDsa ecdsa = ECDsa.Create();
                            ecdsa.ImportFromEncryptedPem(keyPem, password);
                            certWithKey = cert.CopyWithPrivateKey(ecdsa);
                            break;
                        }
                    default:
                        throw new InvalidOperationException("Nieobsługiwany format klucza prywatnego.");
                }
                // Ustawiamy FriendlyName i ponownie ładujemy przez X509CertificateLoader z odpowiednimi flagami
                string friendlyName = certWithKey.GetNameInfo(X509NameType.SimpleName, false);
                certWithKey.FriendlyName = friendlyName;
                // Exporting to PFX and reloading with Exportable and PersistKeySet gives a
                // certificate whose key can be exported again by AssignCertUser and stays usable
                // after store.Add.
                return X509CertificateLoader.LoadPkcs12(
                    certWithKey.Export(X509ContentType.Pfx, password),
                    password,
                    X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message, "Błąd wczytywania klucza prywatnego");
                return null;
            }
        }

        /// <summary>
        /// Case-insensitive suffix test on the subject simple name. For example, "Firma KSeF
        /// (OFFLINE)" returns true and selects the offline columns, while "KSeF offline" without
        /// parentheses returns false and selects the login columns.
        /// </summary>
        private static bool IsOffline(X509Certificate2 cert)
        {
            string friendlyName = cert.GetNameInfo(X509NameType.SimpleName, false);
            return friendlyName.EndsWith("(offline)", StringComparison.OrdinalIgnoreCase);
        }


        private void SystemImport(string certStr)
        {
            if (certStr == null) // Certyfikat nie jest dostepny
                return;

            try
            {
                // Decodes the stored base64 PFX and decrypts it with the current password. Bad
                // base64 (FormatException), a missing password or a wrong password all land in the
                // catch below.
                var cert = X509CertificateLoader.LoadPkcs12(
                    Convert.FromBase64String(certStr),
                    GetPassword(),
                    X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
                SystemImport(cert);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd wczytywania certyfikatu");
            }
        }

        /// <summary>
        /// Lists only certificates that have a private key, have not expired, and whose issuer
        /// simple name (forIssuer is true) contains "KSeF" with a case-sensitive match.
        /// </summary>
        private static X509Certificate2? SelectCertificateFromStore()
        {
            using (X509Store store = new X509Store(StoreName.My))
            {
                store.Open(OpenFlags.ReadOnly);
                // Wyświetlanie dostępnych certyfikatów
                X509Certificate2Collection filteredCertificates = new X509Certificate2Collection(store.Certificates
                        .Where(c => c.HasPrivateKey && c.NotAfter > DateTime.Now && (c.GetNameInfo(X509NameType.SimpleName, true)?.Contains("KSeF") ?? false))
                        .ToArray());

                if (filteredCertificates.Count == 0)
                {
                    // The same message appears whether the store is empty or no certificate passed
                    // the filter.
                    MessageBox.Show("Brak certyfikatów w systemie.");
                    return null;
                }

                X509Certificate2Collection cert = X509Certificate2UI.SelectFromCollection(filteredCertificates,
                    "Wybierz certyfikat", "Wybierz certyfikat do użycia", X509SelectionFlag.SingleSelection);

                // A cancelled selection returns an empty collection, which becomes null.
                return cert.Count > 0 ? cert[0] : null;
            }
        }

        /// <summary>
        /// Updates every selected grid row, not just the current one. Each caller in this form
        /// passes a fixed column name, which is placed into the SQL text. The current ID is read
        /// before the loop so the reload can return to it.
        /// </summary>
        private void UpdateSelectedUsers(string field, string? value)
        {
            if (bs.Current == null)
                return;

            int id = Convert.ToInt32(((DataRowView)bs.Current)["ID"]);
            string updateQuery = $"UPDATE dbo.toolSysUzytkownicy SET {field}=@value WHERE ID=@id";

            foreach (DataGridViewRow dataGridViewRow in dgMain.SelectedRows)
            {
                using (SqlCommand sqlCommand = new SqlCommand(updateQuery, CommonInfo.Conn))
                {
                    var dataRowView = (DataRowView)dataGridViewRow.DataBoundItem;
                    sqlCommand.Parameters.AddWithValue("@value", value ?? (object)DBNull.Value);
                    sqlCommand.Parameters.AddWithValue("@id", dataRowView["ID"]);
                    try
                    {
                        // A failing row is reported with its Login, and the loop continues with
                        // the remaining rows.
                        sqlCommand.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        MsgBox.Show("Błąd aktualizacji użytkownika Login =  " + dataRowView["Login"]?.ToString() + ": " + ex.Message, "Bład", MessageBoxButtons.OK);
                    }
                }
            }
            LoadData(id);
        }

        private void AssignThumbUser(X509Certificate2? cert)
        {
            if (cert == null)
                return;

            // The thumbprint goes to KsefOfflineThumb or KsefLoginThumb depending on the
            // certificate's simple name.
            bool offline = IsOffline(cert);
            string field = offline ? "KsefOfflineThumb" : "KsefLoginThumb";
            UpdateSelectedUsers(field, cert.Thumbprint);
        }

        private void AssignCertUser(X509Certificate2? cert)
        {
            if (cert == null || bs.Current == null)
                return;

            int id = Convert.ToInt32(((DataRowView)bs.Current)["ID"]);
            bool offline = IsOffline(cert);

            // Exported once, before the loop, so every selected user receives the same encrypted
            // blob. GetPassword is not guarded here, so both callers check the box first.
            string certPfx = Convert.ToBase64String(cert.Export(X509ContentType.Pfx, GetPassword()));
            string usOff = offline ? "Offline" : "Login";
            // For example, a certificate named "Firma KSeF (offline)" gives usOff "Offline", so
            // the query sets KsefOfflineThumb and KsefOfflineCert together.
            string updateQuery = $"UPDATE dbo.toolSysUzytkownicy SET Ksef{usOff}Thumb = @value1, Ksef{usOff}Cert = @value2 WHERE ID=@id";

            foreach (DataGridViewRow dataGridViewRow in dgMain.SelectedRows)
            {
                var dataRowView = (DataRowView)dataGridViewRow.DataBoundItem;
                using (SqlCommand sqlCommand = new SqlCommand(updateQuery, CommonInfo.Conn))
                {
                    sqlCommand.Parameters.AddWithValue("@value1", cert.Thumbprint);
                    sqlCommand.Parameters.AddWithValue("@value2", certPfx);
                    sqlCommand.Parameters.AddWithValue("@id", dataRowView["ID"]);
                    try
                    {
                        sqlCommand.ExecuteNonQuery();
                    }
                    catch (SqlException ex)
                    {
                        MsgBox.Show("Błąd aktualizacji użytkownika Login =  " + dataRowView["Login"]?.ToString() + ": " + ex.Message, "Bład", MessageBoxButtons.OK);
                    }
                }
            }
            // Reloads even after per-row errors and returns to the user who was current before the
            // update.
            LoadData(id);
        }
        #endregion

    }
}
