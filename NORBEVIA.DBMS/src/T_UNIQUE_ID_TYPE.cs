namespace DBMS.AppDB.DataClass
{
    /// <summary>
    /// Entity kinds of a unique ID (kind * 1e8 + floor * 1e6 + number); the same values as Const.K_*.
    /// </summary>
    public enum T_UNIQUE_ID_TYPE
    {
        TYPE_NODE = Const.K_NODE,
        TYPE_AXIS = Const.K_AXIS,
        TYPE_COL = Const.K_COLN,
        TYPE_WALL = Const.K_WALL,
        TYPE_BEMELE = Const.K_ELEBEM,
        TYPE_BEMSPA = Const.K_SPABEM,
        TYPE_CONBEM = Const.K_CONBEM,
        TYPE_CONFOOT = Const.K_ISOFOOTING,
        TYPE_BRACE = Const.K_BRACE,
        TYPE_WALLELE = Const.K_WALLELE
    }
}
