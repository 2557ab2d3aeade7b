/*
 * Runs the aligned-dimension command. The user gives two extension-line origins, or presses Enter
 * and picks a line, circle, arc or polyline segment, and then gives a dimension-line position.
 * Run, GetSecondPoint, QuickDimension and QuickDimDetail set askLevel before each pick and store
 * the definition points in firstPnt and secondPnt. Once isDrawing is set, CommandActionDraw
 * previews a temporary dimension at the cursor and records its length and position, and Draw then
 * adds the real dimension. PosCommandString and GetComnandErr check typed text for the current
 * askLevel and record it in extraCmd, which is read when a pick returns null; DefaultDimTxt fills
 * in the text of the committed dimension.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NORBEVIA.MathLib;
using AxVDrawLib5;
using VDrawI5;
using DrawLib;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    public class DimAligned : CADCommand
    {
        public static double radiusST = 0d;

        //Extra Button Command

        private string extraCmd;
        /// <summary>
        /// Definition points of the dimension, taken from the user's picks or derived from the
        /// selected object in QuickDimDetail; the preview and Draw both read them.
        /// </summary>
        private object firstPnt;
        private object secondPnt;
        /// <summary>
        /// Dimension-line position from the latest preview, used by the parameterless Draw.
        /// </summary>
        private object LinePosition;
        /// <summary>
        /// Coordinates sorted by SetXYpt, with x and y ordered independently of each other.
        /// </summary>
        private double xPnt1;
        private double xPnt2;
        private double yPnt1;
        private double yPnt2;
        /// <summary>
        /// 0 when the two points are further apart in x than in y, otherwise π/2; it is shown as
        /// the default in the level 7 prompt.
        /// </summary>
        private double Rotation;
        /// <summary>
        /// Turns on the preview in CommandActionDraw once both definition points are known.
        /// </summary>
        private bool isDrawing = false;
        private VDrawI5.vdFigure objfig;
        /// <summary>
        /// Dimension text typed by the user. When it is empty, Ask at level 5 fills it with
        /// dimLength, and from then on that fixed string is written into the dimension.
        /// </summary>
        private string dimText = "";
        /// <summary>
        /// Measured length of the latest preview, formatted to four decimals.
        /// </summary>
        private string dimLength;
        /// <summary>
        /// The last dimension added by Draw; DefaultDimTxt formats its text.
        /// </summary>
        private VDrawI5.vdDimension dim;
        /// <summary>
        /// False while a preview is being drawn, so DefaultDimTxt leaves dim alone during that
        /// time; it becomes true only after the first preview.
        /// </summary>
        private bool isDefaultDimTxt = false;

        //Constructor
        public DimAligned(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        #region Events
        // VdrawX 이벤트--------------------------------------------
        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            // A left click while the command waits for an object is recorded as LEFT, which
            // QuickDimension treats as a pick that found nothing and prompts again.
            if (askLevel == 4)
            {
                if (e.button == 1)
                {
                    extraCmd = "LEFT";
                }
            }
        }
        #endregion

        #region 명령어 뿌리기
        //Ask 명령어 준비
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return TC._K("FIRSTEXTENSIONLINEORIGINORPRESSENTERTOSELECT");

                case 2:
                    return TC._K("SECONDEXTENSIONLINEORIGIN");

                case 3:
                    return TC._K("DIMENSIONLINELOCATIONTEXT");

                case 4:
                    return TC._K("SELECTOBJECTTODIMENSION");

                case 5:
                    // When no text has been typed, the measured length becomes dimText, so the
                    // dimension is later given that fixed string. Example: a preview length of
                    // 12.5 gives the prompt <12.5000>:.
                    if (dimText == "")
                    {
                        dimText = dimLength;
                    }
                    return TC._K("DIMENSIONTEXT") + "<" + dimText + ">:";

                case 6:
                    return TC._K("DIMENSIONLINELOCATIONTEXT");

                case 7:
                    return TC._K("DIMENSIONLINEANGLE") + "<" + Rotation + ">:";

                default:
                    return STR_COMMAND;
            }
        }
        #endregion

        /// <summary>
        /// Starts at askLevel 1 with a pick for the first origin. A picked point continues in
        /// GetSecondPoint. A null pick ends the command on CANCEL, and switches to object selection
        /// when the last text was empty or ENTER, which is how pressing Enter reaches
        /// QuickDimension. Every path restores the default cursor and returns 0.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {

            ChangeActiveDimStyle();
            CommandHeadWrite(strCmd.Trim(), "DIMALIGNED");
            RemoveGripSelSet();
            DrawArea.VirtualVdraw.FreezeEntityEvents(0);
            askLevel = 1;

            label.Text = Ask("");
            cmdLine.Text = "";
            DrawArea.SetPointCursor();
            firstPnt = GetPoint(); //첫번째 Pnt획득
            if (firstPnt == null)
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
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }


        /// <summary>
        /// Derives firstPnt and secondPnt from the selected figure and the pick point pt1, and sets
        /// Rotation from whichever of the x and y spans is larger. It then enables the preview and
        /// takes the dimension-line position, and Draw runs only when that pick returns a point.
        /// Figure types other than the four handled here draw nothing.
        /// </summary>
        private void QuickDimDetail(VDrawI5.vdFigure fig, object pt1)
        {
            object pt2 = null;
            double[] Temppt1 = null;
            double[] Temppt2 = null;
            askLevel = 3;
            cmdEdit.AppendText("\n" + label.Text);
            label.Text = Ask("");
            cmdLine.Text = "";
            //Extra Object에 따른 DimPoint획득
            switch (fig.Type)
            {

                case "VDLINE":
                    VDrawI5.vdLine LineObj = (VDrawI5.vdLine)fig;
                    firstPnt = LineObj.StartPoint;
                    secondPnt = LineObj.EndPoint;
                    Temppt1 = DrawArea.GetObjectToPt(firstPnt);
                    Temppt2 = DrawArea.GetObjectToPt(secondPnt);
                    if (System.Math.Abs(Temppt1[0] - Temppt2[0]) > System.Math.Abs(Temppt1[1] - Temppt2[1]))
                    {
                        Rotation = 0d;
                    }
                    else
                    {
                        Rotation = Math.PI / 2;
                    }
                    SetXYpt(Temppt1, Temppt2);
                    isDrawing = true;

                    pt2 = GetPoint();
                    if (pt2 != null)
                    {
                        Draw(pt2);
                    }
                    break;

                //원(지름을 Dim하도록 한다)
                case "VDCIRCLE":
                    VDrawI5.vdCircle CircObj = (VDrawI5.vdCircle)fig;
                    objfig = CircObj;
                    firstPnt = pt1;
                    // Rotating the pick point by π about the center gives the opposite point, so
                    // the dimension spans the diameter: center (0,0) and pick (5,0) give (-5,0)
                    // and a length of 10.
                    object Temppos1 = NORBEVIA.MathLib.Geo2DOperations.Rotate(CircObj.CenterPoint, pt1, Math.PI);
                    secondPnt = Temppos1;
                    Temppt1 = DrawArea.GetObjectToPt(firstPnt);
                    Temppt2 = DrawArea.GetObjectToPt(secondPnt);
                    if (System.Math.Abs(Temppt1[0] - Temppt2[0]) > System.Math.Abs(Temppt1[1] - Temppt2[1]))
                    {
                        Rotation = 0d;
                    }
                    else
                    {
                        Rotation = Math.PI / 2;
                    }
                    SetXYpt(Temppt1, Temppt2);
                    isDrawing = true;

                    pt2 = GetPoint();
                    if (pt2 != null)
                    {
                        Draw(pt2);
                    }
                    break;

                //호
                case "VDARC":
                    VDrawI5.vdArc ArcObj = (VDrawI5.vdArc)fig;
                    objfig = ArcObj;
                    // A point one radius to the right of the center, rotated about the center by
                    // the start and end angles, gives the arc's two end points, so the dimension
                    // measures the chord. Example: center (0,0), radius 2 and angles 0 and π/2
                    // give end points 2 apart in both x and y, a chord of about 2.8284.
                    double[] Temppoint = DrawArea.GetObjectToPt(ArcObj.CenterPoint);
                    double[] plus = new double[2];
                    plus[0] = Temppoint[0] + ArcObj.Radius;
                    plus[1] = Temppoint[1];
                    object Pluspoint = DrawArea.GetPtToObject(plus[0], plus[1]);
                    object Temppos2 = NORBEVIA.MathLib.Geo2DOperations.Rotate(ArcObj.CenterPoint, Pluspoint, ArcObj.StartAngle);
                    firstPnt = Temppos2;
                    object Temppos3 = NORBEVIA.MathLib.Geo2DOperations.Rotate(ArcObj.CenterPoint, Pluspoint, ArcObj.EndAngle);
                    secondPnt = Temppos3;
                    Temppt1 = DrawArea.GetObjectToPt(firstPnt);
                    Temppt2 = DrawArea.GetObjectToPt(secondPnt);
                    if (System.Math.Abs(Temppt1[0] - Temppt2[0]) > System.Math.Abs(Temppt1[1] - Temppt2[1]))
                    {
                        Rotation = 0d;
                    }
                    else
                    {
                        Rotation = Math.PI / 2;
                    }
                    SetXYpt(Temppt1, Temppt2);
                    isDrawing = true;

                    pt2 = GetPoint();
                    if (pt2 != null)
                    {
                        Draw(pt2);
                    }
                    break;

                case "VDPOLYLINE":
                    VDrawI5.vdPolyline PolyObj = (VDrawI5.vdPolyline)fig;
                    objfig = PolyObj;
                    // The point on the polyline nearest to the pick is tested against each
                    // segment's bounding box in vertex order, and the first segment whose box
                    // contains it supplies the definition points. If no box contains it, nothing
                    // is drawn.
                    object TempPo = PolyObj.GetNearestPoint(pt1);
                    int Tempnumvertex = PolyObj.GetNumVerticies();
                    // A polyline with n vertices has n−1 segments, hence the bound Tempnumvertex -
                    // 1; with fewer than two vertices the loop does not run.
                    for (int i = 0; i < Tempnumvertex - 1; i++)
                    {
                        double[] Clickpt = DrawArea.GetObjectToPt(TempPo);
                        double[] Startpt = (double[])PolyObj.GetVertexAt((short)i);
                        double[] Endpt = (double[])PolyObj.GetVertexAt((short)(i + 1));
                        double mR, mC, mL, mFU;
                        if (Startpt[0] < Endpt[0])
                        {
                            mR = Startpt[0];
                            mC = Endpt[0];
                        }
                        else
                        {
                            mR = Endpt[0];
                            mC = Startpt[0];
                        }
                        if (Startpt[1] < Endpt[1])
                        {
                            mFU = Startpt[1];
                            mL = Endpt[1];
                        }
                        else
                        {
                            mFU = Endpt[1];
                            mL = Startpt[1];
                        }
                        // mR and mC are the segment's smallest and largest x, and mFU and mL its
                        // smallest and largest y. The test is inclusive, so a point at a shared
                        // vertex matches the earlier segment.
                        if (Clickpt[0] >= mR && Clickpt[0] <= mC &&
                            Clickpt[1] >= mFU && Clickpt[1] <= mL)
                        {
                            firstPnt = PolyObj.GetVertexAt((short)i);
                            secondPnt = PolyObj.GetVertexAt((short)(i + 1));
                            Temppt1 = DrawArea.GetObjectToPt(firstPnt);
                            Temppt2 = DrawArea.GetObjectToPt(secondPnt);
                            if (System.Math.Abs(Temppt1[0] - Temppt2[0]) > System.Math.Abs(Temppt1[1] - Temppt2[1]))
                            {
                                Rotation = 0d;
                            }
                            else
                            {
                                Rotation = Math.PI / 2;
                            }
                            SetXYpt(Temppt1, Temppt2);
                            isDrawing = true;

                            pt2 = GetPoint();
                            if (pt2 != null)
                            {
                                Draw(pt2);
                            }
                            // Leaves the vertex loop after the first matching segment, so each
                            // selection makes one dimension.
                            break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Repeats object selection at askLevel 4 with the select cursor and restores the point
        /// cursor after each try. A found figure goes to QuickDimDetail. A miss ends the loop
        /// unless the last text is LEFT, including when it is empty, ENTER or CANCEL.
        /// </summary>
        private void QuickDimension()
        {
            object pt1 = null;
            bool TempTrue = true;
            while (TempTrue == true)
            {
                askLevel = 4;
                label.Text = Ask("");
                cmdLine.Text = "";
                cmdLine.Focus();
                DrawArea.SetSelectCursor();
                VDrawI5.vdFigure objFig = DrawArea.VirtualVdraw.Utility.GetEntity(ref pt1);
                DrawArea.SetPointCursor();
                if (objFig != null)
                {
                    QuickDimDetail(objFig, pt1);
                    TempTrue = false;
                    break;
                }
                else if (extraCmd == "" || extraCmd == "ENTER")
                {
                    TempTrue = false;
                    break;
                }
                else if (extraCmd == "CANCEL")
                {
                    TempTrue = false;
                    break;
                }
                else if (extraCmd == "LEFT")
                {
                    // A left click on empty space reports that no object was found and clears
                    // extraCmd, so the next try does not start with the old LEFT marker.
                    cmdEdit.AppendText("\n" + TC._K("NOOBJECTFOUND"));
                    TempTrue = true;
                    extraCmd = "";
                    continue;
                }
                else
                {
                    TempTrue = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Takes the second origin with GetLine from the first, then at level 3 sets Rotation,
        /// enables the preview and waits for the dimension-line position. Example: origins (0,0)
        /// and (10,3) span 10 in x and 3 in y, so Rotation is 0. A null second pick ends the
        /// command without drawing.
        /// </summary>
        private void GetSecondPoint(object firstPnt)
        {
            askLevel = 2;
            label.Text = Ask("");
            cmdLine.Text = "";
            cmdLine.Focus();
            secondPnt = GetLine(firstPnt);
            if (secondPnt != null)
            {
                askLevel = 3;
                label.Text = Ask("");
                cmdLine.Text = "";
                cmdLine.Focus();
                double[] TempPt1 = DrawArea.GetObjectToPt(firstPnt);
                double[] TempPt2 = DrawArea.GetObjectToPt(secondPnt);
                if (System.Math.Abs(TempPt1[0] - TempPt2[0]) > System.Math.Abs(TempPt1[1] - TempPt2[1]))
                {
                    Rotation = 0d;
                }
                else
                {
                    Rotation = Math.PI / 2;
                }
                SetXYpt(TempPt1, TempPt2);
                isDrawing = true;

                object pt2 = GetPoint();
                if (pt2 != null)
                {
                    Draw(pt2);
                }
            }
        }
        
        //두 객체의 점을 왼쪽에서 오른쪽으로 정렬하는 함수
        private void SetXYpt(double[] firstpt, double[] secondpt)
        {
            // Because x and y are ordered separately, (xPnt1, yPnt1) need not be either input
            // point: (5,2) and (1,7) give xPnt1 1, xPnt2 5, yPnt1 2 and yPnt2 7.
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
        /// Osnap keywords are applied first. At levels 1, 2, 4, 5 and 7, valid text is posted to
        /// the library unchanged and invalid text is reported through ErrorCommandOut; levels 3 and
        /// 6 handle the text option here.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            string tempDimText = "";
            string tempErrString = "";
            if (ApplyOsnap(cmdStr))
            {
                return;
            }
            switch (askLevel)
            {
                case 1:
                    tempErrString = GetComnandErr(cmdStr);
                    if (tempErrString == "OK")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else
                    {
                        ErrorCommandOut(tempErrString);
                    }
                    break;

                case 2:
                    tempErrString = GetComnandErr(cmdStr);
                    if (tempErrString == "OK")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else
                    {
                        ErrorCommandOut(tempErrString);
                    }
                    break;

                case 3:
                    tempErrString = GetComnandErr(cmdStr);
                    if (tempErrString == "OK")
                    {
                        // An empty entry at level 3 is passed on to the library; T asks for new
                        // text without posting anything.
                        if (cmdStr == "")
                        {
                            DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                        }
                        else if (cmdStr == "T")
                        {
                            // T switches to level 5, so Ask offers the current text or the
                            // measured length as the default, and GetString then reads a string.
                            // On success the string is stored and the prompt returns to the level
                            // 3 position prompt; if GetString fails, askLevel stays at 5.
                            DrawArea.Redraw();
                            askLevel = 5;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            label.Text = Ask("");
                            cmdLine.Text = "";
                            if (DrawArea.VirtualVdraw.Utility.GetString(ref tempDimText))
                            {
                                dimText = tempDimText;
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                askLevel = 3;
                                label.Text = Ask("");
                                cmdLine.Text = "";
                                cmdLine.Focus();
                            }
                        }
                    }
                    break;

                case 4:
                    tempErrString = GetComnandErr(cmdStr);
                    if (tempErrString == "OK")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else
                    {
                        ErrorCommandOut(tempErrString);
                    }
                    break;

                case 5:
                    tempErrString = GetComnandErr(cmdStr);
                    if (tempErrString == "OK")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else
                    {
                        ErrorCommandOut(tempErrString);
                    }
                    break;

                case 6:
                    tempErrString = GetComnandErr(cmdStr);
                    // GetComnandErr accepts only T at level 6, and it starts the same text entry
                    // as T does at level 3.
                    if (tempErrString == "OK")
                    {
                        DrawArea.Redraw();
                        askLevel = 5;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        label.Text = Ask("");
                        cmdLine.Text = "";
                        if (DrawArea.VirtualVdraw.Utility.GetString(ref tempDimText))
                        {
                            dimText = tempDimText;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            askLevel = 3;
                            label.Text = Ask("");
                            cmdLine.Text = "";
                            cmdLine.Focus();
                        }
                    }
                    else
                    {
                        ErrorCommandOut(tempErrString);
                    }
                    break;

                case 7:
                    tempErrString = GetComnandErr(cmdStr);
                    if (tempErrString == "OK")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    else
                    {
                        ErrorCommandOut(tempErrString);
                    }
                    break;
            }
        }

        public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
        {
            string comnd = e.promptText;
            // Non-blank library prompts are shown as they are through CadPrompt; an empty or
            // single-space prompt echoes the line into the history and restores the command prompt
            // through AddcmdEditLast.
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
            label.Text = text;
            cmdLine.Text = "";
        }

        // Job CommandName의 하단에 올수 있도록 설정한다-------
        public void AddcmdEditLast(string text, _DVdrawEvents_JobPromptEvent e)
        {
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            label.Text = STR_COMMAND;
            cmdLine.Text = "";
        }

        /// <summary>
        /// Records the cancel text so that Run and QuickDimension see CANCEL when a pick returns
        /// null.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }
        
        /// <summary>
        /// Storing cadCmd in extraCmd first is what lets Run and QuickDimension tell Enter ("" or
        /// ENTER) apart from CANCEL after a null pick. Osnap names pass at every level; otherwise
        /// only the listed keywords pass, except that level 5 accepts any text and level 7 requires
        /// a number.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;
            if (DrawArea.ExistOsnapList(cadCmd) == true)
            {
                return "OK";
            }
            switch (askLevel)
            {
                case 1:
                    if (cadCmd == "")
                    {
                        return "OK";
                    }
                    return TC._K("INVALID");
                case 2:
                    if (cadCmd == "")
                    {
                        return "OK";
                    }
                    return TC._K("INVALID");
                case 3:
                    if (cadCmd == "T" || cadCmd == "")
                    {
                        return "OK";
                    }
                    return TC._K("INVALID");
                case 4:
                    if (cadCmd == "")
                    {
                        return "OK";
                    }
                    else
                    {
                        return TC._K("INVALIDSELECTION") + "\n" + TC._K("EXPECTSASINGLEOBJECT");
                    }
                case 5:
                    return "OK";
                case 6:
                    if (cadCmd == "T") //추가 부분 T 입력 시 새로운 값 입력
                    {
                        return "OK";
                    }
                    else
                    {
                        return TC._K("INVALID");
                    }
                case 7:
                    return CheckRegEx(cadCmd, "Double");
                default:
                    return "OK";
            }
        }

        /// <summary>
        /// Uses the LinePosition saved by the latest preview, applies dimText as it stands, and
        /// echoes the text returned by GetDimText into the history.
        /// </summary>
        public override void Draw()
        {
            dim = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddDimAligned(firstPnt, secondPnt, LinePosition);
            dim.StyleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
            dim.dimText = dimText;
            dim.LineWeight = DrawArea.ActiveLineWeight;
            dim.Update();
            dim.Invalidate();
            
            //2012.02.23 명령창에 Dimension 값을 띄우도록 추가

            string sdim = GetDimText(dim);
            cmdEdit.AppendText("\n" + TC._K("DIMENSIONTEXT") + " = " + String.Format("{0:F4}", sdim));
        }

        /// <summary>
        /// Used after a position pick; it sets the aligned type explicitly and uses the picked
        /// position rather than the saved preview position.
        /// </summary>
        public void Draw(object linePosition)
        {
            dim = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddDimAligned(firstPnt, secondPnt, linePosition);
            dim.dimType = VdConstDimType.dim_Aligned;
            dim.dimText = dimText;
            dim.StyleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
            dim.LineWeight = DrawArea.ActiveLineWeight;
            dim.Update();
            dim.Invalidate();

            //2012.02.23 명령창에 Dimension 값을 띄우도록 추가

            string sdim = GetDimText(dim);
            cmdEdit.AppendText("\n" + TC._K("DIMENSIONTEXT") + " = " + String.Format("{0:F4}", sdim));
        }

        /// <summary>
        /// On each cursor move, a temporary dimension with the same style, definition points and
        /// text is built at the cursor and only rendered, never added. dimLength and LinePosition
        /// are refreshed from it for the level 5 prompt and the parameterless Draw.
        /// </summary>
        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            if (isDrawing)
            {
                VDrawI5.vdDimension TempDim = (VDrawI5.vdDimension)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
                TempDim.dimType = VdConstDimType.dim_Aligned;
                TempDim.StyleName = DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
                TempDim.DefPoint1 = firstPnt;
                TempDim.DefPoint2 = secondPnt;
                TempDim.dimText = dimText;
                TempDim.LinePosition = e.currentPoint.Value;
                dimLength = Convert.ToString(String.Format("{0:F4}", TempDim.DimLength));//추가된 코드
                LinePosition = TempDim.LinePosition;
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
                TempDim.Update();
                // isDefaultDimTxt is false only around DrawEntity, so any DefaultDimTxt event
                // raised while rendering the preview leaves the committed dim unchanged.
                isDefaultDimTxt = false;
                e.render.DrawEntity(TempDim);
                isDefaultDimTxt = true;
            }
        }

        /// <summary>
        /// Acts only after a preview has finished, when Draw has added a dimension whose text is
        /// empty, and only for decimal linear units. The format uses the style's precision and
        /// suffix, so precision 2 and suffix mm turn a length of 12.345 into 12.35mm. Writing the
        /// result back into dim.dimText makes later events skip it.
        /// </summary>
        public override void DefaultDimTxt(object sender, _DVdrawEvents_DefaultDimTxtEvent e)
        {
            string TempDim = "";
            
            if (isDefaultDimTxt && dim != null)
            {
                TempDim = dim.StyleName;
                if (dim.dimText.Length == 0)
                {
                    VDrawI5.vdDimstyle TempDimStyle = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(TempDim);
                    if (TempDimStyle.DimLunit == VdConstLunits.lu_Decimal)
                    {
                        string Point = "{0:N" + TempDimStyle.DecimalPrecision.ToString() + "}" + TempDimStyle.PostString;
                        e.dimText = String.Format(Point, e.length);
                        dim.dimText = e.dimText;
                    }
                }
            }
        }
    }
}
