/*
 * Holds a vertical member's plan outline as a list of 2D points kept in step with a list of
 * integer display options, where option i belongs to the stretch that starts at point i. The
 * constructor looks up the member's node and bar section through DBManager and passes them to the
 * virtual MakePointLists to build the points. Crossing points with an upper member's segments or
 * arcs are inserted into the outline, and a caller-held list of crossing indices is shifted so it
 * stays valid. ModifyDispOptionIntoVisibility then marks the ranges between crossings as visible
 * or hidden. The drawing helpers map coordinates as (value - myP) * scale + addVal, and the
 * outline getters pick points by section-shape code. For circular shapes, point 0 is treated as
 * the centre and the later points as rim points.
 */
using System;

using System.Drawing;
using System.Collections.Generic;
using System.Linq;

using MiviTro.Geometry;
using VDrawI5;
using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;


using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;

using DrawLib;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
	/// <summary>
	/// Class for VCad Member Drawing
	/// </summary>
	public class AbsDrawPlanVerticalMember
	{
#region Declarations
		/// <summary>
		/// Entity this outline was built from; the constructor reads its NodeID, TopNodeID, IsSlope
		/// and SecID.
		/// </summary>
		protected VcEntity              _abstractEntity = null;
		protected int                   _memberKey;
		/// <summary>
		/// Point list kept parallel to _dispOptionList: every Add, Insert and RemoveAt in this
		/// class changes both lists at the same index, so their counts stay equal.
		/// </summary>
		protected Point2DList           _ptList;
		protected T_Int_List            _dispOptionList;
		/// <summary>
		/// Compared with "S" in GetOutLinePointsOnlySteel when isDetail is true, so it must be set
		/// before that call because Equals is called on it.
		/// </summary>
		protected string				  _materialType;
		
		/// <summary>
		/// Section type read from the bar section; with material "S", a value of 4 makes the
		/// detailed steel outline use GetPtListAll.
		/// </summary>
		protected int					  _sType;
		/// <summary>
		/// Section-shape code from the bar section. It selects the circle tests and the outline
		/// switches, and it stays null when the constructor finds no node or section.
		/// </summary>
		protected string                _sectionShape;
#endregion //Decalrations


#region Properties
		public VcEntity AbstractEntity
		{
			set { _abstractEntity = value; }
			get { return _abstractEntity; }
		}
		public string SectionShape
		{
			get { return _sectionShape; }
		}
		/// <summary>
		/// The setter swaps the point list without touching the option list, so the caller must
		/// keep both counts equal.
		/// </summary>
		public Point2DList PointList
		{
			set { _ptList = value; }
			get { return _ptList; }
        }

		/// <summary>
		/// The setter swaps the option list without touching the point list, so its length must
		/// match PointList.
		/// </summary>
		public T_Int_List DisplayOptionList
		{
			set { _dispOptionList = value; }
			get { return _dispOptionList; }
		}
		public int MemberKey
		{
			set { _memberKey = value; }
			get { return _memberKey; }
		}
		public string MaterialType // C RC S
		{
			set { _materialType = value; }
			get { return _materialType; }
		}
#endregion // Properties

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public AbsDrawPlanVerticalMember()
		{
			// Both lists start empty, so Add and Insert work on an object made by either
			// constructor even when no section was found.
			_ptList = new Point2DList();
			_dispOptionList = new T_Int_List();
		}

		/// <summary>
		/// 아이디와 VcEntity에서 평면을 표현하는 Line List만 입력으로 받는다.
		/// </summary>
		public AbsDrawPlanVerticalMember(int columnKey, VcEntity col, bool isDownward) 
			: this()
		{
			// The key and entity are stored before the database lookup, so they are set even when
			// no points are built.
			MemberKey = columnKey;
			AbstractEntity = col;

			BarSection bSec = null;
			// Points are built only when both the node and the bar section exist. Otherwise both
			// lists stay empty and _sectionShape stays null.
			if(DBManager.Instance.ExistNode(col.NodeID) && DBManager.Instance.ExistBarSection(col.SecID))
			{
				Node node = new Node();
				// A sloped member that is not viewed downward is placed at its top node; every
				// other case uses NodeID. For example, IsSlope true with isDownward false gives
				// TopNodeID.
				int nodeID = (col.IsSlope && !isDownward) ? col.TopNodeID : col.NodeID;
				DBManager.Instance.GetNode(nodeID, ref node);
				DBManager.Instance.GetBarSection(col.SecID, ref bSec);

				_sType = bSec.SType;
				_sectionShape = bSec.Shape;

				// MakePointLists is virtual and does nothing here. Because C# dispatches virtual
				// calls made in a base constructor, a derived override runs before the derived
				// constructor's body.
				MakePointLists(bSec, node);				
			}
		}

		#endregion  // Constructors

#region Operators
		/// <summary>
		/// Add a point with a display option as NONE.
		/// </summary>
		/// <param name="pt">Target Point</param>
		public void Add(Point2D pt)
		{
			// Points added this way carry AbstractDrawMember.NONE until a visibility pass changes
			// them.
			Add(pt, AbstractDrawMember.NONE);
		}

		/// <summary>
		/// Add a point with a specific display option.
		/// </summary>
		/// <param name="pt">Target Point</param>
		/// <param name="option">Display option</param>
		public virtual void Add(Point2D pt, int option)
		{
			// Point and option are appended together so index i in one list always matches index i
			// in the other.
			_ptList.Add(pt);
			_dispOptionList.Add(option);
		}

		/// <summary>
		/// Removes the point at the specified position
		/// </summary>
		/// <param name="index">Target Index</param>
		public void RemoveAt(int index)
		{
			_ptList.RemoveAt(index);
			_dispOptionList.RemoveAt(index);
		}

		/// <summary>
		/// Inserts the point into the specified position.
		/// </summary>
		/// <param name="index">Target position</param>
		/// <param name="pt">Target Point</param>
		public virtual void Insert(int index, Point2D pt)
		{
			// A negative index is ignored. An index above Count fails in _ptList.Insert before the
			// option list is touched.
			if(index < 0) return;

			_ptList.Insert(index, pt);
			// The new point takes the option of the point before it, so both halves of a split
			// stretch keep its visibility. Example: options [V,H,V] with Insert(2, p) become
			// [V,H,H,V]. At index 0, the old option 0 is read, because the argument is evaluated
			// before the option list's Insert; on an empty list that read fails.
			_dispOptionList.Insert(index, _dispOptionList[index-1 < 0 ? index : index-1 ]);
		}

        public virtual int Insert(Point2D insertPt)
        {
            // Circle shapes (by IsCircleShapeRC) insert by angle around the centre, and all others
            // insert by edge. Either way the index where the point sits is returned, or -1.
            return (IsCircleShapeRC()) ? Insert_Circle(insertPt) : Insert_Polygon(insertPt);
        }

        /// <summary>
        /// Point 0 is used as the centre by the circle insertion and boundary code, so at least one
        /// point must exist.
        /// </summary>
        public Point2D CenterPoint
        {
            get
            {
                return _ptList[0];
            }
        }

        /// <summary>
        /// Walks every closed edge i→nxt, including the wrap edge from the last point back to point
        /// 0.
        /// </summary>
        private int Insert_Polygon(Point2D insertPt)
        {
            for (int i = 0; i < _ptList.Count; i++)
            {
                Point2D cur1 = _ptList[i];
                int nxt = ((i + 1) < _ptList.Count) ? i + 1 : 0;
                Point2D cur2 = _ptList[nxt];

                // When Is_InLine2D accepts the point for this edge, the point is inserted between
                // cur1 and cur2.
                if (Geo2D.Is_InLine2D(cur1, cur2, insertPt))
                {
                    if (nxt != 0)
                    {
                        // Insert(nxt, …) gives the new point the option of cur1, the edge it
                        // splits.
                        Insert(nxt, insertPt);
                    }
                    else
                    {
                        // On the wrap edge the point is appended after the last point instead of
                        // at index 0. Example: for a 4-point outline and a point on edge 3→0, it
                        // lands at index 4 with point 3's option, and 4 is returned.
                        nxt = _ptList.Count;
                        Add(insertPt, _dispOptionList[_dispOptionList.Count - 1]);
                    }
                    return nxt;
                }
                else if (Geo2D.Is_OnLine2D(cur1, cur2, insertPt))
                {
                    // 좌표가 겹치는 경우
                    if (cur1.Equals(insertPt, 1e-05))
                        return i;
                    // When only Is_OnLine2D accepts the point, nothing is inserted. Index i is
                    // returned if the point equals cur1 within 1e-05, otherwise nxt.
                    return nxt;
                }
            }
            // -1 means no edge took the point and both lists are unchanged.
            return -1;
        }

        private int Insert_Circle(Point2D insertPt)
        {
            if (_ptList.Count < 3)
            {
                // With fewer than 3 points (the centre and at most one rim point), the point is
                // appended with option 1. This needs at least two option entries to exist.
                Add(insertPt, _dispOptionList[1]);
                return _ptList.Count - 1;
            }

            double baseRad, insertedRad, rad1, rad2;
            // Angles are measured from the first rim point, point 1. insertedRad gets 2π added
            // when negative, so it is never below zero relative to that base.
            baseRad = (_ptList[1] - CenterPoint).GetRad2PI;
            insertedRad = (insertPt - CenterPoint).GetRad2PI - baseRad;
            if (insertedRad < 0.0) insertedRad = 2 * Math.PI + insertedRad;

            rad1 = 0.0; rad2 = 0.0;
            // Walks rim points 1..Count-1 as arcs i→next, with next wrapping back to 1. rad1 holds
            // the previous rim angle, so the search relies on the rim points being in increasing
            // angle order from point 1.
            for (int i = 1; i < _ptList.Count; i++)
            {
                int next = ((i + 1) < _ptList.Count) ? i + 1 : 1;
                rad2 = (_ptList[next] - CenterPoint).GetRad2PI - baseRad;
                // A zero or negative angle gets 2π added, so the wrap back to point 1 counts as 2π
                // and closes the last arc.
                if (rad2 <= 0 || GMU2D.IsZero(rad2))
                    rad2 = 2 * Math.PI + rad2;

                // Worked case: rim points at 0, π/2, π and 3π/2 (indices 1–4), inserting at 3π/4.
                // At i=1 the range (0, π/2) fails; at i=2 the range (π/2, π) holds, so the point
                // is inserted at 3 and 3 is returned. A point at 7π/4 falls in (3π/2, 2π) and is
                // inserted at index 1, which makes it the new base for later calls.
                if (insertedRad > rad1 && insertedRad < rad2)
                {
                    Insert(next, insertPt);
                    return next;
                }
                else
                {
                    Point2D cur = _ptList[next];
                    // An existing rim point equal to insertPt is returned without inserting. This
                    // uses Equals without the 1e-05 tolerance that the polygon path passes.
                    if (cur.Equals(insertPt)) return next;
                    if (_ptList[i].Equals(insertPt)) return i;

                    rad1 = rad2;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same as the int-returning Insert, but reports whether a new point was added.
        /// insertedIndex is set in every case, to the point's position or -1.
        /// </summary>
        public virtual bool Insert(Point2D insertPt, ref int insertedIndex)
        {
            return (IsCircleShapeRC()) ? Insert_Circle(insertPt, ref insertedIndex) : Insert_Polygon(insertPt, ref insertedIndex);
        }

        private bool Insert_Polygon(Point2D insertPt, ref int insertedIndex)
        {
            for (int i = 0; i < _ptList.Count; i++)
            {
                Point2D cur1 = _ptList[i];
                int nxt = ((i + 1) < _ptList.Count) ? i + 1 : 0;
                Point2D cur2 = _ptList[nxt];

                // For each edge, the in-line test is checked before the vertex matches, so an edge
                // earlier in the walk can take the point before a later vertex is compared.
                if (Geo2D.Is_InLine2D(cur1, cur2, insertPt))
                {
                    if (nxt != 0)
                    {
                        Insert(nxt, insertPt);
                    }
                    else
                    {
                        nxt = _ptList.Count;
                        Add(insertPt, _dispOptionList[_dispOptionList.Count - 1]);
                    }
                    insertedIndex = nxt;
                    return true;
                }
                else if (cur1.Equals(insertPt, 1e-05))
                {
                    insertedIndex = i;
                    // false with a valid index means the point already existed, so callers must
                    // not shift stored indices for it.
                    return false;
                }
                else if (cur2.Equals(insertPt, 1e-05))
                {
                    insertedIndex = nxt;
                    return false;
                }
            }
            insertedIndex = -1;
            return false;
        }

        private bool Insert_Circle(Point2D insertPt, ref int insertedIndex)
        {
            if (_ptList.Count < 3)
            {
                // Same short-list rule as Insert_Circle: with fewer than three points the point is
                // appended using option 1 and counts as a new insertion.
                Add(insertPt, _dispOptionList[1]);
                insertedIndex = _ptList.Count - 1;
                return true;
            }

            double baseRad, insertedRad, rad1, rad2;
            baseRad = (_ptList[1] - CenterPoint).GetRad2PI;
            insertedRad = (insertPt - CenterPoint).GetRad2PI - baseRad;
            if (insertedRad < 0.0) insertedRad = 2 * Math.PI + insertedRad;

            rad1 = 0.0; rad2 = 0.0;
            for (int i = 1; i < _ptList.Count; i++)
            {
                int next = ((i + 1) < _ptList.Count) ? i + 1 : 1;
                rad2 = (_ptList[next] - CenterPoint).GetRad2PI - baseRad;
                if (rad2 <= 0 || GMU2D.IsZero(rad2))
                    rad2 = 2 * Math.PI + rad2;

                // The angle search matches Insert_Circle; only the reporting differs, with true
                // meaning a point was actually inserted at next.
                if (insertedRad > rad1 && insertedRad < rad2)
                {
                    Insert(next, insertPt);
                    insertedIndex = next;
                    return true;
                }
                else
                {
                    Point2D cur = _ptList[next];
                    if (cur.Equals(insertPt))
                    {
                        insertedIndex = next;
                        return false;
                    }
                    if (_ptList[i].Equals(insertPt))
                    {
                        insertedIndex = i;
                        return false;
                    }

                    rad1 = rad2;
                }
            }
            insertedIndex = -1;
            return false;
        }
        #region CalcIntersectPtAndInsert
        protected void CalcIntersectPtAndInsert(Point2D upPt1, Point2D upPt2, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            // The branch follows IsCircleShapeRC, the same test Insert uses, so the two paths
            // agree on the shape.
            if(!IsCircleShapeRC())
                CalcIntersectPtAndInsert_Polygon(upPt1, upPt2, p1, p2, ref crossPtIndexList);
            else
                CalcIntersectPtAndInsert_Circle(upPt1, upPt2, p1, p2, ref crossPtIndexList);
        }

        protected void CalcIntersectPtAndInsert(Arc2D upArc, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            if (!IsCircleShapeRC())
                CalcIntersectPtAndInsert_Polygon(upArc, p1, p2, ref crossPtIndexList);
            else
                CalcIntersectPtAndInsert_Circle(upArc, p1, p2, ref crossPtIndexList);
        }

        /// <summary>
        /// Intersects the upper member's segment with outline edge p1–p2. If they cross, the
        /// crossing point is inserted and its index is recorded.
        /// </summary>
        private void CalcIntersectPtAndInsert_Polygon(Point2D upPt1, Point2D upPt2, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            int index = -1;
            bool isInserted = false;
            Point2D crossPt = default(Point2D);

            if (GetIntersectPoint2D(upPt1, upPt2, p1, p2, ref crossPt))
            {
                isInserted = Insert(crossPt, ref index);
                if (index > -1)
                {
                    // When a new point went in at index, every stored crossing index at or above
                    // it now refers to a point shifted one place right, so it is raised by one.
                    // Example: [2,5] with a new point at 3 becomes [2,6,3].
                    if (isInserted)
                    {
                        for (int i = 0; i < crossPtIndexList.Count; i++)
                        {
                            if (crossPtIndexList[i] >= index)
                                crossPtIndexList[i] = crossPtIndexList[i] + 1;
                        }
                    }
                    // The index is appended even when the point already existed, so the same index
                    // can appear twice in the list.
                    crossPtIndexList.Add(index);
                }
            }
        }

        /// <summary>
        /// Same bookkeeping as the segment version, but the crossing comes from the upper arc
        /// against outline segment p1–p2.
        /// </summary>
        private void CalcIntersectPtAndInsert_Polygon(Arc2D upArc, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            int index = -1;
            bool isInserted = false;
            Point2D crossPt = default(Point2D);

            if (GetIntersectPoint2D(upArc, p1, p2, ref crossPt))
            {
                isInserted = Insert(crossPt, ref index);
                if (index > -1)
                {
                    if (isInserted)
                    {
                        for (int i = 0; i < crossPtIndexList.Count; i++)
                        {
                            if (crossPtIndexList[i] >= index)
                                crossPtIndexList[i] = crossPtIndexList[i] + 1;
                        }
                    }
                    crossPtIndexList.Add(index);
                }
            }
        }

        private void CalcIntersectPtAndInsert_Circle(Point2D upPt1, Point2D upPt2, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            int index = -1;
            bool isInserted = false;
            Point2D crossPt = default(Point2D);

            Point2D center = CenterPoint;
            Arc2D lineArc = new Arc2D(center.x, CenterPoint.y, p1, p2);

            // The crossing is found between the two straight segments. The insertion then goes
            // through Insert, which takes the angle-based circle path here.
            if (GetIntersectPoint2D(upPt1, upPt2, p1, p2, ref crossPt))
            {
                isInserted = Insert(crossPt, ref index);
                if (index > -1)
                {
                    if (isInserted)
                    {
                        for (int i = 0; i < crossPtIndexList.Count; i++)
                        {
                            if (crossPtIndexList[i] >= index)
                                crossPtIndexList[i] = crossPtIndexList[i] + 1;
                        }
                    }
                    crossPtIndexList.Add(index);
                }
            }
        }

        private void CalcIntersectPtAndInsert_Circle(Arc2D upArc, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            int index = -1;
            bool isInserted = false;
            Point2D crossPt = default(Point2D);

            Point2D center = CenterPoint;
            // An arc is built from the centre coordinates and p1, p2, so the upper arc can be
            // crossed with the circular outline piece through GetArcArcCross.
            Arc2D lineArc = new Arc2D(center.x, CenterPoint.y, p1, p2);

            if (GetIntersectPoint2D(upArc, lineArc, ref crossPt))
            {
                isInserted = Insert(crossPt, ref index);
                if (index > -1)
                {
                    if (isInserted)
                    {
                        for (int i = 0; i < crossPtIndexList.Count; i++)
                        {
                            if (crossPtIndexList[i] >= index)
                                crossPtIndexList[i] = crossPtIndexList[i] + 1;
                        }
                    }
                    crossPtIndexList.Add(index);
                }
            }
        }
        #endregion  // CalcIntersectPtAndInsert

        /// <summary>
        /// 하부부재 선분에 교차점이 존재하는 경우 그부분 가시성 Display Option을 변경한다.
        /// isBoundary true : Visible, false : Hidden
        /// 교차점이 Point List에 INSERT됨.
        /// </summary>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="isBoundary"></param>
        public virtual void ModifyDispOptionIntoVisibility(int startIndex, int endIndex, bool isBoundary)
		{
			// A negative index, such as the -1 from a failed insertion, leaves every option
			// unchanged.
			if(startIndex < 0 || endIndex < 0) return;

			int option = (isBoundary == true) ? AbstractDrawMember.VISIBLE : AbstractDrawMember.HIDDEN;

			// For a forward range, options start..end-1 are set; the option at endIndex belongs to
			// the next stretch and is kept.
			if(startIndex < endIndex)
			{
				for(int i = startIndex; i < endIndex; i++)
				{
                    DisplayOptionList[i] = option;// 시작부터 EndIndex까지 모두 변경
				}
			}
			else
			{
				// When startIndex > endIndex, the range wraps around the closed outline. Example:
				// with Count 6, start 4 and end 2, options 4, 5, 0 and 1 change. Equal indices
				// change nothing.
				if(endIndex != startIndex)
				{
					// startIndex~ Point 맨 마지막 점까지
					for(int i = startIndex; i < DisplayOptionList.Count; i++)
						DisplayOptionList[i] = option;

					// 첫째 점~ endIndex 까지
					for(int i = 0; i < endIndex; i++)
						DisplayOptionList[i] = option;
				}
			}
		}
#endregion // Operators

#region Drawing

        protected double TransCoord(double val, double myP, double scale, double addVal)
        {
            // Example: val 1200, myP 1000, scale 0.01, addVal 50 gives (200 * 0.01) + 50 = 52.
            return (val - myP) * scale + addVal;
        }

        #region Translated Coordinate Drawing


        /// <summary>
        /// Index 0 of myP, scale and addVal is used for x and index 1 for y, in every helper below.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                       TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]),
                       lineType, lineTypeScale);
        }
        /// <summary>
        /// Also returns the two mapped endpoints, in drawing coordinates, in start–end order.
        /// </summary>
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, out Point2D[] scaledPts, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            Point2D ps = new Point2D(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]));
            Point2D pe = new Point2D(TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]));
            DA.DrawLine(ps.x, ps.y, pe.x, pe.y, lineType, lineTypeScale);
            scaledPts = new Point2D[2] { ps, pe };
        }
        protected void DrawLineAsTranslatedCoord(VCadDrawTool DA, Point2D s, Point2D e, double[] myP, double[] scale, double[] addVal)
        {
            DA.DrawLine(TransCoord(s.x, myP[0], scale[0], addVal[0]), TransCoord(s.y, myP[1], scale[1], addVal[1]),
                       TransCoord(e.x, myP[0], scale[0], addVal[0]), TransCoord(e.y, myP[1], scale[1], addVal[1]));
        }


        /// <summary>
        /// The radius is scaled by scale[0] only, so a circle stays round even when the x and y
        /// scales differ.
        /// </summary>
        protected void DrawCircleAsTranslatedCoord(VCadDrawTool DA, Point2D center, double radius, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            DA.DrawCircle(TransCoord(center.x, myP[0], scale[0], addVal[0]), TransCoord(center.y, myP[1], scale[1], addVal[1]), radius * scale[0],
                           lineType, lineTypeScale);
        }

        /// <summary>
        /// Centre, start and end points are each mapped separately; the arc's sweep is left to
        /// DA.DrawArc.
        /// </summary>
        protected void DrawArcAsTranslatedCoord(VCadDrawTool DA, Point2D center, Point2D spt, Point2D ept, double[] myP, double[] scale, double[] addVal, short lineType, double lineTypeScale)
        {
            DA.DrawArc(TransCoord(center.x, myP[0], scale[0], addVal[0]), TransCoord(center.y, myP[1], scale[1], addVal[1]),
                       TransCoord(spt.x, myP[0], scale[0], addVal[0]), TransCoord(spt.y, myP[1], scale[1], addVal[1]),
                       TransCoord(ept.x, myP[0], scale[0], addVal[0]), TransCoord(ept.y, myP[1], scale[1], addVal[1]),
                       lineType, lineTypeScale);
        }
        #endregion
#endregion // Drawing
#region Compare
        /// <summary>
        /// 분석 모델로 판단하여 해당 축 선의 이름으로 하부에서 판단
        /// </summary>
        public string XY
        {
            // Returns ToString(), so the text is whatever the runtime type's ToString gives.
            get { return this.ToString(); }
        }
        /// <summary>
        /// 입력 List안에 속하면 true, 속하지 않으면 false
        /// </summary>
        /// <param name="compareList"></param>
        /// <returns></returns>
        public bool IsEqualSize(Point2DList compareList)
        {
            // True only when every own point passes Geo2D.Is_OnLine2D against compareList; an
            // empty point list returns true.
            bool ret = true;
            for (int i = 0; i < _ptList.Count; i++)
                ret = ret && Geo2D.Is_OnLine2D(compareList, _ptList[i], true);
            return ret;
        }
#endregion // Compare
#region Virtual Functions
        /// <summary>
        /// 단면 정보로 부터 Point에 대한 정보 List를 구해내는 역할.
        /// </summary>
        /// <param name="barSec">단면 정보</param>
        /// <param name="pt">Node 정보</param>
        protected virtual void MakePointLists(BarSection barSec, Node pt) { }

        /// <summary>
        /// This and the ptListIndex-based overloads below do nothing here and return false where a
        /// result is needed, so calling them on this base class has no effect.
        /// </summary>
        protected virtual void CalcIntersectPtAndInsert(int ptListIndex, Point2D upPt1, Point2D upPt2, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList) { }

        /// <summary>
        /// 해당 Point List 정보에서 지정 Index에 지정 Point List를 끼워 넣음.
        /// </summary>
        /// <param name="ptListIndex">Point List를 판단할 Index</param>
        /// <param name="index">끼워 넣을 위치</param>
        /// <param name="pt">끼워 넣을 Point List</param>
        public virtual void Insert(int ptListIndex, int index, Point2D pt) { }

        /// <summary>
        /// 해당 Point List 정보에서 지정 Index에 지정 Point List를 끼워 넣음.
        /// </summary>
        /// <param name="ptListIndex">Point List를 판단할 Index</param>
        /// <param name="pt">끼워 넣을 Point List</param>
        public virtual bool Insert(int ptListIndex, Point2D pt, ref int insertedIndex) { return false; }

        /// <summary>
        /// 해당 Point List 정보에서 지정 Index에 지정 Point List를 끼워 넣음.
        /// </summary>
        /// <param name="insertPt">끼워 넣을 Point List</param>
        /// <param name="insertedIndex">끼워 넣을 Point List</param>
        /// <param name="insertedtPtListIndex">끼워 넣을 Point List가 위치할 부분 List</param>
        public virtual bool Insert(Point2D insertPt, ref int insertedtPtListIndex, ref int insertedIndex) { return false; }

        /// <summary>
        /// 지정된 부분리스트와 그 안의 정보를 제거한다.
        /// </summary>
        /// <param name="ptListIndex">판단될 리스트</param>
        /// <param name="index">지워질 정보</param>
        public virtual void RemoveAt(int ptListIndex, int index) { }

        /// <summary>
        /// 상부부재를 포함하여 하부부재 Point 정보에 각각의 POINT에 대하여 그 가시성을 정보를 각각 Display Option에 부여함.
        /// </summary>
        /// <param name="isCircleShape">원형 단면 여부</param>
        /// <param name="upCol">상부부재 Polyline</param>
        public virtual void CalcVisibleHiddenLineFromColumn(bool isCircleShape, Point2DList upCol) { }

        /// <summary>
        /// 상부 부재의 선 중 일부만 계산적용 하기 위함.
        /// </summary>
        /// <param name="isCircleShape"></param>
        /// <param name="upCol"></param>
        /// <param name="fromOption"></param>
        /// <param name="toOption"></param>
        public virtual void CalcVisibleHiddenLineFromColumn(bool isCircleShape, Point2DList upCol, int fromOption, int toOption) { }

        /// <summary>
        /// 하부부재 선분에 교차점이 존재하는 경우 그부분 가시성 Display Option을 변경한다.
        /// isBoundary true : Visible, false : Hidden
        /// 교차점이 Point List에 INSERT됨.
        /// </summary>
        /// <param name="ptListIndex">Display Option List Index</param>
        /// <param name="startIndex">시작점</param>
        /// <param name="endIndex">EndPoint</param>
        /// <param name="isBoundary">Visible or Hidden</param>
        public virtual void ModifyDispOptionIntoVisibility(int ptListIndex, int startIndex, int endIndex, bool isBoundary) { }

        public virtual void ModifyAllDisplayOption(int option) { }
        internal virtual bool IsAllDisplayOptionNone()
        {
            // Returns true when every option is NONE, including when the list is empty.
            foreach (int val in _dispOptionList)
            {
                if (val != AbstractDrawMember.NONE)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 해당 Point List 정보에서 지정 Index에 지정 Point List를 끼워 넣음.
        /// </summary>
        /// <param name="ptListIndex"></param>
        /// <param name="pt">끼워 넣을 Point List</param>
        /// <param name="option">Display Option</param>
        public virtual void Add(int ptListIndex, Point2D pt, int option) { }

        /// <summary>
        /// 내 자신의 중심점, x,y 축 전체 크기 스케일, 위치이동 정보를 받아 그것을 만족시키는 좌표정보를 그림으로 나타냄.
        /// </summary>
        /// <param name="da">DrawLine Tool</param>
        /// <param name="myP">내 자신의 평면상 중심점</param>
        /// <param name="scale">X축, Y축 전체 스케일</param>
        /// <param name="addVal">그림의 이동되는 X,Y축 거리</param>
        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal) { }

        /// <summary>
        /// 내 자신의 중심점, x,y 축 전체 크기 스케일, 위치이동 정보를 받아 그것을 만족시키는 좌표정보를 그림으로 나타냄.
        /// </summary>
        /// <param name="da">DrawLine Tool</param>
        /// <param name="myP">내 자신의 평면상 중심점</param>
        /// <param name="scale">X축, Y축 전체 스케일</param>
        /// <param name="addVal">그림의 이동되는 X,Y축 거리</param>
        public virtual void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
        }

        /// <summary>
        /// 내 자신의 중심점, x,y 축 전체 크기 스케일, 위치이동 정보를 받아 그것을 만족시키는 Text 정보를 그림으로 나타냄.
        /// </summary>
        /// <param name="groupName">부재 명</param>
        /// <param name="da">DrawLine Tool</param>
        /// <param name="myP">내 자신의 평면상 중심점</param>
        /// <param name="scale">X축, Y축 전체 스케일</param>
        /// <param name="addVal">그림의 이동되는 X,Y축 거리</param>
        /// <param name="locPerpDistFactor">TEXT의 Location 정보</param>
        /// <param name="textStyle">TEXT 타입</param>
        public void DrawText(string groupName, bool isCadDrawing, VCadDrawTool da, double[] myP, double[] scale, double[] addVal,
                             double locPerpDistFactor, TextStyle textStyle, TextLayerStyle layerStyle)
        {
            // bd is [minX, minY, maxX, maxY] from GetBoundary, which matches the corner picks
            // below.
            double[] bd = GetBoundary();
            // symLoc and x, y keep these defaults when the configured name location is none of the
            // four corners, so the text is then placed at (0, 0).
            int symLoc = 11;
            double x = 0.0, y = 0.0;

            // Both offsets are scaled by locPerpDistFactor and added after TransCoord, so they are
            // in drawing units, not model units.
            double distX = ParaManager.Instance.PlanStyle.ColumnNameLocation.Distance_X * locPerpDistFactor;
            double distY = ParaManager.Instance.PlanStyle.ColumnNameLocation.Distance_Y * locPerpDistFactor;

            switch (ParaManager.Instance.PlanStyle.ColumnNameLocation.NameLocation)
            {
                //
                //              bd[3]
                //                *
                // bd[0]  *                 * bd[2]
                //                *
                //              bd[1]  
                //
                case VtEntityNameLocation.RIGHT_TOP:
                    x = TransCoord(bd[2], myP[0], scale[0], addVal[0]) + distX;
                    y = TransCoord(bd[3], myP[1], scale[1], addVal[1]) + distY;
                    symLoc = 11;
                    break;
                case VtEntityNameLocation.LEFT_TOP:
                    x = TransCoord(bd[0], myP[0], scale[0], addVal[0]) - distX;
                    y = TransCoord(bd[3], myP[1], scale[1], addVal[1]) + distY;
                    symLoc = 31;
                    break;
                case VtEntityNameLocation.LEFT_BOTTOM:
                    x = TransCoord(bd[0], myP[0], scale[0], addVal[0]) - distX;
                    y = TransCoord(bd[1], myP[1], scale[1], addVal[1]) - distY;
                    symLoc = 34;
                    break;
                case VtEntityNameLocation.RIGHT_BOTTOM:
                    x = TransCoord(bd[2], myP[0], scale[0], addVal[0]) + distX;
                    y = TransCoord(bd[1], myP[1], scale[1], addVal[1]) - distY;
                    symLoc = 14;
                    break;
            }

            // Non-CAD drawing writes three layered texts; CAD drawing writes only the group name.
            if (!isCadDrawing)
            {
                DrawPreText(groupName, da, symLoc, x, y, textStyle, layerStyle);
                return;
            }
            DrawCadText( groupName, da, symLoc, x, y, textStyle, myP, scale, addVal);
        }
        private void DrawPreText(string groupName, VCadDrawTool da, int symLoc, double x, double y,  TextStyle textStyle, TextLayerStyle layerStyle)
        {
            // Kind and number are both taken from MemberKey through Const, and the kind picks the
            // layer prefix below.
            int eleType = Const.GetMemberKindFromUniqueID(MemberKey);
            int eleNumber = Const.GetEntityNumFromUniqueID(MemberKey);

            // Example: groupName "C1" with number 12 gives "C1(12)", "C1" and "12".
            string originalText = string.Format("{0}({1})", groupName, eleNumber);
            string unitText = groupName;
            string numText = string.Format("{0}", eleNumber);
            string layerPrefix = string.Empty;
            // Any kind not listed leaves the prefix empty, so the layers are then named only
            // "_pGN", "_pG" and "_pN".
            switch (eleType)
            {
                case 4:
                case 5:
                    layerPrefix = "BEMSPAN";
                    break;
                case 2:
                    layerPrefix = "COLUMN";
                    break;
                case 9:
                    layerPrefix = "BRACE";
                    break;
                case 3:
                case 10:
                    layerPrefix = "WALL";
                    break;
                case 8:
                    layerPrefix = "ISOFOOTING";
                    break;
            }

            double ob = 0;
            // All three texts share one position. Each is drawn right after its layer is added.
            // The combined text's layer is left unfrozen, while the name-only and number-only
            // layers are frozen.
            da.AddLayer(layerPrefix + "_pGN", layerStyle.Color);
            da.DrawText2(originalText, x, y, textStyle.Name, ob, symLoc, textStyle.Ratio, layerStyle.Color);

            vdLayer lyr_pG = da.AddLayer(layerPrefix + "_pG", layerStyle.Color);
            lyr_pG.Frozen = true;
            da.DrawText2(unitText, x, y, textStyle.Name, ob, symLoc, textStyle.Ratio, layerStyle.Color);

            vdLayer lyr_pN = da.AddLayer(layerPrefix + "_pN", layerStyle.Color);
            lyr_pN.Frozen = true;
            da.DrawText2(numText, x, y, textStyle.Name, ob, symLoc, textStyle.Ratio, layerStyle.Color);
        }
        private void DrawCadText(string groupName, VCadDrawTool da, int symLoc, double x, double y, TextStyle textStyle, double[] myP, double[] scale, double[] addVal)
        {
            double ob = 0;
            // Only groupName is written, at the position already computed by DrawText.
            da.DrawText(groupName, x, y, textStyle.Name, ob, symLoc, textStyle.Ratio);
        }

        /// <summary>
        /// 해당 Column의 외곽선 Point 정보를 구해냄.
        /// </summary>
        /// <returns></returns>
        public virtual void GetOutLinePoints(bool isDetail, ref Point2DList ptList)
        {
            // Detailed mode returns the full point list. Rough mode first clears ptList, so the
            // caller must pass a non-null list.
            if (isDetail)
            {
                ptList = _ptList.Clone();
                return;
            }
            
            ptList.Clear();

            // Box-like codes return the whole list; L, C and H take four fixed vertices; T and UDT
            // return an empty list; any other code goes through Geo2D.GetOutlinePoints.
            switch (_sectionShape)
            {
                case "B":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "L":
                    GetOutLinePoints_RoughL(ref ptList);
                    break;
                case "C":
                    GetOutLinePoints_RoughC(ref ptList);
                    break;
                case "H":
                    GetOutLinePoints_RoughH(ref ptList);
                    break;
                case "P":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;
                case "SB":
                    ptList = _ptList.Clone();
                    break;
                case "SR":
                    ptList = _ptList.Clone();
                    break;
                case "RBO":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "RBC":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "RPC":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "RHT":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "RH2T":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "RHB":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "EBC":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "SBSF":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "RPO":
                    GetOutLinePoints_RoughB(ref ptList);
                    break;
                case "CBO":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;
                case "CBC":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;
                case "CPO":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;
                case "CPC":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;
                case "CHB":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;
                case "EPC":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;
                case "SPSF":
                    GetOutLinePoints_RoughP(ref ptList);
                    break;

                case "T":
                    break;
                case "UDT":
                    break;
                    
                default:
                    ptList = Geo2D.GetOutlinePoints(_ptList); 
                    break;
            }
        }
        public void GetOutLinePointsOnlySteel(bool isDetail,ref Point2DList ptList)
        {
            
            if (isDetail)
            {
                // Steel material with _sType 4 uses every sub-list through GetPtListAll; every
                // other case uses steel list 0.
                if (_materialType.Equals("S") && _sType == 4)
                    ptList = GetPtListAll();
                else
                    ptList = GetSteelPtList(0);
                return;
            }

            ptList.Clear();

            // Rough steel outlines take steel list 0 for box and pipe codes and fixed H vertices
            // for RHB and CHB. Multi-part codes merge lists 0–2 or 0–1 and then reduce them with
            // Geo2D.GetOutlinePoints.
            switch (_sectionShape)
            {
                case "RBO":
                    GetOutLinePoints_RoughB_Steel(ref ptList);
                    break;
                case "RBC":
                    GetOutLinePoints_RoughB_Steel(ref ptList);
                    break;
                case "CBO":
                    GetOutLinePoints_RoughB_Steel(ref ptList);
                    break;
                case "CBC":
                    GetOutLinePoints_RoughB_Steel(ref ptList);
                    break;
                case "EBC":
                    GetOutLinePoints_RoughB_Steel(ref ptList);
                    break;
                case "SBSF":
                    GetOutLinePoints_RoughB_Steel(ref ptList);
                    break;
                case "RPO":
                    GetOutLinePoints_RoughP_Steel(ref ptList);
                    break;
                case "RPC":
                    GetOutLinePoints_RoughP_Steel(ref ptList);
                    break;
                case "CPO":
                    GetOutLinePoints_RoughP_Steel(ref ptList);
                    break;
                case "CPC":
                    GetOutLinePoints_RoughP_Steel(ref ptList);
                    break;
                case "EPC":
                    GetOutLinePoints_RoughP_Steel(ref ptList);
                    break;
                case "SPSF":
                    GetOutLinePoints_RoughP_Steel(ref ptList);
                    break;
                case "P":
                    ptList = GetSteelPtList(0);
                    break;
                case "SR":
                    ptList = GetSteelPtList(0);
                    break;
                case "RHB":
                    GetOutLinePoints_RoughH_Steel(ref ptList);
                    break;
                case "CHB":
                    GetOutLinePoints_RoughH_Steel(ref ptList);
                    break;
                case "RH2T":
                    {
                        ptList = GetSteelPtList(0);
                        // In this class GetSteelPtList ignores its index, so merging lists 0, 1
                        // and 2 here repeats the same points before the outline is taken.
                        ptList.AddRange(GetSteelPtList(1));
                        ptList.AddRange(GetSteelPtList(2));
                        ptList = Geo2D.GetOutlinePoints(ptList);
                    }
                    break;
                case "RHT":
                    {
                        ptList = GetSteelPtList(0);
                        ptList.AddRange(GetSteelPtList(1));
                        ptList = Geo2D.GetOutlinePoints(ptList);
                    }
                    break;
                case "2C":
                case "2L":
                    {
                        ptList = GetSteelPtList(0);
                        ptList.AddRange(GetSteelPtList(1));
                        ptList = Geo2D.GetOutlinePoints(ptList);
                    }
                    break;

                default: 
                    {
                        ptList = GetSteelPtList(0);
                        
                        ptList = Geo2D.GetOutlinePoints(ptList); 
                    }
                    break;
            }
        }


        public virtual Point2DList GetPtList(int ptListIndex)
        {
            // All three getters here return _ptList.Clone() whatever index is passed.
            return  _ptList.Clone();
        }

        public virtual Point2DList GetSteelPtList(int ptListIndex)
        {
            return _ptList.Clone();
        }

        public virtual Point2DList GetPtListAll()
        {
            return _ptList.Clone();
        }
        
        private void GetOutLinePoints_RoughB(ref Point2DList ptList)
        {
            ptList = _ptList.Clone();
        }
        private void GetOutLinePoints_RoughB_Steel(ref Point2DList ptList)
        {
            ptList = GetSteelPtList(0);
        }
        private void GetOutLinePoints_RoughL(ref Point2DList ptList)
        {
            // Needs at least six points. The first corner combines point 0's x with point 2's y,
            // followed by points 3, 4 and 5.
            ptList.Add(new Point2D(_ptList[0].x, _ptList[2].y));
            ptList.Add(_ptList[3]);
            ptList.Add(_ptList[4]);
            ptList.Add(_ptList[5]);
        }

        private void GetOutLinePoints_RoughC(ref Point2DList ptList)
        {
            // Needs at least eight points and takes points 0, 5, 6 and 7.
            ptList.Add(_ptList[0]);
            ptList.Add(_ptList[5]);
            ptList.Add(_ptList[6]);
            ptList.Add(_ptList[7]);
        }

        private void GetOutLinePoints_RoughH(ref Point2DList ptList)
        {
            // Needs at least twelve points and takes points 0, 5, 6 and 11.
            ptList.Add(_ptList[0]);
            ptList.Add(_ptList[5]);
            ptList.Add(_ptList[6]);
            ptList.Add(_ptList[11]);
        }

        private void GetOutLinePoints_RoughH_Steel(ref Point2DList ptList)
        {
            // Replaces the member's own _ptList with steel list 0, leaving the option list as it
            // is, and then takes points 0, 5, 6 and 11 from it.
            _ptList = GetSteelPtList(0);
            ptList.Add(_ptList[0]);
            ptList.Add(_ptList[5]);
            ptList.Add(_ptList[6]);
            ptList.Add(_ptList[11]);
        }
        
        private void GetOutLinePoints_RoughP(ref Point2DList ptList)
        {
            // Reads through PointList, which returns _ptList, so the result matches the RoughB
            // case.
            ptList = PointList.Clone();
        }
        
        private void GetOutLinePoints_RoughP_Steel(ref Point2DList ptList)
        {
            ptList = GetSteelPtList(0);
        }

        /// <summary>
        /// 중심선으로 Line을 Drawing하고자 하는 부재가 필요 시 이 함수를 ReDefine하면 됨.
        /// </summary>
        /// <returns></returns>
        public virtual Point2DList GetContiousLinePoints() { return null; }

        /// <summary>
        /// 원형단면여부
        /// </summary>
        /// <returns></returns>
        public bool IsCircleShapeSteel()
        {
            bool retVal = false;
            
            // The steel and RC circle lists differ: RPC and RPO count as circular here but not in
            // IsCircleShapeRC, while CBO, CBC and CHB count only there.
            switch (SectionShape)
            {
                case "P":
                case "SR":
                case "EPC":
                case "SPSF":
                case "CPO":
                case "CPC":
                case "RPC":
                case "RPO":
                   retVal = true;
                   break;
                default                       :                   
                    break;                
            }
            return retVal;
        }

        /// <summary>
        /// 원형단면여부
        /// </summary>
        /// <returns></returns>
        public bool IsCircleShapeRC()
        {
            // This test decides whether Insert and CalcIntersectPtAndInsert take the angle-based
            // circle path.
            return (SectionShape == "P"	  ||
                   SectionShape == "SR"	  ||
                   SectionShape == "CBO"  ||
                   SectionShape == "CBC"  ||
                   SectionShape == "CPO"  ||
                   SectionShape == "CPC"  ||
                   SectionShape == "CHB"  ||
                   SectionShape == "EPC"  ||
                   SectionShape == "SPSF");
        }

        /// <summary>
        /// 해당 Point List의 포함 여부.
        /// </summary>
        /// <param name="isCircleShape"></param>
        /// <param name="upCol"></param>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static bool IsInsidePoint(bool isCircleShape, Point2DList upCol, Point2D pt)
        {
            // Non-circular upper members use a polygon containment test.
            if (!isCircleShape) return Geo2D.IsInsidePoint(upCol, pt);
            else
            {
                // The radius comes from the first two points only, so upCol needs at least two
                // points.
                double r = upCol[0].GetDistance(upCol[1]);
                // Inside when pt is no farther from the centre upCol[0] than the rim point upCol[1].
                return pt.GetDistance(upCol[0]) <= r;
            }
        }

        /// <summary>
        /// 미리 계산된 두 선의 교차점이 upPt1 과 upPt2의 한성분에 위치한 점인지 판단함.
        /// </summary>
        /// <param name="upPt1"></param>
        /// <param name="upPt2"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="crossPt"></param>
        /// <returns></returns>
        public static bool GetIntersectPoint2D(Point2D upPt1, Point2D upPt2, Point2D p1, Point2D p2, ref Point2D crossPt)
        {
            // Returns whatever Geo2D.GetLineIntersectPoint2D reports for the two segments, with
            // crossPt filled through ref.
            return Geo2D.GetLineIntersectPoint2D(upPt1, upPt2, p1, p2, ref crossPt);
        }

        /// <summary>
        /// 직선과 곡선의 교차점 위치를 구함.
        /// </summary>
        /// <param name="arc">해당 호</param>
        /// <param name="p1">해당 선 끝</param>
        /// <param name="p2">해당 선 시작</param>
        /// <param name="crossPt">교차점 위치 반환</param>
        /// <returns></returns>
        public static bool GetIntersectPoint2D(Arc2D arc, Point2D p1, Point2D p2, ref Point2D crossPt)
        {
            Point2D dummy;
            // GetSegArcCross returns a crossing count. Only the second out point is kept, and the
            // first is discarded.
            int cnt = Geo2D.GetSegArcCross(p1, p2, arc, out dummy, out crossPt);
            return cnt > 0;
        }

        public static bool GetIntersectPoint2D(Arc2D upArc, Arc2D arc, ref Point2D crossPt)
        {
            Point2D dummy;
            // Same rule for two arcs: the second out point is kept, and any positive count means a
            // crossing.
            int cnt = Geo2D.GetArcArcCross(upArc, arc, out dummy, out crossPt);
            return cnt > 0;
        }
        /// <summary>
        /// 해당 Column의 KeyPoints에 의한 Boudary에 대한 Member를 구한다.
        /// </summary>
        /// <returns></returns>
        public virtual double[] GetBoundary()
        {
            // The result is ordered [minX, minY, maxX, maxY]. The ±1e+11 starting values are
            // replaced by any real coordinate; an empty non-circular list returns them as they
            // are.
            double[] gets = { 1e+11, 1e+11, -1e+11, -1e+11 };

            // A shape counts as circular if either the steel or the RC circle test accepts it.
            if (!IsCircleShapeSteel() && !IsCircleShapeRC())
            {
                foreach (Point2D pt in _ptList)
                {
                    if (gets[0] > pt.x) gets[0] = pt.x;
                    if (gets[1] > pt.y) gets[1] = pt.y;

                    if (gets[2] < pt.x) gets[2] = pt.x;
                    if (gets[3] < pt.y) gets[3] = pt.y;
                }
            }
            else
            {
                // 원이라고 가정하고 중심점부터 ++== min,max
                Point2D m_ptc = _ptList[0];
                // The radius is the largest distance from point 0 to the odd-indexed points 1, 3,
                // 5…. Example: centre (0,0) and point 1 at (300,0) give [-300,-300,300,300]. With
                // no point 1, r stays -1e+11.
                double r = -1e+11, r1;
                for (int i = 1; i < _ptList.Count; i += 2)
                {
                    r1 = Geo2D.GetDistance(m_ptc, _ptList[i]);
                    if (r < r1) r = r1;
                }
                gets[0] = m_ptc.x - r;
                gets[1] = m_ptc.y - r;

                gets[2] = m_ptc.x + r;
                gets[3] = m_ptc.y + r;
            }

            return gets;
        }

        /// <summary>
        /// DisplayOption 이나 이외의 설정을 초기화한다.
        /// </summary>
        public virtual void InitialzieMember()
        {
            // Every option is reset to 0; the points are left as they are.
            for (int i = 0; i < _dispOptionList.Count; i++)
                _dispOptionList[i] = 0;
        }

        protected virtual void HighlightHatch(VCadDrawTool DA, Point2DList ptList) { }
#endregion //Virtual Functions
    }
}
