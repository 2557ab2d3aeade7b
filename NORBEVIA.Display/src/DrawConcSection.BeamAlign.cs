/*
 * Draws one beam cross-section at a given scale: first the concrete outline, optionally with a
 * slab step at the top, then the width and height dimensions, and then the rebar. The rebar comes
 * in a fixed order: paired side bars, tie legs, and the top and bottom rebar layers. The face with
 * more bars in its first two layers places the tie legs first. The resulting list of bar x-offsets
 * and index list are then passed to the helpers that draw the later layers on both faces, so those
 * bars line up with the ties. Every group of entities is drawn after an AddLayer call for its line
 * style, and the caller's active layer is restored at both exits.
 */
using System;
using DrawLib;
using NORBEVIA.MathLib;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Settings;
using MiviTro.Geometry;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass.Types;
using System.Drawing;

namespace NORBEVIA.Display
{
    public partial class DrawConcSection
    {
        /// <summary>
        ///  按截面对齐方式截面梁钢筋拉筋图纸
        /// </summary>
        /// <param name="DA"></param>
        /// <param name="barSec"></param>
        /// <param name="rbRec"></param>
        /// <param name="xCenter">截面中心位置</param>
        /// <param name="yTop">截面顶位置</param>
        /// <param name="dScale"></param>
        /// <returns></returns>
        protected bool DrawBemSpanSecAlign(VCadDrawTool DA, BarSection barSec, BemSecRebarRec rbRec,
            double xCenter, double yTop, double dScale)
        {
            // Saved here so both the early no-rebar return and the final return can put the
            // caller's active layer back.
            string layer = DA.GetActiveLayer();

            // The outline below is a rectangle of these maximum extents, each multiplied by
            // dScale.
            double width = barSec.GetMaxWidth();
            double height = barSec.GetMaxHeight();

            // Inverse of the drawing scale; it feeds the position helpers and, outside modify
            // mode, sizes the dimension text and markers.
            double dDrawingScaleReverse = 1 / DA.GetDrawingScales();

            double dim_text_height_inner = ParaManager.Instance.TextStyle_List[(int)TextStyleType.Dimension_Inner].Height;
            // dDiaScale enlarges drawn bar diameters and cover offsets; dDistanceScale enlarges
            // the gaps between rebar layers, so the drawn layout need not be to true scale.
            double dDiaScale = ParaManager.Instance.BeamListStyle.DiaScale;
            double dDistanceScale = ParaManager.Instance.BeamListStyle.DistanceScale;

            double left = GetLeftPosition(xCenter, width * dScale, dDrawingScaleReverse, false);
            double top = GetTopPosition(yTop, dDrawingScaleReverse, false);

            // 保护层厚度
            double cover = ParaManager.Instance.BeamCode.Cover_Inner;
            // These stay 0 when there is no rebar record, so the cover offsets below reduce to
            // cover times dScale.
            int cornerTopDia = 0;
            int cornerBotDia = 0;
            if (rbRec != null && rbRec.ExistRebar())
            {
                // Only the first layer's corner bar sets the offset, since that layer sits
                // directly against the cover.
                cornerTopDia =
                    ParaManager.Instance.Rebars[rbRec.CornerBar_Top[0].Dia].OuterDia;
                cornerBotDia =
                    ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[0].Dia].OuterDia;
            }
            // Distance from the section face to the centre line of the outer bars. Example: cover
            // 25, outer diameter 20, dDiaScale 1, dScale 1 gives 25 + 10 = 35.
            double coverNCorTop = (cover + cornerTopDia * dDiaScale * 0.5) * dScale;
            double coverNCorBot = (cover + cornerBotDia * dDiaScale * 0.5) * dScale;
            // The larger of the two offsets serves as the slab overhang on each side and as the
            // outward shift of the side dimensions when a slab is shown.
            double coverNCorLR = Math.Max(coverNCorTop, coverNCorBot);

            LineLayerStyle lineLayerStyle0 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Drawing];
            // In modify mode every entity is drawn light gray instead of in its style colour; the
            // same pattern recurs for each layer below.
            short cl = _isModifyMode ? (short)EntityColor.LightGray : lineLayerStyle0.LineColor;
            DA.AddLayer(lineLayerStyle0.Name, lineLayerStyle0.LineType_Visable, cl, lineLayerStyle0.LineWeight);

            double slabThickness = ParaManager.Instance.BeamListStyle.SlabThickness;
            /* 截面上板厚不为零*/
            bool drawSlabThickness =
                ParaManager.Instance.BeamListStyle.SlabVisable &&
                Constants.Greaterthan(height, slabThickness) &&
                _isRCtype;

            if (drawSlabThickness == true)
            {
                // The top line runs past both web faces by coverNCorLR. Short stubs mark the slab
                // underside, and the web sides start below the slab. Example: height 600, slab
                // 120, dScale 1 gives web sides from top-120 down to top-600.
                double sLeft = left;
                double sTop = top;
                DA.DrawLine(sLeft - coverNCorLR, sTop, sLeft + width * dScale + coverNCorLR, sTop);
                sTop -= slabThickness * dScale;
                DA.DrawLine(sLeft, sTop, sLeft - coverNCorLR, sTop);
                DA.DrawLine(sLeft + width * dScale, sTop, sLeft + width * dScale + coverNCorLR, sTop);
                DA.DrawLine(sLeft, sTop, sLeft, sTop - (height - slabThickness) * dScale);
                DA.DrawLine(sLeft + width * dScale, sTop, sLeft + width * dScale, sTop - (height - slabThickness) * dScale);
                sTop -= (height - slabThickness) * dScale;
                DA.DrawLine(sLeft, sTop, sLeft + width * dScale, sTop);
            }
            else
            {
                // Without a slab the outline is a closed rectangle: top, bottom, left and right
                // edges.
                DA.DrawLine(left, top, left + width * dScale, top);
                DA.DrawLine(left, top - height * dScale, left + width * dScale, top - height * dScale);
                DA.DrawLine(left, top, left, top - height * dScale);
                DA.DrawLine(left + width * dScale, top, left + width * dScale, top - height * dScale);
            }


            // dimBot is the section bottom; it is also passed to the tie helpers as the lower
            // limit of the ties.
            double dimLeft = left;
            double dimBot = top - height * dScale;

            if (ParaManager.Instance.BeamListStyle.BeamDimVisible)
            {
                LineLayerStyle lineLayerStyle1 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Dimension];
                TextLayerStyle textLayerStyle0 = ParaManager.Instance.TextLayerStyle_List[(int)TextLayerStyleType.Beam_Dimension];
                TextStyle textStyle0 = ParaManager.Instance.TextStyle_List[(int)TextStyleType.Dimension_Inner];

                short l = _isModifyMode ? (short)EntityColor.LightGray : lineLayerStyle1.LineColor;
                short t = _isModifyMode ? (short)EntityColor.LightGray : textLayerStyle0.Color;

                // Modify mode uses a fixed factor of 180 instead of the drawing-scale inverse, so
                // text, markers and offsets keep one size in that view.
                double sacle = _isModifyMode ? 180.0 : dDrawingScaleReverse;

                DA.AddLayer(lineLayerStyle1.Name, lineLayerStyle1.LineType_Visable, l, lineLayerStyle1.LineWeight);

                double fixedHeight0 = textStyle0.Height * sacle;
                string name0 = textStyle0.Name;
                // When an existing text style of this name has a different height, a new name with
                // the rounded height appended is used instead, so the existing style is not
                // changed. Example: height 350.4 adds the suffix 350.
                if (Constants.NotEquals(DA.GetTextStyle(name0).Height, fixedHeight0))
                {
                    name0 = String.Format("{0}{1}", name0, Math.Round(fixedHeight0));
                }
                DA.AddTextStyle(
                    name0, textStyle0.Font,
                    fixedHeight0, textStyle0.Underline, textStyle0.Bold, textStyle0.Italic);
                // The dimension style name carries the section scale, e.g. dScale 0.5 gives 200,
                // so sections at different scales get different styles.
                string name1 = String.Format("BeamSectDimStyle_{0}", Math.Round(1 / dScale * 100));

                short type0 = AxisDraw.GetDimDecimalPrecisionByUnit();
                // The measurement factor 1/dScale times the unit factor makes the dimensions show
                // model lengths rather than drawn lengths.
                DA.AddDimStyle(name1, name0, fixedHeight0,
                               (short)1, 0, 0, type0, /*标注文字颜色*/t,
                               (int)ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle/*动态标记符号*/,
                               ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * sacle,
                               ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * sacle,
                               ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * sacle,
                               ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * sacle,
                               1, 1 / dScale * ParaManager.Instance.UnitLengthFactor,
                               ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
                DA.ModifyDimPrecision(name1, type0);
                //尺寸标注
                if (ParaManager.Instance.ListDimStyle.Bottom ||
                    _isModifyMode)
                {
                    // In modify mode only the bottom and right dimensions are drawn; the top and
                    // left ones are suppressed there.
                    DA.DrawDimension(dimLeft, dimBot, dimLeft + width * dScale, dimBot, name1,
                       ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * sacle,
                       ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * sacle,
                       true);
                }
                if (ParaManager.Instance.ListDimStyle.Up &&
                   !_isModifyMode)
                {
                    DA.DrawDimension(dimLeft, top, dimLeft + width * dScale, top, name1,
                           ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * sacle,
                           ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * sacle,
                           false);
                }
                if (ParaManager.Instance.ListDimStyle.Right ||
                    _isModifyMode)
                {
                    // With a slab the right dimension moves out to the slab overhang edge so it
                    // does not overlap the web face.
                    double dimRight = dimLeft + width * dScale;
                    if (drawSlabThickness == true)
                    {
                        dimRight += coverNCorLR;
                    }
                    DA.DrawDimension(dimRight, top, dimRight, dimBot, name1,
                           ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * sacle,
                           ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * sacle,
                           false);
                }
                if (ParaManager.Instance.ListDimStyle.Left &&
                   !_isModifyMode)
                {
                    // Mirrors the right side: the left dimension moves out by the same overhang
                    // when the slab is shown.
                    double dimleft = dimLeft;
                    if (drawSlabThickness == true)
                    {
                        dimleft -= coverNCorLR;
                    }
                    DA.DrawDimension(dimleft, top, dimleft, dimBot, name1,
                           ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * sacle,
                           ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * sacle,
                           true);
                }
            }
            // The outline and dimensions are drawn even without rebar. A return of false tells the
            // caller that no bars were drawn; the caller's active layer is put back first.
            if (rbRec == null || rbRec.ExistRebar() == false)
            {
                DA.SetActiveLayer(layer);
                return false;
            }

            // Three line styles: main bars, stirrups and ties, and the spacer style, which is also
            // the one the side bars below are drawn with.
            LineLayerStyle lineLayerStyle2 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Bar];
            LineLayerStyle lineLayerStyle3 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Stirrup];
            LineLayerStyle lineLayerStyle4 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Bar_Spacer];

            short color2 = _isModifyMode ? (short)EntityColor.LightGray : lineLayerStyle2.LineColor;
            short color3 = _isModifyMode ? (short)EntityColor.LightGray : lineLayerStyle3.LineColor;
            short color4 = _isModifyMode ? (short)EntityColor.LightGray : lineLayerStyle4.LineColor;

            //侧面筋
            int sideNum = rbRec.SideBar.Num;
            // The clear height between the top and bottom bar centre lines is split into Num+1
            // equal gaps. Example: height 600, dScale 1, both offsets 35 and two side bars give
            // 530 / 3 = 176.67.
            double sideSpace = (height * dScale - (coverNCorTop + coverNCorBot)) / (rbRec.SideBar.Num + 1);
            int sideDia =
                ParaManager.Instance.Rebars[rbRec.SideBar.Dia].OuterDia;
            // The first (highest) side bar is placed so the group is centred on the section's
            // mid-height. Example: top-300 + 0.5*1*176.67 = top-211.67, and the second bar falls
            // at top-388.33.
            double y = top - 0.5 * height * dScale + 0.5 * (sideNum - 1) * sideSpace;
            // Side bar centres sit cover plus half the side bar's outer diameter in from each web
            // face.
            double xLeft = left + (cover + 0.5 * sideDia * dDiaScale) * dScale;
            double xRight = left + width * dScale - (cover + 0.5 * sideDia * dDiaScale) * dScale;

            bool needDrawStirrup = false;
            // Both branches draw the same left and right pairs of side bars, one pair per row,
            // moving down by sideSpace.
            if (barSec.SType != 2)//筏型的直接将红线画出来，不用画加劲筋
            {
                for (int i = 0; i < sideNum; ++i)
                {
                    // The spacer layer is added again on every pass because the stirrup branch
                    // within the same pass switches to the stirrup layer.
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color4, lineLayerStyle4.LineWeight);
                    DrawRebarSection(DA, rbRec.SideBar.Dia, xLeft, y, dDiaScale, dScale);
                    DrawRebarSection(DA, rbRec.SideBar.Dia, xRight, y, dDiaScale, dScale);
                    if (needDrawStirrup)
                    {
                        DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color3, lineLayerStyle3.LineWeight);
                        double _y = y + sideDia * 0.5 * dScale * dDiaScale;
                        DA.DrawLine(xLeft, _y, xRight, _y);
                    }
                    y -= sideSpace;
                }
            }
            else//筏型按侧面筋的数目画出
            {
                for (int i = 0; i < sideNum; ++i)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color4, lineLayerStyle4.LineWeight);
                    DrawRebarSection(DA, rbRec.SideBar.Dia, xLeft, y, dDiaScale, dScale);
                    DrawRebarSection(DA, rbRec.SideBar.Dia, xRight, y, dDiaScale, dScale);
                    y -= sideSpace;
                }
            }

            //拉筋

            DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color3, lineLayerStyle3.LineWeight);

            // y0 is the centre line of the rebar layer currently being drawn; it is reset for each
            // face.
            double y0 = 0;

            // Top and bottom main bars are drawn only inside this block. With a legs count below 1
            // the method still returns true after the outline and side bars.
            if (rbRec.StirrupBar.Legs >= 1)
            {
                // Bar count of a layer is corner plus middle bars; index 0 of every top and bottom
                // list is read without a count check.
                int nUpMaxNum = rbRec.CornerBar_Top[0].Num + rbRec.MiddleBar_Top[0].Num;
                int nDownMaxNum = rbRec.CornerBar_Bot[0].Num + rbRec.MiddleBar_Bot[0].Num;
                int nUpMaxNum2nd = 0;
                int nDownMaxNum2nd = 0;

                if (rbRec.CornerBar_Top.Count > 1)
                {
                    nUpMaxNum2nd = rbRec.CornerBar_Top[1].Num + rbRec.MiddleBar_Top[1].Num;
                }

                if (rbRec.CornerBar_Bot.Count > 1)
                {
                    nDownMaxNum2nd = rbRec.CornerBar_Bot[1].Num + rbRec.MiddleBar_Bot[1].Num;
                }

                // Each face is rated by its fuller layer among the first two. Example: top layer 0
                // with 2+2 = 4 and layer 1 with 2+4 = 6 give nTopStyle 6.
                int nTopStyle = Math.Max(nUpMaxNum, nUpMaxNum2nd);
                int nBotStyle = Math.Max(nDownMaxNum, nDownMaxNum2nd);

                // When the first and second layers have equal counts and a second layer exists, the
                // second layer's bars are chosen as the reference.
                RebarStruc tmpRebarStruc0 = nUpMaxNum > nUpMaxNum2nd || rbRec.CornerBar_Top.Count <= 1 ? rbRec.CornerBar_Top[0] : rbRec.CornerBar_Top[1];
                // The same layer choice is applied to the middle bars so the corner and middle
                // structures always come from one layer.
                RebarStruc tmpRebarStruc1 = nUpMaxNum > nUpMaxNum2nd || rbRec.CornerBar_Top.Count <= 1 ? rbRec.MiddleBar_Top[0] : rbRec.MiddleBar_Top[1];
                RebarStruc tmpRebarStruc2 = nDownMaxNum > nDownMaxNum2nd || rbRec.CornerBar_Bot.Count <= 1 ? rbRec.CornerBar_Bot[0] : rbRec.CornerBar_Bot[1];
                RebarStruc tmpRebarStruc3 = nDownMaxNum > nDownMaxNum2nd || rbRec.CornerBar_Bot.Count <= 1 ? rbRec.MiddleBar_Bot[0] : rbRec.MiddleBar_Bot[1];
                T_Int_List topIndexList = new T_Int_List();//【存储2排钢筋中个数大的排的每一层的数目】
                T_Double_List deltaOffsetList = new T_Double_List();//【存储2排钢筋中个数大的排的每一层(不同柱距)的钢筋第一支距截面左侧的偏距】

                // The bottom face governs the ties and the alignment only when it has strictly
                // more bars; on a tie the top branch below is taken.
                if (nTopStyle < nBotStyle)
                {
                    //如果有拉筋
                    if (LocateBeamSTP(nBotStyle, rbRec.StirrupBar.Legs, ref topIndexList) > 0)
                    {
                        // The tie helper fills deltaOffsetList through ref. When LocateBeamSTP
                        // returns 0, the list stays empty for the aligned layers below.
                        DrawBeamSTPFromBtm(DA, left, dimBot, top, width, dScale, dDiaScale, tmpRebarStruc2, tmpRebarStruc3, tmpRebarStruc0, topIndexList, ref deltaOffsetList);
                    }
                    DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable, color2, lineLayerStyle2.LineWeight);
                    // The first bottom layer is drawn at the bar centre line coverNCorBot above
                    // the section bottom, spread by the governing count.
                    y0 = top - height * dScale + coverNCorBot;
                    T_Double_List tmp_list = new T_Double_List();
                    DrawBemSpanRebarRowBtm(DA, left, y0, width, dScale, dDiaScale,
                                            rbRec.CornerBar_Bot[0], rbRec.MiddleBar_Bot[0], nBotStyle);

                    // Each gap is multiplied by dScale and dDistanceScale. Example: gap 50, dScale
                    // 1, distance scale 1.2 raises y0 by 60. BotBarSpace needs an entry for every
                    // bottom layer.
                    double space0 = rbRec.BotBarSpace[0];
                    y0 += space0 * dScale * dDistanceScale;
                    for (int i = 1; i < rbRec.CornerBar_Bot.Count; ++i)
                    {
                        DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable,
                                    color2, lineLayerStyle2.LineWeight);
                        // 不同对齐方式的梁钢筋绘制方式不同
                        if (barSec.SType != 2)
                        {
                            // Later bottom layers are placed at the x-offsets produced by the tie
                            // helper, so they line up with the tie legs.
                            DrawBemSpanRebarRowBtmByAlign(DA, y0, width, dScale, dDiaScale, rbRec.CornerBar_Bot[i],
                               rbRec.MiddleBar_Bot[i], deltaOffsetList);
                        }
                        else
                        {
                            DrawBemSpanRebarRowBtm(DA, left, y0, width, dScale, dDiaScale,
                               rbRec.CornerBar_Bot[i], rbRec.MiddleBar_Bot[i], nBotStyle);
                        }
                        DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color3,
                                    lineLayerStyle3.LineWeight);
                        int num_0 = rbRec.CornerBar_Bot[i].Num + rbRec.MiddleBar_Bot[i].Num;
                        int dia_0 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[i].Dia].Dia;
                        // The spacer bar between layers is sized from the layer's nominal
                        // diameter, not the outer diameter used for cover.
                        DrawSpacerBarOver2ndLayer(DA, num_0, dia_0, dDiaScale, dScale, left, y0, width);

                        space0 = rbRec.BotBarSpace[i];
                        y0 += space0 * dScale * dDistanceScale;
                    }

                    // Top layers start at the top bar centre line and move downward.
                    y0 = top - coverNCorTop;
                    // With one bar in the governing top layer, the offsets are reset to a single
                    // centre point with index 0, so top bars line up with the section centre.
                    if (nTopStyle == 1)
                    {
                        deltaOffsetList.Clear();
                        topIndexList.Clear();
                        deltaOffsetList.Add(left + width * dScale / 2);
                        topIndexList.Add(0);
                    }

                    for (int i = 0; i < rbRec.CornerBar_Top.Count; ++i)
                    {
                        DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable, color2, lineLayerStyle2.LineWeight);
                        // 不同对齐方式的梁钢筋绘制方式不同
                        if (barSec.SType != 2)
                        {
                            DrawBemSpanRebarRowTopBySTP(DA, y0, width, dScale,
                                                dDiaScale, rbRec.CornerBar_Top[i],
                                                rbRec.MiddleBar_Top[i], deltaOffsetList, topIndexList);
                        }
                        else
                        {
                            DrawBemSpanRebarRowTop(DA, left, y0, width, dScale, dDiaScale,
                                                rbRec.CornerBar_Top[i],
                                                rbRec.MiddleBar_Top[i], nTopStyle);
                        }
                        // Only layers after the first get a spacer bar, as the first top layer has
                        // no layer above it on that face.
                        if (i > 0)
                        {
                            DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color3,
                                        lineLayerStyle3.LineWeight);
                            int num_1 = rbRec.CornerBar_Top[i].Num + rbRec.MiddleBar_Top[i].Num;
                            int dia_1 = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[i].Dia].Dia;
                            DrawSpacerBarOver2ndLayer(DA, num_1, dia_1, dDiaScale, dScale, left, y0, width);
                        }

                        // y0 moves down by the gap of every layer, including the last; TopBarSpace
                        // needs an entry for each top layer.
                        space0 = rbRec.TopBarSpace[i];
                        y0 -= space0 * dScale * dDistanceScale;
                    }
                }

                else
                {
                    //如果有拉筋
                    if (LocateBeamSTP(nTopStyle, rbRec.StirrupBar.Legs, ref topIndexList) > 0)
                    {
                        // In this branch the top face governs: the tie helper works from the top
                        // layers and fills the offsets for later layers.
                        DrawBeamSTPFromTop(DA, left, dimBot, top, width, dScale, dDiaScale, tmpRebarStruc0, tmpRebarStruc1, tmpRebarStruc2, topIndexList, ref deltaOffsetList);
                    }
                    //如果每排只有1个钢筋，那么绘制1个箍筋
                    else if (nTopStyle == 1)
                    {
                        // When no tie position is found and the top face holds a single bar, one
                        // tie is drawn and a centred offset with index 0 is recorded for the
                        // alignment below.
                        DrawBeamSTPOnlyOne(DA, left, dimBot, top, width, dScale, dDiaScale, rbRec.CornerBar_Top, rbRec.CornerBar_Bot, rbRec);
                        deltaOffsetList.Add(left + width * dScale / 2);
                        topIndexList.Add(0);
                    }

                    DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable, color2, lineLayerStyle2.LineWeight);
                    y0 = top - coverNCorTop;

                    T_Double_List midTopList = new T_Double_List();
                    // The first top layer uses the overload that takes a ref list rather than a
                    // governing count.
                    DrawBemSpanRebarRowTop(DA, left, y0, width, dScale, dDiaScale, rbRec.CornerBar_Top[0],
                                            rbRec.MiddleBar_Top[0], ref midTopList);

                    double space0 = rbRec.TopBarSpace[0];
                    y0 -= space0 * dScale * dDistanceScale;
                    for (int i = 1; i < rbRec.CornerBar_Top.Count; ++i)
                    {
                        DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable,
                                    color2, lineLayerStyle2.LineWeight);
                        // A later top layer falls back to the plain spread when method setting 2
                        // is active and that layer has exactly one bar, or when SType is 2.
                        // Otherwise it aligns to the tie offsets.
                        if ((ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod == 2 &&
                            (rbRec.CornerBar_Top[i].Num + rbRec.MiddleBar_Top[i].Num == 1))
                            || barSec.SType == 2)
                        {
                            DrawBemSpanRebarRowTop(DA, left, y0, width, dScale, dDiaScale, rbRec.CornerBar_Top[i],
                                              rbRec.MiddleBar_Top[i], nTopStyle);
                        }
                        else
                        {
                            DrawBemSpanRebarRowTopByAlign(DA, y0, width, dScale, dDiaScale, rbRec.CornerBar_Top[i],
                                              rbRec.MiddleBar_Top[i], deltaOffsetList);
                        }
                        DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color3,
                                    lineLayerStyle3.LineWeight);
                        int num_0 = rbRec.CornerBar_Top[i].Num + rbRec.MiddleBar_Top[i].Num;
                        int dia_0 = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[i].Dia].Dia;
                        DrawSpacerBarOver2ndLayer(DA, num_0, dia_0, dDiaScale, dScale, left, y0, width);

                        space0 = rbRec.TopBarSpace[i];
                        y0 -= space0 * dScale * dDistanceScale;
                    }
                    // The bottom face is then drawn upward from the bottom bar centre line.
                    y0 = top - height * dScale + coverNCorBot;

                    for (int i = 0; i < rbRec.CornerBar_Bot.Count; ++i)
                    {
                        DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable, color2, lineLayerStyle2.LineWeight);
                        // For bottom layers this test looks only at the corner-bar count of the
                        // layer, not corner plus middle.
                        if ((ParaManager.Instance.BeamCode.RebarOnlyOneInSecondLayerMethod == 2 &&
                            (rbRec.CornerBar_Bot[i].Num == 1)) || barSec.SType == 2)
                        {
                            DrawBemSpanRebarRowBtm(DA, left, y0, width, dScale, dDiaScale, rbRec.CornerBar_Bot[i],
                                rbRec.MiddleBar_Bot[i], nBotStyle);
                        }
                        else
                        {
                            // Bottom layers are placed using both the tie offsets and the index
                            // list, so they share columns with the governing top face.
                            DrawBemSpanRebarRowBtmBySTP(DA, y0, width, dScale, dDiaScale, rbRec.CornerBar_Bot[i],
                                rbRec.MiddleBar_Bot[i], deltaOffsetList, topIndexList);
                        }
                        // As on the top face, spacer bars are added only for the second and later
                        // bottom layers.
                        if (i > 0)
                        {
                            DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color3,
                                        lineLayerStyle3.LineWeight);
                            int num_1 = rbRec.CornerBar_Bot[i].Num + rbRec.MiddleBar_Bot[i].Num;
                            int dia_1 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[i].Dia].Dia;
                            DrawSpacerBarOver2ndLayer(DA, num_1, dia_1, dDiaScale, dScale, left, y0, width);
                        }

                        space0 = rbRec.BotBarSpace[i];
                        y0 += space0 * dScale * dDistanceScale;
                    }
                }
            }
            // The caller's layer is made active again; true reports that the rebar part was
            // reached.
            DA.SetActiveLayer(layer);
            return true;
        }
    }
}
