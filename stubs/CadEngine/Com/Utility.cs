// Stands in for the CAD engine's ActiveX utility object: requests for user input (see Input),
// geometry helpers, object snaps, fillets and the small pick dialogs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using E = MiviTro.Professional.vdFigures;

namespace AxVDrawLib5.Com
{
    internal partial class ComUtility : VDrawI5.vdUtility
    {
        readonly AxVDraw c;
        public ComUtility(AxVDraw control) { c = control; }
        vdDocument D { get { return c.Document.D; } }

        public object GetPoint() { return Cv.A(c.Input.WaitPoint(null, null)); }
        public object GetCorner(object firstCorner) { return Cv.A(c.Input.WaitPoint(Cv.P(firstCorner), null)); }
        public object GetLine(object firstPoint) { return Cv.A(c.Input.WaitPoint(Cv.P(firstPoint), null)); }
        /// <summary>A typed number, or the distance from the base point to a picked point.</summary>
        public object GetDist(object basePoint)
        {
            gPoint b = Cv.P(basePoint);
            string s = c.Input.WaitString(null);
            if (s == null) return null;
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            gPoint p = Cv.TryParse(s);
            return p != null && b != null ? (object)b.Distance2D(p) : null;
        }
        public VDrawI5.vdFigure GetEntity(ref object pickPoint)
        {
            gPoint p = c.Input.WaitPoint(null, null);
            if (p == null) return null;
            pickPoint = Cv.A(p);
            return Cv.Fig(c.Document.FigureAt(p));
        }
        public bool GetString(ref string value) { string s = c.Input.WaitString(null); if (s == null) return false; value = s; return true; }
        public bool GetReal(ref double value)
        {
            string s = c.Input.WaitString(null); double d;
            if (s == null || !double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return false;
            value = d; return true;
        }
        public bool GetInt(ref int value)
        {
            string s = c.Input.WaitString(null); int i;
            if (s == null || !int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return false;
            value = i; return true;
        }

        public double geomDistance(object p1, object p2) { return Cv.P(p1).Distance2D(Cv.P(p2)); }
        /// <summary>Radians, counter-clockwise from the x axis, in [0, 2pi).</summary>
        public double geomAngle(object p1, object p2) { return Globals.Angle(Cv.P(p1), Cv.P(p2)); }
        public object geomPolar(object point, double angle, double distance) { return Cv.A(Globals.Polar(Cv.P(point), angle, distance)); }
        public double geomDegreesToRad(double degrees) { return degrees * Math.PI / 180; }
        public double geomRadToDegrees(double radians) { return radians * 180 / Math.PI; }
        /// <summary>Area of the polygon through the points (x, y, z triples or point arrays).</summary>
        public double geomAreaFromPoints(object points)
        {
            List<gPoint> p = Cv.Points(points);
            double a = 0;
            for (int i = 0; i < p.Count; i++) { gPoint q = p[i], r = p[(i + 1) % p.Count]; a += q.x * r.y - r.x * q.y; }
            return Math.Abs(a) / 2;
        }
        /// <summary>segments + 1 points equally spaced along the figure, as an array of double[3]; null for no figure or segments below 1.</summary>
        public object geomDivide(VDrawI5.vdFigure figure, int segments)
        {
            vdFigure f = Cv.Eng(figure);
            if (f == null || segments < 1) return null;
            gPoints path = f.Outline();
            if (f is E.vdRect || f is E.vdText) path.Add(path[0]);
            if (path.Count < 2) return null;
            double[] cum = new double[path.Count];
            for (int i = 1; i < path.Count; i++) cum[i] = cum[i - 1] + path[i - 1].Distance2D(path[i]);
            List<gPoint> r = new List<gPoint>();
            for (int k = 0, j = 1; k <= segments; k++)
            {
                double t = cum[cum.Length - 1] * k / segments;
                while (j < cum.Length - 1 && cum[j] < t) j++;
                double seg = cum[j] - cum[j - 1], u = seg < Globals.Epsilon ? 0 : (t - cum[j - 1]) / seg;
                r.Add(new gPoint(path[j - 1].x + u * (path[j].x - path[j - 1].x), path[j - 1].y + u * (path[j].y - path[j - 1].y), path[j - 1].z));
            }
            return Cv.Arr(r);
        }

        /// <summary>
        /// The snap point nearest the pick point within the snap aperture. Mode bits: 1 end, 2 middle,
        /// 4 centre, 8 node, 16 quadrant, 32 intersection, 64 insertion, 128 perpendicular (from the
        /// reference point), 512 nearest.
        /// </summary>
        public bool getOsnapPoint(object pickPoint, object refPoint, short osnapMode, ref object snapPoint)
        {
            gPoint p = Cv.P(pickPoint), rf = Cv.P(refPoint);
            if (p == null) return false;
            double aperture = c.Document.PixelSize * Math.Max((int)c.OSnapSize, 3) * 2;
            List<vdFigure> near = D.ActiveLayOut.Entities.Where(f => f.IsVisible() && Geom.Distance(f, p) <= aperture).ToList();
            List<gPoint> cand = new List<gPoint>();
            foreach (vdFigure f in near)
            {
                gPoints o = f.Outline();
                if ((osnapMode & 1) != 0 && (f is E.vdLine || f is E.vdPolyline || f is E.vdArc)) { cand.Add(o[0]); cand.Add(o[o.Count - 1]); if (f is E.vdPolyline pl) cand.AddRange(pl.VertexList.Select(v => v.AsgPoint())); }
                if ((osnapMode & 2) != 0 && f is E.vdLine l) cand.Add(new gPoint((l.StartPoint.x + l.EndPoint.x) / 2, (l.StartPoint.y + l.EndPoint.y) / 2));
                if ((osnapMode & 4) != 0) { if (f is E.vdCircle ci) cand.Add(ci.Center); if (f is E.vdArc ar) cand.Add(ar.Center); if (f is E.vdEllipse el) cand.Add(el.Center); }
                if ((osnapMode & 8) != 0 && f is E.vdPoint pt) cand.Add(pt.InsertionPoint);
                if ((osnapMode & 16) != 0 && f is E.vdCircle cq) for (int k = 0; k < 4; k++) cand.Add(Globals.Polar(cq.Center, k * Math.PI / 2, cq.Radius));
                if ((osnapMode & 64) != 0) { if (f is E.vdInsert ins) cand.Add(ins.InsertionPoint); if (f is E.vdText tx) cand.Add(tx.InsertionPoint); }
                if ((osnapMode & 128) != 0 && rf != null && f is E.vdLine lp) cand.Add(Geom.Nearest(new List<gPoint> { lp.StartPoint, lp.EndPoint }, rf));
                if ((osnapMode & 512) != 0) cand.Add(Geom.Nearest(o, p));
            }
            if ((osnapMode & 32) != 0)
                for (int i = 0; i < near.Count; i++) for (int j = i + 1; j < near.Count; j++) cand.AddRange(Geom.Intersections(near[i], near[j], false));
            gPoint best = cand.Where(q => q != null && q.Distance2D(p) <= aperture).OrderBy(q => q.Distance2D(p)).FirstOrDefault();
            if (best == null) return false;
            snapPoint = Cv.A(best);
            return true;
        }

        /// <summary>No conversion is kept by the stand-in: the text comes back as given.</summary>
        public string ConvertString(string text) { return text; }

        /// <summary>Fillets two lines with an arc of the radius: the lines are trimmed to the tangent points.</summary>
        public bool Fillet2ObjectsRadius(double radius, VDrawI5.vdFigure figure1, object pick1, VDrawI5.vdFigure figure2, object pick2, ref VDrawI5.vdArc arc)
        {
            E.vdLine l1 = Cv.Eng(figure1) as E.vdLine, l2 = Cv.Eng(figure2) as E.vdLine;
            if (l1 == null || l2 == null) return false;
            List<gPoint> x = Geom.Intersections(l1, l2, true);
            if (x.Count == 0) return false;
            gPoint ip = x[0], p1 = Cv.P(pick1) ?? l1.EndPoint, p2 = Cv.P(pick2) ?? l2.EndPoint;
            // The kept side of each line is the one the pick point is on.
            gPoint far1 = l1.StartPoint.Distance2D(p1) < l1.EndPoint.Distance2D(p1) ? l1.StartPoint : l1.EndPoint;
            gPoint far2 = l2.StartPoint.Distance2D(p2) < l2.EndPoint.Distance2D(p2) ? l2.StartPoint : l2.EndPoint;
            double a1 = Globals.Angle(ip, far1), a2 = Globals.Angle(ip, far2), half = Math.Abs(Math.Atan2(Math.Sin(a2 - a1), Math.Cos(a2 - a1))) / 2;
            if (half < Globals.Epsilon || Math.Abs(half - Math.PI / 2) < Globals.Epsilon) return false;
            double t = radius / Math.Tan(half);
            gPoint t1 = Globals.Polar(ip, a1, t), t2 = Globals.Polar(ip, a2, t);
            if (l1.StartPoint == far1) l1.EndPoint = t1; else l1.StartPoint = t1;
            if (l2.StartPoint == far2) l2.EndPoint = t2; else l2.StartPoint = t2;
            if (radius <= Globals.Epsilon) return true;
            double bis = Math.Atan2(Math.Sin(a1) + Math.Sin(a2), Math.Cos(a1) + Math.Cos(a2));
            gPoint ctr = Globals.Polar(ip, bis, radius / Math.Sin(half));
            double s = Globals.Angle(ctr, t1), e = Globals.Angle(ctr, t2);
            double sweep = e - s; while (sweep < 0) sweep += 2 * Math.PI;
            E.vdArc a = sweep <= Math.PI ? new E.vdArc { Center = ctr, Radius = radius, StartAngle = s, EndAngle = e } : new E.vdArc { Center = ctr, Radius = radius, StartAngle = e, EndAngle = s };
            Adder.Add(D, D.ActiveLayOut.Entities, a);
            a.Layer = l1.Layer;
            arc = Cv.Wrap<VDrawI5.vdArc>(a);
            return true;
        }

        public VDrawI5.vdColor GetColorDlgEx(int enableByLayer, int enableByBlock, VDrawI5.vdColor color, string caption)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                if (color is ComColor cc) dlg.Color = cc.c.AsSystemColor();
                if (dlg.ShowDialog() != DialogResult.OK) return color;
                return new ComColor(new vdColor(vdPalette.IndexOf(dlg.Color)));
            }
        }
        public int GetLineTypeDlg(int index, bool enableByLayer)
        {
            var pens = Enum.GetValues(typeof(VDrawI5.VdConstPen)).Cast<VDrawI5.VdConstPen>().Where(p => enableByLayer || p != VDrawI5.VdConstPen.VdPenByLayer).ToList();
            int i = Pick.One("Line type", pens.Select(ComLineTypes.NameOf).ToArray(), pens.IndexOf((VDrawI5.VdConstPen)index));
            return i < 0 ? index : (int)pens[i];
        }
        public VDrawI5.VdConstLineWeight GetLineWeightDlg(VDrawI5.VdConstLineWeight lineWeight)
        {
            var all = Enum.GetValues(typeof(VDrawI5.VdConstLineWeight)).Cast<VDrawI5.VdConstLineWeight>().ToList();
            int i = Pick.One("Line weight", all.Select(w => w.ToString()).ToArray(), all.IndexOf(lineWeight));
            return i < 0 ? lineWeight : all[i];
        }
        public string GetHatchPatternDlg(string pattern)
        {
            string[] names = D.HatchPatterns.Select(p => p.Name).ToArray();
            int i = Pick.One("Hatch pattern", names, Array.IndexOf(names, pattern));
            return i < 0 ? pattern : names[i];
        }
        public string GetOpenFileName(int flags, string filter, int parentHandle)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                try { dlg.Filter = filter; } catch (ArgumentException) { }
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            }
        }
        /// <summary>Installed font family names; shape fonts are the .shx files in the support path.</summary>
        public void GetFonts(ref object fontNames, ref object fontFiles, ref object fontTypes)
        {
            using (var fonts = new System.Drawing.Text.InstalledFontCollection()) fontNames = fonts.Families.Select(f => f.Name).ToArray();
            string dir = c.Document.SupportPath;
            string[] shx = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, "*.shx").Select(System.IO.Path.GetFileName).ToArray() : new string[0];
            fontFiles = shx.Length > 0 ? shx : null;
            fontTypes = null;
        }
    }

    /// <summary>A small modal list to pick one item from; -1 when cancelled.</summary>
    internal static class Pick
    {
        public static int One(string title, string[] items, int selected)
        {
            using (Form f = new Form { Text = title, Width = 260, Height = 320, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            using (ListBox list = new ListBox { Dock = DockStyle.Fill })
            using (Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom })
            {
                list.Items.AddRange(items);
                if (selected >= 0 && selected < items.Length) list.SelectedIndex = selected;
                list.DoubleClick += (s, e) => f.DialogResult = DialogResult.OK;
                f.Controls.Add(list); f.Controls.Add(ok); f.AcceptButton = ok;
                return f.ShowDialog() == DialogResult.OK ? list.SelectedIndex : -1;
            }
        }
    }
}
