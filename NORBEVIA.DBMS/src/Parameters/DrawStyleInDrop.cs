/*
 * Hands out DROP_n group names from a counter seeded with a random value below 100000, and holds
 * the current group name set by the caller and a flag for drawing at the drop point.
 */
using System;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class DrawStyleInDrop
    {
        public DrawStyleInDrop()
        {
            System.Random rnd = new Random();
            m_iXPropGroupNum = rnd.Next(100000);
        }
        private int m_iXPropGroupNum ;

        public string NextXPropGroupName
        {
            // Each read increments the counter before formatting, so from a seed of 41 two reads
            // give DROP_42 and then DROP_43.
            get { return string.Format("DROP_{0}",++m_iXPropGroupNum); }
        }

        private string m_strCurrentXPropGroupName;
        public string CurrentXPropGroupName
        {
            get { return m_strCurrentXPropGroupName; }
        }



        private bool m_bDrawToDragNDropPoint;
        public bool DrawToDragNDropPoint
        {
            get { return m_bDrawToDragNDropPoint; }
            set { m_bDrawToDragNDropPoint = value; }
        }


        public void SetCurrentXPropGroupName(string xpropName)
        {
            m_strCurrentXPropGroupName = xpropName;
        }

    }
}
