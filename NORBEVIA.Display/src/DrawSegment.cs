/*
 * A drawable segment from a start point to an end point, with a line type and an arc flag, plus a
 * list type that builds and appends segments in one call. Every constructor chains to the
 * parameterless one, so Spt, Ept and Arc start as default objects and LineType starts at 0 before
 * any arguments are applied.
 */
using System.Collections.Generic;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	public class DrawSegmentList : List<DrawSegment>
	{
		public void Add(Point2D s, Point2D e, short lt)
		{
			DrawSegment dSegment = new DrawSegment(s, e, lt);
			Add(dSegment);
		}
		public void Add(Point2D s, Point2D e, bool isArc, short lt)
		{
			DrawSegment dSegment = new DrawSegment(s, e, isArc, lt);
			Add(dSegment);
		}
	}
	public class DrawSegment
	{
		bool _isArc;
		Point2D _spt;
		Point2D _ept;
		short _ltype;
		Arc2D _arc;
		public bool IsArc
		{
			get { return _isArc; }
			set { _isArc = value; }
		}
		public Point2D Spt
		{
			get { return _spt; }
			set { _spt = value; }
		}
		public Point2D Ept
		{
			get { return _ept; }
			set { _ept = value; }
		}
		public short LineType
		{
			get { return _ltype; }
			set { _ltype = value; }
		}
		public Arc2D Arc
		{
			get { return _arc; }
			set { _arc = value; }
		}

		public DrawSegment()
		{
			_spt = new Point2D();
			_ept = new Point2D();
			_ltype = 0;
			_arc = new Arc2D();
		}

		public DrawSegment(Point2D s, Point2D e) : this()
		{
			_spt = s;
			_ept = e;
		}
		public DrawSegment(Point2D s, Point2D e, short lt) : this()
		{
			_spt = s;
			_ept = e;
			_ltype = lt;
		}
		/// <summary>
		/// For an arc, the third point of Arc2D lies off the chord's midpoint, perpendicular to the
		/// chord, at a third of the chord length. For example, s=(0,0) and e=(6,0) give midpoint
		/// (3,0), ldelta (3,0) turned by RotateR90, and an offset of 2.
		/// </summary>
		public DrawSegment(Point2D s, Point2D e, bool isArc, short lt) : this()
		{
			_spt = s;
			_ept = e;
			_isArc = isArc;
			_ltype = lt;

			if (isArc)
			{
				double linedist = s.GetDistance(e);
				Point2D center = (s + e)/2;
				Vector2D ldelta = new Vector2D(center, e);
				ldelta = ldelta.RotateR90;
				Point2D modpoint = Geo2D.GetMovePointInLine(center, center + ldelta.ToPoint2D, linedist / 3);
				_arc = new Arc2D(s, modpoint, e);
			}
		}
	}
}
