/*
 * Shows a modal dialog with up to two lines of text and returns the pressed button as a
 * DesignMessageBoxResult. It has Yes, Yes all, No and Cancel buttons; No all is built but hidden.
 * Show creates the form through the private constructor, splits the text across the two labels,
 * runs the form modally and reads the result field after disposing it. Each button handler writes
 * that field and closes the form. While the form lives, it is subscribed to the shared
 * UpdateMDManager event so a UI style change re-themes it, and Dispose removes that subscription.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// DesignMessageBox에 대한 요약 설명입니다.
	/// </summary>
	public class DesignMessageBox : System.Windows.Forms.Form
	{
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private Janus.Windows.EditControls.UIButton button_Yes;
		private Janus.Windows.EditControls.UIButton button_YesAll;
		private Janus.Windows.EditControls.UIButton button_No;
		private Janus.Windows.EditControls.UIButton button_NoAll;
		private Janus.Windows.EditControls.UIButton button_Cancel;
		private System.Windows.Forms.Label Label_Text1;
		private System.Windows.Forms.Label Label_Text2;
		/// <summary>
		/// Holds the answer Show returns; it starts as CANCEL and each button handler overwrites it
		/// just before closing.
		/// </summary>
		private DesignMessageBoxResult DesignMessageBoxResult;

		/// <summary>
		/// 요약 설명 표시 상자를 표시합니다.
		/// </summary>
		public static DesignMessageBoxResult Show(string strText, string strCaption)
		{
			DesignMessageBox MsgBox = new DesignMessageBox();

			// The separator searched for is the four characters backslash, r, backslash, n, not a
			// real line break, hence the +4 below. Example: "Save?\\r\\nNow" splits at index 5
			// into "Save?" and "Now". A separator at index 0, or none at all, puts the whole text
			// on the first label and leaves the second label's text as the designer set it.
			int nindex = strText.IndexOf( "\\r\\n" );

			if( nindex > 0 )
			{		
				MsgBox.Label_Text1.Text = strText.Substring( 0, nindex );
				MsgBox.Label_Text2.Text = strText.Substring( nindex + 4 );
			}
			else
			{
				MsgBox.Label_Text1.Text = strText;
			}			

			MsgBox.Text = strCaption;
			// Modal, so the result field is final when this returns; a closed modal form is not
			// disposed by closing, so it is disposed here, which lets go of the update event.
			MsgBox.ShowDialog();
			MsgBox.Dispose();
			return MsgBox.DesignMessageBoxResult;
		}
		/// <summary>
		/// MessageBox에 대한 요약 설명입니다.
		/// </summary>
		private DesignMessageBox()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();

			// Paired with the removal in Dispose; until then the shared manager holds a reference
			// to this form.
			UpdateMDManager.INSTANCE.OnUpdateMD += new UpdateMDManager.UpdateMDEventHandler( this.OnUpdateMD );

			// Default answer, so a form closed other than by a button yields CANCEL.
			DesignMessageBoxResult = NORBEVIA.UIProcess.Base.DesignMessageBoxResult.CANCEL;

			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;

			//Theme 변경
			SetStyleAll();
		
		}

		/// <summary> 
		/// 사용되는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unsubscribes before the disposing check so the handler is removed on either dispose
			// path.
			UpdateMDManager.INSTANCE.OnUpdateMD -= new UpdateMDManager.UpdateMDEventHandler( this.OnUpdateMD );
			if( disposing )
			{
				if(components != null)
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
			this.Label_Text1 = new System.Windows.Forms.Label();
			this.button_Yes = new Janus.Windows.EditControls.UIButton();
			this.button_YesAll = new Janus.Windows.EditControls.UIButton();
			this.button_No = new Janus.Windows.EditControls.UIButton();
			this.button_NoAll = new Janus.Windows.EditControls.UIButton();
			this.button_Cancel = new Janus.Windows.EditControls.UIButton();
			this.Label_Text2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// Label_Text1
			// 
			this.Label_Text1.AutoSize = true;
			this.Label_Text1.Location = new System.Drawing.Point(24, 24);
			this.Label_Text1.Name = "Label_Text1";
			this.Label_Text1.Size = new System.Drawing.Size(66, 17);
			this.Label_Text1.TabIndex = 0;
			this.Label_Text1.Text = "Label_Text";
			// 
			// button_Yes
			// 
			this.button_Yes.Location = new System.Drawing.Point(50, 83);
			this.button_Yes.Name = "button_Yes";
			this.button_Yes.Size = new System.Drawing.Size(80, 24);
			this.button_Yes.TabIndex = 1;
			this.button_Yes.Text = "&Yes";
			this.button_Yes.UseThemes = false;
			this.button_Yes.Click += new System.EventHandler(this.button_Yes_Click);
			// 
			// button_YesAll
			// 
			this.button_YesAll.Location = new System.Drawing.Point(132, 83);
			this.button_YesAll.Name = "button_YesAll";
			this.button_YesAll.Size = new System.Drawing.Size(80, 24);
			this.button_YesAll.TabIndex = 2;
			this.button_YesAll.Text = "Yes &all";
			this.button_YesAll.UseThemes = false;
			this.button_YesAll.Click += new System.EventHandler(this.button_YesAll_Click);
			// 
			// button_No
			// 
			this.button_No.Location = new System.Drawing.Point(222, 83);
			this.button_No.Name = "button_No";
			this.button_No.Size = new System.Drawing.Size(80, 24);
			this.button_No.TabIndex = 3;
			this.button_No.Text = "&No";
			this.button_No.UseThemes = false;
			this.button_No.Click += new System.EventHandler(this.button_No_Click);
			// 
			// button_NoAll
			// 
			this.button_NoAll.Location = new System.Drawing.Point(306, 83);
			this.button_NoAll.Name = "button_NoAll";
			this.button_NoAll.Size = new System.Drawing.Size(80, 24);
			this.button_NoAll.TabIndex = 4;
			this.button_NoAll.Text = "N&o all";
			this.button_NoAll.UseThemes = false;
			this.button_NoAll.Visible = false;
			this.button_NoAll.Click += new System.EventHandler(this.button_NoAll_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Location = new System.Drawing.Point(312, 83);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(80, 24);
			this.button_Cancel.TabIndex = 5;
			this.button_Cancel.Text = "&Cancel";
			this.button_Cancel.UseThemes = false;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// Label_Text2
			// 
			this.Label_Text2.AutoSize = true;
			this.Label_Text2.Location = new System.Drawing.Point(24, 48);
			this.Label_Text2.Name = "Label_Text2";
			this.Label_Text2.Size = new System.Drawing.Size(66, 17);
			this.Label_Text2.TabIndex = 0;
			this.Label_Text2.Text = "Label_Text";
			// 
			// DesignMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(456, 118);
			this.ControlBox = false;
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_NoAll);
			this.Controls.Add(this.button_No);
			this.Controls.Add(this.button_YesAll);
			this.Controls.Add(this.button_Yes);
			this.Controls.Add(this.Label_Text1);
			this.Controls.Add(this.Label_Text2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DesignMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "DesignMessageBox";
			this.ResumeLayout(false);

		}
		#endregion
		private void button_Yes_Click(object sender, System.EventArgs e)
		{
			DesignMessageBoxResult = NORBEVIA.UIProcess.Base.DesignMessageBoxResult.YES;
			Close();
		}

		private void button_YesAll_Click(object sender, System.EventArgs e)
		{
			DesignMessageBoxResult = NORBEVIA.UIProcess.Base.DesignMessageBoxResult.YESALL;
			Close();
		}

		private void button_No_Click(object sender, System.EventArgs e)
		{
			DesignMessageBoxResult = NORBEVIA.UIProcess.Base.DesignMessageBoxResult.NO;
			Close();
		}

		private void button_NoAll_Click(object sender, System.EventArgs e)
		{
			DesignMessageBoxResult = NORBEVIA.UIProcess.Base.DesignMessageBoxResult.NOALL;
			Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			DesignMessageBoxResult = NORBEVIA.UIProcess.Base.DesignMessageBoxResult.CANCEL;
			Close();
		}

		protected virtual void OnUpdateMD( object sender, UpdateMDManager.UpdateMDEventArgs args ) 
		{
			D_UIUPDATE eUpdateStatus = args._updateStatus;
			// Only a UI style change reapplies the theme; every update kind still repaints the
			// form.
			if(eUpdateStatus == D_UIUPDATE._MODIFY_UISTYLE )
			{
				SetStyleAll();
			}

			this.Refresh();

		}

		private void SetStyleAll()
		{
			UIStyle.INSTANCE.SetFormControls( this );
		}
	}
}
