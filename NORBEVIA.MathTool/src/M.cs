/*
 * Shared numeric helpers: degree, inch and metre conversions, tolerance values read by the
 * geometry classes, bit and byte access within a uint, the end-segment length for dividing a span
 * into equal terms, and angle normalisation into one turn.
 */
using System;

namespace NORBEVIA.MathLib
{
    /// <summary>
    /// 일반 단위변환, 일반 단순 연산 곱하기 나누기등을 수행하는 
    /// 함수가 정의 된 Math Lib
    /// </summary>
    public class M
    {
        #region Variables

        public static double M_DEG_TO_RAD = Math.PI / 180.0 ;
		public static double M_RAD_TO_DEG = 180.0 / Math.PI ;
		public static double M_INCH_TO_MM = 25.4          ;
		public static double EPSILON1     = 1.0e-12       ;
		public static double EPSILON2     = 1.0e-9        ;
		public static double EPSILON3     = 1.0e-6        ;
		public static double V_LGLDBL_EPSILON               = 1.0e-9;
		/// <summary>
		/// Set once, when the type is initialised, to 1e-9 × 1e4 = 1e-5; assigning V_LGLDBL_EPSILON
		/// later does not update it.
		/// </summary>
		public static double V_LGL_LINE_INTERSECT_EPSILON   = V_LGLDBL_EPSILON * 1.0e4;

        #endregion

        public static double RAD(double Degree)
        {
            return Degree * M_DEG_TO_RAD;
        }

        public static double DEG(double Rad)
        {
            return Rad * M_RAD_TO_DEG;
        }

        public static double mm(double inch)
        {
            return inch * M_INCH_TO_MM;
        }

        public static bool GetBitFlag(uint d, int bitPos)
        {
            // Tests bit bitPos of d. Example: d 5 and bitPos 2 give true.
            return (((int)(d)) & (1 << (bitPos))) != 0;
        }

        public static void SetBitFlag(ref uint d, int bitPos, bool bitTrue)
        {
            if (bitTrue) d |= (uint)((uint)1 << (bitPos)); else d &= ~(uint)((uint)1 << (bitPos));
        }

        public static byte GetByte(uint d, int byteIdx)
        {
            return ((byte)((d >> (((int)byteIdx) * 8)) & 0xff));
        }

        public static void SetByte(ref uint d, int byteIdx, int data)
        {
            // Clears byte byteIdx, where 0 is the least significant byte, and then ORs in the low
            // byte of data. Example: d 0x1234, byteIdx 1 and data 0xAB give 0xAB34.
            d = (uint)(d & ~(0xff << (byteIdx * 8)));
            d |= (uint)(((byte)data) << ((byteIdx) * 8));
        }

        /// <summary>
        /// Finds the end-segment length when a span is split into equal inner terms of baseTerm.
        /// The middle left after two sttMaxTerm ends is rounded up to whole terms, and the leftover
        /// is split between both ends. Example: 100, 10, 12 give a middle of 76, 8 terms, and ends
        /// of (100 - 80) / 2 = 10.
        /// </summary>
        public static double GetDivSttTerm(double totalLen, double baseTerm, double sttMaxTerm)
        {
            if (sttMaxTerm >= totalLen)
                return totalLen;

            if (sttMaxTerm >= (totalLen / 2.0))
                return (totalLen / 2.0);

            double diffLen = totalLen - (sttMaxTerm * 2);

            int nDivision = (int)Math.Ceiling(diffLen / baseTerm);

            return ((totalLen - (nDivision * baseTerm)) / 2.0);
        }

        /// <summary>
        /// 임의의 각도 angle (radian 또는 degree)을 0~360도 또는 
        /// 0~2*PI로 맞추어 준다.
        /// </summary>
        /// <param name="angle">임의의 각도, radian or degree</param>
        /// <param name="radian">true: angle 값이 radian 값</param>
        /// <returns></returns>
        public static double InAngle(double angle, bool radian)
        {
            // Subtracts or adds one full turn until the value lies in [0, full turn). Example: -30
            // in degrees becomes 330.
            double rtn = angle;
            double fAngle = radian ? 2.0 * Math.PI : 360.0;

            for (; rtn >= fAngle; rtn -= fAngle) ;
            while (rtn < 0) rtn += fAngle;

            return rtn;
        }

        public static double FrM(double data)
        {
            return data * 1000;
        }

        public static double ToM(double data)
        {
            return 0.001 * data;
        }
    }
}
