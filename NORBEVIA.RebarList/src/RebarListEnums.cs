using DBMS.AppDB.DataClass.Settings;

namespace NORBEVIA.RebarList
{
    // Row and column indices of the schedule layouts. Each follows the order of the headings
    // array its RebarListFormat.Xfer*Params sets up (row 0 is the page heading row).

    /// <summary>Column list rows (XferColumnParams headings).</summary>
    public enum COL_ROW { NAME = 1, POS, COVER, SIZE, STEELX, STEELY, MAIN, HOOP_HEAD, HOOP_END, HOOP_CENT, NOTE, ENDREBAR }

    /// <summary>Column list columns: floor column, heading column, unit column.</summary>
    public enum COL_COL { LEFT = 0, RIGHT, UNIT }

    /// <summary>Indices into RebarListFormat.posHeadings (left, centre, right, end, all).</summary>
    public enum COL_POS { LEFT = 0, MID, RIGHT, ALL_SECT, ALL }

    /// <summary>Girder and beam list rows (XferBeamParams headings).</summary>
    public enum GRD_ROW { NAME = 1, POS, SECT, SIZE, STEELX, STEELY, MAINTOP, MAINBOT, STIR, SIDE, NOTE }

    /// <summary>Brace list rows (XferBraceParams headings).</summary>
    public enum BRC_ROW { NAME = 1, POS, SIZE, STEELX, STEELY, MAIN, HOOP_END, HOOP_CENT, NOTE }

    /// <summary>Wall list heading rows, and the last single heading column of each grouping method.</summary>
    public enum WALL_ROW { NAME = 1, POS = 2, TYPE = 2, TYPE_2 = 3 }

    /// <summary>Wall list columns; the _2 set is the one of the grouping by floor (XferWallParams).</summary>
    public enum WALL_COL
    {
        FRONT = 3, BACK, LEFTOPEN, MIDOPEN, RIGHTOPEN, ENDPART,
        FRONT_2 = 4, BACK_2, LEFTOPEN_2, MIDOPEN_2, RIGHTOPEN_2, ENDPART_2, NUMLAY
    }

    /// <summary>Footing list heading rows.</summary>
    public enum FOOTING_ROW { NAME = 1, POS }

    /// <summary>Footing list columns (XferFootingParams headings).</summary>
    public enum FOOTING_COL { NAME = 0, B, POS, WIDTH, LENGTH, SKEW, NOTE }

    /// <summary>Slab list heading row.</summary>
    public enum SLAB_ROW { NAME = 1 }

    /// <summary>Slab list columns (XferSlabListParams headings).</summary>
    public enum SLAB_COL { FLOOR = 0, SLABNAME, POSITION, BAR_DIR_X, BAR_DIR_Y, NOTE }

    /// <summary>Cells of a brace unit: the brace list rows, plus the stirrup note shown beside the shear bars.</summary>
    public enum eBraceListPosition { PS_BS = 3, PS_SSH, PS_SSC, PS_RB, PS_RP1, PS_RP2, PS_GN, PS_WLEN }

    /// <summary>Cells of a wall unit, for the grouping by member and (_2) by floor.</summary>
    public enum eWallListPosition
    {
        PS_OPSBL = 5, PS_OPMIL, PS_OPSML, PS_ENPRL,
        PS_OPSBL2 = 6, PS_OPMIL2, PS_OPSML2, PS_ENPRL2, PS_LNREMARK
    }

    /// <summary>The top/bottom label column of a footing unit.</summary>
    public enum eFootingListPosition { PS_PLACE = (int)FOOTING_COL.POS }

    /// <summary>The top/bottom label column of a slab unit.</summary>
    public enum eSlabListPosition { PS_PLACE = (int)SLAB_COL.POSITION }

    /// <summary>Sections of a beam unit; also the posHeadings index of each.</summary>
    public static class RebarItemInfo
    {
        public const int LEFT = 0;
        public const int MIDDLE = 1;
        public const int RIGHT = 2;
    }

    /// <summary>ListUnit.MembType of each unit kind: 0 draws rectangular hoops, others the HV style.</summary>
    public static class EMembType
    {
        public const int BEAM = 0;
    }

    public static class MemberType
    {
        public const int MEMBER_BRACE = 2;
        public const int MEMBER_WALL = 3;
        public const int MEMBER_FOOTING = 4;
        public const int MEMBER_SLABLIST = 5;
    }

    /// <summary>WallCode.WallGroupingMethod values.</summary>
    public static class RebarGroupingMethodInWall
    {
        public const byte BY_MEMBER = 0;
    }

    /// <summary>Rows and columns whose size is the default size of a section sketch cell.</summary>
    public enum FormatterIndexHeight { _COLHEADING = 2, _GIRHEADING = (int)GRD_ROW.SECT }
    public enum FormatterIndexWidth { _COLHEADING = (int)COL_COL.UNIT }

    /// <summary>Text justify codes of VCadDrawTool.DrawText: tens horizontal (1 left, 2 centre, 3 right), units vertical (1 bottom, 2 baseline, 3 middle, 4 top).</summary>
    public enum DrawTextAlign { TOP_LEFT = 14, BOTTOM_RIGHT = 31 }

    // Keys of the ParaManager style maps under the names the lists use. The map keys are the values
    // of 014's ListLayerEnum (layers) and TextStyleEnum (text styles).

    /// <summary>Schedule layers: keys of ParaManager.LineLayerStyle_List (lines) or TextLayerStyle_List (texts).</summary>
    public enum ListLayerEnum
    {
        // lines
        REBAR = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.FormLine,
        RL_LINES = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.FormLine,
        LP01 = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.FormLine,
        CellFrame = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.FormLine,
        LINE_LIST = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.FormLine,
        STPIconLine = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.StirrupLine,
        EndRebar = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.MainBarLine,
        Dim = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.DimensionLine,
        // texts
        MEMBTEXT = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.DrawingTitle,
        REBARTEXT = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.DrawingTitle,
        RL_FLOOR = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.FloorText,
        TEXT_FLOOR = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.FloorText,
        RL_SIZE_VALUE = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.ListTitle,
        TEXT_PAGE = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.ListTitle,
        TEXT_COLNAME = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.MemberName,
        Text01 = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.MemberName,
        TEXT_DETAIL = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SectionText,
        Text = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SectionText,
        Text02 = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SectionText,
        Title = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SectionText,
        TEXT_REBAR_SHEAR = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.StirrupText,
        TEXT_REBAR = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.MainBarText,
        TEXT_REBAR_BOUND_EDGE = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.MainBarText,
        TEXT_STEEL = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SteelText,
        Text05 = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SteelText,
    }

    /// <summary>Line layers of the continuous-beam (lateral) lists: keys of LineLayerStyle_List.</summary>
    public enum LineLayerEnum
    {
        LAYER_CONT_STIRRUP = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.StirrupLine,
        LAYER_CONT_REBAR = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.MainBarLine,
        LAYER_CONT_SIDEBAR = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SubBarLine,
        LAYER_CONT_DIM = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.DimensionLine,
        LAYER_CONCBEAM_SEPERATEDIMLINE = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SeperateLine,
        LAYER_CONCBEAM_SECTIONSYMBOL = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.SectionSymbol,
    }

    /// <summary>Text layers of the lateral lists: keys of TextLayerStyle_List.</summary>
    public enum TextLayerEnum
    {
        LAYER_CONT_DRAWINGTITLETEXT = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.DrawingTitle,
        LAYER_CONT_DIMTEXT = (int)DBMS.AppDB.DataClass.Settings.ListLayerEnum.DimensionText,
    }

    /// <summary>Drawing-form layers: keys of LineLayerStyle_Form / TextLayerStyle_Form.</summary>
    public enum LineLayerEnumForm { LAYER_DWGFORM_STYLE = 0 }
    public enum TextLayerEnumForm { LAYER_DWG_FORM_TEXTSTYLE = 1, LAYER_DWG_PROJECT_TEXTSTYLE = 2 }

    /// <summary>Drawing-form text styles: keys of ParaManager.TextStyle_Form.</summary>
    public enum TextStyleEnumForm
    {
        STYLE_FORMTITLE_COMMENT = (int)TextStyleEnum.Form,
        STYLE_FORMTITLE_DRAWINGNO = (int)TextStyleEnum.DrawingNum,
        STYLE_FORMCOLUM_REVISIONNO = (int)TextStyleEnum.ModifyNum,
        STYLE_GIRDERFORM_REVISIONNO = (int)TextStyleEnum.ModifyNum,
        STYLE_FORMTITLE_DATE = (int)TextStyleEnum.Date,
        STYLE_FORMTITLE_PROJECTNAME = (int)TextStyleEnum.Project,
        STYLE_FORMCOLUMN_PROJECTNAME = (int)TextStyleEnum.Project,
        STYLE_GIRDERFORM_PROJECTNAME = (int)TextStyleEnum.Project,
        STYLE_FORMTITLE_DRAWINGNAME = (int)TextStyleEnum.DrawingName,
        STYLE_FORMTITLE_SCALE = (int)TextStyleEnum.Scale,
    }

    /// <summary>Schedule text styles: keys of ParaManager.TextStyle_List.</summary>
    public static class TextStyle_List
    {
        public enum DXF_INDEX
        {
            RL_FLOOR = (int)TextStyleEnum.FloorName,
            RL_SIZE_VALUE = (int)TextStyleEnum.Project,
            RL_FUNCTION = (int)TextStyleEnum.DrawingName,
            RL_SIZE = (int)TextStyleEnum.MemberName,
            RL_SPC_NOTE = (int)TextStyleEnum.Note,
        }
    }

    /// <summary>Section dimension text style of the lists: key of TextStyle_List.</summary>
    public enum ParaDrawing { tsMembDimUpMid = (int)TextStyleEnum.SectionDim }

    /// <summary>General Notes text styles: keys of ParaManager.TextStyle_GenNote.</summary>
    public enum GenNoteTextStyleEnum { HeadingText = (int)TextStyleEnum.Title, ListText = TextStyleEnum.Project }
}

namespace NORBEVIA.RebarList
{
    /// <summary>Member kinds of a list layout (RebarListFormat.type: 0 column, 1 girder, 2 beam, 3 wall, 4 footing).</summary>
    public static class RebarColumn
    {
        public enum TYPE { COL = 0, GIR, BEAM, WALL, ISO_FOOTING, BRC, SLAB }
    }
}

namespace NORBEVIA.RebarList
{
    /// <summary>Lists of integers by key (rebar counts of each part of a continuous beam).</summary>
    public class T_IntList_Map : System.Collections.Generic.Dictionary<int, DBMS.AppDB.DataClass.Types.T_Int_List>
    {
        public bool Contains(int key) { return ContainsKey(key); }
    }
}
