/*
 * Exercises login, the main window's Program menu, the licence checks and the session bookkeeping,
 * each test against its own fresh TestDatabase. The UI tests build F_Main and hand UiDriver.Run a
 * chain of steps, each waiting on a condition (a visible login window, an open message box, a
 * finished login) before it acts. Values seen inside the steps are captured into locals and
 * asserted only after Run returns. The remaining tests call F_Login.CheckLogin, Licence and
 * CommonInfo directly, with no message loop, through the static connection and session state that
 * TestDatabase sets up.
 */
using System.Data;
using lanroVio;
using TorsaTec;
using static GN_Admin.Tests.UiDriver;

namespace GN_Admin.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Builds a step that fires once a visible F_Login exists, fills both boxes and presses OK;
        /// a refused attempt is followed by another LogIn, which waits for the login window to be
        /// visible again.
        /// </summary>
        static Step LogIn(string login, string password) =>
            When(() => Open<F_Login>() != null, () =>
            {
                var f = Open<F_Login>()!;
                Type(f, "txtLogin", login);
                Type(f, "txtPassword", password);
                Click(f, "btnOK");
            });

        /// <summary>
        /// Both conditions are needed: the login window is gone and the main title carries the ' z
        /// dnia ' part that the asserts later expect in it.
        /// </summary>
        static bool LoggedIn(F_Main main) => Open<F_Login>() == null && main.Text.Contains(" z dnia ");

        /// <summary>
        /// Joins the text of every item of the window's single StatusStrip with ' | ', so an empty
        /// item shows as two separators with two spaces between them, as in the expected status
        /// string.
        /// </summary>
        static string Status(F_Main main) => string.Join(" | ", main.Controls.OfType<StatusStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text));

        [Fact]
        public void Start_logs_in_fills_the_status_bar_and_Zakoncz_closes_the_program()
        {
            // Disposing the database closes CommonInfo's connection and deletes its temp folder,
            // so each test starts from schema.sql alone.
            using var db = new TestDatabase();
            var main = new F_Main();
            string status = "", refused = "";
            object? sessions = null;
            // Order matters: the wrong password raises a message box whose text is kept, the right
            // one logs in, then the status bar and session count are read before Zakończ closes
            // the program, which ends Run.
            Run(main,
                LogIn("admin", "zle"),
                When(() => MessageBoxForm() != null, () => refused = Answer("OK")),
                LogIn("admin", "admin"),
                When(() => LoggedIn(main), () =>
                {
                    status = Status(main);
                    // Read before Zakończ runs, so the count reflects the session created by this
                    // login.
                    sessions = db.Scalar("SELECT COUNT(*) FROM toolSysSesje WHERE Login='ADMIN'");
                    ClickMenu(main, "Program", "Zakończ");
                }));

            Assert.Equal("Nieprawidłowy login lub hasło.", refused);
            Assert.True(main.IsDisposed);
            Assert.StartsWith("GN-Administrator dla aplikacji TorsaTec i gReG.NET wersja " + CommonInfo.AppVersion + " z dnia ", main.Text);
            // The status bar shows the user's display name, the catalog and server of the
            // connection setting, an empty item, and the demo licence, whose expiry date is today
            // plus 30 days.
            Assert.Equal($"Witaj, ADMINISTRATOR | DEV (sql.example,40550) |  | Licencja nr: DEMO ważna do {DateTime.Today.AddDays(30).ToShortDateString()}", status);
            Assert.Equal(TypesOfLogin.Admin, CommonInfo.LoginType);
            // A new database has no licence row (error 1 in the licence test), so this row of type
            // D must have been written during start-up.
            Assert.Equal("D", db.Scalar("SELECT TypLic FROM toolSysLicencja WHERE NazwaMod='GN-ADMIN'"));
            Assert.Equal(1, sessions);
        }

        [Fact]
        public void A_plain_user_without_access_to_the_module_is_turned_away()
        {
            using var db = new TestDatabase();
            // AddUser writes no toolSysAppsAccess row, so JAN has an account but no access to the
            // module.
            db.AddUser("JAN", "haslo");
            string message = "";
            var main = new F_Main();
            Run(main,
                LogIn("jan", "haslo"),
                When(() => MessageBoxForm() != null, () => message = Answer("OK")));
            Assert.Equal("Użytkownik: JAN nie ma dostępu do tego modułu", message);
            // A login turned away for lack of access must leave no session row.
            Assert.Equal(0, db.Scalar("SELECT COUNT(*) FROM toolSysSesje"));
        }

        [Fact]
        public void Change_password_refuses_a_wrong_current_password_and_a_different_repeat()
        {
            using var db = new TestDatabase();
            var main = new F_Main();
            var messages = new List<string>();
            // Fills the three boxes of the visible change-password window and presses OK; after
            // each refusal the same window is filled again.
            void Fill(string old, string first, string second)
            {
                var f = Open<F_ChangePassword>()!;
                Type(f, "txtOld", old);
                Type(f, "txtNew", first);
                Type(f, "txtRepeat", second);
                Click(f, "btnOK");
            }
            // Makes a new step on each call, since every step is taken once; each answered box
            // text is appended, so the list keeps the order the boxes appeared in.
            Step Message() => When(() => MessageBoxForm() != null, () => messages.Add(Answer("OK")));
            // Attempts run as wrong current password, then a mismatched repeat, then a valid
            // change; each waits for the previous box to close, and main is closed only after the
            // change-password window has gone.
            Run(main,
                LogIn("admin", "admin"),
                When(() => LoggedIn(main), () => ClickMenu(main, "Program", "Zmień hasło")),
                When(() => Open<F_ChangePassword>() != null, () => Fill("zle", "nowe", "nowe")),
                Message(),
                When(() => MessageBoxForm() == null, () => Fill("admin", "nowe", "inne")),
                Message(),
                When(() => MessageBoxForm() == null, () => Fill("admin", "nowe", "nowe")),
                Message(),
                When(() => Open<F_ChangePassword>() == null, () => main.Close()));

            Assert.Equal(new[] { "Obecne hasło jest nieprawidłowe.", "Nowe hasło i jego powtórzenie różnią się.", "Hasło zostało zmienione." }, messages);
            // The new password is stored in the database: a fresh F_Login now refuses the old one
            // and accepts the new one.
            Assert.Equal("Nieprawidłowy login lub hasło.", new F_Login().CheckLogin("admin", "admin"));
            Assert.Null(new F_Login().CheckLogin("admin", "nowe"));
        }

        [Fact]
        public void Change_connection_waits_for_other_windows_then_logs_in_again_with_a_new_session()
        {
            using var db = new TestDatabase();
            // A second account, of type S, to log in as after the connection change.
            db.AddUser("SERWIS", "s", "S");
            var main = new F_Main();
            // An extra window left open across the first menu click, so that the change of
            // connection is refused with the message asserted below.
            var other = new Form();
            string? first = null, message = "";
            Run(main,
                LogIn("admin", "admin"),
                When(() => LoggedIn(main), () =>
                {
                    first = CommonInfo.SessionId;
                    other.Show();
                    ClickMenu(main, "Program", "Zmiana połączenia i ponowne logowanie");
                }),
                When(() => MessageBoxForm() != null, () => message = Answer("OK")),
                When(() => MessageBoxForm() == null, () =>
                {
                    // With the extra window closed, the same menu item now goes ahead and brings
                    // the login window back for the next LogIn.
                    other.Close();
                    ClickMenu(main, "Program", "Zmiana połączenia i ponowne logowanie");
                }),
                LogIn("serwis", "s"),
                When(() => LoggedIn(main) && CommonInfo.LoginName == "SERWIS", () => main.Close()));

            Assert.Equal("Zmiana połączenia i ponowne logowanie mogą nastąpić, gdy wszystkie okna są zamknięte", message);
            Assert.Equal(TypesOfLogin.Serwis, CommonInfo.LoginType);
            // Logging in again creates a new session id, and the table then holds only SERWIS's
            // row, so the administrator's row was replaced rather than added to.
            Assert.NotEqual(first, CommonInfo.SessionId);
            Assert.Equal("SERWIS", db.Scalar("SELECT Login FROM toolSysSesje"));
            Assert.Equal(1, db.Scalar("SELECT COUNT(*) FROM toolSysSesje"));
            // Counts occurrences of ' z dnia ' in the title: exactly one means the second login
            // rewrote the caption instead of appending to it.
            Assert.Equal(1, main.Text.Split(new[] { " z dnia " }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void Login_refuses_empty_unknown_wrong_and_inactive_accounts()
        {
            using var db = new TestDatabase();
            db.AddUser("NIEAKTYWNY", "x");
            // AddUser always creates an active account, so the flag is cleared here to reach the
            // inactive case.
            db.Execute("UPDATE toolSysUzytkownicy SET Aktywny=0 WHERE Login='NIEAKTYWNY'");
            var login = new F_Login();
            // A whitespace-only login or an empty password gives the blank message; null means the
            // login succeeded.
            Assert.Equal("Podaj login i hasło.", login.CheckLogin(" ", "x"));
            Assert.Equal("Podaj login i hasło.", login.CheckLogin("admin", ""));
            Assert.Equal("Nieprawidłowy login lub hasło.", login.CheckLogin("brak", "x"));
            Assert.Equal("Nieprawidłowy login lub hasło.", login.CheckLogin("admin", "Admin"));
            Assert.Equal("Konto użytkownika jest nieaktywne.", login.CheckLogin("nieaktywny", "x"));
            Assert.Null(login.CheckLogin("Admin", "admin"));
            // A successful check fills LoginName, UserName and LoginType from the account row.
            Assert.Equal(("ADMIN", "Administrator", "A"), (login.LoginName, login.UserName, login.LoginType));
        }

        [Fact]
        public void LicenceIsValid_for_no_row_a_good_demo_a_changed_row_and_an_expired_one()
        {
            using var db = new TestDatabase();
            var lc = new Licence(db.ConnectionString);
            // A new database has no licence row, reported as error 1.
            Assert.False(lc.LicenceIsValid(false));
            Assert.Equal(1, lc.LicErrorNo);

            Assert.True(lc.CreateDemoLic());
            // A second Licence reads back the row CreateDemoLic wrote: number DEMO, type D, valid
            // until today plus 30 days.
            var stored = new Licence(db.ConnectionString);
            Assert.True(stored.LicenceIsValid(false));
            Assert.Equal(("DEMO", "D", DateTime.Today.AddDays(30)), (stored.LicNumer, stored.LicTyp, stored.LicData));

            // Changing LiczbaLic in the stored row makes it fail with error 2 while its date is
            // still valid.
            db.Execute("UPDATE toolSysLicencja SET LiczbaLic=50");
            Assert.False(stored.LicenceIsValid(false));
            Assert.Equal(2, stored.LicErrorNo);

            // lc rewrites the row with yesterday's date; stored gives error 3 without being
            // rebuilt, so LicenceIsValid reads the database on every call.
            lc.LicData = DateTime.Today.AddDays(-1);
            lc.SaveLicToDatabase();
            Assert.False(stored.LicenceIsValid(false));
            Assert.Equal(3, stored.LicErrorNo);
        }

        [Fact]
        public void CheckDefaultAccess_needs_an_access_row_with_Dostep_for_the_module()
        {
            using var db = new TestDatabase();
            var lc = new Licence(db.ConnectionString);
            lc.CreateDemoLic();
            int jan = db.AddUser("JAN", "x");
            // Access is refused with no access row and with Dostep=0; only Dostep=1 grants it.
            Assert.False(lc.CheckDefaultAccess("JAN"));
            db.Execute("INSERT INTO toolSysAppsAccess (IDLog, IDMod, Dostep) VALUES (@id, 1, 0)", ("@id", jan));
            Assert.False(lc.CheckDefaultAccess("JAN"));
            db.Execute("UPDATE toolSysAppsAccess SET Dostep=1");
            Assert.True(lc.CheckDefaultAccess("JAN"));
        }

        [Fact]
        public void A_login_writes_one_session_row_and_a_new_login_replaces_it()
        {
            using var db = new TestDatabase();
            // Session state is static in CommonInfo, so it is reset before the test and again at
            // its end to keep it from carrying into other tests.
            CommonInfo.LoginName = "ADMIN";
            CommonInfo.ResetSessionId();
            string first = CommonInfo.EnsureSessionId(CommonInfo.Conn);
            // A second EnsureSessionId call with an id already held returns that id.
            Assert.Equal(first, CommonInfo.EnsureSessionId(CommonInfo.Conn));
            DataTable rows = db.Table("SELECT IDSesji, Login, Komputer FROM toolSysSesje");
            // The session row holds the id, the login name and the machine name.
            Assert.Equal((first, "ADMIN", Environment.MachineName), ((string)rows.Rows[0][0], (string)rows.Rows[0][1], (string)rows.Rows[0][2]));

            CommonInfo.ResetSessionId();
            string second = CommonInfo.EnsureSessionId(CommonInfo.Conn);
            Assert.NotEqual(first, second);
            // After a reset a new id is made, and it is now the id stored in toolSysSesje.
            Assert.Equal(second, db.Scalar("SELECT IDSesji FROM toolSysSesje"));
            CommonInfo.ResetSessionId();
        }
    }
}
