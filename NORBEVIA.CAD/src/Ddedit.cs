/*
 * Runs an interactive edit of text entities. Run loops on TextRunLoop, which takes a text that is
 * either preselected at the given point or picked by the user. It then opens the multiline dialog
 * or the single-line dialog, chosen by the name of the text's last extended property. The loop
 * ends only when extraCmd becomes "CANCEL" or "ENTER"; GetComnandErr, PosCommandString and
 * CancelCmd write that field from the command line while a pick waits. undoCnt counts single-line
 * edits that changed the text, so a typed U undoes at most that many steps, one per entry.
 */
#region alias

using U = NORBEVIA.UIProcess;

#endregion

using System;
using NORBEVIA.CAD.Entities;
using NORBEVIA.UIProcess.Dialog;
using DrawLib;
using VDrawI5;
using AxVDrawLib5;
using NORBEVIA.Display;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    public class Ddedit : CADCommand
    {
        DdeditDlg dlg = null;
        MTextDlg Mdlg = null;
        /// <summary>
        /// Set-only; the value is kept in insertScale and handed to the multiline dialog as its
        /// bScale before it is shown.
        /// </summary>
        public double bScale { set { insertScale = value; } }
        double insertScale;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="DrawA"></param>
        public Ddedit(VCadDrawTool DrawA)
        {
            this.DrawArea = DrawA;
        }

        /// <summary>
        /// Last text typed at the command line, stored by GetComnandErr and CancelCmd; Run and
        /// TextRunLoop read "CANCEL", "ENTER" and "U" from it to decide whether to end, finish or
        /// keep picking.
        /// </summary>
        string extraCmd = "";
        vdText TextObj = null;
        /// <summary>
        /// Set once the point passed to Run has been used for a preselected pick, so every later
        /// pass asks the user to pick.
        /// </summary>
        bool isFirstshow = false;
        /// <summary>
        /// Number of edits in this run that changed a text's string; Run resets it and
        /// PosCommandString uses up one per U entry.
        /// </summary>
        int undoCnt;

        /// <summary>
        /// Method Ask
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public override string Ask(string cmdStr)
        {
            // Level 1 is the pick prompt that TextRunLoop puts on the label before each pick; any
            // other level shows the generic command prompt.
            switch (this.askLevel)
            {
                case 1:
                    return TC._K("SELECTANANNOTATIONOBJECT");
                default:
                    return TC._K("COMMAND");
            }
        }

        private bool TextRunLoop(double x, double y)
        {
            string buffer;
            string buffer2;
            object pickGetColl = null;
            // A nonzero point from Run selects the text under it without a prompt, and only on the
            // first pass; if x or y is 0, e.g. (0, 5), the interactive pick is used instead.
            if (x != 0 && y != 0 && isFirstshow == false)
            {               
                object pickObj = DrawArea.GetPtToObject(x, y);                
                TextObj = (vdText)DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pickObj);
                isFirstshow = true;
                
            }
            else
            {
                CADCommand.label.Text = Ask("");
                CADCommand.cmdLine.Text = "";
                DrawArea.SetSelectCursor();
                VDrawI5.vdFigure pickFigure = DrawArea.VirtualVdraw.Utility.GetEntity(ref pickGetColl);
                DrawArea.SetDefaultCursor();
                // A null figure means the pick ended without an entity, and extraCmd then decides
                // what follows.
                if (pickFigure == null)
                {
                    // After U the loop just picks again, and after CANCEL Run's loop check exits;
                    // an empty extraCmd echoes the prompt and keeps picking, while any other value
                    // (such as the ENTER set by PosCommandString) becomes ENTER, so Run finishes
                    // on its next check.
                    if (extraCmd != "U" && extraCmd != "CANCEL")
                    {
                        if (extraCmd == "")
                        {
                            CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text);
                        }
                        else
                        {
                            extraCmd = "ENTER";
                        }
                    }
                    return true;
                }
                else
                {
                    if (pickFigure.Type == "VDTEXT")
                    {
                        TextObj = (vdText)pickFigure;
                    }
                    else
                    {
                        // Figures other than text are ignored and the pick is repeated.
                        return true;
                    }
                }

            }

            if (TextObj.XProperties.Count > 0)
            {
                String xCADData = TextObj.XProperties.Last.Name;
                // An extended property whose name starts with MT sends the text to MTextDlg; every
                // other text goes to DdeditDlg.
                if (xCADData.Substring(0, 2) == "MT")
                {
                    // The multiline dialog gets the corners of the current selection's bounding
                    // box, the active text style's height and the insert scale.
                    vdSelection tmpSelCol = DrawArea.GetSelection(); 
                    double[] BBpnt = (double[])tmpSelCol.GetBoundExtends();
                    object blPnt = DrawArea.GetPtToObject(BBpnt[0], BBpnt[1]);
                    object trPnt = DrawArea.GetPtToObject(BBpnt[2], BBpnt[3]);

                    string InsertTextStyle = DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle;
                    vdTextstyle tstyle = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(InsertTextStyle);
                    Mdlg = new MTextDlg(DrawArea);
                    Mdlg.Owner = _UIMgr.MainForm;
                    Mdlg.Initialize(_UIMgr.DialogMgr, Mdlg.Name, false);
                    Mdlg.isNewDlg = false;
                    Mdlg.TextObj = TextObj;
                    Mdlg.blPnt = blPnt;
                    Mdlg.trPnt = trPnt;
                    Mdlg.H = tstyle.Height;
                    Mdlg.bScale = insertScale;
                    Mdlg.ShowDialog(_UIMgr);
                                        
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text);
                    CADCommand.cmdLine.Text = "";
                    CADCommand.cmdLine.Focus();
                }
                else
                {
                    // Comparing the string before and after the modal dialog counts only edits
                    // that changed it; leaving the text as it was adds no undo step.
                    buffer = TextObj.TextString;
                    dlg = new DdeditDlg(DrawArea, TextObj);

                    dlg.Owner = _UIMgr.MainForm;
                    dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);

                    dlg.ShowDialog(_UIMgr);

                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text);
                    CADCommand.cmdLine.Text = "";
                    CADCommand.cmdLine.Focus();
                    buffer2 = TextObj.TextString;

                    if (buffer != buffer2)
                    {
                        undoCnt++;
                    }
                }
            }
            else
            {
                buffer = TextObj.TextString;
                dlg = new DdeditDlg(DrawArea, TextObj);

                dlg.Owner = _UIMgr.MainForm;
                dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);

                dlg.ShowDialog(_UIMgr);

                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text);
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();
                buffer2 = TextObj.TextString;

                if (buffer != buffer2)
                {
                    undoCnt++;
                }
            }


            return true;
        }



        /// <summary>
        /// method Run
        /// </summary>
        /// <param name="inputMode"></param>
        /// <param name="strCmd"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            // The undo count is per run, so U never reaches edits made before this command
            // started.
            undoCnt = 0;
            CommandHeadWrite(strCmd.Trim(), "DDEDIT");
            RemoveGripSelSet();
            strCmd = "";
            // The body runs before each call to TextRunLoop, so extraCmd is checked before every
            // pick; TextRunLoop always returns true, so the loop ends only through the CANCEL or
            // ENTER returns.
            for (Boolean looping = true; looping; looping = this.TextRunLoop(x, y))
            {
                if (extraCmd == "CANCEL")
                {
                    if (TextObj != null)
                    {
                        // The last edited text has its grips turned off, with an invalidation
                        // before and after the change so the display is refreshed.
                        TextObj.Invalidate();
                        TextObj.ShowGrips = false;
                        TextObj.Invalidate();
                    }
                    this.ExitCommandString();
                    this.DrawArea.SetDefaultCursor();
                    return 0;
                }
                else if (extraCmd == "ENTER")
                {
                    if (TextObj != null)
                    {
                        TextObj.Invalidate();
                        TextObj.ShowGrips = false;
                        TextObj.Invalidate();
                    }
                    // Unlike Cancel, Enter echoes the current prompt into the history before the
                    // command ends.
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text);
                    this.ExitCommandString();
                    this.DrawArea.SetDefaultCursor();
                    return 0;
                }
            }
            
            this.ExitCommandString();
            this.DrawArea.SetDefaultCursor();
            
            return 0;
        }

        /// <summary>
        /// Method GetComnandErr
        /// </summary>
        /// <param name="cadCmd"></param>
        public override string GetComnandErr(string cadCmd)
        {
            // The raw text is stored here even when it is rejected, which lets TextRunLoop see U,
            // an empty entry or anything else once the pick returns.
            extraCmd = cadCmd;
            if (this.askLevel == 1)
            {
                // Only an empty entry or U is accepted while a text is awaited; every other level
                // rejects all input.
                if (cadCmd == "" || cadCmd == "U")
                    return "OK";
                return TC._K("POINTOROPTIONKEYWORDREQUIRED");
            }
            else
            {

                return TC._K("POINTOROPTIONKEYWORDREQUIRED");
            }
        }
        /// <summary>
        /// Method PosCommandString
        /// </summary>
        /// <param name="cmdStr"></param>
        public override void PosCommandString(string cmdStr)
        {
            if (this.askLevel == 1)
            {
                string strErr = GetComnandErr(cmdStr);
                if (strErr == "OK")
                {
                    // U undoes one counted edit through the control's undo; with a count of 0 it
                    // only reports that there is nothing to undo. E.g. after two changed edits,
                    // three U entries undo twice and then report.
                    if (cmdStr == "U")
                    {
                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                        if (undoCnt > 0)
                        {
                            DrawArea.VirtualVdraw.CommandAction.Undo("");
                            undoCnt--;
                        }
                        else
                        {
                            CADCommand.cmdEdit.AppendText("\n" + TC._K("NOTHINGTOUNDO"));
                            CADCommand.cmdLine.Text = "";
                        }
                    }
                    else if (cmdStr == "")
                    {
                        // Enter becomes ENTER, so the next loop check in Run ends the command.
                        extraCmd = "ENTER";
                    }
                    // Both accepted entries are posted to the drawing control while the pick in
                    // TextRunLoop is waiting.
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                    ErrorCommandOut(strErr);
            }
        }

        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            // Stored after the base handling, so Run's loop exits at its next check when the value
            // is CANCEL.
            extraCmd = cadCmd;
        }
    }
}
