namespace NORBEVIA.MathLib
{
	/// <summary>
	/// SideOfLine의 요약 설명입니다.
	/// </summary>
	public enum SideOfLine
	{
		/// <summary>
		/// InValidZAxis marks when left or right cannot be decided.
		/// </summary>
		Left,
		Right,
		OnTheLine,
		InValidZAxis
	}
}
