/*
 * Registers the brace table with the database layer and wraps its data pool behind typed calls.
 * ClassBraceInfo tells the framework which pool, pool size and class instance to create.
 * ClassBrace obtains its class ID and six command IDs when the type is first initialized. Reads
 * and writes use a section tagged BRACE that holds a count followed by key and Brace pairs. The
 * public Add, Del and Get calls route through the Private helpers to the DB_ base operations,
 * rolling the transaction back when a step fails.
 */
using System;
using System.Windows.Forms;
using System.IO;

using NORBEVIA.Resource;
using NORBEVIA.MathLib;

using DBMS.AppDB;
using DBMS.AppDB.Message;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    internal class ClassBraceInfo : CBaseClassInfo
    {
        public override DB_CDataPool CreateDataPool()
        {
            return new DataPoolBrace();
        }
        public override int GetDataPoolSize()
        {
            return DEF_BRACE.D_HASH_SIZE_BRACE;
        }
        public override CBaseClass CreateClassInst()
        {
            return new ClassBrace();
        }
        public  ClassBraceInfo()
        {
        }
        
    }

    internal class ClassBrace : CBaseClass
    {
        public static ClassBraceInfo m_ClassInfo = new ClassBraceInfo();

        /// <summary>
        /// Static fields initialize in textual order, so m_ClassInfo must stay above this line; if
        /// it were moved below, registration would receive null.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(ClassBrace.m_ClassInfo);

        /// <summary>
        /// Six command IDs are registered against the brace class ID in declaration order;
        /// DataPoolBrace.DoCmd compares against ADD, DEL, MFD and MFS.
        /// </summary>
        public static int UR_BRACE_LMT = DBMS.DB_CClassInfo.RegisterClassCmd(ClassBrace.m_nClassID);
        public static int UR_BRACE_CMD = DBMS.DB_CClassInfo.RegisterClassCmd(ClassBrace.m_nClassID);
        public static int UR_BRACE_ADD = DBMS.DB_CClassInfo.RegisterClassCmd(ClassBrace.m_nClassID);
        public static int UR_BRACE_DEL = DBMS.DB_CClassInfo.RegisterClassCmd(ClassBrace.m_nClassID);
        public static int UR_BRACE_MFS = DBMS.DB_CClassInfo.RegisterClassCmd(ClassBrace.m_nClassID);
        public static int UR_BRACE_MFD = DBMS.DB_CClassInfo.RegisterClassCmd(ClassBrace.m_nClassID);

        public ClassBrace()
        {
        }
        ~ClassBrace()
        {
        }

        public override int GetClassID()
        {
            return m_nClassID;
        }
        public override int GetCmdID()
        {
            return UR_BRACE_CMD;
        }

        public override bool Read(System.IO.BinaryReader myBinaryReader)
        {
            // A section is recognised by its leading tag. When the tag is not BRACE, the stream is
            // rewound and true is returned, so the next reader starts at the same bytes; this
            // needs a seekable stream.
            long nStartPos = myBinaryReader.BaseStream.Position;
            string refBuffer = myBinaryReader.ReadString();

            if (refBuffer != "BRACE")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }

            int nCount = myBinaryReader.ReadInt32();
            DataBrace brace = null;

            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    brace = new DataBrace();

                    // The stored Int32 is passed through Const.ConvertEntityKey, and the converted
                    // value becomes the brace key.
                    brace.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());

                    brace.m_data = new Brace();
                    brace.m_data.Read(myBinaryReader);

                    // A failed insert becomes an exception, so the catch reports it and returns
                    // false; braces already added in this loop stay in the pool.
                    if (!this.PrivateAdd(brace))
                        throw new ArgumentNullException(brace.ToString());
                    
                }
            }
            catch (Exception e)
            {
                if (e != null)
                    MessageBox.Show(string.Format("Error occused while reading Brace!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        public override bool Write(System.IO.BinaryWriter myBinaryWriter)
        {
            DB_CData pDBData = null;

            int nCount = this.GetCount();
            // The count is written before the loop, so it must equal the number of entries the
            // iteration yields for Read to parse the section back.
            myBinaryWriter.Write("BRACE");//Tag 타입
            myBinaryWriter.Write(nCount);

            int nDataPos = this.GetStartData();
            // Iteration ends when the position drops to zero or below; GetNextData advances the
            // position and hands back each entry.
            while (nDataPos > 0)
            {
                this.GetNextData(ref nDataPos, ref pDBData);
                if (pDBData != null)
                {
                    DataBrace p = (DataBrace)pDBData;
                    myBinaryWriter.Write(p.m_key);
                    p.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }

        public bool Exist( int Key )
        {
            return this.PrivateExist(Key);
        }

        /// <summary>
        /// Acts as an upsert: an existing key is modified, using a wrapper that holds only the key
        /// as the old value; otherwise the brace is inserted. Either failure returns the result of
        /// RollbackTransaction.
        /// </summary>
        public bool Add( int Key, Brace rData )
        {
            DataBrace p = new DataBrace(Key, rData);

            if (this.PrivateExist(Key))
            {
                DataBrace oldp = new DataBrace(Key);
                if (!this.PrivateModify(oldp, p)) 
                    return this.RollbackTransaction();
            }
            else
            {
                if (!this.PrivateAdd(p)) 
                    return this.RollbackTransaction();
            }

            return true;
        }
        
        public bool Del(int Key)
        {
            T_Key_List rKeyList = new T_Key_List();
            rKeyList.Add(Key);
            return this.Del(rKeyList);
        }
        /// <summary>
        /// Rejects a null or empty list with false. One wrapper is reused with its key overwritten
        /// per entry, and the first failed delete rolls back and stops the loop.
        /// </summary>
        public bool Del( T_Key_List raKey )
        {
            if (raKey == null)
                return false;

            int nSize = raKey.Count;
            if (nSize <= 0) return false;
            DataBrace p = new DataBrace();

            for (int i = 0; i < nSize; i++)
            {
                p.m_key = raKey[i];

                if (!this.PrivateDel(p))
                    return this.RollbackTransaction();
                
            }
            return true;
        }

        public int GetCount()
        {
            return this.DB_GetCount();
        }

        /// <summary>
        /// On a miss, rData is left as passed in and false is returned.
        /// </summary>
        public bool Get( int Key, ref Brace rData )
        {
            DataBrace p = new DataBrace(Key);
            if (!this.PrivateGet(p))
                return false;

            rData = p.m_data;
            return true;
        }

        /// <summary>
        /// Entries are stored by indexer, so a repeated key overwrites and missing keys are
        /// skipped. The return value is paData's total count, including anything it held before: 2
        /// existing entries plus 3 new keys found gives 5.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_Brace_List paData)
        {
            if (paKey == null || paData == null)
                return 0;

            Brace pData = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                bool bRslt = this.Get(paKey[i], ref pData);
                if (bRslt) paData[paKey[i]] = pData;
            }

            return paData.Count;
        }
        /// <summary>
        /// Appends keys in sorted order and returns the number of keys appended.
        /// </summary>
        public int GetKeyList( ref T_Key_List raKey )
        {
            if (raKey == null)
                return 0;

            int nSize = 0;
            DB_CData pDBData = new DataBrace();

            int nDataPos = this.GetStartData();
            while (nDataPos > 0)
            {
                this.GetNextData(ref nDataPos, ref pDBData);
                if (pDBData != null)
                {
                    DataBrace p = (DataBrace)pDBData;
                    raKey.Add(p.m_key);
                    nSize++;
                }
            }

            // The sort covers the whole list, including keys it held before the call.
            raKey.Sort();

            return nSize;
        }
        public int GetAllDatas( ref T_Brace_Map mapData )
        {
            if (mapData == null)
                return 0;

            DB_CData pDBData = new DataBrace();

            int nDataPos = this.GetStartData();
            while (nDataPos > 0)
            {
                this.GetNextData(ref nDataPos, ref pDBData);
                if (pDBData != null)
                {
                    DataBrace p = (DataBrace)pDBData;


                    mapData.Add(p.m_key, p.m_data);
                }
            }

            return mapData.Count;
        }
        
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolBrace pPool = (DataPoolBrace)this.m_pDataPool;
            // Initialize creates the key list; until then there is nothing to search and false is
            // returned.
            if (pPool.m_pList == null)
                return false;
            return pPool.m_pList.GetList(Key, ref rpList);
        }
        
        public int GetStartData()
        {
            return this.DB_GetStart();
        }
        
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            this.DB_GetNext(ref rPos, ref pDBData);
        }

        //--------------------------------------------
        // Internal Function
        //--------------------------------------------
        internal bool PrivateAdd( DataBrace pDBData ) 
        {
            if (pDBData == null)
                return false;

            // Key 0 means no key was assigned, so one is taken from the pool's GetStartNum before
            // insertion; a failed insert rolls the transaction back.
            if (pDBData.m_key == 0)
                pDBData.m_key = ((DataPoolBrace)m_pDataPool).GetStartNum();

            return this.DB_Insert(pDBData) ? true : this.RollbackTransaction();
        }
        internal bool PrivateDel(DataBrace pDBData)
        {
            return this.DB_Delete(pDBData);
        }
        internal bool PrivateModify(DataBrace pDBDataOld, DataBrace pDBDataNew)
        {
            return this.DB_Update(pDBDataOld, pDBDataNew);
        }
        internal bool PrivateGet(DataBrace pDBData)
        {
            if (!this.DB_Get(pDBData))
                return false;

            return true;
        }
        internal bool PrivateExist(int Key)
        {
            DataBrace p = new DataBrace(Key);
            return this.DB_Get(p);
        }
        internal bool OnPrivateDel(DataBrace pDBData)
        {
            return true;
        }
    }
}
