/*
 * Front end for the beam text records kept in a DataPoolBeamGenText. It registers itself and its
 * command IDs with DB_CClassInfo when the type is first used, and turns add, delete, get and
 * listing calls into the base class DB_ operations on that pool. Adding an existing key becomes a
 * modify, and a failed step ends in RollbackTransaction. Read and Write touch no bytes, so this
 * class carries none of these records in the binary stream.
 */
#define _MIX_HASH
using System;
using System.IO;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	internal class ClassBeamGenText : CBaseClass
	{
		public ClassBeamGenText()
		{
		}

		~ClassBeamGenText()
		{
		}

		// 静态对象，以供该类的实例使用（管理数据实例），全局唯一！
		public static ClassBeamGenTextInfo m_ClassInfo = new ClassBeamGenTextInfo();

		// 用于向DataRegister注册本类
		public static int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);

		// 保留的命令
		public static int UR_BEAMGENTEXT_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		// 以下的命令标识是本实例向数据池发送命令的命令标识
		// 单数据命令
		public static int UR_BEAMGENTEXT_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 添加单个数据命令
		public static int UR_BEAMGENTEXT_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 删除单个数据命令
		public static int UR_BEAMGENTEXT_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 修改单个数据命令 - 存储数据命令
		public static int UR_BEAMGENTEXT_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		// 修改单个数据命令 - 被修改的数据命令
		public static int UR_BEAMGENTEXT_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		// 得到本数据类实例的类型标识
		public override int GetClassID()
		{
			// Static initializers run in textual order, so m_ClassInfo exists before it is
			// registered and the command IDs are registered in their declared order.
			return m_nClassID;
		}

		// 得到本数据对象实例可以处理的命令的基值
		public override int GetCmdID()
		{
			return UR_BEAMGENTEXT_CMD;
		}

		#region 文件输入/输出 动作函数
		public override bool Read(BinaryReader myBinaryReader)
		{

			// Returns true without consuming anything from the stream.
			return true;
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			return true;
		}
		#endregion

		#region 本类操作数据的接口函数
		// 添加一个数据
		public bool Add(int Key, BeamGenText rData)
		{
			DataBeamGenText pDBData = new DataBeamGenText(Key, rData);

			// Existing key: replaced through PrivateModify, with a key-only record naming the old
			// entry; new key: goes through PrivateAdd.
			if (PrivateExist(Key))
			{
				// update exit data if operation add with same key;
				DataBeamGenText pDBDataTemp = new DataBeamGenText(Key);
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

			// One record is reused with only its key changed per pass; the loop stops at the first
			// failed delete and returns the rollback result.
			DataBeamGenText pDBData = new DataBeamGenText();

			int i = 0;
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
		public bool Get(int Key, ref BeamGenText rData)
		{
			DataBeamGenText pDBData = new DataBeamGenText(Key);

			// 读取数据
			if (!PrivateGet(pDBData))
			{
				return false;
			}

			rData = pDBData.m_data;

			return true;
		}

		// 获得符合的数据集
		public int GetList(T_Key_List paKey, ref T_BeamGenText_List paData)
		{
			// Found records are stored in paData by key, overwriting entries already there; the
			// result is paData.Count, so earlier entries count too. Example: paData holds 2, three
			// keys are asked, one new one is found, result 3.
			if (paKey == null || paKey.Count == 0 || paData == null)
			{
				return 0;
			}

			BeamGenText rfoData = null;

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

			// Walks the pool from GetStartData while the position is positive, with GetNextData
			// advancing it. Keys are appended after whatever raKey already holds, then the whole
			// list is sorted; the return counts only keys added here.
			DB_CData pDBData = new DataBeamGenText();

			// 得到起始数据
			int nPos = GetStartData();
			while (nPos > 0)
			{
				// 读取下一个数据
				GetNextData(ref nPos, ref pDBData);

				if (pDBData != null)
				{
					DataBeamGenText pDB = (DataBeamGenText)pDBData;

					raKey.Add(pDB.m_key);
					nCount++;
				}
			}

			raKey.Sort();

			return nCount;
		}

		// 得到所有数据存到Map里
		public int GetAllDatas(ref T_BeamGenText_Map mapData)
		{
			if (mapData == null)
			{
				return 0;
			}

			DB_CData pDBData = new DataBeamGenText();

			// 得到起始数据
			int nPos = GetStartData();
			while (nPos > 0)
			{
				// 读取下一个数据
				GetNextData(ref nPos, ref pDBData);

				if (pDBData != null)
				{
					DataBeamGenText pDB = (DataBeamGenText)pDBData;
					mapData.Add(pDB.m_key, pDB.m_data);
				}
			}

			return mapData.Count;
		}

		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			// False means the pool has not built its key list yet, which it does on its first Add.
			DataPoolBeamGenText DataPoolBeamGenTextTemp = (DataPoolBeamGenText)(m_pDataPool);
			if (DataPoolBeamGenTextTemp.m_pList == null)
				return false;
			return DataPoolBeamGenTextTemp.m_pList.GetList(Key, ref rpList);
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
		internal bool PrivateAdd(DataBeamGenText pDBData)
		{
			if (pDBData == null)
			{
				return false;
			}

			// Key 0 asks for a new key: the pool's GetStartNum supplies one and it is written back
			// into pDBData, so the caller sees it.
			if (pDBData.m_key == 0)
			{
				pDBData.m_key =	((DataPoolBeamGenText)m_pDataPool).GetStartNum();
			}
			return DB_Insert(pDBData) || RollbackTransaction();
		}

		// 删除操作
		internal bool PrivateDel(DataBeamGenText pDBData)
		{
			return DB_Delete(pDBData);
		}

		// 修改操作
		internal bool PrivateModify(DataBeamGenText pDBDataOld, DataBeamGenText pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		// 获取操作
		internal bool PrivateGet(DataBeamGenText pDBData)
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
			DataBeamGenText pDBData = new DataBeamGenText(Key);

			return DB_Get(pDBData);
		}

		// 删除操作
		internal bool OnPrivateDel(DataBeamGenText pDBData)
		{
			return true;
		}
		#endregion
	}
}
