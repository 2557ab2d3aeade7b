/*
 * Keeps Node objects keyed by integer in an in-memory pool and offers add, delete, lookup,
 * iteration, binary load and save, and renumbering on top of it. ClassNode's public methods build
 * DataNode values and pass them to the Private* helpers, which call the base class's DB_*
 * operations. DataPoolNode holds the actual map plus a per-key list (m_pList) and applies the
 * registered node commands it receives in DoCmd. ClassNodeInfo is the factory for the pool, its
 * size and the class instance, and ClassNode's static fields register that info and the command
 * IDs that DoCmd compares against. Walks use a start position followed by get-next calls until the
 * position becomes 0.
 */
namespace DBMS.AppDB.DataClass.Model
{
	using System;
	using DBMS;
	using DBMS.AppDB;
	using DBMS.AppDB.DataClass;
	using DBMS.AppDB.DataClass.Types;
	
	
	#region Pool下的方法
	/// <summary>
	/// Stores entries as key to Node in m_pcmPool and mirrors each key in m_pList, with Add, Del
	/// and Modify keeping both in step. The map is created lazily on the first Add, so the read
	/// methods treat a null map as empty.
	/// </summary>
	internal class DataPoolNode : CBaseDataPool
	{
		/// <summary>
		/// Per-key list sized from ClassNode.m_ClassInfo.GetDataPoolSize() and read by GetAttrList;
		/// a key enters it only the first time it is added and leaves it when deleted.
		/// </summary>
		public DB_CDataList m_pList;
		/// <summary>
		/// New value stored by an UR_NODE_MFD command and used by the following UR_NODE_MFS
		/// command.
		/// </summary>
		protected DataNode m_NewData;
		protected T_Node_Map m_pcmPool;
		
		public DataPoolNode()
		{
		}
		
		~DataPoolNode()
		{
		}
		
		/// <summary>
		/// Add calls this when the map is still null, and creating both collections together keeps
		/// m_pList present whenever m_pcmPool is.
		/// </summary>
		public virtual void Initialize()
		{
			this.m_pcmPool = new T_Node_Map();
			m_pList = new DB_CDataList(ClassNode.m_ClassInfo.GetDataPoolSize());
		}
		
		public override int GetCount()
		{
			if (this.m_pcmPool != null)
			{
				return this.m_pcmPool.Count;
			}
			return 0;
		}
		
		/// <summary>
		/// UR_NODE_MFD only stores the new data, so it must come before UR_NODE_MFS, which replaces
		/// the entry passed here with that stored value. Other command IDs are ignored, and the
		/// result is true in every case.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassNode.UR_NODE_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassNode.UR_NODE_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassNode.UR_NODE_MFD)
			{
				this.m_NewData = (DataNode) pDBData;
			}
			else if (nCmd == ClassNode.UR_NODE_MFS)
			{
				this.Modify(pDBData, m_NewData);
			}
			return true;
		}
		
		public override void Add(DB_CData pDBData)
		{
			if (this.m_pcmPool == null)
			{
				this.Initialize();
			}
			DataNode data = (DataNode) pDBData;
			// Only a key not yet present goes into m_pList, so adding an existing key again
			// doesn't give it a second list entry.
			bool foundFlag = this.m_pcmPool.Contains(data.m_key);
			if (!foundFlag)
			{
				this.m_pList.AddList(data.m_key);
			}
			this.m_pcmPool.Add(data.m_key, data.m_data);
		}
		
		public override void Del(DB_CData pDBData)
		{
			if (this.m_pcmPool == null)
			{
				return ;
			}
			DataNode data = (DataNode) pDBData;
			// A missing key leaves both collections unchanged.
			bool foundFlag = this.m_pcmPool.Contains(data.m_key);
			if (foundFlag)
			{
				this.m_pcmPool.Remove(data.m_key);
				this.m_pList.DelList(data.m_key);
			}
		}
		
		/// <summary>
		/// Works as delete then add, so a new value with a different key takes the old key's place
		/// instead of sitting beside it. If the old key is absent, only the add happens.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			this.Del(pDBDataOld);
			this.Add(pDBDataNew);
		}
		
		public override bool Get(DB_CData pDBData)
		{
			if (this.m_pcmPool == null)
			{
				return false;
			}
			DataNode data = (DataNode) pDBData;
			bool foundFlag = this.m_pcmPool.Contains(data.m_key);
			if (foundFlag)
			{
				// On a miss, data.m_data keeps whatever the caller put in it.
				data.m_data = this.m_pcmPool[data.m_key];
			}
			return foundFlag;
		}
		
		/// <summary>
		/// Returns 0 when there is no pool or the map is empty, which ends loops such as Write's
		/// while (nPos &gt; 0) before any GetNext call.
		/// </summary>
		public override int GetStart()
		{
			if (this.m_pcmPool != null)
			{
				return this.m_pcmPool.GetStartPosition();
			}
			return 0;
		}
		
		/// <summary>
		/// Has no null check, so call it only after GetStart returned a positive position, which
		/// means the map exists. Each call wraps the next key and its Node in a new DataNode.
		/// </summary>
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int key = 0;
			Node rOriginData = null;
			this.m_pcmPool.GetNextAssoc(ref rPos, ref key, ref rOriginData);
			pDBData = new DataNode(key, rOriginData);
		}
		
		public override bool Exist(int Key)
		{
			if (this.m_pcmPool == null)
			{
				return false;
			}
			return this.m_pcmPool.Contains(Key);
		}
		
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}
	#endregion
	
	#region 类中定义、声明信息
	/// <summary>
	/// ClassNode registers this factory, which supplies the pool type, the capacity passed to
	/// DB_CDataList in DataPoolNode.Initialize, and new ClassNode instances.
	/// </summary>
	internal class ClassNodeInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolNode();
		}
		public override int GetDataPoolSize()
		{
			return 10007;
		}
		public override CBaseClass CreateClassInst()
		{
			return new ClassNode();
		}
	}
	#endregion
	
	#region 类中基本方法
	internal class ClassNode : CBaseClass
	{
		/// <summary>
		/// Static initializers run in textual order, so m_ClassInfo exists before it is registered,
		/// and m_nClassID is known before the command IDs below are registered against it.
		/// </summary>
		public static ClassNodeInfo m_ClassInfo = new ClassNodeInfo();
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		public static int UR_NODE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_NODE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_NODE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_NODE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_NODE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_NODE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		
		public ClassNode()
		{
		}
		
		~ClassNode()
		{
		}
		
		public override int GetClassID()
		{
			return m_nClassID;
		}
		public override int GetCmdID()
		{
			return UR_NODE_CMD;
		}
		
		/// <summary>
		/// Reads the layout Write produces: the tag string, an Int32 count, then that many pairs of
		/// an Int32 key and Node.Read data, each inserted through PrivateAdd.
		/// </summary>
		public override bool Read(System.IO.BinaryReader myBinaryReader)
		{
			long nStartPos = myBinaryReader.BaseStream.Position;
			string strTemp = myBinaryReader.ReadString();
			// A section with a different tag is taken as absent and counts as success; the
			// reader goes back to its tag string.
			if (strTemp != "NODE")
			{
				myBinaryReader.BaseStream.Position = nStartPos;
				return true;
			}
			// The loop reads exactly this many pairs, so the count must match the entries that
			// follow.
			int nCount = myBinaryReader.ReadInt32();
			
			DataNode data = null;
			try
			{
				for (int i = 0; i < nCount; ++i)
				{
					data = new DataNode();
					
					data.m_key = myBinaryReader.ReadInt32(); ;
					
					data.m_data = Node.Read(myBinaryReader);
					
					// A rejected insert is turned into an exception so that it takes the same path
					// as a read error: a message box and a false result.
					if (!this.PrivateAdd(data))
					{
						throw new System.ArgumentNullException(data.ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				if (ex != null)
				{
					System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading Node!"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				return false;
			}
			return true;
		}
		
		public override bool Write(System.IO.BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;
			// The count is written before the entries, so it must equal the number of entries the
			// loop below emits for Read to line up.
			int nCount = GetCount();
			myBinaryWriter.Write("NODE");
			myBinaryWriter.Write(nCount);
			int nPos = GetStartData();
			// GetStartData gives 0 when there is no data, and GetNextData sets nPos to 0 after the
			// last entry, which ends the loop.
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					DataNode data = (DataNode) pDBData;
					
					myBinaryWriter.Write(data.m_key);
					
					data.m_data.Write(myBinaryWriter);
				}
			}
			
			return true;
		}
		
	#endregion
		
	#region Node
		
		#region Public Methods
		public bool Exist(int Key)
		{
			return this.PrivateExist(Key);
		}
		
		/// <summary>
		/// For an existing key, the entry is replaced through PrivateModify with a key-only
		/// DataNode as the old value; otherwise PrivateAdd inserts it. A failed step returns
		/// RollbackTransaction's result.
		/// </summary>
		public bool Add(int Key, Node rData)
		{
			DataNode data = new DataNode(Key, rData);
			if (this.PrivateExist(Key))
			{
				DataNode oldData = new DataNode(Key);
				if (!this.PrivateModify(oldData, data))
				{
					return RollbackTransaction();
				}
			}
			else
			{
				if (!this.PrivateAdd(data))
				{
					return RollbackTransaction();
				}
			}
			return true;
		}
		
		public bool Del(int Key)
		{
			T_Key_List list = new T_Key_List();
			list.Add(Key);
			return this.Del(list);
		}
		
		/// <summary>
		/// Returns false for a null or empty list. Keys are deleted in list order with one reused
		/// DataNode, and the first failure stops the loop and returns RollbackTransaction's result,
		/// so later keys are not attempted.
		/// </summary>
		public bool Del(T_Key_List raKey)
		{
			if (raKey == null) return false;
			
			int nCount = raKey.Count;
			if (nCount <= 0) return false;
			
			DataNode data = new DataNode();
			for (int i = 0; i < nCount; ++i)
			{
				data.m_key = raKey[i] ;
				if (!this.PrivateDel(data))
				{
					return RollbackTransaction();
				}
			}
			return true;
		}
		
		public int GetCount()
		{
			return this.DB_GetCount();
		}
		
		/// <summary>
		/// On a miss, returns false and leaves rData as passed in.
		/// </summary>
		public bool Get(int Key, ref Node
		                rData)
		{
			DataNode data = new DataNode(Key);
			if (!this.PrivateGet(data))
			{
				return false;
			}
			rData = data.m_data;
			
			return true;
		}
		
		/// <summary>
		/// Keys that aren't found are skipped. The result is paData.Count after the call, so it
		/// includes entries paData already held.
		/// </summary>
		public int GetList(T_Key_List paKey, ref T_Node_List paData)
		{
			if (paKey == null || paData == null) return 0;
			
			Node rData = null;
			for (int i = 0; i < paKey.Count; ++i)
			{
				bool GetFlag = this.Get(paKey[i], ref rData);
				
				if (GetFlag)
				{
					paData[paKey[i]] = rData;
				}
			}
			return paData.Count;
		}
		
		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null) return 0;
			int nCount = 0;
			DB_CData pDBData = new DataNode();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					DataNode data = (DataNode) pDBData;
					raKey.Add(data.m_key);
					nCount++;
				}
			}
			// The sort covers the whole list, including keys that were in raKey before the call.
			raKey.Sort();
			// nCount is the number of keys added by this call.
			return nCount;
		}
		
		/// <summary>
		/// 返回集合中节点节点数
		/// </summary>
		/// <param name="mapData"></param>返回集合
		/// <returns></returns>返回集合中节点节点数
		public int GetAllDatas(ref T_Node_Map mapData)
		{
			// Entries are added to the caller's map, and the result is its total count, not the
			// number added by this call.
			if (mapData == null) return 0;
			
			DB_CData pDBData = new DataNode();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					DataNode data = (DataNode) pDBData;
					mapData.Add(data.m_key,data.m_data);
				}
			}
			
			return mapData.Count;
		}
		
	#endregion
		
	#region InterMethod
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// Reads the per-key list in DataPoolNode.m_pList, returning false if the pool was
			// never initialized and so has no list.
			DataPoolNode pPool = (DataPoolNode) this.m_pDataPool;
			if (pPool.m_pList == null)
				return false;
			return pPool.m_pList.GetList(Key, ref rpList);
		}
		
		public int GetStartData()
		{
			return this.DB_GetStart();
		}
		
		public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			this.DB_GetNext(ref rPos, ref pDBData);
		}
	#endregion
		
	#region Private Methods
		
		internal bool PrivateAdd(DataNode pDBData)
		{
			if (pDBData == null)
			{
				return false;
			}
			// A key of 0 gets a number from the pool's GetStartNum, written back into pDBData so
			// the caller sees the key that was used.
			if (pDBData.m_key == 0)
			{
				pDBData.m_key = ((DataPoolNode) this.m_pDataPool).GetStartNum();
			}
			return (this.DB_Insert(pDBData) || RollbackTransaction());
		}
		
		internal bool PrivateDel(DataNode pDBData)
		{
			return this.DB_Delete(pDBData);
		}
		
		internal bool PrivateModify(DataNode pDBDataOld, DataNode pDBDataNew)
		{
			return this.DB_Update(pDBDataOld, pDBDataNew);
		}
		
		internal bool PrivateGet(DataNode pDBData)
		{
			if (!this.DB_Get(pDBData))
			{
				return false;
			}
			return true;
		}
		
		internal bool PrivateExist(int Key)
		{
			DataNode pDBData = new DataNode(Key);
			// Tests existence with a full DB_Get on a key-only DataNode.
			return this.DB_Get(pDBData);
		}
		
		/// <summary>
		/// 重载删除节点触发的关联事件
		/// </summary>
		/// <param name="pDBData">数据结构体</param>
		/// <returns></returns>
		internal bool OnPrivateDel(DataNode pDBData)
		{
			// Gathers the keys of attribute entries whose command is ClassLine.UR_LINE_CMD, then
			// deletes those lines through a ClassLine connected to the same m_pDB. Returns false
			// if the attribute list can't be read.
			T_CMD_KEY_LIST list = new T_CMD_KEY_LIST();
			T_CMD_KEY mInfo = new T_CMD_KEY();
			if (!this.GetAttrList(pDBData.m_key, ref list))
			{
				return false;
			}
			
			#region //线
			//node删除操作将一起删除node相关的line
			T_Key_List linelist = new T_Key_List();
			for (int i = 0; i < list.Count; ++i)
			{
				mInfo = list[i];
				if (mInfo.nCmd == ClassLine.UR_LINE_CMD)
				{
					linelist.Add(mInfo.nKey);
				}
			}
			
			ClassLine line = new ClassLine();
			line.ConnectToDB(m_pDB);
			
			DataLine data = new DataLine();
			// Lines are deleted from the last collected key back to the first, and the first
			// failure returns false with the remaining lines left in place.
			for (int i = linelist.Count ; i > 0; --i)
			{
				data.m_key = linelist[i-1];
				if (!line.PrivateDel(data))
				{
					return false;
				}
			}
			#endregion

			return true;
		}
		#endregion
		/// <summary>
		/// 按节点坐标进行排序编号
		/// </summary>
		public void SortingNodeNumber()
		{
			// Orders the keys by X ascending, then reorders each run of X values lying within E of
			// the run's first X by Y, and finally sets Num to each key's 1-based position.
			double E = 0.0001;
			T_Key_List allkeyList = new T_Key_List ();
			this.GetKeyList(ref allkeyList);

			if(allkeyList.Count >0)
			{
				T_Key_List keyList = new T_Key_List ();
				NORBEVIA.MathLib.DoubleList xlist = new NORBEVIA.MathLib.DoubleList ();
				NORBEVIA.MathLib.DoubleList ylist = new NORBEVIA.MathLib.DoubleList ();
				Node node = new Node ();
				
				//按x
				for(int i = 0 ; i < allkeyList.Count; ++i)
				{
					this.Get(allkeyList[i],ref node);
					keyList.Add(allkeyList[i]);
					xlist.Add(node.X);
				}
				// Sorts xlist ascending and applies every swap to keyList, so xlist[i] stays the X
				// of keyList[i].
				this.SortingDoubleList(xlist,ref keyList);
				
				int pos = 0;
				int count = 0;
				double val = 0.0;
				for(int i = 0 ; i < keyList.Count ; ++i )
				{
					double _x = xlist[i];
					// pos is the 1-based index of the current run's first key, and val is that
					// key's X. pos is 0 only before the first element.
					if(pos == 0)
					{
						pos = i + 1;
						val = _x;
						count = 0;
					}
					
					if(_x - val <= E)
					{
						count = count + 1;
					}
					
					// A run closes when an X exceeds val by more than E, or at the last element.
					// With sorted X values 0, 0.00005 and 1, the run at pos 1 has count 2 when i =
					// 2, so keyList[0] and keyList[1] are reordered by Y, and a new run starts at
					// pos 3 with count 1.
					if(_x - val > E || i == keyList.Count -1)
					{
						if(count>1)
						{
							ylist.RemoveAll();
							for(int j = 0 ; j < count; ++j)
							{
								// Y values are read in the current keyList order for the run's
								// slice, keyList[pos-1] to keyList[pos+count-2].
								DBManager.Instance.GetNode(keyList[pos+j-1],ref node);
								ylist.Add(node.Y);
							}
							this.SortingDoubleList(ylist,ref keyList,pos-1 ,count);
						}
						
						pos = i+1;
						val = _x;
						count = 1;
					}
				}
				
				// Num is set on the Node object that Get returns, numbering from 1 in the final
				// keyList order.
				for(int i = 0 ; i < keyList.Count; ++i)
				{
					this.Get(keyList[i],ref node);
					node.Num = i + 1;
				}
			}
		}
		
		/// <summary>
		/// Sorting a double list 
		/// </summary>
		/// <param name="dList">double list to be sorting</param>
		/// <param name="keyList"></param>
		private void SortingDoubleList(NORBEVIA.MathLib.DoubleList dList,ref T_Key_List keyList )
		{
			// Ascending bubble sort that moves keyList entries along with their values, so keyList
			// must be at least as long as dList. It swaps only on a strict less-than, so equal
			// values keep their order.
			for(int i = 0 ; i < dList.Count; ++i)
			{
				for(int j = dList.Count -1 ; j >= i + 1; --j)
				{
					double v = (double)dList[j];
					double vp =(double)dList[j-1];
					int key = keyList[j];
					int keyp = keyList[j-1];
					
					if(v<vp)
					{
						dList[j] = vp;
						dList[j-1] = v;
						keyList[j] = keyp;
						keyList[j-1] = key;
					}
				}
			}
		}

		/// <summary>
		/// Sorting a double list 
		/// </summary>
		/// <param name="dList">double list to be sorting</param>
		/// <param name="keyList"></param>
		private void SortingDoubleList(NORBEVIA.MathLib.DoubleList dList,ref T_Key_List keyList , int startKeyIndex ,int count )
		{
			// Same bubble sort, but dList holds only the run's values while the swaps go into
			// keyList at an offset. _i starts at startKeyIndex + count - 1 and drops with j, so it
			// equals startKeyIndex + j when dList has count values. With startKeyIndex 0 and count
			// 2, j = 1 pairs with _i = 1 and swaps keyList[1] with keyList[0].
			for(int i = 0 ; i < dList.Count; ++i)
			{
				int _i = startKeyIndex +count-1 ;
				for(int j = dList.Count -1 ; j >= i + 1; --j)
				{
					double v = (double)dList[j];
					double vp =(double)dList[j-1];
					int key = keyList[_i];
					int keyp = keyList[_i-1];
					
					if(v<vp)
					{
						dList[j] = vp;
						dList[j-1] = v;
						keyList[_i] = keyp;
						keyList[_i-1] = key;
					}
					
					_i = _i -1 ;
				}
			}
		}
    }
    #endregion
}
