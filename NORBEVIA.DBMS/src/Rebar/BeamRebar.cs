/*
 * Holds a beam's reinforcement as three section records for the left, center and right positions,
 * plus an arrangement string and a general-beam flag. Constructors either create empty
 * BemSecRebarRec sections for a fixed set of shape codes or copy given sections. Query, comparison
 * and merge methods then work on the three sections through the fields or GetSecBar. Equals also
 * accepts a left/right mirror, while SymmetricEqauls accepts only a mirror. Read and Write share
 * one field order, so a change to one needs the same change to the other.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class BeamRebar
    {
        protected BemSecRebar m_SecBar_Left;
        protected BemSecRebar m_SecBar_Center;
        protected BemSecRebar m_SecBar_Right;

        protected string m_strArrangeInfo;
        protected bool m_bIsGeneralBeam;

		/// <summary>
		/// Leaves all three sections null, with the flag true and the arrangement text empty.
		/// </summary>
		public BeamRebar()
		{
            m_strArrangeInfo = string.Empty;
            m_bIsGeneralBeam = true;
		}

		/// <summary>
		/// Only the listed shape codes get three new BemSecRebarRec sections; any other code leaves
		/// them null, as the chained default constructor set them.
		/// </summary>
		public BeamRebar(string strShape):this()
		{
			switch(strShape)
			{
				case "SB":
				case "T":
				case "RBC":
				case "RBO":
                case "RH2T":
				case "RHT":
                case "RHB":
                case "RPC":
                case "RPO":
                    {
                        m_SecBar_Left = new BemSecRebarRec();
                        m_SecBar_Center = new BemSecRebarRec();
                        m_SecBar_Right = new BemSecRebarRec();
						m_bIsGeneralBeam = true;
						break;
                    }
			}
        }

        /// <summary>
        /// Copies are built only when the left section's runtime type is exactly BemSecRebarRec, so
        /// a subclass fails the Type comparison. Otherwise the sections stay null and the flag
        /// stays true, ignoring isGeneralBeam. Center and right are cast on the strength of the
        /// left section's test alone.
        /// </summary>
        public BeamRebar(BemSecRebar secBar_Left, BemSecRebar secBar_Center, BemSecRebar secBar_Right, bool isGeneralBeam):this()
        {
            if (secBar_Left.GetType() == Type.GetType("DBMS.AppDB.DataClass.Rebar.BemSecRebarRec"))
            {
                m_SecBar_Left  = new BemSecRebarRec((BemSecRebarRec)secBar_Left);
                m_SecBar_Center = new BemSecRebarRec((BemSecRebarRec)secBar_Center);
                m_SecBar_Right = new BemSecRebarRec((BemSecRebarRec)secBar_Right);
                m_bIsGeneralBeam = isGeneralBeam;
            }
        }

		public void Initialize()
		{
		}

        public BemSecRebar SecBar_Left
        {
            get { return m_SecBar_Left; }
            set { m_SecBar_Left = value; }
        }

        public BemSecRebar SecBar_Center
        {
            get { return m_SecBar_Center; }
            set { m_SecBar_Center = value; }
        }

        public BemSecRebar SecBar_Right
        {
            get { return m_SecBar_Right; }
            set { m_SecBar_Right = value; }
        }

        public string ArrangeInfo
        {
            get { return m_strArrangeInfo; }
            set { m_strArrangeInfo = value; }
        }

        public bool IsGeneralBeam
        {
            get { return m_bIsGeneralBeam; }
            set { m_bIsGeneralBeam = value; }
        }

        /// <summary>
        /// True when at least one section is null.
        /// </summary>
        public bool IsRebarNullExist
        {
            get { return (m_SecBar_Left == null || m_SecBar_Center == null || m_SecBar_Right == null); }
        }

        /// <summary>
        /// True only when all three sections are null.
        /// </summary>
        public bool IsRebarNull
        {
            get { return (m_SecBar_Left == null && m_SecBar_Center == null && m_SecBar_Right == null); }
        }

        /// <summary>
        /// Positions are 1 = left, 2 = center and 3 = right; any other value returns null.
        /// </summary>
        public BemSecRebar GetSecBar(int pos)
        {
            if (pos == 1) return m_SecBar_Left;
            if (pos == 2) return m_SecBar_Center;
            if (pos == 3) return m_SecBar_Right;
            return null;
        }

        /// <summary>
        /// Gives all three sections the largest side-bar count and that section's diameter.
        /// Example: counts 2, 4, 4 become 4 everywhere with the center's diameter, because the
        /// strict greater-than keeps the first maximum found.
        /// </summary>
        public void AdjustSideBar()
        {
            int sideBarCount = 0;
            string sideBarDia = string.Empty;

            // Find max side bar
            for (int i = 1; i <= 3; i++)
            {
                BemSecRebarRec rec = GetSecBar(i) as BemSecRebarRec;
                if (rec.SideBar.Num > sideBarCount)
                {
                    sideBarCount = rec.SideBar.Num;
                    sideBarDia = rec.SideBar.Dia;
                }
            }

            // Nothing changes when no count exceeds zero or the winning diameter string is empty.
            if (sideBarDia.Length == 0) return;

            // Adjust all side bar
            for (int i = 1; i <= 3; i++)
            {
                BemSecRebarRec rec = GetSecBar(i) as BemSecRebarRec;
                rec.SideBar.Dia = sideBarDia;
                rec.SideBar.Num = sideBarCount;
            }
        }

        /// <summary>
        /// Returns 1, 0 or -1 by comparing the left section's total top-bar area with the right's.
        /// A difference that GMU2D.IsZero accepts counts as equal.
        /// </summary>
        public int CompareRebarPosition()
        {
            double tRebarArea = SecBar_Left.GetTopBarTotalArea();
            double rRebarArea = SecBar_Right.GetTopBarTotalArea();

            int compareResult;

            if (NORBEVIA.MathLib.GMU2D.IsZero(tRebarArea - rRebarArea)) compareResult = 0;
            else if (tRebarArea > rRebarArea) compareResult = 1;
            else compareResult = -1;

            return compareResult;
        }

        public override string ToString()
        {
            return string.Format("Left: {0}; Center: {1}; Right: {2}; IsGeneralBeam: {3}; {4}",
                m_SecBar_Left,
                m_SecBar_Center,
                m_SecBar_Right,
                m_bIsGeneralBeam,
                m_strArrangeInfo);
        }

        /// <summary>
        /// The type check is an exact match, so a subclass of BeamRebar never compares equal. Two
        /// all-null objects are equal, and if this object has any null section the result is false.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null) return false;
            if (o.GetType() != Type.GetType("DBMS.AppDB.DataClass.Rebar.BeamRebar")) return false;
            BeamRebar rebar = (BeamRebar)o;


            if (IsRebarNull && rebar.IsRebarNull) return true;
            if (IsRebarNullExist) return false;

            bool isEqual = false;
            // The second clause accepts a left/right mirror, so (A,B,C) equals (C,B,A); the
            // general-beam flag must match in either case.
            if ((m_SecBar_Left.Equals(rebar.m_SecBar_Left) && m_SecBar_Center.Equals(rebar.m_SecBar_Center) && m_SecBar_Right.Equals(rebar.m_SecBar_Right))
                || (m_SecBar_Left.Equals(rebar.m_SecBar_Right) && m_SecBar_Center.Equals(rebar.m_SecBar_Center) && m_SecBar_Right.Equals(rebar.m_SecBar_Left)))
            {
                if (m_bIsGeneralBeam == rebar.m_bIsGeneralBeam)
                {
                    isEqual = true;
                }
            }
            return isEqual;
        }

        /// <summary>
        /// True only for a mirrored match that is not also a straight match. (A,B,C) against
        /// (C,B,A) with A unequal to C gives true, but if A equals C both orders match and the
        /// result is false.
        /// </summary>
        public bool SymmetricEqauls(object o)
        {
            if (o == null) return false;
            if (o.GetType() != Type.GetType("DBMS.AppDB.DataClass.Rebar.BeamRebar")) return false;
            BeamRebar rebar = (BeamRebar)o;

            if (IsRebarNull && rebar.IsRebarNull) return true;
            if (IsRebarNullExist) return false;

            bool isEqual = false;
            if (m_SecBar_Left.Equals(rebar.m_SecBar_Right) && m_SecBar_Center.Equals(rebar.m_SecBar_Center) && m_SecBar_Right.Equals(rebar.m_SecBar_Left) && m_bIsGeneralBeam == rebar.m_bIsGeneralBeam)
            {
                if (!m_SecBar_Left.Equals(rebar.m_SecBar_Left) || !m_SecBar_Center.Equals(rebar.m_SecBar_Center) || !m_SecBar_Right.Equals(rebar.m_SecBar_Right))
                {
                    isEqual = true;
                }
            }

            return isEqual;
        }

        /// <summary>
        /// The hash uses only the general-beam flag, which Equals compares, and is zero when all
        /// sections are null.
        /// </summary>
        public override int GetHashCode()
        {
            if (IsRebarNull) return 0;
            return m_bIsGeneralBeam.GetHashCode();
        }

        /// <summary>
        /// All three section checks run before their results are combined; the result is true only
        /// if each one passes.
        /// </summary>
        public bool CheckProperStirrup()
        {
            bool checkL, checkC, checkR;

			checkL = m_SecBar_Left.CheckProperStirrup();
			checkC = m_SecBar_Center.CheckProperStirrup();
			checkR = m_SecBar_Right.CheckProperStirrup();

            if (checkL && checkC && checkR) return true;
            return false;
        }

        /// <summary>
        /// Builds a new beam from rebar1's sections, then raises each section's top, bottom and
        /// stirrup bars to rebar2's wherever rebar2's total area is larger. With isSymmetric,
        /// rebar2 is read mirrored, so its right end is matched against rebar1's left.
        /// </summary>
        public static BeamRebar GetMaxRebarValueBetween(BeamRebar rebar1, BeamRebar rebar2, bool isSymmetric)
        {
            BemSecRebar left2 = isSymmetric ? rebar2.SecBar_Right : rebar2.SecBar_Left;
            BemSecRebar right2 = isSymmetric ? rebar2.SecBar_Left : rebar2.SecBar_Right;

            BeamRebar result = new BeamRebar(rebar1.SecBar_Left, rebar1.SecBar_Center, rebar1.SecBar_Right, rebar1.IsGeneralBeam);

            GetMaxBemSecRebar(result.SecBar_Left, left2);
            GetMaxBemSecRebar(result.SecBar_Center, rebar2.SecBar_Center);
            GetMaxBemSecRebar(result.SecBar_Right, right2);

            // Side bars are chosen only for the left section, taken from whichever of rebar1's
            // left and the matched rebar2 section has more torsion area; a tie takes rebar2's.
            if (rebar1.SecBar_Left.GetTorsionTotalArea() > left2.GetTorsionTotalArea())
            {
                result.SecBar_Left.SetSideBar(rebar1.SecBar_Left);
            }
            else
            {
                result.SecBar_Left.SetSideBar(left2);
            }

            return result;
        }

        /// <summary>
        /// Each bar group is replaced on its own, so the result can mix top bars from one source
        /// with stirrups from the other. Equal areas keep the result's own bars.
        /// </summary>
        private static void GetMaxBemSecRebar(BemSecRebar result, BemSecRebar comp)
        {
            if (result.GetTopBarTotalArea() < comp.GetTopBarTotalArea()) result.SetTopRebar(comp);
            if (result.GetBotBarTotalArea() < comp.GetBotBarTotalArea()) result.SetBottomRebar(comp);
            if (result.GetStirrupTotalArea() < comp.GetStirrupTotalArea()) result.SetStirrup(comp);
        }

        /// <summary>
        /// Each section is preceded by an Int32 type flag, and a flag of 1 creates a BemSecRebarRec
        /// before its data is read.
        /// </summary>
        public static BeamRebar Read(BinaryReader myBinaryReader)
        {
            int k;

            BeamRebar pData = new BeamRebar();

            k = myBinaryReader.ReadInt32();
            if (k == 1) pData.m_SecBar_Left = new BemSecRebarRec();
            pData.m_SecBar_Left.Read(myBinaryReader);

            k = myBinaryReader.ReadInt32();
            if (k == 1) pData.m_SecBar_Center = new BemSecRebarRec();
            pData.m_SecBar_Center.Read(myBinaryReader);

            k = myBinaryReader.ReadInt32();
            if (k == 1) pData.m_SecBar_Right = new BemSecRebarRec();
            pData.m_SecBar_Right.Read(myBinaryReader);

            pData.m_strArrangeInfo = myBinaryReader.ReadString();


			// Only files whose header version reaches this threshold store the general-beam flag;
			// older files default it to true.
			if(File.MGDFile.INST.FileHeader.FileVersion >= 2005101400) // 2.0
			{
				pData.m_bIsGeneralBeam = myBinaryReader.ReadBoolean();
			}
			else
			{
				pData.m_bIsGeneralBeam = true;
			}

            return pData;
        }

        /// <summary>
        /// Writes flag 1 for an exact BemSecRebarRec and 0 otherwise, then the section data, in the
        /// left, center, right order that Read expects. The general-beam flag is always written,
        /// which matches Read for files at or above its version threshold.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            int k;

            // 1
            k = 0;
            if (m_SecBar_Left.GetType() == Type.GetType("DBMS.AppDB.DataClass.Rebar.BemSecRebarRec")) k = 1;
            myBinaryWriter.Write(k);
            m_SecBar_Left.Write(myBinaryWriter);

            // 2
            k = 0;
            if (m_SecBar_Center.GetType() == Type.GetType("DBMS.AppDB.DataClass.Rebar.BemSecRebarRec")) k = 1;
            myBinaryWriter.Write(k);
            m_SecBar_Center.Write(myBinaryWriter);

            // 3
            k = 0;
            if (m_SecBar_Right.GetType() == Type.GetType("DBMS.AppDB.DataClass.Rebar.BemSecRebarRec")) k = 1;
            myBinaryWriter.Write(k);
            m_SecBar_Right.Write(myBinaryWriter);

            myBinaryWriter.Write(m_strArrangeInfo);
            myBinaryWriter.Write(m_bIsGeneralBeam);
        }
	};
}
