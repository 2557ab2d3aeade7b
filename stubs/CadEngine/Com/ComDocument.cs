// Stands in for the CAD engine's ActiveX object model: the document object (over the engine
// document) and the selection sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using MiviTro.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;

namespace AxVDrawLib5.Com
{
    internal partial class ComDocument : ComObject, VDrawI5.vdDocument
    {
        static readonly ConditionalWeakTable<vdDocument, ComDocument> all = new ConditionalWeakTable<vdDocument, ComDocument>();
        internal readonly vdDocument D;
        internal readonly AxVDraw Control;

        public ComDocument(vdDocument d, AxVDraw control)
        {
            D = d; Control = control;
            all.Add(d, this);
            Layers = new ComLayers(d.Layers); Blocks = new ComBlocks(this); TextStyles = new ComTextstyles(d.TextStyles);
            DimStyles = new ComDimstyles(d.DimStyles); Selections = new ComSelections(this); LineTypes = new ComLineTypes(d);
            LayOuts = new ComLayouts(d); Printer = new ComPrint(d);
        }
        internal static ComDocument Of(vdDocument d) { ComDocument c; return d != null && all.TryGetValue(d, out c) ? c : new ComDocument(d, null); }
        public override object WrapperObject { get { return D; } }

        internal VDrawI5.vdEntities EntitiesOf(vdEntities list) { return Cv.Cached(list, () => new ComEntities(this, list)); }
        internal VDrawI5.vdSelection Sel(vdSelection s) { return Cv.Cached(s, () => new ComSelection(this, s)); }

        public VDrawI5.vdEntities Entities { get { return EntitiesOf(D.ActiveLayOut.Entities); } }
        public VDrawI5.vdLayers Layers { get; }
        public int FileProperties { get { return 0; } }
        public VDrawI5.vdBlocks Blocks { get; }
        public VDrawI5.vdSelections Selections { get; }
        public VDrawI5.vdTextstyles TextStyles { get; }
        public VDrawI5.vdDimstyles DimStyles { get; }
        public VDrawI5.vdLineTypes LineTypes { get; }
        public VDrawI5.vdLayouts LayOuts { get; }
        public VDrawI5.vdPrint Printer { get; }
        public VDrawI5.vdLayout ActiveLayOut
        {
            get { return Cv.Wrap<VDrawI5.vdLayout>(D.ActiveLayOut); }
            set { if (value != null) D.ActiveLayOut = (vdLayout)value.WrapperObject; }
        }
        public string ActiveLayer { get { return D.ActiveLayer.Name; } set { vdLayer l = D.Layers.FindName(value); if (l != null) D.ActiveLayer = l; } }
        public string ActiveTextStyle
        {
            get { return D.ActiveTextStyle != null ? D.ActiveTextStyle.Name : ""; }
            set { vdTextstyle s = D.TextStyles.FindName(value); if (s != null) D.ActiveTextStyle = s; }
        }
        public string ActiveDimStyle
        {
            get { return D.ActiveDimStyle != null ? D.ActiveDimStyle.Name : ""; }
            set { vdDimstyle s = D.DimStyles.FindName(value); if (s != null) D.ActiveDimStyle = s; }
        }
        public VDrawI5.vdColor ActiveColor { get { return new ComColor(D.ActivePenColor); } }
        public VDrawI5.VdConstPen ActivePenStyle { get { return ComLineTypes.PenOf(D.ActiveLineType); } set { D.ActiveLineType = D.LineTypes.FindOrAdd(ComLineTypes.NameOf(value)); } }
        public bool GridMode { get { return D.GridMode; } set { D.GridMode = value; } }
        public bool SnapMode { get { return D.SnapMode; } set { D.SnapMode = value; } }
        public bool OrthoMode { get { return D.OrthoMode; } set { D.OrthoMode = value; } }
        public int OsnapMode { get { return D.OsnapMode; } set { D.OsnapMode = value; } }
        public VDrawI5.VdConstSnapStyle SnapStyle { get; set; }
        public VDrawI5.VdConstLWDisplay LineWeightDisplay { get; set; }
        public VDrawI5.VdConstDrawMode View3DMode { get; set; }
        public double LineTypeScale { get; set; } = 1;
        public string SupportPath { get; set; } = "";
        public object Limits { get; set; } = new double[] { 0, 0, 420, 297 };
        /// <summary>The last point the user gave (picked or typed).</summary>
        public object LastPoint { get; internal set; } = new double[3];

        public double ViewSize { get { return D.ActiveLayOut.ViewSize; } }
        public double OriginX { get { return D.ActiveLayOut.ViewCenter.x; } }
        public double OriginY { get { return D.ActiveLayOut.ViewCenter.y; } }
        /// <summary>Drawing units per screen pixel.</summary>
        public double PixelSize { get { int h = Control != null && Control.Height > 0 ? Control.Height : 1; return D.ActiveLayOut.ViewSize / h; } }
        internal double PickDistance { get { return PixelSize * (Control != null ? Math.Max((int)Control.PickSize, 3) : 3); } }

        public object GetBoundExtends() { return Cv.BoxArray(Extents(D.ActiveLayOut.Entities)); }
        internal static Box Extents(IEnumerable<vdFigure> figures) { Box b = new Box(); foreach (vdFigure f in figures) if (f.IsVisible()) b.AddBox(f.BoundingBox); return b; }

        /// <summary>The visible figure nearest to the point within the pick distance; the latest drawn wins ties.</summary>
        internal vdFigure FigureAt(gPoint p)
        {
            if (p == null) return null;
            vdFigure best = null; double bestD = PickDistance;
            foreach (vdFigure f in D.ActiveLayOut.Entities.Reverse())
            {
                if (!f.IsVisible()) continue;
                double d = Geom.Distance(f, p);
                if (d <= bestD) { best = f; bestD = d; }
            }
            return best;
        }
        public VDrawI5.vdFigure GetEntityFromPOINT(object point) { return Cv.Fig(FigureAt(Cv.P(point))); }
        /// <summary>Finds a grip (a defining point) of a figure in the grip selection near the point.</summary>
        public bool GetGripFromPOINT(object point, out VDrawI5.vdFigure figure, out short gripIndex)
        {
            figure = null; gripIndex = -1;
            gPoint p = Cv.P(point);
            vdSelection grips = D.Selections.FindName("VDRAW_GRIP_SELSET");
            if (p == null || grips == null) return false;
            foreach (vdFigure f in grips)
            {
                gPoints g = f.Outline();
                for (short i = 0; i < g.Count; i++)
                    if (g[i].Distance2D(p) <= PickDistance) { figure = Cv.Fig(f); gripIndex = i; return true; }
            }
            return false;
        }
        public object GetFromID(int id)
        {
            foreach (vdFigure f in D.ActiveLayOut.Entities) if ((int)f.Handle.Value == id) return Cv.Fig(f);
            return null;
        }
        public bool New() { D.New(); return true; }
        public bool Open(string fileName, int option1, int option2) { return D.Open(fileName); }
        public bool Save() { return !string.IsNullOrEmpty(D.FileName) && D.SaveAs(D.FileName); }
        /// <summary>Writes the stand-in's own text format whatever version is asked for.</summary>
        public bool SaveAs(string fileName, VDrawI5.VdConstFileVer fileVersion) { return D.SaveAs(fileName); }
    }

    internal partial class ComSelection : ComObject, VDrawI5.vdSelection
    {
        readonly ComDocument doc;
        readonly vdSelection s;
        int cursor = -1;
        public ComSelection(ComDocument doc, vdSelection s) { this.doc = doc; this.s = s; }
        public override object WrapperObject { get { return s; } }
        public string Name { get { return s.Name; } set { s.Name = value; } }
        public int Count { get { return s.Count; } }
        public VDrawI5.vdFigure this[int i] { get { return Cv.Fig(s[i]); } }
        public VDrawI5.vdFigure Start { get { cursor = 0; return this[0]; } }
        public VDrawI5.vdFigure Next { get { return this[++cursor]; } }
        public VDrawI5.vdFigure Previous { get { return this[--cursor]; } }
        public VDrawI5.vdFigure Last { get { cursor = s.Count - 1; return this[cursor]; } }
        public bool AddItem(VDrawI5.vdFigure f) { return s.AddItem(Cv.Eng(f)); }
        public bool RemoveItem(VDrawI5.vdFigure f) { return s.RemoveItem(Cv.Eng(f)); }
        public void RemoveAll() { s.RemoveAll(); }
        public void Free() { s.RemoveAll(); }
        /// <summary>Erases the selected figures from the drawing and empties the selection.</summary>
        public void ClearAll() { foreach (vdFigure f in s.ToList()) Cv.Fig(f).Erase(); s.RemoveAll(); }
        public void Update() { foreach (vdFigure f in s) f.Update(); }
        public void Invalidate() { foreach (vdFigure f in s) f.Invalidate(); }
        public VDrawI5.VdConstHighLight HighLight
        {
            get { return s.Any(f => f.HighLight) ? VDrawI5.VdConstHighLight.VdHightLightDot : VDrawI5.VdConstHighLight.VdHightLightShowNormal; }
            set { foreach (vdFigure f in s) f.HighLight = value == VDrawI5.VdConstHighLight.VdHightLightDot; }
        }
        public void ShowGrips(bool show) { foreach (vdFigure f in s) if (Cv.Fig(f) is ComFigure c) c.ShowGrips = show; }
        public object GetBoundExtends() { return Cv.BoxArray(ComDocument.Extents(s)); }
        public void Transformby(VDrawI5.vdmatrix mat) { foreach (vdFigure f in s) f.Transformby(((ComMatrix)mat).M); }

        /// <summary>"ALL" takes every visible figure; "W" those inside the window; "C" those inside or crossing it.</summary>
        public void Select(object mode, object firstCorner, object otherCorner)
        {
            string m = Convert.ToString(mode).ToUpperInvariant();
            if (m == "ALL") { foreach (vdFigure f in doc.D.ActiveLayOut.Entities) if (f.IsVisible()) s.AddItem(f); return; }
            gPoint a = Cv.P(firstCorner), b = Cv.P(otherCorner);
            if (a == null || b == null) return;
            foreach (vdFigure f in Window(a, b, m.StartsWith("C"))) s.AddItem(f);
        }
        internal IEnumerable<vdFigure> Window(gPoint a, gPoint b, bool crossing)
        {
            Box w = new Box(a, b);
            foreach (vdFigure f in doc.D.ActiveLayOut.Entities)
            {
                if (!f.IsVisible()) continue;
                Box fb = f.BoundingBox;
                if (fb.IsEmpty) continue;
                bool inside = fb.Xmin >= w.Xmin && fb.Xmax <= w.Xmax && fb.Ymin >= w.Ymin && fb.Ymax <= w.Ymax;
                bool touches = !(fb.Xmax < w.Xmin || fb.Xmin > w.Xmax || fb.Ymax < w.Ymin || fb.Ymin > w.Ymax);
                if (inside || (crossing && touches)) yield return f;
            }
        }
        public VDrawI5.vdFigure SelectAtPoint(object point)
        {
            vdFigure f = doc.FigureAt(Cv.P(point));
            if (f != null) s.AddItem(f);
            return Cv.Fig(f);
        }
        /// <summary>
        /// Asks for the other corner of a window from the reference point, then adds (or with removeMode
        /// removes) the figures: left to right selects inside the window, right to left crossing it.
        /// </summary>
        public bool StartSelectAtWindow(object refPoint, bool removeMode = false)
        {
            gPoint a = Cv.P(refPoint);
            gPoint b = doc.Control?.Input.WaitPoint(a, null);
            if (a == null || b == null) return false;
            foreach (vdFigure f in Window(a, b, b.x < a.x).ToList()) { if (removeMode) s.RemoveItem(f); else s.AddItem(f); }
            return true;
        }
        public bool ApplyFilter(VDrawI5.vdFilterObject filter)
        {
            foreach (vdFigure f in s) if (!ComFilterObject.Pass(filter, f)) s.RemoveItem(f);
            return true;
        }
        /// <summary>Nothing is rendered: a blank picture of the asked size.</summary>
        public object RenderToBitmap(int width, int height) { return new System.Drawing.Bitmap(Math.Max(1, width), Math.Max(1, height)); }
        public IEnumerator GetEnumerator() { return s.Select(Cv.Fig).ToList().GetEnumerator(); }
    }
}
