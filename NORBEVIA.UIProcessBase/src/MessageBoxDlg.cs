/*
 * Shows a non-blocking message dialog with an icon, text and one to three buttons laid out like
 * the standard message box choices, and lets the caller read afterwards which button closed it.
 * ShowModeless fills in the caption, icon and text, sizes the form from the label, then positions
 * and labels the buttons and shows the form without waiting. All three buttons share one click
 * handler, which copies the clicked button's DialogResult into a field and closes the form.
 * GetDialogResult returns that field, which stays DialogResult.None until a button is clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NORBEVIA.Resource;


namespace NORBEVIA.UIProcess.Base
{
	public class MessageBoxDlg : Form
	{ 
		DialogResult	dialogResult;

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Janus.Windows.EditControls.UIButton button1;
		private PictureBox icon;
		private Label labelMessage;
		private Janus.Windows.EditControls.UIButton button2;
		private Janus.Windows.EditControls.UIButton button3;

		public MessageBoxDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public void ShowModeless(IWin32Window owner,string text,string caption,
							MessageBoxButtons buttons ,MessageBoxIcon icon )
		{
			this.Text = caption;	

			this.icon.Image = SetImage(icon);	
			this.labelMessage.Text = MessageBoxEx.Validate( text );
			// SetSize must run before SetButton, because the button positions are computed from
			// the form width that SetSize sets.
			SetSize();
			SetButton(buttons);

			this.Show(owner);
		}

		public DialogResult GetDialogResult()
		{
			return this.dialogResult;
		}

		Image SetImage(MessageBoxIcon icon)
		{
			switch(icon)
			{
			// MessageBoxIcon has aliases with the same values (Asterisk is Information, Error and
			// Hand are Stop, Exclamation is Warning), so those map here too. None and any other
			// value give no image.
			case MessageBoxIcon.Information:
				return SystemIcons.Information.ToBitmap();
			
			case MessageBoxIcon.Stop:
				return SystemIcons.Error.ToBitmap();
			
			case MessageBoxIcon.Question:
				return SystemIcons.Question.ToBitmap();
			
			case MessageBoxIcon.Warning:
				return SystemIcons.Warning.ToBitmap();
			
			default :
				return null;
			}
		}

		void SetSize()
		{
			Size size = this.labelMessage.Size;

			// The label auto-sizes to its text, so the form grows with the message; the designer's
			// 35 x 12 label would give 120 x 107.
			this.Size = new Size(size.Width + 85, size.Height+95);

		}

		void SetButton(MessageBoxButtons buttons)
		{
			int x,y;
			int location_x2,location_x3;


			// Each case centres the visible buttons on Size.Width/2 - 4 with 6-pixel gaps. For a
			// width of 300 and 77-wide buttons: one button sits at x 108; two sit at 66 and 149;
			// three sit at 25, 108 and 191. Any value without a case leaves the buttons, texts and
			// results as the designer set them, with all three visible.
			switch(buttons)
			{
			// OK and AbortRetryIgnore do not set CancelButton, so Escape stays bound to button1 as
			// the designer set it.
			case MessageBoxButtons.OK :
				this.button2.Visible = false;
				this.button3.Visible = false;

				x = this.Size.Width/2 - 4 - this.button1.Size.Width/2;
				y = this.button1.Location.Y;
				this.button1.Location = new Point(x,y);

				this.button1.Text = TC._K("OK_");


				this.button1.DialogResult = DialogResult.OK;

				break;

			case MessageBoxButtons.OKCancel :
				this.button2.Visible = true;
				this.button3.Visible = false;

				x = this.Size.Width/2 - 4 - this.button1.Size.Width -3;
				location_x2 = x + this.button1.Size.Width + 6;
				y = this.button1.Location.Y;
				this.button1.Location = new Point(x,y);
				this.button2.Location = new Point(location_x2,y);

				this.button1.Text = TC._K("OK_");
				this.button2.Text = TC._K("CANCEL");


				this.button1.DialogResult = DialogResult.OK;
				this.button2.DialogResult = DialogResult.Cancel;
				// In the two-button cases, Escape is bound to the second button; YesNoCancel binds
				// it to the third (Cancel) instead.
				this.CancelButton = this.button2;

				break;

			case MessageBoxButtons.RetryCancel  :
				this.button2.Visible = true;
				this.button3.Visible = false;

				x = this.Size.Width/2 - 4 - this.button1.Size.Width -3;
				location_x2 = x + this.button1.Size.Width + 6;
				y = this.button1.Location.Y;
				this.button1.Location = new Point(x,y);
				this.button2.Location = new Point(location_x2,y);

				this.button1.Text = TC._K("RETRY");
				this.button2.Text = TC._K("CANCEL");


				this.button1.DialogResult = DialogResult.Retry;
				this.button2.DialogResult = DialogResult.Cancel;
				this.CancelButton = this.button2;

				break;

			case MessageBoxButtons.YesNo  :
				this.button2.Visible = true;
				this.button3.Visible = false;

				x = this.Size.Width/2 - 4 - this.button1.Size.Width -3;
				location_x2 = x + this.button1.Size.Width + 6;
				y = this.button1.Location.Y;
				this.button1.Location = new Point(x,y);
				this.button2.Location = new Point(location_x2,y);

				this.button1.Text = TC._K("YES");
				this.button2.Text = TC._K("NO_");


				this.button1.DialogResult = DialogResult.Yes;
				this.button2.DialogResult = DialogResult.No;
				this.CancelButton = this.button2;

				break;

			case MessageBoxButtons.AbortRetryIgnore   :
				this.button2.Visible = true;
				this.button3.Visible = true;

				x = this.Size.Width/2 - 4 - this.button1.Size.Width - this.button1.Size.Width/2-6;
				location_x2 = x + this.button1.Size.Width + 6;
				location_x3 = location_x2 + this.button2.Size.Width + 6;
				y = this.button1.Location.Y;
				this.button1.Location = new Point(x,y);
				this.button2.Location = new Point(location_x2,y);
				this.button3.Location = new Point(location_x3,y);

				this.button1.Text = TC._K("STOP");
				this.button2.Text = TC._K("RETRY");
				this.button3.Text = TC._K("IGNORE");


				this.button1.DialogResult = DialogResult.Abort;
				this.button2.DialogResult = DialogResult.Retry;
				this.button3.DialogResult = DialogResult.Ignore;

				break;

			case MessageBoxButtons.YesNoCancel  :
				this.button2.Visible = true;
				this.button3.Visible = true;

				x = this.Size.Width/2 - 4 - this.button1.Size.Width - this.button1.Size.Width/2-6;
				location_x2 = x + this.button1.Size.Width + 6;
				location_x3 = location_x2 + this.button2.Size.Width + 6;
				y = this.button1.Location.Y;
				this.button1.Location = new Point(x,y);
				this.button2.Location = new Point(location_x2,y);
				this.button3.Location = new Point(location_x3,y);

				this.button1.Text = TC._K("YES");
				this.button2.Text = TC._K("NO_");
				this.button3.Text = TC._K("CANCEL");


				this.button1.DialogResult = DialogResult.Yes;
				this.button2.DialogResult = DialogResult.No;
				this.button3.DialogResult = DialogResult.Cancel;
				this.CancelButton = this.button3;

				break;

			}
		}
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			Janus.Windows.EditControls.UIButton obj = (Janus.Windows.EditControls.UIButton)sender;
			// The sender's DialogResult was assigned in SetButton, so the stored value reflects
			// the role the button was given for this layout, not its position.
			this.dialogResult = obj.DialogResult;
			Close();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.button1 = new Janus.Windows.EditControls.UIButton();
			this.icon = new System.Windows.Forms.PictureBox();
			this.labelMessage = new System.Windows.Forms.Label();
			this.button2 = new Janus.Windows.EditControls.UIButton();
			this.button3 = new Janus.Windows.EditControls.UIButton();
			((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.Location = new System.Drawing.Point(56, 94);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(77, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "button1";
			this.button1.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// icon
			// 
			this.icon.Location = new System.Drawing.Point(12, 12);
			this.icon.Name = "icon";
			this.icon.Size = new System.Drawing.Size(32, 32);
			this.icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.icon.TabIndex = 1;
			this.icon.TabStop = false;
			// 
			// labelMessage
			// 
			this.labelMessage.AutoSize = true;
			this.labelMessage.Location = new System.Drawing.Point(63, 12);
			this.labelMessage.Name = "labelMessage";
			this.labelMessage.Size = new System.Drawing.Size(35, 12);
			this.labelMessage.TabIndex = 2;
			this.labelMessage.Text = "label1";
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button2.Location = new System.Drawing.Point(138, 94);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(77, 23);
			this.button2.TabIndex = 0;
			this.button2.Text = "button2";
			this.button2.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button3.Location = new System.Drawing.Point(221, 94);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(77, 23);
			this.button3.TabIndex = 0;
			this.button3.Text = "button3";
			this.button3.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// MessageBoxDlg
			// 
			this.AcceptButton = this.button1;
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(363, 129);
			this.Controls.Add(this.labelMessage);
			this.Controls.Add(this.icon);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MessageBoxDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "경고";
			((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#endregion
	}
}
