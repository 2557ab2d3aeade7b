/*
 * Record pairing a floor load boundary key with its data. Both start as default structs and are
 * public fields, so callers fill them before the record is stored.
 */
using NORBEVIA.Code;
using NORBEVIA.DB.Core.Base;


namespace DataConverter.Record
{
    public class R_FloorLoadBoundary : RecordBase
    {
        #region ctor
        public R_FloorLoadBoundary()
        {
        }
        #endregion // ctor

        #region attribute

        /// <summary>
        /// Key
        /// </summary>
        public Struct.S_FloorLoadBoundary_K Key = new Struct.S_FloorLoadBoundary_K();
        /// <summary>
        /// Data
        /// </summary>
        public Struct.S_FloorLoadBoundary_D Data = new Struct.S_FloorLoadBoundary_D();

        #endregion // attribute
    }
}
