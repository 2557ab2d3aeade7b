/*
 * Holds one RC design beam record under a beam-member key, with design data for the I, M and J
 * sections and three cover values.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
	/// <summary>
	/// RC설계보 데이터 구조
	/// </summary>
    public class R_RcDesignBeam : RecordBase
    {
        public S_BeamMember_K Key = new S_BeamMember_K();
        public S_RcDesignBeam_D Data = new S_RcDesignBeam_D();

		public void SetData(uint keyVal, S_RCBEAMDESIGN_BASE_D iSec, S_RCBEAMDESIGN_BASE_D mSec, S_RCBEAMDESIGN_BASE_D jSec,
			double top, double bot, double side)
		{
			Key.Value					= keyVal;
			Data.ISection				= iSec;
			Data.MSection				= mSec;
			Data.JSection				= jSec;
			Data.TopCovering			= top;
			Data.BottomCovering			= bot;
			Data.SideCovering			= side;
		}
		/// <summary>
		/// Replaces the whole Data with the given struct instead of setting fields one by one.
		/// </summary>
		public void SetData(uint keyVal,  S_RcDesignBeam_D dgnBeam)
		{
			Key.Value					= keyVal;
			Data = dgnBeam;
		}
    }
}
