/*
 * Stores Line records keyed by int for one registered data class, and moves them to and from a
 * binary stream. Static initialisation registers a ClassLineInfo and then six command IDs against
 * the class ID that registration returns; DataPoolLine compares incoming commands with these IDs.
 * Add, Del, Get and the list methods go through the Private* helpers to the base DB_* operations,
 * and a rejected change returns RollbackTransaction's result. Read and Write share one block
 * layout: the header string, an Int32 count, then a key and a Line for each record.
 */
using System;
using System.Windows.Forms;
using System.IO;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.Engine;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassLine : CBaseClass
    {
        #region 생성자
        public ClassLine()
        {

        }

        ~ClassLine()
        {

        }//~ClassLine().....
        #endregion


        #region 클래스 정보, 명령어 반환
        public static ClassLineInfo m_ClassInfo = new ClassLineInfo();
        /// <summary>
        /// Static initialisers run in textual order, so m_ClassInfo exists before it is registered,
        /// and m_nClassID holds its value before the command IDs below are requested; reordering
        /// these fields would register a null info or use a class ID of 0.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo); //Class 등록

        /// <summary>
        /// Each field gets its ID from its own RegisterClassCmd call, in declaration order;
        /// DataPoolLine.DoCmd matches ADD, DEL, MFD and MFS, and GetCmdID returns CMD.
        /// </summary>
        public static int UR_LINE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);  //업무그룹별 Min값
        public static int UR_LINE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_LINE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_LINE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_LINE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_LINE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public override int GetClassID()
        {
            return ClassLine.m_nClassID;
        }

        public override int GetCmdID()
        {
            return ClassLine.UR_LINE_CMD;
        }
        #endregion

        #region Get, Read, Write, Add, Modify, Delete...
        public override bool Read(BinaryReader myBinaryReader)
        {
            const string lpszKeyHeader = "LINE";

            // The start position is kept so that a block under a different header can be left
            // unread for the next class's Read.
            long nStartPos = myBinaryReader.BaseStream.Position;
            string strHeader = myBinaryReader.ReadString(); //Read Header

            if (strHeader != lpszKeyHeader)
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;    //읽을 데이터가 없음(데이터 클래스가 없는 파일)
            }

            Int32 nCount = myBinaryReader.ReadInt32();

            DataLine pDBData = null;

            try
            {
                for (int nIdx = 0; nIdx < nCount; nIdx++)
                {
                    pDBData = new DataLine();
                    pDBData.m_key = myBinaryReader.ReadInt32();

                    // Each record is an Int32 key followed by whatever Line.Read consumes, which
                    // must mirror what Write emits per entry; a key of 0 is replaced by a
                    // pool-issued key inside PrivateAdd.
                    pDBData.m_data = Line.Read(myBinaryReader);

                    if (!PrivateAdd(pDBData))
                    {
                        throw new System.ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception, whether from a short stream, from bad Line data or from the throw
                // after a rejected insert, shows one message box and returns false; records this
                // call already added are not removed here.
                if (e != null)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(@"Error occused while reading DataLine!"), @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            return true;
        }


        public override bool Write(BinaryWriter myBinaryWriter)
        {
            const string lpszKeyHeader = "LINE";

            DB_CData pDBData = null;

            int nCount = GetCount();

            myBinaryWriter.Write(lpszKeyHeader);    // 일단 파일에 속할 데이터 종류에 대한 헤더 부분을 파일에 쓴다        
            myBinaryWriter.Write(nCount);           // 전체 데이터 갯수
            // An empty store writes only the header and a count of 0; otherwise the loop runs
            // until GetNextData sets pos to 0, writing each entry's key and then its Line.
            int pos = GetStartData();
            while (pos > 0)
            {                
                GetNextData(ref pos, ref pDBData);
                if(pDBData !=null)
                {
                    DataLine pData = (DataLine)pDBData;
                    myBinaryWriter.Write(pData.m_key);              //  데이터의 키를 기록한다
                    pData.m_data.Write(myBinaryWriter);
                }
            }//while....
            return true;
        }//WriteData()...


        public bool Exist(int Key)
        {
            return PrivateExist(Key);
        }//Exist()...


        /// <summary>
        /// Works as insert-or-replace. An existing key goes through PrivateModify with a key-only
        /// DataLine as the old record, and a new key goes through PrivateAdd. With Key 0 and no
        /// record 0, PrivateAdd picks the key and stores it only in pData.
        /// </summary>
        public bool Add(int Key, Line rData)
        {

            DataLine pData = new DataLine(Key, rData);

            // 동일한 key가 있는지 check
            if (PrivateExist(Key))
            {
                DataLine pDataOld = new DataLine(Key);
                if (!PrivateModify(pDataOld, pData))
                {
                    return RollbackTransaction();
                }
            }
            else
            {
                if (!PrivateAdd(pData))
                {
                    return RollbackTransaction();
                }
            }

            return true;
        }//Add().....


        public bool Del(int Key)
        {
            T_Key_List laKey = new T_Key_List();
            laKey.Add(Key);
            return Del(laKey);
        }

        /// <summary>
        /// An empty list returns false with no change. One DataLine is reused with only its key
        /// swapped; the first key PrivateDel rejects stops the loop and returns
        /// RollbackTransaction's result.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            int nSize = raKey.Count;
            if (nSize <= 0)
            {
                return false;
            }

            DataLine pData = new DataLine();
            for (int k = 0; k < nSize; k++)
            {
                pData.m_key = raKey[k];
                if (!PrivateDel(pData))
                {
                    return RollbackTransaction();
                }
            }
            return true;
        }//Del()..
        #endregion


        public int GetCount()
        {
            return DB_GetCount();
        }//GetCount();


        /// <summary>
        /// On a miss rData keeps its old value; on success it receives the m_data that PrivateGet
        /// filled into the temporary DataLine.
        /// </summary>
        public bool Get(int Key, ref Line rData)
        {

            DataLine pData = new DataLine(Key);
            if (!PrivateGet(pData))
            {
                return false;
            }
            rData = pData.m_data;
            return true;
        }//Get().........


        /// <summary>
        /// Returns 0 only when both arguments are null. A given paKey is filled in place by
        /// GetKeyList, so the caller sees the sorted keys. The result is the key count even when a
        /// Get fails.
        /// </summary>
        public int GetList(ref T_Key_List paKey, ref T_Line_List paData)
        {
            if (paKey == null && paData == null)
            {
                return 0;
            }

            int
                nKeySize = 0;

            T_Key_List raKey = new T_Key_List();
            if(paKey != null)
            {
                raKey = paKey;
            }

            nKeySize = GetKeyList(ref raKey);

            Line pData = new Line(); ;

            for (int i = 0; i < nKeySize; i++)
            {
                bool bResult = Get(raKey[i], ref pData);

                if (bResult && paData != null)
                {
                    paData[raKey[i]] = pData;
                }
            }
            return nKeySize;
        }//GetList().....


        /// <summary>
        /// Writes keys by index from 0, adding entries when raKey runs out of room; then it
        /// sorts them.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            int nCount = 0;

            DB_CData pDBData = new DB_CData();
            int pos = GetStartData();

            while (pos > 0)
            {                
                GetNextData(ref pos, ref pDBData);

                DataLine pData = (DataLine)pDBData;
                // Example: with 2 stored entries and a raKey of 3 items, items 0 and 1 are
                // overwritten, item 2 keeps its old value, all three are sorted, and 2 is
                // returned.
                if (nCount < raKey.Count)
                {
                    raKey[nCount] = pData.m_key;
                }
                else
                {
                    raKey.Add(pData.m_key);
                }
                nCount++;
            }
            raKey.Sort();
            return nCount;
        }//GetKeyList.....


        /// <summary>
        /// m_pList is created only when DataPoolLine.Initialize runs, which its Add does on first
        /// use, so a class that has never stored a record returns false here.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolLine pDataPool = (DataPoolLine)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }
                
                

        #region // 핵심 내부 함수
        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        /// <summary>
        /// Key 0 means no key was chosen yet: the pool's GetStartNum supplies one, and it is
        /// written back into pDBData before DB_Insert sees it.
        /// </summary>
        internal bool PrivateAdd(DataLine pDBData)
        {
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolLine)m_pDataPool).GetStartNum();
            }
            return DB_Insert(pDBData);
        }//PrivateAdd().....

        internal bool PrivateDel(DataLine pDBData)
        {
            return DB_Delete(pDBData);
        }//PrivateDel().....

        internal bool PrivateModify(DataLine pDBDataOld, DataLine pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }//PrivateModify().....

        internal bool PrivateGet(DataLine pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }//Get().....

        /// <summary>
        /// A throwaway DataLine is used so that the lookup's fill of m_data reaches no caller
        /// object.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataLine pData = new DataLine(Key);
            return DB_Get(pData);
        }//PrivateExist()..
        #endregion
    }//class ClassLine....
}//namespace
