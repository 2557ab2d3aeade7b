namespace DBMS.AppDB.DataClass.Parameters.Enums
{
    /// <summary>
    /// NONE is 0, so an unset direction stays NONE.
    /// </summary>
    public enum PlanViewDirection
    {
        NONE,
        UP,
        DOWN
    }
}
