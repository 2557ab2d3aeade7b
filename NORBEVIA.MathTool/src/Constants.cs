using System;
using System.Text.RegularExpressions;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Constants에 대한 요약 설명입니다.
	/// </summary>
	public class Constants
	{
    #region Constructor
    public Constants()
    {
    } 
    #endregion

    #region member variables
    #region Tolerance
    public const double Tolerance      = 0.000001;
    public const double LowTolerance   = 0.001;
    #endregion

    #region Numbers
    public const double NINETY_RADIAN  = Math.PI / 2.0;
    public const int    ONE_THOUSAND   = 1000;
    public const int    ONE_MILLION    = 1000000;
    #endregion

    #region Regex variables
    /// <summary>
    /// 알파벳/숫자 문자 1글자에 대한 Regex 변수
    /// </summary>
    public static Regex RegexAlphabetAndNumber = new Regex("[a-zA-Z_0-9]");
    /// <summary>
    /// 소수를 포함한 음수혹은 양수의 double 값에 대한 Regex 변수 ex) 10.50, -10.50
    /// </summary>
    public static Regex RegexDouble = new Regex("^-?[0-9]+(\\.[0-9]+)?$");
    /// <summary>
    /// 소수를 포함한 양수의 double 값에 대한 Regex 변수 ex) 10.50, 10
    /// </summary>
    public static Regex RegexPositiveDouble = new Regex("^[0-9]+(\\.[0-9]+)?$");
    /// <summary>
    /// 음수혹은 양수의 int  값에 대한 Regex 변수 ex) 10, -10
    /// </summary>
    public static Regex RegexInt = new Regex("^-?[0-9]+$");
    /// <summary>
    /// 양수의 int 값에 대한 Regex 변수 ex) 10 
    /// </summary>
    public static Regex RegexUInt = new Regex("^[0-9]+$");
    #endregion
    #endregion

		#region 문자열 형식 체크 함수
    /// <summary>
    /// True if input string is Positive integer.
    /// </summary>
    /// <param name="val">input string value</param>
    /// <returns>True if input string conatained Positive integer, else False</returns>
    public static bool IsPositiveIntiger(string val)
    {
      // Zero and numbers with leading zeros match, and there is no range check, so a match may
      // still overflow int.
      return Constants.RegexUInt.IsMatch(val);
    }

    /// <summary>
	  /// True if input string is Positive Double.
	  /// </summary>
	  /// <param name="val">input string value</param>
	  /// <returns>True if input string conatained Positive double, else False</returns>
	  public static bool IsPositiveDouble(string val)
	  {
		  return Constants.RegexPositiveDouble.IsMatch(val);
	  }

      /// <summary>
      /// True if input string is Intiger.
      /// </summary>
      /// <param name="val">input string value</param>
      /// <returns>True if input string conatained intiger, else False</returns>
      public static bool IsIntiger(string val)
      {
        return Constants.RegexInt.IsMatch(val);
      }

      /// <summary>
      /// True if input string is Double.
      /// </summary>
      /// <param name="val">input string value</param>
      /// <returns>True if input string conatained double, else False</returns>
      public static bool IsDouble(string val)
      {
          return Constants.RegexDouble.IsMatch(val);
      }
		#endregion

		#region 비교함수
    /// <summary>
    /// return true if input values are EqualWithinTolerance. 
    /// </summary>
    /// <param name="baseValue">basis double value.</param>
    /// <param name="compareValue">comparing double value.</param>
    /// <returns>True if baseValue - compareValue is within Tolerance.</returns>
    public static bool Equals(double baseValue, double compareValue)
    {
      return EqualWithinTolerance(baseValue, compareValue);
    }
    public static bool Equals(double baseValue, double compareValue, int round)
    {
      // Both values are rounded to the given number of decimals before the fixed Tolerance is
      // applied.
      return EqualWithinTolerance(Math.Round(baseValue, round), Math.Round(compareValue, round));
    }
    /// <summary>
    /// return true if input values are EqualWithinTolerance. 
    /// </summary>
    /// <param name="baseValue">basis double value.</param>
    /// <param name="compareValue">comparing double value.</param>
    /// <returns>True if baseValue - compareValue is within Tolerance.</returns>
    public static bool EqualWithinTolerance(double baseValue, double compareValue) 
		{
			// The comparison is strict, so a difference of exactly Tolerance is not equal.
			if (Math.Abs(baseValue - compareValue) < Constants.Tolerance) 
      {
				return true;
			} 

			return  false; 
		}

    /// <summary>
    /// return true if input values are EqualWithinLowTolerance. 
    /// </summary>
    /// <param name="baseValue">basis double value.</param>
    /// <param name="compareValue">comparing double value.</param>
    /// <returns>True if baseValue - compareValue is within LowTolerance.</returns>
		public static bool EqualWithinLowTolerance(double baseValue, double compareValue) 
		{
			if (Math.Abs(baseValue - compareValue) < Constants.LowTolerance) 
			{
				return true;
			} 
			
			return  false; 
		}

    /// <summary>
    /// return true if input values are EqualWithinTolerance. 
    /// </summary>
    /// <param name="baseValue">basis double value.</param>
    /// <param name="compareValue">comparing double value.</param>
    /// <param name="tolerence">compare tolerance.</param>
    /// <returns>True if baseValue - compareValue is within tolerence.</returns>
    public static bool EqualWithinTolerance(double baseValue, double compareValue, double tolerence) 
		{
			if (Math.Abs(baseValue - compareValue) < tolerence) 
      {
				return true;
			} 
			
			return false;
		}

    /// <summary>
    /// return true if baseValue value is Zero permissibly.
    /// </summary>
    /// <param name="baseValue">basis double value will be compared with zero.</param>
    /// <returns>True if baseValue value is Zero permissibly</returns>
    public static bool EqualsZero(double baseValue) 
		{
			return Constants.EqualWithinTolerance(baseValue, 0); 
		}

    /// <summary>
    /// return true if input values are not EqualWithinTolerance. 
    /// </summary>
    /// <param name="baseValue">basis double value.</param>
    /// <param name="compareValue">comparing double value.</param>
    /// <returns>True if baseValue - compareValue isn't within Tolerance.</returns>
    public static bool NotEquals(double baseValue, double compareValue)
    {
      return !Constants.EqualWithinTolerance(baseValue, compareValue); 
    }

    /// <summary>
    /// return true if baseValue value is isn't Zero within Tolerance
    /// </summary>
    /// <param name="baseValue">basis double value will be compared with zero.</param>
    /// <returns>True if baseValue value isn't Zero within Tolerance</returns>
    public static bool NotEqualsZero(double baseValue) 
    {
      return !Constants.EqualWithinTolerance(baseValue, 0); 
    }

    /// <summary>
    /// return true if input values are EqualGreaterthan permissibly.
    /// </summary>
    /// <param name="compareValue">basis value to compare</param>
    /// <param name="baseValue">comparing value.</param>
    /// <returns>True if input values are EqualGreaterthan permissibly.</returns>
    public static bool EqualGreaterthan(double compareValue, double baseValue) 
    {
      // Values within Tolerance count as equal, so 1.0000005 and 1 pass both this test and
      // EqualLessthan.
      if (compareValue > baseValue || Constants.EqualWithinTolerance(compareValue, baseValue)) 
      {
        return true;
      } 
      
      return false; 
    }

    /// <summary>
    /// return true if baseValue value >= 0 with tolerance.
    /// </summary>
    /// <param name="baseValue">comparing value.</param>
    /// <returns>True if Basic value is EqualGreaterthan permissiblyed Zero.</returns>
    public static bool EqualGreaterthanZero(double baseValue) 
    {
      return Constants.EqualGreaterthan(baseValue, 0); 
    }

    /// <summary>
    /// return true if input values are EqualLessthan permissibly.
    /// </summary>
    /// <param name="compareValue">basis value to compare</param>
    /// <param name="baseValue">comparing value.</param>
    /// <returns>True if comparing value is EqualLessthan permissibly Base one.</returns>
    public static bool EqualLessthan(double compareValue, double baseValue) 
    {
      if (compareValue < baseValue || Constants.EqualWithinTolerance(compareValue, baseValue)) 
      {
        return true;
      } 
      
      return false; 
    }

    /// <summary>
    /// return true if baseValue value &lt;= 0 with tolerance.
    /// </summary>
    /// <param name="baseValue">comparing value.</param>
    /// <returns>True if Basic value is EqualLessthan permissiblyed Zero.</returns>
    public static bool EqualLessthanZero(double baseValue) 
    {
      return Constants.EqualLessthan(baseValue, 0); 
    }

    /// <summary>
    /// return true if input values are Greaterthan.
    /// </summary>
    /// <param name="compareValue">basis value to compare</param>
    /// <param name="baseValue">comparing value.</param>
    /// <returns>True if input values are Greaterthan.</returns>
    public static bool Greaterthan(double compareValue, double baseValue) 
    {
      // Defined as the negation, so a strict greater-than needs the difference to reach at least
      // Tolerance.
      return !Constants.EqualLessthan(compareValue, baseValue); 
    }

    /// <summary>
    /// return true if baseValue value > 0 with tolerance.
    /// </summary>
    /// <param name="baseValue">basis double value.</param>
    /// <returns>True if baseValue value is Greaterthan Zero</returns>
    public static bool GreaterthanZero(double baseValue) 
    {
      return Constants.Greaterthan(baseValue, 0); 
    }

    /// <summary>
    /// return true if input values are Lessthan.
    /// </summary>
    /// <param name="compareValue">basis value to compare</param>
    /// <param name="baseValue">comparing value.</param>
    /// <returns>True if baseValue value is Lessthan.</returns>
    public static bool Lessthan(double compareValue, double baseValue) 
    {
      return !Constants.EqualGreaterthan(compareValue, baseValue); 
    }

    /// <summary>
    /// return true if baseValue value &lt; 0 with tolerance.
    /// </summary>
    /// <param name="baseValue">basis double value.</param>
    /// <returns>True if baseValue value is Lessthan Zero</returns>
    public static bool LessthanZero(double baseValue) 
    {
      return Constants.Lessthan(baseValue, 0); 
    }
    #endregion  

    #region Switch
    public static void Switch(ref double value1, ref double value2)
    {
      double tmp = value1;

      value1 = value2;
      value2 = tmp;
	  }
    #endregion
	}
}
