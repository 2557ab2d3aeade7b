/*
 * Keeps wall elements in a map keyed by integer, with a parallel key list in m_pList. DataWallEle
 * carries a key and a WallEle reference into and out of the pool. DoCmd routes add and delete
 * commands, plus a two-step modify: an MFD command stores the replacement record and a later MFS
 * command swaps the old record for it. The map and list are created lazily on the first Add.
 * Iteration starts at GetStart and advances a position cursor through GetNext or GetNextKey.
 */
using System;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DataWallEle : CBaseData
	{
		public int m_key;
		public WallEle m_data;

		public DataWallEle()
			: base()
		{
		}
		public DataWallEle(int Key)
			: base()
		{
			m_key = Key;
		}
		public DataWallEle(int Key, WallEle rData)
			: base()
		{
			m_key = Key;
			m_data = rData;
		}
		#region Define Virtual function
		public override void Initialize()
		{
			m_key = 0;
			if (m_data != null)
				m_data.Initialize();
		}

		/// <summary>
		/// The new record points at the same WallEle object, so edits made through either record
		/// show in both.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataWallEle(m_key, m_data);
		}

		/// <summary>
		/// The argument must be a DataWallEle; any other DB_CData type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public override void Copy(DB_CData pDBData)
		{
			DataWallEle pData;
			pData = (DataWallEle)pDBData;
			m_key = pData.m_key;
			m_data = pData.m_data;
		}
		#endregion
	}

	internal class DataPoolWallEle : CBaseDataPool
	{
		public DB_CDataList m_pList;
		protected DataWallEle m_NewData = null;
		protected T_WallEle_Map m_pcmPool = null;

		public DataPoolWallEle()
			: base()
		{
		}

		~DataPoolWallEle()
		{
		}

		public virtual void Initialize()
		{
			m_pcmPool = new T_WallEle_Map();
			m_pList = new DB_CDataList(DEF_WALLELE.D_HASH_SIZE_WALLELE);
		}

		public override int GetCount()
		{
			if (m_pcmPool != null)
				return m_pcmPool.Count;
			return 0;
		}

		/// <summary>
		/// MFD must arrive before MFS so that m_NewData holds the replacement. Unknown command
		/// numbers are ignored, and the result is true in every case.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassWallEle.UR_WALLELE_ADD)
				Add(pDBData);
			else if (nCmd == ClassWallEle.UR_WALLELE_DEL)
				Del(pDBData);
			else if (nCmd == ClassWallEle.UR_WALLELE_MFD)
				m_NewData = (DataWallEle)pDBData;
			else if (nCmd == ClassWallEle.UR_WALLELE_MFS)
				Modify(pDBData, m_NewData);
			return true;
		}
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				Initialize();
			DataWallEle pData;
			pData = (DataWallEle)pDBData;
			bool exists = m_pcmPool.Contains(pData.m_key);
			// The key is appended to the list only when it is new, so m_pList holds each key once.
			if (!exists)
			{
				m_pList.AddList(pData.m_key);
			}

			m_pcmPool.Add(pData.m_key, pData.m_data);
		}
		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return;
			DataWallEle pData;
			pData = (DataWallEle)pDBData;
			bool exists = m_pcmPool.Contains(pData.m_key);
			// Nothing happens when the pool was never created or the key is absent.
			if (exists)
			{
				m_pcmPool.Remove(pData.m_key);
				m_pList.DelList(pData.m_key);
			}
		}
		/// <summary>
		/// The old key is removed and then the new record is added, so a shared key ends up holding
		/// the new data.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			this.Del(pDBDataOld);
			this.Add(pDBDataNew);
		}
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
				return false;
			DataWallEle pData;
			pData = (DataWallEle)pDBData;
			bool exists = m_pcmPool.Contains(pData.m_key);
			// On a miss the caller's m_data is left unchanged and false is returned.
			if (exists)
			{
				pData.m_data = m_pcmPool[pData.m_key];
			}
			return exists;
		}

		public override int GetStart()
		{
			if (m_pcmPool != null)
				return m_pcmPool.GetStartPosition();
			return 0;
		}

		/// <summary>
		/// Call this only after GetStart on a pool that has been created, because m_pcmPool is used
		/// without a null check. Each step returns a fresh DataWallEle.
		/// </summary>
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int key = 0;
			WallEle data = null;
			m_pcmPool.GetNextAssoc(ref rPos, ref key, ref data);
			pDBData = new DataWallEle(key, data);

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
}
