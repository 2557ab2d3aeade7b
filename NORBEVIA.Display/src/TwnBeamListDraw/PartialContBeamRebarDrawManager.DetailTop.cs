/*
 * Draws the top main-bar detail for a run of continuous beams. For each bar in contRebarInfoList
 * it builds a polyline of critical points, draws end hooks, anchor marks and splice symbols, and
 * labels lengths. Each bar is packed into a drawing row below the beam drawing, and a new row
 * starts when its slot range overlaps the previous bars' or its layer changes. Every drawn point
 * is shifted down by that row's offset. The left end is resolved by PosStart and the right end by
 * PosEnd, using the class's beam outlines, connection units and the shared ParaManager settings.
 * The points are then merged and the total length goes to DrawRebarLine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBMSDataClass = DBMS.AppDB.DataClass;
using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass.Rebar;

using DrawLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    /// <summary>
    /// 연속보 기둥-보 부분 상세 그림 작성
    /// </summary>
    public partial class PartialContBeamRebarDrawManager
    {
        #region 주철근 상세 그림 작성

        /// <summary>
        /// (0) 일괄 도면
        /// 주근 상세 그림 - 상부근
        /// </summary>
        /// <param name="DA"></param>
        /// <param name="contRebarInfoList"></param>
        /// <param name="dColLayT">최상층 거리</param>
        /// <param name="dColLayStep">거리 간격</param>
        /// <returns></returns>
        private bool DrawMainRebarDetail_Top(VCadDrawTool DA, List<ContRebarInfo> contRebarInfoList,
            double dColLayT, double dColLayStep)
        {
            // Count of drawing rows opened so far. Each increment moves later bars one row further
            // down through dRebarBottom, and it stays 0 while bars on layer 0 keep fitting beside
            // each other.
            int iLayerCnt = 0;

            // Layer of the previous bar. Starting at 0 means a first bar with Layer 0 stays in row
            // 0, while a first bar with any other Layer opens row 1.
            int iTempLayer = 0;
            // Horizontal offset, in drawing units, that moves hook labels off the leg: leftwards
            // at the left end and rightwards at the right end.
            double MinGap = 20.0;

            // Slot numbers taken in the current row, padded by one slot on each side of every bar
            // placed so far.
            List<int> RebarIndexList = new List<int>();

            for (int i = 0; i < contRebarInfoList.Count; i++)
            {
                ContRebarInfo contRebarInfo = contRebarInfoList[i];
                // Slot number with three slots per beam unit, so IndexStart 2 with PosStart 1
                // gives 7. Positions 0, 1 and 2 also select which end branch is drawn below.
                int iStart = contRebarInfo.IndexStart * 3 + contRebarInfo.PosStart;
                int iEnd = contRebarInfo.IndexEnd * 3 + contRebarInfo.PosEnd;
                
                bool bInLayer = true;
                // Any overlap with a slot already taken in this row forces the bar into a new row.
                for (int j = iStart; j <= iEnd; j++)
                {
                    if (RebarIndexList.Contains(j))
                    {
                        bInLayer = false;
                        break;
                    }
                }
                
                // A new row also starts when the layer differs from the previous bar's. The slot
                // list is then emptied so that only this bar's slots count.
                if (!bInLayer || iTempLayer != contRebarInfo.Layer)
                {
                    iLayerCnt++;
                    RebarIndexList.Clear();
                }

                // Slots one beyond each end are reserved too, so a bar that starts right where the
                // previous one ends is still pushed down. Example: a first bar on slots 0..5
                // reserves -1..6. A next bar starting at slot 7 shares the row, but one starting
                // at 6 opens a new row.
                for (int j = iStart - 1; j <= iEnd + 1; j++)
                {
                    RebarIndexList.Add(j);
                }

                iTempLayer = contRebarInfo.Layer;

                double dLeftAnchorLen = 0.0;
                double dRightAnchorLen = 0.0;
                double dHookLen = 0.0;
                double dHookTailLen = 0.0;
                double dJointLen = 0.0;


                Point2DList pTempTopCritList = new Point2DList();

                // Connection data and outlines of the beam units where the bar starts and where it
                // ends. The same unit serves both ends when IndexStart equals IndexEnd.
                ContRebarBeamConnectUnit leftBC = _contRebarBeamConnect[contRebarInfo.IndexStart];
                ContRebarBeamConnectUnit rightBC = _contRebarBeamConnect[contRebarInfo.IndexEnd];
                ContRebarBeamUnitOutline leftBeam = GetContRebarBeamUnitOutline(contRebarInfo.IndexStart);
                ContRebarBeamUnitOutline rightBeam = GetContRebarBeamUnitOutline(contRebarInfo.IndexEnd);


                // 최대 높이 구하기
                double dMaxSectionHeight = double.MinValue;
                for (int i1 = contRebarInfo.IndexStart; i1 <= contRebarInfo.IndexEnd; i1++)
                {
                    var beamOutline = GetContRebarBeamUnitOutline(i1);
                    var dSectHeight = Math.Abs(beamOutline.Beam_LD.y - beamOutline.Beam_LU.y);
                    if (dMaxSectionHeight < dSectHeight)
                        dMaxSectionHeight = dSectHeight;
                }

                // Zero-based layer for the connection queries. Layer 0 and Layer 1 both map to 0,
                // and Layer 3 maps to 2.
                int iCurLayer = contRebarInfo.Layer == 0 ? 0 : contRebarInfo.Layer - 1;

                // Outer beam cover converted to drawing units. Bar points are stepped this far
                // from the beam faces.
                double dCoverBeam = DBMSDataClass.ParaManager.Instance.BeamCode.Cover_Outer * _dDistScale;
                // Distance along the beam axis from the column line to where the bar bends down.
                // It grows by dColLayStep per layer, so deeper layers bend further in. Example:
                // dColLayT 50, step 30 and iCurLayer 2 give 110.
                double dGapBeam = dColLayT + dColLayStep * iCurLayer;
                double dUnitLengthFactor = DBMSDataClass.ParaManager.Instance.UnitLengthFactor;

                // Main-section corners on each end beam. The normal section corners are used when
                // IsNormalConnect holds for this layer, otherwise the opposite-side corners.
                // Positions 1 and 2 end the bar at these points.
                Point2D pLeftDrawTopPoint = leftBC.IsNormalConnect(true, 1, true, iCurLayer) ? leftBeam.MainSect_TL : leftBeam.OppMainSect_TL;
                Point2D pLeftDrawBottomPoint = leftBC.IsNormalConnect(true, 1, false, iCurLayer) ? leftBeam.MainSect_TR : leftBeam.OppMainSect_TR;
                Point2D pRightDrawTopPoint = rightBC.IsNormalConnect(true, 1, true, iCurLayer) ? rightBeam.MainSect_TL : rightBeam.OppMainSect_TL;
                Point2D pRightDrawBottomPoint = rightBC.IsNormalConnect(true, 1, false, iCurLayer) ? rightBeam.MainSect_TR : rightBeam.OppMainSect_TR;

                // Dimension-style distances divided by both scale factors. Together with the
                // section heights they set dRebarBottom below the beam drawing. It clears three
                // fixed separation steps, then one more section height plus these gaps for each
                // row counted in iLayerCnt. Every point drawn for this bar is shifted by it with
                // OffsetY.
                double dUnitBeamGap = DBMSDataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD / _dScaleForm / _dScale;
                double dTextMargin = DBMSDataClass.ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC / _dScaleForm / _dScale;

                // 캐비넷-상부근 도면에서 최하단 라인 위치를 넘지 않게 (상부근 모두 같은 위치로 통일)
                double dRebarBottom = -(_maxElevationGap + _maxSectHeight + AbsContRebarBeamDraw.ColumnDist / dUnitLengthFactor) -
                    (AbsContRebarBeamDraw.SeprateDIst / dUnitLengthFactor + dTextMargin + dUnitBeamGap) * 3 - (_maxSectHeight + dTextMargin + dUnitBeamGap) * iLayerCnt;

                // [B] 보 상세도면의 가로길이 구하기
                Vector2D vUnitDelta = (new Vector2D(leftBeam.Beam_LD, rightBeam.Beam_RD)).Normalize;

                /////////////////
                double dBeamLen = 0;
                // Run from the right hook's bend to the column line less inner cover. It stays 0
                // unless the right end hooks, and it goes to DrawRebarLine with dBeamLen.
                double dGapLen = 0;
                // End widths subtracted from the span in dSupLen. The value is the inner column
                // cover when the end hooks, or the negated anchor length when it is anchored
                // straight, which adds the anchor to the total.
                double dLeftColWidth = 0;
                double dRightColWidth = 0;
                // X of the left and right reference points that bound the labelled span.
                double dLBP = 0;
                double dRBP = 0;
                // Hooked leg length (downward part plus any returned tail) at each end. It is
                // added to dSupLen because the leg lies outside the horizontal span.
                double dTempMinus_MainSectTotal = 0;
                double dTempMinus_MainSectTotal_R = 0;
                /////////////////


                if (contRebarInfo.PosStart == 0) // 0%
                {
                    // End at a left support (position 0). The anchor, hook and joint lengths are
                    // fetched first. Any failed lookup aborts the whole drawing with false and
                    // leaves the bars already drawn in DA.
                    if (!GetAnchorLength(leftBC, 0, 0, ref dLeftAnchorLen))
                        return false;
                    if (!GetHookLength(leftBC, 0, 0, ref dHookLen, ref dHookTailLen))
                        return false;
                    if (!GetJointLength(leftBC, 0, 0, ref dJointLen))
                        return false;
                    pTempTopCritList.Clear();

                    Point2D pLeftBottom = leftBeam.Column_LD;
                    bool bIsLDInCol = pLeftBottom.Tag.Equals("INC");


                    // Unit vector along the beam top from left to right, plus its perpendicular.
                    // They are used for steps along the beam and for cover.
                    Vector2D vLeftBeamNorVec = (new Vector2D(leftBeam.Beam_LU, leftBeam.Beam_RU)).Normalize;
                    Vector2D vLeftBeamDepVec = (new Vector2D(leftBeam.Beam_LU, leftBeam.Beam_RU)).Normalize.RotateR90;

                    bool bLeftContinue = true;


                    Point2D pInfluenceColumnPoint_Top = new Point2D();
                    Point2D pInfluenceColumnPoint_Bottom = new Point2D();

                    // Finds where the line through the supporting column's two corners crosses the
                    // beam's top and bottom lines. It tries a lower-left column first, then an
                    // upper-left column, and otherwise uses the beam's own left end.
                    if (ExistLDColumn(contRebarInfo.IndexStart))
                    {
                        bLeftContinue &= GetLDCol_RU(contRebarInfo.IndexStart, out var pLDC_RU);
                        bLeftContinue &= GetLDCol_LU(contRebarInfo.IndexStart, out var pLDC_LU);

                        // Both lines are extended before intersecting, so the column line need not
                        // actually reach the beam.
                        Geo2D.GetIntersectPointByExtendedBothLine(pLDC_RU, pLDC_LU, leftBeam.Beam_LU, leftBeam.Beam_RU, ref pInfluenceColumnPoint_Top);
                        Geo2D.GetIntersectPointByExtendedBothLine(pLDC_RU, pLDC_LU, leftBeam.Beam_LD, leftBeam.Beam_RD, ref pInfluenceColumnPoint_Bottom);
                    }
                    else if (ExistLUColumn(contRebarInfo.IndexStart))
                    {
                        bLeftContinue &= GetLUCol_LU(contRebarInfo.IndexStart, out var pLUC_LU);
                        bLeftContinue &= GetLUCol_RU(contRebarInfo.IndexStart, out var pLUC_RU);

                        Geo2D.GetIntersectPointByExtendedBothLine(pLUC_LU, pLUC_RU, leftBeam.Beam_LU, leftBeam.Beam_RU, ref pInfluenceColumnPoint_Top);
                        Geo2D.GetIntersectPointByExtendedBothLine(pLUC_LU, pLUC_RU, leftBeam.Beam_LD, leftBeam.Beam_RD, ref pInfluenceColumnPoint_Bottom);
                    }
                    else
                    {
                        pInfluenceColumnPoint_Top = leftBeam.Beam_LU;
                        pInfluenceColumnPoint_Bottom = leftBeam.Beam_LD;
                    }

                    // If any column corner lookup failed, the intersections are discarded and the
                    // outline's column corners are used instead.
                    if (!bLeftContinue)
                    {
                        pInfluenceColumnPoint_Top = leftBeam.Column_LU;
                        pInfluenceColumnPoint_Bottom = leftBeam.Column_LD;
                    }

                    // pCurTop is the bar level at the beam's left end. pCurBottom lies dGapBeam
                    // along the beam from the column line at the same cover and is the bend point.
                    // The bottom intersection is moved back by cover in the opposite direction.
                    Point2D pCurTop = leftBeam.Beam_LU.Offset(dCoverBeam * vLeftBeamDepVec.x, dCoverBeam * vLeftBeamDepVec.y);
                    Point2D pCurBottom = pInfluenceColumnPoint_Top.Offset(dGapBeam * vLeftBeamNorVec.x + dCoverBeam * vLeftBeamDepVec.x, dGapBeam * vLeftBeamNorVec.y + dCoverBeam * vLeftBeamDepVec.y);
                    pInfluenceColumnPoint_Bottom = pInfluenceColumnPoint_Bottom.Offset(-dCoverBeam * vLeftBeamDepVec.x, -dCoverBeam * vLeftBeamDepVec.y);

                    // Direction of the downward leg, from the column line at the top to the
                    // cover-adjusted point at the bottom.
                    Vector2D vDelta = (new Vector2D(pInfluenceColumnPoint_Top, pInfluenceColumnPoint_Bottom)).Normalize;

                    // 보 - 기둥 축의 일치 여부
                    var dAngle_TOP = (new Vector2D(leftBeam.Beam_LU, leftBeam.Beam_RU)).GetAngle();
                    // The beam angle is compared with both X axes after rounding to one decimal.
                    // When it matches neither, the beam is inclined and the end is drawn hooked
                    // even without a hook connection.
                    var dAngle_POSXAXIS = Vector2D.PosXAxis.GetAngle();
                    var dAngle_Check_TOP = Math.Round(Math.Abs(dAngle_TOP - dAngle_POSXAXIS), 1);

                    var dAngle_NEGXAXIS = Vector2D.NegXAxis.GetAngle();
                    var dAngle_Check_BOT = Math.Round(Math.Abs(dAngle_TOP - dAngle_NEGXAXIS), 1);

                    var bDoNotExistConnect = dAngle_Check_TOP != 0 && dAngle_Check_BOT != 0;




                    if (leftBC.ExistHookConnect(true, true, iCurLayer) || bDoNotExistConnect
                        // 역 T형 정착판이기 때문에 축 일치 여부로 보기로 함
                    )
                    {
                        // Half the hook tail length serves as the bend radius. GetArcPoint gives
                        // the bend's three points around pCurBottom: vCross01 joins the horizontal
                        // polyline and the downward leg starts at vCross02.
                        double dLeftRA = dHookTailLen / 2.0;

                        GetArcPoint(pCurBottom, vDelta, vLeftBeamNorVec, true/*bTopOrBottom*/, dLeftRA, out var vCross00, out var vCross01, out var vCross02);
                        
                        var dGapAngle = Geo2DOperations.GetAngleBy3Points(vCross00, vCross01, vCross02);
                        var dActualLeftRALen = dGapAngle * dLeftRA;

                        var vLowerColumn = Geo2D.GetDistance(pCurTop, vCross01);

                        // A line along the beam, offset by cover from the beam's lower-left
                        // corner. Its crossing with the leg, vIntersectTest, is the lowest point
                        // the leg may reach.
                        var dDrawTopPointsX = leftBeam.Beam_LD.Offset(dCoverBeam * vLeftBeamDepVec.x, dCoverBeam * -vLeftBeamDepVec.y);

                        Geo2D.GetLineLineCross(new Line2D(vCross02, vDelta), new Line2D(dDrawTopPointsX, vLeftBeamNorVec), out var vIntersectTest);

                        // Anchorage still needed after the horizontal run into the column.
                        // Example: an anchor of 600 and a run of 250 from pCurTop to pCurBottom
                        // leave 350.
                        var dRebarLen = dLeftAnchorLen - Geo2D.GetDistance(pCurTop, pCurBottom);

                        // 좌단 기둥 혹은 다른 보와 만나는 지점까지
                        if (Constants.EqualGreaterthan(Geo2D.GetDistance(pCurBottom, vIntersectTest), dRebarLen))
                        {
                            // The leg fits above the bottom limit. It is lengthened to at least
                            // the hook length, and the bend uses dLeftRA of it. Example: 350 with
                            // a tail of 100 leaves 300 of straight leg.
                            if (dRebarLen < dHookLen)
                                dRebarLen = dHookLen;

                            // The whole leg length is kept so that dSupLen includes it.
                            dTempMinus_MainSectTotal = dRebarLen;

                            var dRemainder = dRebarLen - dLeftRA;

                            // A positive remainder means some straight leg is left after the bend.
                            if (dRemainder > 0)
                            {
                                // The leg ends dRemainder along vDelta from vCross02. Both ends
                                // are shifted by dRebarBottom before drawing.
                                var vHD = vCross02 + (dRemainder) * vDelta;
                                var vTest33 = vHD.OffsetY(dRebarBottom);

                                var vTest44 = vCross02.OffsetY(dRebarBottom);

                                // 보에서 끝나는 점까지 선 그리기
                                DrawLine(DA, vTest33, vTest44);

                                #region 지시선 그리기
                                // 지시선의 각도를 구하기 위함, Cross02 좌표에서 훅의 길이이므로 실제와 약간 다를 수 있음
                                var vCenter = vCross02 + (dRemainder / 2) * vDelta;

                                // Label angle in degrees from the leg's slope, folded into 0 to
                                // 180. For a vertical leg the x difference is 0, so the quotient
                                // is infinite and Atan gives ±90, which folds to 90.
                                double dArrowAngle = Math.Atan((vTest44.y - vTest33.y) / (vTest44.x - vTest33.x)) * 180 / Math.PI;
                                if (dArrowAngle < 0)
                                    dArrowAngle += 180;

                                if (dArrowAngle > 180)
                                    dArrowAngle -= 180;

                                // 화살표 문자 오프셋
                                double MarginH = 20;

                                // Length converted by ParaManager into display units and rounded
                                // for the label.
                                string str = Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dRebarLen));

                                DrawText(DA, str, vCenter.OffsetY(dRebarBottom).OffsetX(-MarginH), TextStyleName_Dim, 21, dArrowAngle);
                                #endregion
                            }
                            else
                            {
                                // No straight part remains after the bend, so only the length
                                // label is placed, rotated 90 degrees and moved MinGap left of the
                                // bend end.
                                var str = Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dRebarLen));
                                DrawText(DA, str, vCross02.OffsetY(dRebarBottom).OffsetX(-MinGap), TextStyleName_Dim, 21, 90f);
                            }
                        }
                        // 거는 훅과 정착을 거는 점 중복일때
                        else
                        {
                            // 정착길이의 적용위치
                            GetArcPoint(vIntersectTest, vLeftBeamNorVec,
                                -vDelta, true/*bTopOrBottom*/, dLeftRA,
                                out var vCJK00, out var vCJK01, out var vCJK02);

                            // The leg would pass the bottom limit. A second bend at vIntersectTest
                            // turns the bar back along the beam, and the leg is drawn from that
                            // bend up to vCross02.
                            DrawArc(DA, vCJK00.OffsetY(dRebarBottom), vCJK01.OffsetY(dRebarBottom), vCJK02.OffsetY(dRebarBottom));
                            DrawLine(DA, vCJK01.OffsetY(dRebarBottom), vCross02.OffsetY(dRebarBottom));

                            // 지시선 그리기
                            #region 지시선 그리기
                            // 지시선의 각도를 구하기 위함, Cross02 좌표에서 훅의 길이이므로 실제와 약간 다를 수 있음
                            double dArrowAngle = Math.Atan((vCross02.y - vCJK01.y) / (vCross02.x - vCJK01.x)) * 180 / Math.PI;
                            if (dArrowAngle < 0)
                                dArrowAngle += 180;

                            if (dArrowAngle > 180)
                                dArrowAngle -= 180;

                            // The leg label sits midway between the bend point and the bottom
                            // limit and shows that distance.
                            var vCenter = new Point2D((vIntersectTest.x + pCurBottom.x) / 2, (vIntersectTest.y + pCurBottom.y) / 2);

                            var dDistTest = pCurBottom.GetDistance(vIntersectTest);

                            // 화살표 문자 오프셋
                            double MarginH = 20;

                            string str = Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dDistTest));

                            DrawText(DA, str, vCenter.OffsetY(dRebarBottom).OffsetX(-MarginH), TextStyleName_Dim, 21, dArrowAngle);
                            #endregion

                            // 훅 길이
                            var dTempRemainder = dRebarLen - dDistTest;
                            
                            // The rest of the anchorage, at least the hook length, runs as a tail
                            // along the beam from the lower bend. Example: 350 needed minus a leg
                            // of 280 leaves 70, which is raised to 120 when the hook length is
                            // 120.
                            if (dTempRemainder < dHookLen)
                                dTempRemainder = dHookLen;

                            // Only the part beyond the bend radius is drawn as a line. Its label
                            // angle is folded into -90 to 90.
                            if (dTempRemainder > dLeftRA)
                            {
                                DrawLine(DA, vCJK02.OffsetY(dRebarBottom), (vCJK02 + (dTempRemainder - dLeftRA) * vLeftBeamNorVec).OffsetY(dRebarBottom));

                                var vTest33 = vCJK02.OffsetY(dRebarBottom);
                                var vTest44 = (vCJK02 + (dTempRemainder - dLeftRA) * vLeftBeamNorVec).OffsetY(dRebarBottom);

                                double dArrowAngle2 = Math.Atan((vTest44.y - vTest33.y) / (vTest44.x - vTest33.x)) * 180 / Math.PI;

                                if (dArrowAngle2 > 90)
                                    dArrowAngle2 -= 180;
                                if (dArrowAngle2 < -90)
                                    dArrowAngle2 += 180;

                                // angle 플러스 90 으로 절대 들어 가지 않게 함.
                                DrawText(DA, Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dTempRemainder)),
                                        ((vCJK02 + (dTempRemainder - dLeftRA) / 2 * vLeftBeamNorVec).OffsetY(dRebarBottom)).OffsetY(-MarginH),
                                    TextStyleName_Dim, 24, dArrowAngle2);
                            }
                            else
                            {
                                // The tail is no longer than the bend radius, so only an unrotated
                                // label is placed below the bend end.
                                DrawText(DA, Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dTempRemainder)),
                                        (vCJK02.OffsetY(dRebarBottom)).OffsetY(-MarginH),
                                    TextStyleName_Dim, 24);
                            }

                            // Leg plus tail are kept so that dSupLen counts the whole hook.
                            dTempMinus_MainSectTotal = dDistTest + dTempRemainder;
                        }

                        // 각 호의 시작
                        DrawArc(DA, vCross00.OffsetY(dRebarBottom), vCross01.OffsetY(dRebarBottom), vCross02.OffsetY(dRebarBottom));
                        // Only the bend's horizontal end joins the bar polyline. The arcs and legs
                        // were drawn separately and were already shifted.
                        pTempTopCritList.Add(vCross01);

                        if (leftBC.ExistLeftColumn)
                        {
                            pTempTopCritList.Add(pCurTop);
                        }
                        
                        // The labelled span starts at the column line plus the inner column cover.
                        // dBeamLen is the run from there to the bend.
                        dLBP = pInfluenceColumnPoint_Top.x;
                        dLeftColWidth = DBMSDataClass.ParaManager.Instance.ColumnCode.Cover_Inner;
                        dBeamLen = vCross01.x - (dLBP + dLeftColWidth);
                    }
                    else if (contRebarInfo.IndexStart == _contBeamStartIndex && leftBC.ExistLeftBeam)
                    {
                        // At the start of the continuous run with a beam further left, the bar
                        // continues BeamDist (converted by the unit factor) past the column line
                        // into that beam.
                        pTempTopCritList.Add(pInfluenceColumnPoint_Top + vLeftBeamNorVec * (-AbsContRebarBeamDraw.BeamDist / dUnitLengthFactor) + vLeftBeamDepVec * dCoverBeam);
                        pTempTopCritList.Add(pCurTop);
                        dLBP = pTempTopCritList[0].x;
                    }
                    else if (leftBC.ExistAnchorConnect(true, true, iCurLayer))
                    {
                        // Straight anchorage extends the bar dLeftAnchorLen leftwards from pCurTop
                        // with an anchor end mark. The negated width makes dSupLen add that
                        // length. Example: dRBP 5000, dLBP 0 and an anchor of 400 give 5400 before
                        // the hook terms.
                        pTempTopCritList.Add(pCurTop.Offset(-dLeftAnchorLen * vLeftBeamNorVec.x, -dLeftAnchorLen * vLeftBeamNorVec.y));
                        pTempTopCritList.Add(pCurTop);

                        DrawTensRebarEndMark(DA, (pCurTop.Offset(-dLeftAnchorLen * vLeftBeamNorVec.x, -dLeftAnchorLen * vLeftBeamNorVec.y)).OffsetY(dRebarBottom),
                            isAnchor: true, isRightEnd: false);

                        dLBP = pCurTop.x;
                        dLeftColWidth = -dLeftAnchorLen;
                    }
                    else
                    {
                        // In the remaining case the bar reaches half the upper-left column width
                        // past pCurTop. dLeftColWidth stays 0, so the labelled length is measured
                        // from pCurTop.
                        pTempTopCritList.Add(pCurTop.Offset(-leftBC.LUColumnWidth / 2 * vLeftBeamNorVec.x, -leftBC.LUColumnWidth / 2 * vLeftBeamNorVec.y));
                        pTempTopCritList.Add(pCurTop);
                        dLBP = pCurTop.x;
                    }

                    var pTempLeftPoint = new Point2D();
                    // Splice symbol position. For a girder long enough to hold four beam heights
                    // plus a lap, the symbol sits at the lap's middle, which starts two heights
                    // from the end. Otherwise it sits at the main section's middle. Example:
                    // height 600 and lap 800 need 3200 and place it 1600 in. Non-girders put it
                    // midway between the column and beam corners.
                    if (leftBC.IsGirder)
                    {
                        if (Constants.EqualLessthan(leftBC.BeamHeight * 4 + dJointLen, leftBC.TopMainSectionTotalLength))
                        {
                            pTempLeftPoint = leftBeam.Beam_LU + dCoverBeam * vLeftBeamDepVec + vLeftBeamNorVec * ((leftBC.BeamHeight * 2) + dJointLen / 2);
                        }
                        else
                        {
                            pTempLeftPoint = (leftBeam.MainSect_TL + leftBeam.MainSect_TR) / 2 + vLeftBeamDepVec * dCoverBeam;
                        }
                    }
                    else
                    {
                        pTempLeftPoint = (leftBeam.Column_LU + leftBeam.Beam_LU) / 2 + vLeftBeamDepVec * dCoverBeam;
                    }
                    // Drawn along vUnitDelta, the unit direction from the left beam's lower-left
                    // corner to the right beam's lower-right corner, using the left end's top-bar
                    // layer list.
                    DrawSpliceSymbol(DA, iCurLayer, leftBC.LeftBarEndConnect.TopRebarUnitLayerList, dJointLen,
                        pTempLeftPoint.OffsetY(dRebarBottom), vUnitDelta, true);
                }
                else if (contRebarInfo.PosStart == 1)
                {
                    // Start at the main section's left side (position 1). Only the lap length is
                    // fetched, and it stays in dJointLen for a splice at PosEnd 1.
                    if (!GetJointLength(leftBC, 1, 0, ref dJointLen))
                        return false;

                    // Starts one cover below the chosen section corner, with no end width to
                    // subtract.
                    pTempTopCritList.Add(pLeftDrawTopPoint.OffsetY(-dCoverBeam), false);

                    dLBP = pLeftDrawTopPoint.x;
                    dLeftColWidth = 0;
                }
                else if (contRebarInfo.PosStart == 2)
                {
                    // Start at the main section's right side (position 2). The point is stepped by
                    // cover along the beam's perpendicular, and dJointLen stays 0.
                    var vLeftBeamDepVec = (new Vector2D(leftBeam.Beam_LU, leftBeam.Beam_RU)).Normalize.RotateR90;

                    pTempTopCritList.Add(pLeftDrawBottomPoint + vLeftBeamDepVec * dCoverBeam, false);
                    dLBP = pLeftDrawBottomPoint.x;
                    dLeftColWidth = 0;
                }

                // 여기는 오른쪽
                if (contRebarInfo.PosEnd == 0)
                {
                    // End at the right beam's main-section left side (position 0), stepped in by
                    // cover.
                    var vRightBeamDepVec = (new Vector2D(rightBeam.Beam_LU, rightBeam.Beam_RU)).Normalize.RotateR90;

                    pTempTopCritList.Add(pRightDrawTopPoint.Offset(dCoverBeam * vRightBeamDepVec.x, dCoverBeam * vRightBeamDepVec.y), false);
                    dRBP = pRightDrawTopPoint.x; 
                }
                else if (contRebarInfo.PosEnd == 1)
                {
                    // End at the main section's right side (position 1), with a splice symbol at
                    // the section middle. dJointLen here is the value fetched for the left end, or
                    // 0 when PosStart is 2.
                    pTempTopCritList.Add(pRightDrawBottomPoint.OffsetY(-dCoverBeam), false);

                    var pTempRightPoint = (rightBeam.MainSect_TL.OffsetY(-dCoverBeam) + rightBeam.MainSect_TR.OffsetY(-dCoverBeam)) / 2;

                    DrawSpliceSymbol(DA, iCurLayer, rightBC.CenterBarEndConnect.TopRebarUnitLayerList, dJointLen,
                        pTempRightPoint.OffsetY(dRebarBottom), vUnitDelta, true);
                    dRBP = pRightDrawBottomPoint.x;
                }
                else if (contRebarInfo.PosEnd == 2)
                {
                    // End at a right support (position 2). It mirrors the left-support case, and
                    // failed lookups return false.
                    if (!GetAnchorLength(rightBC, 2, 0, ref dRightAnchorLen))
                        return false;
                    if (!GetHookLength(rightBC, 2, 0, ref dHookLen, ref dHookTailLen))
                        return false;
                    if (!GetJointLength(rightBC, 2, 0, ref dJointLen))
                        return false;


                    Point2D pRightBottom = rightBeam.Column_RD;
                    bool bIsRDInCol = pRightBottom.Tag.Equals("INC");

                    // The direction runs right to left here and is rotated the other way. For
                    // quarter turns this gives the same perpendicular as on the left side, so
                    // cover steps to the same side.
                    Vector2D vRightBeamNorVec = (new Vector2D(rightBeam.Beam_RU, rightBeam.Beam_LU)).Normalize;
                    Vector2D vRightBeamDepVec = (new Vector2D(rightBeam.Beam_RU, rightBeam.Beam_LU)).Normalize.RotateL90;
                    
                    // The roles are swapped on this side: _Bottom is found on the beam's top line
                    // and _Top on its bottom line.
                    Point2D pInfluenceColumnPoint_Bottom = new Point2D();
                    Point2D pInfluenceColumnPoint_Top = new Point2D();

                    bool bRightContinue = true;
                    
                    // The column search mirrors the left end: lower-right column, then upper-right
                    // column, otherwise the beam's right end. A failed corner lookup falls back to
                    // the outline's column corners.
                    if (ExistRDColumn(contRebarInfo.IndexEnd))
                    {
                        bRightContinue &= GetRDCol_RD(contRebarInfo.IndexEnd, out var pRDC_RD);
                        bRightContinue &= GetRDCol_LD(contRebarInfo.IndexEnd, out var pRDC_LD);

                        Geo2D.GetIntersectPointByExtendedBothLine(pRDC_RD, pRDC_LD, rightBeam.Beam_LU, rightBeam.Beam_RU, ref pInfluenceColumnPoint_Bottom);
                        Geo2D.GetIntersectPointByExtendedBothLine(pRDC_RD, pRDC_LD, rightBeam.Beam_LD, rightBeam.Beam_RD, ref pInfluenceColumnPoint_Top);
                    }
                    else if (ExistRUColumn(contRebarInfo.IndexEnd))
                    {
                        bRightContinue &= GetRUCol_LD(contRebarInfo.IndexEnd, out var pRUC_LD);
                        bRightContinue &= GetRUCol_RD(contRebarInfo.IndexEnd, out var pRUC_RD);

                        Geo2D.GetIntersectPointByExtendedBothLine(pRUC_LD, pRUC_RD, rightBeam.Beam_LU, rightBeam.Beam_RU, ref pInfluenceColumnPoint_Bottom);
                        Geo2D.GetIntersectPointByExtendedBothLine(pRUC_LD, pRUC_RD, rightBeam.Beam_LD, rightBeam.Beam_RD, ref pInfluenceColumnPoint_Top);
                    }
                    else
                    {
                        pInfluenceColumnPoint_Bottom = rightBeam.Beam_RU;
                        pInfluenceColumnPoint_Top = rightBeam.Beam_RD;
                    }

                    if (!bRightContinue)
                    {
                        pInfluenceColumnPoint_Bottom = rightBeam.Column_RU;
                        pInfluenceColumnPoint_Top = rightBeam.Column_RD;
                    }

                    // pCurBottom is the right-hand bend point, dGapBeam along vRightBeamNorVec
                    // from the column line, at cover.
                    Point2D pCurTop = rightBeam.Beam_RU.Offset(dCoverBeam * vRightBeamDepVec.x, dCoverBeam * vRightBeamDepVec.y);
                    Point2D pCurBottom = pInfluenceColumnPoint_Bottom.Offset(dGapBeam * vRightBeamNorVec.x + dCoverBeam * vRightBeamDepVec.x, dGapBeam * vRightBeamNorVec.y + dCoverBeam * vRightBeamDepVec.y);
                    pInfluenceColumnPoint_Top = pInfluenceColumnPoint_Top.Offset(-dCoverBeam * vRightBeamDepVec.x, -dCoverBeam * vRightBeamDepVec.y);

                    Vector2D vDelta = (new Vector2D(pInfluenceColumnPoint_Bottom, pInfluenceColumnPoint_Top)).Normalize;

                    // 보 - 기둥 축의 일치 여부
                    var dAngle_TOP = (new Vector2D(rightBeam.Beam_LU, rightBeam.Beam_RU)).GetAngle();
                    var dAngle_POSXAXIS = Vector2D.PosXAxis.GetAngle();
                    var dAngle_Check_TOP = Math.Round(Math.Abs(dAngle_TOP - dAngle_POSXAXIS), 1);

                    var dAngle_NEGXAXIS = Vector2D.NegXAxis.GetAngle();
                    var dAngle_Check_BOT = Math.Round(Math.Abs(dAngle_TOP - dAngle_NEGXAXIS), 1);

                    // The same inclination test as the left end decides whether the end is treated
                    // as hooked.
                    var bDoNotExistConnect = dAngle_Check_TOP != 0 && dAngle_Check_BOT != 0;


                    if (rightBC.ExistHookConnect(true, false, iCurLayer) || bDoNotExistConnect
                        // 역 T형 정착판이기 때문에 축 일치 여부로 보기로 함
                    )
                    {
                        if (rightBC.ExistRightColumn)
                        {
                            pTempTopCritList.Add(pCurTop);
                        }

                        // 분홍색선의 길이
                        double dRightRA = dHookTailLen / 2.0;
                        GetArcPoint(pCurBottom, vDelta, vRightBeamNorVec, false/*bTopOrBottom*/, dRightRA,
                            out var vCross10, out var vCross11, out var vCross12);

                        // 호의 각도
                        var dActualRightRAAngle = Geo2DOperations.GetAngleBy3Points(vCross10, vCross11, vCross12);

                        // 호의 실제 길이
                        var dActualRightRALen = dActualRightRAAngle * dRightRA;

                        var vIntersectDistance = Geo2D.GetDistance(pCurTop, vCross11);
                        
                        var vDrawPoints = rightBeam.Beam_RD.Offset(dCoverBeam * vRightBeamDepVec.x, dCoverBeam * -vRightBeamDepVec.y);
                        Geo2D.GetLineLineCross(new Line2D(vCross12, vDelta), new Line2D(vDrawPoints, vRightBeamNorVec), out var vIntersectTest);

                        // Anchorage remaining after the run from pCurTop to the bend point.
                        var dRebarLen = dRightAnchorLen - pCurTop.GetDistance(pCurBottom);

                        // 우단 기둥 혹은 다른 보와 만나는 지점까지
                        if (Constants.EqualGreaterthan(Geo2D.GetDistance(pCurBottom, vIntersectTest), dRebarLen))
                        {
                            // The leg fits. It is lengthened to at least the hook length, and the
                            // straight part past the bend radius is drawn along vDelta.
                            if (dRebarLen < dHookLen)
                                dRebarLen = dHookLen;

                            // 남는 길이
                            var dTempRemainder = dRebarLen - dRightRA;

                            if (dTempRemainder > 0)
                            {
                                var vTest33 = (vCross12 + dTempRemainder * vDelta).OffsetY(dRebarBottom);
                                var vTest44 = vCross12.OffsetY(dRebarBottom);

                                DrawLine(DA, vTest33, vTest44);

                                #region 지시선 그리기
                                var vCenter = vCross12 + (dTempRemainder / 2) * vDelta;

                                // Adding 180 turns this end's label. The angle is not folded into
                                // a range as on the left.
                                double dArrowAngle = Math.Atan((vTest44.y - vTest33.y) / (vTest44.x - vTest33.x)) * 180 / Math.PI + 180;

                                string str = Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dRebarLen));

                                DrawText(DA, str, vCenter.OffsetY(dRebarBottom).OffsetX(MinGap), TextStyleName_Dim, 21, dArrowAngle);
                                #endregion
                            }
                            else
                            {
                                string str = Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dRebarLen));
                                // The leg is shorter than the bend radius, so only a label is
                                // placed, at 270 degrees and MinGap to the right.
                                DrawText(DA, str, vCross12.OffsetY(dRebarBottom).OffsetX(MinGap), TextStyleName_Dim, 21, 270.0);
                            }

                            // The full leg length is kept for dSupLen.
                            dTempMinus_MainSectTotal_R = dRebarLen;
                        }
                        // 거는 훅과 정착을 거는 점 중복일때
                        else
                        {
                            // 정착길이의 적용위치
                            GetArcPoint(vIntersectTest,
                                vRightBeamNorVec, -vDelta, true/*bTopOrBottom*/, dRightRA,
                                out var vCJK10, out var vCJK11, out var vCJK12);

                            // The leg would pass the bottom limit. A second bend at vIntersectTest
                            // turns the bar back along vRightBeamNorVec, and the leg is drawn up
                            // to vCross12.
                            DrawArc(DA, vCJK10.OffsetY(dRebarBottom), vCJK12.OffsetY(dRebarBottom), vCJK11.OffsetY(dRebarBottom));
                            DrawLine(DA, vCJK11.OffsetY(dRebarBottom), vCross12.OffsetY(dRebarBottom));

                            #region 지시선 그리기
                            double dArrowAngle = Math.Atan((vCross12.y - vCJK11.y) / (vCross12.x - vCJK11.x)) * 180 / Math.PI + 180;

                            // The leg label shows the distance from the bend point to the bottom
                            // limit, placed midway between them.
                            var vCenter = new Point2D((vIntersectTest.x + pCurBottom.x) / 2, (vIntersectTest.y + pCurBottom.y) / 2);

                            var dDistTest = pCurBottom.GetDistance(vIntersectTest);

                            // 화살표 문자 오프셋
                            double MarginH = 20;

                            string str = Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dDistTest));

                            DrawText(DA, str, vCenter.OffsetY(dRebarBottom).OffsetX(MarginH), TextStyleName_Dim, 21, dArrowAngle);
                            #endregion

                            // 정착을 거는 점 부터 여기까지 == 남은 길이
                            var dTempRemainder = dRebarLen - dDistTest;

                            // The tail after the lower bend is at least the hook length. It is
                            // drawn only beyond the bend radius and labelled with its angle folded
                            // into -90 to 90.
                            if (dTempRemainder < dHookLen)
                                dTempRemainder = dHookLen;

                            if (dTempRemainder > dRightRA)
                            {
                                DrawLine(DA, vCJK12.OffsetY(dRebarBottom), (vCJK12 + (dTempRemainder - dRightRA) * vRightBeamNorVec).OffsetY(dRebarBottom));

                                var vTest33 = (vCJK12).OffsetY(dRebarBottom);
                                var vTest44 = (vCJK12 + (dTempRemainder - dRightRA) * vRightBeamNorVec).OffsetY(dRebarBottom);

                                double dArrowAngle2 = Math.Atan((vTest44.y - vTest33.y) / (vTest44.x - vTest33.x)) * 180 / Math.PI;

                                if (dArrowAngle2 > 90)
                                    dArrowAngle2 -= 180;

                                if (dArrowAngle2 < -90)
                                    dArrowAngle2 += 180;

                                // angle 플러스 90 으로 절대 들어 가지 않게 함.
                                DrawText(DA, Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dTempRemainder)),
                                   ((vCJK12 + (dTempRemainder - dRightRA) / 2 * vRightBeamNorVec).OffsetY(dRebarBottom)).OffsetY(-MarginH),
                                    TextStyleName_Dim, 24, dArrowAngle2);
                            }
                            else
                            {
                                DrawText(DA, Round(DBMSDataClass.ParaManager.Instance.GetConvertedLength(dTempRemainder)),
                                    ((vCJK12).OffsetY(dRebarBottom)).OffsetY(-MarginH),
                                    TextStyleName_Dim, 24);
                            }

                            // Leg plus tail are kept for dSupLen.
                            dTempMinus_MainSectTotal_R = dDistTest + dTempRemainder;
                        }

                        DrawArc(DA, vCross10.OffsetY(dRebarBottom), vCross12.OffsetY(dRebarBottom), vCross11.OffsetY(dRebarBottom));
                        pTempTopCritList.Add(vCross11);
                        // The span ends at the column line less the inner column cover. dGapLen is
                        // the distance from the bend back to that point.
                        dRBP = pInfluenceColumnPoint_Bottom.x;
                        dRightColWidth = DBMSDataClass.ParaManager.Instance.ColumnCode.Cover_Inner;
                        
                        // 일단은 피복을 고려함
                        dGapLen = dRBP - dRightColWidth - vCross11.x;
                    }
                    else if (contRebarInfo.IndexEnd == _contBeamEndIndex && rightBC.ExistRightBeam)
                    {
                        // At the end of the continuous run with a beam further right, the bar
                        // continues BeamDist past the column line. The extension point is added
                        // last and gives dRBP.
                        pTempTopCritList.Add(pCurTop);
                        pTempTopCritList.Add(pInfluenceColumnPoint_Bottom + vRightBeamNorVec * (-AbsContRebarBeamDraw.BeamDist / dUnitLengthFactor) + vRightBeamDepVec * dCoverBeam);
                        dRBP = pTempTopCritList.Last.x;
                    }
                    else if (rightBC.ExistAnchorConnect(true, false, iCurLayer))
                    {
                        // Straight anchorage extends dRightAnchorLen outward from pCurTop by
                        // negating the leftward direction, and draws a right-end mark. The negated
                        // width adds the anchor to dSupLen.
                        pTempTopCritList.Add(pCurTop);
                        pTempTopCritList.Add(pCurTop + -dRightAnchorLen * vRightBeamNorVec);

                        DrawTensRebarEndMark(DA, (pCurTop + -dRightAnchorLen * vRightBeamNorVec).OffsetY(dRebarBottom),
                            isAnchor: true, isRightEnd: true);

                        dRBP = pCurTop.x;
                        dRightColWidth = -dRightAnchorLen;
                    }
                    else
                    {
                        // In the remaining case the bar reaches half the lower-right column width
                        // beyond pCurTop, and that extension is not counted in dSupLen.
                        pTempTopCritList.Add(pCurTop);
                        pTempTopCritList.Add(pCurTop + -rightBC.RDColumnWidth / 2 * vRightBeamNorVec);
                        dRBP = pCurTop.x;
                    }

                    var pTempRightPoint = new Point2D();
                    // Same splice-symbol placement rule as the left end, measured from the right
                    // beam's upper-right corner.
                    if (rightBC.IsGirder)
                    {
                        if (Constants.EqualLessthan(rightBC.BeamHeight * 4 + dJointLen, rightBC.TopMainSectionTotalLength))
                        {
                            pTempRightPoint = rightBeam.Beam_RU + dCoverBeam * vRightBeamDepVec + vRightBeamNorVec * (rightBC.BeamHeight * 2 + dJointLen / 2);
                        }
                        else
                        {
                            pTempRightPoint = (rightBeam.MainSect_TL + rightBeam.MainSect_TR) / 2 + vRightBeamDepVec * dCoverBeam;
                        }
                    }
                    else
                    {
                        pTempRightPoint = (rightBeam.Column_RU + rightBeam.Beam_RU) / 2 + vRightBeamDepVec * dCoverBeam;
                    }
                    // Drawn along -vUnitDelta, so the symbol faces the opposite way from the left
                    // end's.
                    DrawSpliceSymbol(DA, iCurLayer, rightBC.RightBarEndConnect.TopRebarUnitLayerList, dJointLen,
                        pTempRightPoint.OffsetY(dRebarBottom), -vUnitDelta, true);
                }

                // The polyline points were collected unshifted, so the row offset is applied here
                // before they pass through MergePolyLine.
                for (int i1 = 0; i1 < pTempTopCritList.Count; i1++)
                {
                    pTempTopCritList[i1] = pTempTopCritList[i1].OffsetY(dRebarBottom);
                }
                pTempTopCritList = pTempTopCritList.MergePolyLine();

                // Labelled total: the span between the two reference x values, minus the end
                // widths, plus both hooked legs. Example: dRBP 6000, dLBP 0, end covers 40 and 40,
                // and legs of 350 and 300 give 6570.
                var dSupLen = dRBP - dLBP - dLeftColWidth - dRightColWidth + dTempMinus_MainSectTotal + dTempMinus_MainSectTotal_R;
                // The bar is drawn with the string "Sup", its diameter and count, the total
                // length, and the two runs dBeamLen and dGapLen.
                DrawRebarLine(DA, pTempTopCritList, "Sup", contRebarInfo.RebarDia,
                    dSupLen, contRebarInfo.RebarCount, true, TextStyleName_Dim, dBeamLen,
                    dGapLen);
            }

            // Reached only when every bar's length lookups succeeded.
            return true;
        }
        #endregion
    }
}
