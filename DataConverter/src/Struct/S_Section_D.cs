namespace DataConverter.Struct
{
    /// <summary>
    /// 구조체 : 단면 규격 Data
    /// </summary>
    public struct S_Section_D
    {
        //------------------------------------   Data
        public int SType;
        public string SName;
        public string Shape;
        public int OffsetPoint;

        public S_SECT_SECTBASE_D SectI;
        public S_SECT_SECTBASE_D SectJ;

        public int Lytype;
        public int Lztype;
        public int SRCtype;

        public double Matl_Elast;
        public double Matl_Density;
        public double Matl_Poisson_S;
        public double Matl_Poisson_C;
        public double Matl_StiffFactor;

        public double PeriIn;
        public double PeriOut;
        public int BuiltUpFlag;

        // Built up section
        public bool Symmetric;	// true = Symmetric; false = Asymmetric
        /// <summary>
        /// Center offset codes: 1 to 5, with 5 meaning user defined.
        /// </summary>
        public int OffsetCenter;	// Section Center Offset: 1 = Top ; 2 = Lower Face ; 3 = Bottom; 4 = Upper Face; 5 = User Defined

        // Section Offset
        public int HorzOffsetOpt;
        public int VertOffsetOpt;
        /// <summary>
        /// Arrays stay null by default; Initialize does not allocate them.
        /// </summary>
        public double[] UserDefOffsetY;
        public double[] UserDefOffsetZ;

        /// <summary>
        /// Reference point for the user defined offset.
        /// </summary>
        public int UserOffsetRef;	// Reference Point of uer Defined Offset - 4	5; 6; 7; 8; 9	Global Coordinate System

        public bool ConsiderShearDeform;

        // Section Properties - Stiffness
        public S_SECT_STIFFNESS Stiffness;

        // Design Parameters
        public S_SECT_DESIGN Design;

        //-------------------------------------------
        public void Initialize()
        {
            // Only the end sections are reset; the other fields keep their values.
            SectI.Initialize();
            SectJ.Initialize();
        }        
    }
}
