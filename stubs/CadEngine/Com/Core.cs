// Stands in for the CAD engine's ActiveX object model: the objects behind the 005 interfaces are thin
// wrappers over the engine's .NET objects (WrapperObject returns the engine object). This file holds
// the conversions (COM point arrays <-> gPoint) and the base wrappers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using E = MiviTro.Professional.vdFigures;

namespace AxVDrawLib5.Com
{
    /// <summary>
    /// Turns COM point values into gPoint and back, and gives each engine object one COM wrapper.
    /// Wrap builds a wrapper through Make's type switch on the first request and stores it in the
    /// object's Wrapper, so later calls return that same wrapper. For a type that Make does not
    /// know, Wrapper stays null and Wrap returns null. Cached does the same for engine objects that
    /// are not vdPrimary, keeping their wrappers in a weak table keyed by the engine object. A
    /// string point needs two or three comma-separated numbers, so "1,2" gives (1,2,0), and a flat
    /// double[] of seven values gives two points.
    /// </summary>
    internal static class Cv
    {
        /// <summary>A point given as double[], object[] of numbers, a vdxyz, a gPoint or "x,y[,z]".</summary>
        public static gPoint P(object v)
        {
            if (v is VDrawI5.vdxyz xyz) return new gPoint(xyz.x, xyz.y, xyz.z);
            if (v is string s) return TryParse(s);
            return gPoint.FromObject(v);
        }
        public static gPoint TryParse(string s)
        {
            string[] f = (s ?? "").Split(',');
            if (f.Length < 2 || f.Length > 3) return null;
            double[] d = new double[3];
            for (int i = 0; i < f.Length; i++)
                if (!double.TryParse(f[i].Trim(), System.Globalization.NumberStyles.Float, Globals.Invariant, out d[i])) return null;
            return new gPoint(d[0], d[1], d[2]);
        }
        public static double[] A(gPoint p) { return p == null ? null : new double[] { p.x, p.y, p.z }; }
        public static object[] Arr(IEnumerable<gPoint> pts) { return pts.Select(p => (object)A(p)).ToArray(); }

        /// <summary>A point list given as object[] of points, a flat double[] (x,y,z triples), a vdxyzlist or null.</summary>
        public static List<gPoint> Points(object v)
        {
            List<gPoint> list = new List<gPoint>();
            if (v == null) return list;
            if (v is VDrawI5.vdxyzlist xl) { foreach (VDrawI5.vdxyz p in xl) list.Add(P(p)); return list; }
            if (v is double[] d) { for (int i = 0; i + 2 < d.Length; i += 3) list.Add(new gPoint(d[i], d[i + 1], d[i + 2])); return list; }
            if (v is IEnumerable e && !(v is string)) foreach (object o in e) list.Add(P(o));
            return list;
        }
        public static double[] BoxArray(Box b) { return b.IsEmpty ? new double[4] : new[] { b.Xmin, b.Ymin, b.Xmax, b.Ymax }; }

        /// <summary>The COM-face wrapper of an engine object, made once and kept with it.</summary>
        public static T Wrap<T>(vdPrimary o) where T : class
        {
            if (o == null) return null;
            if (o.Wrapper == null) o.Wrapper = Make(o);
            return o.Wrapper as T;
        }
        static object Make(vdPrimary o)
        {
            switch (o)
            {
                case E.vdLine f: return new ComLine(f);
                case E.vdPolyline f: return new ComPolyline(f);
                case E.vdCircle f: return new ComCircle(f);
                case E.vdArc f: return new ComArc(f);
                case E.vdEllipse f: return new ComEllipse(f);
                case E.vdAttrib f: return new ComAttrib(f);
                case E.vdText f: return new ComText(f);
                case E.vdDimension f: return new ComDimension(f);
                case E.vdInsert f: return new ComInsert(f);
                case E.vdRect f: return new ComRect(f);
                case E.vdPolyhatch f: return new ComPolyhatch(f);
                case E.vdPoint f: return new ComPoint(f);
                case vdLayer l: return new ComLayer(l);
                case vdBlock b: return new ComBlock(b);
                case vdTextstyle t: return new ComTextstyle(t);
                case vdDimstyle d: return new ComDimstyle(d);
                case vdLayout l: return new ComLayout(l);
            }
            return null;
        }
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<object, object> cache = new System.Runtime.CompilerServices.ConditionalWeakTable<object, object>();
        /// <summary>The wrapper kept for an engine object that is not a vdPrimary (selections, lists).</summary>
        public static T Cached<T>(object engine, Func<T> make) where T : class
        {
            if (engine == null) return null;
            return (T)cache.GetValue(engine, k => make());
        }
        public static VDrawI5.vdFigure Fig(vdFigure f) { return Wrap<VDrawI5.vdFigure>(f); }
        public static vdFigure Eng(object comFigure) { return (comFigure as ComFigure)?.Fig; }
    }

    /// <summary>Base of the wrappers: the engine object and the members every COM object has.</summary>
    internal abstract class ComObject
    {
        public int objectptr { get { return 0; } }
        public abstract object WrapperObject { get; }
    }

    /// <summary>Base of the wrappers of named or drawing objects (vdPrimary).</summary>
    internal abstract class ComPrimary : ComObject
    {
        protected abstract vdPrimary P { get; }
        public override object WrapperObject { get { return P; } }
        public string Label { get; set; } = "";
        public virtual string Type { get { return P.GetType().Name.ToUpperInvariant(); } }
        public int ID { get { return (int)P.Handle.Value; } }
        public string Handle { get { return P.Handle.ToStringValue(); } }
        public VDrawI5.vdXProperties XProperties { get { var x = P.XProperties; return Cv.Cached(x, () => new ComXProperties(x)); } }
        public bool Deleted { get { return P.Deleted; } set { P.Deleted = value; } }
        public virtual void Update() { P.Update(); }
        public virtual void Erase() { P.Deleted = true; }
        public virtual VDrawI5.vdPrimary Copy() { return null; }
    }

    internal partial class ComXProperties : ComObject, VDrawI5.vdXProperties
    {
        readonly MiviTro.Professional.vdCollections.vdXProperties x;
        int cursor = -1;
        public ComXProperties(MiviTro.Professional.vdCollections.vdXProperties x) { this.x = x; }
        public override object WrapperObject { get { return x; } }
        public int Count { get { return x.Count; } }
        public VDrawI5.vdXProperty this[int i] { get { return i >= 0 && i < x.Count ? new ComXProperty(x[i]) : null; } }
        public VDrawI5.vdXProperty Start { get { cursor = 0; return this[0]; } }
        public VDrawI5.vdXProperty Next { get { return this[++cursor]; } }
        public VDrawI5.vdXProperty Previous { get { return this[--cursor]; } }
        public VDrawI5.vdXProperty Last { get { cursor = x.Count - 1; return this[cursor]; } }
        public VDrawI5.vdXProperty AddXProperty(string name, VDrawI5.VdConstXPropType type, object value)
        {
            vdXProperty p = new vdXProperty { Name = name, PropValue = value };
            x.AddItem(p);
            return new ComXProperty(p);
        }
        public VDrawI5.vdXProperty FindName(string name) { vdXProperty p = x.FindName(name); return p == null ? null : new ComXProperty(p); }
        public bool AddItem(VDrawI5.vdXProperty p) { x.AddItem(new vdXProperty { Name = p.Name, PropValue = p.Value }); return true; }
        public bool RemoveItem(VDrawI5.vdXProperty p) { return x.Remove((vdXProperty)p.WrapperObject); }
        public void EraseAll() { x.Clear(); }
        public IEnumerator GetEnumerator() { return x.Select(p => new ComXProperty(p)).ToList().GetEnumerator(); }
    }

    internal partial class ComXProperty : ComObject, VDrawI5.vdXProperty
    {
        readonly vdXProperty p;
        public ComXProperty(vdXProperty p) { this.p = p; }
        public override object WrapperObject { get { return p; } }
        public string Name { get { return p.Name; } set { p.Name = value; } }
        public object Value { get { return p.PropValue; } set { p.PropValue = value; } }
        public VDrawI5.VdConstXPropType Type { get; set; }
    }

    internal partial class ComColor : VDrawI5.vdColor
    {
        internal readonly vdColor c;
        public ComColor(vdColor c) { this.c = c; }
        public short ColorIndex { get { return c.ColorIndex; } set { c.ColorIndex = value; } }
        public bool ByLayer { get { return c.ByLayer; } set { c.ByLayer = value; } }
        public bool ByBlock { get { return c.ByBlock; } set { c.ByBlock = value; } }
        public void CopyFrom(VDrawI5.vdColor from) { if (from is ComColor o) c.ColorIndex = o.c.ColorIndex; if (from != null && from.ByLayer) c.ByLayer = true; else if (from != null && from.ByBlock) c.ByBlock = true; }
        public int RGB { get { return System.Drawing.ColorTranslator.ToWin32(c.AsSystemColor()); } set { c.FromSystemColor(System.Drawing.ColorTranslator.FromWin32(value)); } }
        public short Red { get { return c.AsSystemColor().R; } set { } }
        public short Green { get { return c.AsSystemColor().G; } set { } }
        public short Blue { get { return c.AsSystemColor().B; } set { } }
        public int ColorValue { get { return RGB; } set { RGB = value; } }
        public string StringValue { get { return c.ToString(); } set { short i; if (short.TryParse(value, out i)) c.ColorIndex = i; } }
        public VDrawI5.vdPalette Palette { get; set; }
    }
}
