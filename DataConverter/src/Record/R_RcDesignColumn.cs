/*
 * Column design record that reuses the column-member key type S_ColumnMember_K, setting key and
 * data together through SetData.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_RcDesignColumn : RecordBase
    {
        #region PRIMARY KEY

        public S_ColumnMember_K Key = new S_ColumnMember_K();

        #endregion
        #region COLUMN DATA

        public S_RcDesignColumn_D Data = new S_RcDesignColumn_D();

        #endregion


        public void SetData( UInt32 keyVal, S_RcDesignColumn_D data )
        {
            Key.Value = keyVal;
            Data = data;
        }
    }
}
