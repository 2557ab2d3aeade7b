/*
 * Registers the slab-rebar data class with the database framework and gives typed access to its
 * records. ClassSlabRebarInfo tells the framework which pool and instance to create.
 * ClassSlabRebar's static fields register the class and then its command IDs, and because static
 * initializers run in textual order, the class ID must come before the commands that use it.
 * Records are keyed by Int32 and stored through the base class's DB_ calls, with failures rolled
 * back. Iteration walks a position from GetStartData until it becomes 0.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NORBEVIA;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	//##ModelId=49B882480265
	internal class ClassSlabRebarInfo : CBaseClassInfo
	{
		//##ModelId=49CDAEE4008A
		public override DB_CDataPool CreateDataPool()
		{ 
			return new DataPoolSlabRebar();
		}

		//##ModelId=49CDAEE4008C
		public override int GetDataPoolSize()
		{
			// Matches the 20000 capacity that DataPoolSlabRebar.Initialize gives its key list.
			return 20000;
		}

		//##ModelId=49CDAEE4008E
		public override CBaseClass CreateClassInst()
		{
			return new ClassSlabRebar();
		}
	};

    /// <summary>
    /// 슬래브 배근 정보 관리 클래스
    /// </summary>
	//##ModelId=49B882480269
	internal class ClassSlabRebar : CBaseClass
	{	
		//##ModelId=49B882480390
		public static ClassSlabRebarInfo  m_ClassInfo = new ClassSlabRebarInfo();
	    //##ModelId=49B8824803AB
		public static int m_nClassID  = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
	    //##ModelId=49B8824803C5
		public static int UR_SLAB_REBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);				
	    //##ModelId=49B8824803C7
		public static int UR_SLAB_REBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);				
		//##ModelId=49B8824703AF
		public static int UR_SLAB_REBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		//##ModelId=49B8824703B2
		public static int UR_SLAB_REBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		//##ModelId=49B8824703B6
		public static int UR_SLAB_REBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		//##ModelId=49B8824703B9
		public static int UR_SLAB_REBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
		

		//##ModelId=49B88249006E
		public ClassSlabRebar()
		{
		}

		//##ModelId=49B8824902BF
		~ClassSlabRebar()
		{
		}

		//##ModelId=49B8824902C8
		public override Int32 GetClassID()
		{
			return m_nClassID;
		}

		//##ModelId=49B8824902CD
		public override Int32 GetCmdID()
		{
			return UR_SLAB_REBAR_CMD;
		}

		//##ModelId=49B8824902CF
		public override bool Read(BinaryReader myBinaryReader)
		{
			// Key 값 Read
			string strGroupKey = myBinaryReader.ReadString();
			// Any other tag counts as success; the tag string has been consumed, but nothing more
			// is read.
			if (strGroupKey != "SLAB_REBAR")
			{
				return true;
			}

			// Data Count
			int nTotalCount = myBinaryReader.ReadInt32();

			// Slab Rebar
			DataSlabRebar data = null;
			try
			{
				// The layout read is the tag, a count, then for each record an Int32 key and the
				// SlabRebar data, in the order Write produces.
				for (int i = 0; i < nTotalCount; i++)
				{
					data = new DataSlabRebar();
					data.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
					data.m_data = new SlabRebar();
					data.m_data.Read(myBinaryReader);
					
					if (!PrivateAdd(data))
					{
						// A rejected insert becomes an exception so it reaches the same handler as
						// read errors, which reports the problem and returns false.
						throw new ArgumentNullException(data.ToString());
					}
				}
			}
            catch (Exception)
			{
				MessageBox.Show(String.Format("Error occused while reading SlabRebar!"), 
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		//##ModelId=49B8824903E0
		public override bool Write(BinaryWriter myBinaryWriter)
		{
			// Key 값 Write
			DB_CData pData = null;
			// The count is written before the records; Read relies on it to know how many key/data
			// pairs follow.
			int nTotalCount = GetCount();
			myBinaryWriter.Write("SLAB_REBAR");
			// Data Count
			myBinaryWriter.Write(nTotalCount); 

			// Data Write
			int pos = GetStartData();
			// GetNextData sets pos to 0 once the last record has been returned, which ends the
			// loop.
			while (pos > 0)
			{
				GetNextData(ref pos, ref pData);
				if (pData != null)
				{
					DataSlabRebar Data = (DataSlabRebar)pData;
					myBinaryWriter.Write(Data.m_key);
					Data.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}

		//##ModelId=49B8824903EE
		public bool Exist(Int32 Key)
		{
			return PrivateExist(Key);
		}    	

		//##ModelId=49B8824903F1
		public bool Add(Int32 Key, SlabRebar rData)
		{
			DataSlabRebar data = new DataSlabRebar(Key, rData);

			// Add is an upsert: an existing key is modified using an old record that carries only
			// the key, and a new key is inserted.
			if (PrivateExist(Key))
			{
				DataSlabRebar OldData = new DataSlabRebar(Key);
				if (!PrivateModify(OldData, data))
					return RollbackTransaction();
			}
			else
			{
				if (!PrivateAdd(data))
					return RollbackTransaction();
			}

			return true;
		}

		//##ModelId=49B8824903FF
		public bool Del(Int32 Key)
		{
			T_Key_List raKey = new T_Key_List();			
			raKey.Add(Key);
			return Del(raKey);
		}

		//##ModelId=49B88249040A
		public bool Del(T_Key_List raKey)
		{
			if (raKey == null)	return false;

			int nCount = raKey.Count;
			if (nCount <= 0)	return false;

			// One record object is reused for each deletion, with only its key changed.
			DataSlabRebar data = new DataSlabRebar();
			for (int i=0; i<nCount; i++)
			{
				data.m_key = raKey[i];
				if (!PrivateDel(data))
				{
					// The first failed deletion rolls back and stops; the remaining keys are not
					// attempted.
					return RollbackTransaction();
				}
			}			

			return true;
		}

		//##ModelId=49B88249040C
		public Int32 GetCount()
		{
			return DB_GetCount();
		}

		//##ModelId=49B88249040E
		public bool Get(Int32 Key, ref SlabRebar rData)
		{
			DataSlabRebar data = new DataSlabRebar(Key);
			
			if (!PrivateGet(data))
			{
				return false;
			}
			// rData receives the pool's stored SlabRebar reference, not a copy.
			rData = data.m_data;
			return true;
		}

		//##ModelId=49B88249041A
		public Int32 GetList(T_Key_List paKey, ref T_SlabRebar_List paData)
		{
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;

			SlabRebar pTempData = null;
			for (int i=0; i<paKey.Count; ++i)
			{
				bool bRet = Get(paKey[i], ref pTempData);
				if (bRet)
				{
					// Keys that are not found are skipped, and a key listed twice overwrites its
					// own entry. The return counts everything in paData, including entries it
					// already held.
					paData[paKey[i]] = pTempData;
				}
			}
			return paData.Count;
		}

		//##ModelId=49B882480420
		public Int32 GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)	return 0;

			int pos, count = 0; 
			DB_CData pDBData = new DataSlabRebar();		
			pos = GetStartData();
			while(pos > 0)
			{
				GetNextData(ref pos, ref pDBData);
				if (pDBData != null)
				{
					DataSlabRebar Data = (DataSlabRebar)pDBData;
					raKey.Add(Data.m_key);
					count++;
				}
			}
			// Keys are appended to what raKey already holds and the whole list is sorted; the
			// return value is the number of keys added.
			raKey.Sort();

			return count;
		}

		//##ModelId=49B88249042C
		public Int32 GetAllDatas(ref T_SlabRebar_Map mapData)
		{
			if (mapData == null)	return 0;

			DB_CData pDBData = new DataSlabRebar();
			int pos = GetStartData();
			while(pos > 0)
			{
				GetNextData(ref pos, ref pDBData);
				if (pDBData != null)
				{
					DataSlabRebar Data = (DataSlabRebar)pDBData;
					mapData.Add(Data.m_key, Data.m_data);
				}
			}

			// The count includes entries mapData already held.
			return mapData.Count;
		}

		//##ModelId=49B88249042F
		public bool GetAttrList(Int32 Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolSlabRebar pDataPool = (DataPoolSlabRebar)m_pDataPool;
			// The pool's key list exists only after the pool has been initialized, so before the
			// first add this returns false.
			if (pDataPool.m_pList == null)
				return false;
			return pDataPool.m_pList.GetList(Key, ref rpList);
		}

		//##ModelId=49B88249043D
		public Int32 GetStartData()
		{
			return DB_GetStart();	
		}

		//##ModelId=49B88249043F
		public void GetNextData(ref Int32 rPos, ref DB_CData pDBData)
		{
			DB_GetNext(ref rPos, ref pDBData);
		}


		//##ModelId=49B88248005B
		internal bool PrivateAdd(DataSlabRebar pDBData)
		{
			if (pDBData == null)
				return false;

			// A key of 0 is replaced by the pool's GetStartNum value before inserting, and the
			// caller's record sees the new key.
			if (pDBData.m_key == 0)
				pDBData.m_key = ((DataPoolSlabRebar)m_pDataPool).GetStartNum();

			if (!DB_Insert(pDBData))
				return RollbackTransaction();

			return true;
		}

		//##ModelId=49B88248008C
		internal bool PrivateDel(DataSlabRebar pDBData)
		{
			return DB_Delete(pDBData);
		}

		//##ModelId=49B8824800BE
		internal bool PrivateModify(DataSlabRebar pDBDataOld, DataSlabRebar pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		//##ModelId=49B8824800E2
		internal bool PrivateGet(DataSlabRebar pDBData)
		{
			if (!DB_Get(pDBData))
				return false;

			return true;
		}

		//##ModelId=49B88248011F
		internal bool PrivateExist(Int32 Key)
		{
			// Existence is checked by a full get into a throwaway record.
			DataSlabRebar data = new DataSlabRebar(Key);
			return DB_Get(data);
		}

		//##ModelId=49B882480159
		internal bool OnPrivateDel(DataSlabRebar pDBData)
		{
			return true;
		}
	}
}
