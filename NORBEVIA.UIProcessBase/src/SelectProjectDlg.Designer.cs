namespace NORBEVIA.UIProcess.Base
{
    partial class SelectProjectDlg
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
            this.chkOptionCAD = new System.Windows.Forms.CheckBox();
            this.updateBtn = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkOptionSteel = new System.Windows.Forms.CheckBox();
            this.txtOptionSteel = new System.Windows.Forms.TextBox();
            this.chkOptionRC = new System.Windows.Forms.CheckBox();
            this.txtOptionRC = new System.Windows.Forms.TextBox();
            this.txtOptionCAD = new System.Windows.Forms.TextBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.comboBoxSelProject = new System.Windows.Forms.ComboBox();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkOptionCAD
            // 
            this.chkOptionCAD.AutoSize = true;
            this.chkOptionCAD.Location = new System.Drawing.Point(69, 26);
            this.chkOptionCAD.Name = "chkOptionCAD";
            this.chkOptionCAD.Size = new System.Drawing.Size(47, 16);
            this.chkOptionCAD.TabIndex = 1;
            this.chkOptionCAD.Text = "Cad";
            this.chkOptionCAD.UseVisualStyleBackColor = true;
            // 
            // updateBtn
            // 
            this.updateBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.updateBtn.Location = new System.Drawing.Point(7, 193);
            this.updateBtn.Name = "updateBtn";
            this.updateBtn.Size = new System.Drawing.Size(75, 23);
            this.updateBtn.TabIndex = 3;
            this.updateBtn.Text = "Update";
            this.updateBtn.Click += new System.EventHandler(this.updateBtn_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.chkOptionSteel);
            this.groupBox4.Controls.Add(this.txtOptionSteel);
            this.groupBox4.Controls.Add(this.chkOptionRC);
            this.groupBox4.Controls.Add(this.txtOptionRC);
            this.groupBox4.Controls.Add(this.chkOptionCAD);
            this.groupBox4.Controls.Add(this.txtOptionCAD);
            this.groupBox4.Location = new System.Drawing.Point(7, 81);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(344, 95);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Options";
            // 
            // chkOptionSteel
            // 
            this.chkOptionSteel.AutoSize = true;
            this.chkOptionSteel.Location = new System.Drawing.Point(69, 60);
            this.chkOptionSteel.Name = "chkOptionSteel";
            this.chkOptionSteel.Size = new System.Drawing.Size(52, 16);
            this.chkOptionSteel.TabIndex = 5;
            this.chkOptionSteel.Text = "Steel";
            this.chkOptionSteel.UseVisualStyleBackColor = true;
            // 
            // txtOptionSteel
            // 
            this.txtOptionSteel.Location = new System.Drawing.Point(15, 58);
            this.txtOptionSteel.Name = "txtOptionSteel";
            this.txtOptionSteel.Size = new System.Drawing.Size(48, 21);
            this.txtOptionSteel.TabIndex = 4;
            this.txtOptionSteel.Text = "-/-";
            this.txtOptionSteel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chkOptionRC
            // 
            this.chkOptionRC.AutoSize = true;
            this.chkOptionRC.Location = new System.Drawing.Point(235, 26);
            this.chkOptionRC.Name = "chkOptionRC";
            this.chkOptionRC.Size = new System.Drawing.Size(41, 16);
            this.chkOptionRC.TabIndex = 3;
            this.chkOptionRC.Text = "RC";
            this.chkOptionRC.UseVisualStyleBackColor = true;
            // 
            // txtOptionRC
            // 
            this.txtOptionRC.Location = new System.Drawing.Point(181, 24);
            this.txtOptionRC.Name = "txtOptionRC";
            this.txtOptionRC.Size = new System.Drawing.Size(48, 21);
            this.txtOptionRC.TabIndex = 2;
            this.txtOptionRC.Text = "-/-";
            this.txtOptionRC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtOptionCAD
            // 
            this.txtOptionCAD.Location = new System.Drawing.Point(15, 24);
            this.txtOptionCAD.Name = "txtOptionCAD";
            this.txtOptionCAD.Size = new System.Drawing.Size(48, 21);
            this.txtOptionCAD.TabIndex = 0;
            this.txtOptionCAD.Text = "-/-";
            this.txtOptionCAD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.richTextBox1.Location = new System.Drawing.Point(7, 11);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(344, 23);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "You can select your desired program options.";
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(271, 193);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(188, 193);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 4;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // comboBoxSelProject
            // 
            this.comboBoxSelProject.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelProject.FormattingEnabled = true;
            this.comboBoxSelProject.Location = new System.Drawing.Point(7, 43);
            this.comboBoxSelProject.MaxDropDownItems = 100;
            this.comboBoxSelProject.Name = "comboBoxSelProject";
            this.comboBoxSelProject.Size = new System.Drawing.Size(344, 20);
            this.comboBoxSelProject.TabIndex = 1;
            this.comboBoxSelProject.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelProject_SelectedIndexChanged);
            // 
            // SelectProjectDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(358, 227);
            this.Controls.Add(this.updateBtn);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.comboBoxSelProject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProjectDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Program Licensing Configuration";
            this.Load += new System.EventHandler(this.SelectProjectDlg_Load);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkOptionCAD;
        private System.Windows.Forms.Button updateBtn;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtOptionCAD;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ComboBox comboBoxSelProject;
        private System.Windows.Forms.CheckBox chkOptionSteel;
        private System.Windows.Forms.TextBox txtOptionSteel;
        private System.Windows.Forms.CheckBox chkOptionRC;
        private System.Windows.Forms.TextBox txtOptionRC;
    }
}
