/*
 * Holds seven double values for a column: Mx and My at top and bottom, Vx and Vy at the bottom
 * only, and Axial. Initialize sets all of them to zero and can be called again later to reset
 * them. The properties read and write the protected fields directly, with no checks or ranges.
 */
namespace DBMS.AppDB.DataClass.InternalForce {
    public class ColumnForce
    {
        #region Field
        protected double m_dMx_Top;
        protected double m_dMy_Top;
        protected double m_dMx_Bot;
        protected double m_dMy_Bot;
        protected double m_dVx_Bot;
        protected double m_dVy_Bot;
        protected double m_dAxial;
        #endregion Field

        #region Constructor
        public ColumnForce()
        {
            // Calling Initialize here means every field is zero before any property is first read.
            Initialize();
        }
        #endregion //Constructor

        #region Initializer
        public void Initialize()
        {
            // A chained assignment sets all seven fields to 0.0, so a later call discards any
            // values set through the properties.
            m_dMx_Top = m_dMy_Top = m_dMx_Bot = m_dMy_Bot = m_dVx_Bot = m_dVy_Bot = m_dAxial = 0.0;
        }
        #endregion // Initializer

        #region Property
        public double Mx_Top
        {
            set { m_dMx_Top = value; }
            get { return m_dMx_Top; }
        }
        public double My_Top
        {
            set { m_dMy_Top = value; }
            get { return m_dMy_Top; }
        }
        public double Mx_Bot
        {
            set { m_dMx_Bot = value; }
            get { return m_dMx_Bot; }
        }
        public double My_Bot
        {
            set { m_dMy_Bot = value; }
            get { return m_dMy_Bot; }
        }
        public double Vx_Bot
        {
            set { m_dVx_Bot = value; }
            get { return m_dVx_Bot; }
        }
        public double Vy_Bot
        {
            set { m_dVy_Bot = value; }
            get { return m_dVy_Bot; }
        }
        public double Axial
        {
            set { m_dAxial = value; }
            get { return m_dAxial; }
        }
        #endregion // Property

        #region Display Output

        /// <summary>
        /// Prints all seven fields with labels, formatted by the current culture; a fresh instance
        /// prints "Mx_Top = 0, My_Top= 0, ..." through "Axial = 0".
        /// </summary>
        public override string ToString()
        {
            return string.Format("Mx_Top = {0}, My_Top= {1}, Mx_Bot = {2}, My_Bot = {3}, Vx_Bot = {4}, Vy_Bot = {5}, Axial = {6}",
                m_dMx_Top, m_dMy_Top, m_dMx_Bot, m_dMy_Bot, m_dVx_Bot, m_dVy_Bot, m_dAxial);
        }
        #endregion // DisplayOutput
    }
}
