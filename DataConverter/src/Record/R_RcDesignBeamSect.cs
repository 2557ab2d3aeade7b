/*
 * Beam design-section record keyed by a uint, filled either field by field or from one whole data
 * value.
 */
using System;
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_RcDesignBeamSect : RecordBase
    {
        #region PRIMARY KEY

        public S_RcDesignBeamSect_K Key = new S_RcDesignBeamSect_K();

        #endregion
        #region COLUMN DATA

        public S_RcDesignBeamSect_D Data = new S_RcDesignBeamSect_D();

        #endregion

        /// <summary>
        /// Sets the I, M and J sections and the top, bottom and side covering; every other field of
        /// Data keeps its current value.
        /// </summary>
        public void SetData(UInt32 keyVal, S_RCBEAMDESIGN_BASE_D iSec, S_RCBEAMDESIGN_BASE_D mSec, S_RCBEAMDESIGN_BASE_D jSec, Double top, Double bot, Double side)
        {
            Key.Value = keyVal;
            Data.ISection = iSec;
            Data.MSection = mSec;
            Data.JSection = jSec;

            Data.TopCovering = top;
            Data.BottomCovering = bot;
            Data.SideCovering = side;
        }

        /// <summary>
        /// Replaces Data as a whole with the passed value, unlike the other overload.
        /// </summary>
        public void SetData( UInt32 keyVal, S_RcDesignBeamSect_D dgnBeam )
        {
            Key.Value = keyVal;
            Data = dgnBeam;
        }

    }
}
