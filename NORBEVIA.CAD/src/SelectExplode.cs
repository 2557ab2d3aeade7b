/*
 * Collects the figures an explode command will act on, and drives the placing of an external
 * reference through a dialog and mouse steps. SelectExplode runs a prompt loop in
 * GetSelectionEntities. Each GetPoint either returns a picked point, which SelectWindowRegion
 * treats as a single pick or a window corner, or returns null after PosCommandString has stored a
 * keyword in sMode or CancelCmd has stored ENTER or CANCEL in exCmd. Every adding path keeps only
 * polylines, polyhatches, ellipses, blocks, inserts and dimensions, and counts the rest in
 * unExCnt. CommandActionDraw draws the rubber-band box while isSelecting is set, and XrefManager
 * steps askLevel from the dialog through insertion point, scale and rotation.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using DrawLib;
using AxVDrawLib5;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;
using DBMS;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// SelectExplode에 대한 요약 설명입니다.
	/// </summary>
	/// 

	#region SelectExplode class
	/// <summary>
	/// 객체선택 클래스
	/// </summary>
	public class SelectExplode : ISelectBehavior
	{
        #region Instance variable definition

		private VCadDrawTool DrawArea;
		private IUIManager _UIMgr;
		private TextBoxBase cmdLine;
		private RichTextBox cmdEdit;
		private Label label;
		/// <summary>
		/// True while GetSelectionEntities is prompting. PosCommandString ignores input when it is
		/// false, and GetCommandErr then returns an empty string.
		/// </summary>
		private bool isCurSel = false ;
		/// <summary>
		/// Set between the first and second window corner so CommandActionDraw draws the rubber
		/// band. GetIsSelecting also reports it.
		/// </summary>
		private bool isSelecting = false;
		/// <summary>
		/// Set through SetMouseClick. When a corner read returns null with this flag set, the
		/// prompt is asked again instead of reporting an invalid window.
		/// </summary>
		private bool ismouseRight = false ;
		/// <summary>
		/// Shift state from SetJobKeyDown. It turns a single pick or a window made in add mode into
		/// a removal.
		/// </summary>
		private bool JobKeyShift = false ;
		/// <summary>
		/// First window corner. It is kept as a field because CommandActionDraw needs it to draw
		/// the rectangle.
		/// </summary>
		private object firstSelPnt;
		/// <summary>
		/// Is 1 while the loop expects a keyword or a point, and 2 while a window corner is
		/// expected. PosCommandString and GetCommandErr validate input according to this value.
		/// </summary>
		private int askLev = 0;
		private string STR_FIRSTCORNER; 
		private string STR_OTHERCORNER; 
		/// <summary>
		/// Counts figures skipped in the last add step because their type is not in the explodable
		/// list. Each select helper resets it at its start.
		/// </summary>
		private int unExCnt = 0;

        #endregion

        /// <summary>
        /// 원본 도형을 설정한다.
        /// </summary>
        /// <param name="source">원본도형</param>
        public void SetSourceObj(vdFigure source) {}

        /// <summary>
        /// Window 선택 두점을 반환한다.
        /// </summary>
        /// <param name="window1">첫번째 점</param>
        /// <param name="window2">두번째 첨</param>
        public void GetSelectWin(ref object window1, ref object window2) {}


		/// <summary>
		/// Holds the keyword stored by PosCommandString at level 1 (W, C, ALL, P, L, A, ADD, R or
		/// REMOVE). The loop reads it after GetPoint returns null and clears it once handled. W or
		/// C is also passed to vdSelection.Select and chooses the pen in CommandActionDraw.
		/// </summary>
		private string sMode = "";

		/// <summary>
		/// Holds the last value passed to CancelCmd. It tells the loop and the corner reads why
		/// GetPoint returned null.
		/// </summary>
		private string exCmd = "";

		public SelectExplode(VCadDrawTool DrawA)
		{
			this.DrawArea = DrawA;
			STR_FIRSTCORNER = TC._K("FIRSTCORNER");
			STR_OTHERCORNER = TC._K("OTHERCORNER");
		}

		/// <summary>
		/// Call this before GetSelectionEntities, because the prompt loop writes to the cached
		/// command line, history box and label and reads _UIMgr.ViewMgr.
		/// </summary>
		public void SetUIManager(IUIManager _UIManager)
		{
			_UIMgr = _UIManager;

			cmdLine = _UIMgr.PanelMgr.GetCadCommandLine();
			cmdEdit = _UIMgr.PanelMgr.GetlstCommandEdit();
			label = _UIMgr.PanelMgr.GetCadCmdLabel();
		}

		public void SetMouseClick(bool mouseClick)
		{
			ismouseRight = mouseClick;
		}

		public void SetJobKeyDown(bool jobKeyShift)
		{
			JobKeyShift = jobKeyShift ;
		}

		public void CancelCmd(string cadCmd)
		{
			exCmd = cadCmd;
		}

		// 객체 선택
        public bool GetSelectionEntities(ref vdSelection curSel)
        {
			vdFigure fig = null;

			// A non-empty incoming selection is taken as already chosen. Its grips are turned off
			// and it is returned without any prompt.
			if( curSel.Count > 0 ) 
			{
				DrawArea.SelectionGripSetting(curSel, false);
				DrawArea.SetPointCursor();
				cmdEdit.AppendText("\n" + curSel.Count + " " + TC._K("FOUND"));
				return true ;
			}

			// The view's object-snap value is saved here so the CANCEL, ENTER, failed-window and
			// loop-end exits can write it back.
			AbstractDrawingView aView = _UIMgr.ViewMgr.SelectedView as AbstractDrawingView ;

			int osnap = aView.OsnapValue ;

			// sStart stays true until an empty keyword ends the loop. IsRemove switches between
			// adding and removing through A/ADD and R/REMOVE.
			bool sStart = true;
			bool IsRemove = false ;

			while (sStart)
			{
				askLev = 1;
				
				if(IsRemove)
				{
					label.Text = TC._K("REMOVEOBJECTS:");
				}
				else
				{
					label.Text = TC._K("SELECTOBJECTS:");
				}

				isCurSel = true;
				DrawArea.SetSelectCursor();

				// A pick returns a point. Null means input came through PosCommandString (a
				// keyword in sMode) or through CancelCmd (exCmd).
				object pnt = DrawArea.GetPoint();
			
				if (pnt == null )
				{
					if(exCmd == "CANCEL")
					{
						aView.OsnapValue = osnap ;
						return false;
					}

					// Enter with no pending keyword finishes the selection and returns true with
					// whatever curSel holds.
					if(exCmd == "ENTER" && sMode == "")
					{
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						cmdLine.Text = "";
						aView.OsnapValue = osnap ;
						isCurSel = false;
						return true;
					}

					if(sMode == "W" || sMode == "C")
					{

						// A failed window clears and unhighlights the whole selection, not only
						// the part the window added, and returns false.
						if(! SelectWindow(curSel, IsRemove))
						{
							if(curSel != null)
							{
								curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
								curSel.RemoveAll();
								DrawArea.Redraw();
							}

							aView.OsnapValue = osnap ;
							return false;

						}
					}	
					else if(sMode == "ADD" || sMode == "A")
					{
						// Only the mode changes here. sMode is cleared below, and the next pass
						// shows the SELECT or REMOVE prompt.
						IsRemove = false ;
					}
					else if(sMode == "REMOVE" || sMode == "R")
					{
						IsRemove = true ;
					}
					else if(sMode == "ALL")
					{
						// ALL, P and L report the count and continue the loop, which skips the
						// skipped-figure message and redraw at the bottom of the loop.
						SelectAll(curSel, IsRemove);

						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
						cmdLine.Text = "";

						sMode = "";

						continue ;
					}
					else if(sMode == "P")
					{
						SelectPrevius(ref curSel, IsRemove);
									
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
						cmdLine.Text = "";

						sMode = "";

						continue ;
					}
					else if(sMode == "L")
					{
						SelectLast(ref curSel, IsRemove);

						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + " " + curSel.Count + " " + TC._K("FOUND"));
						cmdLine.Text = "";

						sMode = "";

						continue ;
					}
					else if(sMode == "")
					{
						// An empty keyword leaves the loop after the output below.
						sStart = false;
					}
					sMode = "";

				}
				else
				{
					// A picked point is either one figure or the first corner of a window.
					if(! SelectWindowRegion(pnt, ref fig, ref curSel, IsRemove))
					{
						if(curSel != null)
						{
							curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
							curSel.RemoveAll();
							DrawArea.Redraw();
						}

						return false;

					}
				}					

				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

				// Reports the figures the last add skipped. For example, a window holding 3
				// figures of other types and 2 polylines adds 2 figures and prints 3.
				if(unExCnt != 0)
				{
					cmdEdit.AppendText("\n" + unExCnt + " " + TC._K("WERENOTABLETOBEEXPLODED"));
				}

				cmdLine.Text = "";
				DrawArea.Redraw();
			}

			aView.OsnapValue = osnap ;

			isCurSel = false;
			return true;
		}

		// 선택된 객체
		private bool isSingleSelect(object pt, ref vdFigure figure)
		{
			// Takes the entity under the point. False means nothing was hit, and
			// SelectWindowRegion then treats the point as a window start.
			figure = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pt);
			
			if(figure == null) return false;

			return true;
		}

		// Window 선택
		private bool SelectWindow(vdSelection curSel, bool removeMode)
		{
          int cnt = 0;
          cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
          
		  // selWindow is a scratch selection used only to gather what the window covers. It is
		  // emptied at the end.
		  vdSelection selWindow = DrawArea.GetNowSelection();
          DrawArea.SetPointCursor();

          bool rExit = false;
          askLev = 2;
          // Enter repeats the first-corner prompt after an invalid-window message, and CANCEL
          // returns false.
          do
          {
            rExit = false;
            cmdLine.Text = "";
            label.Text = STR_FIRSTCORNER;
            firstSelPnt = DrawArea.GetPoint();
            
            if (firstSelPnt == null)
            {
              if (exCmd == "CANCEL")
              {
                return false;
              }
              if (exCmd == "ENTER")
              {
                cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                rExit = true;
              }
            }
          }
          while (rExit == true);

          // If the corner was picked, both prompts share one label line. A typed corner is echoed
          // to the history first.
          if (cmdLine.Text == "")
          {
            label.Text = label.Text + " " + STR_OTHERCORNER;
          }
          else
          {
            cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
            label.Text = STR_OTHERCORNER;
            cmdLine.Text = "";
          }
          // From here on, CommandActionDraw draws the rectangle from firstSelPnt to the cursor.
          isSelecting = true;

          DrawArea.SetNullCursor();

          object secPt = null;
          bool sExit = true;
          // Loops until a second corner arrives. Enter without a right click logs an invalid
          // window and asks again, while a null read after a right click only clears ismouseRight
          // and asks again.
          while (sExit)
          {
            secPt = DrawArea.GetPoint();
            if (secPt == null)
            {
              if (exCmd == "CANCEL")
              {
                return false;
              }
              else if (exCmd == "ENTER" && ismouseRight == false)
              {
                DrawArea.Refresh();
                cmdEdit.AppendText("\n" + label.Text);
                cmdEdit.AppendText("\n" + TC._K("INVALIDWINDOWSPECIFICATION"));
                sExit = true;
              }
              else if (ismouseRight)
              {
                sExit = true;
                ismouseRight = false;
              }
            }
            else
            {
              sExit = false;
            }
          }

          unExCnt = 0;
          isSelecting = false;

          // sMode, W or C, is passed as the selection mode for the box between the two corners.
          selWindow.Select(sMode, firstSelPnt, secPt);

          // Removal takes every figure in the window out of curSel whatever its type. Adding
          // filters figures by type.
          if (removeMode)
          {
            selWindow.HighLight = VdConstHighLight.VdHightLightShowNormal;
            selWindow.Invalidate();
            foreach (vdFigure fig in selWindow)
            {
              curSel.RemoveItem(fig);
            }

            curSel.Update();
            
            curSel.HighLight = VdConstHighLight.VdHightLightDot;
          }
          else
          {
            cnt = selWindow.Count;
            label.Text = label.Text + " " + cnt + " " + TC._K("FOUND");
            foreach (vdFigure fig in selWindow)
            {
              if (fig.Type == "VDPOLYLINE" || fig.Type == "VDPOLYHATCH" ||
                fig.Type == "VDELLIPSE" || fig.Type == "VDBLOCK" || fig.Type == "VDINSERT" || fig.Type == "VDDIMENSION")
              {
                curSel.AddItem(fig);
              }
              else
              {
                unExCnt++;
              }
            }
            curSel.HighLight = VdConstHighLight.VdHightLightDot;
          }

          if (unExCnt == 0)
            label.Text = label.Text + " " + TC._K("TOTALNUM") + " " + curSel.Count;

          DrawArea.VirtualVdraw.FreezeEntityEvents(0);
          DrawArea.VirtualVdraw.FreezeDrawEvents(1);
          selWindow.RemoveAll();

          DrawArea.SetSelectCursorNotRefresh();
          DrawArea.Redraw();
          return true;
		}

		private void SelectLast(ref vdSelection curSel, bool removeMode)
		{
			unExCnt = 0;

			// L uses only the Last figure of the named set VDRAW_PREVIOUS_SELSET, while P uses
			// every figure in it.
			vdSelection sel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");

			vdFigure fig = sel.Last;

			// An empty set leaves curSel unchanged and skips the redraw.
			if(fig == null) return;
			
			if(removeMode)
			{
				curSel.RemoveItem(fig);
				curSel.HighLight = VdConstHighLight.VdHightLightDot;
			}
			else
			{
				if(fig.Type == "VDPOLYLINE" || fig.Type == "VDPOLYHATCH" ||
					fig.Type == "VDELLIPSE" || fig.Type == "VDBLOCK" || fig.Type == "VDINSERT" || fig.Type == "VDDIMENSION")
				{
					curSel.AddItem(fig);
				}
				else
				{
					unExCnt++;
				}
				curSel.HighLight = VdConstHighLight.VdHightLightDot;
			}

			DrawArea.Redraw();
		}

		private void SelectPrevius(ref vdSelection curSel, bool removeMode)
		{
			unExCnt = 0;

			vdSelection sel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_PREVIOUS_SELSET");

			if(removeMode)
			{
				curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;

				foreach (vdFigure fig in sel)
				{
					curSel.RemoveItem(fig);
				}

				curSel.HighLight = VdConstHighLight.VdHightLightDot;

			}
			else
			{
				foreach (vdFigure fig in sel)
				{
					if(fig.Type == "VDPOLYLINE" || fig.Type == "VDPOLYHATCH" ||
						fig.Type == "VDELLIPSE" || fig.Type == "VDBLOCK" || fig.Type == "VDINSERT" || fig.Type == "VDDIMENSION")
					{
						curSel.AddItem(fig);
					}
					else
					{
						unExCnt++;
					}
				}

				curSel.HighLight = VdConstHighLight.VdHightLightDot;
			}

			DrawArea.Redraw();
		}

		private void SelectAll(vdSelection curSel, bool removeMode)
		{
			unExCnt = 0;

			vdSelection renderSelectAll = DrawArea.GetNowSelection();

			// In remove mode, ALL empties curSel outright. In add mode it fills the scratch set
			// with an ALL select and keeps only the explodable types.
			if(removeMode)
			{
				curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
				curSel.RemoveAll();
			}
			else
			{
				curSel.HighLight = VdConstHighLight.VdHightLightDot;

				renderSelectAll.Select("ALL", DrawArea.GetPtToObject(-1, -1), DrawArea.GetPtToObject(1, 1));

				foreach (vdFigure fig in renderSelectAll)
				{
					if(fig.Type == "VDPOLYLINE" || fig.Type == "VDPOLYHATCH" ||
						fig.Type == "VDELLIPSE" || fig.Type == "VDBLOCK" || fig.Type == "VDINSERT" || fig.Type == "VDDIMENSION")
					{
						curSel.AddItem(fig);
					}
					else
					{
						unExCnt++;
					}
				}
			}

			renderSelectAll.RemoveAll();
	
			DrawArea.Redraw();
		}

		// 객체 선택 - Window
		private bool SelectWindowRegion(object pt, ref vdFigure figure, ref vdSelection curSel, bool removeMode)
		{
			vdSelection sel = DrawArea.GetNowSelection();

			int cnt = 0;
			unExCnt = 0;

			// 단일 선택
			if(isSingleSelect(pt, ref figure))
			{
				// 선택해제 또는 Shift 선택해제
				if(removeMode || (removeMode == false && JobKeyShift == true))
				{
					// Shift in add mode turns this one pick into a removal.
					if(removeMode == false && JobKeyShift == true)
					{
						removeMode = true ;
					}

					figure.HighLight = VdConstHighLight.VdHightLightShowNormal;
					curSel.RemoveItem(figure);

					if(removeMode == false && JobKeyShift == true)
					{
						removeMode = false ;
						JobKeyShift = false ;
					}
				}
				else
				{
					// A single pick reports 1 found even when the figure is skipped as not
					// explodable. The total is shown only when nothing was skipped.
					label.Text = label.Text + " " + 1 + " " + TC._K("FOUND");
								
					if(figure.Type == "VDPOLYLINE" || figure.Type == "VDPOLYHATCH" ||
						figure.Type == "VDELLIPSE" || figure.Type == "VDBLOCK" || figure.Type == "VDINSERT" || figure.Type == "VDDIMENSION")
					{
						curSel.AddItem(figure);
						curSel.HighLight = VdConstHighLight.VdHightLightDot;
					}
					else
					{
						unExCnt++;
					}

					if(unExCnt == 0)
					{
						label.Text = label.Text + " " + TC._K("TOTALNUM") + " " + curSel.Count;
					}
				}
			
				// Repaints the figure so its changed highlight is drawn.
				figure.Invalidate();
			}

				// 윈도우 선택
			else
			{
				// No entity is under the point, so the point becomes the first corner of a window
				// that StartSelectAtWindow completes.
				label.Text = label.Text + " " + STR_OTHERCORNER;

				DrawArea.SetNullCursor();

				firstSelPnt = pt;
				isSelecting = true;
				bool selectOk = true;
				// countBefore is the count before a removing window, so countBefore - countAfter is the number
				// removed. For example, 10 before and 7 after gives 3 removed.
				int countBefore = curSel.Count;
				int countAfter = 0;
				int removedCount = 0;
				askLev = 2;

				// Repeats only while StartSelectAtWindow fails after a right click. Any other
				// failure reports 0 found and ends the loop, and CANCEL returns false.
				while(selectOk)
				{
					if(removeMode == true || (removeMode == false && JobKeyShift == true))
					{
                        if(removeMode == false && JobKeyShift == true)
                        {
							 removeMode = true ; 
						}

						DrawArea.VirtualVdraw.FreezeEntityEvents(1);

						// Here the window runs on curSel itself in remove mode, so the drop in
						// Count equals the number of figures removed.
						if(curSel.StartSelectAtWindow(pt, removeMode))
						{
							countAfter = curSel.Count;
							removedCount = countBefore - countAfter;

							if(removedCount != 0)
							{
								// Setting the highlight to normal and then to dot repaints the set
								// after its contents changed.
								curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
								curSel.HighLight = VdConstHighLight.VdHightLightDot;

								DrawArea.Redraw();
							}

							label.Text = label.Text + " " + removedCount + " " + TC._K("REMOVED") + 
								"  " + TC._K("TOTALNUM") + " " + countAfter;
							selectOk = false;
						}
						else
						{
							if(exCmd == "CANCEL")
							{
								return false;
							}

							if( ismouseRight == true )
							{
								selectOk = true;
								
							}
							else
							{
								selectOk = false;
								label.Text = label.Text + " 0 " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count;
							}
						}

						if(removeMode == false && JobKeyShift == true)
						{
							removeMode = false ;
							JobKeyShift = false ;
						}

					}
					else
					{
						// In add mode the window fills the scratch set sel, and only explodable
						// figures are copied into curSel.
						countBefore = curSel.Count;
						curSel.HighLight = VdConstHighLight.VdHightLightDot;

						DrawArea.VirtualVdraw.FreezeEntityEvents(1);
						if(sel.StartSelectAtWindow(pt, removeMode))
						{
							cnt = sel.Count;
							label.Text = label.Text + " " + cnt + " " + TC._K("FOUND");

							foreach (vdFigure fig in sel)
							{
								if(fig.Type == "VDPOLYLINE" || fig.Type == "VDPOLYHATCH" ||
									fig.Type == "VDELLIPSE" || fig.Type == "VDBLOCK" || fig.Type == "VDINSERT" || fig.Type == "VDDIMENSION")
								{
									curSel.AddItem(fig);
								}
								else
								{
									unExCnt++;
								}
							}

							curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
							curSel.HighLight = VdConstHighLight.VdHightLightDot;

							if(unExCnt == 0)
							{
								label.Text = label.Text + " " + TC._K("TOTALNUM") + " " + curSel.Count;
							}

							// Empties the scratch set so the next window starts from nothing.
							sel.RemoveAll();

							selectOk = false;
						}
						else
						{
							if(exCmd == "CANCEL")
							{
								return false;
							}

							if( ismouseRight == true )
							{
								selectOk = true;
								
							}
							else
							{
								selectOk = false;
								label.Text = label.Text + " 0 " + TC._K("FOUND") + "  " + TC._K("TOTALNUM") + " " + curSel.Count;
							}
						}
					}
				}

				isSelecting = false;
			}
		
			return true;
		}

        #region command override method
		/// <summary>
		/// Draws the rubber-band box on each action redraw, as five points that close the rectangle
		/// from firstSelPnt to the cursor. For example, corner (0,0) and cursor (4,3) give (0,0),
		/// (4,0), (4,3), (0,3), (0,0). C draws with a dotted pen and W with a solid one, while
		/// other modes keep the current pen.
		/// </summary>
		public virtual void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
		{
			if(isSelecting == false) return;

			vdPolyline pLine = (vdPolyline)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_POLYLINE);
			vdxyzlist pts = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);

			double[] firstP = DrawArea.ObjectToPt(firstSelPnt);

			pts.Add(firstP[0], firstP[1], 0.0);
			pts.Add(e.currentPoint.x, firstP[1], 0.0);
			pts.Add(e.currentPoint.x, e.currentPoint.y, 0.0);
			pts.Add(firstP[0], e.currentPoint.y, 0.0);
			pts.Add(firstP[0], firstP[1], 0.0);
					
			if(sMode == "C")
			{
				e.render.Select_Pen(VdConstPen.VdPenDot, 7, 0.0);
			}
			else if(sMode == "W")
			{
				e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);
			}

			e.render.Drawpolyline(pts, 0.1);
		}

		public virtual void NewCommandActionDraw(object sender, object action)
		{
		}
        #endregion
		
		// 해당 Action에 해당되는 명령값 셋팅 인터페이스
		public void PosCommandString(string cmdStr)
		{
			// Input is ignored unless the selection loop is running. At level 1 a valid keyword is
			// stored in sMode, then an empty command is posted so the waiting loop can act on it.
			// An invalid entry echoes the line and the error, unless the entry is CANCEL.
			if(isCurSel == true)
			{
				if(askLev == 1)
				{
					string errCheck = GetCommandErr(cmdStr);
					if(errCheck == "OK")
					{
						// An empty entry does not overwrite sMode.
						if(cmdStr.Trim() != "")
							sMode = cmdStr.Trim();
						
						DrawArea.VirtualVdraw.PostCommandString("");
					}
					else
					{
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

						if(cmdStr != "CANCEL")
						{
							cmdLine.Text = "";
							cmdEdit.AppendText("\n"+errCheck);
						}
					}
				}
				else if(askLev == 2)
				{
					// At level 2, CommaParsing normalises a typed position and posts it as the
					// corner.
					string errCheck = GetCommandErr(cmdStr);
					if(errCheck == "OK")
					{
						DrawArea.VirtualVdraw.PostCommandString(CADCommand.CommaParsing(DrawArea, cmdStr));
					}
					else
					{
						CADCommand.ErrorCommandOut(errCheck);
					}
				}
			}
		}

		#region Check RegEx Method

		public string GetCommandErr(string cadCmd)
		{
			if(isCurSel == true)
			{
				if( askLev == 1 )
				{
					// Empty text is accepted so that Enter can end the loop.
					if(	cadCmd == "W" || cadCmd == "C" || cadCmd == "ALL" ||
						cadCmd == "P" || cadCmd == "L" || cadCmd == "" ||
						cadCmd == "ADD" || cadCmd == "REMOVE" || cadCmd == "A" || cadCmd == "R" )
					{
						return "OK";
					}
					else
					{
						string errCk = TC._K("INVALIDSELECTION") + "\n" +
							TC._K("EXPECTSAPOINTORWINDOWLASTCROSSINGALLADDREMOVEP");

						return errCk;
					}
				}
				else if(askLev == 2)
				{
					// Corner input must match the Position pattern checked by
					// CADCommand.CheckRegEx.
					string chkType = "Position";

					if(CADCommand.CheckRegEx(cadCmd, chkType) == "OK")
					{
						return "OK";
					}
					else
					{
						return TC._K("INVALIDWINDOWSPECIFICATION");
					}
				}
				else
				{
					return TC._K("INVALIDWINDOWSPECIFICATION");
				}
			}

			// Outside the selection loop this returns an empty string. PosCommandString never
			// receives it, because it checks isCurSel first.
			return "";
		}
		#endregion

        #region public Method :: GetIsSelecting()

        /// <summary>
        /// 선택행위 여부 반환
        /// </summary>
        /// <returns></returns>
        public bool GetIsSelecting()
		{
			return isSelecting;
		}

        #endregion
	}
	#endregion

    #region XrefManager class
	/// <summary>
	/// XrefManager에 대한 요약 설명입니다.
	/// </summary>
	/// 
	public class XrefManager : CADCommand
	{
		public XrefManager(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
		}

		/// <summary>
		/// Created by Run at level 1 and read by every later step and by MouseMove. Its
		/// attDlg.isUser flag gates MouseMove and decides whether Run continues after the dialog.
		/// </summary>
		XrefManagerDlg dlg;

        #region command override method
		public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
		{
			// A click moves to the next stage and keeps the value that MouseMove last set.
			this.askLevelUp();
		}
        		
		public override void KeyDown(object sender, _DVdrawEvents_KeyDownEvent e)
		{
		}
		
		public override void MouseMove( object sender, _DVdrawEvents_MouseMoveEvent e )
        {
			// While the flag is set, every mouse move re-runs the current stage so the block
			// follows the cursor. Run reads the cursor position and ignores e.x and e.y.
			if(dlg.attDlg.isUser)
			{
				Run(0, "", e.x, e.y);
			}
		}
        #endregion

		/// <summary>
		/// Returns the prompt for the current stage and advances askLevel. So Run at level 1 ends
		/// at level 2 with the insertion-point prompt shown.
		/// </summary>
		public override string Ask(string cmdStr) 
		{
			switch(askLevel)
			{
				case 1 :
					this.askLevelUp();
					return TC._K("INSERTIONPOINT");
				case 2 :
					this.askLevelUp();
					return TC._K("XSCALEFACTOR");
				case 3 :
					this.askLevelUp();
					return TC._K("ROTATIONANGLE");
				default :
					return this.STR_COMMAND;
			}
		}

		public override int Run( int inputMode, string strCmd, double x, double y )
		{

			if(askLevel == 1)
			{
				// Shows the dialog modally. If attDlg.isUser is false afterwards, the command ends
				// and returns 0.
				dlg = new XrefManagerDlg(DrawArea) ;
				dlg.Owner = _UIMgr.MainForm ;
				dlg.Initialize(_UIMgr.DialogMgr, dlg.Name, false) ;

				dlg._UIManager = _UIMgr ;
				dlg.ShowDialog(_UIMgr) ;
				if(!dlg.attDlg.isUser)
				{
					return 0;
				}
				else
				{
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					label.Text = this.Ask(strCmd);
					cmdLine.Text = "";
					cmdLine.Focus();
				}
			}
			else if(askLevel == 2)
			{
				// Calling Invalidate before and after the change repaints the block at both its
				// old and new position.
				dlg.attDlg.XrefBlock.Invalidate();
				dlg.attDlg.XrefBlock.InsertionPoint = DrawArea.VirtualVdraw.CursorPos;
				dlg.attDlg.XrefBlock.Invalidate();
			}
			else if(askLevel == 3)
			{
				double[] insPnt = DrawArea.GetObjectToPt(dlg.attDlg.XrefBlock.InsertionPoint);
				double[] currPnt = DrawArea.GetObjectToPt(DrawArea.VirtualVdraw.CursorPos);

				dlg.attDlg.XrefBlock.Invalidate();
            	// Scale is ten times the cursor's offset from the insertion point on each axis.
            	// Insertion (2,3) and cursor (2.5,3.2) give Xscale 5 and Yscale 2, and a cursor
            	// left of or below the point gives a negative factor.
            	dlg.attDlg.XrefBlock.Xscale = 10 * (currPnt[0] - insPnt[0]);
				dlg.attDlg.XrefBlock.Yscale = 10 * (currPnt[1] - insPnt[1]);
				dlg.attDlg.XrefBlock.Invalidate();
			}
			else if(askLevel == 4)
			{
				double[] insPnt = DrawArea.GetObjectToPt(dlg.attDlg.XrefBlock.InsertionPoint);
				double[] currPnt = DrawArea.GetObjectToPt(DrawArea.VirtualVdraw.CursorPos);

				dlg.attDlg
					.XrefBlock.Invalidate();
				// The reference point one unit to the right on the insertion line sets the zero
				// direction used to measure the angle to the cursor.
				dlg.attDlg.XrefBlock.Rotation = DrawArea.MeasureAngle(insPnt[0], insPnt[1],
					insPnt[0] + 1.0, insPnt[1], currPnt[0], currPnt[1]);
				dlg.attDlg.XrefBlock.Invalidate();
			}

			// Returns 0 whichever stage ran.
			return 0;
		}

		public override void Draw()
		{

		}
		public override void ReDraw()
		{

		}
	}
	#endregion
}
