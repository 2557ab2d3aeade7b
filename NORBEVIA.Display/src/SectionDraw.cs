/*
 * Builds an elevation view of one structural axis on a VCadDrawTool canvas. It draws the axis's
 * column lines with balloon marks and dimension chains, a horizontal line per floor with elevation
 * markers, columns and beams, walls, braces and opening crosses. One shared instance, obtained
 * through INST, holds the current axis, insertion point, scales and the offsets from
 * CalculateBounds; every draw method maps distances along the axis and elevations through
 * TranslateCoordinateX/Y, so CalculateBounds must run first. DrawColAndBem fills the
 * LineCoords2DEntity singleton with member outlines that DrawWallAndBraceAndOpening then reads, so
 * DrawColAndBem must run before it. DrawSection renders for the screen and freezes layers by
 * display switches, while GenSectionDawing renders into a named XProp group with drawing scales
 * and adds a boxed title.
 */
using System;
using System.Collections;
using DrawLib;
using NORBEVIA.Display.SectionDisplayTool;

using class_axis = DBMS.AppDB.DataClass.Model.Axis;
using class_floor = DBMS.AppDB.DataClass.Model.Floor;
using class_node = DBMS.AppDB.DataClass.Model.Node;
using class_cl = DBMS.AppDB.DataClass.Model.ColumnLine;
using class_wall = DBMS.AppDB.DataClass.Model.Wall;
using class_column = DBMS.AppDB.DataClass.Model.Column;
using class_brace = DBMS.AppDB.DataClass.Model.Brace;
using class_bem_span = DBMS.AppDB.DataClass.Model.BemSpan;
using class_isoft = DBMS.AppDB.DataClass.Model.IsoFooting;
using class_Size = DBMS.AppDB.DataClass.Section.BarSection ;


namespace NORBEVIA.Display
{
	/// <summary>
	/// 입면도를 표시하기위해서 사용되는 SectionDraw class이다.
	/// </summary>
	public class SectionDraw

	{
		/// <summary>
		/// Reads the current plan scale and unit factor so the translation helpers have values
		/// before any render call; myScale_Form is the plan scale divided by UnitLengthFactor, e.g.
		/// scale 100 with factor 1000 gives 0.1. A null insertion point, or one with fewer than two
		/// entries, places the view at (0, 0). Bounds and origin start at zero until
		/// CalculateBounds runs.
		/// </summary>
		public SectionDraw(int iCurAxisID, double [] InsertPont)
		{
			iCurrentAxisID = iCurAxisID; 

			myScale_Detail = DBMS.AppDB.DataClass.ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale;
			myScale_Form = myScale_Detail / DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
			myForDrawing = false;

			if(InsertPont != null && InsertPont.Length >=2)
			{
				myX_Insert = InsertPont[0]; 
				myY_Insert = InsertPont[1] ;
			}
			else
			{
				myX_Insert = 0.0; 
				myY_Insert = 0.0 ;
			}

			myX_UL = 0.0 ; myY_UL = 0.0; myX_BR =0.0; myY_BR = 0.0;
			myX0 = 0.0; myY0 = 0.0;
		}

		/// <summary>
		/// Passes a fresh three-element array of zeros, so each call through this overload also
		/// moves an existing instance's insertion point back to (0, 0).
		/// </summary>
		public static SectionDraw INST(int iCurAixsID)
		{			
			double [] InsertPont = new double[3];
      double[] param = InsertPont;
      return INST(iCurAixsID, param);
		}

		/// <summary>
		/// Returns the single shared instance and creates it on first use. On later calls the axis
		/// is always replaced, but the insertion point changes only when the array holds at least
		/// two values; a null or short array keeps the previous point. Scales and bounds are not
		/// refreshed here; DrawSection and GenSectionDawing do that.
		/// </summary>
		public static SectionDraw INST(int iCurAixsID, double [] InsertPont)
		{
			if(instance == null)
			{
				instance = new SectionDraw(iCurAixsID, InsertPont);
			}
			else
			{
				instance.iCurrentAxisID =  iCurAixsID; 

				if(InsertPont != null && InsertPont.Length >=2)
				{
					instance.myX_Insert = InsertPont[0]; 
					instance.myY_Insert = InsertPont[1] ;
				}
			}
			return instance; 
		}

		/// <summary>
		/// Screen rendering path. The scales are reread on every call so that plan-scale changes
		/// take effect. Setting myForDrawing to false makes TranslateSize multiply style sizes by
		/// 100 instead of dividing them by the drawing scale, and makes every member name visible.
		/// </summary>
		public virtual void DrawSection(VCadDrawTool DrawArea)
		{
			myScale_Detail = DBMS.AppDB.DataClass.ParaManager.Instance.PlanStyle.DirectionEtc.PlanScale; 
			myScale_Form =  myScale_Detail / DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
			myForDrawing = false;

			CalculateBounds();
			DrawColumnLines(DrawArea);
			DrawHorizontalLines(DrawArea);      
			DrawColAndBem(DrawArea);
			DrawWallAndBraceAndOpening(DrawArea);

			// After drawing, each annotation layer is frozen when its display switch is off. The
			// axis switch controls the center line, balloon mark and dimension line layers, and
			// the beam, column, wall and brace switches control the matching text layers.
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.CenterLine, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Axis);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BalloonMark, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Axis);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.DimensionLine, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Axis);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.CenterLine, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Axis);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.DimensionLine, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Axis);

			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.GirderText, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Beam);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.SteelGirderText, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Beam);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.ColumnText, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Column);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.WallText, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Wall);
			SetLayerFrozen(DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BraceText, DBMS.AppDB.DataClass.ParaManager.Instance.DisplaySwitch.Brace);
		}

		/// <summary>
		/// Looks up the layer by the name stored in LineLayerStyle_Section at the enum's index,
		/// even for text layers, and sets Frozen to the inverse of isShow. A missing style entry,
		/// or a layer that is not yet in the active document, is silently ignored.
		/// </summary>
		void SetLayerFrozen(VCadDrawTool DrawArea, DBMS.AppDB.DataClass.Settings.SectionLayerEnum laName, bool isShow)
		{
			DBMS.AppDB.DataClass.Settings.LineLayerStyle laStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)laName];
			if(laStyle != null)
			{
				VDrawI5.vdLayer layer = DrawArea.VirtualVdraw.ActiveDocument.Layers.FindName(laStyle.Name);
				if(layer != null)
				{
					layer.Frozen = !isShow;
				}
			}
		}

		/// <summary>
		/// Rendering path for a generated drawing. Sizes become size divided by the drawing scale,
		/// with myScale_Form taken from the drawing area and myScale_Detail from the drop-in
		/// section style. Everything drawn between BeginXProp_MembKind and EndXProp_MembKind
		/// belongs to one named group. DrawTitle selects that group by name to find its extents,
		/// which is why it runs after all members are drawn.
		/// </summary>
		public virtual void GenSectionDawing(VCadDrawTool DrawArea, string strTitle)
		{
			myForDrawing = true; 
			myScale_Detail = DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyleInDrop.PlanScale; 
			myScale_Form =  DrawArea.GetDrawingScales();

			// The suggested next group name is first made unique against the drawing, then written
			// back as the current XProp group name in the style settings.
			myGroupName = DBMS.AppDB.DataClass.ParaManager.Instance.DrawStyleInDrop.NextXPropGroupName;
			DrawArea.GetUniqueXPropName(ref myGroupName);
			DBMS.AppDB.DataClass.ParaManager.Instance.DrawStyleInDrop.SetCurrentXPropGroupName(myGroupName);

			CalculateBounds();
			DrawArea.BeginXProp_MembKind(myGroupName);
			// Saves the active layer so it can be restored afterwards, because the draw methods
			// switch layers as they go.
			string curLaName = DrawArea.GetActiveLayer();

			DrawColumnLines(DrawArea);
			DrawHorizontalLines(DrawArea);      
			DrawColAndBem(DrawArea);
			DrawWallAndBraceAndOpening(DrawArea);
			DrawTitle(DrawArea, strTitle);

			DrawArea.SetActiveLayer(curLaName);
			DrawArea.EndXProp_MembKind();
		}


		/// <summary>
		/// Maps a distance along the axis to drawing X: subtract the origin, scale by
		/// myScale_Detail / myScale_Form, then add the insertion point and the left margin from
		/// CalculateBounds. For example, with a ratio of 0.01, myX0 = 0, insertion X 500 and x_Dist
		/// 20, a node 6000 along the axis lands at 60 + 500 + 20 = 580.
		/// </summary>
		private double TranslateCoordinateX(double x) 
		{ 
			return ((x - myX0) *(myScale_Detail / myScale_Form) + myX_Insert + x_Dist);
		} 
		/// <summary>
		/// Applies the same mapping to heights. myY0 is the lowest floor elevation times 1000, so
		/// the lowest floor sits at insertion Y plus the bottom margin y_Dist.
		/// </summary>
		private double TranslateCoordinateY(double y) 
		{ 
			return ((y - myY0) *(myScale_Detail / myScale_Form) + myY_Insert + y_Dist) ;
		}
		/// <summary>
		/// Scales a length by the same ratio as the coordinate functions, but adds no origin,
		/// insertion point or margin.
		/// </summary>
		private double ScaleSize(double size)
		{
			return (size * (myScale_Detail / myScale_Form)) ;
		}

		/// <summary>
		/// Converts a style size (text height, mark size, offsets) into drawing units. In drawing
		/// mode the size is divided by the drawing scale, e.g. 250 at scale 50 gives 5. On screen
		/// it is multiplied by 100, whatever the scale.
		/// </summary>
		private double TranslateSize(double size )
		{ 
			if(myForDrawing)
			{
				return size / myScale_Form ;
			}
			else
			{	
				return size * 100 ;
			}
		}


		// for CalulateBounds only
		private double TranslateCoordinateXForCalulateBounds(double x) 
		{ 
			// The bounds box is kept in raw model units, with no origin, scale or insertion
			// applied, so both coordinate helpers here return their input unchanged.
			return x;
		} 
		private double TranslateCoordinateYForCalulateBounds(double y) 
		{ 
			return y ;
		} 
		/// <summary>
		/// Unlike TranslateSize, this always divides by myScale_Form, in screen and drawing mode
		/// alike; the margins and the title gap are sized with it.
		/// </summary>
		private double TranslateSizeForCalulateBounds(double size)
		{ 
			return size / myScale_Form ;
		} 
		// --//for CalulateBounds only end.

		private void CalculateBounds()
		{	
			// Sets the origin (myX0, myY0) and the margins (x_Dist, y_Dist) that every Translate
			// call uses. When the axis is missing or has fewer than two nodes it returns without
			// changes, so values from the previous axis or the constructor's zeros remain in
			// effect.
			class_axis axis = null;
			bool tmp=false;
			tmp = DBMS.AppDB.DataClass.DBManager.Instance.GetAxis(iCurrentAxisID , ref axis);

			if( !tmp || axis.NodeIDs.Count <2 ) return ;
			
			// Sentinels for the min/max search over all floors. With no floors they keep these
			// values.
			dBFLelevation = 100000000000;
			dRFLelevation = -100000000000;

			class_floor floor = null;

			DBMS.AppDB.DataClass.Types.T_Key_List kl = new DBMS.AppDB.DataClass.Types.T_Key_List();	
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys(ref kl);
			
			foreach(int fId in kl)
			{
				DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(fId, ref floor);
				if(dBFLelevation > floor.Elevation)
				{
					dBFLelevation = floor.Elevation;
				}
				if(dRFLelevation < floor.Elevation)
				{
					dRFLelevation = floor.Elevation;
				}
			}

			double tmpX0 = TranslateCoordinateX(0.0);
			double tmpX1 = TranslateCoordinateX(0.0);
			double tmpY1 = TranslateCoordinateY(0.0);

			{
				double symY = TranslateSizeForCalulateBounds(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.OffDistance_Sect);

				// The box spans X from 0 to the straight distance between the axis end nodes, and
				// Y from the lowest to the highest floor elevation times 1000.
				myX_UL = TranslateCoordinateXForCalulateBounds(0.0);
				myY_UL = TranslateCoordinateYForCalulateBounds(dRFLelevation * 1000);
				myX_BR = TranslateCoordinateXForCalulateBounds(MathTool.Dist2P(axis.EndNode().X, axis.EndNode().Y, 
					axis.StartNode().X, axis.StartNode().Y));
				myY_BR = TranslateCoordinateYForCalulateBounds(dBFLelevation * 1000);

				// The lower-left corner becomes the origin, so the first axis node and the lowest
				// floor map to the insertion point plus the margins.
				myX0 = myX_UL; myY0 = myY_BR;
				// Bottom margin: the symbol offset, plus the dimension and balloon sizes when
				// bottom dimensions are shown, plus a fixed 30 style units. At myScale_Form 1,
				// with an offset of 5 and the six lengths summing to 40, y_Dist = 5 + 40 + 30 =
				// 75.
				y_Dist = symY;
				if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Bottom)
					y_Dist += TranslateSizeForCalulateBounds(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB
						+ DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC
						+ DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD
						+ DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Distance
						+ DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Length
						+ DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Diameter) ;

				y_Dist += TranslateSizeForCalulateBounds(30);
				// Left margin: the symbol offset counted twice, with axis dimension lengths A to D
				// added between the two when left elevation markers are shown.
				x_Dist = symY;
				if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Left) 
					x_Dist += TranslateSizeForCalulateBounds(
						DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthA
						+ DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB
						+ DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC
						+ DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD
						);
				x_Dist += symY;
			}
		}

		/// <summary>
		/// Draws a vertical center line at each axis node that has a column line. Each line is
		/// tagged with the name of a crossing axis in balloon marks at the bottom and/or top, and
		/// dimension chains link the tagged lines. Positions along the axis are straight-line
		/// distances from the first node in NodeIDs, so that node sits at X 0 before translation.
		/// </summary>
		public void DrawColumnLines(VCadDrawTool DrawArea)
		{
			class_axis axis = null;
			bool tmp=false;
			tmp = DBMS.AppDB.DataClass.DBManager.Instance.GetAxis(iCurrentAxisID , ref axis);

			if( !tmp ||  axis.NodeIDs.Count <2 ) return ;

			// symY, the section offset distance of axis symbols in drawing units, is added to both
			// distances the line ends are moved by below.
			double symY = TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.OffDistance_Sect);
			class_node node2 = null;		
			class_cl colLine = null;
			double angleOfAxis = MathTool.Degree(axis.StartNode().X, axis.StartNode().Y, 
				axis.EndNode().X, axis.EndNode().Y);
		
			ArrayList alBottomX = new ArrayList();
			ArrayList alBottomY = new ArrayList();
			ArrayList alUpX = new ArrayList();
			ArrayList alUpY = new ArrayList();
			

			int iNodeIdStart=axis.NodeIDs[0] ;
			DBMS.AppDB.DataClass.DBManager.Instance.GetNode(iNodeIdStart, ref node2);

			double nodeX1 = node2.X;
			double nodeY1 = node2.Y;
			
			double tmpX0, tmpY0, tmpX1, tmpY1;

			//BELFLOOR EL..
			double EL_Y_B =   ScaleSize(dBFLelevation*1000);  
			// Both floor extremes are scaled without subtracting myY0. They are used below as
			// distances to move the line ends down and up from the baseline point.
			double EL_Y_U =   ScaleSize(dRFLelevation*1000);  

			//text
			DBMS.AppDB.DataClass.Settings.TextStyle titleStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.MemberName];
			DBMS.AppDB.DataClass.Settings.LineLayerStyle titleLaLineStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.CenterLine];
			DBMS.AppDB.DataClass.Settings.TextLayerStyle titleLaTextStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.ColumnText];

			DrawArea.AddLayer(titleLaLineStyle.Name, titleLaLineStyle.LineType_Visable, titleLaLineStyle.LineColor, titleLaLineStyle.LineWeight);
			DrawArea.AddLayer(titleLaTextStyle.Name , titleLaTextStyle.Color);

			            
            // Text heights get UnitLengthFactor on top of TranslateSize; the dimension and mark
            // sizes further down do not.
            double dHeight = TranslateSize(titleStyle.Height)*DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;

			DrawArea.AddTextStyle(titleStyle.Name , titleStyle.Font , dHeight, titleStyle.Underline, 
				titleStyle.Bold, titleStyle.Italic);


			//vertical axis
			DBMS.AppDB.DataClass.Settings.TextStyle titleStyle_ver = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.AxisDim];
			DBMS.AppDB.DataClass.Settings.LineLayerStyle titleLaLineStyle_ver = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.CenterLine];
			DBMS.AppDB.DataClass.Settings.TextLayerStyle titleLaTextStyle_ver = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.DimensionLine];

			DrawArea.AddLayer(titleLaLineStyle_ver.Name, titleLaLineStyle_ver.LineType_Visable, titleLaLineStyle_ver.LineColor, titleLaLineStyle_ver.LineWeight);
			DrawArea.AddLayer(titleLaTextStyle_ver.Name , titleLaTextStyle_ver.Color);
            
			dHeight = TranslateSize(titleStyle_ver.Height)*DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
			DrawArea.AddTextStyle(titleStyle_ver.Name , titleStyle_ver.Font , dHeight, titleStyle_ver.Underline, 
				titleStyle_ver.Bold, titleStyle_ver.Italic);

			//dimension
			DBMS.AppDB.DataClass.Settings.TextStyle dimTxStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.Dim];
			DBMS.AppDB.DataClass.Settings.LineLayerStyle dimLaLineStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BalloonMark];

			dHeight = TranslateSize(dimTxStyle.Height)*DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
			string dimTxStyleName = dimTxStyle.Name;
			// When NotEquals reports that an existing style with this name has a different height,
			// a separate style is registered under the name with the rounded height appended. For
			// example, a style named Dim at height 3.4 becomes Dim3.
			if(NORBEVIA.MathLib.Constants.NotEquals(DrawArea.GetTextStyle(dimTxStyleName).Height, dHeight))
			{
				dimTxStyleName = string.Format("{0}{1}", dimTxStyleName, Math.Round(dHeight));
			}
			DrawArea.AddLayer(dimLaLineStyle.Name, dimLaLineStyle.LineType_Visable, dimLaLineStyle.LineColor, dimLaLineStyle.LineWeight);
			DrawArea.AddTextStyle(dimTxStyleName , dimTxStyle.Font , dHeight, dimTxStyle.Underline, 
				dimTxStyle.Bold, dimTxStyle.Italic);

			// The dimension style name carries the detail scale times 100, rounded, so different
			// scales get distinct styles; a scale of 0.5 gives AxisSectDimStyle_50.
			string axsDimStyleName = string.Format("AxisSectDimStyle_{0}", Math.Round( myScale_Detail* 100));

			short decimalplaces = AxisDraw.GetDimDecimalPrecisionByUnit();

			// The factor passed after the sizes is myScale_Form / myScale_Detail, which is the
			// inverse of the ratio TranslateCoordinateX applies to distances.
			DrawArea.AddDimStyle(axsDimStyleName, dimTxStyleName, dHeight , 1 , 0 , 0, decimalplaces,1,
				(int)DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.MarkStyle, 
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.MarkSize) , 
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthA) , 
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD) ,
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceE),
				1,myScale_Form /myScale_Detail ,
				DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.UseDivisionUnit
				);

			// Only nodes with a column line get a line and possibly a balloon; other nodes on the
			// axis are skipped here.
			for(int icount=0; icount<axis.NodeIDs.Count; icount++)
			{
				int iNodeId = axis.NodeIDs[icount] ;

				if(DBMS.AppDB.DataClass.DBManager.Instance.ExistColumnLine(iNodeId))
				{  
					DBMS.AppDB.DataClass.DBManager.Instance.GetColumnLine(iNodeId, ref colLine);
					DBMS.AppDB.DataClass.DBManager.Instance.GetNode(iNodeId, ref node2);

					double newdist = MathTool.Dist2P(node2.X , node2.Y , nodeX1 , nodeY1);
					tmpX1 = TranslateCoordinateX(newdist);
					tmpY1 = TranslateCoordinateY(0.0);

					// The bottom end is the baseline point moved toward (x, y - 1000) by the
					// scaled lowest elevation plus symY, and the top end is moved toward (x, y +
					// 1000) by the scaled highest elevation plus symY. The second call overwrites
					// tmpX1/tmpY1, so after it they hold the top end.
					MathTool.MovePointByLine(tmpX1, tmpY1, 
						tmpX1, tmpY1, tmpX1, tmpY1-1000,
						EL_Y_B+symY, out tmpX0, out tmpY0);

					MathTool.MovePointByLine(tmpX1, tmpY1, 
						tmpX1, tmpY1, tmpX1, tmpY1+1000,
						EL_Y_U+symY, out tmpX1, out tmpY1);

           
					DrawArea.SetActiveLayer(titleLaLineStyle.Name) ;
					DrawArea.DrawLine(tmpX0, tmpY0, tmpX1,tmpY1);

						#region vertical axis
					string axisName = string.Empty;
                    double axisAngle = 90;
					int axisId = 0;
					class_axis axisVer = null;
					// GetAxisStartPosition and GetAxisNextData walk all axes through the cursor in
					// first, and the loop ends once the cursor is no longer positive. axisAngle
					// starts at 90, so the first named axis with at least two nodes that contains
					// this node and has |difference - 90| below 90 is accepted, and the break
					// stops the search. Later axes are not compared.
					int first = DBMS.AppDB.DataClass.DBManager.Instance.GetAxisStartPosition();
					while(first > 0)
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetAxisNextData(ref first, ref axisId, ref axisVer);
						if(iCurrentAxisID != axisId)
						{
							if(axisVer.Name != string.Empty && axisVer.NodeIDs.Count >= 2)
							{
								if(axisVer.NodeIDs.Contains(iNodeId))
								{
									double angleOfAxisVer = MathTool.Degree(axisVer.StartNode().X, axisVer.StartNode().Y,
										axisVer.EndNode().X, axisVer.EndNode().Y);
									double dAngTol = MathTool.AbsMinDeg(angleOfAxisVer, angleOfAxis);

									if(axisAngle > Math.Abs(dAngTol-90))
									{
										axisAngle = Math.Abs(dAngTol-90);
										axisName = axisVer.Name;

										break;
									}
								}
							}
						}
					}

					// Without a crossing axis name the line is still drawn, but it gets no balloon
					// and takes no part in either dimension chain.
					if(axisName.Length > 0)
					{
						if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Bottom)
						{								
							alBottomX.Add(tmpX0);
							alBottomY.Add(tmpY0);

							this.DrawBallonMark(DrawArea, true,
								titleLaLineStyle_ver,titleLaTextStyle_ver,titleStyle_ver,
								tmpX0,tmpY0,axisName);
						}
						if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Up)
						{
							alUpX.Add(tmpX1);
							alUpY.Add(tmpY1);

							this.DrawBallonMark(DrawArea, false,
								titleLaLineStyle_ver,titleLaTextStyle_ver,titleStyle_ver,
								tmpX1,tmpY1,axisName);
						}
					}

					#endregion
				
				}
			}


			// The collected bottom and top ends become two dimension chains on the balloon-mark
			// layer; each chain is drawn only when its side switch is on.
			DrawArea.SetActiveLayer(dimLaLineStyle.Name);
			if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Bottom)
				DrawArea.DrawDimension(alBottomX,alBottomY,axsDimStyleName,
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD), 
					true ,true );
			
			if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Up)
				DrawArea.DrawDimension(alUpX,alUpY,axsDimStyleName,
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD) , 
					false, true );

		}

		/// <summary>
		/// Draws one horizontal line per floor across the column-line span, with an elevation
		/// triangle and the floor name at the left and/or right end. It then draws a dimension
		/// chain through the floor lines on each enabled side.
		/// </summary>
		public void DrawHorizontalLines(VCadDrawTool DrawArea)
		{
			double symY = TranslateSize (DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.OffDistance_Sect);

			DBMS.AppDB.DataClass.Settings.LineLayerStyle laLnStyle; 
			DBMS.AppDB.DataClass.Settings.TextStyle txStyle;

			class_floor floor = null;
			class_node node = null;
			class_axis axis = null;
			class_cl colLine = null;

			if(!DBMS.AppDB.DataClass.DBManager.Instance.GetAxis(iCurrentAxisID , ref axis)) return;
			if( axis.NodeIDs.Count <2 ) return ;

			ArrayList alHor = new ArrayList();

			int iNodeId = axis.NodeIDs[0] ;
			DBMS.AppDB.DataClass.DBManager.Instance.GetNode(iNodeId, ref node);

			double nodeX1 = node.X;
			double nodeY1 = node.Y;
			double camuseoyaHan_Dist ;

			// Collects the translated X of every node with a column line. Fewer than two such
			// nodes means there is no span and nothing is drawn.
			for(int iCount=0; iCount<axis.NodeIDs.Count; iCount++)
			{
				iNodeId = axis.NodeIDs[iCount] ;

				if(DBMS.AppDB.DataClass.DBManager.Instance.ExistColumnLine(iNodeId))
				{                  
					DBMS.AppDB.DataClass.DBManager.Instance.GetColumnLine(iNodeId, ref colLine);
					DBMS.AppDB.DataClass.DBManager.Instance.GetNode(iNodeId, ref node);
					camuseoyaHan_Dist  = MathTool.Dist2P(node.X, node.Y, nodeX1, nodeY1);
					alHor.Add(TranslateCoordinateX(camuseoyaHan_Dist));
				}
			}

			if(alHor.Count<2) return ;

			
			double var_minx = (double)( MathTool.Min(alHor));
			double var_maxx = (double)(MathTool.Max(alHor));

			// The span is widened by symY at each end, so the floor lines reach past the outermost
			// column lines.
			var_minx -=  symY;
			var_maxx += symY;

			txStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.FloorName]; 
			double dHeight = TranslateSize(txStyle.Height)*DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
            DrawArea.AddTextStyle(txStyle.Name, txStyle.Font,dHeight, txStyle.Underline, txStyle.Bold, txStyle.Italic);


			double x1, x11, x12, dimLineY, dist;

            ArrayList X1 = new ArrayList();
            ArrayList Y1 = new ArrayList();

			ArrayList XR = new ArrayList();
			ArrayList YR = new ArrayList();

			DBMS.AppDB.DataClass.Types.T_Key_List kl = new DBMS.AppDB.DataClass.Types.T_Key_List();	
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys(ref kl);
			foreach(int fId in kl)
			{
				DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(fId, ref floor);
				// Each floor's Y is its elevation times 1000 passed through TranslateCoordinateY,
				// the same mapping the members use.
				dimLineY = TranslateCoordinateY( floor.Elevation * 1000 ) ;

				// Left side: the line starts a further symY left of the widened span (two half
				// steps via x11 and x12) and runs to the span's right end. That start point also
				// feeds the left dimension chain.
				if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Left)
				{
					x1 = var_minx;
					x11 = x1 - symY/2; x12 = x11 - symY/2;
					dist = var_maxx;

					X1.Add(x12); Y1.Add(dimLineY);

					laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.CenterLine];
					DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable, laLnStyle.LineColor, laLnStyle.LineWeight);
					DrawArea.DrawLine(x12, dimLineY, dist, dimLineY);

					// The marker moves farther left by half of LengthC plus DistanceD. The
					// triangle is Size wide and three quarters of Size high, rotated 90. The floor
					// name starts one Size to the right of the triangle point and is raised by
					// Dim_Elev.Distance.
					x12 -= TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC / 2 + DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD);
					
					laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BalloonMark];
					DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable, laLnStyle.LineColor, laLnStyle.LineWeight);

					DrawArea.DrawIsoTriangle (TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Size), TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Size * 3/4), x12 , dimLineY , 90);

					x12 += TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Size ); 
					
					DrawArea.DrawText(floor.Name, x12, dimLineY + TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Distance), 
						txStyle.Name, 0, 11, txStyle.Ratio);
				}

				// The right side mirrors the left: its line starts symY right of the widened span
				// and runs back to the span's left end, so with both sides on the two lines
				// overlap across the span. The triangle sits at x11, half a step out, and the name
				// is moved back by Size from the outer marker position.
				if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Right)
				{
					x1 = var_maxx;
					x11 = x1 + symY/2; x12 = x11 + symY/2;
					dist = var_minx;

					XR.Add(x12); YR.Add(dimLineY);

					laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.CenterLine];
					DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable, laLnStyle.LineColor, laLnStyle.LineWeight);
					DrawArea.DrawLine(x12, dimLineY, dist, dimLineY);

					x12 += TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC / 2 + DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD) ;

					laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BalloonMark];
					DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable, laLnStyle.LineColor, laLnStyle.LineWeight);
					DrawArea.DrawIsoTriangle (TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Size), TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Size * 3/4), x11 , dimLineY , 90);
					x12 -= TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Size)  ; 

					DrawArea.DrawText(floor.Name, x12, dimLineY + TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Distance), 
						txStyle.Name, 0, 31, txStyle.Ratio);

				}
			}

			//text
			txStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.Dim];
			DBMS.AppDB.DataClass.Settings.TextLayerStyle laTxStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.DimensionLine];

            dHeight = TranslateSize(txStyle.Height)*DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
			// Uses the same height check as DrawColumnLines: if the existing style's height
			// differs, the style name gets the rounded height appended.
			string txStyleName = txStyle.Name;
			if(NORBEVIA.MathLib.Constants.NotEquals(DrawArea.GetTextStyle(txStyleName).Height, dHeight))
			{
				txStyleName = string.Format("{0}{1}", txStyleName, Math.Round(dHeight));
			}
			DrawArea.AddTextStyle(txStyleName , txStyle.Font ,dHeight, txStyle.Underline, 
				txStyle.Bold , txStyle.Italic );
			
			string param;
			// For example, myScale_Detail 0.5 gives HzLineDimStyle_50. This style passes the
			// DimensionLine text layer colour at the position where the axis dimension style
			// passes 1.
			param = string.Format("HzLineDimStyle_{0}", Math.Round( myScale_Detail* 100 ));

			short decimalplaces = AxisDraw.GetDimDecimalPrecisionByUnit();
			DrawArea.AddDimStyle(param, txStyleName, dHeight , 1 , 0, 0, decimalplaces,laTxStyle.Color, 
				(int)DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.MarkStyle , 
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.MarkSize) , 
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthA) , 
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD) ,
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceE),
				1 ,myScale_Form / myScale_Detail ,
				DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.UseDivisionUnit
				);

			
			// The left and right chains run through the line start points collected per floor on
			// each side.
			if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Left)
			{
				laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BalloonMark];
				DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable, laLnStyle.LineColor, laLnStyle.LineWeight);
				DrawArea.DrawDimension(X1, Y1 ,param,
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD)
					, false, true );
			}
			if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Elev.Right)
			{
				laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BalloonMark];
				DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable, laLnStyle.LineColor, laLnStyle.LineWeight);
				DrawArea.DrawDimension(XR, YR ,param,
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC),
					TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD)
					, true, true );
			}
		}

		/// <summary>
		/// Works in two passes. The first walks every floor and every axis node to register 2D
		/// nodes and member entities in LineCoords2DEntity. The second asks LineCoords2DEntity for
		/// each entity's corner points and draws its outline and name. Columns and beam spans are
		/// registered once each, keyed by their own IDs.
		/// </summary>
		public void DrawColAndBem(VCadDrawTool DrawArea)
		{
			DBMS.AppDB.DataClass.Settings.LineLayerStyle laLnStyle = null;		
			DBMS.AppDB.DataClass.Settings.TextLayerStyle laTxStyle = null;		
	
			//text
			DBMS.AppDB.DataClass.Settings.TextStyle txStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.MemberName];

			class_floor floor = null;
			class_node node = null;
			class_axis axis = null;
			class_column col = null;
			class_node node2 = null;
			class_bem_span bemS = null;
			class_Size cs = null;
			class_isoft isoft = null;

			if(!DBMS.AppDB.DataClass.DBManager.Instance.GetAxis(iCurrentAxisID, ref axis)) return ;
			if( axis.NodeIDs.Count <2 ) return ;

			// The shared LineCoords2DEntity maps are cleared just below, so entities from an
			// earlier call are dropped. angle_Deg_of_Axis is later compared with the direction
			// from a node to its column's eccentric point.
			double angle_Deg_of_Axis = axis.AngleRadian()  * 180 / Math.PI ;

			//Node in floor
			(LineCoords2DEntity.INST).RemoveAll();
			class_floor prevFloor;
			class_wall wall = null;
			int iColId;
			int iNodeIndex;
			int iNodeId;
			double var_B_X, var_B_Y, var_U_X, var_U_Y;
			double var_TempX;
			int iTempSide;
			int iBemId;

			DBMS.AppDB.DataClass.Types.T_Key_List kl = new DBMS.AppDB.DataClass.Types.T_Key_List();	
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys(ref kl);
			foreach(int fId in kl)
			{
				DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(fId, ref floor);

				// Distances along the axis are measured from the first node in NodeIDs, which is
				// reread for each floor.
				DBMS.AppDB.DataClass.DBManager.Instance.GetNode(axis.NodeIDs[0], ref node);
				double dist0X = node.X;
				double dist0Y = node.Y;

				for(iNodeIndex=0; iNodeIndex<axis.NodeIDs.Count; iNodeIndex++)
				{
					iNodeId = axis.NodeIDs[iNodeIndex] ;
					DBMS.AppDB.DataClass.DBManager.Instance.GetNode(iNodeId, ref node);

					double dist =  MathTool.Dist2P(node.X,node.Y, dist0X,dist0Y);

					// A node with an isolated footing on this floor starts at the footing top,
					// i.e. the floor elevation plus TopElevationDiff, times 1000; any other node
					// starts at the floor elevation times 1000. For example, a floor at 3.0 with a
					// diff of -0.5 gives 2500.
					if(floor.NodeIsoFooting.Contains(iNodeId))
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetIsoFooting(floor.NodeIsoFooting[iNodeId], ref isoft);
						var_B_Y = (isoft.TopElevationDiff + floor.Elevation) * 1000;
					}
					else
					{
						var_B_Y = (floor.Elevation) * 1000;
					}

					// 2D node keys pack the floor and the node together: floor 3 and node 42 give
					// 3000042. Keys stay distinct only while node IDs stay below 1,000,000. An
					// existing key is never overwritten.
					int nodeIDKeyU = fId * 1000000 + iNodeId;
					//노드맵필요
					if(!(LineCoords2DEntity.INST).mapNodes.Contains(nodeIDKeyU))
					{
						node2 = new class_node(dist, var_B_Y, 0 );
						(LineCoords2DEntity.INST).mapNodes.Add(nodeIDKeyU, node2) ;	
					}					

					//piller
					if(floor.GetNodeColumn(iNodeId, out iColId))
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(iColId, ref col);
						if(!(LineCoords2DEntity.INST).mapEntity2Ds.Contains(iColId))
						{							
							double hei = 0.0;

							// The column's section polygon is rotated by the column angle and
							// moved to the node plus the column eccentricity. Its extent against
							// the axis line, from MaxLengthOfPoly2Line, becomes the drawn column
							// width hei.
							double x0 = node.X + col.Ex;
							double y0 = node.Y + col.Ey;

							DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(col.SecID, ref cs);
							int[] polyCounts;
							double[] polyX, polyY;
							// Only the first ring of the polygon (polyCounts[0] points) is
							// rotated, moved and measured.
							if(cs.GetPoly(out polyCounts, out polyX, out polyY) > 0)
							{
								int point_num = polyCounts[0];
								MathTool.PolyRotate(point_num, ref polyX, ref polyY, col.Angle);
								if(point_num == 0) 
								{
									hei = 0;
								}
								else
								{
									for (int i=0; i<point_num; i++)
									{
										polyX[i] = polyX[i] + x0;
										polyY[i] = polyY[i] + y0;
									}
									hei = MathTool.MaxLengthOfPoly2Line(point_num, polyX, polyY, 
										axis.StartNode().X , axis.StartNode().Y, axis.EndNode().X , axis.EndNode().Y);
								}
							}

							// A column without a polygon, or with zero width, is not registered.
							// The continue moves on to the next node, so the beam span check below
							// is also skipped for this node on this floor.
							if(hei==0) continue;
							// Both the node and its eccentric point are projected onto the axis.
							// The distance between the two projections is the column's offset
							// along the axis, made negative when the direction between them equals
							// the axis direction exactly.
							MathTool.Point2Line(axis.StartNode().X, axis.StartNode().Y, 
								axis.EndNode().X, axis.EndNode().Y, 
								node.X, node.Y, 
								0,
								out var_B_X, out var_B_Y, out var_TempX, out iTempSide);
							MathTool.Point2Line(axis.StartNode().X, axis.StartNode().Y, 
								axis.EndNode().X, axis.EndNode().Y, 
								node.X+col.Ex, node.Y+col.Ey,
								0,
								out var_U_X, out var_U_Y, out var_TempX, out iTempSide);
							double angle = MathTool.Degree(var_B_X, var_B_Y, var_U_X, var_U_Y);
							double dist1;
							if( angle == angle_Deg_of_Axis)
								dist1 = -MathTool.Dist2P(var_B_X, var_B_Y, var_U_X, var_U_Y);
							else
								dist1 = MathTool.Dist2P(var_B_X, var_B_Y, var_U_X, var_U_Y);

							// Walls on the current axis that end at this node (the node is their
							// right end) fill WallIDLU, and walls that start here fill WallIDRD.
							// Once a slot is non-zero it keeps its first match.
							int iWallIDLU = 0 ;
							int iWallIDRD = 0 ;
							if(floor.NodeWalls.Contains(iNodeId))
							{
								foreach(int wallId in floor.NodeWalls[iNodeId])
								{
									DBMS.AppDB.DataClass.DBManager.Instance.GetWall(wallId, ref wall);
									if(iWallIDLU == 0 && wall.AxisID==iCurrentAxisID)
										iWallIDLU  = (wall.NodeIDR == iNodeId) ? wallId : 0;

									if(iWallIDRD == 0 && wall.AxisID==iCurrentAxisID)
										iWallIDRD  = (wall.NodeIDL == iNodeId) ? wallId:0 ;
								}
							}

							Entity2D newEntity = new Entity2D();
							newEntity.NodeIDL = nodeIDKeyU;
							// The column's top node key uses the next floor ID and skips 0, so a
							// column on floor -1 at node 42 ends at key 1000042, while one on
							// floor 1 ends at 2000042.
							int nextFloorId = (fId + 1 == 0) ? fId + 2 : fId + 1;
							newEntity.NodeIDR = nextFloorId * 1000000 + iNodeId;
							newEntity.Kind = col.Kind;

							// Column names are always shown in screen mode; in drawing mode they
							// appear only when ColumnNameLoc is ALL_FLR. An empty name falls back
							// to the number GetEntityNumFromUniqueID derives from the column ID.
							if(!myForDrawing || DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.ColumnNameLoc == DBMS.AppDB.DataClass.Parameters.Enums.NameLocInSectionViw.ALL_FLR)
							{
								newEntity.Name = col.Name;

								if(newEntity.Name == string.Empty)
								{	
									newEntity.Name = string.Format("{0}", DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(iColId));
								}
							}
							else
							{
								newEntity.Name = string.Empty;
							}

							newEntity.Num = col.Num;
							// SecWidth is the measured width truncated to an int. EcL and EcR both
							// take the column offset, so the same shift applies at both ends.
							newEntity.SecWidth = (int)hei;
							newEntity.EcL = dist1;
							newEntity.EcR = dist1;
							newEntity.WallIDLU = iWallIDLU;
							newEntity.WallIDRD = iWallIDRD;
							(LineCoords2DEntity.INST).mapEntity2Ds.Add(iColId, newEntity);
						}
					}

					//Bem 정보..
					if(floor.NodeBemSpans.Contains(iNodeId))
					{
						foreach(int bemSpanId in floor.NodeBemSpans[iNodeId])
						{
							DBMS.AppDB.DataClass.DBManager.Instance.GetBemSpan(bemSpanId, ref bemS);
							iBemId = bemSpanId;
							// Only spans on the current axis are registered, and a span listed at
							// several nodes is added only at the first node reached.
							if(bemS.AxisID == iCurrentAxisID && (LineCoords2DEntity.INST).mapEntity2Ds.Contains(bemSpanId)==false)
							{
								int iWallIDLU = 0 ;
								int iWallIDRD = 0 ;
								// WallIDLU takes the first wall on this floor and axis at this
								// node that shares the span's left or right node. WallIDRD does
								// the same on floor fId - 1, when GetFloor finds such a floor.
								if(floor.NodeWalls.Contains(iNodeId))
								{
									foreach(int wallId in floor.NodeWalls[iNodeId])
									{
										DBMS.AppDB.DataClass.DBManager.Instance.GetWall(wallId, ref wall);

										if(iWallIDLU == 0 && wall.AxisID==iCurrentAxisID)
										{
											if(wall.NodeIDL == bemS.NodeIDL ||wall.NodeIDR == bemS.NodeIDR)
												iWallIDLU  = wallId ;
										}
									}
								}

								prevFloor = null;
								if(DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(fId-1 , ref prevFloor))
								{
									if(prevFloor.NodeWalls.Contains(iNodeId))
									{
										foreach(int wallId in prevFloor.NodeWalls[iNodeId])
										{
											DBMS.AppDB.DataClass.DBManager.Instance.GetWall(wallId, ref wall);

											if(iWallIDRD ==0 && wall.AxisID==iCurrentAxisID)
											{
												if(wall.NodeIDL == bemS.NodeIDL ||wall.NodeIDR == bemS.NodeIDR)
													iWallIDRD  = wallId ;
											}
										}
									}		
								}
								
								Entity2D newEntity = new Entity2D();
								newEntity.NodeIDL = nodeIDKeyU;
								// The span runs from this node's key to the key of its right node
								// on the same floor; unlike a column, it does not reach the next
								// floor.
								newEntity.NodeIDR = fId * 1000000 + bemS.NodeIDR  ;
								newEntity.Kind = bemS.Kind;

								// Girder names show when GirderNameLoc is ALL_FLR, on the topmost
								// floor for TOPEST_FLR, on the lowest floor for LOWEST_FLR, and
								// always in screen mode. An empty name falls back to the span ID
								// modulo 100000000, e.g. 1200000345 gives 345.
								if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.GirderNameLoc == DBMS.AppDB.DataClass.Parameters.Enums.NameLocInSectionViw.ALL_FLR
									||(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.GirderNameLoc == DBMS.AppDB.DataClass.Parameters.Enums.NameLocInSectionViw.TOPEST_FLR && DBMS.AppDB.DataClass.DBManager.Instance.GetToppestFloorID() == fId)
									|| (DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.GirderNameLoc == DBMS.AppDB.DataClass.Parameters.Enums.NameLocInSectionViw.LOWEST_FLR && DBMS.AppDB.DataClass.DBManager.Instance.GetLowestFloorID() == fId)
									|| !myForDrawing)
								{
									newEntity.Name = bemS.Name;
									if(newEntity.Name == string.Empty)
									{
										newEntity.Name = string.Format("{0}", iBemId % 100000000);
									}
								}

								newEntity.Num = bemS.Num;	

								DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(bemS.SecID, ref cs);
								// SecWidth is the section's maximum height truncated to an int,
								// and both ends are lowered by half of it using integer division.
								// A height of 601 with ElvL 0.2 gives EcL = 200 - 300 = -100.
								newEntity.SecWidth = (int)cs.GetMaxHeight();
								newEntity.EcL = bemS.ElvL*1000 - newEntity.SecWidth / 2;
								newEntity.EcR = bemS.ElvR*1000 - newEntity.SecWidth / 2;
								newEntity.WallIDLU = iWallIDLU;
								newEntity.WallIDRD = iWallIDRD;
								(LineCoords2DEntity.INST).mapEntity2Ds.Add(bemSpanId, newEntity);
							}
						}
					}
				}	
			}
			
			//UPCOUNTING coordinates to line from map LineCoords2D
			//BEAM TEXT
			double dHeight = TranslateSize(txStyle.Height)*DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
			DrawArea.AddTextStyle(txStyle.Name, txStyle.Font ,dHeight , txStyle.Underline , txStyle.Bold, txStyle.Italic);

			Entity2D item;
			double LBX, LBY, RBX, RBY, LUX, LUY, RUX, RUY;
			bool OffOF_LBX, OffOF_LBY;
			// Second pass: LineCoords turns each registered entity into four corners. Kinds for
			// which GetLayerStyleByKind returns no layer style are neither drawn nor labelled.
			foreach(int iCurKey in (LineCoords2DEntity.INST).mapEntity2Ds.Keys)
			{
				item = (LineCoords2DEntity.INST).mapEntity2Ds[iCurKey];
				 
				(LineCoords2DEntity.INST).LineCoords(iCurKey, 
					out LBX, out LBY, out RBX, out RBY,
					out LUX, out LUY, out RUX, out RUY,
					out OffOF_LBX, out OffOF_LBY);
 			
				if(this.GetLayerStyleByKind(item.Kind, out laLnStyle, 
					out laTxStyle) )
				{
					DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable, 
						laLnStyle.LineColor, laLnStyle.LineWeight);

					// The outline is grouped under the entity ID. The bottom and top edges are
					// always drawn; the left and right closing edges are drawn only when
					// LineCoords sets the matching flag.
					DrawArea.BeginGroup(iCurKey);
					DrawArea.DrawLine(
						TranslateCoordinateX(LBX), TranslateCoordinateY(LBY),
						TranslateCoordinateX(RBX), TranslateCoordinateY(RBY));
					DrawArea.DrawLine(TranslateCoordinateX(LUX), TranslateCoordinateY(LUY),
						TranslateCoordinateX(RUX), TranslateCoordinateY(RUY)) ;
					if(OffOF_LBX)
					{
						DrawArea.DrawLine(TranslateCoordinateX(LBX), TranslateCoordinateY(LBY),
							TranslateCoordinateX(LUX), TranslateCoordinateY(LUY))	;
					}
					if(OffOF_LBY)
					{
						DrawArea.DrawLine(TranslateCoordinateX(RBX), TranslateCoordinateY(RBY),
							TranslateCoordinateX(RUX), TranslateCoordinateY(RUY))	;				
					}
					DrawArea.EndGroup();

					
					string str = item.Name ;
					if(str.Length>0)
					{
						DrawArea.AddLayer(laTxStyle.Name, laTxStyle.Color);

						double angle = 0, textX = 0, textY = 0;
						double indentL = 0, indentX = 0, indentY = 0;

						// Column and girder names sit LocPercent of the way along the bottom edge
						// and are pushed off that edge by the configured Distance, at the edge's
						// angle. A 4000-long edge at 25 percent gives indentL 1000. The two
						// location choices differ in which edge sets the angle and which side the
						// text is pushed to.
						switch(item.Kind)
						{
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.C :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RC :
								indentL  = MathTool.Dist2P(LBX, LBY, RBX, RBY) * DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.ColumnNameLocation.LocPercent / 100.0;
								switch(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.ColumnNameLocation.NameLocation)
								{
									case DBMS.AppDB.DataClass.Parameters.Enums.VtEntityNameLocation.LEFT_TOP :
										angle = MathTool.Degree(LBX, LBY, RBX, RBY);
										MathTool.MovePointByLine(LBX, LBY,
											LBX, LBY, RBX, RBY,
											indentL, out indentX, out indentY);
										MathTool.MovePointByVLine(TranslateCoordinateX(indentX), TranslateCoordinateY(indentY),
											LBX, LBY, RBX, RBY,
											TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.ColumnNameLocation.Distance),
											out textX, out textY);									
										break;
									case DBMS.AppDB.DataClass.Parameters.Enums.VtEntityNameLocation.LEFT_BOTTOM :
										angle = MathTool.Degree(LUX, LUY, RUX, RUY);
										MathTool.MovePointByLine(LUX, LUY,
											LBX, LBY, RBX, RBY,
											indentL, out indentX, out indentY);
										MathTool.MovePointByVLine(TranslateCoordinateX(indentX), TranslateCoordinateY(indentY),
											RUX, RUY, LUX, LUY,
											TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.ColumnNameLocation.Distance),
											out textX, out textY);									
										break;
								}
								break;
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GY :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RGX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RGY :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCGX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCGY :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FGX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FGY :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CGY :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CGX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCGX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCGY :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SGX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SGY :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFGX :
							case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFGY :
								indentL  = MathTool.Dist2P(LBX, LBY, RBX, RBY) * DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.GirderNameLocation.LocPercent / 100.0;
								switch(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.GirderNameLocation.NameLocation)
								{
									case DBMS.AppDB.DataClass.Parameters.Enums.HzEntityNameLocation.UP_LEFT :
										angle = MathTool.Degree(LBX, LBY, RBX, RBY);
										MathTool.MovePointByLine(LBX, LBY,
											LBX, LBY, RBX, RBY,
											indentL, out indentX, out indentY);
										MathTool.MovePointByVLine(TranslateCoordinateX(indentX), TranslateCoordinateY(indentY),
											LBX, LBY, RBX, RBY,
											TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.GirderNameLocation.Distance),
											out textX, out textY);									
										break;
									case DBMS.AppDB.DataClass.Parameters.Enums.HzEntityNameLocation.DOWN_RIGHT :
										angle = MathTool.Degree(LUX, LUY, RUX, RUY);
										MathTool.MovePointByLine(LUX, LUY,
											LBX, LBY, RBX, RBY,
											indentL, out indentX, out indentY);
										MathTool.MovePointByVLine(TranslateCoordinateX(indentX), TranslateCoordinateY(indentY),
											RUX, RUY, LUX, LUY,
											TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.GirderNameLocation.Distance),
											out textX, out textY);									
										break;
								}
								break;
						}
						DrawArea.DrawText(str, textX, textY,
							txStyle.Name, angle, 
							21, 
							txStyle.Ratio);
					}
				}
			}
		}


		/// <summary>
		/// For each floor, draws the axis's walls as closed outlines and its braces as two parallel
		/// lines clipped to their bay. When enabled, it also draws crosses over bays between
		/// columns that have neither a wall nor a brace. Bay sides come from the column outlines in
		/// LineCoords2DEntity; at nodes without a column they come from a vertical line at the
		/// node, running from the floor elevation up by the floor height.
		/// </summary>
		public void DrawWallAndBraceAndOpening(VCadDrawTool DrawArea)
		{
			DBMS.AppDB.DataClass.Settings.LineLayerStyle laLnStyle = null;		
			DBMS.AppDB.DataClass.Settings.TextLayerStyle laTxStyle = null;		

			//text
			DBMS.AppDB.DataClass.Settings.TextStyle txStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.MemberName];

			class_floor floor = null;
			class_node node = null;
			class_axis axis = null;
			class_wall wall=null;

			if(!DBMS.AppDB.DataClass.DBManager.Instance.GetAxis(iCurrentAxisID, ref axis)) return ;
			if( axis.NodeIDs.Count <2 ) return ;


			int iIndex, iNodeIndex;
			int iWallId;
			int iNodeId;
			double var_left_b_x, var_left_b_y, var_left_u_x, var_left_u_y;
			double var_right_b_x, var_right_b_y, var_right_u_x, var_right_u_y;
			double var_LxPos, var_LyPos, var_LNode_x, var_LNode_y;
			double xText, yText;
			double var_RNode_X, var_RNode_Y;
			bool isOffL, isOffR;
			double temp;
			double indentL, indentX, indentY, textX, textY;
			double angle;
			int iColumnId;
			
			DBMS.AppDB.DataClass.Types.T_Wall_Map wallMap = new DBMS.AppDB.DataClass.Types.T_Wall_Map () ;

			DBMS.AppDB.DataClass.Types.T_Key_List kl = new DBMS.AppDB.DataClass.Types.T_Key_List();	
			DBMS.AppDB.DataClass.DBManager.Instance.GetFloorAllKeys(ref kl);
			foreach(int fId in kl)
			{
				DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(fId, ref floor);
				// wallMap is reused and cleared for each floor, so it holds only the current
				// floor's walls; the opening check further down depends on this.
				wallMap.Clear();

				DBMS.AppDB.DataClass.DBManager.Instance.GetNode(axis.NodeIDs[0], ref node);
				double dist0X = node.X;
				double dist0Y = node.Y;

				DBMS.AppDB.DataClass.Types.T_Wall_List wallList = new DBMS.AppDB.DataClass.Types.T_Wall_List();
				wallList.Clear();

				//check for exsting wall in selected floor
				for(iNodeIndex=0; iNodeIndex<axis.NodeIDs.Count; iNodeIndex++)
				{
					// Walls that touch any axis node on this floor and lie on the current axis are
					// collected once each, by ID.
					if(floor.NodeWalls.Contains(axis.NodeIDs[iNodeIndex]))
					{
						foreach(int wId in floor.NodeWalls[axis.NodeIDs[iNodeIndex]])
						{
							DBMS.AppDB.DataClass.DBManager.Instance.GetWall(wId, ref wall);

							iWallId = wId;
							if(wall.AxisID == iCurrentAxisID && wallMap.Contains(iWallId) ==false)
							{
								wallMap.Add(iWallId , wall);
							}
						}
					}
				}
        
				//draw existing walls
				foreach(int wId in wallMap.Keys)
				{
					wall = wallMap[wId];

					// The wall's left side is the right face of the column at its left node, taken
					// from the right bottom and right top corners LineCoords returns. Without a
					// column it is the node's vertical line from the floor elevation up by the
					// floor height, both times 1000.
					if(floor.GetNodeColumn(wall.NodeIDL, out iColumnId))
					{
						(LineCoords2DEntity.INST).LineCoords(iColumnId, out var_left_b_x, out var_left_b_y, 
							out var_left_u_x, out var_left_u_y,
							out var_right_b_x, out var_right_b_y,
							out var_right_u_x, out var_right_u_y, 
							out isOffL, out isOffR );

						var_LxPos = var_right_b_x;
						var_LyPos = var_right_b_y;
						var_LNode_x = var_right_u_x;
						var_LNode_y = var_right_u_y;
					}
					else
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDL, ref node);

						temp =  MathTool.Dist2P(node.X, node.Y, dist0X , dist0Y);
						var_LxPos = temp; 
						var_LyPos = floor.Elevation * 1000;
						var_LNode_x = temp;
						var_LNode_y = var_LyPos + (floor.Height * 1000);
					}

					// The right side uses the left face of the column at the right node; here
					// xText and yText hold the bottom point of that side.
					if(floor.GetNodeColumn(wall.NodeIDR, out iColumnId))
					{
						(LineCoords2DEntity.INST).LineCoords(iColumnId, 
							out var_left_b_x, out var_left_b_y, 
							out var_left_u_x, out var_left_u_y,
							out var_right_b_x, out var_right_b_y,
							out var_right_u_x, out var_right_u_y, 
							out isOffL, out isOffR );

						xText = var_left_b_x;
						yText = var_left_b_y;
						var_RNode_X = var_left_u_x;
						var_RNode_Y = var_left_u_y;
					}
					else
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetNode(wall.NodeIDR, ref node);
						temp =  MathTool.Dist2P( node.X, node.Y, dist0X, dist0Y);
						xText = temp;
						yText = floor.Elevation * 1000;
						var_RNode_X = temp;
						var_RNode_Y = yText + (floor.Height * 1000);
					}
      
					laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Wall] ;
					// Walls use the layer's LineType_Invisable line type. The four lines are both
					// sides, the bottom and the top, which together close the outline.
					DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Invisable , laLnStyle.LineColor, laLnStyle.LineWeight);

					DrawArea.BeginGroup(wId);
					DrawArea.DrawLine(TranslateCoordinateX(var_LxPos), TranslateCoordinateY(var_LyPos), 
						TranslateCoordinateX(var_LNode_x), TranslateCoordinateY(var_LNode_y));
					DrawArea.DrawLine(TranslateCoordinateX(xText), TranslateCoordinateY(yText), 
						TranslateCoordinateX(var_RNode_X), TranslateCoordinateY(var_RNode_Y));
					DrawArea.DrawLine(TranslateCoordinateX(var_LxPos), TranslateCoordinateY(var_LyPos), 
						TranslateCoordinateX(xText), TranslateCoordinateY(yText));
					DrawArea.DrawLine(TranslateCoordinateX(var_LNode_x), TranslateCoordinateY(var_LNode_y), 
						TranslateCoordinateX(var_RNode_X), TranslateCoordinateY(var_RNode_Y));
					DrawArea.EndGroup();

					laTxStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.WallText];
					
					// Name placement follows WallNameLoc the same way as for girders, but screen
					// mode does not override it. The label sits at the average of the four corner
					// points, e.g. sides at X 0 and 6000 put it at 3000.
					if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.WallNameLoc == DBMS.AppDB.DataClass.Parameters.Enums.NameLocInSectionViw.ALL_FLR
						||( DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.WallNameLoc ==DBMS.AppDB.DataClass.Parameters.Enums.NameLocInSectionViw.TOPEST_FLR &&fId ==DBMS.AppDB.DataClass.DBManager.Instance.GetToppestFloorID()) 
						|| ( DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.WallNameLoc ==DBMS.AppDB.DataClass.Parameters.Enums.NameLocInSectionViw.LOWEST_FLR && fId ==DBMS.AppDB.DataClass.DBManager.Instance.GetLowestFloorID())
						)
					{

						if(wall.Name.Length>0)
						{
							DrawArea.AddLayer(laTxStyle.Name, laTxStyle.Color);
							angle = 0; textX = 0; textY = 0;

							indentL  = 0; indentX = 0; indentY = 0;
							indentX = (var_LxPos + var_LNode_x)/2;
							indentY = (var_LyPos + var_LNode_y)/2;
							double mid_indentX = (xText + var_RNode_X)/2;
							double mid_indentY = (yText + var_RNode_Y)/2;

							indentX = (indentX + mid_indentX)/2;
							indentY = (indentY + mid_indentY)/2;


							DrawArea.DrawText(wall.Name, TranslateCoordinateX(indentX), TranslateCoordinateY(indentY),
								txStyle.Name, angle, 
								21, 
								txStyle.Ratio);
						}
					}
				}

				
				//analyze brace data ..
				class_brace brace = null;
				DBMS.AppDB.DataClass.Types.T_Brace_Map braceMap = new DBMS.AppDB.DataClass.Types.T_Brace_Map () ;
				// Braces that touch axis nodes on this floor and lie on the current axis are
				// collected once each, in a fresh map per floor.
				for(iNodeIndex=0;iNodeIndex<axis.NodeIDs.Count;iNodeIndex++)
				{					
					if(floor.NodeBraces.Contains(axis.NodeIDs[iNodeIndex]))
					{
						foreach(int bId in floor.NodeBraces[axis.NodeIDs[iNodeIndex]])
						{
							DBMS.AppDB.DataClass.DBManager.Instance.GetBrace(bId, ref brace);

							iIndex = bId;
							if(brace.AxisID == iCurrentAxisID && braceMap.Contains(iIndex) ==false)
							{
								braceMap.Add(iIndex , brace);
							}
						}
					}
				}

				class_Size barSec = null;
				double dLeftTopMove, dRightTopMove, dLeftBottomMove, dRightBottomMove;

				foreach(int bId in braceMap.Keys)
				{   
					brace = braceMap[bId];
          
					iNodeId =  brace.NodeIDL;
					// When the brace's left node has no column, the search walks left along
					// NodeIDs to the nearest column node. The walk never goes below index 1, and a
					// node at index 0 or 1, or one absent from the axis (IndexOf -1), is used as
					// it is.
					if(!floor.ExistNodeColumn(iNodeId))
					{
						//left node isn't  col
						iNodeIndex = axis.NodeIDs.IndexOf(iNodeId);
						if(iNodeIndex>1)
						{
							iNodeIndex--;
							iNodeId = axis.NodeIDs[iNodeIndex];
							while(!floor.ExistNodeColumn(iNodeId) && iNodeIndex>1)
							{
								iNodeIndex--;
								iNodeId = axis.NodeIDs[iNodeIndex];
							}	
						}
					}

					if(floor.GetNodeColumn(iNodeId, out iColumnId))
					{
						(LineCoords2DEntity.INST).LineCoords(iColumnId, 
							out var_left_b_x, out var_left_b_y, out var_left_u_x, out var_left_u_y,
							out var_right_b_x, out var_right_b_y, out var_right_u_x, out var_right_u_y,
							out isOffL , out isOffR );

						var_LxPos = var_right_b_x; 
						var_LyPos = var_right_b_y;

						var_LNode_x = var_right_u_x; 
						var_LNode_y = var_right_u_y;
					}
					else
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetNode(iNodeId, ref node);
						temp = MathTool.Dist2P(node.X, node.Y, dist0X, dist0Y);
						var_LxPos = temp;  
						var_LyPos = floor.Elevation * 1000;  

						var_LNode_x = temp;  
						var_LNode_y = var_LyPos + floor.Height * 1000;
					}
				
					//right
					iNodeId =  brace.NodeIDR;
					// The right node is handled the same way, walking right no farther than the
					// last index.
					if(!floor.ExistNodeColumn(iNodeId))
					{
						//right node isn't  col
						iNodeIndex = axis.NodeIDs.IndexOf(iNodeId);
						if(iNodeIndex < axis.NodeIDs.Count-1 )
						{
							iNodeIndex++;
							iNodeId = axis.NodeIDs[iNodeIndex];
							while(!floor.ExistNodeColumn(iNodeId) && iNodeIndex < axis.NodeIDs.Count-1)
							{
								iNodeIndex++;
								iNodeId = axis.NodeIDs[iNodeIndex];
							}	
						}
					}

					if(floor.GetNodeColumn(iNodeId, out iColumnId))
					{
						(LineCoords2DEntity.INST).LineCoords(iColumnId, 
							out var_left_b_x, out var_left_b_y, out var_left_u_x, out var_left_u_y,
							out var_right_b_x, out var_right_b_y, out var_right_u_x, out var_right_u_y,
							out isOffL , out isOffR);

						xText = var_left_b_x;
						yText = var_left_b_y;
						var_RNode_X = var_left_u_x;
						var_RNode_Y = var_left_u_y;
					}
					else
					{
						DBMS.AppDB.DataClass.DBManager.Instance.GetNode(iNodeId, ref node);
						temp = MathTool.Dist2P(node.X, node.Y, dist0X , dist0Y);
						xText = temp;  
						yText = floor.Elevation * 1000;
						var_RNode_X = temp; 
						var_RNode_Y = yText + floor.Height * 1000;
					}

					// The brace line runs from the left node at the floor elevation plus ElvL to
					// the right node at the floor elevation plus ElvR, all times 1000, measured
					// from the first axis node. It uses the brace's own nodes, not the column
					// nodes found above.
					DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(brace.SecID, ref barSec);
					DBMS.AppDB.DataClass.DBManager.Instance.GetNode(brace.NodeIDL, ref node);
					dLeftTopMove = MathTool.Dist2P(node.X, node.Y, dist0X , dist0Y);
					dLeftBottomMove = floor.Elevation*1000 + brace.ElvL*1000;
					
					DBMS.AppDB.DataClass.DBManager.Instance.GetNode(brace.NodeIDR, ref node);
					dRightTopMove = MathTool.Dist2P(node.X, node.Y, dist0X , dist0Y);
					dRightBottomMove = floor.Elevation*1000 + brace.ElvR*1000;

					//LINE OFFSET
					double dLeftTopMove2 = dLeftTopMove;
					double dLeftBottomMove2 = dLeftBottomMove;
					double dRightTopMove2 = dRightTopMove;
					double dRightBottomMove2 = dRightBottomMove;

					// A copy of the line is offset by the negative of the section's maximum height
					// to form the brace's second edge.
					MathTool.LineOffset(ref dLeftTopMove2, ref dLeftBottomMove2, 
						ref dRightTopMove2, ref dRightBottomMove2,-barSec.GetMaxHeight());

					int numOfResult;
					double[] X1 = new double[5];
					double[] Y1 = new double[5];

					// The bay is closed into a five-point polygon: left bottom, right bottom,
					// right top, left top, and back to the start.
					X1[0] = var_LxPos; 	 Y1[0] = var_LyPos;
					X1[1] = xText; Y1[1] = yText;
					X1[2] = var_RNode_X; Y1[2] = var_RNode_Y;
					X1[3] = var_LNode_x; Y1[3] = var_LNode_y;
					X1[4] = X1[0]; Y1[4] = Y1[0];

					double[]outIntX; double[]outIntY;
					// Each brace edge is replaced by its intersections with the bay outline only
					// when LineAndPoly returns exactly two points; otherwise the edge keeps its
					// uncut end points.
					numOfResult  = MathTool.LineAndPoly(5, X1, Y1, 
						dLeftTopMove,								dLeftBottomMove,
						dRightTopMove,							dRightBottomMove,
						out outIntX, out outIntY);

					if(numOfResult == 2 )
					{	//ADJUST TOP
						dLeftTopMove				= outIntX[0];	dLeftBottomMove			= outIntY[0];
						dRightTopMove				= outIntX[1];	dRightBottomMove		= outIntY[1];
					}

					 numOfResult  = MathTool.LineAndPoly(5, X1, Y1, 
						dLeftTopMove2, dLeftBottomMove2,
						dRightTopMove2, dRightBottomMove2,
						out outIntX, out outIntY);
					if(numOfResult == 2 )
					{	//ADJUST BOTTOM
						dLeftTopMove2				= outIntX[0];	dLeftBottomMove2		= outIntY[0];
						dRightTopMove2			= outIntX[1];	dRightBottomMove2		= outIntY[1];
					}


					laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Brace];
					DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable , laLnStyle.LineColor, laLnStyle.LineWeight);

					DrawArea.BeginGroup(bId);
					DrawArea.DrawLine(TranslateCoordinateX(dLeftTopMove), TranslateCoordinateY(dLeftBottomMove), 
						TranslateCoordinateX(dRightTopMove), TranslateCoordinateY(dRightBottomMove));
					DrawArea.DrawLine(TranslateCoordinateX(dLeftTopMove2),TranslateCoordinateY(dLeftBottomMove2), 
						TranslateCoordinateX(dRightTopMove2), TranslateCoordinateY(dRightBottomMove2));
					DrawArea.EndGroup();

					laTxStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BraceText];
					// Brace names are shown only when BraceNameVisable is set. LEFT_TOP labels
					// along the first edge with alignment code 21, and LEFT_BOTTOM labels along
					// the offset edge with code 24. The push distance is read from PlanStyle,
					// while the location and LocPercent come from SectionStyle.
					if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.BraceNameVisable)
					{
						string str = brace.Name;
						if(str.Length>0)
						{
							angle = 0; textX = 0; textY = 0;

							int nLocIndex = 21;
							if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.NameLocation == DBMS.AppDB.DataClass.Parameters.Enums.VtEntityNameLocation.LEFT_TOP)
							{
								indentL  = MathTool.Dist2P(dLeftTopMove, dLeftBottomMove, 
									dRightTopMove, dRightBottomMove) 
									* DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.LocPercent / 100.0;
								angle = MathTool.Degree(dLeftTopMove, dLeftBottomMove, dRightTopMove, dRightBottomMove);

								MathTool.MovePointByLine(dLeftTopMove, dLeftBottomMove,
											dLeftTopMove, dLeftBottomMove, dRightTopMove, dRightBottomMove, 
											indentL, out indentX, out indentY);
								MathTool.MovePointByVLine(TranslateCoordinateX(indentX), TranslateCoordinateY(indentY),
											dLeftTopMove, dLeftBottomMove, dRightTopMove, dRightBottomMove, 
											TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.PlanStyle.BraceNameLocation.Distance),
											out textX, out textY);

								nLocIndex = 21;
							}
							else if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.NameLocation == DBMS.AppDB.DataClass.Parameters.Enums.VtEntityNameLocation.LEFT_BOTTOM)
							{
								indentL  = MathTool.Dist2P(dLeftTopMove2,  dLeftBottomMove2, 
										dRightTopMove2, dRightBottomMove2) 
										* DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.BraceNameLocation.LocPercent / 100.0;
                
								angle = MathTool.Degree(dLeftTopMove2, dLeftBottomMove2, 
										dRightTopMove2, dRightBottomMove2);

								MathTool.MovePointByLine(dLeftTopMove2, dLeftBottomMove2,
											dLeftTopMove2, dLeftBottomMove2, dRightTopMove2, dRightBottomMove2, 
											indentL, out indentX, out indentY);
								MathTool.MovePointByVLine(TranslateCoordinateX(indentX), TranslateCoordinateY(indentY),
											dLeftTopMove2, dLeftBottomMove2, dRightTopMove2, dRightBottomMove2,
											TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.PlanStyle.BraceNameLocation.Distance),
											out textX, out textY);
								nLocIndex = 24;
							}

							DrawArea.AddLayer(laTxStyle.Name, laTxStyle.Color);
							DrawArea.DrawText(str, textX, textY,
								txStyle.Name, angle, nLocIndex, 
								txStyle.Ratio);
						}
					}
				}
				//extra lines
				if(DBMS.AppDB.DataClass.ParaManager.Instance.SectionStyle.DirectionEtc.OpeningXLineVisable)
				{
					// Opening crosses: for each column node, the next column node along the axis
					// is found, skipping nodes without columns. If no wall or brace on this floor
					// spans exactly that pair, a temporary wall object records the bay in wallList
					// for drawing.
					bool isExistWall = false;
					bool isExistBrace = false;

					int iColumnId2;

					for(iNodeIndex = 0;iNodeIndex<axis.NodeIDs.Count-1;iNodeIndex++)
					{     //wall analysis
						isExistWall = false;
						iNodeId = axis.NodeIDs[iNodeIndex];
						if(floor.ExistNodeColumn(iNodeId))
						{
							int iNodeId2 = axis.NodeIDs[iNodeIndex+1];
							// This for statement also advances the outer iNodeIndex, so the next
							// outer step resumes after the column found. The search stops at the
							// last node, and if that node has no column the whole scan ends.
							for(; !floor.ExistNodeColumn(iNodeId2) && iNodeIndex < axis.NodeIDs.Count-2; iNodeIndex++, iNodeId2 = axis.NodeIDs[iNodeIndex+1]);

							if(!floor.ExistNodeColumn(iNodeId2)) break;

							foreach(int key in wallMap.Keys)
							{
								wall = wallMap[key];
								if(iNodeId == wall.NodeIDL && iNodeId2 == wall.NodeIDR)
									isExistWall  = true ;
							}

							foreach(int key in braceMap.Keys)
							{
								brace = braceMap[key];
								if(iNodeId == brace.NodeIDL && iNodeId2 == brace.NodeIDR)
									isExistBrace  = true ;
							}
							if(!isExistWall && !isExistBrace)
							{
								wall = new class_wall(iNodeId, iNodeId2, 0, iCurrentAxisID);
								wallList.Add(wall);	
							}
						}
					}

					//set up line
					//building ordinary case
					foreach(class_wall lineXItem in wallList)
					{
						// Each recorded bay's sides are found the same way as for walls. Two
						// diagonals are drawn across it on the WallOpening layer: left bottom to
						// right top, and right bottom to left top.
						if(floor.GetNodeColumn(lineXItem.NodeIDL, out iColumnId))
						{
							(LineCoords2DEntity.INST).LineCoords(iColumnId, 
								out var_left_b_x, out var_left_b_y, 
								out var_left_u_x, out var_left_u_y,
								out var_right_b_x, out var_right_b_y,
								out var_right_u_x, out var_right_u_y, 
								out isOffL, out isOffR);
							var_LxPos = var_right_b_x; 
							var_LyPos = var_right_b_y;
							var_LNode_x = var_right_u_x; 
							var_LNode_y = var_right_u_y;
						}
						else
						{
							DBMS.AppDB.DataClass.DBManager.Instance.GetNode(lineXItem.NodeIDL, ref node);

							temp = MathTool.Dist2P(node.X, node.Y, dist0X, dist0Y);
							var_LxPos = temp;
							var_LyPos = floor.Elevation * 1000;
							var_LNode_x = temp;
							var_LNode_y = var_LyPos + floor.Height * 1000;
						}
						if(floor.GetNodeColumn(lineXItem.NodeIDR, out iColumnId2))
						{
							(LineCoords2DEntity.INST).LineCoords(iColumnId2, 
								out var_left_b_x, out var_left_b_y, 
								out var_left_u_x, out var_left_u_y,
								out var_right_b_x, out var_right_b_y,
								out var_right_u_x, out var_right_u_y, 
								out isOffL ,out isOffR);
							xText = var_left_b_x; 
							yText = var_left_b_y;
							var_RNode_X = var_left_u_x;
							var_RNode_Y = var_left_u_y;
						}
						else
						{
							DBMS.AppDB.DataClass.DBManager.Instance.GetNode(lineXItem.NodeIDR, ref node);

							temp = MathTool.Dist2P(node.X, node.Y, dist0X , dist0Y);
							xText = temp;
							yText = floor.Elevation * 1000;
							var_RNode_X = temp;
							var_RNode_Y = yText + floor.Height *1000;
						}

						laLnStyle = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.WallOpening];
						DrawArea.AddLayer(laLnStyle.Name, laLnStyle.LineType_Visable , laLnStyle.LineColor, laLnStyle.LineWeight);

						DrawArea.DrawLine(TranslateCoordinateX(var_LxPos), TranslateCoordinateY(var_LyPos), 
							TranslateCoordinateX(var_RNode_X), TranslateCoordinateY(var_RNode_Y));
						DrawArea.DrawLine( TranslateCoordinateX(xText), TranslateCoordinateY(yText),
							TranslateCoordinateX(var_LNode_x), TranslateCoordinateY(var_LNode_y));
					}

				}
			}
		}

		/// <summary>
		/// Draws an axis balloon below or above a column-line end. It skips LengthB + LengthC +
		/// DistanceD plus AxisSymbleDim.Distance, draws a leader of AxisSymbleDim.Length, then a
		/// circle of diameter Diameter with the axis name at its centre; these are the same sizes
		/// CalculateBounds adds to the bottom margin. With B 2, C 3, D 1, Distance 2, Length 5,
		/// Diameter 8 and y1 0 at the bottom, the leader runs from -8 to -13 and the centre sits at
		/// -17 with radius 4.
		/// </summary>
		private void DrawBallonMark(VCadDrawTool DrawArea, bool isBottomPosition,
			DBMS.AppDB.DataClass.Settings.LineLayerStyle lnLaStyle, DBMS.AppDB.DataClass.Settings.TextLayerStyle txLaStyle ,DBMS.AppDB.DataClass.Settings.TextStyle txStyle,
			double x1, double y1, string axisName)
		{
			double posSignFloat = isBottomPosition ? -1 : 1;	//up =1. down = -1. 
			double y2, y3;

			DrawArea.SetActiveLayer(lnLaStyle.Name);

			y2 =  y1 + posSignFloat * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB
				+ DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC
				+ DBMS.AppDB.DataClass.ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD);

			y2 +=  posSignFloat * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Distance);

			y3 = y2 + posSignFloat * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Length);
			DrawArea.DrawLine(x1, y2, x1, y3);
			y2 = y3 +  posSignFloat * TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Diameter/2);
			DrawArea.DrawCircle(x1, y2, 
				TranslateSize(DBMS.AppDB.DataClass.ParaManager.Instance.AxisSymbleDim.Diameter/2));

			DrawArea.SetActiveLayer(txLaStyle.Name);
			DrawArea.DrawText(axisName, x1, y2, txStyle.Name , 0 , 23 , txStyle.Ratio);
		}

		/// <summary>
		/// Centres the title under the generated group's extents and draws a box around it; an
		/// empty title draws nothing. The group is selected by myGroupName, which only
		/// GenSectionDawing sets, so the title depends on that method having drawn the members
		/// first.
		/// </summary>
		public virtual void DrawTitle(VCadDrawTool DrawArea, string strTitle)
		{
			if(strTitle.Length < 1) return ;

			DBMS.AppDB.DataClass.Settings.TextStyle txStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Section[(int)DBMS.AppDB.DataClass.Settings.TextStyleEnum.DrawingName];
			DBMS.AppDB.DataClass.Settings.TextLayerStyle laTxStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.DrawingTitle];

			double dHeight = TranslateSize(txStyle.Height)*DBMS.AppDB.DataClass.ParaManager.Instance.UnitLengthFactor;
			DrawArea.AddTextStyle(txStyle.Name, txStyle.Font ,dHeight,
				txStyle.Underline , txStyle.Bold , txStyle.Italic);		
			DrawArea.AddLayer(laTxStyle.Name , laTxStyle.Color);

			// extends[0] and extends[2] are used as the left and right X, and extends[1] as the
			// bottom Y. The title goes 30 style units, divided by myScale_Form, below that bottom.
			double[] extends = (double[])DrawArea.MakeSelection(myGroupName).GetBoundExtends() ; 

			double indDis = TranslateSizeForCalulateBounds(30);

			double x1= (extends[0]+extends[2])/2;
			double yText = extends[1] - indDis;

			double angle = 0.0;
			int nLoctype = 21;

			VDrawI5.vdText txt = DrawArea.DrawText(strTitle, x1, yText, txStyle.Name , angle , nLoctype , txStyle.Ratio);

			double[] txtBox = (double[])txt.GetTextBox();
			double txtBoxWidth = DrawArea.GetTextWidth(txt); 
			double txtHeight = DrawArea.GetTextHeight(txStyle.Name);

			// The box extends 1.5 text heights beyond the text on each side and is two heights
			// tall. Its lower edge sits GetConvertedLength(570) plus half a height below the text
			// box. For text 100 wide and 10 high, the box is 130 by 20.
			double rectLowerLeftX = txtBox[0] - (txtHeight * 1.5) ;
			double rectLowerLeftY = 
				txtBox[1] - DBMS.AppDB.DataClass.ParaManager.Instance.GetConvertedLength(5.7 * 100)
				 - (txtHeight * 0.5);
			double rectWidth = txtBoxWidth + (txtHeight * 3.0) ;
			double rectHeight = txtHeight * 2.0;

			DrawArea.DrawRect(rectLowerLeftX, rectLowerLeftY, rectWidth, rectHeight);
		}

		/// <summary>
		/// Maps a member kind to its line and text layer styles. SCG and SG kinds map to
		/// SteelGirder; GX, GY, CGX, CGY, RGX, RGY, RCGX and RCGY to Girder; FG and CFG kinds to
		/// Footing; C and RC to Column; WX, WY, EWX and EWY to Wall; BR to Brace. Any other kind
		/// returns false with both styles null, and DrawColAndBem then skips it.
		/// </summary>
		private bool GetLayerStyleByKind(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum Kind, 
			out DBMS.AppDB.DataClass.Settings.LineLayerStyle lineLayerStyle, out DBMS.AppDB.DataClass.Settings.TextLayerStyle textLayerStyle)
		{
			bool isExactColoringForMembKind = false;

			lineLayerStyle = null;
			textLayerStyle = null;
			switch (Kind)
			{
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCGX :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SCGY :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SGX :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.SGY:
					lineLayerStyle =DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.SteelGirder];
					textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.SteelGirderText];
					isExactColoringForMembKind = true;
					break;

				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GX :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.GY :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CGY:
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CGX:
					lineLayerStyle =DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Girder];
					textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.GirderText];
					isExactColoringForMembKind = true;
					break;

				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FGX:
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.FGY:
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFGX:
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.CFGY:
					lineLayerStyle =DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Footing];
					textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.FootingText];
					isExactColoringForMembKind = true;
					break;

				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RGX:
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RGY:
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCGX :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RCGY : 
					lineLayerStyle =DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Girder];
					textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.GirderText];
					isExactColoringForMembKind = true;
					break;

				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.C :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.RC :
					lineLayerStyle =DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Column];
					textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.ColumnText];
					isExactColoringForMembKind = true;
					break;

				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.WX :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.WY :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.EWX :
				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.EWY :
					lineLayerStyle =DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Wall];
					textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.WallText];
					isExactColoringForMembKind = true;
					break;

				case DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum.BR :
					lineLayerStyle =DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.Brace];
					textLayerStyle = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Section[(int)DBMS.AppDB.DataClass.Settings.SectionLayerEnum.BraceText];
					isExactColoringForMembKind = true;
					break;
			}
			return isExactColoringForMembKind;
		}

		/// <summary>
		/// Shared instance handed out by INST; every caller shares its axis, insertion point and
		/// scale state.
		/// </summary>
		private static SectionDraw instance = null ;

		/// <summary>
		/// Axis whose section is drawn. Each draw method looks it up again and returns early when
		/// it is missing or has fewer than two nodes.
		/// </summary>
		private int iCurrentAxisID = 0 ;	
	
		/// <summary>
		/// Corners of the model box in raw units, set by CalculateBounds. Of these, only the values
		/// copied into myX0 and myY0 feed the coordinate mapping.
		/// </summary>
		private double myX_UL = 0;	//for calculating bounds
		private double myY_UL = 0;
		private double myX_BR = 0;
		private double myY_BR = 0;
		/// <summary>
		/// Origin subtracted by TranslateCoordinateX/Y: 0 for X, and the lowest floor elevation
		/// times 1000 for Y.
		/// </summary>
		private double myX0 = 0;
		private double myY0 = 0;

		/// <summary>
		/// Left and bottom margins in drawing units, added after scaling to leave room for
		/// elevation markers, balloons and dimensions.
		/// </summary>
		private double x_Dist =  0;
		private double y_Dist  =  0 ;

		/// <summary>
		/// Insertion point that the box's lower-left corner maps to, before the margins are added.
		/// </summary>
		private double myX_Insert = 0 ;
		private double myY_Insert = 0 ;

		/// <summary>
		/// True in GenSectionDawing and false in DrawSection. It switches how TranslateSize
		/// converts sizes and which member names are shown.
		/// </summary>
		private bool myForDrawing = false  ;

		/// <summary>
		/// Coordinates scale by myScale_Detail / myScale_Form. Both values are set by the
		/// constructor and refreshed by each render entry point.
		/// </summary>
		private double myScale_Detail = 0 ;
		private double myScale_Form = 0 ;

		/// <summary>
		/// XProp group name of the last generated drawing, which DrawTitle uses to select what was
		/// drawn.
		/// </summary>
		private string myGroupName = null;
	

		/// <summary>
		/// Lowest and highest floor elevations found by CalculateBounds, kept as stored on the
		/// floors and multiplied by 1000 wherever they are used.
		/// </summary>
		private double dBFLelevation =0;
		private double dRFLelevation = 0;

	}
}
