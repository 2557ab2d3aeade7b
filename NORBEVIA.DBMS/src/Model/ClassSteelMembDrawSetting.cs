/*
 * Stores steel member draw setting records keyed by integer on top of the database base class.
 * Add, Del and Get wrap the key and payload in a DataSteelMembDrawSetting and pass it to the DB_
 * primitives, which act on the DataPoolSteelMembDrawSetting that ClassSteelMembDrawSettingInfo
 * creates. Read and Write move the whole set through a binary stream as a header string, a count
 * and then key/payload pairs. Every walk over the records takes a position from GetStartData, then
 * calls GetNextData until the position is no longer positive. When a primitive fails, the public
 * calls return whatever RollbackTransaction returns.
 */
using System;

using System.IO;		// for file stream
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassSteelMembDrawSettingInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {			
		    return new DataPoolSteelMembDrawSetting();
        }

        /// <summary>
        /// The size 10007 is the same value the pool passes to its DB_CDataList in Initialize.
        /// </summary>
        public override int GetDataPoolSize()
        {
            return 10007;
        }					
					
        public override CBaseClass CreateClassInst()					
        {					
		    return new ClassSteelMembDrawSetting();
        }
    }

    class ClassSteelMembDrawSetting : CBaseClass
    {
        public static ClassSteelMembDrawSettingInfo m_ClassInfo = new ClassSteelMembDrawSettingInfo();
        /// <summary>
        /// Static initializers run in textual order, so m_ClassInfo exists before it is registered,
        /// and m_nClassID is set before each RegisterClassCmd call below receives it.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        public static int UR_STEELMEMBDRAWSETTING_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public static int UR_STEELMEMBDRAWSETTING_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        /// <summary>
        /// DataPoolSteelMembDrawSetting.DoCmd compares incoming commands against ADD, DEL, MFD and
        /// MFS: MFD stores the new record and MFS then applies the change.
        /// </summary>
        public static int UR_STEELMEMBDRAWSETTING_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_STEELMEMBDRAWSETTING_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_STEELMEMBDRAWSETTING_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_STEELMEMBDRAWSETTING_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassSteelMembDrawSetting()
        {
        }

        ~ClassSteelMembDrawSetting()
        {
        }

		public override int GetClassID()
        {
            return m_nClassID;
        }

        public override int GetCmdID()
        {
            return UR_STEELMEMBDRAWSETTING_CMD;
        }

        public override bool Read(BinaryReader myBinaryReader)
        {
            // The start position is saved so the stream can be rewound when this section is
            // absent.
            long nStartPos = myBinaryReader.BaseStream.Position;
            String strHeader = myBinaryReader.ReadString();
            // A different header means this section is not at the current spot, so the stream is
            // rewound and true is returned, leaving the same bytes for the next reader.
            if (strHeader != "STEELMEMBDRAWSETTING")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }

            Int32 nCount = myBinaryReader.ReadInt32();

            DataSteelMembDrawSetting pDBData = null;

            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    pDBData = new DataSteelMembDrawSetting();
                    // Each record is a key followed by its payload, the same layout Write
                    // produces.
                    pDBData.m_key = myBinaryReader.ReadInt32();
                    pDBData.m_data = SteelMembDrawSetting.Read(myBinaryReader);

                    // PrivateAdd replaces a stored key of 0 with the pool's GetStartNum.
                    bool bSuccess = PrivateAdd(pDBData);
                    if (!bSuccess)
                    {
                        // Throwing hands control to the catch below, which shows an error box and
                        // returns false.
                        throw new ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading DataSteelMembDrawSetting!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            return true;
        }

        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;
            // The count is written ahead of the records, and Read uses it to know how many
            // key/payload pairs follow, so it must match what the loop writes.
            int nCount = GetCount();

            myBinaryWriter.Write("STEELMEMBDRAWSETTING");
            myBinaryWriter.Write(nCount);

            int nPos = GetStartData();
            // A position of 0 or less ends the walk, so when no position is handed out only the
            // header and count are written.
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataSteelMembDrawSetting pData = (DataSteelMembDrawSetting)pDBData;

                    myBinaryWriter.Write(pData.m_key);
                    pData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

        public bool Exist(int Key)
        {
		    return PrivateExist(Key);
        }
		/// <summary>
		/// Acts as an upsert: an existing key is updated through PrivateModify, and a new key is
		/// inserted.
		/// </summary>
		public bool Add(int Key, SteelMembDrawSetting rData)
        {
            DataSteelMembDrawSetting pDBData = new DataSteelMembDrawSetting(Key, rData);
            bool bExist = PrivateExist(Key);
            if (bExist)
            {
                // The old record needs only the key, because the pool's Modify deletes by key and
                // then adds the new record.
                DataSteelMembDrawSetting pDBOldData = new DataSteelMembDrawSetting(Key);
                bool bSuccess = PrivateModify(pDBOldData, pDBData);
                if (!bSuccess)
                {
                    return RollbackTransaction();
                }
            }
            else
            {
                bool bSuccess = PrivateAdd(pDBData);
                if (!bSuccess)
                {
                    return RollbackTransaction();
                }
            }

            return true;
        }

		public bool Del(int Key)
        {
            // A single key is wrapped in a list so that both overloads share one deletion path.
            T_Key_List rKey = new T_Key_List();
            rKey.Add(Key);

            return Del(rKey);
        }
        public bool Del(T_Key_List raKey)
        {
            // A null or empty list returns false without touching the store.
            if (raKey == null)
            {
                return false;
            }

            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }

            // One record object is reused and only its key changes between deletions; the loop
            // stops at the first failure.
            DataSteelMembDrawSetting pDBData = new DataSteelMembDrawSetting();
            for (int i = 0; i < nCount; i++)
            {
		        pDBData.m_key = raKey[i];				

                bool bSuccess = PrivateDel(pDBData);
                if (!bSuccess)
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

        public bool Get(int Key, ref SteelMembDrawSetting rData)
        {
		    // Only the key is set here, and PrivateGet fills m_data on a hit.
		    DataSteelMembDrawSetting pData = new DataSteelMembDrawSetting(Key);
		
            bool bSuccess = PrivateGet(pData);
            // On a miss, rData is left as the caller passed it.
            if (!bSuccess)
            {
                return false;
            }

            rData = pData.m_data;
            return true;
        }

        /// <summary>
        /// Returns 0 only when both arguments are null. A null paData only collects the keys.
        /// Keys are appended to paKey, so any keys the caller passes in are kept and counted again.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_SteelMembDrawSetting_List paData)
        {
            if (paKey == null && paData == null)
            {
                return 0;
            }

            // Without a caller list, a local list collects the keys.
            T_Key_List aKey = new T_Key_List();
            if (paKey != null)
            {
                aKey = paKey;
            }

            int nCount = GetKeyList(ref aKey);

            // get T_SteelMembDrawSetting_List
            SteelMembDrawSetting rData = new SteelMembDrawSetting();
            // Each successful Get reassigns rData, and paData is indexed by key, so each payload
            // lands under its own key: keys 3 and 7 fill paData[3] and paData[7].
            for (int i = 0; i < nCount; i++)
            {
                bool bSuccess = Get(aKey[i], ref rData);
                if (bSuccess && paData != null)
                {
                    paData[aKey[i]] = rData;
                }
            }

            return nCount;
        }
        public int GetKeyList(ref T_Key_List raKey)
        {
		    if (raKey == null)
            {
                return 0;
            }
			
            int nCount = 0;;
            // This object is only a placeholder, because the pool's GetNext replaces it with a
            // fresh DataSteelMembDrawSetting on every step, which keeps the cast below valid.
            DB_CData pDBData = new DB_CData();		
            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pDBData);
                DataSteelMembDrawSetting pData = (DataSteelMembDrawSetting)pDBData;
                raKey.Add(pData.m_key);		
                nCount++;
            }			
		
            // The whole list is sorted, including any keys the caller already had in it.
            raKey.Sort();
            return nCount;
        }
		/// <summary>
		/// Returns false until the pool's first Add has created m_pList; after that the lookup is
		/// handed to the pool's DB_CDataList.
		/// </summary>
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolSteelMembDrawSetting pDataPool = (DataPoolSteelMembDrawSetting)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }
		

		/// <summary>
		/// Loops here treat a returned position of 0 or less as the end of the records.
		/// </summary>
		public int GetStartData()
        {
            return DB_GetStart();
        }
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
		    DB_GetNext(ref rPos, ref pDBData);
        }

        internal bool PrivateAdd(DataSteelMembDrawSetting pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }

            // A key of 0 means no key was chosen, so the pool supplies one through GetStartNum;
            // because pDBData is changed in place, the caller sees the assigned key.
            if (pDBData.m_key == 0)
            {
                DataPoolSteelMembDrawSetting pDataPool = (DataPoolSteelMembDrawSetting)m_pDataPool;
                pDBData.m_key = pDataPool.GetStartNum();
            }

            bool bSuccess = DB_Insert(pDBData);
            if (!bSuccess)
            {
                return RollbackTransaction();
            }

            return true;
        }

        internal bool PrivateDel(DataSteelMembDrawSetting pDBData)
        {
		    return DB_Delete(pDBData);
        }

        internal bool PrivateModify(DataSteelMembDrawSetting pDBDataOld, DataSteelMembDrawSetting pDBDataNew)
        {
		    return DB_Update(pDBDataOld, pDBDataNew);
        }

        internal bool PrivateGet(DataSteelMembDrawSetting pDBData)
        {
            bool bSuccess = DB_Get(pDBData);
            if (!bSuccess)
            {
                return false;
            }
            return true;
        }

        internal bool PrivateExist(int Key)
        {
            // Existence is tested by a full DB_Get on a throwaway record.
            DataSteelMembDrawSetting pData = new DataSteelMembDrawSetting(Key);
            return DB_Get(pData);
        }

        
        internal bool OnPrivateDel(DataSteelMembDrawSetting pDBData)
        {
            return true;
        }

        /// <summary>
        /// Adds every stored record to mapData and returns mapData.Count, which also counts any
        /// entries the map held before the call; a null map returns 0.
        /// </summary>
        public int GetAllDatas(ref T_SteelMembDrawSetting_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }

            DB_CData pDBData = new DataSteelMembDrawSetting();
            int nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pDBData);
                if (pDBData != null)
                {
                    DataSteelMembDrawSetting pData = (DataSteelMembDrawSetting)pDBData;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }

            return mapData.Count;
        }


    }
}
