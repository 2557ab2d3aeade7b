/*
 * Holds a column's section reinforcement (a rectangular ColSecRebarRec or a circular
 * ColSecRebarCircle) together with a free-text arrangement note. Constructors choose the section
 * subclass from a shape code or copy an existing section. Stirrup checks, equality, hashing and
 * the B/H swap all pass through to that section object. Binary persistence writes two integer
 * codes ahead of the section's own data so that Read can rebuild the right subclass before reading
 * that data.
 */
using System;
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class ColumnRebar
    {
        protected ColSecRebar m_SecBar;		// SR 또는 RC 배근 정보
        protected string m_strArrangeInfo;	// 추가 배근 사항

        public ColumnRebar()
        {
            m_strArrangeInfo = string.Empty;
        }

        /// <summary>
        /// 단면 형상으로만 ColumnRebar 객체 생성
        /// </summary>
        /// <param name="strShape">기둥의 단면 형상</param>
        public ColumnRebar(string strShape)
            : this()
        {
            m_strArrangeInfo = string.Empty;

            int intLatRebarType;

            // Rectangular-family shape codes get lateral type 1 and a ColSecRebarRec, and
            // circular-family codes get type 6 and a ColSecRebarCircle. Any other string leaves
            // m_SecBar null.
            switch (strShape)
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
                    intLatRebarType = 1;
                    m_SecBar = new ColSecRebarRec(intLatRebarType);
                    break;

                case "P":
                case "SR":
                case "CBC":
                case "CBO":
                case "CHB":
                case "CPC":
                case "CPO":
                    intLatRebarType = 6;
                    m_SecBar = new ColSecRebarCircle(intLatRebarType);
                    break;
            }
        }

        public ColumnRebar(ColSecRebar secBar, bool isIncludeHoop)
            : this()
        {
            // Copies the given section into a new instance of its own subclass and passes
            // isIncludeHoop to that copy constructor. A secBar of neither subclass, or null,
            // leaves m_SecBar null.
            if (secBar is ColSecRebarRec)
            {
                m_SecBar = new ColSecRebarRec(secBar as ColSecRebarRec, isIncludeHoop);
            }
            else
            {
                if (secBar is ColSecRebarCircle)
                {
                    m_SecBar = new ColSecRebarCircle(secBar as ColSecRebarCircle, isIncludeHoop);
                } 
            }
        }

        /// <summary>
        /// ColSecRebarRec 혹은 ColSecRebarCircle을 이용해 생성
        /// </summary>
        /// <param name="secBar">단면 철근 배근 상세</param>
        public ColumnRebar(ColSecRebar secBar)
            : this(secBar, true)
        {
        }

        public void Initialize()
        {
        }

        public ColSecRebar SecBar
        {
            get { return m_SecBar; }
            set { m_SecBar = value; }
        }

        public string ArrangeInfo
        {
            get { return m_strArrangeInfo; }
            set { m_strArrangeInfo = value; }
        }

        public bool CheckProperStirrup()
        {
            // Needs m_SecBar to be set, since the call goes straight to the section object.
            return this.m_SecBar.CheckProperStirrup();
        }

        public override string ToString()
        {
            return string.Format("{0}, {1}", m_SecBar, m_strArrangeInfo);
        }

        public override bool Equals(Object o)
        {
            if (o == null)
            {
                return false;
            }

            // The exact runtime type is compared, so an instance of a class derived from
            // ColumnRebar never compares equal here.
            if (o.GetType() != System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColumnRebar")) return false;

            ColumnRebar c = (ColumnRebar)o;

            // Two null sections count as equal. Otherwise the result comes from the section's own
            // Equals, and ArrangeInfo plays no part.
            if (this.m_SecBar == null && c.m_SecBar == null) return true;
            if (this.m_SecBar == null) return false;

            return this.m_SecBar.Equals((Object)c.m_SecBar);
        }

        public virtual bool EqualSquare(Object o, double thisBetaAngle, double compBetaAngle)
        {
            if (o == null)
            {
                return false;
            }

            if (o.GetType() != System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColumnRebar")) return false;

            ColumnRebar c = (ColumnRebar)o;

            // Follows the same null rules as Equals, then compares through Equals_Square, which is
            // given both beta angles.
            if (this.m_SecBar == null && c.m_SecBar == null) return true;

            if (this.m_SecBar == null) return false;

            return this.m_SecBar.Equals_Square(c.m_SecBar, thisBetaAngle, compBetaAngle);
        }

        /// <summary>
        /// x, y축 반전
        /// </summary>
        public virtual void ChangeBH()
        {
            if (null != m_SecBar)
            {
                m_SecBar.ChangeBH();
            }
        }

        public override int GetHashCode()
        {
            // Matches Equals: a null section hashes to 0, and otherwise the section's hash is
            // used, so ArrangeInfo is ignored here as well.
            return (null == m_SecBar) ? 0 : m_SecBar.GetHashCode();
        }

        public static ColumnRebar Read(BinaryReader myBinaryReader)
        {
            ColumnRebar pCol = new ColumnRebar();

            // The record layout is section code, lateral code, section body, then the arrangement
            // string, in the same order that Write uses.
            int intCTypeCode = myBinaryReader.ReadInt32();
            int intLTypeCode = myBinaryReader.ReadInt32();

            // Code 1 builds a rectangular section and code 2 a circular one. The lateral code goes
            // to the constructor before the section reads its own fields.
            if (intCTypeCode == 1)
            {
                pCol.m_SecBar = new ColSecRebarRec(intLTypeCode);
            }
            else if (intCTypeCode == 2)
            {
                pCol.m_SecBar = new ColSecRebarCircle(intLTypeCode);
            }

            pCol.m_SecBar.Read(myBinaryReader);
            pCol.m_strArrangeInfo = myBinaryReader.ReadString();

            return pCol;
        }

        public void Write(BinaryWriter myBinaryWriter)
        {
            int intCTypeCode = 0;
            int intLTypeCode = 0;

            // The code is chosen by exact runtime type, and any other section type keeps the code
            // 0.
            if (m_SecBar.GetType() == System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecRebarRec"))
            {
                intCTypeCode = 1;
            }
            else if (m_SecBar.GetType() == System.Type.GetType("DBMS.AppDB.DataClass.Rebar.ColSecRebarCircle"))
            {
                intCTypeCode = 2;
            }

            // For example, a circular section with a HoopStruc6 hoop writes 2 and then 6, which
            // Read turns back into new ColSecRebarCircle(6).
            if (m_SecBar.HoopBar.GetType() == typeof(HoopStruc1))
            {
                intLTypeCode = 1;
            }
            else if (m_SecBar.HoopBar.GetType() == typeof(HoopStruc6))
            {
                intLTypeCode = 6;
            }

            myBinaryWriter.Write(intCTypeCode);
            myBinaryWriter.Write(intLTypeCode);
            m_SecBar.Write(myBinaryWriter);
            myBinaryWriter.Write(m_strArrangeInfo);
        }
    }
}
