namespace NORBEVIA.MathLib
{
	/// <summary>
	/// FlipTransformType의 요약 설명입니다.
	/// </summary>
	public enum FlipTransformType
	{
		/// <summary>
		/// Mirror directions for a flip.
		/// </summary>
		FlipHorizontal,
		FlipVertical
	}

	/// <summary>
	/// I3DCoordinates의 요약 설명입니다.
	/// </summary>
	interface I3DCoordinates
	{
		double x{get; set;}
		double y{get; set;}
		double z{get; set;}
	}
}
