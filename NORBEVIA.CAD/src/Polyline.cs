/*
 * Runs the interactive polyline command: it takes a start point, then appends each further point
 * that is typed, snapped or picked to a polyline entity in the active document, until Enter,
 * cancel or the close option ends it. Run hands input mode 1 to RunPline, which repeats PlineLoop.
 * PlineLoop reads each point, applies any pending option, and calls AppendVertex or ExtraRun.
 * Typed text arrives through PosCommandString, which checks it with GetComnandErr and posts it on
 * to the drawing control, while Ask turns askLevel into the next prompt. The step state is shared
 * through askLevel, plineOpt, extraCmd, cursor and the static width ePenWidth, which, being
 * static, carries over to later runs.
 */
using System;
using System.Windows.Forms;

using AxVDrawLib5;
using DrawLib;
using VDrawI5;

using NORBEVIA;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Builds one polyline per run; PlineObj stays null until a second point exists, so the steps
    /// before that work only on sPnt and vertexList.
    /// </summary>
    public class Polyline : CADCommand
    {
        //gemetry variables
        private string extraCmd;
        /// <summary>
        /// Start and end of the segment being drawn, held as drawing-control point objects and
        /// turned into x,y arrays by GetObjectToPt; after each appended vertex the end becomes the
        /// next start.
        /// </summary>
        private Object sPnt, ePnt;
        /// <summary>
        /// Holds the first point alone until the entity exists, then is refilled from
        /// PlineObj.VertexList after each append or undo, so its Count follows the entity's
        /// vertices.
        /// </summary>
        private vdxyzlist vertexList;

        /// <summary>
        /// Created by AppendVertex on the second point; Undo, Draw, setEPnt and the close check all
        /// work on it.
        /// </summary>
        private vdPolyline PlineObj;

        //polyline variables
        private static double ePenWidth;

        /// <summary>
        /// Pending option picked at the option prompt, "H", "W" or "L"; it steers the prompts and
        /// value parsing of the next levels, and PlineLoop clears it once the option is used.
        /// </summary>
        private string plineOpt;
        /// <summary>
        /// Segment length for the L option, set from typed text at level 4 or from a mouse click
        /// distance.
        /// </summary>
        private double plineLength;

        //flags
        private bool isW;

        /// <summary>
        /// Current point as "x,y" text, or empty; PlineLoop splits it on commas and treats fewer
        /// than two parts as the end of input.
        /// </summary>
        private string drawOpt = "";
        /// <summary>
        /// Index of the last vertex: -1 before any point, 0 after the start point, then one more
        /// per appended vertex; Undo steps it back.
        /// </summary>
        private int cursor = -1;
        /// <summary>
        /// Input mode from Run; only 1 starts drawing, and CommandActionDraw checks it as well.
        /// </summary>
        private int inputOpt = 1;

        public Polyline(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            // While the start point is asked, a right click (button 2) stores the document's last
            // point as the point text, so the loop can start from it.
            if (askLevel == 2)
            {
                if (e.button == 2)
                {
                    Object obj = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;

                    if (obj != null)
                    {
                        double [] dpt = DrawArea.GetObjectToPt(obj);
                        drawOpt = dpt[0] + "," + dpt[1];
                    }
                }
            }

            // With the length option active, a click sets the length to the measured distance from
            // the click to the current segment end.
            if ((askLevel == 4) && (plineOpt == "L"))
            {
                double[] sDpt = DrawArea.GetObjectToPt(ePnt);
                plineLength = VCadDrawTool.MeasureDist(e.x, e.y, sDpt[0], sDpt[1]);
            }
        }

        // ASK -------------------------------------------------------------------------------
        public override String Ask(string cmdStr)
        {
            // Each case calls askLevelUp before returning, so the next Ask call serves the next
            // level; levels outside 1 to 4 get an empty prompt.
            switch (askLevel)
            {
                case 1:
                    askLevelUp();
                    return TC._K("FROMPOINT1");
                case 2:
                    askLevelUp();
                    return TC._K("CLOSEHALFWIDTHLENGTHUNDOWIDTHENDPOINTOFLINE");
                case 3:
                    askLevelUp();
                    // The prompt depends on the option just picked; half-width shows half of the
                    // stored full width as the default, e.g. ePenWidth 0.5 shows <0.25>, and no
                    // option gives an empty prompt.
                    if (plineOpt == "H")
                    {
                        return TC._K("STARTINGHALFWIDTH05000") + " <" + ePenWidth / 2.0 + ">:";
                    }
                    else if (plineOpt == "L")
                    {
                        return TC._K("LENGTHOFLINE");
                    }
                    else if (plineOpt == "W")
                    {
                        return TC._K("STARTINGWIDTH10000") + " <" + ePenWidth + ">:";
                    }
                    return "";
                case 4:
                    // The length option has no second value, so only H and W get an ending prompt.
                    askLevelUp();
                    if (plineOpt == "H")
                    {
                        return TC._K("ENDINGHALFWIDTH");
                    }
                    else if (plineOpt == "W")
                    {
                        return TC._K("ENDINGWIDTH");
                    }
                    return "";
                default:
                    return "";
            }
        }
        // ^ Ask -----------------------------------------------------------------------------

        public bool ExtraRun()
        {
            // Close needs at least two entries in vertexList; with fewer, the option is dropped
            // and true keeps the loop going.
            if (extraCmd == "C")
            {
                if (vertexList.Count < 2)
                {
                    cmdEdit.AppendText("\n" + TC._K(""));
                    extraCmd = "";
                    return true;
                }

                // Closing echoes the input, ends the command text and lets Draw set the close
                // flag, width and line weight; returning false stops RunPline's loop.
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                ExitCommandString();
                extraCmd = "";
                Draw();
                return false;
            }

            // Undo removes the last vertex and makes the new last vertex the start of the next
            // segment; undoDone is set only when a single vertex is left, which prints the
            // message, and both paths keep the loop running.
            if (extraCmd == "U")
            {
                bool undoDone = false;
                sPnt = Undo(ref undoDone);

                if (undoDone)
                {
                    cmdEdit.AppendText("\n" + TC._K("ALLSEGMENTSALREADYUNDONE"));
                    cmdLine.Text = "";
                    return true;
                }
                return true;
            }

            // H and W only clear the flag here; PlineLoop has already taken the width from the
            // picked distance.
            if (extraCmd == "H")
            {
                extraCmd = "";
                return true;
            }

            if (extraCmd == "W")
            {
                extraCmd = "";
                return true;
            }

            // L clears the flag and echoes the prompt with the typed text before the next point.
            if (extraCmd == "L")
            {
                extraCmd = "";
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                cmdLine.Text = "";
                return true;
            }

            return true;
        }

        /// <summary>
        /// Handles one point of the loop and returns true to ask for another, false when the
        /// command ends because no point came, the text held no coordinate pair or the polyline was
        /// closed.
        /// </summary>
        public bool PlineLoop(string strCmd, double x, double y)
        {
            object dummyObject = null;

            // The incoming text replaces drawOpt; a U left from the previous pass is cleared, so
            // only a U typed during this pass's point request reaches ExtraRun.
            drawOpt = CommaParsing(strCmd);
            strCmd = "";

            if (extraCmd == "U") 
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                cmdLine.Text = "";
                extraCmd = "";
            }
            else
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                cmdLine.Text = "";
            }

            // A coordinate pair yields at least two parts; any other text ends the command.
            String[] sPt = drawOpt.Split(new char[] { ',' });  // On Mouse

            if (sPt.Length > 1)
            {
                label.Text = Ask("");
                strCmd = "";

                // Only the first pass, before any vertex exists, takes the start point from the
                // parsed text and stores it as vertex 0.
                if (cursor < 0)
                {
                    sPnt = DrawArea.GetPtToObject(Convert.ToDouble(sPt[0]), Convert.ToDouble(sPt[1]));

                    AppendVertex();
                }
                
                // The end point is requested from sPnt; options typed meanwhile arrive through
                // PosCommandString, which sets extraCmd and plineOpt.
                ePnt = GetLine(sPnt);

                // A snapped point that matches the x and y read from vertexList.Value within
                // 0.000001 flags the polyline as closed.
                if (DrawArea.CheckOsnap(ePnt, ref dummyObject))
                {
                    if (dummyObject != null)
                    {
                        double [] firstPt = DrawArea.GetObjectToPt(vertexList.Value);
                        double [] secondPt = DrawArea.GetObjectToPt(dummyObject);
                        if ((Math.Abs(firstPt[0] - secondPt[0]) < 0.000001) &&
                            (Math.Abs(firstPt[1] - secondPt[1]) < 0.000001))
                        { 
                            PlineObj.flag = VdConstPlineFlag.PlFlagCLOSE;
                            PlineObj.Update();
                        }
                    }
                }
                else
                {                    
                    TextOutOsnapCheck(osnapStr);
                }

                // A typed U or C ends the point request without a point; it is handled below.
                if ((ePnt == null) && (extraCmd != "U") && (extraCmd != "C"))
                {
                    // A cancel ends without echo; any other missing point first writes the prompt
                    // line to the history.
                    if (extraCmd != "CANCEL") 
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    }
                    ExitCommandString();
                    return false;
                }

                if (PlineObj != null)
                {
                    PlineObj.flag = VdConstPlineFlag.PlFlagOPEN;
                }

                if ((extraCmd == "U") || (extraCmd == "C") || (extraCmd == "H") || (extraCmd == "W"))
                {
                    // A width option answered with a point takes the distance from sPnt to that
                    // point: 2 units give width 2 for W, and 4 for H, since the half-width is
                    // doubled.
                    if ((extraCmd == "W") && (plineOpt == "W"))
                    {
                        ePenWidth = DrawArea.VirtualVdraw.Utility.geomDistance(sPnt, ePnt);
                        plineOpt = "";
                        isW = true;
                    }

                    if ((extraCmd == "H") && (plineOpt == "H"))
                    {
                        ePenWidth = DrawArea.VirtualVdraw.Utility.geomDistance(sPnt, ePnt) * 2;
                        plineOpt = "";
                        isW = true;
                    }

                    // ExtraRun returns false only after a close has finished the polyline.
                    if (ExtraRun() == false)
                    {
                        return false;
                    }

                    return true;
                }

                // The length option replaces the picked point by one at plineLength along the last
                // segment's direction, see setEPnt.
                if (plineOpt == "L")
                {
                    setEPnt(plineLength); // first and second pt. different dist.
                    plineOpt = "";
                    //end length line
                }

                // After a width option the point only set the width, so no vertex is added and
                // sPnt stays; isW makes the next draw redraw the whole area.
                if (plineOpt =="W" || plineOpt =="H")
                {
                    isW = true;
                    plineOpt = "";
                }
                else
                {

                    // Otherwise the point becomes a vertex and the start of the next segment.
                    AppendVertex();
                    sPnt = ePnt;
                }
                
                return true;
            }
            else // after the last pt
            {
                ExitCommandString();

                return false;
            }
        }

        private void RunPline(string strCmd, double x, double y)
        {
            bool loopRet = true;

            label.Text = Ask("");
            strCmd = "";

            // A checked start point is stored as "x,y" text in drawOpt for the first PlineLoop
            // pass.
            sPnt = GetCheckedPoint();

            if (sPnt != null)
            {
                double[] dtpStringTemp = DrawArea.GetObjectToPt(sPnt);

                drawOpt = dtpStringTemp[0] + "," + dtpStringTemp[1];
            }
            else
            {
                // With no point and no text the command ends; with text left in drawOpt, e.g. from
                // a right click, the loop still runs and any pending extra command is dropped.
                if (drawOpt == "")
                {
                    if (extraCmd != "CANCEL")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    }

                    ExitCommandString();
                    return;
                }
                else
                {
                    extraCmd = "";
                }
            }

            while (loopRet)
            {
                // The loop also stops when LoopExit reports an exit, or when extraCmd holds CANCEL
                // or ENTER.
                if (LoopExit())
                {
                    break;
                }

                // Resets the level each pass so Ask gives the next-point prompt with its options
                // again.
                askLevel = 2; // for loop

                if (extraCmd == "CANCEL" || extraCmd == "ENTER") 
                {
                    ExitCommandString();
                    return;
                }

                loopRet = PlineLoop(drawOpt, x, y);
            }
        }

        ///<summary>
        ///window: inputMode = 0
        ///shortcut/command window: inputMode = 1
        ///</summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            // Writes the command heading, clears the grip selection and shows the point cursor for
            // the whole run; only input mode 1 draws, the default cursor is restored however
            // RunPline ended, and 0 is returned.
            CommandHeadWrite(strCmd.Trim(), "PLINE");

            RemoveGripSelSet();

            DrawArea.SetPointCursor();

            inputOpt = inputMode;
            switch (inputOpt)
            {
                case 1:
                    RunPline(strCmd, x, y);
                    break;
            }
            
            DrawArea.SetDefaultCursor();
            
            return 0;
        }

        public override void JobPrompt(Object sender, _DVdrawEvents_JobPromptEvent e)
        {
            String text = e.promptText;

            // Non-blank prompts from the drawing control replace the prompt label; blank or
            // single-space ones go to AddcmdEditLast.
            if ((text != " ") && (text != String.Empty))
            {
                CadPrompt(text, e);
                return;
            }

            AddcmdEditLast(text, e);
        }

        public void CadPrompt(String text, _DVdrawEvents_JobPromptEvent e)
        {
            label.Text = text;
        }

        public void AddcmdEditLast(String text, _DVdrawEvents_JobPromptEvent e)
        {
        }

        /// <summary>
        /// for Extra Commands
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            // Stores the command, e.g. CANCEL or ENTER, in extraCmd, where RunPline and PlineLoop
            // read it on their next check.
            extraCmd = cadCmd;
        }

        public override String GetComnandErr(String cadCmd)
        {
            // Every checked string is stored in extraCmd first, so an option letter reaches
            // PlineLoop even when it is only validated here.
            extraCmd = cadCmd;

            // Object snap names are accepted at any level.
            if (DrawArea.ExistOsnapList(cadCmd) == true)
            {
                return "OK";
            }

            if (askLevel == 2)
            {
                // At the start-point prompt Enter is accepted, and PosCommandString then reuses
                // the last point; other text must match the position pattern.
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    String regExType = "Position";
                    String chkStr = CheckRegEx(cadCmd, regExType);

                    return chkStr;
                }
            }
            else if (askLevel == 3)
            {
                // At the next-point prompt the letters H, L, W, C and U are accepted; Enter
                // becomes ENTER, which RunPline takes as the end of the command; other text must
                // be a position.
                if ((cadCmd == "H") || (cadCmd == "L") || (cadCmd == "W"))
                {
                    return "OK";
                }
                else if ((cadCmd == "C") || (cadCmd == "U"))
                {
                    return "OK";
                }
                else if (cadCmd == "")
                {
                    extraCmd = "ENTER";
                    return "OK";
                }
                else
                {
                    String regExType = "Position";
                    String chkStr = CheckRegEx(cadCmd, regExType);

                    return chkStr;
                }
            }
            else if (askLevel == 4)
            {
                // Enter keeps the width shown at the width prompts; the length prompt has no
                // value to keep.
                if (cadCmd == "" && plineOpt != "L")
                {
                    return "OK";
                }
                else
                {
                    // Values at the width or length prompt must match the double pattern.
                    String regExType = "Double";
                    String chkStr = CheckRegEx(cadCmd, regExType);

                    return chkStr;
                }
            }

            // Other levels accept any text except Enter or blank, which return the COMMAND text
            // instead of OK.
            if ((cadCmd == "ENTER") || (cadCmd == "") || (cadCmd == " "))
            {
                return TC._K("COMMAND");
            }

            return "OK";
        }

        public override void Draw()
        {
            // Closing sets the close flag, the current width and the active line weight before
            // drawing; a changed width also redraws the whole area.
            PlineObj.flag = VdConstPlineFlag.PlFlagCLOSE;
            PlineObj.PenWidth = ePenWidth;
            PlineObj.LineWeight = DrawArea.ActiveLineWeight;
            PlineObj.Update();

            DrawArea.VirtualVdraw.DrawEntity(PlineObj, 1);

            if (isW)
            {
                DrawArea.Redraw();
                isW = false;
            }
        }

        public override void PosCommandString(String cmdStr)
        {
            // Object snap input is handled by ApplyOsnap and goes no further.
            if (ApplyOsnap(cmdStr))
            {
                return;
            }

            if (askLevel == 2)
            {
                String reStr = GetComnandErr(cmdStr);

                if (reStr == "OK")
                {
                    // Enter at the start-point prompt posts the document's last point as "x,y";
                    // with no last point, drawOpt is emptied and an empty string is posted, which
                    // ends the command in RunPline.
                    if (cmdStr == "")
                    {
                        Object obj = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;

                        if (obj != null)
                        {
                            double[] dpt = DrawArea.GetObjectToPt(obj);

                            String dtpString = dpt[0] + "," + dpt[1];

                            DrawArea.VirtualVdraw.PostCommandString(dtpString);
                        }
                        else
                        {
                            drawOpt = cmdStr;
                            DrawArea.VirtualVdraw.PostCommandString("");
                        }
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    ErrorCommandOut(reStr);
                }
            }
            else if (askLevel == 3)
            {
                String reStr = GetComnandErr(cmdStr);

                if (reStr == "OK")
                {
                    // U and C go on to the control, so the pending point request ends and
                    // PlineLoop sees extraCmd; H, W and L stay here: they set plineOpt, echo the
                    // line and show the prompt for the value.
                    if ((cmdStr == "U") || (cmdStr == "C"))
                    {
                        extraCmd = cmdStr;
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else if (cmdStr == "H")
                    {
                        plineOpt = "H";
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdLine.Text = "";
                        label.Text = Ask("");
                    }
                    else if (cmdStr == "W")
                    {
                        plineOpt = "W";
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdLine.Text = "";
                        label.Text = Ask("");
                    }
                    else if (cmdStr == "L")
                    {
                        plineOpt = "L";
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdLine.Text = "";
                        label.Text = Ask("");
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    ErrorCommandOut(reStr);
                }
            }
            else if (askLevel == 4)
            {
                double dv = 0;
                String reStr = GetComnandErr(cmdStr);

                if (reStr == "OK")
                {
                    // Half-width input is stored as full width, e.g. typing 0.25 stores 0.5; Enter
                    // keeps the current width, and a negative value prints a message and leaves
                    // the prompt waiting.
                    if (plineOpt == "H")
                    {
                        if (cmdStr != "")
                        {
                            dv = Convert.ToDouble(cmdStr) * 2;

                            if (dv < 0)
                            {
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                cmdEdit.AppendText("\n" + TC._K("VALUEMUSTBEPOSITIVE"));
                                cmdLine.Text = "";
                                return;
                            }
                            else if (dv > double.MaxValue)
                            {
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                cmdEdit.AppendText("\n" + TC._K("VALUELIMITSOUT"));
                                cmdLine.Text = "";
                                return;
                            }

                            ePenWidth = dv;
                        }

                        label.Text = Ask("");
                        DrawArea.VirtualVdraw.PostCommandString(Convert.ToString(ePenWidth));
                    }
                    else if (plineOpt == "W")
                    {
                        // Full width is stored as typed; Enter keeps the current width.
                        if (cmdStr != "")
                        {
                            dv = Convert.ToDouble(cmdStr);

                            if (dv < 0)
                            {
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                cmdEdit.AppendText("\n" + TC._K("VALUEMUSTBEPOSITIVE"));
                                cmdLine.Text = "";
                                return;
                            }
                            else if (dv > double.MaxValue)
                            {
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                cmdEdit.AppendText("\n" + TC._K("VALUELIMITSOUT"));
                                cmdLine.Text = "";
                                return;
                            }

                            ePenWidth = dv;
                        }

                        DrawArea.VirtualVdraw.PostCommandString(Convert.ToString(ePenWidth));
                    }
                    else if (plineOpt == "L")
                    {
                        // The length is kept in plineLength for setEPnt and the text is posted on
                        // to the control.
                        plineLength = Convert.ToDouble(cmdStr);
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    ErrorCommandOut(reStr);
                }
            }
            else if (askLevel == 5)
            {
                String reStr = GetComnandErr(cmdStr);

                if (reStr == "OK")
                {
                    // The ending value sets the same single width, again doubled for half-width,
                    // e.g. 1.5 stores 3.
                    if (plineOpt == "H")
                    {
                        ePenWidth = Convert.ToDouble(cmdStr) * 2;

                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else if (plineOpt == "W")
                    {
                        ePenWidth = Convert.ToDouble(cmdStr);

                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    ErrorCommandOut(reStr);
                }
            }
            else
            {
                DrawArea.VirtualVdraw.PostCommandString(cmdStr);
            }
        }

        private void setEPnt(double plineLength)
        {
            double[] ePt = null;
            double[] sPt = null;
            double angle = 0;

            // With one vertex (cursor below 1) the direction is angle 0 from sPnt, so start (2,1)
            // and length 5 give (7,1); otherwise the direction runs from vertex cursor-1 to vertex
            // cursor and goes through Geo2D.GetAngle.
            if (cursor < 1)
            {
                ePt = DrawArea.GetObjectToPt(sPnt);

                angle = 0;
            }
            else
            {
                Object eeePnt = PlineObj.GetVertexAt((short)cursor);
                Object sssPnt = PlineObj.GetVertexAt((short)(cursor - 1));

                ePt = DrawArea.GetObjectToPt(eeePnt);
                sPt = DrawArea.GetObjectToPt(sssPnt);
                Point2D p1 = new Point2D(ePt[0], ePt[1]);
                Point2D p2 = new Point2D(sPt[0], sPt[1]);

                angle = Geo2D.GetAngle(Minus(p1, p2));
            }

            // The new point is the last vertex plus the cosine and sine of the angle times the
            // length.
            Object pnt = DrawArea.GetPtToObject(ePt[0] + Math.Cos(angle) * plineLength,
                                                ePt[1] + Math.Sin(angle) * plineLength);

            ePnt = pnt;
       }

        public override void CommandActionDraw(Object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            // A solid pen is selected for the action drawing only in command-window input mode.
            if (inputOpt == 1)
            {                
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);
            }
        }


        public void AppendVertex()
        {
            // First call: creates the vertex list holding only sPnt, with z set to 0; no entity
            // exists yet.
            if (cursor == -1)
            {
                cursor++;
                vertexList = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);

                double[] sPt = DrawArea.GetObjectToPt(sPnt);

                vertexList.Add(sPt[0], sPt[1], 0);
            }
            else if (cursor == 0)
            {
                // Second call: adds ePnt, creates the polyline entity from both vertices with the
                // current width and draws it.
                cursor++;

                double[] ePt = DrawArea.GetObjectToPt(ePnt);

                vertexList.Add(ePt[0], ePt[1], 0);
                PlineObj = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(vertexList.Value);

                PlineObj.PenWidth = ePenWidth;
                PlineObj.Update();

                DrawArea.VirtualVdraw.DrawEntity(PlineObj, 1);

                if (isW)
                {
                    DrawArea.Redraw();
                    isW = false;
                }
            }
            else
            {
                // Later calls append ePnt to the entity and refill vertexList from it, so Count
                // and cursor stay in step.
                cursor++;
                PlineObj.AppendVertex(ePnt);
                PlineObj.Update();
                            
                DrawArea.VirtualVdraw.DrawEntity(PlineObj, 1);
                PlineObj.PenWidth = ePenWidth;

                vertexList.RemoveAll();
                vertexList.Value = PlineObj.VertexList;

                if (isW)
                {
                    DrawArea.Redraw();
                    isW = false;
                }
            }
        }

        public Object Undo(ref bool undoDone)
        {
            // Without an entity there is nothing to undo, and null is returned.
            if (PlineObj == null)
            {
                return null;
            }

            // With two or more vertices the one at cursor is removed and cursor steps back, e.g.
            // three vertices with cursor 2 leave two with cursor 1 and return vertex 1; with one
            // vertex nothing is removed and undoDone reports it.
            if (vertexList.Count > 1)
            {
                PlineObj.RemoveVertex(cursor);

                vertexList.RemoveAll();
                vertexList.Value = PlineObj.VertexList;
                cursor--;
            }
            else
            {                
                ePnt = null;
                undoDone = true;
            }

            if (vertexList.Count > 0)
            {
                ePnt = vertexList[cursor].Value;
            }
            else
            {
                ePnt = null;
            }

                // Updates and redraws so the removed segment disappears; the returned point is the
                // new last vertex.
                PlineObj.Update();
                DrawArea.Redraw();

                return ePnt;

        }

        public static Point2D Minus(Point2D pt1, Point2D pt2)
        {
            // Gives the vector from pt2 to pt1, which setEPnt uses as the last segment's
            // direction.
            return new Point2D(pt1.x - pt2.x, pt1.y - pt2.y);
        }
    }
}
