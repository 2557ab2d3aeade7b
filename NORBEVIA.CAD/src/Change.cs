/*
 * Runs an interactive CHANGE command that either moves geometry to a picked point or edits shared
 * properties of a selection. Run takes the selection and asks for a point. With a point,
 * ChangePoint walks the figures and sends lines, circles, texts and block inserts to per-type
 * editors. Without one, ChangeProperty loops over colour, layer, line type, line-type scale and
 * thickness prompts. The integer askLevel ties the pieces together: every prompt sets it first,
 * Ask builds the prompt text from it, GetComnandErr validates typed input for it, PosCommandString
 * converts and forwards that input, and CommandActionDraw draws a rubber-band preview for it while
 * isDraw is true. Typed values that cannot travel as a point are kept in fields such as txtHeight,
 * txtRotation and insRotation for the editors to read, and extraCmd carries a cancel out of the
 * prompt loops.
 */
using System;
using System.Windows.Forms;
using System.Text;

using MiviTro.Geometry;
using NORBEVIA.UIProcess.Base;
using DBMS;
using NORBEVIA.UIProcess.Base.Control;
using MiviTro.Actions;
using DrawLib;
using AxVDrawLib5;
using VDrawI5;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Holds state shared between the prompts issued from Run and the callbacks (CommandActionDraw,
    /// GetComnandErr, PosCommandString, CancelCmd) that read and write the same fields while those
    /// prompts wait.
    /// </summary>
    public class Change : CADCommand
    {
        #region user variables

        /// <summary>
        /// Last command string passed to GetComnandErr or CancelCmd. The editing loops return early
        /// when it equals "CANCEL".
        /// </summary>
        private string extraCmd;

        /// <summary>
        /// Selection being edited. It is filled in Run and read by every editor and by the
        /// GetCurrent helpers, which take curSel.Last without a count check; Run has already ended
        /// the command when the count is zero.
        /// </summary>
        private vdSelection curSel;

        /// <summary>
        /// Current-value strings shown between angle brackets by Ask at levels 5 to 9. They are
        /// static, so all instances share them, but ChangeProperty recomputes the one it needs just
        /// before each prompt.
        /// </summary>
        private static string color;
        private static string layer;
        private static string ltype;
        private static string ltscale;
        private static string thickness;
        /// <summary>
        /// Property option chosen at level 4. PosCommandString stores a non-empty answer here, and
        /// ChangeProperty reads it back through GetString.
        /// </summary>
        private string Pmode;
        /// <summary>
        /// Set from a typed radius by PosCommandString at level 10.
        /// </summary>
        private double circleRadius;
        /// <summary>
        /// Height and rotation that ChangeText applies when GetLine gives no point.
        /// PosCommandString at levels 12 and 13 sets them from the typed value, or on Enter from
        /// the text's current value; txtRotation is in radians.
        /// </summary>
        private double txtHeight;
        private double txtRotation;
        /// <summary>
        /// Block rotation in radians that ChangeBlock falls back to when no rotation point is
        /// picked.
        /// </summary>
        private double insRotation;

        /// <summary>
        /// Entities currently being edited. Ask and CommandActionDraw read them, so ChangeText and
        /// ChangeBlock assign them before any of levels 11 to 17 is asked.
        /// </summary>
        private vdText curTxt;
        private vdTextstyle curTxtStyle;
        private vdInsert curIns;

        /// <summary>
        /// isDraw is true only while ChangeText, ChangeBlock or ChangeCircle wait on GetPoint or
        /// GetLine, which limits the CommandActionDraw previews to those waits. isFirst is false
        /// only for the first figure in ChangePoint; texts and blocks after it ask for their own
        /// insertion point.
        /// </summary>
        private bool isDraw;
        private bool isFirst;

        #endregion

        /// <summary>
        /// Stores the draw area that every prompt and geometry call goes through, and gives the
        /// command a SelectNormal selection behavior bound to it.
        /// </summary>
        public Change(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        public override void MouseDown(Object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
        }


        /// <summary>
        /// Draws the live preview for the current prompt. The base runs first. Then, only while
        /// isDraw is set, the case for askLevel draws from referencePoint (the base passed to
        /// GetLine) to currentPoint (the cursor). Levels 15 and 17 write the cursor-derived
        /// rotation or insertion point into curIns itself, which is why ChangeBlock restores or
        /// reapplies those values after the prompt.
        /// </summary>
        public override void CommandActionDraw(Object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            base.CommandActionDraw(sender, e);
            //Circle
            if(askLevel == 10 && isDraw)
            {
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                // Radius is the cursor's distance from the centre passed to GetLine; for example,
                // centre (0,0) and cursor (3,4) draw a circle of radius 5.
                double R = DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value);
                e.render.Drawcircle(e.referencePoint.x, e.referencePoint.y, 0, R);
            }
            //Text height
            else if(askLevel == 12 && isDraw)
            {
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                // Height follows the cursor's distance from the insertion point, while the text
                // keeps its current rotation and justification and is drawn in curTxtStyle.
                double tH = DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value);
                e.render.Drawtext(curTxt.TextString, e.referencePoint.x, e.referencePoint.y, e.referencePoint.z, curTxtStyle,
                    tH, curTxt.Rotation, curTxt.HorJustify, curTxt.VerJustify);
            }
            //Text Rotation Angle
            else if(askLevel == 13 && isDraw)
            {
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                // The angle from the insertion point to the cursor becomes the preview rotation,
                // while the text keeps its current height.
                double rotRad = DrawArea.VirtualVdraw.Utility.geomAngle(e.referencePoint.Value, e.currentPoint.Value);
                e.render.Drawtext(curTxt.TextString, e.referencePoint.x, e.referencePoint.y, e.referencePoint.z, curTxtStyle,
                    curTxt.Height, rotRad, curTxt.HorJustify, curTxt.VerJustify);
            }
            //Block Rotation Angle
            else if (askLevel == 15 && isDraw)
            {
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                double rotRad = DrawArea.VirtualVdraw.Utility.geomAngle(e.referencePoint.Value, e.currentPoint.Value);
                // Changes the real insert. ChangeBlock later overwrites Rotation either from the
                // picked point or from insRotation.
                curIns.Rotation = rotRad;
                curIns.Update();
                e.render.DrawEntity(curIns);
            }
            //Text Insert Point
            else if (askLevel == 16 && isDraw)
            {
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                // The text is drawn at the cursor with its current height and rotation. The entity
                // itself is not moved here.
                double tH = curTxt.Height;
                double rotRad = curTxt.Rotation;
                e.render.Drawtext(curTxt.TextString, e.currentPoint.x, e.currentPoint.y, e.currentPoint.z, curTxtStyle,
                    tH, rotRad, curTxt.HorJustify, curTxt.VerJustify);
            }
            //Block Insert Point
            else if (askLevel == 17 && isDraw)
            {
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                // Moves the real insert with the cursor. ChangeBlock restores the saved insertion
                // point when no point is picked.
                curIns.InsertionPoint = e.currentPoint.Value;
                curIns.Update();
                e.render.DrawEntity(curIns);
            }

        }

        /// <summary>
        /// Entry point of the command. It writes the trimmed command header, clears grip selections
        /// and obtains the selection. A failed or empty selection ends the command at once, and the
        /// empty case also redraws. Otherwise the level-3 answer decides the mode: a point edits
        /// geometry, and no point edits properties. Every path returns 0.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            string cmdStr = strCmd.Trim();
            CommandHeadWrite(cmdStr,"CHANGE");
            RemoveGripSelSet();
            DrawArea.SetPointCursor();

            curSel = DrawArea.GetSelection();
            if (!this.GetSelectionEntities(ref curSel))
            {
                ExitCommandString();
                DrawArea.SetDefaultCursor();
                return 0;
            }
            if (curSel.Count == 0)
            {
                ExitCommandString();
                DrawArea.SetDefaultCursor();
                DrawArea.Redraw();
                return 0;
            }
            // Level 3 must be set before Ask so that the prompt and the input checks in
            // GetComnandErr and PosCommandString follow the change-point rules.
            askLevel = 3;
            label.Text = Ask("");
            cmdLine.Text = "";
            DrawArea.SetPointCursor();
            // A pick or a typed position gives a point. Enter or "P" is forwarded by
            // PosCommandString as an empty string, and a null result here sends the command into
            // property editing.
            Object changePnt = this.GetPoint();
            if (changePnt == null)
            {
                ChangeProperty();
            }
            else
            {
                ChangePoint(changePnt);
            }

            // Hands the edited set to CmdSelect, returns it to normal highlighting and empties it
            // before the command exits.
            if(curSel !=null)
            {
                DrawArea.VirtualVdraw.CommandAction.CmdSelect(curSel);
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                curSel.Invalidate();
                curSel.RemoveAll();
            }
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }


        /// <summary>
        /// Applies the change point figure by figure in selection order, choosing by the entity
        /// type string; other types are skipped. isFirst is cleared before the loop and set after
        /// the first iteration, so only the first figure takes changePnt without its own prompt
        /// when it is a text or a block. A cancel seen between figures stops the loop and also
        /// skips the final echo.
        /// </summary>
        private void ChangePoint(Object changePnt)
        {
            isFirst = false;
            foreach ( vdFigure fig in curSel )
            {
                if (extraCmd == "CANCEL") return;
                switch (fig.Type)
                {
                    case "VDLINE" :
                        ChangeLine(fig, changePnt);
                        break;
                    case "VDCIRCLE" :
                        ChangeCircle(fig, changePnt);
                        break;
                    case "VDTEXT" :
                        ChangeText(fig, changePnt);
                        break;
                    case "VDINSERT": 
                        ChangeBlock(fig, changePnt);
                        break;
                }
                // This is set after the first figure even when its type was skipped. For example,
                // if a skipped entity comes first, a following text prompts for its own insertion
                // point.
                if (!isFirst) isFirst = true;
             }
            // Echoes the last prompt and input into the command history.
            cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
        }


        /// <summary>
        /// Edits one text through a fixed order of steps: insertion point, style (level 11), height
        /// (12), rotation (13), then contents (14). Each step redraws the text and checks extraCmd,
        /// returning on cancel so that the later steps are not applied. curTxt is set first because
        /// Ask and the previews read it; the copy of the original is used only to restore the
        /// insertion point.
        /// </summary>
        private void ChangeText(vdFigure fig, Object changePnt)
        {
            string Stylestr = "";
            string TextContents = "";
            vdText baseTxt = (vdText)fig;
            curTxt = baseTxt;
            // Snapshot taken before any preview runs, used to restore the insertion point when no
            // new one is given.
            vdText initialTxt = (vdText)baseTxt.Copy();
            Object askPnt;
            // For texts after the first figure, the user picks a new insertion point with a moving
            // preview. The first text moves straight to changePnt in the else branch.
            if (isFirst)
            {
                askLevel = 16;
                AskOut();
                isDraw = true;
                askPnt = GetPoint();
                isDraw = false;
                if (askPnt == null)
                {
                    // No point was given, so the insertion point saved on entry is restored.
                    baseTxt.InsertionPoint = initialTxt.InsertionPoint;
                    baseTxt.Invalidate();
                }
                else
                {
                    // This updates only this call's changePnt; the other figures still receive the
                    // point chosen in Run.
                    changePnt = askPnt;
                    baseTxt.Invalidate();
                    baseTxt.InsertionPoint = changePnt;
                    baseTxt.Update();
                    DrawArea.VirtualVdraw.DrawEntity(baseTxt, 1);
                }

                if (extraCmd == "CANCEL") return;

            }
            else
            {
                baseTxt.Invalidate();
                baseTxt.InsertionPoint = changePnt;
                baseTxt.Update();
                DrawArea.VirtualVdraw.DrawEntity(baseTxt, 1);

            }

            // The style is looked up from the name the text has now, before level 11 may change
            // it. The height and rotation previews draw with this style.
            vdTextstyle txtst = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName( baseTxt.StyleName); ;
            
            curTxtStyle = txtst;

            //Set New Text Style
            askLevel = 11;
            AskOut();
            // Echoes the current style name to the history after the prompt.
            cmdEdit.AppendText("\n" + TC._K("STYLE_CHANGE") + ":" + baseTxt.StyleName);

            // An empty answer keeps the style. A non-empty one has already been checked against
            // the document's text styles by GetComnandErr at level 11.
            if (DrawArea.VirtualVdraw.Utility.GetString(ref Stylestr))
            {
                if (Stylestr != "") baseTxt.StyleName = Stylestr;
            }

            if (extraCmd == "CANCEL") return;

            //Set New Text Height
            askLevel = 12;
            AskOut();
            isDraw = true;
            // Rubber band from the insertion point. A picked point sets the height to its
            // distance; for example, insertion (0,0) and pick (0,2.5) give height 2.5.
            Object htPnt = GetLine( baseTxt.InsertionPoint);
            isDraw = false;

            if (extraCmd == "CANCEL") return;
            baseTxt.Invalidate();
            // Without a point, the height comes from txtHeight, which PosCommandString at level 12
            // set to the typed value or, on Enter, to the current height.
            if (htPnt != null)
            {
                baseTxt.Height = DrawArea.VirtualVdraw.Utility.geomDistance(baseTxt.InsertionPoint, htPnt);
            }
            else
            {
                baseTxt.Height = txtHeight;
            }
            baseTxt.Update();
            DrawArea.VirtualVdraw.DrawEntity(baseTxt,1);

            //Set New Text Angle
            askLevel =   13;
            AskOut();
            isDraw = true;
            // A picked point sets the rotation to the angle from the insertion point. Otherwise
            // txtRotation is applied; it holds the typed degrees already converted to radians, or
            // the current rotation copied on Enter.
            Object rotAngPnt = GetLine( baseTxt.InsertionPoint);
            isDraw = false;

            if (extraCmd == "CANCEL") return;
            baseTxt.Invalidate();                
            if (rotAngPnt != null)
            {
                baseTxt.Rotation = DrawArea.VirtualVdraw.Utility.geomAngle(baseTxt.InsertionPoint, rotAngPnt);
            }
            else
            {
                baseTxt.Rotation = txtRotation;
            }
            baseTxt.Update();
            DrawArea.VirtualVdraw.DrawEntity(baseTxt,1);

            //Set New Text Contents
            askLevel =   14;
            AskOut();
            // An empty answer keeps the contents; level 14 accepts any text.
            if (DrawArea.VirtualVdraw.Utility.GetString(ref TextContents))
            {
                baseTxt.Invalidate();
                if (TextContents != "") baseTxt.TextString = TextContents;
            }

            if (extraCmd == "CANCEL") return;

            baseTxt.Update();
            DrawArea.VirtualVdraw.DrawEntity(baseTxt,1);
        }

        /// <summary>
        /// Edits one block insert: insertion point, then rotation (level 15). The previews at
        /// levels 15 and 17 alter curIns directly, so the original is copied first and used to undo
        /// those preview changes.
        /// </summary>
        private void ChangeBlock(vdFigure fig , Object changePnt)
        {
            vdInsert baseIns = (vdInsert)fig;
            vdInsert initialIns = (vdInsert)baseIns.Copy();
            curIns = baseIns;

            Object askPnt;
            // Same point rule as ChangeText: only blocks after the first figure get their own
            // insertion-point prompt.
            if (isFirst)
            {
                askLevel = 17;
                AskOut();
                isDraw = true;
                askPnt = GetPoint();
                baseIns.Invalidate();
                isDraw = false;
                if (askPnt == null)
                {
                    // Undoes the preview's move by restoring the saved insertion point.
                    baseIns.InsertionPoint = initialIns.InsertionPoint;
                    baseIns.Invalidate();
                }
                else
                {
                    changePnt = askPnt;
                    baseIns.Invalidate();
                    baseIns.InsertionPoint = changePnt;
                    baseIns.Update();
                    DrawArea.VirtualVdraw.DrawEntity(baseIns, 1);
                }
                if (extraCmd == "CANCEL") return;
            }
            else
            {
                baseIns.Invalidate();
                baseIns.InsertionPoint = changePnt;
                baseIns.Update();
                DrawArea.VirtualVdraw.DrawEntity(baseIns, 1);
            }

            //Set New Rotation Angle
            askLevel = 15;
            // insRotation is reset for each block before the prompt, so a typed angle from a
            // previous block does not carry over.
            insRotation = initialIns.Rotation;
            AskOut();
            isDraw = true;
            Object rotAngPnt = GetLine(baseIns.InsertionPoint);
            isDraw = false;

            baseIns.Invalidate();
            // If no point was picked, the rotation is taken from insRotation, which starts at the
            // value saved on entry. This also discards the angle the level-15 preview wrote into curIns.
            if (rotAngPnt != null)
            {
                baseIns.Rotation = DrawArea.VirtualVdraw.Utility.geomAngle(baseIns.InsertionPoint, rotAngPnt);
            }
            else
            {
                baseIns.Rotation = insRotation;
            }
            baseIns.Update();
            DrawArea.VirtualVdraw.DrawEntity(baseIns,1);
        }

        /// <summary>
        /// Moves whichever end of the line is nearer the change point; on a tie, the end point
        /// moves. Example: start (0,0), end (10,0) and point (2,1) give d1 ≈ 2.24 and d2 ≈ 8.06, so
        /// the start point becomes (2,1) and the end point stays.
        /// </summary>
        private void ChangeLine(vdFigure fig , Object changePnt)
        {
            vdLine Lin = (vdLine)fig;
            double d1 = DrawArea.VirtualVdraw.Utility.geomDistance(Lin.StartPoint, changePnt);
            double d2 = DrawArea.VirtualVdraw.Utility.geomDistance(Lin.EndPoint, changePnt);
            Lin.Invalidate();
            if (d1 < d2)
            {
                Lin.StartPoint = changePnt;
            }
            else
            {
                Lin.EndPoint = changePnt;
            }
            Lin.Update();
            DrawArea.VirtualVdraw.DrawEntity(Lin,1);
        }

        /// <summary>
        /// With a single selected figure, the radius is taken straight from the change point; for
        /// example, centre (0,0) and point (3,4) give radius 5. With more figures, the change point
        /// is not used: each circle asks for its own radius through a rubber band from its centre,
        /// and no point leaves the radius unchanged.
        /// </summary>
        private void ChangeCircle(vdFigure fig, Object changePnt)
        {
            vdCircle Circl = (vdCircle)fig;
            if (curSel.Count == 1)
            {
                double d1 = DrawArea.VirtualVdraw.Utility.geomDistance(Circl.CenterPoint, changePnt);
                Circl.Radius = d1;
                Circl.Update();
                DrawArea.VirtualVdraw.DrawEntity(Circl,1);
            }
            else
            {
                askLevel = 10;
                AskOut();
                isDraw = true;
                Object radPnt = GetLine(Circl.CenterPoint);
                isDraw = false;
   
                if (extraCmd == "CANCEL") return;
     
                if (radPnt != null)
                {
                    Circl.Radius = DrawArea.VirtualVdraw.Utility.geomDistance(Circl.CenterPoint, radPnt);
                    Circl.Update();
                    DrawArea.VirtualVdraw.DrawEntity(Circl,1);
          
                }
            }
        }


        /// <summary>
        /// Moves the finished prompt and input into the history, then builds the next prompt from
        /// askLevel. Callers therefore set askLevel, and any value Ask shows, before calling it.
        /// </summary>
        private void AskOut()
        {
            cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
            label.Text = Ask("");
            cmdLine.Text = "";
        }


        /// <summary>
        /// Repeats the level-4 property menu until GetString fails, an unmatched answer is read, or
        /// a cancel is seen. For each option it sets the level, computes the selection's current
        /// value into the static field that Ask shows, prompts through AskOut and applies the
        /// answer to every figure. The current value must be computed before AskOut because Ask
        /// reads it.
        /// </summary>
        private void ChangeProperty()
        {
            bool change = true;
            while (change)
            {
                if (extraCmd == "CANCEL") return;
                askLevel = 4;
                // Same echo-and-prompt steps as AskOut, written out here for level 4.
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                label.Text = Ask("");
                cmdLine.Text = "";
                // PosCommandString also sets Pmode at level 4 from a non-empty answer, and
                // GetComnandErr limits the answers to C, LA, LT, S, T or empty.
                if(DrawArea.VirtualVdraw.Utility.GetString(ref Pmode))
                {
                    if (Pmode == "C")
                    {
                        askLevel = 5;
                        color = GetCurrentColor();
                        AskOut();
                        ChangeColorProp();
                    }
                    else if (Pmode == "LA")
                    {
                        askLevel = 6;
                        layer = GetCurrentLayer();
                        AskOut();
                        ChangeLayerProp();
                    }
                    else if (Pmode == "LT")
                    {
                        askLevel = 7;
                        ltype = GetCurrentLineType();
                        AskOut();
                        ChangeLineTypeProp();
                    }
                    else if (Pmode == "S")
                    {
                        askLevel = 8;
                        ltscale = GetCurrentLineTypeScale();
                        AskOut();
                        ChangeLineTypeScaleProp();
                    }
                    else if (Pmode == "T")
                    {
                        askLevel = 9;
                        thickness = GetCurrentThickness();
                        AskOut();
                        ChangeThicknessProp();
                    }
                    else
                    {
                        // Any value not matched above ends the loop after echoing the last line.
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        change = false;
                    }
                }
                else
                {
                    change = false;
                }
            }

        }


       /// <summary>
       /// Builds the prompt text for askLevel; levels 5 to 15 append the default in angle brackets.
       /// Angles are stored in radians and shown in degrees with four decimals, and heights also
       /// use four decimals, so a height of 2.5 shows as &lt;2.5000&gt;. Levels 11 to 14 read
       /// curTxt and level 15 reads curIns, so those must be set first.
       /// </summary>
       public override string Ask(string cmdStr)
        {
            double ang = 0.0;
            switch (askLevel)
            {
                case 1:
                    //Nothing Selected
                    return "";
                case 2:
                    //Selected Some Only
                    return "";
                case 3:
                    return TC._K("PROPERTIESCHANGEPOINT");
                case 4:
                    return TC._K("CHANGEWHATPROPERTYCOLORLAYERLTYPELTSCALETHICKNESS");
                case 5:
                    return TC._K("NEWCOLOR") + " <" + color + ">:";
                case 6:
                    return TC._K("NEWLAYER") + " <" + layer + ">:";
                case 7:
                    return TC._K("NEWLINETYPE") + " <" + ltype + ">:";
                case 8:
                    return TC._K("NEWLINETYPESCALE") + " <" + ltscale + ">:";
                case 9:
                    return TC._K("NEWTHICKNESS") + " <" + thickness + ">:";
                case 10:
                    return TC._K("ENTERCIRCLERADIUS") + ":";
                case 11:
                    return TC._K("NEWSTYLEORPRESSENTERFORNOCHANGE") + " <" + curTxt.StyleName + ">:";
                case 12:
                    return TC._K("NEWHEIGHT") + " <" + String.Format("{0:F4}", curTxt.Height) + ">:";
                case 13:
                    ang = DrawArea.VirtualVdraw.Utility.geomRadToDegrees(curTxt.Rotation);
                    return TC._K("NEWROTATIONANGLE") + " <" + String.Format("{0:F4}", ang) + ">:";
                case 14:
                    return TC._K("NEWTEXT") + " <" + curTxt.TextString + ">:";
                case 15:
                    ang = DrawArea.VirtualVdraw.Utility.geomRadToDegrees(curIns.Rotation);
                    return TC._K("NEWBLOCKROTATIONANGLE") + " <" + String.Format("{0:F4}", ang) + ">:";
                case 16:
                    return TC._K("ENTERTEXTINSERTIONPOINT");
                case 17:
                    return TC._K("ENTERBLOCKINSERTIONPOINT_CHANGE");
                 default:
                    return "";
            }
        }

        /// <summary>
        /// Returns the colour index shared by every selected figure, compared against the last
        /// figure, or the VARIES value if any differs. Index 0 maps to ByLayer, 256 to ByBlock, 1
        /// to 7 to the number with its colour name, and anything else to the bare number. For
        /// example, all figures at 3 give "3 (green)", while a mix of 3 and 5 gives VARIES.
        /// </summary>
        private string GetCurrentColor()
        {
            int currentColor;
            currentColor = curSel.Last.PenColor.ColorIndex;
            foreach (vdFigure fig in curSel)
            {
                if (fig.PenColor.ColorIndex != currentColor)
                {
                    return TC._K("VARIES");
                }
            }
            if (currentColor == 0)
            {
                return "ByLayer";
            }
            else if (currentColor == 1)
            {
                return "1 (red)";
            }
            else if (currentColor == 2)
            {
                return "2 (yellow)";
            }
            else if (currentColor == 3)
            {
                return "3 (green)";
            }
            else if (currentColor == 4)
            {
                return "4 (cyan)";
            }
            else if (currentColor == 5)
            {
                return "5 (blue)";
            }
            else if (currentColor == 6)
            {
                return "6 (magenta)";
            }
            else if (currentColor == 7)
            {
                return "7 (white)";
            }
            else if (currentColor == 256)
            {
                return "ByBlock";
            }
            else
            {
                return Convert.ToString(currentColor);
            }
        }


        /// <summary>
        /// Common layer name of the selection, or VARIES, by exact string comparison against the
        /// last figure.
        /// </summary>
        private string GetCurrentLayer()
        {
            string currentLayer = "";
            currentLayer = curSel.Last.LayerName;
            foreach (vdFigure fig in curSel)
            {
                if (fig.LayerName != currentLayer)
                {
                    return TC._K("VARIES");
                }
            }
            return currentLayer;
        }


        /// <summary>
        /// Compares the line-type names that LTypeCellTag gives for each figure's pen style, so
        /// styles that give the same name count as equal.
        /// </summary>
        private string GetCurrentLineType()
        {
            string currentLineType = "";
            string s = LTypeCellTag.GetLineType((int)curSel.Last.PenStyle);
            currentLineType = s;
            foreach (vdFigure fig in curSel)
            {
                string str = LTypeCellTag.GetLineType((int)fig.PenStyle);
                if (str != currentLineType)
                {
                    return TC._K("VARIES");
                }
            }
            return currentLineType;
        }


        /// <summary>
        /// Uses exact double comparison, so scales that differ in any digit report VARIES; a common
        /// value is returned as Convert.ToString text.
        /// </summary>
        private string GetCurrentLineTypeScale()
        {
            double currentLineTypeScale = 0;
            currentLineTypeScale = curSel.Last.LineTypeScale;
            foreach(vdFigure fig in curSel)
            {
                if(fig.LineTypeScale != currentLineTypeScale)
                {
                    return TC._K("VARIES");
                }
            }
            return Convert.ToString(currentLineTypeScale);
        }


        /// <summary>
        /// Same rule as the line-type scale: exact comparison against the last figure, and a common
        /// value is returned as text.
        /// </summary>
        private string GetCurrentThickness()
        {
            double currentThickness = 0.0;
            currentThickness = curSel.Last.Thickness;
            foreach (vdFigure fig in curSel)
            {
                if (fig.Thickness != currentThickness)
                {
                    return TC._K("VARIES");
                }
            }
            return Convert.ToString(currentThickness);
        }

        /// <summary>
        /// Reads the answer that PosCommandString posted at level 5, which is already colour-index
        /// text because names such as RED were turned into numbers there; for example, BYBLOCK
        /// arrives as "256". An empty answer keeps every colour; otherwise every figure gets the
        /// parsed index.
        /// </summary>
        private void ChangeColorProp()
        {
            string xColor = "";
            if (DrawArea.VirtualVdraw.Utility.GetString(ref xColor))
            {
                if (xColor == "") return;
                foreach (vdFigure fig in curSel)
                {

                    fig.PenColor.ColorIndex  = Convert.ToInt16(xColor);
                }
            }
        }


        /// <summary>
        /// Layer existence was checked at level 6, so this only assigns the name to every figure;
        /// an empty answer keeps the layers.
        /// </summary>
        private void ChangeLayerProp()
        {
            string xLayer = "";
            if (DrawArea.VirtualVdraw.Utility.GetString(ref xLayer))
            {
                if (xLayer == "") return;
                foreach (vdFigure fig in curSel)
                {
                    fig.LayerName = xLayer;
                }
            }
        }


        /// <summary>
        /// Converts the validated line-type name to a pen-style value once through LTypeCellTag,
        /// then applies it to every figure.
        /// </summary>
        private void ChangeLineTypeProp()
        {
            string xLineType = "";
            if (DrawArea.VirtualVdraw.Utility.GetString(ref xLineType))
            {
                if (xLineType == "") return;
                int xLT = LTypeCellTag.GetLineType(xLineType);
                foreach (vdFigure fig in curSel)
                {
                    fig.PenStyle = (VdConstPen)xLT;
                }
            }
        }


        /// <summary>
        /// The answer passed the Double check at level 8 before being posted and is converted for
        /// each figure; an empty answer keeps the scales.
        /// </summary>
        private void ChangeLineTypeScaleProp()
        {
            string sScale = "";
            if (DrawArea.VirtualVdraw.Utility.GetString(ref sScale))
            {
                if (sScale == "") return;
                foreach (vdFigure fig in curSel)
                {
                    fig.LineTypeScale = Convert.ToDouble(sScale);
                }
            }
        }


        /// <summary>
        /// The answer passed the Double check at level 9 and is applied to every figure; an empty
        /// answer keeps the thickness.
        /// </summary>
        private void ChangeThicknessProp()
        {
            string sThickness = "";
            if (DrawArea.VirtualVdraw.Utility.GetString(ref sThickness))
            {
                if (sThickness == "") return;
                foreach (vdFigure fig in curSel)
                {
                    fig.Thickness = Convert.ToDouble(sThickness);
                }
            }
        }


        /// <summary>
        /// Records the cancel string after the base handling, so the editing loops, which compare
        /// extraCmd with "CANCEL", stop at their next check.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }


        /// <summary>
        /// Validates typed input for the current askLevel and returns "OK" or a message to show.
        /// Level 1 defers to the base. Every other level first stores the input in extraCmd and
        /// accepts any osnap keyword the draw area knows. Each level from 3 to 17 accepts empty
        /// input as the answer that keeps the current value.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 1) return base.GetComnandErr(cadCmd);
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd))
            {
                return "OK";
            }

            if (askLevel == 3)
            {
                //Change Point
                if (cadCmd == "P" || cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Position");
                }
            }
            else if (askLevel == 4)
            {
                //Change Prop
                if (cadCmd == "C" || cadCmd == "LA" || cadCmd == "LT" ||
                    cadCmd == "S" || cadCmd == "T" || cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return "";
                }
            }
            else if (askLevel == 5)
            {
                //Color
                if (cadCmd == "BYLAYER" || cadCmd == "BYBLOCK" || cadCmd == "" || cadCmd == "RED" || cadCmd == "YELLOW" ||
                    cadCmd == "GREEN" || cadCmd == "CYAN" || cadCmd == "BLUE" || cadCmd == "MAGENTA" || cadCmd == "WHITE")
                {
                    return "OK";
                }

                string tType = "Integer";
                string s = CADCommand.CheckRegEx(cadCmd, tType);
                if (s == "OK")
                {
                    double cn = Convert.ToDouble(cadCmd);
                    // Accepts 0 to 256 inclusive; for example, 256 (ByBlock) passes and 300 is
                    // rejected.
                    if (cn >= 0 && cn < 257)
                    {
                        return "OK";
                    }
                    else
                    {
                        return TC._K("INVALIDCOLORNUMBER");
                    }

                }
                else
                {
                    return TC._K("INVALIDCOLORNUMBER");
                }
            }
            else if (askLevel == 6)
            {
                //Layer
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    // The layer must already exist in the active document, so ChangeLayerProp
                    // never assigns an unknown name.
                    vdLayer layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(cadCmd);
                    if (layer == null)
                    {
                        return TC._K("LAYER_S") + " " + cadCmd + TC._K("CANNOTFIND");
                    }
                    else
                    {
                        return "OK";
                    }
                }
            }
            else if (askLevel == 7)
            {
                //LineType
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    // The line type must exist in the active document before ChangeLineTypeProp
                    // maps it to a pen style.
                    vdLineType linetype = DrawArea.VirtualVdraw.ActiveDocument.LineTypes.FindName(cadCmd);
                    if (linetype == null)
                    {
                        return TC._K("LINETYPE") + " " + cadCmd + " " + TC._K("NOTFOUND");
                    }
                    else
                    {
                        return "OK";
                    }
                }
            }
            else if (askLevel == 8)
            {
                //Line Type Scale
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }
            else if (askLevel == 9)
            {
                //Thickness
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }
            else if (askLevel == 10)
            {
                //Circle Radius
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }

            else if (askLevel == 11)
            {
                //Text Style
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    //Text Style
                    vdTextstyle txtst = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(cadCmd);
                    if (txtst == null)
                    {
                        return TC._K("STYLE") + " " + cadCmd + " " + TC._K("NOTDEFINED") + "\n - " + TC._K("USESTYLECOMMAND");
                    }
                    else
                    {
                        return "OK";
                    }
                }
            }
            else if (askLevel == 12)
            {
                //Height
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }
            else if (askLevel == 13)
            {
                //Rotation Angle
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }
            else if (askLevel == 14)
            {
                //Text
                return "OK";
            }
            else if (askLevel == 15)
            {
                //Block Rotation Angle
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }
            else if (askLevel == 16)
            {
                //Text Point
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Position");
                }
            }
            else if (askLevel == 17)
            {
                //Block Point
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Position");
                }
            }
            else
            {
                // Outside the known levels, a blank entry is answered with the COMMAND value and
                // anything else passes.
                if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
                {
                    return TC._K("COMMAND");
                }
                else
                {
                    return "OK";
                }
            }
        }


        /// <summary>
        /// Receives each typed line after the base handling; an osnap keyword applied by ApplyOsnap
        /// ends processing. Otherwise the input is validated with GetComnandErr for the current
        /// level and, if it is OK, posted to the draw control, converted at some levels, for the
        /// waiting GetPoint, GetLine or GetString. Failures are reported through ErrorCommandOut
        /// and nothing is posted.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            base.PosCommandString(cmdStr);
            if (ApplyOsnap(cmdStr))
                return;
            if (askLevel == 3)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    // A typed position is forwarded as is. Enter or "P" is forwarded as an empty
                    // string.
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr == "P" ? "" : cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 4)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    if (cmdStr != "")
                    {
                        Pmode = cmdStr;
                    }
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 5)
            {
                string xColor = "";
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    // Colour names become their index text, so ChangeColorProp can parse every
                    // answer as a number; other valid input is already a number.
                    if (cmdStr == "BYLAYER")
                    {
                        xColor = "0";
                    }
                    else if (cmdStr == "RED")
                    {
                        xColor = "1";
                    }
                    else if (cmdStr == "YELLOW")
                    {
                        xColor = "2";
                    }
                    else if (cmdStr == "GREEN")
                    {
                        xColor = "3";
                    }
                    else if (cmdStr == "CYAN")
                    {
                        xColor = "4";
                    }
                    else if (cmdStr == "BLUE")
                    {
                        xColor = "5";
                    }
                    else if (cmdStr == "MAGENTA")
                    {
                        xColor = "6";
                    }
                    else if (cmdStr == "WHITE")
                    {
                        xColor = "7";
                    }
                    else if (cmdStr == "BYBLOCK")
                    {
                        xColor = "256";
                    }
                    else
                    {
                        xColor = cmdStr;
                    }
                    DrawArea.VirtualVdraw.PostCommandString(xColor);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 6)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 7)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 8)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 9)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 10)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    if (cmdStr != "")
                    {
                        // Kept in circleRadius; the input itself is still posted.
                        circleRadius = Convert.ToDouble(cmdStr);
                    }
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 11)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 12)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    // Enter keeps the current height. A typed height is kept in txtHeight and an
                    // empty string is posted in its place, so ChangeText reads the value from the
                    // field rather than as a point.
                    if (cmdStr == "")
                    {
                        txtHeight = curTxt.Height;
                    }
                    else
                    {
                        txtHeight = Convert.ToDouble(cmdStr);
                    }
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 13)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    // Typed degrees are converted to radians for txtRotation; Enter copies the
                    // current rotation, which is already in radians.
                    if (cmdStr == "")
                    {
                        txtRotation = curTxt.Rotation;
                    }
                    else
                    {
                        txtRotation = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(Convert.ToDouble(cmdStr));
                    }
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 14)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 15)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    // Enter keeps insRotation at the rotation saved on entry, since the level-15
                    // preview has already turned curIns.
                    if (cmdStr != "")
                    {
                        // The converted block angle is kept in insRotation. ChangeBlock applies it
                        // when no point is picked.
                        insRotation = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(Convert.ToDouble(cmdStr));
                    }
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 16)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    // Insertion-point levels forward the typed text, or an empty string for Enter.
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
            else if (askLevel == 17)
            {
                string s = this.GetComnandErr(cmdStr);
                if (s == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(s);
                }
            }
        }
    }
}
