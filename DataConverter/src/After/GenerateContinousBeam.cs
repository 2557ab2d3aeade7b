/*
 * Builds continuous-beam records for every floor by grouping beam spans that lie on the same axis
 * and meet end to end. Execute hands each floor key to Generate. Generate walks the axes in the
 * order SortingAxisByOrder gives for "yx" and collects each axis's spans through the floor's
 * node-to-span lists. It then cuts that list into runs in which each span's right node is the next
 * span's left node. The node lists are the ones MembersAroundNodeTools.Genarate stores for
 * MEMB_BEMSPAN, so a floor without them yields no continuous beams. Each run is stored under a key
 * built from the floor ID and a per-floor counter, and is listed in the floor's ConBemKeys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DataConverter.After
{
    public class GenerateContinousBeam
    {
        /// <summary>
        /// 연속보 일괄생성
        /// </summary>
        public GenerateContinousBeam()
        {
        }
        /// <summary>
        /// Runs Generate once per floor key; floors do not affect each other because the key
        /// counter lives inside Generate.
        /// </summary>
        public static void Execute()
        {
            #region [ 전체층내용 : 연속보 일괄생성 ]

            // 전체층에서 연속보 일괄생성
            int iFlrKey;
            T_Key_List floorKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref floorKeys);
            foreach (int key in floorKeys)
            {
                iFlrKey = key;

                Generate(iFlrKey);
            }
            #endregion
        }
        private static void Generate(int iCurFlrID)
        {
            // A floor ID of 0, or one the database does not hold, produces nothing.
            if (iCurFlrID == 0 ||
                DBManager.Instance.ExistFloor(iCurFlrID) == false)
            {
                return;
            }

            //
            /////////////////////////////////////////////////////
            //          Axis 수평축만 걸리는 보 Loop           //
            /////////////////////////////////////////////////////
            //
            Floor pFloor = null;
            DBManager.Instance.GetFloor(iCurFlrID, ref pFloor);

            T_Key_List axisKeys = new T_Key_List();
            DBManager.Instance.GetAxisAllKeys(ref axisKeys);
            // The ascending sort gives a fixed starting order before SortingAxisByOrder rearranges
            // the keys with the "yx" option.
            axisKeys.Sort();

            ///// Y-X축만 처리
            DBManager.Instance.SortingAxisByOrder("yx", ref axisKeys);

            Axis pAxis = null;
            ConBem pConBem = null;

            /// 2014.11.02 : 연속보 Key 곂처지고 있음
            int conBemKey_Prev = 0;

            // conBemKey_Prev is shared by all axes of this floor and only grows, so each
            // continuous beam on the floor gets its own counter value (1, 2, 3 …) for GetConBemID.
            foreach (int axisKey in axisKeys)
            {
                // Span keys found on this axis, in the order the axis lists its nodes and, at each
                // node, in the order of that node's span list.
                T_Key_List l_connectedB_L = new T_Key_List();

                DBManager.Instance.GetAxis(axisKey, ref pAxis);

                // An axis with fewer than two nodes cannot carry a span, so it is skipped.
                if (pAxis.NodeIDs.Count < 2)
                    continue;

                //
                /////////////////////////////////////////////////////
                //          1. 수평축에 걸리는 모든 보찾기        //
                /////////////////////////////////////////////////////
                //
                for (int i = 0; i < pAxis.NodeIDs.Count; i++)
                {
                    // Node의 Key
                    int iNodeKey = pAxis.NodeIDs[i];

                    // 에러처리 : BemSpan의 NodeBemSpanX
                    if (pFloor.NodeBemSpans.Contains(iNodeKey) == false)
                        continue;
                        
                    // The node's list holds every span with an end at that node, including spans
                    // on other axes, which the AxisID test below filters out.
                    T_Key_List pBeamL = ((Dictionary<int, T_Key_List>)pFloor.NodeBemSpans)[iNodeKey];

                    for (int j = 0; j < pBeamL.Count; j++)
                    {
                        // 부재의 Key
                        int bemKey = pBeamL[j];

                        BemSpan bemSpan = null;
                        DBManager.Instance.GetBemSpan(bemKey, ref bemSpan);

                        // 수평축에 걸리는지 확인
                        if (bemSpan.AxisID != axisKey)
                            continue;
                        
                        // A span has an entry under both of its end nodes, so without this check
                        // it would be collected twice.
                        if (l_connectedB_L.Contains(bemKey))
                            continue;

                        l_connectedB_L.Add(bemKey);
                    }
                }

                //
                /////////////////////////////////////////////////////
                //          2. 연속보 생성 루프                    //
                /////////////////////////////////////////////////////
                //
                if (l_connectedB_L.Count > 0)
                {
                    BemSpan pB_Prev = null;
                    BemSpan pB_Curr = null;

                    bool bFirst = true;

                    // Example: spans A (nodes 1→2), B (2→3) and C (5→6) in that order. A's right
                    // node 2 equals B's left node, so the loop continues. B's right node 3 differs
                    // from C's left node 5, so {A, B} is saved. C then starts a new ConBem and is
                    // saved alone as the last span.
                    for (int i = 0; i < l_connectedB_L.Count; i++)
                    {
                        if (bFirst == true)
                        {
                            // A new ConBem is created only at the start of a run; pConBem keeps
                            // the same object until that run is saved.
                            pConBem = new ConBem();
                            bFirst = false;
                        }

                        int iSpanKey = l_connectedB_L[i];
                        // pB_Prev holds the span at index i despite its name; pB_Curr holds the
                        // one at i + 1.
                        DBManager.Instance.GetBemSpan(iSpanKey, ref pB_Prev);

                        if (pConBem.BeamSpanIDs.Contains(iSpanKey) == false)
                        {
                            pConBem.BeamSpanIDs.Add(iSpanKey);
                        }

                        if (i + 1 != l_connectedB_L.Count)
                        {
                            int iSpanKeyNext = l_connectedB_L[i + 1];
                            DBManager.Instance.GetBemSpan(iSpanKeyNext, ref pB_Curr);

                            // Chaining depends on direction: it holds only when this span's right
                            // node is the next span's left node, so a next span stored with its
                            // nodes reversed starts a new run.
                            if (pB_Prev.NodeIDR == pB_Curr.NodeIDL)
                            {
                                continue;
                            }
                        }

                        if (pConBem != null)
                        {
                            conBemKey_Prev++;
                            // The stored key comes from GetConBemID with the floor ID and the
                            // incremented counter, so the first run saved on a floor uses counter
                            // 1.
                            int iKey = DBManager.Instance.GetConBemID(iCurFlrID, conBemKey_Prev);

                            DBManager.Instance.AddConBem(iKey, pConBem);
                            if (!pFloor.ConBemKeys.Contains(iKey))
                            {
                                pFloor.ConBemKeys.Add(iKey);
                            }
                        }
                        // Marks the next span as the start of a new run.
                        bFirst = true;
                    }
                }
            }
        }
    }
}
