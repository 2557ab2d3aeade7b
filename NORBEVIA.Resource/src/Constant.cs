namespace NORBEVIA.Resource.Constant
{
    /// <summary>
    /// Member kind as Const.GetMemberKindFromUniqueID returns it (the Const.K_* codes of
    /// DBMS.AppDB.DataClass: 2 column, 3 wall, 4 element beam, 5 span beam, 8 isolated footing,
    /// 9 brace, 10 wall element).
    /// </summary>
    public enum MEMBER_KIND
    {
        COL = 2,
        WALL = 3,
        BEAMSUB = 4,
        BEAM = 5,
        ISOFOOT = 8,
        BRC = 9,
        WALLSUB = 10,
    }

    /// <summary>
    /// Text justification in the two-digit form VCadDrawTool.DrawText reads: tens the horizontal
    /// (1 left, 2 centre, 3 right), units the vertical (1 bottom, 2 baseline, 3 middle, 4 top).
    /// </summary>
    public enum graph_text_just
    {
        just_MIDDLELEFT = 13,
        just_MIDDLERIGHT = 33,
    }
}
