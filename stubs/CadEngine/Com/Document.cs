// Stands in for the CAD engine's ActiveX object model: the document and its collections (entities,
// layers, blocks, styles, selections, layouts, line types), over the engine document.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using E = MiviTro.Professional.vdFigures;
using C = MiviTro.Professional.Constants;

namespace AxVDrawLib5.Com
{
    /// <summary>Makes figures with the document's current settings and adds them to a layout or block.</summary>
    internal static class Adder
    {
        public static T Add<T>(vdDocument doc, vdEntities target, T f) where T : vdFigure
        {
            f.SetUnRegisterDocument(doc);
            f.setDocumentDefaults();
            target?.AddItem(f);
            return f;
        }
        public static E.vdPolyline Polyline(vdDocument d, vdEntities t, object vertices)
        {
            E.vdPolyline p = new E.vdPolyline();
            foreach (gPoint q in Cv.Points(vertices)) p.VertexList.Add(q);
            return Add(d, t, p);
        }
        public static E.vdText Text(vdDocument d, vdEntities t, string s, object ins, double height)
        {
            E.vdText x = Add(d, t, new E.vdText());
            x.TextString = s; x.InsertionPoint = Cv.P(ins);
            if (height > 0) x.Height = height;
            return x;
        }
        public static E.vdDimension Dim(vdDocument d, vdEntities t, C.VdConstDimType type, object p1, object p2, object p3, object line, double rotation)
        {
            E.vdDimension x = Add(d, t, new E.vdDimension());
            x.dimType = type; x.DefPoint1 = Cv.P(p1); x.DefPoint2 = Cv.P(p2);
            if (p3 != null) x.DefPoint3 = Cv.P(p3);
            x.LinePosition = line != null ? Cv.P(line) : new gPoint(x.DefPoint2); x.Rotation = rotation;
            return x;
        }
        public static E.vdInsert Insert(vdDocument d, vdEntities t, object ins, string name, double xs, double ys, double rot)
        {
            vdBlock b = d.Blocks.FindName(name);
            if (b == null) return null;
            E.vdInsert x = Add(d, t, new E.vdInsert { Block = b });
            x.InsertionPoint = Cv.P(ins); x.Xscale = xs; x.Yscale = ys; x.Rotation = rot;
            return x;
        }
    }

    internal partial class ComEntities : ComObject, VDrawI5.vdEntities
    {
        readonly ComDocument doc;
        readonly vdEntities list;
        public ComEntities(ComDocument doc, vdEntities list) { this.doc = doc; this.list = list; }
        public override object WrapperObject { get { return list; } }
        vdDocument D { get { return doc.D; } }
        public int Count { get { return list.Count; } }
        public VDrawI5.vdFigure this[int i] { get { return Cv.Fig(list[i]); } }
        public VDrawI5.vdFigure Last { get { return Cv.Fig(list[list.Count - 1]); } }
        public VDrawI5.vdPolyline AddPolyLine(object vertices) { return Cv.Wrap<VDrawI5.vdPolyline>(Adder.Polyline(D, list, vertices)); }
        public VDrawI5.vdLine AddLine(object a, object b) { var f = Adder.Add(D, list, new E.vdLine()); f.StartPoint = Cv.P(a); f.EndPoint = Cv.P(b); return Cv.Wrap<VDrawI5.vdLine>(f); }
        public VDrawI5.vdArc AddArc(object c, double r, double s, double e) { var f = Adder.Add(D, list, new E.vdArc()); f.Center = Cv.P(c); f.Radius = r; f.StartAngle = s; f.EndAngle = e; return Cv.Wrap<VDrawI5.vdArc>(f); }
        public VDrawI5.vdCircle AddCircle(object c, double r) { var f = Adder.Add(D, list, new E.vdCircle()); f.Center = Cv.P(c); f.Radius = r; return Cv.Wrap<VDrawI5.vdCircle>(f); }
        public VDrawI5.vdEllipse AddEllipse(object c, double major, double minor) { var f = Adder.Add(D, list, new E.vdEllipse()); f.Center = Cv.P(c); f.MajorLength = major; f.MinorLength = minor; return Cv.Wrap<VDrawI5.vdEllipse>(f); }
        public VDrawI5.vdText AddText(string s, object ins, double height = 0) { return Cv.Wrap<VDrawI5.vdText>(Adder.Text(D, list, s, ins, height)); }
        public VDrawI5.vdPoint AddPoint(object p) { var f = Adder.Add(D, list, new E.vdPoint()); f.InsertionPoint = Cv.P(p); return Cv.Wrap<VDrawI5.vdPoint>(f); }
        public VDrawI5.vdPolyhatch AddPolyHatch() { return Cv.Wrap<VDrawI5.vdPolyhatch>(Adder.Add(D, list, new E.vdPolyhatch())); }
        public VDrawI5.vdDimension AddDimAligned(object p1, object p2, object line) { return Cv.Wrap<VDrawI5.vdDimension>(Adder.Dim(D, list, C.VdConstDimType.Aligned, p1, p2, null, line, 0)); }
        public VDrawI5.vdDimension AddDimRotated(object p1, object p2, object line, double rotation) { return Cv.Wrap<VDrawI5.vdDimension>(Adder.Dim(D, list, C.VdConstDimType.Rotated, p1, p2, null, line, rotation)); }
        public VDrawI5.vdDimension AddDimDiameter(object p1, object p2) { return Cv.Wrap<VDrawI5.vdDimension>(Adder.Dim(D, list, C.VdConstDimType.Diameter, p1, p2, null, null, 0)); }
        public VDrawI5.vdDimension AddDimRadial(object center, object p2) { return Cv.Wrap<VDrawI5.vdDimension>(Adder.Dim(D, list, C.VdConstDimType.Radial, center, p2, null, null, 0)); }
        public VDrawI5.vdDimension AddDimAngular(object vertex, object p1, object p2, object line) { return Cv.Wrap<VDrawI5.vdDimension>(Adder.Dim(D, list, C.VdConstDimType.Angular, p1, p2, vertex, line, 0)); }
        public VDrawI5.vdInsert InsertBlock(object ins, string name, double xs, double ys, double rot) { return Cv.Wrap<VDrawI5.vdInsert>(Adder.Insert(D, list, ins, name, xs, ys, rot)); }
        public bool AddItem(VDrawI5.vdFigure f) { vdFigure e = Cv.Eng(f); if (e == null) return false; if (e.Document == null) e.Document = D; return list.AddItem(e); }
        public bool RemoveItem(VDrawI5.vdFigure f) { return list.RemoveItem(Cv.Eng(f)); }
        public void ChangeOrder(VDrawI5.vdFigure f, short toBack) { vdFigure e = Cv.Eng(f); if (list.IndexOf(e) >= 0) list.Insert(toBack != 0 ? 0 : list.Count, e); }
        public void EraseAll() { foreach (vdFigure f in list) f.Deleted = true; list.RemoveAll(); }
        public IEnumerator GetEnumerator() { return list.Select(Cv.Fig).ToList().GetEnumerator(); }
    }

    internal partial class ComLayer : ComPrimary, VDrawI5.vdLayer
    {
        readonly vdLayer l;
        public ComLayer(vdLayer l) { this.l = l; }
        protected override vdPrimary P { get { return l; } }
        public override string Type { get { return "VDLAYER"; } }
        public string LayerName { get { return l.Name; } set { l.Name = value; } }
        public bool Frozen { get { return l.Frozen; } set { l.Frozen = value; } }
        public bool Lock { get { return l.Lock; } set { l.Lock = value; } }
        public VDrawI5.vdColor PenColor { get { return new ComColor(l.PenColor); } }
        public VDrawI5.VdConstPen PenStyle
        {
            get { return ComLineTypes.PenOf(l.LineType); }
            set { if (l.Document != null) l.LineType = l.Document.LineTypes.FindOrAdd(ComLineTypes.NameOf(value)); }
        }
        public VDrawI5.VdConstLineWeight LineWeight { get { return (VDrawI5.VdConstLineWeight)l.LineWeight; } set { l.LineWeight = (C.VdConstLineWeight)value; } }
    }

    /// <summary>A named table of the document seen through COM (layers, text styles, dimension styles).</summary>
    internal abstract class ComTable<TE, TC> : ComObject, IEnumerable where TE : vdPrimary, new() where TC : class
    {
        protected readonly vdNamedTable<TE> t;
        int cursor = -1;
        protected ComTable(vdNamedTable<TE> t) { this.t = t; }
        public override object WrapperObject { get { return t; } }
        public int Count { get { return t.Count; } }
        public TC this[int i] { get { return Cv.Wrap<TC>(t[i]); } }
        public TC FindName(string name) { return Cv.Wrap<TC>(t.FindName(name)); }
        public TC Add(string name) { return Cv.Wrap<TC>(t.Add(name)); }
        public bool AddItem(TC item) { return t.AddItem((TE)((ComObject)(object)item).WrapperObject); }
        public bool RemoveItem(TC item) { return item != null && t.RemoveItem((TE)((ComObject)(object)item).WrapperObject); }
        public TC Start { get { cursor = 0; return this[0]; } }
        public TC Next { get { return this[++cursor]; } }
        public TC Previous { get { return this[--cursor]; } }
        public TC Last { get { cursor = t.Count - 1; return this[cursor]; } }
        public IEnumerator GetEnumerator() { return t.Select(x => Cv.Wrap<TC>(x)).ToList().GetEnumerator(); }
    }

    internal partial class ComLayers : ComTable<vdLayer, VDrawI5.vdLayer>, VDrawI5.vdLayers
    {
        public ComLayers(vdLayers t) : base(t) { }
    }
    internal partial class ComTextstyles : ComTable<vdTextstyle, VDrawI5.vdTextstyle>, VDrawI5.vdTextstyles
    {
        public ComTextstyles(vdTextstyles t) : base(t) { }
    }
    internal partial class ComDimstyles : ComTable<vdDimstyle, VDrawI5.vdDimstyle>, VDrawI5.vdDimstyles
    {
        public ComDimstyles(vdDimstyles t) : base(t) { }
    }

    internal partial class ComBlocks : ComTable<vdBlock, VDrawI5.vdBlock>, VDrawI5.vdBlocks
    {
        readonly ComDocument doc;
        public ComBlocks(ComDocument doc) : base(doc.D.Blocks) { this.doc = doc; }
        public VDrawI5.vdBlock Add(string name, object origin)
        {
            vdBlock b = doc.D.Blocks.Add(name);
            if (b == null) return null;
            if (origin != null) b.Origin = Cv.P(origin);
            return Cv.Wrap<VDrawI5.vdBlock>(b);
        }
        /// <summary>
        /// Reads a drawing file written by the stand-in into a block named after the file; null when
        /// the file is not such a file (no DWG/DXF reading).
        /// </summary>
        public VDrawI5.vdBlock AddFromFile(string fileName, bool overwrite)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(fileName);
            vdBlock b = doc.D.Blocks.FindName(name);
            if (b != null && !overwrite) return Cv.Wrap<VDrawI5.vdBlock>(b);
            bool added = b == null;
            if (added) b = doc.D.Blocks.Add(name);
            if (b.LoadFrom(fileName)) return Cv.Wrap<VDrawI5.vdBlock>(b);
            if (added) doc.D.Blocks.RemoveItem(b);
            return null;
        }
    }

    internal partial class ComBlock : ComPrimary, VDrawI5.vdBlock
    {
        readonly vdBlock b;
        int cursor = -1;
        public ComBlock(vdBlock b) { this.b = b; }
        protected override vdPrimary P { get { return b; } }
        vdDocument D { get { return b.Document; } }
        public override string Type { get { return "VDBLOCK"; } }
        public string Name { get { return b.Name; } set { b.Name = value; } }
        public object origin { get { return Cv.A(b.Origin); } set { b.Origin = Cv.P(value); } }
        /// <summary>An external reference: the block shows the referenced file's figures when the stand-in can read it.</summary>
        public string XrefPath { get { return b.XrefPath; } set { b.XrefPath = value ?? ""; if (b.XrefPath.Length > 0) b.LoadFrom(b.XrefPath); } }
        /// <summary>
        /// Writes to XrefFlag are ignored in this stub, although the ActiveX interface offers it as
        /// a settable property. The flag is XrefON exactly when XrefPath is not empty.
        /// </summary>
        public VDrawI5.VdConstXrefFlag XrefFlag { get { return string.IsNullOrEmpty(b.XrefPath) ? VDrawI5.VdConstXrefFlag.XrefOFF : VDrawI5.VdConstXrefFlag.XrefON; } set { } }
        public int Count { get { return b.Entities.Count; } }
        public VDrawI5.vdFigure this[int i] { get { return Cv.Fig(b.Entities[i]); } }
        public VDrawI5.vdFigure Start { get { cursor = 0; return this[0]; } }
        public VDrawI5.vdFigure Next { get { return this[++cursor]; } }
        public VDrawI5.vdFigure Previous { get { return this[--cursor]; } }
        public VDrawI5.vdFigure Last { get { cursor = b.Entities.Count - 1; return this[cursor]; } }
        public override void Erase() { D?.Blocks.RemoveItem(b); b.Deleted = true; }
        public object GetBoundingBox() { Box box = new Box(); foreach (vdFigure f in b.Entities) box.AddBox(f.BoundingBox); return Cv.BoxArray(box); }
        public VDrawI5.vdText AddText(string s, object ins, double height = 0) { return Cv.Wrap<VDrawI5.vdText>(Adder.Text(D, b.Entities, s, ins, height)); }
        public VDrawI5.vdRect AddRect(object ins, double w, double h) { var f = Adder.Add(D, b.Entities, new E.vdRect()); f.InsertionPoint = Cv.P(ins); f.Width = w; f.Height = h; return Cv.Wrap<VDrawI5.vdRect>(f); }
        public VDrawI5.vdPolyline AddPolyLine(object vertices) { return Cv.Wrap<VDrawI5.vdPolyline>(Adder.Polyline(D, b.Entities, vertices)); }
        public VDrawI5.vdLine AddLine(object a, object c) { var f = Adder.Add(D, b.Entities, new E.vdLine()); f.StartPoint = Cv.P(a); f.EndPoint = Cv.P(c); return Cv.Wrap<VDrawI5.vdLine>(f); }
        public VDrawI5.vdCircle AddCircle(object c, double r) { var f = Adder.Add(D, b.Entities, new E.vdCircle()); f.Center = Cv.P(c); f.Radius = r; return Cv.Wrap<VDrawI5.vdCircle>(f); }
        public VDrawI5.vdAttrib AddAttrib(bool invisible, string tag, string prompt, string value, object ins, double height = 0)
        {
            var f = Adder.Add(D, b.Entities, new E.vdAttrib());
            f.TagString = tag; f.PromptString = prompt; f.TextString = value; f.InsertionPoint = Cv.P(ins); f.Visible = !invisible;
            if (height > 0) f.Height = height;
            return Cv.Wrap<VDrawI5.vdAttrib>(f);
        }
        public VDrawI5.vdInsert InsertBlock(object ins, string name, double xs, double ys, double rot) { return Cv.Wrap<VDrawI5.vdInsert>(Adder.Insert(D, b.Entities, ins, name, xs, ys, rot)); }
        public bool AddItem(VDrawI5.vdFigure f) { return b.Entities.AddItem(Cv.Eng(f)); }
        public bool RemoveItem(VDrawI5.vdFigure f) { return b.Entities.RemoveItem(Cv.Eng(f)); }
        public IEnumerator GetEnumerator() { return b.Entities.Select(Cv.Fig).ToList().GetEnumerator(); }
    }

    internal partial class ComTextstyle : ComPrimary, VDrawI5.vdTextstyle
    {
        readonly vdTextstyle s;
        public ComTextstyle(vdTextstyle s) { this.s = s; }
        protected override vdPrimary P { get { return s; } }
        public override string Type { get { return "VDTEXTSTYLE"; } }
        public string StyleName { get { return s.Name; } set { s.Name = value; } }
        public string FontFile { get { return s.FontFile; } set { s.FontFile = value; } }
        public string BigFontFile { get { return s.BigFontFile; } set { s.BigFontFile = value; } }
        public string FontFullName { get { return s.FontFile; } set { s.FontFile = value; } }
        public double Height { get { return s.Height; } set { s.Height = value; } }
        public double WidthFactor { get { return s.WidthFactor; } set { s.WidthFactor = value; } }
        public short Extra { get { return (short)s.Extra; } set { s.Extra = value; } }
        public VDrawI5.VdConstTextstyleFlag flag { get { return (VDrawI5.VdConstTextstyleFlag)s.Flag; } set { s.Flag = (int)value; } }
        public override void Erase() { s.Document?.TextStyles.RemoveItem(s); s.Deleted = true; }
    }

    internal partial class ComDimstyle : ComPrimary, VDrawI5.vdDimstyle
    {
        readonly vdDimstyle s;
        public ComDimstyle(vdDimstyle s) { this.s = s; }
        protected override vdPrimary P { get { return s; } }
        public override string Type { get { return "VDDIMSTYLE"; } }
        public string StyleName { get { return s.Name; } set { s.Name = value; } }
        public string ArrowName { get { return s.ArrowName; } set { s.ArrowName = value; } }
        public double ArrowSize { get { return s.ArrowSize; } set { s.ArrowSize = value; } }
        public string TextStyle { get { return s.TextStyle; } set { s.TextStyle = value; } }
        public double TextHeight { get { return s.TextHeight; } set { s.TextHeight = value; } }
        public double TextDist { get { return s.TextDist; } set { s.TextDist = value; } }
        public short TextHorJust { get { return (short)s.TextHorJust; } set { s.TextHorJust = value; } }
        public VDrawI5.VdConstDimTextVerJust TextVerJust { get { return (VDrawI5.VdConstDimTextVerJust)s.TextVerJust; } set { s.TextVerJust = (int)value; } }
        public VDrawI5.VdConstDimTextHorRot TextHorRotation { get { return (VDrawI5.VdConstDimTextHorRot)s.TextHorRotation; } set { s.TextHorRotation = (int)value; } }
        public VDrawI5.vdColor TextColor { get { return new ComIndexColor(() => s.TextColor, v => s.TextColor = v); } }
        public VDrawI5.vdColor ExtLineColor { get { return new ComIndexColor(() => s.ExtLineColor, v => s.ExtLineColor = v); } }
        public VDrawI5.vdColor DimLineColor { get { return new ComIndexColor(() => s.DimLineColor, v => s.DimLineColor = v); } }
        public double ExtLineDist1 { get { return s.ExtLineDist1; } set { s.ExtLineDist1 = value; } }
        public double ExtLineDist2 { get { return s.ExtLineDist2; } set { s.ExtLineDist2 = value; } }
        public bool ExtLineVisible { get { return s.ExtLineVisible; } set { s.ExtLineVisible = value; } }
        public bool LineIsInvisible { get { return s.LineIsInvisible; } set { s.LineIsInvisible = value; } }
        public double ScaleFactor { get { return s.ScaleFactor; } set { s.ScaleFactor = value; } }
        public short DecimalPrecision { get { return (short)s.DecimalPrecision; } set { s.DecimalPrecision = value; } }
        public double LinearScaleFactor { get { return s.LinearScaleFactor; } set { s.LinearScaleFactor = value; } }
        public VDrawI5.VdConstAunits DimAunit { get { return (VDrawI5.VdConstAunits)s.DimAunit; } set { s.DimAunit = (int)value; } }
        public short DimAdec { get { return (short)s.DimAdec; } set { s.DimAdec = value; } }
        public VDrawI5.VdConstLunits DimLunit { get { return (VDrawI5.VdConstLunits)s.DimLunit; } set { s.DimLunit = (int)value; } }
        public bool DimTol { get { return s.DimTol; } set { s.DimTol = value; } }
        public double DimTp { get { return s.DimTp; } set { s.DimTp = value; } }
        public double DimTm { get { return s.DimTm; } set { s.DimTm = value; } }
        public VDrawI5.VdConstDimZin DimZin { get { return (VDrawI5.VdConstDimZin)s.DimZin; } set { s.DimZin = (int)value; } }
        public VDrawI5.VdConstDimAZin DimaZin { get { return (VDrawI5.VdConstDimAZin)s.DimaZin; } set { s.DimaZin = (int)value; } }
        public string PostString { get { return s.PostString; } set { s.PostString = value; } }
        public override void Erase() { s.Document?.DimStyles.RemoveItem(s); s.Deleted = true; }
        public override VDrawI5.vdPrimary Copy() { return Cv.Wrap<VDrawI5.vdPrimary>(s.Copy()); }
    }

    /// <summary>A colour kept as an index in a style.</summary>
    internal class ComIndexColor : ComColor, VDrawI5.vdColor
    {
        readonly Action<short> set;
        public ComIndexColor(Func<short> get, Action<short> set) : base(new vdColor(get())) { this.set = set; }
        public new short ColorIndex { get { return c.ColorIndex; } set { c.ColorIndex = value; set(value); } }
    }

    internal partial class ComSelections : ComObject, VDrawI5.vdSelections
    {
        readonly ComDocument doc;
        public ComSelections(ComDocument doc) { this.doc = doc; }
        public override object WrapperObject { get { return doc.D.Selections; } }
        public int Count { get { return doc.D.Selections.Count; } }
        public VDrawI5.vdSelection this[int i] { get { return doc.Sel(doc.D.Selections[i]); } }
        public VDrawI5.vdSelection Add(string name) { return doc.Sel(doc.D.Selections.Add(name)); }
        public VDrawI5.vdSelection FindName(string name) { return doc.Sel(doc.D.Selections.FindName(name)); }
        public bool RemoveItem(VDrawI5.vdSelection s) { return s != null && doc.D.Selections.Remove((vdSelection)s.WrapperObject); }
        /// <summary>Empties every selection set of the drawing.</summary>
        public void FreeAll() { foreach (vdSelection s in doc.D.Selections) s.RemoveAll(); }
        public VDrawI5.vdFilterObject CreateFilter(object types, object layers) { return new ComFilterObject { Types = types, Layers = layers }; }
        /// <summary>Fills the named selection with the model figures that pass the filter.</summary>
        public VDrawI5.vdSelection FilterSelect(string name, VDrawI5.vdFilterObject filter)
        {
            vdSelection s = doc.D.Selections.Add(name);
            s.RemoveAll();
            foreach (vdFigure f in doc.D.ActiveLayOut.Entities) if (ComFilterObject.Pass(filter, f)) s.AddItem(f);
            return doc.Sel(s);
        }
        public IEnumerator GetEnumerator() { return doc.D.Selections.Select(doc.Sel).ToList().GetEnumerator(); }
    }

    internal partial class ComFilterObject : VDrawI5.vdFilterObject
    {
        public object Types { get; set; }
        public object Layers { get; set; }
        public object PenColors { get; set; }
        public object XProperties { get; set; }
        static string[] Strings(object v) { return v == null ? null : v is string s ? new[] { s } : ((IEnumerable)v).Cast<object>().Select(Convert.ToString).ToArray(); }
        /// <summary>A figure passes when it matches every criterion given (type names, layer names, colour indexes, xproperty names).</summary>
        public static bool Pass(VDrawI5.vdFilterObject filter, vdFigure f)
        {
            if (filter == null) return true;
            string[] t = Strings(filter.Types), l = Strings(filter.Layers), c = Strings(filter.PenColors), x = Strings(filter.XProperties);
            if (t != null && t.Length > 0 && !t.Any(n => string.Equals(n, f.GetType().Name, StringComparison.OrdinalIgnoreCase))) return false;
            if (l != null && l.Length > 0 && !l.Any(n => f.Layer != null && string.Equals(n, f.Layer.Name, StringComparison.OrdinalIgnoreCase))) return false;
            if (c != null && c.Length > 0 && !c.Contains(f.PenColor.ColorIndex.ToString())) return false;
            if (x != null && x.Length > 0 && !x.Any(n => f.XProperties.FindName(n) != null)) return false;
            return true;
        }
    }

    internal partial class ComLayout : ComPrimary, VDrawI5.vdLayout
    {
        readonly vdLayout l;
        public ComLayout(vdLayout l) { this.l = l; }
        protected override vdPrimary P { get { return l; } }
        public override string Type { get { return "VDLAYOUT"; } }
        public string Name { get { return l.Name; } set { l.Name = value; } }
        public VDrawI5.vdEntities Entities { get { return ComDocument.Of(l.Document).EntitiesOf(l.Entities); } }
        public VDrawI5.vdColor BkColorEx { get { return new ComLayoutColor(l); } }
        public object ViewCenter { get { return Cv.A(l.ViewCenter); } set { l.ViewCenter = Cv.P(value); } }
        public double ViewSize { get { return l.ViewSize; } set { l.ViewSize = value; } }
    }

    /// <summary>The background colour of a layout as an indexed colour.</summary>
    internal class ComLayoutColor : ComColor, VDrawI5.vdColor
    {
        readonly vdLayout l;
        public ComLayoutColor(vdLayout l) : base(new vdColor(vdPalette.IndexOf(l.BkColor))) { this.l = l; }
        public new short ColorIndex { get { return c.ColorIndex; } set { c.ColorIndex = value; l.BkColor = c.AsSystemColor(); } }
    }

    internal partial class ComLayouts : ComObject, VDrawI5.vdLayouts
    {
        readonly vdDocument d;
        public ComLayouts(vdDocument d) { this.d = d; }
        public override object WrapperObject { get { return d.LayOuts; } }
        public int Count { get { return d.LayOuts.Count; } }
        public VDrawI5.vdLayout this[int i] { get { return Cv.Wrap<VDrawI5.vdLayout>(d.LayOuts[i]); } }
        public VDrawI5.vdLayout FindName(string name) { return Cv.Wrap<VDrawI5.vdLayout>(d.LayOuts.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase))); }
        public VDrawI5.vdLayout Add(string name) { vdLayout l = new vdLayout { Name = name, Document = d }; d.LayOuts.Add(l); return Cv.Wrap<VDrawI5.vdLayout>(l); }
        public IEnumerator GetEnumerator() { return d.LayOuts.Select(l => Cv.Wrap<VDrawI5.vdLayout>(l)).ToList().GetEnumerator(); }
    }

    internal partial class ComLineTypes : VDrawI5.vdLineTypes
    {
        readonly vdDocument d;
        public ComLineTypes(vdDocument d) { this.d = d; }
        public int Count { get { return d.LineTypes.Count; } }
        public VDrawI5.vdLineType this[int i] { get { vdLineType t = d.LineTypes[i]; return t == null ? null : new ComLineType(t); } }
        public VDrawI5.vdLineType FindName(string name) { vdLineType t = d.LineTypes.FindName(name); return t == null ? null : new ComLineType(t); }
        public VDrawI5.vdLineType Add(string name) { vdLineType t = d.LineTypes.Add(name); return t == null ? null : new ComLineType(t); }

        /// <summary>The ActiveX pen styles are line types by name (ByLayer, CONTINUOUS, DASHED, ...).</summary>
        public static string NameOf(VDrawI5.VdConstPen p)
        {
            switch (p)
            {
                case VDrawI5.VdConstPen.VdPenByLayer: return "ByLayer";
                case VDrawI5.VdConstPen.VdPenByBlock: return "ByBlock";
                case VDrawI5.VdConstPen.VdPenSolid: return "CONTINUOUS";
                case VDrawI5.VdConstPen.VdPenInvisible: return "INVISIBLE";
            }
            return p.ToString().Replace("VdLineType", "").Replace("VdPen", "").ToUpperInvariant();
        }
        public static VDrawI5.VdConstPen PenOf(vdLineType t)
        {
            if (t == null) return VDrawI5.VdConstPen.VdPenByLayer;
            foreach (VDrawI5.VdConstPen p in Enum.GetValues(typeof(VDrawI5.VdConstPen)))
                if (string.Equals(NameOf(p), t.Name, StringComparison.OrdinalIgnoreCase)) return p;
            return VDrawI5.VdConstPen.VdPenSolid;
        }
    }

    internal partial class ComLineType : VDrawI5.vdLineType
    {
        readonly vdLineType t;
        public ComLineType(vdLineType t) { this.t = t; }
        public string Name { get { return t.Name; } set { t.Name = value; } }
        public string Comments { get { return t.Description; } set { t.Description = value; } }
        /// <summary>
        /// The setters of NumDashes and SegmentLength do nothing in this stub, although the ActiveX
        /// line type offers both as settable properties. Dashes change only through SetDashAt,
        /// which first pads the list with zero entries up to the given index.
        /// </summary>
        public int NumDashes { get { return t.Segments.Count; } set { } }
        public double SegmentLength { get { return t.Segments.OverAllLength; } set { } }
        public void SetDashAt(int i, double v) { while (t.Segments.Count <= i) t.Segments.Add(0); t.Segments[i] = v; }
        public double GetDashAt(int i) { return i >= 0 && i < t.Segments.Count ? t.Segments[i] : 0; }
    }

    internal partial class ComPrint : ComObject, VDrawI5.vdPrint
    {
        readonly vdDocument d;
        public ComPrint(vdDocument d) { this.d = d; }
        public override object WrapperObject { get { return null; } }
        /// <summary>The printer settings array the program reads and writes back; kept as given.</summary>
        public object Mode { get; set; } = new int[8];
    }
}
