// Stands in for the CAD engine (its .NET primaries namespace): the base of every drawing object,
// figures, blocks and layouts. Objects keep their data in memory; Draw renders nothing.
using System;
using System.Collections.Generic;
using MiviTro.Geometry;
using MiviTro.Serialize;
using MiviTro.Professional.Constants;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdObjects;
using MiviTro.Render;

namespace MiviTro.Professional.vdPrimaries
{
    public class vdHandle
    {
        public ulong Value;
        public vdHandle(ulong value) { Value = value; }
        public string ToStringValue() { return Value.ToString("X"); }
        public override string ToString() { return ToStringValue(); }
    }

    public abstract class vdPrimary
    {
        static ulong lastHandle;
        vdXProperties xprops;
        /// <summary>The COM-face object that wraps this one (see AxVDrawLib5.Com).</summary>
        internal object Wrapper;

        public vdDocument Document { get; set; }
        public vdHandle Handle { get; internal set; } = NewHandle();
        internal static vdHandle NewHandle() { return new vdHandle(++lastHandle); }
        public bool Deleted { get; set; }
        public vdXProperties XProperties { get { return xprops ?? (xprops = new vdXProperties()); } set { xprops = value; } }

        public void SetUnRegisterDocument(vdDocument document) { Document = document; }
        public virtual void setDocumentDefaults() { }
        public void InitializeProperties() { }
        public virtual void Update() { }
        public virtual void Invalidate() { }

        /// <summary>A memberwise copy with its own handle and extended properties, wrapped by no COM object yet.</summary>
        protected vdPrimary CopyPrimary() { vdPrimary c = (vdPrimary)MemberwiseClone(); c.Wrapper = null; c.Handle = NewHandle(); c.XProperties = XProperties.Copy(); return c; }

        internal virtual void Save(Props p) { if (xprops != null && xprops.Count > 0) p["xprops"] = xprops.ToText(); }
        internal virtual void Load(Props p) { if (p.Has("xprops")) XProperties = vdXProperties.FromText(p["xprops"]); }
    }

    public abstract class vdFigure : vdPrimary
    {
        vdColor penColor = new vdColor();
        vdLayer layer;
        vdLineType lineType;

        /// <summary>The figure's layer; layer "0" of its document until one is set.</summary>
        public vdLayer Layer { get { return layer ?? Document?.Layers.FindOrAdd("0"); } set { layer = value; } }
        public vdColor PenColor { get { return penColor; } set { penColor = value ?? new vdColor(); } }
        /// <summary>The figure's line type; ByLayer until one is set.</summary>
        public vdLineType LineType { get { return lineType ?? Document?.LineTypes.ByLayer; } set { lineType = value; } }
        public VdConstLineWeight LineWeight { get; set; } = VdConstLineWeight.LW_BYLAYER;
        public double LineTypeScale { get; set; } = 1.0;
        public double PenWidth { get; set; }
        public double Thickness { get; set; }
        public bool HighLight { get; set; }
        public bool Visible { get; set; } = true;

        public override void setDocumentDefaults()
        {
            if (Document == null) return;
            Layer = Document.ActiveLayer;
            PenColor = new vdColor(Document.ActivePenColor);
            LineType = Document.ActiveLineType;
            LineWeight = Document.ActiveLineWeight;
        }

        /// <summary>Points along the figure, used for its box, lengths and intersections.</summary>
        public virtual gPoints Outline() { return new gPoints(); }
        public abstract void Transformby(Matrix m);
        public virtual Box BoundingBox { get { Box b = new Box(); foreach (gPoint p in Outline()) b.AddPoint(p); return b; } }
        public bool IsVisible() { return Visible && !Deleted && (Layer == null || !Layer.Frozen); }
        public void Draw(vdRender render) { }
        public virtual vdFigure[] Explode() { return null; }

        public vdFigure Clone(vdDocument document)
        {
            vdFigure f = (vdFigure)CopyPrimary();
            f.Document = document ?? Document;
            f.penColor = new vdColor(penColor);
            f.CopyParts();
            if (document != null && document != Document)
            {
                if (layer != null) f.layer = document.Layers.FindOrAdd(layer.Name);
                if (lineType != null) f.lineType = document.LineTypes.FindOrAdd(lineType.Name);
            }
            return f;
        }
        /// <summary>Replaces the mutable parts a memberwise copy shares with the original.</summary>
        protected virtual void CopyParts() { }

        internal override void Save(Props p)
        {
            base.Save(p);
            if (Layer != null) p["layer"] = Layer.Name;
            p["color"] = PenColor.ToText();
            if (LineType != null) p["ltype"] = LineType.Name;
            p.Set("lweight", (int)LineWeight); p.Set("ltscale", LineTypeScale); p.Set("penwidth", PenWidth);
            p.Set("thickness", Thickness); p.Set("visible", Visible);
        }
        internal override void Load(Props p)
        {
            base.Load(p);
            if (p.Has("layer")) Layer = Document.Layers.FindOrAdd(p["layer"]);
            PenColor = vdColor.FromText(p["color"]);
            if (p.Has("ltype")) LineType = Document.LineTypes.FindOrAdd(p["ltype"]);
            LineWeight = (VdConstLineWeight)p.Int("lweight"); LineTypeScale = p.Dbl("ltscale"); PenWidth = p.Dbl("penwidth");
            Thickness = p.Dbl("thickness"); Visible = p.Bool("visible");
        }
    }

    public class vdBlock : vdPrimary
    {
        public string Name { get; set; }
        public gPoint Origin { get; set; } = new gPoint();
        public vdEntities Entities { get; } = new vdEntities();
        public string XrefPath { get; set; } = "";
        public vdBlock() { Entities.Owner = this; }

        /// <summary>
        /// Replaces the block's figures with those of a drawing file the stand-in wrote (its model
        /// layout); false, and the block left as it was, for any other file.
        /// </summary>
        public bool LoadFrom(string fileName)
        {
            vdDocument other = new vdDocument();
            if (Document == null || !other.Open(fileName)) return false;
            Entities.RemoveAll();
            foreach (vdBlock b in other.Blocks)
                if (Document.Blocks.FindName(b.Name) == null) { vdBlock n = Document.Blocks.Add(b.Name); n.Origin = b.Origin; foreach (vdFigure f in b.Entities) n.Entities.AddItem(f.Clone(Document)); }
            foreach (vdFigure f in other.Model.Entities)
            {
                vdFigure c = f.Clone(Document);
                if (c is MiviTro.Professional.vdFigures.vdInsert i && i.Block != null) i.Block = Document.Blocks.FindName(i.Block.Name);
                Entities.AddItem(c);
            }
            return true;
        }
    }

    public class vdLayout : vdPrimary
    {
        public string Name { get; set; }
        public vdEntities Entities { get; } = new vdEntities();
        public List<MiviTro.Actions.BaseAction> Actions { get; } = new List<MiviTro.Actions.BaseAction>();
        public List<MiviTro.Actions.BaseAction> OverAllActiveActions { get { return Actions; } }
        public MiviTro.Actions.BaseAction OverAllActiveAction { get { return Actions.Count == 0 ? null : Actions[Actions.Count - 1]; } }
        /// <summary>No viewports are kept: the model view is the only view.</summary>
        public vdPrimary ActiveViewPort { get { return null; } }
        /// <summary>Nothing is rendered, so there is no cached picture of the view.</summary>
        public System.Drawing.Image MemoryBitmap { get { return null; } }
        public gPoint ViewCenter { get; set; } = new gPoint();
        public double ViewSize { get; set; } = 1000;
        public System.Drawing.Color BkColor { get; set; } = System.Drawing.Color.Black;
        public vdLayout() { Entities.Owner = this; }
    }
}
