/*
 * Keeps SlabZone records in memory for ClassSlabZone: a map from key to SlabZone plus a hashed key
 * list sized 20000. Commands from ClassSlabZone reach DoCmd, where add and delete act at once, and
 * a modify arrives as MFD with the new record followed by MFS with the old one. Iteration hands
 * out a new DataSlabZone for each map entry.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    // ---------------------------------------------------------------------------
    // class DataPoolSlabZone
    // ---------------------------------------------------------------------------
    internal class DataPoolSlabZone : CBaseDataPool
    {
        // Constructions
        public DataPoolSlabZone() { }

        // Destructor
        ~DataPoolSlabZone() { } // Virtual
        // Functions
        public virtual void Initialize()
        {
            // Add calls this lazily on first use, so lookups, deletes and iteration see an empty
            // pool until then.
            m_pcmPool = new T_SlabZone_Map();
            m_pList = new DB_CDataList(20000);
        }

        // Atributes
        public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// MFD only stores the new record, and the following MFS applies Modify with the stored
        /// record, so the two must arrive in that order. Other IDs are ignored, and true is always
        /// returned.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)// Virtual
        {
            // Add 
            if (nCmd == ClassSlabZone.UR_SLAB_ZONE_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassSlabZone.UR_SLAB_ZONE_DEL)
            { // Delete
                Del(pDBData);
            }
            else if (nCmd == ClassSlabZone.UR_SLAB_ZONE_MFD)
            {
                // Modify Old Data
                m_NewData = (DataSlabZone)pDBData;
            }
            else if (nCmd == ClassSlabZone.UR_SLAB_ZONE_MFS)
            {
                // Modify
                Modify(pDBData, m_NewData);
            }
            return true;
        }
        /// <summary>
        /// The key list gets a key only when the map lacks it, so each key is listed once.
        /// </summary>
        public override void Add(DB_CData pDBData) // Virtual
        {
            if (m_pcmPool == null) // validate
                Initialize();

            DataSlabZone rData = (DataSlabZone)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (!bRet)
            {
                m_pList.AddList(rData.m_key); // add the info of key list
            }
            m_pcmPool.Add(rData.m_key, rData.m_data); // Add the data to the pools
        }
        /// <summary>
        /// Deleting a key that is not present, or deleting before initialization, does nothing.
        /// </summary>
        public override void Del(DB_CData pDBData) // Virtual
        {
            if (m_pcmPool == null) // validate
                return;

            DataSlabZone rData = (DataSlabZone)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (bRet)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key); // delete the info of key list
            }
        }
        /// <summary>
        /// Removes by the old record's key, then inserts the new record under its own key.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)// Virtual
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }
        public override bool Get(DB_CData pDBData) // Virtual
        {
            if (m_pcmPool == null) // validate
                return false;

            DataSlabZone rData = (DataSlabZone)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (bRet)
                rData.m_data = m_pcmPool[rData.m_key];
            return bRet;
        }
        public override int GetStart() // Virtual
        {
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            else
                return 0;
        }
        /// <summary>
        /// Assumes the pool exists. GetStart returns 0 for a null pool, so a walk that stops on
        /// non-positive positions never reaches this call then.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)	// Virtual
        {
            int iKey = 0;
            SlabZone pData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref iKey, ref pData);
            pDBData = new DataSlabZone(iKey, pData);
        }
        public override bool Exist(int Key) // Virtual
        {
            if (m_pcmPool == null) // validate
                return false;

            return m_pcmPool.Contains(Key);
        }
        public override void GetNextKey(ref int rPos, ref int Key) // Virtual
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
        // Variables
        public DB_CDataList m_pList; // list with key info

        /// <summary>
        /// Holds the record from the last MFD command until an MFS command uses it.
        /// </summary>
        protected DataSlabZone m_NewData; // current data
        protected T_SlabZone_Map m_pcmPool = null; // Pools
    }
}
