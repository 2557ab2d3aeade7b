/*
 * Draws a closed rectangle polyline from two corners, optionally with filleted or chamfered
 * corners and a pen width, driven by the command line and the mouse. Run calls RunRectangle, which
 * repeats RectangLoop. Each pass asks for the first corner or an option letter. An option (F, W or
 * C) reads its values into static fields that persist across runs, and the pass starts over; a
 * corner ends the loop once the second corner is taken and Draw adds the entity. Ask advances
 * askLevel as it prompts, and PosCommandString and GetComnandErr use that level to validate and
 * post typed input, while CommandActionDraw previews the outline once isDraw is set.
 */
using System;
using System.Text;
using System.Windows.Forms;

using PE = MiviTro.Professional.vdFigures;
using VDrawI5;
using AxVDrawLib5;
using DrawLib;
using NORBEVIA.Resource;
using DBMS;
using NORBEVIA.Display;

namespace NORBEVIA.CAD.Entities
{
    public class Rectang : CADCommand
    {
        /// <summary>
        /// Last command text, stored by GetComnandErr and CancelCmd; CANCEL ends the loop.
        /// </summary>
        string extraCmd;
        /// <summary>
        /// Holds nothing, an option letter F, W or C posted at level 2, or the first corner as
        /// "x,y" text built in RectangLoop.
        /// </summary>
        string drawOpt = "";
        /// <summary>
        /// True until a mouse click at level 3 clears it; while it is true the second corner comes
        /// from the typed secondKeyConner instead of the picked point.
        /// </summary>
        Boolean isKeyboard = true;
        /// <summary>
        /// The last option chosen; it stays set after its values are entered, so GetComnandErr and
        /// GetRectangleAL still see it when the corners are taken.
        /// </summary>
        string CorF;



        object firstConnerPnt = null;
        object secondConnerPnt = null;
        object secondKeyConner = null;
        object InsertionPnt;
        /// <summary>
        /// Turns on the rubber-band preview in CommandActionDraw once the first corner is known.
        /// </summary>
        bool isDraw;

        int inputOpt = 1;
        /// <summary>
        /// These are static, so the radius, chamfer distances and width are shared by all instances
        /// and become the defaults shown in later prompts; an empty entry keeps them.
        /// </summary>
        static double filletRadius = 0;
        static double chamfer1 = 0;
        static double chamfer2 = 0;
        static double PenWidth = 0;

        _DVdrawEvents_CommandActionDrawEvent drawEventObj;
        vdPolyline RectangleObj;  // 기존 2d Polyline Create 부분

        /// <summary>
        /// Last vertex list built by GetRectangleAL or by the preview.
        /// </summary>
        vdxyzlist rectangAL = null;

        /// <summary>
        /// Signed size from the first corner to the cursor, set only by the plain vertex list.
        /// </summary>
        double recWidth;
        double recHeigth;
        

        public Rectang(VCadDrawTool DrawA)
        {
            this.DrawArea = DrawA;
        }
        
        public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            // A click at level 2 is left to the pending point request; a click at level 3 marks
            // the second corner as picked by mouse.
            if (this.askLevel == 2)
                return;

            if (this.askLevel == 3)
            {
                isKeyboard = false;
            }
        }

        public override string Ask(string cmdStr)
        {
            // Asking changes state: levels 1 and 2 advance askLevel, so each RectangLoop prompt
            // moves the level on, and the level then tells PosCommandString which input is
            // expected.
            switch (this.askLevel)
            {
                case 1:
                    this.askLevelUp();
                    
                    return TC._K("CHAMFERFILLETWIDTHFIRSTCORNER");
                case 2:
                    this.askLevelUp();

                    // When an option is pending at level 2, its value is asked for with the
                    // current default in angle brackets; otherwise the other corner is asked for.
                    if (drawOpt == "F")
                        return TC._K("FILLETRADIUSFORRECTANGLES") + " <" + filletRadius + ">:";
                    else if (drawOpt == "W")
                        return TC._K("WIDTHFORRECTANGLES") + " <" + PenWidth + ">:";
                    else if (drawOpt == "C")
                        return TC._K("") + " <" + chamfer1 + ">:";
                    return TC._K("OTHERCORNER");
                case 3:
                    // Level 3 does not advance; after C it gives the second chamfer distance
                    // prompt.
                    if( drawOpt == "C")
                        return TC._K("SECONDCHAMFERDISTANCEFORRECTANGLES") + " <" + chamfer2 + ">:";
                    return "";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Run's return value, always 0.
        /// </summary>
        public int ExtraRun()
        {            
            return 0;
        }


        /// <summary>
        /// Returns true only after an option's values were read, so RunRectangle runs another pass;
        /// it returns false when the rectangle is drawn, when no second corner comes, or when the
        /// command is cancelled or ended with Enter.
        /// </summary>
        public Boolean RectangLoop(string strCmd, double x, double y)
        {           
            CADCommand.cmdLine.Text = "";
            CADCommand.label.Text = Ask("");
            strCmd = "";

            string buffer = "";
            string buffer2 = "";
            string buffer3 = "";
            double[] InserctionPntInfo = null;



            // A null point means typed input ended the request: an option letter stored in
            // drawOpt, a Cancel, or an Enter.
            object pnt = GetCheckedPoint();

            if (pnt != null)
            {
                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text);
                InserctionPntInfo = DrawArea.GetObjectToPt(pnt);
            }
            else if (extraCmd == "CANCEL" || drawOpt == "")
            {
                // Cancel, or Enter (a right click) with neither a corner nor an option, ends
                // the command.
                ExitCommandString();
                return false;
            }
            // A picked first corner is stored in drawOpt as "x,y" text, so the split below tells a
            // corner (two parts) from an option letter (one part).
            if (drawOpt == "")
            {
                drawOpt = System.Convert.ToString(InserctionPntInfo[0]) + "," + System.Convert.ToString(InserctionPntInfo[1]);
            }

            string cmd = drawOpt;
            char[] delimChars = { ',' };
            string[] cmdArr = cmd.Split(delimChars);
            if (cmdArr.Length > 1)
            {
                CADCommand.label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();
                // The second Ask has moved the level to 3 with the other-corner prompt; isDraw
                // then turns on the preview while the second point is awaited.
                firstConnerPnt = DrawArea.GetPtToObject(System.Convert.ToDouble(cmdArr[0]), System.Convert.ToDouble(cmdArr[1]));
                InsertionPnt = firstConnerPnt;

                isDraw = true;
                secondConnerPnt = GetCheckedPoint();

                // A typed second corner replaces whatever GetCheckedPoint returned; a click at
                // level 3 cleared isKeyboard, so the picked point is kept.
                if (isKeyboard == true)
                {
                    secondConnerPnt = secondKeyConner;
                }

                // A missing second corner ends the command without drawing.
                if (secondConnerPnt == null)
                    return false;

                CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text);
                if (isKeyboard == true)
                {
                    Draw();
                }
                else
                {
                    Draw();
                }
                // Only one rectangle is drawn per run.
                return false;
            }
            CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + drawOpt);
            // For C, the first Ask moves to level 3 with the first chamfer prompt and the second
            // Ask, still at level 3, asks for the second; the second is asked only if the first
            // entry was taken.
            if (drawOpt == "C")
            {
                CorF = "C";
                CADCommand.label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();

                if (DrawArea.VirtualVdraw.Utility.GetString(ref buffer2))
                {
                    // An empty entry keeps the previous value, e.g. Enter at "<2>:" leaves
                    // chamfer1 at 2.
                    if (buffer2 != "")
                        chamfer1 = System.Convert.ToDouble(buffer2);
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + chamfer1);

                    CADCommand.label.Text = Ask("");
                    strCmd = "";
                    CADCommand.cmdLine.Text = "";
                    CADCommand.cmdLine.Focus();
                    
                    if (DrawArea.VirtualVdraw.Utility.GetString(ref buffer3))
                    {
                        if (buffer3 != "")
                            chamfer2 = System.Convert.ToDouble(buffer3);
                        CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + chamfer2);
                    }
                }
            }
            else if (drawOpt == "F")
            {
                CorF = "F";
                CADCommand.label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();
                if (DrawArea.VirtualVdraw.Utility.GetString(ref buffer))
                {
                    if (buffer != "")
                        filletRadius = System.Convert.ToDouble(buffer);
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + filletRadius);
                }
            }
            else if (drawOpt == "W")
            {
                CorF = "W";
                CADCommand.label.Text = Ask("");
                strCmd = "";
                CADCommand.cmdLine.Text = "";
                CADCommand.cmdLine.Focus();
                if (DrawArea.VirtualVdraw.Utility.GetString(ref buffer))
                {
                    if (buffer != "")
                        PenWidth = System.Convert.ToDouble(buffer);
                    CADCommand.cmdEdit.AppendText("\n" + CADCommand.label.Text + PenWidth);
                }
            }
            // Clearing the option lets the next pass ask for the first corner again with the new
            // values in place.
            drawOpt = "";
            return true;
        }



        private void RunRectangle(string strCmd, double x, double y)
        {
            // SetdefaultLevel runs before every pass so that the prompts start again, and CANCEL
            // is checked before each pass.
            for (Boolean looping = true; looping; looping = this.RectangLoop(strCmd, x, y))
            {
                this.SetdefaultLevel();
                if (extraCmd == "CANCEL")
                {
                    this.ExitCommandString();
                    return;
                }
            }
        }
        
        public override int Run(int inputMode, string strCmd, double x, double y)
        {
            CommandHeadWrite(strCmd.Trim(), "RECTANGLE");
            RemoveGripSelSet();
            this.DrawArea.SetPointCursor();
            
            // Only input mode 1 draws, and CommandActionDraw previews only in that mode; any other
            // mode ends the command at once.
            inputOpt = inputMode;            

            switch (inputMode)
            {
                case 1:
                    this.RunRectangle(strCmd, x, y);
                    break;                
            }

            this.ExitCommandString();
            this.DrawArea.SetDefaultCursor();
            return ExtraRun();            
        }

        public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
        {
            string str = e.promptText;

            // Blank prompts from the control are dropped, so they don't overwrite the label.
            if (str != " " && str != string.Empty)
                CadPrompt(str, e);
        }

        /// <summary>
        /// Virtualvdraw JobPrompt Event의 문구를 명령 라벨에 표시
        /// </summary>
        /// <param name="text">입력 문구</param>
        /// <param name="e">Virtualvdraw JobPrompt Event</param>
        public void CadPrompt(string text, _DVdrawEvents_JobPromptEvent e)
        {
            
                // Shows the control's prompt on the label and clears the typed text.
                CADCommand.label.Text = text;
                CADCommand.cmdLine.Text = "";

        }




        public override void CancelCmd(string cadCmd)
        {
            // Only records the text; RunRectangle and RectangLoop end the command when it is
            // CANCEL.
            this.extraCmd = cadCmd;
        }

        public override string GetComnandErr(string cadCmd)
        {
            extraCmd = cadCmd;

            
            // An object snap keyword is accepted at any level.
            if (DrawArea.ExistOsnapList(cadCmd) == true)
                return "OK";

            if (this.askLevel == 2)
            {
                // At level 2 an option letter or a position is valid.
                if (cadCmd == "F" || cadCmd == "W" || cadCmd == "C")
                    return "OK";
            
                return CADCommand.CheckRegEx(cadCmd, "Position");
            }
            else if (this.askLevel == 3 || this.askLevel == 4)
            {
                string strPatten;
                if (CorF == "C" || CorF == "F" || CorF == "W")
                {
                    if (cadCmd == "")
                        return "OK";
                    // Once the option's values are in (drawOpt holds the first corner) the other
                    // corner is asked for, a point.
                    strPatten = drawOpt == CorF ? "Double" : "Position";
                    return CADCommand.CheckRegEx(cadCmd, strPatten);                    
                }
                else
                {
                    strPatten = "Position";
                    return CADCommand.CheckRegEx(cadCmd, strPatten);
                }
            }
            else
            {
                // At other levels an empty entry returns the STR_COMMAND text as an error, and
                // everything else passes.
                if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
                {
                    return STR_COMMAND;
                }
            }
            return "OK";
        }

        public override void PosCommandString(string cmdStr)
        {
            string cmd = string.Empty;

            // When ApplyOsnap takes the entry, nothing else is posted.
            if (this.ApplyOsnap(cmdStr)) return;


     

            // Level 2: 두번째 코너 또는 옵션(F,W,C) 입력
            if (this.askLevel == 2)
            {
                string strErr = GetComnandErr(cmdStr);
                if (strErr == "OK")
                {        
                    // An option letter is kept in drawOpt and cmd stays empty, so an empty string
                    // is posted; RectangLoop then gets no point and reads the option from drawOpt.
                    if (cmdStr == "F" || cmdStr == "W" || cmdStr == "C")
                    {
                        drawOpt = cmdStr; // Option을 String에 저장               
                    }
                    else
                    {
                        // A position is passed through CommaParsing before it is posted.
                        cmd = CommaParsing(cmdStr);
                    }
                    
                    DrawArea.VirtualVdraw.PostCommandString(cmd);
                }                    
                else
                    ErrorCommandOut(strErr);
            }
            //Level 3: 두번째 코너 수치 입력 or F,C,W에 대한 수치 입력
            else if (this.askLevel == 3)
            {
                string strErr = GetComnandErr(cmdStr);
                if (strErr == "OK") 
                {
                    // While an option value is being entered (drawOpt equals CorF), or on an empty
                    // entry, the raw text is posted; otherwise the entry is a typed second corner,
                    // stored in secondKeyConner and flagged with isKeyboard for RectangLoop.
                    if (drawOpt == CorF || cmdStr == "")
                    {
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                       
                    }
                    else
                    {
                        isKeyboard = true;
                        string strXY = CommaParsing(cmdStr);
                        secondKeyConner = GetPtObject(strXY);
                        DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                    }
                    
                }
                else
                    ErrorCommandOut(strErr);
            }
            //Level4: Chamfer distance 1, 2 입력중
            else if (this.askLevel == 4)
            {                
                string strErr = GetComnandErr(cmdStr);
                if (strErr == "OK")
                {
                    // Level 4 input is checked with the level 3 rules in GetComnandErr and posted
                    // as typed.
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }
                else
                    ErrorCommandOut(strErr);                    
            }            
            else
            {
                DrawArea.VirtualVdraw.PostCommandString(cmdStr);
            }
            
        }

 



        public override void Draw()
        {

            // The vertex list comes from the stored corners; the polyline is then closed and given
            // the static pen width.
            vdxyzlist bulgeRectangAL = GetRectangleAL();
            RectangleObj = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPolyLine(bulgeRectangAL.Value);
            RectangleObj.flag = VdConstPlineFlag.PlFlagCLOSE;
            RectangleObj.PenWidth = PenWidth;

            // Only the filleted outline (9 vertices) has corner arcs; with a radius too large for
            // the rectangle GetRectangleAL gives the plain 5-vertex outline.
            if (filletRadius > 0 && bulgeRectangAL.Count == 9)
            {
                // Bulges go on the segments that start at vertices 1, 3, 5 and 7, which are the
                // corner arcs of the filleted list; tan(π/8) ≈ 0.414 is the bulge of a quarter
                // circle, since bulge = tan(θ/4) with θ = π/2.
                double angle = DrawArea.VirtualVdraw.Utility.geomAngle(firstConnerPnt, secondConnerPnt);

                // The sign follows the winding of the vertex list. Towards the upper right (angle
                // between 0 and π/2) or the lower left, the outline runs counterclockwise and the
                // arcs bulge positively; towards the upper left or lower right it runs clockwise
                // and they are negative.
                if ((angle > 0 && angle < (Math.PI / 2)) || (angle > Math.PI && angle < (3 * Math.PI / 2)))
                {
                    RectangleObj.SetBulge(1, Math.Tan(Math.PI / 8));
                    RectangleObj.SetBulge(3, Math.Tan(Math.PI / 8));
                    RectangleObj.SetBulge(5, Math.Tan(Math.PI / 8));
                    RectangleObj.SetBulge(7, Math.Tan(Math.PI / 8));
                }
                else
                {
                    RectangleObj.SetBulge(1, -Math.Tan(Math.PI / 8));
                    RectangleObj.SetBulge(3, -Math.Tan(Math.PI / 8));
                    RectangleObj.SetBulge(5, -Math.Tan(Math.PI / 8));
                    RectangleObj.SetBulge(7, -Math.Tan(Math.PI / 8));
                }
            }


            RectangleObj.LineWeight = DrawArea.ActiveLineWeight;
            RectangleObj.Update();
            DrawArea.VirtualVdraw.DrawEntity(RectangleObj, (short)VdUpdateFlag.vdRedraw);
        }
       
       public vdxyzlist GetRectangleAL()
        {
            // Builds a CommandActionDraw event from the two stored corners, so the overloads used
            // for the preview also give the final outline.
            double[] firstConner = DrawArea.ObjectToPt(firstConnerPnt);    
            double[] secondConner = DrawArea.ObjectToPt(secondConnerPnt);  

            vdxyz vFirstConner = (vdxyz)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZ);
            vFirstConner.Value = firstConnerPnt;

            vdxyz vSecondConner = (vdxyz)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZ);
            vSecondConner.Value = secondConnerPnt;
            
            _DVdrawEvents_CommandActionDrawEvent CADE = 
                new _DVdrawEvents_CommandActionDrawEvent(DrawArea.VirtualVdraw.Render, VdConstCmdActions.CMDGETPOINT, vFirstConner, vSecondConner, 0);
            
            if (filletRadius > 0)
            {
                // A fillet needs 2r along each side. E.g. a 10 by 4 rectangle with r = 3 fails
                // because 6 > 4, and gets the plain 5-vertex list. The fillet is checked first, so
                // a nonzero radius wins over the chamfer settings.
                if ((2 * filletRadius > Math.Abs(secondConner[0] - firstConner[0])) || 2 * filletRadius > Math.Abs(secondConner[1] - firstConner[1]))
                {
                    rectangAL = GetVertexList(CADE);
                }
                else
                {                                        
                    rectangAL = GetVertexList(CADE, filletRadius);
                }
            }
            else if (CorF == "C")
            {
                // Each side loses both chamfer distances; e.g. c1 = 2 and c2 = 3 on a side of 4
                // give 5 > 4, so the plain outline is used.
                if ((chamfer1 + chamfer2) > Math.Abs(secondConner[0] - firstConner[0]) || ((chamfer1 + chamfer2) > Math.Abs(secondConner[1] - firstConner[1])))
                {
                    rectangAL = GetVertexList(CADE);
                }
                else
                {
                    rectangAL = GetVertexList(CADE, chamfer1, chamfer2);
                }
            }
  
            else
            {                
                rectangAL = GetVertexList(CADE);
            }


            return rectangAL;
        }

       public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
        {
            // The preview runs only after the first corner is set and in input mode 1; it uses the
            // cursor as the opposite corner, with the same fit checks as GetRectangleAL.
            if (!isDraw)
                return;
            if (inputOpt == 1)
            {
                drawEventObj = e;
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, PenWidth); 

                double[] tempFirstCorner = DrawArea.ObjectToPt(firstConnerPnt);
                if (filletRadius > 0)
                {
                    if ((2 * filletRadius > Math.Abs(e.currentPoint.x - tempFirstCorner[0])) || 2 * filletRadius > Math.Abs(e.currentPoint.y - tempFirstCorner[1]))
                    {
                        rectangAL = GetVertexList(e);
                    }
                    else
                    {
                        rectangAL = GetVertexList(e, filletRadius);
                    }
                }
                else if (CorF == "C")
                {
                    if ((chamfer1 + chamfer2) > Math.Abs(e.currentPoint.x - tempFirstCorner[0]) || ((chamfer1 + chamfer2) > Math.Abs(e.currentPoint.y - tempFirstCorner[1])))
                    {
                        rectangAL = GetVertexList(e);
                    }
                    else
                    {
                        rectangAL = GetVertexList(e, chamfer1, chamfer2);
                    }
                }
                else
                { 
                    rectangAL = GetVertexList(e);
                }

                e.render.Drawpolyline(rectangAL, 0);
                
            }
        }

        public vdxyzlist GetVertexList(_DVdrawEvents_CommandActionDrawEvent e)
        {
            // Five vertices: the four corners in order, starting at the first corner and moving
            // along x, then the first corner again to close the outline.
            vdxyzlist tRectangAL = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
            double[] tempFirstCorner = DrawArea.ObjectToPt(firstConnerPnt);

            tRectangAL.Add(tempFirstCorner[0], tempFirstCorner[1], 0);
            tRectangAL.Add(e.currentPoint.x, tempFirstCorner[1], 0);
            tRectangAL.Add(e.currentPoint.x, e.currentPoint.y, 0);
            tRectangAL.Add(tempFirstCorner[0], e.currentPoint.y, 0);
            tRectangAL.Add(tempFirstCorner[0], tempFirstCorner[1], 0);

            // Width and height are signed, e.g. negative when the cursor is left of or below the
            // first corner.
            recWidth = e.currentPoint.x - tempFirstCorner[0];
            recHeigth = e.currentPoint.y - tempFirstCorner[1];

            return tRectangAL;
        }

        /// <summary>
        /// Nine vertices: each corner is replaced by two points r away from it along its two edges,
        /// and the ninth repeats the first; getSign points each offset towards the inside of its
        /// edge. E.g. first corner (0,0), cursor (10,5) and r = 2 give (2,0), (8,0), (10,2),
        /// (10,3), (8,5), (2,5), (0,3), (0,2), (2,0).
        /// </summary>
        public vdxyzlist GetVertexList(_DVdrawEvents_CommandActionDrawEvent e, double r)
        {
            vdxyzlist tRectangAL = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
            double[] tempFirstCorner = DrawArea.ObjectToPt(firstConnerPnt);

            int Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 1);

            tRectangAL.Add(Sign * r + tempFirstCorner[0], tempFirstCorner[1], 0);

            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 0);
            tRectangAL.Add(Sign * r + e.currentPoint.x, tempFirstCorner[1], 0);

            int Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 1);
            tRectangAL.Add(e.currentPoint.x, Sign2 * r + tempFirstCorner[1], 0);

            Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 0);
            tRectangAL.Add(e.currentPoint.x, Sign2 * r + e.currentPoint.y, 0);

            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 0);

            tRectangAL.Add(Sign * r + e.currentPoint.x, e.currentPoint.y, 0);

            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 1);
            tRectangAL.Add(Sign * r + tempFirstCorner[0], e.currentPoint.y, 0);

            Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 0);
            tRectangAL.Add(tempFirstCorner[0], Sign2 * r + e.currentPoint.y, 0);

            Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 1);

            tRectangAL.Add(tempFirstCorner[0], Sign2 * r + tempFirstCorner[1], 0);
            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 1);

            tRectangAL.Add(Sign * r + tempFirstCorner[0], tempFirstCorner[1], 0);

            return tRectangAL;
        }

        /// <summary>
        /// Same walk as the fillet list but with unequal cuts: at each corner the arriving edge is
        /// cut by c1 and the leaving edge by c2. E.g. (0,0) to (10,5) with c1 = 1 and c2 = 2 gives
        /// (2,0), (9,0), (10,2), (10,4), (8,5), (1,5), (0,3), (0,1), (2,0).
        /// </summary>
        public vdxyzlist GetVertexList(_DVdrawEvents_CommandActionDrawEvent e, double c1, double c2)
        {
            vdxyzlist tRectangAL = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
            double[] tempFirstCorner = DrawArea.ObjectToPt(firstConnerPnt);

            int Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 1);

            tRectangAL.Add(Sign * c2 + tempFirstCorner[0], tempFirstCorner[1], 0);

            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 0);
            tRectangAL.Add(Sign * c1 + e.currentPoint.x, tempFirstCorner[1], 0);

            int Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 1);
            tRectangAL.Add(e.currentPoint.x, Sign2 * c2 + tempFirstCorner[1], 0);

            Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 0);
            tRectangAL.Add(e.currentPoint.x, Sign2 * c1 + e.currentPoint.y, 0);

            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 0);

            tRectangAL.Add(Sign * c2 + e.currentPoint.x, e.currentPoint.y, 0);

            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 1);
            tRectangAL.Add(Sign * c1 + tempFirstCorner[0], e.currentPoint.y, 0);

            Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 0);
            tRectangAL.Add(tempFirstCorner[0], Sign2 * c2 + e.currentPoint.y, 0);

            Sign2 = getSign(tempFirstCorner[1], e.currentPoint.y, 1);

            tRectangAL.Add(tempFirstCorner[0], Sign2 * c1 + tempFirstCorner[1], 0);
            Sign = getSign(tempFirstCorner[0], e.currentPoint.x, 1);

            tRectangAL.Add(Sign * c2 + tempFirstCorner[0], tempFirstCorner[1], 0);

            return tRectangAL;
        }

        /// <summary>
        /// Mode 1 gives the direction from x1 towards x2, and any other mode the opposite:
        /// getSign(0, 10, 1) = 1 and getSign(0, 10, 0) = -1. Equal values count as x1 &lt;= x2, so
        /// mode 1 gives 1.
        /// </summary>
        public int getSign(double x1, double x2, int mode)
        {
            int resultSign = 1;
            if (x1 <= x2)
            {
                resultSign = -1;
            }
            else
            {
                resultSign = 1;
            }

            if (mode == 1)
            {
                return (-1) * resultSign;
            }
            else
            {
                return resultSign;
            }
        }

    }
}
