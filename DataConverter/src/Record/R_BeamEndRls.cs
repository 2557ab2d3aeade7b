using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;

using DataConverter.Struct;
using DataConverter.Table;

namespace DataConverter.Record
{
    /// <summary>
    /// This class is BeamEndRls Record which represents a record of the table.
    /// </summary>
    public class R_BeamEndRls : RecordBase
    {
        /// <summary>
        /// Key of the record.
        /// </summary>
        public S_BeamEndRls_K Key = new S_BeamEndRls_K();

        /// <summary>
        /// Data of the record.
        /// </summary>
        public S_BeamEndRls_D Data = new S_BeamEndRls_D();

        /// <summary>
        /// Constructor
        /// </summary>
        public R_BeamEndRls()
        {
        }
    }
}
