/*
 * Copies entities to the clipboard through the drawing control's clip-copy action, using the
 * current selection when it has entities and otherwise asking the user to select. The clipboard is
 * first set to an empty string, then Run copies and closes the command line. askLevel drives the
 * prompts in Ask and the checks in PosCommandString and GetComnandErr, which parse typed base and
 * second points and post them to the pending action. JobPrompt moves the prompt on and highlights
 * the selection again once level 2 is reached.
 */
namespace NORBEVIA.CAD.Entities
{
	using System;
	using DrawLib;
	using AxVDrawLib5;
	using NORBEVIA.Resource;
	using VDrawI5;
	using System.Windows.Forms;

	public class ClipCopy : CADCommand
	{
		#region Variables
		vdSelection	curSel;
		string extraCmd;
		string postString;
		object sPnt;
		#endregion
		
		#region Constructor
		public ClipCopy(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
			selectBehavior = new SelectNormal(DrawArea);
		}
		#endregion
		
		#region Method
		public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
		{
			if(askLevel < 5)
			{
				lastPosX = e.x;
				lastPosY = e.y;
			}
		}
		/// <summary>
		/// Both branches set askLevel to 2 before copying so the prompt handler reacts; only an
		/// interactively selected set is unhighlighted and emptied afterwards.
		/// </summary>
		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			Clipboard.SetDataObject(""); //지우기용으로 설정
			CommandHeadWrite(strCmd.Trim(), "COPYCLIP");
			curSel	= DrawArea.GetSelection();
			if(curSel.Count > 0)
			{
				askLevel = 2;
				cmdEdit.AppendText("\n" + curSel.Count + " " + TC._K("FOUND"));

				if(!(DrawArea.VirtualVdraw.CommandAction.CmdClipCopy(curSel)))
				{
					// A failed copy redraws only when the last input was the cancel keyword.
					if(extraCmd == "CANCEL") DrawArea.Redraw();      
				}
			}
			else if(GetSelectionEntities(ref curSel) && curSel.Count != 0)
			{
				askLevel = 2;
				if(!(DrawArea.VirtualVdraw.CommandAction.CmdClipCopy(curSel)))
				{
					if(extraCmd == "CANCEL") DrawArea.Redraw();      
				}
				DrawArea.SelectionHighLightSetting(curSel, false);

				curSel.Invalidate();
				if (curSel != null) curSel.RemoveAll();                  	
			}
			ExitCommandString();
			DrawArea.SetDefaultCursor();
			return 0;
		}
		/// <summary>
		/// Levels 2 to 4 raise askLevel before returning their prompt; level 5 repeats the
		/// second-point prompt without advancing, so further second points can be entered.
		/// </summary>
		public override string Ask(string cmdStr)
		{
			switch (askLevel)
			{
				case 1:
					return "";
				case 2:
					askLevelUp();
					return TC._K("BASEPOINTORDISPLACEMENTMULTIPLE");
				case 3:
					askLevelUp();
					return TC._K("BASEPOINT:");
				case 4:
					askLevelUp();
					return TC._K("SECONDPOINTOFDISPLACEMENT");
				case 5:
					return TC._K("SECONDPOINTOFDISPLACEMENT");
				default:
					return TC._K("COMMAND");
			}
		}
		/// <summary>
		/// Each input goes to the selection behaviour first, then is handled by level.
		/// </summary>
		public override void PosCommandString(string cmdStr)
		{
			selectBehavior.PosCommandString(cmdStr);			
			postString	= cmdStr;
			
			if(askLevel == 1)
			{
				string errStr	= GetComnandErr(cmdStr);
				if(errStr == "OK")
				{
					askLevel	= 2;
					DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
				else CADCommand.ErrorCommandOut(errStr);
			}
			else if(askLevel == 3)
			{
				string errStr		= GetComnandErr(cmdStr);

				if(errStr == "OK")
				{
					if (cmdStr == "M")
					{
						cmdEdit.AppendText("\n" + label.Text + cmdStr);
						label.Text = Ask("");
						cmdLine.Text = "";
						cmdLine.Focus();
					}
					else
					{
						string tmpCmdStr = CommaParsing(cmdStr);
						string[] tmpCmd = tmpCmdStr.Split(',');

						// Coordinates must split into two numbers, so 10,20 gives px 10 and py 20;
						// anything else reports an error and posts nothing.
						double px, py;
						if (tmpCmd.Length < 2 || !double.TryParse(tmpCmd[0], out px) || !double.TryParse(tmpCmd[1], out py))
						{
							CADCommand.ErrorCommandOut(TC._K("COMMAND"));
							return;
						}
						sPnt = DrawArea.GetPtToObject(px, py);
						DrawArea.VirtualVdraw.PostCommandString(tmpCmdStr);
					}
				}
				else CADCommand.ErrorCommandOut(errStr);
			}
			else if(askLevel == 4)
			{
				string errStr		= GetComnandErr(cmdStr);
				if(errStr == "OK")
				{
					string tmpCmdStr = CommaParsing(cmdStr);
					string[] tmpCmd = tmpCmdStr.Split(',');
					double px, py;
					if (tmpCmd.Length < 2 || !double.TryParse(tmpCmd[0], out px) || !double.TryParse(tmpCmd[1], out py))
					{
						CADCommand.ErrorCommandOut(TC._K("COMMAND"));
						return;
					}
					sPnt = DrawArea.GetPtToObject(px, py);
					DrawArea.VirtualVdraw.PostCommandString(tmpCmdStr);					
				}
				else CADCommand.ErrorCommandOut(errStr);
			}
			else if(askLevel == 5)
			{
				string errStr		= GetComnandErr(cmdStr);
				if(errStr == "OK")
				{
					// An empty entry at level 5 ends the command action.
					if(cmdStr == "")
					{
						DrawArea.VirtualVdraw.CommandAction.Cancel();
					}
					else
					{
						string tmpCmdStr = CommaParsing(cmdStr);
						DrawArea.VirtualVdraw.PostCommandString(tmpCmdStr);
					}
				}
				else CADCommand.ErrorCommandOut(errStr);
			}
		}
		/// <summary>
		/// Level 1 uses the base check; other levels record the input in extraCmd and reject only
		/// blank input.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			if(askLevel == 1) return base.GetComnandErr(cadCmd);
			else
			{
				extraCmd = cadCmd;
			}
			if(askLevel != 1)
			{
				if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
				{
					return TC._K("COMMAND");
				}
				else return "OK";
			}
			else return "OK";
		}
		public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
		{
			string txt = e.promptText;

			if(txt != " " && txt != string.Empty)
				CadPrompt(txt, e);
		}
		/// <summary>
		/// At level 2 the prompt moves on through Ask and the selection is highlighted again.
		/// </summary>
		public void CadPrompt(string text, _DVdrawEvents_JobPromptEvent e)
		{
			if(askLevel == 2)
			{
				label.Text = Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
				DrawArea.SelectionHighLightSetting(curSel, true);
			}
		}
		/// <summary>
		/// Keeps the keyword so Run can tell a cancelled copy.
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			base.CancelCmd(cadCmd);
			extraCmd = cadCmd;
		}
		public int ExtraRun()
		{
			return 0;
		}
		#endregion
	}
}
