/*
 * Draws the main longitudinal bars of a continuous beam run for the top or bottom face, one bar
 * per ContRebarInfo entry. Each bar is handled in two halves, start side and then end side. The
 * beam and column outlines of the first and last units supply corner and column-face points. The
 * connect units supply anchor, hook and joint lengths. The connection type then picks a straight
 * extension, a cut mark, a hooked end or a splice point for each end. Hook arcs, legs and tails
 * are drawn at once, while the bar's running points are gathered in one list, merged and drawn
 * last.
 */
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.MathLib;
using System;
using System.Collections.Generic;
using System.Linq;
using DrawLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public partial class PartialContBeamRebarDrawManager
    {
        /// <summary>
        /// Returns false as soon as any anchor, hook or joint length lookup fails, and bars handled
        /// before that point stay drawn on DA. An empty list draws nothing and returns true. isTop
        /// chooses the faces, the corners and the rotation senses used throughout.
        /// </summary>
        bool DrawMainRebar(VCadDrawTool DA, DrawMainrebarHelper myHelper, List<ContRebarInfo> contRebarInfoList, bool isTop)
        {
            for (int i = 0; i < contRebarInfoList.Count; ++i)
            {
                // Layer is treated as 1-based and clamped: Layer 0 or 1 gives layerIndex 0, and
                // Layer 3 gives 2. layerIndex then selects the rebar spacing, the column setback
                // step and the connection corners below.
                ContRebarInfo contRebarInfo = contRebarInfoList[i];

                // 절단된 위치 ( 절단되지 않았으면 해당 위치에 연속해서 철근을 그려야 하나, 일단 1단으로 표현 )
                int layerIndex = Math.Max(0, contRebarInfo.Layer - 1);

                // 시작부 
                double leftExistedLength = 0;
                // These lengths are filled for the start side and then overwritten for the end
                // side, so each value belongs to whichever half is being drawn.
                double leftHookLength = 0;
                double leftBendDiameter = 0;
                double leftJointLength = 0;
                // Collects the bar's running points from start to end. Hook arcs and legs are
                // drawn separately, and only the hook's corner point joins this list.
                Point2DList leftHookBar = new Point2DList();

                // Shared helper state, rewritten for every bar before any point reads it. dColLay
                // is the setback along the beam from the column face and grows by dColLayStep per
                // layer, e.g. dColLayT 50, step 25 and layerIndex 2 give 100.
                myHelper.dColLay = (isTop ? myHelper.dColLayT : myHelper.dColLayB) + myHelper.dColLayStep * layerIndex;
                myHelper.dColLay2 = (isTop ? myHelper.dColLayB : myHelper.dColLayT) + myHelper.dColLayStep;

                // Distance of the bar from its face along upDir, taken from the start unit's
                // spacing for this face and layer and scaled by _dDistScale. The end side below
                // reuses this same value.
                double nBarOffsetRight = myHelper.dBeamLay + _contRebarBeamConnect[contRebarInfo.IndexStart].GetRebarSpace(isTop, layerIndex) * _dDistScale;
                // The same spacing added to dBeamLay2. It is read only when building the
                // opposite-face reference points.
                double nBarOffsetRight2 = myHelper.dBeamLay2 + _contRebarBeamConnect[contRebarInfo.IndexStart].GetRebarSpace(isTop, layerIndex) * _dDistScale;

                double nUnitScale = ParaManager.Instance.UnitLengthFactor;

                //( 시작부 )
                ContRebarBeamConnectUnit connectStart = _contRebarBeamConnect[contRebarInfo.IndexStart];
                // The connect units of the first and last units the bar spans; every length lookup
                // and the column-existence checks go through them.
                ContRebarBeamConnectUnit connectEnd = _contRebarBeamConnect[contRebarInfo.IndexEnd];

                // Outlines supply the beam, column and section corner points of the first and last
                // units.
                ContRebarBeamUnitOutline outlineStart = GetContRebarBeamUnitOutline(contRebarInfo.IndexStart);
                ContRebarBeamUnitOutline outlineEnd = GetContRebarBeamUnitOutline(contRebarInfo.IndexEnd);

                Point2D beamStartU;
                Point2D beamStartU2;
                Point2D beamStartD;
                Point2D beamStartD2;

                // Each corner is the main-section corner when IsNormalConnect holds for that side
                // and layer, otherwise the opposite-section corner. The U pair comes from the
                // start unit and the D pair from the end unit, and only the cut-mark branches read
                // them.
                if (isTop)
                {
                    beamStartU =
                        connectStart.IsNormalConnect(true, 1, true, layerIndex)
                        ? outlineStart.MainSect_TL
                        : outlineStart.OppMainSect_TL;
                    beamStartU2 =
                        connectStart.IsNormalConnect(true, 1, false, layerIndex)
                        ? outlineStart.MainSect_TR
                        : outlineStart.OppMainSect_TR;
                    beamStartD =
                        connectEnd.IsNormalConnect(true, 1, true, layerIndex)
                        ? outlineEnd.MainSect_TL
                        : outlineEnd.OppMainSect_TL;
                    beamStartD2 =
                        connectEnd.IsNormalConnect(true, 1, false, layerIndex)
                        ? outlineEnd.MainSect_TR
                        : outlineEnd.OppMainSect_TR;
                }
                else
                {
                    // Bottom bars use the bottom corners with the same left/right choice.
                    beamStartU =
                        connectStart.IsNormalConnect(false, 1, true, layerIndex)
                        ? outlineStart.MainSect_BL
                        : outlineStart.OppMainSect_BL;
                    beamStartU2 =
                        connectStart.IsNormalConnect(false, 1, false, layerIndex)
                        ? outlineStart.MainSect_BR
                        : outlineStart.OppMainSect_BR;
                    beamStartD =
                        connectEnd.IsNormalConnect(false, 1, true, layerIndex)
                        ? outlineEnd.MainSect_BL
                        : outlineEnd.OppMainSect_BL;
                    beamStartD2 =
                        connectEnd.IsNormalConnect(false, 1, false, layerIndex)
                        ? outlineEnd.MainSect_BR
                        : outlineEnd.OppMainSect_BR;
                }

                // 기둥이 없을때 실제 철근이 끝나는 길이를 얻자.
                if (!GetAnchorLength(connectStart, 0, isTop ? 0 : 1, ref leftExistedLength))
                    return false;

                // Hook 길이 얻자.
                if (!GetHookLength(connectStart, 0, isTop ? 0 : 1, ref leftHookLength, ref leftBendDiameter))
                    return false;

                // Joint 길이 얻자.
                if (!GetJointLength(connectStart, 0, isTop ? 0 : 1, ref leftJointLength))
                    return false;

                // 왼쪽 후킹을 얻자.
                leftHookBar.Clear();

                // The lengths above were read with slot 0 for the start side and with 0 for top or
                // 1 for bottom. beamDir runs from the start unit's upper-left to its upper-right
                // corner, and upDir is its perpendicular, turned right for top bars and left for
                // bottom bars.
                Vector2D beamDir = new Vector2D(outlineStart.Beam_LU, outlineStart.Beam_RU).Normalize;
                Vector2D upDir = isTop ? beamDir.RotateR90 : beamDir.RotateL90;

                // Stays true unless a column-face corner lookup fails; only the two column
                // branches can clear it.
                bool isOk = true;

                // Points where the column face line, extended, crosses the beam's upper and lower
                // face lines; the hook corner and hook direction are built from them.
                Point2D extendedColumnStart_U = new Point2D();
                Point2D extendedColumnStart_D = new Point2D();

                // 보가 L1이고, L2보다 굵을 경우 (겹침 이음으로 나가도록..)
                if (ExistLDColumn(contRebarInfo.IndexStart))
                {
                    Point2D lowRightColumnStart, lowRightColumnStart2;
        
                    // The two corners of the lower-left column's face define a line that is
                    // intersected with both extended beam face lines.
                    isOk &= GetLDCol_RU(contRebarInfo.IndexStart, out lowRightColumnStart);
                    isOk &= GetLDCol_LU(contRebarInfo.IndexStart, out lowRightColumnStart2);

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        lowRightColumnStart, lowRightColumnStart2,
                        outlineStart.Beam_LU, outlineStart.Beam_RU, ref extendedColumnStart_U
                        );

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        lowRightColumnStart, lowRightColumnStart2,
                        outlineStart.Beam_LD, outlineStart.Beam_RD, ref extendedColumnStart_D);
                }
                else if (ExistLUColumn(contRebarInfo.IndexStart))
                {
                    Point2D upLeftColumnStart, upLeftColumnStart2;

                    // With no lower-left column, the upper-left column's face is used the same
                    // way.
                    isOk &= GetLUCol_LU(contRebarInfo.IndexStart, out upLeftColumnStart);
                    isOk &= GetLUCol_RU(contRebarInfo.IndexStart, out upLeftColumnStart2);

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        upLeftColumnStart, upLeftColumnStart2,
                        outlineStart.Beam_LU, outlineStart.Beam_RU, ref extendedColumnStart_U
                        );

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        upLeftColumnStart, upLeftColumnStart2,
                        outlineStart.Beam_LD, outlineStart.Beam_RD, ref extendedColumnStart_D);
                }
                else
                {
                    // With no column on this side, the beam's own left-end corners serve as the
                    // face points.
                    extendedColumnStart_U = outlineStart.Beam_LU;
                    extendedColumnStart_D = outlineStart.Beam_LD;
                }

                // If any corner lookup failed, the outline's left column corners replace whatever
                // the intersections produced.
                if (!isOk)
                {
                    extendedColumnStart_U = outlineStart.Column_LU;
                    extendedColumnStart_D = outlineStart.Column_LD;
                }

                // 조정된 기둥면 시작점

                Point2D modifiedTopLeftColumnStart;
                Point2D modifiedTopLeftBeamStart;
                Point2D upRSTemp;
                Point2D upLSTemp;
                Point2D modifiedBottomLeftBeamStart;

                // For top bars, the straight part starts at the upper-left beam corner shifted by
                // the bar offset along upDir. The hook corner is the column-face point shifted by
                // dColLay along the beam and by the same offset along upDir. upLSTemp is the lower
                // face point pulled back by the offset, so hookDir runs from the upper face point
                // across the beam depth toward it.
                if (isTop)
                {
                    modifiedTopLeftBeamStart = outlineStart.Beam_LU.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    modifiedTopLeftColumnStart = extendedColumnStart_U.Offset
                        (myHelper.dColLay * beamDir.x + nBarOffsetRight * upDir.x, myHelper.dColLay * beamDir.y + nBarOffsetRight * upDir.y);

                    upRSTemp = extendedColumnStart_U;
                    upLSTemp = extendedColumnStart_D.Offset(-nBarOffsetRight * upDir.x, -nBarOffsetRight * upDir.y);

                    // Opposite-face reference point; the hook leg is tested against the line
                    // through it along beamDir.
                    modifiedBottomLeftBeamStart = outlineStart.Beam_LD.Offset(nBarOffsetRight2 * upDir.x, nBarOffsetRight2 * -upDir.y);
                }
                else
                {
                    // Bottom bars mirror this with the lower and upper faces swapped.
                    modifiedTopLeftBeamStart = outlineStart.Beam_LD.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    modifiedTopLeftColumnStart = extendedColumnStart_D.Offset
                        (myHelper.dColLay * beamDir.x + nBarOffsetRight * upDir.x, myHelper.dColLay * beamDir.y + nBarOffsetRight * upDir.y);

                    upRSTemp = extendedColumnStart_D;
                    upLSTemp = extendedColumnStart_U.Offset(-nBarOffsetRight * upDir.x, -nBarOffsetRight * upDir.y);

                    modifiedBottomLeftBeamStart = outlineStart.Beam_LU.Offset(nBarOffsetRight2 * upDir.x, nBarOffsetRight2 * -upDir.y);
                }

                // Unit direction of the hook leg, from the bar's face point toward the opposite
                // face.
                Vector2D hookDir = new Vector2D(upRSTemp, upLSTemp).Normalize;

                // Each start-side branch adds the first point or points of the run. There is no
                // CutttingLeft branch here, so that value, like any unlisted type, adds no start
                // point.
                if (contRebarInfo.ConnectTypeStart == RebarConnectType.None)
                {
                    // Straight extension behind the beam start by the anchor length, e.g. anchor
                    // 400 gives a point 400 back along -beamDir. It is added before the beam start
                    // so the run goes forward.
                    Point2D none1 = modifiedTopLeftBeamStart.Offset
                            (-leftExistedLength * beamDir.x, -leftExistedLength * beamDir.y);

                    leftHookBar.Add(none1);
                    leftHookBar.Add(modifiedTopLeftBeamStart);
                }
                else if (contRebarInfo.ConnectTypeStart == RebarConnectType.CutttingCenter)
                {
                    // The bar begins at the chosen start corner, shifted by the bar offset like
                    // the other points, and a tension end mark is drawn there.
                    Point2D nearCut = beamStartU.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    leftHookBar.Add(nearCut);
                    DrawTensRebarEndMark(DA, nearCut, isTop, !isTop);
                }
                else if (contRebarInfo.ConnectTypeStart == RebarConnectType.CutttingRight)
                {
                    // Same as the centre cut, but from the start unit's right-hand corner.
                    Point2D nearCut = beamStartU2.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    leftHookBar.Add(nearCut);
                    DrawTensRebarEndMark(DA, nearCut, isTop, !isTop);
                }
                else if (contRebarInfo.ConnectTypeStart == RebarConnectType.HookColumn
                    || contRebarInfo.ConnectTypeStart == RebarConnectType.HookBeam)
                {
                    // 예외처리
                    // 현재 보가 위쪽보다 아래쪽의 보가 굵은 경우는 설계기준이없다.
                    // 겹침이음을 다른쪽 보에 할 수 가 없기 때문이다.
                    // 일단 위쪽 그림의 후크가 빠져나가도록 처리한 상태이다.

                    if (contRebarInfo.IndexStart > 0)
                    {
                        // 왼쪽 보가 굵은지 확인
                        if (_contRebarBeam.ConnectColList[2 * contRebarInfo.IndexStart + 1] == 0)
                        {
                            // Checked only when a previous unit exists and its ConnectColList
                            // entry at 2*IndexStart+1 is 0, e.g. IndexStart 2 reads entry 5. If
                            // the current beam direction has a smaller y than the previous one's,
                            // the hook corner moves to where the two beams' same-side face lines
                            // cross. It then gets the usual dColLay and offset shifts.
                            ContRebarBeamUnitOutline outlinePre = GetContRebarBeamUnitOutline(contRebarInfo.IndexStart - 1);
                            Vector2D preDir = new Vector2D(outlinePre.Beam_LU, outlinePre.Beam_RU).Normalize;

                            if (Constants.Lessthan(beamDir.y, preDir.y))
                            {
                                Point2D cross;
                                if(isTop)
                                    Geo2D.GetLineLineCross(outlineStart.Beam_LU, outlineStart.Beam_RU, outlinePre.Beam_LU, outlinePre.Beam_RU, out cross);
                                else
                                    Geo2D.GetLineLineCross(outlineStart.Beam_LD, outlineStart.Beam_RD, outlinePre.Beam_LD, outlinePre.Beam_RD, out cross);

                                modifiedTopLeftColumnStart = cross.Offset
                                    (myHelper.dColLay * beamDir.x + nBarOffsetRight * upDir.x, myHelper.dColLay * beamDir.y + nBarOffsetRight * upDir.y);
                            }
                        }
                    }

                    // 후크 시작
                    double nBendR = leftBendDiameter / 2;

                    Point2D start, bend, end;
                    // Fits a bend of radius half the bend diameter at the hook corner, between
                    // hookDir and beamDir. The three output points feed DrawArc, and bend is the
                    // one that joins the running points.
                    GetArcPoint(modifiedTopLeftColumnStart, hookDir, beamDir, true, nBendR,
                        out start, out bend, out end);


                    // 후크가 위에 있다.
                    double nDeg = Geo2DOperations.GetAngleBy3Points(start, bend, end);
                    double newlength = nDeg * nBendR;

                    double nBarEnd = modifiedTopLeftBeamStart.GetDistance(bend);

                    Point2D bendEnd;
                    // bendEnd is where the leg, running from end along hookDir, meets the
                    // opposite-face line through modifiedBottomLeftBeamStart.
                    Geo2D.GetLineLineCross(new Line2D(end, hookDir), new Line2D(modifiedBottomLeftBeamStart, beamDir), out bendEnd);

                    // Anchor length still needed after the straight run from the beam start to the
                    // hook corner, e.g. anchor 600 minus a 200 run leaves 400.
                    double vertiLength = leftExistedLength - modifiedTopLeftBeamStart.GetDistance(modifiedTopLeftColumnStart);

                    // Length만 해주면 된다.
                    if (Constants.EqualGreaterthan(Geo2D.GetDistance(modifiedTopLeftColumnStart, bendEnd), vertiLength))
                    {
                        // The leg ends before the opposite face, so a single straight leg is drawn
                        // from end along hookDir. Its length is at least the hook length, minus
                        // the bend radius, e.g. 400 with hook 300 and radius 20 gives a 380 leg.
                        if (vertiLength < leftHookLength)
                            vertiLength = leftHookLength;

                        double nLeftLengthValue = vertiLength - nBendR;

                        if (nLeftLengthValue > 0)
                        {
                            Point2D forwardValue = end + nLeftLengthValue * hookDir;
                            Point2D backValue = end;

                            DrawLine(DA, forwardValue, backValue);
                        }
                    }
                    else
                    {
                        // The leg would pass the opposite face. A second bend at bendEnd turns it
                        // along beamDir, the leg from end to bend2 is drawn, and a tail carries
                        // the length that is left.
                        Point2D start2, bend2, end2;

                        GetArcPoint(bendEnd, beamDir, -hookDir, true, nBendR,
                            out end2, out bend2, out start2);

                        // 상부 철근 호그리자.
                        if (isTop)
                        {
                            // The point order handed to DrawArc differs between top and bottom
                            // bars, which turn in opposite senses.
                            DrawArc(DA, end2, bend2, start2);
                        }
                        else
                        {
                            DrawArc(DA, end2, start2, bend2);
                        }

                        // nBendR 위치에서 bendEnd 시점이 꺾어져서 들어가야 한다.
                        DrawLine(DA, bend2, end);

                        // 벤딩 끝나는 지점
                        double nDis = modifiedTopLeftColumnStart.GetDistance(bendEnd);

                        // 뺄 길이
                        double nLength = vertiLength - nDis;

                        // Tail length is what remains after the leg, raised to at least the hook
                        // length, minus the radius. E.g. 400 needed and 300 used leave 100; with
                        // hook 150 and radius 20 the tail is 130. No tail is drawn when the result
                        // would be zero or less.
                        if (nLength < leftHookLength)
                            nLength = leftHookLength;

                        if (nLength > nBendR)
                        {
                            DrawLine(DA, start2, start2 + (nLength - nBendR) * beamDir);
                        }
                    }

                    // The first bend's arc is drawn in both leg cases.
                    if (isTop)
                    {
                        DrawArc(DA, start, bend, end);
                    }
                    else
                    {
                        DrawArc(DA, start, end, bend);
                    }

                    // The hook corner opens the run. When a left column exists the beam start
                    // follows, so the straight part runs on from the hook along the beam.
                    leftHookBar.Add(bend);

                    if(connectStart.ExistLeftColumn == true)
                        leftHookBar.Add(modifiedTopLeftBeamStart);
                }
                else if (contRebarInfo.ConnectTypeStart == RebarConnectType.SpliceCenter)
                {
                    // 겹이음 철근 - 기둥에서 떨어진 철근
                    double nDists = outlineStart.BeamLength_U / 2 - leftJointLength / 2;
                    // Splice point at mid-span minus half the joint length from the start point
                    // along beamDir, e.g. upper length 6000 and joint 800 give 2600.
                    Point2D oppoRange1 = modifiedTopLeftBeamStart.Offset(nDists * beamDir.x, nDists * beamDir.y);

                    leftHookBar.Add(oppoRange1);
                }
                else if (contRebarInfo.ConnectTypeStart == RebarConnectType.SpliceColumn)
                {
                    // 겹이음 철근 - 기둥 옆 면에 붙은 철근
                    double oppoRange2 = outlineStart.ColumnWidth_L / 2 + leftJointLength / 2;
                    // Splice point behind the start point by half the left column width plus half
                    // the joint, e.g. 500 and 800 give 650 along -beamDir.
                    Point2D interPoint = modifiedTopLeftBeamStart.Offset
                        (-oppoRange2 * beamDir.x, -oppoRange2 * beamDir.y);

                    leftHookBar.Add(interPoint);
                }
                else if (contRebarInfo.ConnectTypeStart == RebarConnectType.SpliceRight)
                {
                    // 겹이음 철근 - 기둥에서 떨어진 철근 ( 겹이음의 끝 )
                                    
                    double nDists = outlineStart.BeamLength_U * 3 / 4 - leftJointLength / 2;
                    // Splice point at three quarters of the upper span minus half the joint, e.g.
                    // 6000 and 800 give 4100.
                    Point2D oppoRange1 = modifiedTopLeftBeamStart.Offset(nDists * beamDir.x, nDists * beamDir.y);

                    leftHookBar.Add(oppoRange1);
                }

                // 현재 열과의 접점은 한 사이클을 돌고 끊어 이유는 Main Bar의 왼쪽과 오른쪽이 다를 수 있기 때문이다. ex) 2D / D

                // ( 끝 부분 )
                if (!GetAnchorLength(connectEnd, 2, isTop ? 0 : 1, ref leftExistedLength))
                    return false;

                // Hook 길이 얻자.
                if (!GetHookLength(connectEnd, 2, isTop ? 0 : 1, ref leftHookLength, ref leftBendDiameter))
                    return false;

                // Joint 길이 얻자.
                if (!GetJointLength(connectEnd, 2, isTop ? 0 : 1, ref leftJointLength))
                    return false;

                bool isLast = outlineEnd.Column_RD.Tag.Equals("INC");
                
                // 우측 기둥 상부 시작점을 어떻게 잡을것인지 상황 판단.
                beamDir = new Vector2D(outlineEnd.Beam_RU, outlineEnd.Beam_LU).Normalize;
                // End side: the lengths were just re-read with slot 2, overwriting the start
                // values. beamDir now points from the end unit's right corner back to its left,
                // and upDir turns the other way. Because the two rotations are opposite, upDir
                // lands on the same perpendicular as on the start side, so offsets keep to the
                // same face.
                upDir = isTop ? beamDir.RotateL90 : beamDir.RotateR90;

                isOk = true;

                // Same column-face search as the start side, mirrored: lower-right column first,
                // then upper-right, then the beam's right-end corners, with the outline's right
                // column corners as the fallback.
                extendedColumnStart_U = new Point2D();
                extendedColumnStart_D = new Point2D();

                // 보가 L1이고, L2보다 굵을 경우 (겹침 이음으로 나가도록..)
                if (ExistRDColumn(contRebarInfo.IndexEnd))
                {
                    Point2D lowRightColumnStart, lowRightColumnStart2;
                    
                    isOk &= GetRDCol_RD(contRebarInfo.IndexEnd, out lowRightColumnStart);
                    isOk &= GetRDCol_LD(contRebarInfo.IndexEnd, out lowRightColumnStart2);

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        lowRightColumnStart, lowRightColumnStart2,
                        outlineEnd.Beam_LU, outlineEnd.Beam_RU, ref extendedColumnStart_U
                        );

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        lowRightColumnStart, lowRightColumnStart2,
                        outlineEnd.Beam_LD, outlineEnd.Beam_RD, ref extendedColumnStart_D);
                }
                else if (ExistRUColumn(contRebarInfo.IndexEnd))
                {
                    Point2D upLeftColumnStart, upLeftColumnStart2;
                    
                    isOk &= GetRUCol_LD(contRebarInfo.IndexEnd, out upLeftColumnStart);
                    isOk &= GetRUCol_RD(contRebarInfo.IndexEnd, out upLeftColumnStart2);

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        upLeftColumnStart, upLeftColumnStart2,
                        outlineEnd.Beam_LU, outlineEnd.Beam_RU, ref extendedColumnStart_U
                        );

                    Geo2D.GetIntersectPointByExtendedBothLine(
                        upLeftColumnStart, upLeftColumnStart2,
                        outlineEnd.Beam_LD, outlineEnd.Beam_RD, ref extendedColumnStart_D);
                }
                else
                {
                    extendedColumnStart_U = outlineEnd.Beam_RU;
                    extendedColumnStart_D = outlineEnd.Beam_RD;
                }

                if (!isOk)
                {
                    extendedColumnStart_U = outlineEnd.Column_RU;
                    extendedColumnStart_D = outlineEnd.Column_RD;
                }

                // Same point construction as the start side, now from the right-end corners;
                // nBarOffsetRight still comes from the start unit's spacing.
                if (isTop)
                {
                    modifiedTopLeftBeamStart = outlineEnd.Beam_RU.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    modifiedTopLeftColumnStart = extendedColumnStart_U.Offset
                        (myHelper.dColLay * beamDir.x + nBarOffsetRight * upDir.x, myHelper.dColLay * beamDir.y + nBarOffsetRight * upDir.y);

                    upRSTemp = extendedColumnStart_U;
                    upLSTemp = extendedColumnStart_D.Offset(-nBarOffsetRight * upDir.x, -nBarOffsetRight * upDir.y);

                    modifiedBottomLeftBeamStart = outlineEnd.Beam_RD.Offset(nBarOffsetRight2 * upDir.x, nBarOffsetRight2 * -upDir.y);
                }
                else
                {
                    modifiedTopLeftBeamStart = outlineEnd.Beam_RD.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    modifiedTopLeftColumnStart = extendedColumnStart_D.Offset
                        (myHelper.dColLay * beamDir.x + nBarOffsetRight * upDir.x, myHelper.dColLay * beamDir.y + nBarOffsetRight * upDir.y);

                    upRSTemp = extendedColumnStart_D;
                    upLSTemp = extendedColumnStart_U.Offset(-nBarOffsetRight * upDir.x, -nBarOffsetRight * upDir.y);

                    modifiedBottomLeftBeamStart = outlineEnd.Beam_RU.Offset(nBarOffsetRight2 * upDir.x, nBarOffsetRight2 * -upDir.y);
                }

                hookDir = new Vector2D(upRSTemp, upLSTemp).Normalize;

                // End-side branches append the last point or points after the start side's,
                // keeping start-to-end order. There is no CutttingRight branch here, so that
                // value, like any unlisted type, adds no end point.
                if (contRebarInfo.ConnectTypeEnd == RebarConnectType.HookColumn
                    || contRebarInfo.ConnectTypeEnd == RebarConnectType.HookBeam)
                {
                    // 예외처리
                    // 현재 보가 위쪽보다 아래쪽의 보가 굵은 경우는 설계기준이없다.
                    // 겹침이음을 다른쪽 보에 할 수 가 없기 때문이다.
                    // 일단 위쪽 그림의 후크가 빠져나가도록 처리한 상태이다.

                    if (connectEnd.ExistRightColumn)
                        leftHookBar.Add(modifiedTopLeftBeamStart);

                    // Here the beam end point is added before the hook corner when a right column
                    // exists, so the straight part reaches the beam end before turning. The
                    // next-unit check mirrors the start side's: IndexEnd must be below
                    // _contBeamCount - 1, the entry at 2*IndexEnd+3 must be 0 (IndexEnd 2 reads
                    // entry 7), and the next beam's direction must have the larger y.
                    if (contRebarInfo.IndexEnd < _contBeamCount -1)
                    {
                        // 오른쪽 보가 굵은지 확인
                        if (_contRebarBeam.ConnectColList[2 * contRebarInfo.IndexEnd + 3] == 0)
                        {
                            ContRebarBeamUnitOutline outlineNex = GetContRebarBeamUnitOutline(contRebarInfo.IndexEnd+1);
                            Vector2D nexDir = new Vector2D(outlineNex.Beam_RU, outlineNex.Beam_LU).Normalize;

                            if (Constants.Greaterthan(nexDir.y, beamDir.y))
                            {
                                Point2D cross;
                                if (isTop)
                                    Geo2D.GetLineLineCross(outlineEnd.Beam_LU, outlineEnd.Beam_RU, outlineNex.Beam_LU, outlineNex.Beam_RU, out cross);
                                else
                                    Geo2D.GetLineLineCross(outlineEnd.Beam_LD, outlineEnd.Beam_RD, outlineNex.Beam_LD, outlineNex.Beam_RD, out cross);

                                modifiedTopLeftColumnStart = cross.Offset
                                    (myHelper.dColLay * beamDir.x + nBarOffsetRight * upDir.x, myHelper.dColLay * beamDir.y + nBarOffsetRight * upDir.y);
                            }
                        }
                    }

                    double nBendR = leftBendDiameter / 2;

                    Point2D start, bend, end;
                    // From here on the leg, the second bend and the tail follow the start side's
                    // steps, with the DrawArc point orders reversed for each face.
                    GetArcPoint(modifiedTopLeftColumnStart, hookDir, beamDir, false, nBendR,
                        out start, out bend, out end);

                    // 후크가 위에 있다.
                    double nDeg = Geo2DOperations.GetAngleBy3Points(start, bend, end);
                    double newlength = nDeg * nBendR;

                    double nBarEnd = modifiedTopLeftBeamStart.GetDistance(bend);

                    Point2D bendEnd;
                    Geo2D.GetLineLineCross(new Line2D(end, hookDir), new Line2D(modifiedBottomLeftBeamStart, beamDir), out bendEnd);

                    double vertiLength = leftExistedLength - modifiedTopLeftBeamStart.GetDistance(modifiedTopLeftColumnStart);
                    
                    // Length만 해주면 된다.
                    if (Constants.EqualGreaterthan(Geo2D.GetDistance(modifiedTopLeftColumnStart, bendEnd), vertiLength))
                    {
                        if (vertiLength < leftHookLength)
                            vertiLength = leftHookLength;

                        double nLeftLengthValue = vertiLength - nBendR;

                        if (nLeftLengthValue > 0)
                        {
                            Point2D forwardValue = end + nLeftLengthValue * hookDir;
                            Point2D backValue = end;

                            DrawLine(DA, forwardValue, backValue);
                        }
                    }
                    else
                    {
                        Point2D start2, bend2, end2;
                        GetArcPoint(bendEnd, beamDir, -hookDir, true, nBendR,
                            out end2, out bend2, out start2);

                        // 상부 철근 호그리자.
                        if (isTop)
                        {
                            DrawArc(DA, end2, start2, bend2);
                        }
                        else
                        {
                            DrawArc(DA, end2, bend2, start2);
                        }

                        // nBendR 위치에서 bendEnd 시점이 꺾어져서 들어가야 한다.
                        double l = modifiedTopLeftColumnStart.GetDistance(bendEnd);

                        DrawLine(DA, bend2, end);

                        // 벤딩 끝나는 지점
                        double nDis = modifiedTopLeftColumnStart.GetDistance(bendEnd);

                        // 뺄 길이
                        double nLength = vertiLength - nDis;

                        if (nLength < leftHookLength)
                            nLength = leftHookLength;

                        if (nLength > nBendR)
                        {
                            DrawLine(DA, start2, start2 + (nLength - nBendR) * beamDir);
                        }
                    }

                    
                    if (isTop)
                    {
                        DrawArc(DA, start, end, bend);
                    }
                    else
                    {
                        DrawArc(DA, start, bend, end);
                    }

                    // The hook corner closes the run.
                    leftHookBar.Add(bend);
                }
                else if (contRebarInfo.ConnectTypeEnd == RebarConnectType.None)
                {
                    // Straight extension past the right end: beamDir points back toward the start,
                    // so subtracting it moves the point outward by the anchor length.
                    leftHookBar.Add(modifiedTopLeftBeamStart);
                    leftHookBar.Add(modifiedTopLeftBeamStart  + -leftExistedLength* beamDir);
                }
                else if (contRebarInfo.ConnectTypeEnd == RebarConnectType.CutttingLeft)
                {
                    // Cut at the end unit's left corner. The mark's last flag is isTop here, where
                    // the start side passed !isTop.
                    Point2D cutLeftPoint = beamStartD.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    leftHookBar.Add(cutLeftPoint);
                    DrawTensRebarEndMark(DA, cutLeftPoint, isTop, isTop);
                }
                else if (contRebarInfo.ConnectTypeEnd == RebarConnectType.CutttingCenter)
                {
                    // Cut at the end unit's right corner.
                    Point2D cutRightPoint = beamStartD2.Offset(nBarOffsetRight * upDir.x, nBarOffsetRight * upDir.y);
                    leftHookBar.Add(cutRightPoint);
                    DrawTensRebarEndMark(DA, cutRightPoint, isTop, isTop);
                }
                else if (contRebarInfo.ConnectTypeEnd == RebarConnectType.SpliceCenter)
                {
                    // 겹이음 철근 - 기둥에서 떨어진 철근
                    double nDists = outlineEnd.BeamLength_U / 2 - leftJointLength / 2;
                    // Mid-span minus half the joint, measured from the right-end point toward the
                    // start.
                    Point2D oppoRange1 = modifiedTopLeftBeamStart.Offset(nDists * beamDir.x, nDists * beamDir.y);

                    leftHookBar.Add(oppoRange1);
                }
                else if (contRebarInfo.ConnectTypeEnd == RebarConnectType.SpliceColumn)
                {
                    // 겹이음 철근 - 기둥 옆 면에 붙은 철근
                    double oppoRange2 = outlineEnd.ColumnWidth_R / 2 + leftJointLength / 2;
                    // Moves outward past the right end by half the right column width plus half
                    // the joint.
                    Point2D interPoint = modifiedTopLeftBeamStart.Offset
                        (-oppoRange2 * beamDir.x, -oppoRange2 * beamDir.y);

                    leftHookBar.Add(interPoint);
                }
                else if (contRebarInfo.ConnectTypeEnd == RebarConnectType.SpliceRight)
                {
                    // 겹이음 철근 - 기둥에서 떨어진 철근
                    double nDists = outlineEnd.BeamLength_U / 4 - leftJointLength / 2;
                    // A quarter span minus half the joint from the right-end point toward the
                    // start, e.g. 6000 and 800 give 1100.
                    Point2D oppoRange1 = modifiedTopLeftBeamStart.Offset(nDists * beamDir.x, nDists * beamDir.y);

                    leftHookBar.Add(oppoRange1);
                }

                // The gathered points are merged and drawn in one call, after the hooks and tails
                // were already drawn on their own.
                leftHookBar = leftHookBar.MergePolyLine();
                DrawLine(DA, leftHookBar);
            }

            // Reached only when the length lookups succeeded for every bar.
            return true;
        }

        /// <summary>
        /// Counts layers as the largest Index plus one. An empty list gives 1, and indices 0, 2 and
        /// 1 give 3.
        /// </summary>
        static int GetLayerCount(List<ContRebarInfo> contRebarInfo)
        {
            int maxLayer = 0;
            foreach (ContRebarInfo contRebarInfo1 in contRebarInfo)
            {
                maxLayer = Math.Max(maxLayer, contRebarInfo1.Index);
            }

            return maxLayer + 1; // +1: make index to count.
        }
    }
}
