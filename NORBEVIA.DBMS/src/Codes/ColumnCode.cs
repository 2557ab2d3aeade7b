/*
 * Holds column and brace reinforcement settings (covers, bar and stirrup diameter ranges, steel
 * ratio limits, splice codes and display options) and stores them in a binary stream. Initialize
 * sets the defaults. The rule methods derive ratio and spacing limits from their arguments or from
 * stored values. Read rebuilds an instance field by field in the exact order Write emits them, and
 * it checks the global file header version to decide whether later fields exist. That header must
 * therefore be loaded before Read runs, and fields missing from older streams keep their
 * Initialize defaults.
 */
using System;
using System.IO;

using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Codes
{
    public class ColumnCode
    {
        private int m_iCover_Outer;
        private int m_iCover_Inner;
        private string m_iMainBarDia_Min;
        private string m_iMainBarDia_Max;
        private double m_dMainBarRo_Min;
        private double m_dMainBarRo_Max;
        private double m_dMainBarRoNonSeismic_Min;

        private string m_iStirrupDia_Min;
        private string m_iStirrupDia_Max;
        private double m_dStirrupRo_Min;
        private double m_dStirrupRo_Max;

        /// <summary>
        /// This is a public field with no wrapping property, and Write calls its Write directly, so
        /// it must not be null at save time.
        /// </summary>
        public T_MultipleDiaStruct_Map ColDiameters_Auto;
        public double ColGroupingRatio_Rebar;
        public TwoDiaStruc BraceDiameters_Auto;
        public double BraceGroupingRatio_Rebar;

        private uint m_bColumnRebarSpliceMethod;
        private uint m_bBraceRebarSpliceMethod;

        private bool m_bRcBracePlanDisplay;
        private double m_dRcBraceDiplayAngle;
        private double m_dRcBraceDiplayCutDistance;

        private double _endRebarLength;
        private bool m_ShowStirrup;


        public ColumnCode()
        {
            Initialize();
        }
        /// <summary>
        /// Calling this again resets the covers, diameters, ratios and end rebar length. The null
        /// checks keep the existing diameter objects, and the grouping ratios, splice codes,
        /// display options and ShowStirrup are left unchanged.
        /// </summary>
        public void Initialize()
        {
            m_iCover_Outer = m_iCover_Inner = 0;
            m_iMainBarDia_Min = m_iMainBarDia_Max = string.Empty;
            m_dMainBarRo_Min = 0.01;
            m_dMainBarRo_Max = 0.04;
            m_dMainBarRoNonSeismic_Min = 0.003;

            m_iStirrupDia_Min = m_iStirrupDia_Max = string.Empty;
            m_dStirrupRo_Min = m_dStirrupRo_Max = 0;

            if (ColDiameters_Auto == null)
                ColDiameters_Auto = new T_MultipleDiaStruct_Map();

            if (BraceDiameters_Auto == null)
                BraceDiameters_Auto = new TwoDiaStruc();

            // Read leaves this 400 in place when the stream version is too old to carry an end
            // rebar length.
            _endRebarLength = 400;
        }
        public int Cover_Outer
        {
            get { return m_iCover_Outer; }
            set { m_iCover_Outer = value; }
        }

        public int Cover_Inner
        {
            get { return m_iCover_Inner; }
            set { m_iCover_Inner = value; }
        }

        public string MainBarDia_Min
        {
            get { return m_iMainBarDia_Min; }
            set { m_iMainBarDia_Min = value; }
        }

        public string MainBarDia_Max
        {
            get { return m_iMainBarDia_Max; }
            set { m_iMainBarDia_Max = value; }
        }

        public double MainBarRo_Min
        {
            get { return m_dMainBarRo_Min; }
            set { m_dMainBarRo_Min = value; }
        }
        public double MainBarRoNonSeismic_Min
        {
            get { return m_dMainBarRoNonSeismic_Min; }
            set { m_dMainBarRoNonSeismic_Min = value; }
        }

        public double MainBarRo_Max
        {
            get { return m_dMainBarRo_Max; }
            set { m_dMainBarRo_Max = value; }
        }

        public string StirrupDia_Min
        {
            get { return m_iStirrupDia_Min; }
            set { m_iStirrupDia_Min = value; }
        }

        public string StirrupDia_Max
        {
            get { return m_iStirrupDia_Max; }
            set { m_iStirrupDia_Max = value; }
        }

        public double StirrupRo_Min
        {
            get { return m_dStirrupRo_Min; }
            set { m_dStirrupRo_Min = value; }
        }

        public double StirrupRo_Max
        {
            get { return m_dStirrupRo_Max; }
            set { m_dStirrupRo_Max = value; }
        }

        public double EndRebarLength
        {
            get { return _endRebarLength; }
            set { _endRebarLength = value; }
        }

        public uint ColumnRebarSpliceMethod
        {
            get { return m_bColumnRebarSpliceMethod; }
            set { m_bColumnRebarSpliceMethod = value; }
        }

        public uint BraceRebarSpliceMethod
        {
            get { return m_bBraceRebarSpliceMethod; }
            set { m_bBraceRebarSpliceMethod = value; }
        }

        /// <summary>
        /// This is true only when the flag is on and both the angle and the cut distance are
        /// nonzero; for example, flag on, angle 45 and distance 0 gives false.
        /// </summary>
        public bool IsDisplayRcBracePlan
        {
            get { return m_bRcBracePlanDisplay && m_dRcBraceDiplayAngle != 0 && m_dRcBraceDiplayCutDistance != 0; }
        }

        public bool RcBracePlanDisplay
        {
            get { return m_bRcBracePlanDisplay; }
            set { m_bRcBracePlanDisplay = value; }
        }

        public double RcBraceDiplayAngle
        {
            get { return m_dRcBraceDiplayAngle; }
            set { m_dRcBraceDiplayAngle = value; }
        }

        public double RcBraceDiplayCutDistance
        {
            get { return m_dRcBraceDiplayCutDistance; }
            set { m_dRcBraceDiplayCutDistance = value; }
        }

        public bool ShowStirrup
        {
            get { return m_ShowStirrup; }
            set { m_ShowStirrup = value; }
        }

        public double MainBarRatioMax()
        {
            return m_dMainBarRo_Max;
        }

        /// <summary>
        /// With a joint the cap is fixed at 0.04 whatever is stored; without one the stored value
        /// is used, so a stored 0.03 gives 0.04 with a joint and 0.03 without.
        /// </summary>
        public double MainBarRatioMax(bool bExistJoint)
        {
            return bExistJoint ? 0.04 : m_dMainBarRo_Max;
        }

        /// <summary>
        /// The minimum is chosen from effectiveHeight / minColWidth alone, and no stored setting is
        /// used: 3000 / 600 = 5 passes the at-most-5 test and gives 0.004, while 3600 / 600 = 6
        /// gives 0.01.
        /// </summary>
        public double MainBarRatioMin(double effectiveHeight, double minColWidth)
        {
            double retValue;  
            double r = effectiveHeight / minColWidth;
            
            if ( NORBEVIA.MathLib.Constants.EqualLessthan( r,5))
                retValue = 0.004;
            else 
                retValue = 0.01;

            return retValue;
        }

        public double MainBarRatioMin(double Ag)
        {
            return m_dMainBarRo_Min;
        }

        /// <summary>
        /// A zero or negative diameter yields 0, a diameter below 13 gives 100, and 13 or more
        /// gives 200, so 10 gives 100 and 16 gives 200.
        /// </summary>
        public double StirrupSpaceMax_End(int iDiameter)
        {
            if (iDiameter <= 0)
                return 0;

            if (iDiameter < 13) return 100; // 10이하
            return 200; // 13이상
        }

        /// <summary>
        /// The thresholds match the end-zone rule, but a diameter below 13 gets 150 here, so 10
        /// gives 150 against 100 at the ends.
        /// </summary>
        public double StirrupSpaceMax_Center(int iDiameter)
        {
            if (iDiameter <= 0)
                return 0;

            if (iDiameter < 13) return 150; // 10이하
            return 200; // 13이상
        }

        /// <summary>
        /// The order of reads here is the file layout and must mirror Write. The first block is
        /// always read, and the two nested diameter objects then read themselves from the same
        /// position.
        /// </summary>
        public static ColumnCode Read(BinaryReader myBinaryReader)
        {
            ColumnCode tCode = new ColumnCode();

            tCode.m_iCover_Outer = myBinaryReader.ReadInt32();
            tCode.m_iCover_Inner = myBinaryReader.ReadInt32();
            tCode.m_iMainBarDia_Min = myBinaryReader.ReadString();
            tCode.m_iMainBarDia_Max = myBinaryReader.ReadString();
            tCode.m_dMainBarRo_Min = myBinaryReader.ReadDouble();
            tCode.m_dMainBarRo_Max = myBinaryReader.ReadDouble();
            tCode.m_iStirrupDia_Min = myBinaryReader.ReadString();
            tCode.m_iStirrupDia_Max = myBinaryReader.ReadString();
            tCode.m_dStirrupRo_Min = myBinaryReader.ReadDouble();
            tCode.m_dStirrupRo_Max = myBinaryReader.ReadDouble();

            tCode.ColDiameters_Auto = T_MultipleDiaStruct_Map.Read(myBinaryReader);
            tCode.BraceDiameters_Auto = TwoDiaStruc.Read(myBinaryReader);

            tCode.ColGroupingRatio_Rebar = myBinaryReader.ReadDouble();
            tCode.BraceGroupingRatio_Rebar = myBinaryReader.ReadDouble();

            tCode.m_bColumnRebarSpliceMethod = myBinaryReader.ReadUInt32();
            tCode.m_bBraceRebarSpliceMethod = myBinaryReader.ReadUInt32();

            // Each later block is read only when the loaded header version is at or above its
            // threshold. Otherwise no bytes are consumed and the default from the constructor
            // stays.
            if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2007010400) // Version 2007.1.4
            {
                tCode.m_bRcBracePlanDisplay = myBinaryReader.ReadBoolean();
                tCode.m_dRcBraceDiplayAngle = myBinaryReader.ReadDouble();
                tCode.m_dRcBraceDiplayCutDistance = myBinaryReader.ReadDouble();
            }

            if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2009102300) // Version 2009.10. 23
            {
                tCode.ShowStirrup = myBinaryReader.ReadBoolean();
            }

            if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2010070300) // Version 2010.07. 03
            {
                tCode._endRebarLength = myBinaryReader.ReadDouble();
            }

            if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2010120200) 
            {
                tCode.m_dMainBarRoNonSeismic_Min = myBinaryReader.ReadDouble();
            }

            return tCode;
        }

        /// <summary>
        /// Every field is always written, including the version-gated ones, so the output reads
        /// back fully only when the reader's header version meets every threshold in Read.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_iCover_Outer);
            myBinaryWriter.Write(m_iCover_Inner);
            myBinaryWriter.Write(m_iMainBarDia_Min);
            myBinaryWriter.Write(m_iMainBarDia_Max);
            myBinaryWriter.Write(m_dMainBarRo_Min);
            myBinaryWriter.Write(m_dMainBarRo_Max);
            myBinaryWriter.Write(m_iStirrupDia_Min);
            myBinaryWriter.Write(m_iStirrupDia_Max);
            myBinaryWriter.Write(m_dStirrupRo_Min);
            myBinaryWriter.Write(m_dStirrupRo_Max);
            ColDiameters_Auto.Write(myBinaryWriter);
            BraceDiameters_Auto.Write(myBinaryWriter);
            myBinaryWriter.Write(ColGroupingRatio_Rebar);
            myBinaryWriter.Write(BraceGroupingRatio_Rebar);

            myBinaryWriter.Write(m_bColumnRebarSpliceMethod);
            myBinaryWriter.Write(m_bBraceRebarSpliceMethod);

            myBinaryWriter.Write(m_bRcBracePlanDisplay);
            myBinaryWriter.Write(m_dRcBraceDiplayAngle);
            myBinaryWriter.Write(m_dRcBraceDiplayCutDistance);

            myBinaryWriter.Write(m_ShowStirrup);

            myBinaryWriter.Write(_endRebarLength);
            // This is written last to line up with the final gated read in Read, so any new field
            // belongs after it in both methods.
            myBinaryWriter.Write(m_dMainBarRoNonSeismic_Min);
        }
    }
}
