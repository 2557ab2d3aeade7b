/*
 * Extends the rebar set with a torsion flag that takes part in equality and is stored after the
 * base fields.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    using System.IO;

    public class SidebarStruc : RebarStruc
    {
        protected bool m_bTorsion;

        public SidebarStruc()
        {
            // The base parameterless constructor runs first, so the grade and diameter come from
            // the ParaManager defaults.
            this.m_bTorsion = false;
        }

        public SidebarStruc(bool bTorsion, string g, string d, int n) : base(g, d, n)
        {
            this.m_bTorsion = bTorsion;
        }

        public SidebarStruc(SidebarStruc stl) : base(stl.m_iGrade, stl.m_iDia, stl.m_iNum)
        {
            this.m_bTorsion = stl.m_bTorsion;
        }

        /// <summary>
        /// Unlike the base class, null is never equal and a count of 0 gets no special case: grade,
        /// diameter, torsion and count must all match. Any argument that is not a SidebarStruc,
        /// including a plain RebarStruc, throws at the cast.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o == null)
            {
                return false;
            }
            SidebarStruc struc = (SidebarStruc) o;
            return (((struc.m_iGrade == this.m_iGrade) && (struc.m_iDia == this.m_iDia)) && ((struc.m_bTorsion == this.m_bTorsion) && (struc.m_iNum == this.m_iNum)));
        }

        /// <summary>
        /// Hashes the count and diameter only, so grade and torsion are left out and equal objects
        /// still share a hash. This ToString keeps an empty diameter as empty text.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// The flag follows the three base fields, matching the order in Write.
        /// </summary>
        public override void Read(BinaryReader myBinaryReader)
        {
            base.Read(myBinaryReader);
            this.m_bTorsion = myBinaryReader.ReadBoolean();
        }

        public override string ToString()
        {
            return string.Format("{0}-{1}", this.m_iNum, this.m_iDia);
        }

        public override void Write(BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);
            myBinaryWriter.Write(this.m_bTorsion);
        }

        public bool Torsion
        {
            get
            {
                return this.m_bTorsion;
            }
            set
            {
                this.m_bTorsion = value;
            }
        }
    }
}
