/*
 * Runs the TEXT command as a prompt-driven dialog. Run calls RunText for input mode 1, and RunText
 * reads either a start point or an option ("J" for justification, "S" for style) and passes
 * control to CommandFlowHRT (height, rotation, text), CommandFlowA (point justifications) or
 * CommandFlowB (aligned "A" and fit "F"). Typed input arrives through PosCommandString, which
 * checks it with GetComnandErr for the current askLevel. It then either posts the input to the
 * drawing control or stores a height, angle or string and cancels the pending action. Fields
 * shared across these calls hold the points, style and justification, and Draw builds the text
 * entity from them.
 */
using System;
using MiviTro;
using MiviTro.Professional;
using MiviTro.Geometry;
using MiviTro.Render;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdObjects;
using System.Data;
using DrawLib;
using VDrawI5;
using AxVDrawLib5;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Text의 요약 설명입니다.
	/// </summary>
	public class Text:CADCommand
	{
		//기타 명령어 외 중지
		private string extraCmd = "";
		/// <summary>
		/// Seeds textStyle from the active document; Run reads it again, so a style changed between
		/// runs is picked up.
		/// </summary>
		public Text(DrawLib.VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
			textStyle = DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle;
		}
		
		//Text 명령어 옵션
		private string drawOpt = "";
		//Text 높이
		private double textHeight = 2.5;
		/// <summary>
		/// Insertion point as a drawing-control point object, built by GetPtToObject from typed
		/// coordinates; Draw passes it to AddText.
		/// </summary>
		object startPnt;		//삽입점
		/// <summary>
		/// Second baseline point picked in CommandFlowB; Draw uses it as the alignment point and
		/// CommandActionDraw reads its coordinates.
		/// </summary>
		object AlignPnt;		//정렬방향
		/// <summary>
		/// Picked point whose angle from startPnt, via geomAngle, becomes textRotation.
		/// </summary>
		object rPnt;			//회전각
		/// <summary>
		/// Picked point whose distance to the insertion coordinates becomes textHeight.
		/// </summary>
		object hPnt;			//높이
		
		//Text 문자열 정렬방식
		private string textStyle = "";
		/// <summary>
		/// Justification code typed after J: L, C, M, R, TL through BR, A (aligned) or F (fit); an
		/// empty reply keeps the previous code.
		/// </summary>
		private string textJust = "L";
		//입력방식 옵션
		private int inputOpt = 1;
		
		//Text 문자열 - Input
		private string textValue;
		//Text 회전각
		private double textRotation;
		//Text 정렬방향
		private string strJustPnt;

		/// <summary>
		/// CommandActionDraw returns at once unless this is true.
		/// </summary>
		private bool isDraw;
		/// <summary>
		/// Filled by SetJustify from textJust and applied by Draw and the preview.
		/// </summary>
		private VDrawI5.VdConstVerJust textVerJustify;
		private VDrawI5.VdConstHorJust textHorJustify;
		private VDrawI5.vdText TextObj;
		
		/// <summary>
		/// Clears grip selection, refreshes the style and switches to the point cursor; only input
		/// mode 1 runs the dialog, other modes go straight to exit and cursor reset.
		/// </summary>
		override public int Run(int inputMode,string strCmd,double x,double y)
		{
			CommandHeadWrite(strCmd.Trim(),"TEXT");
			RemoveGripSelSet();
			textStyle = DrawArea.VirtualVdraw.ActiveDocument.ActiveTextStyle;
			DrawArea.SetPointCursor();
			inputOpt = inputMode;
			switch(inputMode)
			{
				case 1:
					RunText(strCmd, x, y);
					DrawArea.Redraw();
					break;
			}
			ExitCommandString();
			DrawArea.SetDefaultCursor();
			return 0;
		}

		/// <summary>
		/// Every numbered case calls askLevelUp before returning its prompt. The level 2 prompt
		/// depends on drawOpt and the level 3 prompt on textJust; for example, textJust "TR" yields
		/// the top-right point prompt.
		/// </summary>
		override public string Ask(string cmdStr)
		{
			switch (askLevel)
			{
				case 1:
					askLevelUp();
					return NORBEVIA.Resource.TC._K("JUSTIFYSTYLESTARTPOINT");
				case 2:
					askLevelUp();
					if(drawOpt=="J")
					{
						return NORBEVIA.Resource.TC._K("");
					}
					else if (drawOpt=="S")
					{
						return NORBEVIA.Resource.TC._K("STYLENAMEORSTANDARD")+" <"+ textStyle +">:" ;
					}
					else 
					{
						return "";
					}
				case 3:
					askLevelUp();
						if(textJust =="A"||textJust =="F")
						{
							return NORBEVIA.Resource.TC._K("FIRSTTEXTLINEPOINT");
						}
						else if(textJust =="L")
						{
							return NORBEVIA.Resource.TC._K("LEFTENDPOINT");
						}
						else if(textJust =="C")
						{
							return NORBEVIA.Resource.TC._K("CENTERPOINT:");
						}
						else if(textJust =="M")
						{
							return NORBEVIA.Resource.TC._K("MIDDLEPOINT");
						}
						else if(textJust =="R")
						{
							return NORBEVIA.Resource.TC._K("RIGTHENDPOINT");
						}
						else if(textJust =="TL")
						{
							return NORBEVIA.Resource.TC._K("TOPLEFTPOINT");
						}
						else if(textJust =="TC")
						{
							return NORBEVIA.Resource.TC._K("TOPCENTERPOINT");
						}
						else if(textJust =="TR")
						{
							return NORBEVIA.Resource.TC._K("TOPRIGHTPOINT");
						}
						else if(textJust =="ML")
						{
							return NORBEVIA.Resource.TC._K("MIDDLELEFTPOINT");
						}
						else if(textJust =="MC")
						{
							return NORBEVIA.Resource.TC._K("MIDDLECENTERPOINT");
						}
						else if(textJust =="MR")
						{
							return NORBEVIA.Resource.TC._K("MIDDLERIGHTPOINT");
						}
						else if(textJust =="BL")
						{
							return NORBEVIA.Resource.TC._K("BOTTOMLEFTPOINT");
						}
						else if(textJust =="BC")
						{
							return NORBEVIA.Resource.TC._K("BOTTOMCENTERPOINT");
						}
						else if(textJust =="BR")
						{
							return NORBEVIA.Resource.TC._K("BOTTOMRIGHTPOINT");
						}
						else 
						{
							return "";
						}
				// Only aligned and fit text have an end point prompt; every other justification
				// returns an empty prompt here.
				case 4:
					askLevelUp();
					if (textJust =="A"||textJust =="F")
					{
						return NORBEVIA.Resource.TC._K("ENDPOINT:");
					}
					else
						return "";
				case 5:
					askLevelUp();
					return NORBEVIA.Resource.TC._K("HEIGHT:");
				case 6:
					askLevelUp();
					return NORBEVIA.Resource.TC._K("ROTATIONANGLE");
				case 7:
					askLevelUp();
					return NORBEVIA.Resource.TC._K("TEXT:");
				default:
					return "";
			}
		}

		/// <summary>
		/// Text 명령문 실행
		/// </summary>
		/// <param name="strCmd">Command</param>
		/// <param name="x">x = Cad mouse Position Point</param>
		/// <param name="y">y = Cad mouse Position Point</param>
		private void RunText(string strCmd,double x, double y)
		{
			object pnt1 = null;
			CADCommand.label.Text=Ask("");
			strCmd="";
			CADCommand.cmdLine.Text="";
			string strDrawOpt="";
			string txtJust="";	
			// A picked point is written into drawOpt as "x,y". With no pick, drawOpt keeps what
			// PosCommandString or MouseDown stored, and an empty drawOpt ends the command, echoing
			// the prompt unless the input was CANCEL.
			pnt1 =GetCheckedPoint();

			if(pnt1!=null)
			{
				double [] pnt1Val = DrawArea.GetObjectToPt(pnt1);
				drawOpt=pnt1Val[0]+","+pnt1Val[1];
			}
			else if(drawOpt=="")
			{
				if(extraCmd!="CANCEL")
				{
					CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text+CADCommand.cmdLine.Text);
				}
				ExitCommandString();
				return;
			}
			// After CommaParsing, more than one comma part means coordinates; for example, "10,20"
			// splits to two parts and starts the height, rotation and text flow. A single part is
			// treated as an option keyword.
			drawOpt = CommaParsing(drawOpt);
			string[] res = drawOpt.Split(',');
			if (res.Length >1)
			{
				CommandFlowHRT(strCmd,res);
			}
			else
			{
				CADCommand.label.Text=Ask("");
				strCmd="";
				CADCommand.cmdLine.Text="";
				CADCommand.cmdLine.Focus();
				if(drawOpt=="J")
				{
					// Point-type justifications go to CommandFlowA and A or F go to CommandFlowB;
					// any other code ends here without drawing.
					if(DrawArea.VirtualVdraw.Utility.GetString(ref txtJust))
					{
						if(txtJust!="")
						{
							textJust=txtJust;
						}
						if(textJust =="L"||textJust =="C"||textJust =="M"||textJust =="R"||textJust =="TL"||
							textJust =="TC"||textJust =="TR"||textJust =="ML"||textJust =="MC"||textJust =="MR"||
							textJust =="BL"||textJust =="BC"||textJust =="BR")
						{
							CommandFlowA(strCmd);
						}
						else if (textJust =="A"||textJust =="F")
						{
							CommandFlowB(strCmd);
						}
					}
					else
					{
						return;
					}
				}
				if(drawOpt=="S")
				{
					// A non-empty reply replaces textStyle. askLevel is then reset to 1 and
					// RunText recurses, so the start-point prompt is shown again with the new
					// style.
					if(DrawArea.VirtualVdraw.Utility.GetString(ref strDrawOpt))
					{
						CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text+strDrawOpt);
						if(strDrawOpt!="")
						{
							textStyle=strDrawOpt;
						}
						askLevel=1;
						RunText(strCmd,x,y);
					}
				}	
			}					
		}
		
		/// <summary>
		/// Sets askLevel to 5 so Ask yields the height prompt, then reads height, rotation and text
		/// in that order and calls Draw; Pos holds the insertion coordinates as strings.
		/// </summary>
		public void CommandFlowHRT(string strCmd,string[] Pos)
		{
			string strEnter="";
			
			askLevel =5;
			CADCommand.label.Text=Ask("");

			strCmd="";
			CADCommand.cmdLine.Text="";
			CADCommand.cmdLine.Focus();
			startPnt = DrawArea.GetPtToObject(Convert.ToDouble(Pos[0]),Convert.ToDouble(Pos[1]));
			// Height is the distance from the pick to the insertion point; for example, insertion
			// 0,0 and pick 3,4 give 5. A null pick keeps textHeight (2.5 at first, or a value
			// typed at askLevel 6) unless the input was CANCEL.
			hPnt= GetCheckedLine(startPnt);

			if(hPnt==null)
			{
				if(extraCmd=="CANCEL")
				{
					return;
				}
			}
			else
			{
				double [] hPntVal = DrawArea.GetObjectToPt(hPnt);
				textHeight = VCadDrawTool.MeasureDist(hPntVal[0],hPntVal[1],Convert.ToDouble(Pos[0]),Convert.ToDouble(Pos[1]));
			}
			CADCommand.label.Text=Ask("");

			strCmd="";
			CADCommand.cmdLine.Text="";
			CADCommand.cmdLine.Focus();
			// A null pick keeps textRotation, which PosCommandString may have set from a typed
			// angle at askLevel 7.
			rPnt=GetCheckedLine(startPnt);

			if(rPnt==null)
			{
				if(extraCmd=="CANCEL")
				{
					return;
				}
			}
			else
			{
				textRotation = DrawArea.VirtualVdraw.Utility.geomAngle(startPnt,rPnt);
			}
			CADCommand.label.Text= Ask("");

			strCmd="";
			CADCommand.cmdLine.Text="";
			CADCommand.cmdLine.Focus();
			// Draw runs either way; when no string is returned, textValue keeps its earlier value,
			// which PosCommandString sets at askLevel 8.
			if(DrawArea.VirtualVdraw.Utility.GetString(ref strEnter))
			{
				textValue=strEnter;
				Draw();
			}
			else
			{
				Draw();
			}
			
		}
		
		/// <summary>
		/// Echoes the justification reply and asks for the justification point, which is accepted
		/// only as typed "x,y". SetJustify runs before the shared height, rotation and text flow,
		/// and input without a comma ends the method without drawing.
		/// </summary>
		public void CommandFlowA(string strCmd)
		{
			string strPoint = "";
			CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text+CADCommand.cmdLine.Text);
			CADCommand.label.Text=Ask("");
			
			strCmd="";
			CADCommand.cmdLine.Text="";
			CADCommand.cmdLine.Focus();
			if(DrawArea.VirtualVdraw.Utility.GetString(ref strPoint))					
			{
				strJustPnt =strPoint.ToUpper();
			}
			else
			{
				return;
			}
			strJustPnt = CommaParsing(strJustPnt);
			string[] res = strJustPnt.Split(',');
			if (res.Length >1)
			{
				startPnt = DrawArea.GetPtToObject(Convert.ToDouble(res[0]),Convert.ToDouble(res[1]));
				SetJustify();
				CommandFlowHRT(strCmd,res);
			}
		}

		/// <summary>
		/// Aligned and fit text need two baseline points: the typed first point becomes startPnt
		/// and a picked second point becomes AlignPnt.
		/// </summary>
		public void CommandFlowB(string strCmd)
		{
			string strPnt ="";
			string strForString ="";
			string strEnter="";
			object alignPnt = null;
			CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text+textJust);
			CADCommand.label.Text=Ask("");

			strCmd="";
			CADCommand.cmdLine.Text="";
			CADCommand.cmdLine.Focus();
			if(DrawArea.VirtualVdraw.Utility.GetString(ref strForString))
			{
				strPnt =strForString.Trim();
			}
			else
			{
				return;
			}
			strPnt = CommaParsing(strPnt);
			string[] res = strPnt.Split(',');
			if (res.Length >1)
			{
				CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text);
				CADCommand.label.Text= Ask("");
						
				CADCommand.cmdLine.Text="";
				CADCommand.cmdLine.Focus();
				startPnt = DrawArea.GetPtToObject(Convert.ToDouble(res[0]),Convert.ToDouble(res[1]));
				// A null pick leaves AlignPnt at its previous value unless the input was CANCEL.
				alignPnt= GetCheckedLine(startPnt);

				if(alignPnt==null)
				{
					if(extraCmd=="CANCEL")
					{
						return;
					}
				}
				else
				{
					AlignPnt=alignPnt;
				}
				SetJustify();
				// Aligned text reads no height or rotation: askLevel is raised by 2 to skip those
				// prompt levels, then the text is read and drawn.
				if(textJust =="A")
				{
					askLevel +=2;
					CADCommand.label.Text=Ask("");
					strCmd="";
					CADCommand.cmdLine.Text="";
					CADCommand.cmdLine.Focus();
					if(DrawArea.VirtualVdraw.Utility.GetString(ref strEnter))
					{
						textValue=strEnter;
						Draw();
					}
					else
					{
						Draw();
					}				
				}
				else if(textJust =="F")
				{
					CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text+strCmd);
					askLevel =5;
					CADCommand.label.Text=Ask("");
					strCmd="";
					CADCommand.cmdLine.Text="";
					CADCommand.cmdLine.Focus();
					startPnt = DrawArea.GetPtToObject(Convert.ToDouble(res[0]),Convert.ToDouble(res[1]));
					hPnt= GetCheckedLine(startPnt);
					if(hPnt!=null)
					{
						double [] hPntVal = DrawArea.GetObjectToPt(hPnt);
						textHeight = VCadDrawTool.MeasureDist(hPntVal[0],hPntVal[1],Convert.ToDouble(res[0]),Convert.ToDouble(res[1]));
					}
					askLevel ++;
					CADCommand.label.Text= Ask("");
					strCmd="";
					CADCommand.cmdLine.Text="";
					CADCommand.cmdLine.Focus();					
					if(DrawArea.VirtualVdraw.Utility.GetString(ref strEnter))
					{
						textValue=strEnter;
						Draw();
					}
					else
					{
						Draw();
					}
				}
			}			

		}
		
		/// <summary>
		/// Maps textJust to the two enums. A leading T, M or B picks top, middle or bottom; plain
		/// L, C, R, A and F use the baseline, and a lone M is middle-center. For example, "BR"
		/// gives bottom and right, and an unknown code leaves both fields unchanged.
		/// </summary>
		public void SetJustify()
		{			
			if (textJust == "A")
			{
				textVerJustify= VDrawI5.VdConstVerJust.VdTextVerBaseLine;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorAligned;
			}
			else if(textJust == "L")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerBaseLine;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorLeft;
			}
			else if(textJust == "F")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerBaseLine;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorFit;
			}
			else if(textJust == "C")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerBaseLine;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorCenter;
			}
			else if(textJust == "M")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerCen;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorCenter;
			}
			else if(textJust == "R")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerBaseLine;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorRight;
			}
			else if(textJust == "TL")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerTop;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorLeft;
			}
			else if(textJust == "TC")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerTop;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorCenter;
			}
			else if(textJust == "TR")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerTop;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorRight;
			}
			else if(textJust == "ML")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerCen;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorLeft;
			}
			else if(textJust == "MC")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerCen;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorCenter;
			}
			else if(textJust == "MR")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerCen;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorRight;
			}
			else if(textJust == "BL")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerBottom;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorLeft;
			}
			else if(textJust == "BC")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerBottom;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorCenter;
			}
			else if(textJust == "BR")
			{
				textVerJustify = VDrawI5.VdConstVerJust.VdTextVerBottom;
				textHorJustify= VDrawI5.VdConstHorJust.VdTextHorRight;
			}
		}

		/// <summary>
		/// Linear scan of the document's text styles for an exact, case-sensitive name match.
		/// </summary>
		public bool CheckTextStyle(string textStyle)
		{
			foreach(VDrawI5.vdTextstyle style in DrawArea.VirtualVdraw.ActiveDocument.TextStyles)
			{
				if(style.StyleName==textStyle)
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Osnap keywords are handled first and end processing. Other replies are checked by
		/// GetComnandErr for the current askLevel, then either posted to the drawing control or
		/// stored before CommandAction.Cancel ends the pending pick.
		/// </summary>
		override  public void PosCommandString(string cmdStr)
		{
			if(ApplyOsnap(cmdStr)==true)
			{
				return; //명령어 error check
			}

			if(askLevel==2)
			{
				string Msg = GetComnandErr(cmdStr);
				if(Msg=="OK")
				{
					// J and S are stored in drawOpt and an empty string is posted, so RunText
					// takes its option branch.
					if (cmdStr=="J"|cmdStr=="S")
					{
						drawOpt=cmdStr;
						DrawArea.VirtualVdraw.PostCommandString("");
					}
					else if (cmdStr=="")
					{
						object lastPoint =null;
						lastPoint =DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
						if(lastPoint!=null)
						{
							double [] lastPntVal = DrawArea.GetObjectToPt(lastPoint);
							string strPoint =lastPntVal[0]+ ","+lastPntVal[1];
							DrawArea.VirtualVdraw.PostCommandString(strPoint);
						}
						else
						{
							drawOpt=cmdStr;
							DrawArea.VirtualVdraw.PostCommandString("");
						}
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
				}
				else
				{
					ErrorCommandOut(Msg);
				}
			}
			else  if(askLevel==3)
			{
				string Msg = GetComnandErr(cmdStr);
				if(Msg=="OK")
				{
					// At the style prompt, textStyle (already set by GetComnandErr) is posted
					// instead of the raw reply, so an empty reply resubmits the current style.
					if (drawOpt =="S")
					{
						DrawArea.VirtualVdraw.PostCommandString(textStyle);
					}
					else if (drawOpt =="J")
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
				}
				else
				{
					ErrorCommandOut(Msg);
				}
			}
			else  if(askLevel==6)
			{
				string Msg = GetComnandErr(cmdStr);
				if(Msg=="OK")
				{
					// A typed height replaces textHeight and the pending pick is cancelled; the
					// flows keep the stored height when their pick is null.
					textHeight = Convert.ToDouble(cmdStr);
					DrawArea.VirtualVdraw.CommandAction.Cancel();
				}
				else
				{
					ErrorCommandOut(Msg);
				}
			}
			else if (askLevel ==7)
			{
				string Msg = GetComnandErr(cmdStr);
				if(Msg=="OK")
				{
					// Typed angles are in degrees; for example, 90 becomes about 1.5708 radians,
					// the same unit geomAngle returns.
					textRotation = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(Convert.ToDouble(cmdStr));
					DrawArea.VirtualVdraw.CommandAction.Cancel();
				}
				else
				{
					ErrorCommandOut(Msg);
				}
			}
			else if (askLevel ==8)
			{
				string Msg = GetComnandErr(cmdStr);
				if(Msg=="OK")
				{
					CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text+cmdStr);
					ExitCommandString();
					CADCommand.cmdLine.Focus();
					textValue=cmdStr;
					DrawArea.VirtualVdraw.CommandAction.Cancel();
				}
				else
				{
					ErrorCommandOut(Msg);
				}
			}
			else
			{
				// Any other level passes the reply through unchanged.
				DrawArea.VirtualVdraw.PostCommandString(cmdStr);
			}
		}

		/// <summary>
		/// Records the click position. At askLevel 2, button value 2 loads the last point into
		/// drawOpt as "x,y". In input mode 1 at askLevel 4, the click coordinates are posted as a
		/// typed point.
		/// </summary>
		override  public void MouseDown(object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			CADCommand.lastPosX =e.x;
			CADCommand.lastPosY =e.y;
			if (askLevel ==2)
			{
				if(e.button==2)
				{
					object lastPoint =null;
					lastPoint =DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
					if(lastPoint!=null)
					{
						double [] lastPntVal = DrawArea.GetObjectToPt(lastPoint);
						drawOpt =lastPntVal[0]+ ","+lastPntVal[1];
					}
				}

			}			
			if(inputOpt ==1)
			{
				if(askLevel ==4)
				{											
					string strPoint =Convert.ToString(e.x)+ ","+Convert.ToString(e.y);
					DrawArea.VirtualVdraw.PostCommandString(strPoint);
				}
			}
		}

		/// <summary>
		/// Blank or single-space prompts copy the current line to history and exit; any other
		/// prompt becomes the label with an empty input line.
		/// </summary>
		override public void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			string text = e.promptText;
			if(text ==" "||text == string.Empty)
			{
				AddcmdEditLast(text, e);
			}
			else
			{
				CadPrompt(text, e);
			}
		}

		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			CADCommand.label.Text = text;
			CADCommand.cmdLine.Text="";
		}

		public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			CADCommand.cmdEdit.AppendText("\n"+CADCommand.label.Text+CADCommand.cmdLine.Text);
			ExitCommandString();
		}
		
		/// <summary>
		/// Stores the keyword in extraCmd, where the flows test for "CANCEL" after a null pick.
		/// </summary>
		override public void CancelCmd(string cadCmd)
		{
			extraCmd =cadCmd;
		}
		
		/// <summary>
		/// Every input is first recorded in extraCmd, and osnap names always return "OK". Level 2
		/// accepts J, S, empty or a position; level 3 checks a justification code or a style name,
		/// depending on drawOpt. Levels 4 and 5 need a position and levels 6 and 7 need a number.
		/// </summary>
		override public string  GetComnandErr(string cadCmd)
		{
			extraCmd =cadCmd;
			if(DrawArea.ExistOsnapList(cadCmd))
			{
				return "OK";
			}
			else if(askLevel ==2) //대화패턴 Text 문자열 정렬
			{
				if(cadCmd=="J"||cadCmd=="S"||cadCmd=="")
				{
					return "OK";
				}
				else
				{
					return CheckRegEx(cadCmd,"Position");
				}
			}
			else if(askLevel ==3)
			{
				if(drawOpt =="J")
				{
					if (cadCmd =="L" ||
						cadCmd =="A"||
						cadCmd =="F"||
						cadCmd =="C"||
						cadCmd =="M"||
						cadCmd =="R"||
						cadCmd =="TL" ||
						cadCmd =="TC"||
						cadCmd =="TR"||
						cadCmd =="ML"||
						cadCmd =="MC"||
						cadCmd =="MR"||
						cadCmd =="BL"||
						cadCmd =="BC"||
						cadCmd =="BR"||
						cadCmd =="")
					{
						return "OK";
					}
					else
					{
						return NORBEVIA.Resource.TC._K("ERRMSG_INVALIDOPTIONKEYWORD");
					}
				}
				else if(drawOpt =="S")
				{
					// Non-empty input is stored in textStyle before the lookup, so textStyle holds
					// the reply whatever the result.
					if(cadCmd!="")
					{
						textStyle = cadCmd;
					}
					if(CheckTextStyle(textStyle))
					{
						return "OK";
					}
					else
					{
						return NORBEVIA.Resource.TC._K("UNKNOWNORINVALIDTEXTSTYLENAME");
					}
				}
				else
				{
					return "OK";
				}
			}
			else if(askLevel ==4)//대화패턴 Text 문자열 입력점
			{
				return CheckRegEx(cadCmd,"Position"); 
			}
			else if(askLevel ==5)
			{
				return CheckRegEx(cadCmd,"Position"); 
			}
			else if(askLevel ==6)// Text 높이 입력 설정
			{
				return CheckRegEx(cadCmd,"Double"); 
			}
			else if(askLevel ==7)// Text 회전각 입력 설정
			{
				return CheckRegEx(cadCmd,"Double"); 
			}
			else if(cadCmd=="ENTER"||cadCmd==""||cadCmd==" ")
			{
				return STR_COMMAND; // 해당 Command 중인 경우
			}
			else
			{
				return "OK";
			}
		}

		/// <summary>
		/// Adds the entity at startPnt, then applies rotation, justification, AlignPnt and the
		/// tool's active line weight before invalidating it. textStyleA is used without a null
		/// check, so textStyle needs to name a style that FindName finds.
		/// </summary>
		override public void Draw()	//애니메이션 입력중 드로잉
		{
			VDrawI5.vdTextstyle textStyleA = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(textStyle);
			TextObj =DrawArea.VirtualVdraw.ActiveDocument.Entities.AddText(textValue, startPnt, textHeight);
			if(textStyleA.Height!=0)
			{
				TextObj.WidthFactor = textStyleA.Height/textStyleA.Height;	
			}			
			TextObj.Rotation = textRotation;
			SetJustify();
			TextObj.VerJustify = textVerJustify;
			TextObj.HorJustify = textHorJustify;
			TextObj.AlignmentPoint = AlignPnt;
			TextObj.LineWeight = DrawArea.ActiveLineWeight;
			TextObj.Invalidate();
		}

		/// <summary>
		/// Preview drawn with a solid pen at AlignPnt's coordinates, using the current style,
		/// height, rotation and justification.
		/// </summary>
		override public void CommandActionDraw(object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)	//애니메이션 드로잉
		{ 
			if(!isDraw)
			{
				return;
			}
			e.render.Select_Pen(VDrawI5.VdConstPen.VdPenSolid, 7,0);
			//1. Text 드로우
			double [] pnt1 = DrawArea.GetObjectToPt(AlignPnt ); 
			VDrawI5.vdTextstyle textStyleA = DrawArea.VirtualVdraw.ActiveDocument.TextStyles.FindName(textStyle);
			e.render.Drawtext(textValue, pnt1[0], pnt1[1], pnt1[2],textStyleA,textHeight,textRotation,textHorJustify,textVerJustify);
		}

		/// <summary>
		/// Component-wise difference; for example, (5,3) minus (2,1) gives (3,2).
		/// </summary>
		public static NORBEVIA.MathLib.Point2D Minus( NORBEVIA.MathLib.Point2D pt1, NORBEVIA.MathLib.Point2D pt2 )
		{
			return new NORBEVIA.MathLib.Point2D( pt1.x - pt2.x, pt1.y - pt2.y );
		}
	}
}
