/*
 * Stores six doubles, A to F, and an integer ListNum, and serializes them in a fixed binary
 * layout: six 8-byte doubles followed by a 4-byte Int32, 52 bytes per record. Read builds a new
 * instance from the stream, and Write emits the same order, so the two must change together.
 */
namespace DBMS.AppDB.DataClass.Parameters
{
    public class SlabListStyle
    {
        private double m_dA;
        private double m_dB;
        private double m_dC;
        private double m_dD;
        private double m_dE;
        private double m_dF;

        private int m_nListNum;

        /// <summary>
        /// Leaves every value at 0 until a property or Read sets it.
        /// </summary>
        public SlabListStyle()
        {

        }

        public double A
        {
            get { return this.m_dA; }
            set { this.m_dA = value; }
        }

        public double B
        {
            get { return this.m_dB; }
            set { this.m_dB = value; }
        }

        public double C
        {
            get { return this.m_dC; }
            set { this.m_dC = value; }
        }

        public double D
        {
            get { return this.m_dD; }
            set { this.m_dD = value; }
        }

        public double E
        {
            get { return this.m_dE; }
            set { this.m_dE = value; }
        }

        public double F
        {
            get { return this.m_dF; }
            set { this.m_dF = value; }
        }

        public int ListNum
        {
            get { return this.m_nListNum; }
            set { this.m_nListNum = value; }
        }

        public static SlabListStyle Read(System.IO.BinaryReader myBinaryReader)
        {
            SlabListStyle obj;
            obj = new SlabListStyle();

            // The field order must match Write exactly. A stream that ends mid-record throws
            // EndOfStreamException, and no object is returned.
            obj.m_dA = myBinaryReader.ReadDouble();
            obj.m_dB = myBinaryReader.ReadDouble();
            obj.m_dC = myBinaryReader.ReadDouble();
            obj.m_dD = myBinaryReader.ReadDouble();
            obj.m_dE = myBinaryReader.ReadDouble();
            obj.m_dF = myBinaryReader.ReadDouble();
            obj.m_nListNum = myBinaryReader.ReadInt32();

            return obj;
        }

        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            // Writes the same seven values in Read's order, so each call adds 52 bytes to the
            // stream.
            myBinaryWriter.Write(m_dA);
            myBinaryWriter.Write(m_dB);
            myBinaryWriter.Write(m_dC);
            myBinaryWriter.Write(m_dD);
            myBinaryWriter.Write(m_dE);
            myBinaryWriter.Write(m_dF);
            myBinaryWriter.Write(m_nListNum);
        }
    }
}
