/*
 * Holds a wall member record whose data is its list of element keys. SetData sets the key and
 * turns each uint into an S_Element_K in order, so three values give three keys.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_WallMember : RecordBase
    {
        public S_WallMember_K Key = new S_WallMember_K();
        public S_WallMember_D Data = new S_WallMember_D();

        public void SetData(uint keyVal, params uint[] elemKeyVals)
        {
            this.Key.Value = keyVal;
            S_Element_K[] eKeys = new S_Element_K[elemKeyVals.Length];
            for (int i = 0; i < elemKeyVals.Length; i++)
            {
                eKeys[i].Value = elemKeyVals[i];
            }
            this.Data.ElementKeys = eKeys;
        }
    }
}
