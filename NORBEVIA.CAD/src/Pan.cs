using System;

using NORBEVIA.Display;



namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// 명령어 : PAN (그래픽 이동 처리)
    /// </summary>
    public class Pan : CADCommand
    {

        #region XYZ 좌표 Limit

        /// <summary>    
        /// 점의 limits에 의해 보일 수 있는 디스플레이의 영역을 제한할 수 있다.
        /// 오른편 상단 화살표 모양으로 커서가 바뀜
        /// Limits[0], Limits[1], Limits[2], Limits[3]은 차례대로 xMin, yMin, xMax, yMax이다.
        /// </summary>
        static double[] limits;
        #endregion

        /// <summary>
        /// 사용자 입력값에 대한 추가 작업이 필요한 경우 기록하는 명령어.
        /// </summary>
        private string extraCmd;
        /// <summary>
        /// 사용자 입력값에 대한 추가 작업이 필요한 경우 기록하는 커맨드 문자열 (점 선택에 있어서 의미가 있다.)
        /// </summary>
        private string postString;



        /// <summary>
        /// 명령을 실행하기 위한 선언을 한다.
        /// 활성 View, 커맨드라인 매니저를 집어넣어 준다.
        /// 활성 View, 조화면을 Draw등의 이벤트에서 사용하기 위한 External Data또는 Class 멤버 변수를 초기화해 준다.
        /// </summary>
        /// <param name="DrawA">드로잉 툴</param>
        public Pan(DrawLib.VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            // limits is static and shared by every Pan instance, so it is created only once.
            if (limits == null)
                limits = new double[4];
        }

        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            // Left and right clicks are both recorded here, and base.MouseDown is not called.
            if (askLevel < 5)
            {
                lastPosX = e.x;
                lastPosY = e.y;
            }
        }

        /// <summary>
        /// PAN 명령어 실행
        /// </summary>
        /// <param name="inputMode">입력 모드</param>
        /// <param name="strCmd">입력 문자열</param>
        /// <param name="x">마우스 포인터 x좌표</param>
        /// <param name="y">마우스 포인터 y좌표</param>
        /// <returns>오류나 이상 없을 시 '0'바환</returns>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "PAN");
            cmdEdit.AppendText("\n" + Resource.TC._K("PANDESCRIPTION"));
            label.Text = "";
            cmdLine.Text = "";

            // 커맨드라인 잠금
            cmdLine.ReadOnly = true;

            DrawArea.Pan();

            ExitCommandString();

            // 커맨드라인 잠금 해제
            cmdLine.ReadOnly = false;
            
            return 0;
        }

        /// <summary>
        /// Ask()는 '커맨드 +: '부분을 만든다.
        /// </summary>
        /// <param name="cmdStr">오퍼레이터 반응</param>
        /// <returns>문자열 반환</returns>
        public override string Ask(string cmdStr)
        {
            // PAN asks for nothing, so the label stays empty.
            return "";
        }

        /// <summary>
        /// PosCommandString()은 command 입력에 대한 후처리를 수행한다.
        /// </summary>
        /// <param name="cmdStr">편집할 문자열</param>
        public override void PosCommandString(string cmdStr)
        {
            postString = cmdStr;
            // At level 1 only an empty entry passes the check, and it ends the pan through Cancel.
            // Any other text shows the pan description as an error.
            if (askLevel == 1)
            {
                string error = GetComnandErr(cmdStr);
                if (error == "OK")
                {
                    DrawArea.VirtualVdraw.CommandAction.Cancel();
                }
                else
                {
                    ErrorCommandOut(error);
                }
            }
        }

        /// <summary>
        /// 커맨드 입력시 에러 체크(중요)
        /// </summary>
        /// <param name="cadCmd">사용자 입력 명령어</param>
        /// <returns>입력 명령이 규정에 맞지 않는 경우 오류 메시지 반환</returns>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;
            if (askLevel == 1)
            {
                if (cadCmd == "")
                {
                    return "OK";
                }
                else
                {
                    return Resource.TC._K("PANDESCRIPTION");
                }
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
        /// 취소 처리
        /// </summary>
        /// <param name="cadCmd">명령어</param>
        public override void CancelCmd(string cadCmd)
        {
            // Only the keyword is stored, and base.CancelCmd is not called.
            extraCmd = cadCmd;
        }

        /// <summary>
        /// 빈 공백으로 남아있는 점 선택 명령 작업 처리
        /// </summary>
        /// <returns>빈 문자열 반환</returns>
        public int ExtraRun()
        {
            return 0;
        }
    }
}
