/*
 * Builds continuous rebar beams for all floors with a key above 0 into maps the caller supplies,
 * then groups the stored chain keys by axis. Chains are grown with
 * GenerateContRebarBeam.GetConnectedMemb and given girder links by
 * GenerateContRebarBeam.GetConnectedGirders, while column links here come from Floor.GetNodeColumn
 * instead of column lines. Generate records every element's chain key in one element-to-chain map
 * shared across floors. ResortAxisContRebarBeamList then reads that map to list each chain under
 * the first axis, in sorted axis order, that holds one of its elements.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Section;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class GenerateContRebarBeamByFrame
    {
        /// <summary>
        /// Set by both Execute overloads before any floor is processed; Generate reads it to skip
        /// seeds whose material type is "S".
        /// </summary>
        private static bool m_bIncludeSteelMembers;

        public static void Execute(ref T_ContRebarBeam_Map contRebarBeamMap, ref T_KeyList_Map axisContRebarBeamMap, bool bIncludeSteelMembers)
        {
            m_bIncludeSteelMembers = bIncludeSteelMembers;
            // Chain keys start at 1 in this overload.
            Execute(1, ref contRebarBeamMap, ref axisContRebarBeamMap, bIncludeSteelMembers);
        }

        public static void Execute(int startKey, ref T_ContRebarBeam_Map contRebarBeamMap, ref T_KeyList_Map axisContRebarBeamMap, bool bIncludeSteelMembers)
        {
            m_bIncludeSteelMembers = bIncludeSteelMembers;

            T_Key_List list = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref list);

            // Chain keys carry across floors, so each chain gets a distinct key counting up from
            // startKey.
            int cnt = startKey;
            // Element key to chain key across all floors; Generate fills it and the resort step
            // reads it.
            T_Key_Map beamKeyContRebarMap = new T_Key_Map();

            foreach (int flrKey in list)
            {
                if(flrKey > 0)
                    Generate(flrKey, ref cnt, ref contRebarBeamMap, ref beamKeyContRebarMap);
            }

            ResortAxisContRebarBeamList(contRebarBeamMap, beamKeyContRebarMap, ref axisContRebarBeamMap);
        }

        private static void ResortAxisContRebarBeamList(T_ContRebarBeam_Map contRebarBeamMap, T_Key_Map beamKeyContRebarMap, ref T_KeyList_Map axisContRebarBeamMap)
        {
            // Axis ID to its element keys; axisIdList records each axis once, in first-seen order,
            // for sorting.
            T_KeyList_Map tempMap = new T_KeyList_Map();

            BemEle bemEle = null;

            T_Key_List axisIdList = new T_Key_List();

            T_Key_List eleList = null;

            foreach (int eleKey in beamKeyContRebarMap.Keys)
            {
                DBManager.Instance.GetBemEle(eleKey, ref bemEle);

                if (tempMap.ContainsKey(bemEle.AxisID))
                {
                    eleList = tempMap[bemEle.AxisID];
                    eleList.Add(eleKey);
                }
                else
                {
                    eleList = new T_Key_List();
                    eleList.Add(eleKey);
                    tempMap.Add(bemEle.AxisID, eleList);
                    axisIdList.Add(bemEle.AxisID);
                }
            }

            // Axis order comes from DBManager; element keys within an axis are then sorted
            // ascending.
            DBManager.Instance.SortingAxisByOrder("yx", ref axisIdList);

            int contKey;
            T_Key_List list;
            T_Key_List tempList = new T_Key_List();

            foreach (int axisKey in axisIdList)
            {
                list = tempMap[axisKey];
                list.Sort();
                foreach (int Key in list)
                {
                    contKey = beamKeyContRebarMap[Key];
                    // tempList holds chain keys already placed, so a chain spanning several axes
                    // is listed only under the first axis reached. Example: chain 5 with element
                    // 10 on axis A and 11 on axis B goes under A alone if A sorts first.
                    if (!tempList.Contains(contKey))
                    {
                        // Entries already in the caller's map are kept and appended to.
                        if (axisContRebarBeamMap.ContainsKey(axisKey))
                        {
                            eleList = axisContRebarBeamMap[axisKey];
                            if (!eleList.Contains(contKey))
                                eleList.Add(contKey);
                        }
                        else
                        {
                            eleList = new T_Key_List();
                            eleList.Add(contKey);
                            axisContRebarBeamMap.Add(axisKey, eleList);
                        }

                        tempList.Add(contKey);
                    }
                }
            }
        }

        /// <summary>
        /// 층에 대해 연속철근보 자동 생성.
        /// </summary>
        /// <param name="flrKey">층 Key</param>
        private static void Generate(int flrKey, ref int contKey, ref T_ContRebarBeam_Map contRebarBeamMap, ref T_Key_Map beamKeyContRebarMap)
        {
            Floor floor = null;
            if (!DBManager.Instance.GetFloor(flrKey, ref floor))
            {
                return;
            }

            // 하부 층 획득
            Floor botFloor = null;
            // Floor 1 looks at key -1, skipping 0; other floors look one key down. botFloor stays
            // null when that floor does not exist.
            int botFlrKey = flrKey == 1 ? flrKey - 2 : flrKey - 1;
            if (DBManager.Instance.ExistFloor(botFlrKey))
            {
                DBManager.Instance.GetFloor(botFlrKey, ref botFloor);
            }

            // Elements already chained on this floor; they are skipped as seeds and end chain
            // growth, keeping chains disjoint.
            T_Key_List processedList = new T_Key_List();

            foreach (int bemEle in floor.BemEleKeys)
            {
                BemEle element = null;
                DBManager.Instance.GetBemEle(bemEle, ref element);

                if (!m_bIncludeSteelMembers)
                {
                    Material m = null;
                    DBManager.Instance.GetMaterial(element.MatID, ref m);
                    if (m.Type.Equals("S"))
                        continue;
                }

                if (processedList.Contains(bemEle))
                    continue;

                int nodeID = element.NodeIDL;
                int nodeOriID = element.NodeOriIDL;

                ContRebarBeam contRebarBeam = new ContRebarBeam();
                contRebarBeam.ContBeamList.Add(bemEle);
                contRebarBeam.Kind = element.Kind;

                int nextBemEleKey = 0;
                int nextBaseNodeID = 0;
                int nextBaseNodeOrgID = 0;
                int currElemKey = bemEle;
                while (GenerateContRebarBeam.GetConnectedMemb(nodeID,
                                        nodeOriID,
                                        floor,
                                        currElemKey,
                                        contRebarBeam.Kind,
                                        ref nextBemEleKey,
                                        ref nextBaseNodeID,
                                        ref nextBaseNodeOrgID))
                {
                    if (processedList.Contains(nextBemEleKey)
                        || contRebarBeam.ContBeamList.Contains(nextBemEleKey))
                    {
                        break;
                    }
                    contRebarBeam.ContBeamList.Insert(0, nextBemEleKey);
                    currElemKey = nextBemEleKey;
                    nodeID = nextBaseNodeID;
                    nodeOriID = nextBaseNodeOrgID;
                }

                // Restart from the seed's right end with currElemKey reset, appending so the list
                // ends at the far right element.
                nodeID = element.NodeIDR;
                nodeOriID = element.NodeOriIDR;

                currElemKey = bemEle;
                while (GenerateContRebarBeam.GetConnectedMemb(nodeID,
                                        nodeOriID,
                                        floor,
                                        currElemKey,
                                        contRebarBeam.Kind,
                                        ref nextBemEleKey,
                                        ref nextBaseNodeID,
                                        ref nextBaseNodeOrgID))
                {
                    if (processedList.Contains(nextBemEleKey)
                        || contRebarBeam.ContBeamList.Contains(nextBemEleKey))
                    {
                        break;
                    }
                    contRebarBeam.ContBeamList.Add(nextBemEleKey);
                    currElemKey = nextBemEleKey;
                    nodeID = nextBaseNodeID;
                    nodeOriID = nextBaseNodeOrgID;
                }

                // GetConnectedMemb keeps every member in the seed's girder-or-not class, so a
                // girder is found only for girder chains; Kind then becomes the first girder
                // member's kind, and the GX default stands only when none is found.
                bool isGirder = false;
                BemEle bemObj = null;
                EntityKindEnum entityKind = EntityKindEnum.GX;
                foreach (int bemKey in contRebarBeam.ContBeamList)
                {
                    DBManager.Instance.GetBemEle(bemKey, ref bemObj);
                    if (EntityKindFinder.IsGirder(bemObj.Kind))
                    {
                        isGirder = true;
                        entityKind = bemObj.Kind;
                        break;
                    }
                }
                if (isGirder)
                {
                    contRebarBeam.Kind = entityKind;
                    // Columns must be filled first, since GetConnectedGirders with applyEnd true
                    // writes into the pairs created here; unlike GenerateContRebarBeam, no
                    // cross-beam map is built.
                    GetConnectedColumns(floor, botFloor, ref contRebarBeam);
                    GenerateContRebarBeam.GetConnectedGirders(floor, ref contRebarBeam, true);
                }
                else
                {
                    GenerateContRebarBeam.GetConnectedGirders(floor, ref contRebarBeam, false);
                }

                contRebarBeam.GroupingContBeamList();

                // The same contKey is stored as the chain key and as the value for every member
                // element, which the resort step uses to find the chain from its elements.
                contRebarBeamMap.Add(contKey, contRebarBeam);

                foreach (int beamKey in contRebarBeam.ContBeamList)
                {
                    beamKeyContRebarMap.Add(beamKey, contKey);
                }

                contKey++;

                // All members are marked so none of them seeds or extends another chain on this
                // floor.
                processedList.AddRange(contRebarBeam.ContBeamList);
            }
        }

        private static void WriteTrace(string str)
        {
        }

        private static void GetConnectedColumns(Floor floor, Floor botFloor, ref ContRebarBeam contRebarBeam)
        {
            int upperColKey = 0;
            int lowerColKey = 0;
            BemEle beam = null;

            // Same pair layout as GenerateContRebarBeam: (lower, upper) for each element's NodeIDL
            // plus one pair for the last element's NodeIDR, with 0 where nothing is found. The
            // lower column is looked up on the floor below with true and the upper on this floor
            // with false; with no floor below, every lower slot is 0.
            contRebarBeam.ConnectColList.Clear();
            foreach (int ewBeamKey in contRebarBeam.ContBeamList)
            {
                DBManager.Instance.GetBemEle(ewBeamKey, ref beam);

                if (botFloor != null && botFloor.GetNodeColumn(beam.NodeIDL, out lowerColKey, true))
                {
                    contRebarBeam.ConnectColList.Add(lowerColKey);
                }
                else
                {
                    contRebarBeam.ConnectColList.Add(0);
                }

                if (floor.GetNodeColumn(beam.NodeIDL, out upperColKey, false))
                {
                    contRebarBeam.ConnectColList.Add(upperColKey);
                }
                else
                {
                    contRebarBeam.ConnectColList.Add(0);
                }
            }

            if (contRebarBeam.ContBeamList.Count > 0)
            {
                int ewBeamKey = contRebarBeam.ContBeamList[contRebarBeam.ContBeamList.Count - 1];
                DBManager.Instance.GetBemEle(ewBeamKey, ref beam);

                if (botFloor != null && botFloor.GetNodeColumn(beam.NodeIDR, out lowerColKey, true))
                {
                    contRebarBeam.ConnectColList.Add(lowerColKey);
                }
                else
                {
                    contRebarBeam.ConnectColList.Add(0);
                }

                if (floor.GetNodeColumn(beam.NodeIDR, out upperColKey, false))
                {
                    contRebarBeam.ConnectColList.Add(upperColKey);
                }
                else
                {
                    contRebarBeam.ConnectColList.Add(0);
                }
            }
        }

        private static int GetConnectedGirderFromNode(int nodeKey, Floor floor, ContRebarBeam contRebarBeam)
        {
            BemEle beam = null;
            int iMaxWidthGirderKey = 0;
            T_Key_List nodeBeamKeys;

            if (floor != null && floor.NodeBemEles.TryGetValue(nodeKey, out nodeBeamKeys))
            {
                foreach (int beamKey in nodeBeamKeys)
                {
                    if (!contRebarBeam.ContBeamList.Contains(beamKey))
                    {
                        DBManager.Instance.GetBemEle(beamKey, ref beam);
                        bool bGirderOrBeam = EntityKindFinder.IsGirder(beam.Kind) || EntityKindFinder.IsBeam(beam.Kind);

                        if (bGirderOrBeam)
                        {
                            if (iMaxWidthGirderKey == 0)
                            {
                                iMaxWidthGirderKey = beamKey;
                            }
                            else
                            {
                                BemEle b1 = null;
                                BemEle b2 = null;
                                DBManager.Instance.GetBemEle(iMaxWidthGirderKey, ref b1);
                                DBManager.Instance.GetBemEle(beamKey, ref b2);

                                BarSection s1 = null;
                                BarSection s2 = null;
                                DBManager.Instance.GetBarSection(b1.SecID, ref s1);
                                DBManager.Instance.GetBarSection(b2.SecID, ref s2);

                                if (s1.GetMaxWidth() < s2.GetMaxWidth())
                                    iMaxWidthGirderKey = beamKey;
                            }
                        }
                    }
                }
            }

            return iMaxWidthGirderKey;
        }
    }   
}
