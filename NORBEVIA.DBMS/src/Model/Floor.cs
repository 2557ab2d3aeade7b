/*
 * Holds one storey's name, height and elevation, plus key lists and node-to-member maps that index
 * the beams, columns, braces, walls, footings and axes placed on it. Node maps such as NodeColumns
 * and NodeBemSpans answer "which members meet at this node". When a node has no column entry, the
 * column lookups scan ColumnKeys through DBManager for a sloped column whose top node matches.
 * Read and Write move the fields in one fixed order, and Read branches on the loaded MGD file
 * header version to accept older layouts. After loading, ConvertDataKeys can rewrite member keys,
 * and MakeBemEleBemSpanMap and MakeWallEleWallMap rebuild the two element-to-parent maps, which
 * are neither read nor written.
 */
using System;
using System.IO;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// A storey record whose member collections hold integer keys resolved through DBManager, not
    /// member objects.
    /// </summary>
    public class Floor
    {
        #region Field
        /// <summary>
        /// Name, height and elevation are the only scalar values written ahead of the collections
        /// by Write.
        /// </summary>
        protected string m_strName;
        protected double m_dHeight;
        protected double m_dElevation;
        /// <summary>
        /// Flat key lists of the nodes, axes and members on this floor; GetNodeColumn scans
        /// ColumnKeys when NodeColumns has no entry for a node.
        /// </summary>
        public T_Key_List     NodeKeys;
        public T_Key_List     AxisKeys;
        public T_Key_List     BemEleKeys;
        public T_Key_List     BemSpanKeys;
        public T_Key_List     ConBemKeys;
        public T_Key_List     ColumnKeys;
        public T_Key_List     BraceKeys;
        public T_Key_List     WallEleKeys;
        public T_Key_List     WallKeys;
        public T_Key_List     IsoFootingKeys;

        /// <summary>
        /// Each map takes a node key to the list of member keys attached at that node;
        /// GetNodeBemSpan intersects two entries of NodeBemSpans.
        /// </summary>
        public T_KeyList_Map  NodeBemEles;
        public T_KeyList_Map  NodeBemSpans;
        public T_KeyList_Map  NodeWallEles;
        public T_KeyList_Map  NodeWalls;
        public T_KeyList_Map  NodeBraces;
        public T_KeyList_Map  NodeColumns;
        /// <summary>
        /// Unlike the maps above, NodeIsoFooting keeps a single footing key per node.
        /// </summary>
        public T_Key_Map      NodeIsoFooting;

        /// <summary>
        /// Reverse lookups from a beam element to its span and from a wall element to its wall,
        /// filled only by the Make methods below.
        /// </summary>
        public T_Key_Map      BemEleBemSpanMap;
        public T_Key_Map      WallEleWallMap;

        /// <summary>
        /// Loaded and saved with the other lists and converted by ConvertDataKeys; nothing else in
        /// this class reads it.
        /// </summary>
        public T_Key_List     OutlineElems;
        #endregion

        #region Field
        /// <summary>
        /// Axes registered through AddOriginAxisKeys; DelAxisKey refuses to remove any key listed
        /// here.
        /// </summary>
        public T_Key_List AxisOriginKeys;
        /// <summary>
        /// Initialize sets all four reference keys to 0, and Read sets them to the floorKey
        /// argument for files older than the version that stores them.
        /// </summary>
        private int m_nReferenceBeamFloorKey;         // 현재 층의 부재가 참조하는 층.
        private int m_nReferenceColumnFloorKey;
        private int m_nReferenceBraceFloorKey;
        private int m_nReferenceWallFloorKey;
        public int ReferenceBeamFloorKey
        {
            get { return m_nReferenceBeamFloorKey;}
            set { m_nReferenceBeamFloorKey = value;}
        }
        public int ReferenceColumnFloorKey
        {
            get { return m_nReferenceColumnFloorKey;}
            set { m_nReferenceColumnFloorKey = value;}
        }
        public int ReferenceBraceFloorKey
        {
            get { return m_nReferenceBraceFloorKey;}
            set { m_nReferenceBraceFloorKey = value;}
        }
        public int ReferenceWallFloorKey
        {
            get { return m_nReferenceWallFloorKey;}
            set { m_nReferenceWallFloorKey = value;}
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Starts with empty text, zero height and elevation, and every collection allocated.
        /// </summary>
        public Floor()
        {
            Initialize();
        }

        public Floor(string strName, double dHeight, double dElevation)
        {
            Initialize();
            m_strName = strName;
            m_dHeight = dHeight;
            m_dElevation = dElevation;
        }

        /// <summary>
        /// Initialize runs first so that every collection exists before DeepCopy is called on it;
        /// each collection is filled through its own DeepCopy call instead of taking the source's
        /// reference. Unlike Write, this also copies BemEleBemSpanMap and WallEleWallMap.
        /// </summary>
        public Floor(Floor floor)
        {
            Initialize();
            m_strName = floor.m_strName;
            m_dHeight = floor.m_dHeight;
            m_dElevation = floor.m_dElevation;

            m_nReferenceBeamFloorKey = floor.m_nReferenceBeamFloorKey;
            m_nReferenceColumnFloorKey = floor.m_nReferenceColumnFloorKey;
            m_nReferenceBraceFloorKey = floor.m_nReferenceBraceFloorKey;
            m_nReferenceWallFloorKey = floor.m_nReferenceWallFloorKey;

            NodeKeys.DeepCopy( floor.NodeKeys );
            AxisKeys.DeepCopy( floor.AxisKeys );
            BemEleKeys.DeepCopy( floor.BemEleKeys );
            BemSpanKeys.DeepCopy( floor.BemSpanKeys );
            ConBemKeys.DeepCopy( floor.ConBemKeys );
            ColumnKeys.DeepCopy( floor.ColumnKeys );
            BraceKeys.DeepCopy( floor.BraceKeys );
            WallEleKeys.DeepCopy( floor.WallEleKeys );
            WallKeys.DeepCopy( floor.WallKeys );
            IsoFootingKeys.DeepCopy( floor.IsoFootingKeys );
            NodeBemEles.DeepCopy( floor.NodeBemEles );
            NodeBemSpans.DeepCopy( floor.NodeBemSpans );
            NodeWallEles.DeepCopy( floor.NodeWallEles );
            NodeWalls.DeepCopy( floor.NodeWalls );
            NodeBraces.DeepCopy( floor.NodeBraces );
            NodeColumns.DeepCopy( floor.NodeColumns );
            NodeIsoFooting.DeepCopy( floor.NodeIsoFooting );
            BemEleBemSpanMap.DeepCopy( floor.BemEleBemSpanMap );
            WallEleWallMap.DeepCopy( floor.WallEleWallMap );
            OutlineElems.DeepCopy( floor.OutlineElems );
            AxisOriginKeys.DeepCopy( floor.AxisOriginKeys );
        }

        /// <summary>
        /// Scalars are always reset, but a collection is created only when it is null; on a floor
        /// that already holds data, every list and map keeps its contents.
        /// </summary>
        public void Initialize()
        {
            m_strName     = string.Empty;
            m_dElevation  = 0;
            m_dHeight     = 0;
            m_nReferenceBeamFloorKey = 0;
            m_nReferenceColumnFloorKey = 0;
            m_nReferenceBraceFloorKey = 0;
            m_nReferenceWallFloorKey = 0;
            if(NodeKeys      == null)     NodeKeys      = new T_Key_List();
            if (AxisKeys     == null)     AxisKeys      = new T_Key_List();
            if (BemEleKeys   == null)     BemEleKeys    = new T_Key_List();
            if (BemSpanKeys  == null)     BemSpanKeys   = new T_Key_List();
            if (ConBemKeys   == null)     ConBemKeys    = new T_Key_List();
            if (ColumnKeys   == null)     ColumnKeys    = new T_Key_List();
            if (BraceKeys    == null)     BraceKeys     = new T_Key_List();
            if (WallEleKeys  == null)     WallEleKeys   = new T_Key_List();
            if (WallKeys     == null)     WallKeys      = new T_Key_List();
            if (IsoFootingKeys == null)     IsoFootingKeys = new T_Key_List();
            
            if (NodeBemEles  == null)     NodeBemEles   = new T_KeyList_Map();
            if (NodeBemSpans == null)     NodeBemSpans  = new T_KeyList_Map();
            if (NodeWalls    == null)     NodeWalls     = new T_KeyList_Map();
            if (NodeBraces   == null)     NodeBraces    = new T_KeyList_Map();
            if (NodeColumns  == null)     NodeColumns   = new T_KeyList_Map();
            if (NodeIsoFooting == null)   NodeIsoFooting = new T_Key_Map();
            if (NodeWallEles   == null)   NodeWallEles   = new T_KeyList_Map();

            if (BemEleBemSpanMap == null) BemEleBemSpanMap = new T_Key_Map();
            if (WallEleWallMap == null)   WallEleWallMap = new T_Key_Map();

            if (OutlineElems == null)     OutlineElems  = new T_Key_List();
            if (AxisOriginKeys == null)   AxisOriginKeys = new T_Key_List();
            
        }
        #endregion

        #region Property
        public string Name
        {
            get {return m_strName; }
            set {m_strName = value;}
        }

        public double Height
        {
            get {return m_dHeight;}
            set {m_dHeight = value;}
        }

        public double Elevation
        {
            get {return m_dElevation;}
            set {m_dElevation = value;}
        }
        #endregion

        /// <summary>
        ///  Debug 용 : 현재 층의 이름, 높이, 고도를 string 으로 반환
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Name = {0}, Height = {1}, Elevation = {2}",m_strName, m_dHeight, m_dElevation);
        }

        /// <summary>
        /// Asks for the bottom entry, index 0 of the node's column list.
        /// </summary>
        public bool GetNodeColumn(int nodeKey, out int columnKey)
        {
            return GetNodeColumn(nodeKey, out columnKey, true);
        }

        /// <summary>
        /// A stored list gives its first key for the bottom position and its last key otherwise;
        /// for example [5, 9] yields 5 at the bottom and 9 at the top. The stored lists are
        /// expected to hold at least one key. For a node with no entry, it returns the first key in
        /// ColumnKeys whose column DBManager can load, is sloped, and has TopNodeID equal to
        /// nodeKey. When nothing matches, it returns false with columnKey left at 0.
        /// </summary>
        public bool GetNodeColumn( int nodeKey, out int columnKey, bool isBottomPosition )
        {
            columnKey = 0;

            if (NodeColumns.ContainsKey(nodeKey))
            {
                T_Key_List columnList = NodeColumns[nodeKey];
                int nIndex = isBottomPosition ? 0: columnList.Count - 1;
                columnKey = columnList[nIndex];
                return true;
            }
            else
            {
                Column findColumn = null;

                foreach (int key in ColumnKeys)
                {
                    if (DBManager.Instance.GetColumn(key, ref findColumn))
                    {
                        if (findColumn.IsSlope)
                        {
                            if (findColumn.TopNodeID == nodeKey)
                            {
                                columnKey = key;
                                return true;
                            }
                        }
                    }

                }
            }
            return false;
        }

        /// <summary>
        /// A node found in NodeColumns returns true with its stored list. Otherwise it returns a
        /// new list holding only the first sloped column whose top node is nodeKey, or false with
        /// an empty list. That fallback list is not written into NodeColumns.
        /// </summary>
        public bool GetNodeColumns(int nodeKey, out T_Key_List columnList)
        {
            columnList = new T_Key_List();
            if (!NodeColumns.TryGetValue(nodeKey, out columnList))
            {
                columnList = new T_Key_List();
                Column findColumn = null;

                foreach (int key in ColumnKeys)
                {
                    if (DBManager.Instance.GetColumn(key, ref findColumn))
                    {
                        if (findColumn.IsSlope)
                        {
                            if (findColumn.TopNodeID == nodeKey)
                            {
                                columnList.Add(key);
                                return true;
                            }
                        }
                    }
                }
            }
            else
                return true;
            return false;
        }

        /// <summary>
        /// True whenever the bottom-position lookup succeeds, so a node counts as having a column
        /// even if it is only the top end of a sloped column.
        /// </summary>
        public bool ExistNodeColumn(int nodeKey)
        {
            int nColumnKey;
            if (GetNodeColumn(nodeKey,out nColumnKey))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// When GetNodeColumns fails, a one-key list is added under nodeKey. Otherwise the new key
        /// is appended and the list is written back through the indexer, which also stores a list
        /// that came from the sloped-column fallback. For example, if node 7 has no entry and
        /// sloped column 12 ends at node 7, AddNodeColumn(7, 20) writes [12, 20] for node 7. A key
        /// that is already present is appended again.
        /// </summary>
        public void AddNodeColumn(int nodeKey, int columnKey )
        {
            T_Key_List keyList;
            if (!GetNodeColumns(nodeKey, out keyList))
            {
                keyList = new T_Key_List();
                keyList.Add(columnKey);
                NodeColumns.Add(nodeKey, keyList);
            }
            else
            {
                keyList.Add(columnKey);
                NodeColumns[nodeKey] = keyList;
            }
        }

        /// <summary>
        /// Finds a span that both nodes list, taking the first match in nodeKey1's order. For
        /// example, node lists [3, 8] and [8, 11] give span 8. If either node is missing or the
        /// lists share no key, it returns false with spanKey 0.
        /// </summary>
        public bool GetNodeBemSpan( int nodeKey1, int nodeKey2, out int spanKey )
        {
            spanKey = 0;

            if (NodeBemSpans.ContainsKey(nodeKey1) &&
                NodeBemSpans.ContainsKey(nodeKey2))
            {
                T_Key_List keyList1 = NodeBemSpans[nodeKey1];
                T_Key_List keyList2 = NodeBemSpans[nodeKey2];

                foreach (int key in keyList1)
                {
                    if (keyList2.Contains(key))
                    {
                        spanKey = key;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The same source list fills both collections, so every axis passed here becomes one that
        /// DelAxisKey will not remove.
        /// </summary>
        public void AddOriginAxisKeys(T_Key_List axisKeys)
        {
            AxisOriginKeys.DeepCopy(axisKeys);
            AxisKeys.DeepCopy(axisKeys);
        }

        /// <summary>
        /// Removes a key only if it is not an origin axis; an origin key or an absent key leaves
        /// both lists unchanged without any signal.
        /// </summary>
        public void DelAxisKey( int axisKey )
        {
            if (!AxisOriginKeys.Contains(axisKey))
            {
                if (AxisKeys.Contains(axisKey))
                {
                    AxisKeys.Remove(axisKey);
                }
            }
        }

        /// <summary>
        /// The Contains check keeps AxisKeys free of duplicates added through this method.
        /// </summary>
        public void AddAxisKey( int axisKey )
        {
            if (!AxisKeys.Contains(axisKey))
            {
                AxisKeys.Add(axisKey);
            }
        }

        #region Public IO Function
        /// <summary>
        /// std, mgd 파일을 읽어 올 경우 처리
        /// </summary>
        /// <param name="myBinaryReader"></param>
        public static Floor Read( BinaryReader myBinaryReader,int floorKey)
        {
            // The file version is read from the global MGDFile instance, so its header must be
            // loaded before any floor is read. The read order must match Write step for step.
            Floor floor = new Floor();
            floor.m_strName = myBinaryReader.ReadString();
            floor.m_dHeight = myBinaryReader.ReadDouble();
            floor.m_dElevation = myBinaryReader.ReadDouble();

            floor.NodeKeys = T_Key_List.Read(myBinaryReader);
            floor.AxisKeys = T_Key_List.Read(myBinaryReader);
            floor.BemEleKeys = T_Key_List.Read(myBinaryReader);
            floor.BemSpanKeys = T_Key_List.Read(myBinaryReader);
            floor.ConBemKeys = T_Key_List.Read(myBinaryReader);
            floor.ColumnKeys = T_Key_List.Read(myBinaryReader);
            floor.BraceKeys = T_Key_List.Read(myBinaryReader);
            floor.WallEleKeys = T_Key_List.Read(myBinaryReader);
            floor.WallKeys = T_Key_List.Read(myBinaryReader);
            floor.IsoFootingKeys = T_Key_List.Read(myBinaryReader);

            floor.NodeBemEles = T_KeyList_Map.Read(myBinaryReader);
            floor.NodeBemSpans = T_KeyList_Map.Read(myBinaryReader);
            floor.NodeWalls = T_KeyList_Map.Read(myBinaryReader);
            floor.NodeBraces = T_KeyList_Map.Read(myBinaryReader);
            // Files below this version store one column key per node, so each pair is wrapped in a
            // one-element list to give NodeColumns the list-per-node shape used everywhere else.
            if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion < 2007022200)
            {
                T_Key_Map nodeColumn = T_Key_Map.Read(myBinaryReader);
                var iter = nodeColumn.GetEnumerator();
                while (iter.MoveNext())
                {
                    T_Key_List keyList = new T_Key_List();
                    keyList.Add(iter.Current.Value);
                    floor.NodeColumns.Add(iter.Current.Key, keyList);
                }
            }
            else
            {
                floor.NodeColumns = T_KeyList_Map.Read(myBinaryReader);
            }
                                                                
            floor.NodeIsoFooting = T_Key_Map.Read(myBinaryReader);
            floor.NodeWallEles = T_KeyList_Map.Read(myBinaryReader);
            floor.OutlineElems = T_Key_List.Read(myBinaryReader);
            // Files below this version hold no origin axes, and AxisOriginKeys stays as the empty
            // list created by the constructor.
            if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2006021600)
            {
                floor.AxisOriginKeys = T_Key_List.Read(myBinaryReader);
            }

            // Files below this version store no reference keys, so all four default to the key of
            // the floor being read.
            if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2008022500)
            {
                floor.ReferenceBeamFloorKey = myBinaryReader.ReadInt32();
                floor.ReferenceColumnFloorKey = myBinaryReader.ReadInt32();
                floor.ReferenceBraceFloorKey = myBinaryReader.ReadInt32();
                floor.ReferenceWallFloorKey = myBinaryReader.ReadInt32();
            }
            else
            {
                floor.ReferenceBeamFloorKey = floorKey;
                floor.ReferenceColumnFloorKey = floorKey;
                floor.ReferenceBraceFloorKey = floorKey;
                floor.ReferenceWallFloorKey = floorKey;
            }

            return floor;

        }

        /// <summary>
        /// The current layout is always written, including AxisOriginKeys and the four reference
        /// keys, so Read only takes the older branches for files produced elsewhere.
        /// BemEleBemSpanMap and WallEleWallMap are not saved and must be rebuilt with the Make
        /// methods after loading.
        /// </summary>
        public void Write( BinaryWriter myBinaryWriter)
        {
            // Save Data
            myBinaryWriter.Write(m_strName);
            myBinaryWriter.Write(m_dHeight);
            myBinaryWriter.Write(m_dElevation);

            NodeKeys.Write(myBinaryWriter);
            AxisKeys.Write(myBinaryWriter);
            BemEleKeys.Write(myBinaryWriter);
            BemSpanKeys.Write(myBinaryWriter);
            ConBemKeys.Write(myBinaryWriter);
            ColumnKeys.Write(myBinaryWriter);
            BraceKeys.Write(myBinaryWriter);
            WallEleKeys.Write(myBinaryWriter);
            WallKeys.Write(myBinaryWriter);
            IsoFootingKeys.Write(myBinaryWriter);

            NodeBemEles.Write(myBinaryWriter);
            NodeBemSpans.Write(myBinaryWriter);
            NodeWalls.Write(myBinaryWriter);
            NodeBraces.Write(myBinaryWriter);
            NodeColumns.Write(myBinaryWriter);
            NodeIsoFooting.Write(myBinaryWriter);
            NodeWallEles.Write(myBinaryWriter);
            OutlineElems.Write(myBinaryWriter);
            AxisOriginKeys.Write(myBinaryWriter);

            myBinaryWriter.Write(ReferenceBeamFloorKey);
            myBinaryWriter.Write(ReferenceColumnFloorKey);
            myBinaryWriter.Write(ReferenceBraceFloorKey);
            myBinaryWriter.Write(ReferenceWallFloorKey);
        }
        #endregion

        /// <summary>
        /// Note: 구형 파일에서는 Floor의 Key 가 0과 1 두 값만 가질 수 있었습니다.(Floor 1~6 => 0 Floor 7~12 => 1)
        ///       새로운 층구분 기능에서 층의 개수가 늘어났기 때문에 이 함수에서는 Floor 의 키를 Floor명 숫자 + 1 으로 바꾸어 줍니다.
        ///       예를 들어 Floor 1 => 1, Floor2B => 3
        /// </summary>
        public void ConvertDataKeys()
        {
            // Only member keys are converted: NodeKeys, AxisKeys, AxisOriginKeys, the node keys
            // used as map keys, and the two element-to-parent maps stay unchanged.
            ConvertKeyList( ref BemEleKeys );
            ConvertKeyList( ref BemSpanKeys );
            ConvertKeyList( ref ConBemKeys );
            ConvertKeyList( ref ColumnKeys );
            ConvertKeyList( ref BraceKeys );
            ConvertKeyList( ref WallEleKeys );
            ConvertKeyList( ref WallKeys );
            ConvertKeyList( ref IsoFootingKeys );

            ConvertMapList( ref NodeBemEles );
            ConvertMapList( ref NodeBemSpans );
            ConvertMapList(ref NodeWalls);
            ConvertMapList(ref NodeBraces);
            ConvertMapList(ref NodeColumns);
            ConvertMapList(ref NodeIsoFooting);
            ConvertMapList(ref NodeWallEles);

            ConvertKeyList(ref OutlineElems);
        }

        /// <summary>
        /// 각 키의 값을 새로운 층구분의 Key로 변경
        /// (Floor 1 => 1, Floor2B => 3)
        /// </summary>
        /// <param name="keyList"></param>
        private void ConvertKeyList( ref T_Key_List keyList )
        {
            // The list is passed by ref, so Const.ConvertEntityKeyList may hand back a different
            // list, and the caller's field then refers to it.
            Const.ConvertEntityKeyList( ref keyList );
        }

        /// <summary>
        /// Values are converted into parallel lists during enumeration, and the map is cleared and
        /// refilled afterwards, because its entries cannot be changed while it is being enumerated.
        /// Index i pairs each unchanged node key with its converted list. If ConvertKeyList
        /// replaced val, the replacement is the list that gets stored.
        /// </summary>
        private void ConvertMapList(ref T_KeyList_Map map)
        {
            T_Key_List oldKeyList = new T_Key_List();
            T_KeyList_List newValList = new T_KeyList_List();

            var eunum = map.GetEnumerator();
            while(eunum.MoveNext())
            {
                oldKeyList.Add(eunum.Current.Key);
                T_Key_List val = eunum.Current.Value;
                ConvertKeyList(ref val);
                newValList.Add(val);
            }

            map.Clear();
            for (int i = 0; i < oldKeyList.Count; i++)
            {
                map.Add(oldKeyList[i], newValList[i]);
            }
        }

        /// <summary>
        /// Uses the same collect-then-refill pattern for the single-valued map; each footing key
        /// goes through Const.ConvertEntityKey on its own.
        /// </summary>
        private void ConvertMapList(ref T_Key_Map map)
        {
            T_Key_List oldKeyList = new T_Key_List();
            T_Key_List newValList = new T_Key_List();

            var eunum = map.GetEnumerator();
            while(eunum.MoveNext())
            {
                oldKeyList.Add(eunum.Current.Key);
                newValList.Add(Const.ConvertEntityKey(eunum.Current.Value)) ;
            }

            map.Clear();
            for (int i = 0; i < oldKeyList.Count; i++)
            {
                map.Add(oldKeyList[i], newValList[i]);
            }
        }

        /// <summary>
        /// Discards any earlier map and rebuilds it from the span records DBManager returns for
        /// BemSpanKeys, pointing each listed beam element ID at its span key. An element listed
        /// under two spans is passed to Add twice.
        /// </summary>
        public void MakeBemEleBemSpanMap()
        {
            BemEleBemSpanMap = new T_Key_Map();

            foreach (int bemSpanKey in BemSpanKeys)
            {
                BemSpan bemSpan = null;
                DBManager.Instance.GetBemSpan(bemSpanKey, ref bemSpan);
                foreach (int bemEleKey in bemSpan.BeamEleIDs)
                {
                    BemEleBemSpanMap.Add(bemEleKey, bemSpanKey);
                }
            }
        }

        /// <summary>
        /// Rebuilds the wall-element index the same way, from the Wall records DBManager returns
        /// for WallKeys and their WallEleIDs.
        /// </summary>
        public void MakeWallEleWallMap()
        {
            WallEleWallMap = new T_Key_Map();

            foreach (int wallKey in WallKeys)
            {
                Wall wall = null;
                DBManager.Instance.GetWall(wallKey, ref wall);
                foreach (int wallEleKey in wall.WallEleIDs)
                {
                    WallEleWallMap.Add(wallEleKey, wallKey);
                }
            }
        }
    }
}
