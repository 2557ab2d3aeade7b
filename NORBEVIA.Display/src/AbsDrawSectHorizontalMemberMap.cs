/*
 * Keys section horizontal members by integer and finds the horizontal extent of all of them by
 * scanning the x of each member's four corner points.
 */
using System;
using System.Collections.Generic;

namespace NORBEVIA.Display
{
    public class AbsDrawSectHorizontalMemberMap : Dictionary<int, AbsDrawSectHorizontalMember>
    {
        public bool Contains(int key)
        {
            return base.ContainsKey(key);
        }

        /// <summary>
        /// An empty map returns Double.MinValue, so check Count before using the result.
        /// </summary>
        public double GetMaxXValue()
        {
            double max = Double.MinValue;
            foreach (var sect in base.Values)
            {
                if (max < sect.LD.x) max = sect.LD.x;
                if (max < sect.LU.x) max = sect.LU.x;
                if (max < sect.RD.x) max = sect.RD.x;
                if (max < sect.RU.x) max = sect.RU.x;
            }
            
            return max;
        }

        /// <summary>
        /// Mirrors GetMaxXValue; an empty map returns Double.MaxValue.
        /// </summary>
        public double GetMinXValue()
        {
            double min = Double.MaxValue;
            foreach (var sect in base.Values)
            {
                if (min > sect.LD.x) min = sect.LD.x;
                if (min > sect.LU.x) min = sect.LU.x;
                if (min > sect.RD.x) min = sect.RD.x;
                if (min > sect.RU.x) min = sect.RU.x;
            }

            return min;
        }
    }
}
