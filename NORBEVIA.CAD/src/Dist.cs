/*
 * Measures the distance between two points the user picks and writes the result to the command
 * history. Run asks for the first point and then the second point. It works out the straight
 * distance, the angle in degrees and the X and Y deltas, and prints each value with four decimals.
 * If either pick returns null, the prompt is echoed and the command ends. GetComnandErr and
 * PosCommandString check typed input and forward it to the drawing control while the command waits
 * for a point.
 */
using System;

using DrawLib;
using NORBEVIA.CAD;
using NORBEVIA.CAD.Entities;
using NORBEVIA.Resource;

using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdCollections;
using MiviTro.Render;
using MiviTro.Serialize;
using MiviTro.Geometry;
using System.Windows.Forms;
using VDrawI5;

namespace NORBEVIA.CAD.Entities
{
	//************************************************************************//
	//	Using DistCmdCommand Class
	//
	//	짧게 DistCmdCmd
	//************************************************************************//
	public class Dist : CADCommand
	{
		//***** Instance Field *****//
		string extraCmd;

		//************************************************************************//
		// Constructor
		//************************************************************************//
		public Dist(VCadDrawTool DrawA)
		{
			// Every point pick, coordinate conversion and geometry call in this command goes
			// through this draw tool.
			DrawArea = DrawA;
		}

		//************************************************************************//
		// Instance Methods						
		//************************************************************************//
		public override string Ask(string cmdStr)
		{
			// Run writes its prompts straight into label, so this returns no prompt text.
			return "";
		}

		public int ExtraRun()
		{
			return (0);
		}

		public override int Run(int inputMode, string strCmd, double x, double y)
		{
			//* Command Head Write
			//----------------------------------------------------	
			CommandHeadWrite(strCmd.Trim(), "DIST");

			RemoveGripSelSet();

			label.Text = TC._K("FIRSTPOINT");
			DrawArea.SetPointCursor();
			// A null result means the pick ended without a point. The prompt line is echoed, the
			// command exits and the default cursor is restored.
			Object sPt = GetPoint();
			cmdLine.Text = "";
			if (sPt == null)
			{
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				ExitCommandString();
				DrawArea.SetDefaultCursor();
				return 0;
			}

			CheckOsnap(sPt);
			

			// The second prompt is added after the first, so the history line echoed at the end
			// shows both prompts.
			label.Text = label.Text + " " + TC._K("SECONDPOINT:");
			// The second point is taken relative to sPt. A null result is handled the same way as
			// a cancelled first pick.
			Object ePt = GetLine(sPt);
			cmdLine.Text = "";
			if (ePt == null)
			{
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				ExitCommandString();
				DrawArea.SetDefaultCursor();
				return 0;
			}

			CheckOsnap(ePt);

			// The distance comes from the library, while the deltas are taken from the coordinate
			// arrays. For example, points (1,2) and (4,6) give a delta X of 3 and a delta Y of 4.
			double dist = DrawArea.VirtualVdraw.Utility.geomDistance(sPt, ePt);
			double[] sSubS = DrawArea.GetObjectToPt(sPt);
			double[] eSubS = DrawArea.GetObjectToPt(ePt);

			double deltaX = eSubS[0] - sSubS[0];
			double deltaY = eSubS[1] - sSubS[1];

			double angleR = DrawArea.VirtualVdraw.Utility.geomAngle(sPt, ePt);
			// The angle comes back in radians and is converted for display, so π/2 is shown as
			// 90.0000.
			double angleD = DrawArea.VirtualVdraw.Utility.geomRadToDegrees(angleR);

			cmdEdit.AppendText("\n" + label.Text);
			// The {0:F4} format pads or rounds every value to four decimals, so a distance of 5 is
			// printed as 5.0000.
			cmdEdit.AppendText("\n" + TC._K("DIST") + " = " + string.Format("{0:F4}", dist) + " ," + TC._K("ANGLEINXYPLANE") + " = "
					+ string.Format("{0:F4}", angleD) + ", ");
			cmdEdit.AppendText("\n" + TC._K("DELTA") + " X = " + string.Format("{0:F4}", deltaX) + " ," + TC._K("DELTA") + " Y = " + string.Format("{0:F4}", deltaY));

			ExitCommandString();
			DrawArea.SetDefaultCursor();
			return 0;
		}

		public override string GetComnandErr(string cadCmd)
		{
		this.extraCmd = cadCmd;

			// An object-snap keyword is accepted at any level, before the other checks run.
			if (DrawArea.ExistOsnapList(cadCmd))
			{
				return "OK";
			}

			// At level 1 an empty entry is accepted and any other entry must pass the "Position"
			// pattern. At other levels a blank entry or ENTER returns STR_COMMAND, and anything
			// else is accepted.
			if (askLevel == 1)
			{
				if (cadCmd == "")
				{
					return "OK";
				}

				return CheckRegEx(cadCmd, "Position");
			}
			else if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
			{
				return STR_COMMAND;
			}
			return "OK";
		}

		public override void PosCommandString(string cmdStr)
		{
			if (ApplyOsnap(cmdStr)) return;

			if (askLevel == 1)
			{
				string errStr = GetComnandErr(cmdStr);

				if (errStr == "OK")
				{
					// Accepted input is normalized by CommaParsing before it is posted to the
					// drawing control.
					DrawArea.VirtualVdraw.PostCommandString(CommaParsing(cmdStr));
					return;
				}
				else
				{
					ErrorCommandOut(errStr);
				}
			}
		}

		public override void JobPrompt(Object sender, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
		}

		public void CadPrompt(string text, AxVDrawLib5._DVdrawEvents_JobPromptEvent e)
		{
			// When the grip selection set holds figures, its count is reported after the previous
			// prompt, and then the new prompt text is installed.
			VDrawI5.vdSelection curSel = DrawArea.VirtualVdraw.ActiveDocument.Selections.FindName("VDRAW_GRIP_SELSET");
			if (curSel != null)
			{
				if (curSel.Count != 0)
				{
					cmdEdit.AppendText("\n" + label.Text + Convert.ToString(curSel.Count) + " found");
				}
			}

			label.Text = text; cmdLine.Text = "";
		}


		/// <summary>
		/// 취소
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			this.extraCmd = cadCmd;
		}
	}		// end of Class
}
