using System;
using System.Data;
using System.IO;
using lanroVio;
using Microsoft.Data.SqlClient;

namespace TorsaTec
{
    /// <summary>
    /// The licence of one module, as toolSysLicencja stores it. A stored licence is valid while
    /// its two checksums match its fields and, unless it is unlimited ("U"), its date has not passed.
    /// </summary>
    public class Licence
    {
        readonly string _connStr;

        public Licence(string connStr)
        {
            _connStr = connStr;
            LicNazwaMod = CommonInfo.ModuleName;
        }

        /// <summary>Why LicenceIsValid failed: 1 no licence for the module, 2 a checksum does not match, 3 expired.</summary>
        public int LicErrorNo { get; private set; }

        public string LicNazwaMod { get; set; }
        public string LicNumer { get; set; } = "";
        public string LicNazwaWlasc { get; set; } = "";
        public string LicAdresWlasc { get; set; } = "";

        /// <summary>U unlimited, L limited in time, D demo.</summary>
        public string LicTyp { get; set; } = "";
        public int LicTypSzczLic { get; set; }
        public int LicLiczba { get; set; }
        public string LicMachineId { get; set; } = "";

        /// <summary>The licence's date (DataLic): the day a limited or demo licence is valid to.</summary>
        public DateTime LicData { get; set; }

        /// <summary>The date the licence was issued with: the same value as LicData.</summary>
        public DateTime LicDataWyst => LicData;

        public DateTime LicAppBuildDate => File.GetLastWriteTime(typeof(Licence).Assembly.Location);

        int _storedSumaKontrLic, _storedSumaKontrWl;

        static int Checksum(string text)
        {
            int sum = 0;
            for (int i = 0; i < text.Length; i++)
                sum = (sum * 31 + text[i] * (i + 7)) % 999983;
            return sum;
        }

        public int SumaKontrLic() =>
            Checksum(LicNazwaMod.Trim().ToUpper() + "|" + LicNumer.Trim() + "|" + LicData.ToString("dd-MM-yyyy") + "|" + LicTyp + "|" + LicLiczba + "|" + LicTypSzczLic);

        public int SumaKontrWl() => Checksum(LicNazwaWlasc.Trim() + "|" + LicAdresWlasc.Trim());

        /// <summary>Reads the module's licence and checks it; with showMessage the user is told why it is not valid.</summary>
        public bool LicenceIsValid(bool showMessage)
        {
            using (var conn = new SqlConnection(_connStr))
            {
                conn.Open();
                using var cmd = new SqlCommand("SELECT NazwaMod, NrLicencji, LiczbaLic, TypLic, DataLic, NazwaWlasc, AdresWlasc, IDAktywacji, TypSzczLic, SumaKontrLic, SumaKontrWl FROM toolSysLicencja WHERE NazwaMod=@nazwaMod", conn);
                cmd.Parameters.AddWithValue("@nazwaMod", LicNazwaMod);
                using var reader = cmd.ExecuteReader();
                if (!reader.Read())
                    return Fail(1, "Brak licencji dla modułu " + LicNazwaMod, showMessage);
                LicNazwaMod = reader.GetString(0);
                LicNumer = Convert.ToString(reader[1]);
                LicLiczba = reader.IsDBNull(2) ? 0 : Convert.ToInt32(reader[2]);
                LicTyp = Convert.ToString(reader[3]);
                LicData = reader.IsDBNull(4) ? DateTime.MinValue : Convert.ToDateTime(reader[4]);
                LicNazwaWlasc = Convert.ToString(reader[5]);
                LicAdresWlasc = Convert.ToString(reader[6]);
                LicMachineId = Convert.ToString(reader[7]);
                LicTypSzczLic = reader.IsDBNull(8) ? 0 : Convert.ToInt32(reader[8]);
                _storedSumaKontrLic = reader.IsDBNull(9) ? -1 : Convert.ToInt32(reader[9]);
                _storedSumaKontrWl = reader.IsDBNull(10) ? -1 : Convert.ToInt32(reader[10]);
            }
            if (SumaKontrLic() != _storedSumaKontrLic || SumaKontrWl() != _storedSumaKontrWl)
                return Fail(2, "Licencja modułu " + LicNazwaMod + " jest uszkodzona (suma kontrolna)", showMessage);
            if (LicTyp != "U" && LicData.Date < DateTime.Today)
                return Fail(3, "Licencja modułu " + LicNazwaMod + " wygasła " + LicData.ToShortDateString(), showMessage);
            LicErrorNo = 0;
            return true;
        }

        bool Fail(int errorNo, string message, bool showMessage)
        {
            LicErrorNo = errorNo;
            if (showMessage)
                gnMsgBox.MsgBox.Show(message, "Licencja", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>Writes a 30-day demonstration licence ("D") of the module for one user.</summary>
        public bool CreateDemoLic()
        {
            LicNumer = "DEMO";
            LicTyp = "D";
            LicLiczba = 1;
            LicTypSzczLic = 0;
            LicData = DateTime.Today.AddDays(30);
            LicNazwaWlasc = "Wersja demonstracyjna";
            LicAdresWlasc = "";
            LicMachineId = "";
            return SaveLicToDatabase();
        }

        /// <summary>Stores the licence with its checksums in the module's row, which is added when missing.</summary>
        public bool SaveLicToDatabase()
        {
            try
            {
                using var conn = new SqlConnection(_connStr);
                conn.Open();
                using var cmd = new SqlCommand("UPDATE toolSysLicencja SET NrLicencji=@nrLicencji, LiczbaLic=@liczbaLic, TypLic=@typLic, DataLic=@dataLic, NazwaWlasc=@nazwaWlasc, AdresWlasc=@adresWlasc, TypSzczLic=@typSzczLic, SumaKontrLic=@sumaKontrLic, SumaKontrWl=@sumaKontrWl WHERE NazwaMod=@nazwaMod", conn);
                cmd.Parameters.AddWithValue("@nazwaMod", LicNazwaMod);
                cmd.Parameters.AddWithValue("@nrLicencji", LicNumer);
                cmd.Parameters.AddWithValue("@liczbaLic", LicLiczba);
                cmd.Parameters.AddWithValue("@typLic", LicTyp);
                cmd.Parameters.AddWithValue("@dataLic", LicData);
                cmd.Parameters.AddWithValue("@nazwaWlasc", LicNazwaWlasc);
                cmd.Parameters.AddWithValue("@adresWlasc", LicAdresWlasc);
                cmd.Parameters.AddWithValue("@typSzczLic", LicTypSzczLic);
                cmd.Parameters.AddWithValue("@sumaKontrLic", SumaKontrLic());
                cmd.Parameters.AddWithValue("@sumaKontrWl", SumaKontrWl());
                if (cmd.ExecuteNonQuery() == 0)
                {
                    cmd.CommandText = "INSERT INTO toolSysLicencja (NazwaMod, NrLicencji, LiczbaLic, TypLic, DataLic, NazwaWlasc, AdresWlasc, TypSzczLic, SumaKontrLic, SumaKontrWl) VALUES (@nazwaMod, @nrLicencji, @liczbaLic, @typLic, @dataLic, @nazwaWlasc, @adresWlasc, @typSzczLic, @sumaKontrLic, @sumaKontrWl)";
                    cmd.ExecuteNonQuery();
                }
                LicErrorNo = 0;
                return true;
            }
            catch (SqlException ex)
            {
                CommonInfo.SQLErrorHandlerMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// Gives the user access to the module (a module row of toolSysAppsAccess with Dostep) or
        /// takes it back; giving it is refused (false) when all the module's licences (LiczbaLic) are held.
        /// </summary>
        public static bool SetAccess(int userId, int moduleId, bool granted)
        {
            using var cmd = new SqlCommand("SELECT COUNT(DISTINCT AA.IDLog) FROM toolSysAppsAccess AA WHERE AA.IDMod=@idMod AND AA.Dostep=1 AND AA.IDLog<>@id", CommonInfo.Conn);
            cmd.Parameters.AddWithValue("@id", userId);
            cmd.Parameters.AddWithValue("@idMod", moduleId);
            if (granted)
            {
                int held = Convert.ToInt32(cmd.ExecuteScalar());
                cmd.CommandText = "SELECT LiczbaLic FROM toolSysLicencja WHERE IDMod=@idMod";
                if (held >= Convert.ToInt32(cmd.ExecuteScalar()))
                    return false;
            }
            cmd.CommandText = granted
                ? "UPDATE toolSysAppsAccess SET Dostep=1 WHERE IDLog=@id AND IDMod=@idMod AND SubModID IS NULL"
                : "UPDATE toolSysAppsAccess SET Dostep=0 WHERE IDLog=@id AND IDMod=@idMod";
            if (cmd.ExecuteNonQuery() == 0 && granted)
            {
                cmd.CommandText = "INSERT INTO toolSysAppsAccess (IDLog, IDMod, Dostep) VALUES (@id, @idMod, 1)";
                cmd.ExecuteNonQuery();
            }
            return true;
        }

        /// <summary>Whether the user (login or name) has access to the module in toolSysAppsAccess.</summary>
        public bool CheckDefaultAccess(string user)
        {
            using var conn = new SqlConnection(_connStr);
            conn.Open();
            using var cmd = new SqlCommand("SELECT COUNT(*) FROM toolSysAppsAccess AA INNER JOIN toolSysUzytkownicy UZ ON UZ.ID = AA.IDLog INNER JOIN toolSysLicencja LIC ON LIC.IDMod = AA.IDMod WHERE (UPPER(UZ.Login)=@user OR UPPER(UZ.Nazwa)=@user) AND LIC.NazwaMod=@nazwaMod AND AA.Dostep=1", conn);
            cmd.Parameters.AddWithValue("@user", user.ToUpper());
            cmd.Parameters.AddWithValue("@nazwaMod", LicNazwaMod);
            return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
        }
    }
}
