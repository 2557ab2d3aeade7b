/*
 * Mirrors the current selection about a line through two points and then rebuilds dimensions on
 * the result. Run gets the selection and the first point in its own loop, then hands both to the
 * engine's CmdMirror, which asks for the rest through JobPrompt and CadPrompt. Typed replies
 * arrive through PosCommandString and are checked by GetComnandErr; that method and CancelCmd
 * write extraCmd, which Run's loops poll to go on or abort. Ask returns the prompt for askLevel
 * and then raises it, so each input branch tests one level above the prompt on screen.
 */
using System;
using AxVDrawLib5;
using VDrawI5;
using DrawLib;
using NORBEVIA.Resource;
namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Summary description for Mirror.
	/// </summary>
	public class Mirror : CADCommand
	{
		/// <summary>
		/// Default answer to the delete-old-objects prompt, shown in angle brackets by Ask and
		/// posted on an empty reply; it is static, so it is shared by every Mirror, and each
		/// constructor resets it to "N".
		/// </summary>
		private static string YorN;						//임시변수
		private VDrawI5.vdSelection curSel;
		/// <summary>
		/// Last reply seen by GetComnandErr or CancelCmd; Run's loops read "CANCEL" to abort and
		/// "ENTER" (also set after a point is picked) to move on.
		/// </summary>
		private string extraCmd;
		/// <summary>
		/// True after a non-left button press; Run then treats a pending ENTER as an invalid reply
		/// and asks again instead of moving on.
		/// </summary>
		private bool isRightClick=false;
		string postString;
		object sPnt;
		private string _askKey;
		public Mirror(VCadDrawTool DrawA)
		{
			this.DrawArea = DrawA;
			this.selectBehavior = new SelectNormal(this.DrawArea);
			YorN="N";
		}
		
		public override void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{	
			base.MouseDown(sender,e);
			// Button 1 is the left button; a left click clears the right-click flag and, before
			// the Y/N prompt at level 5, stores the click as the shared last position.
			if(e.button == 1)
			{
				this.isRightClick = false;
				if(askLevel < 5)
				{
					CADCommand.lastPosX = e.x;
					CADCommand.lastPosY = e.y;
				}
			}
			else
			{
				this.isRightClick = true;
			}
		}
		
		public override void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{			
			base.CommandActionDraw (sender,e);
		}
		
		public override int Run(int inputMode, string strCmd, double x, double y)
		{		
			// Entity count before mirroring; entities from this index upward are the ones the
			// command adds, and they are gathered later for RegenDimension.
			int ithScript=DrawArea.VirtualVdraw.ActiveDocument.Entities.Count;
			this.CommandHeadWrite(strCmd.Trim(),"MIRROR");

			curSel=this.DrawArea.GetSelection();
			if( this.GetSelectionEntities(ref this.curSel) == false )
			{   
				this.ExitCommandString();
				this.DrawArea.SetDefaultCursor();
				return 0;
			}
			this.DrawArea.SetCurDimSel();//Dimension 가져옴...
	   
			object pPnt=null;
			bool flag=true;
// Check the selected objects. ///////////////////////////////////////
			if(curSel.Count==0)
			{   
				// An empty selection ends the command before any point is asked for.
				this.ExitCommandString();
				this.DrawArea.SetDefaultCursor();
				this.DrawArea.Redraw();
				return 0;
			}

			this.DrawArea.SetPointCursor();
			extraCmd="";
			// First loop: asks for the first mirror-line point until one is picked; a pick sets
			// ENTER so the next pass logs the reply and breaks, unless it was a right click, which
			// prints an error and asks again.
			while(flag)
			{	
				if(extraCmd=="CANCEL")
				{   //mirror명령에서 cancel입력해서 명령종료.
					this.ExitCommandString();
					this.DrawArea.SetDefaultCursor();
					curSel.HighLight=VdConstHighLight.VdHightLightShowNormal;
					this.DrawArea.Redraw();
					curSel.RemoveAll();
					return 0;
				}
				if(extraCmd=="ENTER")
				{
					if(this.isRightClick==true)
					{	
						this.isRightClick=false;
						CADCommand.ErrorCommandOut(TC._K("POINTOROPTIONKEYWORDREQUIRED"));//"올바른 점이나 옵션 키워드가 필요합니다");
					}
					else
					{
						cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);//편집다음
						this.DrawArea.SetPointCursor();
						extraCmd="";
						break;
					}					
				}
				// Ask raises askLevel to 3 after returning the first-point prompt, so typed
				// coordinates for this point are handled by the level 3 branch of
				// PosCommandString.
				askLevel=2;
				label.Text = this.Ask("");
				cmdLine.Text="";
				cmdLine.Focus();				
				pPnt=this.GetPoint();	
				if(pPnt!=null)
				{
					extraCmd="ENTER";
				}
			}
			flag=true;
			// Second loop: runs CmdMirror with the selection and the first point, and ends only on
			// success or on CANCEL; a failed call that was not a right click still rebuilds
			// dimensions and then repeats.
			while(flag)
			{
				if(extraCmd=="CANCEL")
				{	//mirror명령에서 cancel입력해서 명령종료.
					this.ExitCommandString();
					this.DrawArea.SetDefaultCursor();
					this.DrawArea.Redraw();
					curSel.RemoveAll();
					return 0;
				}
				if(extraCmd=="ENTER")
				{
					if(this.isRightClick==true)
					{	
						this.isRightClick=false;
						CADCommand.ErrorCommandOut(TC._K("POINTOROPTIONKEYWORDREQUIRED"));//"올바른 점이나 옵션 키워드가 필요합니다");
					}
					else
					{
						cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
						extraCmd="";
						break;
					}

				}
				askLevel=3;
				// Draw and entity events are frozen before the engine command runs, and again
				// before each redraw below.
				this.DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
				this.DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);
				if(this.DrawArea.VirtualVdraw.CommandAction.CmdMirror(curSel,pPnt,"USER","USER"))
				{
					this.DrawArea.SelectionHighLightSetting(curSel, false);
					if(curSel!=null)
					{
						this.DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
						this.DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);
						this.DrawArea.Redraw(); 
						//새로 추가된 개체 명령에 의한 
						//selection 추가로 
						//Dimension 다시그림.
						int endScript=DrawArea.VirtualVdraw.ActiveDocument.Entities.Count;
						// Adds every entity appended since the starting count, which includes the
						// mirrored copies, so their dimensions are rebuilt; the selection is
						// emptied afterward.
						for(int i=ithScript;i<endScript;i++)
						{
							curSel.AddItem(DrawArea.VirtualVdraw.ActiveDocument.Entities[i]);
						}
						DrawArea.RegenDimension(curSel);
						curSel.RemoveAll();
					}
					cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
					flag=false;
				}
				else if(!isRightClick)
				{
					this.DrawArea.SelectionHighLightSetting(curSel, false);
					if(curSel!=null)
					{
						for(int i=ithScript;i<DrawArea.VirtualVdraw.ActiveDocument.Entities.Count;i++)
						{
							curSel.AddItem(DrawArea.VirtualVdraw.ActiveDocument.Entities[i]);
							
						}
						DrawArea.RegenDimension(curSel);
						curSel.RemoveAll();
						this.DrawArea.VirtualVdraw.FreezeDrawEvents((short)1);
						this.DrawArea.VirtualVdraw.FreezeEntityEvents((short)1);
						this.DrawArea.Redraw(); 
					}
				}

				
			}

			this.ExitCommandString();
			this.DrawArea.SetDefaultCursor();
			return 0;
		
		}//end of run
		/// <summary>
		/// Returns the prompt for the current level and raises askLevel by one; for example, at
		/// level 4 the result is the delete-old-objects text plus " &lt;N&gt;:" while YorN is "N",
		/// and the level becomes 5. At level 5 or above the level stays and the generic command
		/// prompt is returned.
		/// </summary>
		public override string Ask(string cmdStr)
		{
			switch (this.askLevel)
			{
				case 1:
					this.askLevelUp();	
					this._askKey=TC._K("SELECTOBJECTS:");
					break;

				case 2:
					this.askLevelUp();	
					this._askKey=TC._K("FIRSTPOINTOFMIRRORLINE");
					break;

				case 3:
					this.askLevelUp();	
					this._askKey=TC._K("SECONDPOINT_CK_MIRROR");
					break;

				case 4:
					this.askLevelUp();	
					this._askKey=TC._K("DELETEOLDOBJECTS")+" <"+YorN +">:";									
					break;

				default :
					this._askKey=STR_COMMAND;
					break;

			}					
			return this._askKey;
		}//end of Ask
		
		public override void PosCommandString(string cmdStr)
		{
			base.PosCommandString(cmdStr);
			this.postString=cmdStr;
			// Object-snap input handled by ApplyOsnap is not processed any further.
			if(ApplyOsnap(cmdStr))
			{
				return;
			}

			if(this.askLevel == 2)
			{
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{			
					this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}
			}//end of if(askLevel==2)
			else if(this.askLevel == 3)
			{
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{
				// At level 3 the first-point prompt is on screen; CANCEL posts nothing, and Run
				// learns of it from extraCmd, which was set during validation.
				if(cmdStr=="CANCEL" )
				{
					return;
				}
				// The first two comma-separated values are read as X and Y and kept as a point
				// object in sPnt, and the normalised string is posted to the engine.
				string s=this.CommaParsing(cmdStr);
				string[] sPartation=s.Split(new char[]{','});
				sPnt=this.DrawArea.GetPtToObject(Convert.ToDouble(sPartation[0]),Convert.ToDouble(sPartation[1]));				
				this.DrawArea.VirtualVdraw.PostCommandString(s);			
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}
			}
			else if(this.askLevel == 4)
			{	
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{
				if(cmdStr=="CANCEL" )
				{
					return;
				}
				string s=this.CommaParsing(cmdStr);
				string[] sPartation=s.Split(new char[]{','});
				sPnt=this.DrawArea.GetPtToObject(Convert.ToDouble(sPartation[0]),Convert.ToDouble(sPartation[1]));				
				this.DrawArea.VirtualVdraw.PostCommandString(s);			
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}


			}
			else if(this.askLevel == 5)
			{
				string errMsg=GetComnandErr(cmdStr);
				if(errMsg=="OK")
				{
					// Delete-old-objects reply: an empty reply posts the current default, Y or N
					// also becomes the new default, and any other reply that passed validation is
					// posted as typed.
					if(cmdStr == "")
					{
						this.DrawArea.VirtualVdraw.PostCommandString(YorN);
					}
					else if(cmdStr == "Y")
					{
						YorN = "Y";
						this.DrawArea.VirtualVdraw.PostCommandString(YorN);
					}
					else if(cmdStr == "N")
					{
						YorN = "N";
						this.DrawArea.VirtualVdraw.PostCommandString(YorN);
					}
					else if(cmdStr =="CANCEL")
					{
						return;
					}
					else
					{
						this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
				}
				else
				{
					CADCommand.ErrorCommandOut(errMsg);
				}
			}			
		}//end of PosCommandString
				
		/// <summary>
		/// Returns "OK" or an error text to print. Outside level 1 it first copies the reply into
		/// extraCmd, which is how Run's loops learn of CANCEL, and osnap names pass at any level.
		/// Level 2 accepts an empty reply or a position, levels 3 and 4 accept CANCEL or a
		/// position, and level 5 accepts only Y, N, an empty reply or CANCEL.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			if(this.askLevel == 1)
			{
				return base.GetComnandErr(cadCmd);
			}

			this.extraCmd=cadCmd;
			if(this.DrawArea.ExistOsnapList(cadCmd)) return "OK"; //OSNAP 명령이 들어온경우

			if(this.askLevel == 2)
			{
				if(cadCmd == "") return "OK";
				return CADCommand.CheckRegEx(cadCmd, "Position");
			}
			else if(this.askLevel == 3)
			{
				if(cadCmd == "CANCEL") return "OK";
				return CADCommand.CheckRegEx(cadCmd, "Position");
			}
			else if(this.askLevel == 4)
			{
				if(cadCmd == "CANCEL") return "OK";
				return CADCommand.CheckRegEx(cadCmd, "Position");
			}
			else if(this.askLevel == 5)
			{
				if(cadCmd == "Y" || cadCmd == "N" ||cadCmd == "" || cadCmd == "CANCEL" ) return "OK";
				return TC._K("YESORNOPLEASE");
			}
			// Above level 5 a blank reply returns the command prompt text, which callers print as
			// an error because it is not "OK".
			if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ") return STR_COMMAND;
			else  return "OK";
		}//end of GetCommandRegEx

		/// <summary>
		/// Engine prompts with text go to CadPrompt; blank ones go to AddcmdEditLast, which does
		/// nothing here.
		/// </summary>
		public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			string EText=e.promptText;
			if(EText != " " && EText != string.Empty)
			{
				this.CadPrompt(EText,e);
			}
			else
			{
				this.AddcmdEditLast(EText,e);
			}
		}
		/// <summary>
		/// Runs for each engine prompt during CmdMirror: at level 3 it shows the second-point
		/// prompt, and at level 4 it logs the previous reply and shows the delete-old-objects
		/// prompt, each step raising askLevel through Ask. At level 5 Ask returns the generic
		/// command prompt.
		/// </summary>
		public void CadPrompt(string text,AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			if(this.askLevel == 3)
			{
				label.Text = this.Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
				this.DrawArea.SelectionHighLightSetting(curSel, false);
			}
			else if(this.askLevel == 4)
			{
				cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
				label.Text = this.Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
				this.DrawArea.SelectionHighLightSetting(curSel, false);
			}
			else if(this.askLevel == 5)
			{
				this.askLevel=5;
				label.Text = this.Ask("");
				cmdLine.Text = "";
				cmdLine.Focus();
			}
		}
		public void AddcmdEditLast(string text,AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
		}
		/// <summary>
		/// Stores the cancel keyword so the polling loops in Run can exit.
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			base.CancelCmd(cadCmd);
			this.extraCmd=cadCmd;
		}
		

		public int ExtraRun()
		{
			return 0;
		}	

	}//end of Mirror
}
