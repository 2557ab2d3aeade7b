namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Enums for determinant values
	/// </summary>
	public enum Sign
	{
		/// <summary>
		/// Sign of a determinant.
		/// </summary>
		Positive,
		Zero,
		Negative
	}
}
