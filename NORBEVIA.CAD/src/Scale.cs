using System;
using VDrawI5;
using AxVDrawLib5;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    ///  명령어 : SCALE (축적선도의 축척 조정)
    /// </summary>
    public class Scale : CADCommand
    {
        /// <summary>
        /// 원본 객체 집합
        /// </summary>
        private vdSelection curSel;

        private double referLength = 1.0;

        private string extraCmd;
        private string postString;
        private double newLength; 

        /// <summary>
        /// 축적 팩터 조정 비율
        /// </summary>
        static private double scFactor = 1.0;
        private double sFactor = 0.0;

        /// <summary>
        /// 시작 지점
        /// </summary>
        private object sPnt;

       
        /// <summary>
        /// 객체 집합
        /// </summary>
        private vdSelection gcurSel;

        /// <summary>
        /// 커서의 기준점
        /// </summary>
        private object basePnt;
        
        /// <summary>
        /// 오른쪽 마우스 버튼 클릭 여부
        /// </summary>
        private bool isRight;

        private bool isScaleNumber;

        /// <summary>
        /// 축척 변환 매트릭스
        /// </summary>
        private vdmatrix tmat;

        /// <summary>
        /// 커맨드 객체를 만들어서 활성 View, 그리고 커맨드 라인 매니저 집어넣어 준다.
        /// 활성 View, 조화면을 Draw등의 이벤트에서 사용하기 위한 External Data또는 Class 멤버 변수를 초기화해 준다.
        /// </summary>
        /// <param name="DrawA">드로잉툴 객체</param>
        public Scale(DrawLib.VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">x, y</param>
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
            if (e.button == 1)
            {
                // Only positions clicked before the level-5 prompt are kept as the last position.
                if (askLevel < 5)
                {
                    lastPosX = e.x;
                    lastPosY = e.y;
                }

                // A left click at level 4 ends the running CmdScale pick, and the cursor position
                // is then read as the target.
                if (askLevel == 4)
                {
                    DrawArea.VirtualVdraw.CommandAction.Cancel();
                }
            }
            else
            {
                if (askLevel == 3 || askLevel == 4)
                {
                    isRight = true;
                }
            }
        }

        /// <summary>
        /// SCALE명령으로 객체의 크기를 조절한다.
        /// </summary>
        /// <param name="curSel">선택객체</param>
        private void RunScale(vdSelection curSel)
        {
            // A null tmat tells Run that nothing was transformed, so no undo item is recorded.
            tmat = null;
            while (true)
            {
                // The level is set before Ask, because Ask raises it. The base-point prompt
                // therefore leaves askLevel at 3.
                askLevel = 2;
                label.Text = Ask("");
                cmdLine.Text = "";
                DrawArea.SetPointCursor();
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                basePnt = base.GetCheckedPoint();
                if (basePnt != null)
                {
                    // Ask at level 3 raises the level to 4, so typed text during CmdScale is
                    // checked as a factor, an R keyword or an empty entry.
                    askLevel = 3;
                    label.Text = Ask("");
                    cmdLine.Text = "";
                    gcurSel = curSel;
                    DrawArea.VirtualVdraw.CommandAction.CmdScale(curSel, basePnt, "USER");
                    // CancelCmd and GetComnandErr both write extraCmd, so a cancel during CmdScale
                    // ends the loop without building a matrix, and tmat stays null.
                    if (extraCmd == "CANCEL")
                    {
                        DrawArea.Redraw();
                        break;
                    }
                    object obj = null;
                    // isScaleNumber is set in PosCommandString at level 4 only when a number or an
                    // empty entry was accepted. Otherwise the cursor position picked during
                    // CmdScale becomes the target point.
                    if (isScaleNumber == false)
                    {
                        obj = DrawArea.VirtualVdraw.CursorPos;
                        if (null != obj)
                        {
                            object destPnt = base.GetRealPnt(basePnt, obj);
                            tmat = GetTransMatrix(basePnt, destPnt);
                            curSel.Transformby(tmat);
                            DrawArea.Redraw();
                        }
                    }
                    else
                    {
                        // Clear the flag before it is used, so the next prompt goes back to
                        // reading the cursor unless a number is typed again.
                        isScaleNumber = false;
                        // A typed factor skips the cursor and uses scFactor directly, for example
                        // 0.5 halves every distance from the base point.
                        tmat = GetTransMatrix(basePnt, scFactor);
                        curSel.Transformby(tmat);
                        DrawArea.Redraw();
                    }
                    this.CheckOsnap(obj);
                    break;
                }
                else
                {
                    if (extraCmd == "CANCEL")
                    {
                        DrawArea.Redraw();
                    }

                    // A right click sets isRight at levels 3 and 4. It turns a failed point pick
                    // into a re-prompt, and any other failure ends the command.
                    if (!isRight)
                    {
                        break;
                    }
                    else
                    {
                        // Reset the flag and the last keyword so the next pass starts clean.
                        isRight = false;
                        extraCmd = ""; 
                        cmdEdit.AppendText("\n" + Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED"));
                    }
                }
            }
            if (curSel != null)
            {
                DrawArea.InvalidateDimension();
            }
        }

        
        /// <summary>
        /// 점과 점을 이용하여 축척 변환 매트릭스를 생성.
        /// </summary>
        /// <param name="fromPnt">기준점의 XYZ 좌표</param>
        /// <param name="toPnt">기준으로부터 크기가 변환될 XYZ 좌표</param>
        /// <returns>크기가 변화된 축척 변환 매트릭스</returns>
        private vdmatrix GetTransMatrix(object fromPnt, object toPnt)
        {
            double[] fromPntXYZ = DrawArea.GetObjectToPt(fromPnt);
            double[] toPntXYZ = DrawArea.GetObjectToPt(toPnt);

            vdmatrix tMat = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);
            // Shift the base point to the origin, scale there, then shift back, so the base point
            // stays fixed and only the distances from it change.
            tMat.Translate(-fromPntXYZ[0], -fromPntXYZ[1], 0);

            // The scale ratio is the distance from the base point to the picked point, so picking
            // (3,4) about a base at (0,0) gives a factor of 5, and picking the base point itself
            // gives 0.
            double sRatio = DrawArea.VirtualVdraw.Utility.geomDistance(fromPnt, toPnt);
            // Z keeps a factor of 1, so only X and Y are scaled.
            tMat.ScaleMatrix(sRatio, sRatio, 1);
            tMat.Translate(fromPntXYZ[0], fromPntXYZ[1], 0);

            return tMat;
        }

        /// <summary>
        /// 배율을 인수로 변환 매트릭스 생성.
        /// </summary>
        /// <param name="fromPnt">객체 선택 후 지정된 기준점</param>
        /// <param name="scale">지정된 배율</param>
        /// <returns>지정한 배율로 이동한 변환 매트릭스</returns>
        private vdmatrix GetTransMatrix(object fromPnt, double scale)
        {
            double[] fromPntXYZ = DrawArea.GetObjectToPt(fromPnt);

            vdmatrix tMat = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);
            tMat.Translate(-fromPntXYZ[0], -fromPntXYZ[1], 0);
            tMat.ScaleMatrix(scale, scale, 1);
            tMat.Translate(fromPntXYZ[0], fromPntXYZ[1], 0);

            return tMat;
        }

        /// <summary>
        /// SCALE 명령을 실행함
        /// </summary>
        /// <param name="inputMode">입력 모드</param>
        /// <param name="strCmd">입력 명령어</param>
        /// <param name="x">마우스 포인터 x좌표</param>
        /// <param name="y">마우스 포인터 y좌표</param>
        /// <returns>오류나 이상 없을 시 '0'바환</returns>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "SCALE");

            // Start from any existing selection, and let GetSelectionEntities add to it or cancel.
            curSel = DrawArea.GetSelection();
            if (GetSelectionEntities(ref curSel))
            {
                if (curSel.Count != 0)
                {
                    this.DrawArea.SetCurDimSel();
                    this.RunScale(curSel);
                }
            }
            this.ExitCommandString();
            DrawArea.SetDefaultCursor();
            // Undo is recorded only when a matrix was actually applied.
            if (tmat != null)
            {
                this.MakeUndoitem(tmat, curSel);
            }

            if (curSel != null)
            {
                DrawArea.RegenDimension(curSel);
                // Empty the selection after the dimensions are regenerated, so the next command
                // starts with nothing selected.
                curSel.RemoveAll();
            }

            return 0;
        }

        /// <summary>
        /// Ask()는 '커맨드 +: '부분을 만든다.
        /// </summary>
        /// <param name="cmdStr">오퍼레이터 반응</param>
        public override string Ask(string cmdStr)
        {
            switch (askLevel)
            {
                case 1: return "";
                case 2:
                    askLevelUp();
                    return Resource.TC._K("BASEPOINT:");
                case 3:
                    askLevelUp();
                    // Show the current scFactor as the default in brackets, which an empty entry
                    // keeps.
                    return Resource.TC._K("SCALEFACTORREFERENCE") + " <" + scFactor + ">:";
                case 4:
                    // Raises the level to 5, where the reference length is read.
                    askLevelUp();
                    return Resource.TC._K("REFERENCELENGTH") + " <" + referLength + ">:";
                case 5:
                    // Raises the level to 6, where the new length is read and turned into a
                    // factor.
                    askLevelUp(); 
                    return Resource.TC._K("NEWLENGTH");
                default:
                    return STR_COMMAND;
            }
        }

        /// <summary>
        /// PosCommandString()은 command 입력에 대한 후처리를 수행한다.
        /// </summary>
        /// <param name="cmdStr">사용자의 입력 명령.</param>
        public override void PosCommandString(string cmdStr)
        {
            base.PosCommandString(cmdStr);

            postString = cmdStr;

            if (this.ApplyOsnap(cmdStr))
            {
                return;
            }

            string error;
            string[] temp;
            string retString = "";
            switch (askLevel)
            {
                case 2: //베이스포인트
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        // At level 2 a value that passes the check is stored as the factor, and an
                        // empty command is posted so the point pick goes on.
                        scFactor = Convert.ToDouble(cmdStr);
                        DrawArea.VirtualVdraw.PostCommandString("");
                        break;
                    }
                    ErrorCommandOut(error);
                    break;
                case 3: //스케일
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        // CANCEL is accepted by GetComnandErr only so that it falls through here
                        // without being parsed as a coordinate.
                        if (cmdStr == CANCEL)
                        {
                            break;
                        }
                        // CommaParsing output is split on commas and read as X,Y. Text without a
                        // comma fails at temp[1].
                        retString = CommaParsing(cmdStr);
                        temp = retString.Split(',');
                        sPnt = DrawArea.GetPtToObject(
                            Convert.ToDouble(temp[0]),
                            Convert.ToDouble(temp[1]));
                        DrawArea.VirtualVdraw.PostCommandString(retString);
                        break;
                    }
                    ErrorCommandOut(error);
                    break;
                case 4: //리퍼런스
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        // "R" moves on to the reference-length prompt instead of ending the pick.
                        if (cmdStr == "R")
                        {
                            cmdEdit.AppendText("\n" + label.Text + cmdStr);
                            label.Text = Ask("");
                            cmdLine.Text = "";
                            cmdLine.Focus();
                            break;
                        }

                        if (cmdStr == CANCEL)
                        {
                            break;
                        }

                        // An empty entry keeps the previous static scFactor, as offered by the
                        // prompt default.
                        if (cmdStr != "")
                        {
                            scFactor = Convert.ToDouble(cmdStr);
                        }
                        isScaleNumber = true;
                        // Cancel ends the running CmdScale pick so RunScale carries on with the
                        // typed factor.
                        DrawArea.VirtualVdraw.CommandAction.Cancel();
                        break;
                    }
                    ErrorCommandOut(error);
                    break;
                case 5: //밸류가 없다. 포인트
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        // An empty entry keeps the current referLength and only moves the prompt
                        // on.
                        if (cmdStr == "")
                        {
                            cmdEdit.AppendText("\n" + label.Text + cmdStr);
                            label.Text = Ask("");
                            cmdLine.Text = "";
                            cmdLine.Focus();
                            break;
                        }
                        // Store referLength before Ask, because the prompt echo shows the value
                        // just accepted.
                        referLength = Convert.ToDouble(cmdStr);
                        cmdEdit.AppendText("\n" + label.Text + Convert.ToString(referLength));
                        label.Text = Ask("");
                        cmdLine.Text = "";
                        cmdLine.Focus();
                        break;
                    }
                    ErrorCommandOut(error);
                    break;
                case 6: //유저 인풋 셀렉트포인트
                    error = GetComnandErr(cmdStr);
                    if (error == "OK")
                    {
                        newLength = Convert.ToDouble(cmdStr);
                        // A reference length of 2 and a new length of 6 give a factor of 3. The
                        // factor takes the same path as a typed scale factor.
                        sFactor = (newLength / referLength);
                        scFactor = sFactor;
                        isScaleNumber = true;
                        DrawArea.VirtualVdraw.CommandAction.Cancel();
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
        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 1)
                return base.GetComnandErr(cadCmd);

            //ETC
            extraCmd = cadCmd;

            // Object-snap keywords are accepted at every level before the numeric checks.
            if (this.DrawArea.ExistOsnapList(cadCmd))
                return "OK";

            if (askLevel == 3)
            {
                if (cadCmd == CANCEL)
                {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Position");
            }


            if (askLevel == 4)
            {
                // An empty entry at level 4 means "keep the default factor", so it must pass.
                // The R keyword must pass as well, to reach the reference prompt.
                if (cadCmd == CANCEL || cadCmd == "" || cadCmd == "R")
                {
                    return "OK";
                }

                string checkType = "Double";
                if (CheckRegEx(cadCmd, checkType) != "OK")
                {
                    return Resource.TC._K("REQUIRESNUMERICDISTANCESECONDPOINTOROPTIONKEYWORD");
                }
                return CheckRegEx(cadCmd, checkType);
            }

            if (askLevel == 5)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Double");
            }

            if (askLevel == 6)
            {
                return CheckRegEx(cadCmd, "Double");
            }


            // Outside the numbered levels, an empty entry, a space or ENTER returns to the command
            // prompt.
            if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
            {
                return STR_COMMAND;
            }

            return "OK";
        }

        /// <summary>
        /// 리본 메뉴 또는 풀다운 메뉴에서 ESC키를 누를경우에 발생
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
        {
            string strPrompt = e.promptText;

            // A non-empty prompt refreshes the label for the current level. A blank prompt only
            // echoes the finished line to the history.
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
                cmdLine.Focus();
                DrawArea.SelectionHighLightSetting(curSel, true);
            }
            else if (askLevel == 3)
            {
                // The level is set back to 3 before Ask, because Ask raises it to 4. Calling the
                // prompt again keeps the same step.
                askLevel = 3;
                label.Text = Ask("");
                cmdLine.Text = "";
                cmdLine.Focus();
                DrawArea.SelectionHighLightSetting(curSel, false);
            }
            else if (askLevel == 5)
            {
                label.Text = Ask("");
                cmdLine.Text = "";
                cmdLine.Focus();
            }
        }

        /// <summary>
        /// 리본 메뉴 또는 풀다운 메뉴에서 ESC키를 누를때 아무 질문 사항이 없는 경우 질문용 텍스팅을 커맨드 라인에 추가 작업
        /// </summary>
        /// <param name="text"></param>
        /// <param name="e"></param>
        public void AddcmdEditLast(string text, _DVdrawEvents_JobPromptEvent e)
        {
            // Only the factor and reference steps echo their line, so other levels leave the
            // history unchanged.
            if (askLevel == 3 || askLevel == 4)
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            else return;
        }
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            // Keep the cancel keyword so the loops in RunScale can tell a cancel from a failed
            // pick.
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
