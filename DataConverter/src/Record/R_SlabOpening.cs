/*
 * Stores a slab opening record whose key reuses the brace-member key struct; SetData sets the key
 * value and replaces the data.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_SlabOpening : RecordBase
    {
        public S_BraceMember_K Key = new S_BraceMember_K();
        public S_SlabOpening_D Data = new S_SlabOpening_D();

        public void SetData(uint keyVal, S_SlabOpening_D data)
        {
            Key.Value = keyVal;
            Data = data;
        }

    }
}
