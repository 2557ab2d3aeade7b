namespace DBMS.AppDB.DataClass.Settings
{
    /// <summary>
    /// 도면 설정 종류
    /// 평면 도면, 단면 도면, 리스트 부재표 도면, 일반 도면, 기둥장단면도
    /// </summary>
    public enum DWGSETTINGTYPE
    {
        /// <summary>
        /// 평면 도면
        /// </summary>
        k_PLAN,

        /// <summary>
        /// 단면 도면
        /// </summary>
        k_SECTION,

        /// <summary>
        /// 리스트 부재표 도면
        /// </summary>
        k_LIST,

        /// <summary>
        /// 일반 도면
        /// </summary>
        k_GENERAL,

        /// <summary>
        /// 기둥장단면도 도면
        /// </summary>
        k_COLLONGSECT,

        /// <summary>
        /// 슬래브배근형상도 도면
        /// </summary>
        k_SLABREBAR
    }    
}
