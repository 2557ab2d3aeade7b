/*
 * Holds one slab rebar record, a key plus S_SlabRebar_D. SetData writes the uint into Key.Value
 * and replaces Data with the given struct in one assignment.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    /// <summary>
    /// 
    /// 20100202.. Slab Rebar는... key가 S_BraceMember_K임..
    /// 
    /// </summary>
    public class R_SlabRebar : RecordBase
    {
        public S_BraceMember_K Key = new S_BraceMember_K();
        public S_SlabRebar_D Data = new S_SlabRebar_D();

        public void SetData(uint keyVal, S_SlabRebar_D data)
        {
            this.Key.Value = keyVal;
            this.Data = data;
        }
    }
}
