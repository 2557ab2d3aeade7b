/*
 * Keeps a set of WallRebar records, each under an int key, on top of CBaseClass. Static
 * initializers register the class description and its command IDs, which DataPoolWallRebar.DoCmd
 * compares to pick add, delete or one of the two modify steps. Public calls wrap keys and records
 * in DataWallRebar objects and pass them to the Private helpers, which call the base DB_ methods;
 * a failed step returns the result of RollbackTransaction. Walks over the records use GetStartData
 * and GetNextData, where a position of 0 ends the loop. Read and Write store a "WALLREBAR" tag, a
 * count, then key and record pairs.
 */
using DBMS.AppDB.DataClass.Types;
using System;
using System.IO;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Rebar
{
	class ClassWallRebar : CBaseClass
	{
		static public ClassWallRebarInfo m_ClassInfo = new ClassWallRebarInfo();
		/// <summary>
		/// Static field initializers run in textual order, so m_ClassInfo exists before it is
		/// registered here and m_nClassID exists before the command registrations below.
		/// </summary>
		static public int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
		static public int	UR_WALLREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		static public int	UR_WALLREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		static public int	UR_WALLREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		static public int	UR_WALLREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		static public int	UR_WALLREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		static public int	UR_WALLREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);

		public ClassWallRebar(){}

		~ClassWallRebar() {}
		
		public override int GetClassID()
		{
			return m_nClassID;
		}

		public override int GetCmdID()
		{
			return UR_WALLREBAR_CMD;
		}

		public override bool Read(BinaryReader myBinaryReader)
		{
			// A different tag counts as success with no records loaded; the tag string has already
			// been consumed from the stream.
			if (myBinaryReader.ReadString() != "WALLREBAR") return true;
			int		i;
			int		count = myBinaryReader.ReadInt32();
			DataWallRebar datWallRebar = null;
			try
			{
				for(i=0; i<count; i++)
				{
					datWallRebar = new DataWallRebar();
					// The stored key goes through Const.ConvertEntityKey before it is used.
					datWallRebar.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
					datWallRebar.m_data = WallRebar.Read(myBinaryReader);
					if (!PrivateAdd(datWallRebar))
					{
						// Throwing sends a failed insert to the catch below, so the whole read
						// reports false.
						throw new System.ArgumentNullException(datWallRebar.ToString());
					}
				}
			}
			catch (Exception e)
			{
				if(e != null)
				{
					MessageBox.Show(string.Format("Error occused while reading DataWallRebar!"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				// Any exception, such as the stream ending before count records are read, shows a
				// message and returns false.
				return false;
			}
			return true;
		}

		public override bool Write(BinaryWriter myBinaryWriter)
		{
			DB_CData xData = null;
			// The count is written before the records, so Read knows how many pairs follow.
			int count = GetCount();
			
			myBinaryWriter.Write("WALLREBAR");
			myBinaryWriter.Write(count);
			int pos = GetStartData();
			while(pos > 0)
			{
				GetNextData(ref pos, ref xData);
				if (xData != null)
				{
					DataWallRebar datWallRebar = (DataWallRebar)xData;
					// The key is written as an Int32, matching Read's ReadInt32.
					myBinaryWriter.Write(datWallRebar.m_key);
					datWallRebar.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}


		public bool Exist(int Key)
		{
			return PrivateExist(Key);
		}

		public bool Add(int Key, WallRebar rData)
		{	
			DataWallRebar pDBData = new DataWallRebar(Key,rData);
			// An existing key is replaced rather than rejected, so Add works as insert-or-update.
			if(PrivateExist(Key))
			{	
				// The old record carries only the key; DataPoolWallRebar.Del looks at nothing
				// else.
				DataWallRebar pDBDataOld = new DataWallRebar(Key);
				if (!PrivateModify(pDBDataOld, pDBData))
				{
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
		
		public bool Del(int Key)
		{	
			T_Key_List rkaKey = new T_Key_List();
			rkaKey.Add(Key);
			return Del(rkaKey);
		}

		public bool Del(T_Key_List raKey)
		{
			// A null or empty key list returns false without touching the store.
			if (raKey == null) return false;
			int nCount = raKey.Count; 
			if(nCount <= 0) return false;

			// One DataWallRebar is reused, with only m_key changed per key; the loop stops at the
			// first key that fails to delete.
			DataWallRebar pDBData = new DataWallRebar();
			for(int i = 0; i < nCount; i++)
			{
				pDBData.m_key = raKey[i];
				if (!PrivateDel(pDBData))
				{
					return RollbackTransaction();
				}
			}
			return true;
		}

		public int GetCount()
		{
			return DB_GetCount();
		}

		public bool Get(int Key, ref WallRebar rData)
		{	
			DataWallRebar pDBData = new DataWallRebar(Key);
			// A missing key returns false and leaves rData unchanged.
			if(!PrivateGet(pDBData))
			{	
				return false;
			}
			rData = pDBData.m_data;
			return true;
		}

		public int GetList(T_Key_List paKey, ref T_WallRebar_List paData)
		{	
			// Any null or empty argument returns 0 before lookups start.
			if (paKey == null || paKey.Count == 0 || paData == null) return 0;

			int i;
			WallRebar comp = null;
			for (i = 0; i < paKey.Count; i++)
			{
				// Keys that are not found are skipped silently.
				bool bGet = Get(paKey[i], ref comp);
				if (bGet)
				{
					paData[paKey[i]] = comp;
				}
			}

			// Returns the size of paData, which includes entries it held before the call, not just
			// those found here.
			return paData.Count;
		}

		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null) return 0;

			// Keys are appended to whatever raKey already holds; with 2 keys there and 3 records,
			// the list ends with 5 sorted keys and 3 is returned.
			int nCount = 0;

			DB_CData pDBData = new DataWallRebar();
			int pos = GetStartData();
			while(pos > 0)
			{
				GetNextData(ref pos, ref pDBData);
				if (pDBData != null)
				{
					DataWallRebar dat = (DataWallRebar)pDBData;
					raKey.Add(dat.m_key);
					nCount++;
				}
			}
			raKey.Sort();

			return nCount;
		}
		
		public int GetAllDatas(ref T_WallRebar_Map mapData)
		{
			// Returns mapData.Count, so entries present before the call are counted too.
			if (mapData == null) return 0;

			DB_CData pDBData = new DataWallRebar();
			int pos = GetStartData();
			while(pos > 0)
			{
				GetNextData(ref pos, ref pDBData);
				if (pDBData != null)
				{
					DataWallRebar dat = (DataWallRebar)pDBData;
					mapData.Add(dat.m_key, dat.m_data);
				}
			}
			return mapData.Count;
		}
		
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{	
			// m_pList is created only when the pool first adds a record, so an untouched pool
			// yields false.
			DataPoolWallRebar pDBPool = (DataPoolWallRebar)m_pDataPool;
			if (pDBPool.m_pList == null)
				return false;
			return pDBPool.m_pList.GetList(Key, ref rpList);
		}

		public int GetStartData()
		{
			return DB_GetStart();
		}
		
		public void GetNextData(ref int rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}
		
		internal bool PrivateAdd(DataWallRebar pDBData)
		{
			if(pDBData == null) return false;
			// A key of 0 asks for a new key, taken from the pool's GetStartNum.
			if(pDBData.m_key == 0) {
				DataPoolWallRebar pDBPool = (DataPoolWallRebar)m_pDataPool;
				pDBData.m_key = pDBPool.GetStartNum();
			}
			// The || calls RollbackTransaction only when DB_Insert fails, and its result then
			// decides the return value.
			if(DB_Insert(pDBData)
				|| RollbackTransaction())
			{
				return true;
			}
			return false;
		}
		
		internal bool PrivateDel(DataWallRebar pDBData)
		{
			return DB_Delete(pDBData);
		}
		
		internal bool PrivateModify(DataWallRebar pDBDataOld, DataWallRebar pDBDataNew)
		{	
			return DB_Update(pDBDataOld, pDBDataNew);
		}
		
		internal bool PrivateGet(DataWallRebar pDBData)
		{	
			if(!DB_Get(pDBData))
			{	
				return false;
			}
			return true;
		}
		
		internal bool PrivateExist(int Key)
		{	
			// A throwaway record is used just to test whether DB_Get finds the key.
			DataWallRebar pDBData = new DataWallRebar(Key);
			return DB_Get(pDBData);
		}
	
		
		internal bool OnPrivateDel(DataWallRebar pDBData)
		{
			return true;
		} 
	}
}
