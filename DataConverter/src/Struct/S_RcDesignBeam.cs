using NORBEVIA.DB.Core.Base;

using DataConverter.DBPool;

namespace DataConverter.Struct
{
    /// <summary>
    ///  The struct is the class for data of RcDesignBeam
    /// </summary>
    public struct S_RcDesignBeam_D
    {
        /// <summary> The ISection </summary>
        public S_RCBEAMDESIGN_BASE_D ISection;
        /// <summary> The MSection </summary>
        public S_RCBEAMDESIGN_BASE_D MSection;
        /// <summary> The JSection </summary>
        public S_RCBEAMDESIGN_BASE_D JSection;
        /// <summary> TopCovering </summary>
        public double TopCovering;
        /// <summary> BottomCovering </summary>
        public double BottomCovering;
        /// <summary> SideCovering </summary>
        public double SideCovering;

        /// <summary>
        /// Fills the I, M and J sections with the same default layout and sets all three coverings
        /// to 0.1.
        /// </summary>
        public void SetDefaultData()
        {
            ISection.SetDefaultData();
            MSection.SetDefaultData();
            JSection.SetDefaultData();

            TopCovering = 0.1;
            BottomCovering = 0.1;
            SideCovering=0.1;
        }
    }
     /// <summary>
    ///  The struct is the class for Subdata of RcDesignBeam
    /// </summary>
    public struct S_RCBEAMDESIGN_BASE_D
    {
        /// <summary> TopCornerBar </summary>
        public S_REBAR_NUMBERTYPE_D[] TopCornerBar;
        /// <summary> TopMiddleBar </summary>
        public S_REBAR_NUMBERTYPE_D[] TopMiddleBar;
        /// <summary> BottomBar </summary>
        public S_REBAR_NUMBERTYPE_D[] BottomBar;
        /// <summary> StirrupBar </summary>
        public S_REBAR_SPACETYPE_D StirrupBar;
        /// <summary> SideBar </summary>
        public S_REBAR_NUMBERTYPE_D SideBar;

        /// <summary> ReqAsTopCorner </summary>
        public double ReqAsTopCorner;
        /// <summary> ReqAsTopMiddle </summary>
        public double ReqAsTopMiddle;
        /// <summary> ReqAsBottom </summary>
        public double ReqAsBottom;
        /// <summary> ReqAsTorsion </summary>
        public double ReqAsTorsion;
        /// <summary> ReqAsStirrup </summary>
        public double ReqAsStirrup;
        
        /// <summary> EqRebarRatio </summary>
        public double EqRebarRatio;

        /// <summary>
        /// Each bar array gets its own new array, but every entry is a copy of the same D22 × 2
        /// value. Top corner holds one entry, while top middle and bottom hold two.
        /// </summary>
        public void SetDefaultData()
        {
            S_REBAR_NUMBERTYPE_D r1 = new S_REBAR_NUMBERTYPE_D();
            r1.SetData("D22", 2);

            S_REBAR_SPACETYPE_D r2 = new S_REBAR_SPACETYPE_D();
            // The stirrup gets a spacing of 0.2. SetData on the spacing type always sets Number to
            // 2.
            r2.SetData("D22", .2);

            TopCornerBar = new S_REBAR_NUMBERTYPE_D[1] { r1 };
            TopMiddleBar = new S_REBAR_NUMBERTYPE_D[2] { r1, r1 };
            BottomBar = new S_REBAR_NUMBERTYPE_D[2] { r1, r1 };
            StirrupBar = r2;
            SideBar = r1;

            // EqRebarRatio is not set here, so it keeps whatever value it already had.
            ReqAsTopCorner = .005;
            ReqAsTopMiddle = .005;
            ReqAsBottom = .002;
            ReqAsTorsion = .001;
            ReqAsStirrup = .001;
        }
    }
    /// <summary>
    /// The class stores the number of rebar
    /// </summary>
    public struct S_REBAR_NUMBERTYPE_D
    {
        /// <summary> Rebar name </summary>
        public string RebarName;
        /// <summary> Number of rebar </summary>
        public int Number;

        public void SetData(string name, int num)
        {
            RebarName = name;
            Number = num;
        }
    }
    /// <summary>
    ///  The struct is the class for data of S_REBAR_SPACETYPE
    /// </summary>
    public struct S_REBAR_SPACETYPE_D
    {
        /// <summary> Rebar name </summary>
        public string RebarName;
        /// <summary> Spacing </summary>
        public double Space;
        /// <summary> Number of rebar </summary>
        public int Number;

        /// <summary>
        /// Number is always forced to 2 here, whatever the caller wants. Set it afterwards if
        /// another count is needed.
        /// </summary>
        public void SetData(string name, double spc)
        {
            RebarName = name;
            Space = spc;
            Number = 2;
        }
    }
    /// <summary>
    /// The class stores width and number of line at end
    /// </summary>
    public struct S_REBAR_ENDTYPE_D
    {
        /// <summary> Rebar name </summary>
        public string RebarName;
        /// <summary> Spacing </summary>
        public double Space;
        /// <summary> Number of rebar </summary>
        public int Number;

        /// <summary>
        /// Unlike the spacing type, this one takes the count from the caller.
        /// </summary>
        public void SetData(string name, double spc, int num)
        {
            RebarName = name;
            Space = spc;
            Number = num;
        }
    }
}
