/*
 * Keeps footing beam grouping records as a keyed table on top of the CBaseClass storage. Typed
 * calls become DB_Insert, DB_Update, DB_Delete and DB_Get calls on DataFootingBeamGroupingInfo
 * wrappers. Public methods check their input and hand off to the internal Private methods, and a
 * failed add, modify or delete ends in RollbackTransaction. Traversal uses an integer position
 * from GetStartData that GetNextData advances. Read and Write share one tagged layout: the tag
 * string, an Int32 count, then each key followed by its record.
 */
namespace DBMS.AppDB.DataClass.Model
{
    using System;
    using System.Windows.Forms;

    internal class ClassFootingBeamGroupingInfo : CBaseClass
    {
        // Static Fields
        public static ClassFootingBeamGroupingInfoInfo m_ClassInfo = new ClassFootingBeamGroupingInfoInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_FOOTINGBEAMGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGBEAMGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGBEAMGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGBEAMGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGBEAMGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_FOOTINGBEAMGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        // Methods
        public ClassFootingBeamGroupingInfo()
        {
        }
        ~ClassFootingBeamGroupingInfo()
        {
        }
        /// <summary>
        /// Acts as an upsert. An existing key is updated in place, using an old-value wrapper that
        /// carries only the key, and a key not yet stored is inserted. A key of 0 that is not
        /// stored gets the pool's next number inside PrivateAdd.
        /// </summary>
        public bool Add(int Key, FootingBeamGroupingInfo rData)
        {
            DataFootingBeamGroupingInfo pDBData = new DataFootingBeamGroupingInfo(Key, rData);
            if (this.PrivateExist(Key))
            {
                DataFootingBeamGroupingInfo pDBDataOld = new DataFootingBeamGroupingInfo(Key);
                if (this.PrivateModify(pDBDataOld, pDBData))
                {
                    return true;
                }
                // On failure the method returns the result of RollbackTransaction rather than a
                // plain false.
                return this.RollbackTransaction();
            }
            if (this.PrivateAdd(pDBData))
            {
                return true;
            }
            return this.RollbackTransaction();
        }
        public bool Del(int Key)
        {
            DBMS.AppDB.DataClass.Types.T_Key_List raKey = new DBMS.AppDB.DataClass.Types.T_Key_List();
            raKey.Add(Key);
            return this.Del(raKey);
        }
        /// <summary>
        /// A null or empty list returns false without touching storage.
        /// </summary>
        public bool Del(DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            if (raKey == null)
            {
                return false;
            }
            int keyCount = raKey.Count;
            if (keyCount <= 0)
            {
                return false;
            }
            // One wrapper is reused, with only its key changed on each pass. Deletion stops at the
            // first key that fails, and earlier keys have already gone through PrivateDel before
            // the rollback call.
            DataFootingBeamGroupingInfo pDBData = new DataFootingBeamGroupingInfo();
            for (int i = 0; i < keyCount; i++)
            {
                pDBData.m_key = raKey[i];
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
        /// rData is assigned only on success, so a failed lookup leaves the caller's value
        /// unchanged.
        /// </summary>
        public bool Get(int Key, ref FootingBeamGroupingInfo rData)
        {
            DataFootingBeamGroupingInfo pDBData = new DataFootingBeamGroupingInfo(Key);
            if (!this.PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }

        /// <summary>
        /// Copies every stored record into mapData under its key. The return value is
        /// mapData.Count, so it also counts entries the map already held.
        /// </summary>
        public int GetAllDatas(ref DBMS.AppDB.DataClass.Types.T_FootingBeamGroupingInfo_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }
            DB_CData rAssoc = new DataFootingBeamGroupingInfo();
            int rPos = this.GetStartData();
            // The loop runs until GetNextData leaves rPos at zero or below, and records that come
            // back null are skipped.
            while (rPos > 0)
            {
                this.GetNextData(ref rPos, ref rAssoc);
                if (rAssoc != null)
                {
                    DataFootingBeamGroupingInfo data = (DataFootingBeamGroupingInfo) rAssoc;
                    mapData.Add(data.m_key, data.m_data);
                }
            }
            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Treats the storage pool as a DataPoolFootingBeamGroupingInfo. Without an attribute
            // list there is nothing to look up, so the method returns false.
            DataPoolFootingBeamGroupingInfo pDataPool = (DataPoolFootingBeamGroupingInfo) this.m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }
        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_FOOTINGBEAMGROUPINGINFO_CMD;
        }
        public int GetCount()
        {
            return this.DB_GetCount();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            this.DB_GetNext(ref rPos, ref pDBData);
        }
        public int GetStartData()
        {
            return this.DB_GetStart();
        }
        /// <summary>
        /// A section whose tag does not match is treated as absent and counts as success. The
        /// reader then goes back to the tag string.
        /// </summary>
        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            long nStartPos = myBinaryReader.BaseStream.Position;
            string tag = myBinaryReader.ReadString();
            if (tag != "FOOTINGBEAMGROUPINGINFO")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // Each record is an Int32 key, mapped through Const.ConvertEntityKey, followed by the
            // record body read by FootingBeamGroupingInfo.Read.
            int count = myBinaryReader.ReadInt32();
            DataFootingBeamGroupingInfo pDBData = null;
            try
            {
                for (int i = 0; i < count; i++)
                {
                    pDBData = new DataFootingBeamGroupingInfo();
                    pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pDBData.m_data = FootingBeamGroupingInfo.Read(myBinaryReader);
                    // A rejected insert is raised as an exception so that the single catch below
                    // reports it with a message box and returns false, the same path a malformed
                    // stream takes.
                    if (!this.PrivateAdd(pDBData))
                    {
                        throw new ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading FootingBeamGroupingInfo!", new object[0]), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                return false;
            }
            return true;
        }
        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData rAssoc = null;
            // The count goes out before traversal so Read knows how many key and record pairs
            // follow the tag.
            int count = this.GetCount();
            myBinaryWriter.Write("FOOTINGBEAMGROUPINGINFO");
            myBinaryWriter.Write(count);
            int rPos = this.GetStartData();
            while (rPos > 0)
            {
                this.GetNextData(ref rPos, ref rAssoc);
                if (rAssoc != null)
                {
                    DataFootingBeamGroupingInfo data = (DataFootingBeamGroupingInfo) rAssoc;
                    // Keys are written as stored, and Read passes them back through
                    // Const.ConvertEntityKey.
                    myBinaryWriter.Write(data.m_key);
                    data.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        internal bool PrivateAdd(DataFootingBeamGroupingInfo pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            // Key 0 asks for a new key. The pool's GetStartNum supplies it and it is written back
            // into pDBData, so the caller sees the assigned key.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolFootingBeamGroupingInfo) this.m_pDataPool).GetStartNum();
            }
            if (this.DB_Insert(pDBData))
            {
                return true;
            }
            return this.RollbackTransaction();
        }
        internal bool PrivateDel(DataFootingBeamGroupingInfo pDBData)
        {
            return this.DB_Delete(pDBData);
        }
        internal bool PrivateExist(int Key)
        {
            DataFootingBeamGroupingInfo pDBData = new DataFootingBeamGroupingInfo(Key);
            return this.DB_Get(pDBData);
        }
        internal bool PrivateGet(DataFootingBeamGroupingInfo pDBData)
        {
            if (!this.DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }
        internal bool PrivateModify(DataFootingBeamGroupingInfo pDBDataOld, DataFootingBeamGroupingInfo pDBDataNew)
        {
            return this.DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool OnPrivateDel(DataFootingBeamGroupingInfo pDBData)
        {
            return true;
        }

        /// <summary>
        /// Fills paData by key for each requested key that exists and skips missing ones. Null or
        /// empty keys, or a null paData, give 0. Otherwise the result is paData.Count, which
        /// includes entries paData already held.
        /// </summary>
        public int GetList(DBMS.AppDB.DataClass.Types.T_Key_List paKey, ref DBMS.AppDB.DataClass.Types.T_FootingBeamGroupingInfo_List paData)
        {
            if ((paKey == null) || (paKey.Count == 0) || (paData == null))
            {
                return 0;
            }
            FootingBeamGroupingInfo rData = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                if (this.Get(paKey[i], ref rData))
                {
                    paData[paKey[i]] = rData;
                }
            }
            return paData.Count;
        }
        /// <summary>
        /// Appends all keys to raKey and sorts them in place. Returns the number of keys appended.
        /// </summary>
        public int GetKeyList(ref DBMS.AppDB.DataClass.Types.T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            int count = 0;
            DB_CData rAssoc = new DataFootingBeamGroupingInfo();
            int rPos = this.GetStartData();
            while (rPos > 0)
            {
                this.GetNextData(ref rPos, ref rAssoc);
                if (rAssoc != null)
                {
                    DataFootingBeamGroupingInfo data = (DataFootingBeamGroupingInfo)rAssoc;
                    raKey.Add(data.m_key);
                    count++;
                }
            }
            // The sort also covers any keys raKey held before the call, not only the appended
            // ones.
            raKey.Sort();
            return count;
        }
    }
}
