/*
 * Defines the record and storage pool behind the slab-rebar class. DataSlabRebar pairs an Int32
 * key with a SlabRebar. DataPoolSlabRebar keeps a key-to-SlabRebar map plus a separate key list,
 * creates both on the first Add, and applies the add, delete and two-step modify commands that
 * ClassSlabRebar registers.
 */
using System;
using System.Windows.Forms;
using NORBEVIA;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
	#region Data Class of SlabRebar

	//##ModelId=49B88247013E
	internal class DataSlabRebar : CBaseData
	{
		//##ModelId=49B882470196
		public int        m_key;
		//##ModelId=49B88247019F
		public SlabRebar m_data;

		//##ModelId=49B8824701CF
		public DataSlabRebar()
		{}
		//##ModelId=49B8824701D1
		public DataSlabRebar(int Key)
		{
			m_key = Key;
		}
		//##ModelId=49B8824701D4
		public DataSlabRebar(int Key, SlabRebar rData)
		{
			m_key = Key;
			m_data = rData;
		}

		//##ModelId=49B8824701D9
		public override void Initialize()
		{
			this.m_key = 0;
			// Requires m_data to be set, which the empty and key-only constructors do not do.
			this.m_data.Initialize();
		}

		//##ModelId=49B8824701E3
		public override DB_CData Duplicate()
		{
			// The duplicate shares the same SlabRebar object, as Copy does below, so a change made
			// through one record shows in both.
			return new DataSlabRebar(m_key, m_data);
		} 

		//##ModelId=49B8824701ED
		public override void Copy(DB_CData pDBData)
		{
			DataSlabRebar Data = (DataSlabRebar)pDBData;
			this.m_key = Data.m_key;
			this.m_data = Data.m_data;
		}
	};
	
	#endregion

	//##ModelId=49B88248004A
	internal class DataPoolSlabRebar : CBaseDataPool
	{
		//##ModelId=49B88248008E
		public DB_CDataList			 m_pList;
	    //##ModelId=49B888B00120
		protected DataSlabRebar		 m_NewData;
		//##ModelId=49B888C300AE
		protected T_SlabRebar_Map	 m_pcmPool;


		//##ModelId=49B88248009D
		public DataPoolSlabRebar()
		{}

		//##ModelId=49B88248009F
		~DataPoolSlabRebar()
		{}

		//##ModelId=49B888B9036F
		public virtual void Initialize()
		{
			m_pcmPool = new T_SlabRebar_Map();
			m_pList = new DB_CDataList(20000);
		}


		//##ModelId=49B8824800B8
		public override int GetCount()
		{
			if (m_pcmPool != null)
				return m_pcmPool.Count;
			else
				return 0;
		}


		//##ModelId=49B8824800BC
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if (nCmd == ClassSlabRebar.UR_SLAB_REBAR_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassSlabRebar.UR_SLAB_REBAR_DEL)
			{		
				Del(pDBData);	
			}
			else if (nCmd == ClassSlabRebar.UR_SLAB_REBAR_MFD)
			{
				// A modify arrives as two commands: MFD stores the new record, and a following MFS
				// applies it against the old one, using whatever record MFD stored last.
				m_NewData = (DataSlabRebar)pDBData;
			}
			else if (nCmd == ClassSlabRebar.UR_SLAB_REBAR_MFS)
			{
				Modify(pDBData, m_NewData);
			}

			// Unknown commands are ignored and still report success.
			return true;
		}

		//##ModelId=49B8824800CD
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)	Initialize();

			DataSlabRebar Data = (DataSlabRebar)pDBData;
			bool bRet = m_pcmPool.Contains(Data.m_key);
			// A key enters the key list only when it is new, so re-adding a key does not list it
			// twice.
			if (!bRet)	m_pList.AddList(Data.m_key);
			m_pcmPool.Add(Data.m_key, Data.m_data);	
		}

		//##ModelId=49B8824800DC
		public override void Del(DB_CData pDBData)
		{
			// Deleting from a pool that was never initialized does nothing.
			if (m_pcmPool == null)  return;

			DataSlabRebar Data = (DataSlabRebar)pDBData;
			bool bRet = m_pcmPool.Contains(Data.m_key);
			if (bRet)	
			{
				m_pcmPool.Remove(Data.m_key);
				m_pList.DelList(Data.m_key);
			}
		}


		//##ModelId=49B8824800E9
		public override void Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			// Modify deletes the old key and adds the new record, so the key itself may change.
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		//##ModelId=49B8824800F7
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)  return false;

			DataSlabRebar Data = (DataSlabRebar)pDBData;
			bool bRet = m_pcmPool.Contains(Data.m_key);
			if (bRet)
			{
				// The found SlabRebar is handed back by reference.
				Data.m_data = m_pcmPool[Data.m_key];
			}
	
			return bRet;
		}

		//##ModelId=49B88248010B
		public override int GetStart()
		{
			if (m_pcmPool != null)	return m_pcmPool.GetStartPosition();
			else					return 0;
		}


		//##ModelId=49B882480129
		public override void GetNext(ref int rPos, ref DB_CData pDBData)
		{
			int key = 0;
			SlabRebar Data = null;
			// GetStart must run first, because it creates the enumerator that GetNextAssoc
			// advances; each step builds a new record around the key and data.
			m_pcmPool.GetNextAssoc(ref rPos, ref key, ref Data);
			pDBData = new DataSlabRebar(key, Data);
		}

		//##ModelId=49B88248013E
		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)  return false;

			return m_pcmPool.Contains(Key);
		}

		//##ModelId=49B882480154
		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}
}
