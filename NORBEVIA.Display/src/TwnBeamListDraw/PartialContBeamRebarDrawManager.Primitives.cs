/*
 * Drawing primitives for PartialContBeamRebarDrawManager, along with the nested types that
 * describe rebar layers and how rebar ends connect. Each helper takes model coordinates and maps
 * them through TransCoordX/TransCoordY, using the shared myX0/myY0 origin, the _dScale factor and
 * the myX_Insert/myY_Insert offset, before it calls VCadDrawTool. The helpers that draw rebar
 * lines, dimensions, lead lines and hooks build on the plain line, text and arc calls. With the
 * TOR_3 notation setting, text containing "Ｒ" has it replaced by spaces, and a block loaded from
 * TOR2.dwg in the startup folder is inserted in its place. Lengths shown on the drawing go through
 * ParaManager for unit conversion and for the number of decimals.
 */
using System;
using System.Linq;
using MiviTro.Actions;
using DrawLib;
using DBMS.AppDB.DataClass;
using NORBEVIA.Code;
using VDrawI5;
using MiviTro.Geometry;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;
using MiviTro.Professional.vdFigures;

namespace NORBEVIA.Display.TwnBeamListDraw
{
	public partial class PartialContBeamRebarDrawManager
	{
		#region subClass

		public enum YPosition
		{
			Up,
			Down
		}

		public enum XPosition
		{
			Left,
			Right
		}

		public enum OutlinePosition
		{
			LD,
			LU,
			RD,
			RU
		}
		#endregion

		#region internalClass
		internal class DrawMainrebarHelper
		{
			public double unitFac;
			public double dlay;
			public double dColLay;
			public double dColLay2;
			public double dColLayT;
			public double dColLayB;
			public double dColLayStep;
			public double hookLeng;
			public double hookDia;
			public double anchLeng;
			public double jointLeng;
			public double dBeamLay;
			public double dBeamLay2;
			public bool bNormalCase;
		}
		internal struct ContRebarInfo
		{
			public int Layer;
			public int IndexStart;
			public int PosStart;
			public int SpliceIndex;
			public int IndexEnd;
			public int PosEnd;
			public int RebarCount;
			public string RebarDia;
			public string RebarGrade;
			public string ConcGrade;
			public RebarConnectType ConnectTypeStart;
			public RebarConnectType ConnectTypeEnd;
			public bool PossibleExtendStt;
			public bool PossibleExtendEnd;

			internal int Index;

			/// <summary>
			/// MemberwiseClone copies every field, including the internal Index. The string fields
			/// still point to the same immutable strings.
			/// </summary>
			internal ContRebarInfo Clone()
			{
				return (ContRebarInfo)MemberwiseClone();
			}
		}

		internal struct LayerRebarinfo
		{
			public int Count;
			public string Dia;
			public string Grade;
		}

		internal class RebarSect
		{
			public LayerRebarinfo[] Rebar;
			public bool Seperated;
			public bool CanAnchoring;
			public string ConcGrade;
		}

		internal enum RebarConnectType
		{
			Anchor,
			HookBeam,
			HookColumn,
			SpliceLeft,
			SpliceCenter,
			SpliceRight,
			SpliceColumn,
			CutttingLeft,
			CutttingCenter,
			CutttingRight,
			EndCenter,
			None
		}
		#endregion

		#region 마킹 보강철근이 그려질 도면에 Line 객체를 생성
		/// <summary>
		/// The label sits 20 model units above or below the midpoint. Its text is the model
		/// distance plus modifyLength, converted by ParaManager. Justify is 21 on top and 24 below.
		/// The angle comes from the slope, so (0,0)-(100,100) gives 45°. A vertical segment gives
		/// ±90°, and coincident points give NaN, which DrawText resets to 0.
		/// </summary>
		private void DrawLineWithLength(VCadDrawTool DA, Point2D pt1, Point2D pt2, bool drawLengthOnTop, string textStyle, double modifyLength)
		{
			DrawLine(DA, pt1.x, pt1.y, pt2.x, pt2.y);
			Point2D pptextCent = new Point2D((pt1.x + pt2.x) / 2, (pt1.y + pt2.y) / 2 + (drawLengthOnTop ? 20 : -20));

			double length = ParaManager.Instance.GetConvertedLength(pt1.GetDistance(pt2) + modifyLength);

			int justify = 20 +
						(drawLengthOnTop ? 1 : 4);
			var angle = Math.Atan((pt2.y - pt1.y) / (pt2.x - pt1.x)) * 180.0 / Math.PI;
			DrawText(DA, Round(length), pptextCent, textStyle, justify, angle);
		}
		#endregion

		/// <summary>
		/// Fixed-point format with Precision decimals, so Precision 1 turns 1234.56 into "1234.6".
		/// </summary>
		private string Round(double length)
		{
			return length.ToString("F" + ParaManager.Instance.PreferenceDrawing.Precision);
		}

		#region 그리기 함수
		private void DrawLine(VCadDrawTool DA, double x1, double y1, double x2, double y2)
		{
			DA.DrawLine(TransCoordX(x1), TransCoordY(y1), TransCoordX(x2), TransCoordY(y2));
		}
		/// <summary>
		/// Draws each consecutive pair of points as a separate line. With fewer than two points
		/// nothing is drawn.
		/// </summary>
		private void DrawLine(VCadDrawTool DA, Point2DList ptList)
		{
			if (ptList == null ||
				ptList.Count < 2)
				return;
			for (int i = 0; i < ptList.Count - 1; i++)
			{
				DrawLine(DA, ptList[i], ptList[i + 1]);
			}
		}

		/// <summary>
		/// A two-point list whose ends coincide draws nothing. Every segment gets its own length
		/// label. The first segment adds hookModifyLengthStart and the last adds
		/// hookModifyLengthEnd, so a single segment adds both.
		/// </summary>
		private void DrawRebarLine(VCadDrawTool DA, Point2DList ptList, string text, string dia, double totalLength, int count, bool drawLengthOnTop, string textStyle, double hookModifyLengthStart, double hookModifyLengthEnd)
		{
			if (ptList == null ||
				ptList.Count < 2)
				return;
			if (ptList.Count == 2 &&
				ptList[0] == ptList.Last)
				return;
			var ptCenter = ptList.CenterPoint();
			var centerX = ptCenter.x;

			for (int i = 0; i < ptList.Count - 1; i++)
			{
				double modifyLength = 0;
				if (i == 0)
					modifyLength += hookModifyLengthStart;
				if (i == ptList.Count - 2)
					modifyLength += hookModifyLengthEnd;
				DrawLineWithLength(DA, ptList[i], ptList[i + 1], drawLengthOnTop, textStyle, modifyLength);
				// The summary label goes on every segment whose x range includes the center x,
				// ends inclusive. A vertex lying exactly on centerX therefore labels both segments
				// that meet there.
				if (ptList[i].x <= centerX && ptList[i + 1].x >= centerX || ptList[i].x >= centerX && ptList[i + 1].x <= centerX)
				{
					//x의 가운데 부분에 양 포인트가 걸쳐있을 때
					string text2 = string.Format("{0} {1}{2} L = {3}",
						text, count, ParaManager.Instance.GetCurrentRebar(dia), Round(ParaManager.Instance.GetConvertedLength(totalLength)));

					// The summary is placed on the side opposite the length label, with the
					// justify mirrored (24 on top, 21 below), so the two do not overlap.
					Point2D ptTextbox = new Point2D((ptList[i].x + ptList[i + 1].x) / 2, (ptList[i].y + ptList[i + 1].y) / 2 +
						(drawLengthOnTop ? -20 : 20));
					//중간선에 글씨 쓰는 경우
					int justify = 20 +
								(drawLengthOnTop ? 4 : 1);
					double angle = 0;
					// A vertical segment keeps angle 0 here instead of dividing by zero.
					if (ptList[i + 1].x - ptList[i].x != 0)
						angle = Math.Atan((ptList[i + 1].y - ptList[i].y) / (ptList[i + 1].x - ptList[i].x)) * 180.0 / Math.PI;
					DA.DrawText(text2, TransCoordX(ptTextbox.x), TransCoordY(ptTextbox.y), TextStyleName_Dim, angle, justify);
				}
			}
		}

		private void DrawPolyLine(VCadDrawTool DA, Polyline2D polyline)
		{
			if (polyline == null ||
				polyline.VertexCount < 2)
				return;
			for (int i = 0; i < polyline.VertexCount - 1; i++)
			{
				DrawLine(DA, polyline.GetPoint(i), polyline.GetPoint(i + 1));
			}
		}

		/// <summary>
		/// Unlike the overload above, this emits one polyline entity from all the transformed
		/// vertices, passing fill mode 1 when bFill is set and 0 otherwise.
		/// </summary>
		private void DrawPolyLine(VCadDrawTool DA, Polyline2D polyline, bool bFill)
		{
			if (polyline == null ||
				polyline.VertexCount < 2)
				return;
			double[,] text = new double[polyline.VertexCount, 2];
			for (int i = 0; i < polyline.VertexCount; i++)
			{
				Point2D point2D = polyline.GetPoint(i);
				text[i, 0] = TransCoordX(point2D.x);
				text[i, 1] = TransCoordY(point2D.y);
			}
			DA.DrawPolyLine(text, ((bFill ? ((short)1) : ((short)0))), "");
		}

		/// <summary>
		/// Only the radius is scaled, through TranslateSize; the origin and insert offsets apply to
		/// the center alone.
		/// </summary>
		private void DrawCircle(VCadDrawTool DA, double cenX, double cenY, double rad, short fillMode)
		{
			DA.DrawCircle(TransCoordX(cenX), TransCoordY(cenY),
				TranslateSize(rad), fillMode);
		}
		private void DrawCircle(VCadDrawTool DA, Point2D cenPt, double rad, short fillMode)
		{
			DrawCircle(DA, cenPt.x, cenPt.y, rad, fillMode);
		}

		/// <summary>
		/// The start and end angles are passed through unchanged; only the center and radius are
		/// transformed.
		/// </summary>
		private void DrawArc(VCadDrawTool DA, double cenX, double cenY, double rad, double sttAng, double endAng)
		{
			DA.DrawArc(TransCoordX(cenX), TransCoordY(cenY), TranslateSize(rad), sttAng, endAng);
		}

		private void DrawArc(VCadDrawTool DA, Point2D cenPt, double rad, double sttAng, double endAng)
		{
			DrawArc(DA, cenPt.x, cenPt.y, rad, sttAng, endAng);
		}

		private void DrawArc(VCadDrawTool DA, Point2D cenPt, Point2D pt1, Point2D pt2)
		{
			DA.DrawArc(TransCoordX(cenPt.x), TransCoordY(cenPt.y),
				TransCoordX(pt1.x), TransCoordY(pt1.y),
				TransCoordX(pt2.x), TransCoordY(pt2.y));
		}

		/// <summary>
		/// The length label goes at whichever arc end lies farther from the center in x. It is
		/// rotated 90° and justified 21 when the center is to its right, otherwise 24. It is
		/// shifted vertically by hookLength/2 − rad, so 300 and 50 give 100, and the sign flips
		/// when the center lies below either end.
		/// </summary>
		private void DrawHookCurve(VCadDrawTool DA, Point2D cenPt, Point2D pt1, Point2D pt2, double hookLength, double rad)
		{
			DrawArc(DA, cenPt, pt1, pt2);
			//text방향
			var ptEnd = Math.Abs(cenPt.x - pt1.x) < Math.Abs(cenPt.x - pt2.x) ? pt2 : pt1;
			var directText = cenPt.x > ptEnd.x ? 21 : 24;
			var text = Round(hookLength);

			var y = hookLength / 2 - rad;
			if (cenPt.y < pt1.y || cenPt.y < pt2.y)
				y = -y;
			DA.DrawText(text, TransCoordX(ptEnd.x), TransCoordY(ptEnd.y + y), TextStyleName_Dim, 90, directText);
		}

		private void DrawText(VCadDrawTool DA, string text, Point2D pt, string textStyleName, int justify, double angle)
		{
			if (double.IsNaN(angle))
				angle = 0;
			// The block is positioned after the text preceding the first "Ｒ", using its measured
			// width. Every "Ｒ" is then replaced with two spaces, and the block is scaled to the
			// drawn text height divided by 100.
			if (ParaManager.Instance.RebarDisplayType == ParaManager.RebarNotationDisplayType.TOR_3 &&
				text != null && text.Contains("Ｒ"))
			{
				var iR = text.IndexOf("Ｒ");
				double add = 0;
				if (iR != 0)
				{
					var textWidth = DA.GetTextWidthHeight(text.Substring(0, iR), textStyleName);
					add += textWidth[0];
				}
				text = text.Replace("Ｒ", "  ");
				var textObj = DA.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y), textStyleName, angle, justify, 1.0);
				var vdText = textObj;
				double scaleR = vdText.Height / 100;

				var textPos = (double[])textObj.GetTextBox();
				var blockName = DA.GetBlockFromFile(System.Windows.Forms.Application.StartupPath + "\\TOR2.dwg", false); ;
				DA.InsertBlock(textPos[0] + add, textPos[1], textPos[0], blockName, scaleR, scaleR, angle);
				return;

			}
			DA.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y), textStyleName, angle, justify, 1.0);
		}

		private void DrawText(VCadDrawTool DA, string text, Point2D pt, string textStyleName, int justify)
		{
			DrawText(DA, text, pt, textStyleName, justify, 0);
		}

		/// <summary>
		/// The dimension offset is LengthC × nLayer / _dScaleForm and the gap is DistanceD /
		/// _dScaleForm. For example, LengthC 10, nLayer 2 and _dScaleForm 0.5 give an offset of 40.
		/// </summary>
		private void DrawDimension(VCadDrawTool DA,
			Point2D sPt,
			Point2D ePt,
			int nLayer,
			string dimStyleName)
		{
			var dFactor = 1.0 / _dScaleForm;
			DA.DrawDimension(TransCoordX(sPt.x), TransCoordY(sPt.y), TransCoordX(ePt.x), TransCoordY(ePt.y),
				dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * dFactor, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor, true);
		}

		private void DrawDimensionLinear(VCadDrawTool DA,
			Point2D sPt,
			Point2D ePt,
			string dimText,
			int nLayer,
			string dimStyleName,
			bool bTopSide)
		{
			// Orientation 0 is used for the top side and 1 for any other.
			var orient = bTopSide ? (short)0 : (short)1;
			var dFactor = 1.0 / _dScaleForm;

			if (ParaManager.Instance.RebarDisplayType == ParaManager.RebarNotationDisplayType.TOR_3 &&
				dimText != null && dimText.Contains("Ｒ"))
			{
				var iR = dimText.IndexOf("Ｒ");
				double add = 0;
				var dimT = DA.VirtualVdraw.ActiveDocument.DimStyles.FindName(dimStyleName);
				if (iR != 0)
				{
					var textWidth = DA.GetTextWidthHeight(dimText.Substring(0, iR), dimT.TextStyle);
					add += textWidth[0];
				}
				dimText = dimText.Replace("Ｒ", "  ");
				var dimR = DA.DrawDimensionLinear(TransCoordX(sPt.x), TransCoordY(sPt.y), TransCoordX(ePt.x), TransCoordY(ePt.y),
						dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * dFactor, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor, orient, dimText);
				// Justify 22 is used, or 23 when the dimension style centers its text vertically.
				// A temporary text drawn at the origin supplies the height and box offset for
				// placing the block, and is erased. The block takes the style's text color.
				int justify = 22;
				if (dimT.TextVerJust == VdConstDimTextVerJust.DIMTEXT_CENTER)
					justify = 23;
				var textPosition = (double[])dimR.TextPosition;
				var blockName = DA.GetBlockFromFile(System.Windows.Forms.Application.StartupPath + "\\TOR2.dwg", false); ;

				var vdText = DA.DrawText(dimText, 0, 0, dimT.TextStyle, justify);
				double scaleR = vdText.Height / 100;
				vdText.Erase();
				var textBox = (double[])vdText.GetTextBox();
				var blockO = DA.InsertBlock(textPosition[0] + textBox[0] + add, textPosition[1] + textBox[1], textPosition[2],
					blockName, scaleR, scaleR, 0);
				blockO.PenColor.CopyFrom(dimT.TextColor);
				return;

			}
			DA.DrawDimensionLinear(TransCoordX(sPt.x), TransCoordY(sPt.y), TransCoordX(ePt.x), TransCoordY(ePt.y),
					dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * dFactor, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor, orient, dimText);

		}

		/// <summary>
		/// Outside the TOR_3 path, the dimension is drawn without text. dimText is then written
		/// separately, centered between the definition points and below them by (LengthC +
		/// DistanceD) / _dScaleForm plus TextDist. These are drawing coordinates already, so they
		/// are not transformed again.
		/// </summary>
		private void DrawDimensionLinearWithText(VCadDrawTool DA,
			Point2D sPt,
			Point2D ePt,
			string dimText,
			int nLayer,
			string dimStyleName,
			bool bTopSide)
		{
			var orient = bTopSide ? (short)0 : (short)1;
			var dFactor = 1.0 / _dScaleForm;

			if (ParaManager.Instance.RebarDisplayType == ParaManager.RebarNotationDisplayType.TOR_3 &&
				dimText != null && dimText.Contains("Ｒ"))
			{
				var iR = dimText.IndexOf("Ｒ");
				double add = 0;
				var dimT = DA.VirtualVdraw.ActiveDocument.DimStyles.FindName(dimStyleName);
				if (iR != 0)
				{
					var textWidth = DA.GetTextWidthHeight(dimText.Substring(0, iR), dimT.TextStyle);
					add += textWidth[0];
				}
				dimText = dimText.Replace("Ｒ", "  ");
				var dimR = DA.DrawDimensionLinear(TransCoordX(sPt.x), TransCoordY(sPt.y), TransCoordX(ePt.x), TransCoordY(ePt.y),
						dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * dFactor, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor, orient, dimText);
				int justify = 22;
				if (dimT.TextVerJust == VdConstDimTextVerJust.DIMTEXT_CENTER)
					justify = 23;
				var textPosition = (double[])dimR.TextPosition;
				var blockName = DA.GetBlockFromFile(System.Windows.Forms.Application.StartupPath + "\\TOR2.dwg", false); ;

				var vdText = DA.DrawText(dimText, 0, 0, dimT.TextStyle, justify);
				double scaleR = vdText.Height / 100;
				vdText.Erase();
				var textBox = (double[])vdText.GetTextBox();
				var blockO = DA.InsertBlock(textPosition[0] + textBox[0] + add, textPosition[1] + textBox[1], textPosition[2],
					blockName, scaleR, scaleR, 0);
				blockO.PenColor.CopyFrom(dimT.TextColor);
				return;

			}

			var dimR2 = DA.DrawDimensionLinear(TransCoordX(sPt.x), TransCoordY(sPt.y), TransCoordX(ePt.x), TransCoordY(ePt.y),
					dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * dFactor, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor, orient, null);
			var latestDim = dimR2.WrapperObject as MiviTro.Professional.vdFigures.vdDimension;
			var textPosition2 = new double[] { (latestDim.DefPoint1.x + latestDim.DefPoint2.x) / 2,
				latestDim.DefPoint1.y - (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * dFactor - latestDim.TextDist, 0 };
			// The caller's active layer is saved and restored so the text layer switch does not
			// leak out.
			var prevLayer = DA.GetActiveLayer();
			DA.SetActiveLayer(PartialContBeamRebarDrawManager.TextLayerStyleName_Dim);
			DA.DrawText(dimText, textPosition2[0], textPosition2[1], latestDim.TextStyle.Name, 24);
			DA.SetActiveLayer(prevLayer);
		}
		private void DrawDimensionLinear(VCadDrawTool DA,
			Point2D sPt,
			Point2D ePt,
			int nLayer,
			string dimStyleName,
			bool bTopSide)
		{
			DrawDimensionLinear(DA, sPt, ePt, null, nLayer, dimStyleName, bTopSide);
		}

		/// <summary>
		/// Lines go on the line layer and text on the text layer. The leader length is 200 /
		/// _dScale × UnitLengthFactor, and TransCoordX multiplies it back by _dScale, so it always
		/// measures 200 × UnitLengthFactor on the drawing whatever the scale.
		/// </summary>
		private void DrawLeadLine(VCadDrawTool DA, Point2DList leadLinePntList, Point2D leadLineBasePt, string text, bool bDrawMarkLine, bool bDrawTextRight)
		{
			if (leadLinePntList == null ||
				leadLinePntList.Count == 0)
				return;
			SetActiveLayer(DA, LineLayerStyleName_Dim);

			var dLenBefTextInsert = 200 / _dScale * ParaManager.Instance.UnitLengthFactor;
			// Each point gets a circle of radius 15. A base point below all the marks is joined to
			// the highest mark, and one above them to the lowest. If the base point is within 15
			// of the nearest mark it is first pushed 30 further away.
			if (bDrawMarkLine)
			{
				var dMarkingRad = 15;
				for (int i = 0; i < leadLinePntList.Count; i++)
				{
					DrawCircle(DA, leadLinePntList[i], dMarkingRad, 0);
				}
				if (leadLineBasePt.y < leadLinePntList.Ymin.y)
				{
					var ptNear = leadLinePntList.Ymin;
					if (Math.Abs(ptNear.y - leadLineBasePt.y) < dMarkingRad)
					{
						leadLineBasePt = leadLineBasePt.OffsetY(-dMarkingRad * 2);
					}
					DrawLine(DA, leadLinePntList.Ymax, leadLineBasePt);
				}
				else if (leadLineBasePt.y > leadLinePntList.Ymax.y)
				{
					if (Math.Abs(leadLinePntList.Ymax.y - leadLineBasePt.y) < dMarkingRad)
					{
						leadLineBasePt = leadLineBasePt.OffsetY(dMarkingRad * 2);
					}
					DrawLine(DA, leadLinePntList.Ymin, leadLineBasePt);
				}
				else
				{
					// A base point between the lowest and highest marks moves to the midpoint of
					// the first two points, or onto the only point when the list holds just one.
					leadLineBasePt = leadLinePntList.Count > 1 ? (leadLinePntList[0] + leadLinePntList[1]) / 2 : leadLinePntList[0];


					DrawLine(DA, leadLinePntList.Ymin, leadLinePntList.Ymax);
				}
			}


			// A horizontal leader runs from the base point, and the text starts 30 units beyond
			// its end. Justify is 13 when the text goes to the right and 33 to the left. When
			// bDrawMarkLine is false, only this leader and the text are drawn.
			var dirX = bDrawTextRight ? 1 : -1;
			DrawLine(DA, leadLineBasePt, leadLineBasePt.OffsetX(dirX * dLenBefTextInsert));

			SetActiveLayer(DA, TextLayerStyleName_Dim);
			var justify = bDrawTextRight ? 13 : 33;
			var ptTextInsert = leadLineBasePt.OffsetX(dirX * (dLenBefTextInsert + 30));


			DrawText(DA, text, ptTextInsert, TextStyleName_Dim, justify);
		}

		private void DrawLeadLine(VCadDrawTool DA, Point2DList leadLinePntList, Point2D leadLineBasePt, string text, bool bDrawTextRight)
		{
			DrawLeadLine(DA, leadLinePntList, leadLineBasePt, text, true, bDrawTextRight);
		}
		private void DrawLeadLine(VCadDrawTool DA, Point2DList leadLinePntList, Point2D leadLineBasePt, string text)
		{
			DrawLeadLine(DA, leadLinePntList, leadLineBasePt, text, true, true);
		}
		#endregion

		#region 그리기 Helper 함수

		private double TranslateSize(double size)
		{
			return size * _dScale;
		}

		/// <summary>
		/// For example, myX0 100, _dScale 0.5 and myX_Insert 10 map x=300 to 110.
		/// </summary>
		protected double TransCoordX(double xval)
		{
			return (xval - myX0) * _dScale + myX_Insert;
		}

		protected double TransCoordY(double yval)
		{
			return (yval - myY0) * _dScale + myY_Insert;
		}
		#endregion


		#region Rebar 계산 함수

		/// <summary>
		/// Builds three points: a reference 1000 units along +x when bLeft is set (−x otherwise),
		/// the base point, and a point 1000 units along hookDir. It passes them with R to MathRebar
		/// and unpacks the center and the two arc points.
		/// </summary>
		private void GetArcPoint(Point2D basePt, Vector2D hookDir, bool bLeft, double R, out Point2D centPt, out Point2D arcPt1, out Point2D arcPt2)
		{
			Point2D pntTemp;
			if (bLeft)
				pntTemp = basePt.OffsetX(1000);
			else
				pntTemp = basePt.OffsetX(-1000);

			Point2D basePtTemp = basePt;
			Point2D basePtRot = basePt + 1000 * hookDir;
			var intensect = MathRebar.IntersectPointsOf3PointsWithCircle(pntTemp.ToPoint3D, basePtTemp.ToPoint3D, basePtRot.ToPoint3D, R);
			centPt = intensect.Cent.ToPoint2D;
			arcPt1 = intensect.Pnt1.ToPoint2D;
			arcPt2 = intensect.Pnt2.ToPoint2D;
		}

		/// <summary>
		/// Same as the overload above, except the reference point lies 1000 units along rebarDir
		/// instead of along the x axis.
		/// </summary>
		private void GetArcPoint(Point2D basePt, Vector2D hookDir, Vector2D rebarDir, bool bLeft, double R, out Point2D centPt, out Point2D arcPt1, out Point2D arcPt2)
		{
			Point2D pntTemp;
			if (bLeft)
				pntTemp = basePt + 1000 * rebarDir;
			else
				pntTemp = basePt + 1000 * rebarDir;

			Point2D basePtTemp = basePt;
			Point2D basePtRot = basePt + 1000 * hookDir;
			var intensect = MathRebar.IntersectPointsOf3PointsWithCircle(pntTemp.ToPoint3D, basePtTemp.ToPoint3D, basePtRot.ToPoint3D, R);
			centPt = intensect.Cent.ToPoint2D;
			arcPt1 = intensect.Pnt1.ToPoint2D;
			arcPt2 = intensect.Pnt2.ToPoint2D;
		}
		#endregion
	}
}
