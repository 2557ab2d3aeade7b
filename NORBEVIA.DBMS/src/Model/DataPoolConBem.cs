/*
 * Keeps ConBem records in memory under int keys and saves and loads them as one tagged section of
 * a binary stream. ClassConBem is the entry point: its Add, Del and Get wrap each key in a
 * DataConBem and pass it to the base-class DB_ calls, which roll back the transaction when they
 * fail. DataPoolConBem holds the records. Its DoCmd picks an action by matching the command IDs
 * that ClassConBem registers in its static fields. ClassConBemInfo is the factory that makes the
 * pool and the class instances.
 */
namespace DBMS.AppDB.DataClass.Model
{
	using System;
	using DBMS;
	using DBMS.AppDB;
	using DBMS.AppDB.DataClass;
	using DBMS.AppDB.DataClass.Types;
	
	
	internal class DEF_CONBEM
	{
		/// <summary>
		/// The private constructor stops the class from being created, so it serves only to hold
		/// its constant.
		/// </summary>
		private DEF_CONBEM()
		{
		}
		/// <summary>
		/// This is the capacity passed to DB_CDataList and the pool size reported for ConBem.
		/// </summary>
		public const int D_HASH_SIZE_CONBEM = 10000;
	}
	/// <summary>
	/// Pairs an int key with a ConBem payload. It is the one record shape that moves between
	/// ClassConBem and the pool.
	/// </summary>
	internal class DataConBem : CBaseData
	{
		public int m_key;
		public ConBem m_data;
		
		public DataConBem()
		{
		}
		
		/// <summary>
		/// A key-only record is used for lookups and deletes, and m_data stays null until Get fills
		/// it in.
		/// </summary>
		public DataConBem(int Key)
		{
			this.m_key = Key;
		}
		
		public DataConBem(int Key, ConBem rData)
		{
			this.m_key = Key;
			m_data = rData;
		}
		
		/// <summary>
		/// Duplicate and Copy share the same ConBem reference, so the in-place reset of m_data here
		/// reaches every copy as well.
		/// </summary>
		public override void Initialize()
		{
			this.m_key = 0;
			if (this.m_data != null)
				this.m_data.Initialize();
		}
		
		public override DB_CData Duplicate()
		{
			// The copy is shallow, because the ConBem instance is shared and not cloned.
			return new DataConBem(this.m_key, this.m_data);
		}
		
		public override void Copy(DB_CData pDBData)
		{
			// The cast throws if the argument is not a DataConBem.
			DataConBem data = (DataConBem) pDBData;
			this.m_key = data.m_key;
			this.m_data = data.m_data;
		}
	}
	/// <summary>
	/// This is the in-memory pool of ConBem records. It has the same two-structure layout as
	/// DataPoolNode, and m_pList must follow every add and delete.
	/// </summary>
	internal class DataPoolConBem : CBaseDataPool
	{
		public DB_CDataList m_pList;
		/// <summary>
		/// Holds the record from the most recent MFD command until an MFS command uses it.
		/// </summary>
		protected DataConBem m_NewData;
		/// <summary>
		/// This stays null until Initialize runs, which Add does on first use. Readers return 0 or
		/// false while it is null.
		/// </summary>
		protected T_ConBem_Map m_pcmPool;
		
		public DataPoolConBem()
		{
		}
		
		~DataPoolConBem()
		{
		}
		
		/// <summary>
		/// Both structures are replaced, so calling this on a filled pool throws away its contents.
		/// </summary>
		public virtual void Initialize()
		{
			this.m_pcmPool = new T_ConBem_Map();
			m_pList = new DB_CDataList(DEF_CONBEM.D_HASH_SIZE_CONBEM);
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
		/// Unknown commands are ignored, and every path returns true.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassConBem.UR_CONBEM_ADD)
			{
				this.Add(pDBData);
			}
			else if (nCmd == ClassConBem.UR_CONBEM_DEL)
			{
				this.Del(pDBData);
			}
			else if (nCmd == ClassConBem.UR_CONBEM_MFD)
			{
				// MFD has to come before MFS, and the new value is stored until then.
				this.m_NewData = (DataConBem) pDBData;
			}
			else if (nCmd == ClassConBem.UR_CONBEM_MFS)
			{
				// The incoming record is the old value, and the one saved by the last MFD is the
				// new value.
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
			DataConBem data = (DataConBem) pDBData;
			bool foundFlag = this.m_pcmPool.Contains(data.m_key);
			if (!foundFlag)
			{
				// Only a key that is new gets a list entry, so a key added again keeps its
				// existing entry.
				this.m_pList.AddList(data.m_key);
			}
			// This runs for new and existing keys alike. What happens to an existing key depends
			// on T_ConBem_Map.Add.
			this.m_pcmPool.Add(data.m_key, data.m_data);
		}
		
		public override void Del(DB_CData pDBData)
		{
			if (this.m_pcmPool == null)
			{
				return ;
			}
			DataConBem data = (DataConBem) pDBData;
			bool foundFlag = this.m_pcmPool.Contains(data.m_key);
			if (foundFlag)
			{
				// A missing key is a no-op, and both structures lose the key together.
				this.m_pcmPool.Remove(data.m_key);
				this.m_pList.DelList(data.m_key);
			}
		}
		
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			// The old and new keys may differ. The old key is removed completely before the new
			// record is added.
			this.Del(pDBDataOld);
			this.Add(pDBDataNew);
		}
		
		public override bool Get(DB_CData pDBData)
		{
			if (this.m_pcmPool == null)
			{
				return false;
			}
			DataConBem data = (DataConBem) pDBData;
			bool foundFlag = this.m_pcmPool.Contains(data.m_key);
			if (foundFlag)
			{
				// The result is written into the caller's object, and the return value only
				// reports whether the key was found.
				data.m_data = this.m_pcmPool[data.m_key];
			}
			return foundFlag;
		}
		
		public override int GetStart()
		{
			if (this.m_pcmPool != null)
			{
				return this.m_pcmPool.GetStartPosition();
			}
			return 0;
		}
		
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int key = 0;
			ConBem rOriginData = null;
			// Callers loop only while the position is above 0, and GetStart returns 0 for a null
			// map, so this is reached only once the map exists. Each call creates a new
			// DataConBem.
			this.m_pcmPool.GetNextAssoc(ref rPos, ref key, ref rOriginData);
			pDBData = new DataConBem(key, rOriginData);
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
			this.m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}
	internal class ClassConBemInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolConBem();
		}
		public override int GetDataPoolSize()
		{
			return DEF_CONBEM.D_HASH_SIZE_CONBEM;
		}
		public override CBaseClass CreateClassInst()
		{
			return new ClassConBem();
		}
	}
	internal class ClassConBem : CBaseClass
	{
		public static ClassConBemInfo m_ClassInfo = new ClassConBemInfo();
		/// <summary>
		/// C# runs static initializers in declaration order. The class must be registered before
		/// the command IDs below take m_nClassID, so they have to stay beneath it.
		/// </summary>
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		public static int UR_CONBEM_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_CONBEM_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_CONBEM_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_CONBEM_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_CONBEM_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_CONBEM_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		
		public ClassConBem()
		{
		}
		
		~ClassConBem()
		{
		}
		
		public override int GetClassID()
		{
			return m_nClassID;
		}
		public override int GetCmdID()
		{
			return UR_CONBEM_CMD;
		}
		public override bool Read(System.IO.BinaryReader myBinaryReader)
		{
			// The start position is saved so that a section with another tag can be rewound.
			long nStartPos = myBinaryReader.BaseStream.Position;
			string strTemp = myBinaryReader.ReadString();
			if (strTemp != "CONBEM")
			{
				myBinaryReader.BaseStream.Position = nStartPos;
				// A different tag counts as this section being absent. It returns success with the
				// stream unchanged so the next reader can try.
				return true;
			}
			// The stored count alone decides how many key and record pairs are read.
			int nCount = myBinaryReader.ReadInt32();
			DataConBem data = null;
			try
			{
				for (int i = 0; i < nCount; ++i)
				{
					data = new DataConBem();
					
					// Stored keys are converted on load. Write saves m_key unchanged.
					data.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32()); ;
					
					data.m_data = ConBem.Read(myBinaryReader);
					
					if (!this.PrivateAdd(data))
					{
						// A failed insert becomes an exception so that the catch handles it.
						// Records inserted before it stay in the pool.
						throw new System.ArgumentNullException(data.ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				if (ex != null)
				{
					System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading ConBem!"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
				// A read fails after showing one generic message, and the exception details are
				// not used.
				return false;
			}
			return true;
		}
		public override bool Write(System.IO.BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;
			int nCount = this.GetCount();
			myBinaryWriter.Write("CONBEM");
			// The count comes before the records because Read takes it as the number of pairs that
			// follow.
			myBinaryWriter.Write(nCount);
			int nPos = this.GetStartData();
			while (nPos > 0)
			{
				this.GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					DataConBem data = (DataConBem) pDBData;
					
					// The key is written as held in memory. Read converts keys on load, but no
					// conversion is done here.
					myBinaryWriter.Write(data.m_key);
					
					data.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}
		
		public bool Exist(int Key)
		{
			return this.PrivateExist(Key);
		}
		
		/// <summary>
		/// This is an upsert. An existing key is updated from a key-only old record, and a missing
		/// key is inserted. Either failure returns what RollbackTransaction returns.
		/// </summary>
		public bool Add(int Key, ConBem rData)
		{
			DataConBem data = new DataConBem(Key, rData);
			if (this.PrivateExist(Key))
			{
				DataConBem oldData = new DataConBem(Key);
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
		
		public bool Del(T_Key_List raKey)
		{
			if (raKey == null) return false;
			
			int nCount = raKey.Count;
			// A null or empty list returns false without touching the pool.
			if (nCount <= 0) return false;
			
			DataConBem data = new DataConBem();
			// One record object is reused, with only m_key changing. The first failed delete stops
			// the loop and rolls back.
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
		
		public bool Get(int Key, ref ConBem rData)
		{
			DataConBem data = new DataConBem(Key);
			if (!this.PrivateGet(data))
			{
				return false;
			}
			rData = data.m_data;
			
			return true;
		}
		
		public int GetList(T_Key_List paKey, ref T_ConBem_List paData)
		{
			// Missing keys are skipped and repeated keys land in one slot. The return value is the
			// size of the whole map, including entries already in it.
			if (paKey == null || paData == null) return 0;
			
			ConBem rData = null;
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
		
		/// <summary>
		/// Keys are appended to raKey and the whole list is sorted, earlier entries included. The
		/// return value counts only the keys this call added.
		/// </summary>
		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null) return 0;
			int nCount = 0;
			DB_CData pDBData = new DataConBem();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					DataConBem data = (DataConBem) pDBData;
					raKey.Add(data.m_key);
					++nCount;
				}
			}
			raKey.Sort();
			return nCount;
		}
		
		/// <summary>
		/// 返回集合中节点节点数
		/// </summary>
		/// <param name="mapData"></param>返回集合
		/// <returns></returns>返回集合中节点节点数
		public int GetAllDatas(ref T_ConBem_Map mapData)
		{
			// This walks the pool and adds each pair with the map's Add, and returns the map's
			// total size.
			if (mapData == null) return 0;
			DB_CData pDBData = new DataConBem();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					DataConBem data = (DataConBem) pDBData;
					mapData.Add(data.m_key,data.m_data);
				}
			}
			return mapData.Count;
		}
		
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// The cast assumes the attached pool is a DataPoolConBem. It returns false until the
			// pool has been initialized.
			DataPoolConBem pPool = (DataPoolConBem) this.m_pDataPool;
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
		
		internal bool PrivateAdd(DataConBem pDBData)
		{
			if (pDBData == null)
			{
				return false;
			}
			// Key 0 is replaced with the pool's GetStartNum.
			if (pDBData.m_key == 0)
			{
				pDBData.m_key = ((DataPoolConBem) this.m_pDataPool).GetStartNum();
			}
			// If DB_Insert fails, the result is whatever RollbackTransaction returns.
			return (this.DB_Insert(pDBData) || RollbackTransaction());
		}
		
		internal bool PrivateDel(DataConBem pDBData)
		{
			return this.DB_Delete(pDBData);
		}
		
		internal bool PrivateModify(DataConBem pDBDataOld, DataConBem pDBDataNew)
		{
			return this.DB_Update(pDBDataOld, pDBDataNew);
		}
		
		internal bool PrivateGet(DataConBem pDBData)
		{
			if (!this.DB_Get(pDBData))
			{
				return false;
			}
			return true;
		}
		
		internal bool PrivateExist(int Key)
		{
			DataConBem pDBData = new DataConBem(Key);
			// Existence is checked with a full DB_Get, and the fetched data is thrown away.
			return this.DB_Get(pDBData);
		}
		
		/// <summary>
		/// No dependent records are removed when a ConBem is deleted.
		/// </summary>
		internal bool OnPrivateDel(DataConBem pDBData)
		{
			// Deleting a ConBem always succeeds here, with no further steps.
			return true;
		}
	}
}
