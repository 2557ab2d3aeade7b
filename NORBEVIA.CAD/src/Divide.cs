/*
 * Marks equal divisions of one picked entity with point entities. Run sets askLevel to 2 while the
 * engine's GetEntity waits for a pick, then to 1 while GetString waits for the segment count.
 * geomDivide turns the count into division points, and DrawPoint adds a point entity at each inner
 * one. Text typed during those waits goes through PosCommandString and GetComnandErr, which use
 * askLevel to choose between the selection check and the integer check. The picked figure is
 * highlighted during the count prompt and reset afterwards.
 */
using System;
using AxVDrawLib5;
using DrawLib;
using VDrawI5;
using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities
{
	/// <summary>
	/// Divide에 대한 요약 설명입니다.
	/// </summary>
	public class Divide : CADCommand
	{
		string	extraCmd;

		public Divide(VCadDrawTool DrawA)
		{
			DrawArea		=	DrawA;
		}

		public override string Ask(string cmdStr)
		{
			return "";
		}

		public int ExtraRun()
		{
			return 0;
		}

		private void DrawPoint(double[] dividePt, vdFigure fig)
		{
			int	start	=	0;
			// The coordinates come as x, y, z triples. Circles and ellipses start at index 0,
			// other figures at 1, and the last triple is always skipped. For 15 values on a line,
			// num is 5 and points 1 to 3 are drawn.
			int num = dividePt.Length / 3;
			if(fig.Type == "VDCIRCLE" || fig.Type == "VDELLIPSE")
			{

			}
			else
			{
				start	=	1;
			}
			for(int i = start; i < num-1; i++)
			{
				object	pnt = DrawArea.GetPtToObject(dividePt[i*3], dividePt[i*3+1]);
				vdPoint	outPnt =  DrawArea.VirtualVdraw.ActiveDocument.Entities.AddPoint(pnt);
				DrawArea.VirtualVdraw.DrawEntity(outPnt, 1);
			}
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			object	rnt=null;
			string	sPnt="";
			
			CommandHeadWrite(strCmd.Trim(), "DIVIDE");
			this.RemoveGripSelSet();

			label.Text = TC._K("SELECTOBJECTTODIVIDE");
			DrawArea.SetSelectCursor();
			// GetComnandErr treats input at level 2 as selection input, so the level must be set
			// before the pick starts.
			askLevel = 2;
			
			vdFigure	fig	=	DrawArea.VirtualVdraw.Utility.GetEntity(ref rnt);

			askLevel = 1;
			if(fig !=null)
			{
				fig.HighLight	=	VdConstHighLight.VdHightLightDot;
				DrawArea.Redraw();
				DrawArea.SetPointCursor();

				cmdEdit.AppendText("\n" + label.Text);
				label.Text = TC._K("NUMBEROFSEGMENTS");
				cmdLine.Text = "";

				if(DrawArea.VirtualVdraw.Utility.GetString(ref sPnt))
				{
					if(sPnt == "")
					{
						cmdEdit.AppendText("\n" + label.Text);
					}
					else
					{
						// The count reaching here was posted by PosCommandString only after the
						// integer check and the range test.
						int	nub	=	Convert.ToInt32(sPnt);
						object	div	=	DrawArea.VirtualVdraw.Utility.geomDivide(fig, nub);
						// A null result reports the input error, restores the highlight and ends
						// the command early.
						if(div == null)
						{
							cmdEdit.AppendText("\n" + TC._K("NUMBERINPUTERROR"));
							ExitCommandString();
							fig.HighLight = VdConstHighLight.VdHightLightShowNormal;
							DrawArea.Redraw();
							DrawArea.SetDefaultCursor();
							return 0;
						}

						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						cmdEdit.Invalidate();

						double[]	divPt;
						divPt	=	DrawArea.GetObjectToPt(div);
						DrawPoint(divPt, fig);
					}
				}
				fig.HighLight	=	VdConstHighLight.VdHightLightShowNormal;
				DrawArea.Redraw();
			}
			else
			{
				if(extraCmd != "CANCEL")
				{
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text + TC._K("INVALID"));
				}
			}

			ExitCommandString();
			DrawArea.SetDefaultCursor();

			return 0;
		}

		public override string GetComnandErr(string cadCmd)
		{
			extraCmd	=	cadCmd;
			if(DrawArea.ExistOsnapList(cadCmd))
			{
				return "OK";
			}
			if(askLevel == 1)
			{
				string	type	=	"Integer";
				string	rtn		=	CheckRegEx(cadCmd, type);
				if(rtn == "OK")
				{
					return	rtn;
				}
				return	TC._K("REQUIRESANINTEGERBETWEEN2AND32767");
			}
			else if(askLevel == 2)
			{
				if(cadCmd == "")
				{
					return "OK";
				}
				string	errStr	=	TC._K("INVALIDSELECTION") + "\n" + TC._K("EXPECTSASINGLEOBJECT");
				string	type	=	"Integer";
				string	rtn		=	CheckRegEx(cadCmd, type);
				if(rtn == "OK")
				{
					return	rtn;
				}
				return	errStr;
			}
			if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
			{
				return	base.STR_COMMAND;
			}
			return	"OK";
		}

		public override void PosCommandString(string cmdStr)
		{
			if(ApplyOsnap(cmdStr))
			{
				return;
			}
			if(askLevel == 1)
			{
				string	rtnStr	=	GetComnandErr(cmdStr);
				if(rtnStr == "OK")
				{
					double	segNum	=	double.Parse(cmdStr);
					// Both bounds are exclusive, so 2 through 32767 are posted, while 1 or 32768
					// get the range message.
					if(segNum > 1 && segNum < 32768)
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
					else
					{
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						cmdEdit.AppendText("\n" + TC._K("REQUIRESANINTEGERBETWEEN2AND32767"));
						cmdLine.Text	=	"";
					}
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}
			else if(askLevel == 2)
			{
				string	rtnStr	=	GetComnandErr(cmdStr);
				if(rtnStr == "OK")
				{
					// Any accepted input at the selection stage is posted as an empty string, not
					// as the typed text.
					DrawArea.VirtualVdraw.PostCommandString("");
				}
				else
				{
					ErrorCommandOut(rtnStr);
				}
			}
		}

		public override void CancelCmd(string cadCmd)
		{
			extraCmd = cadCmd;
		}
	}
}
