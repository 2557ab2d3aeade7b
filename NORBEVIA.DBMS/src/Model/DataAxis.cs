/// [ VER.7.5 ] /////////////////////////////////////////////////////

using System;



using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;


namespace  DBMS.AppDB.DataClass.Model
{
	internal class DataAxis : CBaseData
	{
		public Int32 m_key;
		public Axis  m_data;

		public DataAxis()
		{
		}
		public DataAxis(Int32 Key)
		{
			m_key = Key;
		}
		public DataAxis(Int32 Key, Axis rData) 
		{ 
			m_key = Key;
			m_data = rData; 
		}

		// 객체를 초기화
		public override void	Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}

		// 객체를 생성한 후 반환
		public override DB_CData Duplicate()
		{
			// Returns a new wrapper around the same Axis instance, not a copy of it, so changes
			// through either wrapper are seen by both.
			return new DataAxis(m_key, m_data);
		}

		// 객체를 파라미터 객체로 복사
		public override void	Copy(DB_CData pDBData)
		{  
			DataAxis pData = (DataAxis)pDBData;
			m_key = pData.m_key;
			// Copy likewise takes the source's Axis reference.
			m_data = pData.m_data;
		}
	}
}
