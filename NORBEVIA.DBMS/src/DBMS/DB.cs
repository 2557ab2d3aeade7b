/*
 * Core database types: localized error messages, a packed version number, the DB_CData record
 * base, the abstract class-info factory, and DB_CDataList. DB_CDataList keeps one T_CMD_KEY_LIST
 * per integer key in a CmdKeyListMap. A key's list must be created with AddList before AddListItem
 * or DelListItem can change it.
 */
using System;
using System.IO;
using NORBEVIA.Resource;
namespace DBMS
{
	public class D_DB
	{
		private D_DB()
		{ }

		/// <summary>
		/// Each message is looked up once, by resource key, when the type is first used.
		/// </summary>
		public static string _ERR_FILE_WRITE = TC._K("IDS_DB_ERR_FILE_WRITE");
		public static string _ERR_INVALID_PW = TC._K("IDS_DB_ERR_INVALID_PW");
		public static string _ERR_INVALID_FMT = TC._K("IDS_DB_ERR_INVALID_FMT");
		public static string _ERR_NOT_COMPATIBLE = TC._K("IDS_DB_ERR_NOT_COMPATIBLE");
		public static string _UPPER_VERSION_FILE = TC._K("IDS_DB_UPPER_VERSION_FILE");
	}

	/// <summary> 版本号 </summary>
	public struct D_VER
	{
		/// <summary>
		/// Packs four byte-sized parts into one int, e.g. (1,2,3,4) gives 0x01020304 = 16909060; a
		/// part above 255 spills into the next field.
		/// </summary>
		public static int Operator(int n1, int n2, int n3, int n4)
		{
			return (n1 << 24) + (n2 << 16) + (n3 << 8) + n4;
		}
	}

	public class DB_CData
	{
		public DB_CData()
		{ }
		public virtual void Initialize()
		{ }
		public virtual DB_CData Duplicate()
		{
			// The base returns null; subclasses that can be copied override this.
			return null;
		}
		public virtual void Copy(DB_CData pDBData)
		{ }
	};//public class DB_CData


	public abstract class DB_CDataClassInfo
	{
		public abstract DB_CDataPool CreateDataPool();
		public abstract int GetDataPoolSize();

		public abstract bool Read(DB_CDataBase pDB, BinaryReader myBinaryReader);
		public abstract bool Write(DB_CDataBase pDB, BinaryWriter myBinaryWriter);
	};//public abstract class DB_CDataClassInfo


	public class DB_CDataList
	{
		public DB_CDataList()
		{
			m_cmList = new CmdKeyListMap();
		}
		public DB_CDataList(int nHashSize)
		{
			m_cmList = new CmdKeyListMap();
		}
		~DB_CDataList()
		{
			DelAllList();
		}
		/// <summary>
		/// Returns false and leaves rpList unchanged when the key is absent.
		/// </summary>
		public bool GetList(int nKey, ref T_CMD_KEY_LIST rpList)
		{
			bool bRes = m_cmList.Contains(nKey);
			if (bRes)
				rpList = m_cmList[nKey];
			return bRes;
		}
		public void DelAllList()
		{
			m_cmList.Clear();
		}
		/// <summary>
		/// Adding a key that already exists throws from the underlying dictionary rather than
		/// returning false.
		/// </summary>
		public bool AddList(int nKey)
		{
			T_CMD_KEY_LIST pList = new T_CMD_KEY_LIST();
			m_cmList.Add(nKey, pList);
			return true;
		}
		public bool DelList(int nKey)
		{
			bool bRes = m_cmList.Contains(nKey);
			if (!bRes)
				return false;
			m_cmList.Remove(nKey);
			return true;
		}
		public bool AddListItem(int nKey, ref T_CMD_KEY item)
		{
			T_CMD_KEY_LIST pList = new T_CMD_KEY_LIST();
			bool bRes = m_cmList.Contains(nKey);
			if (!bRes)
				return false;
			pList = m_cmList[nKey];
			pList.Add(item);
			return true;
		}
		public bool DelListItem(int nKey, ref T_CMD_KEY item)
		{
			T_CMD_KEY_LIST pList = new T_CMD_KEY_LIST();
			bool bRes = m_cmList.Contains(nKey);
			if (!bRes)
				return false;
			pList=m_cmList[nKey];
			for (int i = 0; i < pList.Count; i++)
			{
				// Removes only the first entry whose nCmd and nKey both match.
				if (pList[i].nCmd == item.nCmd && pList[i].nKey == item.nKey)
				{
					pList.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		protected CmdKeyListMap m_cmList;
	};//public class DB_CDataList


}//namespace DBMS
