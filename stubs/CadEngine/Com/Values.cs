// Stands in for the CAD engine's ActiveX object model: the value objects (points, point lists,
// matrices), the control's action switches and its render object (which renders nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;

namespace AxVDrawLib5.Com
{
    internal partial class ComXyz : VDrawI5.vdxyz
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public ComXyz() { }
        public ComXyz(gPoint p) { if (p != null) { x = p.x; y = p.y; z = p.z; } }
        public object Value { get { return new[] { x, y, z }; } set { gPoint p = Cv.P(value); if (p != null) { x = p.x; y = p.y; z = p.z; } } }
        public void SetValueEx(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public void Transformby(VDrawI5.vdmatrix mat) { Value = Cv.A(((ComMatrix)mat).M.Transform(new gPoint(x, y, z))); }
    }

    internal partial class ComXyzList : VDrawI5.vdxyzlist
    {
        readonly List<ComXyz> items = new List<ComXyz>();
        public int Count { get { return items.Count; } set { while (items.Count > value) items.RemoveAt(items.Count - 1); while (items.Count < value) items.Add(new ComXyz()); } }
        public VDrawI5.vdxyz this[int i] { get { return i >= 0 && i < items.Count ? items[i] : null; } set { items[i] = new ComXyz(Cv.P(value)); } }
        public VDrawI5.vdxyz Add(double x = 0, double y = 0, double z = 0) { ComXyz p = new ComXyz(new gPoint(x, y, z)); items.Add(p); return p; }
        public bool AddItem(VDrawI5.vdxyz p) { items.Add(new ComXyz(Cv.P(p))); return true; }
        public void RemoveAll() { items.Clear(); }
        public void Transformby(VDrawI5.vdmatrix mat) { foreach (ComXyz p in items) p.Transformby(mat); }
        /// <summary>The points as an array of double[3].</summary>
        public object Value
        {
            get { return Cv.Arr(items.Select(p => new gPoint(p.x, p.y, p.z))); }
            set { items.Clear(); foreach (gPoint p in Cv.Points(value)) items.Add(new ComXyz(p)); }
        }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    internal partial class ComMatrix : VDrawI5.vdmatrix
    {
        internal Matrix M = new Matrix();
        public void Init() { M = new Matrix(); }
        public void Translate(double dx, double dy, double dz) { M.TranslateMatrix(dx, dy, dz); }
        public void RotateZ(double angle) { M.RotateZMatrix(angle); }
        public void ScaleMatrix(double x, double y, double z) { M.ScaleMatrix(x, y, z); }
        public void Mult(VDrawI5.vdmatrix mat) { M.Multiply(((ComMatrix)mat).M); }
        public void Inverse() { M = M.GetInvertion(); }
        public object TransformPt(object point) { return Cv.A(M.Transform(Cv.P(point))); }
        public double this[short i, short j] { get { return M.A[i, j]; } set { M.A[i, j] = value; } }
        public IEnumerator GetEnumerator() { return M.A.Cast<double>().ToList().GetEnumerator(); }
    }

    /// <summary>The control's action switches; kept as set.</summary>
    internal partial class ComActions : VDrawI5.vdActions
    {
        public bool DisableUndoWrite { get; set; }
        public bool DisableOsnapDialog { get; set; }
        public bool DisableZoomOnResize { get; set; }
        public bool EnableAutoFocus { get; set; }
        public void Clear() { }
    }

    /// <summary>The control's render object: view size in pixels and drawing units; draws nothing.</summary>
    internal partial class ComRender : VDrawI5.vdRender
    {
        readonly AxVDraw control;
        public ComRender(AxVDraw control) { this.control = control; }
        public int Width { get { return Math.Max(1, control.Width); } }
        public int Height { get { return Math.Max(1, control.Height); } }
        public double PixelSize { get { return control.Document.PixelSize; } }
        public void Select_Pen(VDrawI5.VdConstPen penStyle, int color, double penWidth) { }
        public void DrawEntity(VDrawI5.vdFigure entity) { }
        public void Drawarc(double cx, double cy, double cz, double r, double s, double e) { }
        public void Drawcircle(double cx, double cy, double cz, double r) { }
        public void Drawpolyline(VDrawI5.vdxyzlist points, double thickness = 0) { }
        public void Drawtext(string text, double x, double y, double z, VDrawI5.vdTextstyle style, double height = 1, double rotation = 0,
            VDrawI5.VdConstHorJust horjust = VDrawI5.VdConstHorJust.VdTextHorLeft, VDrawI5.VdConstVerJust verjust = VDrawI5.VdConstVerJust.VdTextVerBottom) { }
        public void Moveto(double x, double y, double z) { }
        public void Lineto(double x, double y, double z) { }
    }
}
