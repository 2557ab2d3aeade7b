/*
 * Holds the point sets for drawing a section: solid and hidden segments kept as flat lists where
 * indexes 2i and 2i+1 form segment i, plus dots, arcs and a boundary. The filters split the line
 * lists into Line3D segments, drop zero-length, repeated, vertical or horizontal ones, and flatten
 * the rest back into pairs. Accessors return endpoint sets: top, bottom, left and right take all
 * start points or all end points by looking at the first segment only. The extend methods meet
 * each segment's line with the overall lowest or highest y. Dot accessors cut index ranges,
 * sorting a copy when given a direction.
 */
using System;

namespace NORBEVIA.MathLib
{
    public class PointsForDrawing
    {
        /// <summary>
        /// In SolidLine and HiddenLine each consecutive pair of points is one segment. A trailing
        /// odd point is skipped by the filters, the higher and lower walks, the extend methods and
        /// ExtractToLine3DListInSolidLine, but it still appears among the start points.
        /// </summary>
        public Point3DList SolidLine;
        public Point3DList HiddenLine;
        public Point3DList Dot;
        /// <summary>
        /// The copy constructor and Clone copy this by assignment, while the point lists are
        /// cloned.
        /// </summary>
        public ArcIntersectList Arc;
        public Point3DList Boundary;

        /// <summary>
        /// Every list starts empty rather than null, so the accessors can read Count without null
        /// checks.
        /// </summary>
        public PointsForDrawing()
        {
            SolidLine = new Point3DList();
            HiddenLine = new Point3DList();
            Dot = new Point3DList();
            Boundary = new Point3DList();
            Arc = new ArcIntersectList();
        }
        public PointsForDrawing(PointsForDrawing src)
        {
            // src must not be null; its four point lists are cloned, but Arc is assigned directly.
            SolidLine = src.SolidLine.Clone();
            HiddenLine = src.HiddenLine.Clone();
            Dot = src.Dot.Clone();
            Boundary = src.Boundary.Clone();
            Arc = src.Arc;
        }

        public PointsForDrawing Clone()
        {
            PointsForDrawing newPnts = new PointsForDrawing();
            newPnts.SolidLine = this.SolidLine.Clone();
            newPnts.HiddenLine = this.HiddenLine.Clone();
            newPnts.Dot = this.Dot.Clone();
            newPnts.Boundary = this.Boundary.Clone();
            newPnts.Arc = this.Arc;
            return newPnts;
        }
        
        public void AddList(PointsForDrawing pts)
        {
            // Boundary is not appended, so a merged object keeps only its own boundary.
            SolidLine.AddList(pts.SolidLine,true);
            HiddenLine.AddList(pts.HiddenLine, true);
            Dot.AddList(pts.Dot, true);
            Arc.AddList(pts.Arc);
        }

        public void RemoveSameLineAndDot()
        {
            // Both line lists go through the same pair filter. Dot has no pair structure, so it is
            // rebuilt point by point with Add(pt, false) and then cloned.
            SolidLine = RemoveSameLine(SolidLine);
            HiddenLine = RemoveSameLine(HiddenLine);

            Point3DList temp = new Point3DList();
            foreach (Point3D pt in Dot.PointList)
                temp.Add(pt,false);

            Dot = temp.Clone();            
        }

        public void RemoveVerticalLine()
        {
            // Vertical here means a Direction equal to (0, 1, 0) or its negation, so a segment is
            // dropped whichever way it runs.
            SolidLine = RemoveVerticalLine(SolidLine);
            HiddenLine = RemoveVerticalLine(HiddenLine);
        }

        public void RemoveHorizentalLine()
        {
            SolidLine = RemoveHorizentalLine(SolidLine);
            HiddenLine = RemoveHorizentalLine(HiddenLine);
        }

        private Point3DList RemoveVerticalLine(Point3DList pts)
        {
            System.Collections.ArrayList lines = new System.Collections.ArrayList();

            // The segment count is the point count halved by integer division, so 5 points give 2
            // segments and the fifth point is dropped.
            int halfCntPnts = pts.Count / 2;
            Vector baseDir = new Vector(0, 1, 0);

            for (uint ui = 0; ui < halfCntPnts; ui++)
            {
                Line3D newline = new Line3D(pts[2*(int)ui],pts[2*(int)ui+1]);
                                
                // ArrayList.Contains compares with Equals, so a segment equal to one already kept
                // is dropped before its direction is checked.
                if (!lines.Contains(newline))
                {
                    // 벡터의 양방향을 같은 값으로 가정한다.
                    if (newline.Direction == baseDir || newline.Direction == -baseDir)
                        continue;

                    lines.Add(newline);
                }
            }

            // The surviving segments are flattened back into start, end pairs in their original
            // order, keeping the 2i, 2i+1 layout.
            Point3DList retVal = new Point3DList();
            foreach (Line3D ln in lines)
            {
                retVal.Add(ln.StartPoint,true);
                retVal.Add(ln.EndPoint,true);
            }

            return retVal;
        }

        private Point3DList RemoveHorizentalLine(Point3DList pts)
        {
            System.Collections.ArrayList lines = new System.Collections.ArrayList();

            int halfCntPnts = pts.Count / 2;

            // Same pairing and duplicate test as in RemoveVerticalLine, but segments whose
            // Direction equals (1, 0, 0) or (-1, 0, 0) are dropped instead.
            for (uint ui = 0; ui < halfCntPnts; ui++)
            {
                Line3D newline = new Line3D(pts[2 * (int)ui], pts[2 * (int)ui + 1]);

                if (!lines.Contains(newline))
                {
                    // 벡터의 양방향을 같은 값으로 가정한다.
                    if (newline.Direction == new Vector(1,0,0) || newline.Direction == new Vector(-1,0,0))
                        continue;

                    lines.Add(newline);
                }
            }

            Point3DList retVal = new Point3DList();
            foreach (Line3D ln in lines)
            {
                retVal.Add(ln.StartPoint, true);
                retVal.Add(ln.EndPoint, true);
            }

            return retVal;
        }
        private Point3DList RemoveSameLine(Point3DList pts)
        {
            System.Collections.ArrayList lines = new System.Collections.ArrayList();

            // 선의 개수
            int halfCntPnts = pts.Count / 2;

            for (uint ui = 0; ui < halfCntPnts; ui++)
            {
                // A segment whose two points compare equal has no length and is skipped before any
                // Line3D is built.
                if (pts[2 * (int)ui] == pts[2 * (int)ui + 1])
                    continue;

                Line3D newline = new Line3D(pts[2 * (int)ui], pts[2 * (int)ui + 1]);

                // 생성된 선과 기존에 생성된 선들을 비교하여 겹칠때
                if (lines.Contains(newline))
                    continue;

                // Only the first of several equal segments is kept, so the survivors stay in the
                // order of their first appearance.
                lines.Add(newline);
            }

            Point3DList retVal = new Point3DList();
            foreach (Line3D ln in lines)
            {
                retVal.Add(ln.StartPoint, true);
                retVal.Add(ln.EndPoint, true);
            }

            return retVal;

        }

        public PointsForDrawing Move(Vector vector)
        {
            // Unlike AddList, Move carries Boundary and Arc along too; each list's Move result
            // goes into the new object, and this object's fields are not reassigned.
            PointsForDrawing moved = new PointsForDrawing();

            moved.Arc = this.Arc.Move(vector);
            moved.SolidLine = this.SolidLine.Move(vector);
            moved.HiddenLine = this.HiddenLine.Move(vector);
            moved.Dot = this.Dot.Move(vector);
            moved.Boundary = this.Boundary.Move(vector);
            return moved;
        }

        #region GetXXXPointSolidLine
        /// <summary>
        /// Picks the top endpoint set as the overload without bounds does, then keeps only points
        /// whose x (XDirection) or y (YDirection) lies in [min, max]. Any other dir leaves the set
        /// unfiltered.
        /// </summary>
        public Point3DList GetTopPointsInSolidLine(double max, double min, XYDirection dir)
        {
            Point3DList pts;

            if (SolidLine.Count == 0)
                return new Point3DList();

            // Only the first segment decides: if its start is higher than its end, all start
            // points are taken as the top, otherwise all end points, including on a tie. A segment
            // oriented the other way therefore contributes its lower point.
            if (this.GetStartPointsInSolidLine().First.y
                > this.GetEndPointsInSolidLine().First.y)
                pts = this.GetStartPointsInSolidLine();            
            else
                pts = this.GetEndPointsInSolidLine();
            
            // The scan runs from the last index down, so RemoveAt never shifts a point not yet
            // visited. With x values [1, 5, 9], min 2 and max 8, index 2 (9) and then index 0 (1)
            // are removed, leaving [5].
            int count = pts.Count;
            for (int i = 0; i < count; i++)
            {
                if (dir == XYDirection.XDirection)
                {
                    if (pts[count - 1 - i].x < min || pts[count - 1 - i].x > max)
                        pts.RemoveAt(count - 1 - i);
                }
                else if (dir == XYDirection.YDirection)
                {
                    if (pts[count - 1 - i].y < min || pts[count - 1 - i].y > max)
                        pts.RemoveAt(count - 1 - i);
                }
            }

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 단면의 상부에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetTopPointsInSolidLine()
        {
            Point3DList pts;

            if (SolidLine.Count == 0)
                return new Point3DList();

            if (this.GetStartPointsInSolidLine().First.y
                > this.GetEndPointsInSolidLine().First.y)
                pts = this.GetStartPointsInSolidLine();
            else
                pts = this.GetEndPointsInSolidLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 단면의 하부에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetBottomPointsInSolidLine()
        {
            Point3DList pts;

            if (SolidLine.Count == 0)
                return new Point3DList();

            // Bottom mirrors top with the comparison reversed, so on a tie the end points are
            // again returned.
            if (this.GetStartPointsInSolidLine().First.y
                < this.GetEndPointsInSolidLine().First.y)
                pts = this.GetStartPointsInSolidLine();
            else
                pts = this.GetEndPointsInSolidLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 높은쪽의 좌표만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetHigherPointsInSolidLine()
        {
            Point3DList pts = new Point3DList();

            if (SolidLine.Count == 0)
                return new Point3DList();

            // For each segment the point with the greater y is kept, and the second point on a
            // tie; for (0,1),(2,4) the result is (2,4). Stopping at Count - 1 skips a trailing odd
            // point.
            for (int i = 0; i < SolidLine.Count - 1; i += 2)
            {
                if (SolidLine[i].y > SolidLine[i + 1].y)
                    pts.Add(SolidLine[i].Clone());
                else
                    pts.Add(SolidLine[i + 1].Clone());
            }

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 낮은쪽의 좌표만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetLowerPointsInSolidLine()
        {
            Point3DList pts = new Point3DList();

            if (this.SolidLine.Count == 0)
                return new Point3DList();

            for (int i = 0; i < SolidLine.Count - 1; i += 2)
            {
                // Same walk as in GetHigherPointsInSolidLine, but the smaller y is kept; ties
                // again keep the second point.
                if (SolidLine[i].y < SolidLine[i + 1].y)
                    pts.Add(SolidLine[i].Clone());
                else
                    pts.Add(SolidLine[i + 1].Clone());
            }

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 왼쪽의 좌표만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetLeftPointsInSolidLine()
        {
            Point3DList pts;

            if (SolidLine.Count == 0)
                return new Point3DList();

            // Left and right compare only the x of the first start point and the first end point;
            // on a tie both return the end points.
            if (this.GetStartPointsInSolidLine().First.x
                < this.GetEndPointsInSolidLine().First.x)
                pts = this.GetStartPointsInSolidLine();
            else
                pts = this.GetEndPointsInSolidLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 오른쪽의 좌표만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetRightPointsInSolidLine()
        {
            Point3DList pts;

            if (SolidLine.Count == 0)
            {
                return new Point3DList();
            }

            if (this.GetStartPointsInSolidLine().First.x
                > this.GetEndPointsInSolidLine().First.x)
                pts = this.GetStartPointsInSolidLine();
            else
                pts = this.GetEndPointsInSolidLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 선의 시작점에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetStartPointsInSolidLine()
        {
            Point3DList pts = new Point3DList();
            // Even indexes are segment starts: from 5 points, indexes 0, 2 and 4 are returned, so
            // a trailing odd point counts as a start.
            for (int i = 0; i < SolidLine.Count; i++)
            {
                if (i % 2 == 0)
                    pts.Add(SolidLine[i]);
            }

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine으로 부터 단면을 구성하는 좌표중 선의 끝점에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetEndPointsInSolidLine()
        {
            Point3DList pts = new Point3DList();
            for (int i = 0; i < SolidLine.Count; i++)
            {
                // Odd indexes are segment ends: from 5 points, indexes 1 and 3 are returned.
                if (i % 2 == 1)
                    pts.Add(SolidLine[i]);
            }

            return pts.Clone();
        }

        /// <summary>
        /// pt_SolidLine의 점들을 직선으로 연장했을 때 Y축방향으로 최소값을 갖는 점들을 돌려준다.
        /// </summary>
        public Point3DList GetYMinExtendsPointsInSolidLine()
        {
            // For each segment, the point GetLineIntersectPoint2D writes for the segment's
            // extended line and the horizontal line at the lowest y of all solid points is
            // collected, one per segment in segment order. For segment (0,0)-(1,2) with lowest y
            // -2, those lines cross at (-1,-2).
            if (SolidLine.Count == 0)
            {
                return new Point3DList();
            }

            Point3DList sep3DLine_StartPoints = new Point3DList();
            

            Point3D linePointStart, linePointEnd;
            //max min를 비교하기 위하여 선을 연장하는 과정
            linePointStart = linePointEnd = new Point3D();
            //pt_stmax, pt_stmin은 linePointStart와 linePointEnd를 연장한 직선(Extend) 위의 좌표
            Point3D pt_stmax, pt_stmin;
            pt_stmax = pt_stmin = new Point3D();

            //pt_xmin, pt_xmax는 pt_SolidLine.Ymin로부터 x축으로 연장한 직선 위의 점
            Point3D pt_xmin, pt_xmax;
            pt_xmin = pt_xmax = new Point3D();

            //직선의 교점
            Point3D pt_maxmin = new Point3D();

            Vector lineVec = new Vector();

            //x축 벡터
            Vector xVec = new Vector(1, 0, 0);

            //minmax에서 max, min을 비교하여 min을 찾을 것이므로
            //비교하기 위하여 Ymin을 가져온다.
            double ymin = SolidLine.Ymin.y;

            for (int i = 0; i < SolidLine.Count - 1; i += 2)
            {
                // The endpoint with the greater y becomes linePointStart, so on a tie the first
                // point of the pair becomes linePointEnd.
                if (SolidLine[i].y > SolidLine[i + 1].y)
                {
                    linePointStart = SolidLine[i].Clone();
                    linePointEnd = SolidLine[i + 1].Clone();
                }
                else
                {
                    linePointStart = SolidLine[i + 1].Clone();
                    linePointEnd = SolidLine[i].Clone();
                }

                //선의 흐름 벡터
                lineVec = new Vector(linePointEnd, linePointStart).Normalize;

                // Points 1e10 units out along the segment direction from each end span the
                // extended line passed to the 2D routine.
                pt_stmax = linePointStart.Clone().Moved(lineVec, 10000000000);
                pt_stmin = linePointEnd.Clone().Moved(lineVec, -10000000000);

                //x축 방향으로 Ymin을 이용한 점을 하나 더 만든다.
                pt_xmin = linePointStart.Clone().Moved(xVec, 10000000000);
                // The horizontal line is given by linePointStart shifted ±1e10 along x, with both
                // points passed through ChangeYValue(ymin) before the call.
                pt_xmax = linePointStart.Clone().Moved(xVec, -10000000000);

                GeometryEngine.GetLineIntersectPoint2D(pt_stmax, pt_stmin, pt_xmin.ChangeYValue(ymin)
                                               , pt_xmax.ChangeYValue(ymin), ref pt_maxmin);

                //선의 시작부분에서 Ymin을 갖는다.
                sep3DLine_StartPoints.Add(pt_maxmin.Clone());
            }

            return sep3DLine_StartPoints.Clone();
        }

        /// <summary>
        /// pt_SolidLine의 점들을 직선으로 연장했을 때 Y축방향으로 최대값을 갖는 점들을 돌려준다.
        /// </summary>
        public Point3DList GetYMaxExtendsPointsInSolidLine()
        {
            // Mirrors GetYMinExtendsPointsInSolidLine, but meets each segment's line with the
            // horizontal line at the highest y of all solid points.
            if (SolidLine.Count == 0)
            {
                return new Point3DList();
            }

            Point3DList sep3DLine_StartPoints = new Point3DList();

            Point3D linePointStart, linePointEnd;
            //max min를 비교하기 위하여 선을 연장하는 과정
            linePointStart = linePointEnd = new Point3D();
            //pt_stmax, pt_stmin은 linePointStart와 linePointEnd를 연장한 직선(Extend) 위의 좌표
            Point3D pt_stmax, pt_stmin;
            pt_stmax = pt_stmin = new Point3D();

            //pt_xmin, pt_xmax는 pt_SolidLine.Ymax로부터 x축으로 연장한 직선 위의 점
            Point3D pt_xmax, pt_xmin;
            pt_xmax = pt_xmin = new Point3D();

            //직선의 교점
            Point3D pt_maxmin = new Point3D();

            Vector lineVec = new Vector();

            //x축 벡터
            Vector xVec = new Vector(1, 0, 0);

            //max를 구하기 위하여 Ymax를 가져온다.
            double ymax = SolidLine.Ymax.y;

            for (int i = 0; i < SolidLine.Count - 1; i += 2)
            {
                if (SolidLine[i].y > SolidLine[i + 1].y)
                {
                    linePointStart = SolidLine[i].Clone();
                    linePointEnd = SolidLine[i + 1].Clone();
                }
                else
                {
                    linePointStart = SolidLine[i + 1].Clone();
                    linePointEnd = SolidLine[i].Clone();
                }

                //선의 흐름 벡터
                lineVec = new Vector(linePointEnd, linePointStart).Normalize;

                pt_stmax = linePointStart.Clone().Moved(lineVec, 10000000000);
                pt_stmin = linePointEnd.Clone().Moved(lineVec, -10000000000);

                //x축 방향으로 Ymax를 이용한 점을 하나 더 만든다.
                pt_xmin = linePointStart.Clone().Moved(xVec, 10000000000);
                pt_xmax = linePointStart.Clone().Moved(xVec, -10000000000);

                GeometryEngine.GetLineIntersectPoint2D(pt_stmax, pt_stmin, pt_xmin.ChangeYValue(ymax)
                                               , pt_xmax.ChangeYValue(ymax), ref pt_maxmin);

                sep3DLine_StartPoints.Add(pt_maxmin.Clone());
            }

            return sep3DLine_StartPoints.Clone();
        }

        /// <summary>
        /// Point3DList pt_SolidLine 을 Line3DList 로 바꾸어 돌려주는 함수.
        /// </summary>
        /// <returns>SolidLine_line3D</returns>
        public Line3DList ExtractToLine3DListInSolidLine()
        {
            Line3DList SolidLine_line3D = new Line3DList();

            for (int i = 0; i < this.SolidLine.Count / 2; i++)
            {
                // Each pair becomes a Line3D unless its two points are Equal, and the returned
                // list is a Clone, which clones each line again.
                if (!this.SolidLine[i * 2].Equals(this.SolidLine[i * 2 + 1]))
                    SolidLine_line3D.Add(new Line3D(this.SolidLine[i * 2], this.SolidLine[i * 2 + 1]));
            }

            return SolidLine_line3D.Clone();
        }
        #endregion

        #region GetXXXPointsHiddenLine
        /// <summary>
        /// Hidden-line counterpart of the bounded top filter, with the same first-segment choice
        /// and backward removal.
        /// </summary>
        public Point3DList GetTopPointsInHiddenLine(double max, double min, XYDirection dir)
        {
            Point3DList pts;

            if (HiddenLine.Count == 0)
                return new Point3DList();

            if (this.GetStartPointsInHiddenLine().First.y
                > this.GetEndPointsInHiddenLine().First.y)
                pts = this.GetStartPointsInHiddenLine();
            else
                pts = this.GetEndPointsInHiddenLine();

            int count = pts.Count;
            for (int i = 0; i < count; i++)
            {
                if (dir == XYDirection.XDirection)
                {
                    if (pts[count - 1 - i].x < min || pts[count - 1 - i].x > max)
                        pts.RemoveAt(count - 1 - i);
                }
                else if (dir == XYDirection.YDirection)
                {
                    if (pts[count - 1 - i].y < min || pts[count - 1 - i].y > max)
                        pts.RemoveAt(count - 1 - i);
                }
            }

            return pts.Clone();
        }

        /// <summary>
        /// pt_HiddenLine으로부터 단면을 구성하는 좌표중 단면의 상부에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetTopPointsInHiddenLine()
        {
            Point3DList pts;

            if (HiddenLine.Count == 0)
                return new Point3DList();

            if (this.GetStartPointsInHiddenLine().First.y
                > this.GetEndPointsInHiddenLine().First.y)
                pts = this.GetStartPointsInHiddenLine();
            else
                pts = this.GetEndPointsInHiddenLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_HiddenLine으로부터 단면을 구성하는 좌표중 단면의 하부에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetBottomPointsInHiddenLine()
        {
            Point3DList pts;

            if (HiddenLine.Count == 0)
                return new Point3DList();

            // Ties return the end points, as in the solid-line version.
            if (this.GetStartPointsInHiddenLine().First.y
                < this.GetEndPointsInHiddenLine().First.y)
                pts = GetStartPointsInHiddenLine();
            else
                pts = GetEndPointsInHiddenLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_HiddenLine으로 부터 단면을 구성하는 좌표중 왼쪽의 좌표만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetLeftPointsInHiddenLine()
        {
            Point3DList pts;

            if (HiddenLine.Count == 0)
                return new Point3DList();

            if (this.GetStartPointsInHiddenLine().First.x
                < this.GetEndPointsInHiddenLine().First.x)
                pts = this.GetStartPointsInHiddenLine();
            else
                pts = this.GetEndPointsInHiddenLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_HiddenLine으로 부터 단면을 구성하는 좌표중 오른쪽의 좌표만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetRightPointsInHiddenLine()
        {
            Point3DList pts;

            if (HiddenLine.Count == 0)
            {
                return new Point3DList();
            }

            if (this.GetStartPointsInHiddenLine().First.x
                > this.GetEndPointsInHiddenLine().First.x)
                pts = this.GetStartPointsInHiddenLine();
            else
                pts = this.GetEndPointsInHiddenLine();

            return pts.Clone();
        }

        /// <summary>
        /// pt_HiddenLine으로 부터 단면을 구성하는 좌표중 선의 시작점에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetStartPointsInHiddenLine()
        {
            Point3DList pts = new Point3DList();
            for (int i = 0; i < HiddenLine.Count; i++)
            {
                // Uses the same even and odd index split as for solid lines.
                if (i % 2 == 0)
                    pts.Add(HiddenLine[i]);
            }

            return pts.Clone();
        }

        /// <summary>
        /// pt_HiddenLine으로 부터 단면을 구성하는 좌표중 선의 끝점에 해당하는 부분만을 분류해서 돌려준다.
        /// </summary>
        public Point3DList GetEndPointsInHiddenLine()
        {
            Point3DList pts = new Point3DList();
            for (int i = 0; i < HiddenLine.Count; i++)
            {
                if (i % 2 == 1)
                    pts.Add(HiddenLine[i]);
            }

            return pts.Clone();
        }
        #endregion

        #region GetXXXPointsPnt_Dot

        public Point3DList GetPointsInDot()
        {
            return this.Dot.Clone();
        }

        public Point3DList GetPointsInDot(int fromIndex, int toIndex)
        {
            // Both indexes go straight to Point3DList.GetRange with no bounds check here.
            return this.Dot.GetRange(fromIndex, toIndex).Clone();
        }

        /// <summary>
        /// pt_Dot 복사집합에서 ratio에 해당 하지하는 인덱스번호와 num으로 입력된 숫자를 더하고 뺀 인덱스 번호로 분류하는 함수
        /// </summary>
        /// <param name="ratio">복사집합의 비율 ( 0 ~ 1 )</param>
        /// <param name="num">필요한 좌표의 갯수 ( pt(ratio) -num ~ pt(ratio) + num )</param>
        public Point3DList GetPointsInDot(double ratio, int num)
        {
            // The index is ratio times the dot count, rounded half up by adding 0.5 before
            // truncating, minus one to make it zero-based. With 10 dots and ratio 0.5 this gives
            // (int)5.5 - 1 = 4, and num 2 then asks for indexes 2 to 6.
            int index = (int)((double)this.Dot.Count * ratio + 0.5) - 1;

            return this.GetPointsInDot(index - num, index + num);
        }

        /// <summary>
        /// 입력한 인덱스로부터 방향에 따라 정렬해서 좌표만을 분류하는 함수,
        /// 원본 자료에는 변화가 없다.
        /// </summary>
        /// <param name="fromIndex">분리할 시작 인덱스</param>
        /// <param name="toIndex">분리할 종료 인덱스</param>
        /// <param name="dir">기준 방향 (X,Y)</param>
        public Point3DList GetPointsInDot(int fromIndex, int toIndex, XYDirection dir)
        {
            // Sorting is done on the Dot of a Clone() result, not on this.Dot, before the range is
            // taken.
            PointsForDrawing temp = this.Clone();

            temp.Dot.Sort(dir);

            return temp.GetPointsInDot(fromIndex, toIndex);
        }

        /// <summary>
        /// pt_Dot 에서 ratio에 해당 하지하는 인덱스번호 num으로 입력된 숫자를 더하고 뺀 인덱스 번호로 분류한다. 
        /// </summary>
        public Point3DList GetPointsInDot(double ratio, int num, XYDirection dir)
        {
            // Sorts the cloned dots by dir first, then applies the ratio arithmetic to the sorted
            // order.
            PointsForDrawing temp = this.Clone();

            temp.Dot.Sort(dir);

            return temp.GetPointsInDot(ratio, num);
        }
        #endregion
    }
}
