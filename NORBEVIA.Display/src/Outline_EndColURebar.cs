/*
 * Builds the drawn outline of a U-shaped column main bar for an end column. The bar has two legs
 * of the configured end-bar length, joined by a cross leg, and each end finishes in a short end
 * mark. GetRebarOutlinePoints first caches the end length, a sideways splice offset and the bar's
 * distance from the section axis in fields, then calls CreateRebarOutlinePoints, which reads those
 * fields. GetRebarLengthList gives one length per outline segment, GetRebarMarkPt finds where a
 * mark line crosses the outline, and no cutoff points are produced.
 */
using System;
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
    class Outline_EndColURebar : ColMainRebarOutlinePts_Base
    {
        /// <summary>
        /// Set by GetRebarOutlinePoints from the column code. It is the length of both vertical
        /// legs and of their labelled lengths.
        /// </summary>
        protected double _dEndRebarLength;
        /// <summary>
        /// Zero when the bar diameter exceeds 36 or the bar is not on the Left or Right face. In
        /// that case the cross leg loses both the splice shift and the spacing reduction.
        /// </summary>
        protected Vector2D _vecSpliceOffsetDir;
        /// <summary>
        /// Absolute x of the bar position. Twice this value is the span of the cross leg across the
        /// section.
        /// </summary>
        protected double _dDist2Center;

        protected override void GetRebarOutlinePoints(out Point2DList listOutlinePts, out Point2DList listRebarBendInwardMark)
        {
            _dEndRebarLength = ParaManager.Instance.ColumnCode.EndRebarLength;
            _vecSpliceOffsetDir = GetSpliceOffsetDir();

            _dDist2Center = Math.Abs(_ptBarPos.x);

            CreateRebarOutlinePoints(out listOutlinePts, out listRebarBendInwardMark);

        }

        protected virtual void CreateRebarOutlinePoints(out Point2DList listRebarOutlinePoints, out Point2DList listRebarBendInwardMark)
        {
            listRebarOutlinePoints = new Point2DList();
            listRebarBendInwardMark = new Point2DList();

            Vector2D vecBendDir1 = _vecRebarStartMarkDir;
            Vector2D vecBendDir3 = _vecRebarEndMarkDir;

            if (_posInSec == MainRebarPositionInSection.Left)
            {
                // Left and Right bars get a diagonal start mark: the side perpendicular plus one
                // step against the column direction.
                vecBendDir1 = _vecColDir.RotateR90 + -1 * _vecColDir;
            }
            else if (_posInSec == MainRebarPositionInSection.Right)
            {
                vecBendDir1 = _vecColDir.RotateL90 + -1 * _vecColDir;
            }
            else
            {
                // Other positions keep the start mark direction and point the end mark the
                // opposite way, so the two marks mirror each other.
                vecBendDir3 = -vecBendDir1;
            }

            // The start sits one end-bar length below the bar's end level, shifted to the face and
            // by one minimum spacing along the splice direction. It is also pushed out by the mark
            // length, so ptBetween1 becomes the actual foot of the leg.
            Point2D ptStart = new Point2D(_ptDrColumnTopCenter - (_dMainRebarEndDistanceFromFloor + _dEndRebarLength) * _vecColDir + _vecOutlineOffsetDir * _dFaceOffsetDistX
                + _vecSpliceOffsetDir * _dMinBarSpacing + _dRebarEndMarkDist * vecBendDir1);
            Point2D ptBetween1 = ptStart - _dRebarEndMarkDist * vecBendDir1;
            Point2D ptBetween2 = ptBetween1 + _dEndRebarLength * _vecColDir;

            // Cross leg example: with _dDist2Center 200 and _dMinBarSpacing 25, the move along the
            // splice direction is 400 − 50 = 350. Twice the face offset is also taken back, so the
            // second leg mirrors the first leg's face shift.
            Point2D ptBetween3 = ptBetween2 + _dDist2Center * 2 * _vecSpliceOffsetDir - _vecOutlineOffsetDir * 2 * _dFaceOffsetDistX - _vecSpliceOffsetDir * 2 * _dMinBarSpacing;
            Point2D ptBetween4 = ptBetween3 - _dEndRebarLength * _vecColDir;
            Point2D ptZeroPos = ptBetween4 - _dRebarEndMarkDist * vecBendDir3;

            listRebarOutlinePoints.Add(ptStart);
            listRebarOutlinePoints.Add(ptBetween1);
            listRebarOutlinePoints.Add(ptBetween2);
            listRebarOutlinePoints.Add(ptBetween3);

            listRebarOutlinePoints.Add(ptBetween4);
            listRebarOutlinePoints.Add(ptZeroPos);
        }

        protected override void GetRebarLengthList(out T_Double_List rebarLengthList)
        {
            // Five lengths for the five segments between the six outline points. The zero entries
            // are the end marks. The middle entry uses the column width (LD to LU) less twice the
            // outer cover, not the drawn cross leg.
            rebarLengthList = new T_Double_List();
            rebarLengthList.Add(0);
            rebarLengthList.Add(_dEndRebarLength);
            rebarLengthList.Add(_drColumn.LD.GetDistance(_drColumn.LU) - ParaManager.Instance.ColumnCode.Cover_Outer * 2);
            rebarLengthList.Add(_dEndRebarLength);
            rebarLengthList.Add(0);
        }
        protected override void GetRebarCutOffPoints(out Point2DList listPoints, out string sCutoffLength)
        {
            listPoints = new Point2DList();
            sCutoffLength = string.Empty;
        }

        private Vector2D GetSpliceOffsetDir()
        {
            Vector2D dir = new Vector2D(0, 0);
            if (_BarDia > 36)
            {
                return (dir);
            }

            switch (_posInSec)
            {
                case MainRebarPositionInSection.FrontBackLeft:
                case MainRebarPositionInSection.FrontBackRight:
                    break;
                case MainRebarPositionInSection.Left:
                    dir = _vecColDir.RotateR90;
                    break;
                case MainRebarPositionInSection.Right:
                    dir = _vecColDir.RotateL90;
                    break;
                default:
                    break;
            }

            return (dir);
        }

        protected override bool GetRebarMarkPt(ref Point2DList listRebarOutlinePoints, ref Point2D ptRebarMark, ref Point2D ptRebarMarkOnLeftBoundary, ref Point2D ptRebarMarkOnRightBoundary)
        {
            bool bFoundPt = false;
            // The joint length is the column length less the deepest horizontal member at the
            // NodeIDR node, capped at the end-bar length.
            double dEndRebarLengthOnJoint = Geo2D.GetDistance(_ptDrColumnBotCenter, _ptDrColumnTopCenter) - GetMaxHorzMemberDepthAtNode(_drColumn.AbstractEntity.NodeIDR);
            if (dEndRebarLengthOnJoint > ParaManager.Instance.ColumnCode.EndRebarLength) dEndRebarLengthOnJoint = ParaManager.Instance.ColumnCode.EndRebarLength;

            // Shortened by a further 10% per x position index: index 0 keeps 90%, index 2 keeps
            // 70%, and index 9 gives zero.
            dEndRebarLengthOnJoint *= 1 - (_xPosIndex + 1) * 0.1;

            Point2D p0t = _drColumn.RU;
            Point2D pLU = _drColumn.LU;

            // The mark point moves from RU toward LU. With ductile detailing it moves 5/6 of the
            // length (600 gives 500); otherwise it moves 2/3 (600 gives 400).
            if (ParaManager.Instance.BeamCode.DuctileDetailing)
            {
                ptRebarMarkOnLeftBoundary = Geo2D.GetMovePointInLine(p0t, pLU, (dEndRebarLengthOnJoint / 2) * (5.0 / 3.0));
            }
            else
            {
                ptRebarMarkOnLeftBoundary = Geo2D.GetMovePointInLine(p0t, pLU, (dEndRebarLengthOnJoint / 1.5));
            }
            // A horizontal line through that point, built with a 1-unit x offset, is intersected
            // with the extended LD–RD edge to get the opposite boundary point.
            Geo2D.GetIntersectPointByExtendedBothLine(_drColumn.LD, _drColumn.RD, ptRebarMarkOnLeftBoundary, ptRebarMarkOnLeftBoundary.OffsetX(1), ref ptRebarMarkOnRightBoundary);
            // Segments are tried in outline order; the first one the helper reports as crossing
            // the mark line sets ptRebarMark and makes the result true.
            for (int i = 0; i < listRebarOutlinePoints.Count - 1; i++)
            {
                if (Geo2D.GetIntersectPointByExtendedFirstLine(ptRebarMarkOnLeftBoundary, ptRebarMarkOnRightBoundary.OffsetX(1), listRebarOutlinePoints[i], listRebarOutlinePoints[i + 1], ref ptRebarMark))
                {
                    bFoundPt = true;
                    break;
                }
            }
            return (bFoundPt);
        }
    }

}
