/*
 * Footing design data with bottom rebar settings, dimensions A1, B1 and H1, covers, shear results,
 * one stress-check load case and an array of ultimate load cases. SetDefaultData fills the rebar,
 * covers and a 13-slot load array, leaving the dimensions and results as they were.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Struct
{
    public struct S_RcDesignIsoFooting_D
    {
        public S_REBAR_ENDTYPE_D BottomRebar;
        public bool IsBottomRebarAlterNate;
        public bool IsBottomRebarDouble;

        public double A1;
        public double B1;
        public double H1;
        public double Top_Cover;
        public double Bot_Cover;

        public double ShearStrength;
        public double ReqShearBarArea;

        public S_RcDesignIsoFooting_Load StressCheckLoad;
        public S_RcDesignIsoFooting_Load[] UltimateLoad;

        /// <summary>
        /// Needs a current rebar reference. Bottom rebar takes the diameter name for 19 with the
        /// values 200 and 4, while A1, B1, H1, the shear values and StressCheckLoad are not
        /// touched.
        /// </summary>
        public void SetDefaultData()
        {
            DBMS.AppDB.DataClass.Parameters.RebarReference baseRef = DBMS.AppDB.DataClass.ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            string rebarDia = baseRef.GetDiaName( 19 );

            BottomRebar = new S_REBAR_ENDTYPE_D();
            BottomRebar.SetData( rebarDia, 200, 4 );

            IsBottomRebarAlterNate = false;
            IsBottomRebarDouble = true;

            Top_Cover = 80.0;
            Bot_Cover = 80.0;

            // Each slot is a default S_RcDesignIsoFooting_Load with every value zero, and calling
            // again discards earlier load results.
            UltimateLoad = new S_RcDesignIsoFooting_Load[13];
        }
    }

    /// <summary>
    /// Per-load-case results, mostly as min/max or bottom/top pairs.
    /// </summary>
    public struct S_RcDesignIsoFooting_Load
    {
        public double PressureMax;
        public double PressureMin;

        public double PressureBottom;
        public double PressureTop;

        public double ShearStressBottom;
        public double ShearStressTop;

        public double PositionMomentMax;
        public double PositionMomentMin;

        public double ShearDistanceBottom;
        public double ShearDistanceTop;
    }
}
