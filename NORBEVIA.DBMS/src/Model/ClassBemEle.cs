/*
 * Registers a data class and manages a keyed store of BemEle records kept by the base class, with
 * add-or-overwrite, delete, lookup, enumeration and binary save/load. The static class info is
 * registered first, and the resulting class ID is then used to register the command IDs. Public
 * methods wrap each BemEle in a DataBemEle with an Int32 key and pass it to the Private* helpers,
 * which call the base DB_Insert, DB_Delete, DB_Update and DB_Get. Enumeration uses an int cursor
 * from GetStartData, advanced by GetNextData until it is no longer positive. Write emits a
 * "BEMELE" tag, the record count and then key/data pairs, and Read consumes that same layout.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// BemEle 类
    /// </summary>
    internal class ClassBemEle : CBaseClass
    {
        /// <summary>
        /// 类设置信息
        /// </summary>
        public static ClassBemEleInfo m_ClassInfo = new ClassBemEleInfo();
        /// <summary>
        /// 类ID
        /// </summary>
        public static Int32 m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
        /// <summary>
        /// Static initializers run in textual order, so m_nClassID is already assigned when these
        /// command registrations run; moving them above it would pass the default value 0.
        /// </summary>
        public static Int32 UR_BEMELE_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// 数据更新之前的命令 （数据通用命令）
        /// </summary>
        public static Int32 UR_BEMELE_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// 数据更新之前的命令 （新建命令）
        /// </summary>
        public static Int32 UR_BEMELE_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// 数据更新之前的命令 （单数据删除命令）
        /// </summary>
        public static Int32 UR_BEMELE_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// 数据更新之前的命令 （单数据修改命令）
        /// </summary>
        public static Int32 UR_BEMELE_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// 数据更新之后的命令 （单数据修改命令）
        /// </summary>
        public static Int32 UR_BEMELE_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassBemEle()
        {
        }
        ~ClassBemEle()
        {
        }
        /// <summary>
        /// 获得类ID
        /// </summary>
        /// <returns>返回类ID</returns>
        public override int GetClassID()
        {
            return m_nClassID;
        }
        /// <summary>
        /// 获得类命令
        /// </summary>
        public override int GetCmdID()
        {
            // Returns the general data command, not one of the add, delete or modify commands.
            return UR_BEMELE_CMD;
        }
        /// <summary>
        /// 读取类数据
        /// </summary>
        /// <param name="myBinaryReader"></param>
        public override bool Read(BinaryReader myBinaryReader)
        {
            // A section tag other than "BEMELE" is treated as nothing to load and returns true,
            // and the reader goes back to that string for the next section.
            long nStartPos = myBinaryReader.BaseStream.Position;
            if (myBinaryReader.ReadString() != "BEMELE")
            {
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }
            // This count was written by Write from GetCount and sets how many key/data pairs the
            // loop consumes; zero or a negative value loads nothing.
            Int32 nNum = myBinaryReader.ReadInt32();
            DataBemEle pDBData = null;

            try
            {
                for (Int32 i = 0; i < nNum; i++)
                {
                    pDBData = new DataBemEle();
                    // The stored key is the file's Int32 passed through Const.ConvertEntityKey,
                    // while Write writes m_key back without converting it.
                    pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
                    pDBData.m_data = new BemEle();
                    pDBData.m_data.Read(myBinaryReader);
                    // PrivateAdd gives a key of 0 a fresh number from the data pool; a failed
                    // insert throws here so that the catch block reports it, and records added
                    // earlier in this loop are not removed by this method.
                    if (!PrivateAdd(pDBData))
                    {
                        throw new ArgumentNullException(pDBData.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including a stream that ends early, shows the error box and
                // returns false, leaving the reader positioned partway through the section.
                if (e != null)
                {
                    MessageBox.Show(string.Format("Error occused while reading BemEle!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            return true;
        }
        /// <summary>
        /// 保存类数据
        /// </summary>
        /// <param name="myBinaryWriter">数据库文件</param>
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData rData = null;
            // The count goes into the header ahead of the records, and Read uses it as the number
            // of key/data pairs to consume.
            Int32 nCount = GetCount();
            //写文件头部分
            myBinaryWriter.Write("BEMELE");
            myBinaryWriter.Write(nCount);

            int cur = GetStartData();
            // GetNextData moves cur to the next position, and the loop ends once cur is zero or
            // below.
            while (cur > 0)
            {
                GetNextData(ref cur, ref rData);
                if (rData != null)
                {
                    DataBemEle pDBData = (DataBemEle)rData;
                    myBinaryWriter.Write(pDBData.m_key);
                    pDBData.m_data.Write(myBinaryWriter);
                }
            }
            return true;
        }
        /// <summary>
        /// 判断编码为nKey的数据是否存在
        /// </summary>
        /// <param name="Key">编码</param>
        /// <returns>true 存在 ，false 不存在</returns>
        public bool Exist(Int32 Key)
        {
            return PrivateExist(Key);
        }
        /// <summary>
        /// 新建数据
        /// </summary>
        /// <param name="Key">数据编码</param>
        /// <param name="rData">被添加数据</param>
        /// <returns></returns>
        public bool Add(Int32 Key, BemEle rData)
        {
            DataBemEle pDBData = new DataBemEle(Key, rData);
            // An existing key is overwritten rather than rejected, e.g. Add(5, x) when 5 is stored
            // calls DB_Update with a key-only record for 5 and the new record.
            if (PrivateExist(Key))
            {
                DataBemEle pOldData = new DataBemEle(Key);
                if (!PrivateModify(pOldData, pDBData))
                {
                    // The method returns whatever RollbackTransaction returns, not a fixed false.
                    return RollbackTransaction();
                }
            }
            else
            {
                if (!PrivateAdd(pDBData))
                {
                    return RollbackTransaction();
                }
            }
            return true;
        }
        /// <summary>
        /// 删除编码为Key的数据
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public bool Del(Int32 Key)
        {
            // The single key is wrapped in a one-element list so that both overloads share the
            // same delete path.
            T_Key_List list = new T_Key_List();
            list.Add(Key);
            return Del(list);
        }
        /// <summary>
        /// 删除编码在raKey里面的数据
        /// </summary>
        /// <param name="raKey">编码</param>
        /// <returns></returns>
        public bool Del(T_Key_List raKey)
        {
            // A null or empty key list reports false even though nothing was attempted.
            if (raKey == null)
            {
                return false;
            }
            Int32 nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }
            // One record is reused for every key, and only m_key changes; the first failed delete
            // stops the loop and returns the rollback result.
            DataBemEle pDBData = new DataBemEle();
            for (Int32 i = 0; i < nCount; i++)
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
        /// 获得总数
        /// </summary>
        /// <returns>数据总数</returns>
        public Int32 GetCount()
        {
            return DB_GetCount();
        }
        /// <summary>
        /// 根据编号获取数据
        /// </summary>
        /// <param name="Key">编号</param>
        /// <param name="rData">数据</param>
        /// <returns>true 有，false 无</returns>
        public bool Get(Int32 Key, ref BemEle rData)
        {
            // The lookup record carries only the key, and PrivateGet fills in m_data on a hit; on
            // a miss rData is left unchanged.
            DataBemEle pDBData = new DataBemEle(Key);
            if (!PrivateGet(pDBData))
            {
                return false;
            }
            rData = pDBData.m_data;
            return true;
        }
        /// <summary>
        /// 根据编码表获取数据列表
        /// </summary>
        /// <param name="paKey">编码表</param>
        /// <param name="paData">数据表</param>
        /// <returns></returns>
        public Int32 GetList(T_Key_List paKey, ref T_BemEle_List paData)
        {
            // A null or empty key list, or a null output table, returns 0 without touching paData.
            if (paKey == null)
            {
                return 0;
            }

            if (paKey.Count == 0)
            {
                return 0;
            }

            if (paData == null)
            {
                return 0;
            }

            BemEle rData = null;

            for (Int32 i = 0; i < paKey.Count; i++)
            {
                Boolean rBool = Get(paKey[i], ref rData);
                if (rBool == true)
                {
                    // Keys that are not found are skipped, and the indexer overwrites any entry
                    // already stored under the same key.
                    paData[paKey[i]] = rData;
                }
            }

            // The count includes entries paData held before the call, e.g. 2 existing entries plus
            // 3 new keys found returns 5.
            return paData.Count;
        }
        /// <summary>
        /// 获取所有编码列表
        /// </summary>
        /// <param name="raKey">编码表</param>
        /// <returns></returns>
        public Int32 GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }

            Int32 nCount = 0;
            // This initial object is only a starting value, since GetNextData assigns rData on
            // each step.
            DB_CData rData = new DataBemEle();
            int cur = GetStartData();
            while (cur > 0)
            {
                GetNextData(ref cur, ref rData);
                if (rData != null)
                {
                    DataBemEle pDBData = (DataBemEle)rData;
                    raKey.Add(pDBData.m_key);
                    nCount++;
                }
            }
            // New keys are appended after anything raKey already holds and the whole list is
            // sorted, but nCount counts only the keys added in this call.
            raKey.Sort();
            return nCount;
        }
        /// <summary>
        /// 获得所有数据Map表
        /// </summary>
        /// <param name="mapData">编码-数据 字典</param>
        /// <returns>数据个数</returns>
        public Int32 GetAllDatas(ref T_BemEle_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }
            DB_CData rData = new DataBemEle();
            int cur = GetStartData();
            while (cur > 0)
            {
                GetNextData(ref cur, ref rData);
                if (rData != null)
                {
                    DataBemEle pDBData = (DataBemEle)rData;
                    mapData.Add(pDBData.m_key, pDBData.m_data);
                }
            }
            // As in GetList, the returned count includes entries mapData held before the call.
            return mapData.Count;
        }
        /// <summary>
        /// 根据编码获得属性列表
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="rpList"></param>
        /// <returns></returns>
        public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            // The cast assumes the base data pool is a DataPoolBemEle; if its attribute list is
            // absent the method returns false, and otherwise the list fills rpList for Key.
            DataPoolBemEle dataPool = (DataPoolBemEle)m_pDataPool;
            if (dataPool.m_pList == null)
                return false;
            return dataPool.m_pList.GetList(Key, ref rpList);
        }
        /// <summary>
        /// 获得开始位置，配合下面的函数实现遍历
        /// </summary>
        /// <returns></returns>
        public Int32 GetStartData()
        {
            return DB_GetStart();
        }
        /// <summary>
        /// 获得下一项数据指针
        /// </summary>
        /// <param name="rPos">[in,out]开始位置,[out]下一项位置</param>
        /// <param name="pDBData">返回指向指针</param>
        public void GetNextData(ref Int32 rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        internal bool PrivateAdd(DataBemEle pDBData)
        {

            if (pDBData == null)
            {
                return false;
            }

            // A key of 0 means a new key is needed: the pool's GetStartNum supplies it and it is
            // written back into the caller's record before insertion.
            if (pDBData.m_key == 0)
            {
                pDBData.m_key = ((DataPoolBemEle)m_pDataPool).GetStartNum();
            }

            // A failed insert returns the RollbackTransaction result, which Read then treats as an
            // error.
            if (!DB_Insert(pDBData))
            {
                return RollbackTransaction();
            }
            return true;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        internal bool PrivateDel(DataBemEle pDBData)
        {

            // Delete, modify and get are thin wrappers that turn the base call's result into this
            // class's bool.
            if (!DB_Delete(pDBData))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="pDBDataOld"></param>
        /// <param name="pDBDataNew"></param>
        /// <returns></returns>
        internal bool PrivateModify(DataBemEle pDBDataOld, DataBemEle pDBDataNew)
        {

            if (!DB_Update(pDBDataOld, pDBDataNew))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        internal bool PrivateGet(DataBemEle pDBData)
        {

            if (!DB_Get(pDBData))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        internal bool PrivateExist(Int32 Key)
        {
            // Existence is checked with a full DB_Get on a key-only record, so it does the same
            // lookup work as Get.
            DataBemEle pDBData = new DataBemEle(Key);
            return DB_Get(pDBData);
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="pDBData"></param>
        /// <returns></returns>
        internal bool OnPrivateDel(DataBemEle pDBData)
        {

            return true;
        }
    }
}
