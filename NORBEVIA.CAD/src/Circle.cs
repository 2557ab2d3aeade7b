/*
 * Runs the circle command as a prompt-driven state machine over the inherited askLevel counter.
 * Run stores the input mode in inputOpt and routes it: modes 1, 11 and 12 take a center and then a
 * radius or diameter through RunCircleCD, while modes 13 and 14 hand a two-point or three-point
 * circle to the drawing library's CmdCircle. While a center-based circle is pending,
 * CommandActionDraw draws a preview circle from the reference point to the cursor. Typed text
 * arrives through PosCommandString and GetComnandErr, which can switch between radius and diameter
 * or set the radius directly. Draw then adds the circle entity to the active document.
 */
using System;
using System.Windows.Forms;
using NORBEVIA.MathLib;
using AxVDrawLib5;
using VDrawI5;
using DrawLib;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    public class Circle : CADCommand
    {
        /// <summary>
        /// Last command text seen by GetComnandErr or CancelCmd; RunCircleCD checks it for CANCEL
        /// when no end point comes back, and in that case no circle is drawn.
        /// </summary>
        private string extraCmd = "";
        /// <summary>
        /// Center built in RunCircleCD from the picked or typed coordinates; ePnt below is the end
        /// point picked relative to it, or null when GetCheckedLine returns no point.
        /// </summary>
        private object centerPnt;
        private object ePnt;
        /// <summary>
        /// Radius read by Draw. It is set from the preview distance, the picked end point or a
        /// typed value, and it is halved whenever inputOpt is 12 so that the entered length counts
        /// as a diameter.
        /// </summary>
        private double radius;
        private AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent drawEventObj;
        private VDrawI5.vdCircle circleObj;
        /// <summary>
        /// Holds either the center as "x,y" text or a typed option such as 2P, 3P or CANCEL stored
        /// by PosCommandString at askLevel 2; CadPrompt also reads it to choose the point prompts.
        /// </summary>
        private string drawOpt = "";
        /// <summary>
        /// Input mode: 1 and 11 read the measured or typed length as a radius, 12 reads it as a
        /// diameter, and 13 marks a point-based circle, which turns off the preview in
        /// CommandActionDraw.
        /// </summary>
        private int inputOpt = 1;
        public static double radiusST = 0d;
        /// <summary>
        /// 1 makes Ask offer radius first and 2 (set for mode 12) makes it offer diameter first.
        /// </summary>
        private int RorD = 1;

        //Constructor 
        public Circle(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            // Only the center-based modes draw a preview. Example: reference (0,0) and cursor
            // (3,4) are 5 apart, which gives a radius-5 circle, or radius 2.5 in mode 12.
            if (inputOpt == 1 || inputOpt == 11 || inputOpt == 12)
            {
                drawEventObj = e;
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                double value = DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value);
                if (inputOpt == 12)
                {
                    radius = value / 2;
                }
                else
                {
                    radius = value;
                }
                e.render.Drawcircle(e.referencePoint.x, e.referencePoint.y, 0, radius);
            }
        }

        /// <summary>
        /// Levels 1 and 2 advance askLevel before returning, so each call moves the prompt on: the
        /// first call in RunCircleCD leaves level 2 (waiting for a center or an option) and the
        /// second leaves level 3 (waiting for a length, D or R). Level 3 and above return an empty
        /// prompt and do not advance.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    askLevelUp();
                    return TC._K("");
                case 2:
                    askLevelUp();
                    if (RorD == 1)
                    {
                        return TC._K("RADIUSDIAMETER");
                    }
                    else
                    {
                        return TC._K("DIAMETERRADIUS");
                    }
                case 3:
                    return "";
                default:
                    return "";
            }
        }

        public int ExtraRun()
        {
            return 0;
        }
        /// <summary>
        /// Mode 11 uses the same center-and-length flow as RunCircleCD; only the RorD value set in
        /// Run differs.
        /// </summary>
        private void RunCircleCR(string strCmd, double x, double y)
        {
            RunCircleCD(strCmd, x, y);
        }

        /// <summary>
        /// Reads the center first: a checked point takes priority, and otherwise the text that
        /// PosCommandString left in drawOpt is parsed. Text containing a comma becomes the center
        /// and the command goes on to the length, while a single token is treated as an option.
        /// </summary>
        private void RunCircleCD(string strCmd, double x, double y)
        {
            label.Text = Ask("");
            strCmd = "";
            cmdLine.Focus();
            object pntTemp;
            pntTemp = GetCheckedPoint();
            if (pntTemp != null)
            {
                double[] TempPt = DrawArea.GetObjectToPt(pntTemp);
                drawOpt = Convert.ToString(TempPt[0]) + "," + Convert.ToString(TempPt[1]);
            }
            else
            {
                drawOpt = CommaParsing(drawOpt);
            }
            // Example: "10,20" splits into two parts, so 10 and 20 become the center; "3P" gives
            // one part and falls to the option branch.
            string[] SeparatorString = drawOpt.Split(',');
            if (SeparatorString.Length > 1)
            {
                label.Text = Ask("");
                strCmd = "";
                cmdLine.Text = "";
                centerPnt = DrawArea.GetPtToObject(Convert.ToDouble(SeparatorString[0]), Convert.ToDouble(SeparatorString[1]));
                // GetCheckedLine asks for the end point relative to the center. A picked point
                // makes Draw(1) measure the radius from it, while null leaves Draw(2) to use the
                // radius already stored, such as a value typed at askLevel 3.
                ePnt = GetCheckedLine(centerPnt);
                if (ePnt == null)
                {
                    if (extraCmd == "CANCEL")
                    {
                        return;
                    }
                    Draw(2);
                }
                else
                {
                    Draw(1);
                }
            }
            else
            {
                // Two- and three-point circles go to the library command; inputOpt 13 stops the
                // preview in CommandActionDraw while the library collects the points.
                if (drawOpt == "3P" || drawOpt == "2P")
                {
                    inputOpt = 13;
                    DrawArea.VirtualVdraw.CommandAction.CmdCircle(drawOpt, "USER");
                    askLevelUp();
                }
                else if (drawOpt == "CANCEL")
                {
                    // A CANCEL option only echoes the cancelled prompt and restores the COMMAND
                    // prompt; no circle is created.
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + TC._K("*CANCEL*"));
                    label.Text = TC._K("COMMAND");
                }
            }
        }

        /// <summary>
        /// Mode 13 skips the center prompt: drawOpt is fixed to 2P, echoed into the history, and
        /// the library's two-point circle is started. RunCircle3P does the same with 3P.
        /// </summary>
        private void RunCircle2P(string strCmd, double x, double y)
        {
            label.Text = Ask("");
            strCmd = "";
            cmdLine.Text = "";
            cmdLine.Focus();
            drawOpt = "2P";
            cmdEdit.AppendText("\n" + label.Text + drawOpt);
            if (drawOpt == "3P" || drawOpt == "2P")
            {
                DrawArea.VirtualVdraw.CommandAction.CmdCircle(drawOpt, "USER");
                askLevelUp();
            }
        }

        private void RunCircle3P(string strCmd, double x, double y)
        {
            label.Text = Ask("");
            strCmd = "";
            cmdLine.Text = "";
            cmdLine.Focus();
            drawOpt = "3P";
            cmdEdit.AppendText("\n" + label.Text + drawOpt);
            if (drawOpt == "3P" || drawOpt == "2P")
            {
                DrawArea.VirtualVdraw.CommandAction.CmdCircle(drawOpt, "USER");
                askLevelUp();
            }
        }

        private void RunCircle(string strCmd, double x, double y)
        {
            RunCircleCD(strCmd, x, y);
        }

        /// <summary>
        /// Every mode ends with ExitCommandString and the default cursor, and Run always returns 0.
        /// Modes other than 1 and 11 to 14 get only this setup and teardown.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "CIRCLE");
            RemoveGripSelSet();
            DrawArea.SetPointCursor();
            // inputOpt must be set before the helpers run, because CommandActionDraw,
            // PosCommandString and Draw all branch on it while the prompts are open.
            inputOpt = inputMode;
            switch (inputMode)
            {
                case 1:
                    RorD = 1;
                    RunCircle(strCmd, x, y);
                    break;
                case 11:
                    RorD = 1;
                    RunCircleCR(strCmd, x, y);
                    break;
                case 12:
                    RorD = 2;
                    RunCircleCD(strCmd, x, y);
                    break;
                case 13:
                    RunCircle2P(strCmd, x, y);
                    break;
                case 14:
                    RunCircle3P(strCmd, x, y);
                    break;
                default:
                    break;
            }
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        /// <summary>
        /// A non-blank library prompt moves the 2P/3P point prompts forward through CadPrompt; an
        /// empty or single-space prompt only appends the current line to the history.
        /// </summary>
        public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
        {
            string comnd = e.promptText;
            if ((comnd != " ") && (comnd != String.Empty))
                CadPrompt(comnd, e);
            else
            {
                AddcmdEditLast(comnd, e);
            }
        }

        // Cad Prompt를 변경한다-----------------------------
        public void CadPrompt(string text, _DVdrawEvents_JobPromptEvent e)
        {
           // The library text is ignored here, and the label is chosen from drawOpt and askLevel
           // instead. For 3P, levels 2, 4 and 5 give the first, second and third point prompts,
           // and for 2P, levels 2 and 7 are used; GetComnandErr checks input at levels 4, 5 and 7
           // as positions.
           if(drawOpt.CompareTo("3P") == 0)
           {
               if(askLevel == 2)
               {
                   label.Text = TC._K("CIRCLE_3P_1P");
                   askLevel = 4;
               }
               else if(askLevel == 4)
               {
                   label.Text = TC._K("CIRCLE_3P_2P");
                   askLevel = 5;
               }
               else if(askLevel == 5)
               {
                   label.Text = TC._K("CIRCLE_3P_3P");
               }
           }
           else if(drawOpt.CompareTo("2P") == 0)
           {
               if(askLevel == 2)
               {
                   label.Text = TC._K("CIRCLE_2P_1P");
                   askLevel = 7;
               }
               else if(askLevel == 7)
               {
                   label.Text = TC._K("CIRCLE_2P_2P");
               }
           }
           
            cmdLine.Text = "";
        }

        // Job CommandName의 하단에 올수 있도록 설정한다-------
        public void AddcmdEditLast(string text, _DVdrawEvents_JobPromptEvent e)
        {
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            cmdLine.Text = "";
        }

        /// <summary>
        /// Only records the cancel text; RunCircleCD acts on it after the end-point pick returns.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }

        // 문자열을 반환하여 문제 없으면 "Ok", 문제가 있으면 문제 내용을 반환
        public override string GetComnandErr(string cadCmd)
        {
            // Every checked entry, valid or not, is stored in extraCmd first and becomes the
            // latest value RunCircleCD compares with CANCEL. Osnap names are accepted at any
            // level.
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd) == true)
            {
                return "OK";
            }
            switch (askLevel)
            {
                case 2:
                    if ((cadCmd == "2P") || (cadCmd == "3P") || (cadCmd == "CANCEL"))
                    {
                        return "OK";
                    }
                    else
                    {
                        return CheckRegEx(cadCmd, "Position");
                    }
                case 3:
                    if (cadCmd == "D" || cadCmd == "R")
                    {
                        return "OK";
                    }
                    else
                    {
                        return CheckRegEx(cadCmd, "Double");
                    }
                case 4:
                    return CheckRegEx(cadCmd, "Position");
                case 5:
                    return CheckRegEx(cadCmd, "Position");
                case 7:
                    return CheckRegEx(cadCmd, "Position");
                default:
                    // Beyond the known levels, a bare Enter or space returns the COMMAND prompt
                    // text rather than "OK".
                    if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
                    {
                        return TC._K("COMMAND"); //에러 second point 구분
                    }
                    return "OK";
            }
        }

        /// <summary>
        /// With opt 1, modes 1, 11 and 12 derive the radius from the center and the picked end
        /// point; for example, center (0,0) and end (6,8) give 10, or 5 in mode 12. Any other opt
        /// keeps the stored radius. The entity takes the active line weight before it is drawn, and
        /// nothing is drawn if AddCircle returns null.
        /// </summary>
        public void Draw(int opt)
        {
            if (opt == 1)
            {
                if (inputOpt == 1 || inputOpt == 11 || inputOpt == 12)
                {
                    double dist = DrawArea.VirtualVdraw.Utility.geomDistance(centerPnt, ePnt);
                    if (inputOpt == 12)
                    {
                        radius = dist / 2;
                    }
                    else
                    {
                        radius = dist;
                    }
                }
            }
            circleObj = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddCircle(centerPnt, radius);
            if (circleObj != null)
            {
                circleObj.LineWeight = DrawArea.ActiveLineWeight;
                DrawArea.VirtualVdraw.DrawEntity(circleObj, 1);
            }
        }

        //Command 값을 입력했을 때
        public override void PosCommandString(string cmdStr)
        {
            // Osnap keywords are handled first and end the call. At askLevel 2, a valid center or
            // option is saved in drawOpt and an empty string is posted to the library; RunCircleCD
            // then parses drawOpt when no checked point is returned.
            if (ApplyOsnap(cmdStr))
            {
                return;
            }
            if (askLevel == 2)
            {
                string strTemp = GetComnandErr(cmdStr);
                if (strTemp == "OK")
                {
                    drawOpt = cmdStr;
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    cmdLine.Text = "";
                    cmdEdit.AppendText("\n" + strTemp);
                }
            }
            else
            {
                if (askLevel == 3)
                {
                    // D and R change inputOpt to 12 or 11, which decides whether the preview and
                    // any later typed length are halved.
                    if (cmdStr == "D")
                    {
                        inputOpt = 12;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        label.Text = TC._K("DIAMETER:");
                        cmdLine.Text = "";
                        DrawArea.Refresh();
                    }
                    else
                    {
                        if (cmdStr == "R")
                        {
                            inputOpt = 11;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            label.Text = TC._K("RADIUS_") + ":";
                            cmdLine.Text = "";
                            DrawArea.Redraw();
                        }
                        else
                        {
                            string strTemp = GetComnandErr(cmdStr);
                            if (strTemp == "OK")
                            {
                                // A typed number becomes the radius directly and is halved in
                                // diameter mode, so 8 after D gives 4. The pending library action
                                // is then cancelled, and when the end-point pick returns null,
                                // Draw(2) uses this stored radius.
                                double dTemp = Convert.ToDouble(cmdStr);
                                if (inputOpt == 12)
                                {
                                    radius = dTemp / 2;
                                }
                                else
                                {
                                    radius = dTemp;
                                }
                                DrawArea.VirtualVdraw.CommandAction.Cancel();
                            }
                            else
                            {
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                cmdLine.Text = "";
                                cmdEdit.AppendText("\n" + strTemp);
                            }
                        }
                    }
                }
                else
                {
                    // At other levels, such as the 2P and 3P point prompts, the text goes straight
                    // to the library.
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
            }
        }
    }
}
