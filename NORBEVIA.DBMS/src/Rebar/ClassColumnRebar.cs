/*
 * Keeps the column rebar records in a collection keyed by integer, built on the CBaseClass
 * data-pool methods. Static initializers register the class info first and then its command IDs,
 * so the class ID exists before commands are tied to it. Public methods add, replace, delete and
 * look up records through the Private helpers, which call the base DB operations; a failed step
 * returns the result of RollbackTransaction. Read and Write move the whole collection as one
 * tagged block: the tag, a count, then each key with its ColumnRebar.
 */
using System;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    #region Class ClassColumnRebar
    internal class ClassColumnRebar : CBaseClass
    {
        //
        // Define
        //
        public static ClassColumnRebarInfo m_ClassInfo = new ClassColumnRebarInfo();
        /// <summary>
        /// Registration runs once per type during static initialization, and m_ClassInfo is
        /// declared first so that it is already set when this line runs.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_COLUMNREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_COLUMNREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassColumnRebar()
        {
        }

        ~ClassColumnRebar()
        {
        }

        //
        // Virtual Override
        //
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_COLUMNREBAR_CMD;
        }
        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // A block that does not begin with this tag is skipped as a success and leaves the
            // collection unchanged, although the tag string has already been consumed from the
            // stream.
            string strInput = myBinaryReader.ReadString();
            if (strInput != "COLUMNREBAR")
                return true;

            int i;
            int nCount = myBinaryReader.ReadInt32();

            DataColumnRebar pData = null;
            try
            {
                for (i = 0; i < nCount; i++)
                {
                    pData = new DataColumnRebar();

                    // Keys read from the stream go through Const.ConvertEntityKey, while Write
                    // puts keys back as they are held in memory.
                    pData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pData.m_data = ColumnRebar.Read(myBinaryReader);

                    // A failed add is turned into an exception, so the catch below reports it and
                    // the read returns false. Records added before the failure stay in the
                    // collection.
                    if (!PrivateAdd(pData))
                        throw (new ArgumentNullException(pData.ToString()));
                }
            }
            catch (Exception e)
            {
                if (e != null)
                    MessageBox.Show(string.Format("Error occused while reading DataColumnRebar!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;
            int nCount = GetCount();

            // The count is written first, then the pool is walked from GetStartData; a position of
            // zero or less ends the walk.
            myBinaryWriter.Write("COLUMNREBAR");
            myBinaryWriter.Write(nCount);

            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);
                if (pData != null)
                {
                    DataColumnRebar Data = (DataColumnRebar)pData;

                    myBinaryWriter.Write(Data.m_key);
                    Data.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        //
        // External Interface Method
        //
        public bool Exist(int Key)
        {
            return (PrivateExist(Key));
        }

        /// <summary>
        /// Works as insert-or-replace: an existing key is updated through PrivateModify with a
        /// key-only old record, and any other key is inserted.
        /// </summary>
        public bool Add(int Key, ColumnRebar rData)
        {
            DataColumnRebar Data = new DataColumnRebar(Key, rData);
            if (PrivateExist(Key))
            {
                DataColumnRebar data_before = new DataColumnRebar(Key);
                if (!PrivateModify(data_before, Data))
                    return (RollbackTransaction());
            }
            else
            {
                if (!PrivateAdd(Data))
                    return (RollbackTransaction());
            }
            return true;
        }

        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);
            return (Del(raKey));
        }

        /// <summary>
        /// A null or empty list returns false. One holder object is reused for each key in turn,
        /// and the first failed delete rolls back and stops the loop.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null) return false;

            int i;
            int nCount;

            nCount = raKey.Count;
            if (nCount <= 0) return false;

            DataColumnRebar Data = new DataColumnRebar();
            for (i = 0; i < nCount; i++)
            {
                Data.m_key = raKey[i];
                if (!PrivateDel(Data))
                    return (RollbackTransaction());
            }
            return true;
        }

        public int GetCount()
        {
            return DB_GetCount();
        }

        /// <summary>
        /// When the key is absent, rData is left unchanged and the result is false.
        /// </summary>
        public bool Get(int Key, ref ColumnRebar rData)
        {
            DataColumnRebar Data = new DataColumnRebar(Key);
            if (!PrivateGet(Data)) return false;
            rData = Data.m_data;
            return true;
        }

        /// <summary>
        /// Found records are written into paData by key, so an entry already there under that key
        /// is overwritten, and missing keys are skipped. The return counts all of paData's entries,
        /// including earlier ones.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_ColumnRebar_List paData)
        {
            if ((paKey == null) || (paKey.Count == 0) || (paData == null))
                return 0;

            ColumnRebar Data = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                if (Get(paKey[i], ref Data))
                    paData[paKey[i]] = Data;
            }
            return paData.Count;
        }

        /// <summary>
        /// Appends keys to raKey and sorts it. The return value is the number of keys added.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
                return 0;

            int num = 0;
            DB_CData pData = new DataColumnRebar();

            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);
                if (pData != null)
                {
                    DataColumnRebar Data = (DataColumnRebar)pData;
                    raKey.Add(Data.m_key);
                    num++;
                }
            }
            raKey.Sort();
            return num;
        }

        /// <summary>
        /// Fills mapData with every key and record; the return is mapData's total count, including
        /// entries it held before.
        /// </summary>
        public int GetAllDatas(ref T_ColumnRebar_Map mapData)
        {
            if (mapData == null)
                return 0;

            DB_CData pData = new DataColumnRebar();

            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);
                if (pData != null)
                {
                    DataColumnRebar Data = (DataColumnRebar)pData;
                    mapData.Add(Data.m_key, Data.m_data);
                }
            }
            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // The cast requires this class's pool to be a DataPoolColumnRebar, and the method
            // returns false while that pool's key list is null.
            DataPoolColumnRebar pPool = (DataPoolColumnRebar)m_pDataPool;
            if (pPool.m_pList == null)
                return false;
            return (pPool.m_pList.GetList(Key, ref rpList));
        }

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        //
        // Internal Method
        //
        internal bool PrivateAdd(DataColumnRebar pDBData)
        {
            if (pDBData == null) return false;
            // A key of zero means no key was chosen, so the pool's GetStartNum supplies one before
            // the insert.
            if (pDBData.m_key == 0)
                pDBData.m_key = ((DataPoolColumnRebar)m_pDataPool).GetStartNum();
            if (DB_Insert(pDBData))
                return true;
            return (RollbackTransaction());
        }
        internal bool PrivateDel(DataColumnRebar pDBData)
        {
            return (DB_Delete(pDBData));
        }
        internal bool PrivateModify(DataColumnRebar pDBDataOld, DataColumnRebar pDBDataNew)
        {
            return (DB_Update(pDBDataOld, pDBDataNew));
        }
        internal bool PrivateGet(DataColumnRebar pDBData)
        {
            if (!DB_Get(pDBData))
                return false;
            return true;
        }
        /// <summary>
        /// Uses a throwaway key-only record, so this lookup never fills a caller's data.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataColumnRebar Data = new DataColumnRebar(Key);
            return (DB_Get(Data));
        }
        internal bool OnPrivateDel(DataColumnRebar pDBData)
        {
            return true;
        }
    }
    #endregion Class ClassColumnRebar
}
