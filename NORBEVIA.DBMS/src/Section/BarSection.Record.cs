using System;
using System.Collections.Generic;
using System.IO;
using NORBEVIA.MathLib;

namespace DBMS.AppDB.DataClass.Section
{
	/// <summary>
	/// One section of table BARSECTION, with the fields of the neutral file's section record.
	/// SType 1 is RC, 2 is SRC. SectI and SectJ are the two end sections; their Size arrays hold
	/// the dimensions by shape: Size[0] is the depth H (the diameter D for round shapes), Size[1]
	/// the width B; shapes with two flanges ("H", "C") give the second flange width in Size[4],
	/// double shapes ("2L", "2C") the gap in Size[4]. For SRC shapes Size[0] and Size[1] are the
	/// concrete depth and width.
	/// </summary>
	public partial class BarSection
	{
		public int SType;
		public string SName;
		public string Shape;
		public int OffsetPoint;

		public T_SECT_SECTBASE_D SectI;
		public T_SECT_SECTBASE_D SectJ;

		public int Lytype;
		public int Lztype;
		public int SRCtype;

		public double Matl_Elast;
		public double Matl_Density;
		public double Matl_Poisson_S;
		public double Matl_Poisson_C;
		public double Matl_StiffFactor;

		public double PeriIn;
		public double PeriOut;
		public int BuiltUpFlag;

		public bool Symmetric;
		public int OffsetCenter;
		public int HorzOffsetOpt;
		public int VertOffsetOpt;
		public double[] UserDefOffsetY;
		public double[] UserDefOffsetZ;

		public bool ConsiderShearDeform;

		public T_SECT_STIFFNESS Stiffness;
		public T_SECT_DESIGN Design;

		public BarSection()
		{
			Initialize();
		}

		public void Initialize()
		{
			SType = 1;
			SName = string.Empty;
			Shape = string.Empty;
			OffsetPoint = 0;
			SectI = new T_SECT_SECTBASE_D();
			SectJ = new T_SECT_SECTBASE_D();
			Lytype = Lztype = SRCtype = 0;
			Matl_Elast = Matl_Density = Matl_Poisson_S = Matl_Poisson_C = Matl_StiffFactor = 0;
			PeriIn = PeriOut = 0;
			BuiltUpFlag = 0;
			Symmetric = true;
			OffsetCenter = HorzOffsetOpt = VertOffsetOpt = 0;
			UserDefOffsetY = null;
			UserDefOffsetZ = null;
			ConsiderShearDeform = false;
			Stiffness = new T_SECT_STIFFNESS();
			Design = new T_SECT_DESIGN();
		}

		#region Shape
		public bool IsRecShapeRC()
		{
			return Shape == "SB";
		}

		public bool IsCircleShapeRC()
		{
			return Shape == "SR" || Shape == "P";
		}

		public bool IsRecShapeSRC()
		{
			switch (Shape)
			{
				case "RBC": case "RBO": case "RH2T": case "RHT": case "RHB": case "RPC": case "RPO":
					return true;
			}
			return false;
		}

		public bool IsCircleShapeSRC()
		{
			switch (Shape)
			{
				case "CBC": case "CBO": case "CHB": case "CPC": case "CPO":
					return true;
			}
			return false;
		}

		/// <summary>
		/// A rectangular RC or SRC section whose depth equals its width at both ends.
		/// </summary>
		public bool IsSquare()
		{
			if (!IsRecShapeRC() && !IsRecShapeSRC())
				return false;
			return SectI.Size[0] == SectI.Size[1] && SectJ.Size[0] == SectJ.Size[1];
		}

		private bool IsRound()
		{
			return IsCircleShapeRC() || IsCircleShapeSRC() || Shape == "EPC" || Shape == "SPSF";
		}

		private double GetHeight(T_SECT_SECTBASE_D sect)
		{
			return sect.Size[0];
		}

		private double GetWidth(T_SECT_SECTBASE_D sect)
		{
			if (IsRound())
				return sect.Size[0];
			switch (Shape)
			{
				case "H": case "C":
					return Math.Max(sect.Size[1], sect.Size[4]);
				case "2L": case "2C":
					return 2 * sect.Size[1] + sect.Size[4];
			}
			return sect.Size[1];
		}

		/// <summary>
		/// The larger depth of the two ends.
		/// </summary>
		public double GetMaxHeight()
		{
			return Math.Max(GetHeight(SectI), GetHeight(SectJ));
		}

		/// <summary>
		/// The larger width of the two ends.
		/// </summary>
		public double GetMaxWidth()
		{
			return Math.Max(GetWidth(SectI), GetWidth(SectJ));
		}

		/// <summary>
		/// Extent of the section outline along dir when the section is turned by angle degrees: for
		/// a rectangle W|cos|+H|sin| measured against the turned axes, for a round section D.
		/// Example: 300 x 600 at angle 0 against (0, 1) gives 600.
		/// </summary>
		public double GetProjectedWidth_RC(double angle, Vector2D dir)
		{
			double H = GetMaxHeight();
			double W = GetMaxWidth();
			if (IsRound())
				return W;

			Vector2D d = dir.Normalize;
			double rad = angle * Math.PI / 180.0;
			double du = d.x * Math.Cos(rad) + d.y * Math.Sin(rad);
			double dv = -d.x * Math.Sin(rad) + d.y * Math.Cos(rad);
			return W * Math.Abs(du) + H * Math.Abs(dv);
		}

		/// <summary>
		/// Distances from the section centre, in ascending order, of the outline corners projected
		/// on the direction at angle (radians) in the section's own axes (width along u, depth
		/// along v); a round section gives its two tangent points. isRevY mirrors v; when bScale the
		/// distances are multiplied by scale. isVisibles flags the outer two and the corner nearest
		/// the viewer (on the -v side of the direction); the others lie behind.
		/// </summary>
		public void GetProjectedPoints(bool bScale, double angle, bool isRevY, double scale, out double[] xCoords, out bool[] isVisibles)
		{
			double H = GetMaxHeight();
			double W = GetMaxWidth();
			double factor = bScale ? scale : 1.0;
			double c = Math.Cos(angle);
			double s = Math.Sin(angle);

			SortedDictionary<double, double> points = new SortedDictionary<double, double>();
			if (IsRound())
			{
				points[-W / 2 * factor] = 0;
				points[W / 2 * factor] = 0;
			}
			else
			{
				double[] us = { -W / 2, W / 2, W / 2, -W / 2 };
				double[] vs = { -H / 2, -H / 2, H / 2, H / 2 };
				for (int i = 0; i < 4; i++)
				{
					double v = isRevY ? -vs[i] : vs[i];
					double x = Math.Round((us[i] * c + v * s) * factor, 6);
					double depth = -us[i] * s + v * c;
					if (!points.ContainsKey(x) || depth < points[x])
						points[x] = depth;
				}
			}

			xCoords = new double[points.Count];
			isVisibles = new bool[points.Count];
			points.Keys.CopyTo(xCoords, 0);
			double nearest = double.MaxValue;
			foreach (double depth in points.Values)
				nearest = Math.Min(nearest, depth);
			int n = 0;
			foreach (double depth in points.Values)
			{
				isVisibles[n] = n == 0 || n == points.Count - 1 || depth == nearest;
				n++;
			}
		}
		#endregion

		#region Equals
		/// <summary>
		/// Equal when kind, shape and the dimensions of both ends match; names are not compared.
		/// </summary>
		public override bool Equals(object obj)
		{
			BarSection sec = obj as BarSection;
			if (sec == null)
				return false;
			return SType == sec.SType && Shape == sec.Shape
				&& EqualSize(SectI.Size, sec.SectI.Size) && EqualSize(SectJ.Size, sec.SectJ.Size);
		}

		private static bool EqualSize(double[] a, double[] b)
		{
			int n = Math.Max(a.Length, b.Length);
			for (int i = 0; i < n; i++)
			{
				double x = i < a.Length ? a[i] : 0;
				double y = i < b.Length ? b[i] : 0;
				if (x != y)
					return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			return (Shape ?? string.Empty).GetHashCode();
		}

		/// <summary>
		/// Example: "C1 (SB) 600 x 400".
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0} ({1}) {2} x {3}", SName, Shape, GetMaxHeight(), GetMaxWidth());
		}
		#endregion

		#region File IO
		/// <summary>
		/// Field order must mirror Write. An offset array is stored as its count then its values;
		/// a null array is stored with count 0 and comes back null.
		/// </summary>
		public static BarSection Read(BinaryReader myBinaryReader)
		{
			BarSection sec = new BarSection();
			sec.SType = myBinaryReader.ReadInt32();
			sec.SName = myBinaryReader.ReadString();
			sec.Shape = myBinaryReader.ReadString();
			sec.OffsetPoint = myBinaryReader.ReadInt32();
			sec.SectI = T_SECT_SECTBASE_D.Read(myBinaryReader);
			sec.SectJ = T_SECT_SECTBASE_D.Read(myBinaryReader);
			sec.Lytype = myBinaryReader.ReadInt32();
			sec.Lztype = myBinaryReader.ReadInt32();
			sec.SRCtype = myBinaryReader.ReadInt32();
			sec.Matl_Elast = myBinaryReader.ReadDouble();
			sec.Matl_Density = myBinaryReader.ReadDouble();
			sec.Matl_Poisson_S = myBinaryReader.ReadDouble();
			sec.Matl_Poisson_C = myBinaryReader.ReadDouble();
			sec.Matl_StiffFactor = myBinaryReader.ReadDouble();
			sec.PeriIn = myBinaryReader.ReadDouble();
			sec.PeriOut = myBinaryReader.ReadDouble();
			sec.BuiltUpFlag = myBinaryReader.ReadInt32();
			sec.Symmetric = myBinaryReader.ReadBoolean();
			sec.OffsetCenter = myBinaryReader.ReadInt32();
			sec.HorzOffsetOpt = myBinaryReader.ReadInt32();
			sec.VertOffsetOpt = myBinaryReader.ReadInt32();
			sec.UserDefOffsetY = ReadArray(myBinaryReader);
			sec.UserDefOffsetZ = ReadArray(myBinaryReader);
			sec.ConsiderShearDeform = myBinaryReader.ReadBoolean();
			sec.Stiffness = T_SECT_STIFFNESS.Read(myBinaryReader);
			sec.Design = T_SECT_DESIGN.Read(myBinaryReader);
			return sec;
		}

		public void Write(BinaryWriter myBinaryWriter)
		{
			myBinaryWriter.Write(SType);
			myBinaryWriter.Write(SName);
			myBinaryWriter.Write(Shape);
			myBinaryWriter.Write(OffsetPoint);
			SectI.Write(myBinaryWriter);
			SectJ.Write(myBinaryWriter);
			myBinaryWriter.Write(Lytype);
			myBinaryWriter.Write(Lztype);
			myBinaryWriter.Write(SRCtype);
			myBinaryWriter.Write(Matl_Elast);
			myBinaryWriter.Write(Matl_Density);
			myBinaryWriter.Write(Matl_Poisson_S);
			myBinaryWriter.Write(Matl_Poisson_C);
			myBinaryWriter.Write(Matl_StiffFactor);
			myBinaryWriter.Write(PeriIn);
			myBinaryWriter.Write(PeriOut);
			myBinaryWriter.Write(BuiltUpFlag);
			myBinaryWriter.Write(Symmetric);
			myBinaryWriter.Write(OffsetCenter);
			myBinaryWriter.Write(HorzOffsetOpt);
			myBinaryWriter.Write(VertOffsetOpt);
			WriteArray(myBinaryWriter, UserDefOffsetY);
			WriteArray(myBinaryWriter, UserDefOffsetZ);
			myBinaryWriter.Write(ConsiderShearDeform);
			Stiffness.Write(myBinaryWriter);
			Design.Write(myBinaryWriter);
		}

		private static double[] ReadArray(BinaryReader myBinaryReader)
		{
			int count = myBinaryReader.ReadInt32();
			if (count == 0)
				return null;
			double[] values = new double[count];
			for (int i = 0; i < count; i++)
				values[i] = myBinaryReader.ReadDouble();
			return values;
		}

		private static void WriteArray(BinaryWriter myBinaryWriter, double[] values)
		{
			int count = (values == null) ? 0 : values.Length;
			myBinaryWriter.Write(count);
			for (int i = 0; i < count; i++)
				myBinaryWriter.Write(values[i]);
		}
		#endregion
	}
}
