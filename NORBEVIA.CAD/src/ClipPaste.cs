/*
 * Pastes the clipboard through the drawing control's paste action and, if the paste left a new
 * block insert as the document's last entity, explodes it and redraws. The paste action asks for
 * an insertion point. JobPrompt and CadPrompt relabel that prompt, and typed coordinates reach it
 * through PosCommandString after the "Position" check in GetComnandErr. While askLevel is below 2,
 * MouseDown maintains the "MODIFY_SELSET" selection: a click on an entity selects that entity
 * alone, and two clicks on empty space select by a window. WriteEditText reports how many entities
 * that selection holds.
 */
namespace NORBEVIA.CAD.Entities
{
    using System;
    using System.Windows.Forms;
    using AxVDrawLib5;
    using DrawLib;
    using VDrawI5;

    /// <summary>
    /// PASTECLIP command: pastes clipboard content through MiviTro and explodes the last pasted
    /// entity if it is a block insert.
    /// </summary>
    public class ClipPaste : CADCommand
    {
        //////////////////////////////////////////////////////////////////////
        // 클립보드 붙여넣기 명령
        // 작성일 : 2004.08.22
        // 입 력 : PASTECLIP(CPASTECLIP)
        //////////////////////////////////////////////////////////////////////
        vdSelection curSel;
        private string extraCmd;
        /// <summary>
        /// True between a first click on empty space and the second click that closes the window
        /// selection.
        /// </summary>
        bool isSelecting = false;
        /// <summary>
        /// Screen coordinates of the first window corner. The value is null once a window selection
        /// completes.
        /// </summary>
        double[] selectStartPnt;
        private string postString;

        /// <summary>
        /// 클래스 생성자
        /// 객체가 생성될 때 넘겨받은 VCadDrawTool 클래스의 인스턴스를 DrawArea에 넘겨 명령을 수행할 캐드 객체를 친숙하게(?) 해 줌
        /// </summary>
        /// <param name="DrawA"></param>
        public ClipPaste(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }

        /// <summary>
        /// The last mouse position is recorded below level 5, but selection handling runs only
        /// below level 2.
        /// </summary>
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            //마우스를 누른 시점의 마우스 포인팅 값 저장.
            if (askLevel < 5)
            {
                lastPosX = e.x;
                lastPosY = e.y;
            }

            if (askLevel < 2)
            {
                //화면에 아무런 표시가 없는 경우
                if (!isSelecting)
                {
                    selectStartPnt = new double[2] { e.x, e.y };

                    //요구 되는 요소가 이미 존재 하는 경우
                    if (isSingleSelect() == true)
                    {
                        // Whatever lies under the cursor replaces the whole contents of
                        // "MODIFY_SELSET", which is created on first use.
                        vdFigure entity = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(DrawArea.VirtualVdraw.CursorPos);
                        vdSelection selectSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("MODIFY_SELSET");

                        if (selectSet == null)
                            selectSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("MODIFY_SELSET");

                        selectSet.RemoveAll();
                        selectSet.AddItem(entity);

                        WriteEditText();

                        isSelecting = false;
                    }
                    else
                    {
                        isSelecting = true;
                    }
                }
                    //요소를 구하기 위해 마우스가 클릭된 상태
                    //객체에 있어서 변경되는 부분만 처리하도록 되어 있음
                else
                {
                    // The second click closes the window, and the start point is then cleared so
                    // the next click begins a new selection.
                    GetModifySelection(e);

                    selectStartPnt = null;
                    isSelecting = false;

                    WriteEditText();
                }
            }
        }

        /// <summary>
        /// Selects by the window from the stored start point to this click, after converting both
        /// screen points with GetPtToObject. The mode string depends on drag direction: starting at
        /// x 300 and ending at x 100 passes "C", and a left-to-right drag passes "W". Returns false
        /// when no start point is stored, and in that case the selection is untouched.
        /// </summary>
        private bool GetModifySelection(_DVdrawEvents_MouseDownEvent e)
        {
            vdSelection selectSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("MODIFY_SELSET");

            double[] sPnt = new double[2] { 0, 0 };

            if (selectStartPnt != null)
                sPnt = selectStartPnt;
            else
                return false;

            double[] ePnt = new double[2] { e.x, e.y };
            string strMode = "W";

            if (sPnt[0] > ePnt[0])
                strMode = "C";

            if (ePnt == null)
                return false;

            if (selectSet == null)
                selectSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("MODIFY_SELSET");

            // The previous contents are cleared, so each window replaces the selection rather than
            // extending it.
            selectSet.RemoveAll();

            selectSet.Select(strMode, DrawArea.GetPtToObject(sPnt[0], sPnt[1]), DrawArea.GetPtToObject(ePnt[0], ePnt[1]));

            return true;
        }

        /// <summary>
        /// 수정하는 객체가 이미 만들어져 있는 경우 처리
        /// </summary>
        /// <returns></returns>
        private bool isSingleSelect()
        {
            vdFigure entity = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(DrawArea.VirtualVdraw.CursorPos);
            if (entity == null)
                return false;
            return true;
        }

        /// <summary>
        /// Writes nothing when the set does not exist or is empty.
        /// </summary>
        private void WriteEditText()
        {
            vdSelection selectSet = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("MODIFY_SELSET");

            if (selectSet != null)
            {
                if ((selectSet.Count != 0))
                {
                    cmdEdit.AppendText("\n" + label.Text + NORBEVIA.Resource.TC._K("FOUND") + Convert.ToString(selectSet.Count));//발견됨
                }
            }
        }


        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "PASTECLIP");

            DrawArea.SetPointCursor();
            curSel = DrawArea.GetSelection();

            this.RemoveGripSelSet();

            // Captures the last entity before pasting. If the paste is abandoned, the last entity
            // stays the same object and an insert that already existed is not exploded.
            vdFigure lastBeforePaste = DrawArea.VirtualVdraw.ActiveDocument.Entities.Last;

            DrawArea.VirtualVdraw.CommandAction.CmdClipPaste("USER");

            // 붙여넣은 마지막 객체가 블록이면 분해
            vdFigure pasteEnt = DrawArea.VirtualVdraw.ActiveDocument.Entities.Last;
            // The block is exploded only when the paste made a different entity last and that
            // entity is of type "VDINSERT".
            if (pasteEnt != null && !object.ReferenceEquals(pasteEnt, lastBeforePaste) && pasteEnt.Type == "VDINSERT")
            {
                pasteEnt.Explode(false);
                DrawArea.Redraw();
            }


            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            ExitCommandString();

            DrawArea.SetDefaultCursor();
            return 0;
        }

        public override string Ask(string cmdStr)
        {
            // Level 1 is the insertion-point question asked during the paste.
            switch (this.askLevel)
            {		//클립보드인 경우 삽입점
                case 1: return NORBEVIA.Resource.TC._K("INSERTIONPOINT");
                default: return NORBEVIA.Resource.TC._K("COMMAND");
            }
        }

        /// <summary>
        /// Text typed at level 1 must pass the "Position" check. It is then reformatted by
        /// CommaParsing and posted as the answer to the paste's insertion-point prompt.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
            postString = cmdStr;

            if (this.askLevel == 1)
            {
                string sErr = GetComnandErr(cmdStr);

                if (sErr == STR_OK)
                {
                    // 명령어 파싱 : 입력된 명령문을 시스템이 원하는 형태로 바로 저장
                    string sCom = this.CommaParsing(cmdStr);
                    string[] sComSplit = sCom.Split(',');

                    // 시스템에 명령문을 보냄
                    DrawArea.VirtualVdraw.PostCommandString(sCom);
                }
                else
                {
                    ErrorCommandOut(sErr);
                }
            }
        }

        public override string GetComnandErr(string cadCmd)
        {
            // The input is stored before validation, so rejected text also replaces extraCmd.
            extraCmd = cadCmd;

            if (this.askLevel == 1)
            {
                // 정규식을 이용한 오류 체크
                return CheckRegEx(cadCmd, "Position");
            }
            else
            {
                // 입력이 없이 엔터를 칠 경우(엔터 또는 스페이스바) : 리턴 " " <--같은 방식
                if (cadCmd == STR_ENTER || cadCmd == "" || cadCmd == " ")
                    return NORBEVIA.Resource.TC._K("COMMAND");
                else
                    return STR_OK;
            }
        }

        public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
        {
            string pmptText = e.promptText;

            // Blank or single-space prompts from MiviTro are ignored so they do not reset the
            // label.
            if (pmptText != " " && pmptText != string.Empty)
            {
                CadPrompt(pmptText, e);
            }
        }

        /// <summary>
        /// Only at level 1 does this replace the control's prompt with the insertion-point text,
        /// clear and focus the input line, and highlight the selection captured when Run started.
        /// </summary>
        public void CadPrompt(string text, _DVdrawEvents_JobPromptEvent e)
        {
            if (askLevel == 1)
            {
                label.Text = Ask("");
                cmdLine.Text = "";
                cmdLine.Focus();
                DrawArea.SelectionHighLightSetting(curSel, true);
            }
        }

        public override void CancelCmd(string cadCmd)
        {
            extraCmd = cadCmd;
        }

        public int ExtraRun()
        {
            return 0;
        }
    }
}
