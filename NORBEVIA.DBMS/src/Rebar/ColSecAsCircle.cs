/*
 * Holds the total main-bar and hoop reinforcement areas of a circular column section and answers
 * ColSecAs area queries from them. Both hoop directions report the same As_Hoop. The binary record
 * extends the base fields with four doubles, and only the first two carry data.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class ColSecAsCircle : ColSecAs
    {
        public double As_Main;
        public double As_Hoop;

        #region Constructor
        public ColSecAsCircle()
        {
            Initialize();
        }

        public ColSecAsCircle(ColSecAsCircle secAs)
        {
            Initialize();
            // A null source leaves both areas at 0 and copies nothing else.
            if (secAs == null)
                return;
            As_Main = secAs.As_Main;
            As_Hoop = secAs.As_Hoop;
            MainBarGrade = secAs.MainBarGrade;
            HoopGrade = secAs.HoopGrade;
        }

        public ColSecAsCircle(double dAs_Main, double dAs_Hoop)
        {
            As_Main = dAs_Main;
            As_Hoop = dAs_Hoop;
        }
        #endregion

        #region Read & Write Function
        public void Initialize()
        {
            As_Main = As_Hoop = 0;
        }

        public override string ToString()
        {
            return string.Format("As_Main = {0}, As_Hoop = {1}",
                                               As_Main,
                                               As_Hoop);
        }

        #region Calculate Functions
        public override double GetMainBarTotalArea()
        {
            return As_Main;
        }

        public override double GetHoopTotalArea_B()
        {
            return As_Hoop;
        }

        public override double GetHoopTotalArea_H()
        {
            return As_Hoop;
        }
        #endregion
        /// <summary>
        /// Must mirror Write: base fields, As_Main, As_Hoop, then two doubles that are read and
        /// discarded to keep the stream aligned.
        /// </summary>
        public override void Read(BinaryReader myBinaryReader)
        {
            base.Read(myBinaryReader);
            As_Main = myBinaryReader.ReadDouble();
            As_Hoop = myBinaryReader.ReadDouble();
            myBinaryReader.ReadDouble();
            myBinaryReader.ReadDouble();
        }

        public override void Write(BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);
            myBinaryWriter.Write(As_Main);
            myBinaryWriter.Write(As_Hoop);
            // Two zero doubles pad the record to the four-double layout that Read consumes.
            myBinaryWriter.Write((double)0);
            myBinaryWriter.Write((double)0);
        }

        #endregion //Read & Write Function
    }
}
