namespace DataConverter.Struct
{
    /// <summary>
    /// 구조체 : 단면 기본 치수 Data
    /// </summary>
    public struct S_SECT_SECTBASE_D 
    {
        // Section Properties - Dimensions
        public string Shape;
        public string DBName;
        public string SName;
        public string SName2;
        /// <summary>
        /// Size is left untouched by Initialize and stays null in a new struct.
        /// </summary>
        public double[] Size;
        public double PeriIn;
        public double PeriOut;
        public int BuiltUpFlag;   // 가새재 (Built Up)

        // Section Properties - Stiffness
        public S_SECT_STIFFNESS Stiffness;

        // Design Parameters
        public S_SECT_DESIGN Design;
        
        //-------------------------------------------
        public void Initialize()
        {
            // Strings are set to empty so they are not null; BuiltUpFlag, Stiffness and Design
            // keep their values.
            Shape = "";
            DBName = "";
            SName = "";
            SName2 = "";
            PeriIn = 0;
            PeriOut = 0;
        }
    }
}
