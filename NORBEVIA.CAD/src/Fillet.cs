/*
 * Fillets two picked entities with a stored radius through the drawing control's
 * Fillet2ObjectsRadius. Run picks the first entity and then the second, each in a blocking loop,
 * marks each pick with a dot highlight, calls the fillet, and restores normal highlighting whether
 * or not an arc was produced. Typed input reaches PosCommandString, where GetComnandErr applies
 * per-askLevel rules. The R option opens a radius prompt at level 3 and changes the shared radius
 * while Run is still waiting on a pick. extraCmd and isR carry the outcome of that input back to
 * Run's loops.
 */
namespace NORBEVIA.CAD.Entities
{
    using System;
    using System.Windows.Forms;
    using AxVDrawLib5;
    using DrawLib;
    using VDrawI5;

    public class Fillet : CADCommand
    {
        //======================================================================
        // 객체 모서리 가공 명령
        // 작성일 : 2004.08.20
        // 입 력 : FILLET(CFILLET)
        //======================================================================
        vdSelection curSel;
        private string extraCmd;
        private string postString;
        /// <summary>
        /// Static, so the radius is shared by every Fillet instance and kept between commands. It
        /// starts at 100.
        /// </summary>
        static double radius = 100.0;
        /// <summary>
        /// True while the radius distance prompt is active. It is left true after a radius is
        /// entered through the branch that posts and returns early, and Run then ends the command
        /// when the pending first pick returns nothing.
        /// </summary>
        bool isR;
        object Pnt;

        /// <summary>
        /// 클래스 생성자
        /// 객체가 생성될 때 넘겨받은 VCadDrawTool 클래스의 인스턴스를 DrawArea에 넘겨 명령을 수행할 캐드 객체를 친숙하게(?) 해 줌
        /// </summary>
        /// <param name="DrawA"></param>
        public Fillet(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
        }
        /// <summary>
        /// A non-left click at level 2 clears extraCmd. The first-pick loop treats an empty value
        /// as a request to end the command.
        /// </summary>
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            if (e.button == 1)
            {
                // 마우스를 누른 시점의 마우스 포인터 값을 저장
                if (askLevel < 5)
                {
                    lastPosX = e.x;
                    lastPosY = e.y;
                }
            }
            else
            {
                if (askLevel == 2)
                {
                    extraCmd = "";
                }
            }
        }

        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            object firstPick = null;
            object secondPick = null;
            vdFigure firstEntity = null;
            vdFigure secondEntity = null;
            vdArc returnArc = null;

            this.CommandHeadWrite(strCmd.Trim(), "FILLET");
            curSel = DrawArea.GetSelection();
            this.RemoveGripSelSet();

            cmdEdit.AppendText("\n" + NORBEVIA.Resource.TC._K("CURRENTFILLETRADIUS") + " = " + radius); //현재 모서리깍기 반경 값이다:

            bool command = true;
            while (command)
            {
                // A fresh instance has a null extraCmd and passes this check. After a pick returns
                // nothing, an empty or "ENTER" value, such as one left by a bare Enter in
                // GetComnandErr, ends the command.
                if (extraCmd == "CANCEL" || extraCmd == "" || extraCmd == "ENTER")
                {
                    if (firstEntity != null)
                    {
                        firstEntity.HighLight = VdConstHighLight.VdHightLightShowNormal;
                        firstEntity.Invalidate();
                    }

                    ExitCommandString();
                    DrawArea.SetDefaultCursor();
                    return 0;
                }

                // Resetting to level 1 before calling Ask makes each first-pick prompt start from
                // the first-object question.
                askLevel = 1;
                label.Text = Ask("");
                cmdLine.Text = "";
                DrawArea.SetSelectCursor();
                firstEntity = DrawArea.VirtualVdraw.Utility.GetEntity(ref firstPick);
                CheckOsnap(firstPick);
                
                if (firstEntity == null)
                {
                    // A null pick that follows a radius entry ends the command instead of asking
                    // for the first object again.
                    if (isR)
                    {
                        command = false;
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                        ExitCommandString();
                        DrawArea.SetDefaultCursor();
                        return 0;
                    }
                    else
                    {
                        if(extraCmd != "CANCEL")
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    }	
                }	
                else
                {
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    command = false;
                }
            }

            // Marks the first entity so it stays visible while the second is picked.
            firstEntity.HighLight = VdConstHighLight.VdHightLightDot;
            firstEntity.Invalidate();

            command = true;
            // Only "CANCEL" ends this loop early. An empty pick otherwise echoes the prompt and
            // asks for the second object again.
            while (command)
            {
                if (extraCmd == "CANCEL")
                {
                    if (firstEntity != null)
                    {
                        firstEntity.HighLight = VdConstHighLight.VdHightLightShowNormal;
                        firstEntity.Invalidate();
                    }

                    if (secondEntity != null)
                    {
                        secondEntity.HighLight = VdConstHighLight.VdHightLightShowNormal;
                        secondEntity.Invalidate();
                    } 

                    ExitCommandString();
                    DrawArea.SetDefaultCursor();
                    return 0;
                }

                label.Text = Ask("");
                cmdLine.Text = "";
                secondEntity = DrawArea.VirtualVdraw.Utility.GetEntity(ref secondPick);
                CheckOsnap(secondPick);

                if (secondEntity == null)
                {
                   if(extraCmd != "CANCEL")
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                }
                else
                {
                    command = false;
                }
            }

            secondEntity.HighLight = VdConstHighLight.VdHightLightDot;
            secondEntity.Invalidate();

            // The pick points are passed with the entities so MiviTro knows which ends of each
            // object to keep.
            DrawArea.VirtualVdraw.Utility.Fillet2ObjectsRadius(radius, firstEntity, firstPick, secondEntity, secondPick, ref returnArc);

            // A null arc means MiviTro could not fillet the pair; highlights are cleared and
            // the command ends without another try.
            if (returnArc == null)
            {
                DrawArea.SelectionHighLightSetting(curSel, false);

                if (firstEntity != null)
                    firstEntity.HighLight = VdConstHighLight.VdHightLightShowNormal;

                if (secondEntity != null)
                    secondEntity.HighLight = VdConstHighLight.VdHightLightShowNormal;

                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

                ExitCommandString();
                DrawArea.SetDefaultCursor();
                return 0;
            }

            // On success the arc and both source entities are redrawn with normal highlighting.
            returnArc.HighLight = VdConstHighLight.VdHightLightShowNormal;
            returnArc.Invalidate();
            firstEntity.HighLight = VdConstHighLight.VdHightLightShowNormal;
            secondEntity.HighLight = VdConstHighLight.VdHightLightShowNormal;
            firstEntity.Invalidate();
            secondEntity.Invalidate();

            // Redraws the selection that existed when the command started.
            if (curSel != null)
            {
                curSel.Invalidate();
            }

            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            ExitCommandString();

            DrawArea.SetDefaultCursor();
            return 0;
        }

        /// <summary>
        /// Level 3 shows the current radius as the default, for example "&lt;100&gt;:". Building
        /// the level 1 prompt also calls askLevelUp.
        /// </summary>
        public override string Ask(string cmdStr)
        {
            switch (this.askLevel)
            {		//객체 모서리깍기를 처음 객체를 선정하시오
                case 1:
                    askLevelUp();
                    return NORBEVIA.Resource.TC._K("SELECTFIRSTOBJECTRADIUSR");
                case 2:
                    return NORBEVIA.Resource.TC._K("SELECTSECONDOBJECT");//두번째 객체를 선정하시오
                case 3:
                    return NORBEVIA.Resource.TC._K("ENTERFILLETRADIUS") + " <" + radius + ">:";//모서리깍기 반지름 입력: 
                default:
                    return NORBEVIA.Resource.TC._K("COMMAND");
            }
        }

        /// <summary>
        /// Osnap input is handled first and stops here. Level 1 accepts only an empty line, moves
        /// to level 2 and posts it. At level 2, R opens the radius prompt and anything else is
        /// posted as the pick answer. At level 3, a typed number replaces the radius and an empty
        /// string is posted to finish the prompt.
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
                    askLevel = 2;
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                {
                    ErrorCommandOut(sErr);
                }
            }
            else if (this.askLevel == 2)
            {
                string sErr = GetComnandErr(cmdStr);

                if (sErr == STR_OK)
                {
                    if (cmdStr == "R")
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        askLevel = 3;

                        label.Text = Ask("");
                        cmdLine.Text = "";
                        cmdLine.Focus();

                        isR = true;
                        DrawArea.SetPointCursor();
                        // Blocks for a distance, typed or measured. isR is true only while this
                        // call waits.
                        object dist = DrawArea.VirtualVdraw.Utility.GetDist(Pnt);
                        isR = false;

                        if (Pnt == null)
                        {
                            // A zero distance keeps the previous radius: with radius 100,
                            // answering 25 sets 25, while answering 0 leaves 100.
                            if (Convert.ToDouble(dist) != 0)
                            {
                                radius = Convert.ToDouble(dist);
                            }

                            DrawArea.VirtualVdraw.PostCommandString("");
                            isR = true;
                            return;
                        }

                        radius = Convert.ToDouble(dist);
                        DrawArea.VirtualVdraw.PostCommandString("");
                    }
                    else
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                }
                else
                {
                    ErrorCommandOut(sErr);
                }
            }
            else if (this.askLevel == 3)
            {
                string sErr = GetComnandErr(cmdStr);
                
                if (sErr == STR_OK)
                {
                    //명령어 파싱 : 입력된 명령완을 시스템이 원하는 형태로 바로 저장
                    if (cmdStr != "")
                    {
                        // GetComnandErr has already required a non-negative Double at this level,
                        // so 0 is accepted here even though the distance path above ignores it.
                        radius = Convert.ToDouble(cmdStr);
                    }

                    DrawArea.VirtualVdraw.PostCommandString("");
                }
                else
                {
                    ErrorCommandOut(sErr);
                }
            }
        }

        /// <summary>
        /// Stores the raw input first. Osnap keywords always pass. Level 1 accepts only an empty
        /// line, and level 2 accepts an empty line or R. Level 3 accepts an empty line or a
        /// "Double" match that is not below zero, so -5 returns the VALUEMUSTBEPOSITIVE message.
        /// Other levels reject empty input with the COMMAND message.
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
                    return NORBEVIA.Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED");//점 또는 옵션 키워드가요구됩니다."
            }

            if (this.askLevel == 2)
            {
                if (cadCmd == "" ||cadCmd == "R")
                    return STR_OK;
                else
                    return NORBEVIA.Resource.TC._K("POINTOROPTIONKEYWORDREQUIRED");//"점 또는 옵션 키워드가요구됩니다."
            }

            if (this.askLevel == 3)
            {
                // 입력이 없이 엔터를 칠 경우(엔터 또는 스페이스바) : 리턴 " " <--같은 방식
                if (cadCmd == "")
                    return STR_OK;
                else
                {
                    // 정규식을 이용한 오류 체크
                    string sRegex = "Double";
                    if (CheckRegEx(cadCmd, sRegex) == STR_OK)
                    {
                        if (Convert.ToDouble(cadCmd) < 0)
                        {
                            return NORBEVIA.Resource.TC._K("VALUEMUSTBEPOSITIVE");//"값은 양수이어야합니다."
                        }
                        else
                        {
                            return STR_OK;
                        }
                    }
                    else
                        return CheckRegEx(cadCmd, sRegex);
                }
            }

            if (cadCmd == STR_ENTER || cadCmd == "" || cadCmd == " ")
                return NORBEVIA.Resource.TC._K("COMMAND");//명령
            else
                return "OK";

        }

        /// <summary>
        /// The base handling runs first, then the value is kept for Run's "CANCEL" checks.
        /// </summary>
        public override void CancelCmd(string cadCmd)
        {
            base.CancelCmd(cadCmd);
            extraCmd = cadCmd;
        }
        
        public int ExtraRun()
        {
            return 0;
        }
    }
}
