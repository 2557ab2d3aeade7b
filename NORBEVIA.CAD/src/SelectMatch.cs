/*
 * Gathers destination entities interactively and copies properties from a chosen source figure
 * onto them, following the check boxes of a MatchProperty dialog. GetSelectionEntities loops on
 * DrawArea.GetPoint. A returned point is a pick or the first corner of a drag. A null return means
 * typed input: PosCommandString or CancelCmd has already set sMode or exCmd, and the loop
 * dispatches on them to window, all, previous or last selection. After each step every entity in
 * the selection goes through MatchProperties. SetUIManager must run first, because the prompts use
 * the command controls it fetches, and SetSourceObj supplies the source whose properties are
 * copied. askLev tells the input callbacks whether a keyword or a coordinate is expected, and
 * isSelecting switches on the rubber-band drawing in CommandActionDraw.
 */
using System;
using AxVDrawLib5;
using VDrawI5;
using DrawLib;
using System.Windows.Forms;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// 선택을 선택한객체 객체의 컬러,레이어,선종류로 일치시킨다.
	/// </summary>
    public class SelectMatch : ISelectBehavior
	{
		VCadDrawTool DrawArea;
		private NORBEVIA.UIProcess.Base.IUIManager _UIMgr;
        private TextBoxBase cmdLine;
        private RichTextBox cmdEdit;
        private Label label;
		
		/// <summary>
		/// isCurSel gates all typed-input handling. isSelecting turns the rubber-band preview on
		/// and off. ismouseRight marks a right click that should retry a corner prompt.
		/// </summary>
		bool isCurSel = false, isSelecting = false, ismouseRight = false, JobKeyShift = false;
		/// <summary>
		/// First corner of a window or drag; it is shared between the selection routines and
		/// CommandActionDraw.
		/// </summary>
		object firstSelPnt;
		/// <summary>
		/// 1 means a selection keyword is expected and 2 means a corner coordinate; GetCommandErr
		/// and PosCommandString branch on it.
		/// </summary>
		int askLev;

		/// <summary>
		/// Keyword typed at level 1 (W, C, ALL, P, L, S); it is read after GetPoint returns null
		/// and is reset once handled.
		/// </summary>
		string sMode = "";
		/// <summary>
		/// Last cancel or enter reported by the host; it is checked whenever GetPoint returns null.
		/// </summary>
		string exCmd = "";
		string STR_FIRSTCORNER, STR_OTHERCORNER;
		private vdFigure sourceObj;
		string sourceType = string.Empty;
		/// <summary>
		/// Static, so each constructor call replaces the options used by every instance.
		/// </summary>
		static NORBEVIA.UIProcess.Dialog.MatchProperty mp;



		public SelectMatch(VCadDrawTool DrawA,NORBEVIA.UIProcess.Dialog.MatchProperty mprop)
		{
			DrawArea = DrawA;
			mp = mprop;
			STR_FIRSTCORNER = TC._K("FIRSTCORNER");
			STR_OTHERCORNER = TC._K("OTHERCORNER");
		}
        
        /// <summary>
        /// Must be called before GetSelectionEntities or any prompt, since the command line,
        /// history box and label come from here.
        /// </summary>
        public void SetUIManager(NORBEVIA.UIProcess.Base.IUIManager _UIManager)
        {
            this._UIMgr = _UIManager;
            cmdLine = _UIMgr.PanelMgr.GetCadCommandLine();
            cmdEdit = _UIMgr.PanelMgr.GetlstCommandEdit();
            label = _UIMgr.PanelMgr.GetCadCmdLabel();
        }
		/// <summary>
		/// The host sets this for a right click; the corner loops then retry instead of treating
		/// the empty input as an enter.
		/// </summary>
		public void SetMouseClick(bool mouseClick)
		{
			ismouseRight = mouseClick;
		}
		public void SetJobKeyDown(bool jobKeyShift)
		{
		}
		/// <summary>
		/// Stores "CANCEL" or "ENTER" for the selection loops to test after GetPoint yields null.
		/// </summary>
		public void CancelCmd(string cadCmd)
		{
			exCmd = cadCmd;
		}
		
		/// <summary>
		/// Returns true when the selection is finished and false when it is cancelled or a pick
		/// fails. When curSel already holds entities, it only reports the count (for example "3
		/// FOUND") and returns true without matching them.
		/// </summary>
		public bool GetSelectionEntities(ref vdSelection curSel)
		{
			vdFigure inFigure = null ;	

			if (curSel.Count > 0)
			{
				DrawArea.SelectionGripSetting(curSel,false);
				DrawArea.SetPointCursor();
				cmdEdit.AppendText("\n"+ curSel.Count.ToString() + " " + 
									TC._K("FOUND"));
				return true;
			}

			//현재뷰의 osnap 옵션값 저장	
			NORBEVIA.UIProcess.Base.AbstractDrawingView curView  = _UIMgr.ViewMgr.SelectedView as NORBEVIA.UIProcess.Base.AbstractDrawingView;
            // The snap setting is saved here and restored on the cancel, enter, window-failure and
            // normal-end exits.
            int prevOsnap = curView.OsnapValue;
		
			bool isLoop = true;
			bool removeMode = false;
			//addremove mode flag
			while (isLoop)
			{
				// Reset on every pass so that typed text is again validated as a selection keyword
				// after a corner prompt.
				askLev = 1;
				if ( removeMode == true)
					label.Text = TC._K("REMOVEOBJECTS:");
				else
					label.Text = TC._K("SETTINGSELECTDESTINATIONOBJECTS" );
				isCurSel = true;
				DrawArea.SetSelectCursor();
				// Blocks until a point is picked; null means the wait was ended by typed input or
				// by a cancel.
				object ptObject = DrawArea.GetPoint();
				if (ptObject == null)
				{
					if (exCmd == "CANCEL")
					{
						if (curSel != null)
							curSel.RemoveAll();
						//원래의 osnap 옵션값 복원
						curView.OsnapValue = prevOsnap;
						return false;
					}
					else if (exCmd == "ENTER" && sMode == "")
					{
						cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
						cmdLine.Text = "";
						curView.OsnapValue = prevOsnap;
						isCurSel = false;
						return true;
					}
					else if (sMode == "W" || sMode == "C")		
					{
						if (SelectWindow(curSel,removeMode))
						{
							foreach(vdFigure o in curSel)
							{
								MatchProperties(o);
							}
						}
						else
						{
							if (curSel != null)
							{
								curSel.RemoveAll();
								DrawArea.Redraw();
							}
							//원래의 osnap 옵션값 복원
							curView.OsnapValue = prevOsnap;
							return false;
						}

					}
					else if (sMode == "ADD" || sMode == "A")
					{
						removeMode = false;
					}
					else if (sMode == "REMOVE" || sMode == "R")
					{
						removeMode = true;
					}
					else if (sMode == "ALL")
					{
						// ALL, P and L do their own echo and matching and then use continue to
						// skip the shared block below.
						SelectAll(curSel,removeMode);
						cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
						cmdLine.Text = "";
						sMode = "";
						foreach(vdFigure o in curSel)
						{
							MatchProperties(o);
						}
						continue;
					}
					else if (sMode == "P")		//previous
					{
						SelectPrevius(ref curSel,removeMode);
						cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
						cmdLine.Text = "";
						sMode = "";
						foreach(vdFigure o in curSel)
						{
							MatchProperties(o);
						}
						continue;
					}
					else if (sMode == "L")		//last
					{
						SelectLast(ref curSel,removeMode);
						cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
						cmdLine.Text = "";
						sMode = "";
						foreach(vdFigure o in curSel)
						{
							MatchProperties(o);
						}
						continue;
					}
					else if (sMode == "S")
					{
						
					}
					else if (sMode == "")
					{
						isLoop = false;
					}
					// Cleared so that the next null from GetPoint is not read as the same keyword
					// again.
					sMode = "";
				}
				else
				{					//단일 선택
					// A point was picked: a hit toggles one entity, and a miss starts a drag
					// window from that point.
					if (SelectWindowRegion(ptObject, ref inFigure, ref curSel, removeMode) == false)
					{
						DrawArea.VirtualVdraw.MousePointer  =VdConstMouse.VDIDC_ARROW;
						if (curSel != null)
						{
							curSel.RemoveAll();
							DrawArea.Redraw();
						}
						return false;
					}
				}
				
				cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
				cmdLine.Text = "";
				
				{
					// The whole selection is matched on each pass, so entities added earlier are
					// matched again.
					foreach(vdFigure o in curSel)
					{
						MatchProperties(o);
					}
				}
			}
			//원래의 osnap 옵션값 복원
			curView.OsnapValue = prevOsnap;
			isCurSel = false;
			return true;
		}

		private bool isSingleSelect(object pt, ref vdFigure figure)
		{
            // Hit test at the picked point; null means empty space, which the caller turns into a
            // drag window.
            figure = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pt);

			if (figure == null)
                return false;
            else
                return true;
		}
		
		private bool SelectWindow(vdSelection curSel, bool removeMode)
		{
			cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
			// Scratch selection that the window fills; its contents are merged into curSel and it
			// is then emptied.
			vdSelection tempSel = DrawArea.GetNowSelection();

			DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_CROSS;
			DrawArea.SetPointCursor();
			bool isLoop = false;
			askLev = 2;
			#region 첫점 검출
			// Enter without a point prints the invalid-window message and asks again; cancel
			// aborts the whole window selection.
			do 
			{
				isLoop = false;
				cmdLine.Text = "";
				label.Text = STR_FIRSTCORNER;
				
				firstSelPnt = DrawArea.GetPoint();
				if (firstSelPnt == null)
					if (exCmd == "CANCEL")
					{
						DrawArea.VirtualVdraw.MousePointer  =VdConstMouse.VDIDC_ARROW;
						return false;
					}
					else if (exCmd == "ENTER" )
					{
						cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
						cmdEdit.AppendText("\n"+TC._K("INVALIDWINDOWSPECIFICATION"));
						isLoop = true;
					}
			} while(isLoop);
			#endregion

			#region 둘째점 검출
			// With nothing typed, the second-corner prompt is appended to the first one; otherwise
			// the typed text is echoed first.
			if (cmdLine.Text == "")
				label.Text = label.Text +" "+STR_OTHERCORNER;
			else
			{
				cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
				label.Text = STR_OTHERCORNER;
				cmdLine.Text = "";
			}
			// Turns on the rubber-band preview in CommandActionDraw until the second corner is
			// known.
			isSelecting = true;
			DrawArea.SetNullCursor();
			
			object ptSecond = null;
			isLoop = true;
			while (isLoop)
			{
				ptSecond =  DrawArea.GetPoint();

				if (ptSecond == null)
				{
					if (exCmd == "CANCEL")
					{
						DrawArea.VirtualVdraw.MousePointer  =VdConstMouse.VDIDC_ARROW;
						return false;
					}
					else if (exCmd == "ENTER" && ismouseRight == false)
					{
						this.DrawArea.Refresh();
						cmdEdit.AppendText("\n"+label.Text);
						cmdEdit.AppendText("\n"+TC._K("INVALIDWINDOWSPECIFICATION"));
						isLoop = true ;
					}
					else if (ismouseRight)
					{
						isLoop = true;
						ismouseRight = false;
					}
				}
				else
					isLoop = false;
			}
			#endregion

			#region Select
			isSelecting = false;
			// sMode ("W" or "C") selects window or crossing semantics between the two corners.
			tempSel.Select(sMode,firstSelPnt,ptSecond);
			
			if (removeMode) 
			{
				tempSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
				tempSel.Invalidate();
				foreach (vdFigure o in tempSel)
					curSel.RemoveItem(o);
				curSel.Update();
			}
			else
			{
				foreach (vdFigure o in tempSel)
					curSel.AddItem(o);
			}
            DrawArea.VirtualVdraw.FreezeEntityEvents(0);
            DrawArea.VirtualVdraw.FreezeDrawEvents(1);
			tempSel.RemoveAll();
            DrawArea.SetSelectCursorNotRefresh();
            DrawArea.Redraw();
            #endregion
            return true;

		}

		/// <summary>
		/// Adds or removes only the last entity of the "VDRAW_PREVIOUS_SELSET" selection; nothing
		/// changes if that selection has no last entity.
		/// </summary>
		private void SelectLast(ref vdSelection curSel, bool removeMode)
		{
            vdSelection perSel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            vdFigure ent = perSel.Last;
            if (ent == null)
                return;
            if (removeMode)
                curSel.RemoveItem(ent);
            else
                curSel.AddItem(ent);
		}
		/// <summary>
		/// Adds or removes every entity of the "VDRAW_PREVIOUS_SELSET" selection, then redraws.
		/// </summary>
		private void SelectPrevius(ref vdSelection curSel, bool removeMode)
		{
            vdSelection perSel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            if (removeMode)
            {
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;

                foreach (vdFigure ent in perSel)
                    curSel.RemoveItem(ent);
            }
            else
            {
                foreach (vdFigure ent in perSel)
                    curSel.AddItem(ent);
            }
            DrawArea.Redraw();
		}

		/// <summary>
		/// In remove mode the whole current selection is emptied; otherwise everything is selected
		/// with the "ALL" mode between the corner points that GetPtToObject gives for (-1,-1) and
		/// (1,1).
		/// </summary>
		private void SelectAll(vdSelection curSel, bool removeMode)
		{
            if (removeMode)
            {
                curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
                curSel.RemoveAll();
            }
            else
            {
                curSel.Select("ALL", DrawArea.GetPtToObject(-1, -1), DrawArea.GetPtToObject(1, 1));
            }

            DrawArea.Redraw();
		}


		/// <summary>
		/// 선택방식
		/// 1. 단일 Selection & REMOVE
		/// 2. 윈도우 선택 & CROSS & REMOVE 체이닝
		/// </summary>
		/// <param name="pt">선택한점</param>
		/// <param name="figure"></param>
		/// <param name="curSel"></param>
		/// <param name="removeMode"></param>
		/// <returns></returns>
		private bool SelectWindowRegion(object pt, ref vdFigure figure, ref vdSelection curSel, bool removeMode)
		{
			// A hit adds the entity, or removes it in remove mode; a miss runs a drag window
			// through StartSelectAtWindow, starting at pt.
			if (isSingleSelect(pt, ref figure)) 
			{
				if (removeMode || (removeMode == false && JobKeyShift == true))
				{
					if (removeMode == false && JobKeyShift == true)
						removeMode = true;
					figure.HighLight = VdConstHighLight.VdHightLightShowNormal;
					curSel.RemoveItem(figure);
					if (removeMode == false && JobKeyShift == true)
					{
						removeMode = false;
						JobKeyShift = false;
					}
				}
				else
				{
					curSel.AddItem(figure);
					figure.HighLight = VdConstHighLight.VdHightLightShowNormal;
					
				}
				figure.Invalidate();
			}
			else		//drag selection
			{
				cmdEdit.AppendText("\n"+label.Text + cmdLine.Text);
				label.Text = STR_OTHERCORNER;
				DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_CROSS;
				DrawArea.SetNullCursor();
				firstSelPnt = pt;
				isSelecting = true;
				vdSelection tempSel = DrawArea.GetNowSelection();
				bool isLoop = true;
				// addLength is the change in count: adding from 2 to 5 gives 3, and removing from
				// 5 to 3 gives 2, which triggers the highlight refresh.
				int preCount = curSel.Count;
				int nowCount = 0;
				int addLength = 0;
				askLev = 2;
				while (isLoop)
				{
					if (removeMode || (removeMode == false && JobKeyShift == true))
					{
						if (removeMode == false && JobKeyShift == true)
							removeMode = true;
                        DrawArea.VirtualVdraw.FreezeEntityEvents(1);
                        if (curSel.StartSelectAtWindow(pt, removeMode))
                        {
							nowCount = curSel.Count;
							addLength = preCount - nowCount;
							if (addLength != 0)
							{
								curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
								curSel.Invalidate();
							}
							isLoop = false;
						}
						else
						{
							// A failed window drag aborts on cancel, retries after a right click,
							// and otherwise ends the loop, so the method still returns true.
							if  (exCmd == "CANCEL")
								return false;
							else if (ismouseRight)
								isLoop = true;
							else
								isLoop = false;
						}

						if (removeMode == false && JobKeyShift == true)
						{
							removeMode = false;
							JobKeyShift = false;
						}
					}
					else 
					{
						preCount = curSel.Count;
                        DrawArea.VirtualVdraw.FreezeEntityEvents(1);
                        if (curSel.StartSelectAtWindow(pt, removeMode))
                        {
							nowCount = curSel.Count;
							curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
							curSel.Invalidate();
							addLength = nowCount - preCount;
							isLoop = false;
						}
						else
						{
							if  (exCmd == "CANCEL")
								return false;
							else if (ismouseRight)
								isLoop = true;
							else 
								isLoop = false;
						}
					}
				}
				DrawArea.VirtualVdraw.MousePointer = VdConstMouse.VDIDC_ARROW;
				isSelecting = false;
			}
			return true;
		}

		/// <summary>
		/// Draws the preview rectangle only while isSelecting is set. The five corners close the
		/// outline: with first point (0,0) and cursor (4,3) they are (0,0), (4,0), (4,3), (0,3),
		/// (0,0).
		/// </summary>
		public virtual void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{
			if (isSelecting == false) 
				return;
			vdPolyline vo = (vdPolyline)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_POLYLINE);
			vdxyzlist vxyz = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);

			double []firstPt = DrawArea.ObjectToPt(firstSelPnt);
			
			vxyz.Add(firstPt[0], firstPt[1], 0);
			vxyz.Add(e.currentPoint.x, firstPt[1],0);
			vxyz.Add(e.currentPoint.x, e.currentPoint.y,0);
			vxyz.Add(firstPt[0], e.currentPoint.y,0);

			vxyz.Add(firstPt[0], firstPt[1],0);

			// Crossing mode draws a dashed pen and window mode a solid pen; other modes leave the
			// current pen unchanged.
			if (sMode == "C")
				e.render.Select_Pen(VdConstPen.VdPenDash, 7, 0);
			else if (sMode == "W")
				e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);

			e.render.Drawpolyline(vxyz, 0.1);
		}

		public virtual void NewCommandActionDraw(object sender, object action)
		{
				
		}


		/// <summary>
		/// Typed-input callback. At level 1 a valid keyword is stored in sMode, and posting an
		/// empty command makes the pending GetPoint return null so the loop can act on it. At level
		/// 2 the comma-separated coordinate is posted as a point.
		/// </summary>
		public void	PosCommandString(string cmdStr)
		{
			if (isCurSel) 
			{
				if (askLev == 1) 
				{
					string err = GetCommandErr(cmdStr);

                    if (err == "OK")
                    {

                        if (cmdStr.Trim() != "")
                            sMode = cmdStr.Trim();

                        DrawArea.VirtualVdraw.PostCommandString("");
                    }
                    else
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        // On cancel the typed text is left in the command line and no error line
                        // is written.
                        if (cmdStr != "CANCEL")
                        {
                            cmdLine.Text = "";
                            cmdEdit.AppendText("\n" + err);
                        }
                    }
				}
				else if (askLev == 2) 
				{
					string err = GetCommandErr(cmdStr);
					if (err == "OK") 
					{
						DrawArea.VirtualVdraw.PostCommandString(CADCommand.CommaParsing(DrawArea, cmdStr));
					}
					else 
					{
                        CADCommand.ErrorCommandOut(err);

					}
				}
			}
		}

		public string GetCommandErr(string cadCmd)
		{
			// An empty string is returned when no selection is in progress, which callers treat as
			// an error because it is not "OK".
			if (isCurSel) 
			{
				if (askLev == 1) 
				{
                    // Only these keywords are accepted at level 1, so typing ADD, REMOVE, A or R
                    // gives an error even though the loop handles them.
                    if (cadCmd == "W" || cadCmd == "C" || cadCmd == "ALL" || cadCmd == "P" || cadCmd == "L" || cadCmd == "S" || cadCmd == "")
                    {
						return "OK";
					}
					else 
					{
						string err = TC._K("INVALIDSELECTION") + "\n" +
							TC._K("EXPECTSAPOINTORWINDOWLASTCROSSINGALLP");
						return err;
					}
				}
				else if (askLev == 2) 
				{
					// Level-2 input must match the "Position" pattern checked by CheckRegEx.
					string validChar = "Position";
					
					if (CADCommand.CheckRegEx(cadCmd , validChar) == "OK")
						return "OK";
					else
						return TC._K("INVALIDWINDOWSPECIFICATION");
				}
				else
					return TC._K("INVALIDWINDOWSPECIFICATION");
			}
			return "";
		}
		
		
		
		
		/// <summary>
		/// Entity를 선택하였는가? Window나 Current....
		/// </summary>
		/// <returns></returns>
		public bool GetIsSelecting()
		{
			return isSelecting;
		}
        /// <summary>
        /// The type is cached so MatchProperties can compare entity types; a null source leaves it
        /// empty.
        /// </summary>
        public void SetSourceObj(vdFigure source)
        {
            sourceObj = source;
            sourceType = source != null ? source.Type : string.Empty;
        }
		/// <summary>
		/// Each checked option copies one property from sourceObj. Dimension, text and hatch styles
		/// are copied only when the source and destination have the same type, and those entities
		/// are redrawn at once. If mp is null nothing happens.
		/// </summary>
		private void MatchProperties(vdFigure DestinationObj)
		{
			if (mp != null)
			{
				if (mp.ColorCheck)
					DestinationObj.PenColor.CopyFrom(sourceObj.PenColor);
				
				if (mp.LayerCheck)
					DestinationObj.LayerName = sourceObj.LayerName;

				if (mp.LinetypeCheck)
					DestinationObj.PenStyle = sourceObj.PenStyle;

				if (mp.LTScaleCheck)
					DestinationObj.LineTypeScale = sourceObj.LineTypeScale;

				if (mp.ThicknessCheck)
					DestinationObj.Thickness = sourceObj.Thickness;

				if (mp.DimCheck)
				{
					if (DestinationObj.Type == "VDDIMENSION" && sourceType == "VDDIMENSION")
					{
						vdDimension dim = (vdDimension)DestinationObj;
						vdDimension srcDim = (vdDimension)sourceObj;
						dim.StyleName = srcDim.StyleName;
						dim.Update();
                        DrawArea.VirtualVdraw.DrawEntity(dim, 1);
					}
				}
				if (mp.TextCheck)
				{
					if (DestinationObj.Type == "VDTEXT" && sourceType == "VDTEXT")
					{
						vdText text = (vdText)DestinationObj;
						vdText srcText = (vdText)sourceObj;
                        text.StyleName = srcText.StyleName;
                        text.Update();
                        DrawArea.VirtualVdraw.DrawEntity(text, 1);

					}
				}

				if (mp.HatchCheck)
				{
					if (DestinationObj.Type == "VDPOLYHATCH" && sourceType == "VDPOLYHATCH")
					{
                        vdPolyhatch hatch = (vdPolyhatch)DestinationObj;
                        vdPolyhatch srcHatch = (vdPolyhatch)sourceObj;
                        hatch.hatchBlock = srcHatch.hatchBlock;
                        hatch.Update();
						DrawArea.VirtualVdraw.DrawEntity(hatch, 1);
					}
				}
				// Applies the copied properties and schedules a redraw of the destination.
				DestinationObj.Update();
				DestinationObj.Invalidate();			
			}
		
		}
        public void GetSelectWin(ref object window1, ref object window2)
        {
        }

   	}
}
