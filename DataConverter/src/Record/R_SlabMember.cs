/*
 * Record for a slab member keyed by S_BraceMember_K. SetData stores the key number and overwrites
 * the whole data struct.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_SlabMember : RecordBase
    {
        public void SetData(uint keyVal, S_SlabMember_D data)
        {
            Key.Value = keyVal;
            Data = data;
        }
        public S_BraceMember_K Key = new S_BraceMember_K();
        public S_SlabMember_D Data = new S_SlabMember_D();
    }
}
