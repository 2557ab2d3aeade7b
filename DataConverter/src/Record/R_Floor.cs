/*
 * Floor record pairing an S_Floor_K key with S_Floor_D story data. SetData fills both from one
 * call so a record can be built before C_Floor.Add(R_Floor).
 */
using NORBEVIA.Code;
using NORBEVIA.DB.Core.Base;


namespace DataConverter.Record
{
    public class R_Floor : RecordBase
    {
        #region ctor
        public R_Floor()
        {
        }
        #endregion // ctor

        #region attribute

        /// <summary>
        /// Key
        /// </summary>
        public Struct.S_Floor_K Key = new Struct.S_Floor_K();
        /// <summary>
        /// Data
        /// </summary>
        public Struct.S_Floor_D Data = new Struct.S_Floor_D();

        #endregion // attribute

        #region method

        /// <summary>
        /// Argument order matters: wx and wy set the wind widths, wwx and wwy the wind centres, and
        /// eccx and eccy the seismic eccentricities. For example, SetData(3, "3F", 9.0, ...) stores
        /// key 3 with level 9.0.
        /// </summary>
        public void SetData(int keyVal, string name, double lev, bool dia, 
                            double wx, double wy, double wwx, double wwy, double eccx, double eccy)
	    {
            Key.Value = keyVal;
            Data.StoryName = name;
            Data.StoryLevel = lev;
            Data.FloorDiaphragm = dia;
            Data.WindWidthX = wx;
            Data.WindWidthY = wy;
            Data.WindCenterX = wwx;
            Data.WindCenterY = wwy;
            Data.SeisEccentX = eccx;
            Data.SeisEccentY = eccy;
	    }

        #endregion // method
    }
}
