/*
 * Holds Wall entities by integer key, using the same wrapper, pool and class-info pattern as the
 * other model types, and saves them to a binary stream. ClassWall registers itself and its command
 * IDs when its statics load, and its public Add, Del and Get build DataWall wrappers that pass
 * through the DB_ calls into DataPoolWall. The pool keeps a map from key to Wall and a key list.
 * Iteration runs as a position loop: GetStartData gives a position, and GetNextData advances it
 * until it reaches 0. Write emits a "WALL" tag, a count and then key and Wall pairs, and Read
 * consumes the same layout.
 */
using System;
using System.IO;
using System.Data.OleDb;

namespace DBMS.AppDB.DataClass.Model
{
	#region CWallInfo 용 상수
	class DEF_WALL
	{
		/// <summary>
		/// Twice the IsoFooting size; it sizes the key list and is what GetDataPoolSize reports.
		/// </summary>
		public const int D_HASH_SIZE_WALL = 20000;
		private DEF_WALL() {} // static class
	}
	#endregion

	#region CWallData
	class DataWall : CBaseData
	{
		public int m_key;
		public Wall m_data;

		public DataWall()
		{}

		public DataWall(int Key )
		{
			m_key = Key;
		}

		public DataWall(int Key, Wall rData)
		{
			m_key = Key;
			m_data = rData;
		}

		public override void  Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}

		/// <summary>
		/// Shares the Wall reference rather than cloning it.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataWall(m_key, m_data);
		}

		public override void  Copy(DB_CData pDBData)
		{
			DataWall pData = (DataWall) pDBData;
			m_key   = pData.m_key;
			m_data  = pData.m_data;
		}
	}
#endregion

#region CDataPoolWall 클래스
	class DataPoolWall : CBaseDataPool
	{
		public DB_CDataList m_pList;
		protected DataWall m_NewData;
		protected DBMS.AppDB.DataClass.Types.T_Wall_Map m_pcmPool;

		public DataPoolWall()
		{}

		~DataPoolWall()
		{}

		public virtual void  Initialize()
		{
			m_pcmPool = new Types.T_Wall_Map();
			m_pList = new DB_CDataList(DEF_WALL.D_HASH_SIZE_WALL);
		}

		public override int GetCount()
		{
			if(m_pcmPool != null)
				return m_pcmPool.Count;
			return 0;
		}

		/// <summary>
		/// The pending new record from MFD is held in m_NewData until MFS arrives, so the two
		/// commands must come in that order.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if(nCmd == ClassWall.UR_WALL_ADD)
				this.Add(pDBData);

			else if(nCmd == ClassWall.UR_WALL_DEL)
				this.Del(pDBData);

			else if(nCmd == ClassWall.UR_WALL_MFD)
				m_NewData = (DataWall)pDBData;

			else if(nCmd == ClassWall.UR_WALL_MFS)
				this.Modify(pDBData, m_NewData);

			return true;
		}

		public override void  Add(DB_CData pDBData)
		{
			if(m_pcmPool == null)
				this.Initialize();

			DataWall pData = (DataWall)pDBData;

			// The key list gains a key only when the map does not hold it yet.
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if(!bExist)
				m_pList.AddList(pData.m_key);

			m_pcmPool.Add(pData.m_key, pData.m_data);
		}

		public override void  Del(DB_CData pDBData)
		{
			if(m_pcmPool == null)
				return ;

			DataWall pData = (DataWall) pDBData;
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if(bExist)
			{
				m_pcmPool.Remove(pData.m_key);
				m_pList.DelList(pData.m_key);
			}
		}

		public override void  Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		public override bool Get(DB_CData pDBData)
		{
			if(m_pcmPool == null)
				return false;

			DataWall pData = (DataWall)pDBData;

			bool bExist = m_pcmPool.Contains(pData.m_key);
			if(bExist)
				pData.m_data = m_pcmPool[pData.m_key];
			return bExist;
		}

		public override int GetStart()
		{ 
			if(m_pcmPool != null)return m_pcmPool.GetStartPosition();
			return 0;
		}

		public override void  GetNext (ref int rPos, ref DB_CData pDBData)
		{
			int Key = 0;
      Wall pValue = null;
			// Assumes the pool exists, because GetStart returns 0 without it and the caller loop
			// never reaches this.
			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref pValue);
			pDBData = new DataWall(Key, pValue);
		}

		public override bool Exist(int Key)
		{
			if(m_pcmPool == null)return false;
			return m_pcmPool.Contains(Key);
		}

		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}
#endregion

#region CWallInfo 클래스

	class ClassWallInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolWall();
		}

		public override int GetDataPoolSize()
		{
			return DEF_WALL.D_HASH_SIZE_WALL;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassWall();
		}
	}
#endregion

#region CWall 클래스

	class ClassWall : CBaseClass
	{
		/// <summary>
		/// Static initializers run in textual order, so the info object exists before registration,
		/// and each command ID is taken in sequence after the class ID; reordering these lines
		/// changes the IDs.
		/// </summary>
		public static ClassWallInfo m_ClassInfo = new ClassWallInfo();
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		public static int UR_WALL_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALL_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALL_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALL_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALL_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_WALL_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassWall()
		{}

		~ClassWall()
		{}

		public override int GetClassID()
		{
			return m_nClassID;
		}

		public override int GetCmdID()
		{
			return UR_WALL_CMD;
		}

		public override bool Read(BinaryReader myBinaryReader)
		{
			
			// Saves the position so that a stream without a wall section can be rewound and the
			// section treated as empty instead of as an error.
			long nStartPos = myBinaryReader.BaseStream.Position;
			string struralMemberTypeName = myBinaryReader.ReadString();
			if(struralMemberTypeName != "WALL")
			{
				myBinaryReader.BaseStream.Position = nStartPos;
				return true;
			}
      
			int nCount = myBinaryReader.ReadInt32();
			DataWall pDBData = null;
			try
			{ 
				for (int i = 0 ; i < nCount ;i++)
				{
					pDBData = new DataWall();
					// The key stored in the file goes through Const.ConvertEntityKey before use,
					// whereas Write stores m_key as it is.
					pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
					pDBData.m_data = new Wall();
					pDBData.m_data.Read(myBinaryReader);
					// A failed insert becomes an exception, so it lands in the catch below and
					// Read returns false after the message box.
					if(!PrivateAdd(pDBData))
					{
						throw new System.ArgumentNullException(pDBData.ToString());
					}
				}
			}
			catch(Exception e)
			{

				if(e!=null)System.Windows.Forms.MessageBox.Show ( string.Format("Error occused while reading Wall!"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
      
			return true;
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;
			// The count is written before the loop, and entries that come back null are skipped,
			// so Read expects exactly nCount pairs.
			int nCount = GetCount();
			myBinaryWriter.Write("WALL");
			myBinaryWriter.Write(nCount);
			int Pos = GetStartData();
            while (Pos > 0)
			{
				GetNextData(ref Pos, ref pDBData);
				if (pDBData != null)
				{
					DataWall pDBWall = ((DataWall)pDBData);
					myBinaryWriter.Write(pDBWall.m_key);
					pDBWall.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}

		public bool Exist(int Key)
		{
			return PrivateExist(Key);
		}

		public bool Add(int Key, Wall rData)
		{
			DataWall InputData = new DataWall(Key, rData);
			// For an existing key, the old record passed to modify carries only the key, since the
			// delete step looks up by key alone.
			if(PrivateExist(Key))
			{
				DataWall ReplaceData = new DataWall(Key);
				if(!PrivateModify(ReplaceData, InputData))
					return RollbackTransaction();
			}
			else if(!PrivateAdd(InputData))
				return RollbackTransaction();
			return true;
		}

		public bool Del(int Key)
		{
      Types.T_Key_List aKey = new Types.T_Key_List();
      aKey.Add(Key);
			return Del(aKey);
		}

		public bool Del(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
		{
			if (raKey == null) return false;
			int nSize = raKey.Count;
			// An empty list counts as failure and returns false.
			if (nSize <= 0) return false;
			
			// One wrapper is reused for every key; the loop stops at the first failed delete and
			// returns what RollbackTransaction yields.
			DataWall pDBData = new DataWall();
			
			for (int i=0; i<nSize; i++)
			{
				pDBData.m_key = raKey[i];
				if(!PrivateDel(pDBData)) return RollbackTransaction();
			}
			return true;
		}

		public int GetCount()
		{
			return DB_GetCount();
		}

		public bool Get(int Key, ref Wall rData)
		{
			DataWall pDBData = new DataWall(Key);
			if (!PrivateGet(pDBData))
				return false;
			rData = pDBData.m_data;
			return true;
		}

		public int GetList(Types.T_Key_List paKey, ref Types.T_Wall_List paData)
		{
			if(paKey == null || paData == null)return 0;
      Wall pData = null; 
			for(int i=0;i < paKey.Count;i++)
			{
				bool Ret = Get(paKey[i], ref pData);
				if(Ret)
				{
					// Entries are set by key, so a key repeated in paKey overwrites the earlier
					// one.
					paData[paKey[i]] = pData;
				}
			}
			// This counts every entry in paData, including any that were there before the call;
			// for example, with 2 entries present and 3 keys found, it returns 5.
			return paData.Count;
		}

		public int GetKeyList(ref Types.T_Key_List raKey)
		{
			if(raKey == null)return 0;

			int nCount = 0;
			DB_CData pDBData = new DataWall();
			int Pos = GetStartData();
			while (Pos > 0)
			{
				GetNextData(ref Pos, ref pDBData);
				if (pDBData != null)
				{
					nCount ++;
					DataWall pWall = ((DataWall)pDBData);
					raKey.Add(pWall.m_key);
				}
			}
			raKey.Sort();
			// Returns the number of keys added by this call, not raKey.Count; the sort also covers
			// any keys the list already held.
			return nCount;
		}

    public int GetAllDatas(ref Types.T_Wall_Map mapData)
    {
      if(mapData == null) return 0;

      DB_CData pDBData = new DataWall();
      int Pos = GetStartData();
      while (Pos > 0)
      {
        GetNextData(ref Pos, ref pDBData);
        if (pDBData != null)
        {
          DataWall pWall = ((DataWall)pDBData);
          // Uses Add, so mapData should not already hold these keys.
          mapData.Add(pWall.m_key, pWall.m_data);
        }
      }
      return mapData.Count;
    }

		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// m_pList stays null until the pool's first Add, so this returns false for an empty
			// pool.
			DataPoolWall pPool = (DataPoolWall)m_pDataPool;
			if(pPool.m_pList == null)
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

		internal bool PrivateAdd(DataWall pDBData)
		{
			if (pDBData == null)return false;
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolWall)m_pDataPool).GetStartNum();
			if(!DB_Insert(pDBData))
				return RollbackTransaction();
			return true;
		}

		internal bool PrivateDel(DataWall pDBData)
		{
			return DB_Delete(pDBData);
		}

		internal bool PrivateModify(DataWall pDBDataOld, DataWall pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		internal bool PrivateGet(DataWall pDBData)
		{
			if (!DB_Get(pDBData))
				return false;
			return true;
		}

		internal bool PrivateExist(int Key)
		{
			// Existence is tested with a full lookup through DB_Get on a key-only wrapper.
			DataWall pData = new DataWall(Key);
			return DB_Get(pData);
		}

		internal bool OnPrivateDel(DataWall pDBData)
		{
      return true;
    }
	}
	#endregion
}
