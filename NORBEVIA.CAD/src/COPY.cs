/*
 * Copies the current selection by a displacement taken from a base point and a second point,
 * entered with the mouse or typed as "x,y". Run drives the dialogue: askLevel moves from 2
 * (prompt) through 3 (base point or M keyword) and 4 (second point) to 5 (dragging). The CmdCopy
 * overloads pass the points to the engine's CommandAction.CmdCopy. PosCommandString,
 * GetComnandErr, JobPrompt and CancelCmd are called while Run waits, and report back through the
 * shared fields extraCmd, isMultiCopy, fromPnt and toPnt. When Run finishes, every entity added
 * since it started is passed to RegenDimension.
 */
using System;
using VDrawI5;
using AxVDrawLib5;
using System.Windows.Forms;
using DrawLib;
using NORBEVIA.Resource;
using NORBEVIA.Display;


namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Summary description for Copy.
    /// </summary>
    public class Copy : CADCommand
    {
        /// <summary>
        /// Selection being copied; Run reads it from the drawing and empties it again before
        /// returning.
        /// </summary>
        private	vdSelection		curSel;
        /// <summary>
        /// Last raw input or cancel keyword from GetComnandErr, PosCommandString or CancelCmd; Run
        /// reads it after CmdCopy returns to decide between quitting, re-asking and displacement
        /// mode.
        /// </summary>
        private string extraCmd;
        private string postString;
        /// <summary>
        /// Set by the "M" keyword at level 3; while true, DrawMultiLineLoop keeps asking for
        /// further second points.
        /// </summary>
        private bool		isMultiCopy = false;
        /// <summary>
        /// Base point built from typed coordinates; AddcmdEditLast falls back to the cursor
        /// position when it is still null at level 4.
        /// </summary>
        private object		sPnt = null;
        /// <summary>
        /// Base point; GetPoint returns an engine point object here, while typed input stores a
        /// double[] from GetObjectToPt.
        /// </summary>
        private object		fromPnt = null;
        private object		toPnt = null;
		
        /// <summary>
        /// Set by a right click at level 3 or 4, so that a null GetPoint result re-prompts instead
        /// of ending the command.
        /// </summary>
        private	bool		isRight = false;
		
        /// <summary>
        /// Target selection and index used by CopyCurSel, which copies curSel one entity at a time.
        /// </summary>
        private	vdSelection		copySel;
        private	int				copyCnt = 0;
        /// <summary>
        /// True only while GetLine runs for a large selection, which switches CommandActionDraw to
        /// the rectangle preview.
        /// </summary>
        private bool			isSelecting = false ;
        /// <summary>
        /// Bounding box of curSel as two corners (x0, y0, x1, y1), computed on the first preview
        /// frame and then reused.
        /// </summary>
        private double[]		boundBox = null;

        public Copy(VCadDrawTool DrawA)
        {
            DrawArea	= DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        /// <summary>
        /// Left clicks record the cursor position before level 5 and the drop point at level 5;
        /// right clicks at level 3 or 4 set isRight.
        /// </summary>
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);

            if (e.button == 1)
            {
                isRight = false;
                if (this.askLevel < 5)
                {
                    lastPosX = e.x;
                    lastPosY = e.y;
                }
                if (this.askLevel == 5)
                {
                    toPnt = new double[] { e.x, e.y };
                    return;
                }
            }
            else if (e.button == 2 && this.askLevel == 5)
            {
                // A right click while dragging is swallowed so it does not set isRight.
                return;
            }
            else if (e.button == 2 && this.askLevel == 3)
            {
                isRight = true;
                return;
            }
            else if (e.button == 2 && this.askLevel == 4)
            {
                isRight = true;
                return;
            }
        }
        
        /// <summary>
        /// At level 5 with a large selection, draws one closed rectangle instead of the entities.
        /// Every other case goes to the base drawing.
        /// </summary>
        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            if (this.askLevel == 5)
            {
                if(!isSelecting)
                    return;

                vdPolyline rubberband = (vdPolyline)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_POLYLINE);

                vdxyzlist Points = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);

                // The extents are read only once, so later frames only add the offset.
                if (boundBox == null)
                    boundBox = (double[])curSel.GetBoundExtends();

                // Offset of the cursor from the reference point. With a box of (0,0,10,5) and an
                // offset of (3,2), the corners become (3,2), (13,2), (13,7) and (3,7).
                double dx = e.currentPoint.x - e.referencePoint.x;
                double dy = e.currentPoint.y - e.referencePoint.y;

                // The fifth point repeats the first, which closes the outline.
                Points.Add(boundBox[0] + dx, boundBox[1] + dy, 0);
                Points.Add(boundBox[2] + dx, boundBox[1] + dy, 0);
                Points.Add(boundBox[2] + dx, boundBox[3] + dy, 0);
                Points.Add(boundBox[0] + dx, boundBox[3] + dy, 0);
                Points.Add(boundBox[0] + dx, boundBox[1] + dy, 0);
                
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                e.render.Drawpolyline(Points, 0.1);
            }
            else
            {
                base.CommandActionDraw(sender, e);
            }

        }

        /// <summary>
        /// Appends a copy of the entity at copyCnt to the document, takes it back as Entities.Last,
        /// records it in copySel and advances copyCnt for the next call.
        /// </summary>
        private void CopyCurSel()
        {
            DrawArea.VirtualVdraw.ActiveDocument.Entities.AddItem(
                (vdFigure)curSel[copyCnt].Copy());

            vdFigure temp = DrawArea.VirtualVdraw.ActiveDocument.Entities.Last;

            copySel.AddItem(temp);
            copyCnt++;
        }
        
        /// <summary>
        /// Captures the entity count first, so copies created during the command can be found
        /// afterwards by index.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y) 
        {
            int lastindex = DrawArea.VirtualVdraw.ActiveDocument.Entities.Count;

            bool isQuitCopy = false;

            CommandHeadWrite(strCmd.Trim(),"COPY");

            curSel		= DrawArea.GetSelection();
			
            // An empty selection or a failed pick skips the copy dialogue and only restores the
            // cursor.
            if (GetSelectionEntities(ref curSel))
            {
                if (curSel.Count != 0)
                {
                    extraCmd = "";

                    // Level 2 makes the first Ask inside CmdCopy show the base-point-or-multiple
                    // prompt.
                    askLevel = 2;
				
                    if (CmdCopy(curSel, "USER", "USER"))
                    {
                        isQuitCopy = true;
                    }
                    else if (extraCmd == "CANCEL")
                    {
                        isQuitCopy = true;
                    }
                    else if (extraCmd == "ENTER" && askLevel == 3)
                    {
                        // ENTER at level 3, with no base point given, ends the command.
                        isQuitCopy = true;
                    }
                    else if (extraCmd == "ENTER" && askLevel == 4)
                    {
                        // ENTER at level 4 sends the engine back to asking for a base point. This
                        // repeats until the engine copy succeeds or CANCEL arrives, which also
                        // ends multi-copy.
                        bool GotIt = true;
                        while (GotIt)
                        {
                            askLevel = 3;
                            cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
                            DrawArea.InvalidateDimension();

                            DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                            DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                            if (DrawArea.VirtualVdraw.CommandAction.CmdCopy(curSel, "USER", "USER"))
                            {
                                GotIt = false;
                                
                            }
                            else
                            {
                                if (extraCmd == "CANCEL")
                                {
                                    isMultiCopy = false;
                                    break;
                                }

                                GotIt = true;
                                
                            }
                        }
                    }
                    else if (extraCmd == "ENTER" && askLevel == 5)
                    {
                        // ENTER while dragging: in multi-copy it ends the series; otherwise the
                        // base point is used as the displacement.
                        if (isMultiCopy)
                        {
                            isMultiCopy = false;
                            DrawArea.Redraw();
                        }
                        else
                        {
                            if (fromPnt == null)
                            {
                                isQuitCopy = true;
                                isMultiCopy = false;
                            }
                            else
                            {
                                // The base point is read as a displacement from the origin: a base
                                // point of (5,3) gives a second point of (10,6), a shift of (5,3).
                                double[] fromPntVdraw = DrawArea.GetObjectToPt(fromPnt);

                                double toPntX = 2 * fromPntVdraw[0];
                                double toPntY = 2 * fromPntVdraw[1];

                                // This local toPnt hides the field, so the field keeps its mouse
                                // value.
                                object toPnt = DrawArea.GetPtToObject(toPntX, toPntY);

                                DrawArea.InvalidateDimension();


                                DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                                DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                                DrawArea.VirtualVdraw.CommandAction.CmdCopy(curSel, fromPnt, toPnt);
                            }
                        }
                    }

                    object ptemp = DrawArea.VirtualVdraw.CursorPos;
                    CheckOsnap(ptemp);

                    // Repeats copying while multi-copy is on. Without it only the first copy is
                    // made.
                    DrawMultiLineLoop(curSel);
                }
                else
                {
                    DrawArea.SetDefaultCursor();
                }

            }
            else
            {
                DrawArea.SetDefaultCursorNotRefresh();

            }

            // After ENTER or CANCEL the prompt line has already been echoed, so it is not echoed
            // twice.
            if(extraCmd != "CANCEL" && extraCmd != "ENTER")
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            }

            ExitCommandString();

            if (isQuitCopy)
            {
                DrawArea.SetCurDimSel();
                DrawArea.InvalidateDimension();
            }

            if (curSel != null)
            {
                // Indexes from the starting count to the current count cover exactly the entities
                // added while the command ran; they are gathered so RegenDimension sees them
                // before the selection is cleared.
                for (int i = lastindex, iCount = DrawArea.VirtualVdraw.ActiveDocument.Entities.Count; i < iCount; i++)
                {
                    vdFigure temp = DrawArea.VirtualVdraw.ActiveDocument.Entities[i];

                    curSel.AddItem(temp);
                }
                DrawArea.RegenDimension(curSel);
                curSel.RemoveAll();
            }

            return 0;
        }

        /// <summary>
        /// Builds a pure translation from the difference of the two points: from (1,2) to (4,6)
        /// gives Translate(3, 4, 0).
        /// </summary>
        public VDrawI5.vdmatrix GetTransMatrix(object fromPnt, object toPnt)
        {
            double[] fromPntVdraw = DrawArea.GetObjectToPt(fromPnt);
            double[] toPntVdraw = DrawArea.GetObjectToPt(toPnt);

            double dX = toPntVdraw[0] - fromPntVdraw[0];
            double dY = toPntVdraw[1] - fromPntVdraw[1];

            VDrawI5.vdmatrix tMat = (VDrawI5.vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VDrawI5.VdConstObjectType.OBJ_MATRIX);
            tMat.Translate(dX, dY, 0);

            return tMat;
        }

        /// <summary>
        /// Transforms Sel itself in place by the translation, so it adds no new entities, then
        /// freezes engine events and redraws. Always returns true.
        /// </summary>
        public bool CmdCopy(VDrawI5.vdSelection Sel, object fromPnt, object toPnt)
        {
            Sel.Transformby(GetTransMatrix(fromPnt, toPnt));
            DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
            DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);
            DrawArea.Redraw();
            return true;
        }

        /// <summary>
        /// Asks for one more second point from a known base point; DrawMultiLineLoop uses it for
        /// each further multi-copy. Returns false unless toUser is "USER" and fromPnt is set.
        /// </summary>
        public bool CmdCopy(VDrawI5.vdSelection Sel, object fromPnt, string toUser)
        {
            if (toUser != "USER")
                return false;
            else
            {
                if (fromPnt != null)
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    // Level 4 makes Ask give the second-point prompt.
                    askLevel = 4;
                    label.Text = Ask("");
                    cmdLine.Text = "";
		
                    bool bsuccess;

                    // Very large selections are dragged as a bounding-box preview instead of the live copy.
                    if (curSel.Count >= 10000)
                    {
                        // For 10000 or more entities, GetLine takes the second point while
                        // CommandActionDraw draws only the box. Smaller selections are dragged by
                        // the engine itself via "USER".
                        isSelecting = true;

                        toPnt = GetLine(fromPnt);

                        isSelecting = false;

                        if(toPnt!=null)
                        {
                            DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                            DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                            bsuccess = DrawArea.VirtualVdraw.CommandAction.CmdCopy(curSel, fromPnt, toPnt);
                        }
                        else
                        {
                            bsuccess = false;
                        }

                    }
                    else
                    {
                        DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                        DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                        bsuccess = DrawArea.VirtualVdraw.CommandAction.CmdCopy(curSel, fromPnt, "USER");
                    }

                    if(bsuccess)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// First base-point and second-point exchange. It works on curSel rather than Sel and
        /// returns true only when the engine copy succeeds. A fresh "Copy_Sel" selection is
        /// assigned to UndoSel on every call.
        /// </summary>
        public bool CmdCopy(VDrawI5.vdSelection Sel, string fromUser, string toUser)  
        {     
            UndoSel	= DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("Copy_Sel");

            if(fromUser != "USER" || toUser != "USER") 
                return false;
        
            // Highlights the selection and shows the first prompt through Ask at level 2.
            curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
            label.Text = Ask("");
            cmdLine.Text = "";
            DrawArea.SetPointCursor();

            bool bsuccess;

            // Loops only to re-ask after a right click; any picked point leaves the loop through a
            // return.
            while(true)
            {
                fromPnt = GetPoint();
                if (fromPnt != null)
                {
                    double[] tmpPoint = DrawArea.GetObjectToPt(fromPnt);
                    lastPosX = tmpPoint[0];
                    lastPosY = tmpPoint[1];

                    // Moving to level 4 here lets PosCommandString and GetComnandErr treat the
                    // next input as the second point.
                    askLevel = 4;
                    label.Text = Ask("");
                    cmdLineText("");

                    CheckOsnap(fromPnt);

                    // Very large selections are dragged as a bounding-box preview instead of the live copy.
                    if (curSel.Count >= 10000)
                    {
                        isSelecting = true;
                        toPnt = GetLine(fromPnt);
                        isSelecting = false;

                        if (toPnt != null)
                        {
                            DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                            DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                            bsuccess = DrawArea.VirtualVdraw.CommandAction.CmdCopy(curSel, fromPnt, toPnt);
                        }
                        else
                        {
                            bsuccess = false;
                        }
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                        DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                        bsuccess = DrawArea.VirtualVdraw.CommandAction.CmdCopy(curSel, fromPnt, "USER");
                    }

                    if(bsuccess)
                    {
                        return true;
                    }

                    // A failed copy after ENTER echoes the prompt line; Run then picks the next
                    // step from extraCmd and askLevel.
                    if (extraCmd == "ENTER")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    }
                    return false;
                }
                else
                {
                    // No point plus a prior right click means re-prompt: the flag and extraCmd are
                    // cleared so Run does not see a stale keyword.
                    if (isRight)
                    {
                        isRight = false;
                        this.extraCmd = "";
                        cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
                    }
                    else
                    {

                        break;
                    }
                }
            }

            DrawArea.Redraw();

            return false;
        }

        /// <summary>
        /// Calls itself after each successful copy, so each copy in a series adds one stack frame.
        /// It stops on CANCEL, when isMultiCopy is cleared, or when a copy fails.
        /// </summary>
        private void DrawMultiLineLoop(vdSelection curSel)
        {
            if (extraCmd == "CANCEL")
            {
                DrawArea.Redraw();
                return;
            }

            if(isMultiCopy && CmdCopy(curSel, fromPnt, "USER")) 
            {
                object ptemp = DrawArea.VirtualVdraw.CursorPos;
                CheckOsnap(ptemp);

                DrawMultiLineLoop(curSel);
            }
        }

        /// <summary>
        /// Maps askLevel to the prompt text. At levels 2 to 4 it also calls askLevelUp before
        /// returning, while level 5 only repeats the second-point prompt.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return "";
                case 2:		
                    askLevelUp();
                    return TC._K("BASEPOINTORDISPLACEMENTMULTIPLE");
                case 3:		
                    askLevelUp();
                    return TC._K("BASEPOINT:");
                case 4:		
                    askLevelUp();
                    return TC._K("SECONDPOINTOFDISPLACEMENT");

                case 5:	
                    return TC._K("SECONDPOINTOFDISPLACEMENT");					
					
                default:
                    return TC._K("COMMAND");
            }
        }
		
        /// <summary>
        /// Handles typed input. Osnap keywords are consumed first; otherwise input is checked by
        /// GetComnandErr and acted on per level.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            selectBehavior.PosCommandString(cmdStr);
            postString = cmdStr;
            if(ApplyOsnap(cmdStr))
            {
                return;
            }
			
            if(askLevel == 3)
            {
                string result = GetComnandErr(cmdStr);
                if(result == "OK")
                {
                    // "M" turns on multi-copy and shows the next prompt without sending anything
                    // to the engine.
                    if(cmdStr == "M")
                    {
                        isMultiCopy = true;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        label.Text = Ask("");
                        cmdLine.Text = "";

                        return;
                    }

                    else if(cmdStr == "CANCEL")
                    {
                        return;
                    }

                    else
                    {
                        // Typed "x,y" is normalised by CommaParsing. The first two fields become
                        // the base point in both engine and array form, and the text is also
                        // posted so the engine takes the point.
                        string cmd = CommaParsing(cmdStr);
                        string[] arrlist = cmd.Split(new char[] {','});
				
                        sPnt = DrawArea.GetPtToObject(Convert.ToDouble(arrlist[0]), Convert.ToDouble(arrlist[1]));

                        fromPnt = DrawArea.GetObjectToPt(sPnt);
		
                        DrawArea.VirtualVdraw.PostCommandString(cmd);
                    }
                }
                else
                {
                    ErrorCommandOut(result);
                }
            }
            else if(askLevel == 4)
            {
                // Same parsing as level 3, but the M keyword is not accepted here.
                string result = GetComnandErr(cmdStr);
                if(result == "OK")
                {
                    if(cmdStr == "CANCEL")
                    {
                        return;
                    }

                    else
                    {
                        string cmd = CommaParsing(cmdStr);

                        string[] arrlist = cmd.Split(new char[] {','});

                        sPnt = DrawArea.GetPtToObject(Convert.ToDouble(arrlist[0]), Convert.ToDouble(arrlist[1]));

                        fromPnt = DrawArea.GetObjectToPt(sPnt);

                        DrawArea.VirtualVdraw.PostCommandString(cmd);
                    }
                    
                }
                else
                {
                    ErrorCommandOut(result);
                }
            }
            else if(askLevel == 5)
            {
                string result = GetComnandErr(cmdStr);
                if(result == "OK")
                {
                    // Empty input at level 5: with no clicked drop point, an empty command goes to
                    // the engine. After a click, the engine action is cancelled and multi-copy
                    // ends.
                    if(cmdStr == "") 
                    {
                        if(toPnt == null)
                        {
                            extraCmd = "ENTER";
                            DrawArea.VirtualVdraw.PostCommandString("");
                        }
                        else
                        {
                            DrawArea.VirtualVdraw.CommandAction.Cancel();
                            extraCmd = "ENTER";
                            isMultiCopy = false;
                        }
                        
                    }

                    else if(cmdStr == "CANCEL")
                    {
                        isMultiCopy = false;
                        return;
                    }

                    else
                    {
                        string cmd = CommaParsing(cmdStr);
				
                        DrawArea.VirtualVdraw.PostCommandString(cmd);
                    }
                }
                else
                {
                    ErrorCommandOut(result);
                }
            }
        }

        /// <summary>
        /// Checks typed input for the current level and also stores it in extraCmd at every level
        /// above 1. Returns "OK" or an error text for ErrorCommandOut.
        /// </summary>
        public override string  GetComnandErr(string cadCmd)
        {
            if(askLevel == 1)
                return base.GetComnandErr(cadCmd);
            
            extraCmd = cadCmd;

            // Object-snap names are valid at any of these levels.
            if(DrawArea.ExistOsnapList(cadCmd))
            {
                return "OK";
            }
            
            if(askLevel == 3)
            {
                if(cadCmd == "M" || cadCmd == "CANCEL")
                {
                    return "OK";
                }
                else
                {
                    return CheckRegEx(cadCmd, "Position");
                }
            }

            else if(askLevel == 4)
            {
                if(cadCmd == "CANCEL")
                {
                    return "OK";
                }
                else
                {
                    return CheckRegEx(cadCmd, "Position");
                }
            }
            else if(askLevel == 5)
            {
                if(cadCmd == "" || cadCmd == "CANCEL")
                {
                    return "OK";
                }
                else
                {
                    return CheckRegEx(cadCmd, "Position");
                }
            }
            else
            {
                // Outside levels 3 to 5, blank input or ENTER returns the command prompt as the
                // error text.
                if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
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
        /// Engine prompts with text update the label; blank prompts echo the last line instead.
        /// </summary>
        public override void JobPrompt(Object sender, _DVdrawEvents_JobPromptEvent e)
        {
            String temp = e.promptText;
            if (temp != " " && temp != string.Empty)
            {
                CadPrompt(temp, e);
            }
            else
            {
                AddcmdEditLast(temp, e);
            }
        }

        /// <summary>
        /// Keeps the label in step with engine prompts. At level 2 it also sets the point cursor
        /// and highlights the selection.
        /// </summary>
        public void CadPrompt(String text, _DVdrawEvents_JobPromptEvent e)
        {
            if (askLevel == 2) // getFromPoint
            {
                label.Text = Ask("");
                cmdLine.Text = "";

                DrawArea.SetPointCursor();	
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
            }
            else if (askLevel == 3 && !isMultiCopy || askLevel == 4)
            {
                // Reads as (level 3 and not multi-copy) or level 4; both move to the second-point
                // prompt.
                askLevel = 4;
                label.Text = Ask("");
                cmdLine.Text = "";
            }
            else if (askLevel == 3 && isMultiCopy)
            {
                label.Text = Ask("");
                cmdLine.Text = "";
            }
            else if (askLevel == 5)
            {
                labelText(Ask(""));
                cmdLineText("");
            }
        }

        public void AddcmdEditLast(String text, _DVdrawEvents_JobPromptEvent e)
        {
            if (askLevel == 3 || askLevel == 4)
            {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            }

            // A base point not typed in is taken from the cursor when the engine asks at level 4.
            if (askLevel == 4 && sPnt == null)
            {
                sPnt = DrawArea.VirtualVdraw.CursorPos;
            }
        }

        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd (cadCmd);
            // Stored so Run sees "CANCEL" after CmdCopy returns.
            extraCmd = cadCmd;
        }
        
        public int ExtraRun()
        {
            return 0;
        }
    }
}
