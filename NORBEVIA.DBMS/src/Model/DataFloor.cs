/*
 * Holds floor records in memory. DataFloor pairs an integer key with a Floor object, and
 * DataPoolFloor stores these in a T_Floor_Map alongside a parallel key list. The pool creates both
 * containers lazily on the first Add, and until then every read path returns 0 or false. Commands
 * from ClassFloor arrive through DoCmd, where a modify is split into two calls: UR_FLOOR_MFD
 * stores the new record, and a later UR_FLOOR_MFS deletes the old key and adds that stored record.
 */
using System;
using System.Windows.Forms;

using NORBEVIA;

using DBMS.AppDB.DataClass.Types;



namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Key/record pair passed between ClassFloor and the pool; the key alone is enough for lookup,
    /// delete and existence calls.
    /// </summary>
    class DataFloor : AppDB.DataClass.CBaseData
    {
        public int m_key;
        public Floor m_data;

        public DataFloor()
            : base()
        {
        }
        public DataFloor(int Key)
            : base()
        {
            m_key = Key;
        }
        public DataFloor(int Key, Floor rData)
            : base()
        {
            m_key = Key;
            m_data = rData;
        }
        /// <summary>
        /// Resets the key to 0 and re-initialises the held Floor in place; because Duplicate and
        /// Copy share the same Floor reference, every record holding it sees the reset.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }
        /// <summary>
        /// Shallow: the new record points to the same Floor object.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return new DataFloor(m_key, m_data);
        }
        public override void Copy(DB_CData pDBData)
        {
            DataFloor pData;
            pData = (DataFloor)pDBData;
            m_key = pData.m_key;
            m_data = pData.m_data;
        }
    };

    class DataPoolFloor : AppDB.DataClass.CBaseDataPool
    {
	    /// <summary>
	    /// Keys of the stored floors, each added once when its key is first inserted;
	    /// ClassFloor.GetAttrList reads from this list.
	    /// </summary>
	    public DB_CDataList m_pList;

	    /// <summary>
	    /// New record saved by UR_FLOOR_MFD and used by the next UR_FLOOR_MFS.
	    /// </summary>
	    protected DataFloor m_NewData;
	    protected AppDB.DataClass.Types.T_Floor_Map m_pcmPool;
	    public DataPoolFloor()
	    {
	    }
	    ~DataPoolFloor()
	    {
	    }
	    public virtual void Initialize()
	    {
		    m_pcmPool = new T_Floor_Map();
            m_pList = new DB_CDataList(10000);
	    }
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
        /// Any other command ID, including UR_FLOOR_LMT and UR_FLOOR_CMD, is ignored, and true is
        /// returned in every case.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassFloor.UR_FLOOR_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassFloor.UR_FLOOR_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassFloor.UR_FLOOR_MFD)
            {
                m_NewData = (DataFloor)pDBData;
            }
            else if (nCmd == ClassFloor.UR_FLOOR_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            return true;
        }
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                this.Initialize();
            }
            DataFloor pData;
            pData = (DataFloor)pDBData;
            // Re-adding an existing key does not add it to m_pList again, so the list keeps one
            // entry per key.
            bool bExisted = m_pcmPool.Contains(pData.m_key);
            if (!bExisted)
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
            DataFloor pData;
            pData = (DataFloor)pDBData;
            bool bExisted = (m_pcmPool.Contains(pData.m_key));
            if (bExisted)
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }
        /// <summary>
        /// Deletes and then adds, so the new record may carry a different key than the old one; if
        /// the old key is not present, Del skips it.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            this.Del(pDBDataOld);
            this.Add(pDBDataNew);
        }
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            DataFloor pData;
            pData = (DataFloor)pDBData;
            bool bRes = m_pcmPool.Contains(pData.m_key);
            if (bRes)
            {
                pData.m_data = m_pcmPool[pData.m_key];
            }
            return bRes;
        }
        public override int GetStart()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// There is no null check on the map here. Callers must take rPos from GetStart first,
        /// which returns 0 when the map is absent, so loops that stop at 0 never reach this call.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int Key = 0;
            Floor rData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref rData);
            pDBData = new DataFloor(Key, rData);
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
    };
}
