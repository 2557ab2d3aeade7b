/*
 * Keeps BarSection objects in a keyed store and saves them to a binary stream. ClassBarSection is
 * the entry point: its Add, Del, Get and list methods wrap keys in DataBarSection records and pass
 * them to the base DB_* calls. DataPoolBarSection does adds, deletes, modifies and lookups on its
 * own map. The pool holds each key twice, in a key-to-section map and in a key list, and builds
 * both lazily on the first Add. ClassBarSectionInfo is registered in ClassBarSection's static
 * initialization and creates the pool and class instances.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Types;
using System.IO;
using NORBEVIA;

namespace DBMS.AppDB.DataClass.Section
{
	internal class DEF_BARSECTION
	{
		/// <summary>
		/// Size given to the pool's key list and reported by GetDataPoolSize.
		/// </summary>
		public const int D_HASH_SIZE_BARSECTION = 20;

		private DEF_BARSECTION()
		{
		}
	}

	/// <summary>
	/// Pairs a key with a BarSection. A key-only instance serves as the lookup or delete argument,
	/// because the pool reads m_key and fills or ignores m_data.
	/// </summary>
	internal class DataBarSection : CBaseData
	{
		public int m_key;
		public BarSection m_data;

		public DataBarSection()
			: base()
		{

		}

		public DataBarSection(int Key)
		{
			m_key = Key;
		}

		public DataBarSection(int Key, BarSection rData)
			: base()
		{
			m_key = Key;
			m_data = rData;
		}

		public override void	Initialize()
		{
			m_key	= 0;
			m_data.Initialize();
		}

		public override DB_CData Duplicate()
		{
			// Copies the key but shares the BarSection reference, as Copy does.
			return new DataBarSection(m_key, m_data);
		}

		public override void Copy(DB_CData pDBData)
		{
			DataBarSection pDSBS = (DataBarSection)pDBData;
			m_key		= pDSBS.m_key;
			m_data		= pDSBS.m_data;
		}

		/// <summary>
		/// Reads one key and then one BarSection, the layout that Write produces.
		/// </summary>
		public static DataBarSection Read(BinaryReader myBinaryReader)
		{
			int m_key;
			BarSection m_data;

			m_key = myBinaryReader.ReadInt32();
			m_data = BarSection.Read(myBinaryReader);

			return new DataBarSection(m_key, m_data);
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(m_key);
			m_data.Write(myBinaryWriter);
		}
	}

	internal class DataPoolBarSection : CBaseDataPool
	{
		/// <summary>
		/// Key list kept alongside the map. Add and Del update both, so GetAttrList sees the same
		/// keys the map holds.
		/// </summary>
		public DB_CDataList m_pList;
		/// <summary>
		/// Holds the new record between an MFD command and the MFS command that follows it.
		/// </summary>
		protected DataBarSection m_NewData;
		protected T_BarSection_Map m_pcmPool;

		public DataPoolBarSection()
		{
		}

		~DataPoolBarSection()
		{
		}

		public virtual void Initialize()
		{
			// Called from Add while the map is still null; the other members treat a null map as
			// an empty pool.
			m_pcmPool = new T_BarSection_Map();
			m_pList = new DB_CDataList(DEF_BARSECTION.D_HASH_SIZE_BARSECTION);
		}

		public override int GetCount()
		{
			if (m_pcmPool != null)
				return m_pcmPool.Count;
			
			return 0;
		}

		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			// A modify takes two commands: MFD stores the new record first, then MFS deletes the
			// old record and adds the stored one. Unknown command IDs are ignored and still return
			// true.
			if (nCmd == ClassBarSection.UR_BARSECTION_ADD)
				Add(pDBData);

			else if (nCmd == ClassBarSection.UR_BARSECTION_DEL)
				Del(pDBData);

			else if (nCmd == ClassBarSection.UR_BARSECTION_MFD)
				m_NewData = (DataBarSection)pDBData;

			else if (nCmd == ClassBarSection.UR_BARSECTION_MFS)
				Modify(pDBData, m_NewData);

			return true;
		}

		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				Initialize();

			DataBarSection pDSBS = (DataBarSection)pDBData;

			// The key goes into the list only the first time, so re-adding an existing key does
			// not duplicate it in the list.
			if (m_pcmPool.Contains(pDSBS.m_key) == false)
				m_pList.AddList(pDSBS.m_key);			

			m_pcmPool.Add(pDSBS.m_key, pDSBS.m_data);
		}

		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return;

			DataBarSection pDBCG = (DataBarSection)pDBData;

			// Missing keys are skipped, so deleting an absent key changes nothing.
			if (m_pcmPool.Contains(pDBCG.m_key))
			{
				m_pcmPool.Remove(pDBCG.m_key);
				m_pList.DelList(pDBCG.m_key);
			}
		}

		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			// Deleting and then adding lets the new record carry a different key from the old one.
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return false;

			bool bRet = false;
			DataBarSection pDBCG = (DataBarSection)pDBData;

			if (m_pcmPool.Contains(pDBCG.m_key))
			{
				// Get returns data by writing the found section into the caller's record.
				pDBCG.m_data = m_pcmPool[pDBCG.m_key];
				bRet = true;
			}

			return bRet;
		}

		public override int GetStart()
		{
			if (m_pcmPool != null)
				return m_pcmPool.GetStartPosition();
			
			// 0 also ends ClassBarSection's loops, which run only while the position is above 0,
			// so an empty pool iterates nothing.
			return 0;
		}

		public override void GetNext(ref int rPos, ref DB_CData pDBData) 
		{
			int Key = 0;
			BarSection pData = null;

			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref pData);

			// Each step builds a fresh record, so callers get a new wrapper around the stored
			// section.
			pDBData = new DataBarSection(Key, pData);
		}

		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)
				return false;

			return m_pcmPool.Contains(Key);
		}

		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);			
		}
	}

	internal class ClassBarSectionInfo: CBaseClassInfo
	{
		public override	DB_CDataPool	CreateDataPool()
		{
			return new DataPoolBarSection();
		}

		public override int	GetDataPoolSize()
		{
			return DEF_BARSECTION.D_HASH_SIZE_BARSECTION;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassBarSection();
		}

	}

	internal class ClassBarSection : CBaseClass
	{
		public static ClassBarSectionInfo	m_ClassInfo = new ClassBarSectionInfo();
		/// <summary>
		/// Static initializers run in textual order, so m_ClassInfo exists before registration, and
		/// m_nClassID is set before the six command registrations below use it.
		/// </summary>
		public static int    m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		public static int    UR_BARSECTION_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int    UR_BARSECTION_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int    UR_BARSECTION_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int    UR_BARSECTION_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int    UR_BARSECTION_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int    UR_BARSECTION_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassBarSection()
			:base(){}

		~ClassBarSection()
		{}

		public override int GetClassID()
		{
			return m_nClassID;
		}

		public override int GetCmdID()
		{
			return UR_BARSECTION_CMD;
		}

		public override bool Read(BinaryReader myBinaryReader)
		{
			// The tag string is consumed either way; a different tag returns true with nothing
			// loaded.
			if (myBinaryReader.ReadString() != "BARSECTION")
				return true;

			int nCnt = myBinaryReader.ReadInt32();
			DataBarSection pDSBS = null;

			try
			{
				for (int i = 0; i < nCnt; i++)
				{
					pDSBS = new DataBarSection();
					pDSBS.m_key = myBinaryReader.ReadInt32();
					pDSBS.m_data = BarSection.Read(myBinaryReader);
						
					// A failed add is turned into an exception, so the catch below reports it and
					// Read returns false.
					if (PrivateAdd(pDSBS) == false)
					{
						throw new ArgumentNullException(pDSBS.ToString());
					}
				}
			}
			catch (Exception ex)
			{
				if (ex != null)
					System.Windows.Forms.MessageBox.Show(string.Format("Error occused while reading DataBarSection!"), "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				
				return false;
			}

			return true;
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData data = null;
			int nCnt = GetCount();
			// The layout is the tag, then the count, then a key and a section for each entry,
			// matching Read.
			myBinaryWriter.Write("BARSECTION");
			myBinaryWriter.Write(nCnt);
			int pos = GetStartData();

			while (pos > 0)
			{
				GetNextData(ref pos, ref data);

				if (data != null)
				{
					DataBarSection pDSBS = (DataBarSection)data;
					myBinaryWriter.Write(pDSBS.m_key);
					pDSBS.m_data.Write(myBinaryWriter);
				}
			}

			return true;
		}

		public bool Exist(int Key)
		{
			return PrivateExist(Key);
		}

		public bool Add(int Key, BarSection rData)
		{
			DataBarSection pDBCG = new DataBarSection(Key, rData);
			
			// Works as insert-or-replace: an existing key is updated through a key-only old
			// record, because the pool's delete needs only the key.
			if (PrivateExist(Key))
			{
				DataBarSection pTDSBS = new DataBarSection(Key);

				if (PrivateModify(pTDSBS, pDBCG) == false)
					return RollbackTransaction();
			}
			else
			{
				if (PrivateAdd(pDBCG) == false)
					return RollbackTransaction();
			}

			return true;
		}

		public bool Del(int Key)
		{
			T_Key_List aKey = new T_Key_List();
			aKey.Add(Key);
			return Del(aKey);
		}

		public bool Del(T_Key_List raKey)
		{
			if (raKey == null)
				return false;

			int nCnt = raKey.Count;

			// An empty list returns false. The loop reuses one record, sets only its key, and
			// stops with a rollback at the first failed delete.
			if (nCnt <= 0)
				return false;

			DataBarSection Tmp = new DataBarSection();

			for (int i = 0; i < nCnt; i++)
			{
				Tmp.m_key = raKey[i];

				if (PrivateDel(Tmp) == false)
					return RollbackTransaction();
			}

			return true;
		}

		public int GetCount()
		{
			return DB_GetCount();
		}

		public bool Get(int Key, ref BarSection rData)
		{
			DataBarSection pDBCG = new DataBarSection(Key);
			bool bRet = PrivateGet(pDBCG);

			if (bRet == false)
				return false;

			rData = pDBCG.m_data;

			return true;
		}

		public int GetList(T_Key_List paKey, ref T_BarSection_List paData) 
		{
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;

			BarSection pData = null;

			for (int i = 0; i < paKey.Count; i++)
			{
				bool bRet = Get(paKey[i], ref pData);

				// Keys that are not found are skipped. Results are stored by key, and the return
				// value is paData's full count, including entries it already held.
				if (bRet)
					paData[paKey[i]] = pData;
			}

			return paData.Count;
		}

		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)
				return 0;

			int nCnt = 0;
			DB_CData data = new DataBarSection();
			int pos	= GetStartData();

			while (pos > 0)
			{
				GetNextData(ref pos, ref data);

				if (data != null)
				{
					DataBarSection pTmp = (DataBarSection)data;
					raKey.Add(pTmp.m_key);
					nCnt++;
				}
			}

			// The sort covers the whole list, including keys the caller added before, but nCnt
			// counts only the keys appended here.
			raKey.Sort();
			return nCnt;
		}

		public int GetAllDatas(ref T_BarSection_Map mapData)
		{
			if (mapData == null)
				return 0;

			DB_CData data = new DataBarSection();
			int pos	= GetStartData();

			while (pos > 0)
			{
				GetNextData(ref pos, ref data);

				if (data != null)
				{
					DataBarSection pTmp = (DataBarSection)data;
					mapData.Add(pTmp.m_key, pTmp.m_data);
				}
			}

			// Returns mapData's total size, which includes any entries it held before the call.
			return mapData.Count;
		}

		public bool	GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolBarSection pDataPool = (DataPoolBarSection)m_pDataPool;
			if (pDataPool.m_pList == null)
				return false;
			return pDataPool.m_pList.GetList(Key, ref rpList);
		}

		public int GetStartData()
		{
			return DB_GetStart();
		}

		public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}

		internal bool PrivateAdd(DataBarSection pDBData)
		{
			if (pDBData == null)
				return false;

			// Key 0 means no key was chosen, so the pool's GetStartNum supplies one before the
			// insert.
			if (pDBData.m_key == 0)
			{
				DataPoolBarSection pPool = (DataPoolBarSection)m_pDataPool;
				pDBData.m_key = pPool.GetStartNum();
			}

			if (DB_Insert(pDBData) == false)
				return RollbackTransaction();
			
			return true;
		}

		internal bool PrivateDel(DataBarSection pDBData)
		{
			return DB_Delete(pDBData);
		}

		internal bool PrivateModify(DataBarSection pDBDataOld, DataBarSection pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		internal bool PrivateGet(DataBarSection pDBData)
		{
			if (DB_Get(pDBData) == false)
				return false;

			return true;
		}

		internal bool PrivateExist(int Key)
		{
			// Existence is tested with a full lookup on a key-only record.
			DataBarSection pDBData = new DataBarSection(Key);
			return DB_Get(pDBData);
		}

		internal bool OnPrivateDel(DataBarSection pDBData)
		{
			return true;
		}
	}
}
