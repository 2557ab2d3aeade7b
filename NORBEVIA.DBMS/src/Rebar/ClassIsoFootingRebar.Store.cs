/*
 * Front end for IsoFootingRebar records held in a DataPoolIsoFootingRebar, registered with
 * DB_CClassInfo like the beam text class. Public calls map to the base DB_ operations: an existing
 * key is replaced on add, and RollbackTransaction runs after a failed step. This class also saves
 * its records. Write emits the header string ISOFOOTINGREBAR, then a record count, then each int
 * key with its IsoFootingRebar data, and Read expects exactly that layout back.
 */
#define _MIX_HASH
using System;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	internal class ClassIsoFootingRebar : CBaseClass
	{
		public ClassIsoFootingRebar()
		{
		}

		~ClassIsoFootingRebar()
		{
		}

		// 静态对象，以供该类的实例使用（管理数据实例），全局唯一！
		public static ClassIsoFootingRebarInfo m_ClassInfo = new ClassIsoFootingRebarInfo();

		// 用于向DataRegister注册本类
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		// 保留的命令
		public static int UR_ISOFOOTINGREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		// 以下的命令标识是本实例向数据池发送命令的命令标识
		// 单数据命令
		public static int UR_ISOFOOTINGREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 添加单个数据命令
		public static int UR_ISOFOOTINGREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 删除单个数据命令
		public static int UR_ISOFOOTINGREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 修改单个数据命令 - 存储数据命令
		public static int UR_ISOFOOTINGREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 修改单个数据命令 - 被修改的数据命令
		public static int UR_ISOFOOTINGREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		// 得到本数据类实例的类型标识
		public override int GetClassID()
		{
			// Static initializers run in textual order, so registration sees m_ClassInfo and the
			// command IDs are taken in declared order.
			return m_nClassID;
		}

		// 得到本数据对象实例可以处理的命令的基值
		public override int GetCmdID()
		{
			return UR_ISOFOOTINGREBAR_CMD;
		}

		#region 文件输入/输出 动作函数
		public override bool Read(BinaryReader myBinaryReader)
		{
			#region read text
			string szText = myBinaryReader.ReadString();
			// A different header means no section for this class; true is returned, but the header
			// string has already been consumed from the stream.
			if (szText != "ISOFOOTINGREBAR")
			{
				return true;
			}

			// Holds the record count; it must equal the number of records Write emitted, or the
			// reader falls out of step.
			int nFileSize = myBinaryReader.ReadInt32();

			DataIsoFootingRebar pDBData = null;

			try
			{
				for (int i = 0; i < nFileSize; i++)
				{
					// The stored key goes through Const.ConvertEntityKey; if that yields 0,
					// PrivateAdd gives the record a new key from the pool.
					pDBData = new DataIsoFootingRebar();

					// 读出Key值
					pDBData.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());

					// 读出对象数据
					pDBData.m_data = IsoFootingRebar.Read(myBinaryReader);

					// 读取解析后添加数据
					if (!PrivateAdd(pDBData))
					{
						// A failed add is turned into an exception so the catch below reports it.
						throw new ArgumentNullException(pDBData.ToString());
					}
				}
			}
			catch (Exception e)
			{
				if (e != null)
				{
					// Any exception, including EndOfStreamException from a short stream, shows an
					// error box and makes Read return false.
					MessageBox.Show(string.Format("Error occused while reading DataIsoFootingRebar!"), "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);							
				}

				return false;
			}

			return true;
			#endregion
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;
			// The count is taken before the walk and written ahead of the records, so it must
			// match how many the loop writes.
			int nCount = GetCount();
			// 写文件头
			myBinaryWriter.Write(@"ISOFOOTINGREBAR");
			myBinaryWriter.Write(nCount);

			// 得到起始数据
			int nPos = GetStartData();
			while (nPos > 0)
			{
				// 读取下一个数据
				GetNextData(ref nPos, ref pDBData);

				// 写实体数据
				if (pDBData != null)
				{
					DataIsoFootingRebar pDB = (DataIsoFootingRebar)pDBData;

					// Keys are written as they are, without the conversion Read applies.
					myBinaryWriter.Write(pDB.m_key);

					// 写实体数据
					pDB.m_data.Write(myBinaryWriter);
				}
			}

			return true;
		}
		#endregion

		#region 本类操作数据的接口函数
		// 检查符合关键码的数据是否存在
		public bool Exist(int Key)
		{
			return PrivateExist(Key);
		}

		// 添加一个数据
		public bool Add(int Key, IsoFootingRebar rData)
		{
			DataIsoFootingRebar pDBData = new DataIsoFootingRebar(Key, rData);

			// Existing key goes through PrivateModify against a key-only record; a new key goes
			// through PrivateAdd.
			if (PrivateExist(Key))
			{
				// update exit data if operation add with same key;
				DataIsoFootingRebar pDBDataTemp = new DataIsoFootingRebar(Key);
				if (!PrivateModify(pDBDataTemp, pDBData))
				{
					// 回滚操作
					return base.RollbackTransaction();
				}
			}
			else
			{
				// 添加数据
				if (!PrivateAdd(pDBData))
				{
					// 回滚操作
					return base.RollbackTransaction();
				}
			}

			return true;
		}

		// 删除一个数据
		public bool Del(int Key)
		{
			T_Key_List raKey = new T_Key_List();
			raKey.Add(Key);

			return Del(raKey);
		}

		// 删除数据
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

			DataIsoFootingRebar pDBData = new DataIsoFootingRebar();

			int i = 0;
			// Deletes stop at the first failure, whose rollback result is returned; one record
			// object is reused for every key.
			for (i = 0; i < nCount; i++)
			{
				pDBData.m_key = raKey[i];

				// 删除数据
				if (!PrivateDel(pDBData))
				{
					// 回滚操作
					return base.RollbackTransaction();
				}
			}

			return true;
		}

		// 得到实体个数
		public int GetCount()
		{
			return DB_GetCount();
		}

		// 获取一个数据
		public bool Get(int Key, ref IsoFootingRebar rData)
		{
			DataIsoFootingRebar pDBData = new DataIsoFootingRebar(Key);

			// 读取数据
			if (!PrivateGet(pDBData))
			{
				return false;
			}

			rData = pDBData.m_data;

			return true;
		}

		// 获得符合的数据集
		public int GetList(T_Key_List paKey, ref T_IsoFootingRebar_List paData)
		{
			// Found records go into paData by key; the result is paData.Count, including entries
			// it held before the call.
			if (paKey == null || paKey.Count == 0 || paData == null)
			{
				return 0;
			}

			IsoFootingRebar rfoData = null;

			for (int i = 0; i < paKey.Count; i++)
			{
				// 读取数据
				bool bRtnVal = Get(paKey[i], ref rfoData);
				if (bRtnVal == true)
				{
					paData[paKey[i]] = rfoData;
				}
			}

			return paData.Count;
		}

		// 获得所有数据的Key集合
		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)
			{
				return 0;
			}

			int nCount = 0;

			DB_CData pDBData = new DataIsoFootingRebar();

			// 得到起始数据
			int nPos = GetStartData();
			while (nPos > 0)
			{
				// 读取下一个数据
				GetNextData(ref nPos, ref pDBData);

				if (pDBData != null)
				{
					DataIsoFootingRebar pDB = (DataIsoFootingRebar)pDBData;

					raKey.Add(pDB.m_key);
					nCount++;
				}
			}

			// Keys are sorted ascending; the return value is the number of keys added.
			raKey.Sort();

			return nCount;
		}

		// 得到所有数据存到Map里
		public int GetAllDatas(ref T_IsoFootingRebar_Map mapData)
		{
			if (mapData == null)
			{
				return 0;
			}

			DB_CData pDBData = new DataIsoFootingRebar();

			// 得到起始数据
			int nPos = GetStartData();
			while (nPos > 0)
			{
				// 读取下一个数据
				GetNextData(ref nPos, ref pDBData);

				if (pDBData != null)
				{
					DataIsoFootingRebar pDB = (DataIsoFootingRebar)pDBData;
					mapData.Add(pDB.m_key, pDB.m_data);
				}
			}

			return mapData.Count;
		}

		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// False when the pool has not built its key list yet; the pool creates it on its first
			// Add.
			DataPoolIsoFootingRebar DataPoolIsoFootingRebarTemp = (DataPoolIsoFootingRebar)(m_pDataPool);
			if (DataPoolIsoFootingRebarTemp.m_pList == null)
				return false;
			return DataPoolIsoFootingRebarTemp.m_pList.GetList(Key, ref rpList);
		}

		// 得到实体数据起点
		public int GetStartData()
		{
			return DB_GetStart();
		}

		// 得到下一个实体数据
		public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}

		#endregion

		#region 动作函数
		// 添加操作
		internal bool PrivateAdd(DataIsoFootingRebar pDBData)
		{
			if (pDBData == null)
			{
				return false;
			}

			// Key 0 means assign one: GetStartNum from the pool provides it and it is stored back
			// into the record.
			if (pDBData.m_key == 0)
			{
				pDBData.m_key =	((DataPoolIsoFootingRebar)m_pDataPool).GetStartNum();
			}
			return DB_Insert(pDBData) || RollbackTransaction();
		}

		// 删除操作
		internal bool PrivateDel(DataIsoFootingRebar pDBData)
		{
			return DB_Delete(pDBData);
		}

		// 修改操作
		internal bool PrivateModify(DataIsoFootingRebar pDBDataOld, DataIsoFootingRebar pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		// 获取操作
		internal bool PrivateGet(DataIsoFootingRebar pDBData)
		{
			if (!DB_Get(pDBData))
			{
				return false;
			}

			return true;
		}

		// 存在操作
		internal bool PrivateExist(int Key)
		{
			DataIsoFootingRebar pDBData = new DataIsoFootingRebar(Key);

			return DB_Get(pDBData);
		}

		// 删除操作
		internal bool OnPrivateDel(DataIsoFootingRebar pDBData)
		{
			// Does nothing and always reports success.
			return true;
		}
		#endregion
	}
}
