/*
 * Groups the stored walls into wall lines. Walls are first bucketed by axis ID, and each axis
 * bucket is then split into sets of walls that touch one another. Each set is saved through
 * DBManager as a WallLine with a running ID from 1. Two walls touch when they are on neighbouring
 * floors and share at least two corner nodes, or are on the same floor and share at least one.
 * Connection is followed outward layer by layer, with one shared list of claimed keys per axis, so
 * every wall of an axis lands in exactly one set and a wall that touches nothing forms a set of
 * its own.
 */
using System;
using System.Collections.Generic;

//(+)0.0.1 갱신완료
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;
//(-)

namespace DataConverter.After
{
    /// <summary>
    /// <para>0.0.1.6</para>
    /// </summary>
    public class GenerateWallLine
    {
        public GenerateWallLine()
        {
        }

        /// <summary>
        /// DBManager must already hold the walls and their wall elements. IDs restart at 1 on each
        /// call.
        /// </summary>
        public static void Execute()
        {
            //axisID별 WallKey 수집
            Dictionary<int, T_Key_List> wallKeyListByAxisIDs = new Dictionary<int, T_Key_List>();
            T_Key_List wallKeys = null;
            int wallKey = 0;
            DBMS.AppDB.DataClass.Model.Wall wall = null;
            // GetWallNextData hands the scan position back through ref and also fills wallKey and
            // wall. The loop stops once the position is no longer positive, so a start position of
            // 0 or less yields no walls and no wall lines.
            int position = DBMS.AppDB.DataClass.DBManager.Instance.GetWallStartPosition();
            while (position > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetWallNextData(ref position, ref wallKey, ref wall);
                // The first wall seen for an axis creates that axis's key list; later walls on the
                // axis are appended in scan order.
                if (wallKeyListByAxisIDs.TryGetValue(wall.AxisID, out wallKeys))
                {
                    wallKeys.Add(wallKey);
                }
                else
                {
                    wallKeys = new T_Key_List();
                    wallKeys.Add(wallKey);
                    wallKeyListByAxisIDs.Add(wall.AxisID, wallKeys);
                }
            }



            // Gathers the connected sets of all axes into one flat list, and the order of this
            // list decides the IDs handed out below.
            List<T_Key_List> wallKeysList = new List<T_Key_List>();

            foreach (KeyValuePair<int, T_Key_List> kvp in wallKeyListByAxisIDs)
            {
                //서로 연결된 WallKey 모음 찾아서 획득함.
                FindConnectedWall(kvp.Value, ref wallKeysList);
            }

            // IDs run 1, 2, 3 and so on in the order the sets were collected, with one WallLine
            // per set.
            int id = 1;
            WallLine wallLineByAxis;
            foreach (T_Key_List wallKeysByAxis in wallKeysList)
            {
                wallLineByAxis = new WallLine();
                wallLineByAxis.WallKeyList.AddRange(wallKeysByAxis);
                wallKeysByAxis.Sort();
                DBMS.AppDB.DataClass.DBManager.Instance.AddWallLine(id, wallLineByAxis);
                id++;
            }
        }

        /// <summary>
        /// Splits one axis's walls into connected sets and appends each set to wallKeysList.
        /// Because the keys are sorted first, each set is started by its smallest unclaimed key.
        /// Example: keys 10, 11 and 12, where 10 and 11 share a node on the same floor and 12
        /// touches neither. Start 10 claims 11, and the next layer from 11 finds nothing new,
        /// giving {10, 11}. Key 11 is then skipped as claimed, and 12 gives {12}.
        /// </summary>
        private static void FindConnectedWall(T_Key_List axisWallKeys, ref List<T_Key_List> wallKeysList)
        {
            // The sort is in place, so the caller's list for this axis is left sorted.
            axisWallKeys.Sort();

            T_Key_List axisWallKeysTemp = new T_Key_List();
            axisWallKeysTemp.DeepCopy(axisWallKeys);

            int startWallKey = 0;
            T_Key_List connectedawllTemp;
            T_Key_List foundWallKeyInThisRecursive = new T_Key_List();
            T_Key_List foundWallKeysInRecursiveLoop = new T_Key_List();
            for (int i = 0; i < axisWallKeys.Count; i++)
            {
                // Once every key of the axis is claimed, no further set can start, so the method
                // returns early.
                if (foundWallKeysInRecursiveLoop.Count >= axisWallKeys.Count)
                    return;

                startWallKey = axisWallKeys[i];
                if (foundWallKeysInRecursiveLoop.Contains(startWallKey))
                    continue;

                connectedawllTemp = new T_Key_List();
                // The start key is claimed before the search so that the search never returns it
                // as its own neighbour.
                foundWallKeysInRecursiveLoop.Add(startWallKey);
                foundWallKeyInThisRecursive = GetConnectedWall(startWallKey, axisWallKeys, foundWallKeysInRecursiveLoop);
                if (foundWallKeyInThisRecursive.Count > 0)
                {
                    connectedawllTemp.Add(startWallKey);
                    connectedawllTemp.AddRange(foundWallKeyInThisRecursive);

                    // Each pass looks only for neighbours of the walls found in the previous pass,
                    // and the expansion ends when a pass claims nothing new.
                    while (true)
                    {
                        T_Key_List foundwallKeys = GetConnectedWall(foundWallKeyInThisRecursive, axisWallKeys, foundWallKeysInRecursiveLoop);
                        if (foundwallKeys.Count <= 0)
                            break;

                        connectedawllTemp.AddRange(foundwallKeys);
                        foundWallKeyInThisRecursive = foundwallKeys;
                    }
                }
                else
                {
                    connectedawllTemp.Add(startWallKey);
                }
                wallKeysList.Add(connectedawllTemp);
            }
        }



        /// <summary>
        /// Returns the walls of the axis that touch wallKey and are not yet in addedWallKeys,
        /// adding each one to addedWallKeys as it is found. Because the claimed list grows during
        /// the scan, a wall is returned at most once, even across successive calls that share the
        /// list.
        /// </summary>
        public static T_Key_List GetConnectedWall(int wallKey, T_Key_List axisWallKeys, T_Key_List addedWallKeys)
        {
            T_Key_List ret = new T_Key_List();

            int floorIdx1, floorIdx2;

            DBMS.AppDB.DataClass.Model.Wall wall = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetWall(wallKey, ref wall);
            T_Key_List nodeList1 = GetNodeListFromWall(wall);
            // The floor comes from the wall's unique key, not from the wall record.
            floorIdx1 = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(wallKey);

            T_Key_List nodeList2;

            foreach (int axialWallKey in axisWallKeys)
            {
                //(+)0.1.1 추가된 Wall은 넘어간다.
                if (addedWallKeys.Contains(axialWallKey))
                    continue;
                //(-)


                DBMS.AppDB.DataClass.DBManager.Instance.GetWall(axialWallKey, ref wall);
                nodeList2 = GetNodeListFromWall(wall);
                floorIdx2 = DBMS.AppDB.DataClass.Const.GetFloorFromUniqueID(axialWallKey);

                // The neighbouring-floor test needs two shared nodes, while the same-floor test
                // needs only one.
                if (IsConnFloor(floorIdx1, floorIdx2) && ExistSameNode(2, nodeList1, nodeList2))
                {
                    ret.Add(axialWallKey);
                    addedWallKeys.Add(axialWallKey);
                }
                else if (floorIdx1 == floorIdx2 && ExistSameNode(1, nodeList1, nodeList2))
                {
                    ret.Add(axialWallKey);
                    addedWallKeys.Add(axialWallKey);
                }
            }

            return ret;
        }

        /// <summary>
        /// Floors are neighbours when they differ by one, or by two with opposite signs. So -1 and
        /// 1 match (gap 2, product -1), while 2 and 4 do not. Floor 0 never matches ±2, because the
        /// product is 0.
        /// </summary>
        private static bool IsConnFloor(int flrKey1, int flrKey2)
        {
            int gap = Math.Abs(flrKey1 - flrKey2);
            return gap == 1 || (gap == 2 && (flrKey1 * flrKey2) < 0);
        }

        /// <summary>
        /// Runs the single-key search for each key in wallKeys and concatenates the results. The
        /// shared addedWallKeys keeps the combined list free of repeats.
        /// </summary>
        public static T_Key_List GetConnectedWall(T_Key_List wallKeys, T_Key_List axisWallKeys, T_Key_List addedWallKeys)
        {
            T_Key_List ret = new T_Key_List();

            T_Key_List connWall;
            foreach (int wallKey in wallKeys)
            {
                connWall = GetConnectedWall(wallKey, axisWallKeys, addedWallKeys);
                ret.AddRange(connWall);
            }

            return ret;
        }

        /// <summary>
        /// 이 벽체모서리 Node KeyList는 다른 벽체와의 교점을 의미하지 않고, 벽체 모퉁이 Node를 의미한다.
        /// </summary>
        private static T_Key_List GetNodeListFromWall(DBMS.AppDB.DataClass.Model.Wall wall)
        {
            // Collects the left and right node of every wall element, without repeats and in
            // first-seen order.
            T_Key_List retList = new T_Key_List();
            DBMS.AppDB.DataClass.Model.WallEle wallEle = null;

            foreach (int wallEleKey in wall.WallEleIDs)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetWallEle(wallEleKey, ref wallEle);

                if (!retList.Contains(wallEle.NodeIDL))
                    retList.Add(wallEle.NodeIDL);
                if (!retList.Contains(wallEle.NodeIDR))
                    retList.Add(wallEle.NodeIDR);
            }

            return retList;
        }

        /// <summary>
        /// True when at least sameNodeCount keys of nodeList1 also appear in nodeList2, stopping as
        /// soon as that many are counted. With the distinct lists from GetNodeListFromWall, this
        /// counts distinct shared nodes.
        /// </summary>
        private static bool ExistSameNode(int sameNodeCount, T_Key_List nodeList1, T_Key_List nodeList2)
        {
            int cnt = 0;
            foreach (int nodeKey in nodeList1)
            {
                if (nodeList2.Contains(nodeKey))
                {
                    cnt++;
                    if (cnt == sameNodeCount)
                        return true;
                }
            }

            return cnt == sameNodeCount;
        }
    }
}
