/*
 * Shows a drawing's external-reference blocks in a list and starts the attach workflow from it.
 * The parameterless constructor builds the controls, applies the shared style and adds six list
 * columns. The DrawArea constructor then reads the drawing's blocks into rows. The list and the
 * tree occupy the same bounds, and the two radio buttons switch which one is visible. The Attach
 * button may add a picked .dwg file as a block first. It then hides this dialog while
 * AttachXrefDlg runs modally through the UI manager.
 */
using System.Windows.Forms;
using VDLib = VDrawI5;

namespace NORBEVIA.UIProcess.Dialog
{
	public class XrefManagerDlg : NORBEVIA.UIProcess.Base.AbstractDialog
	{
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rBtnList;
		private System.Windows.Forms.RadioButton rBtnTree;
		private System.Windows.Forms.ListView lvXref;
		private System.Windows.Forms.GroupBox grXref;
		private Janus.Windows.EditControls.UIButton uiButtonOk;
		private Janus.Windows.EditControls.UIButton uiButtonCancel;
		private System.Windows.Forms.TextBox txtPath;
		private Janus.Windows.EditControls.UIButton uiButtonBrowse;
		private Janus.Windows.EditControls.UIButton uiButtonSavePath;
		private Janus.Windows.EditControls.UIButton uiButtonAttach;
		private Janus.Windows.EditControls.UIButton uiButtonDetach;
		private Janus.Windows.EditControls.UIButton uiButtonReload;
		private Janus.Windows.EditControls.UIButton uiButtonUnload;
		private Janus.Windows.EditControls.UIButton uiButtonBind;
		private System.Windows.Forms.TreeView tvXref;
		private System.Windows.Forms.OpenFileDialog OpenDlg;
		/// <summary>
		/// Set only by BindingXref, to the collection that DrawArea.GetBlocks returned.
		/// </summary>
		private VDLib.vdBlocks blks;

		DrawLib.VCadDrawTool DrawArea;
		/// <summary>
		/// Replaced on each Attach click; isOK is read from it after its modal loop ends.
		/// </summary>
		public AttachXrefDlg attDlg;

		protected NORBEVIA.UIProcess.Base.IUIManager _UIMgr;
		/// <summary>
		/// Write-only; this setter is the only place shown that assigns _UIMgr, which the Attach
		/// handler dereferences.
		/// </summary>
		public NORBEVIA.UIProcess.Base.IUIManager _UIManager
		{
			set
			{
				_UIMgr = value;
			}
		}

		// < summary>
		// Constructor
		// </ summary>
		public XrefManagerDlg()
		{
			InitializeComponent();
			TranslatedStrings();
			SetStyleAll();
			InitializeListView();
		}

		/// <summary>
		/// Chaining to the parameterless constructor makes the columns exist before BindingXref
		/// adds subitems. Without DrawArea the list stays empty.
		/// </summary>
		public XrefManagerDlg(DrawLib.VCadDrawTool DrawArea)
			: this()
		{
			this.DrawArea = DrawArea;
			BindingXref();
		}

		# region Windows フォーム デザイナで生成されたコード
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		// < summary>
		// 必要なデザイナ サポート メソッドです。このメソッドの内容を
		// コード エディタで変更しないでください。
		// </ summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.rBtnTree = new System.Windows.Forms.RadioButton();
			this.rBtnList = new System.Windows.Forms.RadioButton();
			this.lvXref = new System.Windows.Forms.ListView();
			this.grXref = new System.Windows.Forms.GroupBox();
			this.uiButtonSavePath = new Janus.Windows.EditControls.UIButton();
			this.uiButtonBrowse = new Janus.Windows.EditControls.UIButton();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.uiButtonOk = new Janus.Windows.EditControls.UIButton();
			this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
			this.uiButtonAttach = new Janus.Windows.EditControls.UIButton();
			this.uiButtonDetach = new Janus.Windows.EditControls.UIButton();
			this.uiButtonReload = new Janus.Windows.EditControls.UIButton();
			this.uiButtonUnload = new Janus.Windows.EditControls.UIButton();
			this.uiButtonBind = new Janus.Windows.EditControls.UIButton();
			this.tvXref = new System.Windows.Forms.TreeView();
			this.OpenDlg = new System.Windows.Forms.OpenFileDialog();
			this.panel1.SuspendLayout();
			this.grXref.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rBtnTree);
			this.panel1.Controls.Add(this.rBtnList);
			this.panel1.Location = new System.Drawing.Point(3, 6);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(81, 42);
			this.panel1.TabIndex = 17;
			// 
			// rBtnTree
			// 
			this.rBtnTree.Appearance = System.Windows.Forms.Appearance.Button;
			this.rBtnTree.Location = new System.Drawing.Point(39, 9);
			this.rBtnTree.Name = "rBtnTree";
			this.rBtnTree.Size = new System.Drawing.Size(27, 27);
			this.rBtnTree.TabIndex = 1;
			this.rBtnTree.Text = "T";
			this.rBtnTree.CheckedChanged += new System.EventHandler(this.rBtnTree_CheckedChanged);
			// 
			// rBtnList
			// 
			this.rBtnList.Appearance = System.Windows.Forms.Appearance.Button;
			this.rBtnList.Checked = true;
			this.rBtnList.Location = new System.Drawing.Point(9, 9);
			this.rBtnList.Name = "rBtnList";
			this.rBtnList.Size = new System.Drawing.Size(27, 27);
			this.rBtnList.TabIndex = 0;
			this.rBtnList.TabStop = true;
			this.rBtnList.Text = "L";
			this.rBtnList.CheckedChanged += new System.EventHandler(this.rBtnList_CheckedChanged);
			// 
			// lvXref
			// 
			this.lvXref.Location = new System.Drawing.Point(12, 51);
			this.lvXref.Name = "lvXref";
			this.lvXref.Size = new System.Drawing.Size(552, 168);
			this.lvXref.TabIndex = 18;
			// 
			// grXref
			// 
			this.grXref.Controls.Add(this.uiButtonSavePath);
			this.grXref.Controls.Add(this.uiButtonBrowse);
			this.grXref.Controls.Add(this.txtPath);
			this.grXref.Location = new System.Drawing.Point(12, 228);
			this.grXref.Name = "grXref";
			this.grXref.Size = new System.Drawing.Size(657, 51);
			this.grXref.TabIndex = 19;
			this.grXref.TabStop = false;
			this.grXref.Text = "Xref Found At";
			// 
			// uiButtonSavePath
			// 
			this.uiButtonSavePath.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonSavePath.Location = new System.Drawing.Point(559, 20);
			this.uiButtonSavePath.Name = "uiButtonSavePath";
			this.uiButtonSavePath.Size = new System.Drawing.Size(87, 24);
			this.uiButtonSavePath.TabIndex = 23;
			this.uiButtonSavePath.Text = "Save Path";
			this.uiButtonSavePath.UseThemes = false;
			// 
			// uiButtonBrowse
			// 
			this.uiButtonBrowse.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonBrowse.Location = new System.Drawing.Point(468, 20);
			this.uiButtonBrowse.Name = "uiButtonBrowse";
			this.uiButtonBrowse.Size = new System.Drawing.Size(87, 24);
			this.uiButtonBrowse.TabIndex = 22;
			this.uiButtonBrowse.Text = "Browse...";
			this.uiButtonBrowse.UseThemes = false;
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(9, 21);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(447, 19);
			this.txtPath.TabIndex = 0;
			this.txtPath.Text = "";
			// 
			// uiButtonOk
			// 
			this.uiButtonOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonOk.Location = new System.Drawing.Point(453, 288);
			this.uiButtonOk.Name = "uiButtonOk";
			this.uiButtonOk.Size = new System.Drawing.Size(99, 27);
			this.uiButtonOk.TabIndex = 21;
			this.uiButtonOk.Text = "OK";
			this.uiButtonOk.UseThemes = false;
			// 
			// uiButtonCancel
			// 
			this.uiButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButtonCancel.Location = new System.Drawing.Point(562, 288);
			this.uiButtonCancel.Name = "uiButtonCancel";
			this.uiButtonCancel.Size = new System.Drawing.Size(99, 27);
			this.uiButtonCancel.TabIndex = 20;
			this.uiButtonCancel.Text = "Cancel";
			this.uiButtonCancel.UseThemes = false;
			// 
			// uiButtonAttach
			// 
			this.uiButtonAttach.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonAttach.Location = new System.Drawing.Point(573, 52);
			this.uiButtonAttach.Name = "uiButtonAttach";
			this.uiButtonAttach.Size = new System.Drawing.Size(96, 27);
			this.uiButtonAttach.TabIndex = 22;
			this.uiButtonAttach.Text = "Attach...";
			this.uiButtonAttach.UseThemes = false;
			this.uiButtonAttach.Click += new System.EventHandler(this.uiButtonAttach_Click);
			// 
			// uiButtonDetach
			// 
			this.uiButtonDetach.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonDetach.Location = new System.Drawing.Point(573, 87);
			this.uiButtonDetach.Name = "uiButtonDetach";
			this.uiButtonDetach.Size = new System.Drawing.Size(96, 27);
			this.uiButtonDetach.TabIndex = 23;
			this.uiButtonDetach.Text = "Detach";
			this.uiButtonDetach.UseThemes = false;
			// 
			// uiButtonReload
			// 
			this.uiButtonReload.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonReload.Location = new System.Drawing.Point(573, 122);
			this.uiButtonReload.Name = "uiButtonReload";
			this.uiButtonReload.Size = new System.Drawing.Size(96, 27);
			this.uiButtonReload.TabIndex = 24;
			this.uiButtonReload.Text = "Reload";
			this.uiButtonReload.UseThemes = false;
			// 
			// uiButtonUnload
			// 
			this.uiButtonUnload.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonUnload.Location = new System.Drawing.Point(573, 157);
			this.uiButtonUnload.Name = "uiButtonUnload";
			this.uiButtonUnload.Size = new System.Drawing.Size(96, 27);
			this.uiButtonUnload.TabIndex = 25;
			this.uiButtonUnload.Text = "Unload";
			this.uiButtonUnload.UseThemes = false;
			// 
			// uiButtonBind
			// 
			this.uiButtonBind.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.uiButtonBind.Location = new System.Drawing.Point(573, 192);
			this.uiButtonBind.Name = "uiButtonBind";
			this.uiButtonBind.Size = new System.Drawing.Size(96, 27);
			this.uiButtonBind.TabIndex = 26;
			this.uiButtonBind.Text = "Bind...";
			this.uiButtonBind.UseThemes = false;
			// 
			// tvXref
			// 
			this.tvXref.ImageIndex = -1;
			this.tvXref.Location = new System.Drawing.Point(12, 51);
			this.tvXref.Name = "tvXref";
			this.tvXref.SelectedImageIndex = -1;
			this.tvXref.Size = new System.Drawing.Size(552, 168);
			this.tvXref.TabIndex = 27;
			// 
			// XrefManagerDlg
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 12);
			this.ClientSize = new System.Drawing.Size(678, 327);
			this.Controls.Add(this.tvXref);
			this.Controls.Add(this.uiButtonBind);
			this.Controls.Add(this.uiButtonUnload);
			this.Controls.Add(this.uiButtonReload);
			this.Controls.Add(this.uiButtonDetach);
			this.Controls.Add(this.uiButtonAttach);
			this.Controls.Add(this.uiButtonOk);
			this.Controls.Add(this.uiButtonCancel);
			this.Controls.Add(this.grXref);
			this.Controls.Add(this.lvXref);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "XrefManagerDlg";
			this.ShowInTaskbar = false;
			this.Text = "External Referance";
			this.Load += new System.EventHandler(this.XrefManagerDlg_Load);
			this.panel1.ResumeLayout(false);
			this.grXref.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		# endregion

		/// <summary>
		/// Fills the list with one row per block whose xref flag is "found"; other blocks add no
		/// row. Subitems must be added in the column order set in InitializeListView: state, size,
		/// type, date, path.
		/// </summary>
		private void BindingXref()
		{
			blks = DrawArea.GetBlocks();
			// Tracks the row just added, so it equals the number of rows only if the list started
			// empty; calling this twice would write subitems onto the wrong rows.
			int lvItemIndex = 0;
			string Path;
			System.IO.FileInfo info;
			foreach (VDLib.vdBlock item in blks)
			{
				if (item.XrefFlag == VDLib.VdConstXrefFlag.XrefON)
				{
					// Items.Add creates the row with the block name as column 0; the SubItems that
					// follow fill columns 1 to 5.
					lvXref.Items.Add(item.Name);
					// Every listed row gets the same fixed text here, whatever the block's load
					// state.
					lvXref.Items[lvItemIndex].SubItems.Add("status");
					Path = item.XrefPath;
					// FileInfo.Length throws when the file at the xref path does not exist, so the
					// size is left empty for a missing file.
					info = new System.IO.FileInfo(Path);
					lvXref.Items[lvItemIndex].SubItems.Add(info.Exists ? info.Length.ToString() : "");
					lvXref.Items[lvItemIndex].SubItems.Add(item.Type);
					lvXref.Items[lvItemIndex].SubItems.Add(info.CreationTime.ToString());
					lvXref.Items[lvItemIndex].SubItems.Add(item.XrefPath);
					lvItemIndex++;
				}
			}
		}

		private void SetStyleAll()
		{
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetFormControls(this);
		}

		private void TranslatedStrings()
		{
		}

		private void InitializeListView()
		{
			// Each Add sets a header from its first argument. The assignments below then replace
			// those texts, so the headers users see are the ones set at 334–339.
			lvXref.Columns.Add("Name", 100, HorizontalAlignment.Left);
			lvXref.Columns.Add("state", 100, HorizontalAlignment.Left);
			lvXref.Columns.Add("size", 100, HorizontalAlignment.Left);
			lvXref.Columns.Add("shape", 100, HorizontalAlignment.Left);
			lvXref.Columns.Add("date", 100, HorizontalAlignment.Left);
			lvXref.Columns.Add("path", 100, HorizontalAlignment.Left);

			lvXref.Columns[0].Text = "Name";
			lvXref.Columns[1].Text = "State";
			lvXref.Columns[2].Text = "Size";
			lvXref.Columns[3].Text = "Type";
			lvXref.Columns[4].Text = "Date";
			lvXref.Columns[5].Text = "Saved Path";

			lvXref.View = View.Details;
			// Allows the Name cell to be edited in place. Nothing shown writes the edit back to
			// the block.
			lvXref.LabelEdit = true;

			// The tree starts hidden because the designer checks rBtnList by default.
			tvXref.Visible = false;
		}

		private void XrefManagerDlg_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Fires on both check and uncheck of either button, so the last handler to run decides
		/// which view shows.
		/// </summary>
		private void rBtnTree_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lvXref.Visible = false;
			this.tvXref.Visible = true;
		}

		private void rBtnList_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lvXref.Visible = true;
			this.tvXref.Visible = false;
		}

		private void uiButtonAttach_Click(object sender, System.EventArgs e)
		{
			string Path = "";
			// A file is picked and added as a block only when no reference is listed; the attach
			// dialog opens in both cases unless the pick is cancelled.
			if (lvXref.Items.Count == 0)
			{
				Path = OpenFile();
				if (Path == "F")
					return;
				// The picked drawing becomes a block before the attach dialog opens, so that
				// dialog can work with it.
				DrawArea.AddBlockFromFile(Path);
			}
			// This dialog hides while the attach dialog is modal and closes only if that dialog
			// reports OK; otherwise it shows again.
			this.Visible = false;
			attDlg = new AttachXrefDlg(DrawArea);
			// Needs _UIManager to have been set before this click, as _UIMgr is dereferenced here.
			attDlg.Owner = _UIMgr.MainForm;
			attDlg.Initialize(_UIMgr.DialogMgr, attDlg.Name, false);
			// Blocks until the attach dialog closes. Its isOK flag then decides whether this
			// dialog reappears or closes.
			attDlg.ShowDialog(_UIMgr);

			if (attDlg.isOK == false)
				this.Visible = true;
			else
			{
				this.Visible = false;
				this.Close();
			}
		}

		private string OpenFile()
		{

			// A new dialog is created on every call, so the InitialDirectory setting applies each
			// time.
			System.Windows.Forms.OpenFileDialog fileDlg = new System.Windows.Forms.OpenFileDialog();
			fileDlg.InitialDirectory = "c:\\";
			fileDlg.Filter = "dwg files (*.dwg)|*.dwg";

			// The filter has a single entry, so index 2 is past its end.
			fileDlg.FilterIndex = 2;

			// After the dialog closes, the process's current directory is set back to what it was
			// before the dialog opened.
			fileDlg.RestoreDirectory = true;

			if (fileDlg.ShowDialog() == DialogResult.OK)
			{
				return fileDlg.FileName;
			}
			// A cancelled pick returns "F", not an empty string, and the caller checks for it.
			return "F";
		}
	}
}
