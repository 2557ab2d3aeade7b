/*
 * Holds the reinforcement of a rectangular column section as plain areas and serialises them after
 * the base ColSecAs data. The main-bar and hoop getters read straight from the five fields, and
 * Read and Write keep the same field order so a written record reads back unchanged.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// Area-only rectangular section: corner, B-face and H-face main-bar areas (the main-bar total
    /// is their sum) and the hoop areas in B and H.
    /// </summary>
    public class ColSecAsRec : ColSecAs
    {
        public double As_Corner;
        public double As_B;
        public double As_H;
        public double As_Hoop_B;
        public double As_Hoop_H;

        #region Constructor
        public ColSecAsRec()
        {
            Initialize();
        }

        public ColSecAsRec(ColSecAsRec secAs)
        {
            Initialize();
            // A null source leaves all five areas at 0 and the grades untouched; otherwise the
            // areas and both grades are copied.
            if (secAs == null)
                return;
            As_Corner = secAs.As_Corner;
            As_B = secAs.As_B;
            As_H = secAs.As_H;
            As_Hoop_B = secAs.As_Hoop_B;
            As_Hoop_H = secAs.As_Hoop_H;
            MainBarGrade = secAs.MainBarGrade;
            HoopGrade = secAs.HoopGrade;
        }

        public ColSecAsRec(double dAs_Corner, double dAs_B, double dAs_H, double dAs_Hoop_B, double dAs_Hoop_H)
        {
            // Sets the five areas only; the grades are not assigned here, unlike in the copy
            // constructor.
            As_Corner = dAs_Corner;
            As_B = dAs_B;
            As_H = dAs_H;
            As_Hoop_B = dAs_Hoop_B;
            As_Hoop_H = dAs_Hoop_H;
        }
        #endregion

        #region Read & Write Function
        public void Initialize()
        {
            As_Corner = As_B = As_H = As_Hoop_B = As_Hoop_H = 0;
        }

        public override string ToString()
        {
            return string.Format("As_Corner = {0}, As_B = {1}, As_H = {2}, As_Hoop_B = {3}, As_Hoop_H = {4}",
                                               As_Corner, As_B, As_H, As_Hoop_B, As_Hoop_H);
        }

        #region Calculate Functions
        public override double GetMainBarTotalArea()
        {
            // Example: corner 4.0, B-face 2.0 and H-face 3.0 give 9.0.
            return As_Corner + As_B + As_H;
        }

        public override double GetHoopTotalArea_B()
        {
            return As_Hoop_B;
        }

        public override double GetHoopTotalArea_H()
        {
            return As_Hoop_H;
        }
        #endregion

        public override void Read(BinaryReader myBinaryReader)
        {
            // Base data comes first, then the five doubles in the same order Write uses; changing
            // one order without the other misreads every following value.
            base.Read(myBinaryReader);
            As_Corner = myBinaryReader.ReadDouble();
            As_B = myBinaryReader.ReadDouble();
            As_H = myBinaryReader.ReadDouble();
            As_Hoop_B = myBinaryReader.ReadDouble();
            As_Hoop_H = myBinaryReader.ReadDouble();
        }

        public override void Write(BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);
            myBinaryWriter.Write(As_Corner);
            myBinaryWriter.Write(As_B);
            myBinaryWriter.Write(As_H);
            myBinaryWriter.Write(As_Hoop_B);
            myBinaryWriter.Write(As_Hoop_H);
        }

        #endregion //Read & Write Function
    }
}
