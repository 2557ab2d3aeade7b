namespace NORBEVIA.MathLib
{
	/// <summary>
	/// ViewDirection의 요약 설명입니다.
	/// </summary>
	public enum ViewDirection
	{
		/// <summary>
		/// The three positive axes come before the three negative ones.
		/// </summary>
		PositiveX,
		PositiveY,
		PositiveZ,
		NegativeX,
		NegativeY,
		NegativeZ
	}
}
