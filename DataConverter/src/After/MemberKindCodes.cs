using DBMS.AppDB.DataClass;

namespace DataConverter.After
{
    /// <summary>
    /// Kinds of horizontal member MembersAroundNodeTools.Genarate sorts around a node; the values
    /// are the member kinds of the unique IDs (Const.K_*), as GenerateMembersAroundNode passes them
    /// (4, 5, 10, 3, 9).
    /// </summary>
    public enum eObjType
    {
        MEMB_WALL = Const.K_WALL,
        MEMB_BEMELE = Const.K_ELEBEM,
        MEMB_BEMSPAN = Const.K_SPABEM,
        MEMB_BRACE = Const.K_BRACE,
        MEMB_WALLELE = Const.K_WALLELE,
    }

    /// <summary>
    /// The same kinds as plain int codes, for the Genarate calls of GenerateGableRoofMember.
    /// </summary>
    public static class T_HzEleType
    {
        public const int BEAM = Const.K_ELEBEM;
        public const int SPAN = Const.K_SPABEM;
        public const int BRACE = Const.K_BRACE;
    }
}
