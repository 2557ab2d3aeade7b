using System;

namespace NORBEVIA.MathLib
{
	/// <summary>
	/// Static helpers for plain vector math on raw doubles and Point2D values; the class keeps no
	/// state.
	/// </summary>
	public class GMU2D
	{
		// Constant with  1 mm unit => 0.001 meter
		public static double mm_M=0.001;

		//  Constant with  1 m unit => 1000 mm  
		public static double M_mm=1000;
        
        public GMU2D()
		{
		}

		/// <summary>
		/// check double is zero with tolerance
		/// </summary>
		/// <param name="Val"></param>
		/// <returns></returns>
		public static bool IsZero(double Val)
		{
			// The tolerance comes from Constants.EqualWithinLowTolerance, so this can differ from
			// the overload that takes a tolerance.
			return Constants.EqualWithinLowTolerance(Val,0);
		}

		public static bool IsZero(double Val, double tol)
		{
			return Constants.EqualWithinTolerance(Val,0, tol);
		}

		/// <summary>
		/// Get length of a vector.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static double VLength(double x,double y)
		{
			double res=x*x+y*y;
			res=System.Math.Sqrt(res);
			return res;
		}
		/// <summary>
		/// Make a given vector to be unit vector.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public static bool MakeUnitV(ref double x,ref double y)
		{
			double Len=VLength(x,y);

			// An exact zero test. A very short but nonzero vector is still divided, and a zero
			// vector is left as it is and reported as false.
			if(Len!=0)
			{				
				x=x/Len;
				y=y/Len;
                return true;
            }

			return false;
		}
		/// <summary>
		/// Get angle between two Point2Ds as angle.
		/// The result range is 0 ~ 180 degrees
		/// </summary>
		/// <param name="SVector"></param>
		/// <param name="AVector"></param>
		/// <param name="Angle"></param>
		/// <returns></returns>
		public static bool VAngle2D(Point2D SVector,Point2D AVector,ref double Angle)
		{
			double x1x2=SVector.x * AVector.x;
			double y1y2=SVector.y * AVector.y;
			double n1n2=x1x2+y1y2;
			double len1=VLength(SVector.x, SVector.y);
			double len2=VLength(AVector.x, AVector.y);
			if(IsZero(len1))
			{
				return false;
			}
			if(IsZero(len2))
			{
				return false;
			}
			// Both lengths were checked as nonzero just above, so this product cannot be zero.
			double n1mn2=len1 * len2;
			// Rounding can push the cosine slightly past 1 or -1. For example, (1,0) and (2,0)
			// give 2/(1*2) = 1.
			double cosine=n1n2/n1mn2;
			// The result has no sign, so the angle is the same whichever way one vector turns to
			// reach the other.
			Angle=UserDefineMath.Acos(cosine);
			return true;
		}
	}
}
