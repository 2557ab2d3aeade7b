/*
 * Lays out the bars of a circular steel-reinforced concrete column section, building on the
 * circular RC section it extends. Main bars sit in four groups centred on the diagonals and sub
 * bars in four groups centred on the axes, each group spaced by a fixed angular pitch on a circle
 * inside the cover. Sub bar points are rotated with the inherited GetRotatedList and then filtered
 * into left, right, front and back faces. The public arrangement methods wrap each face's points,
 * together with an eccentricity-shifted copy and the sub bar diameter and grade, into sorted
 * detail positions.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.MathLib;
using NORBEVIA.Code;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Parameters;
using MiviTro;
using System.Windows.Forms;
using DBMS.AppDB.DataClass.Model;

namespace NORBEVIA.Display
{
    internal class ColSecRebarSectionCircleSRC : ColSecRebarSectionCircleRC
    {
        public ColSecRebarSectionCircleSRC(BarSection barSection, ColSecRebarCircle secRebarCircle, double dRotateAngle, double dEccX, double dEccY)
            : base(barSection, secRebarCircle, dRotateAngle, dEccX, dEccY)
        {
        }


        protected string GetSubBarDia()
        {
            return _secRebarCircle.SubBar.Dia;
        }

        protected string GetSubBarGrade()
        {
            return _secRebarCircle.SubBar.Grade;
        }
        protected override Point2DList GetMainBarPosition()
        {
            Point2DList ptOuter = new Point2DList();

            // Main bars are split into four groups, one per quarter of the circle; the remainder
            // of Num divided by 4 adds one bar to each of the first groups, so 10 bars give 3, 3,
            // 2 and 2.
            int iNumPiece = _secRebarCircle.MainBar.Num / 4;
            // Clear spacing between bars is the larger of the inherited inner cover field and 1.5
            // bar diameters; the radius below uses the column-code inner cover instead.
            double dCover = Math.Max(_dCoverInner, 1.5 * _dDiaMainBar);
            double dCoverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            // Radius to bar centres is half of _dB less one bar diameter, less the cover; _dB 800,
            // bar 25 and cover 40 give 347.5.
            double dRadius = (_dB - _dDiaMainBar) * 0.5 - dCoverInner;
            // The 2π terms cancel, so the pitch is the spacing plus one bar diameter divided by
            // the radius, an angle in radians: 100 over 400 gives 0.25.
            double dCoverPiece = (dCover + _dDiaMainBar) / (dRadius * 2 * Math.PI) * 2 * Math.PI;

            // Starting half of (iNumPiece - 1) pitches before π/4 centres a group of iNumPiece
            // bars on the first diagonal.
            double dStAngle = Math.PI / 4 - (iNumPiece - 1) / 2.0 * dCoverPiece;
            double dValRadian = 0;

            for (int i = 0; i < 4; i++)
            {
                int iNumInGroup = iNumPiece + (i < _secRebarCircle.MainBar.Num % 4 ? 1 : 0);
                for (int j = 0; j < iNumInGroup; j++)
                {
                    // The group index i turns the whole group by a further quarter turn, giving
                    // the four diagonals in order; a group with the extra bar starts half a pitch
                    // earlier, so it stays centred on its diagonal.
                    dValRadian = dStAngle - (iNumInGroup - iNumPiece) / 2.0 * dCoverPiece + j * dCoverPiece + i * Math.PI / 2;
                    ptOuter.Add(new Point2D(dRadius * Math.Cos(dValRadian), dRadius * Math.Sin(dValRadian)));
                }
            }
            return ptOuter;
        }
        
        /// <summary>
        /// Unlike the main bars, every one of the four groups holds SubBar.Num bars, giving 4 × Num
        /// points, and none when Num is 0.
        /// </summary>
        protected Point2DList GetSubBarPosition()
        {
            Point2DList ptSub = new Point2DList();
            int iSubBarNum = _secRebarCircle.SubBar.Num;

            double dCoverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            double dRadiusSub = (_dB - _dDiaSubBar) * 0.5 - dCoverInner;

            double dCover = Math.Max(_dCoverInner, 1.5 * _dDiaSubBar);
            double dCoverPiece = (dCover + _dDiaSubBar) / (dRadiusSub * 2 * Math.PI) * 2 * Math.PI;

            // Groups are centred on π/2 and then on every quarter turn from it, so before rotation
            // the points lie about the top, left, bottom and right of the circle.
            double dSubStAngle = Math.PI / 2 - (iSubBarNum - 1) / 2.0 * dCoverPiece;
            double dSubValRadian = 0;

            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < iSubBarNum; j++)
                {
                    dSubValRadian = dSubStAngle + j * dCoverPiece + i * Math.PI / 2;
                    ptSub.Add(new Point2D(dRadiusSub * Math.Cos(dSubValRadian), dRadiusSub * Math.Sin(dSubValRadian)));
                }
            }
            return ptSub;
        }
        protected Point2DList GetSubBarPositionRotated()
        {
            Point2DList ptSub = GetSubBarPosition();
            return GetRotatedList(ptSub);
        }
        /// <summary>
        /// Keeps the bars whose x is not beyond the smallest x within the Constants tolerance, and
        /// returns a bar only when exactly one stays. With two bars per group and no rotation, the
        /// left pair at π ± half a pitch share one x, so both survive and the list is cleared.
        /// </summary>
        protected Point2DList GetLeftFaceSubBarPosition()
        {
            Point2DList ptSub = GetSubBarPositionRotated();
            Point2D ptFlag = ptSub.Xmin;
            for (int i = ptSub.Count - 1; i >= 0; i--)
            {
                if (Constants.Greaterthan(ptSub[i].x, ptFlag.x))
                {
                    ptSub.RemoveAt(i);
                }
            }
            if (ptSub.Count > 1)
            {
                ptSub.Clear();
            }

            return ptSub;
        }
        /// <summary>
        /// Mirrors the left face using the largest x, so it also returns at most one bar.
        /// </summary>
        protected Point2DList GetRightFaceSubBarPosition()
        {
            Point2DList ptSub = GetSubBarPositionRotated();
            Point2D ptFlag = ptSub.Xmax;
            for (int i = ptSub.Count - 1; i >= 0; i--)
            {
                if (Constants.Lessthan(ptSub[i].x, ptFlag.x))
                {
                    ptSub.RemoveAt(i);
                }
            }
            if (ptSub.Count > 1)
            {
                ptSub.Clear();
            }

            return ptSub;
        }
        /// <summary>
        /// Keeps only bars strictly above the rotation centre's y; a bar level with the centre goes
        /// to neither the back nor the front face.
        /// </summary>
        protected Point2DList GetBackFaceSubBarPosition()
        {
            Point2DList ptSub = GetSubBarPositionRotated();
            for (int i = ptSub.Count - 1; i >= 0; i--)
            {
                if (Constants.EqualLessthan(ptSub[i].y, _ptRotationCenter.y))
                {
                    ptSub.RemoveAt(i);
                }
            }
            return ptSub;
        }
        /// <summary>
        /// Keeps only bars strictly below the rotation centre's y.
        /// </summary>
        protected Point2DList GetFrontFaceSubBarPosition()
        {
            Point2DList ptSub = GetSubBarPositionRotated();
            for (int i = ptSub.Count - 1; i >= 0; i--)
            {
                if (Constants.EqualGreaterthan(ptSub[i].y, _ptRotationCenter.y))
                {
                    ptSub.RemoveAt(i);
                }
            }
            return ptSub;
        }

        /// <summary>
        /// Each detail position pairs the face point with the same point shifted by minus both
        /// eccentricities. The side faces are sorted with Utils.CompareEccPosInY, while the front
        /// and back faces use CompareEccPosInX.
        /// </summary>
        public List<DetailRebarPositionInSection> GetLeftFaceSubRebarDetailArrangement()
        {
            List<DetailRebarPositionInSection> posList = new List<DetailRebarPositionInSection>();
            string strDia = GetSubBarDia();
            string strGrade = GetSubBarGrade();

            Point2DList pList = GetLeftFaceSubBarPosition();
            foreach (Point2D pt in pList)
            {
                posList.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), strDia, strGrade));
            }
            posList.Sort(Utils.CompareEccPosInY);
            return posList;
        }
        public List<DetailRebarPositionInSection> GetRightFaceSubRebarDetailRebarArrangement()
        {
            List<DetailRebarPositionInSection> posList = new List<DetailRebarPositionInSection>();
            string strDia = GetSubBarDia();
            string strGrade = GetSubBarGrade();

            Point2DList pList = GetRightFaceSubBarPosition();
            foreach (Point2D pt in pList)
            {
                posList.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), strDia, strGrade));
            }
            posList.Sort(Utils.CompareEccPosInY);
            return posList;
        }
        public List<DetailRebarPositionInSection> GetFrontFaceSubRebarDetailArrangement()
        {
            List<DetailRebarPositionInSection> posList = new List<DetailRebarPositionInSection>();
            string strDia = GetSubBarDia();
            string strGrade = GetSubBarGrade();

            Point2DList pList = GetFrontFaceSubBarPosition();
            foreach (Point2D pt in pList)
            {
                posList.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), strDia, strGrade));
            }
            posList.Sort(Utils.CompareEccPosInX);
            return posList;
        }
        public List<DetailRebarPositionInSection> GetBackFaceSubRebarDetailArrangement()
        {
            List<DetailRebarPositionInSection> posList = new List<DetailRebarPositionInSection>();
            string strDia = GetSubBarDia();
            string strGrade = GetSubBarGrade();

            Point2DList pList = GetBackFaceSubBarPosition();
            foreach (Point2D pt in pList)
            {
                posList.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), strDia, strGrade));
            }
            posList.Sort(Utils.CompareEccPosInX);
            return posList;
        }

    }
}
