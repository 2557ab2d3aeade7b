/*
 * Saves, loads and edits Material records, each an integer key mapped to a Material, through the
 * shared data-class framework. ClassMaterial registers its class info and command numbers with
 * DB_CClassInfo when its statics load. Its public methods wrap keys and data in DataMaterial
 * records and pass them to the inherited DB_Insert, DB_Delete, DB_Update and DB_Get calls. Loading
 * reads a tagged section of key and Material pairs and can stop the load when a material's Type
 * doesn't fit the isRCOnly and isSteelOnly flags. Writing walks the stored records from
 * GetStartData while the position stays above 0.
 */
using System;

using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;
using NORBEVIA.Resource;

using System.IO;

namespace DBMS.AppDB.DataClass.Model
{
    class ClassMaterial : CBaseClass
    {
        /// <summary>
        /// Static initializers run top to bottom: the info object is built, then registered to give
        /// m_nClassID, then each command number is registered under that ID.
        /// </summary>
        public static ClassMaterialInfo m_ClassInfo = new ClassMaterialInfo();
        public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

        // 命令号定义
        public static int UR_MATERIAL_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        /// <summary>
        /// Each name takes the value of its own RegisterClassCmd call; GetCmdID reports CMD.
        /// </summary>
        public static int UR_MATERIAL_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_MATERIAL_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_MATERIAL_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_MATERIAL_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
        public static int UR_MATERIAL_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

        public ClassMaterial()
            : base()
        {
        }
        ~ClassMaterial()
        {
        }


        // 虚拟函数
        // 获得类ID
        public override int GetClassID()
        {
            return m_nClassID;
        }

        // 获得命令ID
        public override int GetCmdID()
        {
            return ClassMaterial.UR_MATERIAL_CMD;
        }

        // 读入当前类
        public override bool Read(BinaryReader myBinaryReader)
        {
            // Passing true for both flags turns the type check off: the first branch needs
            // isSteelOnly false and the second needs isRCOnly false.
            return Read(myBinaryReader, true, true);
        }


        /// <summary>
        /// Reads one MATERIAL section: a tag, an Int32 count, then per record an Int32 key and a
        /// Material in its own format.
        /// </summary>
        public bool Read(BinaryReader myBinaryReader, bool isRCOnly, bool isSteelOnly)
        {
            // 读取类标志
            long nStartPos = myBinaryReader.BaseStream.Position;
            if (myBinaryReader.ReadString() != "MATERIAL")
            {
                // A missing tag returns true, and the reader goes back to the tag string.
                myBinaryReader.BaseStream.Position = nStartPos;
                return true;
            }

            // 读取数量
            int nCount = myBinaryReader.ReadInt32();

            // The count is read before the try, so a stream ending there throws to the caller
            // without a message box.
            DataMaterial pData = null;
            try
            {
                for (int i = 0; i < nCount; i++)
                {
                    pData = new DataMaterial();
                    pData.m_key = myBinaryReader.ReadInt32();
                    pData.m_data = Material.Read(myBinaryReader);

                    // Flags true/false require every Material.Type to equal C; false/true require
                    // S; true/true and false/false accept any type.
                    if (isRCOnly && !isSteelOnly)
                    {
                        
                        if (!pData.m_data.Type.Equals("C"))
                        {
                            MessageBox.Show(NORBEVIA.Resource.TC._K("ERROR_RC_ONLY"),
                                "Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // A mismatch shows its message and returns false without an exception,
                            // so the generic error box below is not shown; records read before it
                            // have already gone through PrivateAdd.
                            return false;
                        }
                    }
                    else if (!isRCOnly)
                    {
                        if (isSteelOnly && !pData.m_data.Type.Equals("S"))
                        {
                            MessageBox.Show(NORBEVIA.Resource.TC._K("ERROR_STEEL_ONLY"),
                                "Load Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                    }
                    // A key of 0 gets a pool number inside PrivateAdd; a failed insert throws so
                    // the catch below reports it.
                    if (PrivateAdd(pData) == false)
                    {
                        throw (new System.ArgumentNullException(pData.ToString()));
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception in the loop, such as an early end of stream or a failed insert,
                // gives the generic message and false.
                if(e!=null)
                {
                    MessageBox.Show(string.Format("Error occused while reading Material!"),
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }

            return true;
        }

        // 写出当前类
        public override bool Write(BinaryWriter myBinaryWriter)
        {
            DB_CData pData = null;
            int nCount = GetCount();

            // 数据类标志和数量
            myBinaryWriter.Write("MATERIAL");
            // The count comes from GetCount and is followed by key and Material.Write per record,
            // the order Read expects.
            myBinaryWriter.Write(nCount);

            // 循环写出每一个数据
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataMaterial _pData = (DataMaterial)pData;
                    myBinaryWriter.Write(_pData.m_key);
                    _pData.m_data.Write(myBinaryWriter);
                }
            }

            return true;
        }

        // 存在
        public bool Exist(Int32 Key)
        {
            return PrivateExist(Key);
        }

        // 新增。若已存在，则修改
        public bool Add(Int32 Key, Material rData)
        {
            DataMaterial pData = new DataMaterial(Key, rData);

            // 已存在
            if (PrivateExist(Key))
            {
                // An existing key becomes an update with an old record holding only the key; a new
                // key goes through PrivateAdd, which assigns a number when Key is 0.
                DataMaterial pOldData = new DataMaterial(Key);
                if (PrivateModify(pOldData, pData) == false)
                    return RollbackTransaction();
            }
            else
            {
                if (PrivateAdd(pData) == false)
                    return RollbackTransaction();
            }

            return true;
        }

        // 删除
        public bool Del(Int32 Key)
        {
            T_Key_List aKey = new T_Key_List();
            aKey.Add(Key);
            return (Del(aKey));
        }
        // 删除
        public bool Del(T_Key_List raKey)
        {
            if (raKey == null)
            {
                return false;
            }

            int nCount = raKey.Count;
            if (nCount <= 0)
            {
                return false;
            }

            // One record is reused with its key reset per entry; the first failed delete stops the
            // loop and returns RollbackTransaction's result.
            DataMaterial pData = new DataMaterial();
            // 循环删除每一个数据
            for (int i = 0; i < nCount; i++)
            {
                pData.m_key = raKey[i];

                if (PrivateDel(pData) == false)
                    return RollbackTransaction();
            }

            return true;
        }

        // 取数量
        public int GetCount()
        {
            return DB_GetCount();
        }

        // 取值
        public bool Get(Int32 Key, ref Material rData)
        {
            DataMaterial pData = new DataMaterial(Key);
            // On a miss rData keeps its previous value.
            if (PrivateGet(pData) == false)
            {
                return false;
            }
            rData = pData.m_data;
            return true;
        }

        // 取得Key对应Data值，存储到Data中
        public Int32 GetList(T_Key_List paKey, ref T_Material_List paData)
        {
            //如果Key和Data为空，则返回
            if ((paKey == null) || (paKey.Count == 0) || paData == null) return 0;

            Material pDataTemp = null;
            for (int i = 0; i < paKey.Count; i++)
            {
                //判断paKey[i]是否在数据池中
                if (Get(paKey[i], ref pDataTemp))
                {
                    // Only keys found in the pool are written to paData, and the returned count
                    // includes entries paData held before.
                    paData[paKey[i]] = pDataTemp;//添加到Data中
                }
            }
            return paData.Count;//返回Data的数量
        }

        // 取Key列表
        public Int32 GetKeyList(ref T_Key_List raKey)
        {
            if (raKey == null)
            {
                return 0;
            }

            // Keys are appended to raKey, then the whole list, earlier entries included, is
            // sorted.
            int nCount = 0;
            DB_CData pData = new DataMaterial();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataMaterial _pData = (DataMaterial)pData;
                    raKey.Add(_pData.m_key);
                    nCount++;
                }
            }

            raKey.Sort();
            // Returns the number of keys added.
            return nCount;
        }

        // 取全部数据值
        public Int32 GetAllDatas(ref T_Material_Map mapData)
        {
            if (mapData == null)
            {
                return 0;
            }

            DB_CData pData = new DataMaterial();
            int pos = GetStartData();
            while (pos > 0)
            {
                GetNextData(ref pos, ref pData);
                if (pData != null)
                {
                    DataMaterial _pData = (DataMaterial)pData;
                    // Entries are added to mapData without clearing it first, and the returned
                    // count covers all of it.
                    mapData.Add(_pData.m_key, _pData.m_data);
                }
            }

            return mapData.Count;
        }

        // 取得相关命令列表
        public bool GetAttrList(Int32 Key, ref T_CMD_KEY_LIST rpList)
        {
            DataPoolMaterial pDataPool = (DataPoolMaterial)m_pDataPool;
            // m_pList stays null until the pool has been initialized, which gives false here.
            if (pDataPool.m_pList == null)
                return false;
            return pDataPool.m_pList.GetList(Key, ref rpList);
        }

        // 取始数据个置
        public int GetStartData()
        {
            return DB_GetStart();
        }

        // 取下一个数据
        public void GetNextData(ref int rPos, ref DB_CData pDBData)
        {
            DB_GetNext(ref rPos, ref pDBData);
        }

        //// 内部操作函数
        // 直接增加
        internal bool PrivateAdd(DataMaterial pDBData)
        {
            if (pDBData == null)
                return false;

            // 自动落实编号
            if (pDBData.m_key == 0)
            {
                // The pool's GetStartNum supplies a key for records that arrive with key 0.
                pDBData.m_key = ((DataPoolMaterial)m_pDataPool).GetStartNum();
            }

            if (DB_Insert(pDBData) == false)
            {
                return RollbackTransaction();
            }

            return true;
        }
        // 直接删除
        internal bool PrivateDel(DataMaterial pDBData)
        {
            return DB_Delete(pDBData);
        }

        // 直接修改：对旧数据进行修改
        internal bool PrivateModify(
            DataMaterial pDBDataOld,	// 旧数据（即将被编辑的数据）
            DataMaterial pDBDataNew)	// 新数据（修改之后得到的数据）
        {
            return DB_Update(pDBDataOld, pDBDataNew);
        }

        // 直接修改：得到指定的数据
        internal bool PrivateGet(DataMaterial pDBData)
        {
            if (DB_Get(pDBData) == false)
            {
                return false;
            }
            return true;
        }

        // 是否存在
        internal bool PrivateExist(Int32 Key)
        {
            DataMaterial pDBData = new DataMaterial(Key);
            // Existence is a full DB_Get on a temporary record whose fetched data is dropped.
            return DB_Get(pDBData);
        }

        // 检查是否被占用
        internal bool OnPrivateDel(
            DataMaterial pDBData)
        {
            // Reports every material as free to delete.
            return true;
        }
    }
}
