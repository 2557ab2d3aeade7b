namespace NORBEVIA.CAD.Entities
{
    /// <summary>
    /// Keywords and ask levels the commands compare their input and state with. "OK" is what
    /// CheckRegEx and the GetComnandErr overrides return for accepted input; "ENTER" and "CANCEL"
    /// are the keywords the command line passes for Return and Escape; the VV* names are the
    /// figure Type strings of the engine.
    /// </summary>
    public static class CONST
    {
        public const string OK = "OK";
        public const int DEF_ASKLEVEL_1 = 1;
        public const string VVDLINE = "VDLINE";
        public const string VVDARC = "VDARC";
        public const string VVDCIRCLE = "VDCIRCLE";
        public const string VVDELLIPSE = "VDELLIPSE";
        public const string VVDPOLYLINE = "VDPOLYLINE";
        public const string VVDPOLYHATCH = "VDPOLYHATCH";
        public const string VVDTEXT = "VDTEXT";
        public const string VVDDIMENSION = "VDDIMENSION";
        public const string VVDBLOCK = "VDBLOCK";
        public const string VVDINSERT = "VDINSERT";
    }

    public partial class CADCommand
    {
        protected const string STR_OK = CONST.OK;
        protected const string STR_ENTER = "ENTER";
        protected const string STR_CANCEL = "CANCEL";
        protected const string CANCEL = "CANCEL";
        /// <summary>The keyword a right click stores while a command waits for a pick.</summary>
        protected const string STR_RIGHT = "RIGHT";
        protected const string STR_ROTATE = "ROTATE";
        protected const string STR_OFFSET = "OFFSET";
        protected const string STR_VDPOLYLINE = CONST.VVDPOLYLINE;
        protected const int ask1 = 1;
        protected const int DEF_ASKLEVEL_3 = 3;
        protected const int DEF_ASKLEVEL_5 = 5;
    }

    /// <summary>Mouse buttons as the engine's mouse events report them in e.button.</summary>
    public static class VDConst
    {
        public enum Mouse
        {
            mouseLEFT = 1,
        }
    }

    /// <summary>Result of the stair dialogs' checks (Stair).</summary>
    public enum eBoolean
    {
        False = 0,
        True = 1,
    }

    /// <summary>StairStyleInCad.StairShape: 0 straight, 1 folding, 2 section (see StairShapeName).</summary>
    public enum eStrairShapeName
    {
        Straight = 0,
        Folding = 1,
        Section = 2,
    }

    /// <summary>
    /// DrawType of the member list style (0 column, 1 girder key plan) and of the slab list style
    /// (0 section detail, 1 list, 2 opening).
    /// </summary>
    public static class DBDrawingType
    {
        public const int ColumnList = 0;
        public const int GirderList = 1;
        public const int SlabList = 1;
    }
}
