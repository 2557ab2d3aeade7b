/*
 * Defines an int-keyed store of ColumnForce values and the class that exposes it to the database
 * layer. ClassColumnForce registers its class info and command IDs when first used. It turns Add,
 * Del and Get calls into DB_Insert, DB_Delete, DB_Update and DB_Get on its base class, and rolls
 * back the transaction on failure. DataPoolColumnForce holds the records in a map plus a
 * DB_CDataList and applies the registered commands through DoCmd. DataColumnForce carries one key
 * and its value between the two.
 */
using System;
using System.IO;
using NORBEVIA.Resource;

namespace DBMS.AppDB.DataClass.InternalForce
{
	internal class DEF_COLUMNFORCE
	{
		private DEF_COLUMNFORCE()
		{
		}

		/// <summary>
		/// Sizes the pool's DB_CDataList and is the value ClassColumnForceInfo.GetDataPoolSize
		/// reports; the private constructor above keeps this class from being instantiated.
		/// </summary>
		public const int D_HASH_SIZE_COLUMNFORCE = 5000;
	}
}

namespace DBMS.AppDB.DataClass.InternalForce
{
	//{{CLASS_LIST
	// DataColumnForce
	// DataPoolColumnForce
	//	ClassColumnForce
	//}}

	internal class DataColumnForce : CBaseData
	{
		public int			m_key = 0;
		public ColumnForce	m_data;

		public DataColumnForce() {}

		public DataColumnForce(int Key)
		{
			m_key = Key;
		}

		public DataColumnForce(int Key, ColumnForce rData)
		{
			m_key = Key;
			m_data = rData;
		}

		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}

		/// <summary>
		/// The new record shares the same ColumnForce instance, and so does Copy, so changing the
		/// value through one record changes it for the other.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return (new DataColumnForce(m_key, m_data));
		}

		public override void Copy(DB_CData pDBData)
		{
			DataColumnForce pData = (DataColumnForce)pDBData;
			m_key = pData.m_key;
			m_data = pData.m_data;
		}
	}

	internal class DataPoolColumnForce : CBaseDataPool
	{
		public DB_CDataList											m_pList = null;

		protected DataColumnForce									m_NewData = null;
		/// <summary>
		/// Initialize creates both together. The list receives a key only when the map does not
		/// have it yet, so it never holds a key twice.
		/// </summary>
		protected Types.T_ColumnForce_Map	m_pcmPool = null;

		public DataPoolColumnForce() {}
		~DataPoolColumnForce() {}

		public virtual void Initialize()
		{
			m_pcmPool = new Types.T_ColumnForce_Map();
			m_pList = new DB_CDataList(DEF_COLUMNFORCE.D_HASH_SIZE_COLUMNFORCE);
		}

		public override int GetCount()
		{
			if (m_pcmPool != null)
				return m_pcmPool.Count;
			return 0;
		}

		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			// A modification arrives as two commands: MFD stores the new record, then MFS deletes
			// the old one and adds the stored one, so MFD must come first. Unknown commands are
			// ignored and still report true.
			if (nCmd == ClassColumnForce.UR_COLUMNFORCE_ADD)
				Add(pDBData);

			else if (nCmd == ClassColumnForce.UR_COLUMNFORCE_DEL)
				Del(pDBData);

			else if (nCmd == ClassColumnForce.UR_COLUMNFORCE_MFD)
				m_NewData = (DataColumnForce)pDBData;

			else if (nCmd == ClassColumnForce.UR_COLUMNFORCE_MFS)
				Modify(pDBData, m_NewData);
			return true;
		}

		public override void Add(DB_CData pDBData)
		{
			// The pool is created on the first add, which is why the other members treat a null
			// map as empty.
			if (m_pcmPool == null)
				Initialize();

			DataColumnForce pData = (DataColumnForce)pDBData;

			if (!m_pcmPool.Contains(pData.m_key))
			{
				m_pList.AddList(pData.m_key);
			}

			m_pcmPool.Add(pData.m_key, pData.m_data);
		}

		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return;

			DataColumnForce pData = (DataColumnForce)pDBData;

			if (m_pcmPool.Contains(pData.m_key))
			{
				m_pcmPool.Remove(pData.m_key);
				m_pList.DelList(pData.m_key);
			}
		}

		/// <summary>
		/// Del followed by Add. If the keys differ, the old key goes and the new one is added; if
		/// the old key is absent, only the add takes place.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return false;

			DataColumnForce pData = (DataColumnForce)pDBData;
			bool is_Exist = m_pcmPool.Contains(pData.m_key);

			// On a miss, pData.m_data is left as the caller passed it.
			if (is_Exist)
				pData.m_data = m_pcmPool[pData.m_key];

			return is_Exist;
		}

		public override int GetStart()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}

			return 0;
		}

		/// <summary>
		/// Needs a prior GetStart that returned more than 0. Each call hands back a new
		/// DataColumnForce rather than refilling the one passed in.
		/// </summary>
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int Key=0;
			ColumnForce Data=null;

			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref Data);
			pDBData = new DataColumnForce(Key, Data);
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
			return;
		}
	}

	internal class ClassColumnForceInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolColumnForce();
		}

		public override int GetDataPoolSize()
		{
			return DEF_COLUMNFORCE.D_HASH_SIZE_COLUMNFORCE;
		}

		public override CBaseClass CreateClassInst()
		{
			return (new ClassColumnForce());
		}
	}

	internal class ClassColumnForce : CBaseClass
	{
		/// <summary>
		/// Static initializers run in textual order. The class info is registered first to obtain
		/// m_nClassID, then the six command IDs are registered in this order, so reordering these
		/// fields changes which ID each command gets.
		/// </summary>
		public static ClassColumnForceInfo m_ClassInfo = new ClassColumnForceInfo();
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		public static int	UR_COLUMNFORCE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int	UR_COLUMNFORCE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int	UR_COLUMNFORCE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int	UR_COLUMNFORCE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int	UR_COLUMNFORCE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int	UR_COLUMNFORCE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassColumnForce() {}
		~ClassColumnForce() {}

		public override int GetClassID()
		{
			return m_nClassID;
		}

		public override int GetCmdID()
		{
			return UR_COLUMNFORCE_CMD;
		}

		public override bool Read(BinaryReader myBinaryReader)
		{
			return true;
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			return true;
		}

		/// <summary>
		/// An existing key is updated through PrivateModify, using an old record that holds only
		/// the key; a new key is inserted. Either failure returns RollbackTransaction's result.
		/// </summary>
		public bool Add(int Key, ColumnForce rData)
		{
			DataColumnForce pDBData = new DataColumnForce(Key, rData);

			if (PrivateExist(Key))
			{
				DataColumnForce pDBData_old = new DataColumnForce(Key);
				if (!PrivateModify(pDBData_old, pDBData))
					return RollbackTransaction();
			}
			else if (!PrivateAdd(pDBData))
				return RollbackTransaction();

			return true;
		}

		public bool Del(int Key)
		{
			Types.T_Key_List aKey = new Types.T_Key_List();
			aKey.Add(Key);

			return Del(aKey);
		}

		/// <summary>
		/// A null or empty list returns false. Keys are deleted in order through one reused record,
		/// and the first failure stops the loop and rolls back.
		/// </summary>
		public bool Del(Types.T_Key_List raKey)
		{
			if (raKey == null) return false;

			int nCount = raKey.Count;
			if (nCount <= 0) return false;

			DataColumnForce pDBData = new DataColumnForce();

			for (int i=0; i<nCount; i++)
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

		public bool Get(int Key, ref ColumnForce rData)
		{
			DataColumnForce pDBData = new DataColumnForce(Key);

			if (!PrivateGet(pDBData))
				return false;

			rData = pDBData.m_data;
			return true;
		}

		/// <summary>
		/// Keys with no stored value are skipped. The result is paData.Count, which also counts
		/// entries paData held before the call.
		/// </summary>
		public int GetList(Types.T_Key_List paKey, ref Types.T_ColumnForce_List paData)
		{
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;

			ColumnForce pDBData = null;
			for (int i=0; i<paKey.Count; i++)
			{
				bool blResult = Get(paKey[i], ref pDBData);
				if (blResult == true)
				{
					paData[paKey[i]] = pDBData;
				}
			}

			return paData.Count;
		}

		public int GetKeyList(ref Types.T_Key_List raKey)
		{
			if (raKey == null) return 0;

			int nCount = 0;
			DB_CData pDBData = new DataColumnForce();
			int pos = GetStartData();
			// Relies on the walk setting pos to 0 after the last record; the collected keys are
			// sorted ascending before returning.
			while (pos > 0)
			{
				GetNextData(ref pos, ref pDBData);
				if (pDBData != null)
				{
					DataColumnForce pData = (DataColumnForce)pDBData;
					raKey.Add(pData.m_key);
				}
			}
			raKey.Sort();
			return nCount;
		}

		public int GetAllDatas(ref Types.T_ColumnForce_Map mapData)
		{
			if (mapData == null) return 0;
			DB_CData pDBData = new DataColumnForce();
			int pos = GetStartData();

			while ( pos > 0)
			{
				GetNextData(ref pos, ref pDBData);
				if (pDBData != null)
				{
					DataColumnForce pData = (DataColumnForce)pDBData;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}

			// As in GetList, the returned count includes entries mapData already held before the
			// call.
			return mapData.Count;
		}

		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolColumnForce pData = (DataPoolColumnForce)m_pDataPool;
			return pData.m_pList.GetList(Key, ref rpList);
		}

		public int GetStartData()
		{
			return DB_GetStart();
		}

		public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}

		internal bool PrivateAdd(DataColumnForce pDBData)
		{
			if (pDBData == null)
				return false;

			// Key 0 means no key has been assigned yet, so the pool's GetStartNum supplies one and
			// it is written back into the caller's record.
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolColumnForce)m_pDataPool).GetStartNum();

			if (!DB_Insert(pDBData))
				return RollbackTransaction();
			return true;
		}

		internal bool PrivateDel(DataColumnForce pDBData)
		{
			if (!DB_Delete(pDBData))
				return false;

			return true;
		}

		internal bool PrivateModify(DataColumnForce pDBDataOld, DataColumnForce pDBDataNew)
		{
			if (!DB_Update(pDBDataOld, pDBDataNew))
				return false;

			return true;
		}

		internal bool PrivateGet(DataColumnForce pDBData)
		{
			if (!DB_Get(pDBData))
				return false;

			return true;
		}

		/// <summary>
		/// Existence is tested with a full DB_Get, so the stored value is fetched and then
		/// discarded.
		/// </summary>
		internal bool PrivateExist(int Key)
		{
			DataColumnForce pDBData = new DataColumnForce(Key);

			return (DB_Get(pDBData));
		}

		internal bool OnPrivateDel(DataColumnForce pDBData)
		{
			return true;
		}
	}
}
