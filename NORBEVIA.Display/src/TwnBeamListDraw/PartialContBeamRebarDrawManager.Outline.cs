/*
 * Builds the geometry used to draw the rebar of a group of continuous beams and draws splice
 * marks. It works out each beam's outline where it meets its columns and the points where the top
 * and bottom main rebar sections change, and it compares the rebar records at the left, center and
 * right positions. GetContRebarBeamOutline calls GetContRebarBeamUnitOutline for each beam index
 * in order. That method overwrites the shared field _bNormalContBeam for the index before the
 * section setters read it, so the order of calls inside it matters.
 */
namespace NORBEVIA.Display.TwnBeamListDraw {
    using DBMS.AppDB.DataClass;
    using DBMS.AppDB.DataClass.Rebar;
    using DrawLib;
    using NORBEVIA.MathLib;
    using System;
    using System.Linq;
    using MiviTro.Geometry;

    public partial class PartialContBeamRebarDrawManager {
        /// <summary>
        /// Draws at most one splice mark for layer nLayer at basePnt, and only if a bar unit in
        /// that layer has a joint. It does nothing when _bDrawSpliceSymbol is off or the layer
        /// index is past the end of unitLayerList. Bars with Dia below 36 get an open three-point
        /// hook, and all others get a closed box.
        /// </summary>
        private void DrawSpliceSymbol(
            VCadDrawTool DA, int nLayer,
            ContRebarBeamUnitLayerList unitLayerList, double jointLength,
            Point2D basePnt, Vector2D dirVect, bool bTopRebar
        ) {
            if (!_bDrawSpliceSymbol || (nLayer >= unitLayerList.Count)) {
                return;
            }
            // The hook offset scales with _dDistScale. For example, scale 1 gives 20, so a
            // 1000-long joint produces points at basePnt - dir*520, then basePnt offset 20 in y -
            // dir*500, then basePnt offset 20 in y + dir*500.
            double dist = 20 * _dDistScale;
            // Sign of the vertical offset for the hook: downward (-1) for top bars and upward (+1)
            // for bottom bars.
            double yDist = (bTopRebar ? -1 : 1);
            for (int col = 0; col < unitLayerList[nLayer].Count; col++) {
                if (unitLayerList[nLayer][col].ExistJoint) {
                    if (unitLayerList[nLayer][col].Dia < 36) {
                        var pnt = new Point2DList();
                        pnt.Add(basePnt - (dirVect * (jointLength / 2 + dist)));
                        pnt.Add(basePnt.OffsetY(yDist * dist) - (dirVect * jointLength / 2));
                        pnt.Add(basePnt.OffsetY(yDist * dist) + (dirVect * jointLength / 2));
                        DrawLine(DA, pnt);
                    } else {
                        // The box has a fixed width of 120 and a height of 2*dist, centered on
                        // basePnt. Unlike the hook, its size ignores jointLength and its shape
                        // does not depend on bTopRebar.
                        double distX = 120;
                        var pntList = new Polyline2D();
                        pntList.AddVertex(basePnt.OffsetY(dist) - (dirVect * distX / 2));
                        pntList.AddVertex(basePnt.OffsetY(-dist) - (dirVect * distX / 2));
                        pntList.AddVertex(basePnt.OffsetY(-dist) + (dirVect * distX / 2));
                        pntList.AddVertex(basePnt.OffsetY(dist) + (dirVect * distX / 2));
                        pntList.Close();
                        DrawPolyLine(DA, pntList, true);
                    }
                    // Stops at the first unit with a joint, so several joined bars in one layer
                    // still produce a single mark.
                    break;
                }
            }
            return;
        }

        /// <summary>
        /// Reports whether layer nLayer has the same rebar across the section records in beamRebar,
        /// ordered left, center, right as GetBemSecRebarRecAtEachPos returns them. Two records
        /// match when their corner-bar Dia strings are equal and their corner plus middle bar
        /// counts are equal. The result is false as soon as a compared record has too few
        /// corner-bar layers.
        /// </summary>
        private bool EqualRebarData(
            ContRebarBeamConnectUnit beamConnect, ContRebarBeamUnitOutline drawBeam,
            BemSecRebarRec[] beamRebar, int nLayer, bool bTopRebar
        ) {
            bool bRes = true;
            if (bTopRebar) {
                // With a center section, both neighbouring pairs must match. Without one, only the
                // left and right records (indexes 0 and 2) are compared and the center record is
                // ignored.
                if (ExistMainCenterSection(beamConnect, drawBeam, nLayer, bTopRebar)) {
                    // The loop checks the pairs (0,1) and (1,2). For example, left D25 with 4
                    // bars, center D25 with 4 and right D22 with 4 fails on the second pair and
                    // returns false.
                    for (int i = 0; i < 2; i++) {
                        if ((nLayer >= beamRebar[i].CornerBar_Top.Count) ||
                             (nLayer >= beamRebar[i + 1].CornerBar_Top.Count)) {
                            return false;
                        }
                        string dia1 = beamRebar[i].CornerBar_Top[nLayer].Dia;
                        string dia2 = beamRebar[i + 1].CornerBar_Top[nLayer].Dia;
                        int num1 = beamRebar[i].CornerBar_Top[nLayer].Num + beamRebar[i].MiddleBar_Top[nLayer].Num;
                        int num2 = beamRebar[i + 1].CornerBar_Top[nLayer].Num + beamRebar[i + 1].MiddleBar_Top[nLayer].Num;
                        if (dia1 != dia2 || num1 != num2) {
                            bRes = false;
                            break;
                        }
                    }
                } else {
                    if ((nLayer >= beamRebar[0].CornerBar_Top.Count) ||
                         (nLayer >= beamRebar[2].CornerBar_Top.Count)) {
                        return false;
                    }
                    string dia1 = beamRebar[0].CornerBar_Top[nLayer].Dia;
                    string dia2 = beamRebar[2].CornerBar_Top[nLayer].Dia;
                    int num1 = beamRebar[0].CornerBar_Top[nLayer].Num + beamRebar[0].MiddleBar_Top[nLayer].Num;
                    int num2 = beamRebar[2].CornerBar_Top[nLayer].Num + beamRebar[2].MiddleBar_Top[nLayer].Num;
                    if (dia1 != dia2 || num1 != num2) {
                        bRes = false;
                    }
                }

            } else {
                if (ExistMainCenterSection(beamConnect, drawBeam, nLayer, bTopRebar)) {
                    for (int i = 0; i < 2; i++) {
                        if ((nLayer >= beamRebar[i].CornerBar_Bot.Count) ||
                             (nLayer >= beamRebar[i + 1].CornerBar_Bot.Count)) {
                            return false;
                        }
                        string dia1 = beamRebar[i].CornerBar_Bot[nLayer].Dia;
                        string dia2 = beamRebar[i + 1].CornerBar_Bot[nLayer].Dia;
                        int num1 = beamRebar[i].CornerBar_Bot[nLayer].Num + beamRebar[i].MiddleBar_Bot[nLayer].Num;
                        int num2 = beamRebar[i + 1].CornerBar_Bot[nLayer].Num + beamRebar[i + 1].MiddleBar_Bot[nLayer].Num;
                        if (dia1 != dia2 || num1 != num2) {
                            bRes = false;
                            break;
                        }
                    }
                } else {
                    if ((nLayer >= beamRebar[0].CornerBar_Bot.Count) ||
                         (nLayer >= beamRebar[2].CornerBar_Bot.Count)) {
                        return false;
                    }
                    string dia1 = beamRebar[0].CornerBar_Bot[nLayer].Dia;
                    string dia2 = beamRebar[2].CornerBar_Bot[nLayer].Dia;
                    int num1 = beamRebar[0].CornerBar_Bot[nLayer].Num + beamRebar[0].MiddleBar_Bot[nLayer].Num;
                    int num2 = beamRebar[2].CornerBar_Bot[nLayer].Num + beamRebar[2].MiddleBar_Bot[nLayer].Num;
                    if (dia1 != dia2 || num1 != num2) {
                        bRes = false;
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Finds the start and end points of the main section for this layer on the top or bottom
        /// edge. For each end, IsNormalConnect chooses between the normal MainSect point and the
        /// OppMainSect point. The result is true when the two x values differ under
        /// Constants.NotEquals, meaning the center section has a horizontal length.
        /// </summary>
        private bool ExistMainCenterSection(
            ContRebarBeamConnectUnit beamConnect, ContRebarBeamUnitOutline drawBeam,
            int nLayer, bool bTop
        ) {
            Point2D pntStart, pntEnd;
            if (bTop) {
                pntStart = (beamConnect.IsNormalConnect(true, 1, true, nLayer))
                    ? drawBeam.MainSect_TL : drawBeam.OppMainSect_TL;
                pntEnd = (beamConnect.IsNormalConnect(true, 1, false, nLayer))
                    ? drawBeam.MainSect_TR : drawBeam.OppMainSect_TR;
            } else {
                pntStart = (beamConnect.IsNormalConnect(false, 1, true, nLayer))
                    ? drawBeam.MainSect_BL : drawBeam.OppMainSect_BL;
                pntEnd = (beamConnect.IsNormalConnect(false, 1, false, nLayer))
                    ? drawBeam.MainSect_BR : drawBeam.OppMainSect_BR;
            }
            return Constants.NotEquals(pntStart.x, pntEnd.x);
        }

        /// <summary>
        /// Returns the section rebar of the beam in the order left, center, right, or null if the
        /// database lookup by beam key fails. Any section that is not a BemSecRebarRec becomes a
        /// null entry because of the as casts.
        /// </summary>
        private BemSecRebarRec[] GetBemSecRebarRecAtEachPos(ContRebarBeamConnectUnit beamConnect) {
            BemSecRebarRec[] secBarAtEachPos = new BemSecRebarRec[3];
            BeamRebar beamRebar = null;
            if (!DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(beamConnect.MyBeamKey), ref beamRebar)) {
                return null;
            }

            secBarAtEachPos[0] = beamRebar.SecBar_Left as BemSecRebarRec;
            secBarAtEachPos[1] = beamRebar.SecBar_Center as BemSecRebarRec;
            secBarAtEachPos[2] = beamRebar.SecBar_Right as BemSecRebarRec;
            return secBarAtEachPos;
        }

        /// <summary>
        /// Produces one unit outline per beam in the group, in index order, each built with a new
        /// ContRebarInfo.
        /// </summary>
        public ContRebarBeamOutline GetContRebarBeamOutline() {
            var drawBeamList = new ContRebarBeamOutline();
            for (int i = 0; i < this.GrpContBeamCount; i++) {
                var drawBeam = GetContRebarBeamUnitOutline(i);
                drawBeamList.Add(drawBeam);
            }
            return drawBeamList;
        }


        /// <summary>
        /// Convenience overload that passes a new ContRebarInfo.
        /// </summary>
        public ContRebarBeamUnitOutline GetContRebarBeamUnitOutline(int index)
        {
            return GetContRebarBeamUnitOutline(index, new ContRebarInfo());
        }

        /// <summary>
        /// Builds a new unit outline for beam index. The outline is assigned before the top and
        /// bottom section setters run, and _bNormalContBeam is set first because those setters
        /// branch on it.
        /// </summary>
        internal ContRebarBeamUnitOutline GetContRebarBeamUnitOutline(int index, ContRebarInfo contRebarInfo)
        {
            // 의도 전달을 위해 다시 처음 부터 생성을 하도록 한다.
            // 개별보와 연속보는 다르게 동작 하여야 하므로..처음부터 생성함.
            var drawBeam = new ContRebarBeamUnitOutline();
            _bNormalContBeam = _contRebarBeam.IsNormalMember(index);
            drawBeam.beamOutline = GetDrawBeamOutline(index);
            SetTopMainRebarSection(index, contRebarInfo, ref drawBeam);
            SetBotMainRebarSection(index, contRebarInfo, ref drawBeam);
            SetStirrupRebarSection(drawBeam, index);

            return drawBeam;
        }

        /// <summary>
        /// Builds the eight-point outline of one beam end to end. The first four points describe
        /// the left end of the group's first member, from bottom to top. The last four describe the
        /// right end of the group's last member, from top to bottom. Every branch adds exactly four
        /// points, so a plain end without a usable column repeats its corners to keep the count
        /// fixed.
        /// </summary>
        private Point2DList GetDrawBeamOutline(int index) {
            var outline = new Point2DList();
            var beamKeys = _contRebarBeam.GrpContBeamList[index];
            double posX = 0.0;
            int memberKey = beamKeys[0];
            AbsDrawSectHorizontalMember beamMember = GetGroupDrawHorizontalMember(index);
            AbsDrawSectHorizontalMember lowerColumn, upperColumn;
            bool bInclined = false;
            Point2D crossPnt, colLeftPnt, colRightPnt;

            lowerColumn = GetDrawVerticalMember(memberKey, true, true);
            upperColumn = GetDrawVerticalMember(memberKey, true, false);
            if (ExistLDColumn(index) && lowerColumn != null) {
                bInclined = Constants.NotEquals(lowerColumn.LU.x, lowerColumn.RU.x);
                outline.Add(beamMember.LD);
                // colLeftPnt takes whichever of the column's LD/LU points lies further left, and
                // colRightPnt does the same for RD/RU. A straight column steps the outline to
                // colLeftPnt.x, while a sloped one uses the line through both points.
                colLeftPnt = (lowerColumn.LD.x < lowerColumn.LU.x) ? lowerColumn.LD : lowerColumn.LU;
                colRightPnt = (lowerColumn.RD.x < lowerColumn.RU.x) ? lowerColumn.RD : lowerColumn.RU;
                if (!bInclined) {
                    posX = colLeftPnt.x;
                    outline.Add(new Point2D(posX, beamMember.LD.y));
                    if (ExistLUColumn(index)) {
                        upperColumn = GetDrawVerticalMember(memberKey, true, false);
                        posX = (upperColumn == null) ? beamMember.LD.x : upperColumn.LU.x;
                        outline.Add(new Point2D(posX, beamMember.LU.y));
                        outline.Add(beamMember.LU);
                    } else {
                        outline.Add(new Point2D(posX, beamMember.LU.y));
                        // A vertical line through LD meets the top edge LU–RU, which gives the top
                        // point directly above the beam's bottom-left corner even when the top
                        // edge slopes.
                        Geo2D.GetLineLineCross(beamMember.LD, beamMember.LD.OffsetY(1), beamMember.LU, beamMember.RU, out crossPnt);
                        outline.Add(crossPnt);
                    }
                } else {
                    // Horizontal lines through the beam's LD and LU corners meet the inclined
                    // column line. These crossings become the outline points on the sloped column
                    // face.
                    Geo2D.GetLineLineCross(colLeftPnt, colRightPnt, beamMember.LD, beamMember.LD.OffsetX(1), out crossPnt);
                    // The "INC" tag marks points taken from an inclined column crossing.
                    crossPnt.Tag = "INC";
                    outline.Add(crossPnt);
                    Geo2D.GetLineLineCross(colLeftPnt, colRightPnt, beamMember.LU, beamMember.LU.OffsetX(1), out crossPnt);
                    crossPnt.Tag = "INC";
                    outline.Add(crossPnt);
                    if (ExistLUColumn(index)) {
                        outline.Add(beamMember.LU);
                    } else {
                        Geo2D.GetLineLineCross(beamMember.LD, beamMember.LD.OffsetY(1), beamMember.LU, beamMember.RU, out crossPnt);
                        outline.Add(crossPnt);
                    }
                }
            } else if (ExistLUColumn(index) && upperColumn != null) {
                posX = upperColumn.LU.x;
                Geo2D.GetLineLineCross(beamMember.LU, beamMember.LU.OffsetY(-1), beamMember.LD, beamMember.RD, out crossPnt);
                outline.Add(crossPnt);
                outline.Add(new Point2D(posX, crossPnt.y));
                outline.Add(new Point2D(posX, beamMember.LU.y));
                outline.Add(beamMember.LU);
            } else {
                outline.Add(beamMember.LD);
                outline.Add(beamMember.LD);
                outline.Add(beamMember.LU);
                outline.Add(beamMember.LU);
            }

            // The right end uses the last member key of the group, and passes false to
            // GetDrawVerticalMember to select the right side.
            memberKey = beamKeys[beamKeys.Count - 1];
            lowerColumn = GetDrawVerticalMember(memberKey, false, true);
            upperColumn = GetDrawVerticalMember(memberKey, false, false);
            if (ExistRDColumn(index) && lowerColumn != null) {
                bInclined = Constants.NotEquals(lowerColumn.LD.x, lowerColumn.RD.x);
                // The mirror of the left end: colLeftPnt and colRightPnt take the larger x of each
                // column edge pair.
                colLeftPnt = (lowerColumn.LD.x > lowerColumn.LU.x) ? lowerColumn.LD : lowerColumn.LU;
                colRightPnt = (lowerColumn.RD.x > lowerColumn.RU.x) ? lowerColumn.RD : lowerColumn.RU;
                if (!bInclined) {
                    if (ExistRUColumn(index)) {
                        outline.Add(beamMember.RU);
                        upperColumn = GetDrawVerticalMember(memberKey, false, false);
                        posX = (upperColumn == null) ? beamMember.RD.x : upperColumn.LD.x;
                        outline.Add(new Point2D(posX, beamMember.RU.y));
                    } else {
                        Geo2D.GetLineLineCross(beamMember.RD, beamMember.RD.OffsetY(1), beamMember.LU, beamMember.RU, out crossPnt);
                        outline.Add(crossPnt);
                    }
                    posX = colLeftPnt.x;
                    // When there is no upper right column, the crossing on the top edge was added
                    // above, so a corner at colLeftPnt.x on the top line is needed before the
                    // outline drops down the column face.
                    if (!ExistRUColumn(index)) {
                        outline.Add(new Point2D(posX, beamMember.RU.y));
                    }
                    outline.Add(new Point2D(posX, beamMember.RD.y));
                    outline.Add(beamMember.RD);
                } else {
                    if (ExistRUColumn(index)) {
                        outline.Add(beamMember.RU);
                    } else {
                        Geo2D.GetLineLineCross(beamMember.RD, beamMember.RD.OffsetY(1), beamMember.LU, beamMember.RU, out crossPnt);
                        outline.Add(crossPnt);
                    }
                    Geo2D.GetLineLineCross(colLeftPnt, colRightPnt, beamMember.RU, beamMember.RU.OffsetX(1), out crossPnt);
                    crossPnt.Tag = "INC";
                    outline.Add(crossPnt);
                    Geo2D.GetLineLineCross(colLeftPnt, colRightPnt, beamMember.RD, beamMember.RD.OffsetX(1), out crossPnt);
                    crossPnt.Tag = "INC";
                    outline.Add(crossPnt);
                    outline.Add(beamMember.RD);
                }
            } else if (ExistRUColumn(index) && upperColumn != null) {
                posX = upperColumn.LD.x;
                // The vertical line down from RU meets the bottom edge LD–RD, giving the last
                // point of a right end that has only an upper column.
                Geo2D.GetLineLineCross(beamMember.RU, beamMember.RU.OffsetY(-1), beamMember.LD, beamMember.RD, out crossPnt);
                outline.Add(beamMember.RU);
                outline.Add(new Point2D(posX, beamMember.RU.y));
                outline.Add(new Point2D(posX, crossPnt.y));
                outline.Add(crossPnt);
            } else {
                outline.Add(beamMember.RU);
                outline.Add(beamMember.RU);
                outline.Add(beamMember.RD);
                outline.Add(beamMember.RD);
            }
            return outline;
        }

        /// <summary>
        /// Overload that passes a new ContRebarInfo, so no center-cut splice is selected through
        /// its start/end indices unless the default instance matches this index.
        /// </summary>
        private void SetTopMainRebarSection(int index, ref ContRebarBeamUnitOutline drawBeam)
        {
            SetTopMainRebarSection(index, new ContRebarInfo(), ref drawBeam);
        }


        /// <summary>
        /// Places the points where main rebar changes along the beam: two on the top edge into
        /// topMainSectPoints and two on the bottom edge into oppBotMainSectPoints. Each point lies
        /// at a left or right length measured in from the end of that edge. The ratio at index 0 of
        /// the length table applies at the outer ends of the first and last beam, and the ratio at
        /// index 1 applies at interior ends.
        /// </summary>
        private void SetTopMainRebarSection(int index, ContRebarInfo contRebarInfo, ref ContRebarBeamUnitOutline drawBeam) {
            double[] lengths = ContRebarBeamConnectUnit.GetSectionLengthRatio(_bGirderContBeam, _bNormalContBeam, 0);
            double[] spliceLengths = ContRebarBeamConnectUnit.GetSectionLengthRatio(_bGirderContBeam, _bNormalContBeam, 1);

            bool bFirst = (index == 0);
            bool bLast = (index == GrpContBeamCount - 1);

            double[] spliceType = null;
            bool bSpliceCenter = false;


            // Center-cut splice mode applies when this beam is the start beam of contRebarInfo
            // with a CutttingCenter start, or the end beam with a CutttingCenter end. In that mode
            // the splice ratio table (mode 1) is used instead of the ordinary one.
            if (index == contRebarInfo.IndexStart && contRebarInfo.ConnectTypeStart == RebarConnectType.CutttingCenter) {
                bSpliceCenter = true;
            } else if (index == contRebarInfo.IndexEnd && contRebarInfo.ConnectTypeEnd == RebarConnectType.CutttingCenter) {
                bSpliceCenter = true;
            }


            if (bSpliceCenter) {
                spliceType = spliceLengths;
            } else {
                spliceType = lengths;
            }

            double totalLength = drawBeam.BeamLength_U;
            // For example, with BeamLength_U of 6000 and hypothetical ratios 0.25 and 0.3, the
            // first beam gets leftLength 1500 and, if it is not last, rightLength 1800.
            double leftLength = (bFirst) ? totalLength * spliceType[0] : (totalLength * spliceType[1]);
            double rightLength = (bLast) ? totalLength * spliceType[0] : (totalLength * spliceType[1]);
            double offsetLength = totalLength;

            totalLength = drawBeam.BeamLength_D;
            double leftLength_B = (bFirst) ? totalLength * spliceType[0] : (totalLength * spliceType[1]);
            double rightLength_B = (bLast) ? totalLength * spliceType[0] : (totalLength * spliceType[1]);
            double offsetLength_B = totalLength;

            double anch = 0.0;
            // Only normal members are adjusted further. Each end length is raised to at least the
            // neighbouring beam's inner net length times the interior ratio, and then to at least
            // the anchorage length from GetAnchorLength. That call's second argument is 0 for the
            // left end and 2 for the right end. Its third argument is 0 for the top-edge length
            // and 1 for the bottom-edge length.
            if (_bNormalContBeam) {
                anch = GetAnchorLength(index, 0, 0);
                if (ExistLeftBeam(index)) {
                    // GetInnerNetLength gets true for the top-edge length and false for the
                    // bottom-edge length, matching the flag used at the right end.
                    totalLength = GetInnerNetLength(index - 1, true);
                    leftLength = Math.Max(leftLength, totalLength * spliceType[1]);
                }
                leftLength = Math.Max(leftLength, anch);

                anch = GetAnchorLength(index, 0, 1);
                if (ExistLeftBeam(index)) {
                    totalLength = GetInnerNetLength(index - 1, false);
                    leftLength_B = Math.Max(leftLength_B, totalLength * spliceType[1]);
                }
                leftLength_B = Math.Max(leftLength_B, anch);
            }

            if (_bNormalContBeam) {
                anch = GetAnchorLength(index, 2, 0);
                if (ExistRightBeam(index)) {
                    totalLength = GetInnerNetLength(index + 1, true);
                    rightLength = Math.Max(rightLength, totalLength * spliceType[1]);
                }
                rightLength = Math.Max(rightLength, anch);

                anch = GetAnchorLength(index, 2, 1);
                if (ExistRightBeam(index)) {
                    totalLength = GetInnerNetLength(index + 1, false);
                    rightLength_B = Math.Max(rightLength_B, totalLength * spliceType[1]);
                }
                rightLength_B = Math.Max(rightLength_B, anch);
            }
            // All four lengths are rounded. In center-cut mode, each is then reduced by the
            // drawing preference RoundOff value.
            leftLength_B = ContRebarBeamConnectUnit.GetRoundOffLength(leftLength_B);
            rightLength_B = ContRebarBeamConnectUnit.GetRoundOffLength(rightLength_B);
            leftLength = ContRebarBeamConnectUnit.GetRoundOffLength(leftLength);
            rightLength = ContRebarBeamConnectUnit.GetRoundOffLength(rightLength);
            if (bSpliceCenter) {
                double spliceOffset = ParaManager.Instance.PreferenceDrawing.RoundOff;
                leftLength_B -= spliceOffset;
                rightLength_B -= spliceOffset;
                leftLength -= spliceOffset;
                rightLength -= spliceOffset;
            }

            // If the two lengths plus 500 exceed the edge length, both are set to half of it, so
            // the two points meet at mid-span. For example, a 4000 edge with 1800 and 1800 gives
            // 4100, which is more than 4000, so both lengths become 2000. The top edge is checked
            // against BeamLength_U and the bottom edge against BeamLength_D.
            if (Constants.Greaterthan(leftLength + rightLength + 500, offsetLength)) {
                leftLength = offsetLength / 2;
                rightLength = offsetLength / 2;
            }
            if (Constants.Greaterthan(leftLength_B + rightLength_B + 500, offsetLength_B)) {
                leftLength_B = offsetLength_B / 2;
                rightLength_B = offsetLength_B / 2;
            }

            // The offset is measured horizontally from the corner and then projected vertically
            // onto the LU–RU edge, so the point stays on a sloped top edge.
            Point2D pnt = drawBeam.Beam_LU.OffsetX(leftLength);
            Point2D p2D;
            Geo2D.GetLineLineCross(pnt, pnt.OffsetY(1), drawBeam.Beam_LU, drawBeam.Beam_RU, out p2D);
            drawBeam.topMainSectPoints[0] = p2D;
            pnt = drawBeam.Beam_RU.OffsetX(-rightLength);
            Geo2D.GetLineLineCross(pnt, pnt.OffsetY(1), drawBeam.Beam_LU, drawBeam.Beam_RU, out p2D);
            drawBeam.topMainSectPoints[1] = p2D;

            // The bottom-edge lengths use Beam_LD and Beam_RD in the same way, and the results go
            // into oppBotMainSectPoints.
            pnt = drawBeam.Beam_LD.OffsetX(leftLength_B);
            Geo2D.GetLineLineCross(pnt, pnt.OffsetY(1), drawBeam.Beam_LD, drawBeam.Beam_RD, out p2D);
            drawBeam.oppBotMainSectPoints[0] = p2D;
            pnt = drawBeam.Beam_RD.OffsetX(-rightLength_B);
            Geo2D.GetLineLineCross(pnt, pnt.OffsetY(1), drawBeam.Beam_LD, drawBeam.Beam_RD, out p2D);
            drawBeam.oppBotMainSectPoints[1] = p2D;
        }

        /// <summary>
        /// Overload that passes a new ContRebarInfo to the bottom-section setter.
        /// </summary>
        private void SetBotMainRebarSection(int index, ref ContRebarBeamUnitOutline drawBeam)
        {
            SetBotMainRebarSection(index, new ContRebarInfo(), ref drawBeam);
        }
    }
}
