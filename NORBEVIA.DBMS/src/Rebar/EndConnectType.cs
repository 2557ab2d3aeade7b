/*
 * Lists rebar end connection kinds; default value is Hook90.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    public enum EndConnectType
    {
        Hook90,
        Anchor,
        Continue,
        Finish,
        Hook180
    }
}
