/*
 * Holds the reinforcement areas of a beam section and stores them in a binary stream. The base
 * type carries the main-bar and stirrup grade strings and answers zero for every area query. The
 * rectangular subclass keeps four area totals (top, bottom, side/torsion, stirrup) and returns
 * them from the overridden getters. Read and Write are paired: the base handles the two grade
 * strings first, then the subclass appends its four doubles, so a stream must be read back through
 * the same type that wrote it.
 */
using System.Collections.Generic;
using System.IO;
using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass
{
    /// <summary>
    /// 配筋面积基类
    /// </summary>
    public class BemSecAs
    {
        public string MainBarGrade;
        public string StirrupGrade;

        /// <summary>
        /// Empty strings keep both grades non-null, which BinaryWriter.Write(string) needs when
        /// Write runs.
        /// </summary>
        public BemSecAs()
        {
            this.MainBarGrade = string.Empty;
            this.StirrupGrade = string.Empty;
        }

        /// <summary>
        /// The base answers 0.0 for all four area queries, so a caller holding a BemSecAs reference
        /// gets real values only from an overriding subclass such as BemSecAsRec.
        /// </summary>
        public virtual double GetTopBarTotalArea()
        {
            return 0.0;
        }

        public virtual double GetBotBarTotalArea()
        {
            return 0.0;
        }

        public virtual double GetStirrupTotalArea()
        {
            return 0.0;
        }

        public virtual double GetTorsionTotalArea()
        {
            return 0.0;
        }

        /// <summary>
        /// Consumes two length-prefixed strings in the order Write emits them; subclasses call this
        /// first and then read their own fields.
        /// </summary>
        public virtual void Read(BinaryReader myBinaryReader)
        {
            this.MainBarGrade = myBinaryReader.ReadString();
            this.StirrupGrade = myBinaryReader.ReadString();
        }

        public virtual void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(this.MainBarGrade);
            myBinaryWriter.Write(this.StirrupGrade);
        }
    }

    /// <summary>
    /// 矩形配筋的面积构造器
    /// </summary>
    public class BemSecAsRec : BemSecAs
    {
        #region // 构造器／析构器
        protected double m_dAs_Top;			// 梁上侧总配筋面积
        protected double m_dAs_Bot;			// 梁下侧总配筋面积
        protected double m_dAs_Torsion;		// 梁腰筋总配筋面积
        protected double m_dAs_Stirrup;		// 梁箍筋总配筋面积

        public BemSecAsRec()
        {
            //default Constructor	
            this.Initialize();
        }

        /// <summary>
        /// A null source gives the same state as the default constructor: zero areas and the first
        /// available grade for both bar types.
        /// </summary>
        public BemSecAsRec(BemSecAsRec secAs)
        {
            this.Initialize();

            if (secAs == null)
            {
                return;
            }

            this.m_dAs_Top = secAs.As_Top;
            this.m_dAs_Bot = secAs.As_Bot;
            this.m_dAs_Torsion = secAs.As_Torsion;
            this.m_dAs_Stirrup = secAs.As_Stirrup;
            this.MainBarGrade = secAs.MainBarGrade;
            this.StirrupGrade = secAs.StirrupGrade;
        }

        /// <summary>
        /// Does not call Initialize, so both grades keep the empty strings set by the base
        /// constructor instead of the first grade from ParaManager.
        /// </summary>
        public BemSecAsRec(double dAs_Top, double dAs_Bot, double dAs_Torsion, double dAs_Stirrup)
        {
            this.m_dAs_Top = dAs_Top;
            this.m_dAs_Bot = dAs_Bot;
            this.m_dAs_Torsion = dAs_Torsion;
            this.m_dAs_Stirrup = dAs_Stirrup;
        }

        /// <summary>
        /// Zeros all four areas and sets both grades to the first entry of the grade list from
        /// ParaManager, so that list must hold at least one item or the [0] index throws.
        /// </summary>
        public void Initialize()
        {
            this.m_dAs_Top = this.m_dAs_Bot = this.m_dAs_Torsion = this.m_dAs_Stirrup = 0.0;

            List<string> allGrades = new List<string>();
            ParaManager.Instance.GetRebarFyList(out allGrades);

            this.MainBarGrade = allGrades[0];
            this.StirrupGrade = allGrades[0];
        }
        #endregion

        #region // 存取器
        public double As_Top
        {
            get
            {
                return this.m_dAs_Top;
            }

            set
            {
                this.m_dAs_Top = value;
            }
        }

        public double As_Bot
        {
            get
            {
                return this.m_dAs_Bot;
            }

            set
            {
                this.m_dAs_Bot = value;
            }
        }

        public double As_Torsion
        {
            get
            {
                return this.m_dAs_Torsion;
            }

            set
            {
                this.m_dAs_Torsion = value;
            }
        }

        public double As_Stirrup
        {
            get
            {
                return this.m_dAs_Stirrup;
            }

            set
            {
                this.m_dAs_Stirrup = value;
            }
        }
        #endregion

        /// <summary>
        /// Example: areas 1200, 900, 0, 314 give "As_Top = 1200, As_Bot = 900, As_Torsion = 0,
        /// As_Stirrup = 314"; number formatting follows the current culture.
        /// </summary>
        public override string ToString()
        {
            string result = "As_Top = {0}, As_Bot = {1}, As_Torsion = {2}, As_Stirrup = {3}";
            return string.Format(result, this.m_dAs_Top, this.m_dAs_Bot, this.m_dAs_Torsion, this.m_dAs_Stirrup);
        }

        #region // IO函数
        public override double GetTopBarTotalArea()
        {
            return this.m_dAs_Top;
        }

        public override double GetBotBarTotalArea()
        {
            return this.m_dAs_Bot;
        }

        public override double GetStirrupTotalArea()
        {
            return this.m_dAs_Stirrup;
        }

        public override double GetTorsionTotalArea()
        {
            return this.m_dAs_Torsion;
        }

        /// <summary>
        /// After the base strings the layout is Top, Bot, Torsion, Stirrup as four doubles; this
        /// order must match Write exactly or every later field in the stream shifts.
        /// </summary>
        public override void Read(BinaryReader myBinaryReader)
        {
            base.Read(myBinaryReader);

            this.m_dAs_Top = myBinaryReader.ReadDouble();
            this.m_dAs_Bot = myBinaryReader.ReadDouble();
            this.m_dAs_Torsion = myBinaryReader.ReadDouble();
            this.m_dAs_Stirrup = myBinaryReader.ReadDouble();
        }

        public override void Write(BinaryWriter myBinaryWriter)
        {
            base.Write(myBinaryWriter);

            myBinaryWriter.Write(this.m_dAs_Top);
            myBinaryWriter.Write(this.m_dAs_Bot);
            myBinaryWriter.Write(this.m_dAs_Torsion);
            myBinaryWriter.Write(this.m_dAs_Stirrup);
        }
        #endregion
    }
}
