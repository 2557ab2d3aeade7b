/*
 * Holds the settings for one section drawing: a title, a direction, a plan scale, two axis IDs,
 * two floor IDs and a list of axis keys. Every property passes straight through to its backing
 * field with no checks. Construction runs Initialize, so the scale starts at 1 and the list exists
 * from the start.
 */
namespace DBMS.AppDB.DataClass.Parameters
{
    public class SectionStyleInDrop
    {
        private string m_strDrawingTitle;
        
        private DBMS.AppDB.DataClass.Parameters.Enums.HzEntityNameLocation m_iDirection;

        private double m_dPlanScale;

        /// <summary>
        /// The axis and floor IDs stay 0 until they are set, and nothing checks the two values of a
        /// pair against each other.
        /// </summary>
        private int m_iAxisID1;
        private int m_iAxisID2;
        private int m_iFloorID1;
        private int m_iFloorID2;
        

        /// <summary>
        /// This is a public field, so callers may replace it or set it to null; Initialize creates
        /// a new list only when it is null.
        /// </summary>
        public DBMS.AppDB.DataClass.Types.T_Key_List AxisIDs;

        public SectionStyleInDrop()
        { 
            Initialize();
        }
        
        /// <summary>
        /// Initialize can be called again later. It resets only the plan scale to 1 and keeps any
        /// existing AxisIDs list with its contents, leaving the title, direction and IDs as they
        /// were.
        /// </summary>
        public void Initialize()
        {
            m_dPlanScale = 1d;

            if(AxisIDs == null) 
            {
                AxisIDs = new DataClass.Types.T_Key_List();
            }
        }

        public string DrawingTitle
        {
            get
            {
                return m_strDrawingTitle;
            }
            set
            {
                m_strDrawingTitle = value;
            }
        }

        public DBMS.AppDB.DataClass.Parameters.Enums.HzEntityNameLocation Direction
        {
            get
            {
                return m_iDirection;
            }
            set
            {
                m_iDirection = value;
            }
        }

        /// <summary>
        /// The setter takes any value, including zero or a negative number; only the constructor
        /// and Initialize set it to 1.
        /// </summary>
        public double PlanScale
        {
           get
           {
               return m_dPlanScale;
           }
           set
           {
               m_dPlanScale = value;
           }
        }

        public int AxisID1
        {
            get
            {
                return m_iAxisID1;
            }
            set
            {
                m_iAxisID1 = value;
            }
        }

        public int AxisID2
        {
            get
            {
                return m_iAxisID2;
            }
            set
            {
                m_iAxisID2 = value;
            }
        }

        public int FloorID1
        {
            get
            {
                return m_iFloorID1;
            }
            set
            {
                m_iFloorID1 = value;
            }
        }

        public int FloorID2
        {
            get
            {
                return m_iFloorID2;
            }
            set
            {
                m_iFloorID2 = value;
            }
        }
    }
}
