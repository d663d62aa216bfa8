namespace lanroVio
{
    partial class F_LicLista
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_LicLista));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            bindingNavi = new System.Windows.Forms.BindingNavigator(components);
            bindingNavigatorCount = new System.Windows.Forms.ToolStripLabel();
            bindingNaviMoveFirst = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            bindingNaviMovePrevious = new System.Windows.Forms.ToolStripButton();
            bindingNaviPosition = new System.Windows.Forms.ToolStripTextBox();
            bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            bindingNaviMoveNext = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            btnDownloadLic = new System.Windows.Forms.ToolStripButton();
            btnDelete = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            tbExportCSV = new System.Windows.Forms.ToolStripButton();
            bindingNaviSep2 = new System.Windows.Forms.ToolStripSeparator();
            bingindNaviExit = new System.Windows.Forms.ToolStripButton();
            btnRefresh = new System.Windows.Forms.ToolStripButton();
            dgMain = new System.Windows.Forms.DataGridView();
            dgcNazwaMod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcNrLicencji = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcLiczbaLic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcTypLicencji = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcDataPrawaDoAkt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcNazwaWlasc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcAdresWlasc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            panTopInfo = new System.Windows.Forms.Panel();
            lblWindowsInfo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)bindingNavi).BeginInit();
            bindingNavi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgMain).BeginInit();
            panTopInfo.SuspendLayout();
            SuspendLayout();
            // 
            // bindingNavi
            // 
            bindingNavi.AddNewItem = null;
            bindingNavi.CountItem = bindingNavigatorCount;
            bindingNavi.CountItemFormat = "z {0}";
            bindingNavi.DeleteItem = null;
            bindingNavi.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { bindingNaviMoveFirst, bindingNavigatorSeparator, bindingNaviMovePrevious, bindingNaviPosition, bindingNavigatorCount, bindingNavigatorSeparator1, bindingNaviMoveNext, bindingNavigatorMoveLastItem, bindingNavigatorSeparator2, btnDownloadLic, btnDelete, toolStripSeparator1, tbExportCSV, bindingNaviSep2, bingindNaviExit, btnRefresh });
            bindingNavi.Location = new System.Drawing.Point(0, 32);
            bindingNavi.MoveFirstItem = bindingNaviMoveFirst;
            bindingNavi.MoveLastItem = bindingNavigatorMoveLastItem;
            bindingNavi.MoveNextItem = bindingNaviMoveNext;
            bindingNavi.MovePreviousItem = bindingNaviMovePrevious;
            bindingNavi.Name = "bindingNavi";
            bindingNavi.PositionItem = bindingNaviPosition;
            bindingNavi.Size = new System.Drawing.Size(709, 25);
            bindingNavi.TabIndex = 3;
            bindingNavi.Text = "Nawigacja";
            // 
            // bindingNavigatorCount
            // 
            bindingNavigatorCount.Name = "bindingNavigatorCount";
            bindingNavigatorCount.Size = new System.Drawing.Size(29, 22);
            bindingNavigatorCount.Text = "z {0}";
            bindingNavigatorCount.ToolTipText = "Całkowita liczba rekordów";
            // 
            // bindingNaviMoveFirst
            // 
            bindingNaviMoveFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNaviMoveFirst.Image = (System.Drawing.Image)resources.GetObject("bindingNaviMoveFirst.Image");
            bindingNaviMoveFirst.Name = "bindingNaviMoveFirst";
            bindingNaviMoveFirst.RightToLeftAutoMirrorImage = true;
            bindingNaviMoveFirst.Size = new System.Drawing.Size(23, 22);
            bindingNaviMoveFirst.Text = "Pierwszy rekord";
            // 
            // bindingNavigatorSeparator
            // 
            bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNaviMovePrevious
            // 
            bindingNaviMovePrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNaviMovePrevious.Image = (System.Drawing.Image)resources.GetObject("bindingNaviMovePrevious.Image");
            bindingNaviMovePrevious.Name = "bindingNaviMovePrevious";
            bindingNaviMovePrevious.RightToLeftAutoMirrorImage = true;
            bindingNaviMovePrevious.Size = new System.Drawing.Size(23, 22);
            bindingNaviMovePrevious.Text = "Poprzedni rekord";
            // 
            // bindingNaviPosition
            // 
            bindingNaviPosition.AccessibleName = "Position";
            bindingNaviPosition.AutoSize = false;
            bindingNaviPosition.Font = new System.Drawing.Font("Segoe UI", 9F);
            bindingNaviPosition.Name = "bindingNaviPosition";
            bindingNaviPosition.Size = new System.Drawing.Size(58, 23);
            bindingNaviPosition.Text = "0";
            bindingNaviPosition.ToolTipText = "Bieżąca pozycja";
            // 
            // bindingNavigatorSeparator1
            // 
            bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
            bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNaviMoveNext
            // 
            bindingNaviMoveNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNaviMoveNext.Image = (System.Drawing.Image)resources.GetObject("bindingNaviMoveNext.Image");
            bindingNaviMoveNext.Name = "bindingNaviMoveNext";
            bindingNaviMoveNext.RightToLeftAutoMirrorImage = true;
            bindingNaviMoveNext.Size = new System.Drawing.Size(23, 22);
            bindingNaviMoveNext.Text = "Następny rekord";
            bindingNaviMoveNext.ToolTipText = "Następny rekord";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveLastItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMoveLastItem.Image");
            bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            bindingNavigatorMoveLastItem.Text = "Ostatni rekord";
            // 
            // bindingNavigatorSeparator2
            // 
            bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnDownloadLic
            // 
            btnDownloadLic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnDownloadLic.Image = (System.Drawing.Image)resources.GetObject("btnDownloadLic.Image");
            btnDownloadLic.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnDownloadLic.Name = "btnDownloadLic";
            btnDownloadLic.Size = new System.Drawing.Size(23, 22);
            btnDownloadLic.Text = "Pobierz licencje";
            btnDownloadLic.Click += btnDownloadLic_Click;
            // 
            // btnDelete
            // 
            btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnDelete.Image = (System.Drawing.Image)resources.GetObject("btnDelete.Image");
            btnDelete.Name = "btnDelete";
            btnDelete.RightToLeftAutoMirrorImage = true;
            btnDelete.Size = new System.Drawing.Size(23, 22);
            btnDelete.Text = "Usuń";
            btnDelete.Click += bindingNaviDelete_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbExportCSV
            // 
            tbExportCSV.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            tbExportCSV.Image = (System.Drawing.Image)resources.GetObject("tbExportCSV.Image");
            tbExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbExportCSV.Name = "tbExportCSV";
            tbExportCSV.Size = new System.Drawing.Size(23, 22);
            tbExportCSV.Text = "Export do CSV";
            tbExportCSV.Click += tbExportCSV_Click;
            // 
            // bindingNaviSep2
            // 
            bindingNaviSep2.Name = "bindingNaviSep2";
            bindingNaviSep2.Size = new System.Drawing.Size(6, 25);
            // 
            // bingindNaviExit
            // 
            bingindNaviExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bingindNaviExit.Image = (System.Drawing.Image)resources.GetObject("bingindNaviExit.Image");
            bingindNaviExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            bingindNaviExit.Name = "bingindNaviExit";
            bingindNaviExit.Size = new System.Drawing.Size(23, 22);
            bingindNaviExit.Text = "Zamknij okno";
            bingindNaviExit.Click += bingindNaviExit_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnRefresh.Image = (System.Drawing.Image)resources.GetObject("btnRefresh.Image");
            btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(23, 22);
            btnRefresh.Text = "Odśwież";
            btnRefresh.ToolTipText = "F6 - Odśwież";
            btnRefresh.Click += btnRefresh_Click;
            // 
            // dgMain
            // 
            dgMain.AllowUserToAddRows = false;
            dgMain.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            dgMain.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dgMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgcNazwaMod, dgcNrLicencji, dgcLiczbaLic, dgcTypLicencji, dgcDataPrawaDoAkt, dgcNazwaWlasc, dgcAdresWlasc });
            dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            dgMain.Location = new System.Drawing.Point(0, 57);
            dgMain.Name = "dgMain";
            dgMain.ReadOnly = true;
            dgMain.Size = new System.Drawing.Size(709, 325);
            dgMain.TabIndex = 5;
            // 
            // dgcNazwaMod
            // 
            dgcNazwaMod.DataPropertyName = "NazwaMod";
            dgcNazwaMod.HeaderText = "Nazwa modułu";
            dgcNazwaMod.MinimumWidth = 140;
            dgcNazwaMod.Name = "dgcNazwaMod";
            dgcNazwaMod.ReadOnly = true;
            dgcNazwaMod.Width = 140;
            // 
            // dgcNrLicencji
            // 
            dgcNrLicencji.DataPropertyName = "NrLicencji";
            dgcNrLicencji.HeaderText = "Nr licencji";
            dgcNrLicencji.Name = "dgcNrLicencji";
            dgcNrLicencji.ReadOnly = true;
            // 
            // dgcLiczbaLic
            // 
            dgcLiczbaLic.DataPropertyName = "LiczbaLic";
            dgcLiczbaLic.HeaderText = "Liczba licencji";
            dgcLiczbaLic.Name = "dgcLiczbaLic";
            dgcLiczbaLic.ReadOnly = true;
            dgcLiczbaLic.Width = 60;
            // 
            // dgcTypLicencji
            // 
            dgcTypLicencji.DataPropertyName = "TypLicencji";
            dgcTypLicencji.HeaderText = "Typ licencji";
            dgcTypLicencji.Name = "dgcTypLicencji";
            dgcTypLicencji.ReadOnly = true;
            dgcTypLicencji.Width = 150;
            // 
            // dgcDataPrawaDoAkt
            // 
            dgcDataPrawaDoAkt.DataPropertyName = "DataPrawaDoAkt";
            dgcDataPrawaDoAkt.HeaderText = "Data prawa aktualizacji";
            dgcDataPrawaDoAkt.Name = "dgcDataPrawaDoAkt";
            dgcDataPrawaDoAkt.ReadOnly = true;
            dgcDataPrawaDoAkt.Width = 90;
            // 
            // dgcNazwaWlasc
            // 
            dgcNazwaWlasc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgcNazwaWlasc.DataPropertyName = "NazwaWlasc";
            dgcNazwaWlasc.HeaderText = "Nazwa właściciela";
            dgcNazwaWlasc.MinimumWidth = 200;
            dgcNazwaWlasc.Name = "dgcNazwaWlasc";
            dgcNazwaWlasc.ReadOnly = true;
            // 
            // dgcAdresWlasc
            // 
            dgcAdresWlasc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgcAdresWlasc.DataPropertyName = "AdresWlasc";
            dgcAdresWlasc.HeaderText = "Adres właściciela";
            dgcAdresWlasc.MinimumWidth = 200;
            dgcAdresWlasc.Name = "dgcAdresWlasc";
            dgcAdresWlasc.ReadOnly = true;
            // 
            // panTopInfo
            // 
            panTopInfo.BackColor = System.Drawing.Color.LemonChiffon;
            panTopInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panTopInfo.Controls.Add(lblWindowsInfo);
            panTopInfo.Dock = System.Windows.Forms.DockStyle.Top;
            panTopInfo.Location = new System.Drawing.Point(0, 0);
            panTopInfo.Name = "panTopInfo";
            panTopInfo.Size = new System.Drawing.Size(709, 32);
            panTopInfo.TabIndex = 10;
            // 
            // lblWindowsInfo
            // 
            lblWindowsInfo.AutoSize = true;
            lblWindowsInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            lblWindowsInfo.ForeColor = System.Drawing.Color.Navy;
            lblWindowsInfo.Location = new System.Drawing.Point(3, 5);
            lblWindowsInfo.Name = "lblWindowsInfo";
            lblWindowsInfo.Size = new System.Drawing.Size(233, 20);
            lblWindowsInfo.TabIndex = 15;
            lblWindowsInfo.Text = "Licencje przypisane do bazy";
            // 
            // F_LicLista
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(709, 382);
            Controls.Add(dgMain);
            Controls.Add(bindingNavi);
            Controls.Add(panTopInfo);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            KeyPreview = true;
            Name = "F_LicLista";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Zarządzanie / alokacja licencji";
            FormClosed += F_LicLista_FormClosed;
            Load += F_LicLista_Load;
            Shown += F_LicLista_Shown;
            KeyDown += F_LicLista_KeyDown;
            ((System.ComponentModel.ISupportInitialize)bindingNavi).EndInit();
            bindingNavi.ResumeLayout(false);
            bindingNavi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgMain).EndInit();
            panTopInfo.ResumeLayout(false);
            panTopInfo.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.BindingNavigator bindingNavi;
        private System.Windows.Forms.ToolStripLabel bindingNavigatorCount;
        private System.Windows.Forms.ToolStripButton bindingNaviMoveFirst;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
        private System.Windows.Forms.ToolStripButton bindingNaviMovePrevious;
        private System.Windows.Forms.ToolStripTextBox bindingNaviPosition;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
        private System.Windows.Forms.ToolStripButton bindingNaviMoveNext;
        private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
        private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripSeparator bindingNaviSep2;
        private System.Windows.Forms.ToolStripButton bingindNaviExit;
        private System.Windows.Forms.DataGridView dgMain;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tbExportCSV;
        private System.Windows.Forms.Panel panTopInfo;
        private System.Windows.Forms.Label lblWindowsInfo;
        private System.Windows.Forms.ToolStripButton btnDownloadLic;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcNazwaMod;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcNrLicencji;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcLiczbaLic;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcTypLicencji;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcDataPrawaDoAkt;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcNazwaWlasc;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcAdresWlasc;
    }
}
