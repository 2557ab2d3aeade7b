/*
 * Draws a bar section's outline polylines onto a VCadDrawTool at a given origin, angle and scale,
 * looking the section up by ID through DBManager. One instance is shared: INST stores the ID on it
 * and Draw reads that ID, so each INST call should be followed by its Draw before another INST
 * call changes the ID.
 */
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;


namespace NORBEVIA.Display
{
    public class BarSecDraw
    {


        private int mySecID;
        private static BarSecDraw instance = null;
        

        private BarSecDraw(int secID)
        {
            mySecID = secID;
        }


        /// <summary>
        /// 포인트를 센터로 그려주는 셋
        /// </summary>
        /// <param name="secID"></param>
        /// <returns></returns>
        public static BarSecDraw INST(int secID)
        {
            if (instance == null)
            {
                instance = new BarSecDraw(secID);
            }
            else
                instance.mySecID = secID;
            
            return instance;
                                    
        }

        public bool Draw(VCadDrawTool DrawArea, double x0, double y0, double dAngle, double dScale)
        {
            BarSection barsec = null;
            if (!DBManager.Instance.GetBarSection(mySecID, ref barsec))
                return false;
            
            try
            {
                int[] nList;
                double[] xList, yList;
                // GetPoly returns the polyline count, nList gives each polyline's point count, and
                // xList/yList hold all points back to back, so nStep walks the flat arrays. With
                // nList {4, 3}, points 0–3 form the first line and points 4–6 the second.
                int nCount = barsec.GetPoly(out nList, out xList, out yList);
                int nStep = 0;
                for (int i = 0; i < nCount; i++)
                {
                    int nPoint = nList[i];
                    double[] xr = new double[nPoint];
                    double[] yr = new double[nPoint];

                    for (int j = 0; j < nPoint; j++)
                    {
                        xr[j] = xList[nStep];
                        yr[j] = yList[nStep];
                        nStep++;
                    }

                    MathTool.PolyRotate(nPoint, ref xr, ref yr, dAngle - 90);

                    double[,] dMem = new double[nPoint, 2];

                    for (int j = 0; j < nPoint; j++)
                    {
                        // Rotated points are scaled and then offset. For example, (10, 0) with
                        // dScale 2 and origin (100, 50) becomes (120, 50).
                        dMem[j, 0] = xr[j] * dScale + x0;
                        dMem[j, 1] = yr[j] * dScale + y0;
                    }

                    DrawArea.DrawPolyLine(dMem);
                }
            }
            catch
            {

            }            
            // False comes back only when the section lookup fails.
            return true;
        }
    }
}
