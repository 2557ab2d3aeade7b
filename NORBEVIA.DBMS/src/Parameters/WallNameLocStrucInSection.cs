using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// 2.	단면도에서 바닥에는 Wall Name 표시 (위치, 방향, 크기)
    ///     a.	방향 : Cutting line과 Local X 축이 이루는 각도에 따라 Vertical / Horizontal
    ///     b.	Local X 축 상에서 위치 (0 ~ 1 사이) : LocPercent_X
    ///     c.	Local Y 축 상에서 위치 (Wall 밖) : LocPercent_Y
    ///                                     - (0 또는 1) + Library에서 Default값 제공.
    ///     d.	표시 TEXT = like "C1", "C2" 등.
    ///     
    /// 9.	DETAIL 도에 나올때만 Wall Name 표시.
    /// 10.	Section(CS 포함) 도면에서 Active해지면 Estimated Wall Name 표시
	/// </summary>
	//##ModelId=49B8824F034D
	public class WallNameLocStrucInSection
	{
		//##ModelId=49B8824F0359
		private double m_dLocPercent_X;
		//##ModelId=49B8824F0366
		private double m_dLocPercent_Y;

		//##ModelId=49B8824F0375
		public WallNameLocStrucInSection()
		{
		}

		/// <summary>
		/// Local X 축 상에서 위치한 비율(0 ~ 1 사이)
		/// </summary>
		//##ModelId=49B8824F0375
		public double LocPercent_X
		{
			set
			{
				m_dLocPercent_X = value;
			}
			get
			{
				return m_dLocPercent_X;
			}
		}

		/// <summary>
		/// Local Y 축 상에서 문자열 시작점의 위치
		/// </summary>
		//##ModelId=49B8824F0394
		public double LocPercent_Y
		{
			set
			{
				m_dLocPercent_Y = value;
			}
			get
			{
				return m_dLocPercent_Y;
			}
		}

		//##ModelId=49B8824F03A2
		public static WallNameLocStrucInSection Read(BinaryReader myBinaryReader)
		{
			WallNameLocStrucInSection vtData = new WallNameLocStrucInSection();
			// Reads X then Y, matching the order in Write; both are plain doubles with no range
			// check against 0 to 1.
			vtData.m_dLocPercent_X = myBinaryReader.ReadDouble();
			vtData.m_dLocPercent_Y = myBinaryReader.ReadDouble();
			return vtData;
		}

		//##ModelId=49B8824F03A4
		public void Write(BinaryWriter myBinaryWriter)
		{
			// The order must stay X then Y so files written here can be read back.
			myBinaryWriter.Write(m_dLocPercent_X);
			myBinaryWriter.Write(m_dLocPercent_Y);
		}
	}
}// End of DataClass
