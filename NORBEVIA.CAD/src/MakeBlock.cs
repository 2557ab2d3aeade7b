using System;

using VDrawI5;
using AxVDrawLib5;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Display;

using System.Windows.Forms;
using MiviTro.Geometry;

using System.Resources;


namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// 명령어 : BLOCK (블록의 생성, 베이스 포인터 설정, 수정, 블록 데이터 베이스 저장)
    /// </summary>
    public class MakeBlock : CADCommand
    {
        /// <summary>
        /// 블록 관리 대화 상자
        /// </summary>
        private MakeBlockDlg dlg;

        /// <summary>
        /// 사용자 입력값에 대한 추가 작업이 필요한 경우 기록하는 커맨드 문자열 (점 선택에 있어서 의미가 있다.)
        /// </summary>
        private string postString;

        /// <summary>
        /// 사용자 입력값에 대한 추가 작업이 필요한 경우 기록하는 명령어.
        /// </summary>
        private string extraCmd;


        /// <summary>
        /// 커맨드 객체를 만들어서 활성 View, 그리고 커맨드 라인 매니저 집어넣어 준다.
        /// 활성 View, 조화면을 Draw등의 이벤트에서 사용하기 위한 External Data또는 Class 멤버 변수를 초기화해 준다.
        /// </summary>
        /// <param name="DrawA">드로잉툴</param>
        public MakeBlock(DrawLib.VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
            selectBehavior = new SelectNormal(DrawArea);
        }

        /// <summary>
        /// 마우스 다운 이벤트 처리
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
            base.MouseDown(sender, e);
        }

        /// <summary>
        /// 커맨드 라인 창에 명령어을 입력할 때 '커맨드:'에 해당 텍스트 표시 (명령 입력에 대한 의미는 없음 , 단지 표기에 의미를 가짐)
        /// </summary>
        /// <param name="cmdStr">입력한 명령어</param>
        /// <returns>문자열 반환</returns>
        public override string Ask(string cmdStr)
        {

            switch (askLevel)
            {
                case 1:
                    // The prompt depends on the button that closed the dialog as well as on
                    // askLevel.
                    if (this.dlg.btnMode == (int)BlockBatton.Select)
                        return Resource.TC._K("SELECTOBJECTS:");
                    else
                        return STR_COMMAND;
                case 2:
                    if (this.dlg.btnMode == (int)BlockBatton.Vertex)
                        return Resource.TC._K("INSERTIONBASEPOINT");
                    else
                        return STR_COMMAND;                
                default:
                    return STR_COMMAND;
            }
        }

        /// <summary>
        /// 명령 실행 및 블록 대화상자 컨트롤 제어
        /// </summary>
        /// <param name="inputMode">입력 모드</param>
        /// <param name="strCmd">입력 문자열</param>
        /// <param name="x">마우스 포인터 x좌표</param>
        /// <param name="y">마우스 포인터 y좌표</param>
        /// <returns>오류나 이상 없을 시 '0'바환</returns>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "BLOCK");
            label.Text = "";
            cmdLine.Text = "";
            vdSelection selSet = null;
            object newBasePnt = null;

            // The static block key is cleared before the first dialog of this command opens.
            MakeBlockDlg.BlockKeyName = "";

            bool bContinue = true;
            while (bContinue)
            {
   
                AbstractDialog ndlg = null;
                string dialogName = "MakeBlockDlg";
                // An open MakeBlockDlg is reused, so the selection and base point already set in
                // it are kept. The selection and base point are set only when a new dialog is
                // made.
                if (_UIMgr.DialogMgr.isExistDlg(dialogName))
                {
                    if (_UIMgr.DialogMgr.GetExistingDlg(dialogName, ref ndlg))  // 이미 열려있을 때는 해당 다이얼로그를 리턴시킨다
                    {
                        dlg = (MakeBlockDlg)ndlg;
                    }
                }
                else  
                {
                    // 처음 블록을 만들 경우에는 새로운 블록 대화상자를 만든다
                    dlg = new MakeBlockDlg(DrawArea);
                    dlg.Owner = _UIMgr.MainForm;
                    dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);

                    selSet = DrawArea.GetSelection();

                    dlg.selectionSet = selSet;
                    if (newBasePnt != null)
                        dlg.SetBasePoint(newBasePnt);
                }
                // The dialog is modal, and btnMode tells which button closed it: Select, Vertex or
                // Save.
                dlg.ShowDialog();

                if (dlg.btnMode == (int)BlockBatton.Select)
                {
                    RemoveGripSelSet();

                    askLevel = 1;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    label.Text = Ask(strCmd);
                    cmdLine.Text = "";

                    // A cancelled selection shows the dialog again, not ending the command.
                    bool success = GetSelectionEntities(ref selSet);
                    if (!success)
                        continue;
                }
                else if (dlg.btnMode == (int)BlockBatton.Vertex)
                {
                    askLevel = 2;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    label.Text = Ask(strCmd);
                    cmdLine.Text = "";
                    DrawArea.SetPointCursor();
                    // The picked point is held in newBasePnt. It is passed to SetBasePoint only
                    // when a new dialog is made.
                    newBasePnt = base.GetPoint();
                }
                else if (dlg.btnMode == (int)BlockBatton.Save)
                {
                    askLevel = 1;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    label.Text = Ask(strCmd);
                    cmdLine.Text = "";
                    cmdLine.Focus();
                    // Only Save leaves the loop. Any other button mode shows the dialog again.
                    bContinue = false;
                }
            }

            // selSet can be null here, for example when an existing dialog was reused and nothing
            // was picked.
            DrawArea.SelectionHighLightSetting(selSet, false); 
            { 
                if (selSet != null)
                {
                    selSet.Invalidate();
                    selSet.RemoveAll();
                }
                DrawArea.SetDefaultCursor();
            }
            
            return 0;
        }

        /// <summary>
        /// PosCommandString()은 command 입력에 대한 후처리를 수행한다.
        /// </summary>
        /// <param name="cmdStr">입력한 명령어</param>
        public override void PosCommandString(string cmdStr)
        {
            base.PosCommandString(cmdStr);
            postString = cmdStr;
            if (this.ApplyOsnap(cmdStr))
            {
                return;
            }
            // At level 1 the selection routine reads its own input, so nothing is posted.
            if (askLevel == 1)
            {
                return;
            }
            else if (askLevel == 2)
            {
                string error = GetComnandErr(cmdStr);
                if (error.CompareTo("OK") == 0)
                {
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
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
        /// <param name="cadCmd">입력한 명령어</param>
        /// <returns>문자열 반환</returns>
        public override string GetComnandErr(string cadCmd)
        {
            if (askLevel == 1)
                return base.GetComnandErr(cadCmd);

            //ETC
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd))
                return "OK";

            if (askLevel == 2)
            {
                // An empty entry passes at level 2 and is posted unchanged.
                if (cadCmd.Length == 0)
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
                // Outside level 2, an empty entry, a space or ENTER returns to the command prompt.
                if (cadCmd.CompareTo("ENTER") == 0 || cadCmd.Length == 0 || cadCmd == " ")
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
        /// 커맨드 실행 중 추가 된 이벤트 처리 루틴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            base.CommandActionDraw(sender, e);
        }

        /// <summary>
        /// 취소 처리
        /// </summary>
        /// <param name="cadCmd">실행 문자열</param>
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }
    }
}
