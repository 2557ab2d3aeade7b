/*
 * Keeps the beam text records in two structures that must change together: m_pcmPool maps each key
 * to its BeamGenText, and m_pList holds the keys. Both are created on the first Add, so until then
 * queries report empty or false. Commands from ClassBeamGenText arrive through DoCmd. A modify is
 * a two-step pair: MFD parks the new record, then MFS replaces the old one with it.
 */
#define _MIX_HASH
using System;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	internal class DataPoolBeamGenText : CBaseDataPool
	{
		// 概略计算文本数据排序列表
		public DB_CDataList m_pList = null;

		// 临时存放新数据的变量
		protected DataBeamGenText m_NewData = null;

		// 数据集
		protected T_BeamGenText_Map m_pcmPool = null;

		#region 构造函数, 析构函数, 初始化函数
		// 构造函数
		public DataPoolBeamGenText()
		{
		}
		// 析构函数
		~DataPoolBeamGenText()
		{
		}
		// 初始化函数
		public virtual void Initialize()
		{
			m_pcmPool = new T_BeamGenText_Map();

			m_pList = new DB_CDataList(DEF_BEAMGENTEXT.D_HASH_SIZE_BEAMGENTEXT);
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
			// Unknown command IDs are ignored, and every call returns true.
			if (nCmd == ClassBeamGenText.UR_BEAMGENTEXT_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassBeamGenText.UR_BEAMGENTEXT_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassBeamGenText.UR_BEAMGENTEXT_MFD)
			{
				m_NewData = (DataBeamGenText)pDBData;
			}
			else if (nCmd == ClassBeamGenText.UR_BEAMGENTEXT_MFS)
			{
				// Relies on a prior MFD for the new record.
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

			DataBeamGenText pDB = ((DataBeamGenText)pDBData);

			// The key enters m_pList only when it is not already in the map, so a key is never
			// listed twice.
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

			DataBeamGenText pDB = ((DataBeamGenText)pDBData);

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

			DataBeamGenText pDB = ((DataBeamGenText)pDBData);

			// On a miss pDB.m_data is left as it was and false is returned.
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
			BeamGenText pValue = null;

			// Only reached after GetStart gave a positive position, which requires the map to
			// exist.
			m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref pValue);
			pDBData = new DataBeamGenText(nKey, pValue);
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
