namespace NORBEVIA.UIProcess.Base
{
	/// <summary>Command names a view receives in CadCmdEventArgs.Command (as the CAD command table names them).</summary>
	public static class CadCmdName
	{
		public const string LINE = "LINE";
		public const string PLINE = "PLINE";
		public const string RECTANGLE = "RECTANGLE";
		public const string ARC = "ARC";
		public const string CIRCLE = "CIRCLE";
		public const string ELLIPSE = "ELLIPSE";
		/// <summary>No pre-select command toggled on.</summary>
		public const string NONE = "NONE";
	}

	/// <summary>Slots of the key lists sent with _UPDATEVIEW_MEMBERSBYNODE: nodes, elements, members.</summary>
	public static class MemberKeyIndex
	{
		public const int _NODE = 0;
		public const int _ELEM = 1;
		public const int _MEMB = 2;
		public const int _MAX = 3;
	}
}
