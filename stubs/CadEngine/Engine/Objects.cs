// Stands in for the CAD engine (its .NET objects namespace): colours, layers, line types, text and
// dimension styles, hatch settings, extended properties and the undo history.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Serialize;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdPrimaries;

namespace MiviTro.Professional.vdObjects
{
    public class vdColor
    {
        enum Kind { Index, ByLayer, ByBlock, Rgb }
        Kind kind = Kind.ByLayer;
        short index = 7;
        Color rgb;

        public vdColor() { }
        public vdColor(vdColor c) { if (c != null) { kind = c.kind; index = c.index; rgb = c.rgb; } }
        public vdColor(short colorIndex) { ColorIndex = colorIndex; }

        public short ColorIndex
        {
            get { return kind == Kind.ByLayer ? (short)256 : kind == Kind.ByBlock ? (short)0 : index; }
            set { index = value; kind = value == 256 ? Kind.ByLayer : value == 0 ? Kind.ByBlock : Kind.Index; }
        }
        public bool ByLayer { get { return kind == Kind.ByLayer; } set { if (value) kind = Kind.ByLayer; else if (kind == Kind.ByLayer) kind = Kind.Index; } }
        public bool ByBlock { get { return kind == Kind.ByBlock; } set { if (value) kind = Kind.ByBlock; else if (kind == Kind.ByBlock) kind = Kind.Index; } }
        public bool ByColorIndex { get { return kind == Kind.Index; } set { if (value) kind = Kind.Index; } }
        public void FromSystemColor(Color c) { rgb = c; kind = Kind.Rgb; }
        public Color SystemColor { get { return AsSystemColor(); } set { FromSystemColor(value); } }
        public Color AsSystemColor() { return kind == Kind.Rgb ? rgb : vdPalette.IndexColor(kind == Kind.Index ? index : (short)7); }

        public override bool Equals(object obj) { vdColor c = obj as vdColor; return c != null && c.kind == kind && (kind == Kind.ByLayer || kind == Kind.ByBlock || (kind == Kind.Index ? c.index == index : c.rgb.ToArgb() == rgb.ToArgb())); }
        public override int GetHashCode() { return (int)kind; }
        public override string ToString() { return ColorIndex.ToString(); }
        internal string ToText() { return kind == Kind.Rgb ? "rgb" + rgb.ToArgb() : ColorIndex.ToString(); }
        internal static vdColor FromText(string s)
        {
            vdColor c = new vdColor();
            if (s == null) return c;
            if (s.StartsWith("rgb")) c.FromSystemColor(Color.FromArgb(int.Parse(s.Substring(3)))); else c.ColorIndex = short.Parse(s);
            return c;
        }
    }

    /// <summary>The 256 indexed colours.</summary>
    public class vdPalette
    {
        public Color Forground { get; set; } = Color.White;
        public vdColor this[int index] { get { return new vdColor((short)index); } }
        /// <summary>The index of the palette colour nearest to c.</summary>
        public static short IndexOf(Color c)
        {
            short best = 7; int bestD = int.MaxValue;
            for (short i = 1; i < 256; i++)
            {
                Color p = IndexColor(i); int d = (p.R - c.R) * (p.R - c.R) + (p.G - c.G) * (p.G - c.G) + (p.B - c.B) * (p.B - c.B);
                if (d < bestD) { bestD = d; best = i; }
            }
            return best;
        }
        public static Color IndexColor(short i)
        {
            Color[] first = { Color.Black, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta, Color.White, Color.Gray, Color.LightGray };
            if (i >= 0 && i < first.Length) return first[i];
            if (i >= 250) return Color.FromArgb(51 + (i - 250) * 40, 51 + (i - 250) * 40, 51 + (i - 250) * 40);
            // 10..249: 24 hues, then five shades, light and dark alternating.
            double h = ((i - 10) / 10) * 15.0, v = 1.0 - ((i - 10) % 10) / 2 * 0.18, s = (i % 2 == 0) ? 1.0 : 0.5;
            int hi = (int)(h / 60) % 6; double f = h / 60 - Math.Floor(h / 60);
            double p = v * (1 - s), q = v * (1 - f * s), t = v * (1 - (1 - f) * s);
            double[] rgb = hi == 0 ? new[] { v, t, p } : hi == 1 ? new[] { q, v, p } : hi == 2 ? new[] { p, v, t } : hi == 3 ? new[] { p, q, v } : hi == 4 ? new[] { t, p, v } : new[] { v, p, q };
            return Color.FromArgb((int)(rgb[0] * 255), (int)(rgb[1] * 255), (int)(rgb[2] * 255));
        }
    }

    public class vdLayer : vdPrimary
    {
        public string Name { get; set; }
        public vdColor PenColor { get; set; } = new vdColor(7);
        public vdLineType LineType { get; set; }
        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_DOCUMENTDEFAULT;
        public bool Frozen { get; set; }
        public bool Lock { get; set; }
        internal override void Save(Props p)
        {
            base.Save(p); p["name"] = Name; p["color"] = PenColor.ToText(); if (LineType != null) p["ltype"] = LineType.Name;
            p.Set("lweight", (int)LineWeight); p.Set("frozen", Frozen); p.Set("lock", Lock);
        }
        internal override void Load(Props p)
        {
            base.Load(p); Name = p["name"]; PenColor = vdColor.FromText(p["color"]); if (p.Has("ltype")) LineType = Document.LineTypes.FindOrAdd(p["ltype"]);
            LineWeight = (VdConstLineWeight)p.Int("lweight"); Frozen = p.Bool("frozen"); Lock = p.Bool("lock");
        }
    }

    /// <summary>A line type's dash pattern (lengths; negative is a gap).</summary>
    public class LineType
    {
        public List<double> Segments = new List<double>();
    }

    public class vdLineTypeSegments : List<double>
    {
        public double OverAllLength { get { return this.Sum(Math.Abs); } }
    }

    public class vdLineType : vdPrimary
    {
        public string Name { get; set; }
        public string Description { get; set; } = "";
        public vdLineTypeSegments Segments { get; set; } = new vdLineTypeSegments();
        public LineType GetgrLineType() { LineType t = new LineType(); t.Segments.AddRange(Segments); return t; }
        public override string ToString() { return Name; }
        internal override void Save(Props p) { base.Save(p); p["name"] = Name; p["desc"] = Description; p["segments"] = string.Join(",", Segments.Select(Globals.Num)); }
        internal override void Load(Props p)
        {
            base.Load(p); Name = p["name"]; Description = p["desc"];
            Segments = new vdLineTypeSegments(); Segments.AddRange(p["segments"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(Globals.Parse));
        }
    }

    public class vdGdiPenStyle
    {
        public Color color { get; set; } = Color.Black;
        public LineType LineType { get; set; }
        public double LineTypeScale { get; set; } = 1;
        public float PenWidth { get; set; } = 1;
        public void SetLwWidth(double lineWeight, object render) { PenWidth = (float)Math.Max(1.0, lineWeight / 25.0); }
    }

    public class vdTextstyle : vdPrimary
    {
        public string Name { get; set; }
        public string FontFile { get; set; } = "Arial";
        public string BigFontFile { get; set; } = "";
        public double Height { get; set; }
        public double WidthFactor { get; set; } = 1;
        public int Flag { get; set; }
        /// <summary>Bold, italic and underline bits.</summary>
        public int Extra { get; set; }
        internal override void Save(Props p)
        {
            base.Save(p); p["name"] = Name; p["font"] = FontFile; p["bigfont"] = BigFontFile; p.Set("height", Height);
            p.Set("widthfactor", WidthFactor); p.Set("flag", Flag); p.Set("extra", Extra);
        }
        internal override void Load(Props p)
        {
            base.Load(p); Name = p["name"]; FontFile = p["font"]; BigFontFile = p["bigfont"]; Height = p.Dbl("height");
            WidthFactor = p.Dbl("widthfactor"); Flag = p.Int("flag"); Extra = p.Int("extra");
        }
    }

    /// <summary>Dimension style. Values are kept as set; a dimension reads what it does not override.</summary>
    public class vdDimstyle : vdPrimary
    {
        public string Name { get; set; }
        public double ArrowSize { get; set; } = 0.18;
        public string ArrowName { get; set; } = "";
        public double TextHeight { get; set; } = 0.18;
        public double TextDist { get; set; } = 0.09;
        public double ExtLineDist1 { get; set; } = 0.0625;
        public double ExtLineDist2 { get; set; } = 0.18;
        public bool ExtLineVisible { get; set; } = true;
        public bool LineIsInvisible { get; set; }
        public int DecimalPrecision { get; set; } = 2;
        public double LinearScaleFactor { get; set; } = 1;
        public double ScaleFactor { get; set; } = 1;
        public string PostString { get; set; } = "";
        public string TextStyle { get; set; } = "STANDARD";
        public short TextColor { get; set; } = 256;
        public short DimLineColor { get; set; } = 256;
        public short ExtLineColor { get; set; } = 256;
        public int TextVerJust { get; set; }
        public int TextHorJust { get; set; }
        public int TextHorRotation { get; set; }
        public int DimLunit { get; set; } = 2;
        public int DimZin { get; set; }
        public int DimAunit { get; set; }
        public int DimAdec { get; set; }
        public int DimaZin { get; set; }
        public bool DimTol { get; set; }
        public double DimTp { get; set; }
        public double DimTm { get; set; }

        static readonly string[] Names = { "ArrowSize", "ArrowName", "TextHeight", "TextDist", "ExtLineDist1", "ExtLineDist2", "ExtLineVisible", "LineIsInvisible", "DecimalPrecision",
            "LinearScaleFactor", "ScaleFactor", "PostString", "TextStyle", "TextColor", "DimLineColor", "ExtLineColor", "TextVerJust", "TextHorJust", "TextHorRotation",
            "DimLunit", "DimZin", "DimAunit", "DimAdec", "DimaZin", "DimTol", "DimTp", "DimTm" };
        /// <summary>A new style with this one's values and its own handle, in no table yet.</summary>
        internal vdDimstyle Copy() { return (vdDimstyle)CopyPrimary(); }
        internal override void Save(Props p) { base.Save(p); p["name"] = Name; foreach (string n in Names) p[n] = Convert.ToString(GetType().GetProperty(n).GetValue(this), Globals.Invariant); }
        internal override void Load(Props p)
        {
            base.Load(p); Name = p["name"];
            foreach (string n in Names) { var pi = GetType().GetProperty(n); pi.SetValue(this, Convert.ChangeType(p[n], pi.PropertyType, Globals.Invariant)); }
        }
    }

    public class vdHatchPattern : vdPrimary
    {
        public string Name { get; set; }
        public override string ToString() { return Name; }
    }

    public class vdHatchProperties
    {
        public VdConstFill FillMode { get; set; } = VdConstFill.VdFillModeNone;
        public vdHatchPattern HatchPattern { get; set; }
        public double HatchScale { get; set; } = 1;
        public double HatchAngle { get; set; }
        public bool DrawBoundary { get; set; } = true;
        public vdColor FillColor { get; set; } = new vdColor();
        public vdColor FillBkColor { get; set; } = new vdColor();
        public vdBlock HatchBlock { get; set; }
        public void SetUnRegisterDocument(vdDocument document) { }
        internal vdHatchProperties Copy() { vdHatchProperties h = (vdHatchProperties)MemberwiseClone(); h.FillColor = new vdColor(FillColor); h.FillBkColor = new vdColor(FillBkColor); return h; }
        internal void Save(Props p)
        {
            p.Set("fillmode", (int)FillMode); if (HatchPattern != null) p["pattern"] = HatchPattern.Name; p.Set("hscale", HatchScale); p.Set("hangle", HatchAngle);
            p.Set("boundary", DrawBoundary); p["fillcolor"] = FillColor.ToText(); p["fillbk"] = FillBkColor.ToText(); if (HatchBlock != null) p["hblock"] = HatchBlock.Name;
        }
        internal void Load(Props p, vdDocument d)
        {
            FillMode = (VdConstFill)p.Int("fillmode"); if (p.Has("pattern")) HatchPattern = d.HatchPatterns.FindName(p["pattern"]);
            HatchScale = p.Dbl("hscale"); HatchAngle = p.Dbl("hangle"); DrawBoundary = p.Bool("boundary");
            FillColor = vdColor.FromText(p["fillcolor"]); FillBkColor = vdColor.FromText(p["fillbk"]); if (p.Has("hblock")) HatchBlock = d.Blocks.FindName(p["hblock"]);
        }
    }

    public class vdXProperty
    {
        public string Name { get; set; }
        public object PropValue { get; set; }
    }

    /// <summary>
    /// Undo by snapshots: the outermost undo group stores the drawing as it was before the group;
    /// Undo restores it (and keeps the current state for Redo). PushEnable(false) suspends storing.
    /// </summary>
    public class vdUndoHistory
    {
        readonly vdDocument doc;
        readonly Stack<bool> enabled = new Stack<bool>();
        readonly Stack<string> undo = new Stack<string>(), redo = new Stack<string>();
        int depth;
        public vdUndoHistory(vdDocument doc) { this.doc = doc; }

        public bool IsEnabled { get { return enabled.Count == 0 || enabled.Peek(); } }
        public void PushEnable(bool enable) { enabled.Push(enable); }
        public void PopEnable() { if (enabled.Count > 0) enabled.Pop(); }

        public void StoreUndoGroup(bool begin)
        {
            if (!IsEnabled) return;
            if (begin)
            {
                if (depth++ == 0) { undo.Push(Serialize.DrawingFile.ToText(doc)); redo.Clear(); }
            }
            else if (depth > 0) depth--;
        }
        public void Undo()
        {
            if (undo.Count == 0) return;
            redo.Push(Serialize.DrawingFile.ToText(doc));
            Serialize.DrawingFile.FromText(doc, undo.Pop());
        }
        public void Redo()
        {
            if (redo.Count == 0) return;
            undo.Push(Serialize.DrawingFile.ToText(doc));
            Serialize.DrawingFile.FromText(doc, redo.Pop());
        }
        public void Clear() { undo.Clear(); redo.Clear(); depth = 0; }
    }

    /// <summary>The document's command action: the prompt shown to the user.</summary>
    public class vdCommandAction
    {
        readonly vdDocument doc;
        public vdCommandAction(vdDocument doc) { this.doc = doc; }
        public string LastPrompt { get; private set; } = "";
        public void Prompt(string text) { LastPrompt = text; doc.RaisePrompt(text); }
    }

    public class GlobalRenderProperties
    {
        public Color SelectingWindowColor { get; set; } = Color.Blue;
        public Color SelectingCrossColor { get; set; } = Color.Green;
    }
}
