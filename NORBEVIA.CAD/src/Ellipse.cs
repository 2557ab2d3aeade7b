/*
 * Runs an interactive command that draws an ellipse, either from the two ends of one axis or from
 * a centre and an axis end. Run picks the flow from the input mode, and the step methods then
 * prompt in turn, reading points through GetCheckedPoint and GetCheckedLine. Text the user types
 * arrives in PosCommandString, which validates it with GetComnandErr and then either stores an
 * option in drawOpt, passes the text on to the drawing control as a point, or sets the final
 * ellipse lengths. While a line is being dragged, CommandActionDraw resizes the temporary ellipse
 * so the preview follows the cursor. The callbacks share their state through fields such as
 * drawOpt, CorA, inputOpt, majorLength, majorAngle, centerPnt and ellipseObj, and ellipseObj is
 * assigned only in Draw.
 */
using System;
using System.Text;
using NORBEVIA.CAD;
using NORBEVIA.Display;
using NORBEVIA.Resource;
using System.Windows.Forms;
using DrawLib;
using VDrawI5;
using AxVDrawLib5;
using DBMS;
namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Class Ellipse
    /// </summary>
    public class Ellipse : CADCommand
    {
        #region ### 변수 정의 ###
        public static double radiusST;
        #endregion 

        #region ### 변수 정의 ###
        /// <summary>
        /// Holds the first answer: a point as "x,y" text, "C" when the user asked for the centre
        /// option, or an empty string when nothing has been given yet; MouseDown and
        /// PosCommandString also write to it.
        /// </summary>
        private string drawOpt = "";
        /// <summary>
        /// Last text recorded by CancelCmd or GetComnandErr; the steps compare it with "CANCEL" to
        /// tell an explicit cancel from an empty or typed answer.
        /// </summary>
        private string extraCmd;
        /// <summary>
        /// Centre of the ellipse as "x,y" text, used only in the centre flow.
        /// </summary>
        private string PosCenter = "";

        /// <summary>
        /// Mode passed to Run (1, 11 or 12); CommandActionDraw and Draw test it to tell which flow
        /// is active.
        /// </summary>
        private int inputOpt = 1;
        /// <summary>
        /// Set to 1 for the axis-endpoint flow and 2 for the centre flow; Ask uses it to choose the
        /// wording at askLevel 2 to 4.
        /// </summary>
        private int CorA = 1;

        /// <summary>
        /// Point objects in the drawing control's own format, converted to and from coordinate
        /// arrays through GetPtToObject and GetObjectToPt.
        /// </summary>
        private object AxisEnd1;
        private object AxisEnd2;
        private object centerPnt;
        private object minorPnt;

        private _DVdrawEvents_CommandActionDrawEvent drawEventObj;
        private vdEllipse ellipseObj;

        /// <summary>
        /// Semi-axis length set by the step methods; Draw may swap it with minorLength when the
        /// other axis turns out to be longer.
        /// </summary>
        private double majorLength;
        private double minorLength;
        /// <summary>
        /// Angle from geomAngle; a quarter turn (PI/2) is added to it whenever the axes are
        /// swapped, so that the longer axis stays the major one.
        /// </summary>
        private double majorAngle;

        /// <summary>
        /// Set by MouseWheel and cleared by the next MouseMove, so each wheel turn triggers exactly
        /// one refresh.
        /// </summary>
        private bool isMouseWheel;

        #endregion

        #region ### 생성자 ### 

        public Ellipse(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        #endregion

        #region ### 명령문 수행 ###
        #region 명령문 수행
        /// <summary>
        /// Modes 1 and 12 both run the axis-endpoint flow with CorA 1, and mode 11 runs the centre
        /// flow with CorA 2; any other mode draws nothing but still closes the command. Always
        /// returns 0.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "ELLIPSE");
            RemoveGripSelSet();

            DrawArea.SetPointCursor();

            // Stored so that CommandActionDraw and Draw, which run later as callbacks, know which
            // flow started.
            inputOpt = inputMode;

            switch (inputMode)
            {
                case 1:
                    // CorA must be set before the step method's prompts, because Ask picks the
                    // level-2 wording from it.
                    CorA = 1;
                    RunEllipse(strCmd, x, y);
                    DrawArea.Redraw();
                    DrawArea.SetDefaultCursor();
                    break;
                case 11:
                    CorA = 2;
                    RunEllipseC(strCmd, x, y);
                    DrawArea.Redraw();
                    DrawArea.SetDefaultCursor();
                    break;
                case 12:
                    CorA = 1;
                    RunEllipse(strCmd, x, y);
                    DrawArea.Redraw();
                    DrawArea.SetDefaultCursor();
                    break;
            }

            // Runs after every case, including when the step method returned early on a cancel or
            // a missing point.
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }
        #endregion

        #region 타원 그리기
        /// <summary>
        /// Axis-endpoint flow: the first answer is either a point, which starts the axis-end path,
        /// or "C", which switches to the centre path. In both paths, Draw places a temporary
        /// ellipse once the major axis is known, and the last drag or typed value sizes the minor
        /// axis.
        /// </summary>
        private void RunEllipse(string strCmd, double x, double y)
        {
            object GettingPoint = null;

            // Each call to Ask returns the prompt for the current askLevel and then advances it,
            // so the order of these calls sets the stage that PosCommandString and GetComnandErr
            // check.
            label.Text = Ask("");
            strCmd = "";
            CADCommand.cmdLine.Text = "";
            CADCommand.cmdLine.Focus();

            #region 1단계 : 좌표선택

            // 서브 옵션 입력
            GettingPoint = GetCheckedPoint();

            // A picked point is turned into "x,y" text so that picked and typed answers go through
            // the same parsing below.
            if (GettingPoint != null)
            {
                double[] Location = DrawArea.GetObjectToPt(GettingPoint);
                drawOpt = Location[0].ToString() + "," + Location[1].ToString();
            }

            else
            {

                // No point came back. If PosCommandString stored "C", or MouseDown stored the last
                // point, drawOpt is not empty and the command goes on; otherwise the command ends,
                // and the prompt line is echoed to the history unless the user cancelled.
                if (drawOpt == "")
                {
                    if (extraCmd != "CANCEL")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    }
                    ExitCommandString();
                    return;
                }
            }

            #endregion

            drawOpt = CommaParsing(drawOpt);
            // Two or more parts mean a point, for example "10,20", which takes the axis-end path;
            // a single part such as "C" takes the centre path.
            string[] axisEndParts = drawOpt.Split(',');

            if (axisEndParts.Length > 1)
            {

                CorA = 1;
                label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                #region 2단계(축의 끝점():되는 점을

                AxisEnd1 = DrawArea.GetPtToObject(Convert.ToDouble(axisEndParts[0]), Convert.ToDouble(axisEndParts[1]));

                // 서브 옵션 입력
                AxisEnd2 = GetCheckedLine(AxisEnd1);

                if (AxisEnd2 == null)
                {
                    return;
                }

                #endregion

                #region 3단계(다른 축의 길이를 지정하거나 [회전(R)]:

                label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                // 타원 각도, 타원길이, 타원 중점계산
                majorAngle = DrawArea.VirtualVdraw.Utility.geomAngle(AxisEnd1, AxisEnd2);
                // The first axis is a full diameter, so it is halved: ends at (0,0) and (10,0)
                // give majorLength 5 and a centre of (5,0).
                majorLength = DrawArea.VirtualVdraw.Utility.geomDistance(AxisEnd1, AxisEnd2) / 2;
                centerPnt = DrawArea.MeasureMidPoint(AxisEnd1, AxisEnd2);

                // 임시타원 그리기
                Draw();

                // 서브 옵션 입력
                minorPnt = GetCheckedLine(centerPnt);

                // Only an explicit cancel erases the preview. For any other answer, ellipseObj
                // stays in the document with the lengths that PosCommandString or the last
                // CommandActionDraw gave it.
                if (minorPnt == null)
                {
                    if (extraCmd == "CANCEL")
                    {
                        // 타원그리기 취소시 Xor기능으로 그린 상태 삭제
                        ellipseObj.Erase();
                    }
                    return;
                }
            }
                #endregion
            else
            {
                #region 3_1단계() 타원의 중
                // Centre path: from here Ask shows the centre-flow prompts.
                CorA = 2;
                label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                // Only "C" continues; any other single-part answer falls through and nothing more
                // is asked.
                if (drawOpt == "C")
                {
                    GettingPoint = GetCheckedPoint();


                    if (GettingPoint != null)
                    {
                        double[] Location = DrawArea.GetObjectToPt(GettingPoint);

                        // Kept as "x,y" text so that a picked centre and a typed centre share the
                        // same parsing.
                        PosCenter = Location[0].ToString() + "," + Location[1].ToString();
                    }

                    else
                    {

                        // An empty PosCenter with no picked point ends the command, unless an
                        // earlier answer has already filled PosCenter.
                        if (PosCenter == "")
                        {
                            if (extraCmd != "CANCEL")
                            {
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            }
                            ExitCommandString();
                            return;
                        }
                    }
                    PosCenter = CommaParsing(PosCenter);
                    string[] centerParts = PosCenter.Split(',');
                    // Continues only when the centre parsed to at least two coordinates.
                    if (centerParts.Length > 1)
                    {

                        cmdEdit.AppendText("\n" + label.Text + strCmd);
                        label.Text = Ask("");
                        strCmd = "";
                        CADCommand.cmdLine.Text = "";
                        CADCommand.cmdLine.Focus();

                        #region 4단계(2단계 치수요소를 지정하여 장축의 축종말점을 지정하거나) ###

                        centerPnt = DrawArea.GetPtToObject(Convert.ToDouble(centerParts[0]), Convert.ToDouble(centerParts[1]));
                        // 서브 옵션 입력
                        AxisEnd2 = GetCheckedLine(centerPnt);
                        if (AxisEnd2 == null)
                        {
                            return;
                        }

                        #endregion

                        #region  5단계(타원의 다른 축의 길이를 지정하거나 [회전(R)])   

                        label.Text = Ask("");
                        strCmd = "";
                        CADCommand.cmdLine.Text = "";
                        CADCommand.cmdLine.Focus();

                        // 타원 각도, 타원길이, 타원 중점계산
                        majorAngle = DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, AxisEnd2);
                        // Unlike the axis-end path, this is not halved, because the distance from
                        // the centre to the axis end is already a semi-axis: centre (0,0) and end
                        // (4,3) give 5.
                        majorLength = DrawArea.VirtualVdraw.Utility.geomDistance(centerPnt, AxisEnd2);

                        // 임시타원 그리기
                        Draw();

                        // 서브 옵션 입력
                        minorPnt = GetCheckedLine(centerPnt);

                        // No return is needed here because the method ends after this block.
                        if (minorPnt == null)
                        {
                            if (extraCmd == "CANCEL")
                            {
                                // 타원그리기 취소시 Xor기능으로 그린 상태 삭제
                                ellipseObj.Erase();
                            }
                        }

                        #endregion
                    }
                }
                #endregion

            }
        }

        #endregion

        #region 타원 그리기 중심
        /// <summary>
        /// Centre flow started from Run mode 11. It follows the centre path of RunEllipse, but the
        /// option is set up front and the centre is read as typed text through GetString rather
        /// than as a pick.
        /// </summary>
        private void RunEllipseC(string strCmd, double x, double y)
        {
            label.Text = Ask("");
            strCmd = "";
            CADCommand.cmdLine.Text = "";
            CADCommand.cmdLine.Focus();

            #region 1단계()
            
            // The centre variant always fakes the "C" answer, so the axisEndParts.Length > 1 branch below
            // is never taken in this method.
            drawOpt = "C";
            // Receives the text typed for the centre.
            string input = "";

            #endregion

            // "C" contains no comma, so splitting it gives one part.
            drawOpt = CommaParsing(drawOpt);
            string[] axisEndParts = drawOpt.Split(',');

            if (axisEndParts.Length > 1)
            {

                CorA = 1;

                cmdEdit.AppendText("\n" + label.Text + strCmd);
                label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                #region 2단계(축의 끝점():되는 점을

                AxisEnd1 = DrawArea.GetPtToObject(Convert.ToDouble(axisEndParts[0]), Convert.ToDouble(axisEndParts[1]));

                // 서브 옵션 입력
                AxisEnd2 = GetCheckedLine(AxisEnd1);

                if (AxisEnd2 == null)
                {
                    return;
                }

                #endregion

                #region 3단계(다른 축의 길이를 지정하거나 [회전(R)]:

                label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                // 타원 각도, 타원길이, 타원 중점계산
                majorAngle = DrawArea.VirtualVdraw.Utility.geomAngle(AxisEnd1, AxisEnd2);
                majorLength = DrawArea.VirtualVdraw.Utility.geomDistance(AxisEnd1, AxisEnd2) / 2;

                centerPnt = DrawArea.MeasureMidPoint(AxisEnd1, AxisEnd2);


                // 임시타원 그리기
                Draw();
                
                // 서브 옵션 입력
                minorPnt = GetCheckedLine(centerPnt);

                if (minorPnt == null)
                {
                    if (extraCmd == "CANCEL")
                    {
                        // 타원그리기 취소시 Xor기능으로 그린 상태 삭제
                        ellipseObj.Erase();
                    }
                    return;
                }
            }
            #endregion

            else
            {
                #region 3_1단계() 타원의 중
                CorA = 2;

                // Echoes the forced "C" into the history, as if the user had typed it.
                cmdEdit.AppendText("\n" + label.Text + drawOpt);
                label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                if (drawOpt == "C")
                {
                    // GetString returns false when no text is obtained, and the command then
                    // stops. Typed text is uppercased before it is parsed.
                    if (DrawArea.VirtualVdraw.Utility.GetString(ref input))
                    {
                        PosCenter = input.ToUpper();
                    }

                    else
                    {
                        return;
                    }

                    // When Enter is pressed here, PosCommandString posts the document's last point
                    // as "x,y", so the centre then parses to two parts.
                    PosCenter = CommaParsing(PosCenter);
                    string[] centerParts = PosCenter.Split(',');
                    if (centerParts.Length > 1)
                    {

                        cmdEdit.AppendText("\n" + label.Text + strCmd);
                        label.Text = Ask("");
                        strCmd = "";
                        CADCommand.cmdLine.Text = "";
                        CADCommand.cmdLine.Focus();

                        #region 4단계(2단계 치수요소를 지정하여 장축의 축종말점을 지정하거나) ###

                        centerPnt = DrawArea.GetPtToObject(Convert.ToDouble(centerParts[0]), Convert.ToDouble(centerParts[1]));
                        
                        // 서브 옵션 입력
                        AxisEnd2 = GetCheckedLine(centerPnt);
                        if (AxisEnd2 == null)
                        {
                            return;
                        }

                        #endregion

                        #region  5단계(타원의 다른 축의 길이를 지정하거나 [회전(R)])   

                        label.Text = Ask("");
                        strCmd = "";
                        CADCommand.cmdLine.Text = "";
                        CADCommand.cmdLine.Focus();

                        // 타원 각도, 타원길이, 타원 중점계산
                        majorAngle = DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, AxisEnd2);
                        // The centre-to-end distance is used as the semi-axis, as in the centre
                        // path of RunEllipse.
                        majorLength = DrawArea.VirtualVdraw.Utility.geomDistance(centerPnt, AxisEnd2);

                        // 임시타원 그리기
                        Draw();

                        // 서브 옵션 입력
                        minorPnt = GetCheckedLine(centerPnt);

                        // Only an explicit cancel erases the temporary ellipse; any other outcome
                        // leaves it in the document.
                        if (minorPnt == null)
                        {
                            if (extraCmd == "CANCEL")
                            {
                                // 타원그리기 취소시 Xor기능으로 그린 상태 삭제
                                ellipseObj.Erase();
                            }
                        }

                        #endregion
                    }
                }
                #endregion
            }
        }

        #endregion


        #endregion

        #region command명령
        #region PosCommandString
        /// <summary>
        /// Routes typed text by askLevel. Levels 2 and 3 take points or the "C" option. Level 4
        /// takes a length, "R" or, in the centre flow, a point. Levels 5 and 6 take a length or a
        /// rotation angle. Any other level passes the text straight to the drawing control.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            // Object snap keywords are consumed first and never reach the ellipse logic.
            if (ApplyOsnap(cmdStr) == true) return;
            if (askLevel == 2 || askLevel == 3)
            {
                string strmsg = GetComnandErr(cmdStr);

                if (strmsg == "OK")
                {
                    // Stores the option, then posts an empty answer so that the waiting point
                    // request returns without a point and the step method reads drawOpt instead.
                    if (cmdStr == "C")
                    {
                        drawOpt = cmdStr;
                        DrawArea.VirtualVdraw.PostCommandString("");
                        return;
                    }
                    else if (cmdStr == "")
                    {
                        object LastPointObj = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;

                        if (LastPointObj != null)
                        {
                            double[] Location = DrawArea.GetObjectToPt(LastPointObj);

                            DrawArea.VirtualVdraw.PostCommandString(Location[0].ToString() + "," + Location[1].ToString());
                        }

                        else
                        {
                            drawOpt = cmdStr;
                            DrawArea.VirtualVdraw.PostCommandString("");
                        }
                    }
                    else
                    {
                        // Coordinates are passed on for the drawing control to read as a point.
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    ErrorCommandOut(strmsg);
                }
            }

            else if (askLevel == 4)
            {

                // "R" only moves the prompt on to the rotation question (askLevel 5) and posts
                // nothing, so the drag from the centre keeps going.
                if (cmdStr == "R")
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    label.Text = Ask("");
                    cmdLine.Text = "";
                    CADCommand.cmdLine.Focus();

                    return;
                }

                string strmsg = GetComnandErr(cmdStr);


                if (strmsg == "OK")
                {
                    // In the centre flow, level 4 is the axis-end point, so the text is forwarded
                    // as a point.
                    if (drawOpt == "C")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                        return;
                    }
                    // Swap rule: with majorLength 5, typing 8 gives a major axis of 8 turned a
                    // quarter turn and a minor axis of 5, while typing 3 keeps the major axis at 5
                    // on majorAngle and sets the minor axis to 3.
                    double InputValue = Convert.ToDouble(cmdStr);

                    if (InputValue > majorLength)
                    {
                        ellipseObj.MajorAngle = majorAngle + (Math.PI / 2);
                        ellipseObj.MajorLength = InputValue;
                        ellipseObj.MinorLength = majorLength;
                    }

                    else
                    {
                        ellipseObj.MajorAngle = majorAngle;
                        ellipseObj.MajorLength = majorLength;
                        ellipseObj.MinorLength = InputValue;
                    }

                    ellipseObj.Update();

                    ///////////////// 지점지정 명령 후 그리기 ////////////////////

                    DrawArea.Redraw();

                    ///////////////////////////////////////////////////////////////

                    DrawArea.VirtualVdraw.CommandAction.Cancel();
                }
                else
                {
                    ErrorCommandOut(strmsg);
                }
            }

            else if (askLevel == 5)
            {
 
                // In the centre flow, "R" at level 5 moves the prompt on to the rotation question
                // at level 6.
                if ( drawOpt == "C" && cmdStr == "R")
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    label.Text = Ask("");
                    cmdLine.Text = "";
                    CADCommand.cmdLine.Focus();

                    return;
                }

                string strmsg = GetComnandErr(cmdStr);


                if (strmsg == "OK")
                {
                   
                    double InputValue;

                    // In the centre flow, level 5 is the other-axis length, handled with the same
                    // swap rule as level 4.
                    if(drawOpt == "C")
                    {
                        InputValue  = Convert.ToDouble(cmdStr);

                        if (InputValue > majorLength)
                        {
                            ellipseObj.MajorAngle = majorAngle + (Math.PI / 2);
                            ellipseObj.MajorLength = InputValue;
                            ellipseObj.MinorLength = majorLength;
                        }

                        else
                        {
                            ellipseObj.MajorAngle = majorAngle;
                            ellipseObj.MajorLength = majorLength;
                            ellipseObj.MinorLength = InputValue;
                        }

                        ellipseObj.Update();

                        ///////////////// 지점지정 명령 후 그리기 ////////////////////

                        DrawArea.Redraw();

                        ///////////////////////////////////////////////////////////////
                   
                        DrawArea.VirtualVdraw.CommandAction.Cancel();
                    }

                    else
                    {
                        // After "R" in the axis flow, the value is a rotation in degrees about the
                        // major axis, and minor = major × cos(angle): major 10 at 60° gives 5, 0°
                        // gives a circle, and 90° gives 0.
                        InputValue = Convert.ToDouble(cmdStr);

                        double radInput = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(InputValue);

                        ellipseObj.MinorLength = ellipseObj.MajorLength * Math.Cos(radInput);

                        ellipseObj.Update();

                        DrawArea.VirtualVdraw.CommandAction.Cancel();

                    } 


                }
                else
                {
                    ErrorCommandOut(strmsg);
                }
            }
            else if (askLevel == 6)
            {

                // Level 6 is reached only after "R" in the centre flow and uses the same cosine
                // rule.
                string strmsg = GetComnandErr(cmdStr);

                if (strmsg == "OK")
                {

                    double InputValue;

                    InputValue = Convert.ToDouble(cmdStr);

                    double radInput = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(InputValue);

                    ellipseObj.MinorLength = ellipseObj.MajorLength * Math.Cos(radInput);

                    ellipseObj.Update();

                    DrawArea.VirtualVdraw.CommandAction.Cancel();
                }
                else
                {
                    ErrorCommandOut(strmsg);
                }
            }
            else
            {
                DrawArea.VirtualVdraw.PostCommandString(cmdStr);
            }
        }
        #endregion

        #region Ask
        /// <summary>
        /// Returns the prompt key's text for the current askLevel and calls askLevelUp before
        /// returning. Level 1 has a single prompt, levels 2 to 4 choose their wording by CorA, and
        /// level 5 always asks for the rotation. Any other level returns an empty string without
        /// advancing.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    askLevelUp();
                    return TC._K("CENTERAXISENDPOINT1");
                case 2:
                    askLevelUp();
                    if (CorA == 1)
                    {
                        return TC._K("AXISENDPOINT2");
                    }
                    else
                    {
                        return TC._K("CENTEROFELLIPSE");
                    }
                case 3:
                    askLevelUp();
                    if (CorA == 1)
                    {
                        return TC._K("OTHERAXISDISTANCEROTATION");
                    }
                    else
                    {
                        return TC._K("AXISENDPOINT");
                    }
                case 4:
                    askLevelUp();
                    if (CorA == 1)
                    {
                        return TC._K("ROTATIONAROUNDMAJORAXIS");
                    }
                    else
                    {
                        return TC._K("OTHERAXISDISTANCEROTATION");
                    }
                case 5:
                    askLevelUp();
                    return TC._K("ROTATIONAROUNDMAJORAXIS");


            }
            return "";
        }
        #endregion

        #endregion

        #region ### 이벤트 핸들러 ###

        #region MouseDown 이벤트
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            // A right click (button 2) while the first point is pending copies the document's last
            // point into drawOpt, so that RunEllipse continues with it even when no point is
            // picked.
            if ((askLevel == 2) && (e.button == 2))
            {
                object LastPointObj = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;

                if (LastPointObj != null)
                {
                    double[] Location = DrawArea.GetObjectToPt(LastPointObj);

                    drawOpt = Location[0].ToString() + "," + Location[1].ToString();
                }
            }
        }
        #endregion

        #region MouseMove 이벤트
        public override void MouseMove(object sender, _DVdrawEvents_MouseMoveEvent e)
        {
            // The control is refreshed and the preview is invalidated on the first move after a
            // wheel event only.
            if (isMouseWheel == true)
            {
                DrawArea.VirtualVdraw.Update();
                ellipseObj.Invalidate();
                isMouseWheel = false;
            }
        }
        #endregion

        #region MouseWheel 이벤트
        public override void MouseWheel(object sender, _DVdrawEvents_MouseWheelEvent e)
        {
            isMouseWheel = true;
        }
        #endregion

        #region JobPrompt 이벤트
        /// <summary>.
        /// Mouse_OK입력 처리
        /// </summary>
        public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
        {
            string pomtMsg = e.promptText;

            // Any prompt text other than an empty string or a single space is shown; a blank
            // prompt echoes the line and closes the command.
            if (pomtMsg != " " && pomtMsg != string.Empty)
            {
                CadPrompt(pomtMsg, e);
            }
            else
            {
                AddcmdEditLast(pomtMsg, e);
            }

        }
        #endregion

        /// <summary>
        /// 공백입력시 process 처리
        /// </summary>
        public void CadPrompt(String text, _DVdrawEvents_JobPromptEvent e)
        {
            // Shows the prompt and clears the typed line for the next answer.
            label.Text = text;
            cmdLine.Text = "";

        }
        #region AddcmdEditLast
        /// <summary>
        /// cmdEdit에 마지막 행을 추가해준다.
        /// </summary>
        public void AddcmdEditLast(String text, _DVdrawEvents_JobPromptEvent e)
        {
            // Writes the current prompt and typed text to the history before closing the command.
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            ExitCommandString();
        }
        #endregion

        #endregion

        #region ### 기타 사용자 이벤트 ###
        #region CancelCmd
        public override void CancelCmd(string cadCmd)
        {
            // Recorded so the step methods can compare extraCmd with "CANCEL" once their wait
            // returns.
            extraCmd = cadCmd;
        }
        #endregion

        #region GetComnandErr
        /// <summary>
        /// Returns "OK" or an error message, which PosCommandString passes to ErrorCommandOut. It
        /// also records the text in extraCmd, so a typed value replaces any earlier cancel marker.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;
            // Object snap names are accepted at every level.
            if (DrawArea.ExistOsnapList(cadCmd)) return "OK";

            if (askLevel == 2)
            {
                // At the first point, "C" and an empty answer are accepted as options; anything
                // else must match the "Position" pattern.
                if (cadCmd == "C" || cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return CheckRegEx(cadCmd, "Position");
                }
            }
            else if (askLevel == 3)
            {
                // "D" is accepted here in addition to a position.
                if (cadCmd == "D")
                {
                    return "OK";
                }
                else
                {
                    return CheckRegEx(cadCmd, "Position");
                }
            }
            else if (askLevel == 4)
            {
                // "R" is always accepted at level 4; the rest must be a position in the centre
                // flow or a number in the axis flow.
                if (cadCmd == "R")
                {
                    return "OK";
                }

                else if (drawOpt == "C")
                {
                    return CheckRegEx(cadCmd, "Position");
                }

                else
                {
                    return CheckRegEx(cadCmd, "Double");
                }
            }
            else if (askLevel == 5 || askLevel == 6)
            {
                // At levels 5 and 6 only numbers are accepted, plus "R" in the centre flow.
                if (drawOpt == "C" && cadCmd == "R")
                {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Double");
            }

            // At levels outside 2 to 6, a blank answer or ENTER returns STR_COMMAND and any other
            // text is accepted.
            if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
            {
                return STR_COMMAND;
            }
            return "OK";
        }
        #endregion

        #region CommandActionDraw
        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {

            #region 작업조건(타원), 1단계 : 좌표값
            
            // Same stage test as in Draw. While the other axis is being dragged, the cursor's
            // distance from the reference point becomes the minor length, or the major length when
            // it is longer. For example, with majorLength 5 and the cursor 8 away, the preview
            // gets a major axis of 8 turned a quarter turn and a minor axis of 5.
            if ((inputOpt == 1 && askLevel == 4) || (inputOpt == 12 && askLevel == 4) || (drawOpt == "C" && askLevel == 5))
            {
                drawEventObj = e;
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);

                if (DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value) > majorLength)
                {
                    ellipseObj.MajorAngle = majorAngle + (Math.PI / 2);
                    ellipseObj.MinorLength = majorLength;
                    ellipseObj.MajorLength = DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value);
                }
                else
                {
                    ellipseObj.MajorAngle = majorAngle;
                    ellipseObj.MajorLength = majorLength;
                    ellipseObj.MinorLength = DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value);
                }

                ellipseObj.Update();
                e.render.DrawEntity(ellipseObj);

            }
            else if (((inputOpt == 1) || (inputOpt == 12)) && (drawOpt != "C" && askLevel == 5) || askLevel == 6)
            {
                drawEventObj = e;
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);
                // The minor axis only follows the cursor while it stays within majorLength; beyond
                // that, the preview keeps its last minor length.
                if (DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value) <= majorLength)
                {
                    ellipseObj.MajorAngle = majorAngle;
                    ellipseObj.MinorLength = DrawArea.VirtualVdraw.Utility.geomDistance(e.referencePoint.Value, e.currentPoint.Value);
                }

                ellipseObj.Update();
                e.render.DrawEntity(ellipseObj);
            }
            #endregion
        }

        #endregion

        #region Draw
        /// <summary>
        /// Works out the starting minor length, then adds a new ellipse entity at centerPnt. It is
        /// called once the major axis is known (askLevel 4 with axis ends, 5 by centre); half the
        /// distance between the axis ends, or the centre's distance to the axis end, is majorLength,
        /// so the ellipse starts as a circle.
        /// </summary>
        public override void Draw()
        {
            #region 타원의 장축길이와 단축길이
            // halfAxis is recomputed from the same points the caller used. It is larger than
            // majorLength only when the axes need swapping, and in that case majorAngle is turned
            // a quarter turn so that the longer length stays on the major axis.
            if ((inputOpt == 1 && askLevel == 4) || (inputOpt == 12 && askLevel == 4) || (drawOpt == "C" && askLevel == 5))
            {
             double halfAxis = drawOpt == "C" ? DrawArea.VirtualVdraw.Utility.geomDistance(centerPnt, AxisEnd2) : DrawArea.VirtualVdraw.Utility.geomDistance(AxisEnd1, AxisEnd2) / 2;
             if (halfAxis > majorLength)
                {
                    majorAngle += Math.PI / 2;

                    minorLength = majorLength;
                    majorLength = halfAxis;
                }
                else
                {
                    minorLength = halfAxis;
                }
            }
            else if ( (inputOpt == 1 || inputOpt == 12) && (drawOpt != "C" && askLevel == 5) || askLevel == 6 )
            {

            if (DrawArea.VirtualVdraw.Utility.geomDistance(AxisEnd1, AxisEnd2) <= majorLength)
                {
                    minorLength = DrawArea.VirtualVdraw.Utility.geomDistance(AxisEnd1, AxisEnd2);
                }
            }

            #endregion
            #region 타원그리기
            // Every call adds a new ellipse entity to the active document, and ellipseObj then
            // refers to the newest one, which CommandActionDraw and PosCommandString resize later.
            ellipseObj = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddEllipse(centerPnt, majorLength, minorLength);
            ellipseObj.MajorAngle = majorAngle;
            // The new ellipse takes the drawing area's active line weight.
            ellipseObj.LineWeight = DrawArea.ActiveLineWeight;
            ellipseObj.Update();
            #endregion
        }

        #endregion

        #endregion
    }
}
