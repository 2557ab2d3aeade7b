/*
 * Stores column rebar entries in a key-to-ColumnRebar map plus a parallel key list, both created
 * on first Add. DoCmd dispatches add, delete and two-step modify commands. Get, Exist and the
 * GetStart/GetNext walk read the map back. The key list gains a key only when the map lacked it
 * and loses it on Del, so the two stay in step.
 */
using System;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DataPoolColumnRebar : CBaseDataPool
    {
        #region Member Variable
        public DB_CDataList m_pList;
        protected DataColumnRebar m_NewData;
        protected Types.T_ColumnRebar_Map m_pcmPool;
        #endregion //Member Variable

        #region Constructor & Destructor & Initialization
        public DataPoolColumnRebar() { }
        // 소멸자
        ~DataPoolColumnRebar() { }

        public virtual void Initialize()
        {
            m_pcmPool = new T_ColumnRebar_Map();
            m_pList = new DB_CDataList(DEF_COLUMNREBAR.D_HASH_SIZE_COLUMNREBAR);
        }
        #endregion //Constructor & Destructor & Initialization

        public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }
            return 0;
        }

        /// <summary>
        /// A modify arrives as two commands. MFD stashes the new data, then MFS replaces the old
        /// entry with it, so MFD must come first. Unknown codes are ignored and the result is
        /// always true.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassColumnRebar.UR_COLUMNREBAR_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassColumnRebar.UR_COLUMNREBAR_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassColumnRebar.UR_COLUMNREBAR_MFD)
            {
                m_NewData = (DataColumnRebar)pDBData;
            }
            else if (nCmd == ClassColumnRebar.UR_COLUMNREBAR_MFS)
            {
                Modify(pDBData, m_NewData);
            }

            return true;
        }

        /// <summary>
        /// A key already in the map is not added to the list again, so the list holds each key
        /// once. The map's Add receives the entry either way.
        /// </summary>
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                Initialize();
            }

            DataColumnRebar data = (DataColumnRebar)pDBData;

            bool bExist = m_pcmPool.Contains(data.m_key);

            if (!bExist)
            {
                m_pList.AddList(data.m_key);
            }

            m_pcmPool.Add(data.m_key, data.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }

            DataColumnRebar data = (DataColumnRebar)pDBData;

            bool bExist = m_pcmPool.Contains(data.m_key);

            if (bExist)
            {
                m_pcmPool.Remove(data.m_key);
                m_pList.DelList(data.m_key);
            }
        }

        /// <summary>
        /// Done as Del of the old key then Add of the new data, so a changed key moves the entry.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld,			// old
                                    DB_CData pDBDataNew)			// new
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        /// <summary>
        /// Fills the caller's object in place. On a hit, its m_data is set to the stored
        /// ColumnRebar and true is returned; otherwise it is left unchanged.
        /// </summary>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            DataColumnRebar pTemp = (DataColumnRebar)pDBData;

            bool bExist = m_pcmPool.Contains(pTemp.m_key);
            if (bExist)
            {
                pTemp.m_data = m_pcmPool[pTemp.m_key];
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
        /// <summary>
        /// Needs GetStart to have returned nonzero. Each step wraps the key and its ColumnRebar in
        /// a new DataColumnRebar.
        /// </summary>
        public override void GetNext(ref int rPos,
                                      ref DB_CData pDBData)
        {
            int Key = 0;

            ColumnRebar pData = null;

            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref  pData);

            pDBData = new DataColumnRebar(Key, pData);
        }
        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            return m_pcmPool.Contains(Key);
        }
        public override void GetNextKey(ref int rPos,
                                        ref int Key)
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }

    }

}
