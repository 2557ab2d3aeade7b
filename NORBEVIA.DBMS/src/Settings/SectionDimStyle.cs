using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    /// <summary>
    /// Dimension settings for a section drawing: axis, inner and leader dimension styles, the
    /// elevation marks, and which sides get dimensions.
    /// </summary>
    public class SectionDimStyle
    {
        public NormalDimStruc Dim_Axis;
        public NormalDimStruc Dim_Inner;
        public LeaderDimStruc Dim_Leader;
        public ElevDimStruc Dim_Elev;

        public Boolean Left;
        public Boolean Right;
        public Boolean Up;
        public Boolean Bottom;
        public SectionDimStyle() { }

        /// <summary>
        /// The order of fields must match Write: axis, inner, leader, left, right, up, bottom, then
        /// the elevation marks.
        /// </summary>
        public static SectionDimStyle Read(BinaryReader myBinaryReader)
        {
            SectionDimStyle dimStruc = new SectionDimStyle();
            dimStruc.Dim_Axis = NormalDimStruc.Read(myBinaryReader);
            dimStruc.Dim_Inner = NormalDimStruc.Read(myBinaryReader);
            dimStruc.Dim_Leader = LeaderDimStruc.Read(myBinaryReader);
            dimStruc.Left = myBinaryReader.ReadBoolean();
            dimStruc.Right = myBinaryReader.ReadBoolean();
            dimStruc.Up = myBinaryReader.ReadBoolean();
            dimStruc.Bottom = myBinaryReader.ReadBoolean();
            dimStruc.Dim_Elev = ElevDimStruc.Read(myBinaryReader);
            return dimStruc;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            Dim_Axis.Write(myBinaryWriter);
            Dim_Inner.Write(myBinaryWriter);
            Dim_Leader.Write(myBinaryWriter);

            myBinaryWriter.Write(Left);
            myBinaryWriter.Write(Right);
            myBinaryWriter.Write(Up);
            myBinaryWriter.Write(Bottom);
            Dim_Elev.Write(myBinaryWriter);
        }
    }
}
