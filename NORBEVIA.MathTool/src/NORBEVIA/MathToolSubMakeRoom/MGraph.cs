/*
 * Stores an undirected graph as an adjacency matrix in which 1 marks an edge, INFINITY marks no
 * edge and the diagonal holds 0, and arcnum counts each edge once. AddArc and SeverArc keep the
 * matrix symmetric and the count in step. FindNextArc walks the edges over the upper triangle in
 * row-major order. ClearNonLoopElems cuts each edge, asks ShortestPath whether its endpoints are
 * still joined, and restores the edge only if they are, so only edges lying on some cycle remain.
 */
namespace NORBEVIA.MathToolSubMakeRoom
{
    /// <summary>
    /// 无向边图
    /// </summary>
    class MGraph
    {
        /// <summary>
        /// Marks a missing edge; ShortestPath treats any distance of INFINITY or more as
        /// unreachable, so with unit weights this holds only while paths are shorter than 10000
        /// edges.
        /// </summary>
        const int INFINITY = 10000;
        int[,] arcs;

        int arcnum;
        int vexnum;
        /// <summary>
        /// 带权边数
        /// </summary>
        public int ArcNum
        {
            get { return arcnum; }
        }

        /// <summary>
        /// 顶点数
        /// </summary>
        public int VexNum
        {
            get { return vexnum; }
        }

        /// <summary>
        /// 创建无向边图
        /// </summary>
        /// <param name="vexnum">顶点数</param>
        public MGraph(int vexnum)
        {
            this.vexnum = vexnum;
            this.arcs = new int[vexnum, vexnum];

            for (int i = 0; i < vexnum; i++)
            {
                for (int j = 0; j < vexnum; j++)
                {
                    this.arcs[i, j] = INFINITY;
                }

                this.arcs[i, i] = 0;
            }
        }

        /// <summary>
        /// 添加边
        /// </summary>
        /// <param name="vA">顶点vA</param>
        /// <param name="vB">顶点vB</param>
        public void AddArc(int vA, int vB)
        {
            // Negative indices are ignored, so a caller can pass -1 for a point it dropped. A
            // self-loop is never stored, so the diagonal stays 0.
            if (vA < 0 || vB < 0 || vA == vB) return;

            if (1 != this.arcs[vA, vB])
            {
                this.arcs[vA, vB] = 1;
                this.arcs[vB, vA] = 1;
                this.arcnum++;
            }
        }

        /// <summary>
        /// 切断边
        /// </summary>
        /// <param name="vA">顶点vA</param>
        /// <param name="vB">顶点vB</param>
        public void SeverArc(int vA, int vB)
        {
            if (vA < 0 || vB < 0 || vA == vB) return;
            if (1 == this.arcs[vA, vB])
            {
                this.arcs[vA, vB] = INFINITY;
                this.arcs[vB, vA] = INFINITY;
                this.arcnum--;
            }
        }

        /// <summary>
        /// 获取边的值
        /// </summary>
        /// <param name="vA">顶点vA</param>
        /// <param name="vB">顶点vB</param>
        /// <returns>为1则是一条边</returns>
        public int GetArc(int vA, int vB)
        {
            return this.arcs[vA, vB];
        }

        /// <summary>
        /// Writes into vCs each neighbour of vB other than vA and returns how many there are,
        /// listing the ways onward after arriving at vB from vA. The != 0 test skips the diagonal,
        /// and vCs needs room for vexnum - 1 entries.
        /// </summary>
        public int FindLinkedArc(int vA, int vB, ref int[] vCs)
        {
            int j = 0;
            for (int i = 0; i < this.vexnum; i++)
            {
                if (vA != i && this.arcs[vB, i] != 0 && this.arcs[vB, i] < INFINITY)
                {
                    vCs[j] = i;
                    j++;
                }
            }

            return j;
        }


        public int FindArc(int vA, ref int[] vBs)
        {
            int j = 0;
            for (int i = 0; i < this.vexnum; i++)
            {
                if (this.arcs[vA, i] != 0 && this.arcs[vA, i] < INFINITY)
                {
                    vBs[j] = i;
                    j++;
                }
            }

            return j;
        }

        /// <summary>
        /// 列出下一条在vA,vB之后的边
        /// </summary>
        /// <param name="vA">当前边的顶点vA</param>
        /// <param name="vB">当前边的顶点vB</param>
        /// <param name="vC">下一条边的顶点vC</param>
        /// <param name="vD">下一条边的顶点vD</param>
        /// <returns>是否找到下一条边</returns>
        public bool FindNextArc(int vA, int vB,
                                out int vC, out int vD)
        {
            // Edges are reported only as (i, j) with i < j, so raising vB to vA lets (0, 0) mean
            // "from the start". Example: with edges {0,2} and {1,3}, the call with (0,0) yields
            // (0,2), the call with (0,2) yields (1,3), and the call with (1,3) returns false with
            // -1, -1.
            if (vB < vA) vB = vA;
            for (int j = vB + 1; j < vexnum; j++)
            {
                if (1 == this.arcs[vA, j])
                {
                    vC = vA; vD = j;
                    return true;
                }

            }

            for (int i = vA + 1; i < vexnum; i++)
            {
                for (int j = i + 1; j < vexnum; j++)
                {
                    if (1 == this.arcs[i, j])
                    {
                        vC = i; vD = j;
                        return true;
                    }
                }
            }

            vC = -1; vD = -1; return false;
        }

        /// <summary>
        /// 最短路径
        /// </summary>
        public int ShortestPath(int v, int d, ref int[] steps)
        {
            // Runs Dijkstra from v over unit weights. final marks settled vertices, dis holds the
            // best hop count found so far, and pre holds the previous vertex on that route, or -1
            // when none is known.
            int[] final = new int[vexnum];  //是否求得从源点到该顶点的最短路径
            int[] dis = new int[vexnum];    //从源点到该顶点的最短路径
            int[] pre = new int[vexnum];  //从源点到该顶点的最短路径的前驱

            for (int i = 0; i < vexnum; ++i)   // 初始化
            {
                dis[i] = arcs[v, i];
                final[i] = 0;

                if (i != v && dis[i] < INFINITY)
                {
                    pre[i] = v;
                }
                else
                {
                    pre[i] = -1;
                }
            }

            final[v] = 1;
            dis[v] = 0;
            int minS, minV;    //距离
            // Each of the vexnum - 1 rounds settles the nearest unsettled vertex. Once the
            // remaining vertices are unreachable, minS stays INFINITY and minV stays at the
            // already settled v, so that round changes nothing.
            for (int i = 0; i < vexnum - 1; ++i)
            {
                minS = INFINITY;
                minV = v;
                for (int j = 0; j < vexnum; ++j) //确定下次最接近的顶点
                {
                    if ((final[j] == 0) && (dis[j] < minS))
                    {
                        minV = j;
                        minS = dis[j];
                    }
                }

                final[minV] = 1;
                for (int j = 0; j < vexnum; j++)
                {
                    if ((final[j] == 0) && (arcs[minV, j] < INFINITY) &&
                        (dis[minV] + arcs[minV, j] < dis[j]))
                    {
                        dis[j] = dis[minV] + arcs[minV, j];
                        pre[j] = minV;
                    }
                }
            }

            // Walks pre backwards from d and writes the path from d toward v, leaving v out, so
            // the return value is the number of edges. Example: for the path 0-1-2 with v = 0 and
            // d = 2, steps becomes [2, 1] and 2 is returned. An unreachable d, or a d equal to v,
            // returns 0.
            int steps_sum = 0;
            if (pre[d] >= 0)
            {
                while (v != d)
                {
                    steps[steps_sum] = d; steps_sum++;
                    d = pre[d];
                }
            }

            return steps_sum;
        }

        /// <summary>
        /// 清除非回路的边
        /// </summary>
        public void ClearNonLoopElems()
        {
            // Each edge is tested once, in FindNextArc order, and the scan resumes after the
            // tested edge whether or not it was restored. steps is sized vexnum, which covers the
            // longest possible path.
            int vA = 0, vB = 0, vC, vD;
            int[] steps = new int[vexnum];
            while (FindNextArc(vA, vB, out vC, out vD))
            {
                vA = vC; vB = vD;
                SeverArc(vC, vD);
                if (this.ShortestPath(vC, vD, ref steps) > 0) AddArc(vC, vD);
            }
        }
    }
}
