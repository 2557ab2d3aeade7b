/*
 * Draws section views of concrete and steel members onto a VCadDrawTool: round and pipe column
 * sections with their dimensions, main rebar and hoop circles, and polygon outlines of L, C, H, T
 * and inverted-T shapes with selected dimensions. Most drawing methods save the active layer, add
 * layers, a text style and a dimension style taken from the ParaManager settings, draw, and then
 * restore the saved layer. The polygon-shape methods first call DrawSection_Outline1, which scales
 * and offsets the section polygon and builds the dimension style. They then call
 * GetOnlySteelSectionPoints so that fixed point indices address the steel outline. In modify mode
 * (_isModifyMode) every colour is forced to 7, the size factor is fixed at 180, and only the
 * bottom and right dimensions are drawn.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Settings;
using DrawLib;
using NORBEVIA.MathLib;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdFigures;

namespace NORBEVIA.Display
{
    public partial class DrawConcSection
    {
        private bool DrawColSectionRound(ColSectPart part, bool isSectI, VCadDrawTool DA, BarSection barSec, ColSecRebar colBar,
            double xCenter,
            double yTop,
            double dScale)
        {
            var strOldLayer = DA.GetActiveLayer();
            // Inverse of the drawing scale, which multiplies style sizes; a drawing scale of 50
            // gives 0.02.
            var dFactor = 1.0 / DA.GetDrawingScales();

            var dCHeight = ParaManager.Instance.TextStyle_List[15].Height;

            // These maxima size the layout box only; the circle diameter comes from dsMaxY, which
            // is overwritten below.
            var dshMaxY = barSec.GetMaxWidth();
            var dshMaxX = barSec.GetMaxWidth();
            var dshMaxZ = barSec.GetMaxHeight();

            var dsMaxY = dshMaxY;
            // The diameter is the sum of the positive and negative extreme-fibre distances in y,
            // so Cyp 300 and Cym 300 give a 600 circle.
            if (isSectI)
            {
                dsMaxY = barSec.SectI.Stiffness.Cyp + barSec.SectI.Stiffness.Cym; //BEM의 경우 가로폭은 강재의 폭이므로 제외
            }
            else
            {
                dsMaxY = barSec.SectJ.Stiffness.Cyp + barSec.SectJ.Stiffness.Cym; //BEM의 경우 가로폭은 강재의 폭이므로 제외
            }
            var rotateAngle = GetRotateAngle(true);
            var bIsRotate90 = IsRotate90(rotateAngle);

            // A 90-degree rotation swaps the box axes: a maximum width of 600 and height of 800
            // give maxX 800 and maxY 600.
            var maxX = bIsRotate90 ? dshMaxZ : dshMaxX;
            var maxY = bIsRotate90 ? dshMaxX : dshMaxZ;

            // The left edge and top of the box come from the centre, the scaled box width, the
            // factor and whether rebar data was passed; yTop is replaced, so every later y is
            // measured from the adjusted top.
            var xOffset = GetLeftPosition(xCenter, maxX * dScale, dFactor, colBar != null);
            yTop = GetTopPosition(yTop, dFactor, colBar != null);

            var lineLayerStyle = ParaManager.Instance.LineLayerStyle_List[1];
            // In modify mode the outline colour is forced to 7 whatever the layer style holds.
            var iColor = _isModifyMode ? (short) 7 : lineLayerStyle.LineColor;
            DA.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, iColor, lineLayerStyle.LineWeight);


            // The circle centre is the middle of the box: with xOffset 0, maxX 600 and dScale 0.1,
            // x1 is 30.
            var x1 = xOffset + maxX * dScale * 0.5;
            var y1 = yTop - maxY * dScale * 0.5;
            DA.DrawCircle(x1, y1, dsMaxY * 0.5 * dScale, 0);

            // EPC and SPSF sections get no dimensions here, but they still go on to the rebar
            // steps.
            var bPC = barSec.Shape.Equals("EPC") || barSec.Shape.Equals("SPSF");

            if (!bPC && ParaManager.Instance.ColumnListStyle.ColumnDimVisible)
            {
                var dandim = ParaManager.Instance.LineLayerStyle_List[6];
                var dantxt = ParaManager.Instance.TextLayerStyle_List[9];
                var style = ParaManager.Instance.TextStyle_List[15];
                var dimColor = _isModifyMode ? (short) 7 : dandim.LineColor;
                var txtColor = _isModifyMode ? (short) 7 : dantxt.Color;
                // The factor that sizes text and dimension parts is fixed at 180 in modify mode;
                // otherwise it is the drawing-scale inverse.
                var dFac = _isModifyMode ? 180 : dFactor;

                DA.AddLayer(dandim.Name, dandim.LineType_Visable, dimColor, dandim.LineWeight);

                var dHeight = style.Height * dFac;
                var textStyle = style.Name;
                // When a text style of this name already exists with another height, the rounded
                // height is appended so a new style is added instead; a height of 3.6 on style
                // "Dim" gives "Dim4".
                if (Constants.NotEquals(DA.GetTextStyle(textStyle).Height, dHeight))
                {
                    textStyle = string.Format("{0}{1}", textStyle, System.Math.Round(dHeight));
                }

                DA.AddTextStyle(textStyle, style.Font, dHeight, style.Underline, style.Bold, style.Italic);

                // The style name encodes the section scale, so dScale 0.02 gives 1/0.02*100 = 5000
                // and "ColSectDimStyle_5000"; the pipe and outline methods build the same name for
                // columns, so they share the style at equal scales.
                var dimStyle = string.Format("ColSectDimStyle_{0}", System.Math.Round(1 / dScale * 100));
                var decimalPlace = AxisDraw.GetDimDecimalPrecisionByUnit();

                // The scale argument 1/dScale times UnitLengthFactor turns drawn lengths back into
                // model lengths: a 60-unit line at dScale 0.1 reads 600 times the unit factor.
                DA.AddDimStyle(dimStyle, textStyle,
                    dHeight,
                    (short) 1,
                    (short) 0,
                    (short) 0,
                    decimalPlace,
                    txtColor,
                    (int) ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * dFac,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * dFac,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dFac,
                    1,
                    1 / dScale * ParaManager.Instance.UnitLengthFactor,
                    ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
                DA.ModifyDimPrecision(dimStyle, decimalPlace);

                // The dimension span is the circle diameter measured from the box's left edge and
                // adjusted top: x2 is the right end, y3 the bottom.
                var x2 = xOffset + dsMaxY * dScale;
                var y2 = yTop;
                var y3 = yTop - dsMaxY * dScale;

                // Bottom and right dimensions are drawn in modify mode even when their settings
                // are off, while top and left are drawn only outside modify mode.
                if (ParaManager.Instance.ListDimStyle.Bottom || _isModifyMode)
                {
                    DA.DrawDimension(xOffset, y3, x2, y3,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        true);
                }
                if (ParaManager.Instance.ListDimStyle.Up && !_isModifyMode)
                {
                    DA.DrawDimension(xOffset, y2,
                        x2, y2,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        false);
                }
                if (ParaManager.Instance.ListDimStyle.Right || _isModifyMode)
                {
                    DA.DrawDimension(x2, y2, x2, y3,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        false);
                }
                if (ParaManager.Instance.ListDimStyle.Left && !_isModifyMode)
                {
                    DA.DrawDimension(xOffset, y2, xOffset, y3,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        true);
                }
            }
            // The caller's layer is restored here, before the early returns, so the outline-only
            // paths leave it active.
            DA.SetActiveLayer(strOldLayer);
            if (barSec.SType == 2)
            {
                if (isSectI)
                {
                    //SRC 기둥의 경우 외곽 철근만 그린다.
                    return false;
                }
            }

            // The return value tells the caller whether rebar was drawn; a null or empty rebar set
            // gives false.
            if (colBar == null || !colBar.ExistRebar())
            {
                return false;
            }
            var pRound = colBar as ColSecRebarCircle;

            var rebarLayerStyle = ParaManager.Instance.LineLayerStyle_List[3];
            var rebarColor = _isModifyMode ? (short) 7 : rebarLayerStyle.LineColor;
            DA.AddLayer(rebarLayerStyle.Name, rebarLayerStyle.LineType_Visable, rebarColor, rebarLayerStyle.LineWeight);

            int iHoopDia;
            double dRadius;
            // Both helpers return, through out parameters, the hoop diameter and the radius of the
            // main-bar ring, which the hoop circle below needs.
            if (barSec.SType != 2)
            {
                DrawColSectionRound_MainRebar_RC(DA, dScale, dsMaxY, x1, y1,
                    pRound, out iHoopDia, out dRadius);
            }
            else
            {
                DrawColSectionRound_MainRebar_SRC(DA, dScale, dsMaxY, x1, y1,
                    pRound, out iHoopDia, out dRadius);

                DrawColSectionRound_SubRebar(DA, dScale, dsMaxY, x1, y1, pRound);
            }
            var hoopBar = pRound.HoopBar;

            var linelayerhoop = ParaManager.Instance.LineLayerStyle_List[2];
            var hoopColor = _isModifyMode ? (short) 7 : linelayerhoop.LineColor;
            DA.AddLayer(linelayerhoop.Name, linelayerhoop.LineType_Visable, hoopColor, linelayerhoop.LineWeight);
            // The hoop circle lies half a hoop diameter outside the main-bar ring: a ring radius
            // of 25, a hoop of 10 and dScale 0.1 give 25.5.
            DA.DrawCircle(x1, y1, dRadius + iHoopDia * 0.5 * dScale, 0);

            return true;
        }

        public bool DrawColSectionPipe(ColSectPart part, VCadDrawTool DA, BarSection barSec,
            ColSecRebar colBar, double xCenter, double yTop, double dScale)
        {
            return DrawColSectionPipe(part, true, DA, barSec, colBar, xCenter, yTop, dScale);
        }


        private bool DrawColSectionPipe(ColSectPart part, bool isSectI, VCadDrawTool DA, BarSection barSec,
            ColSecRebar colBar,
            double xCenter,
            double yTop,
            double dScale)
        {
            var strOldLayer = DA.GetActiveLayer();
            var dFactor = 1.0 / DA.GetDrawingScales();

            var dCHeight = ParaManager.Instance.TextStyle_List[15].Height;

            var dshWidth = barSec.GetMaxWidth();
            var dshThick = barSec.SectJ.Size[1];
            var dshMaxX = barSec.GetMaxWidth();
            var dshMaxZ = barSec.GetMaxHeight();

            if (isSectI)
            {
                dshWidth = barSec.SectI.Size[0];
                dshThick = barSec.SectI.Size[1];
            }

            var rotateAngle = GetRotateAngle(true); 

            var bIsRotate90 = IsRotate90(rotateAngle);

            var maxX = bIsRotate90 ? dshMaxZ : dshMaxX;
            var maxY = bIsRotate90 ? dshMaxX : dshMaxZ;

            var xOffset = GetLeftPosition(xCenter, maxX * dScale, dFactor, colBar != null);
            yTop = GetTopPosition(yTop, dFactor, colBar != null);

            var lineLayerStyle = ParaManager.Instance.LineLayerStyle_List[1];
            var iColor = _isModifyMode ? (short) 7 : lineLayerStyle.LineColor;
            DA.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, iColor, lineLayerStyle.LineWeight);


            var x1 = xOffset + maxX * dScale * 0.5;
            var y1 = yTop - maxY * dScale * 0.5;
            DA.DrawCircle(x1, y1, dshWidth * 0.5 * dScale, 0);
            // The inner circle diameter is the width minus two walls: a width of 500 and a wall of
            // 12 give 476.
            DA.DrawCircle(x1, y1, (dshWidth - dshThick * 2) * 0.5 * dScale, 0);

            if (ParaManager.Instance.ColumnListStyle.ColumnDimVisible)
            {
                var dandim = ParaManager.Instance.LineLayerStyle_List[6];
                var dantxt = ParaManager.Instance.TextLayerStyle_List[9];
                var style = ParaManager.Instance.TextStyle_List[15];
                var dimColor = _isModifyMode ? (short) 7 : dandim.LineColor;
                var txtColor = _isModifyMode ? (short) 7 : dantxt.Color;
                var dFac = _isModifyMode ? 180 : dFactor;

                DA.AddLayer(dandim.Name, dandim.LineType_Visable, dimColor, dandim.LineWeight);

                var dHeight = style.Height * dFac;
                var textStyle = style.Name;
                if (Constants.NotEquals(DA.GetTextStyle(textStyle).Height, dHeight))
                {
                    textStyle = string.Format("{0}{1}", textStyle, System.Math.Round(dHeight));
                }

                DA.AddTextStyle(textStyle, style.Font, dHeight, style.Underline, style.Bold, style.Italic);

                var dimStyle = string.Format("ColSectDimStyle_{0}", System.Math.Round(1 / dScale * 100));
                var decimalPlace = AxisDraw.GetDimDecimalPrecisionByUnit();

                DA.AddDimStyle(dimStyle, textStyle,
                    dHeight,
                    (short) 1,
                    (short) 0,
                    (short) 0,
                    decimalPlace,
                    txtColor,
                    (int) ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * dFac,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * dFac,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dFac,
                    1
                    ,
                    1 / dScale * ParaManager.Instance.UnitLengthFactor,
                    ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
                DA.ModifyDimPrecision(dimStyle, decimalPlace);

                // dis1 is half the scaled outer diameter and dis2 the scaled wall, so the span
                // dimensions frame the square around the circle centred at (x1, y1).
                var dis1 = dshWidth * dScale / 2;
                var dis2 = dshThick * dScale;

                if (ParaManager.Instance.ListDimStyle.Bottom || _isModifyMode)
                {
                    DA.DrawDimension(x1 - dis1, y1 - dis1, x1 + dis1, y1 - dis1,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        true);
                }
                if (ParaManager.Instance.ListDimStyle.Up && !_isModifyMode)
                {
                    DA.DrawDimension(x1 - dis1, y1 + dis1, x1 + dis1, y1 + dis1,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        false);
                }
                if (ParaManager.Instance.ListDimStyle.Right || _isModifyMode)
                {
                    DA.DrawDimension(x1 + dis1, y1 + dis1, x1 + dis1, y1 - dis1,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        false);

                    // Wall thickness is dimensioned across the left wall at centre height, with
                    // the text forced to whole millimetres, so 12.0 reads "12mm".
                    DA.DrawDimension(x1 - dis1 + dis2, y1, x1 - dis1, y1, dimStyle, 0, 0, false,
                        string.Format("{0:F0}mm", dshThick), DimTix.Both);
                }
                if (ParaManager.Instance.ListDimStyle.Left && !_isModifyMode)
                {
                    DA.DrawDimension(x1 - dis1, y1 + dis1, x1 - dis1, y1 - dis1,
                        dimStyle,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFac,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFac,
                        true);
                    // The thickness label is drawn on the right wall only when the right-side
                    // dimensions, which already carry one on the left wall, are off, so it appears
                    // once.
                    if (!ParaManager.Instance.ListDimStyle.Right)
                    {
                        DA.DrawDimension(x1 + dis1 - dis2, y1, x1 + dis1, y1, dimStyle, 0, 0, false,
                            string.Format("{0:F0}mm", dshThick),
                            DimTix.Both);
                    }
                }
            }
            // The view is redrawn here before the layer is restored.
            DA.Redraw();
            DA.SetActiveLayer(strOldLayer);

            if (barSec.SType == 2)
            {
                // For SType 2 the I-end pipe gets rebar only when the shape is EPC or SPSF; any
                // other shape returns false here.
                if (isSectI && barSec.Shape != "EPC" && barSec.Shape != "SPSF")
                {
                    return false; //기둥이 SRC일때 강재 파이프는 배근하지 않음(매입형 파이프 이외)
                }
            }

            if (colBar == null || !colBar.ExistRebar())
            {
                return false;
            }

            var pRound = colBar as ColSecRebarCircle;

            var rebarLayerStyle = ParaManager.Instance.LineLayerStyle_List[3];
            var rebarColor = _isModifyMode ? (short) 7 : rebarLayerStyle.LineColor;
            DA.AddLayer(rebarLayerStyle.Name, rebarLayerStyle.LineType_Visable, rebarColor, rebarLayerStyle.LineWeight);

            // The bar hole is the bar's outer diameter times DiaScale, truncated to an integer:
            // 25.4 times 1.2 is 30.48, which becomes 30.
            var dScaleDia = ParaManager.Instance.ColumnListStyle.DiaScale;
            var dMainbarhole = ParaManager.Instance.Rebars[pRound.MainBar.Dia].OuterDia;
            dMainbarhole = (int) (dMainbarhole * dScaleDia);

            // Bars are spaced evenly around the full circle: 8 bars give a step of 2π/8, or 45
            // degrees.
            var dinnerAngle = 2 * System.Math.PI / pRound.MainBar.Num;

            var dCover = ParaManager.Instance.ColumnCode.Cover_Inner;

            // The ring radius puts each bar centre half a hole plus the cover inside the outer
            // face: with a width of 500, a hole of 30 and a cover of 40, the radius is
            // (500-30)/2-40 = 195 before scaling.
            var dInnerRad = ((dshWidth - dMainbarhole) * 0.5 - dCover) * dScale;
            for (var i = 0; i < pRound.MainBar.Num; i++)
            {
                // The first bar lies on the positive x axis through the centre, and the rest
                // follow counter-clockwise.
                DrawRebarSection(DA, pRound.MainBar.Dia,
                    dInnerRad * System.Math.Cos(dinnerAngle * i) + x1,
                    dInnerRad * System.Math.Sin(dinnerAngle * i) + y1,
                    dScaleDia, dScale
                    );
            }


            var hoopBar = pRound.HoopBar;

            var linelayerhoop = ParaManager.Instance.LineLayerStyle_List[2];
            var hoopColor = _isModifyMode ? (short) 7 : linelayerhoop.LineColor;
            DA.AddLayer(linelayerhoop.Name, linelayerhoop.LineType_Visable, hoopColor, linelayerhoop.LineWeight);

            // The hoop circle passes along the outer edges of the bars, half a hole beyond the
            // ring radius.
            DA.DrawCircle(x1, y1, dInnerRad + dMainbarhole * 0.5 * dScale, 0);

            return true;
        }

        /// <summary>
        /// Shorthand for DrawSection_Outline with isOnlySectI set to true, which every
        /// polygon-shape method below uses.
        /// </summary>
        private void DrawSection_Outline1(VCadDrawTool DA, BarSection barSec,
            double xCenter,
            double yTop,
            double dSecScale,
            out int[] np,
            out double[] xp,
            out double[] yp,
            ref string strDimStyleName,
            ref double xPosLeft,
            ref double dFactor,
            bool bCol)
        {
            DrawSection_Outline(true, DA, barSec, xCenter, yTop, dSecScale, out np, out xp, out yp, ref strDimStyleName,
                ref xPosLeft, ref dFactor, bCol);
        }

        /// <summary>
        /// Draws the section polygon and prepares the dimension style that the shape methods use
        /// afterwards. The polygon comes from GetPoly as flat coordinate arrays, with np giving the
        /// point count of each sub-polyline. It is rotated about the origin for a 90-degree view,
        /// then scaled and shifted so that its top fibre sits at yTop. It returns the transformed
        /// arrays, the dimension style name, the left position and the size factor through out and
        /// ref parameters.
        /// </summary>
        private void DrawSection_Outline(bool isOnlySectI, VCadDrawTool DA, BarSection barSec,
            double xCenter,
            double yTop,
            double dSecScale,
            out int[] np,
            out double[] xp,
            out double[] yp,
            ref string strDimStyleName,
            ref double xPosLeft,
            ref double dFactor,
            bool bCol)
        {
            var dDrawFactor = 1.0 / DA.GetDrawingScales();

            var dCHeight = ParaManager.Instance.TextStyle_List[15].Height;

            // xp and yp hold all sub-polylines one after another; np[i] points belong to
            // sub-polyline i, in order.
            barSec.GetPoly(out np, out xp, out yp);

            var rotateAngle = GetRotateAngle(bCol);
            var bIsRotate90 = IsRotate90(rotateAngle);
            if (bIsRotate90)
            {
                // Rotation happens in section coordinates about (0,0), before scaling and
                // offsetting.
                SetRotateBasePoiont(0, 0);
                for (var i = 0; i < xp.Length; i++)
                {
                    GetRotatedPoint(ref xp[i], ref yp[i], rotateAngle);
                }
            }

            //외곽선의 배열
            var iStartary = 0;
            var iStart = 0;
            // dsCYp is the distance from the section origin to the top fibre: Cyp when rotated,
            // otherwise Czp. Subtracting it scaled from yTop below puts the top fibre at yTop.
            var dsCYp = bIsRotate90 ? barSec.SectI.Stiffness.Cyp : barSec.SectI.Stiffness.Czp;
            // For SType 2 with isOnlySectI, the first sub-polyline (np[0] points) is skipped
            // unless the shape is EBC, and the top distance comes from the J end.
            if (isOnlySectI && barSec.SType == 2) //SRC Shape일때는 Steel section만 그림
            {
                iStartary = barSec.Shape == "EBC" ? 0 : 1;
                iStart = barSec.Shape == "EBC" ? 0 : np[0]; //SC배열에서 Iseg SubSection 수
                dsCYp = bIsRotate90 ? barSec.SectJ.Stiffness.Cyp : barSec.SectJ.Stiffness.Czp;
            }
            xPosLeft = xCenter;
            var yPosTop = yTop - dsCYp * dSecScale;
            // SType 2 sections are shifted by the class fields _dCenterOffsetDist_X and
            // _dCenterOffsetDist_Y.
            if (barSec.SType == 2)
            {
                xPosLeft = xPosLeft + _dCenterOffsetDist_X;
                yPosTop += _dCenterOffsetDist_Y;
            }
            var lineLayerStyle = ParaManager.Instance.LineLayerStyle_List[1];
            var iColor = _isModifyMode ? (short) 7 : lineLayerStyle.LineColor;
            DA.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, iColor, lineLayerStyle.LineWeight);

            // Only points from iStart on are transformed, so skipped points keep section
            // coordinates; GetOnlySteelSectionPoints later removes those same points.
            for (var i = iStart; i < xp.Length; i++)
            {
                xp[i] = xp[i] * dSecScale + xPosLeft;
                yp[i] = yp[i] * dSecScale + yPosTop;
            }

            // Each sub-polyline draws np[i]-1 segments between consecutive points, with no closing
            // segment added. With np = {5, 13} and no skipping, points 0 to 4 and then 5 to 17 are
            // joined; iStart then moves past each sub-polyline's last point.
            for (var i = iStartary; i < np.Length; i++)
            {
                var iSegLine = np[i] - 1;
                for (var j = iStart; j < iStart + iSegLine; j++)
                {
                    DA.DrawLine(xp[j], yp[j], xp[j + 1], yp[j + 1]);
                }
                iStart += iSegLine + 1;
            }

            //치수선
            var dansegment = ParaManager.Instance.LineLayerStyle_List[6];
            var dantext = ParaManager.Instance.TextLayerStyle_List[9];
            var txtstyle = ParaManager.Instance.TextStyle_List[15];
            var dimColor = _isModifyMode ? (short) 7 : dansegment.LineColor;
            var txtColor = _isModifyMode ? (short) 7 : dantext.Color;
            // dFactor is handed back to the caller to scale its dimension lengths and offsets.
            dFactor = _isModifyMode ? 180 : dDrawFactor;

            DA.AddLayer(dansegment.Name, dansegment.LineType_Visable, dimColor, dansegment.LineWeight);

            var dHeight = txtstyle.Height * dFactor;
            var textStyle = txtstyle.Name;
            if (Constants.NotEquals(DA.GetTextStyle(textStyle).Height, dHeight))
            {
                textStyle = string.Format("{0}{1}", textStyle, System.Math.Round(dHeight));
            }

            DA.AddTextStyle(textStyle, txtstyle.Font, dHeight, txtstyle.Underline, txtstyle.Bold, txtstyle.Italic);

            // Columns and beams get differently prefixed style names, both carrying the scale
            // code, so 1/dSecScale*100 = 5000 gives "BeamSectDimStyle_5000" for a beam.
            strDimStyleName = bCol
                ? string.Format("ColSectDimStyle_{0}", System.Math.Round(1 / dSecScale * 100))
                : string.Format("BeamSectDimStyle_{0}", System.Math.Round(1 / dSecScale * 100));
            var decimalPlace = AxisDraw.GetDimDecimalPrecisionByUnit();

            DA.AddDimStyle(strDimStyleName, textStyle,
                dHeight,
                (short) 1,
                (short) 0,
                (short) 0,
                decimalPlace,
                txtColor,
                (int) ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle,
                ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * dFactor,
                ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * dFactor,
                ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor,
                ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dFactor,
                1,
                1 / dSecScale * ParaManager.Instance.UnitLengthFactor,
                ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
            DA.ModifyDimPrecision(strDimStyleName, decimalPlace);
        }

        /// <summary>
        /// For SType 2 sections, drops the first np[0] points (none for EBC) so that index 0
        /// becomes the first steel point, matching the skip in DrawSection_Outline; other sections
        /// keep their arrays unchanged. The arrays are replaced with new, shorter ones through the
        /// ref parameters.
        /// </summary>
        private void GetOnlySteelSectionPoints(
            BarSection barSec,
        int[] np,
            ref double[] xp,
            ref double[] yp)
        {
            if (barSec.SType != 2)
            {
                return;
            }
            var iStart = barSec.Shape == "EBC" ? 0 : np[0];//SC배열에서 Iseg SubSection 수

            var onlyStelXP = new double[xp.Length - iStart];
            var onlyStelYP = new double[yp.Length - iStart];

            for (var i = iStart; i < xp.Length; i++)
            {
                onlyStelXP[i - iStart] = xp[i];
                onlyStelYP[i - iStart] = yp[i];
            }
            xp = onlyStelXP;
            yp = onlyStelYP;
        }

        /// <summary>
        /// Draws an L section outline and, when dimensions are enabled, dimensions it from fixed
        /// polygon points 0 to 5, so the outline must have at least six points in GetPoly's order.
        /// The point-4 pair is drawn only when SectI.Size[0] and Size[1] differ, and the points 0/5
        /// and 2/3 pair only when Size[2] and Size[3] differ. It always returns true.
        /// </summary>
        private bool DrawSection_L(VCadDrawTool DA,
            BarSection barSec,
            double xCenter,
            double yTop,
            double dScale,
            bool bCol)
        {
            var strOldLayerName = DA.GetActiveLayer();

            int[] np;
            double[] xp;
            double[] yp;

            var strDimStyleName = string.Empty;
            double xPosLeft = 0;
            var dFactor = 1.0;

            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale,
                out np, out xp, out yp,
                ref strDimStyleName,
                ref xPosLeft,
                ref dFactor,
                bCol);

            GetOnlySteelSectionPoints(barSec, np, ref xp, ref yp);

            // Dimension length and offset are scaled by the factor returned from the outline,
            // which is 180 in modify mode.
            var dimLenght = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFactor;
            var dimDist = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor;

            var bNecessaryDim = bCol? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            if (Constants.NotEquals(barSec.SectI.Size[0], barSec.SectI.Size[1]))
            {
                if (bNecessaryDim)
                {
                    DA.DrawDimension(xp[5], yp[5], xp[4], yp[4], strDimStyleName, dimLenght, dimDist, false);
                    DA.DrawDimension(xp[3], yp[3], xp[4], yp[4], strDimStyleName, dimLenght, dimDist, true);
                }
            }
            if (Constants.NotEquals(barSec.SectI.Size[2], barSec.SectI.Size[3]))
            {
                if (bNecessaryDim)
                {
                    DA.DrawDimension(xp[5], yp[5], xp[0], yp[0], strDimStyleName, dimLenght, dimDist, true, DimTix.Both);
                    DA.DrawDimension(xp[3], yp[3], xp[2], yp[2], strDimStyleName, dimLenght, dimDist, false, DimTix.Both);
                }
            }

            DA.SetActiveLayer(strOldLayerName);
            return true;
        }

        /// <summary>
        /// Draws a C section outline and, when dimensions are enabled, dimensions it from fixed
        /// points 0 to 7. One group is drawn when SectI.Size[4] is nonzero and differs from
        /// Size[1], and another when Size[5] is nonzero and differs from Size[3]. It always returns
        /// true.
        /// </summary>
        private bool DrawSection_C(
            VCadDrawTool DA,
            BarSection barSec,
            double xCenter,
            double yTop,
            double dScale,
            bool bCol)
        {
            var strOldLayerName = DA.GetActiveLayer();

            int[] np;
            double[] xp;
            double[] yp;

            var strDimStyleName = string.Empty;
            double xPosLeft = 0;
            var dFactor = 1.0;

            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale,
                out np, out xp, out yp,
                ref strDimStyleName,
                ref xPosLeft,
                ref dFactor,
                bCol);

            GetOnlySteelSectionPoints(barSec, np, ref xp, ref yp);

            var dimLenght = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFactor;
            var dimDist = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor;
            var pPoly = ConvertToPoint2DArray(xp, yp);

            var bNecessaryDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            if (Constants.NotEqualsZero(barSec.SectI.Size[4]) &&
                Constants.NotEquals(barSec.SectI.Size[1], barSec.SectI.Size[4]))
            {
                if (bNecessaryDim)
                {
                    DA.DrawDimension(xp[7], yp[7], xp[6], yp[6], strDimStyleName, dimLenght, dimDist, false);
                    DA.DrawDimension(xp[5], yp[5], xp[6], yp[6], strDimStyleName, dimLenght, dimDist, true);
                    DA.DrawDimension(xp[0], yp[0], xp[7], yp[7], strDimStyleName, dimLenght, dimDist, false);
                }
            }
            if (Constants.NotEqualsZero(barSec.SectI.Size[5]) &&
                Constants.NotEquals(barSec.SectI.Size[3], barSec.SectI.Size[5]))
            {
                if (bNecessaryDim)
                {
                    DA.DrawDimension(xp[5], yp[5], xp[4], yp[4], strDimStyleName, dimLenght, dimDist, false,
                        DimTix.Both);
                    DA.DrawDimension(xp[0], yp[0], xp[1], yp[1], strDimStyleName, dimLenght, dimDist, true, DimTix.Both);

                    //DY dim Vector2d
                    var tMidPoint = (pPoly[7] + pPoly[6])/2;
                    // The end point lies Size[2] scaled away from the midpoint of edge 7–6,
                    // perpendicular to that edge, so the dimension runs square to it.
                    var tEndPoint = tMidPoint +
                                    (new Vector2D(pPoly[7], pPoly[6])).Normalize.RotateR90*
                                    (barSec.SectI.Size[2]*dScale);
                    DA.DrawDimension(tMidPoint.x , tMidPoint.y, 
                                     tEndPoint.x , tEndPoint.y, strDimStyleName, 0, 0, true, DimTix.Both);
                }
            }
            
            DA.SetActiveLayer(strOldLayerName);
            return true;
        }

        /// <summary>
        /// Draws an H section outline with its dimensions from fixed points 0 to 11. Two web and
        /// flange dimensions, the 5–4 dimension and the flange-centre dimension are drawn whatever
        /// the visibility setting; the rest depend on it and on Size[4] or Size[5] being nonzero
        /// and differing from Size[1] or Size[3]. It always returns true.
        /// </summary>
        private bool DrawSection_H(VCadDrawTool DA,
            BarSection barSec,
            double xCenter,
            double yTop,
            double dScale,
            bool bCol)
        {
            var strOldLayerName = DA.GetActiveLayer();

            int[] np;
            double[] xp;
            double[] yp;

            var strDimStyleName = string.Empty;
            double xPosLeft = 0;
            var dFactor = 1.0;

            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale,
                out np, out xp, out yp,
                ref strDimStyleName,
                ref xPosLeft,
                ref dFactor,
                bCol);

            GetOnlySteelSectionPoints(barSec, np, ref xp, ref yp);

            var dimLenght = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dFactor;
            var dimDist = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dFactor;

            var pPoly = ConvertToPoint2DArray(xp, yp);

            var bNecessaryDim = bCol ? ParaManager.Instance.ColumnListStyle.ColumnDimVisible : ParaManager.Instance.BeamListStyle.BeamDimVisible;

            // The first dimension ends at the point GetCrossPoint returns for points 10, 11, 5 and
            // 6, not at a polygon vertex.
            var tWebCross = GetCrossPoint(pPoly, 10, 11, 5, 6);
            DA.DrawDimension(xp[11], yp[11], tWebCross.x, tWebCross.y, strDimStyleName, dimLenght, dimDist, false);
            DA.DrawDimension(xp[5], yp[5], xp[6], yp[6], strDimStyleName, dimLenght, dimDist, true);

            if (Constants.NotEqualsZero(barSec.SectI.Size[4]) &&
                Constants.NotEquals(barSec.SectI.Size[1], barSec.SectI.Size[4]))
            {
                if (bNecessaryDim)
                {
                    DA.DrawDimension(xp[0], yp[0], xp[11], yp[11], strDimStyleName, dimLenght, dimDist, false);
                }
            }

            //tension ft
            DA.DrawDimension(xp[5], yp[5], xp[4], yp[4], strDimStyleName, dimLenght, dimDist, false, DimTix.Both);

            //bottom bf
            var pBotCenter = (pPoly[2] + pPoly[3])/2;
            // This dimension joins the midpoint of edge 8–9 to the midpoint of edge 2–3, with no
            // extension length or offset.
            var pFlnCenter = (pPoly[8] + pPoly[9])/2;
            var vdim = DA.DrawDimension( pFlnCenter.x , pFlnCenter.y,
                pBotCenter.x , pBotCenter.y , strDimStyleName, 0, 0, false, DimTix.Both);
            // The drawn dimension's wrapped object is cast to vdDimension so its vertical text
            // justification can be reset to the enum's default value.
            var dimObj = vdim.WrapperObject as vdDimension;
            dimObj.TextVerJust = default(VdConstDimTextVerJust);

            if (Constants.NotEqualsZero(barSec.SectI.Size[5]) &&
                Constants.NotEquals(barSec.SectI.Size[3], barSec.SectI.Size[5]))
            {
                if (bNecessaryDim)
                {
                    DA.DrawDimension(xp[0], yp[0], xp[1], yp[1], strDimStyleName, dimLenght, dimDist, true, DimTix.Both);
                }
            }

            DA.SetActiveLayer(strOldLayerName);

            return true;
        }

        /// <summary>
        /// Draws only the T section outline, with no dimensions, and always returns true; the layer
        /// the outline switches to is left active.
        /// </summary>
        private bool DrawSection_T(VCadDrawTool DA,
            BarSection barSec,
            double xCenter,
            double yTop,
            double dScale,
            bool bCol)
        {
            int[] np;
            double[] xp;
            double[] yp;

            var strDimStyleName = string.Empty;
            double xPosLeft = 0;
            var dFactor = 1.0;

            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale,
                out np, out xp, out yp,
                ref strDimStyleName,
                ref xPosLeft,
                ref dFactor,
                bCol);

            return true;
        }

        /// <summary>
        /// For a T section with a rebar record, RebarTwoLayerMethod 1 selects the symmetric drawing
        /// and any other value the aligned drawing; the result of that drawing is returned.
        /// </summary>
        private bool DrawSection_T(VCadDrawTool DA,
            BarSection barSec,
            double xCenter,
            double yTop,
            double dScale,
            bool bCol,
            BemSecRebarRec rbRec)
        {
            var twolayermethod = ParaManager.Instance.BeamCode.RebarTwoLayerMethod;

            if (1 == twolayermethod)
            {
                return DrawBemSpanSecSymmetry(DA, barSec, rbRec, xCenter, yTop, dScale);
            }
            return DrawBemSpanSecAlign(DA, barSec, rbRec, xCenter, yTop, dScale);
        }

        /// <summary>
        /// Draws only the inverted-T section outline, with no dimensions, and always returns true;
        /// as with the plain T, the active layer is not restored.
        /// </summary>
        private bool DrawSection_UDT(VCadDrawTool DA,
            BarSection barSec,
            double xCenter,
            double yTop,
            double dScale,
            bool bCol)
        {
            int[] np;
            double[] xp;
            double[] yp;

            var strDimStyleName = string.Empty;
            double xPosLeft = 0;
            var dFactor = 1.0;

            DrawSection_Outline1(DA, barSec, xCenter, yTop, dScale,
                out np, out xp, out yp,
                ref strDimStyleName,
                ref xPosLeft,
                ref dFactor,
                bCol);

            return true;
        }
    }
}
