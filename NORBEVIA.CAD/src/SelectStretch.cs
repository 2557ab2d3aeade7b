/*
 * Collects entities into a selection for another command, driving the prompt loop in
 * GetSelectionEntities. A pick adds or removes the entity under the cursor or starts a window from
 * that point, and typed keywords switch to window, crossing, all, previous, last, add or remove.
 * Typed text arrives through PosCommandString, which checks it with GetCommandErr according to
 * askLev, stores keywords in sMode and posts to the engine while the loop waits in GetPoint. The
 * host pushes state in from outside: SetUIManager binds the command-line controls the loops write
 * to, and CancelCmd, SetMouseClick and SetJobKeyDown set the exCmd, right-click and shift values
 * the loops read; CommandActionDraw draws the rubber-band rectangle while isSelecting is true.
 */
using System;
using System.Windows.Forms;
using AxVDrawLib5;
using DrawLib;
using VDrawI5;
using MiviTro;
using MiviTro.Actions;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// SelectStretch에 대한 요약 설명입니다.
	/// </summary>
	public class SelectStretch : ISelectBehavior
	{
        VCadDrawTool DrawArea;
        private IUIManager _UIMgr;
        private TextBoxBase cmdLine;
        private RichTextBox cmdEdit;
        private Label label;        
       
        private string STR_FIRSTCORNER;
        private string STR_OTHERCORNER;
        /// <summary>
        /// True while the select loop waits for objects; PosCommandString ignores input otherwise
        /// and GetCommandErr returns an empty string.
        /// </summary>
        private bool isCurSel = false;
        /// <summary>
        /// True while a second window corner is awaited; gates the rectangle in CommandActionDraw
        /// and is reported by GetIsSelecting.
        /// </summary>
        private bool isSelecting = false;
        /// <summary>
        /// Right-click flag from SetMouseClick; a null point with this flag set makes the corner
        /// request repeat.
        /// </summary>
        private bool ismouseRight = false;
        /// <summary>
        /// Shift state from SetJobKeyDown; while true, a pick or window removes from the selection
        /// instead of adding.
        /// </summary>
        private bool JobKeyShift = false;
        /// <summary>
        /// win1 and win2 hold the last window corners, handed out by GetSelectWin.
        /// </summary>
        private Object win1;
        private Object win2;
        /// <summary>
        /// Fixed corner of the window being drawn; CommandActionDraw measures the rectangle from
        /// it.
        /// </summary>
        private Object firstSelPnt;
        /// <summary>
        /// Keyword stored by PosCommandString at askLev 1 and acted on and cleared by
        /// GetSelectionEntities; W or C also choose the selection type in SelectWindow and the pen
        /// in CommandActionDraw.
        /// </summary>
        private string sMode="";
        /// <summary>
        /// 1 while asking for objects or keywords, 2 while asking for a window corner; selects the
        /// check in GetCommandErr.
        /// </summary>
        private int askLev;
        /// <summary>
        /// Value from CancelCmd; the loops compare it with CANCEL and ENTER whenever a point
        /// request returns null.
        /// </summary>
        private string exCmd="";
		
        #region ################# member variable ##############
        #endregion ############## member variable ###################
        #region ############### constructor ########################
        public SelectStretch(VCadDrawTool DrawA)
        {
            DrawArea = DrawA;  
            STR_FIRSTCORNER = TC._K("FIRSTCORNER");
            STR_OTHERCORNER = TC._K("OTHERCORNER");
        }
        #endregion
        #region ############### method ###############
        public void SetSourceObj(vdFigure source )
        {
        }

        public void GetSelectWin(ref Object window1, ref Object window2)
        {
            window1 = this.win1;
            window2 = this.win2;
        }

        public void SetUIManager(IUIManager _UIManager)
        {
            _UIMgr = _UIManager;
            // Must run before GetSelectionEntities, which writes prompts and echoes to these three
            // controls.
            cmdLine = _UIMgr.PanelMgr.GetCadCommandLine();
            cmdEdit = _UIMgr.PanelMgr.GetlstCommandEdit();
            label = _UIMgr.PanelMgr.GetCadCmdLabel();; 
        }
        public void SetMouseClick(bool mouseClick)
        {
            this.ismouseRight = mouseClick;
        }
        public void SetJobKeyDown(bool jobKeyShift)
        {
            this.JobKeyShift = jobKeyShift;
        }
        public void CancelCmd(string cadCmd)
        {
            this.exCmd = cadCmd;
        }

        /// <summary>
        /// A selection that already holds entities is accepted as it is and reported as found.
        /// Otherwise prompts repeat until the loop ends with success, or a cancel or failed window
        /// returns false. Undo writing stays off and object snap mode is set to 0 for the whole
        /// loop; every return restores undo writing and puts the saved snap value back on both the
        /// drawing and the view.
        /// </summary>
        public bool GetSelectionEntities(ref vdSelection curSel)
		{		
			vdFigure singleselected = null;			
            if (curSel.Count > 0) {
                DrawArea.SelectionGripSetting(curSel, false);
                DrawArea.SetPointCursor();
                cmdEdit.AppendText("\n" + curSel.Count + " " + TC._K("FOUND"));
                return true;
            }
            AbstractDrawingView curView = this._UIMgr.ViewMgr.SelectedView as AbstractDrawingView;
            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = true;
            int osnapvalue= curView.OsnapValue;
            
            bool dobj = true;
            bool isRemoveMode = false;
            DrawArea.SetOsnapMode(0);			
            while (dobj) {
                askLev = 1;
                // The prompt shows whether the next pick adds or removes.
                if (isRemoveMode) {
                    label.Text = TC._K("REMOVEOBJECTS:");
                }else {
                    label.Text = TC._K("SELECTOBJECTS:");
                }
                isCurSel = true;                
                DrawArea.SetSelectCursor();
                Object pt=	DrawArea.GetPoint();							
                // A null point is resolved first by exCmd, then by the keyword waiting in sMode.
                if (pt == null) {
                    if (this.exCmd == "CANCEL") {
                        DrawArea.SetOsnapMode(osnapvalue);
                        curView.OsnapValue = osnapvalue;
                        curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                        DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                        return false;
                    }else if (this.exCmd == "ENTER" && this.sMode == "") {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdLine.Text = "";
                        DrawArea.SetOsnapMode(osnapvalue);
                        curView.OsnapValue = osnapvalue;
                        isCurSel = false;
                        DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                        return true;
                    }else if (this.sMode == "W" || this.sMode == "C") {
                        // A window that fails clears the whole selection, not only what the window
                        // would have changed.
                        if (!SelectWindow(curSel, isRemoveMode)) {
                            if (curSel != null) {
                                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                                curSel.RemoveAll();
                                DrawArea.Redraw();
                            }
                            DrawArea.SetOsnapMode(osnapvalue);
                            curView.OsnapValue = osnapvalue;
                            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                            return false;
                        }
                    }else if (this.sMode == "ADD" || this.sMode == "A") {
                        // ADD/A and REMOVE/R only switch the mode used by later picks and windows.
                        isRemoveMode = false;
                    }else if (this.sMode == "REMOVE" || this.sMode == "R") {
                        isRemoveMode = true;
                    }else if (this.sMode == "ALL") {
                        // ALL, P and L act at once, echo the new total and use continue, which
                        // skips the reset and echo at the loop end, so each clears sMode itself.
                        SelectAll(curSel, isRemoveMode);
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
                        cmdLine.Text = "";
                        this.sMode = "";
                        continue;
                    }else if (this.sMode == "P") {
                        SelectPrevius(ref curSel, isRemoveMode);
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
                        cmdLine.Text = "";
                        this.sMode = "";
                        continue;
                    }else if (this.sMode == "L") {
                        SelectLast(ref curSel, isRemoveMode);
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
                        cmdLine.Text = "";
                        this.sMode = "";
                        continue;
                    }else if (this.sMode == "") {                        
                        dobj=false;					
                    }
                    this.sMode = "";
                }else {	
                    win1 = pt;
                    // A failed pick or window clears the whole selection and returns false.
                    if (!SelectWindowRegion(pt, ref singleselected, ref curSel, isRemoveMode)) {
                        DrawArea.SetOsnapMode(osnapvalue);
                        curView.OsnapValue = osnapvalue;
                        DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
                        if (curSel != null) {
                            curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                            curSel.RemoveAll();
                            DrawArea.Redraw();
                        }
                        return false;
                    }
                }			
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                cmdLine.Text = "";
            }
            DrawArea.SetOsnapMode(osnapvalue);
            curView.OsnapValue = osnapvalue;
            isCurSel = false;
            DrawArea.VirtualVdraw.Actions.DisableUndoWrite = false;
            return true;
		}
		/// <summary>
		/// Reports whether an entity lies at the point and passes it out through figure.
		/// </summary>
		private bool isSingleSelect(Object pt, ref vdFigure figure )
		{
			
			figure = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pt);			
			
			if(figure == null)
			{				
				return false;
			}			
			return true;			
		}

        /// <summary>
        /// Handles the W and C keywords: asks for two corners, applies sMode as the selection type
        /// between them and merges the result into curSel. Returns false only when a cancel
        /// arrives.
        /// </summary>
        private bool SelectWindow(vdSelection curSel, bool removeMode)
        {
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);            
            vdSelection newSel = DrawArea.GetNowSelection();     
            DrawArea.SetPointCursor();
            bool isLoop = false;
            this.askLev = 2; 
            do {
                isLoop = false;
			    cmdLine.Text = "";							
			    label.Text = STR_FIRSTCORNER;
			    firstSelPnt = DrawArea.GetPoint();
                // Enter at the first corner prints an invalid-window message and asks again.
                if (firstSelPnt == null) {
                    if (this.exCmd == "CANCEL") {                        
                        return false;
                    }else if (this.exCmd == "ENTER") {
				        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                        isLoop = true;												
                    }
                }else {
                    win1 = firstSelPnt;                    
                }
            }while (isLoop);

			// With nothing typed, the second prompt is appended to the first on the same line;
			// otherwise the typed first corner is echoed and the prompt replaced.
			if (cmdLine.Text == "") { 
				label.Text = label.Text + " " + STR_OTHERCORNER;     
			}else {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);     
				label.Text = STR_OTHERCORNER;				
				cmdLine.Text = "";				
			}
			isSelecting = true;			
			DrawArea.SetNullCursor();
			Object pt = null;
            
			bool loop = true;
			// Every null return except cancel asks again, whether caused by Enter or a
			// right-click; the right-click flag is cleared for the next request.
			while (loop)
			{
				pt=	DrawArea.GetPoint();
				if (pt == null)
				{
                    if (this.exCmd == "CANCEL") {                        
                        return false;
                    }else if (exCmd == "ENTER" && !ismouseRight) {
                        DrawArea.Refresh();
                        cmdEdit.AppendText("\n" + label.Text);
                        cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                        loop = true;
                    }
					if (this.ismouseRight) {
						loop = true;	
						this.ismouseRight=false;
					}
				}else {				
					win2 =pt;					
					loop=false;
				}
			}			
			isSelecting =false;			                 
			newSel.Select(sMode, firstSelPnt, pt);
			// In remove mode each figure found by the window leaves curSel; otherwise each is
			// added.
			if (removeMode)
			{
				newSel.HighLight = VdConstHighLight.VdHightLightShowNormal ;
				newSel.Invalidate();
				
				foreach(vdFigure fig in newSel)
				{
					curSel.RemoveItem(fig);
				}			
				curSel.Update();
				curSel.HighLight = VdConstHighLight.VdHightLightDot;
			}else {
				foreach(vdFigure fig in newSel)
				{					
					curSel.AddItem(fig);						
					
				}
				curSel.HighLight = VdConstHighLight.VdHightLightDot;
			}
            label.Text = label.Text + " " + curSel.Count + " " + TC._K("FOUND");
			DrawArea.VirtualVdraw.FreezeEntityEvents(0);
			DrawArea.VirtualVdraw.FreezeDrawEvents(1);	
			// The temporary selection is emptied after its figures have been copied into or
			// removed from curSel.
			newSel.RemoveAll();			
            DrawArea.SetSelectCursorNotRefresh();          
            DrawArea.Redraw();            
            return true;
        }

        /// <summary>
        /// Uses the last figure of the named previous selection set; when it has none, curSel is
        /// left unchanged.
        /// </summary>
        private void SelectLast(ref vdSelection curSel, bool removeMode)
        {
            vdSelection senm = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            vdFigure fig = senm.Last;
            if (fig == null) {
                return ;
            }
            if (removeMode) {
				curSel.RemoveItem(fig);
				curSel.HighLight = VdConstHighLight.VdHightLightDot;					
			}else {
				curSel.AddItem(fig);     
				curSel.HighLight = VdConstHighLight.VdHightLightDot;					
			}
            DrawArea.Redraw();
        }
        /// <summary>
        /// Adds or removes every figure of the previous selection set.
        /// </summary>
        private void SelectPrevius(ref vdSelection curSel, bool removeMode)
        {
            vdSelection senm = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");            
            if (removeMode) {
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                foreach (vdFigure fig in senm) {
				    curSel.RemoveItem(fig);
			    }			
			}else {
                foreach (vdFigure fig in senm) {
                    curSel.AddItem(fig);
			    }
			}
            curSel.HighLight = VdConstHighLight.VdHightLightDot;
            DrawArea.Redraw();
        }

        private void SelectAll(vdSelection curSel, bool removeMode)
        {
			// In remove mode ALL empties the selection; otherwise the engine's ALL selection fills
			// it.
			if (removeMode) {
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                curSel.RemoveAll();				
			}else {				
                curSel.HighLight = VdConstHighLight.VdHightLightDot;					
                curSel.Select("ALL", DrawArea.GetPtToObject(-1, -1), DrawArea.GetPtToObject(1, 1));     
			}
            DrawArea.Redraw();    
		}
        /// <summary>
        /// A hit entity is added or, in remove mode or with shift held, removed, and the label
        /// reports 1 found. A miss starts a window at the pick; when StartSelectAtWindow returns
        /// false, cancel returns false, a right-click asks again and anything else reports 0 found.
        /// </summary>
        private bool SelectWindowRegion(Object pt, ref vdFigure figure, ref vdSelection curSel, bool removeMode)
        {
            if (isSingleSelect(pt, ref figure)) {

                // Shift turns the local removeMode on, so a shift-pick removes the hit entity.
                if (removeMode || (!removeMode && this.JobKeyShift)) {
                    if (!removeMode && JobKeyShift) {
                        removeMode = true;
                    }
                    figure.HighLight = VdConstHighLight.VdHightLightShowNormal;
                    curSel.RemoveItem(figure);
                    if (!removeMode && JobKeyShift) {
                        removeMode = false;
                        JobKeyShift = false;
                    }
                }else {
					curSel.AddItem(figure);
					figure.HighLight = VdConstHighLight.VdHightLightDot;
				}
                figure.Invalidate();
                label.Text = label.Text + " 1 " + TC._K("FOUND") + "  "
                    + TC._K("TOTALNUM") + " " + curSel.Count ;
			}else {
                label.Text = label.Text + " " + STR_OTHERCORNER;    
			    DrawArea.SetNullCursor();
			    isSelecting = true;			    
			    DrawArea.GetNowSelection();	
			    firstSelPnt = pt;
			    bool loop = true;
			    // Counts come from curSel.Count taken before and after the window.
			    int beforeCount = curSel.Count;
			    int afterCount = 0;
			    int perCount = 0;
                askLev = 2;

			    while (loop) {
                    if (removeMode || (!removeMode && this.JobKeyShift)) {
                        if (!removeMode && JobKeyShift) {
                            removeMode = true;
                        }
					    DrawArea.VirtualVdraw.FreezeEntityEvents(1);
					    if (curSel.StartSelectAtWindow(pt, removeMode)) {
						    afterCount = curSel.Count;
						    // Removed count is before minus after, e.g. 10 selected before and 7
						    // after reports 3 removed.
						    perCount = beforeCount - afterCount;
						    if (perCount != 0) {
							    // The highlight is reset only when something was actually removed.
							    curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
							    curSel.HighLight = VdConstHighLight.VdHightLightDot;
							    curSel.Invalidate();
						    }
						    label.Text =  label.Text + " " + perCount + " " + TC._K("REMOVED")
                                + "  " + TC._K("TOTALNUM") + " " + afterCount;
						    loop = false;
					    }else {
                            if (this.exCmd == "CANCEL") {                                
                                return false;
                            }else if (this.ismouseRight) {
                                loop = true;	
			                }else {
						        loop = false;
                                label.Text = label.Text + " 0 " + TC._K("FOUND") + "  "
                                    + TC._K("TOTALNUM") + " " + curSel.Count;
						    }					
					    }
                        if (!removeMode && this.JobKeyShift) {
                            removeMode = false;
                            JobKeyShift = false;
                        }

                    }else {
                        // beforeCount is re-read on each pass here; the added count is after minus
                        // before, e.g. 4 before and 9 after reports 5 found.
                        beforeCount = curSel.Count;
					    curSel.HighLight = VdConstHighLight.VdHightLightDot;
					    DrawArea.VirtualVdraw.FreezeEntityEvents(1);
					    if (curSel.StartSelectAtWindow(pt, removeMode)) {
                            // The cursor position at the end of the window is kept as the second
                            // corner.
                            win2 =DrawArea.VirtualVdraw.CursorPos ;
						    afterCount = curSel.Count;
						    perCount = afterCount - beforeCount;
                            label.Text = label.Text + " "+ perCount + " " + TC._K("FOUND")
                                + "  " + TC._K("TOTALNUM") + " " + afterCount;
						    loop = false;
					    }else {
                            if (this.exCmd == "CANCEL") {                                
                                return false;
                            }else if (this.ismouseRight) {
                                loop = true;	
			                }else {
						        loop = false;
                                label.Text = label.Text + " 0 " + TC._K("FOUND") + "  "
                                    + TC._K("TOTALNUM") + " " + curSel.Count;
						    }					
					    }
			        }
                }
			    isSelecting = false;		
    		}
            return true;
        }

		/// <summary>
		/// Draws a closed five-point polyline from the anchor corner to the cursor, e.g. anchor
		/// (0,0) and cursor (5,3) give (0,0), (5,0), (5,3), (0,3), (0,0).
		/// </summary>
		public virtual void CommandActionDraw(object sender,AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{
			if (!isSelecting) {
				return;
			}							
			vdPolyline tmpEnt =(vdPolyline)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_POLYLINE);
			
			vdxyzlist pts = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);						
			double[] curPts = DrawArea.ObjectToPt(firstSelPnt);			
											
			pts.Add(curPts[0], curPts[1], 0);
			pts.Add(e.currentPoint.x, curPts[1], 0);
			pts.Add(e.currentPoint.x, e.currentPoint.y, 0);
			pts.Add(curPts[0], e.currentPoint.y, 0);		
			pts.Add(curPts[0], curPts[1], 0);
			
            // Crossing uses a dotted pen and window a solid one; any other sMode leaves the pen as
            // it is.
            if (sMode == "C") {
                e.render.Select_Pen(VdConstPen.VdPenDot, 7, 0);
			}else if (sMode=="W"){
                e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
				
			}
			e.render.Drawpolyline(pts, 0.1); 
		}
		public virtual void NewCommandActionDraw(object sender,Object action)
		{
			
		}
        public void PosCommandString(string cmdStr)
        {
            if (isCurSel) {
                if (this.askLev == 1) {
                    string cmdErr = GetCommandErr(cmdStr);
                    if (cmdErr == "OK") {					
                        // Blank input keeps sMode empty; the empty post releases the waiting
                        // GetPoint so the loop can act on the keyword or on Enter.
                        if (cmdStr.Trim() != "") {
                            this.sMode = cmdStr.Trim();
                        }
                        DrawArea.VirtualVdraw.PostCommandString("");   
                    }else {                        
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text); 
                        // CANCEL fails the keyword check, but only the prompt echo is written for
                        // it, with no error line.
                        if (cmdStr != "CANCEL") {                            
                            cmdLine.Text = "";
                            cmdEdit.AppendText("\n" + cmdErr);
                        }
                    }                    
                }
                else if (this.askLev == 2) {
                    string cmdErr = GetCommandErr(cmdStr);
                    if (cmdErr == "OK") {
                        // A valid position typed at the corner prompt is posted in the form
                        // produced by CommaParsing.
                        DrawArea.VirtualVdraw.PostCommandString(CADCommand.CommaParsing(DrawArea, cmdStr));
                    }else {
                        CADCommand.ErrorCommandOut(cmdErr);
                    }
				}		
			}
        }
		
        public string GetCommandErr(string cadCmd)
        {
            // Outside a selection prompt the result is an empty string, not OK.
            if(isCurSel){
                if (this.askLev == 1) {
                    // Keywords accepted at the object prompt; empty input counts as Enter.
                    if (cadCmd == "W" || cadCmd == "C" || cadCmd == "ALL" ||
                        cadCmd == "P" || cadCmd == "L" || cadCmd == ""
					    || cadCmd == "ADD" || cadCmd == "REMOVE" || cadCmd == "A" || cadCmd == "R") {
                        return "OK";
                    }
                    string errMsg = TC._K("INVALIDSELECTION") + "\n"
                        + TC._K("EXPECTSAPOINTORWINDOWLASTCROSSINGALLADDREMOVEP");

                    return errMsg;
                }else if (askLev == 2){
                    // At the corner prompt only text matching the Position pattern is accepted.
                    if (CADCommand.CheckRegEx(cadCmd, "Position") == "OK") {
					    return "OK";
				    }
                    return TC._K("INVALIDWINDOWSPECIFICATION");
                }else {
                    return TC._K("INVALIDWINDOWSPECIFICATION");                    
                }
			}
            return "";	
        }

        public bool GetIsSelecting()
        {
            return this.isSelecting;
        }
        #endregion
    }
}
