/*
 * Base class for drawing-area commands. It holds per-command state: the ask level, the undo
 * selection and matrix, the draw scale, and the measured width and height. It also holds static
 * references to the command-line text box, the result log and the prompt label, which every
 * command instance shares. Subclasses override Run, Ask and the event hooks, while the base
 * forwards mouse, draw and error events to an optional selection behavior. The helpers turn typed
 * coordinates into absolute "x,y" text against the document's last point and check input against
 * regular expressions. They also write prompts to the log, reset the command line, and wrap the
 * drawing tool for picking, object snap, layer state, highlighting, moving and undo records.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using NORBEVIA.UIProcess.Base;
using VDrawI5;
using DrawLib;
using NORBEVIA.MathLib;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using NORBEVIA.UIProcess.Dialog;
using AxVDrawLib5;
using DBMS.AppDB.DataClass.Parameters;
using System.CodeDom;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Summary description for CADCommand.
    /// </summary>
    public partial class CADCommand
    {
        #region property

        /// <summary>
        /// Set only through the write-only _UIManager property; setGetBehavior,
        /// GetSelectionEntities, SetViewOsnap, GetRealPnt and GetOsnapPoint read it, so it must be
        /// assigned before any of them runs.
        /// </summary>
        protected IUIManager _UIMgr;
        protected bool isundo;
        private vdSelection undoSel;
        private vdmatrix undoMat;
        /// <summary>
        /// These three controls are static, so every command writes to the same prompt, input box
        /// and log; they stay null until CommandLine, CommandResult and CommandLabel are assigned,
        /// and any helper that touches them throws NullReferenceException before that.
        /// </summary>
        protected static TextBoxBase cmdLine;
        protected static RichTextBox cmdEdit;
        protected static Label label;
        protected double dScale;
        /// <summary>
        /// Shared last point used by relative input; each CommaParsing call overwrites it from the
        /// document's LastPoint, and SetLastPos overwrites it from text.
        /// </summary>
        protected static double lastPosX = 0;
        protected static double lastPosY = 0;
        public IUIManager _UIManager
        {
            set { _UIMgr = value; }
        }

        public bool isUndo
        {
            get{return isundo ;}
            set{isundo=value;}
        }

        public vdSelection UndoSel
        {
            get { return undoSel; }
            set { undoSel = value; }
        }

        public vdmatrix UndoMat
        {
            get { return undoMat; }
            set { undoMat = value; }
        }
        public static TextBoxBase CommandLine
        {
            set { cmdLine = value; }
        }
        public static RichTextBox CommandResult
        {
            set { cmdEdit = value; }
        }
        public static Label CommandLabel
        {
            set { label = value; }
        }
        public double drawScale
        {
            set { dScale = value; }
        }
        /// <summary>
        /// Current prompt step, starting at 1; SetAskLevel, askLevelUp and SetdefaultLevel move it,
        /// and subclasses such as Layer choose their prompt from it.
        /// </summary>
        public int AskLevel
        {
            get { return askLevel; }
        }
        /// <summary>
        /// LoopOut and loopReady form a handshake: LoopExit raises loopReady and pumps messages,
        /// and if an event handler set LoopOut during that pump, both flags are reset.
        /// </summary>
        public bool LoopOut = false;
        public bool loopReady = false;
        /// <summary>
        /// Localised prompt text that ExitCommandString restores; filled by the constructor.
        /// </summary>
        public string STR_COMMAND;
        protected string osnapStr;
        /// <summary>
        /// Records the command text last passed to CancelCmd.
        /// </summary>
        private string exCmd = "";

        #endregion

        #region Variable and instance
        protected int askLevel = 1;
        /// <summary>
        /// Filled by SelectCurrentEntities from the bounding extents of the current selection.
        /// </summary>
        protected double _width;
        protected double _height;
        /// <summary>
        /// Not set by this base class; each subclass constructor must assign it, because nearly
        /// every helper here dereferences it.
        /// </summary>
        protected VCadDrawTool DrawArea;
        protected ISelectBehavior selectBehavior;
        protected IGetBehavior getBehavior;
        /// <summary>
        /// Looks up the text for key "COMMAND", so the idle prompt follows the active language.
        /// </summary>
        public CADCommand()
        {
            STR_COMMAND = TC._K("COMMAND");

        }
        #endregion
        #region Actioned command
        /// <summary>
        /// The behavior receives whatever _UIMgr is at this moment, so _UIManager has to be set
        /// before this call.
        /// </summary>
        public void setGetBehavior( IGetBehavior gb )
        {
            this.getBehavior = gb;
            this.getBehavior.SetUIManager( this._UIMgr );
        }
        /// <summary>
        /// Returns false when no selection behavior is attached; otherwise it refreshes the
        /// behavior's manager on every call before delegating, so a manager set after attachment is
        /// still picked up.
        /// </summary>
        public bool GetSelectionEntities(ref vdSelection curSel)
        {
            if (selectBehavior == null)
                return false;
            selectBehavior.SetUIManager( this._UIMgr );
            return selectBehavior.GetSelectionEntities(ref curSel);
        }

        /// <summary>
        /// Setting loopReady before DoEvents lets handlers run during the pump and see that the
        /// loop is waiting; true is returned only if LoopOut was raised, after the prompt is reset
        /// and both flags are cleared.
        /// </summary>
        public bool LoopExit()
        {
            loopReady = true;
            Application.DoEvents();
            if (LoopOut)
            {
                ExitCommandString();
                loopReady = false;
                LoopOut = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Acts only while the behavior is selecting. Button code 2 writes the current prompt and
        /// an invalid-window message to the log and calls SetMouseClick(true); every other button
        /// calls SetMouseClick(false).
        /// </summary>
        public virtual void MouseDown(object sender,
            AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            if (selectBehavior == null)
                return;
            if (selectBehavior.GetIsSelecting())
            {
                if (e.button == 2)
                {
                    cmdEdit.AppendText("\n" + label.Text);
                    cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                    selectBehavior.SetMouseClick(true);
                    return;
                }
                selectBehavior.SetMouseClick(false);
            }
        }
        /// <summary>
        /// A shift flag of exactly 1 calls SetJobKeyDown(true), and any other value calls
        /// SetJobKeyDown(false); with no behavior attached nothing happens.
        /// </summary>
        public virtual void JobMouseDown(object sender,
            AxVDrawLib5._DVdrawEvents_JobMouseDownEvent e)
        {
            if (selectBehavior != null)
            {
                if (e.shift == 1)
                {
                    selectBehavior.SetJobKeyDown(true);
                    return;
                }
                selectBehavior.SetJobKeyDown(false);
            }
        }
        /// <summary>
        /// Empty hooks that subclasses override for the drawing control's events.
        /// </summary>
        public virtual void MouseMove(object sender,
            AxVDrawLib5._DVdrawEvents_MouseMoveEvent e)
        {

        }
        public virtual void KeyDown(object sender,
            AxVDrawLib5._DVdrawEvents_KeyDownEvent e)
        {

        }
        public virtual void KeyUp(object sender,
            AxVDrawLib5._DVdrawEvents_KeyUpEvent e)
        {

        }
        public virtual void JobKeyDown(object sender,
            AxVDrawLib5._DVdrawEvents_JobKeyDownEvent e)
        {

        }
        public virtual void MouseWheel(object sender,
            AxVDrawLib5._DVdrawEvents_MouseWheelEvent e)
        {

        }
        public virtual void Timer(object sender,
            AxVDrawLib5._DVdrawEvents_TimerEvent e)
        {

        }

        /// <summary>
        /// Default prompt is the given text unchanged; subclasses return a prompt for the current
        /// askLevel.
        /// </summary>
        public virtual string Ask(string cmdStr)
        {
            string prompt;
            prompt = cmdStr;
            return prompt;
        }
        /// <summary>
        /// Default run does nothing and returns 0.
        /// </summary>
        public virtual int Run(int inputMode, string strCmd, double x, double y)
        {
            return 0;
        }
        public virtual void Draw()
        {

        }
        public virtual vdLine Draw(object sPnt, object ePnt)
        {
            return null;
        }
        public virtual void ReDraw()
        {

        }
        /// <summary>
        /// Stores the cancelled command text and passes it on to the behavior, if one is attached.
        /// </summary>
        public virtual void CancelCmd(string cadCmd)
        {
            exCmd = cadCmd;
            if(selectBehavior!=null)
            selectBehavior.CancelCmd(cadCmd);
        }

        public virtual void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {

        }

        /* Auxiliary function */
        /* Trace viewer make */
        public static void WriteTrace(string str)
        {
            // Attaches a console listener to Debug output and turns on auto-flush, so each Debug
            // write appears on the console at once.
            Debug.Listeners.Add(new TextWriterTraceListener(Console.Out));
            Debug.AutoFlush = true;
        }
        public static string CommaParsing(VCadDrawTool DrawArea, string strPos)
        {
            int command_order = 0;
            string trimValue = "";

            // The last point is read from the active document on every call, so '@' input is
            // always relative to the most recently picked point, and the shared lastPosX/lastPosY
            // are overwritten.
            double[] lastpos = DrawArea.GetObjectToPt(
                DrawArea.VirtualVdraw.ActiveDocument.LastPoint);

            lastPosX = lastpos[0];
            lastPosY = lastpos[1];

            #region format
            // format = ^[+-]?\d+(\.\d+)?,[+-]?\d+(\.\d+)?$
            // center point = @distance<angle
            // format = ^@[+-]?\d+(\.\d+)?<[+-]?\d+(\.\d+)?$
            // polor = @x,y		-213.254,-0.54321
            // format = ^@[+-]?\d+(\.\d+)?,[+-]?\d+(\.\d+)?$
            #endregion
            string sFormat;
            // Whitespace is allowed around the separator, and a leading digit is required, so "1.5
            // , 2" matches but ".5,2" falls through to the default branch.
            sFormat = @"^[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
            Regex re = new Regex(sFormat);
            MatchCollection matches = re.Matches(strPos);
            if (matches.Count > 0)
            {
                command_order = 1;
            }
            sFormat = @"^@[+-]?\d+(\.\d+)?(\s*)<(\s*)[+-]?\d+(\.\d+)?$";
            re = new Regex(sFormat);
            matches = re.Matches(strPos);
            if (matches.Count > 0)
            {
                command_order = 2;
            }
            sFormat = @"^@[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
            re = new Regex(sFormat);
            matches = re.Matches(strPos);
            if (matches.Count > 0)
            {
                command_order = 3;
            }
            int strOrder = command_order;

            switch (strOrder)
            {
                // Absolute input is returned as typed, including any whitespace around the comma.
                case 1:
                    #region 직각좌표
                    trimValue = strPos;
                    return strPos;
                    #endregion
                // Drops the '@' and splits at '<'. The angle text is passed through M.RAD, and the
                // distance is multiplied by the Cos and Sin of that result and added to the last
                // point.
                case 2:
                    #region 원점좌표
                    string[] tmpValue;
                    double rad;
                    strPos = strPos.Substring(1, strPos.Length - 1);
                    tmpValue = strPos.Split('<');
                    rad = M.RAD(System.Convert.ToDouble(tmpValue[1]));
                    trimValue =
                        System.Convert.ToString(lastPosX + System.Convert.ToDouble(tmpValue[0]) * System.Math.Cos(rad)) + "," +
                        System.Convert.ToString(lastPosY + System.Convert.ToDouble(tmpValue[0]) * System.Math.Sin(rad));

                    return trimValue;
                    #endregion
                // Example: with the last point at (5,5), "@3,4" becomes "8,9".
                case 3:
                    #region 상대좌표
                    strPos = strPos.Substring(1, strPos.Length - 1);

                    tmpValue = strPos.Split(',');
                    trimValue =
                        System.Convert.ToString(lastPosX + System.Convert.ToDouble(tmpValue[0])) + "," +
                        System.Convert.ToString(lastPosY + System.Convert.ToDouble(tmpValue[1]));
                    return trimValue;
                #endregion
                // Unmatched text, such as a keyword or an empty string, comes back unchanged.
                default:
                    trimValue = strPos;
                    return strPos;
            }
        }
        /// <summary>
        /// Uses this command's DrawArea, so the subclass must already have assigned it.
        /// </summary>
        public string CommaParsing(string strPos)
        {
            return (CommaParsing(DrawArea, strPos));
        }
        /// <summary>
        /// Same parsing as the static overload, but it reports through isNotParsing, which is
        /// cleared on entry and set true only when no coordinate pattern matched. This lets a
        /// caller tell a keyword from a coordinate without matching the patterns again.
        /// </summary>
        public string CommaParsing(string strPos, ref bool isNotParsing)
        {
            isNotParsing = false;
            int command_order = 0;
            string trimValue = "";

            double[] lastpos = DrawArea.GetObjectToPt(
                DrawArea.VirtualVdraw.ActiveDocument.LastPoint);

            lastPosX = lastpos[0];
            lastPosY = lastpos[1];

            #region format
            // format = ^[+-]?\d+(\.\d+)?,[+-]?\d+(\.\d+)?$
            // center point = @distance<angle
            // format = ^@[+-]?\d+(\.\d+)?<[+-]?\d+(\.\d+)?$
            // polor = @x,y		-213.254,-0.54321
            // format = ^@[+-]?\d+(\.\d+)?,[+-]?\d+(\.\d+)?$
            #endregion
            string sFormat;
            sFormat = @"^[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
            Regex re = new Regex(sFormat);
            MatchCollection matches = re.Matches(strPos);
            if (matches.Count > 0)
            {
                command_order = 1;
            }
            sFormat = @"^@[+-]?\d+(\.\d+)?(\s*)<(\s*)[+-]?\d+(\.\d+)?$";
            re = new Regex(sFormat);
            matches = re.Matches(strPos);
            if (matches.Count > 0)
            {
                command_order = 2;
            }
            sFormat = @"^@[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
            re = new Regex(sFormat);
            matches = re.Matches(strPos);
            if (matches.Count > 0)
            {
                command_order = 3;
            }
            int strOrder = command_order;

            switch (strOrder)
            {
                case 1:
                    #region 직각좌표
                    trimValue = strPos;
                    return strPos;
                    #endregion
                case 2:
                    #region 원점좌표
                    string[] tmpValue;
                    double rad;
                    strPos = strPos.Substring(1, strPos.Length - 1);
                    tmpValue = strPos.Split('<');
                    rad = M.RAD(System.Convert.ToDouble(tmpValue[1]));
                    trimValue =
                        System.Convert.ToString(lastPosX + System.Convert.ToDouble(tmpValue[0]) * System.Math.Cos(rad)) + "," +
                        System.Convert.ToString(lastPosY + System.Convert.ToDouble(tmpValue[0]) * System.Math.Sin(rad));

                    return trimValue;
                    #endregion
                case 3:
                    #region 상대좌표
                    strPos = strPos.Substring(1, strPos.Length - 1);

                    tmpValue = strPos.Split(',');
                    trimValue =
                        System.Convert.ToString(lastPosX + System.Convert.ToDouble(tmpValue[0])) + "," +
                        System.Convert.ToString(lastPosY + System.Convert.ToDouble(tmpValue[1]));
                    return trimValue;
                #endregion
                default:
                    // Marks the input as not a coordinate; the text itself is returned unchanged.
                    isNotParsing = true;
                    trimValue = strPos;
                    return strPos;
            }
        }
        /// <summary>
        /// Builds a document filter and selects with it under filtername. Only propType "COLOR"
        /// fills the filter, copying propList into PenColors; any other type leaves the filter as
        /// CreateFilter returned it.
        /// </summary>
        public vdSelection MakeSelection(string filtername, ArrayList propList, string propType)
        {
            object index = null;
            object data = null;

            vdFilterObject filterObj =
                DrawArea.VirtualVdraw.ActiveDocument.Selections.CreateFilter(index, data);
            if (propType == "COLOR")
            {
                filterObj.PenColors = propList.ToArray();
            }
            vdSelection vdSel =
                DrawArea.VirtualVdraw.ActiveDocument.Selections.FilterSelect(filtername, filterObj);

            return vdSel;
        }
        /// <summary>
        /// Applies FREEZE, THAW, LOCK or UNLOCK to the layer of each selected figure and returns
        /// the distinct layer names in the order first met. FREEZE never freezes the active layer;
        /// that layer's name goes to noFrozen and is left out of the list. Example: figures on A, B
        /// and A with B active give [A] and noFrozen "B". An unknown mode still updates each layer
        /// and lists it.
        /// </summary>
        public ArrayList LayerControl(vdSelection curSel, string layMode, ref string noFrozen)
        {
            ArrayList tmpLayerList = new ArrayList();
            noFrozen = "";
            string curLayer = DrawArea.VirtualVdraw.ActiveDocument.ActiveLayer;
            foreach (vdFigure curFig in curSel)
            {
                string curFigLayer = curFig.LayerName;
                vdLayer curLayer1 =
                    DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(curFigLayer);

                if (layMode == "FREEZE")
                {
                    if (curLayer == curFigLayer)
                    {
                        noFrozen = curFigLayer;
                        continue;
                    }
                    curLayer1.Frozen = true;
                }
                else if (layMode == "THAW")
                {
                    curLayer1.Frozen = false;
                }
                else if (layMode == "LOCK")
                {
                    curLayer1.Lock = true;
                }
                else if (layMode == "UNLOCK")
                {
                    curLayer1.Lock = false;
                }
                curLayer1.Update();
                if (!tmpLayerList.Contains(curFigLayer))
                {
                    tmpLayerList.Add(curFigLayer);
                }
            }
            return tmpLayerList;
        }
        /// <summary>
        /// Text with no comma leaves the last point unchanged, and parts after the second are
        /// ignored.
        /// </summary>
        public static void SetLastPos(string strPos)
        {
            string[] ptxy = strPos.Split(',');
            if (ptxy.Length > 1)
            {
                lastPosX = System.Convert.ToDouble(ptxy[0]);
                lastPosY = System.Convert.ToDouble(ptxy[1]);
            }
        }
        /// <summary>
        /// Maps the snap code to a readable name for the failure message; an unknown code leaves
        /// the name empty. The prompt is then reset, so the command returns to idle.
        /// </summary>
        public void TextOutOsnapCheck(string osnapStr)
        {
            string osnapStr1 = "";

            if (osnapStr == "END")
                osnapStr1 = "End Point";
            else if (osnapStr == "CEN")
                osnapStr1 = "Center Point";
            else if (osnapStr == "INS")
                osnapStr1 = "Insert Point";
            else if (osnapStr == "INT")
                osnapStr1 = "Intersection Point";
            else if (osnapStr == "MID")
                osnapStr1 = "Mid Point";
            else if (osnapStr == "NEA")
                osnapStr1 = "Nearest Point";
            else if (osnapStr == "NOD")
                osnapStr1 = "Node Point";
            else if (osnapStr == "NON")
                osnapStr1 = "Non";
            else if (osnapStr == "PER")
                osnapStr1 = "Perpendicular Point";
            else if (osnapStr == "QUA")
                osnapStr1 = "Quadrant Point";
            else if (osnapStr == "TAN")
                osnapStr1 = "Tangent Point";

            cmdEdit.AppendText("\n" + TC._K("NO") + " " + osnapStr1 + " " + TC._K("FOUNDFORSPECIFIEDPOINT"));
            cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
            ExitCommandString();
        }
        /// <summary>
        /// Echoes the prompt and the typed text to the log, clears the input box, then appends the
        /// error message.
        /// </summary>
        public static void ErrorCommandOut(string errMsg)
        {
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            cmdLine.Text = "";
            cmdEdit.AppendText("\n" + errMsg);
        }

        /// <summary>
        /// Both draw-action callbacks are forwarded only when a selection behavior is attached.
        /// </summary>
        public virtual void CommandActionDraw(object sender,
            AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            if (selectBehavior != null)
            selectBehavior.CommandActionDraw(sender, e);
        }
        public virtual void NewCommandActionDraw(object sender, object action)
        {
            if (selectBehavior != null)
                selectBehavior.NewCommandActionDraw(sender, action);
        }
        public virtual void DefaultDimTxt(object sender,
            AxVDrawLib5._DVdrawEvents_DefaultDimTxtEvent e)
        {

        }
        /// <summary>
        /// Typed text goes to the behavior, if there is one; otherwise it is dropped.
        /// </summary>
        public virtual void PosCommandString(string cmdStr)
        {
            if (selectBehavior != null)
            selectBehavior.PosCommandString(cmdStr);
        }
        /// <summary>
        /// With no behavior the result is empty text, not "OK".
        /// </summary>
        public virtual string GetComnandErr(string cadCmd)
        {
            if (selectBehavior != null)
                return selectBehavior.GetCommandErr(cadCmd);
            return "";
        }
        /// <summary>
        /// When the drawing tool accepts the text as a snap mode, the code is kept in osnapStr for
        /// a later CheckOsnap failure message. The line is echoed, the prompt becomes "of", and the
        /// input box is cleared.
        /// </summary>
        protected bool ApplyOsnap(string cmdStr)
        {
            if (DrawArea.ApplyOsnap(cmdStr))
            {
                osnapStr = cmdStr;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                label.Text = "of";
                cmdLine.Text = "";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scales the active dimension style only when ExtLineDist1 equals exactly 0.2. After
        /// scaling by, say, 10 it reads 2, so a second call leaves the style unchanged and the
        /// style is not scaled twice.
        /// </summary>
        public void ChangeActiveDimStyle()
        {
            double dimStyleScale = dScale;
            string currentDimStyle = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
            vdDimstyle vdDimS =
                DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(currentDimStyle);

            if (vdDimS.ExtLineDist1 == 0.2)
            {
                vdDimS.ExtLineDist1 = vdDimS.ExtLineDist1 * dimStyleScale;
                vdDimS.ExtLineDist2 = vdDimS.ExtLineDist2 * dimStyleScale;
                vdDimS.ArrowSize    = vdDimS.ArrowSize    * dimStyleScale;
                vdDimS.TextHeight   = vdDimS.TextHeight   * dimStyleScale;
                vdDimS.TextDist     = vdDimS.TextDist     * dimStyleScale;
                vdDimS.Update();
            }
        }
        /// <summary>
        /// Appends the figures to the document's "VDRAW_PREVIOUS_SELSET" selection; nothing is
        /// removed first, so earlier members stay.
        /// </summary>
        public void SetPreSelSet(vdSelection curSel)
        {
            vdSelection preSel =
                DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            foreach (vdFigure curFig in curSel)
            {
                preSel.AddItem(curFig);
            }
        }
        /// <summary>
        /// Restores the idle prompt and clears typed input, assigning each control only when its
        /// value actually differs.
        /// </summary>
        public void ExitCommandString()
        {
            if (label.Text.Trim() != STR_COMMAND)
                label.Text = STR_COMMAND;
            if (cmdLine.Text.Trim() != "")
                cmdLine.Text = "";
        }
        /// <summary>
        /// When the upper-cased input differs from RunName, the prompt line is logged and then
        /// RunName on its own line. With a prompt "P: ", input "la" and RunName "LAYER", the log
        /// gets "P: la" then "LAYER", while input "layer" gives only "P: layer". Empty input logs
        /// the prompt alone, then RunName.
        /// </summary>
        public void CommandHeadWrite(string strCmd, string RunName)
        {
            if (strCmd.ToUpper() != RunName)
            {
                if (strCmd.Length == 0)
                {
                    cmdEdit.AppendText("\n" + label.Text);
                    cmdEdit.AppendText("\n" + RunName);
                }
                else
                {
                    cmdEdit.AppendText("\n" + label.Text + strCmd);
                    cmdEdit.AppendText("\n" + RunName);
                }
            }
            else
            {
                cmdEdit.AppendText("\n" + label.Text + strCmd);
            }
            if (cmdLine.Text.Length != 0)
                cmdLine.Text = string.Empty;
        }
        /// <summary>
        /// Grips and highlight are turned off and the view redrawn before RemoveAll, so the screen
        /// no longer shows the old selection once it is emptied.
        /// </summary>
        public void RemoveGripSelSet()
        {
            vdSelection vdpsel = DrawArea.GetSelection();
            if (vdpsel.Count > 0)
            {
                vdpsel.ShowGrips(false);
                vdpsel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                DrawArea.Redraw();
                vdpsel.RemoveAll();
            }
        }
        /// <summary>
        /// Returns "OK" when any pattern for the option matches, and otherwise returns the
        /// localised "point or option keyword required" message. checkOption must be Position,
        /// Double, DoubleOrPosition or Integer; any other value leaves sFormat null and the loop
        /// throws NullReferenceException.
        /// </summary>
        public static string CheckRegEx(string cadCmd, string checkOption)
        {
            int nCnt = 0;
            string[] sFormat = null;
            if (cadCmd.Length != 0)
            {
                string isDot = cadCmd.Substring(0, 1);
                // A leading '.' gets a '0' in front, so ".5" passes Double; this changed text is
                // used only for the check and is not returned.
                if (isDot == ".")
                    cadCmd = cadCmd.Insert(0, "0");

            }
            if (checkOption == "Position")
            {
                // 절대좌표
                sFormat = new string[3];
                sFormat[0] = @"^[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
                sFormat[1] = @"^@[+-]?\d+(\.\d+)?(\s*)<(\s*)[+-]?\d+(\.\d+)?$";
                sFormat[2] = @"^@[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
            }
            else if (checkOption == "Double")
            {
                sFormat = new string[1];
                sFormat[0] = @"^[+-]?\d+(\.\d+)?$";

            }
            else if (checkOption == "DoubleOrPosition")
            {
                sFormat = new string[4];
                sFormat[0] = @"^[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
                sFormat[1] = @"^@[+-]?\d+(\.\d+)?(\s*)<(\s*)[+-]?\d+(\.\d+)?$";
                sFormat[2] = @"^@[+-]?\d+(\.\d+)?(\s*),(\s*)[+-]?\d+(\.\d+)?$";
                sFormat[3] = @"^[+-]?\d+(\.\d+)?$";
            }
            else if (checkOption == "Integer")
            {
                sFormat = new string[1];
                // Integer accepts only unsigned digits, so "12" passes and "-3" fails.
                sFormat[0] = @"^\d+$";
            }
            // Stops at the first pattern that matches, since one match is enough for "OK".
            for (int i = 0; i < sFormat.Length; i++)
            {
                Regex re = new Regex(sFormat[i]);
                MatchCollection matches = re.Matches(cadCmd);
                nCnt = nCnt + matches.Count;
                if (nCnt > 0)
                    break;
            }
            if (nCnt < 1)
                return TC._K("POINTOROPTIONKEYWORDREQUIRED");
            else
                return "OK";
        }
        protected void SetAskLevel(int askLev)
        {
            askLevel = askLev;
        }
        protected void askLevelUp()
        {
            askLevel++;
        }
        protected void SetdefaultLevel()
        {
            askLevel = 1;
        }
        /// <summary>
        /// A failed snap check is only reported in the log; the picked point is still returned.
        /// </summary>
        public object GetCheckedPoint()
        {
            object inPnt = GetPoint();
            CheckOsnap(inPnt);
            return inPnt;
        }
        public object GetPoint()
        {
            // Returns null when the drawing tool yields no point; the object from
            // DrawArea.GetPoint is what is returned.
            object inpnt = DrawArea.GetPoint();
            if (inpnt != null)
            {
                DrawArea.GetObjectToPoint2D(inpnt);
            }
            return inpnt;
        }
        public object GetCheckedLine(object fromPt)
        {
            object inPnt = GetLine(fromPt);
            CheckOsnap(inPnt);
            return inPnt;
        }
        /// <summary>
        /// Rubber-band pick from fromPt; as with GetPoint, a null result is passed back as null.
        /// </summary>
        public object GetLine(object fromPt)
        {
            object toPt = DrawArea.GetLine(fromPt);
            if (toPt != null)
            {
                DrawArea.GetObjectToPoint2D(toPt);
            }
            return toPt;
        }
        /// <summary>
        /// On failure the message names the mode last stored by ApplyOsnap; the point produced by
        /// the check is not used here.
        /// </summary>
        protected void CheckOsnap(object pnt)
        {
            object checkPnt = null;
            if (!DrawArea.CheckOsnap(pnt, ref checkPnt))
            {
                TextOutOsnapCheck(osnapStr);
            }
        }
        /// <summary>
        /// Expects "x,y" text such as CommaParsing returns; text without a comma throws
        /// IndexOutOfRangeException at xy[1].
        /// </summary>
        protected object GetPtObject(string strPoint)
        {
            string[] xy = strPoint.Split(',');
            return
                DrawArea.GetPtToObject(System.Convert.ToDouble(xy[0]), System.Convert.ToDouble(xy[1]));
        }
        /// <summary>
        /// Returns early unless the style is in modify mode and its named selection exists and is
        /// non-empty. Restoring normal highlight also removes the grips and frees everything, so
        /// that mode ends the modify session on screen.
        /// </summary>
        protected void SetHighLightOfModifyEntities(
            VdConstHighLight highLightMode,
            ICadDrawingStyle drawStyle)
        {
            // 수정할 객체가 없는 경우, 수행하지 않는다.
            if ( !drawStyle.CurrentModifyMode )
            {
                return;
            }

            // 수정할 객체가 있는 경우, 해당 객체의 XProperty를
            // 통하여 객체(vdSelection)를 얻는다.
            string curModifyName = drawStyle.CurrentModifyName;
            vdSelection curModifySelection = DrawArea.MakeSelection(curModifyName);

            // 수정할 객체가 없는 것으로 판단된다.
            if ( null == curModifySelection
                || 0 == curModifySelection.Count)
            {
                return;
            }

            // 수정할 객체에 HighLight 옵션을 설정하고 객체를 그린다.
            curModifySelection.HighLight = highLightMode;
            curModifySelection.Invalidate();

            // 모드를 마치고 나오는 경우, 모든 grip 및 선택을 제거한다.
            if ( highLightMode == VdConstHighLight.VdHightLightShowNormal )
            {
                DrawArea.SelectionGripSetting( curModifySelection, false );
                DrawArea.FreeAll();
            }
        }

        protected void MoveSelectedEntities(vdSelection vdSel, object fromPnt, object insertPnt, double[] offsetDist, ICadDrawingStyle drawStyle)
        {
            // Echoes the finishing input to the log and clears the input box before moving.
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            cmdLine.Text = "";

            // 삽입점 정보 갱신
            double[] tmpo = DrawArea.GetObjectToPt(insertPnt);
            // Example: an insert point at (10,20) with offset (2,0) stores InsertPosX 12 and
            // InsertPosY 20; the offset changes only these stored values, not the geometric move
            // below.
            drawStyle.InsertPosX = tmpo[0] + offsetDist[0];
            drawStyle.InsertPosY = tmpo[1] + offsetDist[1];

            // This name is read after InsertPosX and InsertPosY have been written.
            string xpropName = drawStyle.CurrentXPropGroupNameReflectedNewInsertPos;

            // 선택한 객체를 이동
            for (int i = 0; i < vdSel.Count; i++)
            {
                // Each figure is moved by the fromPnt-to-insertPnt displacement; then all its
                // XProperties are erased and replaced by empty string entries for each group name.
                vdSel[i].Move(fromPnt, insertPnt);

                //정보 재갱신
                vdSel[i].XProperties.EraseAll();
                StringList templistXPropGroupName = DrawArea.GetXPropertyNames(xpropName);
                for (int ix = 0; ix < templistXPropGroupName.Count; ix++)
                {
                    vdSel[i].XProperties.AddXProperty(templistXPropGroupName[ix],
                        VdConstXPropType.XD_STRING, "");
                }
            }
            // The moved set returns to normal highlight and is released.
            vdSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
            vdSel.Free();
        }

        /// <summary>
        /// Move with no extra offset on the stored insert position.
        /// </summary>
        protected void MoveSelectedEntities(vdSelection vdSel, object fromPnt, object insertPnt, ICadDrawingStyle drawStyle)
        {
            double[] offsetDist = { 0.0, 0.0 };
            MoveSelectedEntities(vdSel, fromPnt, insertPnt, offsetDist, drawStyle);
        }

        protected void RemoveSelectedEntities(
            vdSelection vdSel, ICadDrawingStyle drawStyle )
        {
            // Removal goes through the drawing tool by group name, not through vdSel, which is
            // only freed afterwards.
            string xpropName = drawStyle.CurrentXPropGroupName;

            DrawArea.RemoveFigure(xpropName);
            vdSel.Free();
        }

        /// <summary>
        /// 지정한 xProperty를 이용하여 선택集을 만들고,
        /// 높이, 폭을 계산한다.
        /// </summary>
        /// <param name="drawStyle"></param>
        /// <returns></returns>
        protected vdSelection SelectCurrentEntities(
            ICadDrawingStyle drawStyle )
        {
            // Highlights the named group with a dotted style and records its size from the
            // bounding extents. Example: extents (1,2,6,10) give _width 5 and _height 8; Abs keeps
            // both positive whatever the corner order.
            string xpropName = drawStyle.CurrentXPropGroupName;

            // XProperty선택한다.
            vdSelection vdSel1 = DrawArea.MakeSelection(xpropName);
            vdSel1.HighLight = VdConstHighLight.VdHightLightDot;
            vdSel1.Invalidate();

            double[] objExtends =
                DrawArea.GetObjectToPt(vdSel1.GetBoundExtends());
            DrawArea.GetPtToObject(objExtends[0], objExtends[1]);

            _width = System.Math.Abs(objExtends[0] - objExtends[2]);
            _height = System.Math.Abs(objExtends[1] - objExtends[3]);
            return vdSel1;
        }
        /// <summary>
        /// 지정한 个체를 複寫합니다.
        /// </summary>
        /// <param name="BaseSel"></param>
        /// <param name="targetSel"></param>
        public void CopySelection(vdSelection BaseSel, ref vdSelection targetSel)
        {
            // Adds the same figure references to targetSel without clearing it first.
            foreach (vdFigure vdf in BaseSel)
            {
                targetSel.AddItem(vdf);
            }

        }
        /// <summary>
        /// 일련번호를 만듭니다.
        /// </summary>
        /// <returns></returns>
        public static string CreateUID()
        {
            // Joins year, month, day, hour, minute and second with no padding or separators, so
            // the text has one-second resolution and varies in length.
            DateTime dt = System.DateTime.Now;
            return string.Format("{0}{1}{2}{3}{4}{5}",
                dt.Year, dt.Month, dt.Day,
                dt.Hour, dt.Minute, dt.Second);
        }
        public static void ConsoleOutTime(string TimeName)
        {
            // Minute, second and millisecond are read from separate DateTime.Now calls and joined
            // with '/'.
            Console.WriteLine(TimeName +
                DateTime.Now.Minute.ToString() + "/" +
                DateTime.Now.Second.ToString() + "/" +
                DateTime.Now.Millisecond.ToString());
        }
        public static void OutTimeForEditBox(string TimeName)
        {
            // Same timing text written to the result log, with Korean unit suffixes for minutes,
            // seconds and milliseconds.
            cmdEdit.AppendText("   : " + TimeName +
                DateTime.Now.Minute.ToString() + "분" +
                DateTime.Now.Second.ToString() + "초" +
                DateTime.Now.Millisecond.ToString() + "밀리초");
        }

        public void SetViewOsnap(int value)
        {
            // The selected view must be an AbstractDrawingView; otherwise the cast yields null and
            // the assignment throws.
            AbstractDrawingView dView = _UIMgr.ViewMgr.SelectedView as AbstractDrawingView;
            dView.OsnapValue = value;
        }
        /// <summary>
        /// Snaps toPnt using DrawArea's mode. When bit 4 (value 16) of the mode is set, fromPnt is
        /// passed as extPoint. A snap hit wins; otherwise ortho mode keeps the larger axis change.
        /// </summary>
        public object GetRealPnt(object fromPnt, object toPnt)
        {
            object pointobj = null;
            object extPoint = null;

            // 객체 스냅 체크
            object selectedView = _UIMgr.ViewMgr.SelectedView;
            int osnapMode = DrawArea.GetOsnapMode();

            if ((osnapMode & (ushort)1 << 4) == (ushort)1 << 4)
                extPoint = fromPnt;

            bool b = DrawArea.VirtualVdraw.Utility.getOsnapPoint(toPnt, extPoint,
                (short)osnapMode, ref pointobj);
            if (b)
                toPnt = pointobj;
            else if (DrawArea.VirtualVdraw.ActiveDocument.OrthoMode)
            {
                double[] ptfrom = DrawArea.GetObjectToPt(fromPnt);
                double[] ptto = DrawArea.GetObjectToPt(toPnt);
                // Example: from (0,0) to (5,2) gives (5,0), and to (1,3) gives (0,3); a tie such
                // as (3,3) takes the else branch and gives (0,3).
                if (Math.Abs(ptto[0] - ptfrom[0]) >
                    Math.Abs(ptto[1] - ptfrom[1]))
                {
                    ptto[1] = ptfrom[1];
                    toPnt = DrawArea.GetPtToObject(ptto[0], ptto[1]);
                }
                else
                {
                    ptto[0] = ptfrom[0];
                    toPnt = DrawArea.GetPtToObject(ptto[0], ptto[1]);
                }
            }
            return toPnt;
        }

        /// <summary>
        /// Copies the current figures into a new document selection named "MODIFY" plus CreateUID,
        /// then keeps it and the matrix as this command's undo data.
        /// </summary>
        public void MakeUndoitem(vdmatrix tmat, vdSelection curSel)
        {
            string uID = CreateUID();
            vdSelection undoSel1 = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("MODIFY" + uID);
            CopySelection(curSel, ref undoSel1);
            UndoSel = undoSel1;
            UndoMat = tmat;
        }
        /// <summary>
        /// Uses the selected view's OsnapValue rather than DrawArea's mode, and a value of zero or
        /// less skips snapping. On a hit it returns the coordinate array from GetObjectToPt;
        /// otherwise it returns pnt as given, so callers receive either form.
        /// </summary>
        protected object GetOsnapPoint(object pnt, object startPnt)
        {

            object CheckPnt = null;
            object extPoint = null;
            object convPnt = null;

            /*
             * 객체 스냅 체크
             */
            AbstractDrawingView dView =
                _UIMgr.ViewMgr.SelectedView as AbstractDrawingView;
            int osnapMode = dView.OsnapValue;

            if ((osnapMode & (ushort)1 << 4) == (ushort)1 << 4)
                extPoint = startPnt;

            if (osnapMode > 0)
            {
                bool b = DrawArea.VirtualVdraw.Utility.getOsnapPoint(pnt, extPoint,
                    (short)osnapMode, ref CheckPnt);             
                if (b)
                {
                    convPnt = DrawArea.GetObjectToPt(CheckPnt);                    
                }
            }

            if (convPnt != null) 
                return convPnt;

            return pnt;
        }      
        /// <summary>
        /// cmdLineText and labelText assign only when the text actually changes.
        /// </summary>
        public void cmdLineText(string txt)
        {
            if ( cmdLine.Text != txt )
                cmdLine.Text = txt;
        }
        public void labelText(string txt)
        {
            if (label.Text != txt)
                label.Text = txt;
        }

        /// <summary>
        /// Example: a DimLength of 25 with a style LinearScaleFactor of 2 gives "50".
        /// </summary>
        public string GetDimText(vdDimension dim)
        {
            vdDimstyle vdDS = DrawArea.VirtualVdraw.ActiveDocument.
                DimStyles.FindName(dim.StyleName);
            return Convert.ToString(dim.DimLength * vdDS.LinearScaleFactor);
        }
        #endregion
    }
}
