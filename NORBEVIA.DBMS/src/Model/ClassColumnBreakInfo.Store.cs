/*
 * Keeps column break records keyed by integer in the base class storage and saves them as one
 * tagged section of a binary file. Public calls wrap each key in a DataColumnBreakInfo record and
 * pass it to the Private methods, which call the base DB_ methods. Every walk over the records
 * uses the same cursor: GetStartData gives a position, GetNextData fills a record and advances the
 * position, and a position of 0 or less ends the walk. Add, Del and PrivateAdd return the result
 * of RollbackTransaction when a storage step fails.
 */
namespace DBMS.AppDB.DataClass.Model
{
    using DBMS.AppDB.DataClass.Types;
    using System;
    using System.IO;
    using System.Windows.Forms;

    internal class ClassColumnBreakInfo : CBaseClass
    {
        /// <summary>
        /// Static initializers run in textual order, so the info object exists before it is
        /// registered, and m_nClassID is set before the six command IDs are registered under it.
        /// </summary>
        public static ClassColumnBreakInfoInfo m_ClassInfo = new ClassColumnBreakInfoInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(ClassColumnBreakInfo.m_ClassInfo);
        public static int UR_COLUMNBREAKINFO_LMT = DB_CClassInfo.RegisterClassCmd(ClassColumnBreakInfo.m_nClassID);
        public static int UR_COLUMNBREAKINFO_CMD = DB_CClassInfo.RegisterClassCmd(ClassColumnBreakInfo.m_nClassID);
        public static int UR_COLUMNBREAKINFO_ADD = DB_CClassInfo.RegisterClassCmd(ClassColumnBreakInfo.m_nClassID);
        public static int UR_COLUMNBREAKINFO_DEL = DB_CClassInfo.RegisterClassCmd(ClassColumnBreakInfo.m_nClassID);
        public static int UR_COLUMNBREAKINFO_MFS = DB_CClassInfo.RegisterClassCmd(ClassColumnBreakInfo.m_nClassID);
        public static int UR_COLUMNBREAKINFO_MFD = DB_CClassInfo.RegisterClassCmd(ClassColumnBreakInfo.m_nClassID);

        public ClassColumnBreakInfo()
        {
        }

        ~ClassColumnBreakInfo()
        {
        }

        /// <summary>
        /// Works as an upsert. An existing key is replaced through PrivateModify, using an old
        /// record that carries only the key, and a new key is inserted through PrivateAdd. If
        /// either step fails, the method returns what RollbackTransaction returns instead of false.
        /// </summary>
        public bool Add(int Key, ColumnBreakInfo rData)
        {
            DataColumnBreakInfo pDBData = new DataColumnBreakInfo(Key, rData);
            if (this.PrivateExist(Key))
            {
                if (!this.PrivateModify(new DataColumnBreakInfo(Key), pDBData))
                {
                    return this.RollbackTransaction();
                }
            }
            else if (!this.PrivateAdd(pDBData))
            {
                return this.RollbackTransaction();
            }
            return true;
        }

        /// <summary>
        /// Wraps the key in a one-item list, so both overloads share one delete path and the same
        /// failure rules.
        /// </summary>
        public bool Del(int Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);
            return this.Del(raKey);
        }

        public bool Del(T_Key_List raKey)
        {
            // A null or empty list deletes nothing and returns false without calling
            // RollbackTransaction.
            if (raKey == null)
            {
                return false;
            }
            int count = raKey.Count;
            if (count <= 0)
            {
                return false;
            }
            // One record object is reused for every key, and only m_key changes between calls.
            DataColumnBreakInfo pDBData = new DataColumnBreakInfo();
            for (int i = 0; i < count; i++)
            {
                pDBData.m_key = raKey[i];
                // The loop stops at the first key that fails, and any keys before it have already
                // been passed to PrivateDel.
                if (!this.PrivateDel(pDBData))
                {
                    return this.RollbackTransaction();
                }
            }
            return true;
        }

        public bool Exist(int Key)
        {
            return this.PrivateExist(Key);
        }

        /// <summary>
        /// rData is replaced only on success. For a missing key it keeps whatever the caller passed
        /// in, so check the return value.
        /// </summary>
        public bool Get(int Key, ref ColumnBreakInfo rData)
        {
            DataColumnBreakInfo pDBData = new DataColumnBreakInfo(Key);
            if (!this.PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }

        /// <summary>
        /// Adds each stored record to mapData under its key. The return value is mapData.Count, so
        /// entries that were in the map before the call are counted too. For example, a map holding
        /// 2 entries plus 3 stored records with distinct keys returns 5.
        /// </summary>
        public int GetAllDatas(ref T_ColumnBreakInfo_Map mapData)
        {
            int nextPos;
            if (mapData == null)
            {
                return 0;
            }
            DB_CData pDBData = new DataColumnBreakInfo();
            for (int pos = this.GetStartData(); pos > 0; pos = nextPos)
            {
                this.GetNextData(ref pos, ref pDBData);
                // GetNextData takes the record by ref and can leave it null, in which case that
                // step adds nothing.
                if (pDBData != null)
                {
                    DataColumnBreakInfo info = (DataColumnBreakInfo) pDBData;
                    mapData.Add(info.m_key, info.m_data);
                }
                // GetNextData moves pos forward, and copying it to nextPos carries it into the
                // next pos > 0 test.
                nextPos = pos;
            }
            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // The cast requires m_pDataPool to be a DataPoolColumnBreakInfo. When the pool has no
            // m_pList, the method returns false and leaves rpList unchanged.
            DataPoolColumnBreakInfo dataPool = (DataPoolColumnBreakInfo) this.m_pDataPool;
            if (dataPool.m_pList == null)
                return false;
            return dataPool.m_pList.GetList(Key, ref rpList);
        }

        public int GetCount()
        {
            return this.DB_GetCount();
        }

        /// <summary>
        /// Fills raKey with every stored key in ascending order and returns the number of keys
        /// added.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            int nCount = 0;
            int nextPos = 0;
            DB_CData pDBData = new DataColumnBreakInfo();
            for (int pos = this.GetStartData(); pos > 0; pos = nextPos)
            {
                this.GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumnBreakInfo info = (DataColumnBreakInfo) pDBData;
                    // Keys are appended after any keys already in raKey, and nCount counts only
                    // the new ones.
                    raKey.Add(info.m_key);
                    nCount++;
                }
                nextPos = pos;
            }
            // Sort orders the whole list, including keys the caller put in before the call.
            raKey.Sort();
            return nCount;
        }

        /// <summary>
        /// Keys with no stored record are skipped. Each record found is written to paData at index
        /// paKey[i]. The return value is paData.Count, which includes anything paData held before
        /// the call.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_ColumnBreakInfo_List paData)
        {
            if ((paKey == null) || (paData == null))
            {
                return 0;
            }
            ColumnBreakInfo info = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                if (this.Get(paKey[i], ref info))
                {
                    paData[paKey[i]] = info;
                }
            }
            return paData.Count;
        }

        public int GetStartData()
        {
            return this.DB_GetStart();
        }

        public override int GetClassID()
        {
            return m_nClassID;
        }

        public override int GetCmdID()
        {
            return UR_COLUMNBREAKINFO_CMD;
        }

        internal bool OnPrivateDel(DataColumnBreakInfo pDBData)
        {
            return true;
        }

        /// <summary>
        /// A null record fails with false. A key of 0 is replaced by the data pool's GetStartNum
        /// and written into the record itself, so after the call the caller's record holds the new
        /// key.
        /// </summary>
        internal bool PrivateAdd(DataColumnBreakInfo pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolColumnBreakInfo) this.m_pDataPool).GetStartNum();
            }
            // If DB_Insert fails, the method returns whatever RollbackTransaction returns.
            return (this.DB_Insert(pDBData) || this.RollbackTransaction());
        }

        internal bool PrivateDel(DataColumnBreakInfo pDBData)
        {
            return this.DB_Delete(pDBData);
        }

        /// <summary>
        /// Tests for existence with a DB_Get on a record that carries only the key, and discards
        /// the data it fetches.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataColumnBreakInfo pDBData = new DataColumnBreakInfo(Key);
            return this.DB_Get(pDBData);
        }

        internal bool PrivateGet(DataColumnBreakInfo pDBData)
        {
            return this.DB_Get(pDBData);
        }

        internal bool PrivateModify(DataColumnBreakInfo pDBDataOld, DataColumnBreakInfo pDBDataNew)
        {
            return this.DB_Update(pDBDataOld, pDBDataNew);
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            this.DB_GetNext(ref rPos, ref pDBData);
        }

        /// <summary>
        /// A file section that does not start with this tag is taken as empty and still counts as
        /// success. The stream is moved back to the tag for the next section.
        /// </summary>
        public override bool Read(BinaryReader myBinaryReader)
        {
            long nStartPos = myBinaryReader.BaseStream.Position;
            if (myBinaryReader.ReadString() != "COLUMNEBREAKINFO")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // count is the entry count that Write puts after the tag. Each entry is an Int32 key
            // followed by a ColumnBreakInfo.
            int count = myBinaryReader.ReadInt32();
            DataColumnBreakInfo pDBData = null;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    pDBData = new DataColumnBreakInfo();
                    pDBData.m_key = myBinaryReader.ReadInt32();
                    pDBData.m_data = ColumnBreakInfo.Read(myBinaryReader);
                    // Each entry goes through PrivateAdd, so a key of 0 read from the file
                    // receives a fresh number from the data pool.
                    if (!this.PrivateAdd(pDBData))
                    {
                        // A failed add is raised as an exception so that it reaches the same catch
                        // as stream errors, such as a stream that ends early. There it shows a
                        // message box and the method returns false.
                        throw new ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (Exception exception)
            {
                if (exception != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading ColumnBreakInfo!", new object[0]), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the tag, then the record count from GetCount, then each record's key and data,
        /// which is the layout Read expects. The method returns true in every case.
        /// </summary>
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            int nextPos;
            DB_CData pDBData = null;
            int count = this.GetCount();
            myBinaryWriter.Write("COLUMNEBREAKINFO");
            myBinaryWriter.Write(count);
            for (int pos = this.GetStartData(); pos > 0; pos = nextPos)
            {
                this.GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataColumnBreakInfo info = (DataColumnBreakInfo) pDBData;
                    myBinaryWriter.Write(info.m_key);
                    info.m_data.Write(myBinaryWriter);
                }
                nextPos = pos;
            }
            return true;
        }
    }
}
