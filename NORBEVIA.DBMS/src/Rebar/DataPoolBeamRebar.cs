/*
 * Stores beam rebar records in a key map with a matching DB_CDataList of keys, both created on the
 * first Add. DoCmd applies the add and delete commands and the two-step modify commands that
 * ClassBeamRebar registers. In a modify, the MFD command saves the new record and must come before
 * the MFS command, which swaps it in. Enumeration hands out new DataBeamRebar wrappers built from
 * the map's key and record pairs.
 */
using System;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DataPoolBeamRebar : CBaseDataPool
    {
        public DB_CDataList m_pList = null;
        protected DataBeamRebar m_NewData = null;
        protected T_BeamRebar_Map m_pcmPool = null;

        public DataPoolBeamRebar()
        {
        }

        ~DataPoolBeamRebar()
        {
        }


        public virtual void Initialize()
        {
            m_pcmPool = new T_BeamRebar_Map();
            m_pList = new DB_CDataList(DEF_BEAMREBAR.D_HASH_SIZE_BEAMREBAR);
        }

        public override int GetCount()
        {
            if (m_pcmPool != null)
                return m_pcmPool.Count;
            return 0;
        }

        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassBeamRebar.UR_BEAMREBAR_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassBeamRebar.UR_BEAMREBAR_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassBeamRebar.UR_BEAMREBAR_MFD)
            {
                m_NewData = (DataBeamRebar)pDBData;
            }
            else if (nCmd == ClassBeamRebar.UR_BEAMREBAR_MFS)
            {
                // Uses the record saved by the last MFD command, which stays saved after use.
                Modify(pDBData, m_NewData);
            }
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null) Initialize();

            DataBeamRebar Data = (DataBeamRebar)pDBData;
            bool bContain = m_pcmPool.Contains(Data.m_key);
            // Only a new key is added to the key list, so adding the same key again keeps a single
            // list entry.
            if (!bContain)
            {
                m_pList.AddList(Data.m_key);
            }
            m_pcmPool.Add(Data.m_key, Data.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null) return;

            DataBeamRebar Data = (DataBeamRebar)pDBData;

            bool bContain = m_pcmPool.Contains(Data.m_key);
            if (bContain)
            {
                m_pcmPool.Remove(Data.m_key);
                m_pList.DelList(Data.m_key);
            }
        }

        /// <summary>
        /// A delete followed by an add, so the entry ends up under the new record's key.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        /// <summary>
        /// Fills the caller's m_data only on a hit; a miss returns false and leaves it unchanged.
        /// </summary>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null) return false;

            DataBeamRebar Data = (DataBeamRebar)pDBData;

            bool bContain = m_pcmPool.Contains(Data.m_key);
            if (bContain)
                Data.m_data = m_pcmPool[Data.m_key];
            return bContain;
        }

        /// <summary>
        /// Zero from a pool that has not been initialized stops enumeration before GetNext, which
        /// relies on the map existing.
        /// </summary>
        public override int GetStart()
        {
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            return 0;
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int Key = 0;
            BeamRebar Data = null;

            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref Data);
            // Each step wraps the key and record returned by the map in a fresh DataBeamRebar.
            pDBData = new DataBeamRebar(Key, Data);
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
}
