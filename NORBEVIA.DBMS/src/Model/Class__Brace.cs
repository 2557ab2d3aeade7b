/*
 * Holds brace records in memory. DataBrace pairs a key with a Brace and is the unit passed to the
 * pool. DataPoolBrace keeps the braces in a map by key, keeps a separate key list in step with it,
 * and applies add, delete and the two-step modify commands.
 */
using System;
using System.Windows.Forms;

using NORBEVIA.Resource;

namespace DBMS.AppDB.DataClass.Model
{
    internal class DataBrace : CBaseData
    {
        public int m_key;
        public Brace m_data;

        public DataBrace()
        {
        }

        public DataBrace(int Key)
        {
            this.m_key = Key;
        }

        public DataBrace(int Key, Brace rData)
        {
            this.m_key = Key;
            this.m_data = rData;
        }

        /// <summary>
        /// Key 0 is the value PrivateAdd treats as unassigned; the Brace, if any, is reset in place
        /// rather than replaced.
        /// </summary>
        public override void Initialize()
        {
            this.m_key = 0;
            if (this.m_data != null)
                this.m_data.Initialize();
        }

        // Implementation ----------------------------
        public override DB_CData Duplicate()
        {
            // Duplicate and Copy share the same Brace object rather than cloning it, so a change
            // made through one wrapper shows in the other.
            return new DataBrace(this.m_key, this.m_data);
        }

        // Implementation ----------------------------
        public override void Copy(DB_CData pDBData)
        {
            DataBrace p = (DataBrace) pDBData;

            this.m_key = p.m_key;
            this.m_data = p.m_data;
        }
    }

    //-------------------------------------------------------
    //-------------------------------------------------------

    internal class DataPoolBrace : CBaseDataPool
    {
        /// <summary>
        /// Key list kept in step with m_pcmPool: a key enters it only on its first add and leaves
        /// it on delete.
        /// </summary>
        public DB_CDataList m_pList;

        /// <summary>
        /// Holds the value sent by an MFD command until a following MFS applies it, so MFD must
        /// come first.
        /// </summary>
        protected DataBrace m_NewData;
        protected DBMS.AppDB.DataClass.Types.T_Brace_Map m_pcmPool;
        public DataPoolBrace()
        {
        }
        ~DataPoolBrace()
        {
        }

        /// <summary>
        /// Creates both containers; calling it again discards everything stored.
        /// </summary>
        public virtual void Initialize()
        {
            this.m_pcmPool = new DBMS.AppDB.DataClass.Types.T_Brace_Map();
            this.m_pList = new DB_CDataList(DEF_BRACE.D_HASH_SIZE_BRACE);
        }

        public override int GetCount()
        {
            if (this.m_pcmPool != null)
                return this.m_pcmPool.Count;
            else 
                return 0;
        }

        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            // MFS deletes the record passed with it and adds m_NewData from the earlier MFD; other
            // command IDs do nothing, and true is returned in every case.
            if (nCmd == ClassBrace.UR_BRACE_ADD) this.Add(pDBData);
            else if (nCmd == ClassBrace.UR_BRACE_DEL) this.Del(pDBData);
            else if (nCmd == ClassBrace.UR_BRACE_MFD) this.m_NewData = (DataBrace)pDBData;
            else if (nCmd == ClassBrace.UR_BRACE_MFS) this.Modify(pDBData, this.m_NewData);
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            // The pool is created lazily on first add.
            if (this.m_pcmPool == null)
                this.Initialize();

            DataBrace p = (DataBrace)pDBData;

            bool bCheckExist = this.m_pcmPool.Contains(p.m_key);
            if (!bCheckExist)
            {
                this.m_pList.AddList(p.m_key);
            }

            // Runs even when the key already exists, leaving to the map's Add what happens with a
            // duplicate key.
            this.m_pcmPool.Add(p.m_key, p.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            if (this.m_pcmPool == null)
                return;

            DataBrace p = (DataBrace)pDBData;

            bool bCheckExist = this.m_pcmPool.Contains(p.m_key);
            if (bCheckExist)
            {
                this.m_pcmPool.Remove(p.m_key);
                this.m_pList.DelList(p.m_key);
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Deletes and then adds, so a new value under a different key also removes the old
            // key.
            this.Del(pDBDataOld);
            this.Add(pDBDataNew);
        }

        public override bool Get(DB_CData pDBData)
        {
            if (this.m_pcmPool == null)
                return false;

            DataBrace p = (DataBrace)pDBData;

            bool bCheckExist = this.m_pcmPool.Contains(p.m_key);
            if (bCheckExist)
            {
                p.m_data = this.m_pcmPool[p.m_key];
            }

            return bCheckExist;
        }

        public override int GetStart()
        {
            if (this.m_pcmPool != null)
                return this.m_pcmPool.GetStartPosition();
            else 
                return 0;
        }

        /// <summary>
        /// Expects the pool to exist, since GetStart returns 0 without one; each call allocates a
        /// fresh wrapper for the entry.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int key = 0;
            Brace value = null;
            this.m_pcmPool.GetNextAssoc(ref rPos, ref key, ref value);
            pDBData = new DataBrace(key, value);
        }

        public override bool Exist(int Key)
        {
            if (this.m_pcmPool == null)
                return false;

            return this.m_pcmPool.Contains(Key);
        }

        public override void GetNextKey(ref int rPos, ref int Key)
        {
            this.m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }
}
