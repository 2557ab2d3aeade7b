/*
 * Record that pairs a brace-section design key with its data. SetData writes the key number into
 * Key and replaces the whole Data struct.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_RcDesignBraceSect : RecordBase
    {
        public void SetData(uint keyVal, S_RcDesignBraceSect_D data)
        {
            Key.Value = keyVal;
            Data = data;
        }
        public S_RcDesignBraceSect_K Key = new S_RcDesignBraceSect_K();
        public S_RcDesignBraceSect_D Data = new S_RcDesignBraceSect_D();
    }
}
