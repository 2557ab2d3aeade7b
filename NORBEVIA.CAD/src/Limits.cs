/*
 * Resets the drawing limits by prompting for a lower-left and an upper-right corner. Each prompt
 * shows the document's current limits as its default. Run repeats both prompts until the upper
 * corner is strictly greater than the lower one on both axes. It then copies the corners into the
 * static limits array and applies them with SetLimits. Enter at a prompt keeps the default for
 * that corner. Any other empty result, such as cancel, ends the command without changing anything.
 * Typed coordinates arrive through PosCommandString after the "Position" check in GetComnandErr,
 * which also records in extraCmd what ended each prompt.
 */
namespace NORBEVIA.CAD.Entities
{
    using System;
    using System.Windows.Forms;
    using AxVDrawLib5;
    using DrawLib;
    
    public class Limits : CADCommand
    {
        //======================================================================
        // 한계 영역 초기화 명령
        // 작성일 : 2004.06.22
        // 입 력 : LIMITS(CLIMITS)
        //======================================================================
        private static double[] limits;
        bool isLoop;
        private string extraCmd;
        private string postString;

        public Limits(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;

            // The array is static, so it is created once with zeros, shared by all instances, and
            // overwritten only after a valid pair of corners.
            if (limits == null)
            {
                limits = new double[4];
                limits[0] = 0;
                limits[1] = 0;
                limits[2] = 0;
                limits[3] = 0;
            }
        }
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            // 마우스를 누른 시점의 마우스 포인터 값을 저장
            if (askLevel < 5)
            {
                lastPosX = e.x;
                lastPosY = e.y;
            }
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            double[] lowerLimits = new double[2];
            double[] upperLimits = new double[2];

            this.CommandHeadWrite(strCmd.Trim(), "LIMITS");

            this.RemoveGripSelSet();

            DrawArea.SetPointCursor();
            isLoop = true;

            while (isLoop)
            {
                cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("RESETMODELSPACELIMITS"));//LIMITS를 재설정합니다.
                // The prompts show the document's current limits as defaults, and an empty entry
                // falls back to these values.
                double[] dimLimits = DrawArea.GetObjectToPt(DrawArea.VirtualVdraw.ActiveDocument.Limits);

                // dimLimits holds the lower corner at indices 0 and 1 and the upper corner at 2
                // and 3. A document with zero lower limits shows the default as <0.0000,0.0000>.
                label.Text = NORBEVIA.Resource.TC._K("LOWERLEFTCORNER") + " <" + string.Format("{0:F4}", dimLimits[0]) + "," + string.Format("{0:F4}", dimLimits[1]) + ">";//왼쪽 아래 모서리
                cmdLine.Text = "";

                object lowerPoint = GetPoint();

                if (lowerPoint == null)
                {
                    // An empty line leaves "" in extraCmd through GetComnandErr, which selects the
                    // default corner.
                    if (extraCmd == "" || extraCmd == STR_ENTER)
                    {
                        lowerLimits[0] = dimLimits[0];
                        lowerLimits[1] = dimLimits[1];
                    }
                    else
                    {
                        // Anything else that ends the prompt without a point leaves the current
                        // limits unchanged.
                        ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        return 0;
                    }
                }
                else
                {
                    //시작점을 VDRAW 인터페이스를 이용하여 보정된 점을 읽어 온다.
                    lowerLimits = DrawArea.GetObjectToPt(lowerPoint);
                }

                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                cmdLine.Text = "";
                label.Text = NORBEVIA.Resource.TC._K("UPPERRIGHTCORNER") + " <" + string.Format("{0:F4}", dimLimits[2]) + "," + string.Format("{0:F4}", dimLimits[3]) + ">";
                object upperPoint = GetPoint();
                cmdLine.Text = "";

                if (upperPoint == null)
                {
                    if (extraCmd == "" || extraCmd == STR_ENTER)
                    {
                        upperLimits[0] = dimLimits[2];
                        upperLimits[1] = dimLimits[3];
                    }
                    else
                    {
                        ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        return 0;
                    }
                }
                else
                {
                    //종료점을 VDRAW 인터페이스를 이용하여 보정된 점을 읽어 온다.
                    upperLimits = DrawArea.GetObjectToPt(upperPoint);
                }

                // Both axes must increase strictly. Lower (0,0) with upper (420,297) is accepted,
                // while upper (0,297) fails on x and both prompts are asked again.
                if (upperLimits[0] > lowerLimits[0] && upperLimits[1] > lowerLimits[1])
                {
                    isLoop = false;
                    limits[0] = lowerLimits[0];
                    limits[1] = lowerLimits[1];
                    limits[2] = upperLimits[0];
                    limits[3] = upperLimits[1];
                }
                else
                {
                    cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("INVALIDLIMITS"));
                }
            }

            // VDRAW에 LIMITS 명령을 보낸다.
            DrawArea.SetLimits(limits);
            
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            ExitCommandString();
            DrawArea.SetDefaultCursor();
            return 0;
        }

        /// <summary>
        /// 한계 영역 초기화에서는 엔터를 입력하거나 종료점을 입력받지 않고 명령이 종료되는 상황을 고려하여 별도로 구현되었다.
        /// </summary>
        /// <param name="cmdStr"></param>
        /// <returns></returns>
        public override string Ask(string cmdStr)
        {
            // Prompt text is set on label directly in Run, so nothing is returned here.
            return "";
        }

        /// <summary>
        /// Osnap input is applied first. At level 1 valid text is reformatted by CommaParsing and
        /// posted. An empty line posts "", so the pending GetPoint returns null and Run falls back
        /// to the default corner.
        /// </summary>
        public override void PosCommandString(string cmdStr)
        {
                        postString = cmdStr;

            if (ApplyOsnap(cmdStr))
            {
                return;
            }
            
            if (this.askLevel == 1)
            {
                string sErr = GetComnandErr(cmdStr);

                if (sErr == STR_OK)
                {
                    // 명령어 파싱 : 입력된 명령문을 시스템이 원하는 형태로 바로 저장
                    string sCom = this.CommaParsing(cmdStr);

                    // 시스템에 명령문을 보냄
                    DrawArea.VirtualVdraw.PostCommandString(sCom);
                }
                else
                {
                    ErrorCommandOut(sErr);
                }
            }	
        }

        /// <summary>
        /// Stores the input before checking it, and Run relies on that value when a prompt returns
        /// no point. At level 1 an empty line passes and other text must match "Position". At other
        /// levels empty input is refused with STR_COMMAND.
        /// </summary>
        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;

            if (DrawArea.ExistOsnapList(cadCmd)) return STR_OK;

            if (this.askLevel == 1)
            {
                // 입력이 없이 엔터를 칠 경우(엔터 또는 스페이스바) : 리턴 " " <--같은 방식
                if (cadCmd == "")
                    return STR_OK;
                else
                {
                    // 정규식을 이용한 오류 체크
                    return CheckRegEx(cadCmd, "Position");
                }
            }
            else
            {
                // 입력이 없이 엔터를 칠 경우(엔터 또는 스페이스바) : 리턴 " " <--같은 방식
                if (cadCmd == STR_ENTER || cadCmd == "" || cadCmd == " ")
                    return STR_COMMAND;
                else
                    return STR_OK;
            }
        }

        /// <summary>
        /// Any value other than "" or STR_ENTER makes the next empty prompt end the command.
        /// </summary>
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
