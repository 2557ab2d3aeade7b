/*
 * Stores nodes (Pont records) in the keyed database layer and offers add, delete, lookup, key
 * listing and binary persistence over them. Public calls wrap keys into DataPont records, go
 * through base-class DB_ operations and roll back on failure. A node is deleted only after every
 * line named in its attribute list is deleted, through a ClassLine instance bound to the same
 * database. Persistence writes the ident, a count, then a key and payload per record, and Read
 * expects exactly that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// 存储结点操作
    /// </summary>
    internal class ClassPont : CBaseClass
    {
        /// <summary>
        /// Static initializers run in textual order, so this must stay above m_nClassID, which in
        /// turn must precede the command IDs registered against it.
        /// </summary>
        static public ClassPontInfo m_ClassInfo = new ClassPontInfo();
        static public int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        static public int UR_PONT_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_PONT_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_PONT_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_PONT_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_PONT_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        static public int UR_PONT_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        #region Constructor/Destructor

        //***************** construction/destruction ******************
        public ClassPont() { }
        ~ClassPont() { }

        #endregion

        #region Implement of CBaseClass

        //  CBaseClass Implement
        public override int GetClassID()
        {
            return m_nClassID;
        }

        /// <summary>
        /// 命令ID
        /// </summary>
        /// <returns></returns>
        public override int GetCmdID()
        {
            return UR_PONT_CMD;
        }

        /// <summary>
        /// 读函数
        /// </summary>
        /// <param name="myBinaryReader"></param>
        /// <returns></returns>
        public override bool Read(BinaryReader myBinaryReader)
        {
            //  Identify The File
            long nStartPos = myBinaryReader.BaseStream.Position;
            // ReadString reads the length-prefixed ident that Write emits with
            // BinaryWriter.Write(string).
            if (myBinaryReader.ReadString()!="PONT")
            {
                // A stream whose ident is not "PONT" counts as success with nothing loaded, and
                // the reader goes back to the ident.
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // Count, then per record a 32-bit key followed by the payload from Pont.Read, matching
            // the order in Write.
            int nCount=myBinaryReader.ReadInt32();
            DataPont rDataPont = null;
            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    rDataPont = new DataPont();
                    rDataPont.m_key = myBinaryReader.ReadInt32();
                    rDataPont.m_data = Pont.Read(myBinaryReader);

                    // PrivateAdd has already rolled back on a failed insert; the exception only
                    // routes control to the error box and the false return.
                    if (!PrivateAdd(rDataPont))
                    {
                        throw new ArgumentNullException(rDataPont.ToString());
                    }
                }
            }
            catch (Exception err)
            {
                if (err != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading DataPont!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            return true;
        }

        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;
            // Read relies on this count to know how many key/payload records follow.
            int nCount = GetCount();
            myBinaryWriter.Write("PONT");		//	write class ident
            myBinaryWriter.Write(nCount);	//	count of datas
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataPont pDBData = pData as DataPont;
                    myBinaryWriter.Write(pDBData.m_key);
                    pDBData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }
        #endregion

        #region Interface Funcion
        
        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }
        /// <summary>
        /// Upsert: a present key is replaced through PrivateModify with a key-only old record, an
        /// absent one is inserted, and key 0 gets an automatic key in PrivateAdd.
        /// </summary>
        public bool Add(int Key, Pont rData)
        {
            DataPont pDBData = new DataPont(Key,rData);
            if (PrivateExist(Key))
            {
                DataPont pOldData = new DataPont(Key);
                if (!PrivateModify(pOldData, pDBData))
                {
                    return RollbackTransaction();
                }
            }
            else if (!PrivateAdd(pDBData))
            {
                return RollbackTransaction();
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
        /// An empty list returns false; each key goes through PrivateDel, so its dependent lines
        /// are deleted first, and the first failure ends the loop with RollbackTransaction.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }
            DataPont pDBData = new DataPont();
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
        /// <summary>
        /// 得到还存在的个数
        /// </summary>
        /// <returns></returns>
        public int GetCount()
        {
            return(DB_GetCount());;
        }

        /// <summary>
        /// 得到数据
        /// 成功返回true，失败返回false
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public bool Get(int Key, ref Pont rData)
        {
            DataPont pDBData = new DataPont(Key);
            if (!PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }
		/// <summary>
		/// 根据键表得到简化信息数据
		/// </summary>
		/// <param name="paKey"></param>
		/// <param name="paData"></param>
		/// <returns></returns>
		public int GetList(ref T_Key_List paKey,ref T_Pont_List paData)
		{
			if(paKey==null&&paData==null)
			{
				return 0;
			}
            // A given paKey is overwritten in place with the sorted stored keys; each key found is
            // then stored in paData under that key.
            T_Key_List raKey = new T_Key_List();
            if (paKey != null)
            {
                raKey = paKey;
            }
            int nCount = GetKeyList(ref raKey);
			Pont rData = new Pont();
			for(int i=0;i<nCount;i++)
			{
                bool bReturn = Get(raKey[i], ref rData);
                if (bReturn == true && paData != null)
                {
                    paData[raKey[i]] = rData;
                }
			}

			return nCount;
		}
        /// <summary>
        /// 得到Key值列表
        /// </summary>
        /// <param name="raKey"></param>
        /// <returns></returns>
        public int GetKeyList(ref T_Key_List raKey)
        {
            // Reuses existing slots of raKey from index 0 before appending, sorts, and returns the
            // number of keys written.
            int i = 0;
            DB_CData rData = new DB_CData();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref rData);
                DataPont rDataLine = rData as DataPont;

                if (i < raKey.Count)
                {
                    raKey[i++] = rDataLine.m_key;
                }
                else
                {
                    raKey.Add(rDataLine.m_key);
                    i++;
                }
            }
            raKey.Sort();
            return i;
		}
        /// <summary>
        /// Returns false when the pool's index list was never created, which also stops node
        /// deletion in OnPrivateDel.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolPont pool = (DataPoolPont)m_pDataPool;
            if (pool.m_pList == null)
                return false;
            return pool.m_pList.GetList(Key, ref rpList);
        }
		#endregion
		
        #region Implement~DB_CDataList~
        //
        //  Data List
        //

        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }


        /// <summary>
        /// Pont添加函数
        ///   启用事务操作
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        internal bool PrivateAdd(DataPont pDBData)
        {
            // Key 0 requests a key from the pool's GetStartNum, written back into the record
            // before insert.
            if (0==pDBData.m_key)
            {
                pDBData.m_key = (m_pDataPool as DataPoolPont).GetStartNum();
            }
            // A failed insert rolls back here, before the caller sees false.
            if (!DB_Insert(pDBData))
            {
                RollbackTransaction();
                return false;
            }

            return true;
        }
        /// <summary>
        /// Dependent lines go first; if removing them fails, the node stays and false is returned.
        /// </summary>
        internal bool PrivateDel(DataPont pDBData)
        {
            if (!OnPrivateDel(pDBData))
            {
                return false;
            }
            return DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataPont pDBDataOld, DataPont pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool PrivateGet(DataPont pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }
        internal bool PrivateExist(int Key)
        {
            DataPont pDBData = new DataPont(Key);
            return DB_Get(pDBData);
        }
        /// <summary>
        /// Gathers, from the node's attribute list, every key whose command is
        /// ClassLine.UR_LINE_CMD and deletes those lines. When GetAttrList returns false, nothing
        /// is deleted and the node delete stops.
        /// </summary>
        internal bool OnPrivateDel(DataPont pDBData)
        {
            T_CMD_KEY_LIST pList = new T_CMD_KEY_LIST();
            T_CMD_KEY pKey = new T_CMD_KEY();
            if (!GetAttrList(pDBData.m_key, ref pList))
            {
                return false;
            }
            T_Key_List ai = new T_Key_List();
            for (int i = 0; i < pList.Count; i++)
            {
                pKey = pList[i];
                if (pKey.nCmd == ClassLine.UR_LINE_CMD)
                {
                    ai.Add(pKey.nKey);
                }
            }
            //  删除引用对象
            ClassLine pClass = new ClassLine();
            // The helper ClassLine must be connected to this class's database so its deletes act
            // on the same store.
            pClass.ConnectToDB(m_pDB);
            DataLine pDBDataLine = new DataLine();
            // Deletes run from the last collected key to the first, reusing one record, e.g.
            // collected [4, 9] deletes 9 then 4; any failure ends with false.
            for (int i = ai.Count; i > 0; i--)
            {
                pDBDataLine.m_key = ai[i - 1];
                if (!pClass.PrivateDel(pDBDataLine))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion 
    }
}
