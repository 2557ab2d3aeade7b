/*
 * A record for one section row. SetData sets the key, type, name and shape, and replaces the
 * section size with a two-element array of s1 and s2.
 */
namespace DataConverter.Record
{
    public class R_Section : NORBEVIA.DB.Core.Base.RecordBase
    {
        public Struct.S_Section_K Key = new Struct.S_Section_K();

        public Struct.S_Section_D Data = new Struct.S_Section_D();

        public void SetData(uint keyVal, int type, string name,
            string shape, double s1, double s2)
        {
            Key.Value = keyVal;
            Data.SType = type;
            Data.SName = name;
            Data.Shape = shape;
            Data.SectI.Size = new double[] { s1, s2 };
        }
    }
}
