namespace NORBEVIA.MathLib
{
	/// <summary>
	/// PlaneAndSegment의 요약 설명입니다.
	/// </summary>
	public enum PlaneAndSegment
	{
		/// <summary>
		/// Relation of a plane to a segment.
		/// </summary>
		Contain,
		Contact,
		InterSect,
		NoRelation
	}
}
