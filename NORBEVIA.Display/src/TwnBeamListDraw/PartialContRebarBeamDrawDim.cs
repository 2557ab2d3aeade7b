/*
 * Holds the labels and X positions of one beam drawing's grid axes, and draws them through a
 * drawing tool as circled labels with one dimension line. PartialContRebarBeamDrawDim keeps four
 * lists matched by index. PartialContRebarBeamDrawDimDrawer works only through static state, so
 * SetInitialSetting must run first. It sets the scales, layer names, text style and dimension
 * style that Draw and its helpers read. Draw then stores the data and insert point, draws one mark
 * for each axis whose X is not negative, and sends the collected points to a single dimension
 * call.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.Display.TwnBeamListDraw
{
	/// <summary>
	/// The lists run in parallel: entry i of each list describes the same axis. The drawer takes
	/// the count from the prefix list alone, so the other three lists must be at least that long.
	/// </summary>
	public class PartialContRebarBeamDrawDim
	{
		#region Field & Property
		private int _axisKey;
		/// <summary>
		/// 축명(머릿글자)
		/// </summary>
		private T_String_List _axisNamePrefixList;
		/// <summary>
		/// 축명(숫자 & 기호)
		/// </summary>
		private T_String_List _axisNameScriptList;
		/// <summary>
		/// 축 X 좌표(0~)
		/// </summary>
		private T_Double_List _axisCoordXList;
		/// <summary>
		/// 축 부가기호의 첨자적용 여부
		/// </summary>
		private T_Bool_List _axisSubScriptList;

		public int AxisKey
		{
			get { return _axisKey; }
			set { _axisKey = value; }
		}
		public T_String_List AxisNamePrefixList
		{
			get { return _axisNamePrefixList; }
			set { _axisNamePrefixList = value; }
		}
		public T_String_List AxisNameScriptList
		{
			get { return _axisNameScriptList; }
			set { _axisNameScriptList = value; }
		}
		public T_Double_List AxisCoordXList
		{
			get { return _axisCoordXList; }
			set { _axisCoordXList = value; }
		}
		public T_Bool_List AxisSubScriptList
		{
			get { return _axisSubScriptList; }
			set { _axisSubScriptList = value; }
		}
		#endregion

		/// <summary>
		/// Every list starts empty, so Draw on a fresh instance adds no marks and passes empty
		/// point lists to the dimension call.
		/// </summary>
		public PartialContRebarBeamDrawDim()
		{
			this._axisNamePrefixList = new T_String_List();
			this._axisNameScriptList = new T_String_List();
			this._axisCoordXList = new T_Double_List();
			this._axisSubScriptList = new T_Bool_List();
		}
	}

	public class T_PartialContRebarBeamDrawDim_List : List<PartialContRebarBeamDrawDim>
	{
		public T_PartialContRebarBeamDrawDim_List()
		{
		}
	}

	public class PartialContRebarBeamDrawDimDrawer
	{
		#region Field
		/// <summary>
		/// All state is static, so every Draw call shares it and overwrites the previous drawing
		/// data and insert point. The style fields keep whatever the last SetInitialSetting call
		/// stored.
		/// </summary>
		private static PartialContRebarBeamDrawDim _drawDim;
		/// <summary>
		/// The detail scale is used only to name the dimension style and to form the scale ratio
		/// passed to AddDimStyle. _scale_Form divides every size in TranslateSize.
		/// </summary>
		private static double _scale_Detail;
		private static double _scale_Form;
		private static double _x_Insert;
		private static double _y_Insert;
		// Style 관련
		private static string _axisDimStyleName;  //치수선스타일명
		private static string _lineLayerName;     //선레이어명
		private static string _txtLayerName;      //문자레이어명
		private static TextStyle _axisTextStyle;
		#endregion

		#region Top Dim Height
		/// <summary>
		/// Sums the same six parameters that DrawBallonMark stacks above an axis's reference Y:
		/// lengths B and C, distance D, the leader gap and length, and the circle diameter. It
		/// multiplies by the caller's factor instead of using TranslateSize, so it does not read
		/// the static scales.
		/// </summary>
		public static double GetAxisDimHeight(double scaleFactor)
		{
			double symbDm = ParaManager.Instance.AxisSymbleDim.Diameter;
			double symbDis = ParaManager.Instance.AxisSymbleDim.Distance;
			double symbLen = ParaManager.Instance.AxisSymbleDim.Length;

			double lenB = ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB;
			double lenC = ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC;
			double distD = ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD;

			return (symbDm + symbDis + symbLen + lenB + lenC + distD) * scaleFactor;
		}
		#endregion

		#region Access Method
		private static void SetData(PartialContRebarBeamDrawDim drawDim, double x, double y)
		{
			_drawDim = drawDim;
			_x_Insert = x;
			_y_Insert = y;
		}
		#endregion

		#region Draw
		/// <summary>
		/// 기준선도 치수 그리기
		/// </summary>
		/// <param name="DrawArea"></param>
		/// <param name="drawDim"></param>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public static void Draw(DrawLib.VCadDrawTool DrawArea,
			PartialContRebarBeamDrawDim drawDim, double x, double y,
			double axisCoordY, double dimCoordY)
		{
			// Must come first, because the loop below reads _drawDim and the insert point from the
			// static fields this call sets.
			SetData(drawDim, x, y);

			T_Double_List tmpXs = new T_Double_List();  // 원 중심 X
			T_Double_List tmpYs = new T_Double_List();  // 원 중심 Y
			int axisCount = _drawDim.AxisNamePrefixList.Count;
			double coordX, coordY;
			string prefix, script;
			bool isSubScript;

			// Dimension points sit this far below the marks' reference Y, converted by the form
			// scale.
			double offDist_Detl = TranslateSize(
				ParaManager.Instance.AxisSymbleDim.OffDistance_Sect);

			for (int axIdx = 0; axIdx < axisCount; axIdx++)
			{
				// A negative X leaves the axis out: it gets neither a circled label nor a
				// dimension point. The dimension therefore chains only the kept axes, in list
				// order.
				if (_drawDim.AxisCoordXList[axIdx] < 0)
					continue;

				// X is the axis X plus the insert X, and every mark shares one Y. For example, X
				// 3000 with insert (500, 200) and axisCoordY 100 puts the mark at (3500, 300).
				coordX = _drawDim.AxisCoordXList[axIdx] + _x_Insert;
				coordY = axisCoordY + _y_Insert;
				prefix = _drawDim.AxisNamePrefixList[axIdx];
				script = _drawDim.AxisNameScriptList[axIdx];
				isSubScript = _drawDim.AxisSubScriptList[axIdx];

				// false sets yDir to +1, so the leader and circle are built upward from coordY.
				DrawBallonMark(DrawArea, false,
					coordX, coordY, prefix, script, isSubScript);

				tmpXs.Add(coordX);
				tmpYs.Add(coordY - offDist_Detl);
			}
			// One call dimensions all kept axes together, using the X and Y lists built above,
			// which match index for index.
			DrawDimension(DrawArea, tmpXs, tmpYs);
		}

		#endregion

		#region Style Setting
		/// <summary>
		/// Must run before Draw. It sets the scales TranslateSize divides by, and the layer, text
		/// style and dimension style names that the draw methods activate or pass on.
		/// </summary>
		public static void SetInitialSetting(DrawLib.VCadDrawTool DrawArea,
			double scDetail, double scForm)
		{
			_scale_Detail = scDetail;    //상세도면의 축척
			_scale_Form = scForm;
			_axisTextStyle = ParaManager.Instance.TextStyle_Section[16];   // 04.축문자

			LineLayerStyle lineStyle = 
				ParaManager.Instance.LineLayerStyle_Section[2]; // 03.축선
			TextLayerStyle txtStyle = 
				ParaManager.Instance.TextLayerStyle_Section[27];// 04.축문자
			DrawArea.AddLayer(lineStyle.Name,
				lineStyle.LineType_Visable, lineStyle.LineColor, lineStyle.LineWeight);
			DrawArea.AddLayer(txtStyle.Name, txtStyle.Color);
			// Text height is divided by the form scale; for example, height 5 with form scale 2
			// gives 2.5.
			double charH = TranslateSize(_axisTextStyle.Height);
			DrawArea.AddTextStyle(_axisTextStyle.Name,
				_axisTextStyle.Font, charH, _axisTextStyle.Underline,
				_axisTextStyle.Bold, _axisTextStyle.Italic);
			_lineLayerName = lineStyle.Name;
			_txtLayerName = txtStyle.Name;

			TextStyle txtStyle_DimText = ParaManager.Instance.TextStyle_Section[14];	// 02.치수선문자
			LineLayerStyle lineStyle_Dim = ParaManager.Instance.LineLayerStyle_Section[1];	// 02.치수선
			TextLayerStyle txtStyle_DimText2 = ParaManager.Instance.TextLayerStyle_Section[26]; // 08.치수선문자
			// The style name carries the rounded detail scale, so each scale gets its own
			// style name.
			_axisDimStyleName = string.Format("AxisSectFrmDimStyle{0}", Math.Round(_scale_Detail * 100));	// 축치수선스타일 명칭
			charH = TranslateSize(txtStyle_DimText.Height);	// 치수선 문자 높이
			string txtStyleName = txtStyle_DimText.Name;
			// If the drawing already has this text style name at another height, a suffix with the
			// rounded new height keeps the two styles apart. For example, name Dim with height 3.4
			// becomes Dim3.
			if (MathLib.Constants.NotEquals(
				DrawArea.GetTextStyle(txtStyleName).Height, charH))
				txtStyleName = string.Format("{0}{1}", txtStyleName, Math.Round(charH));
			DrawArea.AddLayer(lineStyle_Dim.Name, lineStyle_Dim.LineType_Visable,
				lineStyle_Dim.LineColor, lineStyle_Dim.LineWeight);
			DrawArea.AddTextStyle(txtStyleName, txtStyle_DimText.Font, charH,
				 txtStyle_DimText.Underline, txtStyle_DimText.Bold, txtStyle_DimText.Italic);
			short decimalPrecision = AxisDraw.GetDimDecimalPrecisionByUnit();
			// Sizes go in converted by TranslateSize, together with the ratio _scale_Form /
			// _scale_Detail; form scale 1 and detail scale 0.5 give a ratio of 2.
			DrawArea.AddDimStyle(_axisDimStyleName, txtStyleName, charH,
				(short)1, (short)0, (short)0, decimalPrecision,
				txtStyle_DimText2.Color,
				(int)ParaManager.Instance.SectionDimStyle.Dim_Axis.MarkStyle,
				TranslateSize(
					ParaManager.Instance.SectionDimStyle.Dim_Axis.MarkSize),
				TranslateSize(
					ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthA),
				TranslateSize(
					ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD),
				TranslateSize(
					ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceE),
				1, _scale_Form / _scale_Detail,
				ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
		}
		#endregion

		#region Private Draw Method
		/// <summary>
		/// 축심표시, 축명 그리기
		/// </summary>
		/// <param name="da">작업할 도면 대상</param>
		/// <param name="isBotPos">첨자를 하단을 붙일건지(false이면 상단에 붙임)</param>
		/// <param name="x1">X 좌표</param>
		/// <param name="y1">Y 좌표(첨자 표시 기준)</param>
		/// <param name="axisNamePrefix">축명칭 머릿글자(일)</param>
		/// <param name="axisNameScript">축명칭 뒷부분(이)</param>
		/// <param name="isSubScript">일이 첨자인지</param>
		private static void DrawBallonMark(DrawLib.VCadDrawTool da,
			bool isBotPos, double x1, double y1,
			string axisNamePrefix, string axisNameScript, bool isSubScript)
		{
			// Sets the sign of every vertical step: +1 stacks the mark upward from y1, and -1
			// mirrors it downward.
			double yDir = isBotPos ? -1 : 1;
			double yMove, yMove2;

			// 1) 심볼 지시선 그리기
			da.SetActiveLayer(_lineLayerName);
			// The leader starts beyond lengths B and C and distance D plus the symbol gap. These
			// are the same B, C and D values that the dimension call receives.
			yMove = y1 + yDir * TranslateSize(
				ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB +
				ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC +
				ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD);
			yMove += yDir * TranslateSize(
				ParaManager.Instance.AxisSymbleDim.Distance);
			yMove2 = yMove + yDir * TranslateSize(
				ParaManager.Instance.AxisSymbleDim.Length);
			da.DrawLine(x1, yMove, x1, yMove2);
			
			// 2) 원그리기
			yMove2 = yMove2 + yDir * TranslateSize(
				ParaManager.Instance.AxisSymbleDim.Diameter / 2);
			da.DrawCircle(x1, yMove2,
				TranslateSize(
					ParaManager.Instance.AxisSymbleDim.Diameter / 2));	// 심볼 반지름

			// 3) 심볼 원 안에 축명문자 표현
			da.SetActiveLayer(_txtLayerName);
			// With isSubScript, the script is drawn as sub text next to the prefix; otherwise both
			// parts are joined into one string.
			if (isSubScript)
				da.DrawTextWithSubText(axisNamePrefix, axisNameScript,
					x1, yMove2, _axisTextStyle.Name, 0, 23,
					_axisTextStyle.Ratio);
			else
				da.DrawText(axisNamePrefix + axisNameScript, x1, yMove2,
					_axisTextStyle.Name, 0, 23,
					_axisTextStyle.Ratio);
		}

		private static void DrawDimension(DrawLib.VCadDrawTool da,
			T_Double_List arrXs, T_Double_List arrYs)
		{
			// Passes the same B, C and D sizes that DrawBallonMark adds before its leader, so the
			// mark spacing and the dimension spacing come from one set of parameters.
			da.DrawDimension(
				arrXs, arrYs,
				_axisDimStyleName,
				TranslateSize(ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthB),
				TranslateSize(ParaManager.Instance.SectionDimStyle.Dim_Axis.LengthC),
				TranslateSize(ParaManager.Instance.SectionDimStyle.Dim_Axis.DistanceD), false, true);
		}
		#endregion

		#region Utility
		/// <summary>
		/// Converts a size from the parameter set into drawing units by dividing by the form scale,
		/// so it relies on SetInitialSetting having set _scale_Form.
		/// </summary>
		private static double TranslateSize(double size)
		{
			return size / _scale_Form;
		}
		#endregion
	}
}
