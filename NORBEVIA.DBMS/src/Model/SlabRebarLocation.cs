/*
 * Top or bottom slab rebar side; default value is Top.
 */
using NORBEVIA;

namespace DBMS.AppDB.DataClass.Model
{
    public enum SlabRebarLocation
    {
        Top,
        Bot
    }
}
