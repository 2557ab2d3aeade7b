namespace NORBEVIA.Display
{
    // Small codes the drawing classes use under names defined nowhere. Each value follows the
    // code that reads it (noted per type).

    /// <summary>Member end for InitializeMemberEnd: 0 left, 1 right (3 resets both).</summary>
    public static class T_LORR
    {
        public const int L = 0;
        public const int R = 1;
    }

    /// <summary>
    /// InitializeMemberEnd positions (0 left, 1 right, 3 both) and the point list index of the
    /// first inner outline of a column (GetPtList: 0 outer, n inner n).
    /// </summary>
    public enum E_Position
    {
        MEMB_LEFT = 0,
        MEMB_RIGTH = 1,
        MEMB_RESET = 3,
        POLYLINE_INSIDE = 1
    }

    /// <summary>Material type strings of the drawing members.</summary>
    public static class E_MaterialType
    {
        public const string C = "C";
        public const string S = "S";
        public const string SRC = "SRC";
    }

    /// <summary>Colour indices (CAD colour numbers).</summary>
    public enum EntityColor : short
    {
        LightGray = 9
    }

    public enum SystemColor : byte
    {
        Red = 1
    }

    /// <summary>
    /// Two-digit text justify codes of VCadDrawTool.DrawText: tens 1 left / 2 centre / 3 right,
    /// units 1 bottom / 2 base line / 3 middle / 4 top.
    /// </summary>
    public enum EN_JUSTIFYPOINT
    {
        CENTER_BOTTOM = 21,
        CENTER_TOP = 24
    }

    public enum AlignType
    {
        ALIGN_MID_CENTER = 23,
        ALIGN_TOP_CENTER = 24
    }

    /// <summary>Side of the member a name goes (name location setting).</summary>
    public enum EN_TEXT_LAYER_LOC_TYPE
    {
        LEFT = 0,
        RIGHT = 1
    }

    // Display options of the outline edges of columns (the _dispOptionList entries): 0 not
    // drawn, 1 drawn visible, 2 drawn with the hidden line type.
    public enum EN_VC_ENTITY_DISPLAY_OPTION
    {
        NONE = 0,
        VISIBILITY = 1,
        LINE_ONLY = 2
    }

    public static class DisplayOptionValue
    {
        public const int BoundaryObject = 1;
        public const int InnerObject = 2;
    }

    public enum PedopProfDispOption
    {
        None = 0,
        Plan_1 = 1,
        Hidden_2 = 2
    }

    public static class ViewEntityType
    {
        public const int Faded = 2;
    }

    public enum E_DisplayOptionAll
    {
        DISPLAY = 1,
        RC = 2
    }

    public enum PlanDispOption
    {
        PlanDisp_None = 0
    }

    public enum DrawOption
    {
        CONTINUOUS = 1
    }

    /// <summary>Member kinds of a unique member key (Const.GetMemberKindFromUniqueID).</summary>
    public enum AxisKindEnum
    {
        Column = 2,
        BemSpan = 5,
        Brace = 9
    }

    public enum DBMS_MEMBER_KIND
    {
        MEMBER_WALL = 3,
        MEMBER_RC_SPAN_BEAM = 5
    }

    /// <summary>Index of ParaManager.HatchStyles.</summary>
    public enum HATCH_TYPE
    {
        COLUMN = 0,
        WALL = 1
    }

    /// <summary>Plan line layers of the grid (ParaManager.LineLayerStyle_Plan, PlanLayerEnum).</summary>
    public enum XLayerKind
    {
        GRID = 0,
        GRID_USER = 1,
        GRID_USER_DIAL = 2
    }

    /// <summary>
    /// GRID_TEXT: plan text layer of the axis names (TextLayerStyle_Plan, PlanLayerEnum
    /// BalloonMarkText); AxisText1: plan text style of the member names (TextStyle_Plan,
    /// TextStyleEnum.MemberName).
    /// </summary>
    public enum XLayerTextKind
    {
        AxisText1 = 17,
        GRID_TEXT = 25
    }

    /// <summary>Plan text style of the member names (TextStyleEnum.MemberName).</summary>
    public enum DBMS_PLAN_TEXT_INDEX
    {
        WALL_NAME = 17
    }

    /// <summary>Section text style of the member names (TextStyleEnum.MemberName).</summary>
    public enum ViewSectDrawingKind
    {
        BM_NAME = 17
    }

    /// <summary>Section line layer of wall openings (SectionLayerEnum.WallOpening).</summary>
    public enum LayerKind
    {
        Opening = 9
    }

    /// <summary>List text style of the section dimensions (DIM_SEC).</summary>
    public enum eDimTextType
    {
        TIE_REBAR = 15
    }

    /// <summary>List text layers of the stirrup and tie dimensions.</summary>
    public enum BoundaryType
    {
        TieRebarDimension = 12,
        StirrupsDimension = 13
    }

    /// <summary>Index into the line type pair of a member: 0 visible, 1 seen from below.</summary>
    public enum E_LineTypePosition
    {
        PositionUp = 0,
        PositionDown = 1
    }

    /// <summary>Display options of plan column edges (see EN_VC_ENTITY_DISPLAY_OPTION).</summary>
    public static class AbstractDrawMember
    {
        public const int NONE = 0;
        public const int VISIBLE = 1;
        public const int HIDDEN = 2;
    }

    // Symbol drawing (SymbolDraw): what is drawn, and the shapes in the order the drawer lists
    // them (SymbolStyleInCad.TitleSymbolType / MembNameSymbolType, default 0).
    public enum ST_SymbolDrawType
    {
        Title = 0,
        MembNameText = 1
    }

    public enum ST_SymbolTitleType
    {
        Rect = 0,
        Diam = 1,
        OvalRect = 2
    }

    public enum ST_SymbolMembNameType
    {
        Rect = 0,
        Circle = 1,
        Rhom = 2,
        Oval = 3,
        TopLeft = 4
    }

    /// <summary>Plan line layer of the balloon leader lines (PlanLayerEnum.BalloonMark).</summary>
    public enum ST_Line
    {
        LineBallonLine = 2
    }

    // Styles of the member section sketches, indices of the list style tables
    // (ParaManager.LineLayerStyle_List / TextLayerStyle_List / TextStyle_List, ListLayerEnum):
    // the same ones DrawConcSection.BeamSymmetry takes.
    public enum LineLayerStyleType
    {
        Beam_Section_Drawing = 1,
        UG_SecCR = 1,
        Beam_Section_Stirrup = 2,
        Stirrup = 2,
        Beam_Section_Bar = 3,
        Rebar = 3,
        Beam_Section_Bar_Spacer = 4,
        Beam_Section_Dimension = 6,
        UG_SecD = 6
    }

    public enum TextLayerStyleType
    {
        Beam_Dimension = 9,
        ColSecDim = 9
    }

    public enum TextStyleType
    {
        Dimension_Inner = 15
    }

    public enum TextStyleName
    {
        CADDimension = 15
    }
}
