/*
 * Pairs RcDesignBrace data with a brace member key, and SetData writes the key value and replaces
 * the whole Data struct.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_RcDesignBrace : RecordBase
    {
        public S_BraceMember_K Key = new S_BraceMember_K();
        public S_RcDesignBrace_D Data = new S_RcDesignBrace_D();

        public void SetData(uint keyVal, S_RcDesignBrace_D data)
        {
            this.Key.Value = keyVal;
            this.Data = data;
        }
    }
}
