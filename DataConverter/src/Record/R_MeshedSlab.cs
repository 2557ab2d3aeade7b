/*
 * Pairs meshed slab data with a key typed as S_BraceMember_K, and SetData sets the key value and
 * replaces Data.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_MeshedSlab : RecordBase
    {
        public S_BraceMember_K Key = new S_BraceMember_K();
        public S_MeshedSlab_D Data = new S_MeshedSlab_D();

        public void SetData(uint keyVal, S_MeshedSlab_D data)
        {
            this.Key.Value = keyVal;
            this.Data = data;
        }
    }
}
