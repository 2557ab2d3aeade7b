/*
 * Holds an opening's name, integer kind and a fixed array of sizes, and stores it in a binary
 * stream. Write emits the name, the kind, the element count and then every double. Read consumes
 * the same fields in the same order into a fresh instance.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Section
{
    public class Opening
    {
        #region  Fields 

        // 成员变量定义
        protected string Name;
        protected int Kind;
        protected double[] Size;

        #endregion

        #region Construction

        // 构造函数
        public Opening()
        {
            Initialize();
        }

        #endregion

        #region  Initialization

        // 初始化函数
        public void Initialize()
        {
            Kind = 1;
            Name = string.Empty;
            // Size always holds 60 entries. Read fills it by index, so a stored count must not
            // exceed 60.
            Size = new double[60];
        }

        #endregion

        #region  Public Methods

        // 获取尺寸
        public double GetMaxWidth()
        {
            double retval = 0;
            int i = Kind;
            // Only kind 1 reports a width, taken from Size[0]; any other kind yields 0.
            if (i == 1)
            {
                retval = Size[0];
            }
            return retval;
        }

        public int GetPoly(ref double[] xp, ref double[] yp)
        {
            return 0;
        }

        public override string ToString()
        {
            return string.Format("Name = '{0}', Type = {1}, {2}", Name, Kind, Size.ToString());
        }

        public static Opening Read(BinaryReader myBinaryReader)
        {
            // The constructor allocates Size before the loop below indexes into it.
            Opening myOpening = new Opening();
            myOpening.Name = myBinaryReader.ReadString();
            myOpening.Kind = myBinaryReader.ReadInt32();
            var n = myBinaryReader.ReadInt32();
            for (int i = 0; i < n; i++)
            {
                myOpening.Size[i] = myBinaryReader.ReadDouble();
            }
            return myOpening;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Name);
            myBinaryWriter.Write(Kind);
            // Because Size always has 60 entries, Read fills every slot from this output.
            myBinaryWriter.Write(Size.Length);
            foreach (var s in Size)
            {
                double x = s;
                myBinaryWriter.Write(x);
            }
        }

        #endregion
    }
}
