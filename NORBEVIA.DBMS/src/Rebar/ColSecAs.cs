using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
	/// <summary>
	/// 폭과 높이에 대한 철근 단면적을 정의하기 위한 기본 class
	/// </summary>
	public class ColSecAs
	{
		#region Variables
		/// <summary>
		/// 철근의 항복강도 (사용자 정의를 선택할 수 있음)
		/// </summary>
		public string MainBarGrade;
		/// <summary>
		/// 후프의 항복강도 (사용자 정의를 선택할 수 있음)
		/// </summary>
		public string HoopGrade;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ColSecAs()
		{
			// Grades start empty rather than null so Write can store them without a null check.
			MainBarGrade = string.Empty;
			HoopGrade = string.Empty;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Base class has no bars; subclasses return the real areas.
		/// </summary>
		public virtual double GetMainBarTotalArea()
		{
			return 0.0;
		}
		public virtual double GetHoopTotalArea_B()
		{
			return 0.0;
		}
		public virtual double GetHoopTotalArea_H()
		{
			return 0.0;
		}
		/// <summary>
		/// binary파일로부터 값을 읽어 들인다.
		/// </summary>
		/// <param name="myBinaryReader">binary reader</param>
		public virtual void Read(System.IO.BinaryReader myBinaryReader)
		{
			MainBarGrade = myBinaryReader.ReadString();
			HoopGrade = myBinaryReader.ReadString();
		}
		/// <summary>
		/// 각각의 값을 binary파일에 기록한다.
		/// </summary>
		/// <param name="myBinaryWriter">binary writer</param>
		public virtual void Write(System.IO.BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(MainBarGrade);
			myBinaryWriter.Write(HoopGrade);
		}
		#endregion
	}
}
