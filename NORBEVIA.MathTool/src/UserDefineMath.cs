/*
 * Acos and Asin return a boundary angle where System.Math gives NaN, so rounding slightly outside
 * -1..1 still yields a usable angle.
 */
using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// UserDefineMath의 요약 설명입니다.
	/// </summary>
	public class UserDefineMath
	{

		public static double Acos(double cosV)
		{
			double res = 0;
			// Above 1 gives 0 and below -1 gives PI; a NaN input also gives PI, because NaN > 0 is
			// false.
			if (double.IsNaN(System.Math.Acos(cosV)))
			{
				res = cosV > 0 ? System.Math.Acos(1) : System.Math.Acos(-1);
			}
			else
			{
				res = System.Math.Acos(cosV);
			}
			return res;
		}
		public static double Asin(double sinV)
		{
			double res = 0;
			if (double.IsNaN(System.Math.Asin(sinV)))
			{
				res = sinV > 0 ? System.Math.Asin(1) : System.Math.Asin(-1);
			}
			else
			{
				res = System.Math.Asin(sinV);
			}
			return res;
		}
	}
}
