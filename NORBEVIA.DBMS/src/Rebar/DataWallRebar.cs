/*
 * Pairs an int key with a WallRebar record, the unit passed between ClassWallRebar and its pool.
 * Duplicate and Copy share the same WallRebar reference rather than cloning it, so changes to it
 * show through both objects.
 */
using DBMS.AppDB.DataClass.Types;
using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Rebar
{
	class DataWallRebar : CBaseData
	{
		public DataWallRebar(){}
		
		public DataWallRebar(int Key)
		{
			m_key = Key;
		}
		public DataWallRebar(int Key, WallRebar rData)
		{
			m_key = Key;
			m_data = rData;
		}

		public int m_key;
		public WallRebar m_data;

		public override void Initialize()
		{
			m_key = 0;
			m_data.Initialize();
		}

		public override DB_CData Duplicate()
		{
			return new DataWallRebar(m_key, m_data);
		}

		public override void Copy(DB_CData pDBData)
		{
			DataWallRebar pData = (DataWallRebar)pDBData;
			m_key = pData.m_key;
			m_data = pData.m_data;
		}

	}
}
