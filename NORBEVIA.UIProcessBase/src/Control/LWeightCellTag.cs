using System.Globalization;

namespace NORBEVIA.UIProcess.Base.Control
{
	/// <summary>
	/// Line weight names shown in the property cells and combos. Weights are in hundredths of a
	/// millimetre (VdConstLineWeight); -1, -2 and -3 are BYLAYER, BYBLOCK and DEFAULT.
	/// </summary>
	public static class LWeightCellTag
	{
		/// <summary>
		/// unit 0 shows millimetres ("0.25 mm"), any other unit inches ("0.010\"").
		/// </summary>
		public static string GetLineWeight(int lineWeight, int unit)
		{
			switch (lineWeight)
			{
				case -1: return "BYLAYER";
				case -2: return "BYBLOCK";
				case -3: return "DEFAULT";
			}
			if (unit == 0)
				return (lineWeight / 100.0).ToString("0.00", CultureInfo.InvariantCulture) + " mm";
			return (lineWeight / 2540.0).ToString("0.000", CultureInfo.InvariantCulture) + "\"";
		}
	}
}
