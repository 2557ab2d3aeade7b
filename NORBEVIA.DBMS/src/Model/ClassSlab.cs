/*
 * Stores Slab records under integer keys in a data pool reached through the base class's DB_
 * calls, and moves them to and from a binary stream. Read and Write share one section layout: the
 * tag string "SLAB", an Int32 record count, then for each record an Int32 key followed by the
 * Slab's own serialized form. Public methods such as Add, Del and Get wrap each key in a DataSlab
 * and pass it to the Private* methods, which call the DB_ operations. A failed insert, update or
 * delete returns the result of RollbackTransaction. Iteration goes through GetStartData and
 * GetNextData, and a position of 0 or less ends the walk.
 */
#region Class Usage

using System;

using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;
using System.IO;

#endregion

namespace DBMS.AppDB.DataClass.Model
{
    internal class ClassSlab : CBaseClass
    {
        #region static member definition

        /// <summary>
        /// Static initializers run in textual order, so m_ClassInfo exists before it is registered
        /// and m_nClassID is set before any command ID below is requested; reordering these fields
        /// would hand registration a default null or 0 instead.
        /// </summary>
        public static ClassSlabInfo m_ClassInfo = new ClassSlabInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        /// <summary>
        /// Each call registers one more command under this class's ID, and DoCmd-style dispatch
        /// tells the commands apart by these values.
        /// </summary>
        public static int UR_SLAB_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_SLAB_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        #endregion

        #region Construction, Destruction

        public ClassSlab()
        {
        }

        ~ClassSlab()
        {
        }

        #endregion

        #region Public Interface

        public override int GetClassID() { return m_nClassID; }
        public override int GetCmdID() { return UR_SLAB_CMD; }

        public override bool Read(BinaryReader myBinaryReader)
        {
            // A section tagged with another class name is not an error: the method reports success
            // and puts the caller's stream back at the section start.
            long nStartPos = myBinaryReader.BaseStream.Position;
            // ReadString expects the length-prefixed string that BinaryWriter.Write(string)
            // produces in Write, so the tag comparison works on exactly what Write emitted.
            string sClassName = myBinaryReader.ReadString();
            if (sClassName != "SLAB")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }

            // Date의 수
            int nDataCount = myBinaryReader.ReadInt32();

            DataSlab pSlab = null;
            try
            {
                // Each record is an Int32 key, passed through Const.ConvertEntityKey, and then the
                // Slab reads its own fields from the same reader, so the following records stay
                // aligned only if Slab.Read consumes what Slab.Write wrote.
                for (int k = 0; k < nDataCount; k++)
                {
                    pSlab = new DataSlab();
                    pSlab.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pSlab.m_data = new DBMS.AppDB.DataClass.Model.Slab();
                    pSlab.m_data.Read(myBinaryReader);
                    // A failed add is turned into an exception so the catch below shows the error
                    // box and Read returns false.
                    if (!this.PrivateAdd(pSlab))
                    {
                        throw new ArgumentNullException(pSlab.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    MessageBox.Show(string.Format(@"Error occused while reading Slab!"),
                        @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;

            // The count is written before the records so Read knows how many key and data pairs
            // follow the tag.
            int nCount = GetCount();
            myBinaryWriter.Write("SLAB");
            myBinaryWriter.Write(nCount);
            int pos = GetStartData();
            // Positions above 0 mean entries remain; GetNextData advances pos and fills pDBData
            // with the next record.
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataSlab pSlab = (DataSlab)pDBData;
                    // The key is written as stored, and Read passes it through
                    // Const.ConvertEntityKey when loading it back.
                    myBinaryWriter.Write(pSlab.m_key);
                    pSlab.m_data.Write(myBinaryWriter);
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
        /// the old one, and a new key is inserted. Either failure returns what RollbackTransaction
        /// returns.
        /// </summary>
        public bool Add(int Key, Slab rData)
        {
            DataSlab pDBData = new DataSlab(Key, rData);
            if (PrivateExist(Key))
            {
                DataSlab pDBDataOld = new DataSlab(Key);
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
            // A single key is wrapped in a one-element list, so for example Del(7) runs as
            // Del([7]).
            T_Key_List aKey = new T_Key_List();
            aKey.Add(Key);
            return Del(aKey);
        }

        public bool Del(T_Key_List raKey)
        {
            // Returns false for a null or empty list; otherwise it deletes keys in list order and
            // stops at the first failing delete.
            if (raKey == null)
            {
                return false;
            }
            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }

            // One DataSlab is reused, and only its key changes on each pass.
            DataSlab pDBData = new DataSlab();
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

        public bool Get(int Key, ref Slab rData)
        {
            DataSlab pDBData = new DataSlab(Key);
            if (!PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }

        /// <summary>
        /// Keys that are not found are skipped. paData is indexed by key, and the return value is
        /// paData's total count, which includes any entries it held before the call.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_Slab_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null)
            {
                return 0;
            }
            Slab rData = null;
            bool bResult;
            for (int k = 0; k < paKey.Count; k++)
            {
                bResult = Get(paKey[k], ref rData);
                if(bResult)
                    paData[paKey[k]] = rData;
            }
            return paData.Count;
        }

        /// <summary>
        /// For example, if raKey already holds [5] and the pool stores keys 9 and 2, raKey becomes
        /// [2, 5, 9] and the method returns 2.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }

            int nCount = 0;
            DB_CData pDBData = new DataSlab();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataSlab pSlab = (DataSlab)pDBData;
                    raKey.Add(pSlab.m_key);
                    nCount++;
                }
            }

            raKey.Sort();

            // Returns the number of keys collected; they are in raKey, sorted ascending, appended
            // to whatever it already held.
            return nCount;
        }

        /// <summary>
        /// Adds every stored key and data pair to mapData and returns mapData's full count,
        /// including entries present before the call.
        /// </summary>
        public int GetAllDatas(ref T_Slab_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }


            DB_CData pDBData = new DataSlab();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataSlab pSlab = (DataSlab)pDBData;
                    mapData.Add(pSlab.m_key, pSlab.m_data);
                }
            }

            return mapData.Count;
        }

        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // Casts the base class's pool to DataPoolSlab and returns false when its m_pList is
            // null; otherwise the list lookup for Key decides the result.
            DataPoolSlab pPool = (DataPoolSlab)m_pDataPool;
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

        internal bool PrivateAdd(DataSlab pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }

            // A key of 0 is treated as unassigned and replaced by the pool's GetStartNum value
            // before insertion, so afterwards the caller's DataSlab carries the assigned key.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolSlab)m_pDataPool).GetStartNum();
            }

            bool bDone = DB_Insert(pDBData);
            if (!bDone)
            {
                return this.RollbackTransaction();
            }
            return true;
        }

        internal bool PrivateDel(DataSlab pDBData)
        {
            return (DB_Delete(pDBData));
        }

        internal bool PrivateModify(DataSlab pDBDataOld, DataSlab pDBDataNew)
        {
            return (DB_Update(pDBDataOld, pDBDataNew));
        }

        internal bool PrivateGet(DataSlab pDBData)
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
            // uses.
            DataSlab pDBData = new DataSlab(Key);
            return DB_Get(pDBData);
        }

        internal bool OnPrivateDel(DataSlab pDBData)
        {
            // Always reports success and does nothing else.
            return true;
        }

        #endregion
    }
}
