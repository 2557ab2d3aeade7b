/*
 * Holds two groups of drawing setup values and moves them to and from a binary stream. Each type
 * has a static Read that builds a new instance and an instance Write that emits it.
 * GeneralNoteListStyle uses one fixed layout of six doubles followed by two reserved 32-bit
 * integers. AxisSymbleDim's Read picks its layout from the file version in
 * MGDFile.INST.FileHeader, so that header must be loaded before Read is called, while its Write
 * always emits five doubles and a bool.
 */
using System;
using System.IO;

using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass.Parameters
{
	/// <summary> 콘크리트 지오메트리에 의한 셋업 사항 </summary>
    public class GeneralNoteListStyle
	{
		/// <summary>
		/// Backing fields, written and read in A to F order; Read fills them directly rather than
		/// through the properties.
		/// </summary>
		private double m_dA;
		private double m_dB;
		private double m_dC;
		private double m_dD;
		private double m_dE;
		private double m_dF;

		public GeneralNoteListStyle()
		{
		}
		public double A
		{
			get { return m_dA; }
			set { m_dA = value; }
		}
		public double B
		{
			get { return m_dB; }
			set { m_dB = value; }
		}
		public double C
		{
			get { return m_dC; }
			set { m_dC = value; }
		}
		public double D
		{
			get { return m_dD; }
			set { m_dD = value; }
		}
		public double E
		{
			get { return m_dE; }
			set { m_dE = value; }
		}
		public double F
		{
			get { return m_dF; }
			set { m_dF = value; }
		}

		/// <summary> 파일로 부터 읽는다(Read) </summary> 
		static public GeneralNoteListStyle Read(System.IO.BinaryReader myBinaryReader)
		{
			GeneralNoteListStyle clsGenStyle = new GeneralNoteListStyle();

			clsGenStyle.m_dA = myBinaryReader.ReadDouble();
			clsGenStyle.m_dB = myBinaryReader.ReadDouble();
			clsGenStyle.m_dC = myBinaryReader.ReadDouble();
			clsGenStyle.m_dD = myBinaryReader.ReadDouble();
			clsGenStyle.m_dE = myBinaryReader.ReadDouble();
			clsGenStyle.m_dF = myBinaryReader.ReadDouble();
			//! 버전이 달라질 경우 뒤에 기록된 내용을 무시한다.
			myBinaryReader.ReadInt32(); //! dummy
			myBinaryReader.ReadInt32(); //! dummy

			return clsGenStyle;
		}

		/// <summary> 파일에 쓴다(Write) </summary> 
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			// 고정 바이트 크기만큼 기록한다
			myBinaryWriter.Write(m_dA);
			myBinaryWriter.Write(m_dB);
			myBinaryWriter.Write(m_dC);
			myBinaryWriter.Write(m_dD);
			myBinaryWriter.Write(m_dE);
			myBinaryWriter.Write(m_dF);
			//! 버전이 달라질 경우 뒤에 기록된 내용을 무시한다.
			myBinaryWriter.Write(0); //! dummy
			myBinaryWriter.Write(0); //! dummy
		}
	}

	
	/// <summary> 축심 심볼 표시에 대한 치수 정보 </summary>
	public class AxisSymbleDim
	{
		public double Diameter;						//! 심볼 마크 지름
		public double Length;						//! 심볼 마크 선 길이
		public double Distance;						//! 심볼 마크 끝 선과 글자사이 거리
		public double OffDistance_Plan;				//! 단면도에서 축심선과의 거리
		public double OffDistance_Sect;				//! 평면도에서 축심선과의 거리
		public bool   UseDivisionUnit;				//! Cutline-Section방식/ Polyline-Elevation방식....

		public AxisSymbleDim()
		{
			// A new instance defaults to true, the same value Read assigns for files below the
			// version threshold checked at the end of Read.
			UseDivisionUnit = true;
		}

		public static AxisSymbleDim Read(System.IO.BinaryReader myBinaryReader)
		{
			AxisSymbleDim clsAxisDim = new AxisSymbleDim();

			//! 버전별 읽기
			if(DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion == 2005031714)
			{
				clsAxisDim.Diameter = myBinaryReader.ReadInt32();
				clsAxisDim.Length = myBinaryReader.ReadInt32();
				clsAxisDim.Distance = myBinaryReader.ReadInt32();
				clsAxisDim.OffDistance_Plan = 15;
				clsAxisDim.OffDistance_Sect = 15;
			}
			else if(DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion == 2005040415 ||
					DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion == 2005040817 )
			{
				clsAxisDim.Diameter = myBinaryReader.ReadInt32();
				clsAxisDim.Length = myBinaryReader.ReadInt32();
				clsAxisDim.Distance = myBinaryReader.ReadInt32();
				clsAxisDim.OffDistance_Plan = myBinaryReader.ReadInt32();
				clsAxisDim.OffDistance_Sect = clsAxisDim.OffDistance_Plan;
			}
			else
			{
				// Every other version stores doubles; only version 2005102500 has a single offset,
				// which is copied to both fields.
				clsAxisDim.Diameter = myBinaryReader.ReadDouble();
				clsAxisDim.Length = myBinaryReader.ReadDouble();
				clsAxisDim.Distance = myBinaryReader.ReadDouble();

				// 옵셋이 한개만 있었을 때
				if(DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion == 2005102500)
				{
					clsAxisDim.OffDistance_Plan = myBinaryReader.ReadDouble();
					clsAxisDim.OffDistance_Sect = clsAxisDim.OffDistance_Plan;
				}
				else
				{
					clsAxisDim.OffDistance_Plan = myBinaryReader.ReadDouble();
					clsAxisDim.OffDistance_Sect = myBinaryReader.ReadDouble();
				}
			}

			// Versions below the threshold carry no flag, so nothing is read and the flag stays
			// true; later versions read one bool after the offsets.
			if(DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion < 2006020100 ) clsAxisDim.UseDivisionUnit = true;
			else clsAxisDim.UseDivisionUnit = myBinaryReader.ReadBoolean();

			return clsAxisDim;
		}

		/// <summary>
		/// Always writes the newest layout, five doubles and then a bool. Read consumes this layout
		/// only through its final branch, when the header version is not 2005102500 and is at or
		/// above the flag threshold.
		/// </summary>
		public void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(this.Diameter);
			myBinaryWriter.Write(this.Length);
			myBinaryWriter.Write(this.Distance);
			myBinaryWriter.Write(this.OffDistance_Plan);
			myBinaryWriter.Write(this.OffDistance_Sect);
			myBinaryWriter.Write(this.UseDivisionUnit);
		}
	}
}
