/*
 * Keeps WallAs records keyed by int and reaches them through a class registered with
 * DB_CClassInfo. ClassWallAs's public Add, Del and Get go through the inherited DB_Insert,
 * DB_Delete, DB_Update and DB_Get calls, while DataPoolWallAs.DoCmd maps the command IDs
 * registered in ClassWallAs onto Add, Del and Modify of its T_WallAs_Map. A modify takes two
 * commands in order: MFD stores the new record, then MFS replaces the old one with it. Read and
 * Write use the same layout: the tag "WALLAS", a record count, then a key and a WallAs record for
 * each entry.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    #region DEF_WALLAS
    class DEF_WALLAS
    {        
        /// <summary>
        /// Capacity passed to DB_CDataList in DataPoolWallAs.Initialize and reported by
        /// ClassWallAsInfo.GetDataPoolSize.
        /// </summary>
        public const int D_HASH_SIZE_WALLAS = 20000;

        private DEF_WALLAS() { }
    }
    #endregion
    #region DataWallAs
    /// <summary>
    /// Pairs a key with a WallAs record; it is the unit that the pool commands and the DB_* calls
    /// pass around.
    /// </summary>
    class DataWallAs : CBaseData
    {
        public int m_key;
        public WallAs m_data;

        public DataWallAs() { }
        public DataWallAs(int Key) { m_key = Key; }
        public DataWallAs(int Key, WallAs rData)
        {
            m_key = Key;
            m_data = rData;
        }
        /// <summary>
        /// Calls Initialize on m_data, so a record must already be set; the parameterless and
        /// key-only constructors leave it null.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            m_data.Initialize();
        }
        public override DB_CData Duplicate()
        {
            return new DataWallAs(m_key, m_data);
        }
        public override void Copy(DB_CData pDBData)
        {
            DataWallAs rData = (DataWallAs)pDBData;

            m_key = rData.m_key;
            m_data = rData.m_data;
        }
    };
    #endregion
    #region DataPoolWallAs
    /// <summary>
    /// Holds the records in m_pcmPool and their keys in m_pList, which GetAttrList reads. Neither
    /// collection exists until Initialize runs, which Add triggers on first use; until then the
    /// read methods report empty or false.
    /// </summary>
    class DataPoolWallAs : CBaseDataPool
    {
        public DB_CDataList m_pList;
        /// <summary>
        /// Holds the replacement record between an MFD command and the MFS command that applies it.
        /// </summary>
        protected DataWallAs m_NewData = null;
        protected T_WallAs_Map m_pcmPool = null;

        #region Construction / Destruction
        public DataPoolWallAs() { }
        ~DataPoolWallAs() { }
        #endregion

        /// <summary>
        /// Creates new collections, so calling it again drops every record already held.
        /// </summary>
        public virtual void Initialize()
        {
            m_pcmPool = new T_WallAs_Map();
            m_pList = new DB_CDataList(DEF_WALLAS.D_HASH_SIZE_WALLAS);
        }
        #region CBaseDataPool Override
        public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }
            return 0;
        }
        /// <summary>
        /// Returns true for every command; IDs that match none of the four branches are ignored.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassWallAs.UR_WALLAS_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassWallAs.UR_WALLAS_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassWallAs.UR_WALLAS_MFD)
            {
                // MFD only stores the record. MFS then calls Modify with its own argument as the
                // old record and this stored one as the new one, so MFS needs an MFD before it.
                m_NewData = (DataWallAs)pDBData;
            }
            else if (nCmd == ClassWallAs.UR_WALLAS_MFS)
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

            DataWallAs rData = (DataWallAs)pDBData;
            // The key goes into m_pList only on its first insertion, so adding a key again does
            // not list it twice.
            bool bCompare = m_pcmPool.Contains(rData.m_key);
            if (!bCompare)
            {
                m_pList.AddList(rData.m_key);
            }
            m_pcmPool.Add(rData.m_key, rData.m_data);
        }
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {           
                return;
            }
            DataWallAs rData = (DataWallAs)pDBData;            
            // Deleting a key that is not present leaves both collections unchanged.
            bool bCompare = m_pcmPool.Contains(rData.m_key);
            if (bCompare)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key);
            }
        }
        /// <summary>
        /// The old key is removed before the new record is added, so the new record may carry a
        /// different key than the old one.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }        
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            // Fills the caller's object in place; the return value tells whether the key was
            // found.
            DataWallAs rData = (DataWallAs)pDBData;
            bool bCompare = m_pcmPool.Contains(rData.m_key);
            if (bCompare)
            {
                rData.m_data = m_pcmPool[rData.m_key];
            }
            return bCompare;
        }
        /// <summary>
        /// 0 means there is nothing to walk. Otherwise the position is handed to GetNext, which
        /// advances it until it drops back to 0.
        /// </summary>
        public override int GetStart()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }
            return 0;
        }
        /// <summary>
        /// Depends on the map's enumerator set by GetStart, so GetStart must be called first; each
        /// call builds a new DataWallAs for the caller.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int Key = 0;
            WallAs rData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref rData);
            pDBData = new DataWallAs(Key, rData);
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
        #endregion
    };
    #endregion
    #region ClassWallAsInfo
    /// <summary>
    /// Factory that the registry uses to create the pool and the class instance for WALLAS data;
    /// the pool size is the same constant the pool list uses.
    /// </summary>
    class ClassWallAsInfo : CBaseClassInfo
    {        
        public override DB_CDataPool CreateDataPool() 
        {
            return new DataPoolWallAs();
        }
        public override int GetDataPoolSize()
        {
            return DEF_WALLAS.D_HASH_SIZE_WALLAS;
        }
        #region CBaseClassInfo Override        
        public override CBaseClass CreateClassInst() 
        {
            return new ClassWallAs();
        }
        #endregion
    };
    #endregion

    #region ClassWallAs
    class ClassWallAs : CBaseClass
    {
        #region Register
        /// <summary>
        /// Static initializers run in declaration order, so the class ID is registered before the
        /// six commands are registered against it.
        /// </summary>
        public static ClassWallAsInfo m_ClassInfo = new ClassWallAsInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_WALLAS_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLAS_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLAS_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLAS_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLAS_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLAS_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        #endregion

        #region Construction / Destruction        
        public ClassWallAs() { }
        ~ClassWallAs() { }
        #endregion

        #region CBase Override
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_WALLAS_CMD;
        }
        /// <summary>
        /// If the tag is not "WALLAS", returns true after consuming only the tag string.
        /// </summary>
        public override bool Read(BinaryReader myBinaryReader)
        {
            string strClassName = myBinaryReader.ReadString();
            if (strClassName != "WALLAS")
            {
                return true;
            }

            int iSize = myBinaryReader.ReadInt32();
            DataWallAs pDBData = null;                                
            try
            {
                for (int i = 0; i < iSize; ++i)
                {
                    pDBData = new DataWallAs();
                    // Keys are passed through Const.ConvertEntityKey on reading, whereas Write
                    // stores them unchanged.
                    pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pDBData.m_data = WallAs.Read(myBinaryReader);

                    if (!PrivateAdd(pDBData))
                    {
                        // Turns a failed insert into an exception so that it takes the same path
                        // as a stream error: a message box, then false.
                        throw new ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading DataWallAs!"), "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// The count is taken from GetCount before the walk, and each record is written as its key
        /// followed by WallAs.Write, matching the order Read expects.
        /// </summary>
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            int iSize = GetCount();

            myBinaryWriter.Write("WALLAS");
            myBinaryWriter.Write(iSize);

            int pos = GetStartData();
            // The loop ends when GetNextData sets the position back to 0 after the last record.
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataWallAs rData = (DataWallAs)pDBData;
                    myBinaryWriter.Write(rData.m_key);
                    rData.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }
        #endregion

        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }
        /// <summary>
        /// Works as an upsert. For an existing key, it updates using a key-only old record and the
        /// new one; otherwise it inserts. A failure in either path returns the result of
        /// RollbackTransaction.
        /// </summary>
        public bool Add(int Key, WallAs rData)
        {
            DataWallAs pDBData = new DataWallAs(Key, rData);
            if (PrivateExist(Key))
            {
                DataWallAs pDBDataOld = new DataWallAs(Key);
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
            T_Key_List aKey = new T_Key_List();
            aKey.Add(Key);
            return Del(aKey);
        }
        /// <summary>
        /// Returns false for a null or empty list. Keys are deleted in list order, and the first
        /// failure rolls back and stops; one DataWallAs is reused with only its key changed on each
        /// pass.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null)
            {
                return false;
            }
            int iSize = raKey.Count;
            if (iSize <= 0)
            {
                return false;
            }

            DataWallAs pDBData = new DataWallAs();
            for (int i = 0; i < iSize; ++i)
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
        /// If the key is absent, returns false and leaves rData as it was.
        /// </summary>
        public bool Get(int Key, ref WallAs rData)
        {
            
            DataWallAs pDBData = new DataWallAs(Key);            
            if (!PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }
        /// <summary>
        /// Keys that are not found are skipped. The result is paData.Count, so it includes entries
        /// that were already there; for example, 2 prior entries plus 3 requested keys of which 1
        /// is found returns 3.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_WallAs_List paData)
        {
            if ((paKey == null) || (paData == null))
            {
                return 0;
            }

            WallAs pBaseData = null;
            for (int i = 0; i < paKey.Count; ++i)
            {
                bool bCompare = Get(paKey[i], ref pBaseData);
                if (bCompare)
                {
                    paData[paKey[i]] = pBaseData;
                }
            }
            return paData.Count;
        }
        /// <summary>
        /// Appends to raKey and sorts the whole list, earlier contents included, but returns only
        /// the number of keys added here.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            int iCount = 0;

            DB_CData rpData = new DataWallAs();

            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref rpData);
                if (rpData != null)
                {
                    DataWallAs rData = (DataWallAs)rpData;
                    raKey.Add(rData.m_key);
                    iCount++;
                }
            }
            raKey.Sort();
            return iCount;
        }
        /// <summary>
        /// Returns mapData.Count, which includes any entries the caller's map already held.
        /// </summary>
        public int GetAllDatas(ref T_WallAs_Map mapData)
        {
            if (mapData == null)
            {                
                return 0;
            }

            DB_CData rpData = new DataWallAs();

            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref rpData);
                if (rpData != null)
                {
                    DataWallAs rData = (DataWallAs)rpData;
                    mapData.Add(rData.m_key, rData.m_data);
                }
            }
            return mapData.Count;
        }

        /// <summary>
        /// Reads the pool's list directly, casting m_pDataPool to the type that
        /// ClassWallAsInfo.CreateDataPool creates; returns false if the pool has not been
        /// initialized.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolWallAs pPool = (DataPoolWallAs)m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return pPool.m_pList.GetList(Key, ref rpList);
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
       
        #region Internal Function
        internal bool PrivateAdd(DataWallAs pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            // A key of 0 asks for a generated one: the pool's GetStartNum supplies the key before
            // insertion.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolWallAs)m_pDataPool).GetStartNum();
            }

            if (!DB_Insert(pDBData))
            {
                return RollbackTransaction();
            }
            
            return true;
        }
        internal bool PrivateDel(DataWallAs pDBData)
        {
            return DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataWallAs pDBDataOld, DataWallAs pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool PrivateGet(DataWallAs pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks existence with a full DB_Get into a throwaway record.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataWallAs pDBData = new DataWallAs(Key);
            return DB_Get(pDBData);
        }
        #endregion

       #region External Fucntion
        internal bool OnPrivateDel(DataWallAs pDBData)
        {            
            return true;
        }
        #endregion
    };
    #endregion
}
