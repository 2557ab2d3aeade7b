/*
 * Shows a modal form that lists the drawing's block names and reads an insertion point, one
 * uniform scale and a rotation in degrees; OK inserts the chosen block through DrawArea. The load
 * handler fills the list from DrawArea.GetBlocks. The OK handler checks every field, inserts and
 * redraws, then sets the public fields that the caller reads after the form closes.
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
	/// "Attach" of the xref manager: inserts one of the drawing's blocks (the reference file added
	/// as a block) at the typed point, scale and rotation. isOK tells the manager whether it was
	/// inserted; with "Specify on-screen" (isUser) the XREF command then places XrefBlock by the
	/// cursor (point, scale, rotation).
	/// </summary>
	public class AttachXrefDlg : AbstractDialog
	{
		private System.Windows.Forms.ComboBox cboName;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblPoint;
		private System.Windows.Forms.TextBox txtX;
		private System.Windows.Forms.TextBox txtY;
		private System.Windows.Forms.Label lblScale;
		private System.Windows.Forms.TextBox txtScale;
		private System.Windows.Forms.Label lblRotation;
		private System.Windows.Forms.TextBox txtRotation;
		private System.Windows.Forms.CheckBox chkOnScreen;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;

		/// <summary>
		/// Must be set through the second constructor before the form loads, because the load and
		/// OK handlers both call it.
		/// </summary>
		VCadDrawTool DrawArea;
		public bool isOK = false;
		public bool isUser = false;
		public vdInsert XrefBlock;

		public AttachXrefDlg()
		{
			InitializeComponent();
			UIStyle.INSTANCE.SetFormControls(this);
		}

		public AttachXrefDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		private void InitializeComponent()
		{
			this.cboName = new System.Windows.Forms.ComboBox();
			this.lblName = new System.Windows.Forms.Label();
			this.lblPoint = new System.Windows.Forms.Label();
			this.txtX = new System.Windows.Forms.TextBox();
			this.txtY = new System.Windows.Forms.TextBox();
			this.lblScale = new System.Windows.Forms.Label();
			this.txtScale = new System.Windows.Forms.TextBox();
			this.lblRotation = new System.Windows.Forms.Label();
			this.txtRotation = new System.Windows.Forms.TextBox();
			this.chkOnScreen = new System.Windows.Forms.CheckBox();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Size = new System.Drawing.Size(90, 18);
			this.lblName.Text = "Name :";
			this.cboName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboName.Location = new System.Drawing.Point(105, 12);
			this.cboName.Name = "cboName";
			this.cboName.Size = new System.Drawing.Size(200, 20);
			this.lblPoint.Location = new System.Drawing.Point(12, 45);
			this.lblPoint.Size = new System.Drawing.Size(90, 18);
			this.lblPoint.Text = "Insertion X, Y :";
			this.txtX.Location = new System.Drawing.Point(105, 42);
			this.txtX.Name = "txtX";
			this.txtX.Size = new System.Drawing.Size(95, 19);
			this.txtX.Text = "0";
			this.txtY.Location = new System.Drawing.Point(210, 42);
			this.txtY.Name = "txtY";
			this.txtY.Size = new System.Drawing.Size(95, 19);
			this.txtY.Text = "0";
			this.lblScale.Location = new System.Drawing.Point(12, 72);
			this.lblScale.Size = new System.Drawing.Size(90, 18);
			this.lblScale.Text = "Scale :";
			this.txtScale.Location = new System.Drawing.Point(105, 69);
			this.txtScale.Name = "txtScale";
			this.txtScale.Size = new System.Drawing.Size(95, 19);
			this.txtScale.Text = "1";
			this.lblRotation.Location = new System.Drawing.Point(12, 99);
			this.lblRotation.Size = new System.Drawing.Size(90, 18);
			this.lblRotation.Text = "Rotation :";
			this.txtRotation.Location = new System.Drawing.Point(105, 96);
			this.txtRotation.Name = "txtRotation";
			this.txtRotation.Size = new System.Drawing.Size(95, 19);
			this.txtRotation.Text = "0";
			this.chkOnScreen.Location = new System.Drawing.Point(210, 96);
			this.chkOnScreen.Name = "chkOnScreen";
			this.chkOnScreen.Size = new System.Drawing.Size(110, 20);
			this.chkOnScreen.Text = "On-screen";
			this.uiButtonOk.Location = new System.Drawing.Point(130, 130);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.Text = "OK";
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
			this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCancel.Location = new System.Drawing.Point(225, 130);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.Text = "Cancel";
			this.ClientSize = new System.Drawing.Size(320, 166);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblName, this.cboName, this.lblPoint, this.txtX, this.txtY,
				this.lblScale, this.txtScale, this.lblRotation, this.txtRotation, this.chkOnScreen, this.uiButtonOk, this.uiButtonCancel });
			this.CancelButton = this.uiButtonCancel;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "AttachXrefDlg";
			this.ShowInTaskbar = false;
			this.Text = "External Reference";
			this.Load += new System.EventHandler(this.AttachXrefDlg_Load);
			this.ResumeLayout(false);
		}

		private void AttachXrefDlg_Load(object sender, EventArgs e)
		{
			foreach (vdBlock block in DrawArea.GetBlocks())
			{
				cboName.Items.Add(block.Name);
			}
			// Preselects the last block listed, so with blocks A, B and C the box shows C. With no
			// blocks nothing is selected, and OK then reports invalid input.
			if (cboName.Items.Count > 0) cboName.SelectedIndex = cboName.Items.Count - 1;
		}

		private void uiButtonOk_Click(object sender, EventArgs e)
		{
			double x, y, scale, rotation;
			// An unselected name or any text that does not parse stops here with an error box and
			// leaves the form open.
			if (cboName.SelectedIndex < 0
				|| !double.TryParse(txtX.Text, out x) || !double.TryParse(txtY.Text, out y)
				|| !double.TryParse(txtScale.Text, out scale) || !double.TryParse(txtRotation.Text, out rotation))
			{
				MessageBoxEx.Show(TC._K("INVALID_INPUT"), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Z is fixed at 0, and the one scale goes to both axes. Degrees become radians, so 90
			// gives about 1.5708.
			XrefBlock = DrawArea.InsertBlock(x, y, 0.0, (string)cboName.SelectedItem, scale, scale, rotation * Math.PI / 180.0);
			DrawArea.Redraw();
			// Both flags are set only after an insert, so a cancelled form leaves them false.
			isUser = chkOnScreen.Checked;
			isOK = true;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
