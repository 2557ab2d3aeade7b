/*
 * Holds a section's base data: four name strings, a 60-slot size array, inner and outer
 * perimeters, a built-up flag, and nested stiffness and design data. Clone gives a copy that
 * shares none of the nested objects or the array. Read and Write handle the fields in the same
 * order, with the array stored as a length followed by its values. T_SECT_SECTBASE_UNIT holds one
 * int for each of these fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DBMS.AppDB.DataClass.Section
{    
    public class T_SECT_SECTBASE_D
    {        
        public string Shape;
        public string DBName;
        public string SName;
        public string SName2;
        
        public double[] Size;
        public double PeriIn;
        public double PeriOut;
        public int BuiltUpFlag;

        public T_SECT_STIFFNESS Stiffness;
        public T_SECT_DESIGN Design;

        public T_SECT_SECTBASE_D()
        {
            Shape = string.Empty;
            DBName = string.Empty;
            SName = string.Empty;
            SName2 = string.Empty;

            Size = new double[60];            
            Stiffness = new T_SECT_STIFFNESS();
            Design = new T_SECT_DESIGN();

            PeriIn = 0;
            PeriOut = 0;
            BuiltUpFlag = 0;
        }
        /// <summary>
        /// MemberwiseClone copies the strings and scalars; then Stiffness, Design and Size are
        /// replaced with copies, so changing the clone leaves the source alone.
        /// </summary>
        public T_SECT_SECTBASE_D Clone()
        {
            T_SECT_SECTBASE_D rData = new T_SECT_SECTBASE_D();
            rData = this.MemberwiseClone() as T_SECT_SECTBASE_D;
            rData.Stiffness = this.Stiffness.Clone();
            rData.Design = this.Design.Clone();

            double[] sizes = new double[Size.Length];
            Size.CopyTo(sizes, 0);

            rData.Size = sizes;

            return rData;
        }

        public static T_SECT_SECTBASE_D Read(BinaryReader myBinaryReader)
        {
            T_SECT_SECTBASE_D rData = new T_SECT_SECTBASE_D();

            rData.Shape = myBinaryReader.ReadString();
            rData.DBName = myBinaryReader.ReadString();
            rData.SName = myBinaryReader.ReadString();
            rData.SName2 = myBinaryReader.ReadString();
                       
            // Values are placed into the preset 60-slot array: a stored count under 60 leaves the
            // remaining slots at 0, and a count over 60 throws IndexOutOfRangeException.
            int iSize = myBinaryReader.ReadInt32();
            for (int i = 0; i < iSize; ++i)
            {
                rData.Size[i] = myBinaryReader.ReadDouble();
            }
            
            rData.PeriIn = myBinaryReader.ReadDouble();
            rData.PeriOut = myBinaryReader.ReadDouble();
            rData.BuiltUpFlag = myBinaryReader.ReadInt32();

            rData.Stiffness= DataClass.Section.T_SECT_STIFFNESS.Read(myBinaryReader);            
            rData.Design = DataClass.Section.T_SECT_DESIGN.Read(myBinaryReader);

            return rData;
        }
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(Shape);
            myBinaryWriter.Write(DBName);
            myBinaryWriter.Write(SName);
            myBinaryWriter.Write(SName2);
                        
            // Writes the array's actual length, so Read can take back an array only if that length
            // is at most 60.
            int iSize = Size.Length;
            myBinaryWriter.Write(iSize);

            double rData;
            foreach (double sizes in Size)
            {
                rData = sizes;
                myBinaryWriter.Write(rData);
            }
            
            myBinaryWriter.Write(PeriIn);
            myBinaryWriter.Write(PeriOut);
            myBinaryWriter.Write(BuiltUpFlag);
            
            // Stiffness and Design go last, in the order Read expects them.
            Stiffness.Write(myBinaryWriter);
            Design.Write(myBinaryWriter);
        }
    };

    public class T_SECT_SECTBASE_UNIT
    {
        public int Shape;
        public int DBName;
        public int SName;

        public int Size;
        public int PeriIn;
        public int PeriOut;
        public int BuiltUpFlag;

        public T_SECT_STIFFNESS_UNIT Stiffness;
        public T_SECT_DESIGN_UNIT Design;

        public T_SECT_SECTBASE_UNIT()
        {
        }
    }
}
