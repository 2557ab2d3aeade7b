using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    /// <summary>
    /// Dimension settings for a member list drawing: inner and leader dimension styles and which
    /// sides get dimensions.
    /// </summary>
    public class ListDimStyle
    {
        public NormalDimStruc Dim_Inner;
        public LeaderDimStruc Dim_Leader;

        public Boolean Left;
        public Boolean Right;
        public Boolean Up;
        public Boolean Bottom;
        public ListDimStyle() { }

        /// <summary>
        /// The order of fields must match Write: inner, leader, then left, right, up, bottom.
        /// </summary>
        public static ListDimStyle Read(BinaryReader myBinaryReader)
        {
            ListDimStyle dimStruc = new ListDimStyle();
            dimStruc.Dim_Inner = NormalDimStruc.Read(myBinaryReader);
            dimStruc.Dim_Leader = LeaderDimStruc.Read(myBinaryReader);
            dimStruc.Left = myBinaryReader.ReadBoolean();
            dimStruc.Right = myBinaryReader.ReadBoolean();
            dimStruc.Up = myBinaryReader.ReadBoolean();
            dimStruc.Bottom = myBinaryReader.ReadBoolean();
            return dimStruc;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            Dim_Inner.Write(myBinaryWriter);
            Dim_Leader.Write(myBinaryWriter);

            myBinaryWriter.Write(Left);
            myBinaryWriter.Write(Right);
            myBinaryWriter.Write(Up);
            myBinaryWriter.Write(Bottom);
        }
    }
}
