/*
 * Runs the multiline text command: it asks for a first corner, then keeps asking for the opposite
 * corner. At that prompt the keywords H, J, R, S and W change height, justification, rotation,
 * style or width before the text dialog opens with those settings. Typed input reaches
 * PosCommandString, which checks it through GetComnandErr for the current askLevel, stores typed
 * values and posts them to the drawing engine while TextRunLoop waits in GetPoint, GetCorner,
 * GetLine or GetString. The fields mode, extraCmd and the hwrite, rwrite and wwrite flags link the
 * two paths, and Run reads extraCmd to decide whether to start the loop at all.
 */
using System;
using System.Windows.Forms;
using AxVDrawLib5;
using DrawLib;
using VDrawI5;
using MiviTro;
using MiviTro.Actions;
using NORBEVIA.UIProcess.Base ;
using NORBEVIA.UIProcess.Dialog ;
using DBMS;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// 文字 명령
    /// 
    /// </summary>
    public class MText : CADCommand
    {	
        private MTextDlg dlg;
        /// <summary>
        /// Text height shown in the height prompt and passed to the dialog as H; replaced by a
        /// typed number or by the distance from the first corner to a picked point.
        /// </summary>
        private double height = 1000.0;
        /// <summary>
        /// Justification code, one of the nine two-letter codes accepted at askLevel 4; starts as
        /// TL.
        /// </summary>
        private string just = "TL";
        /// <summary>
        /// Last raw input seen by GetComnandErr; Run and TextRunLoop compare it with CANCEL and
        /// ENTER.
        /// </summary>
        private string extraCmd;
        /// <summary>
        /// Option keyword stored by PosCommandString at askLevel 2; TextRunLoop branches on it
        /// after GetCorner returns and then clears it.
        /// </summary>
        private string mode;		
        private string postString;		
        /// <summary>
        /// First corner of the text box, and also the base point for height, rotation and width
        /// picks.
        /// </summary>
        private Object firPnt;
        private double rot;
        private string style;
        private double width;
        /// <summary>
        /// hwrite, rwrite and wwrite are set by PosCommandString when a height, rotation or width
        /// is entered as text; TextRunLoop then keeps that value instead of measuring the returned
        /// point, and clears the flag.
        /// </summary>
        private bool hwrite = false;
        private bool rwrite = false;
        private bool wwrite = false;        
        private double insertScale;
        /// <summary>
        /// Write-only; the value is handed to the dialog as its bScale in OpenMTextDlg.
        /// </summary>
        public double bScale {
            set{this.insertScale = value; }
        }
        #region ################ constructor ###############
        /// <summary>
        /// MText Class Constructor
        /// </summary>
        /// <param name="DrawA">drawing Engine Object</param>
        public MText(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;
           
        }
        #endregion ################ constructor ###############
        #region ################ method override ###############
         public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
        {
        }
        

        public override void KeyDown(object sender, AxVDrawLib5._DVdrawEvents_KeyDownEvent e)
        {

        }
        public override void MouseMove(object sender, AxVDrawLib5._DVdrawEvents_MouseMoveEvent e)
        {
           
        }

        public override string Ask(string cmdStr)
        {
            // Level 1 is the first-corner prompt; every other level reports the base command
            // string.
            switch (this.askLevel)
            {
                case 1:                    
                    return TC._K("SELECTANANNOTATIONOBJECT");
                default:
                    return base.STR_COMMAND;
            }
        }
        /// <summary>
        /// MText Dlg open
        /// </summary>
        /// <param name="firPnt"></param>
        /// <param name="secPnt"></param>
        private void OpenMTextDlg(Object firPnt, Object secPnt)
        {			
            // A new dialog is built on each call and given the current rotation, style,
            // justification, height, width, both corners and the insert scale before it is shown.
            dlg = new MTextDlg(this.DrawArea);
            dlg.Owner = _UIMgr.MainForm;				
            dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false);
            dlg.isNewDlg = true;
            dlg.R = rot;
            dlg.S = style;
            dlg.J = just;
            dlg.H = height;
            dlg.W = width;
            dlg.blPnt = firPnt;
            dlg.trPnt = secPnt;
            dlg.bScale = this.insertScale;
            dlg.ShowDialog(_UIMgr);
        }

        /// <summary>
        /// Blocks on engine point requests: one first corner, then repeated opposite-corner
        /// requests until a corner, a width entry or a missing point ends the loop. Keywords send
        /// control back to the corner prompt, so several options can be changed before the corner
        /// is given.
        /// </summary>
        private void TextRunLoop(double x, double y)
        {		
            string bufTxt = "";						
            bool loop = true;
            double[] WinPts;
            // Each askLevel set in this method selects the matching branch in GetComnandErr and
            // PosCommandString.
            this.askLevel=1;
            label.Text = TC._K("SPECIFYFIRSTCORNER");
            cmdLine.Text = "";											
            DrawArea.SetPointCursor();						

            firPnt = GetPoint();
            // Without a first corner nothing is asked further and no dialog opens.
            if (firPnt != null) {
                while (loop) {
                    this.askLevel=2;
                    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    label.Text = TC._K("SPECIFYOPPOSITECORNEROR[HEIGHTJUSTIFYROTATIONSTYLEWIDTH]");
                    cmdLine.Text = "";				
                    DrawArea.SetSelectCursor();
                    Object secPnt =	DrawArea.VirtualVdraw.Utility.GetCorner(firPnt);										
                    if (secPnt != null) {						
                        // CANCEL recorded while waiting for the corner ends the command without a
                        // dialog.
                        if (extraCmd == "CANCEL") {						
                            return;
                        }											
                        if (mode == "H") {
                            this.askLevel=3;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            label.Text = TC._K("SPECIFYHEIGHT") + " <" + height + ">:";
                            cmdLine.Text = "";											
                            // A point returned here sets height to its distance from the first
                            // corner, e.g. first corner (0,0) and point (3,4) give height 5.
                            Object heightPt = GetLine(firPnt);
                            if (heightPt != null) {
                                if (hwrite) {
                                    hwrite = false;
                                }else  {
                                    height = DrawArea.VirtualVdraw.Utility.geomDistance(firPnt, heightPt);
                                }
                            }								
                        } else if (mode == "J") { 
                            this.askLevel=4;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            label.Text = TC._K("ENTERJUSTIFICATION[TLTCTRMLMCMRBLBCBR]") + " <" + just + ">:";     
                            cmdLine.Text = "";											
                            // Empty input comes back as the current code, because PosCommandString
                            // posts just in its place.
                            if (DrawArea.VirtualVdraw.Utility.GetString(ref bufTxt)) {									
                                just = bufTxt;
                            }
                        } else if (mode == "R") { 
                            this.askLevel=5;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            label.Text = TC._K("SPECIFYROTATIONANGLE") + " <" + rot + ">:";
                            cmdLine.Text = "";											
                            Object rotPt = GetLine(firPnt);
                            if (rotPt != null) {
                                if (rwrite) {
                                    rwrite = false;
                                }else  {
                                    // Rotation is the angle from the first corner to the returned
                                    // point, unless a number was typed.
                                    rot = DrawArea.VirtualVdraw.Utility.geomAngle(firPnt, rotPt);
                                }

                            }
                        } else if (mode == "S") {
                            this.askLevel=6;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            label.Text = TC._K("ENTERSTYLENAME") + " <" + style + ">:";     
                            cmdLine.Text = "";											
                            // Empty input comes back as the current style, posted by
                            // PosCommandString.
                            if (DrawArea.VirtualVdraw.Utility.GetString(ref bufTxt)) {
                                style = bufTxt;
                            }
                        } else if (mode == "W") {
                            this.askLevel=7;
                            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            label.Text = TC._K("SPECIFYWIDTH");							
                            cmdLine.Text = "";											
                            Object widthPt = GetLine(firPnt);
                            if (widthPt != null) {
                                if (wwrite) {
                                    wwrite = false;
                                }else  {
                                    width = DrawArea.VirtualVdraw.Utility.geomDistance(firPnt, widthPt);
                                }
                                                                    
                            }
                            // The opposite corner is rebuilt by adding width to both coordinates
                            // of the first corner, e.g. (10,20) with width 5 gives (15,25), so the
                            // dialog receives a square box.
                            WinPts = DrawArea.GetObjectToPt(firPnt);
                            secPnt = DrawArea.GetPtToObject(WinPts[0] + width, WinPts[1] + width);
                            OpenMTextDlg(firPnt, secPnt);
                            loop = false;
                        }else {
                            // A corner with no pending keyword opens the dialog for the box
                            // between the two corners.
                            OpenMTextDlg(firPnt, secPnt);							
                            loop = false;
                        }				
                        // Clearing mode makes the next pass wait for a corner again unless another
                        // keyword is entered.
                        mode = "";
                    }else {
                        // No corner returned ends the loop without opening the dialog.
                        loop = false;						
                    }
                }
            }
        }
        /// <summary>
        /// Command line 을 실행한다.
        /// </summary>
        /// <param name="inputMode">입력 모드</param>
        /// <param name="strCmd">실행할 Command String</param>
        /// <param name="x">x좌표</param>
        /// <param name="y">y좌표</param>
        /// <returns></returns>
        public override int Run(int inputMode, string strCmd, double x, double y)
        {		                     
            // Style is reloaded from the document's active text style on each run, so a style
            // chosen in an earlier run does not carry over.
            style = DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle;
            cmdEdit.AppendText("\n" + label.Text + strCmd);			
            strCmd="";
            // extraCmd is null before any input has been checked, so only a recorded CANCEL, ENTER
            // or empty string skips the text loop.
            if (extraCmd == "CANCEL" || extraCmd == "ENTER" || extraCmd == "") {
                cmdEdit.AppendText("\n" + label.Text);
                ExitCommandString();			
                DrawArea.SetDefaultCursor();
                return 0;
            }else {
                TextRunLoop(x, y);					
                ExitCommandString();			
                DrawArea.SetDefaultCursor();
            }
            return 0;
        }

        /// <summary>
        /// Get Command recognition value
        /// </summary>
        /// <param name="cadCmd">cadCmd</param>
        /// <returns></returns>
        public override string GetComnandErr(string cadCmd)
        {
            // The input is recorded for Run and TextRunLoop before any check, and an object snap
            // keyword is accepted at every level.
            extraCmd = cadCmd;
            if (DrawArea.ExistOsnapList(cadCmd)) {
                return "OK";
                
            }
            if (this.askLevel == 1) {
                return CheckRegEx(cadCmd, "Position");
            }
            else if (askLevel == 2) {							
                // At the corner prompt the five option letters are accepted; anything else must
                // parse as a position.
                if (cadCmd == "H" || cadCmd == "J" || cadCmd == "R" || cadCmd == "S"
                    || cadCmd == "W") {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Position");                
            } else if (askLevel == 3) {
                // Empty input is accepted at levels 3, 5, 6 and 7 so Enter keeps the default shown
                // in the prompt.
                if (cadCmd == "") {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Double");                
            }else if (askLevel == 4) {
                // Level 4 accepts the nine justification codes or empty input; any other text
                // returns the error message instead of OK.
                if (cadCmd == "TL" || cadCmd == "TC" || cadCmd == "TR" || cadCmd == "ML" ||
                    cadCmd == "MC" || cadCmd == "MR" || cadCmd == "BL" || cadCmd == "BC" ||
                    cadCmd == "BR" || cadCmd == "") {
                    return "OK";
                }
                return TC._K("POINTOROPTIONKEYWORDREQUIRED");
            }else if (askLevel == 5) {
                if (cadCmd == "") {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Double");                
            }else if (askLevel == 6) {
                if (cadCmd == "") {
                    return "OK";
                }
                // A style name is accepted only if the active document has a text style of that
                // name.
                vdTextstyle sty = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(cadCmd);
                if(sty == null)
                {
	                return TC._K("POINTOROPTIONKEYWORDREQUIRED");
                }
                return "OK";
            }else if (askLevel == 7) {
                if (cadCmd == "") {
                    return "OK";
                }
                return CheckRegEx(cadCmd, "Double");           
            }else {		
                // Outside levels 1 to 7, Enter, empty or a single space return the base command
                // string and anything else is OK.
                if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ") {
                    return base.STR_COMMAND;
                }else {
                    return "OK";
                }
            }			                                                   
        }
		
        public override void PosCommandString(string cmdStr)
        {			
            this.postString = cmdStr;
            // Input taken as an object snap is consumed here and not validated further.
            if (ApplyOsnap(cmdStr)) {
                return ;
            }
            if (this.askLevel == 1) {
                string cmdErr = GetComnandErr(cmdStr);
                if (cmdErr == "OK") {					
                    string cmd = CommaParsing(cmdStr);
                    DrawArea.VirtualVdraw.PostCommandString(cmd);
                }else {
                    ErrorCommandOut(cmdErr);
                }
            }else if (this.askLevel == 2) {
                string cmdErr = GetComnandErr(cmdStr);
                if (cmdErr == "OK") {											
                    // A typed position is also stored in mode, but it matches none of H, J, R, S
                    // or W, so TextRunLoop treats the return as a corner.
                    mode = cmdStr;
                    string cmd = CommaParsing(cmdStr);
                    DrawArea.VirtualVdraw.PostCommandString(cmd);
                }else {
                    ErrorCommandOut(cmdErr);
                }
            }else if (this.askLevel == 3) {
                string cmdErr =	GetComnandErr(cmdStr);
                if (cmdErr == "OK") {
                    // The flag is set even for empty input, so the loop keeps the current height
                    // instead of measuring; a typed number replaces height first.
                    hwrite = true;					
                    if (cmdStr != "") {
                        // Conversion runs only after the Double pattern check in GetComnandErr has
                        // returned OK.
                        height = Convert.ToDouble(cmdStr);
                    }				
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }else {
                    ErrorCommandOut(cmdErr);
                }
            }else if (this.askLevel == 4) {
                string cmdErr = GetComnandErr(cmdStr);
                if (cmdErr == "OK") {										
                    if (cmdStr == "") {
                        cmdStr = just;
                    }
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }else {
                    ErrorCommandOut(cmdErr);
                }
            }else if (this.askLevel == 5) {
                string cmdErr = GetComnandErr(cmdStr);
                if (cmdErr == "OK") {
                    // Same handling as height: the flag keeps the typed or current angle in place
                    // of a measured one.
                    rwrite = true;					
                    if (cmdStr != "") {
                        rot = Convert.ToDouble(cmdStr);
                    }				
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);
                }else {
                    ErrorCommandOut(cmdErr);
                }
            }else if (this.askLevel == 6) {
                string cmdErr =	GetComnandErr(cmdStr);
                if (cmdErr == "OK") {			
                    if (cmdStr == "") {
                        cmdStr = style;
                    }
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);                    
                }else {
                    ErrorCommandOut(cmdErr);
                }
            }else if (this.askLevel == 7) {
                string cmdErr = GetComnandErr(cmdStr);
                if (cmdErr == "OK") {	
                    // Same handling as height; TextRunLoop then builds the square box from this
                    // width.
                    wwrite = true;					
                    if (cmdStr != "") {
                        width = Convert.ToDouble(cmdStr);
                    }
                    DrawArea.VirtualVdraw.PostCommandString(cmdStr);                    
                }else {
                    ErrorCommandOut(cmdErr);
                }                
            }
        }

        public override void Draw()
        {
        }

        public override void ReDraw()
        {
        }
        #endregion ################ method override ###############
    }
}
