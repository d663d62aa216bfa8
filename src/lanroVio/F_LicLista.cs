/*
 * Shows the licence rows of the toolsysLicencja table in a read-only grid and lets the user delete
 * a row, export the grid to CSV or refresh licences from the licence service. LoadData builds a
 * fresh DataTable, BindingSource and SqlDataAdapter on every call, and DeleteIt and SaveData
 * depend on those objects to push deletions back through the adapter's DELETE command. ReadLicence
 * walks the bound rows, asks the service for each non-demo licence, checks the reply's checksums
 * and stores changed licences through the shared Licence object. Window settings are created on
 * Load, applied on Shown before the first load, and saved on FormClosed.
 */
using Microsoft.Data.SqlClient;
using TorsaTec;
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace lanroVio
{
    public partial class F_LicLista : Form
    {
        /// <summary>
        /// One Licence instance is reused for every row in ReadLicence, so each row overwrites its
        /// fields; a field that is not assigned for a row keeps the previous row's value.
        /// </summary>
        private readonly Licence _lic;

        /// <summary>
        /// Both are replaced on each LoadData call, so any other reference to the old instances
        /// stops following the grid.
        /// </summary>
        private BindingSource bs = new BindingSource();
        private DataTable dt = new DataTable();
        private FormSettingStore? formSettings;
        /// <summary>
        /// Set only by LoadData; SaveData dereferences it with !, so a save needs a prior load.
        /// </summary>
        private SqlDataAdapter? da;

        private CancellationTokenScope ReadLicence_scope = new CancellationTokenScope();

        private const int rowModul = 0;
        private const int rowWlasciciel = 1;
        private const int rowAdres = 2;
        private const int rowNrLic = 3;
        private const int rowDataLic = 4;
        private const int rowTypLic = 5;
        private const int rowOkres = 6;
        private const int rowIloscLic = 7;
        private const int rowSumaKLic = 8;
        private const int rowSumaKWl = 9;

        public F_LicLista()
        {
            InitializeComponent();
            // With auto-generation off, only the designer columns appear, matched by
            // DataPropertyName; IDMod, TypLic and DataLic stay in the table but are hidden.
            dgMain.AutoGenerateColumns = false;
            CommonInfo.DataGridDoubleBuffered(dgMain, true);
            _lic = new Licence(CommonInfo.ConnectionString);

            // The keyboard Delete accelerator also checks this flag, so both delete paths are
            // limited to the Serwis login type.
            btnDelete.Enabled = CommonInfo.LoginType == TypesOfLogin.Serwis;
        }

        public void LoadData()
        {
            bs = new BindingSource();
            dt = new DataTable();
            try
            {
                // The CASE columns turn the one-letter TypLic into a label and derive
                // DataPrawaDoAkt from DataLic; L and D add 90 days, and any TypLic other than U, L
                // or D gives NULL in both columns.
                SqlCommand cmd = new SqlCommand("select IDMod, NazwaMod, NrLicencji, LiczbaLic, TypLic,\r\n    CASE WHEN TypLic='U' THEN 'czas nieokreślony' \r\n         WHEN TypLic='L' THEN 'limitowana czasowo'\r\n         WHEN TypLic='D' THEN 'demostracyjna' END AS TypLicencji,\r\n        DataLic,\r\n    CASE WHEN TypLic='U' THEN DATEADD(y, 1, DataLic)\r\n         WHEN TypLic='L' THEN DATEADD(d, 90, DataLic)\r\n         WHEN TypLic='D' THEN DATEADD(d, 90, DataLic) END AS DataPrawaDoAkt, NazwaWlasc, AdresWlasc from toolsysLicencja ORDER BY NazwaMod ", CommonInfo.Conn);
                da = new SqlDataAdapter(cmd);
                // AddWithKey brings the table's key information into the DataTable along with the
                // rows.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                // Deletion is the only change the adapter can write back; the parameter is filled
                // from each deleted row's IDMod column when Update runs.
                SqlCommand sqlcom = new SqlCommand("DELETE FROM toolSysLicencja WHERE IDMod=@IDMod", CommonInfo.Conn);
                string param = "IDMod";
                sqlcom.Parameters.Add(new SqlParameter("@" + param, SqlDbType.Int));
                sqlcom.Parameters["@" + param].SourceVersion = DataRowVersion.Current;
                sqlcom.Parameters["@" + param].SourceColumn = param;
                da.DeleteCommand = sqlcom;

                da.Fill(dt);
                bs.DataSource = dt;

            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Binding happens even after an SqlException, so a failed load shows an empty grid
            // rather than the previous rows.
            dgMain.DataSource = bs;
            bindingNavi.BindingSource = bs;

        }

        private void DeleteIt()
        {
            var wynik = MessageBox.Show("Czy na pewno chcesz usunąć tą pozycję?", "Uwaga!!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (wynik == DialogResult.Yes)
            {
                // RemoveCurrent only marks the row as deleted in dt; the database row is removed
                // when SaveData calls da.Update.
                bs.RemoveCurrent();
                SaveData();
            }
        }

        private void SaveData()
        {
            // If any enabled child control fails validation, nothing is saved and the deleted row
            // stays marked in dt until the next reload.
            if (ValidateChildren(ValidationConstraints.Enabled))
            {
                try
                {
                    bs.EndEdit();
                    da!.Update(dt);
                    // Reloading after a successful update discards the old table and rebinds the
                    // grid and navigator.
                    LoadData();
                }
                catch (SqlException ex)
                {
                    CommonInfo.SQLErrorHandlerMsg(ex);
                }


            }
        }

        private async Task<bool> ReadLicence()
        {
            using CancellationTokenScope.CancellationScope scope = ReadLicence_scope.Begin();

            int successCount = 0;

            F_LogWindow frmLog;
            frmLog = new F_LogWindow();
            frmLog.SetTitle("Pobieranie licencji");
            // The bar's maximum is the row count at the start, and each loop pass steps it once,
            // whatever the outcome for that row.
            frmLog.ProgressBarMaxValue(bs.Count);
            frmLog.Show();

            try
            {
                var client = new LicService.Client.LicServiceClient();
                for (int i = 0; i < bs.Count; i++)
                {
                    DataRowView drv = (DataRowView)bs[i];
                    frmLog.AddLogPos(i, "Sprawdzanie licencji " + Convert.ToString(drv["NrLicencji"]));

                    // Demo licences are never queried; they are logged as skipped and counted as
                    // OK.
                    if (Convert.ToString(drv["TypLic"]) != "D")
                    {
                        string NrLicencji = Convert.ToString(drv["NrLicencji"])!.Trim();
                        string NazwaMod = Convert.ToString(drv["NazwaMod"])!.Trim();

                        var request = new LicService.Abstractions.GetCurrentLicenceRequest
                        {
                            LicenceNumber = NrLicencji,
                            ModuleName = NazwaMod,
                        };
                        var result = await client.GetCurrentLicence(request, scope);

                        // A null or empty reply is logged as not fetched.
                        if (result?.Length > 0)
                        {
                            string[] lic = result.Split(';');
                            // Replies with fewer than nine fields, or whose checksums do not match
                            // below, get no state message for that row; only the progress bar
                            // moves.
                            if (lic.Length >= 9)
                            {
                                _lic.LicNazwaMod = ConnectionString.DecodeLicLine(lic[0], 1).Trim();
                                _lic.LicNazwaWlasc = ConnectionString.DecodeLicLine(lic[1], 1).Trim();
                                _lic.LicAdresWlasc = ConnectionString.DecodeLicLine(lic[2], 1).Trim();
                                _lic.LicNumer = ConnectionString.DecodeLicLine(lic[3], 1);
                                // If the decoded date is not exactly dd-MM-yyyy the exception is
                                // swallowed and LicData keeps its earlier value.
                                try { _lic.LicData = DateTime.ParseExact(ConnectionString.DecodeLicLine(lic[4], 1), "dd-MM-yyyy", null); } catch { }
                                _lic.LicTypSzczLic = ConnectionString.DecodeLicLine(lic[5], 1).ParseOrDefault<int>();

                                string temp = ConnectionString.DecodeLicLine(lic[6], 1);
                                // The first character is the licence type and the rest the count;
                                // for example "U5" gives LicTyp "U" and LicLiczba 5.
                                _lic.LicTyp = temp.Length > 1 ? temp.Substring(0, 1) : "";
                                _lic.LicLiczba = temp.Substring(1).ParseOrDefault<int>();

                                bool sumLicOK = false, sumWlOK = false;

                                // Both checksums are recomputed from the fields just decoded and
                                // must equal fields 7 and 8 of the reply before anything is
                                // compared or saved.
                                if (_lic.SumaKontrLic() == lic[7].ParseOrDefault<int>()) sumLicOK = true;
                                if (_lic.SumaKontrWl() == lic[8].ParseOrDefault<int>()) sumWlOK = true;

                                if (sumWlOK && sumLicOK)
                                {

                                    // Any difference in owner, module, count, issue date or type,
                                    // with text compared case-insensitively, triggers a save; if
                                    // all match the row is reported as needing no update.
                                    if
                                    (
                                        !Convert.ToString(drv["NazwaWlasc"])!.Equals(_lic.LicNazwaWlasc, StringComparison.CurrentCultureIgnoreCase)
                                    || !Convert.ToString(drv["NazwaMod"])!.Equals(_lic.LicNazwaMod, StringComparison.CurrentCultureIgnoreCase)
                                    || (int)drv["LiczbaLic"] != _lic.LicLiczba
                                    || (DateTime)drv["DataLic"] != _lic.LicDataWyst
                                    || !Convert.ToString(drv["TypLic"])!.Equals(_lic.LicTyp, StringComparison.CurrentCultureIgnoreCase)
                                    )
                                    {
                                        if (_lic.SaveLicToDatabase())
                                        {
                                            // Only rows actually saved count here, and the count
                                            // decides whether the caller reloads the grid.
                                            successCount++;
                                            frmLog.PosStateMessage("Dopisano");
                                            frmLog.PosStateOK();

                                            // For unlimited licences an activation number is
                                            // fetched after saving; a reply that is empty or
                                            // contains ERR in any case leaves IDAktywacji
                                            // unchanged.
                                            if (_lic.LicTyp == "U")
                                            {
                                                string idAkt;
                                                var request1 = new LicService.Abstractions.GetActivationNumberRequest
                                                {
                                                    LicenceNumber = NrLicencji,
                                                    ModuleName = NazwaMod,
                                                };
                                                var result1 = await client.GetActivationNumber(request1, scope);
                                                if (!string.IsNullOrEmpty(result1) && !result1.ToUpper().Contains("ERR"))
                                                {
                                                    idAkt = result1!.ToUpper();
                                                    using SqlCommand cmd1 = new SqlCommand
                                                            (
                                                                "UPDATE toolSysLicencja SET IDAktywacji=@idAkt" +
                                                                " WHERE NazwaMod=@nazwaMod",
                                                                CommonInfo.Conn
                                                            );
                                                    cmd1.Parameters.AddWithValue("@idAkt", (idAkt));
                                                    cmd1.Parameters.AddWithValue("@nazwaMod", (object?)_lic.LicNazwaMod ?? DBNull.Value);
                                                    // The connection is opened only when it was not
                                                    // already open, and the finally block restores the
                                                    // closed state even if the update throws.
                                                    bool wasClosed = CommonInfo.Conn.State != ConnectionState.Open;
                                                    if (wasClosed) CommonInfo.Conn.Open();
                                                    try
                                                    {
                                                        cmd1.ExecuteNonQuery();
                                                    }
                                                    finally
                                                    {
                                                        if (wasClosed) CommonInfo.Conn.Close();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            frmLog.PosStateError("Problem z zapisem");
                                        }
                                    }
                                    else
                                    {
                                        frmLog.PosStateMessage("Nie wymaga aktualizacji");
                                        frmLog.PosStateOK();
                                    }
                                }
                            }
                        }
                        else
                        {
                            frmLog.PosStateError("Nie pobrano");
                        }
                    }
                    else
                    {
                        frmLog.PosStateMessage("DEMO - pominięte");
                        frmLog.PosStateOK();
                    }
                    frmLog.ProgressBarStep();
                }
            }
            catch (OperationCanceledException) when (scope.IsCancellationRequested)
            {

            }
            catch (Exception ex)
            {
                // The log window is hidden during the message box and shown again, and
                // PosEndProcess still runs after an error.
                frmLog.Hide();
                MessageBox.Show("Błąd: " + ex.Message);
                frmLog.Show();
            }

            frmLog.PosEndProcess();

            // False when nothing was saved, including after cancellation or an early error, so
            // btnDownloadLic_Click skips the reload.
            return successCount > 0;
        }

        private void RefreshIt()
        {
            LoadData();
        }

        private void bingindNaviExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async void btnDownloadLic_Click(object sender, EventArgs e)
        {
            var wynik = MessageBox.Show("Czy chcesz zaktualizować posiadane licencje?", "Uwaga", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (wynik == DialogResult.Yes)
            {
                if (await ReadLicence())
                    RefreshIt();
            }
        }

        private void bindingNaviDelete_Click(object sender, EventArgs e)
        {
            DeleteIt();
        }

        private void tbExportCSV_Click(object sender, EventArgs e)
        {
            CommonInfo.ExtractDatagridToCSV(dgMain, null, false, true, false, false);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshIt();
        }

        private void F_LicLista_Load(object sender, EventArgs e)
        {
            // Load runs before Shown and FormClosed, which both dereference formSettings with !.
            formSettings = new FormSettingStore(Name);
        }

        private void cbListaMod_SelectionChangeCommitted(object sender, EventArgs e)
        {
            LoadData();
        }

        private void F_LicLista_FormClosed(object sender, FormClosedEventArgs e)
        {
            formSettings!.SaveSettings(this);
        }

        private void F_LicLista_Shown(object sender, EventArgs e)
        {
            // Saved window settings are applied before the first data load.
            formSettings!.ApplySettings(this);
            LoadData();
        }

        private void F_LicLista_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees keys before the grid; Handled becomes true for
            // any combination in accelHash, even one that maps to an action not handled here.
            e.Handled = false;
            AcceleratorKey keyComb = new AcceleratorKey(e.KeyData);

            if (Parametry.accelHash.ContainsKey(keyComb))
            {
                Accelerators acc = (Accelerators)Parametry.accelHash[keyComb];
                switch (acc)
                {
                    case Accelerators.Exit:
                        Close();
                        break;
                    case Accelerators.Delete:
                        if (btnDelete.Enabled)
                            DeleteIt();
                        break;
                    case Accelerators.Refresh:
                        RefreshIt();
                        break;
                }

                e.Handled = true;
            }
        }
    }
}
