/*
 * Works out where the main longitudinal bars of a circular column section sit, and which of them
 * show on each of the four faces of an elevation view. A subclass supplies the bar centres
 * relative to the section centre. GetMainBarPositionRotated rotates them through the base class.
 * The left and right faces keep the bars at the smallest and largest x. The back and front faces
 * keep only the bars beyond the y range of those side bars. Each face's points are wrapped, with
 * main-bar diameter and grade, into sorted DetailRebarPositionInSection entries.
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
	internal abstract class ColSecRebarSectionCircle : ColSecRebarSection
	{
		protected ColSecRebarCircle _secRebarCircle;

		protected readonly double _dDiaMainBar;
		protected readonly double _dDiaSubBar;

		protected readonly double _iNumMainBar;
		protected readonly double _iNumSubBar;


		protected abstract Point2DList GetMainBarPosition();

		/// <summary>
		/// Runs the base constructor and the rebar table lookups before the shape check, so a
		/// lookup failure surfaces before the shape exception.
		/// </summary>
		protected ColSecRebarSectionCircle(BarSection barSection,
            ColSecRebarCircle secRebarCircle,
			double dRotateAngle,
			double dEccX,
			double dEccY) : base(barSection, secRebarCircle, dRotateAngle, dEccX, dEccY)
		{
			_secRebarCircle = secRebarCircle;

			// Bar diameters are resolved to outer diameters through the ParaManager rebar table,
			// keyed by the diameter string of each bar set.
			_dDiaMainBar = ParaManager.Instance.Rebars[_secRebarCircle.MainBar.Dia].OuterDia;
			_dDiaSubBar = ParaManager.Instance.Rebars[_secRebarCircle.SubBar.Dia].OuterDia;

			_iNumMainBar = _secRebarCircle.MainBar.Num;
			_iNumSubBar = _secRebarCircle.SubBar.Num;

			if (!_barSection.IsCircleShapeRC())
			{
				throw new Exception("BarSection is not circle shaped RC or SRC");
			}
		}

		public List<DetailRebarPositionInSection> GetLeftFaceDetailRebarArrangement()
		{
			List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
			string Dia = GetMainBarDia();
			string Grade = GetMainBarGrade();
            foreach (Point2D point in GetLeftFaceMainBarPosition())
            {
                // Each entry keeps both the rotated point and the same point shifted back by the
                // left-right and front-back eccentricities.
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
            // Side faces are ordered along y; the front and back faces below are ordered along x.
            ptResult.Sort(Utils.CompareEccPosInY);
			return ptResult;
		}

		public List<DetailRebarPositionInSection> GetRightFaceDetailRebarArrangement()
		{
			List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
			string Dia = GetMainBarDia();
			string Grade = GetMainBarGrade();
            foreach (Point2D point in GetRightFaceMainBarPosition())
            {
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
            ptResult.Sort(Utils.CompareEccPosInY);
			return ptResult;
		}

		public List<DetailRebarPositionInSection> GetFrontFaceDetailRebarArrangement()
		{
			List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
			string Dia = GetMainBarDia();
			string Grade = GetMainBarGrade();
            foreach (Point2D point in GetFrontFaceMainBarPosition())
            {
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
            ptResult.Sort(Utils.CompareEccPosInX);
			return ptResult;
		}

		public List<DetailRebarPositionInSection> GetBackFaceDetailRebarArrangement()
		{
			List<DetailRebarPositionInSection> ptResult = new List<DetailRebarPositionInSection>();
			string Dia = GetMainBarDia();
			string Grade = GetMainBarGrade();
            foreach (Point2D point in GetBackFaceMainBarPosition())
            {
                ptResult.Add(new DetailRebarPositionInSection(point, point.Offset(-_dEccLeftToRight, -_dEccFrontToBack), Dia, Grade));
            }
			ptResult.Sort(Utils.CompareEccPosInX);
			return ptResult;
		}

		/// <summary>
		/// For bars (r,0),(0,r),(-r,0),(0,-r), the minimum x is -r, so only (-r,0) is left.
		/// </summary>
		protected Point2DList GetLeftFaceMainBarPosition()
		{
			Point2DList ptResult = GetMainBarPositionRotated();
			Point2D lt = ptResult.Xmin;
			// Walks backwards so RemoveAt does not shift the indices still to be visited.
			for (int i = ptResult.Count - 1; i >= 0; i--)
			{
				// Keeps every bar not greater in x than the leftmost one under the Constants
				// tolerance, so several bars tied for the minimum all stay.
				if (Constants.Greaterthan(ptResult[i].x, lt.x))
				{
					ptResult.RemoveAt(i);
				}
			}
			return ptResult;
		}

		protected Point2DList GetRightFaceMainBarPosition()
		{
			Point2DList ptResult = GetMainBarPositionRotated();
			Point2D lt = ptResult.Xmax;
			for (int i = ptResult.Count - 1; i >= 0; i--)
			{
				if (Constants.Lessthan(ptResult[i].x, lt.x))
				{
					ptResult.RemoveAt(i);
				}
			}
			return ptResult;
		}

		protected Point2DList GetBackFaceMainBarPosition()
		{
			Point2DList ptResult = GetMainBarPositionRotated();
			// The side-face bars are recomputed here to find where the side faces end vertically.
			Point2DList ptTemp = Utils.Concat(GetLeftFaceMainBarPosition(), GetRightFaceMainBarPosition());
			Point2D lt = ptTemp.Ymax;
			for (int i = ptResult.Count - 1; i >= 0; i--)
			{
				// Drops any bar at or below the highest side-face bar. In the four-bar example the
				// side bars both have y 0, so only (0,r) stays.
				if (Constants.EqualLessthan(ptResult[i].y, lt.y))
				{
					ptResult.RemoveAt(i);
				}
			}
			return ptResult;
		}

		protected Point2DList GetFrontFaceMainBarPosition()
		{
			Point2DList ptResult = GetMainBarPositionRotated();
			Point2DList ptTemp = Utils.Concat(GetLeftFaceMainBarPosition(), GetRightFaceMainBarPosition());
			Point2D lt = ptTemp.Ymin;
			for (int i = ptResult.Count - 1; i >= 0; i--)
			{
				// Drops any bar at or above the lowest side-face bar, leaving only those strictly
				// below it, such as (0,-r).
				if (Constants.EqualGreaterthan(ptResult[i].y, lt.y))
				{
					ptResult.RemoveAt(i);
				}
			}
			return ptResult;
		}
	
		protected Point2DList GetMainBarPositionRotated()
		{
			return GetRotatedList(GetMainBarPosition());
		}

		protected string GetMainBarDia()
		{
			return _secRebarCircle.MainBar.Dia;
		}

		protected string GetMainBarGrade()
		{
			return _secRebarCircle.MainBar.Grade;
		}

		protected string GetConcGrade()
		{
			return "M20";
		}
	}
}
