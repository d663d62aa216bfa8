/*
 * Drives the KSeF certificate window and the main menu's KSeF environment choice against a test
 * database. It checks the thumbprints and certificates stored on user rows in toolSysUzytkownicy.
 * File dialogs are answered with the offline.cer and login.pfx test files, and steps wait on
 * database values to know when an assignment has finished. One test puts a certificate into the
 * current user's personal store and takes it out again in a finally block.
 */
using System.Security.Cryptography.X509Certificates;
using KsefCertImport;
using lanroVio;
using static GN_Admin.Tests.UiDriver;

namespace GN_Admin.Tests
{
    public class KsefTests
    {
        /// <summary>
        /// These are the thumbprints expected for login.pfx and offline.cer, both in the database
        /// columns and on the reloaded certificate.
        /// </summary>
        const string OfflineThumb = "4F38390F866E0E756CDA3C5F737155B6463DBF08", LoginThumb = "18A7A5B0D5D15742C8172AC5F9697574D740F925";

        /// <summary>Makes the user's row the only selected one in the window's grid.</summary>
        static void SelectUser(F_CertyfikatyKSEF window, string login)
        {
            var grid = (DataGridView)Find(window, "dgMain");
            // Clearing first leaves only this row selected, whatever the grid selected on loading.
            // Single throws if the login is missing or repeated.
            grid.ClearSelection();
            var row = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)((System.Data.DataRowView)r.DataBoundItem)["Login"] == login);
            grid.CurrentCell = row.Cells[0];
            row.Selected = true;
        }

        [Fact]
        public void Thumbprints_from_files_go_to_the_offline_or_login_column_by_subject_name()
        {
            // The database already holds ADMIN, so adding JAN gives the two rows the first step
            // waits for.
            using var db = new TestDatabase();
            db.AddUser("JAN", "x");
            var window = new F_CertyfikatyKSEF();
            Run(window,
                When(() => GridRows(window).Count == 2, () =>
                {
                    SelectUser(window, "JAN");
                    Click(window, "fileThumbAssign");
                }),
                When(() => FileDialog() != null, () => AnswerFileDialog(DataFile("offline.cer"))),
                When(() => FileDialog() == null && db.Scalar("SELECT KsefOfflineThumb FROM toolSysUzytkownicy WHERE Login='JAN'") is string, () =>
                {
                    // The same fileThumbAssign button fills the offline column from offline.cer
                    // and the login column from login.pfx. The pfx is opened with the password
                    // typed here.
                    Type(window, "passwordText", "test");
                    Click(window, "fileThumbAssign");
                }),
                When(() => FileDialog() != null, () => AnswerFileDialog(DataFile("login.pfx"))),
                When(() => FileDialog() == null && db.Scalar("SELECT KsefLoginThumb FROM toolSysUzytkownicy WHERE Login='JAN'") is string, () => window.Close()));
            var row = db.Table("SELECT Login, KsefLoginThumb, KsefOfflineThumb FROM toolSysUzytkownicy ORDER BY Login").Rows;
            // ADMIN keeps both columns empty, so only the selected row was written.
            Assert.Equal(new object[] { "ADMIN", DBNull.Value, DBNull.Value }, row[0].ItemArray);
            Assert.Equal(new object[] { "JAN", LoginThumb, OfflineThumb }, row[1].ItemArray);
        }

        [Fact]
        public void A_pfx_with_a_wrong_password_is_refused_and_a_right_one_is_stored_with_its_thumbprint()
        {
            using var db = new TestDatabase();
            var window = new F_CertyfikatyKSEF();
            string error = "";
            Run(window,
                When(() => GridRows(window).Count == 1, () =>
                {
                    SelectUser(window, "ADMIN");
                    // With a wrong password, loading fails with a message and nothing is stored.
                    // The test then retries the same file with the password test.
                    Type(window, "passwordText", "zle");
                    Click(window, "fileAssign");
                }),
                When(() => FileDialog() != null, () => AnswerFileDialog(DataFile("login.pfx"))),
                When(() => MessageBoxForm() != null, () =>
                {
                    error = MessageBoxForm()!.Text;
                    Answer("OK");
                }),
                When(() => MessageBoxForm() == null, () =>
                {
                    Type(window, "passwordText", "test");
                    Click(window, "fileAssign");
                }),
                When(() => FileDialog() != null, () => AnswerFileDialog(DataFile("login.pfx"))),
                When(() => FileDialog() == null && db.Scalar("SELECT KsefLoginCert FROM toolSysUzytkownicy") is string, () => window.Close()));
            Assert.Equal("Błąd wczytywania certyfikatu", error);
            Assert.Equal(LoginThumb, db.Scalar("SELECT KsefLoginThumb FROM toolSysUzytkownicy"));
            // The stored value is Base64 text that opens again as a certificate with the password
            // test and still carries the private key.
            var stored = new X509Certificate2(Convert.FromBase64String((string)db.Scalar("SELECT KsefLoginCert FROM toolSysUzytkownicy")!), "test");
            Assert.Equal(LoginThumb, stored.Thumbprint);
            Assert.True(stored.HasPrivateKey);
        }

        [Fact]
        public void Store_certificates_without_a_private_key_are_not_offered()
        {
            using var db = new TestDatabase();
            var certificate = new X509Certificate2(DataFile("offline.cer"));
            // An X509Store given only a store name opens the current user's store. The certificate
            // added here has no private key.
            using var store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadWrite);
            store.Add(certificate);
            var window = new F_CertyfikatyKSEF();
            string message = "";
            try
            {
                Run(window,
                    When(() => GridRows(window).Count == 1, () => Click(window, "systemThumbAssign")),
                    When(() => MessageBoxForm() != null, () => message = Answer("OK")));
            }
            finally
            {
                // Removing the certificate in finally leaves the store as it was, even when the
                // window steps fail.
                store.Remove(certificate);
            }
            Assert.Equal("Brak certyfikatów w systemie.", message);
            Assert.Equal(DBNull.Value, db.Scalar("SELECT KsefOfflineThumb FROM toolSysUzytkownicy"));
        }

        [Fact]
        public void KSeF_environment_is_Demo_by_default_and_a_choice_is_stored()
        {
            using var db = new TestDatabase();
            // With no KSEFEnv value stored, the getter returns the default passed in, DEMO.
            Assert.Equal("DEMO", FormSettingStore.GetSysVarsText("GLOBAL", "TorsaTec", "KSEFEnv", db.ConnectionString, "DEMO"));
            var main = new F_Main();
            // This local function hides System.Environment inside the method. It finds the KSeF
            // environment submenu under Administracja.
            ToolStripMenuItem Environment() => main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Administracja")
                .DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Wersja środowiska KSeF");
            string Checked() => string.Join(",", Environment().DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Text));
            string before = "", after = "";
            Run(main,
                When(() => Open<F_Login>() != null, () =>
                {
                    var f = Open<F_Login>()!;
                    Type(f, "txtLogin", "admin");
                    Type(f, "txtPassword", "admin");
                    Click(f, "btnOK");
                }),
                When(() => main.Text.Contains(" z dnia "), () =>
                {
                    Environment().ShowDropDown();
                    before = Checked();
                    Environment().DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Testowe").PerformClick();
                    Environment().HideDropDown();
                    // All check marks are cleared by hand before the menu opens again. The Testowe
                    // mark seen afterwards therefore has to be set again by the window when the
                    // drop-down opens.
                    foreach (ToolStripMenuItem item in Environment().DropDownItems)
                        item.Checked = false;
                    Environment().ShowDropDown();
                    after = Checked();
                    main.Close();
                }));
            Assert.Equal("Demo", before);
            Assert.Equal("Testowe", after);
            // The menu choice Testowe is stored as TEST under the KSEFEnv key.
            Assert.Equal("TEST", db.Scalar("SELECT Wartosc FROM toolSysZmienne WHERE Klucz='KSEFEnv'"));
        }
    }
}
