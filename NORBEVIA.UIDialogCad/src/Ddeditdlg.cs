/*
 * Lets the user change the string of one drawn text entity in a small dialog. Load and both commit
 * paths use the entity and draw area, which only the second constructor sets. Load copies the
 * entity's current string into the box. OK or Return writes the box back, updates and invalidates
 * the entity, redraws the area and closes. Cancel or Escape closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using VDrawI5;
using DrawLib;

using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UIProcess.Dialog {
	public class DdeditDlg : AbstractDialog {
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label lblText;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;
	
		vdText objText;
		VCadDrawTool DrawArea;

		public DdeditDlg() {
			InitializeComponent();
			TranslatedStrings();
			SetStyleAll();
		}

		/// <summary>
		/// Chains to the parameterless constructor, so the controls are built, translated and
		/// styled before the entity and draw area are stored.
		/// </summary>
		public DdeditDlg(  VCadDrawTool DrawArea, vdText TextObj ): this() {
			this.DrawArea = DrawArea;
			objText = TextObj;
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent() {
			this.txtText = new System.Windows.Forms.TextBox();
			this.lblText = new System.Windows.Forms.Label();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.SuspendLayout();
		
			// 
			// txtText
			// 
			this.txtText.Location = new System.Drawing.Point(108, 15);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(258, 19);
			this.txtText.TabIndex = 0;
			this.txtText.Text = "";
			this.txtText.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyDown);
		
			this.lblText.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblText.Location = new System.Drawing.Point(15, 18);
			this.lblText.Name = "lblText";
			this.lblText.Size = new System.Drawing.Size(81, 18);
			this.lblText.TabIndex = 1;
			this.lblText.Text = "Text :";

			// 
			// ButtonOk
			// 
			this.uiButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonOk.Location = new System.Drawing.Point(93, 45);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.TabIndex = 10;
			this.uiButtonOk.Text = "OK";
			this.uiButtonOk.UseThemes = false;
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);

			// 
			// ButtonCancel
			// 
			this.uiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCancel.Location = new System.Drawing.Point(195, 44);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.TabIndex = 9;
			this.uiButtonCancel.Text = "Cancel";
			this.uiButtonCancel.UseThemes = false;
			this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);

			// 
			// DdeditDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(381, 81);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.Controls.Add(this.lblText);
			this.Controls.Add(this.txtText);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "DdeditDlg";
			this.ShowInTaskbar = false;
			this.Text = "Edit Text";
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DdeditDlg_KeyDown);
			this.Load += new System.EventHandler(this.DdeditDlg_Load);

			this.ResumeLayout(false);
		}
		#endregion

		private void SetStyleAll() {
			UIStyle.INSTANCE.SetFormControls( this );
		}

		private void TranslatedStrings(){
			this.Text = TC._K ("EDITTEXT");
			lblText.Text = TC._K ("TEXT");
			uiButtonOk.Text = TC._K ("OK");
			uiButtonCancel.Text = TC._K ("CANCEL");
		}
	
		private void DdeditDlg_Load(object sender, System.EventArgs e) {
			txtText.Text = objText.TextString;
			txtText.Focus();
			// Selecting the whole string lets the first keystroke replace it outright.
			txtText.Select( 0, txtText.Text.Length );
		}
	
		private void uiButtonOk_Click(object sender, System.EventArgs e) {
			objText.TextString = txtText.Text;
			objText.Update();
			objText.Invalidate();
			DrawArea.Redraw();
			Close();
		}
	
		private void uiButtonCancel_Click(object sender, System.EventArgs e) {
			Close();
		}
	
		private void txtText_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if( e.KeyCode == Keys.Return ) {
				objText.TextString = txtText.Text;
				objText.Update();
				objText.Invalidate();
				DrawArea.Redraw();
				Close();
			}
			// Escape is also checked here, so it closes the dialog while the text box has focus.
			EscKeyDown( e );
		}
	
		private void EscKeyDown(System.Windows.Forms.KeyEventArgs e) {
			if( e.KeyCode == Keys.Escape ) {
				Close();
			}
		}
	
		private void DdeditDlg_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			EscKeyDown( e );
		}
	}
}
