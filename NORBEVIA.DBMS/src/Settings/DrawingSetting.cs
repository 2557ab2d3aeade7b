using System;
using System.Xml.Serialization;

using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using NORBEVIA.Resource;

namespace DBMS.AppDB.DataClass.Settings
{
    /// <summary>
    /// 치수선 인출선 위치
    /// </summary>
    public enum DimLederSideEnum
    {
        /// <summary>
        /// 치수선 인출선 위치-위에
        /// </summary>
        Above,
        /// <summary>
        /// 치수선 인출선 위치-오른쪽
        /// </summary>
        Right
    }

    /// <summary>
    /// 치수선 화살표 스타일
    /// </summary>
    public enum DimStyleEnum
    {
        /// <summary>
        /// 치수선 화살표-원형
        /// </summary>
        Circle,
        /// <summary>
        /// 치수선 화살표-화살표
        /// </summary>
        Arrow,
        /// <summary>
        /// 치수선 화살표-긴 눈금
        /// </summary>
        Dash
    }

    /// <summary>
    /// 형판 레이어
    /// </summary>
    public enum FormLayerEnum
    {
        /// <summary>
        /// 형판 레이어-선
        /// </summary>
        FormLine,
        /// <summary>
        /// 형판 레이어-기본 양식 글자
        /// </summary>
        FormText,
        /// <summary>
        /// 형판 레이어-프로젝트 정보
        /// </summary>
        ProjectText
    }

    /// <summary>
    /// 지열아웃제네랄 노트 라인 / 텍스트 레이어
    /// </summary>
    public enum GenNoteLayerEnum
    {
        /// <summary>
        /// 지열아웃제네랄 노트 라인
        /// </summary>
        Line,
        /// <summary>
        /// 지열아웃제네랄 노트 텍스트
        /// </summary>
        Text
    }

    /// <summary>
    /// 부재표 해치 타입 종류
    /// </summary>
    public enum ListHatchStyleEnum
    {
        /// <summary>
        /// 부재표 해치 종류-기둥
        /// </summary>
        Column,
        /// <summary>
        /// 부재표 해치 종류-벽체
        /// </summary>
        Wall,
        /// <summary>
        /// 부재표 해치 종류-보
        /// </summary>
        Beam,
        /// <summary>
        /// 부재표 해치 종류-슬래브부배근하부
        /// </summary>
        SlabSubBot,
        /// <summary>
        /// 부재표 해치 종류-슬래브부배근상부
        /// </summary>
        SlabSubTop,
        /// <summary>
        /// 부재표 해치 종류-슬래브주배근하부
        /// </summary>
        SlabMainBot,
        /// <summary>
        /// 부재표 해치 종류-슬래브주배근상부
        /// </summary>
        SlabMainTop
    }

    /// <summary>
    /// 부재표 레이어
    /// </summary>
    public enum ListLayerEnum
    {
        /// <summary>
        /// 부재표 형판 선
        /// </summary>
        FormLine,
        /// <summary>
        /// 부재표 단면 선
        /// </summary>
        SectionLine,
        /// <summary>
        /// 부재표 늑근(라인) 선
        /// </summary>
        StirrupLine,
        /// <summary>
        /// 부재표 주근(라인) 선
        /// </summary>
        MainBarLine,
        /// <summary>
        /// 부재표 부근(라인) 선
        /// </summary>
        SubBarLine,
        /// <summary>
        /// 부재표 철골 선
        /// </summary>
        SteelLine,
        /// <summary>
        /// 부재표 치수선 선
        /// </summary>
        DimensionLine,
        /// <summary>
        /// 부재표 도면 타이틀
        /// </summary>
        DrawingTitle,
        /// <summary>
        /// 부재표 층 텍스트
        /// </summary>
        FloorText,
        /// <summary>
        /// 부재표 치수선 텍스트
        /// </summary>
        DimensionText,
        /// <summary>
        /// No doc comment on this one. It sits at index 10, between DimensionText (9) and
        /// MemberName (11).
        /// </summary>
        ListTitle,
        /// <summary>
        /// 부재표 부재명 텍스트
        /// </summary>
        MemberName,
        /// <summary>
        /// 부재표 단면 텍스트
        /// </summary>
        SectionText,
        /// <summary>
        /// 부재표 늑근(라인) 텍스트
        /// </summary>
        StirrupText,
        /// <summary>
        /// 부재표 주근(라인) 텍스트
        /// </summary>
        MainBarText,
        /// <summary>
        /// 부재표 부근(라인) 텍스트
        /// </summary>
        SubBarText,
        /// <summary>
        /// 부재표 철골 텍스트
        /// </summary>
        SteelText,
        /// <summary>
        /// 부재표 구분선 선
        /// </summary>
        SeperateLine,
        /// <summary>
        /// 부재표 단면 구간 번호 표시
        /// </summary>
        SectionSymbol
    }

    /// <summary>
    /// 평면 도면 레이어
    /// </summary>
    public enum PlanLayerEnum
    {
        /// <summary>
        /// 평판 도면 레이어-중심선
        /// </summary>
        CenterLine,
        /// <summary>
        /// 평판 도면 레이어-치수선
        /// </summary>
        DimensionLine,
        /// <summary>
        /// 평판 도면 레이어-풍선
        /// </summary>
        BalloonMark,
        /// <summary>
        /// 평판 도면 레이어-말뚝
        /// </summary>
        Pile,
        /// <summary>
        /// 평판 도면 레이어-기초
        /// </summary>
        Footing,
        /// <summary>
        /// 평판 도면 레이어-기둥
        /// </summary>
        Column,
        /// <summary>
        /// 평판 도면 레이어-벽체
        /// </summary>
        Wall,
        /// <summary>
        /// 평판 도면 레이어-옹벽
        /// </summary>
        RetainingWall,
        /// <summary>
        /// 평판 도면 레이어-가새
        /// </summary>
        Brace,
        /// <summary>
        /// 평판 도면 레이어-거더
        /// </summary>
        Girder,
        /// <summary>
        /// 평판 도면 레이어-거더 단면
        /// </summary>
        GirderSection,
        /// <summary>
        /// 평판 도면 레이어-내민 거더
        /// </summary>
        CantGirder,
        /// <summary>
        /// 평판 도면 레이어-보
        /// </summary>
        Beam,
        /// <summary>
        /// 평판 도면 레이어-보 단면
        /// </summary>
        BeamSection,
        /// <summary>
        /// 평판 도면 레이어-내민 보
        /// </summary>
        CantBeam,
        /// <summary>
        /// 평판 도면 레이어-슬래브
        /// </summary>
        Slab,
        /// <summary>
        /// 평판 도면 레이어-내민 슬래브
        /// </summary>
        CantSlab,
        /// <summary>
        /// 평판 도면 레이어-철골 기둥
        /// </summary>
        SteelColumn,
        /// <summary>
        /// 평판 도면 레이어-철골 거더
        /// </summary>
        SteelGirder,
        /// <summary>
        /// 평판 도면 레이어-내민 철골 거더
        /// </summary>
        SteelCantGirder,
        /// <summary>
        /// 평판 도면 레이어-철골 보
        /// </summary>
        SteelBeam,
        /// <summary>
        /// 평판 도면 레이어-내민 철골 보
        /// </summary>
        SteelCantBeam,
        /// <summary>
        /// 평판 도면 레이어-철골 가새
        /// </summary>
        SteelBrace,
        /// <summary>
        /// 평판 도면 레이어-도면 이름
        /// </summary>
        DrawingTitle,
        /// <summary>
        /// 평판 도면 레이어-치수선 텍스트
        /// </summary>
        DimensionLineText,
        /// <summary>
        /// 평판 도면 레이어-풍선 텍스트
        /// </summary>
        BalloonMarkText,
        /// <summary>
        /// 평판 도면 레이어-말뚝 텍스트
        /// </summary>
        PileText,
        /// <summary>
        /// 평판 도면 레이어-기초 텍스트
        /// </summary>
        FootingText,
        /// <summary>
        /// 평판 도면 레이어-기둥 텍스트
        /// </summary>
        ColumnText,
        /// <summary>
        /// 평판 도면 레이어-벽체 텍스트
        /// </summary>
        WallText,
        /// <summary>
        /// 평판 도면 레이어-옹벽 텍스트
        /// </summary>
        RetainingWallText,
        /// <summary>
        /// 평판 도면 레이어-가새 텍스트
        /// </summary>
        BraceText,
        /// <summary>
        /// 평판 도면 레이어-거더 텍스트
        /// </summary>
        GirderText,
        /// <summary>
        /// 평판 도면 레이어-거더 단면 텍스트
        /// </summary>
        GirderSectionText,
        /// <summary>
        /// 평판 도면 레이어-내민 거더 텍스트
        /// </summary>
        CantGirderText,
        /// <summary>
        /// 평판 도면 레이어-보 텍스트
        /// </summary>
        BeamText,
        /// <summary>
        /// 평판 도면 레이어-보 단면 텍스트
        /// </summary>
        BeamSectionText,
        /// <summary>
        /// 평판 도면 레이어-내민 보 텍스트
        /// </summary>
        CantBeamText,
        /// <summary>
        /// 평판 도면 레이어-슬래브 텍스트
        /// </summary>
        SlabText,
        /// <summary>
        /// 평판 도면 레이어-내민 슬래브 텍스트
        /// </summary>
        CantSlabText,
        /// <summary>
        /// 평판 도면 레이어-철골 기둥 텍스트
        /// </summary>
        SteelColumnText,
        /// <summary>
        /// 평판 도면 레이어-철골 거더 텍스트
        /// </summary>
        SteelGirderText,
        /// <summary>
        /// 평판 도면 레이어-내민 철골 거더 텍스트
        /// </summary>
        SteelCantGirderText,
        /// <summary>
        /// 평판 도면 레이어-철골 보 텍스트
        /// </summary>
        SteelBeamText,
        /// <summary>
        /// 평판 도면 레이어-내민 철골 보 텍스트
        /// </summary>
        SteelCantBeamText,
        /// <summary>
        /// 평판 도면 레이어-철골 가새 텍스트
        /// </summary>
        SteelBraceText,
        /// <summary>
        /// 평판 도면 레이어-노드
        /// </summary>
        Node
    }

    /// <summary>
    /// Explicit values start with kRebarNone = 0, so an unset field means no rebar size code. Keep
    /// these numbers fixed when adding codes.
    /// </summary>
    public enum RebarSizeCode
    {
        kRebarNone = 0,
        kRebarBS_EN = 1,
        kRebarUNI = 2,
        kRebarASTM = 3,
        kRebarIS = 4
    }

    /// <summary>
    /// 단면 도면 레이어
    /// </summary>
    public enum SectionLayerEnum
    {
        /// <summary>
        /// 단면 도면 레이어-중심선
        /// </summary>
        CenterLine,
        /// <summary>
        /// 단면 도면 레이어-치수선
        /// </summary>
        DimensionLine,
        /// <summary>
        /// 단면 도면 레이어-풍선
        /// </summary>
        BalloonMark,
        /// <summary>
        /// 단면 도면 레이어-철근현황표
        /// </summary>
        Pile,
        /// <summary>
        /// 단면 도면 레이어-Dia. Name
        /// </summary>
        Footing,
        /// <summary>
        /// 단면 도면 레이어-늑근 정리
        /// </summary>
        Column,
        /// <summary>
        /// 단면 도면 레이어-False Fold
        /// </summary>
        Wall,
        /// <summary>
        /// 단면 도면 레이어-Cover/Color
        /// </summary>
        RetainingWall,
        /// <summary>
        /// 단면 도면 레이어-General Drawing Note
        /// </summary>
        Brace,
        /// <summary>
        /// 단면 도면 레이어-벽체개구부 단면 치수선/기호/텍스트
        /// </summary>
        WallOpening,
        /// <summary>
        /// 단면 도면 레이어-X박스 단면 치수
        /// </summary>
        WallOpeningX,
        /// <summary>
        /// From here on the names mirror PlanLayerEnum, but the ordinals do not. Girder is 11 here
        /// and 9 in PlanLayerEnum, because WallOpening and WallOpeningX sit at 9 and 10. Never cast
        /// a value directly between the two enums.
        /// </summary>
        Girder,
        GirderSection,
        CantGirder,
        Beam,
        BeamSection,
        CantBeam,
        Slab,
        CantSlab,
        SteelColumn,
        SteelGirder,
        SteelCantGirder,
        SteelBeam,
        SteelCantBeam,
        SteelBrace,
        DrawingTitle,
        DimensionLineText,
        BalloonMarkText,
        PileText,
        FootingText,
        ColumnText,
        WallText,
        RetainingWallText,
        BraceText,
        GirderText,
        GirderSectionText,
        CantGirderText,
        BeamText,
        BeamSectionText,
        CantBeamText,
        SlabText,
        CantSlabText,
        SteelColumnText,
        SteelGirderText,
        SteelCantGirderText,
        SteelBeamText,
        SteelCantBeamText,
        SteelBraceText
    }

    /// <summary>
    /// 슬래브 배근형상도 레이어
    /// </summary>
    public enum SlabLayerEnum
    {
        /// <summary>
        /// 슬래브 배근형상도 레이어-상부배근선
        /// </summary>
        SlabRebarLineTop,
        /// <summary>
        /// 슬래브 배근형상도 레이어-하부배근선
        /// </summary>
        SlabRebarLineBot,
        /// <summary>
        /// 슬래브 배근형상도 레이어-상부배근텍스트
        /// </summary>
        SlabRebarTextTop,
        /// <summary>
        /// 슬래브 배근형상도 레이어-하부배근텍스트
        /// </summary>
        SlabRebarTextBot,
        /// <summary>
        /// 슬래브 배근형상도 레이어-상부배근치수선
        /// </summary>
        SlabRebarDimTop,
        /// <summary>
        /// 슬래브 배근형상도 레이어-하부배근치수선
        /// </summary>
        SlabRebarDimBot,
        /// <summary>
        /// 슬래브 배근형상도 레이어-외곽선
        /// </summary>
        SlabOuntline,
        /// <summary>
        /// 슬래브 배근형상도 레이어-기본배근번호
        /// </summary>
        BasicRebarOutline,
        /// <summary>
        /// 슬래브 배근형상도 레이어-기본배근번호선
        /// </summary>
        BasicRebarLine,
        /// <summary>
        /// 슬래브 배근형상도 레이어-기본배근번호텍스트
        /// </summary>
        BasicRebarText,
        /// <summary>
        /// 슬래브 배근형상도 레이어-슬래브개구부
        /// </summary>
        SlabOpening
    }

    /// <summary>
    /// Key is a plain Int32, so any enum used as a key is stored by its ordinal. Reordering that
    /// enum remaps existing entries.
    /// </summary>
    [Serializable]
    public struct LineLayerStyleEntry
    {        
        public Int32 Key;
        public LineLayerStyle Value;
    }    


    /// <summary>
    /// 문자스타일
    /// </summary>
    public enum TextStyleEnum
    {
        /// <summary>
        /// 형판 레이어 문자 스타일 기본 변경 때 사용  
        /// </summary>
        Form,
        /// <summary>
        /// 회사명
        /// </summary>
        Company,
        /// <summary>
        /// 등록번호
        /// </summary>
        RegistNum,
        /// <summary>
        /// 도면번호
        /// </summary>
        DrawingNum,
        /// <summary>
        /// 설계자
        /// </summary>
        Designer,
        /// <summary>
        /// 수정번호
        /// </summary>
        ModifyNum,
        /// <summary>
        /// 일자
        /// </summary>
        Date,
        /// <summary>
        /// 제목
        /// </summary>
        Title,
        /// <summary>
        /// 층이름
        /// </summary>
        FloorName,
        /// <summary>
        /// 프로젝트 이름
        /// </summary>
        Project,
        /// <summary>
        /// 프로젝트 정보
        /// </summary>
        ProjectInner,
        /// <summary>
        /// 도면이름
        /// </summary>
        DrawingName,
        /// <summary>
        /// 축척
        /// </summary>
        Scale,
        /// <summary>
        /// 치수 - 중심선
        /// </summary>
        AxisDim,
        /// <summary>
        /// 치수 - 치수
        /// </summary>
        Dim,
        /// <summary>
        /// 치수 - 일반 치수
        /// </summary>
        SectionDim,
        /// <summary>
        /// 축이름
        /// </summary>
        AxisName,
        /// <summary>
        /// 부재명
        /// </summary>
        MemberName,
        /// <summary>
        /// 주석
        /// </summary>
        Note,
        /// <summary>
        /// 배근 - 배근 지름
        /// </summary>
        SlabRebarDia,
        /// <summary>
        /// 배근 - 배근 길이
        /// </summary>
        SlabRebarLength,
        /// <summary>
        /// 배근 - 배근 치수
        /// </summary>
        SlabRebarDim,
        /// <summary>
        /// 배근 - 기본배근 설명
        /// </summary>
        SlabBasicRebar,
        /// <summary>
        /// 배근 - 영역 명
        /// </summary>
        SlabZoneRebar
    }

    /// <summary>
    /// Same layout as LineLayerStyleEntry, pairing an Int32 key with a text layer style.
    /// </summary>
    [Serializable]
    public struct TextLayerStyleEntry
    {        
        public Int32 Key;
        public TextLayerStyle Value;
    }

    /// <summary>
    /// Key is an Int32. If it is filled from TextStyleEnum, Form is 0 and SlabZoneRebar is 23.
    /// </summary>
    [Serializable]
    public struct TextStyleEntry
    {        
        public Int32 Key;
        public TextStyle Value;
    }


    /// <summary>
    /// 단위 길이 표시 옵션
    /// </summary>
    public enum UnitLengthEnum
    {
        /// <summary>
        /// mm 단위로 표시
        /// </summary>
        MM,
        /// <summary>
        /// cm 단위로 표시
        /// </summary>
        CM,
        /// <summary>
        /// m 단위로 표시
        /// </summary>
        M,
        /// <summary>
        /// inch(in) 단위로 표시
        /// </summary>
        Inch
    }
}
