/*
 * Keeps isolated footing reinforcement records keyed by integer and exposes them through a
 * class-level API, a command-driven pool and a binary format. ClassIsoFootingAs turns its Add, Del
 * and Get calls into DB_Insert, DB_Delete, DB_Update and DB_Get calls with DataIsoFootingAs
 * wrappers. DataPoolIsoFootingAs.DoCmd applies the ADD, DEL, MFD and MFS command IDs registered
 * here to a key-to-record map and a parallel key list. ClassIsoFootingAsInfo, held in a static
 * field and registered there, supplies the pool, its size and new class instances. A modify needs
 * MFD with the new record before MFS with the old one, and Read and Write share one layout: a tag,
 * a record count, then a key and a record per entry.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    #region DEF_ISOFOOTINGAS
    /// <summary>
    /// Sizing constant shared by the pool list and the class info for isolated footing reinforcement records.
    /// </summary>
    class DEF_ISOFOOTINGAS
    {        
        /// <summary>
        /// Capacity given to the pool's key list and also reported by
        /// ClassIsoFootingAsInfo.GetDataPoolSize, so both read the same value.
        /// </summary>
        public const int D_HASH_SIZE_ISOFOOTINGAS = 20000;

        /// <summary>
        /// Private constructor, so the class only serves as a holder for the constant.
        /// </summary>
        private DEF_ISOFOOTINGAS() { }
    }
    #endregion
    #region DataIsoFootingAs
    /// <summary>
    /// One keyed isolated footing reinforcement record as passed through the insert, delete and update
    /// commands.
    /// </summary>
    class DataIsoFootingAs : CBaseData
    {
        public int m_key;
        public IsoFootingAs m_data;

        public DataIsoFootingAs() { }
        public DataIsoFootingAs(int Key) { m_key = Key; }
        public DataIsoFootingAs(int Key, IsoFootingAs rData)
        {
            m_key = Key;
            m_data = rData;
        }
        /// <summary>
        /// Resets the key to 0 and calls the record's own Initialize, so m_data must already be
        /// set.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            m_data.Initialize();
        }
        /// <summary>
        /// The copy shares the same IsoFootingAs object, so changes through one show in the other.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return new DataIsoFootingAs(m_key, m_data);
        }
        /// <summary>
        /// Like Duplicate, this takes over the other wrapper's record reference rather than copying
        /// the record; the argument must be a DataIsoFootingAs or the cast throws.
        /// </summary>
        public override void Copy(DB_CData pDBData)
        {
            DataIsoFootingAs rData = (DataIsoFootingAs)pDBData;

            m_key = rData.m_key;
            m_data = rData.m_data;
        }
    };
    #endregion
    #region DataPoolIsoFootingAs
    /// <summary>
    /// Storage for isolated footing reinforcement records: a keyed map plus a key list, both created on the
    /// first Add.
    /// </summary>
    class DataPoolIsoFootingAs : CBaseDataPool
    {
        /// <summary>
        /// Gets one entry per stored key and is created with capacity D_HASH_SIZE_ISOFOOTINGAS;
        /// GetAttrList reads it, and it stays null until the first Add.
        /// </summary>
        public DB_CDataList m_pList;
        /// <summary>
        /// Holds the new record from an MFD command until the following MFS command uses it.
        /// </summary>
        protected DataIsoFootingAs m_NewData = null;
        /// <summary>
        /// Key-to-record map; null means nothing has been added yet, which GetCount, Del, Get,
        /// GetStart and Exist treat as an empty pool.
        /// </summary>
        protected T_IsoFootingAs_Map m_pcmPool = null;

        #region Construction / Destruction
        public DataPoolIsoFootingAs() { }
        ~DataPoolIsoFootingAs() { }
        #endregion

        /// <summary>
        /// Creates a fresh, empty map and key list, so a second call would drop every stored
        /// record; Add calls it only while the map is null.
        /// </summary>
        public virtual void Initialize()
        {
            m_pcmPool = new T_IsoFootingAs_Map();
            m_pList = new DB_CDataList(DEF_ISOFOOTINGAS.D_HASH_SIZE_ISOFOOTINGAS);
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
        /// Unknown command IDs are ignored and every path returns true. Example: MFD with new key
        /// 7, then MFS with old key 5, removes 5 and stores the MFD record under 7.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassIsoFootingAs.UR_ISOFOOTINGAS_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassIsoFootingAs.UR_ISOFOOTINGAS_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassIsoFootingAs.UR_ISOFOOTINGAS_MFD)
            {
                m_NewData = (DataIsoFootingAs)pDBData;
            }
            else if (nCmd == ClassIsoFootingAs.UR_ISOFOOTINGAS_MFS)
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

            DataIsoFootingAs rData = (DataIsoFootingAs)pDBData;
            // The key goes into the list only when the map lacks it, so re-adding an existing key
            // does not duplicate it in the list.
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
            // A missing key or an uninitialised pool makes this a no-op; otherwise map and list
            // lose the key together.
            DataIsoFootingAs rData = (DataIsoFootingAs)pDBData;            
            bool bCompare = m_pcmPool.Contains(rData.m_key);
            if (bCompare)
            {
                m_pcmPool.Remove(rData.m_key);
                m_pList.DelList(rData.m_key);
            }
        }
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // Removing before adding lets the same key be replaced and lets a changed key move:
            // the old key is gone and the new key is present.
            Del(pDBDataOld);
            Add(pDBDataNew);
        }        
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            // On a hit the stored record reference is copied into the caller's wrapper; on a miss
            // the wrapper's m_data is left as it was.
            DataIsoFootingAs rData = (DataIsoFootingAs)pDBData;
            bool bCompare = m_pcmPool.Contains(rData.m_key);
            if (bCompare)
            {
                rData.m_data = m_pcmPool[rData.m_key];
            }
            return bCompare;
        }
        public override int GetStart()
        {
            // Position 0 means nothing to iterate, which is the value the loops in
            // ClassIsoFootingAs stop on.
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }
            return 0;
        }
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            // The map is not checked for null, so call this only after GetStart returned a
            // positive position; each call builds a new wrapper and replaces pDBData with it.
            int Key = 0;
            IsoFootingAs rData = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref rData);
            pDBData = new DataIsoFootingAs(Key, rData);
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
            // Same precondition as GetNext: the map must exist.
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
        #endregion
    };
    #endregion
    #region ClassIsoFootingAsInfo
    /// <summary>
    /// Factory that links the isolated footing reinforcement class to its pool and to its pool size.
    /// </summary>
    class ClassIsoFootingAsInfo : CBaseClassInfo
    {        
        public override DB_CDataPool CreateDataPool() 
        {
            return new DataPoolIsoFootingAs();
        }
        public override int GetDataPoolSize()
        {
            // Same constant as the pool's key-list capacity.
            return DEF_ISOFOOTINGAS.D_HASH_SIZE_ISOFOOTINGAS;
        }
        #region CBaseClassInfo Override        
        public override CBaseClass CreateClassInst() 
        {
            return new ClassIsoFootingAs();
        }
        #endregion
    };
    #endregion

    #region ClassIsoFootingAs
    class ClassIsoFootingAs : CBaseClass
    {
        #region Register
        /// <summary>
        /// Static initialisers run in textual order, so m_ClassInfo must come before the
        /// registration that uses it, and m_nClassID must be set before the command registrations
        /// below read it.
        /// </summary>
        public static ClassIsoFootingAsInfo m_ClassInfo = new ClassIsoFootingAsInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        /// <summary>
        /// Each RegisterClassCmd call registers one command for this class ID; the pool's DoCmd
        /// compares against ADD, DEL, MFD and MFS, and GetCmdID returns CMD.
        /// </summary>
        public static int UR_ISOFOOTINGAS_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGAS_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGAS_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGAS_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGAS_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_ISOFOOTINGAS_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        #endregion

        #region Construction / Destruction        
        public ClassIsoFootingAs() { }
        ~ClassIsoFootingAs() { }
        #endregion

        #region CBase Override
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_ISOFOOTINGAS_CMD;
        }
        public override bool Read(BinaryReader myBinaryReader)
        {
            // The tag string is consumed even when it does not match, and a mismatch counts as
            // success with no records read.
            string strClassName = myBinaryReader.ReadString();
            if (strClassName != "ISOFOOTINGAS")
            {
                return true;
            }

            int iSize = myBinaryReader.ReadInt32();
            DataIsoFootingAs pDBData = null;                                
            try
            {
                for (int i = 0; i < iSize; ++i)
                {
                    pDBData = new DataIsoFootingAs();
                    // Keys pass through Const.ConvertEntityKey on reading, while Write stores
                    // m_key as it is.
                    pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pDBData.m_data = IsoFootingAs.Read(myBinaryReader);

                    // A false result from PrivateAdd is turned into an exception so it takes the
                    // same path as a read error.
                    if (!PrivateAdd(pDBData))
                    {
                        throw new ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading DataIsoFootingAs!"), "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Any exception in the loop, from reading or from adding, shows an error box and
                // returns false; records added before the failure are not removed here.
                return false;
            }
            return true;
        }
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            // The header count comes from GetCount, then records follow in pool iteration order;
            // the layout mirrors Read: tag, Int32 count, then an Int32 key and the record's own
            // data for each entry.
            int iSize = GetCount();

            myBinaryWriter.Write("ISOFOOTINGAS");
            myBinaryWriter.Write(iSize);

            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataIsoFootingAs rData = (DataIsoFootingAs)pDBData;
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
        public bool Add(int Key, IsoFootingAs rData)
        {
            // An existing key is updated through PrivateModify with a key-only old wrapper;
            // otherwise the record is inserted, and a failure in either branch returns
            // RollbackTransaction's result.
            DataIsoFootingAs pDBData = new DataIsoFootingAs(Key, rData);
            if (PrivateExist(Key))
            {
                DataIsoFootingAs pDBDataOld = new DataIsoFootingAs(Key);
                if (!PrivateModify(pDBDataOld, pDBData))
                {
                    return RollbackTransaction();
                }
            }
            else
            {
                // For key 0, PrivateAdd assigns a number from GetStartNum to the wrapper, and this
                // method does not pass that number back to the caller.
                if (!PrivateAdd(pDBData))
                {
                    return RollbackTransaction();
                }
            }
            return true;
        }
        public bool Del(int Key)
        {
            // Wraps the single key so both overloads share the same rollback behaviour.
            T_Key_List aKey = new T_Key_List();
            aKey.Add(Key);
            return Del(aKey);
        }
        public bool Del(T_Key_List raKey)
        {
            // Null or empty lists return false without touching the pool.
            if (raKey == null)
            {
                return false;
            }
            int iSize = raKey.Count;
            if (iSize <= 0)
            {
                return false;
            }

            DataIsoFootingAs pDBData = new DataIsoFootingAs();
            // Keys are deleted in list order with one reused wrapper; the first failure stops the
            // loop and returns RollbackTransaction's result.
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
        public bool Get(int Key, ref IsoFootingAs rData)
        {
            
            // rData changes only when the key is found; on a false return it keeps its previous
            // value.
            DataIsoFootingAs pDBData = new DataIsoFootingAs(Key);            
            if (!PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }
        public int GetList(T_Key_List paKey, ref T_IsoFootingAs_List paData)
        {
            // Found keys are written into paData under their own key and missing ones are skipped;
            // the return value is paData's total count, including entries it held before the call.
            if ((paKey == null) || (paData == null))
            {
                return 0;
            }

            IsoFootingAs pBaseData = null;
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
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            // Appends every stored key, then sorts the whole list. Example: raKey holding 9 with
            // stored keys 5 and 3 becomes 3, 5, 9, and the method returns 2 because only appended
            // keys are counted.
            int iCount = 0;

            DB_CData rpData = new DataIsoFootingAs();

            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref rpData);
                if (rpData != null)
                {
                    DataIsoFootingAs rData = (DataIsoFootingAs)rpData;
                    raKey.Add(rData.m_key);
                    iCount++;
                }
            }
            raKey.Sort();
            return iCount;
        }
        public int GetAllDatas(ref T_IsoFootingAs_Map mapData)
        {
            if (mapData == null)
            {                
                return 0;
            }

            // Adds every stored key and record to mapData and returns its total count, which
            // includes entries already in it.
            DB_CData rpData = new DataIsoFootingAs();

            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref rpData);
                if (rpData != null)
                {
                    DataIsoFootingAs rData = (DataIsoFootingAs)rpData;
                    mapData.Add(rData.m_key, rData.m_data);
                }
            }
            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Returns false before the first Add, while the pool's key list is still null;
            // m_pDataPool must be this class's pool for the cast to succeed.
            DataPoolIsoFootingAs pPool = (DataPoolIsoFootingAs)m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return pPool.m_pList.GetList(Key, ref rpList);
        }

        public int GetStartData()
        {
            // GetStartData and GetNextData form the iteration used above: start, then call
            // GetNextData while the position is greater than 0.
            return DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
       
        #region Internal Function
        internal bool PrivateAdd(DataIsoFootingAs pDBData)
        {
            // A null wrapper fails without rollback; a zero key is replaced by the pool's
            // GetStartNum value before insertion, and a failed DB_Insert returns
            // RollbackTransaction's result.
            if (pDBData == null)
            {
                return false;
            }
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolIsoFootingAs)m_pDataPool).GetStartNum();
            }

            if (!DB_Insert(pDBData))
            {
                return RollbackTransaction();
            }
            
            return true;
        }
        internal bool PrivateDel(DataIsoFootingAs pDBData)
        {
            return DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataIsoFootingAs pDBDataOld, DataIsoFootingAs pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool PrivateGet(DataIsoFootingAs pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }
        internal bool PrivateExist(int Key)
        {
            // Uses a throwaway wrapper, so the lookup leaves every caller's data unchanged.
            DataIsoFootingAs pDBData = new DataIsoFootingAs(Key);
            return DB_Get(pDBData);
        }
        #endregion

       #region External Fucntion
        internal bool OnPrivateDel(DataIsoFootingAs pDBData)
        {            
            // Returns true without using its argument.
            return true;
        }
        #endregion
    };
    #endregion
}
