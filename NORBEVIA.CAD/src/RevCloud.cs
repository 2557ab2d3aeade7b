/*
 * Runs an interactive revision-cloud command. The user picks a start point and then moves the
 * cursor. Whenever the 90-degree arc from the last vertex to the cursor grows longer than
 * arcLength, a vertex is placed automatically. Run drives the prompts and option A, which sets the
 * arc length. DrawCloud loops over GetLine calls on a scratch polyline while a 10 ms WinForms
 * timer measures the cursor and posts its coordinates as command input. Typed input passes through
 * PosCommandString and GetComnandErr, which record extraCmd and validate it per askLevel; Run,
 * DrawCloud and the timer read extraCmd to detect CANCEL or ENTER.
 */
using System.Windows.Forms;
using DrawLib;
using System;
using VDrawI5;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    public class RevCloud : CADCommand
    {
        private string extraCmd;   //extra command의 입력을 받기 위해

        /// <summary>
        /// Polls the cursor position; DrawCloud enables it just before each GetLine call and
        /// disables it once that call returns.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Target length of each cloud arc in drawing units. It is static, so a value set through
        /// option A carries over to later RevCloud commands.
        /// </summary>
        private static double arcLength = 3000.0;

        /// <summary>
        /// Last point returned by GetPoint or GetLine; DrawCloud appends it to the scratch
        /// polyline.
        /// </summary>
        private object pnt = null;
        /// <summary>
        /// Previous vertex, which is the start of the current chord for GetBulge, the timer and the
        /// rubber-band GetLine.
        /// </summary>
        private object beforePnt = null;
        /// <summary>
        /// Shared by GetBulge, CheckSPoint and the timer; with the fixed 90-degree angle it always
        /// ends up as tan(π/8), about 0.4142.
        /// </summary>
        private double bulge = 0.0;
        /// <summary>
        /// First vertex of the cloud; CheckSPoint measures the cursor against it to decide when to
        /// close.
        /// </summary>
        private object spnt = null;
        /// <summary>
        /// Vertex count after the last update. CheckSPoint will not close the cloud until it
        /// exceeds 2.
        /// </summary>
        private int plineNumVertex = 0;
        /// <summary>
        /// Set by GetComnandErr at askLevel 2 when the input parses as a number rather than a
        /// point, so PosCommandString stores it as arcLength.
        /// </summary>
        private bool isDouble = false;
        /// <summary>
        /// DrawCloud loops while this is true; the timer clears it on cancel or when the cursor
        /// returns to the start.
        /// </summary>
        private bool isLoop = true;
        /// <summary>
        /// True when the timer posted the current point, so DrawCloud skips recomputing the bulge
        /// it already set.
        /// </summary>
        private bool isTick = false;

        public RevCloud(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;

            timer1 = new Timer();
            timer1.Interval = 10;
            timer1.Tick += this.timer1_Tick;
        }

        public override string Ask(string cmdStr)
        {
            return "";
        }

        public int ExtraRun()
        {
            return 0;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            // These are instance fields, so a previous run may have left a start point and a
            // vertex count that would let CheckSPoint close too early.
            spnt = null;
            plineNumVertex = 0;

            CommandHeadWrite(strCmd.Trim(), "REVCLOUD");
            CADCommand.cmdEdit.AppendText("\n" + TC._K("CADKEY_CURRENTARCLENGTH") + " " + Convert.ToString(arcLength));

            RemoveGripSelSet();

            CADCommand.label.Text = TC._K("");

            VDrawI5.vdPolyline pline = null;
            Object lt = null;
            // Scratch entity for the live preview only. Run later copies its vertices and bulges
            // into a new polyline, and every return path erases it.
            pline = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(lt);

            DrawArea.SetPointCursor();
            // The branches below treat a null result as a keyword and read extraCmd, set by
            // GetComnandErr or CancelCmd, to tell which one ended the prompt.
            pnt = GetPoint();

            if (pnt != null)
            {
                DrawCloud(ref pline);
                if (extraCmd == "CANCEL")
                {
                    this.ExitCommandString();
                    DrawArea.SetDefaultCursor();
                    ErasePline(pline);
                    return 0;
                }

                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                CADCommand.cmdEdit.AppendText("\n" + TC._K("CADKEY_REVCLOUDEND"));

                this.ExitCommandString();
            }
            else if (extraCmd == "" || extraCmd == "ENTER")
            {
                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                this.ExitCommandString();
                DrawArea.SetDefaultCursor();
                ErasePline(pline);
                return 0;
            }
            else if (extraCmd == "CANCEL")
            {
                this.ExitCommandString();
                DrawArea.SetDefaultCursor();
                ErasePline(pline);
                return 0;
            }
            else if (extraCmd == "A")
            {
                // askLevel 2 accepts either a number, which PosCommandString stores directly
                // before posting an empty string, or the first point of a measured distance.
                askLevel = 2;
                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                CADCommand.label.Text = TC._K("CADKEY_ARCLENGTH") + arcLength + ">:";
                CADCommand.cmdLine.Text = "";

                // A typed number ends this prompt with an empty post, so lineStart is null and the
                // else branch asks for the start point with the new arcLength.
                Object lineStart = GetPoint();

                if (lineStart != null)
                {
                    askLevel = 3;
                    CADCommand.label.Text = CADCommand.label.Text + "  " + TC._K("CADKEY_SECONDPOINT");
                    CADCommand.cmdLine.Text = "";

                    Object lineEnd = GetLine(lineStart);

                    if (lineEnd != null)
                    {
                        // The arc length becomes the picked distance; for example, picks at (0,0)
                        // and (3000,4000) give 5000.
                        arcLength = DrawArea.VirtualVdraw.Utility.geomDistance(lineStart, lineEnd);
                    }

                    if (extraCmd == "CANCEL")
                    {
                        this.ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        ErasePline(pline);
                        return 0;
                    }

                    askLevel = 1;
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                    CADCommand.label.Text = TC._K("CADKEY_STARTPOINT");
                    CADCommand.cmdLine.Text = "";

                    DrawArea.SetPointCursor();
                    pnt = GetPoint();

                    if (pnt != null)
                    {
                        askLevel = 4;
                        DrawCloud(ref pline);

                        if (extraCmd == "CANCEL")
                        {
                            this.ExitCommandString();
                            DrawArea.SetDefaultCursor();
                            ErasePline(pline);
                            return 0;
                        }

                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                        CADCommand.cmdEdit.AppendText("\n" + TC._K("CADKEY_REVCLOUDEND"));

                        this.ExitCommandString();
                    }
                    else if (extraCmd == "" || extraCmd == "ENTER")
                    {
                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                        this.ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        ErasePline(pline);
                        return 0;
                    }
                    else if (extraCmd == "CANCEL")
                    {
                        this.ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        ErasePline(pline);
                        return 0;
                    }
                }
                else
                {
                    if (extraCmd == "CANCEL")
                    {
                        this.ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        ErasePline(pline);
                        return 0;
                    }

                    askLevel = 1;
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                    CADCommand.label.Text = TC._K("CADKEY_STARTPOINT");
                    CADCommand.cmdLine.Text = "";

                    DrawArea.SetPointCursor();
                    pnt = GetPoint();

                    if (pnt != null)
                    {
                        askLevel = 4;
                        DrawCloud(ref pline);

                        if (extraCmd == "CANCEL")
                        {
                            this.ExitCommandString();
                            DrawArea.SetDefaultCursor();
                            ErasePline(pline);
                            return 0;
                        }

                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                        CADCommand.cmdEdit.AppendText("\n" + TC._K("CADKEY_REVCLOUDEND"));

                        this.ExitCommandString();
                    }
                    else if (extraCmd == "" || extraCmd == "ENTER")
                    {
                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                        this.ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        ErasePline(pline);
                        return 0;
                    }
                    else if (extraCmd == "CANCEL")
                    {
                        this.ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        ErasePline(pline);
                        return 0;
                    }
                }
            }
            

            // Catches a cancel that made DrawCloud break out of its loop along any of the paths
            // above.
            if (extraCmd == "CANCEL")
            {
                this.ExitCommandString();
                DrawArea.SetDefaultCursor();
                ErasePline(pline);
                return 0;
            }
            
            // The final entity is rebuilt from the scratch vertices. The closed flag makes the
            // last bulge apply to the segment from the last vertex back to the start.
            VDrawI5.vdPolyline pLs = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(pline.VertexList);

            pLs.BulgeList = pline.BulgeList;
            pLs.flag = VdConstPlineFlag.PlFlagCLOSE;
            pLs.Update();

            DrawArea.VirtualVdraw.DrawEntity(pLs, 1);

            ErasePline(pline);

            return 0;
        }

        /// <summary>
        /// Removes the scratch polyline and redraws so the preview vanishes from the view.
        /// </summary>
        private void ErasePline(VDrawI5.vdPolyline pline)
        {
            pline.Erase();
            DrawArea.Redraw();
        }

        /// <summary>
        /// Builds the cloud one vertex per GetLine result, whether clicked, typed or posted by the
        /// timer, and sets each new segment's bulge. It ends on a closing point from the timer, a
        /// cancel, or a null result with another keyword.
        /// </summary>
        private void DrawCloud(ref VDrawI5.vdPolyline pline)
        {
            double chord = 0;
            double inAngle = 0;

            // The first point becomes vertex 0, the first chord start and the closing target.
            pline.AppendVertex(pnt);
            beforePnt = pnt;
            spnt = pnt;
            
            isLoop = true;

            askLevel = 4;
            CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
            CADCommand.label.Text = TC._K("CADKEY_GUIDEALONGTHEREVCLOUD");
            CADCommand.cmdLine.Text = "";

            while (isLoop)
            {
                // isTick is cleared before each prompt so a manual click is told apart from a
                // point posted by the timer.
                isTick = false;
                timer1.Enabled = true;
                pnt = GetLine(beforePnt);

                // Empty input or ENTER does not end the cloud; the loop prompts again from the
                // same vertex.
                if (pnt == null && (extraCmd == "ENTER" || extraCmd == ""))
                {
                    continue;
                }

                // Any other keyword or a cancel stops the loop, and Run then decides from extraCmd
                // whether to keep what was drawn.
                if (pnt == null || extraCmd == "CANCEL")
                {
                    timer1.Enabled = false;

                    break;
                }

                if(!isTick)
                {
                    GetBulge(ref chord, ref inAngle, pnt);
                }

                // The timer found the cursor near the start. The posted point is not appended; the
                // polyline is closed instead, and the last vertex gets the bulge for the closing
                // segment.
                if(isLoop == false)
                {
                    pline.flag = VdConstPlineFlag.PlFlagCLOSE;
                    pline.SetBulge(pline.GetNumVerticies() - 1, bulge);
                }
                else
                {
                    pline.AppendVertex(pnt);
                }


                // Index count−2 is the segment ending at the newest vertex; for example, after the
                // third vertex is appended the count is 3, so index 1 covers vertex 1 to vertex 2.
                pline.SetBulge(pline.GetNumVerticies() - 2, bulge);
                plineNumVertex = pline.GetNumVerticies();
                pline.Update();
                DrawArea.VirtualVdraw.DrawEntity(pline, 1);

                timer1.Enabled = false;
                beforePnt = pnt;
                
            }
        }

        /// <summary>
        /// Runs while GetLine waits. It closes the cloud when the cursor is back near the start,
        /// and otherwise posts the cursor as the next vertex once the arc to it reaches the target
        /// length.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if(extraCmd == "CANCEL")
            {
                timer1.Enabled = false;
                isLoop = false;

                return;
            }

            double chord1 = 0;
            double inAngle1 = 0;

            // The closing test runs first, so near the start the cloud closes instead of gaining
            // another vertex.
            if (CheckSPoint(DrawArea.VirtualVdraw.CursorPos))
            {
                GetBulge(ref chord1, ref inAngle1, DrawArea.VirtualVdraw.CursorPos);

                double[] vtx = (double[])DrawArea.VirtualVdraw.CursorPos;

                DrawArea.VirtualVdraw.PostCommandString(vtx[0] + "," + vtx[1]);
                timer1.Enabled = false;
                isLoop = false;

                return;
            }

            GetBulge(ref chord1, ref inAngle1, DrawArea.VirtualVdraw.CursorPos);

            // H is the sagitta, B the radius, and pSL the arc length. For chord 1000: H ≈ 207.1, B
            // ≈ 707.1 and pSL ≈ 1110.7, so with arcLength 3000 a vertex is posted once the chord
            // passes about 2701.
            double H = bulge * chord1 / 2.0;
            double B = ((chord1 * chord1 / 4.0) + (H * H)) / 2.0 / H;
            double pSL = inAngle1 * B;

            if (pSL > arcLength)
            {
                double[] vtx = (double[])DrawArea.VirtualVdraw.CursorPos;

                isTick = true;
                // The posted coordinates become the next point for DrawCloud's pending GetLine.
                DrawArea.VirtualVdraw.PostCommandString(vtx[0] + "," + vtx[1]);
            }
        }

        /// <summary>
        /// Only the chord depends on the cursor. The included angle is fixed at π/2 radians, and
        /// the bulge follows the polyline convention of tan(angle/4).
        /// </summary>
        private void GetBulge(ref double chord, ref double inAngle, Object curPnt)
        {
            chord = DrawArea.VirtualVdraw.Utility.geomDistance(beforePnt, curPnt);

            inAngle = 90.0 * Math.PI / 180.0;

            bulge = Math.Tan(inAngle / 4.0);

            return;
        }

        /// <summary>
        /// Uses the same arc-length formula as the timer, but measures from spnt. It also
        /// overwrites the bulge field. With a zero chord, H is 0, B becomes NaN and the comparison
        /// fails, so the cursor exactly on the start does not close the cloud.
        /// </summary>
        private bool CheckSPoint(Object curPos)
        {
            double chord = DrawArea.VirtualVdraw.Utility.geomDistance(spnt, curPos);

            double inAngle = 90.0 * Math.PI / 180.0;

            bulge = Math.Tan(inAngle / 4.0);

            double H = bulge * chord / 2.0;
            double B = ((chord * chord / 4.0) + (H * H)) / 2.0 / H;
            double pSL = inAngle * B;

            if (plineNumVertex > 2 && pSL < arcLength)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every input is stored in extraCmd before validation, so even rejected input changes what
        /// Run and DrawCloud see.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            this.isDouble = false;
            extraCmd = cadCmd;

            // Osnap keywords are accepted at every askLevel.
            if (DrawArea.ExistOsnapList(cadCmd))
            {
                return "OK";
            }

            if (askLevel == 1)
            {
                // "A" selects the arc-length option and an empty string ends the start-point
                // prompt.
                if (cadCmd == "A" || cadCmd == "")
                {
                    return "OK";
                }

                return CheckRegEx(cadCmd, "Position");
            }
            else if (askLevel == 2)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }

                // A numeric reading is tried first, so "2500" sets isDouble. Only when that fails
                // is the text checked as a point.
                string pattern2 = "Double";
                string cm = CheckRegEx(cadCmd, pattern2);
                if (cm != "OK")
                {
                    pattern2 = "Position";
                    cm = CheckRegEx(cadCmd, pattern2);

                    if (cm != "OK")
                    {
                        this.isDouble = false;
                        return TC._K("REQUIRESNUMERICDISTANCESECONDPOINTOROPTIONKEYWORD");
                    }
                    else
                    {
                        this.isDouble = false;
                    }
                }
                else
                {
                    this.isDouble = true;
                }

                

                return cm;
            }

            else if (askLevel == 3)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }

                return CheckRegEx(cadCmd, "Position");
            }

            else if (askLevel == 4)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }

                return CheckRegEx(cadCmd, "Position");
            }

            // For other askLevel values, blank input returns STR_COMMAND instead of "OK".
            if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
            {
                return STR_COMMAND;
            }

            return "OK";
        }

        /// <summary>
        /// Validates each typed input through GetComnandErr for the current askLevel, then posts
        /// either an empty string or the comma-parsed position; rejected input goes to
        /// ErrorCommandOut.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            if (ApplyOsnap(cmdStr))
            {
                return;
            }

            if (askLevel == 1)
            {
                string errCm = GetComnandErr(cmdStr);
                if (errCm == "OK")
                {
                    if(cmdStr == "A")
                    {
                        // Posting an empty string ends GetPoint without a point, so Run takes its
                        // option-A branch through extraCmd.
                        DrawArea.VirtualVdraw.PostCommandString("");
                    }
                    else
                    {
                        string comp = CommaParsing(cmdStr);
                        DrawArea.VirtualVdraw.PostCommandString(comp);
                    }
                }
                else
                {
                    CADCommand.ErrorCommandOut(errCm);
                }
            }
            else if(askLevel == 2)
            {
                string errCm = GetComnandErr(cmdStr);
                if (errCm == "OK")
                {
                    if (isDouble)
                    {
                        // The number is stored immediately; the empty post then makes Run's
                        // GetPoint return null and skip the distance picks.
                        arcLength = Convert.ToDouble(cmdStr);
                        DrawArea.VirtualVdraw.PostCommandString("");
                    }
                    else
                    {
                        string comp = CommaParsing(cmdStr);
                        DrawArea.VirtualVdraw.PostCommandString(comp);
                    }
                }
                else
                {
                    CADCommand.ErrorCommandOut(errCm);
                }
                
            }
            else if(askLevel == 3)
            {
                string errCm = GetComnandErr(cmdStr);
                if (errCm == "OK")
                {
                    if(cmdStr == "")
                    {
                        // An empty second point ends GetLine without a point, so arcLength stays
                        // unchanged.
                        DrawArea.VirtualVdraw.PostCommandString("");
                    }
                    else
                    {
                        string comp = CommaParsing(cmdStr);
                        DrawArea.VirtualVdraw.PostCommandString(comp);
                    }
                }
                else
                {
                    CADCommand.ErrorCommandOut(errCm);
                }
            }
            else if (askLevel == 4)
            {
                string errCm = GetComnandErr(cmdStr);
                if (errCm == "OK")
                {
                    string comp = CommaParsing(cmdStr);
                    DrawArea.VirtualVdraw.PostCommandString(comp);
                }
                else
                {
                    CADCommand.ErrorCommandOut(errCm);
                }
            }

        }

        public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {

        }

        public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {

        }

        /// <summary>
        /// Only records the keyword; the timer and the checks after each GetPoint or GetLine call
        /// act on it.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }
    }
}
