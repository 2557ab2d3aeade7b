/*
 * Holds a cover value, minimum and maximum rebar diameter strings and ratios, a TwoDiaStruc and a
 * grouping ratio, and persists them as one binary record. Read fills a fresh instance in exactly
 * the order Write emits the values, so the two methods must change together.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Codes
{
    public class IsoFootingCode
    {
        private int m_iCover;

        private string m_iReBarDia_Min;
        private string m_iReBarDia_Max;
        private double m_dReBarRo_Min;
        private double m_dReBarRo_Max;

		public TwoDiaStruc Diameters_Auto;

		public double GroupingRatio_Rebar;

        public IsoFootingCode()
        {
            Initialize();
        }

        public void Initialize()
        {
            m_iCover = 0;

            m_iReBarDia_Min = m_iReBarDia_Max = string.Empty;
            m_dReBarRo_Min = m_dReBarRo_Max = 0;

			// The object is only created when missing, so calling Initialize again keeps the
			// existing instance, and Write always has one to call.
			if (Diameters_Auto == null)
				Diameters_Auto = new TwoDiaStruc();
        }

        public int Cover { get { return m_iCover; } set { m_iCover = value; } }

        public string ReBarDia_Min { get { return m_iReBarDia_Min; } set { m_iReBarDia_Min = value; } }
        public string ReBarDia_Max { get { return m_iReBarDia_Max; } set { m_iReBarDia_Max = value; } }
        public double ReBarRo_Min { get { return m_dReBarRo_Min; } set { m_dReBarRo_Min = value; } }
        public double ReBarRo_Max { get { return m_dReBarRo_Max; } set { m_dReBarRo_Max = value; } }

        public static IsoFootingCode Read(BinaryReader myBinaryReader)
        {
            // The constructor's defaults are then overwritten field by field from the stream.
            IsoFootingCode oPYCOD = new IsoFootingCode();

            oPYCOD.m_iCover = myBinaryReader.ReadInt32();

            oPYCOD.m_iReBarDia_Min = myBinaryReader.ReadString();
            oPYCOD.m_iReBarDia_Max = myBinaryReader.ReadString();
            oPYCOD.m_dReBarRo_Min = myBinaryReader.ReadDouble();
            oPYCOD.m_dReBarRo_Max = myBinaryReader.ReadDouble();

			oPYCOD.Diameters_Auto = TwoDiaStruc.Read(myBinaryReader);
			oPYCOD.GroupingRatio_Rebar = myBinaryReader.ReadDouble();

            int temp_int;
			// Two Int32 values are read and discarded to consume the two zeros Write appends,
			// keeping the stream aligned.
			temp_int = myBinaryReader.ReadInt32();
			temp_int = myBinaryReader.ReadInt32();

            return oPYCOD;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_iCover);

            myBinaryWriter.Write(m_iReBarDia_Min);
            myBinaryWriter.Write(m_iReBarDia_Max);
            myBinaryWriter.Write(m_dReBarRo_Min);
            myBinaryWriter.Write(m_dReBarRo_Max);

			Diameters_Auto.Write(myBinaryWriter);
			myBinaryWriter.Write(GroupingRatio_Rebar);

            // Read skips exactly these two values, so their count must match it.
            myBinaryWriter.Write(0);
            myBinaryWriter.Write(0);
        }
    }
}
