using lanroVio;
using Microsoft.Data.SqlClient;
using ProgInfo;
using static GN_Admin.Tests.UiDriver;

namespace GN_Admin.Tests
{
    public class AdminToolsTests
    {
        [Fact]
        public void The_three_exports_write_their_rows_and_Nie_writes_nothing()
        {
            using var db = new TestDatabase();
            new TorsaTec.Licence(db.ConnectionString).CreateDemoLic();
            // A second module's licence, so that the exports have rows for P88-OBROT.
            db.Execute("INSERT INTO toolSysLicencja (NazwaMod, LiczbaLic) VALUES ('P88-OBROT', 2)");
            db.Execute("UPDATE toolSysUzytkownicy SET DniTygodnia = 66");
            db.Execute("INSERT INTO toolSysAppsAccess (IDLog, IDMod, SubModID, Dostep) VALUES (1, 2, 5, 1)");
            db.Execute("INSERT INTO toolSysAppsRights VALUES (1, 2, 'Faktury', 1, 'RW')");
            db.Execute("INSERT INTO tslMagazyn VALUES (5, 'Magazyn główny'); INSERT INTO toolSysMagazyn VALUES ('ADMIN', 5, 2)");
            db.Execute("INSERT INTO tslKasa VALUES ('K1', 3, 'Kasa 3'); INSERT INTO toolSysKasa VALUES ('ADMIN', 'K1', 2)");
            db.Execute("INSERT INTO toolSysMenu VALUES (2, 10, 1, 'Dokumenty', 0); INSERT INTO toolSysMenuUz VALUES (2, 10, 'ADMIN', 1)");
            // none.csv is never offered to a file dialog, because the fourth export is answered
            // No.
            string[] files = new[] { "users.csv", "old.csv", "menu.csv", "none.csv" }.Select(f => Path.Combine(db.Folder, f)).ToArray();
            var main = new F_Main();
            var steps = new List<Step>
            {
                When(() => Open<F_Login>() != null, () =>
                {
                    Type(Open<F_Login>()!, "txtLogin", "admin");
                    Type(Open<F_Login>()!, "txtPassword", "admin");
                    Click(Open<F_Login>()!, "btnOK");
                }),
            };
            string[] items = { "Eksport użytkowników i uprawnień", "Eksport użytkowników i uprawnień - stare aplikacje", "Eksport dostępu do menu przez użytkowników starych aplikacji" };
            for (int i = 0; i < 3; i++)
            {
                string item = items[i], file = files[i];
                // This waits for the logged-in title and for no open dialog, so each menu click
                // starts from an idle main window.
                steps.Add(When(() => main.Text.Contains(" z dnia ") && MessageBoxForm() == null && FileDialog() == null, () => ClickMenu(main, "Administracja", item)));
                // Yes leads on to the file dialog that the next step answers.
                steps.Add(When(() => MessageBoxForm() != null, () => Answer("Yes")));
                steps.Add(When(() => FileDialog() != null, () => AnswerFileDialog(file)));
            }
            // The first export again, but answered No below, so no file dialog opens and files[3]
            // must not appear.
            steps.Add(When(() => FileDialog() == null && MessageBoxForm() == null, () => ClickMenu(main, "Administracja", items[0])));
            steps.Add(When(() => MessageBoxForm() != null, () => Answer("No")));
            // The window closes only after the last message box is gone.
            steps.Add(When(() => MessageBoxForm() == null, () => main.Close()));
            Run(main, steps.ToArray());

            // Index 1 skips the header line.
            Assert.Equal("1;1;P88-OBROT;ADMIN;;Administrator;0;24;False;True;False;False;False;False;True;True;Magazyn główny;True;Faktury;True;RW", File.ReadAllLines(files[0])[1]);
            Assert.Equal(new[] { "NazwaMod;Login;IDJednostki;Nazwa", "P88-OBROT;ADMIN;3;Kasa 3", "P88-OBROT;ADMIN;5;Magazyn główny" }, File.ReadAllLines(files[1]));
            Assert.Equal(new[] { "NazwaMod;Lp;Nazwa;Poziom;IDMenu;Login;Typ", "P88-OBROT;1;Dokumenty;0;10;ADMIN;RW" }, File.ReadAllLines(files[2]));
            Assert.False(File.Exists(files[3]));
        }

        [Fact]
        public void SQL_editor_shows_rows_reports_changes_and_errors()
        {
            using var db = new TestDatabase();
            var editor = new F_ADM_EdytorSQL(null, null);
            var status = new List<string>();
            int rows = 0;
            void Execute(string sql)
            {
                Type(editor, "txtSQL", sql);
                Click(editor, "btnWykonaj");
                status.Add(Find(editor, "lblStatus").Text);
            }
            Run(editor, When(() => editor.Visible, () =>
            {
                Execute("UPDATE toolSysUzytkownicy SET Nazwa = 'Szef'");
                Execute("SELECT Login, Nazwa FROM toolSysUzytkownicy");
                rows = ((DataGridView)Find(editor, "dgWynik")).Rows.Count;
                // The stub strips SQLite's "SQLite error" prefix, so the status shows SQLite's own
                // text after "Błąd: ".
                Execute("SELECT * FROM brak");
                // COUNT(*) yields one row, hence "Wierszy: 1" rather than the count.
                Execute("SELECT COUNT(*) FROM toolSysUzytkownicy");
                editor.Close();
            }));
            Assert.Equal(new[] { "Zmienionych wierszy: 1", "Wierszy: 1", "Błąd: no such table: brak", "Wierszy: 1" }, status);
            Assert.Equal(1, rows);
            // This shows the UPDATE reached the database and was not only reported.
            Assert.Equal("Szef", db.Scalar("SELECT Nazwa FROM toolSysUzytkownicy"));
        }

        [Fact]
        public void Connected_users_lists_the_sessions_of_all_or_of_this_program()
        {
            using var db = new TestDatabase();
            CommonInfo.LoginName = "ADMIN";
            // The session is reset and then created for ADMIN, so that this program's own session
            // is listed. It is reset again at the end, so later tests start without one.
            CommonInfo.ResetSessionId();
            CommonInfo.EnsureSessionId(CommonInfo.Conn);
            // A session of another program, which is listed only when all programs are shown.
            db.Execute("INSERT INTO toolSysSesje VALUES ('x', 'JAN', 'PC2', 'P88-FK', '2026-01-01 08:00:00')");
            List<string> Sessions(bool onlyForThisApp)
            {
                var window = new F_ADM_PodlUz(onlyForThisApp);
                var logins = new List<string>();
                Run(window, When(() => window.Visible, () =>
                {
                    logins = GridRows(window).Select(r => $"{r["Login"]} {r["Program"]}").ToList();
                    window.Close();
                }));
                return logins;
            }
            Assert.Equal(new[] { "JAN P88-FK", "ADMIN GN-ADMIN" }, Sessions(false));
            Assert.Equal(new[] { "ADMIN GN-ADMIN" }, Sessions(true));
            CommonInfo.ResetSessionId();
        }

        [Fact]
        public void Backup_needs_a_target_and_writes_a_copy_that_opens_with_the_rows()
        {
            using var db = new TestDatabase();
            db.AddUser("JAN", "x");
            var window = new F_KopiaBazy();
            var messages = new List<string>();
            // The first click has no target, so the first message must be the request for a file.
            Run(window,
                When(() => window.Visible, () => Click(window, "btnWykonaj")),
                When(() => MessageBoxForm() != null, () => messages.Add(Answer("OK"))),
                When(() => MessageBoxForm() == null, () =>
                {
                    Type(window, "txtPlik", Path.Combine(db.Folder, "KOPIA.db"));
                    Click(window, "btnWykonaj");
                }),
                When(() => MessageBoxForm() != null, () => messages.Add(Answer("OK"))));
            Assert.Equal(new[] { "Wskaż plik kopii bazy.", $"Kopia bazy DEV została zapisana w pliku {Path.Combine(db.Folder, "KOPIA.db")}" }, messages);
            // The stub looks for KOPIA.db in the folder GN_ADMIN_DB_DIR names, so this finds the
            // copy only when that folder is db.Folder.
            using var copy = new SqlConnection("Initial Catalog=KOPIA");
            copy.Open();
            using var count = new SqlCommand("SELECT COUNT(*) FROM toolSysUzytkownicy", copy);
            // Two users are expected: the one added above and the one already present. The stub's
            // ExecuteScalar returns an Int32, which is what lets this equal the boxed 2; an Int64
            // would not.
            Assert.Equal(2, count.ExecuteScalar());
        }

        [Fact]
        public void Documentation_opens_at_the_tagged_section_or_tells_that_there_is_none()
        {
            var help = new F_HelpWindow("GN-ADMIN", "Administracja");
            string text = "";
            int start = -1;
            Run(help, When(() => help.Visible, () =>
            {
                var box = (TextBox)Find(help, "txtHelp");
                (text, start) = (box.Text, box.SelectionStart);
                help.Close();
            }));
            Assert.Contains("Edytor SQL", text);
            Assert.Equal(text.IndexOf("# Administracja"), start);

            string message = "";
            var missing = new Form();
            // This is a module with no documentation, so HelpWindow reports that instead of
            // opening.
            CommonInfo.ModuleName = "P88-FK";
            Run(missing,
                When(() => missing.Visible, () => F_Main.HelpWindow()),
                When(() => MessageBoxForm() != null, () => message = Answer("OK")));
            // The module name is restored before the assertion, so a failure cannot leave it
            // changed for other tests.
            CommonInfo.ModuleName = "GN-ADMIN";
            Assert.Equal("Brak dokumentacji modułu: P88-FK", message);
        }
    }
}
