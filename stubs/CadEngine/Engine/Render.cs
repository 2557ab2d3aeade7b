// Stands in for the CAD engine (its .NET render namespace). The canvas renders nothing: the render
// keeps its view settings and state stacks. Lines drawn onto a Graphics the caller supplies (owner-drawn
// list items) are drawn with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;

namespace MiviTro.Render
{
    public class vdRender
    {
        public enum Mode { Wire2d, Wire, Hide, Shade, Render }
        public enum RenderingQualityMode { HighSpeed, HighQuality }
        public enum drawingMode { NORMAL, XOR, COPYPEN }

        readonly Stack<Matrix> matrices = new Stack<Matrix>();
        readonly Stack<vdGdiPenStyle> pens = new Stack<vdGdiPenStyle>();
        drawingMode mix = drawingMode.NORMAL;
        int breakCount;

        public vdRender() { }
        public Graphics graphics { get; set; }
        public Point UpperLeft { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 1;
        public bool IsLocked { get; private set; }
        public gPoint MousePosition { get; set; }

        /// <summary>The view rectangle in drawing units.</summary>
        public Box ClipBounds
        {
            get
            {
                double half = ViewSize / 2, w = Height == 0 ? half : half * Width / Height;
                return new Box(new gPoint(ViewCenter.x - w, ViewCenter.y - half), new gPoint(ViewCenter.x + w, ViewCenter.y + half));
            }
        }
        public void Init() { matrices.Clear(); pens.Clear(); }
        public void StartDraw(bool clear) { }
        public void EndDraw() { }
        public void Refresh() { }
        public void Lock() { IsLocked = true; }
        public void UnLock() { IsLocked = false; }
        public void PushMatrix(Matrix m) { matrices.Push(m); }
        public void PopMatrix() { if (matrices.Count > 0) matrices.Pop(); }
        public void PushPenstyle(vdGdiPenStyle p) { pens.Push(p); }
        public void PopPenstyle() { if (pens.Count > 0) pens.Pop(); }
        public drawingMode SetMixMode(drawingMode m) { drawingMode old = mix; mix = m; return old; }
        public void BeginBreakCount() { breakCount = 0; }
        public void EndBreakCount() { breakCount = 0; }
        public bool IsBreakCount() { return false; }
        public void StartBreak() { }
        public void EndBreak() { }
        public bool IsBoundaryClip(Box b) { Box c = ClipBounds; return b == null || b.IsEmpty || !(b.Xmax < c.Xmin || b.Xmin > c.Xmax || b.Ymax < c.Ymin || b.Ymin > c.Ymax); }
        public bool ContainsMouse() { return MousePosition != null; }
        public void DrawBoundBox(object sender, Box box) { }

        /// <summary>Draws onto the caller's Graphics, if any, with the top pen style.</summary>
        public void DrawLine(object sender, gPoint p1, gPoint p2)
        {
            if (graphics == null || Height == 0) return;
            vdGdiPenStyle ps = pens.Count > 0 ? pens.Peek() : new vdGdiPenStyle();
            using (Pen pen = new Pen(ps.color, ps.PenWidth)) graphics.DrawLine(pen, ToPixel(p1), ToPixel(p2));
        }
        PointF ToPixel(gPoint p)
        {
            double scale = Height / ViewSize;
            return new PointF((float)(UpperLeft.X + Width / 2.0 + (p.x - ViewCenter.x) * scale), (float)(UpperLeft.Y + Height / 2.0 - (p.y - ViewCenter.y) * scale));
        }

        public static void PrepareGraphicsHighSpeed(Graphics g) { }
        public static void DrawImageUnscaled(Graphics g, Image image, int x, int y) { if (image != null) g.DrawImageUnscaled(image, x, y); }
    }

    public class GDIPlusRender : vdRender
    {
        public GDIPlusRender(object owner) { }
    }
}
