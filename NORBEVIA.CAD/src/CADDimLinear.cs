/*
 * Runs two drawing-control commands: an interactive linear dimension with a live preview, and a
 * command that opens the shared properties dialog. DimLinear moves through prompt levels kept in
 * askLevel. Level 1 asks for a first point, level 2 for a second, and level 3 for the line
 * location; level 4 picks an object when the first prompt is skipped, and levels 5 to 7 take text,
 * a fixed orientation or an added angle. Typed input comes back through PosCommandString and
 * GetComnandErr, which store it in extraCmd so that Run and QuickDimension can tell what ended a
 * pick that returned null. CommandActionDraw builds a temporary dimension on each preview event
 * and stores the rotation, line position and measured length that Draw and Ask later read. CadProp
 * only shows the properties dialog, reusing one that is already registered, and answers an empty
 * entry at its prompt.
 */
using System;

using System.Windows.Forms;
using DrawLib;
using VDrawI5;
using AxVDrawLib5;
using NORBEVIA.Resource;
using NORBEVIA.MathLib;
using System.Text;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Holds its picked points, sorted bounds and rotation in fields, because the blocking point
    /// requests, the preview event and the typed-option handler all run in the same command
    /// instance and must see the same values.
    /// </summary>
    public class DimLinear: CADCommand
    {
		public static double radiusST = 0;		
		
        /// <summary>
        /// Last raw input stored by GetComnandErr, CancelCmd or MouseDown; read after a pick
        /// returns null to decide between cancelling, switching to object selection or retrying.
        /// </summary>
        string extraCmd;
        /// <summary>
        /// Extension-line origins as drawing-control point objects; they are converted with
        /// GetObjectToPt whenever their coordinates are needed.
        /// </summary>
        private object firstPnt;
        private object secondPnt;
        private object LinePosition;
        /// <summary>
        /// Sorted bounds of the two origins, with xPnt1 &lt;= xPnt2 and yPnt1 &lt;= yPnt2, kept by
        /// SetXYpt and tested against the cursor in the preview.
        /// </summary>
        private double xPnt1;
        private double xPnt2;
        private double yPnt1;
        private double yPnt2;
        /// <summary>
        /// Dimension angle in radians; it is set to 0 or PI/2 from the dominant axis of the two
        /// points, then replaced by whatever rotation the preview last used.
        /// </summary>
        private double Rotation;
        /// <summary>
        /// Turns the preview in CommandActionDraw on; it is set just before the dimension-line
        /// location is requested.
        /// </summary>
        private bool isDrawing = false;
        /// <summary>
        /// Object chosen in quick-dimension mode for circles, arcs and polylines; a circle here
        /// makes the preview rebuild the measured points for each rotation.
        /// </summary>
        private vdFigure objfig;
        /// <summary>
        /// Angle typed at the R option, added in radians to the preview rotation; entering 0.5
        /// turns a horizontal dimension to 0.5 rad.
        /// </summary>
        private double addRotation = 0;
        /// <summary>
        /// -1 means no forced orientation, 0 comes from the H option and PI/2 from the V option.
        /// </summary>
        private double fixedRotation = -1;
        /// <summary>
        /// Empty means the dimension shows its measured value; otherwise this is the text from the
        /// T option or the default taken in Ask.
        /// </summary>
        private string dimText = "";
        /// <summary>
        /// Measured length of the latest preview, formatted with four decimals, offered as the
        /// default text at level 5.
        /// </summary>
        private string dimLength;
        /// <summary>
        /// Last dimension added by Draw, read by DefaultDimTxt when the control asks for default
        /// text.
        /// </summary>
        private vdDimension dim;
        /// <summary>
        /// False only while the preview entity is being rendered, so DefaultDimTxt leaves the
        /// temporary dimension alone.
        /// </summary>
        private bool isDefaultDimTxt = false;
        public DimLinear(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            // A left click at the object-selection prompt is recorded so that QuickDimension can
            // report an empty pick and ask again instead of leaving.
            if (askLevel == 4 && e.button == 1)
            {
                extraCmd = "LEFT"; // Left button clicked...
            }
        }


        /// <summary>
        /// Drives the whole command in sequence and returns 0 on every path. A picked point leads
        /// to the two-point flow; Enter or an empty entry leads to object selection; CANCEL exits
        /// at once. Any other value also ends the command without drawing.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
			ChangeActiveDimStyle();
			DrawArea.VirtualVdraw.FreezeEntityEvents(0);

			CommandHeadWrite(strCmd.Trim(), "DIMLINEAR");
			RemoveGripSelSet();            

			// Dimension first line extension line origin
			// or press Enter to select an object:
            askLevel = 1;
            label.Text = Ask("");
            cmdLine.Text = "";

			// Change cursor
			DrawArea.SetPointCursor();
            
            // Blocks until the user picks or types; a null result means typed input ended the
            // request, and that input is then found in extraCmd.
            firstPnt = GetPoint();

            if (firstPnt == null) // 반환이 0 이면 일단 빠져 나감
            {
                if (extraCmd == "CANCEL")
                {
                    ExitCommandString();
                    DrawArea.SetDefaultCursor();
                    return 0;
                }
                else if (extraCmd == "" || extraCmd == "ENTER")
                {
                    QuickDimension();
                }
            }
            else
            {
                GetSecondPoint(firstPnt);
            }

            // Reached after both flows, so the command line is restored whether or not a dimension
            // was drawn.
            ExitCommandString();

			DrawArea.SetDefaultCursor();
			return 0;

        }

        /// <summary>
        /// Derives the two origins from the picked object, chooses the rotation from the dominant
        /// axis, then asks for the line location with the preview on. Object types other than line,
        /// circle, arc and polyline fall through without prompting or drawing.
        /// </summary>
        private void QuickDimDetail(vdFigure fig ,object pt1)
        {
			object pt = null;
            double[] ptfirst, ptsecond;
            askLevel = 3;
            label.Text = Ask("");
            cmdLine.Text = "";
            cmdLine.Focus();
            switch (fig.Type)
            {
                case "VDLINE":
                    vdLine line = (vdLine)fig;
					// A line is measured between its own end points; this case leaves objfig
					// untouched.
					firstPnt = line.StartPoint;
					secondPnt = line.EndPoint;
                    
                    ptfirst = DrawArea.GetObjectToPt(firstPnt);
                    ptsecond = DrawArea.GetObjectToPt(secondPnt);
                    // The larger coordinate span picks the orientation: from (0,0) to (10,3) the x
                    // span 10 beats the y span 3, so Rotation is 0 (horizontal); from (0,0) to
                    // (2,8) it is PI/2.
                    if (Math.Abs(ptfirst[0] - ptsecond[0]) > Math.Abs(ptfirst[1] - ptsecond[1]))
                        Rotation = 0;
                    else
                        Rotation = Math.PI / 2;

                    SetXYpt(ptfirst, ptsecond);
                    isDrawing = true;
                    pt = GetPoint();
                    if (pt != null)
                        Draw(pt);
                    break;
                case "VDCIRCLE":
                    vdCircle circle = (vdCircle)fig;
                    objfig = circle;
                    double[] ptCenter = DrawArea.GetObjectToPt(circle.CenterPoint);
                    // Builds a point one radius to the right of the center in converted
                    // coordinates, then converts it back to a control point for the
                    // Geo2DOperations.Rotate calls.
                    double[] ptc = new double[2] { ptCenter[0] + circle.Radius, ptCenter[1] };
                    object ptd = DrawArea.GetPtToObject(ptc[0], ptc[1]);
                    
                    object pte = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, ptd, Math.PI/2);
                    // The second origin comes from passing the first one to Rotate about the
                    // center with PI, so the two origins are built from the same radius point and
                    // the same center.
                    object ptf = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, pte, Math.PI);
                    firstPnt = pte;
                    secondPnt = ptf;

                    ptfirst = DrawArea.GetObjectToPt(firstPnt);
                    ptsecond = DrawArea.GetObjectToPt(secondPnt);
                    if (Math.Abs(ptfirst[0] - ptsecond[0]) > Math.Abs(ptfirst[1] - ptsecond[1]))
                        Rotation = 0;
                    else
                        Rotation = Math.PI / 2;
                    SetXYpt(ptfirst, ptsecond);
                    isDrawing = true;
                    pt = GetPoint();
                    if(pt != null)
                        Draw(pt);
                    break;
                case "VDARC":
                    vdArc arc = (vdArc)fig;
                    objfig = arc;
                    double[] ptCenter1 = DrawArea.GetObjectToPt(arc.CenterPoint);
                    double[] ptc1 = new double[2] { ptCenter1[0] + arc.Radius, ptCenter1[1] };
                    object ptd1 = DrawArea.GetPtToObject(ptc1[0], ptc1[1]);
                    // An arc is measured between the points derived from the radius point with its
                    // StartAngle and its EndAngle.
                    object pte1 = NORBEVIA.MathLib.Geo2DOperations.Rotate(arc.CenterPoint, ptd1, arc.StartAngle);
                    firstPnt = pte1;
                    object ptf1 = NORBEVIA.MathLib.Geo2DOperations.Rotate(arc.CenterPoint, ptd1, arc.EndAngle);
                    secondPnt = ptf1;

                    ptfirst = DrawArea.GetObjectToPt(firstPnt);
                    ptsecond = DrawArea.GetObjectToPt(secondPnt);
                    if (Math.Abs(ptfirst[0] - ptsecond[0]) > Math.Abs(ptfirst[1] - ptsecond[1]))
                        Rotation = 0;
                    else
                        Rotation = Math.PI / 2;
                    SetXYpt(ptfirst, ptsecond);
                    isDrawing = true;
                    pt = GetPoint();
                    if (pt != null)
                        Draw(pt);
                    break;
                case "VDPOLYLINE":
                    vdPolyline pline = (vdPolyline)fig;
                    objfig = pline;
                    // pt1 is the pick point returned by GetEntity; the polyline's nearest point to
                    // it selects which segment gets measured.
                    object ptnear = pline.GetNearestPoint(pt1);
                    int cntpt = pline.GetNumVerticies();
                    // Walks the cntpt - 1 segments between consecutive vertices and stops at the
                    // first whose box contains the nearest point; if none matches, nothing is
                    // prompted or drawn.
                    for (int m = 0; m < cntpt - 1; m++)
                    {
                        double[] posptNear = DrawArea.GetObjectToPt(ptnear);
                        double[] pItem1 = (double[])pline.GetVertexAt((short)m);
                        double[] pItem2 = (double[])pline.GetVertexAt((short)(m + 1));
                        double minx, maxx, miny, maxy;
                        if (pItem1[0] < pItem2[0])
                        {
                            minx = pItem1[0];
                            maxx = pItem2[0];
                        }
                        else
                        {
                            minx = pItem2[0];
                            maxx = pItem1[0];
                        }
                        if (pItem1[1] < pItem2[1])
                        {
                            miny = pItem1[1];
                            maxy = pItem2[1];
                        }
                        else
                        {
                            miny = pItem2[1];
                            maxy = pItem1[1];
                        }
                        // Inclusive bounding-box test: with vertices (0,0), (10,0), (10,5) and
                        // nearest point (10,2), segment 0 spans y 0..0 and fails, segment 1 spans
                        // x 10..10 and y 0..5 and matches. A point on a shared vertex matches the
                        // earlier segment.
                        if (posptNear[0] >= minx && posptNear[0] <= maxx && posptNear[1] >= miny && posptNear[1] <= maxy)
                        {
                            firstPnt = pline.GetVertexAt((short)m);
                            secondPnt = pline.GetVertexAt((short)(m + 1));
                            ptfirst = DrawArea.GetObjectToPt(firstPnt);
                            ptsecond = DrawArea.GetObjectToPt(secondPnt);
                            if (Math.Abs(ptfirst[0] - ptsecond[0]) > Math.Abs(ptfirst[1] - ptsecond[1]))
                                Rotation = 0;
                            else
                                Rotation = Math.PI / 2;
                            SetXYpt(ptfirst, ptsecond);
                            isDrawing = true;
                            pt = GetPoint();
                            if (pt != null)
                                Draw(pt);
                            break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Repeats the object pick only after a left click that hit nothing; a found object, Enter,
        /// CANCEL or any other input ends the loop.
        /// </summary>
        private void QuickDimension()
        {
			object pt = null;
            bool exitF = true;
            while (exitF)
            {
                askLevel = 4;
                label.Text = Ask("");
                cmdLine.Text = "";

				DrawArea.SetSelectCursor();
                // pt is filled by reference with the pick location, which the polyline case needs
                // to find the nearest segment.
                vdFigure objectedfigure = DrawArea.VirtualVdraw.Utility.GetEntity(ref pt);

				DrawArea.SetPointCursor();
                
                if (objectedfigure != null)
                {
                    QuickDimDetail(objectedfigure , pt);
                    exitF = false;    
                }
                else if(extraCmd == "" || extraCmd == "ENTER")                    
                    exitF = false;
                else if (extraCmd == "CANCEL")                    
                    exitF = false;
                else if (extraCmd == "LEFT")
                {
                     // 마우스 왼쪽 버튼을 누른 경우
					cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("NOOBJECTFOUND"));
                    // extraCmd is cleared so the next empty pick is not taken for another left
                    // click unless the mouse sets it again.
                    exitF = true;
                    extraCmd = "";
                }
                else
                {
                    exitF = false;
                }
            }
        }

        /// <summary>
        /// Second step of the point flow: gets the second origin, sets orientation and bounds, then
        /// asks for the line location with the preview running. A null second point ends the
        /// command without drawing.
        /// </summary>
        private void GetSecondPoint(object firstPnt)
        {
            askLevel = 2;
            // Dimension second extension line origin:		
            label.Text = Ask("");
            cmdLine.Text = "";
            cmdLine.Focus();
            // GetLine is given the first point and returns the second origin, or null when typed
            // input ended the request.
            secondPnt = GetLine(firstPnt);


            if (secondPnt != null)
            {
                askLevel = 3;
                // Dimension line location (T,H,V or R):		
                label.Text = Ask("");
                cmdLine.Text = "";
                cmdLine.Focus();

                double[] ptfirst = DrawArea.GetObjectToPt(firstPnt);
                double[] ptsecond = DrawArea.GetObjectToPt(secondPnt); 

                if (Math.Abs(ptfirst[0] - ptsecond[0]) > Math.Abs(ptfirst[1] - ptsecond[1]))
                    Rotation = 0;
                else
                    Rotation = Math.PI / 2;

                SetXYpt(ptfirst, ptsecond);                
                // The flag must be set before GetPoint, which blocks while CommandActionDraw
                // previews the dimension at the cursor.
                isDrawing = true;
                object pt = GetPoint();

                if (pt != null)
                {
                    Draw(pt);
                }

            }
            return;
        }

        /// <summary>
        /// Sorts the two coordinates per axis so the preview can test ranges directly: (5,1) and
        /// (2,4) give x 2..5 and y 1..4.
        /// </summary>
        private void SetXYpt(double[] firstpt, double[] secondpt)
        {
            if (firstpt[0] > secondpt[0])
            {
                xPnt1 = secondpt[0];
                xPnt2 = firstpt[0];
            }
            else
            {
                xPnt1 = firstpt[0];
                xPnt2 = secondpt[0];
            }

            if (firstpt[1] > secondpt[1])
            {
                yPnt1 = secondpt[1];
                yPnt2 = firstpt[1];
            }
            else
            {
                yPnt1 = firstpt[1];
                yPnt2 = secondpt[1];
            }                        
        }

        /// <summary>
        /// Maps askLevel to its prompt; levels 5 and 7 also show the current default text or
        /// rotation in angle brackets, and any unknown level falls back to STR_COMMAND.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            int mLevel = askLevel;
            string strAsk;

            switch (mLevel)
            {
                case 1:
                    strAsk = NORBEVIA.Resource.TC._K("FIRSTEXTENSIONLINEORIGINORPRESSENTERTOSELECT");
					break;
                case 2:
                    strAsk = NORBEVIA.Resource.TC._K("SECONDEXTENSIONLINEORIGIN");
					break;
                case 3:
                    strAsk = NORBEVIA.Resource.TC._K("DIMENSIONLINELOCATION");
					break;
                case 4:
                    strAsk = NORBEVIA.Resource.TC._K("SELECTOBJECTTODIMENSION");
					break;
                case 5:
                    // The first time the text prompt is shown, dimText takes the measured preview
                    // length, for example "12.5000", which then appears as the default and stays
                    // in dimText.
                    if (dimText == "")
                        dimText = dimLength;

                    strAsk = NORBEVIA.Resource.TC._K("DIMENSIONTEXT") + "<"+ dimText + ">:";
                    break;
                case 6:
                    strAsk = NORBEVIA.Resource.TC._K("DIMENSIONLINELOCATIONTEXT");
					break;
                case 7:
                    // Rotation is shown in radians, the same unit the R option adds to.
                    strAsk = NORBEVIA.Resource.TC._K("DIMENSIONLINEANGLE") + "<" + Rotation + ">:";
                    break;
                default:
                    strAsk = STR_COMMAND;
					break;
            }

            return strAsk;
        }

        /// <summary>
        /// Routes each typed entry by prompt level. Valid plain entries are posted back to the
        /// drawing control so that the pending pick or string request can complete; at levels 3 and
        /// 6 option letters open a nested prompt instead.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            string strFile = "";

            // Object-snap names are handled before any level check and end processing here.
            if ( ApplyOsnap(cmdStr) == true)
				return;
            if (askLevel == 1)
            {
				string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {	
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut( chk );
                }
            }
            else if (askLevel == 2)
            {
				string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut( chk );
                }
            }
            else if (askLevel == 3)
            {
				string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {
                    // An empty entry at the location prompt is posted to the control, which ends
                    // the pending location request.
                    if (cmdStr == "")
                    {
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
                    else if (cmdStr == "T")
                    {
						DrawArea.Redraw();						
                        askLevel = 5;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        label.Text = Ask("");
                        cmdLine.Text = "";
						// GetString blocks for the new text; the typed value comes back through
						// the level 5 branch below, which posts it to the control, and the
						// location prompt is then restored.
						if (DrawArea.VirtualVdraw.Utility.GetString(ref  strFile))
                        {
                            dimText = strFile;
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);							
                            askLevel = 3;
                            label.Text = Ask("");
                            cmdLine.Text = "";
                        }                        
                    }
                    else if (cmdStr == "H")
                    {
						DrawArea.Redraw();
					    askLevel = 6;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);                        
						label.Text = Ask("");
                        cmdLine.Text = "";
						// H and V only store the forced orientation and move to level 6, where the
						// user may still choose T before placing the line.
						fixedRotation = 0;
                    }
                    else if (cmdStr == "V")
                    {
						DrawArea.Redraw();
					    askLevel = 6;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);                        
						label.Text = Ask("");
                        cmdLine.Text = "";                        
						fixedRotation = Math.PI / 2;
                    }
                    else if (cmdStr == "R")
                    {
						DrawArea.Redraw();
					    askLevel = 7;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);                        
						label.Text = Ask("");
                        cmdLine.Text = "";
						if (DrawArea.VirtualVdraw.Utility.GetString(ref  strFile))
                        {
                            // Level 7 input has already passed CheckRegEx with "Double" in
                            // GetComnandErr; the value is parsed with the current culture and
                            // stored as an added angle in radians.
                            addRotation = Convert.ToDouble(strFile);
                            askLevel = 3;
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);                            
							label.Text = Ask("");
							cmdLine.Text = "";
							cmdLine.Focus();
                        }
                    }
                    else
                    {                                              
                        // Reached only if GetComnandErr accepted a value that none of the branches
                        // above handle, so its result is passed on as given.
                        ErrorCommandOut( chk );
                    }
                }
                else
                {
                    ErrorCommandOut( chk );
                }
            }
            else if (askLevel == 4)
            {
                string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut( chk );
                }
            }
            else if (askLevel == 5)
            {
                string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut( chk );
                }
            }
            else if (askLevel == 6)
            {
				string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {
                    // At level 6 GetComnandErr accepts only T or empty, so any non-empty value
                    // that gets this far opens the text prompt.
                    if (cmdStr == "")
                    {
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
                    else
                    {
						DrawArea.Redraw();                        
                        askLevel = 5;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        label.Text = Ask("");
                        cmdLine.Text = "";
						if (DrawArea.VirtualVdraw.Utility.GetString(ref  strFile))
                        {
                            dimText = strFile;
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            askLevel = 3;
                            label.Text = Ask("");
                            cmdLine.Text = "";
							cmdLine.Focus();
                        }

                    }
                }
                else
                {                                                           
                    ErrorCommandOut( chk );
                }
            }
            else if (askLevel == 7)
            {
                string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut( chk );
                }
            }
        }

        /// <summary>
        /// Prompts that are neither empty nor a single space replace the prompt label; blank
        /// prompts echo the finished line into the history and restore the command prompt.
        /// </summary>
        public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            string pStr = e.promptText;
            if (pStr != " " && pStr != string.Empty)
            {
                CadPrompt(pStr, e);
            }
            else
            {
                AddcmdEditLast(pStr, e);
            }
        }

		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
            label.Text = text;
            cmdLine.Text = "";
        }
		public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
			// Copies the prompt and the typed text into the history before both are reset.
			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            label.Text = STR_COMMAND;
            cmdLine.Text = "";
        }

        /// <summary>
        /// Storing the cancel input in extraCmd lets Run see CANCEL after GetPoint returns null and
        /// leave without asking further.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
			extraCmd = cadCmd;
        }

        /// <summary>
        /// Validates input for the current level and returns "OK" or a message for ErrorCommandOut.
        /// It also stores the raw input in extraCmd first, which is how Run and QuickDimension
        /// learn what ended a pick.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
			extraCmd = cadCmd;

			// Snap names are valid at every level.
			if (DrawArea.ExistOsnapList(cadCmd) == true)
				return "OK";
			
			if (askLevel == 1)
            {
                if (cadCmd == "")
                    return "OK";
                else
                    return NORBEVIA.Resource.TC._K("INVALID");
            }
            else if (askLevel == 2)
            {
                if (cadCmd == "")
                    return "OK";
                else
                    return NORBEVIA.Resource.TC._K("INVALID");
            }
            else if (askLevel == 3)
            {
                if (cadCmd == "T" || cadCmd == "H" || cadCmd == "V" || cadCmd == "R" || cadCmd == "")
                {
                    return "OK";
                }
                else
                {                    
                    return NORBEVIA.Resource.TC._K("INVALID");
                }
            }
            else if (askLevel == 4)
            {
                if (cadCmd == "")
                    return "OK";
                else
                {
                    // Object selection accepts only an empty entry; anything typed yields a
                    // two-part selection message.
                    return NORBEVIA.Resource.TC._K("INVALIDSELECTION") + "\n" + NORBEVIA.Resource.TC._K("EXPECTSASINGLEOBJECT");
                }
            }
            else if (askLevel == 5)
            {
                // Any dimension text is accepted, including an empty one.
                return "OK";
            }
            else if (askLevel == 6)
            {
                if (cadCmd == "T" || cadCmd == "")
                    return "OK";
                else
                {                    
                    return NORBEVIA.Resource.TC._K("INVALID");
                }
            }
            else if (askLevel == 7)
            {
                return CheckRegEx(cadCmd, "Double");
            }
            else return "OK";            
        }

        /// <summary>
        /// Adds the dimension using the line position stored by the last preview event and the
        /// rotation that the preview last chose.
        /// </summary>
        public override void Draw()
        {
            dim = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddDimRotated(this.firstPnt, this.secondPnt, this.LinePosition , this.Rotation);
            dim.dimType = VdConstDimType.dim_Rotated;
            dim.StyleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
            dim.dimText = dimText;
            dim.Rotation = this.Rotation;
            dim.LineWeight = DrawArea.ActiveLineWeight;
            dim.Update();			
            dim.Invalidate();
            // The result of GetDimText is echoed to the command history after the final dimension
            // is updated.
            string length = GetDimText(dim);
            cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("DIMENSIONTEXT") + " = " + String.Format("{0:F4}", length));
        }

        /// <summary>
        /// Same as Draw() but the line position is the point just picked, and the rotation passed
        /// to AddDimRotated is the one the preview left in Rotation.
        /// </summary>
        public void Draw(object linePosition)
        {
            dim = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddDimRotated(this.firstPnt, this.secondPnt, linePosition, this.Rotation);
            dim.dimType = VdConstDimType.dim_Rotated;
            dim.StyleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
            dim.dimText = dimText;
            dim.LineWeight = DrawArea.ActiveLineWeight;
            dim.Update();
            dim.Invalidate();

            string length = GetDimText(dim);
            cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("DIMENSIONTEXT") + " = " + String.Format("{0:F4}", length));
        }

        /// <summary>
        /// Supplies default text for the last committed dimension when it has no text of its own
        /// and its style uses engineering units; the preview entity is skipped through
        /// isDefaultDimTxt.
        /// </summary>
        public override void DefaultDimTxt(object sender, AxVDrawLib5._DVdrawEvents_DefaultDimTxtEvent e)
        {
            string style;
            if (isDefaultDimTxt)
            {
                if (dim != null)
                {
                    style = dim.StyleName;
                    if (dim.dimText.Length == 0)
                    {
                        vdDimstyle st = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(style);

                        if (st.DimLunit == VdConstLunits.lu_Engineering)
                        {
                            // Builds a format from the style's precision and suffix: precision 2
                            // gives "{0:N2}" plus PostString, so a length of 12.345 becomes 12.35
                            // with the current culture's separators, followed by that suffix.
                            string strLength = "{0:N" + st.DecimalPrecision.ToString() + "}" + st.PostString;
                            e.dimText = String.Format(strLength, e.length);
                            // Writing the text back into the dimension means later requests no
                            // longer find it empty.
                            dim.dimText = e.dimText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redraws a temporary dimension at the cursor on each preview event and records its
        /// rotation, position and measured length for the next prompts and for Draw.
        /// </summary>
        public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
        {
            if (isDrawing == true)
            {                
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);

				vdDimension dim1 = (vdDimension)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
                dim1.dimType = VdConstDimType.dim_Rotated;
                dim1.StyleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
                dim1.Rotation = this.Rotation;
                // Only the V option's PI/2 takes this branch, so addRotation is not added to it.
                // The H option's 0 goes to the else branch, where it forces 0 and addRotation is
                // still added.
                if (fixedRotation > 0)
                    dim1.Rotation = fixedRotation;
                else
                {
                    // The branch taken depends on the rotation kept from the previous event, so
                    // the automatic choice depends on the current orientation.
                    if (dim1.Rotation == 0)
                    {
                        if (fixedRotation == 0)
                            dim1.Rotation = 0;
                        else if (fixedRotation == Math.PI / 2)
                            dim1.Rotation = Math.PI / 2;
                        else
                        {
                            // With bounds x 2..5 and y 1..4, a cursor at (3,10) lies within the x
                            // range, so the line stays horizontal; at (8,2) both tests fail and it
                            // turns vertical.
                            if ((e.currentPoint.x >= xPnt1 && e.currentPoint.x <= xPnt2) || (e.currentPoint.y <= yPnt1 || e.currentPoint.y >= yPnt2))
                                dim1.Rotation = 0;                            
                            else
                                dim1.Rotation = Math.PI / 2;
                        }
                    }
                    else
                    {
                        if (fixedRotation == 0)
                            dim1.Rotation = 0;
                        else if (fixedRotation == Math.PI / 2)
                            dim1.Rotation = Math.PI / 2;
                        else
                        {                                                        
                                // From a non-zero rotation, a cursor outside the x range or inside
                                // the y range keeps it vertical: (8,2) stays vertical and (3,10)
                                // goes back to horizontal.
                                if ((e.currentPoint.x <= xPnt1 || e.currentPoint.x >= xPnt2) || (e.currentPoint.y >= yPnt1 && e.currentPoint.y <= yPnt2))
                                    dim1.Rotation = Math.PI / 2;
                            else
                                    dim1.Rotation = 0;
                        }
                    }
                    // The same added angle is applied after every automatic choice, and each
                    // choice sets a fresh 0 or PI/2 first, so the offset is not added twice.
                    dim1.Rotation = dim1.Rotation + addRotation;
                }

                if (objfig != null)
                {
                    // For a circle the measured points are rebuilt for each new rotation so that
                    // the diameter is measured along the current direction.
                    if (objfig.Type == "VDCIRCLE")
                        ChangeFS(dim1.Rotation);
                }
                
                dim1.DefPoint1 = this.firstPnt;
                dim1.DefPoint2 = this.secondPnt;
                // Stored back so the next event and the final Draw start from the rotation shown
                // in the preview.
                this.Rotation = dim1.Rotation;

                // Kept formatted to four decimals for the default text that Ask offers at level 5.
                dimLength = Convert.ToString(String.Format("{0:F4}", dim1.DimLength));
                dim1.dimText = dimText;
                dim1.LinePosition = e.currentPoint.Value;

                this.LinePosition = dim1.LinePosition;
                dim1.Update();
                // Keeps DefaultDimTxt from formatting the temporary entity while it is rendered,
                // then turns that handling back on.
                isDefaultDimTxt = false;
                e.render.DrawEntity(dim1);
                isDefaultDimTxt = true;
            }
        }

        /// <summary>
        /// Recomputes the circle's two measured points from its center and radius for the given
        /// rotation, and refreshes the bounds the preview tests against. Objects other than circles
        /// are left unchanged.
        /// </summary>
        private void ChangeFS(double Rotation)
        {
            double[] ptcenter = null;
            double[] ptc = null;
            object ptd = null;
            object pte = null;
            object ptf = null;
            double[] lef = null;
            double[] rig = null;
            if (objfig.Type == "VDCIRCLE")
            {
                vdCircle circle = (vdCircle)objfig;
                ptcenter = DrawArea.GetObjectToPt(circle.CenterPoint);
                ptc = new double[2];
                // PI/2 and 0 use the constructions below. Any other value, such as one with
                // addRotation added, places the points along the rotation direction.
                if (Rotation == Math.PI / 2)
                {
                    ptc[0] = ptcenter[0] + circle.Radius;
                    ptc[1] = ptcenter[1];
                    ptd = DrawArea.GetPtToObject(ptc[0], ptc[1]);
                    pte = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, ptd, Math.PI / 2);
                    ptf = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, pte, Math.PI);
                }
                else if (Rotation == 0)
                {
                    ptc[0] = ptcenter[0];
                    ptc[1] = ptcenter[1] + circle.Radius;
                    ptd = DrawArea.GetPtToObject(ptc[0], ptc[1]);
                    pte = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, ptd, Math.PI / 2);
                    ptf = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, pte, Math.PI);
                }
                else
                {
                    ptc[0] = ptcenter[0] + circle.Radius;
                    ptc[1] = ptcenter[1];
                    ptd = DrawArea.GetPtToObject(ptc[0], ptc[1]);
                    pte = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, ptd, Rotation);
                    ptf = NORBEVIA.MathLib.Geo2DOperations.Rotate(circle.CenterPoint, pte, Math.PI);
                }
                firstPnt = pte;
                secondPnt = ptf;

                lef = DrawArea.GetObjectToPt(firstPnt);
                rig = DrawArea.GetObjectToPt(secondPnt);

                // The bounds must follow the new points, or the next preview event would test the
                // cursor against the old diameter.
                SetXYpt(lef, rig);
            }
        }

    }

    


    /// <summary>
    /// Properties command: shows the properties dialog and accepts an empty entry at its command
    /// prompt.
    /// </summary>
    public class CadProp : CADCommand
    {
        /// <summary>
        /// Shared by every instance, so the same dialog object is reused between runs when the
        /// dialog manager still has it.
        /// </summary>
        public static NORBEVIA.UIProcess.Dialog.PropDlg dlg = null;

        private string postString;
        string extraCmd;
        public CadProp(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        public override string Ask(string cmdStr)
        {
            int mLevel = askLevel;
            string strAsk;

            switch (mLevel)
            {
                case 1:
                    strAsk = NORBEVIA.Resource.TC._K("COMMAND");
					break;
                default:
                    strAsk = NORBEVIA.Resource.TC._K("COMMAND");
					break;
            }

            return strAsk;
        }
											

        /// <summary>
        /// Takes the registered dialog when one exists, or creates a new one, and only initializes
        /// and shows it when it is not already registered under its name; the method returns 0 on
        /// every path.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {			
			CommandHeadWrite(strCmd.Trim(), "PROPERTIES");

            // Choose command then press enter...
            label.Text = NORBEVIA.Resource.TC._K("COMMAND");

			NORBEVIA.UIProcess.Base.AbstractDialog existingDlg = null;

			if (_UIMgr.DialogMgr.isExistDlg("PropDlg"))
			{				
				if (_UIMgr.DialogMgr.GetExistingDlg("PropDlg", ref existingDlg))
					dlg = (NORBEVIA.UIProcess.Dialog.PropDlg)existingDlg;
			}
			else
				dlg = new NORBEVIA.UIProcess.Dialog.PropDlg(DrawArea);

			if (!_UIMgr.DialogMgr.isExistDlg(dlg.Name))
			{
				dlg.Owner = _UIMgr.MainForm;
				dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
				dlg.Show();
				// Called after the dialog is shown.
				DrawArea.GetSelection();
			}
					
			return 0;
            
		}

        public override void PosCommandString(string cmdStr)
        {
            // The raw entry is kept before any snap or level check.
            postString = cmdStr;

            if ( ApplyOsnap(cmdStr) == true)
				return;
            if (askLevel == 1)
            {
                string chk = GetComnandErr(cmdStr);
                if (chk == "OK")
                {
                    // An empty string is posted in place of the entry; any other entry makes
                    // GetComnandErr return "", which is passed to ErrorCommandOut.
                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    ErrorCommandOut( chk );
                }
            }
        }

        /// <summary>
        /// At level 1 only an empty entry or a snap name is valid; at other levels a blank entry or
        /// ENTER returns the command prompt text as the message, and anything else is accepted.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
			extraCmd = cadCmd;

			if (DrawArea.ExistOsnapList(cadCmd) == true)
				return "OK";			
			
			if (askLevel == 1)
            {
                if (cadCmd == "")
                    return "OK";
                else
                    return "";
            }
            else if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
            {
                return NORBEVIA.Resource.TC._K("COMMAND"); // Choose command then press enter...		
            }
            return "OK";
        }
    }
}
