/*
 * Wraps NetTopologySuite polygon operations for the library's 2D point lists. Each public method
 * turns Point2DList rings into NTS Polygons through Point2DList2Polygon, which closes a ring when
 * needed. It then runs a union, intersection, difference or predicate. Geometric results come back
 * as one open Point2DList per part through Geometry2Point2DListArray. The array overloads first
 * union all rings of each array into one geometry, so overlapping inputs count once. Empty array
 * arguments give null or 0.
 */
using System;


using NetTopologySuite.Geometries;
using NetTopologySuite.Operation.Distance;

namespace NORBEVIA.MathLib
{
	public class Topology
	{
		public static Point2DList[] MergePolygon(Point2DList ptList1, Point2DList ptList2)
		{
		    Polygon p1 = Point2DList2Polygon(ptList1);
		    Polygon p2 = Point2DList2Polygon(ptList2);

            NetTopologySuite.Geometries.Geometry p3 = p1.Union(p2);

			return Topology.Geometry2Point2DListArray(p3);
		}

		public static Point2DList[] CrossPolygon(Point2DList ptList1, Point2DList ptList2)
		{
			Polygon p1 = Topology.Point2DList2Polygon(ptList1);
			Polygon p2 = Topology.Point2DList2Polygon(ptList2);

		    NetTopologySuite.Geometries.Geometry p3 = null;

		    try
		    {
                p3 = p1.Intersection(p2);
            }
            catch
		    {
                // If the intersection throws, the second polygon is shrunk inward by 0.0005 with
                // square end caps and the intersection is tried once more. A second failure
                // propagates to the caller.
                p2 = p2.Buffer(-0.0005, NetTopologySuite.Operation.Buffer.EndCapStyle.Square) as Polygon;
                p3 = p1.Intersection(p2);
            }
			return Topology.Geometry2Point2DListArray(p3);
		}

		public static Point2DList[] CrossPolygon(Point2DList[] ptListArray1, Point2DList[] ptListArray2)
		{
		    // Either array being empty returns null without building anything.
		    if (ptListArray1.Length == 0 || ptListArray2.Length == 0)
		        return null;

		    NetTopologySuite.Geometries.Geometry p1 = Topology.Point2DList2Polygon(ptListArray1[0]);

		    for (int i = 1; i < ptListArray1.Length; i++)
		    {
		        Polygon p1i = Topology.Point2DList2Polygon(ptListArray1[i]);
                p1 = p1.Union(p1i);
		    }

            NetTopologySuite.Geometries.Geometry p2 = Topology.Point2DList2Polygon(ptListArray2[0]);
            for (int i = 1; i < ptListArray2.Length; i++)
            {
                Polygon p2i = Topology.Point2DList2Polygon(ptListArray2[i]);
                p2 = p2.Union(p2i);
            }

            p1 = p1.Intersection(p2);
			return Topology.Geometry2Point2DListArray(p1);
		}

		public static Point2DList[] SubtractPolygon(Point2DList[] ptListArray1, Point2DList[] ptListArray2)
		{
		    if (ptListArray1 == null || ptListArray1.Length == 0)
		        return null;

		    NetTopologySuite.Geometries.Geometry p1 = Topology.Point2DList2Polygon(ptListArray1[0]);

		    for (int i = 1; i < ptListArray1.Length; i++)
		    {
		        Polygon p1i = Topology.Point2DList2Polygon(ptListArray1[i]);
                p1 = p1.Union(p1i);
		    }

		    // With no second array, the result is just the union of the first.
		    if (ptListArray2 != null && ptListArray2.Length > 0)
		    {
		        NetTopologySuite.Geometries.Geometry p2 = Topology.Point2DList2Polygon(ptListArray2[0]);
		        for (int i = 1; i < ptListArray2.Length; i++)
		        {
		            Polygon p2i = Topology.Point2DList2Polygon(ptListArray2[i]);
		            // Parts after the first that lie wholly inside the first union are left out of
		            // the subtracted area, while element 0 of ptListArray2 is always subtracted.
		            // With one 10×10 square as ptListArray1 and [A, B] where B lies inside it,
		            // only A is removed.
		            if(!p1.Contains(p2i))
                        p2 = p2.Union(p2i);
		        }

                p1 = p1.Difference(p2);
            }

			return Topology.Geometry2Point2DListArray(p1);
		}

		public static Point2DList[] SubtractPolygon(Point2DList ptList1, Point2DList ptList2)
		{
		    Polygon p1 = Topology.Point2DList2Polygon(ptList1);
		    Polygon p2 = Topology.Point2DList2Polygon(ptList2);

            NetTopologySuite.Geometries.Geometry p3 = p1.Difference(p2);

			return Topology.Geometry2Point2DListArray(p3);
		}

		public static LinearRing Point2DList2LinearRing(Point2DList ptList)
		{
		    // Null or empty input yields null, which Point2DList2Polygon passes on.
		    if (ptList == null || ptList.Count == 0)
		        return null;

		    Point2D first = ptList[0];
		    Point2D last = ptList[ptList.Count - 1];

		    int cnt = ptList.Count;
		    // The ring is closed by repeating the first point when the first and last points
		    // differ at zero tolerance; the modulo wraps index Count back to 0. Four corners give
		    // five coordinates, with coords[4] equal to corner 0. A list that already ends on its
		    // first point is copied as is.
		    if (!ptList.First.Equals(ptList.Last, 0.0))
		        cnt++;

			Coordinate[] coords = new Coordinate[cnt];
		    for (int i = 0; i < cnt; i++)
		    {
		        Point2D p = ptList[i % ptList.Count];
		        coords[i] = new Coordinate(p.x, p.y);
		    }
		    LinearRing lr = new LinearRing(coords);

		    return lr;
		}

		public static Polygon Point2DList2Polygon(Point2DList ptList)
		{
		    LinearRing inner = Point2DList2LinearRing(ptList);
		    if (inner == null)
		        return null;
		    // The polygon has only an outer shell and no holes.
		    Polygon p = new Polygon(inner);
		    return p;
		}

		private static Point2DList[] Geometry2Point2DListArray(NetTopologySuite.Geometries.Geometry geometry)
		{
			if (geometry == null)
				return null;
			// Each part of the geometry becomes one list: a Polygon gives one part and a
			// MultiPolygon gives several.
			int numGeo = geometry.NumGeometries;
			Point2DList[] ptListArray = new Point2DList[numGeo];

		    for (int i = 0; i < numGeo; i++)
		    {
		        NetTopologySuite.Geometries.Geometry g = geometry.GetGeometryN(i);
		        Point2DList pl = new Point2DList();
		        foreach (Coordinate c in g.Coordinates)
		            pl.Add(new Point2D(c.X, c.Y));

		        // The closing vertex NTS repeats is dropped when First == Last, so results come
		        // back as open lists like the inputs.
		        if (pl.First == pl.Last)
		            pl.RemoveAt(pl.Count - 1);

		        ptListArray[i] = pl;
		    }

		    return ptListArray;
		}

		public static bool CheckCross(Point2DList ptList1, Point2DList ptList2)
		{
		    Polygon p1 = Topology.Point2DList2Polygon(ptList1);
		    Polygon p2 = Topology.Point2DList2Polygon(ptList2);

		    // Boundaries that only touch also count, since NTS Intersects is true for any shared
		    // point.
		    return p1.Intersects(p2);
		}

		public static bool CheckInside(Point2DList outerPtList, Point2DList innerPtList)
		{
		    Polygon outerPoly = Topology.Point2DList2Polygon(outerPtList);
		    Polygon innerPoly = Topology.Point2DList2Polygon(innerPtList);

		    // True only when the inner polygon lies within the outer one.
		    return innerPoly.Within(outerPoly);
		}

		public static bool IsOverlap(Point2DList shape1, Point2DList shape2)
		{
            Polygon p1 = Topology.Point2DList2Polygon(shape1);

            // Only the first two points of shape2 are used, as a segment, so shape2 needs at least
            // two points.
            Coordinate[] coords = new Coordinate[2];
            coords[0] = new Coordinate(shape2[0].x, shape2[0].y);
            coords[1] = new Coordinate(shape2[1].x, shape2[1].y);

            LineString line = new LineString(coords);

            bool isIntersect = p1.Intersects(line);
            bool isContain = p1.Contains(line);

		    // Contains already implies that the segment meets the polygon, so the result is true
		    // exactly when the polygon contains the segment.
		    if (isIntersect && isContain)
                return true;

		    return false;
		}

		public static Point2DList[] MergePolygon(Point2DList[] ptListArray)
		{
		    // An empty array gives null, and a single list comes back as its own polygon.
		    if (ptListArray.Length == 0)
		        return null;

			NetTopologySuite.Geometries.Geometry p = Topology.Point2DList2Polygon(ptListArray[0]);
		
            for (int i = 1; i < ptListArray.Length; i++)
            {
                Polygon pi = Topology.Point2DList2Polygon(ptListArray[i]);
                p = p.Union(pi);
            }
			return Topology.Geometry2Point2DListArray(p);
		}

		public static double GetIntersectArea(Point2DList[] ptListArray1, Point2DList[] ptListArray2)
		{
		    if (ptListArray1.Length == 0 || ptListArray2.Length == 0)
		        return 0;

		    NetTopologySuite.Geometries.Geometry p1 = Topology.Point2DList2Polygon(ptListArray1[0]);

		    for (int i = 1; i < ptListArray1.Length; i++)
		    {
		        Polygon p1i = Topology.Point2DList2Polygon(ptListArray1[i]);
                p1 = p1.Union(p1i);
		    }

            NetTopologySuite.Geometries.Geometry p2 = Topology.Point2DList2Polygon(ptListArray2[0]);
            for (int i = 1; i < ptListArray2.Length; i++)
            {
                Polygon p2i = Topology.Point2DList2Polygon(ptListArray2[i]);
                p2 = p2.Union(p2i);
            }

            // The result is the area of the intersection of both unions, which is 0 when they do
            // not overlap.
            p1 = p1.Intersection(p2);

		    double area = 0;
		    for (int i = 0; i < p1.NumGeometries; i++)
		        area += p1.GetGeometryN(i).Area;

		    return p1.Area;
		}

		public static double GetIntersectArea(Point2DList[] ptListArray1, Point2DList[] ptListArray2, Point2DList[] holeList)
		{
			if (ptListArray1.Length == 0 || ptListArray2.Length == 0)
				return 0;

			NetTopologySuite.Geometries.Geometry p1 = Topology.Point2DList2Polygon(ptListArray1[0]);
			for (int i = 1; i < ptListArray1.Length; i++)
			{
				Polygon p1i = Topology.Point2DList2Polygon(ptListArray1[i]);
				p1 = p1.Union(p1i);
			}

			NetTopologySuite.Geometries.Geometry p2 = Topology.Point2DList2Polygon(ptListArray2[0]);
			for (int i = 1; i < ptListArray2.Length; i++)
			{
				Polygon p2i = Topology.Point2DList2Polygon(ptListArray2[i]);
				p2 = p2.Union(p2i);
			}
			p1 = p1.Intersection(p2);

			// Each hole ring is subtracted in turn, stopping once nothing remains of the
			// intersection.
			if (p1.NumGeometries > 0 && holeList != null && holeList.Length > 0)
			{
				for (int i = 0; i < holeList.Length; i++)
				{
					Polygon p = Topology.Point2DList2Polygon(holeList[i]);
					if(p1.NumGeometries>0)
						p1 = p1.Difference(p);
				}
			}


			double area = 0;
			for (int i = 0; i < p1.NumGeometries; i++)
				area += p1.GetGeometryN(i).Area;

			return p1.Area;
		}
	}


}
