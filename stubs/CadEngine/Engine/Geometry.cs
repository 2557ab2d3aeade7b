// Stands in for the CAD engine (its .NET geometry namespace): points, vertex lists, boxes and
// 4x4 matrices, with the members the program calls. Plain values; nothing is drawn.
using System;
using System.Collections.Generic;

namespace MiviTro.Geometry
{
    public class gPoint
    {
        public double x, y, z;
        public gPoint() { }
        public gPoint(double x, double y) : this(x, y, 0) { }
        public gPoint(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public gPoint(gPoint p) : this(p.x, p.y, p.z) { }

        public override bool Equals(object obj)
        {
            gPoint p = obj as gPoint;
            return p != null && Math.Abs(p.x - x) < Globals.Epsilon && Math.Abs(p.y - y) < Globals.Epsilon && Math.Abs(p.z - z) < Globals.Epsilon;
        }
        public override int GetHashCode() { return 0; }
        public double Distance2D(gPoint p) { return Math.Sqrt((p.x - x) * (p.x - x) + (p.y - y) * (p.y - y)); }
        public static gPoint FromObject(object value)
        {
            if (value is gPoint) return new gPoint((gPoint)value);
            if (value is Array a)
            {
                gPoint p = new gPoint();
                if (a.Length > 0) p.x = Convert.ToDouble(a.GetValue(0));
                if (a.Length > 1) p.y = Convert.ToDouble(a.GetValue(1));
                if (a.Length > 2) p.z = Convert.ToDouble(a.GetValue(2));
                return p;
            }
            return value == null ? null : new gPoint();
        }
        public override string ToString() { return Globals.Num(x) + "," + Globals.Num(y) + "," + Globals.Num(z); }
        public static gPoint Parse(string s)
        {
            string[] v = s.Split(',');
            return new gPoint(Globals.Parse(v[0]), Globals.Parse(v[1]), v.Length > 2 ? Globals.Parse(v[2]) : 0);
        }
    }

    public class gPoints : List<gPoint> { }

    public class Vertex
    {
        public double x, y, z, Bulge;
        public Vertex() { }
        public Vertex(double x, double y, double z, double bulge) { this.x = x; this.y = y; this.z = z; Bulge = bulge; }
        public gPoint AsgPoint() { return new gPoint(x, y, z); }
    }

    public class Vertexes : List<Vertex>
    {
        public void Add(gPoint p) { Add(new Vertex(p.x, p.y, p.z, 0)); }
        public void Add(double x, double y) { Add(new Vertex(x, y, 0, 0)); }
        public void Add(double x, double y, double z, double bulge) { Add(new Vertex(x, y, z, bulge)); }
        public Vertex Last() { return Count == 0 ? null : this[Count - 1]; }
    }

    public class Vector : gPoint
    {
        public Vector() { }
        public Vector(double x, double y, double z) : base(x, y, z) { }
    }

    public class Box
    {
        public double Xmin, Ymin, Xmax, Ymax;
        public bool IsEmpty = true;
        public Box() { }
        public Box(gPoint p1, gPoint p2) { AddPoint(p1); AddPoint(p2); }
        public double Width { get { return IsEmpty ? 0 : Xmax - Xmin; } }
        public double Height { get { return IsEmpty ? 0 : Ymax - Ymin; } }
        public gPoint Min { get { return new gPoint(Xmin, Ymin); } }
        public gPoint Max { get { return new gPoint(Xmax, Ymax); } }
        public void AddPoint(gPoint p)
        {
            if (p == null) return;
            if (IsEmpty) { Xmin = Xmax = p.x; Ymin = Ymax = p.y; IsEmpty = false; return; }
            Xmin = Math.Min(Xmin, p.x); Xmax = Math.Max(Xmax, p.x);
            Ymin = Math.Min(Ymin, p.y); Ymax = Math.Max(Ymax, p.y);
        }
        public void AddBox(Box b)
        {
            if (b == null || b.IsEmpty) return;
            AddPoint(b.Min); AddPoint(b.Max);
        }
    }

    /// <summary>Row-vector 4x4 matrix: a point p maps to p * M.</summary>
    public class Matrix
    {
        public double[,] A = new double[4, 4] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
        public Matrix() { }
        public Matrix(Matrix m) { Array.Copy(m.A, A, 16); }

        public void Multiply(Matrix m)
        {
            double[,] r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++) r[i, j] += A[i, k] * m.A[k, j];
            A = r;
        }
        public void TranslateMatrix(double dx, double dy, double dz)
        {
            Matrix t = new Matrix();
            t.A[3, 0] = dx; t.A[3, 1] = dy; t.A[3, 2] = dz;
            Multiply(t);
        }
        public void RotateZMatrix(double rad)
        {
            Matrix t = new Matrix();
            t.A[0, 0] = Math.Cos(rad); t.A[0, 1] = Math.Sin(rad);
            t.A[1, 0] = -Math.Sin(rad); t.A[1, 1] = Math.Cos(rad);
            Multiply(t);
        }
        public void ScaleMatrix(double sx, double sy, double sz)
        {
            Matrix t = new Matrix();
            t.A[0, 0] = sx; t.A[1, 1] = sy; t.A[2, 2] = sz;
            Multiply(t);
        }
        public gPoint Transform(gPoint p)
        {
            return new gPoint(p.x * A[0, 0] + p.y * A[1, 0] + p.z * A[2, 0] + A[3, 0],
                              p.x * A[0, 1] + p.y * A[1, 1] + p.z * A[2, 1] + A[3, 1],
                              p.x * A[0, 2] + p.y * A[1, 2] + p.z * A[2, 2] + A[3, 2]);
        }
        /// <summary>Uniform scale of the xy plane (length of the transformed unit x axis).</summary>
        public double ScaleXY { get { return Math.Sqrt(A[0, 0] * A[0, 0] + A[0, 1] * A[0, 1]); } }
        public double RotationZ { get { return Math.Atan2(A[0, 1], A[0, 0]); } }
        public Matrix GetInvertion()
        {
            // Affine inverse: invert the 3x3 part, then the translation.
            double[,] m = A, r = new double[4, 4];
            double det = m[0, 0] * (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) - m[0, 1] * (m[1, 0] * m[2, 2] - m[1, 2] * m[2, 0]) + m[0, 2] * (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]);
            if (Math.Abs(det) < 1e-300) return new Matrix();
            r[0, 0] = (m[1, 1] * m[2, 2] - m[1, 2] * m[2, 1]) / det; r[0, 1] = (m[0, 2] * m[2, 1] - m[0, 1] * m[2, 2]) / det; r[0, 2] = (m[0, 1] * m[1, 2] - m[0, 2] * m[1, 1]) / det;
            r[1, 0] = (m[1, 2] * m[2, 0] - m[1, 0] * m[2, 2]) / det; r[1, 1] = (m[0, 0] * m[2, 2] - m[0, 2] * m[2, 0]) / det; r[1, 2] = (m[0, 2] * m[1, 0] - m[0, 0] * m[1, 2]) / det;
            r[2, 0] = (m[1, 0] * m[2, 1] - m[1, 1] * m[2, 0]) / det; r[2, 1] = (m[0, 1] * m[2, 0] - m[0, 0] * m[2, 1]) / det; r[2, 2] = (m[0, 0] * m[1, 1] - m[0, 1] * m[1, 0]) / det;
            for (int j = 0; j < 3; j++) r[3, j] = -(m[3, 0] * r[0, j] + m[3, 1] * r[1, j] + m[3, 2] * r[2, j]);
            r[3, 3] = 1;
            return new Matrix { A = r };
        }
    }

    /// <summary>Small shared helpers of the stand-in (number format, tolerances, angles).</summary>
    public static class Globals
    {
        public const double Epsilon = 1e-9;
        public static readonly System.Globalization.CultureInfo Invariant = System.Globalization.CultureInfo.InvariantCulture;
        public static string Num(double v) { return v.ToString("R", Invariant); }
        public static double Parse(string s) { return double.Parse(s, Invariant); }
        public static double Angle(gPoint from, gPoint to) { double a = Math.Atan2(to.y - from.y, to.x - from.x); return a < 0 ? a + 2 * Math.PI : a; }
        public static gPoint Polar(gPoint p, double angle, double dist) { return new gPoint(p.x + dist * Math.Cos(angle), p.y + dist * Math.Sin(angle), p.z); }
    }
}
