/*
 * Decodes a pasted or loaded licence line into a Licence object, shows its contents, and checks
 * both checksums and the module before storing it. For type U it also asks the licence service for
 * an activation number and writes it to toolSysLicencja. ReadLine fills _lic, and btnWczytaj_Click
 * saves and activates what that call just read.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using TorsaTec;

namespace lanroVio
{
    /// <summary>
    /// Reads a licence line (pasted or from a file): the nine ';'-separated fields that the licence
    /// server gives, fields 0-6 encoded, 7 and 8 the two checksums. A licence whose checksums match
    /// is stored, and an unlimited one is activated at the licence server. onlyForThisApp refuses
    /// a licence of another module.
    /// </summary>
    public class F_ReadLicence : Form
    {
        private readonly Licence _lic;
        private readonly bool _onlyForThisApp;
        private TextBox txtLicencja;
        private Label lblOpis;
        private Button btnPlik;
        private Button btnWczytaj;
        private Button btnZamknij;
        private OpenFileDialog openFileDialog;

        public F_ReadLicence(string connStr, bool onlyForThisApp)
        {
            _lic = new Licence(connStr);
            _onlyForThisApp = onlyForThisApp;
            InitializeComponent();
        }

        /// <summary>Decodes the line into the licence; null when it is read, else what the user is told.</summary>
        public string? ReadLine(string line)
        {
            string[] lic = line.Trim().Split(';');
            // The empty check uses the trimmed text, since splitting an empty line still gives one
            // field.
            if (line.Trim().Length == 0)
                return "Wklej lub wczytaj z pliku linię licencji.";
            // Fields past the ninth are ignored.
            if (lic.Length < 9)
                return "Linia licencji jest niepełna.";
            try
            {
                _lic.LicNazwaMod = ConnectionString.DecodeLicLine(lic[0], 1).Trim();
                _lic.LicNazwaWlasc = ConnectionString.DecodeLicLine(lic[1], 1).Trim();
                _lic.LicAdresWlasc = ConnectionString.DecodeLicLine(lic[2], 1).Trim();
                _lic.LicNumer = ConnectionString.DecodeLicLine(lic[3], 1);
                // The date must be a two-digit day, a two-digit month and a four-digit year joined
                // by dashes. The null provider means the current culture, and a mismatch throws
                // FormatException, which is caught below.
                _lic.LicData = DateTime.ParseExact(ConnectionString.DecodeLicLine(lic[4], 1), "dd-MM-yyyy", null);
                _lic.LicTypSzczLic = ConnectionString.DecodeLicLine(lic[5], 1).ParseOrDefault<int>();
                // The seventh field holds the type letter followed by the count: "U25" gives type
                // U and 25 licences. A single character gives an empty type and 0. An empty field
                // makes Substring(1) throw ArgumentOutOfRangeException, an ArgumentException, so
                // the line is reported as unreadable.
                string temp = ConnectionString.DecodeLicLine(lic[6], 1);
                _lic.LicTyp = temp.Length > 1 ? temp.Substring(0, 1) : "";
                _lic.LicLiczba = temp.Substring(1).ParseOrDefault<int>();
            }
            catch (Exception ex) when (ex is FormatException || ex is ArgumentException)
            {
                return "Linia licencji jest nieczytelna.";
            }
            // The description is shown before the checks, so a rejected line's contents still stay
            // visible.
            lblOpis.Text = $"Moduł: {_lic.LicNazwaMod}\nWłaściciel: {_lic.LicNazwaWlasc}, {_lic.LicAdresWlasc}\nNumer: {_lic.LicNumer}\n" +
                           $"Data: {_lic.LicData.ToShortDateString()}\nTyp: {_lic.LicTyp}\nLiczba licencji: {_lic.LicLiczba}";
            // A checksum field that does not parse counts as 0.
            if (_lic.SumaKontrLic() != lic[7].ParseOrDefault<int>() || _lic.SumaKontrWl() != lic[8].ParseOrDefault<int>())
                return "Suma kontrolna licencji jest nieprawidłowa. Licencja nie została zapisana.";
            // Module names are compared ignoring case in the current culture.
            if (_onlyForThisApp && !_lic.LicNazwaMod.Equals(CommonInfo.ModuleName, StringComparison.CurrentCultureIgnoreCase))
                return "Licencja dotyczy innego modułu: " + _lic.LicNazwaMod;
            return null;
        }

        private async void btnWczytaj_Click(object sender, EventArgs e)
        {
            string? error = ReadLine(txtLicencja.Text);
            if (error != null)
            {
                gnMsgBox.MsgBox.Show(error, "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // When saving fails, the method returns without a message of its own.
            if (!_lic.SaveLicToDatabase())
                return;
            string message = "Licencja modułu " + _lic.LicNazwaMod + " została zapisana.";
            // Only type U licences are activated at the licence server.
            if (_lic.LicTyp == "U")
            {
                var request = new LicService.Abstractions.GetActivationNumberRequest { LicenceNumber = _lic.LicNumer.Trim(), ModuleName = _lic.LicNazwaMod };
                string? result = await new LicService.Client.LicServiceClient().GetActivationNumber(request, CancellationToken.None);
                // An empty result, or one containing ERR in any case, counts as failure, and its
                // text is added to the message.
                if (!string.IsNullOrEmpty(result) && !result!.ToUpper().Contains("ERR"))
                {
                    // Writes the upper-cased activation number, on the shared connection, to every
                    // toolSysLicencja row with this module name.
                    using var cmd = new SqlCommand("UPDATE toolSysLicencja SET IDAktywacji=@idAkt WHERE NazwaMod=@nazwaMod", CommonInfo.Conn);
                    cmd.Parameters.AddWithValue("@idAkt", result.ToUpper());
                    cmd.Parameters.AddWithValue("@nazwaMod", _lic.LicNazwaMod);
                    cmd.ExecuteNonQuery();
                    message += "\nNumer aktywacji: " + result.ToUpper();
                }
                else
                    message += "\nNie udało się pobrać numeru aktywacji z serwera licencji: " + result;
            }
            gnMsgBox.MsgBox.Show(message, "Licencja", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnPlik_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                txtLicencja.Text = File.ReadAllText(openFileDialog.FileName);
        }

        private void InitializeComponent()
        {
            txtLicencja = new TextBox { Name = "txtLicencja", Location = new Point(12, 30), Size = new Size(460, 60), Multiline = true, ScrollBars = ScrollBars.Vertical };
            lblOpis = new Label { Name = "lblOpis", Location = new Point(12, 100), Size = new Size(460, 110) };
            btnPlik = new Button { Name = "btnPlik", Text = "Z pliku...", Location = new Point(12, 220), Size = new Size(90, 27) };
            btnWczytaj = new Button { Name = "btnWczytaj", Text = "Wczytaj i aktywuj", Location = new Point(252, 220), Size = new Size(130, 27) };
            btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Location = new Point(388, 220), Size = new Size(84, 27), DialogResult = DialogResult.Cancel };
            openFileDialog = new OpenFileDialog { Title = "Plik licencji", Filter = "Pliki licencji (*.lic;*.txt)|*.lic;*.txt|Wszystkie pliki (*.*)|*.*" };
            btnPlik.Click += btnPlik_Click;
            btnWczytaj.Click += btnWczytaj_Click;
            Controls.AddRange(new Control[] { new Label { Text = "Linia licencji:", Location = new Point(12, 10), AutoSize = true }, txtLicencja, lblOpis, btnPlik, btnWczytaj, btnZamknij });
            CancelButton = btnZamknij;
            ClientSize = new Size(484, 260);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "F_ReadLicence";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wczytywanie i aktywacja licencji";
        }
    }
}
