/*
 * Holds one beam member record, and SetData fills the key, the element key list and the member
 * type from raw values.
 */
using NORBEVIA.DB.Core.Base;
using DataConverter.Struct;

namespace DataConverter.Record
{
    public class R_BeamMember : RecordBase
    {
        public S_BeamMember_K Key = new S_BeamMember_K();
        public S_BeamMember_D Data = new S_BeamMember_D();

        public void SetData(uint keyVal, string membType, params uint[] elemKeyVals)
        {
            this.Key.Value = keyVal;
            S_Element_K[] eKeys = new S_Element_K[elemKeyVals.Length];
            for (int i = 0; i < elemKeyVals.Length; i++)
            {
                // Array elements are variables, so setting Value here changes the stored struct;
                // empty input gives an empty array.
                eKeys[i].Value = elemKeyVals[i];
            }
            this.Data.ElementKeys = eKeys;
            this.Data.MemberType = membType;
        }
    }
}
