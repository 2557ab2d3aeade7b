/*
 * A column location text record: an integer key plus a ColumnLocText payload, used as the unit
 * that the pool adds, deletes and looks up.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
	class DataColumnLocText : CBaseData
	{
		public DataColumnLocText()
		{ }
		public DataColumnLocText(int Key)
		{
			m_key = Key;
		}
		public DataColumnLocText(int Key, ColumnLocText rData)
		{
			this.m_key = Key;
			this.m_data = rData;
		}

		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}
		public override DB_CData Duplicate()
		{
			// The duplicate shares the same ColumnLocText object rather than a clone.
			return new DataColumnLocText(m_key, this.m_data);
		}
		public override void Copy(DB_CData pDBData)
		{
			DataColumnLocText RealData = (DataColumnLocText)pDBData;
			this.m_key = RealData.m_key;
			this.m_data = RealData.m_data;
		}

		public int m_key;

		public ColumnLocText m_data;
	}
}
