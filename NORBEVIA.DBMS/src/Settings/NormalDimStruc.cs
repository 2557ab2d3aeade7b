/*
 * Holds the settings for a dimension mark in public fields: five lengths or distances, a mark
 * size, a mark style and a text side. The constructors cover an all-default object, values with a
 * default style and side, values with an explicit style and side, and a copy. Read and Write
 * serialize six doubles and then the two enums as Int32, 56 bytes in all.
 */
namespace DBMS.AppDB.DataClass.Settings
{
    using System.IO;

    public class NormalDimStruc
    {
        public double LengthA;
        public double LengthB;
        public double LengthC;
        public double DistanceD;
        public double DistanceE;
        public double MarkSize;
        public DimStyleEnum MarkStyle;
        public DimLederSideEnum TextSide;

        /// <summary>
        /// Leaves every double at 0 and both enums at the member whose value is 0.
        /// </summary>
        public NormalDimStruc()
        {

        }

        /// <summary>
        /// Sets MarkStyle to Circle and TextSide to Above when the caller gives only the numbers.
        /// </summary>
        public NormalDimStruc(double a, double b, double c, double d, double e, double size)
        {
            LengthA = a;
            LengthB = b;
            LengthC = c;
            DistanceD = d;
            DistanceE = e;
            MarkSize = size;
            MarkStyle = DimStyleEnum.Circle;
            TextSide = DimLederSideEnum.Above;
        }

        public NormalDimStruc(double a, double b, double c, double d, double e, double size,
                                DimStyleEnum style, DimLederSideEnum leaderSide)
        {
            LengthA = a;
            LengthB = b;
            LengthC = c;
            DistanceD = d;
            DistanceE = e;
            MarkSize = size;
            MarkStyle = style;
            TextSide = leaderSide;
        }

        /// <summary>
        /// Copies field by field. Every field is a value type, so the copy shares nothing with
        /// dimStruc; a null argument throws NullReferenceException.
        /// </summary>
        public NormalDimStruc(NormalDimStruc dimStruc)
        {
            LengthA = dimStruc.LengthA;
            LengthB = dimStruc.LengthB;
            LengthC = dimStruc.LengthC;
            DistanceD = dimStruc.DistanceD;
            DistanceE = dimStruc.DistanceE;
            MarkSize = dimStruc.MarkSize;
            MarkStyle = dimStruc.MarkStyle;
            TextSide = dimStruc.TextSide;
        }

        public static NormalDimStruc Read(System.IO.BinaryReader myBinaryReader)
        {
            NormalDimStruc obj = new NormalDimStruc();

            obj.LengthA = myBinaryReader.ReadDouble();
            obj.LengthB = myBinaryReader.ReadDouble();
            obj.LengthC = myBinaryReader.ReadDouble();
            obj.DistanceD = myBinaryReader.ReadDouble();
            obj.DistanceE = myBinaryReader.ReadDouble();
            obj.MarkSize = myBinaryReader.ReadDouble();
            // Casting an Int32 to an enum accepts any number, so a value with no named member
            // passes through unchecked.
            obj.MarkStyle = (DimStyleEnum)myBinaryReader.ReadInt32();
            obj.TextSide = (DimLederSideEnum)myBinaryReader.ReadInt32();

            return obj;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(LengthA);
            myBinaryWriter.Write(LengthB);
            myBinaryWriter.Write(LengthC);
            myBinaryWriter.Write(DistanceD);
            myBinaryWriter.Write(DistanceE);
            myBinaryWriter.Write(MarkSize);
            // The enums are stored as their Int32 values, so renumbering an enum member changes
            // how existing streams read back.
            myBinaryWriter.Write((int)MarkStyle);
            myBinaryWriter.Write((int)TextSide);
        }
    }
}
