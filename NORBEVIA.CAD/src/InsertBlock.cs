/*
 * Inserts a named block into the drawing as an interactive command. Run shows a modal dialog that
 * picks the block and preset values, then builds a temporary "RECTANGLE" block from the chosen
 * block's bounding box, which serves as the live preview. For each of insertion point, scale and
 * rotation that the dialog marks for on-screen entry, a prompt loop sets askLevel and waits in
 * GetPoint or GetLine. Meanwhile PosCommandString (validated by GetComnandErr) and
 * CommandActionDraw write the shared fields insPnt, xScale, yScale and rotation. After each step
 * CheckCancel looks for "CANCEL" in extraCmd, and Draw finally inserts the real block from those
 * fields.
 */
using System;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;
using DrawLib;
using AxVDrawLib5;

namespace NORBEVIA.CAD.Entities
{
    public class InsertBlock : CADCommand
    {
        /// <summary>
        /// Passed to CreateInstance in CommandActionDraw, whose result is cast to vdInsert, so this
        /// value must name the library's insert entity type.
        /// </summary>
        private const VDrawI5.VdConstObjectType InsertObjectType = (VDrawI5.VdConstObjectType)17;
        /// <summary>
        /// Pen handed to Select_Pen before each preview entity is drawn.
        /// </summary>
        private const VDrawI5.VdConstPen PreviewPen = (VDrawI5.VdConstPen)0;

        /// <summary>
        /// Kept after Run because Draw still reads the block name and explode flag from the dialog.
        /// </summary>
        InsertBlockDlg dlg;
        /// <summary>
        /// Preview switch: CommandActionDraw draws and updates fields only while this is true, so
        /// the prompt loops set it around their GetPoint calls.
        /// </summary>
        bool isDraw;
        /// <summary>
        /// Insertion point as a drawing-library point object. The dialog branches, the prompts and
        /// the level 1/5 preview all write it, and it anchors the level 6/7 preview and Draw.
        /// </summary>
        object insPnt;
        /// <summary>
        /// Scale factors and rotation used by Draw; rotation is kept in radians, converted from the
        /// dialog or typed degrees.
        /// </summary>
        double xScale;
        double yScale;
        double rotation;
        /// <summary>
        /// Last raw input, written by GetComnandErr, CancelCmd or MouseDown; prompt loops retry on
        /// "ENTER" and CheckCancel aborts on "CANCEL".
        /// </summary>
        string extraCmd;
        /// <summary>
        /// Set to "S" or "R" by a typed option at askLevel 1; Run reads it after
        /// InsertPointOrOption returns false to pick the next prompt.
        /// </summary>
        private string SRmode = "";
        string postString;

        /// <summary>
        /// Divisor that turns picked distances into scale factors. Example: a 50-unit pick with
        /// insertScale 10 gives a factor of 5; a zero value gives infinite or NaN factors.
        /// </summary>
        double insertScale;
        /// <summary>
        /// Write-only setter for insertScale; Run overwrites insertScale with dScale, so a value
        /// set here before Run does not survive it.
        /// </summary>
        public double bScale
        {
            set
            {
                insertScale = value;
            }
        }

        /// <summary>
        /// Only the drawing tool is stored here; every other field is set up by Run.
        /// </summary>
        public InsertBlock(VCadDrawTool DrawA)
        {
            this.DrawArea = DrawA;
        }

        /// <summary>
        /// A right click (button 2) at the first prompt records "RIGHT", which matches neither the
        /// "ENTER" retry nor the "CANCEL" abort checks.
        /// </summary>
        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            if (e.button == 2 && this.askLevel == 1)
            {
                extraCmd = "RIGHT";
            }
        }

        /// <summary>
        /// Rubber-band preview. At askLevel 6 and 7 this handler is also where the on-screen scale
        /// and rotation values are produced, because it writes them back into the fields.
        /// </summary>
        public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            if (isDraw)
            {
                // A fresh insert of the temporary outline block each frame, so the preview shows
                // the chosen block's bounding rectangle rather than its full geometry.
                VDrawI5.vdInsert insertBlock = (VDrawI5.vdInsert)DrawArea.VirtualVdraw.CreateInstance(InsertObjectType);
                insertBlock.BlockName = "RECTANGLE";

                // Insertion prompts: the cursor is the insertion point, and it is stored in insPnt
                // so later scale and rotation previews stay anchored there.
                if (this.askLevel == 1 || this.askLevel == 5)
                {
                    insertBlock.InsertionPoint = e.currentPoint.Value;
                    insertBlock.Xscale = xScale;
                    insertBlock.Yscale = yScale;
                    insertBlock.Rotation = rotation;
                    insPnt = insertBlock.InsertionPoint;
                }
                else if (this.askLevel == 6)
                {
                    // Scale from the cursor offset to the insertion point. Example: insertion
                    // (10,20), cursor (60,45), insertScale 5 gives Xscale 10 and Yscale 5; a
                    // cursor left of or below the point gives negative factors.
                    insertBlock.InsertionPoint = insPnt;
                    double[] insPntArray = DrawArea.GetObjectToPt(insertBlock.InsertionPoint);
                    insertBlock.Xscale = (e.currentPoint.x - insPntArray[0]) / this.insertScale;
                    insertBlock.Yscale = (e.currentPoint.y - insPntArray[1]) / this.insertScale;
                    insertBlock.Rotation = rotation;
                    // Stored back so that the value under the cursor when the prompt ends is what
                    // Draw uses.
                    this.xScale = insertBlock.Xscale;
                    this.yScale = insertBlock.Yscale;
                }
                else if (this.askLevel == 7)
                {
                    insertBlock.InsertionPoint = insPnt;
                    insertBlock.Xscale = xScale;
                    insertBlock.Yscale = yScale;
                    // Angle from insertion point to cursor, applied about insPnt, then read back
                    // from Rotation so Draw gets the same angle.
                    insertBlock.Rotate(insPnt, DrawArea.VirtualVdraw.Utility.geomAngle(insPnt, e.currentPoint.Value));
                    this.rotation = insertBlock.Rotation;
                }

                e.render.Select_Pen(PreviewPen, 7, 0);
                // Update precedes DrawEntity so the insert reflects the scale and rotation just
                // set.
                insertBlock.Update();
                e.render.DrawEntity(insertBlock);
            }
        }

        /// <summary>
        /// Maps askLevel to a translated prompt; levels 2/6 and 3/7 share text, differing only in
        /// whether the preview runs.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (this.askLevel)
            {
                case 1: return TC._K("INSERTPOINTOR[SCALESROTATIONR]");
                case 2: return TC._K("SCALEFACTOR_");
                case 3: return TC._K("ROTATIONANGLE_CK_IBLOCK");
                case 4: return TC._K("SECONDPOINT");
                case 5: return TC._K("INSERTPOINT");
                case 6: return TC._K("SCALEFACTOR_");
                case 7: return TC._K("ROTATIONANGLE_CK_IBLOCK");

                default: return STR_COMMAND;
            }
        }

        /// <summary>
        /// Returns true after erasing the temporary outline block, ending the command string and
        /// restoring the cursor; callers then return at once, as Run's own tail performs the same
        /// cleanup.
        /// </summary>
        public bool CheckCancel()
        {
            if (this.extraCmd == "CANCEL")
            {
                VDrawI5.vdBlock block = DrawArea.VirtualVdraw.ActiveDocument.Blocks.FindName("RECTANGLE");
                block.Erase();
                ExitCommandString();
                this.DrawArea.SetDefaultCursor();
                return true;
            }

            return false;
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            // The dialog is modal, so every dlg read below sees the values confirmed when it
            // closed.
            RemoveGripSelSet();
            dlg = new InsertBlockDlg(DrawArea);
            dlg.Owner = this._UIMgr.MainForm;
            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name,false);
            dlg.ShowDialog(this._UIMgr);
            CommandHeadWrite(strCmd.Trim(), "DDINSERT");


            // An empty block name ends the command before the temporary block exists, so no erase
            // is needed on this path.
            if (dlg.bName == null || dlg.bName == "")
            {
                cmdEdit.AppendText("\n" + label.Text + TC._K("*CANCEL*"));
                return 0;
            }

            // dScale comes from the base command and overrides any bScale value.
            insertScale = dScale;

            xScale = dlg.sX;
            yScale = dlg.sY;
            // Dialog angle is in degrees; for example 90 becomes about 1.5708 radians.
            rotation = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(dlg.rot);
            DrawArea.GetPtToObject(dlg.iX, dlg.iY, dlg.iZ);

            VDrawI5.vdBlock block = DrawArea.VirtualVdraw.ActiveDocument.Blocks.FindName(dlg.bName);
            object wCorner = block.GetBoundingBox();
            // The box converts to four numbers read as two corners. Example: (2,3) and (12,8) give
            // a 10 by 5 rectangle placed at (2,3).
            double[] iworldArray = DrawArea.GetObjectToPt(wCorner);
            double wX = iworldArray[2] - iworldArray[0];
            double wY = iworldArray[3] - iworldArray[1];

            // Same origin as the real block, so the preview outline sits relative to the same base
            // point the real insert will use.
            VDrawI5.vdBlock tempBlock = DrawArea.VirtualVdraw.ActiveDocument.Blocks.Add("RECTANGLE", block.origin);
            object tempPt = DrawArea.GetPtToObject(iworldArray[0], iworldArray[1]);
            tempBlock.AddRect(tempPt, wX, wY);
            tempBlock.Update();

            // Point cursor for the picking steps; every exit path resets to the default cursor.
            DrawArea.SetPointCursor();

            // Each dialog flag means that value is taken on screen rather than from the dialog;
            // the eight branches cover every combination.
            if (dlg.isInsert && !dlg.isScale && !dlg.isRotation)//삽입점
            {
                // A picked point means the dialog scale and rotation are used as they are.
                if (this.InsertPointOrOption() == true)
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    Draw();
                }
                else
                {
                    // No point: the first prompt ended with a typed S/R option, cancel or other
                    // input. If SRmode is neither S nor R, nothing is drawn and the cleanup at the
                    // end runs.
                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    // Option S asks a typed or two-point scale first, then the insertion point.
                    if (this.SRmode == "S")
                    {
                        SetScale();
                        if (CheckCancel())
                            return 0;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        InsertPoint();
                        if (CheckCancel())
                            return 0;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        Draw();
                    }
                    else if (this.SRmode == "R")
                    {
                        SetRotation();
                        if (CheckCancel())
                            return 0;
 
                        if (CheckCancel())
                            return 0;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        InsertPoint();
                        if (CheckCancel())
                            return 0;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        Draw();
                    }
                }
            }
            else if (dlg.isInsert && dlg.isScale && !dlg.isRotation)//삽입점 + 축척
            {
                // Point picked, then scale is taken from the cursor preview or typed input.
                if (this.InsertPointOrOption() == true)
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    SetScaleScreen();
                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    Draw();
                }
                else
                {
                    // Records whether the S option already supplied a scale, so the on-screen
                    // scale prompt is skipped; after R the scale is still asked on screen.
                    bool isSacle = false;

                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                    if (this.SRmode == "S")
                    {
                        SetScale();
                        isSacle = true;
                    }
                    else if (this.SRmode == "R")
                    {
                        SetRotation();
                    }

                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    InsertPoint();
                    if (CheckCancel())
                        return 0;

                    if (!isSacle)
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        SetScaleScreen();
                        if (CheckCancel())
                            return 0;
                    }
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    Draw();
                }
            }
            else if (dlg.isInsert && dlg.isScale && dlg.isRotation)//삽입점 + 축적 + 회전
            {
                if (this.InsertPointOrOption() == true)
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    SetScaleScreen();
                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    SetRotationScreen();
                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    Draw();
                }
                else
                {
                    // Each flag skips the matching on-screen prompt when the S or R option already
                    // supplied that value.
                    bool isSacle = false;
                    bool isRotation = false;

                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                    if (this.SRmode == "S")
                    {
                        SetScale();
                        isSacle = true;
                    }
                    else if (this.SRmode == "R")
                    {
                        SetRotation();
                        isRotation = true;
                    }

                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    InsertPoint();
                    if (CheckCancel())
                        return 0;

                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    // Scale and rotation screen prompts run back to back here, each followed by a
                    // cancel check.
                    if (!isSacle)
                    {
                        SetScaleScreen();
                        if (CheckCancel())
                            return 0;
                    }
                    if (!isRotation)
                    {
                        SetRotationScreen();
                    }
                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    Draw();
                }
            }
            else if (dlg.isInsert && !dlg.isScale && dlg.isRotation)//삽입점 + 회전
            {
                if (this.InsertPointOrOption() == true)
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    SetRotationScreen();
                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    Draw();
                }
                else
                {
                    // Option S here replaces the dialog scale even though scale was not marked for
                    // screen entry; rotation is asked on screen only if R was not chosen.
                    bool isRotation = false;

                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                    if (this.SRmode == "S")
                    {
                        SetScale();
                    }
                    else if (this.SRmode == "R")
                    {
                        SetRotation();
                        isRotation = true;
                    }

                    if (CheckCancel())
                        return 0;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    InsertPoint();
                    if (CheckCancel())
                        return 0;

                    if (!isRotation)
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        SetRotationScreen();
                        if (CheckCancel())
                            return 0;
                    }
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    Draw();
                }
            }
            else if (!dlg.isInsert && dlg.isScale && !dlg.isRotation)//축척
            {
                // No insertion prompt, so the dialog point goes into insPnt, which the scale
                // preview uses as its anchor.
                object iPt = DrawArea.GetPtToObject(dlg.iX, dlg.iY, dlg.iZ);
                insPnt = iPt;
                SetScaleScreen();
                if (CheckCancel())
                    return 0;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                Draw();
            }
            else if (!dlg.isInsert && dlg.isScale && dlg.isRotation)//축척 + 회전
            {
                object iPt = DrawArea.GetPtToObject(dlg.iX, dlg.iY, dlg.iZ);
                insPnt = iPt;
                SetScaleScreen();
                if (CheckCancel())
                    return 0;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                SetRotationScreen();
                if (CheckCancel())
                    return 0;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                Draw();
            }
            else if (!dlg.isInsert && !dlg.isScale && dlg.isRotation)//회전
            {
                object iPt = DrawArea.GetPtToObject(dlg.iX, dlg.iY, dlg.iZ);
                insPnt = iPt;
                SetRotationScreen();
                if (CheckCancel())
                    return 0;
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                Draw();
            }
            else if (!dlg.isInsert && !dlg.isScale && !dlg.isRotation)
            {
                // Nothing is asked on screen, so every value is taken from the dialog.
                object iPt = DrawArea.GetPtToObject(dlg.iX, dlg.iY, dlg.iZ);
                insPnt = iPt;
                xScale = dlg.sX;
                yScale = dlg.sY;
                rotation = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(dlg.rot);

                Draw();
            }

            // Normal ending: the temporary outline block is removed only after Draw has inserted
            // the real block.
            tempBlock.Erase();
            ExitCommandString();
            this.DrawArea.SetDefaultCursor();
            return 0;
        }

        /// <summary>
        /// First prompt, accepting a point or the S/R option. It returns true with insPnt set when
        /// a point is picked and repeats with an error on bare ENTER. Any other ending returns
        /// false, leaving Run to inspect extraCmd and SRmode.
        /// </summary>
        bool InsertPointOrOption()
        {
            while (true)
            {
                this.askLevel = 1;
                label.Text = this.Ask("");
                cmdLine.Text = "";
                this.isDraw = true;
                object inPt = this.GetPoint();
                this.isDraw = false;

                if (inPt != null)
                {
                    this.insPnt = inPt;
                    return true;
                }
                if (this.extraCmd == "ENTER")
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
                    this.extraCmd = "";
                    continue;
                }
                else
                {
                    break;
                }

            }

            return false;
        }

        /// <summary>
        /// Insertion point asked after an S/R option. With no point and no ENTER, insPnt keeps its
        /// last value, which during this prompt includes cursor positions written by the preview.
        /// </summary>
        void InsertPoint()
        {
            while (true)
            {
                this.askLevel = 5;
                label.Text = this.Ask("");
                cmdLine.Text = "";
                this.isDraw = true;
                object inPt = this.GetPoint();
                this.isDraw = true;
                if (inPt == null)
                {
                    if (this.extraCmd == "ENTER")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
                        this.extraCmd = "";
                        continue;
                    }
                    else
                        break;
                }
                else
                {
                    this.insPnt = inPt;
                    break;
                }

            }
        }

        /// <summary>
        /// Uniform scale from a typed number (stored by PosCommandString) or from two points.
        /// Example: (0,0) to (30,40) is 50 units, so with insertScale 10 both factors become 5.
        /// </summary>
        void SetScale()
        {
            while (true)
            {
                this.askLevel = 2;
                label.Text = this.Ask("");
                cmdLine.Text = "";
                object inPt1 = GetPoint();

                if (inPt1 == null)
                {
                    if (this.extraCmd == "ENTER")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + TC._K("REQUIRESNUMERICSCALEFACTOR2DCORNERPOINT"));
                        this.extraCmd = "";
                        continue;
                    }
                    else
                        break;
                }
                else
                {
                    object inPt2 = SetSecondPoint(inPt1);
                    if (inPt2 == null)
                        break;
                    // The second point is asked through a rubber line from the first, and leaving
                    // it unset keeps the earlier scale.
                    xScale = DrawArea.VirtualVdraw.Utility.geomDistance(inPt1, inPt2) / this.insertScale;
                    yScale = xScale;
                    break;
                }
            }
        }

        /// <summary>
        /// Live scale prompt. The value GetPoint returns is not read; the scale comes from the
        /// preview's cursor offset or from a typed number, and only bare ENTER repeats the prompt.
        /// </summary>
        void SetScaleScreen()
        {
            while (true)
            {
                this.askLevel = 6;
                label.Text = this.Ask("");
                cmdLine.Text = "";
                this.isDraw = true;
                object val = GetPoint();
                this.isDraw = false;
                if (this.extraCmd == "ENTER")
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    cmdEdit.AppendText("\n" + TC._K("REQUIRESNUMERICSCALEFACTOR2DCORNERPOINT"));
                    this.extraCmd = "";
                    continue;
                }
                else
                {
                    break;
                }

            }
        }

        /// <summary>
        /// Live rotation prompt, same pattern: the angle comes from the preview or from a typed
        /// degree value.
        /// </summary>
        void SetRotationScreen()
        {
            while (true)
            {
                this.askLevel = 7;
                label.Text = this.Ask("");
                cmdLine.Text = "";
                this.isDraw = true;
                object val = GetPoint();
                this.isDraw = false;
                if (this.extraCmd == "ENTER")
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    cmdEdit.AppendText("\n" + TC._K("REQUIRESVALIDNUMERICANGLEORTWOPOINTS"));
                    this.extraCmd = "";
                    continue;
                }
                else
                {
                    break;
                }

            }
        }

        /// <summary>
        /// Rotation from typed degrees or from the angle of the line between two picked points,
        /// measured by geomAngle.
        /// </summary>
        void SetRotation()
        {
            while (true)
            {
                this.askLevel = 3;
                label.Text = this.Ask("");
                cmdLine.Text = "";
                object inPt1 = GetPoint();

                if (inPt1 == null)
                {
                    if (this.extraCmd == "ENTER")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + TC._K("REQUIRESVALIDNUMERICANGLEORTWOPOINTS"));
                        this.extraCmd = "";
                        continue;
                    }
                    else
                        break;
                }
                else
                {
                    object inPt2 = SetSecondPoint(inPt1);
                    if (inPt2 == null)
                        break;
                    this.rotation = DrawArea.VirtualVdraw.Utility.geomAngle(inPt1, inPt2);
                    break;
                }
            }
        }

        /// <summary>
        /// Echoes the previous prompt to the history, then asks for an end point with a rubber line
        /// from firPnt. It returns null when nothing is picked and the input was not ENTER.
        /// </summary>
        object SetSecondPoint(object firPnt)
        {

            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            while (true)
            {
                this.askLevel = 4;
                label.Text = this.Ask("");
                cmdLine.Text = "";
                object inPoint = GetLine(firPnt);

                if (inPoint == null)
                {
                    if (this.extraCmd == "ENTER")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + TC._K("REQUIRESVALIDNUMERICORTWOPOINTS"));
                        this.extraCmd = "";
                        continue;
                    }
                    else
                        break;
                }
                else
                {
                    return inPoint;
                }
            }

            return null;
        }

        /// <summary>
        /// Typed input handler. Object snap keywords are handled first; other input is validated
        /// for the current askLevel and either stored in the fields or posted back to the drawing
        /// control as a point string.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            this.postString = cmdStr;
            if (this.ApplyOsnap(cmdStr))
            {
                return;
            }

            if (this.askLevel == 1)
            {
                string err = GetComnandErr(cmdStr);
                string command = null;
                if (err == "OK")
                {
                    // S or R only selects the option; the null command string posted afterwards
                    // supplies no point, so the first prompt ends without one.
                    if (cmdStr == "S")
                    {
                        SRmode = "S";
                    }
                    else if (cmdStr == "R")
                    {
                        SRmode = "R";
                    }
                    else
                    {
                        command = this.CommaParsing(cmdStr);
                    }

                    DrawArea.VirtualVdraw.PostCommandString(command);
                }
                else
                {
                    CADCommand.ErrorCommandOut(err);
                }
            }
            else if (this.askLevel == 2)
            {
                string err = GetComnandErr(cmdStr);
                if (err == "OK")
                {
                    // Format is already checked as Double by GetComnandErr; the same factor goes
                    // to both axes.
                    this.xScale = Convert.ToDouble(cmdStr);
                    this.yScale = this.xScale;
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    CADCommand.ErrorCommandOut(err);
                }
            }
            else if (this.askLevel == 3)
            {
                string err = GetComnandErr(cmdStr);
                if (err == "OK")
                {
                    double ang = Convert.ToDouble(cmdStr);
                    // Typed angles are degrees; for example 45 becomes about 0.7854 radians.
                    this.rotation = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(ang);
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    CADCommand.ErrorCommandOut(err);
                }
            }
            else if (this.askLevel == 4)
            {
                string err = GetComnandErr(cmdStr);
                if (err == "OK")
                {
                    // Typed coordinates are reformatted by CommaParsing before being posted as the
                    // second point.
                    DrawArea.VirtualVdraw.PostCommandString(this.CommaParsing(cmdStr));
                }
                else
                {
                    CADCommand.ErrorCommandOut(err);
                }
            }
            else if (this.askLevel == 6)
            {
                string err = GetComnandErr(cmdStr);
                if (err == "OK")
                {
                    this.xScale = Convert.ToDouble(cmdStr);
                    this.yScale = this.xScale;
                    // Preview is switched off so CommandActionDraw's level 6 branch does not
                    // overwrite the typed scale with the cursor offset.
                    this.isDraw = false;
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    CADCommand.ErrorCommandOut(err);
                }
            }
            else if (this.askLevel == 7)
            {
                string err = GetComnandErr(cmdStr);
                if (err == "OK")
                {
                    double ang = Convert.ToDouble(cmdStr);
                    this.rotation = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(ang);
                    // Same reason: stops the level 7 preview from replacing the typed angle.
                    this.isDraw = false;
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    CADCommand.ErrorCommandOut(err);
                }
            }


        }

        /// <summary>
        /// Stores every input in extraCmd, which is how ENTER and typed values reach the prompt
        /// loops. It returns "OK" or a translated message that PosCommandString reports.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            this.extraCmd = cadCmd;
            if (DrawArea.ExistOsnapList(cadCmd))
            {
                return "OK";
            }

            if (this.askLevel == 1)
            {
                // At the first prompt the S and R option letters pass alongside a coordinate
                // string.
                if (cadCmd == "S" || cadCmd == "R")
                    return "OK";
                return CADCommand.CheckRegEx(cadCmd, "Position");
            }
            else if (this.askLevel == 2)
            {
                string check = "Double";
                if (CADCommand.CheckRegEx(cadCmd, check) == "OK")
                    return "OK";
                else
                    return TC._K("REQUIRESNUMERICSCALEFACTOR2DCORNERPOINT");
            }
            else if (this.askLevel == 3)
            {
                string check = "Double";
                if (CADCommand.CheckRegEx(cadCmd, check) == "OK")
                    return "OK";
                else
                    return TC._K("REQUIRESVALIDNUMERICANGLEORTWOPOINTS");
            }
            else if (this.askLevel == 4)
            {
                string check = "Position";
                if (CADCommand.CheckRegEx(cadCmd, check) == "OK")
                    return "OK";
                else
                    return TC._K("REQUIRESVALIDNUMERICORTWOPOINTS");
            }
            else if (this.askLevel == 5)
            {
                return CADCommand.CheckRegEx(cadCmd, "Position");
            }
            else if (this.askLevel == 6)
            {
                string check = "Double";
                if (CADCommand.CheckRegEx(cadCmd, check) == "OK")
                    return "OK";
                else
                    return TC._K("REQUIRESNUMERICSCALEFACTOR2DCORNERPOINT");
            }
            else if (this.askLevel == 7)
            {
                string check = "Double";
                if (CADCommand.CheckRegEx(cadCmd, check) == "OK")
                    return "OK";
                else
                    return TC._K("REQUIRESVALIDNUMERICANGLEORTWOPOINTS");
            }
            else
            {
                // Outside the known levels, blank input or ENTER yields STR_COMMAND; any other
                // text is accepted.
                if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
                    return STR_COMMAND;
            }
            return "OK";
        }

        /// <summary>
        /// Adds the real insert to the document from insPnt, the dialog's block name, both scales
        /// and the radian rotation, redraws it, and explodes it when the dialog asks for that.
        /// </summary>
        public override void Draw()
        {
            VDrawI5.vdInsert insBlock = DrawArea.VirtualVdraw.ActiveDocument.Entities.InsertBlock(insPnt, dlg.bName, xScale, yScale, rotation);
            insBlock.Update();

            DrawArea.VirtualVdraw.DrawEntity(insBlock, 1);
            if (dlg.isExplode)
            {
                insBlock.Explode(false);
            }
        }

        /// <summary>
        /// Stores the cancel input; the command stops at the next CheckCancel only when it equals
        /// "CANCEL".
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            this.extraCmd = cadCmd;
        }
    }
}
