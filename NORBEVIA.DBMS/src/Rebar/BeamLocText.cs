/*
 * Groups the beam section location texts for the left, centre and right positions, and joins them
 * into one line through ToString.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;

namespace DBMS.AppDB.DataClass.Rebar
{
    public class BeamLocText
    {
        private BemSecLocText m_LocText_Left;
        private BemSecLocText m_LocText_Center;
        private BemSecLocText m_LocText_Right;

        public BeamLocText()
        {
            Initialize();
        }

        /// <summary>
        /// Fills only the slots that are null, so calling it again keeps objects that are already
        /// assigned.
        /// </summary>
        public void Initialize()
        {
            if (m_LocText_Left == null)
                m_LocText_Left = new BemSecLocText();
            if (m_LocText_Center == null)
                m_LocText_Center = new BemSecLocText();
            if (m_LocText_Right == null)
                m_LocText_Right = new BemSecLocText();
        }

        public BemSecLocText LocText_Left
        {
            get { return m_LocText_Left; }
            set { m_LocText_Left = value; }
        }

        public BemSecLocText LocText_Center
        {
            get { return m_LocText_Center; }
            set { m_LocText_Center = value; }
        }

        public BemSecLocText LocText_Right
        {
            get { return m_LocText_Right; }
            set { m_LocText_Right = value; }
        }

        /// <summary>
        /// Calls ToString on each of the three texts, so none of them may have been set to null
        /// through its property.
        /// </summary>
        public override string ToString()
        {
            return String.Format("Left: {0}; Center: {1}; Right: {2}", m_LocText_Left.ToString(),
                                 m_LocText_Center.ToString(), m_LocText_Right.ToString());
        }
    }
}
