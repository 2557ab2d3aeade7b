/*
 * Holds NeutralData helpers for writing grouping results and setting stirrup legs, plus small
 * private types for braces and node search. SetGroupingInfo stores one group, made of a delegate
 * ID and its delegated IDs, in the database store that matches the member's kind. GetSectionData
 * copies every section record into a caller's list. CalcStirrupMinLegs_Col computes minimum
 * stirrup legs for reinforced-concrete columns and braces in both section directions, using
 * RebarCode_In. It then either overwrites the stored leg counts or raises them to that minimum.
 * MinNodeData and MaxNodeData pick the lowest and highest node by Y with an X tie-break, and
 * BraceData carries a brace's properties.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using DBManager = DBMS.AppDB.DataClass.DBManager;
using DBPool = DataConverter.DBPool;

using NORBEVIA.DB.Core.Base;

using DataConverter.Struct;
using DataConverter.Record;
using DataConverter.Class;


using UnifiedMemberKey = System.Int32;


namespace DataConverter
{
    public partial class NeutralData
    {
        /// <summary>
        /// The member kind comes from the unique ID in memberKey, not from kind. kind only decides
        /// which store a spanning beam goes to, and floorKey is used only for spanning beams.
        /// Columns are keyed by their node, braces and isolated footings by the group's DelegateID,
        /// and spanning beams by floor. Member kinds not listed here are ignored.
        /// </summary>
        void SetGroupingInfo(DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum kind, int floorKey, UnifiedMemberKey memberKey, NORBEVIA.Grouping.GroupingInfo groupInfo)
        {
            switch (DBMS.AppDB.DataClass.Const.GetMemberKindFromUniqueID(memberKey))
            {
                case DBMS.AppDB.DataClass.Const.K_COLN:
                    DBMS.AppDB.DataClass.Model.Column column = null;
                    if (DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(memberKey, ref column))
                    {
                        // Nothing is stored if the column cannot be read. The delegated IDs are
                        // filed under the column's node ID.
                        DBMS.AppDB.DataClass.Model.ColumnGroupingInfo columnGroupInfo = new DBMS.AppDB.DataClass.Model.ColumnGroupingInfo(groupInfo.DelegatedIDs);
                        DBMS.AppDB.DataClass.DBManager.Instance.AddColumnGroupingInfo(column.NodeID, columnGroupInfo);
                    }
                    break;
                case DBMS.AppDB.DataClass.Const.K_SPABEM:
                    // Girders are tested first, and footing girder is a subcase of girder. A
                    // footing beam is only tested for when the member is not a girder, and
                    // anything else falls through to the plain beam store.
                    if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsGirder(kind))
                    {
                        if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingGirder(kind))
                        {
                            DBMS.AppDB.DataClass.Model.FootingGirderGroupingInfo footingGirderGroupInfo = null;

                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingGirderGroupingInfo(floorKey, ref footingGirderGroupInfo))
                            {
                                // Each floor holds one Groups map from delegate ID to delegated
                                // IDs. A repeated delegate ID replaces its earlier list instead of
                                // adding a second entry.
                                if (footingGirderGroupInfo.Groups.Contains(groupInfo.DelegateID))
                                    footingGirderGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                                else
                                    footingGirderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                            }
                            else
                            {
                                // This is the first group for this floor, so a new grouping object
                                // is made, seeded with this group and registered under floorKey.
                                footingGirderGroupInfo = new DBMS.AppDB.DataClass.Model.FootingGirderGroupingInfo();
                                footingGirderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                                DBMS.AppDB.DataClass.DBManager.Instance.AddFootingGirderGroupingInfo(floorKey, footingGirderGroupInfo);
                            }
                        }
                        else
                        {
                            DBMS.AppDB.DataClass.Model.GirderGroupingInfo girderGroupInfo = null;

                            if (DBMS.AppDB.DataClass.DBManager.Instance.GetGirderGroupingInfo(floorKey, ref girderGroupInfo))
                            {
                                if (girderGroupInfo.Groups.Contains(groupInfo.DelegateID))
                                    girderGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                                else
                                    girderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                            }
                            else
                            {
                                girderGroupInfo = new DBMS.AppDB.DataClass.Model.GirderGroupingInfo();
                                girderGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                                DBMS.AppDB.DataClass.DBManager.Instance.AddGirderGroupingInfo(floorKey, girderGroupInfo);
                            }
                        }
                    }
                    else if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsFootingBeam(kind))
                    {
                        DBMS.AppDB.DataClass.Model.FootingBeamGroupingInfo footingBeamGroupInfo = null;

                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetFootingBeamGroupingInfo(floorKey, ref footingBeamGroupInfo))
                        {
                            if (footingBeamGroupInfo.Groups.Contains(groupInfo.DelegateID))
                                footingBeamGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                            else
                                footingBeamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                        }
                        else
                        {
                            footingBeamGroupInfo = new DBMS.AppDB.DataClass.Model.FootingBeamGroupingInfo();
                            footingBeamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                            DBMS.AppDB.DataClass.DBManager.Instance.AddFootingBeamGroupingInfo(floorKey, footingBeamGroupInfo);
                        }

                    }
                    else
                    {
                        DBMS.AppDB.DataClass.Model.BeamGroupingInfo beamGroupInfo = null;

                        if (DBMS.AppDB.DataClass.DBManager.Instance.GetBeamGroupingInfo(floorKey, ref beamGroupInfo))
                        {
                            if (beamGroupInfo.Groups.Contains(groupInfo.DelegateID))
                                beamGroupInfo.Groups[groupInfo.DelegateID] = groupInfo.DelegatedIDs;
                            else
                                beamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                        }
                        else
                        {
                            beamGroupInfo = new DBMS.AppDB.DataClass.Model.BeamGroupingInfo();
                            beamGroupInfo.Groups.Add(groupInfo.DelegateID, groupInfo.DelegatedIDs);
                            DBMS.AppDB.DataClass.DBManager.Instance.AddBeamGroupingInfo(floorKey, beamGroupInfo);
                        }
                    }
                    break;
                case DBMS.AppDB.DataClass.Const.K_BRACE:
                    // A brace group is stored under the delegate brace's ID, so a later call with
                    // the same DelegateID passes a new object to AddBraceGroupingInfo again.
                    DBMS.AppDB.DataClass.Model.BraceGroupingInfo braceGroupInfo = new DBMS.AppDB.DataClass.Model.BraceGroupingInfo(groupInfo.DelegatedIDs);
                    DBMS.AppDB.DataClass.DBManager.Instance.AddBraceGroupingInfo(groupInfo.DelegateID, braceGroupInfo);
                    break;
                case DBMS.AppDB.DataClass.Const.K_ISOFOOTING:
                    DBMS.AppDB.DataClass.Model.IsoFootingGroupingInfo isoFootingGroupInfo = new DBMS.AppDB.DataClass.Model.IsoFootingGroupingInfo(groupInfo.DelegatedIDs);
                    DBMS.AppDB.DataClass.DBManager.Instance.AddIsoFootingGroupingInfo(groupInfo.DelegateID, isoFootingGroupInfo);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Clears sectionList first, so it ends up holding only the records found by this call.
        /// Each section key is paired with the data that Get reads for it, and the result of Get is
        /// not checked.
        /// </summary>
        public void GetSectionData(ref ArrayList sectionList)
        {
            sectionList.Clear();
            C_Section section = new C_Section();
            IEnumerator iter = section.GetEnumerator();
            while (iter.MoveNext())
            {
                R_Section rec = new R_Section();
                rec.Key = (S_Section_K)iter.Current;
                section.Get(rec.Key, ref rec.Data);
                sectionList.Add(rec);
            }
        }
        public void WriteTrace(string str)
        {
        }
        //..........................................................
        void CalcContRebarBeam()
        {
        }
        /// <summary>
        /// Sets hoop legs for every non-steel column and brace that has rebar, separately for the B
        /// direction (middle bars along B, section max width) and the H direction (middle bars
        /// along H, max height). When isMaxCount is false the computed value overwrites the stored
        /// legs. When it is true the larger of the two is kept: with 4 stored and 3 computed, false
        /// gives 3 and true keeps 4. Columns update the body, both ends and the joint. Braces
        /// update the body and both ends only.
        /// </summary>
        void CalcStirrupMinLegs_Col(bool isMaxCount)
        {
            int legs = 0;
            DBMS.AppDB.DataClass.Model.Column column = null;
            DBMS.AppDB.DataClass.Model.Brace brace = null;
            DBMS.AppDB.DataClass.Section.BarSection barSection = null;
            DBMS.AppDB.DataClass.Rebar.ColumnRebar columnRebar = null;
            DBMS.AppDB.DataClass.Rebar.BraceRebar braceRebar = null;
            DBMS.AppDB.DataClass.Rebar.ColSecRebarRec rec = null;
            DBMS.AppDB.DataClass.Rebar.HoopStruc1 hoopSturc = null;
            int wDia = 0;
            int hDia = 0;
            int cornerDia = 0;
            int wNum = 0;
            int cornerNum = 0;

            // coverSize is set per column: the outer cover for a boundary column and the inner
            // cover otherwise. Braces always use the inner cover.
            int coverSize = DBMS.AppDB.DataClass.ParaManager.Instance.ColumnCode.Cover_Inner;
            // cover keeps the inner cover fixed so that coverSize can be reset to it for each
            // non-boundary column after a boundary column has switched coverSize to the outer
            // cover.
            int cover = DBMS.AppDB.DataClass.ParaManager.Instance.ColumnCode.Cover_Inner;


            DBMS.AppDB.DataClass.Types.T_Key_List keys = new DBMS.AppDB.DataClass.Types.T_Key_List();
            DBMS.AppDB.DataClass.DBManager.Instance.GetColumnRebarAllKeys(ref keys);
            // The column rebar keys double as column keys, so each rebar record is matched to the
            // column with the same key.
            foreach (int key in keys)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(key, ref column);

                // Steel columns have no bar section to check and are skipped.
                if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsSteelColumn(column.Kind))
                {
                    continue;
                }

                DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(column.SecID, ref barSection);

                DBMS.AppDB.DataClass.DBManager.Instance.GetColumnRebar(key, ref columnRebar);

                if (column.Boundary)
                {
                    coverSize = DBMS.AppDB.DataClass.ParaManager.Instance.ColumnCode.Cover_Outer;
                }
                else
                {
                    coverSize = cover;
                }

                // Only rebar of the ColSecRebarRec layout is handled; any other SecBar type makes
                // the cast yield null, and the column is skipped.
                rec = columnRebar.SecBar as DBMS.AppDB.DataClass.Rebar.ColSecRebarRec;

                if (rec == null)
                {
                    continue;
                }

                // Each bar's Dia is a name used as a key into the rebar table. If any of the four
                // names is empty the member is skipped, since those lookups could not be done.
                if ((rec.CornerBar.Dia.Length == 0) ||
                    (rec.HoopBar.Dia.Length == 0) ||
                    (rec.MiddleBar_B.Dia.Length == 0) ||
                    (rec.MiddleBar_H.Dia.Length == 0))
                {
                    continue;
                }


                // The rebar table turns each bar's name into its numeric diameter. The hoop and
                // corner bars are the same in both directions, and only the middle bar set
                // changes.
                wDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.MiddleBar_B.Dia].Dia;
                hDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.HoopBar.Dia].Dia;
                cornerDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.CornerBar.Dia].Dia;
                wNum = rec.MiddleBar_B.Num;
                cornerNum = rec.CornerBar.Num;

                hoopSturc = rec.HoopBar as DBMS.AppDB.DataClass.Rebar.HoopStruc1;

                // The minimum uses the B-direction middle bar count and diameter with the
                // section's largest width, the cover chosen above and the column's material.
                legs = NORBEVIA.Code.RebarCode_In.INST.StirrupMinLegs_Col(wDia, hDia, cornerDia, wNum, cornerNum, barSection.GetMaxWidth(), coverSize, column.MatID);
                if (!isMaxCount)
                {
                    hoopSturc.Legs_B = legs;
                    hoopSturc.Legs_B_EndI = legs;
                    hoopSturc.Legs_B_EndJ = legs;
                    hoopSturc.Legs_B_Jnt = legs;
                }
                else
                {
                    hoopSturc.Legs_B = Math.Max(legs, hoopSturc.Legs_B);
                    hoopSturc.Legs_B_EndI = Math.Max(legs, hoopSturc.Legs_B_EndI);
                    hoopSturc.Legs_B_EndJ = Math.Max(legs, hoopSturc.Legs_B_EndJ);
                    hoopSturc.Legs_B_Jnt = Math.Max(legs, hoopSturc.Legs_B_Jnt);
                }

                // The same calculation is repeated for the H direction, swapping in the H middle
                // bars and the section's largest height.
                wDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.MiddleBar_H.Dia].Dia;
                hDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.HoopBar.Dia].Dia;
                cornerDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.CornerBar.Dia].Dia;
                wNum = rec.MiddleBar_H.Num;
                cornerNum = rec.CornerBar.Num;
                legs = NORBEVIA.Code.RebarCode_In.INST.StirrupMinLegs_Col(wDia, hDia, cornerDia, wNum, cornerNum, barSection.GetMaxHeight(), coverSize, column.MatID);
                if (!isMaxCount)
                {
                    hoopSturc.Legs_H = legs;
                    hoopSturc.Legs_H_EndI = legs;
                    hoopSturc.Legs_H_EndJ = legs;
                    hoopSturc.Legs_H_Jnt = legs;
                }
                else
                {
                    hoopSturc.Legs_H = Math.Max(legs, hoopSturc.Legs_H);
                    hoopSturc.Legs_H_EndI = Math.Max(legs, hoopSturc.Legs_H_EndI);
                    hoopSturc.Legs_H_EndJ = Math.Max(legs, hoopSturc.Legs_H_EndJ);
                    hoopSturc.Legs_H_Jnt = Math.Max(legs, hoopSturc.Legs_H_Jnt);
                }
            }

            // 가새
            coverSize = cover;
            DBMS.AppDB.DataClass.Types.T_Key_List bKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();

            DBMS.AppDB.DataClass.DBManager.Instance.GetBraceRebarAllKeys(ref bKeys);
            // Brace rebar keys are used directly as brace keys, the same way as for columns.
            foreach (int key in bKeys)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetBrace(key, ref brace);

                if (DBMS.AppDB.DataClass.Model.Enums.EntityKindFinder.IsSteelBrace(brace.Kind))
                {
                    continue;
                }

                DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(brace.SecID, ref barSection);

                DBMS.AppDB.DataClass.DBManager.Instance.GetBraceRebar(key, ref braceRebar);

                // Braces reuse the column rebar layout and go through the same skip checks as
                // columns.
                rec = braceRebar.SecBar as DBMS.AppDB.DataClass.Rebar.ColSecRebarRec;

                if (rec == null)
                {
                    continue;
                }

                if ((rec.CornerBar.Dia.Length == 0) ||
                    (rec.HoopBar.Dia.Length == 0) ||
                    (rec.MiddleBar_B.Dia.Length == 0) ||
                    (rec.MiddleBar_H.Dia.Length == 0))
                {
                    continue;
                }


                wDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.MiddleBar_B.Dia].Dia;
                hDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.HoopBar.Dia].Dia;
                cornerDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.CornerBar.Dia].Dia;
                wNum = rec.MiddleBar_B.Num;
                cornerNum = rec.CornerBar.Num;

                hoopSturc = rec.HoopBar as DBMS.AppDB.DataClass.Rebar.HoopStruc1;

                // The material passed in is the brace's own material, and coverSize is the inner
                // cover.
                legs = NORBEVIA.Code.RebarCode_In.INST.StirrupMinLegs_Col(wDia, hDia, cornerDia, wNum, cornerNum, barSection.GetMaxWidth(), coverSize, brace.MatID);
                // Unlike columns, braces have no joint leg field, so only the body and the two end
                // values change.
                if (!isMaxCount)
                {
                    hoopSturc.Legs_B = legs;
                    hoopSturc.Legs_B_EndI = legs;
                    hoopSturc.Legs_B_EndJ = legs;
                }
                else
                {
                    hoopSturc.Legs_B = Math.Max(legs, hoopSturc.Legs_B);
                    hoopSturc.Legs_B_EndI = Math.Max(legs, hoopSturc.Legs_B_EndI);
                    hoopSturc.Legs_B_EndJ = Math.Max(legs, hoopSturc.Legs_B_EndJ);
                }

                wDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.MiddleBar_H.Dia].Dia;
                hDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.HoopBar.Dia].Dia;
                cornerDia = DBMS.AppDB.DataClass.ParaManager.Instance.Rebars.Datas[rec.CornerBar.Dia].Dia;
                wNum = rec.MiddleBar_H.Num;
                cornerNum = rec.CornerBar.Num;
                legs = NORBEVIA.Code.RebarCode_In.INST.StirrupMinLegs_Col(wDia, hDia, cornerDia, wNum, cornerNum, barSection.GetMaxHeight(), coverSize, brace.MatID);
                if (!isMaxCount)
                {
                    hoopSturc.Legs_H = legs;
                    hoopSturc.Legs_H_EndI = legs;
                    hoopSturc.Legs_H_EndJ = legs;
                }
                else
                {
                    hoopSturc.Legs_H = Math.Max(legs, hoopSturc.Legs_H);
                    hoopSturc.Legs_H_EndI = Math.Max(legs, hoopSturc.Legs_H_EndI);
                    hoopSturc.Legs_H_EndJ = Math.Max(legs, hoopSturc.Legs_H_EndJ);
                }
            }
        }
        /// <summary>
        /// Names four corner positions in the order left-bottom, right-bottom, right-top, left-top,
        /// with values 0 to 3.
        /// </summary>
        private enum NodePosition
        {
            LeftBottom = 0,
            RightBottom = 1,
            RightTop = 2,
            LeftTop = 3
        };

        /// <summary>
        /// Groups one brace's properties into a single value.
        /// </summary>
        private struct BraceData
        {
            public int axisId;
            public DataConverter.Struct.S_Floor_K[] floorKeys;
            public int nodeIDL;
            public int nodeIDR;
            public int sectID;
            public int matlID;
            public double ec;
            public double elL;
            public double elR;
            public double nodeLZ;
            public double nodeRZ;
            public bool isFixedI;
            public bool isFixedJ;
            public double betaAngle;

            /// <summary>
            /// Must be called before use: a default struct would leave floorKeys null and both
            /// fixity flags false. This sets floorKeys to an empty array, marks both ends fixed and
            /// zeroes every other field.
            /// </summary>
            public void Intialize()
            {
                this.axisId = 0;
                this.floorKeys = new DataConverter.Struct.S_Floor_K[0];
                this.nodeIDR = 0;
                this.nodeIDL = 0;
                this.sectID = 0;
                this.matlID = 0;
                this.ec = 0;
                this.elL = 0;
                this.elR = 0;
                this.nodeLZ = 0;
                this.nodeRZ = 0;
                this.isFixedI = true;
                this.isFixedJ = true;
                this.betaAngle = 0;
            }
        }

        /// <summary>
        /// Finds the node with the smallest Y, breaking ties by the smallest X, across repeated
        /// Compare calls.
        /// </summary>
        private struct MinNodeData
        {
            public int NodeID;
            public double minX;
            public double minY;

            /// <summary>
            /// The large starting values let the first Compare accept any node with coordinates
            /// below them. Without this, the default zeros would reject every node with a positive
            /// Y.
            /// </summary>
            public void Initialize()
            {
                NodeID = 0;
                minX = 1.0E+11;
                minY = 1.0E+11;
            }
            /// <summary>
            /// With (5, 2) held, candidate (3, 2) replaces it because Y ties and X is smaller,
            /// while (0, 3) is rejected because its Y is larger. A candidate equal in both X and Y
            /// replaces the held node, so the last such node wins.
            /// </summary>
            public void Compare (int id, double x, double y)
            {
                if (y > minY)
                    return;
                if ((x > minX) && (y == minY))
                    return;

                NodeID = id;
                minX = x;
                minY = y;
            }
        }

        /// <summary>
        /// Mirrors MinNodeData: finds the node with the largest Y, breaking ties by the largest X.
        /// </summary>
        private struct MaxNodeData
        {
            public int NodeID;
            public double maxX;
            public double maxY;

            /// <summary>
            /// The very negative starting values let the first Compare accept any node with
            /// coordinates above them.
            /// </summary>
            public void Initialize()
            {
                NodeID = 0;
                maxX = -1.0E+11;
                maxY = -1.0E+11;
            } 
            /// <summary>
            /// With (5, 2) held, candidate (7, 2) replaces it because Y ties and X is larger, while
            /// (9, 1) is rejected. An exact tie replaces the held node.
            /// </summary>
            public void Compare(int id, double x, double y)
            {
                if (y < maxY)
                    return;
                if ((x < maxX) && (y == maxY))
                    return;

                NodeID = id;
                maxX = x;
                maxY = y;
            }
        }
    }       
}
