using System;

using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DataSteelMembDrawSetting : CBaseData
	{		
		public	Int32		m_key;
		public	SteelMembDrawSetting	m_data;
		
		public DataSteelMembDrawSetting()
		{ }
			
		public DataSteelMembDrawSetting( Int32 Key ) { m_key = Key; }
		
		/// <summary>
		/// Keeps the given reference, so later changes to rData show through this record.
		/// </summary>
		public DataSteelMembDrawSetting( Int32 Key, SteelMembDrawSetting rData ) { m_key = Key; m_data = rData; }
		
		/// <summary>
		/// m_data is null after the first two constructors, and this call then leaves
		/// it null.
		/// </summary>
		public override void Initialize()
		{
			this.m_key = 0;
			if ( this.m_data != null )
				this.m_data.Initialize();
		}//end of Initialize
		
		/// <summary>
		/// The duplicate shares the same SteelMembDrawSetting object, not a copy.
		/// </summary>
		public override DB_CData Duplicate()
		{
			return new DataSteelMembDrawSetting( m_key, m_data );
		}//end of Duplicate
		
		/// <summary>
		/// The cast throws InvalidCastException for any other record type, and m_data ends up
		/// shared with the source.
		/// </summary>
		public override void Copy( DB_CData pDBData )
		{
			DataSteelMembDrawSetting Data = (DataSteelMembDrawSetting)pDBData;
			this.m_key = Data.m_key;
			this.m_data = Data.m_data;
		}//end of Copy
	}//end of DataSteelMembDrawSetting
}
