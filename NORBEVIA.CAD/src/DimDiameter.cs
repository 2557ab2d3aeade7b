/*
 * Adds a diameter dimension to one picked circle or arc. Run activates the dimension style and
 * calls QuickDimension, which loops on the engine's GetEntity pick. QuickDimDetail reads the
 * radius and center of the picked figure, GetDiaPosition turns the pick point into two opposite
 * definition points, and Draw adds the dimension. extraCmd links the handlers to that loop:
 * MouseDown, GetComnandErr and CancelCmd write it, and QuickDimension reads it when a pick returns
 * no figure. While the engine waits, typed text goes through PosCommandString, where T lets the
 * user enter the dimension text. DefaultDimTxt supplies a formatted default text.
 */
using System;
using DrawLib;
using VDrawI5;
using AxVDrawLib5;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// DimDiameter에 대한 요약 설명입니다.
	/// </summary>

	public class DimDiameter : CADCommand
	{
		double	radius;
		string	dimText	="";
		string	dimLength="";
		string	extraCmd;
		
		bool	isDefaultDimTxt	=	true;

        /// <summary>
        /// def1 and def2 are the two definition points set by GetDiaPosition and passed to
        /// AddDimDiameter.
        /// </summary>
        object	def1;
		object	def2;
		object	centerPnt;
        
        public  static double radiusST;
		
		vdFigure		objfig;
		vdDimension		dim;
        
        public DimDiameter(VCadDrawTool DrawA)
		{
			DrawArea		=	DrawA;
		}

		public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
		{
			// A left click at the selection prompt marks extraCmd as LEFT, so a pick that returns
			// no figure restarts the selection instead of ending the command.
			if(askLevel == 1 && e.button == 1)
			{
				extraCmd="LEFT";
			}
		}

		public override string Ask(string cmdStr)
		{
				switch(askLevel)
				{				
					case 1:
					return	TC._K("SELECTARCORCIRCLE");
					
					case 3:
					return	TC._K("DIMENSIONLINELOCATIONTEXT");
					
					// Shows the current text in angle brackets as the default; an empty dimText is
					// first filled from dimLength.
					case 5:
						if(dimText == "")
							dimText = dimLength;
						return	TC._K("DIMENSIONTEXT") + "<" + dimText + ">:"; 
					default:
						return	STR_COMMAND;
				}
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			ChangeActiveDimStyle();
			DrawArea.VirtualVdraw.FreezeEntityEvents(0);
			DrawArea.VirtualVdraw.FreezeDrawEvents(0);
			
			CommandHeadWrite(strCmd.Trim(), "DIMDIAMETER");
			this.RemoveGripSelSet();
			QuickDimension();
			this.ExitCommandString();

			DrawArea.SetDefaultCursor();
			return 0;
        }

		/// <summary>
		/// Returns true when the picked figure is neither a circle nor an arc, which makes
		/// QuickDimension ask again. After a dimension is drawn it returns false, so each run
		/// places one dimension.
		/// </summary>
		private bool QuickDimDetail(VDrawI5.vdFigure fig, object pt1)
		{
			askLevel=3;

			label.Text = this.Ask("");
			cmdLine.Text = "";
			cmdLine.Focus();

			switch(fig.Type)
			{
				case "VDCIRCLE":
					vdCircle cir	=	((VDrawI5.vdCircle)fig);
					objfig			=	cir;
					this.radius		=	cir.Radius;
					this.centerPnt	=	cir.CenterPoint;
					this.GetDiaPosition(pt1);
					Draw();
                    break;

				case "VDARC":
					vdArc arc		=	((VDrawI5.vdArc)fig);
					objfig			=	arc;
					this.radius		=	arc.Radius;
					this.centerPnt	=	arc.CenterPoint;
					this.GetDiaPosition(pt1);
					Draw();
                    break;
				default:
					cmdEdit.AppendText("\n" + TC._K("OBJECTSELECTEDISNOTACIRCLEORARC"));
					return true;
			}
			return false;
		}
		
		private void QuickDimension()
		{
			object	rnt=null;
			bool	rtn=true;
			while(rtn)
			{
				askLevel = 1;
				label.Text = this.Ask("");
				cmdLine.Text = "";
				DrawArea.SetSelectCursor();
				vdFigure	fig	=	DrawArea.VirtualVdraw.Utility.GetEntity(ref rnt);
				DrawArea.SetPointCursor();

				if(fig !=null)
				{
					rtn = this.QuickDimDetail(fig, rnt);
                }
				else if(extraCmd == "" || extraCmd == "ENTER")
				{
					rtn = false;
				}
				else if(extraCmd == "CANCEL")
				{
					rtn = false;
				}
				else if(extraCmd == "LEFT")
				{
					rtn = true;
					extraCmd = "";
				}
				else
				{
					rtn = false;
				}
			}
        }

		public override void PosCommandString(string cmdStr)
		{
			string	rvl = "";
			if(ApplyOsnap(cmdStr))
			{
				return;
			}
			if(askLevel == 1)
			{
				rvl = GetComnandErr(cmdStr);
				if(rvl == "OK")
				{
					DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
				else
				{
					ErrorCommandOut(rvl);
				}
			}

			else if(askLevel == 3)
			{
				rvl = GetComnandErr(cmdStr);
				if(rvl == "OK")
				{
					// T switches to level 5 to read the dimension text with GetString, stores it
					// in dimText, and returns to level 3 so the location can still be given.
					if(cmdStr == "T")
					{
						DrawArea.Redraw();
						askLevel	=	5;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						label.Text = this.Ask("");
						cmdLine.Text = "";
						if(DrawArea.VirtualVdraw.Utility.GetString(ref rvl))
						{
							dimText		=	rvl;
							cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
							askLevel	=	3;
							label.Text	=	this.Ask("");
							cmdLine.Text	=	"";
							DrawArea.Redraw();
							return;
						}
					}
					else if(cmdStr =="")
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
						return;
					}
				}
			}

			else if(askLevel == 5)
			{
				rvl = GetComnandErr(cmdStr);
				if(rvl == "OK")
				{
					DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
				else
				{
					ErrorCommandOut(rvl);
				}
			}

			else if(askLevel == 6)
			{
				rvl = GetComnandErr(cmdStr);
				if(rvl == "OK")
				{
					DrawArea.Redraw();
					askLevel	=	5;
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					label.Text = this.Ask("");
					cmdLine.Text = "";
					if(DrawArea.VirtualVdraw.Utility.GetString(ref rvl))
					{
						dimText		=	rvl;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						askLevel	=	3;
						label.Text	=	this.Ask("");
						cmdLine.Text	=	"";
						cmdLine.Focus();
						return;
					}
				}
				else
				{
					ErrorCommandOut(rvl);
					return;
				}
			}

			else if(askLevel == 7)
			{
				rvl = GetComnandErr(cmdStr);
				if(rvl == "OK")
				{
					DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
				else
				{
					ErrorCommandOut(rvl);
				}
			}

		}

		public override void JobPrompt(object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			string text	=	e.promptText;

			// A nonblank engine prompt replaces the label; a blank one echoes the finished line to
			// the history and restores the command prompt.
			if(text != " " && text!= String.Empty)
			{
				this.CadPrompt(text, e);
			}
			else
			{
				this.AddcmdEditLast(text, e);
			}
		}

		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			label.Text = text;
			cmdLine.Text="";
		}

		public void AddcmdEditLast(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			label.Text= base.STR_COMMAND;
			cmdLine.Text="";
		}

		public override void CancelCmd(string cadCmd)
		{
			extraCmd = cadCmd;
		}

		/// <summary>
		/// Each input is recorded in extraCmd before checking, and object-snap names pass at every
		/// level. Level 1 accepts only an empty string, level 3 only T or empty, and level 7 a
		/// number checked by CheckRegEx. Level 5 input, and non-T input at level 6, fall through to
		/// OK.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			extraCmd = cadCmd;
			if(DrawArea.ExistOsnapList( cadCmd))
			{
				return "OK";
			}
			if(askLevel==1)
			{
				if(cadCmd =="")
				{
					return "OK";
				}
				else
				{
					string	rtn;
					rtn = TC._K("INVALIDSELECTION") + "\n" + TC._K("EXPECTSASINGLEOBJECT");
					return rtn;
				}
			}

			else if(askLevel==3)
			{
				if(cadCmd =="T" || cadCmd == "")
				{
					return "OK";
				}
				else
				{
					return	TC._K("INVALID");
				}
			}

			else if(askLevel==5)
			{
				return	"OK";
			}
			else if(askLevel==6)
			{
				if(cadCmd =="T")
				{
					return	"OK";
				}
			}
			else if(askLevel == 7)
			{
				string type	=	"Double";
				
				return	CheckRegEx(cadCmd, type);	
			}
			
			return	"OK";
		}
		
		public override void Draw()
		{
			// Uses the points computed by GetDiaPosition, so QuickDimDetail calls that before
			// Draw.
			dim			=	DrawArea.VirtualVdraw.ActiveDocument.Entities.AddDimDiameter( this.def1 , this.def2);	//definition points
			dim.StyleName	=	DrawArea.VirtualVdraw.ActiveDocument.ActiveDimStyle;
			
			dim.dimType	=	VdConstDimType.dim_Diameter;		//type
			
			vdDimstyle	ds	=	DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(dim.StyleName);

			dim.dimText	=	dimText;

			dim.LineWeight	=	this.DrawArea.ActiveLineWeight;
			dim.Update();
			dim.Invalidate();
			
			string dimTxt	=	GetDimText( dim);

			cmdEdit.AppendText("\n" + TC._K("DIMENSIONTEXT") + " = " + String.Format("{0:F4}" , dimTxt));
		}
        
        /// <summary>
        /// The base point lies radius units to the right of the center. Rotating it about the
        /// center by the angle toward the pick gives def1, and by that angle plus π gives def2 on
        /// the opposite side. For example, with a center at (0,0), radius 5 and a pick straight
        /// above, the base point (5,0) turns a quarter turn to (0,5), and the other point lands at
        /// (0,-5).
        /// </summary>
        private void	GetDiaPosition(object pickPnt) 
		{
			double			radDegree	=	DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, pickPnt);
			
			double[]		cenPt		=	DrawArea.GetObjectToPt(centerPnt);
			double[]		dimPt		=	new double[2];
			dimPt[0]					=	cenPt[0] + radius;
			dimPt[1]					=	cenPt[1];
			
			object oCenPt				=	DrawArea.GetPtToObject(dimPt[0], dimPt[1]);
			
			this.def1					=	NORBEVIA.MathLib.Geo2DOperations.Rotate(centerPnt, oCenPt, radDegree);
			this.def2					=	NORBEVIA.MathLib.Geo2DOperations.Rotate(centerPnt, oCenPt, radDegree + Math.PI);
		}

		public override void DefaultDimTxt(object sender, AxVDrawLib5._DVdrawEvents_DefaultDimTxtEvent e)
		{
			string styleName="";
			// Only acts when a dimension exists, its text is empty and its style uses decimal
			// units; in other cases the event's text is left as it is.
			if(isDefaultDimTxt && dim != null)
			{
				styleName = dim.StyleName;
				if(dim.dimText == "")
				{
					vdDimstyle ds = DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(styleName);
					if(ds.DimLunit == VdConstLunits.lu_Decimal)
					{
						// Builds a format such as {0:N2} from the style precision, so a length of
						// 12.3456 becomes 12.35, with group separators following the current
						// culture. The result is also written back to the dimension.
						string	fromat = "{0:N" + ds.DecimalPrecision.ToString() + "}";
						e.dimText = String.Format(fromat, e.length);
						dim.dimText = e.dimText;						
					}
				}
			}
		}

		public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
		{
		}
	}	
}
