/*
 * Runs the DIMRADIUS command, which places a radial dimension on a picked circle or arc. Run sets
 * the dimension style and calls QuickDimension. That method loops on GetEntity until a circle or
 * arc is picked or the input ends the loop. QuickDimDetail reads the radius and center,
 * GetDiaPosition places the second point on the curve toward the pick point, and Draw adds the
 * dimension. Typed input goes through PosCommandString and GetComnandErr according to askLevel,
 * and every string is kept in extraCmd for the loop to read. DefaultDimTxt fills in an
 * "R"-prefixed decimal text when the dimension has none.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using DrawLib;
using AxVDrawLib5;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Command object for radial dimensions; fields hold the picked geometry and text between the
    /// loop, the input handlers and Draw.
    /// </summary>
    public class DimRadius : CADCommand
    {
        public static double radiusST = 0.0;
        private double radius = 0.0;
        /// <summary>
        /// Last typed string or mouse marker; starts as null and is read by QuickDimension when a
        /// pick returns no entity.
        /// </summary>
        private string extraCmd = null;
        /// <summary>
        /// Center and radius of the picked curve; secondPnt is the point on the curve where the
        /// dimension line ends.
        /// </summary>
        private object centerPnt;
        private object secondPnt;
        private vdFigure objfig;
        private vdDimension dim;
        /// <summary>
        /// Text typed after the "T" option; an empty value lets DefaultDimTxt supply one.
        /// </summary>
        private string dimText = "";
        private string dimLength = "";
        private bool isDefaultDimTxt = true;

        public DimRadius(VCadDrawTool DrawA) : base()
        {
            DrawArea = DrawA;
        }
        /// <summary>
        /// A left click at the selection prompt is marked "LEFT", so a pick that hits nothing
        /// prompts again instead of ending the command.
        /// </summary>
        public override void MouseDown(System.Object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            if (this.askLevel == CONST.DEF_ASKLEVEL_1 && e.button == 1)
            {
                this.extraCmd = "LEFT";
            }
        }
        public override string Ask(string cmdStr)
        {
            switch (this.askLevel)
            {
                case CONST.DEF_ASKLEVEL_1:
                    return TC._K("SELECTARCORCIRCLE");
                case DEF_ASKLEVEL_3:
                    return TC._K("DIMENSIONLINELOCATIONTEXT");
                case DEF_ASKLEVEL_5:
                    // At level 5 the prompt shows the current text in angle brackets, using
                    // dimLength when no text was typed.
                    if (this.dimText == "") this.dimText = this.dimLength;
                    return TC._K("DIMENSIONTEXT") + "<" + this.dimText + ">:";
            }
            return this.STR_COMMAND;
        }

        /// <summary>
        /// Unfreezes entity events before picking, and removes grip selections so they do not
        /// interfere with GetEntity; the command ends after QuickDimension returns.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            this.ChangeActiveDimStyle();
            DrawArea.VirtualVdraw.FreezeEntityEvents(0);
            CommandHeadWrite(strCmd.Trim(), "DIMRADIUS");

            RemoveGripSelSet();
            label.Text = "";
            QuickDimension();
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }
        /// <summary>
        /// Builds the point (cx + radius, cy) and rotates it about the center by the angle toward
        /// the pick. For example, center (10,0) and radius 2 give (12,0) before rotation, so the
        /// point lies on the curve in the direction of the pick.
        /// </summary>
        void GetDiaPosition(object pickPnt)
        {
            double startAng = this.DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, pickPnt);

            double[] dCenter = DrawArea.GetObjectToPt(centerPnt);
            double[] dTemp = new double[2];
            dTemp[0] = dCenter[0] + radius;
            dTemp[1] = dCenter[1];
            Object temp = DrawArea.GetPtToObject(dTemp[0], dTemp[1]);
            secondPnt = Geo2DOperations.Rotate(centerPnt, temp, startAng);

        }
        /// <summary>
        /// Returns whether QuickDimension should ask again. A circle or arc is dimensioned at once
        /// and returns false; any other type prints an error and returns true.
        /// </summary>
        private bool QuickDimDetail(vdFigure fig, object pt1)
        {
            askLevel = DEF_ASKLEVEL_3;
            label.Text = Ask("");
            cmdLine.Text = "";
            cmdLine.Focus();

            switch (fig.Type)
            {
                case "VDCIRCLE":
                    vdCircle C = fig as vdCircle;
                    objfig = C;
                    double pt = C.Radius;
                    radius = pt;
                    centerPnt = C.CenterPoint;
                    GetDiaPosition(pt1);
                    Draw();

                    return false;
                case "VDARC":
                    vdArc A = fig as vdArc;
                    objfig = A;
                    radius = A.Radius;
                    centerPnt = A.CenterPoint;
                    GetDiaPosition(pt1);
                    Draw();
                    return false;
                default:
                    cmdEdit.AppendText("\n" + TC._K("OBJECTSELECTEDISNOTACIRCLEORARC"));
                    return true;
            }
        }
        /// <summary>
        /// Each pass resets the prompt to level 1. A missed left click ("LEFT") retries. Empty
        /// input, "ENTER", "CANCEL", any other text, or the initial null value ends the loop.
        /// </summary>
        private void QuickDimension()
        {
            object pt = null;
            bool flag = true;


            while (flag == true)
            {
                this.askLevel = CONST.DEF_ASKLEVEL_1;
                label.Text = Ask("");
                cmdLine.Text = "";
                DrawArea.SetSelectCursor();
                vdFigure fig = DrawArea.VirtualVdraw.Utility.GetEntity(ref pt);
                DrawArea.SetPointCursor();
                if (fig != null)
                {
                    flag = this.QuickDimDetail(fig, pt);
                }
                else if (extraCmd == "" || extraCmd == "ENTER")
                {
                    flag = false;
                }
                else if (extraCmd == "CANCEL")
                {
                    flag = false;
                }
                else if (extraCmd == "LEFT")
                {
                    flag = true;
                    extraCmd = "";
                }
                else
                {
                    flag = false;
                }
            }
        }
        public override void PosCommandString(string cmdStr)
        {
            string ret = "";

            // Object-snap input is handled first and takes priority over the level logic.
            if (ApplyOsnap(cmdStr))
            {
                return;
            }

            if (this.askLevel == CONST.DEF_ASKLEVEL_1)
            {
                ret = GetComnandErr(cmdStr);
                if (ret == CONST.OK)
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut(ret);
                }
            }
            else if (this.askLevel == DEF_ASKLEVEL_3)
            {
                ret = GetComnandErr(cmdStr);
                if (ret == CONST.OK)
                {
                    // "T" switches to level 5 and waits in GetString for the text. When text is
                    // returned, it is stored and the prompt goes back to level 3.
                    if (cmdStr == "T")
                    {
                        DrawArea.Redraw();
                        askLevel = DEF_ASKLEVEL_5;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        label.Text = Ask("");

                        cmdLine.Text = "";

                        if (DrawArea.VirtualVdraw.Utility.GetString(ref ret))
                        {
                            this.dimText = ret;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            askLevel = DEF_ASKLEVEL_3;
                            label.Text = Ask("");

                            cmdLine.Text = "";
                            DrawArea.Redraw();
                        }
                        return;
                    }
                    else if (cmdStr == "")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                        return;
                    }
                }
            }
            else if (this.askLevel == DEF_ASKLEVEL_5)
            {
                ret = GetComnandErr(cmdStr);
                if (ret == CONST.OK)
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut(ret);
                }
            }
            else if (this.askLevel == 6)
            {
                ret = GetComnandErr(cmdStr);
                if (ret == CONST.OK)
                {
                    DrawArea.Redraw();
                    askLevel = DEF_ASKLEVEL_5;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    label.Text = Ask("");

                    cmdLine.Text = "";

                    if (DrawArea.VirtualVdraw.Utility.GetString(ref ret))
                    {
                        this.dimText = ret;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        askLevel = DEF_ASKLEVEL_3;
                        label.Text = Ask("");

                        cmdLine.Text = "";
                        cmdLine.Focus();
                    }
                }
                else
                {
                    ErrorCommandOut(ret);
                }
            }
            else if (this.askLevel == 7)
            {
                ret = GetComnandErr(cmdStr);
                if (ret == CONST.OK)
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut(ret);
                }
            }
        }

        /// <summary>
        /// A real prompt is copied into the label; a blank or single-space prompt echoes the line
        /// into history and ends the command.
        /// </summary>
        public override void JobPrompt(System.Object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            string temp = e.promptText;
            if (temp != " " && temp != string.Empty)
                this.CadPrompt(temp, e);
            else
                this.AddcmdEditLast(temp, e);
        }
        public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            label.Text = text;
            cmdLine.Text = "";
        }
        public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            ExitCommandString();
        }
        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }

        /// <summary>
        /// 지시명령 [RETURN], "CANCEL", "ENTER" 를 명령줄에 입력된 경우에 넘긴다.  
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd) == true)
                return CONST.OK;
            if (this.askLevel == CONST.DEF_ASKLEVEL_1)
            {
                if (cadCmd == "") return CONST.OK;
                return TC._K("INVALIDSELECTION") + "\n" + TC._K("EXPECTSASINGLEOBJECT");
            }
            else if (this.askLevel == DEF_ASKLEVEL_3)
            {
                if (cadCmd == "T" || cadCmd == "")
                {
                    return CONST.OK;
                }
                else
                    return TC._K("INVALID");
            }
            else if (this.askLevel == DEF_ASKLEVEL_5)
            {
                return CONST.OK;
            }
            else if (this.askLevel == 6)
            {
                if (cadCmd == "T")
                    return CONST.OK;
            }
            else if (this.askLevel == 7)
            {
                return CheckRegEx(cadCmd, "Double");
            }
            return CONST.OK;
        }
        /// <summary>
        /// Adds the radial dimension from center to secondPnt using the active style. It sets
        /// dimText and the active line weight, then Update and Invalidate redraw it, and the
        /// resulting text is echoed to history.
        /// </summary>
        public override void Draw()
        {
            dim = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddDimRadial(centerPnt, secondPnt);

            dim.StyleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
            dim.dimType = VdConstDimType.dim_Radial;

            vdDimstyle dimStyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(dim.StyleName);
            dim.dimText = dimText;
            dim.LineWeight = DrawArea.ActiveLineWeight;
            dim.Update();
            dim.Invalidate();

            string text = GetDimText(dim);

            cmdEdit.AppendText("\n" + TC._K("DIMENSIONTEXT") + " = " + string.Format("{0:F4}", text));
        }

        /// <summary>
        /// Runs only while the dimension has no text and its style uses decimal units. The format
        /// is "R" plus the length with the style's precision; precision 2 and length 12.5 give
        /// "R12.50", with group separators from the current culture. The result is also written to
        /// dim.dimText, so later events leave it unchanged.
        /// </summary>
        public override void DefaultDimTxt(System.Object sender, AxVDrawLib5._DVdrawEvents_DefaultDimTxtEvent e)
        {
            string dimName = "";
            if (isDefaultDimTxt && dim != null)
            {

                dimName = dim.StyleName;
                if (dim.dimText == "")
                {
                    vdDimstyle dimStyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(dimName);

                    if (dimStyle.DimLunit == VdConstLunits.lu_Decimal)
                    {
                        string formatString = "R{0:N" + dimStyle.DecimalPrecision.ToString() + "}";
                        e.dimText = string.Format(formatString, e.length);

                        dim.dimText = e.dimText;
                    }
                }
            }
        }


        /// <summary>
        /// Left empty, so this command takes no action on CommandActionDraw events.
        /// </summary>
        public override void CommandActionDraw(System.Object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
        }
    }
}
