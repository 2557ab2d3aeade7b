/*
 * Draws the bottom main rebar of one beam in a continuous-beam rebar list, layer by layer, as up
 * to three bars: a left end bar, a center bar and a right end bar. For each layer it moves the
 * shared helper offsets and reads anchorage, hook and splice lengths per position (0 left, 1
 * center, 2 right). An end bar is either hooked against the column face or ends as a straight
 * anchorage, as a run into the neighbouring beam, or half a column width past the corner. Splice
 * symbols and tension end marks are drawn as well. Where each bar crosses the vertical line
 * through botDimBasePt[k], the crossing points go into leadLinePntList[k] for the caller's leader
 * lines.
 */
using NORBEVIA.Code;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.MathLib;
using System;
using System.Collections.Generic;
using DrawLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public partial class PartialContBeamRebarDrawManager
    {
        /// <summary>
        /// Returns true after all bottom layers are drawn, or false as soon as a length lookup
        /// fails; layers already drawn stay on DA. myHelper is shared state: dBeamLay is added to,
        /// never reset, so the caller sets its start value, and the length fields are overwritten
        /// for each position. botDimBasePt needs at least three points.
        /// </summary>
        private bool DrawMainRebar_Bottom(VCadDrawTool DA, DrawMainrebarHelper myHelper,
            ref ContRebarBeamConnectUnit beamConnect, ref ContRebarBeamUnitOutline drawBeam,
            int index, Point2D[] botDimBasePt, out Point2DList[] leadLinePntList)
        {
            Point2D pt0, pt1, pt2;
            Point2DList dimPList = new Point2DList(), pList = new Point2DList();
            Point2D crossPt;

            // Three lists (left, center, right), created empty so a layer without that bar leaves
            // its list empty rather than null.
            leadLinePntList = new Point2DList[3];

            for (int i = 0; i < 3; i++)
            { leadLinePntList[i] = new Point2DList(); }

            Line2D refLine;

            // Layer count for the bottom side (false selects bottom throughout); zero layers draws
            // nothing and returns true.
            int barCount = beamConnect.MaxCountOfRebarLayer(false);

            for (int idx = 0; idx < barCount; idx++)
            {
                Point2D pt3, pt4;
                Vector2D v7;

                // Column-side offset grows by one step per layer; e.g. dColLayB 50 and step 30
                // give 50, 80, 110 for idx 0, 1, 2.
                myHelper.dColLay = myHelper.dColLayB +
                    myHelper.dColLayStep * idx;

                myHelper.dColLay2 = myHelper.dColLayT +
                    myHelper.dColLayStep * idx;

                // Accumulates rather than assigns: each layer sits its own scaled spacing above
                // the previous one, and this height is used for every bar of the layer.
                myHelper.dBeamLay += beamConnect.GetRebarSpace(false, idx) * _dDistScale;

                // pt3 and pt4 are the ends of the center section for this layer, taken from the
                // main or opposite section corners depending on how each end connects.
                pt3 = beamConnect.IsNormalConnect(false, 1, true, idx) ? drawBeam.MainSect_BL
                    : drawBeam.OppMainSect_BL;

                pt4 = beamConnect.IsNormalConnect(false, 1, false, idx) ? drawBeam.MainSect_BR
                    : drawBeam.OppMainSect_BR;

                // Position 0 lengths are read before checking whether a left bar exists, so a
                // failure aborts even layers without one.
                if (!GetAnchorLength(beamConnect, 0, 1, ref myHelper.anchLeng))
                { return false; }

                if (!GetHookLength(beamConnect, 0, 1, ref myHelper.hookLeng,
                    ref myHelper.hookDia))
                { return false; }

                if (!GetJointLength(beamConnect, 0, 1, ref myHelper.jointLeng))
                { return false; }

                // Unit direction of the bottom edge, left to right; passed to the splice symbols,
                // negated on the right.
                Vector2D v14 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize;
                if (beamConnect.ExistRebar(false, 0, idx))
                {
                    bool bCheckCol;
                    Point2D pt11, pt10_1, pt10_2;
                    Vector2D v1, v3, v16;
                    double dAngle_1, dAngle_2, v18_1, v18_2;
                    bool bExistSkewHook = false;
                    Vector2D v20;

                    pList.Clear();

                    // v1 runs along the bottom edge to the right and v7, its left perpendicular,
                    // points into the beam; offsets of dBeamLay along v7 lift points to this
                    // layer.
                    v1 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize;
                    v20 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize;
                    v7 = v20.RotateL90;

                    bCheckCol = true;
                    // js_pt1 and js_pt2 are where the left column face meets the beam bottom and
                    // top edges, extended as needed; with no column on either side the beam's left
                    // corners are used.
                    Point2D js_pt2, js_pt1;
                    {
                        js_pt1 = js_pt2 = new Point2D();
                        if (ExistLDColumn(index))
                        {
                            Point2D LD_RU, LD_LU;
                            bCheckCol &= GetLDCol_RU(index, out LD_RU);
                            bCheckCol &= GetLDCol_LU(index, out LD_LU);
                            Geo2D.GetIntersectPointByExtendedBothLine(LD_RU, LD_LU,
                                drawBeam.Beam_LU, drawBeam.Beam_RU, ref js_pt2);
                            Geo2D.GetIntersectPointByExtendedBothLine(LD_RU,
                                LD_LU, drawBeam.Beam_LD, drawBeam.Beam_RD, ref js_pt1);
                        }
                        else if (ExistLUColumn(index))
                        {
                            Point2D LU_LU, LU_RU;
                            bCheckCol &= GetLUCol_LU(index, out LU_LU);
                            bCheckCol &= GetLUCol_RU(index, out LU_RU);

                            Geo2D.GetIntersectPointByExtendedBothLine(LU_LU, LU_RU,
                                drawBeam.Beam_LU, drawBeam.Beam_RU, ref js_pt2);
                            Geo2D.GetIntersectPointByExtendedBothLine(LU_LU,
                                LU_RU, drawBeam.Beam_LD, drawBeam.Beam_RD, ref js_pt1);
                        }
                        else
                        {
                            js_pt1 = drawBeam.Beam_LD;
                            js_pt2 = drawBeam.Beam_LU;
                        }
                    }

                    // If any column corner lookup failed, the stored column corners replace the
                    // computed intersections.
                    if (!bCheckCol)
                    { js_pt1 = drawBeam.Column_LD; js_pt2 = drawBeam.Column_LU; }

                    // pt0 is the bar at the beam's left bottom corner, pt1 the bend point dColLay
                    // along the beam from the face, and pt2 the top face point lowered by the
                    // layer height; v16 runs from the face bottom toward pt2, the direction of the
                    // upturned leg.
                    pt0 = drawBeam.Beam_LD.Offset(myHelper.dBeamLay * v7.x, myHelper.dBeamLay * v7.y);
                    pt1 = js_pt1.Offset(myHelper.dColLay * v1.x + myHelper.dBeamLay * v7.x, myHelper.dColLay * v1.y + myHelper.dBeamLay * v7.y);
                    pt2 = js_pt2.Offset(-myHelper.dBeamLay * v7.x, -myHelper.dBeamLay * v7.y);

                    v16 = new Vector2D(js_pt1, pt2).Normalize;

                    v3 = new Vector2D(drawBeam.Beam_LU, drawBeam.Beam_RU);
                    // Top-edge angle against both x directions, rounded to one decimal; only a top
                    // edge parallel to the x axis gives a zero, so any slope counts as skewed and
                    // forces a hook.
                    dAngle_1 = Math.Round(Math.Abs(v3.GetAngle() - Vector2D.PosXAxis.GetAngle()),
                        1);
                    dAngle_2 = Math.Round(Math.Abs(v3.GetAngle() - Vector2D.NegXAxis.GetAngle()),
                        1);

                    bExistSkewHook = dAngle_1 != 0 && dAngle_2 != 0;

                    // Hooked end: the bar bends up at pt1 and the leg covers the anchorage left
                    // after the horizontal run from pt0 to pt1.
                    if (beamConnect.ExistHookConnect(false, true, idx) || bExistSkewHook)
                    {
                        double hookR, dHookLeng;

                        hookR = myHelper.hookDia / 2;
                        GetArcPoint(pt1, v16, v1, true, hookR, out pt10_2, out pt10_1, out pt11);

                        // E.g. anchLeng 600 with pt0 to pt1 at 200 leaves 400 for the leg.
                        dHookLeng = myHelper.anchLeng - pt0.GetDistance(pt1);

                        Point2D jp2, jp2_2;
                        {

                            // jp2 is where the leg line meets a line parallel to the beam near its
                            // top, the highest point the leg reaches before a second bend.
                            jp2_2 = drawBeam.Beam_LU.Offset(myHelper.dBeamLay * v7.x, myHelper.dBeamLay * -v7.y * 2);
                            Geo2D.GetLineLineCross(new Line2D(pt11, v16), new Line2D(jp2_2, v1), out jp2);
                        }

                        // Leg fits below jp2: drawn straight, never shorter than hookLeng. E.g.
                        // dHookLeng 400 and hookR 20 draw 380 beyond the arc end pt11; a
                        // non-positive length draws nothing.
                        if (Constants.EqualGreaterthan(Geo2D.GetDistance(pt1, jp2), dHookLeng))
                        {
                            if (dHookLeng < myHelper.hookLeng)
                            { dHookLeng = myHelper.hookLeng; }

                            v18_2 = dHookLeng - hookR;
                            if (v18_2 > 0)
                            { DrawLine(DA, pt11 + v18_2 * v16, pt11); }
                        }
                        else
                        {
                            // Leg too long: bend again at jp2 and run the rest along v1. E.g. 400
                            // with pt1 to jp2 at 300 leaves 100, raised to hookLeng if larger, and
                            // the tail drawn is that minus hookR.
                            Point2D pt13_1, pt13_2, pt13_3;

                            GetArcPoint(jp2, v1, -v16, true, hookR, out pt13_3, out pt13_1, out pt13_2);

                            DrawArc(DA, pt13_3, pt13_2, pt13_1);
                            DrawLine(DA, pt13_1, pt11);

                            v18_1 = dHookLeng - pt1.GetDistance(jp2);

                            if (v18_1 < myHelper.hookLeng)
                            { v18_1 = myHelper.hookLeng; }

                            if (v18_1 > hookR)
                            { DrawLine(DA, pt13_2, pt13_2 + (v18_1 - hookR) * v1); }
                        }

                        // The first bend is drawn in both cases; pt10_1 starts the bar polyline,
                        // followed by pt0 only when a left column exists.
                        DrawArc(DA, pt10_2, pt11, pt10_1);
                        pList.Add(pt10_1);

                        if (beamConnect.ExistLeftColumn)
                        { pList.Add(pt0); }
                    }
                    else if (index == _contBeamStartIndex && beamConnect.ExistLeftBeam)
                    {
                        // First beam of the run with a beam beyond on the left: the bar extends
                        // past the face by BeamDist in drawing units to show it continuing.
                        pList.Add(js_pt1 + v1 * (-AbsContRebarBeamDraw.BeamDist / myHelper.unitFac) + v7 * myHelper.dBeamLay);
                        pList.Add(pt0);
                    }
                    else if (beamConnect.ExistAnchorConnect(false, true, idx))
                    {
                        // Straight anchorage: the bar extends anchLeng behind pt0, against v1, and
                        // its free end gets a tension end mark.
                        pList.Add(pt0.Offset(-myHelper.anchLeng * v1.x, -myHelper.anchLeng * v1.y));
                        pList.Add(pt0);
                        DrawTensRebarEndMark(DA, pt0.Offset(-myHelper.anchLeng * v1.x,
                            -myHelper.anchLeng * v1.y), false, true);
                    }
                    else
                    {
                        // Otherwise the bar stops half the left column width behind pt0.
                        pList.Add(pt0.Offset(-beamConnect.LDColumnWidth / 2 * v1.x,
                            -beamConnect.LDColumnWidth / 2 * v1.y));
                        pList.Add(pt0);
                    }

                    // Every left-end case closes at the center section's left end pt3 at this
                    // layer's height.
                    pList.Add(pt3 + v7 * myHelper.dBeamLay, false);
                    pList = pList.MergePolyLine(); //기둥 나누기로 많은 수의 선이 나와서 합쳐줌

                    DrawLine(DA, pList);

                    // If the bar misses the vertical line through botDimBasePt[0], the line
                    // through its first two points is intersected instead, so a bar stopping short
                    // still yields a point.
                    refLine = new Line2D(botDimBasePt[0], Vector2D.PosYAxis);

                    if (Geo2D.GetLineSegCross(refLine, pList, out dimPList) > 0)
                    { leadLinePntList[0].AddRange(dimPList); }
                    else if (pList.Count > 1 && Geo2D.GetLineLineCross(refLine,
                        new Line2D(pList[0], pList[1]), out crossPt) > 0)
                    { leadLinePntList[0].Add(crossPt); }

                    Point2D centerSymbolPt;

                    // On a girder whose bottom section is at least four beam heights plus one
                    // splice long, the symbol centre sits two beam heights plus half a splice from
                    // the corner; e.g. height 600 and splice 800 need 3200 and put the centre 1600
                    // in. Shorter girders use the section middle, other beams the column-to-beam
                    // corner midpoint.
                    if (beamConnect.IsGirder)
                    {
                        if (Constants.EqualLessthan(beamConnect.BeamHeight * 4 + myHelper.jointLeng,
                            beamConnect.BotMainSectionTotalLength))
                        {
                            centerSymbolPt = drawBeam.Beam_LD + myHelper.dBeamLay * v7 +
                                v1 * (beamConnect.BeamHeight * 2 + myHelper.jointLeng / 2);
                        }
                        else
                        {
                            centerSymbolPt = (drawBeam.MainSect_BL.OffsetY(myHelper.dBeamLay) +
                                drawBeam.MainSect_BR.OffsetY(myHelper.dBeamLay)) / 2;

                            centerSymbolPt = (drawBeam.MainSect_BL + drawBeam.MainSect_BR) / 2 + v7 * myHelper.dBeamLay;
                        }
                    }
                    else
                    {
                        centerSymbolPt = (drawBeam.Column_LD + drawBeam.Beam_LD) / 2 + v7 * myHelper.dBeamLay;
                    }

                    // Uses the left end's bottom layer list and jointLeng from position 0.
                    DrawSpliceSymbol(DA, idx, beamConnect.LeftBarEndConnect.BotRebarUnitLayerList,
                        myHelper.jointLeng, centerSymbolPt, v14, false);
                }

                // When pt3 and pt4 share x the center section has no length, yet the block below
                // still runs to find dimension points along the full bottom edge.
                bool HasConBarInSect = Constants.NotEquals(pt3.x, pt4.x);

                // Only the splice length is read for position 1; the center bar gets no hook or
                // anchorage.
                if (!GetJointLength(beamConnect, 1, 1, ref myHelper.jointLeng))
                { return false; }
                
                if (beamConnect.ExistRebar(false, 1, idx) || !HasConBarInSect)
                {
                    pList.Clear();

                    // The center bar is lifted straight up in y, not along v7.
                    if (HasConBarInSect)
                    {
                        pList.Add(pt3.OffsetY(myHelper.dBeamLay), false);
                        pList.Add(pt4.OffsetY(myHelper.dBeamLay), false);
                        pList = pList.MergePolyLine(); //기둥 나누기로 많은 수의 선이 나와서 합쳐줌
                        DrawLine(DA, pList);
                    }
                    else
                    {
                        // With no section length the full bottom edge is collected but not drawn,
                        // serving only for the dimension crossings.
                        pList.Add(drawBeam.Beam_LD.OffsetY(myHelper.dBeamLay), false);
                        pList.Add(drawBeam.Beam_RD.OffsetY(myHelper.dBeamLay), false);
                    }

                    // Unlike the end bars, a miss here adds no fallback point.
                    refLine = new Line2D(botDimBasePt[1], Vector2D.PosYAxis);

                    if (Geo2D.GetLineSegCross(refLine, pList, out dimPList) > 0)
                    { leadLinePntList[1].AddRange(dimPList); }

                    // Centered on the main section bottom, lifted by the layer height.
                    Point2D centerSymbolPt = (drawBeam.MainSect_BL.OffsetY(myHelper.dBeamLay) +
                            drawBeam.MainSect_BR.OffsetY(myHelper.dBeamLay)) / 2;
                            
                    DrawSpliceSymbol(DA, idx, beamConnect.CenterBarEndConnect.BotRebarUnitLayerList,
                        myHelper.jointLeng, centerSymbolPt, v14, false);
                }

                // Position 2 lengths; as on the left, a failure aborts before the right bar is
                // checked.
                if (!GetAnchorLength(beamConnect, 2, 1, ref myHelper.anchLeng))
                { return false; }

                if (!GetHookLength(beamConnect, 2, 1, ref myHelper.hookLeng,
                    ref myHelper.hookDia))
                { return false; }

                if (!GetJointLength(beamConnect, 2, 1, ref myHelper.jointLeng))
                { return false; }

                if (beamConnect.ExistRebar(false, 2, idx))
                {
                    bool bCheckCol;
                    Vector2D v8, v24;
                    Point2D pt16, pt19_1, pt19_2;
                    Vector2D v22_2, v15_1;
                    double dAngle_1, dAngle_2, v12, v22_1;
                    bool bExistSkewHook = false;

                    pList.Clear();

                    // v8 runs right to left; rotating it right by 90 degrees gives the same inward
                    // normal v7 as on the left.
                    v8 = new Vector2D(drawBeam.Beam_RD, drawBeam.Beam_LD).Normalize;
                    v24 = new Vector2D(drawBeam.Beam_RD, drawBeam.Beam_LD).Normalize;
                    v7 = v24.RotateR90;

                    bCheckCol = true;

                    // Same face search as the left side, using the right column's corners.
                    Point2D js_pt2, js_pt1;
                    {
                        js_pt1 = js_pt2 = new Point2D();
                        if (ExistRDColumn(index))
                        {
                            Point2D RD_RD, RD_LD;
                            bCheckCol &= GetRDCol_RD(index, out RD_RD);
                            bCheckCol &= GetRDCol_LD(index, out RD_LD);
                            Geo2D.GetIntersectPointByExtendedBothLine(RD_RD, RD_LD,
                                drawBeam.Beam_LU, drawBeam.Beam_RU, ref js_pt2);
                            Geo2D.GetIntersectPointByExtendedBothLine(RD_RD,
                                RD_LD, drawBeam.Beam_LD, drawBeam.Beam_RD, ref js_pt1);
                        }
                        else if (ExistRUColumn(index))
                        {
                            Point2D RU_LD, RU_RD;
                            bCheckCol &= GetRUCol_LD(index, out RU_LD);
                            bCheckCol &= GetRUCol_RD(index, out RU_RD);

                            Geo2D.GetIntersectPointByExtendedBothLine(RU_LD, RU_RD,
                                drawBeam.Beam_LU, drawBeam.Beam_RU, ref js_pt2);
                            Geo2D.GetIntersectPointByExtendedBothLine(RU_LD,
                                RU_RD, drawBeam.Beam_LD, drawBeam.Beam_RD, ref js_pt1);
                        }
                        else
                        {
                            js_pt1 = drawBeam.Beam_RD;
                            js_pt2 = drawBeam.Beam_RU;
                        }
                    }

                    if (!bCheckCol)
                    { js_pt1 = drawBeam.Column_RD; js_pt2 = drawBeam.Column_RU; }

                    // Mirror of the left points, with pt1 set dColLay from the face toward the
                    // left.
                    pt0 = drawBeam.Beam_RD.Offset(myHelper.dBeamLay * v7.x, myHelper.dBeamLay * v7.y);
                    pt1 = js_pt1.Offset(myHelper.dColLay * v8.x + myHelper.dBeamLay * v7.x, myHelper.dColLay * v8.y + myHelper.dBeamLay * v7.y);
                    pt2 = js_pt2.Offset(-myHelper.dBeamLay * v7.x, -myHelper.dBeamLay * v7.y);

                    v22_2 = new Vector2D(js_pt1, pt2).Normalize;

                    v15_1 = new Vector2D(drawBeam.Beam_LU, drawBeam.Beam_RU);
                    dAngle_1 = Math.Round(Math.Abs(v15_1.GetAngle() - Vector2D.PosXAxis.GetAngle()),
                        1);
                    dAngle_2 = Math.Round(Math.Abs(v15_1.GetAngle() - Vector2D.NegXAxis.GetAngle()),
                        1);

                    bExistSkewHook = dAngle_1 != 0 && dAngle_2 != 0;

                    // The right polyline starts at pt4, so pList[0] is the inner end.
                    pList.Add(pt4 + v7 * myHelper.dBeamLay, false);

                    if (beamConnect.ExistHookConnect(false, false, idx) || bExistSkewHook)
                    {
                        if (beamConnect.ExistRightColumn)
                        { pList.Add(pt0); }

                        double hookR, dHookLeng;

                        hookR = myHelper.hookDia / 2;
                        GetArcPoint(pt1, v22_2, v8, false, hookR, out pt19_2, out pt19_1, out pt16);

                        dHookLeng = myHelper.anchLeng - pt0.GetDistance(pt1);
                        Point2D jp2;
                        {
                            Point2D jp2_2;

                            jp2_2 = drawBeam.Beam_RU.Offset(myHelper.dBeamLay * v7.x, myHelper.dBeamLay * -v7.y * 2);
                            Geo2D.GetLineLineCross(new Line2D(pt16, v22_2), new Line2D(jp2_2, v8), out jp2);
                        }

                        // Same two cases as the left hook: a straight leg of at least hookLeng
                        // when it fits below jp2, otherwise a second bend at jp2 and a tail along
                        // v8.
                        if (Constants.EqualGreaterthan(Geo2D.GetDistance(pt1, jp2), dHookLeng))
                        {
                            if (dHookLeng < myHelper.hookLeng)
                            { dHookLeng = myHelper.hookLeng; }

                            v22_1 = dHookLeng - hookR;
                            if (v22_1 > 0)
                            { DrawLine(DA, pt16 + v22_1 * v22_2, pt16); }
                        }
                        else
                        {
                            Point2D pt17_1, pt17_2, pt17_3;

                            GetArcPoint(jp2, v8, -v22_2, true, hookR, out pt17_3, out pt17_2, out pt17_1);

                            DrawArc(DA, pt17_3, pt17_2, pt17_1);
                            DrawLine(DA, pt17_2, pt16);

                            v12 = dHookLeng - pt1.GetDistance(jp2);

                            if (v12 < myHelper.hookLeng)
                            { v12 = myHelper.hookLeng; }

                            if (v12 > hookR)
                            { DrawLine(DA, pt17_1, pt17_1 + (v12 - hookR) * v8); }
                        }

                        DrawArc(DA, pt19_2, pt19_1, pt16);
                        pList.Add(pt19_1);
                    }
                    else if (index == _contBeamEndIndex && beamConnect.ExistRightBeam)
                    {
                        // Last beam of the run with a beam beyond on the right: the bar continues
                        // past the right column corner by BeamDist, offset in x and y rather than
                        // along v8.
                        pList.Add(pt0);
                        pList.Add(drawBeam.Column_RD.Offset(AbsContRebarBeamDraw.BeamDist /
                            myHelper.unitFac, myHelper.dBeamLay));
                    }
                    else if (beamConnect.ExistAnchorConnect(false, false, idx))
                    {
                        // Anchorage and the half-column end extend along +x, not along v8; the
                        // anchorage end gets a tension end mark.
                        pList.Add(pt0);
                        pList.Add(pt0.OffsetX(myHelper.anchLeng));
                        DrawTensRebarEndMark(DA, pt0.OffsetX(myHelper.anchLeng), false, false);
                    }
                    else
                    {
                        pList.Add(pt0);
                        pList.Add(pt0.OffsetX(beamConnect.RDColumnWidth / 2));
                    }

                    pList = pList.MergePolyLine(); //기둥 나누기로 많은 수의 선이 나와서 합쳐줌
                    DrawLine(DA, pList);

                    refLine = new Line2D(botDimBasePt[2], Vector2D.PosYAxis);

                    if (Geo2D.GetLineSegCross(refLine, pList, out dimPList) > 0)
                    { leadLinePntList[2].AddRange(dimPList); }
                    else if (Geo2D.GetLineLineCross(refLine, new Line2D(pList[0], pList[1]), out crossPt) > 0)
                    { leadLinePntList[2].Add(crossPt); }

                    Point2D centerSymbolPt;

                    // Mirrors the left placement, measured from the right corner along v8 on long
                    // girders, with -v14 passed as the symbol direction.
                    if (beamConnect.IsGirder)
                    {
                        if (Constants.EqualLessthan(beamConnect.BeamHeight * 4 + myHelper.jointLeng,
                            beamConnect.BotMainSectionTotalLength))
                        {
                            centerSymbolPt = drawBeam.Beam_RD + myHelper.dBeamLay * v7
                                + v8 * (beamConnect.BeamHeight * 2 + myHelper.jointLeng / 2);
                        }
                        else
                        {
                            centerSymbolPt = (drawBeam.MainSect_BL + drawBeam.MainSect_BR) / 2 + v7 * myHelper.dBeamLay;
                        }
                    }
                    else
                    {
                        centerSymbolPt = (drawBeam.Column_RD + drawBeam.Beam_RD) / 2 + v7 * myHelper.dBeamLay;
                    }

                    DrawSpliceSymbol(DA, idx, beamConnect.RightBarEndConnect.BotRebarUnitLayerList,
                        myHelper.jointLeng, centerSymbolPt, -v14, false);
                }

                // End marks at the center section ends; v7 is recomputed because the right block
                // may not have run. The pt3 mark takes bNormalCase as is, the pt4 mark takes it
                // inverted.
                if (beamConnect.ExistTensRebarEndMark(false, idx, true, out myHelper.bNormalCase))
                {
                    v7 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize.RotateL90;

                    pt0 = pt3 + v7 * myHelper.dBeamLay;

                    DrawTensRebarEndMark(DA, pt0, false, myHelper.bNormalCase ? true : false);
                }

                if (beamConnect.ExistTensRebarEndMark(false, idx, false, out myHelper.bNormalCase))
                {
                    v7 = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize.RotateL90;

                    pt0 = pt4 + v7 * myHelper.dBeamLay;

                    DrawTensRebarEndMark(DA, pt0, false, myHelper.bNormalCase ? false : true);
                }
            }

            // Reached only when no length lookup failed for any layer.
            return true;
        }

    }
}
