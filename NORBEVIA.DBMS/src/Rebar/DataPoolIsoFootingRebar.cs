/*
 * Stores IsoFootingRebar records for ClassIsoFootingRebar in a key-to-data map, m_pcmPool, and a
 * key list, m_pList, with capacity 20000. The two are updated together and are both created by the
 * first Add. Before that, the count, lookups and the iteration start report nothing. DoCmd handles
 * the add, delete and two-part modify commands: MFD stores the replacement record, and a following
 * MFS deletes the old one and adds the stored one.
 */
#define _MIX_HASH
using System;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	internal class DataPoolIsoFootingRebar : CBaseDataPool
	{
		// 基础配筋结果数据排序列表
		public DB_CDataList m_pList = null;

		// 临时存放新数据的变量
		protected DataIsoFootingRebar m_NewData = null;

		// 数据集
		protected T_IsoFootingRebar_Map m_pcmPool = null;

		#region 构造函数, 析构函数, 初始化函数
		// 构造函数
		public DataPoolIsoFootingRebar()
		{
		}
		// 析构函数
		~DataPoolIsoFootingRebar()
		{
		}
		// 初始化函数
		public virtual void Initialize()
		{
			m_pcmPool = new T_IsoFootingRebar_Map();

			m_pList = new DB_CDataList(20000);
		}
		#endregion

		#region 基本接口
		public override int GetCount()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.Count;
			}

			return 0;
		}
		
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			// Any other command is ignored; the result is true in every case.
			if (nCmd == ClassIsoFootingRebar.UR_ISOFOOTINGREBAR_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassIsoFootingRebar.UR_ISOFOOTINGREBAR_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassIsoFootingRebar.UR_ISOFOOTINGREBAR_MFD)
			{
				m_NewData = (DataIsoFootingRebar)pDBData;
			}
			else if (nCmd == ClassIsoFootingRebar.UR_ISOFOOTINGREBAR_MFS)
			{
				// The replacement comes from the last MFD command, so MFD must come first.
				Modify(pDBData, m_NewData);
			}

			return true;
		}

		// 添加一个数据
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				Initialize();
			}

			DataIsoFootingRebar pDB = ((DataIsoFootingRebar)pDBData);

			// Only a key not yet in the map is appended to m_pList, keeping one list entry per
			// key.
			bool IsFind = m_pcmPool.Contains(pDB.m_key);
			if (IsFind == false)
			{
				m_pList.AddList(pDB.m_key);
			}

			m_pcmPool.Add(pDB.m_key, pDB.m_data);
		}

		// 删除一个数据
		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return;
			}

			DataIsoFootingRebar pDB = ((DataIsoFootingRebar)pDBData);

			// Deleting a key that is not stored changes nothing.
			bool IsFind = m_pcmPool.Contains(pDB.m_key);
			if (IsFind == true)
			{
				m_pcmPool.Remove(pDB.m_key);

				m_pList.DelList(pDB.m_key);
			}
		}

		// 修改一个数据
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			// 删除数据
			Del(pDBDataOld);

			// 添加数据
			Add(pDBDataNew);
		}

		// 得到数据
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return false;
			}

			DataIsoFootingRebar pDB = ((DataIsoFootingRebar)pDBData);

			// A hit copies the stored object reference into pDB.m_data; a miss leaves it
			// untouched.
			bool IsFind = m_pcmPool.Contains(pDB.m_key);
			if (IsFind == true)
			{
				pDB.m_data = m_pcmPool[pDB.m_key];
			}

			return IsFind;
		}

		// 得到数据起点
		public override int GetStart()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}

			return 0;
		}

		// 得到下一个数据
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int nKey = 0;
			IsoFootingRebar pValue = null;

			// Callers reach this only with a position from GetStart, which is 0 while the map is
			// missing.
			m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref pValue);
			pDBData = new DataIsoFootingRebar(nKey, pValue);
		}

		// 判断是否存在
		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)
			{
				return false;
			}

			bool IsFind = m_pcmPool.Contains(Key);

			return IsFind;
		}

		// 得到下一个KEY值, 不解析成完整数据, 为了加快效率
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
		#endregion
	}
}
