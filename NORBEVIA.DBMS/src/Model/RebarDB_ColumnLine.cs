/*
 * Keeps ColumnLine records under integer keys and moves them to and from a binary stream.
 * DataColumnLine pairs a key with a ColumnLine. DataPoolColumnLine stores those pairs in a
 * T_ColumnLine_Map, mirrors the keys in a DB_CDataList, and creates both on the first Add.
 * ClassColumnLineInfo builds that pool and ClassColumnLine instances. ClassColumnLine is the
 * public face whose Add, Del, Get and serialization calls go through the base class's DB_
 * operations, while the pool receives changes in DoCmd as the command IDs ClassColumnLine
 * registers statically. The stream section is the tag "COLUMNLINE", an Int32 count, then an Int32
 * key and ColumnLine data for each record.
 */
#region Class Usage

using System;

using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;
using System.IO;

#endregion

namespace DBMS.AppDB.DataClass.Model
{
    internal class DEF_COLUMNLINE
    {
        /// <summary>
        /// Serves both as the DB_CDataList capacity in DataPoolColumnLine.Initialize and as the
        /// size ClassColumnLineInfo reports. The private constructor keeps the holder itself from
        /// being instantiated outside the class.
        /// </summary>
        public const int D_HASH_SIZE_COLUMNLINE = 10000;
        private DEF_COLUMNLINE() { }
    }

    internal class DataColumnLine : CBaseData
    {

        public Int32 m_key;
        public ColumnLine m_data;

        public DataColumnLine()
        {
        }
        public DataColumnLine(int Key)
        {
            m_key = Key;
        }
        public DataColumnLine(int Key, ColumnLine rData)
        {
            m_key = Key;
            m_data = rData;
        }

        public override void Initialize()
        {
            m_key = 0;
            if (m_data != null)
                m_data.Initialize();
        }

        public override DB_CData Duplicate()
        {
            return new DataColumnLine(m_key, m_data);
        }

        public override void Copy(DB_CData pDBData)
        {
            DataColumnLine pDBColumnLine = (DataColumnLine)pDBData;
            m_key = pDBColumnLine.m_key;
            m_data = pDBColumnLine.m_data;
        }
    }

    internal class DataPoolColumnLine : CBaseDataPool
    {
        /// <summary>
        /// Key list kept in step with m_pcmPool's keys by Add and Del, and read by
        /// ClassColumnLine.GetAttrList.
        /// </summary>
        public DB_CDataList m_pList;
        /// <summary>
        /// Holds the new record between a UR_COLUMNLINE_MFD command and the UR_COLUMNLINE_MFS
        /// command that applies it.
        /// </summary>
        protected DataColumnLine m_NewData;
        /// <summary>
        /// Stays null until the first Add or Initialize call, and the null checks below treat that
        /// state as an empty pool.
        /// </summary>
        protected T_ColumnLine_Map m_pcmPool = null;

        public DataPoolColumnLine()
        {
        }

        ~DataPoolColumnLine()
        {
        }

        /// <summary>
        /// Assigns fresh empty containers, so calling this on a filled pool discards its contents.
        /// </summary>
        public virtual void Initialize()
        {
            m_pcmPool = new T_ColumnLine_Map();
            m_pList = new DB_CDataList(DEF_COLUMNLINE.D_HASH_SIZE_COLUMNLINE);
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
        /// Modification is a two-step protocol. MFD must come first to stash the new record, and
        /// then MFS passes the old record and that stash to Modify; an MFS without a preceding MFD
        /// would use whatever m_NewData already holds. Unrecognized commands return true just as
        /// recognized ones do.
        /// </summary>
        public override bool DoCmd(int nCmd, DB_CData pDBData)
        {
            if (nCmd == ClassColumnLine.UR_COLUMNLINE_ADD)
            {
                Add(pDBData);
            }
            else if (nCmd == ClassColumnLine.UR_COLUMNLINE_DEL)
            {
                Del(pDBData);
            }
            else if (nCmd == ClassColumnLine.UR_COLUMNLINE_MFD)
            {
                m_NewData = (DataColumnLine)pDBData;
            }
            else if (nCmd == ClassColumnLine.UR_COLUMNLINE_MFS)
            {
                Modify(pDBData, m_NewData);
            }
            else
            {
                return true;
            }
            return true;
        }

        public override void Add(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                Initialize();
            }

            DataColumnLine pDBColumnLine = (DataColumnLine)pDBData;
            // The key list gets a key only when the map lacks it, so adding the same key twice
            // does not list it twice, while m_pcmPool.Add is called in both cases.
            bool bFound = m_pcmPool.Contains(pDBColumnLine.m_key);
            if (!bFound)
            {
                m_pList.AddList(pDBColumnLine.m_key);
            }

            m_pcmPool.Add(pDBColumnLine.m_key, pDBColumnLine.m_data);
        }

        public override void Del(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return;
            }

            DataColumnLine pDBColumnLine = (DataColumnLine)pDBData;
            // Missing keys are ignored, and a found key is removed from the map and the key list
            // together so the two stay matched.
            bool bFound = m_pcmPool.Contains(pDBColumnLine.m_key);
            if (bFound)
            {
                m_pcmPool.Remove(pDBColumnLine.m_key);
                m_pList.DelList(pDBColumnLine.m_key);
            }
        }

        public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
        {
            // A modify is a delete of the old key followed by an add of the new record, so the new
            // record may carry a different key than the old one.
            Del(pDBDataOld);
            Add(pDBDataNew);
        }

        public override bool Get(DB_CData pDBData)
        {
            if (m_pcmPool == null)
            {
                return false;
            }

            DataColumnLine pDBColumnLine = (DataColumnLine)pDBData;
            // The caller's record gets m_data only when the key is found; on a miss it is left
            // untouched and false is returned.
            bool bFound = m_pcmPool.Contains(pDBColumnLine.m_key);
            if(bFound)
            {
                pDBColumnLine.m_data = m_pcmPool[pDBColumnLine.m_key];
            }
            return bFound;
        }

        public override int GetStart()
        {
            // A return of 0 signals an empty or uncreated pool, and the iteration loops in
            // ClassColumnLine run only while the position is above 0.
            if (m_pcmPool != null)
            {
                return m_pcmPool.GetStartPosition();
            }
            return 0;
        }

        public override void GetNext(ref int rPos, ref DB_CData pDBData)
        {
            Int32 Key = 0;
            ColumnLine rData = null;

            // Relies on m_pcmPool existing. The shown loops call this only after GetStart returned
            // a positive position, which requires the map. Each call returns a fresh
            // DataColumnLine wrapping the map's key and data.
            m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref rData);
            pDBData = new DataColumnLine(Key, rData);
        }

        public override bool Exist(int Key)
        {
            if (m_pcmPool == null)
            {
                return false;
            }
            return (m_pcmPool.Contains(Key));
        }

        public override void GetNextKey(ref int rPos, ref Int32 Key)
        {
            // Like GetNext, this assumes the map has already been created.
            m_pcmPool.GetNextKey(ref rPos, ref Key);
        }
    }



    /// <summary>
    /// Factory that ClassColumnLine's static registration hands to DB_CClassInfo; it supplies the
    /// pool type, the pool size and new ClassColumnLine instances.
    /// </summary>
    internal class ClassColumnLineInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolColumnLine();
        }

        public override int GetDataPoolSize()
        {
            return DEF_COLUMNLINE.D_HASH_SIZE_COLUMNLINE;
        }

        public override CBaseClass CreateClassInst()
        {
            return new ClassColumnLine();
        }
    }

    internal class ClassColumnLine : CBaseClass
    {
        #region Construction, Destruction

        public ClassColumnLine()
        {
        }

        ~ClassColumnLine()
        {
        }

        #endregion

        #region static member definition

        /// <summary>
        /// Static initializers run in textual order, so the info object exists before registration
        /// and m_nClassID is set before the command IDs below are requested from it.
        /// </summary>
        public static ClassColumnLineInfo m_ClassInfo = new ClassColumnLineInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        public static int UR_COLUMNLINE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNLINE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNLINE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNLINE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNLINE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNLINE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        #endregion

        #region Public Interface

        public override int GetClassID() { return m_nClassID; }
        public override int GetCmdID() { return UR_COLUMNLINE_CMD; }

        public override bool Read(BinaryReader myBinaryReader)
        {
            long nStartPos = myBinaryReader.BaseStream.Position;
            string sClassName = myBinaryReader.ReadString();
            if (sClassName != "COLUMNLINE")
            {
                // A different section tag returns success, with the stream back at the tag.
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }

            // Date의 수
            int nDataCount = myBinaryReader.ReadInt32();

            DataColumnLine pColumnLine = null;
            try
            {
                for (int k = 0; k < nDataCount; k++)
                {
                    pColumnLine = new DataColumnLine();
                    // The key is stored exactly as read. ColumnLine.Read is called on the type,
                    // and the object it returns becomes m_data, so the reader must end just past
                    // that record's data.
                    pColumnLine.m_key = myBinaryReader.ReadInt32();
                    pColumnLine.m_data = ColumnLine.Read(myBinaryReader);
                    // A failed add becomes an exception, so the catch shows a single error box and
                    // Read returns false.
                    if (!this.PrivateAdd(pColumnLine))
                    {
                        throw new ArgumentNullException(pColumnLine.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    MessageBox.Show(string.Format(@"Error occused while reading ColumnLine!"),
                        @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        public override bool Write(BinaryWriter myBinaryWriter)
        {
            // The count goes out before the records so Read knows how many key and data pairs
            // follow the tag.
            int nCount = GetCount();
            myBinaryWriter.Write("COLUMNLINE");
            myBinaryWriter.Write(nCount);


            DB_CData pDBData = null;
            int pos = GetStartData();
            // Positions above 0 mean entries remain; each GetNextData call advances pos and yields
            // one record.
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumnLine pColumnLine = (DataColumnLine)pDBData;
                    myBinaryWriter.Write(pColumnLine.m_key);
                    pColumnLine.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }

        /// <summary>
        /// An existing key is replaced through PrivateModify, with a key-only record standing for
        /// the old one, and a new key is inserted. Either failure returns RollbackTransaction's
        /// result.
        /// </summary>
        public bool Add(int Key, ColumnLine rData)
        {
            DataColumnLine pDBData = new DataColumnLine(Key, rData);
            if (PrivateExist(Key))
            {
                DataColumnLine pDBDataOld = new DataColumnLine(Key);
                if (!PrivateModify(pDBDataOld, pDBData))
                {
                    return this.RollbackTransaction();
                }
            }
            else if (!PrivateAdd(pDBData))
            {
                return this.RollbackTransaction();
            }
            return true;
        }

        public bool Del(int Key)
        {
            // A single key becomes a one-element list, so for example Del(12) runs as Del([12]).
            T_Key_List aKey = new T_Key_List();
            aKey.Add(Key);
            return Del(aKey);
        }

        public bool Del(T_Key_List raKey)
        {
            // Returns false for a null or empty list; otherwise keys are deleted in list order and
            // the loop stops at the first failure.
            if (raKey == null)
            {
                return false;
            }
            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }

            // One DataColumnLine is reused, and only its key is changed on each pass.
            DataColumnLine pDBData = new DataColumnLine();
            for (int k = 0; k < nCount; k++)
            {
                pDBData.m_key = raKey[k];
                if (!PrivateDel(pDBData))
                {
                    return this.RollbackTransaction();
                }
            }
            return true;
        }

        public int GetCount()
        {
            return DB_GetCount();
        }

        public bool Get(int Key, ref ColumnLine rData)
        {
            DataColumnLine pDBData = new DataColumnLine(Key);
            if (!PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }

        /// <summary>
        /// Keys that are not found are skipped. paData is indexed by key, and the returned count is
        /// paData's total, including entries it held before the call.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_ColumnLine_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null)
            {
                return 0;
            }
            ColumnLine rData = null;
            for (int k = 0; k < paKey.Count; k++)
            {
                bool bDone = Get(paKey[k], ref rData);
                if (bDone)
                {
                    paData[paKey[k]] = rData;
                }
            }
            return paData.Count;
        }

        /// <summary>
        /// For example, raKey holding [4] with stored keys 8 and 1 ends as [1, 4, 8], and the
        /// method returns 2, the number of keys added.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }

            int nCount = 0;
            DB_CData pDBData = new DataColumnLine();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumnLine pColumnLine = (DataColumnLine)pDBData;
                    raKey.Add(pColumnLine.m_key);
                    nCount++;
                }
            }

            raKey.Sort();

            // Number of keys appended; the sorted keys are in raKey.
            return nCount;
        }

        /// <summary>
        /// Adds every stored key and data pair to mapData and returns mapData's full count,
        /// including entries it held before.
        /// </summary>
        public int GetAllDatas(ref T_ColumnLine_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }


            DB_CData pDBData = new DataColumnLine();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumnLine pColumnLine = (DataColumnLine)pDBData;
                    mapData.Add(pColumnLine.m_key, pColumnLine.m_data);
                }
            }

            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // m_pList is the key list DataPoolColumnLine maintains in Add and Del; a null list
            // gives false, and otherwise its GetList for Key decides the result.
            DataPoolColumnLine pPool = (DataPoolColumnLine)m_pDataPool;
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
        #endregion
        #region Interface for Command

        internal bool PrivateAdd(DataColumnLine pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }

            // A key of 0 is treated as unassigned; for example, a record with key 0 receives the
            // pool's GetStartNum value, while a record with key 12 is inserted unchanged.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolColumnLine)m_pDataPool).GetStartNum();
            }

            bool bDone = DB_Insert(pDBData);
            if (!bDone)
            {
                return this.RollbackTransaction();
            }
            return true;
        }

        internal bool PrivateDel(DataColumnLine pDBData)
        {
            return (DB_Delete(pDBData));
        }

        internal bool PrivateModify(DataColumnLine pDBDataOld, DataColumnLine pDBDataNew)
        {
            return (DB_Update(pDBDataOld, pDBDataNew));
        }

        internal bool PrivateGet(DataColumnLine pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }

        internal bool PrivateExist(int Key)
        {
            // Existence is tested with DB_Get on a key-only record, the same lookup PrivateGet
            // performs.
            DataColumnLine pDBData = new DataColumnLine(Key);
            return DB_Get(pDBData);
        }

        internal bool OnPrivateDel(DataColumnLine pDBData)
        {
            // Always reports success and does nothing else.
            return true;
        }

        #endregion
    }
}
