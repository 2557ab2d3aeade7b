// Stands in for the CAD engine's ActiveX command action: undo groups, views, zoom and the editing
// commands applied to the in-memory drawing. An argument given as "USER" is asked from the user
// (see Input). Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MiviTro.Geometry;
using MiviTro.Professional.vdCollections;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using E = MiviTro.Professional.vdFigures;

namespace AxVDrawLib5.Com
{
    internal partial class ComCommand : VDrawI5.vdCommand
    {
        static readonly List<vdFigure> clipboard = new List<vdFigure>();
        static gPoint clipBase = new gPoint();
        readonly AxVDraw c;
        readonly Stack<Tuple<gPoint, double>> views = new Stack<Tuple<gPoint, double>>();

        public ComCommand(AxVDraw control) { c = control; }
        vdDocument D { get { return c.Document.D; } }
        vdLayout Layout { get { return D.ActiveLayOut; } }

        public int OpenLoops { get { return c.Input.OpenLoops; } }
        public void Cancel() { c.Input.Cancel(); }

        /// <summary>"BEGIN"/"END" bracket an undo group; anything else undoes the last group.</summary>
        public bool Undo(string mode)
        {
            string m = (mode ?? "").ToUpperInvariant();
            if (m == "BEGIN") { if (!c.Actions.DisableUndoWrite) D.UndoHistory.StoreUndoGroup(true); }
            else if (m == "END") D.UndoHistory.StoreUndoGroup(false);
            else D.UndoHistory.Undo();
            return true;
        }

        public bool View3D(string mode)
        {
            switch ((mode ?? "").ToLowerInvariant())
            {
                case "render": c.Document.View3DMode = VDrawI5.VdConstDrawMode.vdc_RENDER; break;
                case "shadeon": c.Document.View3DMode = VDrawI5.VdConstDrawMode.vdc_SHADE_ON; break;
                case "hide": c.Document.View3DMode = VDrawI5.VdConstDrawMode.vdc_HIDE; break;
                case "wire": c.Document.View3DMode = VDrawI5.VdConstDrawMode.vdc_3D; break;
                default: c.Document.View3DMode = VDrawI5.VdConstDrawMode.vdc_PLANW; break;
            }
            return true;
        }

        /// <summary>"E"/"A" fit the drawing, "W" a window, "S" scales the view, "P" goes back.</summary>
        public bool Zoom(string mode, object value1, object value2)
        {
            string m = (mode ?? "").ToUpperInvariant();
            if (m == "P")
            {
                if (views.Count == 0) return false;
                var v = views.Pop(); Layout.ViewCenter = v.Item1; Layout.ViewSize = v.Item2;
                return true;
            }
            Box b;
            if (m == "E" || m == "A") b = ComDocument.Extents(Layout.Entities);
            else if (m == "W")
            {
                gPoint a = Point(value1, null), e = Point(value2, a);
                if (a == null || e == null) return false;
                b = new Box(a, e);
            }
            else if (m == "S")
            {
                double f = Number(value1);
                if (f <= 0) return false;
                views.Push(Tuple.Create(new gPoint(Layout.ViewCenter), Layout.ViewSize));
                Layout.ViewSize /= f;
                return true;
            }
            else return false;
            if (b.IsEmpty) return false;
            views.Push(Tuple.Create(new gPoint(Layout.ViewCenter), Layout.ViewSize));
            Layout.ViewCenter = new gPoint((b.Xmin + b.Xmax) / 2, (b.Ymin + b.Ymax) / 2);
            double aspect = c.Height > 0 ? (double)c.Width / c.Height : 1;
            Layout.ViewSize = Math.Max(Math.Max(b.Height, b.Width / (aspect > 0 ? aspect : 1)), Globals.Epsilon) * 1.05;
            return true;
        }
        public bool Pan()
        {
            gPoint a = c.Input.WaitPoint(null), b = a == null ? null : c.Input.WaitPoint(a);
            if (b == null) return false;
            Layout.ViewCenter = new gPoint(Layout.ViewCenter.x - (b.x - a.x), Layout.ViewCenter.y - (b.y - a.y));
            return true;
        }
        /// <summary>
        /// Does nothing in this stub, unlike the engine, which regenerates the figures of the
        /// drawing.
        /// </summary>
        public void RegenAll() { }

        gPoint Point(object v, gPoint basePoint) { return IsUser(v) ? c.Input.WaitPoint(basePoint) : Cv.P(v); }
        static bool IsUser(object v) { return v is string s && string.Equals(s, "USER", StringComparison.OrdinalIgnoreCase); }
        double Number(object v)
        {
            if (IsUser(v)) v = c.Input.WaitString();
            double d;
            if (v is string s) return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN;
            return v == null ? double.NaN : Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }
        static IEnumerable<vdFigure> Figures(VDrawI5.vdSelection s) { return s == null ? Enumerable.Empty<vdFigure>() : ((vdSelection)s.WrapperObject).ToList(); }
        void Done(VDrawI5.vdSelection s) { c.RaiseJobEnd(0); }
        void Transform(VDrawI5.vdSelection s, Matrix m) { foreach (vdFigure f in Figures(s)) f.Transformby(m); }
        void AddCopies(VDrawI5.vdSelection s, Matrix m) { foreach (vdFigure f in Figures(s)) { vdFigure k = f.Clone(D); k.Transformby(m); Layout.Entities.AddItem(k); } }

        /// <summary>Picks figures one by one into the selection (the previous selection set by default) until Enter.</summary>
        public bool CmdSelect(object selectionOrMode)
        {
            vdSelection target = selectionOrMode is VDrawI5.vdSelection s ? (vdSelection)s.WrapperObject : D.Selections.FindName("VDRAW_PREVIOUS_SELSET");
            int n = 0;
            for (gPoint p; (p = c.Input.WaitPoint(null, "Select objects:")) != null; )
            {
                vdFigure f = c.Document.FigureAt(p);
                if (f != null && target.AddItem(f)) n++;
            }
            c.RaiseJobEnd(0);
            return n > 0;
        }
        public bool CmdCopy(VDrawI5.vdSelection s, object from, object to)
        {
            gPoint a = Point(from, null), b = a == null ? null : Point(to, a);
            if (b == null) return false;
            AddCopies(s, Mat.Translation(b.x - a.x, b.y - a.y, b.z - a.z)); Done(s);
            return true;
        }
        public bool CmdMove(VDrawI5.vdSelection s, object from, object to)
        {
            gPoint a = Point(from, null), b = a == null ? null : Point(to, a);
            if (b == null) return false;
            Transform(s, Mat.Translation(b.x - a.x, b.y - a.y, b.z - a.z)); Done(s);
            return true;
        }
        /// <summary>The angle in radians, or "USER" for a point whose direction from the base gives it.</summary>
        public bool CmdRotate(VDrawI5.vdSelection s, object basePoint, object angle)
        {
            gPoint b = Point(basePoint, null);
            if (b == null) return false;
            double a;
            if (IsUser(angle)) { gPoint p = c.Input.WaitPoint(b, "Specify rotation angle:"); if (p == null) return false; a = Globals.Angle(b, p); }
            else a = Number(angle);
            if (double.IsNaN(a)) return false;
            Transform(s, Mat.Rotation(b, a)); Done(s);
            return true;
        }
        public bool CmdScale(VDrawI5.vdSelection s, object basePoint, object factor)
        {
            gPoint b = Point(basePoint, null);
            if (b == null) return false;
            double f = Number(factor);
            if (double.IsNaN(f) || f <= 0) return false;
            Transform(s, Mat.Scaling(b, f)); Done(s);
            return true;
        }
        /// <summary>Mirrors copies in the line p1-p2; the originals are erased when the answer is "Y".</summary>
        public bool CmdMirror(VDrawI5.vdSelection s, object point1, object point2, object deleteSource)
        {
            gPoint a = Point(point1, null), b = a == null ? null : Point(point2, a);
            if (b == null) return false;
            string del = IsUser(deleteSource) ? c.Input.WaitString("Delete source objects? [Yes/No] <N>:") : Convert.ToString(deleteSource);
            if (del == null) return false;
            AddCopies(s, Mat.Mirror(a, b));
            if (del.Trim().StartsWith("Y", StringComparison.OrdinalIgnoreCase)) foreach (vdFigure f in Figures(s)) { Layout.Entities.RemoveItem(f); f.Deleted = true; }
            Done(s);
            return true;
        }
        /// <summary>Moves the points inside the window corner1-corner2 (whole figures when all their points are inside).</summary>
        public bool CmdStretch(VDrawI5.vdSelection s, object corner1, object corner2, object from, object to)
        {
            gPoint w1 = Cv.P(corner1), w2 = Cv.P(corner2), a = Point(from, null), b = a == null ? null : Point(to, a);
            if (w1 == null || w2 == null || b == null) return false;
            Box w = new Box(w1, w2);
            Func<double, double, bool> inside = (x, y) => x >= w.Xmin && x <= w.Xmax && y >= w.Ymin && y <= w.Ymax;
            double dx = b.x - a.x, dy = b.y - a.y;
            foreach (vdFigure f in Figures(s))
            {
                if (f is E.vdLine l)
                {
                    if (inside(l.StartPoint.x, l.StartPoint.y)) { l.StartPoint.x += dx; l.StartPoint.y += dy; }
                    if (inside(l.EndPoint.x, l.EndPoint.y)) { l.EndPoint.x += dx; l.EndPoint.y += dy; }
                }
                else if (f is E.vdPolyline pl) { foreach (Vertex v in pl.VertexList) if (inside(v.x, v.y)) { v.x += dx; v.y += dy; } }
                else if (f.Outline().All(p => inside(p.x, p.y))) f.Transformby(Mat.Translation(dx, dy, 0));
            }
            Done(s);
            return true;
        }
        /// <summary>Trims picked lines at the nearest intersections with the edges, removing the picked side.</summary>
        public bool CmdTrim(VDrawI5.vdSelection edges, object figures) { return TrimExtend(edges, figures, true); }
        /// <summary>Extends picked lines, at the picked end, to the nearest edge in that direction.</summary>
        public bool CmdExtend(VDrawI5.vdSelection edges, object figures) { return TrimExtend(edges, figures, false); }
        bool TrimExtend(VDrawI5.vdSelection edges, object figures, bool trim)
        {
            List<vdFigure> edgeList = Figures(edges).ToList();
            if (edgeList.Count == 0) edgeList = Layout.Entities.ToList();
            List<Tuple<E.vdLine, gPoint>> picks = new List<Tuple<E.vdLine, gPoint>>();
            if (IsUser(figures))
                for (gPoint p; (p = c.Input.WaitPoint(null, trim ? "Select object to trim:" : "Select object to extend:")) != null; )
                { if (c.Document.FigureAt(p) is E.vdLine l) picks.Add(Tuple.Create(l, p)); }
            else if (figures is System.Collections.IEnumerable e)
                foreach (object o in e) if (Cv.Eng(o) is E.vdLine l) picks.Add(Tuple.Create(l, l.EndPoint));
            bool any = false;
            foreach (var t in picks)
            {
                E.vdLine l = t.Item1;
                double len = l.StartPoint.Distance2D(l.EndPoint);
                if (len < Globals.Epsilon) continue;
                Func<gPoint, double> along = q => ((q.x - l.StartPoint.x) * (l.EndPoint.x - l.StartPoint.x) + (q.y - l.StartPoint.y) * (l.EndPoint.y - l.StartPoint.y)) / (len * len);
                List<double> cuts = edgeList.Where(f => f != l).SelectMany(f => Geom.Intersections(l, f, !trim)).Select(along).ToList();
                double pick = along(t.Item2);
                if (trim)
                {
                    double lo = cuts.Where(x => x < pick - 1e-9 && x > 1e-9).DefaultIfEmpty(double.NaN).Max();
                    double hi = cuts.Where(x => x > pick + 1e-9 && x < 1 - 1e-9).DefaultIfEmpty(double.NaN).Min();
                    gPoint s0 = new gPoint(l.StartPoint), e0 = new gPoint(l.EndPoint);
                    Func<double, gPoint> at = x => new gPoint(s0.x + x * (e0.x - s0.x), s0.y + x * (e0.y - s0.y), s0.z);
                    if (double.IsNaN(lo) && double.IsNaN(hi)) continue;
                    if (double.IsNaN(lo)) l.StartPoint = at(hi);
                    else if (double.IsNaN(hi)) l.EndPoint = at(lo);
                    else { l.EndPoint = at(lo); E.vdLine rest = (E.vdLine)l.Clone(D); rest.StartPoint = at(hi); rest.EndPoint = e0; Layout.Entities.AddItem(rest); }
                }
                else
                {
                    bool atEnd = pick >= 0.5;
                    double best = atEnd ? cuts.Where(x => x > 1 + 1e-9).DefaultIfEmpty(double.NaN).Min() : cuts.Where(x => x < -1e-9).DefaultIfEmpty(double.NaN).Max();
                    if (double.IsNaN(best)) continue;
                    gPoint np = new gPoint(l.StartPoint.x + best * (l.EndPoint.x - l.StartPoint.x), l.StartPoint.y + best * (l.EndPoint.y - l.StartPoint.y), l.StartPoint.z);
                    if (atEnd) l.EndPoint = np; else l.StartPoint = np;
                }
                any = true;
            }
            c.RaiseJobEnd(0);
            return any;
        }
        /// <summary>Breaks a line between the two points (two lines remain) or a circle (an arc remains).</summary>
        public bool CmdBreak(VDrawI5.vdFigure figure, object point1, object point2)
        {
            vdFigure f = Cv.Eng(figure);
            gPoint a = Point(point1, null), b = a == null ? null : Point(point2, a);
            if (f == null || b == null) return false;
            if (f is E.vdLine l)
            {
                gPoint s0 = l.StartPoint, e0 = l.EndPoint;
                bool swap = a.Distance2D(s0) > b.Distance2D(s0);
                gPoint n1 = Geom.Nearest(l.Outline(), swap ? b : a), n2 = Geom.Nearest(l.Outline(), swap ? a : b);
                l.EndPoint = n1;
                if (n2.Distance2D(e0) > Globals.Epsilon) { E.vdLine rest = (E.vdLine)l.Clone(D); rest.StartPoint = n2; rest.EndPoint = e0; Layout.Entities.AddItem(rest); }
                return true;
            }
            if (f is E.vdCircle ci)
            {
                E.vdArc arc = new E.vdArc { Center = ci.Center, Radius = ci.Radius, StartAngle = Globals.Angle(ci.Center, b), EndAngle = Globals.Angle(ci.Center, a) };
                arc.SetUnRegisterDocument(D); arc.Layer = ci.Layer; arc.PenColor = ci.PenColor; arc.LineType = ci.LineType; arc.LineWeight = ci.LineWeight;
                int i = Layout.Entities.IndexOf(ci); Layout.Entities.RemoveItem(ci); ci.Deleted = true; Layout.Entities.AddItem(arc); if (i >= 0) Layout.Entities.Insert(i, arc);
                return true;
            }
            return false;
        }
        /// <summary>Offsets a line, circle or arc by the distance towards the side point.</summary>
        public bool CmdOffset(VDrawI5.vdFigure figure, double distance, object sidePoint)
        {
            vdFigure f = Cv.Eng(figure);
            gPoint side = Point(sidePoint, null);
            if (f == null || side == null || distance <= 0) return false;
            vdFigure k = f.Clone(D);
            if (k is E.vdLine l)
            {
                double ang = Globals.Angle(l.StartPoint, l.EndPoint), cross = (l.EndPoint.x - l.StartPoint.x) * (side.y - l.StartPoint.y) - (l.EndPoint.y - l.StartPoint.y) * (side.x - l.StartPoint.x);
                double n = ang + (cross > 0 ? Math.PI / 2 : -Math.PI / 2);
                k.Transformby(Mat.Translation(distance * Math.Cos(n), distance * Math.Sin(n), 0));
            }
            else if (k is E.vdCircle ci) ci.Radius += side.Distance2D(ci.Center) > ci.Radius ? distance : -distance;
            else if (k is E.vdArc ar) ar.Radius += side.Distance2D(ar.Center) > ar.Radius ? distance : -distance;
            else return false;
            if ((k is E.vdCircle cc && cc.Radius <= 0) || (k is E.vdArc aa && aa.Radius <= 0)) return false;
            Layout.Entities.AddItem(k);
            return true;
        }
        public bool CmdArrayRectangular(VDrawI5.vdSelection s, int rows, int columns, double rowDistance, double columnDistance)
        {
            for (int r = 0; r < rows; r++)
                for (int col = 0; col < columns; col++)
                    if (r != 0 || col != 0) AddCopies(s, Mat.Translation(col * columnDistance, r * rowDistance, 0));
            Done(s);
            return true;
        }
        /// <summary>count items over the angle (degrees); items turn with the array when rotateItems is "Y".</summary>
        public bool CmdArrayPolar(VDrawI5.vdSelection s, object center, int count, double angle, string rotateItems)
        {
            gPoint ctr = Point(center, null);
            if (ctr == null || count < 2) return false;
            bool rotate = !string.Equals((rotateItems ?? "Y").Trim(), "N", StringComparison.OrdinalIgnoreCase);
            double step = angle * Math.PI / 180 / (Math.Abs(angle - 360) < 1e-9 ? count : count - 1);
            Box box = ComDocument.Extents(Figures(s));
            gPoint mid = box.IsEmpty ? ctr : new gPoint((box.Xmin + box.Xmax) / 2, (box.Ymin + box.Ymax) / 2);
            for (int i = 1; i < count; i++)
            {
                if (rotate) AddCopies(s, Mat.Rotation(ctr, step * i));
                else { gPoint q = Mat.Rotation(ctr, step * i).Transform(mid); AddCopies(s, Mat.Translation(q.x - mid.x, q.y - mid.y, 0)); }
            }
            Done(s);
            return true;
        }
        /// <summary>Asks the points of a circle: "2P"/"3P" by points on it, "D" centre and diameter, otherwise centre and radius.</summary>
        public bool CmdCircle(string mode, object value)
        {
            string m = (mode ?? "").ToUpperInvariant();
            gPoint ctr; double r;
            if (m.Contains("3P"))
            {
                gPoint a = c.Input.WaitPoint(null), b = a == null ? null : c.Input.WaitPoint(a), d = b == null ? null : c.Input.WaitPoint(b);
                if (d == null) return false;
                double den = 2 * (a.x * (b.y - d.y) + b.x * (d.y - a.y) + d.x * (a.y - b.y));
                if (Math.Abs(den) < Globals.Epsilon) return false;
                double a2 = a.x * a.x + a.y * a.y, b2 = b.x * b.x + b.y * b.y, d2 = d.x * d.x + d.y * d.y;
                ctr = new gPoint((a2 * (b.y - d.y) + b2 * (d.y - a.y) + d2 * (a.y - b.y)) / den, (a2 * (d.x - b.x) + b2 * (a.x - d.x) + d2 * (b.x - a.x)) / den);
                r = ctr.Distance2D(a);
            }
            else if (m.Contains("2P"))
            {
                gPoint a = c.Input.WaitPoint(null), b = a == null ? null : c.Input.WaitPoint(a);
                if (b == null) return false;
                ctr = new gPoint((a.x + b.x) / 2, (a.y + b.y) / 2); r = a.Distance2D(b) / 2;
            }
            else
            {
                ctr = c.Input.WaitPoint(null);
                if (ctr == null) return false;
                string v = c.Input.WaitString(m.Contains("D") ? "Specify diameter:" : "Specify radius:");
                gPoint p = v == null ? null : Cv.TryParse(v);
                double d;
                if (p != null) r = ctr.Distance2D(p);
                else if (v != null && double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) r = d;
                else return false;
                if (m.Contains("D") && p == null) r /= 2;
            }
            Adder.Add(D, Layout.Entities, new E.vdCircle { Center = ctr, Radius = r });
            c.RaiseJobEnd(0);
            return true;
        }
        /// <summary>Asks the dimension's points: the two measured points (angular: vertex and two points), then the line position.</summary>
        public bool CmdDim(VDrawI5.VdConstDimType type, object point1, object point2, object linePosition)
        {
            bool angular = type == VDrawI5.VdConstDimType.dim_Angular;
            gPoint v = angular ? c.Input.WaitPoint(null, "Specify angle vertex:") : null;
            gPoint a = angular && v == null ? null : Point(point1, v), b = a == null ? null : Point(point2, a);
            gPoint line = b == null ? null : (linePosition is string || linePosition == null || IsUser(linePosition) ? c.Input.WaitPoint(b, "Specify dimension line location:") : Cv.P(linePosition));
            if (line == null) return false;
            var t = (MiviTro.Professional.Constants.VdConstDimType)(int)type;
            Adder.Dim(D, Layout.Entities, t, a, b, v, line, 0);
            c.RaiseJobEnd(0);
            return true;
        }
        public bool CmdClipCopy(VDrawI5.vdSelection s)
        {
            List<vdFigure> f = Figures(s).ToList();
            if (f.Count == 0) return false;
            clipboard.Clear(); clipboard.AddRange(f.Select(x => x.Clone(D)));
            Box b = ComDocument.Extents(f); clipBase = b.IsEmpty ? new gPoint() : new gPoint(b.Xmin, b.Ymin);
            return true;
        }
        public bool CmdClipCut(VDrawI5.vdSelection s)
        {
            if (!CmdClipCopy(s)) return false;
            foreach (vdFigure f in Figures(s)) { Layout.Entities.RemoveItem(f); f.Deleted = true; }
            return true;
        }
        public bool CmdClipPaste(object insertionPoint)
        {
            if (clipboard.Count == 0) return false;
            gPoint p = Point(insertionPoint, null);
            if (p == null) return false;
            foreach (vdFigure f in clipboard) { vdFigure k = f.Clone(D); k.Transformby(Mat.Translation(p.x - clipBase.x, p.y - clipBase.y, 0)); Layout.Entities.AddItem(k); }
            c.RaiseJobEnd(0);
            return true;
        }
        public bool CmdInsert(string blockName, object insertionPoint, object xScale, object yScale, object rotation)
        {
            if (D.Blocks.FindName(blockName) == null) return false;
            gPoint p = Point(insertionPoint, null);
            if (p == null) return false;
            // A "USER" scale or rotation is not asked from the user here, unlike the engine. An x
            // scale gives 1, a y scale takes the x scale and a rotation gives 0.
            double xs = IsUser(xScale) ? 1 : Number(xScale), ys = IsUser(yScale) ? xs : Number(yScale), rot = IsUser(rotation) ? 0 : Number(rotation);
            return Adder.Insert(D, Layout.Entities, Cv.A(p), blockName, xs, ys, rot) != null;
        }
        /// <summary>Moves the selected figures into a new block whose origin is the given point.</summary>
        public bool CmdMakeBlock(string blockName, object origin, object selection)
        {
            vdBlock b = D.Blocks.Add(blockName);
            if (b == null) return false;
            b.Origin = Cv.P(origin) ?? new gPoint();
            foreach (vdFigure f in Figures(selection as VDrawI5.vdSelection)) { Layout.Entities.RemoveItem(f); b.Entities.AddItem(f); }
            return true;
        }

        /// <summary>
        /// Writes a new drawing file with copies of the named block's figures (its origin at 0,0) or
        /// of the selection's figures, and this drawing's layers, styles and blocks.
        /// </summary>
        public bool CmdWBlock(string fileName, object blockNameOrSelection)
        {
            IEnumerable<vdFigure> figures;
            gPoint origin = new gPoint();
            if (blockNameOrSelection is string name)
            {
                vdBlock b = D.Blocks.FindName(name);
                if (b == null) return false;
                figures = b.Entities; origin = b.Origin;
            }
            else figures = Figures(blockNameOrSelection as VDrawI5.vdSelection);
            vdDocument w = new vdDocument();
            MiviTro.Serialize.DrawingFile.FromText(w, MiviTro.Serialize.DrawingFile.ToText(D));
            w.ResetLayouts(new[] { "Model" });
            foreach (vdFigure f in figures.Where(f => !f.Deleted).ToList())
            {
                vdFigure k = f.Clone(w);
                k.Transformby(Mat.Translation(-origin.x, -origin.y, -origin.z));
                w.Model.Entities.AddItem(k);
            }
            return w.SaveAs(fileName);
        }
    }
}
