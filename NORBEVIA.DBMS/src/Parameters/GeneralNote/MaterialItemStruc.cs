/*
 * Holds six text fields of a material-strength entry and serializes them as BinaryWriter
 * length-prefixed strings. Read and Write must agree on the order: Concrete, Fc, MainRebar,
 * SubRebar, SRC, Comment, then one extra empty string that Write emits and Read discards. Every
 * field is a plain string with public get/set access and no validation.
 */
namespace DBMS.AppDB.DataClass.Parameters.GeneralNote
{
    /// <summary>
    /// 재료강도 구조체
    /// </summary>
    public class MaterialItemStruc
    {
        private string strConcrete;
        private string strFc;
        private string strMainReBar;
        private string strSecondReBar;
        private string strSRC;
        private string strComment;

        public MaterialItemStruc()
        {
            // Every field starts as string.Empty because BinaryWriter.Write(string) throws
            // ArgumentNullException on null. Setting any property to null brings that failure back
            // at the next Write.
            strConcrete = string.Empty;
            strFc = string.Empty;
            strMainReBar = string.Empty;
            strSecondReBar = string.Empty;
            strSRC = string.Empty;
            strComment = string.Empty;
        }

        // Gets and Sets
        public string Concrete
        {
            get { return strConcrete; }
            set { strConcrete = value; }
        }

        public string Fc
        {
            get { return strFc; }
            set { strFc = value; }
        }

        public string MainRebar
        {
            get { return strMainReBar; }
            set { strMainReBar = value; }
        }

        public string SubRebar
        {
            get { return strSecondReBar; }
            set { strSecondReBar = value; }
        }

        public string SRC
        {
            get { return strSRC; }
            set { strSRC = value; }
        }

        public string Comment
        {
            get { return strComment; }
            set { strComment = value; }
        }

        /// <summary>
        /// 파일을 읽는다.
        /// </summary>
        /// <param name="myBinaryReader"></param>
        /// <returns></returns>
        public static MaterialItemStruc Read(System.IO.BinaryReader myBinaryReader)
        {
            // Reads the fields in Write's order into a fresh object. A stream that ends partway
            // through makes BinaryReader throw EndOfStreamException rather than return a partial
            // object.
            MaterialItemStruc obj = new MaterialItemStruc();

            obj.strConcrete = myBinaryReader.ReadString();
            obj.strFc = myBinaryReader.ReadString();
            obj.strMainReBar = myBinaryReader.ReadString();
            obj.strSecondReBar = myBinaryReader.ReadString();
            obj.strSRC = myBinaryReader.ReadString();
            obj.strComment = myBinaryReader.ReadString();
            // Consumes the trailing string that Write appends. The value is dropped, but leaving
            // this read out would shift every later read in the stream by that string.
            myBinaryReader.ReadString();

            return obj;
        }

        /// <summary>
        /// 파일에 쓴다
        /// </summary>
        /// <param name="myBinaryWriter"></param>
        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(strConcrete);
            myBinaryWriter.Write(strFc);
            myBinaryWriter.Write(strMainReBar);
            myBinaryWriter.Write(strSecondReBar);
            myBinaryWriter.Write(strSRC);
            myBinaryWriter.Write(strComment);
            // Trailing empty string that Read reads and throws away, keeping the record's layout
            // fixed.
            myBinaryWriter.Write("");
        }
    }
}
