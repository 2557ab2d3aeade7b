using System;

namespace DBMS.AppDB.DataClass.Rebar
{
	/// <summary>
	/// Hash size for the beam key list.
	/// </summary>
	class DEF_BEAMAS
	{
		public const int D_HASH_SIZE_BEAMAS = 20000;
		private DEF_BEAMAS() {}
	}

	/// <summary>
	/// Required rebar areas of a beam at its left end, centre and right end, with the tension
	/// rebar ratio Ptb.
	/// </summary>
	public class BeamAs
	{
		public BemSecAs SecAs_Left;
		public BemSecAs SecAs_Center;
		public BemSecAs SecAs_Right;
		public double Ptb;

		public BeamAs()
		{
		}

		/// <summary>
		/// "SB" gives rectangular areas at all three places; any other shape leaves them null.
		/// </summary>
		public BeamAs(string strShape)
		{
			if (strShape == "SB")
			{
				SecAs_Left = new BemSecAsRec();
				SecAs_Center = new BemSecAsRec();
				SecAs_Right = new BemSecAsRec();
			}
		}

		public BeamAs(BemSecAs secAs_Left, BemSecAs secAs_Center, BemSecAs secAs_Right)
		{
			SecAs_Left = secAs_Left;
			SecAs_Center = secAs_Center;
			SecAs_Right = secAs_Right;
		}

		public void Initialize()
		{
		}

		public override string ToString()
		{
			return String.Format("Left: {0}; Center: {1}; Right: {2}; Ptb: {3}", SecAs_Left, SecAs_Center, SecAs_Right, Ptb);
		}

		/// <summary>
		/// Each place is stored as a tag (1 for BemSecAsRec, 0 for the base type) and its areas,
		/// left, centre, right, then Ptb.
		/// </summary>
		public static BeamAs Read(System.IO.BinaryReader myBinaryReader)
		{
			BeamAs data = new BeamAs();
			data.SecAs_Left = ReadSecAs(myBinaryReader);
			data.SecAs_Center = ReadSecAs(myBinaryReader);
			data.SecAs_Right = ReadSecAs(myBinaryReader);
			data.Ptb = myBinaryReader.ReadDouble();
			return data;
		}

		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			WriteSecAs(myBinaryWriter, SecAs_Left);
			WriteSecAs(myBinaryWriter, SecAs_Center);
			WriteSecAs(myBinaryWriter, SecAs_Right);
			myBinaryWriter.Write(Ptb);
		}

		private static BemSecAs ReadSecAs(System.IO.BinaryReader myBinaryReader)
		{
			BemSecAs secAs = (myBinaryReader.ReadInt32() == 1) ? new BemSecAsRec() : new BemSecAs();
			secAs.Read(myBinaryReader);
			return secAs;
		}

		private static void WriteSecAs(System.IO.BinaryWriter myBinaryWriter, BemSecAs secAs)
		{
			if (secAs == null)
				secAs = new BemSecAs();
			myBinaryWriter.Write((secAs is BemSecAsRec) ? 1 : 0);
			secAs.Write(myBinaryWriter);
		}
	}

	#region DataBeamAs class
	/// <summary>
	/// One stored beam entry: a key plus its BeamAs.
	/// </summary>
	class DataBeamAs : CBaseData
	{
		public int m_key;
		public BeamAs m_data;

		public DataBeamAs()
		{
		}
		public DataBeamAs(int Key)
		{
			m_key = Key;
		}
		public DataBeamAs(int Key,BeamAs rData)
		{
			m_key = Key;
			m_data = rData;
		}
		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}
		/// <summary>
		/// The copy shares the same BeamAs object; only the wrapper is new.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataBeamAs(m_key,m_data);
		}
		public override void Copy(DB_CData pDBData)
		{
			DataBeamAs data = (DataBeamAs)pDBData;
			m_key = data.m_key;
			m_data = data.m_data;
		}
	}
	#endregion
	#region DataPoolBeamAs class
	/// <summary>
	/// In-memory store for beam entries, keyed by int, with a parallel key list in m_pList.
	/// </summary>
	class DataPoolBeamAs : CBaseDataPool
	{
		public DB_CDataList m_pList;
		protected DataBeamAs m_NewData;
		protected DBMS.AppDB.DataClass.Types.T_BeamAs_Map m_pcmPool;
		
		public DataPoolBeamAs()
		{
		}
		~DataPoolBeamAs()
		{

		}
		public virtual void Initialize()
		{
			m_pcmPool = new DBMS.AppDB.DataClass.Types.T_BeamAs_Map();
			m_pList = new DB_CDataList(DEF_BEAMAS.D_HASH_SIZE_BEAMAS);
		}
		public override int GetCount()
		{
			if (m_pcmPool != null)
			{
				return this.m_pcmPool.Count;
			}
			return 0;
		}
		public override bool DoCmd(int nCmd,DB_CData pDBData)
		{
			if (nCmd == ClassBeamAs.UR_BEAMAS_ADD)
			{
				Add(pDBData);
			}
			else if (nCmd == ClassBeamAs.UR_BEAMAS_DEL)
			{
				Del(pDBData);
			}
			else if (nCmd == ClassBeamAs.UR_BEAMAS_MFD)
			{
				// Modify runs as two commands: MFD stores the new entry first, then MFS replaces
				// the old entry with it.
				m_NewData = (DataBeamAs)pDBData;
			}
			else if (nCmd == ClassBeamAs.UR_BEAMAS_MFS)
			{
				Modify(pDBData,m_NewData);
			}
			return true;
		}
		public override void Add(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{	
				Initialize();
			}
			DataBeamAs data = (DataBeamAs)pDBData;
			// A repeated key only replaces the value; the key list gets each key once.
			bool bExist = m_pcmPool.Contains(data.m_key);
			if (!bExist)
			{
				m_pList.AddList(data .m_key );
			}
			m_pcmPool.Add(data .m_key,data .m_data );
		}
		public override void Del(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return;
			}
			DataBeamAs data = (DataBeamAs)pDBData;
			bool bExist = m_pcmPool.Contains(data .m_key);
			if (bExist)
			{
				m_pcmPool.Remove(data .m_key);
				m_pList.DelList(data .m_key);
			}
		}
		/// <summary>
		/// Done as delete then add, so a new entry with a different key moves the value to that
		/// key.
		/// </summary>
		public override void Modify(DB_CData pDBDataOld,DB_CData pDBDataNew)
		{
			Del(pDBDataOld);
			Add(pDBDataNew );
		}
		public override bool Get(DB_CData pDBData)
		{
			if (m_pcmPool == null)
			{
				return false;
			}
			DataBeamAs data = (DataBeamAs)pDBData;
			bool bExist = m_pcmPool.Contains(data .m_key);
			if (bExist)
			{
				data.m_data = m_pcmPool[data.m_key];
			}
			return bExist;
		}
		public override int GetStart()
		{
			if (m_pcmPool != null)
			{
				return m_pcmPool.GetStartPosition();
			}
			return 0;
		}
		public override void GetNext(ref int rPos,ref DB_CData pDBData)
		{
			int Key;
			BeamAs  data;
			Key = 0;
			data = null;
			m_pcmPool.GetNextAssoc(ref rPos,ref Key,ref data);
			pDBData = new DataBeamAs(Key,data);
		}
		public override bool Exist(int Key)
		{
			if (m_pcmPool == null)
			{
				return false;
			}
			return m_pcmPool.Contains(Key);
		}
		public override void GetNextKey(ref int rPos,ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos,ref Key);
		}

		
	}
	#endregion
	#region ClassBeamAsInfo
	class ClassBeamAsInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolBeamAs();
		}
		public override int GetDataPoolSize()
		{
			return DEF_BEAMAS.D_HASH_SIZE_BEAMAS;
		}
		public override CBaseClass CreateClassInst()
		{
			return new ClassBeamAs();
		}
	}
	#endregion
}
