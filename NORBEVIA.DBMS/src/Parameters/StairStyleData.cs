namespace DBMS.AppDB.DataClass.Parameters
{
	#region StairStyleData

	/// <summary>
	/// 계단 스타일 데이터 클래스.
	/// </summary>
	public class StairStyleData
	{
		// Member variables.
		public StairStyleInCad	stairStyle;
	}

	#endregion
}
