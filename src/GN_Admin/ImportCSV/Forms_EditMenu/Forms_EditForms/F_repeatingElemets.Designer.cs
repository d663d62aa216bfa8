namespace GN_Admin.ImportCSV.Forms_EditMenu.Forms_EditForms
{
    partial class F_repeatingElemets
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
            DGV_repeatingCells = new DataGridView();
            DGV_missing_row = new DataGridViewTextBoxColumn();
            DGV_missing_column = new DataGridViewTextBoxColumn();
            label1 = new Label();
            ((System.ComponentModel.ISupportInitialize)DGV_repeatingCells).BeginInit();
            SuspendLayout();
            // 
            // DGV_repeatingCells
            // 
            DGV_repeatingCells.AllowUserToAddRows = false;
            DGV_repeatingCells.Anchor =  AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            DGV_repeatingCells.BackgroundColor = Color.White;
            DGV_repeatingCells.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DGV_repeatingCells.Columns.AddRange(new DataGridViewColumn[] { DGV_missing_row, DGV_missing_column });
            DGV_repeatingCells.Location = new Point(12, 60);
            DGV_repeatingCells.Name = "DGV_repeatingCells";
            DGV_repeatingCells.Size = new Size(472, 215);
            DGV_repeatingCells.TabIndex = 17;
            // 
            // DGV_missing_row
            // 
            DGV_missing_row.HeaderText = "Wiersz";
            DGV_missing_row.Name = "DGV_missing_row";
            DGV_missing_row.ReadOnly = true;
            DGV_missing_row.Width = 120;
            // 
            // DGV_missing_column
            // 
            DGV_missing_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DGV_missing_column.HeaderText = "Dane";
            DGV_missing_column.Name = "DGV_missing_column";
            DGV_missing_column.ReadOnly = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            label1.Location = new Point(12, 14);
            label1.Name = "label1";
            label1.Size = new Size(393, 32);
            label1.TabIndex = 18;
            label1.Text = "Znalezione wiersze których zawartość powtarza się w kolumnie w \r\nbazie danych:";
            // 
            // F_repeatingElemets
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(496, 287);
            Controls.Add(label1);
            Controls.Add(DGV_repeatingCells);
            MinimumSize = new Size(512, 326);
            Name = "F_repeatingElemets";
            ShowIcon = false;
            Text = "Powtarzające elementy";
            ((System.ComponentModel.ISupportInitialize)DGV_repeatingCells).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        public DataGridView DGV_repeatingCells;
        private Label label1;
        private DataGridViewTextBoxColumn DGV_missing_row;
        private DataGridViewTextBoxColumn DGV_missing_column;
    }
}
