/*
 * Hosts a drawing control in an MDI child view and turns keyboard, mouse and menu input into
 * drawing commands. On Load it either inserts a format block for a new drawing or opens an
 * existing file, then binds the document to the main form's command line and action manager.
 * Enter, Space and Delete go through KeyDownEx, which prefers the main form's command table and
 * falls back to OldKeyDownEx. Named commands reach OnCadDrawingViewCommand, whose handlers mostly
 * call RunObject; RunObject runs CurrentEntity inside an undo group and replays any NextCommand
 * queued by CancelOfRun. Flags such as isStartingSelect and isDragDropMode change event handling
 * while a blocking point request waits.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using VDrawI5;

using NORBEVIA.MathLib;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Drawing;
using DBMS.AppDB.DataClass.Settings;

using NORBEVIA.Resource;

using static NORBEVIA.UIProcess.Base.UpdateMDManager;


using NORBEVIA.CAD.Entities;

using NORBEVIA.RebarList;

using NORBEVIA.CAD;
using NORBEVIA.CAD.Base;
using NORBEVIA.CAD.Base.DataClass;

using MiviTro.Geometry;
using MiviTro.Actions;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// CAD DRAWING VIEW
	/// </summary>
	public class CadDrawingView : AbstractDrawingView
	{
        /// <summary>
        /// Exclusive upper bound on selection size for showing grips after a mouse selection: 499
        /// selected figures get grips, 500 do not. The constructor also uses it as the height of
        /// ListSize.
        /// </summary>
        private const int SELECTGRIPCOUNT = 500;

        #region Member Variables of Control
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Created in CadDrawingView_Load, not in the constructor, so it stays null until the form
        /// loads; SetStatusBar checks for that, while most other members assume Load has already
        /// run.
        /// </summary>
        private DrawLib.VCadDrawTool DrawArea;
        /// <summary>
        /// vSize, vX and vY are filled only when Load opens an existing file, from that document's
        /// view size and origin; for new drawings they keep their default of 0.
        /// </summary>
        public double vSize;
        public double vX;
        public double vY;

        /// <summary>
        /// True only while DrawDragDropObject waits in GetPoint for an insertion point;
        /// VdfDocument_OnActionDraw draws the placement rectangle while it is set, and Esc in
        /// axVDPro2_KeyDownEvent turns it into a cancel request.
        /// </summary>
        private bool isDragDropMode;
        /// <summary>
        /// Set by Esc during drag-and-drop placement, read once after GetPoint returns, and reset
        /// to false at the end of the drop.
        /// </summary>
        private bool isCancelDragDropMode;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// The hosted drawing control; DrawArea wraps it, and several members still talk to it
        /// directly for modes, focus and CommandAction.
        /// </summary>
        private AxVDrawLib5.AxVDraw axVDPro2;
        #endregion Member Variables of Control


        #region Member Variables

        /// <summary>
        /// Receives one UndoItem per AddUndoName call, in call order. Undo and Redo below act on
        /// the document's UndoHistory, not on this list.
        /// </summary>
        private UndoList undoList;
        /// <summary>
        /// The entity of the command being run. The RunObject paths set it before Run and clear it
        /// afterwards, so the event forwarders see it non-null only while Run is still on the stack
        /// waiting for input.
        /// </summary>
        private NORBEVIA.CAD.Entities.CADCommand CurrentEntity;
		private string[] clipBoardString = null;
        private int _undoCnt = 0;

        /// <summary>
        /// True while a window selection waits for its other corner; PosCommandString then refuses
        /// typed commands and re-prompts.
        /// </summary>
        private bool isStartingSelect = false;
        private bool isGripSelect = false;
        private bool isClipCopy = false;
        /// <summary>
        /// A command that interrupted an open loop, queued by CancelOfRun. Once the interrupted run
        /// unwinds, RunObject, OnZoom, OnRedraw and OnRegen dispatch it through OnCadCommand and
        /// reset it to empty.
        /// </summary>
        private string NextCommand;
        /// <summary>
        /// The view option that belongs to a queued ZOOM; only the two-argument CancelOfRun sets
        /// it, and the ZOOM case in OnCadDrawingViewCommand uses it when it is not NONE.
        /// </summary>
        private VIEWSELECTOPTION NextCommandOpt;

        //clone
        private CadCommandManager _cadCmdMgr;

        /// <summary>
        /// Re-read from DrawArea on Load, on activation and on each selection mouse-down; Esc with
        /// no running command clears its highlight, grips and items.
        /// </summary>
        private vdSelection currentSelection;
        /// <summary>
        /// Set by SetAttachedData; Load uses it to choose between inserting a format block and
        /// opening _drawingFile, and to decide whether dimension styles and layer 0 are adjusted.
        /// </summary>
        private bool _isNewDrawing;
        /// <summary>
        /// For a new drawing this names the format file handed to DrawArea.InsertDWGForms;
        /// otherwise it names the drawing to open. The constructor default is replaced by
        /// SetAttachedData.
        /// </summary>
        private string _drawingFile;
        private string _drawingSize;
        /// <summary>
        /// Multiplied by the unit length factor in ScaleWithUnit; every scale-dependent value in
        /// this class goes through that product.
        /// </summary>
        private double _drawingScale;
        private double _lineTypeScale;
        private TwoStringStruc _drawingNo;
        private TwoStringStruc _drawingName;
        private TwoStringStruc _scale;
        private TwoStringStruc _fileName;
        private T_RevHistory_List _revHistoryList;
        private TwoStringStruc _projName;

        /// <summary>
        /// cmdLine, cmdEdit and lblLabel come from the panel manager in Load and are null before
        /// it; they hold the typed text, the echo history and the prompt label.
        /// </summary>
        private System.Windows.Forms.TextBoxBase cmdLine;
        private System.Windows.Forms.RichTextBox cmdEdit;
        private System.Windows.Forms.Label lblLabel;
        /// <summary>
        /// History for Up and Down in OldKeyDownEx; only non-blank command lines are added to it.
        /// </summary>
        private CommandList cmdList;
        private string sMode;

        /// <summary>
        /// Width and height of the bounding box of the objects being dropped, measured in
        /// DrawDragDropObject and used for the placement rectangle.
        /// </summary>
        private double width;
        private double height;
        private bool isPrintPick;
        /// <summary>
        /// CadMode_MouseDownEvent returns at once when isComRunning or isGetPointStatus is set;
        /// ViewSelectionWindow_FreeMode raises isGetPointStatus while it runs so a nested
        /// mouse-down does not start another selection.
        /// </summary>
        private bool isComRunning;
        private bool isObjectPick;
        private bool isGetPointStatus;
        /// <summary>
        /// True while a grip edit waits in GetLine for the target point; SetGrip will not start a
        /// second grip edit while it is set.
        /// </summary>
        private bool IsOnMoveGrip;
        /// <summary>
        /// Screen coordinates of the last selection mouse-down; DragDropCommandActionDraw also
        /// subtracts them from the preview insertion point.
        /// </summary>
        private double[] firstPnt;
        private bool isWheel;
        /// <summary>
        /// True for the whole of DrawDragDropObject; axVDPro2_DefaultDimTxt then reads the active
        /// dimension style directly instead of saving and restoring it.
        /// </summary>
        private bool isDragDrop;
        private int _mouseDownEventCount;
        #endregion Member Variables

        #region Properties

        /// <summary>
        /// The setter also refreshes the application title with a modified flag: true for any count
        /// above 0, false at 0. The first AddUndoName moves it from 0 to 1 and calls
        /// UpdateAppTitle(true); nothing in this class lowers it.
        /// </summary>
        private int UndoCount
        {
            get
            {
                return _undoCnt;
            }
            set
            {
                _undoCnt = value;

                if (_undoCnt > 0)
                {
                    this._iViewManager.Manager.UpdateAppTitle(true);
                }
                else
                {
                    this._iViewManager.Manager.UpdateAppTitle(false);
                }
            }
        }

        public string[] ClipBoardString
        {
            get { return clipBoardString; }
            set { clipBoardString = value; }
        }

        public bool isclipCopy
        {
            get { return isClipCopy; }
            set { isClipCopy = value; }
        }

        public NORBEVIA.CAD.Entities.CADCommand CurEntity
        {
            get { return CurrentEntity; }
        }

        public override AxVDrawLib5.AxVDraw MiviTroObj
        {
            get { return this.axVDPro2; }
        }

        public DrawLib.VCadDrawTool DrawAreaObj
        {
            get { return this.DrawArea; }
        }

        /// <summary>
        /// The setter casts to CadCommandManager, so assigning any other ICadCommandManager
        /// implementation throws InvalidCastException.
        /// </summary>
        public ICadCommandManager cadCmdMgr
        {
            get { return this._cadCmdMgr; }
            set { this._cadCmdMgr = (CadCommandManager)value; }
        }

        /// <summary>
        /// Drawing scale in document units: a scale of 100 with a unit length factor of 1 gives
        /// 100. It scales the format block, the paper size, the dimension styles of a new drawing
        /// and drawScale for the "S" commands.
        /// </summary>
        private double ScaleWithUnit
        {
            get
            {
                return _drawingScale * ParaManager.Instance.UnitLengthFactor;
            }
        }

        /// <summary>
        /// CanUndo and CanRedo return true without looking at the undo history.
        /// </summary>
        public override bool CanUndo
        {
            get { return true; }
        }

        public override bool CanRedo
        {
            get { return true; }
        }

        #endregion Properties

		#region Constructors

		/// <summary>
		/// Order matters here: InitializeComponent must create axVDPro2 before handlers are
		/// attached and before SelectDocumentToCommandLine reads its document. The new-drawing
		/// defaults set below hold only until SetAttachedData replaces them.
		/// </summary>
		public CadDrawingView()
		{
            LogManager.Instance.LogFile.WriteLine("Start CadDrawingView()");

            //
            // Windows Form designer를 지원하기 위해 필요합니다.
            //
            InitializeComponent();
            LogManager.Instance.LogFile.WriteLine("End InitializeComponent()");

            _cadCmdMgr = new CadCommandManager();
            LogManager.Instance.LogFile.WriteLine("End new CadCommandManager()");

            // These control events are wired here in code; Load, Activated and the form's own
            // KeyDown are wired in InitializeComponent.
            axVDPro2.JobPrompt += new AxVDrawLib5._DVdrawEvents_JobPromptEventHandler(this.axVDPro2_JobPrompt);
            axVDPro2.VDDragOverEx += new AxVDrawLib5._DVdrawEvents_VDDragOverExEventHandler(this.axVDPro2_VDDragOver);
            axVDPro2.VDDragDropEx += new AxVDrawLib5._DVdrawEvents_VDDragDropExEventHandler(this.axVDPro2_VDDragDrop);

            // Set in the constructor, before Load opens or inserts any drawing content.
            axVDPro2.DwgCodePage = "johab";

            // Initialize new drawing values
            _drawingFile = "h1.dwg";
            _drawingSize = "A1";
            _drawingScale = 100;
            _lineTypeScale = 0.3;

            axVDPro2.GripSize = 100;

            // Named commands raised on this view arrive at OnCadDrawingViewCommand through this
            // event.
            CadCmdEvent += new NORBEVIA.UIProcess.Base.CadCmdEventHandler(this.OnCadDrawingViewCommand);

            this.undoList = new UndoList();
            LogManager.Instance.LogFile.WriteLine("End new UndoList()");

            this.ListSize = new Size(600, SELECTGRIPCOUNT);

            this.axVDPro2.KeyDownEvent += new AxVDrawLib5._DVdrawEvents_KeyDownEventHandler(this.axVDPro2_KeyDownEvent);
            // Of mouse-down events only button 2 is acted on, by turning it into an Enter key in
            // axVDPro2_MouseDownEvent.
            this.axVDPro2.MouseDownEvent += new AxVDrawLib5._DVdrawEvents_MouseDownEventHandler(this.axVDPro2_MouseDownEvent);

            // Double-click opens the editor that matches the XProperty group of the figure under
            // the cursor.
            this.axVDPro2.DblClick += new System.EventHandler(this.axVDPro2_DblClick);

            this.SelectDocumentToCommandLine();

            LogManager.Instance.LogFile.WriteLine("End CadDrawingView()");
		}

		#endregion Constructors

		#region Methods of Control
		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer-generated layout: the control fills panel1, which fills the form, and the
		/// control's saved state is read from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CadDrawingView));
            this.panel1 = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.axVDPro2 = new AxVDrawLib5.AxVDraw();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axVDPro2)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.axVDPro2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 333);
            this.panel1.TabIndex = 0;
            // 
            // axVDPro2
            // 
            this.axVDPro2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axVDPro2.Enabled = true;
            this.axVDPro2.Location = new System.Drawing.Point(0, 0);
            this.axVDPro2.Name = "axVDPro2";
            this.axVDPro2.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axVDPro2.OcxState")));
            this.axVDPro2.Size = new System.Drawing.Size(584, 333);
            this.axVDPro2.TabIndex = 2;
            // 
            // CadDrawingView
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(584, 333);
            this.Controls.Add(this.panel1);
            this.Name = "CadDrawingView";
            this.Text = "Floor";
            this.ViewName = "Floor";
            this.Load += new System.EventHandler(this.CadDrawingView_Load);
            this.Activated += new System.EventHandler(this.CadDrawingView_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(CadDrawingView_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axVDPro2)).EndInit();
            this.ResumeLayout(false);
		}
		#endregion Methods of Control

        #region Methods
        /// <summary>
        /// Sets up the view once the host controls exist. DrawArea must be created before the
        /// format insert or file open, since both go through it; the document's actions are cleared
        /// and a single ActionManagerEx added, which is the one action KeyDownEx treats as idle.
        /// </summary>
        private void CadDrawingView_Load(object sender, System.EventArgs e)
        {
            LogManager.Instance.LogFile.WriteLine("Start CadDrawingView_Load()");

            // Call Function: Init. status bar compos

            this.Manager.Manager.SetStatusBarProgressClear();


            // Inialize a text prompting area
            cmdLine = this.Manager.Manager.PanelMgr.GetCadCommandLine();
            cmdEdit = this.Manager.Manager.PanelMgr.GetlstCommandEdit();
            lblLabel = this.Manager.Manager.PanelMgr.GetCadCmdLabel();
            lblLabel.Text = TC._K("COMMAND");

            // The wrapper is built here with the view manager, so every DrawArea call in this
            // class needs Load to have run first.
            DrawArea = new DrawLib.VCadDrawTool(axVDPro2, _iViewManager);

            currentSelection = DrawArea.GetSelection();

            DrawArea.KeyDownZoomModeOff();

            String strLayer;

            if (_isNewDrawing)
            {
                // Insert Drawing Formats
                InsertDWGForms();

            }
            else
            {
                // Open Drawing File
                if (System.IO.File.Exists(_drawingFile))
                {
                    // A missing file is skipped without a message, leaving the control's empty
                    // document in place.
                    OpenDrawingFile(_drawingFile);
                    //ModelForm으로 Layout을 set하는 코드
                    if (DrawArea.VirtualVdraw.ActiveDocument.ActiveLayOut.Name != "Model")
                    {
                        DrawArea.VirtualVdraw.ActiveDocument.ActiveLayOut = DrawArea.VirtualVdraw.ActiveDocument.LayOuts.FindName("Model");
                        DrawArea.VirtualVdraw.ActiveDocument.ActiveLayOut.Update();
                    }
                    // The file's active layer is read before DrawArea.Initialize and written back
                    // after it, so whatever Initialize does, the layer that was active in the file
                    // is active again.
                    strLayer = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;

                    DrawArea.Initialize(DrawArea.VirtualVdraw, false);

                    DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer = strLayer;
                    DrawArea.VirtualVdraw.ActiveDocument.SnapStyle = VdConstSnapStyle.SnapSTANDARD;
                    vSize = DrawArea.VirtualVdraw.ActiveDocument.ViewSize;
                    vX = DrawArea.VirtualVdraw.ActiveDocument.OriginX;
                    vY = DrawArea.VirtualVdraw.ActiveDocument.OriginY;
                }
            }

            // set control
            CADCommand.CommandLine = this.Manager.Manager.PanelMgr.GetCadCommandLine();
            CADCommand.CommandResult = this.Manager.Manager.PanelMgr.GetlstCommandEdit();
            CADCommand.CommandLabel = this.Manager.Manager.PanelMgr.GetCadCmdLabel();

            // The control's undo mode is switched on for every document, new or opened.
            DrawArea.VirtualVdraw.UndoMode = true;
            DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_CROSS;

            DrawArea.InitOsnap();

            // Active Layer
            cmdList = new CommandList();

            // Only new drawings get their dimension styles scaled and layer 0 made active with the
            // default line weight; opened files keep their own.
            if (_isNewDrawing)
            {
                ChangeDimStandard(DrawArea.VirtualVdraw.ActiveDocument.DimStyles);

                DrawArea.SetActiveLayer("0");
                ChangeLayerZero();
            }

            // This is the value FunctionKeyVDrawOnly writes back when osnap is toggled on;
            // SetOSnap replaces it with the document's current mode.
            OsnapValue = 1047;
            this.Manager.Manager.SetStatusBarInfo_OSnap(true);

            // Background colour comes from the view preferences; OnUpdateMD keeps it in step when
            // preferences change.
            this.axVDPro2.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex = ParaManager.Instance.PreferenceView.ColorIndex;

            // The main form is given this document so its command line acts on this view;
            // Activated repeats the call each time the view gets focus.
            MainForm3 mdiParent = this.Manager.Manager.MainForm as MainForm3;
            mdiParent.SetDocument(this.DrawAreaObj.VdfDocument);
            // Existing actions are cleared before the ActionManagerEx is added, leaving it as the
            // only action; KeyDownEx treats a count of one as no command running and a count above
            // one as a command waiting for input.
            this.DrawAreaObj.VdfDocument.ActiveLayOut.Actions.Clear();

            ActionManagerEx aman = new ActionManagerEx(this.DrawAreaObj.VdfDocument.ActiveLayOut);
            this.DrawAreaObj.VdfDocument.ActionAdd(aman);
            this.DrawAreaObj.VdfDocument.EnableAutoGripOn = true;

            this.DrawAreaObj.VdfDocument.RenderingQuality = MiviTro.Render.vdRender.RenderingQualityMode.HighQuality;
            this.DrawAreaObj.VdfDocument.RenderMode = MiviTro.Render.vdRender.Mode.Wire;

            this.DrawAreaObj.VdfDocument.EnableAutoFocus = true;
            this.DrawAreaObj.VdfDocument.FreezeActions = true;
            this.DrawAreaObj.VdfDocument.FreezeGridEvents = true;
            this.DrawAreaObj.VdfDocument.FreezeEntityDrawEvents.Push(true);

            // Every action draw goes through VdfDocument_OnActionDraw, which lets the running
            // entity or a drag-and-drop placement draw its own preview.
            this.DrawAreaObj.VdfDocument.OnActionDraw += new MiviTro.Professional.vdObjects.vdDocument.ActionDrawEventHandler(VdfDocument_OnActionDraw);

            DrawAreaObj.VdfDocument.SnapSpaceX = 600;
            DrawAreaObj.VdfDocument.SnapSpaceY = 600;

            LogManager.Instance.LogFile.WriteLine("End CadDrawingView_Load()");
		}

        /// <summary>
        /// Re-reads the selection and points the main form at this view's document, so command-line
        /// input follows the active view.
        /// </summary>
        private void CadDrawingView_Activated(object sender, EventArgs e)
        {
            if (DrawArea != null)
            {
                currentSelection = DrawArea.GetSelection();
            }

            MainForm3 mdiParent = this.Manager.Manager.MainForm as MainForm3;
            if (mdiParent != null)
            {
                mdiParent.SetDocument(this.DrawAreaObj.VdfDocument);
            }
        }

        /// <summary>
        /// Marks the selected view as saved after the open call whatever Open returned, and passes
        /// that result back.
        /// </summary>
        public override bool OpenDrawingFile(string openFileName)
        {
            bool isOpenSuccess = false;

            isOpenSuccess = axVDPro2.ActiveDocument.Open(openFileName, 0, 0);

            this._iViewManager.SelectedView.IsSaved = true;

            return isOpenSuccess;
        }

        /// <summary>
        /// Copies the document's current osnap mode into OsnapValue so turning osnap back on
        /// through FunctionKeyVDrawOnly restores it.
        /// </summary>
        public override void SetOSnap()
        {
            OsnapValue = axVDPro2.ActiveDocument.OsnapMode;
            this.Manager.Manager.SetStatusBarInfo_OSnap(true);
        }

        /// <summary>
        /// Sets layer "0" to the document default line weight when that layer exists.
        /// </summary>
        private void ChangeLayerZero()
        {
            LogManager.Instance.LogFile.WriteLine("Start ChangeLayerZero()");
            vdLayer layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName("0"); //default 0 레이어는 굵기 변경
            if (layer != null)
                layer.LineWeight = VdConstLineWeight.LW_DOCUMENTDEFAULT;

            LogManager.Instance.LogFile.WriteLine("End ChangeLayerZero()");
        }

        /// <summary>
        /// All scaling is gated on the STANDARD style's first extension offset being non-zero.
        /// ChangeStandard multiplies that offset by 0.0, so after one pass it is 0 and a second
        /// call on the same styles changes nothing; this matters because both Change methods
        /// multiply the current values and would otherwise compound.
        /// </summary>
        private void ChangeDimStandard(vdDimstyles dimStyles)
        {
            LogManager.Instance.LogFile.WriteLine("Start ChangeDimStandard()");
            vdDimstyle dimStyle = dimStyles.FindName("STANDARD");

            if (dimStyle.ExtLineDist1 != 0)
            {

           
            if (dimStyle != null)
            {
                ChangeStandard(dimStyle);
            }

            vdDimstyle dimStylePro = dimStyles.FindName("PROSTANDARD");
            if (dimStylePro != null)
            {
                ChangeProStandard(dimStylePro);
            }
            }
            LogManager.Instance.LogFile.WriteLine("End ChangeDimStandard()");
        }

        /// <summary>
        /// Each value is multiplied in place by ScaleWithUnit and a fixed factor. With
        /// ScaleWithUnit 100: ExtLineDist2 grows by 10000, ArrowSize by 400, TextHeight by 1500 and
        /// TextDist by about 1111.1 (100 × 100 / 9). Units become lu_windesk with no decimals, the
        /// unit axVDPro2_DefaultDimTxt looks for.
        /// </summary>
        private void ChangeStandard(vdDimstyle dimStyle)
        {
            LogManager.Instance.LogFile.WriteLine("Start ChangeStandard(vdDimstyle dimStyle)");
            dimStyle.ExtLineDist1 = dimStyle.ExtLineDist1 * this.ScaleWithUnit * 0.0;
            dimStyle.ExtLineDist2 = dimStyle.ExtLineDist2 * this.ScaleWithUnit * 100.0;
            dimStyle.ArrowSize = dimStyle.ArrowSize * this.ScaleWithUnit * 4.0;
            dimStyle.ArrowName = "VDDIM_CIRCLE";
            dimStyle.TextHeight = dimStyle.TextHeight * this.ScaleWithUnit * 15.0;
            dimStyle.TextDist = dimStyle.TextDist * this.ScaleWithUnit * 100.0 / 9.0;
            dimStyle.TextVerJust = VdConstDimTextVerJust.DIMTEXT_ABOVE;
            dimStyle.DimLunit = VdConstLunits.lu_windesk;
            dimStyle.DecimalPrecision = 0;
            dimStyle.Update();
            LogManager.Instance.LogFile.WriteLine("End ChangeStandard(vdDimstyle dimStyle)");
        }

        /// <summary>
        /// Same pattern with smaller factors. With ScaleWithUnit 100: ExtLineDist2 by 500,
        /// ArrowSize by 320 (100 × 16 / 5), TextHeight by 100 and TextDist by 100; the first
        /// extension offset again becomes 0.
        /// </summary>
        private void ChangeProStandard(vdDimstyle dimStyle)
        {
            LogManager.Instance.LogFile.WriteLine("Start ChangeProStandard()");
            dimStyle.ExtLineDist1 = dimStyle.ExtLineDist1 * this.ScaleWithUnit * 0.0;
            dimStyle.ExtLineDist2 = dimStyle.ExtLineDist2 * this.ScaleWithUnit * 5.0;
            dimStyle.ArrowSize = dimStyle.ArrowSize * this.ScaleWithUnit * 16.0 / 5.0;
            dimStyle.ArrowName = "VDDIM_CIRCLE";
            dimStyle.TextHeight = dimStyle.TextHeight * this.ScaleWithUnit;
            dimStyle.TextDist = dimStyle.TextDist * this.ScaleWithUnit * 1.0;
            dimStyle.TextVerJust = VdConstDimTextVerJust.DIMTEXT_ABOVE;
            dimStyle.DimLunit = VdConstLunits.lu_windesk;
            dimStyle.DecimalPrecision = 0;
            dimStyle.Update();
            LogManager.Instance.LogFile.WriteLine("End ChangeProStandard()");
        }

        #region Functions of Format

        /// <summary>
        /// Inserts one format at the insert point stored in the form-edit style's NewDrawingData,
        /// as a one-by-one grid holding one form. The work is bracketed by ClearXProp_MembKind and
        /// EndXProp_MembKind on DrawArea.
        /// </summary>
        public override RectProperty InsertDWGForms()
        {
            LogManager.Instance.LogFile.WriteLine("Start CadDrawingView InsertDWGForms()");
            DrawArea.ClearXProp_MembKind();
            NewDrawingData newData = ParaManager.Instance.FormEditStyleInCad.NewDrawingData;

            Point3D insertPnt = new Point3D(newData.InsertPnt[0], newData.InsertPnt[1], 0.0);

            RectProperty paperSize = this.InsertDWGForms(insertPnt, 1, 1, 1);
            DrawArea.EndXProp_MembKind();
            LogManager.Instance.LogFile.WriteLine("End CadDrawingView InsertDWGForms()");

            return paperSize;
        }

        /// <summary>
        /// Places totalCount copies of the format block in a grid starting at insertPnt and returns
        /// the size of one form. Flow: find a format file if needed, create the form layers, insert
        /// the block definition, fill its attribute definitions from the drawing data, then insert
        /// one tagged block per grid cell and restore the active layer.
        /// </summary>
        public override RectProperty InsertDWGForms(Point3D insertPnt, int rowNum, int colNum, int totalCount)
        {
            LogManager.Instance.LogFile.WriteLine("Start InsertDWGForms()");

            // With no usable format file, the blocks already in the document are searched for a
            // FORMEDIT group; that search can call SetAttachedData and so replace _drawingFile and
            // the other drawing fields before they are read below.
            if (_drawingFile.Length == 0 || !System.IO.File.Exists(_drawingFile))
            {
                FindDwgFormFile();
            }

            // Saved here and restored once all forms are placed, since form insertion switches the
            // active layer to the form line layer.
            String actLayer = DrawArea.GetActiveLayer();
            String formeditPrefix = ParaManager.Instance.FormEditStyleInCad.NextXPropGroupName;

            string sLineLayerStyleName_FormLine;
            string sTextLayerStyle_FormText;
            string sTextLayerStyle_ProjectText;
            // Creates the form line layer and the two text layers from the form styles and returns
            // their names; the line layer is made active so the block inserts land on it.
            SetAllFormLayers(out sLineLayerStyleName_FormLine, out sTextLayerStyle_FormText, out sTextLayerStyle_ProjectText);

            DrawArea.SetActiveLayer(sLineLayerStyleName_FormLine);

            // An empty block name means nothing was inserted; the paper size computed from the
            // size name and scale is then returned with no forms placed.
            String blockName = DrawArea.InsertDWGForms(this._drawingFile, this._drawingSize, this.ScaleWithUnit, this._lineTypeScale); 
            RectProperty paperSize = DrawLib.VCadDrawTool.GetPaperSize(this._drawingSize, this.ScaleWithUnit);
            if (blockName.Length == 0) return paperSize;

            // Text heights read from fixed slots of TextStyle_Form; each one scales the attribute
            // tag it is paired with in the switch below.
            double constNameTextScale = ParaManager.Instance.TextStyle_Form[9].Height;
            double dwgNameTextScale = ParaManager.Instance.TextStyle_Form[11].Height;
            double dwgNoTextScale = ParaManager.Instance.TextStyle_Form[3].Height;
            double scaleTextScale = ParaManager.Instance.TextStyle_Form[12].Height;
            double revisionTextScale = ParaManager.Instance.TextStyle_Form[4].Height;
            double commentTextScale = ParaManager.Instance.TextStyle_Form[5].Height;
            double dateTextScale = ParaManager.Instance.TextStyle_Form[6].Height;

            vdBlock vBlock = DrawArea.GetBlockByName(blockName);
            if (vBlock != null)
            {

                #region Set Process Attribute

                // Merges the revision history: walking in order, each non-empty field overwrites
                // the one kept so far, so rev ends with the last non-empty value of each field,
                // and i counts entries with at least one non-empty field. Example: three entries
                // where the middle one is all empty give i = 2, and rev.Design comes from the
                // third entry if it has one, else the first.
                RevHistory rev = new RevHistory();
                int i = 0;
                foreach (RevHistory rh in this._revHistoryList)
                {
                    int b = 0;
                    if (rh.Design.Length > 0)
                    {
                        rev.Design = rh.Design;
                        b = 1;
                    }
                    if (rh.Drawn.Length > 0)
                    {
                        rev.Drawn = rh.Drawn;
                        b = 1;
                    }
                    if (rh.Check.Length > 0)
                    {
                        rev.Check = rh.Check;
                        b = 1;
                    }
                    if (rh.Comment.Length > 0)
                    {
                        rev.Comment = rh.Comment;
                        b = 1;
                    }
                    if (rh.Date.Length > 0)
                    {
                        rev.Date = rh.Date;
                        b = 1;
                    }
                    i += b;
                }

                #region Set Process Attribute - OLD

                // set process attribites
                vdFigure curFigure = vBlock.Start;
                // Walks the block's figures; every attribute definition moves to the project text
                // layer, and known tags also get a prompt, a value and a height. Unknown tags only
                // change layer.
                while (curFigure != null)
                {
                    if (curFigure.Type.Equals("VDATTRIBDEF"))
                    {
                        vdAttrib vAttrib = (vdAttrib)curFigure;
                        vAttrib.LayerName = sTextLayerStyle_ProjectText;

                        switch (vAttrib.TagString)
                        {
                            case "DS_DGNER":

                                vAttrib.PromptString = TC._K("_CHARGE");

                                vAttrib.ValueString = rev.Design;

                                // Heights are multiplied in place by 1000 times the style height:
                                // an attribute of height 1 with a style height of 2.5 becomes
                                // 2500.
                                vAttrib.Height *= 1000 * revisionTextScale;

                                break;

                            case "DS_DRAWN":

                                vAttrib.PromptString = TC._K("_DRAWN");

                                vAttrib.ValueString = rev.Drawn;

                                vAttrib.Height *= 1000 * revisionTextScale;

                                break;

                            case "DS_CHECK":

                                vAttrib.PromptString = TC._K("_CHECK");

                                vAttrib.ValueString = rev.Check;

                                vAttrib.Height *= 1000 * revisionTextScale;

                                break;

                            case "DS_DATE":

                                vAttrib.PromptString = TC._K("_DATE");
                                vAttrib.ValueString = rev.Date;

                                vAttrib.Height *= 1000 * dateTextScale;

                                break;

                            case "DS_REMARK":

                                vAttrib.PromptString = TC._K("COMMENT");
                                vAttrib.ValueString = rev.Comment;

                                vAttrib.Height *= 1000 * commentTextScale;

                                break;

                            case "DS_PNAME":

                                vAttrib.PromptString = TC._K("CONSTNAME");
                                vAttrib.ValueString = this._projName.String1;

                                vAttrib.Height *= 1000 * constNameTextScale;

                                break;

                            case "DS_DNAME":

                                vAttrib.PromptString = TC._K("DRAWING_NAME");
                                vAttrib.ValueString = this._drawingName.String1;

                                vAttrib.Height *= 1000 * dwgNameTextScale;

                                break;

                            case "DS_SCALE":

                                vAttrib.PromptString = TC._K("_SCALE");
                                vAttrib.ValueString = this._scale.String1;

                                vAttrib.Height *= 1000 * scaleTextScale;

                                break;
                            case "DS_DNO":
                                vAttrib.PromptString = TC._K("NO.");
                                vAttrib.ValueString = this._drawingNo.String1;

                                vAttrib.Height *= 1000 * dwgNoTextScale;

                                break;
                            case "DS_REVNO":
                                vAttrib.PromptString = TC._K("REVISION_NO");
                                // The revision number is the count of non-empty revision entries
                                // from the merge above, for example "2".
                                vAttrib.ValueString = i.ToString();

                                vAttrib.Height *= 1000 * dwgNoTextScale;
                                break;
                        }
                    }

                    curFigure = vBlock.Next;
                }

                #endregion Set Process Attribute - OLD

                // The block's bounding box as four numbers; the differences of entries 3 and 1 and
                // of entries 2 and 0 are scaled by ScaleWithUnit and replace the paper size
                // derived from the size name.
                double[] boundingBox = (double[])vBlock.GetBoundingBox();

                // Example: a box of {0, 0, 841, 594} with ScaleWithUnit 100 gives
                // RectProperty(59400, 84100).
                paperSize = new RectProperty((boundingBox[3] - boundingBox[1]) * ScaleWithUnit, (boundingBox[2] - boundingBox[0]) * ScaleWithUnit);

                #endregion Set Process Attribute

            }

            // Grid layout: row index ri moves along x by the width plus a 10% gap, column index ci
            // moves down y by the height plus a 10% gap. With Width 59400 the gap is 5940, so ri =
            // 1 starts 65340 to the right of insertPnt.
            Point3D pnt = insertPnt.Clone();

            double interval = paperSize.Width * 0.1;
            double verticalInterval = paperSize.Height * 0.1;

            int idx = 0;

            for (int ri = 0; ri < rowNum; ri++)
            {
                // idx is raised before each placement and checked right after, so at most
                // totalCount forms are placed. Example: rowNum 2, colNum 2, totalCount 3 places
                // (0,0), (0,1) and (1,0); idx then reaches 4 and both loops stop.
                if (idx > totalCount) break;

                for (int ci = 0; ci < colNum; ci++)
                {
                    idx = idx + 1;
                    if (idx > totalCount)
                           break;

                    // Each form gets its own group name derived from the prefix; the current style
                    // is saved under that name and the block is inserted between
                    // BeginXProp_MembKind and EndXProp_MembKind with it, the name DblClick and
                    // FindDwgFormFile later load.
                    DrawArea.GetUniqueXPropName(ref formeditPrefix);

                    ParaManager.Instance.FormEditStyleInCad.SaveData(formeditPrefix);


                    DrawArea.BeginXProp_MembKind(formeditPrefix);

                    pnt = insertPnt.Offset(ri * (paperSize.Width + interval), 0 - ci * (paperSize.Height + verticalInterval), 0.0);
                    DrawArea.InsertBlock(pnt.x, pnt.y, 0.0, blockName, ScaleWithUnit, ScaleWithUnit, 0.0);

                    DrawArea.EndXProp_MembKind(formeditPrefix);
                }
            }

            // The layer active before the call is restored and the view zoomed to show everything
            // placed.
            DrawArea.SetActiveLayer(actLayer);

            DrawArea.ZoomAll();

            LogManager.Instance.LogFile.WriteLine("End InsertDWGForms()");
            return paperSize;
        }

        /// <summary>
        /// Looks through every block's XProperty names for one containing FORMEDIT, compared in
        /// upper case. A match loads that style and passes its NewDrawingData to SetAttachedData,
        /// which marks the drawing as new and replaces the drawing fields. The break leaves only
        /// the inner loop, so later blocks are still checked and the last block with a match wins.
        /// </summary>
        public override void FindDwgFormFile()
        {
            vdBlocks vBlocks = this.DrawArea.GetBlocks();

            for (int i = 0; i < vBlocks.Count; i++)
            {
                VDrawI5.vdBlock vBlock = vBlocks[i];
                if (vBlock.XProperties != null)
                {
                    StringList xList = DrawArea.GetXPropertyNames(vBlock.XProperties);
                    for (int j = 0; j < xList.Count; j++)
                    {
                        if (xList[j] == null || xList[j] == string.Empty) continue;
                        
                        string xname = xList[j].ToUpper();
                        if (xname.IndexOf("FORMEDIT") >= 0)
                        {

                            #region Get Formedit Style From block

                            ParaManager.Instance.FormEditStyleInCad.LoadData(xname);

                            SetAttachedData(ParaManager.Instance.FormEditStyleInCad.NewDrawingData);

                            #endregion Get Formedit Style From block

                            break;
                        }
                    }
                }

            }
        }
        #endregion Functions of Format

        #region Events

        private void axVDPro2_VDDragOver(object sender, AxVDrawLib5._DVdrawEvents_VDDragOverExEvent e)
        {
        }

        /// <summary>
        /// Acts only when the panel manager holds a pending drag node. The payload list is ordered
        /// node, DrawArea, cursor position, and is broadcast as DRAGDROPCADVIEW for the receiver to
        /// unpack in that order.
        /// </summary>
        private void axVDPro2_VDDragDrop(object sender, AxVDrawLib5._DVdrawEvents_VDDragDropExEvent e)
        {
            if (this._iViewManager.Manager.PanelMgr.IsExistDragGenerateNode())
            {
                TreeNode node = this._iViewManager.Manager.PanelMgr.GetCurrentDragNode();

                ArrayList dragDropData = new ArrayList();
                dragDropData.Add(node);
                dragDropData.Add(this.DrawArea);
                dragDropData.Add((double[])DrawArea.VirtualVdraw.CursorPos);

                UpdateMDEventArgs args = new UpdateMDEventArgs(D_UIUPDATE.DRAGDROPCADVIEW, "DragDropCadView", dragDropData);
                UpdateMDManager.INSTANCE.NotifyUpdateMD(this, args);

                // Clearing the node means a second drop without a new drag does nothing.
                this._iViewManager.Manager.PanelMgr.ClearDragGenerateNode();
            }
        }

        /// <summary>
        /// While a window selection waits for its other corner, typed text is echoed with an
        /// invalid-window message and the prompt reset instead of running it. Otherwise the string
        /// is posted to the control and its CommandAction cancelled.
        /// </summary>
        public void PosCommandString(string cmdStr)
        {
            if (isStartingSelect)
            {
                cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                lblLabel.Text = TC._K("OTHERCORNER");
                cmdLine.Text = "";
                return;
            }

            axVDPro2.PostCommandString(cmdStr);

            axVDPro2.CommandAction.Cancel();
        }

        /// <summary>
        /// Control events like this one are passed to the running entity; with no command running
        /// they are ignored.
        /// </summary>
        private void axVDPro2_Timer(object sender, AxVDrawLib5._DVdrawEvents_TimerEvent e)
        {
            if (CurrentEntity != null)
            {
                CurrentEntity.Timer(sender, e);
            }
        }

        private void axVDPro2_JobKeyDown(object sender, AxVDrawLib5._DVdrawEvents_JobKeyDownEvent e)
        {
            if (CurrentEntity != null)
            {
                CurrentEntity.JobKeyDown(sender, e);
            }
        }

        /// <summary>
        /// refresh_mouse runs before the entity sees the click.
        /// </summary>
        private void axVDPro2_JobMouseDown(object sender, AxVDrawLib5._DVdrawEvents_JobMouseDownEvent e)
        {
            refresh_mouse();

            if (CurrentEntity != null)
            {
                CurrentEntity.JobMouseDown(sender, e);
            }
        }

        /// <summary>
        /// Jumps the system cursor to screen point (1, 1) and straight back, so its final position
        /// is unchanged; only the two moves themselves have any effect.
        /// </summary>
        private void refresh_mouse()
        {
            Point oldPosition = Cursor.Position;
            Point tempPosition = oldPosition;
            tempPosition.X = 1;
            tempPosition.Y = 1;
            Cursor.Position = tempPosition;
            Cursor.Position = oldPosition;
        }

        /// <summary>
        /// For the four dimension commands the running entity formats the text itself and this
        /// method stops. Otherwise the linear unit is read from the active dimension style,
        /// directly during drag-and-drop and by saving, reading and restoring the active style
        /// otherwise.
        /// </summary>
        private void axVDPro2_DefaultDimTxt(object sender, AxVDrawLib5._DVdrawEvents_DefaultDimTxtEvent e)
        {
            if (this.Manager.cadCmdMgr.CurrentCommand == "DIMLINEAR" ||
                this.Manager.cadCmdMgr.CurrentCommand == "DIMALIGNED" ||
                this.Manager.cadCmdMgr.CurrentCommand == "DIMRADIUS" ||
                this.Manager.cadCmdMgr.CurrentCommand == "DIMDIAMETER")
            {
                CurrentEntity.DefaultDimTxt(sender, e);
                return;
            }

            VdConstLunits lunit = VdConstLunits.lu_Decimal;
            vdDimstyle dimStyle = null;
            if (this.isDragDrop)
            {
                dimStyle = DrawArea.GetActiveDimStyleObject();
                lunit = dimStyle.DimLunit;
            }
            else
            {
                DrawArea.SaveToPreviousActiveDimStyle();
                lunit = DrawArea.GetLunit();
                dimStyle = DrawArea.GetActiveDimStyleObject();
                DrawArea.RestorePreviousActiveDimStyle();
            }

            // Only lu_windesk text that is a number once commas are removed, or that starts with
            // "R", is reformatted by DrawArea. Example: "1,200" is tested as "1200"; "R50" passes
            // by its first letter.
            if (lunit == VdConstLunits.lu_windesk)
            {
                if (NORBEVIA.MathLib.Constants.RegexDouble.IsMatch(e.dimText.Replace(",", "")) || e.dimText.IndexOf("R") == 0)
                {
                    DrawArea.DefaultDimTxt(sender, e, dimStyle);
                }
            }
        }

        /// <summary>
        /// Reports the cursor position to the view manager, takes focus for the control when it
        /// lacks it, and forwards the move to the running entity.
        /// </summary>
        private void axVDPro2_MouseMoveEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseMoveEvent e)
        {
            object vdPoint = DrawArea.VirtualVdraw.CursorPos;
            if (vdPoint != null)
            {
                double[] pnt = (double[])vdPoint;
                _iViewManager.SetMousePosition(pnt);
            }

            if (axVDPro2.Focused == false)
            {
                axVDPro2.Focus();
            }

            if (CurrentEntity != null)
            {
                CADCommand e1 = CurrentEntity;
                e1.MouseMove(sender, e);
            }
        }

        private void axVDPro2_MouseWheelEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseWheelEvent e)
        {
            if (CurrentEntity != null)
            {
                CurrentEntity.MouseWheel(sender, e);
            }
        }

        private void axVDPro2_JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            if (CurrentEntity != null)
            {
                CurrentEntity.JobPrompt(sender, e);
            }
        }

        private void axVDPro2_KeyUpEvent(object sender, AxVDrawLib5._DVdrawEvents_KeyUpEvent e)
        {
            if (CurrentEntity != null)
            {
                CurrentEntity.KeyUp(sender, e);
            }
        }
        /// <summary>
        /// Button 2 is turned into an Enter key and sent through KeyDownEx, so a click with it
        /// repeats or confirms like Enter.
        /// </summary>
        private void axVDPro2_MouseDownEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            if (e.button == 2)//RIGHTBUTTON
            {
                KeyEventArgs key = new KeyEventArgs(Keys.Enter);
                KeyDownEx(sender, key);
            }
        }

        /// <summary>
        /// Routes keys. Enter and Space take the main form's command-line text; Delete looks up
        /// Erase; other keys go to OldKeyDownEx. A command found in the main form's table runs
        /// through NewKeyDownEx, otherwise OldKeyDownEx handles the key.
        /// </summary>
        public override void KeyDownEx(object sender, KeyEventArgs e)
        {
            MainForm3 mdiParent = UIManager.INSTANCE.MainForm as MainForm3;
            NORBEVIA.CAD.Base.DataClass.Command command = null;

            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {

                // This is the main form's command line, read through mdiParent, not the cmdLine
                // field of this view.
                string text = mdiParent.cmdLine.Text.Trim();
                // With only the base action present and nothing typed, Enter repeats the last
                // command. Example: after LINE finishes, pressing Enter on an empty line runs LINE
                // again.
                if (mdiParent.Document != null &&
                    mdiParent.Document.ActiveLayOut.OverAllActiveActions != null &&
                    mdiParent.Document.ActiveLayOut.OverAllActiveActions.Count == 1 &&
                    text == "" &&
                    this.Manager.cadCmdMgr.PreviusCommand != null)
                {
                    text = this.Manager.cadCmdMgr.PreviusCommand;
                }

                #region Option 처리
                // More than one action means a command is waiting for input, so the text goes to
                // that command as an option and no new command starts. Osnap keywords go through a
                // BaseCADCommand; anything else through the document.
                if (mdiParent.Document != null &&
                    mdiParent.Document.ActiveLayOut.OverAllActiveActions != null &&
                    mdiParent.Document.ActiveLayOut.OverAllActiveActions.Count > 1)
                {
                    mdiParent.ClearUsertext();

                    if (IsCommandExternalOption(text) == true)
                    {
                        NORBEVIA.CAD.Entities.BaseCADCommand entity = new NORBEVIA.CAD.Entities.BaseCADCommand(mdiParent.Document);
                        entity.SendCommandActionString(text);
                    }
                    else
                    {
                        mdiParent.Document.SendCommandActionString(text);
                    }

                    return;
                }
                #endregion Option 처리

                // FindCommand returning null is the signal to fall back to the older entity-based
                // path.
                command = mdiParent.commandLine.FindCommand(text);
                if (command == null)
                {
                    OldKeyDownEx(sender, e);

                    return;
                }
                else
                {
                    NewKeyDownEx(command);
                    return;
                }

            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete is mapped to the Erase command when the main form's table has one.
                command = mdiParent.commandLine.FindCommand("Erase");

                if (command == null)
                {
                    OldKeyDownEx(sender, e);
                    return;
                }
                else
                {
                    NewKeyDownEx(command);
                    return;
                }
            }
            else
            {
                OldKeyDownEx(sender, e);
            }
        }

        /// <summary>
        /// Exact, case-insensitive match against a fixed list of osnap keywords: "END" and "end"
        /// match, "endp" does not. The list is rebuilt on each call.
        /// </summary>
        private bool IsCommandExternalOption(string text)
        {
            List<string> exoptions = new List<string>();

            exoptions.Add("end");       // Snaps to the end of a wall
            exoptions.Add("cen");       // Snaps to the center of a wall
            exoptions.Add("ins");       // Snaps the cursor to the insertion point of text, an attribute, or a block
            exoptions.Add("int");       // Snaps the cursor to the intersection of the nearest walls, excluding leader lines and ceilings
            exoptions.Add("mid");       // Snaps the cursor to the midway point on a wall that displays the centerline capping style as Line
            exoptions.Add("nea");       // Snaps the cursor to a point on the nearest wall
            exoptions.Add("node");      // Snaps the cursor to a point, measuring point, or dimension text origin
            exoptions.Add("per");       // Snaps the cursor to a point perpendicular from the last point entered
            exoptions.Add("qua");       // Snaps the cursor to the quadrant point on a wall
            exoptions.Add("tang");      // Snaps the cursor to the point on a wall that forms an apparent tangent to the last point entered
            exoptions.Add("from");      // Uses a temporary reference point as a basis for entering the next point

            bool result = false;

            string stext = text.ToLower();
            foreach(string etext in exoptions)
            {
                if (etext.Equals(stext))
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Points the main form at this view's document, echoes the prompt and command name into
        /// the history, runs the command, then closes any open loop and records the command for
        /// repeat on Enter.
        /// </summary>
        public void NewKeyDownEx(NORBEVIA.CAD.Base.DataClass.Command command)
        {
            MainForm3 mdiParent = UIManager.INSTANCE.MainForm as MainForm3;

            // Clone
            mdiParent.SetDocument(this.DrawAreaObj.VdfDocument);

            mdiParent.History.AppendText("\r\n" + mdiParent.PromptText.Text + " " + command.MainCommand);

            if (command.DllName.Equals("NORBEVIA.CAD.Base.dll"))
            {
                mdiParent.commandLine.ExecuteCommand(command, null);
                CancelCommand(command.MainCommand);
            }
            else
            {
                mdiParent.commandLine.ExecuteCommand(command, null);
                CancelCommand(command.MainCommand);
            }
        }

        /// <summary>
        /// Closes any open MiviTro loop and records commandName for repeat on Enter.
        /// </summary>
        public void CancelCommand(string commandName)
        {
            this.DrawArea.VirtualVdraw.CommandAction.Cancel();
            this.Manager.cadCmdMgr.PreviusCommand = commandName;
        }

        /// <summary>
        /// Posts rather than runs: the command string travels as a BSTR in lParam of the registered
        /// message, and WndProc runs it once the current handler has returned and the message loop
        /// reaches it.
        /// </summary>
        public void PostExecuteCommand(string command)
        {
            IntPtr commandPtr = Marshal.StringToBSTR(command);
            MiviTro.WinMessages.MessageManager.PostMessage(Handle, commandExecute, IntPtr.Zero, commandPtr);
        }
        /// <summary>
        /// RegisterWindowMessage returns the same message number for the same string within a
        /// session, so the post and the check in WndProc agree; the static field is initialised
        /// once for the class.
        /// </summary>
        private static int commandExecute = MiviTro.WinMessages.MessageManager.RegisterWindowMessage("CommandExecute");

        /// <summary>
        /// The base handler runs first. For the registered message the command is looked up in the
        /// main form's table; unknown names are dropped.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == commandExecute)
            {
                String command = Marshal.PtrToStringBSTR(m.LParam);

                MainForm3 mdiParent = UIManager.INSTANCE.MainForm as MainForm3;
                NORBEVIA.CAD.Base.DataClass.Command commandStruct = mdiParent.commandLine.FindCommand(command);
                if (commandStruct != null)
                {
                    // If another command is waiting for input, it is cancelled through a
                    // BaseCADCommand before the new one starts, so the two don't overlap.
                    if (mdiParent.Document != null &&
                        mdiParent.Document.ActiveLayOut.OverAllActiveActions != null &&
                        mdiParent.Document.ActiveLayOut.OverAllActiveActions.Count > 1)
                    {
                        NORBEVIA.CAD.Entities.BaseCADCommand entity = new NORBEVIA.CAD.Entities.BaseCADCommand(this.DrawAreaObj.VdfDocument);
                        entity.Cancel1();
                    }


                    NewKeyDownEx(commandStruct);

                }
            }
        }

        /// <summary>
        /// Older key path that drives CADCommand entities through RunCadCommand and the prompt
        /// label.
        /// </summary>
        private void OldKeyDownEx(object sender, KeyEventArgs e)
        {
            short shift = 0;
            if (e.Shift)
            {
                shift = 1;
            }

            // Rebuilt as the control's key event with shift as 0 or 1, so the same key can be
            // passed to axVDPro2_KeyDownEvent and to the running entity.
            AxVDrawLib5._DVdrawEvents_KeyDownEvent VDRAW_KEYDOWNEVENT =
                new AxVDrawLib5._DVdrawEvents_KeyDownEvent((short)((int)e.KeyCode), shift);

            string commandString = "";

            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
            {
                string sub1 = "";
                string sub2 = "";
                string prompt = this.lblLabel.Text;

                // Prefixes of the prompt label: sub1 is the first 6 characters when it has at
                // least 6, sub2 the first 8 when it has at least 9. Example: a 7-character prompt
                // gives sub1 its first 6 characters and sub2 an empty string.
                if (prompt.Length > 5)
                {
                    sub1 = prompt.Substring(0, 6);
                }

                if (prompt.Length > 8)
                {
                    sub2 = prompt.Substring(0, 8);
                }

                // In the text prompts of TEXT and CHANGE and the dimension-text prompt of the four
                // dimension commands, Space returns early so it is not treated as Enter.
                if (this.lblLabel.Text == TC._K("TEXT:") &&
                    e.KeyCode == Keys.Space &&
                    this.Manager.cadCmdMgr.CurrentCommand == "TEXT")
                {
                    return;
                }

                if (sub2 == TC._K("NEWTEXT") && e.KeyCode == Keys.Space && this.Manager.cadCmdMgr.CurrentCommand == "CHANGE")
                {
                    return;
                }

                if (sub1 == TC._K("DIMENSIONTEXT") && e.KeyCode == Keys.Space)
                {
                    if (this.Manager.cadCmdMgr.CurrentCommand == "DIMLINEAR" ||
                        this.Manager.cadCmdMgr.CurrentCommand == "DIMALIGNED" ||
                        this.Manager.cadCmdMgr.CurrentCommand == "DIMRADIUS" ||
                        this.Manager.cadCmdMgr.CurrentCommand == "DIMDIAMETER")
                    {
                        return;
                    }
                }


                // Non-blank lines go into the Up/Down history before the line runs.
                if (cmdLine.Text.Trim() != "")
                {
                    cmdList.Add(cmdLine.Text);
                }

                // The running entity is told ENTER before the typed line is run as a command.
                if (CurrentEntity != null)
                {
                    CurrentEntity.CancelCmd("ENTER");
                }

                commandString = cmdLine.Text.Trim();
                this.Manager.RunCadCommand(commandString);

                ExtraCancel(false);
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Up and Down browse the history only when the echo pane doesn't have focus; the
                // caret goes to the end of the recalled line.
                if (!cmdEdit.Focused)
                {
                    cmdLine.Text = cmdList.Previus();
                    cmdLine.Focus();
                    cmdLine.SelectionLength = 0;
                    cmdLine.SelectionStart = cmdLine.Text.Length;
                    e.Handled = true;
                }

                ExtraCancel(false);
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (!cmdEdit.Focused)
                {
                    cmdLine.Text = cmdList.Next();
                    cmdLine.Focus();
                    cmdLine.SelectionLength = 0;
                    cmdLine.SelectionStart = cmdLine.Text.Length;
                }

                ExtraCancel(false);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Esc first gives the properties dialog, when it is open, the current DrawArea.
                this.ExtraCancel(true);

                // CADPROPERTIES DIALOG EVENT
                if (this.Manager.Manager.DialogMgr.isExistDlg("PropDlg"))
                {
                    NORBEVIA.CAD.Entities.CadProp.dlg.drawArea = this.DrawArea;
                }                
                                
                // With no entity running, Esc is echoed as cancelled, the prompt reset, and the
                // key passed to axVDPro2_KeyDownEvent with a null sender so it clears the
                // selection highlight without being sent back to the command line. The newer
                // action path is then wound down: grip selection raised, Cancel1, Escape to the
                // top action, ESCKeyDown, and the last action removed.
                if (CurrentEntity == null)
                {
                    cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text + TC._K("*CANCEL*"));
                    lblLabel.Text = TC._K("COMMAND");
                    cmdLine.Text = "";
                    axVDPro2.Focus();

                    // ESC
                    axVDPro2_KeyDownEvent(null, VDRAW_KEYDOWNEVENT);



                    MainForm3 mdiParent = UIManager.INSTANCE.MainForm as MainForm3;
                    if (mdiParent == null) return;


                    mdiParent.commandLine.RaiseGripSelectedEntity();

                    BaseCADCommand entity = new NORBEVIA.CAD.Entities.BaseCADCommand(this.DrawAreaObj.VdfDocument);
                    entity.Cancel1();

                    this.DrawAreaObj.VdfDocument.ActiveLayOut.OverAllActiveAction.KeyDown(new KeyEventArgs(Keys.Escape));

                    mdiParent.commandLine.ESCKeyDown();

                    mdiParent.Document.ActionRemoveLast(true);

                    return;
                }
                else
                {
                    DrawArea.VirtualVdraw.CommandAction.Cancel();
                }

                // With a command running, Esc cancels it. The entity is kept only while a
                // MiviTro loop stays open.
                commandString = "CANCEL";
                CurrentEntity.CancelCmd(commandString);

                // LoopOut is raised only for an entity whose loopReady is set; CANCEL is then run
                // through the manager like a typed command.
                if (CurrentEntity.loopReady == true)
                {
                    CurrentEntity.LoopOut = true;
                }

                this.Manager.RunCadCommand(commandString);

                if (isOpenLoop() == false)
                {
                    CurrentEntity = null;
                }
       
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete in the command line edits its text; elsewhere it erases.
                if (!cmdLine.Focused) OnModifyErase();

                ExtraCancel(false);
            }
            else
            {
                ExtraCancel(false);
            }

            // The original key is forwarded to the entity still running after the branches above;
            // an Esc that cleared CurrentEntity is not forwarded.
            if (CurrentEntity != null)
            {
                CADCommand e1 = CurrentEntity;
                e1.KeyDown(sender, VDRAW_KEYDOWNEVENT);
            }
        }

        /// <summary>
        /// Called from the constructor, before Load. Wraps the control's document, hands it to the
        /// main form's command line and syncs the grid, snap, ortho and osnap indicators with the
        /// document's modes. Without a MainForm3 it does nothing.
        /// </summary>
        private void SelectDocumentToCommandLine()
        {
            MainForm3 mdiParent = UIManager.INSTANCE.MainForm as MainForm3;

            if (mdiParent == null)
            {
                return;
            }

            MiviTro.Professional.vdObjects.vdDocument doc = this.axVDPro2.ActiveDocument.WrapperObject as MiviTro.Professional.vdObjects.vdDocument;

            mdiParent.commandLine.SelectDocument(doc);
            mdiParent.commandLine.LoadCADPropertiesLayout();

            mdiParent.SetStatusBar_Grid(doc.GridMode);
            mdiParent.SetStatusBar_Snap(doc.SnapMode);
            mdiParent.SetStatusBar_Ortho(doc.OrthoMode);
            mdiParent.SetStatusBar_Osnap(doc.OsnapModePreserve);
        }

        /// <summary>
        /// Click selection. Shift-click removes from the selection; a click on a grip moves that
        /// grip; a click on an unlocked figure adds it; a click on empty space starts a window
        /// selection from that point.
        /// </summary>
        private void CadMode_MouseDownEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            this.currentSelection = DrawArea.GetSelection();

            if (isComRunning == true) return;

            if (isGetPointStatus == true) return;

            isObjectPick = false;

            // firstPnt keeps the click in screen coordinates; it is converted with GetPtToObject
            // for the grip lookup and passed as it is to the window selection.
            firstPnt = new double[2] { e.x, e.y };

            // Shift-click goes to deselection and ends the handler there.
            if (e.shift == 1)
            {
                isObjectPick = ViewSelectionWindow_FreeMode();
                return;
            }

            vdFigure curFigure = null;
            short gripNumber = 0;

            #region Grip Edit

            if (this.DrawArea.VirtualVdraw.ActiveDocument.GetGripFromPOINT(DrawArea.GetPtToObject(firstPnt[0], firstPnt[1]), out curFigure, out gripNumber))
            {
                object insertionPoints = curFigure.Grips;
                IsOnMoveGrip = true;
                double[] curSelPoint = new double[3];
                curSelPoint = DrawArea.GetObjectToPt(insertionPoints);
                // Grips come back as a flat list of x, y, z triples, so grip n is at indexes 3n
                // and 3n + 1. Example: grip 2 reads indexes 6 and 7.
                object curSelPointObject = DrawArea.PtToObject(curSelPoint[gripNumber * 3], curSelPoint[gripNumber * 3 + 1]);

                isGripSelect = true;
                // GetLine waits for the target point with a rubber band from the grip; null means
                // the user cancelled.
                object pointIn = DrawArea.VirtualVdraw.Utility.GetLine(curSelPointObject);
                isGripSelect = false;

                // The grip move is recorded as one undo group named GRIPMOVE between these BEGIN
                // and END calls.
                DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");

                IsOnMoveGrip = false;

                if (pointIn == null)
                {
                    return;
                }

                long[] gripIndexes = new long[1];
                gripIndexes[0] = gripNumber;

                double[] changePoint = new double[3];
                changePoint = DrawArea.GetObjectToPt(pointIn);

                DrawArea.LastFigure = curFigure;
                curFigure.Invalidate();

                // The grip is moved by target minus original position: a grip at (10, 5) dragged
                // to (14, 2) moves by (4, -3).
                curFigure.MoveGripPointsAt(gripIndexes, changePoint[0] - curSelPoint[gripNumber * 3], changePoint[1] - curSelPoint[gripNumber * 3 + 1], 0.0);

                curFigure.Invalidate();
                DrawArea.LastFigure = null;

                AddUndoName("GRIPMOVE");

                DrawArea.VirtualVdraw.CommandAction.Undo("END");

                return;
            }
            #endregion Grip Edit

            vdFigure singleObject = null; // find object for select

            // Undo writing is off for the selection steps, so highlighting and picking don't land
            // in the undo history; it is turned back on at the end.
            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = true;

            if (isSingleSelect(this.firstPnt, ref singleObject))
            {
                // Figures on locked layers are found but not added.
                if (singleObject.LayerEntity.Lock == false)
                {
                    currentSelection.AddItem(singleObject);
                    currentSelection.HighLight = VdConstHighLight.VdHightLightDot;
                    DrawArea.LastFigure = singleObject;

                    this.SelectEntity(singleObject, true, true);
                    DrawArea.VirtualVdraw.DrawEntity(singleObject, 0);
                    DrawArea.Refresh();
                    this.refresh_mouse();

                    DrawArea.LastFigure = null;
                }

            }
            else
            {
                cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                lblLabel.Text = TC._K("OTHERCORNER");
                cmdLine.Text = "";

                DrawArea.SetNullCursor();

                isStartingSelect = true;

                // GetPoint waits for the other corner; with isStartingSelect set, typed commands
                // meanwhile are refused by PosCommandString.
                object lowerLeftInput = DrawArea.VirtualVdraw.Utility.GetPoint();

                isStartingSelect = false;

                if (lowerLeftInput != null)
                {
                    currentSelection.Select(sMode, firstPnt, lowerLeftInput);
                    currentSelection.HighLight = VdConstHighLight.VdHightLightDot;
                }

                isStartingSelect = false;
            }

            // Grips are shown for 1 to 499 selected figures.
            if (currentSelection.Count > 0 && currentSelection.Count < SELECTGRIPCOUNT)
            {
                currentSelection.ShowGrips(true);
                DrawArea.Refresh();
            }

            // Below drawEntityLimit each figure is redrawn on its own; at or above it draw and
            // entity events are frozen and the whole view redrawn once.
            if (currentSelection.Count > 0)
            {
                NORBEVIA.CAD.Entities.ConstClass contants = NORBEVIA.CAD.Entities.ConstClass.getInstance();
                if (currentSelection.Count < contants.drawEntityLimit)
                {
                    foreach (vdFigure figure in currentSelection)
                    {
                        DrawArea.VirtualVdraw.DrawEntity(figure, 0);
                    }
                }
                else
                {

                    DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                    DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                    DrawArea.Redraw();
                }
            }

            DrawArea.SetDefaultCursorNotRefresh();

            cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
            lblLabel.Text = TC._K("COMMAND");
            cmdLine.Text = "";

            // Restores the undo writing turned off above.
            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
        }

        /// <summary>
        /// Grip editing on button 1 over the grip selection set, using the cursor position. Does
        /// nothing while a command loop is open or when that set doesn't exist; with no grip under
        /// the cursor the set's grips are shown.
        /// </summary>
        private void SetGrip(AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            if (DrawArea.VirtualVdraw.CommandAction.OpenLoops > 0) return;

            vdFigure curFigure = null;
            vdSelection curSel=null;
            short gripNumber = 0;
            bool existGrip;

            if (e.button == 1)
            {
                // The grip set is looked up by name each time; without it there is nothing to
                // edit.
                curSel = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_GRIP_SELSET");
                if (curSel == null) return;

                if (!IsOnMoveGrip)
                {

                    existGrip = DrawArea.VirtualVdraw.ActiveDocument.GetGripFromPOINT(DrawArea.VirtualVdraw.CursorPos, out curFigure, out gripNumber);
                    if (existGrip)
                    {
                        object insertionPoints = curFigure.Grips;
                        IsOnMoveGrip = true;
                        double[] curSelPoint = new double[3];
                        curSelPoint = DrawArea.GetObjectToPt(insertionPoints);
                        object curSelPointObject = DrawArea.PtToObject(curSelPoint[gripNumber * 3], curSelPoint[gripNumber * 3 + 1]);

                        object pointIn = DrawArea.VirtualVdraw.Utility.GetLine(curSelPointObject);

                        DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");

                        IsOnMoveGrip = false;

                        if (pointIn == null)
                        {
                            return;
                        }

                        long[] gripIndexes = new long[1];
                        gripIndexes[0] = gripNumber;

                        double[] changePoint = new double[3];
                        changePoint = DrawArea.GetObjectToPt(pointIn);

						DrawArea.LastFigure = curFigure;
						curFigure.Invalidate();

						curFigure.MoveGripPointsAt(gripIndexes, changePoint[0] - curSelPoint[gripNumber * 3], changePoint[1] - curSelPoint[gripNumber * 3 + 1], 0.0);

						curFigure.Invalidate();
						DrawArea.LastFigure = null;

                        AddUndoName("GRIPMOVE");

                        DrawArea.VirtualVdraw.CommandAction.Undo("END");

                        return;
                    }

                    curSel.ShowGrips(true);
                }
            }
        }

        /// <summary>
        /// Returns false while a command loop is open, otherwise runs the selection from the cursor
        /// and returns true.
        /// </summary>
        private bool ViewSelectionWindow_CadMode()
        {
            if (DrawArea.VirtualVdraw.CommandAction.OpenLoops > 0) return false;

            vdSelection sel = DrawArea.GetSelection();

            GetSelectionEntities(ref sel);

            return true;
        }

        /// <summary>
        /// MiviTro Object에 대하여 사전에 정의한 기준에 맞는 선택기능
        /// </summary>
        /// <param name="curSel"></param>
        /// <returns></returns>
        public bool GetSelectionEntities(ref vdSelection curSel)
        {
            // Replaces curSel with DrawArea's selection and selects from the cursor: a single
            // unlocked figure under it is added, otherwise a window selection starts there. The
            // method returns true on every path.
            vdFigure curFigure = null;

            curSel = DrawArea.GetSelection();

            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = true;

            object insertPnt = DrawArea.VirtualVdraw.CursorPos;

            if (this.isSingleSelect(insertPnt, ref curFigure))
            {
                if (curFigure.LayerEntity.Lock == false)
                {
                    curSel.AddItem(curFigure);
                    curSel.HighLight = VdConstHighLight.VdHightLightDot;
                    DrawArea.LastFigure = curFigure;
                    curFigure.Invalidate();

                    this.SelectEntity(curFigure, true, true);

                    curFigure.Invalidate();
                    DrawArea.LastFigure = null;
                }
            }
            else
            {
                cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                lblLabel.Text = TC._K("OTHERCORNER");
                cmdLine.Text = "";

                isStartingSelect = true;

                DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                // StartSelectAtWindow takes the cursor as the first corner; whichever way it ends,
                // the prompt goes back to the command state.
                if (curSel.StartSelectAtWindow(insertPnt, false))
                {
                    curSel.HighLight = VdConstHighLight.VdHightLightDot;
                    curSel.Invalidate();

                    cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                    lblLabel.Text = TC._K("COMMAND");
                    cmdLine.Text = "";
                }
                else
                {
                    cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                    lblLabel.Text = TC._K("COMMAND");
                    cmdLine.Text = "";

                    if (curSel.Count == 0)
                    {
                        DrawArea.Refresh();
                    }
                }
            }

            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;

            return true;
        }

        /// <summary>
        /// Both overloads hit-test a point: the first uses the cursor, the second the given point
        /// and hands back the figure found.
        /// </summary>
        private bool isSingleSelect()
        {
            vdFigure temp = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(DrawArea.VirtualVdraw.CursorPos);
            if (temp == null) return false;

            return true;
        }

        private bool isSingleSelect(object pt, ref vdFigure figure)
        {
            figure = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pt);
            if (figure == null) return false;

            return true;
        }

        /// <summary>
        /// lSelect true draws the figure with dot highlight and, when SelectIfNot is also true, its
        /// grips; false invalidates the figure on both sides of switching it back to normal
        /// highlight.
        /// </summary>
        private void SelectEntity(vdFigure ent, bool lSelect, bool SelectIfNot)
        {
            if (lSelect)
            {
                ent.HighLight = VdConstHighLight.VdHightLightDot;
                DrawArea.VirtualVdraw.DrawEntity(ent, 1);
                if (SelectIfNot)
                {
                    ent.DrawGrips();
                }
            }
            else
            {
                ent.Invalidate();
                ent.HighLight = VdConstHighLight.VdHightLightShowNormal;
                ent.Invalidate();
            }
        }

        /// <summary>
        /// MiviTro Object에 대하여 사전에 정의한 기준에 맞는 선택기능(Object Free 선택)
        /// </summary>
        /// <returns></returns>
        private bool ViewSelectionWindow_FreeMode()
        {
            // Shift-click deselection. A figure under the cursor is removed from the selection; on
            // empty space a window selection is made into a separate selection and each figure it
            // picks is removed from the current one. Returns false only when a loop is open.
            bool isSelectionMode = false;

            vdFigure figure = null;

            if (DrawArea.VirtualVdraw.CommandAction.OpenLoops > 0) return false;

            // Held true for the whole method so a mouse-down arriving during the window pick
            // returns early in CadMode_MouseDownEvent.
            isGetPointStatus = true;

            vdSelection curSel = DrawArea.GetSelection();

            object mouseMovePoint = DrawArea.VirtualVdraw.CursorPos;
            if (isSingleSelect(mouseMovePoint, ref figure))
            {
                figure.Invalidate();
                figure.HighLight = VdConstHighLight.VdHightLightShowNormal;
                figure.ShowGrips = false;

                curSel.RemoveItem(figure);

                figure.Invalidate();
            }
            else
            {
                vdSelection rSel = DrawArea.GetNowSelection();

                DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                if (rSel.StartSelectAtWindow(mouseMovePoint, isSelectionMode))
                {
                    curSel.Invalidate();

                    foreach (vdFigure fig in rSel)
                    {
                        // The inner scan stops at the first match because RemoveItem shifts the
                        // later indexes.
                        for (int i = 0; i < curSel.Count; ++i)
                        {
                            if (fig.Equals(curSel[i]))
                            {
                                curSel[i].HighLight = VdConstHighLight.VdHightLightShowNormal;
                                curSel[i].ShowGrips = false;
                                curSel.RemoveItem(curSel[i]);
                                break;
                            }
                        }
                    }

                    curSel.Update();
                    curSel.Invalidate();
                    // The temporary selection is emptied so the next free-mode pick starts from
                    // nothing.
                    rSel.RemoveAll();
                }
            }

            isGetPointStatus = false;

            return true;
        }

        /// <summary>
        /// True while MiviTro is waiting for input inside a command.
        /// </summary>
        public bool isOpenLoop()
        {
            if (axVDPro2.CommandAction.OpenLoops > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Keys pressed on the form itself are passed on to the main form's command line.
        /// </summary>
        private void CadDrawingView_KeyDown(object sender, KeyEventArgs e)
        {
            this.SendKeyCommandLine(e);
        }

        /// <summary>
        /// Sends the key to the main form's command line only when it lacks focus, so typing over
        /// the drawing fills the command line without doubling keys it already receives.
        /// </summary>
        private void SendKeyCommandLine(KeyEventArgs e)
        {
            MainForm3 mdiParent = (MainForm3)this.Manager.Manager.MainForm;
            NORBEVIA.UIProcess.Dialog.Send send = new NORBEVIA.UIProcess.Dialog.Send();
            if (!mdiParent.cmdLine.Focused)
            {
                send.SendKeyMessage((int)e.KeyCode, mdiParent.cmdLine);
            }
        }

        /// <summary>
        /// Key handling for the control. REVCLOUD at ask level 4 swallows every key but Esc (27),
        /// function keys are left to the main form, and other keys are resent to the command line.
        /// </summary>
        private void axVDPro2_KeyDownEvent(object sender, AxVDrawLib5._DVdrawEvents_KeyDownEvent e)
        {
            MainForm3 mdiParent = (MainForm3)this.Manager.Manager.MainForm;
            Keys key = (Keys)e.keyCode;
            KeyEventArgs realKey = new KeyEventArgs(key);

            if (this.Manager.cadCmdMgr.CurrentCommand == "REVCLOUD" &&
                CurEntity.AskLevel == 4 &&
                e.keyCode != 27)
            {
                return;
            }

            if (mdiParent.IsFunctionKeyDown(realKey) == true)
            {
                return;
            }
            
            // Esc turns an active drag-and-drop placement into a cancel and, with no command
            // running, clears the selection highlight and grips.
            if (e.keyCode == 27)
            {
                if (isDragDropMode == true) isCancelDragDropMode = true;
                if (CurrentEntity == null) EraseCurSelSetHightLight();
            }

            // A null sender marks an internal call from OldKeyDownEx, which must not resend the
            // key into the command line it came from.
            if (sender != null)
            {
                NORBEVIA.UIProcess.Dialog.Send send = new NORBEVIA.UIProcess.Dialog.Send();
                if (!mdiParent.cmdLine.Focused)
                {
                    send.SendKeyMessage((int)e.keyCode, mdiParent.cmdLine);
                }
            }
        }

        /// <summary>
        /// Clears highlight and grips of the current selection and empties it. Below 300 figures
        /// each is redrawn; at 300 or more draw and entity events are frozen and the view redrawn
        /// once.
        /// </summary>
        private void EraseCurSelSetHightLight()
        {
            vdSelection curSelSet = this.currentSelection;
            if (curSelSet == null)
            {
                refresh_mouse();
                return;
            }

            if (curSelSet.Count > 0)
            {
                curSelSet.HighLight = VdConstHighLight.VdHightLightShowNormal;
                curSelSet.ShowGrips(false);
                DrawArea.Refresh();
                if (curSelSet.Count < 300)
                {
                    foreach (vdFigure fig in curSelSet)
                    {
                        DrawArea.VirtualVdraw.DrawEntity(fig, 0);
                    }
                }
                else
                {
                    DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                    DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                    DrawArea.Redraw();
                }

                currentSelection.RemoveAll();
                refresh_mouse();
                
            }
        }


        /// <summary>
        /// Adds an undo entry named after the toggled key through the "F" path of RunObject, which
        /// records a name without running any entity.
        /// </summary>
        private void FunctionKeyUndoInsert(string functionKeyName)
        {
            switch (functionKeyName)
            {
                case "SnapKey": RunObject("SnapKey", "F"); break;
                case "GridKey": RunObject("GridKey", "F"); break;
                case "OrthoKey": RunObject("OrthoKey", "F"); break;
                case "OsnapKey": RunObject("OsnapKey", "F"); break;
            }
        }

        /// <summary>
        /// Splits the clipboard text on single spaces and then empties the clipboard. Example: "A B
        /// C" gives "A", "B", "", "C". Without text on the clipboard the result is the single item
        /// "No Copy!".
        /// </summary>
        public string[] TransStringArrayToClipboraed()
        {
            string[] result = null;
            IDataObject iData = Clipboard.GetDataObject();

            if (iData.GetDataPresent(DataFormats.Text))
            {
                string clipText = ((string)iData.GetData(DataFormats.Text)).Trim();
                result = clipText.Split(new char[] { ' ' });
                Clipboard.SetDataObject("");
                return result;
            }

            result = new string[] { "No Copy!" };
            return result;
        }

        /// <summary>
        /// Hides grips on every figure and redraws.
        /// </summary>
        private void AllEntityCancel()
        {
            vdSelection sel = DrawArea.SelectAll();
            sel.ShowGrips(false);
            DrawArea.Redraw();
        }

        private void ExtraCancel(bool isCancel)
        {
        }

        /// <summary>
        /// When isWheel is set, grips of the current selection are shown again on mouse-up and the
        /// flag cleared.
        /// </summary>
        private void axVDPro2_MouseUpEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseUpEvent e)
        {
            if (isWheel)
            {
                currentSelection.ShowGrips(true);
                isWheel = false;
            }
        }

        /// <summary>
        /// Double-click editing. A figure without XProperties is ignored. Text also opens the text
        /// edit dialog; then every XProperty name is checked by substring.
        /// </summary>
        private void axVDPro2_DblClick(object sender, EventArgs e)
        {
            vdFigure sel = this.axVDPro2.ActiveDocument.GetEntityFromPOINT(this.axVDPro2.CursorPos);
            if (sel == null || sel.XProperties == null)
            {
                return;
            }

            if (sel is vdText)
            {
                MiviTro.Professional.vdFigures.vdText vdText = (sel.WrapperObject) as MiviTro.Professional.vdFigures.vdText;

                MainForm3 mainForm3 = UIManager.INSTANCE.MainForm as MainForm3;
                mainForm3.commandLine.SelectedEntity = vdText;
                mainForm3.commandLine.ExecuteCommand("ShowDDEditDlg", null);
            }

            // Each name is matched in the order STAIR, SLAB, GUIDEMAP, SYMBOL, DWGLIB, FORMEDIT
            // and only the first term found counts, so a name holding both SLAB and SYMBOL opens
            // the slab command. Each branch highlights the group, loads its style by name and runs
            // the matching command again.
            StringList xtName = DrawArea.GetXPropertyNames(sel);


            for (int i = 0; i < xtName.Count; i++)
            {
                if (xtName[i] == null || xtName[i] == string.Empty) continue;

                string xname = xtName[i].ToUpper();

                if (xname.IndexOf("STAIR") >= 0)
                {
                    this.SetHighLight(xname);
                    ParaManager.Instance.StairStyleInCad.LoadData(xname);

                    int stairType = ParaManager.Instance.StairStyleInCad.GetStairShape(xname);
                    OnDrawStair(stairType);
                }
                else if (xname.IndexOf("SLAB") >= 0)
                {
                    this.SetHighLight(xname);
                    ParaManager.Instance.SlabListStyleInCad.LoadData(xname);

                    int member = ParaManager.Instance.SlabListStyleInCad.GetDrawType(xname);
                    OnDrawSlab(member);
                }
                else if (xname.IndexOf("GUIDEMAP") >= 0)
                {
                    this.SetHighLight(xname);
                    ParaManager.Instance.MemberListStyleInCad.LoadData(xname);

                    int member = ParaManager.Instance.MemberListStyleInCad.GetDrawType(xname);
                    OnDrawGuideMap(member);
                }
                else if (xname.IndexOf("SYMBOL") >= 0)
                {
                    this.SetHighLight(xname);
                    ParaManager.Instance.SymbolStyleInCad.LoadData(xname);

                    int member = ParaManager.Instance.SymbolStyleInCad.GetDrawType(xname);
                    OnDrawSymbol(member);
                }
                else if (xname.IndexOf("DWGLIB") >= 0)
                {
                    this.SetHighLight(xname);
                    ParaManager.Instance.DrawLibStyleInCad.LoadData(xname);

                    OnInsertDwgLibrary();
                }
                else if (xname.IndexOf("FORMEDIT") >= 0)
                {
                    this.SetHighLight(xname);
                    double[] insertPnt = new double[] { 0, 0, 0 };
                    // Only block inserts supply an insertion point; any other figure leaves the
                    // form edit at the origin.
                    if (sel.Type == "VDINSERT")
                    {
                        insertPnt = (double[])((vdInsert)sel).InsertionPoint;
                    }
                    ParaManager.Instance.FormEditStyleInCad.LoadData(xname);
                    ParaManager.Instance.FormEditStyleInCad.SetInsertPoint(insertPnt);
                    OnFormatDwgFormEdit();
                }
            }
        }

        /// <summary>
        /// Highlights every figure in the named group with grips off; a null or empty name does
        /// nothing.
        /// </summary>
        private void SetHighLight(string xpropName)
        {
            if (xpropName == null || xpropName == String.Empty) return;

            vdSelection selection = this.DrawArea.MakeSelection(xpropName);
            this.DrawArea.SelectionHighLightSetting(selection, true);
            this.DrawArea.SelectionGripSetting(selection, false);
        }
        #endregion Events
        #region DragDrop 관련

        public bool IsDragDrop
        {
            get { return this.isDragDrop; }
            set { this.isDragDrop = value; }
        }

        /// <summary>
        /// Places objects drawn for a drop. When DrawToDragNDropPoint is set, the group is
        /// measured, the user picks an insertion point while a rectangle follows the cursor, and
        /// the objects are moved there or removed. Either way the undo group is closed, the command
        /// action cancelled and the view redrawn.
        /// </summary>
        public void DrawDragDropObject()
        {
            this.isDragDrop = true;

            if (ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint == true)
            {
                string prefixForSelect = ParaManager.Instance.DrawStyleInDrop.CurrentXPropGroupName;
                vdSelection selection = DrawArea.MakeSelection(prefixForSelect);

                // An empty group skips placement but still runs the undo, redraw and dimension
                // steps below.
                if (selection != null && selection.Count != 0)
                {
                    UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Freeze(true);
                    UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.Freeze(true);

                    DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                    // The lower-left corner of the group's bounds is the base point, and width and
                    // height come from the absolute differences of the corners.
                    double[] boundingBox = DrawArea.GetObjectToPt(selection.GetBoundExtends());
                    object basePoint = DrawArea.GetPtToObject(boundingBox[0], boundingBox[1]);

                    DrawArea.VirtualVdraw.FreezeEntityEvents((short)0);

                    this.width = Math.Abs(boundingBox[0] - boundingBox[2]);
                    this.height = Math.Abs(boundingBox[1] - boundingBox[3]);

                    this.lblLabel.Text = TC._K("INSERTIONPOINT");
                    this.cmdLine.Text = "";
                    this.isDragDropMode = true;

                    // GetPoint blocks until a point is picked or cancelled; while isDragDropMode
                    // is set, VdfDocument_OnActionDraw draws the placement rectangle.
                    object lowerLeftInput = this.axVDPro2.Utility.GetPoint();

                    this.isDragDropMode = false;

                    cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                    lblLabel.Text = TC._K("COMMAND");
                    cmdLine.Text = "";

                    // Esc during placement or a null point removes every figure in the group.
                    if (this.isCancelDragDropMode == true || lowerLeftInput == null)
                    {
                        DrawArea.RemoveFigure(prefixForSelect);
                        selection.Free();
                        ListDrawer.Instance.IsDrawTotalProgress = true;
                    }
                    else
                    {
                        // Progress runs to 100 when the whole drop is tracked, otherwise to 15;
                        // each object adds total / count. Example: 15 over 30 objects adds 0.5 per
                        // object. When IsDrawTotalProgress is false the objects are erased rather
                        // than moved.
                        double total_comp = ListDrawer.Instance.IsDrawTotalProgress == true ? 100 : 15;
                        double step_comp = total_comp / (double)selection.Count;
                        double current_comp = 0;

                        for (int i = 0; i < selection.Count; i++)
                        {
                            if (ListDrawer.Instance.IsDrawTotalProgress == true)
                            {
                                selection[i].Move(basePoint, lowerLeftInput);
                            }
                            else
                            {
                                selection[i].Erase();
                            }

                            current_comp = current_comp + step_comp;
                            this.SetStatusBarProgress(current_comp);
                        }

                        selection.HighLight = VdConstHighLight.VdHightLightShowNormal;
                        selection.Free();
                        // DrawPage is handed the picked point once every object is handled.
                        ListDrawer.Instance.DrawPage(DrawArea, lowerLeftInput);

                        UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Update(DrawAreaObj.VdfDocument);
                    }

                    UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Freeze(false);
                    UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.Freeze(false);

                    MainForm3 mainForm = UIManager.INSTANCE.MainForm as MainForm3;
                    UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Change(mainForm.GetGripSelection(false));
                    UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.Update(mainForm.GetGripSelection(false));
                }

                this.isCancelDragDropMode = false;

                AddUndoName("");
                this.axVDPro2.CommandAction.Undo("END");
                this.axVDPro2.CommandAction.Cancel();

                DrawArea.FreeAll();
                DrawArea.Redraw();

                // Dimension regeneration is reported between 90 and 100 percent.
                this.Manager.Manager.SetStatusBarProgress(90);
                DrawArea.RegenDimension(90, 10);
                this.Manager.Manager.SetStatusBarProgress(100);

                this.SetStatusBarProgressComplete();

                // Reset so the next drop does not place again unless it sets the flag.
                ParaManager.Instance.DrawStyleInDrop.DrawToDragNDropPoint = false;
            }
            else
            {
                ListDrawer.Instance.IsDrawTotalProgress = true;

                AddUndoName("");
                this.axVDPro2.CommandAction.Undo("END");
                this.axVDPro2.CommandAction.Cancel();

                DrawArea.FreeAll();
                DrawArea.Redraw();
            }

            this.isDragDrop = false;
        }

        private void SetStatusBarProgress(double percent)
        {
            // Truncated to an int for the status bar: 7.5 shows as 7.
            NORBEVIA.Display.MgrMediator.INSTANCE.Manager.SetStatusBarProgress((int)percent);
        }

        private void SetStatusBarProgressComplete()
        {
            NORBEVIA.Display.MgrMediator.INSTANCE.Manager.SetStatusBarProgressComplete();
            NORBEVIA.Display.MgrMediator.INSTANCE.Manager.SetStatusBarProgressClear();
        }

        public override void RegenDimension()
        {
            this.DrawArea.RegenDimension();
        }
        #endregion DragDrop 관련

        /// <summary>
        /// Slot 0 of the line layer styles and slots 1 and 2 of the text layer styles give the
        /// three layers a form uses; each is created through DrawArea and its name returned.
        /// </summary>
        private void SetAllFormLayers(out string sLineLayerStyleName_FormLine, out string sTextLayerStyle_FormText, out string sTextLayerStyle_ProjectText)
        {
            LineLayerStyle formLine = ParaManager.Instance.LineLayerStyle_Form[0];

            sLineLayerStyleName_FormLine = SetLineLayer(formLine);

            TextLayerStyle formText = ParaManager.Instance.TextLayerStyle_Form[1];

            sTextLayerStyle_FormText = SetTextLayer(formText);

            TextLayerStyle projectText = ParaManager.Instance.TextLayerStyle_Form[2];

            sTextLayerStyle_ProjectText = SetTextLayer(projectText);
        }

        private string SetLineLayer(LineLayerStyle lineLayerStyle)
        {
            DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, lineLayerStyle.LineColor, lineLayerStyle.LineWeight);
            return lineLayerStyle.Name;
        }

        private string SetTextLayer(TextLayerStyle textLayerStyle)
        {
            DrawArea.AddLayer(textLayerStyle.Name, textLayerStyle.Color);
            return textLayerStyle.Name;
        }

        /// <summary>
        /// Load new data style.
        /// </summary>
        /// <param name="attachedData">NewDrawingData or drawing file path</param>
        public override void SetAttachedData(object attachedData)
        {
            // Only exact types are recognised, since the test compares GetType(): NewDrawingData
            // starts a new drawing from its fields, a string names an existing file, and null
            // means not new. Any other type leaves all fields unchanged.
            if (attachedData != null)
            {
                if (attachedData.GetType() == typeof(NewDrawingData))
                {
                    this._isNewDrawing = true;

                    NewDrawingData newData = attachedData as NewDrawingData;
                    this._drawingFile = newData.DrawingFile;
                    this._drawingSize = newData.DrawingSize;
                    this._drawingScale = newData.DrawingScale;
                    this._lineTypeScale = newData.LineTypeScale;

                    this._drawingNo = newData.DrawingNo;
                    this._drawingName = newData.DrawingName;
                    this._scale = newData.Scale;
                    this._fileName = newData.FileName;
                    this._projName = newData.ProjName;
                    this._revHistoryList = newData.RevHistoryList;
                    
                }
                else if (attachedData.GetType() == typeof(string))
                {
                    this._isNewDrawing = false;

                    this._drawingFile = (string)attachedData;
                }
            }
            else
            {
                this._isNewDrawing = false;
            }
        }


        #region ----------   Command Procedures to send to VCadDrawTool class -----------

        /// <summary>
        /// Named-command dispatch. The main form's table is tried first; a match runs through
        /// NewKeyDownEx and skips the rest. Otherwise the layer and entity info panels are frozen,
        /// the name dispatched to its handler, and the panels unfrozen and refreshed from the grip
        /// selection; an unknown name only triggers the refresh.
        /// </summary>
        private void OnCadDrawingViewCommand(object sender, CadCmdEventArgs e)
        {
            MainForm3 mdiParent = UIManager.INSTANCE.MainForm as MainForm3;
            NORBEVIA.CAD.Base.DataClass.Command commandStruct = null;
            commandStruct = mdiParent.commandLine.FindCommand(e.Command);
            if (commandStruct != null)
            {
                NewKeyDownEx(commandStruct);
                return;
            }

            UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Freeze(true);
            UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.Freeze(true);

            switch (e.Command)
            {
                case "SLAB":
                    OnDrawSlab(e.Category);
                    break;
                case "GUIDEMAP":
                    OnDrawGuideMap(e.Category);
                    break;
                case "STAIR":
                    OnDrawStair(e.Category);
                    break;
                case "SYMBOL":
                    OnDrawSymbol(e.Category);
                    break;
                case "AI_SELALL":
                    OnCadSelectAll();
                    break;
                case "FIND":
                    OnEditFind();
                    break;
                case "REDRAW":
                    OnRedraw();
                    break;
                case "REGEN":
                    OnRegen();
                    break;
                case "PAN":
                    OnPan(true);
                    break;
                case "ZOOM":

                    // A ZOOM queued with a view option by CancelOfRun is run with that option.
                    if (NextCommandOpt == VIEWSELECTOPTION.NONE)
                    {
                        OnZoom();
                        break;
                    }
                    else
                    {
                        OnZoom(NextCommandOpt);
                        break;
                    }

                //--------------------------------
                case "DSVIEWER":
                    OnDsViewer();
                    break;
                case "DDINSERT":
                    OnInsertBlock();
                    break;
                case "DWGLIB":
                    OnInsertDwgLibrary();
                    break;
                case "XATTACH":
                    OnXattach();
                    break;
                case "FORMEDIT":
                    OnFormatDwgFormEdit();
                    break;
                case "COLOR":
                    OnFormatDDColor();
                    break;
                case "LINETYPE":
                    OnFormatLinetype();
                    break;
                case "LWEIGHT":
                    OnFormatLineweight();
                    break;
                case "LAYER":
                    OnFormatLayer();
                    break;
                case "STYLE":
                    OnFormatStyle();
                    break;
                case "DIMSTYLE":
                    OnFormatDDim();
                    break;
                case "LIMITS":
                    OnFormatLimits();
                    break;
                case "LINE":
                    OnDrawLine();
                    break;
                case "DLINE":
                    OnDrawMultiLine();
                    break;
                case "PLINE":
                    OnDrawPolyLine();
                    break;
                case "POLYGON":
                    OnDrawPolygon();
                    break;
                case "RECTANGLE":
                    OnDrawRectangle();
                    break;
                case "ARC":
                    OnDrawArc();
                    break;
                case "CIRCLE":
                    OnDrawCircle();
                    break;
                case "CIRCLECR":
                    OnDrawCircleCR();
                    break;
                case "CIRCLECD":
                    OnDrawCircleCD();
                    break;
                case "CIRCLE2P":
                    OnDrawCircle2P();
                    break;
                case "CIRCLE3P":
                    OnDrawCircle3P();
                    break;
                case "ELLIPSE":
                    OnDrawEllipse();
                    break;
                case "ELLIPSEC":
                    OnDrawEllipseC();
                    break;
                case "ELLIPSEAE":
                    OnDrawEllipseAE();
                    break;
                case "TEXT":
                    OnDrawTextSingle();
                    break;
                case "MTEXT":
                    OnDrawTextMulti();
                    break;
                case "BHATCH":
                    OnDrawBHatch();
                    break;
                case "BLOCK":
                    OnDrawBlock();
                    break;
                case "POINT":
                    OnDrawPoint();
                    break;
                case "WBLOCK":
                    OnWBlock();
                    break;
                case "DIVIDE":
                    OnDivide();
                    break;
                case "OSNAP":
                    OnToolOsnap();
                    break;
                case "DIST":
                    OnDist();
                    break;
                case "AREA":
                    OnArea();
                    break;
                case "REVCLOUD":
                    OnRevCloud();
                    break;
                case "DIMLINEAR":
                    OnDimLinear();
                    break;
                case "DIMALIGNED":
                    OnDimAligned();
                    break;
                case "DIMORDINATE":
                    OnDimOrdinate();
                    break;
                case "DIMRADIUS":
                    OnDimRadius();
                    break;
                case "DIMDIAMETER":
                    OnDimDiameter();
                    break;
                case "DIMANGULAR":
                    OnDimAngular();
                    break;
                case "DIMBASELINE":
                    OnDimBaseline();
                    break;
                case "DIMCONTINUE":
                    OnDimContinue();
                    break;
                case "DIMQLEADER":
                    OnQleader();
                    break;
                case "DIMTOLERANCE":
                    OnTolerance();
                    break;
                case "DIMCENTER":
                    OnDimCenter();
                    break;
                case "DIMOVERRIDE":
                    OnDimOverride();
                    break;
                case "DIMUPDATE":
                    OnDimUpdate();
                    break;
                case "DIMEDIT":
                    OnDimEdit();
                    break;
                case "DIMTEDIT":
                    OnDimTedit();
                    break;
                case "MEMBPROPERTIES":
                    OnModifyMemberPropties();
                    break;
                case "PROPERTIES":
                    OnModifyProperties();
                    break;
                case "MATCHPROP":
                    OnModifyMatchProperties();
                    break;
                case "OBJEXTPROPERTIES":
                    OnModifyObjectExternalReference();
                    break;
                case "ERASE":
                    OnModifyErase();
                    break;
                case "COPY":
                    OnModifyCopy();
                    break;
                case "SCALE":
                    OnModifyScale();
                    break;
                case "ARRAY":
                    OnModifyArray();
                    break;
                case "MIRROR":
                    OnModifyMirror();
                    break;
                case "MOVE":
                    OnModifyMove();
                    break;
                case "ROTATE":
                    OnModifyRotate();
                    break;
                case "STRETCH":
                    OnModifyStretch();
                    break;
                case "LENGTHEN":
                    OnModifyLengthen();
                    break;
                case "TRIM":
                    OnModifyTrim();
                    break;
                case "OFFSET":
                    OnModifyOffset();
                    break;
                case "EXTEND":
                    OnModifyExtend();
                    break;
                case "BREAK":
                    OnModifyBreak();
                    break;
                case "CHAMFER":
                    OnModifyChamfer();
                    break;
                case "FILLET":
                    OnModifyFillet();
                    break;
                case "EXPLODE":
                    OnModifyExplode();
                    break;
                case "DDEDIT":
                    OnModifyObjectText();
                    break;
            }

            UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Change(mdiParent.GetGripSelection(false));
            UIManager.INSTANCE.MenuMgr.MenuBar.LayerInfo.Freeze(false);

            UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.Update(mdiParent.GetGripSelection(false));
            UIManager.INSTANCE.MenuMgr.MenuBar.EntityInfo.Freeze(false);
        }

        #region cadCmdMgr
        /// <summary>
        /// Runs one entity command. CancelOfRun decides whether it may start; the entity runs
        /// inside an undo group and is recorded as one UndoItem, the command becomes
        /// PreviusCommand, and a command queued during the run is dispatched last. An unknown name
        /// closes the undo group and clears CurrentCommand without recording anything.
        /// </summary>
        private void RunObject(string objName)
        {
            if (!CancelOfRun(objName)) return;

            this.Manager.cadCmdMgr.CurrentCommand = objName;
            DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");
            this.CurrentEntity = this.GetCurrentEntity(objName);
            if (this.CurrentEntity == null)
            {
                DrawArea.VirtualVdraw.CommandAction.Undo("END");
                this.Manager.cadCmdMgr.CurrentCommand = String.Empty;
                return;
            }
            CurrentEntity._UIManager = this.Manager.Manager;
            CurrentEntity.Run(1, this.cmdLine.Text, 0.0, 0.0);
            // The entity can be cleared while Run is on the stack, for example by Undo or
            // CancelOfRun(); the item is then recorded without selection or matrix.
            if (this.CurrentEntity != null)
            {
                this.AddUndoName(objName, this.CurrentEntity.UndoSel, this.CurEntity.UndoMat);
            }
            else this.AddUndoName(objName);

            this.CurrentEntity = null;
            DrawArea.VirtualVdraw.CommandAction.Undo("END");
            this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
            this.Manager.cadCmdMgr.CurrentCommand = String.Empty;

            // NextCommand is set when another command interrupted this run through CancelOfRun; it
            // is dispatched only after this run's undo group is closed.
            if (this.NextCommand != String.Empty)
            {
                this.OnCadCommand(new CadCmdEventArgs(this.NextCommand));
                this.NextCommand = string.Empty;
            }

            // Pending messages are processed before the cursor round trip in refresh_mouse.
            Application.DoEvents();
            this.refresh_mouse();
        }

        /// <summary>
        /// Same sequence as the one-argument RunObject but passes inputMode to Run instead of 1;
        /// the CIRCLE and ELLIPSE variants pass 11 to 14 and the style commands pass their
        /// category.
        /// </summary>
        private void RunObject(string objName, int inputMode)
        {
            if (!CancelOfRun(objName)) return;

            this.Manager.cadCmdMgr.CurrentCommand = objName;
            DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");
            this.CurrentEntity = this.GetCurrentEntity(objName);
            CurrentEntity._UIManager = this.Manager.Manager;
            CurrentEntity.Run(inputMode, this.cmdLine.Text, 0.0, 0.0);
            if (this.CurrentEntity != null)
            {
                this.AddUndoName(objName, this.CurrentEntity.UndoSel, this.CurEntity.UndoMat);
            }
            else this.AddUndoName(objName);
            this.CurrentEntity = null;
            DrawArea.VirtualVdraw.CommandAction.Undo("END");
            this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
            this.Manager.cadCmdMgr.CurrentCommand = String.Empty;

            if (this.NextCommand != String.Empty)
            {
                this.OnCadCommand(new CadCmdEventArgs(this.NextCommand));
                this.NextCommand = string.Empty;
            }

            Application.DoEvents();
            this.refresh_mouse();
        }
        #endregion

        /// <summary>
        /// Hides grips, resets highlight and empties DrawArea's selection, only when it has items.
        /// </summary>
        public void RemoveGripSelSet()
        {
            vdSelection sel = this.DrawArea.GetSelection();
            if (sel.Count > 0)
            {
                sel.ShowGrips(false);
                sel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                DrawArea.Redraw();
                sel.RemoveAll();
            }
        }

        /// <summary>
        /// Sets a mode with no echo and no undo entry, with undo writing off meanwhile. For
        /// OsnapKey, on restores OsnapValue and off writes 0.
        /// </summary>
        public void FunctionKeyVDrawOnly(string statusBarName, bool isToggleOn)
        {
            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = true;

            if (statusBarName == "SnapKey")
            {
                axVDPro2.ActiveDocument.SnapMode = isToggleOn;
            }
            else if (statusBarName == "GridKey")
            {
                axVDPro2.ActiveDocument.GridMode = isToggleOn;
                axVDPro2.Redraw();
            }
            else if (statusBarName == "OrthoKey")
            {
                axVDPro2.ActiveDocument.OrthoMode = isToggleOn;
            }
            else if (statusBarName == "OsnapKey")
            {
                if (isToggleOn)
                {
                    axVDPro2.ActiveDocument.OsnapMode = OsnapValue;
                }
                else
                {
                    axVDPro2.ActiveDocument.OsnapMode = 0;
                }
            }

            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
        }

        /// <summary>
        /// opt "S" runs like the one-argument RunObject and also gives the entity drawScale =
        /// ScaleWithUnit; "F" only records an undo item, using the running entity's selection and
        /// matrix when there is one; any other value only pumps messages and refreshes the cursor.
        /// </summary>
        private void RunObject(string objName, string opt)
        {
            string strTime = string.Format( "Start RunObject( {0}, {1} )", objName, opt);
            LogManager.Instance.LogFile.WriteLine(strTime);
            if (opt == "S")
            {
                if (!CancelOfRun(objName)) return;
                
                this.Manager.cadCmdMgr.CurrentCommand = objName;
                DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");
                this.CurrentEntity = this.GetCurrentEntity(objName);
                CurrentEntity._UIManager = this.Manager.Manager;
                CurrentEntity.drawScale = ScaleWithUnit;
                CurrentEntity.Run(1, this.cmdLine.Text, 0.0, 0.0);
                if (this.CurrentEntity != null)
                {
                    this.AddUndoName(objName, this.CurrentEntity.UndoSel, this.CurEntity.UndoMat);
                }
                else this.AddUndoName(objName);

                this.CurrentEntity = null;
                DrawArea.VirtualVdraw.CommandAction.Undo("END");
                this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
                this.Manager.cadCmdMgr.CurrentCommand = String.Empty;

                if (this.NextCommand != String.Empty)
                {
                    this.OnCadCommand(new CadCmdEventArgs(this.NextCommand));
                    this.NextCommand = string.Empty;
                }
            }
            else if (opt == "F")
            {
                if (this.CurrentEntity != null)
                {
                    this.AddUndoName(objName, this.CurrentEntity.UndoSel, this.CurEntity.UndoMat);
                }
                else this.AddUndoName(objName);
            }

            Application.DoEvents();
            this.refresh_mouse();

            strTime = string.Format("End RunObject( {0}, {1} )", objName, opt);
            LogManager.Instance.LogFile.WriteLine(strTime);
        }

        /// <summary>
        /// Returns 1 for every name, so every UndoItem gets LoopNum 1.
        /// </summary>
        private int GetLoopNum(string objName)
        {            
                return 1;
        }

        /// <summary>
        /// Each call adds one to UndoCount, which also updates the title bar, and appends one item.
        /// </summary>
        private void AddUndoName(string objName, vdSelection undoSel, vdmatrix undoMat)
        {
            this.UndoCount += 1;

            UndoItem item = new UndoItem();
            item.UndoName = objName;
            item.LoopNum = this.GetLoopNum(objName);
            item.UndoSel = undoSel;
            item.UndoMat = undoMat;
            undoList.Add(item);
        }

        private void AddUndoName(string objName)
        {
            LogManager.Instance.LogFile.WriteLine("Start AddUndoName()");
            this.UndoCount += 1;

            UndoItem item = new UndoItem();
            item.UndoName = objName;
            item.LoopNum = this.GetLoopNum(objName);
            item.UndoSel = null;
            item.UndoMat = null;
            undoList.Add(item);
            LogManager.Instance.LogFile.WriteLine("End AddUndoName()");
        }

        /// <summary>
        /// Returns true when the caller may start NewCommand now; with no open loop that is
        /// immediate. With a loop open and NewCommand a known command, the running entity is
        /// cancelled, the loop closed, the command and option queued, and false returned so the
        /// interrupted run dispatches it. A known command with no entity returns true with the loop
        /// still open; an unknown command returns false and queues nothing.
        /// </summary>
        public bool CancelOfRun(string NewCommand, VIEWSELECTOPTION Opt)
        {
            NextCommand = String.Empty;
            NextCommandOpt = VIEWSELECTOPTION.NONE;
            if (DrawArea.VirtualVdraw.CommandAction.OpenLoops > 0)
            {
                if (CheckCancel(NewCommand))
                {
                    cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text + TC._K("*CANCEL*"));
                    lblLabel.Text = TC._K("COMMAND");

                    if (CurrentEntity != null) CurrentEntity.CancelCmd("CANCEL");
                    else return true;
                    DrawArea.VirtualVdraw.CommandAction.Cancel();

                    // Example: picking ERASE while LINE waits for a point queues ERASE; LINE's
                    // RunObject unwinds and then dispatches it.
                    NextCommand = NewCommand;
                    NextCommandOpt = Opt;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rules as the two-argument overload, without touching NextCommandOpt.
        /// </summary>
        public bool CancelOfRun(string NewCommand)
        {
            NextCommand = String.Empty;
            if (DrawArea.VirtualVdraw.CommandAction.OpenLoops > 0)
            {
                if (CheckCancel(NewCommand))
                {
                    cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text + TC._K("*CANCEL*"));
                    lblLabel.Text = TC._K("COMMAND");

                    if (CurrentEntity != null) CurrentEntity.CancelCmd("CANCEL");
                    else return true;
                    DrawArea.VirtualVdraw.CommandAction.Cancel();

                    NextCommand = NewCommand;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cancels the running entity and its loop unconditionally and returns true.
        /// </summary>
        public bool CancelOfRun()
        {
            if (CurrentEntity != null)
            {
                cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text + TC._K("*CANCEL*"));
                lblLabel.Text = TC._K("COMMAND");
                CurrentEntity.CancelCmd("CANCEL");
                CurrentEntity = null;
                DrawArea.VirtualVdraw.CommandAction.Cancel();
            }
            return true;
        }

        /// <summary>
        /// Used after a failure. It writes the cancel marker, winds down the entity if there is
        /// one, and closes an open MiviTro loop.
        /// </summary>
        public bool ExceptionCancel()
        {
            cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text + TC._K("*CANCEL*"));
            lblLabel.Text = TC._K("COMMAND");

            if (CurrentEntity != null) CurrentEntity.CancelCmd("CANCEL");

            if (DrawArea.VirtualVdraw.CommandAction.OpenLoops > 0) 
                DrawArea.VirtualVdraw.CommandAction.Cancel();

            return true;
        }

        /// <summary>
        /// Closes any open loop and makes the current command the one Enter repeats.
        /// </summary>
        public void CancelCommand()
        {
            DrawArea.VirtualVdraw.CommandAction.Cancel();
            this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
        }

        /// <summary>
        /// True when NewCommand is known to this view's command manager; only known commands may
        /// interrupt an open loop.
        /// </summary>
        public bool CheckCancel(string NewCommand)
        {
            if (this._cadCmdMgr.IsCommand(NewCommand))
                return true;

            return false;
        }

        /// <summary>
        /// Echo format: text equal to RunName in upper case gives one line of prompt and text;
        /// empty text gives the prompt, then RunName; other text gives prompt plus text, then
        /// RunName. Example: "re" for REGEN prints the prompt with "re", then "REGEN". The command
        /// line is cleared afterwards.
        /// </summary>
        public void CommandHeadWrite(string strCmd, string RunName)
        {
            if (strCmd.ToUpper() != RunName)
            {
                if (strCmd.Length == 0)
                {
                    cmdEdit.AppendText("\n" + lblLabel.Text);
                    cmdEdit.AppendText("\n" + RunName);
                }
                else
                {
                    cmdEdit.AppendText("\n" + lblLabel.Text + strCmd);
                    cmdEdit.AppendText("\n" + RunName);
                }
            }
            else
            {
                cmdEdit.AppendText("\n" + lblLabel.Text + strCmd);
            }
            if (cmdLine.Text != "")
            {
                cmdLine.Text = "";
            }
        }

        /// <summary>
        /// Maps a command name to a new entity bound to DrawArea; unknown names give null. The
        /// CIRCLE and ELLIPSE variants share one class each and differ only by the inputMode passed
        /// to Run.
        /// </summary>
        private NORBEVIA.CAD.Entities.CADCommand GetCurrentEntity(string objName)
        {
            switch (objName)
            {
                case "SLAB":
                    return new Slab(DrawArea);
                case "GUIDEMAP":
                    return new GuideMap(DrawArea);
                case "STAIR":
                    return new Stair(DrawArea);
                case "SYMBOL":
                    return new Symbol(DrawArea);

                case "LTSCALE":
                    return new LTScale(DrawArea);
                case "LIST":
                    return new CADList(DrawArea);
                case "CHANGE":
                    return new Change(DrawArea);
                case "CUTCLIP":
                    return new ClipCut(DrawArea);
                case "COPYCLIP":
                    return new ClipCopy(DrawArea);
                case "PASTECLIP":
                    return new ClipPaste(DrawArea);
                case "AI_SELALL":
                    return new CadSelectAll(DrawArea);
                case "FIND":
                    return new Find(DrawArea);

                case "PAN":
                    return new Pan(DrawArea);
                case "ZOOM":
                    return new CAD.Entities.Zoom(DrawArea);
                case "DDINSERT":
                    return new InsertBlock(DrawArea);
                case "DWGLIB":
                    return new InsertDwgLib(DrawArea);
                case "FORMEDIT":
                    return new FormEdit(DrawArea);


                case "LAYER":
                    return new Layer(DrawArea);
                case "STYLE":
                    return new Style(DrawArea);
                case "DIMSTYLE":
                    return new DDim(DrawArea);
                case "COLOR":
                    return new DDColor(DrawArea);
                case "LINETYPE":
                    return new Linetype(DrawArea);
                case "LWEIGHT":
                    return new Lineweight(DrawArea);
                case "LIMITS":
                    return new Limits(DrawArea);

                case "LINE":
                    return new Line(DrawArea);
                case "DLINE":
                    return new MultiLine(DrawArea);
                case "PLINE":
                    return new Polyline(DrawArea);
                case "POLYGON":
                    return new Polygon(DrawArea);
                case "RECTANGLE":
                    return new Rectang(DrawArea);
                case "ARC":
                    return new Arc(DrawArea);
                case "CIRCLE":
                    return new Circle(DrawArea);
                case "CIRCLECR":
                    return new Circle(DrawArea);
                case "CIRCLECD":
                    return new Circle(DrawArea);
                case "CIRCLE2P":
                    return new Circle(DrawArea);
                case "CIRCLE3P":
                    return new Circle(DrawArea);
                case "ELLIPSE":
                    return new Ellipse(DrawArea);
                case "ELLIPSEC":
                    return new Ellipse(DrawArea);
                case "ELLIPSEAE":
                    return new Ellipse(DrawArea);
                case "TEXT":
                    return new Text(DrawArea);
                case "MTEXT":
                    return new MText(DrawArea);
                case "BHATCH":
                    return new BHatch(DrawArea);
                case "BLOCK":
                    return new MakeBlock(DrawArea);
                case "POINT":
                    return new CadPoint(DrawArea);
                case "WBLOCK":
                    return new WBlock(DrawArea);
                case "PURGE":
                    return new Purge(DrawArea);
                case "OSNAP":
                    return new Osnap(DrawArea);
                case "DIST":
                    return new Dist(DrawArea);
                case "AREA":
                    return new Area(DrawArea);
                case "REVCLOUD":
                    return new RevCloud(DrawArea);
                case "DIVIDE":
                    return new Divide(DrawArea);
                case "DIMLINEAR":
                    return new DimLinear(DrawArea);
                case "DIMALIGNED":
                    return new DimAligned(DrawArea);
                case "DIMRADIUS":
                    return new DimRadius(DrawArea);
                case "DIMDIAMETER":
                    return new DimDiameter(DrawArea);
                case "DIMANGULAR":
                    return new DimAngular(DrawArea);
                case "PROPERTIES":
                    return new CadProp(DrawArea);                
                case "MATCHPROP":
                    return new MatchProp(DrawArea);
                case "ERASE":
                    return new Erase(DrawArea);
                case "COPY":
                    return new Copy(DrawArea);
                case "ARRAY":
                    return new MArray(DrawArea);
                case "MIRROR":
                    return new Mirror(DrawArea);
                case "MOVE":
                    return new MMove(DrawArea);
                case "ROTATE":
                    return new Rotate(DrawArea);
                case "STRETCH":
                    return new Stretch(DrawArea);
                case "TRIM":
                    return new MTrim(DrawArea);
                case "OFFSET":
                    return new Offset(DrawArea);
                case "EXTEND":
                    return new Extend(DrawArea);
                case "BREAK":
                    return new Break(DrawArea);
                case "FILLET":
                    return new Fillet(DrawArea);
                case "CHAMFER":
                    return new Chamfer(DrawArea);
                case "EXPLODE":
                    return new Explode(DrawArea);
                case "DDEDIT":
                    return new Ddedit(DrawArea);
                case "SCALE":
                    return new Scale(DrawArea);

                default:
                    return null;
            }
        }
        #region ---------- OnEvent --------------

        public override void OnPurge()
        {
            RunObject("PURGE");
        }

        public override void OnLTScale()
        {
            RunObject("LTSCALE");
        }

        public override void OnList()
        {
            RunObject("LIST");
        }

        public override void OnChange()
        {
            RunObject("CHANGE");
        }

        /// <summary>
        /// Puts the option into the command line and, if it takes focus, sends Enter so it goes
        /// through the normal Enter handling; otherwise the line is cleared.
        /// </summary>
        public override void OnOsnap(string opt)
        {
            cmdLine.Text = opt;
            if (cmdLine.Focus())
            {
                SendKeys.Send("{ENTER}");
            }
            else
            {
                cmdLine.Text = "";
            }
        }

        /// <summary>
        /// Appends the module extension, deletes any existing file of that name, saves through a
        /// fresh wrapper and reports success by whether the file exists afterwards.
        /// </summary>
        public override bool SaveAsVDF(string savedFileName)
        {
            string vdFileName = savedFileName + this.Manager.Manager.CadModuleExt;
            if (System.IO.File.Exists(vdFileName))
            {
                System.IO.File.Delete(vdFileName);
            }
            DrawLib.VCadDrawTool MiviTroing = new DrawLib.VCadDrawTool(this.MiviTroObj);
            MiviTroing.VdfDocument.SaveAs(vdFileName);
            return System.IO.File.Exists(vdFileName);
        }

        public override bool OpenVDF(string openFileName)
        {
            string newFileName = openFileName;
            if (System.IO.File.Exists(newFileName))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(newFileName);
                file.MoveTo(openFileName);
            }

            bool isResult = axVDPro2.ActiveDocument.Open(openFileName, 0, 0);

            if ((isResult == true) && (System.IO.File.Exists(openFileName)))
            {
                System.IO.FileInfo file = new System.IO.FileInfo(openFileName);
                file.MoveTo(newFileName);
            }

            return isResult;
        }

        #endregion


        #region CADView Member
        public override void OnPrint()
        {
            this.DrawArea.Print();
        }

        public override void OnPrintPreview(System.IntPtr Handle)
        {
            this.DrawArea.PrintPreview(Handle);
        }

        /// <summary>
        /// Two-step window pick: first corner by GetPoint, other corner by GetCorner. Only when
        /// both are picked does SelectWindowPick fill lowLeft and upRight; a cancel leaves them as
        /// passed in. isPick is false on return either way.
        /// </summary>
        public override void PickWindow(ref object lowLeft, ref object upRight, ref bool isPick)
        {
            object tLowerLeft = null;
            object tUpperRight = null;

            cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
            lblLabel.Text = TC._K("FIRSTCORNER");
            cmdLine.Text = "";

            isPrintPick = true;

            object lowerLeftInput = this.DrawArea.VirtualVdraw.Utility.GetPoint();

            if (lowerLeftInput != null)
            {
                cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                lblLabel.Text = TC._K("OTHERCORNER");
                cmdLine.Text = "";

                object upperRightInput = DrawArea.VirtualVdraw.Utility.GetCorner(lowerLeftInput);

                if (upperRightInput != null)
                {
                    // SELECT WINDOW 
                    this.DrawArea.SelectWindowPick(lowerLeftInput, upperRightInput, ref tLowerLeft, ref tUpperRight);

                    lowLeft = tLowerLeft;
                    upRight = tUpperRight;
                }

                cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                lblLabel.Text = TC._K("COMMAND");
                cmdLine.Text = "";
            }
            else
            {
                cmdEdit.AppendText("\n" + lblLabel.Text + cmdLine.Text);
                lblLabel.Text = TC._K("COMMAND");
                cmdLine.Text = "";
            }

            isPick = false;
            ParaManager.Instance.CadDefaultStyle.printerRegion = 4;
            isPrintPick = false;

        }
        #endregion CADView Member

        #region 인쇄를 위해서 3가지 이벤트

        public override Printer OnPrintSetting()
        {
            return this.DrawArea.PrintSetting();
        }

        /// <summary>
        /// Marks printing as initialised before setting the default printer.
        /// </summary>
        public override void DefaultPrinter()
        {
            this.IsInitPrint = true;
            this.DrawArea.SetPrinterDefault();
        }

        public override void SetPrinter(Printer prt)
        {
            this.DrawArea.SetPrinter(prt);
        }

        public override void SetPrintProp(string propKey, object propValue)
        {
            this.DrawArea.SetPrintProp(propKey, propValue);
        }

        public override Printer GetPrinter()
        {
            return this.DrawArea.GetPrinter();
        }

        public override Printer GetPrintProp(string propKey)
        {
            return this.DrawArea.GetPrintProp(propKey);
        }


        #endregion


        #region 명령창

        /// <summary>
        /// Undo and Redo act on the document's UndoHistory, echo the action, and end the current
        /// command so no entity is left set.
        /// </summary>
        public override bool Undo()
        {
            this.DrawArea.VdfDocument.UndoHistory.Undo();

            CommandHeadWrite(this.cmdLine.Text.Trim(), "UNDO");
            this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
            this.Manager.cadCmdMgr.CurrentCommand = String.Empty;
            CurrentEntity = null;

            return true;
        }

        public override bool Redo()
        {
            this.DrawArea.VdfDocument.UndoHistory.Redo();

            CommandHeadWrite(this.cmdLine.Text.Trim(), "REDO");
            this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
            this.Manager.cadCmdMgr.CurrentCommand = String.Empty;
            CurrentEntity = null;


            return true;
        }

        public override void OnClipCut()
        {
            RunObject("CUTCLIP");
        }

        /// <summary>
        /// With the echo pane focused, its selected text goes to the clipboard; otherwise COPYCLIP
        /// runs.
        /// </summary>
        public override void OnClipCopy()
        {
            if (cmdEdit.Focused)
            {
                string sClip = cmdEdit.SelectedText;
                Clipboard.SetDataObject(sClip);
            }
            else
            {
                RunObject("COPYCLIP");
            }
        }

        public override void OnCadSelectAll()
        {
            RunObject("AI_SELALL");
        }

        /// <summary>
        /// With the command line focused and text on the clipboard, the trimmed text replaces the
        /// line; otherwise PASTECLIP runs.
        /// </summary>
        public override void OnClipPaste()
        {
            IDataObject iData = Clipboard.GetDataObject();

            if (cmdLine.Focused)
            {
                if (iData.GetDataPresent(DataFormats.Text))
                {
                    string Source = ((string)iData.GetData(DataFormats.Text)).Trim();
                    cmdLine.Text = Source;
                }
                else
                {
                    RunObject("PASTECLIP");
                }
            }
            else
            {
                RunObject("PASTECLIP");
            }

        }

        public override void OnEditFind()
        {
            RunObject("FIND");
        }

        public override void OnZoom()
        {
            RunObject("ZOOM", 0);
        }

        /// <summary>
        /// WINDOW and CENTER zoom directly by 1.5 and 0.75 with no undo item. Other options run the
        /// Zoom entity with option numbers (EXTENTS 1, LAST 2, EXTENDS 3, IN 4, OUT 5, else 0),
        /// recorded like RunObject.
        /// </summary>
        public override void OnZoom(VIEWSELECTOPTION zoom)
        {
            if (!CancelOfRun("ZOOM", zoom)) return;
            if (zoom == VIEWSELECTOPTION.WINDOW)
            {
                DrawArea.ZoomIn(1.5);
                return;
            }
            if (zoom == VIEWSELECTOPTION.CENTER)
            {
                DrawArea.ZoomOut(0.75);
                return;
            }
            int option = 0;
			this.Manager.cadCmdMgr.CurrentCommand = "ZOOM";
			DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");
			CurrentEntity = this.GetCurrentEntity("ZOOM");
			switch (zoom)
			{
				case VIEWSELECTOPTION.EXTENTS: option = 1; break;
				case VIEWSELECTOPTION.LAST: option = 2; break;
				case VIEWSELECTOPTION.EXTENDS: option = 3; break;
				case VIEWSELECTOPTION.IN: option = 4; break;
				case VIEWSELECTOPTION.OUT: option = 5; break;
				default: option = 0; break;
			}

			CurrentEntity.Run(option, cmdLine.Text, 0.0, 0.0);
			this.AddUndoName("ZOOM");
			DrawArea.VirtualVdraw.CommandAction.Undo("END");
			this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
			this.Manager.cadCmdMgr.CurrentCommand = String.Empty;
			this.CurrentEntity = null;

			if (this.NextCommand != String.Empty)
			{
				this.OnCadCommand(new CadCmdEventArgs(this.NextCommand));
				this.NextCommand = string.Empty;
			}
			// After an EXTENDS zoom the pre-select toggle is reset to NONE.
			if (this._iViewManager.ViewSelectOption == VIEWSELECTOPTION.EXTENDS)
			{
				this._iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands("NONE");
			}
	    }

        /// <summary>
        /// true runs PAN and resets the pre-select toggle unless the view option is EXTENDS; false
        /// asks CancelOfRun with "CANCEL", which only cancels if that name is a known command.
        /// </summary>
        public override void OnPan(bool isRun)
        {
            if (isRun)
            {
                RunObject("PAN");
                if (this._iViewManager.ViewSelectOption != VIEWSELECTOPTION.EXTENDS)
                {
                    this._iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands("NONE");
                }
            }
            else
            {
                this.CancelOfRun("CANCEL");
            }
        }

        public override void OnSelectAll()
        {
            DrawArea.ViewSelectionAll();
        }

        public override void OnSelectLast()
        {
            DrawArea.ViewSelectionLast();
        }

        /// <summary>
        /// Redraw without an entity: echoed, run inside an undo group and recorded as one UndoItem,
        /// then any queued command dispatched.
        /// </summary>
        public override void OnRedraw()
        {
            String CmdName = "REDRAW";
            if (!CancelOfRun(CmdName)) return;

            this.Manager.cadCmdMgr.CurrentCommand = CmdName;
            DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");
            CommandHeadWrite(cmdLine.Text.Trim(), CmdName);
            DrawArea.Redraw();
            this.AddUndoName(CmdName);
            DrawArea.VirtualVdraw.CommandAction.Undo("END");
            this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
            this.Manager.cadCmdMgr.CurrentCommand = String.Empty;
            CurrentEntity = null;

            if (this.NextCommand != String.Empty)
            {
                this.OnCadCommand(new CadCmdEventArgs(this.NextCommand));
                this.NextCommand = string.Empty;
            }
        }

        /// <summary>
        /// Same sequence as OnRedraw, regenerating all figures and then dimensions.
        /// </summary>
        public override void OnRegen()
        {
            String CmdName = "REGEN";
            if (!CancelOfRun(CmdName)) return;

            this.Manager.cadCmdMgr.CurrentCommand = CmdName;
            DrawArea.VirtualVdraw.CommandAction.Undo("BEGIN");
            CommandHeadWrite(cmdLine.Text.Trim(), CmdName);

            cmdEdit.AppendText("\n" + TC._K("REGENDESCRIPTION"));

            DrawArea.RegenAll();
            DrawArea.RegenDimension();
            this.AddUndoName(CmdName);
            DrawArea.VirtualVdraw.CommandAction.Undo("END");
            this.Manager.cadCmdMgr.PreviusCommand = this.Manager.cadCmdMgr.CurrentCommand;
            this.Manager.cadCmdMgr.CurrentCommand = String.Empty;
            CurrentEntity = null;

            if (this.NextCommand != String.Empty)
            {
                this.OnCadCommand(new CadCmdEventArgs(this.NextCommand));
                this.NextCommand = string.Empty;
            }
        }

        /// <summary>
        /// The view commands pass fixed names to View3D on DrawArea's CommandAction.
        /// </summary>
        public override void OnRender()
        {
            DrawArea.CommandAction.View3D("render");
        }

        public override void OnShade()
        {
            DrawArea.CommandAction.View3D("shadeon");
        }

        public override void OnHide()
        {
            DrawArea.CommandAction.View3D("hide");
        }

        public override void OnWire()
        {
            DrawArea.CommandAction.View3D("wire");
        }

        public override void On3DDynamicView()
        {
            DrawArea.CommandAction.View3D("VROT");
        }

        public override void ViewTop()
        {
            DrawArea.ViewTop();
        }

        public override void ViewBottom()
        {
            DrawArea.ViewBottom();
        }

        public override void ViewLeft()
        {
            DrawArea.ViewLeft();
        }

        public override void ViewRight()
        {
            DrawArea.ViewRight();
        }

        public override void ViewFront()
        {
            DrawArea.ViewFront();
        }

        public override void ViewBack()
        {
            DrawArea.ViewBack();
        }

        public override void ViewIsoSW()
        {
            DrawArea.ViewIsoSW();
        }

        public override void ViewIsoSE()
        {
            DrawArea.ViewIsoSE();
        }

        public override void ViewIsoNE()
        {
            DrawArea.ViewIsoNE();
        }

        public override void ViewIsoNW()
        {
            DrawArea.ViewIsoNW();
        }

        /// <summary>
        /// Echoes the typed text as an unknown command and clears the line.
        /// </summary>
        public override void OnDsViewer()
        {
            cmdEdit.AppendText("\n" + TC._K("UNKNOWNCOMMAND") + " " + '"' + cmdLine.Text + '"');
            cmdLine.Text = "";
        }

        #endregion


        #region Insert
        private void OnInsertBlock()
        {
            RunObject("DDINSERT", "S");
        }

        private void OnInsertDwgLibrary()
        {
            RunObject("DWGLIB");
        }

        private void OnXattach()
        {
        }
        #endregion

        #region Format
        private void OnFormatDwgFormEdit()
        {
            RunObject("FORMEDIT");
        }

        private void OnFormatLayerManager()
        {
        }

        private void OnFormatDDColor()
        {
            RunObject("COLOR");
        }

        private void OnFormatLinetype()
        {
            RunObject("LINETYPE");
        }

        private void OnFormatLineweight()
        {
            RunObject("LWEIGHT");
        }


        private void OnFormatStyle()
        {
            RunObject("STYLE");
        }

        private void OnFormatDDim()
        {
            RunObject("DIMSTYLE", "S");
        }

        private void OnFormatLimits()
        {
            RunObject("LIMITS");
        }

        public override void OnFormatLayer()
        {
            RunObject("LAYER");
        }

        public override void OnFmtColorSelectOff()
        {
            RunObject("COLORSELECTOFF");
        }

        public override void OnFmtColorExceptOff()
        {
            RunObject("COLOREXCEPTOFF");
        }

        public override void OnFmtColorSelectOn()
        {
            RunObject("COLORSELECTON");
        }
        public override void OnFmtLayerFreeze()
        {
            RunObject("LAYERFREEZE");
        }
        public override void OnFmtLayerExceptFreeze()
        {
            RunObject("LAYERFREEZE");
        }

        public override void OnFmtLayerThaw()
        {
            RunObject("LAYERTHAW");
        }

        public override void OnFmtLayerLock()
        {
            RunObject("LAYERLOCK");
        }

        public override void OnFmtLayerUnlock()
        {
            RunObject("LAYERUNLOCK");
        }

        public override void OnFmtLayerMove()
        {
            RunObject("LAYERMOVE");
        }

        public override void OnFmtLayerCopy()
        {
            RunObject("LAYERCOPY");
        }

        public override void OnFmtColorMove()
        {
            RunObject("COLORMOVE");
        }

        public override void OnFmtColorCopy()
        {
            RunObject("COLORCOPY");
        }
        #endregion

        #region Draw
        private void OnDrawSlab(int category)
        {
            RunObject("SLAB", category);
        }

        private void OnDrawGuideMap(int category)
        {
            RunObject("GUIDEMAP", category);
        }

        private void OnDrawStair(int category)
        {
            RunObject("STAIR", category);
        }

        private void OnDrawSymbol(int category)
        {
            RunObject("SYMBOL", category);
        }

        #region DRAW (BASIC)
        private void OnDrawLine()
        {
            RunObject("LINE");
        }

        private void OnDrawCircle()
        {
            RunObject("CIRCLE");
        }

        private void OnDrawMultiLine()
        {
            RunObject("DLINE");
        }

        private void OnDrawPolyLine()
        {
            RunObject("PLINE");
        }

        private void OnDrawPolygon()
        {
            RunObject("POLYGON");
        }

        private void OnDrawRectangle()
        {
            RunObject("RECTANGLE");
        }

        private void OnDrawArc()
        {
            RunObject("ARC");
        }

        private void OnDrawEllipse()
        {
            RunObject("ELLIPSE");
        }

        private void OnDrawTextSingle()
        {
            RunObject("TEXT");
        }

        private void OnDrawTextMulti()
        {
            RunObject("MTEXT", "S");
        }

        private void OnDrawBHatch()
        {
            RunObject("BHATCH");
        }

        private void OnDrawBlock()
        {
            RunObject("BLOCK");
        }

        private void OnDrawPoint()
        {
            RunObject("POINT");
        }

        private void OnWBlock()
        {
            RunObject("WBLOCK");
        }

        private void OnDivide()
        {
            RunObject("DIVIDE");
        }
        //Circle
        private void OnDrawCircleCR()
        {
            RunObject("CIRCLE", 11);
        }
        private void OnDrawCircleCD()
        {
            RunObject("CIRCLE", 12);
        }

        private void OnDrawCircle2P()
        {
            RunObject("CIRCLE", 13);
        }

        private void OnDrawCircle3P()
        {
            RunObject("CIRCLE", 14);
        }
        //Ellipse
        private void OnDrawEllipseC()
        {
            RunObject("ELLIPSE", 11);
        }

        private void OnDrawEllipseAE()
        {
            RunObject("ELLIPSE", 12);
        }
        #endregion

        #region DRAW (EXTRA)
        private void OnToolOsnap()
        {
            RunObject("OSNAP");
        }

        private void OnDist()
        {
            RunObject("DIST");
        }

        private void OnArea()
        {
            RunObject("AREA");
        }

        private void OnRevCloud()
        {
            RunObject("REVCLOUD");
        }
        #endregion

        #region DRAW (DIMENSION)

        private void OnDimLinear()
        {
            RunObject("DIMLINEAR", "S");
        }

        private void OnDimAligned()
        {
            RunObject("DIMALIGNED", "S");
        }

        private void OnDimOrdinate()
        {

        }

        private void OnDimRadius()
        {
            RunObject("DIMRADIUS", "S");
        }

        private void OnDimDiameter()
        {
            RunObject("DIMDIAMETER", "S");
        }

        private void OnDimAngular()
        {
            RunObject("DIMANGULAR", "S");
        }

        private void OnDimBaseline()
        {
        }

        private void OnDimContinue()
        {
        }

        private void OnQleader()
        {
        }

        private void OnTolerance()
        {
        }



        private void OnDimCenter()
        {
        }

        private void OnDimOverride()
        {
        }

        private void OnDimUpdate()
        {
        }

        private void OnDimEdit()
        {
        }

        private void OnDimTedit()
        {
        }

        private void OnDimStyle()
        {
        }
        #endregion
        #endregion

        #region Modify
        #region Object
        private void OnModifyMemberPropties()
        {
            this.RunObject("PROPERTIES");
        }

        private void OnModifyProperties()
        {
            cmdEdit.AppendText("\n" + TC._K("UNKNOWNCOMMAND") + " " + '"' + cmdLine.Text + '"');
            cmdLine.Text = "";
        }

        private void OnModifyMatchProperties()
        {
            RunObject("MATCHPROP");
        }

        private void OnModifyObjectExternalReference()
        {
            cmdEdit.AppendText("\n" + TC._K("UNKNOWNCOMMAND") + " " + '"' + cmdLine.Text + '"');
            cmdLine.Text = "";
        }
        #endregion

        #region Complex Modify
        private void OnModifyErase()
        {
            RunObject("ERASE");
        }

        private void OnModifyCopy()
        {
            RunObject("COPY");
        }

        private void OnModifyMove()
        {
            RunObject("MOVE");
        }

        private void OnModifyRotate()
        {
            RunObject("ROTATE");
        }

        private void OnModifyMirror()
        {
            RunObject("MIRROR");
        }

        private void OnModifyScale()
        {
            RunObject("SCALE", "S");
        }

        private void OnModifyArray()
        {
            RunObject("ARRAY");
        }

        private void OnModifyStretch()
        {
            RunObject("STRETCH");
        }

        private void OnModifyLengthen()
        {
            cmdEdit.AppendText("\n" + TC._K("UNKNOWNCOMMAND") + " " + '"' + cmdLine.Text + '"');
            cmdLine.Text = "";
        }

        private void OnModifyTrim()
        {
            RunObject("TRIM");
        }

        private void OnModifyOffset()
        {
            RunObject("OFFSET");
        }

        private void OnModifyExtend()
        {
            RunObject("EXTEND");
        }

        private void OnModifyBreak()
        {
            RunObject("BREAK");
        }

        private void OnModify()
        {
            cmdEdit.AppendText("\n" + TC._K("UNKNOWNCOMMAND") + " " + '"' + cmdLine.Text + '"');
            cmdLine.Text = "";
        }

        private void OnModifyChamfer()
        {
            RunObject("CHAMFER");
        }

        private void OnModifyFillet()
        {
            RunObject("FILLET");
        }

        private void OnModifyExplode()
        {
            RunObject("EXPLODE");
        }

        private void OnModifyObjectText()
        {
            RunObject("DDEDIT", "S");
        }   

		private void OnModifyObjectText(double x, double y)
		{
			RunObject("DDEDIT", "S");
		}

        #endregion
        #endregion
        #endregion

        #region MouseEvent
        /// <summary>
        /// Echoes the toggle and sets the mode; without cmdEdit, before Load, nothing happens.
        /// OsnapKey is only echoed here. The other toggles are also recorded as undo items once
        /// DrawArea exists.
        /// </summary>
        public override void SetStatusBar(string statusBarName, bool isToggleOn)
        {
            if (cmdEdit == null) return;

            if (statusBarName == "SnapKey")
            {
                if (isToggleOn)
                {
                    cmdEdit.AppendText("\n" + TC._K("SNAPON"));
                }
                else if (!isToggleOn)
                {
                    cmdEdit.AppendText("\n" + TC._K("SNAPOFF"));
                }

                axVDPro2.ActiveDocument.SnapMode = isToggleOn;
            }
            else if (statusBarName == "GridKey")
            {
                if (isToggleOn)
                {
                    cmdEdit.AppendText("\n" + TC._K("GRIDON"));
                }
                else if (!isToggleOn)
                {
                    cmdEdit.AppendText("\n" + TC._K("GRIDOFF"));
                }

                axVDPro2.ActiveDocument.GridMode = isToggleOn;
                axVDPro2.Redraw();
            }
            else if (statusBarName == "OrthoKey")
            {
                if (isToggleOn)
                {
                    cmdEdit.AppendText("\n" + TC._K("ORTHOON"));
                }
                else if (!isToggleOn)
                {
                    cmdEdit.AppendText("\n" + TC._K("ORTHOOFF"));
                }
                axVDPro2.ActiveDocument.OrthoMode = isToggleOn;
            }
            else if (statusBarName == "OsnapKey")
            {
                if (isToggleOn)
                {
                    cmdEdit.AppendText("\n" + TC._K("ONSNAPON"));
                }
                else
                {
                    cmdEdit.AppendText("\n" + TC._K("ONSNAPOFF"));
                }
            }

            if (DrawArea != null && statusBarName != "OsnapKey")
            {
                FunctionKeyUndoInsert(statusBarName);
            }
        }

        /// <summary>
        /// osnap counts as on for any mode above 0.
        /// </summary>
        public override void GetStatusBarInfo(ref bool snap, ref bool grid, ref bool ortho, ref bool osnap)
        {
            snap = axVDPro2.ActiveDocument.SnapMode;
            grid = axVDPro2.ActiveDocument.GridMode;
            ortho = axVDPro2.ActiveDocument.OrthoMode;
            osnap = (axVDPro2.ActiveDocument.OsnapMode > 0 ? true : false);
        }

        /// <summary>
        /// Cancels any open loop; a missing control or CommandAction and any exception are ignored.
        /// </summary>
        public override void CancelVDrawCommand()
        {
            try
            {
                if (this.axVDPro2 == null || this.axVDPro2.CommandAction == null)
                {
                    return;
                }

                this.axVDPro2.CommandAction.Cancel();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Returns true, with a warning, when a command loop is open so the view is not closed
        /// mid-command; an exception returns false and lets the close go on.
        /// </summary>
        protected override bool IsClosingViewCancel()
        {
            try
            {
                if (this.axVDPro2 == null || this.axVDPro2.CommandAction == null || this.axVDPro2.CommandAction.OpenLoops <= 0)
                {
                    return false;
                }

                string message = string.Format(TC._K("CAD_CLOSING_CANCEL"), "DrawingShop", this.Text);
                MessageBoxEx.ShowWarning(message);

                return true;
            }
            catch (System.Exception)
            {
            }

            return false;
        }
        #endregion

        #region Event Process for Status Bar

        /// <summary>
        /// CAD에서 상태바를 사용하는가?
        /// </summary>
        /// <returns></returns>
        public override bool HasStatusBar()
        {
            return true;
        }

        #endregion

        #region USE OBJECT
        public override void SaveAsVDrawPro()
        {
            this.DrawArea.SaveAs();
        }

        public override void SaveVDrawPro()
        {
            this.DrawArea.Save();
        }
        #endregion

        #region Notify

        /// <summary>
        /// NOTIFYFORUSERINTERFACE cancels the command in every view but the selected one;
        /// _REMOVEDUIALL cancels and closes; USER copies the preferred background colour and
        /// redraws only when it differs.
        /// </summary>
        protected override void OnUpdateMD(object sender, UpdateMDEventArgs args)
        {
            base.OnUpdateMD(sender, args);
            switch (args._updateStatus)
            {
                case D_UIUPDATE.NOTIFYFORUSERINTERFACE:
                    if (!this._iViewManager.SelectedView.Equals(this))
                    {
                        this.CancelVDrawCommand();
                    }
                    break;

                case D_UIUPDATE._REMOVEDUIALL:
                    this.CancelVDrawCommand();
                    this.Close();
                    break;

                case D_UIUPDATE.USER:
                    if (this.axVDPro2.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex != ParaManager.Instance.PreferenceView.ColorIndex)
                    {
                        this.axVDPro2.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex = ParaManager.Instance.PreferenceView.ColorIndex;
                        this.axVDPro2.Redraw();
                    }
                    break;
                
            } 
        }

        #endregion

        #region CLONE

        
        /// <summary>
        /// While DWGLIB, GUIDEMAP, SLAB, SYMBOL or LIST runs with an entity, that entity draws the
        /// action preview; otherwise, during drag-and-drop placement, the placement rectangle is
        /// drawn. The cancel flag is left as it came.
        /// </summary>
        private void VdfDocument_OnActionDraw(object sender, object action, bool isHideMode, ref bool cancel)
        {
            if (this.Manager.cadCmdMgr.CurrentCommand != String.Empty && CurrentEntity != null)
            {
                if (this.Manager.cadCmdMgr.CurrentCommand.Equals("DWGLIB") ||
                    this.Manager.cadCmdMgr.CurrentCommand.Equals("GUIDEMAP") ||
                    this.Manager.cadCmdMgr.CurrentCommand.Equals("SLAB") ||
                    this.Manager.cadCmdMgr.CurrentCommand.Equals("SYMBOL") ||
                    this.Manager.cadCmdMgr.CurrentCommand.Equals("LIST") 
                    )
                {
                    CurrentEntity.NewCommandActionDraw(sender, action);
                }
            }
            else if (this.isDragDropMode == true)
            {
                this.DragDropCommandActionDraw(sender, action);
            }
        }

        /// <summary>
        /// The ActionManagerEx, the base action added in Load, is skipped. For other actions a box
        /// from the mouse location to that point plus the group's width and height is drawn: mouse
        /// (100, 50) with width 30 and height 20 gives (100, 50)-(130, 70).
        /// </summary>
        private void DragDropCommandActionDraw(object sender, object action)
        {
            if (action is BaseAction)
            {
                if (action is ActionManagerEx)
                {
                    return;
                }
                else
                {
                    BaseAction pBaseAction = action as BaseAction;

                    vdRect pRect = (vdRect)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_RECT);

                    double[] insertionPt = new double[3] { pBaseAction.MouseLocation.x, pBaseAction.MouseLocation.y, 0 };
                    pRect.InsertionPoint = insertionPt;

                    if (this.firstPnt != null)
                    {
                        double[] startPnt = (double[])pRect.InsertionPoint;
                        startPnt[0] = startPnt[0] - this.firstPnt[0];
                        startPnt[1] = startPnt[1] - this.firstPnt[1];
                        pRect.InsertionPoint = startPnt;
                    }

                    pRect.Width = this.width;
                    pRect.Height = this.height;
                    pRect.Update();

                    gPoint p1 = pBaseAction.MouseLocation;
                    gPoint p2 = new gPoint(pBaseAction.MouseLocation.x + this.width, pBaseAction.MouseLocation.y + this.height);
                    Box box = new Box(p1, p2);

                    pBaseAction.Render.DrawBoundBox(sender, box);
                }
            }
        }

        #endregion

        #endregion
    }
}
