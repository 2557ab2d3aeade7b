/*
 * Rotates the current selection about a picked base point. After `Run` gets the base point, the
 * library's interactive `CmdRotate` waits until typed input or a cancel ends it.
 * `PosCommandString` and `GetComnandErr` read typed text according to `askLevel`, which `Run` and
 * `ActionReference` set explicitly. They leave results in `extraCmd`, `referAngle` and the flags
 * `isReference`/`isReferAngle`. `Run` inspects these after each blocking call and applies a typed
 * angle with a second `CmdRotate`. Typing "R" starts reference mode in `ActionReference`, which
 * measures or reads a reference angle, rotates the selection back by it and then asks for the new
 * angle. Right-clicks set `isRight`, which makes the next ENTER re-prompt instead of ending. Every
 * exit regenerates dimensions and clears the selection.
 */
using System;
using System.Windows.Forms;
using DBMS;
using NORBEVIA.Resource;
using DrawLib;
using VDrawI5;
namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Summary description for Rotate.
	/// </summary>
	public class Rotate:CADCommand
	{
		/// <summary>
		/// Selection being rotated; emptied with `RemoveAll` when the command ends.
		/// </summary>
		private vdSelection curSel;
		/// <summary>
		/// Last input recorded by `GetComnandErr` (levels above 1) or `CancelCmd`; `Run` and
		/// `ActionReference` compare it with "CANCEL", "ENTER" and "R".
		/// </summary>
		private string extraCmd;
		private string postString;
		/// <summary>
		/// Angle in radians: the typed rotation at levels 3 and 5, or the reference angle at levels
		/// 4 and 6.
		/// </summary>
		private double referAngle;
		private vdmatrix Cancelmat;
		private object sPnt,fromPnt,toPnt;
		/// <summary>
		/// Set by a non-left mouse press at levels 2–6; it turns the following ENTER into a repeat
		/// of the prompt and is cleared once used.
		/// </summary>
		private bool isRight;
		/// <summary>
		/// Set when "R" is typed at level 3; `ActionReference` does nothing unless it is true.
		/// </summary>
		private bool isReference;
		/// <summary>
		/// Set when a numeric angle was typed; `Run` then applies `referAngle` with a second
		/// `CmdRotate` and clears it.
		/// </summary>
		private bool isReferAngle;
		
		public Rotate(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
			
			selectBehavior = new SelectNormal(DrawArea);
		}
		public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			base.MouseDown (sender, e);
			// Left presses record the cursor below level 5; any other button at levels 2–6 counts
			// as a right-click.
			if(e.button == (int)VDConst.Mouse.mouseLEFT)
			{
				if(askLevel < 5)
				{
					lastPosX = e.x;
					lastPosY = e.y;
				}
			}
			else if ( askLevel > 1 && askLevel < 7) isRight = true;
		}

		public override int Run(int inputMode,string strCmd,double x, double y)
		{
			bool isNewAngle = false;
			
			CommandHeadWrite(strCmd.Trim(), STR_ROTATE);

			curSel = DrawArea.GetSelection();
			// If selection fails or is empty, the command exits without rotating anything.
			if( GetSelectionEntities (ref curSel) == false ) 
			{
				DrawArea.SetDefaultCursor();
				ExitCommandString();
				return 0;
			}

			if(curSel.Count == 0)
			{
				DrawArea.SetDefaultCursor();
				ExitCommandString();
				return 0;
			}

			// Repeats only when no base point was given but a right-click occurred; every path
			// that has a base point leaves by `goto rotateEnd`.
			while(true)
			{
                askLevel = 2;

				label.Text = Ask("");
				cmdLine.Text = "";
			
				DrawArea.SetPointCursor();
				curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;

				//Get from point
				fromPnt = GetCheckedPoint();

				if( fromPnt != null ) 
				{
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

					while(true)
					{
                        askLevel = 3;

						label.Text = Ask("");
						cmdLine.Text = "";
			
						extraCmd = "";
						
						// Drawing and entity events are frozen before each library rotation call;
						// `"USER"` lets the user drag the angle interactively.
						DrawArea.VirtualVdraw.FreezeDrawEvents(1);
						DrawArea.VirtualVdraw.FreezeEntityEvents(1);
						DrawArea.VirtualVdraw.CommandAction.CmdRotate(curSel,fromPnt,"USER");

						//Cancel시 원래대로 돌리는 것 구현
						if (extraCmd == "CANCEL")
						{
							curSel.Invalidate();
							goto rotateEnd;
						}
						else if ( extraCmd == "ENTER" )
						{
							// A plain ENTER ends the command; an ENTER caused by a right-click
							// prints the requirement and asks for the angle again.
							if ( isRight == false ) goto rotateEnd;
						
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            cmdEdit.AppendText("\n" + TC._K("REQUIRESNUMERICDISTANCESECONDPOINTOROPTIONKEYWORD"));
							isRight = false;
							continue;
						}

						if (extraCmd == "R")
						{
							// If the reference step left a typed new angle, it is applied here by
							// a fixed rotation about the base point.
							bool isApplied = ActionReference(isNewAngle);
							if (isReferAngle)
							{
								isReferAngle = false;
								DrawArea.VirtualVdraw.FreezeDrawEvents(1);
								DrawArea.VirtualVdraw.FreezeEntityEvents(1);
								DrawArea.VirtualVdraw.CommandAction.CmdRotate(curSel,fromPnt,referAngle);
							}
							DrawArea.Redraw();
							// A cancelled reference step skips the echo and goes straight to
							// cleanup.
							if ( isApplied == false )	goto rotateEnd;
							DrawArea.SetDefaultCursor();
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);

							ExitCommandString();			
							goto rotateEnd;
						}
                        else if (isReferAngle)
						{	
							isReferAngle = false;
							DrawArea.VirtualVdraw.FreezeDrawEvents(1);
							DrawArea.VirtualVdraw.FreezeEntityEvents(1);
							DrawArea.VirtualVdraw.CommandAction.CmdRotate(curSel,fromPnt,referAngle);
                        }
						
					    CheckOsnap(toPnt);

						DrawArea.SetDefaultCursor();
						
					    cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						ExitCommandString();
						goto rotateEnd;
					}//End of while
				}
				else if (isRight)
				{
					isRight = false;
					extraCmd = "";
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                    cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
					continue;
				}break;
			}//End of while

			// Reached only when no base point was given. Selections of 300 or more entities get
			// one full redraw; smaller ones are redrawn entity by entity.
			if(curSel.Count>=300)
			{
				DrawArea.VirtualVdraw.FreezeDrawEvents(1);
				DrawArea.VirtualVdraw.FreezeEntityEvents(1);
				DrawArea.Redraw(); //화면 갱신
			}
			else
			if ( curSel != null )
			{
				foreach(vdFigure fig in curSel)
				{
					DrawArea.VirtualVdraw.DrawEntity(fig,0);
				}
			}

// Common exit: dimensions are regenerated for the selection before it is cleared.
rotateEnd:
			if (curSel != null) 
			{
				//선택 객체 Highlight 설정
				DrawArea.SetCurDimSel();
				DrawArea.InvalidateDimension();
				DrawArea.RegenDimension( curSel );

				curSel.RemoveAll();
				DrawArea.SetDefaultCursor();
				ExitCommandString();			
			}

			return 0;
		}

		/// <summary>
		/// Composes into `tranMat` a move of the base point to the origin, a Z rotation by
		/// `geomAngle(fromPnt, toPnt)` and a move back. The result is a rotation about `fromPnt`.
		/// </summary>
		public void GetTransMatrix(object fromPnt, object toPnt, ref vdmatrix tranMat)
		{
			double[] Start = DrawArea.GetObjectToPt(fromPnt);
			double[] End = DrawArea.GetObjectToPt(toPnt);

			tranMat.Translate(-1 * Start[0], -1 * Start[1], 0);
			double angle = DrawArea.VirtualVdraw.Utility.geomAngle(fromPnt, toPnt);
			tranMat.RotateZ(angle);
			tranMat.Translate(Start[0], Start[1], 0);

			return;
		}
		/// <summary>
		/// Same rotation as the overload above, built into a new matrix from the drawing control.
		/// </summary>
		public vdmatrix GetTransMatrix(object fromPnt, object toPnt)
		{
			double[] Start = DrawArea.GetObjectToPt(fromPnt);
			double[] End = DrawArea.GetObjectToPt(toPnt);
			
			vdmatrix tranMat = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);

			tranMat.Translate(-1 * Start[0], -1 * Start[1], 0);
			double angle = DrawArea.VirtualVdraw.Utility.geomAngle(fromPnt, toPnt);
			tranMat.RotateZ(angle);
			tranMat.Translate(Start[0], Start[1], 0);

			return tranMat;
		}
		/// <summary>
		/// Rotation by minus `referAngle` about `fromPnt`, which undoes an earlier rotation of
		/// `referAngle`; e.g. `referAngle` 0.5 turns the selection by -0.5 radians.
		/// </summary>
		public vdmatrix GetTransMatrix(object fromPnt, double referAngle)
		{
			double[] Start = DrawArea.GetObjectToPt(fromPnt);
			
			vdmatrix tranMat = (vdmatrix)DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_MATRIX);

			tranMat.Translate(-1 * Start[0], -1 * Start[1], 0);
			tranMat.RotateZ(-1 * referAngle);
			tranMat.Translate(Start[0], Start[1], 0);

			return tranMat;
		}
		/// <summary>
		/// Returns `isNewAngle`, which `Run` passes as false, unchanged unless reference mode is
		/// active. The reference angle comes from a typed value at level 4 or from two points, the
		/// second asked at level 6.
		/// </summary>
		bool ActionReference(bool isNewAngle)
		{
			//기준각도 입력이 맞는 경우
			if (isReference)
			{
                askLevel = 4;
			
				//시작문 출력
				label.Text = Ask("");
				cmdLine.Text = "";
				// Zeroed so that a typed reference value can be told apart from no value when
				// `GetPoint` yields no point.
				referAngle = 0;
				
				//Reference Angle 입력
				object cPnt = GetPoint ();
				if ( cPnt != null )
				{
                    askLevel = 6;

					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					label.Text = Ask("");
					cmdLine.Text = "";

					object slnt = GetLine(cPnt);
					if( slnt != null )
					{
						// The reference angle is the `geomAngle` between the first and second
						// reference points.
						referAngle = DrawArea.VirtualVdraw.Utility.geomAngle(cPnt, slnt);
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					}
					else 
					{
						if (extraCmd == "CANCEL") 
							return false;
						else if (isRight)
						{
							isRight = false;
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						}
						
						// Marking a new angle here skips the counter-rotation below.
						isNewAngle = true;
					}
				}
				else if ( referAngle == 0 )
				{
					if (extraCmd == "CANCEL") 
						return false;
					else if (isRight)
					{
						isRight = false;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					}
					isNewAngle = true;
				}

				if ( isNewAngle == false)
				{
					vdmatrix Tranmat = GetTransMatrix(fromPnt, referAngle);
										
                    // Tranmat에 각도가 있을 수 있고 없을 수도 있다.
                    // 해당 행렬을 프로그램을 기준으로 잡으면( referAngle )
                    // 객체에 대한 각도를 역으로 구할 수도 있다.
                    // 또한 현재는 선에 대해서 정의가 된 상태이다.
                    // entity가 pline이거나 블럭의 각도를 조절한다면
                    // entity에 대한 각도를 인자로 넘겨주는 방식으로 바꾸어야 한다.
					curSel.Transformby(Tranmat);
					isNewAngle = true;
				}
				
				//각도정보 요청문 출력
				while(true)
				{
                    askLevel = 5;

					label.Text = Ask("");
					cmdLine.Text = "";
					extraCmd = "";
					
					DrawArea.VirtualVdraw.FreezeDrawEvents(1);
					DrawArea.VirtualVdraw.FreezeEntityEvents(1);
					// The new angle is dragged interactively about the same base point.
					DrawArea.VirtualVdraw.CommandAction.CmdRotate(curSel,fromPnt,"USER");
					//Cancel시 원래대로 돌리는 것 구현
					if (extraCmd == "CANCEL")
					{
						DrawArea.VirtualVdraw.FreezeDrawEvents(1);
						DrawArea.VirtualVdraw.FreezeEntityEvents(1);
						// Rotates by `referAngle` about the base point, the inverse of the
						// `GetTransMatrix(fromPnt, referAngle)` matrix, before reporting cancel.
						DrawArea.VirtualVdraw.CommandAction.CmdRotate(curSel,fromPnt,referAngle);
						return false;
					}
					else if ( extraCmd == "ENTER" )
					{
						if ( isRight )
						{
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                            cmdEdit.AppendText("\n" + TC._K("REQUIRESNUMERICDISTANCESECONDPOINTOROPTIONKEYWORD"));
							isRight = false;
							continue;
						}
					}
					// Any input other than ENTER-by-right-click leaves the loop. A typed new angle
					// is stored by PosCommandString at level 5 and applied by Run.
					break;
				}
			}
			return isNewAngle;
		}

		/// <summary>
		/// Echoes the prompt and returns the osnap point found at the cursor; the incoming argument
		/// is discarded. When `CheckOsnap` returns false, the osnap text is printed.
		/// </summary>
		private object Success(object snapPnt)
		{
			//Snap에 대한 결과를 출력
			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			object mPOINT =  DrawArea.VirtualVdraw.CursorPos;	
			snapPnt = null;
			if (!DrawArea.CheckOsnap (mPOINT, ref snapPnt))
				TextOutOsnapCheck(osnapStr);
			
			return snapPnt;
		}

		/// <summary>
		/// Pure lookup: unlike `Offset.Ask` it never changes `askLevel`, so callers set the level
		/// before asking. Level 4 shows `referAngle` as stored, in radians.
		/// </summary>
		public override string Ask(string cmdStr)
		{
			switch(askLevel)
			{
				case 1:
					return "";
				case 2:
					return TC._K("BASEPOINT:");
				case 3:
					return TC._K("ROTATIONANGLEREFERENCE");
				case 4:
					return TC._K("REFERENCEANGLE")+" <"+referAngle+">:";
				case 5:
					return TC._K("NEWANGLE");
				case 6:
					return TC._K("SECONDPOINT:");
				default:
					return STR_COMMAND;
			}
		}

		public override void PosCommandString(string cmdStr)
		{
			base.PosCommandString (cmdStr);
			postString = cmdStr;

			//OSNAP
			if(ApplyOsnap(cmdStr)) return;

			if(askLevel == 2)
			{
				string Err = GetComnandErr(cmdStr);
				if(Err == STR_OK)
				{
					// A position such as "10,20" is normalised by `CommaParsing`, stored in `sPnt`
					// and posted so `GetCheckedPoint` returns it.
					string strPoints = CommaParsing(cmdStr);
					string[] strPoint = strPoints.Split(',');	
					sPnt = DrawArea.GetPtToObject(Convert.ToDouble(strPoint[0]), Convert.ToDouble(strPoint[1]));
					DrawArea.VirtualVdraw.PostCommandString(strPoints);
				}
				else
					ErrorCommandOut(Err);
			}
			else if(askLevel == 3)
			{
				string Err = GetComnandErr(cmdStr);
				if(Err == STR_OK)
				{
					if(cmdStr == "R")
					{
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        // The level is raised to 4 only to build the reference prompt, then
                        // restored to 3 while the running rotation is ended by the empty post.
                        askLevel = 4;

						label.Text = Ask("");
						cmdLine.Text = "";
                        askLevel = 3;

						isReference = true;
						DrawArea.VirtualVdraw.PostCommandString("");						
					}
					else if(cmdStr == "CANCEL")
					{
						return;
					}
					else
					{
						isReferAngle = true;
						// Typed degrees become radians, e.g. 45 gives about 0.785, and `Cancel`
						// stops the interactive rotation so `Run` can apply it.
						referAngle = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(Convert.ToDouble(cmdStr));
						DrawArea.VirtualVdraw.CommandAction.Cancel();
					}
				}
				else
					ErrorCommandOut(Err);
			}
			else if(askLevel == 4)
			{
				string Err = GetComnandErr(cmdStr);
				if(Err == STR_OK)
				{
					// Empty input keeps the reference prompt and posts empty input so `GetPoint`
					// returns.
					if(cmdStr == "")
					{
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						label.Text = Ask("");
						cmdLine.Text = "";
						cmdLine.Focus();
						DrawArea.VirtualVdraw.PostCommandString("");
						return;
					}	
					else
					{
						referAngle = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(Convert.ToDouble(cmdStr));
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						label.Text = Ask("");
						cmdLine.Text = "";
						DrawArea.VirtualVdraw.PostCommandString("");
					}
				}
				else
					ErrorCommandOut(Err);
			}
			else if(askLevel == 5)
			{
				string Err = GetComnandErr(cmdStr);
				if(Err == STR_OK)
				{
					// The typed new angle is stored and the interactive rotation stopped; `Run`
					// applies it because `isReferAngle` is set.
					isReferAngle = true;
					referAngle = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(Convert.ToDouble(cmdStr));
					DrawArea.VirtualVdraw.CommandAction.Cancel();
				}
				else
					ErrorCommandOut(Err);
			}
			else if(askLevel == 6)
			{
				string Err = GetComnandErr(cmdStr);
				if(Err == STR_OK)
				{
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					// The level moves to 5 early so the new-angle prompt shows while the second
					// point is posted to `GetLine`.
					askLevel = 5;
					label.Text = Ask("");
					cmdLine.Text = "";
					cmdLine.Focus();
					DrawArea.VirtualVdraw.PostCommandString(cmdStr == "" ? "" : CommaParsing(cmdStr));
					return;
					
				}
				else
					ErrorCommandOut(Err);
			}
		}
		/// <summary>
		/// At level 1 the base check is used and `extraCmd` stays untouched; at every other level
		/// the raw text is recorded first.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			if (askLevel == 1)
				return base.GetComnandErr(cadCmd);

			extraCmd = cadCmd;
			
			if (DrawArea.ExistOsnapList(cadCmd)) return STR_OK;

			if (askLevel == 2)
			{
				return CheckRegEx(cadCmd, "Position");
			}
			else if (askLevel == 3)
			{
				// Level 3 accepts "R", "CANCEL" or a number; anything else gets the
				// distance-or-keyword message.
				if (cadCmd == "R" || cadCmd == "CANCEL")	return STR_OK;
				string fmt = "Double";
                string errmsg = TC._K("REQUIRESNUMERICDISTANCESECONDPOINTOROPTIONKEYWORD");
				if( CheckRegEx(cadCmd, fmt) != STR_OK)	return errmsg;
				return CheckRegEx(cadCmd, fmt);
			}
			else if (askLevel == 4)
			{	
				if (cadCmd == "") return STR_OK;
				return CheckRegEx(cadCmd, "Double");
			}
			else if (askLevel == 5)
			{
				return CheckRegEx(cadCmd, "Double");
			}
			else if (askLevel == 6)
			{
				if (cadCmd == "") return STR_OK;
				return CheckRegEx(cadCmd, "Position");
			}
			else if (cadCmd == "ENTER" || cadCmd==""|| cadCmd==" " ) return STR_COMMAND;
			else return STR_OK;
		}
		public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
		}
		public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{
			base.CommandActionDraw (sender, e);
		}
		/// <summary>
		/// Records the cancel text in `extraCmd` so the waiting loops in `Run` and
		/// `ActionReference` see it after the library call returns.
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			base.CancelCmd (cadCmd);
			
			if(cadCmd=="CANCEL")
			{
				if (Cancelmat != null)
				{
					Cancelmat.Inverse();
					curSel.Transformby(Cancelmat);
				}
			}
			extraCmd = cadCmd;						
		}

		public int ExtraRun()
		{
			return 0;
		}
	}
}
