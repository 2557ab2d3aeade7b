/*
 * Builds and draws the outline of a reinforced-concrete column in a section view. MakePointLists
 * turns the bar section's polygon into rotated, offset and depth-scaled absolute points. The
 * inherited point list has a parallel display-option list in which entry k governs the edge from
 * point k to point k+1, with the last edge wrapping back to point 0. The
 * CalcVisibleHiddenLineFromColumn overloads intersect that outline with an upper column polygon
 * and re-mark the edges lying inside it. Draw then strokes only edges whose option is positive,
 * GetContiousLinePoints extracts Plan_1 edges as one ordered run, and DrawBentBar sketches a
 * separate bent bar between girder levels.
 */
using System;
using System.Linq;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using DrawLib;
using MiviTro.Actions;
using Point2D = NORBEVIA.MathLib.Point2D;
using Point2DList = NORBEVIA.MathLib.Point2DList;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using Geo2D = NORBEVIA.MathLib.Geo2D;
namespace NORBEVIA.Display
{
    public class DrawSectRCColumn : AbsDrawSectVerticalMember
    {
        public DrawSectRCColumn() : base() { }
        /// <summary>
        /// The base constructor runs first, then the material type is set to "C"; depthScale later
        /// scales only vertical coordinates in MakePointLists.
        /// </summary>
        public DrawSectRCColumn(AxisSectDB axisSectDB, int columnKey, AxisSectVcEntity col, double depthScale)
            : base(axisSectDB, columnKey, col, depthScale)
        {
            _materialType = "C";
        }
        /// <summary>
        /// Uses a depth scale of 1, so vertical coordinates are left unscaled.
        /// </summary>
        public DrawSectRCColumn(AxisSectDB axisSectDB, int columnKey, AxisSectVcEntity col)
            : this(axisSectDB, columnKey, col, 1)
        {
        }
        /// <summary>
        /// If GetPolyRC returns 0, the method returns without adding any points, leaving the
        /// outline empty. Otherwise pn[0] is taken as the vertex count of the x and y arrays.
        /// </summary>
        protected override void MakePointLists(BarSection barSec, Node pt)
        {
            int[] pn;
            double[] x, y;
            if (barSec.GetPolyRC(out pn, out x, out y) == 0)
            {
                return;
            }
            int n = pn[0];
            // Rotation is done about the section's local origin before any offset, so the Ex/Ey
            // eccentricity and the node position are added unrotated.
            MathTool.PolyRotate(n, ref x, ref y, _abstractEntity.Angle);
            // 반환한 데이터는 전체 roder를 알지 못하고 cw로 되어있음.
            for (int i = 0; i < n; i++)
            {
                x[i] += pt.X + _abstractEntity.Ex;
                // Only the vertical part is multiplied by _depthScale, after adding Ey and before
                // adding the node Y; e.g. y=100, Ey=10, scale 0.5, pt.Y=1000 gives 1055, while x
                // is only shifted.
                y[i] = (y[i] + _abstractEntity.Ey) * _depthScale + pt.Y;
            }
            // The last of the n vertices is not added; the outline is closed by the wrap from the
            // last point back to the first in every edge loop.
            for (int i = 0; i < n - 1; i++)
            {
                Add(new Point2D(x[i], y[i]));
            }
        }
        /// <summary>
        /// Only edges inside upCol whose option equals fromOption change to toOption; edges with
        /// any other option are left as they are.
        /// </summary>
        public override void CalcVisibleHiddenLineFromColumn(Point2DList upCol, int fromOption, int toOption)
        {
            var interPtNoList = new T_Int_List();
            // Edges are walked on a copy, so points CalcIntersectPtAndInsert may add to the live
            // list do not shift the pairs being tested.
            var myPtList = this.PointList.Clone();   // _ptList is abs point
            // find all intersecting point and insert it.
            for (var i = 0; i < myPtList.Count; i++) // for all super structure line
            {
                var myPt = myPtList[i];
                // The index wraps to 0, so the closing edge from the last point to the first is
                // also tested; upCol is closed the same way below.
                var myPtNext = myPtList[myPtList.Count <= i + 1 ? 0 : i + 1];
                for (var j = 0; j < upCol.Count; j++) // for all upper column object
                {
                    var upColPt = upCol[j];
                    var upColPtNext = upCol[upCol.Count <= j + 1 ? 0 : j + 1];
                    CalcIntersectPtAndInsert(upColPt, upColPtNext, myPt, myPtNext, ref interPtNoList);
                }
            }
            var tarOption = toOption;
            // Crossing indices are taken in pairs, one entering and one leaving upCol; an odd
            // trailing index is ignored.
            for (var i = 0; i < interPtNoList.Count - 1; i += 2)
            {
                var j = interPtNoList[i];
                var end = interPtNoList[i + 1];
                if (end < j)
                {
                    var tmp = j;
                    j = end;
                    end = tmp;
                }
                // When the two crossings are not neighbours, the first point after the lower index
                // decides which way round is inside. E.g. with crossings at 2 and 5 and point 3
                // inside, edges 2 to 4 are marked; with point 3 outside, edges 5 to the last and 0
                // to 1 are marked. Adjacent indices skip the test and mark only edge j.
                if (end - j > 1)
                {
                    var newPtId = j + 1;
                    var pt = PointList[newPtId];//this kind of point is abs coordinate.
                    if (!Geo2D.IsInsidePoint(upCol, pt))
                    {
                        var tmp = j;
                        j = end;
                        end = tmp;
                    }
                }
                if (j < end)
                {
                    for (var k = j; k < end; k++)
                    {
                        if (DisplayOptionList[k] == fromOption)
                        {
                            DisplayOptionList[k] = tarOption;
                        }
                    }
                }
                else
                {
                    // A reversed range wraps past the end of the list, so it is marked in two
                    // passes: j to the last edge, then 0 up to end.
                    for (var k = j; k < DisplayOptionList.Count; k++)
                    {
                        if (DisplayOptionList[k] == fromOption)
                        {
                            DisplayOptionList[k] = tarOption;
                        }
                    }
                    for (var k = 0; k < end; k++)
                    {
                        if (DisplayOptionList[k] == fromOption)
                        {
                            DisplayOptionList[k] = tarOption;
                        }
                    }
                }
            }

            // when no point is in, whether totally inside or totally outside.
            var totalIn = false;
            // With no crossings the outline is either wholly inside or wholly outside upCol; only
            // the wholly inside case changes options.
            if (interPtNoList.Count < 1)
            {
                totalIn = true;
                for (var i = 0; i < PointList.Count; i++)
                {
                    totalIn = totalIn && Geo2D.IsInsidePoint(upCol, PointList[i]);
                }
            }
            if (totalIn)
            {
                for (var k = 0; k < DisplayOptionList.Count; k++)
                {
                    if (DisplayOptionList[k] == fromOption)
                    {
                        DisplayOptionList[k] = tarOption;
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same crossing and range logic, but every edge in range with a positive option
        /// becomes Hidden_2 whatever its current value; edges at zero or below stay undrawn.
        /// </summary>
        public override void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
        {
            var interPtNoList = new T_Int_List();
            var myPtList = PointList.Clone();   // _ptList is abs point
            // find all intersecting point and insert it.
            for (var i = 0; i < myPtList.Count; i++) // for all super structure line
            {
                var myPt = myPtList[i];
                var myPtNext = myPtList[myPtList.Count <= i + 1 ? 0 : i + 1];
                for (var j = 0; j < upCol.Count; j++) // for all upper column object
                {
                    var upColPt = upCol[j];
                    var upColPtNext = upCol[upCol.Count <= j + 1 ? 0 : j + 1];
                    CalcIntersectPtAndInsert(upColPt, upColPtNext, myPt, myPtNext, ref interPtNoList);
                }
            }
            var tarOption = (int)PedopProfDispOption.Hidden_2;
            for (var i = 0; i < interPtNoList.Count - 1; i += 2)
            {
                var j = interPtNoList[i];
                var end = interPtNoList[i + 1];
                if (end < j)
                {
                    var tmp = j;
                    j = end;
                    end = tmp;
                }
                if (end - j > 1)
                {
                    var newPtId = j + 1;
                    var pt = PointList[newPtId];//this kind of point is abs coordinate.
                    if (!Geo2D.IsInsidePoint(upCol, pt))
                    {
                        var tmp = j;
                        j = end;
                        end = tmp;
                    }
                }
                if (j < end)
                {
                    for (var k = j; k < end; k++)
                    {
                        if (DisplayOptionList[k] > 0)
                        {
                            DisplayOptionList[k] = tarOption;
                        }
                    }
                }
                else
                {
                    for (var k = j; k < DisplayOptionList.Count; k++)
                    {
                        if (DisplayOptionList[k] > 0)
                        {
                            DisplayOptionList[k] = tarOption;
                        }
                    }
                    for (var k = 0; k < end; k++)
                    {
                        if (DisplayOptionList[k] > 0)
                        {
                            DisplayOptionList[k] = tarOption;
                        }
                    }
                }
            }

            // when no point is in, whether totally inside or totally outside.
            var totalIn = false;
            if (interPtNoList.Count < 1)
            {
                totalIn = true;
                for (var i = 0; i < PointList.Count; i++)
                {
                    totalIn = totalIn && Geo2D.IsInsidePoint(upCol, PointList[i]);
                }
            }
            if (totalIn)
            {
                for (var k = 0; k < DisplayOptionList.Count; k++)
                {
                    if (DisplayOptionList[k] > 0)
                    {
                        DisplayOptionList[k] = tarOption;
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites every edge option; e.g. passing 0 makes Draw skip the whole outline.
        /// </summary>
        public override void ModifyAllDisplayOption(int option)
        {
            for (var i = 0; i < _dispOptionList.Count; i++)
            {
                _dispOptionList[i] = option;
            }
        }
        #region draw function
        /// <summary>
        /// Edge i runs from point i to the next point, with the last edge wrapping to point 0;
        /// edges with option zero or below are not drawn.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal)
        {
            for (var i = 0; i < _ptList.Count; i++)
            {
                var pt = _ptList[i];
                var nPt = _ptList[i + 1 < _ptList.Count ? i + 1 : 0];
                if (_dispOptionList[i] > 0)
                {
                    DrawLineAsTranslatedCoord(da, pt, nPt, myP, scale, addVal);
                }
            }
        }
        /// <summary>
        /// Option 2 edges use lineType[1] and lineTypeScale[1], and every other positive option
        /// uses index 0, so both arrays need at least two entries.
        /// </summary>
        public override void Draw(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            for (var i = 0; i < _ptList.Count; i++)
            {
                var pt = _ptList[i];
                var nPt = _ptList[i + 1 < _ptList.Count ? i + 1 : 0];
                if (_dispOptionList[i] > 0)
                {
                    if (_dispOptionList[i] == 2) // covered to be deleted by the above structure
                    {
                        DrawLineAsTranslatedCoord(da, pt, nPt, myP, scale, addVal, lineType[1], lineTypeScale[1]);
                    }
                    else
                    {
                        DrawLineAsTranslatedCoord(da, pt, nPt, myP, scale, addVal, lineType[0], lineTypeScale[0]);
                    }
                }
            }
        }
        /// <summary>
        /// Needs at least two outline points and four girderPt values: [0] and [1] set the upper
        /// and lower levels, and [2] and [3] the left and right limits.
        /// </summary>
        public void DrawBentBar(VCadDrawTool da, double[] myP, double[] scale, double[] addVal, bool isDownward, double[] girderPt)
        {
            // The bar is kept 50 below the upper level and 50 above the lower level.
            var dist = 50.0;
            var UpPt = _ptList[0];
            var LoPt = _ptList[1];
            var eJef = UpPt.x;
            var eBes = LoPt.x;
            var UpEl = girderPt[0] - dist;
            var LoEl = girderPt[1] + dist;
            var diffErev = UpEl - LoEl;
            // The horizontal run of each slope is the height times tan 30°, so the sloped legs
            // lean 30° from vertical; e.g. girderPt[0]=1000 and girderPt[1]=200 give UpEl 950,
            // LoEl 250 and dJef ≈ 404.1.
            var dJef = diffErev * Math.Tan(30 * (Math.PI / 180));
            var S = eJef - dJef;
            var E = eBes + dJef;
            var addDist = 200.0;
            var LS = S - addDist;
            var RE = E + addDist;
            // Continuing the example with eJef=0 and eBes=500, S ≈ -404.1 and E ≈ 904.1, so LS ≈
            // -604.1 and RE ≈ 1104.1; if either end passes girderPt[2] or girderPt[3], nothing at
            // all is drawn.
            if (LS < girderPt[2] || RE > girderPt[3])
            {
                return; // 선을 그리지 않음
            }
            var dPs = new Point2D(S, UpEl);
            var dPt1 = new Point2D(eJef, LoEl);
            var dPt2 = new Point2D(eBes, LoEl);
            var dPe = new Point2D(E, UpEl);
            // Draws a U: a slope down to the lower level, a flat bottom between the two column x
            // values, then a slope back up.
            DrawLineAsTranslatedCoord(da, dPs, dPt1, myP, scale, addVal);
            DrawLineAsTranslatedCoord(da, dPt1, dPt2, myP, scale, addVal);
            DrawLineAsTranslatedCoord(da, dPt2, dPe, myP, scale, addVal);
            var dLs = new Point2D(LS, UpEl);
            var dRe = new Point2D(RE, UpEl);
            DrawLineAsTranslatedCoord(da, dLs, dPs, myP, scale, addVal); // Left stroke line
            DrawLineAsTranslatedCoord(da, dPe, dRe, myP, scale, addVal); // Right stroke line
        }
        #endregion
        /// <summary>
        /// Each point is followed by one space, so the result ends in a space; an empty outline
        /// gives an empty string.
        /// </summary>
        public override string ToString()
        {
            var str = string.Empty;
            foreach (var pt in _ptList)
            {
                str = str + pt.ToString() + " ";
            }
            return str;
        }

        /// <summary>
        /// Returns the Plan_1 edges as endpoint pairs, ordered so that a visible run crossing the
        /// wrap from the last edge to edge 0 comes out in sequence.
        /// </summary>
        public override Point2DList GetContiousLinePoints()
        {
            var ptList = new Point2DList();
            var visibleNoList = new T_Int_List();
            for (var i = 0; i < _dispOptionList.Count; i++)
            {
                if (_dispOptionList[i] == (int)PedopProfDispOption.Plan_1)
                {
                    visibleNoList.Add(i);
                }
            }
            if (visibleNoList.Count <= 0)
            {
                return ptList;
            }
            var prev = visibleNoList[0];
            for (var i = 1; i < visibleNoList.Count; i++)
            {
                // At the first gap, the list is rotated left by i; e.g. [0,1,5,6,7] on eight edges
                // becomes [5,6,7,0,1].
                if (visibleNoList[i] - prev > 1)
                {
                    // there is discontinuous point
                    for (var j = 0; j < i; j++)
                    {
                        var val = visibleNoList[0];
                        visibleNoList.RemoveAt(0);
                        visibleNoList.Add(val);
                    }
                    // Only the first gap is used; any later gaps stay where they are.
                    break;
                }
                prev = visibleNoList[i];
            }
            for (var i = 0; i < visibleNoList.Count; i++)
            {
                var j = visibleNoList[i];
                if (_dispOptionList[j] == (int)PedopProfDispOption.Plan_1)
                {
                    var nextIdx = j + 1 < _ptList.Count ? j + 1 : 0;
                    // Each edge adds both its start and end points, so a vertex shared by two
                    // edges appears twice.
                    ptList.Add(_ptList[j], false);
                    ptList.Add(_ptList[nextIdx], false);
                }
            }
            return ptList;
        }
    }
}
