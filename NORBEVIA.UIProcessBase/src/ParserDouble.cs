/*
 * Accepts only an optional minus sign, digits and an optional fraction before converting the
 * string to a double.
 */
using System;
using System.Text.RegularExpressions;

namespace NORBEVIA.UIProcess.Base
{
	/// <summary>
	/// Summary ‚Ì‐à–¾Ú×
	/// </summary>
	public class ParserDouble
	{
		private ParserDouble()
		{
		}

		public static bool ConvertDouble(string str, ref double val)
		{
			Regex DoubleNum = new Regex(@"^-?[0-9]+(\.[0-9]+)?$");
			if(DoubleNum.IsMatch(str))
			{
				val = Convert.ToDouble(str);
				return true;
			}
			else
			{
				// When the match fails the caller's value is still overwritten with 0.
				val = 0;
				return false;
			}
		}
	}
}
