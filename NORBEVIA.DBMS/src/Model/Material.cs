/*
 * Holds one structural material record: a number, a name, a type tag, steel code and grade,
 * concrete code and grade, and a steel density. A new instance starts with empty strings and zeros
 * through Initialize, while the copy constructor duplicates another record field by field. Read
 * and Write move a record through a binary stream in one fixed field order, so the two must change
 * together. The three Is properties classify the material by exact matches on the type tag.
 */
namespace DBMS.AppDB.DataClass.Model
{
    /// <summary>
    /// 재료 클래스 입니다.
    /// 구조부재의 구조 및 응력특성을 정의합니다.
    /// 강재, RC, SRC 등으로 구분됩니다.
    /// <seealso cref="Member"/>
    /// <seealso cref="UnitMember"/>
    /// <seealso cref="VSect"/>
    /// </summary>
    public class Material
    {
        #region 데이터

        protected int m_iNum;								//재료번호
        protected string m_strName;							//재료이름
        protected string m_strType;							//구분 C:콘크리트부재 S:강구조부재 SRC:철골철근콘크리트재
        protected string m_strStlCode;						//강재코드
        protected string m_strStlGrade;						//강재등급
        protected string m_strConcreteCode;					//콘크리트 재료명
        protected string m_strConcreteGrade;				//콘크리트 규격

        /// <summary>
        /// 강재의 밀도값입니다. 밀도값은 강재의 비중량을 중력가속도 g 로 나눈 값으로 차원은 FċT²/L⁴ 입니다.
        /// 예) 강재의 밀도는 488.2kN/9.81m/sec²/m³ 입니다.
        /// </summary>
        protected double m_dSteelDensity;					//강재의 밀도(데이터의 차원은 FċT2/L4임)

        #endregion

        #region 생성자 영역

        /// <summary>
        /// 생성자함수에서는 클래스 초기화작업을 합니다.
        /// </summary>
        public Material()
        {
            Initialize();
        }

        /// <summary>
        /// Assigns all eight fields directly instead of calling Initialize, so nothing is left at
        /// its default. A null argument throws NullReferenceException.
        /// </summary>
        public Material(Material mat)
        {
            m_iNum = mat.m_iNum;
            m_strName = mat.m_strName;
            m_strType = mat.m_strType;
            m_strConcreteCode = mat.m_strConcreteCode;
            m_strConcreteGrade = mat.m_strConcreteGrade;
            m_strStlCode = mat.m_strStlCode;
            m_strStlGrade = mat.m_strStlGrade;
            m_dSteelDensity = mat.m_dSteelDensity;
        }

        #endregion

        #region 멤버 메서드 영역

        /// <summary>
        /// 클래스를 초기화(해제)합니다.
        /// 메모리를 초기화 하는 것이 아니라 내부 데이터변수 초기화 하는것으로 사용합니다.
        /// </summary>
        public void Initialize()
        {
            // Strings are reset to empty rather than null, so the type checks on a fresh instance
            // return false instead of failing.
            m_iNum = 0;
            m_strName = string.Empty;
            m_strType = string.Empty;
            m_strConcreteCode = string.Empty;
            m_strConcreteGrade = string.Empty;
            m_strStlCode = string.Empty;
            m_strStlGrade = string.Empty;
            m_dSteelDensity = 0.0;
        }

        #endregion

        public int Num
        {
            get
            {
                return m_iNum;
            }
            set
            {
                m_iNum = value;
            }
        }

        public string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
            }
        }

        /// <summary>
        /// The setter accepts any string, but the type checks below match only "C", "S" or "SRC"
        /// exactly and case-sensitively. For example, "s" or "SRC " matches none of them.
        /// </summary>
        public string Type
        {
            get
            {
                return m_strType;
            }
            set
            {
                m_strType = value;
            }
        }

        public string ConcreteCode
        {
            get
            {
                return m_strConcreteCode;
            }
            set
            {
                m_strConcreteCode = value;
            }
        }

        public string ConcreteGrade
        {
            get
            {
                return m_strConcreteGrade;
            }
            set
            {
                m_strConcreteGrade = value;
            }
        }

        public string StlCode
        {
            get
            {
                return m_strStlCode;
            }
            set
            {
                m_strStlCode = value;
            }
        }

        public string StlGrade
        {
            get
            {
                return m_strStlGrade;
            }
            set
            {
                m_strStlGrade = value;
            }
        }

        /// <summary>
        /// Stored as given, with no unit conversion. Using the figures in the summary above, 488.2
        /// / 9.81 gives about 49.77.
        /// </summary>
        public double SteelDensity
        {
            get
            {
                return m_dSteelDensity;
            }
            set
            {
                m_dSteelDensity = value;
            }
        }

        #region 프로퍼티 영역

        /// <summary>
        /// 재료 타입이 콘크리트인지 아닌지 확인합니다.
        /// </summary>
        public bool IsRC => m_strType.Equals("C");

        /// <summary>
        /// 재료 타입이 강재인지 아닌지 확인합니다.
        /// </summary>
        public bool IsSteel => m_strType.Equals("S");

        /// <summary>
        /// 재료 타입이 SRC인지 아닌지 확인합니다.
        /// </summary>
        public bool IsSRC => m_strType.Equals("SRC");

        #endregion

        #region override 메서드 영역
        public override string ToString()
        {
            // Doubles are formatted with the current culture. A freshly initialized record prints
            // Num = 0, Name = '' and SteelDensity = 0, with the code and grade slots blank.
            return string.Format("Num = {0}, Name = '{1}', ConcreteCode = {2}, ConcreteGride = {3}, SteelCode = {4}, SteelGrade = {5}, SteelDensity = {6}", m_iNum, Name, m_strConcreteCode, m_strConcreteGrade, m_strStlCode, m_strStlGrade, m_dSteelDensity);
        }
        #endregion

        /// <summary>
        /// Reads an Int32, then six length-prefixed strings in the order name, type, steel code,
        /// steel grade, concrete code, concrete grade, then a Double. Steel fields come before
        /// concrete fields here, unlike in the constructors. A stream that ends early throws
        /// EndOfStreamException.
        /// </summary>
        public static Material Read(System.IO.BinaryReader myBinaryReader)
        {
            Material mat = new Material();
            mat.m_iNum = myBinaryReader.ReadInt32();
            mat.m_strName = myBinaryReader.ReadString();
            mat.m_strType = myBinaryReader.ReadString();
            mat.m_strStlCode = myBinaryReader.ReadString();
            mat.m_strStlGrade = myBinaryReader.ReadString();
            mat.m_strConcreteCode = myBinaryReader.ReadString();
            mat.m_strConcreteGrade = myBinaryReader.ReadString();
            mat.m_dSteelDensity = myBinaryReader.ReadDouble();
            return mat;
        }

        /// <summary>
        /// Writes in exactly the order Read expects. BinaryWriter throws ArgumentNullException for
        /// a null string, so every string property must be non-null before saving.
        /// </summary>
        public void Write(System.IO.BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_iNum);
            myBinaryWriter.Write(m_strName);
            myBinaryWriter.Write(m_strType);
            myBinaryWriter.Write(m_strStlCode);
            myBinaryWriter.Write(m_strStlGrade);
            myBinaryWriter.Write(m_strConcreteCode);
            myBinaryWriter.Write(m_strConcreteGrade);
            myBinaryWriter.Write(m_dSteelDensity);
        }
    }
}
