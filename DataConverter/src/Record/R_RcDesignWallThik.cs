/*
 * Pairs a wall-thickness key with its RC design data; SetData stores the key value and replaces
 * the data in one call.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_RcDesignWallThik : RecordBase
    {
        public S_RcDesignWallThik_K Key = new S_RcDesignWallThik_K();
        public S_RcDesignWallThik_D Data = new S_RcDesignWallThik_D();

        public void SetData(uint keyVal, S_RcDesignWallThik_D data)
        {
            Key.Value   = keyVal;
            Data        = data;
        }
	}
}
