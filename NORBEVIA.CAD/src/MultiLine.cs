/*
 * Draws a double line: two parallel lines that follow a chain of picked points. Run calls
 * RunMline, which loops MlineLoopStart until a start point is captured, handling the width (W) and
 * offset (D) options on the way. It then loops MlineLoopSecond, and each point gets a segment from
 * Draw. Draw adds one offset line on each side of the path and trims it to meet the previous
 * segment at their intersection. Three parallel lists grow together, and cursor indexes their last
 * entry; Undo (U) removes the last entries, and Close (C) draws back to the first point and joins
 * the ends through ReDraw. Typed input passes PosCommandString and GetComnandErr, which set
 * extraCmd and mlineOpt for the loops; width is static and carries over.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections;

using VDrawI5;


using DrawLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;
using System.IO.IsolatedStorage;


namespace NORBEVIA.CAD.Entities
{
    public class MultiLine : CADCommand
    {
        /// <summary>
        /// Last input recorded by GetComnandErr or CancelCmd; "CANCEL" and "ENTER" end RunMline's
        /// loops, and the option letters are acted on by ExtraRun.
        /// </summary>
        private string extraCmd = null;

        /// <summary>
        /// Full distance between the two lines, in drawing units; being static, the last width
        /// entered is reused by the next command.
        /// </summary>
        private static double width = 1000;
        /// <summary>
        /// Start of the next segment: it moves to ePnt after each Draw, and to the end of the
        /// remaining last segment after an Undo.
        /// </summary>
        private object sPnt = null;
        private object ePnt = null;
        /// <summary>
        /// Signed shift of the line pair off the picked path, set by SetdValue; zero centres the
        /// pair on the path.
        /// </summary>
        private double dValue = 0;

        /// <summary>
        /// First point of the chain; Close draws back to it, and it becomes the start again once
        /// every segment is undone.
        /// </summary>
        private object mlineFirstPnt = null;

        /// <summary>
        /// Working line being added, and the previous segment's line being trimmed to meet it.
        /// </summary>
        VDrawI5.vdLine MlineObj = null;
        VDrawI5.vdLine endLine = null;
        VDrawI5.vdLine RendLine = null;
        VDrawI5.vdLine LendLine = null;

        /// <summary>
        /// Index i of RlineAL, LlineAL and MlineAL holds segment i's right line, left line and end
        /// points; cursor is the last index, or -1 when empty.
        /// </summary>
        private ArrayList LlineAL = null;
        private ArrayList RlineAL = null;
        private ArrayList MlineAL = null;

        /// <summary>
        /// Last point as "x,y" text, or an option letter; a comma decides whether the loops treat
        /// it as a point.
        /// </summary>
        private string drawOpt = "";
        private int cursor = -1;
        private int inputOpt = 1;

        /// <summary>
        /// Pending option letter ("D", "W" or "U") set by PosCommandString; it decides the level 3
        /// and 4 prompts and the branch MlineLoopStart takes.
        /// </summary>
        private string mlineOpt = "";

        public MultiLine(DrawLib.VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            RlineAL = new ArrayList();
            LlineAL = new ArrayList();
            MlineAL = new ArrayList();
        }

        #region CAD Event
        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            // A right click at the next-point prompt stores the document's last point as "x,y"
            // text.
            if (askLevel == 2 && e.button == 2)
            {
                object lastPt = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
                if (lastPt != null)
                {
                    double[] ptXY = DrawArea.GetObjectToPt(lastPt);
                    drawOpt = ptXY[0] + "," + ptXY[1];
                }
            }
        }
        #endregion 

        #region Help
        // MULTILINE 명령어 프롬프트를 반환한다
        public override string Ask(string cmdStr)
        {
            // Each case calls askLevelUp before returning. Levels 3 and 4 only give a prompt when
            // the matching option (D or W) is pending; otherwise they return empty text.
            switch (askLevel)
            {
                case 1:
                    askLevelUp();
                    return TC._K("FIRSTPOINT");
                case 2:
                    askLevelUp();
                    return TC._K("NEXTPOINT");
                case 3:
                    askLevelUp();
                    if (mlineOpt == "D")
                    {
                        return TC._K("NEWMLINEOFFSET");
                    }
                    else
                    {
                        return "";
                    }
                case 4:
                    askLevelUp();
                    if (mlineOpt == "W")
                    {
                        return TC._K("NEWMULTILINEWIDTH") + " <" + width + ">:";
                    }
                    else
                    {
                        return "";
                    }
                default:
                    return "";
            }
        }
        #endregion

        #region Loop Set
        // MULTILINE(시작 지점 입력) 명령에 대한 BUSINESS RULE 정의(Loop) 
        public bool MlineLoopStart(string strCmd, double x, double y)
        {
            // Returns true to keep RunMline's start loop running and false to leave it.
            CADCommand.label.Text = Ask("");

            strCmd = "";

            CADCommand.cmdLine.Text = "";

            sPnt = GetCheckedPoint();       // 지점을 입력하고 Object화 시킨다 (SnapOn 일경우 OSnap 까지 해서) 

            if (sPnt != null) // CRhight Key인 경우 null 값을 return하는데 이때는 drawOpt가 ""이 되고 이후 코드를 SKIP한다
            {
                double[] ptXY = DrawArea.GetObjectToPt(sPnt);                      // 지점의 좌표를 구한다        
                drawOpt = ptXY[0] + "," + ptXY[1];
            }
            else if (sPnt == null && drawOpt == "") // 지점 입력중에 ESC를 눌렀거나 CRight Key를 눌렀을때
            {
                if (extraCmd != "CANCEL")
                {
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                }
                ExitCommandString();
                return false;
            }

            string value = "";
            drawOpt = this.CommaParsing(drawOpt);

            strCmd = "";

            // "12.5,30" splits into two parts and counts as a point; an option letter such as "W"
            // gives one part and falls to the option branches.
            string[] array = drawOpt.Split(',');

            if (array.Length > 1)                       // 지점 입력 
            {
                // With no segments yet (cursor -1), the point becomes both the start and the first
                // point, and the start loop ends.
                if (cursor < 0)                         // 명령어를 중단없이 입력한 경우
                {
                    sPnt = DrawArea.GetPtToObject(Convert.ToDouble(array[0]), Convert.ToDouble(array[1]));
                    mlineFirstPnt = sPnt;
                    return false;
                }
                else                                  // 명령어를 중단후 재입력할 경우(Continue Command)
                {
                    return true;
                }
            }
            else if (mlineOpt == "W")
            {
                // Width entry: a negative value is rejected with a message and leaves width
                // unchanged, and empty input keeps the current width.
                askLevel = 5;
                if (DrawArea.VirtualVdraw.Utility.GetString(ref value))
                {
                    if (value != "")
                    {
                        bool checkPass = false;
                        double valueChk = 0;
                        valueChk = Convert.ToDouble(value);

                        if (valueChk < 0)
                        {
                            CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                            CADCommand.cmdEdit.AppendText("\n" + TC._K("VALUEMUSTBEPOSITIVE"));
                            CADCommand.cmdLine.Text = "";
                            checkPass = true;
                        }
                        if (valueChk > (Double.MaxValue))
                        {
                            CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                            CADCommand.cmdEdit.AppendText("\n" + TC._K("VALUELIMITSOUT"));
                            CADCommand.cmdLine.Text = "";
                            checkPass = true;
                        }
                        if (!checkPass)
                        {
                            width = valueChk;
                        }
                    }
                    mlineOpt = "";

                    return true;     
                }
                else
                {
                    return true;
                }
            }
            else if (mlineOpt == "D")
            {
                // Offset entry: the typed text goes to SetdValue, and the loop continues so a
                // start point can still be picked.
                askLevel = 4;
                if (DrawArea.VirtualVdraw.Utility.GetString(ref value))
                {
                    SetdValue(value);

                    mlineOpt = "";

                    return true;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
           

        // MULTILINE(두 번째 지점 입력) 명령에 대한 BUSINESS RULE 정의(Loop) 
        public bool MlineLoopSecond(string strCmd, double x, double y)
        {
            drawOpt = this.CommaParsing(strCmd);

            strCmd = "";

            string[] array = drawOpt.Split(',');
            if (array.Length > 1)             // 지점 입력 
            {

                if (mlineOpt == "" || mlineOpt == "W" || mlineOpt == "D" || mlineOpt == "U")
                {
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                    CADCommand.label.Text = Ask("");

                    strCmd = "";

                    CADCommand.cmdLine.Text = "";
                }

                // GetCheckedLine takes the next point starting from sPnt; null means the prompt
                // was dismissed, so drawing stops and the label resets.
                ePnt = GetCheckedLine(sPnt);                                         // 지점을 입력하고 MLineObj화 시킨다

                if (ePnt == null) // CRight Key를 눌렀을때 예외처리 
                {
                    if (extraCmd != "CANCEL")
                    {
                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                    }
                    CADCommand.label.Text = TC._K("COMMAND"); // LINE ASK 질문 초기화 
                    return false;
                }
                else
                {
                    // An option keyword typed during the pick is handled by ExtraRun instead of
                    // drawing a segment.
                    if (extraCmd == "U" || extraCmd == "C" || extraCmd == "D" || extraCmd == "W")
                    {                           
                        if (ExtraRun())        // 기타옵션 처리 Method
                        {
                            return true;
                        }
                        else                   // Undo 또는 Close로 인해 Draw를 자체 무시해서 End를 count하지 않는다.
                        {
                            return false;
                        }
                    }
                    else
                    {
                        Draw();           // 해당 Object Draw

                        // The new end becomes the next start, so segments chain head to tail.
                        sPnt = ePnt;

                        return true;
                    }
                }
            }
            else if (mlineOpt == "W")
            {
                // Width typed as plain text at this stage is read straight from extraCmd.
                width = Convert.ToDouble(extraCmd);

                mlineOpt = "";

                return true;
            }
            else
            {
                return true;
            }
        }

        // MULTILINE 명령에 대한 BUSINESS RULE 을 Routing 한다
        private void RunMline(string strCmd, double x, double y)
        {
            // 시작점 구하는 loop
            bool loop = true;
            while (loop)
            {
                // askLevel is reset on every pass because Ask raises it each time a prompt is
                // built.
                askLevel = 1;

                if (extraCmd == "CANCEL" || extraCmd == "ENTER")
                {
                    ExitCommandString();
                    return;
                }
                loop = MlineLoopStart(drawOpt, x, y);
            }

            // Once a point is in hand, the start loop's leftover keyword is cleared so the drawing
            // loop does not read it as an option.
            if (drawOpt != "")
            {
                extraCmd = "";
            }
           
            // 이후 MULTILINE 그리는 loop
            loop = true;
            while (loop)
            {
                askLevel = 2;

                if (extraCmd == "CANCEL" || extraCmd == "ENTER")
                {
                    ExitCommandString();
                    return;
                }
                loop = MlineLoopSecond(drawOpt, x, y);
            }
        }     
        #endregion 

        #region Function
        // MULTILINE 명령 수행(인수값을 Routing) 
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "DLINE");
            RemoveGripSelSet();

            DrawArea.SetPointCursor();

            inputOpt = inputMode;
            int itmp = inputMode;
            // Only input mode 1 runs the interactive drawing; cleanup and redraw happen in every
            // mode.
            if (itmp == 1)
            {
                RunMline(strCmd, x, y);
            }
         
            ExitCommandString();

            DrawArea.SetDefaultCursor();
            DrawArea.Redraw();

            return 0;
        }

        public void SetdValue(string strVaule)
        {
            if (strVaule == "L")       // Mline Left
            {
                dValue =  -1 * (width/ 2.0);
            }
            else if (strVaule == "C")  // Mline Center
            {
                dValue = 0;
            }
            else if (strVaule == "R")  // Mline Right
            {
                dValue = width / 2.0;
            }
            else if (strVaule == "")
            {
                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                CADCommand.cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
            }
            else
            {
                dValue = Convert.ToDouble(strVaule);
            }
        }

        /// <summary>
        /// Returns true to keep the drawing loop running and false to end it; CANCEL and ENTER end
        /// it.
        /// </summary>
        public bool ExtraRun()
        {
            string value = "";

            if (extraCmd == "C") // Close
            {
                // Closing needs at least two segments; with fewer, a message is shown and drawing
                // continues.
                if (RlineAL.Count < 2)
                {
                    CADCommand.cmdEdit.AppendText("\n" + TC._K("EQUIRES2ORMORELINESEGMENTS"));
                    extraCmd = "";
                    return true;
                }
                else
                {                           
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                    ExitCommandString();

                    CADCommand.cmdLine.Focus();

                    extraCmd = "";

                    // The closing segment runs from the current start back to the first point;
                    // ReDraw draws it and joins the chain's ends.
                    ePnt = mlineFirstPnt;
                    ReDraw();

                    return false;  
                }
            }
            else if (extraCmd == "U") // Undo
            {
                bool undoDone = false;
                // Undo returns the new start point; undoDone is set only when there was nothing
                // left to remove.
                sPnt = Undo(ref undoDone);
                extraCmd = "";
                if (undoDone)
                {
                    CADCommand.cmdEdit.AppendText("\n" + TC._K("ALLSEGMENTSALREADYUNDONE"));
                    return true;
                }
                else
                {
                    return true;
                }
            }
            else if (extraCmd == "D") // Mline Offset directoin
            {
                extraCmd = "";

                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                // Level 3 makes Ask give the offset prompt, and the reply goes through SetdValue.
                askLevel = 3;

                CADCommand.label.Text = Ask("");

                CADCommand.cmdLine.Text = "";

                CADCommand.cmdLine.Focus();

                if (DrawArea.VirtualVdraw.Utility.GetString(ref value))
                {
                    SetdValue(value);
                    return true;
                }
                else
                {
                    return true;
                }
            }
            else if (extraCmd == "W") // Mline Width directoin
            {
                extraCmd = "";

                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                // Width reply: a negative value is refused with a message, and empty input leaves
                // width unchanged.
                askLevel = 4;

                CADCommand.label.Text = Ask("");

                CADCommand.cmdLine.Text = "";

                CADCommand.cmdLine.Focus();

                if (DrawArea.VirtualVdraw.Utility.GetString(ref value))
                {         
                    double valueChk = 0;
                    bool checkPass = false;
                    if (value != "")
                    {
                        valueChk = Convert.ToDouble(value);

                        if (valueChk < 0)
                        {
                            CADCommand.cmdEdit.AppendText("\n" + TC._K("VALUEMUSTBEPOSITIVE"));
                            CADCommand.cmdLine.Text = "";
                            checkPass = true;
                        }
                        if (valueChk > (Double.MaxValue))
                        {
                            CADCommand.cmdEdit.AppendText("\n" + TC._K("VALUELIMITSOUT"));
                            CADCommand.cmdLine.Text = "";
                            checkPass = true;
                        }
                        if (!checkPass)
                        {
                            width = valueChk;
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }
            }
            else if (extraCmd == "L")
            {
                extraCmd = "";
                return true;
            }
            else if (extraCmd == "CANCEL")
            {
                return false;
            }
            else if (extraCmd == "ENTER")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Erases the last right and left lines and drops the last entry from all three lists, then
        /// steps cursor back. The returned point is the end of the new last segment, or the first
        /// point when no segments remain.
        /// </summary>
        public object Undo(ref bool undoDone)
        {
            if (RlineAL.Count > 0)
            {
                RendLine = (vdLine)RlineAL[RlineAL.Count - 1];

                RendLine.Erase();

                LendLine = (vdLine)LlineAL[LlineAL.Count - 1];

                LendLine.Erase();

                RlineAL.RemoveAt(cursor);
                LlineAL.RemoveAt(cursor);
                MlineAL.RemoveAt(cursor);

                cursor -= 1;

                DrawArea.Redraw();
            }
            else
            {
                undoDone = true;
            }

            if (RlineAL.Count > 0)
            {
                mObject obj = (mObject)MlineAL[cursor];
                ePnt = obj.ePnt;
            }
            else if (RlineAL.Count == 0)
            {
                ePnt = mlineFirstPnt;
            }

            DrawArea.Redraw();

            return ePnt;
        }
        #endregion 

        #region Prompt 
        /// <summary>
        /// Non-blank prompts from the control replace the label and clear the input line; blank
        /// prompts are passed to an empty handler.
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
            CADCommand.label.Text = text;
            CADCommand.cmdLine.Text = "";
        }

        public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
        {
        }     
        #endregion 

        #region Command preprocess 
        /// <summary>
        /// Records the cancel keyword only, so RunMline's loops see it on their next check.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }

        public override string GetComnandErr(string cadCmd)
        {
            // The input is stored in extraCmd before any check, so option letters reach ExtraRun;
            // object-snap keywords are accepted at every level.
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd))
            {
                return "OK";
            }
            else if (askLevel == 2)    // Mline Next Position Point 
            {

                if (cadCmd == "D" || cadCmd == "U" || cadCmd == "W" || cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Position");
                }
            }
            else if (askLevel == 3)    // Mline Offset direction
            {

                // At the offset stage "C" is also accepted, and empty input is recorded as ENTER.
                if (cadCmd == "D" || cadCmd == "U" || cadCmd == "W" || cadCmd == "C")
                {
                    return "OK";
                }
                else if (cadCmd == "")
                {
                    extraCmd = "ENTER";
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Position");
                }
            }
            else if (askLevel == 4)    // Mline Offset Number
            {

                // Offset value: L, C, R or any text passing the "Double" check.
                if (cadCmd == "L" || cadCmd == "C" || cadCmd == "R")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }
            else if (askLevel == 5)    // Mline Width Number
            {

                // Width value: empty keeps the current width, and anything else must pass the
                // "Double" check.
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CADCommand.CheckRegEx(cadCmd, "Double");
                }
            }
            else
            {
                // At any other level, blank input gives the command prompt text and anything else
                // is accepted.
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
        #endregion 

        #region Draw
        public override void Draw()
        {
            object Point = null;
            double pI = Math.PI; 
           
            // Each offset vector is a length along X rotated to one side of the segment. For a
            // segment from (0,0) to (10,0), with width 1000 and dValue 0, rad is 0: the first
            // vector becomes (0,-500) and the second (0,500).
            double rad = DrawArea.VirtualVdraw.Utility.geomAngle(sPnt, ePnt);        // sPnt, ePnt 선분과 X축 Zaxis 양의 방향 반대시계방향 간각 
            
            // 좌측 Line 이동 
            vdmatrix matr1 = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);
            matr1.RotateZ(rad - pI / 2.0);

            vdmatrix matr2 = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);
            matr2.RotateZ(rad + pI / 2.0);

            vdxyz xyz1 = (vdxyz)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZ);            
            xyz1.x = width / 2.0 - dValue;
            xyz1.Transformby(matr1);

            vdxyz xyz2 = (vdxyz)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZ);
            xyz2.x = width / 2.0 + dValue;
            xyz2.Transformby(matr2);

            vdmatrix matr3 = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);
            matr3.Translate(xyz1.x, xyz1.y, 0);

            vdmatrix matr4 = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);
            matr4.Translate(xyz2.x, xyz2.y, 0);

            // The right-side copy is shifted by the first vector; it joins the previous right line
            // where the two extended lines cross, so the corner closes without a gap or overhang.
            MlineObj = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddLine(sPnt, ePnt);
            MlineObj.Transformby(matr3);
            if(RlineAL.Count > 0)
            {
                endLine = (vdLine)RlineAL[RlineAL.Count - 1];
                endLine.Update();

                Point = endLine.IntersectWith(MlineObj, VdConstInters.VdIntExtendBoth);

                // Parallel lines (segments in line) do not cross: their ends stay as drawn.
                if (Point != null)
                {
                    endLine.EndPoint = Point;
                    MlineObj.StartPoint = Point;
                }

                endLine.Update();
                DrawArea.VirtualVdraw.DrawEntity(endLine, 1);
            }
            MlineObj.Update();
            DrawArea.VirtualVdraw.DrawEntity(MlineObj, 1);
            RlineAL.Add(MlineObj);


            // The left-side copy is shifted by the second vector and joined to the previous left
            // line in the same way.
            MlineObj = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddLine(sPnt, ePnt);
            MlineObj.Transformby(matr4);
            if (LlineAL.Count > 0)
            {
                endLine = (vdLine)LlineAL[LlineAL.Count - 1];
                endLine.Update();

                Point = endLine.IntersectWith(MlineObj, VdConstInters.VdIntExtendBoth);

                // Parallel lines (segments in line) do not cross: their ends stay as drawn.
                if (Point != null)
                {
                    endLine.EndPoint = Point;
                    MlineObj.StartPoint = Point;
                }

                endLine.Update();
                DrawArea.VirtualVdraw.DrawEntity(endLine, 1);
            }

            MlineObj.LineWeight = DrawArea.ActiveLineWeight;
            MlineObj.Update();
            DrawArea.VirtualVdraw.DrawEntity(MlineObj, 1);
            LlineAL.Add(MlineObj);

            // The segment's end points are kept so Undo can recover the previous end; cursor
            // tracks the new last index.
            mObject mine = new mObject(sPnt, ePnt);
            MlineAL.Add(mine);      
            cursor += 1;
            
            DrawArea.VirtualVdraw.Update();
        }

        /// <summary>
        /// Draws the closing segment first, then joins the first and last lines of each side at
        /// their crossing so the closed shape has tight corners.
        /// </summary>
        public override void ReDraw()
        {
            object Point = null;

            Draw();

            // Left line intersection.
            vdLine L_startLine = (vdLine)RlineAL[0];

            vdLine L_endLine = (vdLine)RlineAL[RlineAL.Count - 1];

            Point = L_endLine.IntersectWith(L_startLine, VdConstInters.VdIntExtendBoth);

            if (Point != null)
            {
                L_startLine.StartPoint = Point;
                L_endLine.EndPoint = Point;
            }

            L_startLine.Update();
            L_endLine.Update();


            // Right line intersection.
            vdLine R_startLine = (vdLine)LlineAL[0];

            vdLine R_endLine = (vdLine)LlineAL[RlineAL.Count - 1];

            Point = R_endLine.IntersectWith(R_startLine, VdConstInters.VdIntExtendBoth);

            if (Point != null)
            {
                R_startLine.StartPoint = Point;
                R_endLine.EndPoint = Point;
            }

            R_startLine.Update();
            R_endLine.Update();
        }
        #endregion 

        #region preprocess 
        public override void PosCommandString(string cmdStr)
        {
            // Object-snap keywords are consumed first and nothing else runs for them.
            if (ApplyOsnap(cmdStr))
            {
                return;
            }
            else if (askLevel == 2)
            {
                string errChk = GetComnandErr(cmdStr);
                if (errChk == "OK")
                {
                    // "D" and "W" switch to their entry prompts and post an empty string, so the
                    // pending point request in the loops returns and the option branch runs.
                    if (cmdStr == "D")
                    {
                        mlineOpt = cmdStr;
                        askLevel = 3;

                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                        CADCommand.label.Text = Ask("");

                        CADCommand.cmdLine.Text = "";

                        CADCommand.cmdLine.Focus();

                        drawOpt = cmdStr;
                        DrawArea.VirtualVdraw.PostCommandString("");
                    }
                    else if (cmdStr == "U")
                    {
                        mlineOpt = cmdStr;

                        drawOpt = cmdStr;
                        DrawArea.VirtualVdraw.PostCommandString("");
                    }
                    else if (cmdStr == "W")
                    {
                        mlineOpt = cmdStr;
                        askLevel = 4;

                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);

                        CADCommand.label.Text = Ask("");

                        CADCommand.cmdLine.Text = "";

                        CADCommand.cmdLine.Focus();

                        drawOpt = cmdStr;
                        DrawArea.VirtualVdraw.PostCommandString("");
                    }

                    else if (cmdStr == "")
                    {
                        // Empty input repeats the document's last point by posting its
                        // coordinates; without one, an empty string is posted.
                        object lastPt = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;

                        if (lastPt != null)
                        {
                            double[] ptXY = DrawArea.GetObjectToPt(lastPt);
                            string strPt = ptXY[0] + "," + ptXY[1];

                            DrawArea.VirtualVdraw.PostCommandString(strPt);
                        }
                        else
                        {
                            drawOpt = cmdStr;
                            DrawArea.VirtualVdraw.PostCommandString("");
                        }
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    CADCommand.ErrorCommandOut(errChk);
                }
            }
            else if (askLevel == 3)
            {
                string errChk = GetComnandErr(cmdStr);
                if (errChk == "OK")
                {
                    // The option letter stays pending for the loops; any other accepted reply
                    // clears it before being posted.
                    if (cmdStr == "D" || cmdStr == "U" || cmdStr == "W")
                    {
                        mlineOpt = cmdStr;
                    }
                    else
                    {
                        mlineOpt = "";
                    }
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);

                }
                else
                {
                    CADCommand.ErrorCommandOut(errChk);
                }
            }
            else if (askLevel == 4)
            {
                string errChk = GetComnandErr(cmdStr);
                if (errChk == "OK")
                {
                    // At level 4 the reply is posted only while the offset option is pending.
                    if (mlineOpt == "D")
                    {
                        if (sPnt == null)     // Escape 처리 
                        {
                            CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                        }
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    CADCommand.ErrorCommandOut(errChk);
                }
            }
            else if (askLevel == 5)
            {
                string errChk = GetComnandErr(cmdStr);
                if (errChk == "OK")
                {
                    // With no start point yet, the reply is echoed to the history before being
                    // posted.
                    if (sPnt == null)     // Escape 처리 
                    {
                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + CADCommand.cmdLine.Text);
                    }
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    CADCommand.ErrorCommandOut(errChk);
                }
            }
            else
            {
                DrawArea.VirtualVdraw.PostCommandString(cmdStr);
            }
        }     
        #endregion 
    }
}
