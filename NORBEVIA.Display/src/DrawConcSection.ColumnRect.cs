/*
 * Draws reinforced-concrete column cross-sections through a VCadDrawTool: DrawColSectionRect draws
 * the concrete outline, optional dimensions, corner and middle main bars, SRC sub bars and hoops,
 * while DrawColSectionRectHoop draws only the hoops for the same geometry. Both size the outline
 * from the section extents, swap width and height when the view is turned 90 degrees, and set a
 * rotation base point at the outline centre before any bar is placed. The RC and SRC middle-bar
 * helpers and the sub-bar helper receive the unrotated W and H plus a top-left reference point,
 * and pass rotAng on with every bar they draw. The round-section helpers place bars on a circle
 * around a given centre, and the public DrawColSectionRound forwards to an overload with isSectI
 * set to true. In modify mode, every layer colour is forced to 7 and dimension sizes use a fixed
 * factor of 180.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using DrawLib;

namespace NORBEVIA.Display
{
    /// <summary>
    /// 콘크리트 단면 배근 그림을 Drawing하는 Class
    /// </summary>
    public partial class DrawConcSection
    {
        #region [Scale 조정] 복잡한 Algorithm
        /// <summary>
        /// 기둥 배근 Rect 단층단면을 Drawing 한다
        /// </summary>
        private bool DrawColSectionRect(ColSectPart part, bool isSectI, VCadDrawTool DA, BarSection barSec, ColSecRebar colBar,
            double xCenter, double yTop, double dScale)
        {
            // The active layer is saved here and set again once the outline and dimensions are
            // done, so adding the section and dimension layers does not leave the caller on a
            // different layer.
            string sCurLayer = DA.GetActiveLayer();

            // dPlotScale is the reciprocal of the drawing scale, so a drawing scale of 0.01 gives
            // 100; it sizes dimension text and offsets in plot units.
            double dPlotScale = 1 / DA.GetDrawingScales();

            // Style 설정
            double fTextHeight = ParaManager.Instance.TextStyle_List[(int)TextStyleName.CADDimension].Height;

            // Extents default to the overall concrete size of the section. With isSectI, they come
            // instead from the stiffness extents on either side of the centroid, so Czm 300 plus
            // Czp 300 gives H 600.
            double H = barSec.GetMaxHeight_SRCConc();
            double W = barSec.GetMaxWidth_SRCConc();
            if (isSectI)
            {
                H = barSec.SectI.Stiffness.Czm + barSec.SectI.Stiffness.Czp;
                W = barSec.SectI.Stiffness.Cym + barSec.SectI.Stiffness.Cyp;
            }

            // When the angle counts as a 90-degree turn, the drawn outline swaps width and height,
            // so a 400 wide by 600 high section is drawn 600 wide and 400 high.
            double rotAng = GetRotateAngle(true);
            bool isRot90 = IsRotate90(rotAng);

            double dTmpW = isRot90 ? H : W;
            double dTmpH = isRot90 ? W : H;
            // The rotation base point is the centre of the drawn rectangle, so every bar that is
            // later drawn with rotAng turns about the middle of the outline.
            double left = GetLeftPosition(xCenter, dTmpW * dScale, dPlotScale, true);
            double top = GetTopPosition(yTop, dPlotScale, true);
            SetRotateBasePoiont(left + dTmpW * dScale / 2, top - dTmpH * dScale / 2);

            // Section
            LineLayerStyle lineLS = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.UG_SecCR];
            // Modify mode overrides the style colour with 7. The same rule is repeated for the
            // dimension, rebar and stirrup layers.
            short color = this._isModifyMode == true ? (short)7 : lineLS.LineColor;
            DA.AddLayer(lineLS.Name, lineLS.LineType_Visable, color, lineLS.LineWeight);

            // pt1 is the bottom-left corner because DrawRect takes a lower-left point plus width
            // and height. pt2, pt3 and pt4 go clockwise from the top-left corner.
            MathLib.Point2D pt1 = new MathLib.Point2D(left, top - dTmpH * dScale), // 좌하자
                          pt2 = new MathLib.Point2D(left, top),               // 좌상자
                          pt3 = new MathLib.Point2D(left + dTmpW * dScale, top),              // 우상자
                          pt4 = new MathLib.Point2D(left + dTmpW * dScale, top - dTmpH * dScale);     // 우하자
            DA.DrawRect(pt1.x, pt1.y, dTmpW * dScale, dTmpH * dScale);					// 단면

            // Dimensions are left out for the EBC shape, and also when column dimension display is
            // switched off.
            bool isDrawDim = barSec.Shape.Equals("EBC") == false;
            if (isDrawDim && ParaManager.Instance.ColumnListStyle.ColumnDimVisible)
            {
                LineLayerStyle lineMLS = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.UG_SecD];
                TextLayerStyle textTLS = ParaManager.Instance.TextLayerStyle_List[(int)TextLayerStyleType.ColSecDim];
                TextStyle textS = ParaManager.Instance.TextStyle_List[(int)TextStyleName.CADDimension];
                short lineColor = this._isModifyMode == true ? (short)7 : lineMLS.LineColor;
                short textColor = this._isModifyMode == true ? (short)7 : textTLS.Color;
                // In modify mode the text height, arrow marks and offsets are all sized with the
                // fixed factor 180 instead of the plot scale.
                double dimScale = this._isModifyMode == true ? 180.0 : dPlotScale;
                DA.AddLayer(lineMLS.Name, lineMLS.LineType_Visable, lineColor, lineMLS.LineWeight);
                // Text Style
                double dDimTextHeight = textS.Height * dimScale;
                string sDimTextStyle = textS.Name;
                // If the style registered under this name has a height other than the needed one,
                // a new name with the rounded height appended is used. For example, a style height
                // of 2.5 with dimScale 100 needs 250, so "250" is appended and styles of different
                // heights can exist side by side.
                if (NORBEVIA.MathLib.Constants.NotEquals(DA.GetTextStyle(sDimTextStyle).Height, dDimTextHeight))
                {
                    sDimTextStyle = string.Format("{0}{1}", sDimTextStyle, Math.Round(dDimTextHeight));
                }

                DA.AddTextStyle(sDimTextStyle, textS.Font, dDimTextHeight, textS.Underline, textS.Bold, textS.Italic);
                // Dimension Style
                string sDimStyleName = string.Format("ColSectDimStyle_{0}", Math.Round(1 / dScale * 100));
                short iDimPrecision = AxisDraw.GetDimDecimalPrecisionByUnit();
                // The measurement factor 1/dScale times UnitLengthFactor turns drawn lengths back
                // into model lengths. A 600 section drawn at dScale 0.02 is 12 units long and
                // reads as 600 times UnitLengthFactor.
                DA.AddDimStyle(
                    sDimStyleName, sDimTextStyle, dDimTextHeight,
                    (short)1,
                    (short)0, (short)0,
                    iDimPrecision, textColor,
                    (int)ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * dimScale,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * dimScale,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dimScale,
                    1.0,
                    1 / dScale * ParaManager.Instance.UnitLengthFactor,
                    ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
                // In modify mode, the bottom and right dimensions are always drawn and the top and
                // left ones never are. Otherwise each side follows its own flag in ListDimStyle.
                DA.ModifyDimPrecision(sDimStyleName, iDimPrecision);
                // Dimension
                if (ParaManager.Instance.ListDimStyle.Bottom || this._isModifyMode == true)
                    DA.DrawDimension(
                        pt1.x, pt1.y,
                        pt4.x, pt4.y,
                        sDimStyleName,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale,
                        true);
                // The top dimension runs from the top-left corner to the top-right corner.
                if (ParaManager.Instance.ListDimStyle.Up && this._isModifyMode == false)
                    DA.DrawDimension(
                        pt2.x, pt2.y,
                        pt3.x, pt3.y,
                        sDimStyleName,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale,
                        false);
                if (ParaManager.Instance.ListDimStyle.Right || this._isModifyMode == true)
                    DA.DrawDimension(
                        pt3.x, pt3.y,
                        pt4.x, pt4.y,
                        sDimStyleName,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale,
                        false);
                // The left dimension runs downward from the top-left corner to the bottom-left
                // corner.
                if (ParaManager.Instance.ListDimStyle.Left && this._isModifyMode == false)
                    DA.DrawDimension(
                        pt2.x, pt2.y,
                        pt1.x, pt1.y,
                        sDimStyleName,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale,
                        true);
            }

            // When there is no rebar data, the method returns false after the outline and any
            // dimensions have already been drawn. So false here means "outline only" rather than
            // "nothing drawn".
            DA.SetActiveLayer(sCurLayer);
            if (colBar == null || false == colBar.ExistRebar())
            {
                return false;
            }

            ColSecRebarRec colKindBar = (colBar as ColSecRebarRec);
            LineLayerStyle rebarLS = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Rebar];
            color = this._isModifyMode == true ? (short)7 : rebarLS.LineColor;
            DA.AddLayer(rebarLS.Name, rebarLS.LineType_Visable, color, rebarLS.LineWeight);
            // 주근
            double rebarDiaScale = ParaManager.Instance.ColumnListStyle.DiaScale;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            double dRebarCornerDia = ParaManager.Instance.Rebars[colKindBar.CornerBar.Dia].OuterDia * rebarDiaScale;
            // Corner bar centres sit in from each outline corner by the inner cover plus half the
            // scaled bar diameter, times dScale. For example, cover 40, outer diameter 25,
            // DiaScale 1 and dScale 0.02 give (40 + 12.5) × 0.02 = 1.05 drawing units in both x
            // and y.
            double dRebarCornerCoverInnerToCenter = (coverInner + dRebarCornerDia * 0.5) * dScale;
            // The four corner bars are placed from the already swapped corners pt2, pt3, pt1 and
            // pt4, so these calls take no rotation angle.
            DrawRebarSection(DA, colKindBar.CornerBar.Dia, pt2.x + dRebarCornerCoverInnerToCenter, pt2.y - dRebarCornerCoverInnerToCenter, rebarDiaScale, dScale);
            DrawRebarSection(DA, colKindBar.CornerBar.Dia, pt3.x - dRebarCornerCoverInnerToCenter, pt3.y - dRebarCornerCoverInnerToCenter, rebarDiaScale, dScale);
            DrawRebarSection(DA, colKindBar.CornerBar.Dia, pt1.x + dRebarCornerCoverInnerToCenter, pt1.y + dRebarCornerCoverInnerToCenter, rebarDiaScale, dScale);
            DrawRebarSection(DA, colKindBar.CornerBar.Dia, pt4.x - dRebarCornerCoverInnerToCenter, pt4.y + dRebarCornerCoverInnerToCenter, rebarDiaScale, dScale);

            // For the top and bottom middle bars, the x inset reuses the corner inset while the y
            // inset uses their own diameter. The RC helper receives both values; the SRC helper
            // receives only the corner inset.
            double dRebarMiddleBDia = ParaManager.Instance.Rebars[colKindBar.MiddleBar_B.Dia].OuterDia * rebarDiaScale;                                        // Short side Rebar Diameter based on Current Dia Scale
            double dRebarMiddleBXPosToCenter = dRebarCornerCoverInnerToCenter;                                                                                      // Rebar Horizontal Position from left/right line based on Current Dia Scale 
            double dRebarMiddleBYPosToCenter = (coverInner + dRebarMiddleBDia * 0.5) * dScale;                                                                               // Rebar Vertical Position from top/bottom line based on Current Dia Scale
            // The middle-bar helpers work against the unrotated W and H from a top-left reference.
            // When the view is turned 90 degrees, that reference is pt1 turned by rotAng about the
            // centre set above.
            MathLib.Point2D ptRebarM = isRot90 ? GetRotatedPoint(pt1, rotAng) : pt2;
            // SType 2 selects the SRC layout, in which middle bars pack inward from the corners at
            // net spacing. Any other type spreads them evenly between the corner bars.
            if (barSec.SType != 2)  // RC
            {
                DrawColSectionRec_MainMiddleB_RC(DA, colKindBar,
                W, H,
                ptRebarM.x, ptRebarM.y,
                dRebarMiddleBXPosToCenter, dRebarMiddleBYPosToCenter,
                rebarDiaScale, dScale,
                rotAng);
            }
            else
            {
                DrawColSectionRec_MainMiddleB_SRC(DA, colKindBar,
                W, H,
                ptRebarM.x, ptRebarM.y,
                dRebarCornerCoverInnerToCenter,
                rebarDiaScale, dScale,
                rotAng);
            }
            // Long side Rebar Diameter based on Current Dia Scale
            double dRebarMiddleHDia = ParaManager.Instance.Rebars[colKindBar.MiddleBar_H.Dia].OuterDia * rebarDiaScale;
            // Rebar Horizontal Position from left/right line based on Current Dia Scale                            
            double dRebarMiddleHXPosToCenter = (coverInner + dRebarMiddleHDia * 0.5) * dScale;
            double dRebarMiddleHYPosToCenter = dRebarCornerCoverInnerToCenter;         // Rebar Vertical Position from top/bottom line based on Current Dia Scale
            if (barSec.SType != 2)  // RC
            {
                DrawColSectionRec_MainMiddleH_RC(DA, colKindBar,
                W, H,
                ptRebarM.x, ptRebarM.y,
                dRebarMiddleHXPosToCenter, dRebarMiddleHYPosToCenter,
                rebarDiaScale, dScale,
                rotAng);
            }
            else
            {
                DrawColSectionRec_MainMiddleH_SRC(DA, colKindBar,
                W, H,
                ptRebarM.x, ptRebarM.y,
                dRebarCornerCoverInnerToCenter,
                rebarDiaScale, dScale,
                rotAng);
            }

            // SRC, CFT 인 경우 부대근
            if (barSec.SType == 2)
            {
                // Sub bars are drawn only for SType 2. They take the same unrotated reference
                // point and rotAng as the middle bars.
                DrawColSectionRec_SubRebar(DA, colKindBar,
                    W, H,
                    ptRebarM.x, ptRebarM.y,
                    rebarDiaScale, dScale,
                    rotAng);
            }

            // Hoop 전단철근
            int numHeight = colKindBar.MiddleBar_H.Num;
            // Each hoop direction counts the middle bars plus the two corner bars, so numBarB is
            // MiddleBar_B.Num + 2. When the view is turned 90 degrees, it comes from the H side
            // instead.
            int numBreadth = colKindBar.MiddleBar_B.Num;
            LineLayerStyle stirrupLS = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Stirrup];
            color = this._isModifyMode == true ? (short)7 : stirrupLS.LineColor;
            DA.AddLayer(stirrupLS.Name, stirrupLS.LineType_Visable, color, stirrupLS.LineWeight);

            // Leg counts are chosen by the column part: joint, i end, j end or middle. Any other
            // value falls back to the middle counts. The B and H counts are swapped when the view
            // is turned 90 degrees, so they match the drawn orientation.
            HoopStruc1 hoopBar = (colBar.HoopBar as HoopStruc1);

            int numBarB = !isRot90 ? numBreadth + 2 : numHeight + 2;
            int legsBreadth;
            int legsHeight;
            switch (part)
            {
                case ColSectPart.BeamColumnConn: // 보-기둥연결지점
                    legsBreadth = !isRot90 ? hoopBar.Legs_B_Jnt : hoopBar.Legs_H_Jnt;
                    legsHeight = !isRot90 ? hoopBar.Legs_H_Jnt : hoopBar.Legs_B_Jnt;
                    break;
                case ColSectPart.EndI: // 기둥 i단부
                    legsBreadth = !isRot90 ? hoopBar.Legs_B_EndI : hoopBar.Legs_H_EndI;
                    legsHeight = !isRot90 ? hoopBar.Legs_H_EndI : hoopBar.Legs_B_EndI;
                    break;
                case ColSectPart.EndJ: // 기둥 j 단부
                    legsBreadth = !isRot90 ? hoopBar.Legs_B_EndJ : hoopBar.Legs_H_EndJ;
                    legsHeight = !isRot90 ? hoopBar.Legs_H_EndJ : hoopBar.Legs_B_EndJ;
                    break;
                case ColSectPart.Middle: // 기둥 중앙부
                default:   // 예외상황
                    legsBreadth = !isRot90 ? hoopBar.Legs_B : hoopBar.Legs_H;
                    legsHeight = !isRot90 ? hoopBar.Legs_H : hoopBar.Legs_B;
                    break;
            }
            T_Int_List legsDistBar = new T_Int_List();
            int numBarH = !isRot90 ? numHeight + 2 : numBreadth + 2;
            T_Int_List legsDistLegs = new T_Int_List();
            // LocateColHoop fills the leg position lists. Hoops are drawn only when both
            // directions give a positive result; otherwise the method still returns true with bars
            // but no hoops.
            if (LocateColHoop(numBarB, legsBreadth, ref legsDistBar) > 0 && LocateColHoop(numBarH, legsHeight, ref legsDistLegs) > 0)
            {
                // ptHoopLT holds pt1, the bottom-left corner, and ptHoopLB holds pt3, the
                // top-right corner. Together they are the diagonal corners that bound the outline.
                MathLib.Point2D ptHoopLT = pt1;
                MathLib.Point2D ptHoopLB = pt3;
                // The inset passed to DrawColHoop is half the scaled corner bar diameter, already
                // multiplied by dScale.
                DrawColHoop(DA, ptHoopLT.x, ptHoopLT.y, ptHoopLB.x, ptHoopLB.y,
                    dScale, dRebarCornerDia * 0.5 * dScale,
                    numBarB, numBarH, legsDistBar, legsDistLegs, rotAng);
            }
            // Reaching this point means the rebar data existed and the bars were drawn.
            return true;
        }

        /// <summary>
        /// Repeats the outline sizing, rotation base point and leg selection of DrawColSectionRect,
        /// but draws only the hoops, through DrawColHoopWithSize, which also receives the hoop
        /// diameter. It draws no outline, dimensions or bars, and returns false when there is no
        /// rebar data.
        /// </summary>
        private bool DrawColSectionRectHoop(ColSectPart part, bool isSectI, VCadDrawTool DA, BarSection barSec, ColSecRebar colBar,
            double xCenter, double yTop, double dScale)
        {
            string sCurLayer = DA.GetActiveLayer();

            double dPlotScale = 1 / DA.GetDrawingScales();

            double H = barSec.GetMaxHeight_SRCConc();
            double W = barSec.GetMaxWidth_SRCConc();
            if (isSectI)
            {
                H = barSec.SectI.Stiffness.Czm + barSec.SectI.Stiffness.Czp;
                W = barSec.SectI.Stiffness.Cym + barSec.SectI.Stiffness.Cyp;
            }

            double rotAng = GetRotateAngle(true);
            bool isRot90 = IsRotate90(rotAng);

            double dTmpW = isRot90 ? H : W;
            double dTmpH = isRot90 ? W : H;
            double left = GetLeftPosition(xCenter, dTmpW * dScale, dPlotScale, true);
            double top = GetTopPosition(yTop, dPlotScale, true);
            // The rotation base point must be set here too, because the hoops are drawn with
            // rotAng about the outline centre.
            SetRotateBasePoiont(left + dTmpW * dScale / 2, top - dTmpH * dScale / 2);

            MathLib.Point2D
                pt1 = new MathLib.Point2D(left, top - dTmpH * dScale), // 좌하자
                pt3 = new MathLib.Point2D(left + dTmpW * dScale, top);              // 우상자

            if (colBar == null || false == colBar.ExistRebar())
            {
                return false;
            }

            ColSecRebarRec colKindBar = (colBar as ColSecRebarRec);
            // 주근
            double rebarDiaScale = ParaManager.Instance.ColumnListStyle.DiaScale;
            // Only the corner bar diameter is needed here, to set the hoop inset from the outline
            // corners.
            double dRebarCornerDia = ParaManager.Instance.Rebars[colKindBar.CornerBar.Dia].OuterDia * rebarDiaScale;

            // 전단철근
            int numHeight = colKindBar.MiddleBar_H.Num;
            int numBreadth = colKindBar.MiddleBar_B.Num;
            LineLayerStyle stirrupLS = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Stirrup];
            short color = this._isModifyMode == true ? (short)7 : stirrupLS.LineColor;
            DA.AddLayer(stirrupLS.Name, stirrupLS.LineType_Visable, color, stirrupLS.LineWeight);

            HoopStruc1 hoopBar = (colBar.HoopBar as HoopStruc1);

            int numBarB = !isRot90 ? numBreadth + 2 : numHeight + 2;
            int legsBreadth;
            int legsHeight;
            switch (part)
            {
                case ColSectPart.BeamColumnConn: // 보-기둥연결지점
                    legsBreadth = !isRot90 ? hoopBar.Legs_B_Jnt : hoopBar.Legs_H_Jnt;
                    legsHeight = !isRot90 ? hoopBar.Legs_H_Jnt : hoopBar.Legs_B_Jnt;
                    break;
                case ColSectPart.EndI: // 기둥 i단부
                    legsBreadth = !isRot90 ? hoopBar.Legs_B_EndI : hoopBar.Legs_H_EndI;
                    legsHeight = !isRot90 ? hoopBar.Legs_H_EndI : hoopBar.Legs_B_EndI;
                    break;
                case ColSectPart.EndJ: // 기둥 j 단부
                    legsBreadth = !isRot90 ? hoopBar.Legs_B_EndJ : hoopBar.Legs_H_EndJ;
                    legsHeight = !isRot90 ? hoopBar.Legs_H_EndJ : hoopBar.Legs_B_EndJ;
                    break;
                case ColSectPart.Middle: // 기둥 중앙부
                default:   // 예외상황
                    legsBreadth = !isRot90 ? hoopBar.Legs_B : hoopBar.Legs_H;
                    legsHeight = !isRot90 ? hoopBar.Legs_H : hoopBar.Legs_B;
                    break;
            }
            T_Int_List legsDistBar = new T_Int_List();
            int numBarH = !isRot90 ? numHeight + 2 : numBreadth + 2;
            T_Int_List legsDistLegs = new T_Int_List();
            if (LocateColHoop(numBarB, legsBreadth, ref legsDistBar) > 0 && LocateColHoop(numBarH, legsHeight, ref legsDistLegs) > 0)
            {
                DrawColHoopWithSize(DA, pt1.x, pt1.y, pt3.x, pt3.y,
                    dScale, dRebarCornerDia * 0.5 * dScale,
                    numBarB, numBarH,
                    legsDistBar, legsDistLegs,
                    rotAng, hoopBar.Dia);
            }
            return true;
        }

        /// <summary>
        /// 주근을 그린다 Rect
        /// </summary>
        private void DrawColSectionRec_MainMiddleB_RC(VCadDrawTool DA, ColSecRebarRec rbRec,
            double dW, double dH, double xPosLeft, double yTop, double dLayX, double dLayY,
            double dDiaScale, double dScale, double rotAng)
        {
            // Places MiddleBar_B.Num bars on the top and bottom edges, evenly between the corner
            // bars, so 2 × Num bars are drawn in all.
            int rebarNum = rbRec.MiddleBar_B.Num;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            double middleOuterDia = ParaManager.Instance.Rebars[rbRec.MiddleBar_B.Dia].OuterDia;
            double cornerOuterDia = ParaManager.Instance.Rebars[rbRec.CornerBar.Dia].OuterDia;
            cornerOuterDia *= dDiaScale;

            // The distance between corner bar centres is W minus two covers and one scaled corner
            // diameter, split into Num + 1 gaps. For example, W 600, cover 40, corner 25, dScale
            // 0.02 and 3 bars give (600 − 80 − 25) × 0.02 / 4 = 2.475.
            double rebarSpace = (dW - coverInner * 2.0 - cornerOuterDia) * dScale / (rebarNum + 1);
            // xStart begins on the corner bar centre line and steps before each draw, so the first
            // bar lands one gap right of the corner bar and the Num + 1 gaps end on the right
            // corner centre.
            double xStart = xPosLeft + dLayX;
            double yPosMTop = yTop - dLayY;
            // The bottom row uses the same inset measured up from the bottom edge.
            double yPosMBottom = yTop - dH * dScale + dLayY;
            for (int i = 0; i < rebarNum; i++)
            {
                xStart += rebarSpace;
                DrawRebarSection(DA, rbRec.MiddleBar_B.Dia, xStart, yPosMTop, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_B.Dia, xStart, yPosMBottom, dDiaScale, dScale, rotAng);
            }
        }
        private void DrawColSectionRec_MainMiddleB_SRC(VCadDrawTool DA, ColSecRebarRec rbRec,
            double dW, double dH, double xPosLeft, double yTop, double dLay,
            double dDiaScale, double dScale, double rotAng)
        {
            // Packs the bars inward from both corners along the top and bottom edges, one
            // centre-to-centre offset at a time. Each pass draws four bars, and Num / 2 uses
            // integer division, so Num 4 and Num 5 both give two passes.
            int rebarNum = rbRec.MiddleBar_B.Num;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;                        // Concrete Cover from the Inner Surface of hoop
            double middleOuterDia = ParaManager.Instance.Rebars[rbRec.MiddleBar_B.Dia].OuterDia;
            middleOuterDia *= dDiaScale;
            double rebarSpace = MainRebarNetSpace(rbRec.MiddleBar_B.Dia);
            // The centre spacing is the net clear space plus the scaled bar diameter. For example,
            // a net space of 40 and a diameter of 25 at dScale 0.02 give 1.3.
            double rebarOffset = (rebarSpace + middleOuterDia) * dScale;

            // Both starts sit on the corner bar centre lines, and the first step moves one offset
            // inward before drawing.
            double xStartL = xPosLeft + dLay;
            double xStartR = xPosLeft + dW * dScale - dLay;
            double yPosMTop = yTop - dLay;
            double yPosMBottom = yTop - dH * dScale + dLay;
            for (int i = 0; i < rebarNum / 2; i++)
            {
                xStartL += rebarOffset;
                xStartR -= rebarOffset;
                DrawRebarSection(DA, rbRec.MiddleBar_B.Dia, xStartL, yPosMTop, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_B.Dia, xStartR, yPosMTop, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_B.Dia, xStartL, yPosMBottom, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_B.Dia, xStartR, yPosMBottom, dDiaScale, dScale, rotAng);
            }
        }
        /// <summary>
        /// 주근을 그린다 Rect
        /// </summary>
        private void DrawColSectionRec_MainMiddleH_RC(VCadDrawTool DA, ColSecRebarRec rbRec,
            double dW, double dH, double xPosLeft, double yTop, double dLayX, double dLayY,
            double dDiaScale, double dScale, double rotAng)
        {
            // Places MiddleBar_H.Num bars on the left and right edges, evenly between the corner
            // bars. It steps down from the top corner line using the H span in the same way the B
            // helper uses W.
            int rebarNum = rbRec.MiddleBar_H.Num;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            double middleOuterDia = ParaManager.Instance.Rebars[rbRec.MiddleBar_H.Dia].OuterDia;
            double cornerOuterDia = ParaManager.Instance.Rebars[rbRec.CornerBar.Dia].OuterDia;
            cornerOuterDia *= dDiaScale;

            // For example, H 600, cover 40, corner 25, dScale 0.02 and 3 bars give a downward step
            // of (600 − 80 − 25) × 0.02 / 4 = 2.475.
            double rebarSpace = (dH - coverInner * 2.0 - cornerOuterDia) * dScale / (rebarNum + 1);
            double yStart = yTop - dLayY;
            double xPosMLeft = xPosLeft + dLayX;
            // The right column uses the same inset measured in from the right edge.
            double xPosMRight = xPosLeft + dW * dScale - dLayX;
            for (int i = 0; i < rebarNum; i++)
            {
                yStart -= rebarSpace;
                DrawRebarSection(DA, rbRec.MiddleBar_H.Dia, xPosMLeft, yStart, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_H.Dia, xPosMRight, yStart, dDiaScale, dScale, rotAng);
            }
        }
        private void DrawColSectionRec_MainMiddleH_SRC(VCadDrawTool DA, ColSecRebarRec rbRec,
            double dW, double dH, double xPosLeft, double yTop, double dLay,
            double dDiaScale, double dScale, double rotAng)
        {
            // Packs the bars along the left and right edges, stepping down from the top corner and
            // up from the bottom corner. Like the B version, it draws four bars per pass for Num /
            // 2 passes.
            int rebarNum = rbRec.MiddleBar_H.Num;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            double middleOuterDia = ParaManager.Instance.Rebars[rbRec.MiddleBar_H.Dia].OuterDia;
            middleOuterDia *= dDiaScale;
            double rebarSpace = MainRebarNetSpace(rbRec.MiddleBar_B.Dia);
            double rebarOffset = (rebarSpace + middleOuterDia) * dScale;

            double yStartT = yTop - dLay;
            double yStartB = yTop - dH * dScale + dLay;
            double xPosMLeft = xPosLeft + dLay;
            double xPosMRight = xPosLeft + dW * dScale - dLay;
            for (int i = 0; i < rebarNum / 2; i++)
            {
                yStartT -= rebarOffset;
                yStartB += rebarOffset;
                DrawRebarSection(DA, rbRec.MiddleBar_H.Dia, xPosMLeft, yStartT, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_H.Dia, xPosMLeft, yStartB, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_H.Dia, xPosMRight, yStartT, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.MiddleBar_H.Dia, xPosMRight, yStartB, dDiaScale, dScale, rotAng);
            }
        }

        private void DrawColSectionRound_MainRebar_RC(VCadDrawTool DA, double dScale, double dD,
            double cenX, double cenY, ColSecRebarCircle rbCircle, out int iDia, out double dRebarR)
        {
            // Spreads MainBar.Num bars evenly around a circle. Through the out parameters it
            // returns the scaled diameter, truncated to an int, and the bar circle radius in
            // drawing units.
            double rebarDiaScale = ParaManager.Instance.ColumnListStyle.DiaScale;
            iDia = ParaManager.Instance.Rebars[rbCircle.MainBar.Dia].OuterDia;
            iDia = (int)(iDia * rebarDiaScale);

            // The angle step is 2π / Num, starting at angle 0 to the right of the centre. For
            // example, 8 bars sit every 45 degrees.
            double dAngleH = 2 * Math.PI / rbCircle.MainBar.Num;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            // The bar circle radius is half of D minus the bar diameter, less the cover, times
            // dScale. For example, D 600, bar 25, cover 40 and dScale 0.02 give (287.5 − 40) ×
            // 0.02 = 4.95.
            dRebarR = ((dD - iDia) * 0.5 - coverInner) * dScale;
            for (int i = 0; i < rbCircle.MainBar.Num; i++)
            {
                DrawRebarSection(DA,
                    rbCircle.MainBar.Dia,
                    dRebarR * Math.Cos(dAngleH * i) + cenX,
                    dRebarR * Math.Sin(dAngleH * i) + cenY,
                    rebarDiaScale, dScale);
            }
        }

        private void DrawColSectionRound_MainRebar_SRC(VCadDrawTool DA, double dScale, double dD,
            double cenX, double cenY, ColSecRebarCircle rbCircle, out int iDia, out double dRebarR)
        {
            // Groups the bars into four clusters centred on 45, 135, 225 and 315 degrees, at net
            // clear spacing, instead of spreading them evenly around the circle.
            double rebarDiaScale = ParaManager.Instance.ColumnListStyle.DiaScale;
            iDia = ParaManager.Instance.Rebars[rbCircle.MainBar.Dia].OuterDia;
            iDia = (int)(iDia * rebarDiaScale);

            // The remainder of Num/4 adds one bar to each of the first quadrants, so 10 bars give
            // 3, 3, 2 and 2.
            int densityPerQuad = rbCircle.MainBar.Num / 4;
            // densityPerQuad is the base number of bars in each quadrant.
            double rebarSpace = MainRebarNetSpace(rbCircle.MainBar.Dia);
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            dRebarR = ((dD - iDia) * 0.5 - coverInner) * dScale;
            double fFullSecArcDist = dRebarR * 2.0 * Math.PI;
            // Dividing the arc length by the circumference and multiplying by 2π turns the centre
            // spacing into an angle, which is simply length over radius. Both values are in dScale
            // units, so a spacing of 65 at dScale 0.02 on radius 4.95 gives about 0.263 rad.
            double rebarCenToCenDist = (rebarSpace + iDia) / fFullSecArcDist * 2 * Math.PI * dScale;

            // arcStart places a cluster of densityPerQuad bars symmetrically about π/4.
            double arcStart = Math.PI / 4.0 - (densityPerQuad - 1) / 2.0 * rebarCenToCenDist;
            double arc = 0.0;
            for (int quad = 0; quad < 4; quad++)
            {
                int densityInQuad = densityPerQuad + (quad < rbCircle.MainBar.Num % 4 ? 1 : 0);
                for (int i = 0; i < densityInQuad; i++)
                {
                    // A quadrant with an extra bar shifts back half a step, so its cluster stays
                    // centred on that quadrant's 45-degree line. With 10 bars, quadrant 0 has bars
                    // at π/4 − step, π/4 and π/4 + step.
                    arc = arcStart - (densityInQuad - densityPerQuad) / 2.0 * rebarCenToCenDist + i * rebarCenToCenDist + quad * Math.PI / 2.0;
                    DrawRebarSection(DA,
                    rbCircle.MainBar.Dia,
                    dRebarR * Math.Cos(arc) + cenX,
                    dRebarR * Math.Sin(arc) + cenY,
                    rebarDiaScale, dScale);
                }
            }
        }


        private void DrawColSectionRec_SubRebar(VCadDrawTool DA, ColSecRebarRec rbRec,
            double dW, double dH, double xPosLeft, double yTop,
            double dDiaScale, double dScale, double rotAng)
        {
            // Returns without drawing when no sub bar diameter is set or the count is zero or
            // less. Otherwise it places Num bars on each of the four edges, in the stretch left
            // between the packed middle-bar clusters.
            if (rbRec.SubBar.Dia == String.Empty || rbRec.SubBar.Num <= 0)
            {
                return;
            }
            int rebarNum = rbRec.SubBar.Num;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            double subOuterDia = ParaManager.Instance.Rebars[rbRec.SubBar.Dia].OuterDia;
            subOuterDia *= dDiaScale;

            // This inset, based on the sub bar's own diameter, fixes the four edge lines the sub
            // bars sit on.
            double layer = (coverInner + subOuterDia * 0.5) * dScale;

            double xStart = xPosLeft + layer;
            double xEnd = xPosLeft + dW * dScale - layer;
            double yStart = yTop - layer;
            double yEnd = yTop - dH * dScale + layer;

            double mainRebarSpace = MainRebarNetSpace(rbRec.CornerBar.Dia);
            int mainRebarOuterDia = (int)(ParaManager.Instance.Rebars[rbRec.CornerBar.Dia].OuterDia * dDiaScale);
            double mainRebarHorOffset = (mainRebarSpace + mainRebarOuterDia) * dScale;
            double mainRebarVerOffset = (mainRebarSpace + mainRebarOuterDia) * dScale;

            // The starts are moved past half the middle-bar count times the main offset. That
            // matches the Num / 2 bars the SRC helpers pack in from each corner.
            double xStartM = xStart + mainRebarHorOffset * rbRec.MiddleBar_B.Num / 2.0;
            double yStartM = yStart - mainRebarVerOffset * rbRec.MiddleBar_H.Num / 2.0;

            // layer is reused here as the corner main-bar inset for the gap sums. xStart, xEnd,
            // yStart and yEnd keep the sub-bar inset.
            layer = (coverInner + mainRebarOuterDia * 0.5) * dScale;

            // The free span is the edge length minus both corner insets and both middle clusters,
            // split into Num + 1 gaps. For example, 12 − 2.1 − 5.2 = 4.7 with one sub bar gives
            // 2.35.
            double rebarSpaceH = (dW * dScale - layer * 2.0 - mainRebarHorOffset * rbRec.MiddleBar_B.Num) / (rebarNum + 1  /* 양쪽끝 */);
            double rebarSpaceV = (dH * dScale - layer * 2.0 - mainRebarVerOffset * rbRec.MiddleBar_H.Num) / (rebarNum + 1  /* 양쪽끝 */);

            for (int i = 0; i < rebarNum; i++)
            {
                xStartM += rebarSpaceH;
                yStartM -= rebarSpaceV;

                // Each pass draws one bar on the top, bottom, left and right edges, so 4 × Num sub
                // bars are drawn in all.
                DrawRebarSection(DA, rbRec.SubBar.Dia, xStartM, yStart, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.SubBar.Dia, xStartM, yEnd, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.SubBar.Dia, xStart, yStartM, dDiaScale, dScale, rotAng);
                DrawRebarSection(DA, rbRec.SubBar.Dia, xEnd, yStartM, dDiaScale, dScale, rotAng);
            }

        }

        private void DrawColSectionRound_SubRebar(VCadDrawTool DA, double dScale, double dD,
            double cenX, double cenY, ColSecRebarCircle rbCircle)
        {
            // Returns when there is no sub bar diameter or count. Otherwise it draws SubBar.Num
            // bars in every quadrant, 4 × Num in all, clustered at net spacing on the axes at 90,
            // 180, 270 and 360 degrees, between the main-bar clusters.
            if (rbCircle.SubBar.Dia == String.Empty || rbCircle.SubBar.Num <= 0)
            {
                return;
            }
            int rebarNum = rbCircle.SubBar.Num;
            double coverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            double rebarDiaScale = ParaManager.Instance.ColumnListStyle.DiaScale;
            double subOuterDia = ParaManager.Instance.Rebars[rbCircle.SubBar.Dia].OuterDia;
            subOuterDia *= rebarDiaScale;

            // The sub bar circle radius follows the same rule as the main bars, using the sub
            // bar's scaled diameter.
            double rebarR = ((dD - subOuterDia) * 0.5 - coverInner) * dScale;

            double rebarSpace = MainRebarNetSpace(rbCircle.SubBar.Dia);
            double fCircleDia = rebarR * 2.0 * Math.PI;
            // The centre spacing becomes an angle in the same way as for the main bars, as length
            // over radius in dScale units.
            double rebarCenToCenDist = (rebarSpace + subOuterDia) / fCircleDia * 2 * Math.PI * dScale;

            // arcStart centres the Num bars on π/2, and each quadrant adds a further π/2.
            double arcStart = Math.PI / 2.0 - (rebarNum - 1) / 2.0 * rebarCenToCenDist;

            double arc;
            for (int quad = 0; quad < 4; quad++)
            {
                for (int i = 0; i < rebarNum; i++)
                {
                    arc = arcStart + i * rebarCenToCenDist + quad * Math.PI / 2.0;
                    DrawRebarSection(DA,
                    rbCircle.SubBar.Dia,
                    rebarR * Math.Cos(arc) + cenX,
                    rebarR * Math.Sin(arc) + cenY,
                    rebarDiaScale, dScale);
                }
            }
        }

        #endregion

        /// <summary>
        /// 콘크리트 기둥 단층단면 배근을 Drawing 한다
        /// </summary>
        public bool DrawColSectionRound(ColSectPart part, VCadDrawTool DA, BarSection barSec, ColSecRebar colBar,
            double xCenter, double yTop,
            double dScale)
        {
            // Forwards every argument to the overload and passes isSectI as true.
            return this.DrawColSectionRound(part, true, DA, barSec, colBar, xCenter, yTop, dScale);
        }
    }
}
