/*
 * Adds or edits a user of toolSysUzytkownicy together with his module access. The constructor sets
 * CurrID before building the controls, because captions depend on it, then loads the user's row
 * and the module list. OK validates the input, inserts or updates the user, looks up the ID of a
 * new user by login, and writes back only the access checkboxes the user changed. The user type
 * maps to the characters of "ASU" by list index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using lanroVio;
using Microsoft.Data.SqlClient;

namespace TorsaTec
{
    /// <summary>
    /// Adds (id -1) or edits a user of toolSysUzytkownicy with the modules he has access to
    /// (toolSysAppsAccess); onlyForThisApp shows only this program's module.
    /// </summary>
    public class F_Uzytkownicy_Add : Form
    {
        /// <summary>The weekday check boxes' captions with their bits in DniTygodnia.</summary>
        static readonly (string Caption, int Bit)[] Days = { ("Pn", 64), ("Wt", 32), ("Śr", 16), ("Cz", 8), ("Pt", 4), ("Sb", 2), ("Nd", 128) };

        private readonly bool _onlyForThisApp;
        /// <summary>
        /// The access of each module ID as it was loaded, used to detect changes when saving.
        /// </summary>
        private readonly Dictionary<int, bool> _access = new Dictionary<int, bool>();
        /// <summary>
        /// The module IDs in the same order as the items in clbModuly, so index i refers to the
        /// same module in both.
        /// </summary>
        private readonly List<int> _modules = new List<int>();
        private TextBox txtLogin;
        private TextBox txtNazwa;
        private TextBox txtLoginNT;
        private ComboBox cbTyp;
        private CheckBox chkAktywny;
        private NumericUpDown numOdGodz;
        private NumericUpDown numDoGodz;
        /// <summary>
        /// One box per Days entry, in the same order; for example, Monday to Friday gives
        /// DniTygodnia 64+32+16+8+4 = 124.
        /// </summary>
        private CheckBox[] chkDays;
        private TextBox txtHaslo;
        private CheckedListBox clbModuly;
        private Button btnOK;
        private Button btnCancel;

        public F_Uzytkownicy_Add(int id, bool onlyForThisApp)
        {
            CurrID = id;
            _onlyForThisApp = onlyForThisApp;
            InitializeComponent();
            LoadData();
        }

        /// <summary>The user's ID: -1 for a new one until it is saved.</summary>
        public int CurrID { get; private set; }

        private void LoadData()
        {
            // A new user starts with type "U"; an existing user's type replaces it below.
            cbTyp.SelectedIndex = 2;
            if (CurrID > -1)
            {
                using var cmd = new SqlCommand("SELECT Login, Nazwa, LoginNT, Typ, Aktywny, OdGodz, DoGodz, DniTygodnia FROM toolSysUzytkownicy WHERE ID=@id", CommonInfo.Conn);
                cmd.Parameters.AddWithValue("@id", CurrID);
                using var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    txtLogin.Text = Convert.ToString(reader["Login"]);
                    txtNazwa.Text = Convert.ToString(reader["Nazwa"]);
                    txtLoginNT.Text = Convert.ToString(reader["LoginNT"]);
                    // A one-character type is looked up in "ASU"; any other length counts as "U",
                    // and an unknown letter gives -1, which is clamped to 0, meaning "A".
                    cbTyp.SelectedIndex = Math.Max(0, "ASU".IndexOf(Convert.ToString(reader["Typ"]) is { Length: 1 } typ ? typ : "U"));
                    chkAktywny.Checked = Convert.ToBoolean(reader["Aktywny"]);
                    // The hours must lie between 0 and 24, the controls' range, or setting Value
                    // throws.
                    numOdGodz.Value = Convert.ToInt32(reader["OdGodz"]);
                    numDoGodz.Value = Convert.ToInt32(reader["DoGodz"]);
                    int days = Convert.ToInt32(reader["DniTygodnia"]);
                    for (int i = 0; i < Days.Length; i++)
                        chkDays[i].Checked = (days & Days[i].Bit) != 0;
                }
            }

            // The subquery counts access rows with Dostep = 1 for this user, so a positive count
            // means the module is checked; a new user is queried with ID -1.
            using var modules = new SqlCommand("SELECT LIC.IDMod, LIC.NazwaMod, (SELECT COUNT(*) FROM toolSysAppsAccess AA WHERE AA.IDMod = LIC.IDMod AND AA.IDLog = @id AND AA.Dostep = 1) AS Dostep FROM toolSysLicencja LIC" +
                (_onlyForThisApp ? " WHERE LIC.NazwaMod = @nazwaMod" : "") + " ORDER BY LIC.NazwaMod", CommonInfo.Conn);
            modules.Parameters.AddWithValue("@id", CurrID);
            // Added even when the filter is off; the statement then simply does not refer to it.
            modules.Parameters.AddWithValue("@nazwaMod", CommonInfo.ModuleName);
            using var rows = modules.ExecuteReader();
            while (rows.Read())
            {
                int idMod = Convert.ToInt32(rows["IDMod"]);
                _modules.Add(idMod);
                _access[idMod] = Convert.ToInt32(rows["Dostep"]) > 0;
                clbModuly.Items.Add(Convert.ToString(rows["NazwaMod"]), _access[idMod]);
            }
        }

        /// <summary>DniTygodnia of the checked weekdays.</summary>
        public int DaysOfWeek() => Enumerable.Range(0, Days.Length).Where(i => chkDays[i].Checked).Sum(i => Days[i].Bit);

        private bool SaveData()
        {
            // A login is always required, and a new user also needs a password; when editing, an
            // empty password keeps the stored hash because Haslo is left out of the SET.
            if (txtLogin.Text.Trim().Length == 0)
            {
                gnMsgBox.MsgBox.Show("Podaj login użytkownika.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            if (CurrID == -1 && txtHaslo.Text.Length == 0)
            {
                gnMsgBox.MsgBox.Show("Podaj hasło nowego użytkownika.", "Uwaga", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            try
            {
                // All parameters are added for both statements; the statement text decides which
                // of them are used.
                using var cmd = new SqlCommand(CurrID == -1
                    ? "INSERT INTO toolSysUzytkownicy (Login, Nazwa, LoginNT, Typ, Aktywny, OdGodz, DoGodz, DniTygodnia, Haslo) VALUES (@login, @nazwa, @loginNT, @typ, @aktywny, @odGodz, @doGodz, @dni, @haslo)"
                    : "UPDATE toolSysUzytkownicy SET Login=@login, Nazwa=@nazwa, LoginNT=@loginNT, Typ=@typ, Aktywny=@aktywny, OdGodz=@odGodz, DoGodz=@doGodz, DniTygodnia=@dni" +
                      (txtHaslo.Text.Length > 0 ? ", Haslo=@haslo" : "") + " WHERE ID=@id", CommonInfo.Conn);
                cmd.Parameters.AddWithValue("@login", txtLogin.Text.Trim());
                cmd.Parameters.AddWithValue("@nazwa", txtNazwa.Text.Trim());
                cmd.Parameters.AddWithValue("@loginNT", txtLoginNT.Text.Trim());
                // The selected index picks the matching letter, so index 1 becomes "S".
                cmd.Parameters.AddWithValue("@typ", "ASU".Substring(cbTyp.SelectedIndex, 1));
                cmd.Parameters.AddWithValue("@aktywny", chkAktywny.Checked);
                cmd.Parameters.AddWithValue("@odGodz", (int)numOdGodz.Value);
                cmd.Parameters.AddWithValue("@doGodz", (int)numDoGodz.Value);
                cmd.Parameters.AddWithValue("@dni", DaysOfWeek());
                cmd.Parameters.AddWithValue("@haslo", F_Login.PasswordHash(txtHaslo.Text));
                cmd.Parameters.AddWithValue("@id", CurrID);
                cmd.ExecuteNonQuery();
                if (CurrID == -1)
                {
                    // A new user's ID is read back by login, so it depends on the login being
                    // unique; if several rows match, the first row's ID is taken.
                    using var id = new SqlCommand("SELECT ID FROM toolSysUzytkownicy WHERE Login=@login", CommonInfo.Conn);
                    id.Parameters.AddWithValue("@login", txtLogin.Text.Trim());
                    CurrID = Convert.ToInt32(id.ExecuteScalar());
                }
                // Access is saved only after CurrID holds a real ID, since SetAccess needs it.
                SaveAccess();
                return true;
            }
            catch (SqlException ex)
            {
                // A SQL error is reported and false keeps the dialog open.
                CommonInfo.SQLErrorHandlerMsg(ex);
                return false;
            }
        }

        /// <summary>Writes the modules whose access was changed; a module without a free licence is refused with a message.</summary>
        private void SaveAccess()
        {
            for (int i = 0; i < _modules.Count; i++)
            {
                bool granted = clbModuly.GetItemChecked(i);
                // Only changed items are written; a refusal shows a message and the loop continues
                // with the next module.
                if (granted != _access[_modules[i]] && !Licence.SetAccess(CurrID, _modules[i], granted))
                    gnMsgBox.MsgBox.Show("Brak wolnej licencji modułu " + clbModuly.Items[i] + ".", "Licencje", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set only on success, so a failed save leaves the dialog open.
            if (SaveData())
                DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sunday (bit 128) starts unchecked, so a new user defaults to Monday through Saturday,
        /// 126, and to hours 0 to 24.
        /// </summary>
        private void InitializeComponent()
        {
            Label Caption(string text, int y) => new Label { Text = text, Location = new Point(12, y + 3), AutoSize = true };
            txtLogin = new TextBox { Name = "txtLogin", Location = new Point(130, 12), Size = new Size(220, 22) };
            txtNazwa = new TextBox { Name = "txtNazwa", Location = new Point(130, 42), Size = new Size(220, 22) };
            txtLoginNT = new TextBox { Name = "txtLoginNT", Location = new Point(130, 72), Size = new Size(220, 22) };
            cbTyp = new ComboBox { Name = "cbTyp", Location = new Point(130, 102), Size = new Size(220, 22), DropDownStyle = ComboBoxStyle.DropDownList };
            cbTyp.Items.AddRange(new object[] { "A - administrator", "S - serwis", "U - użytkownik" });
            chkAktywny = new CheckBox { Name = "chkAktywny", Text = "Aktywny", Location = new Point(130, 132), AutoSize = true, Checked = true };
            numOdGodz = new NumericUpDown { Name = "numOdGodz", Location = new Point(130, 162), Size = new Size(50, 22), Maximum = 24 };
            numDoGodz = new NumericUpDown { Name = "numDoGodz", Location = new Point(215, 162), Size = new Size(50, 22), Maximum = 24, Value = 24 };
            chkDays = Days.Select((d, i) => new CheckBox { Name = "chkDzien" + d.Bit, Text = d.Caption, Location = new Point(130 + i * 46, 192), Size = new Size(45, 22), Checked = d.Bit != 128 }).ToArray();
            txtHaslo = new TextBox { Name = "txtHaslo", Location = new Point(130, 222), Size = new Size(220, 22), UseSystemPasswordChar = true };
            clbModuly = new CheckedListBox { Name = "clbModuly", Location = new Point(130, 252), Size = new Size(330, 100), CheckOnClick = true };
            btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(304, 362), Size = new Size(75, 27) };
            btnCancel = new Button { Name = "btnCancel", Text = "Anuluj", Location = new Point(385, 362), Size = new Size(75, 27), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[]
            {
                Caption("Login:", 12), txtLogin, Caption("Nazwa:", 42), txtNazwa, Caption("Login domenowy:", 72), txtLoginNT,
                Caption("Typ:", 102), cbTyp, chkAktywny, Caption("Godziny od - do:", 162), numOdGodz, numDoGodz,
                Caption("Dni tygodnia:", 192), Caption(CurrID == -1 ? "Hasło:" : "Nowe hasło:", 222), txtHaslo,
                Caption("Dostęp do modułów:", 252), clbModuly, btnOK, btnCancel,
            });
            Controls.AddRange(chkDays);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(475, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "F_Uzytkownicy_Add";
            StartPosition = FormStartPosition.CenterParent;
            Text = CurrID == -1 ? "Nowy użytkownik" : "Edycja użytkownika";
        }
    }
}
