/*
 * Draws the bottom main-rebar detail rows for a continuous beam. Each bar from the input list gets
 * its own polyline, built from a start treatment (hook, anchor, extension into a neighbouring
 * beam, or a mid-span start) and a matching end treatment. Bars whose position spans overlap, or
 * whose layers differ, are pushed onto separate rows stacked downward below the top-rebar rows.
 * Hook legs, bends, splice symbols and length labels are drawn straight away. The polyline and its
 * total length are then handed to DrawRebarLine with the start and end correction offsets.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using MiviTro.Geometry;
using NORBEVIA.Resource;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public partial class PartialContBeamRebarDrawManager
    {
        /// <summary>
        /// Returns false for an empty list, or as soon as any anchor, hook or joint length lookup
        /// fails. A failure can happen partway through, after earlier bars have already been drawn.
        /// dColLayB and dColLayStep give the base and per-layer offsets that move the hook bend
        /// away from the column edge for deeper layers.
        /// </summary>
        bool DrawMainRebarDetail_Bottom(DrawLib.VCadDrawTool DA, List<ContRebarInfo> contRebarInfoList, double dColLayB, double dColLayStep)
        {
            if (contRebarInfoList.Count == 0) return false;
            // Reverses the caller's list in place, so the caller sees the reversed order after
            // return, and a second call on the same list would walk the bars in the original
            // order.
            contRebarInfoList.Reverse();

            // Index of the drawing row for the current bar. It starts at 0 and only ever
            // increases, so each new row sits further down than the one before.
            var iDrawLaybyer = 0;

            // Seeded from the first bar, so the first iteration never starts a new row just
            // because of a layer change.
            var iLayer = contRebarInfoList[0].Layer;

            // Encoded positions already taken on the current row, padded by one slot each side. It
            // is cleared whenever a new row starts.
            var listExistPos = new List<int>();

            double dPosMargin = 20;
            var waterCoverInner = ParaManager.Instance.ColumnCode.Cover_Inner;

            for (int i = 0; i < contRebarInfoList.Count; i++)
            {
                // Each beam unit has three slots (0 start, 1 middle, 2 end), so a position is
                // Index*3+Pos. For example, IndexStart 1 with PosStart 2 gives 5.
                var nPosStart = contRebarInfoList[i].IndexStart * 3 + contRebarInfoList[i].PosStart;
                var nPosEnd = contRebarInfoList[i].IndexEnd * 3 + contRebarInfoList[i].PosEnd;

                bool isDrawLayer = true;
                for (int j = nPosStart; j <= nPosEnd; j++)
                {
                    if (listExistPos.Contains(j))
                    {
                        isDrawLayer = false;
                        break;
                    }
                }

                // A bar opens a new row if any of its slots is taken or its layer differs from the
                // previous bar. For example, bar A spanning slots 0..5 reserves -1..6. Bar B
                // starting at slot 6 then collides and drops a row, while a same-layer bar
                // starting at slot 7 stays on A's row.
                if (!isDrawLayer || iLayer != contRebarInfoList[i].Layer)
                {
                    iDrawLaybyer++;
                    listExistPos.Clear();
                }

                // Reserving one slot past each end keeps bars that would touch end-to-end from
                // sharing a row.
                for (int j = nPosStart - 1; j <= nPosEnd + 1; j++)
                {
                    listExistPos.Add(j);
                }

                iLayer = contRebarInfoList[i].Layer;

                double dAnchorDrawLength = 0;
                double dColAnchor = 0;
                double dHook = 0;
                double dBeamJointLength = 0;
                Point2D pointBeamDraw1, pointColStart, pointHook, pointHookCenter, pointCurveStart, pointBeamJoint, pointColEnd, pointEndPos;

                Point2DList pointList = new Point2DList();

                Point2D pointMark1, pointMark2, pointMark3, pointMark4;
                Vector2D vBarxAxisNor, vSwayAxisNor;

                var info = contRebarInfoList[i];
                var connectInfoStart = (this._contRebarBeamConnect)[info.IndexStart];
                var connectInfoEnd = (this._contRebarBeamConnect)[info.IndexEnd];
                var unitOutlineStart = this.GetContRebarBeamUnitOutline(info.IndexStart);
                var unitOutlineEnd = this.GetContRebarBeamUnitOutline(info.IndexEnd);

                // Layers 0 and 1 both map to index 0; layer n above that maps to n-1. This index
                // is used for the connection queries and the hook offset.
                var laybyer = info.Layer == 0 ? 0 : info.Layer - 1;

                Vector2D vBeamAxisNor = new Vector2D(unitOutlineStart.Beam_LD, unitOutlineEnd.Beam_RD).Normalize;
                double dCoverOuter = ParaManager.Instance.BeamCode.Cover_Outer * this._dDistScale;

                // Distance of this layer's hook bend from the column edge along the bar axis. For
                // example, a base of 50 and a step of 30 gives 110 at layer index 2.
                double dColNowLayer = dColLayB + dColLayStep * laybyer;


                double dUnitLengthFactor = ParaManager.Instance.UnitLengthFactor;

                // For each end, the bar uses the main-section corners when the connection reports
                // a normal connection for this layer. Otherwise it uses the opposite-section
                // corners.
                pointBeamDraw1 = connectInfoStart.IsNormalConnect(false, 1, true, laybyer) ? unitOutlineStart.MainSect_BL : unitOutlineStart.OppMainSect_BL;
                var pointBeamDraw2 = connectInfoStart.IsNormalConnect(false, 1, false, laybyer) ? unitOutlineStart.MainSect_BR : unitOutlineStart.OppMainSect_BR;

                var pointBeamDraw3 = connectInfoEnd.IsNormalConnect(false, 1, true, laybyer) ? unitOutlineEnd.MainSect_BL : unitOutlineEnd.OppMainSect_BL;
                var pointBeamDraw4 = connectInfoEnd.IsNormalConnect(false, 1, false, laybyer) ? unitOutlineEnd.MainSect_BR : unitOutlineEnd.OppMainSect_BR;

                double dDistY = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD / this._dScaleForm / this._dScale;
                double dTextHeight = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC / this._dScaleForm / this._dScale;
                // Vertical shift for this row. It drops below the column distance and maximum
                // elevation gap, then below three separation bands, then one section height plus
                // text per row. The row count is all top-detail rows plus the rows used so far
                // plus one, so bottom rows always sit below every top row.
                double dOffsetY = -(AbsContRebarBeamDraw.ColumnDist / dUnitLengthFactor + _maxElevationGap) - (AbsContRebarBeamDraw.SeprateDIst / dUnitLengthFactor + dTextHeight + dDistY) * 3 - (this._maxSectHeight + dTextHeight + dDistY) * (this._detailRebarLayerCountTop + iDrawLaybyer + 1);
                double dPosDrawXStart = 0;
                double dPosDrawXEnd = 0;
                double dCLCPosDrawXStart = 0;
                double dCLCPosDrawXEnd = 0;
                double dCLCStartJointLength = 0;
                double dCLCEndJointLength = 0;
                double dHookLengthStart = 0;
                double dHookLengthEnd = 0;
                
                // PosStart 0 means the bar starts at the start support and needs an end treatment
                // there. PosStart 1 and 2 start inside the beam unit.
                if (info.PosStart == 0)
                {
                    // All three lengths must be found; any failed lookup aborts the whole method
                    // with false.
                    if (!this.GetAnchorLength(connectInfoStart, 0, 1, ref dAnchorDrawLength)) 
                        return false;
                    if (!this.GetHookLength(connectInfoStart, 0, 1, ref dColAnchor, ref dHook))
                        return false;
                    if (!this.GetJointLength(connectInfoStart, 0, 1, ref dBeamJointLength)) 
                        return false;

                    pointList.Clear();

                    var pointColStart2 = unitOutlineStart.Column_LD;

                    var isInc = pointColStart2.Tag.Equals("INC");

                    // The bar axis runs along the beam bottom edge toward the span. The sway axis
                    // is that axis turned 90 degrees and is used to step in by the cover.
                    vBarxAxisNor = new Vector2D(unitOutlineStart.Beam_LD, unitOutlineStart.Beam_RD).Normalize;
                    vSwayAxisNor = new Vector2D(unitOutlineStart.Beam_LD, unitOutlineStart.Beam_RD).Normalize.RotateL90;
                    
                    bool isBeamConnect = true;
                    Point2D pointColLD = new Point2D();
                    Point2D pointBeamLU = new Point2D();
                    
                    // 틀어진 Column에 대한 Joint 검수
                    if (ExistLDColumn(info.IndexStart))
                    {
                        // For a rotated column, its top edge is intersected with the beam's top
                        // and bottom lines to find where the hook leg meets them. Both corner
                        // lookups must succeed for the intersections to be used.
                        isBeamConnect &= GetLDCol_RU(info.IndexStart, out Point2D ldcRU);
                        isBeamConnect &= GetLDCol_LU(info.IndexStart, out Point2D ldcLU);

                        Geo2D.GetIntersectPointByExtendedBothLine(ldcRU, ldcLU, unitOutlineStart.Beam_LU, unitOutlineStart.Beam_RU, ref pointBeamLU);
                        Geo2D.GetIntersectPointByExtendedBothLine(ldcRU, ldcLU, unitOutlineStart.Beam_LD, unitOutlineStart.Beam_RD, ref pointColLD);
                    }
                    else if (ExistLUColumn(info.IndexStart))
                    {
                        isBeamConnect &= GetLUCol_LU(info.IndexStart, out Point2D luclLU);
                        isBeamConnect &= GetLUCol_RU(info.IndexStart, out Point2D luclRU);

                        Geo2D.GetIntersectPointByExtendedBothLine(luclLU, luclRU, unitOutlineStart.Beam_LU, unitOutlineStart.Beam_RU, ref pointBeamLU);
                        Geo2D.GetIntersectPointByExtendedBothLine(luclLU, luclRU, unitOutlineStart.Beam_LD, unitOutlineStart.Beam_RD, ref pointColLD);
                    }
                    else
                    {
                        pointColLD = unitOutlineStart.Beam_LD;
                        pointBeamLU = unitOutlineStart.Beam_LU;
                    }

                    // If either column corner could not be read, the plain column outline corners
                    // are used instead of the intersections.
                    if(!isBeamConnect)
                    {
                        pointColLD = unitOutlineStart.Column_LD;
                        pointBeamLU = unitOutlineStart.Column_LU;
                    }

                    // pointHook is the bar's bottom corner: the beam bottom-left corner moved in
                    // by the outer cover.
                    pointColStart = unitOutlineStart.Beam_LD;
                    pointHook = pointColStart.Offset(dCoverOuter * vSwayAxisNor.x, dCoverOuter * vSwayAxisNor.y);
                    // The bend centre sits at the column-line point, shifted by the layer offset
                    // along the bar and by the cover across it. Deeper layers therefore bend
                    // further from the column edge.
                    pointHookCenter = pointColLD.Offset(dColNowLayer * vBarxAxisNor.x + dCoverOuter * vSwayAxisNor.x, dColNowLayer * vBarxAxisNor.y + dCoverOuter * vSwayAxisNor.y);
                    
                    // The top reference is pulled down by the cover, so the vertical leg stops
                    // inside the beam's top cover.
                    pointBeamLU = pointBeamLU.Offset(-dCoverOuter * vSwayAxisNor.x, -dCoverOuter * vSwayAxisNor.y);

                    // Direction of the hook leg, from the bottom column-line point up to the
                    // covered top point. On a rotated column this direction is not vertical.
                    var vColAxisNor = new Vector2D(pointColLD, pointBeamLU).Normalize;

                    // Angles of the beam top edge against the +X and -X axes, rounded to one
                    // decimal. A value of 0 for either means the beam is horizontal.
                    double horizontalAngle = Math.Round(Math.Abs(new Vector2D(unitOutlineStart.Beam_LU, unitOutlineStart.Beam_RU).GetAngle() - Vector2D.PosXAxis.GetAngle()), 1);
                    double reverseHorizontalAngle = Math.Round(Math.Abs(new Vector2D(unitOutlineStart.Beam_LU, unitOutlineStart.Beam_RU).GetAngle() - Vector2D.NegXAxis.GetAngle()), 1);

                    // A sloped beam forces the hook drawing even when the connection does not
                    // report a hook.
                    bool drawHook = !(horizontalAngle == 0) && !(reverseHorizontalAngle == 0);

                    // Hook branch: draw the bend, then either a straight leg or a leg that runs
                    // into the top and turns back along the beam.
                    if (connectInfoStart.ExistHookConnect(false, true, laybyer) || drawHook)
                    {
                        // The hook value is treated as a diameter, so the bend radius is half of
                        // it.
                        double curveRadius = dHook / 2;
                        GetArcPoint(pointHookCenter, vColAxisNor, vBarxAxisNor, true, curveRadius, out pointCurveStart, out pointBeamJoint, out pointColEnd);

                        pointEndPos = unitOutlineStart.Beam_LU;

                        // Point on the beam's top cover line. The line through it along the bar
                        // axis is where the leg would hit the top.
                        Point2D pointExtend = pointEndPos.Offset(dCoverOuter * vSwayAxisNor.x, dCoverOuter * -vSwayAxisNor.y);

                        // pointHookExtend is where the leg, running from the end of the bend along
                        // the column axis, meets that top cover line. Its distance from the bend
                        // centre is the room available for the leg.
                        Geo2D.GetLineLineCross(new Line2D(pointColEnd, vColAxisNor), new Line2D(pointExtend, vBarxAxisNor), out Point2D pointHookExtend);

                        // Required leg length: the anchor length minus the part already used
                        // between the bar corner and the bend centre. For example, 600 - 100 =
                        // 500.
                        var dJointLengthY = dAnchorDrawLength - pointHook.GetDistance(pointHookCenter);
                        // If the available room covers the required length, the leg is drawn
                        // straight. Otherwise it runs to the top and the rest turns back along the
                        // beam.
                        if (Geo2D.GetDistance(pointHookCenter, pointHookExtend).EqualGreaterthan(dJointLengthY))
                        {
                            // The leg is never shorter than the column anchor length.
                            if (dJointLengthY < dColAnchor) dJointLengthY = dColAnchor;

                            // Straight length left after the bend radius. For example, 500 - 50 =
                            // 450 is drawn from the end of the bend.
                            var dJointLengthX = dJointLengthY - curveRadius;

                            if (dJointLengthX > 0)
                            {
                                Point2D pointJointColStart = pointColEnd + dJointLengthX * vColAxisNor;

                                var pointJointLenStart2 = pointJointColStart.OffsetY(dOffsetY);
                                var pointJointLenEnd2 = pointColEnd.OffsetY(dOffsetY);

                                DrawLine(DA, pointJointLenStart2, pointJointLenEnd2);

                                Point2D pointColMid = pointColEnd + dJointLengthX / 2 * vColAxisNor;
                                // Text angle in degrees, folded into 0..180 so the label reads
                                // along the leg. A vertical leg gives an infinite slope, Atan
                                // returns ±90, and both cases end at 90.
                                double angle4 = Math.Atan((pointJointLenEnd2.y - pointJointLenStart2.y) / (pointJointLenEnd2.x - pointJointLenStart2.x)) * 180 / Math.PI;
                                if (angle4 < 0) angle4 += 180;
                                if (angle4 > 180) angle4 -= 180;
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthY)), pointColMid.OffsetY(dOffsetY).OffsetX(-dPosMargin), TextStyleName_Dim, 21, angle4);
                            }
                            else
                            {
                                // The leg fits inside the bend radius, so only a vertical label at
                                // the bend end is drawn.
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthY)), pointColEnd.OffsetY(dOffsetY).OffsetX(-dPosMargin), TextStyleName_Dim, 21, 90);
                            }
                            // The hook length added to the total bar length is the clamped leg
                            // length.
                            dHookLengthStart = dJointLengthY;       
                        }
                        else
                        {
                            // Second bend at the top, turning the bar from the column axis back
                            // along the bar axis at the same radius.
                            GetArcPoint(pointHookExtend, vBarxAxisNor, -vColAxisNor, true, curveRadius, out pointMark4, out pointMark2, out pointMark3);
                            DrawArc(DA, pointMark4.OffsetY(dOffsetY), pointMark3.OffsetY(dOffsetY), pointMark2.OffsetY(dOffsetY));

                            DrawLine(DA, pointMark2.OffsetY(dOffsetY), pointColEnd.OffsetY(dOffsetY));

                            var angle4 = Math.Atan((pointColEnd.y - pointMark2.y) / (pointColEnd.x - pointMark2.x)) * 180 / Math.PI;
                            if (angle4 < 0) angle4 += 180;
                            if (angle4 > 180) angle4 -= 180;

                            var pointMarkMid = new Point2D((pointHookExtend.x + pointHookCenter.x) / 2, (pointHookExtend.y + pointHookCenter.y) / 2);
                            var dMarkY_First = pointHookCenter.GetDistance(pointHookExtend);
                            DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dMarkY_First)), pointMarkMid.OffsetY(dOffsetY).OffsetX(-dPosMargin), TextStyleName_Dim, 21, angle4);


                            // Remaining anchor after the first leg, again at least the column
                            // anchor. For example, with 500 required and 400 of room, 100 is left;
                            // with a column anchor of 300 it becomes 300.
                            var dJointLengthRest = dJointLengthY - pointHookCenter.GetDistance(pointHookExtend);
                            // Raising the remainder to the column anchor means the drawn hook can
                            // be longer than the anchor length alone.
                            if (dJointLengthRest < dColAnchor) dJointLengthRest = dColAnchor;
                            if (dJointLengthRest > curveRadius)
                            {
                                DrawLine(DA, pointMark3.OffsetY(dOffsetY), pointMark3.OffsetY(dOffsetY) + (dJointLengthRest - curveRadius) * vBarxAxisNor);

                                var pointJointLenStart2 = pointMark3.OffsetY(dOffsetY);
                                var pointJointLenEnd2 = pointMark3.OffsetY(dOffsetY) + (dJointLengthRest - curveRadius) * vBarxAxisNor;

                                var pointLenMid = pointMark3.OffsetY(dOffsetY) + (dJointLengthRest - curveRadius) / 2 * vBarxAxisNor;
                                double angle5 = Math.Atan((pointJointLenEnd2.y - pointJointLenStart2.y) / (pointJointLenEnd2.x - pointJointLenStart2.x)) * 180 / Math.PI;
                                if (angle5 > 90) angle5 -= 180;
                                if (angle5 < -90) angle5 += 180;
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthRest)), pointLenMid.OffsetY(dPosMargin), TextStyleName_Dim, 21, angle5);
                            }
                            else
                            {
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthRest)), pointMark3.OffsetY(dOffsetY).OffsetY(dPosMargin), TextStyleName_Dim, 21);
                            }

                            // The total hook length is both legs. In the example, 400 + 300 = 700.
                            dHookLengthStart = dMarkY_First + dJointLengthRest;
                        }

                        DrawArc(DA, pointCurveStart.OffsetY(dOffsetY), pointColEnd.OffsetY(dOffsetY), pointBeamJoint.OffsetY(dOffsetY));
                        // The bar's polyline starts at the bend joint. pointHook is added after it
                        // only when a left column exists.
                        pointList.Add(pointBeamJoint);
                        if (connectInfoStart.ExistLeftColumn) pointList.Add(pointHook);

                        // The inner cover is subtracted later from the total length.
                        // dCLCPosDrawXStart is the gap from the column line plus inner cover to
                        // the bend joint.
                        dCLCStartJointLength = waterCoverInner;
                        dPosDrawXStart = pointColLD.x;
                        dCLCPosDrawXStart = pointBeamJoint.x - (dPosDrawXStart + dCLCStartJointLength);
                    }
                    else
                    {
                        // At the first beam of the run, when a beam continues on the left, the bar
                        // is drawn running a fixed distance into that beam instead of ending in an
                        // anchor.
                        if (info.IndexStart == this._contBeamStartIndex && connectInfoStart.ExistLeftBeam)
                        {
                            // 빔에 걸리게 표현
                            pointList.Add(pointColLD + vBarxAxisNor * (-AbsContRebarBeamDraw.BeamDist / dUnitLengthFactor) + vSwayAxisNor * dCoverOuter);
                            pointList.Add(pointHook);
                            dPosDrawXStart = pointList[0].x;
                        }
                        else
                        {
                            // Straight anchor: the bar extends back along the bar axis by the
                            // anchor length, and a tension end mark is drawn at its tip.
                            if (connectInfoStart.ExistAnchorConnect(false, true, laybyer))
                            {
                                // Adding the negative anchor as the correction later adds the
                                // anchor length to the total. For example, a span of 8000 with an
                                // anchor of 500 gives 8500.
                                pointList.Add(pointHook.Offset(-dAnchorDrawLength * vBarxAxisNor.x, -dAnchorDrawLength * vBarxAxisNor.y));
                                pointList.Add(pointHook);
                                DrawTensRebarEndMark(DA, (pointHook.Offset(-dAnchorDrawLength * vBarxAxisNor.x, -dAnchorDrawLength * vBarxAxisNor.y)).OffsetY(dOffsetY), false, true);

                                dPosDrawXStart = pointHook.x;
                                dCLCStartJointLength = -dAnchorDrawLength;
                            }
                            else
                            {
                                // With no hook or anchor, the bar extends back half the left
                                // column width past the bar corner.
                                pointList.Add(pointHook.Offset(-connectInfoStart.LDColumnWidth / 2 * vBarxAxisNor.x, -connectInfoStart.LDColumnWidth / 2 * vBarxAxisNor.y));
                                pointList.Add(pointHook);
                                dPosDrawXStart = pointList[0].x;
                            }
                        }
                    }

                    // The splice symbol position depends on whether the beam at this support is a
                    // girder.
                    if (connectInfoStart.IsGirder)
                    {
                        // For a girder, when four beam heights plus the joint length fit in the
                        // bottom main section, the splice centre is placed two heights plus half
                        // the joint from the corner. For example, h=600 and a joint of 900 gives
                        // 3300 of room needed, and the mark sits at 1650. Otherwise it goes to the
                        // section midpoint.
                        if ((connectInfoStart.BeamHeight * 4 + dBeamJointLength).EqualLessthan(connectInfoStart.BotMainSectionTotalLength))
                        {
                            pointMark1 = unitOutlineStart.Beam_LD + dCoverOuter * vSwayAxisNor + vBarxAxisNor * (connectInfoStart.BeamHeight * 2 + dBeamJointLength / 2);
                        }
                        else
                        {
                            pointMark1 = (unitOutlineStart.MainSect_BL + unitOutlineStart.MainSect_BR) / 2 + vSwayAxisNor * dCoverOuter;
                        }
                    }
                    else
                    {
                        // For a non-girder, the splice symbol sits midway between the column and
                        // beam bottom-left corners, raised by the cover.
                        pointMark1 = (unitOutlineStart.Column_LD + unitOutlineStart.Beam_LD) / 2 + vSwayAxisNor * dCoverOuter;
                    }

                    // The splice symbol is drawn on the shifted row, facing along the beam axis,
                    // using the left bar-end layer list.
                    DrawSpliceSymbol(DA, laybyer, connectInfoStart.LeftBarEndConnect.BotRebarUnitLayerList, dBeamJointLength, pointMark1.OffsetY(dOffsetY), vBeamAxisNor, false);
                }
                else if (info.PosStart == 1)
                {
                    // A mid-span start only needs the joint length, read for position 1.
                    if (!this.GetJointLength(connectInfoStart, 1, 1, ref dBeamJointLength)) 
                        return false;

                    pointList.Clear();

                    // The bar begins at the chosen bottom-left section corner, raised by the
                    // cover.
                    pointList.Add(pointBeamDraw1.OffsetY(dCoverOuter), false);

                    // The splice symbol is centred on the main-section bottom edge, using the
                    // centre bar-end layer list.
                    var dSplMarkBothXline = (unitOutlineStart.MainSect_BL.OffsetY(dCoverOuter) + unitOutlineStart.MainSect_BR.OffsetY(dCoverOuter)) / 2;

                    DrawSpliceSymbol(DA, laybyer, connectInfoStart.CenterBarEndConnect.BotRebarUnitLayerList, dBeamJointLength, dSplMarkBothXline.OffsetY(dOffsetY), vBeamAxisNor, false);
                    dPosDrawXStart = pointBeamDraw1.x;
                }
                else if (info.PosStart == 2)
                {
                    // PosStart 2 starts at the bottom-right section corner, stepped in by the
                    // cover across the beam.
                    pointList.Clear();
                    vSwayAxisNor = new Vector2D(unitOutlineStart.Beam_RD, unitOutlineStart.Beam_LD).Normalize.RotateR90;
                    pointList.Add(pointBeamDraw2 + vSwayAxisNor * dCoverOuter, false);
                    dPosDrawXStart = pointBeamDraw2.x;
                }

                // PosEnd 0 and 1 end inside the end beam unit at the bottom-left or bottom-right
                // section corner. PosEnd 2 mirrors the start-support logic at the right support.
                if ((info.PosEnd) == 0)
                {
                    vSwayAxisNor = new Vector2D(unitOutlineEnd.Beam_LD, unitOutlineEnd.Beam_RD).Normalize.RotateL90;
                    pointList.Add(pointBeamDraw3 + vSwayAxisNor * dCoverOuter, false);
                    dPosDrawXEnd = pointBeamDraw3.x;
                }
                else if ((info.PosEnd) == 1)
                {
                    // Raised straight up by the cover, matching the PosStart 1 start point.
                    pointList.Add(pointBeamDraw4.OffsetY(dCoverOuter), false);
                    dPosDrawXEnd = pointBeamDraw4.x;
                }
                else if ((info.PosEnd) == 2)
                {
                    // The end support uses position 2 for all three lookups; any failure aborts
                    // with false.
                    if (!this.GetAnchorLength(connectInfoEnd, 2, 1, ref dAnchorDrawLength)) 
                        return false;
                    if (!this.GetHookLength(connectInfoEnd, 2, 1, ref dColAnchor, ref dHook))
                        return false;
                    if (!this.GetJointLength(connectInfoEnd, 2, 1, ref dBeamJointLength)) 
                        return false;


                    var pointColEnd2 = unitOutlineEnd.Column_RD;
                    var isInc = pointColEnd2.Tag.Equals("INC");

                    // The bar axis now points from the right corner back into the span, so
                    // positive offsets along it move toward the span.
                    vBarxAxisNor = new Vector2D(unitOutlineEnd.Beam_RD, unitOutlineEnd.Beam_LD).Normalize;
                    vSwayAxisNor = new Vector2D(unitOutlineEnd.Beam_RD, unitOutlineEnd.Beam_LD).Normalize.RotateR90;

                    bool isBeamConnect = true;
                    Point2D pointColRD = new Point2D();
                    Point2D pointBeamLU = new Point2D();

                    // 틀어진 Column에 대한 Joint 검수
                    if (ExistRDColumn(info.IndexEnd))
                    {
                        // Mirror of the start side: a rotated right column's bottom edge is
                        // intersected with the beam's top and bottom lines.
                        isBeamConnect &= GetRDCol_RD(info.IndexEnd, out Point2D rdcRD);
                        isBeamConnect &= GetRDCol_LD(info.IndexEnd, out Point2D rdcLD);

                        Geo2D.GetIntersectPointByExtendedBothLine(rdcRD, rdcLD, unitOutlineEnd.Beam_LU, unitOutlineEnd.Beam_RU, ref pointBeamLU);
                        Geo2D.GetIntersectPointByExtendedBothLine(rdcRD, rdcLD, unitOutlineEnd.Beam_LD, unitOutlineEnd.Beam_RD, ref pointColRD);
                    }
                    else if(ExistRUColumn(info.IndexEnd))
                    {
                        isBeamConnect &= GetRUCol_LD(info.IndexEnd, out Point2D rucLD);
                        isBeamConnect &= GetRUCol_RD(info.IndexEnd, out Point2D rucRD);

                        Geo2D.GetIntersectPointByExtendedBothLine(rucLD, rucRD, unitOutlineEnd.Beam_LU, unitOutlineEnd.Beam_RU, ref pointBeamLU);
                        Geo2D.GetIntersectPointByExtendedBothLine(rucLD, rucRD, unitOutlineEnd.Beam_LD, unitOutlineEnd.Beam_RD, ref pointColRD);
                    }
                    else
                    {
                        pointColRD = unitOutlineEnd.Beam_RD;
                        pointBeamLU = unitOutlineEnd.Beam_RU;
                    }

                    // Falls back to the right column outline corners when a corner lookup fails.
                    if(!isBeamConnect)
                    {
                        pointColRD = unitOutlineEnd.Column_RD;
                        pointBeamLU = unitOutlineEnd.Column_RU;
                    }

                    // The bar corner at the end support is the beam bottom-right corner, moved in
                    // by the cover.
                    pointColEnd = unitOutlineEnd.Beam_RD;
                    pointHook = pointColEnd.Offset(dCoverOuter * vSwayAxisNor.x, dCoverOuter * vSwayAxisNor.y);
                    pointHookCenter = pointColRD.Offset(dColNowLayer * vBarxAxisNor.x + dCoverOuter * vSwayAxisNor.x, dColNowLayer * vBarxAxisNor.y + dCoverOuter * vSwayAxisNor.y);
                    pointBeamLU = pointBeamLU.Offset(-dCoverOuter * vSwayAxisNor.x, -dCoverOuter * vSwayAxisNor.y);

                    var vColAxisNor = new Vector2D(pointColRD, pointBeamLU).Normalize;

                    double horizontalAngle = Math.Round(Math.Abs(new Vector2D(unitOutlineEnd.Beam_LU, unitOutlineEnd.Beam_RU).GetAngle() - Vector2D.PosXAxis.GetAngle()), 1);
                    double reverseHorizontalAngle = Math.Round(Math.Abs(new Vector2D(unitOutlineEnd.Beam_LU, unitOutlineEnd.Beam_RU).GetAngle() - Vector2D.NegXAxis.GetAngle()), 1);

                    bool drawHook = !(horizontalAngle == 0) && !(reverseHorizontalAngle == 0);

                    // The same hook decision as at the start: a reported hook or a sloped beam.
                    if (connectInfoEnd.ExistHookConnect(false, false, laybyer) || drawHook)
                    {
                        // At the end, pointHook goes into the polyline before the bend joint, so
                        // points keep running from start to end.
                        if (connectInfoEnd.ExistRightColumn) pointList.Add(pointHook);

                        double curveRadius = dHook / 2;
                        // The bend is built with the opposite side flag, so it turns the other way
                        // at the right support.
                        GetArcPoint(pointHookCenter, vColAxisNor, vBarxAxisNor, false, curveRadius, out pointCurveStart, out pointBeamJoint, out pointColEnd);
                        pointEndPos = unitOutlineEnd.Beam_RU;

                        Point2D pointExtend = pointEndPos.Offset(dCoverOuter * vSwayAxisNor.x, dCoverOuter * -vSwayAxisNor.y);

                        Geo2D.GetLineLineCross(new Line2D(pointColEnd, vColAxisNor), new Line2D(pointExtend, vBarxAxisNor), out Point2D pointHookExtend);

                        // Same leg budget as at the start: the anchor length minus the
                        // corner-to-centre distance, compared with the room up to the top cover
                        // line.
                        var dJointLengthY = dAnchorDrawLength - pointHook.GetDistance(pointHookCenter);
                        if (Geo2D.GetDistance(pointHookCenter, pointHookExtend).EqualGreaterthan(dJointLengthY))
                        {
                            if (dJointLengthY < dColAnchor) dJointLengthY = dColAnchor;

                            var dJointLengthX = dJointLengthY - curveRadius;

                            if (dJointLengthX > 0)
                            {
                                Point2D pointJointColStart = pointColEnd + dJointLengthX * vColAxisNor;

                                Point2D pointJointLenStart2 = pointJointColStart.OffsetY(dOffsetY);
                                Point2D pointJointLenEnd2 = pointColEnd.OffsetY(dOffsetY);

                                DrawLine(DA, pointJointLenStart2, pointJointLenEnd2);

                                Point2D pointColMid = pointColEnd + dJointLengthX / 2 * vColAxisNor;
                                // The angle is shifted by 180 and kept in 180..360, so end-side
                                // labels read the other way. A vertical leg gives 270, matching
                                // the fallback below.
                                double angle4 = Math.Atan((pointJointLenEnd2.y - pointJointLenStart2.y) / (pointJointLenEnd2.x - pointJointLenStart2.x)) * 180 / Math.PI + 180;
                                if (angle4 < 180) angle4 += 180;
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthY)), pointColMid.OffsetY(dOffsetY).OffsetX(dPosMargin), TextStyleName_Dim, 21, angle4);
                            }
                            else
                            {
                                // With no straight leg, the label is placed at the bend end at 270
                                // degrees, offset to the right.
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthY)), pointColEnd.OffsetY(dOffsetY).OffsetX(dPosMargin), TextStyleName_Dim, 21, 270);
                            }
                            dHookLengthEnd = dJointLengthY;

                        }
                        else
                        {
                            // Top bend at the end support; the three points are passed to DrawArc
                            // in a different order than on the start side.
                            GetArcPoint(pointHookExtend, vBarxAxisNor, -vColAxisNor, true, curveRadius, out pointMark4, out pointMark2, out pointMark3);
                            DrawArc(DA, pointMark4.OffsetY(dOffsetY), pointMark2.OffsetY(dOffsetY), pointMark3.OffsetY(dOffsetY));

                            DrawLine(DA, pointMark2.OffsetY(dOffsetY), pointColEnd.OffsetY(dOffsetY));

                            var pointMarkMid = new Point2D((pointHookExtend.x + pointHookCenter.x) / 2, (pointHookExtend.y + pointHookCenter.y) / 2);
                            var angle3 = Math.Atan((pointColEnd.y - pointMark2.y) / (pointColEnd.x - pointMark2.x)) * 180 / Math.PI + 180;
                            if (angle3 < 180) angle3 += 180;
                            var dMarkY_First = pointHookCenter.GetDistance(pointHookExtend);
                            DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dMarkY_First)), pointMarkMid.OffsetY(dOffsetY).OffsetX(dPosMargin), TextStyleName_Dim, 21, angle3);


                            // Remainder after the first leg, clamped to the column anchor as on
                            // the start side.
                            var dJointLengthRest = dJointLengthY - pointHookCenter.GetDistance(pointHookExtend);
                            if (dJointLengthRest < dColAnchor) dJointLengthRest = dColAnchor;
                            if (dJointLengthRest > curveRadius)
                            {
                                DrawLine(DA, pointMark3.OffsetY(dOffsetY), pointMark3.OffsetY(dOffsetY) + (dJointLengthRest - curveRadius) * vBarxAxisNor);

                                var pointJointLenStart2 = pointMark3.OffsetY(dOffsetY);
                                var pointJointLenEnd2 = pointMark3.OffsetY(dOffsetY) + (dJointLengthRest - curveRadius) * vBarxAxisNor;

                                var pointLenMid = pointMark3.OffsetY(dOffsetY) + (dJointLengthRest - curveRadius) / 2 * vBarxAxisNor;
                                double angle5 = Math.Atan((pointJointLenEnd2.y - pointJointLenStart2.y) / (pointJointLenEnd2.x - pointJointLenStart2.x)) * 180 / Math.PI;
                                if (angle5 > 90) angle5 -= 180;
                                if (angle5 < -90) angle5 += 180;
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthRest)), pointLenMid.OffsetY(dPosMargin), TextStyleName_Dim, 21, angle5);
                            }
                            else
                            {
                                DrawText(DA, Round(ParaManager.Instance.GetConvertedLength(dJointLengthRest)), pointMark3.OffsetY(dOffsetY).OffsetY(dPosMargin), TextStyleName_Dim, 21);
                            }

                            // The end hook length is the sum of both legs and is added to the
                            // total.
                            dHookLengthEnd = dMarkY_First + dJointLengthRest;
                        }

                        DrawArc(DA, pointCurveStart.OffsetY(dOffsetY), pointBeamJoint.OffsetY(dOffsetY), pointColEnd.OffsetY(dOffsetY));
                        pointList.Add(pointBeamJoint);

                        // As at the start, the inner cover is subtracted from the total.
                        // dCLCPosDrawXEnd is the gap from the bend joint to the column line minus
                        // inner cover.
                        dCLCEndJointLength = waterCoverInner;
                        dPosDrawXEnd = pointColRD.x;
                        dCLCPosDrawXEnd = dPosDrawXEnd - dCLCEndJointLength - pointBeamJoint.x;
                    }
                    else
                    {
                        // At the last beam of the run, when a beam continues on the right, the bar
                        // runs a fixed distance past the column's bottom-right corner.
                        if (info.IndexEnd == this._contBeamEndIndex && connectInfoEnd.ExistRightBeam)
                        {
                            // 빔에 걸리게 표현
                            pointList.Add(pointHook);
                            // Offset only in X and Y from the column corner, not along the bar
                            // axis.
                            pointList.Add(new Point2D(unitOutlineEnd.Column_RD.Offset(AbsContRebarBeamDraw.BeamDist / dUnitLengthFactor, dCoverOuter)));
                            dPosDrawXEnd = pointList.Last.x;
                        }
                        else
                        {
                            if (connectInfoEnd.ExistAnchorConnect(false, false, laybyer))
                            {
                                pointList.Add(pointHook);
                                // The end anchor is laid off horizontally by the anchor length. A
                                // tension end mark is drawn at its tip.
                                pointList.Add(pointHook.OffsetX(dAnchorDrawLength));
                                DrawTensRebarEndMark(DA, (pointHook.OffsetX(dAnchorDrawLength)).OffsetY(dOffsetY), false, false);
                                
                                dPosDrawXEnd = pointHook.x;
                                dCLCEndJointLength = -dAnchorDrawLength;
                            }
                            else
                            {
                                pointList.Add(pointHook);
                                // With no hook or anchor, the bar extends half the right column
                                // width horizontally.
                                pointList.Add(pointHook.OffsetX(connectInfoEnd.RDColumnWidth / 2));
                                dPosDrawXEnd = pointList[pointList.Count - 1].x;
                            }

                        }
                    }

                    // The splice position rule is the same as at the start, measured from the beam
                    // bottom-right corner along the inward bar axis.
                    if (connectInfoEnd.IsGirder)
                    {
                        if ((connectInfoEnd.BeamHeight * 4 + dBeamJointLength).EqualLessthan(connectInfoEnd.BotMainSectionTotalLength))
                        {
                            pointMark1 = unitOutlineEnd.Beam_RD + dCoverOuter * vSwayAxisNor + vBarxAxisNor * (connectInfoEnd.BeamHeight * 2 + dBeamJointLength / 2);
                        }
                        else
                        {
                            pointMark1 = (unitOutlineEnd.MainSect_BL + unitOutlineEnd.MainSect_BR) / 2 + vSwayAxisNor * dCoverOuter;
                        }
                    }
                    else
                    {
                        pointMark1 = (unitOutlineEnd.Column_RD + unitOutlineEnd.Beam_RD) / 2 + vSwayAxisNor * dCoverOuter;
                    }

                    // The splice symbol faces the reversed beam axis and uses the right bar-end
                    // layer list.
                    DrawSpliceSymbol(DA, laybyer, connectInfoEnd.RightBarEndConnect.BotRebarUnitLayerList, dBeamJointLength, pointMark1.OffsetY(dOffsetY), -vBeamAxisNor, false);
                }

                // Polyline points were built in section coordinates; this moves them all down to
                // this bar's row. Bends and labels were already drawn with the shift applied.
                for (int j = 0; j < pointList.Count; j++)
                {
                    pointList[j] = pointList[j].OffsetY(dOffsetY);
                }

                // Consecutive segments are merged before drawing.
                pointList = pointList.MergePolyLine();


                // Total length is the end-to-end X span, minus both corrections, plus both hook
                // lengths. For example, 8000 - 40 - 40 + 700 + 0 = 8620 for a hooked start with
                // inner cover 40 and a plain end.
                var dDrawLength = dPosDrawXEnd - dPosDrawXStart - dCLCStartJointLength - dCLCEndJointLength + dHookLengthStart + dHookLengthEnd;
                string diameter = TC._K("TOP_");

                // The label text for the bar comes from the "TOP_" resource key. Diameter, count,
                // total length and the two correction offsets are passed with it.
                DrawRebarLine(DA, pointList, diameter, info.RebarDia, dDrawLength, info.RebarCount, false, TextStyleName_Dim, dCLCPosDrawXStart, dCLCPosDrawXEnd);
            }

            // Reached only when every bar was drawn without a failed length lookup.
            return true;
        }
    }
}
