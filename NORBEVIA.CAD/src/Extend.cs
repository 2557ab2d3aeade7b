/*
 * Drives the drawing engine's interactive extend on the current selection. Run gathers the
 * selection, sets askLevel to 2 and isSeleted, and calls CmdExtend. When CmdExtend returns, the
 * prompt line is echoed unless the command was cancelled, the highlight is cleared and the
 * selection emptied. While CmdExtend runs, JobPrompt events reach CadPrompt, which updates the
 * label and highlight according to askLevel. Typed text goes through PosCommandString, where U
 * undoes the last step and other accepted text is posted back to the engine. A click with any
 * button other than the left one resets askLevel to 2.
 */
using System;
using System.Windows.Forms;
using DrawLib;
using VDrawI5;
using AxVDrawLib5;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Extend에 대한 요약 설명입니다.
	/// </summary>
	public class Extend : CADCommand
	{
		
		vdSelection	curSel;
		string		extraCmd;
		string		postString;

		object sPnt;
		/// <summary>
		/// Set by Run so the first engine prompt after the start does not echo a line to the
		/// history.
		/// </summary>
		bool	isSeleted;
		
		public Extend(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
			selectBehavior	= new SelectNormal(DrawArea);
		}

		public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
		{
			if(e.button == 1)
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
				return;
				
			}
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			CommandHeadWrite(strCmd.Trim(), "EXTEND");
			curSel		=	DrawArea.GetSelection();
			
			if(GetSelectionEntities(ref curSel))
			{
				if(curSel.Count !=0)
				{
						askLevel = 2;
						isSeleted	=	true;
						
						DrawArea.VirtualVdraw.CommandAction.CmdExtend(curSel, "USER");

						DrawArea.Redraw();
						curSel = DrawArea.GetSelection();
                        
						if (extraCmd != "CANCEL")
							cmdEdit.AppendText("\n" + label.Text);

						DrawArea.SelectionHighLightSetting(curSel, false);
						if(curSel != null)
						{
							DrawArea.Redraw(); 
							curSel.RemoveAll();
						}
				}
			}
			
			this.ExitCommandString();
	
			DrawArea.SetDefaultCursor();

			return 0;
		}
		private void ExtendLoop(vdSelection	curSel)
		{
			if(isUndo)
			{
				isUndo = false;
				if(DrawArea.VirtualVdraw.CommandAction.CmdTrim(curSel, "USER"))
				{
					ExtendLoop(curSel);
					return;
				}
				else
				{
					if(isUndo)
					{
						ExtendLoop(curSel);
					}
				}
			}
		}

		public override string Ask(string cmdStr)
		{

			switch(askLevel)
				{
					case 1:
						return "";
			
					case 2:
						return TC._K("SELECTOBJECTTOEXTEND");
				
					default:
						return	base.STR_COMMAND;
				}
		}

		public override void PosCommandString(string cmdStr)
		{
			base.PosCommandString(cmdStr);
			
			string rtnStr;
			postString = cmdStr;
			if(ApplyOsnap(cmdStr))
			{
				return;
			}
			if(askLevel == 2)
			{
				rtnStr	=	GetComnandErr(cmdStr);
				
				if(rtnStr == "OK")
				{
					askLevel = 2;
					// U undoes through the engine and sets the base isUndo flag instead of posting
					// the text.
					if(cmdStr == "U")
					{
						DrawArea.VirtualVdraw.CommandAction.Undo("");
						isUndo	=	true;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}

			else if(askLevel == 3)
			{
			}

			else if(askLevel == 4)
			{
				rtnStr	=	GetComnandErr(cmdStr);
				
				if(rtnStr == "OK")
				{
					// This relies on the Position check in GetComnandErr for two convertible
					// parts. For 3,4 the point (3,4) is stored in sPnt and the parsed text is
					// posted.
					string	val	=	CommaParsing(cmdStr);
					string[]		input	=	val.Split(	new Char[] {','});
					
					this.sPnt		=	DrawArea.GetPtToObject(Convert.ToDouble(input[0]), Convert.ToDouble(input[1]));

					DrawArea.VirtualVdraw.PostCommandString(val);
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}


			else if(askLevel == 5)
			{

			}

		}

		/// <summary>
		/// Level 1 defers to the base check. Otherwise the input is recorded in extraCmd and
		/// object-snap names pass. Level 2 accepts only empty, U or E; levels 4 and 5 require a
		/// position; other levels reject ENTER, empty or a single space.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			if(askLevel == 1)
				return base.GetComnandErr(cadCmd);

			extraCmd	=	cadCmd;

			if(DrawArea.ExistOsnapList(cadCmd))
			{
				return "OK";
			}
			if(askLevel == 2)
			{
				if(cadCmd == "" || cadCmd == "U" || cadCmd == "E")
				{
					return "OK";
				}
				else
				{
					return TC._K("POINTOROPTIONKEYWORDREQUIRED");
				}
			}

			else if(askLevel == 4)
			{
				string type	=	"Position";
				
				return	CheckRegEx(cadCmd, type);	
			}

			else if(askLevel == 5)
			{
				string type	=	"Position";
				
				return	CheckRegEx(cadCmd, type);	
			}
			if(askLevel != 1)
			{
				if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
				{
					return	base.STR_COMMAND;
				}
				return	"OK";
			}

			return "OK";
		}

		public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			string text = e.promptText;
			if(text != " " && text!= String.Empty)
			{
				this.CadPrompt(text, e);
			}
		}

		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			if(askLevel == 2)
			{
				if(isSeleted)
				{
					isSeleted	=	false;
				}
				else
				{
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				}
				
				
				label.Text= Ask("");
				cmdLine.Text="";
				DrawArea.SelectionHighLightSetting(curSel, true);
				DrawArea.SetSelectCursor();
			}
			else if(askLevel == 3 || askLevel == 4)
			{
				// Level 3 moves to 4 so typed positions get the Position check, and the selection
				// highlight is turned off.
				askLevel	=	4;
				label.Text	=	Ask("");
				cmdLine.Text	=	"";
				cmdLine.Focus();
				DrawArea.SelectionHighLightSetting(curSel, false);
			}
			else if(askLevel == 5)
			{
				label.Text	=	Ask("");
				cmdLine.Text	=	"";
				cmdLine.Focus();
			}
		}

		public override void CancelCmd(string cadCmd)
		{
			// extraCmd holds CANCEL afterwards, which stops Run from echoing the prompt.
			base.CancelCmd(cadCmd);
			extraCmd = cadCmd;
		}

		public int ExtraRun()
		{
			return 0;
		}

		public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{
			base.CommandActionDraw(sender, e);
		}
		
	}



}
