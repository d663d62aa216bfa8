#nullable disable
namespace TorsaTec
{
    partial class F_Uzytkownicy
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_Uzytkownicy));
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
            bindingNaviAddNew = new System.Windows.Forms.ToolStripButton();
            bindingNaviEdit = new System.Windows.Forms.ToolStripButton();
            bindingNaviDelete = new System.Windows.Forms.ToolStripButton();
            bindingNaviSep2 = new System.Windows.Forms.ToolStripSeparator();
            tbExportCSV = new System.Windows.Forms.ToolStripButton();
            btnFilter = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            bingindNaviExit = new System.Windows.Forms.ToolStripButton();
            btnRefresh = new System.Windows.Forms.ToolStripButton();
            dgMain = new System.Windows.Forms.DataGridView();
            panTopInfo = new System.Windows.Forms.Panel();
            lblWindowsInfo = new System.Windows.Forms.Label();
            dgcLogin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcLoginNT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgcTyp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gnDataGridViewCheckBoxColumn1 = new gnCommonControls.gnDataGridViewCheckBoxColumn();
            dgcAktywny = new gnCommonControls.gnDataGridViewCheckBoxColumn();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            cbAktywni = new System.Windows.Forms.ToolStripComboBox();
            lblPokaz = new System.Windows.Forms.ToolStripLabel();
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
            bindingNavi.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { bindingNaviMoveFirst, bindingNavigatorSeparator, bindingNaviMovePrevious, bindingNaviPosition, bindingNavigatorCount, bindingNavigatorSeparator1, bindingNaviMoveNext, bindingNavigatorMoveLastItem, bindingNavigatorSeparator2, bindingNaviAddNew, bindingNaviEdit, bindingNaviDelete, bindingNaviSep2, tbExportCSV, btnFilter, toolStripSeparator1, bingindNaviExit, btnRefresh, toolStripSeparator2, lblPokaz, cbAktywni });
            bindingNavi.Location = new System.Drawing.Point(0, 32);
            bindingNavi.MoveFirstItem = bindingNaviMoveFirst;
            bindingNavi.MoveLastItem = bindingNavigatorMoveLastItem;
            bindingNavi.MoveNextItem = bindingNaviMoveNext;
            bindingNavi.MovePreviousItem = bindingNaviMovePrevious;
            bindingNavi.Name = "bindingNavi";
            bindingNavi.PositionItem = bindingNaviPosition;
            bindingNavi.Size = new System.Drawing.Size(618, 25);
            bindingNavi.TabIndex = 2;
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
            bindingNaviPosition.Name = "bindingNaviPosition";
            bindingNaviPosition.Size = new System.Drawing.Size(50, 23);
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
            // bindingNaviAddNew
            // 
            bindingNaviAddNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNaviAddNew.Image = (System.Drawing.Image)resources.GetObject("bindingNaviAddNew.Image");
            bindingNaviAddNew.Name = "bindingNaviAddNew";
            bindingNaviAddNew.RightToLeftAutoMirrorImage = true;
            bindingNaviAddNew.Size = new System.Drawing.Size(23, 22);
            bindingNaviAddNew.Text = "Dodaj nowy";
            bindingNaviAddNew.ToolTipText = "Dodaj nowy";
            bindingNaviAddNew.Click += bindingNaviAddNew_Click;
            // 
            // bindingNaviEdit
            // 
            bindingNaviEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNaviEdit.Image = (System.Drawing.Image)resources.GetObject("bindingNaviEdit.Image");
            bindingNaviEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            bindingNaviEdit.Name = "bindingNaviEdit";
            bindingNaviEdit.Size = new System.Drawing.Size(23, 22);
            bindingNaviEdit.Text = "Popraw/edytuj";
            bindingNaviEdit.Click += bindingNaviEdit_Click;
            // 
            // bindingNaviDelete
            // 
            bindingNaviDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            bindingNaviDelete.Image = (System.Drawing.Image)resources.GetObject("bindingNaviDelete.Image");
            bindingNaviDelete.Name = "bindingNaviDelete";
            bindingNaviDelete.RightToLeftAutoMirrorImage = true;
            bindingNaviDelete.Size = new System.Drawing.Size(23, 22);
            bindingNaviDelete.Text = "Usuń";
            bindingNaviDelete.Click += bindingNaviDelete_Click;
            // 
            // bindingNaviSep2
            // 
            bindingNaviSep2.Name = "bindingNaviSep2";
            bindingNaviSep2.Size = new System.Drawing.Size(6, 25);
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
            // btnFilter
            // 
            btnFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnFilter.Image = (System.Drawing.Image)resources.GetObject("btnFilter.Image");
            btnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new System.Drawing.Size(23, 22);
            btnFilter.Text = "Filtruj";
            btnFilter.Click += btnFilter_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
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
            dgMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgcAktywny, dgcLogin, dgcNazwa, dgcLoginNT, dgcTyp });
            dgMain.Dock = System.Windows.Forms.DockStyle.Fill;
            dgMain.Location = new System.Drawing.Point(0, 57);
            dgMain.Name = "dgMain";
            dgMain.ReadOnly = true;
            dgMain.Size = new System.Drawing.Size(618, 439);
            dgMain.TabIndex = 2;
            dgMain.DataError += dgMain_DataError;
            dgMain.DoubleClick += dgMain_DoubleClick;
            // 
            // panTopInfo
            // 
            panTopInfo.BackColor = System.Drawing.Color.LemonChiffon;
            panTopInfo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panTopInfo.Controls.Add(lblWindowsInfo);
            panTopInfo.Dock = System.Windows.Forms.DockStyle.Top;
            panTopInfo.Location = new System.Drawing.Point(0, 0);
            panTopInfo.Name = "panTopInfo";
            panTopInfo.Size = new System.Drawing.Size(618, 32);
            panTopInfo.TabIndex = 9;
            // 
            // lblWindowsInfo
            // 
            lblWindowsInfo.AutoSize = true;
            lblWindowsInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            lblWindowsInfo.ForeColor = System.Drawing.Color.Navy;
            lblWindowsInfo.Location = new System.Drawing.Point(3, 5);
            lblWindowsInfo.Name = "lblWindowsInfo";
            lblWindowsInfo.Size = new System.Drawing.Size(107, 20);
            lblWindowsInfo.TabIndex = 15;
            lblWindowsInfo.Text = "Użytkownicy";
            // 
            // dgcLogin
            // 
            dgcLogin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dgcLogin.DataPropertyName = "Login";
            dgcLogin.HeaderText = "Login";
            dgcLogin.Name = "dgcLogin";
            dgcLogin.ReadOnly = true;
            // 
            // dgcNazwa
            // 
            dgcNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dgcNazwa.DataPropertyName = "Nazwa";
            dgcNazwa.HeaderText = "Nazwa";
            dgcNazwa.Name = "dgcNazwa";
            dgcNazwa.ReadOnly = true;
            // 
            // dgcLoginNT
            // 
            dgcLoginNT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dgcLoginNT.DataPropertyName = "LoginNT";
            dgcLoginNT.HeaderText = "Login domenowy";
            dgcLoginNT.Name = "dgcLoginNT";
            dgcLoginNT.ReadOnly = true;
            // 
            // dgcTyp
            // 
            dgcTyp.DataPropertyName = "Typ";
            dgcTyp.FillWeight = 40F;
            dgcTyp.HeaderText = "Typ";
            dgcTyp.Name = "dgcTyp";
            dgcTyp.ReadOnly = true;
            dgcTyp.Width = 40;
            // 
            // gnDataGridViewCheckBoxColumn1
            // 
            gnDataGridViewCheckBoxColumn1.CheckedImage = (System.Drawing.Image)resources.GetObject("gnDataGridViewCheckBoxColumn1.CheckedImage");
            gnDataGridViewCheckBoxColumn1.DataPropertyName = "Aktywny";
            gnDataGridViewCheckBoxColumn1.FillWeight = 30F;
            gnDataGridViewCheckBoxColumn1.HeaderText = "Akt.";
            gnDataGridViewCheckBoxColumn1.Name = "gnDataGridViewCheckBoxColumn1";
            gnDataGridViewCheckBoxColumn1.NullValueImage = null;
            gnDataGridViewCheckBoxColumn1.UncheckedImage = null;
            gnDataGridViewCheckBoxColumn1.Width = 30;
            // 
            // dgcAktywny
            // 
            dgcAktywny.CheckedImage = (System.Drawing.Image)resources.GetObject("dgcAktywny.CheckedImage");
            dgcAktywny.DataPropertyName = "Aktywny";
            dgcAktywny.FillWeight = 30F;
            dgcAktywny.HeaderText = "Akt.";
            dgcAktywny.Name = "dgcAktywny";
            dgcAktywny.NullValueImage = null;
            dgcAktywny.ReadOnly = true;
            dgcAktywny.UncheckedImage = null;
            dgcAktywny.Width = 30;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // cbAktywni
            // 
            cbAktywni.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbAktywni.Items.AddRange(new object[] { "wszyscy", "aktywni", "nieaktywni" });
            cbAktywni.Name = "cbAktywni";
            cbAktywni.Size = new System.Drawing.Size(121, 25);
            cbAktywni.SelectedIndexChanged += cbAktywni_SelectedIndexChanged;
            // 
            // lblPokaz
            // 
            lblPokaz.Name = "lblPokaz";
            lblPokaz.Size = new System.Drawing.Size(41, 22);
            lblPokaz.Text = "Pokaż:";
            // 
            // F_Uzytkownicy
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(618, 496);
            Controls.Add(dgMain);
            Controls.Add(bindingNavi);
            Controls.Add(panTopInfo);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            KeyPreview = true;
            Name = "F_Uzytkownicy";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Lista użytkowników";
            FormClosed += F_Uzytkownicy_FormClosed;
            Load += F_Uzytkownicy_Load;
            KeyDown += F_Uzytkownicy_KeyDown;
            ((System.ComponentModel.ISupportInitialize)bindingNavi).EndInit();
            bindingNavi.ResumeLayout(false);
            bindingNavi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgMain).EndInit();
            panTopInfo.ResumeLayout(false);
            panTopInfo.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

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
        private System.Windows.Forms.ToolStripButton bindingNaviAddNew;
        private System.Windows.Forms.ToolStripButton bindingNaviDelete;
        private System.Windows.Forms.ToolStripSeparator bindingNaviSep2;
        private System.Windows.Forms.ToolStripButton bingindNaviExit;
        private System.Windows.Forms.DataGridView dgMain;
        private System.Windows.Forms.ToolStripButton bindingNaviEdit;
        private System.Windows.Forms.ToolStripButton btnFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.Panel panTopInfo;
        private System.Windows.Forms.Label lblWindowsInfo;
        private System.Windows.Forms.ToolStripButton tbExportCSV;
        private gnCommonControls.gnDataGridViewCheckBoxColumn dgcAktywny;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcLogin;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcNazwa;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcLoginNT;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgcTyp;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripLabel lblPokaz;
        private System.Windows.Forms.ToolStripComboBox cbAktywni;
        private gnCommonControls.gnDataGridViewCheckBoxColumn gnDataGridViewCheckBoxColumn1;
    }
}
