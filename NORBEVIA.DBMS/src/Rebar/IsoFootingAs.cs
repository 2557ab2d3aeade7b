/*
 * Stores a grade string and two values (TopWidthAs, TopLengthAs) for the top, the same three for
 * the bottom, and one Ptb value, all exposed through plain get/set properties. An instance starts
 * cleared through Initialize or as a field-by-field copy of another. It is saved with Write and
 * rebuilt with the static Read, which walk the seven fields in the same order. [Serializable] also
 * lets standard .NET serializers handle it.
 */
using System;

namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// 철근량 산정을 위한 Calss이다. 
    /// </summary>
    [Serializable]
    public class IsoFootingAs
    {
        protected string m_strGrade_Top;
        protected double m_dTopWidthAs;
        protected double m_dTopLengthAs;
        protected string m_strGrade_Bot;
        protected double m_dBottomWidthAs;
        protected double m_dBottomLengthAs;
        /// <summary>
        /// Initialize does not clear this value and ToString does not show it; it is the last value
        /// in the binary layout.
        /// </summary>
        protected double m_dPtb; // 말뚝기초인경우 또는 독립기초에서 최소철근비를 조절할 경우

        #region 생성자
        public IsoFootingAs() 
        {
            Initialize();
        }
        /// <summary>
        /// Copies all seven fields, Ptb included; sharing the string references keeps copies
        /// independent because strings are immutable. A null secAs throws NullReferenceException.
        /// </summary>
        public IsoFootingAs(IsoFootingAs secAs) 
        {
            m_dBottomLengthAs   = secAs.m_dBottomLengthAs;
            m_dBottomWidthAs    = secAs.m_dBottomWidthAs;
            m_dTopLengthAs      = secAs.m_dTopLengthAs;
            m_dTopWidthAs       = secAs.m_dTopWidthAs;
            m_strGrade_Top      = secAs.m_strGrade_Top;
            m_strGrade_Bot      = secAs.m_strGrade_Bot;
            m_dPtb              = secAs.m_dPtb;
        }
        #endregion
        
        #region GetSet Function

        /// <summary>
        /// Sets both grades to empty strings, which Write can store, and leaves Ptb as it is. A
        /// reused object keeps its old Ptb, while a new one has 0 from the field default.
        /// </summary>
        public void Initialize()
        {
            m_dBottomLengthAs   = 0;
            m_dBottomWidthAs    = 0;
            m_dTopLengthAs      = 0;
            m_dTopWidthAs       = 0;
            m_strGrade_Top      = string.Empty;
            m_strGrade_Bot      = string.Empty;
        }
       
        /// <summary>
        /// Any string is accepted, but a null grade makes Write throw ArgumentNullException from
        /// BinaryWriter.Write(string).
        /// </summary>
        public string Grade_Bot 
        {
            get { return m_strGrade_Bot;  }
            set { m_strGrade_Bot = value; }
        }
        public double BottomLengthAs 
        {
            get { return m_dBottomLengthAs;  }
            set { m_dBottomLengthAs = value; }
        }
        public double BottomWidthAs 
        {
            get { return m_dBottomWidthAs;  }
            set { m_dBottomWidthAs = value; }
        }
        public string Grade_Top 
        {
            get { return m_strGrade_Top;  }
            set { m_strGrade_Top = value; }
        }
        public double TopLengthAs
        {
            get { return m_dTopLengthAs;  }
            set { m_dTopLengthAs = value; }
        }
        public double TopWidthAs
        {
            get { return m_dTopWidthAs;  }
            set { m_dTopWidthAs = value; }
        }
        public double Ptb
        {
            get { return m_dPtb;  }
            set { m_dPtb = value; }
        }
      #endregion
        
        #region override Function

        /// <summary>
        /// Ptb is left out, and the numbers are formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            return string.Format("BotGrade = {0}, BottomLengthAs = {1}, BottomWidthAs = {2}, TopGrade = {3}, TopLengthAs = {4}, TopWidthAs = {5}", m_strGrade_Bot, m_dBottomLengthAs, m_dBottomWidthAs, m_strGrade_Top, m_dTopLengthAs, m_dTopWidthAs);
        }

        #endregion

        #region Assist
        /// <summary>
        /// Reads in exactly Write's order: top grade, width, length, then the same for the bottom,
        /// then Ptb. A stream that ends early throws EndOfStreamException.
        /// </summary>
        public static IsoFootingAs Read(System.IO.BinaryReader myBinaryReader)
        {
            IsoFootingAs secAs = new IsoFootingAs();

            secAs.m_strGrade_Top    = myBinaryReader.ReadString();
            secAs.m_dTopWidthAs     = myBinaryReader.ReadDouble();
            secAs.m_dTopLengthAs    = myBinaryReader.ReadDouble();
            secAs.m_strGrade_Bot    = myBinaryReader.ReadString();
            secAs.m_dBottomWidthAs  = myBinaryReader.ReadDouble();
            secAs.m_dBottomLengthAs = myBinaryReader.ReadDouble();
            secAs.m_dPtb            = myBinaryReader.ReadDouble();

            return secAs;
        }

        /// <summary>
        /// Each string is length-prefixed and each double takes eight bytes, so the record size
        /// depends on the two grade lengths.
        /// </summary>
        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_strGrade_Top);
            myBinaryWriter.Write(m_dTopWidthAs);
            myBinaryWriter.Write(m_dTopLengthAs);
            myBinaryWriter.Write(m_strGrade_Bot);
            myBinaryWriter.Write(m_dBottomWidthAs);
            myBinaryWriter.Write(m_dBottomLengthAs);
            myBinaryWriter.Write(m_dPtb);
        }
        #endregion
    }
}
