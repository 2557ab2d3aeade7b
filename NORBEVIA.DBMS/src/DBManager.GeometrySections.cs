/*
 * Exposes the points, lines, nodes, axes, materials, bar sections, thicknesses, isolated footing
 * types and column break records of the database through one façade, each table handled by its own
 * tool object. Nearly every method first calls the tool's ConnectToDB with the shared database
 * field and then delegates to it, so the tool works against whatever database is current at call
 * time. Traversal uses a start/next cursor: a Start call connects and returns a position, and each
 * NextData call advances that position without reconnecting. The axis section adds geometry on top
 * of the tool: it finds axes parallel to a given one and orders them by centre point along one
 * coordinate, breaking near-ties by the other.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass {
    public partial class DBManager {
        /// <summary>
        /// Collects the distinct ReferenceWallFloorKey values of all floors into raKey and returns
        /// true when at least one was found; raKey is always replaced with a new list, so nothing
        /// the caller passed in survives.
        /// </summary>
        public bool GetWallNormalFloorAllKeys(out T_Key_List raKey) {
            var checkKeys = new T_Key_List();
            // Gathers the keys of every floor first; the loop below reads each floor by key rather
            // than walking the floor table directly.
            GetFloorAllKeys(ref checkKeys);
            // One Floor variable is reused for every key, since GetFloor fills it by reference on
            // each call.
            Floor floor = null;
            raKey = new T_Key_List();
            foreach (var floorKey in checkKeys) {
                // A floor that cannot be read is skipped rather than ending the scan, so one bad
                // key does not lose the others.
                if (!GetFloor(floorKey, ref floor))
                    continue;
                // Duplicates are dropped and the order of first appearance is kept: floors
                // referencing 7, 7 and 9 give the list [7, 9].
                if (!raKey.Contains(floor.ReferenceWallFloorKey))
                    raKey.Add(floor.ReferenceWallFloorKey);
            }

            // False here means either no floors were read or the list stayed empty.
            return raKey.Count > 0;
        }
        #region Pont
        /// <summary>
        /// Pont records are read and written by pontTool; the binary layout belongs to that tool,
        /// and this class only makes sure it is connected to the current database first.
        /// </summary>
        internal bool ReadPont(BinaryReader myBinaryReader) {
            pontTool.ConnectToDB(database);
            return pontTool.Read(myBinaryReader);
        }

        internal bool WritePont(BinaryWriter myBinaryWriter) {
            pontTool.ConnectToDB(database);
            return pontTool.Write(myBinaryWriter);
        }
        /// <summary>
        /// The key is supplied by the caller; whether a duplicate key is rejected or overwritten is
        /// decided by pontTool.Add, whose result is passed back.
        /// </summary>
        public bool AddPont(int Key,          Pont       rData) {
            pontTool.ConnectToDB(database);
            return pontTool.Add(Key, rData);
        }

        public bool DelPont(int           Key) {
            pontTool.ConnectToDB(database);
            return pontTool.Del(Key);
        }

        public bool DelPont(T_Key_List raKey) {
            pontTool.ConnectToDB(database);
            return pontTool.Del(raKey);
        }

        public int GetPontCount() {
            pontTool.ConnectToDB(database);
            return pontTool.GetCount();
        }

        public bool GetPont(int    Key, ref Pont                rData) {
            pontTool.ConnectToDB(database);
            return pontTool.Get(Key, ref rData);
        }

        /// <summary>
        /// Unlike the list getters of the later sections, the key list is passed by reference here,
        /// so the tool can replace or fill it as well as the data list.
        /// </summary>
        public int GetPontList(ref        T_Key_List  paKey, ref T_Pont_List paData) {
            pontTool.ConnectToDB(database);
            return pontTool.GetList(ref paKey, ref paData);
        }

        public int GetPontKeyList(ref T_Key_List raKey) {
            pontTool.ConnectToDB(database);
            return pontTool.GetKeyList(ref raKey);
        }

        public bool GetPontAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            pontTool.ConnectToDB(database);
            return pontTool.GetAttrList(Key, ref rpList);
        }

        /// <summary>
        /// Returns the cursor used with GetPontNextData; callers loop while the position stays
        /// above zero, as GetParallelAxis does for axes.
        /// </summary>
        public int GetPontStartPosition() {
            pontTool.ConnectToDB(database);
            return pontTool.GetStartData();
        }

        /// <summary>
        /// Does not reconnect, so it relies on the connection made by GetPontStartPosition; when
        /// the tool yields no record, iKey and rData keep their previous values and only rPos tells
        /// the caller where it stands.
        /// </summary>
        public void GetPontNextData(ref int rPos, ref int iKey, ref Pont rData) {
            DB_CData data = null;

            pontTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                // The record handed back by the tool is expected to be a DataPont, whose key and
                // payload are copied out to the caller.
                var         dataPont = data as DataPont;
                iKey = dataPont.m_key;
                rData = dataPont.m_data;
            }
        }
#endregion //Pont

#region Line
        /// <summary>
        /// Line records follow the same connect-then-delegate pattern as Pont, using lineTool.
        /// </summary>
        internal bool ReadLine(BinaryReader myBinaryReader) {
            lineTool.ConnectToDB(database);
            return lineTool.Read(myBinaryReader);
        }

        internal bool WriteLine(BinaryWriter myBinaryWriter) {
            lineTool.ConnectToDB(database);
            return lineTool.Write(myBinaryWriter);
        }

        public bool AddLine(int Key,       Line       rData) {
            lineTool.ConnectToDB(database);
            return lineTool.Add(Key, rData);
        }

        public bool DelLine(int           Key) {
            lineTool.ConnectToDB(database);
            return lineTool.Del(Key);
        }

        public bool DelLine(T_Key_List raKey) {
            lineTool.ConnectToDB(database);
            return lineTool.Del(raKey);
        }

        public int GetLineCount() {
            lineTool.ConnectToDB(database);
            return lineTool.GetCount();
        }

        public bool GetLine(int    Key, ref Line               rData) {
            lineTool.ConnectToDB(database);
            return lineTool.Get(Key, ref rData);
        }

        public int GetLineList(ref        T_Key_List  paKey, ref T_Line_List paData) {
            lineTool.ConnectToDB(database);
            return lineTool.GetList(ref paKey, ref paData);
        }

        public int GetLineKeyList(ref T_Key_List raKey) {
            lineTool.ConnectToDB(database);
            return lineTool.GetKeyList(ref raKey);
        }

        public bool GetLineAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            lineTool.ConnectToDB(database);
            return lineTool.GetAttrList(Key, ref rpList);
        }

        public int GetLineStartPosition() {
            lineTool.ConnectToDB(database);
            return lineTool.GetStartData();
        }

        /// <summary>
        /// Same cursor contract as GetPontNextData: no reconnect, and the outputs stay unchanged
        /// when no record is returned.
        /// </summary>
        public void GetLineNextData(ref int rPos, ref int iKey, ref Line rData) {
            DB_CData data = null;

            lineTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                var         dataLine = data as DataLine;
                iKey = dataLine.m_key;
                rData = dataLine.m_data;
            }
        }
#endregion //Line

#region Node
        /// <summary>
        /// Node records follow the same pattern through nodeTool, with an extra existence check and
        /// bulk reads into a map.
        /// </summary>
        internal bool ReadNode(BinaryReader myBinaryReader) {
            nodeTool.ConnectToDB(database);
            return nodeTool.Read(myBinaryReader);
        }

        internal bool WriteNode(BinaryWriter myBinaryWriter) {
            nodeTool.ConnectToDB(database);
            return nodeTool.Write(myBinaryWriter);
        }

        public bool ExistNode(int Key) {
            nodeTool.ConnectToDB(database);
            return nodeTool.Exist(Key);
        }

        /// <summary>
        /// Keeps maxNodeNum at the largest Num ever added so later code can hand out a number above
        /// it: with a maximum of 12, adding Num 15 raises it to 15, while Num 8 leaves it at 12;
        /// the maximum is raised before the tool's Add runs, whatever that call returns.
        /// </summary>
        public bool AddNode(int Key, Node rData) {
            // for unique node number

            maxNodeNum = rData.Num > maxNodeNum ? rData.Num : maxNodeNum;

            nodeTool.ConnectToDB(database);
            return nodeTool.Add(Key, rData);
        }

        public bool DelNode(int           Key) {
            nodeTool.ConnectToDB(database);
            return nodeTool.Del(Key);
        }

        public bool DelNode(T_Key_List raKey) {
            nodeTool.ConnectToDB(database);
            return nodeTool.Del(raKey);
        }

        public int GetNodeCount() {
            nodeTool.ConnectToDB(database);
            return nodeTool.GetCount();
        }

        public bool GetNode(int    Key, ref Node               rData) {
            nodeTool.ConnectToDB(database);
            return nodeTool.Get(Key, ref rData);
        }

        /// <summary>
        /// The key list is passed by value here, so the tool reads the requested keys and only
        /// paData is filled for the caller.
        /// </summary>
        public int GetNodes(T_Key_List paKey, ref T_Node_List paData) {
            nodeTool.ConnectToDB(database);
            return nodeTool.GetList(paKey, ref paData);
        }

        public int GetNodeAllKeys(ref T_Key_List raKey) {
            nodeTool.ConnectToDB(database);
            return nodeTool.GetKeyList(ref raKey);
        }

        /// <summary>
        /// Returns every node keyed in a map, useful when the caller needs lookups by key rather
        /// than an ordered list.
        /// </summary>
        public int GetNodeAllDatas(ref T_Node_Map mapData) {
            nodeTool.ConnectToDB(database);
            return nodeTool.GetAllDatas(ref mapData);
        }

        public bool GetNodeAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            nodeTool.ConnectToDB(database);
            return nodeTool.GetAttrList(Key, ref rpList);
        }

        public int GetNodeStartPosition() {
            nodeTool.ConnectToDB(database);
            return nodeTool.GetStartData();
        }

        /// <summary>
        /// Same cursor contract as the other NextData methods; it depends on GetNodeStartPosition
        /// having connected the tool.
        /// </summary>
        public void GetNodeNextData(ref int rPos, ref int iKey, ref Node rData) {
            DB_CData data = null;
            nodeTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                var         dataNode = data as DataNode;
                iKey = dataNode.m_key;
                rData = dataNode.m_data;
            }
        }

        /// <summary>
        /// Renumbering of nodes is done inside nodeTool; this only binds it to the current database
        /// first.
        /// </summary>
        public void SortingNodeNumber() {
            nodeTool.ConnectToDB(database);
            nodeTool.SortingNodeNumber();
        }
        #endregion Node

#region Axis
        /// <summary>
        /// Axis records use axisTool, and this section adds the parallel-axis search and the
        /// centre-point ordering used by it.
        /// </summary>
        internal bool ReadAxis(BinaryReader myBinaryReader) {
            axisTool.ConnectToDB(database);
            return axisTool.Read(myBinaryReader);
        }

        internal bool WriteAxis(BinaryWriter myBinaryWriter) {
            axisTool.ConnectToDB(database);
            return axisTool.Write(myBinaryWriter);
        }

        public bool ExistAxis(int Key) {
            axisTool.ConnectToDB(database);
            return axisTool.Exist(Key);
        }

        public bool AddAxis(int Key, Axis rData) {
            axisTool.ConnectToDB(database);
            return axisTool.Add(Key, rData);
        }

        public bool DelAxis(int           Key) {
            axisTool.ConnectToDB(database);
            return axisTool.Del(Key);
        }

        public bool DelAxis(T_Key_List raKey) {
            axisTool.ConnectToDB(database);
            return axisTool.Del(raKey);
        }

        /// <summary>
        /// Unlike the other counters, this one returns 0 without touching the tool when no database
        /// is attached.
        /// </summary>
        public int GetAxisCount() {
            if (database == null)
                return 0;
            axisTool.ConnectToDB(database);
            return axisTool.GetCount();
        }

        /// <summary>
        /// Returns an empty string when the key does not resolve to an axis, so callers can show
        /// the result without a null check.
        /// </summary>
        public string GetAxisName(int axisKey) {
            var axisName = string.Empty;
            Axis selectedAxis = null;
            if (GetAxis(axisKey, ref selectedAxis))
                axisName = selectedAxis.Name;
            return axisName;
        }

        public bool GetAxis(int    Key, ref Axis               rData) {
            axisTool.ConnectToDB(database);
            return axisTool.Get(Key, ref rData);
        }

        public int GetAxiss(T_Key_List paKey, ref T_Axis_List paData) {
            axisTool.ConnectToDB(database);
            return axisTool.GetList(paKey, ref paData);
        }

        public int GetAxisAllKeys(ref T_Key_List raKey) {
            axisTool.ConnectToDB(database);
            return axisTool.GetKeyList(ref raKey);
        }

        public int GetAxisAllDatas(ref T_Axis_Map mapData) {
            axisTool.ConnectToDB(database);
            return axisTool.GetAllDatas(ref mapData);
        }

        public bool GetAxisAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            axisTool.ConnectToDB(database);
            return axisTool.GetAttrList(Key, ref rpList);
        }

        /// <summary>
        /// Returns -1 when the tool cannot connect; because traversal loops run only while the
        /// position is above zero, a failed connect yields an empty walk instead of a read from an
        /// unconnected tool.
        /// </summary>
        public int GetAxisStartPosition() {
            if (!axisTool.ConnectToDB(database))
                return -1;

            return axisTool.GetStartData();
        }

        /// <summary>
        /// Same cursor contract as the other NextData methods; it depends on GetAxisStartPosition
        /// having connected the tool.
        /// </summary>
        public void GetAxisNextData(ref int rPos, ref int iKey, ref Axis rData) {
            DB_CData data = null;
            axisTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                var         dataAxis = data as DataAxis;
                iKey = dataAxis.m_key;
                rData = dataAxis.m_data;
            }
        }

        /// <summary>
        /// Node ordering within each axis is carried out by axisTool for every axis at once.
        /// </summary>
        public void SortingAxisNodesAll() {
            axisTool.ConnectToDB(database);
            axisTool.SortingAxisNodesAll();
        }

        /// <summary>
        /// The order string and the resulting key ordering are interpreted by axisTool; keyList is
        /// passed by reference so the tool can rearrange it in place.
        /// </summary>
        public void SortingAxisByOrder(string order, ref T_Key_List keyList) {
            axisTool.ConnectToDB(database);
            axisTool.SortingAxisByOrder(order, ref keyList);
        }

        /// <summary>
        /// Fills keyList with every visible axis whose direction matches the axis at axisKey,
        /// orders them, and returns true only when two or more were found; the selected axis itself
        /// matches its own direction and so is part of the result unless it is hidden.
        /// </summary>
        public bool GetParallelAxis(int axisKey, ref T_Key_List keyList) {
            // Cleared first so a failed search never leaves keys from a previous call in the
            // caller's list.
            keyList.Clear();

            var selectedAxis = new Axis();

            axisTool.ConnectToDB(database);
            // The selected axis is read into a freshly created Axis so its start and end points
            // can be taken below.
            axisTool.Get(axisKey, ref selectedAxis);

            Point2D selectedStPos = selectedAxis.GetStartPoint();
            Point2D selectedEdPos = selectedAxis.GetEndPoint();

            // The direction is the angle of the vector from start point to end point, as computed
            // by Geo2D.GetAngle.
            var dir = Geo2D.GetAngle(selectedEdPos.x - selectedStPos.x, selectedEdPos.y - selectedStPos.y);
            var akey = 0;

            var axis = new Axis();

            var pos = GetAxisStartPosition();
            // Walks all axes with the start/next cursor; a position of -1 from a failed connect
            // skips the loop entirely.
            while (pos > 0) {
                GetAxisNextData(ref pos, ref akey, ref axis);
                // Hidden axes never join the result, even when they are parallel.
                if (axis.IsHide)
                    continue;
                var axisStPos = axis.GetStartPoint();
                var axisEdPos = axis.GetEndPoint();

                var angle = Geo2D.GetAngle(axisEdPos.x - axisStPos.x, axisEdPos.y - axisStPos.y);

                // Two axes count as parallel when their angles differ by less than this tolerance,
                // in whatever unit Geo2D.GetAngle returns; the keys are added in cursor order.
                if (Math.Abs(dir - angle) < 0.017453292519943295)
                    keyList.Add(akey);
            }

            // With two or more axes, the ordering is chosen from the first two in cursor order:
            // "xy" sorts by the x of the centres and breaks ties by y, "yx" does the reverse.
            if (keyList.Count > 1) {
                if (IsPositiveDirection(keyList))
                    AxisSorting(ref keyList, "xy");
                else
                    AxisSorting(ref keyList, "yx");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the centres of the first two axes in the list: true when both coordinates
        /// increase together or decrease together, false otherwise. The list must hold at least two
        /// keys.
        /// </summary>
        private static bool IsPositiveDirection(T_Key_List axisKeys) {
            double x0 = 0, x1 = 0, y0 = 0, y1 = 0;

            CalcCenterAxis(axisKeys[0], ref x0, ref y0);
            CalcCenterAxis(axisKeys[1], ref x1, ref y1);

            var dx = x1 - x0;
            var dy = y1 - y0;

            // Centres (0,0) and (2,3) give dx 2 and dy 3, so true; (0,0) and (2,-1) give opposite
            // signs, so false; any zero difference also gives false.
            return dx > 0 && dy > 0 || dx < 0 && dy < 0;
        }

        /// <summary>
        /// Orders axisKeys in place by axis centre: dir[0] picks the primary coordinate (x when it
        /// is 'x' or 'X', otherwise y) and dir[1] picks the coordinate used to order axes whose
        /// primary values fall within the tolerance of each other.
        /// </summary>
        public static void AxisSorting(ref T_Key_List axisKeys, string dir) {
            // Primary coordinates within 0.001 of the first value of a run are treated as equal
            // and grouped for the secondary sort.
            var error = 0.001;
            var posList = new DoubleList();
            double cx = 0, cy = 0;
            // Builds posList in the same order as axisKeys, so each position lines up with its key
            // for the paired sort below.
            for (var i = 0; i < axisKeys.Count; i++) {
                CalcCenterAxis(axisKeys[i], ref cx, ref cy);
                if (dir[0] == 'x' || dir[0] == 'X')
                    posList.Add(cx);
                else
                    posList.Add(cy);
            }
            // Sorts posList ascending and moves the keys with it, so posList[i] stays the primary
            // coordinate of axisKeys[i].
            SortingDoubleList(posList, ref axisKeys);

            var dlist = new DoubleList();
            var number = 0;
            var cnt = 0;
            double pxPos = 0;
            // Walks the sorted list, closing a run whenever a value moves past the tolerance or
            // the end is reached; for primary values [0, 0.0005, 5, 5, 5] the runs are indices 0-1
            // (count 2) and 2-4 (count 3), each then sorted by the secondary coordinate.
            for (var i = 0; i < axisKeys.Count; i++) {
                CalcCenterAxis(axisKeys[i], ref cx, ref cy);
                var pos = posList[i];

                // number is zero only before the first element, since afterwards it is always i +
                // 1; it holds the one-based start of the current run.
                if (number == 0) {
                    number = i + 1;
                    pxPos = pos;
                    cnt = 0;
                }

                // Each value is compared with the run's first value, not with its neighbour, so 0,
                // 0.0008 and 0.0016 split into two runs because 0.0016 is more than 0.001 from 0.
                if (pos - pxPos <= error)
                    cnt++;

                // On a jump, cnt counts only the elements before i; at the last element within
                // tolerance, cnt already includes it, so the final run is closed with every
                // member.
                if (pos - pxPos > error || i == axisKeys.Count - 1) {
                    // A run of one element needs no secondary ordering, so only runs with two or
                    // more are sorted.
                    if (cnt > 1) {
                        dlist.RemoveAll();
                        for (var c = 0; c < cnt; c++) {
                            // number is one-based, so number + c - 1 is the key index of the c-th
                            // member of the run.
                            CalcCenterAxis(axisKeys[number + c - 1], ref cx, ref cy);
                            double val = 0;
                            if (dir[1] == 'x' || dir[1] == 'X')
                                val = cx;
                            else
                                val = cy;
                            dlist.Add(val);
                        }
                        // Sorts only the slice starting at number - 1 with cnt entries; dlist
                        // holds exactly cnt values, which the slice sort relies on to map its
                        // indices onto the keys.
                        SortingDoubleList(dlist, ref axisKeys, number - 1, cnt);
                    }
                    // The element that broke the run starts the next one, counted as its first
                    // member.
                    number = i + 1;
                    pxPos = pos;
                    cnt = 1;
                }
            }
        }

        /// <summary>
        /// Stores the midpoint of the axis's start and end nodes in x and y, reading the axis
        /// through the shared Instance because the method is static.
        /// </summary>
        private static void CalcCenterAxis(int key, ref double x, ref double y) {
            Axis selectedAxis = null;
            Instance.GetAxis(key, ref selectedAxis);
            // An axis with no node IDs leaves x and y untouched, so the caller keeps whatever
            // values they held before, which in AxisSorting are those of the previous axis.
            if (selectedAxis.NodeIDs.Count == 0)
                return;
            // Start node (0,0) and end node (10,4) give a centre of (5,2).
            x = (selectedAxis.StartNode().X + selectedAxis.EndNode().X) / 2;
            y = (selectedAxis.StartNode().Y + selectedAxis.EndNode().Y) / 2;
        }

        /// <summary>
        /// Bubble sort that orders dList ascending and swaps the keys at the same indices, so
        /// keyList must be at least as long as dList.
        /// </summary>
        private static void SortingDoubleList(DoubleList dList, ref T_Key_List keyList) {
            for (var i = 0; i < dList.Count; i++)
                for (var j = dList.Count - 1; j >= i + 1; j--) {
                    double dj   = dList[j];
                    double djM1 = dList[j - 1];

                    var key0 = keyList[j];
                    var key1 = keyList[j - 1];

                    // Swapping only on a strict less-than keeps equal values in their existing
                    // order, so ties keep the order they had before the sort.
                    if (dj < djM1) {
                        dList[j]         = djM1;
                        dList[j - 1]     = dj;
                        keyList[j]       = key1;
                        keyList[j - 1]   = key0;
                    }
                }
        }

        /// <summary>
        /// Same bubble sort, but the values in dList map onto the key slice starting at
        /// startKeyIndex; count must equal dList.Count for the indices to line up.
        /// </summary>
        private static void SortingDoubleList(DoubleList dList, ref T_Key_List keyList, int startKeyIndex, int count) {
            for (var i = 0; i < dList.Count; i++) {
                // ki is the key index matching j: with startKeyIndex 2 and count 3, j = 2 maps to
                // ki = 4 and j = 1 to ki = 3.
                var ki = startKeyIndex + count - 1;
                for (var j = dList.Count - 1; j >= i + 1; j--) {
                    double dj = dList[j];
                    double djM1 = dList[j - 1];

                    var key0 = keyList[ki];
                    var key1 = keyList[ki - 1];

                    if (dj < djM1) {
                        dList[j]           = djM1;
                        dList[j - 1]       = dj;
                        keyList[ki]        = key1;
                        keyList[ki - 1]    = key0;
                    }
                    // ki steps down with j, so each swap in dList is matched by the same swap in
                    // the key slice.
                    ki--;
                }
            }
        }
        #endregion Axis

#region Material
        /// <summary>
        /// Material records use materialTool; the two flags are passed through to its Read and
        /// affect which materials the tool loads.
        /// </summary>
        internal bool ReadMaterial(BinaryReader myBinaryReader, bool isRCOnly, bool isSteelOnly) {
            materialTool.ConnectToDB(database);
            return materialTool.Read(myBinaryReader, isRCOnly, isSteelOnly);
        }

        internal bool WriteMaterial(BinaryWriter myBinaryWriter) {
            materialTool.ConnectToDB(database);
            return materialTool.Write(myBinaryWriter);
        }

        public bool ExistMaterial(int Key) {
            materialTool.ConnectToDB(database);
            return materialTool.Exist(Key);
        }

        /// <summary>
        /// The result is whatever materialTool.Add reports for this key.
        /// </summary>
        public bool AddMaterial(int Key, Material rData) {
            materialTool.ConnectToDB(database);
            return materialTool.Add(Key, rData);
        }

        public bool DelMaterial(int           Key) {
            materialTool.ConnectToDB(database);
            return materialTool.Del(Key);
        }

        public bool DelMaterial(T_Key_List raKey) {
            materialTool.ConnectToDB(database);
            return materialTool.Del(raKey);
        }

        public int GetMaterialCount() {
            materialTool.ConnectToDB(database);
            return materialTool.GetCount();
        }

        public bool GetMaterial(int    Key, ref Material           rData) {
            materialTool.ConnectToDB(database);
            return materialTool.Get(Key, ref rData);
        }

        public int GetMaterials(T_Key_List paKey, ref T_Material_List paData) {
            materialTool.ConnectToDB(database);
            return materialTool.GetList(paKey, ref paData);
        }

        public int GetMaterialAllKeys(ref T_Key_List raKey) {
            materialTool.ConnectToDB(database);
            return materialTool.GetKeyList(ref raKey);
        }

        public int GetMaterialAllDatas(ref T_Material_Map mapData) {
            materialTool.ConnectToDB(database);
            return materialTool.GetAllDatas(ref mapData);
        }

        public bool GetMaterialAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            materialTool.ConnectToDB(database);
            return materialTool.GetAttrList(Key, ref rpList);
        }

        public int GetMaterialStartPosition() {
            materialTool.ConnectToDB(database);
            return materialTool.GetStartData();
        }

        /// <summary>
        /// Same cursor contract as the other NextData methods, here expecting a DataMaterial
        /// record.
        /// </summary>
        public void GetMaterialNextData(ref int rPos, ref int iKey, ref Material rData) {
            DB_CData data = null;
            materialTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                var         dataMaterial = data as DataMaterial;
                iKey = dataMaterial.m_key;
                rData = dataMaterial.m_data;
            }
        }
#endregion // Material

#region BarSection
        /// <summary>
        /// Bar section records follow the same connect-then-delegate pattern through
        /// barsectionTool.
        /// </summary>
        internal bool ReadBarSection(BinaryReader myBinaryReader) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.Read(myBinaryReader);
        }

        internal bool WriteBarSection(BinaryWriter myBinaryWriter) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.Write(myBinaryWriter);
        }

        public bool ExistBarSection(int Key) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.Exist(Key);
        }

        public bool AddBarSection(int Key, BarSection rData) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.Add(Key, rData);
        }

        public bool DelBarSection(int           Key) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.Del(Key);
        }

        public bool DelBarSection(T_Key_List raKey) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.Del(raKey);
        }

        public int GetBarSectionCount() {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.GetCount();
        }

        public bool GetBarSection(int    Key, ref BarSection         rData) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.Get(Key, ref rData);
        }

        public int GetBarSections(T_Key_List paKey, ref T_BarSection_List paData) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.GetList(paKey, ref paData);
        }

        public int GetBarSectionAllKeys(ref T_Key_List raKey) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.GetKeyList(ref raKey);
        }

        public int GetBarSectionAllDatas(ref T_BarSection_Map mapData) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.GetAllDatas(ref mapData);
        }

        public bool GetBarSectionAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.GetAttrList(Key, ref rpList);
        }

        public int GetBarSectionStartPosition() {
            barsectionTool.ConnectToDB(database);
            return barsectionTool.GetStartData();
        }

        /// <summary>
        /// Same cursor contract, expecting a DataBarSection record; it depends on
        /// GetBarSectionStartPosition having connected the tool.
        /// </summary>
        public void GetBarSectionNextData(ref int rPos, ref int iKey, ref BarSection rData) {
            DB_CData data = null;
            barsectionTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                var         dataBarSection = data as DataBarSection;
                iKey = dataBarSection.m_key;
                rData = dataBarSection.m_data;
            }
        }
#endregion BarSection

#region Thickness
        /// <summary>
        /// Thickness records follow the same connect-then-delegate pattern through thicknessTool.
        /// </summary>
        internal bool ReadThickness(BinaryReader myBinaryReader) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.Read(myBinaryReader);
        }

        internal bool WriteThickness(BinaryWriter myBinaryWriter) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.Write(myBinaryWriter);
        }

        public bool ExistThickness(int Key) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.Exist(Key);
        }

        public bool AddThickness(int Key, Thickness rData) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.Add(Key, rData);
        }

        public bool DelThickness(int           Key) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.Del(Key);
        }

        public bool DelThickness(T_Key_List raKey) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.Del(raKey);
        }

        public int GetThicknessCount() {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.GetCount();
        }

        public bool GetThickness(int    Key, ref Thickness          rData) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.Get(Key, ref rData);
        }

        public int GetThicknesss(T_Key_List paKey, ref T_Thickness_List paData) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.GetList(paKey, ref paData);
        }

        public int GetThicknessAllKeys(ref T_Key_List raKey) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.GetKeyList(ref raKey);
        }

        public int GetThicknessAllDatas(ref T_Thickness_Map mapData) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.GetAllDatas(ref mapData);
        }

        public bool GetThicknessAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.GetAttrList(Key, ref rpList);
        }

        public int GetThicknessStartPosition() {
            thicknessTool.ConnectToDB(database);
            return thicknessTool.GetStartData();
        }

        /// <summary>
        /// Same cursor contract, expecting a DataThickness record.
        /// </summary>
        public void GetThicknessNextData(ref int rPos, ref int iKey, ref Thickness rData) {
            DB_CData data = null;
            thicknessTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                var         dataThickness = data as DataThickness;
                iKey = dataThickness.m_key;
                rData = dataThickness.m_data;
            }
        }
#endregion Thickness

#region IsoFootingType
        /// <summary>
        /// Isolated footing type records follow the same connect-then-delegate pattern through
        /// isofootingtypeTool.
        /// </summary>
        internal bool ReadIsoFootingType(BinaryReader myBinaryReader) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.Read(myBinaryReader);
        }

        internal bool WriteIsoFootingType(BinaryWriter myBinaryWriter) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.Write(myBinaryWriter);
        }

        public bool ExistIsoFootingType(int Key) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.Exist(Key);
        }

        public bool AddIsoFootingType(int Key, IsoFootingType rData) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.Add(Key, rData);
        }

        public bool DelIsoFootingType(int           Key) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.Del(Key);
        }

        public bool DelIsoFootingType(T_Key_List raKey) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.Del(raKey);
        }

        public int GetIsoFootingTypeCount() {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.GetCount();
        }

        public bool GetIsoFootingType(int    Key, ref IsoFootingType     rData) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.Get(Key, ref rData);
        }

        public int GetIsoFootingTypes(T_Key_List paKey, ref T_IsoFootingType_List paData) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.GetList(paKey, ref paData);
        }

        public int GetIsoFootingTypeAllKeys(ref T_Key_List raKey) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.GetKeyList(ref raKey);
        }

        public int GetIsoFootingTypeAllDatas(ref T_IsoFootingType_Map mapData) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.GetAllDatas(ref mapData);
        }

        public bool GetIsoFootingTypeAttrList(int Key, ref T_CMD_KEY_LIST rpList) {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.GetAttrList(Key, ref rpList);
        }

        public int GetIsoFootingTypeStartPosition() {
            isofootingtypeTool.ConnectToDB(database);
            return isofootingtypeTool.GetStartData();
        }

        /// <summary>
        /// Same cursor contract, expecting a DataIsoFootingType record.
        /// </summary>
        public void GetIsoFootingTypeNextData(ref int rPos, ref int iKey, ref IsoFootingType rData) {
            DB_CData data = null;
            isofootingtypeTool.GetNextData(ref rPos, ref data);

            if (data != null) {
                var         dataIsoFootingType = data as DataIsoFootingType;
                iKey = dataIsoFootingType.m_key;
                rData = dataIsoFootingType.m_data;
            }
        }
#endregion // IsoFootingType

#region ColumnBreakInfo
        /// <summary>
        /// Column break records use columnbreakinfoTool and add a bulk insert from a map, but no
        /// cursor methods.
        /// </summary>
        internal bool ReadColumnBreakInfo(BinaryReader myBinaryReader) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.Read(myBinaryReader);
        }

        internal bool WriteColumnBreakInfo(BinaryWriter myBinaryWriter) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.Write(myBinaryWriter);
        }

        public bool ExistColumnBreakInfo(int Key) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.Exist(Key);
        }

        public bool AddColumnBreakInfo(int Key, ColumnBreakInfo rData) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.Add(Key, rData);
        }

        /// <summary>
        /// Adds every entry of the map under its own key after connecting once; the returned value
        /// is the result of the last Add only, and an empty map returns false.
        /// </summary>
        public bool AddColumnBreakInfo(T_ColumnBreakInfo_Map mapColumnBreakInfos) {
            columnbreakinfoTool.ConnectToDB(database);
            var rst = false;
            ColumnBreakInfo columnBreakInfo = null;
            foreach (var key in mapColumnBreakInfos.Keys) {
                columnBreakInfo = mapColumnBreakInfos[key];
                // Each result overwrites rst, so a failed Add earlier in the map does not show in
                // the return value when a later one succeeds.
                rst = columnbreakinfoTool.Add(key, columnBreakInfo);
            }

            return rst;
        }

        public bool DelColumnBreakInfo(int           Key) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.Del(Key);
        }

        public bool DelColumnBreakInfo(T_Key_List raKey) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.Del(raKey);
        }

        public int GetColumnBreakInfoCount() {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.GetCount();
        }

        public bool GetColumnBreakInfo(int    Key, ref ColumnBreakInfo    rData) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.Get(Key, ref rData);
        }

        /// <summary>
        /// The key list is passed by value, so only paData receives the records for the requested
        /// keys.
        /// </summary>
        public int GetColumnBreakInfos(T_Key_List paKey, ref T_ColumnBreakInfo_List paData) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.GetList(paKey, ref paData);
        }

        /// <summary>
        /// Fills raKey with every column break key and returns the count reported by the tool.
        /// </summary>
        public int GetColumnBreakInfoAllKeys(ref T_Key_List raKey) {
            columnbreakinfoTool.ConnectToDB(database);
            return columnbreakinfoTool.GetKeyList(ref raKey);
        }

#endregion // ColumnBreakInfo
    }
}
