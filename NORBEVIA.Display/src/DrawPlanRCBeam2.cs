/*
 * Supplies the plan offsets of an RC beam's two edges. Each call loads the BarSection for the
 * entity's SecID from DBManager, takes half the RC width projected for the entity angle and member
 * direction, and adds it to or subtracts it from Ec. For example, Ec=100 with a projected width of
 * 300 gives 250 up and -50 down.
 */
using DBMS.AppDB.DataClass.Model;

namespace NORBEVIA.Display
{
    public class DrawPlanRCBeam2 : DrawPlanRCHorizontalMemb
    {
        public DrawPlanRCBeam2()
            : base()
        { }

        public DrawPlanRCBeam2(int membKey, HzEntity ent)
            : base(membKey, ent)
        { }

        public override double GetDistance_Up()
        {
            DBMS.AppDB.DataClass.Section.BarSection bSec = new DBMS.AppDB.DataClass.Section.BarSection();
            // The section is fetched again on every call, so GetDistance_Up and GetDistance_Dn
            // each do their own database read.
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(AbstractEntity.SecID, ref bSec);

            return AbstractEntity.Ec + 0.5 * bSec.GetProjectedWidth_RC(AbstractEntity.Angle, GetMemberDir());
        }

        public override double GetDistance_Dn()
        {
            DBMS.AppDB.DataClass.Section.BarSection bSec = new DBMS.AppDB.DataClass.Section.BarSection();
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(AbstractEntity.SecID, ref bSec);

            return AbstractEntity.Ec - 0.5 * bSec.GetProjectedWidth_RC(AbstractEntity.Angle, GetMemberDir());
        }
    }
}
