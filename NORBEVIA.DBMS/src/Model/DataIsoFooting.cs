/*
 * Stores IsoFooting entities in memory by integer key and carries one extra double for each entity
 * beyond the VcEntity fields. DataIsoFooting pairs a key with an entity and is the unit that
 * passes through the pool. DataPoolIsoFooting keeps a map from key to entity and a separate key
 * list, and it turns ClassIsoFooting command IDs into adds, deletes and two-step modifies.
 * ClassIsoFootingInfo creates the pool and the class instance, and both share the hash size from
 * DEF_ISOFOOTING.
 */
using System;
using System.IO;
using System.Data.OleDb;

namespace DBMS.AppDB.DataClass.Model
{
  #region CIsoFootingInfo 용 상수

  class DEF_ISOFOOTING
  {
    /// <summary>
    /// Used both as the capacity of the pool's key list and as the size that GetDataPoolSize
    /// reports.
    /// </summary>
    public const int D_HASH_SIZE_ISOFOOTING = 10000;
    private DEF_ISOFOOTING() {} // static class
  }

  #endregion

  public class IsoFooting : VcEntity
  {
    /// <summary>
    /// Every constructor and Initialize reset this to 0, except the copy constructor, which takes
    /// it from its source.
    /// </summary>
    protected double m_dTopElevationDiff;

    public IsoFooting():base() { m_dTopElevationDiff = 0; }
    public IsoFooting(int iNodeID, int iSecID):base(iNodeID, iSecID) { m_dTopElevationDiff = 0; }
    /// <summary>
    /// This is the only overload that also runs Initialize, and it does so before the field is
    /// zeroed.
    /// </summary>
    public IsoFooting(int iNum, int iNodeID, int iSecID):base(iNum, iNodeID, iSecID) { Initialize(); m_dTopElevationDiff = 0; }
    public IsoFooting(int iNodeID, int iSecID, double dEx, double dEy):base(iNodeID, iSecID, dEx, dEy) { m_dTopElevationDiff = 0; }
    public IsoFooting(int iNum, int iNodeID, int iSecID, double dEx, double dEy):base(iNum, iNodeID, iSecID, dEx, dEy) { m_dTopElevationDiff = 0; }
    public IsoFooting(int iNodeID, int iSecID, double dEx, double dEy, double dAngle):base(iNodeID, iSecID, dEx, dEy, dAngle) { m_dTopElevationDiff = 0;}
    public IsoFooting(int iNum, int iNodeID, int iSecID, double dEx, double dEy, double dAngle):base(iNum, iNodeID, iSecID, dEx, dEy, dAngle) { m_dTopElevationDiff = 0;}
    /// <summary>
    /// Copies the base fields one by one through the source's protected members, then copies the
    /// extra value.
    /// </summary>
    public IsoFooting(IsoFooting column):base(column.m_iNum, column.m_iNodeID, column.m_iSecID, column.m_dEx, column.m_dEy, column.m_dAngle) { m_dTopElevationDiff = column.m_dTopElevationDiff;}

    public override void Initialize()
    {
      base.Initialize();
      m_dTopElevationDiff = 0;
    }

    public double TopElevationDiff { get {return m_dTopElevationDiff;} set {m_dTopElevationDiff = value;} }

    public override string ToString()
    {
      return string.Format(@"{0}, TopElevationDiff = {1}", base.ToString(), m_dTopElevationDiff);
    }

    /// <summary>
    /// Reads the base record first and then one double, the mirror of Write, so the two must keep
    /// the same order or saved data will misalign.
    /// </summary>
    public override void Read(BinaryReader myBinaryReader)
    {
      base.Read(myBinaryReader);
      m_dTopElevationDiff= myBinaryReader.ReadDouble();
    }

    public override void Write(BinaryWriter myBinaryWriter)
    {
      base.Write(myBinaryWriter);
      myBinaryWriter.Write(m_dTopElevationDiff);
    }
  }

  #region CIsoFootingData

	class DataIsoFooting : CBaseData
	{
		public int m_key;
		public IsoFooting m_data;

		public DataIsoFooting()
		{}

		public DataIsoFooting(int Key )
		{
			m_key = Key;
		}

		public DataIsoFooting(int Key, IsoFooting rData)
		{
			m_key = Key;
			m_data = rData;
		}

		public override void  Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}

		/// <summary>
		/// The copy has the same key and the same IsoFooting reference, so a change made through
		/// either wrapper reaches the same object.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataIsoFooting(m_key, m_data);
		}

		public override void  Copy(DB_CData pDBData)
		{
			DataIsoFooting pData = (DataIsoFooting) pDBData;
			m_key   = pData.m_key;
			m_data  = pData.m_data;
		}
	}
	#endregion

	#region CDataPoolIsoFooting 클래스
	class DataPoolIsoFooting : CBaseDataPool
	{
		public DB_CDataList m_pList;
		protected DataIsoFooting m_NewData;
		/// <summary>
		/// Stays null until the first Add or Initialize, which is why most members check it first
		/// and return 0 or false.
		/// </summary>
		protected DBMS.AppDB.DataClass.Types.T_IsoFooting_Map m_pcmPool;

		public DataPoolIsoFooting()
		{}

		~DataPoolIsoFooting()
		{}

		public virtual void  Initialize()
		{
			m_pcmPool = new Types.T_IsoFooting_Map();
			m_pList = new DB_CDataList(DEF_ISOFOOTING.D_HASH_SIZE_ISOFOOTING);
		}

		public override int GetCount()
		{
			if(m_pcmPool != null)
				return m_pcmPool.Count;
			return 0;
		}

		/// <summary>
		/// MFD only stores its record; the next MFS then replaces the record it is given with that
		/// stored one, so MFD must come first. Unknown commands are ignored, and the result is true
		/// in every case.
		/// </summary>
		public override bool DoCmd(int nCmd, DB_CData pDBData)
		{
			if(nCmd == ClassIsoFooting.UR_ISOFOOTING_ADD)
				this.Add(pDBData);

			else if(nCmd == ClassIsoFooting.UR_ISOFOOTING_DEL)
				this.Del(pDBData);

			else if(nCmd == ClassIsoFooting.UR_ISOFOOTING_MFD)
				m_NewData = (DataIsoFooting)pDBData;

			else if(nCmd == ClassIsoFooting.UR_ISOFOOTING_MFS)
				this.Modify(pDBData, m_NewData);

			return true;
		}

		public override void  Add(DB_CData pDBData)
		{
			if(m_pcmPool == null)
				this.Initialize();

			DataIsoFooting pData = (DataIsoFooting)pDBData;

			// The key goes into the list only on its first insertion, so repeated Adds of one key
			// leave a single list entry.
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if(!bExist)
				m_pList.AddList(pData.m_key);

			m_pcmPool.Add(pData.m_key, pData.m_data);
		}

		public override void  Del(DB_CData pDBData)
		{
			if(m_pcmPool == null)
				return ;

			DataIsoFooting pData = (DataIsoFooting) pDBData;
			bool bExist = m_pcmPool.Contains(pData.m_key);
			if(bExist)
			{
				m_pcmPool.Remove(pData.m_key);
				m_pList.DelList(pData.m_key);
			}
		}

		public override void  Modify(DB_CData pDBDataOld, DB_CData pDBDataNew)
		{
			// Deleting before adding lets the new record carry a different key from the old one.
			Del(pDBDataOld);
			Add(pDBDataNew);
		}

		public override bool Get(DB_CData pDBData)
		{
			if(m_pcmPool == null)
				return false;

			DataIsoFooting pData = (DataIsoFooting)pDBData;

			bool bExist = m_pcmPool.Contains(pData.m_key);
			// Fills m_data of the caller's wrapper in place; if the key is absent, the wrapper is
			// left untouched.
			if(bExist)
				pData.m_data = m_pcmPool[pData.m_key];
			return bExist;
		}

		public override int GetStart()
		{ 
			if(m_pcmPool != null)return m_pcmPool.GetStartPosition();
			// Position 0 means there is nothing to iterate.
			return 0;
		}

		public override void  GetNext (ref int rPos, ref DB_CData pDBData)
		{
			int Key = 0;
      IsoFooting pValue = null;
			// Nothing here checks m_pcmPool, so call this only with a position above 0 that came
			// from GetStart.
			m_pcmPool.GetNextAssoc(ref rPos, ref Key, ref pValue);
			pDBData = new DataIsoFooting(Key, pValue);
		}

		public override bool Exist(int Key)
		{
			if(m_pcmPool == null)return false;
			return m_pcmPool.Contains(Key);
		}

		public override void GetNextKey(ref int rPos, ref int Key)
		{
			m_pcmPool.GetNextKey(ref rPos, ref Key);
		}
	}
	#endregion

	#region CIsoFootingInfo 클래스
	class ClassIsoFootingInfo : CBaseClassInfo
	{
		public override DB_CDataPool CreateDataPool()
		{
			return new DataPoolIsoFooting();
		}

		public override int GetDataPoolSize()
		{
			return DEF_ISOFOOTING.D_HASH_SIZE_ISOFOOTING;
		}

		public override CBaseClass CreateClassInst()
		{
			return new ClassIsoFooting();
		}
	}
	#endregion
}
