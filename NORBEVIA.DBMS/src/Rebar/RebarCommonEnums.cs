namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// 주근 또는 부근 타입
    /// </summary>
    public enum RebarRole
    {
        /// <summary>
        /// 주근
        /// </summary>
        MainRebar,
        /// <summary>
        /// 부근
        /// </summary>
        SubRebar
    }

    /// <summary>
    /// 부재 단지 또는 일반 부위
    /// </summary>
    public enum RebarPos
    {
        /// <summary>
        /// 단부
        /// </summary>
        TopPortion,
        /// <summary>
        /// 일반 부위
        /// </summary>
        General
    }

    /// <summary>
    /// 압축근 또는 인장근
    /// </summary>
    public enum RebarStress
    {
        /// <summary>
        /// 압축근
        /// </summary>
        Compress,
        /// <summary>
        /// 인장근
        /// </summary>
        Tension
    }

    /// <summary>
    /// 훅 구부림 타입(90도 or 180도).
    /// </summary>
    public enum RebarHookType
    {
        /// <summary>
        /// 90도
        /// </summary>
        Hook90,
        /// <summary>
        /// 180도
        /// </summary>
        Hook180
    }

    /// <summary>
    /// 이음 타입 (A급, B급)
    /// </summary>
    public enum RebarJointType
    {
        /// <summary>
        /// A급 이음
        /// </summary>
        AGrade,
        /// <summary>
        /// B급 이음
        /// </summary>
        BGrade
    }

    /// <summary>
    /// 슬래브 내의 기본 배근 또는 추가 배근을 의미한다.
    /// </summary>
    public enum SlabRebarType
    {
        /// <summary>
        /// 기본배근
        /// </summary>
        BasicRebar,

        /// <summary>
        /// 추가배근
        /// </summary>
        AdditionalRebar,
    }

    /// <summary>
    /// 슬래브 배근형상도 영역별 그리기 옵션
    /// </summary>
    public enum SlabZoneDrawType
    {
        /// <summary>
        /// 배근형상도 영역그리기 없음
        /// </summary>
        None,
        /// <summary>
        /// 배근형상도 영역별 모든 배근 그리기
        /// </summary>
        DrawAllRebar,
        /// <summary>
        /// 배근형상도 영역별 대표배근 그리기
        /// </summary>
        DrawRepresentative,
        /// <summary>
        /// 영역 구분 옵션에 따른 배근형상도 영역별 그리기
        /// </summary>
        ByZoneOption,
    }
}
