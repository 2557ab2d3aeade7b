/*
 * Builds rebar layouts for column cross sections so they can be drawn face by face. The factory
 * picks a subclass from the shape predicates of the BarSection. The base class records the section
 * size, the covers from ParaManager, the rotation angle and the eccentricity rotated by that
 * angle. The rectangular subclasses generate corner and middle bar centres in coordinates centred
 * on the rectangle, rotate them about the origin, and split them into left, right, front and back
 * faces by the sign of x or y. The orientation flag swaps which middle-bar set belongs to which
 * face pair. Each face list pairs positions with eccentricity-shifted positions, diameter and
 * grade.
 */
using System;
using System.Collections.Generic;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
    internal static class ColSecRebarSectionFactory
    {
        /// <summary>
        /// The shape checks run in order, and the first one that matches wins. Null is returned
        /// when no check matches. Because of the `as` casts, a secRebar of the wrong concrete type
        /// reaches the subclass constructor as null.
        /// </summary>
        public static ColSecRebarSection GetSectionRebarSection(BarSection barSection, ColSecRebar secRebar, double dAbsRotateAngle, double dEccX, double dEccY)
        {
            ColSecRebarSection csrs = null;

            if (barSection.IsRecShapeSRC())
                csrs = new ColSecRebarSectionRecSRC(barSection, secRebar as ColSecRebarRec, dAbsRotateAngle, dEccX, dEccY);
            else if (barSection.IsRecShapeRC())
                csrs = new ColSecRebarSectionRecRC(barSection, secRebar as ColSecRebarRec, dAbsRotateAngle, dEccX, dEccY);
            else if (barSection.IsCircleShapeSRC())
                csrs = new ColSecRebarSectionCircleSRC(barSection, secRebar as ColSecRebarCircle, dAbsRotateAngle, dEccX, dEccY);
            else if (barSection.IsCircleShapeRC())
                csrs = new ColSecRebarSectionCircleRC(barSection, secRebar as ColSecRebarCircle, dAbsRotateAngle, dEccX, dEccY);

            return csrs;
        }
    }

    /// <summary>
    /// One bar ready for drawing. Pos is the rotated position about the section centre, and PosEcc
    /// is that position moved by the negated rotated eccentricity.
    /// </summary>
    internal struct DetailRebarPositionInSection
    {
        public readonly Point2D Pos;
        public readonly Point2D PosEcc;
        public readonly string Dia;
        public readonly string Grade;
        public DetailRebarPositionInSection(Point2D ptPos, Point2D ptPosEcc, string sDia, string sGrade)
        {
            this.PosEcc = ptPosEcc;
            this.Pos = ptPos;
            this.Dia = sDia;
            this.Grade = sGrade;
        }
    }

    /// <summary>
    /// Rebar arrangement section class inherited by RecSection and CircleSection
    /// </summary>
    internal abstract class ColSecRebarSection
    {
        protected BarSection _barSection;
        protected ColSecRebar _secRebar;

        protected double _dCoverOuter;
        protected double _dCoverInner;

        /// <summary>
        /// _dB is the maximum width and _dH the maximum height. Bar generators use local x along
        /// _dH and local y along _dB.
        /// </summary>
        protected readonly double _dB;
        protected readonly double _dH;

        protected readonly double _dEx;
        protected readonly double _dEy;
        protected double _dRotateAngleRad;      // Left to right(x-axis), front to back(y-axis)
        protected bool _bIsColRotated90AlongSection; // section orientation을 시각화하기 편리하도록 flag 추가,  2014-03-19, i.e.242=IDNo.72

        ///temporary: circlesection rotation center is (0,0) but HzBeam rotation center(0,0) is rectangular section center
        protected Point2D _ptSectionCenter;
        /// <summary>
        /// Always (0,0). Positions are shifted by _ptSectionCenter before rotation, so rotating
        /// about the origin turns them about the rectangle centre. The face filters also split on
        /// this point.
        /// </summary>
        protected Point2D _ptRotationCenter;

        protected double _dOffsetDistX;

        /// <summary>
        /// Rotated eccentricity components, computed once in the constructor and subtracted from
        /// every bar position to give PosEcc.
        /// </summary>
        protected double _dEccLeftToRight;
        protected double _dEccFrontToBack;

        /// <summary>
        /// _dEx, _dEy, the angle and the rotation centre must all be assigned before GetRotatedEcc
        /// runs at the end, because it reads them. _dB and _dH must also be set before
        /// _ptSectionCenter is built.
        /// </summary>
        protected ColSecRebarSection(BarSection barSection, ColSecRebar secRebar, double rotateAngleRad, double dEccX, double dEccY)
        {
            _barSection = barSection;
            _secRebar = secRebar;
            _dRotateAngleRad = rotateAngleRad;
            _bIsColRotated90AlongSection = Utils.IsColRotated90AlongSection(rotateAngleRad); //section orientation 시각화 편의 flag, 2014-03-19, i.e.242 = IDNo.72
            _dB = _barSection.GetMaxWidth();
            _dH = _barSection.GetMaxHeight();
            _ptRotationCenter = new Point2D(0, 0);
            _ptSectionCenter = new Point2D(_dH / 2.0, _dB / 2.0);
            _dCoverOuter = ParaManager.Instance.ColumnCode.Cover_Outer;
            _dCoverInner = ParaManager.Instance.ColumnCode.Cover_Inner;
            _dEx = dEccX;
            _dEy = dEccY;

            GetRotatedEcc(out _dEccLeftToRight, out _dEccFrontToBack); // + section rotation
        }


        /// <summary>
        /// Returns a new list holding each input point rotated about the origin by the section
        /// angle, keeping the input order.
        /// </summary>
        protected Point2DList GetRotatedList(Point2DList ptlist)
        {
            Point2DList ptlist2 = new Point2DList();
            foreach (Point2D pt in ptlist)
            {
                ptlist2.Add(pt.Rotate(_ptRotationCenter, _dRotateAngleRad));
            }
            return ptlist2;
        }
        /// <summary>
        /// Return eccentricity rotated by the section rotation angle.
        /// </summary>
        /// <returns></returns>
        public void GetRotatedEcc(out double dEccLeftToRight, out double dEccFrontToBack)
        {
            // The components are swapped, so the y eccentricity becomes local x. For example,
            // dEccX=0, dEccY=50 at angle 0 gives left-to-right 50 and front-to-back 0.
            Point2D ptecc = new Point2D(_dEy, _dEx).Rotate(_ptRotationCenter, _dRotateAngleRad);
            dEccLeftToRight = ptecc.x;
            dEccFrontToBack = ptecc.y;
        }
    }

    internal abstract class ColSecRebarSectionRec : ColSecRebarSection
    {
        protected ColSecRebarRec _secRebarRec;

        /// <summary>
        /// Outer diameters looked up in the ParaManager rebar table by each bar's diameter key.
        /// Only the corner diameter enters the spacing formulas in the RC subclass.
        /// </summary>
        protected readonly double _dDiaCornerBar;
        protected readonly double _dDiaMiddleBar_B;
        protected readonly double _dDiaMiddleBar_H;

        protected readonly int _iNumCornerBar;
        protected readonly int _iNumMiddleBar_B;
        protected readonly int _iNumMiddleBar_H;

        protected abstract Point2DList GetCornerBarPosition();
        protected abstract Point2DList GetMiddleBarBPosition();
        protected abstract Point2DList GetMiddleBarHPosition();

        protected ColSecRebarSectionRec(BarSection barSection, ColSecRebarRec secRebar, double dRotateAngle, double dEccX, double dEccY)
            : base(barSection, secRebar, dRotateAngle, dEccX, dEccY)
        {
            _secRebarRec = secRebar;
            _dDiaCornerBar = ParaManager.Instance.Rebars[_secRebarRec.CornerBar.Dia].OuterDia;
            _dDiaMiddleBar_B = ParaManager.Instance.Rebars[_secRebarRec.MiddleBar_B.Dia].OuterDia;
            _dDiaMiddleBar_H = ParaManager.Instance.Rebars[_secRebarRec.MiddleBar_H.Dia].OuterDia;

            _iNumCornerBar = _secRebarRec.CornerBar.Num;
            _iNumMiddleBar_B = _secRebarRec.MiddleBar_B.Num;
            _iNumMiddleBar_H = _secRebarRec.MiddleBar_H.Num;
        }

        /// <summary>
        /// These rotated variants are what the face filters consume, so every face query
        /// regenerates and re-rotates the positions.
        /// </summary>
        protected Point2DList GetCornerBarPositionRotated()
        {
            return GetRotatedList(GetCornerBarPosition());
        }

        protected Point2DList GetMiddleBarBPositionRotated()
        {
            return GetRotatedList(GetMiddleBarBPosition());
        }

        protected Point2DList GetMiddleBarHPositionRotated()
        {
            return GetRotatedList(GetMiddleBarHPosition());
        }

        /// <summary>
        /// Front means the smaller y, so this takes the Ymin point of the left-face corner bars.
        /// The back variants take Ymax.
        /// </summary>
        public Point2D GetFrontLeftCornerbarPos()
        {
            return GetLeftFaceCornerBarPos().Ymin;
        }

        public Point2D GetBackLeftCornerbarPos()
        {
            return GetLeftFaceCornerBarPos().Ymax;
        }

        public Point2D GetFrontRightCornerbarPos()
        {
            return GetRightFaceCornerBarPos().Ymin;
        }

        public Point2D GetBackRightCornerbarPos()
        {
            return GetRightFaceCornerBarPos().Ymax;
        }

        /// <summary>
        /// Keeps the rotated corner bars with x not greater than 0. The loop runs backwards so
        /// RemoveAt does not shift indices still to be visited. A bar lying exactly on x=0 stays in
        /// both the left and the right lists. For example, corners at (±250, ±150) leave the two
        /// with x=-250.
        /// </summary>
        public Point2DList GetLeftFaceCornerBarPos()
        {
            Point2DList ptlist = GetCornerBarPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].x > _ptRotationCenter.x)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }

        /// <summary>
        /// Unrotated, the B middle bars sit on the two x-extreme sides, so they form the left and
        /// right faces. After a 90-degree rotation the H bars move to those sides, which is why the
        /// flag picks them instead.
        /// </summary>
        public Point2DList GetLeftFaceMiddleBarPos()
        {
            Point2DList ptlist = _bIsColRotated90AlongSection ? GetMiddleBarHPositionRotated() : GetMiddleBarBPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].x > _ptRotationCenter.x)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }

        public Point2DList GetRightFaceCornerBarPos()
        {
            Point2DList ptlist = GetCornerBarPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].x < _ptRotationCenter.x)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }

        public Point2DList GetRightFaceMiddleBarPos()
        {
            Point2DList ptlist = _bIsColRotated90AlongSection ? GetMiddleBarHPositionRotated() : GetMiddleBarBPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].x < _ptRotationCenter.x)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }

        /// <summary>
        /// Same filtering as the left and right faces but on y: the back keeps y not less than 0
        /// and the front keeps y not greater than 0.
        /// </summary>
        public Point2DList GetBackFaceCornerBarPos()
        {
            Point2DList ptlist = GetCornerBarPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].y < _ptRotationCenter.y)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }

        public Point2DList GetFrontFaceCornerBarPos()
        {
            Point2DList ptlist = GetCornerBarPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].y > _ptRotationCenter.y)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }

        /// <summary>
        /// The mirror of the left and right choice. The H bars lie on the y-extreme sides unless
        /// the flag says the section is turned 90 degrees.
        /// </summary>
        public Point2DList GetBackFaceMiddleBarPos()
        {
            Point2DList ptlist = _bIsColRotated90AlongSection ? GetMiddleBarBPositionRotated() : GetMiddleBarHPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].y < _ptRotationCenter.y)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }

        public Point2DList GetFrontFaceMiddleBarPos()
        {
            Point2DList ptlist = _bIsColRotated90AlongSection ? GetMiddleBarBPositionRotated() : GetMiddleBarHPositionRotated();
            for (int i = ptlist.Count - 1; i >= 0; i--)
            {
                if (ptlist[i].y > _ptRotationCenter.y)
                    ptlist.RemoveAt(i);
            }
            return ptlist;
        }


        public string GetCornerBarDia()
        {
            return _secRebarRec.CornerBar.Dia;
        }

        public string GetMiddleBarBDia()
        {
            return _secRebarRec.MiddleBar_B.Dia;
        }

        public string GetMiddleBarHDia()
        {
            return _secRebarRec.MiddleBar_H.Dia;
        }

        /// <summary>
        /// Left, Right 면에 평행한 Middle Bar dia는 section orientation에 따라 달라질수 있다.
        /// </summary>
        /// <returns></returns>
        public string GetLeftFaceMiddleBarDia()
        {
            return _bIsColRotated90AlongSection ? GetMiddleBarHDia() : GetMiddleBarBDia(); // Section orientation에 따라 diameter 다를 수 있다, 2014-03-19, ID.242:72
        }
        /// <summary>
        /// Left and right faces draw from the same middle-bar set, so they share a diameter. Front
        /// and back faces likewise share one.
        /// </summary>
        public string GetRightFaceMiddleBarDia()
        {
            return GetLeftFaceMiddleBarDia();
        }
        /// <summary>
        /// Front, Back 면에 평행한 Middle Bar dia는 section orientation에 따라 달라질수 있다.
        /// </summary>
        /// <returns></returns>
        public string GetBackFaceMiddleBarDia()
        {
            return _bIsColRotated90AlongSection ? GetMiddleBarBDia() : GetMiddleBarHDia();// Section orientation에 따라 diameter 다를 수 있다, 2014-03-19, ID.242:72
        }
        public string GetFrontFaceMiddleBarDia()
        {
            return GetBackFaceMiddleBarDia();
        }


        public string GetCornerBarGrade()
        {
            return _secRebarRec.CornerBar.Grade;
        }

        /// <summary>
        /// Grade follows the same flag-based choice of middle-bar set as the diameter, so the dia
        /// and grade of one face always come from the same bar definition.
        /// </summary>
        public string GetLeftFaceMiddleBarGrade()
        {
            return _bIsColRotated90AlongSection ? GetMiddleBarHGrade() : GetMiddleBarBGrade(); // Section orientation에 따라 grade 다를 수 있다, 2014-03-19, ID.242:72
        }
        private string GetMiddleBarBGrade()
        {
            return _secRebarRec.MiddleBar_B.Grade;
        }
        private string GetMiddleBarHGrade()
        {
            return _secRebarRec.MiddleBar_H.Grade;
        }
        public string GetRightFaceMiddleBarGrade()
        {
            return GetLeftFaceMiddleBarGrade();
        }
        public string GetFrontFaceMiddleBarGrade()
        {
            return _bIsColRotated90AlongSection ? GetMiddleBarBGrade() : GetMiddleBarHGrade(); // Section orientation에 따라 grade 다를 수 있다, 2014-03-19, ID.242:72
        }
        public string GetBackFaceMiddleBarGrade()
        {
            return GetFrontFaceMiddleBarGrade();
        }

        /// <summary>
        /// Corner bars are added first, then the left-face middle bars. The whole list is then
        /// sorted with CompareEccPosInY, so the insertion order does not survive.
        /// </summary>
        public List<DetailRebarPositionInSection> GetLeftFaceDetailRebarArrangement()
        {
            List<DetailRebarPositionInSection> drlist = new List<DetailRebarPositionInSection>();

            string sDia = GetCornerBarDia();
            string sGrade = GetCornerBarGrade();
            foreach (Point2D pt in GetLeftFaceCornerBarPos())
            {
                // PosEcc subtracts the rotated eccentricity. For example, a bar at (-250, 150)
                // with eccentricity (50, 0) gets PosEcc (-300, 150).
                drlist.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), sDia, sGrade));
            }
            sDia = GetLeftFaceMiddleBarDia();
            sGrade = GetLeftFaceMiddleBarGrade();
            foreach (Point2D pt in GetLeftFaceMiddleBarPos())
            {
                drlist.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), sDia, sGrade));
            }
            drlist.Sort(Utils.CompareEccPosInY);
            return drlist;
        }

        public List<DetailRebarPositionInSection> GetRightFaceDetailRebarArrangement()
        {
            List<DetailRebarPositionInSection> drlist = new List<DetailRebarPositionInSection>();

            string sDia = GetCornerBarDia();
            string sGrade = GetCornerBarGrade();
            foreach (Point2D pt in GetRightFaceCornerBarPos())
            {
                drlist.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), sDia, sGrade));
            }
            sDia = GetRightFaceMiddleBarDia();
            sGrade = GetRightFaceMiddleBarGrade();
            foreach (Point2D pt in GetRightFaceMiddleBarPos())
            {
                drlist.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), sDia, sGrade));
            }
            drlist.Sort(Utils.CompareEccPosInY);
            return drlist;
        }

        /// <summary>
        /// Only middle bars are listed here, because the corner bars are already reported by the
        /// left and right face lists. Sorting uses CompareEccPosInX, since these bars run along x.
        /// </summary>
        public List<DetailRebarPositionInSection> GetFrontFaceDetailMiddleRebarArrangement()
        {
            List<DetailRebarPositionInSection> drlist = new List<DetailRebarPositionInSection>();

            string sDia = GetFrontFaceMiddleBarDia();
            string sGrade = GetFrontFaceMiddleBarGrade();
            foreach (Point2D pt in GetFrontFaceMiddleBarPos())
            {
                drlist.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), sDia, sGrade));
            }
            drlist.Sort(Utils.CompareEccPosInX);
            return drlist;
        }

        public List<DetailRebarPositionInSection> GetBackFaceDetailMiddleRebarArrangement()
        {
            List<DetailRebarPositionInSection> drlist = new List<DetailRebarPositionInSection>();

            string sDia = GetBackFaceMiddleBarDia();
            string sGrade = GetBackFaceMiddleBarGrade();
            foreach (Point2D pt in GetBackFaceMiddleBarPos())
            {
                drlist.Add(new DetailRebarPositionInSection(pt, pt.Offset(-_dEccLeftToRight, -_dEccFrontToBack), sDia, sGrade));
            }
            drlist.Sort(Utils.CompareEccPosInX);
            return drlist;
        }
    }

    internal class ColSecRebarSectionRecRC : ColSecRebarSectionRec
    {
        /// <summary>
        /// The check runs after the base constructors, so their ParaManager lookups have already
        /// happened when an unsupported shape throws. SRC rectangles are accepted as well as RC
        /// ones.
        /// </summary>
        public ColSecRebarSectionRecRC(BarSection barSection, ColSecRebarRec secRebar, double dRotateAngle, double dEccX, double dEccY)
            : base(barSection, secRebar, dRotateAngle, dEccX, dEccY)
        {
            if (!barSection.IsRecShapeRC() && !barSection.IsRecShapeSRC())
                throw new Exception("BarSection shape not supported.");
        }

        protected override Point2DList GetCornerBarPosition()
        {
            Point2DList ptlist = new Point2DList();
            // dOne is the distance from an outer edge to a corner bar centre. With H=600, B=400,
            // cover 40 and diameter 20, dOne=50, and the points (50,50), (550,50), (550,350),
            // (50,350) become (-250,-150), (250,-150), (250,150), (-250,150) after the centre
            // shift.
            double dOne = _dCoverOuter + _dDiaCornerBar / 2;
            ptlist.Add(new Point2D(dOne, dOne));
            ptlist.Add(new Point2D(_dH - dOne, dOne));
            ptlist.Add(new Point2D(_dH - dOne, _dB - dOne));
            ptlist.Add(new Point2D(dOne, _dB - dOne));
            Utils.Offset(ref ptlist, -_ptSectionCenter.x, -_ptSectionCenter.y);

            return ptlist;
        }

        // The rectangular center is the base point on which a rotation is applied
        protected override Point2DList GetMiddleBarBPosition()
        {
            Point2DList ptlist = new Point2DList();
            // This divides the distance between corner bar centres into n+1 equal gaps, using the
            // corner diameter. With B=400, cover 40, diameter 20 and n=2, the spacing is
            // 300/3=100, giving y=150 and 250, which become -50 and 50. With n=0 no points are
            // produced.
            double dSpace_B = (_dB - 2 * _dCoverOuter - _dDiaCornerBar) / (_iNumMiddleBar_B + 1);
            double dOne = _dCoverOuter + _dDiaCornerBar / 2; // OuterDist of Corner Rebar
            for (int i = 0; i < _iNumMiddleBar_B; i++)
            {
                ptlist.Add(new Point2D(dOne, dOne + (i + 1) * dSpace_B));
            }
            for (int i = 0; i < _iNumMiddleBar_B; i++)
            {
                ptlist.Add(new Point2D(_dH - dOne, dOne + (i + 1) * dSpace_B));
            }
            Utils.Offset(ref ptlist, -_ptSectionCenter.x, -_ptSectionCenter.y);

            return ptlist;
        }
        // The rectangular center is the base point on which a rotation is applied
        protected override Point2DList GetMiddleBarHPosition()
        {
            Point2DList ptlist = new Point2DList();
            double dOne = _dCoverOuter + _dDiaCornerBar / 2;
            // Same spacing rule along _dH. These bars sit on the y=dOne and y=B-dOne sides, so
            // after centring they are the front and back rows of an unrotated section.
            double dSpace_H = (_dH - 2 * _dCoverOuter - _dDiaCornerBar) / (_iNumMiddleBar_H + 1);
            for (int i = 0; i < _iNumMiddleBar_H; i++)
            {
                ptlist.Add(new Point2D(dOne + (i + 1) * dSpace_H, dOne));
            }
            for (int i = 0; i < _iNumMiddleBar_H; i++)
            {
                ptlist.Add(new Point2D(dOne + (i + 1) * dSpace_H, _dB - dOne));
            }
            Utils.Offset(ref ptlist, -_ptSectionCenter.x, -_ptSectionCenter.y);

            return ptlist;
        }
    }
}
