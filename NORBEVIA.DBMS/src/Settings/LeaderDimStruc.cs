/*
 * Holds leader dimension settings (a distance, a mark size, a mark style and a text side) and
 * stores them in a binary stream. Read and Write must handle the fields in the same order: two
 * doubles, then two enums as Int32, 24 bytes in all.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    public class LeaderDimStruc
    {
        public double Distance;
        public double MarkSize;
        public DimStyleEnum MarkStyle;
        public DimLederSideEnum TextSide;

        public LeaderDimStruc()
        { }

        /// <summary>
        /// When only the distance and size are given, the style defaults to Circle and the text
        /// side to Above.
        /// </summary>
        public LeaderDimStruc(double dist, double size)
        {
            Distance = dist;
            MarkSize = size;
            MarkStyle = DimStyleEnum.Circle;
            TextSide = DimLederSideEnum.Above;
        }

        public LeaderDimStruc(double dist, double size, DimStyleEnum style, DimLederSideEnum side)
        {
            Distance = dist;
            MarkSize = size;
            MarkStyle = style;
            TextSide = side;
        }

        /// <summary>
        /// All four fields are value types, so the new object does not change when the source
        /// changes.
        /// </summary>
        public LeaderDimStruc(LeaderDimStruc dimStruc)
        {
            Distance = dimStruc.Distance;
            MarkSize = dimStruc.MarkSize;
            MarkStyle = dimStruc.MarkStyle;
            TextSide = dimStruc.TextSide;
        }

        /** 파일저장/읽기 메서드 */
        /** 파일에서 읽는다 */
        public static LeaderDimStruc Read(BinaryReader myBinaryReader)
        {
            // The fields are filled in the same order Write emits them, so reordering either side
            // breaks files already saved.
            LeaderDimStruc leaderDimStruc = new LeaderDimStruc();
            leaderDimStruc.Distance = myBinaryReader.ReadDouble();
            leaderDimStruc.MarkSize = myBinaryReader.ReadDouble();
            leaderDimStruc.MarkStyle = (DimStyleEnum)myBinaryReader.ReadInt32();
            leaderDimStruc.TextSide = (DimLederSideEnum)myBinaryReader.ReadInt32();

            return leaderDimStruc;
        }
        /** 파일에 쓴다 */
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Distance);
            myBinaryWriter.Write(MarkSize);
            myBinaryWriter.Write((int)MarkStyle);
            myBinaryWriter.Write((int)TextSide);
        }
    }
}
