namespace NORBEVIA.MathLib
{
	/// <summary>
	/// XYDirection의 요약 설명입니다.
	/// </summary>
	public enum XYDirection
	{
		/// <summary>
		/// The three forward axes come before the three reverse ones.
		/// </summary>
		XDirection,
		YDirection,
		ZDirection,
		XReverseDirection,
		YReverseDirection,
		ZReverseDirection
	}
}
