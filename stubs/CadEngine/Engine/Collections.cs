// Stands in for the CAD engine (its .NET collections namespace): entity lists, named tables
// (layers, blocks, styles, line types, hatch patterns), selections, curve lists, extended properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;

namespace MiviTro.Professional.vdCollections
{
    public class vdFigureList : IEnumerable<vdFigure>, IEnumerable
    {
        protected readonly List<vdFigure> items = new List<vdFigure>();
        public int Count { get { return items.Count; } }
        public vdFigure this[int i] { get { return i >= 0 && i < items.Count ? items[i] : null; } }
        public virtual bool AddItem(vdFigure f) { if (f == null || items.Contains(f)) return false; items.Add(f); return true; }
        public bool RemoveItem(vdFigure f) { return items.Remove(f); }
        public void RemoveAll() { items.Clear(); }
        public int IndexOf(vdFigure f) { return items.IndexOf(f); }
        public void Insert(int i, vdFigure f) { items.Remove(f); items.Insert(Math.Min(i, items.Count), f); }
        public IEnumerator<vdFigure> GetEnumerator() { return items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>The figures of a layout or a block.</summary>
    public class vdEntities : vdFigureList
    {
        /// <summary>The layout or block that holds these figures.</summary>
        public vdPrimary Owner;
        public override bool AddItem(vdFigure f)
        {
            if (!base.AddItem(f)) return false;
            if (f.Document == null && Owner != null) f.Document = Owner.Document;
            f.Deleted = false;
            return true;
        }
    }

    public class vdSelection : vdFigureList
    {
        public string Name { get; set; } = "";
        public vdDocument Document { get; private set; }
        public vdSelection() { }
        public vdSelection(string name) { Name = name; }
        public void SetUnRegisterDocument(vdDocument document) { Document = document; }
    }

    public class vdSelections : IEnumerable<vdSelection>
    {
        readonly List<vdSelection> items = new List<vdSelection>();
        readonly vdDocument doc;
        public vdSelections(vdDocument doc) { this.doc = doc; }
        public int Count { get { return items.Count; } }
        public vdSelection this[int i] { get { return items[i]; } }
        public vdSelection FindName(string name) { return items.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        public vdSelection Add(string name)
        {
            vdSelection s = FindName(name);
            if (s != null) return s;
            s = new vdSelection(name); s.SetUnRegisterDocument(doc); items.Add(s);
            return s;
        }
        public bool Remove(vdSelection s) { return items.Remove(s); }
        public IEnumerator<vdSelection> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A table of named document objects; names compare without case.</summary>
    public class vdNamedTable<T> : IEnumerable<T> where T : vdPrimary, new()
    {
        protected readonly List<T> items = new List<T>();
        readonly Func<T, string> name;
        readonly Action<T, string> setName;
        protected readonly vdDocument doc;
        internal vdNamedTable(vdDocument doc, Func<T, string> name, Action<T, string> setName) { this.doc = doc; this.name = name; this.setName = setName; }

        public int Count { get { return items.Count; } }
        public T this[int i] { get { return i >= 0 && i < items.Count ? items[i] : null; } }
        public virtual T FindName(string n) { return items.FirstOrDefault(i => string.Equals(name(i), n, StringComparison.OrdinalIgnoreCase)); }
        public T Add(string n)
        {
            if (string.IsNullOrEmpty(n) || items.Any(i => string.Equals(name(i), n, StringComparison.OrdinalIgnoreCase))) return null;
            T t = new T(); t.Document = doc; setName(t, n); t.setDocumentDefaults(); items.Add(t);
            return t;
        }
        public bool AddItem(T t) { if (t == null || FindName(name(t)) != null) return false; t.Document = doc; items.Add(t); return true; }
        public bool RemoveItem(T t) { return items.Remove(t); }
        public void RemoveAll() { items.Clear(); }
        internal T FindOrAdd(string n) { return FindName(n) ?? Add(n); }
        public IEnumerator<T> GetEnumerator() { return items.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class vdLayers : vdNamedTable<vdLayer> { internal vdLayers(vdDocument d) : base(d, l => l.Name, (l, n) => l.Name = n) { } }
    public class vdBlocks : vdNamedTable<vdBlock> { internal vdBlocks(vdDocument d) : base(d, b => b.Name, (b, n) => b.Name = n) { } }
    public class vdTextstyles : vdNamedTable<vdTextstyle> { internal vdTextstyles(vdDocument d) : base(d, s => s.Name, (s, n) => s.Name = n) { } }
    public class vdDimstyles : vdNamedTable<vdDimstyle> { internal vdDimstyles(vdDocument d) : base(d, s => s.Name, (s, n) => s.Name = n) { } }

    public class vdLineTypes : vdNamedTable<vdLineType>
    {
        internal vdLineTypes(vdDocument d) : base(d, l => l.Name, (l, n) => l.Name = n) { }
        public vdLineType ByLayer { get { return FindOrAdd("ByLayer"); } }
        public vdLineType ByBlock { get { return FindOrAdd("ByBlock"); } }
    }

    /// <summary>Hatch patterns are known by name only; a pattern asked for is added.</summary>
    public class vdHatchPatterns : vdNamedTable<vdHatchPattern>
    {
        internal vdHatchPatterns(vdDocument d) : base(d, p => p.Name, (p, n) => p.Name = n) { }
        public override vdHatchPattern FindName(string n) { return base.FindName(n) ?? (string.IsNullOrEmpty(n) ? null : Add(n)); }
    }

    public class vdCurves : List<vdCurve>
    {
        public void AddItem(vdCurve c) { Add(c); }
    }

    /// <summary>The boundary loops of a hatch.</summary>
    public class vdCurvesList : List<vdCurves>
    {
        public void AddItem(vdCurves c) { Add(c); }
    }

    public class vdXProperties : List<vdXProperty>
    {
        public void AddItem(vdXProperty p) { Add(p); }
        public vdXProperty FindName(string name) { return this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)); }
        internal vdXProperties Copy() { vdXProperties c = new vdXProperties(); c.AddRange(this.Select(p => new vdXProperty { Name = p.Name, PropValue = p.PropValue })); return c; }
        internal string ToText() { return string.Join("\u0001", this.Select(p => (p.Name ?? "") + "\u0002" + Convert.ToString(p.PropValue, MiviTro.Geometry.Globals.Invariant))); }
        internal static vdXProperties FromText(string s)
        {
            vdXProperties x = new vdXProperties();
            foreach (string item in s.Split(new[] { '\u0001' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = item.Split('\u0002');
                x.Add(new vdXProperty { Name = kv[0], PropValue = kv.Length > 1 ? kv[1] : "" });
            }
            return x;
        }
    }
}
