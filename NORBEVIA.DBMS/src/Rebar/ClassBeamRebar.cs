/*
 * Stores beam rebar records, each a BeamRebar under an int key, in the data pool that
 * ClassBeamRebarInfo creates, and saves or loads them as one tagged binary section. Public calls
 * such as Add, Del and Get wrap the key in a DataBeamRebar and pass it through the Private*
 * helpers to the base DB_Insert, DB_Update, DB_Delete and DB_Get calls; a failed write call
 * returns RollbackTransaction's result. Bulk readers walk the pool with GetStartData, then call
 * GetNextData until the position drops to zero. Read and Write share one layout: the tag string, a
 * record count, then a key and BeamRebar data for each record.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	class ClassBeamRebarInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBeamRebar();
		}

		public override int GetDataPoolSize()
		{
			return 20000;
        }

		public override CBaseClass CreateClassInst()
		{
			return new ClassBeamRebar();
		}
	}

	class ClassBeamRebar : CBaseClass
	{
		/// <summary>
		/// Static initializers run in textual order, so the info object must exist before it is
		/// registered for m_nClassID, and every command ID below is registered against that class
		/// ID; reordering these lines would register with null or zero.
		/// </summary>
		static public ClassBeamRebarInfo	m_ClassInfo		= new ClassBeamRebarInfo();
	    static public int m_nClassID = DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
	    static public int UR_BEAMREBAR_LMT = DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int UR_BEAMREBAR_CMD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int UR_BEAMREBAR_ADD = DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int UR_BEAMREBAR_DEL = DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int UR_BEAMREBAR_MFS = DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int UR_BEAMREBAR_MFD = DB_CClassInfo.RegisterClassCmd(m_nClassID);


		public ClassBeamRebar()
		{
		}


		~ClassBeamRebar()
		{
		}

			
		public override int GetClassID()
		{
			return m_nClassID;
		}


		public override int GetCmdID()
		{
			return UR_BEAMREBAR_CMD;
		}
		
		public override bool Read(System.IO.BinaryReader myBinaryReader)
		{
			string strTemp = myBinaryReader.ReadString();
			// Any other tag returns true with no records added, so a stream without this section
			// is not treated as an error.
			if (strTemp !=  "BEAMREBAR")
			{
				return true;
			}

			int nCount = myBinaryReader.ReadInt32();
			DataBeamRebar dataBeamRebar = null;
			try
			{
				for (int i = 0; i < nCount; i++)
				{
					dataBeamRebar = new DataBeamRebar();
					// The key used in the pool is whatever Const.ConvertEntityKey returns for the
					// saved int, not the saved int itself.
					dataBeamRebar.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
					dataBeamRebar.m_data = BeamRebar.Read(myBinaryReader);

					// A failed insert is turned into an exception so that the single catch below
					// reports it and Read returns false.
					if (!PrivateAdd(dataBeamRebar))
					{
						throw new ArgumentNullException(dataBeamRebar.ToString());
					}
				}
			}

			catch (Exception ex)
			{
				if (ex != null)
				{
					MessageBox.Show(string.Format("Error occused while reading BeamRebar!"), "Error",
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

				return false;
			}


			return true;
		}

		public override bool Write(System.IO.BinaryWriter myBinaryWriter)
		{
			DB_CData pDBData = null;
			int Count = GetCount();
			myBinaryWriter.Write("BEAMREBAR");
			// Read loops exactly this many times, so this count must equal the number of records
			// written below.
			myBinaryWriter.Write(Count);
			int nPos = GetStartData();
			// A position of zero or less ends the walk; GetNextData advances nPos.
			while(nPos > 0)
			{
				GetNextData(ref nPos, ref pDBData);
				if (pDBData != null)
				{
					DataBeamRebar dataBeamRebar = (DataBeamRebar) pDBData;
					myBinaryWriter.Write(dataBeamRebar.m_key);
					dataBeamRebar.m_data.Write(myBinaryWriter);
				}
			}
			return true;
		}



		public bool Exist(int Key)
		{
			return PrivateExist(Key);
		}

		public bool Add(int Key, BeamRebar rData)
		{
			DataBeamRebar NewData= new DataBeamRebar(Key, rData);

			// Add is an upsert: an existing key is replaced through PrivateModify, with an old
			// record that carries only the key, and a new key goes through PrivateAdd. Example:
			// Add(5, r1) then Add(5, r2) leaves one record under key 5 holding r2.
			if(PrivateExist(Key))
			{
				DataBeamRebar OldData= new DataBeamRebar(Key);

				if(!PrivateModify(OldData, NewData))
				{
					return RollbackTransaction();
				}
			}
			else
			{
				if(!PrivateAdd(NewData))
				{
					return RollbackTransaction();
				}
			}

			return true;
		}

		public bool Del(int Key)
		{
			T_Key_List raKey = new T_Key_List();
			raKey.Add(Key);

			return Del(raKey);
		}

		public bool Del(T_Key_List raKey)
		{
			if (raKey == null)
				return false;

			int nSize = raKey.Count;
			if (nSize <= 0)
				return false;

			// One DataBeamRebar is reused for every key, and only m_key changes on each pass. The
			// first failed delete stops the loop and returns RollbackTransaction's result.
			DataBeamRebar OldData= new DataBeamRebar();

			for(int i= 0; i< nSize; i++)
			{
				OldData.m_key= raKey[i];
				if(!PrivateDel(OldData))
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

		public bool Get(int Key, ref BeamRebar rData)
		{
			DataBeamRebar Data= new DataBeamRebar(Key);

			if(!PrivateGet(Data))
			{
				return false;
			}

			rData= Data.m_data;

			return true;
		}

		public int GetList(T_Key_List paKey, ref T_BeamRebar_List paData)
		{
			// Found records are written into paData by key, and keys that are not found are
			// skipped. The return value is paData.Count, so entries already in paData before the
			// call are counted too.
			if (paKey == null || paKey.Count == 0 || paData == null)
				return 0;

			BeamRebar rData = null;
			bool bRet;
			for (int i = 0; i < paKey.Count; i++)
			{
				bRet = Get(paKey[i], ref rData);
				if(bRet)
                {
                    paData[paKey[i]] = rData;
                }
            }

			return paData.Count;
		}

		/// <summary>
		/// The collected keys are sorted ascending; the return value is the number of keys added.
		/// </summary>
		public int GetKeyList(ref T_Key_List raKey)
		{
			if (raKey == null)
				return 0;

			int nCounts = 0;
			DB_CData tempDBData= new DataBeamRebar();
			int nPos = GetStartData();
			while(nPos > 0)
			{
				GetNextData(ref nPos, ref tempDBData);
				if (tempDBData != null)
				{
					DataBeamRebar dataBeamRebar = (DataBeamRebar) tempDBData;
					raKey.Add(dataBeamRebar.m_key);
					nCounts++;
				}
			}
			raKey.Sort();

			return nCounts;
		}

		public int GetAllDatas(ref T_BeamRebar_Map mapData)
		{
			if (mapData == null)
				return 0;

			DB_CData tempDBData= new DataBeamRebar();
			int nPos = GetStartData();
			while (nPos > 0)
			{
				GetNextData(ref nPos, ref tempDBData);
				if (tempDBData != null)
				{
					DataBeamRebar dataBeamRebar = (DataBeamRebar) tempDBData;
					mapData.Add(dataBeamRebar.m_key, dataBeamRebar.m_data);
				}
			}
			return mapData.Count;
		}

		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolBeamRebar pDataPool= (DataPoolBeamRebar) m_pDataPool;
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

		internal bool PrivateAdd(DataBeamRebar pDBData)
		{
			if (pDBData == null)
				return false;

				
			// A zero key means no key was given, so the pool's GetStartNum supplies one. It is
			// written back into pDBData, so the caller's object holds the key that was used.
			if (pDBData.m_key== 0)
			{
				DataPoolBeamRebar DataPool= (DataPoolBeamRebar) m_pDataPool;
                pDBData.m_key = DataPool.GetStartNum();
			}
			if (!DB_Insert(pDBData))
			{
				return RollbackTransaction();
			}
			return true;

		}

		internal bool PrivateDel(DataBeamRebar pDBData)
		{
			if(!DB_Delete(pDBData))
			{
				return false;
			}
			
			return true;
		}

		internal bool PrivateModify(DataBeamRebar pDBDataOld, DataBeamRebar pDBDataNew)
		{
			return DB_Update(pDBDataOld, pDBDataNew);
		}

		internal bool PrivateGet(DataBeamRebar pDBData)
		{
			if(!DB_Get(pDBData))
			{
				return false;
			}
			
			return true;
		}

		internal bool PrivateExist(int Key)
		{
			DataBeamRebar tempData= new DataBeamRebar(Key);
			return DB_Get(tempData);
		}

		internal bool OnPrivateDel(DataBeamRebar pDBData)
		{
			return true;
		}

	}
}
