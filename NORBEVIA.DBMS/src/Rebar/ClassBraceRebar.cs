/*
 * Stores BraceRebar records by int key through two parallel data classes, each registering its
 * class info and six command IDs during static initialisation. Public calls such as Add, Del and
 * Get build DataBraceRebar records and pass them through the Private* helpers to the base DB_*
 * operations; when Add or Del fails, the transaction is rolled back. Read and Write share one
 * stream layout: the tag string BRACEREBAR, an Int32 count, then a key and a BraceRebar payload
 * per record. DataPooSFBraceRebar holds records in a map plus a key list and applies ADD, DEL, MFD
 * and MFS commands, where MFD must come before MFS.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Rebar
{
    internal class ClassBraceRebar :
        CBaseClass
    {
        /// <summary>
        /// Static initialisers run in textual order. m_ClassInfo exists before it is registered to
        /// obtain m_nClassID, and every command ID below registers against that ID, so moving these
        /// lines changes the order in which IDs are requested.
        /// </summary>
        public static ClassBraceRebarInfo m_ClassInfo = new ClassBraceRebarInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        public static int UR_BRACEREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassBraceRebar()
            : base()
        {

        }

        ~ClassBraceRebar()
        {

        }

        public override int GetClassID()
        {
            return m_nClassID;
        }

        public override int GetCmdID()
        {
            return UR_BRACEREBAR_CMD;
        }

        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // If the next string is not the tag, true is returned with nothing more read. The
            // string that was read stays consumed from the stream.
            if (myBinaryReader.ReadString() != "BRACEREBAR")
            {
                return true;
            }
            // A count of zero or less reads no records and returns true.
            int nNumber = myBinaryReader.ReadInt32();
            DataBraceRebar p_DBData = null;
            try
            {
                for (int i = 0; i < nNumber; i++)
                {
                    p_DBData = new DataBraceRebar();
                    // Stored keys pass through ConvertEntityKey on load, and the payload follows
                    // directly, so the stream alternates key and BraceRebar data.
                    p_DBData.m_key = DBMS.AppDB.DataClass.Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    p_DBData.m_data = DBMS.AppDB.DataClass.Rebar.BraceRebar.Read(myBinaryReader);

                    // A failed insert is turned into an exception so that the catch below reports
                    // it. Records added earlier in this loop are not removed here.
                    if (!PrivateAdd(p_DBData))
                    {
                        throw new System.ArgumentNullException(p_DBData.ToString());
                    }
                }
            }
            catch (System.Exception e)
            {
                if (e != null)
                {
                    // Any exception, whether from the stream or from an insert, shows one message
                    // box and makes Read return false; the remaining records are left unread.
                    MessageBox.Show(string.Format(
                        "Error occused while reading DataBraceRebar!"), 
                        "Error", 
                        MessageBoxButtons.OK, 
                        MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }

        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            // The count is written before the records, so the loop must yield exactly that many
            // records for Read to line up.
            int nNumber = GetCount();
            myBinaryWriter.Write("BRACEREBAR");
            myBinaryWriter.Write(nNumber);
            int pos = GetStartData();
            // The loop runs while the position is positive, so a start position of 0 writes the
            // count and no records.
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataBraceRebar pDBD = (DataBraceRebar)pDBData;
                    // The key is written as held in memory; ConvertEntityKey is applied only on
                    // the Read side.
                    myBinaryWriter.Write(pDBD.m_key);
                    pDBD.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }

        /// <summary>
        /// Works as an upsert: an existing key is replaced through PrivateModify, and a new key is
        /// inserted. On failure it returns whatever RollbackTransaction reports.
        /// </summary>
        public bool Add(int Key, DBMS.AppDB.DataClass.Rebar.BraceRebar rData)
        {
            DataBraceRebar p_DBData = new DataBraceRebar(Key, rData);

            if (PrivateExist(Key))
            {
                // The old record carries only the key, which identifies the entry to replace.
                DataBraceRebar p_DBDataOld = new DataBraceRebar(Key);
                if (!PrivateModify(p_DBDataOld, p_DBData))
                {
                    return base.RollbackTransaction();
                }
            }
            else
            {
                if (!PrivateAdd(p_DBData))
                {
                    return base.RollbackTransaction();
                }
            }
            return true;
        }

        /// <summary>
        /// Wraps the key in a one-item list so that single and batch deletes share one path.
        /// </summary>
        public bool Del(int Key)
        {
            DBMS.AppDB.DataClass.Types.T_Key_List p_List = new DBMS.AppDB.DataClass.Types.T_Key_List();
            p_List.Add(Key);
            return Del(p_List);
        }

        public bool Del(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            // A null or empty key list returns false without touching the store.
            if (raKey == null)
            {
                return false;
            }
            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }
            // One record instance is reused for the whole loop; only its key changes on each pass.
            DataBraceRebar p_DBData = new DataBraceRebar();
            for (int i = 0; i < nCount; i++)
            {
                p_DBData.m_key = raKey[i];
                // The first failed delete stops the loop. Keys before it have already been passed
                // to PrivateDel, and the rollback result is returned.
                if (!PrivateDel(p_DBData))
                {
                    return base.RollbackTransaction();
                }
            }

            return true;
        }

        public int GetCount()
        {
            return DB_GetCount();
        }

        public bool Get(int Key, ref DBMS.AppDB.DataClass.Rebar.BraceRebar rData)
        {
            // The record starts with just the key. On success PrivateGet fills its m_data, which
            // is copied to rData; on failure rData is left untouched.
            DataBraceRebar p_DBData = new DataBraceRebar(Key);
            if (!PrivateGet(p_DBData))
            {
                return false;
            }
            rData = p_DBData.m_data;
            return true;
        }

        public int GetList(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_BraceRebar_List paData)
        {
            // A null or empty key list, or a null target, returns 0 without any lookups.
            if (paKey == null || paKey.Count == 0 || paData == null)
            {
                return 0;
            }
            DBMS.AppDB.DataClass.Rebar.BraceRebar pData = null;
            for (int i = 0; i < paKey.Count; ++i)
            {
                // Keys that are not found are skipped. The return value counts everything in
                // paData, including entries the caller had placed there before the call.
                bool result = Get(paKey[i], ref pData);
                if (result)
                {
                    paData[paKey[i]] = pData;
                }
            }
            return paData.Count;
        }

        /// <summary>
        /// Appends keys to raKey and sorts the combined list. The count returned is the number of
        /// keys added.
        /// </summary>
        public int GetKeyList(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            int nNum = 0;
            // Only a holder; GetNextData replaces it through the ref argument on each step.
            DB_CData pData = new DataBraceRebar();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataBraceRebar p = (DataBraceRebar)pData;
                    // Keys are appended to what raKey already holds and are not checked for
                    // duplicates.
                    raKey.Add(p.m_key);
                    nNum++;
                }
            }
            raKey.Sort();
            return nNum;
        }

        public int GetAllDatas(ref DBMS.AppDB.DataClass.Types.T_BraceRebar_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }
            DB_CData pData = new DataBraceRebar();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataBraceRebar p = (DataBraceRebar)pData;
                    // Entries go into the caller's map, so the returned count also includes
                    // entries it held before the call.
                    mapData.Add(p.m_key, p.m_data);
                }
            }

            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // The cast requires m_pDataPool to be a DataPoolBraceRebar. False means that pool has
            // no key list yet.
            DataPoolBraceRebar pDataPool = (DataPoolBraceRebar)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return (pDataPool.m_pList.GetList(Key, ref rpList));
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        internal bool PrivateAdd(DataBraceRebar pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            // A key of zero means no key was given, so a start number is taken from the pool
            // before the insert.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolBraceRebar)m_pDataPool).GetStartNum();
            }
            bool result = DB_Insert(pDBData);
            if (!result)
            {
                // A failed insert rolls back and false is returned.
                if (!base.RollbackTransaction())
                {
                    return false;
                }
            }
            return result;
        }

        internal bool PrivateDel(DataBraceRebar pDBData)
        {
            bool result = DB_Delete(pDBData);
            return result;
        }

        internal bool PrivateModify(DataBraceRebar pDBDataOld, DataBraceRebar pDBDataNew)
        {
            bool result = DB_Update(pDBDataOld, pDBDataNew);
            return result;
        }

        internal bool PrivateGet(DataBraceRebar pDBData)
        {
            bool result = DB_Get(pDBData);
            if (!result)
            {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Existence is checked by a full DB_Get on a throwaway record, whose fetched data is then
        /// discarded.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataBraceRebar p_DBData = new DataBraceRebar(Key);
            bool result = DB_Get(p_DBData);
            return result;
        }

        internal bool OnPrivateDel(DataBraceRebar pDBData)
        {
            return true;
        }
    }

    /// <summary>
    /// The backing store for ClassSFBraceRebar: a keyed map of BraceRebar values plus a
    /// DB_CDataList of the same keys. Both are created on first Add, or when Initialize is called.
    /// </summary>
    internal class DataPooSFBraceRebar :
                CBaseDataPool
    {
        /// <summary>
        /// Kept in step with m_pcmPool: a key is added on its first insert and removed when its map
        /// entry is removed.
        /// </summary>
        public DB_CDataList m_pList = null;
        /// <summary>
        /// Holds the new record between an MFD command and the following MFS command.
        /// </summary>
        protected DataBraceRebar m_NewData = null;
        protected DBMS.AppDB.DataClass.Types.T_BraceRebar_Map m_pcmPool = null;

        public DataPooSFBraceRebar()
            : base()
        {

        }

        ~DataPooSFBraceRebar()
        {

        }

        public virtual void Initialize()
        {
            // Both containers are created together, so within this class a non-null map comes with
            // a non-null key list. The key list capacity matches the 20000 from GetDataPoolSize.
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
            // Command IDs are compared with ClassSFBraceRebar's registrations, not
            // ClassBraceRebar's. Other commands, including LMT and CMD, fall through, and the
            // result is true in every case.
            if (nCmd == ClassSFBraceRebar.UR_BRACEREBAR_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassSFBraceRebar.UR_BRACEREBAR_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassSFBraceRebar.UR_BRACEREBAR_MFD)
            {
                // MFD only stores the new record; nothing in the pool changes until MFS arrives.
                m_NewData = (DataBraceRebar)pDBData;
            }
            else if (nCmd == ClassSFBraceRebar.UR_BRACEREBAR_MFS)
            {
                // MFS replaces the given old record with the one stored by the most recent MFD.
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
            // A key enters m_pList only when it is new, so re-adding an existing key does not add
            // it to the list twice.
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
            if (m_pcmPool == null)
            {
                return;
            }

            DataBraceRebar pData = ((DataBraceRebar)pDBData);
            // Removing a key that is not in the map does nothing.
            if (m_pcmPool.Contains(pData.m_key))
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Delete followed by add, so a record whose key changed moves. For example, old key 7
            // and new key 9 remove 7 from both containers and then insert 9.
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
            // On a hit, the stored value is written into the caller's record. On a miss, its
            // m_data is left as it was and false is returned.
            bool pcmPool = m_pcmPool.Contains(p_DBData.m_key);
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
                // An uninitialised pool reports position 0, so iteration loops see no records.
                return 0;
            }
            return m_pcmPool.GetStartPosition();
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            DBMS.AppDB.DataClass.Rebar.BraceRebar pData = null;
            // GetNextAssoc advances rPos and yields the key and value. A new DataBraceRebar wraps
            // them on every call, so callers get a fresh record per step.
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
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }

    /// <summary>
    /// Supplies DataPooSFBraceRebar pools and ClassSFBraceRebar instances for the class registered
    /// with it. The pool size of 20000 is the same capacity Initialize gives m_pList.
    /// </summary>
    internal class ClassSFBraceRebarInfo :
             CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPooSFBraceRebar();
        }

        public override int GetDataPoolSize()
        {
            return 20000;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassSFBraceRebar();
        }
    }

    /// <summary>
    /// Same public methods and stream layout as ClassBraceRebar. It registers its own class info,
    /// so it gets its own class ID and command IDs, and its pool is a DataPooSFBraceRebar.
    /// </summary>
    internal class ClassSFBraceRebar :
                   CBaseClass
    {
        public static ClassSFBraceRebarInfo m_ClassInfo = new ClassSFBraceRebarInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        public static int UR_BRACEREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_BRACEREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassSFBraceRebar()
            : base()
        {

        }

        ~ClassSFBraceRebar()
        {

        }

        public override int GetClassID()
        {
            return m_nClassID;
        }

        public override int GetCmdID()
        {
            return UR_BRACEREBAR_CMD;
        }

        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // The tag check, count, and key/payload loop follow the same rules as
            // ClassBraceRebar.Read, with records going into this class's pool.
            if (myBinaryReader.ReadString() != "BRACEREBAR")
            {
                return true;
            }
            int nNumber = myBinaryReader.ReadInt32();
            DataBraceRebar p_DBData = null;
            try
            {
                for (int i = 0; i < nNumber; i++)
                {
                    p_DBData = new DataBraceRebar();
                    p_DBData.m_key = DBMS.AppDB.DataClass.Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    p_DBData.m_data = DBMS.AppDB.DataClass.Rebar.BraceRebar.Read(myBinaryReader);

                    if (!PrivateAdd(p_DBData))
                    {
                        // Turns a failed insert into an exception so that one message box covers
                        // both stream errors and insert errors.
                        throw new System.ArgumentNullException(p_DBData.ToString());
                    }
                }
            }
            catch (System.Exception e)
            {
                if (e != null)
                {
                    MessageBox.Show(string.Format(
                        "Error occused while reading DataBraceRebar!"),
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }

        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            // The count comes from the pool's map size, and the records follow it in the pool's
            // own iteration order.
            int nNumber = GetCount();
            myBinaryWriter.Write("BRACEREBAR");
            myBinaryWriter.Write(nNumber);
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataBraceRebar pDBD = (DataBraceRebar)pDBData;
                    myBinaryWriter.Write(pDBD.m_key);
                    pDBD.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }

        public bool Add(int Key, DBMS.AppDB.DataClass.Rebar.BraceRebar rData)
        {
            DataBraceRebar p_DBData = new DataBraceRebar(Key, rData);

            // If the key is present, the record is replaced through the update path, which the
            // pool applies as a delete followed by an add.
            if (PrivateExist(Key))
            {
                DataBraceRebar p_DBDataOld = new DataBraceRebar(Key);
                if (!PrivateModify(p_DBDataOld, p_DBData))
                {
                    return base.RollbackTransaction();
                }
            }
            else
            {
                if (!PrivateAdd(p_DBData))
                {
                    return base.RollbackTransaction();
                }
            }
            return true;
        }

        public bool Del(int Key)
        {
            DBMS.AppDB.DataClass.Types.T_Key_List p_List = new DBMS.AppDB.DataClass.Types.T_Key_List();
            p_List.Add(Key);
            return Del(p_List);
        }

        public bool Del(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            if (raKey == null)
            {
                return false;
            }
            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }
            DataBraceRebar p_DBData = new DataBraceRebar();
            for (int i = 0; i < nCount; i++)
            {
                // The shared record only needs its key for DB_Delete to find the entry.
                p_DBData.m_key = raKey[i];
                if (!PrivateDel(p_DBData))
                {
                    return base.RollbackTransaction();
                }
            }

            return true;
        }

        public int GetCount()
        {
            return DB_GetCount();
        }

        public bool Get(int Key, ref DBMS.AppDB.DataClass.Rebar.BraceRebar rData)
        {
            DataBraceRebar p_DBData = new DataBraceRebar(Key);
            // A pool that has never been initialised answers false, so rData stays as the caller
            // passed it.
            if (!PrivateGet(p_DBData))
            {
                return false;
            }
            rData = p_DBData.m_data;
            return true;
        }

        public int GetList(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_BraceRebar_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null)
            {
                return 0;
            }
            DBMS.AppDB.DataClass.Rebar.BraceRebar pData = null;
            for (int i = 0; i < paKey.Count; ++i)
            {
                bool result = Get(paKey[i], ref pData);
                if (result)
                {
                    // Only keys that were found are written into paData.
                    paData[paKey[i]] = pData;
                }
            }
            return paData.Count;
        }

        public int GetKeyList(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            int nNum = 0;
            DB_CData pData = new DataBraceRebar();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataBraceRebar p = (DataBraceRebar)pData;
                    raKey.Add(p.m_key);
                    nNum++;
                }
            }
            // The sort covers the whole list, including keys the caller put there before the call.
            raKey.Sort();
            return nNum;
        }

        public int GetAllDatas(ref DBMS.AppDB.DataClass.Types.T_BraceRebar_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }
            DB_CData pData = new DataBraceRebar();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataBraceRebar p = (DataBraceRebar)pData;
                    mapData.Add(p.m_key, p.m_data);
                }
            }

            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // The pool's m_pList stays null until its first Add or Initialize call, and in that
            // case this returns false.
            DataPooSFBraceRebar pDataPool = (DataPooSFBraceRebar)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return (pDataPool.m_pList.GetList(Key, ref rpList));
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        internal bool PrivateAdd(DataBraceRebar pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            // A key of zero is replaced with the pool's start number before the insert, so the
            // caller's record comes back holding that assigned key.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPooSFBraceRebar)m_pDataPool).GetStartNum();
            }
            bool result = DB_Insert(pDBData);
            if (!result)
            {
                if (!base.RollbackTransaction())
                {
                    return false;
                }
            }
            return result;
        }

        internal bool PrivateDel(DataBraceRebar pDBData)
        {
            bool result = DB_Delete(pDBData);
            return result;
        }

        internal bool PrivateModify(DataBraceRebar pDBDataOld, DataBraceRebar pDBDataNew)
        {
            bool result = DB_Update(pDBDataOld, pDBDataNew);
            return result;
        }

        internal bool PrivateGet(DataBraceRebar pDBData)
        {
            bool result = DB_Get(pDBData);
            if (!result)
            {
                return false;
            }
            return result;
        }

        internal bool PrivateExist(int Key)
        {
            DataBraceRebar p_DBData = new DataBraceRebar(Key);
            // Existence goes through a full DB_Get; for this pool that is a map lookup, which also
            // copies the value into a throwaway record.
            bool result = DB_Get(p_DBData);
            return result;
        }

        internal bool OnPrivateDel(DataBraceRebar pDBData)
        {
            return true;
        }
    }
}
