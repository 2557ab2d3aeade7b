/*
 * Builds the outline of a straight splice bar that runs through the column top. The bar is two
 * splice lengths long, with a short end mark at each end. GetRebarOutlinePoints returns no inward
 * bend marks and hands off to CreateRebarOutlinePoints. Its four points match the three entries of
 * GetRebarLengthList, and no cutoff points are produced.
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
    class Outline_SpliceRebar : ColMainRebarOutlinePts_Base
    {
        protected override void GetRebarOutlinePoints(out Point2DList listOutlinePts, out Point2DList listRebarBendInwardMark)
        {
            listRebarBendInwardMark = new Point2DList();
            CreateRebarOutlinePoints(out listOutlinePts);
        }

        protected virtual void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints)
        {
            // Left and Right bars get a sideways shift in vecBendDir1. For other positions it
            // stays zero, so the bar stays on the column's centre line.
            Vector2D vecBendDir1 = new Vector2D(0, 0);
            Vector2D vecBendDir2 = new Vector2D(0, 0);
            Vector2D vecBendDir3 = new Vector2D(0, 0);

            if (_posInSec == MainRebarPositionInSection.Left)
            {
                vecBendDir1 = _vecColDir.RotateR90;
                vecBendDir2 = (_vecColDir.RotateL90 + 1 * _vecColDir);
                vecBendDir3 = (_vecColDir.RotateR90 + 1 * _vecColDir);
            }
            else if (_posInSec == MainRebarPositionInSection.Right)
            {
                vecBendDir1 = _vecColDir.RotateL90;
                vecBendDir2 = (_vecColDir.RotateR90 + 1 * _vecColDir);
                vecBendDir3 = (_vecColDir.RotateL90 + 1 * _vecColDir);
            }
            else
            {
                vecBendDir2 = (_vecColDir.RotateL90 + 1 * _vecColDir);
                vecBendDir3 = (_vecColDir.RotateR90 + 1 * _vecColDir);
            }
            listRebarOutlinePoints = new Point2DList();

            // ptStart is placed so that ptBetween1 lands _dSpliceLength −
            // _dMainRebarStartDistanceFromFloor below the column top, shifted sideways by 1.5 mark
            // lengths.
            Point2D ptStart = _ptDrColumnTopCenter - (_dSpliceLength - _dMainRebarStartDistanceFromFloor) * _vecColDir
                + vecBendDir1 * _dRebarEndMarkDist * 1.5 - vecBendDir2 * _dRebarEndMarkDist;
            Point2D ptBetween1 = ptStart + _dRebarEndMarkDist * vecBendDir2;
            // The straight part spans two splice lengths. For example, splice 800 and start
            // distance 50 run from 750 below the top to 850 above it.
            Point2D ptZeroPos = ptBetween1 + _dSpliceLength * 2 * _vecColDir;
            Point2D ptBetween2 = ptZeroPos + _dRebarEndMarkDist * vecBendDir3;

            listRebarOutlinePoints.Add(ptStart);
            listRebarOutlinePoints.Add(ptBetween1);
            listRebarOutlinePoints.Add(ptZeroPos);
            listRebarOutlinePoints.Add(ptBetween2);
        }

        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            rebarLengthList = new T_Double_List();
            // The zero entries are the two end marks; the middle entry is the straight part.
            rebarLengthList.Add(0);
            rebarLengthList.Add(_dSpliceLength * 2);
            rebarLengthList.Add(0);
        }
        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            listPoints = new Point2DList();
            sCutoffLength = string.Empty;
        }
    }
}
