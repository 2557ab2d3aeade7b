/*
 * Declares slab rebar table version 100; converting to the latest version does nothing.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Table
{
    public class T_SlabRebar : TableBase
    {
        public T_SlabRebar()
        {
            latestVersion = 100;
        }

        public override void ConvertToLatestVersion()
        {
        }
    }
}
