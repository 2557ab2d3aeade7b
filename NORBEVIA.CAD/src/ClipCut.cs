/*
 * Cuts the selected entities to the clipboard through the drawing engine's clip-cut action. Run
 * empties the clipboard, gathers the selection, sets askLevel to 2 and calls CmdClipCut. While
 * that call is active, JobPrompt events go to CadPrompt, which refreshes the prompt and highlights
 * the selection. Typed text reaches PosCommandString, which checks it with GetComnandErr and posts
 * accepted text back to the engine. askLevel picks the prompt in Ask and the branch taken in both
 * input handlers.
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
	/// ClipCut에 대한 요약 설명입니다.
	/// </summary>
	public class ClipCut : CADCommand
	{

		vdSelection	curSel;
		string		extraCmd;
		string		postString;

		object sPnt;

		public ClipCut(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
			selectBehavior	= new SelectNormal(DrawArea);
		}
        

		public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			// Stores the click position only below askLevel 5, so clicks at the repeated
			// second-point prompt leave lastPosX and lastPosY unchanged.
			if(askLevel < 5)
			{
				lastPosX = e.x;
				lastPosY = e.y;
			}
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			// This runs before the selection is checked, so the clipboard is emptied even when
			// nothing is cut.
			Clipboard.SetDataObject("");
			CommandHeadWrite(strCmd.Trim(), "CUTCLIP");
			curSel		=	DrawArea.GetSelection();
			if(GetSelectionEntities(ref curSel))
			{
				if(curSel.Count !=0)
				{
						// Set before CmdClipCut because CadPrompt only reacts at level 2, and the
						// prompts raised during the cut are handled there.
						askLevel = 2;
						
						bool isSucceeded	=	DrawArea.VirtualVdraw.CommandAction.CmdClipCut(curSel);
						// A redraw happens only when the cut reports failure and the last recorded
						// input was a cancel.
						if(!isSucceeded && extraCmd == "CANCEL")
							DrawArea.Redraw();
				}
			}
			
			this.ExitCommandString();

			DrawArea.SetDefaultCursor();

			return 0;
		}

		/// <summary>
		/// Levels 2 to 4 call askLevelUp before returning their prompt, while level 5 returns the
		/// same second-point prompt without that call.
		/// </summary>
		public override string Ask(string cmdStr)
		{

				switch(askLevel)
				{				
					case 1:
						return "";
			
					case 2:
						this.askLevelUp();
						return	TC._K("BASEPOINTORDISPLACEMENTMULTIPLE");
				
					case 3:
						this.askLevelUp();
						return	TC._K("BASEPOINT:");
				
					case 4:
						this.askLevelUp();
						return	TC._K("SECONDPOINTOFDISPLACEMENT");

					case 5:
						return	TC._K("SECONDPOINTOFDISPLACEMENT");

					default:
						return	TC._K("COMMAND");
				}
		}

		public override void PosCommandString(string cmdStr)
		{
			selectBehavior.PosCommandString( cmdStr);
			
			string	rtnStr;
			postString = cmdStr;
			
			if(askLevel == 1)
			{
				rtnStr	=	GetComnandErr(cmdStr);
				
				if(rtnStr == "OK")
				{
					askLevel = 2;
					DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}

			else if(askLevel == 3)
			{
				rtnStr	=	GetComnandErr(cmdStr);
				
				if(rtnStr == "OK")
				{
					// The M keyword is echoed to the history and the prompt is asked again instead
					// of being posted to the engine.
					if(cmdStr == "M")
					{
						cmdEdit.AppendText("\n" + label.Text + cmdStr);
						
						label.Text = Ask("");
						cmdLine.Text = "";
						cmdLine.Focus();
						return;
					}

					// For input such as 10,20 the split gives 10 and 20, sPnt becomes that point
					// and the parsed text is posted. Anything short of two numbers is reported
					// with the command prompt text.
					string	val		=	CommaParsing(cmdStr);
					string[]		input	=	val.Split(',');
					
					// CommaParsing is expected to produce "x,y". Input with fewer than two parts
					// is reported as an error.
					double	px, py;
					if(input.Length < 2 || !double.TryParse(input[0], out px) || !double.TryParse(input[1], out py))
					{
						ErrorCommandOut(TC._K("COMMAND"));
						return;
					}
					this.sPnt		=	DrawArea.GetPtToObject(px, py);
					DrawArea.VirtualVdraw.PostCommandString(val);
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}

			else if(askLevel == 4)
			{
				rtnStr	=	GetComnandErr(cmdStr);
				
				if(rtnStr == "OK")
				{
					string	val		=	CommaParsing(cmdStr);
					string[]		input	=	val.Split(',');
					double	px, py;
					if(input.Length < 2 || !double.TryParse(input[0], out px) || !double.TryParse(input[1], out py))
					{
						ErrorCommandOut(TC._K("COMMAND"));
						return;
					}

					this.sPnt		=	DrawArea.GetPtToObject(px, py);
					DrawArea.VirtualVdraw.PostCommandString(val);
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}


			else if(askLevel == 5)
			{
				rtnStr	=	GetComnandErr(cmdStr);

				if(rtnStr == "OK")
				{
					if(cmdStr == "")
					{
						DrawArea.VirtualVdraw.CommandAction.Cancel();
						return;
					}

					string	val	=	CommaParsing(cmdStr);
					DrawArea.VirtualVdraw.PostCommandString(val);
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}

			}

		}

		/// <summary>
		/// Level 1 defers to the base check without recording the input. At other levels the input
		/// is stored in extraCmd, and ENTER, an empty string or a single space is rejected with the
		/// command prompt text; anything else returns OK.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			if(askLevel == 1)
				return base.GetComnandErr(cadCmd);

			extraCmd	=	cadCmd;
			
			if(askLevel != 1)
			{
				if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
				{
					return	TC._K("COMMAND");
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
				label.Text= Ask("");
				cmdLine.Text="";
				cmdLine.Focus();
				DrawArea.SelectionHighLightSetting(curSel, true);
			}
		}
        

		public override void CancelCmd(string cadCmd)
		{
			base.CancelCmd(cadCmd);
			// Recording the cancel text lets Run see CANCEL once CmdClipCut returns.
			extraCmd = cadCmd;
		}

		public int ExtraRun()
		{
			return 0;
		}
	}
}
