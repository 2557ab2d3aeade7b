/*
 * Holds the smaller dialogs of CAD commands, each built in code with the DlgLayout helpers, which
 * place controls at fixed pixel positions and translate captions through TC._K. Most dialogs keep
 * the VCadDrawTool passed to their constructor and read or write the drawing through it, from
 * Load, Activated or VisibleChanged events and from their buttons. Some write the drawing at once,
 * as the properties, layer, snap and text dialogs do. Others hand results back through public
 * fields and members that the command reads after the form closes or hides, such as
 * MakeBlockDlg.btnMode and BlockKeyName and PropSettingDlg.MatchProp.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VDrawI5;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;

using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>Which button closed the block dialog (MakeBlockDlg.btnMode).</summary>
	public enum BlockBatton
	{
		/// <summary>
		/// MakeBlockDlg stores these as ints in btnMode and compares them by cast, so the numeric
		/// values matter.
		/// </summary>
		Select = 0,
		Vertex = 1,
		Save = 2,
	}

	/// <summary>The properties MATCHPROP copies from the source figure.</summary>
	public class MatchProperty
	{
		public bool ColorCheck;
		public bool LayerCheck;
		public bool LinetypeCheck;
		public bool LTScaleCheck;
		public bool ThicknessCheck;
		public bool DimCheck;
		public bool TextCheck;
		public bool HatchCheck;

		/// <summary>
		/// MemberwiseClone copies the eight bool flags, so the clone can be changed without
		/// touching the original.
		/// </summary>
		public MatchProperty Clone()
		{
			return (MatchProperty)MemberwiseClone();
		}
	}

	/// <summary>Small helpers the CAD command dialogs share to lay out their controls.</summary>
	internal static class DlgLayout
	{
		/// <summary>
		/// Makes an 80 by 24 button with a translated caption, wires the click handler, adds it to
		/// the form and returns it so callers can resize it, as MakeBlockDlg does.
		/// </summary>
		public static Janus.Windows.EditControls.UIButton Button(Form form, string textKey, int x, int y, EventHandler click)
		{
			Janus.Windows.EditControls.UIButton button = new Janus.Windows.EditControls.UIButton();
			button.Text = TC._K(textKey);
			button.Location = new Point(x, y);
			button.Size = new Size(80, 24);
			button.Click += click;
			form.Controls.Add(button);
			return button;
		}

		/// <summary>
		/// Generic so the caller gets back the same control type, which lets PropSettingDlg keep
		/// the returned CheckBox in its array.
		/// </summary>
		public static T Add<T>(Form form, T control, int x, int y, int w, int h) where T : Control
		{
			control.Location = new Point(x, y);
			control.Size = new Size(w, h);
			form.Controls.Add(control);
			return control;
		}

		public static Label Label(Form form, string textKey, int x, int y, int w)
		{
			Label label = new Label();
			label.Text = TC._K(textKey);
			// The label is placed 3 pixels below the given y, with a fixed height of 18.
			return Add(form, label, x, y + 3, w, 18);
		}

		public static void Dialog(Form form, string name, string titleKey, int w, int h)
		{
			form.Name = name;
			form.Text = TC._K(titleKey);
			form.ClientSize = new Size(w, h);
			form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			form.ShowInTaskbar = false;
		}

		/// <summary>
		/// Parses with the current culture, so in a comma-decimal culture "1,5" gives 1.5. Empty or
		/// invalid text returns fallback instead of throwing.
		/// </summary>
		public static double Number(TextBox box, double fallback)
		{
			double value;
			return double.TryParse(box.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : fallback;
		}
	}

	/// <summary>
	/// The CAD text window (LIST): a larger copy of the command history with the current prompt.
	/// Text typed here goes to the command line, so the command goes on from either window.
	/// </summary>
	public class CADTextWindow : AbstractDialog
	{
		/// <summary>
		/// The window's own copy of the history; _history is the command-line box it mirrors.
		/// </summary>
		private readonly RichTextBox history = new RichTextBox();
		private readonly Label prompt = new Label();
		private readonly TextBox input = new TextBox();
		private VCadDrawTool DrawArea;
		private RichTextBox _history;
		private Label _label;

		public CADTextWindow()
		{
			DlgLayout.Dialog(this, "CADTextWindow", "CAD_TEXTWINDOW", 560, 330);
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			history.ReadOnly = true;
			history.Dock = DockStyle.Fill;
			prompt.Dock = DockStyle.Bottom;
			input.Dock = DockStyle.Bottom;
			input.KeyDown += new KeyEventHandler(this.input_KeyDown);
			this.Controls.Add(history);
			this.Controls.Add(prompt);
			this.Controls.Add(input);
		}

		public CADTextWindow(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		/// <summary>The command line the typed text is passed to.</summary>
		public TextBox SendText { get; set; }

		/// <summary>
		/// Unhooks the previous label, hooks the new one and copies its text at once, so the prompt
		/// is right before the label next changes. A null value throws at the hook line.
		/// </summary>
		public Label SendLabel
		{
			set
			{
				if (_label != null) _label.TextChanged -= label_TextChanged;
				_label = value;
				_label.TextChanged += label_TextChanged;
				label_TextChanged(this, EventArgs.Empty);
			}
		}

		public RichTextBox SendHistory
		{
			set
			{
				if (_history != null) _history.TextChanged -= history_TextChanged;
				_history = value;
				_history.TextChanged += history_TextChanged;
				history_TextChanged(this, EventArgs.Empty);
			}
		}

		private void label_TextChanged(object sender, EventArgs e)
		{
			prompt.Text = _label.Text;
		}

		/// <summary>
		/// Replaces the whole copy on each change, then puts the caret at the end and scrolls to it
		/// so the newest line is visible.
		/// </summary>
		private void history_TextChanged(object sender, EventArgs e)
		{
			history.Text = _history.Text;
			history.SelectionStart = history.TextLength;
			history.ScrollToCaret();
		}

		/// <summary>
		/// Only Enter is handled, and only when SendText is set. The typed text replaces the
		/// command line's text, the local box is cleared, and focus moves to the command line with
		/// the caret at its end.
		/// </summary>
		private void input_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter && SendText != null)
			{
				SendText.Text = input.Text;
				input.Text = string.Empty;
				SendText.Focus();
				SendText.SelectionStart = SendText.TextLength;
				e.Handled = true;
			}
		}
	}

	/// <summary>
	/// Properties (PROPERTIES): the layer, colour index and line type scale of the selected
	/// figures; Apply writes the changed ones to every selected figure.
	/// </summary>
	public class PropDlg : AbstractDialog
	{
		private readonly ComboBox cboLayer = new ComboBox();
		private readonly TextBox txtColor = new TextBox();
		private readonly TextBox txtLTScale = new TextBox();
		private readonly Label lblCount = new Label();
		private VCadDrawTool DrawArea;

		public PropDlg()
		{
			DlgLayout.Dialog(this, "PropDlg", "PROPERTIES", 300, 150);
			DlgLayout.Add(this, lblCount, 10, 8, 280, 18);
			DlgLayout.Label(this, "LAYER", 10, 32, 100);
			cboLayer.DropDownStyle = ComboBoxStyle.DropDownList;
			DlgLayout.Add(this, cboLayer, 115, 32, 170, 20);
			DlgLayout.Label(this, "COLOR", 10, 58, 100);
			DlgLayout.Add(this, txtColor, 115, 58, 170, 20);
			DlgLayout.Label(this, "LTSCALE", 10, 84, 100);
			DlgLayout.Add(this, txtLTScale, 115, 84, 170, 20);
			DlgLayout.Button(this, "APPLY", 115, 116, (s, e) => Apply());
			DlgLayout.Button(this, "CLOSE", 205, 116, (s, e) => Close());
			// Refills on every activation, so coming back from the drawing shows the current
			// selection.
			this.Activated += (s, e) => Fill();
		}

		public VCadDrawTool drawArea { get { return DrawArea; } set { DrawArea = value; } }

		public PropDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		/// <summary>
		/// Lists all layers, then shows the values of the first selected figure only. With no
		/// selection the fields are empty and no layer is chosen.
		/// </summary>
		private void Fill()
		{
			if (DrawArea == null) return;
			vdSelection sel = DrawArea.GetSelection();
			lblCount.Text = string.Format("{0} {1}", sel.Count, TC._K("FOUND"));
			cboLayer.Items.Clear();
			foreach (vdLayer layer in DrawArea.VirtualVdraw.ActiveDocument.Layers) cboLayer.Items.Add(layer.LayerName);
			vdFigure first = sel.Count > 0 ? sel.Start : null;
			cboLayer.SelectedItem = first != null ? first.LayerName : null;
			txtColor.Text = first != null ? first.PenColor.ColorIndex.ToString() : string.Empty;
			txtLTScale.Text = first != null ? first.LineTypeScale.ToString(CultureInfo.CurrentCulture) : string.Empty;
		}

		/// <summary>
		/// Each field is applied only when it has a value: a chosen layer, a colour that parses as
		/// a short such as "7", or a scale that parses as a number. A blank field leaves that
		/// property of every figure unchanged.
		/// </summary>
		private void Apply()
		{
			vdSelection sel = DrawArea.GetSelection();
			short color;
			double ltScale;
			bool hasColor = short.TryParse(txtColor.Text, out color);
			bool hasScale = double.TryParse(txtLTScale.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out ltScale);
			foreach (vdFigure fig in sel)
			{
				if (cboLayer.SelectedItem != null) fig.LayerName = (string)cboLayer.SelectedItem;
				if (hasColor) fig.PenColor.ColorIndex = color;
				if (hasScale) fig.LineTypeScale = ltScale;
				// Each figure is updated and invalidated; one Redraw after the loop refreshes the
				// view.
				fig.Update();
				fig.Invalidate();
			}
			DrawArea.Redraw();
		}
	}

	/// <summary>Object snap settings (OSNAP): one box per snap mode; OK sets the mode of the drawing and the view.</summary>
	public class OsnapDlg : AbstractDialog
	{
		private readonly List<KeyValuePair<CheckBox, VdConstOsnap>> boxes = new List<KeyValuePair<CheckBox, VdConstOsnap>>();
		private VCadDrawTool DrawArea;

		public OsnapDlg()
		{
			// modes and keys are parallel arrays, where index i gives the flag and the caption of
			// the same box, so both need the same order and length.
			VdConstOsnap[] modes = { VdConstOsnap.VdOsnapEnd, VdConstOsnap.VdOsnapMidle, VdConstOsnap.VdOsnapCenter, VdConstOsnap.VdOsnapInsert,
				VdConstOsnap.VdOsnapPerpendicular, VdConstOsnap.VdOsnapNearest, VdConstOsnap.VdOsnapIntersection, VdConstOsnap.VdOsnapNode,
				VdConstOsnap.VdOsnapQuadrant, VdConstOsnap.VdOsnapTangent };
			string[] keys = { "OSNAP_END", "OSNAP_MID", "OSNAP_CEN", "OSNAP_INS", "OSNAP_PER", "OSNAP_NEA", "OSNAP_INT", "OSNAP_NOD", "OSNAP_QUA", "OSNAP_TAN" };
			DlgLayout.Dialog(this, "OsnapDlg", "OSNAP_SETTING", 300, 200);
			for (int i = 0; i < modes.Length; i++)
			{
				CheckBox box = new CheckBox();
				box.Text = TC._K(keys[i]);
				// Two columns 145 pixels apart, with a new row every two boxes. For i = 5 the box
				// goes to x 155 and y 8 + 2*26 = 60.
				DlgLayout.Add(this, box, 10 + (i % 2) * 145, 8 + (i / 2) * 26, 140, 22);
				boxes.Add(new KeyValuePair<CheckBox, VdConstOsnap>(box, modes[i]));
			}
			DlgLayout.Button(this, "OK", 115, 168, (s, e) => Apply());
			DlgLayout.Button(this, "CANCEL", 205, 168, (s, e) => Close());
			this.Load += (s, e) =>
			{
				int mode = DrawArea.GetOsnapMode();
				// A box is ticked when its flag bit is set in the current mode mask.
				foreach (KeyValuePair<CheckBox, VdConstOsnap> b in boxes) b.Key.Checked = (mode & (int)b.Value) != 0;
			};
		}

		public OsnapDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		private void Apply()
		{
			// ORs the flags of the ticked boxes into one mask; with none ticked the mode is 0.
			int mode = 0;
			foreach (KeyValuePair<CheckBox, VdConstOsnap> b in boxes)
			{
				if (b.Key.Checked) mode |= (int)b.Value;
			}
			DrawArea.SetOsnapMode(mode);
			// The view's copy is updated only when a dialog manager is attached and its selected
			// view is an AbstractDrawingView.
			AbstractDrawingView view = _iDialogManager != null ? _iDialogManager.Manager.ViewMgr.SelectedView as AbstractDrawingView : null;
			if (view != null) view.OsnapValue = mode;
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// Layer manager (LAYER): the layers with their frozen, locked and colour state; new, delete,
	/// set current. Changes are written to the drawing at once.
	/// </summary>
	public class LayerPropertiesDlg : AbstractDialog
	{
		private readonly ListView list = new ListView();
		private readonly TextBox txtName = new TextBox();
		private VCadDrawTool DrawArea;

		public LayerPropertiesDlg()
		{
			DlgLayout.Dialog(this, "LayerPropertiesDlg", "LAYER_PROPERTIES", 460, 300);
			list.View = View.Details;
			list.FullRowSelect = true;
			list.MultiSelect = false;
			list.Columns.Add(TC._K("NAME"), 150);
			list.Columns.Add(TC._K("FREEZE"), 70);
			list.Columns.Add(TC._K("LOCK"), 70);
			list.Columns.Add(TC._K("COLOR"), 70);
			list.Columns.Add(TC._K("CURRENT"), 70);
			list.DoubleClick += (s, e) => Toggle();
			DlgLayout.Add(this, list, 8, 8, 444, 220);
			DlgLayout.Add(this, txtName, 8, 236, 150, 20);
			DlgLayout.Button(this, "NEW", 165, 234, (s, e) => NewLayer());
			DlgLayout.Button(this, "DELETE", 250, 234, (s, e) => DeleteLayer());
			DlgLayout.Button(this, "CURRENT", 335, 234, (s, e) => SetCurrent());
			DlgLayout.Button(this, "FREEZE", 165, 266, (s, e) => Toggle());
			DlgLayout.Button(this, "CLOSE", 372, 266, (s, e) => Close());
			this.Load += (s, e) => Fill();
		}

		public LayerPropertiesDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		private vdLayers Layers
		{
			get { return DrawArea.VirtualVdraw.ActiveDocument.Layers; }
		}

		private vdLayer Selected
		{
			// Looks the layer up by the text of the selected row, which Fill sets to the layer
			// name.
			get { return list.SelectedItems.Count == 0 ? null : Layers.FindName(list.SelectedItems[0].Text); }
		}

		/// <summary>
		/// Rebuilds every row from the drawing, and each change calls it again so the list matches
		/// the drawing. The current layer is marked with an asterisk, and frozen or locked layers
		/// with an X.
		/// </summary>
		private void Fill()
		{
			string current = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
			list.Items.Clear();
			foreach (vdLayer layer in Layers)
			{
				ListViewItem item = new ListViewItem(layer.LayerName);
				item.SubItems.Add(layer.Frozen ? "X" : string.Empty);
				item.SubItems.Add(layer.Lock ? "X" : string.Empty);
				item.SubItems.Add(layer.PenColor.ColorIndex.ToString());
				item.SubItems.Add(layer.LayerName == current ? "*" : string.Empty);
				list.Items.Add(item);
			}
		}

		private void NewLayer()
		{
			string name = txtName.Text.Trim();
			// The name is trimmed first, so "  A " adds A. Blank names and names already present
			// are ignored without a message.
			if (name.Length == 0 || Layers.FindName(name) != null) return;
			Layers.Add(name);
			Fill();
		}

		private void DeleteLayer()
		{
			vdLayer layer = Selected;
			// The current layer is never removed.
			if (layer == null || layer.LayerName == DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer) return;
			Layers.RemoveItem(layer);
			Fill();
		}

		private void SetCurrent()
		{
			vdLayer layer = Selected;
			if (layer == null) return;
			DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer = layer.LayerName;
			Fill();
		}

		/// <summary>Freezes or thaws the selected layer.</summary>
		private void Toggle()
		{
			vdLayer layer = Selected;
			if (layer == null) return;
			layer.Frozen = !layer.Frozen;
			DrawArea.Redraw();
			Fill();
		}
	}

	/// <summary>
	/// Block definition (BLOCK): name, base point and the selected objects. Select and Pick point
	/// close the dialog with btnMode set so the command can pick, then the command shows it again;
	/// OK makes the block and closes with Save (Cancel too, without a block).
	/// </summary>
	public class MakeBlockDlg : AbstractDialog
	{
		/// <summary>The name of the block made last by this dialog (cleared by the command).</summary>
		public static string BlockKeyName = string.Empty;

		private readonly TextBox txtName = new TextBox();
		private readonly TextBox txtX = new TextBox();
		private readonly TextBox txtY = new TextBox();
		private readonly Label lblCount = new Label();
		private VCadDrawTool DrawArea;
		/// <summary>
		/// Starts as Save. Select and Pick point change it before hiding, and OK and Cancel set it
		/// back to Save, so the command can tell a pick request from an end.
		/// </summary>
		public int btnMode = (int)BlockBatton.Save;
		/// <summary>
		/// Set by the command; the count label and Save read it.
		/// </summary>
		public vdSelection selectionSet;

		public MakeBlockDlg()
		{
			DlgLayout.Dialog(this, "MakeBlockDlg", "BLOCK_DEFINITION", 330, 170);
			DlgLayout.Label(this, "NAME", 10, 10, 90);
			DlgLayout.Add(this, txtName, 105, 10, 215, 20);
			DlgLayout.Label(this, "BASE_POINT", 10, 40, 90);
			txtX.Text = "0";
			txtY.Text = "0";
			DlgLayout.Add(this, txtX, 105, 40, 70, 20);
			DlgLayout.Add(this, txtY, 180, 40, 70, 20);
			DlgLayout.Button(this, "PICK_POINT", 255, 38, (s, e) => Pick(BlockBatton.Vertex)).Size = new Size(65, 24);
			DlgLayout.Add(this, lblCount, 10, 74, 200, 18);
			DlgLayout.Button(this, "SELECT_OBJECTS", 215, 70, (s, e) => Pick(BlockBatton.Select)).Size = new Size(105, 24);
			DlgLayout.Button(this, "OK", 150, 135, (s, e) => Save());
			DlgLayout.Button(this, "CANCEL", 240, 135, (s, e) => { btnMode = (int)BlockBatton.Save; Close(); });
			// Runs each time the form is shown again. After a Pick point round it copies the
			// document's last point into the base point, and it always refreshes the object count.
			this.VisibleChanged += (s, e) =>
			{
				if (!Visible) return;
				if (btnMode == (int)BlockBatton.Vertex && DrawArea != null)
				{
					SetBasePoint(DrawArea.VirtualVdraw.ActiveDocument.LastPoint);
				}
				lblCount.Text = string.Format("{0} {1}", selectionSet == null ? 0 : selectionSet.Count, TC._K("FOUND"));
			};
		}

		public MakeBlockDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		/// <summary>
		/// Null points are ignored. Otherwise X and Y are written in the current culture, so
		/// DlgLayout.Number parses them back.
		/// </summary>
		public void SetBasePoint(object point)
		{
			if (point == null) return;
			double[] p = DrawArea.GetObjectToPt(point);
			txtX.Text = p[0].ToString(CultureInfo.CurrentCulture);
			txtY.Text = p[1].ToString(CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Hides instead of closing so the same instance, with its typed values, can be shown again
		/// after the pick.
		/// </summary>
		private void Pick(BlockBatton mode)
		{
			btnMode = (int)mode;
			DialogResult = DialogResult.OK;
			Hide();
		}

		private void Save()
		{
			string name = txtName.Text.Trim();
			if (name.Length == 0 || selectionSet == null || selectionSet.Count == 0)
			{
				MessageBoxEx2.Show(TC._K("BLOCK_NEEDS_NAME_AND_OBJECTS"));
				return;
			}
			// Base-point text that does not parse counts as 0. BlockKeyName changes only when
			// MakeBlock returns true, but the form closes either way.
			if (DrawArea.MakeBlock(name, DlgLayout.Number(txtX, 0), DlgLayout.Number(txtY, 0), selectionSet))
			{
				BlockKeyName = name;
			}
			btnMode = (int)BlockBatton.Save;
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// Multiline text (MTEXT, and DDEDIT of such text): the text, one line per row. A new text is
	/// written line by line from the top-left corner of the picked box, in style S, height H
	/// (times the insert scale) and rotation R; the lines get a common XProperty group "MT...".
	/// Editing replaces the string of the picked line.
	/// </summary>
	public class MTextDlg : AbstractDialog
	{
		private readonly TextBox txtText = new TextBox();
		private VCadDrawTool DrawArea;
		public bool isNewDlg = true;
		public double R;
		public string S;
		public string J = "TL";
		public double H = 1.0;
		public double W;
		/// <summary>
		/// The two corners of the picked box; their order does not matter, because Apply takes the
		/// smaller X and the larger Y.
		/// </summary>
		public object blPnt;
		public object trPnt;
		/// <summary>
		/// Multiplies H; zero or negative values count as 1.
		/// </summary>
		public double bScale = 1.0;
		public vdText TextObj;

		public MTextDlg()
		{
			DlgLayout.Dialog(this, "MTextDlg", "MULTILINE_TEXT", 420, 230);
			txtText.Multiline = true;
			txtText.AcceptsReturn = true;
			txtText.ScrollBars = ScrollBars.Vertical;
			DlgLayout.Add(this, txtText, 8, 8, 404, 180);
			DlgLayout.Button(this, "OK", 240, 196, (s, e) => Apply());
			DlgLayout.Button(this, "CANCEL", 330, 196, (s, e) => Close());
			this.Load += (s, e) => { if (!isNewDlg && TextObj != null) txtText.Text = TextObj.TextString; };
		}

		public MTextDlg(VCadDrawTool DrawArea) : this()
		{
			this.DrawArea = DrawArea;
		}

		private void Apply()
		{
			// Removes carriage returns and splits on line feeds, so "A\r\nB" gives the two lines A
			// and B.
			string[] lines = txtText.Text.Replace("\r", string.Empty).Split('\n');
			if (!isNewDlg)
			{
				if (TextObj != null)
				{
					// In edit mode all lines are joined with spaces into the one string of the
					// picked text.
					TextObj.TextString = string.Join(" ", lines);
					TextObj.Update();
					TextObj.Invalidate();
				}
			}
			else if (txtText.Text.Length > 0)
			{
				double[] bl = DrawArea.GetObjectToPt(blPnt);
				double[] tr = DrawArea.GetObjectToPt(trPnt);
				// The top-left corner is the smaller X and the larger Y of the two corners.
				double left = Math.Min(bl[0], tr[0]);
				double top = Math.Max(bl[1], tr[1]);
				double height = H * (bScale > 0 ? bScale : 1.0);
				// The group name is built from the clock ticks and then passed by reference to
				// GetUniqueXPropName before it is used.
				string group = "MT" + DateTime.Now.Ticks.ToString();
				DrawArea.GetUniqueXPropName(ref group);
				// The texts drawn in the loop are made between the Begin and End calls on the
				// group.
				DrawArea.BeginXProp_MembKind(group);
				for (int i = 0; i < lines.Length; i++)
				{
					double y = top - height * (1.6 * i + 1.0);
					// Without a style name the short overload is used and R is not passed. With
					// one, the style, height and rotation R are passed.
					vdText text = string.IsNullOrEmpty(S)
						? DrawArea.DrawText(lines[i], left, y, height)
						: DrawArea.DrawText(lines[i], left, y, S, height, R, 0, 1.0);
					text.Update();
				}
				DrawArea.EndXProp_MembKind();
			}
			DrawArea.Redraw();
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>Property settings of MATCHPROP (option S): which properties are matched.</summary>
	public class PropSettingDlg : AbstractDialog
	{
		/// <summary>
		/// The index order matches the keys in the constructor and the flag order in MatchProp and
		/// Apply: colour, layer, linetype, ltscale, thickness, dimension, text, hatch.
		/// </summary>
		private readonly CheckBox[] boxes = new CheckBox[8];
		private MatchProperty _mp = new MatchProperty();

		public PropSettingDlg()
		{
			string[] keys = { "COLOR", "LAYER", "LINETYPE", "LTSCALE", "THICKNESS", "DIMENSION", "TEXT", "HATCH" };
			DlgLayout.Dialog(this, "PropSettingDlg", "PROPERTY_SETTINGS", 300, 160);
			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i] = DlgLayout.Add(this, new CheckBox(), 10 + (i % 2) * 145, 8 + (i / 2) * 26, 140, 22);
				boxes[i].Text = TC._K(keys[i]);
			}
			DlgLayout.Button(this, "OK", 115, 126, (s, e) => Apply());
			DlgLayout.Button(this, "CANCEL", 205, 126, (s, e) => Close());
		}

		public PropSettingDlg(VCadDrawTool DrawArea) : this()
		{
		}

		/// <summary>The settings shown; OK replaces them by the ticked boxes.</summary>
		public MatchProperty MatchProp
		{
			get { return _mp; }
			set
			{
				// A null value becomes all-false settings, and the boxes are then ticked from the
				// flags in array order.
				_mp = value ?? new MatchProperty();
				bool[] v = { _mp.ColorCheck, _mp.LayerCheck, _mp.LinetypeCheck, _mp.LTScaleCheck, _mp.ThicknessCheck, _mp.DimCheck, _mp.TextCheck, _mp.HatchCheck };
				for (int i = 0; i < boxes.Length; i++) boxes[i].Checked = v[i];
			}
		}

		private void Apply()
		{
			// Builds a new object rather than changing the one passed in, so the caller's
			// MatchProperty stays as it was until it reads MatchProp back.
			_mp = new MatchProperty
			{
				ColorCheck = boxes[0].Checked, LayerCheck = boxes[1].Checked, LinetypeCheck = boxes[2].Checked, LTScaleCheck = boxes[3].Checked,
				ThicknessCheck = boxes[4].Checked, DimCheck = boxes[5].Checked, TextCheck = boxes[6].Checked, HatchCheck = boxes[7].Checked,
			};
			DialogResult = DialogResult.OK;
			Close();
		}
	}

	/// <summary>
	/// Drawing library (DWGLIB): the library drawings of DrawLibStyleInCad, the one to insert and
	/// its scale; a file can be added to the library.
	/// </summary>
	public class InsertDwgLibraryDrawingDlg : CadDrawingWizardDlg
	{
		private readonly ListBox list = new ListBox();

		public InsertDwgLibraryDrawingDlg(VCadDrawTool drawArea)
			: base(drawArea, "InsertDwgLibraryDrawingDlg", "DRAWINGLIBRARY_DLGTITLE")
		{
			// The row lambdas capture this style object, so they read and write the shared
			// settings held by ParaManager.
			DrawLibStyleInCad style = ParaManager.Instance.DrawLibStyleInCad;
			list.Size = new Size(160, 100);
			// The last callback marks only the chosen entry as selected and clears all others. It
			// returns false when nothing is chosen.
			AddRow("DRAWING", list, FillList, () =>
			{
				DrawLibData_Maps maps = style.DrawLibDataMaps;
				if (list.SelectedIndex < 0) return false;
				for (int i = 0; i < maps.Count; i++) maps[i].m_bSelected = i == list.SelectedIndex;
				return true;
			});
			Button add = new Button();
			add.Text = TC._K("ADD_FILE");
			add.Click += (s, e) => AddFile();
			// Both callbacks of this row do nothing, and the second always returns true.
			AddRow("ADD_FILE", add, () => { }, () => true);
			AddNumber("SCALE", () => style.DrawLibScale, v => style.DrawLibScale = v);
		}

		protected override bool IsModifyMode
		{
			get { return ParaManager.Instance.DrawLibStyleInCad.CurrentModifyMode; }
		}

		private void FillList()
		{
			list.Items.Clear();
			foreach (DrawLibData data in ParaManager.Instance.DrawLibStyleInCad.DrawLibDataMaps)
			{
				// Shows the drawing name, or the file path when the name is empty. A marked entry
				// becomes the list selection, and if several are marked the last one wins.
				int i = list.Items.Add(data.m_strDrawName.Length > 0 ? data.m_strDrawName : data.m_strFilePath);
				if (data.m_bSelected) list.SelectedIndex = i;
			}
		}

		/// <summary>Adds a drawing file to the library and selects it.</summary>
		private void AddFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Drawing (*.dwg;*.dxf;*.vdf)|*.dwg;*.dxf;*.vdf";
			if (dlg.ShowDialog() != DialogResult.OK) return;
			DrawLibData_Maps maps = ParaManager.Instance.DrawLibStyleInCad.DrawLibDataMaps;
			// Clears every mark before adding, so the new file is the only one marked and FillList
			// selects it.
			for (int i = 0; i < maps.Count; i++) maps[i].m_bSelected = false;
			// The file name without its extension becomes the drawing name, so plan.dwg gives
			// plan.
			maps.Add(new DrawLibData(string.Empty, true, System.IO.Path.GetFileNameWithoutExtension(dlg.FileName), dlg.FileName));
			FillList();
		}
	}
}
