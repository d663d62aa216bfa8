using System.Windows.Forms;
using lanroVio;

namespace KsefCertImport
{
    partial class F_CertyfikatyKSEF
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(F_CertyfikatyKSEF));
            systemFileImport = new Button();
            systemThumbAssign = new Button();
            fileAssign = new Button();
            fileThumbAssign = new Button();
            thumbLoginRemove = new Button();
            thumbOfflineRemove = new Button();
            loginRemove = new Button();
            offlineRemove = new Button();
            systemAssign = new Button();
            openCertDialog = new OpenFileDialog();
            openKeyDialog = new OpenFileDialog();
            panKeys = new Panel();
            systemOfflineImport = new Button();
            systemLoginImport = new Button();
            lblPassword = new Label();
            passwordText = new TextBox();
            panMain = new Panel();
            dgMain = new DataGridView();
            dgcLogin = new DataGridViewTextBoxColumn();
            dgcNazwa = new DataGridViewTextBoxColumn();
            dgcKsefLoginThumb = new DataGridViewTextBoxColumn();
            dgcKSEFLoginCert = new DataGridViewTextBoxColumn();
            dgcKSEFOFFlineThumb = new DataGridViewTextBoxColumn();
            dgcKSEFOfflineCert = new DataGridViewTextBoxColumn();
            bindingNavi = new BindingNavigator(components);
            bindingNavigatorCount = new ToolStripLabel();
            bindingNaviMoveFirst = new ToolStripButton();
            bindingNavigatorSeparator = new ToolStripSeparator();
            bindingNaviMovePrevious = new ToolStripButton();
            bindingNaviPosition = new ToolStripTextBox();
            bindingNavigatorSeparator1 = new ToolStripSeparator();
            bindingNaviMoveNext = new ToolStripButton();
            bindingNavigatorMoveLastItem = new ToolStripButton();
            bindingNavigatorSeparator2 = new ToolStripSeparator();
            tbExportCSV = new ToolStripButton();
            btnFilter = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            bingindNaviExit = new ToolStripButton();
            btnRefresh = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            lblPokaz = new ToolStripLabel();
            cbAktywni = new ToolStripComboBox();
            panKeys.SuspendLayout();
            panMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgMain).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingNavi).BeginInit();
            bindingNavi.SuspendLayout();
            SuspendLayout();
            // 
            // systemFileImport
            // 
            systemFileImport.Location = new System.Drawing.Point(8, 85);
            systemFileImport.Margin = new Padding(4, 3, 4, 3);
            systemFileImport.Name = "systemFileImport";
            systemFileImport.Size = new System.Drawing.Size(163, 44);
            systemFileImport.TabIndex = 1;
            systemFileImport.Text = "Importuj do systemu \r\n(z pliku)";
            systemFileImport.UseVisualStyleBackColor = true;
            systemFileImport.Click += systemFileImport_Click;
            // 
            // systemThumbAssign
            // 
            systemThumbAssign.Location = new System.Drawing.Point(8, 255);
            systemThumbAssign.Margin = new Padding(4, 3, 4, 3);
            systemThumbAssign.Name = "systemThumbAssign";
            systemThumbAssign.Size = new System.Drawing.Size(163, 44);
            systemThumbAssign.TabIndex = 2;
            systemThumbAssign.Text = "Pobierz odcisk z systemu do bazy";
            systemThumbAssign.UseVisualStyleBackColor = true;
            systemThumbAssign.Click += systemThumbAssign_Click;
            // 
            // fileAssign
            // 
            fileAssign.Location = new System.Drawing.Point(8, 528);
            fileAssign.Margin = new Padding(4, 3, 4, 3);
            fileAssign.Name = "fileAssign";
            fileAssign.Size = new System.Drawing.Size(163, 44);
            fileAssign.TabIndex = 3;
            fileAssign.Text = "Pobierz certyfikat z pliku do bazy";
            fileAssign.UseVisualStyleBackColor = true;
            fileAssign.Click += fileAssign_Click;
            // 
            // fileThumbAssign
            // 
            fileThumbAssign.Location = new System.Drawing.Point(8, 305);
            fileThumbAssign.Margin = new Padding(4, 3, 4, 3);
            fileThumbAssign.Name = "fileThumbAssign";
            fileThumbAssign.Size = new System.Drawing.Size(163, 44);
            fileThumbAssign.TabIndex = 4;
            fileThumbAssign.Text = "Pobierz odcisk z pliku do bazy";
            fileThumbAssign.UseVisualStyleBackColor = true;
            fileThumbAssign.Click += fileThumbAssign_Click;
            // 
            // thumbLoginRemove
            // 
            thumbLoginRemove.Location = new System.Drawing.Point(8, 355);
            thumbLoginRemove.Margin = new Padding(4, 3, 4, 3);
            thumbLoginRemove.Name = "thumbLoginRemove";
            thumbLoginRemove.Size = new System.Drawing.Size(163, 44);
            thumbLoginRemove.TabIndex = 5;
            thumbLoginRemove.Text = "Usuń odcisk w bazie (dla logowania KSEF)";
            thumbLoginRemove.UseVisualStyleBackColor = true;
            thumbLoginRemove.Click += thumbLoginRemove_Click;
            // 
            // thumbOfflineRemove
            // 
            thumbOfflineRemove.Location = new System.Drawing.Point(8, 405);
            thumbOfflineRemove.Margin = new Padding(4, 3, 4, 3);
            thumbOfflineRemove.Name = "thumbOfflineRemove";
            thumbOfflineRemove.Size = new System.Drawing.Size(163, 44);
            thumbOfflineRemove.TabIndex = 6;
            thumbOfflineRemove.Text = "Usuń odcisk w bazie (dla trybu offline)";
            thumbOfflineRemove.UseVisualStyleBackColor = true;
            thumbOfflineRemove.Click += thumbOfflineRemove_Click;
            // 
            // loginRemove
            // 
            loginRemove.Location = new System.Drawing.Point(8, 578);
            loginRemove.Margin = new Padding(4, 3, 4, 3);
            loginRemove.Name = "loginRemove";
            loginRemove.Size = new System.Drawing.Size(163, 44);
            loginRemove.TabIndex = 7;
            loginRemove.Text = "Usuń certyfikat w bazie (dla logowania KSEF)";
            loginRemove.UseVisualStyleBackColor = true;
            loginRemove.Click += loginRemove_Click;
            // 
            // offlineRemove
            // 
            offlineRemove.Location = new System.Drawing.Point(8, 628);
            offlineRemove.Margin = new Padding(4, 3, 4, 3);
            offlineRemove.Name = "offlineRemove";
            offlineRemove.Size = new System.Drawing.Size(163, 44);
            offlineRemove.TabIndex = 8;
            offlineRemove.Text = "Usuń certyfikatw bazie (dla trybu offline)";
            offlineRemove.UseVisualStyleBackColor = true;
            offlineRemove.Click += offlineRemove_Click;
            // 
            // systemAssign
            // 
            systemAssign.Location = new System.Drawing.Point(8, 478);
            systemAssign.Margin = new Padding(4, 3, 4, 3);
            systemAssign.Name = "systemAssign";
            systemAssign.Size = new System.Drawing.Size(163, 44);
            systemAssign.TabIndex = 9;
            systemAssign.Text = "Pobierz certyfikat z systemu do bazy";
            systemAssign.UseVisualStyleBackColor = true;
            systemAssign.Click += systemAssign_Click;
            // 
            // openCertDialog
            // 
            openCertDialog.Filter = "Pliki certyfikatów|*.crt;*.pfx|Wszystkie pliki|*.*";
            // 
            // openKeyDialog
            // 
            openKeyDialog.Filter = "Pliki kluczy prywatnych|*.key|Wszystkie pliki|*.*";
            // 
            // panKeys
            // 
            panKeys.Controls.Add(systemOfflineImport);
            panKeys.Controls.Add(systemLoginImport);
            panKeys.Controls.Add(lblPassword);
            panKeys.Controls.Add(passwordText);
            panKeys.Controls.Add(offlineRemove);
            panKeys.Controls.Add(loginRemove);
            panKeys.Controls.Add(fileAssign);
            panKeys.Controls.Add(systemAssign);
            panKeys.Controls.Add(thumbOfflineRemove);
            panKeys.Controls.Add(thumbLoginRemove);
            panKeys.Controls.Add(fileThumbAssign);
            panKeys.Controls.Add(systemThumbAssign);
            panKeys.Controls.Add(systemFileImport);
            panKeys.Dock = DockStyle.Right;
            panKeys.Location = new System.Drawing.Point(1029, 0);
            panKeys.Margin = new Padding(4, 3, 4, 3);
            panKeys.Name = "panKeys";
            panKeys.Size = new System.Drawing.Size(187, 680);
            panKeys.TabIndex = 1;
            // 
            // systemOfflineImport
            // 
            systemOfflineImport.Location = new System.Drawing.Point(8, 183);
            systemOfflineImport.Margin = new Padding(4, 3, 4, 3);
            systemOfflineImport.Name = "systemOfflineImport";
            systemOfflineImport.Size = new System.Drawing.Size(163, 44);
            systemOfflineImport.TabIndex = 13;
            systemOfflineImport.Text = "Importuj do systemu z bazy\r\n(dla trybu offline)";
            systemOfflineImport.UseVisualStyleBackColor = true;
            systemOfflineImport.Click += systemOfflineImport_Click;
            // 
            // systemLoginImport
            // 
            systemLoginImport.Location = new System.Drawing.Point(8, 135);
            systemLoginImport.Margin = new Padding(4, 3, 4, 3);
            systemLoginImport.Name = "systemLoginImport";
            systemLoginImport.Size = new System.Drawing.Size(163, 44);
            systemLoginImport.TabIndex = 12;
            systemLoginImport.Text = "Importuj do systemu z bazy\r\n(dla logowania KSeF)";
            systemLoginImport.UseVisualStyleBackColor = true;
            systemLoginImport.Click += systemLoginImport_Click;
            // 
            // lblPassword
            // 
            lblPassword.Location = new System.Drawing.Point(8, 9);
            lblPassword.Margin = new Padding(4, 0, 4, 0);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new System.Drawing.Size(162, 37);
            lblPassword.TabIndex = 11;
            lblPassword.Text = "Hasło \r\n(do importu z pliku)";
            // 
            // passwordText
            // 
            passwordText.Location = new System.Drawing.Point(7, 49);
            passwordText.Margin = new Padding(4, 3, 4, 3);
            passwordText.Name = "passwordText";
            passwordText.Size = new System.Drawing.Size(163, 21);
            passwordText.TabIndex = 10;
            passwordText.UseSystemPasswordChar = true;
            // 
            // panMain
            // 
            panMain.Controls.Add(dgMain);
            panMain.Controls.Add(bindingNavi);
            panMain.Dock = DockStyle.Fill;
            panMain.Location = new System.Drawing.Point(0, 0);
            panMain.Margin = new Padding(4, 3, 4, 3);
            panMain.Name = "panMain";
            panMain.Size = new System.Drawing.Size(1029, 680);
            panMain.TabIndex = 12;
            // 
            // dgMain
            // 
            dgMain.AllowUserToAddRows = false;
            dgMain.AllowUserToDeleteRows = false;
            dgMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgMain.Columns.AddRange(new DataGridViewColumn[] { dgcLogin, dgcNazwa, dgcKsefLoginThumb, dgcKSEFLoginCert, dgcKSEFOFFlineThumb, dgcKSEFOfflineCert });
            dgMain.Dock = DockStyle.Fill;
            dgMain.Location = new System.Drawing.Point(0, 27);
            dgMain.Margin = new Padding(4, 3, 4, 3);
            dgMain.Name = "dgMain";
            dgMain.ReadOnly = true;
            dgMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgMain.Size = new System.Drawing.Size(1029, 653);
            dgMain.TabIndex = 1;
            // 
            // dgcLogin
            // 
            dgcLogin.DataPropertyName = "Login";
            dgcLogin.HeaderText = "Login";
            dgcLogin.Name = "dgcLogin";
            dgcLogin.ReadOnly = true;
            dgcLogin.Width = 120;
            // 
            // dgcNazwa
            // 
            dgcNazwa.DataPropertyName = "Nazwa";
            dgcNazwa.HeaderText = "Nazwa użytkownika";
            dgcNazwa.Name = "dgcNazwa";
            dgcNazwa.ReadOnly = true;
            dgcNazwa.Width = 190;
            // 
            // dgcKsefLoginThumb
            // 
            dgcKsefLoginThumb.DataPropertyName = "KsefLoginThumb";
            dgcKsefLoginThumb.HeaderText = "Odcisk palca certyfikatu logowania";
            dgcKsefLoginThumb.Name = "dgcKsefLoginThumb";
            dgcKsefLoginThumb.ReadOnly = true;
            dgcKsefLoginThumb.Width = 200;
            // 
            // dgcKSEFLoginCert
            // 
            dgcKSEFLoginCert.DataPropertyName = "KsefLoginCert";
            dgcKSEFLoginCert.HeaderText = "Certyfikat logowania";
            dgcKSEFLoginCert.Name = "dgcKSEFLoginCert";
            dgcKSEFLoginCert.ReadOnly = true;
            dgcKSEFLoginCert.Width = 200;
            // 
            // dgcKSEFOFFlineThumb
            // 
            dgcKSEFOFFlineThumb.DataPropertyName = "KsefOfflineThumb";
            dgcKSEFOFFlineThumb.HeaderText = "Odcisk palca certyfikatu Offline";
            dgcKSEFOFFlineThumb.Name = "dgcKSEFOFFlineThumb";
            dgcKSEFOFFlineThumb.ReadOnly = true;
            dgcKSEFOFFlineThumb.Width = 200;
            // 
            // dgcKSEFOfflineCert
            // 
            dgcKSEFOfflineCert.DataPropertyName = "KsefOfflineCert";
            dgcKSEFOfflineCert.HeaderText = "Certyfikat trybu Offilne";
            dgcKSEFOfflineCert.Name = "dgcKSEFOfflineCert";
            dgcKSEFOfflineCert.ReadOnly = true;
            dgcKSEFOfflineCert.Width = 200;
            // 
            // bindingNavi
            // 
            bindingNavi.AddNewItem = null;
            bindingNavi.CountItem = bindingNavigatorCount;
            bindingNavi.CountItemFormat = "z {0}";
            bindingNavi.DeleteItem = null;
            bindingNavi.Items.AddRange(new ToolStripItem[] { bindingNaviMoveFirst, bindingNavigatorSeparator, bindingNaviMovePrevious, bindingNaviPosition, bindingNavigatorCount, bindingNavigatorSeparator1, bindingNaviMoveNext, bindingNavigatorMoveLastItem, bindingNavigatorSeparator2, tbExportCSV, btnFilter, toolStripSeparator1, bingindNaviExit, btnRefresh, toolStripSeparator2, lblPokaz, cbAktywni });
            bindingNavi.Location = new System.Drawing.Point(0, 0);
            bindingNavi.MoveFirstItem = bindingNaviMoveFirst;
            bindingNavi.MoveLastItem = bindingNavigatorMoveLastItem;
            bindingNavi.MoveNextItem = bindingNaviMoveNext;
            bindingNavi.MovePreviousItem = bindingNaviMovePrevious;
            bindingNavi.Name = "bindingNavi";
            bindingNavi.PositionItem = bindingNaviPosition;
            bindingNavi.Size = new System.Drawing.Size(1029, 27);
            bindingNavi.TabIndex = 0;
            bindingNavi.Text = "Nawigacja";
            // 
            // bindingNavigatorCount
            // 
            bindingNavigatorCount.Name = "bindingNavigatorCount";
            bindingNavigatorCount.Size = new System.Drawing.Size(35, 24);
            bindingNavigatorCount.Text = "z {0}";
            bindingNavigatorCount.ToolTipText = "Całkowita liczba rekordów";
            // 
            // bindingNaviMoveFirst
            // 
            bindingNaviMoveFirst.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNaviMoveFirst.Image = (System.Drawing.Image)resources.GetObject("bindingNaviMoveFirst.Image");
            bindingNaviMoveFirst.Name = "bindingNaviMoveFirst";
            bindingNaviMoveFirst.RightToLeftAutoMirrorImage = true;
            bindingNaviMoveFirst.Size = new System.Drawing.Size(23, 24);
            bindingNaviMoveFirst.Text = "Pierwszy rekord";
            // 
            // bindingNavigatorSeparator
            // 
            bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 27);
            // 
            // bindingNaviMovePrevious
            // 
            bindingNaviMovePrevious.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNaviMovePrevious.Image = (System.Drawing.Image)resources.GetObject("bindingNaviMovePrevious.Image");
            bindingNaviMovePrevious.Name = "bindingNaviMovePrevious";
            bindingNaviMovePrevious.RightToLeftAutoMirrorImage = true;
            bindingNaviMovePrevious.Size = new System.Drawing.Size(23, 24);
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
            bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // bindingNaviMoveNext
            // 
            bindingNaviMoveNext.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNaviMoveNext.Image = (System.Drawing.Image)resources.GetObject("bindingNaviMoveNext.Image");
            bindingNaviMoveNext.Name = "bindingNaviMoveNext";
            bindingNaviMoveNext.RightToLeftAutoMirrorImage = true;
            bindingNaviMoveNext.Size = new System.Drawing.Size(23, 24);
            bindingNaviMoveNext.Text = "Następny rekord";
            bindingNaviMoveNext.ToolTipText = "Następny rekord";
            // 
            // bindingNavigatorMoveLastItem
            // 
            bindingNavigatorMoveLastItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bindingNavigatorMoveLastItem.Image = (System.Drawing.Image)resources.GetObject("bindingNavigatorMoveLastItem.Image");
            bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
            bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 24);
            bindingNavigatorMoveLastItem.Text = "Ostatni rekord";
            // 
            // bindingNavigatorSeparator2
            // 
            bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // tbExportCSV
            // 
            tbExportCSV.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tbExportCSV.Image = (System.Drawing.Image)resources.GetObject("tbExportCSV.Image");
            tbExportCSV.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbExportCSV.Name = "tbExportCSV";
            tbExportCSV.Size = new System.Drawing.Size(23, 24);
            tbExportCSV.Text = "Export do CSV";
            tbExportCSV.Click += tbExportCSV_Click;
            // 
            // btnFilter
            // 
            btnFilter.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnFilter.Image = (System.Drawing.Image)resources.GetObject("btnFilter.Image");
            btnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnFilter.Name = "btnFilter";
            btnFilter.Size = new System.Drawing.Size(23, 24);
            btnFilter.Text = "Filtruj";
            btnFilter.Click += btnFilter_Click;
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // bingindNaviExit
            // 
            bingindNaviExit.DisplayStyle = ToolStripItemDisplayStyle.Image;
            bingindNaviExit.Image = (System.Drawing.Image)resources.GetObject("bingindNaviExit.Image");
            bingindNaviExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            bingindNaviExit.Name = "bingindNaviExit";
            bingindNaviExit.Size = new System.Drawing.Size(23, 24);
            bingindNaviExit.Text = "Zamknij okno";
            bingindNaviExit.Click += bingindNaviExit_Click;
            // 
            // btnRefresh
            // 
            btnRefresh.Alignment = ToolStripItemAlignment.Right;
            btnRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            btnRefresh.Image = (System.Drawing.Image)resources.GetObject("btnRefresh.Image");
            btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new System.Drawing.Size(23, 24);
            btnRefresh.Text = "Odśwież";
            btnRefresh.ToolTipText = "F6 - Odśwież";
            btnRefresh.Click += btnRefresh_Click;
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // lblPokaz
            // 
            lblPokaz.Name = "lblPokaz";
            lblPokaz.Size = new System.Drawing.Size(47, 24);
            lblPokaz.Text = "Pokaż:";
            // 
            // cbAktywni
            // 
            cbAktywni.DropDownStyle = ComboBoxStyle.DropDownList;
            cbAktywni.Items.AddRange(new object[] { "wszyscy", "aktywni", "nieaktywni" });
            cbAktywni.Name = "cbAktywni";
            cbAktywni.Size = new System.Drawing.Size(121, 27);
            cbAktywni.SelectedIndexChanged += cbAktywni_SelectedIndexChanged;
            // 
            // F_CertyfikatyKSEF
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(1216, 680);
            Controls.Add(panMain);
            Controls.Add(panKeys);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238);
            KeyPreview = true;
            Location = new System.Drawing.Point(15, 15);
            Margin = new Padding(4, 3, 4, 3);
            Name = "F_CertyfikatyKSEF";
            ShowIcon = false;
            Text = "Zarządzanie certyfikatami dla potrzeb KSeF";
            FormClosed += F_CertyfikatyKSEF_FormClosed;
            Load += F_CertyfikatyKSEF_Load;
            Shown += F_CertyfikatyKSEF_Shown;
            KeyDown += F_CertyfikatyKSEF_KeyDown;
            panKeys.ResumeLayout(false);
            panKeys.PerformLayout();
            panMain.ResumeLayout(false);
            panMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgMain).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingNavi).EndInit();
            bindingNavi.ResumeLayout(false);
            bindingNavi.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private Button systemFileImport;
        private Button systemThumbAssign;
        private Label lblPassword;
        private Button? fileAssign;
        private Panel panKeys;
        private Button? systemAssign;
        private Button? offlineRemove;
        private TextBox passwordText;
        private Button? loginRemove;
        private Button? thumbOfflineRemove;
        private Button? thumbLoginRemove;
        private OpenFileDialog openCertDialog;
        private OpenFileDialog openKeyDialog;
        private Button? fileThumbAssign;
        private Button systemOfflineImport;
        private Button systemLoginImport;


        #region Zmienne formularza

        private FormSettingStore _formSettings;
        private Panel panMain;
        private DataGridView dgMain;
        private BindingNavigator bindingNavi;
        private ToolStripLabel bindingNavigatorCount;
        private ToolStripButton bindingNaviMoveFirst;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripButton bindingNaviMovePrevious;
        private ToolStripTextBox bindingNaviPosition;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNaviMoveNext;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ToolStripButton btnFilter;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton bingindNaviExit;
        private ToolStripButton btnRefresh;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel lblPokaz;
        private ToolStripComboBox cbAktywni;
        private ToolStripButton tbExportCSV;
        private DataGridViewTextBoxColumn dgcLogin;
        private DataGridViewTextBoxColumn dgcNazwa;
        private DataGridViewTextBoxColumn dgcKsefLoginThumb;
        private DataGridViewTextBoxColumn dgcKSEFLoginCert;
        private DataGridViewTextBoxColumn dgcKSEFOFFlineThumb;
        private DataGridViewTextBoxColumn dgcKSEFOfflineCert;
        #endregion
    }
}
