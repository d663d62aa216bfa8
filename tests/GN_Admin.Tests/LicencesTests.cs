/*
 * Exercises the licence windows and two helper classes against a test database. Most tests create
 * the demo licence first, add more toolSysLicencja rows with AddLicence, and then drive the list,
 * download, read, allocation and about windows through UI steps. CommonInfo.LoginType is static,
 * and one test sets it to switch between admin and service behaviour. The last two tests use
 * CancellationTokenScope and F_LogWindow directly, without Run.
 */
using System.Data;
using lanroVio;
using ProgInfo;
using TorsaTec;
using static GN_Admin.Tests.UiDriver;

namespace GN_Admin.Tests
{
    public class LicencesTests
    {
        /// <summary>
        /// NrLicencji is 'NR/' joined to the module name, so P88-OBROT gets NR/P88-OBROT, the
        /// number the download log reports. DataLic is fixed, and the list shows an update date 90
        /// days after it.
        /// </summary>
        static void AddLicence(TestDatabase db, string module, string type, int count) =>
            db.Execute("INSERT INTO toolSysLicencja (NazwaMod, NrLicencji, LiczbaLic, TypLic, DataLic, SumaKontrLic, SumaKontrWl) VALUES (@m, 'NR/' || @m, @c, @t, '2027-06-30 00:00:00', 1, 2)",
                ("@m", module), ("@c", count), ("@t", type));

        [Fact]
        public void Licence_list_deletes_a_row_for_a_service_login_only()
        {
            using var db = new TestDatabase();
            new Licence(db.ConnectionString).CreateDemoLic();
            AddLicence(db, "P88-FK", "L", 3);
            // LoginType is static, so the value stays set for code that runs later in the same
            // process. Here the button state is read from a window that is only constructed, never
            // shown.
            CommonInfo.LoginType = TypesOfLogin.Admin;
            Assert.False(new F_LicLista().Controls.Find("bindingNavi", true).OfType<ToolStrip>().Single().Items["btnDelete"]!.Enabled);

            CommonInfo.LoginType = TypesOfLogin.Serwis;
            var list = new F_LicLista();
            List<string> before = new(), after = new();
            Run(list,
                When(() => GridRows(list).Count == 2, () =>
                {
                    before = GridRows(list).Select(r => $"{r["NazwaMod"]} {r["TypLicencji"]} {r["DataPrawaDoAkt"]:yyyy-MM-dd}").ToList();
                    ((BindingSource)((DataGridView)Find(list, "dgMain")).DataSource).Position = 1;
                    // Position 1 is the P88-FK row, the second one listed.
                    ClickTool(list, "btnDelete");
                }),
                When(() => MessageBoxForm() != null, () => Answer("Yes")),
                When(() => MessageBoxForm() == null, () =>
                {
                    after = GridRows(list).Select(r => $"{r["NazwaMod"]}").ToList();
                    list.Close();
                }));
            // The demo's update date is 120 days from today, and P88-FK's is 90 days after its
            // DataLic. Type L is listed as limitowana czasowo.
            Assert.Equal(new[] { "GN-ADMIN demostracyjna " + DateTime.Today.AddDays(120).ToString("yyyy-MM-dd"), "P88-FK limitowana czasowo 2027-09-28" }, before);
            Assert.Equal(new[] { "GN-ADMIN" }, after);
            // The delete reaches the table, not only the grid.
            Assert.Equal(1, db.Scalar("SELECT COUNT(*) FROM toolSysLicencja"));
        }

        [Fact]
        public void Download_skips_the_demo_and_logs_the_refused_licence_without_a_reload()
        {
            using var db = new TestDatabase();
            new Licence(db.ConnectionString).CreateDemoLic();
            AddLicence(db, "P88-OBROT", "U", 2);
            var list = new F_LicLista();
            object? source = null;
            List<string> log = new();
            Run(list,
                When(() => GridRows(list).Count == 2, () =>
                {
                    // The grid's DataSource is kept so a later step can check that the download
                    // did not reload the list.
                    source = ((DataGridView)Find(list, "dgMain")).DataSource;
                    ClickTool(list, "btnDownloadLic");
                }),
                When(() => MessageBoxForm() != null, () => Answer("Yes")),
                When(() => Open<F_LogWindow>() is { } f && Find(f, "lblEnd").Text == "Zakończono", () =>
                {
                    var f = Open<F_LogWindow>()!;
                    log = ((DataGridView)Find(f, "dgLog")).Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[0].Value} {r.Cells[2].Value}: {r.Cells[3].Value}").ToList();
                    // The bar must stand at its maximum when the log reports the end.
                    Assert.Equal(100, ((ProgressBar)Find(f, "progressBar")).Value * 100 / ((ProgressBar)Find(f, "progressBar")).Maximum);
                    f.Close();
                    // The same DataSource object after the log closes means the list was not
                    // reloaded.
                    Assert.Same(source, ((DataGridView)Find(list, "dgMain")).DataSource);
                    list.Close();
                }));
            // The demo licence is skipped with an OK state, and NR/P88-OBROT ends with an error
            // state and Nie pobrano.
            Assert.Equal(new[] { $"{F_LogWindow.StateOK} Sprawdzanie licencji DEMO: DEMO - pominięte", $"{F_LogWindow.StateError} Sprawdzanie licencji NR/P88-OBROT: Nie pobrano" }, log);
        }

        [Fact]
        public void Read_licence_refuses_an_empty_line_and_a_wrong_checksum_and_stores_nothing()
        {
            using var db = new TestDatabase();
            string Encode(string text) => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
            // The line holds seven Base64-encoded text fields followed by the two checksum fields
            // 1 and 2, which the window rejects as wrong.
            string line = string.Join(";", new[] { "GN-ADMIN", "Firma", "Adres", "NR/1", "31-12-2030", "0", "U5" }.Select(Encode)) + ";1;2";
            var dialog = new F_ReadLicence(db.ConnectionString, false);
            var messages = new List<string>();
            string shown = "";
            // The first click comes with the text box empty and gives the paste-or-load message.
            Run(dialog,
                When(() => dialog.Visible, () => ((Button)Find(dialog, "btnWczytaj")).PerformClick()),
                When(() => MessageBoxForm() != null, () => messages.Add(Answer("OK"))),
                When(() => MessageBoxForm() == null, () =>
                {
                    Type(dialog, "txtLicencja", line);
                    ((Button)Find(dialog, "btnWczytaj")).PerformClick();
                }),
                When(() => MessageBoxForm() != null, () =>
                {
                    messages.Add(Answer("OK"));
                    // The description is still filled from the line although the checksum fails.
                    // Liczba licencji: 5 comes from the U5 field.
                    shown = Find(dialog, "lblOpis").Text;
                }));
            Assert.Equal(new[] { "Wklej lub wczytaj z pliku linię licencji.", "Suma kontrolna licencji jest nieprawidłowa. Licencja nie została zapisana." }, messages);
            Assert.Contains("Liczba licencji: 5", shown);
            // Neither attempt stores a row.
            Assert.Equal(0, db.Scalar("SELECT COUNT(*) FROM toolSysLicencja"));
            // Fields that are not Base64 make ReadLine return the unreadable-line message instead
            // of throwing.
            Assert.Equal("Linia licencji jest nieczytelna.", new F_ReadLicence(db.ConnectionString, false).ReadLine("x;y;z;a;b;c;d;1;2"));
        }

        [Fact]
        public void Allocation_gives_and_takes_back_a_module_and_refuses_more_users_than_licences()
        {
            using var db = new TestDatabase();
            new Licence(db.ConnectionString).CreateDemoLic();
            int jan = db.AddUser("JAN", "x");
            db.AddUser("EWA", "x");
            var window = new F_LicManagement(false);
            string refused = "";
            CheckedListBox Users() => (CheckedListBox)Find(window, "clbUzytkownicy");
            // List items start with the login, so Index finds a user by prefix. FindIndex returns
            // -1 when none matches.
            int Index(string login) => Users().Items.Cast<string>().ToList().FindIndex(i => i.StartsWith(login));
            // Checking JAN writes one access row with Dostep 1. Checking EWA as well is refused
            // with a message, because the demo licence is already fully given out. Unchecking JAN
            // brings the count of Dostep 1 rows back to 0.
            Run(window,
                When(() => window.Visible && Users().Items.Count == 3, () => Users().SetItemChecked(Index("JAN"), true)),
                When(() => db.Scalar("SELECT COUNT(*) FROM toolSysAppsAccess WHERE Dostep=1").Equals(1), () => Users().SetItemChecked(Index("EWA"), true)),
                When(() => MessageBoxForm() != null, () => refused = Answer("OK")),
                When(() => MessageBoxForm() == null, () => Users().SetItemChecked(Index("JAN"), false)),
                When(() => db.Scalar("SELECT COUNT(*) FROM toolSysAppsAccess WHERE Dostep=1").Equals(0), () => window.Close()));
            Assert.Equal("Wszystkie licencje modułu zostały już przydzielone.", refused);
            // The remaining access row still belongs to JAN, so taking a module back leaves the
            // row with Dostep 0 instead of deleting it.
            Assert.Equal(jan, db.Scalar("SELECT IDLog FROM toolSysAppsAccess"));
        }

        [Fact]
        public void About_shows_the_demo_licence()
        {
            using var db = new TestDatabase();
            new Licence(db.ConnectionString).CreateDemoLic();
            var about = new F_About { ConnString = db.ConnectionString };
            string text = "";
            Run(about, When(() => Find(about, "lblInfo").Text.Length > 0, () => text = Find(about, "lblInfo").Text));
            // The about window shows the demo as valid for 30 days from today, while the list
            // gives it an update date 120 days ahead.
            Assert.Contains("Licencja nr: DEMO (D)", text);
            Assert.Contains("ważna do " + DateTime.Today.AddDays(30).ToShortDateString(), text);
        }

        [Fact]
        public void Begin_cancels_the_scope_before_it()
        {
            var scopes = new CancellationTokenScope();
            using var first = scopes.Begin();
            // The token is taken from the first scope before the second Begin. It is cancelled
            // too, so it shares the first scope's cancellation.
            CancellationToken token = first;
            using var second = scopes.Begin();
            Assert.True(first.IsCancellationRequested);
            Assert.True(token.IsCancellationRequested);
            Assert.False(second.IsCancellationRequested);
        }

        [Fact]
        public void Log_window_keeps_each_positions_state_and_message()
        {
            using var log = new F_LogWindow();
            log.ProgressBarMaxValue(2);
            log.AddLogPos(0, "pierwsza");
            // PosStateMessage acts on the latest position and replaces its text, so pierwsza is no
            // longer shown. The displayed number is the index plus 1.
            log.PosStateMessage("w toku");
            log.AddLogPos(1, "druga");
            log.PosStateError("błąd");
            log.ProgressBarStep();
            var rows = ((DataGridView)Find(log, "dgLog")).Rows.Cast<DataGridViewRow>().Select(r => $"{r.Cells[0].Value} {r.Cells[1].Value} {r.Cells[3].Value}");
            Assert.Equal(new[] { $"{F_LogWindow.StateWorking} 1 w toku", $"{F_LogWindow.StateError} 2 błąd" }, rows);
            // One step out of a maximum of 2 does not enable Close; PosEndProcess does.
            Assert.False(Find(log, "btnClose").Enabled);
            log.PosEndProcess();
            Assert.True(Find(log, "btnClose").Enabled);
        }
    }
}
