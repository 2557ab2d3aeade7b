namespace DBMS.AppDB.DataClass.Model.Enums
{
    /// <summary>
    /// Analysis & Design Member/Design Member/Link Member Entity별 번호를 의미한다.
    /// Entity 종류별
    /// </summary>
    public enum EntityKindEnum
    {
        /// <summary>
        /// Pile
        /// </summary>
        P,
        /// <summary>
        /// Footing
        /// </summary>
        F,
        /// <summary>
        /// Footing gwal
        /// </summary>
        FGX,
        /// <summary>
        /// Footing gwal
        /// </summary>
        FGY,
        /// <summary>
        /// Cantilever Footing - 내민 기초 (당분간 미사용)
        /// </summary>
        CFGX,
        /// <summary>
        /// Cantilever Footing - 내민 기초 (당분간 미사용)
        /// </summary>
        CFGY,
        /// <summary>
        /// Footing bo
        /// </summary>
        FBX,
        /// <summary>
        /// Footing bo
        /// </summary>
        FBY,
        /// <summary>
        /// Cantilever Footing - 내민 기초 (당분간 미사용)
        /// </summary>
        CFBX,
        /// <summary>
        /// Cantilever Footing - 내민 기초 (당분간 미사용)
        /// </summary>
        CFBY,
        /// <summary>
        /// Footing slab
        /// </summary>
        FS,
        /// <summary>
        /// Cantilever Footing - 내민 기초 (당분간 미사용)
        /// </summary>
        CFS,
        /// <summary>
        /// Column - 기둥
        /// </summary>
        C,
        /// <summary>
        /// Column brace - 기둥 가새
        /// </summary>
        BC,
        /// <summary>
        /// Girder - x 방향 거더
        /// </summary>
        GX,
        /// <summary>
        /// Girder - y 방향 거더
        /// </summary>
        GY,
        /// <summary>
        /// Cantilever Girder - 내민 거더 x 방향
        /// </summary>
        CGX,
        /// <summary>
        /// Cantilever Girder - 내민 거더 y 방향
        /// </summary>
        CGY,
        /// <summary>
        /// Beam - x 방향 보
        /// </summary>
        BX,
        /// <summary>
        /// Beam - y 방향 보
        /// </summary>
        BY,
        /// <summary>
        /// Cantilever Beam - 내민 보 x 방향
        /// </summary>
        CBX,
        /// <summary>
        /// Cantilever Beam - 내민 보 y 방향
        /// </summary>
        CBY,
        /// <summary>
        /// Slab - 슬래브
        /// </summary>
        S,
        /// <summary>
        /// Cantilever Slab - 내민 슬래브
        /// </summary>
        CS,
        /// <summary>
        /// Wall - X 방향 wall(비내력벽)
        /// </summary>
        EWX,
        /// <summary>
        /// Wall - Y 방향 wall(비내력벽)
        /// </summary>
        EWY,
        /// <summary>
        /// Bearing Wall - X 방향 wall(내력벽)
        /// </summary>
        WX,
        /// <summary>
        /// Bearing Wall - Y 방향 wall(내력벽)
        /// </summary>
        WY,
        /// <summary>
        /// Bracing - 가새(벽식구조의 Brace)
        /// </summary>
        BR,

        /// <summary>
        /// Steel Column(철골기둥)
        /// </summary>
        SC,
        /// <summary>
        /// Steel Column(철골기둥) 가새
        /// </summary>
        SBC,

        /// <summary>
        /// Steel Girder (철골 거더) x 방향 
        /// </summary>
        SGX,
        /// <summary>
        /// Steel Girder (철골 거더) y 방향
        /// </summary>
        SGY,
        /// <summary>
        /// Steel Cantilever Girder (내민 철골거더 ) x 방향
        /// </summary>
        SCGX,
        /// <summary>
        /// Steel Cantilever Girder (내민 철골거더 ) y 방향
        /// </summary>
        SCGY,

        /// <summary>
        /// Steel Beam (철골 보) x 방향
        /// </summary>
        SBX,
        /// <summary>
        /// Steel Beam (철골 보) y 방향
        /// </summary>
        SBY,
        /// <summary>
        /// Steel Cantilever Beam (철골 내민보) x 방향
        /// </summary>
        SCBX,
        /// <summary>
        /// Steel Cantilever Beam (철골 내민보) y 방향
        /// </summary>
        SCBY,
        /// <summary>
        /// Steel Bracing (철골 가새)(보철골 프로젝트의 Brace)
        /// </summary>
        SBR,

        /// <summary>
        /// RC 프로젝트의 Column
        /// </summary>
        RC,
        /// <summary>
        /// RC 프로젝트의 Column Brace
        /// </summary>
        RBC,

        /// <summary>
        /// RC 프로젝트의 Girder x 방향
        /// </summary>
        RGX,
        /// <summary>
        /// RC 프로젝트의 Girder y 방향
        /// </summary>
        RGY,
        /// <summary>
        /// RC 프로젝트의 Cantilever Girder x 방향
        /// </summary>
        RCGX,
        /// <summary>
        /// RC 프로젝트의 Cantilever Girder y 방향
        /// </summary>
        RCGY,

        /// <summary>
        /// RC 프로젝트의 Beam x 방향
        /// </summary>
        RBX,
        /// <summary>
        /// RC 프로젝트의 Beam y 방향
        /// </summary>
        RBY,
        /// <summary>
        /// RC 프로젝트의 Cantilever Beam x 방향
        /// </summary>
        RCBX,
        /// <summary>
        /// RC 프로젝트의 Cantilever Beam y 방향
        /// </summary>
        RCBY,
        /// <summary>
        /// RC 프로젝트의 Brace(Brace는 벽식 구조의 내진벽)   XML Member Element Tag Name으로 사용하지 말 것.
        /// </summary>
        RBR,
        /// <summary>
        /// Kinds the converter compares beam spans with (EntityKindFinder gives none of them).
        /// Wall-like kinds (no beam rebar saved):
        /// </summary>
        COL, CWL, WC, WL, WW, WWL, DWL, CW,
        /// <summary>
        /// Lower, underground and transfer-lower beams and girders (no default top bars):
        /// </summary>
        BeamLowerGrd, BeamLowerUg, BeamLowerNUg,
        GirderLowerGrd, GirderLowerUg, GirderLowerNUg,
        BeamTransferLowerGrd, BeamTransferLowerUg, BeamTransferLowerNUg,
        /// <summary>
        /// Stair members (not treated as walls for the stair):
        /// </summary>
        StairCol1, StairBeam1, StairFlight1, StairLanding1,
        StairCol2, StairBeam2, StairFlight2, StairLanding2,
        /// <summary>
        /// Shear-wall pier and spandrel, which the wall design checks as one case.
        /// </summary>
        TYPE_SHEARWALL_PIER, TYPE_SHEARWALL_SPANDREL,
        /// <summary>
        /// Steel members (column, core wall, beam, brace and their left/right variants) and the
        /// separation distance, then the SRC members, as the floor view tells them apart:
        /// </summary>
        STL_COL, STL_CW, STL_BM, STL_BR, STL_LBM, STL_LBR, STL_LCOL, STL_RBM, STL_RBR, STL_RCOL, SEPDIST,
        SRC_COL, SRC_CW, SRC_BM, SRC_LBM, SRC_LCOL, SRC_RBM, SRC_RCOL, SRC_LBM2, SRC_LCOL2, SRC_RBM2, SRC_RCOL2
    }
}
