namespace GN_Admin.ImportCSV.Forms_EditMenu.Forms_EditForms
{
    partial class F_edit_NewName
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
            label1 = new Label();
            label2 = new Label();
            TB_newName = new TextBox();
            BT_save = new Button();
            BT_cancel = new Button();
            TB_oldName = new TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            label1.Location = new Point(28, 29);
            label1.Name = "label1";
            label1.Size = new Size(114, 16);
            label1.TabIndex = 0;
            label1.Text = "Oryginalna nazwa";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            label2.Location = new Point(62, 64);
            label2.Name = "label2";
            label2.Size = new Size(84, 16);
            label2.TabIndex = 1;
            label2.Text = "Nowa nazwa";
            // 
            // TB_newName
            // 
            TB_newName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            TB_newName.Location = new Point(149, 58);
            TB_newName.Name = "TB_newName";
            TB_newName.Size = new Size(100, 22);
            TB_newName.TabIndex = 3;
            // 
            // BT_save
            // 
            BT_save.Location = new Point(67, 95);
            BT_save.Name = "BT_save";
            BT_save.Size = new Size(75, 23);
            BT_save.TabIndex = 4;
            BT_save.Text = "Ok";
            BT_save.UseVisualStyleBackColor = true;
            BT_save.Click += Save;
            // 
            // BT_cancel
            // 
            BT_cancel.Location = new Point(149, 95);
            BT_cancel.Name = "BT_cancel";
            BT_cancel.Size = new Size(75, 23);
            BT_cancel.TabIndex = 5;
            BT_cancel.Text = "Anuluj";
            BT_cancel.UseVisualStyleBackColor = true;
            BT_cancel.Click += Cancel;
            // 
            // TB_oldName
            // 
            TB_oldName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 238);
            TB_oldName.Location = new Point(149, 26);
            TB_oldName.Name = "TB_oldName";
            TB_oldName.ReadOnly = true;
            TB_oldName.Size = new Size(100, 22);
            TB_oldName.TabIndex = 2;
            // 
            // F_edit_NewName
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(293, 137);
            Controls.Add(BT_cancel);
            Controls.Add(BT_save);
            Controls.Add(TB_newName);
            Controls.Add(TB_oldName);
            Controls.Add(label2);
            Controls.Add(label1);
            MaximumSize = new Size(309, 176);
            MinimumSize = new Size(309, 176);
            Name = "F_edit_NewName";
            ShowIcon = false;
            Text = "F_edit_NewName";
            Load += Form_OnLoad;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label label1;
        private Label label2;
        private TextBox TB_newName;
        private Button BT_save;
        private Button BT_cancel;
        public TextBox TB_oldName;
    }
}
