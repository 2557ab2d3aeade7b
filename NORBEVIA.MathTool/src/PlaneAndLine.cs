namespace NORBEVIA.MathLib
{
	/// <summary>
	/// PlaneAndLine의 요약 설명입니다.
	/// </summary>
	public enum PlaneAndLine
	{
		/// <summary>
		/// Explicit values 0 to 3; keep them if stored.
		/// </summary>
		Contain = 0,
		Parallel = 1,
		Perpendicular = 2,
		NoRelation = 3
	}
}
