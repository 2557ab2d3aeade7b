namespace DBMS.AppDB.DataClass.Section
{
	/// <summary>
	/// Shape codes of BarSection.Shape, as constants for a switch on the shape.
	/// </summary>
	public static class BarSectionShape
	{
		/// <summary> Solid rectangle. </summary>
		public const string SHAPE_SB = "SB";
		/// <summary> Pipe. </summary>
		public const string SHAPE_P = "P";
		/// <summary> Solid round. </summary>
		public const string SHAPE_SR = "SR";
	}
}
