/*
 * Keeps axis records, each an integer key with an Axis value, in the CBaseClass data pool, and
 * registers the class and six command IDs with DB_CClassInfo when the type is initialized. Read
 * and Write move the records through a binary stream as an "AXIS" tag, a count and key/Axis pairs.
 * The public API reaches the pool only through the Private* wrappers and returns
 * RollbackTransaction() on failure. A second set of methods orders axis keys: axes are grouped by
 * parallel direction, each group is ordered by midpoint distance from its first axis's line, and
 * the groups are concatenated, mostly reading through DBManager.Instance.
 */
using System;
using System.Collections;
using System.IO;
using DBMS.AppDB;
using DBMS.AppDB.DataClass.Types;
using System.Collections.Generic;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassAxis : CBaseClass
    {
        public static ClassAxisInfo m_ClassInfo = new ClassAxisInfo();
        /// <summary>
        /// Static fields initialize in textual order, so the class is registered first and the
        /// command IDs below are then registered against that ID in declaration order.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_AXIS_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_AXIS_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_AXIS_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_AXIS_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_AXIS_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_AXIS_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public ClassAxis()
        {
        }
        ~ClassAxis()
        {

        }
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_AXIS_CMD;
        }
        public override bool Read(BinaryReader myBinaryReader)
        {
            long nStartPos = myBinaryReader.BaseStream.Position;
            String strName = myBinaryReader.ReadString();
            // A missing "AXIS" tag is treated as an empty section and counts as success; the
            // reader goes back to its starting position for the next section.
            if (strName != "AXIS")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // The layout after the tag mirrors Write: an Int32 count, then for each record an
            // Int32 key followed by whatever Axis.Read consumes.
            Int32 nCount = myBinaryReader.ReadInt32();
            DataAxis pDBData = null;
            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    pDBData = new DataAxis();
                    pDBData.m_key = myBinaryReader.ReadInt32();
                    pDBData.m_data = Axis.Read(myBinaryReader);
                    // A rejected insert is turned into an exception so it ends the same way as a
                    // stream error: one message box and a false return. A stored key of 0 gets a
                    // new key from the pool inside PrivateAdd.
                    if (!PrivateAdd(pDBData))
                        throw new ArgumentNullException(pDBData.ToString());
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                    System.Windows.Forms.MessageBox.Show(String.Format("Error occused while reading axis!"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);

                return false;
            }
            return true;
        }
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            // The count is taken before the walk and written ahead of the records, matching what
            // Read expects.
            int nCount = GetCount();
            myBinaryWriter.Write("AXIS");
            myBinaryWriter.Write(nCount);
            //
            int pos = GetStartData();
            // Walks the pool. GetStartData gives the first position, GetNextData fills pDBData and
            // advances the position, and the loop stops once the position is no longer positive.
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataAxis d = (DataAxis)pDBData;
                    myBinaryWriter.Write(d.m_key);
                    d.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }
        //
        // API For External Use
        //
        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }
        /// <summary>
        /// Acts as an upsert. An existing key is updated through PrivateModify, with a key-only
        /// DataAxis naming the old record; a new key is inserted. Either failure returns the result
        /// of RollbackTransaction(). Because PrivateAdd replaces key 0 with a pool-generated key,
        /// Add(0, axis) inserts under a new key when key 0 is not already stored.
        /// </summary>
        public bool Add(int Key, Axis rData)
        {
            DataAxis pDBData = new DataAxis(Key, rData);
            if (PrivateExist(Key))
            {
                //
                // Update
                DataAxis pDBDataOld = new DataAxis(Key);
                if (!PrivateModify(pDBDataOld, pDBData))
                    return RollbackTransaction();
            }
            else
            {
                //
                // Insert
                if (!PrivateAdd(pDBData))
                    return RollbackTransaction();
            }
            return true;
        }
        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);
            return Del(raKey);
        }
        /// <summary>
        /// Null or empty lists give false. One DataAxis is reused with its key changed per item.
        /// The first key that fails to delete stops the loop and returns RollbackTransaction()'s
        /// result, so later keys are not tried.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null) return false;
            int nKeyNum = raKey.Count;
            if (nKeyNum <= 0) return false;
            DataAxis pDBData = new DataAxis();
            for (int i = 0; i < nKeyNum; i++)
            {
                pDBData.m_key = raKey[i];
                if (!PrivateDel(pDBData))
                    return RollbackTransaction();
            }
            return true;
        }
        public int GetCount()
        {
            return DB_GetCount();
        }
        /// <summary>
        /// rData is assigned only on success, so on false it keeps whatever the caller passed in.
        /// </summary>
        public bool Get(int Key, ref Axis rData)
        {
            DataAxis pDBData = new DataAxis(Key);
            if (!PrivateGet(pDBData)) return false;
            rData = pDBData.m_data;
            return true;
        }
        /// <summary>
        /// Found keys are written into paData by key and missing keys are skipped. The return is
        /// paData.Count, which also counts entries the map held before the call. Example: an empty
        /// map and keys {1, 2, 5} where only 5 is missing returns 2.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_Axis_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null)
                return 0;
            Axis pdata = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                bool bGet = Get(paKey[i], ref pdata);
                if (bGet)
                    paData[paKey[i]] = pdata;
            }

            return paData.Count;
        }
        /// <summary>
        /// Keys are appended to whatever raKey already holds, then the whole list is sorted; the
        /// returned count is the number of keys added by this call.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null) return 0;
            int nNum = 0;
            DB_CData pDBData = new DataAxis();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataAxis d = (DataAxis)pDBData;
                    raKey.Add(d.m_key);
                    nNum++;
                }

            }
            raKey.Sort();
            return nNum;
        }
        /// <summary>
        /// Adds every stored record to mapData through its Add method and returns mapData's total
        /// count, including entries it already held. A null map gives 0.
        /// </summary>
        public int GetAllDatas(ref T_Axis_Map mapData)
        {
            if (mapData == null) return 0;
            DB_CData pDBData = new DataAxis();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataAxis d = (DataAxis)pDBData;
                    mapData.Add(d.m_key, d.m_data);
                }

            }
            return mapData.Count;
        }
        /// <summary>
        /// Calls SortingNodesAll on each stored Axis, changing the pooled objects in place.
        /// </summary>
        public void SortingAxisNodesAll()
        {
            DB_CData pDBData = new DataAxis();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataAxis d = (DataAxis)pDBData;
                    d.m_data.SortingNodesAll();
                }

            }
            return;
        }
        // 모든 Axis의 AxisPts를 리스트로 추출
        void CalcAxisCoord(out Dictionary<int, KeyValuePair<Point2D, Point2D>> axisCoordsList)
        {
            // The result maps an axis key to the XY of its first and last node IDs, read through
            // DBManager.Instance. Axes with fewer than two node IDs are left out, so later lookups
            // by their keys fail. An empty pool gives an empty dictionary.
            axisCoordsList = new Dictionary<int, KeyValuePair<Point2D, Point2D>>();
            if (GetCount() == 0) return;
            Node startNode = null;
            Node endNode = null;
            T_Key_List listAxisKeys = new T_Key_List();
            Axis axisData = null;
            int axisKey = 0;
            int nPos = DB_GetStart();
            DB_CData pDBData = null;
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataAxis d = pDBData as DataAxis;
                    axisKey = d.m_key;
                    axisData = d.m_data;
                }
                if (axisData.NodeIDs.Count >= 2)
                {
                    DBManager.Instance.GetNode(axisData.NodeIDs[0], ref startNode);
                    DBManager.Instance.GetNode(axisData.NodeIDs[axisData.NodeIDs.Count - 1], ref endNode);

                    KeyValuePair<Point2D, Point2D> axisPts = new KeyValuePair<Point2D, Point2D>(new Point2D(startNode.X, startNode.Y), new Point2D(endNode.X, endNode.Y));

                    axisCoordsList.Add(axisKey, axisPts);
                }

            }
        }
        // 각 방향별로 그룹을 정리 fullaxiskeylist
        public T_Key_List GetSortedAxisKeyList()
        {
            // Groups every axis key from DBManager by direction, sorts each group and returns all
            // keys flattened. Each round takes the first remaining key as reference, moves every
            // parallel axis into its group, and names the group X or Y with a shared running
            // index. The groups are stored in a SortedList, so output order follows the string
            // order of the names: all X groups come before Y groups, and "X10" comes before "X2".
            Axis axisData = null;
            Axis axisRefData = null;
            T_Key_List listAxisKeys = new T_Key_List();
            // axis direction별로 그룹을 정해서 정리해 둔다. "X0", "Y2" 등
            SortedList<string, T_Key_List> listGroupAxis = new SortedList<string, T_Key_List>();
            int groupIndex = 0; // X or Y둘다 사용할 수 있는 group index
            // 모든 axis 정보를 가져옴
            DBManager.Instance.GetAxisAllKeys(ref listAxisKeys);
            Node nodeRef = null;
            while (listAxisKeys.Count > 0)
            {
                T_Key_List listAxis = new T_Key_List();
                int refAxisKey = listAxisKeys[0];
                DBManager.Instance.GetAxis(refAxisKey, ref axisRefData);

                // 그룹에 첫 번재 호를 추가한다.
                listAxis.Add(refAxisKey);
                listAxisKeys.RemoveAt(0);

                Point2D refAxisPtStart = new Point2D(axisRefData.StartNode().X, axisRefData.StartNode().Y);
                Point2D refAxisPtEnd = new Point2D(axisRefData.EndNode().X, axisRefData.EndNode().Y);
                // When the reference has no more than two node IDs, the short span is kept as its
                // direction.
                if (Geo2D.GetDistance(refAxisPtStart, refAxisPtEnd) < 9) // 원호일 경우 length값이 작으므로 다음 노드를 쓰게 함
                {
                    if (axisRefData.NodeIDs.Count > 2) // 원호이고, 분할된 노드가 2개 이상일 경우
                    {
                        DBManager.Instance.GetNode(axisRefData.NodeIDs[axisRefData.NodeIDs.Count - 2], ref nodeRef);
                        refAxisPtEnd = new Point2D(nodeRef.X, nodeRef.Y);
                    }
                }

                // 비교할 다른축들과 비교
                for (int i = listAxisKeys.Count - 1; i >= 0; i--)
                {
                    // The scan runs backwards so RemoveAt(i) only shifts entries already visited.
                    int key = listAxisKeys[i];
                    DBManager.Instance.GetAxis(key, ref axisData);

                    Point2D axisDataPtStart = new Point2D(axisData.StartNode().X, axisData.StartNode().Y);
                    Point2D axisDataPtEnd = new Point2D(axisData.EndNode().X, axisData.EndNode().Y);

                    if (Geo2D.GetDistance(axisDataPtStart, axisDataPtEnd) < 9) // 원호일 경우 length값이 작으므로 다음 노드를 쓰게 함
                    {
                        if (axisData.NodeIDs.Count > 2) // 원호이고, 분할된 노드가 2개 이상일 경우
                        {
                            DBManager.Instance.GetNode(axisData.NodeIDs[axisData.NodeIDs.Count - 2], ref nodeRef);
                            axisDataPtEnd = new Point2D(nodeRef.X, nodeRef.Y);
                        }
                    }

                    // 축, 곡선 구분없이 방향을 체크함
                    if (Geo2D.IsParallel(refAxisPtStart, refAxisPtEnd, axisDataPtStart, axisDataPtEnd))
                    {
                        listAxis.Add(key);
                        listAxisKeys.RemoveAt(i);
                    }
                }

                // 수평/수직(X/Y)에 따라 그룹명을 구분하게 한다.
                string groupName = string.Empty;


                // 수평/수직 판단을 위해 각 축의 첫 번째 노드로 벡터 만들기
                if (listAxis.Count > 1)
                {
                    AxisSorting(ref listAxis, IsPositiveDirection(listAxis));
                }
                if (listAxis.Count > 0)
                {
                    int firstAxisKey = listAxis[0];
                    DBManager.Instance.GetAxis(firstAxisKey, ref axisData);
                    int startNodeKey = axisData.NodeIDs[0];
                    int endNodeKey = axisData.NodeIDs[axisData.NodeIDs.Count - 1];
                    Node startNode = null;
                    Node endNode = null;
                    DBManager.Instance.GetNode(startNodeKey, ref startNode);
                    DBManager.Instance.GetNode(endNodeKey, ref endNode);

                    Point2D axisStart = new Point2D(startNode.X, startNode.Y);
                    Point2D axisEnd = new Point2D(endNode.X, endNode.Y);
                    Vector2D axisDir = new Vector2D(axisStart, axisEnd);

                    // Example, if GetRadian gives the signed angle of a direction: an axis from
                    // (0,0) to (10,0) turned left 90° points along +Y, so |angle| = π/2 and the
                    // group is named X. An axis from (0,0) to (0,10) turns to −X, so |angle| = π
                    // and it is named Y.
                    double dir = Math.Abs(axisDir.RotateL90.GetRadian);
                    if (dir <= Math.PI / 4 || dir >= Math.PI * 3/4)
                    {
                        groupName = string.Format("Y{0}", groupIndex++);
                    }
                    else
                    {
                        groupName = string.Format("X{0}", groupIndex++);
                    }
                    // groupIndex rises for every group whichever letter it gets, so names never
                    // repeat and Add does not throw.
                    listGroupAxis.Add(groupName, listAxis);
                }
            }
            // sortedList에서 축 번호만 필요하므로 모두 하나의 리스트에 넣어버린다.
            T_Key_List listFullAxisKeys = new T_Key_List();
            foreach (T_Key_List keyList in listGroupAxis.Values)
                listFullAxisKeys.AddRange(keyList);

            return listFullAxisKeys;
        }
        // 축하나의 그룹에서 세트로 가져오는 부분까지만 함수화시킴
        T_Key_List CalcParrallelAxisGroups(T_Key_List listAxisIDs, Dictionary<int, KeyValuePair<Point2D, Point2D>> axisCoordsList)
        {
            // Takes the first key of listAxisIDs as reference and removes it, and every axis
            // parallel to it, from the caller's list. Returns them sorted with AxisSorting when
            // there are two or more. The list must not be empty, and each key must be present in
            // axisCoordsList or the dictionary indexer throws.
            T_Key_List listRet = null;

            listRet = new T_Key_List();
            int nKey = listAxisIDs[0];
            KeyValuePair<Point2D, Point2D> refAxisCoord = axisCoordsList[nKey];
            listRet.Add(nKey);
            listAxisIDs.RemoveAt(0);

            for (int i = listAxisIDs.Count - 1; i >= 0; i--)
            {
                int testKey = listAxisIDs[i];
                KeyValuePair<Point2D, Point2D> testCoordData = axisCoordsList[testKey];

                // 평행한 놈은 순서를 보장받지 못하므로, 방향에 따라서 sorting해 준다.
                if (Geo2D.IsParallel(testCoordData.Key, testCoordData.Value, refAxisCoord.Key, refAxisCoord.Value))
                {
                    listRet.Add(testKey);
                    listAxisIDs.RemoveAt(i);
                }
            }

            if (listRet.Count > 1)
                AxisSorting(ref listRet, IsPositiveDirection(listRet));

            return listRet;
        }
        /// <summary>
        /// Direction of one axis from its start node to its end node, tested by the four-value
        /// overload.
        /// </summary>
        bool IsPositiveDirection(int axisKey)
        {
            Axis refAxis = new Axis();
            Get(axisKey, ref refAxis);
            Node axisStartNode = refAxis.StartNode();
            Node axisEndnode = refAxis.EndNode();

            return IsPositiveDirection(axisStartNode.X, axisStartNode.Y, axisEndnode.X, axisEndnode.Y);
        }
        /// <summary>
        /// Compares the midpoints of the first two axes in the list, so the list needs at least two
        /// keys.
        /// </summary>
        bool IsPositiveDirection(T_Key_List axisKeys)
        {
            double indexServeX1 = 0;
            double indexServeX2 = 0;
            double indexServeY1 = 0;
            double indexServeY2 = 0;

            CalcCenterAxis(axisKeys[0], ref indexServeX1, ref indexServeY1);
            CalcCenterAxis(axisKeys[1], ref indexServeX2, ref indexServeY2);

            return IsPositiveDirection(indexServeX1, indexServeY1, indexServeX2, indexServeY2);
        }
        bool IsPositiveDirection(double x1, double y1, double x2, double y2)
        {
            // True when the x and y changes have the same sign or either is zero: (0,0)→(5,3)
            // gives 15 ≥ 0, true; (0,0)→(5,−3) gives −15, false.
            return (x2 - x1) * (y2 - y1) >= 0 ? true : false;
        }
        void AxisSorting(ref T_Key_List axisKeys, bool isPositive)
        {
            Axis axis = new Axis();
            // The first key's axis is the reference line. Every axis, including the reference, is
            // measured by the distance from its midpoint to that line. If the reference's start
            // and end X differ the keys are sorted by ascending distance; otherwise they are
            // sorted descending.
            DBManager.Instance.GetAxis(axisKeys[0], ref axis);
            double startX = axis.StartNode().X;
            double startY = axis.StartNode().Y;
            double endX = axis.EndNode().X;
            double endY = axis.EndNode().Y;

            DoubleList dList = new DoubleList();
            double cenX = 0;
            double cenY = 0;
            for (int i = 0; i < axisKeys.Count; i++)
            {
                // 타원 등에 대응하기 위해 refAxis의 시작, 끝점을 잇는 중심축과의 거리로 판단한다.
                // 시작점, 끝점으로 계산하지 않으니 평행하지 않은 축에서도 그룹별로Sorting됨
                // 중심값으로 계산하니 방향이 섞여있어도 완벽히 Sorting됨 (wEarthquakeForceSeries.Axis[14] - wEarthquakeForceSeries.Axis[15])
                CalcCenterAxis(axisKeys[i], ref cenX, ref cenY);
                double dist = Geo2D.GetLength(startX, startY, endX, endY, cenX, cenY);

                dList.Add(dist);
            }
            // X축 정렬시에는 1,2 로 정렬되는게 맞지만 시작, 끝 점이 Y가 같기때문에 오름차순으로 정렬됨.
            if (startX != endX)
                SortingDoubleList(dList, ref axisKeys);
            else
                ReverseSortingDoubleList(dList, ref axisKeys);
        }
        /// <summary>
        /// Bubble sort by ascending distance that swaps keyList in step with dList, so both must
        /// have the same length; the strict &lt; keeps equal values in their order. Example:
        /// distances [3,1,2] with keys [a,b,c] become [1,2,3] with [b,c,a].
        /// </summary>
        void SortingDoubleList(DoubleList dList, ref T_Key_List keyList)
        {
            for (int i = 0; i < dList.Count; i++)
            {
                for (int j = dList.Count - 1; j >= i + 1; j--)
                {
                    double nRet = dList[j];
                    double nNext = dList[j - 1];

                    int nKeyRet = keyList[j];
                    int nKeyNext = keyList[j - 1];


                    if (nRet < nNext)
                    {
                        dList[j] = nNext;
                        dList[j - 1] = nRet;
                        keyList[j] = nKeyNext;
                        keyList[j - 1] = nKeyRet;
                    }
                }
            }
        }
        /// <summary>
        /// Same bubble sort with &gt;, giving descending distance. Example: [3,1,2] with [a,b,c]
        /// becomes [3,2,1] with [a,c,b].
        /// </summary>
        void ReverseSortingDoubleList(DoubleList dList, ref T_Key_List keyList)
        {
            for (int i = 0; i < dList.Count; i++)
            {
                for (int j = dList.Count - 1; j >= i + 1; j--)
                {
                    double nRet = dList[j];
                    double nNext = dList[j - 1];

                    int nKeyRet = keyList[j];
                    int nKeyNext = keyList[j - 1];

                    // 수평, 수직축에 따라 sorting을 반대로 해야 축이 { 1, 3, 2 ...이렇게 뒤죽박죽이어도 잘 맞게 된다.
                    if (nRet > nNext)
                    {
                        dList[j] = nNext;
                        dList[j - 1] = nRet;
                        keyList[j] = nKeyNext;
                        keyList[j - 1] = nKeyRet;
                    }
                }
            }
        }
        // StdMIddas 에서만 사용하는 API함수 따로 Class를 만들기 부적합하여 Axis에 여기서만 추가해서 사용하자.
        public void SortingAxisByOrder(string dir, ref T_Key_List axisKeys)
        {
            // 모든 축의 좌표를 미리 계산해 저장해 두자
            Dictionary<int, KeyValuePair<Point2D, Point2D>> axisCoordsList;
            // Coordinates are computed once for all axes. Groups are then peeled off axisKeys
            // until it is empty; each call removes at least its reference key, so the loop ends.
            // The groups are written back into axisKeys in the order they were formed.
            CalcAxisCoord(out axisCoordsList);

            T_KeyList_List listAxisGroupList = new T_KeyList_List();
            #region 그룹화
            // 우선 그룹 단위로 정렬시켜 보자
            while (axisKeys.Count > 0)
            {
                T_Key_List listAxis = CalcParrallelAxisGroups(axisKeys, axisCoordsList);
                listAxisGroupList.Add(listAxis);
            }
            #endregion
            #region group정렬
            // group을 1차원 list로 합친다
            axisKeys.Clear();
            foreach (T_Key_List keyList in listAxisGroupList)
            {
                axisKeys.AddRange(keyList);
            }
            #endregion
        }
        // Axis 클래스에도 유틸함수와 중복되지만 StdMidas에서 테스트 용으로 필요하므로 4줄만 넣어둠.
        private void CalcCenterAxis(int key, ref double x, ref double y)
        {
            // Leaves x and y unchanged when the axis has no node IDs, so callers reusing variables
            // keep the previous midpoint. Example: end nodes (0,0) and (10,4) give (5,2).
            Axis tempAxis = null;
            DBManager.Instance.GetAxis(key, ref tempAxis);

            if (tempAxis.NodeIDs.Count == 0)
                return;

            // 지진 하중의 경우 벽식 축을 넣기 위해 축의 시작 끝의 중심으로 찾아야 할 수도 있다.
            x = (tempAxis.StartNode().X + tempAxis.EndNode().X) / 2;
            y = (tempAxis.StartNode().Y + tempAxis.EndNode().Y) / 2;
        }
        /// <summary>
        /// Sorts all of dList ascending while swapping keys only inside keyList[startKeyIndex ..
        /// startKeyIndex+count−1]. Each dList index j is paired with a key index nCheck counted
        /// down from the window's end, which lines up only when dList.Count equals count. Example:
        /// count 3 and startKeyIndex 4 pair j=2 with key 6 and j=1 with key 5.
        /// </summary>
        void SortingDoubleList(DoubleList dList, ref T_Key_List keyList, int startKeyIndex, int count)
        {
            DoubleList lastDList = new DoubleList();

            for (int i = 0; i < dList.Count; i++)
            {
                int nCheck = startKeyIndex + count - 1;
                for (int j = dList.Count - 1; j >= i + 1; j--)
                {
                    double nRet = dList[j];
                    double nNext = dList[j - 1];

                    int nKeyRet = keyList[nCheck];
                    int nKeyNext = keyList[nCheck - 1];


                    if (nRet < nNext)
                    {
                        dList[j] = nNext;
                        dList[j - 1] = nRet;
                        keyList[nCheck] = nKeyNext;
                        keyList[nCheck - 1] = nKeyRet;
                    }
                    nCheck--;
                }
            }
        }
        /// <summary>
        /// Same windowed pass as the overload above, using the same &lt; test, so it also orders
        /// ascending.
        /// </summary>
        void ReverseSortingDoubleList(DoubleList dList, ref T_Key_List keyList, int startKeyIndex, int count)
        {
            DoubleList lastDList = new DoubleList();

            for (int i = 0; i < dList.Count; i++)
            {
                int nCheck = startKeyIndex + count - 1;
                for (int j = dList.Count - 1; j >= i + 1; j--)
                {
                    double nRet = dList[j];
                    double nNext = dList[j - 1];

                    int nKeyRet = keyList[nCheck];
                    int nKeyNext = keyList[nCheck - 1];

                    if (nRet < nNext)
                    {
                        dList[j] = nNext;
                        dList[j - 1] = nRet;
                        keyList[nCheck] = nKeyNext;
                        keyList[nCheck - 1] = nKeyRet;
                    }
                    nCheck--;
                }
            }
        }
        //
        // API For Internal Use
        //
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Attribute lists live on the pool's m_pList; a pool without one gives false.
            DataPoolAxis pPool = (DataPoolAxis)m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return pPool.m_pList.GetList(Key, ref rpList);
        }
        public int GetStartData()
        {

            return DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
        internal bool PrivateAdd(DataAxis pDBData)
        {
            if (pDBData == null)
                return false;
            // Key 0 means "assign one": the pool's GetStartNum supplies the key, written back into
            // pDBData so the caller sees it.
            if (pDBData.m_key == 0)
                pDBData.m_key = ((DataPoolAxis)m_pDataPool).GetStartNum();

            if (!DB_Insert(pDBData))
                return RollbackTransaction();

            return true; ;
        }
        internal bool PrivateDel(DataAxis pDBData)
        {
            if (!DB_Delete(pDBData))
                return false;
            return true;
        }
        internal bool PrivateModify(DataAxis pDBDataOld, DataAxis pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool PrivateGet(DataAxis pDBData)
        {
            if (!DB_Get(pDBData))
                return false;
            return true;
        }
        /// <summary>
        /// Existence is checked with a full DB_Get on a key-only record.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataAxis pDBData = new DataAxis(Key);
            return DB_Get(pDBData);
        }
        /// <summary>
        /// Hook that accepts every deletion and does nothing.
        /// </summary>
        internal bool OnPrivateDel(DataAxis pDBData)
        {
            return true;
        }
    }
}
