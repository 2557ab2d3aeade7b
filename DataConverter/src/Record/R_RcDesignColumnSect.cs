/*
 * Column design-section record pairing a uint key with section data. SetData writes the key and
 * replaces the data in one call.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_RcDesignColumnSect : RecordBase
    {
        #region PRIMARY KEY

        public S_RcDesignColumnSect_K Key = new S_RcDesignColumnSect_K();

        #endregion
        #region COLUMN DATA

        public S_RcDesignColumnSect_D Data = new S_RcDesignColumnSect_D();

        #endregion

        public void SetData( UInt32 keyVal, S_RcDesignColumnSect_D data )
        {
            Key.Value = keyVal;
            Data = data;
        }
    }
}
