/*
 * Builds continuous rebar beams for each floor by chaining beam elements that meet end to end in a
 * near-straight line, then records what each chain connects to at its nodes. Execute sets a static
 * steel flag that Generate and GetConnectedMemb both read, and passes one running key through
 * every floor so keys stay unique across floors. Generate seeds a chain from each unprocessed
 * element and grows it both ways with GetConnectedMemb. It then fills ConnectColList and
 * ConnectNodeBemEleMap through the GetConnected* methods before storing the chain in DBManager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class GenerateContRebarBeam
    {
        /// <summary>
        /// When false, elements whose material type is "S" are neither seeds nor chain extensions;
        /// being static, it holds the value from the last Execute call.
        /// </summary>
        private static bool m_bIncludeSteelBeams;

        public static void Execute(bool bIncludeSteelMembers)
        {
            m_bIncludeSteelBeams = bIncludeSteelMembers;

            T_Key_List list = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref list);
            // Chain keys start at 1 and carry across floors through the ref parameter.
            int cnt = 1;
            foreach (int flrKey in list)
            {
                Generate(flrKey, ref cnt);
            }
        }

        /// <summary>
        /// 층에 대해 연속철근보 자동 생성.
        /// </summary>
        /// <param name="flrKey">층 Key</param>
        private static void Generate(int flrKey, ref int contKey)
        {
            Floor floor = null;
            if (!DBManager.Instance.GetFloor(flrKey, ref floor))
            {
                return;
            }
            
            // 하부 층 획득
            Floor botFloor = null;
            // Floor 1 looks two keys down, skipping key 0: floor 1 gives -1, floor 3 gives 2,
            // floor -2 gives -3. botFloor stays null when that floor does not exist.
            int botFlrKey = flrKey == 1 ? flrKey - 2 : flrKey - 1;
            if (DBManager.Instance.ExistFloor(botFlrKey))
            {
                DBManager.Instance.GetFloor(botFlrKey, ref botFloor);
            }

            // Elements already placed in a chain on this floor; they are skipped as seeds and stop
            // chain growth, so each element joins at most one chain per floor.
            T_Key_List processedList = new T_Key_List();

            foreach (int bemEle in floor.BemEleKeys)
            {   
                BemEle element = null;
                DBManager.Instance.GetBemEle(bemEle, ref element);

                if (!m_bIncludeSteelBeams)
                {
                    Material m = null;
                    DBManager.Instance.GetMaterial(element.MatID, ref m);
                    if (m.Type.Equals("S"))
                        continue;
                }

                if (processedList.Contains(bemEle))
                    continue;

                // Walk toward the seed's left end first; each found element's far node becomes the
                // base node for the next step.
                int nodeID = element.NodeIDL;
                int nodeOriID = element.NodeOriIDL;

                ContRebarBeam contRebarBeam = new ContRebarBeam();
                contRebarBeam.ContBeamList.Add(bemEle);
                contRebarBeam.Kind = element.Kind;

                // These are only written when GetConnectedMemb returns true, and each loop exits
                // on false, so values left over from the left walk are never used by the right
                // walk.
                int nextBemEleKey = 0;
                int nextBaseNodeID = 0;
                int nextBaseNodeOrgID = 0;
                int currElemKey = bemEle;
                while (GetConnectedMemb(nodeID,
                                        nodeOriID,
                                        floor,
                                        currElemKey,
                                        contRebarBeam.Kind,
                                        ref nextBemEleKey,
                                        ref nextBaseNodeID,
                                        ref nextBaseNodeOrgID))
                {
                    // Stopping on a member of this chain ends the walk around a closed ring of
                    // collinear elements; stopping on a processed one keeps chains disjoint.
                    if (processedList.Contains(nextBemEleKey)
                        || contRebarBeam.ContBeamList.Contains(nextBemEleKey))
                    {
                        break;
                    }
                    // Prepending keeps ContBeamList ordered along the line. Example: seed 7, left
                    // walk finds 6 then 5, right walk finds 8, giving [5, 6, 7, 8].
                    contRebarBeam.ContBeamList.Insert(0, nextBemEleKey);
                    currElemKey = nextBemEleKey;
                    nodeID = nextBaseNodeID;
                    nodeOriID = nextBaseNodeOrgID;
                }

                // currElemKey is reset too, so direction is measured from the seed again.
                nodeID = element.NodeIDR;
                nodeOriID = element.NodeOriIDR;

                currElemKey = bemEle;
                while (GetConnectedMemb(nodeID,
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

                // Girder chains get columns, then girders only at the chain ends, then cross
                // beams; other chains get a per-element girder list that replaces ConnectColList.
                // Columns must come first because GetConnectedGirders with applyEnd true indexes
                // the column pairs.
                if (EntityKindFinder.IsGirder(element.Kind))
                {
                    GetConnectedColumns(floor, botFloor, ref contRebarBeam);
                    GetConnectedGirders(floor, ref contRebarBeam, true);                    
                    GetConnectedBeams(floor, ref contRebarBeam, true);
                }
                else
                {
                    GetConnectedGirders(floor, ref contRebarBeam, false);
                }

                contRebarBeam.GroupingContBeamList();

                DBManager.Instance.AddContRebarBeam(contKey, contRebarBeam);
                contKey++;

                // Every member is marked, not only the seed, so later keys in floor.BemEleKeys
                // that already belong to this chain are skipped.
                processedList.AddRange(contRebarBeam.ContBeamList);
            }
        }

        private static void WriteTrace(string str)
        {
        }

        /// <summary>
        /// 바 요소의 기준점에서 끝점으로의 방향을 획득
        /// </summary>
        /// <param name="elemKey">바 요소 Key</param>
        /// <param name="baseNodeID">기준점의 격점 ID</param>
        public static Vector2D GetBeamEleDirection(int elemKey, int baseNodeID)
        {
            // Returns the plan vector (X, Y only) from the base node to the other end. Example:
            // left node (0,0), right node (5,2): base left gives (5,2), base right gives (-5,-2);
            // a base node at neither end gives (0,0).
            BemEle bemEle = null;
            DBManager.Instance.GetBemEle(elemKey, ref bemEle);

            Node node1 = null;
            Node node2 = null;
            DBManager.Instance.GetNode(bemEle.NodeIDL, ref node1);
            DBManager.Instance.GetNode(bemEle.NodeIDR, ref node2);

            if (baseNodeID == bemEle.NodeIDL)
            {
                return new Vector2D(node2.X - node1.X, node2.Y - node1.Y);
            }
            else if (baseNodeID == bemEle.NodeIDR)
            {
                return new Vector2D(node1.X - node2.X, node1.Y - node2.Y);
            }
            else
            {
                return new Vector2D(0, 0);
            }
        }

        /// <summary>
        /// 연속철근보 생성을 위해 연결 요소의 절점 키, 이전 요소를 이용하여
        /// 이전과 일직선상에 위치한 요소중 가장 직선에 가까운 요소 획득
        /// </summary>        
        /// <param name="baseNodeID">기준 절점 키</param>
        /// <param name="floor">층 정보</param>
        /// <param name="currElemKey">현재 요소 키</param>
        /// <param name="nextMembKey">이전 요소 키로부터 Node로 연결된 요소</param>
        /*
                    /
              /    / 
         ---A-----Node---B-----------D--------C------ 이런상황에서 A->Node->B가 리턴됨.
            /      \ 
           /        \ C가 이어지는경우
         */
        public static bool GetConnectedMemb(int baseNodeID,
                                            int baseNodeOrgID,
                                            Floor floor,
                                            int currElemKey,
                                            EntityKindEnum kind,
                                            ref int nextMembKey,
                                            ref int nextBaseNodeID,
                                            ref int nextBaseNodeOrgID)
        {
            bool bFind = false;

            // dir points from the base node back along the current element and nextDir from the
            // same node along the candidate, so a straight continuation makes them opposite.
            Vector2D dir = GetBeamEleDirection(currElemKey, baseNodeID);

            bool isGirder = EntityKindFinder.IsGirder(kind);

            BemEle beamEle = null;
            DBManager.Instance.GetBemEle(currElemKey, ref beamEle);

            T_Key_List keys;
            if (floor.NodeBemEles.TryGetValue(baseNodeID, out keys))
            {
                BemEle nextBeamEle = null;

                // Acceptance limit; it shrinks to each accepted deviation, so the straightest
                // candidate wins and equal deviations go to the later candidate.
                double compVal = 0.2617993877991494; // 15 degrees in radians

                foreach (int key in keys)
                {
                    if (key != currElemKey)
                    {
                        DBManager.Instance.GetBemEle(key, ref nextBeamEle);

                        // Besides being listed under baseNodeID on this floor, a candidate must
                        // have baseNodeOrgID as one of its original end node IDs.
                        if (nextBeamEle.NodeOriIDL == baseNodeOrgID || nextBeamEle.NodeOriIDR == baseNodeOrgID)
                        {
                            // Compares the current element's right-end Z with the candidate's
                            // left-end Z within 1e-6, whichever end the walk is at.
                            if (Math.Abs(beamEle.NodeRZ - nextBeamEle.NodeLZ) <= 0.000001)
                            {
                                // Girder chains extend only with girders, and non-girder chains
                                // only with non-girders.
                                if (isGirder == EntityKindFinder.IsGirder(nextBeamEle.Kind))
                                {

                                    if (!m_bIncludeSteelBeams)
                                    {
                                        Material m = null;
                                        DBManager.Instance.GetMaterial(nextBeamEle.MatID, ref m);
                                        if (m.Type.Equals("S"))
                                            continue;
                                    }

                                    Vector2D nextDir = GetBeamEleDirection(key, baseNodeID);
                                    // val is how far the angle between the vectors is from π, in
                                    // radians. Example: angles π and 0.1 give |(π - 0.1) - π| =
                                    // 0.1, which is within 0.2618 and accepted.
                                    double val = Math.Abs(Math.Abs(dir.GetAngle() - nextDir.GetAngle())
                                                          - Math.PI);
                                    if (val <= compVal)
                                    {
                                        nextMembKey = key;
                                        compVal = val;
                                        bFind = true;

                                        // The walk continues from the candidate's end away from
                                        // baseNodeID; the original-ID counterpart is picked the
                                        // same way.
                                        nextBaseNodeID = baseNodeID == nextBeamEle.NodeIDR ? nextBeamEle.NodeIDL : nextBeamEle.NodeIDR;

                                        nextBaseNodeOrgID = baseNodeOrgID == nextBeamEle.NodeOriIDR
                                                                ? nextBeamEle.NodeOriIDL
                                                                : nextBeamEle.NodeOriIDR;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return bFind;
        }

        private static void GetConnectedColumnKey(int nodeID, double nodeZ, out int lowerColKey, out int upperColKey)
        {
            // Both keys stay 0 when no column line stands on the node or no column fits.
            lowerColKey = 0;
            upperColKey = 0;

            T_Key_List colLineKeys = new T_Key_List();

            DBManager.Instance.GetColumnLineAllKeys(ref colLineKeys);

            foreach (int colLineKey in colLineKeys)
            {
                ColumnLine nodeLines = null;
                DBManager.Instance.GetColumnLine(colLineKey, ref nodeLines);
                // Only the first column line whose NodeID matches is searched; the break ends the
                // scan.
                if (nodeLines.NodeID == nodeID)
                {
                    foreach (int colKey in nodeLines.ColumnKeyList)
                    {
                        Column column = null;
                        DBManager.Instance.GetColumn(colKey, ref column);
                        // The lower column has its bottom strictly below z and its top at or above
                        // it; the upper column starts exactly at z. Example: columns from 0 to 3
                        // and from 3 to 6 at z = 3 give lower = first, upper = second. If several
                        // fit, the last in ColumnKeyList wins.
                        if (column.NodeLZ < nodeZ && column.NodeRZ >= nodeZ)
                        {
                            lowerColKey = colKey;
                        }
                        if (column.NodeLZ == nodeZ)
                        {
                            upperColKey = colKey;
                        }
                    }
                    break;
                }
            }
        }

        private static void GetConnectedColumns(Floor floor, Floor botFloor, ref ContRebarBeam contRebarBeam)
        {
            int lowerColKey;
            int upperColKey;

            BemEle beam = null;

            // Rebuilt as (lower, upper) pairs: one per element's NodeIDL, then one for the last
            // element's NodeIDR, so n elements give 2(n + 1) entries with node i at indices 2i and
            // 2i + 1.
            contRebarBeam.ConnectColList.Clear();
            foreach (int ewBeamKey in contRebarBeam.ContBeamList)
            {
                DBManager.Instance.GetBemEle(ewBeamKey, ref beam);
                GetConnectedColumnKey(beam.NodeIDL, beam.NodeLZ,
                                     out lowerColKey, out upperColKey);
                contRebarBeam.ConnectColList.Add(lowerColKey);
                contRebarBeam.ConnectColList.Add(upperColKey);
            }

            if (contRebarBeam.ContBeamList.Count > 0)
            {
                int ewBeamKey = contRebarBeam.ContBeamList[contRebarBeam.ContBeamList.Count - 1];
                DBManager.Instance.GetBemEle(ewBeamKey, ref beam);

                GetConnectedColumnKey(beam.NodeIDR, beam.NodeRZ,
                                     out lowerColKey, out upperColKey);
                contRebarBeam.ConnectColList.Add(lowerColKey);
                contRebarBeam.ConnectColList.Add(upperColKey);
            }
        }

        /// <summary>
        /// With applyEnd false, ConnectColList is replaced by two entries per element that has a
        /// span: the girder at its start side and at its end side, or 0. With applyEnd true, only
        /// the first and last elements are examined, and a girder goes into the lower slot of the
        /// chain's first or closing column pair only when both slots of that pair are 0.
        /// </summary>
        public static void GetConnectedGirders(Floor floor, ref ContRebarBeam contRebarBeam, bool applyEnd)
        {
            BemEle beam = null;
            BemSpan beamSpan = null;

            int spanKey = 0;

            if (!applyEnd)
            {
                contRebarBeam.ConnectColList.Clear();
            }

            int startIdx = 0;
            int node1 = 0;
            int node2 = 0;

            foreach (int ewBeamKey in contRebarBeam.ContBeamList)
            {
                // IndexOf gives the position because chain members are distinct.
                int i = contRebarBeam.ContBeamList.IndexOf(ewBeamKey);

                if (!applyEnd || i == 0 || i == contRebarBeam.ContBeamList.Count - 1)
                {
                    DBManager.Instance.GetBemEle(ewBeamKey, ref beam);

                    if (floor.BemEleBemSpanMap.TryGetValue(ewBeamKey, out spanKey))
                    {
                        // node1 becomes the end equal to the previously processed element's node2,
                        // node2 the other end. Example: e1 (L=1, R=2) gives node1=1, node2=2; then
                        // e2 (L=3, R=2) gives node1=2, node2=3.
                        node1 = (node1 == 0 || node2 == beam.NodeIDL) ? beam.NodeIDL : beam.NodeIDR;
                        node2 = (node2 == 0 || node1 == beam.NodeIDL) ? beam.NodeIDR : beam.NodeIDL;

                        DBManager.Instance.GetBemSpan(spanKey, ref beamSpan);
                        bool oneSpan = beamSpan.BeamEleIDs.Count == 1;
                        int j = beamSpan.BeamEleIDs.IndexOf(ewBeamKey);
                        // Marks whether the element opens or closes its BemSpan, swapped when
                        // traversed from its right node. Example: span [a, b, c] traversed
                        // forward: a looks for a girder at node1, c at node2, b at neither, so b's
                        // entries are 0.
                        bool leftStc = j == 0;
                        bool rightStc = j == beamSpan.BeamEleIDs.Count - 1;

                        if (node1 == beam.NodeIDR)
                        {
                            leftStc = j == beamSpan.BeamEleIDs.Count - 1;
                            rightStc = j == 0;
                        }

                        if (i == 0 || !applyEnd)
                        {
                            startIdx = i;

                            int connectedGirderKey = 0;
                            if (oneSpan || (!oneSpan && leftStc))
                                connectedGirderKey = GetConnectedGirderFromNode(node1, floor, contRebarBeam);

                            if (!applyEnd)
                            {
                                if (connectedGirderKey != 0)
                                    contRebarBeam.ConnectColList.Add(connectedGirderKey);
                                else
                                    contRebarBeam.ConnectColList.Add(0);
                            }
                            else
                            {
                                if (connectedGirderKey != 0
                                    && contRebarBeam.ConnectColList[startIdx] == 0
                                    && contRebarBeam.ConnectColList[startIdx + 1] == 0)
                                {
                                    contRebarBeam.ConnectColList[startIdx] = connectedGirderKey;
                                }
                            }
                        }

                        if (i == contRebarBeam.ContBeamList.Count - 1 || !applyEnd)
                        {
                            // Index of the closing pair from GetConnectedColumns. Example: 3
                            // elements give 6, the pair for the last element's right node.
                            startIdx = contRebarBeam.ContBeamList.Count * 2;

                            int connectedGirderKey = 0;
                            if (oneSpan || (!oneSpan && rightStc))
                                connectedGirderKey = GetConnectedGirderFromNode(node2, floor, contRebarBeam);

                            if (!applyEnd)
                            {
                                if (connectedGirderKey != 0)
                                    contRebarBeam.ConnectColList.Add(connectedGirderKey);
                                else
                                    contRebarBeam.ConnectColList.Add(0);
                            }
                            else
                            {
                                if (connectedGirderKey != 0
                                    && contRebarBeam.ConnectColList[startIdx] == 0
                                    && contRebarBeam.ConnectColList[startIdx + 1] == 0)
                                {
                                    contRebarBeam.ConnectColList[startIdx] = connectedGirderKey;
                                }
                            }
                        }
                    }
                }
            }
        }

        public static void GetConnectedBeams(Floor floor, ref ContRebarBeam contRebarBeam, bool bReserved)
        {
            // Both end nodes of every element are checked; an interior node shared by two elements
            // keeps its first entry.
            contRebarBeam.ConnectNodeBemEleMap.Clear();

            int connectedBeamEleKey;

            foreach (int ewBeamEle in contRebarBeam.ContBeamList)
            {
                BemEle beam = null;
                DBManager.Instance.GetBemEle(ewBeamEle, ref beam);

                if (GetConnectedBeamFromNode(beam.NodeIDL, floor, contRebarBeam, out connectedBeamEleKey))
                {
                    if(!contRebarBeam.ConnectNodeBemEleMap.ContainsKey(beam.NodeIDL))
                        contRebarBeam.ConnectNodeBemEleMap.Add(beam.NodeIDL, connectedBeamEleKey);
                }
                if (GetConnectedBeamFromNode(beam.NodeIDR, floor, contRebarBeam, out connectedBeamEleKey))
                {
                    if(!contRebarBeam.ConnectNodeBemEleMap.ContainsKey(beam.NodeIDR))
                        contRebarBeam.ConnectNodeBemEleMap.Add(beam.NodeIDR, connectedBeamEleKey);
                }
            }
        }

        public static int GetConnectedGirderFromNode(int nodeKey, Floor floor, ContRebarBeam contRebarBeam)
        {
            BemEle beam = null;
            // Picks the widest girder- or beam-kind element at the node that is not in the chain,
            // by section max width; 0 when none qualify, floor is null or the node has no list.
            // Equal widths keep the earlier candidate.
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

        private static bool GetConnectedBeamFromNode(int nodeKey, Floor floor, ContRebarBeam contRebarBeam, out int iMaxWidthCrossBeamKey)
        {
            iMaxWidthCrossBeamKey = 0;
            // Only beam-kind elements count, compared by strict greater-than from 0, so a max
            // width of 0 or less is never chosen and ties keep the earlier element.
            double mh_max = 0.0;

            T_Key_List nodeBeamKeys;
            if (floor.NodeBemEles.TryGetValue(nodeKey, out nodeBeamKeys))
            {
                foreach (int beamKey in nodeBeamKeys)
                {
                    if (!contRebarBeam.ContBeamList.Contains(beamKey))
                    {
                        BemEle bemEle = null;
                        DBManager.Instance.GetBemEle(beamKey, ref bemEle);
                        if (EntityKindFinder.IsBeam(bemEle.Kind))
                        {
                            BarSection section = null;
                            DBManager.Instance.GetBarSection(bemEle.SecID, ref section);
                            if (section.GetMaxWidth() > mh_max)
                            {
                                iMaxWidthCrossBeamKey = beamKey;
                                mh_max = section.GetMaxWidth();
                            }
                        }
                    }
                }
            }
            // A key of 0 doubles as not found.
            return iMaxWidthCrossBeamKey==0 ? false : true;
        }
    }
}
