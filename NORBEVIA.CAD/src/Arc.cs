/*
 * Builds a two-dimensional arc entity from command-line and mouse input in three ways: from three
 * picked points, from a start point plus a centre or end point (options C and E), or centre first
 * after the option C. Run starts the sequence, and RunArcStart and AngleLengthRun wait on point
 * picks. PosCommandString, GetComnandErr and MouseDown handle typed input and store options in
 * shared fields. The askLevel counter, raised by Ask, links them all: it picks the prompt, the
 * validation rule, the input branch and the rubber-band preview in CommandActionDraw. Draw then
 * adds the arc from the centre, radius and two angles kept in fields.
 */
namespace NORBEVIA.CAD.Entities
{
	using DrawLib;
	using VDrawI5;
	using AxVDrawLib5;
	using System;
	using NORBEVIA.Resource;
	using NORBEVIA.MathLib;

	public class Arc : CADCommand
	{
		#region variables
		/// <summary>
		/// Holds the last typed input or cancel keyword; every echo step skips appending to the
		/// history while it equals CANCEL.
		/// </summary>
		string extraCmd;

		/// <summary>
		/// Second pick after the start point: the middle point of a three-point arc, or the centre
		/// or end point when CESOpt is C or E.
		/// </summary>
		object pnt2;
		object centerPnt;
		object startPnt;
		object endPnt;

		/// <summary>
		/// Preview, run and draw steps all overwrite these, so Draw uses whatever value was written
		/// last.
		/// </summary>
		double startAngle;
		double endAngle;
		/// <summary>
		/// Direction angles used only to decide whether startAngle and endAngle are swapped in the
		/// three-point case.
		/// </summary>
		double start_secondAngle;
		double start_endAngle;
		
		/// <summary>
		/// A or L once the user chooses an included angle or chord length at level 5; while set,
		/// Draw turns a three-point request into a plain add with the stored angles.
		/// </summary>
		string	AngleOrLength;
		/// <summary>
		/// C or E typed at level 3, meaning the second pick is the centre or the end point; null
		/// keeps the three-point path.
		/// </summary>
		string	CESOpt;
		/// <summary>
		/// Coordinate string or the option C from the first prompt; empty means no usable first
		/// input, which ends the command.
		/// </summary>
		string	drawOpt = "";
		/// <summary>
		/// Centre coordinates in the centre-first path; an empty value ends the command the same
		/// way.
		/// </summary>
		string	PosCenter = "";

		static public	double	radiusST;
		double	radius;

		int		inputOpt = 1;

		/// <summary>
		/// 1 for the start-point path, 2 for the centre-first path; chooses the prompt wording in
		/// Ask.
		/// </summary>
		int		SorC = 1;
		vdArc	ArcObj;
		#endregion

		#region Constructor
		public Arc(VCadDrawTool DrawA)
		{
			DrawArea = DrawA;
		}	
		#endregion

		#region method
        /// <summary>
        /// Only input mode 1 runs the interactive sequence; mode 2 just records SorC. After the
        /// sequence returns, the command line is closed, the view redrawn and 0 returned.
        /// </summary>
        public override int Run(int inputMode, string strCmd, double x, double y)
		{			
			CommandHeadWrite(strCmd.Trim(), "ARC");
			RemoveGripSelSet(); 

			inputOpt = inputMode;			
			DrawArea.SetPointCursor();
			switch(inputMode)
			{
				case 1:
					SorC = 1;
					RunArcStart(strCmd, x, y);					
					break;
				case 2:
					SorC = 2;
					break;
			}
			ExitCommandString();
			DrawArea.SetDefaultCursor();
			DrawArea.Redraw();
			return 0;
        }
		/// <summary>
		/// Each call for levels 1 to 5 raises askLevel before returning, so every call moves the
		/// command one step on and calling it twice skips a prompt. Past level 5 it returns an
		/// empty string and leaves the level alone.
		/// </summary>
		public override string	Ask(string cmdStr)
		{	
			switch(askLevel)
			{
				case 1:
					askLevelUp();
					return TC._K("CENTERSTARTPOINT");
				case 2:
					askLevelUp();
					if(SorC == 1)		return TC._K("CENTERENDSECONDPOINT");
					else			return TC._K("CENTER:");
				case 3:
					askLevelUp();
					if(SorC == 1)
					{
						if(CESOpt == "C")	return TC._K("CENTER:");
						else if(CESOpt == "E")	return TC._K("ENDPOINT");
						else 					return TC._K("ENDPOINT");
					}
					else return TC._K("STARTPOINT");
				case 4:
					askLevelUp();
					if(SorC == 1)
					{
						if(CESOpt == "C")	return TC._K("ANGLELENGTHOFCHORDENDPOINT");
						else if(CESOpt == "E")	return TC._K("ANGLECENTERPOINT");
						else 					return TC._K("ENDPOINT");
					}
					else return TC._K("ANGLELENGTHOFCHORDENDPOINT");
				case 5:
					askLevelUp();
					if(SorC == 1)
					{
						if(AngleOrLength == "A") return TC._K("INCLUDEDANGLE");
						else if (AngleOrLength == "L") return TC._K("LENGTHOFCHORD");
						else return "";
					}
					else
					{
						if(AngleOrLength == "A") return TC._K("INCLUDEDANGLE");
						else return TC._K("LENGTHOFCHORD");
					}
				default:
					return "";
			}
		}
		
		#region Run function
		/// <summary>
		/// Reads the first input and branches: a two-part coordinate starts the start-point path,
		/// anything else, in practice the option C set through PosCommandString, starts the
		/// centre-first path.
		/// </summary>
		void RunArcStart(string strCmd, double x, double y)
		{
			object basePt = null;
			label.Text = Ask("");
			strCmd = "";

			// A picked point replaces drawOpt; with no point, drawOpt may still hold C or a last
			// point set by PosCommandString or MouseDown.
			basePt = GetCheckedPoint();
			if(basePt != null)
			{
				double[] doubleValue = DrawArea.GetObjectToPt(basePt);
				drawOpt = Convert.ToString(doubleValue[0]) + "," + Convert.ToString(doubleValue[1]);
			}
			else 
			{
				if(drawOpt == "")
				{
					if(extraCmd != "CANCEL") 
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);			
					ExitCommandString();
					return;
				}
			}
			drawOpt = this.CommaParsing(drawOpt);
			string[]	checkPt = drawOpt.Split(new char[]{','});

			// For example 5,3 splits into two parts and is a start point, while C gives one part.
			if(checkPt.Length > 1)
			{
				SorC = 1;
				cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				label.Text = Ask("");
				strCmd = "";
				cmdLine.Text = "";
				startPnt	= DrawArea.GetPtToObject(Convert.ToDouble(checkPt[0]), Convert.ToDouble(checkPt[1]));
				pnt2		= GetLine(startPnt);
				if(extraCmd != "CANCEL") 
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				CheckOsnap(pnt2);
				if(pnt2 == null) return;

				// CESOpt was set at level 3 by PosCommandString while GetLine was still waiting,
				// so it decides how pnt2 is read.
				if(CESOpt == "C")
				{
					centerPnt = pnt2;
					AngleLengthRun();
				}
				else if(CESOpt == "E")
				{
					endPnt = pnt2;
					AngleLengthRun();
				}
				else 
				{
					// Neither C nor E: pnt2 is the middle point and a third pick gives the end,
					// previewed at level 4 by CommandActionDraw.
					label.Text = Ask("");
					strCmd = "";
					cmdLine.Text = "";
					cmdLine.Focus();
					endPnt = GetLine(startPnt);
					if(extraCmd != "CANCEL")
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					CheckOsnap(endPnt);
					if(endPnt == null) return;
					Draw(1);
				}
			}
			
			else
			{
				SorC = 2;
				cmdEdit.AppendText("\n" + label.Text + drawOpt);
				label.Text = Ask("");
				strCmd = "";
				cmdLine.Text = "";
				cmdLine.Focus();
				
				// Only the option C continues; any other single-part input falls through and the
				// command ends without an arc.
				if(drawOpt == "C")
				{
					basePt = GetCheckedPoint();
					if(basePt != null)
					{
						double[]	tmpValue = DrawArea.GetObjectToPt(basePt);
						PosCenter = Convert.ToString(tmpValue[0]) + "," + Convert.ToString(tmpValue[1]);
					}
					else 
					{
						if(PosCenter == "")
						{
							if(extraCmd != "CANCEL") 
								cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
							ExitCommandString();
							return;
						}
					}
					PosCenter = this.CommaParsing(PosCenter);
					string[]	tmpCheckPt = PosCenter.Split(new char[]{','});
					
					// A centre that does not split into two parts ends the sequence without a
					// start-point pick.
					if(tmpCheckPt.Length > 1)
					{
						cmdEdit.AppendText("\n" + label.Text + strCmd);
						label.Text = Ask("");
						strCmd = "";
						cmdLine.Text = "";
						cmdLine.Focus();
						centerPnt = DrawArea.GetPtToObject(Convert.ToDouble(tmpCheckPt[0]), Convert.ToDouble(tmpCheckPt[1]));
						startPnt = GetCheckedLine(centerPnt);
						if(startPnt == null) return;
						AngleLengthRun();
					}
				}
				
			}
		}		

		#endregion
		/// <summary>
		/// Finishes the arc once the start point and second input are known. In the C and
		/// centre-first branches it fixes startAngle and radius from centre to start, so the end
		/// pick only sets the end direction; centre (0,0) and start (10,0) give radius 10 and start
		/// angle 0.
		/// </summary>
		public void AngleLengthRun()
		{
			label.Text = Ask("");
			cmdLine.Focus();
			if(CESOpt == "C")
			{
				startAngle = DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, startPnt);
				radius = DrawArea.VirtualVdraw.Utility.geomDistance(centerPnt, startPnt);
				
				endPnt = GetLine(centerPnt);
				if(extraCmd != "CANCEL")
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				CheckOsnap(endPnt);
				if(endPnt == null) return;
				Draw(2);
			}
			else if(CESOpt == "E")
			{
				// In the E path the third pick is the centre; radius is not computed here but
				// keeps the value the level 5 preview set.
				centerPnt = GetLine(startPnt);
				if(extraCmd != "CANCEL")
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				CheckOsnap(centerPnt);
				// This checks the centre just picked. With the
				// angle option the arc is finished at level 6 instead of here.
				if(centerPnt == null) return;
				if(AngleOrLength == "A") return;
				Draw(3);
			}
			else
			{
				startAngle = DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, startPnt);
				radius = DrawArea.VirtualVdraw.Utility.geomDistance(centerPnt, startPnt);
				
				endPnt = GetLine(centerPnt);
				if(extraCmd != "CANCEL")				
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
				CheckOsnap(endPnt);
				if(endPnt == null) return;
				Draw(2);
			}
		}

		/// <summary>
		/// Dispatches typed input by askLevel: object-snap names are handled first, options change
		/// fields and prompts, and accepted coordinates are posted to the pending pick.
		/// </summary>
		public override void	PosCommandString(string cmdStr)
		{
			if (ApplyOsnap(cmdStr))
				return;
			if(askLevel == 2)
			{
				string	errStr = GetComnandErr(cmdStr);
				if(errStr == "OK")
				{
					if(cmdStr == "C")
					{
						drawOpt = cmdStr;
						// Posting an empty string ends the first pick without a point, so
						// RunArcStart continues with drawOpt as C.
						DrawArea.VirtualVdraw.PostCommandString("");
					}
					else if(cmdStr == "")
					{
						// An empty entry reuses the document's last point when there is one; with
						// none, drawOpt is cleared and RunArcStart ends the command.
						object	basePt	= DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
						if(basePt != null)
						{
							double[]	doubleValue	= DrawArea.GetObjectToPt(basePt);
							DrawArea.VirtualVdraw.PostCommandString(Convert.ToString(doubleValue[0]) + "," + Convert.ToString(doubleValue[1]));
						}
						else
						{
							drawOpt = cmdStr;
							DrawArea.VirtualVdraw.PostCommandString("");							
						}
					}
					else
					{
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
				}
				else CADCommand.ErrorCommandOut(errStr);
			}
			else if(askLevel == 3)
			{
				string	errStr = GetComnandErr(cmdStr);
				if(errStr == "OK")
				{
					// C or E changes what the pending pick means and moves the prompt on without
					// posting, so the same pick stays open.
					if(cmdStr == "C" || cmdStr == "E")
					{
						CESOpt = cmdStr;
						cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
						label.Text = Ask("");
						cmdLine.Text = "";
						cmdLine.Focus();
					}
					else
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
				}
				else CADCommand.ErrorCommandOut(errStr);
			}
			else if(askLevel == 5)
			{
				if(cmdStr == "A")
				{
					AngleOrLength = "A";
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					label.Text = Ask("");
					cmdLine.Text = "";
				}
				else if(cmdStr == "L")
				{
					AngleOrLength = "L";
					cmdEdit.AppendText("\n" + label.Text + cmdLine.Text);
					label.Text = Ask("");
					cmdLine.Text = "";
				}	
				else
				{
					string	errStr = GetComnandErr(cmdStr);
					if(errStr == "OK")
					{
						// Typed coordinates here are stored as the centre and posted; when the arc
						// began with C they are neither stored nor posted.
						if(drawOpt == "C") return;
						string tmp	 = CommaParsing(cmdStr);
						string[] tmpI = tmp.Split(new char[]{','});
						centerPnt = DrawArea.GetPtToObject(Convert.ToDouble(tmpI[0]), Convert.ToDouble(tmpI[1]));
						DrawArea.VirtualVdraw.PostCommandString(cmdStr);
					}
					else
						CADCommand.ErrorCommandOut(errStr);
				}
			}
			else if(askLevel == 6)
			{
				string	errStr = GetComnandErr(cmdStr);
				if(errStr == "OK")
				{
					// The value is degrees for A and a chord length for L; 90 degrees with a start
					// angle of 0 gives an end angle of π/2.
					double	posDist = Convert.ToDouble(cmdStr);
					if(AngleOrLength == "A")
					{
						double radDist = DrawArea.VirtualVdraw.Utility.geomDegreesToRad(posDist);
						endAngle = startAngle + radDist;
						Draw(1);
						DrawArea.VirtualVdraw.CommandAction.Cancel();
					}
					else if(AngleOrLength == "L")
					{
						// The chord length is turned into the included angle 2*asin(length/(2*radius)),
						// so with a radius of 10 a chord of 10 adds π/3.
						endAngle = startAngle + 2 * Math.Asin(posDist / (2 * radius));
						Draw(1);
						DrawArea.VirtualVdraw.CommandAction.Cancel();
					}
				}
				else CADCommand.ErrorCommandOut(errStr);
			}
			else
			{
				DrawArea.VirtualVdraw.PostCommandString(cmdStr);			
			}
		}

		/// <summary>
		/// At level 2, button value 2 copies the document's last point into drawOpt, so if the
		/// first pick returns no point RunArcStart starts the arc there.
		/// </summary>
		public override void MouseDown(object sender, _DVdrawEvents_MouseDownEvent e)
		{
			lastPosX = e.x;
			lastPosY = e.y;
			if(askLevel == 2)
			{
				if(e.button == 2)
				{
					object basePt = DrawArea.VirtualVdraw.ActiveDocument.LastPoint;
					if(basePt != null)
					{
						double[] doubleValue = DrawArea.GetObjectToPt(basePt);
						drawOpt = Convert.ToString(doubleValue[0]) + "," + Convert.ToString(doubleValue[1]);
					}
				}
			}
		}
		public override void JobPrompt(object sender, _DVdrawEvents_JobPromptEvent e)
		{
			string txt = e.promptText;

			if(txt != " " && txt != string.Empty)
				CadPrompt(txt, e);
			else
				AddcmdEditLast(txt, e);
		}
		public void CadPrompt(string text, _DVdrawEvents_JobPromptEvent e)
		{
		}
		public void AddcmdEditLast(string text, _DVdrawEvents_JobPromptEvent e)
		{
		}
		/// <summary>
		/// Storing the keyword stops the echo steps, which compare extraCmd with CANCEL.
		/// </summary>
		public override void CancelCmd(string cadCmd)
		{
			extraCmd = cadCmd;
		}
		/// <summary>
		/// Returns OK or an error text, and overwrites extraCmd with each input, so any later
		/// non-cancel input turns echoing back on. Object-snap names pass at every level; at level
		/// 5 the E path accepts A but not L besides a position, and level 6 needs a number.
		/// </summary>
		public override string GetComnandErr(string cadCmd)
		{
			extraCmd = cadCmd;
			if(DrawArea.ExistOsnapList(cadCmd)) return "OK";

			if(askLevel == 2)
			{
				if(cadCmd == "C" || cadCmd == "")
					return "OK";
				return CADCommand.CheckRegEx(cadCmd, "Position");
			}
			else if(askLevel == 3)
			{
				if(cadCmd == "C" || cadCmd == "E")
					return "OK";
				return CADCommand.CheckRegEx(cadCmd, "Position");
			}
			else if(askLevel == 4)
			{
				return CADCommand.CheckRegEx(cadCmd, "Position");
			}
			else if(askLevel == 5)
			{
				if(CESOpt == "E")
				{
					if(cadCmd == "A")
						return "OK";
				}
				else
				{
					if(cadCmd == "A" || cadCmd == "L")
						return "OK";
				}
				return CADCommand.CheckRegEx(cadCmd, "Position");
			}
			else if(askLevel == 6)
			{
				return CADCommand.CheckRegEx(cadCmd, "Double");
			}
			else
			{
				// Outside levels 2 to 6, blank input is rejected and anything else passes.
				if(cadCmd == "ENTER" || cadCmd == "" || cadCmd == " ")
				{
					return TC._K("COMMAND");
				}
				else return "OK";
			}
		}
		/// <summary>
		/// opt 1 derives everything from three points, 2 takes the end direction from endPnt, 3
		/// takes both directions from the centre; after A or L, opt 1 becomes 4, which keeps the
		/// angles and radius already in the fields.
		/// </summary>
		public void Draw(int opt)
		{
			if(opt == 1)
			{
				if(AngleOrLength == "A" || AngleOrLength == "L")
					opt = 4;
			}

			if(opt == 1)
			{
				double[] startdP	= DrawArea.GetObjectToPt(startPnt);
				Point2D	startP		= new Point2D(startdP[0], startdP[1]);

				double[] middledP	= DrawArea.GetObjectToPt(pnt2);
				Point2D	middleP		= new Point2D(middledP[0], middledP[1]);

				double[] enddP		= DrawArea.GetObjectToPt(endPnt);
				Point2D	endP		= new Point2D(enddP[0], enddP[1]);

				Point2D	resultPnt	= new Point2D();
				// The centre is the centre of the circle through all three points. For collinear
				// points no centre is found, and no arc is added.
				if(Geo2D.GetCenterPointOfCircumscribedCircle(startP, middleP, endP, ref resultPnt))
				{
					startAngle			= Geo2D.GetAngle(Arc.Minus(startP,resultPnt));
					endAngle			= Geo2D.GetAngle(Arc.Minus(endP,resultPnt));
					start_secondAngle	= Geo2D.GetAngle(Arc.Minus(middleP,startP));
					start_endAngle		= Geo2D.GetAngle(Arc.Minus(middleP,endP));
					// start_endAngle is raised by 2π when it is more than π below
					// start_secondAngle, so the next test compares both directions within one
					// turn.
					if(start_endAngle < start_secondAngle - Math.PI) start_endAngle += 2 * Math.PI;

					// Start (-1,0), middle (0,1), end (1,0) give centre (0,0), angles π and 0,
					// start_secondAngle π/4 and start_endAngle 3π/4, which lies in (π/4, 5π/4), so
					// the angles swap to 0 and π, the pair the reverse pick order gives.
					if(start_endAngle > start_secondAngle && start_endAngle < start_secondAngle + Math.PI)
					{
						endAngle		= Geo2D.GetAngle(Arc.Minus(startP,resultPnt));
						startAngle		= Geo2D.GetAngle(Arc.Minus(endP,resultPnt));
					}

					// All three points lie on the circumscribed circle, so the distance to the
					// middle point equals the radius.
					radius				= Geo2D.GetDistance(middleP, resultPnt);
					centerPnt			= DrawArea.PtToObject(resultPnt.x, resultPnt.y);
				}
				else return;
			}
			else if(opt == 2) endAngle		= DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, endPnt);
			else if(opt == 3)
			{
				startAngle		= DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, startPnt);
				endAngle		= DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, endPnt);
			}

			ArcObj = DrawArea.VirtualVdraw.ActiveDocument.Entities.AddArc(centerPnt,radius,startAngle,endAngle);
			ArcObj.LineWeight = DrawArea.ActiveLineWeight;
			ArcObj.Update();
			if(ArcObj != null)
				DrawArea.VirtualVdraw.DrawEntity(ArcObj, 0);
		}

		/// <summary>
		/// Recomputes the end angle and radius from the centre to endPnt, keeps startAngle, and
		/// adds another arc to the document.
		/// </summary>
		public override void	ReDraw()
		{
			endAngle		= DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, endPnt);
			radius			= DrawArea.VirtualVdraw.Utility.geomDistance(centerPnt, endPnt);
			ArcObj			= DrawArea.VirtualVdraw.ActiveDocument.Entities.AddArc(centerPnt, radius, startAngle, endAngle);
			
			if(ArcObj != null)			
				DrawArea.VirtualVdraw.DrawEntity(ArcObj, 0);			
		}


		#endregion

		#region CommandActionDraw
		/// <summary>
		/// Draws the rubber-band preview for the current level and also writes the arc fields, so a
		/// later Draw can use values from the last preview frame.
		/// </summary>
		public override void CommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e)
		{			
			e.render.Select_Pen(VdConstPen.VdPenSolid, 7, 0);
			if(askLevel == 4)
			{
				// Level 4 previews the three-point arc: the reference point is the start, pnt2 the
				// middle and the cursor the end, with the same angle rules as Draw.
				Point2D	startP	= new Point2D(e.referencePoint.x, e.referencePoint.y);

				double[] middledP	= DrawArea.GetObjectToPt(pnt2);
				Point2D	middleP		= new Point2D(middledP[0], middledP[1]);

				Point2D	endP		= new Point2D(e.currentPoint.x, e.currentPoint.y);

				Point2D	resultPnt	= new Point2D();
				if(Geo2D.GetCenterPointOfCircumscribedCircle(startP, middleP, endP, ref resultPnt))
				{
					startAngle			= Geo2D.GetAngle(Arc.Minus(startP,resultPnt));
					endAngle			= Geo2D.GetAngle(Arc.Minus(endP,resultPnt));
					start_secondAngle	= Geo2D.GetAngle(Arc.Minus(middleP,startP));
					start_endAngle		= Geo2D.GetAngle(Arc.Minus(middleP,endP));
					if(start_endAngle < start_secondAngle - Math.PI) start_endAngle += 2 * Math.PI;

					if(start_endAngle > start_secondAngle && start_endAngle < start_secondAngle + Math.PI)
					{
						endAngle		= Geo2D.GetAngle(Arc.Minus(startP,resultPnt));
						startAngle		= Geo2D.GetAngle(Arc.Minus(endP,resultPnt));
					}

					radius				= Geo2D.GetDistance(middleP, resultPnt);
					e.render.Drawarc(resultPnt.x, resultPnt.y, 0, radius, startAngle, endAngle);
					centerPnt			= DrawArea.PtToObject(resultPnt.x, resultPnt.y);
				}
			}
			else if((askLevel == 5 || askLevel == 6)&& CESOpt == null || 
				(askLevel == 5 || askLevel == 6)&& CESOpt == "C")
			{
				// Centre (the reference point), radius and startAngle stay fixed, so only the end
				// direction follows the cursor.
				endAngle = DrawArea.VirtualVdraw.Utility.geomAngle(centerPnt, e.currentPoint.Value);
				e.render.Drawarc(e.referencePoint.x, 
					e.referencePoint.y, e.referencePoint.z, radius, startAngle, endAngle);
				DrawArea.VirtualVdraw.SetTimer(100,1000);
			}
			else if(askLevel == 5 || askLevel == 6)
			{
				if(CESOpt == null)//center 
				{
					startAngle = DrawArea.VirtualVdraw.Utility.geomAngle(e.currentPoint.Value, startPnt);
					radius = DrawArea.VirtualVdraw.Utility.geomDistance(e.currentPoint.Value, startPnt);
					e.render.Drawarc(e.currentPoint.x, 
						e.currentPoint.y, e.currentPoint.z, 
						radius, startAngle, endAngle);
					return;
				}
			}
			if(askLevel == 5 || askLevel == 6)
			{
				// In the E path the cursor is a trial centre: radius and both angles are measured
				// from it to the fixed start and end, and centerPnt keeps it for the angle option.
				if(CESOpt == "E")//end
				{
					startAngle = DrawArea.VirtualVdraw.Utility.geomAngle(e.currentPoint.Value, startPnt);
					endAngle = DrawArea.VirtualVdraw.Utility.geomAngle(e.currentPoint.Value, endPnt);
					centerPnt = e.currentPoint.Value;
					radius = DrawArea.VirtualVdraw.Utility.geomDistance(e.currentPoint.Value, startPnt);
					e.render.Drawarc(e.currentPoint.x, 
						e.currentPoint.y, e.currentPoint.z, 
						radius, startAngle, endAngle);
				}
			}
		}
		#endregion
		/// <summary>
		/// Gives the vector from pt2 to pt1, whose angle is a direction seen from pt2.
		/// </summary>
		public static Point2D Minus(Point2D pt1, Point2D pt2)
		{
			return new Point2D(pt1.x - pt2.x, pt1.y - pt2.y);
		}
	}
}
