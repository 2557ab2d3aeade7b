/*
 * Small 2D helpers for segment crossing and intersection in point-plus-direction form, turn
 * direction, heading and point-in-polygon support two routines that find closed regions in a line
 * drawing. The drawing is given as point coordinates plus edges running from LE[k] to RE[k]. Both
 * routines reject input whose edges cross, load the edges into an MGraph and strip edges that lie
 * on no cycle. They then walk loops, at each vertex taking the neighbour with the most extreme
 * turn. MakeRoom keeps the loops that enclose no other loop's vertex, while MaxPoly repeatedly
 * peels off the loop reached from the left.
 */
using System;

namespace NORBEVIA.MathToolSubMakeRoom
{
    /// <summary>
    /// 2维空间的计算工具集
    /// </summary>
    class Math2D
    {
        /// <summary>
        /// Shared tolerance, compared against squared cross products scaled by squared lengths
        /// (that is, the squared sine of the angle between two directions) and also used as a
        /// margin on segment parameters. The f suffix makes it a float literal widened to double,
        /// so the stored value is not exactly 0.002.
        /// </summary>
        public static double sqrEpsilon = 0.002f;
        /// <summary>
        /// Intersects the closed intervals [u0, u1] and [v0, v1], each expected in ascending order.
        /// It returns 0 when they are disjoint, 2 with the overlap in w[0..1] when the overlap has
        /// length, and 1 with the shared value in w[0] when they only touch. Examples: [0,1] with
        /// [0.5,2] gives 2 and [0.5,1]; [0,1] with [1,3] gives 1 and w[0] = 1.
        /// </summary>
        protected static int FindZoneIntersection(double u0, double u1, double v0, double v1, ref double[] w)
        {
            if (u1 < v0 || u0 > v1)
            {
                return 0;
            }
            else if (u1 > v0)
            {
                if (u0 < v1)
                {
                    if (u0 < v0)
                    {
                        w[0] = v0;
                    }
                    else
                    {
                        w[0] = u0;
                    }

                    if (u1 > v1)
                    {
                        w[1] = v1;
                    }
                    else
                    {
                        w[1] = u1;
                    }
                    return 2;
                }
                else
                {
                    // Here u0 < v1 failed while u0 > v1 was already ruled out, so u0 equals v1 and
                    // the intervals meet at one point.
                    w[0] = u0;
                    return 1;
                }
            }
            else
            {
                // Here u1 equals v0, the other single-point contact.
                w[0] = u1;
                return 1;
            }

        }

        /// <summary>
        /// 计算两线段是否相交
        /// </summary>
		/// <param name="xp0">线段0上点的X坐标</param>
		/// <param name="yp0">线段0上点的Y坐标</param>
		/// <param name="xd0">线段0方向的X分量</param>
		/// <param name="yd0">线段0方向的Y分量</param>
		/// <param name="xp1">线段1上点的X坐标</param>
		/// <param name="yp1">线段1上点的Y坐标</param>
		/// <param name="xd1">线段1方向的X分量</param>
        /// <param name="yd1">线段1方向的Y分量</param>
		/// <returns>是否相交</returns>
        protected static int FindCross(double xp0, double yp0, double xd0, double yd0,
                                     double xp1, double yp1, double xd1, double yd1)
        {
            // Segment 0 is P0 + s·D0 and segment 1 is P1 + t·D1, with s and t in [0, 1]. The
            // result is 1 for a crossing or a collinear overlap and 0 otherwise; cross is the 2D
            // cross product D0 × D1, which is zero for parallel directions.
            double xDif = xp1 - xp0, yDif = yp1 - yp0, cross;
            /* 剔除同线线段的索引 */
            cross = xd0 * yd1 - yd0 * xd1;

            double crossDist = cross * cross, lengthDist0 = xd0 * xd0 + yd0 * yd0, lengthDist1 = xd1 * xd1 + yd1 * yd1;

            // The directions count as non-parallel when the squared sine of the angle between D0
            // and D1 exceeds sqrEpsilon; perpendicular directions give 1, which is well above
            // 0.002.
            if (crossDist > Math2D.sqrEpsilon * lengthDist0 * lengthDist1)
            {
                /* 线段不平行 */
                double s = (xDif * yd1 - yDif * xd1), t = (xDif * yd0 - yDif * xd0);
                // Solving P0 + s·D0 = P1 + t·D1 by crossing both sides with D1 and with D0 gives s
                // = (Dif × D1)/cross and t = (Dif × D0)/cross, where Dif = P1 - P0.
                s /= cross;
                t /= cross;

                // A meeting point at or beyond either end of either segment is rejected, so
                // segments that merely share an endpoint are not reported as crossing.
                if (s <= 0 || s >= 1 || t <= 0 || t >= 1)
                {
                    return 0;
                }
                else
                {
                    // A crossing counts when at least one parameter lies more than sqrEpsilon from
                    // both of its ends. When both parameters sit within that margin of an end,
                    // nothing is returned here and the collinear test below decides.
                    if (sqrEpsilon < s && 1 - sqrEpsilon > s || sqrEpsilon < t && 1 - sqrEpsilon > t)
                    {
                        return 1;
                    }
                }

            }

            // Reached for parallel directions and for near-end meetings. Comparing Dif × D0
            // against |D0|·|Dif| returns 0 when the start point P1 lies off the line of segment 0
            // by more than the tolerance.
            double sqrDist = xDif * xDif + yDif * yDif;
            cross = xDif * yd0 - yDif * xd0;
            double sqrCross = cross * cross;

            /* 如果线段平行且相距较远返回0 */
            if (sqrCross > Math2D.sqrEpsilon * lengthDist0 * sqrDist)
            {
                return 0;
            }

            /* 共线的线段相交 */
            /* 轮廓线的端点偏移到路径上 */
            double t0 = (xd0 * xDif + yd0 * yDif) / lengthDist0;
            double t1;

            // t0 and t1 are where P1 and P1 + D1 project onto segment 0, measured in lengths of
            // D0. Example: segment 0 from (0,0) to (2,0) and segment 1 from (1,0) to (3,0) give t0
            // = 0.5 and t1 = 1.5, an overlap of [0.5, 1] and the result 1. Starting segment 1 at
            // (2,0) instead gives t0 = 1, a single touching point, and 0.
            t1 = t0 + (xd0 * xd1 + yd0 * yd1) / lengthDist0;

            double tmin0 = t0 < t1 ? t0 : t1, tmax0 = t0 > t1 ? t0 : t1;

            /* 投影在两线段的最大值和最小值 */

            double[] vBuf = new double[2];

            // Only an overlap of positive length counts; ranges that touch or are disjoint give 0.
            if (FindZoneIntersection(0, 1, tmin0, tmax0, ref vBuf) > 1)
            {
                return 1; /* 重叠线段 */
            }
            else
            {
                return 0; /* 端点重合 */
            }

        }
        /// <summary>
        /// 计算两线段是否相交 并算出两线段交点坐标
        /// </summary>
        /// <param name="xp0">线段0上点的X坐标</param>
        /// <param name="yp0">线段0上点的Y坐标</param>
        /// <param name="xd0">线段0方向的X分量</param>
        /// <param name="yd0">线段0方向的Y分量</param>
        /// <param name="xp1">线段1上点的X坐标</param>
        /// <param name="yp1">线段1上点的Y坐标</param>
        /// <param name="xd1">线段1方向的X分量</param>
        /// <param name="yd1">线段1方向的Y分量</param>
        /// <param name="xIntersect">交点的X坐标</param>
        /// <param name="yIntersect">交点的Y坐标</param>
        /// <returns>是否相交</returns>
        protected static int FindIntersection(double xp0, double yp0, double xd0, double yd0,
                                            double xp1, double yp1, double xd1, double yd1,
                                            out double xIntersect, out double yIntersect)
        {
            // Uses the same parametrisation and tolerances as FindCross but also reports the
            // meeting point; both outputs stay 0 unless a single point is found.
            xIntersect = 0;
            yIntersect = 0;

            double xDif = xp1 - xp0, yDif = yp1 - yp0, cross;
            /* 剔除同线线段的索引 */
            cross = xd0 * yd1 - yd0 * xd1;

            double crossDist = cross * cross, lengthDist0 = xd0 * xd0 + yd0 * yd0, lengthDist1 = xd1 * xd1 + yd1 * yd1;

            if (crossDist > Math2D.sqrEpsilon * lengthDist0 * lengthDist1)
            {
                /* 线段不平行 */
                double s = (xDif * yd1 - yDif * xd1), t = (xDif * yd0 - yDif * xd0);
                s /= cross;
                t /= cross;

                // Unlike FindCross, there is no sqrEpsilon margin on s and t here, so any meeting
                // strictly inside both segments returns 1.
                if (s <= 0 || s >= 1 || t <= 0 || t >= 1)
                {
                    return 0;
                }
                else
                {
                    // The point is taken along segment 0 at parameter s.
                    xIntersect = xp0 + s * xd0;
                    yIntersect = yp0 + s * yd0;

                    return 1;
                }

            }

            double sqrDist = xDif * xDif + yDif * yDif;
            cross = xDif * yd0 - yDif * xd0;
            double sqrCross = cross * cross;

            /* 如果线段平行且相距较远返回0 */
            if (sqrCross > Math2D.sqrEpsilon * lengthDist0 * sqrDist)
            {
                return 0;
            }

            /* 共线的线段相交 */
            /* 投影偏移到路线上 */
            double t0 = (xd0 * xDif + yd0 * yDif) / lengthDist0;
            double t1;

            t1 = t0 + (xd0 * xd1 + yd0 * yd1) / lengthDist0;

            double tmin0 = t0 < t1 ? t0 : t1, tmax0 = t0 > t1 ? t0 : t1;
            double[] vBuf = new double[2];
            int iRet = 0;
            // In the collinear case the result is FindZoneIntersection's code: 2 for an overlap
            // with length (no point is written), 1 when the segments only touch, and 0 when they
            // are apart.
            iRet = FindZoneIntersection(0, 1, tmin0, tmax0, ref vBuf);

            if (1 == iRet)
            {
                // The single touching parameter on segment 0 is turned into the point.
                xIntersect = xp0 + vBuf[0] * xd0;
                yIntersect = yp0 + vBuf[0] * yd0;
            }

            return iRet;
        }

        /// <summary>
        /// 判断点C相对于有向线段AB的转向
        /// </summary>
        /// <param name="xA">A点X坐标</param>
        /// <param name="yA">A点Y坐标</param>
        /// <param name="xB">B点X坐标</param>
        /// <param name="yB">B点Y坐标</param>
        /// <param name="xC">C点X坐标</param>
        /// <param name="yC">C点Y坐标</param>
        /// <returns>1 : A->B->C 逆时针; -1 : A->B->C 顺时针; 0 : 三点共线</returns>
        public static int IsBCLeftOfBA(double xA, double yA, double xB, double yB, double xC, double yC)
        {
            double xBA, yBA, xCB, yCB, D;

            xBA = xB - xA;
            yBA = yB - yA;
            xCB = xC - xB;
            yCB = yC - yB;

            // D is the negated cross product (B - A) × (C - B), so a counterclockwise turn in y-up
            // axes gives D < 0 and the result 1. Example: A(0,0), B(1,0), C(1,1) give BA = (1,0),
            // CB = (0,1), D = -1 and the result 1. The zero test is exact, with no tolerance.
            D = -yCB * xBA + xCB * yBA;

            if (D < 0)
            {
                return 1;
            }
            else if (D > 0)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 计算方向角(0～360)
        /// </summary>
        /// <param name="x">坐标系下一点的x坐标</param>
        /// <param name="y">坐标系下一点的y坐标</param>
        /// <returns>角度值</returns>
        public static double Degree(double x, double y)
        {
            // After conversion to degrees, Atan2 gives an angle in (-180, 180]; negative values
            // are raised by 360, giving [0, 360). Example: (0, -1) gives -90, which is returned as
            // 270, and (0, 0) gives 0.
            double a = Math.Atan2(y, x);

            a = a * 180 / Math.PI;
            if (a < 0)
            {
                a += 360;
            }
            else if (a > 360)
            {
                a = a - 360;
            }
            return a;
        }

        /// <summary>
        /// 判断点是否在多边形内
        /// </summary>
		/// <param name="xP">点的X坐标</param>
        /// <param name="yP">点的Y坐标</param>
        /// <param name="nVex">顶点数</param>
        /// <param name="xPoly">多边形各顶点的X坐标</param>
        /// <param name="yPoly">多边形各顶点的Y坐标</param>
		/// <returns>1 点在多边形内; 0 点在多边形边线上; -1 点在多边形外</returns>
        public static int IsPointInPoly(double xP, double yP, int nVex, double[] xPoly, double[] yPoly)
        {
            // wn starts at -1 (outside) and changes sign at every edge crossed by a ray from P
            // toward +x, so an odd number of crossings ends at 1 (inside). Only the first nVex
            // entries of xPoly and yPoly are read, so longer buffers may be passed.
            int wn = -1;    // 内外标志

            // n trails i, so each edge runs from vertex i to vertex n, and the first edge closes
            // the polygon from vertex 0 back to the last vertex.
            int i, n = nVex - 1; //前一顶点索引

            double xi, yi, xj, yj;
            /* 检查向量矢量是否跨越顶点水平线 */
            for (i = 0; i < nVex; i++)
            {
                xi = xPoly[i];
                yi = yPoly[i];
                xj = xPoly[n];
                yj = yPoly[n];

                // An edge counts only when one end is at or below yP and the other strictly above
                // it. This half-open rule keeps a boundary passing through a vertex at height yP
                // from being counted twice.
                if (yP < yj)
                {          /* 开始 yP 小于 yB */
                    if (yi <= yP)
                    {          /* 跨边界向上*/
                        // isLeft is the cross product (Pn - Pi) × (P - Pi). It is positive when P
                        // lies left of the direction from vertex i to vertex n and zero when P is
                        // on that edge's line, which inside the spanned height range means on the
                        // edge itself.
                        double isLeft = (yP - yi) * (xj - xi) - (xP - xi) * (yj - yi);
                        if (isLeft > 0)  /* P 在 边界 左侧 */
                        {
                            // For an edge going up from i to n, P lying on its left means the edge
                            // is to P's right, so the +x ray crosses it.
                            wn = -wn;    /* 翻转内外标志 */
                        }
                        else if (0 == isLeft)
                        {
                            return 0;
                        }

                    }
                }
                else
                {                      /* 开始 yP >= yB */
                    if (yP < yi)
                    {          /* 跨边界向下 */
                        double isLeft = (yP - yi) * (xj - xi) - (xP - xi) * (yj - yi);

                        if (isLeft < 0)  /* P 在 边界 右侧 */
                        {
                            // For a downward edge, the crossing lies to P's right when P is on the
                            // edge's right.
                            wn = -wn;    /* 翻转内外标志 */
                        }

                        else if (0 == isLeft)
                        {
                            return 0;
                        }
                    }
                    else if (yi == yP && yj == yP)  // 线段平行于水平线
                    {
                        // A horizontal edge at P's height never counts as a crossing, so a P lying
                        // on it is caught here and reported as on the boundary.
                        if (xP <= Math.Max(xi, xj) && xP >= Math.Min(xi, xj))
                        {
                            return 0; // 点在线段之间
                        }

                    }
                }

                n = i;
            }

            // Returns -1 for outside and 1 for inside; a point on the boundary already returned 0.
            return wn;
        }

        /// <summary>
        /// 做房间
        /// </summary>
		/// <param name="nP">点数</param>
        /// <param name="xP">点的X坐标</param>
        /// <param name="yP">点的Y坐标</param>
        /// <param name="nE">边数</param>
        /// <param name="LE">边的左侧点</param>
        /// <param name="RE">边的右侧点</param>
		/// <param name="Rooms_P">返回房间组成点</param>
        /// <param name="Rooms_E">返回房间组成边</param>
        /// <returns>房间数</returns>
        public static int MakeRoom(int nP, double[] xP, double[] yP, int nE, int[] LE, int[] RE,
                                   out int[] Rooms_P, out int[] Rooms_E)
        {
            /*  postif  -1 线相交
             */

            int i, j;
            // degP counts how many input edges end at each point; a point with at most one edge
            // cannot lie on a closed loop.
            int[] degP = new int[nP];

            /* 检查线是否交叉 */
            for (i = 0; i < nE; i++)
            {
                for (j = i + 1; j < nE; j++)
                {
                    // Each pair of edges is tested once (j > i). Any crossing or collinear overlap
                    // aborts with -1 and one-element output arrays.
                    if (Math2D.FindCross(xP[LE[i]], yP[LE[i]], xP[RE[i]] - xP[LE[i]], yP[RE[i]] - yP[LE[i]],
                                           xP[LE[j]], yP[LE[j]], xP[RE[j]] - xP[LE[j]], yP[RE[j]] - yP[LE[j]]) > 0)
                    {
                        Rooms_E = new int[1] { 0 };
                        Rooms_P = new int[1] { 0 };
                        return -1;  /* 线相交 */
                    }
                }

                degP[LE[i]]++;
                degP[RE[i]]++;
            }

            /* 构建图 */
            int rNum = 0;
            for (i = 0; i < nP; i++)
            {
                // Only points with degree above 1 become graph vertices; rNum first counts them so
                // the graph can be sized.
                if (degP[i] > 1)
                {
                    rNum++;
                }
            }

            MGraph mp = new MGraph(rNum); //生成无向边图
            // idxP maps a point to its graph vertex, or to -1, and temP maps a graph vertex back
            // to its point. The coordinates of vertex k are therefore xP[temP[k]], yP[temP[k]].
            int[] idxP = new int[nP];  //有效点的影射表
            int[] temP = new int[rNum];  //各顶点对应的点 

            rNum = 0;
            for (i = 0; i < nP; i++)
            {
                if (degP[i] > 1)
                {
                    idxP[i] = rNum;
                    temP[rNum] = i;
                    rNum++;
                }
                else
                {
                    idxP[i] = -1;
                }
            }

            for (i = 0; i < nE; i++)
            {
                // An edge that touches a dropped point gets a -1 index, which AddArc ignores.
                mp.AddArc(idxP[LE[i]], idxP[RE[i]]); //将线加入图中
            }

            // After this every remaining edge lies on a cycle, so each endpoint has at least one
            // other neighbour and FindLinkedArc below returns at least 1.
            mp.ClearNonLoopElems();  /* 清除非回路的相关顶点 */

            int aNum = mp.ArcNum;
            // fs has one row per remaining edge, holding the vertex loop traced from that edge,
            // with up to aNum vertices. steps[row] will hold the loop's length, or 0 when no loop
            // was recorded.
            int[,] fs = new int[aNum, aNum];  //路径规划所经过的站点

            int[] steps = new int[aNum];
            int idx = -1, curArcSteps = 0;
            int arcA = 0, arcB = 0; /* 上一条边 */
            int nextV, vertex, tem;/* 临时记录顶点 */

            int[] vs = new int[rNum], temVs = new int[rNum];
            /* 获得连通图的所有回路 */
            while (mp.FindNextArc(arcA, arcB, out nextV, out vertex))
            {
                idx++;
                fs[idx, 0] = nextV;
                fs[idx, 1] = vertex;
                curArcSteps = 2;
                int isLeft = 0, idxArc = -1;
                int num = mp.FindLinkedArc(nextV, vertex, ref temVs);
                int sig = 0;

                /* 计算线段的左右相对关系 */
                for (i = 0; i < num; i++)
                {
                    // sig > 0 means nextV → vertex → candidate is a counterclockwise turn in y-up
                    // axes. vs marks those candidates, idxArc is the first of them and isLeft
                    // counts them.
                    sig = Math2D.IsBCLeftOfBA(xP[temP[nextV]], yP[temP[nextV]],
                                              xP[temP[vertex]], yP[temP[vertex]],
                                              xP[temP[temVs[i]]], yP[temP[temVs[i]]]);
                    if (sig > 0)/* 右侧 */
                    {
                        vs[i] = 1;
                        if (idxArc < 0)
                        {
                            idxArc = i;
                        }
                        isLeft++;
                    }
                    else
                    {
                        vs[i] = 0;
                    }
                }

                // sig still holds the value for the only candidate. A straight continuation with
                // no alternative records no loop for this edge, and its steps entry stays 0.
                if (0 == sig && 1 == num)  /* 该边为割边 */
                {
                    arcA = nextV; arcB = vertex; continue;
                }

                tem = -1;
                bool isDirUp = true;

                // Among counterclockwise candidates, the pick is replaced whenever pick → vertex →
                // candidate gives -1, which ends at the sharpest counterclockwise turn. Example:
                // after (0,0) → (1,0), the candidates (2,1), (1,1) and (0,1) are taken in turn,
                // ending with (0,1).
                if (isLeft == num) /* 全部a->4->b */
                {
                    tem = temVs[idxArc];
                    for (i = idxArc + 1; i < num; i++)
                    {
                        if (Math2D.IsBCLeftOfBA(xP[temP[tem]], yP[temP[tem]],
                                                xP[temP[vertex]], yP[temP[vertex]],
                                                xP[temP[temVs[i]]], yP[temP[temVs[i]]]) < 0)
                        {
                            tem = temVs[i];
                        }
                    }
                }
                else if (0 == isLeft)  /* 全部 b->4->a */
                {
                    // With no counterclockwise candidate the walk runs the other way round.
                    // isDirUp is cleared and the pick is replaced on a result of 1 instead, ending
                    // at the sharpest clockwise turn.
                    isDirUp = false;
                    tem = temVs[0];
                    for (i = 1; i < num; i++)
                    {
                        if (Math2D.IsBCLeftOfBA(xP[temP[tem]], yP[temP[tem]],
                                                xP[temP[vertex]], yP[temP[vertex]],
                                                xP[temP[temVs[i]]], yP[temP[temVs[i]]]) > 0)
                        {
                            tem = temVs[i];
                        }
                    }
                }
                else
                {
                    // Mixed case: the same rule as above, applied only to the counterclockwise
                    // candidates.
                    tem = temVs[idxArc];
                    for (i = idxArc + 1; i < num; i++)
                    {
                        if (vs[i] >= 1 &&
                            Math2D.IsBCLeftOfBA(xP[temP[tem]], yP[temP[tem]],
                                                xP[temP[vertex]], yP[temP[vertex]],
                                                xP[temP[temVs[i]]], yP[temP[temVs[i]]]) < 0)
                        {
                            tem = temVs[i];
                        }
                    }
                }

                // The walk now holds three vertices: nextV, vertex and the chosen tem.
                fs[idx, curArcSteps] = tem;
                curArcSteps++;

                int preNode, curNode = vertex;

                if (isDirUp)
                {
                    do
                    {
                        // Each step arrives at tem from curNode and picks the next vertex. It
                        // takes the sharpest counterclockwise turn when some but not all
                        // candidates turn counterclockwise, and otherwise applies the same
                        // pairwise rule over all candidates.
                        preNode = curNode;
                        curNode = tem;

                        /* preNode->curNode->tem */
                        num = mp.FindLinkedArc(preNode, curNode, ref temVs);

                        idxArc = -1;
                        isLeft = 0;
                        for (i = 0; i < num; i++)
                        {
                            sig = Math2D.IsBCLeftOfBA(xP[temP[preNode]], yP[temP[preNode]],
                                                      xP[temP[curNode]], yP[temP[curNode]],
                                                      xP[temP[temVs[i]]], yP[temP[temVs[i]]]);
                            if (sig > 0)/* 右侧 */
                            {
                                vs[i] = 1;
                                if (idxArc < 0)
                                {
                                    idxArc = i;
                                }
                                isLeft++;
                            }
                            else
                            {
                                vs[i] = 0;
                            }
                        }

                        if (isLeft < num && isLeft > 0) /* 非全部右侧 */
                        {
                            tem = temVs[idxArc];
                            for (i = idxArc + 1; i < num; i++)
                            {
                                if (vs[i] >= 1 &&
                                    Math2D.IsBCLeftOfBA(xP[temP[tem]], yP[temP[tem]],
                                                        xP[temP[curNode]], yP[temP[curNode]],
                                                        xP[temP[temVs[i]]], yP[temP[temVs[i]]]) < 0)
                                {
                                    tem = temVs[i];
                                }
                            }

                        }
                        else  /* 全部或全无右侧 */
                        {
                            tem = temVs[0];
                            for (i = 1; i < num; i++)
                            {
                                if (Math2D.IsBCLeftOfBA(xP[temP[tem]], yP[temP[tem]],
                                                        xP[temP[curNode]], yP[temP[curNode]],
                                                        xP[temP[temVs[i]]], yP[temP[temVs[i]]]) < 0)
                                {
                                    tem = temVs[i];
                                }
                            }
                        }

                        // The walk ends when it would step back onto its start vertex fs[idx, 0].
                        if (tem == fs[idx, 0])
                        {
                            break;
                        }
                        else
                        {
                            fs[idx, curArcSteps] = tem;
                            curArcSteps++;
                        }
                    } while (true);

                }
                else  //逆方向
                {
                    // Mirrors the loop above for clockwise walks. idxArc now marks the first
                    // candidate that is not counterclockwise, and the pick is replaced on a result
                    // of 1, favouring the sharpest clockwise turn.
                    do
                    {
                        preNode = curNode;
                        curNode = tem;

                        /* preNode->curNode->tem */
                        num = mp.FindLinkedArc(preNode, curNode, ref temVs);

                        idxArc = -1;
                        isLeft = 0;

                        for (i = 0; i < num; i++)
                        {
                            sig = Math2D.IsBCLeftOfBA(xP[temP[preNode]], yP[temP[preNode]],
                                                      xP[temP[curNode]], yP[temP[curNode]],
                                                      xP[temP[temVs[i]]], yP[temP[temVs[i]]]);
                            if (sig > 0)/* 右侧 */
                            {
                                vs[i] = 1;
                                isLeft++;
                            }
                            else
                            {
                                vs[i] = 0;
                                if (idxArc < 0)
                                {
                                    idxArc = i;
                                }
                            }
                        }

                        if (isLeft < num && isLeft > 0) /* 非全部右侧 */
                        {
                            tem = temVs[idxArc];
                            for (i = idxArc + 1; i < num; i++)
                            {
                                if (vs[i] <= 0 &&
                                    Math2D.IsBCLeftOfBA(xP[temP[tem]], yP[temP[tem]],
                                                        xP[temP[curNode]], yP[temP[curNode]],
                                                        xP[temP[temVs[i]]], yP[temP[temVs[i]]]) > 0)
                                {
                                    tem = temVs[i];
                                }
                            }
                        }
                        else  /* 全部或全无右侧 */
                        {
                            tem = temVs[0];
                            for (i = 1; i < num; i++)
                            {
                                if (Math2D.IsBCLeftOfBA(xP[temP[tem]], yP[temP[tem]],
                                                        xP[temP[curNode]], yP[temP[curNode]],
                                                        xP[temP[temVs[i]]], yP[temP[temVs[i]]]) > 0)
                                {
                                    tem = temVs[i];
                                }
                            }
                        }

                        if (tem == fs[idx, 0])
                        {
                            break;
                        }
                        else
                        {
                            fs[idx, curArcSteps] = tem;
                            curArcSteps++;
                        }
                    } while (true);

                }

                // The next search continues after the edge just used. The loop length is stored
                // even when another edge already produced the same loop; duplicates are removed
                // below.
                arcA = nextV; arcB = vertex;
                steps[idx] = curArcSteps;
            }

            /* 消除重复的路径 */
            int cRoodNum = 0, allPNum = 0;
            int[] tSteps = new int[aNum];
            for (i = 0; i < aNum; i++)
            {
                if (steps[i] > 2)  /* 三个顶点及以上才能构成回路 */
                {
                    // Each loop is rewritten to start at its smallest vertex index and continue
                    // toward the smaller of that vertex's two neighbours. The same loop traced in
                    // either direction, or from another start, therefore becomes identical.
                    idx = 0; curArcSteps = fs[i, 0];
                    for (j = 1; j < steps[i]; j++)
                    {
                        if (fs[i, j] < curArcSteps)
                        {
                            idx = j;
                            curArcSteps = fs[i, j];
                        }
                    }
                    // nextV and vertex are reused here as the positions after and before the
                    // minimum, wrapping around the row.
                    nextV = idx + 1; if (nextV >= steps[i]) nextV = 0;
                    vertex = idx - 1; if (vertex < 0) vertex = steps[i] - 1;
                    int abIdx = fs[i, nextV], abNextIdx = fs[i, vertex];

                    // Example: the loop [5, 2, 7, 3] has its minimum 2 at position 1, with 7 after
                    // it and 5 before it. Since 7 > 5 the loop is read backwards, giving [2, 5, 3,
                    // 7].
                    if (abIdx < abNextIdx)
                    {
                        tem = 0;
                        for (int kk = idx; kk < steps[i]; kk++)
                        {
                            tSteps[tem] = fs[i, kk];
                            tem++;
                        }
                        for (int kk = 0; kk < idx; kk++)
                        {
                            tSteps[tem] = fs[i, kk];
                            tem++;
                        }
                    }
                    else
                    {
                        tem = 0;
                        for (int kk = idx; kk >= 0; kk--)
                        {
                            tSteps[tem] = fs[i, kk];
                            tem++;
                        }
                        for (int kk = steps[i] - 1; kk > idx; kk--)
                        {
                            tSteps[tem] = fs[i, kk];
                            tem++;
                        }
                    }

                    bool isSame = false;
                    // Earlier rows that survived are already in canonical form, and rows dropped
                    // as duplicates have steps 0. Only an equal-length, element-by-element match
                    // therefore counts as the same loop.
                    for (j = 0; j < i; j++)
                    {
                        if (steps[j] == steps[i])
                        {
                            isSame = true;
                            for (int kk = 0; kk < steps[j]; kk++)
                            {
                                if (tSteps[kk] != fs[j, kk])
                                {
                                    isSame = false;
                                    break;
                                }
                            }

                            if (isSame) break;
                        }
                    }
                    // A new loop is stored back in canonical form and counted in cRoodNum, with
                    // allPNum summing its vertices; a duplicate gets steps 0.
                    if (!isSame)
                    {
                        for (int kk = 0; kk < steps[i]; kk++)
                        {
                            fs[i, kk] = tSteps[kk];
                        }
                        cRoodNum++;
                        allPNum += steps[i];
                    }
                    else
                    {
                        steps[i] = 0;
                    }
                }
            }

            /* 构建回路封闭空间 */
            double[] xPs = new double[aNum], yPs = new double[aNum];
            for (i = 0; i < aNum; i++)
            {
                if (steps[i] >= 3) /* 三个顶点及以上才能构成回路 */
                {
                    // Loop i's corner coordinates fill the first steps[i] entries of xPs and yPs,
                    // and IsPointInPoly reads only those entries.
                    for (j = 0; j < steps[i]; j++)
                    {
                        xPs[j] = xP[temP[fs[i, j]]];
                        yPs[j] = yP[temP[fs[i, j]]];
                    }

                    for (j = 0; j < aNum; j++)
                    {
                        if (steps[i] >= 3 && i != j)
                        {
                            for (int kk = 0; kk < steps[j]; kk++)
                            {
                                double u = xP[temP[fs[j, kk]]], v = yP[temP[fs[j, kk]]];
                                // Loop i is dropped as soon as any vertex of another loop lies
                                // strictly inside it. Vertices on its boundary give 0 and do not
                                // count. A loop dropped earlier in this pass has steps 0 and no
                                // longer contributes vertices to later tests.
                                if (Math2D.IsPointInPoly(u, v, steps[i], xPs, yPs) > 0)
                                {
                                    cRoodNum--;
                                    allPNum -= steps[i];
                                    steps[i] = 0;
                                    break;
                                }
                            }

                            if (0 == steps[i]) break;
                        }
                    }
                }
            }

            // cRoodNum and allPNum count only the loops that survived the containment pass.
            Rooms_P = new int[cRoodNum + allPNum];
            Rooms_E = new int[cRoodNum + allPNum];

            int rP = 0, rE = 0;
            for (i = 0; i < aNum; i++)
            {
                /* 边数小于三,该房间无效 */
                if (steps[i] >= 3)
                {
                    // Each room is written as its vertex count followed by its points as original
                    // indices into xP/yP. Rooms_E gets the same count followed by the index of the
                    // input edge joining each consecutive pair, the last one closing the loop.
                    // Example: a room through points a, b, c adds 3, a, b, c to Rooms_P, and 3
                    // plus three edge indices to Rooms_E.
                    Rooms_P[rP] = steps[i]; rP++;
                    Rooms_E[rE] = steps[i]; rE++;

                    Rooms_P[rP] = temP[fs[i, 0]]; rP++;
                    int u, v, id;
                    for (int kk = 1; kk < steps[i]; kk++)
                    {
                        Rooms_P[rP] = temP[fs[i, kk]]; rP++;
                        u = temP[fs[i, kk - 1]]; v = temP[fs[i, kk]];
                        id = -1;
                        // Edges are matched in either orientation, and the first matching index is
                        // taken.
                        for (j = 0; j < nE; j++)
                        {
                            if (u == LE[j] && v == RE[j])
                            {
                                id = j;
                                break;
                            }
                            else if (u == RE[j] && v == LE[j])
                            {
                                id = j;
                                break;
                            }
                        }

                        // Throws when no input edge joins the two points.
                        if (id < 0) throw new Exception("Edge not find!");

                        Rooms_E[rE] = id; rE++;
                    }

                    // This is the closing edge, from the last vertex back to the first.
                    u = temP[fs[i, steps[i] - 1]]; v = temP[fs[i, 0]];
                    id = -1;
                    for (j = 0; j < nE; j++)
                    {
                        if (u == LE[j] && v == RE[j])
                        {
                            id = j;
                            break;
                        }
                        else if (u == RE[j] && v == LE[j])
                        {
                            id = j;
                            break;
                        }
                    }

                    if (id < 0) throw new Exception("Edge not find!");

                    Rooms_E[rE] = id; rE++;
                }
            }

            // Returns the number of rooms written, which equals the number of headers in each
            // output array.
            return cRoodNum;
        }

        /// <summary>
        /// 求最大的自身不重叠的封闭空间
        /// </summary>
		/// <param name="nP">点数</param>
        /// <param name="xP">点的X坐标</param>
        /// <param name="yP">点的Y坐标</param>
        /// <param name="nE">边数</param>
        /// <param name="LE">边的左侧点</param>
        /// <param name="RE">边的右侧点</param>
		/// <param name="Rooms_P">返回房间组成点</param>
        /// <param name="Rooms_E">返回房间组成边</param>
        /// <returns>房间数</returns>
		/// <remarks>该方法等效于扣地方法</remarks> 
        public static int MaxPoly(int nP, double[] xP, double[] yP, int nE, int[] LE, int[] RE,
                                  out int[] Rooms_P, out int[] Rooms_E)
        {
            /*  postif  -1 线相交
             */

            int i = 0, j;
            /* 检查线是否交叉 */
            for (i = 0; i < nE; i++)
            {
                for (j = i + 1; j < nE; j++)
                {
                    // Same crossing check as MakeRoom: any crossing or overlap returns -1 with
                    // one-element arrays.
                    if (Math2D.FindCross(xP[LE[i]], yP[LE[i]], xP[RE[i]] - xP[LE[i]], yP[RE[i]] - yP[LE[i]],
                                           xP[LE[j]], yP[LE[j]], xP[RE[j]] - xP[LE[j]], yP[RE[j]] - yP[LE[j]]) > 0)
                    {
                        Rooms_E = new int[1] { 0 };
                        Rooms_P = new int[1] { 0 };
                        return -1;  /* 线相交 */
                    }
                }
            }

            // The graph here uses original point indices directly, with no degree filter; AddArc
            // still ignores self-loops and repeated edges.
            MGraph mg = new MGraph(nP); //生成无向边图
            for (i = 0; i < nE; i++)
            {
                mg.AddArc(LE[i], RE[i]); //将线加入图中
            }

            int polySum = 0;

            mg.ClearNonLoopElems();  /* 清除非回路的相关顶点 */

            int[,] poly = new int[mg.ArcNum, mg.ArcNum];  // 多边形的点的存储空间
            int[] polySteps = new int[mg.ArcNum];  // 各边的边数

            double[] xPolyP = new double[mg.ArcNum], yPolyP = new double[mg.ArcNum];

            double xMax, yMax, xNextMax;
            double xIntersect, yIntersect;
            int preP = 0, curP = 0, lastP, curArcSteps, isLeft;
            int tem;
            int num;
            int[] neighboP;
            int[] flag;
            do
            {
                curArcSteps = 0;
                // Fewer than three edges cannot close a polygon, so extraction stops.
                if (mg.ArcNum < 3)
                {
                    break;
                }

                // 找最左边的边,记录该边左端点
                preP = 0; curP = 0;
                mg.FindNextArc(preP, curP, out preP, out curP);
                // xMax starts at the larger x of the first edge. The scan below lowers it to the
                // smallest endpoint x among non-horizontal edges and remembers that edge in preIdx
                // and curIdx.
                xMax = xP[preP] > xP[curP] ? xP[preP] : xP[curP];

                int preIdx = preP, curIdx = curP;
                preP = 0; curP = 0;
                while (mg.FindNextArc(preP, curP, out preP, out curP))
                {
                    if (yP[preP] != yP[curP])
                    {
                        if (xP[preP] < xMax)
                        {
                            xMax = xP[preP];
                            preIdx = preP;
                            curIdx = curP;
                        }

                        if (xP[curP] < xMax)
                        {
                            xMax = xP[curP];
                            preIdx = preP;
                            curIdx = curP;
                        }
                    }

                }

                // A horizontal probe runs at the chosen edge's mid-height, from one unit left of
                // that smallest x to the edge's midpoint.
                xMax -= 1;

                xNextMax = (xP[preIdx] + xP[curIdx]) / 2;
                yMax = (yP[preIdx] + yP[curIdx]) / 2;

                // 找相邻线
                preP = 0; curP = 0;
                while (mg.FindNextArc(preP, curP, out preP, out curP))
                {
                    // Each edge the probe meets at a single point moves the probe's end to that
                    // point, so afterwards preIdx and curIdx hold the first edge met from the
                    // left. Example: a probe from x = -1 to x = 2 crossing edges at x = 0 and x =
                    // 1 ends at x = 0 in either scan order.
                    if (1 == Math2D.FindIntersection(
                                                                                    xMax, yMax, xNextMax - xMax, 0,
                                                                                    xP[preP], yP[preP], xP[curP] - xP[preP], yP[curP] - yP[preP],
                                                                                    out xIntersect, out yIntersect))
                    {
                        if (xIntersect < xNextMax)
                        {
                            xNextMax = xIntersect;
                            yMax = yIntersect;
                            preIdx = preP;
                            curIdx = curP;
                        }
                    }
                }

                // The walk starts along that edge from its lower endpoint to its upper endpoint by
                // y; lastP is the start vertex stored in column 0.
                if (yP[preIdx] > yP[curIdx])
                {
                    lastP = curIdx; preP = preIdx;  //方向为向上
                }
                else
                {
                    lastP = preIdx; preP = curIdx; //方向为向下
                }

                poly[polySum, 0] = lastP;  //存储多边形的顶点
                poly[polySum, 1] = preP;
                curArcSteps = 2;

                neighboP = new int[mg.VexNum];
                flag = new int[mg.ArcNum];
                do
                {
                    // Each step arrives at lastP from curP and picks the next vertex preP. It
                    // takes the sharpest counterclockwise turn when only some candidates turn
                    // counterclockwise, and otherwise the pairwise rule over all candidates, as in
                    // MakeRoom's upward walk.
                    curP = lastP;
                    lastP = preP;
                    num = mg.FindLinkedArc(curP, lastP, ref neighboP);
                    int idxArc = -1;
                    isLeft = 0;
                    int sig;
                    for (i = 0; i < num; i++)
                    {
                        sig = Math2D.IsBCLeftOfBA(xP[curP], yP[curP],
                                                  xP[lastP], yP[lastP],
                                                  xP[neighboP[i]], yP[neighboP[i]]);
                        if (sig > 0)/* 右侧 */
                        {
                            flag[i] = 1;
                            if (idxArc < 0)
                            {
                                idxArc = i;
                            }
                            isLeft++;
                        }
                        else
                        {
                            flag[i] = 0;
                        }
                    }

                    if (isLeft < num && isLeft > 0) /* 非全部右侧 优先考虑 */
                    {
                        preP = neighboP[idxArc];
                        for (i = idxArc + 1; i < num; i++)
                        {
                            if (flag[i] >= 1 &&
                                Math2D.IsBCLeftOfBA(xP[preP], yP[preP],
                                                    xP[lastP], yP[lastP],
                                                    xP[neighboP[i]], yP[neighboP[i]]) < 0)
                            {
                                preP = neighboP[i];
                            }
                        }

                    }
                    else  /* 全部或全无右侧 */
                    {
                        preP = neighboP[0];
                        for (i = 1; i < num; i++)
                        {
                            if (Math2D.IsBCLeftOfBA(xP[preP], yP[preP],
                                                    xP[lastP], yP[lastP],
                                                    xP[neighboP[i]], yP[neighboP[i]]) < 0)
                            {
                                preP = neighboP[i]; ;
                            }
                        }
                    }

                    // The polygon closes when the walk would return to its start vertex.
                    if (preP == poly[polySum, 0])
                    {
                        break;
                    }
                    else
                    {
                        poly[polySum, curArcSteps] = preP;
                        curArcSteps++;
                    }


                }
                while (true);

                for (i = 0; i < curArcSteps; i++)
                {
                    xPolyP[i] = xP[poly[polySum, i]];
                    yPolyP[i] = yP[poly[polySum, i]];
                }

                preP = 0; curP = 0;
                // Every remaining edge whose first endpoint (the smaller index, from FindNextArc)
                // lies inside or on the traced polygon is cut. This removes the polygon's own
                // edges and the edges starting inside it, and the scan resumes after each cut
                // edge.
                while (mg.FindNextArc(preP, curP, out preP, out curP))
                {
                    xMax = xP[preP];
                    yMax = yP[preP];
                    if (Math2D.IsPointInPoly(xMax, yMax, curArcSteps, xPolyP, yPolyP) >= 0)  //点在多边形之内或边上
                    {
                        mg.SeverArc(preP, curP);   // 则切断该边
                    }
                }

                // Cutting can leave dangling edges, so edges on no cycle are stripped again before
                // the next round.
                mg.ClearNonLoopElems();  /* 清除非回路的相关顶点 */
                polySteps[polySum] = curArcSteps;

                // The outer loop repeats while any edge remains, and its test overwrites i and j
                // through the out arguments.
                ++polySum;
            }
            while (mg.FindNextArc(0, 0, out i, out j));  // 图内没有边则退出

            /* 计算传参的数组大小 */
            int aP = 0;
            // i is reset because the loop condition above overwrote it.
            i = 0;
            for (; i < polySum; ++i)
            {
                aP += polySteps[i];
            }

            // The output layout matches MakeRoom: per polygon, a header count followed by its
            // vertices, and the count followed by one edge index per side.
            Rooms_P = new int[aP + polySum];
            Rooms_E = new int[aP + polySum];

            int aC = 0, aE = 0;
            i = 0;
            int k;

            int u, v;
            for (; i < polySum; ++i)
            {
                Rooms_P[aC] = polySteps[i]; aC++;
                Rooms_E[aE] = polySteps[i]; aE++;

                Rooms_P[aC] = poly[i, 0]; aC++;
                j = 1;
                for (; j < polySteps[i]; ++j)
                {
                    Rooms_P[aC] = poly[i, j]; aC++;
                    u = poly[i, j - 1]; v = poly[i, j];
                    k = 0; tem = -1;
                    while (k < nE)
                    {
                        if (u == LE[k] && v == RE[k])
                        {
                            tem = k;
                            break;
                        }
                        else if (u == RE[k] && v == LE[k])
                        {
                            tem = k;
                            break;
                        }

                        k++;
                    }

                    if (tem < 0) throw new Exception("Edge not find!");

                    Rooms_E[aE] = tem; aE++;
                }

                u = poly[i, polySteps[i] - 1]; v = poly[i, 0];
                k = 0; tem = -1;
                while (k < nE)
                {
                    if (u == LE[k] && v == RE[k])
                    {
                        tem = k;
                        break;
                    }
                    else if (u == RE[k] && v == LE[k])
                    {
                        tem = k;
                        break;
                    }

                    k++;
                }

                if (tem < 0) throw new Exception("Edge not find!");

                Rooms_E[aE] = tem; aE++;
            }

            // Returns the number of polygons extracted, which is 0 when fewer than three edges
            // remained at the start.
            return polySum;
        }
    }
}
