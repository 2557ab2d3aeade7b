/*
 * Regex checks on whole strings for decimal numbers with an optional fraction and exponent, such
 * as -1.5e3.
 */
using System.Text.RegularExpressions;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// TextMatch의 요약 설명입니다.
	/// </summary>
	public class TextMatch
	{
		public TextMatch()
		{
			
		}

		public static bool IsValueType(string text)
		{
			return Regex.IsMatch(text,@"^-?[0-9]+(\.[0-9]+)?((e|E)\+?-?[0-9]+)?$");
		}

		public static bool IsPositiveValueType(string text)
		{
			// This is the same pattern without the leading minus, so "0" passes but "-2" fails.
			return Regex.IsMatch(text,@"^[0-9]+(\.[0-9]+)?((e|E)\+?-?[0-9]+)?$");
		}
	}
}
