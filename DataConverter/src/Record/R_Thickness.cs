/*
 * Record holding a thickness key and thickness data, both created with their default values.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_Thickness : RecordBase
    {
        public S_Thickness_K Key = new S_Thickness_K();
        public S_Thickness_D Data = new S_Thickness_D();
    }
}
