/*
 * Keeps wall rebar records in a key-to-WallRebar map beside a key list and applies the ADD, DEL,
 * MFD and MFS commands registered by ClassSFWallRebar. A modification takes two DoCmd calls: MFD
 * stores the new record, then MFS deletes the old key and adds the stored record. The map and list
 * are created by Initialize, which Add calls on first use; before that, Get, Del, Exist, GetCount
 * and GetStart report empty, but GetNext and GetNextKey use the map directly.
 */
using System;

namespace DBMS.AppDB.DataClass.Rebar
{
    class DataPoolSFWallRebar : CBaseDataPool
    {
        /// <summary>
        /// Gets a key only when it is new to the map, so re-adding a key does not list it twice.
        /// </summary>
        public DB_CDataList m_pList;
        /// <summary>
        /// Set by MFD and used by the next MFS; it is not cleared afterwards.
        /// </summary>
        protected DataWallRebar m_NewData = null;

        protected Types.T_WallRebar_Map m_pcmPool = null;
        public DataPoolSFWallRebar()
        {
        }

        ~DataPoolSFWallRebar()
        {
            
        }

        public virtual void Initialize()
        {
            m_pcmPool = new Types.T_WallRebar_Map();
            m_pList = new DB_CDataList(20000);
        }

        public override int GetCount()
        {
            if (m_pcmPool != null)
                return m_pcmPool.Count;

            return 0;
        }

        /// <summary>
        /// Returns true for every command; unknown ones are ignored.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassSFWallRebar.UR_WALLREBAR_ADD)
                Add(pDBData);

            else if (nCmd == ClassSFWallRebar.UR_WALLREBAR_DEL)
                Del(pDBData);

            else if (nCmd == ClassSFWallRebar.UR_WALLREBAR_MFD)
            {
                m_NewData = (DataWallRebar)pDBData;
            }
            else if (nCmd == ClassSFWallRebar.UR_WALLREBAR_MFS)
            {
                Modify(pDBData, m_NewData);
            }

            return true;
        }
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                Initialize();

            DataWallRebar pData = (DataWallRebar)pDBData;
            bool bRType = m_pcmPool.Contains(pData.m_key);
            if (!bRType)
            {
                m_pList.AddList(pData.m_key);
            }
            m_pcmPool.Add(pData.m_key, pData.m_data);
        }
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                return;

            DataWallRebar pData = (DataWallRebar)pDBData;
            // Deleting an absent key changes nothing.
            bool bRType = m_pcmPool.Contains(pData.m_key);
            if (bRType)
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Deletes before adding, so a record whose key changed leaves its old key behind in
            // neither the map nor the list.
            Del(pDBDataOld);
            Add(pDBDataNew);
        }
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
                return false;

            DataWallRebar pData = (DataWallRebar)pDBData;
            bool bRType = m_pcmPool.Contains(pData.m_key);
            if (bRType)
            {
                pData.m_data = m_pcmPool[pData.m_key];
            }
            return bRType;
        }

        public override int GetStart()
        {
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            return 0;
        }
        /// <summary>
        /// Replaces pDBData with a new DataWallRebar at each step instead of filling the one passed
        /// in.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            WallRebar rData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref rData);
            pDBData = new DataWallRebar(nKey, rData);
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
