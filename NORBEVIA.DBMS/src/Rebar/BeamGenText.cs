namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// 보의 일반 텍스트 정보 클래스, 보에 대한 배근의 일반적인 정보
    /// </summary>
    public class BeamGenText
    {
        //보의 이름 //first   : beam unique name
        private string      m_strName           = null;
       
        //second  : type of composite section
        protected string    m_strSection        = null;   

        //third   : stirrup
        protected string    m_strStirrup        = null;    
        
        //fourth  : vertical and end flange bar
        private string      m_strThroughBar     = null;  
        
        //fifth   : web 및 a part flange bar
        protected string    m_strSideBar        = null;     
        
        //sixth   : elevation differece
        protected string    m_strElevDiff       = null;
       
        // X,Y point
        private double      m_dLocPoint_x;
        private double      m_dLocPoint_y;
        
        /// <summary>
        /// Calling Initialize here replaces the null field initializers, so a new instance returns
        /// string.Empty from every text property and (0, 0) as its position.
        /// </summary>
        public BeamGenText()
        {
            Initialize();
        }

        public void Initialize()
        {
            // Resets all six label texts to empty and the position to the origin, so one instance
            // can be reused for another beam. Properties still accept null after this.
            m_strName = m_strSection = m_strStirrup = m_strThroughBar = m_strSideBar = m_strElevDiff = string.Empty;
            m_dLocPoint_x = m_dLocPoint_y = 0.0;
        }

        //보의 이름 //first   : beam unique name
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        //second  : type of composite section
        public string Section
        {
            get { return m_strSection; }
            set { m_strSection = value; }
        }
        
        //third   : stirrup
        public string Stirrup
        {
            get { return m_strStirrup; }
            set { m_strStirrup = value; }
        }

        //fourth  : vertical and end flange bar
        public string ThroughBar
        {
            get { return m_strThroughBar; }
            set { m_strThroughBar = value; }
        }
        
        //fifth   : web 및 a part flange bar
        public string SideBar
        {
            get { return m_strSideBar; }
            set { m_strSideBar = value; }
        }

        //sixth   : elevation differece
        public string ElevDiff
        {
            get { return m_strElevDiff; }
            set { m_strElevDiff = value; }
        }

        // 객체의 요소를 하나의 스트링으로 변환한다.
        public override string ToString()
        {
            // Placeholder indexes must match the argument order below. A new field needs both a
            // placeholder here and an argument there.
            string strReturn = "Name = {0}, " +
                               "Section = {1}, " +
                               "Stirrup = {2}, " +
                               "ThroughBar = {3}, " +
                               "SideBar = {4}, " +
                               "ElevDiff = {5}, " +
                               "Loc_X = {6}, " +
                               "Loc_Y = {7}";

            // The doubles are formatted with the current culture, so the decimal separator depends
            // on the machine.
            return string.Format(strReturn,
                                m_strName,               
                                m_strSection, 
                                m_strStirrup, 
                                m_strThroughBar, 
                                m_strSideBar, 
                                m_strElevDiff,
                                m_dLocPoint_x,
                                m_dLocPoint_y);
        }

        // X,Y point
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
    }
}
