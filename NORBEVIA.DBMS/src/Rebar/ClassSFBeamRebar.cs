/*
 * Keeps a second set of beam rebar records, with their own class ID, command IDs and the
 * SFBEAMREBAR section tag, in a pool made of a key-to-BeamRebar map plus a key list.
 * ClassSFBeamRebar's public calls go through the base DB_* methods, and DataPoolSFBeamRebar
 * supplies the Add, Del, Get, DoCmd and iteration overrides. The pool creates its map and key list
 * on the first Add; until then its queries return false or zero. A modify arrives as two commands:
 * MFD stores the new record, and MFS then replaces the old one with it.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	class DataPoolSFBeamRebar : CBaseDataPool
	{
		/// <summary>
		/// The key list is kept in step with m_pcmPool: Add appends a key only when the map lacks
		/// it, and Del removes the key together with its map entry. GetAttrList reads this list.
		/// </summary>
		public DB_CDataList m_pList;
		/// <summary>
		/// Holds the record sent with UR_BEAMREBAR_MFD until the next UR_BEAMREBAR_MFS uses it as
		/// the replacement.
		/// </summary>
		protected DataBeamRebar		m_NewData;
		protected T_BeamRebar_Map	m_pcmPool;


		public DataPoolSFBeamRebar()
		{
		}
		~DataPoolSFBeamRebar()
		{
		}

		public virtual void Initialize()
		{
			m_pcmPool= new T_BeamRebar_Map();
			// Both stores are created together, so a non-null m_pcmPool means m_pList exists as
			// well.
			m_pList = new DB_CDataList(20000);
		}

		public override int GetCount()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.Count;
			}
		
			return 0;
		}

		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			// Commands are matched against ClassSFBeamRebar's registered IDs. IDs that match no
			// branch, including LMT and CMD, do nothing, and the method still returns true.
			if (nCmd == ClassSFBeamRebar.UR_BEAMREBAR_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassSFBeamRebar.UR_BEAMREBAR_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassSFBeamRebar.UR_BEAMREBAR_MFD)
			{
				// MFD must come before MFS, because MFS calls Modify with whatever m_NewData last
				// held.
				m_NewData = (DataBeamRebar)pDBData;
			}
			else if (nCmd == ClassSFBeamRebar.UR_BEAMREBAR_MFS)
			{
				Modify(pDBData, m_NewData);
			}

			return true;
		}

		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				Initialize();
			}

			DataBeamRebar pTemp = (DataBeamRebar) pDBData;

			// The check runs before the map is updated so that a key already present is not
			// appended to m_pList twice; the map Add below then runs for new and existing keys
			// alike.
			bool bExist = m_pcmPool.Contains(pTemp.m_key);
			
			if (!bExist)
			{
				m_pList.AddList(pTemp.m_key);
			}

			m_pcmPool.Add(pTemp.m_key, pTemp.m_data);
		}

		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return;
			}

			DataBeamRebar pTemp = (DataBeamRebar) pDBData;

			bool bExist = m_pcmPool.Contains(pTemp.m_key);
			
			if (bExist)
			{
				m_pcmPool.Remove(pTemp.m_key);
				m_pList.DelList(pTemp.m_key);
			}
			
		}

		/// <summary>
		/// Modify is a delete followed by an add. If the two records carry different keys, the old
		/// key is removed and the new key is added.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return false;
			}
		
			bool bReturn = false;
			DataBeamRebar pTemp = (DataBeamRebar) pDBData;

			bool bExist = m_pcmPool.Contains(pTemp.m_key);
			
			if (bExist)
			{
				// The result goes back through the passed DataBeamRebar's m_data; the return value
				// only signals whether the key was found.
				pTemp.m_data = m_pcmPool[pTemp.m_key];
				bReturn = true;
			}

			return bReturn;
		}

		public override int GetStart()
		{
			// Returning 0 for an uninitialized pool makes the callers' while (nPos > 0) loops run
			// zero times.
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}
			
			return 0;
		}

		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int nKey = 0;
			BeamRebar pData = null;

			// Relies on m_pcmPool existing, which holds whenever the caller got a positive
			// position from GetStart. Each call builds a new DataBeamRebar, so the object the
			// caller passed in is replaced, not filled.
			m_pcmPool.GetNextAssoc(ref rPos, ref nKey, ref pData);
			pDBData = new DataBeamRebar(nKey, pData);
		}

		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)
			{
				return false;
			}

			return m_pcmPool.Contains(Key);
		}

		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}

	class ClassSFBeamRebarInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolSFBeamRebar();
		}

		public override int GetDataPoolSize()
		{
			return 20000;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassSFBeamRebar();
		}
	}

	class ClassSFBeamRebar : CBaseClass
	{
		/// <summary>
		/// Static initializers run in textual order: the info object is created, then registered to
		/// get m_nClassID, and only then are the command IDs registered against that ID.
		/// </summary>
		static public ClassSFBeamRebarInfo m_ClassInfo = new ClassSFBeamRebarInfo();
	    static public int					m_nClassID	= DB_CClassInfo.RegisterDataClassInfo(m_ClassInfo);
	    static public int					UR_BEAMREBAR_LMT	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int					UR_BEAMREBAR_CMD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int					UR_BEAMREBAR_ADD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int					UR_BEAMREBAR_DEL	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int					UR_BEAMREBAR_MFS	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
	    static public int					UR_BEAMREBAR_MFD	= DB_CClassInfo.RegisterClassCmd(m_nClassID);
		 

		public ClassSFBeamRebar()
		{
		}


		~ClassSFBeamRebar()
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
			// This tag differs from ClassBeamRebar's, so each class reads only its own section.
			// Any other tag returns true with nothing added.
			if (strTemp !=  "SFBEAMREBAR")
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
					dataBeamRebar.m_key = Const.ConvertEntityKey(myBinaryReader.ReadInt32());
					dataBeamRebar.m_data = BeamRebar.Read(myBinaryReader);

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
			myBinaryWriter.Write("SFBEAMREBAR");
			// Read relies on this count to know how many key and record pairs follow.
			myBinaryWriter.Write(Count);
			int nPos = GetStartData();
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

		/// <summary>
		/// Add is an upsert. An existing key is modified through PrivateModify, using an old record
		/// that holds only the key; any other key is added. Example: Add(0, r) with key 0 not
		/// present reaches PrivateAdd, which swaps key 0 for the pool's GetStartNum value.
		/// </summary>
		public bool Add(int Key, BeamRebar rData)
		{
			DataBeamRebar NewData= new DataBeamRebar(Key, rData);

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

			// One DataBeamRebar is reused for every key. The first failed delete stops the loop
			// and returns RollbackTransaction's result.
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
		/// The return value is the number of keys added.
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

		/// <summary>
		/// Reads from the pool's key list, which is created in Initialize when the first record is
		/// added. On a pool that has never had an add, m_pList is null and false is returned.
		/// </summary>
		public bool GetAttrList(int Key, ref T_CMD_KEY_LIST rpList)
		{
			DataPoolSFBeamRebar pDataPool= (DataPoolSFBeamRebar) m_pDataPool;
			if (pDataPool.m_pList == null)
			{
				return false;
			}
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

				
			// A zero key is replaced by the pool's GetStartNum value, and that value is written
			// back into pDBData before the insert.
			if (pDBData.m_key== 0)
			{
				DataPoolSFBeamRebar DataPool= (DataPoolSFBeamRebar) m_pDataPool;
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
