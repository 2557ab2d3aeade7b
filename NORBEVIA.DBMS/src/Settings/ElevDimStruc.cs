/*
 * Stores one elevation-dimension setting (a distance, left, right and triangle flags, and a size)
 * and copies it or moves it through a binary stream. Read builds a new instance from the stream,
 * and Write emits the same five fields.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Settings
{
    public class ElevDimStruc
    {
        #region Public Class Fields
        public double Distance;
        public bool Left;
        public bool Right;
        public bool Triangle;
        public double Size;
        #endregion Public Class Fields

        public ElevDimStruc()
        {
        }

        public ElevDimStruc(double dist, bool left, bool right, bool triangle, double size)
        {
            Distance = dist;
            Left = left;
            Right = right;
            Triangle = triangle;
            Size = size;
        }

        public ElevDimStruc(ElevDimStruc dimStruc)
        {
            Distance = dimStruc.Distance;
            Left = dimStruc.Left;
            Right = dimStruc.Right;
            Triangle = dimStruc.Triangle;
            Size = dimStruc.Size;
        }

        /// <summary>
        /// Fields are read in the exact order Write emits them: a double, three booleans, then a
        /// double. Changing either side alone misaligns every value read after it.
        /// </summary>
        public static ElevDimStruc Read(BinaryReader myBinaryReader)
        {
            ElevDimStruc mElevDimStruc = new ElevDimStruc();
            mElevDimStruc.Distance = myBinaryReader.ReadDouble();
            mElevDimStruc.Left = myBinaryReader.ReadBoolean();
            mElevDimStruc.Right = myBinaryReader.ReadBoolean();
            mElevDimStruc.Triangle = myBinaryReader.ReadBoolean();
            mElevDimStruc.Size = myBinaryReader.ReadDouble();
            return mElevDimStruc;
        }
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Distance);
            myBinaryWriter.Write(Left);
            myBinaryWriter.Write(Right);
            myBinaryWriter.Write(Triangle);
            myBinaryWriter.Write(Size);
        }
    }
}
