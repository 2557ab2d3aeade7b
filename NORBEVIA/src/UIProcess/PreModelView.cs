/*
 * Hosts a drawing control in a form view and shows the model held in the "MGD_DB" database in 3D.
 * On Load it wraps the control in a DrawArea tool, turns shading on, draws the model and hooks the
 * mouse, key and double-click events. Change notifications from other views, undo, redo and regen
 * rebuild the drawing through Display3D. An axis change made in another view only sets
 * _isModifyAxis, and the axis symbol is redrawn when this view next becomes the selected view.
 * Most other members forward to DrawArea, which is only set once Load has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using VDrawI5;
using MiviTro.Geometry;
using MiviTro.Serialize;

namespace NORBEVIA.UIProcess
{
  public class PreModelView : AbstractDrawingView
  {
    /// <summary>
    /// Drawing tool built in Load around axVDPro1 and the view manager; drawing, zoom, view,
    /// selection and print calls go through it, and it stays null before Load.
    /// </summary>
    DrawLib.VCadDrawTool DrawArea;
    
    private System.Windows.Forms.Panel panel1;
    private AxVDrawLib5.AxVDraw axVDPro1;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;
    /// <summary>
    /// Set by AXIS_VECTOR_VIEW_MODIFIED_UI and cleared when this view next becomes the selected
    /// view, where the axis symbol is then redrawn once.
    /// </summary>
    private bool _isModifyAxis; //축 벡터 수정 후 d_axis reserve 필요

    /// <summary>
    /// Gives the base class the hosted control created in InitializeComponent.
    /// </summary>
    public override AxVDrawLib5.AxVDraw MiviTroObj
    {
      get
      {
        return axVDPro1;
      }
    }

    public PreModelView()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Routes CAD command events raised through the base class to OnCadDrawingViewCommand.
      CadCmdEvent += OnCadDrawingViewCommand;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Designer components are released only on an explicit dispose; the base call runs in both
      // cases.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Code Comment
    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    #endregion
    void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreModelView));
      this.panel1 = new System.Windows.Forms.Panel();
      this.axVDPro1 = new AxVDrawLib5.AxVDraw();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.axVDPro1)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.axVDPro1);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(1232, 997);
      this.panel1.TabIndex = 0;
      // 
      // axVDPro1
      // 
      this.axVDPro1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.axVDPro1.Enabled = true;
      this.axVDPro1.Location = new System.Drawing.Point(0, 0);
      this.axVDPro1.Name = "axVDPro1";
      this.axVDPro1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axVDPro1.OcxState")));
      this.axVDPro1.Size = new System.Drawing.Size(1232, 997);
      this.axVDPro1.TabIndex = 3;
      // 
      // PreModelView
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
      this.ClientSize = new System.Drawing.Size(1232, 997);
      this.Controls.Add(this.panel1);
      this.Name = "PreModelView";
      this.Text = "Model";
      this.ViewName = "Model";
      this.Load += new System.EventHandler(this.PreModelView_Load);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.axVDPro1)).EndInit();
      this.ResumeLayout(false);

    }

    #region Event Driven Method

    private void PreModelView_Load(object sender, EventArgs e)
    {

      // Built here rather than in the constructor, after InitializeComponent has finished
      // initialising the control.
      DrawArea = new DrawLib.VCadDrawTool(axVDPro1, _iViewManager);

      // Object snap starts off; SetStatusBar later switches it between 1 and 0.
      axVDPro1.ActiveDocument.OsnapMode = 0;

      // Shading is switched on before Display3D draws; if "MGD_DB" does not exist, Display3D draws
      // nothing and the view stays empty.
      DrawArea.shadeon();
      Display3D();

      // Cursor moves are forwarded to the view manager through MouseMoveEvent.
      DrawArea.VirtualVdraw.MouseMoveEvent += MouseMoveEvent;

      DrawArea.VirtualVdraw.KeyDownEvent += axVDPro2_KeyDownEvent;

      DrawArea.VirtualVdraw.DblClick  += axVDPro1_DblClick;

      // Background colour comes from the view preferences; the VIEW_COLOR_CHANGE_PRE case below
      // keeps it in step afterwards.
      axVDPro1.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex =
        ParaManager.Instance.PreferenceView.ColorIndex;
    }
    #endregion

    #region Override Method
    /// <summary>
    /// 데이터 변경 감지 루틴. 뷰는 다른 뷰들에 의해 데이터가 변경되었음을 통보받게 된다.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    protected override void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
    {
      base.OnUpdateMD(sender, args);
      switch (args._updateStatus)
      {
        case D_UIUPDATE.VIEW_COLOR_CHANGE_PRE:

          // The colour is written and the control redrawn only when it differs, so repeated
          // notifications with the same preference cause no redraw.
          if (axVDPro1.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex != 
            ParaManager.Instance.PreferenceView.ColorIndex)
          {
            axVDPro1.ActiveDocument.ActiveLayOut.BkColorEx.ColorIndex =
              ParaManager.Instance.PreferenceView.ColorIndex;
            axVDPro1.Redraw();
          }
          break;

        // The drawing is cleared and regenerated only if Load has already created DrawArea; the
        // view is then closed in either case.
        case D_UIUPDATE.NEW_MDBASE:
          if (DrawArea != null)
          {
            DrawArea.RemoveAll();
            DrawArea.RegenAll();
          }
          Close();
          break;

        // Only records the change; the axis redraw is deferred to SELECT_ACTIVE_VIEW_CHANGE.
        case D_UIUPDATE.AXIS_VECTOR_VIEW_MODIFIED_UI: 

          _isModifyAxis = true;
          break;

        case D_UIUPDATE.SELECT_ACTIVE_VIEW_CHANGE:
          // When another view becomes selected, any running drawing command here is cancelled and
          // the method returns before the flag is checked, so a pending axis redraw waits until
          // this view is selected.
          if (_iViewManager.SelectedView.Equals(this) == false)
          {
            CancelVDrawCommand();
            return;
          }
          if (_isModifyAxis == true)
          {
            _isModifyAxis = false;
            Display3D_AxisSymbol();
          }

          break;

        // Unlike the UI variant, this redraws the axis at once, but only when the model database
        // exists.
        case D_UIUPDATE.AXIS_VECTOR_MODIFIED:
          if (DBManager.Instance.DBExist("MGD_DB")) Display3D_AxisSymbol();
          break;
      }
    }

    /// <summary>
    /// Does nothing without "MGD_DB"; otherwise removes every figure, sets fill mode 1, switches to
    /// the south-west isometric view, draws the model, then zooms to extents and sets limits. Each
    /// call therefore also resets the viewpoint and zoom.
    /// </summary>
    public void Display3D()
    {
      bool isDB = DBManager.Instance.DBExist("MGD_DB");
      if (isDB)
      {
        DrawArea.RemoveAll();

        DrawArea.FillMode = 1;

        DrawArea.ViewIsoSW();

        NORBEVIA.Display.Draw3D.INST.Draw(DrawArea);

        DrawArea.ZoomExtents();
        DrawArea.SetLimits();
      }
    }

    /// <summary>
    /// Replaces only the figure named "K_AXIS" and redraws, leaving the rest of the model and the
    /// current view in place.
    /// </summary>
    public void Display3D_AxisSymbol()
    {
      DrawArea.RemoveFigure("K_AXIS");
      NORBEVIA.Display.Draw3D.INST.DrawAxis(DrawArea);
      DrawArea.Redraw();

    }

    /// <summary>
    /// 작업자에 의해 데이터가 수정되었음을 통보
    /// </summary>
    protected override void OnDataBaseModified()
    {
    }

    /// <summary>
    /// /// 다른 윈도우의 갱신 등으로 뷰 갱신요청
    /// </summary>
    protected override void OnUpdateViewByUser()
    {
    }

    protected override void OnUpdateViewActive()
    {
      // Only the selected view rebuilds, so inactive views are not redrawn on activation requests.
      if (_iViewManager.SelectedView.Equals(this))
      {
        Display3D();
      }
    }
    protected override void OnBeginTransaction()
    {
    }

    protected override void OnCommitTransaction()
    {
    }

    /// <summary>
    /// Undo and redo rebuild the whole model through Display3D, which also resets the view to
    /// south-west isometric.
    /// </summary>
    protected override void OnDataUndo()
    {
      Display3D();
    }

    protected override void OnDataRedo()
    {
      Display3D();
    }

    public void MouseMoveEvent(object sender, AxVDrawLib5._DVdrawEvents_MouseMoveEvent e)
    {
      // The cursor position is read from the control and cast to a double array before being
      // passed to the view manager on every move.
      double[] _3Dpos = (double[])DrawArea.VirtualVdraw.CursorPos;
      _iViewManager.SetMousePosition(_3Dpos);
    }

    public override bool HasStatusBar()
    {
      return true;
    }

    public override void SaveAsVDrawPro()
    {
      DrawArea.SaveAs();
    }

    public override void SaveVDrawPro()
    {
      DrawArea.Save();
    }

    /// <summary>
    /// Cad command process
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCadDrawingViewCommand(object sender, CadCmdEventArgs e)
    {
      // Command names are matched exactly, so case matters; names not listed are ignored.
      switch (e.Command)
      {
        case "LINE":
          OnDrawLine();
          break;

        case "PLINE":
          OnDrawPolyLine();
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

        case "ELLIPSE":
          OnDrawEllipse();
          break;
      }
    }

    private void OnDrawLine()
    {
    }

    private void OnDrawPolyLine()
    {
    }

    private void OnDrawRectangle()
    {
    }

    private void OnDrawArc()
    {
    }

    private void OnDrawCircle()
    {
    }

    private void OnDrawEllipse()
    {
    }

    public override void OnZoom(VIEWSELECTOPTION zoom)
    {
      // Zoom in passes 1.5 and zoom out 0.75 to the tool; options not listed are ignored.
      switch (zoom)
      {
        case VIEWSELECTOPTION.ZOOM_U:
          DrawArea.ZoomPrevious();
          break;

        case VIEWSELECTOPTION.ZOOM_IN:
          DrawArea.ZoomIn(1.5);
          break;

        case VIEWSELECTOPTION.ZOOM_OUT:
          DrawArea.ZoomOut(0.75);
          break;

        case VIEWSELECTOPTION.ZOOM_ALL:
          DrawArea.ZoomAll();
          break;

        case VIEWSELECTOPTION.ZOOM_EXT:
          DrawArea.ZoomExtents();
          break;
      }
    }

    public override void OnRedraw()
    {
      DrawArea.Redraw();
    }

    public override void OnRegen()
    {
      Display3D();
    }

    public override void OnPan( bool isRun ) 
    {
      // Panning starts only when isRun is true; afterwards, if the manager's select option is not
      // PAN, pre-selected toggle commands are reset to "NONE".
      if ( isRun )
      {
        DrawArea.Pan();

        if( _iViewManager.ViewSelectOption != VIEWSELECTOPTION.PAN )
        {
          _iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands("NONE");
        }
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
    /// Each of the four display modes sets fill mode 1 before passing its mode name to View3D.
    /// </summary>
    public override void OnRender()
    {
      DrawArea.FillMode = 1;
      DrawArea.CommandAction.View3D("render");
    }

    public override void OnShade()
    {
      DrawArea.FillMode = 1;
      DrawArea.CommandAction.View3D("shadeon");
    }

    public override void OnHide()
    {
      DrawArea.FillMode = 1;
      DrawArea.CommandAction.View3D("hide");
    }

    public override void OnWire()
    {
      DrawArea.FillMode = 1;
      DrawArea.CommandAction.View3D("wire");
    }

    public override void On3DDynamicView()
    {
      // Same follow-up as OnPan: the pre-select toggles are reset to "NONE" unless the select
      // option is PAN.
      DrawArea.View3DRot();

      if (_iViewManager.ViewSelectOption != VIEWSELECTOPTION.PAN)
      {
        _iViewManager.Manager.MenuMgr.SetTogglePreSelectCommands("NONE");
      }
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
    /// Set mouse
    /// </summary>
    /// <param name="mouseID"></param>
    public override void SetMouseIcon(short mouseID)
    {
      // The id is cast straight to the control's mouse enum without a range check.
      axVDPro1.MousePointer = (VdConstMouse)mouseID;
    }

    public override void CancelVDrawCommand()
    {
      // Both the control and its command action are checked for null, so this can be called before
      // Load.
      if ((axVDPro1 != null) && (axVDPro1.CommandAction != null))
      {
        axVDPro1.CommandAction.Cancel();
      }
    }

    /// <summary>
    /// set statusbar toggle key
    /// </summary>
    /// <param name="statusBarName"></param>
    /// <param name="isToggleOn"></param>
    public override void SetStatusBar(string statusBarName, bool isToggleOn)
    {
      // Names are matched exactly and each matched branch returns; unknown names change nothing.
      if (statusBarName == "SnapKey")
      {
        axVDPro1.ActiveDocument.SnapMode = isToggleOn;
        return;
      }

      if (statusBarName == "GridKey")
      {
        axVDPro1.ActiveDocument.GridMode = isToggleOn;
        return;
      }

      if (statusBarName == "OrthoKey")
      {
        axVDPro1.ActiveDocument.OrthoMode = isToggleOn;
        return;
      }

      if (statusBarName == "OsnapKey")
      {
        if (isToggleOn)
        {
          axVDPro1.ActiveDocument.OsnapMode = 1;
        }
        else
        {
          axVDPro1.ActiveDocument.OsnapMode = 0;
        }
        return;
      }
    }

    /// <summary>
    /// Statubar init
    /// </summary>
    /// <param name="snap"></param>
    /// <param name="grid"></param>
    /// <param name="ortho"></param>
    /// <param name="osnap"></param>
    public override void GetStatusBarInfo(ref bool snap, ref bool grid, ref bool ortho, ref bool osnap)
    {
      snap = axVDPro1.ActiveDocument.SnapMode;
      grid = axVDPro1.ActiveDocument.GridMode;
      ortho = axVDPro1.ActiveDocument.OrthoMode;
      // Any object snap value above 0 is reported as on, while SetStatusBar only writes 0 or 1.
      osnap = axVDPro1.ActiveDocument.OsnapMode > 0 ? true : false;
    }

    private void axVDPro2_KeyDownEvent(object sender, AxVDrawLib5._DVdrawEvents_KeyDownEvent e)
    {
      // The control's key code is turned into a WinForms key and handed to the main form; the cast
      // requires that form to be MainForm3.
      Keys key = (Keys)e.keyCode;
      KeyEventArgs ke = new KeyEventArgs(key);
      MainForm3 form_ = (MainForm3)Manager.Manager.MainForm;
      form_.IsFunctionKeyDown(ke);
    }
    /// <summary>
    /// View Window드래그로 object를 선택하여 Select
    /// </summary>
    public override void PickWindow(ref object lowLeft, ref object upRight, ref bool isPick)
    {
      object LL = null;
      object UR = null;

      // The second corner is taken relative to the first; if either GetPoint or GetCorner returns
      // null, lowLeft and upRight keep the values the caller passed in.
      object corner1 = DrawArea.VirtualVdraw.Utility.GetPoint();		//first corner
      if (corner1 != null)
      {
        object corner2 = DrawArea.VirtualVdraw.Utility.GetCorner(corner1);//second corner
        if (corner2 != null)
        {
          // Window Pick
          base.SelectWindowPick(corner1, corner2, ref LL, ref UR);

          lowLeft = LL;
          upRight = UR;
        }
      }
      // On every path isPick ends false and the printer region is set to 4, whether or not a
      // window was picked.
      isPick = false;
      ParaManager.Instance.CadDefaultStyle.printerRegion = 4;

    }


    #region 프린트
    /// <summary>
    /// The print members all forward to DrawArea and need Load to have created it.
    /// </summary>
    public override void OnPrintPreview(IntPtr Handle)
    {
      DrawArea.PrintPreview(Handle);
    }

    public override NORBEVIA.UIProcess.Base.Printer OnPrintSetting()
    {
      return DrawArea.PrintSetting();
    }

    public override void OnPrint()
    {
      DrawArea.Print();
    }

    public override void SetPrinter(NORBEVIA.UIProcess.Base.Printer prt)
    {
      DrawArea.SetPrinter(prt);
    }

    public override void SetPrintProp(string propKey, object propValue)
    {
      DrawArea.SetPrintProp(propKey, propValue);
    }

    public override NORBEVIA.UIProcess.Base.Printer GetPrinter()
    {
      return DrawArea.GetPrinter();
    }

    public override NORBEVIA.UIProcess.Base.Printer GetPrintProp(string propKey)
    {
      return DrawArea.GetPrintProp(propKey);
    }

    public override void DefaultPrinter()
    {
      DrawArea.SetPrinterDefault();
    }

    private void axVDPro1_DefaultDimTxt(object sender, AxVDrawLib5._DVdrawEvents_DefaultDimTxtEvent e)
    {
      vdDimstyle dimsty;
      string styleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
      // The active dimension style is looked up by name, and default dimension text is produced
      // only when its linear units are not scientific.
      dimsty = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(styleName);

      if (dimsty.DimLunit != VdConstLunits.lu_Scientific)
      {
        DrawArea.DefaultDimTxt(sender, e, dimsty);
      }

    }
    #endregion

    private void axVDPro1_DblClick(object sender, EventArgs e)
    {
    }

    #endregion
  }
}
