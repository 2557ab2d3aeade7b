using System;
using VDrawI5;

namespace NORBEVIA.UIProcess.Base.Control
{
	/// <summary>
	/// Line type names shown in the property cells and combos, and the pen style codes
	/// (VdConstPen) behind them: BYLAYER 999, BYBLOCK 998, CONTINUOUS 0, DASH 1, DOT 2, DASHDOT 3,
	/// DASHDOTDOT 4, INVISIBLE 5 and the named types 100 to 123 (CENTER, HIDDEN, ...).
	/// </summary>
	public static class LTypeCellTag
	{
		/// <summary>
		/// Name of a pen style code; an unknown code gives its number.
		/// </summary>
		public static string GetLineType(int penStyle)
		{
			VdConstPen pen = (VdConstPen)penStyle;
			if (!Enum.IsDefined(typeof(VdConstPen), pen))
				return penStyle.ToString();
			if (pen == VdConstPen.VdPenSolid)
				return "CONTINUOUS";
			string name = pen.ToString();
			return (name.StartsWith("VdLineType") ? name.Substring("VdLineType".Length) : name.Substring("VdPen".Length)).ToUpperInvariant();
		}

		/// <summary>
		/// Pen style code of a line type name, in any case; an unknown name gives CONTINUOUS (0).
		/// </summary>
		public static int GetLineType(string lineType)
		{
			foreach (VdConstPen pen in Enum.GetValues(typeof(VdConstPen)))
			{
				if (string.Equals(GetLineType((int)pen), lineType, StringComparison.OrdinalIgnoreCase))
					return (int)pen;
			}
			return (int)VdConstPen.VdPenSolid;
		}
	}
}
