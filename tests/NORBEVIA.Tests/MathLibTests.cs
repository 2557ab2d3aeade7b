/*
 * Checks the geometry helpers on small squares whose areas and crossings can be worked out by
 * hand: intersection with holes, subtraction, union, overlap, line crossings, bounded points and
 * name sorting.
 */
using NORBEVIA.MathLib;
using Xunit;

namespace NORBEVIA.Tests
{
    // 018: the polygon operations the slab and section drawings use, through NetTopologySuite.
    public class MathLibTests
    {
        static Point2DList Square(double x, double y, double size)
        {
            // Corners run counter-clockwise from (x, y).
            return new Point2DList(new Point2D(x, y), new Point2D(x + size, y), new Point2D(x + size, y + size), new Point2D(x, y + size));
        }

        [Fact]
        public void IntersectAreaLeavesOutTheHolesOfTheSecondShape()
        {
            var hole = new System.Collections.Generic.List<Point2DList> { Square(0, 0, 2) };
            // The 20 x 20 square covers the 4 x 4 square, so the intersection is 16 less the 2 x 2
            // hole, which gives 12.
            Assert.Equal(16.0 - 4.0, GeometricOperations.GetIntersectArea(Square(-5, -5, 20), Square(0, 0, 4), hole), 6);
            // Square 3..5 overlaps square 0..4 in a 1 x 1 corner; null stands for no holes.
            Assert.Equal(1.0, GeometricOperations.GetIntersectArea(Square(3, 3, 2), Square(0, 0, 4), null), 6);
        }

        [Fact]
        public void SubtractAndMergePolygonsGiveTheRemainingOutline()
        {
            Point2DList[] rest = Topology.SubtractPolygon(Square(0, 0, 4), Square(2, 0, 4));
            Assert.Single(rest);
            // 16 less the 2 x 4 overlap leaves 8; Abs is taken because the area's sign follows the
            // outline's direction.
            Assert.Equal(8.0, System.Math.Abs(rest[0].GetArea()), 6);

            Point2DList[] merged = Topology.MergePolygon(Square(0, 0, 4), Square(2, 0, 4));
            Assert.Single(merged);
            // The union spans x 0 to 6 by 4, which gives 24.
            Assert.Equal(24.0, System.Math.Abs(merged[0].GetArea()), 6);
            Assert.False(Topology.IsOverlap(Square(0, 0, 1), Square(5, 5, 1)));
        }

        [Fact]
        public void LineAndPolyReturnsThreeCrossingsInOrderAlongTheLine()
        {
            double[] xs, ys;
            int n = MathTool.LineAndPoly(6, new double[] { 3, 3, 1, 1, 2, 2 }, new double[] { -1, 1, 1, -1, -1, 1 }, 0, 0, 10, 0, out xs, out ys);
            Assert.Equal(3, n);
            // Crossings come back in order of distance from the line's start at (0,0), not in
            // vertex order, where x 3 comes first.
            Assert.Equal(new double[] { 1, 2, 3 }, xs);
        }

        [Fact]
        public void BoundedPointsDropASegmentThatOnlyTouchesTheBoundary()
        {
            var segment = new Point2DList(new Point2D(5, -5), new Point2D(5, 0));
            // The segment ends on the square's bottom edge at (5,0) from outside. Both
            // implementations return no points for it.
            Assert.Equal(0, Geo2D.GetBoundedPoints(segment, Square(0, 0, 10)).Count);
            Assert.Equal(0, Geo2DOperations.GetBoundedPoints(segment, Square(0, 0, 10)).Count);
        }

        [Fact]
        public void StringListSortKeepsEveryNameInNaturalOrder()
        {
            // The drawing tree sorts its drawing names this way.
            var names = new StringList(new[] { "B25X", "A001", "B21", "A1" });
            names.Sort();
            // After the sort, all four names are still present, in the order shown.
            Assert.Equal(new[] { "A001", "A1", "B21", "B25X" }, names.ConvertToStringArray());
        }
    }
}
