/*
 * Offsets one picked entity at a time by a shared distance, driven by `askLevel` prompts and
 * blocking point and entity requests. `Run` gets the distance, either typed or measured between
 * two points. It then calls `OffsetLoop` until cancel, enter or a right-click ends the command.
 * Typed text reaches `PosCommandString`, which validates it through `GetComnandErr`; that method
 * also records `extraCmd` and `inputType`. Accepted values are posted to the drawing control so
 * the waiting `GetCheckedPoint` or `GetEntity` call returns. `MouseDown` fills the `MODIFY_SELSET`
 * selection set by a single pick or a two-press window. Polylines are closed before offsetting,
 * and open results have their end segments joined.
 */
using System;
using AxVDrawLib5;
using VDrawI5;
using DrawLib;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Summary description for Offset.
	/// </summary>
	public class Offset:CADCommand
	{
		/// <summary>
		/// Last raw input stored by `GetComnandErr` or `CancelCmd`, or `STR_ENTER`/`STR_RIGHT` set
		/// by `PosCommandString`; `Run` and `OffsetLoop` read it to decide whether to stop.
		/// </summary>
		private string extraCmd;

		/// <summary>
		/// True between the first and second mouse press of a drag selection.
		/// </summary>
		private bool isSelecting;
		/// <summary>
		/// Screen position of the first drag press; `GetModifySelection` returns false while it is
		/// null.
		/// </summary>
		private double[] selectStartPnt;
		private string postString;
		/// <summary>
		/// Static, so the last distance carries over to later `Offset` commands and appears as the
		/// default in the distance prompt; it starts at 100.
		/// </summary>
		private static double dist = 100;
		/// <summary>
		/// "Double" or "Position" as classified by `GetComnandErr`, otherwise empty, so
		/// `PosCommandString` forwards nothing for other input.
		/// </summary>
		private string inputType;
    
		public Offset(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
        }
		public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
		{
			// The last press position is kept only below level 5.
			if(askLevel < 5)
			{
				lastPosX = e.x;
				lastPosY = e.y;
			}

			// Mouse selection is handled only at levels below 2.
			if(askLevel < 2)
			{
				if(isSelecting == false)
				{
					selectStartPnt = new double[2]{e.x, e.y};

					// If an entity lies under the cursor, this press selects just that entity and
					// no drag starts.
					if(isSingleSelect())	// single select
					{
						vdFigure FIG;
						vdSelection selobj;
						FIG = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(DrawArea.VirtualVdraw.CursorPos);
						selobj = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("MODIFY_SELSET");
						if (selobj == null)	selobj = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("MODIFY_SELSET");
						// Cleared first so the set holds only the entity just picked.
						selobj.RemoveAll();
						selobj.AddItem(FIG);

						WriteEditText();

						isSelecting = false;
						return;
					}
					isSelecting = true;
				}
				else
				{
					// The second press closes the drag rectangle begun by the first.
					GetModifySelection(e);

					selectStartPnt = null;
					isSelecting = false;

					WriteEditText();
				}
			}
		}
		/// <summary>
		/// Builds a rectangle selection from the stored start press and this press, replacing the
		/// contents of `MODIFY_SELSET`.
		/// </summary>
		bool GetModifySelection(_DVdrawEvents_MouseDownEvent e)
		{	
			vdSelection selobj = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("MODIFY_SELSET");

			if(selectStartPnt == null) return false;

			double[] selectEndPnt;
			selectEndPnt = new double[2]{e.x, e.y};

			if(selectEndPnt == null) return false;

			if(selobj == null)
				selobj = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("MODIFY_SELSET");
			selobj.RemoveAll();

			string select_type;
			select_type = "W";

			// Dragging right to left gives a crossing selection; e.g. start x=50, end x=20 uses
			// "C", while left to right uses "W".
			if(selectStartPnt[0] > selectEndPnt[0])
				select_type = "C";
			selobj.Select(select_type, DrawArea.GetPtToObject(selectStartPnt[0], selectStartPnt[1]),
											DrawArea.GetPtToObject(selectEndPnt[0], selectEndPnt[1]) );
            return true;
		}

		private bool isSingleSelect()
		{
			//single select
			vdFigure FIG;

			FIG = DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(DrawArea.VirtualVdraw.CursorPos);
			if(FIG == null) return false;
			return true;
		}

		/// <summary>
		/// Echoes the prompt and the number of selected entities; it prints nothing when the set is
		/// missing or empty.
		/// </summary>
		private void WriteEditText()
		{
			vdSelection selobj;
			selobj = this.DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("MODIFY_SELSET");

			if(selobj != null)
				if(selobj.Count != 0)
				{
                    cmdEdit.AppendText("\n" + label.Text + TC._K("FOUND") + Convert.ToString(selobj.Count));
				}
		}
		public override void KeyDown(object sender, _DVdrawEvents_KeyDownEvent e)
		{
			if(e.keyCode == 0)
			{
				postString = STR_CANCEL;
			}
		}
		/// <summary>
		/// Because `Ask` advances `askLevel`, `PosCommandString` sees level 2 while the distance
		/// prompt waits. A typed number there sets `dist` and yields no point.
		/// </summary>
		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			object sPnt=null;
			
			CommandHeadWrite(strCmd.Trim(), STR_OFFSET);

			RemoveGripSelSet();
			
			//시작문 출력
			label.Text = Ask("");
			
			DrawArea.SetPointCursor();

			sPnt = GetCheckedPoint();

			// Without a first point the typed or previous distance is kept and the command goes
			// straight to object selection.
			if(sPnt == null) 
				askLevel = 3;
			else
			{
				cmdEdit.AppendText("\n" + label.Text);
				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
				
				object tpnt = GetCheckedLine(sPnt);
				
				if (tpnt != null)
				{
					// For points (0,0) and (30,40), `dist` becomes 50.
					dist = DrawArea.VirtualVdraw.Utility.geomDistance(sPnt, tpnt);
				}	
			}

			// Ends when `OffsetLoop` returns false or `extraCmd` becomes cancel or enter.
			bool isContinue = true;
			while(isContinue)
			{
				if(extraCmd == STR_CANCEL)
				{
					ExitCommandString();
					DrawArea.SetDefaultCursor();
					return 0;
				}
                if (extraCmd == STR_ENTER)
                {
					cmdEdit.AppendText("\n" + label.Text);
					ExitCommandString();
					DrawArea.SetDefaultCursor();
					return 0;
                }
				// Reset each pass so `OffsetLoop`'s two `Ask` calls show the select prompt and
				// then the side prompt.
				askLevel = 3;
				isContinue = OffsetLoop();
            }
			
			cmdEdit.AppendText("\n" + label.Text);
			ExitCommandString();
			DrawArea.SetDefaultCursor();
			DrawArea.Redraw();

			
			return 0;
		}
		/// <summary>
		/// Returns true to keep offsetting and false when an empty side or selection input marked
		/// `STR_RIGHT`.
		/// </summary>
		bool OffsetLoop()
		{
			object selpnt=null, tpnt=null;

			cmdEdit.AppendText("\n" + label.Text);
			//시작문 출력
			label.Text = Ask("");
			cmdLine.Text = "";

			
			DrawArea.SetSelectCursor();
			vdFigure cobj = DrawArea.VirtualVdraw.Utility.GetEntity(ref selpnt);
			DrawArea.FigureHighLightSetting(cobj, true);

			CheckOsnap(selpnt);

			// A missed pick continues the loop unless the user finished with an empty input.
			if(cobj == null)
			{
				if(extraCmd == STR_RIGHT) return false;
				return true;
			}

			//PolyLine에 대한 offset결과가 이상하게 나와서 처리함
			if(cobj.Type == STR_VDPOLYLINE)
			{
				vdPolyline pLine;

				pLine = (vdPolyline)cobj;
				object startPnt = pLine.GetVertexAt(0);
				// The last vertex index is the vertex count minus one.
				object endPnt = pLine.GetVertexAt((short)(pLine.GetNumVerticies()-1));

				// First and last vertices closer than 0.01 count as coincident, so the polyline is
				// flagged closed.
				if(DrawArea.VirtualVdraw.Utility.geomDistance(startPnt, endPnt) < 0.01)
				{
					pLine.flag = VdConstPlineFlag.PlFlagCLOSE;
				}

			}
			
			cmdEdit.AppendText("\n" + label.Text);
			label.Text = Ask("");
			cmdLine.Text = "";
			cmdLine.Focus();
			
			DrawArea.SetPointCursor();
			tpnt = GetCheckedPoint();

			// With no side point, a right-finish unhighlights and stops; any other case restores
			// normal highlight and asks for a new object.
			if(tpnt == null)
			{
				if(extraCmd == STR_RIGHT)
				{
					DrawArea.FigureHighLightSetting(cobj, false);
					return false;
				}
				cobj.HighLight = VdConstHighLight.VdHightLightShowNormal;
				cobj.Invalidate();
				return true;
			}

			// The side of the offset is taken from `tpnt`; the distance is always the shared
			// `dist`.
			if(DrawArea.VirtualVdraw.CommandAction.CmdOffset(cobj, dist, tpnt))
			{
				//PolyLine에 대한 offset결과가 이상하게 나와서 처리함
				if(cobj.Type == STR_VDPOLYLINE)
				{
					vdPolyline rpLine;
					rpLine = (vdPolyline)DrawArea.VirtualVdraw.ActiveDocument.Entities.Last;	// 리턴되는 인덱스는 0인데 테스트로 마지막 넘버를 처리해 줌
					// For an open result, the first and last segments are extended as temporary
					// lines. If they meet, both end vertices move to that point, so the ends
					// coincide.
					if(rpLine.flag == VdConstPlineFlag.PlFlagOPEN)
					{
                        vdxyzlist xyzlist = (vdxyzlist)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_XYZLIST);
						xyzlist.Value = rpLine.VertexList;	// Vertex에 대한 리스트를 생성함

						object fPnt, lfPnt, fPnt1, lfPnt1;

						fPnt = xyzlist[0].Value;
						lfPnt= xyzlist[1].Value;
						fPnt1 = xyzlist[xyzlist.Count-2].Value;
						lfPnt1 = xyzlist[xyzlist.Count-1].Value;
					
						vdLine testLine;
						vdLine testLine1;

						testLine = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddLine(fPnt, lfPnt);
						testLine1 = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddLine(fPnt1, lfPnt1);

						object interPoint = testLine.IntersectWith(testLine1, VdConstInters.VdIntExtendBoth);

						if(interPoint != null)
						{
							rpLine.SetVertexAt(0, interPoint);
							rpLine.SetVertexAt((short)(xyzlist.Count-1), interPoint);
							rpLine.Invalidate();
						}
						// The temporary helper lines are erased whether or not they intersected.
						testLine.Erase();
						testLine1.Erase();
					}
				}
			}
			else
			{
				DrawArea.FigureHighLightSetting(cobj, false);
			}
			cobj.Invalidate();
			return true;
		}

		/// <summary>
		/// Levels 1–4 return their prompt and call `askLevelUp`, so each call moves one level on;
		/// any other level returns `STR_COMMAND` unchanged.
		/// </summary>
		public override string Ask(string cmdStr)
		{
			switch(askLevel)
			{
				case 1:
					askLevelUp();
					return TC._K("OFFSETDISTANCEORTHROUGH")+" <" + dist + ">:";
				case 2:
					askLevelUp();
					return TC._K("SECONDPOINT");
				case 3:
					askLevelUp();
					return TC._K("SELECTOBJECTTOOFFSET");
				case 4:
					askLevelUp();
					return TC._K("SIDETOOFFSET");
				default:
					return STR_COMMAND;
			}
		}
		/// <summary>
		/// Osnap keywords are handled first; the remaining branches depend on the level reached
		/// after the last `Ask`.
		/// </summary>
		public override void PosCommandString(string cmdStr)
		{	
			postString = cmdStr;
			if(ApplyOsnap(cmdStr)) return;
			
			if(askLevel == 2)
			{
                string ckerr = GetComnandErr(cmdStr);
                if(ckerr == STR_OK)
				{
                    // An empty entry posts empty input, ending the wait for the first point
                    // without changing `dist`.
                    if (cmdStr == "")
                    {
                        DrawArea.VirtualVdraw.PostCommandString("");
						return;
                    }
					if(inputType == "Double")
					{
						dist = Convert.ToDouble(cmdStr);
						DrawArea.VirtualVdraw.PostCommandString("");
						 return;
					}
					else if(inputType == "Position")
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
						return;
					}
				}
			}
			else if(askLevel == 3)
			{
				string ckerr = GetComnandErr(cmdStr);
				if(ckerr == STR_OK)
				{
					// Cancel posts nothing here; `extraCmd` already holds it from `GetComnandErr`.
					if(cmdStr == STR_CANCEL)
					{
						
						return;
					}
					if(inputType == "Double")
					{
						dist = Convert.ToDouble(cmdStr);
						DrawArea.VirtualVdraw.PostCommandString("");
						return;
					}
					else if(inputType == "Position")
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
						return;
					}
				}
				else
				{
					ErrorCommandOut(ckerr);
					return;
				}
			}
			else if(askLevel == 4)
			{
				string ckerr = GetComnandErr(cmdStr);
				if(ckerr == STR_OK)
				{
					// Any accepted input while an object is being picked marks `STR_ENTER`, so
					// `Run` exits after this pass.
					extraCmd = STR_ENTER;
					DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					return;
				}
				else
				{
					ErrorCommandOut(ckerr);
					return;
				}
			}
			else if(askLevel == 5)
			{
				string ckerr = GetComnandErr(cmdStr);
				if(ckerr == STR_OK)
				{
					if(cmdStr == "")
					{
						// Empty input at the side prompt marks `STR_RIGHT`, which `OffsetLoop`
						// treats as finishing the command.
						extraCmd = STR_RIGHT;
						 DrawArea.VirtualVdraw.PostCommandString(cmdStr);
						return;
					}
					DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
			}
		}
		/// <summary>
		/// Every call resets `inputType` and overwrites `extraCmd` with the raw text; osnap names
		/// are accepted at any level.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			string fmt="";
			inputType = "";
			extraCmd = cadCmd;
			
			if (DrawArea.ExistOsnapList(cadCmd)) return STR_OK;

			if(askLevel == 2)
			{
				if(cadCmd == "")	return STR_OK;
				
				fmt = "Double";
				if(CheckRegEx(cadCmd, fmt) == STR_OK)
				{
					inputType = "Double";
					return STR_OK;
				}
				fmt = "Position";
				if(CheckRegEx(cadCmd, fmt) == STR_OK)
				{
					inputType = "Position";
					return STR_OK;
				}
                return TC._K("REQUIRESNUMERICDISTANCESECONDPOINTOROPTIONKEYWORD");
			}
			else if(askLevel == 3)
			{
				if(cadCmd == STR_CANCEL || cadCmd == "")	return STR_OK;

				fmt = "Double";
				if(CheckRegEx(cadCmd, fmt) == STR_OK)
				{
					inputType = "Double";
					return STR_OK;
				}

				fmt = "Position";
				if(CheckRegEx(cadCmd, fmt) == STR_OK)
				{
					inputType = "Position";
					return STR_OK;
				}
                return TC._K("REQUIRESNUMERICDISTANCESECONDPOINTOROPTIONKEYWORD");
            }
			else if(askLevel == 4)
			{
				if(cadCmd == "" || cadCmd == STR_CANCEL)	return STR_OK; 
 				return TC._K("INVALIDSELECTION") + "\n" + TC._K("EXPECTSASINGLEOBJECT");
            }	
			else if(askLevel == 5)
			{
				if(cadCmd == "")	return STR_OK;

				fmt = "Position";
				return CheckRegEx(cadCmd, fmt);
			}
			else if (cadCmd == STR_ENTER || cadCmd == ""|| cadCmd==" " ) return TC._K("COMMAND");
            else return TC._K("POINTOROPTIONKEYWORDREQUIRED");
        }
		/// <summary>
		/// Records the cancel text so `Run`'s loop sees it on its next check.
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			base.CancelCmd (cadCmd);
			extraCmd = cadCmd;
		}
		public int ExtraRun()
		{
			return 0;
		}
	}
}
