/*
 * The main window of an administration tool, which runs the login and licence checks and then
 * hosts the administration screens. Nothing is checked until the form is first shown. Shown adds
 * the version to the title and calls StartApplication. StartApplication runs the login dialog and
 * stores the login results in the shared static CommonInfo. It then opens the database connection,
 * checks the licence and the user's access, and fills the status bar and the title. Menu handlers
 * open child screens inside this window, one per type, or modal dialogs. They also export fixed
 * SQL queries to CSV and read or write a stored KSeF environment setting. "Change connection"
 * reruns the whole StartApplication sequence, but only when no other form is open.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using GN_Admin.ImportCSV;
using gnMsgBox;
using lanroVio;
using TorsaTec;
using ProgInfo;

namespace GN_Admin
{
	/// <summary>
	/// An MDI container whose menu items lead to child screens, dialogs, CSV exports and a KSeF
	/// environment setting, all working from the connection and licence values that
	/// StartApplication puts in CommonInfo.
	/// </summary>
	public class F_Main : Form
    {

		/// <summary>
		/// Holds designer-created components; released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MenuStrip mnuMain;
		private ToolStripMenuItem mnuProgram;
		private ToolStripMenuItem mnuProgram_Zakoncz;
		private ToolStripMenuItem mnuAdministracja;
		private ToolStripMenuItem mnuAdministracja_ZarzUzytk;
		private ToolStripMenuItem mnuAdministracja_ZarzLic;
		private ToolStripMenuItem mnuInformacja;
		StatusStrip statusStrip1;
		/// <summary>
		/// Rewritten on every successful login with the upper-cased user name.
		/// </summary>
		ToolStripStatusLabel lblLoggedUser;
		ToolStripStatusLabel lblSpace;
		ToolStripMenuItem mnuAdministracja_WczytywanieLic;
		ToolStripMenuItem mnuInformacja_OProgramie;
		ToolStripMenuItem mnuInformacja_ObslugaLicencji;
		ToolStripMenuItem mnuProgram_ChangePwd;
		ToolStripSeparator toolStripMenuItem1;
		/// <summary>
		/// Shows the connection name picked in the login dialog, replaced on each re-login.
		/// </summary>
		ToolStripStatusLabel lblCurrentConnection;
		ToolStripSeparator toolStripMenuItem2;
		ToolStripMenuItem mnuAdministracja_EksportUzytkownikowIUpr;
		ToolStripMenuItem mnuAdministracja_EksportStareDostepy;
		ToolStripMenuItem mnuAdministracja_EksportMenu;
		ToolStripMenuItem mnuAdministracja_PrzegladanieLicencji;
		ToolStripMenuItem mnuProgram_ChangeConnection;
		ToolStripMenuItem mnuAdministracja_ConnectedUsers;
		ToolStripSeparator toolStripMenuItem3;
		ToolStripMenuItem mnuAdministracja_EdytorSQL;
		ToolStripSeparator toolStripMenuItem4;
		ToolStripMenuItem mnuAdministracja_ImportCSV;
		ToolStripMenuItem mnuInformacja_Dokumentacja;
		ToolStripMenuItem mnuAdministracja_KSEFCert;
		ToolStripSeparator toolStripMenuItem5;
		ToolStripMenuItem mnuAdministracja_KSEFSrodowisko;
		ToolStripMenuItem mnuAdministracja_KSEFSrodowisko_Demo;
		ToolStripMenuItem mnuAdministracja_KSEFSrodowiskoTest;
		ToolStripMenuItem mnuAdministracja_KSEFSrodowisko_Prod;
		ToolStripMenuItem kopiaBazyToolStripMenuItem;
		/// <summary>
		/// Filled by StartApplication with the licence number and its expiry, or with the unlimited
		/// wording.
		/// </summary>
		ToolStripStatusLabel lblLicencja;

		/// <summary>
		/// Only the controls are built here; the login waits until Shown, so the main window is
		/// already visible behind the login dialog.
		/// </summary>
		public F_Main()
        {
            InitializeComponent();
        }

        /// <summary>
        ///  Otwiera okno help-a dla programu bez określania sekcji, ustawia sekcję za pomocą tag
        /// </summary>
        public static void HelpWindow(string tag = "")
        {
            // A failure to create or show the help window is not rethrown; its message goes to
            // SplashInfoThread on a new thread, and Start returns at once.
            try
            {
                // ModuleName is overwritten from the licence in StartApplication, so after login
                // the help opens for the licensed module.
                using (ProgInfo.F_HelpWindow f = new ProgInfo.F_HelpWindow(CommonInfo.ModuleName, tag))
                    f.ShowDialog();
            }
            catch (Exception e)
            {
                new Thread(SplashInfoThread.DoWork).Start("Błąd: " + e.Message);
            }
        }

        /// <summary>
        /// Each failure path (cancelled login, no connection, no module access) calls
        /// Application.ExitThread and returns, so the later steps never run. Because change
        /// connection calls this again, every run overwrites all the CommonInfo login and licence
        /// values.
        /// </summary>
        private void StartApplication()
        {

            using (F_Login f = new F_Login())
            {
                if (f.ShowDialog() == DialogResult.Cancel)
                {
                    f.Dispose();
                    Application.ExitThread();
                    return;
                }
                else
                {
                    CommonInfo.LoginName = f.LoginName;
                    CommonInfo.UserName = f.UserName;
                    CommonInfo.ConnectionString = f.ConnString;
                    lblCurrentConnection.Text = f.ConnectionName;

                    // Maps the one-letter type to the enum: "A" gives Admin, "S" gives Serwis, and
                    // any other value, null included, falls to User.
                    switch (f.LoginType)
                    {
                        case "A":
                            { CommonInfo.LoginType = TypesOfLogin.Admin; break; }
                        case "S":
                            { CommonInfo.LoginType = TypesOfLogin.Serwis; break; }
                        default:
                            { CommonInfo.LoginType = TypesOfLogin.User; break; }
                    }

                    f.Dispose();
                }
            }

            // The upper-cased name shown here is the same form passed to CheckDefaultAccess below.
            lblLoggedUser.Text = "Witaj, " + CommonInfo.UserName.ToUpper();

            // OpenConnection must succeed before the licence is read, because Licence works from
            // the connection string stored above.
            if (!CommonInfo.OpenConnection(false))
            {
                Application.ExitThread();
                return;
            }

            Licence lc = new Licence(CommonInfo.ConnectionString);

            // Only LicErrorNo 1 leads to creating a demo licence. Any other error is not acted on
            // here, and the licence fields are still copied into CommonInfo below.
            if (!lc.LicenceIsValid(false))
            {
                if (lc.LicErrorNo == 1) 
                {                    
                    lc.CreateDemoLic();
                }
            }

            // Only User logins are checked for default access to this module; Admin and Serwis
            // logins skip the check.
            if (CommonInfo.LoginType == TypesOfLogin.User)
            {
                if (!lc.CheckDefaultAccess(CommonInfo.UserName.ToUpper()))
                {
                    MsgBox.Show("Użytkownik: " + CommonInfo.UserName.ToUpper() + " nie ma dostępu do tego modułu", "Błąd!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Application.ExitThread();
                    return;
                }
            }

            CommonInfo.LicenceDateExp = lc.LicData;
            CommonInfo.LicenceNo = lc.LicNumer;
            CommonInfo.LicenceType = lc.LicTyp;
            CommonInfo.MachineID = lc.LicMachineId;
            CommonInfo.ModuleName = lc.LicNazwaMod;
            // Runs after OpenConnection has succeeded, because EnsureSessionId is given
            // CommonInfo.Conn.
            CommonInfo.ResetSessionId();
            CommonInfo.EnsureSessionId(CommonInfo.Conn);

            // Licence type "U" gives "Licencja nr: 12 bezterminowa". Any other type appends "
            // ważna do " and the licence date in short date format.
            lblLicencja.Text = "Licencja nr: " + CommonInfo.LicenceNo + (CommonInfo.LicenceType == "U" ? " bezterminowa" : " ważna do " + lc.LicData.ToShortDateString());

            // A new login through the change-connection menu replaces the build date added before.
            Text = Text.Split(new[] { " z dnia " }, StringSplitOptions.None)[0] + " z dnia " + lc.LicAppBuildDate.ToShortDateString();

            // Reached only when every check above has passed, so a capture is sent for each
            // successful login, re-logins included.
            Telemetry.Capture("application_started", null);

        }

		/// <summary>
		/// Before this handler the title is "GN-Administrator". The version suffix is added once,
		/// and StartApplication then appends " z dnia " plus the build date. On a re-login, that
		/// method splits at " z dnia " and keeps the part before it, so the version text stays and
		/// only the date is replaced.
		/// </summary>
		private void F_Main_Shown(object sender, EventArgs e)
        {
            // Must run before StartApplication so that the build-date suffix lands after the
            // version text.
            Text += " dla aplikacji TorsaTec i gReG.NET wersja " + CommonInfo.AppVersion;
            StartApplication();
        }

		private void mnuProgram_ChangePwd_Click(object sender, EventArgs e)
        {
            using (F_ChangePassword f = new F_ChangePassword(CommonInfo.LoginName,CommonInfo.ConnectionString))
            {
                f.ShowDialog();
            }
        }

		private void mnuProgram_ChangeConnection_Click(object sender, EventArgs e)
        {
            // OpenForms includes this main window, so a count above 1 means some other form, child
            // or dialog, is still open.
            if (Application.OpenForms.Count > 1)
            {
                MsgBox.Show("Zmiana połączenia i ponowne logowanie mogą nastąpić, gdy wszystkie okna są zamknięte", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            StartApplication();

        }

		private void mnuProgram_Zakoncz_Click(object sender, EventArgs e)
        {
            Close();
        }

		private void mnuAdministracja_ZarzUzytk_Click(object sender, EventArgs e)
        {
            // When a user-management window already exists, the click does nothing; it is not
            // brought to the front as in the FindFormOpen handlers.
            if (CommonInfo.FormIsOpen<F_Uzytkownicy>())
                return;

            F_Uzytkownicy f = new F_Uzytkownicy(false);
            f.MdiParent = this;
            f.Show();
        }

        private void mnuAdministracja_PrzegladanieLicencji_Click(object sender, EventArgs e)
        {
            if (CommonInfo.FormIsOpen<F_LicLista>())
                return;

            F_LicLista f = new F_LicLista();
            f.MdiParent = this;
            f.Show();
        }

        private void mnuAdministracja_ZarzLic_Click(object sender, EventArgs e)
        {
            if (CommonInfo.FormIsOpen<F_LicManagement>())
                return;

            F_LicManagement f = new F_LicManagement(false);
            f.MdiParent = this;
            f.Show();
        }

		private void mnuAdministracja_WczytywanieLic_Click(object sender, EventArgs e)
        {
            // Modal, disposed by the using block as soon as it closes.
            using (F_ReadLicence f = new F_ReadLicence(CommonInfo.ConnectionString,false))
            {
                f.ShowDialog();
            }
        }

		private void mnuAdministracja_ConnectedUsers_Click(object sender, EventArgs e)
        {
            // A non-null result means the window already exists; it is brought forward instead of
            // opening a second copy.
            F_ADM_PodlUz form = CommonInfo.FindFormOpen<F_ADM_PodlUz>();
            if (form!=null)
            {
                form.BringToFront();
                return;
            }

            form = new F_ADM_PodlUz(false);
            form.MdiParent = this;
            form.Show();
        }

		private void mnuAdministracja_KSEFCert_Click(object sender, EventArgs e)
        {
            KsefCertImport.F_CertyfikatyKSEF form = CommonInfo.FindFormOpen<KsefCertImport.F_CertyfikatyKSEF>();
            if (form!=null)
            {
                form.BringToFront();
                return;
            }

            form = new KsefCertImport.F_CertyfikatyKSEF();
            form.MdiParent = this;
            form.Show();
        }

		private void mnuAdministracja_EksportUzytkownikowIUpr_Click(object sender, EventArgs e)
        {
            // Builds one row per access entry, joined to its licence module and user. The
            // DniTygodnia bitmask is split into day columns: 128 Nd, 64 Pn, 32 Wt, 16 Sr, 8 Cz, 4
            // Pt, 2 Sb, and bit 1 is not read. For example, 66 = 64 + 2 gives Pn and Sb as 1 and
            // the other days as 0. The LEFT JOIN on rights repeats the row once per matching
            // right, or gives one row with null right columns. NazwaSubMod looks up a warehouse
            // name for P88-OBROT and a unit name for P88-FK, P88-KAPLA or P88-STW, and is empty
            // for other modules.
            if(MsgBox.Show(@"Operacja pozwoli wyeksportować dane o uprawnienia wszystkich użytkowników do CSV, czy kontynuować?","Uwaga",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string sql = @"select	AA.ID, AA.IDLog, LIC.NazwaMod, UZ.login, UZ.LoginNT, UZ.nazwa, UZ.OdGodz, UZ.DoGodz, CAST(UZ.DniTygodnia & 128 AS BIT) AS Nd, 
		CAST(UZ.DniTygodnia & 64 AS BIT) AS Pn, CAST(UZ.DniTygodnia & 32 AS BIT) AS Wt, CAST(UZ.DniTygodnia & 16 AS BIT) AS Sr,
		CAST(UZ.DniTygodnia & 8 AS BIT) AS Cz, CAST(UZ.DniTygodnia & 4 AS BIT) AS Pt, CAST(UZ.DniTygodnia & 2 AS BIT) AS Sb,
		UZ.aktywny,
		CASE 
			WHEN LIC.NazwaMod='P88-OBROT' THEN (SELECT Nazwa FROM tslMagazyn WHERE Nr_Mag=AA.SubModID)
			WHEN LIC.NazwaMod='P88-FK' OR LIC.NazwaMod='P88-KAPLA' OR LIC.NazwaMod='P88-STW'
			THEN (SELECT Nazwa FROM fksJednKalk WHERE JK=AA.SubModID)
			ELSE '' 
		END AS NazwaSubMod,
		Dostep AS DostepSubMod,
		AR.Nazwa AS NazwaPrawa, AR.Prawo, AR.Typ
from toolSysAppsAccess AA
INNER JOIN toolsysLicencja LIC ON LIC.IDMod = AA.IDMod
INNER JOIN toolSysUzytkownicy UZ ON UZ.ID = AA.IDLog
LEFT JOIN toolSysAppsRights AR ON AR.IDLog = AA.IDLog AND AR.IDMod = AA.IDMod
ORDER BY LIC.NazwaMod, UZ.login";

                // The query result goes straight to the CSV export, with no filtering or shaping
                // in between.
                CommonInfo.ExtractDataTableToCSV(CommonInfo.OpenSQLDataTable(sql,false));
            }
        }

		private void mnuAdministracja_EksportStareDostepy_Click(object sender, EventArgs e)
        {
            if (MsgBox.Show(@"Operacja pozwoli wyeksportować dane o dostępie wszystkich użytkowników do CSV, czy kontynuować?", "Uwaga", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Three assignment tables are stacked with UNION ALL, each giving module, login,
                // unit id and unit name; the column names come from the first SELECT. The ORDER BY
                // sorts the combined result. The inner joins leave out assignments whose unit row
                // is missing.
                string sql = @"select LIC.NazwaMod, JK.Login, JK.JK AS IDJednostki, SJK.Nazwa from [dbo].[toolSysJK] JK
INNER JOIN toolsysLicencja LIC ON LIC.IDMod = JK.IDMod
INNER JOIN fksJednKalk SJK ON SJK.JK = JK.JK
UNION ALL
select LIC.NazwaMod, SM.Login, MG.Nr_Mag AS IDJednostki, MG.Nazwa  from [dbo].[toolSysMagazyn] SM
INNER JOIN toolsysLicencja LIC ON LIC.IDMod = SM.IDMod
INNER JOIN tslMagazyn MG ON MG.Nr_Mag = SM.NrMag
UNION ALL
select LIC.NazwaMod, SK.Login, KA.NrKasy AS IDJednostki, KA.Nazwa   from [dbo].[toolSysKasa] SK
INNER JOIN toolsysLicencja LIC ON LIC.IDMod = SK.IDMod
INNER JOIN tslKasa KA ON KA.UID = SK.UID_Kasa
ORDER BY NazwaMod, Nazwa";

                CommonInfo.ExtractDataTableToCSV(CommonInfo.OpenSQLDataTable(sql, false));
            }
        }

		private void mnuAdministracja_EksportMenu_Click(object sender, EventArgs e)
        {
            if (MsgBox.Show(@"Operacja pozwoli wyeksportować dane o dostępie wszystkich użytkowników do menu do CSV, czy kontynuować?", "Uwaga", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Typ is turned into text: 0 gives '0', 1 gives 'RW', and any other value gives
                // 'R'.
                string sql = @"SELECT LIC.NazwaMod, Lp, s.Nazwa, s.Poziom, s.IDMenu, u.Login, CASE WHEN u.Typ=0 THEN '0' WHEN u.Typ=1 THEN 'RW' ELSE 'R' END AS Typ  FROM  toolSysMenu  s  LEFT OUTER JOIN
   (SELECT IDMod, IDMenu, Login, Typ FROM toolSysMenuUz ) u
   ON s.IDMod = u.IDMod  AND s.IDMenu = u.IDMenu 
   INNER JOIN toolsysLicencja LIC ON LIC.IDMod = U.IDMod
   ORDER BY NazwaMod, Login, Lp";

                CommonInfo.ExtractDataTableToCSV(CommonInfo.OpenSQLDataTable(sql, false));
            }
        }

		private void mnuAdministracja_EdytorSQL_Click(object sender, EventArgs e)
        {
            F_ADM_EdytorSQL form = CommonInfo.FindFormOpen<F_ADM_EdytorSQL>();
            if (form != null)
            {
                form.BringToFront();
                return;
            }

            form = new F_ADM_EdytorSQL(null, null);
            form.MdiParent = this;
            form.Show();
        }

		private void mnuAdministracja_ImportCSV_Click(object sender, EventArgs e)
        {
            F_ImportCSV form = CommonInfo.FindFormOpen<F_ImportCSV>();
            if (form != null)
            {
                form.BringToFront();
                return;
            }

            form = new F_ImportCSV();
            form.MdiParent = this;
            form.Show();
        }

		private void mnuInformacja_OProgramie_Click(object sender, EventArgs e)
        {
            using (F_About fa = new F_About())
            {
                // The connection string is set before ShowDialog so the dialog has it when shown.
                fa.ConnString = CommonInfo.ConnectionString;
                fa.ShowDialog();
            }
        }

		/// <summary>
		/// Opens the same licence dialog, with the same arguments, as the Administration menu item.
		/// </summary>
		private void mnuInformacja_ObslugaLicencji_Click(object sender, EventArgs e)
        {
            using (F_ReadLicence f = new F_ReadLicence(CommonInfo.ConnectionString,false))
            {
                f.ShowDialog();
            }
        }

		/// <summary>
		/// Wired to the Documentation item; it passes no tag, so the help opens without a section.
		/// </summary>
		private void mnuPomoc_Pomoc_Click(object sender, EventArgs e)
        {
            HelpWindow();
        }

        private void F_Main_Load(object sender, EventArgs e)
        {

        }

		/// <summary>
		/// Re-read on every opening so the ticks match the stored value even if it was changed
		/// elsewhere. "DEMO" is passed as the last argument. A stored value other than DEMO, PROD
		/// or TEST leaves all three items unticked.
		/// </summary>
		private void mnuAdministracja_KSEFSrodowisko_DropDownOpened(object sender, EventArgs e)
        {

            string envKSEF = FormSettingStore.GetSysVarsText("GLOBAL", "TorsaTec", "KSEFEnv", CommonInfo.ConnectionString,"DEMO");

            mnuAdministracja_KSEFSrodowisko_Demo.Checked = envKSEF== "DEMO";
            mnuAdministracja_KSEFSrodowisko_Prod.Checked = envKSEF == "PROD";
            mnuAdministracja_KSEFSrodowiskoTest.Checked = envKSEF == "TEST";

        }

		private void mnuAdministracja_KSEFSrodowiskoTest_Click(object sender, EventArgs e)
        {
            // Does nothing when the item is already ticked, so clicking the current choice writes
            // nothing. Otherwise it ticks only this item, as the other two handlers do for theirs,
            // so at most one item stays ticked.
            if (mnuAdministracja_KSEFSrodowiskoTest.Checked==false)
            {
                mnuAdministracja_KSEFSrodowiskoTest.Checked = true;
                mnuAdministracja_KSEFSrodowisko_Prod.Checked = false;
                mnuAdministracja_KSEFSrodowisko_Demo.Checked = false;

                // The stored text must be exactly "TEST", "DEMO" or "PROD" to match the
                // comparisons in the DropDownOpened handler.
                FormSettingStore.SetSysVarsText("GLOBAL", "TorsaTec", "KSEFEnv", "Wersja środowiska KSeF", CommonInfo.ConnectionString, "TEST");
            }
        }

		private void mnuAdministracja_KSEFSrodowisko_Demo_Click(object sender, EventArgs e)
        {
            if (mnuAdministracja_KSEFSrodowisko_Demo.Checked == false)
            {
                mnuAdministracja_KSEFSrodowiskoTest.Checked = false;
                mnuAdministracja_KSEFSrodowisko_Prod.Checked = false;
                mnuAdministracja_KSEFSrodowisko_Demo.Checked = true;

                FormSettingStore.SetSysVarsText("GLOBAL", "TorsaTec", "KSEFEnv", "Wersja środowiska KSeF", CommonInfo.ConnectionString, "DEMO");
            }
        }

		private void mnuAdministracja_KSEFSrodowisko_Prod_Click(object sender, EventArgs e)
        {
            if (mnuAdministracja_KSEFSrodowisko_Prod.Checked == false)
            {
                mnuAdministracja_KSEFSrodowiskoTest.Checked = false;
                mnuAdministracja_KSEFSrodowisko_Prod.Checked = true;
                mnuAdministracja_KSEFSrodowisko_Demo.Checked = false;

                FormSettingStore.SetSysVarsText("GLOBAL", "TorsaTec", "KSEFEnv", "Wersja środowiska KSeF", CommonInfo.ConnectionString, "PROD");
            }

        }

        /// <summary>
        /// Follows the same find-or-create pattern as the other child windows.
        /// </summary>
        private void kopiaBazyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            F_KopiaBazy form = CommonInfo.FindFormOpen<F_KopiaBazy>();
            if (form != null)
            {
                form.BringToFront();
                return;
            }

            form = new F_KopiaBazy();
            form.MdiParent = this;
            form.Show();
        }

        /// <summary>
        /// Releases the designer container before the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the menus and status bar and wires every handler above. IsMdiContainer is what
        /// lets the child windows be given this form as MdiParent. Shown is wired to start the
        /// login.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_Main));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgram_ChangePwd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuProgram_ChangeConnection = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuProgram_Zakoncz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_ZarzUzytk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_ZarzLic = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_PrzegladanieLicencji = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_WczytywanieLic = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_ConnectedUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdministracja_KSEFCert = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_KSEFSrodowisko = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_KSEFSrodowiskoTest = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_KSEFSrodowisko_Demo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_KSEFSrodowisko_Prod = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdministracja_EksportUzytkownikowIUpr = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_EksportStareDostepy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAdministracja_EksportMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdministracja_EdytorSQL = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuAdministracja_ImportCSV = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInformacja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInformacja_OProgramie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInformacja_ObslugaLicencji = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInformacja_Dokumentacja = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblLoggedUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCurrentConnection = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblSpace = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblLicencja = new System.Windows.Forms.ToolStripStatusLabel();
            this.kopiaBazyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuMain.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.AutoSize = false;
            this.mnuMain.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProgram,
            this.mnuAdministracja,
            this.mnuInformacja});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1158, 38);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuProgram
            // 
            this.mnuProgram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuProgram_ChangePwd,
            this.toolStripMenuItem1,
            this.mnuProgram_ChangeConnection,
            this.mnuProgram_Zakoncz});
            this.mnuProgram.Image = global::GN_Admin.Properties.Resources.color_swatch;
            this.mnuProgram.Name = "mnuProgram";
            this.mnuProgram.Size = new System.Drawing.Size(90, 34);
            this.mnuProgram.Text = "Program";
            // 
            // mnuProgram_ChangePwd
            // 
            this.mnuProgram_ChangePwd.Image = global::GN_Admin.Properties.Resources.Unlock;
            this.mnuProgram_ChangePwd.Name = "mnuProgram_ChangePwd";
            this.mnuProgram_ChangePwd.Size = new System.Drawing.Size(325, 24);
            this.mnuProgram_ChangePwd.Text = "Zmień hasło";
            this.mnuProgram_ChangePwd.Click += new System.EventHandler(this.mnuProgram_ChangePwd_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(322, 6);
            // 
            // mnuProgram_ChangeConnection
            // 
            this.mnuProgram_ChangeConnection.Image = ((System.Drawing.Image)(resources.GetObject("mnuProgram_ChangeConnection.Image")));
            this.mnuProgram_ChangeConnection.Name = "mnuProgram_ChangeConnection";
            this.mnuProgram_ChangeConnection.Size = new System.Drawing.Size(325, 24);
            this.mnuProgram_ChangeConnection.Text = "Zmiana połączenia i ponowne logowanie";
            this.mnuProgram_ChangeConnection.Click += new System.EventHandler(this.mnuProgram_ChangeConnection_Click);
            // 
            // mnuProgram_Zakoncz
            // 
            this.mnuProgram_Zakoncz.Image = global::GN_Admin.Properties.Resources.Exit;
            this.mnuProgram_Zakoncz.Name = "mnuProgram_Zakoncz";
            this.mnuProgram_Zakoncz.Size = new System.Drawing.Size(325, 24);
            this.mnuProgram_Zakoncz.Text = "Zakończ";
            this.mnuProgram_Zakoncz.Click += new System.EventHandler(this.mnuProgram_Zakoncz_Click);
            // 
            // mnuAdministracja
            // 
            this.mnuAdministracja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdministracja_ZarzUzytk,
            this.mnuAdministracja_ZarzLic,
            this.mnuAdministracja_PrzegladanieLicencji,
            this.mnuAdministracja_WczytywanieLic,
            this.mnuAdministracja_ConnectedUsers,
            this.toolStripMenuItem5,
            this.mnuAdministracja_KSEFCert,
            this.mnuAdministracja_KSEFSrodowisko,
            this.toolStripMenuItem2,
            this.mnuAdministracja_EksportUzytkownikowIUpr,
            this.mnuAdministracja_EksportStareDostepy,
            this.mnuAdministracja_EksportMenu,
            this.toolStripMenuItem3,
            this.mnuAdministracja_EdytorSQL,
            this.kopiaBazyToolStripMenuItem,
            this.toolStripMenuItem4,
            this.mnuAdministracja_ImportCSV});
            this.mnuAdministracja.Image = global::GN_Admin.Properties.Resources.Company;
            this.mnuAdministracja.Name = "mnuAdministracja";
            this.mnuAdministracja.Size = new System.Drawing.Size(119, 34);
            this.mnuAdministracja.Text = "Administracja";
            // 
            // mnuAdministracja_ZarzUzytk
            // 
            this.mnuAdministracja_ZarzUzytk.Name = "mnuAdministracja_ZarzUzytk";
            this.mnuAdministracja_ZarzUzytk.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_ZarzUzytk.Text = "Zarządzanie użytkownikami i uprawnieniami";
            this.mnuAdministracja_ZarzUzytk.Click += new System.EventHandler(this.mnuAdministracja_ZarzUzytk_Click);
            // 
            // mnuAdministracja_ZarzLic
            // 
            this.mnuAdministracja_ZarzLic.Name = "mnuAdministracja_ZarzLic";
            this.mnuAdministracja_ZarzLic.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_ZarzLic.Text = "Zarządzanie alokacją licencji";
            this.mnuAdministracja_ZarzLic.Click += new System.EventHandler(this.mnuAdministracja_ZarzLic_Click);
            // 
            // mnuAdministracja_PrzegladanieLicencji
            // 
            this.mnuAdministracja_PrzegladanieLicencji.Name = "mnuAdministracja_PrzegladanieLicencji";
            this.mnuAdministracja_PrzegladanieLicencji.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_PrzegladanieLicencji.Text = "Przegladanie i pobieranie licencji";
            this.mnuAdministracja_PrzegladanieLicencji.Click += new System.EventHandler(this.mnuAdministracja_PrzegladanieLicencji_Click);
            // 
            // mnuAdministracja_WczytywanieLic
            // 
            this.mnuAdministracja_WczytywanieLic.Name = "mnuAdministracja_WczytywanieLic";
            this.mnuAdministracja_WczytywanieLic.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_WczytywanieLic.Text = "Wczytywanie i aktywacja licencji";
            this.mnuAdministracja_WczytywanieLic.Click += new System.EventHandler(this.mnuAdministracja_WczytywanieLic_Click);
            // 
            // mnuAdministracja_ConnectedUsers
            // 
            this.mnuAdministracja_ConnectedUsers.Name = "mnuAdministracja_ConnectedUsers";
            this.mnuAdministracja_ConnectedUsers.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_ConnectedUsers.Text = "Podłączeni użytkownicy";
            this.mnuAdministracja_ConnectedUsers.Click += new System.EventHandler(this.mnuAdministracja_ConnectedUsers_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(460, 6);
            // 
            // mnuAdministracja_KSEFCert
            // 
            this.mnuAdministracja_KSEFCert.Name = "mnuAdministracja_KSEFCert";
            this.mnuAdministracja_KSEFCert.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_KSEFCert.Text = "Certyfikaty KSeF użytkownika";
            this.mnuAdministracja_KSEFCert.Click += new System.EventHandler(this.mnuAdministracja_KSEFCert_Click);
            // 
            // mnuAdministracja_KSEFSrodowisko
            // 
            this.mnuAdministracja_KSEFSrodowisko.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAdministracja_KSEFSrodowiskoTest,
            this.mnuAdministracja_KSEFSrodowisko_Demo,
            this.mnuAdministracja_KSEFSrodowisko_Prod});
            this.mnuAdministracja_KSEFSrodowisko.Name = "mnuAdministracja_KSEFSrodowisko";
            this.mnuAdministracja_KSEFSrodowisko.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_KSEFSrodowisko.Text = "Wersja środowiska KSeF";
            this.mnuAdministracja_KSEFSrodowisko.DropDownOpened += new System.EventHandler(this.mnuAdministracja_KSEFSrodowisko_DropDownOpened);
            // 
            // mnuAdministracja_KSEFSrodowiskoTest
            // 
            this.mnuAdministracja_KSEFSrodowiskoTest.Name = "mnuAdministracja_KSEFSrodowiskoTest";
            this.mnuAdministracja_KSEFSrodowiskoTest.Size = new System.Drawing.Size(153, 24);
            this.mnuAdministracja_KSEFSrodowiskoTest.Text = "Testowe";
            this.mnuAdministracja_KSEFSrodowiskoTest.Click += new System.EventHandler(this.mnuAdministracja_KSEFSrodowiskoTest_Click);
            // 
            // mnuAdministracja_KSEFSrodowisko_Demo
            // 
            this.mnuAdministracja_KSEFSrodowisko_Demo.Name = "mnuAdministracja_KSEFSrodowisko_Demo";
            this.mnuAdministracja_KSEFSrodowisko_Demo.Size = new System.Drawing.Size(153, 24);
            this.mnuAdministracja_KSEFSrodowisko_Demo.Text = "Demo";
            this.mnuAdministracja_KSEFSrodowisko_Demo.Click += new System.EventHandler(this.mnuAdministracja_KSEFSrodowisko_Demo_Click);
            // 
            // mnuAdministracja_KSEFSrodowisko_Prod
            // 
            this.mnuAdministracja_KSEFSrodowisko_Prod.Name = "mnuAdministracja_KSEFSrodowisko_Prod";
            this.mnuAdministracja_KSEFSrodowisko_Prod.Size = new System.Drawing.Size(153, 24);
            this.mnuAdministracja_KSEFSrodowisko_Prod.Text = "Produkcyjne";
            this.mnuAdministracja_KSEFSrodowisko_Prod.Click += new System.EventHandler(this.mnuAdministracja_KSEFSrodowisko_Prod_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(460, 6);
            // 
            // mnuAdministracja_EksportUzytkownikowIUpr
            // 
            this.mnuAdministracja_EksportUzytkownikowIUpr.Name = "mnuAdministracja_EksportUzytkownikowIUpr";
            this.mnuAdministracja_EksportUzytkownikowIUpr.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_EksportUzytkownikowIUpr.Text = "Eksport użytkowników i uprawnień";
            this.mnuAdministracja_EksportUzytkownikowIUpr.Click += new System.EventHandler(this.mnuAdministracja_EksportUzytkownikowIUpr_Click);
            // 
            // mnuAdministracja_EksportStareDostepy
            // 
            this.mnuAdministracja_EksportStareDostepy.Name = "mnuAdministracja_EksportStareDostepy";
            this.mnuAdministracja_EksportStareDostepy.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_EksportStareDostepy.Text = "Eksport użytkowników i uprawnień - stare aplikacje";
            this.mnuAdministracja_EksportStareDostepy.Click += new System.EventHandler(this.mnuAdministracja_EksportStareDostepy_Click);
            // 
            // mnuAdministracja_EksportMenu
            // 
            this.mnuAdministracja_EksportMenu.Name = "mnuAdministracja_EksportMenu";
            this.mnuAdministracja_EksportMenu.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_EksportMenu.Text = "Eksport dostępu do menu przez użytkowników starych aplikacji";
            this.mnuAdministracja_EksportMenu.Click += new System.EventHandler(this.mnuAdministracja_EksportMenu_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(460, 6);
            // 
            // mnuAdministracja_EdytorSQL
            // 
            this.mnuAdministracja_EdytorSQL.Name = "mnuAdministracja_EdytorSQL";
            this.mnuAdministracja_EdytorSQL.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_EdytorSQL.Text = "Edytor SQL";
            this.mnuAdministracja_EdytorSQL.Click += new System.EventHandler(this.mnuAdministracja_EdytorSQL_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(460, 6);
            // 
            // mnuAdministracja_ImportCSV
            // 
            this.mnuAdministracja_ImportCSV.Name = "mnuAdministracja_ImportCSV";
            this.mnuAdministracja_ImportCSV.Size = new System.Drawing.Size(463, 24);
            this.mnuAdministracja_ImportCSV.Text = "Import danych z plików CSV";
            this.mnuAdministracja_ImportCSV.Click += new System.EventHandler(this.mnuAdministracja_ImportCSV_Click);
            // 
            // mnuInformacja
            // 
            this.mnuInformacja.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mnuInformacja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInformacja_OProgramie,
            this.mnuInformacja_ObslugaLicencji,
            this.mnuInformacja_Dokumentacja});
            this.mnuInformacja.Image = global::GN_Admin.Properties.Resources.help_symbol;
            this.mnuInformacja.Name = "mnuInformacja";
            this.mnuInformacja.Size = new System.Drawing.Size(101, 34);
            this.mnuInformacja.Text = "Informacja";
            // 
            // mnuInformacja_OProgramie
            // 
            this.mnuInformacja_OProgramie.Name = "mnuInformacja_OProgramie";
            this.mnuInformacja_OProgramie.Size = new System.Drawing.Size(173, 24);
            this.mnuInformacja_OProgramie.Text = "O programie";
            this.mnuInformacja_OProgramie.Click += new System.EventHandler(this.mnuInformacja_OProgramie_Click);
            // 
            // mnuInformacja_ObslugaLicencji
            // 
            this.mnuInformacja_ObslugaLicencji.Name = "mnuInformacja_ObslugaLicencji";
            this.mnuInformacja_ObslugaLicencji.Size = new System.Drawing.Size(173, 24);
            this.mnuInformacja_ObslugaLicencji.Text = "Obsługa licencji";
            this.mnuInformacja_ObslugaLicencji.Click += new System.EventHandler(this.mnuInformacja_ObslugaLicencji_Click);
            // 
            // mnuInformacja_Dokumentacja
            // 
            this.mnuInformacja_Dokumentacja.Name = "mnuInformacja_Dokumentacja";
            this.mnuInformacja_Dokumentacja.Size = new System.Drawing.Size(173, 24);
            this.mnuInformacja_Dokumentacja.Text = "Dokumentacja";
            this.mnuInformacja_Dokumentacja.Click += new System.EventHandler(this.mnuPomoc_Pomoc_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLoggedUser,
            this.lblCurrentConnection,
            this.lblSpace,
            this.lblLicencja});
            this.statusStrip1.Location = new System.Drawing.Point(0, 533);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 19, 0);
            this.statusStrip1.Size = new System.Drawing.Size(1158, 24);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "stsStrip";
            // 
            // lblLoggedUser
            // 
            this.lblLoggedUser.BackColor = System.Drawing.SystemColors.Info;
            this.lblLoggedUser.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblLoggedUser.Image = global::GN_Admin.Properties.Resources.Boss;
            this.lblLoggedUser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblLoggedUser.Name = "lblLoggedUser";
            this.lblLoggedUser.Size = new System.Drawing.Size(166, 19);
            this.lblLoggedUser.Text = "Witaj, zalogowany @";
            // 
            // lblCurrentConnection
            // 
            this.lblCurrentConnection.BackColor = System.Drawing.Color.PaleTurquoise;
            this.lblCurrentConnection.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.lblCurrentConnection.ForeColor = System.Drawing.Color.MidnightBlue;
            this.lblCurrentConnection.Image = global::GN_Admin.Properties.Resources.connect;
            this.lblCurrentConnection.Name = "lblCurrentConnection";
            this.lblCurrentConnection.Size = new System.Drawing.Size(105, 19);
            this.lblCurrentConnection.Text = "Połączenie..";
            // 
            // lblSpace
            // 
            this.lblSpace.Name = "lblSpace";
            this.lblSpace.Size = new System.Drawing.Size(791, 19);
            this.lblSpace.Spring = true;
            // 
            // lblLicencja
            // 
            this.lblLicencja.Name = "lblLicencja";
            this.lblLicencja.Size = new System.Drawing.Size(76, 19);
            this.lblLicencja.Text = "Licencja - ?";
            // 
            // kopiaBazyToolStripMenuItem
            // 
            this.kopiaBazyToolStripMenuItem.Name = "kopiaBazyToolStripMenuItem";
            this.kopiaBazyToolStripMenuItem.Size = new System.Drawing.Size(463, 24);
            this.kopiaBazyToolStripMenuItem.Text = "Kopia bazy";
            this.kopiaBazyToolStripMenuItem.Click += new System.EventHandler(this.kopiaBazyToolStripMenuItem_Click);
            // 
            // F_Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1158, 557);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mnuMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMain;
            this.Name = "F_Main";
            this.Text = "GN-Administrator";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.F_Main_Load);
            this.Shown += new System.EventHandler(this.F_Main_Shown);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
