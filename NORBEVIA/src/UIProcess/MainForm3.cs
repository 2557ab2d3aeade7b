/*
 * Main MDI window of the application. The constructor builds the docked trees, the command bars
 * and the status bar, and registers them with the shared UIManager singleton. It also loads styles
 * and rewrites Commands.txt with the aliases from mcad.cmd before the text command line loads that
 * file. At run time, MDI child activation does two things. It switches menus, dialogs and panels
 * only when the view's pre/CAD mode changes. It also hands the active CAD view's document to the
 * command line and the layer and entity bars. SetDocument attaches the document's prompt,
 * action-finish, grip and modify events. These feed the prompt label, the history box and the
 * snap, grid, ortho and osnap status panels, and those panels are kept in step with ViewMgr. Keys
 * pressed in the trees, the history box or the status bar are forwarded to the command line only
 * while a CAD-mode view is selected. Closing goes through UIManager.CloseProject, and layouts and
 * preferences are saved only after it succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using System.IO;
using System.Runtime.InteropServices;
using System.Management;
using DBMS.AppDB.DataClass;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdCollections;
using DBMS.AppDB;
using MiviTro.Actions;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UICommandPre;
using NORBEVIA.CAD.Controls.CommandLine;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// Main MDI window. It hosts the navigation trees, the CAD command line and history, the
	/// snap/grid/ortho/osnap status toggles and the slab-zone display switches.
	/// </summary>
	public class MainForm3 : Form
	{
		private OpenFileDialog openFileDialog1;
		/// <summary>
		/// Holds seven panels that the code looks up by key: CursorPosition, ProgressKey, UnitKey,
		/// SnapKey, GridKey, OrthoKey and OsnapKey. The on/off state of a toggle panel lives only
		/// in its Text, which the code compares with ToggleKeyOnText.
		/// </summary>
		private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
		/// <summary>
		/// Owns the docked panel groups and the tabbed MDI area. Its MdiTabInitialize and
		/// MdiTabMouseDown events style new tabs and show the tab menu.
		/// </summary>
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		/// <summary>
		/// This panel hosts two trees. InitialIzePanel registers it under both PRE_MENUTREE and
		/// PLANVIEWLIST.
		/// </summary>
		private UIPanel uiPanelMenu;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelMenuContainer;
		/// <summary>
		/// Holds the floor tree, the slab zone tool strip and the user drawing tree.
		/// InitialIzePanel registers it under both FLOORFRAME and USERDRAWING.
		/// </summary>
		private UIPanel uiPanelFloor;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelFloorContainer;
		/// <summary>
		/// Panel with the command history, the prompt label and the input box. It is registered as
		/// CAD_COMMAND.
		/// </summary>
		private UIPanel uiPanelCadCmd;
		private UIPanelInnerContainer uiPanelCadCmdContainer;
		private UIPanel uiPanelCadStatus;
		private UIPanelInnerContainer uiPanelCadStatusContainer;
		/// <summary>
		/// Input box for typed commands. It is exposed as cmdLine, and SendKeyCommandLine forwards
		/// keys to it from the trees, the history box and the status bar.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxCommandLine;
		private System.Windows.Forms.TextBox sendedText;
		private System.Windows.Forms.Label sendedLabel;
		/// <summary>
		/// Read-only look, black background. It fills the CAD_OUTPUT panel that shares the bottom
		/// group with the command panel.
		/// </summary>
		private System.Windows.Forms.RichTextBox textBoxCadStatus;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanelGroupPre;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanelGroupCadCommand;

		private NORBEVIA.UIProcess.Base.TreeViewMS treeViewPreMenu;
		private NORBEVIA.UIProcess.Base.TreeViewMS treeViewFloor;

		public System.Windows.Forms.TextBox cmdLine
		{
			get
			{
				return this.textBoxCommandLine;
			}
		}

		public System.Windows.Forms.TextBox SendText
		{
			get
			{
				return this.sendedText;
			}
		}

		public System.Windows.Forms.Label SendLabel
		{
			get
			{
				return this.sendedLabel;
			}
		}

		/// <summary>
		/// Prompt label, exposed as PromptText. CommandAction_OnPrompt sets its text, and its width
		/// decides where the input box starts.
		/// </summary>
		private System.Windows.Forms.Label lblCommand;
		/// <summary>
		/// Read-only command history, exposed as History. Every append raises
		/// rtbCmdList_TextChanged, which scrolls to the last line.
		/// </summary>
		private System.Windows.Forms.RichTextBox rtbCmdList;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.UI.Dock.UIPanelGroup uiPanelGroup1;
		private Janus.Windows.UI.Dock.UIPanel uiPanelSection;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelSectionContainer;
		/// <summary>
		/// Frame behind the prompt label and the input box. Clicking it moves focus to the command
		/// line. ResizeItems makes it taller for multi-line prompts.
		/// </summary>
		private RichTextBox richTextBox1;
		/// <summary>
		/// True between BeforeLabelEdit and AfterLabelEdit on the drawings tree. While it is set,
		/// the drawings tree, the user drawing tree and the history box keep their keys instead of
		/// forwarding them.
		/// </summary>
		private bool isLabelEdit = false;
		
		/// <summary>
		/// Created with components, so it is disposed with the form. MainForm_Load starts it, and
		/// timer1_Tick disables it after closing the splash screen.
		/// </summary>
		private Timer timer1;
		/// <summary>
		/// Attached to the user drawing tree. Its single item deletes the node that was recorded on
		/// the last mouse-down.
		/// </summary>
		private ContextMenu contextMenuUserDrwFile;
		private MenuItem menuItemDeleteFile;
		
		private NORBEVIA.UIProcess.Base.TreeViewMS treeViewDrawings;
		private NORBEVIA.UIProcess.Base.TreeViewMS treeViewUserDrawing;
		private NORBEVIA.UIProcess.Base.TreeViewMS treeViewSection;

		[DllImport("User32.dll")]
		public static extern int MessageBox(
		int h, string m, string c, int type);

		[DllImport("User32.dll")]
		public static extern short GetKeyState(int nVirtualKey);

		/// <summary>
		/// Set only after CloseProject succeeds in MainForm_Closing, and nothing in this class
		/// resets it. MdiChildActivate and IsClosing read it.
		/// </summary>
		private bool _isClosing = false;

		public bool IsClosing
		{
			get { return _isClosing; }
		}
		/// <summary>
		/// Cleared while UpdateComboUnitStatus writes the unit text and set again afterwards.
		/// InitializeUnitStatus also leaves it true.
		/// </summary>
		private bool _enableEventComboBoxUnit = false;
		/// <summary>
		/// The last unit written to the UnitKey panel.
		/// </summary>
		private DBMS.AppDB.DataClass.Settings.UnitLengthEnum _prevUnitLength;
		/// <summary>
		/// Mode of the last activated view. It starts false, so the first activated pre-mode view
		/// switches menus, dialogs and panels, while a first CAD view does not.
		/// </summary>
		private bool _isCurrentPreMode;
		private string textNodeAfterSelect = string.Empty;

		/// <summary>
		/// Owns all thirteen command bars and the four rebars. It is passed to UIManager.CreateMenu
		/// to build the menus and to LogManager for recording.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager;
		private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
		private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBar;
		private Janus.Windows.UI.CommandBars.UICommandBar ToolBar;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_EDIT;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_SELECT;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_ZOOM;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_TOOLS;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_3D_VIEW;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_DIMENSION;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_DRAW;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_MODIFY;
		private Janus.Windows.UI.CommandBars.UICommandBar TB_OSNAP;
		/// <summary>
		/// Holds TB_MODIFY and TB_OSNAP as child controls. TopRebar1 holds the menu bar and the
		/// other top toolbars.
		/// </summary>
		private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
		private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
		private UIPanel uiPanelMembRebar;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelMembRebarContainer;
		private UIPanel uiPanelRebarTable;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanelRebarTableContainer;
		private UICommandBar TB_LayerInfo;
		private UICommandBar TB_EntityInfo;
		/// <summary>
		/// Six check-on-click buttons. Each CheckedChanged handler copies its state into a static
		/// PlanDrawFrame flag and then broadcasts a display update.
		/// </summary>
		private ToolStrip toolStripSlabZoneOption;
		private ToolStripButton toolStripButtonTopMain;
		private ToolStripButton toolStripButtonTopSub;
		private ToolStripButton toolStripButtonBotMain;
		private ToolStripButton toolStripButtonBotSub;
		private ToolStripButton toolStripButtonHatch;
		private ToolStripButton toolStripButtonRebarInfo;

		/// <summary>
		/// The steps run in a fixed order: designer controls, unit status, translated captions,
		/// style load and apply, menus and panels, command status, recent files, then the command
		/// line. A log line follows each step, so the last "OK" entry shows how far startup got.
		/// </summary>
		public MainForm3()
		{
			LogManager.Instance.LogFile.WriteLine("Start MainForm3()");
			// Input recording is off while the form is being built, so startup changes are not
			// recorded. It is switched back on after the command status update.
			InputLogManager.INSTANCE.OffRecord = true;

			InitializeComponent();

			InitializeUnitStatus();

			// Replaces the designer captions with translated text from TC._K before styles and
			// menus are applied.
			TranslatedStrings();
			// components exists only after InitializeComponent, so this must follow it.
			UIManager.INSTANCE.MainContainer = this.components;
			// Subscribed before any broadcast is sent, so later unit, style and apply-start
			// updates reach OnUpdateMD.
			UpdateMDManager.INSTANCE.OnUpdateMD += new UpdateMDManager.UpdateMDEventHandler(OnUpdateMD);
			string gssFilePath = ParaManager.Instance.GetGssFileFromPreferenceSetting();
			// The style file path comes from the preference settings. SetStyleAll below applies
			// the loaded style to the status bar, the panels, the trees and any MDI tabs that
			// already exist.
			UIStyle.INSTANCE.LoadData(gssFilePath);
			LogManager.Instance.LogFile.WriteLine("UIStyle.INSTANCE.LoadData() OK");

			SetStyleAll();
			// Creates the menus through UIManager, registers every tree and panel with PanelMgr,
			// and then runs InitialzieForm.
			InitialzieFormLayout_Old();

			((Control)this.uiPanelGroupPre).Size = new Size(284, 550);

			// Runs while input recording is still off, so command state changes made here are not
			// recorded.
			UIManager.INSTANCE.MenuMgr.UpdateCommandStatus();
			LogManager.Instance.LogFile.WriteLine("UpdateCommandStatus() OK");

			InputLogManager.INSTANCE.OffRecord = false;
			this.Text = UIManager.INSTANCE.AppName;
			// The title comes from UIManager, which overrides the designer text.
			UIManager.INSTANCE.MenuMgr.UpdateRecentFileNames();
			LogManager.Instance.LogFile.WriteLine("UpdateRecentFileNames() OK");


			SetDialogSpeedUp();


			// Created here before ModifyCommandTextFile and LoadCommands. SetDocument uses this
			// field directly.
			mcCommandLine = new NORBEVIA.CAD.Controls.CommandLine.mcCommandLine();
			// Must run before LoadCommands so that the command list it loads already contains the
			// merged aliases.
			ModifyCommandTextFile();
			// Reads Commands.txt from the Docs folder given by GetResourcesPath, which is the same
			// file that ModifyCommandTextFile has just rewritten.
			mcCommandLine.LoadCommands(this.GetResourcesPath(), "Commands.txt");
			// Reading Handle forces the window handle to be created if it does not exist yet. The
			// LockAdapter used later in MainForm_Load and endSession is reached through the
			// instance created here.
			NORBEVIA.UIProcess.Base.UIBaseService.CreateInstance(this.Handle);
			UIManager.INSTANCE.ExecuteSmartUpdateAndWebNoticeManager();
			LogManager.Instance.LogFile.WriteLine("MainForm3() OK");

			
		}
		
		/// <summary>
		/// The ".." segment stays in the returned string. For example, a startup folder X\bin gives
		/// X\bin\..\Docs.
		/// </summary>
		public string GetResourcesPath()
		{
			// The Docs folder next to the startup folder. It must stay the same folder that
			// ModifyCommandTextFile rewrites.
			return System.Windows.Forms.Application.StartupPath + @"\..\Docs";
		}

		/// <summary>
		/// Leaves the guard flag true. No unit text is written here; the UnitKey panel gets its
		/// text only from UpdateComboUnitStatus.
		/// </summary>
		private void InitializeUnitStatus()
		{
			_enableEventComboBoxUnit = false;
			_enableEventComboBoxUnit = true;

			LogManager.Instance.LogFile.WriteLine("InitializeUnitStatus() OK");
		}

		private void comboUnitStatus_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The flag is cleared while the unit text is updated and set again afterwards.
		/// </summary>
		public void UpdateComboUnitStatus(DBMS.AppDB.DataClass.Settings.UnitLengthEnum unitLen)
		{
			_enableEventComboBoxUnit = false;

			// The enum name is written in lower case. For example, a member named MM would show as
			// "mm".
			uiStatusBar1.Panels["UnitKey"].Text = unitLen.ToString().ToLower();

			_prevUnitLength = unitLen;
			_enableEventComboBoxUnit = true;
		}

		/// <summary>
		/// Broadcasts a _UNIT update to the target "ALL". This form's own OnUpdateMD handles _UNIT
		/// by reading the current unit from ParaManager, not from the event arguments.
		/// </summary>
		private void NotifyUpdateUnit(DBMS.AppDB.DataClass.Settings.UnitLengthEnum unitLen)
		{
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._UNIT, "ALL", unitLen);
			UIManager.INSTANCE.NotifyUpdateMD(args);
		}
		
		/// <summary>
		/// The GeneralNotesDlg is built once at startup, then shown and closed while invisible.
		/// </summary>
		private void SetDialogSpeedUp()
		{
			AbstractDialog dlg = new NORBEVIA.UIProcess.Dialog.GeneralNotesDlg();
			dlg.Visible = false;
			dlg.Opacity = 0;
			// The dialog is created, shown and closed once, with Visible false and Opacity 0, so
			// nothing appears on screen.
			dlg.Show();
			dlg.Close();

			LogManager.Instance.LogFile.WriteLine("SetDialogSpeedUp() OK");
		}
		/// <summary>
		/// The variant the constructor uses. It differs from InitialzieFormLayout only by also
		/// calling InitialzieForm.
		/// </summary>
		private void InitialzieFormLayout_Old()
		{
			InitialIzeCommandMenu(this);
			LogManager.Instance.LogFile.WriteLine("InitialIzeCommandMenu() OK");
			InitialIzePanel();
			LogManager.Instance.LogFile.WriteLine("InitialIzePanel() OK");
			InitialzieForm();
			LogManager.Instance.LogFile.WriteLine("InitialzieForm() OK");
			LogManager.Instance.LogFile.WriteLine("InitialzieFormLayout_Old() OK");
		}

		/// <summary>
		/// Same steps as InitialzieFormLayout_Old, without the InitialzieForm call.
		/// </summary>
		private void InitialzieFormLayout()
		{
			InitialIzeCommandMenu(this);
			LogManager.Instance.LogFile.WriteLine("InitialIzeCommandMenu() OK");
			InitialIzePanel();
			LogManager.Instance.LogFile.WriteLine("InitialIzePanel() OK");
			LogManager.Instance.LogFile.WriteLine("InitialzieFormLayout() OK");
		}
		/// <summary>
		/// Delegates to the menu manager and logs completion.
		/// </summary>
		private void ResettingCommandMenu()
		{
			UIManager.INSTANCE.MenuMgr.ResettingCommandMenu();
			LogManager.Instance.LogFile.WriteLine("ResettingCommandMenu() OK");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Called before the disposing check, so it runs on every Dispose call.
			UIManager.INSTANCE.CloseInputLogFile();
			// components holds the panel manager, the command manager, the timer and the tree
			// views created with it, so they are disposed together here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel CursorPosition_Panel = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel2 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel3 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel4 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel5 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel6 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm3));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanelGroupPre = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanelMenu = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelMenuContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.treeViewPreMenu = new NORBEVIA.UIProcess.Base.TreeViewMS(this.components);
			this.treeViewDrawings = new NORBEVIA.UIProcess.Base.TreeViewMS(this.components);
			this.uiPanelGroup1 = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanelFloor = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelFloorContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.treeViewFloor = new NORBEVIA.UIProcess.Base.TreeViewMS(this.components);
			this.toolStripSlabZoneOption = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonTopMain = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonBotMain = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonTopSub = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonBotSub = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonHatch = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRebarInfo = new System.Windows.Forms.ToolStripButton();
			this.treeViewUserDrawing = new NORBEVIA.UIProcess.Base.TreeViewMS(this.components);
			this.contextMenuUserDrwFile = new System.Windows.Forms.ContextMenu();
			this.menuItemDeleteFile = new System.Windows.Forms.MenuItem();
			this.uiPanelSection = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelSectionContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.treeViewSection = new NORBEVIA.UIProcess.Base.TreeViewMS(this.components);
			this.uiPanelGroupCadCommand = new Janus.Windows.UI.Dock.UIPanelGroup();
			this.uiPanelCadCmd = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelCadCmdContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.textBoxCommandLine = new System.Windows.Forms.TextBox();
			this.lblCommand = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.rtbCmdList = new System.Windows.Forms.RichTextBox();
			this.uiPanelCadStatus = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelCadStatusContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.textBoxCadStatus = new System.Windows.Forms.RichTextBox();
			this.uiPanelRebarTable = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelRebarTableContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.uiCommandManager = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
			this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.uiCommandBar = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.ToolBar = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_EDIT = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_SELECT = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_ZOOM = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_TOOLS = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_3D_VIEW = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_DIMENSION = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_OSNAP = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_MODIFY = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_DRAW = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_LayerInfo = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.TB_EntityInfo = new Janus.Windows.UI.CommandBars.UICommandBar();
			this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
			this.uiPanelMembRebar = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanelMembRebarContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupPre)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelGroupPre).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMenu)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelMenu).SuspendLayout();
			((System.Windows.Forms.Control)this.uiPanelMenuContainer).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroup1)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelGroup1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelFloor)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelFloor).SuspendLayout();
			((System.Windows.Forms.Control)this.uiPanelFloorContainer).SuspendLayout();
			this.toolStripSlabZoneOption.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelSection)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelSection).SuspendLayout();
			((System.Windows.Forms.Control)this.uiPanelSectionContainer).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupCadCommand)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelGroupCadCommand).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelCadCmd)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelCadCmd).SuspendLayout();
			((System.Windows.Forms.Control)this.uiPanelCadCmdContainer).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelCadStatus)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelCadStatus).SuspendLayout();
			((System.Windows.Forms.Control)this.uiPanelCadStatusContainer).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelRebarTable)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelRebarTable).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ToolBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_EDIT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_SELECT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_ZOOM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_TOOLS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_3D_VIEW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_DIMENSION)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_OSNAP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_MODIFY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_DRAW)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_LayerInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_EntityInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
			((System.Windows.Forms.Control)this.RightRebar1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
			((System.Windows.Forms.Control)this.TopRebar1).SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMembRebar)).BeginInit();
			((System.Windows.Forms.Control)this.uiPanelMembRebar).SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Text Files (*.rtf)|*.rtf;";
			// 
			// uiStatusBar1
			// 
			((System.Windows.Forms.Control)this.uiStatusBar1).Cursor = System.Windows.Forms.Cursors.Default;
			((System.Windows.Forms.Control)this.uiStatusBar1).Font = new System.Drawing.Font("Arial", 8.25F);
			((System.Windows.Forms.Control)this.uiStatusBar1).ForeColor = System.Drawing.Color.Gainsboro;
			((System.Windows.Forms.Control)this.uiStatusBar1).Location = new System.Drawing.Point(0, 678);
			((System.Windows.Forms.Control)this.uiStatusBar1).Name = "uiStatusBar1";
			CursorPosition_Panel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			CursorPosition_Panel.BorderColor = System.Drawing.Color.Empty;
			CursorPosition_Panel.Key = "CursorPosition";
			CursorPosition_Panel.ProgressBarValue = 0;
			CursorPosition_Panel.ToggleKeyValue = Janus.Windows.UI.StatusBar.ToggleKeyValue.False;
			CursorPosition_Panel.Width = 97;
			uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel1.Key = "ProgressKey";
			uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
			uiStatusBarPanel1.ProgressBarValue = 0;
			uiStatusBarPanel1.ToggleKeyValue = Janus.Windows.UI.StatusBar.ToggleKeyValue.False;
			uiStatusBarPanel1.Width = 250;
			uiStatusBarPanel2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel2.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel2.Key = "UnitKey";
			uiStatusBarPanel2.ProgressBarValue = 0;
			uiStatusBarPanel2.Width = 50;
			uiStatusBarPanel3.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel3.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel3.Key = "SnapKey";
			uiStatusBarPanel3.ProgressBarValue = 0;
			uiStatusBarPanel3.Text = "SNAP ON";
			uiStatusBarPanel3.ToggleKeyOffText = "SNAP OFF";
			uiStatusBarPanel3.ToggleKeyOnText = "SNAP ON";
			uiStatusBarPanel3.Width = 80;
			uiStatusBarPanel4.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel4.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel4.Key = "GridKey";
			uiStatusBarPanel4.ProgressBarValue = 0;
			uiStatusBarPanel4.Text = "GRID ON";
			uiStatusBarPanel4.ToggleKeyOffText = "GRID OFF";
			uiStatusBarPanel4.ToggleKeyOnText = "GRID ON";
			uiStatusBarPanel4.ToggleKeyValue = Janus.Windows.UI.StatusBar.ToggleKeyValue.False;
			uiStatusBarPanel4.Width = 80;
			uiStatusBarPanel5.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel5.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel5.Key = "OrthoKey";
			uiStatusBarPanel5.ProgressBarValue = 0;
			uiStatusBarPanel5.Text = "ORTHO ON";
			uiStatusBarPanel5.ToggleKeyOffText = "ORTHO OFF";
			uiStatusBarPanel5.ToggleKeyOnText = "ORTHO ON";
			uiStatusBarPanel5.ToggleKeyValue = Janus.Windows.UI.StatusBar.ToggleKeyValue.False;
			uiStatusBarPanel5.Width = 80;
			uiStatusBarPanel6.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			uiStatusBarPanel6.BorderColor = System.Drawing.Color.Empty;
			uiStatusBarPanel6.Key = "OsnapKey";
			uiStatusBarPanel6.ProgressBarValue = 0;
			uiStatusBarPanel6.Text = "OSNAP ON";
			uiStatusBarPanel6.ToggleKeyOffText = "OSNAP OFF";
			uiStatusBarPanel6.ToggleKeyOnText = "OSNAP ON";
			uiStatusBarPanel6.ToggleKeyValue = Janus.Windows.UI.StatusBar.ToggleKeyValue.False;
			uiStatusBarPanel6.Width = 80;
			this.uiStatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            CursorPosition_Panel,
            uiStatusBarPanel1,
            uiStatusBarPanel2,
            uiStatusBarPanel3,
            uiStatusBarPanel4,
            uiStatusBarPanel5,
            uiStatusBarPanel6});
			this.uiStatusBar1.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
			((System.Windows.Forms.Control)this.uiStatusBar1).Size = new System.Drawing.Size(1146, 24);
			((System.Windows.Forms.Control)this.uiStatusBar1).TabIndex = 0;
			this.uiStatusBar1.Text = "uiStatusBar1";
			this.uiStatusBar1.UseThemes = false;
			this.uiStatusBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
			this.uiStatusBar1.PanelClick += new Janus.Windows.UI.StatusBar.StatusBarEventHandler(this.uiStatusBar1_PanelClick);
			((System.Windows.Forms.Control)this.uiStatusBar1).KeyDown += new System.Windows.Forms.KeyEventHandler(this.uiStatusBar1_KeyDown);
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.AllowPanelDrag = false;
			this.uiPanelManager1.AllowPanelDrop = false;
			this.uiPanelManager1.BackColorAutoHideStrip = System.Drawing.SystemColors.Control;
			this.uiPanelManager1.BackColorGradientAutoHideStrip = System.Drawing.Color.FromArgb(251, 250, 247);
			this.uiPanelManager1.BackColorSplitter = System.Drawing.Color.FromArgb(65, 65, 65);
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.DefaultPanelSettings.BorderCaptionColor = System.Drawing.Color.FromArgb(150, 150, 150);
			this.uiPanelManager1.DefaultPanelSettings.BorderPanelColor = System.Drawing.Color.FromArgb(100, 100, 100);
			this.uiPanelManager1.TabbedMdi = true;
			this.uiPanelManager1.TabbedMdiSettings.BorderColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.uiPanelManager1.TabbedMdiSettings.GroupOrientation = Janus.Windows.UI.Dock.MdiGroupOrientation.Vertical;
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.FormatStyle.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.FormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(160, 160, 160);
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.FormatStyle.ForeColor = System.Drawing.Color.Gainsboro;
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.HotFormatStyle.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.PressedFormatStyle.BackColor = System.Drawing.Color.FromArgb(65, 65, 65);
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.PressedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(65, 65, 65);
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.PressedFormatStyle.FontBold = Janus.Windows.UI.TriState.True;
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.BackColor = System.Drawing.Color.FromArgb(20, 20, 20);
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.BackColorGradient = System.Drawing.Color.FromArgb(65, 65, 65);
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.BackgroundGradientMode = Janus.Windows.UI.BackgroundGradientMode.ForwardDiagonal;
			this.uiPanelManager1.TabbedMdiSettings.TabStateStyles.SelectedFormatStyle.ForeColor = System.Drawing.Color.Orange;
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Bottom = 4;
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Left = 4;
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Right = 4;
			this.uiPanelManager1.TabbedMdiSettings.WindowPadding.Top = 4;
			this.uiPanelManager1.UseThemes = false;
			this.uiPanelManager1.MdiTabInitialize += new Janus.Windows.UI.Dock.MdiTabInitializeEventHandler(this.uiPanelManager1_MdiTabInitialize);
			this.uiPanelManager1.PanelClosedChanging += new Janus.Windows.UI.Dock.PanelActionCancelEventHandler(this.uiPanelManager1_PanelClosedChanging);
			this.uiPanelManager1.PanelClosedChanged += new Janus.Windows.UI.Dock.PanelActionEventHandler(this.uiPanelManager1_PanelClosedChanged);
			this.uiPanelManager1.MdiTabMouseDown += new Janus.Windows.UI.Dock.MdiTabMouseEventHandler(this.uiPanelManager1_MdiTabMouseDown);
			// 
			// uiPanelGroupPre
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroupPre)).Id = new System.Guid("d4c46e83-ca89-4e1c-ae17-cd19b52f0f40");
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelMenu)).Id = new System.Guid("9156cb88-7edd-4992-a961-5c5ed5bd642c");
			this.uiPanelGroupPre.Panels.Add(this.uiPanelMenu);
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroup1)).Id = new System.Guid("211e08c3-4c05-460a-bef5-5d3360dc5d73");
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).Id = new System.Guid("01d8b37e-3f09-4883-a85a-e13ece041606");
			this.uiPanelGroup1.Panels.Add(this.uiPanelFloor);
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).Id = new System.Guid("f621a8a7-0eec-4c31-a300-2c23b3ab2014");
			this.uiPanelGroup1.Panels.Add(this.uiPanelSection);
			this.uiPanelGroupPre.Panels.Add(this.uiPanelGroup1);
			this.uiPanelManager1.Panels.Add(this.uiPanelGroupPre);
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroupCadCommand)).Id = new System.Guid("e86fd18b-a865-4b08-8af3-9861816c3c4b");
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadCmd)).Id = new System.Guid("288d2c47-0d34-4b88-9089-e3d58f32d932");
			this.uiPanelGroupCadCommand.Panels.Add(this.uiPanelCadCmd);
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadStatus)).Id = new System.Guid("71b7f88f-959b-40a7-abd1-7cf8d51f23de");
			this.uiPanelGroupCadCommand.Panels.Add(this.uiPanelCadStatus);
			this.uiPanelManager1.Panels.Add(this.uiPanelGroupCadCommand);
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelRebarTable)).Id = new System.Guid("5db9f5dc-a0d5-4d79-9ddf-b9c641c88ffa");
			this.uiPanelManager1.Panels.Add(this.uiPanelRebarTable);
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("d4c46e83-ca89-4e1c-ae17-cd19b52f0f40"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalButtons, Janus.Windows.UI.Dock.PanelDockStyle.Left, false, new System.Drawing.Size(145, 444), true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("9156cb88-7edd-4992-a961-5c5ed5bd642c"), new System.Guid("d4c46e83-ca89-4e1c-ae17-cd19b52f0f40"), 645, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("211e08c3-4c05-460a-bef5-5d3360dc5d73"), new System.Guid("d4c46e83-ca89-4e1c-ae17-cd19b52f0f40"), Janus.Windows.UI.Dock.PanelGroupStyle.OutlookNavigator, false, 265, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("01d8b37e-3f09-4883-a85a-e13ece041606"), new System.Guid("211e08c3-4c05-460a-bef5-5d3360dc5d73"), -1, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("f621a8a7-0eec-4c31-a300-2c23b3ab2014"), new System.Guid("211e08c3-4c05-460a-bef5-5d3360dc5d73"), -1, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("e86fd18b-a865-4b08-8af3-9861816c3c4b"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalButtons, Janus.Windows.UI.Dock.PanelDockStyle.Bottom, false, new System.Drawing.Size(929, 138), true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("288d2c47-0d34-4b88-9089-e3d58f32d932"), new System.Guid("e86fd18b-a865-4b08-8af3-9861816c3c4b"), -1, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("71b7f88f-959b-40a7-abd1-7cf8d51f23de"), new System.Guid("e86fd18b-a865-4b08-8af3-9861816c3c4b"), -1, true);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("534794d2-c9ee-4126-89ad-77d52244a991"), Janus.Windows.UI.Dock.PanelGroupStyle.VerticalButtons, Janus.Windows.UI.Dock.PanelDockStyle.Left, true, new System.Drawing.Size(200, 364), false);
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("5db9f5dc-a0d5-4d79-9ddf-b9c641c88ffa"), Janus.Windows.UI.Dock.PanelDockStyle.Bottom, new System.Drawing.Size(425, 312), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("fecbf8b9-e41d-45f6-9ec4-ace9d176f0ec"), new System.Drawing.Point(567, 173), new System.Drawing.Size(200, 200), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("9156cb88-7edd-4992-a961-5c5ed5bd642c"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4f8f562d-7d84-4c20-a30f-512e3189d8d4"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("288d2c47-0d34-4b88-9089-e3d58f32d932"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("71b7f88f-959b-40a7-abd1-7cf8d51f23de"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("01d8b37e-3f09-4883-a85a-e13ece041606"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(0, 0), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("f621a8a7-0eec-4c31-a300-2c23b3ab2014"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(0, 0), false);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("5db9f5dc-a0d5-4d79-9ddf-b9c641c88ffa"), new System.Drawing.Point(1458, 329), new System.Drawing.Size(600, 200), true);
			this.uiPanelManager1.EndPanelInfo();
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroupPre)).AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.True;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroupPre)).AutoHideTabDisplay = Janus.Windows.UI.Dock.TabDisplayMode.ImageAndText;
			((System.Windows.Forms.Control)(this.uiPanelGroupPre)).BackColor = System.Drawing.SystemColors.Control;
			((System.Windows.Forms.Control)(this.uiPanelGroupPre)).Location = new System.Drawing.Point(3, 74);
			((System.Windows.Forms.Control)(this.uiPanelGroupPre)).Name = "uiPanelGroupPre";
			((System.Windows.Forms.Control)(this.uiPanelGroupPre)).Size = new System.Drawing.Size(145, 444);
			((System.Windows.Forms.Control)(this.uiPanelGroupPre)).TabIndex = 21;
			((System.Windows.Forms.Control)(this.uiPanelGroupPre)).DoubleClick += new System.EventHandler(this.uiPanelGroupPre_DoubleClick);
			// 
			// uiPanelMenu
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelMenu)).CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.Maximize;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelMenu)).CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			((System.Windows.Forms.Control)(this.uiPanelMenu)).Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.uiPanelMenu.InnerContainer = this.uiPanelMenuContainer;
			((System.Windows.Forms.Control)(this.uiPanelMenu)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.uiPanelMenu)).Name = "uiPanelMenu";
			((System.Windows.Forms.Control)(this.uiPanelMenu)).Size = new System.Drawing.Size(141, 383);
			((System.Windows.Forms.Control)(this.uiPanelMenu)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.uiPanelMenu)).Text = "Menu";
			// 
			// uiPanelMenuContainer
			// 
			((System.Windows.Forms.Control)(this.uiPanelMenuContainer)).Controls.Add(this.treeViewPreMenu);
			((System.Windows.Forms.Control)(this.uiPanelMenuContainer)).Controls.Add(this.treeViewDrawings);
			((System.Windows.Forms.Control)(this.uiPanelMenuContainer)).Location = new System.Drawing.Point(1, 23);
			((System.Windows.Forms.Control)(this.uiPanelMenuContainer)).Name = "uiPanelMenuContainer";
			((System.Windows.Forms.Control)(this.uiPanelMenuContainer)).Size = new System.Drawing.Size(139, 359);
			((System.Windows.Forms.Control)(this.uiPanelMenuContainer)).TabIndex = 0;
			// 
			// treeViewPreMenu
			// 
			((System.Windows.Forms.Control)(this.treeViewPreMenu)).BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			((System.Windows.Forms.TreeView)(this.treeViewPreMenu)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			((System.Windows.Forms.Control)(this.treeViewPreMenu)).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)(this.treeViewPreMenu)).Font = new System.Drawing.Font("Arial", 9F);
			((System.Windows.Forms.Control)(this.treeViewPreMenu)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.treeViewPreMenu)).Name = "treeViewPreMenu";
			((System.Windows.Forms.Control)(this.treeViewPreMenu)).Size = new System.Drawing.Size(139, 359);
			((System.Windows.Forms.Control)(this.treeViewPreMenu)).TabIndex = 0;
			// 
			// treeViewDrawings
			// 
			((System.Windows.Forms.Control)(this.treeViewDrawings)).AllowDrop = true;
			((System.Windows.Forms.Control)(this.treeViewDrawings)).BackColor = System.Drawing.Color.FromArgb(150, 150, 160);
			((System.Windows.Forms.TreeView)(this.treeViewDrawings)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			((System.Windows.Forms.Control)(this.treeViewDrawings)).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)(this.treeViewDrawings)).Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.TreeView)(this.treeViewDrawings)).Indent = 20;
			((System.Windows.Forms.TreeView)(this.treeViewDrawings)).ItemHeight = 16;
			((System.Windows.Forms.Control)(this.treeViewDrawings)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.treeViewDrawings)).Name = "treeViewDrawings";
			((System.Windows.Forms.Control)(this.treeViewDrawings)).Size = new System.Drawing.Size(139, 359);
			((System.Windows.Forms.Control)(this.treeViewDrawings)).TabIndex = 1;
			this.treeViewDrawings.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewDrawings_AfterLabelEdit);
			this.treeViewDrawings.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeViewDrawings_BeforeLabelEdit);
			((System.Windows.Forms.Control)(this.treeViewDrawings)).KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewDrawings_KeyDown);
			// 
			// uiPanelGroup1
			// 
			this.uiPanelGroup1.AllowOutlookButtonsResize = false;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroup1)).AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroup1)).AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroup1)).AutoHideTabDisplay = Janus.Windows.UI.Dock.TabDisplayMode.ImageAndText;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroup1)).CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.Maximize;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroup1)).CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			this.uiPanelGroup1.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.VerticalButtons;
			((System.Windows.Forms.Control)(this.uiPanelGroup1)).Location = new System.Drawing.Point(0, 387);
			((System.Windows.Forms.Control)(this.uiPanelGroup1)).Name = "uiPanelGroup1";
			this.uiPanelGroup1.SelectedPanel = this.uiPanelFloor;
			((System.Windows.Forms.Control)(this.uiPanelGroup1)).Size = new System.Drawing.Size(143, 161);
			((System.Windows.Forms.Control)(this.uiPanelGroup1)).TabIndex = 4;
			// 
			// uiPanelFloor
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).AutoHideTabDisplay = Janus.Windows.UI.Dock.TabDisplayMode.ImageAndText;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.Maximize;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelFloor)).FloatingSize = new System.Drawing.Size(0, 0);
			this.uiPanelFloor.InnerContainer = this.uiPanelFloorContainer;
			((System.Windows.Forms.Control)(this.uiPanelFloor)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.uiPanelFloor)).Name = "uiPanelFloor";
			((System.Windows.Forms.Control)(this.uiPanelFloor)).Size = new System.Drawing.Size(143, 137);
			((System.Windows.Forms.Control)(this.uiPanelFloor)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.uiPanelFloor)).Text = "Floor";
			// 
			// uiPanelFloorContainer
			// 
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).Controls.Add(this.treeViewFloor);
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).Controls.Add(this.toolStripSlabZoneOption);
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).Controls.Add(this.treeViewUserDrawing);
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).Location = new System.Drawing.Point(1, 23);
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).Name = "uiPanelFloorContainer";
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).Size = new System.Drawing.Size(141, 113);
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).TabIndex = 0;
			// 
			// treeViewFloor
			// 
			((System.Windows.Forms.Control)(this.treeViewFloor)).Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			((System.Windows.Forms.Control)(this.treeViewFloor)).BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			((System.Windows.Forms.TreeView)(this.treeViewFloor)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			((System.Windows.Forms.Control)(this.treeViewFloor)).Font = new System.Drawing.Font("Arial", 9F);
			((System.Windows.Forms.TreeView)(this.treeViewFloor)).Indent = 20;
			((System.Windows.Forms.Control)(this.treeViewFloor)).Location = new System.Drawing.Point(0, 24);
			((System.Windows.Forms.Control)(this.treeViewFloor)).Name = "treeViewFloor";
			((System.Windows.Forms.Control)(this.treeViewFloor)).Size = new System.Drawing.Size(141, 89);
			((System.Windows.Forms.Control)(this.treeViewFloor)).TabIndex = 0;
			// 
			// toolStripSlabZoneOption
			// 
			this.toolStripSlabZoneOption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(212)))), ((int)(((byte)(221)))));
			this.toolStripSlabZoneOption.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.toolStripSlabZoneOption.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripSlabZoneOption.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonTopMain,
            this.toolStripButtonBotMain,
            this.toolStripButtonTopSub,
            this.toolStripButtonBotSub,
            this.toolStripButtonHatch,
            this.toolStripButtonRebarInfo});
			this.toolStripSlabZoneOption.Location = new System.Drawing.Point(0, 0);
			this.toolStripSlabZoneOption.Name = "toolStripSlabZoneOption";
			this.toolStripSlabZoneOption.Size = new System.Drawing.Size(141, 25);
			this.toolStripSlabZoneOption.TabIndex = 2;
			this.toolStripSlabZoneOption.Text = "toolStrip1";
			// 
			// toolStripButtonTopMain
			// 
			this.toolStripButtonTopMain.CheckOnClick = true;
			this.toolStripButtonTopMain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTopMain.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTopMain.Image")));
			this.toolStripButtonTopMain.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTopMain.Name = "toolStripButtonTopMain";
			this.toolStripButtonTopMain.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonTopMain.Text = "TopMain";
			this.toolStripButtonTopMain.CheckedChanged += new System.EventHandler(this.toolStripButtonTopMain_CheckedChanged);
			// 
			// toolStripButtonBotMain
			// 
			this.toolStripButtonBotMain.CheckOnClick = true;
			this.toolStripButtonBotMain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBotMain.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBotMain.Image")));
			this.toolStripButtonBotMain.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonBotMain.Name = "toolStripButtonBotMain";
			this.toolStripButtonBotMain.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonBotMain.Text = "BotMain";
			this.toolStripButtonBotMain.CheckedChanged += new System.EventHandler(this.toolStripButtonBotMain_CheckedChanged);
			// 
			// toolStripButtonTopSub
			// 
			this.toolStripButtonTopSub.CheckOnClick = true;
			this.toolStripButtonTopSub.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTopSub.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTopSub.Image")));
			this.toolStripButtonTopSub.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTopSub.Name = "toolStripButtonTopSub";
			this.toolStripButtonTopSub.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonTopSub.Text = "TopSub";
			this.toolStripButtonTopSub.CheckedChanged += new System.EventHandler(this.toolStripButtonTopSub_CheckedChanged);
			// 
			// toolStripButtonBotSub
			// 
			this.toolStripButtonBotSub.CheckOnClick = true;
			this.toolStripButtonBotSub.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBotSub.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBotSub.Image")));
			this.toolStripButtonBotSub.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonBotSub.Name = "toolStripButtonBotSub";
			this.toolStripButtonBotSub.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonBotSub.Text = "BotSub";
			this.toolStripButtonBotSub.CheckedChanged += new System.EventHandler(this.toolStripButtonBotSub_CheckedChanged);
			// 
			// toolStripButtonHatch
			// 
			this.toolStripButtonHatch.CheckOnClick = true;
			this.toolStripButtonHatch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHatch.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonHatch.Image")));
			this.toolStripButtonHatch.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHatch.Name = "toolStripButtonHatch";
			this.toolStripButtonHatch.Size = new System.Drawing.Size(23, 20);
			this.toolStripButtonHatch.Text = "Hatch";
			this.toolStripButtonHatch.CheckedChanged += new System.EventHandler(this.toolStripButtonHatch_CheckedChanged);
			// 
			// toolStripButtonRebarInfo
			// 
			this.toolStripButtonRebarInfo.CheckOnClick = true;
			this.toolStripButtonRebarInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRebarInfo.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonRebarInfo.Image")));
			this.toolStripButtonRebarInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonRebarInfo.Name = "toolStripButtonRebarInfo";
			this.toolStripButtonRebarInfo.Size = new System.Drawing.Size(23, 20);
			this.toolStripButtonRebarInfo.Text = "RebarInfo";
			this.toolStripButtonRebarInfo.CheckedChanged += new System.EventHandler(this.toolStripButtonRebarInfo_CheckedChanged);
			// 
			// treeViewUserDrawing
			// 
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).BackColor = System.Drawing.Color.FromArgb(150, 150, 160);
			((System.Windows.Forms.TreeView)(this.treeViewUserDrawing)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).ContextMenu = this.contextMenuUserDrwFile;
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).Name = "treeViewUserDrawing";
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).Size = new System.Drawing.Size(141, 113);
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).TabIndex = 1;
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewUserDrawing_MouseDown);
			((System.Windows.Forms.Control)(this.treeViewUserDrawing)).KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeViewUserDrawing_KeyDown);
			// 
			// contextMenuUserDrwFile
			// 
			this.contextMenuUserDrwFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDeleteFile});
			// 
			// menuItemDeleteFile
			// 
			this.menuItemDeleteFile.Index = 0;
			this.menuItemDeleteFile.Text = "Delete File";
			this.menuItemDeleteFile.Click += new System.EventHandler(this.menuItemDeleteFile_Click);
			// 
			// uiPanelSection
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).AutoHideTabDisplay = Janus.Windows.UI.Dock.TabDisplayMode.ImageAndText;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.Maximize;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelSection)).FloatingSize = new System.Drawing.Size(0, 0);
			this.uiPanelSection.InnerContainer = this.uiPanelSectionContainer;
			((System.Windows.Forms.Control)(this.uiPanelSection)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.uiPanelSection)).Name = "uiPanelSection";
			((System.Windows.Forms.Control)(this.uiPanelSection)).Size = new System.Drawing.Size(143, 137);
			((System.Windows.Forms.Control)(this.uiPanelSection)).TabIndex = 6;
			((System.Windows.Forms.Control)(this.uiPanelSection)).Text = "Section";
			// 
			// uiPanelSectionContainer
			// 
			((System.Windows.Forms.Control)(this.uiPanelSectionContainer)).Controls.Add(this.treeViewSection);
			((System.Windows.Forms.Control)(this.uiPanelSectionContainer)).Location = new System.Drawing.Point(1, 23);
			((System.Windows.Forms.Control)(this.uiPanelSectionContainer)).Name = "uiPanelSectionContainer";
			((System.Windows.Forms.Control)(this.uiPanelSectionContainer)).Size = new System.Drawing.Size(141, 113);
			((System.Windows.Forms.Control)(this.uiPanelSectionContainer)).TabIndex = 0;
			// 
			// treeViewSection
			// 
			((System.Windows.Forms.Control)(this.treeViewSection)).BackColor = System.Drawing.Color.FromArgb(160, 160, 160);
			((System.Windows.Forms.TreeView)(this.treeViewSection)).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			((System.Windows.Forms.Control)(this.treeViewSection)).Dock = System.Windows.Forms.DockStyle.Fill;
			((System.Windows.Forms.Control)(this.treeViewSection)).Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			((System.Windows.Forms.TreeView)(this.treeViewSection)).Indent = 20;
			((System.Windows.Forms.Control)(this.treeViewSection)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.treeViewSection)).Name = "treeViewSection";
			((System.Windows.Forms.Control)(this.treeViewSection)).Size = new System.Drawing.Size(141, 113);
			((System.Windows.Forms.Control)(this.treeViewSection)).TabIndex = 0;
			// 
			// uiPanelGroupCadCommand
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelGroupCadCommand)).BorderPanelColor = System.Drawing.Color.White;
			this.uiPanelGroupCadCommand.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.VerticalButtons;
			((System.Windows.Forms.Control)(this.uiPanelGroupCadCommand)).Location = new System.Drawing.Point(151, 531);
			((System.Windows.Forms.Control)(this.uiPanelGroupCadCommand)).Name = "uiPanelGroupCadCommand";
			this.uiPanelGroupCadCommand.SelectedPanel = this.uiPanelCadStatus;
			((System.Windows.Forms.Control)(this.uiPanelGroupCadCommand)).Size = new System.Drawing.Size(929, 115);
			((System.Windows.Forms.Control)(this.uiPanelGroupCadCommand)).TabIndex = 18;
			// 
			// uiPanelCadCmd
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadCmd)).AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadCmd)).CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.Maximize;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadCmd)).CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadCmd)).CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanelCadCmd.InnerContainer = this.uiPanelCadCmdContainer;
			((System.Windows.Forms.Control)(this.uiPanelCadCmd)).Location = new System.Drawing.Point(0, 4);
			((System.Windows.Forms.Control)(this.uiPanelCadCmd)).Name = "uiPanelCadCmd";
			((System.Windows.Forms.Control)(this.uiPanelCadCmd)).Size = new System.Drawing.Size(929, 91);
			((System.Windows.Forms.Control)(this.uiPanelCadCmd)).TabIndex = 4;
			((System.Windows.Forms.Control)(this.uiPanelCadCmd)).Text = "NORBEVIA/CAD Command";
			// 
			// uiPanelCadCmdContainer
			// 
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).Controls.Add(this.textBoxCommandLine);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).Controls.Add(this.lblCommand);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).Controls.Add(this.richTextBox1);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).Controls.Add(this.rtbCmdList);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).Location = new System.Drawing.Point(1, 1);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).Name = "uiPanelCadCmdContainer";
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).Size = new System.Drawing.Size(927, 90);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).TabIndex = 0;
			// 
			// textBoxCommandLine
			// 
			this.textBoxCommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCommandLine.BackColor = System.Drawing.Color.White;
			this.textBoxCommandLine.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBoxCommandLine.Font = new System.Drawing.Font("Arial", 10F);
			this.textBoxCommandLine.Location = new System.Drawing.Point(72, 69);
			this.textBoxCommandLine.Name = "textBoxCommandLine";
			this.textBoxCommandLine.Size = new System.Drawing.Size(852, 16);
			this.textBoxCommandLine.TabIndex = 0;
			this.textBoxCommandLine.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCommandLine_KeyDown);
			this.textBoxCommandLine.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxCommandLine_KeyUp);
			// 
			// lblCommand
			// 
			this.lblCommand.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCommand.AutoSize = true;
			this.lblCommand.BackColor = System.Drawing.Color.White;
			this.lblCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.lblCommand.Location = new System.Drawing.Point(8, 66);
			this.lblCommand.Name = "lblCommand";
			this.lblCommand.Size = new System.Drawing.Size(75, 17);
			this.lblCommand.TabIndex = 1;
			this.lblCommand.Text = "Command:";
			this.lblCommand.SizeChanged += new System.EventHandler(this.lblCommand_SizeChanged);
			this.lblCommand.Resize += new System.EventHandler(this.lblCommand_Resize);
			this.lblCommand.TextChanged += new System.EventHandler(this.lblCommand_TextChanged);
			// 
			// richTextBox1
			// 
			this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox1.Cursor = System.Windows.Forms.Cursors.Default;
			this.richTextBox1.Location = new System.Drawing.Point(0, 62);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.Size = new System.Drawing.Size(924, 26);
			this.richTextBox1.TabIndex = 2;
			this.richTextBox1.Text = "";
			this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
			// 
			// rtbCmdList
			// 
			this.rtbCmdList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.rtbCmdList.BackColor = System.Drawing.SystemColors.Window;
			this.rtbCmdList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.rtbCmdList.Font = new System.Drawing.Font("Arial", 10F);
			this.rtbCmdList.Location = new System.Drawing.Point(-1, -1);
			this.rtbCmdList.Name = "rtbCmdList";
			this.rtbCmdList.ReadOnly = true;
			this.rtbCmdList.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.rtbCmdList.Size = new System.Drawing.Size(924, 63);
			this.rtbCmdList.TabIndex = 3;
			this.rtbCmdList.Text = "";
			this.rtbCmdList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbCmdList_KeyDown);
			this.rtbCmdList.TextChanged += new System.EventHandler(this.rtbCmdList_TextChanged);
			// 
			// uiPanelCadStatus
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadStatus)).AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadStatus)).CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.Maximize;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadStatus)).CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelCadStatus)).CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanelCadStatus.InnerContainer = this.uiPanelCadStatusContainer;
			((System.Windows.Forms.Control)(this.uiPanelCadStatus)).Location = new System.Drawing.Point(0, 4);
			((System.Windows.Forms.Control)(this.uiPanelCadStatus)).Name = "uiPanelCadStatus";
			((System.Windows.Forms.Control)(this.uiPanelCadStatus)).Size = new System.Drawing.Size(929, 91);
			((System.Windows.Forms.Control)(this.uiPanelCadStatus)).TabIndex = 4;
			((System.Windows.Forms.Control)(this.uiPanelCadStatus)).Text = "NORBEVIA/CAD Status";
			// 
			// uiPanelCadStatusContainer
			// 
			((System.Windows.Forms.Control)(this.uiPanelCadStatusContainer)).Controls.Add(this.textBoxCadStatus);
			((System.Windows.Forms.Control)(this.uiPanelCadStatusContainer)).Location = new System.Drawing.Point(1, 1);
			((System.Windows.Forms.Control)(this.uiPanelCadStatusContainer)).Name = "uiPanelCadStatusContainer";
			((System.Windows.Forms.Control)(this.uiPanelCadStatusContainer)).Size = new System.Drawing.Size(927, 90);
			((System.Windows.Forms.Control)(this.uiPanelCadStatusContainer)).TabIndex = 0;
			// 
			// textBoxCadStatus
			// 
			this.textBoxCadStatus.BackColor = System.Drawing.Color.Black;
			this.textBoxCadStatus.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxCadStatus.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.textBoxCadStatus.Location = new System.Drawing.Point(0, 0);
			this.textBoxCadStatus.Name = "textBoxCadStatus";
			this.textBoxCadStatus.Size = new System.Drawing.Size(927, 90);
			this.textBoxCadStatus.TabIndex = 0;
			this.textBoxCadStatus.Text = "";
			// 
			// uiPanelRebarTable
			// 
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelRebarTable)).AllowPanelDrag = Janus.Windows.UI.InheritableBoolean.True;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelRebarTable)).Closed = true;
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelRebarTable)).FloatingLocation = new System.Drawing.Point(1458, 329);
			((Janus.Windows.UI.Dock.UIPanelBase)(this.uiPanelRebarTable)).FloatingSize = new System.Drawing.Size(600, 200);
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).Font = new System.Drawing.Font("Arial", 9F);
			this.uiPanelRebarTable.InnerContainer = this.uiPanelRebarTableContainer;
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).Location = new System.Drawing.Point(3, 3);
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).Name = "uiPanelRebarTable";
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).Size = new System.Drawing.Size(425, 312);
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).TabIndex = 4;
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).Text = "Rebar Table";
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).VisibleChanged += new System.EventHandler(this.uiPanelRebarTable_VisibleChanged);
			// 
			// uiPanelRebarTableContainer
			// 
			((System.Windows.Forms.Control)(this.uiPanelRebarTableContainer)).Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			((System.Windows.Forms.Control)(this.uiPanelRebarTableContainer)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.uiPanelRebarTableContainer)).Name = "uiPanelRebarTableContainer";
			((System.Windows.Forms.Control)(this.uiPanelRebarTableContainer)).Size = new System.Drawing.Size(425, 312);
			((System.Windows.Forms.Control)(this.uiPanelRebarTableContainer)).TabIndex = 0;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// uiCommandManager
			// 
			this.uiCommandManager.BottomRebar = this.BottomRebar1;
			this.uiCommandManager.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar,
            this.ToolBar,
            this.TB_EDIT,
            this.TB_SELECT,
            this.TB_ZOOM,
            this.TB_TOOLS,
            this.TB_3D_VIEW,
            this.TB_DIMENSION,
            this.TB_OSNAP,
            this.TB_MODIFY,
            this.TB_DRAW,
            this.TB_LayerInfo,
            this.TB_EntityInfo});
			this.uiCommandManager.ContainerControl = this;
			this.uiCommandManager.Id = new System.Guid("af6515cc-71f7-48d6-94e6-4e06e293e196");
			this.uiCommandManager.LeftRebar = this.LeftRebar1;
			this.uiCommandManager.RightRebar = this.RightRebar1;
			this.uiCommandManager.TopRebar = this.TopRebar1;
			this.uiCommandManager.UseThemes = false;
			// 
			// BottomRebar1
			// 
			this.BottomRebar1.CommandManager = this.uiCommandManager;
			this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			((System.Windows.Forms.Control)(this.BottomRebar1)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.BottomRebar1)).Name = "BottomRebar1";
			((System.Windows.Forms.Control)(this.BottomRebar1)).Size = new System.Drawing.Size(0, 0);
			((System.Windows.Forms.Control)(this.BottomRebar1)).TabIndex = 0;
			this.BottomRebar1.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// uiCommandBar
			// 
			this.uiCommandBar.Animation = Janus.Windows.UI.DropDownAnimation.None;
			this.uiCommandBar.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MenuBar;
			this.uiCommandBar.CommandManager = this.uiCommandManager;
			this.uiCommandBar.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageAndText;
			this.uiCommandBar.Key = "CommandBar";
			this.uiCommandBar.Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.uiCommandBar)).Name = "uiCommandBar";
			this.uiCommandBar.RowIndex = 0;
			this.uiCommandBar.Size = new System.Drawing.Size(1146, 28);
			((System.Windows.Forms.Control)(this.uiCommandBar)).TabIndex = 0;
			((System.Windows.Forms.Control)(this.uiCommandBar)).Text = "Menu";
			this.uiCommandBar.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// ToolBar
			// 
			this.ToolBar.CommandManager = this.uiCommandManager;
			this.ToolBar.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.ToolBar.Key = "ToolBar";
			this.ToolBar.Location = new System.Drawing.Point(0, 28);
			((System.Windows.Forms.Control)(this.ToolBar)).Name = "ToolBar";
			this.ToolBar.RowIndex = 1;
			this.ToolBar.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.ToolBar.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.ToolBar.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
			this.ToolBar.Size = new System.Drawing.Size(38, 28);
			((System.Windows.Forms.Control)(this.ToolBar)).TabIndex = 1;
			((System.Windows.Forms.Control)(this.ToolBar)).Text = "ToolBar";
			this.ToolBar.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_EDIT
			// 
			this.TB_EDIT.CommandManager = this.uiCommandManager;
			this.TB_EDIT.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_EDIT.Key = "TB_EDIT";
			this.TB_EDIT.Location = new System.Drawing.Point(38, 28);
			((System.Windows.Forms.Control)(this.TB_EDIT)).Name = "TB_EDIT";
			this.TB_EDIT.RowIndex = 1;
			this.TB_EDIT.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_EDIT.Size = new System.Drawing.Size(38, 28);
			((System.Windows.Forms.Control)(this.TB_EDIT)).TabIndex = 2;
			((System.Windows.Forms.Control)(this.TB_EDIT)).Text = "TB_EDIT";
			this.TB_EDIT.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_SELECT
			// 
			this.TB_SELECT.CommandManager = this.uiCommandManager;
			this.TB_SELECT.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_SELECT.Key = "TB_SELECT";
			this.TB_SELECT.Location = new System.Drawing.Point(76, 28);
			((System.Windows.Forms.Control)(this.TB_SELECT)).Name = "TB_SELECT";
			this.TB_SELECT.RowIndex = 1;
			this.TB_SELECT.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_SELECT.Size = new System.Drawing.Size(38, 28);
			((System.Windows.Forms.Control)(this.TB_SELECT)).TabIndex = 3;
			((System.Windows.Forms.Control)(this.TB_SELECT)).Text = "TB_SELECT";
			this.TB_SELECT.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_ZOOM
			// 
			this.TB_ZOOM.CommandManager = this.uiCommandManager;
			this.TB_ZOOM.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_ZOOM.Key = "TB_ZOOM";
			this.TB_ZOOM.Location = new System.Drawing.Point(114, 28);
			((System.Windows.Forms.Control)(this.TB_ZOOM)).Name = "TB_ZOOM";
			this.TB_ZOOM.RowIndex = 1;
			this.TB_ZOOM.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_ZOOM.Size = new System.Drawing.Size(38, 28);
			((System.Windows.Forms.Control)(this.TB_ZOOM)).TabIndex = 4;
			((System.Windows.Forms.Control)(this.TB_ZOOM)).Text = "TB_ZOOM";
			this.TB_ZOOM.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_TOOLS
			// 
			this.TB_TOOLS.CommandManager = this.uiCommandManager;
			this.TB_TOOLS.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_TOOLS.Key = "TB_TOOLS";
			this.TB_TOOLS.Location = new System.Drawing.Point(230, 28);
			((System.Windows.Forms.Control)(this.TB_TOOLS)).Name = "TB_TOOLS";
			this.TB_TOOLS.RowIndex = 1;
			this.TB_TOOLS.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_TOOLS.Size = new System.Drawing.Size(38, 28);
			((System.Windows.Forms.Control)(this.TB_TOOLS)).TabIndex = 5;
			((System.Windows.Forms.Control)(this.TB_TOOLS)).Text = "TB_TOOLS";
			this.TB_TOOLS.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_3D_VIEW
			// 
			this.TB_3D_VIEW.CommandManager = this.uiCommandManager;
			this.TB_3D_VIEW.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_3D_VIEW.DockStyle = Janus.Windows.UI.CommandBars.BarsDockStyle.Right;
			this.TB_3D_VIEW.Key = "TB_3D_VIEW";
			this.TB_3D_VIEW.Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.TB_3D_VIEW)).Name = "TB_3D_VIEW";
			this.TB_3D_VIEW.RowIndex = 0;
			this.TB_3D_VIEW.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_3D_VIEW.Size = new System.Drawing.Size(28, 42);
			((System.Windows.Forms.Control)(this.TB_3D_VIEW)).TabIndex = 6;
			((System.Windows.Forms.Control)(this.TB_3D_VIEW)).Text = "TB_3D_VIEW";
			this.TB_3D_VIEW.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_DIMENSION
			// 
			this.TB_DIMENSION.CommandManager = this.uiCommandManager;
			this.TB_DIMENSION.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_DIMENSION.DockStyle = Janus.Windows.UI.CommandBars.BarsDockStyle.Right;
			this.TB_DIMENSION.Key = "TB_DIMENSION";
			this.TB_DIMENSION.Location = new System.Drawing.Point(0, 28);
			((System.Windows.Forms.Control)(this.TB_DIMENSION)).Name = "TB_DIMENSION";
			this.TB_DIMENSION.RowIndex = 0;
			this.TB_DIMENSION.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_DIMENSION.Size = new System.Drawing.Size(28, 42);
			((System.Windows.Forms.Control)(this.TB_DIMENSION)).TabIndex = 7;
			((System.Windows.Forms.Control)(this.TB_DIMENSION)).Text = "TB_DIMENSION";
			this.TB_DIMENSION.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_OSNAP
			// 
			this.TB_OSNAP.CommandManager = this.uiCommandManager;
			this.TB_OSNAP.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_OSNAP.DockStyle = Janus.Windows.UI.CommandBars.BarsDockStyle.Right;
			this.TB_OSNAP.Key = "TB_OSNAP";
			this.TB_OSNAP.Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.TB_OSNAP)).Name = "TB_OSNAP";
			this.TB_OSNAP.RowIndex = 1;
			this.TB_OSNAP.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_OSNAP.Size = new System.Drawing.Size(28, 42);
			((System.Windows.Forms.Control)(this.TB_OSNAP)).TabIndex = 10;
			((System.Windows.Forms.Control)(this.TB_OSNAP)).Text = "TB_OSNAP";
			this.TB_OSNAP.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_MODIFY
			// 
			this.TB_MODIFY.CommandManager = this.uiCommandManager;
			this.TB_MODIFY.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_MODIFY.DockStyle = Janus.Windows.UI.CommandBars.BarsDockStyle.Right;
			this.TB_MODIFY.Key = "TB_MODIFY";
			this.TB_MODIFY.Location = new System.Drawing.Point(0, 42);
			((System.Windows.Forms.Control)(this.TB_MODIFY)).Name = "TB_MODIFY";
			this.TB_MODIFY.RowIndex = 1;
			this.TB_MODIFY.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_MODIFY.Size = new System.Drawing.Size(28, 42);
			((System.Windows.Forms.Control)(this.TB_MODIFY)).TabIndex = 9;
			((System.Windows.Forms.Control)(this.TB_MODIFY)).Text = "TB_MODIFY";
			this.TB_MODIFY.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_DRAW
			// 
			this.TB_DRAW.CommandManager = this.uiCommandManager;
			this.TB_DRAW.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_DRAW.DockStyle = Janus.Windows.UI.CommandBars.BarsDockStyle.Right;
			this.TB_DRAW.Key = "TB_DRAW";
			this.TB_DRAW.Location = new System.Drawing.Point(0, 112);
			((System.Windows.Forms.Control)(this.TB_DRAW)).Name = "TB_DRAW";
			this.TB_DRAW.RowIndex = 0;
			this.TB_DRAW.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_DRAW.Size = new System.Drawing.Size(28, 42);
			((System.Windows.Forms.Control)(this.TB_DRAW)).TabIndex = 8;
			((System.Windows.Forms.Control)(this.TB_DRAW)).Text = "TB_DRAW";
			this.TB_DRAW.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_LayerInfo
			// 
			this.TB_LayerInfo.CommandManager = this.uiCommandManager;
			this.TB_LayerInfo.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_LayerInfo.FloatingSize = new System.Drawing.Size(38, 30);
			this.TB_LayerInfo.Key = "TB_LayerInfo";
			this.TB_LayerInfo.Location = new System.Drawing.Point(0, 56);
			((System.Windows.Forms.Control)(this.TB_LayerInfo)).MaximumSize = new System.Drawing.Size(245, 28);
			((System.Windows.Forms.Control)(this.TB_LayerInfo)).Name = "TB_LayerInfo";
			this.TB_LayerInfo.RowIndex = 2;
			this.TB_LayerInfo.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_LayerInfo.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_LayerInfo.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
			this.TB_LayerInfo.Size = new System.Drawing.Size(38, 28);
			((System.Windows.Forms.Control)(this.TB_LayerInfo)).TabIndex = 8;
			((System.Windows.Forms.Control)(this.TB_LayerInfo)).Text = "TB_LayerInfo";
			this.TB_LayerInfo.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TB_EntityInfo
			// 
			this.TB_EntityInfo.CommandManager = this.uiCommandManager;
			this.TB_EntityInfo.CommandsStyle = Janus.Windows.UI.CommandBars.CommandStyle.ImageOnly;
			this.TB_EntityInfo.FloatingSize = new System.Drawing.Size(38, 30);
			this.TB_EntityInfo.Key = "TB_EntityInfo";
			this.TB_EntityInfo.Location = new System.Drawing.Point(245, 56);
			((System.Windows.Forms.Control)(this.TB_EntityInfo)).MaximumSize = new System.Drawing.Size(500, 28);
			((System.Windows.Forms.Control)(this.TB_EntityInfo)).Name = "TB_EntityInfo";
			this.TB_EntityInfo.RowIndex = 2;
			this.TB_EntityInfo.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_EntityInfo.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
			this.TB_EntityInfo.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
			this.TB_EntityInfo.Size = new System.Drawing.Size(38, 28);
			((System.Windows.Forms.Control)(this.TB_EntityInfo)).TabIndex = 9;
			((System.Windows.Forms.Control)(this.TB_EntityInfo)).Text = "TB_EntityInfo";
			this.TB_EntityInfo.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// LeftRebar1
			// 
			this.LeftRebar1.CommandManager = this.uiCommandManager;
			this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
			((System.Windows.Forms.Control)(this.LeftRebar1)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.LeftRebar1)).Name = "LeftRebar1";
			((System.Windows.Forms.Control)(this.LeftRebar1)).Size = new System.Drawing.Size(0, 0);
			((System.Windows.Forms.Control)(this.LeftRebar1)).TabIndex = 0;
			// 
			// RightRebar1
			// 
			this.RightRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.TB_MODIFY,
            this.TB_OSNAP});
			this.RightRebar1.CommandManager = this.uiCommandManager;
			((System.Windows.Forms.Control)(this.RightRebar1)).Controls.Add(this.TB_MODIFY);
			((System.Windows.Forms.Control)(this.RightRebar1)).Controls.Add(this.TB_OSNAP);
			this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
			((System.Windows.Forms.Control)(this.RightRebar1)).Location = new System.Drawing.Point(1122, 84);
			((System.Windows.Forms.Control)(this.RightRebar1)).Name = "RightRebar1";
			((System.Windows.Forms.Control)(this.RightRebar1)).Size = new System.Drawing.Size(24, 594);
			((System.Windows.Forms.Control)(this.RightRebar1)).TabIndex = 24;
			this.RightRebar1.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// TopRebar1
			// 
			this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBar,
            this.ToolBar,
            this.TB_EDIT,
            this.TB_SELECT,
            this.TB_ZOOM,
            this.TB_TOOLS,
            this.TB_LayerInfo,
            this.TB_EntityInfo});
			this.TopRebar1.CommandManager = this.uiCommandManager;
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.TB_EntityInfo);
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.uiCommandBar);
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.ToolBar);
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.TB_EDIT);
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.TB_SELECT);
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.TB_ZOOM);
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.TB_TOOLS);
			((System.Windows.Forms.Control)(this.TopRebar1)).Controls.Add(this.TB_LayerInfo);
			this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
			((System.Windows.Forms.Control)(this.TopRebar1)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.TopRebar1)).Name = "TopRebar1";
			((System.Windows.Forms.Control)(this.TopRebar1)).Size = new System.Drawing.Size(1146, 84);
			((System.Windows.Forms.Control)(this.TopRebar1)).TabIndex = 23;
			this.TopRebar1.UseThemes = Janus.Windows.UI.InheritableBoolean.False;
			// 
			// uiPanelMembRebar
			// 
			this.uiPanelMembRebar.InnerContainer = this.uiPanelMembRebarContainer;
			((System.Windows.Forms.Control)(this.uiPanelMembRebar)).Location = new System.Drawing.Point(0, 146);
			((System.Windows.Forms.Control)(this.uiPanelMembRebar)).Name = "uiPanelMembRebar";
			((System.Windows.Forms.Control)(this.uiPanelMembRebar)).Size = new System.Drawing.Size(425, 278);
			((System.Windows.Forms.Control)(this.uiPanelMembRebar)).TabIndex = 4;
			((System.Windows.Forms.Control)(this.uiPanelMembRebar)).Text = "Rebar Table";
			// 
			// uiPanelMembRebarContainer
			// 
			((System.Windows.Forms.Control)(this.uiPanelMembRebarContainer)).Location = new System.Drawing.Point(0, 0);
			((System.Windows.Forms.Control)(this.uiPanelMembRebarContainer)).Name = "uiPanelMembRebarContainer";
			((System.Windows.Forms.Control)(this.uiPanelMembRebarContainer)).Size = new System.Drawing.Size(425, 278);
			((System.Windows.Forms.Control)(this.uiPanelMembRebarContainer)).TabIndex = 0;
			// 
			// MainForm3
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
			this.ClientSize = new System.Drawing.Size(1146, 702);
			this.Controls.Add(this.uiPanelGroupCadCommand);
			this.Controls.Add(this.uiPanelGroupPre);
			this.Controls.Add(this.uiStatusBar1);
			this.Controls.Add(this.RightRebar1);
			this.Controls.Add(this.TopRebar1);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Name = "MainForm3";
			this.Text = "NORBEVIA/Draw";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.SizeChanged += new System.EventHandler(this.MainForm3_SizeChanged);
			this.MdiChildActivate += new System.EventHandler(this.MainForm_MdiChildActivate);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MainForm3_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MainForm3_KeyPress);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm3_KeyUp);
			this.Resize += new System.EventHandler(this.MainForm3_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm3_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupPre)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelGroupPre)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMenu)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelMenu)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.uiPanelMenuContainer)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroup1)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelGroup1)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelFloor)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelFloor)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.uiPanelFloorContainer)).PerformLayout();
			this.toolStripSlabZoneOption.ResumeLayout(false);
			this.toolStripSlabZoneOption.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelSection)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelSection)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.uiPanelSectionContainer)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelGroupCadCommand)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelGroupCadCommand)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelCadCmd)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelCadCmd)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.uiPanelCadCmdContainer)).PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelCadStatus)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelCadStatus)).ResumeLayout(false);
			((System.Windows.Forms.Control)(this.uiPanelCadStatusContainer)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelRebarTable)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelRebarTable)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiCommandBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ToolBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_EDIT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_SELECT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_ZOOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_TOOLS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_3D_VIEW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_DIMENSION)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_OSNAP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_MODIFY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_DRAW)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_LayerInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TB_EntityInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
			((System.Windows.Forms.Control)(this.RightRebar1)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
			((System.Windows.Forms.Control)(this.TopRebar1)).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiPanelMembRebar)).EndInit();
			((System.Windows.Forms.Control)(this.uiPanelMembRebar)).ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Runs after the constructor has finished. It hooks logging to this form's controls and
		/// command manager, starts the splash countdown, and may show the protection dialog.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			LogManager.Instance.LogFile.WriteLine("Start MainForm_Load");
			LogManager.Instance.SetControlEvent(this);
			LogManager.Instance.SetUICommandManager(this.uiCommandManager);
            // Narrows the layer info bar by 25 pixels, once at load.
            this.TB_LayerInfo.Width = this.TB_LayerInfo.Width-25;
            // Starts the splash countdown that timer1_Tick handles.
            this.timer1.Enabled = true;
            this.timer1.Interval = 100;
			this.Activate();
            // Attached after the width change above, so that change does not reach the handler.
            this.TB_LayerInfo.SizeChanged += new EventHandler(TB_LayerInfo_SizeChanged);
			LogManager.Instance.LogFile.WriteLine("End MainForm_Load");

			// A startup value of 1 from the lock adapter shows the protection dialog. ShowDialog
			// blocks until the dialog is closed.
			if (NORBEVIA.UIProcess.Base.UIBaseService.INSTANCE.LockAdapter.GetStartup() == 1)
			{
				NORBEVIA.UIProcess.Base.ProtectionDialog protectDlg = new ProtectionDialog();
				protectDlg.ShowDialog();
			}
		}

        void TB_LayerInfo_SizeChanged(object sender, EventArgs e)
        {
            
        }

		/// <summary>
		/// Win32 message numbers. ID_FILE_CLOSE is compared against the full WParam of a WM_COMMAND
		/// message.
		/// </summary>
		private const int WM_QUERYENDSESSION = 17;
		private const int WM_COMMAND = 273;
		private const int ID_FILE_CLOSE = 57602;
		/// <summary>
		/// The message is always passed on to the base after handling, including WM_QUERYENDSESSION
		/// at Windows logoff or shutdown.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case WM_QUERYENDSESSION:
					endSession();
					break;
				case WM_COMMAND:
					// The whole WParam must equal ID_FILE_CLOSE, so the high word, which carries
					// the notification code, must be zero.
					long wParam = m.WParam.ToInt64();
					if (wParam == ID_FILE_CLOSE)
					{
						// The result of CloseProject is not used here, and the message still
						// reaches base.WndProc.
						UIManager.INSTANCE.CloseProject();
					}
					break;
			}
			base.WndProc(ref m);
		}
		/// <summary>
		/// Called from WndProc for WM_QUERYENDSESSION, before the base class handles that message.
		/// </summary>
		private void endSession()
		{
			// The license is released at session end only when the database is present.
			bool dbExist = (DBMS.AppDB.DataClass.DBManager.Instance.DBExist("MGD_DB"));
			if (dbExist == true)
			{
				NORBEVIA.UIProcess.Base.UIBaseService.INSTANCE.LockAdapter.ReleaseLicenseForceWithException();
			}
		}
		private void InitialzieForm()
		{
			LoadPanelsLayoutFile();
		}

		/// <summary>
		/// Fires on each tab switch and while views close. The closing checks below keep it from
		/// doing work on views that are going away.
		/// </summary>
		private void MainForm_MdiChildActivate(object sender, EventArgs e)
		{
			LogManager.Instance.LogFile.WriteLine("Start MainForm_MdiChildActivate");
			// Skips all menu and panel switching while the form or the project is closing.
			if (_isClosing || UIManager.INSTANCE.IsClosingProject)
			{
				return;
			}
			// Only children that implement IView are handled. Any other child, or no child at all,
			// leaves the views, menus and info bars as they were.
			IView iview = ActiveMdiChild as IView;
			if (iview != null)
			{
				// SelectedView is what the key handlers and IsCADEditModule read, so it is updated
				// on every activation.
				UIManager.INSTANCE.ViewMgr.SelectedView = this.ActiveMdiChild as AbstractView;
				// Menus, dialogs and panels are rebuilt only when the pre/CAD mode actually
				// changes, not on every tab switch.
				if (_isCurrentPreMode != iview.IsPreMode)
				{
					// A leftover wait cursor is cleared first so that the cursor saved below, and
					// restored afterwards, is never the wait cursor itself.
					if (Cursor.Current == Cursors.WaitCursor)
						Cursor.Current = Cursors.Default;
					Cursor currCursor = Cursor.Current;
					Cursor.Current = Cursors.WaitCursor;

					UIManager.INSTANCE.VisibleMenu(iview.IsPreMode);
					UIManager.INSTANCE.VisibleDialog(iview.IsPreMode);
					UIManager.INSTANCE.VisiblePanel(iview.IsPreMode);

					_isCurrentPreMode = iview.IsPreMode;
					Cursor.Current = currCursor;
				}

				// Only CAD drawing views supply a document. For any other IView child, the layer
				// and entity bars are frozen instead.
				if (this.ActiveMdiChild is CadDrawingView)
				{
					// Sets the field directly rather than through SetDocument, so no prompt,
					// finish or modify handlers are attached or detached here.
					mDocument = (this.ActiveMdiChild as CadDrawingView).DrawAreaObj.VdfDocument;

					commandLine.SelectDocument(mDocument);
					UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.SelectDocument(mDocument);
					UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.SelectDocument(mDocument);

					// The four toggle panels are copied from the document. Each setter also passes
					// the state to ViewMgr.
					SetStatusBar_Snap(mDocument.SnapMode);
					SetStatusBar_Grid(mDocument.GridMode);
					SetStatusBar_Ortho(mDocument.OrthoMode);
					commandLine.LoadCADPropertiesLayout();
					// Osnap is shown from OsnapModePreserve rather than from a plain mode value.
					SetStatusBar_Osnap(mDocument.OsnapModePreserve);
				}
				else
				{
					UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Freeze(true);
					UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.Freeze(true);
				}
			}
			LogManager.Instance.LogFile.WriteLine("End MainForm_MdiChildActivate");

		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The form closes only when CloseProject returns true. Otherwise the close is
			// cancelled and nothing is saved.
			e.Cancel = false;

			// The form is allowed to close only if the project closes successfully.
			if (UIManager.INSTANCE.CloseProject())
			{
				// Set before ClearUIAll_IncludeModelView so that MdiChildActivate, fired while the
				// views close, returns early instead of reselecting a closing view.
				_isClosing = true;
				UIManager.INSTANCE.ClearUIAll_IncludeModelView();
				SavePanelsLayoutFile();
				SaveCommandBarsLayoutFile();
				// Runs after both layout saves, once the UI has been cleared.
				NORBEVIA.Resource.TC.INSTANCE.Close();
				string preferenceFile = DBMS.AppDB.DataClass.ParaManager.Instance.PreferencePath;
				// Preferences are saved last, to the path ParaManager reports.
				ParaManager.Instance.SavePreferenceData(preferenceFile);
			}
			else
			{
				e.Cancel = true;
			}
		}
		private void SaveCommandBarsLayoutFile()
		{
			// FileMode.Create overwrites any earlier layout file. Loading is skipped when no file
			// exists.
			string path = UIManager.INSTANCE.GetLayoutDirectory() + "\\MSCommandBarsLayout.xml";
			Stream stream = new FileStream(path, FileMode.Create);
			UIManager.INSTANCE.CommandManager.SaveLayoutFile(stream);
			stream.Close();
			stream = null;
		}
		/// <summary>
		/// Reads the same file name in the same layout directory that SaveCommandBarsLayoutFile
		/// writes.
		/// </summary>
		private void LoadCommandBarsLayoutFile()
		{
			string path = UIManager.INSTANCE.GetLayoutDirectory() + "\\MSCommandBarsLayout.xml";
			if (System.IO.File.Exists(path))
			{
				Stream stream = new FileStream(path, FileMode.Open);
				UIManager.INSTANCE.CommandManager.LoadLayoutFile(stream);
				stream.Close();
				stream = null;
			}
		}
		private void SavePanelsLayoutFile()
		{
		}
		private void LoadPanelsLayoutFile()
		{
		}
        public void UpdateCharPosition(int line, int col)
        {
            Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = uiStatusBar1.Panels["CharPosition"];
            if (panel != null)
            {
                panel.Text = " Ln " + line + "     Col " + col;
            }
        }
		/// <summary>
		/// Builds the menus into uiCommandManager through UIManager, then shows the initial menu
		/// set.
		/// </summary>
		private void InitialIzeCommandMenu(Form main)
		{
			UIManager.INSTANCE.CreateMenu(main, this.uiCommandManager);
			UIManager.INSTANCE.MenuMgr.ShowInitMenu();
		}
		private void InitialIzePanel()
		{
			// Two tree controls share each of the menu and floor panels. The matching panel types
			// below register the same panel twice.
			UIManager.INSTANCE.PanelMgr.AddControlInPanel(PANELTYPE.PRE_MENUTREE, treeViewPreMenu);
			UIManager.INSTANCE.PanelMgr.AddControlInPanel(PANELTYPE.FLOORFRAME, treeViewFloor);
			UIManager.INSTANCE.PanelMgr.AddControlInPanel(PANELTYPE.SECTIONFRAME, treeViewSection);
			UIManager.INSTANCE.PanelMgr.AddControlInPanel(PANELTYPE.PLANVIEWLIST, treeViewDrawings);
			UIManager.INSTANCE.PanelMgr.AddControlInPanel(PANELTYPE.USERDRAWING, treeViewUserDrawing);

			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.PRE_MENUTREE, this.uiPanelMenu);
			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.FLOORFRAME, this.uiPanelFloor);
			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.SECTIONFRAME, this.uiPanelSection);
			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.PLANVIEWLIST, this.uiPanelMenu);
			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.USERDRAWING, this.uiPanelFloor);
			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.CAD_COMMAND, this.uiPanelCadCmd);
			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.CAD_OUTPUT, this.uiPanelCadStatus);
			UIManager.INSTANCE.PanelMgr.AddPanel(PANELTYPE.MEMBER_REBAR, this.uiPanelRebarTable);
			// Panels are shown and decorated only after every panel type has been registered.
			UIManager.INSTANCE.PanelMgr.ShowInitPanel();
			UIManager.INSTANCE.DecoratePanel();
		}

		private void uiPanelManager1_PanelClosedChanged(object sender, Janus.Windows.UI.Dock.PanelActionEventArgs e)
		{
		}

		private void uiPanelManager1_PanelClosedChanging(object sender, Janus.Windows.UI.Dock.PanelActionCancelEventArgs e)
		{
		}


		private void textBoxCommandLine_KeyUp(object sender, KeyEventArgs e)
		{
		}
		/// <summary>
		/// Puts the first entry into the command line, clears it in the caller's array, and sends
		/// Enter to the focused box. DoEvents lets that Enter be processed before returning.
		/// </summary>
		private void CommandStringArray(string[] clip)
		{
			// clip must hold at least one entry. Only the first entry is used, and it is blanked
			// after it is copied.
			string s = clip[0];

			textBoxCommandLine.Text = s;
			textBoxCommandLine.Focus();
			clip[0] = "";
			
			// SendWait blocks until the keystroke has been processed.
			System.Windows.Forms.SendKeys.SendWait("{ENTER}");
			System.Windows.Forms.Application.DoEvents();
			
		}
		/// <summary>
		/// Every key is passed to the selected view, but only Return, Space, Delete and Escape are
		/// logged. Nothing happens when no view is selected.
		/// </summary>
		private void textBoxCommandLine_KeyDown(object sender, KeyEventArgs e)
		{
			if (UIManager.INSTANCE.ViewMgr.SelectedView != null)
			{
				if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
					|| e.KeyCode == Keys.Delete || e.KeyCode == Keys.Escape)
				{
					LogManager.Instance.WriteRecord("TextBox", "KeyDown", this.textBoxCommandLine, e.KeyCode,this.textBoxCommandLine.Text);
				}
				// The original sender and event are passed on unchanged.
				UIManager.INSTANCE.ViewMgr.SelectedView.KeyDownEx(sender, e);
			}
		}
		/// <summary>
		/// Flips the panel text only, without notifying ViewMgr. Returns the new on/off state, or
		/// false if the key is unknown.
		/// </summary>
		public bool FuntionKeyUndoOnlyPanel(string panelKey)
		{
			bool isActive = false;
			Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = this.uiStatusBar1.Panels[panelKey];
			if (panel != null)
			{
				// Example: "SNAP ON" becomes "SNAP OFF" and the method returns false. Any other
				// text becomes the on-text and the method returns true.
				if (panel.Text == panel.ToggleKeyOnText)
				{
					panel.Text = panel.ToggleKeyOffText;
				}
				else
				{
					panel.Text = panel.ToggleKeyOnText;
					isActive = true;
				}
			}
			return isActive;
		}
		/// <summary>
		/// Returns false only for key values outside 112..135, which is F1 to F24. Any function key
		/// returns true, even one with no action.
		/// </summary>
		public bool IsFunctionKeyDown(KeyEventArgs e)
		{
			if (e.KeyValue < 112 || e.KeyValue > 135)
				return false;

			string panelKey = string.Empty;
			// Only F1, F3, F7, F8 and F9 have actions. F2, F4 to F6 and F10 to F24 leave panelKey
			// empty.
			switch (e.KeyValue)
			{
				case 112://F1
					new HelpContentsCommand().Run();
					break;
				case 114://F3
					panelKey = "OsnapKey";
					break;
				case 118://F7
					panelKey = "GridKey";
					break;
				case 119://F8
					panelKey = "OrthoKey";
					break;
				case 120://F9
					panelKey = "SnapKey";
					break;
			}
			// F1 and the unmapped function keys stop here, after the help command (if any) has
			// run.
			if (panelKey.Length == 0)
			{
				return true;
			}

			Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = this.uiStatusBar1.Panels[panelKey];
			if (panel != null)
			{
				// Goes through the panel overload of the click handler, so a function key acts
				// exactly like clicking the panel, including the osnap command.
				this.uiStatusBar1_PanelClick(panel);
			}
			return true;
		}
		/// <summary>
		/// Unlike a click, this sets a given state instead of flipping it, and then reports the
		/// state to ViewMgr. Nothing happens if the panel key is missing.
		/// </summary>
		public void SetStatusBar_Snap(bool isOn)
		{
			Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = this.uiStatusBar1.Panels["SnapKey"];
			if (panel != null)
			{
				if (isOn)
				{
					panel.Text = panel.ToggleKeyOnText;
				}
				else
				{
					panel.Text = panel.ToggleKeyOffText;
				}
				UIManager.INSTANCE.ViewMgr.SetStatusBar(panel.Key, isOn);
			}
		}
		/// <summary>
		/// Same pattern as SetStatusBar_Snap, for the GridKey panel.
		/// </summary>
		public void SetStatusBar_Grid(bool isOn)
		{
			Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = this.uiStatusBar1.Panels["GridKey"];
			if (panel != null)
			{
				if (isOn)
				{
					panel.Text = panel.ToggleKeyOnText;
				}
				else
				{
					panel.Text = panel.ToggleKeyOffText;
				}
				UIManager.INSTANCE.ViewMgr.SetStatusBar(panel.Key, isOn);
			}
		}
		/// <summary>
		/// Same pattern as SetStatusBar_Snap, for the OrthoKey panel.
		/// </summary>
		public void SetStatusBar_Ortho(bool isOn)
		{
			Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = this.uiStatusBar1.Panels["OrthoKey"];
			if (panel != null)
			{
				if (isOn)
				{
					panel.Text = panel.ToggleKeyOnText;
				}
				else
				{
					panel.Text = panel.ToggleKeyOffText;
				}
				UIManager.INSTANCE.ViewMgr.SetStatusBar(panel.Key, isOn);
			}
		}
		/// <summary>
		/// Same pattern as SetStatusBar_Snap, for the OsnapKey panel. MdiChildActivate and
		/// mDocument_OnBeforeModifyObject both call it.
		/// </summary>
		public void SetStatusBar_Osnap(bool isOn)
		{
			Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = this.uiStatusBar1.Panels["OsnapKey"];
			if (panel != null)
			{
				if (isOn)
				{
					panel.Text = panel.ToggleKeyOnText;
				}
				else
				{
					panel.Text = panel.ToggleKeyOffText;
				}
				UIManager.INSTANCE.ViewMgr.SetStatusBar(panel.Key, isOn);
			}
		}
		public bool GetStatusBar_Osnap()
		{
			// Osnap counts as on only when the text equals the on-text exactly.
			Janus.Windows.UI.StatusBar.UIStatusBarPanel panel = this.uiStatusBar1.Panels["OsnapKey"];
			if (panel.Text == panel.ToggleKeyOnText)
			{
				return true;
			}
			return false;
		}
		public void SetMousePosition(double[] pos)
		{
			// The array needs at least three values. For example, {1.5, 2, 0} shows as "1.5000,
			// 2.0000, 0.0000".
			this.uiStatusBar1.Panels["CursorPosition"].Text
				= string.Format("{0:F4}, {1:F4}, {2:F4}", pos[0], pos[1], pos[2]);
		}
		/// <summary>
		/// A panel whose text differs from its on-text counts as off, so a click turns it on.
		/// ChangeOsnapMode runs only when a document is attached.
		/// </summary>
		private void uiStatusBar1_PanelClick(object sender, Janus.Windows.UI.StatusBar.StatusBarEventArgs e)
		{
			if (e.Panel.Key == "SnapKey" || e.Panel.Key == "GridKey" || e.Panel.Key == "OrthoKey" || e.Panel.Key == "OsnapKey")
			{
				bool isActive = false;
				if (e.Panel.Text == e.Panel.ToggleKeyOnText)
				{
					e.Panel.Text = e.Panel.ToggleKeyOffText;
				}
				else
				{
					e.Panel.Text = e.Panel.ToggleKeyOnText;
					isActive = true;
				}
				// Only the osnap toggle runs a document command. Snap, grid and ortho change only
				// the panel text and ViewMgr.
				if (e.Panel.Key == "OsnapKey" && this.Document != null)
				{
					commandLine.ExecuteCommand("ChangeOsnapMode",null);
				}
				UIManager.INSTANCE.ViewMgr.SetStatusBar(e.Panel.Key, isActive);
			}
		}
		/// <summary>
		/// Same toggle as the click handler, for callers that have a panel but no event, such as
		/// the function keys.
		/// </summary>
		private void uiStatusBar1_PanelClick(Janus.Windows.UI.StatusBar.UIStatusBarPanel panel)
		{
			if (panel.Key == "SnapKey" || panel.Key == "GridKey" || panel.Key == "OrthoKey" || panel.Key == "OsnapKey")
			{
				bool isActive = false;
				if (panel.Text == panel.ToggleKeyOnText)
				{
					panel.Text = panel.ToggleKeyOffText;
				}
				else
				{
					panel.Text = panel.ToggleKeyOnText;
					isActive = true;
				}
				if (panel.Key == "OsnapKey" && this.Document != null)
				{
                    commandLine.ExecuteCommand("ChangeOsnapMode", null);
				}
				UIManager.INSTANCE.ViewMgr.SetStatusBar(panel.Key, isActive);
			}
		}
		/// <summary>
		/// Sets only the four panel texts. Unlike the SetStatusBar_* setters, it does not notify
		/// ViewMgr.
		/// </summary>
		public void SetStatusBarInfo(bool snap, bool grid, bool ortho, bool osnap)
		{
			if (snap)
			{
				this.uiStatusBar1.Panels["SnapKey"].Text = this.uiStatusBar1.Panels["SnapKey"].ToggleKeyOnText;
			}
			else
			{
				this.uiStatusBar1.Panels["SnapKey"].Text = this.uiStatusBar1.Panels["SnapKey"].ToggleKeyOffText;
			}
			
			if (grid)
			{
				this.uiStatusBar1.Panels["GridKey"].Text = this.uiStatusBar1.Panels["GridKey"].ToggleKeyOnText;
			}
			else
			{
				this.uiStatusBar1.Panels["GridKey"].Text = this.uiStatusBar1.Panels["GridKey"].ToggleKeyOffText;
			}
			
			if (ortho)
			{
				this.uiStatusBar1.Panels["OrthoKey"].Text = this.uiStatusBar1.Panels["OrthoKey"].ToggleKeyOnText;
			}
			else
			{
				this.uiStatusBar1.Panels["OrthoKey"].Text = this.uiStatusBar1.Panels["OrthoKey"].ToggleKeyOffText;
			}
			
			if (osnap)
			{
				this.uiStatusBar1.Panels["OsnapKey"].Text = this.uiStatusBar1.Panels["OsnapKey"].ToggleKeyOnText;
			}
			else
			{
				this.uiStatusBar1.Panels["OsnapKey"].Text = this.uiStatusBar1.Panels["OsnapKey"].ToggleKeyOffText;
			}
		}
		public void SetStatusBarUpdate()
		{
			uiStatusBar1.Update();
		}
		/// <summary>
		/// Writes to the same CursorPosition panel as SetMousePosition, so the next
		/// SetMousePosition call overwrites this text.
		/// </summary>
		public void SetStatusBarInfo(string info)
		{
			this.uiStatusBar1.Panels["CursorPosition"].Text = info;
		}
		public string GetStatusBarInfo()
		{
			return this.uiStatusBar1.Panels["CursorPosition"].Text;
		}
		public void SetStatusBarProgress(int percent)
		{
			// Only values above 100 are clamped. For example, 130 shows as 100 and "100%".
			// Negative values pass through unchanged.
			percent = percent > 100 ? 100 : percent;
			uiStatusBar1.Panels["ProgressKey"].ProgressBarValue = percent;
			uiStatusBar1.Panels["ProgressKey"].Text = percent.ToString() + "%";
		}
		/// <summary>
		/// Clears the text as well. SetStatusBarProgress(0) would show "0%" instead.
		/// </summary>
		public void SetStatusBarProgressClear()
		{
			uiStatusBar1.Panels["ProgressKey"].ProgressBarValue = 0;
			uiStatusBar1.Panels["ProgressKey"].Text = "";
		}
		public void SetStatusBarProgressComplete()
		{
			uiStatusBar1.Panels["ProgressKey"].ProgressBarValue = 100;
			uiStatusBar1.Panels["ProgressKey"].Text = "100%";
		}
		private void uiPanelGroupPre_DoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Returns the widest control inside any panel of the group, or 0 for an empty group. Every
		/// panel in the group must be a UIPanel.
		/// </summary>
		private int GetPanelWidth(Janus.Windows.UI.Dock.UIPanelGroup group)
		{
			int maxWidth = 0;
			int panel_count = group.Panels.Count;
			for (int panelIndex = 0; panelIndex < panel_count; ++panelIndex)
			{
				Janus.Windows.UI.Dock.UIPanel panel = group.Panels[panelIndex] as Janus.Windows.UI.Dock.UIPanel;
				int control_count = panel.InnerContainer.Controls.Count;
				for (int controlIndex = 0; controlIndex < control_count; ++controlIndex)
				{
					// Measures the controls in each inner container, not the panel itself. For
					// example, controls 139 and 141 pixels wide give 141.
					if (maxWidth < panel.InnerContainer.Controls[controlIndex].Size.Width)
						maxWidth = panel.InnerContainer.Controls[controlIndex].Size.Width;
				}
			}
			return maxWidth;
		}
		/// <summary>
		/// Handles three kinds of broadcast and ignores all others.
		/// </summary>
		protected void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
		{
			switch (args._updateStatus)
			{
				case D_UIUPDATE._MODIFY_UISTYLE:
					SetStyleAll();
					break;
				case D_UIUPDATE._UNIT:
					// The unit is read from ParaManager, not from the event arguments.
					UpdateComboUnitStatus(DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentUnitLength());
					break;
				case D_UIUPDATE.A_APPLY_START:
					// Each CheckedChanged handler runs only if its button's state actually
					// changes. This can send up to six zone notifications.
					toolStripButtonTopMain.Checked = true;
					toolStripButtonTopSub.Checked = true;
					toolStripButtonBotMain.Checked = true;
					toolStripButtonBotSub.Checked = true;
					toolStripButtonHatch.Checked = true;
					toolStripButtonRebarInfo.Checked = true;
					break;
				default:
					break;
			}
		}
		/// <summary>
		/// Called at startup and again on each _MODIFY_UISTYLE broadcast, so it reapplies styles to
		/// live controls.
		/// </summary>
		private void SetStyleAll()
		{
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetStatusBar(this.uiStatusBar1);
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetPanel(this.uiPanelManager1);
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetTreeView(this.treeViewPreMenu);
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetTreeView(this.treeViewFloor);
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetTreeView(this.treeViewDrawings);
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetTreeView(this.treeViewUserDrawing);
			NORBEVIA.UIProcess.Base.UIStyle.INSTANCE.SetTreeView(this.treeViewSection);
			// Only the first MDI tab group is restyled, and every tab's form must be an
			// AbstractView.
			if (this.uiPanelManager1.MdiTabGroups.Length > 0)
			{
				foreach (Janus.Windows.UI.Dock.UIMdiChildTab item in uiPanelManager1.MdiTabGroups[0].MdiTabs)
				{
					AbstractView view = item.Form as AbstractView;
					UIStyle.INSTANCE.SetMdiTab(item, view.ViewType);
				}
			}
			LogManager.Instance.LogFile.WriteLine("SetStyleAll() OK");

		}
		/// <summary>
		/// Realigns the input box after the form resizes, using the label's current position and
		/// width.
		/// </summary>
		private void MainForm3_SizeChanged(object sender, EventArgs e)
		{
			textBoxCommandLine.Left = lblCommand.Left + lblCommand.Width;
		}

		private void lblCommand_Resize(object sender, EventArgs e)
		{
			
		}

		private void lblCommand_SizeChanged(object sender, EventArgs e)
		{
			lblCommand.Refresh();
			textBoxCommandLine.Refresh();
			// Keeps the input box starting right after the prompt label whenever the label's width
			// changes.
			textBoxCommandLine.Left = lblCommand.Left + lblCommand.Width;

		}
		
		private void lblCommand_TextChanged(object sender, EventArgs e)
		{

		}

		private void rtbCmdList_TextChanged(object sender, EventArgs e)
		{
			
			Send send = new Send();
			// Scrolls to the last line after each append, so the newest history line stays in
			// view.
			send.SendScrollPosMessage(rtbCmdList.Lines.Length - 1, rtbCmdList);
			rtbCmdList.Refresh();
		}

		/// <summary>
		/// KeyPreview is on, so every function key pressed anywhere in the form reaches
		/// IsFunctionKeyDown. Its return value is not used here.
		/// </summary>
		private void MainForm3_KeyDown(object sender, KeyEventArgs e)	
		{
			this.IsFunctionKeyDown(e); 
		}
		private void uiPanelDrawing_KeyDown(object sender, KeyEventArgs e)
		{
			if(IsCADEditModule())
			{
				SendKeyCommandLine(e);
			}
		}

		private void uiPanelUserDrawing_KeyDown(object sender, KeyEventArgs e)
		{

			if (IsCADEditModule())
			{
				SendKeyCommandLine(e);

			}
		}

		private void treeViewDrawings_KeyDown(object sender, KeyEventArgs e)
		{
			// While a drawing name is being edited, keys stay in the tree and are not forwarded to
			// the command line.
			if (!isLabelEdit)
			{
				if (IsCADEditModule())
				{
					SendKeyCommandLine(e);
				}
			}
		}

		private void treeViewUserDrawing_KeyDown(object sender, KeyEventArgs e)
		{
			if (!isLabelEdit)
			{
				if (IsCADEditModule())
				{
					SendKeyCommandLine(e);
				}
			}
		}

		/// <summary>
		/// Forwards the key only when the command line is not focused. Otherwise the box would get
		/// the key twice.
		/// </summary>
		private void SendKeyCommandLine(KeyEventArgs e)
		{
			
			Send send = new Send();
			if (!textBoxCommandLine.Focused)
			{
				send.SendKeyMessage((int)e.KeyCode,this.textBoxCommandLine);
				
			}
		}
		/// <summary>
		/// A cancelled edit still raises AfterLabelEdit, so isLabelEdit is always cleared when
		/// editing ends.
		/// </summary>
		private void treeViewDrawings_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			isLabelEdit = true;
		}

		private void treeViewDrawings_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			isLabelEdit = false;

		}

		private void rtbCmdList_KeyDown(object sender, KeyEventArgs e)
		{
			// A key with Control alone stays in the history box and is not forwarded. Ctrl plus
			// another modifier does not match and is forwarded.
			if (e.Modifiers == Keys.Control)
				return;

			if (!isLabelEdit)
			{
				if (IsCADEditModule())
				{
					SendKeyCommandLine(e);
				}
			}
		}

		/// <summary>
		/// A right-click acts like Enter on the selected view, but only when some command text has
		/// been typed.
		/// </summary>
		private void MainForm3_MouseDown(object sender, MouseEventArgs e)
		{
			
			// Compares the button's name as text, which gives the same result as e.Button ==
			// MouseButtons.Right.
			if (e.Button.ToString() == "Right")
			{
				if (this.textBoxCommandLine.Text.Length == 0) { return; }
				
                KeyEventArgs e1;
                e1 = new KeyEventArgs(Keys.Return);
                // A new Return event is built, so the typed text is submitted the same way
                // pressing Enter in the box would submit it.
                UIManager.INSTANCE.ViewMgr.SelectedView.KeyDownEx(sender, e1);
			}
		}
		
		/// <summary>
		/// The Names of panels and menu items are replaced with the same keys used to look up their
		/// translated Text.
		/// </summary>
		private void TranslatedStrings()
		{
			
			this.uiPanelFloor.Name = "PLANVIEW";
			this.uiPanelFloor.Text = TC._K("PLANVIEW");
			this.uiPanelSection.Name = "AXISSECTIONVIEW";
			this.uiPanelSection.Text = TC._K("AXISSECTIONVIEW");
			this.uiPanelMenu.Name = "PREMODULEMENU";
			this.uiPanelMenu.Text = TC._K("PREMODULEMENU");
			this.menuItemDeleteFile.Name = "DELETE2";
			this.menuItemDeleteFile.Text = TC._K("DELETE2");
			//MENU////////////////////////////////////////////////
			
			this.TB_EDIT.Text = TC._K("TB_EDIT");
			this.TB_SELECT.Text = TC._K("TB_SELECT");
			this.TB_ZOOM.Text = TC._K("TB_ZOOM");
			this.TB_TOOLS.Text = TC._K("TB_TOOLS");
			this.TB_3D_VIEW.Text = TC._K("TB_3D_VIEW");
			this.TB_DIMENSION.Text = TC._K("TB_DIMENSION");
			this.TB_DRAW.Text = TC._K("TB_DRAW");
			this.TB_MODIFY.Text = TC._K("TB_MODIFY");
			this.TB_OSNAP.Text = TC._K("TB_OSNAP");

			LogManager.Instance.LogFile.WriteLine("TranslatedStrings() OK");
		}

		private void uiPanelManager1_MdiTabMouseDown(object sender, Janus.Windows.UI.Dock.MdiTabMouseEventArgs e)
		{
			// Right-click first activates the tab's form when it differs from the selected view,
			// comparing by window text, and then shows the tab menu.
			if (e.Button == MouseButtons.Right)
			{
				if (UIManager.INSTANCE.ViewMgr.SelectedView.Text != e.Tab.Form.Text)
				{
					e.Tab.Form.Activate();
				}
				UIManager.INSTANCE.MenuMgr.ShowMDITabMenu(e.Tab.Form.Text);
			}
		}

		private void uiStatusBar1_KeyDown(object sender, KeyEventArgs e)
		{
			if (IsCADEditModule())
			{
				SendKeyCommandLine(e);
			}
		}

		/// <summary>
		/// KeyPreview is on, so in CAD mode Enter, Tab and Esc (27) are marked handled here. The
		/// focused control then does not receive them as characters.
		/// </summary>
		private void MainForm3_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (IsCADEditModule())
			{
				if (e.KeyChar == '\r' || e.KeyChar == '\t' || e.KeyChar == (char)27)
				{
					e.Handled = true;
				}
			}
		}
		/// <summary>
		/// CAD mode means a view is selected and it is not in pre mode. With no selected view, all
		/// key forwarding and the KeyPress filtering are off.
		/// </summary>
		private bool IsCADEditModule()
		{
			return (UIManager.INSTANCE.ViewMgr.SelectedView != null && !UIManager.INSTANCE.ViewMgr.SelectedView.IsPreMode);
		}

		/// <summary>
		/// Styles each new tab by its view type as it is created; SetStyleAll restyles tabs that
		/// already exist. The tab's form must be an AbstractView.
		/// </summary>
		private void uiPanelManager1_MdiTabInitialize(object sender, Janus.Windows.UI.Dock.MdiTabInitializeEventArgs e)
		{
			AbstractView view = e.Tab.Form as AbstractView;
			UIStyle.INSTANCE.SetMdiTab(e.Tab, view.ViewType);
		}
		private void MainForm3_KeyUp(object sender, KeyEventArgs e)
		{
			
		}

		/// <summary>
		/// Number of timer ticks still to count before the splash screen closes.
		/// </summary>
		private int _timeShowSpash = 5;
		/// <summary>
		/// Interval is set to 100 ms in MainForm_Load. With the counter at 5, five ticks count it
		/// down, and the sixth closes the splash, roughly 600 ms after Load.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
        {
			if (_timeShowSpash > 20)
			{
				_timeShowSpash--;
				return;
			}
			if (_timeShowSpash > 0)
			{
				_timeShowSpash--;
				return;
			}

			// After this the timer is disabled, so CloseSplashScreen is called only once.
			UIManager.INSTANCE.CloseSplashScreen();
            this.timer1.Enabled = false;
        }

		/// <summary>
		/// Acts on the node recorded at the last mouse-down. For a right-click, that is the node
		/// under the context menu.
		/// </summary>
		private void menuItemDeleteFile_Click(object sender, EventArgs e)
		{
			if (this._selectedNodeOfUserDrawing != null)
			{
				TreeNodeTag tag = this._selectedNodeOfUserDrawing.Tag as TreeNodeTag;
				// Nodes without a TreeNodeTag stay in the tree and no file record is removed.
				if (tag != null)
				{
					// The file record is removed before its tree node, using the node text and the
					// tag key.
					UIManager.INSTANCE.RemoveUseDrwFile(this._selectedNodeOfUserDrawing.Text, tag.Key);
					this.treeViewUserDrawing.Nodes.Remove(this._selectedNodeOfUserDrawing);
				}
			}
		}
		private TreeNode _selectedNodeOfUserDrawing = null;
		/// <summary>
		/// Records the node under the cursor for any button. The value is null when the click lands
		/// on empty space, and Delete File then does nothing.
		/// </summary>
		private void treeViewUserDrawing_MouseDown(object sender, MouseEventArgs e)
		{
			this._selectedNodeOfUserDrawing = this.treeViewUserDrawing.GetNodeAt(e.X, e.Y);
		}

		/// <summary>
		/// Hides the splash screen whenever the main form resizes, without waiting for the timer.
		/// </summary>
		private void MainForm3_Resize(object sender, EventArgs e)
		{
			UIManager.INSTANCE.SplashScreen.Visible = false;
		}

		/// <summary>
		/// Sends clicks on the frame behind the prompt to the input box.
		/// </summary>
		private void richTextBox1_MouseDown(object sender, MouseEventArgs e)
		{
			cmdLine.Focus();
		}

		/// <summary>
		/// Document of the active CAD view. SetDocument writes it and moves the event handlers.
		/// MdiChildActivate and the Document setter also write it, but without the event handlers.
		/// </summary>
		private MiviTro.Professional.vdObjects.vdDocument mDocument;
		/// <summary>
		/// Created in the constructor and read directly by SetDocument. The commandLine property
		/// returns the same instance.
		/// </summary>
		private NORBEVIA.CAD.Controls.CommandLine.mcCommandLine mcCommandLine;

		/// <summary>
		/// The setter only replaces the field. It does not detach or attach document events;
		/// SetDocument does that.
		/// </summary>
		public MiviTro.Professional.vdObjects.vdDocument Document
		{
			get
			{
				return mDocument;
			}
			set
			{
				mDocument = value;
			}
		}
		
		public System.Windows.Forms.RichTextBox History
		{
			get
			{
				return rtbCmdList;
			}
		}
		public System.Windows.Forms.Label PromptText
		{
			get
			{
				return lblCommand;
			}
		}
		public NORBEVIA.CAD.Controls.CommandLine.mcCommandLine commandLine
		{
			get
			{
                // Created lazily, so this property never returns null.
                if (mcCommandLine == null)
                {
                    mcCommandLine = new NORBEVIA.CAD.Controls.CommandLine.mcCommandLine();
                }
				return mcCommandLine;
			}
		}
		public void SetDocument(object Document)
		{
			// An argument that is not a vdDocument becomes null and is treated as detaching the
			// current document.
			MiviTro.Professional.vdObjects.vdDocument mDoc = Document as MiviTro.Professional.vdObjects.vdDocument;
			// Handlers are detached from the previous document before the new one is attached.
			// This way the old document no longer drives this form, and handlers are not added
			// twice.
			if (this.mDocument != null)
			{
				this.mDocument.OnPrompt -= new MiviTro.Professional.vdObjects.vdDocument.PromptEventHandler(CommandAction_OnPrompt);
				this.mDocument.ActionFinish -= new MiviTro.Professional.vdObjects.vdDocument.ActionFinishEventHandler(CommandAction_ActionFinish);
				this.mDocument.GripSelectionModified -= new MiviTro.Professional.vdObjects.vdDocument.GripSelectionModifiedEventHandler(CommandAction_GripSelectionModified);
				this.mDocument.OnBeforeModifyObject -= new MiviTro.Professional.vdObjects.vdDocument.BeforeModifyObjectEventHandler(mDocument_OnBeforeModifyObject);
				this.mDocument.OnAfterModifyObject -= new MiviTro.Professional.vdObjects.vdDocument.AfterModifyObjectEventHandler(mDocument_OnAfterModifyObject);
			}
			mDocument = mDoc;
			// Uses the field directly rather than the commandLine property, so it relies on the
			// instance created in the constructor.
			mcCommandLine.SelectDocument(mDoc);
			UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.SelectDocument(mDoc);
			UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.SelectDocument(mDoc);
			// Clears any partly typed command before the new document's prompt appears.
			this.ClearUsertext();
			// With a null document, nothing is attached and no prompt is shown. The command line
			// and info bars still receive the null document.
			if (this.mDocument != null)
			{
				this.mDocument.OnPrompt += new MiviTro.Professional.vdObjects.vdDocument.PromptEventHandler(CommandAction_OnPrompt);
				this.mDocument.ActionFinish += new MiviTro.Professional.vdObjects.vdDocument.ActionFinishEventHandler(CommandAction_ActionFinish);
				this.mDocument.GripSelectionModified += new MiviTro.Professional.vdObjects.vdDocument.GripSelectionModifiedEventHandler(CommandAction_GripSelectionModified);
				this.mDocument.OnBeforeModifyObject += new MiviTro.Professional.vdObjects.vdDocument.BeforeModifyObjectEventHandler(mDocument_OnBeforeModifyObject);
				this.mDocument.OnAfterModifyObject += new MiviTro.Professional.vdObjects.vdDocument.AfterModifyObjectEventHandler(mDocument_OnAfterModifyObject);
				// The prompt is sent only after OnPrompt is attached, so this form can receive it.
				this.mDocument.CommandAction.Prompt(TC._K("COMMAND"));
			}
		}
		
		/// <summary>
		/// Mirrors the document's own toggle changes into the status bar before they apply. For
		/// these four property names, newvalue must be a bool.
		/// </summary>
		private void mDocument_OnBeforeModifyObject(object sender, string propertyname,
			object newvalue, ref bool cancel)
		{
			// Equals is case-sensitive, so only these exact names are mirrored. cancel is never
			// set here, so the change always goes ahead.
			if (propertyname.Equals("OnOffOsnapMode"))
			{
				this.SetStatusBar_Osnap((bool)newvalue);
			}
			else if (propertyname.Equals("OnOffOrthoMode"))
			{
				this.SetStatusBar_Ortho((bool)newvalue);
			}
			else if (propertyname.Equals("OnOffSnapMode"))
			{
				this.SetStatusBar_Snap((bool)newvalue);
			}
			else if (propertyname.Equals("OnOffGridMode"))
			{
				this.SetStatusBar_Grid((bool)newvalue);
			}

		}

        private void mDocument_OnAfterModifyObject(object sender, string propertyname)
        {
        }

		public void SetStatusBarPanels()
		{
		}
		public void ClearUsertext()
		{
			textBoxCommandLine.Text = "";
		}
		/// <summary>
		/// Prompts that start with "\r\n" are echoed lines and go to the history. Anything else,
		/// including null, replaces the prompt label and triggers a relayout.
		/// </summary>
		private void CommandAction_OnPrompt(object sender, ref String promptstr)
		{
			if (promptstr != null && promptstr.StartsWith("\r\n"))
			{
				// Appended as it is, with the leading line break, so each echo starts a new
				// history line.
				rtbCmdList.AppendText(promptstr);
			}
			else
			{
				lblCommand.Text = promptstr;
				this.ResizeItems();
			}
		}
		/// <summary>
		/// Makes room for a multi-line prompt by moving the label and the input strip up and
		/// shrinking the history box. Lines are counted after splitting on "\n" with empty entries
		/// dropped.
		/// </summary>
		private void ResizeItems()
		{
			string[] lineCount = this.PromptText.Text.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
			int PromptCount = lineCount.Length;

			// Both Y values come from the input box. The label and the strip are placed relative
			// to it, and the box itself is not moved.
			int cmdTextLocationY = this.textBoxCommandLine.Location.Y;
			int richTextLocationY = this.textBoxCommandLine.Location.Y;
			
			if (PromptCount > 1)
			{
				// Example: a label height of 35 gives an interval of 16. The strip becomes 42 high
				// and moves up by 19, and the history shrinks by the same amount.
				int interval = this.PromptText.Height - 19;
				this.PromptText.Location = new Point(6, cmdTextLocationY - interval + 2);
				this.richTextBox1.Height = 26 + interval;
				this.richTextBox1.Location = new Point(0, richTextLocationY - interval - 3);
				this.rtbCmdList.Height = (this.uiPanelCadCmdContainer.Size.Height - this.richTextBox1.Height + 12) - interval;
				this.rtbCmdList.ScrollToCaret();    				
			}
			else
			{
				// Single-line prompt: the default 26-pixel strip is restored and the history fills
				// the space above it. For example, a 90-pixel container gives a 61-pixel history
				// box.
				this.PromptText.Location = new Point(8, cmdTextLocationY + 2);
				this.richTextBox1.Height = 26;
				this.richTextBox1.Location = new Point(0, richTextLocationY - 2);
				this.rtbCmdList.Location = new Point(0, 0);
				this.rtbCmdList.Height = (this.uiPanelCadCmdContainer.Size.Height - this.richTextBox1.Height) - 3;
				this.rtbCmdList.ScrollToCaret();    				
			}
		}
		/// <summary>
		/// The order of checks matters. A parsed value is echoed first. Then a cancelled action or
		/// a null value is echoed as *CANCEL*. Any other action is echoed as the prompt alone.
		/// </summary>
		private void CommandAction_ActionFinish(object sender, Object baction)
		{
			// baction must be a BaseAction. Each echo starts with a line break followed by the
			// current prompt text.
			MiviTro.Actions.BaseAction action = baction as MiviTro.Actions.BaseAction;
			String str = "";
			
			if (action.IsParsed)
			{
				// Example: the prompt "Specify point:" with a parsed value is echoed as a new line
				// "Specify point: " followed by the value's text.
				str = action.Value.ToString();
				rtbCmdList.AppendText("\r\n" + this.lblCommand.Text + " " + str);
			}
			else if (action.Cancelled || action.Value == null)
			{
				rtbCmdList.AppendText("\r\n" + this.lblCommand.Text + " " + TC._K("*CANCEL*"));
			}
			else if (action.Value is string)
			{
				// PromptText and lblCommand are the same label, so this branch differs from the
				// parsed one only in how the value is turned into text.
				str = (action.Value as string);
				rtbCmdList.AppendText("\r\n" + this.PromptText.Text + " " + str);
			}
			else
			{
				rtbCmdList.AppendText("\r\n" + this.lblCommand.Text);
			}
		}
		/// <summary>
		/// The passed layout and gripSelection are not used. The grip set is looked up by name
		/// through GetGripSelection instead.
		/// </summary>
		private void CommandAction_GripSelectionModified(object sender, MiviTro.Professional.vdPrimaries.vdLayout layout, MiviTro.Professional.vdCollections.vdSelection gripSelection)
		{
			
			MiviTro.Professional.vdCollections.vdSelection sel = this.GetGripSelection(false);

			// Undo recording is off while the grips are highlighted, so the highlight never enters
			// the undo history. Every PushEnable must be matched by the PopEnable below.
			this.mDocument.UndoHistory.PushEnable(false);
			if (sel.Count > 0)
			{
				foreach (MiviTro.Professional.vdPrimaries.vdFigure fig in sel)
				{
					fig.HighLight = true;
					fig.Invalidate();
				}
			}
			this.mDocument.UndoHistory.PopEnable();
		}
		/// <summary>
		/// The grip set is named per layout and per viewport. The viewport part is empty when there
		/// is no active viewport. With Create set to false, the result is null if the set does not
		/// exist yet.
		/// </summary>
		public MiviTro.Professional.vdCollections.vdSelection GetGripSelection(bool Create)
		{
			MiviTro.Professional.vdCollections.vdSelection Sel;
			// Example: layout handle text "A1" and viewport handle "B2" give "VDGRIPSET_A1B2".
			// With no active viewport the name is "VDGRIPSET_A1".
			string sname = "VDGRIPSET_" +
				this.mDocument.ActiveLayOut.Handle.ToStringValue() + (this.mDocument.ActiveLayOut.ActiveViewPort != null ?
				this.mDocument.ActiveLayOut.ActiveViewPort.Handle.ToStringValue() : "");
			Sel = this.mDocument.ActiveLayOut.Document.Selections.FindName(sname);
			if (Create && Sel == null)
			{
				Sel = this.mDocument.ActiveLayOut.Document.Selections.Add(sname);
			}
			return Sel;
		}

		/// <summary>
		/// Rewrites Commands.txt from scratch by merging the aliases in mcad.cmd into it. If either
		/// file is missing or yields no entries, it returns before opening the writer, and
		/// Commands.txt stays as it was. Any exception is swallowed so that startup goes on. In
		/// that case the success log line is skipped.
		/// </summary>
		private void ModifyCommandTextFile()
		{
			System.IO.StreamWriter fileStream = null;
			// Alias mapped to its main command, filled from mcad.cmd.
			Dictionary<string, string> userSubCommadDic = new Dictionary<string, string>();
			// Main command mapped to its three path fields and its collected aliases, filled from
			// Commands.txt.
			Dictionary<string, CommandsInfo> executePathDic = new Dictionary<string, CommandsInfo>();

			#region ReadData

			string filePath = System.Windows.Forms.Application.StartupPath + @"\..\data\CADSupport\mcad.cmd";
			string comFilePath = System.Windows.Forms.Application.StartupPath + @"\..\Docs\Commands.txt";
			try
			{
				if (System.IO.File.Exists(filePath))
				{
					GetUserSubCommadDic(filePath, userSubCommadDic);
				}
				if (System.IO.File.Exists(comFilePath))
				{
					GetExecutePathDic(comFilePath, ref executePathDic);
				}
				if (userSubCommadDic.Count == 0 || executePathDic.Count == 0)
				{
					return;
				}

			#endregion

				#region MakeUserCommandParameter & Write

				// Example: Commands.txt holds "LINE,,A,B,C" and mcad.cmd holds "L, LINE". The loop
				// below then writes "LINE,L,A,B,C". A command with no alias is written as
				// "LINE,,A,B,C".
				InputSubCommandStringToCommandsInfo(userSubCommadDic, ref executePathDic);

				// false means overwrite, not append. Comment lines, blank lines and repeated main
				// commands from the old file are not written back.
				fileStream = new System.IO.StreamWriter(comFilePath, false);

				// Lines are written in the dictionary's enumeration order, one or more per main
				// command.
				Dictionary<string, CommandsInfo>.Enumerator enumerator = executePathDic.GetEnumerator();

				while (enumerator.MoveNext())
				{
					CommandsInfo cInfos = enumerator.Current.Value;
					if (cInfos.SubCommandList.Count == 0)
					{
						// The empty second field keeps the five-field shape that GetExecutePathDic
						// requires when the file is read again on the next start.
						string output = cInfos.MainCommand + "," + "," + cInfos.Path;
						fileStream.WriteLine(output.Trim());
					}
					else
					{
						// A command with several aliases gets one line per alias, and each line
						// repeats the same main command and path.
						foreach (string subCommand in cInfos.SubCommandList)
						{
							string output = cInfos.MainCommand + "," + subCommand + "," + cInfos.Path;
							fileStream.WriteLine(output.Trim());
						}
					}

				}

				// Closing flushes the rewritten file before LoadCommands reads it in the
				// constructor.
				fileStream.Close();
				#endregion
			}
			catch
			{
				return;
			}
			NORBEVIA.UIProcess.Base.LogManager.Instance.LogFile.WriteLine("ModifyCommandTextFile() OK");
		}
		/// <summary>
		/// Reads "alias, command" pairs from the user file. Lines that are blank or start with "//"
		/// are skipped. A repeated alias replaces the earlier one, so the last occurrence wins.
		/// </summary>
		private void GetUserSubCommadDic(string userComFilePath, Dictionary<string, string> userSubCommadDic)
		{
			System.IO.StreamReader readDataStream = null;
			if (System.IO.File.Exists(userComFilePath))
			{
				System.IO.FileInfo fileInfo2 = new System.IO.FileInfo(userComFilePath);
				System.IO.FileAttributes AttributeTest1 = System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Archive;
				// The attributes are reset only when they are exactly ReadOnly plus Archive. The
				// file is opened below with ReadWrite access.
				if (fileInfo2.Attributes == AttributeTest1)
				{
					fileInfo2.Attributes = System.IO.FileAttributes.Normal;
				}

				// FileShare.ReadWrite lets this read go ahead while other handles have the file
				// open for reading or writing.
				readDataStream = new System.IO.StreamReader(System.IO.File.Open(userComFilePath, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite));
			}
			string commandString = string.Empty;
			while (!readDataStream.EndOfStream)
			{
				commandString = readDataStream.ReadLine().Trim();
				if (commandString == "" || commandString.StartsWith("//"))
				{
					continue;
				}
				// RemoveEmptyEntries is used, so "L,,LINE" still counts as two fields. A line
				// needs exactly two non-empty fields, or it is ignored.
				string[] commandArgs = commandString.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				if (commandArgs.Length == 2)
				{
					// Example: the line " L , LINE " becomes alias "L" for command "LINE".
					commandArgs[0] = commandArgs[0].Trim();
					commandArgs[1] = commandArgs[1].Trim();
					if (userSubCommadDic.ContainsKey(commandArgs[0]))
					{
						userSubCommadDic[commandArgs[0]] = commandArgs[1];
					}
					else
					{
						userSubCommadDic.Add(commandArgs[0], commandArgs[1]);
					}
				}
			}
			readDataStream.Close();
		}
		/// <summary>
		/// Reads Commands.txt. Only lines with exactly five comma fields are kept, and empty fields
		/// count toward the five.
		/// </summary>
		private void GetExecutePathDic(string comFilePath, ref Dictionary<string, CommandsInfo> executePathDic)
		{
			System.IO.StreamReader readDataStream = null;
			if (System.IO.File.Exists(comFilePath))
			{
				System.IO.FileInfo fileInfo2 = new System.IO.FileInfo(comFilePath);
				System.IO.FileAttributes AttributeTest1 = System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.Archive;
				if (fileInfo2.Attributes == AttributeTest1)
				{
					fileInfo2.Attributes = System.IO.FileAttributes.Normal;
				}

				readDataStream = new System.IO.StreamReader(System.IO.File.Open(comFilePath, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite));

			}
			string commandString = "";
			while (!readDataStream.EndOfStream)
			{
				commandString = readDataStream.ReadLine().Trim();
				if (commandString == "" || commandString.StartsWith("//"))
				{
					continue;
				}
				
				// A plain Split keeps empty fields. "LINE,,A,B,C" has five parts and is kept,
				// while "LINE,A,B,C" has four and is skipped.
				string[] commandArgs = commandString.Split(',');
				if (commandArgs.Length == 5)
				{
					// The first line for a main command wins, and later lines with the same
					// command are ignored. The alias file behaves the other way.
					if (executePathDic.ContainsKey(commandArgs[0]))
						continue;
					
					//key = Command, value = ControlType,const or not,ExecutePath
					CommandsInfo cInfo = new CommandsInfo();
					// Field 1, the old alias, is dropped here. Aliases are rebuilt only from
					// mcad.cmd on each start.
					string data = commandArgs[2] + "," + commandArgs[3] + "," + commandArgs[4];
					// The main command becomes both the dictionary key and the first field written
					// back.
					cInfo.MainCommand = commandArgs[0];
					cInfo.Path = data;
					executePathDic.Add(commandArgs[0], cInfo);
				}
			}
			readDataStream.Close();
		}
		/// <summary>
		/// An alias whose target is not a main command in Commands.txt is silently dropped. Several
		/// aliases may point at one command.
		/// </summary>
		private void InputSubCommandStringToCommandsInfo(Dictionary<string, string> userSubCommadDic, ref Dictionary<string, CommandsInfo> executePathDic)
		{
			Dictionary<string, string>.Enumerator enumerator = userSubCommadDic.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (executePathDic.ContainsKey(enumerator.Current.Value))
				{
					CommandsInfo cInfo = executePathDic[enumerator.Current.Value];
					// Matching uses the exact, case-sensitive command name. For example, alias "L"
					// pointing to "line" does not match a main command "LINE".
					cInfo.SubCommandList.Add(enumerator.Current.Key);
					// Writing cInfo back keeps the dictionary correct even if CommandsInfo is a
					// value type.
					executePathDic[enumerator.Current.Value] = cInfo;
				}
			}
		}

		/// <summary>
		/// Sets the shared display flag and then broadcasts E_ZONE so that every view redraws its
		/// slab zones. The other five buttons follow the same pattern.
		/// </summary>
		private void toolStripButtonTopMain_CheckedChanged(object sender, EventArgs e)
		{
			NORBEVIA.Display.PlanDrawFrame.ShowSlabZoneTopMain = toolStripButtonTopMain.Checked;
			// Every slab zone button sends this same _CHANGE_SHOWSLABCONDITION update, with an
			// empty target and no data.
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGE_SHOWSLABCONDITION, "", null);
			UIManager.INSTANCE.NotifyUpdateMD(args);
		}

		private void toolStripButtonTopSub_CheckedChanged(object sender, EventArgs e)
		{
			NORBEVIA.Display.PlanDrawFrame.ShowSlabZoneTopSub = toolStripButtonTopSub.Checked;
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGE_SHOWSLABCONDITION, "", null);
			UIManager.INSTANCE.NotifyUpdateMD(args);
		}

		private void toolStripButtonBotSub_CheckedChanged(object sender, EventArgs e)
		{
			NORBEVIA.Display.PlanDrawFrame.ShowSlabZoneBotSub = toolStripButtonBotSub.Checked;
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGE_SHOWSLABCONDITION, "", null);
			UIManager.INSTANCE.NotifyUpdateMD(args);
		}

		private void toolStripButtonBotMain_CheckedChanged(object sender, EventArgs e)
		{
			NORBEVIA.Display.PlanDrawFrame.ShowSlabZoneBotMain = toolStripButtonBotMain.Checked;
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGE_SHOWSLABCONDITION, "", null);
			UIManager.INSTANCE.NotifyUpdateMD(args);
		}

		private void toolStripButtonHatch_CheckedChanged(object sender, EventArgs e)
		{
			NORBEVIA.Display.PlanDrawFrame.ShowSlabZoneHatch = toolStripButtonHatch.Checked;
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGE_SHOWSLABCONDITION, "", null);
			UIManager.INSTANCE.NotifyUpdateMD(args);
		}

		private void toolStripButtonRebarInfo_CheckedChanged(object sender, EventArgs e)
		{
			NORBEVIA.Display.PlanDrawFrame.ShowSlabZoneRebarInfo = toolStripButtonRebarInfo.Checked;
			UpdateMDManager.UpdateMDEventArgs args = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._CHANGE_SHOWSLABCONDITION, "", null);
			UIManager.INSTANCE.NotifyUpdateMD(args);
		}

		/// <summary>
		/// Width of the left docked group, which the constructor sets to 284 after the layout is
		/// built.
		/// </summary>
		public int GetPanelGroupPreWidth()
		{
			return uiPanelGroupPre.Size.Width;
		}

		private void uiPanelRebarTable_VisibleChanged(object sender, EventArgs e)
		{
			// Visibility is stored only outside a module switch, so panels hidden or shown by the
			// switch do not overwrite the stored setting.
			if (!UIManager.INSTANCE.IsChangeModule)
			{
				UIManager.INSTANCE.ShowRebarTable = uiPanelRebarTable.Visible;
			}
		}
	}
}
