/*
 * Keeps ColumnGenText records keyed by int, entirely in memory. DataColumnGenText pairs a key with
 * its value, and DataPoolColumnGenText keeps the pairs in a map plus a hashed key list.
 * ClassColumnGenText offers insert-or-update, delete and listing methods that reach the pool
 * through its base class's DB_ calls. Edits arrive at the pool as commands: add and delete act
 * directly, while a modify arrives as an MFD command carrying the new record followed by an MFS
 * command carrying the old one. ClassColumnGenText's Read and Write return true without touching
 * the stream.
 */
using System;
using System.Collections.Generic;


using DBMS.AppDB.DataClass.Types;


namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// The hash size here sizes the pool's key list and is also what GetDataPoolSize reports; the
    /// private constructor keeps the class from being instantiated.
    /// </summary>
    internal class DEF_COLUMNGENTEXT // COLUMNGENTEXT DB
	{
		public const int	D_HASH_SIZE_COLUMNGENTEXT		= 20000;	// hash size

        private DEF_COLUMNGENTEXT() { }
	}; // DEF_COLUMNGENTEXT

    /// <summary>
    /// 柱子生成  附加钢筋、标注
    /// </summary>
    internal class DataColumnGenText : CBaseData
    {
        public int m_key;// Key
        public ColumnGenText m_data;// Data

        public DataColumnGenText() { }
        /// <summary>
        /// The key-only form is used for lookups, existence checks and deletes, where m_data is
        /// filled in by the pool or not needed.
        /// </summary>
        public DataColumnGenText(int Key)
        {
            m_key = Key;
        }
        public DataColumnGenText(int Key, ColumnGenText rData)
        {
            m_key = Key;
            m_data = rData;
        }

        /// <summary>
        /// m_data must be non-null here, since Initialize is called on it.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            m_data.Initialize();
        }

        /// <summary>
        /// The duplicate shares the same ColumnGenText object rather than copying it, so a change
        /// made through either wrapper's m_data is seen by both.
        /// </summary>
        public override DB_CData Duplicate() // Virtual
        {
            DataColumnGenText pData = new DataColumnGenText(m_key, m_data);
            return pData;
        }
        /// <summary>
        /// Copies the reference as well. pDBData must be a DataColumnGenText, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public override void Copy(DB_CData pDBData) // Virtual
        {
            DataColumnGenText pData = (DataColumnGenText)pDBData;
            m_key = pData.m_key;
            m_data = pData.m_data;
        }
    }


    // ---------------------------------------------------------------------------
    // class DataPoolColumnGenText
    // ---------------------------------------------------------------------------
    internal class DataPoolColumnGenText : CBaseDataPool
    {
        // Constructions
        public DataPoolColumnGenText() { }

        // Destructor
        ~DataPoolColumnGenText() { } // Virtual
        // Functions
        public virtual void Initialize()
        {
            // The map and the key list are created together. Add calls this lazily on its first
            // use, so Get, Del and Exist report nothing found before any record is added.
            m_pcmPool = new T_ColumnGenText_Map();
            m_pList = new DB_CDataList(DEF_COLUMNGENTEXT.D_HASH_SIZE_COLUMNGENTEXT);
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
        /// Dispatches by command ID. MFD only remembers its record as the new data, and the MFS
        /// that follows calls Modify with its own record as the old one and the remembered record
        /// as the new one. An MFS with no MFD before it passes a null or earlier record.
        /// Unrecognised IDs are ignored, and the method returns true in every case.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)// Virtual
        {
            // Add 
            if (nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_DEL)
            { // Delete
                Del(pDBData);
            }
            else if (nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_MFD)
            {
                // Modify Old Data
                m_NewData = (DataColumnGenText)pDBData;
            }
            else if (nCmd == ClassColumnGenText.UR_COLUMNGENTEXT_MFS)
            {
                // Modify
                Modify(pDBData, m_NewData);
            }
            return true;
        }
        /// <summary>
        /// A key is added to the key list only when the map did not already contain it, so each key
        /// appears there once and the two containers stay in step.
        /// </summary>
        public override void Add(DB_CData pDBData) // Virtual
        {
            if (m_pcmPool == null) // validate
                Initialize();

            DataColumnGenText rData = (DataColumnGenText)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (!bRet)
            {
                m_pList.AddList(rData.m_key); // add the info of key list
            }
            m_pcmPool.Add(rData.m_key, rData.m_data); // Add the data to the pools
        }
        /// <summary>
        /// Removes the key from both the map and the key list only when it is present, so deleting
        /// a missing key changes nothing.
        /// </summary>
        public override void Del(DB_CData pDBData) // Virtual
        {
            if (m_pcmPool == null) // validate
                return;

            DataColumnGenText rData = (DataColumnGenText)pDBData;
            bool bRet = m_pcmPool.Contains(rData.m_key);
            if (bRet)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key); // delete the info of key list
            }
        }
        /// <summary>
        /// Delete-then-add: the old record's key is removed, then the new record is inserted under
        /// its own key. If the two keys differ, the entry moves to the new key.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)// Virtual
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }
        /// <summary>
        /// On a hit, copies the map's value into rData.m_data; on a miss, leaves it as it was.
        /// </summary>
        public override bool Get(DB_CData pDBData) // Virtual
        {
            if (m_pcmPool == null) // validate
                return false;

            DataColumnGenText rData = (DataColumnGenText)pDBData;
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
        /// The pool is not null-checked here. Callers reach this only after GetStart returned a
        /// positive position, which cannot happen while the pool is null. Each call replaces
        /// pDBData with a fresh wrapper instead of filling the one passed in.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)	// Virtual
        {
            int iKey = 0;
            ColumnGenText pData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref iKey, ref pData);
            pDBData = new DataColumnGenText(iKey, pData);
        }
        public override bool Exist(int Key) // Virtual
        {
            if (m_pcmPool == null) // validate
                return false;

            return m_pcmPool.Contains(Key);
        }
        /// <summary>
        /// Has the same precondition as GetNext: the pool must exist and rPos must come from
        /// GetStart or an earlier call.
        /// </summary>
        public override void GetNextKey(ref int rPos, ref int Key) // Virtual
        {
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
        // Variables
        public DB_CDataList m_pList; // list with key info

        /// <summary>
        /// Set by an MFD command and read by the next MFS command, it persists between DoCmd calls.
        /// </summary>
        protected DataColumnGenText m_NewData; // current data
        protected T_ColumnGenText_Map m_pcmPool = null; // Pools
    }

    // ---------------------------------------------------------------------------
    // class ClassColumnGenTextInfo
    // ---------------------------------------------------------------------------
    internal class ClassColumnGenTextInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolColumnGenText();
        }
        public override int GetDataPoolSize()
        {
            // Same constant that Initialize uses for the key list's hash size.
            return DEF_COLUMNGENTEXT.D_HASH_SIZE_COLUMNGENTEXT;
        }
        public override CBaseClass CreateClassInst()
        {
            return new ClassColumnGenText();
        }
    }
    // ---------------------------------------------------------------------------
    // class ClassColumnGenText
    // ---------------------------------------------------------------------------
    internal class ClassColumnGenText : CBaseClass
    {
        // Static
        public static ClassColumnGenTextInfo m_ClassInfo =
            new ClassColumnGenTextInfo();
        /// <summary>
        /// Relies on textual static initialization order: m_ClassInfo is built first, and
        /// m_nClassID is set before the command registrations below use it.
        /// </summary>
        public static int m_nClassID =
            DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        public static int UR_COLUMNGENTEXT_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNGENTEXT_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNGENTEXT_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNGENTEXT_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNGENTEXT_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNGENTEXT_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);


        // Function
        public ClassColumnGenText() { }

        // Destructor
        ~ClassColumnGenText() { }

        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_COLUMNGENTEXT_CMD;
        }
        /// <summary>
        /// Consumes no bytes and reports success, so records of this class come only from calls
        /// made while the program runs.
        /// </summary>
        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // do nothing
            return true;
        }
        /// <summary>
        /// Writes nothing, so any stream layout around this class has no section for it.
        /// </summary>
        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            // do nothing
            return true;
        }

        /// <summary>
        /// Insert-or-update. An existing key goes through PrivateModify with a key-only old
        /// wrapper, and a new key goes through PrivateAdd. Either failure returns
        /// RollbackTransaction's result.
        /// </summary>
        public bool Add(int Key, ColumnGenText rData)
        {
            DataColumnGenText pDBData = new DataColumnGenText(Key, rData);
            if (PrivateExist(Key))
            {
                DataColumnGenText pDBDataOld = new DataColumnGenText(Key);
                if (!PrivateModify(pDBDataOld, pDBData))
                {
                    return RollbackTransaction();
                }
            }
            else
            {
                if (!PrivateAdd(pDBData))
                {
                    return RollbackTransaction();
                }
            }
            return true;
        }
        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);
            return Del(raKey);
        }
        /// <summary>
        /// A null or empty list returns false. Keys are deleted in list order through one reused
        /// wrapper, and the first failure ends the loop.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null)
                return false;
            int nSize = raKey.Count;
            if (nSize <= 0)
                return false;

            DataColumnGenText pDBData = new DataColumnGenText();
            for (int i = 0; i < nSize; i++)
            {
                pDBData.m_key = raKey[i];
                if (!PrivateDel(pDBData))
                {
                    return RollbackTransaction();
                }
            }
            return true;
        }
        public int GetCount()
        {
            return DB_GetCount();
        }
        /// <summary>
        /// On a miss, rData is left unchanged and false is returned.
        /// </summary>
        public bool Get(int Key, ref ColumnGenText rData)
        {
            DataColumnGenText pDBData = new DataColumnGenText(Key);
            if (!PrivateGet(pDBData))
                return false;
            rData = pDBData.m_data;
            return true;
        }
        /// <summary>
        /// Missing keys are skipped silently. The return is paData.Count, so entries that were in
        /// the list before the call are counted too.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_ColumnGenText_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null) return 0;
            ColumnGenText rData = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                bool bIsGet = Get(paKey[i], ref rData);
                if (bIsGet) paData[paKey[i]] = rData;
            }
            return paData.Count;
        }
        /// <summary>
        /// Appends to raKey rather than clearing it first. The wrapper created here is replaced by
        /// each GetNextData call.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null) return 0;
            int nCount = 0;
            DB_CData pTmp = new DataColumnGenText();

            int p = GetStartData();
            while (p > 0)
            {
                GetNextData(ref p, ref pTmp);
                if (pTmp != null)
                {
                    DataColumnGenText pData = (DataColumnGenText)pTmp;
                    raKey.Add(pData.m_key);
                    nCount++;
                }
            }
            // The keys come back sorted, and the return value is the number of keys added.
            raKey.Sort();
            return nCount;
        }
        /// <summary>
        /// Calls mapData.Add for each record and returns the map's total size, including entries
        /// present before the call.
        /// </summary>
        public int GetAllDatas(ref T_ColumnGenText_Map mapData)
        {
            if (mapData == null) return 0;
            DB_CData pTmp = new DataColumnGenText();

            int p = GetStartData();
            while (p > 0)
            {
                GetNextData(ref p, ref pTmp);
                if (pTmp != null)
                {
                    DataColumnGenText pData = (DataColumnGenText)pTmp;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }
            return mapData.Count;
        }
        /// <summary>
        /// Answers from the pool's key list. Returns false while the pool has not been initialized
        /// by a first Add.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolColumnGenText pDataPool = (DataPoolColumnGenText)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }
        public int GetStartData()
        {
            return DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
        /// <summary>
        /// Key 0 means unassigned: GetStartNum from the pool supplies a key, and the key is stored
        /// back into pDBData before the insert.
        /// </summary>
        internal bool PrivateAdd(DataColumnGenText pDBData)
        {
            if (pDBData == null)
                return false;
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolColumnGenText)m_pDataPool).GetStartNum();
            }
            if (DB_Insert(pDBData)) return true;
            return RollbackTransaction();
        }
        internal bool PrivateDel(DataColumnGenText pDBData)
        {
            return DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataColumnGenText pDBDataOld, DataColumnGenText pDBDataNew)
        {
            if (DB_Update(pDBDataOld, pDBDataNew)) return true;
            else return false;
        }
        internal bool PrivateGet(DataColumnGenText pDBData)
        {
            if (!DB_Get(pDBData)) return false;
            return true;
        }
        /// <summary>
        /// Checks existence with a full DB_Get and discards the fetched data.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataColumnGenText pDBData = new DataColumnGenText(Key);
            return DB_Get(pDBData);
        }
        /// <summary>
        /// Returns true without looking at the record.
        /// </summary>
        internal bool OnPrivateDel(DataColumnGenText pDBData)
        {
            return true;
        }
    }
}
