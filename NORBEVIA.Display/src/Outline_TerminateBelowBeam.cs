/*
 * Builds the outline of a column main bar that stops below the deepest horizontal member at the
 * column's top node. The outline is a short start mark, then a straight run from the start level
 * up to that depth below the top. No inward bend marks or cutoff points are produced, and the
 * length list gives one entry per segment.
 */
using NORBEVIA.Display;
using MiviTro.Geometry;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass;
using DrawLib;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using NORBEVIA.Resource;

namespace NORBEVIA.Display
{
    class Outline_TerminateBelowBeam : ColMainRebarOutlinePts_Base
    {
        protected override void GetRebarOutlinePoints(out Point2DList listRebarOutlinePoints, out Point2DList listRebarBendInwardMark)
        {
            listRebarOutlinePoints = new Point2DList();
            listRebarBendInwardMark = new Point2DList();

            // The column direction is computed locally from LU to RU rather than taken from
            // _vecColDir.
            Vector2D vecColDir = new Vector2D(_drColumn.LU, _drColumn.RU).Normalize;

            Point2D ptStart = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * vecColDir)
                + _vecRebarStartMarkDir * _dRebarEndMarkDist;

            Point2D ptZeroPos = new Point2D(_ptDrColumnBotCenter + _dMainRebarStartDistanceFromFloor * vecColDir);

            Point2D ptRebarEnd = new Point2D(_ptDrColumnTopCenter - _dMaxHorzMembDepthAtNode * vecColDir);

            listRebarOutlinePoints.Add(ptStart);
            listRebarOutlinePoints.Add(ptZeroPos);
            listRebarOutlinePoints.Add(ptRebarEnd);
        }

        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            rebarLengthList = new T_Double_List();
            rebarLengthList.Add(0);
            // Column length minus start distance minus member depth; for example, 3000, 50 and 600
            // give 2350.
            rebarLengthList.Add(_ptDrColumnTopCenter.GetDistance(_ptDrColumnBotCenter) - _dMainRebarStartDistanceFromFloor - _dMaxHorzMembDepthAtNode);
        }

        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            listPoints = new Point2DList();
            sCutoffLength = string.Empty;
        }
    }
}
