using System;
using System.Text.RegularExpressions;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// CheckString ‚ÌŠT—v‚Ì‐à–¾Ú×
	/// </summary>
	public class CheckString
	{

		public static bool IsInt32(string str)
		{
			Regex Int32Num = new Regex(@"^-?[0-9]+$");	//’Pˆê” int32
			return Int32Num.IsMatch(str);
		}

		/// <summary>
		/// Digits are required before the point and no exponent is allowed, so ".5" and "1e3" are
		/// rejected.
		/// </summary>
		public static bool IsDouble(string str)
		{
			Regex DoubleNum = new Regex(@"^-?[0-9]+(\.[0-9]+)?$");
			return DoubleNum.IsMatch(str);
		}

		/// <summary>
		/// Returns null when the pattern fails or the value lies outside the Int32 range.
		/// </summary>
		public static int? ConvertToInt32(string str)
		{
			int value;
			if(IsInt32(str) && Int32.TryParse(str, out value))
			{
				return value;
			}
			return null;
		}

		public static double? ConvertToDouble(string str)
		{
			if(IsDouble(str))
			{
				return double.Parse(str);
			}
			return null;
		}
	}
}
