/*
 * Wraps a VectorDraw ActiveX control so the rest of the program can draw into, save and edit a CAD
 * document through one object. A constructor calls Initialize, which caches the active document
 * and its entity, block, selection and text-style collections, sets cursor sizes, code page and
 * resource DLL by UI language, and creates layer "0" and text style "0". Entities are tagged with
 * extended properties taken from two name lists that BeginGroup/EndGroup and
 * BeginXProp_MembKind/EndXProp_MembKind fill. Later removal, moving and uniqueness checks select
 * figures by those property names. Layer and block helpers each remember one previous state, so
 * that EndBlock and RestorePreviousLayerToActiveLayer can go back one step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;


using ComboBox = ImageComboBox.ImageComboBox;

namespace DrawLib
{
    public partial class VCadDrawTool
    {
        private const Int32 LOGPIXELSY = 90;
        /// <summary>
        /// Default pick-box size. VisibleCusor, SetDefaultCursor and SetPointCursor restore this
        /// value after the cursor was hidden.
        /// </summary>
        private short constPickSize = 6;
        /// <summary>
        /// Default crosshair size. SetSelectCursor sets the crosshair to 0 and keeps only the pick
        /// box.
        /// </summary>
        private short constCrossSize = 3000;
        private short constGripSize = 7;
        private double _drawingScale;
        private bool _bExpressComma = true;
        private bool _EnableProgressBar = true;
        /// <summary>
        /// Group names, held as strings made from ints. AddXProperties writes each one onto every
        /// new entity until EndGroup or ClearGroup removes it.
        /// </summary>
        private StringList memGroupName = new StringList();
        /// <summary>
        /// Property names, possibly long. AddXProperties splits each into chunks of at most 250
        /// characters before adding it to an entity.
        /// </summary>
        private StringList _xProp_membKind = new StringList();
        private NORBEVIA.UIProcess.Base.Printer print;

        protected VDrawI5.vdDocument document = null;
        protected VDrawI5.vdEntities entities = null;
        protected VDrawI5.vdBlocks blocks = null;
        protected VDrawI5.vdSelections selections = null;
        protected VDrawI5.vdTextstyles textStyles = null;
        /// <summary>
        /// Holds only one level of history. SetActiveLayer overwrites it on every call.
        /// </summary>
        private string PreviousLayerName;
        protected VDrawI5.vdBlock curBlock = null;
        /// <summary>
        /// Becomes Block between BeginBlock and EndBlock. EndBlock refuses to finish unless this is
        /// Block.
        /// </summary>
        private DrawingTargetType drawingTarget;
        /// <summary>
        /// Saved by BeginBlock and restored by EndBlock. A second BeginBlock before EndBlock
        /// overwrites it, so nesting restores only the inner saved value.
        /// </summary>
        private DrawingTargetType previousDrawingTarget;

        protected NORBEVIA.UIProcess.Base.IViewManager _viewManager;
        protected AxVDrawLib5.AxVDraw virtualVdraw = null;

        protected MiviTro.Professional.vdObjects.vdDocument _vdfDocument;

        string _previousActiveDimStyle = string.Empty;
        private ComboBox colorCombo;
        private VDrawI5.VdConstLineWeight activeLineWeight;

        short nFillMode;

        public NORBEVIA.UIProcess.Base.SelectObjectHandler SelectObjectEvent;

        private bool _selectableObject = true;
        private bool isObjectPick = true;
        private bool _keyDownZoomMode_E = true;
        private bool _keyDownZoomMode_A = true;
        private bool _keyDownZoomMode_W = true;

        private SelectionMode selectOption;
        private bool IsSelectedOption;
        private bool _mouseRbuttonCancel;
        private bool isGetPointStatus;
        private bool isEnd;
        private NORBEVIA.MathLib.HPointList pathList;
        private List<NORBEVIA.MathLib.HPoint> edgePoints;
        private int pathCount;
        private System.Windows.Forms.Keys _prevKeyCode;
        private Hashtable osnapList;
        public int oldOsnapMode;
        public int OsnapMode;
        private bool isApplyOsnap;
        private VDrawI5.VdConstLWDisplay oldLineWeightDisplay;
        private Hashtable polylineWithPenwidth;
        private bool isDefaultPrinter;
        private bool selectMode;
        private VDrawI5.vdFigure lastFigure;
        private bool isPreview;
        public VDrawI5.vdSelection currentDimSel;

        public NORBEVIA.UIProcess.Base.IViewManager MyViewManager
        {
            get { return _viewManager; }
        }
        public AxVDrawLib5.AxVDraw VirtualVdraw
        {
            get { return virtualVdraw; }
        }
        public VDrawI5.vdCommand CommandAction
        {
            get { return virtualVdraw.CommandAction; }
			set { virtualVdraw.CommandAction = value; }
        }
        public MiviTro.Professional.vdObjects.vdDocument VdfDocument
        {
            get { return _vdfDocument; }
            set { _vdfDocument = value; }
        }
        /// <summary>
        /// Reports visible when either the pick box or the crosshair is nonzero. Setting false
        /// zeroes both sizes, and setting true restores both defaults.
        /// </summary>
        public bool VisibleCusor
        {
            get
            {
                if (virtualVdraw.PickSize > 0 || virtualVdraw.CrossSize > 0)
                    return true;
                return false;
            }
            set
            {
                if (value)
                {
                    virtualVdraw.PickSize = constPickSize;
                    virtualVdraw.CrossSize = constCrossSize;
                    return;
                }
                virtualVdraw.PickSize = 0;
                virtualVdraw.CrossSize = 0;
            }
        }
        public ComboBox ColorCombo
        {
            get { return colorCombo; }
            set { colorCombo = value; }
        }
        private NORBEVIA.UIProcess.Base.IntList _selectedMemberKeys = null;
        private object _sendingObjects = null;
        private System.Windows.Forms.Control _bindingCtrl;
        /// <summary>
        /// Only hooks KeyDown and leaves _viewManager null, so the progress-bar handler, which
        /// checks for null, does nothing with this instance.
        /// </summary>
        public VCadDrawTool(AxVDrawLib5.AxVDraw vDraw)
        {
            Initialize(vDraw);
            virtualVdraw.KeyDownEvent += new AxVDrawLib5._DVdrawEvents_KeyDownEventHandler(virtualVdraw_KeyDownEvent);
        }
        /// <summary>
        /// Also turns off zoom-on-resize and the status bar, hooks mouse-down, key-down and
        /// job-end, and creates the printer helper once.
        /// </summary>
        public VCadDrawTool(AxVDrawLib5.AxVDraw vDraw, NORBEVIA.UIProcess.Base.IViewManager viewMgr)
        {
            Initialize(vDraw);
            _viewManager = viewMgr;
            virtualVdraw.Actions.DisableZoomOnResize = true;
            virtualVdraw.StatusBar = false;
            virtualVdraw.MouseDownEvent += new AxVDrawLib5._DVdrawEvents_MouseDownEventHandler(virtualVdraw_MouseDownEvent);
            virtualVdraw.KeyDownEvent += new AxVDrawLib5._DVdrawEvents_KeyDownEventHandler(virtualVdraw_KeyDownEvent);
            virtualVdraw.JobEnd += new AxVDrawLib5._DVdrawEvents_JobEndEventHandler(virtualVdraw_JobEndEvent);

            if (print == null) print = new NORBEVIA.UIProcess.Base.Printer();
        }
        public void Initialize(AxVDrawLib5.AxVDraw vDraw)
        {
            Initialize(vDraw, true);
        }

        /// <summary>
        /// AssignProperties must run before AddLayer and AddTextStyle, because those use the cached
        /// document. Layer "0" is created here so that GetLayer always has its fallback.
        /// </summary>
        public void Initialize(AxVDrawLib5.AxVDraw vDraw, bool isEventIncluded)
        {
            _selectedMemberKeys = new NORBEVIA.UIProcess.Base.IntList();
            // Both fields refer to the same IntList instance, so a change made through either one
            // is seen through the other.
            _sendingObjects = _selectedMemberKeys;
            this._selectableObject = true;
            this.virtualVdraw = vDraw;
            // An `as` cast. If the wrapper is not that document type the field becomes null, and
            // the next line throws NullReferenceException.
            this._vdfDocument = vDraw.ActiveDocument.WrapperObject as MiviTro.Professional.vdObjects.vdDocument;
            this._vdfDocument.GlobalRenderProperties.SelectingWindowColor = Color.Transparent;
            this._vdfDocument.GlobalRenderProperties.SelectingCrossColor = Color.Transparent;

            AssignProperties();

            this.virtualVdraw.EnableProgressBar = true;
            this.virtualVdraw.Actions.DisableOsnapDialog = true;
            this.virtualVdraw.FreezeDrawEvents(1);
            this.virtualVdraw.PickSize = constPickSize;
            this.virtualVdraw.CurveResolution = 2000;
            this.virtualVdraw.CrossSize = constCrossSize;
            this.virtualVdraw.GripSize = constGripSize;
            this._vdfDocument.RenderMode = MiviTro.Render.vdRender.Mode.Wire2d;

            // The code page defaults to 1252 and is overridden for Japanese, Korean and the two
            // Chinese UI languages. The en-US branch keeps the default.
            this.virtualVdraw.DwgCodePage = "ansi_1252";
            if (NORBEVIA.Resource.TC.CurrentLanguage == "ja-JP") this.virtualVdraw.DwgCodePage = "ansi_932";
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "ko-KR") this.virtualVdraw.DwgCodePage = "ansi_949";
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "zh-CN") this.virtualVdraw.DwgCodePage = "ansi_936";
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "zh-TW") this.virtualVdraw.DwgCodePage = "ansi_950";
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "en-US") this.virtualVdraw.DwgCodePage = "ansi_1252"; 

            System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(System.Windows.Forms.Application.StartupPath);
            // The resource DLL is looked for in ExternalAssemblies, next to the startup folder.
            // Simplified and traditional Chinese share the _tw resource, and any unlisted language
            // falls back to _en.
            string path = dir.FullName + @"\..\ExternalAssemblies\";
            string pathRes = path + "VDrawRes_en.dll";
            if (NORBEVIA.Resource.TC.CurrentLanguage == "ja-JP") pathRes = path + "VDrawRes_jp.dll";
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "ko-KR") pathRes = path + "VDrawRes_kr.dll";
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "en-US") pathRes = path + "VDrawRes_en.dll";
            else if (NORBEVIA.Resource.TC.CurrentLanguage == "zh-CN" || NORBEVIA.Resource.TC.CurrentLanguage == "zh-TW") pathRes = path + "VDrawRes_tw.dll";

            this.virtualVdraw.VdrawRes = pathRes;

            // AddLayer also makes "0" the active layer, so drawing starts there.
            this.AddLayer("0", (short)0, (short)7);
            this.AddTextStyle("0", "新細明體", 150.0);
            this.virtualVdraw.ActiveDocument.ActiveTextStyle = "0";


            this.DefineDimArrowType();

            this.activeLineWeight = (VDrawI5.VdConstLineWeight)(-1);


            SetLineTypeScale(1000.0);
        }
        /// <summary>
        /// Forwards the control's progress percentage to the view manager's status bar. It is
        /// skipped when no view manager was given or SetEnableProgressBar(false) was called.
        /// </summary>
        private void vDraw_ProgressBarPercent(object sender, AxVDrawLib5._DVdrawEvents_ProgressBarPercentEvent e)
        {
            if (_viewManager != null && this._EnableProgressBar)
            {
                _viewManager.Manager.SetStatusBarProgress((int)e.percent);
            }

        }
        /// <summary>
        /// Re-reads the collections from the control's current active document. Call it again after
        /// the control switches documents, otherwise the cached fields still point to the old one.
        /// </summary>
        public void AssignProperties()
        {
            this.document = virtualVdraw.ActiveDocument;
            this.entities = virtualVdraw.ActiveDocument.ActiveLayOut.Entities;
            this.blocks = virtualVdraw.ActiveDocument.Blocks;
            this.selections = virtualVdraw.ActiveDocument.Selections;
            this.textStyles = virtualVdraw.ActiveDocument.TextStyles;
        }
        /// <summary>
        /// 진행사항을 보여주는 Progress bar의 출력 여부를 설정한다. 
        /// </summary>
        /// <param name="bEnableProgressBar"> 진행상항의 Prgress Bar 활성 여부</param>
        public void SetEnableProgressBar(bool bEnableProgressBar)
        {
            _EnableProgressBar = bEnableProgressBar;
        }

        public void SetSupportPath(string path)
        {
            document.SupportPath = path;
        }
        /// <summary>
        /// 정수 출력에 소수점 출력 여부를 설정한다. 
        /// </summary>
        /// <param name="bExpressComma"> 소수점 표현여부</param>
        public void SetExpressionCommaOption(bool bExpressComma)
        {
            _bExpressComma = bExpressComma;
        }
        /// <summary>
        /// Acts only when the paper source in the printer mode array equals 1. In that case it
        /// rewrites the page-size and source slots and assigns the array back, because the change
        /// takes effect only on assignment. Any other source leaves the printer mode untouched.
        /// </summary>
        public void SetPrinterDefault()
        {
            int[] printSetting = null;

            int nPagesize;
            int nPaperSource;


            printSetting = (int[])document.Printer.Mode;

            // Slots 4, 5 and 6 of the mode array are read as page size, paper source and copies.
            nPagesize = printSetting[4];
            nPaperSource = printSetting[5];
            int nCopies = printSetting[6];
            if (nPaperSource == 1)
            {
                nPagesize = 3; //비고 : 3 -> 11X17(Tabloid）
                printSetting[4] = nPagesize;

                printSetting[5] = 2;//비고 : 2 -> 종이 용지함(Lower)

                // The copies count keeps the configured value.
                printSetting[6] = nCopies;
                document.Printer.Mode = printSetting;
            }
        }
        public void RemoveAll()
        {
            entities.EraseAll();
        }
        /// <summary>
        /// 도면층을 포함한 모든 객체를 삭제
        /// 기초형상도는 도면층 삭제가 필요..이때만 사용한다..
        /// </summary>
        public void RemoveLayerAll()
        {
            // Layers are collected first and removed in a second loop. Removing inside the first
            // loop would shift the indexes being walked and skip layers.
            System.Collections.ArrayList layersArray = new System.Collections.ArrayList();
            for (int i = 0; i < this.document.Layers.Count; i++)
                if (!this.document.Layers[i].LayerName.Equals("0")) layersArray.Add(this.document.Layers[i]);

            for (int i = 0; i < layersArray.Count; i++)
                this.document.Layers.RemoveItem((VDrawI5.vdLayer)layersArray[i]);
        }

        /// <summary>
        /// Returns true whenever a selection object came back, even an empty one, unlike the params
        /// overload.
        /// </summary>
        public bool RemoveFigure(string xpropName)
        {
            bool isSucceed = false;

            VDrawI5.vdSelection pSelection = MakeSelection(xpropName);
            if (pSelection != null)
            {
                isSucceed = true;
                foreach (VDrawI5.vdFigure fig in pSelection)
                    if (fig != null) fig.Erase();
            }

            pSelection.RemoveAll();
            return isSucceed;
        }

        /// <summary>
        /// Returns true only if at least one figure was erased.
        /// </summary>
        public bool RemoveFigure(params string[] xpropNames)
        {
            bool isSucceed = false;
            VDrawI5.vdSelection pSelection = MakeSelection(xpropNames);
            if (pSelection != null && pSelection.Count > 0)
            {
                foreach (VDrawI5.vdFigure fig in pSelection)
                {
                    isSucceed = true;
                    fig.Erase();
                }
            }
            pSelection.RemoveAll();
            return isSucceed;
        }

        /// <summary>
        /// Erases figures that match removeXProp but have no property named exceptXProp. It returns
        /// true only if something was erased.
        /// </summary>
        public bool RemoveFigureExceptProp(string removeXProp, string exceptXProp)
        {
            bool isSucceed = false;
            VDrawI5.vdSelection pSelection = MakeSelection(removeXProp);
            if (pSelection != null && pSelection.Count > 0)
            {
                foreach (VDrawI5.vdFigure fig in pSelection)
                    if (fig != null && fig.XProperties.FindName(exceptXProp) == null)
                    {
                        isSucceed = true;
                        fig.Erase();
                    }
            }

            pSelection.RemoveAll();
            return isSucceed;

        }
        /// <summary>
        /// Builds a pure X/Y translation, with Z always 0. For example, from (10,20) to (15,5) the
        /// delta is (5,-15).
        /// </summary>
        public VDrawI5.vdmatrix GetTransMatrix(object fromPnt, object toPnt)
        {
            double[] p1 = GetObjectToPt(fromPnt);
            double[] p2 = GetObjectToPt(toPnt);

            double deltaX = p2[0] - p1[0];
            double deltaY = p2[1] - p1[1];

            VDrawI5.vdmatrix tMatrix;
            tMatrix = (VDrawI5.vdmatrix)
                (
                virtualVdraw.CreateInstance(
                        VDrawI5.VdConstObjectType.OBJ_MATRIX
                ));
            tMatrix.Translate(deltaX, deltaY, 0);
            return tMatrix;
        }
        /// <summary>
        /// Moves every figure tagged with any of the given names by the from-to vector. Update and
        /// Invalidate then make the move show on screen.
        /// </summary>
        public bool MoveFigures(object fromPnt, object toPnt, params string[] xpropNames)
        {
            bool isSucceed = false;

            VDrawI5.vdSelection pSelection = MakeSelection(xpropNames);

            if (pSelection != null)
            {
                pSelection.Transformby(GetTransMatrix(fromPnt, toPnt));
                pSelection.Update();
                pSelection.Invalidate();
                isSucceed = true;
            }

            pSelection.RemoveAll();
            return isSucceed;
        }


        #region Cursor Setting
        public short ConstPickSize
        {
            get
            {
                return constPickSize;
            }
        }
        public short ConstCrossSize
        {
            get
            {
                return constCrossSize;
            }
        }
        public void SetDefaultCursor()
        {

            SetCursor(constPickSize, constCrossSize, true);
        }
        public void SetDefaultCursorNotRefresh()
        {
            SetCursor(constPickSize, constCrossSize, false);
        }
        public void SetPointCursor()
        {

            SetCursor(constPickSize, constCrossSize, true);
        }
        public void SetPointCursorNotRefresh()
        {
            SetCursor(constPickSize, constCrossSize, false);
        }
        /// <summary>
        /// Crosshair 0 leaves only the pick box, for picking objects.
        /// </summary>
        public void SetSelectCursor()
        {

            SetCursor(constPickSize, 0, true);
        }
        public void SetSelectCursorNotRefresh()
        {
            SetCursor(constPickSize, 0, false);
        }
        public void SetNullCursor()
        {

            SetCursor(0, 0, true);
        }
        /// <summary>
        /// Assigns only the sizes that differ from the current ones. The control is refreshed only
        /// when isRefresh is true and at least one size actually changed, which avoids needless
        /// repaints.
        /// </summary>
        public void SetCursor(short pickSize, short crossSize, bool isRefresh)
        {
            bool bUpdateUI = false;
            if (this.virtualVdraw.PickSize != pickSize)
            {
                this.virtualVdraw.PickSize = pickSize;
                bUpdateUI = true;
            }
            if (this.virtualVdraw.CrossSize != crossSize)
            {
                this.virtualVdraw.CrossSize = crossSize;
                bUpdateUI = true;
            }

            if (isRefresh)
                if (bUpdateUI)
                    this.virtualVdraw.Refresh();

        }
        #endregion

        public bool New()
        {
            return this.virtualVdraw.ActiveDocument.New();
        }

        public bool Open(string FileName)
        {
            return this.virtualVdraw.ActiveDocument.Open(FileName, 0, 0);
        }

        /// <summary>
        /// Zooms only when ViewRatio is positive. The result of Open is returned either way.
        /// </summary>
        public bool Open(string FileName, double ViewRatio)
        {
            bool ret = this.virtualVdraw.ActiveDocument.Open(FileName, 0, 0);
            if (ViewRatio > 0)
            {
                this.ZoomExtentsJustify(ViewRatio);
            }
            return ret;
        }

        public void Save()
        {
            this.virtualVdraw.ActiveDocument.Save();
            Redraw();
        }
        public void SaveAs()
        {
            // The filter order sets FilterIndex, which the switch below maps: 1–3 are DWG, 4–6 are
            // DXF, and 7 onward are the raster and metafile formats.
            SaveFileDialogEx2 saveDlg = new SaveFileDialogEx2();
            string strFilter = "";
            strFilter += "DWG 2004 (*.dwg)|*.dwg|";
            strFilter += "DWG 2000 (*.dwg)|*.dwg|";
            strFilter += "DWG 14 (*.dwg)|*.dwg|";
            strFilter += "DXF 2004 (*.dxf)|*.dxf|";
            strFilter += "DXF 2000 (*.dxf)|*.dxf|";
            strFilter += "DXF 14 (*.dxf)|*.dxf|";
            strFilter += "WMF (*.wmf)|*.wmf|";
            strFilter += "EMF (*.emf)|*.emf|";
            strFilter += "BMP (*.bmp)|*.bmp|";
            strFilter += "GIF (*.gif)|*.gif|";
            strFilter += "JPG (*.jpg)|*.jpg|";
            strFilter += "TIF (*.tif)|*.tif|";
            strFilter += "PNG (*.png)|*.png|";
            strFilter += "TGA (*.tga)|*.tga|";
            strFilter += "|";
            strFilter += "º∏±‚ 8 º∏±‚ 7 º∏±‚ 6 ∏∂®œß 8 ∏∂®œß 7 ∏∂®œß 6 ∏◊ ±◊∏˚ π“∑Ø";
            saveDlg.Filter = strFilter;
            // The dialog starts with the selected view's title as the file name, read through the
            // view manager.
            saveDlg.FileName = _viewManager.Manager.ViewMgr.SelectedView.Text;
            if (saveDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveDlg.FileName;
                // For indices 1–6 the switch below sets the version. Any later index keeps what
                // GetFileVersion returned, which is VdCaddefault for those.
                VDrawI5.VdConstFileVer fileVer = GetFileVersion(saveDlg.FilterIndex);
                switch (saveDlg.FilterIndex)
                {
                    case 1:
                    case 4:
                        fileVer = VDrawI5.VdConstFileVer.VdCadVer2004;
                        break;
                    case 2:
                    case 5:
                        fileVer = VDrawI5.VdConstFileVer.VdCadVer2000;
                        break;
                    case 3:
                    case 6:
                        fileVer = VDrawI5.VdConstFileVer.VdCadVer14;
                        break;
                }
                this.virtualVdraw.ActiveDocument.SaveAs(fileName, fileVer);
            }
        }
        /// <summary>
        /// Maps a save-dialog filter index to a file version, returning VdCaddefault for indices
        /// outside 1–6.
        /// </summary>
        VDrawI5.VdConstFileVer GetFileVersion(int filterIndex)
        {

            VDrawI5.VdConstFileVer fileVer = VDrawI5.VdConstFileVer.VdCaddefault;
            switch (filterIndex)
            {
                case 1:
                case 4:
                    fileVer = VDrawI5.VdConstFileVer.VdCadVer2000;
                    break;
                case 2:
                case 5:
                    fileVer = VDrawI5.VdConstFileVer.VdCadVer2000;
                    break;
                case 3:
                case 6:
                    fileVer = VDrawI5.VdConstFileVer.VdCadVer14;
                    break;
            }
            return fileVer;
        }

        /// <summary>
        /// Keeps only the characters that match RegexAlphabetAndNumber one at a time, in their
        /// original order. An empty input gives an empty result.
        /// </summary>
        public string ConvertToValidData(string xpropName)
        {
            StringBuilder stb = new StringBuilder();
            for (int i = 0; i < xpropName.Length; i++)
            {
                if (NORBEVIA.MathLib.Constants.RegexAlphabetAndNumber.IsMatch(xpropName[i].ToString()))
                {
                    stb.Append(xpropName[i]);
                }
            }
            return stb.ToString();
        }

        /// <summary>
        /// Always saves in the R14 format, then redraws.
        /// </summary>
        public void SaveAs(string savedFileName)
        {
            this.virtualVdraw.ActiveDocument.SaveAs(savedFileName, VDrawI5.VdConstFileVer.VdCadVer14);
            Redraw();
        }
        public void SaveAs(string savedFileName, VDrawI5.VdConstFileVer CADVer)
        {
            // Any exception from SaveAs is discarded, and the view is still redrawn afterwards.
            try
            {
                this.virtualVdraw.ActiveDocument.SaveAs(savedFileName, CADVer);
            }
            catch
            {
            }

            Redraw();
        }



        /// <summary>
        /// Limits the control's open dialog to DWG and DXF.
        /// </summary>
        public void virtualVdraw_GetOpenFileFilterFormat(object sender, AxVDrawLib5._DVdrawEvents_GetOpenFileFilterFormatEvent e)
        {
            e.fileFilterFormats = "";
            e.fileFilterFormats = "DWG(dwg)|*.dwg|" + "DXF(dxf)|*.dxf||";
        }

        public void virtualVdraw_GetSaveFileFilterFormat(object sender, AxVDrawLib5._DVdrawEvents_GetSaveFileFilterFormatEvent e)
        {
            string strFilter = "";
            strFilter += "DWG 2004 (*.dwg)|*.dwg|";
            strFilter += "DWG 2000 (*.dwg)|*.dwg|";
            strFilter += "DWG 14 (*.dwg)|*.dwg|";
            strFilter += "DXF 2004 (*.dxf)|*.dxf|";
            strFilter += "DXF 2000 (*.dxf)|*.dxf|";
            strFilter += "DXF 14 (*.dxf)|*.dxf|";
            strFilter += "WMF (*.wmf)|*.wmf|";
            strFilter += "EMF (*.emf)|*.emf|";
            strFilter += "BMP (*.bmp)|*.bmp|";
            strFilter += "GIF (*.gif)|*.gif|";
            strFilter += "JPG (*.jpg)|*.jpg|";
            strFilter += "TIF (*.tif)|*.tif|";
            strFilter += "PNG (*.png)|*.png|";
            strFilter += "TGA (*.tga)|*.tga|";
            strFilter += "|";
            strFilter += "º∏±‚ 8 º∏±‚ 7 º∏±‚ 6 ∏∂®œß 8 ∏∂®œß 7 ∏∂®œß 6 ∏◊ ±◊∏˚ π“∑Ø";
            e.fileFilterFormats = strFilter;
        }

        /// <summary>
        /// Runs an external converter to open a file the control cannot read. The converter path
        /// comes from the user value "DrawingConvertAppPath", with "vdconv.exe" as the default.
        /// e.success reports whether the shell execute succeeded.
        /// </summary>
        public void virtualVdraw_NeedFileConvert(object sender, AxVDrawLib5._DVdrawEvents_NeedFileConvertEvent e)
        {
            string parameterString;
            string fileName = e.fileToOpen;
            string isOpen;
            long actions;
            string exeName;
            // Takes the last four characters as the extension. A file name shorter than four
            // characters throws ArgumentOutOfRangeException here.
            string extension = fileName.Substring(fileName.Length - 4, 4);
            bool _isClassic = (extension.ToUpper() == ".VDF");
            isOpen = e.isOpen.ToString();
            e.success = false;
            actions = virtualVdraw.ActionValidates;

            // Each flag is added only when its bit is not already set. This works like a bitwise
            // OR and keeps the addition from carrying into other bits.
            if ((actions & 4194304L) != 4194304L)
                actions = actions + 4194304L;
            if ((actions & 8388608L) != 8388608L)
                actions = actions + 8388608L;

            // Every argument is wrapped in double quotes so that paths with spaces stay a single
            // argument.
            parameterString = @"""" + isOpen + @"""" + " " +
                              @"""" + fileName + @"""" + " " +
                              @"""" + e.documentObject.FileProperties.ToString() + @"""" + " " +
                              @"""" + "1024" + @"""" + " " +
                              @"""" + "768" + @"""" + " " +
                              @"""" + actions.ToString() + @"""" + " " +
                              @"""" + "0" + @"""" + " " +
                              @"""" + "0" + @"""" + " " +
                              @"""" + "1" + @"""";

            exeName = virtualVdraw.GetUserValue("DrawingConvertAppPath", "vdconv.exe");

            e.success = virtualVdraw.VdShellExecute("", exeName, parameterString, 0);
        }

        /// <summary>
        /// Only sets bvalid to true, for lowercase .dwg, .dxf or .dgn. It never sets false, and the
        /// comparison is case-sensitive.
        /// </summary>
        private void virtualVdraw_IsValidOpenFormat(object sender, AxVDrawLib5._DVdrawEvents_IsValidOpenFormatEvent e)
        {
            if (e.fileExtension == ".dwg" ||
                e.fileExtension == ".dxf" ||
                e.fileExtension == ".dgn")
                e.bvalid = true;
        }

        /// <summary>
        /// The int is stored as its decimal string. Adding a name that is already present has no
        /// effect, so it is written only once per entity.
        /// </summary>
        public void BeginGroup(int XPropName)
        {
            string xPropName = string.Format("{0}", XPropName);
            if (memGroupName.Contains(xPropName) == false)
                memGroupName.Add(xPropName);
        }

        public void EndGroup(int XPropName)
        {
            string xPropName = string.Format("{0}", XPropName);
            if (memGroupName.Contains(xPropName))
                memGroupName.Remove(xPropName);
        }
        /// <summary>
        /// Same effect as ClearGroup: drops every active group name.
        /// </summary>
        public void EndGroup()
        {
            memGroupName.RemoveAll();
        }
        public void ClearGroup()
        {
            memGroupName.RemoveAll();
        }

        public void BeginXProp_MembKind(string XPropName)
        {
            if (_xProp_membKind.Contains(XPropName) == false)
                _xProp_membKind.Add(XPropName);
        }

        public void EndXProp_MembKind(string XPropName)
        {
            if (_xProp_membKind.Contains(XPropName))
                _xProp_membKind.Remove(XPropName);
        }
        public void EndXProp_MembKind()
        {
            _xProp_membKind.RemoveAll();
        }
        public void ClearXProp_MembKind()
        {
            _xProp_membKind.RemoveAll();
        }

        public void AddXProperties(VDrawI5.vdXProperties xProp)
        {
            AddXProperties(xProp, null);
        }
        /// <summary>
        /// For each stored property name, each chunk from GetXPropertyNames becomes a separate
        /// property with an empty string. Each group name then becomes a property whose value is
        /// Value, or an empty string when Value is null.
        /// </summary>
        public void AddXProperties(VDrawI5.vdXProperties xProp, object Value)
        {
            for (int i = 0; i < _xProp_membKind.Count; i++)
            {
                StringList xpropNames = GetXPropertyNames(_xProp_membKind[i]);
                for (int j = 0; j < xpropNames.Count; j++)
                {
                    xProp.AddXProperty(xpropNames[j], VDrawI5.VdConstXPropType.XD_STRING, "");
                }
            }

            for (int i = 0; i < memGroupName.Count; i++)
            {
                if (Value == null)
                    xProp.AddXProperty(memGroupName[i], VDrawI5.VdConstXPropType.XD_STRING, "");
                else
                    xProp.AddXProperty(memGroupName[i], VDrawI5.VdConstXPropType.XD_STRING, Value); 
            }
        }

        /// <summary>
        /// After converting the name, keeps adding a "0" until no figure carries that property
        /// name. The "0" goes before the first "!" if there is one, otherwise at the end. For
        /// example, "A!B" becomes "A0!B", then "A00!B".
        /// </summary>
        public void GetUniqueXPropName(ref string xpropName)
        {
            xpropName = VirtualVdraw.Utility.ConvertString(xpropName);

            for (VDrawI5.vdSelection pSel = MakeSelection(xpropName);
                (pSel != null && pSel.Count != 0);
                pSel = MakeSelection(xpropName))
            {

                int indexFind = xpropName.IndexOf("!");
                if (indexFind >= 0)
                {
                    xpropName = xpropName.Insert(indexFind, "0");
                }
                else
                {
                    xpropName = xpropName + "0";
                }

            }
		}

        /// <summary>
        /// Names shorter than 255 characters are returned as they are. Longer names are cut into
        /// 250-character chunks, and every chunk but the last gets "~~" appended. For example, a
        /// 600-character name becomes chunks of 250, 250 and 100, with the first two marked.
        /// </summary>
        public StringList GetXPropertyNames(string xpropName)
        {

            StringList names = new StringList();
            if (xpropName.Length < 255)
            {
                names.Add(xpropName);
            }
            else
            {
                for (int i = 0; i * 250 < xpropName.Length; i++)
                {
                    int length = Math.Min(xpropName.Length - i * 250, 250);
                    names.Add(xpropName.Substring(i * 250, length));
                }
                for (int i = 0; i < names.Count; i++)
                {
                    if (i < names.Count - 1)
                        names[i] = names[i] + "~~";
                }

            }
            return names;
        }

        /// <summary>
        /// Reverses the chunking. A name containing "~~" loses its last two characters, and the
        /// following entries are joined on until an entry without "~~" is reached. The outer index
        /// advances past the joined entries, so each chunk is consumed only once.
        /// </summary>
        public StringList GetXPropertyNames(VDrawI5.vdXProperties vdXProps)
        {
            StringList names = new StringList();
            for (int i = 0; i < vdXProps.Count; i++)
            {
                if (vdXProps[i] == null || vdXProps[i].Name == string.Empty)
                    continue;

                string finalName = vdXProps[i].Name;
                if (finalName.LastIndexOf("~~") >= 0)
                {
                    finalName = finalName.Substring(0, finalName.Length - 2);
                    while (vdXProps[i].Name.LastIndexOf("~~") >= 0)
                    {
                        // The pre-increment moves the shared loop index, so the outer for loop
                        // resumes after the last joined chunk.
                        string name = vdXProps[++i].Name;
                        if (name.LastIndexOf("~~") >= 0)
                            finalName = finalName + name.Substring(0, name.Length - 2);
                        else
                            finalName = finalName + name;
                    }
                }

                names.Add(finalName);
            }
            return names;
        }
        public StringList GetXPropertyNames(VDrawI5.vdFigure figure)
        {
            return GetXPropertyNames(figure.XProperties);
        }

        /// <summary>
        /// The name is uppercased, so "wall" and "WALL" are the same layer. An existing layer keeps
        /// its own pen, color and weight, and only a newly created one gets the given values. The
        /// layer becomes active either way.
        /// </summary>
        public VDrawI5.vdLayer AddLayer(string LayerName, VDrawI5.VdConstPen PenStyle, VDrawI5.VdConstColor PenColor, short lineWeight)
        {
            LayerName = LayerName.ToUpper();
            VDrawI5.vdLayer vdLayer;
            vdLayer = document.Layers.FindName(LayerName);
            if (vdLayer == null)
            {
                vdLayer = document.Layers.Add(LayerName);
                vdLayer.PenStyle = PenStyle;
                vdLayer.PenColor.ColorIndex = (short)PenColor;
                vdLayer.LineWeight = (VDrawI5.VdConstLineWeight)lineWeight;
            }
            SetActiveLayer(vdLayer);
            return vdLayer;
        }

        public VDrawI5.vdLayer AddLayer(string LayerName, VDrawI5.VdConstPen PenStyle, VDrawI5.VdConstColor PenColor)
        {
            return AddLayer(LayerName, PenStyle, PenColor, 0);
        }

        public VDrawI5.vdLayer AddLayer(string LayerName, short PenStyle, short PenColor, short lineWeight)
        {
            return AddLayer(LayerName, (VDrawI5.VdConstPen)PenStyle,
                (VDrawI5.VdConstColor)PenColor, lineWeight);
        }

        public VDrawI5.vdLayer AddLayer(string LayerName, short PenStyle, short PenColor)
        {
            return AddLayer(LayerName, (VDrawI5.VdConstPen)PenStyle,
                (VDrawI5.VdConstColor)PenColor, 0);
        }

        public VDrawI5.vdLayer AddLayer(string LayerName, short PenColor)
        {
            return AddLayer(LayerName, VDrawI5.VdConstPen.VdPenSolid,
                (VDrawI5.VdConstColor)PenColor, 0);
        }

        /// <summary>
        /// Unlike AddLayer, this always overwrites pen, color and weight. An empty name does
        /// nothing. Activation goes through GetLayer by name.
        /// </summary>
        public void ReplaceLayer(string LayerName, VDrawI5.VdConstPen PenStyle, VDrawI5.VdConstColor PenColor, short lineWeight)
        {
            if (LayerName.Length == 0) return;
            LayerName = LayerName.ToUpper();
            VDrawI5.vdLayer vdLayer;
            vdLayer = document.Layers.FindName(LayerName);
            if (vdLayer == null)
            {
                vdLayer = document.Layers.Add(LayerName);
            }
            vdLayer.PenStyle = PenStyle;
            vdLayer.PenColor.ColorIndex = (short)PenColor;
            vdLayer.LineWeight = (VDrawI5.VdConstLineWeight)lineWeight;
            SetActiveLayer(LayerName);
        }

        public void ReplaceLayer(string LayerName, VDrawI5.VdConstPen PenStyle, VDrawI5.VdConstColor PenColor)
        {
            ReplaceLayer(LayerName, PenStyle, PenColor, 0);
        }

        public void ReplaceLayer(string LayerName, short PenStyle, short PenColor, short lineWeight)
        {
            ReplaceLayer(LayerName, (VDrawI5.VdConstPen)PenStyle,
                (VDrawI5.VdConstColor)PenColor, lineWeight);
        }

        public void ReplaceLayer(string LayerName, short PenStyle, short PenColor)
        {
            ReplaceLayer(LayerName, (VDrawI5.VdConstPen)PenStyle,
                (VDrawI5.VdConstColor)PenColor, 0);
        }

        public void SetActiveLayer(string LayerName)
        {
            SetActiveLayer(GetLayer(LayerName));
        }

        /// <summary>
        /// Saves the old active layer before switching. After activating A and then B,
        /// RestorePreviousLayerToActiveLayer returns to A. A third switch would lose A.
        /// </summary>
        private void SetActiveLayer(VDrawI5.vdLayer vdLayer)
        {
            PreviousLayerName = document.ActiveLayer;
            document.ActiveLayer = vdLayer.LayerName;
        }
        public string GetActiveLayer()
        {
            return document.ActiveLayer;
        }
        public void RestorePreviousLayerToActiveLayer()
        {
            document.ActiveLayer = PreviousLayerName;
        }

        /// <summary>
        /// An unknown name resolves to layer "0" and is not an error. Only a missing "0" throws.
        /// </summary>
        public VDrawI5.vdLayer GetLayer(string LayerName)
        {
            LayerName = LayerName.ToUpper();
            VDrawI5.vdLayer vdLayer;

            vdLayer = document.Layers.FindName(LayerName);
            if (vdLayer == null) vdLayer = document.Layers.FindName("0");
            if (vdLayer == null) throw new Exception("Default Layer is not created. Check it.");
            return vdLayer;
        }

        public VDrawI5.vdLayers GetLayers()
        {
            VDrawI5.vdLayers layers = this.document.Layers;
            if (layers == null)
                throw new Exception("Layers is nothing.");

            return layers;
        }

        public VDrawI5.VdConstLineWeight ActiveLineWeight
        {
            get
            {
                return activeLineWeight;
            }
            set
            {
                activeLineWeight = value;
            }
        }

        //<------------ Block control functions ------------>

        public void AddBlockFromFile(string DWGFileName)
        {
            if (DWGFileName == "")
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx2.Show("DWG Form file not found", "Warning");
                return;
            }
            string BlockName = System.IO.Path.GetFileNameWithoutExtension(DWGFileName);
            VDrawI5.vdBlock vdBlock;
            vdBlock = document.Blocks.Add(BlockName, new double[3]);
            vdBlock.XrefFlag = VDrawI5.VdConstXrefFlag.XrefON;
            vdBlock.XrefPath = DWGFileName;
        }

        /// <summary>
        /// The block name is uppercased and an existing block is reused, so calling this again adds
        /// to the same block. The base point is (x, y).
        /// </summary>
        public VDrawI5.vdBlock BeginBlock(string BlockName, double x, double y)
        {
            BlockName = BlockName.ToUpper();
            curBlock = blocks.FindName(BlockName);

            if (curBlock == null)
                curBlock = blocks.Add(BlockName,PtToObject(x, y));

            previousDrawingTarget = drawingTarget;
            drawingTarget = DrawingTargetType.Block;
            return curBlock;
        }

        public VDrawI5.vdBlock BeginBlock(string BlockName)
        {
            return BeginBlock(BlockName, 0, 0);
        }

        /// <summary>
        /// Returns null unless a block is open. It inserts the block only when the blocks
        /// collection no longer finds that name. The angle is given in degrees and converted to
        /// radians, for example 90 gives π/2 ≈ 1.5708.
        /// </summary>
        public VDrawI5.vdBlock EndBlock(double x, double y,
            double xscale, double yscale, double angle)
        {
            if (curBlock == null || drawingTarget != DrawingTargetType.Block) return null;

            if (blocks.FindName(curBlock.Name) == null)
            {
                double dblAngle = angle * Math.PI / 180.0;
                entities.InsertBlock(PtToObject(x, y), curBlock.Name, xscale, yscale, dblAngle);
            }

            drawingTarget = previousDrawingTarget;
            return curBlock;
        }

        public VDrawI5.vdBlock EndBlock(double x, double y,
            double xscale, double yscale)
        {
            return EndBlock(x, y, xscale, yscale, 0);
        }

        public VDrawI5.vdBlock EndBlock(double x, double y)
        {
            return EndBlock(x, y, 1, 1, 0);
        }

        public VDrawI5.vdBlocks GetBlocks()
        {
            return this.document.Blocks;
        }

        public bool MakeBlock(string BlockName, double BasePntX, double BasePntY, object SelSet)
        {
            return this.virtualVdraw.CommandAction.CmdMakeBlock(
                        BlockName,
                        PtToObject(BasePntX, BasePntY),
                        SelSet
                        );
        }

        /// <summary>
        /// The rotation is passed to the control unchanged, with no degree conversion. The active
        /// group and property names are attached before the entity is invalidated.
        /// </summary>
        public VDrawI5.vdInsert InsertBlock(
            double insertPntX, double insertPntY, double insertPntZ,
            string blockName, double Xscale, double Yscale, double rotation)
        {
            object insertPnt = GetPtToObject(insertPntX, insertPntY, insertPntZ);
            VDrawI5.vdInsert curEntity = document.Entities.InsertBlock
                (insertPnt, blockName, Xscale, Yscale, rotation);

            AddXProperties(curEntity.XProperties);
            curEntity.Invalidate();
            return curEntity;
        }

        /// <summary>
        /// Only blockName is used. Insertion point, scales and rotation are passed as "USER", so
        /// the command gets them from the user rather than from these parameters.
        /// </summary>
        public bool InsertBlock(bool isInsertUser, bool isScaleUser, bool isRotationUser,
            double insertPntX, double insertPntY, double insertPntZ,
            string blockName, double Xscale, double Yscale, double rotation)
        {
            return this.virtualVdraw.CommandAction.CmdInsert(blockName, "USER", "USER", "USER", "USER");
        }
        //<------------ End of Block control functions ------------>

        /// <summary>
        /// Moves Block entity(s). Useful for Point Loads whose direction changes with each analysis.
        /// </summary>
        /// <param name="BlockName">Blockname whose entities shall be moved.</param>
        /// <param name="xDis">Distance in X direction.</param>
        /// <param name="yDis">Distance in Y direction.</param>
        public void MoveBlockEntity(string BlockName, double xDis, double yDis)
        {
            // An unknown block name does nothing. Otherwise each entity in the block moves by the
            // vector from the origin to (xDis, yDis).
            VDrawI5.vdBlock _vBlock = GetBlockByName(BlockName);
            if (_vBlock == null)
                return;
            for (int i = 0; i < _vBlock.Count; i++)
                _vBlock[i].Move(GetPtToObject(0, 0), GetPtToObject(xDis, yDis));
        }
    }
}
