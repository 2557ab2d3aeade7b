using DrawLib;
using MiviTro.Geometry;
using NORBEVIA.MathLib;
using DBManager = DBMS.AppDB.DataClass.DBManager;
using DBMS.AppDB.DataClass.Section;


namespace NORBEVIA.Display
{
    /// <summary>
    /// Reinforced concrete beam drawn in an axis section; it sets the upper and lower extents from
    /// the projected section width.
    /// </summary>
    public class DrawSectRcBeam : DrawSectRCHorizontalMemb
    {
        #region Constructor

        public DrawSectRcBeam() : base() { }
        public DrawSectRcBeam(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent)
            : base(axisSectDB, membKey, ent)
        { }
        public DrawSectRcBeam(AxisSectDB axisSectDB, int membKey, AxisSectHzEntity ent, double depthScale)
            : base(axisSectDB, membKey, ent, depthScale)
        { }
        #endregion

        #region Draw Property

        public override double GetDistance_Up()
        {
            // The fresh BarSection stays in place as the fallback if the lookup does not replace
            // it.
            BarSection pBarSec = new BarSection();

            DBManager.Instance.GetBarSection(AbstractEntity.SecID, ref pBarSec);
            Vector2D vDir = GetMemberDir();
            // The rotated section is projected onto the member's depth direction (the vertical for
            // beams, across the section axis for columns), and half of that width lies above the axis.
            return 0.5 * pBarSec.GetProjectedWidth_RC(AbstractEntity.Angle, vDir);
        }

        public override double GetDistance_Dn()
        {
            BarSection pBarSec = new BarSection();
            DBManager.Instance.GetBarSection(AbstractEntity.SecID, ref pBarSec);
            Vector2D vDir = GetMemberDir();
            // Mirrors GetDistance_Up; the negative half is the extent below the axis.
            return (-0.5) * pBarSec.GetProjectedWidth_RC(AbstractEntity.Angle, vDir);
        }
        #endregion
    }
}
