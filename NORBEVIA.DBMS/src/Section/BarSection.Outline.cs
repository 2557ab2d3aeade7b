using System;
using System.Collections.Generic;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Section
{
	/// <summary>
	/// Outlines, areas and perimeters of a section, worked out from the I-end sizes. SB, SR, the
	/// SRC shapes and the encased ones (E*, S*SF) are concrete; the rest are steel. Outlines lie in
	/// the section's own axes, width along x and depth along y, centred on the origin; each polygon
	/// runs clockwise and repeats its first point at the end. Steel sizes follow the neutral file:
	/// H, C: H, B1, tw, tf1, B2, tf2; T, L, box (B): H, B, tw, tf; 2L, 2C: as L/C with the gap in
	/// Size[4]; pipe (P): D, t; SB: H, B; SR: D.
	/// </summary>
	public partial class BarSection
	{
		private const int CircleSegments = 36;

		/// <summary>
		/// True for the round shapes, concrete, SRC or steel.
		/// </summary>
		public static bool IsCircleShape(string shape)
		{
			switch (shape)
			{
				case "SR": case "P": case "CBC": case "CBO": case "CHB": case "CPC": case "CPO": case "EPC": case "SPSF":
					return true;
			}
			return false;
		}

		/// <summary>
		/// A section can be converted when it is in the database and gives an outline with extent.
		/// </summary>
		public static bool CheckValidity(int secKey)
		{
			BarSection sec = null;
			if (!DBManager.Instance.GetBarSection(secKey, ref sec) || sec == null)
				return false;
			int[] counts;
			double[] xs, ys;
			if (sec.GetPoly(out counts, out xs, out ys) == 0)
				return false;
			return Extent(xs, ys, 1, 0, counts[0]) > 0 && Extent(xs, ys, 0, 1, counts[0]) > 0;
		}

		private bool IsConcShape()
		{
			return Shape == "SB" || Shape == "SR" || IsRecShapeSRC() || IsCircleShapeSRC()
				|| Shape == "EPC" || Shape == "EBC" || Shape == "SPSF" || Shape == "SBSF";
		}

		/// <summary>
		/// Depth of the concrete part: Size[0] of either end.
		/// </summary>
		public double GetMaxHeight_SRCConc()
		{
			return Math.Max(SectI.Size[0], SectJ.Size[0]);
		}

		/// <summary>
		/// Width of the concrete part: Size[1], or the diameter Size[0] for round shapes.
		/// </summary>
		public double GetMaxWidth_SRCConc()
		{
			bool round = IsCircleShape(Shape);
			return Math.Max(round ? SectI.Size[0] : SectI.Size[1], round ? SectJ.Size[0] : SectJ.Size[1]);
		}

		/// <summary>
		/// All outlines: the concrete outline for RC and SRC sections, the steel outlines otherwise.
		/// Returns the number of polygons; counts holds each one's point count, xs/ys the points packed.
		/// </summary>
		public int GetPoly(out int[] counts, out double[] xs, out double[] ys)
		{
			return IsConcShape() ? GetPolyRC(out counts, out xs, out ys) : GetPolySteel(out counts, out xs, out ys);
		}

		/// <summary>
		/// The concrete outline (one polygon); 0 for a steel section.
		/// </summary>
		public int GetPolyRC(out int[] counts, out double[] xs, out double[] ys)
		{
			List<double[][]> polys = new List<double[][]>();
			if (IsConcShape())
			{
				double H = SectI.Size[0];
				if (IsCircleShape(Shape))
					polys.Add(Circle(H / 2));
				else
					polys.Add(Rect(-SectI.Size[1] / 2, -H / 2, SectI.Size[1] / 2, H / 2));
			}
			return Pack(polys, out counts, out xs, out ys);
		}

		/// <summary>
		/// The steel outlines, outer polygon first, then the inner boundaries (the void of a box or
		/// a pipe, the second leg of a double angle or channel); 0 for a concrete section.
		/// </summary>
		public int GetPolySteel(out int[] counts, out double[] xs, out double[] ys)
		{
			List<double[][]> polys = new List<double[][]>();
			if (!IsConcShape())
				polys = SteelPolys();
			return Pack(polys, out counts, out xs, out ys);
		}

		private List<double[][]> SteelPolys()
		{
			double[] s = SectI.Size;
			double H = s[0], B = s[1], tw = s[2], tf = s[3];
			double B2 = s[4] > 0 ? s[4] : B, tf2 = s[5] > 0 ? s[5] : tf;
			double h = H / 2;
			List<double[][]> polys = new List<double[][]>();
			switch (Shape)
			{
				case "H":
					polys.Add(Poly(-B / 2, h, B / 2, h, B / 2, h - tf, tw / 2, h - tf, tw / 2, -h + tf2, B2 / 2, -h + tf2,
						B2 / 2, -h, -B2 / 2, -h, -B2 / 2, -h + tf2, -tw / 2, -h + tf2, -tw / 2, h - tf, -B / 2, h - tf));
					break;
				case "T":
					polys.Add(Poly(-B / 2, h, B / 2, h, B / 2, h - tf, tw / 2, h - tf, tw / 2, -h, -tw / 2, -h, -tw / 2, h - tf, -B / 2, h - tf));
					break;
				case "C":
				{
					double w = Math.Max(B, B2) / 2;
					polys.Add(Channel(-w, h, B, tf, B2, tf2, tw, 1));
					break;
				}
				case "L":
					polys.Add(Angle(-B / 2, -h, H, B, tw, tf, 1));
					break;
				case "2L":
					polys.Add(Angle(-s[4] / 2, -h, H, B, tw, tf, -1));
					polys.Add(Angle(s[4] / 2, -h, H, B, tw, tf, 1));
					break;
				case "2C":
					polys.Add(Channel(-s[4] / 2, h, B, tf, B, tf, tw, -1));
					polys.Add(Channel(s[4] / 2, h, B, tf, B, tf, tw, 1));
					break;
				case "B":
					polys.Add(Rect(-B / 2, -h, B / 2, h));
					polys.Add(Rect(-B / 2 + tw, -h + tf, B / 2 - tw, h - tf));
					break;
				case "P":
					polys.Add(Circle(H / 2));
					polys.Add(Circle(H / 2 - B));
					break;
				case "SB":
					polys.Add(Rect(-B / 2, -h, B / 2, h));
					break;
				case "SR":
					polys.Add(Circle(H / 2));
					break;
				default:
				{
					// Shapes without a drawn outline take the box of their fibre distances.
					double W = Stiffness.Cym + Stiffness.Cyp, D = Stiffness.Czm + Stiffness.Czp;
					if (W <= 0 || D <= 0) { W = GetWidth(SectI); D = H; }
					if (W > 0 && D > 0)
						polys.Add(Rect(-W / 2, -D / 2, W / 2, D / 2));
					break;
				}
			}
			return polys;
		}

		/// <summary>
		/// Channel with its web on the side of x0 and its flanges running in direction dir.
		/// </summary>
		private static double[][] Channel(double x0, double top, double B1, double tf1, double B2, double tf2, double tw, int dir)
		{
			double H = 2 * top;
			return Poly(x0, top, x0 + dir * B1, top, x0 + dir * B1, top - tf1, x0 + dir * tw, top - tf1, x0 + dir * tw, top - H + tf2,
				x0 + dir * B2, top - H + tf2, x0 + dir * B2, top - H, x0, top - H);
		}

		/// <summary>
		/// Angle with its vertical leg on the side of x0 and its horizontal leg running in direction dir.
		/// </summary>
		private static double[][] Angle(double x0, double bottom, double H, double B, double tw, double tf, int dir)
		{
			return Poly(x0, bottom + H, x0 + dir * tw, bottom + H, x0 + dir * tw, bottom + tf, x0 + dir * B, bottom + tf,
				x0 + dir * B, bottom, x0, bottom);
		}

		private static double[][] Rect(double x1, double y1, double x2, double y2)
		{
			return Poly(x1, y2, x2, y2, x2, y1, x1, y1);
		}

		private static double[][] Circle(double r)
		{
			double[] xy = new double[2 * CircleSegments];
			for (int i = 0; i < CircleSegments; i++)
			{
				double a = -2 * Math.PI * i / CircleSegments;
				xy[2 * i] = r * Math.Cos(a);
				xy[2 * i + 1] = r * Math.Sin(a);
			}
			return Poly(xy);
		}

		/// <summary>
		/// Polygon from x, y pairs, made clockwise and closed by repeating the first point.
		/// </summary>
		private static double[][] Poly(params double[] xy)
		{
			int n = xy.Length / 2;
			double a = 0;
			for (int i = 0; i < n; i++)
				a += xy[2 * i] * xy[(2 * i + 3) % (2 * n)] - xy[(2 * i + 2) % (2 * n)] * xy[2 * i + 1];
			double[] x = new double[n + 1], y = new double[n + 1];
			for (int i = 0; i < n; i++)
			{
				int k = a > 0 ? n - 1 - i : i;
				x[i] = xy[2 * k];
				y[i] = xy[2 * k + 1];
			}
			x[n] = x[0];
			y[n] = y[0];
			return new double[][] { x, y };
		}

		private static int Pack(List<double[][]> polys, out int[] counts, out double[] xs, out double[] ys)
		{
			List<double> x = new List<double>(), y = new List<double>();
			counts = new int[polys.Count];
			for (int i = 0; i < polys.Count; i++)
			{
				counts[i] = polys[i][0].Length;
				x.AddRange(polys[i][0]);
				y.AddRange(polys[i][1]);
			}
			xs = x.ToArray();
			ys = y.ToArray();
			return polys.Count;
		}

		private static double Extent(double[] xs, double[] ys, double cx, double cy, int n)
		{
			double min = double.MaxValue, max = double.MinValue;
			for (int i = 0; i < n; i++)
			{
				double p = cx * xs[i] + cy * ys[i];
				min = Math.Min(min, p);
				max = Math.Max(max, p);
			}
			return max - min;
		}

		private static double PolyArea(double[] x, double[] y)
		{
			double a = 0;
			for (int i = 0; i + 1 < x.Length; i++)
				a += x[i] * y[i + 1] - x[i + 1] * y[i];
			return Math.Abs(a) / 2;
		}

		private static double PolyLength(double[] x, double[] y)
		{
			double l = 0;
			for (int i = 0; i + 1 < x.Length; i++)
				l += Math.Sqrt((x[i + 1] - x[i]) * (x[i + 1] - x[i]) + (y[i + 1] - y[i]) * (y[i + 1] - y[i]));
			return l;
		}

		private bool IsHollowSteel()
		{
			return Shape == "B" || Shape == "P";
		}

		/// <summary>
		/// Extent of the outline along dir when the section is turned by angle degrees.
		/// </summary>
		public double GetProjectedWidth(double angle, Vector2D dir)
		{
			int[] counts;
			double[] xs, ys;
			if (GetPoly(out counts, out xs, out ys) == 0)
				return 0;
			Vector2D d = dir.Normalize;
			double rad = angle * Math.PI / 180.0;
			double du = d.x * Math.Cos(rad) + d.y * Math.Sin(rad);
			double dv = -d.x * Math.Sin(rad) + d.y * Math.Cos(rad);
			return Extent(xs, ys, du, dv, xs.Length);
		}

		/// <summary>
		/// Cross-section area: the concrete area for RC and SRC, the steel area otherwise (a box or
		/// pipe less its void).
		/// </summary>
		public double GetArea()
		{
			int[] counts;
			double[] xs, ys;
			int n = GetPoly(out counts, out xs, out ys);
			double area = 0;
			int at = 0;
			for (int i = 0; i < n; i++)
			{
				double[] x = new double[counts[i]], y = new double[counts[i]];
				Array.Copy(xs, at, x, 0, counts[i]);
				Array.Copy(ys, at, y, 0, counts[i]);
				at += counts[i];
				double a = PolyArea(x, y);
				area += (i > 0 && IsHollowSteel()) ? -a : a;
			}
			return area;
		}

		/// <summary>
		/// Sets PeriOut to the length of the outer outlines and PeriIn to that of the voids.
		/// </summary>
		public void CalcPeriInOut()
		{
			int[] counts;
			double[] xs, ys;
			Perimeters(GetPoly(out counts, out xs, out ys), counts, xs, ys, out PeriIn, out PeriOut);
		}

		/// <summary>
		/// Perimeters of the concrete outline; both 0 for a steel section.
		/// </summary>
		public void CalcPeriInOutConc(out double periIn, out double periOut)
		{
			int[] counts;
			double[] xs, ys;
			Perimeters(GetPolyRC(out counts, out xs, out ys), counts, xs, ys, out periIn, out periOut);
		}

		private void Perimeters(int n, int[] counts, double[] xs, double[] ys, out double periIn, out double periOut)
		{
			periIn = periOut = 0;
			int at = 0;
			for (int i = 0; i < n; i++)
			{
				double[] x = new double[counts[i]], y = new double[counts[i]];
				Array.Copy(xs, at, x, 0, counts[i]);
				Array.Copy(ys, at, y, 0, counts[i]);
				at += counts[i];
				if (i > 0 && IsHollowSteel())
					periIn += PolyLength(x, y);
				else
					periOut += PolyLength(x, y);
			}
		}

		/// <summary>
		/// Steel section name of the I or J end ("" when it has none). Two crossed steels give
		/// "first x second", the first lying along the width; a column (rotateRef) turned nearer 90
		/// than 0 degrees lists them the other way round.
		/// </summary>
		public string GetSteelName(bool rotateRef, double angle, bool isI)
		{
			T_SECT_SECTBASE_D sect = isI ? SectI : SectJ;
			string first = sect.SName ?? string.Empty, second = sect.SName2 ?? string.Empty;
			if (second.Length == 0)
				return first;
			if (first.Length == 0)
				return second;
			double rad = angle * Math.PI / 180.0;
			if (rotateRef && Math.Abs(Math.Sin(rad)) > Math.Abs(Math.Cos(rad)))
				return second + " x " + first;
			return first + " x " + second;
		}
	}
}
