/*
 * Turns a section's flat outline coordinates into a positioned, rotated outer outline plus any
 * inner outlines for one vertical member, keeps a display option per outer edge, and draws the
 * result in plan. MakePointLists fills _ptList, _dispOptionList (every entry 0) and _ptList_in,
 * and must run before anything reads the lists. ModifyAllDisplayOption sets the options. The
 * hidden-line methods then intersect the outline with another column's outline, upCol, and change
 * options on the covered edges. Draw picks a line type for each edge from its option, and
 * GetContiousLinePoints returns the option-1 edges as point pairs.
 */
namespace NORBEVIA.Display
{
    using DBMS.AppDB.DataClass;
    using DBMS.AppDB.DataClass.Model;
    using DBMS.AppDB.DataClass.Section;
    using DBMS.AppDB.DataClass.Types;
    using DrawLib;
    using MathLib;

    public class DrawPlanRCColumn2 : AbsDrawPlanVerticalMember
    {
        #region ClassVariable

        /// <summary>
        /// Set only when the section returns more than one outline; it keeps its previous value
        /// when a later call gets a single outline.
        /// </summary>
        private int _innerListCount;
        /// <summary>
        /// One rotated, offset point list per inner outline; stays null while no inner outlines
        /// have been read, which both Draw paths check for.
        /// </summary>
        private Point2DList[] _ptList_in;        
        #endregion

        #region Constructor

        public DrawPlanRCColumn2()
        {
            _innerListCount = 0;
            _ptList_in = null;            
        }

        /// <summary>
        /// The material code "C" goes into the base field; _ptList_in stays null until
        /// MakePointLists finds inner outlines.
        /// </summary>
        public DrawPlanRCColumn2(int columnKey, VcEntity col, bool isDownward)
            : base(columnKey, col, isDownward)
        {
            _innerListCount = 0;
            _materialType = "C";            
        }
        #endregion


        /// <summary>
        /// Offsets and rotates the section outlines around the node and rebuilds _ptList and
        /// _dispOptionList, plus _ptList_in when inner outlines exist.
        /// </summary>
        protected override void MakePointLists(BarSection barSec, Node pt)
        {
            int[] innerListCount;
            double[] innerListX, innerListY;
            // All outlines come back in one pair of X/Y arrays: innerListCount[0] is the outer
            // point count and each later entry is one inner outline's count, stored back to back
            // after the outer run.
            int outCount = barSec.GetPolyRC(out innerListCount, out innerListX, out innerListY);
            // With no outline, every list keeps its contents from the previous call.
            if (outCount == 0) return;

            if (outCount > 1)
            {
                // 주철근 단면의 경우 내부 PointList의 갯수는 pointList.Count-1
                _innerListCount = outCount - 1;
            }

            // The outer count includes a last point that the copy loop below leaves out.
            int outIdx = innerListCount[0];
            int[] ll_Count = new int[0];
            int total_innerCount = 0;
            int i;
            if (_innerListCount > 0)
            {
                _ptList_in = new Point2DList[_innerListCount];
                ll_Count = new int[_innerListCount];
                for (i = 0; i < _innerListCount; i++)
                {
                    ll_Count[i] = innerListCount[i + 1];
                    total_innerCount += ll_Count[i];
                }
            }

            // Every outer and inner point is shifted by the node position plus the entity offsets
            // before rotating; e.g. node (100, 50), Ex = 10, Ey = 0 moves (-200, -200) to (-90,
            // -150).
            for (i = 0; i < outIdx + total_innerCount; i++)
            {
                innerListX[i] += pt.X + _abstractEntity.Ex;
                innerListY[i] += pt.Y + _abstractEntity.Ey;
            }

            Point2D mPt = new Point2D(pt.X, pt.Y);
            // Angle is in degrees. The centre of rotation is the node itself, not the offset
            // point, so an offset section also swings about the node.
            double theta = (_abstractEntity.Angle) * System.Math.PI / 180d;
            // Both lists are cleared and refilled together so they stay the same length; every
            // loop that reads _dispOptionList with a _ptList index relies on this.
            _ptList.Clear();
            _dispOptionList.Clear();

            // The last outer point is dropped: with counts {5, 4} indexes 0 to 3 are kept and
            // index 4 is skipped. Option 0 means not drawn by the simple Draw and not changed by
            // the first hidden-line overload.
            for (int ii = 0; ii < outIdx - 1; ++ii)
            {
                Point2D pp = new Point2D(innerListX[ii], innerListY[ii]);
                pp = pp.Rotate(mPt, theta);

                _ptList.Add(pp);
                _dispOptionList.Add(0);
            }
            if (_innerListCount > 0)
            {
                // Inner runs follow the outer run; with counts {5, 4}, inner list 0 spans indexes
                // 5 to 8, and its last point, 8, is dropped like the outer one.
                int idx = outIdx;
                for (int j = 0; j < _innerListCount; j++)
                {
                    // Slots in the newly allocated array start out null, so a list is created for
                    // each one here.
                    if (_ptList_in[j] == null)
                    {
                        _ptList_in[j] = new Point2DList();
                    }
                    int end_idx = idx + ll_Count[j];
                    for (int k = idx; k < end_idx - 1; k++)
                    {
                        Point2D pp = new Point2D(innerListX[k], innerListY[k]);
                        pp = pp.Rotate(mPt, theta);

                        _ptList_in[j].Add(pp);
                    }
                    idx = end_idx;
                }
            }            
        }

        #region Method

        #region CalcVisibleHiddenLineFromColumn

        /// <summary>
        /// PointList를 고도화한경우
        /// </summary>
        /// <param name="isCircleShape"></param>
        /// <param name="upCol"></param>
        public override void CalcVisibleHiddenLineFromColumn(bool isCircleShape, Point2DList upCol)
        {            
            // Circular columns test their edges against arcs; any other shape tests them against
            // straight polygon edges.
            if (!isCircleShape)
                CalcVisibleHiddenLineFromColumn_Polygon(upCol);
            else
                CalcVisibleHiddenLineFromColumn_Circle(upCol);
        }        

        /// <summary>
        /// Marks the outer edges that lie inside upCol with option 2, but only edges whose option
        /// is already above 0.
        /// </summary>
        private void CalcVisibleHiddenLineFromColumn_Polygon(Point2DList upCol)
        {
            T_Int_List interIndexList = new T_Int_List();
            // The loop walks a copy, so the edges it tests are those present before any changes
            // CalcIntersectPtAndInsert makes to PointList.
            Point2DList pts = PointList.Clone();

            for (int i = 0; i < pts.Count; i++)
            {
                Point2D p1 = pts[i];

                int idx2 = pts.Count <= i + 1 ? 0 : i + 1;
                Point2D p2 = pts[idx2];

                for (int k = 0; k < upCol.Count; k++)
                {
                    Point2D c1 = upCol[k];
                    Point2D c2 = upCol[upCol.Count <= k + 1 ? 0 : k + 1];

                    // Every crossing between edge p1-p2 and an upCol edge adds an index to
                    // interIndexList, and the indexes are then read in consecutive pairs.
                    CalcIntersectPtAndInsert(c1, c2, p1, p2, ref interIndexList);
                }
            }

            int option = 2;

            // Indexes are used two at a time as the ends of one covered stretch; a leftover odd
            // index is ignored.
            for (int j = 0; j < interIndexList.Count - 1; j += 2)
            {
                int stIdx = interIndexList[j];
                int endIdx = interIndexList[j + 1];

                if (endIdx < stIdx)
                {
                    int tmpIdx = stIdx;
                    stIdx = endIdx;
                    endIdx = tmpIdx;
                }

                // When the two ends are more than one vertex apart, the vertex just after the
                // lower end decides the direction. With ends 3 and 7 on 10 vertices, if vertex 4
                // is inside upCol then edges 3 to 6 are marked. Otherwise the ends swap and the
                // stretch wraps: edges 7 to 9 and 0 to 2.
                if (endIdx - stIdx > 1)
                {
                    int someIdx = stIdx + 1;
                    Point2D p = PointList[someIdx];

                    if (!Geo2D.IsInsidePoint(upCol, p))
                    {
                        int tmpIdx = stIdx;
                        stIdx = endIdx;
                        endIdx = tmpIdx;
                    }
                }

                // Adjacent ends, such as 3 and 4, skip the inside test and mark only edge 3.
                if (stIdx < endIdx)
                {
                    for (int i = stIdx; i < endIdx; i++)
                        if (DisplayOptionList[i] > 0)
                            DisplayOptionList[i] = option;
                }
                else
                {
                    for (int i = stIdx; i < DisplayOptionList.Count; i++)
                        if (DisplayOptionList[i] > 0)
                            DisplayOptionList[i] = option;

                    for (int i = 0; i < endIdx; i++)
                        if (DisplayOptionList[i] > 0)
                            DisplayOptionList[i] = option;
                }
            }

            bool isAllHidden = false;
            // With no crossings, the outline is either entirely inside upCol or entirely outside
            // it, and the check below marks every edge only in the first case.
            if (interIndexList.Count < 1)
            {
                isAllHidden = true;
                for (int k = 0; k < PointList.Count; k++)
                    isAllHidden = isAllHidden && Geo2D.IsInsidePoint(upCol, PointList[k]);

            }
            if (isAllHidden)
            {
                for (int i = 0; i < DisplayOptionList.Count; i++)
                    if (DisplayOptionList[i] > 0)
                        DisplayOptionList[i] = option;
            }

        }

        /// <summary>
        /// Same marking as the polygon version, but upCol[0] is not a perimeter point and the tests
        /// use arcs built from it and consecutive perimeter points.
        /// </summary>
        private void CalcVisibleHiddenLineFromColumn_Circle(Point2DList upCol)
        {
            T_Int_List interIndexList = new T_Int_List();
            Point2DList pts = PointList.Clone();

            // A single Arc2D is created here and reshaped for every perimeter pair, instead of
            // building a new one each time.
            Arc2D a = new Arc2D(upCol[0].x, upCol[0].y, upCol[1], upCol[1]);
            for (int i = 0; i < pts.Count; i++)
            {
                Point2D p1 = pts[i];

                int idx2 = pts.Count <= i + 1 ? 0 : i + 1;
                Point2D p2 = pts[idx2];

                // The loop starts at 1 and wraps back to 1, so upCol[0] never takes part as an
                // edge end.
                for (int k = 1; k < upCol.Count; k++)
                {
                    Point2D c1 = upCol[k];
                    Point2D c2 = upCol[upCol.Count <= k + 1 ? 1 : k + 1];

                    a.ModifyArc(c1, c2);

                    CalcIntersectPtAndInsert(a, p1, p2, ref interIndexList);
                }
            }

            int option = 2;

            for (int j = 0; j < interIndexList.Count - 1; j += 2)
            {
                int stIdx = interIndexList[j];
                int endIdx = interIndexList[j + 1];

                if (endIdx < stIdx)
                {
                    int tmpIdx = stIdx;
                    stIdx = endIdx;
                    endIdx = tmpIdx;
                }

                if (endIdx - stIdx > 1)
                {
                    int someIdx = stIdx + 1;
                    Point2D p = PointList[someIdx];

                    // IsInsidePoint with true is the base class's round-shape test; the polygon
                    // version uses Geo2D.IsInsidePoint instead.
                    if (!IsInsidePoint(true, upCol, p))
                    {
                        int tmpIdx = stIdx;
                        stIdx = endIdx;
                        endIdx = tmpIdx;
                    }
                }

                if (stIdx < endIdx)
                {
                    for (int i = stIdx; i < endIdx; i++)
                        if (DisplayOptionList[i] > 0)
                            DisplayOptionList[i] = option;
                }
                else
                {
                    for (int i = stIdx; i < DisplayOptionList.Count; i++)
                        if (DisplayOptionList[i] > 0)
                            DisplayOptionList[i] = option;

                    for (int i = 0; i < endIdx; i++)
                        if (DisplayOptionList[i] > 0)
                            DisplayOptionList[i] = option;
                }
            }

            bool isAllHidden = false;
            if (interIndexList.Count < 1)
            {
                isAllHidden = true;
                for (int k = 0; k < PointList.Count; k++)
                    isAllHidden = isAllHidden && IsInsidePoint(true, upCol, PointList[k]);

            }
            if (isAllHidden)
            {
                for (int i = 0; i < DisplayOptionList.Count; i++)
                    if (DisplayOptionList[i] > 0)
                        DisplayOptionList[i] = option;
            }
        }
        #endregion

        #region CalcVisibleHiddenLineFromColumn

        /// <summary>
        /// PointList를 고도화한경우
        /// </summary>
        /// <param name="isCircleShape"></param>
        /// <param name="upCol"></param>
        /// <param name="fromOption"></param>
        /// <param name="toOption"></param>
        public override void CalcVisibleHiddenLineFromColumn(bool isCircleShape, Point2DList upCol, int fromOption, int toOption)
        {
            if (!isCircleShape)
                CalcVisibleHiddenLineFromColumn_Polygon(upCol, fromOption, toOption);
            else
                CalcVisibleHiddenLineFromColumn_Circle(upCol, fromOption, toOption);
        }

        /// <summary>
        /// Same stretch finding as the other polygon version, but only options equal to fromOption
        /// are changed, to toOption; entries with any other value, including 0, stay as they are.
        /// </summary>
        private void CalcVisibleHiddenLineFromColumn_Polygon(Point2DList upCol, int fromOption, int toOption)
        {
            T_Int_List interIndexList = new T_Int_List();
            Point2DList pts = PointList.Clone();

            for (int i = 0; i < pts.Count; i++)
            {
                Point2D p1 = pts[i];

                int idx2 = pts.Count <= i + 1 ? 0 : i + 1;
                Point2D p2 = pts[idx2];

                for (int k = 0; k < upCol.Count; k++)
                {
                    Point2D c1 = upCol[k];
                    Point2D c2 = upCol[upCol.Count <= k + 1 ? 0 : k + 1];

                    CalcIntersectPtAndInsert(c1, c2, p1, p2, ref interIndexList);
                }
            }

            int option = toOption;

            for (int j = 0; j < interIndexList.Count - 1; j += 2)
            {
                int stIdx = interIndexList[j];
                int endIdx = interIndexList[j + 1];

                if (endIdx < stIdx)
                {
                    int tmpIdx = stIdx;
                    stIdx = endIdx;
                    endIdx = tmpIdx;
                }

                if (endIdx - stIdx > 1)
                {
                    int someIdx = stIdx + 1;
                    Point2D p = PointList[someIdx];

                    if (!Geo2D.IsInsidePoint(upCol, p))
                    {
                        int tmpIdx = stIdx;
                        stIdx = endIdx;
                        endIdx = tmpIdx;
                    }
                }

                if (stIdx < endIdx)
                {
                    for (int i = stIdx; i < endIdx; i++)
                        if (DisplayOptionList[i] == fromOption)
                            DisplayOptionList[i] = option;
                }
                else
                {
                    for (int i = stIdx; i < DisplayOptionList.Count; i++)
                        if (DisplayOptionList[i] == fromOption)
                            DisplayOptionList[i] = option;

                    for (int i = 0; i < endIdx; i++)
                        if (DisplayOptionList[i] == fromOption)
                            DisplayOptionList[i] = option;
                }
            }

            bool isAllHidden = false;
            if (interIndexList.Count < 1)
            {
                isAllHidden = true;
                for (int k = 0; k < PointList.Count; k++)
                    isAllHidden = isAllHidden && Geo2D.IsInsidePoint(upCol, PointList[k]);

            }
            if (isAllHidden)
            {
                for (int i = 0; i < DisplayOptionList.Count; i++)
                    if (DisplayOptionList[i] == fromOption)
                        DisplayOptionList[i] = option;
            }
        }

        /// <summary>
        /// Round-shape counterpart of the fromOption to toOption marking; this one builds a fresh
        /// Arc2D for every outline edge before reshaping it for each perimeter pair.
        /// </summary>
        private void CalcVisibleHiddenLineFromColumn_Circle(Point2DList upCol, int fromOption, int toOption)
        {
            T_Int_List interIndexList = new T_Int_List();
            Point2DList pts = PointList.Clone();

            for (int i = 0; i < pts.Count; i++)
            {
                Point2D p1 = pts[i];

                int idx2 = pts.Count <= i + 1 ? 0 : i + 1;
                Point2D p2 = pts[idx2];

                Arc2D a = new Arc2D(upCol[0].x, upCol[0].y, upCol[1], upCol[1]);
                for (int k = 1; k < upCol.Count; k++)
                {
                    Point2D c1 = upCol[k];
                    Point2D c2 = upCol[upCol.Count <= k + 1 ? 1 : k + 1];

                    a.ModifyArc(c1, c2);

                    CalcIntersectPtAndInsert(a, p1, p2, ref interIndexList);
                }
            }

            int option = toOption;

            for (int j = 0; j < interIndexList.Count - 1; j += 2)
            {
                int stIdx = interIndexList[j];
                int endIdx = interIndexList[j + 1];

                if (endIdx < stIdx)
                {
                    int tmpIdx = stIdx;
                    stIdx = endIdx;
                    endIdx = tmpIdx;
                }

                if (endIdx - stIdx > 1)
                {
                    int someIdx = stIdx + 1;
                    Point2D p = PointList[someIdx];

                    if (!IsInsidePoint(true, upCol, p))
                    {
                        int tmpIdx = stIdx;
                        stIdx = endIdx;
                        endIdx = tmpIdx;
                    }
                }

                if (stIdx < endIdx)
                {
                    for (int i = stIdx; i < endIdx; i++)
                        if (DisplayOptionList[i] == fromOption)
                            DisplayOptionList[i] = option;
                }
                else
                {
                    for (int i = stIdx; i < DisplayOptionList.Count; i++)
                        if (DisplayOptionList[i] == fromOption)
                            DisplayOptionList[i] = option;

                    for (int i = 0; i < endIdx; i++)
                        if (DisplayOptionList[i] == fromOption)
                            DisplayOptionList[i] = option;
                }
            }

            bool isAllHidden = false;
            if (interIndexList.Count < 1)
            {
                isAllHidden = true;
                for (int k = 0; k < PointList.Count; k++)
                    isAllHidden = isAllHidden && IsInsidePoint(true, upCol, PointList[k]);

            }
            if (isAllHidden)
            {
                for (int i = 0; i < DisplayOptionList.Count; i++)
                    if (DisplayOptionList[i] == fromOption)
                        DisplayOptionList[i] = option;
            }
        }
        #endregion

        /// <summary>
        /// Overwrites every edge's option, including entries left at 0 by MakePointLists.
        /// </summary>
        public override void ModifyAllDisplayOption(int option)
        {
            for (int i = 0; i < _dispOptionList.Count; i++)
                _dispOptionList[i] = option;
        }
        #endregion

        #region DrawColumn

        /// <summary>
        /// Draws outer edge i to i+1, with the last edge closing back to vertex 0, only where the
        /// option is above 0; inner outlines are not drawn by this overload.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal)
        {
            for (int i = 0; i < _ptList.Count; i++)
            {
                Point2D p1 = _ptList[i];
                Point2D p2 = _ptList[i + 1 < _ptList.Count ? i + 1 : 0];

                if (_dispOptionList[i] > 0)
                {
                    DrawLineAsTranslatedCoord(da, p1, p2, myP, scale, addVal);
                }
            }            
        }

        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // IsCircleShapeRC from the base class decides whether _ptList is read as polygon
            // vertices or as a centre followed by perimeter points.
            if (!IsCircleShapeRC())
                Draw_Polygon(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
            else
                Draw_Circle(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
        }

        /// <summary>
        /// Every outer edge is drawn, whatever its option: option 2 uses lineType[1], and any other
        /// value, 0 included, uses lineType[0]. Both lineType and lineTypeScale therefore need at
        /// least two entries.
        /// </summary>
        private void Draw_Polygon(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            for (int i = 0; i < _ptList.Count; i++)
            {
                Point2D p1 = _ptList[i];
                Point2D p2 = _ptList[i + 1 < _ptList.Count ? i + 1 : 0];

                if (_dispOptionList[i] == 2)
                    DrawLineAsTranslatedCoord(da, p1, p2, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                else
                    DrawLineAsTranslatedCoord(da, p1, p2, myP, scale, addVal, lineType[0], lineTypeScale[0]);                
            }
            // Inner outlines are drawn only when not looking downward, and only the first inner
            // list, always with the first line type.
            if (!isDownward && _ptList_in != null && _ptList_in.Length > 0)
            {
                Point2DList pp = _ptList_in[0];
                for (int j = 0; j < pp.Count; j++)
                {
                    Point2D p1 = pp[j];
                    Point2D p2 = pp[j + 1 < pp.Count ? j + 1 : 0];
                    DrawLineAsTranslatedCoord(da, p1, p2, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
            }
        }

        /// <summary>
        /// Reads _ptList[0] as the centre and the later points as perimeter points.
        /// </summary>
        private void Draw_Circle(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // Fewer than three points, or perimeter points 1 and 2 at the same place, is treated
            // as a full circle. Its radius is the distance from the centre to point 1, and its
            // line type comes from option 1.
            if (_ptList.Count < 3 || GMU2D.IsZero(_ptList[1].GetDistance(_ptList[2])))
            {
                double radius;
                Point2D pt2 = _ptList[0];
                radius = pt2.GetDistance(_ptList[1]);
                if (_dispOptionList[1] == 2)
                    DrawCircleAsTranslatedCoord(da, _ptList[0], radius, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                else
                    DrawCircleAsTranslatedCoord(da, _ptList[0], radius, myP, scale, addVal, lineType[0], lineTypeScale[0]);
            }
            else
            {
                // Draws one arc about the centre for each pair of consecutive perimeter points,
                // with the last pair closing back to point 1; edges with option 0 are skipped.
                Point2D p1 = _ptList[0];
                for (int i = 1; i < _ptList.Count; i++)
                {
                    Point2D p2 = _ptList[i];
                    Point2D p3 = _ptList[i + 1 < _ptList.Count ? i + 1 : 1];

                    if (_dispOptionList[i] > 0)
                    {
                        if (_dispOptionList[i] == 2)
                            DrawArcAsTranslatedCoord(da, p1, p2, p3, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                        else
                            DrawArcAsTranslatedCoord(da, p1, p2, p3, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                }
            }

            if (!isDownward && _ptList_in != null && _ptList_in.Length > 0)
            {
                Point2DList pp = _ptList_in[0];
                if (pp.Count > 1)
                {
                    // The inner circle is centred on pp[0] with half the distance to pp[1] as its
                    // radius; 0.5f is widened to double.
                    double radius = pp[0].GetDistance(pp[1]) * 0.5f;
                    DrawCircleAsTranslatedCoord(da, pp[0], radius, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                }
            }
        }
        #endregion
        #region Coord Print

        /// <summary>
        /// Each point's text is followed by a space, so the result ends in a space; with no points
        /// it is the empty string.
        /// </summary>
        public override string ToString()
        {
            string s = string.Empty;
            foreach (Point2D p in _ptList)
            {
                s = s + p.ToString() + " ";
            }

            return s;
        }
        #endregion

        /// <summary>
        /// Returns the option-1 edges as start and end point pairs, ordered so that a run crossing
        /// the end of the list comes out as one chain.
        /// </summary>
        public override Point2DList GetContiousLinePoints()
        {
            Point2DList returnList = new Point2DList();
            T_Int_List idxList = new T_Int_List();

            int i;
            // Only option 1 counts here; option 2 and option 0 edges are left out.
            for (i = 0; i < _dispOptionList.Count; i++)
            {
                if (_dispOptionList[i] == 1)
                    idxList.Add(i);
            }

            if (idxList.Count <= 0) return returnList;

            // The list is rotated so it begins right after the first gap. With visible edges {0,
            // 1, 5, 6, 7} on 8 vertices, the gap before 5 is found at position 2. Two left
            // rotations give {5, 6, 7, 0, 1}. Only the first gap is handled this way.
            int cnt = idxList[0];

            for (i = 1; i < idxList.Count; i++)
                if (idxList[i] - cnt > 1)
                {
                    for (int j = 0; j < i; j++)
                    {
                        int val = idxList[0];
                        idxList.RemoveAt(0);
                        idxList.Add(val);
                    }
                    break;
                }
                else
                    cnt = idxList[i];


            // Each edge adds both of its end points, so a vertex shared by two consecutive edges
            // appears twice; the last vertex's edge ends at vertex 0.
            for (i = 0; i < idxList.Count; i++)
            {
                int idx = idxList[i];
                if (_dispOptionList[idx] == 1)
                {
                    int j = idx + 1 < _ptList.Count ? idx + 1 : 0;

                    returnList.Add(_ptList[idx], false);
                    returnList.Add(_ptList[j], false);
                }
            }

            return returnList;
        }
    }
}
