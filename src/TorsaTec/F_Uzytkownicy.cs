/*
 * Shows rows of dbo.toolSysUzytkownicy in a read-only grid, optionally narrowed by the
 * active/inactive combo, and offers add/edit through a separate dialog, delete, in-memory
 * filtering, refresh and CSV export. LoadData builds a fresh BindingSource, DataTable and
 * SqlDataAdapter on each call and rebinds the grid and navigator to them, so the other methods
 * work on whatever the latest load produced. A delete marks the current row and SaveData pushes it
 * through the adapter's DeleteCommand, then reloads. Keys found in Parametry.accelHash run the
 * same actions as the toolbar buttons.
 */
using lanroVio;
using Microsoft.Data.SqlClient;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaTec
{
    public partial class F_Uzytkownicy : Form
    {
        BindingSource bs = new BindingSource();
        DataTable dt = new DataTable();
        /// <summary>
        /// Stays null until the first LoadData, so SaveData and DeleteIt depend on a load having
        /// run.
        /// </summary>
        SqlDataAdapter da;
        /// <summary>
        /// Created in Load and used again in FormClosed to store the window settings.
        /// </summary>
        FormSettingStore formSettings;
        readonly bool _onlyForThisApp;

        public F_Uzytkownicy(bool onlyForThisApp)
        {
            InitializeComponent();
            dgMain.DataSource = bs;
            // With column generation off, only the designer's columns appear, bound through their
            // DataPropertyName.
            dgMain.AutoGenerateColumns = false;
            _onlyForThisApp = onlyForThisApp;

            CommonInfo.DataGridDoubleBuffered(dgMain, true);
        }


        /// <summary>
        /// ID of -1 leaves the position at the first row; any other value selects the row with that
        /// ID if the reload contains it.
        /// </summary>
        public void LoadData(int ID)
        {
            bs = new BindingSource();
            dt = new DataTable();
            try
            {
                string filter = string.Empty;

                // Index 0 ("wszyscy") adds no WHERE clause; index 1 ("aktywni") gives
                // " WHERE Aktywny=1" and index 2 ("nieaktywni") " WHERE Aktywny=0".
                if (cbAktywni.SelectedIndex != 0)
                    filter = string.Format(" WHERE Aktywny={0}", cbAktywni.SelectedIndex == 1 ? 1 : 0);

                // A filtered list holds a single Aktywny value, so the column is shown only for
                // "wszyscy".
                dgcAktywny.Visible = cbAktywni.SelectedIndex == 0;



                SqlCommand Command = new SqlCommand(
                        string.Format("SELECT * FROM dbo.toolSysUzytkownicy {0} ORDER BY Login", filter), CommonInfo.Conn);
                da = new SqlDataAdapter(Command);
                // AddWithKey also reads the table's key information into dt along with the rows.
                da.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                //zanim zrobimy fill, to musimy zdefiniowac DeleteCommand dla takich tabel, w ktorym jest pole image...
                //Blad byl taki, ze delete nie mozna przez Data() wykonac...
                SqlCommand DeleteCommand = new SqlCommand(@"DELETE FROM dbo.toolSysUzytkownicy WHERE ID=@ID", CommonInfo.Conn);

                // At Update time the @ID parameter is filled from each deleted row's ID column.
                string DCParam1 = "ID";
                DeleteCommand.Parameters.Add(new SqlParameter("@" + DCParam1, SqlDbType.Int));
                DeleteCommand.Parameters["@" + DCParam1].SourceVersion = DataRowVersion.Current;
                DeleteCommand.Parameters["@" + DCParam1].SourceColumn = DCParam1;

                da.DeleteCommand = DeleteCommand;

                da.Fill(dt);
                bs.DataSource = dt;
            }
            catch (SqlException ex)
            {
                MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Rebinding runs even after a SqlException, so the grid then shows the new, empty
            // binding instead of the previous rows.
            dgMain.DataSource = bs;
            bindingNavi.BindingSource = bs;

            //Odnajdywanie pozycji ID w bindingsource
            if (ID > -1)
            {
                int pos = bs.Find("ID", ID);
                // Find returns -1 when the ID is absent, for example after a filter change, and
                // the position is then left unchanged.
                if (pos >= 0) bs.Position = pos;
            }
 
        }

        private void SaveData()
        {
            try
            {
                // Validate and EndEdit commit any pending edit before Update reads the row states
                // in dt.
                this.Validate();
                bs.EndEdit();
                da.Update(dt);
                // Reloading with -1 drops the previous position and any bs.Filter, because
                // LoadData creates a new BindingSource.
                LoadData(-1);
            }
            catch (SqlException ex)
            {
                MessageBox.Show("Opis: " + ex.Message +
                                "\nNumer linii: " + ex.LineNumber +
                                "\nŹródło: " + ex.Source +
                                "\nProcedura: " + ex.Procedure + "\n"
                                );
            }
        }


        public void DeleteIt()
        {
            if (bs.Current == null)
                return;

            if (MessageBox.Show("Czy na pewno chcesz usunąć tą pozycję?", "Uwaga!!!",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // RemoveCurrent only marks the DataRow as deleted in dt; nothing reaches the
                // database until SaveData calls Update.
                bs.RemoveCurrent();
                SaveData();
            }
        }


        /// <summary>
        /// Add, or edit with no current row, passes -1 to the dialog; after OK, the dialog's CurrID
        /// is used to select the saved row after the reload.
        /// </summary>
        public void AddEdit(bool addNew)
        {
            int pID;

            if (addNew)
                pID = -1;
            else
                if (bs.Current == null)
                    pID = -1;
                else
                    pID = Convert.ToInt32(((DataRowView)bs.Current)["ID"]);

            using (F_Uzytkownicy_Add dlg = new F_Uzytkownicy_Add(pID, _onlyForThisApp))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                    LoadData(dlg.CurrID);
            }
        }

        /// <summary>
        /// Filters the already loaded rows on Login or Nazwa without querying again; the dialog's
        /// result is not checked, so GetFiter's value is applied however the dialog closes.
        /// </summary>
        void FilterIt()
        {
            using F_FilterBuilderForm filterf = new F_FilterBuilderForm(
                FilterDefinition.Builder()
                .AddString("Login", "Login")
                .AddString("Nazwa", "Nazwa")
            );
            filterf.DefaultField = "Login";
            filterf.Location = new System.Drawing.Point(this.Location.X + 20, this.Location.Y + 20);
            filterf.ShowDialog();
            bs.Filter = filterf.GetFiter();
        }

        void RefreshIt()
        {
            // Remembers the current row's ID so the same row is selected again after the reload.
            int ID = -1;

            if (bs.Current != null)
            {
                ID = Convert.ToInt32(((DataRowView)bs.Current)["ID"]);
            }

            LoadData(ID);
        }

        private void F_Uzytkownicy_Load(object sender, EventArgs e)
        {
            formSettings = new FormSettingStore(Name);
            formSettings.ApplySettings(this);

            // Set before LoadData because LoadData reads SelectedIndex; the change event fired
            // here does not reload, since the combo is not focused.
            cbAktywni.SelectedIndex = 0;
            LoadData(-1);

            // Sorts on the Login column after the data is bound, because the sort needs the bound
            // rows.
            dgMain.Sort(dgMain.Columns["dgcLogin"], ListSortDirection.Ascending);

        }

        private void F_Uzytkownicy_FormClosed(object sender, FormClosedEventArgs e)
        {
            formSettings.SaveSettings(this);
        }

        private void F_Uzytkownicy_KeyDown(object sender, KeyEventArgs e)
        {
            // Because the form previews keys, it sees them before the grid; Handled becomes true
            // only for keys mapped in accelHash.
            e.Handled = false;
            var keyData = new AcceleratorKey(e.KeyData);


            if (Parametry.accelHash.ContainsKey(keyData))
            {
                switch ((Accelerators)Parametry.accelHash[keyData])
                {
                    case Accelerators.Exit:
                        this.Close();
                        break;
                    case Accelerators.Insert:
                        AddEdit(true);
                        break;
                    case Accelerators.Edit:
                        AddEdit(false);
                        break;
                    case Accelerators.Filter:
                        FilterIt();
                        break;
                    case Accelerators.Refresh:
                        RefreshIt();
                        break;
                    case Accelerators.Delete:
                        DeleteIt();
                        break;
                }
                e.Handled = true;
            }
        }

        private void bingindNaviExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void bindingNaviSave_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void bindingNaviDelete_Click(object sender, EventArgs e)
        {
            DeleteIt();
        }

        private void bindingNaviAddNew_Click(object sender, EventArgs e)
        {
            AddEdit(true);
        }

        private void bindingNaviEdit_Click(object sender, EventArgs e)
        {
            AddEdit(false);
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            FilterIt();
        }

        private void tbExportCSV_Click(object sender, EventArgs e)
        {
            // Exports what the grid currently shows, which includes any active filter.
            CommonInfo.ExtractDatagridToCSV(dgMain, null, false, true, false, false);
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshIt();
        }

        private void dgMain_DoubleClick(object sender, EventArgs e)
        {
            AddEdit(false);
        }

        private void cbAktywni_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The focus check limits reloads to changes the user makes, skipping the one set in
            // code during Load.
            if (cbAktywni.Focused)
            {
                LoadData(-1);
            }
        }

        private void dgMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Shows the exception's message in an error box for each grid data error.
            MessageBox.Show(
                 "Opis: " + e.Exception.Message
                 , "Błąd",
                 MessageBoxButtons.OK,
                 MessageBoxIcon.Error
                 );
        }

    }



}
