/*
 * Finds where continuous beam rebars must be spliced because their accumulated length exceeds the
 * stock product length for their diameter. SetContBeamConnectData builds one connection unit per
 * beam group and totals its rebar lengths. It then runs three passes in order: top main bars,
 * bottom main bars, then side bars. Each pass walks the groups in list order and carries a running
 * length per layer and bar, both across groups and across each group's three rebar sets. When that
 * length passes the product length, a joint length is added to ContRebarQuantManager for the
 * group's floor and diameter, a bar is flagged ExistJoint, and the running length restarts from
 * the splice point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// Ordered list of connection units, one per beam group. Index order is the order the splice
    /// passes walk, and index - 1 is treated as the preceding group when a splice is moved back
    /// across a support.
    /// </summary>
    public class ContRebarBeamConnect : List<ContRebarBeamConnectUnit>
    {
        /// <summary>
        /// Units are appended to whatever the list already holds, and the splice passes then walk
        /// the whole list.
        /// </summary>
        public void SetContBeamConnectData(ContRebarBeam contBeamData, ContRebarBeamOutline contBeamOutline)
        {
            for (int nGRPContBeam = 0; nGRPContBeam < contBeamData.GrpContBeamCount; nGRPContBeam++)
            {
                ContRebarBeamConnectUnit ContBeamConnectUnit = new ContRebarBeamConnectUnit();

                // The unit is filled from the group index plus the shared beam data and outline
                // before its rebar lengths are summed, so the summation works on filled data.
                ContBeamConnectUnit.SetData(nGRPContBeam, contBeamData, contBeamOutline);
                ContBeamConnectUnit.SummationRebarLength();

                Add(ContBeamConnectUnit);
            }

            // Splices are worked out only after every unit exists, because a group may look back
            // at the previous group's unit.
            SetContBeamRebarJointLength();
        }

        private void SetContBeamRebarJointLength()
        {
            // Top and bottom each get their own pass with a fresh running-length table, so top and
            // bottom bars never share accumulated length.
            SetMainRebarJointLength(true);
            SetMainRebarJointLength(false);
            SetSideBarJointLength();
        }

        /// <summary>
        /// Walks every group and its three rebar sets in order, accumulating each bar's length per
        /// layer and bar position. Where a position passes the product length, it records one
        /// joint, flags a bar as spliced and restarts the running length. The reset depends on beam
        /// type, girder or not, and which set triggered it.
        /// </summary>
        private void SetMainRebarJointLength(bool bTopRebar)
        {
            ContRebarBeamConnectUnit DrawUnit = null;
            // Declared outside the loops, so these keep the value from an earlier bar or group
            // until they are reassigned.
            ContRebarBeamConnectUnit PrevDrawUnit = null;
            ContRebarBeamUnitLayerList RebarUnitLayerList = null;
            ContRebarBeamUnitLayer RebarUnitLayer = null;
            ContRebarBeamUnit RebarUnit = null;
            ContRebarBeamUnit PrevRebarUnit = null;
            double dJointLength = 0.0d;
            double dProductLength = 0.0d;
            int nDia = 0;
            // Running length since the last splice, indexed [layer][bar position]. It persists
            // across sets and groups so that a continuous bar keeps accumulating.
            List<List<double>> vtJointCount = new List<List<double>>();

            for (int nGRPContBeam = 0; nGRPContBeam < Count; nGRPContBeam++)
            {
                DrawUnit = this[nGRPContBeam];

                // Each group is visited as three rebar sets, i = 0, 1, 2. The branches below use i
                // to choose the splice rule.
                for (int i = 0; i < 3; i++)
                {
                    ContRebarBeamUnitSet RebarUnitSet = DrawUnit.GetContRebarUnitSet(i);

                    RebarUnitLayerList = bTopRebar ? RebarUnitSet.TopRebarUnitLayerList : RebarUnitSet.BotRebarUnitLayerList;

                    // A set with no layers, or with an empty first layer, breaks continuity. The
                    // table is cleared, so the next set starts again from zero.
                    if (RebarUnitLayerList.Count == 0 ||RebarUnitLayerList[0].Count == 0)
                    {
                        vtJointCount.Clear();
                        continue;
                    }
                    // The table is resized to this set's layer count. New layers start with no
                    // bars, and surplus layers are removed from the end, which discards their
                    // running lengths.
                    if (vtJointCount.Count < RebarUnitLayerList.Count)
                    {
                        int nAddSize = RebarUnitLayerList.Count - vtJointCount.Count;

                        for (int j = 0; j < nAddSize; j++)
                        {
                            vtJointCount.Add(new List<double>());
                        }
                    }
                    else if (vtJointCount.Count > RebarUnitLayerList.Count)
                    {
                        int nAddSize = vtJointCount.Count - RebarUnitLayerList.Count;

                        for (int j = 0; j < nAddSize; j++)
                        {
                            vtJointCount.RemoveAt(vtJointCount.Count - 1);
                        }
                    }


                    // The diameter of the first bar in the first layer is used for every layer and
                    // bar of this set.
                    nDia = RebarUnitLayerList[0][0].Dia;
                    // Stock length for this diameter comes from the beam preferences, scaled by
                    // 1000.
                    dProductLength = ParaManager.Instance.PreferenceDevelopSplice.RebarProductLength.Beam[(uint)nDia] * 1000.0d;

                    for (int j = 0; j < RebarUnitLayerList.Count; j++)
                    {
                        RebarUnitLayer = RebarUnitLayerList[j];
                        // Only the last set (i == 2) of the last group passes true to
                        // CountContinueConnect.
                        int nNum = RebarUnitLayer.CountContinueConnect((nGRPContBeam == Count - 1 && i == 2));

                        // Each layer's bar list is resized to nNum. Added positions start at 0,
                        // and positions past nNum are dropped.
                        if (vtJointCount[j].Count < nNum)
                        {
                            int nAddSize = nNum - vtJointCount[j].Count;

                            for (int k = 0; k < nAddSize; k++)
                            {
                                vtJointCount[j].Add(0);
                            }
                        }
                        else if (vtJointCount[j].Count > nNum)
                        {
                            int nAddSize = vtJointCount[j].Count - nNum;

                            for (int k = 0; k < nAddSize; k++)
                            {
                                vtJointCount[j].RemoveAt(vtJointCount[j].Count - 1);
                            }
                        }

                        for (int k = 0; k < nNum; k++)
                        {
                            RebarUnit = RebarUnitLayer[k];
                            // For example, a running length of 11000 plus a 2000 bar gives 13000.
                            // With a product length of 12000, that is over the limit and triggers
                            // a splice.
                            vtJointCount[j][k] += RebarUnit.RebarLength;

                            //이음을 해야 하는 경우.

                            if (Constants.Greaterthan(vtJointCount[j][k], dProductLength))
                            {
                                // The joint length comes from set i and index 0 for top or 1 for
                                // bottom. It is recorded once for each time the limit is crossed.
                                dJointLength = DrawUnit.GetJointLength(i, bTopRebar ? 0 : 1);
                                ContRebarQuantManager.Instance.SummationRebarJointLength(DrawUnit.MyFloorID, nDia, dJointLength);

                                // Top bars of a normal beam and bottom bars of a non-normal beam
                                // take this branch. All other combinations fall to the girder or
                                // plain-beam rules below.
                                if (true == DrawUnit.IsNormalBeam && true == bTopRebar ||
                                    false == DrawUnit.IsNormalBeam && false == bTopRebar)
                                {
                                    //주근의 경우
                                    if (0 == i)
                                    {
                                        // The first group has no predecessor, so PrevRebarUnit is
                                        // not assigned here.
                                        if (nGRPContBeam - 1 >= 0)
                                        {
                                            PrevDrawUnit = this[nGRPContBeam - 1];
                                            PrevRebarUnit = GetContRebarBeamUnit(PrevDrawUnit, j, k, bTopRebar, 1);
                                        }

                                        if (null != PrevRebarUnit)
                                        {
                                            PrevRebarUnit.ExistJoint = true;
                                            // The splice goes on the previous group's centre-set
                                            // bar. The count restarts with this bar's length, plus
                                            // half the previous right column width, half the
                                            // previous section 1, the whole previous section 2 and
                                            // half the joint length.
                                            vtJointCount[j][k] = RebarUnit.RebarLength + GetColumnWidth(PrevDrawUnit, bTopRebar, false) / 2 +
                                                                 GetMainSectionLength(PrevDrawUnit, bTopRebar, 1) / 2 +
                                                                 GetMainSectionLength(PrevDrawUnit, bTopRebar, 2) + dJointLength / 2;
                                        }
                                        else
                                        {
                                            RebarUnit.ExistJoint = true;
                                            // With no earlier bar to carry the splice, this bar is
                                            // flagged and only the excess is carried. In the
                                            // example, 13000 - 12000 leaves 1000.
                                            vtJointCount[j][k] -= dProductLength;
                                        }
                                    }
                                    else if (1 == i)
                                    {
                                        // In the centre set, the splice goes on this group's own
                                        // centre bar at the same layer and position.
                                        PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 1);

                                        if (null != PrevRebarUnit)
                                        {
                                            PrevRebarUnit.ExistJoint = true;
                                        }

                                        // The count restarts at half of section 1 plus half the
                                        // joint length, without adding this bar's length.
                                        vtJointCount[j][k] = GetMainSectionLength(DrawUnit, bTopRebar, 1) / 2 + dJointLength / 2;
                                    }
                                    else if (2 == i)
                                    {
                                        PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 1);

                                        if (null != PrevRebarUnit)
                                        {
                                            PrevRebarUnit.ExistJoint = true;
                                        }

                                        // Same splice bar as set 1, but this bar's length is added
                                        // on top of half of section 1 and half the joint.
                                        vtJointCount[j][k] = RebarUnit.RebarLength + GetMainSectionLength(DrawUnit, bTopRebar, 1) / 2 + dJointLength / 2;
                                    }
                                }
                                else
                                {
                                    //그외 이음 (보의 경우)
                                    if (DrawUnit.IsGirder)
                                    {
                                        if (0 == i)
                                        {
                                            // Uses a zone of four beam heights plus the joint
                                            // length. If section 0 is shorter than that zone, the
                                            // splice is pushed back to the previous group's
                                            // right-set bar.
                                            if (Constants.Greaterthan(DrawUnit.BeamHeight * 4 + dJointLength, GetMainSectionLength(DrawUnit, bTopRebar, 0)))
                                            {
                                                if (nGRPContBeam - 1 >= 0)
                                                {
                                                    PrevDrawUnit = this[nGRPContBeam - 1];
                                                    PrevRebarUnit = GetContRebarBeamUnit(PrevDrawUnit, j, k, bTopRebar, 2);
                                                }
                                                
                                                if (null != PrevRebarUnit)
                                                {
                                                    PrevRebarUnit.ExistJoint = true;
                                                    // If the previous group's total section length can
                                                    // hold four heights plus the joint, the count
                                                    // restarts at a fixed offset. Otherwise it restarts
                                                    // at the midpoint of the previous span.
                                                    if (Constants.EqualLessthan(PrevDrawUnit.BeamHeight * 4 + dJointLength, GetMainSectionTotalLength(PrevDrawUnit, bTopRebar)))
                                                    {
                                                        // The count restarts with this bar's length, plus
                                                        // half the previous right column, two previous beam
                                                        // heights and the whole joint length.
                                                        vtJointCount[j][k] = RebarUnit.RebarLength + GetColumnWidth(PrevDrawUnit, bTopRebar, false) / 2 +
                                                            PrevDrawUnit.BeamHeight * 2 + dJointLength;
                                                    }
                                                    else
                                                    {
                                                        // When the previous span is too short for the zone,
                                                        // half its total length and half the joint length
                                                        // are used instead.
                                                        vtJointCount[j][k] = RebarUnit.RebarLength + GetColumnWidth(PrevDrawUnit, bTopRebar, false) / 2 +
                                                            GetMainSectionTotalLength(PrevDrawUnit, bTopRebar) / 2 + dJointLength / 2;
                                                    }
                                                }
                                                else
                                                {
                                                    RebarUnit.ExistJoint = true;
                                                    vtJointCount[j][k] -= dProductLength;
                                                }
                                            }
                                            else
                                            {
                                                RebarUnit.ExistJoint = true;
                                                // Section 0 is long enough, so this bar takes the
                                                // splice. The count restarts at section 0 minus two
                                                // beam heights.
                                                vtJointCount[j][k] = GetMainSectionLength(DrawUnit, bTopRebar, 0) - DrawUnit.BeamHeight * 2;
                                            }
                                        }
                                        else if (1 == i)
                                        {
                                            // Same rule as set 0, but the zone is compared with
                                            // sections 0 and 1 together.
                                            if (Constants.Greaterthan(DrawUnit.BeamHeight * 4 + dJointLength, GetMainSectionLength(DrawUnit, bTopRebar, 0, 1)))
                                            {
                                                if (nGRPContBeam - 1 >= 0)
                                                {
                                                    PrevDrawUnit = this[nGRPContBeam - 1];
                                                    PrevRebarUnit = GetContRebarBeamUnit(PrevDrawUnit, j, k, bTopRebar, 2);
                                                }

                                                if (null != PrevRebarUnit)
                                                {
                                                    PrevRebarUnit.ExistJoint = true;
                                                    if (Constants.EqualLessthan(PrevDrawUnit.BeamHeight * 4 + dJointLength, GetMainSectionTotalLength(PrevDrawUnit, bTopRebar)))
                                                    {
                                                        // Like the set 0 reset, with section 0 added because
                                                        // the bar already runs past it.
                                                        vtJointCount[j][k] = RebarUnit.RebarLength + GetMainSectionLength(DrawUnit, bTopRebar, 0) +
                                                            GetColumnWidth(PrevDrawUnit, bTopRebar, false) / 2 +
                                                            PrevDrawUnit.BeamHeight * 2 + dJointLength;
                                                    }
                                                    else
                                                    {
                                                        vtJointCount[j][k] = RebarUnit.RebarLength + GetMainSectionLength(DrawUnit, bTopRebar, 0) +
                                                            GetColumnWidth(PrevDrawUnit, bTopRebar, false) / 2 +
                                                            GetMainSectionTotalLength(PrevDrawUnit, bTopRebar) / 2 + dJointLength / 2;
                                                    }
                                                }
                                                else
                                                {
                                                    RebarUnit.ExistJoint = true;
                                                    vtJointCount[j][k] -= dProductLength;
                                                }
                                            }
                                            else
                                            {
                                                // The sections are long enough, so the splice goes
                                                // on this group's left-set bar.
                                                PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 0);

                                                if (null != PrevRebarUnit)
                                                {
                                                    PrevRebarUnit.ExistJoint = true;
                                                }

                                                // The count restarts at sections 0 and 1 minus two
                                                // beam heights.
                                                vtJointCount[j][k] = GetMainSectionLength(DrawUnit, bTopRebar, 0, 1) - DrawUnit.BeamHeight * 2;
                                            }
                                        }
                                        else if (2 == i)
                                        {

                                            // In the right set the zone is compared with the whole
                                            // section length of this group.
                                            if (Constants.Greaterthan(DrawUnit.BeamHeight * 4 + dJointLength, GetMainSectionTotalLength(DrawUnit, bTopRebar)))
                                            {
                                                if (nGRPContBeam - 1 >= 0)
                                                {
                                                    PrevDrawUnit = this[nGRPContBeam - 1];
                                                    PrevRebarUnit = GetContRebarBeamUnit(PrevDrawUnit, j, k, bTopRebar, 2);
                                                }

                                                if (null != PrevRebarUnit)
                                                {
                                                    PrevRebarUnit.ExistJoint = true;
                                                    if (Constants.EqualLessthan(PrevDrawUnit.BeamHeight * 4 + dJointLength, GetMainSectionTotalLength(PrevDrawUnit, bTopRebar)))
                                                    {
                                                        // Like the earlier resets, with sections 0 and 1
                                                        // added for the part of this group already covered.
                                                        vtJointCount[j][k] = RebarUnit.RebarLength + GetMainSectionLength(DrawUnit, bTopRebar, 0, 1) +
                                                            GetColumnWidth(PrevDrawUnit, bTopRebar, false) / 2 +
                                                            PrevDrawUnit.BeamHeight * 2 + dJointLength;
                                                    }
                                                    else
                                                    {
                                                        vtJointCount[j][k] = RebarUnit.RebarLength + GetMainSectionLength(DrawUnit, bTopRebar, 0, 1) +
                                                            GetColumnWidth(PrevDrawUnit, bTopRebar, false) / 2 +
                                                            GetMainSectionTotalLength(PrevDrawUnit, bTopRebar) / 2 + dJointLength / 2;
                                                    }
                                                }
                                                else
                                                {
                                                    RebarUnit.ExistJoint = true;
                                                    vtJointCount[j][k] -= dProductLength;
                                                }
                                            }
                                            else
                                            {
                                                // The span is long enough, so the splice goes on
                                                // this group's own right-set bar.
                                                PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 2);

                                                if (null != PrevRebarUnit)
                                                {
                                                    PrevRebarUnit.ExistJoint = true;
                                                }

                                                // The count restarts at two beam heights, the whole
                                                // joint length and half the right column width.
                                                vtJointCount[j][k] = DrawUnit.BeamHeight * 2 + dJointLength + GetColumnWidth(DrawUnit, bTopRebar, false) / 2;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Plain beams that are not girders always splice on the
                                        // left-set bar or the right-set bar of the current group.
                                        if (0 == i)
                                        {
                                            PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 0);
                                            PrevRebarUnit.ExistJoint = true;
                                            // The count restarts at this bar's length plus half
                                            // the joint length.
                                            vtJointCount[j][k] = RebarUnit.RebarLength + dJointLength / 2;
                                        }
                                        else if (1 == i)
                                        {
                                            PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 0);
                                            if (null != PrevRebarUnit)
                                            {
                                                PrevRebarUnit.ExistJoint = true;
                                            }
                                            // The count restarts with this bar's length, section
                                            // 0, half the left column and half the joint length.
                                            vtJointCount[j][k] = RebarUnit.RebarLength + GetMainSectionLength(DrawUnit, bTopRebar, 0) + GetColumnWidth(DrawUnit, bTopRebar, true) / 2 + dJointLength / 2;
                                        }
                                        else if (2 == i)
                                        {
                                            // If the right column is narrower than the joint
                                            // length, the splice goes on the left-set bar. When
                                            // that bar is missing, the running length is left as
                                            // it is.
                                            if (Constants.Lessthan(GetColumnWidth(DrawUnit, bTopRebar, false), dJointLength))
                                            {
                                                PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 0);
                                                
                                                if (null != PrevRebarUnit)
                                                {
                                                    PrevRebarUnit.ExistJoint = true;
                                                    // The count restarts with this bar's length,
                                                    // sections 0 and 1, half the left column and half
                                                    // the joint length.
                                                    vtJointCount[j][k] = RebarUnit.RebarLength + GetMainSectionLength(DrawUnit, bTopRebar, 0, 1) + GetColumnWidth(DrawUnit, bTopRebar, true) / 2 + dJointLength / 2;
                                                }
                                            }
                                            else
                                            {
                                                PrevRebarUnit = GetContRebarBeamUnit(DrawUnit, j, k, bTopRebar, 2);
                                                PrevRebarUnit.ExistJoint = true;
                                                // A column at least as wide as the joint takes the
                                                // splice on the right-set bar. The count restarts at
                                                // half the column width plus half the joint length.
                                                vtJointCount[j][k] = GetColumnWidth(DrawUnit, bTopRebar, false) / 2 + dJointLength / 2;
                                            }
                                        }
                                    }



                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks one of four column widths: top or bottom by bTopRebar, left or right by bLeft.
        /// </summary>
        private double GetColumnWidth(ContRebarBeamConnectUnit drawUnit, bool bTopRebar, bool bLeft)
        {
            return bTopRebar ? (bLeft ? drawUnit.LUColumnWidth : drawUnit.RUColumnWidth) : (bLeft ? drawUnit.LDColumnWidth : drawUnit.RDColumnWidth);
        }

        /// <summary>
        /// Sums the top or bottom main section lengths at the given indices. For example, pos (0,
        /// 1) returns section[0] + section[1]; no indices returns 0.
        /// </summary>
        private double GetMainSectionLength(ContRebarBeamConnectUnit drawUnit, bool bTopRebar, params int[] pos)
        {
            double dLength = 0.0d;

            foreach (int i in pos)
            {
                if (bTopRebar)
                {
                    dLength += drawUnit.TopMainSectionLength[i];
                }
                else
                {
                    dLength += drawUnit.BotMainSectionLength[i];
                }
            }

            return dLength;
        }

        /// <summary>
        /// Returns the top or bottom total main section length of the unit.
        /// </summary>
        private double GetMainSectionTotalLength(ContRebarBeamConnectUnit drawUnit, bool bTopRebar)
        {
            return bTopRebar ? drawUnit.TopMainSectionTotalLength : drawUnit.BotMainSectionTotalLength;
        }

        /// <summary>
        /// Accumulates side bar length across consecutive groups that have side bars. A group
        /// without side bars resets the total, and so does a right end that is not Continue. Joints
        /// are counted for each product length the total exceeds.
        /// </summary>
        private void SetSideBarJointLength()
        {
            ContRebarBeamConnectUnit DrawUnit = null;
            double dJointLength = 0.0d;
            double dProductLength = 0.0d;
            int nDia = 0;
            double dLength = 0.0d;

            for (int nGRPContBeam = 0; nGRPContBeam < Count; nGRPContBeam++)
            {
                DrawUnit = this[nGRPContBeam];

                // A group without side bars breaks the run, so the accumulated length restarts at
                // zero.
                if (! DrawUnit.ExistSideBar())
                {
                    dLength = 0.0d;
                    continue;
                }

                //전체 측근 길이 구하기
                dLength += DrawUnit.GetSideBarLength();

                // The diameter is taken from the first side bar of the right set, and the product
                // length is looked up by that diameter.
                nDia = DrawUnit.RightBarEndConnect.SideRebarUnitLayerList[0][0].Dia;
                dProductLength = ParaManager.Instance.PreferenceDevelopSplice.RebarProductLength.Beam[(uint)nDia] * 1000.0d;

                if (Constants.Greaterthan(dLength, dProductLength))
                {
                    // The joint length for side bars comes from set 0 with index 2.
                    dJointLength = DrawUnit.GetJointLength(0, 2); // 양단 연결 피복.
                    //철근 수 만큼 추가.
                    for (int j = 0; j < DrawUnit.CenterBarEndConnect.SideRebarUnitLayerList[0].Count; j++)
                    {
                        // Every bar in the centre set's first side layer is flagged as spliced.
                        DrawUnit.CenterBarEndConnect.SideRebarUnitLayerList[0][j].ExistJoint = true;

                        // One joint is recorded per bar for each product length the total still
                        // exceeds. For example, 30000 against 12000 records at 30000 and at 18000,
                        // giving 2 joints per bar; an exact 24000 records only 1.
                        for (double dProductLengthTemp = dLength; Constants.Greaterthan(dProductLengthTemp, dProductLength); dProductLengthTemp -= dProductLength)
                        {
                            ContRebarQuantManager.Instance.SummationRebarJointLength(DrawUnit.MyFloorID, nDia, dJointLength);
                        }
                    }

                    // Only the remainder is carried to the next group. In the example, 30000
                    // reduces to 6000.
                    while (Constants.Greaterthan(dLength, dProductLength))
                    {
                        dLength -= dProductLength;
                    }
                }

                // The right end type of the first right-set side bar decides whether the running
                // length continues into the next group.
                EndConnectType RightType = DrawUnit.RightBarEndConnect.SideRebarUnitLayerList[0][0].RightEndConnect;

                //오른쪽 요소가 연결 요인이 아니라면 계산된 길이를 초기화
                if (RightType != EndConnectType.Continue)
                {
                    // Continuity ends here, so the next group with side bars starts from zero.
                    dLength = 0.0d;
                }
            }
        }

        /// <summary>
        /// True when the four-argument lookup finds a bar at that layer and position.
        /// </summary>
        private bool ExistContRebarBeamUnit(ContRebarBeamConnectUnit drawUnit, int iLayer, int iBar, bool bTopRebar)
        {
            return null != GetContRebarBeamUnit(drawUnit, iLayer, iBar, bTopRebar);
        }

        /// <summary>
        /// Top bars come from the centre set. Bottom bars come from the left set for girders and
        /// from the right set otherwise. Returns null when the layer or bar index is out of range.
        /// </summary>
        private ContRebarBeamUnit GetContRebarBeamUnit(ContRebarBeamConnectUnit drawUnit, int iLayer, int iBar, bool bTopRebar)
        {
            ContRebarBeamUnit ContRebarBeamUnit = null;
            ContRebarBeamUnitLayerList ContRebarBeamUnitLayerList = null;

            if (bTopRebar)
            {
                ContRebarBeamUnitLayerList = drawUnit.CenterBarEndConnect.TopRebarUnitLayerList;
            }
            else if (drawUnit.IsGirder)
            {
                ContRebarBeamUnitLayerList = drawUnit.LeftBarEndConnect.BotRebarUnitLayerList;
            }
            else
            {
                ContRebarBeamUnitLayerList = drawUnit.RightBarEndConnect.BotRebarUnitLayerList;
            }

            if (iLayer < ContRebarBeamUnitLayerList.Count && iBar < ContRebarBeamUnitLayerList[iLayer].Count)
            {
                ContRebarBeamUnit = ContRebarBeamUnitLayerList[iLayer][iBar];
            }

            return ContRebarBeamUnit;
        }

        /// <summary>
        /// Looks up a bar by set position: 0 is the left set, 1 the centre and 2 the right. nPos
        /// must be one of these three values, because the chosen set is read directly afterwards.
        /// </summary>
        private ContRebarBeamUnit GetContRebarBeamUnit(ContRebarBeamConnectUnit drawUnit, int iLayer, int iBar, bool bTopRebar, int nPos)
        {
            ContRebarBeamUnit ContRebarBeamUnit = null;
            ContRebarBeamUnitSet ContRebarBeamUnitSet = null;
            ContRebarBeamUnitLayerList ContRebarBeamUnitLayerList = null;

            if (nPos == 0)
            {
                ContRebarBeamUnitSet = drawUnit.LeftBarEndConnect;
            }
            else if (nPos == 1)
            {
                ContRebarBeamUnitSet = drawUnit.CenterBarEndConnect;
            }
            else if (nPos == 2)
            {
                ContRebarBeamUnitSet = drawUnit.RightBarEndConnect;
            }

            if (bTopRebar)
            {
                ContRebarBeamUnitLayerList = ContRebarBeamUnitSet.TopRebarUnitLayerList;
            }
            else
            {
                ContRebarBeamUnitLayerList = ContRebarBeamUnitSet.BotRebarUnitLayerList;
            }

            // Returns null rather than throwing when the layer or bar index is out of range.
            // Callers check for null before flagging a joint.
            if (iLayer < ContRebarBeamUnitLayerList.Count && iBar < ContRebarBeamUnitLayerList[iLayer].Count)
            {
                ContRebarBeamUnit = ContRebarBeamUnitLayerList[iLayer][iBar];
            }

            return ContRebarBeamUnit;
        }
    }
}
