/*
 * Manages a keyed store of ColumnLocText values through the CBaseClass database layer, wrapping
 * each value with its key in a DataColumnLocText record. Add, Del and the Get family build such
 * records and pass them to the base DB_ calls. When an add, modify or delete fails, the method
 * returns whatever RollbackTransaction returns. Enumeration goes through GetStartData and
 * GetNextData, which walk positions until the position is no longer positive. Class and command
 * IDs are registered once, when the static fields are first initialized.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	// CClassColumnLocText
    internal class ClassColumnLocText : CBaseClass
	{
		public static ClassColumnLocTextInfo	 m_ClassInfo  = new ClassColumnLocTextInfo();
		/// <summary>
		/// Static initializers run in text order, so m_ClassInfo exists before registration and
		/// m_nClassID is set before any command ID below is requested. Reordering these lines
		/// changes or breaks the IDs.
		/// </summary>
		public static int	m_nClassID      = DB_CClassInfo.RegisterDataClassInfo( m_ClassInfo ); //从系统中获得一个ClassID

		public static int   UR_COLUMNLOCTEXT_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID); //消息过滤
		public static int   UR_COLUMNLOCTEXT_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID); //PreTransTable 事务抽象
		public static int   UR_COLUMNLOCTEXT_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_COLUMNLOCTEXT_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_COLUMNLOCTEXT_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		public static int   UR_COLUMNLOCTEXT_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassColumnLocText(){}
		~ClassColumnLocText(){}

		public override int GetClassID()
		{
			return m_nClassID; //获得类ID
		}
		public override int GetCmdID()
		{
			return UR_COLUMNLOCTEXT_CMD;
		}
		/// <summary>
		/// Nothing is read or written for this class itself, and both calls report success.
		/// </summary>
		public override bool Read(BinaryReader myBinaryReader)
		{
			return true;
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			return true;
		}
		// 设置
		public bool Add(int Key, ColumnLocText rData)		// ADD
		{
			// Works as an upsert: an existing key is modified, with a key-only record as the old
			// value, and a new key is inserted.
			DataColumnLocText pData = new DataColumnLocText(Key, rData);

			if( PrivateExist( Key ) ) 
			{
				DataColumnLocText pDataOld = new DataColumnLocText(Key);
				if( !PrivateModify( pDataOld, pData ) )
					return RollbackTransaction();
			}
			else if( !PrivateAdd( pData ) ) 
				return RollbackTransaction();

			return true;
		}
		public bool Del( int Key )							// DEL
		{
			T_Key_List aList = new T_Key_List();
			aList.Add(Key);
			return Del(aList);
		}
		public bool Del(T_Key_List raKey)
		{
			if (raKey == null)
				return false;
			int nCount = raKey.Count;
			if (nCount<=0)
				return false;

			// One record object is reused, with only m_key changed for each key; the loop stops at
			// the first failed delete.
			DataColumnLocText pDBData=new DataColumnLocText();
			for (int nIndex=0; nIndex<nCount; nIndex++)
			{
				pDBData.m_key = raKey[nIndex];
				if( !PrivateDel( pDBData ) )
					return RollbackTransaction();
			}
			return true;
		} 
		// 查询
		public int GetCount()
		{
			return DB_GetCount();
		}
		public bool Get(int Key, ref ColumnLocText rData)
		{
			DataColumnLocText pData = new DataColumnLocText( Key );

			if( !PrivateGet( pData ) ) 
				return false;
			rData = pData.m_data;
			return true;
		}
		public int GetList( T_Key_List paKey, ref T_ColumnLocText_List paData )
		{
			// Found values are stored in paData by key and missing keys are skipped. The returned
			// count includes entries paData already held before the call.
			if (paKey==null || paKey.Count==0 || paData==null)
				return 0;
			ColumnLocText pData = null;
			for (int nIndex=0; nIndex<paKey.Count; nIndex++)
			{
				bool bFind = Get(paKey[nIndex], ref pData);
				if(bFind)
				{
					paData[paKey[nIndex]] = pData;
				}
			}
			return paData.Count;
		}
		/// <summary>
		/// Appends the keys to raKey and sorts the whole list. The returned count is the number of
		/// keys added.
		/// </summary>
		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)
				return 0;
			int nCount=0;
			DB_CData pDBData = new DataColumnLocText();
			int nPos = GetStartData();
			// The walk continues while the position is positive, and GetNextData advances nPos
			// each time.
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if(pDBData != null)
				{
					var pData = (DataColumnLocText)pDBData;
					raKey.Add(pData.m_key);
					nCount++;
				}
			}
			raKey.Sort();
			return nCount;
		}
		public int GetAllDatas(ref T_ColumnLocText_Map mapData)
		{
			if (mapData == null)
				return 0;
			DB_CData pDBData = new DataColumnLocText();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					var pData = (DataColumnLocText) pDBData;
					mapData.Add(pData.m_key, pData.m_data);
				}
			}
			// The returned count also includes entries mapData held before the call.
			return mapData.Count;
		}

		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			var pPool = (DataPoolColumnLocText)m_pDataPool;
			if (pPool.m_pList == null)
				return false;
			return pPool.m_pList.GetList(Key, ref rpList);
		}
		public int GetStartData()
		{
			return DB_GetStart();
		}
		public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext( ref rPos, ref pDBData );
		}
		internal bool PrivateAdd(DataColumnLocText pDBData) 
		{
			if(pDBData == null)
				return false;
			// A key of 0 means no key was chosen, so the pool supplies one from GetStartNum before
			// the insert.
			if( pDBData.m_key == 0 )
				pDBData.m_key = ((DataPoolColumnLocText)m_pDataPool).GetStartNum();

			if( !DB_Insert( pDBData ) ) 
				return RollbackTransaction();

			return true;
		}
		internal bool PrivateDel(DataColumnLocText pDBData) 
		{
			return DB_Delete( pDBData );
		}
		internal bool PrivateModify(DataColumnLocText pDBDataOld, DataColumnLocText pDBDataNew) 
		{
			return DB_Update( pDBDataOld, pDBDataNew );
		}
		internal bool PrivateGet(DataColumnLocText pDBData)
		{
			if( !DB_Get( pDBData ) )
				return false;
			
			return true;
		}
		internal bool PrivateExist(int Key)
		{
			// Existence is tested with a full DB_Get on a key-only record.
			var pData=new DataColumnLocText( Key );
			return DB_Get( pData );
		}
		internal bool OnPrivateDel(DataColumnLocText pDBData) 
		{
			return true;
		}
	};
}
