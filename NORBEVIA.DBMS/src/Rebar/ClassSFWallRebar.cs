/*
 * Manages a keyed store of WallRebar records on top of CBaseClass: public methods wrap each record
 * in a DataWallRebar and pass it to DB_ calls, and m_pDataPool is cast to DataPoolSFWallRebar, the
 * pool ClassSFWallRebarInfo creates. Static fields register the class info first and then six
 * command IDs in declaration order, and the pool reacts to the ADD, DEL, MFD and MFS ones. Add and
 * Del return RollbackTransaction's result when a step fails. Read and Write use a WALLREBAR tag, a
 * record count and key/data pairs.
 */
using System;

namespace DBMS.AppDB.DataClass.Rebar
{
    class ClassSFWallRebar : CBaseClass
    {
        #region Constructor & Destructor

        public ClassSFWallRebar()
        {

        }

        ~ClassSFWallRebar()
        {

        }
        #endregion

        #region Override Functions
        
        public override int GetClassID()
        {
            return m_nClassID;
        }
        //************************************************************
        public override int GetCmdID()
        {
            return UR_WALLREBAR_CMD;
        }
        //************************************************************
        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // On a different tag, this returns true after consuming that string, so the stream has
            // advanced past it.
            if (myBinaryReader.ReadString() != "WALLREBAR")
                return true;

            int nCount = myBinaryReader.ReadInt32();

            DataWallRebar data = null;

            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    data = new DataWallRebar();
                    // Stored keys pass through Const.ConvertEntityKey before use; Write stores
                    // m_key as it is.
                    data.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    data.m_data = WallRebar.Read(myBinaryReader);

                    // A failed insert becomes an exception, so the catch shows one error box and
                    // the method returns false.
                    if (!PrivateAdd(data))
                        throw new ArgumentNullException(data.ToString());
                }
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("Error occused while reading DataWallRebar!"),
                        "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }

                return false;
            }
            return true;
        }
        //************************************************************
        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {

            // The count is written ahead of the records, so Read expects exactly this many
            // key/data pairs after the tag.
            int nCount = GetCount();

            myBinaryWriter.Write("WALLREBAR");
            myBinaryWriter.Write(nCount);

            DB_CData xData = null;

            int pos = GetStartData();
            // A position of 0 or less ends the walk; GetNextData advances pos each step.
            while (pos > 0)
            {
                GetNextData(ref pos, ref xData);
                if (xData != null)
                {
                    DataWallRebar data = (DataWallRebar)xData;
                    myBinaryWriter.Write(data.m_key);
                    data.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

        #endregion

        #region Define class info
        /// <summary>
        /// Static fields initialise in textual order, so m_ClassInfo exists before registration and
        /// m_nClassID exists before the command registrations that need it.
        /// </summary>
        public static ClassSFWallRebarInfo m_ClassInfo = new ClassSFWallRebarInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        /// <summary>
        /// Each call returns a command ID for this class; reordering these lines can change which
        /// ID each name gets.
        /// </summary>
        public static int UR_WALLREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        #endregion

        #region Public Functions

        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }
        //************************************************************

        public bool Add(int Key, WallRebar rData)
        {
            // Acts as an upsert: an existing key is replaced through PrivateModify, otherwise the
            // record is inserted, and a key of 0 gets one from the pool in PrivateAdd.
            DataWallRebar pData = new DataWallRebar(Key, rData);
            if (PrivateExist(Key))
            {
                // Only the key is set on the old record; the pool's Modify removes by that key
                // before adding the new one.
                DataWallRebar pOld = new DataWallRebar(Key);
                if (!PrivateModify(pOld, pData))
                    return RollbackTransaction();
            }
            else
            {
                if (!PrivateAdd(pData))
                    return RollbackTransaction();
            }

            return true;
        }
        //************************************************************
        public bool Del(int Key)
        {
            // Wraps the single key in a list so one delete path handles both overloads.
            Types.T_Key_List aKey = new Types.T_Key_List();
            aKey.Add(Key);
            return Del(aKey);
        }
        //************************************************************
        public bool Del(Types.T_Key_List raKey)
        {
            if (raKey == null)
                return false;

            int n = raKey.Count;
            // Null or empty input returns false; keys are deleted in list order, and the first
            // failure returns RollbackTransaction's result.
            if (n <= 0)
                return false;

            // One DataWallRebar is reused, with only its key changing on each pass.
            DataWallRebar pData = new DataWallRebar();
            for (int i = 0; i < n; i++)
            {
                pData.m_key = raKey[i];
                if (!PrivateDel(pData))
                    return RollbackTransaction();
            }
            return true;
        }
        //************************************************************

        public int GetCount()
        {
            return DB_GetCount();
        }

        public bool Get(int Key, ref WallRebar rData)
        {
            // On a miss this returns false and leaves rData unchanged.
            DataWallRebar pData = new DataWallRebar(Key);
            if (!PrivateGet(pData))
                return false;

            rData = pData.m_data;

            return true;
        }

        public int GetList(Types.T_Key_List paKey, ref Types.T_WallRebar_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null)
                return 0;

            WallRebar pData = null;
            // Missing keys are skipped; the result is paData.Count, which also counts entries
            // paData held beforehand.
            for (int i = 0; i < paKey.Count; i++)
            {
                bool bRType = Get(paKey[i], ref pData);
                if (bRType)
                    paData[paKey[i]] = pData;
            }
            return paData.Count;
        }

        public int GetKeyList(ref Types.T_Key_List raKey)
        {
            if (raKey == null)
                return 0;

            // Appends to raKey without clearing it and sorts the whole list; the return value
            // counts only the keys added here.
            int nCount = 0;
            DB_CData xData = new DataWallRebar();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref xData);
                if (xData != null)
                {
                    DataWallRebar pData = (DataWallRebar)xData;
                    raKey.Add(pData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();
            return nCount;
        }

        public int GetAllDatas(ref DBMS.AppDB.DataClass.Types.T_WallRebar_Map mapData)
        {
            if (mapData == null)
                return 0;

            // Adds every record to mapData and returns its total Count, including any earlier
            // entries.
            DB_CData xData = new DataWallRebar();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref xData);
                if (xData != null)
                {
                    DataWallRebar pData = (DataWallRebar)xData;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }

            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Casts m_pDataPool to this class's pool; returns false while the pool's key list has
            // not been created, which happens in the pool's Initialize.
            DataPoolSFWallRebar pDataPool = (DataPoolSFWallRebar)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }
        #endregion

        #region Operations

        public int GetStartData()
        {
            return DB_GetStart();
        }
        //************************************************************

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
        //************************************************************
   
        internal bool PrivateAdd(DataWallRebar pDBData)
        {
            if (pDBData == null)
                return false;

            // Key 0 means a key is to be assigned: the pool's GetStartNum supplies it, and it is
            // written back into the caller's object.
            if (pDBData.m_key == 0)
            {
                DataPoolSFWallRebar pDataPool = (DataPoolSFWallRebar)m_pDataPool;
                pDBData.m_key = pDataPool.GetStartNum();
            }

            if (!DB_Insert(pDBData))
                return RollbackTransaction();

            return true;
        }
        //************************************************************

        internal bool PrivateDel(DataWallRebar pDBData)
        {
            if (!DB_Delete(pDBData))
                return false;
            return true;
        }
        //************************************************************

        internal bool PrivateModify(DataWallRebar pDBDataOld, DataWallRebar pDBDataNew)
        {
            if (!DB_Update(pDBDataOld, pDBDataNew))
                return false;
            return true;
        }
        //************************************************************
   
        internal bool PrivateGet(DataWallRebar pDBData)
        {
            if (!DB_Get(pDBData))
                return false;
            return true;
        }
        //************************************************************

        internal bool PrivateExist(int Key)
        {
            // Existence is tested with a full DB_Get into a throwaway record.
            DataWallRebar pData = new DataWallRebar(Key);
            return DB_Get(pData);
        }
        //************************************************************
 
        internal bool OnPrivateDel(DataWallRebar pDBData)
        {
            // Accepts every delete without looking at the record.
            return true;
        }
        //************************************************************

        #endregion
    }

}
