namespace DBMS.AppDB.DataClass.Parameters.Enums
{
    /// <summary>
    /// NONE is 0, so an unset direction stays NONE.
    /// </summary>
    public enum PlanViewDirection
    {
        NONE,
        UP,
        DOWN,
        /// <summary>
        /// A plan placed by drag and drop (the drop dialog's setting).
        /// </summary>
        DRAG_N_DROP
    }
}
