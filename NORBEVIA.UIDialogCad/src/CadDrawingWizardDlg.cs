using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DrawLib;

using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Common form of the drawing dialogs the CAD commands open (slab, key plan, symbol, stair,
	/// drawing library): a column of labelled fields bound to the ParaManager style of the drawing,
	/// OK and Cancel. OK writes the fields back and sets Command to "PICKPOINT" (or "REDERAW" when
	/// the style is in modify mode, which the commands test); Cancel leaves Command empty. The
	/// command reads Command after ShowDialog and then calls the dialog's Gen... method.
	/// </summary>
	public class CadDrawingWizardDlg : AbstractDialog, IWizardDialog
	{
		private class Field
		{
			public Control Editor;
			public Action Load;
			public Func<bool> Save;
		}

		protected VCadDrawTool DrawArea;
		protected string _Command = string.Empty;
		private readonly List<Field> _fields = new List<Field>();
		private readonly TableLayoutPanel _table;
		private readonly Janus.Windows.EditControls.UIButton uiButtonOk;
		private readonly Janus.Windows.EditControls.UIButton uiButtonCancel;

		public CadDrawingWizardDlg()
		{
			_table = new TableLayoutPanel();
			_table.ColumnCount = 2;
			_table.AutoSize = true;
			_table.Location = new System.Drawing.Point(8, 8);
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));
			_table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 170));

			uiButtonOk = new Janus.Windows.EditControls.UIButton();
			uiButtonOk.Name = "uiButtonOk";
			uiButtonOk.Size = new System.Drawing.Size(80, 24);
			uiButtonOk.Text = TC._K("OK");
			uiButtonOk.Click += new EventHandler(this.uiButtonOk_Click);
			uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			uiButtonCancel.Name = "uiButtonCancel";
			uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			uiButtonCancel.Text = TC._K("CANCEL");
			uiButtonCancel.Click += new EventHandler(this.uiButtonCancel_Click);

			this.Controls.Add(_table);
			this.Controls.Add(uiButtonOk);
			this.Controls.Add(uiButtonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.ClientSize = new System.Drawing.Size(356, 80);
			this.Load += new EventHandler(this.CadDrawingWizardDlg_Load);
		}

		protected CadDrawingWizardDlg(VCadDrawTool drawArea, string name, string titleKey) : this()
		{
			DrawArea = drawArea;
			this.Name = name;
			this.Text = TC._K(titleKey);
		}

		/// <summary>"PICKPOINT", "REDERAW" or a command set by the drawing command; empty after Cancel.</summary>
		public string Command
		{
			get { return _Command; }
			set { _Command = value; }
		}

		/// <summary>True while the command re-edits a drawing already in the view.</summary>
		protected virtual bool IsModifyMode
		{
			get { return false; }
		}

		#region fields
		protected void AddRow(string labelKey, Control editor, Action load, Func<bool> save)
		{
			Label label = new Label();
			label.Text = TC._K(labelKey);
			label.AutoSize = false;
			label.Size = new System.Drawing.Size(165, 20);
			label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			if (!(editor is ListBox)) editor.Size = new System.Drawing.Size(160, 20);
			editor.Name = labelKey;
			_table.Controls.Add(label);
			_table.Controls.Add(editor);
			_fields.Add(new Field { Editor = editor, Load = load, Save = save });
		}

		protected void AddText(string labelKey, Func<string> get, Action<string> set)
		{
			TextBox box = new TextBox();
			AddRow(labelKey, box, () => box.Text = get() ?? string.Empty, () => { set(box.Text); return true; });
		}

		protected void AddNumber(string labelKey, Func<double> get, Action<double> set)
		{
			TextBox box = new TextBox();
			AddRow(labelKey, box, () => box.Text = get().ToString(CultureInfo.CurrentCulture), () =>
			{
				double value;
				if (!double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)) return false;
				set(value);
				return true;
			});
		}

		protected void AddInteger(string labelKey, Func<int> get, Action<int> set)
		{
			TextBox box = new TextBox();
			AddRow(labelKey, box, () => box.Text = get().ToString(), () =>
			{
				int value;
				if (!int.TryParse(box.Text, out value)) return false;
				set(value);
				return true;
			});
		}

		protected void AddCheck(string labelKey, Func<bool> get, Action<bool> set)
		{
			CheckBox box = new CheckBox();
			AddRow(labelKey, box, () => box.Checked = get(), () => { set(box.Checked); return true; });
		}

		protected void AddChoice(string labelKey, string[] itemKeys, Func<int> get, Action<int> set)
		{
			ComboBox box = new ComboBox();
			box.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (string key in itemKeys) box.Items.Add(TC._K(key));
			AddRow(labelKey, box, () => box.SelectedIndex = Math.Max(0, Math.Min(itemKeys.Length - 1, get())), () => { set(box.SelectedIndex); return true; });
		}
		#endregion

		/// <summary>
		/// A button that closes the dialog with the given command (e.g. "ROTANGLE" to pick the angle
		/// in the drawing, "SELECTSTAIR" to take the data from a stair in the drawing).
		/// </summary>
		protected void AddCommandButton(string textKey, string command)
		{
			Button button = new Button();
			button.Text = TC._K(textKey);
			button.Click += (s, e) =>
			{
				if (!SaveData()) return;
				_Command = command;
				DialogResult = DialogResult.OK;
				this.Hide();
			};
			AddRow(textKey, button, () => { }, () => true);
		}

		/// <summary>Shows the current style values in the fields again.</summary>
		public void LoadDataFromView()
		{
			foreach (Field f in _fields) f.Load();
		}

		/// <summary>Writes the fields to the style; false (and nothing written after it) on a value that does not parse.</summary>
		protected bool SaveData()
		{
			foreach (Field f in _fields)
			{
				if (!f.Save())
				{
					MessageBoxEx2.Show(TC._K("ERRMSG_INVALIDVALUE"));
					f.Editor.Focus();
					return false;
				}
			}
			return true;
		}

		private void CadDrawingWizardDlg_Load(object sender, EventArgs e)
		{
			int bottom = _table.Bottom + 10;
			uiButtonOk.Location = new System.Drawing.Point(this.ClientSize.Width - 180, bottom);
			uiButtonCancel.Location = new System.Drawing.Point(this.ClientSize.Width - 90, bottom);
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, bottom + 34);
			LoadDataFromView();
			UIStyle.INSTANCE.SetFormControls(this);
		}

		protected virtual void uiButtonOk_Click(object sender, EventArgs e)
		{
			if (!SaveData()) return;
			_Command = IsModifyMode ? "REDERAW" : "PICKPOINT";
			DialogResult = DialogResult.OK;
			this.Hide();
		}

		private void uiButtonCancel_Click(object sender, EventArgs e)
		{
			_Command = string.Empty;
			DialogResult = DialogResult.Cancel;
			this.Hide();
		}
	}
}
