/*
 * Explodes polylines, polyhatches, blocks, inserts and dimensions from the current selection into
 * their component figures. Each new piece gets its line weight from its pen width, and the pen
 * width is then reset to zero. The pieces are gathered by window-selecting an area slightly larger
 * than each original's bounds into a "TEMP_SEL" set, which is handed to the command action.
 * Ellipses and every other type are counted and reported instead of being exploded. Both
 * selections are emptied at the end. askLevel, shared by Run, Ask, CadPrompt and the input
 * handlers, sets how typed input is read: level 2 takes "", "U" or "E", and level 4 takes
 * coordinates.
 */
using System;
using System.Windows.Forms;


using MiviTro.Geometry;
using MiviTro.Actions;
using MiviTro.Professional.vdFigures;

using DrawLib;
using VDrawI5;
using NORBEVIA.Resource;


namespace NORBEVIA.CAD.Entities
{
	//************************************************************************//
	//	Using ExplodeCmd
	//************************************************************************//
	public class Explode : CADCommand
	{
		//***** Instance Field *****//
		VDrawI5.vdSelection curSel;
		string extraCmd;
		string postString;
		Object sPnt;

		//************************************************************************//
		// Constructor
		//************************************************************************//
		public Explode(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
			// Object picking for this command is delegated to a SelectExplode behavior bound to
			// the same draw tool.
			selectBehavior = new SelectExplode(DrawArea);
		}

		//****************************************************************************
		// Methods
		//****************************************************************************
		public override void MouseDown(Object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			// The base handler runs first. The click position is recorded only while askLevel is
			// below 5.
			base.MouseDown(sender, e);
			if(askLevel < 5)
			{
				lastPosX = e.x;
				lastPosY = e.y;
			}
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			VDrawI5.vdSelection newSel;
			// These counters track figures left intact so they can be reported after the loop.
			int unExplodable = 0;
			int unEllipses = 0;

			//* ComND Header Write
			//----------------------------------------------------
			CommandHeadWrite(strCmd.Trim(), "EXPLODE");
			//--------Menu & VDrawWorks에서 선택된 화면layer의 figher로부터선택 가능한 object들을 selected set를 생성--------
			
			curSel = DrawArea.GetSelection();

			// If the selection step fails, the highlight is removed, the view is redrawn and the
			// selection is cleared before the command exits.
			if (GetSelectionEntities(ref curSel) == false)
			{
				DrawArea.SetDefaultCursor();
				DrawArea.SelectionHighLightSetting(curSel, false);
				DrawArea.Redraw();
				ExitCommandString();
				curSel.RemoveAll();
				return 0;
			}
			
			// Level 2 makes Ask, CadPrompt and PosCommandString treat further input as object
			// selection.
			askLevel = 2;

			newSel = DrawArea.VirtualVdraw.ActiveDocument.Selections.Add("TEMP_SEL");
			Object[] obj;
			foreach (VDrawI5.vdFigure fig in curSel)
			{
				// Only these five type strings are exploded. "VDELLIPSE" is counted on its own,
				// and any other type is counted as unexplodable.
				if(fig.Type == "VDPOLYLINE" || fig.Type == "VDPOLYHATCH" || fig.Type == "VDBLOCK" || fig.Type == "VDINSERT" || fig.Type == "VDDIMENSION")
				{
					Object bound = fig.GetBoundingBox();
					double[] p = DrawArea.GetObjectToPt(bound);
					// The box is grown by one unit on each side, so a box from (0,0) to (10,5)
					// becomes a window from (-1,-1) to (11,6). This lets the window catch pieces
					// that lie on the original's edge.
					Object v1 = DrawArea.GetPtToObject(p[0] - 1, p[1] - 1);
					Object v2 = DrawArea.GetPtToObject(p[2] + 1, p[3] + 1);

					//***** Explode Action
					obj = (Object[])fig.Explode(false);
					foreach (Object objex in obj)
					{
						VDrawI5.vdFigure figex = (VDrawI5.vdFigure)objex;

						//***** Set the Line Weight Property
						figex.LineWeight = (VdConstLineWeight)(int)figex.PenWidth;
						figex.PenWidth = 0.0;
					}

					// The window selection runs only after the explode, so it collects the new
					// pieces.
					newSel.Select("W", v1, v2);
				}
				else if(fig.Type == "VDELLIPSE")
					++unEllipses;
				else
					++unExplodable;
			}
			
			DrawArea.VirtualVdraw.CommandAction.CmdSelect(newSel);
			if (unExplodable != 0)
				cmdEdit.AppendText("\n" + unExplodable + " " + TC._K("WERENOTABLETOBEEXPLODED"));
			if (unEllipses != 0){
				// Each ellipse gets its own message line, while all other skipped figures share
				// one counted line. For example, 2 ellipses and 3 other figures produce one "3 …"
				// line and two ellipse lines.
				for(int i = 0; i < unEllipses; i++)
					cmdEdit.AppendText("\n" + TC._K("CANNOTEXPLODEELLIPSE"));
			}
			//***** Get End Coordinate
			Object sPt = DrawArea.VirtualVdraw.CursorPos;
			CheckOsnap(sPt);

			// The selection is read again and unhighlighted. Then both TEMP_SEL and the selection
			// are emptied, so no selection is left behind when the command exits.
			curSel = DrawArea.GetSelection();
			//********************************************
			//Grip Selection Set의 gripping 을 감춤.
			DrawArea.SelectionHighLightSetting(curSel, false);
			DrawArea.Redraw();
			if (curSel != null)
			{
				newSel.RemoveAll();
				curSel.Invalidate();
				curSel.RemoveAll();
			}
			ExitCommandString();
			DrawArea.SetDefaultCursor();
			return 0;
		}

		public override string Ask(string cmdStr)
		{
			// Level 1 shows no prompt, level 2 shows the selection prompt, and every other level
			// returns STR_COMMAND.
			switch (askLevel)
			{
				case 1:
					return "";
				case 2:
					return TC._K("SELECTOBJECTTOEXTEND");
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
					// "U" runs an undo and sets isUndo. Any other accepted entry ("" or "E") is
					// posted unchanged.
					if (cmdStr == "U")
					{
						DrawArea.VirtualVdraw.CommandAction.Undo("");
						this.isUndo = true;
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
					// The normalized text is split on commas, and its first two fields become the
					// X and Y of sPnt, so "3,4" gives (3,4). This parse depends on the "Position"
					// check having passed.
					string cmd3 = CommaParsing(cmdStr);
					string[] sY = cmd3.Split(',');
					sPnt = DrawArea.GetPtToObject(Convert.ToDouble(sY[0]), Convert.ToDouble(sY[1]));
					DrawArea.VirtualVdraw.PostCommandString(cmd3);
					return;
				}
				else
				{
					Explode.ErrorCommandOut(errStr);
				}
			}
			else if (askLevel == 5)
			{
			}
		}

		public override string GetComnandErr(string cadCmd)
		{
			// Level 1 is handed to the base check before extraCmd is recorded.
			if (askLevel == 1) return base.GetComnandErr(cadCmd);

			this.extraCmd = cadCmd;

			if (DrawArea.ExistOsnapList(cadCmd))
			{
				return "OK";
			}
			else if (askLevel == 2)
			{
				// Only "", "U" and "E" are accepted here. Anything else returns the message asking
				// for a point or option keyword.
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

		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			// Level 2 redisplays the selection prompt and turns the highlight on. Levels 3 and 4
			// force level 4 and turn the highlight off. Level 5 only refreshes the prompt, and any
			// other level shows the text passed in.
			if (askLevel == 2)
			{
				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();

				DrawArea.SelectionHighLightSetting(curSel, true);
			}
			else if (askLevel == 3 || askLevel == 4)
			{
				askLevel = 4;

				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();

				DrawArea.SelectionHighLightSetting(curSel, false);
			}
			else if (askLevel == 5)
			{
				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
			}
			else
			{
				label.Text = text;
				cmdLine.Text = "";
			}		
		}

		public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			// Echoes the prompt and the typed text to the history, then ends the command string.
			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			ExitCommandString();
		}

		/// <summary>
		/// 취소
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			base.CancelCmd(cadCmd);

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
