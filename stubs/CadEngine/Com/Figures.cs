// Stands in for the CAD engine's ActiveX object model: the figure objects behind the 005 figure
// interfaces, each a wrapper over the engine figure (WrapperObject). Points cross as double[3].
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using E = MiviTro.Professional.vdFigures;
using C = MiviTro.Professional.Constants;

namespace AxVDrawLib5.Com
{
    internal abstract partial class ComFigure : ComPrimary, VDrawI5.vdFigure
    {
        internal readonly vdFigure Fig;
        protected ComFigure(vdFigure f) { Fig = f; }
        protected override vdPrimary P { get { return Fig; } }
        vdDocument Doc { get { return Fig.Document; } }

        public string LayerName
        {
            get { return Fig.Layer != null ? Fig.Layer.Name : "0"; }
            set { if (Doc != null) Fig.Layer = Doc.Layers.FindOrAdd(value); }
        }
        public VDrawI5.vdLayer LayerEntity { get { return Cv.Wrap<VDrawI5.vdLayer>(Fig.Layer); } }
        public VDrawI5.VdConstHighLight HighLight
        {
            get { return Fig.HighLight ? VDrawI5.VdConstHighLight.VdHightLightDot : VDrawI5.VdConstHighLight.VdHightLightShowNormal; }
            set { Fig.HighLight = value == VDrawI5.VdConstHighLight.VdHightLightDot; Fig.Visible = value != VDrawI5.VdConstHighLight.VdHightLightInvisible; }
        }
        public VDrawI5.vdColor PenColor { get { return new ComColor(Fig.PenColor); } }
        public VDrawI5.VdConstPen PenStyle
        {
            get { return ComLineTypes.PenOf(Fig.LineType); }
            set { if (Doc != null) Fig.LineType = Doc.LineTypes.FindOrAdd(ComLineTypes.NameOf(value)); }
        }
        public double PenWidth { get { return Fig.PenWidth; } set { Fig.PenWidth = value; } }
        public double Thickness { get { return Fig.Thickness; } set { Fig.Thickness = value; } }
        public double LineTypeScale { get { return Fig.LineTypeScale; } set { Fig.LineTypeScale = value; } }
        public VDrawI5.VdConstLineWeight LineWeight { get { return (VDrawI5.VdConstLineWeight)Fig.LineWeight; } set { Fig.LineWeight = (C.VdConstLineWeight)value; } }
        public bool Visible { get { return Fig.Visible; } set { Fig.Visible = value; } }
        public bool VisibleOnScreen { get { return Fig.IsVisible(); } }
        public bool ShowGrips { get; set; }
        public object Grips { get { return Cv.Arr(Fig.Outline()); } }
        public double Area { get { return Fig is E.vdCurve c ? c.Area() : 0; } }
        public double Length { get { return Fig is E.vdCurve c ? c.Length() : 0; } }

        public override void Erase()
        {
            foreach (var list in Owners()) list.RemoveItem(Fig);
            Fig.Deleted = true;
        }
        IEnumerable<MiviTro.Professional.vdCollections.vdEntities> Owners()
        {
            if (Doc == null) yield break;
            foreach (vdLayout l in Doc.LayOuts) yield return l.Entities;
            foreach (vdBlock b in Doc.Blocks) yield return b.Entities;
        }
        /// <summary>A copy that belongs to no layout yet.</summary>
        public override VDrawI5.vdPrimary Copy() { return Cv.Wrap<VDrawI5.vdPrimary>(Fig.Clone(null)); }
        public void Invalidate() { Fig.Invalidate(); }
        public object GetBoundingBox() { return Cv.BoxArray(Fig.BoundingBox); }
        public void Move(object from, object to)
        {
            gPoint a = Cv.P(from), b = Cv.P(to);
            Matrix m = new Matrix(); m.TranslateMatrix(b.x - a.x, b.y - a.y, b.z - a.z); Fig.Transformby(m);
        }
        public void Rotate(object basePoint, double angle) { Fig.Transformby(Mat.Rotation(Cv.P(basePoint), angle)); }
        public void Scale(object basePoint, double factor) { Fig.Transformby(Mat.Scaling(Cv.P(basePoint), factor)); }
        public void ScaleEntity(object basePoint, double factor) { Scale(basePoint, factor); }
        public void Transformby(VDrawI5.vdmatrix mat) { Fig.Transformby(((ComMatrix)mat).M); }
        public object GetSamplePoints(int curveResolution, double pixelSize) { return Cv.Arr(Fig.Outline()); }
        public object IntersectWith(VDrawI5.vdFigure other, VDrawI5.VdConstInters option)
        {
            List<gPoint> pts = Geom.Intersections(Fig, Cv.Eng(other), option != VDrawI5.VdConstInters.VdIntOnBothOperands);
            return pts.Count == 0 ? null : (object)pts.SelectMany(p => Cv.A(p)).ToArray();
        }
        public object Explode(bool keepEntity = false)
        {
            vdFigure[] parts = Fig.Explode();
            if (parts == null) return null;
            var owner = Owners().FirstOrDefault(l => l.IndexOf(Fig) >= 0);
            if (owner != null) foreach (vdFigure p in parts) owner.AddItem(p);
            if (!keepEntity) Erase();
            return parts.Select(p => (object)Cv.Fig(p)).ToArray();
        }
        public void DrawGrips() { ShowGrips = true; }
        /// <summary>Moves the grip points with the given indexes (indexes into the figure's points).</summary>
        public void MoveGripPointsAt(object indexes, double dx, double dy, double dz = 0) { Geom.MoveGrips(Fig, ((IEnumerable)indexes ?? new int[0]).Cast<object>().Select(Convert.ToInt32), dx, dy, dz); }
    }

    internal partial class ComLine : ComFigure, VDrawI5.vdLine
    {
        readonly E.vdLine f;
        public ComLine(E.vdLine f) : base(f) { this.f = f; }
        public object StartPoint { get { return Cv.A(f.StartPoint); } set { f.StartPoint = Cv.P(value); } }
        public object EndPoint { get { return Cv.A(f.EndPoint); } set { f.EndPoint = Cv.P(value); } }
    }

    /// <summary>Fill and hatch members shared by the closed figures (COM names).</summary>
    internal static class Fill
    {
        public static VDrawI5.VdConstFill Mode(vdHatchProperties h) { return (VDrawI5.VdConstFill)(int)h.FillMode; }
        public static void Mode(vdHatchProperties h, VDrawI5.VdConstFill v) { h.FillMode = (C.VdConstFill)(int)v; }
        public static string Block(vdHatchProperties h) { return h.HatchBlock != null ? h.HatchBlock.Name : ""; }
        public static void Block(vdHatchProperties h, vdDocument d, string name) { h.HatchBlock = d == null || string.IsNullOrEmpty(name) ? null : d.Blocks.FindName(name); }
        public static VDrawI5.vdHatchPattern Pattern(vdHatchProperties h) { return h.HatchPattern == null ? null : new ComHatchPattern(h.HatchPattern); }
        public static void Pattern(vdHatchProperties h, VDrawI5.vdHatchPattern p) { h.HatchPattern = p == null ? null : (vdHatchPattern)p.WrapperObject; }
    }

    internal partial class ComPolyline : ComFigure, VDrawI5.vdPolyline
    {
        readonly E.vdPolyline f;
        public ComPolyline(E.vdPolyline f) : base(f) { this.f = f; }
        public object VertexList
        {
            get { return Cv.Arr(f.VertexList.Select(v => v.AsgPoint())); }
            set { f.VertexList = new Vertexes(); foreach (gPoint p in Cv.Points(value)) f.VertexList.Add(p); }
        }
        public object BulgeList
        {
            get { return f.VertexList.Select(v => v.Bulge).ToArray(); }
            set { double[] b = value as double[]; if (b != null) for (int i = 0; i < b.Length && i < f.VertexList.Count; i++) f.VertexList[i].Bulge = b[i]; }
        }
        public VDrawI5.VdConstPlineFlag flag { get { return (VDrawI5.VdConstPlineFlag)(int)f.Flag; } set { f.Flag = (C.VdConstPlineFlag)(int)value; } }
        public short GetNumVerticies() { return (short)f.VertexList.Count; }
        public object GetVertexAt(short i) { return i >= 0 && i < f.VertexList.Count ? Cv.A(f.VertexList[i].AsgPoint()) : null; }
        public bool SetVertexAt(short i, object p)
        {
            if (i < 0 || i >= f.VertexList.Count) return false;
            gPoint q = Cv.P(p); Vertex v = f.VertexList[i]; v.x = q.x; v.y = q.y; v.z = q.z;
            return true;
        }
        public bool AppendVertex(object p) { f.VertexList.Add(Cv.P(p)); return true; }
        public void InsertVertex(int after, object p) { gPoint q = Cv.P(p); f.VertexList.Insert(Math.Min(after + 1, f.VertexList.Count), new Vertex(q.x, q.y, q.z, 0)); }
        public void RemoveVertex(int i) { if (i >= 0 && i < f.VertexList.Count) f.VertexList.RemoveAt(i); }
        public void SetBulge(int i, double v) { if (i >= 0 && i < f.VertexList.Count) f.VertexList[i].Bulge = v; }
        public double GetBulge(int i) { return i >= 0 && i < f.VertexList.Count ? f.VertexList[i].Bulge : 0; }
        public void Reverse()
        {
            List<Vertex> v = f.VertexList.ToList(); v.Reverse();
            double[] b = v.Select(x => -x.Bulge).ToArray();
            f.VertexList = new Vertexes();
            for (int i = 0; i < v.Count; i++) f.VertexList.Add(new Vertex(v[i].x, v[i].y, v[i].z, i + 1 < v.Count ? b[i + 1] : 0));
        }
        public object GetNearestPoint(object from) { return Cv.A(Geom.Nearest(f.Outline(), Cv.P(from))); }
        public int SegmentIndexFromPoint(object point, double equality)
        {
            gPoint p = Cv.P(point);
            for (int i = 0; i < f.VertexList.Count; i++)
            {
                var s = f.GetFigureAtSegmentIndex(i);
                if (s != null && Geom.Distance(s.Outline(), p) <= Math.Max(equality, Globals.Epsilon)) return i;
            }
            return -1;
        }
        public VDrawI5.VdConstFill FillMode { get { return Fill.Mode(f.HatchProperties); } set { Fill.Mode(f.HatchProperties, value); } }
        public VDrawI5.vdColor FillColor { get { return new ComColor(f.HatchProperties.FillColor); } }
        public VDrawI5.vdColor FillBkColor { get { return new ComColor(f.HatchProperties.FillBkColor); } }
        public string hatchBlock { get { return Fill.Block(f.HatchProperties); } set { Fill.Block(f.HatchProperties, f.Document, value); } }
        public double hatchScale { get { return f.HatchProperties.HatchScale; } set { f.HatchProperties.HatchScale = value; } }
        public double hatchAngle { get { return f.HatchProperties.HatchAngle; } set { f.HatchProperties.HatchAngle = value; } }
        public bool ShowBoundary { get { return f.HatchProperties.DrawBoundary; } set { f.HatchProperties.DrawBoundary = value; } }
        public void SetHatchPattern(VDrawI5.vdHatchPattern p) { Fill.Pattern(f.HatchProperties, p); }
        public VDrawI5.vdHatchPattern GetHatchPattern() { return Fill.Pattern(f.HatchProperties); }
    }

    internal partial class ComCircle : ComFigure, VDrawI5.vdCircle
    {
        readonly E.vdCircle f;
        public ComCircle(E.vdCircle f) : base(f) { this.f = f; }
        public object CenterPoint { get { return Cv.A(f.Center); } set { f.Center = Cv.P(value); } }
        public double Radius { get { return f.Radius; } set { f.Radius = value; } }
        public VDrawI5.VdConstFill FillMode { get { return Fill.Mode(f.HatchProperties); } set { Fill.Mode(f.HatchProperties, value); } }
        public VDrawI5.vdColor FillColor { get { return new ComColor(f.HatchProperties.FillColor); } }
        public VDrawI5.vdColor FillBkColor { get { return new ComColor(f.HatchProperties.FillBkColor); } }
        public string hatchBlock { get { return Fill.Block(f.HatchProperties); } set { Fill.Block(f.HatchProperties, f.Document, value); } }
        public double hatchScale { get { return f.HatchProperties.HatchScale; } set { f.HatchProperties.HatchScale = value; } }
        public double hatchAngle { get { return f.HatchProperties.HatchAngle; } set { f.HatchProperties.HatchAngle = value; } }
        public bool ShowBoundary { get { return f.HatchProperties.DrawBoundary; } set { f.HatchProperties.DrawBoundary = value; } }
        public void SetHatchPattern(VDrawI5.vdHatchPattern p) { Fill.Pattern(f.HatchProperties, p); }
        public VDrawI5.vdHatchPattern GetHatchPattern() { return Fill.Pattern(f.HatchProperties); }
    }

    internal partial class ComArc : ComFigure, VDrawI5.vdArc
    {
        readonly E.vdArc f;
        public ComArc(E.vdArc f) : base(f) { this.f = f; }
        public object CenterPoint { get { return Cv.A(f.Center); } set { f.Center = Cv.P(value); } }
        public double Radius { get { return f.Radius; } set { f.Radius = value; } }
        public double StartAngle { get { return f.StartAngle; } set { f.StartAngle = value; } }
        public double EndAngle { get { return f.EndAngle; } set { f.EndAngle = value; } }
    }

    internal partial class ComEllipse : ComFigure, VDrawI5.vdEllipse
    {
        readonly E.vdEllipse f;
        public ComEllipse(E.vdEllipse f) : base(f) { this.f = f; }
        public object CenterPoint { get { return Cv.A(f.Center); } set { f.Center = Cv.P(value); } }
        public double MajorLength { get { return f.MajorLength; } set { f.MajorLength = value; } }
        public double MinorLength { get { return f.MinorLength; } set { f.MinorLength = value; } }
        public double MajorAngle { get { return f.MajorAngle; } set { f.MajorAngle = value; } }
        public double StartAngle { get { return f.StartAngle; } set { f.StartAngle = value; } }
        public double EndAngle { get { return f.EndAngle; } set { f.EndAngle = value; } }
    }

    internal partial class ComText : ComFigure, VDrawI5.vdText
    {
        readonly E.vdText f;
        public ComText(E.vdText f) : base(f) { this.f = f; }
        public object InsertionPoint { get { return Cv.A(f.InsertionPoint); } set { f.InsertionPoint = Cv.P(value); } }
        public object AlignmentPoint { get { return Cv.A(f.AlignmentPoint); } set { f.AlignmentPoint = Cv.P(value); } }
        public string TextString { get { return f.TextString; } set { f.TextString = value; } }
        public double Height { get { return f.Height; } set { f.Height = value; } }
        public double Rotation { get { return f.Rotation; } set { f.Rotation = value; } }
        public double WidthFactor { get { return f.WidthFactor; } set { f.WidthFactor = value; } }
        public string StyleName
        {
            get { return f.Style != null ? f.Style.Name : ""; }
            set { if (f.Document != null) f.Style = f.Document.TextStyles.FindName(value) ?? f.Style; }
        }
        public VDrawI5.VdConstHorJust HorJustify { get { return (VDrawI5.VdConstHorJust)(int)f.HorJustify; } set { f.HorJustify = (C.VdConstHorJust)(int)value; } }
        public VDrawI5.VdConstVerJust VerJustify { get { return (VDrawI5.VdConstVerJust)(int)f.VerJustify; } set { f.VerJustify = (C.VdConstVerJust)(int)value; } }
        /// <summary>The four corners (x, y, z each), counter-clockwise from the lower left.</summary>
        public object GetTextBox() { return f.TextBox().SelectMany(p => Cv.A(p)).ToArray(); }
    }

    internal partial class ComAttrib : ComText, VDrawI5.vdAttrib
    {
        readonly E.vdAttrib f;
        public ComAttrib(E.vdAttrib f) : base(f) { this.f = f; }
        public string TagString { get { return f.TagString; } set { f.TagString = value; } }
        public string PromptString { get { return f.PromptString; } set { f.PromptString = value; } }
        public string ValueString { get { return f.TextString; } set { f.TextString = value; } }
        public bool InVisibleMode { get { return !f.Visible; } set { f.Visible = !value; } }
    }

    internal partial class ComPoint : ComFigure, VDrawI5.vdPoint
    {
        readonly E.vdPoint f;
        public ComPoint(E.vdPoint f) : base(f) { this.f = f; }
        public object InsertionPoint { get { return Cv.A(f.InsertionPoint); } set { f.InsertionPoint = Cv.P(value); } }
    }

    internal partial class ComRect : ComFigure, VDrawI5.vdRect
    {
        readonly E.vdRect f;
        public ComRect(E.vdRect f) : base(f) { this.f = f; }
        public object InsertionPoint { get { return Cv.A(f.InsertionPoint); } set { f.InsertionPoint = Cv.P(value); } }
        public double Width { get { return f.Width; } set { f.Width = value; } }
        public double Height { get { return f.Height; } set { f.Height = value; } }
    }

    internal partial class ComDimension : ComFigure, VDrawI5.vdDimension
    {
        readonly E.vdDimension f;
        public ComDimension(E.vdDimension f) : base(f) { this.f = f; }
        public object DefPoint1 { get { return Cv.A(f.DefPoint1); } set { f.DefPoint1 = Cv.P(value); } }
        public object DefPoint2 { get { return Cv.A(f.DefPoint2); } set { f.DefPoint2 = Cv.P(value); } }
        public object DefPoint3 { get { return Cv.A(f.DefPoint3); } set { f.DefPoint3 = Cv.P(value); } }
        public object DefPoint4 { get { return Cv.A(f.DefPoint4); } set { f.DefPoint4 = Cv.P(value); } }
        public object LinePosition { get { return Cv.A(f.LinePosition); } set { f.LinePosition = Cv.P(value); } }
        public object TextPosition { get { return Cv.A(f.TextPosition); } set { f.TextPosition = Cv.P(value); f.UsingDefaultTextPosition = false; } }
        public string StyleName
        {
            get { return f.Style != null ? f.Style.Name : ""; }
            set { if (f.Document != null && f.Document.DimStyles.FindName(value) != null) f.Style = f.Document.DimStyles.FindName(value); }
        }
        public string dimText { get { return f.dimText; } set { f.dimText = value; } }
        public VDrawI5.VdConstDimType dimType { get { return (VDrawI5.VdConstDimType)(int)f.dimType; } set { f.dimType = (C.VdConstDimType)(int)value; } }
        public double Rotation { get { return f.Rotation; } set { f.Rotation = value; } }
        public double DimLength { get { return f.Measurement; } }
        public string GetFormattedText() { return f.GetDisplayedText(); }
    }

    internal partial class ComInsert : ComFigure, VDrawI5.vdInsert
    {
        readonly E.vdInsert f;
        public ComInsert(E.vdInsert f) : base(f) { this.f = f; }
        public string BlockName { get { return f.Block != null ? f.Block.Name : ""; } set { if (f.Document != null) f.Block = f.Document.Blocks.FindName(value); } }
        public object InsertionPoint { get { return Cv.A(f.InsertionPoint); } set { f.InsertionPoint = Cv.P(value); } }
        public double Xscale { get { return f.Xscale; } set { f.Xscale = value; } }
        public double Yscale { get { return f.Yscale; } set { f.Yscale = value; } }
        public double Zscale { get { return f.Zscale; } set { f.Zscale = value; } }
        public double Rotation { get { return f.Rotation; } set { f.Rotation = value; } }
        public int Count { get { return f.Attributes.Count; } }
        public VDrawI5.vdAttrib this[int i] { get { return i >= 0 && i < f.Attributes.Count ? Cv.Wrap<VDrawI5.vdAttrib>(f.Attributes[i]) : null; } }
        public short GetNumOfAttributes() { return (short)f.Attributes.Count; }
        public string GetAttribTagItem(short i) { return i >= 0 && i < f.Attributes.Count ? f.Attributes[i].TagString : ""; }
        public string GetAttribValue(string tag) { var a = f.Attributes.FirstOrDefault(x => x.TagString == tag); return a != null ? a.TextString : ""; }
        public bool SetAttribValue(string tag, string value) { var a = f.Attributes.FirstOrDefault(x => x.TagString == tag); if (a == null) return false; a.TextString = value; return true; }
        public IEnumerator GetEnumerator() { return f.Attributes.Select(a => Cv.Wrap<VDrawI5.vdAttrib>(a)).ToList().GetEnumerator(); }
    }

    internal partial class ComPolyhatch : ComFigure, VDrawI5.vdPolyhatch
    {
        readonly E.vdPolyhatch f;
        public ComPolyhatch(E.vdPolyhatch f) : base(f) { this.f = f; }
        public VDrawI5.VdConstFill FillMode { get { return Fill.Mode(f.HatchProperties); } set { Fill.Mode(f.HatchProperties, value); } }
        public bool ShowBoundary { get { return f.HatchProperties.DrawBoundary; } set { f.HatchProperties.DrawBoundary = value; } }
        public string hatchBlock { get { return Fill.Block(f.HatchProperties); } set { Fill.Block(f.HatchProperties, f.Document, value); } }
        public double hatchScale { get { return f.HatchProperties.HatchScale; } set { f.HatchProperties.HatchScale = value; } }
        public double hatchAngle { get { return f.HatchProperties.HatchAngle; } set { f.HatchProperties.HatchAngle = value; } }
        /// <summary>Adds a boundary loop: a closed polyline through the given points.</summary>
        public void AddPolyPath(int pathType, object vertexList)
        {
            E.vdPolyline pl = new E.vdPolyline { Document = f.Document, Flag = C.VdConstPlineFlag.PlFlagCLOSE };
            foreach (gPoint p in Cv.Points(vertexList)) pl.VertexList.Add(p);
            MiviTro.Professional.vdCollections.vdCurves loop = new MiviTro.Professional.vdCollections.vdCurves();
            loop.AddItem(pl);
            f.PolyCurves.Add(loop);
        }
    }

    internal partial class ComHatchPattern : ComObject, VDrawI5.vdHatchPattern
    {
        readonly vdHatchPattern p;
        public ComHatchPattern(vdHatchPattern p) { this.p = p; }
        public override object WrapperObject { get { return p; } }
    }
}
