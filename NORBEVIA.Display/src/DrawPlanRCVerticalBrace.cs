/*
 * Builds a plan-view vertical brace as one straight line between its two end nodes. The
 * constructor shortens and tilts the line by configured parameters, CalcInsideJointOneMember then
 * pulls an end back to a column outline, and both Draw overloads render only the LU–RU segment.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DrawLib;

namespace NORBEVIA.Display
{
    public class DrawPlanRCVerticalBrace : DrawPlanRCHorizontalMemb
    {
        public DrawPlanRCVerticalBrace()
        { }

        public DrawPlanRCVerticalBrace(int membKey, HzEntity ent, bool isDownward)
            : base(membKey, ent)
        {
            Node nd0 = new Node();
            Node nd1 = new Node();

            DBManager.Instance.GetNode(ent.NodeIDL, ref nd0);
            DBManager.Instance.GetNode(ent.NodeIDR, ref nd1);

            Point2D p0 = new Point2D(nd0.X, nd0.Y);
            Point2D p1 = new Point2D(nd1.X, nd1.Y);

            double angle = ParaManager.Instance.ColumnCode.RcBraceDiplayAngle;
            double distance = ParaManager.Instance.ColumnCode.RcBraceDiplayCutDistance;

            double mySlope = Math.PI / 4;

            Point2D crossPoint = Point2D.NullPoint();

            Point2D[] vPoints = null;

            Vector2D vTemp = new Vector2D(p0, p1);
            double myAng = vTemp.GetRadian;

            // The configured angle keeps its sign when the node-to-node direction lies between
            // -π/2 and π/4 radians, and is negated otherwise.
            angle = ((myAng < mySlope && myAng > -2 * mySlope) || (myAng > mySlope * 0.75 && myAng < -mySlope * 0.75)) ? angle : -angle;

            // The end with the higher Z is moved: the right end when its Z is greater, otherwise
            // the left end, including when both Z values are equal.
            if (ent.NodeLZ < ent.NodeRZ)
            {
                // The returned pair serves as a cutting line placed by the configured cut
                // distance; the rotated brace line is then intersected with it.
                vPoints = NORBEVIA.MathLib.Geo2D.GetVerticalPoints(p0, p1, distance, (angle > 0) ? true : false);

                p1 = NORBEVIA.MathLib.Geo2D.GetRotatePoint(p0, p1, angle);

                NORBEVIA.MathLib.Geo2D.GetIntersectPointByExtendedBothLine(p0, p1, vPoints[0], vPoints[1], ref crossPoint);
                // The moved end becomes the intersection of the rotated line with the cutting
                // line, so the shown length depends on both the angle and the distance.
                p1 = crossPoint;
            }
            else
            {
                vPoints = NORBEVIA.MathLib.Geo2D.GetVerticalPoints(p1, p0, distance, (angle < 0) ? true : false);
                p0 = NORBEVIA.MathLib.Geo2D.GetRotatePoint(p1, p0, -angle);

                NORBEVIA.MathLib.Geo2D.GetIntersectPointByExtendedBothLine(p0, p1, vPoints[0], vPoints[1], ref crossPoint);
                p0 = crossPoint;
            }

            // All four corners collapse onto the two ends, so the member is a zero-width line, and
            // the middle points are cleared.
            LU = p0;
            RU = p1;
            LD = p0;
            RD = p1;

            LUM = Point2D.NullPoint();
            RUM = Point2D.NullPoint();
            LDM = Point2D.NullPoint();
            RDM = Point2D.NullPoint();
        }

        public override void Draw(VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal)
        {
            DrawLineAsTranslatedCoord(DrawArea, LU, RU, myP, scale, addVal);
        }

        public override void Draw(VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal,
                                               bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            // Index 1 of the line type and scale arrays is used for this member type.
            DrawLineAsTranslatedCoord(DrawArea, LU, RU, myP, scale, addVal, lineType[1], lineTypeScale[1]);
        }

        public override void CalcInsideJointOneMember(Floor floor, int curNodeKey,
                                                  ref AbsDrawPlanVerticalMember col)
        {
            // The steel circle test is replaced by the RC test when the column is concrete or SRC.
            bool isCircleColumn = col.IsCircleShapeSteel();

            if (col.MaterialType.Equals("C") || col.MaterialType.Equals("SRC"))
            {
                isCircleColumn = col.IsCircleShapeRC();
            }

            Point2DList colPts = new Point2DList();

            // When the joint is at the left node, the left end is trimmed and the right end stays
            // fixed as the reference. At any other node, the right end is trimmed instead.
            bool horz = curNodeKey == AbstractEntity.NodeIDL;

            if (horz)
            {
                // The outline is fetched only when this brace's own material is "C". Otherwise the
                // list stays empty, and the rectangular search keeps the original end point as the
                // nearest point.
                if (MaterialType.Equals("C"))
                {
                    col.GetOutLinePoints(false, ref colPts);
                }
                Point2D sPt = RU;
                Point2D targetPt = LU;

                GetCrossPointWidthColumn(isCircleColumn, colPts, sPt, ref targetPt);
                LU = targetPt;
            }
            else
            {
                if (MaterialType.Equals("C"))
                {
                    col.GetOutLinePoints(false, ref colPts);
                }
                Point2D sPt = LU;
                Point2D targetPt = RU;
                GetCrossPointWidthColumn(isCircleColumn, colPts, sPt, ref targetPt);
                RU = targetPt;
            }
        }

        private void GetCrossPointWidthColumn(bool isCircleColumn, Point2DList colPtList, Point2D sPt, ref Point2D targetPt)
        {
            if (isCircleColumn)
            {
                // For a circular column, the first outline point is the centre and the second lies
                // on the rim, giving the radius. A line through the centre parallel to the brace
                // meets the circle twice; the crossing nearer the fixed end is projected onto the
                // brace line.
                Vector2D v = new Vector2D(targetPt, sPt);
                Point2D sC = colPtList[0];
                Point2D eC = sC + v;
                double R = Geo2D.GetDistance(colPtList[0], colPtList[1]);
                Point2D circleCross1, circleCross2;
                Geo2D.GetSegCircleCross(sC, eC, sC, R, out circleCross1, out circleCross2);

                if (Geo2D.GetDistance(sPt, circleCross1) < Geo2D.GetDistance(sPt, circleCross2))
                {
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, circleCross1);
                }
                else
                {
                    targetPt = Geo2D.GetProjectedPoint(sPt, targetPt, circleCross2);
                }
            }
            else
            {
                // This is a large starting value, so the first outline point checked always
                // becomes the nearest.
                double distance = 10000000000000000;
                Point2D nearest = targetPt;
                Point2DList[] colSegmentPtsArray = GetSegmentPtListArray(colPtList);
                foreach (var item in colSegmentPtsArray)
                {
                    foreach (Point2D p in item)
                    {
                        double curDistance = Geo2D.GetDistance(sPt, p);
                        if (curDistance < distance)
                        {
                            nearest = p;
                            distance = curDistance;
                        }
                    }
                }
                // For a polygonal column, the outline vertex closest to the fixed end is projected
                // onto the brace line to give the new end.
                targetPt = Geo2D.GetProjectedPoint(targetPt, sPt, nearest);
            }
        }

        /// <summary>
        /// Splits the outline at null points. For example, [A,B,null,C,D,null] gives [A,B] and
        /// [C,D]. A list with no null is returned whole as one segment, while points after the last
        /// null are not collected.
        /// </summary>
        private static Point2DList[] GetSegmentPtListArray(Point2DList colPts)
        {
            List<Point2DList> colSegmentPtsArray = new List<Point2DList>();
            Point2DList colSegmentPts;
            int startInex = 0;
            int endIndex = 0;
            for (int i = 0; i < colPts.Count; i++)
            {
                if (colPts[i].IsNull)
                {
                    colSegmentPts = new Point2DList();
                    for (int j = startInex; j < endIndex; j++)
                    {
                        colSegmentPts.Add(colPts[j]);
                    }
                    colSegmentPtsArray.Add(colSegmentPts);
                    endIndex++;
                    startInex = endIndex;
                }
                else
                {
                    endIndex++;
                }
            }
            if (colSegmentPtsArray.Count == 0)
            {
                colSegmentPtsArray.Add(colPts);
            }
            return colSegmentPtsArray.ToArray();
        }
    }
}
