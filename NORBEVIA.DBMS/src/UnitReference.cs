/*
 * Names the supported length and force units and converts between them. Each factor gives one unit
 * in metres or newtons, the units whose factor is 1.0, and the name and factor arrays are matched
 * by index. GetLengthFactor and GetForceFactor look up both names and return origin over target.
 * The result is the multiplier that turns a value in the origin unit into the target unit.
 */
namespace DBMS.AppDB.DataClass
{
    /// <summary>
    /// 类型定义
    /// </summary>
    public class UnitReference
    {
        //使用的单位
        public const string LENGTH_NAME_MM      = "mm"; 
        public const string LENGTH_NAME_CM      = "cm";
        public const string LENGTH_NAME_M       = "m";
        public const string LENGTH_NAME_IN      = "in"; 
        public const string LENGTH_NAME_FT      = "ft";
        public const double LENGTH_FACTOR_MM    = 1.0e-3;
        public const double LENGTH_FACTOR_CM    = 1.0e-2;
        public const double LENGTH_FACTOR_M     = 1.0;
        public const double LENGTH_FACTOR_IN    = 2.54e-2;
        public const double LENGTH_FACTOR_FT    = 3.048e-1;

        public const string FORCE_NAME_KG       = "kgf";
        public const string FORCE_NAME_TON      = "tonf";
        public const string FORCE_NAME_N        = "N";
        public const string FORCE_NAME_KN       = "kN";
        public const string FORCE_NAME_LBF      = "lbf";
        public const string FORCE_NAME_KIP      = "kips";
        public const double FORCE_FACTOR_KG     = 9.80665;
        public const double FORCE_FACTOR_TON    = 9806.65;
        public const double FORCE_FACTOR_N      = 1.0;
        public const double FORCE_FACTOR_KN     = 1000.0;
        public const double FORCE_FACTOR_LBF    = 4.448223;
        public const double FORCE_FACTOR_KIP    = 4448.223;

        /// <summary>
        /// Index i of each names array must match index i of its factors array; adding a unit to
        /// only one of them pairs names with the wrong factors.
        /// </summary>
        public static string[] LengthUnitNames = { LENGTH_NAME_MM, LENGTH_NAME_CM, 
                                                     LENGTH_NAME_M,LENGTH_NAME_IN,
                                                     LENGTH_NAME_FT };
        public static double[] LengthUnitFactors = { LENGTH_FACTOR_MM, LENGTH_FACTOR_CM,
                                                     LENGTH_FACTOR_M,LENGTH_FACTOR_IN,
                                                     LENGTH_FACTOR_FT };
        public static string[] ForceUnitNames = { FORCE_NAME_KG, FORCE_NAME_TON, 
                                                    FORCE_NAME_N, FORCE_NAME_KN, 
                                                    FORCE_NAME_LBF,FORCE_NAME_KIP };
        public static double[] ForceUnitFactors = { FORCE_FACTOR_KG, FORCE_FACTOR_TON,
                                                    FORCE_FACTOR_N,FORCE_FACTOR_KN,
                                                    FORCE_FACTOR_LBF, FORCE_FACTOR_KIP };
        /// <summary>
        /// 获得长度单位换算系数
        /// </summary>
        /// <param name="origin">从此单位换算</param>
        /// <param name="target">到此单位</param>
        public static double GetLengthFactor(string origin, string target)
        {
            // Names are matched exactly and case-sensitively, and an unknown or null name keeps
            // the default 1.0, so it is treated as metres. Example: ft to mm gives 0.3048 / 0.001
            // = 304.8, so 2 ft becomes 609.6 mm.
            double originFactor=1, targetFactor=1;
            for (int i = 0; i < LengthUnitNames.Length; i++)
            {
                if (origin == LengthUnitNames[i])
                    originFactor = LengthUnitFactors[i];
                if (target == LengthUnitNames[i])
                    targetFactor = LengthUnitFactors[i];
            }
            return originFactor / targetFactor;
        }

        public static double GetForceFactor(string origin, string target)
        {
            // Uses the same lookup as for length, with unknown names treated as newtons. Example:
            // kN to kgf gives 1000 / 9.80665, about 101.97, so 1 kN is about 102 kgf.
            double originFactor = 1, targetFactor = 1;
            for (int i = 0; i < ForceUnitNames.Length; i++)
            {
                if (origin == ForceUnitNames[i])
                    originFactor = ForceUnitFactors[i];
                if (target == ForceUnitNames[i])
                    targetFactor = ForceUnitFactors[i];
            }
            return originFactor / targetFactor;
        }
    }

}
