
using DBMS.AppDB;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;

namespace DBMS.AppDB.DataClass.Model
{
	internal class DataBemEle : CBaseData
	{
		/// <summary>
		/// Model BEM의 Key
		/// </summary>
		public int m_key;

		/// <summary>
		/// Model BEM 데이타
		/// </summary>
		public BemEle m_data;

		public DataBemEle() {}

		/// <summary>
		/// 키를 입력받는 생성자
		/// </summary>
		/// <param name="Key">Key</param>
		public DataBemEle(int Key)
		{
			m_key = Key;
		}

		/// <summary>
		/// Key와 Data를 입력받는 생성자
		/// </summary>
		/// <param name="Key">Key</param>
		/// <param name="rData">Data</param>
		public DataBemEle(int Key, BemEle rData)
		{	
			m_key = Key;
			m_data = rData;
		}

		/// <summary>
		/// 데이타를 초기화한다.
		/// </summary>
		public override void Initialize()
		{
			m_key = 0;
			if (m_data != null)
				m_data.Initialize();
		}

		/// <summary>
		/// 데이타를 복제하여 반환한다.
		/// </summary>
		/// <returns></returns>
		public override DB_CData Duplicate()
		{
			// This is a shallow duplicate: the BemEle instance is shared.
			return new DataBemEle(m_key, m_data);
		}

		public override void Copy(DB_CData pDBData)
		{
			DataBemEle pBSData = (DataBemEle)pDBData;
			m_key = pBSData.m_key;
			// The data reference is shared, not cloned.
			m_data = pBSData.m_data;
		}
	}
}
