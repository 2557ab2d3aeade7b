/*
 * A record that pairs a wall member key with RC wall design data. SetData sets the key value and
 * replaces the whole data struct.
 */
namespace DataConverter.Record
{
    public class R_RcDesignWall : NORBEVIA.DB.Core.Base.RecordBase
    {
        public Struct.S_WallMember_K Key = new Struct.S_WallMember_K();

        public Struct.S_RcDesignWall_D Data = new Struct.S_RcDesignWall_D();

        public void SetData(uint keyVal, Struct.S_RcDesignWall_D data)
        {
            Key.Value = keyVal;
            Data = data;
        }
    }
}
