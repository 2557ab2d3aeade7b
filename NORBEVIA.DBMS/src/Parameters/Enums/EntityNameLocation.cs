namespace DBMS.AppDB.DataClass.Parameters.Enums
{
    /// <summary>
    /// Only two placements exist. UP_LEFT is 0, so it is the default.
    /// </summary>
    public enum HzEntityNameLocation
    {
        UP_LEFT,   // 오른쪽으로 출력시 위쪽 기준으로 출력
        DOWN_RIGHT // 오른쪽으로 출력시 아래쪽 기준으로 출력              
    }

    /// <summary>
    /// NONE is last (3), so a default value means all floors, not none.
    /// </summary>
    public enum NameLocInSectionViw
    {
        ALL_FLR,
        TOPEST_FLR,
        LOWEST_FLR,
        NONE
    }
}
