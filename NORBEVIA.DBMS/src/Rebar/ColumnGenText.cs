/*
 * Stores a column's name, section, corner and stirrup strings together with an X/Y location point,
 * all exposed through plain get/set properties with no validation. The constructor calls
 * Initialize, which can be called again later to reset an existing instance; ToString renders
 * every field on one line.
 */
namespace DBMS.AppDB.DataClass.Rebar
{
    public class ColumnGenText
    {
        private string m_strName;
        private string m_strSection;
        private string m_strCorner;
        private string m_strStirrup;

        private double m_dLocPoint_x;
        private double m_dLocPoint_y;

        public ColumnGenText()
        {
            Initialize();
        }

        public void Initialize()
        {
            // The chained assignment starts every string as empty rather than null, though the
            // setters still accept null.
            m_strName = m_strSection = m_strCorner = m_strStirrup = string.Empty;
            // The float literal 0.0f widens exactly to a double zero.
            m_dLocPoint_x = m_dLocPoint_y = 0.0f;
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        public string Section
        {
            get { return m_strSection; }
            set { m_strSection = value; }
        }

        public string Stirrup
        {
            get { return m_strStirrup; }
            set { m_strStirrup = value; }
        }

        public string Corner
        {
            get { return m_strCorner; }
            set { m_strCorner = value; }
        }

        public double LocPoint_X
        {
            get { return m_dLocPoint_x; }
            set { m_dLocPoint_x = value; }
        }

        public double LocPoint_Y
        {
            get { return m_dLocPoint_y; }
            set { m_dLocPoint_y = value; }
        }

        public override string ToString()
        {
            // No format provider is passed, so the current culture formats the doubles; 1.5 may
            // appear as "1,5".
            string str =
                string.Format("Name = {0}, Section = {1}, Corner = {2}, Stirrup = {3}, LocPoint_x = {4}, LocPoint_y = {5}"
                , m_strName, m_strSection, m_strCorner, m_strStirrup, m_dLocPoint_x, m_dLocPoint_y);
            return str;
        }
    }
}
