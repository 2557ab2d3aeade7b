/*
 * Rebuilds the stored connection data for each continuous rebar beam. It walks the beam records
 * with a position cursor, lays each beam out in a partial drawing at the origin, and stores the
 * resulting outline paired with that beam. The lazily created singleton exposes one rebuild
 * method, which clears the previous connection and quantity stores before the walk begins.
 */
namespace NORBEVIA.Display.TwnBeamListDraw
{
    public class ContRebarBeamConnectSetting
    {
        private static ContRebarBeamConnectSetting instance;
        private ContRebarBeamConnectSetting()
        {
        }

        public static ContRebarBeamConnectSetting Instance
        {
            get
            {
                // Created on first access; every later read returns that same object.
                if (instance == null)
                {
                    instance = new ContRebarBeamConnectSetting();
                }
                return instance;
            }
        }

        public bool SetContRebarBeamConnectAllData()
        {
            DBMS.AppDB.DataClass.ParaManager.Instance.SetContRebarBeamDB();
            DBMS.AppDB.DataClass.DBManager.Instance.ClearContRebarBeamConnect();
            DBMS.AppDB.DataClass.Rebar.ContRebarQuantManager.Instance.Clear();

            int partNo = 0;
            // The cursor is advanced by reference in GetContRebarBeamNextData, which also fills
            // partNo, and the loop ends once it drops to zero or below.
            int pos = DBMS.AppDB.DataClass.DBManager.Instance.GetContRebarBeamStartPosition();
            while (0 < pos)
            {
                DBMS.AppDB.DataClass.Rebar.ContRebarBeam contRebarBeam = null;
                DBMS.AppDB.DataClass.DBManager.Instance.GetContRebarBeamNextData(
                    ref pos, ref partNo, ref contRebarBeam);
                // A null beam is skipped, but the cursor has already moved past it.
                if (contRebarBeam != null)
                {
                    DBMS.AppDB.DataClass.Rebar.ContRebarBeam tmpContRebarBeam = null;
                    DBMS.AppDB.DataClass.DBManager.Instance.GetContRebarBeam(partNo, ref tmpContRebarBeam);

                    contRebarBeam.GroupingContBeamList();

                    // The drawing covers beams from index 0 up to ContBeamCount.
                    PartialContRebarBeamDraw partialContRebarBeam = new PartialContRebarBeamDraw(
                        partNo, 0, contRebarBeam.ContBeamCount);
                    partialContRebarBeam.SetInsertPoint(0, 0);
                    // Must run before GetContRebarBeamOutline, which reads the members calculated
                    // here.
                    partialContRebarBeam.CalcDrawMembers();

                    DBMS.AppDB.DataClass.Rebar.ContRebarBeamConnect drawContRebarBeamConnect =
                        new DBMS.AppDB.DataClass.Rebar.ContRebarBeamConnect();
                    DBMS.AppDB.DataClass.Rebar.ContRebarBeamOutline drawContRebarBeamOutline =
                        partialContRebarBeam.GetContRebarBeamOutline();

                    drawContRebarBeamConnect.SetContBeamConnectData(contRebarBeam, drawContRebarBeamOutline);
                    DBMS.AppDB.DataClass.DBManager.Instance.AddContRebarBeamConnect(
                        partNo, drawContRebarBeamConnect);
                }
            }

            // Returns true on every path.
            return true;
        }
    }
}
