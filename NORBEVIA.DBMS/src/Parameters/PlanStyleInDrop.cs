/*
 * Holds the settings for one plan view: title, view direction, scale, a list of axis keys and four
 * axis names, all exposed through plain get/set properties with no validation.
 */
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Parameters.GeneralNote;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class PlanStyleInDrop
    {
        private string m_strDrawingTitle;
        private PlanViewDirection m_iDirection;
        private double m_dPlanScale;
        /// <summary>
        /// A public field, so callers can replace it, including with null, without going through
        /// Initialize.
        /// </summary>
        public T_Key_List AxisIDs;
        private string m_strAxisName1;
        private string m_strAxisName2;
        private string m_strAxisName3;
        private string m_strAxisName4;

        public PlanStyleInDrop()
        {
            Initialize();
        }

        /// <summary>
        /// Creates AxisIDs only when it is null and never clears it, so a second call keeps the
        /// existing keys. The other fields keep their language defaults (null strings, zero scale,
        /// the enum's zero value) until they are set.
        /// </summary>
        public void Initialize()
        {
            if (AxisIDs == null)
            {
                AxisIDs = new T_Key_List();
            }
        }

        public string DrawingTitle
        {
            get { return m_strDrawingTitle; }
            set { m_strDrawingTitle = value; }
        }

        public PlanViewDirection Direction
        {
            get { return m_iDirection; }
            set { m_iDirection = value; }
        }

        public double PlanScale
        {
            get { return m_dPlanScale; }
            set { m_dPlanScale = value; }
        }

        public string AxisName1
        {
            get { return m_strAxisName1; }
            set { m_strAxisName1 = value; }
        }
        public string AxisName2
        {
            get { return m_strAxisName2; }
            set { m_strAxisName2 = value; }
        }
        public string AxisName3
        {
            get { return m_strAxisName3; }
            set { m_strAxisName3 = value; }
        }
        public string AxisName4
        {
            get { return m_strAxisName4; }
            set { m_strAxisName4 = value; }
        }
    }
}
