// Stands in for the CAD engine (its .NET serialize namespace): the stand-in's own plain text drawing
// file. One line per object: a kind, then tab-separated key=value pairs. No DWG/DXF conversion.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;

namespace MiviTro.Serialize
{
    public static class Activator
    {
        public static NumberFormatInfo GetNumberFormat() { return CultureInfo.InvariantCulture.NumberFormat; }
    }

    /// <summary>The properties of one object as text (key=value pairs).</summary>
    internal class Props
    {
        readonly Dictionary<string, string> d = new Dictionary<string, string>();
        public string this[string k] { get { string v; return d.TryGetValue(k, out v) ? v : ""; } set { d[k] = value ?? ""; } }
        public bool Has(string k) { return d.ContainsKey(k); }
        public void Set(string k, double v) { d[k] = Globals.Num(v); }
        public void Set(string k, int v) { d[k] = v.ToString(CultureInfo.InvariantCulture); }
        public void Set(string k, bool v) { d[k] = v ? "1" : "0"; }
        public void Set(string k, gPoint v) { d[k] = (v ?? new gPoint()).ToString(); }
        public double Dbl(string k) { return Has(k) ? Globals.Parse(d[k]) : 0; }
        public int Int(string k) { return Has(k) ? int.Parse(d[k], CultureInfo.InvariantCulture) : 0; }
        public bool Bool(string k) { return this[k] == "1"; }
        public gPoint Pt(string k) { return Has(k) ? gPoint.Parse(d[k]) : new gPoint(); }

        public static Props Of(vdPrimary o) { Props p = new Props(); p["type"] = o.GetType().Name; o.Save(p); return p; }
        /// <summary>Makes the figure this text describes, in the given document.</summary>
        public vdPrimary Create(vdDocument doc)
        {
            Type t = typeof(MiviTro.Professional.vdFigures.vdLine).Assembly.GetType("MiviTro.Professional.vdFigures." + this["type"]);
            vdPrimary o = (vdPrimary)System.Activator.CreateInstance(t);
            o.Document = doc; o.Load(this);
            return o;
        }

        static string Esc(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unesc(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        public string ToText() { return string.Join("\t", d.Select(kv => kv.Key + "=" + Esc(kv.Value))); }
        public static Props Parse(string line)
        {
            Props p = new Props();
            foreach (string f in line.Split('\t'))
            {
                int i = f.IndexOf('=');
                if (i > 0) p.d[f.Substring(0, i)] = Unesc(f.Substring(i + 1));
            }
            return p;
        }
    }

    public static class DrawingFile
    {
        const string Header = "CADENGINE-DRAWING 1";

        public static void Save(vdDocument doc, string fileName) { File.WriteAllText(fileName, ToText(doc), Encoding.UTF8); }

        /// <summary>Reads a file written by Save; false when the file is missing or not such a file.</summary>
        public static bool Load(vdDocument doc, string fileName)
        {
            if (!File.Exists(fileName)) return false;
            string text = File.ReadAllText(fileName, Encoding.UTF8);
            if (!text.StartsWith(Header)) return false;
            FromText(doc, text);
            return true;
        }

        public static string ToText(vdDocument doc)
        {
            StringBuilder b = new StringBuilder(Header + "\n");
            Action<string, Props> line = (kind, p) => b.Append(kind).Append('\t').Append(p.ToText()).Append('\n');
            foreach (vdLineType t in doc.LineTypes) line("linetype", Props.Of(t));
            foreach (vdLayer l in doc.Layers) line("layer", Props.Of(l));
            foreach (vdTextstyle s in doc.TextStyles) line("textstyle", Props.Of(s));
            foreach (vdDimstyle s in doc.DimStyles) line("dimstyle", Props.Of(s));
            foreach (vdBlock bl in doc.Blocks)
            {
                Props p = new Props(); p["name"] = bl.Name; p.Set("origin", bl.Origin); p["xref"] = bl.XrefPath;
                line("block", p);
            }
            foreach (vdBlock bl in doc.Blocks)
            {
                Props p = new Props(); p["name"] = bl.Name; line("blockbody", p);
                foreach (vdFigure f in bl.Entities) line("entity", Props.Of(f));
            }
            foreach (vdLayout lo in doc.LayOuts)
            {
                Props p = new Props(); p["name"] = lo.Name; line("layout", p);
                foreach (vdFigure f in lo.Entities) if (!f.Deleted) line("entity", Props.Of(f));
            }
            Props d = new Props();
            d["layer"] = doc.ActiveLayer.Name; if (doc.ActiveTextStyle != null) d["textstyle"] = doc.ActiveTextStyle.Name;
            if (doc.ActiveDimStyle != null) d["dimstyle"] = doc.ActiveDimStyle.Name; if (doc.ActiveLineType != null) d["ltype"] = doc.ActiveLineType.Name;
            d["color"] = doc.ActivePenColor.ToText(); d.Set("lweight", (int)doc.ActiveLineWeight); d["layout"] = doc.ActiveLayOut.Name;
            line("document", d);
            return b.ToString();
        }

        public static void FromText(vdDocument doc, string text)
        {
            List<string> layouts = text.Split('\n').Where(l => l.StartsWith("layout\t")).Select(l => Props.Parse(l.Substring(7))["name"]).ToList();
            if (layouts.Count == 0) layouts.Add("Model");
            doc.ResetLayouts(layouts);
            doc.Layers.RemoveAll(); doc.LineTypes.RemoveAll(); doc.TextStyles.RemoveAll(); doc.DimStyles.RemoveAll(); doc.Blocks.RemoveAll(); doc.HatchPatterns.RemoveAll();
            MiviTro.Professional.vdCollections.vdEntities target = null;
            foreach (string raw in text.Split('\n').Skip(1))
            {
                if (raw.Length == 0) continue;
                int tab = raw.IndexOf('\t');
                string kind = tab < 0 ? raw : raw.Substring(0, tab);
                Props p = Props.Parse(tab < 0 ? "" : raw.Substring(tab + 1));
                switch (kind)
                {
                    case "linetype": Add(doc, doc.LineTypes, new vdLineType(), p); break;
                    case "layer": Add(doc, doc.Layers, new vdLayer(), p); break;
                    case "textstyle": Add(doc, doc.TextStyles, new vdTextstyle(), p); break;
                    case "dimstyle": Add(doc, doc.DimStyles, new vdDimstyle(), p); break;
                    case "block":
                        vdBlock bl = new vdBlock { Name = p["name"], Origin = p.Pt("origin"), XrefPath = p["xref"] };
                        doc.Blocks.AddItem(bl); break;
                    case "blockbody": target = doc.Blocks.FindName(p["name"]).Entities; break;
                    case "layout": target = doc.LayOuts.First(l => l.Name == p["name"]).Entities; break;
                    case "entity": target.AddItem((vdFigure)p.Create(doc)); break;
                    case "document":
                        doc.ActiveLayer = doc.Layers.FindOrAdd(p["layer"]);
                        if (p.Has("textstyle")) doc.ActiveTextStyle = doc.TextStyles.FindName(p["textstyle"]);
                        if (p.Has("dimstyle")) doc.ActiveDimStyle = doc.DimStyles.FindName(p["dimstyle"]);
                        if (p.Has("ltype")) doc.ActiveLineType = doc.LineTypes.FindName(p["ltype"]);
                        doc.ActivePenColor = vdColor.FromText(p["color"]); doc.ActiveLineWeight = (MiviTro.Professional.Constants.VdConstLineWeight)p.Int("lweight");
                        doc.ActiveLayOut = doc.LayOuts.FirstOrDefault(l => l.Name == p["layout"]);
                        break;
                }
            }
        }

        static void Add<T>(vdDocument doc, MiviTro.Professional.vdCollections.vdNamedTable<T> table, T item, Props p) where T : vdPrimary, new()
        {
            item.Document = doc; item.Load(p);
            table.AddItem(item);
        }
    }
}
