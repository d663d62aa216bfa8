using lanroVio;

namespace GN_Admin.ImportCSV.Forms_CompatibilityDetails
{
    partial class F_CharacterLength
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
            label11 = new Label();
            DGV_missingCells = new DataGridView();
            DGV_missing_column = new DataGridViewTextBoxColumn();
            DGV_missing_row = new DataGridViewTextBoxColumn();
            MaxLength = new DataGridViewTextBoxColumn();
            CellLength = new DataGridViewTextBoxColumn();
            label2 = new Label();
            toolTip1 = new ToolTip(components);
            label1 = new Label();
            pictureBox2 = new PictureBox();
            pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)DGV_missingCells).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            SuspendLayout();
            // 
            // label11
            // 
            label11.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            label11.Location = new Point(12, 9);
            label11.Name = "label11";
            label11.Size = new Size(326, 46);
            label11.TabIndex = 11;
            label11.Text = "Eksportowana tabela: pola dłuższe od maksymalnej dozwolonej długości w tabeli docelowej";
            label11.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // DGV_missingCells
            // 
            DGV_missingCells.AllowUserToAddRows = false;
            DGV_missingCells.AllowUserToDeleteRows = false;
            DGV_missingCells.Anchor =  AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DGV_missingCells.BackgroundColor = Color.White;
            DGV_missingCells.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DGV_missingCells.Columns.AddRange(new DataGridViewColumn[] { DGV_missing_column, DGV_missing_row, MaxLength, CellLength });
            DGV_missingCells.Location = new Point(15, 58);
            DGV_missingCells.Name = "DGV_missingCells";
            DGV_missingCells.ReadOnly = true;
            DGV_missingCells.Size = new Size(506, 228);
            DGV_missingCells.TabIndex = 17;
            DGV_missingCells.CellDoubleClick += JumpToRow;
            // 
            // DGV_missing_column
            // 
            DGV_missing_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DGV_missing_column.HeaderText = "Kolumna";
            DGV_missing_column.Name = "DGV_missing_column";
            DGV_missing_column.ReadOnly = true;
            // 
            // DGV_missing_row
            // 
            DGV_missing_row.HeaderText = "Wiersz";
            DGV_missing_row.Name = "DGV_missing_row";
            DGV_missing_row.ReadOnly = true;
            // 
            // MaxLength
            // 
            MaxLength.HeaderText = "Długość";
            MaxLength.Name = "MaxLength";
            MaxLength.ReadOnly = true;
            // 
            // CellLength
            // 
            CellLength.HeaderText = "Max. długość";
            CellLength.Name = "CellLength";
            CellLength.ReadOnly = true;
            // 
            // label2
            // 
            label2.Anchor =  AnchorStyles.Bottom;
            label2.Location = new Point(174, 308);
            label2.Name = "label2";
            label2.Size = new Size(237, 26);
            label2.TabIndex = 19;
            label2.Text = "W menu edycji kolumny możesz przyciąć automatycznie wszystkie wiersze.";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            label1.Location = new Point(445, 292);
            label1.Name = "label1";
            label1.Size = new Size(45, 15);
            label1.TabIndex = 21;
            label1.Text = "Ilość: 0";
            // 
            // pictureBox2
            // 
            pictureBox2.Anchor =  AnchorStyles.Top | AnchorStyles.Right;
            pictureBox2.Image = GN_Admin.Properties.Resources.info_32px;
            pictureBox2.Location = new Point(493, 18);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(28, 22);
            pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox2.TabIndex = 20;
            pictureBox2.TabStop = false;
            toolTip1.SetToolTip(pictureBox2, "Naciśnij dwukrotnie na wybrany wiersz aby do niego skoczyć.");
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor =  AnchorStyles.Bottom;
            pictureBox1.Image = GN_Admin.Properties.Resources.info_32px;
            pictureBox1.Location = new Point(142, 308);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(26, 26);
            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.TabIndex = 18;
            pictureBox1.TabStop = false;
            // 
            // F_CharacterLength
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(539, 363);
            Controls.Add(label1);
            Controls.Add(pictureBox2);
            Controls.Add(label2);
            Controls.Add(pictureBox1);
            Controls.Add(DGV_missingCells);
            Controls.Add(label11);
            MinimumSize = new Size(555, 402);
            Name = "F_CharacterLength";
            ShowIcon = false;
            Text = "Nadmierna długość znaków";
            ((System.ComponentModel.ISupportInitialize)DGV_missingCells).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox2).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private DataGridView DGV_missingCells;
        private Label label2;
        private PictureBox pictureBox1;
        private Label label11;
        private DataGridViewTextBoxColumn DGV_missing_column;
        private DataGridViewTextBoxColumn DGV_missing_row;
        private DataGridViewTextBoxColumn MaxLength;
        private DataGridViewTextBoxColumn CellLength;
        private PictureBox pictureBox2;
        private ToolTip toolTip1;
        private Label label1;
    }
}
