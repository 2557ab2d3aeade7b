using System;

namespace NORBEVIA.MathLib
{
	public class GMU
	{
        public static bool IsZero(double Val)
        {
            // The bounds are inclusive, so exactly +/-1e-9 counts as zero.
            if (Val <= M.V_LGLDBL_EPSILON && Val >= -M.V_LGLDBL_EPSILON)
            {
                return true;
            }
            else
                return false;
        }

		/** Returns vector length
			@param x						x component
			@param y						y component
			@param z						z component
			@return							vector length
		 */
		public static double VLength( double x, double y, double z )
		{
			double dTemp = x * x + y * y + z * z;
            dTemp = Math.Sqrt(dTemp);
			return dTemp;
		}

		/** Make unit vector
			@param x					- Vector x component
			@param y					- Vector y component
			@param z					- Vector z component
		 */
		public static bool MakeUnitV( ref double x, ref double y, ref double z )
		{
			double length = VLength( x, y, z );
			
			// Only an exact zero length is rejected; a very short vector is still scaled up to
			// unit length.
			if ( length != 0.0 ) {
				x /= length;
				y /= length;
				z /= length;
				return true;
			}
			else
				return false;
		}

		/**	calculate angle between two vectors in 3D space 
			@param SVector					first vector
			@param AVector					second vector
			@param Angle					angle calculated (radian) out
			@return							false if either vector has zero length
			*/
        public static bool VAngle3D(Point3D SVector, Point3D AVector, ref double Angle)
        {
            double xProduct = SVector.x * AVector.x;
            double yProduct = SVector.y * AVector.y;
            double zProduct = SVector.z * AVector.z;

            double dotProduct = xProduct + yProduct + zProduct;

            double Length1 = GMU.VLength(SVector.x, SVector.y, SVector.z);
            double Length2 = GMU.VLength(AVector.x, AVector.y, AVector.z);

            // Tiny vectors are rejected here with the IsZero tolerance, before the division below.
            if (IsZero(Length1))
                return false;

            if (IsZero(Length2))
                return false;

            double lengthProduct = Length1 * Length2;

            // Rounding can push the cosine slightly past +/-1; the result depends on how
            // UserDefineMath.Acos handles that.
            double cosAngle = dotProduct / lengthProduct;

            //Angle value
            Angle = UserDefineMath.Acos(cosAngle);

            return true; 
        }
	}
}
