
using DBMS.AppDB;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DataBemSpan : CBaseData
	{
		/// <summary>
		/// Model Bemspan의 Key
		/// </summary>
		public int m_key;

		/// <summary>
		/// Model Bemspan 데이타
		/// </summary>
		public BemSpan m_data;

		public DataBemSpan() {}

        /// <summary>
        /// Key가 입력된 생성자
        /// </summary>
        /// <param name="Key">Key</param>
		public DataBemSpan(int Key)
		{
			m_key = Key;
		}

		public DataBemSpan(int Key, BemSpan rData)
		{	
			m_key = Key;
			m_data = rData;
		}

		/// <summary>
		/// Data를 초기화 한다.
		/// </summary>
		public override void Initialize()
		{
			m_key = 0;
			if (m_data != null)
				m_data.Initialize();
		}

		/// <summary>
		/// Bemspan를 복재하여 리턴한다
		/// </summary>
		/// <returns>Bemspan복제본</returns>
		public override DB_CData Duplicate()
		{
			// The duplicate shares the same BemSpan instance. Only the wrapper is new.
			return new DataBemSpan(m_key, m_data);
		}

		public override void Copy(DB_CData pDBData)
		{
			DataBemSpan pBSData = (DataBemSpan)pDBData;
			m_key = pBSData.m_key;
			// The data is copied by reference, so both wrappers then point to one BemSpan.
			m_data = pBSData.m_data;
		}
	}
}
