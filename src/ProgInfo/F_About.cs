/*
 * Shows the program's version and licence details once the form appears. It reads the licence
 * using ConnString, takes the database name from that string's "Initial Catalog", and puts all of
 * it into a single label.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;
using lanroVio;
using TorsaTec;

namespace ProgInfo
{
    /// <summary>About the program: its version and build date, the connection and the licence.</summary>
    public class F_About : Form
    {
        private Label lblInfo;
        private Button btnOK;

        public F_About()
        {
            InitializeComponent();
            // Deferred to Shown so that a ConnString set after construction is the one used.
            Shown += (_, _) => ShowInfo();
        }

        public string ConnString { get; set; } = "";

        private void ShowInfo()
        {
            var lic = new Licence(ConnString);
            bool valid = lic.LicenceIsValid(false);
            var connection = new DbConnectionStringBuilder { ConnectionString = ConnString };
            // Licence error 1 replaces the whole licence block with "Brak licencji"; type "U"
            // shows as unlimited, any other type shows its end date, and " - nieważna" is appended
            // when the licence is not valid.
            lblInfo.Text =
                "GN-Administrator dla aplikacji TorsaTec i gReG.NET\n" +
                $"Wersja {CommonInfo.AppVersion} z dnia {lic.LicAppBuildDate.ToShortDateString()}\n\n" +
                $"Baza danych: {(connection.TryGetValue("Initial Catalog", out object catalog) ? catalog : "")}\n" +
                $"Moduł: {lic.LicNazwaMod}\n" +
                (lic.LicErrorNo == 1 ? "Brak licencji" :
                    $"Licencja nr: {lic.LicNumer} ({lic.LicTyp}), liczba stanowisk: {lic.LicLiczba}\n" +
                    (lic.LicTyp == "U" ? "bezterminowa" : "ważna do " + lic.LicData.ToShortDateString()) + (valid ? "" : " - nieważna") + "\n" +
                    $"Właściciel: {lic.LicNazwaWlasc} {lic.LicAdresWlasc}");
        }

        /// <summary>
        /// OK is both the accept and the cancel button, so Enter and Esc both close the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            lblInfo = new Label { Name = "lblInfo", Location = new Point(12, 12), Size = new Size(400, 160) };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(337, 180), Size = new Size(75, 27), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { lblInfo, btnOK });
            AcceptButton = btnOK;
            CancelButton = btnOK;
            ClientSize = new Size(424, 218);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "F_About";
            StartPosition = FormStartPosition.CenterParent;
            Text = "O programie";
        }
    }
}
