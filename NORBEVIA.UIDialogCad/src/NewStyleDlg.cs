/*
 * Prompts for a text style name, then either renames the active text style or adds a new style
 * copied from it, and makes that name active. The mode field, set through mod before the dialog is
 * shown, picks rename ("R") or add (any other value). Load sets the title and the starting text
 * from the mode, and OK checks the name and applies it. An empty or already existing name leaves
 * the dialog open. Load and OK reach the document through DrawArea, so the constructor that takes
 * a draw tool must be used.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using DrawLib;

using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Name prompt of the text style dialog. Mode "N" adds a text style of the typed name, copied
	/// from the active one, and makes it active; mode "R" renames the active text style.
	/// </summary>
	public class NewStyleDlg : AbstractDialog
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;

		VCadDrawTool DrawArea;
		string mode = "N";

		public String mod { set { mode = value; } }

		public NewStyleDlg()
		{
			InitializeComponent();
			TranslatedStrings();
			UIStyle.INSTANCE.SetFormControls(this);
		}

		public NewStyleDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		private void InitializeComponent()
		{
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.lblName.Location = new System.Drawing.Point(15, 18);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(81, 18);
			this.lblName.Text = "Style Name :";
			this.txtName.Location = new System.Drawing.Point(108, 15);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(180, 19);
			this.txtName.TabIndex = 0;
			this.uiButtonOk.Location = new System.Drawing.Point(110, 45);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.TabIndex = 1;
			this.uiButtonOk.Text = "OK";
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
			this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCancel.Location = new System.Drawing.Point(205, 45);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.TabIndex = 2;
			this.uiButtonCancel.Text = "Cancel";
			this.ClientSize = new System.Drawing.Size(300, 81);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.AcceptButton = this.uiButtonOk;
			this.CancelButton = this.uiButtonCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NewStyleDlg";
			this.ShowInTaskbar = false;
			this.Text = "New Text Style";
			this.Load += new System.EventHandler(this.NewStyleDlg_Load);
			this.ResumeLayout(false);
		}

		private void TranslatedStrings()
		{
			lblName.Text = TC._K("STYLENAME");
			uiButtonOk.Text = TC._K("OK");
			uiButtonCancel.Text = TC._K("CANCEL");
		}

		private void NewStyleDlg_Load(object sender, EventArgs e)
		{
			string active = DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle;
			this.Text = TC._K(mode == "R" ? "RENAMETEXTSTYLE" : "NEWTEXTSTYLE");
			// Rename starts with the current name selected, so typing replaces it; add starts with
			// an empty box.
			txtName.Text = mode == "R" ? active : string.Empty;
			txtName.SelectAll();
		}

		private void uiButtonOk_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			vdTextstyles styles = DrawArea.VirtualVdraw.ActiveDocument.TextStyles;
			// A name of only spaces trims to empty and is ignored, without a message.
			if (name.Length == 0) return;
			if (styles.FindName(name) != null)
			{
				MessageBoxEx.Show(TC._K("ERROR_EXISTNAME"), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			vdTextstyle active = styles.FindName(DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle);
			if (mode == "R")
			{
				active.StyleName = name;
				active.Update();
			}
			else
			{
				vdTextstyle style = styles.Add(name);
				// Without an active style, the new style keeps whatever values Add gave it.
				if (active != null)
				{
					style.FontFile = active.FontFile;
					style.BigFontFile = active.BigFontFile;
					style.Height = active.Height;
					style.WidthFactor = active.WidthFactor;
					style.Extra = active.Extra;
					style.Update();
				}
			}
			// In both modes the typed name becomes the active style, which keeps the active name
			// pointing at the style after a rename.
			DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle = name;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
