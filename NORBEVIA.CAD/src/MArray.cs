/*
 * Builds rectangular and polar arrays of the selected entities as an interactive command. Run
 * takes the user through a fixed series of prompts. Each prompt is set by an askLevel value,
 * worded by Ask, and waits on the drawing control's GetString, GetInt, GetReal or point input.
 * Meanwhile PosCommandString, GetComnandErr, MouseDown and CancelCmd react to typed text, clicks
 * and cancels. These handlers share state with the prompt methods through fields: extraCmd carries
 * the last keyword, isRightClick the last right click, and the counts, distances, angle and Y/N
 * answer are written by whichever side receives them. When every answer is in, Run passes the
 * selection to CmdArrayRectangular or CmdArrayPolar and then clears it.
 */
namespace NORBEVIA.CAD.Entities
{
using System;
using System.Windows.Forms;

using VDrawI5;
using DrawLib;
using AxVDrawLib5;
using MiviTro.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Render;
using MiviTro.Professional.vdFigures;


using NORBEVIA.Resource;

	/// <summary>
	///배열을 담당하는 클래스.다른클래스와 통일성있게 그리기 위해서 뼈대는 변경하지 않는다.
	/// </summary>
	public class MArray : CADCommand
	{
		
		  /// <summary>
		  /// Selection taken from the drawing area in Run; ExitBeforeBehavior unhighlights and
		  /// empties it on every exit after selection.
		  /// </summary>
		  VDrawI5.vdSelection curSel;
          /// <summary>
          /// Last keyword seen by GetComnandErr, CancelCmd or MouseDown. The prompt methods read it
          /// after each input call to tell apart a cancel ("CANCEL"), point picking ("LEFT"), the
          /// base point option ("B") and Enter at the mode prompt ("ENTER").
          /// </summary>
          string extraCmd;
		  string postString;
     	  /// <summary>
     	  /// Drawing point built from typed "x,y" text in PosCommandString.
     	  /// </summary>
     	  object sPnt;
          /// <summary>
          /// Row spacing, set from a typed number or, with colDist, from two picked corners in
          /// SetRowDist.
          /// </summary>
          double rowDist=0;
          double colDist=0;
          /// <summary>
          /// Set by MouseDown for any button other than the left one; the prompt methods reset it
          /// before asking and read it after the input call returns.
          /// </summary>
          bool isRightClick=false;
          object cenPnt;
          object basPnt;
          int    itemNum;
          string rotateObjStr;
		/// <summary>
		/// Answer to the rotate-objects prompt, "Y" by default, replaced by any non-empty answer
		/// typed at polar level 9, and copied into rotateObjStr by SetCopyYN.
		/// </summary>
		string YorN = "Y";
		
		/// <summary>
		/// Row and column counts start at 1; when both are 1 the array has one element, which
		/// SetColNum and PosCommandString refuse.
		/// </summary>
		int rowNum=1;
		int colNum=1;
		
		
		/// <summary>
		/// Static, so the last chosen mode is shared by all instances and becomes the default
		/// marked with angle brackets in the next mode prompt.
		/// </summary>
		static string RorP="R";
		/// <summary>
		/// Angle used for the polar array, 360 unless a value is typed at polar level 8; the angle
		/// prompt shows the current value.
		/// </summary>
		double ang =360.0;
	
		
		/// <summary>
		/// Keeps the drawing tool and uses normal object picking for the selection step.
		/// </summary>
		public MArray (VCadDrawTool DrawA)
		{
			DrawArea=DrawA;
			selectBehavior=new SelectNormal (DrawArea);

		}
		
	
		/// <summary>
		/// Besides the base handling, a left click records the screen position while askLevel is
		/// below 8. A right click only raises isRightClick, which the prompt methods use to tell a
		/// right click from a typed answer.
		/// </summary>
		public override void MouseDown(System.Object sender, AxVDrawLib5._DVdrawEvents_MouseDownEvent e)
		{
			base.MouseDown(sender, e);
			
			if(e.button == 1)
			{
				if(askLevel < 8)
				{
					lastPosX = e.x;
					lastPosY = e.y;
				}

				// In rectangular mode at the distance prompts (levels 7 and 8), a left click posts
				// an empty command string and sets extraCmd to "LEFT". SetRowDist and SetColDist
				// then take their point-picking branch, and Run uses the same flag to skip the
				// column distance.
				if(RorP == "R" && (askLevel == 7 ||askLevel == 8))
				{
					DrawArea.VirtualVdraw.PostCommandString("");
					extraCmd="LEFT";
				}
				
				
			}
			else
			{
				isRightClick=true;
			}
		
		}
		
		/// <summary>
		/// Asks for rectangular or polar mode at askLevel 2. It returns false only when the wait
		/// ends with extraCmd "CANCEL", after resetting the prompt and cursor; every other outcome
		/// returns true.
		/// </summary>
		private bool GetRecOrPor()
		{
			askLevel=2;
			label.Text=Ask("");
			cmdLine.Text="";
			string resultPnt ="";
			bool bReturnValue = true  ;
			// GetString returns false when no string was delivered; in that case only a cancel is
			// acted on.
			bool bHaveReturnValue =  DrawArea.VirtualVdraw.Utility.GetString(ref resultPnt);
			if (bHaveReturnValue)
			{
				if(extraCmd=="CANCEL")
				{
					ExitCommandMessage();
					DrawArea.SetDefaultCursor();
					return false;
				}
				else
				{
					// Echoes the prompt with RorP as it stands before this answer is applied.
					cmdEdit.AppendText("\n"+label.Text+Convert.ToString(RorP));
				}
				if(resultPnt!="")
				{
					// A non-empty answer is uppercased and stored, so "p" selects polar mode; an
					// empty answer keeps the previous mode.
					RorP = resultPnt.ToUpper();
				}
				return true;
				
			}
			else
			{	
				if(extraCmd=="CANCEL")
				{
					ExitCommandMessage();
					DrawArea.SetDefaultCursor();
					return false;
				}
			}
			
			return bReturnValue;
		}


		
		/// <summary>
		/// Drives the whole command and always returns 0. It selects the objects, asks for the
		/// mode, then calls the Set methods for that mode in a fixed order. Any Set method
		/// returning 0 ends the command with the prompt reset, the default cursor restored and the
		/// selection cleared. Only when all steps pass is the array command issued.
		/// </summary>
		public override int Run(int inputMode,string strCmd,double x,double y)
		{	
	
			CommandHeadWrite(strCmd.Trim(),"ARRAY");

			curSel=DrawArea.GetSelection();
			// When the selection step fails, the selection is also unhighlighted and emptied. An
			// empty selection only resets the prompt and cursor.
			if(!GetSelectionEntities(ref curSel))
			{
				ExitCommandString();
				DrawArea.SetDefaultCursor();
				ExitBeforeBehavior();
				return 0;
			}
			if(curSel.Count==0)
			{
				ExitCommandString();
				DrawArea.SetDefaultCursor();
				return 0;
			}

			DrawArea.SetPointCursor();

			
			
			bool recOrpor = GetRecOrPor();
			if(recOrpor==false)
			{
				ExitBeforeBehavior();
				return 0;
			}
			
			// Grips are hidden and normal highlighting kept while the array parameters are asked,
			// so the objects stay visible as the selection.
			askLevel=4;
			this.DrawArea.SelectionGripSetting(curSel,false);
			curSel.HighLight=VdConstHighLight.VdHightLightShowNormal;
	
			if(RorP=="R")
			{
			
                // Rectangular order: rows, columns, row distance, then column distance.
                int numReturn = SetRowNum();
                if (numReturn == 0)
                {	
	                ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
                numReturn = SetColNum();
                if (numReturn == 0)
                {
                    ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
                numReturn = SetRowDist();
                if (numReturn == 0)
                {
                    ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
				// A "LEFT" flag left by SetRowDist means both distances were taken from the two
				// picked corners, so the column distance prompt is skipped and the flag cleared
				// for later steps.
				if(extraCmd=="LEFT")
				{
				
					extraCmd="";
				}
				else
				{
                numReturn = SetColDist();
                if (numReturn == 0)
                {
                    ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
				}
                // Arrays the selection with the current row and column counts and distances, then
                // refreshes the current dimension selection and redraws dimensions.
                this.DrawArea.VirtualVdraw.CommandAction.CmdArrayRectangular(curSel, rowNum, colNum, rowDist, colDist);
                this.DrawArea.SetCurDimSel();
                this.DrawArea.InvalidateDimension();
               
               
                	
			}
			else
			{
                

                // Polar order: centre point, item count, angle, then the rotate-objects answer.
                int numReturn = SetCenterPoint();
                if (numReturn == 0)
                {
                    ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
               
                numReturn = SetItemNum();
                if (numReturn == 0)
                {
                    ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
                numReturn = SetAngleFill();
                if (numReturn == 0)
                {
                    ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
                numReturn = SetCopyYN();
                if (numReturn == 0)
                {
                    ExitCommandMessage();
                    this.DrawArea.SetDefaultCursor();
					ExitBeforeBehavior();
                    return 0;
                }
                // cenPnt, itemNum, ang and rotateObjStr hold the values gathered above, or earlier
                // values and defaults where an answer kept them.
                this.DrawArea.VirtualVdraw.CommandAction.CmdArrayPolar(curSel, cenPnt, itemNum, ang, rotateObjStr);
                this.DrawArea.SetCurDimSel();
                this.DrawArea.InvalidateDimension();
                
                	
			}
			
			ExitBeforeBehavior();
		
			label.Text = TC._K("COMMAND"); 
			cmdLine.Text="";
			DrawArea.SetDefaultCursor();


			return 0;
		}

		/// <summary>
		/// Safe to call more than once: it unhighlights the selection and removes every entity from
		/// it, doing nothing when no selection was taken.
		/// </summary>
		private void ExitBeforeBehavior()
		{
			if(curSel!=null)
			{
				DrawArea.SelectionHighLightSetting(curSel,false);
				curSel.RemoveAll();		
			}
		}

		
		
	  private void ExitCommandMessage()
	  {
		  label.Text = TC._K("COMMAND"); 
		  cmdLine.Text="";
	  }
		/// <summary>
		/// Asks for the row count at askLevel 4. A non-empty positive answer replaces rowNum; an
		/// empty or non-positive one keeps it, so Enter on "&lt;3&gt;:" keeps 3 rows. It returns 0
		/// only when the wait ends without input and extraCmd is "CANCEL".
		/// </summary>
		private int SetRowNum()
	  {
		  isRightClick=false;
          string strRowNum = "";
		  askLevel=4;
		  label.Text=Ask("");
		  cmdLine.Text="";
					
          bool bHaveReutrn;
          bHaveReutrn = DrawArea.VirtualVdraw.Utility.GetString(ref strRowNum);
          if(bHaveReutrn == true)
          {
              if (strRowNum != "")
              {
                  // GetComnandErr accepts 1 to 32767 for this count, which fits a 16-bit integer.
                  short shortRowNum = Convert.ToInt16(strRowNum);
                  if (shortRowNum > 0)
                  {
                      rowNum = Convert.ToInt16(strRowNum);
                  }
              }
              if (extraCmd == "ENTER")
              {
                  cmdEdit.AppendText("\n" + label.Text);
              }
              return 1;

          }
          else
          {
              if (extraCmd == "CANCEL")
              {
                  return 0;
              }

          }
			return 1;
					
	  }
		/// <summary>
		/// Asks for the column count at askLevel 5 through GetInt, returning 0 on cancel. On Enter
		/// it refuses a one-element array: with rowNum 1 and colNum 1 it prints the one-element
		/// message and returns 0, which aborts the command.
		/// </summary>
		private int SetColNum()
	  {
		  isRightClick =false;
		int colNumber =0;
		  askLevel=5;
		  label.Text=Ask("");
		  cmdLine.Text="";
		  cmdLine.Focus();
          bool bHaveReturnValue = DrawArea.VirtualVdraw.Utility.GetInt(ref colNumber);
          if(bHaveReturnValue == true)
          {
              if (extraCmd == "CANCEL")
              {
                  return 0;
              }
              else if (extraCmd == "ENTER")
              {
                  cmdEdit.AppendText("\n" + label.Text);
                  // The check uses colNum before this answer is applied.
                  if (rowNum == 1 && colNum == 1)
                  {
                      cmdEdit.AppendText("\n" + TC._K("ONEELEMENTARRAYNOTHINGTODO"));
                      return 0;
                  }
              }
              // Zero or a negative number keeps the previous column count.
              if (colNumber > 0)
              {
                  colNum = colNumber;
              }
              return 1;
          }
          else
          {
              if (extraCmd == "CANCEL")
              {
                  return 0;
              }
          }
			return 1;
					
	  }
		/// <summary>
		/// Asks for the row distance at askLevel 6 and repeats the prompt until a value, a pick, or
		/// a cancel ends it. A typed positive number becomes rowDist. Enter prints a message and
		/// asks again by calling itself. A left click (extraCmd "LEFT") asks for a second corner
		/// from the cursor position and takes both distances from the rectangle.
		/// </summary>
		private int SetRowDist()
	  {
		  isRightClick=false;
		  double dDist=0.0;

			while(true)
			{
		  askLevel=6;
		  label.Text=Ask("");
		  cmdLine.Text="";
		  cmdLine.Focus();
                bool bHaveReturnValue = DrawArea.VirtualVdraw.Utility.GetReal(ref dDist);
                if (bHaveReturnValue == true)
                {
                    // Zero or negative typed distances keep the previous rowDist.
                    if (dDist > 0)
                    {
                        rowDist = dDist;
                    }
                    if (extraCmd == "ENTER")
                    {
                        cmdEdit.AppendText("\n" + label.Text);
                        cmdEdit.AppendText("\nRequires number");
                        // A cancel inside the repeated prompt ends this one as well.
                        if (SetRowDist() == 0)
                        {
                            ExitCommandMessage();
                            DrawArea.SetDefaultCursor();
                            return 0;
                        }

                    }


                    return 1;
                }
                else
                {
                    if (extraCmd == "CANCEL")
                    {
                        return 0;
                    }
                    // Without a cancel or a left click, the last rowDist is kept and the method
                    // returns 1.
                    if (extraCmd != "LEFT")
                    {
                        break;
                    }
                    //위치를 받는다 두개의 점 사이의 길이가 거리.
                    object firPnt = DrawArea.VirtualVdraw.CursorPos;
                    label.Text = label.Text + " " + TC._K("OTHERCORNER");
                    object secPnt = DrawArea.VirtualVdraw.Utility.GetCorner(firPnt);
                    if (secPnt != null)
                    {
                        cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                        double[] firPt = DrawArea.GetObjectToPt(firPnt);
                        double[] secPt = DrawArea.GetObjectToPt(secPnt);
                        // Corner distances are absolute differences: corners (0,0) and (30,20)
                        // give colDist 30 and rowDist 20. The "LEFT" flag stays set so Run skips
                        // SetColDist.
                        colDist = Math.Abs(secPt[0] - firPt[0]);
                        rowDist = Math.Abs(secPt[1] - firPt[1]);

                        break;
                    }
                    // No second corner was given: an existing nonzero rowDist is kept; otherwise,
                    // unless cancelled, "invalid" is printed and the prompt repeats.
                    if (rowDist != 0)
                    {
                        return 1;
                    }
                    else
                    {
                        if (extraCmd == "CANCEL")
                        {
                            return 0;
                        }
                        else
                        {

                            cmdEdit.AppendText("\n" + TC._K("INVALID"));

                        }

                    }
                }
                
			}
			return 1;
					
	  }		
		/// <summary>
		/// Asks for the column distance at askLevel 7. A typed positive number becomes colDist, and
		/// Enter prints "invalid" and asks again by calling itself. After a left click, a line is
		/// rubber-banded from the cursor position and colDist becomes the length of the picked
		/// line. It returns 0 only on cancel.
		/// </summary>
		private int SetColDist()
	  {
		  isRightClick=false;
        double dDist=0.0;
		  askLevel=7;
		  label.Text=Ask("");
		  cmdLine.Text="";
		  cmdLine.Focus();
          bool bHaveReturnValue = DrawArea.VirtualVdraw.Utility.GetReal(ref dDist);
          if(bHaveReturnValue == true)
          {
              if (dDist > 0)
              {
                  colDist = dDist;
              }
              if (extraCmd == "ENTER")
              {
                  cmdEdit.AppendText("\n" + label.Text);
                  cmdEdit.AppendText("\n" + TC._K("INVALID"));
                  if (SetColDist() == 0)
                  {
                      ExitCommandMessage();
                      DrawArea.SetDefaultCursor();
                      return 0;
                  }

              }
              return 1;
          }
          else
          {
              if (extraCmd == "CANCEL")
              {
                  return 0;
              }
              else if (extraCmd == "LEFT")
              {
                  //위치를 받는다 두개의 점 사이의 길이가 거리.
                  object firPnt = DrawArea.VirtualVdraw.CursorPos;
                  cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
                  while (true)
                  {
                      cmdLine.Text = "";
                      label.Text = TC._K("SECONDPOINT:");
                      // Repeats until a second point is given, an earlier nonzero colDist can be
                      // kept, or the user cancels.
                      object secPnt = GetLine(firPnt);
                      if (secPnt != null)
                      {
                          // Straight-line distance, so picking (0,0) then (3,4) gives 5.
                          colDist = DrawArea.VirtualVdraw.Utility.geomDistance(firPnt, secPnt);
                          break;
                      }
                      if (colDist != 0)
                      {
                          return 1;
                      }
                      else
                      {
                          if (extraCmd == "CANCEL")
                          {
                              return 0;
                          }
                          else
                          {

                              cmdEdit.AppendText("\n" + TC._K("INVALID"));

                          }

                      }
                  }

              }
          }
			return 1;
					
	  }	
		/// <summary>
		/// Asks for the polar centre at askLevel 5, repeating the prompt after each right click
		/// that gave no point. Once input ends without a point, a cancel returns 0 and "B" first
		/// asks for a base point; the method then asks for the centre again.
		/// </summary>
		private int SetCenterPoint()
	  {
		  isRightClick =false;
			while(true)
			{
			askLevel=5;
			label.Text=Ask("");
			cmdLine.Text="";
			cenPnt= GetPoint();
			if(cenPnt!=null)
			{
					cmdEdit.AppendText("\n"+label.Text);
				
				
				return 1;
			}
			else
			{
				// A wait that ended without a point and without a right click leaves the loop so
				// that extraCmd can be checked.
				if(isRightClick==false)
				{
					break;
				}
				cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
				cmdEdit.AppendText("\n"+TC._K("POINTOROPTIONKEYWORDREQUIRED"));

			}
			}
			if(extraCmd=="CANCEL")
			{
				return 0;
			}
			else
			{
				if(extraCmd=="B")
				{
					if(SetBasePoint()==0)
					{
						return 0;
					}
				}				
			}
			// No centre was given (Enter, or the base point option): the centre is asked again.
			return SetCenterPoint();
					
	  }	
		
		/// <summary>
		/// Asks for a point at askLevel 4 into basPnt. It returns 0 only when no point came back
		/// and extraCmd is "CANCEL".
		/// </summary>
		private int SetBasePoint()
	  {
		  isRightClick=false;
		  askLevel=4;
		  label.Text=Ask("");
		  cmdLine.Text="";
		  cmdLine.Focus();
		  
		  basPnt= GetPoint();
			if(basPnt!=null)
			return 1;
		
 		if(extraCmd=="CANCEL")
					return 0;

		  
			return 1;
					
	  }		
		/// <summary>
		/// Asks for the number of items at askLevel 6. Positive integers replace itemNum, which
		/// otherwise keeps its last value (0 on a new instance). A right click reprints the range
		/// message and repeats the prompt; a cancel returns 0.
		/// </summary>
		private int SetItemNum()
	  {
		  isRightClick=false;

		
		
			int itms=0;
			while(true)
			{
	
			askLevel=6;
			label.Text=Ask("");
			cmdLine.Text="";
			cmdLine.Focus();
			
			isRightClick=false;
				if(DrawArea.VirtualVdraw.Utility.GetInt(ref itms))
				{
					if(itms>0)
					{
						itemNum=itms;
					}
					if(isRightClick==true)
					{
						cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
						cmdEdit.AppendText("\n"+TC._K("REQUIRESANINTEGERBETWEEN1AND32767"));
					}
					else
					{
						break;
					}
				}
				else
				{
					if(extraCmd=="CANCEL")
					{
						
						return 0;
					}
					break;
				}
			}
			return 1;
					
	  }		
		
		/// <summary>
		/// Shows the angle prompt at askLevel 7 and waits for a real value. ang itself is set by
		/// PosCommandString from the typed text; here a right click only echoes the prompt line,
		/// and a cancel returns 0.
		/// </summary>
		private int SetAngleFill()
	  {
		  isRightClick=false;

		  double tempAng=0;
		  askLevel=7;
		  label.Text=Ask("");
		  cmdLine.Text="";
		  cmdLine.Focus();
				if(DrawArea.VirtualVdraw.Utility.GetReal(ref tempAng))
				{
					if(isRightClick==true)
					{
						
						cmdEdit.AppendText("\n"+label.Text+cmdLine.Text);
					}
					
				}
				else
				{
					if(extraCmd=="CANCEL")
					{

						return 0;
					}
				}
			return 1;
					
	  }	
		/// <summary>
		/// Shows the rotate-objects prompt at askLevel 8. When a string comes back, rotateObjStr
		/// takes YorN, which PosCommandString has already set from a typed "Y" or "N". It returns 0
		/// only on cancel.
		/// </summary>
		private int SetCopyYN()
	  {
		  isRightClick =false;

		  string yn ="";
		  askLevel=8;
		  label.Text=Ask("");
		  cmdLine.Text="";
		  cmdLine.Focus();

				if(DrawArea.VirtualVdraw.Utility.GetString(ref yn))
				{
					rotateObjStr =YorN;
					
					if(extraCmd=="ENTER")
					{
						
						cmdEdit.AppendText("\n"+label.Text+YorN);
						
						ExitCommandString();

					}
				}
				else
				{
					
			
					if(extraCmd=="CANCEL")
					{

						return 0;
					}
				}

			
			
			return 1;
	  }		
		/// <summary>
		/// Returns the prompt text for the current askLevel, with separate wording for rectangular
		/// and polar mode, and calls askLevelUp for every known level. Level 3 and any unknown
		/// level fall to the default and return the plain command prompt without changing askLevel.
		/// </summary>
		public override String Ask(string cmdStr)
		{
			
			if(RorP=="R")
			{
			
				//if rectangular
				switch(askLevel)
				{
					case 1:
					{  
						askLevelUp();
						return TC._K("SELECTOBJECTS:");
					}
					case 2:
					{
						askLevelUp();
						return TC._K("RECTANGULARORPOLARARRAYRP") +"(<R>/P)"; 

					}
					
					case 4:
					{
						askLevelUp();
						// The current count is shown as the default, for example "<1>:" before any
						// rows have been entered.
						return TC._K("NUMBEROFROWS1") +"<"+Convert.ToString(rowNum)+">:";
						

					}

				
					case 5:
					{
						askLevelUp();
						return TC._K("NUMBEROFCOLUMNS1") +"<"+Convert.ToString(colNum)+">:";
						
						
					}
					case 6:
					{
						askLevelUp();

						return TC._K("UNITCELLORDISTANCEBETWEENROWS");	
	
		
					}
					case 7:
					{
						askLevelUp();
		

						return TC._K("DISTANCEBETWEENCOLUMNS");
	

					}
				
					default:
					{
						return TC._K("COMMAND");
					}
				}
					
			}
			else
			{
				//polar
				switch(askLevel)
				{
					case 1:
					{  
						askLevelUp();
						return TC._K("SELECTOBJECTS:");
					}
					case 2:
					{
						askLevelUp();
						return TC._K("RECTANGULARORPOLARARRAYRP")+"(R/<P>)"; 

					}
					
					case 4:
					{
						askLevelUp();
						return TC._K("SPECIFYBASEPOINTOFOBJECTS");
						

					}

				
					case 5:
					{
						askLevelUp();
                        return TC._K("SPECIFYCENTERPOINTOFARRAY");
									
		
					}
					case 6:
					{
					
						askLevelUp();
						return TC._K("NUMBEROFITEMS");


					}
					case 7:
					{
						askLevelUp();
						// The current ang appears as the default, for example " <360 >:".
						return TC._K("")+" <"+Convert.ToString(ang)+" >:";
				
					}
					case 8:
					{
						askLevelUp();

						return TC._K("ROTATEOBJECTSASTHEYARECOPIEDY");
	
		
					}
					
				
					default:
					{
						return TC._K("COMMAND");
					}
				}
					
			}

			
		}
		
		/// <summary>
		/// Handles each typed command-line entry. Object snap keywords are applied first and end
		/// the call. Otherwise the entry is checked by GetComnandErr, and any error text is
		/// reported through ErrorCommandOut. Valid entries are stored in the field for the current
		/// askLevel and mode, echoed to the history, and usually posted back to the drawing control
		/// so that the pending input call receives them.
		/// </summary>
		public override void PosCommandString(string cmdStr)
		{
			base.PosCommandString (cmdStr);

			postString=cmdStr;
			if(ApplyOsnap(cmdStr))
			{

				return;
			}

			// At level 2 only Enter or CANCEL pass validation; Enter is passed on to the waiting
			// prompt.
			if(askLevel==2)
			{
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="")
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);

						return;
					}
				
					if(cmdStr=="CANCEL")
					{
						return;
					}
					
					
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
					
			}
			else if (askLevel == 3)
			{
				
				string returnErrStr  = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="")
					{
					}
					else if(cmdStr=="R")
					{
						RorP="R";
					}
					else if(cmdStr=="P")
					{
						RorP="P";
					}
					else if(cmdStr=="CANCEL")
					{
						
					}
				
					else
					{
						ErrorCommandOut(returnErrStr);
					}
					
					// Both paths post the chosen mode letter; a right click only clears its flag
					// first.
					if(isRightClick==true)
					{
						isRightClick=false;
						DrawArea.VirtualVdraw.PostCommandString(RorP);
						return;
					}
					
					DrawArea.VirtualVdraw.PostCommandString(RorP);
					return;
	
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
			}
			else if (askLevel == 4)
			{
				
				// A valid entry is read as an "x,y" pair, turned into a drawing point in sPnt, and
				// the normalised text is posted.
				string returnErrStr  = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					string posStr = CommaParsing(cmdStr);
					string[] resultPoint = posStr.Split(',');
					sPnt = DrawArea.GetPtToObject(Convert.ToDouble(resultPoint[0]) , Convert.ToDouble (resultPoint[1]));
					DrawArea.VirtualVdraw.PostCommandString(posStr);
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
				
			}
			else if(RorP=="R"&&askLevel==5)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr=="")
					{
						// Enter keeps the current row count and echoes it.
						DrawArea.VirtualVdraw.PostCommandString("");
						cmdEdit.AppendText("\n"+label.Text+Convert.ToString(rowNum));
						return;
					}
					
					// The entry has already passed the 1 to 32767 integer check in GetComnandErr.
					rowNum = Convert.ToInt32(cmdStr);
					if(isRightClick==true)
					{
						isRightClick=false;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
					
					cmdEdit.AppendText("\n"+label.Text+Convert.ToString(rowNum));
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
				
			}
			else if(RorP=="R"&&askLevel==6)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr!="")
					{
						colNum = Convert.ToInt32(cmdStr);
					}
					
					if(isRightClick==true)
					{
						isRightClick=false;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString("");
					}
					// Rows 1 and columns 1 make a one-element array. Setting extraCmd to "CANCEL"
					// lets the waiting step treat it as a cancel and abort the command.
					if(rowNum==1 &&colNum==1)
					{
						cmdEdit.AppendText("\n"+label.Text+Convert.ToString(colNum));
						cmdEdit.AppendText("\n"+TC._K("ONEELEMENTARRAYNOTHINGTODO"));
						extraCmd = "CANCEL";
						return;

					}
					cmdEdit.AppendText("\n"+label.Text+Convert.ToString(colNum));
					
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
			}
			else if(RorP=="R"&&askLevel==7)
			{

				
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr=="")
					{
						isRightClick=false;

					}
					else
					{
						// A typed row distance is stored as given; here Enter only clears the
						// right-click flag.
						rowDist = Convert.ToDouble(cmdStr);
					}
					if(isRightClick==true)
					{
						isRightClick=false;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString("");
					}
					cmdEdit.AppendText("\n"+label.Text+Convert.ToString(rowDist));
				}
				
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
			}
				
			
			else if(RorP=="R"&&askLevel==8)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);

				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr!="")
					{
						colDist = Convert.ToDouble(cmdStr);
					}
					if(isRightClick==true)
					{
						isRightClick=false;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString("");
					}
					cmdEdit.AppendText("\n"+label.Text+Convert.ToString(colDist));
				
					// The column distance is the last rectangular answer, so the command string is
					// closed here.
					ExitCommandString();


				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}		
			}
			else if(RorP=="P"&&askLevel==5)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr=="B")
					{
						// The base point option is echoed and the next prompt is shown at once,
						// without posting anything back.
						cmdEdit.AppendText("\n"+label.Text+cmdStr);

						label.Text=Ask("");
						cmdLine.Text="";
						cmdLine.Focus();
					}
					else
					{
						// A typed centre moves askLevel straight to 7, past the base point
						// prompts, before the point is posted.
						askLevel=7;
						string posStr = CommaParsing(cmdStr);
						string[] resultPoint = posStr.Split(',');
						sPnt = DrawArea.GetPtToObject(Convert.ToDouble(resultPoint[0]) , Convert.ToDouble (resultPoint[1]));
						DrawArea.VirtualVdraw.PostCommandString(posStr);
					}
					
				
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
				
			}
			else if(RorP=="P"&&askLevel==6)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else
					{
						string posStr = CommaParsing(cmdStr);

						string[] resultPoint = posStr.Split(',');
						sPnt = DrawArea.GetPtToObject(Convert.ToDouble(resultPoint[0]) , Convert.ToDouble (resultPoint[1]));
						DrawArea.VirtualVdraw.PostCommandString(posStr);
					}
					
				
				
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
			
			}
			else if(RorP=="P"&&askLevel==7)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr=="")
					{
						DrawArea.VirtualVdraw.PostCommandString("");
					
					}
					else
					{
						// Enter keeps the current item count; either way, the count is posted as
						// text.
						itemNum = Convert.ToInt32(cmdStr);
					}
					


					if(isRightClick==true)
					{
						isRightClick=false;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(Convert.ToString(itemNum));
					}
					cmdEdit.AppendText("\n"+label.Text+Convert.ToString(itemNum));

				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}
				
			}
			else if(RorP=="P"&&askLevel==8)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);
                
                
				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr!="")
					{
						 // Enter keeps the current angle; the value is then posted and echoed.
						 ang = Convert.ToDouble(cmdStr);
					}
					if(isRightClick==true)
					{
						isRightClick=false;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(Convert.ToString (ang));
					}
					cmdEdit.AppendText("\n"+label.Text+Convert.ToString (ang));
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}		
			}
			else if(RorP=="P"&&askLevel==9)
			{
				
				string returnErrStr = GetComnandErr(cmdStr);
				if(returnErrStr == "OK")
				{
					if(cmdStr=="CANCEL")
					{
						return;
					}
					else if(cmdStr!="")
					{
						// Enter keeps the previous "Y" or "N", which is posted and echoed before
						// the command string is closed.
						YorN = cmdStr;
					
					}
					if(isRightClick==true)
					{
						isRightClick=false;
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(YorN);
					}
					cmdEdit.AppendText("\n"+label.Text+YorN);
				
					ExitCommandString();
					cmdLine.Focus();
				}
				else
				{
					ErrorCommandOut(returnErrStr);
					return;
				}		
			}
			
		}
		
	
	
		
		
      
        /// <summary>
        /// Validates a typed entry for the current askLevel and mode. It returns "OK" or a
        /// localised error text. At level 1 the base class decides. At other levels the entry is
        /// first stored in extraCmd, which is how the prompt methods learn about CANCEL, "B" and
        /// similar keywords.
        /// </summary>
        public override String GetComnandErr(String cadCmd)
        {
            if (askLevel == 1)
            {

                return base.GetComnandErr(cadCmd);
            }
            else
            {
            

                extraCmd = cadCmd;
	
                // Object snap names are accepted at every level above 1.
                if (DrawArea.ExistOsnapList(cadCmd))
                {
                    return "OK";
                }
                if (this.askLevel == 2)
                {
                    if (cadCmd == "" || cadCmd == "CANCEL")
                    {
						if(cadCmd=="")
						{ 
							// Enter at the mode prompt is recorded as "ENTER" rather than an empty
							// string.
							extraCmd="ENTER";
						}
                        return "OK";
                    }
                    else
                    {
                        return TC._K("POINTOROPTIONKEYWORDREQUIRED");
                    }
               

                }
                else if (this.askLevel == 3)
                {
                    if (cadCmd == "" || cadCmd == "R" || cadCmd == "P" || cadCmd == "CANCEL")
                    {
                        return "OK";
                    }
                    else
                    {
                        return TC._K("POINTOROPTIONKEYWORDREQUIRED");
                    }
                }                
                else if (this.askLevel == 4)
                {
					
                    // Level 4 accepts whatever the "Double" pattern check accepts.
                    return CheckRegEx(cadCmd, "Double");
                }
                else if (this.askLevel == 5)
                {
					

                    if(RorP=="R")
                    {
						if(cadCmd == "" || cadCmd == "CANCEL")
						{
								return "OK";
						}
                        string type = "Integer";
                        if (CheckRegEx(cadCmd, type) == "OK")
                        {
                            // Counts must lie between 1 and 32767: "0" and "32768" are both
                            // rejected with the range message.
                            long longNumber = System.Convert.ToInt64(cadCmd);

                            if (longNumber > 0 && longNumber < 32768)
                            {
                                return "OK";
                            }
                            else
                            {
                                return TC._K("REQUIRESANINTEGERBETWEEN1AND32767");
                            }
                        }
                        else
                            return TC._K("REQUIRESANINTEGERBETWEEN1AND32767");

                    }
                    else
                    {
                        // In polar mode this level accepts the base point option "B", CANCEL, or a
                        // position.
                        if (cadCmd == "B"||cadCmd=="CANCEL")
                        {
                            return "OK";
                        }
                        return CheckRegEx(cadCmd, "Position");
                    }

                }
                else if (this.askLevel == 6)
                {

                    if (RorP == "R")
                    {
						if(cadCmd == "" || cadCmd == "CANCEL")
						{
								return "OK";
						}
                        string type = "Integer";
                        if (CheckRegEx(cadCmd, type) == "OK")
                        {
                            long longNumber = System.Convert.ToInt64(cadCmd);

                            if (longNumber > 0 && longNumber < 32768)
                            {
                                return "OK";
                            }
                            else
                            {
                                return TC._K("REQUIRESANINTEGERBETWEEN1AND32767");
                            }
                        }
                        else
                            return TC._K("REQUIRESANINTEGERBETWEEN1AND32767");
                    }
                    else
                    {
                        if (cadCmd == "CANCEL")
                        {
                            return "OK";
                        }
                        return CheckRegEx(cadCmd, "Position");
                    }
                }
                else if (this.askLevel == 7)
                {
                    if (RorP == "R")
                    {
						if(cadCmd=="CANCEL")
						{
								return "OK";
						}
                        return CheckRegEx(cadCmd, "Double");
                    }
                    else
                    {
                        // In polar mode level 7 takes the item count, so Enter is not accepted
                        // here.
                        if (cadCmd == "CANCEL")
                        {
                            return "OK";
                        }
                        string type = "Integer";
                        if (CheckRegEx(cadCmd, type) == "OK")
                        {
                            long longNumber = System.Convert.ToInt64(cadCmd);

                            if (longNumber > 0 && longNumber < 32768)
                            {
                                return "OK";
                            }
                            else
                            {
                                return TC._K("REQUIRESANINTEGERBETWEEN1AND32767");
                            }
                        }
                        else
                            return TC._K("REQUIRESANINTEGERBETWEEN1AND32767");
                    }
                }
                else if (this.askLevel == 8)
                {
                    if (RorP == "R")
                    {
						if(cadCmd == "CANCEL")
						{
								return "OK";
						}
                        return CheckRegEx(cadCmd, "Double");
                    }

                    else
                    {
						// Polar level 8 takes the angle, where Enter keeps the current value.
						if(cadCmd == "" || cadCmd == "CANCEL")
						{
								return "OK";
						}
                        return CheckRegEx(cadCmd, "Double");
                    }
                }
                else if (this.askLevel == 9 && RorP == "P")
                {
                    // Only "Y", "N", Enter or CANCEL answer the rotate-objects prompt.
                    if (cadCmd == "" || cadCmd == "Y" || cadCmd == "N" || cadCmd == "CANCEL")
                    {
                        return "OK";
                    }
                    else
                    {
                        return TC._K("POINTOROPTIONKEYWORDREQUIRED");

                    }
                }


                // Levels not matched above reject Enter and blanks with the command prompt text
                // and accept anything else.
                if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
                {
                    return TC._K("COMMAND");
                }
                else
                {
                    return "OK";
                }
	
            }
        }
		
		/// <summary>
		/// Only an empty prompt, or one that is a single space, is passed on; any other prompt text
		/// is ignored.
		/// </summary>
		public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			
			string returnText = e.promptText;

			if (returnText != " " && returnText != String.Empty)
			{
				return ;
			}


			AddcmdEditLast(returnText,e);
		}

		public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
						
			// An empty prompt at polar level 5 moves askLevel to 7, the same jump PosCommandString
			// makes after a typed centre.
			if(RorP=="P"&&askLevel==5)
			{
				askLevel=7;
			}
		}
		
	

		/// <summary>
		/// After the base cancel handling, the cancel keyword is stored in extraCmd so that the
		/// waiting Set method returns 0 and Run aborts.
		/// </summary>
		public override void CancelCmd(String cadCmd)
		{
			base.CancelCmd(cadCmd);
		
			extraCmd =cadCmd;
		
		}
		public int ExtraRun()
		{
			
			return 0;
		}
		
		
		public override void CommandActionDraw(Object sender, AxVDrawLib5._DVdrawEvents_CommandActionDrawEvent e)
		{
			base.CommandActionDraw(sender,e);
		}

	}
}
