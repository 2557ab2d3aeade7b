/*
 * Draws rebar hoops and cross-ties as polylines through a VCadDrawTool, with optional dimension
 * labels, and picks a column section drawer from the section's type and shape. Each hoop or tie is
 * built by adding vertices relative to the polyline's current end point, so the order of the calls
 * fixes the shape. The labelled variants build the same geometry, keep selected points for placing
 * text, and read precision, hook lengths and text layer styles from ParaManager.Instance. Two
 * fields are shared: DrawColSection and DrawColSectionForModify set _isModifyMode, which
 * DrawRectHoopWidthSize reads for its label colour, and the dispatchers store _betaAngle for the
 * shape drawers.
 */
#region Using Directives
using System;
using System.IO.Compression;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Render;


using mNode = System.UInt32;
using mElement = System.UInt32;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdFigures;
using System.Windows.Forms;
using MiviTro.Professional.Constants;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;

using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Section;
#endregion Using Directives

using NORBEVIA.Code;
using NORBEVIA.Resource;


namespace NORBEVIA.Display
{
	public partial class DrawConcSection
	{
		#region Rect Section -- DrawRectHoop

		/// <summary>
		/// Traces a rectangular hoop with corners of radius rad inside the box whose lower-left
		/// corner is (x0, y0), then draws the last polyline built. nType picks the form: 0 is a
		/// closed loop, 1 and 2 are loops closed by hook tails at the top-left or top-right corner,
		/// and 3 is an open loop with hooks at both top corners plus a separate top piece. Any
		/// other nType adds no vertices.
		/// </summary>
		public void DrawRectHoop(DrawLib.VCadDrawTool DA, double x0, double y0,
			double dWidth, double dHeight, double rad, int nType)
		{
			// Every vertex after the first is placed relative to polyline.EndPoint, so moving,
			// adding or removing one call shifts every vertex after it.
			MathLib.Polyline2D polyline = new MathLib.Polyline2D();
			// Unit diagonal used for the hook tails is +Y turned 45 degrees by RotateR. Its
			// perpendiculars, RotateR90 and RotateL90, give the two tail directions, and each tail
			// is rad * 2 long.
			MathLib.Vector2D vector = MathLib.Vector2D.PosYAxis.RotateR(MathLib.M.RAD(45));
			if (nType == 0)
			{
				// Example for x0 = y0 = 0, dWidth = 400, dHeight = 600, rad = 20: the vertices run
				// (20,600), (0,580), (0,20), (20,0), (380,0), (400,20), (400,580), (380,600) and
				// back to (20,600), so the loop closes on its start. Each straight side is dWidth
				// or dHeight minus rad * 2 because every corner takes rad from both sides next to
				// it.
				polyline.AddVertex(new MathLib.Point2D(x0 + rad, y0 + dHeight));
				// The three-argument calls pass rad and true for the corner steps, each of which
				// moves rad along both axes; the plain calls add the straight sides.
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
			}
			else if (nType == 1)
			{
				// Centre of the top-left corner arc. The first two vertices form a hook tail set
				// off from it along the diagonal; the loop then runs down the left side and
				// around, and ends with a second tail at the same corner.
				var point2D = new MathLib.Point2D(x0 + rad, y0 + dHeight - rad);
				polyline.AddVertex(point2D + vector * rad + vector.RotateR90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector.RotateL90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetY(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint + vector.RotateR90 * (rad * 2));
			}
			else if (nType == 2)
			{
				// Mirror image of nType 1: the hook sits at the top-right corner and the loop
				// first runs left along the top side.
				var point2D = new MathLib.Point2D(x0 + dWidth - rad, y0 + dHeight - rad);
				polyline.AddVertex(point2D + vector.RotateR90 * rad - vector * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetY(rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint - vector * (rad * 2));
			}
			else if (nType == 3)
			{
				// Starts like nType 1, but this first polyline ends with a hook at the top-right
				// corner instead of running along the top side.
				var point2D = new MathLib.Point2D(x0 + rad, y0 + dHeight - rad);
				polyline.AddVertex(point2D + vector * rad + vector.RotateR90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector.RotateL90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint - vector * (rad * 2));
				// The open loop is drawn here because the polyline is then cleared and reused for
				// the top piece. The shared DrawPolyLine at the end of the method therefore draws
				// only that top piece.
				DA.DrawPolyLine(polyline, 0, 0);

				// The top piece starts from the end of the first piece's top-right hook tail, so
				// the first piece must be built before it.
				point2D = polyline.EndPoint;
				polyline.RemoveAll();
				polyline.AddVertex(point2D + vector.RotateR90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetY(rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetY(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint + vector.RotateR90 * (rad * 2));
			}
			// Draws the only polyline for types 0 to 2, and the second piece for type 3.
			DA.DrawPolyLine(polyline, 0, 0);
		}

		/// <summary>
		/// Same hoop forms as DrawRectHoop. Only nType 1 writes labels: width below the bottom
		/// side, height beside the right side, bar size above the top side, and the A180 hook
		/// length at the hook tip. Every form's outline is drawn, and nType 3 as two pieces.
		/// </summary>
		public void DrawRectHoopWidthSize(DrawLib.VCadDrawTool DA, double x0, double y0,
			double dWidth, double dHeight, double rad, int nType, double width, double height, string rebarDia, string textStyle)
		{
			MathLib.Polyline2D polyline = new MathLib.Polyline2D();
			MathLib.Vector2D vector = MathLib.Vector2D.PosYAxis.RotateR(MathLib.M.RAD(45));
			if (nType == 0)
			{
				polyline.AddVertex(new MathLib.Point2D(x0 + rad, y0 + dHeight));
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
			}
			else if (nType == 1)
			{
				var start = new MathLib.Point2D(x0 + rad, y0 + dHeight - rad);
				polyline.AddVertex(start + vector * rad + vector.RotateR90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector.RotateL90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				// The captured points are the ends of straight sides. With x0 = y0 = 0, dWidth =
				// 400, dHeight = 600 and rad = 20, dibEnd is (20,0) and dibBottomEnd is (380,0).
				var dibEnd = polyline.EndPoint;
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				var dibBottomEnd = polyline.EndPoint;
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				// In the same example, bottomTopStart is (400,20) and bottomTopEnd is (400,580),
				// the two ends of the right side.
				var bottomTopStart = polyline.EndPoint;
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				var bottomTopEnd = polyline.EndPoint;
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, rad), rad, true);
				// dibTopStart (380,600) and dibTopEnd (20,600) bound the top side, which is traced
				// from right to left.
				var dibTopStart = polyline.EndPoint;
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
				var dibTopEnd = polyline.EndPoint;
				polyline.AddVertex(polyline.EndPoint.OffsetY(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint + vector.RotateR90 * (rad * 2));

				// End of the closing hook tail, where the hook length label is anchored.
				var dibVerticalEnd = polyline.EndPoint;

				// Midpoints of the captured sides. In the example, widthPos is (200,0), heightPos
				// is (400,300) and rebarDiaPos is (200,600).
				var widthPos = new MathLib.Point2D((dibEnd.x + dibBottomEnd.x) / 2, (dibEnd.y + dibBottomEnd.y) / 2);
				var heightPos = new MathLib.Point2D((bottomTopStart.x + bottomTopEnd.x) / 2, (bottomTopStart.y + bottomTopEnd.y) / 2);
				var rebarDiaPos = new MathLib.Point2D((dibTopEnd.x + dibTopStart.x) / 2, (dibTopEnd.y + dibTopStart.y) / 2);

				// The outline is drawn here rather than at the end of the method. The check at the
				// end skips nType 1 so this outline is not drawn twice.
				DA.DrawPolyLine(polyline, 0, 0);
				// The active layer is read before the labels are written and set back at the end
				// of this branch, so the caller's later drawing goes to its own layer again.
				var curLayer = DA.GetActiveLayer();
				var setting = ParaManager.Instance.TextLayerStyle_List[(int)BoundaryType.StirrupsDimension];
				// In modify mode, which DrawColSectionForModify sets, the label layer gets colour
				// 7 instead of the style's own colour.
				var color = _isModifyMode ? (short)7 : setting.Color;
				DA.AddLayer(setting.Name, color);
				// Distance of each label from its side: 100 passed through GetConvertedLength, the
				// same conversion applied to the labelled values.
				var offset = ParaManager.Instance.GetConvertedLength(100);

				// The labels show the width and height arguments, not dWidth and dHeight, so the
				// printed values can differ from the drawn geometry. Each value is converted and
				// then formatted by Round. The height text is rotated 90 and placed to the right
				// of the right side.
				DA.DrawText(Round(ParaManager.Instance.GetConvertedLength(width)), widthPos.x, widthPos.y - offset, textStyle, 24);
				DA.DrawText(Round(ParaManager.Instance.GetConvertedLength(height)), heightPos.x + offset, heightPos.y, textStyle, 90, 24, 1);
				// The bar label is a localized format string filled with the current rebar name
				// for rebarDia.
				var rebarType = string.Format(TC._K("STIRRUP_{0}"), ParaManager.Instance.GetCurrentRebar(rebarDia));
				DA.DrawText(rebarType, rebarDiaPos.x, rebarDiaPos.y + offset, textStyle, 21);
				// rebarDia must be a key of Rebars. Its Dia, cast to uint, indexes the stirrup
				// hook table to get the A180 length.
				uint stirrupDia = (uint)ParaManager.Instance.Rebars[rebarDia].Dia;
				var value = Round(ParaManager.Instance.GetConvertedLength(
					ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.Stirrup[stirrupDia].A180));

				DA.DrawText(value, dibVerticalEnd.x, dibVerticalEnd.y, textStyle, 315, 13, 1);
				DA.SetActiveLayer(curLayer);
			}
			else if (nType == 2)
			{
				var start = new MathLib.Point2D(x0 + dWidth - rad, y0 + dHeight - rad);
				polyline.AddVertex(start + vector.RotateR90 * rad - vector * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetY(rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(-rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint - vector * (rad * 2));
			}
			else if (nType == 3)
			{
				var point2D = new MathLib.Point2D(x0 + rad, y0 + dHeight - rad);
				polyline.AddVertex(point2D + vector * rad + vector.RotateR90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector.RotateL90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(-dHeight + rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, -rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(dWidth - rad * 2));
				polyline.AddVertex(polyline.EndPoint.Offset(rad, rad), rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetY(dHeight - rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetX(-rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint - vector * (rad * 2));
				DA.DrawPolyLine(polyline, 0, 0);

				point2D = polyline.EndPoint;
				polyline.RemoveAll();
				polyline.AddVertex(point2D + vector.RotateR90 * (rad * 2));
				polyline.AddVertex(polyline.EndPoint + vector * (rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetY(rad) + vector.RotateL90 * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint.OffsetX(-dWidth + rad * 2));
				polyline.AddVertex(polyline.EndPoint.OffsetY(-rad) - vector * rad, rad, true);
				polyline.AddVertex(polyline.EndPoint + vector.RotateR90 * (rad * 2));
			}
			// nType 1 has already drawn its outline. Every other form, including the top piece of
			// nType 3, is drawn here.
			if (nType != 1)
				DA.DrawPolyLine(polyline, 0, 0);
		}

		/// <summary>
		/// Formats with "F" plus the drawing precision as the digit count; with precision 2,
		/// 123.456 becomes "123.46".
		/// </summary>
		private string Round(double length)
		{
			return length.ToString("F" + ParaManager.Instance.PreferenceDrawing.Precision.ToString());
		}
		#endregion

		/// <summary>
		/// Draws a straight tie along dir from (x0, y0) with a hook at each end when bDrawHook is
		/// set. Otherwise it draws a plain line of length leng and ignores extLeng and rad.
		/// </summary>
		public void DrawTieRebar(DrawLib.VCadDrawTool DA, double x0, double y0,
			double leng, double extLeng, double rad, MathLib.Vector2D dir, bool bDrawHook = true)
		{
			//----------------------------------
			// tie rebar 1
			//----------------------------------
			MathLib.Polyline2D polyline = new MathLib.Polyline2D();
			if (bDrawHook)
			{
				// The first vertex is a hook tip found by working back from the straight part:
				// after the tail and the corner step, the third vertex lands exactly on (x0, y0) +
				// dir * (rad - extLeng).
				polyline.AddVertex(
					new MathLib.Point2D(x0, y0) -
					dir.RotateR(MathLib.M.RAD(135)) * rad * 2 - dir.RotateR90 * rad -
					dir.RotateR(MathLib.M.RAD(45)) * rad +
					dir * (rad - extLeng));

				polyline.AddVertex(polyline.EndPoint + dir.RotateR(MathLib.M.RAD(135)) * rad * 2); // add 2 clips toward norm vector

				polyline.AddVertex((polyline.EndPoint + dir.RotateR90 * rad +
					dir.RotateR(MathLib.M.RAD(45)) * rad), rad, true); // add R Angle

				// The straight part is leng - (rad - extLeng) * 2 long. For leng = 500, rad = 20
				// and extLeng = 30, it runs from (x0, y0) - dir * 10 to (x0, y0) + dir * 510, a
				// length of 520. An extLeng larger than rad therefore pushes the bar past both
				// ends of leng.
				polyline.AddVertex(polyline.EndPoint + dir * (leng - (rad - extLeng) * 2)); // add shear rebar leng

				// Subtracting dir.RotateR90 at the start and adding dir.RotateL90 here both move
				// toward dir.RotateL90, so both hooks turn to the same side of the bar.
				polyline.AddVertex((polyline.EndPoint + dir.RotateL90 * rad +
					dir.RotateL(MathLib.M.RAD(45)) * rad), rad, true); // add R Angle

				polyline.AddVertex(polyline.EndPoint + dir.RotateL(MathLib.M.RAD(135)) * rad * 2); // add 2 clips toward norm vector
			}
			else
			{
				polyline.AddVertex(new MathLib.Point2D(x0, y0));
				polyline.AddVertex(polyline.EndPoint + dir * leng);
			}

			DA.DrawPolyLine(polyline, 0, 0);
		}

		/// <summary>
		/// Builds the same geometry as DrawTieRebar. When bDrawHook is set it also writes three
		/// labels on the tie-rebar dimension text layer: the A90 length at the start hook tip, the
		/// A180 length at the end hook tip, and length at the middle of the bar.
		/// </summary>
		public void DrawTieRebarWithSize(DrawLib.VCadDrawTool DA, double x0, double y0,
			double leng, double extLeng, double rad, MathLib.Vector2D dir, bool bDrawHook, double length, string rebarDia, string textStyle, bool verticalTie)
		{
			//----------------------------------
			// tie rebar 1
			//----------------------------------

			MathLib.Polyline2D polyline = new MathLib.Polyline2D();
			if (bDrawHook)
			{
				polyline.AddVertex(
					new MathLib.Point2D(x0, y0) -
					dir.RotateR(MathLib.M.RAD(135)) * rad * 2 - dir.RotateR90 * rad -
					dir.RotateR(MathLib.M.RAD(45)) * rad +
					dir * (rad - extLeng));
				// start, startPos, top and end capture the first hook tip, the two ends of the
				// straight part and the last hook tip, for placing the labels.
				var start = polyline.EndPoint;

				polyline.AddVertex(polyline.EndPoint + dir.RotateR(MathLib.M.RAD(135)) * rad * 2); // add 2 clips toward norm vector

				polyline.AddVertex((polyline.EndPoint + dir.RotateR90 * rad +
					dir.RotateR(MathLib.M.RAD(45)) * rad), rad, true); // add R Angle

				var startPos = polyline.EndPoint;

				polyline.AddVertex(polyline.EndPoint + dir * (leng - (rad - extLeng) * 2)); // add shear rebar leng

				var top = polyline.EndPoint;

				polyline.AddVertex((polyline.EndPoint + dir.RotateL90 * rad +
					dir.RotateL(MathLib.M.RAD(45)) * rad), rad, true); // add R Angle

				polyline.AddVertex(polyline.EndPoint + dir.RotateL(MathLib.M.RAD(135)) * rad * 2); // add 2 clips toward norm vector

				var end = polyline.EndPoint;

				DA.DrawPolyLine(polyline, 0, 0);
				var curLayer = DA.GetActiveLayer();
				// Unlike the hoop labels, this switches to the style's layer by name and applies
				// no modify-mode colour.
				var setting = ParaManager.Instance.TextLayerStyle_List[(int)BoundaryType.TieRebarDimension];
				DA.SetActiveLayer(setting.Name);

				var precision = "F" + ParaManager.Instance.PreferenceDrawing.Precision.ToString();

				// rebarDia must be a key of Rebars. The cast Dia indexes the stirrup hook table
				// for both hook lengths.
				uint tieDia = (uint)ParaManager.Instance.Rebars[rebarDia].Dia;

				var startText = ParaManager.Instance.GetConvertedLength(ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.Stirrup[tieDia].A90).ToString(precision);
				var endText = ParaManager.Instance.GetConvertedLength(ParaManager.Instance.PreferenceDevelopSplice.StandardHooksMap.CurrentData.Stirrup[tieDia].A180).ToString(precision);
				// Midpoint of the straight part, where the length label is placed.
				MathLib.Point2D crossPosition = new MathLib.Point2D((startPos.x + top.x) / 2, (startPos.y + top.y) / 2);

				// verticalTie changes only the text angles and anchoring. Vertical ties get the
				// length text rotated 90 on the bar; other ties get it unrotated and placed below
				// the bar by a converted 100.
				if (verticalTie)
				{
					DA.DrawText(startText, start.x, start.y, textStyle, 315, 31, 1);
					DA.DrawText(endText, end.x, end.y, textStyle, 45, 34, 1);
					DA.DrawText(Math.Round(ParaManager.Instance.GetConvertedLength(length)).ToString(precision), crossPosition.x, crossPosition.y, textStyle, 90, 21, 1);
				}
				else
				{
					DA.DrawText(startText, start.x, start.y, textStyle, 45, 31, 1);
					DA.DrawText(endText, end.x, end.y, textStyle, 315, 11, 1);
					DA.DrawText(Math.Round(ParaManager.Instance.GetConvertedLength(length)).ToString(precision), crossPosition.x, crossPosition.y - ParaManager.Instance.GetConvertedLength(100), textStyle, 24);
				}
				DA.SetActiveLayer(curLayer);
			}
			else
			{
				// Without hooks only the line is drawn, and no labels are written.
				polyline.AddVertex(new MathLib.Point2D(x0, y0));
				polyline.AddVertex(polyline.EndPoint + dir * leng);
				DA.DrawPolyLine(polyline, 0, 0);
			}
		}

		/// <summary>
		/// Both public entry points set _isModifyMode before delegating. The flag stays set after
		/// the call returns, so the label colour in DrawRectHoopWidthSize follows whichever entry
		/// point ran last.
		/// </summary>
		public bool DrawColSectionForModify(ColSectPart part, DrawLib.VCadDrawTool DA,
			BarSection barSec, ColSecRebar colBar, double betaAngle, double xCenter, double yTop, double dSecScale)
		{
			_isModifyMode = true;
			return DrawColSectionBase(part, DA, barSec, colBar, betaAngle, xCenter, yTop, dSecScale);
		}

		public bool DrawColSection(ColSectPart part, DrawLib.VCadDrawTool DA,
			BarSection barSec, ColSecRebar colBar, double betaAngle, double xCenter, double yTop, double dSecScale)
		{
			_isModifyMode = false;
			return DrawColSectionBase(part, DA, barSec, colBar, betaAngle, xCenter, yTop, dSecScale);
		}

		/// <summary>
		/// Stores betaAngle in _betaAngle for the shape drawers, then picks a drawer from SType and
		/// Shape and returns its result. An SType or Shape that matches no case draws nothing and
		/// returns true.
		/// </summary>
		protected bool DrawColSectionBase(ColSectPart part, DrawLib.VCadDrawTool DA,
			BarSection barSec, ColSecRebar colBar, double betaAngle, double xCenter, double yTop, double dSecScale)
		{
			bool bOK = true;
			_betaAngle = betaAngle;
			bool mirror;
			// SType 0 and 1 share one table. Only SB, P and SR receive part and colBar; the other
			// shapes get the section alone. Any other SType, such as 3, has no case.
			switch (barSec.SType)
			{
				case 0:					// Main Section
				case 1:
					switch (barSec.Shape)
					{
						case "L": bOK = DrawSection_L(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "C": bOK = DrawSection_C(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "H": bOK = DrawSection_H(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "B": bOK = DrawSection_B(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "T": bOK = DrawSection_T(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "UDT": bOK = DrawSection_UDT(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "SB": bOK = DrawColSectionRect(part, DA, barSec, colBar, xCenter, yTop, dSecScale); break;
						case "P": bOK = DrawColSectionPipe(part, DA, barSec, colBar, xCenter, yTop, dSecScale); break;
						case "SR": bOK = DrawColSectionRound(part, DA, barSec, colBar, xCenter, yTop, dSecScale); break;
						case "2C": bOK = DrawSection_2C(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "2L": bOK = DrawSection_2L(DA, barSec, xCenter, yTop, dSecScale, true); break;
					}
					break;
				case 2:					// PSC Section
					// PSC drawers are mirrored only for the EndI part.
					mirror = part == ColSectPart.EndI;
					switch (barSec.Shape)
					{
						case "RBO": bOK = DrawSection_RBO(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "RBC": bOK = DrawSection_RBC(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "RPO": bOK = DrawSection_RPO(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "RPC": bOK = DrawSection_RPC(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "RHB": bOK = DrawSection_RIB(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "RH2T": bOK = DrawSection_RH2T(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "RHT": bOK = DrawSection_RHT(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "CBO": bOK = DrawSection_CBO(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "CBC": bOK = DrawSection_CBC(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "CPO": bOK = DrawSection_CPO(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "CPC": bOK = DrawSection_CPC(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "CHB": bOK = DrawSection_CIB(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "EBC": bOK = DrawSection_EBC(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "SBSF": bOK = DrawSection_BSTF(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "EPC": bOK = DrawSection_EPC(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
						case "SPSF": bOK = DrawSection_PSTF(mirror, DA, barSec, colBar, xCenter, yTop, dSecScale, true); break;
					}
					break;
				case 4:					// COMA Section
					switch (barSec.Shape)
					{
						case "2H": bOK = DrawSection_COMA_2H(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "HC1": bOK = DrawSection_COMA_HC1(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "HC2": bOK = DrawSection_COMA_HC2(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "HT": bOK = DrawSection_COMA_HT(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "2T1": bOK = DrawSection_COMA_2T1(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "2T2": bOK = DrawSection_COMA_2T2(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "H2T": bOK = DrawSection_COMA_H2T(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "HP": bOK = DrawSection_COMA_HP(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "WOH": bOK = DrawSection_COMA_WOH(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "2CW1": bOK = DrawSection_COMA_2CW1(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "2CW2": bOK = DrawSection_COMA_2CW2(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "1CW1": bOK = DrawSection_COMA_1CW1(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "1CW2": bOK = DrawSection_COMA_1CW2(DA, barSec, xCenter, yTop, dSecScale, true); break;
						case "4L": bOK = DrawSection_COMA_4L(DA, barSec, xCenter, yTop, dSecScale, true); break;
					}
					break;
			}
			return bOK;
		}

		/// <summary>
		/// Hoop-only counterpart of DrawColSectionBase. It handles just shape SB under SType 0 or
		/// 1, and returns true without drawing for everything else.
		/// </summary>
		protected bool DrawColSectionBaseHoop(ColSectPart part, DrawLib.VCadDrawTool DA,
			BarSection barSec, ColSecRebar colBar, double betaAngle, double xCenter, double yTop, double dSecScale)
		{
			bool bOK = true;
			_betaAngle = betaAngle;
			switch (barSec.SType)
			{
				case 0:					// Main Section
				case 1:
					switch (barSec.Shape)
					{
						case "SB": bOK = DrawColSectionRectHoop(part, true, DA, barSec, colBar, xCenter, yTop, dSecScale); break;
					}
					break;
			}
			return bOK;
		}

		/// <summary>
		/// Overload that forwards to the fuller DrawColSectionRect, passing true as the second
		/// argument.
		/// </summary>
		public bool DrawColSectionRect(ColSectPart part,
			DrawLib.VCadDrawTool DA, BarSection barSec, ColSecRebar colBar, double xCenter, double yTop, double dScale)
		{
			return DrawColSectionRect(part, true, DA, barSec, colBar, xCenter, yTop, dScale);
		}

	}
}
