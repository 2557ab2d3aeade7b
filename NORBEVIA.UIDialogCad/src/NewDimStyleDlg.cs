/*
 * Names a new dimension style. The owner first passes in the selected style, the draw scale and
 * the UI manager through the setters. On load, the read-only start box shows the base style and
 * the name box proposes "copy of" plus that name. Continue requires a non-empty name that no
 * existing style has. It copies the base style, or adds a fresh one when the base is not found,
 * closes itself and opens CadDimStyleDlg in mode "N" with this dialog's owner.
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
	/// "New" of the dimension style manager: names a new dimension style that starts as a copy of
	/// the style selected in the manager, then opens CadDimStyleDlg on it in mode "N" (so Cancel
	/// there deletes it again). The owner must be the DimStyleManagerDlg.
	/// </summary>
	public class NewDimStyleDlg : AbstractDialog
	{
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.TextBox txtStart;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;

		VCadDrawTool DrawArea;
		string style = string.Empty;
		double dScale = 1.0;
		IUIManager _UIMgr;

		public String selStyle { set { style = value; } }
		public double drawScale { set { dScale = value; } }
		public IUIManager _UIManager { set { _UIMgr = value; } }

		public NewDimStyleDlg()
		{
			InitializeComponent();
			TranslatedStrings();
			UIStyle.INSTANCE.SetFormControls(this);
		}

		public NewDimStyleDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		private void InitializeComponent()
		{
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblName = new System.Windows.Forms.Label();
			this.txtStart = new System.Windows.Forms.TextBox();
			this.lblStart = new System.Windows.Forms.Label();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.lblName.Location = new System.Drawing.Point(15, 18);
			this.lblName.Size = new System.Drawing.Size(100, 18);
			this.lblName.Text = "New Style Name :";
			this.txtName.Location = new System.Drawing.Point(120, 15);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(170, 19);
			this.txtName.TabIndex = 0;
			this.lblStart.Location = new System.Drawing.Point(15, 45);
			this.lblStart.Size = new System.Drawing.Size(100, 18);
			this.lblStart.Text = "Start With :";
			this.txtStart.Location = new System.Drawing.Point(120, 42);
			this.txtStart.Name = "txtStart";
			this.txtStart.ReadOnly = true;
			this.txtStart.Size = new System.Drawing.Size(170, 19);
			this.uiButtonOk.Location = new System.Drawing.Point(115, 75);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.TabIndex = 1;
			this.uiButtonOk.Text = "Continue";
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
			this.uiButtonCancel.Location = new System.Drawing.Point(210, 75);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.TabIndex = 2;
			this.uiButtonCancel.Text = "Cancel";
			this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
			this.ClientSize = new System.Drawing.Size(305, 111);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.lblStart);
			this.Controls.Add(this.txtStart);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.AcceptButton = this.uiButtonOk;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "NewDimStyleDlg";
			this.ShowInTaskbar = false;
			this.Text = "Create New Dimension Style";
			this.Load += new System.EventHandler(this.NewDimStyleDlg_Load);
			this.ResumeLayout(false);
		}

		private void TranslatedStrings()
		{
			this.Text = TC._K("NEWDIMSTYLE");
			lblName.Text = TC._K("STYLENAME");
			uiButtonOk.Text = TC._K("CONTINUE");
			uiButtonCancel.Text = TC._K("CANCEL");
		}

		private void NewDimStyleDlg_Load(object sender, EventArgs e)
		{
			txtStart.Text = style;
			txtName.Text = TC._K("COPYOF") + " " + style;
			txtName.SelectAll();
		}

		private void uiButtonOk_Click(object sender, EventArgs e)
		{
			string name = txtName.Text.Trim();
			vdDimstyles styles = DrawArea.VirtualVdraw.ActiveDocument.DimStyles;
			// An empty name leaves the dialog open without a message.
			if (name.Length == 0) return;
			if (styles.FindName(name) != null)
			{
				MessageBoxEx.Show(TC._K("ERROR_EXISTNAME"), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			vdDimstyle baseStyle = styles.FindName(style);
			// A copy is not in the collection until AddItem, while styles.Add already inserts the
			// fresh style.
			vdDimstyle newStyle = baseStyle != null ? (vdDimstyle)baseStyle.Copy() : styles.Add(name);
			newStyle.StyleName = name;
			if (baseStyle != null) styles.AddItem(newStyle);

			// The owner is read before Close so the style dialog can be parented to the manager.
			Form manager = this.Owner;
			Close();

			CadDimStyleDlg dimDlg = new CadDimStyleDlg(DrawArea);
			dimDlg.selStyle = name;
			dimDlg.mod = "N";
			dimDlg.Owner = manager;
			dimDlg.Initialize(_UIMgr.DialogMgr, dimDlg.Name, false);
			dimDlg.drawScale = dScale;
			dimDlg.Show();
		}

		private void uiButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
