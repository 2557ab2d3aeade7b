/*
 * Wraps brace rebar records with integer keys and stores them in a pool that applies
 * ClassBraceRebar's ADD, DEL, MFD and MFS command IDs to a key-to-record map and a parallel key
 * list. ClassBraceRebarInfo creates the pool and the ClassBraceRebar instance and reports a pool
 * size of 20000, the same number used as the key-list capacity. A modify needs MFD with the new
 * record before MFS with the old one, since MFS reuses the stored new record.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// Pairs a key with a brace rebar record for the data pool and command pool.
    /// </summary>
    internal class DataBraceRebar : CBaseData
    {
        public int m_key;
        public BraceRebar m_data;

        public DataBraceRebar() { }
        public DataBraceRebar(int Key) { m_key = Key; }
        public DataBraceRebar(int Key, BraceRebar rData)
        {
            m_key = Key;
            m_data = rData;
        }

        public override void Initialize()
        {
            m_key = 0;
            // m_data must already be set, since its own Initialize is called.
            m_data.Initialize();
        }

        public override DB_CData Duplicate()
        {
            // The copy shares the same BraceRebar object, so changes through one show in the
            // other.
            return new DataBraceRebar(m_key, m_data);
        }

        public override void Copy(DB_CData pDBData)
        {
            // Takes over the record reference rather than copying the record; the cast throws for
            // any other wrapper type.
            DataBraceRebar pTemp = (DataBraceRebar)pDBData;

            m_key = pTemp.m_key;
            m_data = pTemp.m_data;
        }
    }

    /// <summary>
    /// In-memory pool behind ClassBraceRebar: a map from key to data plus a key list used by
    /// GetAttrList.
    /// </summary>
    internal class DataPoolBraceRebar :
                CBaseDataPool
    {
        public DB_CDataList m_pList = null;
        /// <summary>
        /// Set by MFD and consumed by the next MFS.
        /// </summary>
        protected DataBraceRebar m_NewData = null;
        /// <summary>
        /// Stays null until the first Add; GetCount, Del, Get, GetStart and Exist treat null as an
        /// empty pool.
        /// </summary>
        protected DBMS.AppDB.DataClass.Types.T_BraceRebar_Map m_pcmPool = null;

        public DataPoolBraceRebar()
            : base()
        {

        }

        ~DataPoolBraceRebar()
        {

        }

        public virtual void Initialize()
        {
            // Replaces the map and the list with empty ones, so Add calls this only while the map
            // is null.
            m_pcmPool = new DBMS.AppDB.DataClass.Types.T_BraceRebar_Map();
            m_pList = new DB_CDataList(20000);
        }

        public override int GetCount()
        {
            if (m_pcmPool == null)
            {
                return 0;
            }
            return m_pcmPool.Count;
        }

        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            // Unknown command IDs are ignored and every path returns true.
            if (nCmd == ClassBraceRebar.UR_BRACEREBAR_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassBraceRebar.UR_BRACEREBAR_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassBraceRebar.UR_BRACEREBAR_MFD)
            {
                m_NewData = (DataBraceRebar)pDBData;
            }
            else if (nCmd == ClassBraceRebar.UR_BRACEREBAR_MFS)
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
            DataBraceRebar p_DBData = (DataBraceRebar)pDBData;
            bool pcmPool = m_pcmPool.Contains(p_DBData.m_key);
            if (!pcmPool)
            {
                // no exist;
                m_pList.AddList(p_DBData.m_key);
            }
            m_pcmPool.Add(p_DBData.m_key, p_DBData.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            // A missing key or an empty pool makes this a no-op; otherwise map and list lose the
            // key together.
            if (m_pcmPool == null)
            {
                return;
            }

            DataBraceRebar pData = ((DataBraceRebar)pDBData);
            if (m_pcmPool.Contains(pData.m_key))
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Example: old key 4 and new key 6 leave 6 stored and 4 gone; with equal keys the
            // record is simply replaced.
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            DataBraceRebar p_DBData = (DataBraceRebar)pDBData;
            bool pcmPool = m_pcmPool.Contains(p_DBData.m_key);
            // On a miss the wrapper's m_data is left as it was.
            if (pcmPool)
            {
                p_DBData.m_data = m_pcmPool[p_DBData.m_key];
            }
            return pcmPool;
        }

        public override int GetStart()
        {
            if (m_pcmPool == null)
            {
                return 0;
            }
            return m_pcmPool.GetStartPosition();
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            // The map is not checked for null, so call this only after GetStart returned a
            // positive position; pDBData is replaced by a new wrapper on each call.
            int nKey = 0;
            DBMS.AppDB.DataClass.Rebar.BraceRebar pData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref pData);
            pDBData = new DataBraceRebar(nKey, pData);
        }

        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            return (m_pcmPool.Contains(Key));
        }

        public override void GetNextKey(ref int rPos, ref int Key)
        {
            // Same precondition as GetNext: the map must exist.
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }

    internal class ClassBraceRebarInfo :
             CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolBraceRebar();
        }

        public override int GetDataPoolSize()
        {
            return 20000;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassBraceRebar();
        }
    }
}
