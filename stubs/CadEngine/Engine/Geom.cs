// Stands in for the CAD engine: the geometry both faces share - transforms about a base point,
// distances to a figure, intersections of lines and circles, grip moves.
using System;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdPrimaries;

namespace MiviTro.Geometry
{
    public static class Mat
    {
        public static Matrix Translation(double dx, double dy, double dz) { Matrix m = new Matrix(); m.TranslateMatrix(dx, dy, dz); return m; }
        public static Matrix Rotation(gPoint b, double angle)
        {
            Matrix m = Translation(-b.x, -b.y, -b.z); m.RotateZMatrix(angle); m.TranslateMatrix(b.x, b.y, b.z);
            return m;
        }
        public static Matrix Scaling(gPoint b, double f)
        {
            Matrix m = Translation(-b.x, -b.y, -b.z); m.ScaleMatrix(f, f, f); m.TranslateMatrix(b.x, b.y, b.z);
            return m;
        }
        /// <summary>Reflection in the line through p1 and p2.</summary>
        public static Matrix Mirror(gPoint p1, gPoint p2)
        {
            double a = Globals.Angle(p1, p2);
            Matrix m = Translation(-p1.x, -p1.y, 0); m.RotateZMatrix(-a); m.ScaleMatrix(1, -1, 1); m.RotateZMatrix(a); m.TranslateMatrix(p1.x, p1.y, 0);
            return m;
        }
    }

    public static class Geom
    {
        public static double SegmentDistance(gPoint p, gPoint a, gPoint b) { return p.Distance2D(Project(p, a, b)); }
        static gPoint Project(gPoint p, gPoint a, gPoint b)
        {
            double dx = b.x - a.x, dy = b.y - a.y, l = dx * dx + dy * dy;
            double t = l < Globals.Epsilon ? 0 : Math.Max(0, Math.Min(1, ((p.x - a.x) * dx + (p.y - a.y) * dy) / l));
            return new gPoint(a.x + t * dx, a.y + t * dy, a.z + t * (b.z - a.z));
        }
        /// <summary>Distance from p to the path through the points (a single point counts as a path).</summary>
        public static double Distance(IList<gPoint> path, gPoint p)
        {
            if (path.Count == 0) return double.MaxValue;
            if (path.Count == 1) return p.Distance2D(path[0]);
            double d = double.MaxValue;
            for (int i = 1; i < path.Count; i++) d = Math.Min(d, SegmentDistance(p, path[i - 1], path[i]));
            return d;
        }
        public static gPoint Nearest(IList<gPoint> path, gPoint p)
        {
            if (path.Count == 0) return null;
            gPoint best = path[0];
            for (int i = 1; i < path.Count; i++) { gPoint q = Project(p, path[i - 1], path[i]); if (q.Distance2D(p) < best.Distance2D(p)) best = q; }
            return best;
        }
        /// <summary>Distance from p to the figure; 0 inside a text, rectangle or closed fill.</summary>
        public static double Distance(vdFigure f, gPoint p)
        {
            gPoints o = f.Outline();
            bool area = f is vdText || f is vdRect || f is vdPolyhatch;
            if (area && Inside(o, p)) return 0;
            if (area && o.Count > 2) o.Add(o[0]);
            return Distance(o, p);
        }
        public static bool Inside(IList<gPoint> poly, gPoint p)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                if ((poly[i].y > p.y) != (poly[j].y > p.y) && p.x < (poly[j].x - poly[i].x) * (p.y - poly[i].y) / (poly[j].y - poly[i].y) + poly[i].x) inside = !inside;
            return inside;
        }

        /// <summary>Intersection points of two lines, or of a line and a circle/arc; extend treats lines as infinite.</summary>
        public static List<gPoint> Intersections(vdFigure a, vdFigure b, bool extend)
        {
            List<gPoint> r = new List<gPoint>();
            if (a is vdLine la && b is vdLine lb) { gPoint p = LineLine(la.StartPoint, la.EndPoint, lb.StartPoint, lb.EndPoint, extend); if (p != null) r.Add(p); }
            else if (a is vdLine l1 && (b is vdCircle || b is vdArc)) r.AddRange(LineCircle(l1, b, extend));
            else if (b is vdLine l2 && (a is vdCircle || a is vdArc)) r.AddRange(LineCircle(l2, a, extend));
            return r;
        }
        static gPoint LineLine(gPoint p1, gPoint p2, gPoint p3, gPoint p4, bool extend)
        {
            double d = (p2.x - p1.x) * (p4.y - p3.y) - (p2.y - p1.y) * (p4.x - p3.x);
            if (Math.Abs(d) < Globals.Epsilon) return null;
            double t = ((p3.x - p1.x) * (p4.y - p3.y) - (p3.y - p1.y) * (p4.x - p3.x)) / d;
            double u = ((p3.x - p1.x) * (p2.y - p1.y) - (p3.y - p1.y) * (p2.x - p1.x)) / d;
            if (!extend && (t < -1e-9 || t > 1 + 1e-9 || u < -1e-9 || u > 1 + 1e-9)) return null;
            return new gPoint(p1.x + t * (p2.x - p1.x), p1.y + t * (p2.y - p1.y));
        }
        static IEnumerable<gPoint> LineCircle(vdLine l, vdFigure c, bool extend)
        {
            gPoint ctr = c is vdCircle ci ? ci.Center : ((vdArc)c).Center;
            double r = c is vdCircle cc ? cc.Radius : ((vdArc)c).Radius;
            gPoint p1 = l.StartPoint, p2 = l.EndPoint;
            double dx = p2.x - p1.x, dy = p2.y - p1.y, fx = p1.x - ctr.x, fy = p1.y - ctr.y;
            double A = dx * dx + dy * dy, B = 2 * (fx * dx + fy * dy), Cc = fx * fx + fy * fy - r * r, disc = B * B - 4 * A * Cc;
            if (A < Globals.Epsilon || disc < 0) yield break;
            foreach (double t in new[] { (-B - Math.Sqrt(disc)) / (2 * A), (-B + Math.Sqrt(disc)) / (2 * A) }.Distinct())
            {
                if (!extend && (t < -1e-9 || t > 1 + 1e-9)) continue;
                gPoint p = new gPoint(p1.x + t * dx, p1.y + t * dy);
                if (c is vdArc arc && !extend && !OnArc(arc, p)) continue;
                yield return p;
            }
        }
        static bool OnArc(vdArc a, gPoint p)
        {
            double ang = Globals.Angle(a.Center, p), s = a.StartAngle, e = a.EndAngle;
            while (e < s) e += 2 * Math.PI;
            while (ang < s) ang += 2 * Math.PI;
            return ang <= e + 1e-9;
        }

        /// <summary>Moves grip points: line ends, polyline vertices, or the whole figure's base point.</summary>
        public static void MoveGrips(vdFigure f, IEnumerable<int> indexes, double dx, double dy, double dz)
        {
            foreach (int i in indexes)
            {
                if (f is vdLine l) { gPoint p = i == 0 ? l.StartPoint : l.EndPoint; p.x += dx; p.y += dy; p.z += dz; }
                else if (f is vdPolyline pl && i >= 0 && i < pl.VertexList.Count) { pl.VertexList[i].x += dx; pl.VertexList[i].y += dy; pl.VertexList[i].z += dz; }
                else { f.Transformby(Mat.Translation(dx, dy, dz)); return; }
            }
        }
    }
}
