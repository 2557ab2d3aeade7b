using System;
using System.Drawing;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Warning with a list of details under it (e.g. the members a conversion changed). During
	/// playback nothing is shown and the message goes to the player, as with MessageBoxEx.
	/// </summary>
	public class WarningMessageDlg : Form
	{
		private static WarningMessageDlg _instance;

		private readonly Label labelMessage;
		private readonly TextBox textDetail;

		/// <summary>
		/// The one dialog, made again once closed and disposed.
		/// </summary>
		public static WarningMessageDlg Insatance
		{
			get
			{
				if (_instance == null || _instance.IsDisposed)
					_instance = new WarningMessageDlg();
				return _instance;
			}
		}

		private WarningMessageDlg()
		{
			labelMessage = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 48, Padding = new Padding(8) };
			textDetail = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };
			Button buttonOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Top };
			System.Windows.Forms.Panel panelButtons = new System.Windows.Forms.Panel { Dock = DockStyle.Bottom, Height = 36 };
			buttonOK.Location = new Point(panelButtons.Width - buttonOK.Width - 8, 6);
			panelButtons.Controls.Add(buttonOK);
			Controls.Add(textDetail);
			Controls.Add(labelMessage);
			Controls.Add(panelButtons);
			AcceptButton = buttonOK;
			FormBorderStyle = FormBorderStyle.Sizable;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(480, 320);
		}

		/// <summary>
		/// Shows message under title with detail below it, and waits until it is closed.
		/// </summary>
		public DialogResult ShowDetail(string title, string message, string detail)
		{
			if (InputLogPlayer.IsRunPlayer)
			{
				InputLogPlayer.INSTANCE.SetErrorAndWarningMessage(message);
				return DialogResult.OK;
			}
			Text = title;
			labelMessage.Text = message;
			textDetail.Text = (detail ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
			return ShowDialog();
		}
	}
}
