/*
 * Stretches the selected entities using a crossing window whose corners decide what moves by a
 * displacement. Run gathers the selection, gets the window corners through SelectStretch, loops
 * for a base point, drops ellipses and arcs, and calls CmdStretch. extraCmd is shared state:
 * GetComnandErr, PosCommandString and CancelCmd write text such as CANCEL or ENTER into it, and
 * Run's loop reads it to stop or go on. askLevel picks the prompt text in Ask and the input
 * PosCommandString accepts.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using AxVDrawLib5;
using DrawLib;

using NORBEVIA.Resource;

namespace NORBEVIA.CAD.Entities {
   /// <summary>
   /// Cad Command Class
   /// 
   /// </summary>
   public class Stretch : CADCommand {
	  vdSelection curSel;
	  /// <summary>
	  /// Last text checked or cancelled; Run reads it as a CANCEL or ENTER signal.
	  /// </summary>
	  string extraCmd;
	  string postString;
	  /// <summary>
	  /// Corners set by SortPt; only x and y are written.
	  /// </summary>
	  double[] sPt;
	  double[] ePt;

	  public Stretch(VCadDrawTool DrawA) {
		 DrawArea = DrawA;
		 selectBehavior = new SelectStretch(DrawArea);
		 sPt = new double[3];
		 ePt = new double[3];
	  }

	  public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e) {
		 // From level 3 on, no preview is drawn here.
		 if (askLevel < 3) {
			base.CommandActionDraw(sender, e);
			return;
		 }
	  }

	  /// <summary>
	  /// Orders two window corners so sPt holds the smaller x and y and ePt the larger. Example:
	  /// corners (5,1) and (2,4) give sPt (2,1) and ePt (5,4).
	  /// </summary>
	  private void SortPt(double[] sP1, double[] eP1) {
		 if (sP1[0] < eP1[0]) {
			if (sP1[1] < eP1[1]) {
			   sPt[0] = sP1[0];
			   sPt[1] = sP1[1];
			   ePt[0] = eP1[0];
			   ePt[1] = eP1[1];
			} else {
			   sPt[0] = sP1[0];
			   sPt[1] = eP1[1];
			   ePt[0] = eP1[0];
			   ePt[1] = sP1[1];
			}
		 } else {
			if (sP1[1] < eP1[1]) {
			   sPt[0] = eP1[0];
			   sPt[1] = sP1[1];
			   ePt[0] = sP1[0];
			   ePt[1] = eP1[1];
			} else {
			   sPt[0] = eP1[0];
			   sPt[1] = eP1[1];
			   ePt[0] = sP1[0];
			   ePt[1] = sP1[1];
			}
		 }
	  }

	  public override int Run(int inputMode, string strCmd, double x, double y) {

		 object winCorner1 = null;
		 object winCorner2 = null;
		 CommandHeadWrite(strCmd.Trim(), "STRETCH");

		 RemoveGripSelSet();

		 cmdEdit.AppendText("\n" + TC._K("SELECTOBJECTSTOSTRETCHBYCROSSINGWINDOWORCROSSINGPOLYGON"));

		 curSel = DrawArea.GetSelection();

		 GetSelectionEntities(ref curSel);
		 object pt3 = null;
		 DrawArea.SetPointCursor();
		 // An empty selection ends the command before any window is asked.
		 if (curSel.Count == 0) {
			label.Text = STR_COMMAND;
			cmdLine.Text = "";
			DrawArea.SetDefaultCursor();
			DrawArea.Redraw();
			return 0;
		 }

		 curSel.HighLight = VdConstHighLight.VdHightLightShowNormal;
		 DrawArea.SetCurDimSel();
		 // winCorner1 and winCorner2 receive the crossing-window corners that CmdStretch uses to decide which
		 // vertices move.
		 selectBehavior.GetSelectWin(ref winCorner1, ref winCorner2);

		 if (winCorner1 == null || winCorner2 == null) {
			cmdEdit.AppendText("\n" + TC._K("SELECTOBJECTSTOSTRETCHBYCROSSINGWINDOWORCROSSINGPOLYGON"));
			ExitCommandString();
			DrawArea.SetDefaultCursor();
			curSel.Invalidate();
			curSel.RemoveAll();
			return 0;

		 }

		 // A cancel during selection ends the command with nothing moved.
		 if (extraCmd == "CANCEL") {
			ExitCommandString();
			DrawArea.SetDefaultCursor();
			DrawArea.Redraw();
			curSel.RemoveAll();
			return 0;
		 }

		 // Keyborad Input
		 bool flag = true;
		 // Cleared so that text left from selection does not decide the loop.
		 extraCmd = "";
		 while (flag) {
			if (extraCmd == "CANCEL") {
			   ExitCommandString();
			   DrawArea.SetDefaultCursor();
			   DrawArea.Redraw();
			   curSel.RemoveAll();
			   return 0;
			}
			// ENTER comes from PosCommandString or from a picked point; the loop stops on the next
			// pass.
			if (extraCmd == "ENTER") {
			   cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
			   DrawArea.SetPointCursor();
			   extraCmd = "";
			   break;
			}
			askLevel = 4;
			label.Text = Ask("");
			cmdLine.Text = "";
			pt3 = GetCheckedPoint();
			if (pt3 == null) {
			   // Enter without a point uses the window's smaller-x, smaller-y corner as the base
			   // point.
			   if (extraCmd == "ENTER") {
				  SortPt(DrawArea.GetObjectToPt(winCorner1), DrawArea.GetObjectToPt(winCorner2));
				  pt3 = DrawArea.GetPtToObject(sPt[0], sPt[1]);
			   }
			} else {
			   extraCmd = "ENTER";
			}
		 }

		 askLevel = 5;
		 label.Text = Ask("");
		 cmdLine.Text = "";

		 RemoveEllOrArc(ref curSel);
		 // Entity events are frozen only for the CmdStretch call and unfrozen on both outcomes.
		 DrawArea.VirtualVdraw.FreezeEntityEvents(1);
		 bool b = DrawArea.VirtualVdraw.CommandAction.CmdStretch(curSel, winCorner1, winCorner2, pt3, "USER");
		 if (b == true) {
			DrawArea.VirtualVdraw.FreezeEntityEvents(0);
			cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
		 } else {
			DrawArea.VirtualVdraw.FreezeEntityEvents(0);
			if (curSel.Count == 0) {
			   GetLine(pt3);
			}
			if (extraCmd == "ENTER") {
			   object secondPt = null;
			   double[] v1 = DrawArea.GetObjectToPt(pt3);
			   // The second point is the base point doubled, so the displacement equals the base
			   // point's coordinates: base (3,2) gives second point (6,4) and a shift of (3,2).
			   double[] v2 = new double[] { v1[0] + v1[0], v1[1] + v1[1] };
			   secondPt = DrawArea.GetPtToObject(v2[0], v2[1]);
			   DrawArea.VirtualVdraw.CommandAction.CmdStretch(curSel, winCorner1, winCorner2, pt3, secondPt);
			}
		 }
		 // Selected dimensions are regenerated after the stretch, then the selection is cleared.
		 if (curSel != null) {
			curSel.HighLight = VDrawI5.VdConstHighLight.VdHightLightShowNormal;
			DrawArea.InvalidateDimension();
			DrawArea.RegenDimension(curSel);
			curSel.Invalidate();
			curSel.RemoveAll();
		 }
		 ExitCommandString();
		 DrawArea.SetDefaultCursor();
		 return 0;
	  }

	  /// <summary>
	  /// Walks the selection from its end, so a removal does not shift the figures still to visit.
	  /// </summary>
	  private void RemoveEllOrArc(ref vdSelection curSel) {
		 for (int i = curSel.Count - 1; i >= 0; i--) {
			vdFigure figure = curSel[i];
			if (figure.Type == "VDELLIPSE" || figure.Type == "VDARC") {
			   figure.HighLight = VDrawI5.VdConstHighLight.VdHightLightShowNormal;
			   figure.Invalidate();
			   curSel.RemoveItem(figure);
			}
		 }
	  }

	  /// <summary>
	  /// Levels 1, 4 and 5 have prompts and call askLevelUp; all others return the plain command
	  /// prompt.
	  /// </summary>
	  public override string Ask(string cmdStr) {
		 switch (askLevel) {
			case 1:
			   this.askLevelUp();
			   return TC._K("SELECTOBJECTS:");
			case 4:
			   this.askLevelUp();
			   return TC._K("BASEPOINTORDISPLACEMENT");
			case 5:
			   this.askLevelUp();
			   return TC._K("SECONDPOINTOFDISPLACEMENT");
			default:
			   return STR_COMMAND;
		 }
	  }

	  public override void PosCommandString(string cmdStr) {
		 base.PosCommandString(cmdStr);
		 postString = cmdStr;
		 if (ApplyOsnap(cmdStr)) { return; }
		 // GetComnandErr overwrites extraCmd with the raw text, so ENTER is set only after it
		 // returns OK.
		 if (askLevel == 5) {
			string strTemp = GetComnandErr(cmdStr);
			if (strTemp == "OK") {
			   this.extraCmd = "ENTER";
			   DrawArea.VirtualVdraw.PostCommandString(cmdStr);
			   return;
			}
			CADCommand.ErrorCommandOut(strTemp);
		 } else if (askLevel == 6) {
			string strTemp = GetComnandErr(cmdStr);
			if (strTemp == "OK") {
			   this.extraCmd = "ENTER";
			   DrawArea.VirtualVdraw.PostCommandString(cmdStr);
			   return;
			}
			CADCommand.ErrorCommandOut(strTemp);
		 }
	  }

	  public override string GetComnandErr(string cadCmd) {
		 if (askLevel == 1) return base.GetComnandErr(cadCmd);
		 // Every check past level 1 records the text, so the last input reaches Run through
		 // extraCmd.
		 this.extraCmd = cadCmd;
		 if (DrawArea.ExistOsnapList(cadCmd)) return "OK";
		 // At the point prompts only empty input or an object snap is accepted.
		 if (askLevel == 5) {
			if (cadCmd == "") return "OK";
			return 
			   TC._K("POINTOROPTIONKEYWORDREQUIRED");
		 } else if (askLevel == 6) {
			if (cadCmd == "") return "OK";
			return 
			   TC._K("POINTOROPTIONKEYWORDREQUIRED");
		 }
		 // At other levels an empty entry, a space or ENTER returns the command prompt rather than
		 // OK.
		 if (cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ") return STR_COMMAND;
		 return "OK";
	  }

	  public override void CancelCmd(string cadCmd) {
		 // The cancel text is stored so that Run's checks for CANCEL end the command.
		 base.CancelCmd(cadCmd);
		 this.extraCmd = cadCmd;
	  }

	  /// <summary>
	  /// Returns 0 with no other effect.
	  /// </summary>
	  public int ExtraRun() {

		 return 0;
	  }
   }
}
