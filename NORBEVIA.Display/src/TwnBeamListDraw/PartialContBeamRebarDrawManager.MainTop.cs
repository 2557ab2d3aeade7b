/*
 * Draws the top tension reinforcement and the side bars of one beam in a continuous-beam rebar
 * drawing. The top-bar routine loops over the top rebar layers. For each layer it handles the left
 * end, the centre bar and the right end in turn, building polylines from column crossing points,
 * hook arcs, anchor tails and splice symbols, then adds duct-related end marks. Layer depths
 * accumulate in fields of the shared helper object, so layers must be processed in order. Points
 * where the bars cross three vertical reference lines are collected and returned so the caller can
 * draw lead lines. The side-bar routine draws evenly spaced horizontal bars between the cover
 * lines and labels them with a single lead line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Actions;
using DrawLib;
using MiviTro.Render;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display.TwnBeamListDraw
{
    public partial class PartialContBeamRebarDrawManager
    {
        // 모델의 위쪽에 만들어진 Main 철근
        private bool DrawMainRebar_Top(VCadDrawTool DA,
            DrawMainrebarHelper myHelper,
            ref ContRebarBeamConnectUnit beamConnect,
            ref ContRebarBeamUnitOutline drawBeam,
            int index,
            Point2D[] topDimBasePt,
            out Point2DList[] leadLinePntList)
        {
            // Walks the top tension layers of the beam at position index, drawing the left end,
            // centre and right end bars of each layer. Returns false as soon as an anchor, hook or
            // joint length cannot be read, leaving whatever was already drawn in place. Returns
            // true once every layer has been handled.
            Point2D refRDCol_CenterPoint = default(Point2D);
            Point2D refRCol_CenterPoint = default(Point2D);
            Point2D refLDCol_CenterPoint = default(Point2D);
            Point2D refLCol_CenterPoint = default(Point2D);
            Point2D refRUCol_CenterPoint = default(Point2D);
            Point2D refLUCol_CenterPoint = default(Point2D);
            Point2D refLU_ExtnsPnt, refRU_ExtnsPnt, refLD_ExtnsPnt, refRD_ExtnsPnt;
            Point2D refLHStartPoint, refLHInterPoint, refLHEndPoint;
            Point2D refRHStartPoint, refRHInterPoint, refRHEndPoint;
            Point2D refLineStartPoint, refLineEndPoint, refLineInterPoint;

            // for leadLine
            Point2DList pntList = new Point2DList();
            Point2DList leadPntList = new Point2DList();
            // There is one list per entry 0..2 of topDimBasePt (left end, centre, right end). Each
            // receives the points where the bars of all layers cross that entry's vertical line.
            // The lists are assigned before any early return, so the out result holds whatever was
            // gathered even when the method returns false.
            leadLinePntList = new Point2DList[3];
            for (int i = 0; i < 3; i++)
            {
                leadLinePntList[i] = new Point2DList();
            }

            Vector2D refBeamVector;


            // Unit direction of the beam bottom edge from left to right; it is used only as the
            // direction of the centre splice symbol.
            Vector2D vecBeamDir = new Vector2D(drawBeam.Beam_LD, drawBeam.Beam_RD).Normalize;
            // Resets the running layer depth to the base depth; the loop below adds each layer's
            // spacing on top, so dBeamLay for layer i is dlay plus the spacings of layers 0..i
            // times _dDistScale.
            myHelper.dBeamLay = myHelper.dlay;

            // main rebarLeadLine clear
            int iCount_TensRebarLayer;
            for (int j = 0; j < 3; j++)
            {
                leadLinePntList[j].Clear();
            }
            #region + 좌단부 인장근 처리
            // The number of top layers; with zero layers nothing is drawn and the method returns
            // true with empty lead-line lists.
            iCount_TensRebarLayer = beamConnect.MaxCountOfRebarLayer(true);
            for (int i = 0; i < iCount_TensRebarLayer; i++)
            {
                // Column-side offsets grow linearly with the layer index, for example layer 2 uses
                // dColLayT plus two steps.
                myHelper.dColLay = myHelper.dColLayT + myHelper.dColLayStep * i;
                myHelper.dColLay2 = myHelper.dColLayB + myHelper.dColLayStep * i;
                // Depth is cumulative across iterations: with dlay 40, spacings 30 and 25 and
                // _dDistScale 1, layer 0 sits at 70 and layer 1 at 95.
                myHelper.dBeamLay += beamConnect.GetRebarSpace(true, i) * _dDistScale;


                // Each end of the main section is joined either normally or from the opposite
                // side. IsNormalConnect decides, per end and per layer, which corner point the bar
                // ends at. These two points then serve the left, centre and right parts of this
                // layer.
                Point2D ptMainSect_TLValid = beamConnect.IsNormalConnect(true, 1, true, i) ?
                                        drawBeam.MainSect_TL : drawBeam.OppMainSect_TL;
                Point2D ptMainSect_TRValid = beamConnect.IsNormalConnect(true, 1, false, i) ?
                                            drawBeam.MainSect_TR : drawBeam.OppMainSect_TR;

                // for left upper rebar
                // get anchor length for left verical length
                if (!GetAnchorLength(beamConnect, 0, 0, ref myHelper.anchLeng))
                    return false;

                // get hook length for left verical length
                if (!GetHookLength(beamConnect, 0, 0, ref myHelper.hookLeng, ref myHelper.hookDia))
                    return false;

                // get Joint Length
                if (!GetJointLength(beamConnect, 0, 0, ref myHelper.jointLeng))
                    return false;


                // ExistRebar(true, 0, i) checks the left end part (0) for layer i; the centre and
                // right parts below use 1 and 2.
                if (beamConnect.ExistRebar(true, 0, i))
                {
                    pntList.Clear();

                    #region + 좌단부 main rebar 배근
                    #region + 도형반환
                    // The along-beam direction here runs left to right along the top edge; its
                    // right-rotated perpendicular refVertical is the direction used to push every
                    // point by the layer depth.
                    Vector2D refColVector = new Vector2D(drawBeam.Beam_LU, drawBeam.Beam_RU).Normalize;
                    refBeamVector = new Vector2D(drawBeam.Beam_LU, drawBeam.Beam_RU).Normalize;
                    Vector2D refVertical = refBeamVector.RotateR90;
                    // Stays true when no column exists; it turns false only if a column corner
                    // lookup fails, which switches to the Column_LU/Column_LD fallback below.
                    bool bGetLCol = true;
                    Point2D extnsionPnt_TL = default(Point2D);
                    Point2D extnsionPnt_BL = default(Point2D);
                    Point2D refLeftCol_LUPoint;

                    // 기둥영역의 도형을 반환하는 부분 -
                    if (ExistLDColumn(index))
                    {
                        // With a column below-left, the line through its two upper corner points
                        // is extended to meet the beam's top and bottom edges. Those two crossings
                        // become the column-side ends of the bar geometry.
                        bGetLCol &= (GetLDCol_RU(index, out refRU_ExtnsPnt)) ? true : false;
                        bGetLCol &= (GetLDCol_LU(index, out refLU_ExtnsPnt)) ? true : false;

                        Geo2D.GetIntersectPointByExtendedBothLine(refRU_ExtnsPnt, refLU_ExtnsPnt,
                                                                        drawBeam.Beam_LU, drawBeam.Beam_RU,
                                                                        ref extnsionPnt_TL);
                        Geo2D.GetIntersectPointByExtendedBothLine(refRU_ExtnsPnt, refLU_ExtnsPnt,
                                                                        drawBeam.Beam_LD, drawBeam.Beam_RD,
                                                                        ref extnsionPnt_BL);
                        refLeftCol_LUPoint = refLU_ExtnsPnt;
                    }
                    else if (ExistLUColumn(index))
                    {
                        // With a column above-left instead, its two lower corners are used the
                        // same way, and the first of them becomes the reference point for the hook
                        // leg line.
                        bGetLCol &= (GetLUCol_LU(index, out refLD_ExtnsPnt)) ? true : false;
                        bGetLCol &= (GetLUCol_RU(index, out refRD_ExtnsPnt)) ? true : false;

                        Geo2D.GetIntersectPointByExtendedBothLine(refLD_ExtnsPnt, refRD_ExtnsPnt,
                                                                        drawBeam.Beam_LU, drawBeam.Beam_RU,
                                                                        ref extnsionPnt_TL);
                        Geo2D.GetIntersectPointByExtendedBothLine(refLD_ExtnsPnt, refRD_ExtnsPnt,
                                                                        drawBeam.Beam_LD, drawBeam.Beam_RD,
                                                                        ref extnsionPnt_BL);
                        refLeftCol_LUPoint = refLD_ExtnsPnt;
                    }
                    else
                    {
                        // Without any column the beam's own left corners stand in for the column
                        // crossings.
                        extnsionPnt_TL = drawBeam.Beam_LU;
                        extnsionPnt_BL = drawBeam.Beam_LD;
                        refLeftCol_LUPoint = extnsionPnt_BL;
                    }

                    // The fallback takes the beam outline's column corners, and the hook reference
                    // point moves to the bottom one of them.
                    if (!bGetLCol)
                    {
                        extnsionPnt_TL = drawBeam.Column_LU;
                        extnsionPnt_BL = drawBeam.Column_LD;
                        refLeftCol_LUPoint = extnsionPnt_BL;
                    }

                    // #기둥영역 도형
                    refLCol_CenterPoint = drawBeam.Beam_LU.Offset(myHelper.dBeamLay * refVertical.x,
                                                                myHelper.dBeamLay * refVertical.y);
                    // refLCol_CenterPoint is the layer point at the beam's top-left corner.
                    // refLUCol_CenterPoint lies dColLay along the beam from the top crossing and
                    // dBeamLay deep. refLDCol_CenterPoint lies dBeamLay from the bottom crossing
                    // in the opposite sense. The unit vector from the second to the third is the
                    // direction of the leg running down the column.
                    refLUCol_CenterPoint = extnsionPnt_TL.Offset(myHelper.dColLay * refColVector.x +
                                                                myHelper.dBeamLay * refVertical.x,
                                                                myHelper.dColLay * refColVector.y +
                                                                myHelper.dBeamLay * refVertical.y);
                    refLDCol_CenterPoint = extnsionPnt_BL.Offset(-myHelper.dBeamLay * refVertical.x,
                                                                    -myHelper.dBeamLay * refVertical.y);

                    // 이제 필요한 도형만으로 작도작업을 진행한다.
                    Vector2D refLeftColnVector = new Vector2D(refLUCol_CenterPoint, refLDCol_CenterPoint).Normalize;
                    // The beam counts as inclined when its top edge differs from both the +X and
                    // -X directions by an amount that stays non-zero after rounding to one
                    // decimal; a difference of 0.04 rounds to 0.0 and is treated as level, 0.06
                    // rounds to 0.1 and is inclined.
                    double lineAngle = new Vector2D(drawBeam.Beam_LU, drawBeam.Beam_RU).GetAngle();
                    double distAngle_pos = Math.Round(Math.Abs(lineAngle - Vector2D.PosXAxis.GetAngle()), 1);
                    double distAngle_neg = Math.Round(Math.Abs(lineAngle - Vector2D.NegXAxis.GetAngle()), 1);
                    bool existInclinedCol = (distAngle_pos != 0.0) && (distAngle_neg != 0.0) ? true : false;
                    // A hook end or an inclined beam makes the bar bend down into the column; in
                    // every other case the bar ends straight with one of three end treatments.
                    if (beamConnect.ExistHookConnect(true, true, i) || existInclinedCol)
                    {
                        #region ++ 좌단부 상부근이 부재의 최상단에 위치할 경우 --> 지압형의 훅형상으로 작도

                        // The bend radius is half of hookDia; GetArcPoint returns the start,
                        // middle and end of the bend at the column-side layer point, turning
                        // between the column leg direction and the beam direction.
                        double dLHRadius = myHelper.hookDia / 2.0;
                        GetArcPoint(refLUCol_CenterPoint, refLeftColnVector,
                                    refColVector, true, dLHRadius,
                                    out refLHStartPoint, out refLHInterPoint, out refLHEndPoint);

                        // The hook is drawn only when the three arc points span at least a right
                        // angle (HALF_PI); for a smaller bend nothing from this branch enters the
                        // polyline, so only the main section point added below reaches it.
                        if (Constants.EqualGreaterthan(Geo2DOperations.GetAngleBy3Points(refLHStartPoint, refLHInterPoint, refLHEndPoint), Geo2DOperations.HALF_PI))
                        {
                            Geo2D.GetLineLineCross(new Line2D(refLHEndPoint, refLeftColnVector),
                                                    new Line2D(refLeftCol_LUPoint, refColVector), out extnsionPnt_BL);
                            // Length still owed to the hook leg: the joint-to-hook bend length
                            // minus the distance already covered between the beam corner layer
                            // point and the column-side layer point.
                            double dRemainDist = beamConnect.JointToHookBendLen(true, true) - refLCol_CenterPoint.GetDistance(refLUCol_CenterPoint);

                            Point2D extensionPoint = drawBeam.Beam_LD.Offset(myHelper.dBeamLay * refVertical.x,
                                                                                myHelper.dBeamLay * -refVertical.y * 2.0);
                            // The crossing of the hook leg line with a line parallel to the beam
                            // through a point offset from Beam_LD marks how far down the leg can
                            // run before it must turn.
                            Geo2D.GetLineLineCross(new Line2D(refLHEndPoint, refLeftColnVector), new Line2D(extensionPoint, refColVector), out extnsionPnt_BL);

                            // If the owed length fits before that crossing, a single straight leg
                            // is drawn; otherwise the leg is bent again at the crossing and a tail
                            // continues along the beam direction.
                            if (Constants.EqualGreaterthan(Geo2D.GetDistance(refLUCol_CenterPoint, extnsionPnt_BL), dRemainDist))
                            {
                                // 지압기준길이가 기둥 하부까지의 거리보다 클 경우
                                if (dRemainDist < myHelper.hookLeng)
                                {
                                    // The leg is never shorter than hookLeng: an owed 150 with
                                    // hookLeng 200 becomes 200, and with hookDia 32 (radius 16)
                                    // the straight part drawn from the arc end is 184.
                                    dRemainDist = myHelper.hookLeng;
                                }

                                double dLHRemainLength = dRemainDist - dLHRadius;
                                if (dLHRemainLength > 0)
                                {
                                    DrawLine(DA, refLHEndPoint + (dLHRemainLength * refLeftColnVector), refLHEndPoint);
                                }
                            }
                            else
                            {
                                // 지압기준길이가 기둥 하부까지의 거리보다 짧을 경우
                                GetArcPoint(extnsionPnt_BL, refColVector, -refLeftColnVector, true,
                                            dLHRadius, out refLineStartPoint, out refLineEndPoint, out refLineInterPoint);
                                // A second bend is drawn at the crossing, then the leg from that
                                // bend up to the first arc's end.
                                DrawArc(DA, refLineStartPoint, refLineEndPoint, refLineInterPoint);
                                DrawLine(DA, refLineEndPoint, refLHEndPoint);

                                // The tail length is what remains after the leg, raised to
                                // hookLeng: owed 600 with a leg of 450 leaves 150, raised to 200
                                // when hookLeng is 200. The tail is drawn only if it is longer
                                // than the bend radius.
                                double dLHRemainLength = dRemainDist - refLUCol_CenterPoint.GetDistance(extnsionPnt_BL);
                                if (dLHRemainLength < myHelper.hookLeng)
                                {
                                    dLHRemainLength = myHelper.hookLeng;
                                }
                                if (dLHRemainLength > dLHRadius)
                                {
                                    DrawLine(DA, refLineInterPoint, refLineInterPoint + (dLHRemainLength * refColVector));
                                }
                            }

                            // The upper bend is drawn last in both cases. Its end point starts the
                            // polyline, followed by the beam corner layer point when a left column
                            // exists.
                            DrawArc(DA, refLHStartPoint, refLHInterPoint, refLHEndPoint);

                            pntList.Add(refLHEndPoint);

                            if (beamConnect.ExistLeftColumn)
                            {
                                pntList.Add(refLCol_CenterPoint);
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // 훅이 없는 경우가 이경우에 해당된다.
                        if (index == _contBeamStartIndex
                            && beamConnect.ExistLeftBeam)
                        {
                            // For the first beam of the continuous run with a beam to its left,
                            // the bar starts BeamDist/unitFac back from the top column crossing,
                            // at layer depth, so it reaches into the neighbouring span.
                            pntList.Add(extnsionPnt_TL +
                                        refColVector * (-AbsContRebarBeamDraw.BeamDist / myHelper.unitFac) +
                                        refVertical * myHelper.dBeamLay);
                            pntList.Add(refLCol_CenterPoint);
                        }
                        else if (beamConnect.ExistAnchorConnect(true, true, i))
                        {
                            // For an anchored end, the bar starts anchLeng back from the corner
                            // layer point, and the bent-end mark is drawn at that start.
                            pntList.Add(refLCol_CenterPoint.Offset(-myHelper.anchLeng * refColVector.x,
                                                            -myHelper.anchLeng * refColVector.y));
                            pntList.Add(refLCol_CenterPoint);
                            // 단부에 정착이 꺽이는 부분에 대한 기호
                            DrawTensRebarEndMark(DA, refLCol_CenterPoint.Offset(-myHelper.anchLeng * refColVector.x,
                                                            -myHelper.anchLeng * refColVector.y), true);
                        }
                        else
                        {
                            // For a plain end, the bar starts half the LU column width back from
                            // the corner layer point.
                            pntList.Add(refLCol_CenterPoint.Offset(-beamConnect.LUColumnWidth / 2.0 * refColVector.x,
                                                            -beamConnect.LUColumnWidth / 2.0 * refColVector.y));
                            pntList.Add(refLCol_CenterPoint);
                        }
                    }

                    #endregion
                    #region ++ 기본이 되는 철근을 중심선을 기준으로 해서 작도함
                    // Every left bar ends at the main section corner chosen above, pushed by the
                    // layer depth. The polyline therefore runs from the column end to the main
                    // section before MergePolyLine joins it.
                    pntList.Add(ptMainSect_TLValid.Offset(myHelper.dBeamLay * refVertical.x,
                                                myHelper.dBeamLay * refVertical.y), false);


                    pntList = pntList.MergePolyLine();
                    DrawLine(DA, pntList);

                    // A vertical line through topDimBasePt[0] is intersected with the drawn
                    // polyline. Any crossings are appended to leadLinePntList[0], so one lead line
                    // can later tag the left bars of all layers.
                    Line2D temp_Line = new Line2D(topDimBasePt[0], Vector2D.PosYAxis);

                    if (Geo2D.GetLineSegCross(temp_Line, pntList, out leadPntList) > 0)
                    {
                        leadLinePntList[0].AddRange(leadPntList);
                    }

                    #endregion

                    #region +++ 이어붙이기 기호 배근
                    Point2D refSplicePt;
                    // Girders place the splice 2*BeamHeight + jointLeng/2 from the top-left corner
                    // along the beam when 4*BeamHeight + jointLeng fits in the top main section.
                    // For example, height 600 and joint 800 need 3200, and the splice centre lies
                    // 1600 from the corner. Otherwise, and for non-girders, the point is composed
                    // from corner points as written.
                    if (beamConnect.IsGirder)
                    {
                        if (Constants.EqualLessthan(beamConnect.BeamHeight * 4.0 + myHelper.jointLeng,
                            beamConnect.TopMainSectionTotalLength))
                        {
                            refSplicePt = drawBeam.Beam_LU + myHelper.dBeamLay * refVertical +
                                            refColVector * (beamConnect.BeamHeight * 2.0 + myHelper.jointLeng / 2.0);
                        }
                        else
                        {
                            refSplicePt = drawBeam.MainSect_TL + myHelper.dBeamLay * refVertical +
                                            ((drawBeam.MainSect_TR + refVertical * myHelper.dBeamLay / 2.0) +
                                            (drawBeam.OppMainSect_TR + refVertical * myHelper.dBeamLay / 2.0)) / 2.0;
                        }
                    }
                    else
                    {
                        refSplicePt = drawBeam.Column_LU + refVertical * myHelper.dBeamLay +
                                        ((drawBeam.Beam_LU + refVertical * myHelper.dBeamLay / 2.0) +
                                        (drawBeam.OppMainSect_TL + refVertical * myHelper.dBeamLay / 2.0)) / 2.0;
                    }


                    // Splice symbols for layer i come from the left end's top layer list and are
                    // drawn with the joint length along the left-to-right top edge.
                    DrawSpliceSymbol(DA, i, beamConnect.LeftBarEndConnect.TopRebarUnitLayerList,
                                        myHelper.jointLeng, refSplicePt, refBeamVector, true);
                    #endregion
                }
                #endregion


                #region + 중앙부 Joint철근 처리
                // A step in the section occurs when the two chosen main section ends have
                // different x; in that case a centre bar is drawn even when the centre part has no
                // bar of its own.
                bool isDiffStLength = Constants.NotEquals(ptMainSect_TLValid.x, ptMainSect_TRValid.x) ? true : false;

                // get Joint Length
                if (!GetJointLength(beamConnect, 1, 0, ref myHelper.jointLeng))
                    return false;

                // #BT0002 단차부에 대한 철근을 작도하기 위해 if문 수정함.
                if (beamConnect.ExistRebar(true, 1, i) || isDiffStLength)
                {
                    pntList.Clear();
                    #region ++ 도형을 중심점으로 살짝 올려서 위상선분화함
                    if (isDiffStLength)
                    {
                        // In the step case, a straight bar joins the two chosen main section ends,
                        // lowered by the layer depth in y.
                        pntList.Add(ptMainSect_TLValid.OffsetY(-myHelper.dBeamLay), false);
                        pntList.Add(ptMainSect_TRValid.OffsetY(-myHelper.dBeamLay), false);
                        pntList = pntList.MergePolyLine();
                        DrawLine(DA, pntList);
                    }
                    else
                    {
                        // Otherwise the centre points follow the beam top edge lowered by the
                        // layer depth and are not drawn here; they only feed the lead-line
                        // crossing below.
                        pntList.Add(drawBeam.Beam_LU.OffsetY(-myHelper.dBeamLay), false);
                        pntList.Add(drawBeam.Beam_RU.OffsetY(-myHelper.dBeamLay), false);
                    }

                    // Crossings with the vertical through topDimBasePt[1] go to
                    // leadLinePntList[1].
                    Line2D temp_Line = new Line2D(topDimBasePt[1], Vector2D.PosYAxis);

                    if (Geo2D.GetLineSegCross(temp_Line, pntList, out leadPntList) > 0)
                    {
                        leadLinePntList[1].AddRange(leadPntList);
                    }

                    Point2D refSplicePt;
                    // The centre splice sits at the midpoint of the two main section top corners
                    // lowered by the layer depth and uses the bottom edge direction.
                    refSplicePt = ((drawBeam.MainSect_TL.OffsetY(-myHelper.dBeamLay) +
                                    drawBeam.MainSect_TR.OffsetY(-myHelper.dBeamLay)) / 2.0);
                    DrawSpliceSymbol(DA, i, beamConnect.CenterBarEndConnect.TopRebarUnitLayerList,
                                        myHelper.jointLeng, refSplicePt, vecBeamDir, true);
                    #endregion
                }
                #endregion


                #region + 우단부 인장근 처리
                // get anchor length for right verical length
                if (!GetAnchorLength(beamConnect, 2, 0, ref myHelper.anchLeng))
                    return false;

                // get hook length for right verical length
                if (!GetHookLength(beamConnect, 2, 0, ref myHelper.hookLeng, ref myHelper.hookDia))
                    return false;

                // get Joint Length
                if (!GetJointLength(beamConnect, 2, 0, ref myHelper.jointLeng))
                    return false;

                // 우측단에 철근이 존재하는지 확인
                if (beamConnect.ExistRebar(true, 2, i))
                {
                    pntList.Clear();

                    #region ++ 우단부 main rebar 배근

                    #region +++ 도형반환
                    // The right end mirrors the left. The along-beam direction now runs right to
                    // left, and refVertical is taken with a left rotation because that direction
                    // is reversed.
                    Vector2D refColVector = new Vector2D(drawBeam.Beam_RU, drawBeam.Beam_LU).Normalize;
                    refBeamVector = new Vector2D(drawBeam.Beam_RU, drawBeam.Beam_LU).Normalize;
                    Vector2D refVertical = refBeamVector.RotateL90;
                    bool bGetRCol = true;
                    Point2D extnsionPnt_TL = default(Point2D);
                    Point2D extnsionPnt_BL = default(Point2D);
                    Point2D refRightCol_RDPoint;

                    // 기둥영역의 도형을 반환하는 부분 -
                    if (ExistRDColumn(index))
                    {
                        // With a column below-right, its two lower corners extended to the beam
                        // edges give the crossings, and the LD corner is the hook leg reference.
                        // With a column above-right, the RU corner plays that role.
                        bGetRCol &= (GetRDCol_RD(index, out refRD_ExtnsPnt)) ? true : false;
                        bGetRCol &= (GetRDCol_LD(index, out refLD_ExtnsPnt)) ? true : false;

                        Geo2D.GetIntersectPointByExtendedBothLine(refRD_ExtnsPnt, refLD_ExtnsPnt,
                                                                    drawBeam.Beam_LU, drawBeam.Beam_RU,
                                                                    ref extnsionPnt_TL);
                        Geo2D.GetIntersectPointByExtendedBothLine(refRD_ExtnsPnt, refLD_ExtnsPnt,
                                                                    drawBeam.Beam_LD, drawBeam.Beam_RD,
                                                                        ref extnsionPnt_BL);
                        refRightCol_RDPoint = refLD_ExtnsPnt;
                    }
                    else if (ExistRUColumn(index))
                    {
                        bGetRCol &= (GetRUCol_LD(index, out refLU_ExtnsPnt)) ? true : false;
                        bGetRCol &= (GetRUCol_RD(index, out refRU_ExtnsPnt)) ? true : false;

                        Geo2D.GetIntersectPointByExtendedBothLine(refLU_ExtnsPnt, refRU_ExtnsPnt,
                                                                    drawBeam.Beam_LU, drawBeam.Beam_RU,
                                                                        ref extnsionPnt_TL);
                        Geo2D.GetIntersectPointByExtendedBothLine(refLU_ExtnsPnt, refRU_ExtnsPnt,
                                                                    drawBeam.Beam_LD, drawBeam.Beam_RD,
                                                                        ref extnsionPnt_BL);
                        refRightCol_RDPoint = refRU_ExtnsPnt;
                    }
                    else
                    {
                        // Without a column the beam's right corners stand in; a failed corner
                        // lookup switches to Column_RU/Column_RD instead.
                        extnsionPnt_TL = drawBeam.Beam_RU;
                        extnsionPnt_BL = drawBeam.Beam_RD;
                        refRightCol_RDPoint = extnsionPnt_BL;
                    }

                    if (!bGetRCol)
                    {
                        extnsionPnt_TL = drawBeam.Column_RU;
                        extnsionPnt_BL = drawBeam.Column_RD;
                        refRightCol_RDPoint = extnsionPnt_BL;
                    }

                    // #기둥영역 도형
                    refRCol_CenterPoint = drawBeam.Beam_RU.Offset(myHelper.dBeamLay * refVertical.x,
                                                                    myHelper.dBeamLay * refVertical.y);
                    // These are the same three layer points as at the left end, measured from the
                    // right corner and the right crossings.
                    refRUCol_CenterPoint = extnsionPnt_TL.Offset(myHelper.dColLay * refColVector.x +
                                                                    myHelper.dBeamLay * refVertical.x,
                                                                    myHelper.dColLay * refColVector.y +
                                                                    myHelper.dBeamLay * refVertical.y);
                    refRDCol_CenterPoint = extnsionPnt_BL.Offset(-myHelper.dBeamLay * refVertical.x,
                                                                    -myHelper.dBeamLay * refVertical.y);

                    // 이제 필요한 도형만으로 작도작업을 진행한다.
                    pntList.Add(ptMainSect_TRValid + (refVertical * myHelper.dBeamLay), false);

                    // The right polyline starts at the chosen main section corner added just above
                    // and grows outward, so points are appended in the reverse order of the left
                    // end.
                    Vector2D refLeftColnVector = new Vector2D(refRUCol_CenterPoint, refRDCol_CenterPoint).Normalize;
                    // The inclination test is the same one used at the left end, applied to the
                    // same left-to-right top edge.
                    double lineAngle = new Vector2D(drawBeam.Beam_LU, drawBeam.Beam_RU).GetAngle();
                    double distAngle_pos = Math.Round(Math.Abs(lineAngle - Vector2D.PosXAxis.GetAngle()), 1);
                    double distAngle_neg = Math.Round(Math.Abs(lineAngle - Vector2D.NegXAxis.GetAngle()), 1);
                    bool existInclinedCol = (distAngle_pos != 0.0) && (distAngle_neg != 0.0) ? true : false;
                    // In this branch the right column corner point is added when a right column
                    // exists. The hook end point is then added whenever the branch runs, since
                    // there is no right-angle check here.
                    if (beamConnect.ExistHookConnect(true, false, i) || existInclinedCol)
                    {
                        // #BT0010 기둥이 없고 기울어져까지 되어 있다.
                        // 강체취급이 되는 기둥유무에 따라 강체까지의 끝점을 저장한다.
                        // 아래의 if문의 강체의 유무에 따라서 안해줘도 도형이 이상해지지는 않음.
                        if (beamConnect.ExistRightColumn)
                        {
                            pntList.Add(refRCol_CenterPoint);
                        }

                        #region ++ 우단부 상부근이 부재의 최상단에 위치할 경우 --> 지압형의 훅형상으로 작도

                        // The right hook passes false as the side flag of GetArcPoint to mirror
                        // the bend; its radius is again half of hookDia.
                        double dRHRadius = myHelper.hookDia / 2.0;
                        GetArcPoint(refRUCol_CenterPoint, refLeftColnVector,
                                    refColVector, false, dRHRadius,
                                    out refRHStartPoint, out refRHInterPoint, out refRHEndPoint);

                        Geo2D.GetLineLineCross(new Line2D(refRHEndPoint, refLeftColnVector),
                                                new Line2D(refRightCol_RDPoint, refColVector), out extnsionPnt_BL);
                        // Here the owed leg length is the RD column width minus the distance
                        // between the right corner layer point and the column-side layer point.
                        double dRemainDist = beamConnect.RDColumnWidth - refRCol_CenterPoint.GetDistance(refRUCol_CenterPoint);

                        Point2D extensionPoint = drawBeam.Beam_RD.Offset(myHelper.dBeamLay * refVertical.x,
                                                                            myHelper.dBeamLay * -refVertical.y * 2.0);
                        Geo2D.GetLineLineCross(new Line2D(refRHEndPoint, refLeftColnVector),
                                                new Line2D(extensionPoint, refColVector), out extnsionPnt_BL);

                        // The fit test, the hookLeng floor and the tail rule below follow the same
                        // pattern as at the left end.
                        if (Constants.EqualGreaterthan(Geo2D.GetDistance(refRUCol_CenterPoint, extnsionPnt_BL), dRemainDist))
                        {
                            // 지압기준길이가 기둥 하부까지의 거리보다 클 경우
                            if (dRemainDist < myHelper.hookLeng)
                            {
                                dRemainDist = myHelper.hookLeng;
                            }

                            double dRHRemainLength = dRemainDist - dRHRadius;
                            DrawLine(DA, refRHEndPoint + (dRHRemainLength * refLeftColnVector), refRHEndPoint);
                        }
                        else
                        {
                            // 지압기준길이가 기둥 하부까지의 거리보다 짧을 경우
                            GetArcPoint(extnsionPnt_BL, refColVector, -refLeftColnVector, false,
                                        dRHRadius, out refLineEndPoint, out refLineStartPoint, out refLineInterPoint);
                            DrawArc(DA, refLineEndPoint, refLineInterPoint, refLineStartPoint);
                            DrawLine(DA, refLineStartPoint, refRHEndPoint);

                            double dRHRemainLength = dRemainDist - refRUCol_CenterPoint.GetDistance(extnsionPnt_BL);
                            if (dRHRemainLength < myHelper.hookLeng)
                            {
                                dRHRemainLength = myHelper.hookLeng;
                            }
                            if (dRHRemainLength > dRHRadius)
                            {
                                DrawLine(DA, refLineInterPoint, refLineInterPoint + (dRHRemainLength * refColVector));
                            }
                        }
                        DrawArc(DA, refRHStartPoint, refRHEndPoint, refRHInterPoint);

                        pntList.Add(refRHEndPoint);
                        #endregion
                    }
                    else
                    {
                        #region + 지압이 없는 경우
                        // For the last beam of the run with a beam on its right, the bar continues
                        // BeamDist/unitFac past the top crossing into the next span.
                        if (index == _contBeamEndIndex
                            && beamConnect.ExistRightBeam)
                        {
                            pntList.Add(refRCol_CenterPoint);
                            pntList.Add(extnsionPnt_TL +
                                        refColVector * (-AbsContRebarBeamDraw.BeamDist / myHelper.unitFac) +
                                        refVertical * myHelper.dBeamLay);
                        }
                        else if (beamConnect.ExistAnchorConnect(true, false, i))
                        {
                            pntList.Add(refRCol_CenterPoint);
                            // -refColVector points rightward here, so the anchor runs anchLeng
                            // beyond the corner layer point; the end mark call takes an extra true
                            // flag compared with the left end.
                            pntList.Add(refRCol_CenterPoint + (-myHelper.anchLeng * refColVector));
                            // 단부에 정착이 꺽이는 부분에 대한 기호
                            DrawTensRebarEndMark(DA, refRCol_CenterPoint + (-myHelper.anchLeng * refColVector), true, true);
                        }
                        else
                        {
                            pntList.Add(refRCol_CenterPoint);
                            // For a plain end, the bar stops half the RD column width beyond the
                            // corner layer point.
                            pntList.Add(refRCol_CenterPoint + (-beamConnect.RDColumnWidth / 2.0 * refColVector));
                        }
                        #endregion
                    }
                    #endregion

                    pntList = pntList.MergePolyLine();

                    DrawLine(DA, pntList);

                    // Crossings with the vertical through topDimBasePt[2] go to
                    // leadLinePntList[2].
                    Line2D temp_Line = new Line2D(topDimBasePt[2], Vector2D.PosYAxis);

                    if (Geo2D.GetLineSegCross(temp_Line, pntList, out leadPntList) > 0)
                    {
                        leadLinePntList[2].AddRange(leadPntList);
                    }

                    #region +++ 이어붙이기 기호 배근
                    Point2D refSplicePt;
                    if (beamConnect.IsGirder)
                    {
                        // The right-end girder test uses 3*BeamHeight + jointLeng, for example
                        // 2600 for height 600 and joint 800. The offset is still 2*BeamHeight +
                        // jointLeng/2, measured from the top-right corner toward the left.
                        if (Constants.EqualLessthan(beamConnect.BeamHeight * 3.0 + myHelper.jointLeng,
                            beamConnect.TopMainSectionTotalLength))
                        {
                            refSplicePt = drawBeam.Beam_RU + myHelper.dBeamLay * refVertical +
                                            refColVector * (beamConnect.BeamHeight * 2.0 + myHelper.jointLeng / 2.0);
                        }
                        else
                        {
                            refSplicePt = drawBeam.MainSect_TL + myHelper.dBeamLay * refVertical +
                                            ((drawBeam.MainSect_TR + refVertical * myHelper.dBeamLay / 2.0) +
                                            (drawBeam.OppMainSect_TR + refVertical * myHelper.dBeamLay / 2.0)) / 2.0;
                        }
                    }
                    else
                    {
                        refSplicePt = drawBeam.Column_RU + refVertical * myHelper.dBeamLay +
                                        ((drawBeam.Beam_RU + refVertical * myHelper.dBeamLay / 2.0) +
                                        (drawBeam.OppMainSect_TR + refVertical * myHelper.dBeamLay / 2.0)) / 2.0;
                    }
                    // Negating refBeamVector turns the splice direction back to left to right.
                    DrawSpliceSymbol(DA, i, beamConnect.RightBarEndConnect.TopRebarUnitLayerList,
                                        myHelper.jointLeng, refSplicePt, -refBeamVector, true);

                    #endregion


                    #endregion
                }
                #endregion



                #region 덕트관통홀 형상에 대한 정착철근기호의 작도여부, 좌측 부분
                // 덕트 관통홀으로 인해 꺽이는 부분의 처리
                if (beamConnect.ExistTensRebarEndMark(true, i, true, out myHelper.bNormalCase))
                {
                    // End marks for bars bent at a duct opening go at the chosen main section
                    // corners at layer depth, using the right-to-left direction with a left
                    // rotation as at the right end.
                    refBeamVector = new Vector2D(drawBeam.Beam_RU, drawBeam.Beam_LU).Normalize;
                    Vector2D refVertical = refBeamVector.RotateL90;
                    Point2D refMarkPt = ptMainSect_TLValid + myHelper.dBeamLay * refVertical;

                    // The last flag is the inverse of bNormalCase on the left and equal to it on
                    // the right, so for the same case the two sides get opposite variants of the
                    // mark.
                    DrawTensRebarEndMark(DA, refMarkPt, true, myHelper.bNormalCase ? false : true);
                }
                #endregion

                #region 덕트관통홀 형상에 대한 정착철근기호의 작도여부, 우측 부분
                if (beamConnect.ExistTensRebarEndMark(true, i, false, out myHelper.bNormalCase))
                {
                    refBeamVector = new Vector2D(drawBeam.Beam_RU, drawBeam.Beam_LU).Normalize;
                    Vector2D refVertical = refBeamVector.RotateL90;
                    Point2D refMarkPt = ptMainSect_TRValid + myHelper.dBeamLay * refVertical;

                    DrawTensRebarEndMark(DA, refMarkPt, true, myHelper.bNormalCase ? true : false);
                }
                #endregion
            }
            #endregion

            // Reached only after the left, centre and right parts of every layer have succeeded.
            return true;
        }

        private void DrawDebugTextAtPoint(VCadDrawTool DA, Point2D pt, string sText)
        {

        }

        /// <summary>
        /// Draws side bars only when the beam has them and the beam code setting shows them.
        /// Returns false only when the anchor length lookup fails, and true otherwise. The bars are
        /// copies of one horizontal polyline, spaced evenly between the covers and labelled by one
        /// lead line.
        /// </summary>
        private bool DrawSideBar(VCadDrawTool DA, ContRebarBeamUnitOutline drawBeam, int index)
        {
            ContRebarBeamConnectUnit beamConnect = _contRebarBeamConnect[index];

            if (!beamConnect.ExistSideBar() || !ParaManager.Instance.BeamCode.ShowSidebar) return true;

            SetActiveLayer(DA, LineLayerStyleName_SideBar);

            // The cover comes from the global beam code settings. The circle radius and the 500
            // default anchor length are fixed values, and the default is replaced by
            // GetAnchorLength(beamConnect, 0, 2, ...).
            double dCover = ParaManager.Instance.BeamCode.Cover_Outer;
            double dCircleR = 15.0;

            double anchLeng = 500;
            if (!GetAnchorLength(beamConnect, 0, 2, ref anchLeng))
                return false;

            // The first and last beam of the whole group, by index, decide which end of each row
            // receives the red circle marker.
            bool bIsFirst = index == 0;
            bool bIsLast = index == GrpContBeamCount - 1;

            double h = GetBeamHeight(drawBeam);

            // Half the count of the first left-end side layer gives the number of rows. The cnt
            // rows split the clear height into cnt + 1 gaps. For example, h 700, cover 50 and a
            // count of 4 give cnt 2 and dSpace 600/3 = 200, with rows 250 and 450 above the bottom
            // corners.
            int cnt = beamConnect.LeftBarEndConnect.SideRebarUnitLayerList[0].Count / 2;
            double dSpace = (h - dCover * 2) / (cnt + 1);

            // The end types are read from the first side bar of the first layer at each end and
            // steer where the row starts and stops.
            EndConnectType refLeftEndConType =
                    beamConnect.LeftBarEndConnect.SideRebarUnitLayerList[0][0].LeftEndConnect;
            EndConnectType refRightEndConType =
                    beamConnect.RightBarEndConnect.SideRebarUnitLayerList[0][0].RightEndConnect;

            Point2DList pt2DList = new Point2DList();
            // With a left beam and an anchored end, the row starts 50 inside when the column width
            // is zero. Otherwise it starts half the column width outward for the run's first beam,
            // or anchLeng outward for any other beam. Continue and other end types start half the
            // column width outward.
            if (beamConnect.ExistLeftBeam)
            {
                if (refLeftEndConType == EndConnectType.Anchor)
                {
                    if (Constants.EqualsZero(drawBeam.ColumnWidth_L))
                    {
                        pt2DList.Add(drawBeam.Beam_LD.Offset(50.0, dCover + dSpace));
                    }
                    else
                    {
                        if (index == _contBeamStartIndex)
                        {
                            pt2DList.Add(drawBeam.Beam_LD.Offset(-drawBeam.ColumnWidth_L / 2.0, dCover + dSpace));
                        }
                        else
                        {
                            pt2DList.Add(drawBeam.Beam_LD.Offset(-anchLeng, dCover + dSpace));
                        }
                    }
                }
                else if (refLeftEndConType == EndConnectType.Continue)
                {
                    pt2DList.Add(drawBeam.Beam_LD.Offset(-drawBeam.ColumnWidth_L / 2.0, dCover + dSpace));
                }
                else
                {
                    pt2DList.Add(drawBeam.Beam_LD.Offset(-drawBeam.ColumnWidth_L / 2.0, dCover + dSpace));
                }
            }
            else
            {
                // Without a left beam, the row starts half the column width outward, or 50 inside
                // the beam when the column width is zero.
                if (Constants.EqualsZero(drawBeam.ColumnWidth_L))
                {
                    pt2DList.Add(drawBeam.Beam_LD.Offset(50.0, dCover + dSpace));
                }
                else
                {
                    pt2DList.Add(drawBeam.Beam_LD.Offset(-drawBeam.ColumnWidth_L / 2.0, dCover + dSpace));
                }
            }


            // The beam's bottom corners become intermediate vertices only when a column exists on
            // that side; MergePolyLine then joins the collected points.
            if (beamConnect.ExistLeftColumn)
            {
                pt2DList.Add(drawBeam.Beam_LD.OffsetY(dCover + dSpace));
            }

            if (beamConnect.ExistRightColumn)
            {
                pt2DList.Add(drawBeam.Beam_RD.OffsetY(dCover + dSpace));
            }

            // The right end mirrors the left with the signs reversed: "50 inside" is -50 in x, and
            // outward offsets are positive.
            if (beamConnect.ExistRightBeam)
            {
                if (refRightEndConType == EndConnectType.Anchor)
                {
                    if (Constants.EqualsZero(drawBeam.ColumnWidth_R))
                    {
                        pt2DList.Add(drawBeam.Beam_RD.Offset(-50.0, dCover + dSpace));
                    }
                    else
                    {
                        if (index == _contBeamEndIndex)
                        {
                            pt2DList.Add(drawBeam.Beam_RD.Offset(drawBeam.ColumnWidth_R / 2.0, dCover + dSpace));
                        }
                        else
                        {
                            pt2DList.Add(drawBeam.Beam_RD.Offset(anchLeng, dCover + dSpace));
                        }
                    }
                }
                else if (refRightEndConType == EndConnectType.Continue)
                {
                    pt2DList.Add(drawBeam.Beam_RD.Offset(drawBeam.ColumnWidth_R / 2.0, dCover + dSpace));
                }
                else
                {
                    pt2DList.Add(drawBeam.Beam_RD.Offset(drawBeam.ColumnWidth_R / 2.0, dCover + dSpace));
                }
            }
            else
            {
                if (Constants.EqualsZero(drawBeam.ColumnWidth_R))
                {
                    pt2DList.Add(drawBeam.Beam_RD.Offset(-50.0, dCover + dSpace));
                }
                else
                {
                    pt2DList.Add(drawBeam.Beam_RD.Offset(drawBeam.ColumnWidth_R / 2.0, dCover + dSpace));
                }
            }



            pt2DList = pt2DList.MergePolyLine();


            Point2DList leadPntList = new Point2DList();
            Point2D pRoute_LD = drawBeam.StrpStart_LD;
            pRoute_LD = pRoute_LD.OffsetX(500.0);
            Line2D refBoundary = new Line2D(pRoute_LD, Vector2D.PosYAxis);
            Point2DList leadPntList2 = new Point2DList();
            // Each pass draws the current row, marks the end for the first or last beam, and
            // collects lead-line crossings. It then shifts the whole polyline up by dSpace for the
            // next row. With cnt 0 no row is drawn.
            for (int i = 0; i < cnt; i++)
            {
                DrawLine(DA, pt2DList);
                if (bIsFirst)
                {
                    DrawCircle(DA, pt2DList.First, dCircleR, (byte)SystemColor.Red);
                }
                else if (bIsLast)
                {
                    DrawCircle(DA, pt2DList.Last, dCircleR, (byte)SystemColor.Red);
                }

                if (Geo2D.GetLineSegCross(refBoundary, pt2DList, out leadPntList2) > 0)
                {
                    leadPntList.AddRange(leadPntList2);
                }

                pt2DList = pt2DList.OffsetY(dSpace);
            }

            BeamRebar refBeamRebar = null;
            // The side bar count and diameter for the label come from the database record of this
            // beam's left section.
            DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(beamConnect.MyBeamKey), ref refBeamRebar);

            BemSecRebarRec refSecRebarRec = refBeamRebar.SecBar_Left as BemSecRebarRec;


            int refSidebar = refSecRebarRec.SideBar.Num;
            string refBarName = DBMS.AppDB.DataClass.ParaManager.Instance.GetCurrentRebar(refSecRebarRec.SideBar.Dia);
            // With SideBar.Num 3 the label reads "2x3-" followed by the rebar name for the
            // diameter; the 2x prefix matches the halving of the side bar count above.
            string stringName = string.Format("2x{0}-{1}", refSidebar, refBarName);

            // The text height is the dimension style height divided by _dScale, and the label is
            // placed one text height above the reference point.
            double dTextHeight = DA.GetTextHeight(TextStyleName_Dim) / _dScale;

            Point2D markTextPt = pRoute_LD.OffsetY(dTextHeight);

            DrawLeadLine(DA, leadPntList, markTextPt, stringName);

            return true;
        }
    }
}
