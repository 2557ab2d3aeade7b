/*
 * Brace-member record pairing a uint key with data whose ElementKeys array holds the member's
 * element keys.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_BraceMember : RecordBase
    {
        #region PRIMARY KEY

        public S_BraceMember_K Key = new S_BraceMember_K();

        #endregion
        #region COLUMN DATA

        public S_BraceMember_D Data = new S_BraceMember_D();

        #endregion

        /// <summary>
        /// Copies the values into a new array in argument order. For example, SetData(5, 10, 11)
        /// gives key 5 and ElementKeys holding 10 then 11. Passing no extra values yields an empty
        /// array.
        /// </summary>
        public void SetData( UInt32 keyVal, params UInt32[] elemKeyVals )
        {
            Key.Value = keyVal;
            S_Element_K[] elemKeys = new S_Element_K[elemKeyVals.Length];
            for( int i = 0 ; i < elemKeyVals.Length ; ++i )
            {
                elemKeys[i].Value = elemKeyVals[i];
            }
            Data.ElementKeys = elemKeys;
        }
    }
}
