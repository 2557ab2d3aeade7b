/*
 * Stores WallLine records keyed by int for one registered data class, and writes them as a block
 * headed WALLLINE with a count and key/record pairs. Registration happens at static
 * initialisation: first the info object, then the class ID, then six command IDs in declaration
 * order. Public methods call Private* helpers over the base DB_* operations, and a rejected change
 * returns RollbackTransaction's result. Unlike ClassLine, null lists are rejected up front,
 * GetKeyList appends rather than overwrites, and GetAllDatas copies every record into a map.
 */
using System;
using System.Windows.Forms;
using System.IO;


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.Engine;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassWallLine : CBaseClass
    {
        #region 생성자
        public ClassWallLine()
        {

        }

        ~ClassWallLine()
        {

        }//~ClassWallLine().....
        #endregion

        #region 클래스 정보, 명령어 반환
        public static ClassWallLineInfo m_ClassInfo = new ClassWallLineInfo();
        /// <summary>
        /// This field must follow m_ClassInfo and come before the command fields, because static
        /// initialisers run in textual order and each RegisterClassCmd below needs this ID.
        /// </summary>
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo); //Class 등록

        public static int UR_WALLLINE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);  //업무그룹별 Min값
        public static int UR_WALLLINE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLLINE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLLINE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLLINE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_WALLLINE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public override int GetClassID()
        {
            return ClassWallLine.m_nClassID;
        }

        public override int GetCmdID()
        {
            return ClassWallLine.UR_WALLLINE_CMD;
        }
        #endregion


        #region Get, Read, Write, Add, Modify, Delete...
        public override bool Read(BinaryReader myBinaryReader)
        {
            const string lpszKeyHeader = "WALLLINE";

            long nStartPos = myBinaryReader.BaseStream.Position;
            string strHeader = myBinaryReader.ReadString(); //Read Header

            // A different header means this file has no wall-line block; that counts as success,
            // not as an error; the reader goes back to the header for the next block.
            if (strHeader != lpszKeyHeader)
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;    //읽을 데이터가 없음(데이터 클래스가 없는 파일)
            }

            // Each record is an Int32 key followed by whatever WallLine.Read consumes, matching
            // what Write emits per entry.
            int nCount = myBinaryReader.ReadInt32();

            DataWallLine pDBData = null;
            try
            {
                for (int nIdx = 0; nIdx < nCount; nIdx++)
                {
                    pDBData = new DataWallLine();
                    pDBData.m_key = myBinaryReader.ReadInt32();

                    pDBData.m_data = WallLine.Read(myBinaryReader);

                    // A key of 0 read from the file is replaced by a pool-issued key inside
                    // PrivateAdd.
                    if (!PrivateAdd(pDBData))
                    {
                        throw new System.ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception, whether from a short stream, bad WallLine data or the throw after
                // a rejected insert, becomes one message box and a false result; records this call
                // already added are not removed here.
                if (e != null)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(@"Error occused while reading WallLine!"), @"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            return true;
        }


        public override bool Write(BinaryWriter myBinaryWriter)
        {
            const string lpszKeyHeader = "WALLLINE";

            DB_CData pDBData = null;

            // The count is written before the records because Read loops exactly that many times;
            // an empty store writes the header and a count of 0.
            int nCount = GetCount();

            myBinaryWriter.Write(lpszKeyHeader);   // 일단 파일에 속할 데이터 종류에 대한 헤더 부분을 파일에 쓴다
            myBinaryWriter.Write(nCount);               // 전체 데이터 갯수
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if(pDBData !=null)
                {
                    DataWallLine pData = (DataWallLine)pDBData;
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
        /// Insert-or-replace by key: an existing key goes through PrivateModify with a key-only old
        /// record, and a new one goes through PrivateAdd. With Key 0 and no record 0, PrivateAdd
        /// chooses a key, which stays inside pData.
        /// </summary>
        public bool Add(int Key, WallLine rData)
        {
            DataWallLine pData = new DataWallLine(Key, rData);

            // 동일한 key가 있는지 check
            if (PrivateExist(Key))
            {
                DataWallLine pDataOld = new DataWallLine(Key);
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
        /// Null and empty lists return false. Keys are deleted in list order with one reused
        /// DataWallLine, and the first rejected key stops the loop and returns
        /// RollbackTransaction's result.
        /// </summary>
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null)
            {
                return false;
            }

            int nSize = raKey.Count;
            if (nSize <= 0)
            {
                return false;
            }

            DataWallLine pData = new DataWallLine();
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
        /// On a miss rData is left as it was; on success it receives the record that PrivateGet
        /// filled in.
        /// </summary>
        public bool Get(int Key, ref WallLine rData)
        {
            DataWallLine pData = new DataWallLine(Key);
            if (!PrivateGet(pData))
            {
                return false;
            }
            rData = pData.m_data;
            return true;
        }//Get().........


        /// <summary>
        /// Needs both arguments, looks up only the keys given and skips missing ones. It returns
        /// paData.Count rather than the number of keys found.
        /// </summary>
        public int GetList(T_Key_List paKey, ref T_WallLine_List paData)
        {
            if (paKey == null || paData == null)
            {
                return 0;
            }

            WallLine
                pData = null;

            for (int i = 0; i < paKey.Count; i++)
            {
                bool bResult = Get(paKey[i], ref pData);

                if (bResult)
                {
                    paData[paKey[i]] = pData;
                }
            }
            return paData.Count;
        }//GetList().....



        /// <summary>
        /// Appends every stored key to raKey and sorts the whole list, so keys already in raKey are
        /// kept and mixed in, while the return value counts only the appended keys. Example: raKey
        /// [7] with stored keys 3 and 9 becomes [3, 7, 9] and returns 2.
        /// </summary>
        public int GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            int nCount = 0;

            DB_CData pDBData = new DataWallLine();
            int pos = GetStartData();

            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if (pDBData != null)
                {
                    DataWallLine pData = (DataWallLine)pDBData;
                    raKey.Add(pData.m_key);
                    nCount++;
                }
            }
            raKey.Sort();
            return nCount;
        }//GetKeyList.....


        /// <summary>
        /// Adds each stored key and WallLine to mapData, skipping null entries from the walk, and
        /// returns mapData.Count, so entries the map held before the call are counted too.
        /// </summary>
        public int GetAllDatas(ref T_WallLine_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }

            DB_CData pDBData = new DataWallLine();
            int pos = GetStartData();

            while (pos > 0)
            {
                GetNextData(ref pos, ref pDBData);
                if(pDBData !=null)
                {
                    DataWallLine pData = (DataWallLine)pDBData;
                    mapData.Add(pData.m_key, pData.m_data);
                }
            }
            
            return mapData.Count;
        }//GetAllDatas().....

        /// <summary>
        /// Returns false while the pool's m_pList is null; otherwise the key's list comes from
        /// m_pList.GetList.
        /// </summary>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolWallLine pDataPool = (DataPoolWallLine)m_pDataPool;
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }



        public int GetStartData()
        {
            return DB_GetStart();
        }

        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
        #region PrivateFunction
        /// <summary>
        /// Null input returns false. Key 0 asks the pool's GetStartNum for a key, which is written
        /// back into pDBData. Because || short-circuits, RollbackTransaction runs only when
        /// DB_Insert fails, and its result becomes the return value.
        /// </summary>
        internal bool PrivateAdd(DataWallLine pDBData)
        {
            if (pDBData == null)
            {
                return false;
            }
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolWallLine)m_pDataPool).GetStartNum();
            }

            return DB_Insert(pDBData) || RollbackTransaction();
        }//PrivateAdd().....

        internal bool PrivateDel(DataWallLine pDBData)
        {
            return DB_Delete(pDBData);
        }//PrivateDel().....

        internal bool PrivateModify(DataWallLine pDBDataOld, DataWallLine pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }//PrivateModify().....

        internal bool PrivateGet(DataWallLine pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }//Get().....

        /// <summary>
        /// Uses a throwaway DataWallLine so that the lookup fills no caller object.
        /// </summary>
        internal bool PrivateExist(int Key)
        {
            DataWallLine pData = new DataWallLine(Key);
            return DB_Get(pData);
        }//PrivateExist()...

        //if return value == false : error occure and progress break out
        internal bool OnPrivateDel(DataWallLine pDBData)
        {            
            return true;
        }//OnPrivateDel().....
        #endregion
    }//class ClassWallLine....
}//namespace
