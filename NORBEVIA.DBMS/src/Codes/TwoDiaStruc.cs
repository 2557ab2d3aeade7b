/*
 * Holds a pair of diameter names, with constructors for empty, explicit and copied values, and
 * stores them as two length-prefixed strings, Dia1 then Dia2.
 */
namespace DBMS.AppDB.DataClass.Codes
{
    using System.IO;

    public class TwoDiaStruc
    {
        public string Dia1;
        public string Dia2;

        /// <summary>
        /// The fields start as empty strings rather than null, so a fresh instance can be written,
        /// since BinaryWriter.Write throws on a null string.
        /// </summary>
        public TwoDiaStruc()
        {
            this.Dia1 = string.Empty;
            this.Dia2 = string.Empty;
        }

        public TwoDiaStruc(string dia1, string dia2)
        {
            this.Dia1 = dia1;
            this.Dia2 = dia2;
        }

        public TwoDiaStruc(TwoDiaStruc rebar)
        {
            this.Dia1 = rebar.Dia1;
            this.Dia2 = rebar.Dia2;
        }

        public static TwoDiaStruc Read(BinaryReader myBinaryReader)
        {
            // The initializer runs in textual order, so Dia1 is read before Dia2, matching Write.
            TwoDiaStruc struc = new TwoDiaStruc {
                Dia1 = myBinaryReader.ReadString(),
                Dia2 = myBinaryReader.ReadString()
            };
            return struc;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.Dia1);
            myBinaryWriter.Write(this.Dia2);
        }
    }
}
