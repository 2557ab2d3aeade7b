/*
 * Pairs an axis key with its data as one record. Both fields start as default structs, and
 * C_Axis.Add(R_Axis) adds them as key and data.
 */
using NORBEVIA.DB.Core.Base;

namespace DataConverter.Record
{
    public class R_Axis : RecordBase
    {
        #region ctor
        public R_Axis()
        {
        }
        #endregion // ctor

        #region attribute
		
        /// <summary>
        /// Key
        /// </summary>
        public Struct.S_Axis_K Key = new Struct.S_Axis_K();
        /// <summary>
        /// Data
        /// </summary>
        public Struct.S_Axis_D Data = new Struct.S_Axis_D();
				
        #endregion // attribute
    }
}
