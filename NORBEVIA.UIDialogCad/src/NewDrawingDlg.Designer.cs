using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Drawing;
using DBMS.AppDB.DataClass.Parameters;
using DrawLib;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Base.Control;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// The form half of the new-drawing dialog: tab 1 picks the paper template (folder list,
	/// preview, paper size grid) and the scales, tab 2 holds the title block texts and the revision
	/// history. OK creates a CAD view from the data (or, in form-edit modify mode, sets Command to
	/// "REDRAW").
	/// </summary>
	public partial class NewDrawingDlg
	{
		private System.ComponentModel.IContainer components = null;
		private Janus.Windows.UI.Tab.UITab uiTab1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage1;
		private Janus.Windows.UI.Tab.UITabPage uiTabPage2;
		private System.Windows.Forms.Label labelFolder;
		private System.Windows.Forms.TextBox textBoxFolder;
		private Janus.Windows.EditControls.UIButton uiButtonExploreDWGFolder;
		private System.Windows.Forms.ListView listViewFolder;
		private System.Windows.Forms.GroupBox groupBox2;
		private AxVDrawLib5.AxVDraw vdpro;
		private GridControl gridDrawingSize;
		private System.Windows.Forms.Label labelDrawingScale;
		private TextBoxMS textBoxDrawingScale;
		private System.Windows.Forms.Label labelLineTypeScale;
		private TextBoxMS textBoxLineTypeScale;
		private System.Windows.Forms.Label labelMSRatioBeamSection;
		private TextBoxMS textBoxMSRatioBeamSection;
		private System.Windows.Forms.Label labelMSScaleBeamMember;
		private TextBoxMS textBoxMSScaleBeamMember;
		private System.Windows.Forms.CheckBox checkBoxNoBoundary;
		private GridControl gridDrawing;
		private GridControl gridRevHistory;
		private System.Windows.Forms.ContextMenu contextMenuRev;
		private System.Windows.Forms.MenuItem menuItemAddRow;
		private System.Windows.Forms.MenuItem menuItemRemoveRow;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

		/// <summary>Minimum member scale (denominator) per paper size key, e.g. "A1".</summary>
		private Dictionary<string, uint> _scaleTable = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);
		/// <summary>Paper size text ("841 x 594") per paper size key.</summary>
		private Hashtable _sizeTable = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private bool _formLoaded = false;
		private VCadDrawTool PrevDrawArea;
		private string _Command = string.Empty;

		/// <summary>"REDRAW" after OK in modify mode; empty otherwise.</summary>
		public string Command
		{
			get { return _Command; }
		}

		public NewDrawingDlg()
		{
			InitializeComponent();
			SetStyleAll();
		}

		/// <summary>The dialog with the given caption (used when drawings are generated).</summary>
		public NewDrawingDlg(string title) : this()
		{
			this.Text = title;
		}

		/// <summary>
		/// Runs the dialog without the user: the first listed template is taken when none is
		/// selected, then OK is pressed.
		/// </summary>
		public void AutoRun()
		{
			if (listViewFolder.SelectedItems.Count == 0 && listViewFolder.Items.Count > 0)
			{
				listViewFolder.Items[0].Selected = true;
			}
			uiButtonOk_Click(this, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.uiTab1 = new Janus.Windows.UI.Tab.UITab();
			this.uiTabPage1 = new Janus.Windows.UI.Tab.UITabPage();
			this.uiTabPage2 = new Janus.Windows.UI.Tab.UITabPage();
			this.labelFolder = new System.Windows.Forms.Label();
			this.textBoxFolder = new System.Windows.Forms.TextBox();
			this.uiButtonExploreDWGFolder = new Janus.Windows.EditControls.UIButton();
			this.listViewFolder = new System.Windows.Forms.ListView();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.vdpro = new AxVDrawLib5.AxVDraw();
			this.gridDrawingSize = new GridControl();
			this.labelDrawingScale = new System.Windows.Forms.Label();
			this.textBoxDrawingScale = new TextBoxMS();
			this.labelLineTypeScale = new System.Windows.Forms.Label();
			this.textBoxLineTypeScale = new TextBoxMS();
			this.labelMSRatioBeamSection = new System.Windows.Forms.Label();
			this.textBoxMSRatioBeamSection = new TextBoxMS();
			this.labelMSScaleBeamMember = new System.Windows.Forms.Label();
			this.textBoxMSScaleBeamMember = new TextBoxMS();
			this.checkBoxNoBoundary = new System.Windows.Forms.CheckBox();
			this.gridDrawing = new GridControl();
			this.gridRevHistory = new GridControl();
			this.contextMenuRev = new System.Windows.Forms.ContextMenu();
			this.menuItemAddRow = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveRow = new System.Windows.Forms.MenuItem();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			AddBaseStyles(this.gridDrawingSize);
			AddBaseStyles(this.gridDrawing);
			AddBaseStyles(this.gridRevHistory);
			// 
			// tab 1: template and scales
			// 
			this.labelFolder.Location = new System.Drawing.Point(8, 12);
			this.labelFolder.Size = new System.Drawing.Size(60, 18);
			this.labelFolder.Text = "Folder";
			this.textBoxFolder.Location = new System.Drawing.Point(70, 10);
			this.textBoxFolder.Name = "textBoxFolder";
			this.textBoxFolder.Size = new System.Drawing.Size(330, 19);
			this.textBoxFolder.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFolder_KeyDown);
			this.uiButtonExploreDWGFolder.Location = new System.Drawing.Point(405, 8);
			this.uiButtonExploreDWGFolder.Name = "uiButtonExploreDWGFolder";
			this.uiButtonExploreDWGFolder.Size = new System.Drawing.Size(30, 22);
			this.uiButtonExploreDWGFolder.Text = "...";
			this.uiButtonExploreDWGFolder.Click += new System.EventHandler(this.uiButtonExploreDWGFolder_Click);
			this.listViewFolder.FullRowSelect = true;
			this.listViewFolder.HideSelection = false;
			this.listViewFolder.Location = new System.Drawing.Point(8, 36);
			this.listViewFolder.MultiSelect = false;
			this.listViewFolder.Name = "listViewFolder";
			this.listViewFolder.Size = new System.Drawing.Size(427, 150);
			this.listViewFolder.View = System.Windows.Forms.View.Details;
			this.listViewFolder.SelectedIndexChanged += new System.EventHandler(this.listViewFolder_SelectedIndexChanged);
			this.groupBox2.Controls.Add(this.vdpro);
			this.groupBox2.Location = new System.Drawing.Point(443, 30);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(256, 184);
			this.groupBox2.Text = "Preview";
			this.vdpro.Location = new System.Drawing.Point(8, 16);
			this.vdpro.Name = "vdpro";
			this.vdpro.Size = new System.Drawing.Size(240, 160);
			this.vdpro.MouseMoveEvent += new AxVDrawLib5._DVdrawEvents_MouseMoveEventHandler(this.vdpro_MouseMoveEvent);
			this.gridDrawingSize.Location = new System.Drawing.Point(8, 194);
			this.gridDrawingSize.Name = "gridDrawingSize";
			this.gridDrawingSize.Size = new System.Drawing.Size(427, 66);
			this.gridDrawingSize.CurrentCellChanged += new System.EventHandler(this.gridDrawingSize_CurrentCellChanged);
			this.labelDrawingScale.Location = new System.Drawing.Point(443, 222);
			this.labelDrawingScale.Size = new System.Drawing.Size(150, 18);
			this.labelDrawingScale.Text = "Drawing Scale 1/";
			this.textBoxDrawingScale.IsInteger = true;
			this.textBoxDrawingScale.IsPositiveOnly = true;
			this.textBoxDrawingScale.Location = new System.Drawing.Point(600, 220);
			this.textBoxDrawingScale.Name = "textBoxDrawingScale";
			this.textBoxDrawingScale.Size = new System.Drawing.Size(99, 19);
			this.textBoxDrawingScale.TextChanged += new System.EventHandler(this.textBoxDrawingScale_TextChanged);
			this.labelLineTypeScale.Location = new System.Drawing.Point(443, 246);
			this.labelLineTypeScale.Size = new System.Drawing.Size(150, 18);
			this.labelLineTypeScale.Text = "Line Type Scale";
			this.textBoxLineTypeScale.IsDouble = true;
			this.textBoxLineTypeScale.IsPositiveOnly = true;
			this.textBoxLineTypeScale.Location = new System.Drawing.Point(600, 244);
			this.textBoxLineTypeScale.Name = "textBoxLineTypeScale";
			this.textBoxLineTypeScale.Size = new System.Drawing.Size(99, 19);
			this.labelMSRatioBeamSection.Location = new System.Drawing.Point(8, 270);
			this.labelMSRatioBeamSection.Size = new System.Drawing.Size(200, 18);
			this.labelMSRatioBeamSection.Text = "Section / Member Scale Ratio";
			this.textBoxMSRatioBeamSection.IsDouble = true;
			this.textBoxMSRatioBeamSection.IsPositiveOnly = true;
			this.textBoxMSRatioBeamSection.Location = new System.Drawing.Point(215, 268);
			this.textBoxMSRatioBeamSection.Name = "textBoxMSRatioBeamSection";
			this.textBoxMSRatioBeamSection.Size = new System.Drawing.Size(80, 19);
			this.textBoxMSRatioBeamSection.TextChanged += new System.EventHandler(this.textBoxMSRatioBeamSection_TextChanged);
			this.labelMSScaleBeamMember.Location = new System.Drawing.Point(8, 294);
			this.labelMSScaleBeamMember.Size = new System.Drawing.Size(200, 18);
			this.labelMSScaleBeamMember.Text = "Member Scale 1/";
			this.textBoxMSScaleBeamMember.IsInteger = true;
			this.textBoxMSScaleBeamMember.IsPositiveOnly = true;
			this.textBoxMSScaleBeamMember.Location = new System.Drawing.Point(215, 292);
			this.textBoxMSScaleBeamMember.Name = "textBoxMSScaleBeamMember";
			this.textBoxMSScaleBeamMember.Size = new System.Drawing.Size(80, 19);
			this.checkBoxNoBoundary.Location = new System.Drawing.Point(443, 270);
			this.checkBoxNoBoundary.Name = "checkBoxNoBoundary";
			this.checkBoxNoBoundary.Size = new System.Drawing.Size(256, 20);
			this.checkBoxNoBoundary.Text = "Hide drawing boundary";
			this.uiTabPage1.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.labelFolder, this.textBoxFolder, this.uiButtonExploreDWGFolder, this.listViewFolder, this.groupBox2,
				this.gridDrawingSize, this.labelDrawingScale, this.textBoxDrawingScale, this.labelLineTypeScale,
				this.textBoxLineTypeScale, this.labelMSRatioBeamSection, this.textBoxMSRatioBeamSection,
				this.labelMSScaleBeamMember, this.textBoxMSScaleBeamMember, this.checkBoxNoBoundary });
			this.uiTabPage1.Name = "uiTabPage1";
			this.uiTabPage1.Text = "Form";
			// 
			// tab 2: title block and revision history
			// 
			this.gridDrawing.Location = new System.Drawing.Point(8, 8);
			this.gridDrawing.Name = "gridDrawing";
			this.gridDrawing.Size = new System.Drawing.Size(691, 110);
			this.menuItemAddRow.Text = "Add Row";
			this.menuItemAddRow.Click += new System.EventHandler(this.menuItemAddRow_Click);
			this.menuItemRemoveRow.Text = "Remove Row";
			this.menuItemRemoveRow.Click += new System.EventHandler(this.menuItemRemoveRow_Click);
			this.contextMenuRev.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { this.menuItemAddRow, this.menuItemRemoveRow });
			this.gridRevHistory.ContextMenu = this.contextMenuRev;
			this.gridRevHistory.Location = new System.Drawing.Point(8, 126);
			this.gridRevHistory.Name = "gridRevHistory";
			this.gridRevHistory.Size = new System.Drawing.Size(691, 186);
			this.uiTabPage2.Controls.Add(this.gridDrawing);
			this.uiTabPage2.Controls.Add(this.gridRevHistory);
			this.uiTabPage2.Name = "uiTabPage2";
			this.uiTabPage2.Text = "Drawing";
			this.uiTab1.Location = new System.Drawing.Point(8, 8);
			this.uiTab1.Name = "uiTab1";
			this.uiTab1.Size = new System.Drawing.Size(715, 345);
			this.uiTab1.TabPages.AddRange(new Janus.Windows.UI.Tab.UITabPage[] { this.uiTabPage1, this.uiTabPage2 });
			// 
			// buttons
			// 
			this.uiButtonOk.Enabled = false;
			this.uiButtonOk.Location = new System.Drawing.Point(553, 360);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(80, 24);
			this.uiButtonOk.Text = "OK";
			this.uiButtonOk.Click += new System.EventHandler(this.uiButtonOk_Click);
			this.uiButtonCancel.Location = new System.Drawing.Point(643, 360);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.uiButtonCancel.Text = "Cancel";
			this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
			// 
			// NewDrawingDlg
			// 
			this.ClientSize = new System.Drawing.Size(731, 392);
			this.Controls.Add(this.uiTab1);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewDrawingDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Drawing";
			this.Load += new System.EventHandler(this.NewDrawingDlg_Load);
			this.Closed += new System.EventHandler(this.NewDrawingDlg_Closed);
			this.ResumeLayout(false);
		}

		/// <summary>The base styles every grid of the program carries (UIStyle restyles them by name).</summary>
		private static void AddBaseStyles(GridControl grid)
		{
			string[] names = { "Header", "Standard", "Column Header", "Row Header", "cstyleReadOnly", "cstyleDisable" };
			GridBaseStyle[] styles = new GridBaseStyle[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				styles[i] = new GridBaseStyle();
				styles[i].Name = names[i];
			}
			grid.BaseStylesMap.AddRange(styles);
		}

		/// <summary>
		/// Grid shapes and captions: the paper grid (file, size key, size), the title block grid
		/// (drawing no., drawing name, project name, scale, CAD file name) and the revision grid
		/// (no., design, drawn, check, comment, date; data from row 2).
		/// </summary>
		private void InitializeGridLayout()
		{
			gridDrawingSize.RowCount = 3;
			gridDrawingSize.ColCount = 2;
			gridDrawingSize[1, 1].Text = TC._K("FORM_FILE");
			gridDrawingSize[2, 1].Text = TC._K("PAPER_SIZE");
			gridDrawingSize[3, 1].Text = TC._K("PAPER_DIMENSION");
			StringCollection sizes = new StringCollection();
			_sizeTable.Clear();
			foreach (string name in PaperSize.GetPaperSizes())
			{
				string[] parts = name.Split('_');
				sizes.Add(parts[0]);
				_sizeTable[parts[0]] = string.Format("{0} x {1}", parts[1], parts[2]);
			}
			gridDrawingSize[2, 2].CellType = "ComboBox";
			gridDrawingSize[2, 2].ChoiceList = sizes;
			for (int r = 1; r <= 3; r++)
			{
				gridDrawingSize[r, 1].ReadOnly = true;
			}
			gridDrawingSize[1, 2].ReadOnly = true;
			gridDrawingSize[3, 2].ReadOnly = true;

			gridDrawing.RowCount = 5;
			gridDrawing.ColCount = 2;
			gridDrawing[1, 1].Text = TC._K("DRAWING_NO");
			gridDrawing[2, 1].Text = TC._K("DRAWING_NAME");
			gridDrawing[3, 1].Text = TC._K("CONSTNAME");
			gridDrawing[4, 1].Text = TC._K("_SCALE");
			gridDrawing[5, 1].Text = TC._K("FILE_NAME");
			for (int r = 1; r <= 5; r++)
			{
				gridDrawing[r, 1].ReadOnly = true;
			}

			gridRevHistory.RowCount = 2;
			gridRevHistory.ColCount = 6;
			string[] heads = { "NO.", "_CHARGE", "_DRAWN", "_CHECK", "COMMENT", "_DATE" };
			for (int c = 1; c <= 6; c++)
			{
				gridRevHistory[1, c].Text = TC._K(heads[c - 1]);
				gridRevHistory[1, c].ReadOnly = true;
			}
			gridRevHistory[2, 1].Text = "1";
		}

		/// <summary>
		/// The smallest member scale (a standard denominator) at which the longest continuous
		/// beam, times the section ratio, fits across each paper width.
		/// </summary>
		private void SetMinScaleTable()
		{
			uint[] standard = { 1, 2, 5, 10, 20, 25, 30, 40, 50, 60, 75, 80, 100, 120, 150, 200, 250, 300, 400, 500, 600, 750, 1000, 1200, 1500, 2000, 2500, 3000, 5000, 10000 };
			double ratio = textBoxMSRatioBeamSection.Text.Length > 0 ? textBoxMSRatioBeamSection.DoubleValue : 1.0;
			double length = GetMaxContBeamLength() * ratio / (double)ParaManager.Instance.UnitLengthFactor;

			_scaleTable.Clear();
			foreach (string name in PaperSize.GetPaperSizes())
			{
				string[] parts = name.Split('_');
				double width = double.Parse(parts[1]);
				uint scale = standard[standard.Length - 1];
				foreach (uint s in standard)
				{
					if (length / s <= width)
					{
						scale = s;
						break;
					}
				}
				_scaleTable[parts[0]] = scale;
			}
		}

		/// <summary>The name with " (n)" added, n counting up until no CAD view has that name.</summary>
		private string GetNoDuplicateName(string name)
		{
			string candidate = name;
			for (int n = 1; _iDialogManager.Manager.IsExistEqualCadName(candidate); n++)
			{
				candidate = string.Format("{0} ({1})", name, n);
			}
			return candidate;
		}

		private void GetDataForDrawing(ref NewDrawingData data)
		{
			data.DrawingFile = (string)gridDrawingSize[1, 2].Tag ?? string.Empty;
			data.DrawingSize = gridDrawingSize[2, 2].Text;
			data.DrawingPageSize = gridDrawingSize[3, 2].Text;
			data.DrawingScale = textBoxDrawingScale.DoubleValue;
			data.LineTypeScale = textBoxLineTypeScale.DoubleValue;
			data.DrawingNo = new TwoStringStruc(gridDrawing[1, 2].Text, gridDrawing[1, 1].Text);
			data.DrawingName = new TwoStringStruc(gridDrawing[2, 2].Text, gridDrawing[2, 1].Text);
			data.ProjName = new TwoStringStruc(gridDrawing[3, 2].Text, gridDrawing[3, 1].Text);
			data.Scale = new TwoStringStruc(gridDrawing[4, 2].Text, gridDrawing[4, 1].Text);
			data.FileName = new TwoStringStruc(gridDrawing[5, 2].Text, gridDrawing[5, 1].Text);

			T_RevHistory_List revs = new T_RevHistory_List();
			for (int r = 2; r <= gridRevHistory.RowCount; r++)
			{
				revs.Add(new RevHistory(gridRevHistory[r, 2].Text, gridRevHistory[r, 3].Text, gridRevHistory[r, 4].Text,
					gridRevHistory[r, 5].Text, gridRevHistory[r, 6].Text));
			}
			data.RevHistoryList = revs;
		}

		/// <summary>Opens the template in the preview control and fits it.</summary>
		private void Preview(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName)) return;
			PrevDrawArea.Open(fileName);
			PrevDrawArea.ZoomExtents();
		}

		/// <summary>
		/// Fills the controls from the last used values: the form-edit data in modify mode,
		/// otherwise the beam list style (paper, scales, boundary) and the project name.
		/// </summary>
		private void SetDefaultValue()
		{
			BeamListStyle style = ParaManager.Instance.BeamListStyle;
			NewDrawingData data = ParaManager.Instance.FormEditStyleInCad.NewDrawingData;
			bool modify = ParaManager.Instance.FormEditStyleInCad.CurrentModifyMode && data != null;

			string paperPath = modify && data.DrawingFile.Length > 0 ? data.DrawingFile : style.PaperPath;
			string folder = string.IsNullOrEmpty(paperPath) ? string.Empty : System.IO.Path.GetDirectoryName(paperPath);
			if (folder.Length == 0 || !System.IO.Directory.Exists(folder))
			{
				folder = Application.StartupPath + "\\..\\data\\ExternalLibrary";
			}
			textBoxFolder.Text = folder;

			// The paper size key the member scale is looked up by, until a listed template names one.
			string paperKey = modify && data.DrawingSize.Length > 0 ? data.DrawingSize
				: !string.IsNullOrEmpty(style.PaperName) ? style.PaperName : "A1";
			gridDrawingSize[2, 2].Text = paperKey;
			gridDrawingSize[3, 2].Text = (string)_sizeTable[paperKey] ?? string.Empty;

			SetMinScaleTable();
			DisplayFileInfo(folder);

			textBoxMSRatioBeamSection.Text = style.SectionRatio.ToString();
			textBoxMSScaleBeamMember.Text = style.MemberScale.ToString();
			checkBoxNoBoundary.Checked = style.HideDrawingBoundary;
			textBoxDrawingScale.Text = (modify ? (uint)data.DrawingScale : style.DrawingScale).ToString();
			textBoxLineTypeScale.Text = (modify ? data.LineTypeScale : 1.0).ToString();
			gridDrawing[4, 2].Text = string.Format("1/{0}", textBoxDrawingScale.Text);

			if (modify)
			{
				gridDrawing[1, 2].Text = data.DrawingNo.String1;
				gridDrawing[2, 2].Text = data.DrawingName.String1;
				gridDrawing[3, 2].Text = data.ProjName.String1;
				gridDrawing[5, 2].Text = data.FileName.String1;
				gridRevHistory.RowCount = Math.Max(2, data.RevHistoryList.Count + 1);
				for (int i = 0; i < data.RevHistoryList.Count; i++)
				{
					RevHistory rev = data.RevHistoryList[i];
					gridRevHistory[i + 2, 1].Text = (i + 1).ToString();
					gridRevHistory[i + 2, 2].Text = rev.Design;
					gridRevHistory[i + 2, 3].Text = rev.Drawn;
					gridRevHistory[i + 2, 4].Text = rev.Check;
					gridRevHistory[i + 2, 5].Text = rev.Comment;
					gridRevHistory[i + 2, 6].Text = rev.Date;
				}
			}
			else
			{
				gridDrawing[5, 2].Text = "Drawing" + (_iDialogManager != null ? (_iDialogManager.Manager.ViewMgr.CadViewCount + 1).ToString() : "1");
			}

			string paperName = System.IO.Path.GetFileName(paperPath ?? string.Empty);
			foreach (ListViewItem item in listViewFolder.Items)
			{
				if (string.Equals(item.Text, paperName, StringComparison.OrdinalIgnoreCase))
				{
					item.Selected = true;
					break;
				}
			}
		}
	}
}
