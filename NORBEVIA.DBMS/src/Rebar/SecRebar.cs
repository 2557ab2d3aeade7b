namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// Common base of the beam and column section rebar classes.
    /// </summary>
    public class SecRebar
    {
        public SecRebar()
        {
        }
    }
}
