/*
 * Implements a match-properties command. Run keeps prompting until a source entity is picked, or
 * until Enter or Cancel sets extraCmd. It then highlights the source and switches to a custom
 * cursor. Destinations come either from the current selection or from interactive selection
 * through a SelectMatch behavior built over the shared MatchProperty flags. They are passed to the
 * control's CmdSelect, and then the highlight and cursors are reset. Typed input goes through
 * PosCommandString, which checks it with GetComnandErr for the current askLevel; "S" at the
 * destination prompt opens a dialog that edits the flags. The flags and the source entity are
 * static, so they outlive each command instance.
 */
using System;
using System.Windows.Forms;

using System.IO;

using NORBEVIA.UIProcess.Dialog;

using VDrawI5;

using DrawLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using System.IO.IsolatedStorage;

namespace NORBEVIA.CAD.Entities
{
    public class MatchProp : CADCommand
    {
        /// <summary>
        /// Destination entities, taken from the existing selection or gathered interactively in
        /// Run, and emptied before Run returns.
        /// </summary>
        private vdSelection curSel = null;

        /// <summary>
        /// Last keyword recorded by GetComnandErr, CancelCmd or PosCommandString; "CANCEL" or
        /// "ENTER" makes Run's source loop end the command.
        /// </summary>
        private string extraCmd = "";

        /// <summary>
        /// Category of the picked source: dimension, text, hatch, or a generic figure for every
        /// other entity type.
        /// </summary>
        private String sourceType = String.Empty;
        private String postString = null;

        /// <summary>
        /// Static, so one source entity is shared by every MatchProp instance.
        /// </summary>
        private static vdFigure sourceObj;

        private PropSettingDlg dlg;

        /// <summary>
        /// Static flag set: created once by the first constructor with every check on, kept for
        /// later commands, and replaced by whatever the settings dialog returns.
        /// </summary>
        static private MatchProperty mp = null;

        /// <summary>
        /// Binds the drawing area and builds the selection behavior over the shared flag set, so
        /// destinations are matched with the current checks.
        /// </summary>
        public MatchProp(DrawLib.VCadDrawTool DrawA)
        {
            DrawArea = DrawA;

            if (mp == null)
            {
                mp = new MatchProperty();

                mp.ColorCheck = true;
                mp.LayerCheck = true;
                mp.LinetypeCheck = true;
                mp.LTScaleCheck = true;
                mp.ThicknessCheck = true;
                mp.DimCheck = true;
                mp.TextCheck = true;
                mp.HatchCheck = true;
            }

            selectBehavior = new SelectMatch(DrawArea, mp);
        }

        #region CAD Event
        /// <summary>
        /// Records the click position in shared static fields; the levels this command sets (1 and
        /// 2) are both below 5, so every click is stored.
        /// </summary>
        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            if (askLevel < 5)
            {
                CADCommand.lastPosX = e.x;
                CADCommand.lastPosY = e.y;
            }
        }
        #endregion

        #region Function
        // MATCHPROP 명령 수행(인수값을 Routing) 
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "MATCHPROP");

            // 이전까지의 GripSelSet 을 Remove 함 
            RemoveGripSelSet();     
    
            // The cursor file is found relative to the startup folder: up one level, then into the
            // data folder's icon directory.
            DirectoryInfo currentDirectory = new DirectoryInfo(Application.StartupPath);
            String path = currentDirectory.FullName + "\\..\\data\\CADSupport\\ico\\";
            
            string strCurFile = path + "match.cur";

            object Point = null;

            bool loop = true;
            // GetEntity yields null when nothing is picked, so the loop re-prompts until an entity
            // is chosen or extraCmd turns into CANCEL or ENTER.
            while (loop)
            {
                if (extraCmd == "CANCEL" || extraCmd == "ENTER")
                {
                    // Leaving here restores the pointer and echoes the prompt before sourceObj is
                    // touched, because sourceObj may still be null.
                    DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;

                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                    ExitCommandString();
                    return 0;
                }

                // Level 1 selects the source prompt in Ask and makes GetComnandErr accept only
                // empty input.
                askLevel = 1;

                CADCommand.label.Text = Ask("");

                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                DrawArea.SetSelectCursor();
                sourceObj = DrawArea.VirtualVdraw.Utility.GetEntity(ref Point);

                if (sourceObj != null)
                {
                    // The dotted highlight marks the source while destinations are chosen; Run
                    // sets it back to normal just before returning.
                    sourceObj.HighLight = VdConstHighLight.VdHightLightDot;
                    sourceObj.Invalidate();
                }

                DrawArea.SetDefaultCursor();

                if (sourceObj != null)
                {
                    if (sourceObj.Type == "VDDIMENSION")
                    {
                        sourceType = "VDDIMENSION";
                    }
                    else if (sourceObj.Type == "VDTEXT")
                    {
                        sourceType = "VDTEXT";
                    }    
                    else if (sourceObj.Type == "VDPOLYHATCH")
                    {
                        sourceType = "VDPOLYHATCH";
                    }
                    else
                    {
                        sourceType = "VDFIGURE ";
                    }

                    // The custom cursor shows that the command is now picking destinations;
                    // clearing loop leaves the source loop.
                    DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_CUSTOM;
                    DrawArea.VirtualVdraw.MouseIconFile = strCurFile;
                    loop = false;
                }
            }

            CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

            // Level 2 selects the destination prompt; "S" typed here opens the settings dialog via
            // PosCommandString.
            askLevel = 2;

            CADCommand.label.Text = Ask("");

            CADCommand.cmdLine.Text = "";
            CADCommand.cmdLine.Focus();

            curSel = DrawArea.GetSelection();
            // With nothing preselected, the source is first handed to the selection behavior, and
            // then curSel is filled interactively; curSel is used whether or not that call reports
            // success.
            if (curSel.Count == 0)
            {
                selectBehavior.SetSourceObj(sourceObj);
                if (GetSelectionEntities(ref curSel))
                {
                }
            }
            else
            {
                CADCommand.cmdEdit.AppendText("\n" + curSel.Count + " " + TC._K("FOUND"));
                DrawArea.SelectionGripSetting(curSel, false);
            }        

            // RemoveAll empties the set after CmdSelect, so the next command starts without these
            // entities selected.
            if (curSel != null)
            {
                DrawArea.VirtualVdraw.CommandAction.CmdSelect(curSel);
                curSel.Invalidate();
                curSel.RemoveAll();
            }
         
            ExitCommandString();
            sourceObj.HighLight = VdConstHighLight.VdHightLightShowNormal;
            sourceObj.Invalidate();
            DrawArea.SetDefaultCursor();
            DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;

            return 0;
        }

        /// <summary>
        /// Builds the localized header followed by the name of each enabled check, in fixed order
        /// and joined by spaces; with only color and layer on it reads header, color, layer. If the
        /// flag set is null, only the header is returned.
        /// </summary>
        private string OutMatchStringTrue()
        {
            string outString = TC._K("CURRENTACTIVESETTINGS");

            if (mp != null)
            {
                if (mp.ColorCheck)
                {
                    outString += " " + TC._K("COLOR");
                }
                if (mp.LayerCheck)
                {
                    outString += " " + TC._K("LAYER_S");
                }
                if (mp.LinetypeCheck)
                {
                    outString += " " + TC._K("LTYPE");
                }
                if (mp.LTScaleCheck)
                {
                    outString += " " + TC._K("LTSCALE");
                }
                if (mp.ThicknessCheck)
                {
                    outString += " " + TC._K("THICKNESS_S");
                }
                if (mp.DimCheck)
                {
                    outString += " " + TC._K("DIMENSION");
                }
                if (mp.TextCheck)
                {
                    outString += " " + TC._K("TEXT");
                }
                if (mp.HatchCheck)
                {
                    outString += " " + TC._K("HATCH");
                }
            }

            return outString;
        }

        #endregion

        #region Prompt 
        /// <summary>
        /// Chooses the prompt by askLevel: 1 asks for the source, 2 asks for destinations or
        /// settings, and anything else gives the default command prompt.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return TC._K("SELECTSOURCEOBJECT");
                case 2:
                    return TC._K("SETTINGSELECTDESTINATIONOBJECTS");
                default:
                    return STR_COMMAND;
            }
        }
        #endregion 

        #region preprocess 
        /// <summary>
        /// At level 1 only empty input passes; it sets extraCmd to ENTER and posts the input, so
        /// Run's next loop check ends the command.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            base.PosCommandString(cmdStr);
            postString = cmdStr;
            if (askLevel == 1)
            {
                string errChk = GetComnandErr(cmdStr);
                if (errChk == "OK")
                {
                    extraCmd = "ENTER";
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(errChk);
                }
            }
            if (askLevel == 2)
            {
                string errChk = GetComnandErr(cmdStr);

                if (errChk == "OK")
                {
                    // The modal dialog is seeded with mp and its result replaces mp. An empty
                    // string is then posted to the control, and the echo and the list of active
                    // checks are written.
                    if (cmdStr == "S")
                    {                   
                        dlg = new PropSettingDlg(DrawArea);
                        
                        dlg.Owner =  _UIMgr.MainForm;
                        dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
                        dlg.MatchProp = mp;
                        dlg.ShowDialog(_UIMgr);
                        mp = dlg.MatchProp;
                                      
                        DrawArea.VirtualVdraw.PostCommandString("");
                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + cmdStr);

                        string msg = OutMatchStringTrue();

                        CADCommand.cmdEdit.AppendText("\n" + msg);
                    }
                    else if (cmdStr == "")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    CADCommand.ErrorCommandOut(errChk);
                }
            }
        }

        /// <summary>
        /// At level 2 the base check decides every input except "S". extraCmd is overwritten with
        /// the input before the level rules run, so "S" leaves extraCmd as "S".
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 2)
            {
                string ret = base.GetComnandErr(cadCmd);
                if (!(cadCmd == "S"))
                {
                    return ret;
                }
            } 
            extraCmd = cadCmd;
            if (askLevel == 1)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return TC._K("POINTOROPTIONKEYWORDREQUIRED");
                }
            }
            else if (askLevel == 2)
            {
                if (cadCmd == "")
                {
                    extraCmd = "ENTER";
                    return "OK";
                }
                else if (cadCmd == "S")
                {
                    return "OK";
                }
                else
                {
                    return TC._K("POINTOROPTIONKEYWORDREQUIRED");
                }
            }
            else
            {
                // Outside levels 1 and 2, blank input yields the default command prompt and
                // anything else is accepted.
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
        #endregion 

        #region Prompt 
        /// <summary>
        /// Control prompts are split into non-blank text and blank or single-space text; both
        /// handlers here have empty bodies, so this command shows no control prompts.
        /// </summary>
        public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            string text = e.promptText;
            if (text != " " && text != String.Empty)
            {
                CadPrompt(text, e);
            }
            else
            {
                AddcmdEditLast(text, e);
            }
        }

        public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
        }

        public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
        }     
        #endregion 

        #region Command preprocess 
        /// <summary>
        /// Recording the cancel keyword lets Run's source loop end the command on its next check.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }
        #endregion 

        #region CommandAction
        public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            base.CommandActionDraw(sender, e);
        }
        #endregion

        public int ExtraRun()
        {
            return 0;
        }
    }
}
