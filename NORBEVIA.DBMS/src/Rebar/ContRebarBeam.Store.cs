/*
 * Keeps ContRebarBeam records keyed by int in an in-memory map and connects them to the DB_C*
 * data-class framework. DataContRebarBeam carries one key/record pair and is the unit passed
 * through commands. DataPoolContRebarBeam stores the pairs in a T_ContRebarBeam_Map plus a
 * DB_CDataList of keys, and it runs add, delete and two-step modify commands.
 * ClassContRebarBeamInfo creates the pool and class instances. ClassContRebarBeam registers itself
 * and its command ids in static fields and offers the public API and binary Read/Write. A modify
 * needs MFD first, which stores the new data, and then MFS, which applies it against the old data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    #region Data
    /// <summary>
    /// Duplicate and Copy pass the same m_data reference rather than cloning it, so a change made
    /// through one wrapper's record is visible through the other.
    /// </summary>
    class DataContRebarBeam : CBaseData
    {
        public int m_key;
        public ContRebarBeam m_data;

        public DataContRebarBeam()
        {
        }
        public DataContRebarBeam(int Key)
        {
            m_key = Key;
        }
        public DataContRebarBeam(int Key, ContRebarBeam rData)
        {
            m_key = Key;
            m_data = rData;
        }

        /// <summary>
        /// This calls m_data.Initialize, so m_data must already be set; the key-only constructors
        /// leave it null.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            m_data.Initialize();
        }

        public override DB_CData Duplicate()
        {
            return new DataContRebarBeam(m_key, m_data);
        }

        /// <summary>
        /// The argument is cast directly, so passing a DB_CData of another type throws
        /// InvalidCastException.
        /// </summary>
        public override void Copy(DB_CData pDBData)
        {
            DataContRebarBeam pData = (DataContRebarBeam)pDBData;

            m_key = pData.m_key;
            m_data = pData.m_data;
        }

    };
    #endregion

    #region DataPool
    class DataPoolContRebarBeam : CBaseDataPool
    {
        /// <summary>
        /// Holds the keys alongside m_pcmPool. Add appends a key only when it is new, Del removes
        /// it, and GetAttrList reads from it.
        /// </summary>
        public DB_CDataList m_pList;
        /// <summary>
        /// Holds the record from an MFD command until the following MFS command uses it as the new
        /// side of Modify.
        /// </summary>
        protected DataContRebarBeam m_NewData;
        protected T_ContRebarBeam_Map m_pcmPool;

        public DataPoolContRebarBeam()
        {
        }
        ~DataPoolContRebarBeam()
        {
        }

        /// <summary>
        /// Add calls this lazily on first use. Until then, the reading methods return 0, false or
        /// nothing instead of touching the map.
        /// </summary>
        public virtual void Initialize()
        {
            m_pcmPool = new T_ContRebarBeam_Map();
            m_pList = new DB_CDataList(20000);
        }

        public override int GetCount()
        {
            if (m_pcmPool != null)
                return m_pcmPool.Count;
            return 0;
        }

        /// <summary>
        /// Dispatches on the registered command ids. Any other id, including LMT and CMD, falls
        /// through, and every path returns true.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassContRebarBeam.UR_CONTREBARBEAM_ADD)
            {
                Add(pDBData);
                return true;
            }
            if (nCmd == ClassContRebarBeam.UR_CONTREBARBEAM_DEL)
            {
                Del(pDBData);
                return true;
            }
            if (nCmd == ClassContRebarBeam.UR_CONTREBARBEAM_MFD)
            {
                m_NewData = (DataContRebarBeam)pDBData;
                return true;
            }
            if (nCmd == ClassContRebarBeam.UR_CONTREBARBEAM_MFS)
            {
                Modify(pDBData, m_NewData);
                return true;
            }
            return true;
        }

        /// <summary>
        /// The key list is appended only for an unseen key, but the map's Add is called either way.
        /// Re-adding key 5 therefore leaves one 5 in m_pList while the map receives the new record.
        /// </summary>
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null) Initialize();

            DataContRebarBeam pData = (DataContRebarBeam)pDBData;
            bool bHit = m_pcmPool.Contains(pData.m_key);

            if (!bHit) m_pList.AddList(pData.m_key);
            m_pcmPool.Add(pData.m_key, pData.m_data);

        }

        /// <summary>
        /// A missing key or an uninitialised pool is ignored without any signal to the caller.
        /// </summary>
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null) return;

            DataContRebarBeam pData = (DataContRebarBeam)pDBData;
            bool bHit = m_pcmPool.Contains(pData.m_key);

            if (bHit)
            {
                m_pcmPool.Remove(pData.m_key);
                m_pList.DelList(pData.m_key);
            }
        }
        /// <summary>
        /// Deletes by the old wrapper's key and then adds by the new wrapper's key, so the two keys
        /// may differ.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        /// <summary>
        /// On a hit, this fills pData.m_data from the map. On a miss, pData is left unchanged and
        /// false is returned.
        /// </summary>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null) return false;

            DataContRebarBeam pData = (DataContRebarBeam)pDBData;
            bool bHit = m_pcmPool.Contains(pData.m_key);
            if (bHit) pData.m_data = m_pcmPool[pData.m_key];

            return bHit;
        }

        /// <summary>
        /// Returns 0 when there is no pool, and the iteration loops in ClassContRebarBeam stop on a
        /// position of 0.
        /// </summary>
        public override int GetStart()
        {
            if (m_pcmPool != null)
                return m_pcmPool.GetStartPosition();
            else
                return 0;
        }
        /// <summary>
        /// Builds a new wrapper for each step, replacing whatever object the ref argument held. It
        /// reads m_pcmPool without a null check, so it relies on a position obtained from GetStart
        /// on an existing pool.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int Key = 0;
            ContRebarBeam pclProperty = null;

            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref pclProperty);
            pDBData = new DataContRebarBeam(Key, pclProperty);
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
    };
    #endregion

    #region ClassInfo
    /// <summary>
    /// This is the factory passed to DB_CClassInfo.RegisterDataClassInfo. It reports 20000 as the
    /// pool size, the same figure that the pool's Initialize passes to DB_CDataList.
    /// </summary>
    class ClassContRebarBeamInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolContRebarBeam();
        }

        public override int GetDataPoolSize()
        {
            return 20000;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassContRebarBeam();
        }
    };
    #endregion

    #region Class
    class ClassContRebarBeam : CBaseClass
    {
        /// <summary>
        /// Static initialisers run in textual order. m_ClassInfo therefore exists before it is
        /// registered, and m_nClassID is assigned before the command ids below use it. Moving these
        /// fields after the command ids would pass null or 0 instead.
        /// </summary>
        public static ClassContRebarBeamInfo m_ClassInfo = new ClassContRebarBeamInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        /// <summary>
        /// Each call registers a further command id for this class. DoCmd does not handle LMT, and
        /// GetCmdID returns CMD.
        /// </summary>
        public static int UR_CONTREBARBEAM_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONTREBARBEAM_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONTREBARBEAM_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONTREBARBEAM_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONTREBARBEAM_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_CONTREBARBEAM_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassContRebarBeam()
        {
        }
        ~ClassContRebarBeam()
        {
        }

        #region Class 공통 함수들..
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_CONTREBARBEAM_CMD;
        }

        /// <summary>
        /// Expects the tag string, then an Int32 count, then that many key/record pairs laid out as
        /// Write produces them. If the tag differs, the method returns true after consuming only
        /// the tag. A read exception or a failed insert shows a message box and returns false.
        /// </summary>
        public override bool Read(BinaryReader myBinaryReader)
        {
            String Key;
            int nArrSize;
            DataContRebarBeam pData = null;

            Key = myBinaryReader.ReadString();
            if (Key != "ContRebarBeam") return true;
            nArrSize = myBinaryReader.ReadInt32();

            try
            {
                for (int i = 0; i < nArrSize; i++)
                {
                    pData = new DataContRebarBeam();
                    pData.m_key = myBinaryReader.ReadInt32();
                    pData.m_data = ContRebarBeam.Read(myBinaryReader);
                    // Throwing here sends an insert failure into the same catch block as stream
                    // read errors.
                    if (!PrivateAdd(pData)) throw (new ArgumentNullException(pData.ToString()));
                }
            }
            catch (Exception e)
            {
                if (e != null) MessageBox.Show(String.Format("Error occused while reading ContRebarBeam!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The header count comes from GetCount. The entries follow in pool iteration order, each
        /// written as the key and then the record's own Write output, which matches what Read
        /// consumes.
        /// </summary>
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            int nStartPosition, nCount;

            nCount = GetCount();
            myBinaryWriter.Write("ContRebarBeam");
            myBinaryWriter.Write(nCount);

            nStartPosition = GetStartData();
            // A position of 0 ends the loop, and GetNextData receives the position by ref to move
            // it on.
            while (nStartPosition > 0)
            {
                GetNextData(ref nStartPosition, ref pDBData);
                if (pDBData != null)
                {
                    DataContRebarBeam pData = (DataContRebarBeam)pDBData;
                    myBinaryWriter.Write(pData.m_key);
                    pData.m_data.Write(myBinaryWriter);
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
        /// Works as an upsert. An existing key goes through PrivateModify with a key-only old
        /// wrapper; otherwise the record goes through PrivateAdd. A failure in either path returns
        /// RollbackTransaction's result. For key 0 with no stored record, PrivateAdd assigns the
        /// key, and the caller does not get that key back.
        /// </summary>
        public bool Add(int Key, ContRebarBeam rData)
        {
            DataContRebarBeam pData = new DataContRebarBeam(Key, rData);

            if (PrivateExist(Key))
            {
                DataContRebarBeam pDataOld = new DataContRebarBeam(Key);
                if (!PrivateModify(pDataOld, pData)) return RollbackTransaction();
            }
            else
            {
                if (!PrivateAdd(pData)) return RollbackTransaction();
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
        /// A null or empty list returns false. Keys are deleted in order using one reused wrapper,
        /// and the first failure stops the loop and returns RollbackTransaction's result.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null) return false;
            int Cnt = raKey.Count;
            if (Cnt <= 0) return false;

            DataContRebarBeam pData = new DataContRebarBeam();
            for (int i = 0; i < Cnt; i++)
            {
                pData.m_key = raKey[i];
                if (!PrivateDel(pData)) return RollbackTransaction();
            }

            return true;
        }

        public int GetCount()
        {
            return DB_GetCount();
        }

        public bool Get(int Key, ref ContRebarBeam rData)
        {
            DataContRebarBeam data = new DataContRebarBeam(Key);
            if (!PrivateGet(data)) return false;
            rData = data.m_data;

            return true;
        }

        /// <summary>
        /// Returns 0 if paData is null. Found records are stored in paData under their keys, and
        /// missing keys are skipped. The result is paData's total count, which includes any entries
        /// it already held.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_ContRebarBeam_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null) return 0;
            ContRebarBeam pProperty = null;

            for (int i = 0; i < paKey.Count; i++)
            {
                bool IsRight = Get(paKey[i], ref pProperty);
                if (IsRight)
                    paData[paKey[i]] = pProperty;
            }
            return paData.Count;

        }

        /// <summary>
        /// Keys are appended to what raKey already holds and the whole list is sorted. The return
        /// value is the number of keys added.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null) return 0;
            int nNum = 0;

            DB_CData data = new DataContRebarBeam();
            int nStartPosition;
            nStartPosition = GetStartData();
            while (nStartPosition > 0)
            {
                GetNextData(ref nStartPosition, ref data);
                if (data != null)
                {
                    DataContRebarBeam pData = (DataContRebarBeam)data;
                    raKey.Add(pData.m_key);
                    nNum++;
                }
            }
            raKey.Sort();
            return nNum;
        }

        /// <summary>
        /// Adds every stored pair into the caller's map without clearing it first. The returned
        /// count therefore includes any entries that were already there.
        /// </summary>
        public int GetAllDatas(ref T_ContRebarBeam_Map mapData)
        {
            if (mapData == null) return 0;

            DB_CData data = new DataContRebarBeam();
            int nStartPosition;
            nStartPosition = GetStartData();
            while (nStartPosition > 0)
            {
                GetNextData(ref nStartPosition, ref data);
                if (data != null)
                {
                    DataContRebarBeam pData = (DataContRebarBeam)data;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }
            return mapData.Count;
        }

        /// <summary>
        /// Casts m_pDataPool to read the pool's key list directly. It returns false before the pool
        /// is initialised; otherwise it returns the result of DB_CDataList.GetList for Key.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolContRebarBeam pDataPool = (DataPoolContRebarBeam)m_pDataPool;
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
        /// A null wrapper returns false without calling RollbackTransaction. Key 0 means a key must
        /// be assigned, so it is replaced in the wrapper by the pool's GetStartNum before
        /// DB_Insert.
        /// </summary>
        internal bool PrivateAdd(DataContRebarBeam pDBData)
        {
            if (pDBData == null) return false;
            if (pDBData.m_key == 0) pDBData.m_key = ((DataPoolContRebarBeam)m_pDataPool).GetStartNum();
            if (!DB_Insert(pDBData)) return RollbackTransaction();

            return true;
        }
        internal bool PrivateDel(DataContRebarBeam pDBData)
        {
            return DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataContRebarBeam pDBDataOld, DataContRebarBeam pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool PrivateGet(DataContRebarBeam pDBData)
        {
            if (!DB_Get(pDBData)) return false;
            return true;
        }
        /// <summary>
        /// Existence is checked with a full DB_Get on a temporary key-only wrapper that is then
        /// discarded.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataContRebarBeam pData = new DataContRebarBeam(Key);

            return DB_Get(pData);
        }

        /// <summary>
        /// Accepts every deletion by returning true without using its argument.
        /// </summary>
        internal bool OnPrivateDel(DataContRebarBeam pDBData)
        {
            return true;
        }
    }
    #endregion
}
