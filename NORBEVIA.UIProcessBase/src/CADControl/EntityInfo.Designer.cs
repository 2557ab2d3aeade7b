using System;
namespace NORBEVIA.UIProcess.Base.CADControl
{
	partial class EntityInfo
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose( );
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.comboBoxLW = new System.Windows.Forms.ComboBox();
			this.comboBoxLT = new System.Windows.Forms.ComboBox();
			this.comboBoxColor = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.comboBoxLW);
			this.panel1.Controls.Add(this.comboBoxLT);
			this.panel1.Controls.Add(this.comboBoxColor);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(456, 22);
			this.panel1.TabIndex = 0;
			// 
			// comboBoxLW
			// 
			this.comboBoxLW.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxLW.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLW.Enabled = false;
			this.comboBoxLW.FormattingEnabled = true;
			this.comboBoxLW.Location = new System.Drawing.Point(304, 0);
			this.comboBoxLW.Name = "comboBoxLW";
			this.comboBoxLW.Size = new System.Drawing.Size(150, 22);
			this.comboBoxLW.TabIndex = 2;
			this.comboBoxLW.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxLW_DrawItem);
			this.comboBoxLW.SelectedIndexChanged += new System.EventHandler(this.comboBoxLW_SelectedIndexChanged);
			// 
			// comboBoxLT
			// 
			this.comboBoxLT.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxLT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLT.Enabled = false;
			this.comboBoxLT.FormattingEnabled = true;
			this.comboBoxLT.Location = new System.Drawing.Point(152, 0);
			this.comboBoxLT.Name = "comboBoxLT";
			this.comboBoxLT.Size = new System.Drawing.Size(150, 22);
			this.comboBoxLT.TabIndex = 1;
			this.comboBoxLT.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxLT_DrawItem);
			this.comboBoxLT.SelectedIndexChanged += new System.EventHandler(this.comboBoxLT_SelectedIndexChanged);
			// 
			// comboBoxColor
			// 
			this.comboBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxColor.Enabled = false;
			this.comboBoxColor.FormattingEnabled = true;
			this.comboBoxColor.Location = new System.Drawing.Point(0, 0);
			this.comboBoxColor.Name = "comboBoxColor";
			this.comboBoxColor.Size = new System.Drawing.Size(150, 22);
			this.comboBoxColor.TabIndex = 0;
			this.comboBoxColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxColor_DrawItem);
			this.comboBoxColor.SelectedIndexChanged += new System.EventHandler(this.comboBoxColor_SelectedIndexChanged);
			// 
			// EntityInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Name = "EntityInfo";
			this.Size = new System.Drawing.Size(456, 22);
			this.SizeChanged += new System.EventHandler(this.EntityInfo_SizeChanged);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox comboBoxLW;
		private System.Windows.Forms.ComboBox comboBoxLT;
		private System.Windows.Forms.ComboBox comboBoxColor;

	}
}
