/*
 * RC beam section design data holding three section blocks, I, M and J, plus top, bottom and side
 * cover values.
 */
namespace DataConverter.Struct
{
    /// <summary>
    /// 구조체 : RC 보단면 설계  Data
    /// </summary>
    public struct S_RcDesignBeamSect_D
    {
        public S_RCBEAMDESIGN_BASE_D ISection;
        public S_RCBEAMDESIGN_BASE_D MSection;
        public S_RCBEAMDESIGN_BASE_D JSection;

        public double TopCovering;
        public double BottomCovering;
        public double SideCovering;

        /// <summary>
        /// A new struct has all fields zeroed, so call this first to get defaults: each section
        /// resets itself in place, and all three covers become 0.1.
        /// </summary>
        public void SetDefaultData()
        {
            // I, J, M 단면
            ISection.SetDefaultData();
            MSection.SetDefaultData();
            JSection.SetDefaultData();

            // 일반 데이터
            TopCovering = 0.1;
            BottomCovering = 0.1;
            SideCovering = 0.1;

        }
    }
}
