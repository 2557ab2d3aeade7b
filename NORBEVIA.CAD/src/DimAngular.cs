/*
 * Creates an angular dimension, either through the drawing engine's own angular dimension command
 * or by a quick path that starts from a picked entity. Run asks for a point. With no pick it hands
 * over to CmdDim; with a pick, QuickDimension reads the entity under the point and fills the
 * vertex and end points. For two lines it computes the vertex itself, previews the dimension in
 * CommandActionDraw while isDrawing is set, and adds it in Draw. For a circle or arc it starts
 * CmdDim, and CadPrompt answers that command's prompts from the stored points. askLevel, advanced
 * in CadPrompt, chooses the prompt text in Ask and the input PosCommandString accepts.
 */
using System;
using VDrawI5;
using AxVDrawLib5;
using NORBEVIA.Resource;
using System.Collections;
using System.Windows.Forms;
using DrawLib;

namespace NORBEVIA.CAD.Entities {
   /// <summary>
   /// Cad Command Class
   /// 
   /// </summary>
   public class DimAngular : CADCommand {
	  /// <summary>
	  /// Last text checked by GetComnandErr; Run starts the engine's own command only when this is
	  /// empty after a pick that returned no point.
	  /// </summary>
	  string extraCmd;
	  string dimText = "";
	  string figType = "";
	  /// <summary>
	  /// Set when the first pick hit an entity; CadPrompt then answers the engine's prompts itself
	  /// instead of waiting for the user.
	  /// </summary>
	  bool isQuick;
	  /// <summary>
	  /// Vertex of the angle: the intersection of the two lines, or the centre of the picked circle
	  /// or arc.
	  /// </summary>
	  object cenPnt;
	  object firPnt;
	  /// <summary>
	  /// Point where the second line was picked; its distance from the vertex sets the radius of
	  /// the dimension arc.
	  /// </summary>
	  object secondPnt;
	  vdLine lin1;
	  vdLine lin2;
	  /// <summary>
	  /// End points on the two lines, chosen by GetDefPnt for the side of the vertex that holds the
	  /// dimension line.
	  /// </summary>
	  object FendPnt;
	  object SendPnt;
	  /// <summary>
	  /// Turns on the rubber-band preview in CommandActionDraw once both lines are known.
	  /// </summary>
	  bool isDrawing;
	  object LinePosition;

	  public DimAngular(VCadDrawTool DrawA) {
		 DrawArea = DrawA;
	  }

	  public override int Run(int inputMode, string strCmd, double x, double y) {
		 ChangeActiveDimStyle();
		 DrawArea.VirtualVdraw.FreezeEntityEvents(0);
		 CommandHeadWrite(strCmd.Trim(), "DIMANGULAR");
		 askLevel = 1;
		 label.Text = Ask("");
		 cmdLine.Text = "";
		 cmdLine.Focus();
		 // A returned point starts the quick path; null means Enter or no pick.
		 object pt3 = GetPoint();
		 if (pt3 == null) {
			// An empty Enter at the first prompt leaves extraCmd empty through GetComnandErr and
			// falls back to the engine's full angular command; otherwise Run just returns.
			if (extraCmd == "") {
			   DrawArea.VirtualVdraw.CommandAction.CmdDim(VdConstDimType.dim_Angular, "USER", "USER", 0);
			}
		 } else {
			isQuick = true;
			QuickDimension(pt3);
		 }
		 return 0;
	  }

	  private void QuickDimension(object pt1) {
		 object endPt = null;
		 // Finds the figure under the first pick; a miss returns with nothing created.
		 vdFigure owner = this.DrawArea.VirtualVdraw.ActiveDocument.GetEntityFromPOINT(pt1);
		 if (owner == null) {
			return;
		 }
		 this.figType = owner.Type;
		 switch (owner.Type) {
			case "VDLINE":
			   cmdEdit.AppendText("\n" + label.Text);
			   label.Text = "Second line:";
			   cmdLine.Text = "";
			   this.lin1 = (vdLine)owner;
			   DrawArea.SetSelectCursor();
			   // endPt receives the point where the second line was picked and is kept as
			   // secondPnt for the radius.
			   vdFigure selEnt = DrawArea.VirtualVdraw.Utility.GetEntity(ref endPt);
			   DrawArea.SetDefaultCursor();
			   // The vertex is the intersection of both lines extended, so lines that do not touch
			   // still give a vertex. If nothing is picked or the second pick is not a line, the
			   // command ends.
			   if (selEnt == null || selEnt.Type != "VDLINE") {
				  return;
			   }
			   this.lin2 = (vdLine)selEnt;
			   this.cenPnt = this.lin1.IntersectWith(this.lin2, VdConstInters.VdIntExtendBoth);
			   this.firPnt = pt1;
			   this.secondPnt = endPt;
			   this.isDrawing = true;
			   cmdEdit.AppendText("\n" + label.Text);
			   label.Text = TC._K("DIMENSIONLINELOCATIONTEXT");
			   cmdLine.Text = "";
			   object pt3 = this.GetPoint();
			   // Without a location the switch is left and no dimension is added.
			   if (pt3 == null) {
				  break;
			   }
			   // SetDefPoints has to run first, because Draw reads the end points and line
			   // position it fills.
			   this.SetDefPoints(pt3);
			   this.Draw();
			   return;
			case "VDCIRCLE":
			   vdCircle circle = (vdCircle)owner;
			   // The centre is the vertex and the pick on the circle becomes the first end point;
			   // CmdDim then prompts, and CadPrompt posts these two points as the answers.
			   this.cenPnt = circle.CenterPoint;
			   this.firPnt = pt1;
			   DrawArea.VirtualVdraw.CommandAction.CmdDim(VdConstDimType.dim_Angular, "USER", "USER", 0);
			   return;
			case "VDARC":
			   vdArc arc = (vdArc)owner;
			   // Same as the circle case; the second end point and the line location are still
			   // asked from the user.
			   this.cenPnt = arc.CenterPoint;
			   this.firPnt = pt1;
			   DrawArea.VirtualVdraw.CommandAction.CmdDim(VdConstDimType.dim_Angular, "USER", "USER", 0);
			   return;
		 }
	  }

	  /// <summary>
	  /// Uses FendPnt, SendPnt and LinePosition, set from the dimension line location given.
	  /// </summary>
	  public override void Draw() {
		 // AddDimAngular puts the dimension in the document; Update recomputes its geometry before
		 // it is drawn and its text is read back.
		 vdDimension dimension = this.DrawArea.VirtualVdraw.ActiveDocument.Entities.AddDimAngular(this.cenPnt, this.FendPnt, this.SendPnt, this.LinePosition);
		 dimension.dimType = VdConstDimType.dim_Angular;
		 dimension.dimText = this.dimText;
		 dimension.LineWeight = DrawArea.ActiveLineWeight;
		 dimension.Update();
		 this.DrawArea.VirtualVdraw.DrawEntity(dimension, 1);
		 string str = this.GetDimText(dimension);
		 cmdEdit.AppendText("\nDimension text = " + string.Format("{0:F4}", str));
	  }

	  /// <summary>
	  /// Both lines are intersected with a temporary circle about the vertex through the second
	  /// pick point. This gives four candidate endpoints, two per line, on a common radius; the
	  /// circle is removed again straight away. The two about the line location are kept.
	  /// </summary>
	  private void SetDefPoints(object linePos) {
		 // Example: a vertex at (0,0) and a second pick at (3,4) give radius 5, so the arc passes
		 // through the second pick.
		 double radius = this.DrawArea.VirtualVdraw.Utility.geomDistance(this.cenPnt, this.secondPnt);
		 vdCircle circle = this.DrawArea.VirtualVdraw.ActiveDocument.Entities.AddCircle(this.cenPnt, radius);
		 object inters1 = circle.IntersectWith(this.lin1, VdConstInters.VdIntExtendBoth);
		 object inters2 = circle.IntersectWith(this.lin2, VdConstInters.VdIntExtendBoth);
		 this.DrawArea.VirtualVdraw.ActiveDocument.Entities.RemoveItem(circle);
		 this.GetDefPnt(inters1, inters2, linePos, out this.FendPnt, out this.SendPnt);
		 // Stored after the choice, so Draw and the preview place the dimension line at the same
		 // point that chose the side.
		 this.LinePosition = linePos;
	  }

	  public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e) {
		 if (this.isDrawing) {
			// Runs on each cursor move. The dimension is only an instance for rendering and is not
			// added to the document, and the end points are chosen again from the current cursor
			// so the measured sector follows it.
			vdDimension dimension = (vdDimension)this.DrawArea.VirtualVdraw.CreateInstance(VdConstObjectType.OBJ_DIMENSION);
			dimension.dimType = VdConstDimType.dim_Angular;
			this.SetDefPoints(e.currentPoint.Value);
			dimension.DefPoint1 = this.cenPnt;
			dimension.DefPoint3 = this.FendPnt;
			dimension.DefPoint4 = this.SendPnt;
			dimension.dimText = this.dimText;
			dimension.LinePosition = this.LinePosition;
			e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0.0);
			dimension.Update();
			e.render.DrawEntity(dimension);
		 }
	  }

	  /// <summary>
	  /// Chooses which two of the four circle-line intersections bound the sector holding the
	  /// cursor. Each intersection result holds two points of x,y,z, read at indices 0-1 and 3-4.
	  /// The points are sorted by angle about the vertex, and the cursor's angle picks the gap
	  /// between neighbours. Example: lines along 0 and 90 degrees give keys 0, π/2, π and 3π/2; a
	  /// cursor at 45 degrees selects the points at 0 and π/2, and one at 350 degrees selects 0 and
	  /// 3π/2.
	  /// </summary>
	  private void GetDefPnt(object inter1, object inter2, object curVal, out object def3, out object def4) {
		 object bound1 = null;
		 object bound2 = null;
		 double[] inter1Pt = this.DrawArea.GetObjectToPt(inter1);
		 double[] inter2Pt = this.DrawArea.GetObjectToPt(inter2);
		 // Keyed by angle so GetKey(0) to GetKey(3) ascend; SortedList.Add throws if two points
		 // share an angle.
		 SortedList list = new SortedList();
		 object inter1First = this.DrawArea.GetPtToObject(inter1Pt[0], inter1Pt[1]);
		 double angle1 = this.DrawArea.VirtualVdraw.Utility.geomAngle(this.cenPnt, inter1First);
		 list.Add(angle1, inter1First);
		 bound1 = this.DrawArea.GetPtToObject(inter1Pt[3], inter1Pt[4]);
		 double angle2 = this.DrawArea.VirtualVdraw.Utility.geomAngle(this.cenPnt, bound1);
		 list.Add(angle2, bound1);
		 object inter2First = this.DrawArea.GetPtToObject(inter2Pt[0], inter2Pt[1]);
		 double angle3 = this.DrawArea.VirtualVdraw.Utility.geomAngle(this.cenPnt, inter2First);
		 list.Add(angle3, inter2First);
		 bound2 = this.DrawArea.GetPtToObject(inter2Pt[3], inter2Pt[4]);
		 double angle4 = this.DrawArea.VirtualVdraw.Utility.geomAngle(this.cenPnt, bound2);
		 list.Add(angle4, bound2);
		 double cursorAngle = this.DrawArea.VirtualVdraw.Utility.geomAngle(this.cenPnt, curVal);
		 double lowAngle = 0.0;
		 double highAngle = (double)list.GetKey(0);
		 double lastAngle = (double)list.GetKey(3);
		 double fullTurn = 2 * Math.PI;
		 // Wrap-around case: the cursor lies before the smallest key or after the largest, so the
		 // sector spans angle 0.
		 if (((cursorAngle > lowAngle) && (cursorAngle < highAngle)) || ((cursorAngle > lastAngle) && (cursorAngle < fullTurn))) {
			bound1 = list.GetByIndex(0);
			bound2 = list.GetByIndex(3);
		 }
		 lowAngle = (double)list.GetKey(0);
		 highAngle = (double)list.GetKey(1);
		 if ((cursorAngle > lowAngle) && (cursorAngle < highAngle)) {
			bound1 = list.GetByIndex(0);
			bound2 = list.GetByIndex(1);
		 }
		 lowAngle = (double)list.GetKey(1);
		 highAngle = (double)list.GetKey(2);
		 if ((cursorAngle > lowAngle) && (cursorAngle < highAngle)) {
			bound1 = list.GetByIndex(1);
			bound2 = list.GetByIndex(2);
		 }
		 lowAngle = (double)list.GetKey(2);
		 highAngle = (double)list.GetKey(3);
		 if ((cursorAngle > lowAngle) && (cursorAngle < highAngle)) {
			bound1 = list.GetByIndex(2);
			bound2 = list.GetByIndex(3);
		 }
		 // If the cursor angle equals a key exactly, no test matches and the second point of each
		 // intersection result is returned.
		 def3 = bound1;
		 def4 = bound2;
	  }

	  /// <summary>
	  /// Writes the x,y of point ptNum (1 to 4) into a flat array laid out three values per point,
	  /// leaving the z slots alone; any other ptNum changes nothing.
	  /// </summary>
	  private void AddDefPoint(ref double[] defPnt, object pt, int ptNum) {
		 double[] xy = this.DrawArea.GetObjectToPt(pt);
		 switch (ptNum) {
			case 1:
			   defPnt[0] = xy[0];
			   defPnt[1] = xy[1];
			   return;
			case 2:
			   defPnt[3] = xy[0];
			   defPnt[4] = xy[1];
			   return;
			case 3:
			   defPnt[6] = xy[0];
			   defPnt[7] = xy[1];
			   return;
			case 4:
			   defPnt[9] = xy[0];
			   defPnt[10] = xy[1];
			   return;
		 }
	  }

	  /// <summary>
	  /// Maps the prompt step to its text key; levels outside 1 to 5 fall back to the plain command
	  /// prompt.
	  /// </summary>
	  public override string Ask(string cmdStr) {
		 switch (this.askLevel) {
			case 1:
			   return TC._K("SELECTARCCIRCLELINEORPRESSENTER");

			case 2:
			   return TC._K("ANGLEVERTEX");

			case 3:
			   return TC._K("FIRSTANGLEENDPOINT");

			case 4:
			   return TC._K("SECONDANGLEENDPOINT");

			case 5:
			   return TC._K("DIMENSIONLINELOCATION");
		 }
		 return TC._K("COMMAND");
	  }

	  /// <summary>
	  /// A real prompt from the engine advances the step in CadPrompt; an empty or single-space
	  /// prompt only echoes the current label into the history.
	  /// </summary>
	  public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e) {
		 string promptText = e.promptText;
		 if ((promptText != " ") && (promptText != string.Empty)) {
			this.CadPrompt(promptText, e);
		 } else {
			this.AddcmdEditLast(promptText, e);
		 }
	  }

	  /// <summary>
	  /// In quick mode the engine's vertex and first-point prompts are answered by posting the
	  /// stored points as text, so the user is not asked again; otherwise each prompt only moves
	  /// askLevel one step, up to 5, and refreshes the label.
	  /// </summary>
	  public void CadPrompt(string text, _DVdrawEvents_JobPromptEvent e) {
		 double[] objectToPt;
		 string pointText;
		 string str = "";
		 if (this.isQuick) {
			if (this.askLevel == 1) {
			   this.askLevel = 2;
			   objectToPt = this.DrawArea.GetObjectToPt(this.cenPnt);
			   // Example: a vertex at (10, 2.5) becomes the text 10,2.5 before CommaParsing.
			   pointText = System.Convert.ToString(objectToPt[0]) + "," + System.Convert.ToString(objectToPt[1]);
			   str = this.CommaParsing(pointText);
			   this.DrawArea.VirtualVdraw.PostCommandString(str);
			   return;
			}
			if (this.askLevel == 2) {
			   this.askLevel = 3;
			   objectToPt = this.DrawArea.GetObjectToPt(this.firPnt);
			   pointText = System.Convert.ToString(objectToPt[0]) + "," + System.Convert.ToString(objectToPt[1]);
			   str = this.CommaParsing(pointText);
			   this.DrawArea.VirtualVdraw.PostCommandString(str);
			   return;
			}
			if (this.askLevel == 3) {
			   // Two lines already give the second end point, so level 4 is skipped and secondPnt
			   // is posted; circles and arcs go to level 4 and wait for the user.
			   if (this.figType == "VDLINE") {
				  this.askLevel = 5;
				  label.Text = this.Ask("");
				  cmdLine.Text = "";
				  cmdLine.Focus();
				  objectToPt = this.DrawArea.GetObjectToPt(this.secondPnt);
				  pointText = System.Convert.ToString(objectToPt[0]) + "," + System.Convert.ToString(objectToPt[1]);
				  str = this.CommaParsing(pointText);
				  this.DrawArea.VirtualVdraw.PostCommandString(str);
				  return;
			   }
			   this.askLevel = 4;
			   label.Text = this.Ask("");
			   cmdLine.Text = "";
			   cmdLine.Focus();
			   return;
			}
			if (this.askLevel == 4) {
			   this.askLevel = 5;
			   label.Text = this.Ask("");
			   cmdLine.Text = "";
			   cmdLine.Focus();
			   return;
			}
		 } else {
			if (this.askLevel == 1) {
			   this.askLevel = 2;
			   label.Text = this.Ask("");
			   cmdLine.Text = "";
			   cmdLine.Focus();
			   return;
			}
			if (this.askLevel == 2) {
			   this.askLevel = 3;
			   label.Text = this.Ask("");
			   cmdLine.Text = "";
			   cmdLine.Focus();
			   return;
			}
			if (this.askLevel == 3) {
			   this.askLevel = 4;
			   label.Text = this.Ask("");
			   cmdLine.Text = "";
			   cmdLine.Focus();
			   return;
			}
			if (this.askLevel == 4) {
			   this.askLevel = 5;
			   label.Text = this.Ask("");
			   cmdLine.Text = "";
			   cmdLine.Focus();
			}
		 }
	  }

	  /// <summary>
	  /// Quick mode echoes only at levels 4 and 5, because code answered the earlier prompts.
	  /// </summary>
	  public void AddcmdEditLast(string text, _DVdrawEvents_JobPromptEvent e) {
		 if (this.isQuick) {
			if (this.askLevel == 4) {
			   cmdEdit.AppendText("\n" + label.Text);
			}
			if (this.askLevel == 5) {
			   cmdEdit.AppendText("\n" + label.Text);
			}
		 } else {
			if (this.askLevel == 2) {
			   cmdEdit.AppendText("\n" + label.Text);
			}
			if (this.askLevel == 3) {
			   cmdEdit.AppendText("\n" + label.Text);
			}
			if (this.askLevel == 4) {
			   cmdEdit.AppendText("\n" + label.Text);
			}
			if (this.askLevel == 5) {
			   cmdEdit.AppendText("\n" + label.Text);
			}
		 }
		 cmdLine.Text = "";
	  }

	  /// <summary>
	  /// Object snap input is handled first; typed input is checked and forwarded only at levels 1
	  /// and 2 and ignored later.
	  /// </summary>
	  public override void PosCommandString(string cmdStr) {
		 if (ApplyOsnap(cmdStr)) { return; }
		 if (this.askLevel == 1) {
			string errMsg = this.GetComnandErr(cmdStr);
			if (errMsg == "OK") {
			   this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);
			} else {
			   CADCommand.ErrorCommandOut(errMsg);
			}
		 } else if (this.askLevel == 2) {
			string temp = this.GetComnandErr(cmdStr);
			if (temp == "OK") {
			   this.DrawArea.VirtualVdraw.PostCommandString(cmdStr);
			} else {
			   CADCommand.ErrorCommandOut(temp);
			}
		 }
	  }

	  public override string GetComnandErr(string cadCmd) {
		 // Recording the text here is how Run learns that Enter was pressed.
		 this.extraCmd = cadCmd;
		 if (DrawArea.ExistOsnapList(cadCmd)) return "OK";
		 if (this.askLevel == 1) {
			// Empty input at the first prompt is accepted, so Run can hand over to the engine's
			// command.
			if (cadCmd == "") {
			   return "OK";
			}

			return CheckRegEx(cadCmd, @"Position");
		 } else if (this.askLevel == 2) {
			return CheckRegEx(cadCmd, @"Position");
		 }
		 // Any other level yields an empty string rather than OK.
		 return "";
	  }
   }
}
