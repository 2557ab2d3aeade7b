/*
 * Runs an interactive area measurement and prints each result to the command log as an absolute
 * value with four decimals. The user either clicks polygon vertices or, after the O option, picks
 * circles, polylines or ellipses. The A and S options switch to a running mode where each measured
 * area is added to or subtracted from a total, which is printed after every measurement. Run
 * blocks inside GetPoint, GetCheckedPoint and GetEntity, while typed input arrives separately
 * through PosCommandString and GetComnandErr. Those handlers, along with MouseDown and CancelCmd,
 * record their outcome in extraCmd, selObj and calMode, and Run reads these fields each time a
 * blocking call returns.
 */
namespace NORBEVIA.CAD.Entities
{
    using System;
    using System.Windows.Forms;
    using AxVDrawLib5;
    using DrawLib;
    using NORBEVIA.MathLib;
    using VDrawI5;

    public class Area : CADCommand
    {
        //======================================================================
        // 영역 및 합계 계산 명령
        // 작성일 : 2004.08.10
        // 입 력 : AREA(CAREA)
        //======================================================================
        private string extraCmd;
        private string calMode = "N"; //N:일반 A:추가 S:삭제
        /// <summary>
        /// Set to true only by the O option. The add and subtract selection loops clear it when a
        /// pick ends without an entity, so O must be typed again before the next object selection.
        /// </summary>
        bool selObj;

        /// <summary>
        /// 클래스 생성자
        /// 객체가 생성될 때 넘겨받은 VCadDrawTool 클래스의 인스턴스를 DrawArea에 넘겨 명령을 수행할 캐드 객체를 친숙하게(?) 해 줌
        /// </summary>
        /// <param name="DrawA"></param>
        public Area(VCadDrawTool DrawA)
        {
            // Every drawing, cursor and command call in this class goes through DrawArea.
            DrawArea = DrawA;
        }

        /// <summary>
        /// Only a left click during the first-point stage records "LEFT". The add and subtract
        /// loops then treat a selection that returned nothing as a click on empty space, and retry
        /// instead of ending.
        /// </summary>
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            if (e.button == 1)
            {
                //객체 선택 단계에서 왼쪽 버튼이 눌린 경우
                if (askLevel == 1)
                    extraCmd = "LEFT";
            }
        }

        public override string Ask(string cmdStr)
        {
            // Prompts are written to label directly in Run and GetArea(object), so no prompt text
            // is produced here.
            return "";
        }

        public int ExtraRun()
        {
            return 0;
        }

        /// <summary>
        /// Supports three entity types: circles and ellipses read Area from the figure, and
        /// polylines read it through the vdPolyline cast. Any other type returns 0.0, so picking a
        /// line prints AREA = 0.0000 and leaves a running total unchanged.
        /// </summary>
        private double GetArea(vdFigure fig)
        {
            double GetArea = 0.0D;

            switch (fig.Type)
            {
                case "VDCIRCLE":
                    GetArea = fig.Area;
                    break;
                case "VDPOLYLINE":
                    {
                        vdPolyline RecObj = (vdPolyline)fig;
                        GetArea = RecObj.Area;
                        break;
                    }
                case "VDELLIPSE":
                    GetArea = fig.Area;
                    break;
            }

            return GetArea;

        }

        /// <summary>
        /// Collects polygon vertices: the first point comes from Run, and the loop then asks for
        /// further points until a prompt returns no point. Enter ends collection and measures the
        /// polygon. Cancel returns -999 instead, which the add and subtract branches in Run test to
        /// stop.
        /// </summary>
        private double GetArea(object firPnt)
        {
            DoubleList pntList = new DoubleList();

            //첫 번째 점을 분리하여 DoubleList에 삽입
            double[] basePnt = DrawArea.GetObjectToPt(firPnt);
            // Each point is appended as coordinates. ConvertToDoubleArray then hands the drawing
            // utility one flat coordinate array.
            pntList.AddList(basePnt);

            bool command = true;
            while (command)
            {
                // Moves the previous prompt and its typed answer into the history before the
                // prompt is replaced.
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                if (calMode == "A")
                    label.Text = NORBEVIA.Resource.TC._K("ADDMODENEXTPOINT");
                else if (calMode == "S")
                    label.Text = NORBEVIA.Resource.TC._K("SUBTRACTMODENEXTPOINT");
                else
                    label.Text = NORBEVIA.Resource.TC._K("NEXTPOINT");


                object pnt = GetCheckedPoint();
                if (pnt == null)
                {
                    if (extraCmd == "CANCEL")
                    {
                        return -999;
                    }
                    else
                    {
                        // The Enter that ended the polygon left "ENTER" in extraCmd. Clearing it
                        // stops Run's top-of-loop check from ending the whole command, so add and
                        // subtract modes can go on to the next area.
                        extraCmd = "";
                        command = false;
                        break;
                    }
                }
                else
                {
                    double[] point = DrawArea.GetObjectToPt(pnt);
                    pntList.AddList(point);

                }

            }

            double[] doubleArray = pntList.ConvertToDoubleArray();
            // With only one or two points the polygon has no interior, so whatever MiviTro
            // returns is shown as the area.
            return DrawArea.VirtualVdraw.Utility.geomAreaFromPoints(doubleArray);
        }

        /// <summary>
        /// Sets askLevel to 1 so that GetComnandErr and MouseDown apply first-point rules for the
        /// whole command. Each pass prompts for a first point, then branches on whether a point
        /// came back and on calMode. tot starts at zero on every call.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            object firPnt = null;
            double tot = 0.0f;

            this.CommandHeadWrite(strCmd.Trim(), "AREA");
            this.RemoveGripSelSet();

            //입력 안되었을 경우에 커맨드 유도
            this.askLevel = 1;

            bool isLoop = true;
            while (isLoop)
            {
                // PosCommandString sets "ENTER" when an empty line is entered at the first-point
                // prompt, and that ends the command.
                if (extraCmd == "ENTER")	//입력이 없을 경우
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    break;
                }
                else
                {
                    if (calMode == "N")
                        label.Text = NORBEVIA.Resource.TC._K("FIRSTPOINTOBJECTADDSUBTRACT");
                    else if (calMode == "A")
                        label.Text = NORBEVIA.Resource.TC._K("FIRSTPOINTOBJECTSUBTRACT");
                    else if (calMode == "S")
                        label.Text = NORBEVIA.Resource.TC._K("FIRSTPOINTOBJECTADD");
                }

                // Returns null when the prompt is answered by an option, Enter or cancel rather
                // than a point. The branch below then reads extraCmd, selObj and calMode to decide
                // what happened.
                firPnt = GetPoint();
                cmdLine.Text = "";

                // 첫 번째 점이 입력되지 않았을 경우
                if (firPnt == null)
                {
                    //취소되었을 경우
                    if (extraCmd == "CANCEL")
                    {
                        break;
                    }

                    // In normal mode, a null without the O option only repeats the prompt
                    // (continue). A newly typed A or S has already changed calMode, so the next
                    // prompt shows that mode.
                    if (calMode == "N")
                    {
                        if (selObj)
                        {
                            // Repeats the selection until an entity is found, cancel is pressed,
                            // or extraCmd becomes "ENTER".
                            do
                            {
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);															//구하고자 하는 객체를 선택하시오:
                                label.Text = NORBEVIA.Resource.TC._K("SELECTOBJECT");
                                cmdLine.Text = "";

                                DrawArea.SetSelectCursor();
                                vdFigure selRec = DrawArea.VirtualVdraw.Utility.GetEntity(ref firPnt);
                                DrawArea.SetDefaultCursor();
                                if (selRec != null)
                                {
                                    double area = GetArea(selRec);
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                    cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("AREA") + " = " +
                                        string.Format("{0:F4}", Math.Abs(area)));
                                    // Clearing isLoop both skips the echo below and tells the
                                    // outer loop that one entity was measured. Normal-mode object
                                    // selection measures exactly one entity.
                                    isLoop = false;
                                    break;
                                }
                                else
                                {
                                    //객체 선택 대기시 esc가 눌렸을 경우
                                    if (extraCmd == "CANCEL")
                                    {
                                        ExitCommandString();
                                        return 0;
                                    }
                                }

                            } while (extraCmd != "ENTER");

                            if (isLoop)
                                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                            // Object selection in normal mode always ends the command, whether or
                            // not an entity was measured.
                            break;
                        }
                        continue;
                    }

                    // Each picked entity adds its absolute area to tot. For example, areas of
                    // 78.5398 and then 20 print totals of 78.5398 and 98.5398. Selection repeats
                    // until a pick returns nothing.
                    if (calMode == "A")			//추가 모드
                    {
                        if (selObj)
                        {
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                            bool isAdd = true;
                            while (isAdd)
                            {
                                label.Text = NORBEVIA.Resource.TC._K("ADDMODESELECTOBJECT");//추가 모드. 객체를 선택하시오
                                DrawArea.SetSelectCursor();
                                vdFigure addRec = DrawArea.VirtualVdraw.Utility.GetEntity(ref firPnt);
                                DrawArea.SetDefaultCursor();
                                if (addRec == null)
                                {
                                    if (extraCmd == "CANCEL")
                                    {
                                        ExitCommandString();
                                        return 0;
                                    }
                                    else
                                    {
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        // Leaves object-selection mode, so the next first-point
                                        // null does not re-enter this loop unless O is typed
                                        // again.
                                        selObj = false;

                                        //객체를 선택하려 했을 때 마우스를 눌렀는데 'ENTITY'인 식별자를 찾을 수 없을 경우(입력이 안됨)
                                        if (extraCmd == "LEFT")
                                        {
                                            extraCmd = "";
                                            // Clears "LEFT" and retries with isAdd still true, so
                                            // a click on empty space keeps the user in selection.
                                            continue;
                                        }
                                        else
                                            extraCmd = "";

                                        isAdd = false;
                                    }
                                }
                                else
                                {
                                    double area = GetArea(addRec);
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                    cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("AREA") + " = " +
                                        string.Format("{0:F4}", Math.Abs(area)));
                                    tot = tot + Math.Abs(area);
                                    cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("TOTALAREA") + " = " +
                                        string.Format("{0:F4}", tot));
                                }
                            }
                        }
                        else
                        {
                            // Reached when the null came from typing an option or from Enter
                            // without O, so only the prompt is echoed and the loop asks again.
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        }

                    }
                    else if (calMode == "S")
                    {
                        // Mirrors the add branch but subtracts each absolute area. The total can
                        // go below zero: 50 followed by a subtraction of 80 prints -30 here,
                        // because tot is printed signed.
                        if (selObj)
                        {
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                            bool isSubtract = true;
                            while (isSubtract)
                            {
                                label.Text = NORBEVIA.Resource.TC._K("SUBTRACTMODESELECTOBJECT");//삭제 모드. 객체를 선택하시오:
                                DrawArea.SetSelectCursor();
                                vdFigure subRec = DrawArea.VirtualVdraw.Utility.GetEntity(ref firPnt);
                                DrawArea.SetDefaultCursor();
                                if (subRec == null)
                                {
                                    if (extraCmd == "CANCEL")
                                    {
                                        ExitCommandString();
                                        return 0;
                                    }
                                    else
                                    {
                                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                        selObj = false;
                                        //객체를 선택하려 했을 때 마우스를 눌렀는데 'ENTITY'인 식별자를 찾을 수 없을 경우(입력이 안됨)
                                        if (extraCmd == "LEFT")
                                        {
                                            extraCmd = "";
                                            continue;
                                        }
                                        else
                                            extraCmd = "";

                                        isSubtract = false;
                                    }
                                }
                                else
                                {
                                    double area = GetArea(subRec);
                                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                                    cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("AREA") + " = " +
                                        string.Format("{0:F4}", Math.Abs(area)));
                                    tot = tot - Math.Abs(area);
                                    cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("TOTALAREA") + " = " +
                                        string.Format("{0:F4}", tot));
                                }
                            }
                        }
                        else
                        {
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        }

                    }

                }
                //여기까지 객체 선택에서 명령을 치거나 선택에 실패했을 경우가 예외처리 된 케이스
                else
                {
                    // A clicked or typed point starts polygon entry via GetArea(object). In normal
                    // mode one polygon is measured and the command ends.
                    if (calMode == "N")
                    {
                        double area = GetArea(firPnt);
                        // On cancel GetArea returns -999 and extraCmd is still "CANCEL", so the
                        // command exits before printing.
                        if (extraCmd == "CANCEL")
                        {
                            ExitCommandString();
                            return 0;
                        }
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("AREA") + " = " +
                            string.Format("{0:F4}", Math.Abs(area)));
                        isLoop = false;
                        break;
                    }
                    else if (calMode == "A")
                    {
                        double area = GetArea(firPnt);
                        // -999 from cancelled vertex entry ends the loop, and the command exits at
                        // the common exit below.
                        if (area == -999)
                            break;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("AREA") + " = " +
                            string.Format("{0:F4}", Math.Abs(area)));
                        tot = tot + Math.Abs(area);
                        cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("TOTALAREA") + " = " +
                            string.Format("{0:F4}", Math.Abs(tot)));
                    }
                    else if (calMode == "S")
                    {
                        double area = GetArea(firPnt);
                        if (area == -999)
                            break;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("AREA") + " = " +
                            string.Format("{0:F4}", Math.Abs(area)));
                        tot = tot - Math.Abs(area);
                        cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("TOTALAREA") + " = " +
                            string.Format("{0:F4}", Math.Abs(tot)));
                    }
                }
            }

            // Common exit for Enter, cancel at the first prompt, a finished normal-mode
            // measurement, and the -999 breaks.
            ExitCommandString();
            return 0;
        }

        /// <summary>
        /// Stores the raw input in extraCmd before any check, so even rejected text replaces the
        /// previous value. Osnap keywords always pass. At askLevel 1, an empty line and O, A and S
        /// pass, and anything else must match the "Position" pattern. At other levels an empty
        /// entry is rejected with the COMMAND message.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd)) return STR_OK;

            if (this.askLevel == 1)
            {
                // 입력이 없이 엔터를 칠 경우(엔터 또는 스페이스바) : 리턴 " " <--같은 방식
                if (cadCmd == "" || cadCmd == "O" || cadCmd == "A" || cadCmd == "S")
                    return STR_OK;
                else
                {
                    // 정규식을 이용한 오류 체크
                    return CheckRegEx(cadCmd, "Position");
                }
            }
            else
            {
                if (cadCmd == STR_ENTER || cadCmd == "" || cadCmd == " ")
                    return NORBEVIA.Resource.TC._K("COMMAND");//명령
                else
                    return STR_OK;
            }
        }

        /// <summary>
        /// At askLevel 1, options only change state and post an empty string, which ends the
        /// pending prompt without a point so that Run reads the new state. Coordinate text is
        /// reformatted by CommaParsing and posted as the point itself.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            string sCom = "";

            if (ApplyOsnap(cmdStr))
            {
                return;
            }

            if (this.askLevel == 1)
            {
                string sErr = GetComnandErr(cmdStr);

                if (sErr == STR_OK)
                {
                    //옵션명령어 여부 확인(O,A,S)
                    if (cmdStr == "O")
                    {
                        selObj = true;
                    }
                    else if (cmdStr == "A")
                    {
                        calMode = "A";
                    }
                    else if (cmdStr == "S")
                    {
                        calMode = "S";
                    }
                    else if (cmdStr == "")
                    {
                        // Overrides the "" that GetComnandErr just stored, so Run can tell a bare
                        // Enter apart from other empty results.
                        extraCmd = "ENTER";
                    }
                    else
                    {
                        //명령어 파싱 : 입력된 명령완을 시스템이 원하는 형태로 바로 저장
                        sCom = this.CommaParsing(cmdStr);
                    }

                    //시스템에 명령문을 보냄
                    DrawArea.VirtualVdraw.PostCommandString(sCom);

                }
                else
                {
                    ErrorCommandOut(sErr);
                }
            }
        }

        /// <summary>
        /// Run and GetArea(object) check this value for "CANCEL" after each blocking prompt
        /// returns.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }
    }
}
