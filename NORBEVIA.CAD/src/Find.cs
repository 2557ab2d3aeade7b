/*
 * Runs the FIND command: it writes the command header, then shows a modal FindDlg in a loop. The
 * dialog is taken from the dialog manager when one is already registered under "FindDlg";
 * otherwise a new one is created and given the current drawing selection. When the dialog closes
 * with btnMode 1, grips are cleared and the user picks entities on the drawing, and then the
 * dialog opens again; any other mode ends the loop. Text typed at the command line is checked by
 * GetComnandErr according to askLevel and forwarded by PosCommandString.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using DrawLib;
using AxVDrawLib5;

using NORBEVIA.CAD;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.CAD.Entities
{
    public class Find : CADCommand
    {       
        /// <summary>
        /// Holds the dialog from the current or a previous Run; its btnMode, read after ShowDialog
        /// returns, decides whether the loop repeats.
        /// </summary>
        FindDlg dlg;
        /// <summary>
        /// Holds the last text passed to GetComnandErr (above level 1) or to CancelCmd.
        /// </summary>
        string extraCmd;
        string postString;
        double insertScale;
        /// <summary>
        /// Write-only: setting it stores the value in insertScale.
        /// </summary>
        public Double bScale
        {
            set { insertScale = value; }
        }

        public Find(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }


        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
        }

        public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            base.CommandActionDraw(sender, e);
        }


        /// <summary>
        /// Maps askLevel to a localized prompt through TC._K. Levels 2 and 6 share the scale prompt
        /// and levels 3 and 7 share the rotation prompt; any other level returns STR_COMMAND.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return NORBEVIA.Resource.TC._K("INSERTPOINTOR[SCALESROTATIONR]");
                case 2:
                    return NORBEVIA.Resource.TC._K("SCALEFACTOR_");
                case 3:
                    return NORBEVIA.Resource.TC._K("ROTATIONANGLE");


                case 4:
                    return NORBEVIA.Resource.TC._K("SECONDPOINT");
                case 5:
                    return NORBEVIA.Resource.TC._K("INSERTPOINT");
                case 6:
                    return NORBEVIA.Resource.TC._K("SCALEFACTOR_");
                case 7:
                    return NORBEVIA.Resource.TC._K("ROTATIONANGLE");
                default:
                    return STR_COMMAND;
            }
        }


        public override int Run(int inputMode, string strCmd, double x, double y)
        {

            // The selection is fetched before the loop, so selSet is set even when an existing
            // dialog is reused and the else branch never runs.
            VDrawI5.vdSelection selSet = DrawArea.GetSelection();

            CommandHeadWrite(strCmd.Trim(), "FIND");


            bool dlgRun = true;
            while (dlgRun)
            {
                NORBEVIA.UIProcess.Base.AbstractDialog dlgBase=null;
                string Name = "FindDlg";
                // Only a newly created dialog is given selectionSet; a reused dialog keeps the set
                // it was given before.
                if (_UIMgr.DialogMgr.isExistDlg(Name))
                {
                    if(_UIMgr.DialogMgr.GetExistingDlg(Name, ref dlgBase))
                    {
                        dlg = (FindDlg)dlgBase;
                    
                    }
                }
                else
                {
                    dlg = new FindDlg(DrawArea);
                    dlg.Owner = _UIMgr.MainForm;
                    dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
                    selSet = DrawArea.GetSelection();
                    dlg.selectionSet = selSet;
                }
                dlg.ShowDialog();
                
                // btnMode 1 sends the user to the drawing: grips are removed, GetSelectionEntities
                // fills selSet, and the loop then shows the dialog again.
                if (dlg.btnMode == 1)
                {
                    RemoveGripSelSet();
                    if (GetSelectionEntities(ref selSet))
                    {
                        ExitCommandString();
                    }
                }
                else
                {
                    dlgRun = false;
                }
            }

            // When btnMode is 3 the selection stays highlighted and filled. Any other closing mode
            // removes the highlight and empties the set.
            if (dlg.btnMode != 3)
            {
                DrawArea.SelectionHighLightSetting(selSet, false);

                if (selSet != null)
                {
                    selSet.Invalidate();
                    selSet.RemoveAll();
                }
            }

            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }


        /// <summary>
        /// An osnap keyword is consumed first and stops here. At level 1 nothing more happens. At
        /// level 2 valid text is posted to the drawing control, so a pending wait receives it, and
        /// invalid text prints its error. Other levels do nothing.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            base.PosCommandString(cmdStr);
            postString = cmdStr;

             if (ApplyOsnap(cmdStr))
             {
                return;
             }
             else
             {
                if (askLevel == 1)
                {
                    return;
                }
                else if(askLevel == 2)
                {
                    string errStr = GetComnandErr(cmdStr);
                    if (errStr == "OK")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else 
                        ErrorCommandOut(errStr);

                    return;
                }
             }
        }

        /// <summary>
        /// Level 1 defers to the base check. Other levels record the text, accept osnap names, and
        /// then split by level. Level 2 accepts empty text or whatever matches the "Position"
        /// pattern. Higher levels reject "ENTER", empty text and a single space with STR_COMMAND.
        /// For example, at level 3 "" gives STR_COMMAND and "45" gives "OK".
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 1)
            {
                return base.GetComnandErr(cadCmd);
            }
            else
            { 
                extraCmd = cadCmd;
                if (DrawArea.ExistOsnapList(cadCmd))
                {
                    return "OK";
                }
                else if (askLevel == 2)
                {
                    if (cadCmd == "") return "OK";
                    else
                    {
                        return CheckRegEx(cadCmd, "Position");
                    }
                }
                else
                {
                    if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
                    {
                        return STR_COMMAND;
                    }
                    else
                    {
                        return "OK";
                    }
                }
            }
        }
        /// <summary>
        /// Stores the cancel text after the base handling.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }
    }
}
