// Stands in for the CAD engine (its .NET figures namespace): lines, polylines, circles, arcs,
// ellipses, texts, dimensions, rectangles, block inserts, hatches and points, with their geometry,
// boxes, transforms and sample points. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Serialize;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;

namespace MiviTro.Professional.vdFigures
{
    public abstract class vdCurve : vdFigure
    {
        public gPoints GetSamplePoints(double curveResolution, double pixelSize) { return Outline(); }
        public gPoint getStartPoint() { gPoints p = Outline(); return p.Count == 0 ? null : p[0]; }
        public gPoint getEndPoint() { gPoints p = Outline(); return p.Count == 0 ? null : p[p.Count - 1]; }
        public virtual double Length()
        {
            gPoints p = Outline(); double l = 0;
            for (int i = 1; i < p.Count; i++) l += p[i - 1].Distance2D(p[i]);
            return l;
        }
        public virtual double Area() { return Math.Abs(SignedArea(Outline())); }
        internal static double SignedArea(gPoints p)
        {
            double a = 0;
            for (int i = 0; i < p.Count; i++) { gPoint q = p[i], r = p[(i + 1) % p.Count]; a += q.x * r.y - r.x * q.y; }
            return a / 2;
        }
        internal static gPoints ArcPoints(gPoint c, double r, double a0, double a1)
        {
            while (a1 <= a0) a1 += 2 * Math.PI;
            int n = Math.Max(8, (int)Math.Ceiling((a1 - a0) / (Math.PI / 36)));
            gPoints pts = new gPoints();
            for (int i = 0; i <= n; i++) pts.Add(Globals.Polar(c, a0 + (a1 - a0) * i / n, r));
            return pts;
        }
    }

    public class vdLine : vdCurve
    {
        public gPoint StartPoint { get; set; } = new gPoint();
        public gPoint EndPoint { get; set; } = new gPoint();
        public override gPoints Outline() { return new gPoints { new gPoint(StartPoint), new gPoint(EndPoint) }; }
        public override void Transformby(Matrix m) { StartPoint = m.Transform(StartPoint); EndPoint = m.Transform(EndPoint); }
        protected override void CopyParts() { StartPoint = new gPoint(StartPoint); EndPoint = new gPoint(EndPoint); }
        internal override void Save(Props p) { base.Save(p); p.Set("start", StartPoint); p.Set("end", EndPoint); }
        internal override void Load(Props p) { base.Load(p); StartPoint = p.Pt("start"); EndPoint = p.Pt("end"); }
    }

    public class vdPolyline : vdCurve
    {
        vdHatchProperties hatch;
        public Vertexes VertexList { get; set; } = new Vertexes();
        public VdConstPlineFlag Flag { get; set; }
        public vdHatchProperties HatchProperties { get { return hatch ?? (hatch = new vdHatchProperties()); } set { hatch = value; } }

        /// <summary>A closed polyline gets a closing segment unless its last vertex already lies on the first.</summary>
        int SegmentCount { get { return Flag == VdConstPlineFlag.PlFlagCLOSE && !(VertexList.Count > 1 && VertexList[0].AsgPoint().Equals(VertexList.Last().AsgPoint())) ? VertexList.Count : VertexList.Count - 1; } }

        /// <summary>The segment that starts at vertex i: a line, or an arc where the vertex has a bulge.</summary>
        public vdCurve GetFigureAtSegmentIndex(int i)
        {
            if (i < 0 || i >= SegmentCount) return null;
            Vertex v = VertexList[i], w = VertexList[(i + 1) % VertexList.Count];
            vdCurve c;
            if (Math.Abs(v.Bulge) < Globals.Epsilon) c = new vdLine { StartPoint = v.AsgPoint(), EndPoint = w.AsgPoint() };
            else
            {
                gPoint p1 = v.AsgPoint(), p2 = w.AsgPoint();
                double theta = 4 * Math.Atan(v.Bulge), chord = p1.Distance2D(p2);
                double r = chord / (2 * Math.Sin(Math.Abs(theta) / 2));
                double mid = Globals.Angle(p1, p2) + Math.Sign(theta) * (Math.PI / 2 - Math.Abs(theta) / 2);
                gPoint center = Globals.Polar(p1, mid, r);
                double a1 = Globals.Angle(center, p1), a2 = Globals.Angle(center, p2);
                c = theta > 0 ? new vdArc { Center = center, Radius = r, StartAngle = a1, EndAngle = a2 }
                              : new vdArc { Center = center, Radius = r, StartAngle = a2, EndAngle = a1 };
            }
            c.Document = Document; c.Layer = Layer; c.PenColor = new vdColor(PenColor); c.LineType = LineType; c.LineWeight = LineWeight;
            return c;
        }
        public override gPoints Outline()
        {
            gPoints pts = new gPoints();
            if (VertexList.Count == 1) pts.Add(VertexList[0].AsgPoint());
            for (int i = 0; i < SegmentCount; i++)
            {
                gPoints s = GetFigureAtSegmentIndex(i).Outline();
                if (Math.Abs(VertexList[i].Bulge) >= Globals.Epsilon && VertexList[i].Bulge < 0) s.Reverse();
                if (pts.Count > 0) s.RemoveAt(0);
                pts.AddRange(s);
            }
            return pts;
        }
        public override void Transformby(Matrix m)
        {
            bool mirror = m.A[0, 0] * m.A[1, 1] - m.A[0, 1] * m.A[1, 0] < 0;
            foreach (Vertex v in VertexList)
            {
                gPoint p = m.Transform(v.AsgPoint());
                v.x = p.x; v.y = p.y; v.z = p.z;
                if (mirror) v.Bulge = -v.Bulge;
            }
        }
        public override vdFigure[] Explode() { return Enumerable.Range(0, Math.Max(0, SegmentCount)).Select(i => (vdFigure)GetFigureAtSegmentIndex(i)).ToArray(); }
        protected override void CopyParts()
        {
            Vertexes list = new Vertexes();
            foreach (Vertex v in VertexList) list.Add(new Vertex(v.x, v.y, v.z, v.Bulge));
            VertexList = list;
            if (hatch != null) hatch = hatch.Copy();
        }
        internal override void Save(Props p)
        {
            base.Save(p);
            p["vertices"] = string.Join(";", VertexList.Select(v => new gPoint(v.x, v.y, v.z) + "," + Globals.Num(v.Bulge)));
            p.Set("flag", (int)Flag);
            if (hatch != null) hatch.Save(p);
        }
        internal override void Load(Props p)
        {
            base.Load(p);
            VertexList = new Vertexes();
            foreach (string s in p["vertices"].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] v = s.Split(',');
                VertexList.Add(new Vertex(Globals.Parse(v[0]), Globals.Parse(v[1]), Globals.Parse(v[2]), Globals.Parse(v[3])));
            }
            Flag = (VdConstPlineFlag)p.Int("flag");
            if (p.Has("fillmode")) { hatch = new vdHatchProperties(); hatch.Load(p, Document); }
        }
    }

    public class vdCircle : vdCurve
    {
        vdHatchProperties hatch;
        public gPoint Center { get; set; } = new gPoint();
        public double Radius { get; set; }
        public vdHatchProperties HatchProperties { get { return hatch ?? (hatch = new vdHatchProperties()); } set { hatch = value; } }
        public override gPoints Outline() { return ArcPoints(Center, Radius, 0, 2 * Math.PI); }
        public override double Length() { return 2 * Math.PI * Radius; }
        public override double Area() { return Math.PI * Radius * Radius; }
        public override void Transformby(Matrix m) { Radius *= m.ScaleXY; Center = m.Transform(Center); }
        protected override void CopyParts() { Center = new gPoint(Center); if (hatch != null) hatch = hatch.Copy(); }
        internal override void Save(Props p) { base.Save(p); p.Set("center", Center); p.Set("radius", Radius); if (hatch != null) hatch.Save(p); }
        internal override void Load(Props p)
        {
            base.Load(p); Center = p.Pt("center"); Radius = p.Dbl("radius");
            if (p.Has("fillmode")) { hatch = new vdHatchProperties(); hatch.Load(p, Document); }
        }
    }

    public class vdArc : vdCurve
    {
        public gPoint Center { get; set; } = new gPoint();
        public double Radius { get; set; }
        /// <summary>Angles in radians, counter-clockwise from the x axis.</summary>
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }
        public override gPoints Outline() { return ArcPoints(Center, Radius, StartAngle, EndAngle); }
        public override void Transformby(Matrix m)
        {
            gPoint s = m.Transform(Globals.Polar(Center, StartAngle, Radius)), e = m.Transform(Globals.Polar(Center, EndAngle, Radius));
            bool mirror = m.A[0, 0] * m.A[1, 1] - m.A[0, 1] * m.A[1, 0] < 0;
            Center = m.Transform(Center); Radius *= m.ScaleXY;
            StartAngle = Globals.Angle(Center, mirror ? e : s); EndAngle = Globals.Angle(Center, mirror ? s : e);
        }
        protected override void CopyParts() { Center = new gPoint(Center); }
        internal override void Save(Props p) { base.Save(p); p.Set("center", Center); p.Set("radius", Radius); p.Set("start", StartAngle); p.Set("end", EndAngle); }
        internal override void Load(Props p) { base.Load(p); Center = p.Pt("center"); Radius = p.Dbl("radius"); StartAngle = p.Dbl("start"); EndAngle = p.Dbl("end"); }
    }

    public class vdEllipse : vdCurve
    {
        public gPoint Center { get; set; } = new gPoint();
        public double MajorLength { get; set; }
        public double MinorLength { get; set; }
        public double MajorAngle { get; set; }
        public double StartAngle { get; set; }
        public double EndAngle { get; set; } = 2 * Math.PI;
        public override gPoints Outline()
        {
            gPoints pts = new gPoints();
            double a1 = EndAngle; while (a1 <= StartAngle) a1 += 2 * Math.PI;
            for (int i = 0; i <= 72; i++)
            {
                double t = StartAngle + (a1 - StartAngle) * i / 72, x = MajorLength * Math.Cos(t), y = MinorLength * Math.Sin(t);
                pts.Add(new gPoint(Center.x + x * Math.Cos(MajorAngle) - y * Math.Sin(MajorAngle), Center.y + x * Math.Sin(MajorAngle) + y * Math.Cos(MajorAngle), Center.z));
            }
            return pts;
        }
        public override void Transformby(Matrix m)
        {
            Center = m.Transform(Center); MajorLength *= m.ScaleXY; MinorLength *= m.ScaleXY; MajorAngle += m.RotationZ;
        }
        protected override void CopyParts() { Center = new gPoint(Center); }
        internal override void Save(Props p) { base.Save(p); p.Set("center", Center); p.Set("major", MajorLength); p.Set("minor", MinorLength); p.Set("angle", MajorAngle); p.Set("start", StartAngle); p.Set("end", EndAngle); }
        internal override void Load(Props p) { base.Load(p); Center = p.Pt("center"); MajorLength = p.Dbl("major"); MinorLength = p.Dbl("minor"); MajorAngle = p.Dbl("angle"); StartAngle = p.Dbl("start"); EndAngle = p.Dbl("end"); }
    }

    public class vdText : vdFigure
    {
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public gPoint AlignmentPoint { get; set; } = new gPoint();
        public string TextString { get; set; } = "";
        public double Height { get; set; } = 1.0;
        /// <summary>Radians.</summary>
        public double Rotation { get; set; }
        public double WidthFactor { get; set; } = 1.0;
        public vdTextstyle Style { get; set; }
        public VdConstHorJust HorJustify { get; set; }
        public VdConstVerJust VerJustify { get; set; } = VdConstVerJust.VdTextVBaseLine;

        public override void setDocumentDefaults()
        {
            base.setDocumentDefaults();
            if (Document == null) return;
            Style = Document.ActiveTextStyle;
            if (Style != null && Style.Height > 0) Height = Style.Height;
        }
        /// <summary>
        /// Estimated width: there are no font metrics here, so a character takes 0.8 of the height
        /// (full height for wide characters), times the width factor.
        /// </summary>
        public double TextWidth
        {
            get { double w = 0; foreach (char c in TextString ?? "") w += c > 0x2E80 ? 1.0 : 0.8; return w * Height * WidthFactor; }
        }
        /// <summary>The four corners of the text box, counter-clockwise from the lower left.</summary>
        public gPoints TextBox()
        {
            double w = TextWidth, dx = 0, dy = 0;
            if (HorJustify == VdConstHorJust.VdTextHCenter || HorJustify == VdConstHorJust.VdTextHMid) dx = -w / 2;
            else if (HorJustify == VdConstHorJust.VdTextHRight) dx = -w;
            if (VerJustify == VdConstVerJust.VdTextVCen) dy = -Height / 2;
            else if (VerJustify == VdConstVerJust.VdTextVTop) dy = -Height;
            gPoints pts = new gPoints();
            foreach (double[] c in new[] { new[] { 0.0, 0.0 }, new[] { w, 0.0 }, new[] { w, Height }, new[] { 0.0, Height } })
            {
                double x = c[0] + dx, y = c[1] + dy;
                pts.Add(new gPoint(InsertionPoint.x + x * Math.Cos(Rotation) - y * Math.Sin(Rotation), InsertionPoint.y + x * Math.Sin(Rotation) + y * Math.Cos(Rotation), InsertionPoint.z));
            }
            return pts;
        }
        public override gPoints Outline() { return TextBox(); }
        public override void Transformby(Matrix m)
        {
            InsertionPoint = m.Transform(InsertionPoint); if (AlignmentPoint != null) AlignmentPoint = m.Transform(AlignmentPoint);
            Height *= m.ScaleXY; Rotation += m.RotationZ;
        }
        protected override void CopyParts() { InsertionPoint = new gPoint(InsertionPoint); if (AlignmentPoint != null) AlignmentPoint = new gPoint(AlignmentPoint); }
        internal override void Save(Props p)
        {
            base.Save(p);
            p.Set("ins", InsertionPoint); p.Set("align", AlignmentPoint); p["text"] = TextString ?? ""; p.Set("height", Height);
            p.Set("rotation", Rotation); p.Set("widthfactor", WidthFactor); if (Style != null) p["style"] = Style.Name;
            p.Set("hjust", (int)HorJustify); p.Set("vjust", (int)VerJustify);
        }
        internal override void Load(Props p)
        {
            base.Load(p);
            InsertionPoint = p.Pt("ins"); AlignmentPoint = p.Pt("align"); TextString = p["text"]; Height = p.Dbl("height");
            Rotation = p.Dbl("rotation"); WidthFactor = p.Dbl("widthfactor"); if (p.Has("style")) Style = Document.TextStyles.FindOrAdd(p["style"]);
            HorJustify = (VdConstHorJust)p.Int("hjust"); VerJustify = (VdConstVerJust)p.Int("vjust");
        }
    }

    public class vdMText : vdText { }

    /// <summary>An attribute of a block insert: a text with a tag and a prompt.</summary>
    public class vdAttrib : vdText
    {
        public string TagString { get; set; } = "";
        public string PromptString { get; set; } = "";
        internal override void Save(Props p) { base.Save(p); p["tag"] = TagString; p["prompt"] = PromptString; }
        internal override void Load(Props p) { base.Load(p); TagString = p["tag"]; PromptString = p["prompt"]; }
    }

    public class vdPoint : vdFigure
    {
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public override gPoints Outline() { return new gPoints { new gPoint(InsertionPoint) }; }
        public override void Transformby(Matrix m) { InsertionPoint = m.Transform(InsertionPoint); }
        protected override void CopyParts() { InsertionPoint = new gPoint(InsertionPoint); }
        internal override void Save(Props p) { base.Save(p); p.Set("ins", InsertionPoint); }
        internal override void Load(Props p) { base.Load(p); InsertionPoint = p.Pt("ins"); }
    }

    public class vdRect : vdFigure
    {
        vdHatchProperties hatch;
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Width { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public vdHatchProperties HatchProperties { get { return hatch ?? (hatch = new vdHatchProperties()); } set { hatch = value; } }
        public override gPoints Outline()
        {
            gPoints pts = new gPoints();
            foreach (double[] c in new[] { new[] { 0.0, 0.0 }, new[] { Width, 0.0 }, new[] { Width, Height }, new[] { 0.0, Height } })
                pts.Add(new gPoint(InsertionPoint.x + c[0] * Math.Cos(Rotation) - c[1] * Math.Sin(Rotation), InsertionPoint.y + c[0] * Math.Sin(Rotation) + c[1] * Math.Cos(Rotation), InsertionPoint.z));
            return pts;
        }
        public override void Transformby(Matrix m) { InsertionPoint = m.Transform(InsertionPoint); Width *= m.ScaleXY; Height *= m.ScaleXY; Rotation += m.RotationZ; }
        protected override void CopyParts() { InsertionPoint = new gPoint(InsertionPoint); if (hatch != null) hatch = hatch.Copy(); }
        internal override void Save(Props p) { base.Save(p); p.Set("ins", InsertionPoint); p.Set("width", Width); p.Set("height", Height); p.Set("rotation", Rotation); if (hatch != null) hatch.Save(p); }
        internal override void Load(Props p)
        {
            base.Load(p); InsertionPoint = p.Pt("ins"); Width = p.Dbl("width"); Height = p.Dbl("height"); Rotation = p.Dbl("rotation");
            if (p.Has("fillmode")) { hatch = new vdHatchProperties(); hatch.Load(p, Document); }
        }
    }

    public class vdInsert : vdFigure
    {
        public vdBlock Block { get; set; }
        public gPoint InsertionPoint { get; set; } = new gPoint();
        public double Xscale { get; set; } = 1;
        public double Yscale { get; set; } = 1;
        public double Zscale { get; set; } = 1;
        /// <summary>Radians.</summary>
        public double Rotation { get; set; }
        public List<vdAttrib> Attributes { get; set; } = new List<vdAttrib>();

        public Matrix BlockMatrix
        {
            get
            {
                Matrix m = new Matrix();
                if (Block != null) m.TranslateMatrix(-Block.Origin.x, -Block.Origin.y, -Block.Origin.z);
                m.ScaleMatrix(Xscale, Yscale, Zscale); m.RotateZMatrix(Rotation);
                m.TranslateMatrix(InsertionPoint.x, InsertionPoint.y, InsertionPoint.z);
                return m;
            }
        }
        /// <summary>Copies of the block's figures (and the attributes) placed where the insert puts them.</summary>
        public override vdFigure[] Explode()
        {
            List<vdFigure> list = new List<vdFigure>();
            if (Block != null)
                foreach (vdFigure f in Block.Entities)
                {
                    vdFigure c = f.Clone(Document);
                    c.Transformby(BlockMatrix);
                    list.Add(c);
                }
            foreach (vdAttrib a in Attributes) list.Add(a.Clone(Document));
            return list.ToArray();
        }
        public override gPoints Outline()
        {
            gPoints pts = new gPoints();
            foreach (vdFigure f in Explode()) pts.AddRange(f.Outline());
            if (pts.Count == 0) pts.Add(new gPoint(InsertionPoint));
            return pts;
        }
        public override void Transformby(Matrix m)
        {
            InsertionPoint = m.Transform(InsertionPoint); Xscale *= m.ScaleXY; Yscale *= m.ScaleXY; Rotation += m.RotationZ;
            foreach (vdAttrib a in Attributes) a.Transformby(m);
        }
        protected override void CopyParts() { InsertionPoint = new gPoint(InsertionPoint); Attributes = Attributes.Select(a => (vdAttrib)a.Clone(Document)).ToList(); }
        internal override void Save(Props p)
        {
            base.Save(p);
            if (Block != null) p["block"] = Block.Name;
            p.Set("ins", InsertionPoint); p.Set("xscale", Xscale); p.Set("yscale", Yscale); p.Set("zscale", Zscale); p.Set("rotation", Rotation);
            p["attribs"] = string.Join("\u0001", Attributes.Select(a => Props.Of(a).ToText()));
        }
        internal override void Load(Props p)
        {
            base.Load(p);
            if (p.Has("block")) Block = Document.Blocks.FindName(p["block"]);
            InsertionPoint = p.Pt("ins"); Xscale = p.Dbl("xscale"); Yscale = p.Dbl("yscale"); Zscale = p.Dbl("zscale"); Rotation = p.Dbl("rotation");
            Attributes = p["attribs"].Split(new[] { '\u0001' }, StringSplitOptions.RemoveEmptyEntries).Select(s => (vdAttrib)Props.Parse(s).Create(Document)).ToList();
        }
    }

    public class vdPolyhatch : vdFigure
    {
        vdHatchProperties hatch;
        /// <summary>The boundary loops; each loop is a list of curves.</summary>
        public vdCurvesList PolyCurves { get; set; } = new vdCurvesList();
        public vdHatchProperties HatchProperties { get { return hatch ?? (hatch = new vdHatchProperties()); } set { hatch = value; } }
        public override gPoints Outline() { gPoints pts = new gPoints(); foreach (vdCurves l in PolyCurves) foreach (vdCurve c in l) pts.AddRange(c.Outline()); return pts; }
        public override void Transformby(Matrix m) { foreach (vdCurves l in PolyCurves) foreach (vdCurve c in l) c.Transformby(m); }
        protected override void CopyParts()
        {
            vdCurvesList loops = new vdCurvesList();
            foreach (vdCurves l in PolyCurves) { vdCurves n = new vdCurves(); foreach (vdCurve c in l) n.AddItem((vdCurve)c.Clone(Document)); loops.Add(n); }
            PolyCurves = loops;
            if (hatch != null) hatch = hatch.Copy();
        }
        internal override void Save(Props p)
        {
            base.Save(p);
            p["loops"] = string.Join("\u0002", PolyCurves.Select(l => string.Join("\u0001", l.Select(c => Props.Of(c).ToText()))));
            HatchProperties.Save(p);
        }
        internal override void Load(Props p)
        {
            base.Load(p);
            PolyCurves = new vdCurvesList();
            foreach (string l in p["loops"].Split(new[] { '\u0002' }, StringSplitOptions.RemoveEmptyEntries))
            {
                vdCurves n = new vdCurves();
                foreach (string s in l.Split(new[] { '\u0001' }, StringSplitOptions.RemoveEmptyEntries)) n.AddItem((vdCurve)Props.Parse(s).Create(Document));
                PolyCurves.Add(n);
            }
            hatch = new vdHatchProperties(); hatch.Load(p, Document);
        }
    }
}
