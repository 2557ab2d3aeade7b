using System.Windows.Forms;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 리스트 및 도면 스타일
    /// </summary>
    public class ListStyleInDrop
    {
        /// <summary>
        /// Initialize Data
        /// </summary>
        public void Initialize()
        {
        }
        #region ATTRIBUTE
        /// <summary>
        /// Initialize sets neither field, so a new instance has a null title and a scale of 0.0
        /// until they are assigned.
        /// </summary>
        private string m_strDrawingTitle ;
        private double m_dPlanScale ;

        /// <summary>
        /// 도면 제목
        /// </summary>
        public string DrawingTitle
        {
            get { return m_strDrawingTitle; }
            set { m_strDrawingTitle = value; }
        }
        /// <summary>
        /// 도면 축척
        /// </summary>
        public double PlanScale
        {
            get { return m_dPlanScale; }
            set { m_dPlanScale = value; }
        }
        #endregion//ATTRIBUTE
        /// <summary>
        /// 생성자
        /// </summary>
        public ListStyleInDrop()
        {
            this.Initialize();
        }
    }
}
