using System;
using System.Windows.Forms;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>Renames a view (its tab caption); a name another drawing already has is refused.</summary>
	public class RenameViewDlg : AbstractDialog
	{
		private readonly AbstractView _view;
		private readonly TextBox _name = new TextBox();

		public RenameViewDlg(AbstractView view)
		{
			_view = view;
			Name = "RenameViewDlg";
			Text = TC._K("RENAME");
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			ClientSize = new System.Drawing.Size(300, 70);
			_name.SetBounds(10, 10, 280, 20);
			_name.Text = view.ViewName;
			Button ok = new Button();
			Button cancel = new Button();
			ok.Text = TC._K("OK");
			cancel.Text = TC._K("CANCEL");
			ok.SetBounds(120, 40, 80, 24);
			cancel.SetBounds(210, 40, 80, 24);
			ok.Click += new EventHandler(OnOk);
			cancel.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { _name, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>The name typed in the dialog.</summary>
		public string NewName
		{
			get { return _name.Text; }
			set { _name.Text = value; }
		}

		/// <summary>Gives the view the typed name; false (and a message) when it is empty or taken.</summary>
		public bool Apply()
		{
			string name = _name.Text.Trim();
			if (name == _view.ViewName) return true;
			if (name.Length == 0 || (Manager != null && Manager.Manager.IsExistEqualCadName(name)))
			{
				MessageBoxEx.Show(TC._K("ERROR_EXISTFILE") + "\n" + TC._K("MODIFY_DRAWINGNAME"), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			_view.ViewName = name;
			return true;
		}

		private void OnOk(object sender, EventArgs e)
		{
			if (!Apply()) return;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
