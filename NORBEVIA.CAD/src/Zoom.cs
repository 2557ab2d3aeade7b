/*
 * Runs the ZOOM command. With inputMode 0 it waits for a point. A picked point starts a window
 * zoom. If no point comes back, it uses the option Opt that PosCommandString stored from the typed
 * letter. inputModes 1 to 5 preset the option directly. RunZoom carries out the chosen option:
 * previous, scale, window, all or extents. The shared firPnt must be set before the window case
 * runs. extraCmd records ENTER/CANCEL or the last typed text, and Run and RunZoom check it after
 * each wait to decide whether to stop.
 */
using System;
using System.Windows.Forms;
using System.Text;
using VDrawI5;
using DrawLib;
using AxVDrawLib5;

using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    public class Zoom : CADCommand
    {

        string extraCmd;
        /// <summary>
        /// First window corner; RunZoom("W") passes it to GetCorner and to the zoom call.
        /// </summary>
        object firPnt;
        int oldOsnap;
        /// <summary>
        /// Defaults to window zoom and is kept on the instance, so a preset from modes 1, 2, 4 or 5
        /// stays in effect for a later typed run.
        /// </summary>
        string Opt = "W";

        public Zoom(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        /// <summary>
        /// Levels 2 and 3 both show the scale-factor prompt; any level other than 1 to 3 shows the
        /// command prompt.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return NORBEVIA.Resource.TC._K("");
                case 2:
                    return NORBEVIA.Resource.TC._K("ENTERSCALEFACTOR");
                case 3:
                    return NORBEVIA.Resource.TC._K("ENTERSCALEFACTOR");
                default: return NORBEVIA.Resource.TC._K("COMMAND");
            }
        }

        public int ExtraRun()
        {
            return 0;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "ZOOM");
            RemoveGripSelSet();

            if(inputMode == 0)
            {
                label.Text = Ask("");
                strCmd = "";

                DrawArea.SetPointCursor();
                // Comes back null when the user types an option or cancels instead of picking.
                firPnt = GetPoint();
                if (firPnt == null)
                {
                    if (extraCmd == "CANCEL")
                    {
                        ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        return 0;
                    }
                    // A typed "W", or the default when no option was typed, asks separately for
                    // the first corner before the other corner.
                    if (Opt == "W")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        label.Text = TC._K("FIRSTCORNER");
                        cmdLine.Text = "";
                        firPnt = GetCheckedPoint();
                        if (firPnt != null)
                            RunZoom("W", inputMode);
                        else if (!(extraCmd == "CANCEL"))
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    }
                    else
                    {
                        // An empty option typed at level 1 leaves Opt as "", which falls to
                        // RunZoom's default case, so no zoom takes place.
                        RunZoom(Opt, inputMode);
                    }
                }
                else
                {
                    // A point picked at the first prompt becomes the first corner directly.
                    CheckOsnap(firPnt);
                    RunZoom("W", inputMode);
                }
                ExitCommandString();
                DrawArea.SetDefaultCursor();
                return 0;
            }

            // The mode mapping is 1 previous, 2 scale, 3 window with its own first-corner prompt,
            // 4 all and 5 extents. For example, mode 4 sets "A", echoes the prompt with "_A", and
            // calls ZoomAll.
            strCmd = "";
            if(inputMode == 1) Opt = "P";
            else if (inputMode == 2) Opt = "S";
            else if (inputMode == 3)
            {
                DrawArea.SetPointCursor();
                cmdEdit.AppendText("\n" + Ask("") + "_" + Opt);
                label.Text = TC._K("FIRSTCORNER");
                cmdLine.Text = "";
                firPnt = GetPoint();
                if (firPnt != null)
                    RunZoom("W", inputMode);
                else if (!(extraCmd == "CANCEL"))
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                ExitCommandString();
                DrawArea.SetDefaultCursor();
                return 0;
            }
            else if (inputMode == 4) Opt = "A";
            else if (inputMode == 5) Opt = "E";

            cmdEdit.AppendText("\n" + Ask("") + "_" + Opt);
            RunZoom(Opt, inputMode);

            if (Opt == "W" || extraCmd == "CANCEL")
            {
                ExitCommandString();
                return 0;
            }
            else
            {
                ExitCommandString();

                return 0;
            }
        }

        public void RunZoom(string Opt, int inputMode)
        {
            // Echoes the pending prompt line only for typed runs and for the mode-3 window zoom.
            if (inputMode == 0 || (inputMode == 3 && Opt == "W")) 
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

            switch (Opt)
            {
                case "P":
                    DrawArea.ZoomPrevious();
                    break;
                case "S":
                    // Setting askLevel to 2 makes typed input go through the Double check before
                    // GetString receives it. CANCEL stops without echo and ENTER echoes without
                    // zooming. Otherwise the text is converted, so "2" calls ZoomIn(2.0).
                    askLevel = 2;
                    label.Text = Ask("");
                    cmdLine.Text = "";
                    cmdLine.Focus();
                    string scale = "";
                    if (DrawArea.VirtualVdraw.Utility.GetString(ref scale))
                    {
                        if (extraCmd == "CANCEL")
                            break;
                        else if (extraCmd == "ENTER")
                        {
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            
                            break;
                        }
                        else
                        {
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            DrawArea.ZoomIn(System.Convert.ToDouble(scale));
                        }
                    }
                    break;
                case "W":
                    label.Text = TC._K("OTHERCORNER");
                    cmdLine.Text = "";
                    // Drags a rectangle from firPnt, then zooms to the two corners.
                    object otherCor = DrawArea.VirtualVdraw.Utility.GetCorner(firPnt);
                    if (otherCor != null)
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        DrawArea.VirtualVdraw.CommandAction.Zoom("W", firPnt, otherCor);
                    }
                    else if (!(extraCmd == "CANCEL"))
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    break;
                case "A":
                    DrawArea.ZoomAll();
                    break;
                case "E":
                    DrawArea.ZoomExtents();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Records every text it sees in extraCmd. Osnap names are accepted first. Level 1 accepts
        /// exactly A, E, P, W, S or empty text, so lowercase "w" is refused. Level 2 needs a Double
        /// match. Any other case returns "", which PosCommandString prints as an error.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;
            if (DrawArea.ExistOsnapList(cadCmd))
            {
                return "OK";
            }
            else if (askLevel == 1)
            {
                if (cadCmd == "A" || cadCmd == "E" || cadCmd == "P" || cadCmd == "W" || cadCmd == "S" || cadCmd == "")
                {
                    return "OK";
                }
            }
            else if (askLevel == 2)
            {
                return CheckRegEx(cadCmd, "Double");
            }

            return "";
        }

        /// <summary>
        /// At level 1 a valid letter becomes Opt and an empty command is posted. That ends the
        /// GetPoint wait with null, so Run goes on to read Opt. At level 2 the text itself is
        /// posted so GetString receives it.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            if (ApplyOsnap(cmdStr))
            {
                return;
            }

            if (askLevel == 1)
            {
                string errStr = GetComnandErr(cmdStr);
                if (errStr == "OK")
                {
                    Opt = cmdStr;
                    DrawArea.VirtualVdraw.PostCommandString("");
                    return;
                }
                else
                {
                    CADCommand.ErrorCommandOut(errStr);
                    return;
                }
            }
            else if (askLevel == 2)
            {
                string errStr = GetComnandErr(cmdStr);
                if (errStr == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    return;
                }
                else
                {
                    CADCommand.ErrorCommandOut(errStr);
                    return;
                }
            }
        }

        /// <summary>
        /// Has no body and does not call the base, so job prompts do nothing in this command.
        /// </summary>
        public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
        }

        /// <summary>
        /// Reports how many entities the grip selection "VDRAW_GRIP_SELSET" holds, then shows the
        /// new prompt. A missing or empty selection adds no line.
        /// </summary>
        public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            VDrawI5.vdSelection selSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_GRIP_SELSET");
            if (selSet != null)
            {
                if (selSet.Count != 0)
                {
                    cmdEdit.AppendText("\n" + label.Text + Convert.ToString(selSet.Count) + " found");
                }
            }
            label.Text = text;
            cmdLine.Text = "";
        }

        /// <summary>
        /// Echoes the current prompt and input to the history, then leaves the command line.
        /// </summary>
        public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            ExitCommandString();
        }

        /// <summary>
        /// Stores the text so the next check in Run or RunZoom sees ENTER or CANCEL.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }

    }
}
