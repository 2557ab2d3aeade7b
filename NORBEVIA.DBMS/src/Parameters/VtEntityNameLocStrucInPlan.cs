using System;
using System.IO;
using DBMS.AppDB.DataClass.Parameters.Enums;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary>
	/// 6.	평면도에서  PC BAR Name 표시 방법(Text Style)
	/// a.	방향 (8방향 + CENTER)을 확인.  1/8 정도 위치.
  	/// b.	PC BAR의 길이가 속한 Span의 20% 미만일 경우 Name값 바로 우측에 표시.
	/// c.	Coordinate 선택.  Global (X,Y) 이나 World Coordinate (WX, WY) 중 선택.
  	/// d.	위치 보정.
	/// </summary>
	//##ModelId=49B8824F03E8
	public class VtEntityNameLocStrucInPlan
	{
		//##ModelId=49B8824F03F3
		private VtEntityNameLocation m_iNameLocation;
		//##ModelId=49B8824F03FB
		private double               m_dDistance_X;
		//##ModelId=49B8824F0407     
		private double               m_dDistance_Y;

		//##ModelId=49B8824F040F
		public VtEntityNameLocStrucInPlan()
		{
		}

		/// <summary>
		/// 오브젝트의 Name 위치
		/// </summary>
		//##ModelId=49B8824F0416
		public VtEntityNameLocation NameLocation
		{
			get { return m_iNameLocation; }
			set { m_iNameLocation = value; }
		}

		/// <summary>
		/// X 축 방향으로 이동 거리
		/// </summary>
		//##ModelId=49B8824F0418
		public double Distance_X
		{
			get { return m_dDistance_X; }
			set { m_dDistance_X = value; }
		}

		/// <summary>
		/// Y 축 방향으로 이동 거리
		/// </summary>
		//##ModelId=49B8824F0436
		public double Distance_Y
		{
			get { return m_dDistance_Y; }
			set { m_dDistance_Y = value; }
		}

		//##ModelId=49B8824F0445
		public static VtEntityNameLocStrucInPlan Read(BinaryReader myBinaryReader)
		{
			VtEntityNameLocStrucInPlan vtData = new VtEntityNameLocStrucInPlan();
			// The location is read as a 32-bit integer and cast without range checking, so an
			// unknown number becomes an undefined enum value.
			vtData.m_iNameLocation = (VtEntityNameLocation)myBinaryReader.ReadInt32();
			vtData.m_dDistance_X   = myBinaryReader.ReadDouble();
			vtData.m_dDistance_Y   = myBinaryReader.ReadDouble();
            
            return vtData;
		}

		//##ModelId=49B8824F0465
		public void Write(BinaryWriter myBinaryWriter)
		{
			// Fields are written in the same order Read expects: location, then X distance, then Y
			// distance; changing the order breaks existing files.
			myBinaryWriter.Write((Int32)m_iNameLocation);
			myBinaryWriter.Write(m_dDistance_X);   
			myBinaryWriter.Write(m_dDistance_Y);   	
		}
	}
}
