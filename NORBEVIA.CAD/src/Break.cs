/*
 * Runs a break on one picked entity. Run blocks on the drawing control, first looping until an
 * entity is picked and then asking for a point. A plain point breaks the entity between the pick
 * point and that point. Typing F instead asks for two new points and breaks between them. Typed
 * input goes through PosCommandString and GetComnandErr, and blank prompts from the control go to
 * AddcmdEditLast; all of them share the askLevel, isF, isRight, sPnt and ePnt fields. At the end
 * the entity's original bounds are selected again and then cleared.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;

using VDrawI5;
using MiviTro.Geometry;
using MiviTro.Actions;
using MiviTro.Render;
using MiviTro.Serialize;

using DrawLib;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// CarDraw Command의 Break에 대응되는 클래스.
	/// </summary>
	public class Break : CADCommand
	{
		/// <summary>
		/// Selection that holds the picked entity while the command runs; it is emptied before Run
		/// returns.
		/// </summary>
		vdSelection	        curSel;
		/// <summary>
		/// Last command string seen by GetComnandErr or CancelCmd; the entity-pick loop in Run
		/// checks it for CANCEL and ENTER.
		/// </summary>
		string				extraCmd;

		string				postString;
		/// <summary>
		/// Set when F is typed at ask level 2 or 3, which switches Run to its two-point branch.
		/// </summary>
		bool				isF;
		/// <summary>
		/// sPnt and ePnt hold point objects taken from typed coordinates or the cursor position;
		/// AddcmdEditLast turns them back into "x,y" strings to post.
		/// </summary>
		object			    sPnt = null;		
		object             	ePnt = null;
		/// <summary>
		/// Set by a non-left mouse press during ask level 3 or 4. Run reads it after a point
		/// request returns null, prints a reminder, asks again and clears it.
		/// </summary>
		bool				isRight;

		public Break(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
		}


		public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			// Cleared on every press so that only the latest press counts.
			isRight = false;
			if(e.button == 1)
			{
				// Positions are recorded only for left presses below ask level 5.
				if(this.askLevel < 5)
				{
					lastPosX = e.x;
					lastPosY = e.y;
				}
			}
			else
			{
				if(this.askLevel == 3 || this.askLevel == 4)
					isRight = true;
			}
		}


		public override int Run( int inputMode, string strCmd, double x, double y )
		{
			vdFigure entity = null;
			object hitpoint = null;
			object curWindow = null;

			CommandHeadWrite(strCmd.Trim(),"BREAK");

			this.RemoveGripSelSet();	//그립선택 flag 제거

			//개체 선택 시작
			this.curSel = this.DrawArea.GetSelection();

			// Blocks on GetEntity until an entity is hit. A miss prints a message and asks again,
			// while CANCEL or ENTER seen in extraCmd ends the command without breaking anything.
			bool entityPick = true;
			while(entityPick)
			{
				if(this.extraCmd == "CANCEL")
				{
					this.ExitCommandString();
					return 0;
				}

				if(this.extraCmd == "ENTER")
				{
					cmdEdit.AppendText( "\n" + label.Text );
					this.ExitCommandString();
					return 0;
				}

				this.askLevel = 1;
				label.Text = Ask("");
				this.DrawArea.SetSelectCursor();
				entity = this.DrawArea.VirtualVdraw.Utility.GetEntity(ref hitpoint);
				this.DrawArea.SetDefaultCursor();

				if(entity == null)
				{
					cmdEdit.AppendText("\n" + TC._K("NOOBJECTFOUND_"));
				}
				else
				{
					this.curSel.AddItem(entity);
					// The selection bounds are kept so the same area can be selected again after
					// the break.
					curWindow = this.curSel.GetBoundExtends();
					entity.HighLight = VdConstHighLight.VdHightLightDot;
					entity.Invalidate();
					entityPick = false;
				}
			}
			
			// 개체 선택끝

			//첫번째 Break 기준점 선택.
			object BrkPoint, BrkPoint2, BrkPoint3;

			bool exitLoop =false;
			while(!exitLoop)
			{
				this.askLevel =2;
				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
				this.DrawArea.SelectionHighLightSetting(curSel,true);

				this.DrawArea.SetPointCursor();
				// Level 3 is set before the point request, so typed input is checked with the
				// level-3 rules, which also accept F.
				this.askLevel =3;
				BrkPoint = GetCheckedPoint();

				this.DrawArea.SetDefaultCursor();
				// A point here breaks the entity between the original pick hitpoint and this
				// point, which ends the command.
				if(BrkPoint != null)
				{
					cmdEdit.AppendText( "\n" + label.Text );

					this.DrawArea.InvalidateDimension(entity);
					this.DrawArea.VirtualVdraw.CommandAction.CmdBreak(entity,hitpoint,BrkPoint);
					this.ExitCommandString();
					break;
				}
				else if(this.isF)
				{
					cmdEdit.AppendText( "\n" + label.Text );

					// F branch: asks for a first point at level 3 and a second at level 4, then
					// breaks between them. A null without a right press drops the break.
					bool breakLoop = true;
					while(breakLoop)
					{
						this.askLevel =3;
						label.Text = Ask("");
						cmdLine.Text = "";
						cmdLine.Focus();

						this.DrawArea.SetPointCursor();
						BrkPoint2 = GetCheckedPoint();

						this.DrawArea.SetDefaultCursor();
						if(BrkPoint2 != null)
						{
							cmdEdit.AppendText( "\n" + label.Text );
							while(true)
							{
								this.askLevel =4;
								label.Text = Ask("");
								cmdLine.Text = "";
								cmdLine.Focus();

								this.DrawArea.SetPointCursor();
								BrkPoint3 = GetCheckedPoint();

								this.DrawArea.SetDefaultCursor();
								if(BrkPoint3 != null)
								{
									cmdEdit.AppendText( "\n" + label.Text );

									this.DrawArea.VirtualVdraw.CommandAction.CmdBreak(entity, BrkPoint2, BrkPoint3);
									this.ExitCommandString();

									breakLoop = false;
									break;
								}
								else if(this.isRight)
								{
									cmdEdit.AppendText( "\n" + label.Text + cmdLine.Text );
									cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
									this.isRight = false;
								}
								else
								{
									breakLoop = false;
									break;
								}
							}
						}
						else if(this.isRight)
						{
							cmdEdit.AppendText( "\n" + label.Text + cmdLine.Text );
							cmdEdit.AppendText("\n" +TC._K("POINTOROPTIONKEYWORDREQUIRED"));
							this.isRight = false;
						}
						else
						{
							breakLoop = false;
						}
					}

					break;
				}
				else if(this.isRight)
				{
					cmdEdit.AppendText( "\n" + label.Text + cmdLine.Text );
					cmdEdit.AppendText("\n" + TC._K("POINTOROPTIONKEYWORDREQUIRED"));
					this.isRight = false;
				}
				else
				{
					// A null point with neither F nor a right press leaves the loop without
					// breaking.
					exitLoop = true;
				}
			}
			
			// 선택부분 원위치
			double[] Pt = this.DrawArea.GetObjectToPt(curWindow);
			// Turns the stored bounds into two corner points and selects them again with a
			// crossing selection, then turns highlighting off and empties the selection.
			object pt1 = this.DrawArea.GetPtToObject(Pt[0],Pt[1]);
			object pt2 = this.DrawArea.GetPtToObject(Pt[2],Pt[3]);
			this.curSel.Select("C",pt1,pt2);
			this.DrawArea.SelectionHighLightSetting(curSel,false);

			if(this.curSel != null)
			{
				this.curSel.Invalidate();
				this.curSel.RemoveAll();
			}

			this.ExitCommandString();
			return 0;
		}
		
		public override string Ask(string cmdStr)
		{
			// Maps the ask level to a prompt key: level 2 offers a second point or F, levels 3 and
			// 4 ask for the first and second point, and any other level gives the command prompt.
			switch(askLevel)
			{
				case 1:
					return TC._K("SELECTEDENTITIES");
				case 2:
					return TC._K("ENTERSECONDPOINTORFFORFIRSTPOINT");
				case 3:
					return TC._K("ENTERFIRSTPOINT");
				case 4:
					return TC._K("ENTERSECONDPOINT");
				default:
				return TC._K("COMMAND");
			}
		}

		public override void PosCommandString(string cmdStr)
		{
			postString = cmdStr;

			// Object-snap keywords are handled by ApplyOsnap and skip the level-specific handling.
			if(ApplyOsnap(cmdStr)) 
				return;

			if(askLevel ==1) //entity선택고
			{
				// Any text at level 1 posts an empty string to the control.
				this.DrawArea.VirtualVdraw.PostCommandString("");
			}
			else if(askLevel ==2)//첫번째 기준점
			{
				string ans = this.GetComnandErr(cmdStr);
				if(ans == "OK")//옳바른 명령이면
				{
					// At level 2 a valid F only sets the flag; nothing is posted.
					if(cmdStr == "F")
					{
						this.isF =true;
					}
				}
				else
					ErrorCommandOut(ans);
			}
			else if(askLevel == 3)
			{
				string ans = this.GetComnandErr(cmdStr);
				if(ans == "OK")
				{
					// F at level 3 sets the flag and posts an empty string instead of coordinates.
					if(cmdStr == "F")
					{
						this.isF =true;
						this.DrawArea.VirtualVdraw.PostCommandString("");
						return;
					}

					// The first two fields of the comma-parsed string become sPnt, and the whole
					// string is posted. For example, if the parsed string is "10,20", sPnt is
					// built from 10 and 20.
					string postStr = CommaParsing(cmdStr);
					string[] tpStrArr = postStr.Split(',');
					this.sPnt = this.DrawArea.GetPtToObject(Convert.ToDouble(tpStrArr[0]),Convert.ToDouble(tpStrArr[1]));
					this.DrawArea.VirtualVdraw.PostCommandString(postStr);
				}
				else
					ErrorCommandOut(ans);
			}
			else if(askLevel == 4)
			{
				string ans = this.GetComnandErr(cmdStr);
				if(ans == "OK")
				{
					string postStr = CommaParsing(cmdStr);
					string[] tpStrArr = postStr.Split(',');
					// Level 4 parses and posts the same way, and it also stores into sPnt.
					this.sPnt = this.DrawArea.GetPtToObject(Convert.ToDouble(tpStrArr[0]),Convert.ToDouble(tpStrArr[1]));
					this.DrawArea.VirtualVdraw.PostCommandString(postStr);
				}
				else
					ErrorCommandOut(ans);
			}
		}

		public override string GetComnandErr(string cadCmd)
		{
			// Records every checked string so that Run can see CANCEL or ENTER.
			extraCmd = cadCmd;
			
			// Object-snap names are accepted at every level.
			if(this.DrawArea.ExistOsnapList(cadCmd))
				return "OK";

			if(askLevel == 1)
			{
				// At level 1 only an empty string is valid; anything else returns the
				// invalid-selection message.
				if(cadCmd == "") return "OK";
				return TC._K("INVALIDSELECTION");
			}
			else if(askLevel == 2)
			{
				return CheckRegEx(cadCmd,"Position");
			}
			else if(askLevel == 3)
			{
				// Level 3 also accepts F; levels 2, 4 and 5 must match the Position pattern.
				if(cadCmd == "F")
					return "OK";

				return CheckRegEx(cadCmd,"Position");
			}
			else if(askLevel == 4)
			{
				return CheckRegEx(cadCmd,"Position");
			}
			else if(askLevel == 5)
			{
				return CheckRegEx(cadCmd,"Position");
			}
			else
			{
				// Outside levels 1 to 5, a blank or ENTER returns the command prompt text as the
				// error, and anything else is OK.
				if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
					return TC._K("COMMAND");
				else
					return "OK";
			}
		}

		public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			string text = e.promptText;

			// Non-blank prompts from the control update the label; blank or single-space prompts
			// go to AddcmdEditLast.
			if(text != " " && text != string.Empty) 
				CadPrompt(text, e);
			else 
				AddcmdEditLast(text, e);
		}

		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			// Level 1 moves to 2 here when the control prompts after selection.
			if(askLevel == 1)
			{
				askLevel =2;
				label.Text = TC._K("SELECTEDENTITIES");
				cmdLine.Text = "";
			}
			else if(askLevel == 2)
			{
				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
				this.DrawArea.SelectionHighLightSetting(this.curSel,true);
			}
			else if(askLevel == 4)
			{
				// At level 4 only the F branch refreshes the prompt and removes the selection
				// highlight.
				if(isF)
				{
					label.Text = Ask("");
					cmdLine.Text = "";
					cmdLine.Focus();
					
					this.DrawArea.SelectionHighLightSetting(this.curSel,false);
				}
			}
			else if(askLevel == 5)
			{
				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
			}
		}

		public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			if(askLevel == 2)
			{	
				// At level 2 the cursor position is kept as sPnt only if no point was typed.
				if(this.sPnt == null)
				{
					this.sPnt =	this.DrawArea.VirtualVdraw.CursorPos;
				}
			}
			else if(askLevel ==3)
			{
				if(isF)
				{
					// With F, the cursor position at level 3 becomes the start point.
					this.sPnt =	this.DrawArea.VirtualVdraw.CursorPos;
				}
				else
				{
					// Without F, the cursor becomes ePnt and sPnt is posted as "x,y" text; for
					// example, sPnt at 12.5, 3 posts "12.5,3". The level then moves to 4, so the
					// next blank prompt posts ePnt.
					this.ePnt =	this.DrawArea.VirtualVdraw.CursorPos;

					double [] Point = this.DrawArea.GetObjectToPt(this.sPnt);
					this.DrawArea.VirtualVdraw.PostCommandString(Convert.ToString(Point[0]) + "," + Convert.ToString(Point[1]));
					this.askLevel =4;

					return;
				}
			}
			else if(askLevel == 4)
			{
				// Outside the F branch, ePnt is posted as text at level 4.
				if(this.isF == false)
				{
					double [] Point = this.DrawArea.GetObjectToPt(this.ePnt);
					this.DrawArea.VirtualVdraw.PostCommandString(Convert.ToString(Point[0]) + "," + Convert.ToString(Point[1]));
				}
			}
		}

		public override void CancelCmd(string cadCmd)
		{
			// Stores the cancel string after the base handling, so the entity-pick loop in Run can
			// test it.
			base.CancelCmd(cadCmd);
			extraCmd = cadCmd;
		}

		/// <summary>
		/// Does no work and returns 0.
		/// </summary>
		public int ExtraRun()
		{
			
			return 0;
		}
	}
}
