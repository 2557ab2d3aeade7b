/*
 * Defines RebarGradeStruc, a record of a code name, a grade name and Fy, and RebarGrades, a
 * string-keyed collection of those records; both can be read from and written to a binary stream.
 * RebarGradeStruc serializes its three fields in the fixed order CodeName, Name, Fy. RebarGrades
 * passes its whole map to T_RebarGradeStruc_Map's own Read and Write.
 */
using System.IO;

namespace DBMS.AppDB.DataClass
{
    namespace Codes
    {   
        public class RebarGradeStruc
        {
            public string CodeName;
            public string Name;
            public double Fy;

            public RebarGradeStruc()
            {
            }

            public RebarGradeStruc(string CodeName, string Name, double Fy)
            {
                this.CodeName = CodeName;
                this.Name = Name;
                this.Fy = Fy;
            }

            /// <summary>
            /// Reads the fields in exactly the order Write emits them. BinaryReader.ReadString
            /// expects the length-prefixed form that BinaryWriter.Write(string) produces.
            /// </summary>
            static public RebarGradeStruc Read(BinaryReader myBinaryReader)
            {
                RebarGradeStruc cData = new RebarGradeStruc();

                cData.CodeName = myBinaryReader.ReadString();
                cData.Name = myBinaryReader.ReadString();
                cData.Fy = myBinaryReader.ReadDouble();

                return cData;
            }
            /// <summary>
            /// BinaryWriter.Write(string) throws ArgumentNullException for a null string, so
            /// CodeName and Name must be set before writing.
            /// </summary>
            public void Write(BinaryWriter myBinaryWriter)
            {
                myBinaryWriter.Write(this.CodeName);
                myBinaryWriter.Write(this.Name);
                myBinaryWriter.Write(this.Fy);
            }
        }
        
        public class RebarGrades
        {
            private T_RebarGradeStruc_Map mapDatas = null;

            public RebarGrades()
            {
                if (this.mapDatas == null)
                {
                    this.mapDatas = new T_RebarGradeStruc_Map();
                }
            }

            public RebarGradeStruc this[string keyGrade]
            {
                get { return this.mapDatas[keyGrade]; }
                set { this.mapDatas[keyGrade] = value; }
            }

            /// <summary>
            /// Returns the map object itself, so changes made through it are seen by the indexer
            /// and by Write. Assigning a new map replaces the one they both use.
            /// </summary>
            public T_RebarGradeStruc_Map Datas
            {
                get { return this.mapDatas; }
                set { this.mapDatas = value; }
            }

            /// <summary>
            /// Replaces the empty map built by the constructor with the map read from the stream.
            /// </summary>
            static public RebarGrades Read(BinaryReader myBinaryReader)
            {
                RebarGrades cData = new RebarGrades();

                cData.mapDatas = T_RebarGradeStruc_Map.Read(myBinaryReader);

                return cData;
            }
            public void Write(BinaryWriter myBinaryWriter)
            {
                this.mapDatas.Write(myBinaryWriter);
            }
        }
    }
}
