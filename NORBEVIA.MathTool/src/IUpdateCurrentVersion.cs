namespace NORBEVIA.MathLib
{
	/// <summary>
	/// IUpdateCurrentVersion의 요약 설명입니다.
	/// </summary>
	public interface IUpdateCurrentVersion
	{
		/// <summary>
		/// Implementers bring their data up to the current format.
		/// </summary>
		void UpdateCurrentVersion();
	}
}
