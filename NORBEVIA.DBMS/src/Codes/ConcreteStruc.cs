/*
 * Holds one concrete entry as a code name, a name and an Fc value, and reads and writes those
 * three in that order.
 */
namespace DBMS.AppDB.DataClass.Codes
{
    using System.IO;

    public class ConcreteStruc
    {
        public string CodeName;
        public double Fc;
        public string Name;

        public ConcreteStruc()
        {
        }

        /// <summary>
        /// Write needs CodeName and Name to be set, because BinaryWriter.Write throws on a null
        /// string and the parameterless constructor leaves both null.
        /// </summary>
        public ConcreteStruc(string CodeName, string Name, double Fc)
        {
            this.Name = Name;
            this.CodeName = CodeName;
            this.Fc = Fc;
        }

        public static ConcreteStruc Read(BinaryReader myBinaryReader)
        {
            // Object initializer members run in textual order, so the reads happen in the same
            // order that Write uses.
            return new ConcreteStruc { CodeName = myBinaryReader.ReadString(), Name = myBinaryReader.ReadString(), Fc = myBinaryReader.ReadDouble() };
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.CodeName);
            myBinaryWriter.Write(this.Name);
            myBinaryWriter.Write(this.Fc);
        }
    }
}
