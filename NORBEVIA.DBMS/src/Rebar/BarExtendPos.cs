namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// Part of a beam span a bar runs in; the values are the sectPos numbers 0 to 2.
    /// </summary>
    public enum BarExtendPos
    {
        Left = 0,
        Middle = 1,
        Right = 2
    }
}
