/*
 * Gives plan RC walls their offsets either side of the member line, from the eccentricity Ec and
 * half the widest thickness of the wall's section.
 */
using DBMS.AppDB.DataClass;
using MiviTro.Geometry;
using DBMS.AppDB.DataClass.Model;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Section;
using DrawLib;

namespace NORBEVIA.Display
{
    public class DrawPlanRCWall2 : DrawPlanRCHorizontalMemb
    {
        public DrawPlanRCWall2()
        {
        }

        public DrawPlanRCWall2(int memberKey, HzEntity ent)
            : base(memberKey, ent)
        {
        }

        /// <summary>
        /// Each call reads the thickness again from DBManager; Ec 50 and a widest width of 200 give
        /// 150 up and -50 down.
        /// </summary>
        public override double GetDistance_Up()
        {
            Thickness pThk = new Thickness();
            DBManager.Instance.GetThickness(AbstractEntity.SecID, ref pThk);
            return AbstractEntity.Ec + 0.5 * pThk.GetMaxWidth();
        }

        public override double GetDistance_Dn()
        {
            Thickness pThk = new Thickness();
            DBManager.Instance.GetThickness(AbstractEntity.SecID, ref pThk);
            return AbstractEntity.Ec - 0.5 * pThk.GetMaxWidth();
        }
    }
}
