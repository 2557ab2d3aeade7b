/*
 * Manages the girder grouping records of one data class, each an int key paired with a
 * GirderGroupingInfo, stored in the data pool that the CBaseClass DB_ helpers reach. Static
 * initializers register the class info and then six command IDs, and the pool's DoCmd compares
 * incoming commands against those IDs. Read and Write move all records to and from a binary block
 * marked by a header string. The public Add, Del, Get and list methods go through the Private
 * helpers, which call DB_Insert, DB_Delete, DB_Update and DB_Get. Enumeration takes a position
 * from GetStartData and lets GetNextData advance it while it stays positive.
 */
using DBMS.AppDB.DataClass.Types;
using System;
using System.IO;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// 异形梁组信息类（数据管理） 默认的异形梁组组标记为梁构件号（连续梁跨组号为-nGirderID）
    /// </summary>
    internal class ClassGirderGroupingInfo : CBaseClass
    {
        public static ClassGirderGroupingInfoInfo m_ClassInfo = new ClassGirderGroupingInfoInfo();

        /// <summary>
        /// Static initializers run in textual order, so m_ClassInfo must be declared above this
        /// line and the class ID above the command registrations; reordering them would register a
        /// null class info or class ID 0.
        /// </summary>
        public static Int32 m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        public static Int32 UR_GIRDERGROUPINGINFO_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        /// <summary>
        /// GetCmdID reports this ID; ADD, DEL, MFD and MFS are the ones
        /// DataPoolGirderGroupingInfo.DoCmd dispatches on.
        /// </summary>
        public static Int32 UR_GIRDERGROUPINGINFO_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public static Int32 UR_GIRDERGROUPINGINFO_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public static Int32 UR_GIRDERGROUPINGINFO_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public static Int32 UR_GIRDERGROUPINGINFO_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public static Int32 UR_GIRDERGROUPINGINFO_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassGirderGroupingInfo()
        {
        }

        ~ClassGirderGroupingInfo()
        {
        }

        public override int GetClassID()
        {
            return m_nClassID;
        }

        public override int GetCmdID()
        {
            return UR_GIRDERGROUPINGINFO_CMD;
        }

        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="myBinaryReader">读取二进制文件句柄</param>
        public override Boolean Read(BinaryReader myBinaryReader)
        {
            //读取文件头
            Int64 nStartPos = myBinaryReader.BaseStream.Position;
            // ReadString consumes whatever tag is there, which is why the position saved just
            // before is needed to put it back.
            String strBlockName = myBinaryReader.ReadString();

            //验证文件头是否正确
            if (strBlockName != "GIRDERGROUPINGINFO")
            {
                //未读到梁组数据文件头，返回true，供其它链表读取数据
                myBinaryReader.BaseStream.Position = nStartPos;
                // A missing block and a block with zero records both return true, so the caller
                // cannot tell them apart.
                return true;
            }

            //读取数据
            Int32 nInfoNum = myBinaryReader.ReadInt32();

            //从文件中读取数据至数据池内
            DataGirderGroupingInfo data = null;
            try
            {
                // The loop trusts the stored count; each record is an Int32 key followed by the
                // bytes GirderGroupingInfo.Read consumes, the same layout Write produces.
                for (Int32 i = 0; i < nInfoNum; i++)
                {
                    //赋值
                    data = new DataGirderGroupingInfo();
                    data.m_key = myBinaryReader.ReadInt32();
                    data.m_data = GirderGroupingInfo.Read(myBinaryReader);

                    // PrivateAdd swaps a stored key of 0 for a generated one; a rejected insert is
                    // turned into an exception so the catch below treats it as a read error.
                    if (!PrivateAdd(data))
                    {
                        throw new ArgumentNullException(data.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                if (e != null)
                {
                    // Any exception, whether from a short stream or a rejected insert, shows one
                    // error box and yields false; records added before the failure are not removed
                    // here.
                    MessageBox.Show(String.Format("Error occused while reading GirderGroupingInfo!"),
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// 写入数据
        /// </summary>
        /// <param name="myBinaryWriter">写入二进制文件句柄</param>
        public override Boolean Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;

            //写入数据
            Int32 nInfoNum = GetCount();

            //写入文件头
            const String strBlockName = "GIRDERGROUPINGINFO";
            // Layout: tag string, Int32 count, then each key and its data block. For keys 5 and -7
            // the stream holds the tag, 2, 5, data, -7, data.
            myBinaryWriter.Write(strBlockName);

            //写入数据
            myBinaryWriter.Write(nInfoNum);

            // The count was taken from GetCount before this walk, and Read relies on it equalling
            // the records emitted; GetNextData advances nPos until it is 0 or less.
            Int32 nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);

                if (pData != null)
                {
                    DataGirderGroupingInfo data = (DataGirderGroupingInfo)pData;
                    myBinaryWriter.Write(data.m_key);
                    data.m_data.Write(myBinaryWriter);

                }
            }

            return true;
        }

        /// <summary>
        /// 是否存在单个梁组属性
        /// </summary>
        /// <param name="Key"> 梁组标号（默认为梁号，连续梁跨为第一跨号的负数）</param>
        public Boolean Exist(Int32 Key)
        {
            return PrivateExist(Key);
        }

        /// <summary>
        /// 增加单个梁组属性
        /// </summary>
        /// <param name="Key"> 梁组标号（默认为梁号，连续梁跨为第一跨号的负数）</param> 
        /// <param name="rData"> 梁组属性 </param>
        public Boolean Add(Int32 Key, GirderGroupingInfo rData)
        {
            //创建数据
            DataGirderGroupingInfo pData = new DataGirderGroupingInfo(Key, rData);

            //判断是否存在
            if (PrivateExist(Key))
            {
                // Add is an upsert: an existing key is replaced through PrivateModify, otherwise
                // PrivateAdd inserts it. The old-value object carries only the key that identifies
                // the entry to replace. Any failure returns RollbackTransaction's result, not a
                // plain false.
                DataGirderGroupingInfo pDataOld = new DataGirderGroupingInfo(Key);

                //存在则修改数据
                if (!PrivateModify(pDataOld, pData))
                {
                    return RollbackTransaction();
                }
            }
            else
            {
                //不存在则增加新数据
                if (!PrivateAdd(pData))
                {
                    return RollbackTransaction();
                }
            }

            return true;
        }

        /// <summary>
        /// 删除单个梁点
        /// </summary>
        /// <param name="Key"> 梁组标号（默认为梁号，连续梁跨为第一跨号的负数）</param>
        public Boolean Del(Int32 Key)
        {
            T_Key_List raKey = new T_Key_List();
            raKey.Add(Key);

            return Del(raKey);
        }

        /// <summary>
        /// 删除多个梁点
        /// </summary>
        /// <param name="raKey">梁点号数组</param>
        public Boolean Del(T_Key_List raKey)
        {
            // A null or empty key list is rejected with false rather than treated as nothing to
            // do.
            if (raKey == null)
                return false;

            Int32 nKeyNum = raKey.Count;

            if (nKeyNum <= 0)
                return false;

            //创建数据
            DataGirderGroupingInfo pData = new DataGirderGroupingInfo();

            //执行所有删除
            for (Int32 i = 0; i < nKeyNum; i++)
            {
                // One record object is reused, with only its key changing on each pass; the loop
                // stops at the first key PrivateDel rejects.
                pData.m_key = raKey[i];

                if (!PrivateDel(pData))
                {
                    return RollbackTransaction();
                }
            }

            return true;
        }

        /// <summary>
        /// 梁点数据总数
        /// </summary>
        public Int32 GetCount()
        {
            return DB_GetCount();
        }

        /// <summary>
        /// 获取梁点数据
        /// </summary>
        /// <param name="Key"> 梁组标号（默认为梁号，连续梁跨为第一跨号的负数）</param>
        /// <param name="rData">梁点数据</param>
        public bool Get(Int32 Key, ref GirderGroupingInfo rData)
        {
            DataGirderGroupingInfo pData = new DataGirderGroupingInfo(Key);

            if (!PrivateGet(pData))
            {
                return false;
            }
            // rData is assigned only on a hit; on a miss it keeps what the caller passed in.
            rData = pData.m_data;

            return true;
        }

        /// <summary>
        /// 获取多个梁组属性
        /// </summary>
        /// <param name="paKey">梁号数组</param>
        /// <param name="paData">梁组属性数组</param>
        public int GetList(T_Key_List paKey, ref T_GirderGroupingInfo_List paData)
        {
            if (paKey == null || paKey.Count == 0 || paData == null)
                return 0;

            //获取所有选中的点
            GirderGroupingInfo data = null;
            for (Int32 i = 0; i < paKey.Count; i++)
            {
                bool bResult = Get(paKey[i], ref data);
                if (bResult)
                {
                    paData[paKey[i]] = data;
                }
            }

            // Missing keys are skipped, and the count includes entries paData already held: with
            // an empty paData and keys 3, 4, 9 where 9 is absent, the result is 2.
            return paData.Count;
        }

        /// <summary>
        /// 获得所有数据KEY
        /// </summary>
        /// <param name="raKey">梁号数组</param>
        /// <returns>返回数据量</returns>
        public Int32 GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }
            Int32 nNum = 0;
            DB_CData pData = new DataGirderGroupingInfo();

            Int32 nPos = GetStartData();
            while (nPos > 0 )
            {
                GetNextData(ref nPos, ref pData);

                if (pData != null)
                {
                    DataGirderGroupingInfo data = (DataGirderGroupingInfo)pData;
                    raKey.Add(data.m_key);
                    nNum++;
                }
            }
            //sort
            raKey.Sort();

            // Keys are appended and the whole list is sorted, but the return counts only the
            // appended ones: a list holding 1 key before a walk over 3 records ends with 4 entries
            // and returns 3.
            return nNum;
        }

        /// <summary>
        /// 获得所有数据哈希表
        /// </summary>
        /// <param name="mapData">异形梁组属性哈希表</param>
        /// <returns>返回数据量</returns>
        public int GetAllDatas(ref T_GirderGroupingInfo_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }

            DB_CData pData = new DataGirderGroupingInfo();

            Int32 nPos = GetStartData();
            while (nPos > 0)
            {
                GetNextData(ref nPos, ref pData);

                if (pData != null)
                {
                    DataGirderGroupingInfo data = (DataGirderGroupingInfo)pData;
                    mapData.Add(data.m_key, data.m_data);
                }
            }

            // The return is the map's total count, including entries it had before the call.
            return mapData.Count;
        }

        /// <summary>
        /// 获取属性列表（暂不使用）
        /// </summary>
        /// <param name="Key">梁组标号（默认为梁号，连续梁跨为第一跨号的负数）</param>
        /// <param name="rpList">返回属性列表</param>
        public Boolean GetAttrList(Int32 Key, ref T_CMD_KEY_LIST rpList)
        {
            // m_pList is created by the pool's Initialize, which the first pool Add runs, so
            // before any record exists this returns false.
            DataPoolGirderGroupingInfo aDataPool = (DataPoolGirderGroupingInfo)m_pDataPool;
            if (aDataPool.m_pList == null)
                return false;
            return aDataPool.m_pList.GetList(Key, ref rpList);
        }

        /// <summary>
        /// 获得数据池首地址
        /// </summary>
        public Int32 GetStartData()
        {
            // 0 is returned while the pool has no map yet, so every while (nPos > 0) walk in this
            // class ends at once.
            return DB_GetStart();
        }

        /// <summary>
        /// 获得下一地址数据
        /// </summary>
        /// <param name="rPos">地址</param>
        /// <param name="pDBData">返回梁点数据</param>
        public void GetNextData(ref Int32 rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        /// <summary>
        /// Private增加接口（暂不公开）
        /// 事务操作中，提交阶段执行相应的操作
        /// </summary>
        /// <param name="pDBData">梁点数据</param>
        internal Boolean PrivateAdd(DataGirderGroupingInfo pDBData)
        {
            //检验参数
            if (pDBData == null)
                return false;

            //为新数据自动生成ID
            if (pDBData.m_key == 0)
            {
                // Key 0 means "assign one": the pool's GetStartNum supplies it and the caller's
                // object is updated in place, so the record carries the generated key afterwards.
                pDBData.m_key = ((DataPoolGirderGroupingInfo)m_pDataPool).GetStartNum();
            }

            // RollbackTransaction runs only when DB_Insert fails, because || stops at the first
            // true.
            return (DB_Insert(pDBData) || RollbackTransaction());
        }

        /// <summary>
        /// Private删除接口（暂不公开）
        /// 事务操作中，提交阶段执行相应的操作
        /// </summary>
        /// <param name="pDBData">梁点数据</param>
        internal Boolean PrivateDel(DataGirderGroupingInfo pDBData)
        {
            return DB_Delete(pDBData);
        }

        /// <summary>
        /// Private修改接口（暂不公开）
        /// 事务操作中，提交阶段执行相应的操作
        /// </summary>
        /// <param name="pDBDataOld">旧梁点数据</param>
        /// <param name="pDBDataNew">新梁点数据</param> 
        internal Boolean PrivateModify(DataGirderGroupingInfo pDBDataOld, DataGirderGroupingInfo pDBDataNew)
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }

        /// <summary>
        /// Private读取数据接口（暂不公开）
        /// 事务操作中，提交阶段执行相应的操作
        /// </summary>
        /// <param name="pDBData">梁点数据</param>
        internal Boolean PrivateGet(DataGirderGroupingInfo pDBData)
        {
            if (!DB_Get(pDBData))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Private读取数据接口（暂不公开）
        /// 事务操作中，提交阶段执行相应的操作
        /// </summary>
        /// <param name="Key">梁点号</param>
        internal Boolean PrivateExist(Int32 Key)
        {
            DataGirderGroupingInfo pData = new DataGirderGroupingInfo(Key);
            // A throwaway record holds the key; DB_Get may fill its data, but only the boolean is
            // kept.
            return DB_Get(pData);
        }

        internal Boolean OnPrivateDel(DataGirderGroupingInfo pDBData)
        {
            return (true);
        }
    }
}
