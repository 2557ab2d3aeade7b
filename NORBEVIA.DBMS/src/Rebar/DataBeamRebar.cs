/*
 * Pairs an integer key with a BeamRebar so the pool can store and move beam rebar records.
 * Duplicate and Copy pass along the same BeamRebar reference, so the new holder and its source
 * share one object.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    internal class DataBeamRebar : CBaseData
    {
        public int m_key;
        public BeamRebar m_data;
		public DataBeamRebar()
		{}
		public DataBeamRebar(int Key)
		{
			m_key = Key;
		}
		public DataBeamRebar(int Key, BeamRebar rData)
		{
			m_key=Key;
            m_data = rData;
		}
		public override void Initialize()
		{
			m_key=0;
			m_data.Initialize();
		}
		public override DB_CData Duplicate()
		{
			DB_CData pCDB=new DataBeamRebar(m_key,m_data);
			return pCDB;
		}
		public override void Copy(DB_CData pDBData)
		{
			DataBeamRebar pCDB=(DataBeamRebar)pDBData;
			m_key=pCDB.m_key;
			m_data=pCDB.m_data;
		}
    };//class

}//namespace
