/*
 * Holds the in-memory records for the steel member draw setting class: a map from key to payload,
 * plus a DB_CDataList that tracks the same keys. DoCmd turns the command ids registered by
 * ClassSteelMembDrawSetting into Add, Del and Modify calls. The first Add creates both containers,
 * so before that Get, Exist, GetCount and GetStart report empty or false.
 */
using System;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
	class DataPoolSteelMembDrawSetting :  CBaseDataPool
	{
		public DB_CDataList m_pList;
		/// <summary>
		/// Holds the new record between an MFD command and the MFS command that applies it, so MFD
		/// must arrive first.
		/// </summary>
		protected DataSteelMembDrawSetting m_NewData;

		protected T_SteelMembDrawSetting_Map m_pcmPool;

		public DataPoolSteelMembDrawSetting()
        {
        }
		~DataPoolSteelMembDrawSetting()
        {
        }
		/// <summary>
		/// Replaces both containers, so calling it again drops every stored record.
		/// </summary>
		public virtual void Initialize()
        {
		    m_pcmPool = new T_SteelMembDrawSetting_Map();

		    m_pList = new DB_CDataList(10007);
        }

		public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }

            return 0;
        }



		/// <summary>
		/// Unknown command ids are ignored, and the result is true in every case.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData )
        {
		    if (nCmd == ClassSteelMembDrawSetting.UR_STEELMEMBDRAWSETTING_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassSteelMembDrawSetting.UR_STEELMEMBDRAWSETTING_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassSteelMembDrawSetting.UR_STEELMEMBDRAWSETTING_MFD)
            {
                m_NewData = (DataSteelMembDrawSetting)pDBData;
            }
            else if (nCmd == ClassSteelMembDrawSetting.UR_STEELMEMBDRAWSETTING_MFS)
            {
                Modify(pDBData, m_NewData);
            }

            return true;
        }

		public override void Add(DB_CData pDBData)
        {
		    if (m_pcmPool == null)
            {
                Initialize();
            }

            DataSteelMembDrawSetting pData = (DataSteelMembDrawSetting)pDBData;

            // The key list gets a key only when the map lacks it, so adding the same key again
            // does not repeat it in m_pList.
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
            DataSteelMembDrawSetting pData = (DataSteelMembDrawSetting)pDBData;

            // A missing key is ignored, which keeps the map and the key list in step.
            bool bExist = m_pcmPool.Contains(pData.m_key);
            if (bExist)
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }

		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
		    // Modify is a delete by key followed by an add, so the two records may carry different
		    // keys: old key 4 and new key 9 leave only key 9.
		    Del(pDBDataOld);
            Add(pDBDataNew);
        }

		public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            DataSteelMembDrawSetting pData = (DataSteelMembDrawSetting)pDBData;

            bool bExist = m_pcmPool.Contains(pData.m_key);
            if (bExist)
            {
                // On a miss, pData.m_data keeps its previous value.
                pData.m_data = m_pcmPool[pData.m_key];
            }

            return bExist;
        }

		public override int GetStart()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }

            return 0;
        }

		public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int m_key = 0;
            SteelMembDrawSetting m_data = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref m_key, ref m_data);
            // A fresh wrapper on each step lets callers keep earlier results while iterating.
            pDBData = new DataSteelMembDrawSetting(m_key, m_data);
        }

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
}
