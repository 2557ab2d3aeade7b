/*
 * Builds and draws the plan outline of a steel column from one outer polygon and any number of
 * inner polygons returned by the section's GetPolySteel. MakePointLists shifts every vertex by the
 * node position plus the entity offset, rotates it about the node, and stores each polygon with a
 * parallel list of per-edge display options that start at 0 (hidden). The insertion and removal
 * methods keep each point list and its option list the same length, and CalcIntersectPtAndInsert
 * splits edges at intersection points. ModifyDispOptionIntoVisibility and ModifyAllDisplayOption
 * then set edge options, and the Draw methods read them. Index 0 always means the outer polygon
 * and index k > 0 means inner polygon k - 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Model;

namespace NORBEVIA.Display
{
    public class DrawPlanSteelColumn2 : AbsDrawPlanVerticalMember
    {
        /// 2번째에서 마지막 폐합다각형까지의 개수
        private int _innerListCount;
        /// 2번째에서 마지막 폐합다각형까지의 리스트
        private Point2DList[] _ptList_in;
        /// <summary>
        /// Display options for each inner polygon, parallel to _ptList_in: the entry at position i
        /// controls the edge from point i to point i + 1, or to point 0 for the last point.
        /// </summary>
        private T_Int_List[] _dispOptionList_in;

        public DrawPlanSteelColumn2()
        {
            _innerListCount = 0;
            _ptList_in = null;
            _dispOptionList_in = null;
        }

        public DrawPlanSteelColumn2(int columnKey, VcEntity col, bool isDownward)
            : base(columnKey, col, isDownward)
        {
            // Only this constructor sets the material type; the parameterless one leaves the
            // inherited value as it is.
            _materialType = "S";
        }
        protected override void MakePointLists(BarSection barSec, Node pt)
        {            
            int[] pCount;
            double[] arrX;
            double[] arrY;
            // The coordinates come back as flat arrays: the outer polygon's points first, then
            // each inner polygon's points one after another, with pCount giving how many points
            // each polygon has.
            int lCount = barSec.GetPolySteel(out pCount, out arrX, out arrY);
            // With no polygons, the method returns before touching any field, so the lists from an
            // earlier call are kept.
            if (lCount == 0) { return; }
            // Inner list count (0 for a single polygon).
            _innerListCount = lCount - 1;
            int outerPtCount = pCount[0];
            int[] innerPtCounts = new int[0];
            int sumOfInnerPts = 0;
            // The inner arrays are allocated again on every call that has inner polygons, so the
            // null checks in the Inner region always create fresh lists.
            if (_innerListCount > 0)
            {
                _ptList_in = new Point2DList[_innerListCount];
                _dispOptionList_in = new T_Int_List[_innerListCount];
                innerPtCounts = new int[_innerListCount];
                for (int i = 0; i < _innerListCount; i++)
                {
                    innerPtCounts[i] = pCount[i + 1];
                    sumOfInnerPts += innerPtCounts[i];
                }
            }

            //각각의 좌표는 변경된 기준좌표계에 따라 원점을 평행이동한다
            //그리고 앵글을 반영하기 위해 pt좌표를 기준으로 회전시킨다
            for (int i = 0; i < outerPtCount + sumOfInnerPts; i++)
            {
                // Translation runs before rotation, and the rotation centre is the node itself
                // without the Ex/Ey offset, so an offset column swings around the node rather than
                // around its own origin.
                arrX[i] += pt.X + _abstractEntity.Ex;
                arrY[i] += pt.Y + _abstractEntity.Ey;        
            }            
            #region Outer
            Point2D center = new Point2D(pt.X, pt.Y);
            // Angle is in degrees; for example 90 becomes PI/2 radians.
            double rotAngle = _abstractEntity.Angle * Math.PI / 180;
            _ptList.Clear(); _dispOptionList.Clear();
            // The last point of each polygon is not stored; the closing edge is formed later by
            // wrapping from the last index back to 0.
            for (int i = 0; i < outerPtCount - 1; i++)
            {                                                
                Point2D a = new Point2D(arrX[i], arrY[i]);
                //리스트에 추가하는 시점에 좌표축에 대한 회전 실행
                a = a.Rotate(center, rotAngle);
                _ptList.Add(a);
                _dispOptionList.Add(0);                
            }
            #endregion
            #region Inner
            if (_innerListCount > 0)
            {
                // seed is where the current inner polygon starts in the flat arrays. Example:
                // pCount {5, 4} gives outer indices 0 to 4 (0 to 3 kept) and inner indices 5 to 8
                // (5 to 7 kept), with seed moving from 5 to 9.
                int seed = outerPtCount;
                for (int i = 0; i < _innerListCount; i++)
                {
                    if (_ptList_in[i] == null)
                    {
                        _ptList_in[i] = new Point2DList();
                        _dispOptionList_in[i] = new T_Int_List();                        
                    }
                    int finalCount = seed + innerPtCounts[i];
                    for (int j = seed; j < finalCount - 1; j++)
                    {
                        _ptList_in[i].Add(new Point2D(arrX[j], arrY[j]).Rotate(center, rotAngle));
                        _dispOptionList_in[i].Add(0);
                    }                    
                    seed = finalCount;
                }
            }
            #endregion
        }
        /// <summary>
        /// Returns a copy, so edits to the result do not reach the stored polygon; mutating methods
        /// use GetStoredPtList instead. An index past the last inner polygon, or any index above 0
        /// when there are no inner polygons, gives null.
        /// </summary>
        public override Point2DList GetPtList(int ptListIndex)
        {
            Point2DList newList = null;
            if (ptListIndex == 0)
            {
                newList = _ptList.Clone();
            }
            else
            {
                if (_ptList_in != null)
                {
                    if (_ptList_in.Length >= ptListIndex)
                    {
                        newList = _ptList_in[ptListIndex - 1].Clone();
                    }
                    else
                    {
                        newList = null;
                    }
                }
            }
            return newList;
        }
        public override Point2DList GetSteelPtList(int ptListIndex)
        {
            return GetPtList(ptListIndex);
        }
        /// <summary>
        /// 모든 리스트를 순서대로 한꺼번에 넘겨준다
        /// </summary>
        /// <returns></returns>
        public override Point2DList GetPtListAll()
        {
            // All polygons are joined in index order, and a null point follows each one, including
            // the last, so a caller can split the result back into separate rings.
            Point2DList result = new Point2DList();
            result.AddRange(_ptList);
            result.Add(Point2D.NullPoint());
            if (_ptList_in != null)
            {
                foreach (Point2DList list in _ptList_in)
                {
                    result.AddRange(list);
                    result.Add(Point2D.NullPoint());
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the live list. Unlike GetPtList it does no range check, so ptListIndex must be 0
        /// or a valid inner index.
        /// </summary>
        private Point2DList GetStoredPtList(int ptListIndex)
        {
            return ptListIndex == 0 ? _ptList : _ptList_in[ptListIndex - 1];
        }
        /// <summary>
        /// 해당되는 리스트의 디스플레이 옵션 리스트 반환
        /// </summary>
        /// <param name="ptListIndex"></param>
        /// <returns></returns>
        protected T_Int_List GetDispOptionList(int ptListIndex)
        {
            T_Int_List selectedList = null;
            if (ptListIndex == 0)
            {
                selectedList = _dispOptionList;
            }
            else
            {
                // Like GetStoredPtList this trusts the index, and it must stay in step with the
                // point list it is paired with.
                selectedList = _dispOptionList_in[ptListIndex - 1];
            }
            return selectedList;
        }
        protected override void CalcIntersectPtAndInsert(int ptListIndex, Point2D upPt1, Point2D upPt2, Point2D p1, Point2D p2, ref T_Int_List crossPtIndexList)
        {
            int insertIndex = -1;
            bool isInserted = false;
            Point2D calcPoint = new Point2D();
            // Nothing happens unless the two segments intersect.
            if (Geo2D.GetLineIntersectPoint2D(upPt1, upPt2, p1, p2, ref calcPoint))
            {
                // insertIndex is -1 when the point lies on no edge of the polygon. When the point
                // already exists there, it holds that vertex's index and isInserted is false.
                isInserted = Insert(ptListIndex, calcPoint, ref insertIndex);
                if (insertIndex > -1)
                {
                    if (isInserted == true)
                    {
                        // Indices recorded earlier must still name the same vertices after the
                        // shift. Example: with {2, 5} recorded and a point inserted at 3, the list
                        // becomes {2, 6, 3}.
                        for (int i = 0; i < crossPtIndexList.Count; ++i)
                        {
                            if (crossPtIndexList[i] >= insertIndex)
                            {
                                crossPtIndexList[i] = crossPtIndexList[i] + 1;
                            }
                        }
                    }
                    // The index is added even when no new point was inserted, so an existing
                    // vertex that matches still counts as a crossing.
                    crossPtIndexList.Add(insertIndex);
                }
            }
        }
        public override void Insert(int ptListIndex, int index, Point2D pt)
        {
            Point2DList list1 = GetStoredPtList(ptListIndex);
            list1.Insert(index, pt);
            T_Int_List tList = GetDispOptionList(ptListIndex);
            // The new point splits the edge that starts at index - 1, so both halves keep that
            // edge's option. At index 0 there is no earlier edge, and the option now at index 0 is
            // copied instead.
            tList.Insert(index, tList[index - 1 < 0 ? index : index - 1]);
        }
        /// <summary>
        /// 인덱스(선PT리스트 기준): 추가될 삽입점의 선PT리스트에서의 앞점  ex> p1 < insertPt < p2 일 때, p1의 인덱스.
        /// 중복될 경우는 기존에 있던 인덱스를 반환한다. 삽입할 수 없는 경우는 -1 반환
        /// </summary>
        public override bool Insert(int ptListIndex, Point2D insertPt, ref int insertedIndex)
        {
            // Iterates over a copy, so inserting into the stored list inside the loop does not
            // change the list being scanned.
            Point2DList list1 = GetPtList(ptListIndex);
            T_Int_List tList = GetDispOptionList(ptListIndex);
            for (int i = 0; i < list1.Count; ++i)
            {
                Point2D p1 = list1[i];
                // The last point pairs with point 0, so the closing edge is tested too.
                int index2 = i + 1 < list1.Count ? i + 1 : 0;
                Point2D p2 = list1[index2];
                if (Geo2D.Is_InLine2D(p1, p2, insertPt))
                {
                    if (index2 != 0)
                    {
                        // 라인의 끝점이 아닌 중간점 일 때
                        Insert(ptListIndex, index2, insertPt);
                    }
                    else
                    {
                        // 중간점이 아니라, 라인의 시작점-끝점 사이에 추가되어야 하는 경우,
                        // 중간에 삽입해도 되지만 현재 사용되는 함수의 목적성을 살리기 위해
                        // 추가 메서드 호출.
                        index2 = list1.Count;
                        // A point on the closing edge is appended at the end and takes the closing
                        // edge's option, which keeps the same ordering as inserting between the
                        // last point and point 0.
                        Add(ptListIndex, insertPt, tList[tList.Count - 1]);
                    }
                    // insertedIndex receives the position the new point now holds in the stored
                    // list, not the index of the edge's start point.
                    insertedIndex = index2;
                    return true;
                }

                // Endpoint matches use a 1e-5 tolerance and report the existing vertex's index
                // with false, so callers can tell a reused vertex from a new one.
                if (p1.Equals(insertPt, 1e-5))
                {
                    insertedIndex = i;
                    return false;
                }

                if (p2.Equals(insertPt, 1e-5))
                {
                    insertedIndex = index2;
                    return false;
                }
            }
            insertedIndex = -1;
            return false;
        }
        /// <summary>
        /// Searches the outer polygon first, then each inner polygon in order, and acts on the
        /// first edge or vertex that matches. The rules for placing the point, and the values it
        /// returns, are the same as in the single-list overload.
        /// </summary>
        public override bool Insert(Point2D insertPt, ref int insertedtPtListIndex, ref int insertedIndex)
        {
            int ptListCount = 1 + _innerListCount;
            for (int i = 0; i < ptListCount; ++i)
            {
                Point2DList list1 = GetPtList(i);
                T_Int_List tList = GetDispOptionList(i);

                #region 같은 선 상에 있는 경우
                for (int j = 0; j < list1.Count; ++j)
                {
                    Point2D p1 = list1[j];
                    int index2 = j + 1 < list1.Count ? j + 1 : 0;
                    Point2D p2 = list1[index2];
                    if (Geo2D.Is_InLine2D(p1, p2, insertPt))
                    {
                        if (index2 != 0)
                        {
                            // 라인의 끝점이 아닌 중간점 일 때
                            Insert(i, index2, insertPt);
                        }
                        else
                        {
                            // 중간점이 아니라, 라인의 시작점-끝점 사이에 추가되어야 하는 경우,
                            // 중간에 삽입해도 되지만 현재 사용되는 함수의 목적성을 살리기 위해
                            // 추가 메서드 호출.
                            index2 = list1.Count;
                            Add(i, insertPt, tList[tList.Count - 1]);
                        }
                        insertedtPtListIndex = i;
                        insertedIndex = index2;
                        return true;
                    }                    
                    if (p1.Equals(insertPt, 1e-5))
                    {
                        insertedtPtListIndex = i;
                        insertedIndex = j;
                        return false;
                    }
                    
                    if (p2.Equals(insertPt, 1e-5))
                    {
                        insertedtPtListIndex = i;
                        insertedIndex = index2;
                        return false;
                    }
                }
                #endregion
            }
            // Both outputs are -1 when the point is near no edge and no vertex of any polygon.
            insertedtPtListIndex = -1;
            insertedIndex = -1;
            return false;
        }

        public override void RemoveAt(int ptListIndex, int index)
        {
            // Removes the point and its option together so that the two lists stay aligned.
            Point2DList list1 = GetStoredPtList(ptListIndex);
            list1.RemoveAt(index);
            T_Int_List tList = GetDispOptionList(ptListIndex);
            tList.RemoveAt(index);
        }
        public override void CalcVisibleHiddenLineFromColumn(bool isCircleShape, Point2DList upCol)
        {
            // 강말뚝은 간섭선 안넣기로함
        }
        public override void ModifyDispOptionIntoVisibility(int ptListIndex, int startIndex, int endIndex, bool isBoundary)
        {
            T_Int_List tList = GetDispOptionList(ptListIndex);

            // A negative index means there is no range to mark, so nothing changes.
            if (startIndex < 0 || endIndex < 0)  return;
            // 1 marks a boundary edge and 2 any other visible edge. Draw_Polygon uses the first
            // line type for 1 and the second for anything else above 0.
            int optValue = isBoundary == true ? 1 : 2;
            if (startIndex < endIndex)
            {
                // Only edges startIndex to endIndex - 1 are set; the edge that starts at endIndex
                // keeps its option.
                for (int i = startIndex; i < endIndex; ++i)
                {
                    tList[i] = optValue;
                }
            }
            else
            {
                // When the range wraps past the end, it is marked in two parts. Example: start 5,
                // end 2 and Count 7 mark edges 5, 6, 0 and 1. When start equals end, every edge is
                // marked.
                for (int i = startIndex; i < tList.Count; ++i)
                {
                    tList[i] = optValue;
                }
                for (int i = 0; i < endIndex; ++i)
                {
                    tList[i] = optValue;
                }
            }
        }
        public override void ModifyAllDisplayOption(int option)
        {
            // Covers the outer polygon and every inner polygon.
            int ptListCount = 1 + _innerListCount;
            T_Int_List tList = null;
            for (int i = 0; i < ptListCount; ++i)
            {
                tList = GetDispOptionList(i);
                for (int j = 0; j < tList.Count; ++j)
                {
                    tList[j] = option;
                }
            }
        }

        public override void Add(int ptListIndex, Point2D pt, int option)
        {
            Point2DList list1 = GetStoredPtList(ptListIndex);
            T_Int_List tList = GetDispOptionList(ptListIndex);
            // The point and option are appended together so that edge i keeps its option at
            // position i.
            list1.Add(pt);
            tList.Add(option);
        }
        /// <summary>
        /// Draws every edge whose option is above 0 with the default line style, making no
        /// difference between options 1 and 2.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal)
        {
            int ptListCount = 1 + _innerListCount;
            for (int k = 0; k < ptListCount; ++k)
            {
                Point2DList list1 = GetPtList(k);
                T_Int_List tList = GetDispOptionList(k);

                for (int i = 0; i < list1.Count; ++i)
                {
                    Point2D pt0 = list1[i];
                    // The last point joins back to point 0, which closes the polygon.
                    Point2D pt1 = list1[i + 1 < list1.Count ? i + 1 : 0];
                    if (tList[i] > 0)
                    {
                        DrawLineAsTranslatedCoord(da, pt0, pt1, myP, scale, addVal);
                    }
                }
            }
        }
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // IsCircleShapeSteel decides whether the lists are read as polygon vertices or as
            // circle and arc data.
            if (IsCircleShapeSteel() == false)
            {
                Draw_Polygon(da, myP, scale, addVal, isDownward, lineType, lineTypeScale); return;
            }
            Draw_Circle(da, myP, scale, addVal, isDownward, lineType, lineTypeScale);
        }
        private void Draw_Polygon(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            int ptListCount = 1 + _innerListCount;
            for (int k = 0; k < ptListCount; ++k)
            {
                Point2DList list1 = GetPtList(k);
                T_Int_List tList = GetDispOptionList(k);

                for (int i = 0; i < list1.Count; ++i)
                {
                    Point2D pt0 = list1[i];
                    Point2D pt1 = list1[i + 1 < list1.Count ? i + 1 : 0];
                    // Edges beyond the end of the option list are skipped and not drawn.
                    if (tList.Count > i)
                    {
                        if (tList[i] > 0)
                        {
                            if (tList[i] == 1) {
                                DrawLineAsTranslatedCoord(da, pt0, pt1, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                            }
                            else
                            {
                                DrawLineAsTranslatedCoord(da, pt0, pt1, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                            }
                        }
                    }
                }
            }
        }
        private void Draw_Circle(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            int ptListCount = 1 + _innerListCount;
            for (int k = 0; k < ptListCount; ++k)
            {
                Point2DList list1 = GetPtList(k);
                T_Int_List tList = GetDispOptionList(k);

                // A list with one or two points is read as a circle: point 0 is the centre and the
                // distance to point 1 is the radius. Its style comes from option 1, and it is
                // drawn even when that option is 0.
                if (list1.Count < 3)
                {
                    double r = list1[0].GetDistance(list1[1]);
                    if (tList[1] == 1)
                    {
                        DrawCircleAsTranslatedCoord(da, list1[0], r, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                    else
                    {
                        DrawCircleAsTranslatedCoord(da, list1[0], r, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                    }
                }
                else
                {
                    // With three or more points, point 0 is passed as the first point of every
                    // arc, and the arcs run between points 1 to n - 1, with the last one wrapping
                    // back to point 1 instead of 0.
                    Point2D ptStart = list1[0];
                    for (int i = 1; i < list1.Count; ++i)
                    {
                        Point2D pt0 = list1[i];
                        Point2D pt1 = list1[i + 1 < list1.Count ? i + 1 : 1];
                        if (tList[i] > 0)
                        {
                            if (tList[i] == 1)
                            {
                                DrawArcAsTranslatedCoord(da, ptStart, pt0, pt1, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                            }
                            else
                            {
                                DrawArcAsTranslatedCoord(da, ptStart, pt0, pt1, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lists every point of every polygon in index order, separated by spaces, with no marker
        /// between polygons.
        /// </summary>
        public override string ToString()
        {
            string st = string.Empty;
            int ptListCount = 1 + _innerListCount;
            for (int i = 0; i < ptListCount; ++i)
            {
                Point2DList list1 = GetPtList(i);
                foreach (Point2D pt in list1)
                {
                    st += pt.ToString() + " ";
                }
            }

            return st;
        }
    }
}
