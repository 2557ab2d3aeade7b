/*
 * Holds six double factors and stirrup values as a value type, and stores them in binary as a
 * fixed 48-byte record: six 8-byte doubles. Read and Write must stay in the same field order, or
 * saved data will load into the wrong fields.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Codes
{
    /// <summary>
    /// Being a struct, assigning it copies every field, and a default instance has all six values
    /// at zero.
    /// </summary>
    public struct BeamRebarAssignInfo
    {
        private double m_topExFactor;
        public double TopExFactor
        {
            get
            { return m_topExFactor; }
            set
            { m_topExFactor = value; }
        }

        private double m_topInFactor;
        public double TopInFactor
        {
            get
            { return m_topInFactor; }
            set
            { m_topInFactor = value; }
        }

        private double m_botExFactor;
        public double BotExFactor
        {
            get
            { return m_botExFactor; }
            set
            { m_botExFactor = value; }
        }

        private double m_botInFactor;
        public double BotInFactor
        {
            get
            { return m_botInFactor; }
            set
            { m_botInFactor = value; }
        }

        private double m_stirrupEnd;
        public double StirrupEnd
        {
            get
            { return m_stirrupEnd; }
            set
            { m_stirrupEnd = value; }
        }

        private double m_stirrupMid;
        public double StirrupMid
        {
            get
            { return m_stirrupMid; }
            set
            { m_stirrupMid = value; }
        }

        /// <summary>
        /// The object initializer runs its assignments top to bottom, so the stream is read in
        /// declaration order. If the stream ends early, BinaryReader throws EndOfStreamException.
        /// </summary>
        public static BeamRebarAssignInfo Read(BinaryReader myBinaryReader)
        {
            return new BeamRebarAssignInfo
            {
                m_topExFactor = myBinaryReader.ReadDouble(),
                m_topInFactor = myBinaryReader.ReadDouble(),
                m_botExFactor = myBinaryReader.ReadDouble(),
                m_botInFactor = myBinaryReader.ReadDouble(),
                m_stirrupEnd = myBinaryReader.ReadDouble(),
                m_stirrupMid = myBinaryReader.ReadDouble(),
            };
        }

        /// <summary>
        /// Each value is written as 8 bytes, so six writes produce the 48-byte record that Read
        /// expects.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_topExFactor);
            myBinaryWriter.Write(m_topInFactor);
            myBinaryWriter.Write(m_botExFactor);
            myBinaryWriter.Write(m_botInFactor);
            myBinaryWriter.Write(m_stirrupEnd);
            myBinaryWriter.Write(m_stirrupMid);
        }
    }
}
