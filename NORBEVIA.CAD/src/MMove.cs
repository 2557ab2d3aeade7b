using System;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Display;
using NORBEVIA.Resource;


using AxVDrawLib5;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    ///  명령어 : MOVE (객체 이동.)
    /// </summary>
    public class MMove : CADCommand
    {

        /// <summary>
        /// 원본 객체 집합
        /// </summary>
        private vdSelection curSel;

        /// <summary>
        /// 사용자 입력값에 대한 추가 작업이 필요한 경우 기록하는 명령어.
        /// </summary>
        private string extraCmd;

        /// <summary>
        /// 사용자 입력값에 대한 추가 작업이 필요한 경우 기록하는 커맨드 문자열 (점 선택에 있어서 의미가 있다.)
        /// </summary>
        private string postString;

        /// <summary>
        /// 베이스 포인트(원본 객체의 XYZ)
        /// </summary>
        private object sPnt;

        /// <summary>
        /// 시작 XYZ 지점
        /// </summary>
        private object fromPnt;
        /// <summary>
        /// 목표 XYZ 지점
        /// </summary>
        private object toPnt;

        /// <summary>
        /// 오른쪽 마우스 버튼 클릭 여부
        /// </summary>
        private bool isRight;

        private bool isSelecting;

        private double[] boundBox;

        /// <summary>
        /// 커맨드 객체를 만들어서 활성 View, 그리고 커맨드 라인 매니저 집어넣어 준다.
        /// 활성 View, 조화면을 Draw등의 이벤트에서 사용하기 위한 External Data또는 Class 멤버 변수를 초기화해 준다.
        /// </summary>
        /// <param name="DrawA">드로잉툴</param>
        public MMove(DrawLib.VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
            if (e.button == 1)
            {
                if (askLevel < 5)
                {
                    lastPosX = e.x;
                    lastPosY = e.y;
                }
            }

            else
            {
                if (askLevel == 3)
                {
                    isRight = true;
                }
            }
        }

        /// <summary>
        /// 커맨드 실행 중 추가 된 이벤트 처리 루틴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            if (askLevel == 5)
            {
                if (isSelecting)
                {
                    vdPolyline selpolyLine = (vdPolyline)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_POLYLINE);
                    vdxyzlist xyzList = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);

                    // The bounds are read once and kept, and each redraw only adds the cursor
                    // offset.
                    if (boundBox == null)
                    {
                        boundBox = (double[])curSel.GetBoundExtends();
                    }

                    // The offset is the cursor minus the reference point, for example a bound
                    // corner at (0,0) with the cursor 5 right and 2 up is drawn at (5,2).
                    double dx = e.currentPoint.x - e.referencePoint.x;
                    double dy = e.currentPoint.y - e.referencePoint.y;

                    // Five points close the rectangle by repeating the first corner.
                    xyzList.Add(boundBox[0] + dx, boundBox[1] + dy, 0.0);
                    xyzList.Add(boundBox[2] + dx, boundBox[1] + dy, 0.0);
                    xyzList.Add(boundBox[2] + dx, boundBox[3] + dy, 0.0);
                    xyzList.Add(boundBox[0] + dx, boundBox[3] + dy, 0.0);
                    xyzList.Add(boundBox[0] + dx, boundBox[1] + dy, 0.0);

                    e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);
                    e.render.Drawpolyline(xyzList, 0.1);
                }
            }
            else
            {
                base.CommandActionDraw(sender, e);
            }
        }

        /// <summary>
        /// MOVE명령으로 객체를 선택한 베이스 점을 기준으로 이동.
        /// </summary>
        /// <param name="inputMode">입력 모드</param>
        /// <param name="strCmd">입력한 명령어</param>
        /// <param name="x">마우스포인터 x좌표</param>
        /// <param name="y">마우스포인터 y좌표</param>
        /// <returns>오류나 이상 없을 시 '0'바환</returns>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "MOVE");

            // Start from any existing selection, and let GetSelectionEntities add to it or cancel.
            curSel = DrawArea.GetSelection();
            if (GetSelectionEntities(ref curSel))
            {
                if (curSel.Count != 0)
                {
                    extraCmd = "";
                    askLevel = 2;
                    if (CmdMove(curSel, "USER", "USER") == false)
                    {
                        if (extraCmd == CANCEL)
                        {
                            DrawArea.Redraw();
                        }

                        // ENTER at the second-point prompt uses the base point's coordinates as
                        // the displacement: a base of (2,3) gives a target of (4,6), a move of
                        // (2,3).
                        if ((extraCmd == "ENTER") && (askLevel == 5))
                        {
                            double[] xyzPointTo = DrawArea.GetObjectToPt(fromPnt);
                            object toPntSame = DrawArea.GetPtToObject((xyzPointTo[0] + xyzPointTo[0]),
                                (xyzPointTo[1] + xyzPointTo[1]));
                            CmdMove(curSel, fromPnt, toPntSame);
                        }
                    }
                    if (curSel != null)
                    {
                        this.DrawArea.SetCurDimSel();
                        DrawArea.InvalidateDimension();
                    }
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
            ExitCommandString();

            // Regenerate the dimensions before emptying the selection, because RegenDimension
            // takes the selection.
            if (curSel != null)
            {
                DrawArea.RegenDimension(curSel);
                curSel.RemoveAll();
            }

            return 0;
        }

        /// <summary>
        /// 원본 지점과 기준 지점으로 이동 함
        /// </summary>
        /// <param name="fromPnt">원본 지점</param>
        /// <param name="toPnt">기준 지점</param>
        /// <returns>이동 좌표 값</returns>
        public vdmatrix GetTransMatrix(object fromPnt, object toPnt)
        {
            double[] fromPntXYZ = DrawArea.GetObjectToPt(fromPnt);
            double[] toPntXYZ = DrawArea.GetObjectToPt(toPnt);

            double transX = toPntXYZ[0] - fromPntXYZ[0];
            double transY = toPntXYZ[1] - fromPntXYZ[1];

            vdmatrix tMat = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);
            tMat.Translate(transX, transY, 0);

            return tMat;
        }


        /// <summary>
        /// 선택객체와 선택 점을 이용하여 이동 처리
        /// </summary>
        /// <param name="Sel">객체 집합</param>
        /// <param name="fromPnt">시작 지점</param>
        /// <param name="toPnt">목표 지점</param>
        /// <returns>포인트 선택 여부</returns>
        public bool CmdMove(vdSelection Sel, object fromPnt, object toPnt)
        {
            object osnapPnt = null;
            object basePnt = null;

            AbstractDrawingView view = _UIMgr.ViewMgr.SelectedView as AbstractDrawingView;
            short osnapValue = (short)view.OsnapValue;

            // The base point is passed to the snap only when the offset snap bit is set. Otherwise
            // the snap ignores it.
            if ((osnapValue & (int)VdConstOsnap.VdOsnapPerpendicular) == (int)VdConstOsnap.VdOsnapPerpendicular)
                basePnt = fromPnt;
            bool isOsnap = DrawArea.VirtualVdraw.Utility.getOsnapPoint(toPnt, basePnt, osnapValue, ref osnapPnt);

            // A found snap point wins over ortho, and ortho is applied only when nothing snapped.
            if (isOsnap)
                toPnt = osnapPnt;
            else
            {
                if (DrawArea.VirtualVdraw.ActiveDocument.OrthoMode == true)
                {
                    double[] fromXY = DrawArea.GetObjectToPt(fromPnt);
                    double[] toXY = DrawArea.GetObjectToPt(toPnt);

                    // Ortho keeps the larger axis. From (0,0) to (5,2), the target becomes (5,0).
                    // A tie of equal spans goes vertical.
                    if (Math.Abs(toXY[0] - fromXY[0]) > Math.Abs(toXY[1] - fromXY[1]))
                    {
                        toXY[1] = fromXY[1];
                        toPnt = DrawArea.GetPtToObject(toXY[0], toXY[1]);
                    }
                    else
                    {
                        toXY[0] = fromXY[0];
                        toPnt = DrawArea.GetPtToObject(toXY[0], toXY[1]);
                    }
                }
            }

            // This moves curSel, not the Sel argument.
            DrawArea.VirtualVdraw.CommandAction.CmdMove(curSel, fromPnt, toPnt);

            return true;
        }

        /// <summary>
        /// 선택객체와 선택 점을 이용하여 이동 처리
        /// </summary>
        /// <param name="Sel">객체 선택 모드</param>
        /// <param name="fromUser">시작점을 유저 클릭으로 지정 방식</param>
        /// <param name="toUser">목표점을 유저 클릭으로 지정 방식</param>
        /// <returns>포인트 선택 여부</returns>
        public bool CmdMove(vdSelection Sel, string fromUser, string toUser)
        {
            // Only the USER,USER form picks points interactively. Any other pair returns false
            // without doing anything.
            if (fromUser != "USER" || toUser != "USER")
                return false;

            label.Text = Ask("");
            cmdLine.Text = "";
            DrawArea.SetPointCursor();
            curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;

            while (true)
            {
                fromPnt = this.GetCheckedPoint();
                if (fromPnt != null)
                {
                    // The base point becomes the last position, so later relative input is
                    // measured from it.
                    double[] xyzPoint = DrawArea.GetObjectToPt(fromPnt);
                    lastPosX = xyzPoint[0];
                    lastPosY = xyzPoint[1];

                    // Ask raises the level to 5, so typed input during the drag is read as the
                    // second point.
                    askLevel = 4;
                    label.Text = Ask("");
                    cmdLine.Text = "";

                    // Below 10000 entities, MiviTro drags the selection itself. At 10000 or
                    // more, only an outline of the bounding box is drawn during the pick, to keep
                    // dragging cheap.
                    if (curSel.Count < 10000)
                    {
                        // Draw and entity events are frozen before the move runs, so each moved
                        // entity does not fire its own event.
                        DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
                        DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);

                        DrawArea.VirtualVdraw.CommandAction.CmdMove(curSel, fromPnt, "USER");
                    }
                    else
                    {
                        // isSelecting is true only during GetLine, which is the only time
                        // CommandActionDraw draws the box outline.
                        isSelecting = true;
                        toPnt = GetLine(fromPnt);
                        isSelecting = false;

                        DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);
                        DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);

                        DrawArea.VirtualVdraw.CommandAction.CmdMove(curSel, fromPnt, toPnt);
                    }
                    break;
                }
                else
                {
                    // A right click at level 3 re-prompts for the base point. Any other failed
                    // pick ends the command.
                    if (!isRight)
                    {
                        break;
                    }
                    else
                    {
                        isRight = false;
                        extraCmd = "";
                        cmdEdit.AppendText("\n" + Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED"));
                    }
                }
            }

            // This always returns false, so Run always goes on to check extraCmd for CANCEL or
            // ENTER.
            return false;
        }

        /// <summary>
        /// Ask()는 '커맨드 +: '부분을 만든다.
        /// </summary>
        /// <param name="cmdStr">오퍼레이터 반응</param>
        /// <returns>문자열 반환</returns>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1:
                    return "";
                case 2:
                    askLevelUp();
                    return Resource.TC._K("BASEPOINTORDISPLACEMENT");
                case 3:
                    askLevelUp();
                    return Resource.TC._K("BASEPOINT:");
                case 4:
                    askLevelUp();
                    return Resource.TC._K("SECONDPOINTOFDISPLACEMENT");
                // Level 5 does not raise the level, so the second-point prompt can repeat.
                case 5:
                    return Resource.TC._K("SECONDPOINTOFDISPLACEMENT");
                default:
                    return STR_COMMAND;
            }
        }

        /// <summary>
        /// PosCommandString()은 command 입력에 대한 후처리를 수행한다.
        /// </summary>
        /// <param name="cmdStr">편집할 문자열</param>
        public override void PosCommandString(string cmdStr)
        {
            // Selection keywords go to the select behavior first, before the input is read as a
            // point.
            selectBehavior.PosCommandString(cmdStr);

            postString = cmdStr;

            if (this.ApplyOsnap(cmdStr))
            {
                return;
            }

            string error;
            string retString = "";
            string[] temp;
            switch (askLevel)
            {
                case 3: //베이스포인트
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        if (cmdStr == CANCEL)
                        {
                            break;
                        }
                        retString = CommaParsing(cmdStr);
                        temp = retString.Split(',');
                        sPnt = DrawArea.GetPtToObject(
                            Convert.ToDouble(temp[0]),
                            Convert.ToDouble(temp[1]));
                        // fromPnt is stored here as a coordinate array, not as a point object.
                        fromPnt = DrawArea.GetObjectToPt(sPnt);
                        DrawArea.VirtualVdraw.PostCommandString(retString);
                        break;
                    }
                    ErrorCommandOut(error);
                    break;
                case 4: //유저 인풋 포인트
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        retString = CommaParsing(cmdStr);
                        temp = retString.Split(',');
                        sPnt = DrawArea.GetPtToObject(
                            Convert.ToDouble(temp[0]),
                            Convert.ToDouble(temp[1]));
                        fromPnt = DrawArea.GetObjectToPt(sPnt);
                        DrawArea.VirtualVdraw.PostCommandString(retString);
                        break;
                    }
                    ErrorCommandOut(error);
                    break;
                case 5: //밸류가 없다. 포인트
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        // An empty entry is flagged as ENTER so Run moves the selection by the
                        // base-point coordinates.
                        if (cmdStr == "")
                        {
                            extraCmd = "ENTER";
                            DrawArea.VirtualVdraw.PostCommandString("");
                            break;
                        }
                        else if (cmdStr == CANCEL)
                        {
                            break;
                        }
                        else
                        {
                            retString = CommaParsing(cmdStr);
                            DrawArea.VirtualVdraw.PostCommandString(retString);
                        }
                        break;
                    }
                    ErrorCommandOut(error);
                    break;
            }
        }

        /// <summary>
        /// (virtual func.) 커맨드 입력시 에러 체크(중요)
        /// </summary>
        /// <param name="cadCmd">커맨드 문자열</param>
        /// <returns>입력 명령이 규정에 맞지 않는 경우 오류 메시지 반환</returns>
        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 1)
                return base.GetComnandErr(cadCmd);

            //ETC
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd))
                return "OK";

            if (askLevel == 3)
            {
                if (cadCmd == CANCEL)
                {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Position");
            }
            else if (askLevel == 4)
            {
                return CheckRegEx(cadCmd, "Position");
            }
            else if (askLevel == 5)
            {
                // At level 5 both CANCEL and an empty entry must pass, because PosCommandString
                // handles them itself.
                if (cadCmd == CANCEL || cadCmd == "")
                {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Position");
            }
            else
            {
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

        /// <summary>
        /// 리본 메뉴 또는 풀다운 메뉴에서 ESC키를 누를경우에 발생
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
        {
            string strPrompt = e.promptText;

            if (!(strPrompt == " " || strPrompt == string.Empty))
            {
                CadPrompt(strPrompt, e);
            }
            else AddcmdEditLast(strPrompt, e);
        }

        /// <summary>
        /// 리본 메뉴 또는 풀다운 메뉴에서 ESC키를 누를경우에 발생, 질문 사항이 있는 경우 라벨의 갱신 처리
        /// </summary>
        /// <param name="text"></param>
        /// <param name="e"></param>
        public void CadPrompt(string text, _DVdrawEvents_JobPromptEvent e)
        {
            if (askLevel == 2)
            {
                label.Text = Ask("");
                cmdLine.Text = "";
                DrawArea.SetPointCursor();
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
            }
            else if (askLevel == 3 || askLevel == 4)
            {
                // Level 3 or 4 is reset to 4 before Ask raises it, so the second-point prompt is
                // shown.
                askLevel = 4;
                label.Text = Ask("");
                cmdLine.Text = "";
            }
            else if (askLevel == 5)
            {
                label.Text = Ask("");
                cmdLine.Text = "";
            }
        }

        /// <summary>
        /// 리본 메뉴 또는 풀다운 메뉴에서 ESC키를 누를때 아무 질문 사항이 없는 경우 질문용 텍스팅을 커맨드 라인에 추가 작업
        /// </summary>
        /// <param name="text"></param>
        /// <param name="e"></param>
        public void AddcmdEditLast(string text, _DVdrawEvents_JobPromptEvent e)
        {
            // Only the base-point and second-point steps echo their line to the history.
            if (askLevel == 3 || askLevel == 5)
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            else return;
        }
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }

        /// <summary>
        /// 빈 공백으로 남아있는 점 선택 객체 작업 처리
        /// </summary>
        /// <returns>빈 문자열 반환</returns>
        public int ExtraRun()
        {
            return 0;
        }
    }
}
