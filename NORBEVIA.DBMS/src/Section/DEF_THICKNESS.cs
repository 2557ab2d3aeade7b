/*
 * Keeps Thickness values under integer keys and loads and saves them in the "THICKNESS" section of
 * a binary file. DataThickness carries one key and value. DataPoolThickness holds the map and a
 * key list and carries out add, delete and two-step modify commands. ClassThickness registers the
 * class and its commands through its static fields and offers keyed access through the DB_ calls
 * of CBaseClass. It follows the same pattern as the BraceAs store, except that keys are read from
 * the file without conversion.
 */
using System;
using System.Collections.Generic;


namespace DBMS.AppDB.DataClass.Section
{
	/// <summary>
	/// THICKNESS 자료 class 정의용 변수들
	/// </summary>
	class DEF_THICKNESS
	{
		/// <summary>
		/// Used as the size of the pool's key list and returned by GetDataPoolSize.
		/// </summary>
		public const int D_HASH_SIZE_THICKNESS = 20;
		private DEF_THICKNESS(){}
	}

	class DataThickness : CBaseData
	{
		public int m_key;
		public Thickness m_data;

		public DataThickness()
		{
		}
		public DataThickness(int Key)
		{
			m_key = Key;
		}
		public DataThickness(int Key,Thickness rData)
		{
			m_key = Key;
			m_data = rData;
		}
		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}
		public override DB_CData Duplicate()
		{
			// The new record shares the same Thickness reference, so a change to that object is
			// seen through both records.
			return new DataThickness(m_key,m_data);
		}
		public override void Copy(DB_CData pDBData)
		{
			DataThickness pData = (DataThickness)pDBData;
			m_key = pData.m_key;
			m_data = pData.m_data;
		}
	};

	class DataPoolThickness : CBaseDataPool
	{
		public DB_CDataList		m_pList;
		/// <summary>
		/// Holds the new record from the last MFD command until MFS pairs it with the old one.
		/// </summary>
		protected DataThickness m_NewData;
		protected DBMS.AppDB.DataClass.Types.T_Thickness_Map
			m_pcmPool;

		public DataPoolThickness()
		{
		}
		~DataPoolThickness()
		{
		}
		/// <summary>
		/// Creates an empty map and key list, discarding any earlier contents; Add calls this
		/// lazily when the map is still null.
		/// </summary>
		public virtual void Initialize()
		{
			m_pcmPool = new DBMS.AppDB.DataClass.Types.T_Thickness_Map();
			m_pList = new DB_CDataList(DEF_THICKNESS.D_HASH_SIZE_THICKNESS);
		}
		public override int GetCount()
		{
			if (m_pcmPool != null)
			{
				return this.m_pcmPool.Count;
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// A modify takes two calls: MFD stores the new record, then MFS removes its own record and
		/// adds the stored one, so the order matters. Unknown command IDs are ignored, and true is
		/// returned in every case.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassThickness.UR_THICKNESS_ADD)
			{
				Add(pDBData);
			}

			else if (nCmd == ClassThickness.UR_THICKNESS_DEL)
			{
				Del(pDBData);
			}

			else if (nCmd == ClassThickness.UR_THICKNESS_MFD)
			{
				m_NewData = (DataThickness)pDBData;
			}

			else if (nCmd == ClassThickness.UR_THICKNESS_MFS)
			{
				Modify(pDBData, m_NewData);
			}
			return true;
		}
		/// <summary>
		/// Puts a key into the key list only the first time it appears in the map, so the list
		/// holds each key once.
		/// </summary>
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				Initialize();
			}
			DataThickness pData = (DataThickness)pDBData;
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if (!bExist)
			{
				m_pList.AddList(pData.m_key);
			}
			m_pcmPool.Add(pData.m_key, pData.m_data);
		}
		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return;
			}
			DataThickness pData = (DataThickness)pDBData;
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if (bExist)
			{
				m_pcmPool.Remove(pData.m_key);
				m_pList.DelList(pData.m_key);
			}
		}
		/// <summary>
		/// The old record is removed before the new one is added, so a change of key moves the
		/// entry; old key 2 with new key 5 leaves only key 5.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew);
		}
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return false;
			}
			DataThickness pData = (DataThickness)pDBData;
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if (bExist)
			{
				pData.m_data = m_pcmPool[pData.m_key];
			}
			return bExist;
		}
		/// <summary>
		/// Returns 0 when the map was never created, which makes the loops that walk the positions
		/// end at once.
		/// </summary>
		public override int GetStart()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}
			else
			{
				return 0;
			}
		}
		/*!
		  \brief			
		  다음 위치의 THICKNESS자료를 반환한다.

		  \param			rPos		(i/o) 현재 위치
		  \param			pDBData		(o) 새로운 데이타

		  \return		N/A
		*/
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			// Each step produces a new DataThickness rather than reusing the caller's object.
			int Key = new int();
			Thickness data = null;
			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref data);
			pDBData = new DataThickness(Key, data);
		}
		/*!
		  \brief			
		  주어진 키값의 THICKNESS자료가 존재하는지 검사한다.

		  \param			Key		키값

		  \return		존재 : True, 없음 : false
		*/
		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)
			{
				return false;
			}
			return m_pcmPool.Contains(Key);
		}
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}

	class ClassThicknessInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolThickness();
		}
		public override int GetDataPoolSize()
		{
			return DEF_THICKNESS.D_HASH_SIZE_THICKNESS;
		}
		public override CBaseClass CreateClassInst()
		{
			return new ClassThickness();
		}
	}

	class ClassThickness : CBaseClass
	{
		/// <summary>
		/// These initializers depend on running in this order: the info object must exist before it
		/// is registered, and the class ID must exist before the commands are registered under it.
		/// </summary>
		public static ClassThicknessInfo m_ClassInfo		= new ClassThicknessInfo();
		public static int m_nClassID						= DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		public static int UR_THICKNESS_LMT				= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_THICKNESS_CMD				= DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public static int UR_THICKNESS_ADD				= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_THICKNESS_DEL				= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_THICKNESS_MFS				= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_THICKNESS_MFD				= DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassThickness()
		{
		}
		~ClassThickness()
		{
		}

		public override int GetClassID()
		{
			return m_nClassID;
		}
		public override int GetCmdID()
		{
			return UR_THICKNESS_CMD;
		}
		/// <summary>
		/// A different tag is consumed and treated as an absent section, returning true. Keys are
		/// stored exactly as read. On any exception a message box appears and false is returned;
		/// entries added before the failure are not removed by this catch block.
		/// </summary>
		public override bool Read(System.IO.BinaryReader myBinaryReader)
		{
			string szTemp;
			szTemp = myBinaryReader.ReadString();
			if (szTemp != "THICKNESS")
			{
				return true;
			}
			int iCount;
			iCount = myBinaryReader.ReadInt32();
			DataThickness pData = null;
			try
			{
				for (int i = 0; i < iCount; i++)
				{
					pData = new DataThickness();
					pData.m_key = myBinaryReader.ReadInt32();
					pData.m_data = Thickness.Read(myBinaryReader);
					if (!PrivateAdd(pData))
					{
						throw new ArgumentNullException(pData.ToString());
					}
				}
			}
			catch(Exception exc)
			{
				if(exc !=null)
					System.Windows.Forms.MessageBox.Show(
						string.Format("Error occused while reading DataThickness!"),
						"Error", 	System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			return true;
		}
		/// <summary>
		/// The layout is the tag, the count from GetCount, then key and Thickness pairs in
		/// iteration order, which matches what Read consumes.
		/// </summary>
		public override bool Write(System.IO.BinaryWriter myBinaryWriter)
		{
			DB_CData pData = null;
			int iCount = GetCount();
			myBinaryWriter.Write("THICKNESS");
			myBinaryWriter.Write(iCount);
			int pos = GetStartData();
			while(pos > 0)
			{
				GetNextData(ref pos, ref pData);
				if (pData != null)
				{
					DataThickness data = (DataThickness)pData;
					myBinaryWriter.Write(data .m_key );
					data.m_data.Write( myBinaryWriter );
				}
			}
			return true;
		}
		public bool	Exist(int Key)
		{
			return PrivateExist(Key);
		}
		/// <summary>
		/// For a key that is already stored, the old record passed to PrivateModify carries only
		/// the key; otherwise PrivateAdd inserts it. A failure in either path returns
		/// RollbackTransaction's result.
		/// </summary>
		public bool	Add(int Key,Thickness rData){
			DataThickness pData = new DataThickness(Key, rData);
			if (PrivateExist(Key))
			{
				DataThickness OldData = new DataThickness(Key);
				if (!PrivateModify(OldData, pData))
				{
					return RollbackTransaction();
				}
			}
			else
			{
				if (!PrivateAdd(pData))
				{
					return RollbackTransaction();
				}
			}
			return true;
		}
		public bool	Del(int Key)
		{
			DBMS.AppDB.DataClass.Types.T_Key_List aKey = 
				new DBMS.AppDB.DataClass.Types.T_Key_List();
			aKey.Add(Key);
			return Del(aKey);
		}
		/// <summary>
		/// Returns false for a null or empty list. The single record is rekeyed on each pass, and
		/// deletion stops at the first key that fails.
		/// </summary>
		public bool	Del(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
		{
			if (raKey == null) return false;
			int iSize = raKey.Count;
			if (iSize <= 0) return false;
			DataThickness pData = new DataThickness();
			for (int i = 0; i < iSize; i++)
			{
				pData.m_key = raKey[i];
				if (!PrivateDel(pData))
				{
					return RollbackTransaction();
				}
			}
			return true;
		}
		public int GetCount()
		{
			return DB_GetCount();
		}
		public bool	Get(int Key, ref Thickness rData)
		{
			DataThickness pData = new DataThickness(Key);
			if (!PrivateGet(pData))
			{
				return false;
			}
			rData = pData.m_data;
			return true;
		}
		/// <summary>
		/// Keys that are not found are skipped, and the count returned covers everything in paData,
		/// including earlier entries; keys {1,2} with only 2 stored into an empty paData returns 1.
		/// </summary>
		public int GetList(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_Thickness_List paData)
		{
			if (paKey == null || paKey.Count == 0 || paData == null)
			{
				return 0;
			}
			Thickness data = null;
			for (int i = 0; i < paKey.Count; i++)
			{
				bool bResult = Get(paKey[i], ref data);
				if (bResult)
				{
					paData[paKey[i]] = data;
				}
			}
			return paData.Count;
		}
		/// <summary>
		/// Appends all keys to raKey sorted ascending and returns the number of keys added.
		/// </summary>
		public int GetKeyList(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
		{
			if (raKey == null)
			{
				return 0;
			}
			int iCount = 0;
			DB_CData pData = new DataThickness();
			int iPos = GetStartData();
			while(iPos > 0)
			{
				GetNextData(ref iPos, ref pData);
				if (pData != null)
				{
					DataThickness pTData = (DataThickness)pData;
					raKey.Add(pTData.m_key);
					iCount++;
				}
			}
			// The sort covers earlier entries as well; starting from {7} and adding 3 and 1 gives
			// {1,3,7} with a return value of 2.
			raKey.Sort();
			return iCount;
		}
		/// <summary>
		/// The count returned includes entries mapData already held before the call.
		/// </summary>
		public int GetAllDatas(ref DBMS.AppDB.DataClass.Types.T_Thickness_Map mapData)
		{
			if (mapData == null)
			{
				return 0;
			} 
			DB_CData pData = new DataThickness();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pData);
				if (pData != null)
				{
					DataThickness pTData = (DataThickness)pData;
					mapData.Add(pTData.m_key, pTData.m_data);
				}
			}
			return mapData.Count;
		}
		/// <summary>
		/// Throws if the pool is not a DataPoolThickness; false while its key list is not created yet.
		/// </summary>
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolThickness pPool = (DataPoolThickness)m_pDataPool;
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
		internal bool PrivateAdd(DataThickness pDBData)
		{
			if (pDBData == null) 
				return false;
			// A zero key is taken as unassigned and replaced by the pool's GetStartNum value,
			// which changes the caller's record.
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolThickness)m_pDataPool).GetStartNum();
			if (!DB_Insert(pDBData))
			{
				return RollbackTransaction();
			}
			return true;
		}
		internal bool PrivateDel(DataThickness pDBData)
		{
			if (!DB_Delete(pDBData))
			{
				return false;
			}
			return true;
		}
		internal bool PrivateModify(DataThickness pDBDataOld, DataThickness pDBDataNew)
		{
			if (!DB_Update(pDBDataOld, pDBDataNew))
			{
				return false;
			}
			return true;
		}
		internal bool PrivateGet(DataThickness pDBData)
		{
			if (!DB_Get(pDBData))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Existence is decided by whether DB_Get can fetch a record built from the key alone.
		/// </summary>
		internal bool PrivateExist(int Key)
		{
			DataThickness pData = new DataThickness(Key);
			return DB_Get(pData);
		}
		internal bool OnPrivateDel(DataThickness pDBData)
		{
			return true;
		}
	};
}
