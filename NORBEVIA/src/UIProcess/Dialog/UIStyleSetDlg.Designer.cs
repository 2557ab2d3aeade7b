namespace NORBEVIA.UIProcess.Dialog
{
    public partial class UIStyleSetDlg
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
            this.checkBoxLoadUIStyle = new System.Windows.Forms.CheckBox();
            this.checkBoxSetStatusBar = new System.Windows.Forms.CheckBox();
            this.checkBoxSetPanel = new System.Windows.Forms.CheckBox();
            this.checkBoxSetTreeViewPreMenu = new System.Windows.Forms.CheckBox();
            this.checkBoxSetTreeViewFloor = new System.Windows.Forms.CheckBox();
            this.checkBoxSetTreeViewDrawing = new System.Windows.Forms.CheckBox();
            this.checkBoxSetTreeViewUserDrawing = new System.Windows.Forms.CheckBox();
            this.checkBoxSetTreeViewSection = new System.Windows.Forms.CheckBox();
            this.checkBoxSetMdiTab = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBoxLoadUIStyle
            // 
            this.checkBoxLoadUIStyle.AutoSize = true;
            this.checkBoxLoadUIStyle.Checked = true;
            this.checkBoxLoadUIStyle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLoadUIStyle.Location = new System.Drawing.Point(23, 22);
            this.checkBoxLoadUIStyle.Name = "checkBoxLoadUIStyle";
            this.checkBoxLoadUIStyle.Size = new System.Drawing.Size(99, 16);
            this.checkBoxLoadUIStyle.TabIndex = 0;
            this.checkBoxLoadUIStyle.Text = "Load UI Style";
            this.checkBoxLoadUIStyle.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetStatusBar
            // 
            this.checkBoxSetStatusBar.AutoSize = true;
            this.checkBoxSetStatusBar.Checked = true;
            this.checkBoxSetStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetStatusBar.Location = new System.Drawing.Point(23, 44);
            this.checkBoxSetStatusBar.Name = "checkBoxSetStatusBar";
            this.checkBoxSetStatusBar.Size = new System.Drawing.Size(104, 16);
            this.checkBoxSetStatusBar.TabIndex = 0;
            this.checkBoxSetStatusBar.Text = "Set Status Bar";
            this.checkBoxSetStatusBar.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetPanel
            // 
            this.checkBoxSetPanel.AutoSize = true;
            this.checkBoxSetPanel.Checked = true;
            this.checkBoxSetPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetPanel.Location = new System.Drawing.Point(23, 66);
            this.checkBoxSetPanel.Name = "checkBoxSetPanel";
            this.checkBoxSetPanel.Size = new System.Drawing.Size(78, 16);
            this.checkBoxSetPanel.TabIndex = 0;
            this.checkBoxSetPanel.Text = "Set Panel";
            this.checkBoxSetPanel.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetTreeViewPreMenu
            // 
            this.checkBoxSetTreeViewPreMenu.AutoSize = true;
            this.checkBoxSetTreeViewPreMenu.Checked = true;
            this.checkBoxSetTreeViewPreMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetTreeViewPreMenu.Location = new System.Drawing.Point(23, 88);
            this.checkBoxSetTreeViewPreMenu.Name = "checkBoxSetTreeViewPreMenu";
            this.checkBoxSetTreeViewPreMenu.Size = new System.Drawing.Size(165, 16);
            this.checkBoxSetTreeViewPreMenu.TabIndex = 0;
            this.checkBoxSetTreeViewPreMenu.Text = "Set TreeView - PreMenu";
            this.checkBoxSetTreeViewPreMenu.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetTreeViewFloor
            // 
            this.checkBoxSetTreeViewFloor.AutoSize = true;
            this.checkBoxSetTreeViewFloor.Checked = true;
            this.checkBoxSetTreeViewFloor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetTreeViewFloor.Location = new System.Drawing.Point(23, 110);
            this.checkBoxSetTreeViewFloor.Name = "checkBoxSetTreeViewFloor";
            this.checkBoxSetTreeViewFloor.Size = new System.Drawing.Size(142, 16);
            this.checkBoxSetTreeViewFloor.TabIndex = 0;
            this.checkBoxSetTreeViewFloor.Text = "Set TreeView - Floor";
            this.checkBoxSetTreeViewFloor.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetTreeViewDrawing
            // 
            this.checkBoxSetTreeViewDrawing.AutoSize = true;
            this.checkBoxSetTreeViewDrawing.Checked = true;
            this.checkBoxSetTreeViewDrawing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetTreeViewDrawing.Location = new System.Drawing.Point(23, 132);
            this.checkBoxSetTreeViewDrawing.Name = "checkBoxSetTreeViewDrawing";
            this.checkBoxSetTreeViewDrawing.Size = new System.Drawing.Size(167, 16);
            this.checkBoxSetTreeViewDrawing.TabIndex = 0;
            this.checkBoxSetTreeViewDrawing.Text = "Set TreeView - Drawings";
            this.checkBoxSetTreeViewDrawing.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetTreeViewUserDrawing
            // 
            this.checkBoxSetTreeViewUserDrawing.AutoSize = true;
            this.checkBoxSetTreeViewUserDrawing.Checked = true;
            this.checkBoxSetTreeViewUserDrawing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetTreeViewUserDrawing.Location = new System.Drawing.Point(23, 154);
            this.checkBoxSetTreeViewUserDrawing.Name = "checkBoxSetTreeViewUserDrawing";
            this.checkBoxSetTreeViewUserDrawing.Size = new System.Drawing.Size(197, 16);
            this.checkBoxSetTreeViewUserDrawing.TabIndex = 0;
            this.checkBoxSetTreeViewUserDrawing.Text = "Set TreeView - User Drawings";
            this.checkBoxSetTreeViewUserDrawing.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetTreeViewSection
            // 
            this.checkBoxSetTreeViewSection.AutoSize = true;
            this.checkBoxSetTreeViewSection.Checked = true;
            this.checkBoxSetTreeViewSection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetTreeViewSection.Location = new System.Drawing.Point(23, 176);
            this.checkBoxSetTreeViewSection.Name = "checkBoxSetTreeViewSection";
            this.checkBoxSetTreeViewSection.Size = new System.Drawing.Size(156, 16);
            this.checkBoxSetTreeViewSection.TabIndex = 0;
            this.checkBoxSetTreeViewSection.Text = "Set TreeView - Section";
            this.checkBoxSetTreeViewSection.UseVisualStyleBackColor = true;
            // 
            // checkBoxSetMdiTab
            // 
            this.checkBoxSetMdiTab.AutoSize = true;
            this.checkBoxSetMdiTab.Checked = true;
            this.checkBoxSetMdiTab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSetMdiTab.Location = new System.Drawing.Point(23, 198);
            this.checkBoxSetMdiTab.Name = "checkBoxSetMdiTab";
            this.checkBoxSetMdiTab.Size = new System.Drawing.Size(94, 16);
            this.checkBoxSetMdiTab.TabIndex = 0;
            this.checkBoxSetMdiTab.Text = "Set MDI Tab";
            this.checkBoxSetMdiTab.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(86, 236);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(111, 26);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "Ok";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // UIStyleSetDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(282, 274);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkBoxSetMdiTab);
            this.Controls.Add(this.checkBoxSetTreeViewSection);
            this.Controls.Add(this.checkBoxSetTreeViewUserDrawing);
            this.Controls.Add(this.checkBoxSetTreeViewDrawing);
            this.Controls.Add(this.checkBoxSetTreeViewFloor);
            this.Controls.Add(this.checkBoxSetTreeViewPreMenu);
            this.Controls.Add(this.checkBoxSetPanel);
            this.Controls.Add(this.checkBoxSetStatusBar);
            this.Controls.Add(this.checkBoxLoadUIStyle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UIStyleSetDlg";
            this.Text = "Set UI Style";
            this.Load += new System.EventHandler(this.UIStyleSetDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.CheckBox checkBoxLoadUIStyle;
        private System.Windows.Forms.CheckBox checkBoxSetStatusBar;
        private System.Windows.Forms.CheckBox checkBoxSetPanel;
        private System.Windows.Forms.CheckBox checkBoxSetTreeViewPreMenu;
        private System.Windows.Forms.CheckBox checkBoxSetTreeViewFloor;
        private System.Windows.Forms.CheckBox checkBoxSetTreeViewDrawing;
        private System.Windows.Forms.CheckBox checkBoxSetTreeViewUserDrawing;
        private System.Windows.Forms.CheckBox checkBoxSetTreeViewSection;
        private System.Windows.Forms.CheckBox checkBoxSetMdiTab;
        private System.Windows.Forms.Button buttonOk;
    }
}
