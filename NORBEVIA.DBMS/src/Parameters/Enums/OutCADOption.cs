namespace DBMS.AppDB.DataClass.Parameters.Enums
{
    /// <summary>
    /// MIDASCAD is 0 and is therefore the default output target.
    /// </summary>
    public enum OutCADOption
    {
        MIDASCAD,
        AUTOCAD,
        /// <summary>
        /// No CAD output: set when the CAD module may not be used.
        /// </summary>
        NONE
    }    
}
