/*
 * Trims figures against the cutting edges held in the current selection, repeating until the user
 * cancels or presses Enter. Each pass of Run's loop picks an entity and hands it with the pick
 * point to CmdTrim. If the trimmed figure is itself a cutting edge, its pieces are selected back
 * into the edge set. The extraCmd field carries the loop's exit signal and is written by
 * CancelCmd, GetComnandErr and PosCommandString while a pick is pending. At the end, Run restores
 * normal highlighting, empties the selection and exits.
 */
using System;
using System.Windows.Forms;

using MiviTro.Geometry;
using MiviTro.Actions;
using MiviTro.Professional.vdFigures;
using NORBEVIA.Resource;
using DrawLib;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
	//************************************************************************//
	//	Using MTrimCmd
	//************************************************************************//
	public class MTrim : CADCommand
	{
		//***** Instance Field *****//
		VDrawI5.vdSelection curSel;
		string extraCmd;
		string postString;
		Object sPnt, bound;


		//************************************************************************//
		// Constructor
		//************************************************************************//
		public MTrim(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
			selectBehavior = new SelectNormal(DrawArea);
		}

		//****************************************************************************
		// Methods
		//****************************************************************************
		public override void MouseDown(Object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			// A left click (button 1) records the click position while askLevel is below 5. Any
			// other button resets askLevel to 2.
			if (e.button == 1)
			{
				if(askLevel < 5)
				{
					lastPosX = e.x;
					lastPosY = e.y;
				}
			}
			else
			{	
				askLevel = 2;
			}
		}

		public override void JobPrompt(Object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
		}
		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
		}

		public bool FindFigure(VDrawI5.vdFigure fig)
		{
			// A linear scan of the cutting edges that uses Equals, so FindFigure reports whether a
			// trimmed figure is one of the edges.
			foreach (VDrawI5.vdFigure figsel in this.curSel)
			{
				if(figsel.Equals(fig))
				return true;
			}
			return false;
		}
	
		public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
		}
		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			object sPt = null;
			object[] obj = null;
			//* Command Header Write
			//----------------------------------------------------
			CommandHeadWrite(strCmd.Trim(), "TRIM");

			//***** Get Current Selection
			curSel = DrawArea.GetSelection();
			RemoveGripSelSet();

			// Without a successful selection, or with an empty one, there are no cutting edges and
			// the command exits at once.
			if (GetSelectionEntities(ref curSel) == false || curSel.Count == 0)
			{
				DrawArea.Redraw();
				ExitCommandString();
				DrawArea.SetDefaultCursor();
				return 0;
			}

			bool flags = true;


			while (flags == true)
			{
				// askLevel is reset on every pass, so prompts and typed input are always read as
				// object picking inside the loop.
				askLevel = 2;

				label.Text = Ask(""); cmdLine.Text = "";

				obj = null;

				// extraCmd is cleared before each pick, so the checks below only see a keyword
				// entered during this pick.
				extraCmd = "";
				VDrawI5.vdFigure inFig = DrawArea.VirtualVdraw.Utility.GetEntity(ref sPt);
				if (extraCmd != "CANCEL")
				{
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				}


				if (inFig != null)
				{
					// obj pairs the picked figure with its pick point and stays null when nothing
					// is picked. bound is updated only when a figure is picked.
					obj = new object[2];
					obj[0] = inFig;
					obj[1] = sPt;
					bound = inFig.GetBoundingBox();
				}	
				// After a successful trim, CANCEL ends the loop. If the trimmed figure was a
				// cutting edge, a window one unit wider than its old bounds selects its pieces
				// back into curSel, and they are shown with dotted highlighting.
				if (DrawArea.VirtualVdraw.CommandAction.CmdTrim(curSel, obj))		//실제로 trim을 하는 함수
				{							
					if (extraCmd == "CANCEL")
					{
						flags = false;
					}

					if (FindFigure(inFig) && bound != null)
					{
						double[] p = DrawArea.GetObjectToPt(bound);
						Object v1 = DrawArea.GetPtToObject(p[0] - 1, p[1] - 1);
						Object v2 = DrawArea.GetPtToObject(p[2] + 1, p[3] + 1);

						curSel.Select("W", v1, v2);

						curSel.HighLight = VdConstHighLight.VdHightLightDot;
						curSel.Invalidate();
					}
				}
				else if (extraCmd == "CANCEL" || extraCmd == "ENTER")
				{
					// When CmdTrim returns false, only CANCEL or ENTER ends the loop. Any other
					// result asks for another pick.
					flags = false;
				}
			}			//end while
			
			

			curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
			// After CANCEL or ENTER the selection is only invalidated. Any other way out of the
			// loop echoes the last prompt line instead.
			if (extraCmd == "CANCEL" || extraCmd == "ENTER") curSel.Invalidate();
			else
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);


			if (curSel != null)
				curSel.RemoveAll();

			DrawArea.Redraw();

			ExitCommandString();
			DrawArea.SetDefaultCursor();

			return 0;
		}

		public override string Ask(string cmdStr)
		{
			// Levels 3 and 4 call askLevelUp while returning their prompt, so reading the prompt
			// also moves to the next level. Level 5 repeats the displacement prompt.
			switch (askLevel)
			{
				case 1:
					return "";
				case 2:
					return TC._K("SELECTOBJECTTOTRIM");
				case 3:
					askLevelUp();
					return TC._K("BASEPOINT:");
				case 4:
					askLevelUp();
					return TC._K("SECONDPOINTOFDISPLACEMENT");
				case 5:
					return TC._K("SECONDPOINTOFDISPLACEMENT");
			}
			return STR_COMMAND;
		}

		public override void PosCommandString(string cmdStr)
		{
			base.PosCommandString(cmdStr);
			postString = cmdStr;
			if (ApplyOsnap(cmdStr)) return;

			if (askLevel == 2)
			{
				string errStr = GetComnandErr(cmdStr);
				if (errStr == "OK")
				{
					askLevel = 2;
					// "U" runs an undo. An empty entry sets extraCmd to ENTER, so Run's loop can
					// end when CmdTrim returns false. Any other accepted entry is posted as it is.
					if (cmdStr == "U")
					{
						DrawArea.VirtualVdraw.CommandAction.Undo("");
						this.isUndo = true;
						return;
					}
					else if(cmdStr == "")
					{
						this.extraCmd = "ENTER";
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
						return;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
						return;
					}					
				}
				else
				{
					ErrorCommandOut(errStr);
				}
			}
			else if (askLevel == 3)
			{
			}
			else if (askLevel == 4)
			{
				string errStr = GetComnandErr(cmdStr);

				if (errStr == "OK")
				{
					string cmd3 = CommaParsing(cmdStr);
					string[] sY = cmd3.Split(',');
					// The normalized text's first two comma-separated fields become sPnt, so "3,4"
					// gives (3,4). This parse depends on the "Position" check having passed.
					sPnt = DrawArea.GetPtToObject(Convert.ToDouble(sY[0]), Convert.ToDouble(sY[1]));
					DrawArea.VirtualVdraw.PostCommandString(cmd3);
					return;
				}
				else
				{
					MTrim.ErrorCommandOut(errStr);
				}
			}
			else if (askLevel == 5)
			{
			}
		}

		public override string GetComnandErr(string cadCmd)
		{
			if (askLevel == 1) return base.GetComnandErr(cadCmd);

			this.extraCmd = cadCmd;

			if (DrawArea.ExistOsnapList(cadCmd))
			{
				return "OK";
			}
			else if (askLevel == 2)
			{
				// Only "", "U" and "E" are accepted at level 2. Anything else returns the message
				// asking for a point or option keyword.
				if (cadCmd == "" || cadCmd == "U" || cadCmd == "E")
				{
					return "OK";
				}
				else
					return TC._K("POINTOROPTIONKEYWORDREQUIRED");
			}
			else if (askLevel == 4)
			{
				return CheckRegEx(cadCmd, "Position");
			}
			else if (askLevel == 5)
			{
				return CheckRegEx(cadCmd, "Position");
			}
			else if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
			{
				return STR_COMMAND;
			}
			return "OK";
		}

		/// <summary>
		/// 취소
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			base.CancelCmd(cadCmd);

			// Storing the cancel keyword here lets Run's loop see "CANCEL" after the pending pick
			// returns.
			this.extraCmd = cadCmd;
		}
		public int ExtraRun()
		{
			return (0);
		}

		public override void CommandActionDraw(Object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{
			base.CommandActionDraw(sender, e);
		}

	}		// end of Class
}
