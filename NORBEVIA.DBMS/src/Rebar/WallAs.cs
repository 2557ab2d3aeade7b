/*
 * Holds wall reinforcement as a grade string and a one-side area for each of the horizontal and
 * vertical directions, plus an end area. Read and Write use the binary order: horizontal grade,
 * horizontal area, vertical grade, vertical area, end area. Read decides whether the end area is
 * present from the global MGDFile header version, while Write always emits it.
 */
using DBMS.AppDB.File;
using System.IO;


namespace DBMS.AppDB.DataClass.Rebar
{
	//1.墙水平和垂直方向的配筋
	public class WallAs
	{
		protected string m_strGrade_H;//水平配筋级别
		protected double m_As_H;//局部最不利组合水平单侧配筋面积
		protected string m_strGrade_V;//垂直配筋级别
		protected double m_As_V;//垂直单侧配筋面积
		/// <summary>
		/// Initialize and the two-value constructor never set this field, so on a new object it
		/// stays 0 until it is assigned.
		/// </summary>
		protected double m_As_End;

		public WallAs()
		{
			Initialize();

		}
		/// <summary>
		/// Grades start empty.
		/// </summary>
		public WallAs(double As_H, double As_V)
		{
			m_As_H = As_H;
			m_As_V = As_V;
			m_strGrade_H = string.Empty;
			m_strGrade_V = string.Empty;
		}
		public WallAs(WallAs wallAs)
		{
			m_As_H = wallAs.As_H;
			m_As_V = wallAs.As_V;
			m_strGrade_H = wallAs.m_strGrade_H;
			m_strGrade_V = wallAs.m_strGrade_V;
			m_As_End = wallAs.m_As_End;
		}
		public void Initialize()
		{
			m_As_H = 0;
			m_As_V = 0;
			m_strGrade_H = string.Empty;
			m_strGrade_V = string.Empty;
		}
		/// <summary>
		/// 墙水平配筋级别
		/// </summary>
		public string Grade_H
		{
			get { return m_strGrade_H; }
			set { m_strGrade_H = value; }
		}
		/// <summary>
		/// 局部最不利组合水平单侧配筋面积m2(单侧配筋，端部为双侧配筋)
		/// </summary>
		public double As_H
		{
			get { return m_As_H; }
			set { m_As_H = value; }
		}
		/// <summary>
		/// 垂直配筋级别
		/// </summary>
		public string Grade_V
		{
			get { return m_strGrade_V; }
			set { m_strGrade_V = value; }
		}
		/// <summary>
		/// 垂直单侧配筋面积m2
		/// </summary>
		public double As_V
		{
			get { return m_As_V; }
			set { m_As_V = value; }
		}
		/// <summary>
		/// 剪力墙端部配筋面积cm2
		/// </summary>
		public double As_End
		{
			get { return m_As_End; }
			set { m_As_End = value; }
		}
		/// <summary>
		/// 将配筋信息转换为字符串，以便显示
		/// </summary>
		public override string ToString()
		{
			// The end area is not shown.
			return string.Format("horizontal:{0}, {1}; vertical: {2}, {3}; ", m_strGrade_H, m_As_H, m_strGrade_V, m_As_V);
		}

		public static WallAs Read(BinaryReader myBinaryReader)
		{
			WallAs wallAs = new WallAs();

			wallAs.m_strGrade_H = myBinaryReader.ReadString();
			wallAs.m_As_H = myBinaryReader.ReadDouble();
			wallAs.m_strGrade_V = myBinaryReader.ReadString();
			wallAs.m_As_V = myBinaryReader.ReadDouble();

			//文件版本更新至2006020600
			if (MGDFile.INST.FileHeader.FileVersion >= 2006020600)
				wallAs.m_As_End = myBinaryReader.ReadDouble();
			else
				wallAs.m_As_End = 0;

			return wallAs;

		}
		/// <summary>
		/// Always writes the end area, which matches the layout Read expects when the header
		/// version is at or above the threshold.
		/// </summary>
		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(m_strGrade_H);
			myBinaryWriter.Write(m_As_H);
			myBinaryWriter.Write(m_strGrade_V);
			myBinaryWriter.Write(m_As_V);

			//文件版本更新至2006020600
			myBinaryWriter.Write(m_As_End);
		}
	}
}
