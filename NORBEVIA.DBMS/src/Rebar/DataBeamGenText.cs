/*
 * Holds the limit D_HASH_SIZE_BEAMGENTEXT and DataBeamGenText, the int key and BeamGenText pair
 * that the pool and ClassBeamGenText pass around.
 */
using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass.Rebar
{
	#region 数据类
	// 数据类型常量
	internal class DEF_BEAMGENTEXT
	{
		public const int D_HASH_SIZE_BEAMGENTEXT = 20000;

		private DEF_BEAMGENTEXT()
		{
		}
	}

	/// <summary>
	/// 概略设计结果
	/// </summary>
	internal class DataBeamGenText : CBaseData
	{
		// 关键码
		public int m_key;

		// 数据
		public BeamGenText m_data;

		public DataBeamGenText()
		{
		}

		public DataBeamGenText(int Key)
		{
			m_key = Key;
		}

		public DataBeamGenText(int Key, BeamGenText rData)
		{
			m_key = Key;
			m_data = rData;
		}

		// 初始化函数
		public override void Initialize()
		{
			m_key = 0;
			// Needs m_data set; the key-only and default constructors leave it null.
			m_data.Initialize();
		}

		#region 复制操作函数
		// 复制函数
		public override DB_CData Duplicate()
		{
			// The copy shares the same BeamGenText object, since only the reference is copied.
			return new DataBeamGenText(m_key, m_data);
		}

		// 复制函数
		public override void Copy(DB_CData pDBData)
		{
			DataBeamGenText pDB = (DataBeamGenText)pDBData;
			m_key = pDB.m_key;
			m_data = pDB.m_data;
		}
		#endregion
	}
	#endregion
}
