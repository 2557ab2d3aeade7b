namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Docking panels of the main form. The parts name the same panel in several ways (the form
    /// that registers it, the panel manager, the tree factory, the UI manager, the commands);
    /// those names share one value, so a panel registered under one name is found under the others.
    /// </summary>
    public enum PANELTYPE
    {
        /// <summary>Pre-processor command tree (menu panel).</summary>
        PRE_MENU_TREE = 0,
        PRE_MENUTREE = PRE_MENU_TREE,
        MENUTREE = PRE_MENU_TREE,
        COMMANDLIST = PRE_MENU_TREE,
        PRE_MENU_PANEL = PRE_MENU_TREE,
        TREE = PRE_MENU_TREE,

        /// <summary>Floor (plan view) tree.</summary>
        FLOOR = 1,
        FLOORFRAME = FLOOR,
        FLOORTREE = FLOOR,
        MODELFLOOR = FLOOR,
        PRE_GD_TREE_PANEL = FLOOR,

        /// <summary>Axis / section tree.</summary>
        AXISSECTION = 2,
        SECTIONFRAME = AXISSECTION,
        AXISSECTIONTREE = AXISSECTION,
        MODELAXIS = AXISSECTION,

        /// <summary>Tree of the generated drawings.</summary>
        CAD_ENT_DRWS = 3,
        PLANVIEWLIST = CAD_ENT_DRWS,
        DWGTREEVIEW = CAD_ENT_DRWS,
        CADDRAWING = CAD_ENT_DRWS,
        _CAD_DWGTREE = CAD_ENT_DRWS,
        PRE_VIEW_MENU_PANEL = CAD_ENT_DRWS,
        DRAWTREE = CAD_ENT_DRWS,

        /// <summary>Tree of the user (used) drawings.</summary>
        CAD_USEDDRWS = 4,
        USERDRAWING = CAD_USEDDRWS,
        USEDDWGTREEVIEW = CAD_USEDDRWS,
        CADLAYER = CAD_USEDDRWS,
        _CAD_USERDWGTREE = CAD_USEDDRWS,
        PNLTREE_PLAN = CAD_USEDDRWS,

        /// <summary>CAD command line panel.</summary>
        COMMAND = 5,
        CAD_COMMAND = COMMAND,
        CADOBJECT = COMMAND,

        /// <summary>CAD output panel.</summary>
        ATTACHMENT = 6,
        CAD_OUTPUT = ATTACHMENT,
        CADMACRO = ATTACHMENT,

        /// <summary>Member rebar table panel.</summary>
        REBAR_TABLE = 7,
        MEMBER_REBAR = REBAR_TABLE,
        DRAWING = REBAR_TABLE,
        SUPPORT = REBAR_TABLE,
        COMMAND_PANEL = REBAR_TABLE,

        /// <summary>CAD menu panel (built empty).</summary>
        CADMENU = 8,
        /// <summary>Tag type of the nodes of the pre-processor command tree.</summary>
        PRE_MODEL = 9
    }

    /// <summary>
    /// Mouse mode of the views and the zoom option passed to OnZoom. The commands and the views
    /// spell the same option differently; the spellings of one option share one value.
    /// </summary>
    public enum VIEWSELECTOPTION
    {
        NONE = 0,
        Inactive,

        /// <summary>Selection modes (menu manager names and the drawing tool's names).</summary>
        SELECT_SINGLE,
        SINGLE = SELECT_SINGLE,
        SELECT_WINDOW,
        SELECT_CROSSING,
        CROSS = SELECT_CROSSING,
        SELECT_ALL,
        ALL = SELECT_ALL,
        UNSELECT_SINGLE,
        DESELECT = UNSELECT_SINGLE,
        UNSELECT_WINDOW,
        DESELECTWINDOW = UNSELECT_WINDOW,
        UNSELECT_CROSSING,
        DESELECTCROSS = UNSELECT_CROSSING,
        SELECT_NONE,
        UNSELECTALL = SELECT_NONE,
        TWOPOINT,
        DRAGWINDOWSELECT,
        REBARSELECT,
        REBARDRAG,
        REBARSINGLE,

        /// <summary>View modes.</summary>
        WINDOW,
        PAN,
        Pan = PAN,
        DYNAMIC_VIEW,
        VIEWSELECT_VIEWPORT = DYNAMIC_VIEW,

        /// <summary>Zoom options.</summary>
        ZOOM_IN,
        ZoomIn = ZOOM_IN,
        VIEWSELECTOPTION_ZOOMIN = ZOOM_IN,
        VIEWSELECT_ZOOM_IN = ZOOM_IN,
        ZOOM_OUT,
        ZoomOut = ZOOM_OUT,
        VIEWSELECTOPTION_ZOOMOUT = ZOOM_OUT,
        VIEWSELECT_ZOOM_OUT = ZOOM_OUT,
        ZOOM_ALL,
        ZoomAll = ZOOM_ALL,
        VIEWSELECTOPTION_ZOOMALL = ZOOM_ALL,
        VIEWSELECT_ZOOM_ALL = ZOOM_ALL,
        ZOOM_EXTENTS,
        ZOOM_EXT = ZOOM_EXTENTS,
        ZoomExtents = ZOOM_EXTENTS,
        VIEWSELECTOPTION_ZOOMEXTEND = ZOOM_EXTENTS,
        VIEWSELECT_ZOOM_EXTENTS = ZOOM_EXTENTS,
        ZOOM_PRE,
        ZOOM_U = ZOOM_PRE,
        ZoomPrevious = ZOOM_PRE,
        VIEWSELECT_ZOOM_PREV = ZOOM_PRE,
        ZOOM_WINDOW,
        ZOOMWINDOW = ZOOM_WINDOW,
        ZoomWindow = ZOOM_WINDOW,
        VIEWSELECTOPTION_ZOOMWINDOW = ZOOM_WINDOW,
        VIEWSELECT_ZOOM_WINDOW = ZOOM_WINDOW,
        ZOOM_CENTER,
        VIEWSELECT_ZOOM_CENTER = ZOOM_CENTER,
        ZOOM_SCALE,
        VIEWSELECT_ZOOM_SCALE = ZOOM_SCALE,
        ZoomSelected,

        /// <summary>Names the CAD drawing view tests in OnZoom.</summary>
        IN,
        OUT,
        CENTER,
        EXTENTS,
        EXTENDS,
        LAST
    }

    /// <summary> Menus the menu manager creates. </summary>
    public enum MENUTYPE
    {
        MAIN_MENU = 0,
        MAINMENU = MAIN_MENU,
        ViewCONTEXT = 1,
        /// <summary>Context menu of the tabs of the CAD drawing windows.</summary>
        MDITABMENU = 2,
        CAD_MENU = MDITABMENU
    }

    /// <summary> Kind of member picked in the model view. </summary>
    public enum SELECTOBJECT
    {
        ENUM_ERROR = -1,
        ENUM_SELECT_COLUMN,
        ENUM_SELECT_GIRDER,
        ENUM_SELECT_WALL,
        ENUM_SELECT_SLAB,
        ENUM_SELECT_BRACE
    }

    /// <summary>
    /// Member text to redraw, passed as the member kind (the kind ids of the database constants).
    /// </summary>
    public enum RENDERTHING
    {
        ColumnText = DBMS.AppDB.DataClass.Const.K_COLN,
        WallText = DBMS.AppDB.DataClass.Const.K_WALL,
        BeamText = DBMS.AppDB.DataClass.Const.K_SPABEM,
        FootingText = DBMS.AppDB.DataClass.Const.K_ISOFOOTING,
        BraceText = DBMS.AppDB.DataClass.Const.K_BRACE
    }

    /// <summary> Cell kinds of the application grids. </summary>
    public enum MSGridCellType
    {
        _TextBox,
        _CheckBox,
        _ComboBox,
        _Control,
        _Currency,
        _DataBoundRowHeader,
        _DropDownColorUI,
        _DropDownGrid,
        _DropDownGridListControl,
        _DropDownMonthCalender,
        _Header,
        _FormulaCell,
        _MaskEdit,
        _NumericUpDown,
        _OriginalTextBox,
        _ProgressBar,
        _PushButton,
        _RichText,
        _SortColumnHeader,
        _Static,
        _CellButton,
        _CADLayerColor,
        _CADLineType,
        _CADLineWeight
    }

    /// <summary> Cell styles of the application grids. </summary>
    public enum MSGridCellStyle
    {
        _Standard,
        _ReadOnly,
        _Disable,
        _Header
    }
}

namespace DBMS.AppDB.AppCommon
{
    /// <summary> Member kind a manual grouping control works on. </summary>
    public enum DRAW_MODE
    {
        BRACE = NORBEVIA.UIProcess.Base.RENDERTHING.BraceText
    }
}
