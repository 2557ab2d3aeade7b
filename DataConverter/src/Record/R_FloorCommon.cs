/*
 * Pairs one S_FloorCommon_K key with its S_FloorCommon_D data as a record; both start at their
 * default values.
 */
using Base = NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_FloorCommon : Base.RecordBase
    {
        public S_FloorCommon_K Key = default(S_FloorCommon_K);
        public S_FloorCommon_D Data = default(S_FloorCommon_D);

        public R_FloorCommon()
        {
        }
    }
}
