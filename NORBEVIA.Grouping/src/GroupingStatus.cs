namespace NORBEVIA.Grouping
{
    /// <summary>
    /// Result of comparing two wall groups (Auto_WallGrouping.IdentifiedGroupInfo); 0 means equal.
    /// </summary>
    public enum GroupingStatus
    {
        GROUPING_OK = 0,
        DIFFERENT_DIRECTION,
        DIFFERENT_FLOOR,
        DIFFERENT_WALL_THICK,
        DIFFERENT_WALL_REBAR
    }
}
