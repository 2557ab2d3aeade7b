/*
 * Runs the stair drawing command. It picks a straight-plan, folding-plan or section dialog, either
 * from a mode number or from a typed S, F or C keyword, shows it modally in a loop, and carries
 * out the command the dialog returns. Run owns the loop, and OnRunCommand hands each returned
 * command to one handler per dialog kind. Each handler reads points from the drawing area, writes
 * the results into the shared ParaManager.Instance.StairStyleInCad settings and has the dialog
 * generate the drawing. A handler result of 0 closes the dialog; any other result shows it again.
 * SetAskLevel marks the active prompt so GetComnandErr can check typed input, and PosCommandString
 * stores the last posted string for IsCancelCommand to consume.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using DrawLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Parameters;

namespace NORBEVIA.CAD.Entities
{
    public class Stair : CADCommand
    {
        /// <summary>
        /// Prompt text for the stair kind. It is shown in the label while waiting for S, F or C,
        /// and it is also the prefix of the kind letter echoed to the command log.
        /// </summary>
        private string labelTxt;
        /// <summary>
        /// The last string from PosCommandString that ApplyOsnap did not consume. IsCancelCommand
        /// compares it with CANCEL and empties it on every read, so it must never be null.
        /// </summary>
        private string postStr;

        /// <summary>
        /// Keeps the drawing tool used for all later point picks and drawing calls. postStr starts
        /// as an empty string rather than null because IsCancelCommand calls CompareTo on it.
        /// </summary>
        public Stair(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            postStr = string.Empty;
            labelTxt = TC._K("CMDMSG_INPUTSTAIRKIND");
        }

        /// <summary>
        /// Modes 0, 1 and 2 open the straight-plan, folding-plan and section dialogs directly; any
        /// other mode prompts for a keyword first. Run always returns 0. It returns early without
        /// showing anything when no dialog was chosen, for example when the keyword prompt failed
        /// or the keyword was not S, F or C.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            AbstractDrawingView view;
            view = (AbstractDrawingView)_UIMgr.ViewMgr.SelectedView;
            AbstractDialog dlg = null;

            // An empty command string is echoed as STAIR, so the echoed line is never just the
            // bare label text.
            if (strCmd.Length == 0)
            {
                strCmd = "STAIR";
            }

            // CommandForm & CmdLine Output---->
            cmdEdit.AppendText("\n" + label.Text + strCmd);

            // Each fixed mode echoes the letter that stands for it, so the log reads the same as
            // when the user types S, F or C at the kind prompt.
            switch (inputMode)
            {
                case 0: // StraightPlanMode
                    cmdEdit.AppendText("\n" + labelTxt + "S");
                    label.Text = STR_COMMAND;
                    cmdLine.Text = "";
                    dlg = new StairStraightPlanDrawingDlg(view, DrawArea);
                    break;
                case 1: // FoldingPlanMode
                    cmdEdit.AppendText("\n" + labelTxt + "F");
                    label.Text = STR_COMMAND;
                    cmdLine.Text = "";
                    dlg = new StairFoldPlanDrawingDlg(view, DrawArea);
                    break;
                case 2: // SectionMode
                    cmdEdit.AppendText("\n" + labelTxt + "C");
                    label.Text = STR_COMMAND;
                    cmdLine.Text = "";
                    dlg = new StairSectionDrawingDlg(view, DrawArea);
                    break;
                // Ask level 1 makes GetComnandErr accept only S, F or C while GetString waits. If
                // GetString returns false, no dialog is built and the label goes back to the idle
                // prompt.
                default:
                    label.Text = labelTxt;
                    cmdLine.Text = "";
                    SetAskLevel(1); // SpecifyRecommend1
                    string cmd = "";
                    if (DrawArea.VirtualVdraw.Utility.GetString(ref cmd))
                    {
                        // inputMode is passed by reference so the chosen kind is kept. The loop
                        // below needs it to rebuild the same kind of dialog, which
                        // GetAbstractDialog(int) does.
                        dlg = GetAbstractDialog(cmd, ref inputMode);
                    }
                    else
                    {
                        label.Text = STR_COMMAND;
                    }
                    break;
            }

            // Null means no stair kind was chosen, so there is nothing to show and nothing to
            // close.
            if (dlg == null)
                return 0;

            // The first dialog is owned by the main form and registered with the dialog manager
            // before its first showing. The loop below runs only while dlg.IsExistManager is true.
            dlg.Owner = _UIMgr.MainForm;
            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);

            int returnValue = 0;
            // Each pass shows the dialog modally, then carries out the command it returned. A
            // handler result of 0 ends the loop. Any other result shows the dialog again, for
            // example after ROTANGLE or SELECTSTAIR.
            while (dlg.IsExistManager)
            {
                // Show StairDialog
                if (!ParaManager.Instance.StairStyleInCad.DialogLocation.IsEmpty)
                {
                    dlg.StartPosition = FormStartPosition.Manual;
                    dlg.Location = ParaManager.Instance.StairStyleInCad.DialogLocation;
                }
                dlg.ShowDialog(_UIMgr);
                // Saved after every showing, so the next showing, in this loop or in a later Run,
                // opens at the same place.
                ParaManager.Instance.StairStyleInCad.DialogLocation = dlg.Location;

                // OnRunCommand
                returnValue = OnRunCommand(dlg);
                if (returnValue == 0)
                    break;
                // If the dialog lost its manager while the handler still wants it shown again, it
                // is replaced by a new one of the same kind. The kind comes from the inputMode
                // kept since the start, which the keyword path updates by reference.
                if (!dlg.IsExistManager)
                    dlg = GetAbstractDialog(inputMode);
            }

            // returnValue is 0 here either because a handler returned 0 or because the loop never
            // ran since the first dialog had no manager. It is nonzero only when the loop
            // condition ended the loop, and then Close is not called.
            if (returnValue == 0)
                dlg.Close();
            
            // The command line goes back to the idle prompt whatever path was taken.
            label.Text = STR_COMMAND;
            cmdLine.Text = "";
            return 0;
        }

        /// <summary>
        /// Maps a typed keyword to a new dialog and reports its mode through inputMode: S gives 0,
        /// F gives 1 and C gives 2. The match is exact and case-sensitive. Any other string returns
        /// null and leaves inputMode unchanged. Unlike the int overload, this one does not call
        /// Initialize, because Run does that for the first dialog.
        /// </summary>
        private AbstractDialog GetAbstractDialog(string inputCmd, ref int inputMode)
        {
            AbstractDrawingView view;
            view = (AbstractDrawingView)_UIMgr.ViewMgr.SelectedView;
            AbstractDialog dlg = null;

            // The prompt and the typed text are echoed to the log before the match, so an unknown
            // keyword is logged as well.
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            label.Text = STR_COMMAND;
            cmdLine.Text = "";

            if (inputCmd.CompareTo("S") == 0)
            {
                dlg = new StairStraightPlanDrawingDlg(view, DrawArea);
                inputMode = 0;
            }
            else if (inputCmd.CompareTo("F") == 0)
            {
                dlg = new StairFoldPlanDrawingDlg(view, DrawArea);
                inputMode = 1;
            }
            else if (inputCmd.CompareTo("C") == 0)
            {
                dlg = new StairSectionDrawingDlg(view, DrawArea);
                inputMode = 2;
            }

            return dlg;
        }

        /// <summary>
        /// Rebuilds a dialog for a known mode and registers it the same way Run registers the first
        /// one, so the caller's loop can show it at once. Only modes 0, 1 and 2 map to a dialog.
        /// Run passes only a mode that one of those branches already produced.
        /// </summary>
        private AbstractDialog GetAbstractDialog(int inputMode)
        {
            AbstractDrawingView view;
            view = (AbstractDrawingView)_UIMgr.ViewMgr.SelectedView;
            AbstractDialog dlg = null;

            if (inputMode == 0)
                dlg = new StairStraightPlanDrawingDlg(view, DrawArea);
            else if (inputMode == 1)
                dlg = new StairFoldPlanDrawingDlg(view, DrawArea);
            else if (inputMode == 2)
                dlg = new StairSectionDrawingDlg(view, DrawArea);

            dlg.Owner = _UIMgr.MainForm;
            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);

            return dlg;
        }

        /// <summary>
        /// Turns the dialog's closing into an action. When the dialog has lost its manager and
        /// carries no command, the session counts as finished. The modify-entity highlight returns
        /// to normal, modify mode is cleared, the default cursor comes back and 0 ends Run's loop.
        /// Otherwise the handler for the dialog's runtime type runs, and its result is passed back
        /// to Run.
        /// </summary>
        private int OnRunCommand(AbstractDialog dlg)
        {
            string returnCommand = GetDialogCommand(dlg);

            if (!dlg.IsExistManager && returnCommand.Length == 0)
            {
                SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightShowNormal);
                ParaManager.Instance.StairStyleInCad.CurrentModifyMode = false;
                DrawArea.SetDefaultCursor();
                return 0;
            }

            int retValue = 0;

            // Dispatch goes by the dialog's runtime type, not by inputMode. A dialog of none of
            // the three types leaves retValue at 0, which closes it.
            if (dlg is StairStraightPlanDrawingDlg)
            {
                retValue = OnRumCommand_StairStraightPlan(dlg as StairStraightPlanDrawingDlg);
            }
            else if (dlg is StairFoldPlanDrawingDlg)
            {
                retValue = OnRumCommand_StairFoldingPlan(dlg as StairFoldPlanDrawingDlg);
            }
            else if (dlg is StairSectionDrawingDlg)
            {
                retValue = OnRumCommand_StairSection(dlg as StairSectionDrawingDlg);
            }

            // Whatever the handler returned, the prompt and cursor are reset and the modify
            // entities get the dot highlight before control goes back to Run.
            label.Text = STR_COMMAND;
            cmdLine.Text = "";
            
            DrawArea.SetDefaultCursor();
            SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightDot);
            return retValue;
        }

        /// <summary>
        /// The cast requires every dialog passed in to implement IWizardDialog. A dialog that does
        /// not raises InvalidCastException here.
        /// </summary>
        private string GetDialogCommand(AbstractDialog dlg)
        {
            return ((IWizardDialog)dlg).Command;
        }

        /// <summary>
        /// Handles the straight-plan dialog's command. PICKPOINT places stairs from picked points
        /// and returns 0. ROTANGLE picks a rotation angle and returns the True value. REDERAW
        /// regenerates and returns 0. Any other command does nothing and gives 0. Ask level is
        /// reset to 1 on every exit except the early error return, which resets it itself.
        /// </summary>
        private int OnRumCommand_StairStraightPlan(StairStraightPlanDrawingDlg dlg)
        {
            int returnValue = 0;

            switch (dlg.Command)
            {
                #region UserSelectMode
                // The shape is recorded before any pick, so it is already set for every stair this
                // loop draws.
                case "PICKPOINT":
                    {
                        ParaManager.Instance.StairStyleInCad.StairShape = (int)eStrairShapeName.Straight;
                        bool mode = true;
                        // Each pass places at most one stair. The loop repeats only while
                        // continuous insert is on and the user confirms at the continuation
                        // prompt.
                        while (mode)
                        {
                            // DrawMethod 0 takes the length, width, angle and side from three
                            // picks. Any other DrawMethod takes only the insertion point and
                            // leaves those values as the settings already hold them.
                            if (ParaManager.Instance.StairStyleInCad.DrawMethod == 0)
                            {
                                SetAskLevel(2); // SpecifyRecommend2

                                label.Text = TC._K("STAIR_PICKP1");
                                cmdLine.Text = "";
                             
                                DrawArea.SetPointCursor();

                                // The second and third picks are drawn as rubber lines from the
                                // point before. A null at any step skips the drawing and goes
                                // straight to the continuation check below.
                                object ptObj = GetPoint();
                                if (ptObj != null)
                                {
                                    // CommandForm & CmdLine Output---->
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                    label.Text = TC._K("STAIR_PICKP2");
                                    cmdLine.Text = "";
                                  
                                    object ptObj2 = GetLine(ptObj);
                                    if (ptObj2 != null)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                        label.Text = TC._K("STAIR_PICKP3");
                                        cmdLine.Text = "";
                                     
                                        object ptObj3 = GetLine(ptObj2);
                                        if (ptObj3 != null)
                                        {
                                            // CommandForm & CmdLine Output---->
                                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                            label.Text = STR_COMMAND;
                                            cmdLine.Text = "";

                                            // Calc..
                                            double[] ip1 = DrawArea.GetObjectToPt(ptObj);
                                            double[] ip2 = DrawArea.GetObjectToPt(ptObj2);
                                            double[] ip3 = DrawArea.GetObjectToPt(ptObj3);
                                            Point2D P1_IP1 = new Point2D(ip1[0], ip1[1]);
                                            Point2D P2_IP2 = new Point2D(ip2[0], ip2[1]);
                                            Point2D P3_IP3 = new Point2D(ip3[0], ip3[1]);
                                          
                                            // These are the unit directions P1→P2 and P2→P3. Only
                                            // the sign of V1 ^ V2 is used, and it chooses the side
                                            // of the P1–P2 line that is stored.
                                            Vector2D V1 = new Vector2D(P1_IP1, P2_IP2).Normalize;
                                            Vector2D V2 = new Vector2D(P2_IP2, P3_IP3).Normalize;
                                          
                                            // Kdist, stored as the stair width, is the distance
                                            // from P3 to the line through P1 and P2. EasyWidth,
                                            // stored as the stair length, is the distance from P1
                                            // to P2. Both pass through dlg.RealLength before use.
                                            double Kdist = dlg.RealLength(new Line2D(P1_IP1, P2_IP2).GetDistance(P3_IP3));
                                            double EasyWidth = dlg.RealLength(P1_IP1.GetDistance(P2_IP2));
                                            // The leftover is what the picked length keeps after
                                            // BaseWidth_A and the step run, where N steps span N−1
                                            // step widths. Example: a length of 3000 with
                                            // BaseWidth_A 900, StepWidth 250 and StepNum_A 8 gives
                                            // 3000 − (900 + 250×7) = 350.
                                            double BaseWidth_B = EasyWidth - (ParaManager.Instance.StairStyleInCad.BaseWidth_A + ParaManager.Instance.StairStyleInCad.StepWidth * (ParaManager.Instance.StairStyleInCad.StepNum_A - 1));
                                            // The rotation is the angle MeasureAngle gives for P1
                                            // toward P2, passed through M.DEG.
                                            double InsertAngle = M.DEG(DrawArea.MeasureAngle(P1_IP1.x, P1_IP1.y, P2_IP2.x, P2_IP2.y));
                                            double Side = V1 ^ V2;
                                            
                                            // To Dialog Data.
                                            ParaManager.Instance.StairStyleInCad.StairLength = EasyWidth;
                                            ParaManager.Instance.StairStyleInCad.StairWidth = Kdist;
                                            ParaManager.Instance.StairStyleInCad.RotateAngle = InsertAngle;
                                            // A positive V1 ^ V2 stores side 0; zero or a negative
                                            // value stores side 1.
                                            ParaManager.Instance.StairStyleInCad.SideOfLine = (Side > 0) ? 0 : 1;
                                            // The first pick becomes the insertion point.
                                            ParaManager.Instance.StairStyleInCad.InsertPosX = ip1[0];
                                            ParaManager.Instance.StairStyleInCad.InsertPosY = ip1[1];

                                            // Draw Stair
                                            if (NORBEVIA.MathLib.Constants.Greaterthan(BaseWidth_B, 0.0))
                                            {
                                                // Only a passing leftover is written back, so a
                                                // failed pick leaves the earlier BaseWidth_B in the
                                                // settings.
                                                ParaManager.Instance.StairStyleInCad.BaseWidth_B = BaseWidth_B;
                                                dlg.GenStairPlanDrawing();
                                                dlg.LoadDataFromView(false);
                                            }
                                            else
                                            {
                                                cmdEdit.AppendText("\n" + TC._K("STAIR_ERRORMSG"));
                                                MessageBoxEx2.Show(TC._K("STAIR_ERRORMSG"));
                                                // Without continuous insert, a failed size ends
                                                // placement at once. The handler returns the True
                                                // value so Run shows the dialog again for
                                                // correction. With continuous insert on, it goes on
                                                // to the continuation prompt instead.
                                                if (!ParaManager.Instance.StairStyleInCad.ContinuousInsert)
                                                {
                                                    dlg.LoadDataFromView(false);
                                                    SetAskLevel(1); // SpecifyRecommend1  
                                                    return (int)eBoolean.True;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // This branch picks only the insertion point. Length, width, angle
                                // and side are not changed here, and the dialog is not reloaded
                                // after drawing.
                                SetAskLevel(2); // SpecifyRecommend2
                                label.Text = TC._K("STAIR_PICKP1");
                                cmdLine.Text = "";
                                cmdLine.Focus();
                             
                                DrawArea.SetPointCursor();
                              
                                object ptObj = GetPoint();
                                if (ptObj != null)
                                {
                                    // CommandForm & CmdLine Output---->
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                    label.Text = STR_COMMAND;
                                    cmdLine.Text = "";

                                    // Calc..
                                    double[] ip1 = DrawArea.GetObjectToPt(ptObj);
                                    ParaManager.Instance.StairStyleInCad.InsertPosX = ip1[0];
                                    ParaManager.Instance.StairStyleInCad.InsertPosY = ip1[1];
                                    
                                    // Draw Stair
                                    dlg.GenStairPlanDrawing();
                                }
                            }

                            // IsCancelCommand empties postStr when read, so it is read once per
                            // pass. A cancel seen in the log or in the posted string stops
                            // placement even with continuous insert on.
                            if (!ParaManager.Instance.StairStyleInCad.ContinuousInsert || IsCancelCommand)
                            {
                                mode = false;
                            }
                            else
                            {
                                // Ask level 3 makes GetComnandErr accept only Y, N, ENTER or an
                                // empty entry while the continuation prompt waits.
                                SetAskLevel(3); // SpecifyCheckSetValue3

                                label.Text = TC._K("CMDMSG_CONTINUOUSINPUT");
                                cmdLine.Text = "";

                                string strKeyWord = "";
                                // Y or an empty entry places another stair. N, or GetString
                                // returning false, stops placement. Any other keyword logs an
                                // error and asks again. Only Y and N are echoed to the log.
                                while (true)
                                {
                                    if (!DrawArea.VirtualVdraw.Utility.GetString(ref strKeyWord))
                                    {
                                        mode = false;
                                        break;
                                    }

                                    if (strKeyWord.CompareTo("Y") == 0)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        break;
                                    }
                                    else if (strKeyWord.CompareTo("N") == 0)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        mode = false;
                                        break;
                                    }
                                    else if (strKeyWord.Length == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        cmdEdit.AppendText("\n" + TC._K("ERRMSG_INVALIDOPTIONKEYWORD"));
                                        cmdLine.Text = "";
                                    }
                                }
                              
                                // Leaves the placement loop as soon as the user declines or the
                                // prompt fails.
                                if (!mode)
                                    break;
                            }
                        }

                        // A result of 0 makes Run close the dialog once placement ends. The early
                        // error return above is the only PICKPOINT path that gives the True value.
                        returnValue = 0;
                        break;
                    }
                #endregion
                #region UserRotateMode
                // Picks a base point, then a second point on a rubber line from it. The angle
                // between them is stored as RotateAngle and the dialog is reloaded with
                // LoadDataFromView(true). A cancelled pick changes nothing. Either way the True
                // value is returned, so the dialog comes back.
                case "ROTANGLE":
                    {
                        SetAskLevel(2); // SpecifyRecommend2

                        label.Text = TC._K("BASEPOINT:");
                        cmdLine.Text = "";                        
                      
                        DrawArea.SetPointCursor();
                      
                        object ptObj = GetPoint();
                        if (ptObj != null)
                        {
                            // CommandForm & CmdLine Output---->
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                            label.Text = TC._K("ROTATIONANGLE");
                            cmdLine.Text = "";
                            
                            object ptObj2 = GetLine(ptObj);
                            if (ptObj2 != null)
                            {
                                // CommandForm & CmdLine Output---->
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                label.Text = STR_COMMAND;
                                cmdLine.Text = "";

                                // Calc..
                                double[] ipOne = DrawArea.GetObjectToPt(ptObj);
                                double[] ipTwo = DrawArea.GetObjectToPt(ptObj2);
                                Point2D P1_IP1 = new Point2D(ipOne[0], ipOne[1]);
                                Point2D P1_IP2 = new Point2D(ipTwo[0], ipTwo[1]);
                                double InsertAngle = M.DEG(DrawArea.MeasureAngle(P1_IP1.x, P1_IP1.y, P1_IP2.x, P1_IP2.y));
                                
                                // To Dialog Data.
                                ParaManager.Instance.StairStyleInCad.RotateAngle = InsertAngle;
                                dlg.LoadDataFromView(true);
                            }
                        }

                        returnValue = (int)eBoolean.True;
                        break;
                    }
                #endregion
                #region UserRegenerationMode
                // Makes the highlight of the entities being modified invisible, then regenerates
                // the plan. It returns 0 so Run closes the dialog, and OnRunCommand sets the dot
                // highlight afterwards.
                case "REDERAW":
                    {
                        SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightInvisible);
                        dlg.GenStairPlanDrawing();
                        returnValue = 0;
                        break;
                    }
                #endregion
                default:
                    break;
            }

            SetAskLevel(1); // SpecifyRecommend1  
            return returnValue;
        }

        /// <summary>
        /// Folding-plan version of the straight-plan handler. It has the same commands, prompts,
        /// pick order and continuation loop; only the width and leftover rules differ.
        /// </summary>
        private int OnRumCommand_StairFoldingPlan(StairFoldPlanDrawingDlg dlg)
        {
            int returnValue = 0;

            switch (dlg.Command)
            {
                #region UserSelectMode
                case "PICKPOINT":
                    {
                        ParaManager.Instance.StairStyleInCad.StairShape = (int)eStrairShapeName.Folding;
                        bool mode = true;
                        while (mode)
                        {
                            if (ParaManager.Instance.StairStyleInCad.DrawMethod == 0)
                            {
                                SetAskLevel(2); // SpecifyRecommend2
                                label.Text = TC._K("STAIR_PICKP1");
                                cmdLine.Text = "";
                              
                                DrawArea.SetPointCursor();
                              
                                object ptObj = GetPoint();
                                if (ptObj != null)
                                {
                                    // CommandForm & CmdLine Output---->
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                    label.Text = TC._K("STAIR_PICKP2");
                                    cmdLine.Text = "";
                               
                                    object ptObj2 = GetLine(ptObj);
                                    if (ptObj2 != null)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                        label.Text = TC._K("STAIR_PICKP3");
                                        cmdLine.Text = "";
                                     
                                        object ptObj3 = GetLine(ptObj2);
                                        if (ptObj3 != null)
                                        {
                                            // CommandForm & CmdLine Output---->
                                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                            label.Text = STR_COMMAND;
                                            cmdLine.Text = "";

                                            // Calc..
                                            double[] ip1 = DrawArea.GetObjectToPt(ptObj);
                                            double[] ip2 = DrawArea.GetObjectToPt(ptObj2);
                                            double[] ip3 = DrawArea.GetObjectToPt(ptObj3);
                                            Point2D P1_IP1 = new Point2D(ip1[0], ip1[1]);
                                            Point2D P2_IP2 = new Point2D(ip2[0], ip2[1]);
                                            Point2D P3_IP3 = new Point2D(ip3[0], ip3[1]);
                                                                                      
                                            Vector2D V1 = new Vector2D(P1_IP1, P2_IP2).Normalize;
                                            Vector2D V2 = new Vector2D(P2_IP2, P3_IP3).Normalize;
                                                                                       
                                            double Kdist = dlg.RealLength(new Line2D(P1_IP1, P2_IP2).GetDistance(P3_IP3));
                                            double EasyWidth = dlg.RealLength(P1_IP1.GetDistance(P2_IP2));
                                            // The picked width minus CenterWidth is split in two.
                                            // Example: a picked width of 2600 with CenterWidth 200
                                            // gives (2600 − 200) / 2 = 1200, which is stored as
                                            // StairWidth.
                                            double StairWidth = (Kdist - ParaManager.Instance.StairStyleInCad.CenterWidth) / 2;
                                            // The leftover subtracts BaseWidth_A, StartPos_A,
                                            // StartPos_B, BaseWidth_B2 and the run of the larger
                                            // of StepNum_A and StepNum_B. Example: length 4000,
                                            // BaseWidth_A 1000, both StartPos 0, StepWidth 250,
                                            // steps 9 and 11, BaseWidth_B2 300 gives 4000 − (1000
                                            // + 250×10 + 300) = 200.
                                            double BaseWidth_B = EasyWidth - (ParaManager.Instance.StairStyleInCad.BaseWidth_A +
                                                                              ParaManager.Instance.StairStyleInCad.StartPos_A +
                                                                              ParaManager.Instance.StairStyleInCad.StepWidth * (Math.Max(ParaManager.Instance.StairStyleInCad.StepNum_A, ParaManager.Instance.StairStyleInCad.StepNum_B) - 1) +
                                                                              ParaManager.Instance.StairStyleInCad.StartPos_B +
                                                                              ParaManager.Instance.StairStyleInCad.BaseWidth_B2);
                                            double InsertAngle = M.DEG(DrawArea.MeasureAngle(P1_IP1.x, P1_IP1.y, P2_IP2.x, P2_IP2.y));
                                            double Side = V1 ^ V2;
                                            
                                            // To Dialog Data.
                                            ParaManager.Instance.StairStyleInCad.StairLength = EasyWidth;
                                            ParaManager.Instance.StairStyleInCad.StairWidth = StairWidth;
                                            ParaManager.Instance.StairStyleInCad.RotateAngle = InsertAngle;
                                            ParaManager.Instance.StairStyleInCad.SideOfLine = (Side > 0) ? 0 : 1;
                                            ParaManager.Instance.StairStyleInCad.InsertPosX = ip1[0];
                                            ParaManager.Instance.StairStyleInCad.InsertPosY = ip1[1];

                                            // Draw Stair
                                            if (NORBEVIA.MathLib.Constants.EqualGreaterthan(BaseWidth_B, 0.0))
                                            {
                                                dlg.GenStairPlanDrawing();
                                                dlg.LoadDataFromView(false);
                                            }
                                            else
                                            {
                                                cmdEdit.AppendText("\n" + TC._K("STAIR_ERRORMSG"));
                                                MessageBoxEx2.Show(TC._K("STAIR_ERRORMSG"));
                                                // As in the straight plan, a failed size without
                                                // continuous insert reloads the dialog and returns
                                                // the True value so it is shown again.
                                                if (!ParaManager.Instance.StairStyleInCad.ContinuousInsert)
                                                {
                                                    dlg.LoadDataFromView(false);
                                                    SetAskLevel(1); // SpecifyRecommend1  
                                                    return (int)eBoolean.True;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                SetAskLevel(2); // SpecifyRecommend2

                                label.Text = TC._K("STAIR_PICKP1");
                                cmdLine.Text = "";
                               
                                DrawArea.SetPointCursor();
                              
                                object ptObj = GetPoint();
                                if (ptObj != null)
                                {
                                    // CommandForm & CmdLine Output---->
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                    label.Text = STR_COMMAND;
                                    cmdLine.Text = "";
                                  
                                    // Calc..
                                    double[] ip1 = DrawArea.GetObjectToPt(ptObj);
                                    ParaManager.Instance.StairStyleInCad.InsertPosX = ip1[0];
                                    ParaManager.Instance.StairStyleInCad.InsertPosY = ip1[1];
                                    
                                    // Draw Stair
                                    dlg.GenStairPlanDrawing();
                                }
                            }

                            // The continuation rules match the straight plan: stop unless
                            // continuous insert is on and no cancel was seen; then Y or Enter
                            // repeats and N stops.
                            if (!ParaManager.Instance.StairStyleInCad.ContinuousInsert || IsCancelCommand)
                            {
                                mode = false;
                            }
                            else
                            {
                                SetAskLevel(3); // SpecifyCheckSetValue3
                                label.Text = TC._K("CMDMSG_CONTINUOUSINPUT");
                                cmdLine.Text = "";

                                string strKeyWord = "";
                                while (true)
                                {
                                    if (!DrawArea.VirtualVdraw.Utility.GetString(ref strKeyWord))
                                    {
                                        mode = false;
                                        break;
                                    }

                                    if (strKeyWord.CompareTo("Y") == 0)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        break;
                                    }
                                    else if (strKeyWord.CompareTo("N") == 0)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        mode = false;
                                        break;
                                    }
                                    else if (strKeyWord.Length == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        cmdEdit.AppendText("\n" + TC._K("ERRMSG_INVALIDOPTIONKEYWORD"));
                                        cmdLine.Text = "";
                                    }
                                }
                              
                                if (!mode)
                                    break;
                            }
                        }

                        returnValue = 0;
                    }
                    break;
                #endregion
                #region UserRotateMode

                // Same as the straight-plan rotation, except that the cursor is not switched to
                // the point cursor before the base-point pick.
                case "ROTANGLE":
                    {
                        SetAskLevel(2); // SpecifyRecommend2

                        label.Text = TC._K("BASEPOINT:");
                        cmdLine.Text = "";
                        
                        object ptObj = GetPoint();

                        if (ptObj != null)
                        {
                            // CommandForm & CmdLine Output---->
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                            label.Text = TC._K("ROTATIONANGLE");
                            cmdLine.Text = "";
                            
                            object ptObj2 = GetLine(ptObj);

                            if (ptObj2 != null)
                            {
                                // CommandForm & CmdLine Output---->
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                label.Text = STR_COMMAND;
                                cmdLine.Text = "";

                                // Calc..
                                double[] ipOne = DrawArea.GetObjectToPt(ptObj);
                                double[] ipTwo = DrawArea.GetObjectToPt(ptObj2);
                                
                                Point2D P1_IP1 = new Point2D(ipOne[0], ipOne[1]);
                                Point2D P1_IP2 = new Point2D(ipTwo[0], ipTwo[1]);

                                double InsertAngle = M.DEG(DrawArea.MeasureAngle(P1_IP1.x, P1_IP1.y, P1_IP2.x, P1_IP2.y));

                                // To Dialog Data.
                                ParaManager.Instance.StairStyleInCad.RotateAngle = InsertAngle;
                                dlg.LoadDataFromView(true);
                            }
                        }

                        returnValue = (int)eBoolean.True;
                    }
                    break;
                #endregion
                #region UserReGenerateMode
                // Same as the straight plan: hide the modify highlight, regenerate the plan, and
                // return 0 to close the dialog.
                case "REDERAW":
                    {
                        SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightInvisible);
                        dlg.GenStairPlanDrawing();
                        returnValue = 0;
                        break;
                    }
                #endregion
                default:
                    break;
            }

            SetAskLevel(1); // SpecifyRecommend1  
            return returnValue;
        }

        /// <summary>
        /// Handles the section dialog's command. PICKPOINT places sections at single picked points.
        /// SELECTSTAIR loads an existing stair into the dialog and shows it again. REDERAW
        /// regenerates the section. Any other command gives 0.
        /// </summary>
        private int OnRumCommand_StairSection(StairSectionDrawingDlg dlg)
        {
            int returnValue = 0;

            switch (dlg.Command)
            {
                #region UserSelectMode
                case "PICKPOINT":
                    {
                        ParaManager.Instance.StairStyleInCad.StairShape = (int)eStrairShapeName.Section;
                        bool mode = true;
                        while (mode)
                        {
                            SetAskLevel(2); // SpecifyRecommend2

                            // Only the insertion point is taken here; no size is computed before
                            // GenStairSectionDrawing.
                            label.Text = TC._K("INSERTIONPOINT");
                            cmdLine.Text = "";

                            DrawArea.SetPointCursor();
                           
                            // A null pick draws nothing but still reaches the continuation check,
                            // where a cancel ends the loop.
                            object ptObj = GetPoint();
                            if (ptObj != null)
                            {
                                // CommandForm & CmdLine Output---->
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                label.Text = STR_COMMAND;
                                cmdLine.Text = "";

                                // Calc..
                                double[] ip0 = DrawArea.GetObjectToPt(ptObj);
                                ParaManager.Instance.StairStyleInCad.InsertPosX = ip0[0];
                                ParaManager.Instance.StairStyleInCad.InsertPosY = ip0[1];

                                // Draw Stair
                                dlg.GenStairSectionDrawing();
                            }

                            // Same continuation rules as the plan handlers: Y or an empty entry
                            // repeats, N or a failed GetString stops, and any other keyword asks
                            // again.
                            if (!ParaManager.Instance.StairStyleInCad.ContinuousInsert || IsCancelCommand)
                            {
                                mode = false;
                            }
                            else
                            {
                                SetAskLevel(3); // SpecifyCheckSetValue3
                                label.Text = TC._K("CMDMSG_CONTINUOUSINPUT");
                                cmdLine.Text = "";

                                string strKeyWord = "";
                                while (true)
                                {
                                    if (!DrawArea.VirtualVdraw.Utility.GetString(ref strKeyWord))
                                    {
                                        mode = false;
                                        break;
                                    }

                                    if (strKeyWord.CompareTo("Y") == 0)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        break;
                                    }
                                    else if (strKeyWord.CompareTo("N") == 0)
                                    {
                                        // CommandForm & CmdLine Output---->
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        mode = false;
                                        break;
                                    }
                                    else if (strKeyWord.Length == 0)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        cmdEdit.AppendText("\n" + TC._K("ERRMSG_INVALIDOPTIONKEYWORD"));
                                        cmdLine.Text = "";
                                    }
                                }
                              
                                if (!mode)
                                    break;
                            }
                        }

                        returnValue = 0;
                    }
                    break;
                #endregion
                #region UserSelectStair
                case "SELECTSTAIR":
                    {
                        // Ask level 1 here means GetComnandErr checks typed input during selection
                        // as an S, F or C keyword.
                        SetAskLevel(1); // SpecifyRecommend1

                        label.Text = TC._K("STAIR_SELPLANSTAIR") + ":";
                        cmdLine.Text = "";
                        object entSet = null;

                        // The flag is cleared before the first pick. After the reset, only a true
                        // IsOkSelectCommand lets a null pick fall back to the dialog's stored
                        // figure.
                        dlg.IsOkSelectCommand = false;

                        while (true)
                        {
                            DrawArea.SetSelectCursor();
                            dlg.PrevVDrawObj = DrawArea.VirtualVdraw;
                            // If GetEntity returns null and the dialog's IsOkSelectCommand is
                            // true, dlg.StairObjOnUpdateMD is used as the picked figure instead.
                            vdFigure fig = DrawArea.VirtualVdraw.Utility.GetEntity(ref entSet);


                            if (fig == null && dlg.IsOkSelectCommand)
                            {
                                fig = dlg.StairObjOnUpdateMD;
                            }

                            if (fig != null)
                            {
                                // A figure counts only if it has at least one extended property
                                // and dlg.IsValidStairEntities accepts it. Then dlg.Command is
                                // emptied and the dialog reloads its data before the loop ends.
                                if (fig.XProperties != null && fig.XProperties.Count > 0 && dlg.IsValidStairEntities(fig))
                                {
                                    // CommandForm & CmdLine Output---->
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                                    label.Text = STR_COMMAND;
                                    cmdLine.Text = "";
                                    dlg.Command = string.Empty;
                                    dlg.LoadDataFromView();
                                    break;
                                }
                            }

                            // Any other result, including a null pick with the flag unset, logs an
                            // error and waits for another pick, unless the last log line or the
                            // posted string shows a cancel.
                            if (IsCancelCommand)
                            {
                                break;
                            }
                            else
                            {
                                cmdEdit.AppendText("\n" + label.Text + TC._K("ERRMSG_INVALIDSTAIROBJECT"));
                                cmdLine.Text = "";
                            }
                        }

                        // The view named by dlg.ViewKey is made active after the loop, whether or
                        // not a stair was found.
                        _UIMgr.DialogMgr.Manager.ViewMgr.SetActiveView(dlg.ViewKey); // 다시 활성화.

                        // The True value sends the user back to the dialog whether a stair was
                        // loaded or the selection was cancelled.
                        returnValue = (int)eBoolean.True;
                    }
                    break;
                #endregion
                #region UserReGenerateMode
                // Hides the modify highlight, regenerates the section and returns 0 so Run closes
                // the dialog.
                case "REDERAW":
                    {
                        SetHighLightOfModifyEntities(VdConstHighLight.VdHightLightInvisible);
                        dlg.GenStairSectionDrawing();
                        returnValue = 0;
                        break;
                    }
                #endregion
                default:
                    break;
            }

            SetAskLevel(1); // SpecifyRecommend1  
            return returnValue;
        }

        /// <summary>
        /// Passes the shared stair style as the drawing style to the two-argument overload.
        /// </summary>
        private void SetHighLightOfModifyEntities(VdConstHighLight highLightMode)
        {
            ICadDrawingStyle drawStyle = ParaManager.Instance.StairStyleInCad;
            SetHighLightOfModifyEntities(highLightMode, drawStyle);
        }

        /// <summary>
        /// True when the last log line contains the cancel text or the last posted string was
        /// exactly CANCEL. Reading it empties postStr, so a second read in a row can only see the
        /// log line. It indexes the last element of cmdEdit.Lines, so the log needs at least one
        /// line; Run appends to the log before any handler runs.
        /// </summary>
        private bool IsCancelCommand
        {
            get
            {
                string lastText = cmdEdit.Lines[cmdEdit.Lines.Length - 1];
                bool isCancel = (lastText.IndexOf(TC._K("*CANCEL*")) >= 0 || postStr.CompareTo("CANCEL") == 0) ? true : false;
                postStr = string.Empty;
                return isCancel;
            }
        }

        /// <summary>
        /// Checks typed input against the prompt set by SetAskLevel and returns OK to accept it or
        /// an error text. Level 1 takes S, F or C. Level 2 takes an osnap name or whatever
        /// CheckRegEx allows for a position. Level 3 takes Y, N, ENTER or an empty entry. Any other
        /// level uses the position check. Matching is exact, so lowercase s or y is refused.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            string errMsg;
            if (askLevel == 1)
            {
                if (cadCmd.CompareTo("S") == 0 || cadCmd.CompareTo("F") == 0 || cadCmd.CompareTo("C") == 0)
                {
                    return "OK";
                }
                else
                {
                    errMsg = TC._K("ERRMSG_INVALIDOPTIONKEYWORD");
                    return errMsg;
                }
            }
            else if (askLevel == 2)
            {
                if (DrawArea.ExistOsnapList(cadCmd))
                {
                    return "OK";
                }
                else
                {
                    return CheckRegEx(cadCmd, "Position");
                }
            }
            else if (askLevel == 3) //중복 가능 여부
            {

                if (cadCmd.CompareTo("Y") == 0 || cadCmd.CompareTo("N") == 0 ||
                    cadCmd.Length == 0 || cadCmd.CompareTo("ENTER") == 0)
                {

                    return "OK";

                }
                else
                {
                    errMsg = TC._K("ERRMSG_INVALIDOPTIONKEYWORD");
                    return errMsg;
                }
            }
            else
            {
                return CheckRegEx(cadCmd, "Position");
            }
        }
        /// <summary>
        /// An osnap keyword consumed by ApplyOsnap goes no further. Anything else is kept in
        /// postStr, so a typed CANCEL is seen by IsCancelCommand, and is then posted to
        /// VirtualVdraw.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            if (ApplyOsnap(cmdStr))
            {
                return;
            }
            else
            {
                postStr = cmdStr;
                DrawArea.VirtualVdraw.PostCommandString(cmdStr);
            }
        }
    }
}
