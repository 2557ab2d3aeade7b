/*
 * Holds one set of reinforcing bars as a grade name, a diameter name and a count, and provides
 * area, equality, hashing, text and binary form. Defaults and the fallback diameter come from the
 * shared ParaManager.Instance settings, so these must be set up before the parameterless
 * constructor or Write runs. The + and - operators return new sets with an adjusted count and
 * leave the original unchanged.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    using DBMS.AppDB.DataClass.Parameters;
    using DBMS.AppDB.DataClass.Settings;
    using System;
    using System.IO;

    public class RebarStruc
    {
        protected string m_iDia;
        protected string m_iGrade;
        protected int m_iNum;

        public RebarStruc()
        {
            // The current material code selects the RebarRefMap entry. When the size code is
            // kRebarIS, entry 6 is used instead.
            int rebarMaterialCode = (int) ParaManager.Instance.CurrentRebarMaterialCode;
            if (ParaManager.Instance.CurrentRebarSizeCode == RebarSizeCode.kRebarIS)
            {
                rebarMaterialCode = 6;
            }
            RebarReference reference = ParaManager.Instance.RebarRefMap[rebarMaterialCode];
            // The grade is the first material name of that entry, the diameter is the name
            // GetDiaName returns for 10, and the count starts at 0.
            this.m_iGrade = reference.RebarMatls[0].Name;
            this.m_iDia = reference.GetDiaName(10);
            this.m_iNum = 0;
        }

        public RebarStruc(string g, string d, int n)
        {
            this.m_iGrade = g;
            this.m_iDia = d;
            this.m_iNum = n;
        }

        public RebarStruc(RebarStruc stl) : this(stl.m_iGrade, stl.m_iDia, stl.m_iNum)
        {
        }

        /// <summary>
        /// The area is the count times the As value of the diameter's entry in ParaManager's Rebars
        /// table. For example, 4 bars with an As of 201.1 give 804.4. A diameter missing from the
        /// table gives 0.
        /// </summary>
        public double GetArea()
        {
            if (!ParaManager.Instance.Rebars.Contains(this.Dia))
            {
                return 0.0;
            }
            return (this.Num * ParaManager.Instance.Rebars[this.Dia].As);
        }

        /// <summary>
        /// Any two sets with a count of 0 are equal regardless of grade and diameter, and null
        /// equals a set whose count is 0. Otherwise grade, diameter and count must all match. An
        /// argument that is not a RebarStruc throws InvalidCastException at the cast.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null)
            {
                return (this.m_iNum == 0);
            }
            RebarStruc struc = (RebarStruc) o;
            return (((struc.m_iNum == this.m_iNum) && (this.m_iNum == 0)) || ((struc.m_iGrade.Equals(this.m_iGrade) && (struc.m_iDia == this.m_iDia)) && (struc.m_iNum == this.m_iNum)));
        }

        /// <summary>
        /// Any set with a count of 0 hashes to 0. Otherwise the hash uses ToString, which covers
        /// only the count and the diameter. The grade is left out, so equal sets always get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.m_iNum == 0)
            {
                return 0;
            }
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// Reads grade, diameter and count in the same order that Write uses.
        /// </summary>
        public virtual void Read(BinaryReader myBinaryReader)
        {
            this.m_iGrade = myBinaryReader.ReadString();
            this.m_iDia = myBinaryReader.ReadString();
            this.m_iNum = myBinaryReader.ReadInt32();
        }

        public override string ToString()
        {
            // An empty diameter prints as 0. A count of 3 with no diameter gives "3-0", and a
            // count of 4 with diameter "16" gives "4-16".
            string diaText = (this.m_iDia != string.Empty) ? this.m_iDia : "0";
            return string.Format("{0}-{1}", this.m_iNum, diaText);
        }

        /// <summary>
        /// A null diameter is written as the current reference's GetDiaName(10), so it reads back
        /// as that name. The current reference is fetched on every call, even when the diameter is
        /// set.
        /// </summary>
        public virtual void Write(BinaryWriter myBinaryWriter)
        {
            RebarReference currentRebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();
            myBinaryWriter.Write(this.m_iGrade);
            if (this.m_iDia != null)
            {
                myBinaryWriter.Write(this.m_iDia);
            }
            else
            {
                myBinaryWriter.Write(currentRebarRef.GetDiaName(10));
            }
            myBinaryWriter.Write(this.m_iNum);
        }

        /// <summary>
        /// Returns a new set whose count is shifted by num. Nothing keeps the count above 0: a
        /// count of 2 minus 3 gives -1.
        /// </summary>
        public static RebarStruc operator +(RebarStruc stl, int num)
        {
            return new RebarStruc(stl.m_iGrade, stl.m_iDia, stl.m_iNum + num);
        }

        public static RebarStruc operator -(RebarStruc stl, int num)
        {
            return new RebarStruc(stl.m_iGrade, stl.m_iDia, stl.m_iNum - num);
        }

        public string Dia
        {
            get
            {
                return this.m_iDia;
            }
            set
            {
                this.m_iDia = value;
            }
        }

        public string Grade
        {
            get
            {
                return this.m_iGrade;
            }
            set
            {
                this.m_iGrade = value;
            }
        }

        public int Num
        {
            get
            {
                return this.m_iNum;
            }
            set
            {
                this.m_iNum = value;
            }
        }
    }
}
