/*
 * Holds beam element force results per integer key in an in-memory pool registered with the shared
 * data-class registry. ClassBemEleForce's public calls wrap key and value in DataBemEleForce
 * records and pass them to base-class DB_ methods. DataPoolBemEleForce implements the pool side:
 * Add, Del, Modify, Get, iteration, and DoCmd keyed by command IDs registered when the class type
 * initialises. The pool keeps a T_BemEleForce_Map of values and a DB_CDataList of keys in step.
 * ClassBemEleForceInfo tells the registry how to build the pool and the class instance.
 */
using System;
using System.IO;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.InternalForce
{
	using System;
	using System.IO;
	using DBMS.AppDB.DataClass.Types;

	/// <summary>
	/// Define Constant Member
	/// </summary>
	internal class DEF_BEMELEFORCE
	{
		// Hash Table Size 
		public	const	int			D_HASH_SIZE_BEMELEFORCE	= 5000;

		// Private default constructor : Not to be instantized
		private DEF_BEMELEFORCE(){}
	}

	// Defines Data Class 
	internal class DataBemEleForce : CBaseData
	{
		public int m_key;
		public BemEleForce m_data;

		public DataBemEleForce(){}
		public DataBemEleForce(int Key)
		{
			m_key = Key;
		}
		public DataBemEleForce(int Key, BemEleForce rData)
		{
			m_key = Key;
			m_data = rData;
		}
		
		// Virtual function inherited from base class
		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}
		/// <summary>
		/// Duplicate and Copy both share the same BemEleForce reference rather than cloning it, so
		/// a change made through one holder is seen by the other.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataBemEleForce(m_key, m_data);
		}
		
		public override void Copy(DB_CData pDBData)
		{
			DataBemEleForce pData = (DataBemEleForce)pDBData;
			m_key = pData.m_key;
			m_data = pData.m_data;
		}
	}

	// Define Data Pool 
	internal class DataPoolBemEleForce : CBaseDataPool
	{
		public DB_CDataList	m_pList;

		/// <summary>
		/// Holds the record sent with the MFD command until a following MFS command applies it as
		/// the new side of Modify, so MFD must be issued before MFS.
		/// </summary>
		protected DataBemEleForce	m_NewData;
		protected T_BemEleForce_Map m_pcmPool;

		public DataPoolBemEleForce(){}
		~DataPoolBemEleForce(){}
		
		// Customized functions
		public virtual void	Initialize()
		{
			// The key list is sized with the 5000 hash size defined above.
			m_pcmPool = new T_BemEleForce_Map();
			m_pList = new DB_CDataList(DEF_BEMELEFORCE.D_HASH_SIZE_BEMELEFORCE);
		}

  		// Virtual functions inherited from base class 
  		public override int GetCount()
  		{
  			if (m_pcmPool == null)
  				return 0;
  			return m_pcmPool.Count;
  		}
		/// <summary>
		/// Dispatches on the registered command IDs; an unknown command is ignored, and the result
		/// is always true.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassBemEleForce.UR_BEMELEFORCE_ADD)
				Add(pDBData);
			else if (nCmd == ClassBemEleForce.UR_BEMELEFORCE_DEL)
				Del(pDBData);
			else if (nCmd == ClassBemEleForce.UR_BEMELEFORCE_MFD)
				m_NewData = (DataBemEleForce)pDBData;
			else if (nCmd == ClassBemEleForce.UR_BEMELEFORCE_MFS)
				Modify(pDBData, m_NewData);
			return true;
		}
		/// <summary>
		/// Both containers are created on first use. The key list gains a key only the first time
		/// that key is seen, while the map's value is replaced on every call, which keeps the two
		/// in step.
		/// </summary>
		public override void	Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				Initialize();

			DataBemEleForce pData = (DataBemEleForce)pDBData;

			bool bExist = m_pcmPool.Contains(pData.m_key);
			if (!bExist)
				m_pList.AddList(pData.m_key);

			m_pcmPool.Add(pData.m_key,pData.m_data);
		}
		/// <summary>
		/// A missing key or a pool that was never initialised is ignored; otherwise the key leaves
		/// both the map and the key list.
		/// </summary>
		public override void	Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return;

			DataBemEleForce pData = (DataBemEleForce)pDBData;

			bool bExist = m_pcmPool.Contains(pData.m_key);
			if (bExist)
			{
				m_pcmPool.Remove(pData.m_key);

				m_pList.DelList(pData.m_key);
			}
			
   			return;
		}
		/// <summary>
		/// Works as delete-then-add, so the new record may carry a different key than the old one.
		/// </summary>
		public override void	Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew);
		}
		public override bool	Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return false;

			DataBemEleForce pData = (DataBemEleForce)pDBData;

			bool bExist = m_pcmPool.Contains(pData.m_key);
			if (bExist)
				pData.m_data = m_pcmPool[pData.m_key];
			
			return bExist;
		}

		public override int GetStart()
		{
			if (m_pcmPool != null)
				return m_pcmPool.GetStartPosition();
			return 0;
		}
		/// <summary>
		/// Builds a fresh DataBemEleForce for each entry instead of filling the one passed in. It
		/// relies on GetStart having returned a nonzero position, because m_pcmPool is used here
		/// without a null check.
		/// </summary>
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int Key = 0;
			BemEleForce rData = null;
			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref rData);
			pDBData = new DataBemEleForce(Key, rData);
		}

		public override bool Exist(int Key)
		{
			if (m_pcmPool == null) return false;
			return m_pcmPool.Contains(Key);
		}
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}

	// Define Data Class Information
	internal class ClassBemEleForceInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBemEleForce();
		}
		public override int GetDataPoolSize()
		{
			 return DEF_BEMELEFORCE.D_HASH_SIZE_BEMELEFORCE;
		}
		public override CBaseClass CreateClassInst()
		{
			return new ClassBemEleForce();
		}
	}

	// Define Data Class 
	/// <summary>
	/// <para>DBBemEleForce</para>
	/// <para>Analysis Result Class에 대한 Source Code</para>
	/// </summary>
	internal class ClassBemEleForce : CBaseClass
	{
		public static ClassBemEleForceInfo m_ClassInfo = new ClassBemEleForceInfo();
		/// <summary>
		/// Static initialisers run in textual order. The class info is registered first, so
		/// m_nClassID exists before the command IDs below are registered against it; moving these
		/// lines would register the commands under the default ID of 0.
		/// </summary>
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		public static int UR_BEMELEFORCE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEMELEFORCE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEMELEFORCE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEMELEFORCE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEMELEFORCE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int UR_BEMELEFORCE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassBemEleForce(){}
		~ClassBemEleForce(){}

		// Virtual functions inherited from base class
		public override int GetClassID()
		{
			return m_nClassID;
		}
		public override int GetCmdID()
		{
			return UR_BEMELEFORCE_CMD;
		}

		/// <summary>
		/// Both stream hooks succeed without reading or writing anything for this class.
		/// </summary>
		public override bool Read(BinaryReader myBinaryReader)
		{
			return true;
		}
		public override bool Write(BinaryWriter myBinaryWriter)
		{
			return true;
		}

		// Customized Internal Functions
		// Interface Functions
		public bool Add(int Key, BemEleForce rData)
		{
			// Works as an upsert: an existing key goes through PrivateModify with a key-only old
			// record, and a new key through PrivateAdd. If either fails, the method returns
			// RollbackTransaction's result.
			DataBemEleForce pDBData = new DataBemEleForce(Key, rData);
			if(PrivateExist(Key))
			{
				DataBemEleForce pOldData = new DataBemEleForce(Key);
				if (!PrivateModify(pOldData,pDBData))
					return RollbackTransaction();
			}
			else
			{
				if (!PrivateAdd(pDBData))
					return RollbackTransaction();
			}
			return true;
		}
		public bool Del(int Key)
		{
			T_Key_List pList = new T_Key_List();
			pList.Add(Key);
			return Del(pList);
		}
		/// <summary>
		/// A null or empty list returns false. One record object is reused for each key in turn,
		/// and the first failed delete stops the loop with a rollback, leaving later keys
		/// untouched.
		/// </summary>
		public bool Del(T_Key_List raKey)
		{
			if (raKey == null) return false;
			int nCount = raKey.Count;
			if (nCount <= 0) return false;
			
			DataBemEleForce pDBData = new DataBemEleForce();
			for (int i = 0; i < nCount; i++)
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

		public bool Get(int Key, ref BemEleForce rData)
		{
			DataBemEleForce pDBData = new DataBemEleForce(Key);
			if (!PrivateGet(pDBData))
				return false;
			rData = pDBData.m_data;
			return true;
		}
		/// <summary>
		/// Missing keys are skipped. The result is paData's total count, which includes any entries
		/// it held before the call.
		/// </summary>
		public int GetList(T_Key_List paKey, ref T_BemEleForce_List paData)
		{
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;

			BemEleForce rData = null;
			for(int i=0; i<paKey.Count; ++i)
			{
				bool bGet = Get(paKey[i], ref rData);
				if(bGet) paData[paKey[i]] = rData;
			}

			return paData.Count;
		}
		/// <summary>
		/// Keys are appended to whatever raKey already holds, and then the whole list is sorted.
		/// </summary>
		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null) return 0;
			int nCount = 0;
			DB_CData pDBData = new DataBemEleForce();
			
			int Pos = GetStartData();
			while (Pos > 0)
			{
				GetNextData(ref Pos, ref pDBData);
				if (pDBData != null)
				{
					DataBemEleForce pData = (DataBemEleForce)pDBData;
					raKey.Add(pData.m_key);
				}
			}
			raKey.Sort();
			return nCount;
		}
		
		public int GetAllDatas(ref T_BemEleForce_Map mapData)
		{
			if (mapData == null) return 0;

			DB_CData pDBData = new DataBemEleForce();
			
			int Pos = GetStartData();
			while (Pos > 0)
			{
				GetNextData(ref Pos, ref pDBData);
				if (pDBData != null)
				{
					DataBemEleForce pData = (DataBemEleForce)pDBData;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}
			return mapData.Count;
		}

		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolBemEleForce pPool = (DataPoolBemEleForce)m_pDataPool;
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

		// Interface Internal Functions
		internal bool PrivateAdd(DataBemEleForce pDBData)
		{
			if (pDBData == null) return false;
			// A zero key is replaced by the pool's GetStartNum value before the record is
			// inserted.
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolBemEleForce) m_pDataPool).GetStartNum();

			if (!DB_Insert(pDBData))
				return RollbackTransaction();

			return true;
		}
		internal bool PrivateDel(DataBemEleForce pDBData)
		{
			if (!DB_Delete(pDBData))
				return false;
			return true;
		}
		internal bool PrivateModify(DataBemEleForce pDBDataOld, DataBemEleForce pDBDataNew)
		{
			if (!DB_Update(pDBDataOld, pDBDataNew))
				return false;
			return true;
		}
		internal bool PrivateGet(DataBemEleForce pDBData)
		{
			if (!DB_Get(pDBData))
				return false;
			return true;
		}
		/// <summary>
		/// Probes with a throwaway record, so the lookup cannot overwrite a caller's data.
		/// </summary>
		internal bool PrivateExist(int Key)
		{
			DataBemEleForce pData = new DataBemEleForce(Key);
			return DB_Get(pData);			
		}
		internal bool OnPrivateDel(DataBemEleForce pDBData)
		{
			return true;
		}
	}
}
