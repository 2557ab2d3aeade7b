/*
 * Builds, for one node on one floor, the list of members of a chosen kind that end at that node,
 * ordered by the angle toward each member's far end. Genarate takes the floor's key list for the
 * kind from GetMembKeyList and keeps the members that GetHzEntity accepts and that have the node
 * as exactly one end; braces may have it as both. It measures the angle from the node to the
 * member's other end and stores the keys in ascending angle in the floor's per-node dictionary for
 * that kind. An entry is written only when at least one member qualifies, so readers of those
 * dictionaries, like GenerateContinousBeam, check for a missing node first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Section;

namespace DataConverter.After
{
    /// <summary>
    /// 절점에 연결되며 회전각 순서가 정렬된 부재목록을 가지고 있음
    /// </summary>
    public class MembersAroundNodeTools
    {
        public MembersAroundNodeTools()
        {

        }
        /// <summary>
        /// 절점에 연결되며 회전각 순서가 정렬된 부재목록을 가지고 있음
        /// </summary>
        /// <param name="iKind"></param>
        /// <param name="iNodeKey"></param>
        /// <param name="iCurFlr"></param>
        public static void Genarate(int iKind, int iNodeKey, int iCurFlr)
        {
            // Used only to break ties between equal angles.
            Random Irandom = new Random();
            // The floor must exist and contain the node; otherwise nothing is stored.
            Floor pFloor = null;

            /// 층에 절점이 포함되었는지 확인
            if (DBManager.Instance.GetFloor(iCurFlr, ref pFloor) == false
                || pFloor.NodeKeys.Contains(iNodeKey) == false)
            {
                return;
            }

            // 부재목록 설정
            T_Key_List tSelectedKeys = null;
            // A floor with no members of this kind, or a kind outside the five handled ones, ends
            // the call without writing anything.
            if (GetMembKeyList(iKind, pFloor, ref tSelectedKeys) == false)
            {
                return;
            }

            HzEntity bem = null;
            Node pNode = null;
            Node pSubNode = null;
            // Maps angle in degrees to member key; SortedList keeps its keys ascending, which
            // gives the final order.
            SortedList<double, int> bemSectL = new SortedList<double, int>();
            int selectedNodeIDL, selectedNodeIDR, nodeIDj, nodeIDk;
            double dDgree;

            foreach (int iBemKey in tSelectedKeys)
            {
                // Reset so that an entity left over from the previous member is never reused when
                // GetHzEntity fetches nothing.
                bem = null;

                /// 유효한 부재의 종류인지 확인
                if (GetHzEntity(iKind, iBemKey, ref bem) == false)
                {
                    continue;
                }

                /// "선택한 절점"이 수평요소의 자유단인지 확인
                selectedNodeIDL = bem.NodeIDL == iNodeKey ? iNodeKey : 0;
                selectedNodeIDR = bem.NodeIDR == iNodeKey ? iNodeKey : 0;

                // Each selected ID is the node key when that end is the node and 0 otherwise, so
                // both being 0 means the member does not touch the node.
                if (selectedNodeIDL == 0 && selectedNodeIDR == 0)
                {
                    continue;
                }

                // A member with the node at both ends is dropped unless the kind is brace.
                if (selectedNodeIDL != 0 && selectedNodeIDR != 0 && iKind != (int)eObjType.MEMB_BRACE)
                {
                    continue;
                }

                /// 자유단 처리
                if (iNodeKey == bem.NodeIDL)
                {
                    // In both branches nodeIDj is the given node and nodeIDk the far end, so the
                    // angle is taken from the node toward the other end.
                    nodeIDj = bem.NodeIDL;
                    nodeIDk = bem.NodeIDR;
                }
                else
                {
                    nodeIDj = bem.NodeIDR;
                    nodeIDk = bem.NodeIDL;
                }

                /// x축으로 부터 연결되는 부재와의 반자면각 (0~360)
                pNode = null;
                pSubNode = null;
                DBManager.Instance.GetNode(nodeIDj, ref pNode);
                DBManager.Instance.GetNode(nodeIDk, ref pSubNode);
                dDgree = MathTool.Degree(pNode.X, pNode.Y, pSubNode.X, pSubNode.Y);
                // Negative results are shifted by 360 so every angle lies in 0–360; for example
                // -90 becomes 270 and 45 stays 45.
                dDgree = dDgree < 0 ? 360.0d + dDgree : dDgree;

                // SortedList.Add throws on a duplicate key, so a repeated angle gets a random
                // fraction in [0, 1) added, and members with equal angles end up in random order.
                if (bemSectL.ContainsKey(dDgree))
                {
                    dDgree = dDgree + Irandom.NextDouble();
                }
                bemSectL.Add(dDgree, iBemKey);
            }

            /// record에 대입
            T_Key_List res_FilteredBeamL = new T_Key_List();

            if (bemSectL.Count > 0)
            {
                // Values come out in ascending angle order.
                res_FilteredBeamL.AddRange(bemSectL.Values);

                // The list goes to the per-node dictionary of the same kind that GetMembKeyList
                // read from.
                switch (iKind)
                {
                    case (int)eObjType.MEMB_BEMELE:
                        pFloor.NodeBemEles.Add(iNodeKey, res_FilteredBeamL);
                        break;
                    case (int)eObjType.MEMB_BEMSPAN:
                        pFloor.NodeBemSpans.Add(iNodeKey, res_FilteredBeamL);
                        break;
                    case (int)eObjType.MEMB_WALLELE:
                        pFloor.NodeWallEles.Add(iNodeKey, res_FilteredBeamL);
                        break;
                    case (int)eObjType.MEMB_WALL:
                        pFloor.NodeWalls.Add(iNodeKey, res_FilteredBeamL);
                        break;
                    case (int)eObjType.MEMB_BRACE:
                        pFloor.NodeBraces.Add(iNodeKey, res_FilteredBeamL);
                        break;
                }
            }
        }
        //
        // 부재를 구성하는 탄성보 단면의 기본값
        //
        private static bool GetHzEntity(int iKind, int key, ref HzEntity bem)
        {
            // Loads the member as the common HzEntity base of the five kinds; any other kind
            // leaves bem as the caller passed it.
            BemEle pBemEle = null;
            BemSpan pBemSpan = null;
            WallEle pWallEle = null;
            Wall pWall = null;
            Brace pBrace = null;

            switch (iKind)
            {
                case (int)eObjType.MEMB_BEMELE:
                    DBManager.Instance.GetBemEle(key, ref pBemEle);
                    bem = pBemEle;
                    break;
                case (int)eObjType.MEMB_BEMSPAN:
                    DBManager.Instance.GetBemSpan(key, ref pBemSpan);
                    bem = pBemSpan;
                    break;
                case (int)eObjType.MEMB_WALLELE:
                    DBManager.Instance.GetWallEle(key, ref pWallEle);
                    bem = pWallEle;
                    break;
                case (int)eObjType.MEMB_WALL:
                    DBManager.Instance.GetWall(key, ref pWall);
                    bem = pWall;
                    break;
                case (int)eObjType.MEMB_BRACE:
                    DBManager.Instance.GetBrace(key, ref pBrace);
                    bem = pBrace;
                    break;
            }

            BarSection pBarSect = null;
            Thickness pThick = null;

            // A member that was not found or has no section (SecID 0 or less) is rejected.
            if (bem == null || bem.SecID <= 0)
            {
                return false;
            }

            int iSecKey = bem.SecID;

            // Walls and wall elements take their width from a Thickness record and every other
            // kind from a BarSection; a maximum width of 0 or less rejects the member.
            switch (iKind)
            {
                case (int)eObjType.MEMB_WALL:
                case (int)eObjType.MEMB_WALLELE:
                    DBManager.Instance.GetThickness(iSecKey, ref pThick);
                    if (pThick.GetMaxWidth() <= 0.0d)
                    {
                        return false;
                    }
                    break;
				default:
					DBManager.Instance.GetBarSection(iSecKey, ref pBarSect);
					if (pBarSect.GetMaxWidth() <= 0.0d)
    				{
						return false;
					}
					break;
            }

            return true;
        }
        //
        // 해석모델의 부재 Key 리스트
        //
        private static bool GetMembKeyList(int iKind, Floor floor, ref T_Key_List listKey)
        {
            /////////////
            // 부재 키리스트
            switch (iKind)
            {
                case (int)eObjType.MEMB_BEMELE:
                    listKey = floor.BemEleKeys;
                    break;
                case (int)eObjType.MEMB_BEMSPAN:
                    listKey = floor.BemSpanKeys;
                    break;
                case (int)eObjType.MEMB_WALLELE:
                    listKey = floor.WallEleKeys;
                    break;
                case (int)eObjType.MEMB_WALL:
                    listKey = floor.WallKeys;
                    break;
                case (int)eObjType.MEMB_BRACE:
                    listKey = floor.BraceKeys;
                    break;
            }

            // The floor's own list is handed back. An unknown kind leaves listKey as passed, which
            // Genarate passes as null, so the call returns false.
            if (listKey == null || listKey.Count == 0) return false;

            return true;
        }
    }
}
