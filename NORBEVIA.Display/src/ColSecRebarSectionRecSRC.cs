/*
 * Extends the rectangular RC layout for a steel-reinforced concrete section. Middle bars are laid
 * in mirrored groups that clear the corner bars, and sub bars fill the span left between those
 * groups. In these methods x runs along _dH and y along _dB. Every list is shifted to be relative
 * to the section centre. Sub bars are rotated and then split into left, right, front and back
 * faces about the rotation centre. Each face is then wrapped into unsorted
 * DetailRebarPositionInSection entries carrying the sub-bar diameter and grade.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.Display
{
	internal class ColSecRebarSectionRecSRC : ColSecRebarSectionRecRC
	{
		public readonly double _dDiaSubBar;
		public readonly int _iNumSubBar;

		public ColSecRebarSectionRecSRC(BarSection barSection, ColSecRebarRec secRebarRec, double dRotateAngle, double dEccX, double dEccY) : 
            base(barSection, secRebarRec, dRotateAngle, dEccX, dEccY)
		{
			// The section must be a rectangular SRC shape, and both middle-bar counts must be
			// even. The layouts below place middle bars in pairs mirrored across the section, so
			// they loop over half the count.
			if (!barSection.IsRecShapeSRC())
			{
				throw new Exception("BarSection shape not supported.");
			}

			if (_iNumMiddleBar_B % 2 != 0)
			{
				throw new Exception("Invalid rebar arrangement along B.");
			}
			if (_iNumMiddleBar_H % 2 != 0)
			{
				throw new Exception("Invalid rebar arrangement along H.");
			}

			// Sub-bar count and outer diameter are read only after validation passes.
			_iNumSubBar = _secRebarRec.SubBar.Num;
			_dDiaSubBar = ParaManager.Instance.Rebars[_secRebarRec.SubBar.Dia].OuterDia;
		}

		//overriden
		protected override Point2DList GetMiddleBarBPosition()
		{
			Point2DList ptResult = new Point2DList();
			// Clear gap between middle bars, the largest of the inner cover and 1.5 times the
			// middle or corner bar diameter. With inner cover 30, middle bar 20 and corner bar 25,
			// the gap is max(30, 30, 37.5) = 37.5.
			double dSumCoverMiddleBar = Utils.Max(_dCoverInner, 1.5 * _dDiaMiddleBar_B, 1.5 * _dDiaCornerBar);
			// First middle-bar centre past the corner bar. With outer cover 40, corner bar 25, gap
			// 37.5 and middle bar 20, y = 40 + 25 + 37.5 + 10 = 112.5, and each further bar steps
			// 57.5.
			double y = _dCoverOuter + _dDiaCornerBar + dSumCoverMiddleBar + _dDiaMiddleBar_B / 2.0;
            for (int i = 0; i < _iNumMiddleBar_B / 2; i++)
            {
                ptResult.Add(new Point2D(_dCoverOuter + _dDiaMiddleBar_B / 2, y + i * (dSumCoverMiddleBar + _dDiaMiddleBar_B)));
                ptResult.Add(new Point2D(_dCoverOuter + _dDiaMiddleBar_B / 2, _dB - y - i * (dSumCoverMiddleBar + _dDiaMiddleBar_B)));
                ptResult.Add(new Point2D(_dH - (_dCoverOuter + _dDiaMiddleBar_B / 2), y + i * (dSumCoverMiddleBar + _dDiaMiddleBar_B)));
                ptResult.Add(new Point2D(_dH - (_dCoverOuter + _dDiaMiddleBar_B / 2), _dB - y - i * (dSumCoverMiddleBar + _dDiaMiddleBar_B)));
            }
            Utils.Offset(ref ptResult, -_ptSectionCenter.x, -_ptSectionCenter.y);
			return ptResult;
		}

        //overriden
		protected override Point2DList GetMiddleBarHPosition()
		{
			Point2DList ptResult = new Point2DList();
			double dSumCoverMiddleBar = Utils.Max(_dCoverInner, 1.5 * _dDiaMiddleBar_B, 1.5 * _dDiaCornerBar);
			// Same start offset as the B direction, measured along x; the step uses the gap plus
			// the H middle-bar diameter.
			double x = _dCoverOuter + _dDiaCornerBar + dSumCoverMiddleBar + _dDiaMiddleBar_B / 2.0;
            for (int i = 0; i < _iNumMiddleBar_H / 2; i++)
            {
                ptResult.Add(new Point2D(x + i * (dSumCoverMiddleBar + _dDiaMiddleBar_H), _dCoverOuter + _dDiaMiddleBar_H / 2));
                ptResult.Add(new Point2D(_dH - x - i * (dSumCoverMiddleBar + _dDiaMiddleBar_H), _dCoverOuter + _dDiaMiddleBar_H / 2));
                ptResult.Add(new Point2D(x + i * (dSumCoverMiddleBar + _dDiaMiddleBar_H), _dB - (_dCoverOuter + _dDiaMiddleBar_H / 2)));
                ptResult.Add(new Point2D(_dH - x - i * (dSumCoverMiddleBar + _dDiaMiddleBar_H), _dB - (_dCoverOuter + _dDiaMiddleBar_H / 2)));
            }
            Utils.Offset(ref ptResult, -_ptSectionCenter.x, -_ptSectionCenter.y);
			return ptResult;
		}

        //overriden
		protected override Point2DList GetCornerBarPosition()
		{
			Point2DList ptResult = new Point2DList();

            // Corner bar centres are inset by the outer cover plus half a bar from both edges and
            // are added in order around the rectangle.
            double pos = _dCoverOuter + _dDiaCornerBar / 2;

            ptResult.Add(new Point2D(pos, pos));
            ptResult.Add(new Point2D(_dH - pos, pos));
            ptResult.Add(new Point2D(_dH - pos, _dB - pos));
            ptResult.Add(new Point2D(pos, _dB - pos));

            Utils.Offset(ref ptResult, -_ptSectionCenter.x, -_ptSectionCenter.y);
			return ptResult;
		}

        protected Point2DList GetSubBarHPosition()
		{
			Point2DList ptResult = new Point2DList();

			double dSumCoverMiddleBar = Utils.Max(_dCoverInner, 1.5 * _dDiaMiddleBar_B, 1.5 * _dDiaCornerBar);
			// Span left after the covers, the two corner bars and all middle-bar pitches, split
			// into _iNumSubBar + 1 equal steps. For _dH 800, cover 40, corner 25, two middle bars
			// with pitch 57.5 and two sub bars, the step is (800 - 80 - 50 - 115) / 3 = 185.
			double step = (_dH - (2.0 * _dCoverOuter + 2.0 * _dDiaCornerBar + _iNumMiddleBar_H * (_dDiaMiddleBar_H + dSumCoverMiddleBar))) / (_iNumSubBar + 1);
			// Starts after the corner bar and one side's half of the middle bars, 40 + 25 + 57.5 =
			// 122.5, so the sub bars land at 307.5 and 492.5.
			double x = _dCoverOuter + _dDiaCornerBar + (_iNumMiddleBar_H / 2) * (_dDiaMiddleBar_H + dSumCoverMiddleBar);

            // Starting at 1 and stopping at _iNumSubBar keeps sub bars off both ends of the span;
            // each step adds a bar on each of the two faces.
            for (int i = 1; i <= _iNumSubBar; i++)
            {
                ptResult.Add(new Point2D(x + i * step, _dCoverOuter + _dDiaSubBar / 2));
                ptResult.Add(new Point2D(x + i * step, _dB - (_dCoverOuter + _dDiaSubBar / 2)));
            }
            Utils.Offset(ref ptResult, -_ptSectionCenter.x, -_ptSectionCenter.y);
			return ptResult;
		}

        protected Point2DList GetSubBarBPosition()
		{
			Point2DList ptResult = new Point2DList();

			double dSumCoverMiddleBar = Utils.Max(_dCoverInner, 1.5 * _dDiaMiddleBar_B, 1.5 * _dDiaCornerBar);
			// Mirror of the H-direction computation along y, using the B-direction middle bars and
			// _dB.
			double step = (_dB - (2 * _dCoverOuter + 2 * _dDiaCornerBar + _iNumMiddleBar_B * (_dDiaMiddleBar_B + dSumCoverMiddleBar))) / (_iNumSubBar + 1);
			double y = _dCoverOuter + _dDiaCornerBar + (_iNumMiddleBar_B / 2) * (_dDiaMiddleBar_B + dSumCoverMiddleBar);

            for (int i = 1; i <= _iNumSubBar; i++)
            {
                ptResult.Add(new Point2D(_dCoverOuter + _dDiaSubBar / 2, y + i * step));
                ptResult.Add(new Point2D(_dH - (_dCoverOuter + _dDiaSubBar / 2), y + i * step));
            }
            Utils.Offset(ref ptResult, -_ptSectionCenter.x, -_ptSectionCenter.y);
			return ptResult;
		}

		protected Point2DList GetSubBarHPositionRotated()
		{
			return GetRotatedList(GetSubBarHPosition());
		}
		protected Point2DList GetSubBarBPositionRotated()
		{
			return GetRotatedList(GetSubBarBPosition());
		}

        protected Point2DList GetLeftFaceSubBarPos()
        {
            // Which sub-bar set forms the side faces switches when the column is turned 90 degrees
            // within the section.
            Point2DList ptResult = _bIsColRotated90AlongSection ? GetSubBarHPositionRotated() : GetSubBarBPositionRotated();
            for (int i = ptResult.Count - 1; i >= 0; i--)
            {
                // The comparison is strict and has no tolerance, so a bar lying exactly on the
                // rotation centre line stays in both the left and right lists.
                if (ptResult[i].x > _ptRotationCenter.x)
                {
                    ptResult.RemoveAt(i);
                }
            }
            return ptResult;
        }

        protected Point2DList GetRightFaceSubBarPos()
        {
            Point2DList ptResult = _bIsColRotated90AlongSection ? GetSubBarHPositionRotated() : GetSubBarBPositionRotated();
            for (int i = ptResult.Count - 1; i >= 0; i--)
            {
                if (ptResult[i].x < _ptRotationCenter.x)
                {
                    ptResult.RemoveAt(i);
                }
            }
            return ptResult;
        }

        protected Point2DList GetBackFaceSubBarPos()
        {
            // Back and front faces take the other sub-bar set from the one used for the side
            // faces.
            Point2DList ptResult = _bIsColRotated90AlongSection ? GetSubBarBPositionRotated() : GetSubBarHPositionRotated();
            for (int i = ptResult.Count - 1; i >= 0; i--)
            {
                // Keeps bars on or above the rotation centre in y; the front face below keeps
                // those on or below it.
                if (ptResult[i].y < _ptRotationCenter.y)
                {
                    ptResult.RemoveAt(i);
                }
            }
            return ptResult;
        }

        protected Point2DList GetFrontFaceSubBarPos()
        {
            Point2DList ptResult = _bIsColRotated90AlongSection ? GetSubBarBPositionRotated() : GetSubBarHPositionRotated();
            for (int i = ptResult.Count - 1; i >= 0; i--)
            {
                if (ptResult[i].y > _ptRotationCenter.y)
                {
                    ptResult.RemoveAt(i);
                }
            }
            return ptResult;
        }

        protected string GetSubBarDia()
		{
			return _secRebarRec.SubBar.Dia;
		}

		protected string GetSubBarGrade()
		{
			return _secRebarRec.SubBar.Grade;
		}

        public List<DetailRebarPositionInSection> GetLeftFaceSubRebarDetailArrangement()
        {
            List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
            string Dia = GetSubBarDia();
            string Grade = GetSubBarGrade();

            foreach (Point2D point in GetLeftFaceSubBarPos())
            {
                // The detail entry holds the rotated point and its eccentricity-shifted copy.
                // Unlike the main-bar arrangements, these lists are returned in generation order
                // without sorting.
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
            return ptResult;
        }

        public List<DetailRebarPositionInSection> GetRightFaceSubRebarDetailArrangement()
        {
            List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
            string Dia = GetSubBarDia();
            string Grade = GetSubBarGrade();

            foreach (Point2D point in GetRightFaceSubBarPos())
            {
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
            return ptResult;
        }

        public List<DetailRebarPositionInSection> GetFrontFaceSubRebarDetailArrangement()
        {
            List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
            string Dia = GetSubBarDia();
            string Grade = GetSubBarGrade();

            foreach (Point2D point in GetFrontFaceSubBarPos())
            {
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
            return ptResult;
        }

        public List<DetailRebarPositionInSection> GetBackFaceSubRebarDetailArrangement()
        {
            List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
            string Dia = GetSubBarDia();
            string Grade = GetSubBarGrade();

            foreach (Point2D point in GetBackFaceSubBarPos())
            {
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
            return ptResult;
        }
	}
}
