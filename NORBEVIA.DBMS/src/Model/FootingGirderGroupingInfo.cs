/*
 * Keeps FootingGirderGroupingInfo records in a keyed in-memory store and loads and saves them as
 * one tagged section of the binary model file. DataFootingGirderGroupingInfo pairs a key with a
 * record so the generic database layer can handle it. DataPoolFootingGirderGroupingInfo holds the
 * key-to-record map and a key list and carries out add, delete and two-step modify commands.
 * ClassFootingGirderGroupingInfo is the public interface that routes calls through the CBaseClass
 * DB_ methods into the pool, and its static fields register the class and its command IDs before
 * first use. Record fields are read and written by FootingGirderGroupingInfo itself.
 */
using DBMS.AppDB.DataClass.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;
using System.IO;

#region Object & property definition

namespace DBMS.AppDB.DataClass.Model
{
    internal class DEF_FOOTINGGIRDERGROUPINGINFO
    {
        /// <summary>
        /// Capacity used both for the pool's key list and by GetDataPoolSize, which keeps the two
        /// in step.
        /// </summary>
        public const int D_HASH_SIZE_FOOTINGGIRDERGROUPINGINFO = 500;
        #region Constructor & destructor
        private DEF_FOOTINGGIRDERGROUPINGINFO()
        {				//  It not be able to create from outside.
        }
        #endregion   //Constructor & destructor
    };
}
#endregion

#region Data

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Wrapper the generic DB_CData layer passes around: a key and a reference to the record filed
    /// under it.
    /// </summary>
    internal class DataFootingGirderGroupingInfo : CBaseData
    {
        public int m_key;
        public FootingGirderGroupingInfo m_data;
        #region Basic constructor & destructor

        public DataFootingGirderGroupingInfo()
        {
        }

        public DataFootingGirderGroupingInfo(int Key)
        {
            m_key = Key;
        }

        public DataFootingGirderGroupingInfo(int Key, FootingGirderGroupingInfo rData)
        {
            m_key = Key;
            m_data = rData;
        }

        #endregion//   Basic constructor & destructor

        #region Basic virtual function

        /// <summary>
        /// Sets the key to 0 and, if a record is attached, resets that record object in place.
        /// </summary>
        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        /// <summary>
        /// Returns a new wrapper pointing at the same record object, not a copy of it.
        /// </summary>
        public override DB_CData Duplicate()
        {
            return (new DataFootingGirderGroupingInfo(this.m_key, this.m_data));
        }

        /// <summary>
        /// Takes both the key and the record reference from another wrapper of this type; any other
        /// DB_CData type fails the cast with InvalidCastException.
        /// </summary>
        public override void Copy(DB_CData pDBData)
        {
            DataFootingGirderGroupingInfo rvData = (DataFootingGirderGroupingInfo)pDBData;

            m_key = rvData.m_key;
            m_data = rvData.m_data;
        }

        #endregion//   Basic virtual function
    };
}
#endregion

#region DataPool

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// The map m_pcmPool and list m_pList are created together by Initialize, which Add runs on
    /// first use. Until then GetCount, GetStart, Get, Exist and Del behave as for an empty store.
    /// </summary>
    internal class DataPoolFootingGirderGroupingInfo : CBaseDataPool
    {
        /// <summary>
        /// Key list sized by D_HASH_SIZE_FOOTINGGIRDERGROUPINGINFO and read by GetAttrList.
        /// </summary>
        public DB_CDataList m_pList;
        /// <summary>
        /// Pending new value for a modification, set by MFD and used by the following MFS.
        /// </summary>
        protected DataFootingGirderGroupingInfo m_NewData;
        protected T_FootingGirderGroupingInfo_Map m_pcmPool;
        #region Basic constructor & destructor

        public DataPoolFootingGirderGroupingInfo()
        {
        }

        ~DataPoolFootingGirderGroupingInfo()
        {
        }

        #endregion//   Basic constructor & destructor

        #region Basic virtual function

        public virtual void Initialize()
        {
            m_pcmPool = new T_FootingGirderGroupingInfo_Map();
            m_pList = new DB_CDataList(DEF_FOOTINGGIRDERGROUPINGINFO.D_HASH_SIZE_FOOTINGGIRDERGROUPINGINFO);
        }

        public override int GetCount()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.Count;
            }

            return 0;
        }

        /// <summary>
        /// Modify is split over two commands. MFD only stores the new wrapper, and MFS applies
        /// Modify from pDBData, the old one, to that stored value; an MFS without a preceding MFD
        /// uses whatever was stored last. Every command, known or not, returns true.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_MFD)
            {
                m_NewData = (DataFootingGirderGroupingInfo)pDBData;
            }
            else if (nCmd == ClassFootingGirderGroupingInfo.UR_FOOTINGGIRDERGROUPINGINFO_MFS)
            {
                Modify(pDBData, m_NewData);
            }

            return true;
        }

        /// <summary>
        /// When the key is not yet in the map it is also appended to m_pList. A key seen before is
        /// not listed again, while the map Add is called either way.
        /// </summary>
        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                Initialize();
            }

            DataFootingGirderGroupingInfo rvData = (DataFootingGirderGroupingInfo)pDBData;
            bool bOverwrite = m_pcmPool.Contains(rvData.m_key);
            if (!bOverwrite)
            {
                m_pList.AddList(rvData.m_key);
            }

            m_pcmPool.Add(rvData.m_key, rvData.m_data);									 
        }

        /// <summary>
        /// Removes the key from map and list together, or does nothing if the store is
        /// uninitialized or lacks the key.
        /// </summary>
        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }

            DataFootingGirderGroupingInfo rvData = (DataFootingGirderGroupingInfo)pDBData;
            bool bExist = m_pcmPool.Contains(rvData.m_key);
            if (bExist)
            {
                m_pcmPool.Remove(rvData.m_key);

                m_pList.DelList(rvData.m_key);
            }
        }

        /// <summary>
        /// Delete then add: when old and new keys differ, the record ends up under the new key
        /// only.
        /// </summary>
        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            this.Del(pDBDataOld);
            this.Add(pDBDataNew);
        }

        /// <summary>
        /// On success copies the stored record reference into pDBData.m_data; on failure the
        /// wrapper is unchanged and false is returned.
        /// </summary>
        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            DataFootingGirderGroupingInfo rvData = (DataFootingGirderGroupingInfo)pDBData;
            bool bExist = m_pcmPool.Contains(rvData.m_key);
            if (bExist)
            {
                rvData.m_data = m_pcmPool[rvData.m_key];
            }
            return (bExist);
        }

        public override int GetStart()
        {
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }

            return 0;
        }

        /// <summary>
        /// Fetches the pair at rPos, moves rPos on and hands back a new wrapper. The loops over the
        /// store stop once the position is no longer positive.
        /// </summary>
        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            int nKey = 0;
            FootingGirderGroupingInfo data = null;
            m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref data);

            pDBData = new DataFootingGirderGroupingInfo(nKey, data);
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

        #endregion//   Basic virtual function
    };
}
#endregion

#region Class

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Factory used by the class registry: it builds the pool and the class instance and reports
    /// the pool size.
    /// </summary>
    internal class ClassFootingGirderGroupingInfoInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolFootingGirderGroupingInfo();
        }
        public override int GetDataPoolSize()
        {
            return DEF_FOOTINGGIRDERGROUPINGINFO.D_HASH_SIZE_FOOTINGGIRDERGROUPINGINFO;
        }
        public override CBaseClass CreateClassInst()
        {
            return new ClassFootingGirderGroupingInfo();
        }
    };
}


namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// Public interface for the records. Each operation goes through the DB_ methods of CBaseClass,
    /// and failed writes return what RollbackTransaction returns.
    /// </summary>
    internal class ClassFootingGirderGroupingInfo : CBaseClass
    {
        #region Basic constructor & destructor

        public ClassFootingGirderGroupingInfo()
        {
        }

        ~ClassFootingGirderGroupingInfo()
        {
        }

        #endregion//   Basic constructor & destructor

        #region Basic virtual function

        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_FOOTINGGIRDERGROUPINGINFO_CMD;
        }

        /// <summary>
        /// Section layout is the tag string, an Int32 count, then that many Int32 keys, each
        /// followed by a record read by FootingGirderGroupingInfo.Read. Another tag rewinds the
        /// stream to where it started and returns true, so the section is treated as absent and
        /// later readers still see those bytes.
        /// </summary>
        public override bool Read(BinaryReader myBinaryReader)
        {
            long nStartPos = myBinaryReader.BaseStream.Position;
            if (myBinaryReader.ReadString() != "FOOTINGGIRDERGROUPINGINFO")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;		//... Invalid data type
            }

            int nCount = myBinaryReader.ReadInt32();
            DataFootingGirderGroupingInfo pDBData = null;
            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    pDBData = new DataFootingGirderGroupingInfo();
                    // Each raw key is passed through Const.ConvertEntityKey before it is used to
                    // store the record.
                    pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());		 
                    pDBData.m_data = FootingGirderGroupingInfo.Read(myBinaryReader);

                    // An insert failure is raised as an exception, so it and any read error share
                    // one handler: a single message box, no more entries read, and false.
                    if (!PrivateAdd(pDBData))
                    {
                        throw (new ArgumentNullException(pDBData.ToString()));	 
                    }
                }
            }
            catch (Exception except)
            {
                if (except != null)
                {
                    MessageBox.Show(String.Format("Error occused while reading FootingGirderGroupingInfo!"),
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;	//... read error
            }

            return true;
        }

        /// <summary>
        /// Writes the tag and GetCount before walking the store. Read takes exactly that count of
        /// key-and-record pairs, so the entries written must match it. An empty store writes only
        /// the tag and 0.
        /// </summary>
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            int nCount = GetCount();

            myBinaryWriter.Write("FOOTINGGIRDERGROUPINGINFO");
            myBinaryWriter.Write(nCount);

            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataFootingGirderGroupingInfo dbData = (DataFootingGirderGroupingInfo)pDBData;
                    myBinaryWriter.Write(dbData.m_key);
                    dbData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

        #endregion//   Basic virtual function

        #region Interface function

        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }

        /// <summary>
        /// Replaces the record when the key exists, passing an old wrapper that holds only the key.
        /// Otherwise inserts it, and a key of 0 is replaced by an automatic number.
        /// </summary>
        public bool Add(int Key, FootingGirderGroupingInfo rData)
        {
            //..   Already exist
            DataFootingGirderGroupingInfo NewData = new DataFootingGirderGroupingInfo(Key, rData);
            if (PrivateExist(Key))
            {
                DataFootingGirderGroupingInfo OldData = new DataFootingGirderGroupingInfo(Key);
                if (!PrivateModify(OldData, NewData))
                {
                    return (RollbackTransaction());		//... Fail
                }
            }
            else
            {
                if (!PrivateAdd(NewData))
                {
                    return (RollbackTransaction());		//... Fail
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
        /// Returns false for a null or empty list. The same wrapper is reused for each key, and the
        /// first failing delete ends the loop with RollbackTransaction's result.
        /// </summary>
        public bool Del(T_Key_List raKey)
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

            DataFootingGirderGroupingInfo pDBData = new DataFootingGirderGroupingInfo();
            for (int i = 0; i < nCount; i++)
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

        public bool Get(int Key, ref FootingGirderGroupingInfo rData)
        {
            DataFootingGirderGroupingInfo DBData = new DataFootingGirderGroupingInfo(Key);
            if (!PrivateGet(DBData))
            {
                return false;
            }

            rData = DBData.m_data;
            return true;
        }

        /// <summary>
        /// Fills paData by key with the records found and skips the rest. The result is paData's
        /// full count, so one existing entry plus two newly found keys returns 3.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_FootingGirderGroupingInfo_List paData)
        {
            if ((paKey == null)
                || (paKey.Count == 0)
                || (paData == null))
            {
                return 0;
            }

            FootingGirderGroupingInfo data = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                bool bResult = Get(paKey[i], ref data);
                if (bResult)
                {
                    paData[paKey[i]] = data;
                }
            }

            return paData.Count;

        }
        /// <summary>
        /// Adds every stored key to raKey, sorts all of raKey and returns only the number added by
        /// this call, not raKey.Count.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }

            int nCount = 0;

            DB_CData pDBData = new DataFootingGirderGroupingInfo();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataFootingGirderGroupingInfo dbData = (DataFootingGirderGroupingInfo)pDBData;
                    raKey.Add(dbData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();

            return nCount;
        }

        /// <summary>
        /// Copies every key-and-record pair into mapData; the result also counts what mapData held
        /// before.
        /// </summary>
        public int GetAllDatas(ref T_FootingGirderGroupingInfo_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }
            DB_CData pDBData = new DataFootingGirderGroupingInfo();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);

                if (pDBData != null)
                {
                    DataFootingGirderGroupingInfo dbData = (DataFootingGirderGroupingInfo)pDBData;
                    mapData.Add(dbData.m_key, dbData.m_data);
                }
            }
            return mapData.Count;
        }

        /// <summary>
        /// Answers from the pool's key list and returns false while that list has not been created.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolFootingGirderGroupingInfo poolFootingGirderGroupingInfo
                = (DataPoolFootingGirderGroupingInfo)m_pDataPool;
            if (poolFootingGirderGroupingInfo.m_pList == null)
                return false;
            return poolFootingGirderGroupingInfo.m_pList.GetList(Key, ref rpList);
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        #endregion//   Interface function

        #region Private & QDB function

        /// <summary>
        /// Key 0 is never stored as given: it is replaced by the pool's GetStartNum value and
        /// written back into the wrapper before the insert.
        /// </summary>
        internal bool PrivateAdd(DataFootingGirderGroupingInfo pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }

            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolFootingGirderGroupingInfo)m_pDataPool).GetStartNum();
            }							
            if (DB_Insert(pDBData))
            {
                return true;
            }
            return (RollbackTransaction());				//.. QDB Error
        }

        internal bool PrivateDel(DataFootingGirderGroupingInfo pDBData)
        {
            return DB_Delete(pDBData);
        }

        internal bool PrivateModify(DataFootingGirderGroupingInfo pDBDataOld,
            DataFootingGirderGroupingInfo pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }

        internal bool PrivateGet(DataFootingGirderGroupingInfo pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tests existence with DB_Get on a temporary wrapper and ignores the record it fetches.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataFootingGirderGroupingInfo pDBData = new DataFootingGirderGroupingInfo(Key);
            return (DB_Get(pDBData));
        }

        internal bool OnPrivateDel(DataFootingGirderGroupingInfo pDBData)
        {
            return true;
        }

        #endregion//   Private & QDB function

        #region Unit regist cmd

        /// <summary>
        /// Static fields initialize in textual order. The info object exists before
        /// RegisterDataClassInfo receives it, and m_nClassID is assigned before any
        /// RegisterClassCmd call; placing m_nClassID after them would hand those calls 0.
        /// </summary>
        public static ClassFootingGirderGroupingInfoInfo m_ClassInfo
            = new ClassFootingGirderGroupingInfoInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_FOOTINGGIRDERGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// GetCmdID returns this value; ADD, DEL, MFS and MFD below are the IDs compared in the
        /// pool's DoCmd.
        /// </summary>
        public static int UR_FOOTINGGIRDERGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGGIRDERGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGGIRDERGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGGIRDERGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGGIRDERGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        #endregion//   Unit regist cmd
    };
}

#endregion
