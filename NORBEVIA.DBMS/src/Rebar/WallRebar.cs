/*
 * Holds one wall's reinforcement settings: grade, horizontal and vertical bar diameter and
 * spacing, layer count, opening bars and end-part bars. Both constructors run Initialize, which
 * guarantees the four RebarStruc members exist; Read depends on this because it fills those
 * objects in place. Read and Write use one fixed field order, so the two must change together.
 * Equals gives value comparison. MoreThan compares steel area per metre, looking diameters up in
 * ParaManager.Instance.Rebars.
 */
using System;
using System.IO;
using DBMS.AppDB.DataClass.Parameters;

namespace DBMS.AppDB.DataClass.Rebar {
	public class WallRebar {
		public string Grade;
		public bool Zigzag;
		public int Layers;

		public string Dia_H;
		public int Space_H;

		public string Dia_V;
		public int Space_V;

		public RebarStruc ReinforceBarOfEndPart;

		public bool OpeningRebar;
		public RebarStruc OpeningRebar_H;
		public RebarStruc OpeningRebar_V;
		public RebarStruc OpeningRebar_S;

		public string ArrangeInfo;

		/// <summary>
		/// True only when the end-part bar has a non-empty diameter and a non-zero count.
		/// </summary>
		public bool EndPartReinfRebar {
			get {
				return !ReinforceBarOfEndPart.Dia.Equals(string.Empty) && ReinforceBarOfEndPart.Num != 0;
			}
		}

		public WallRebar() {
			this.Initialize();
		}

		/// <summary>
		/// Opening and end-part bars are copied through new RebarStruc instances, so the copy does
		/// not share them with the source.
		/// </summary>
		public WallRebar(WallRebar wallRebar) : this() {
			this.Dia_H = wallRebar.Dia_H;
			this.Dia_V = wallRebar.Dia_V;
			this.Grade = wallRebar.Grade;
			this.OpeningRebar = wallRebar.OpeningRebar;
			this.OpeningRebar_H = new RebarStruc(wallRebar.OpeningRebar_H);
			this.OpeningRebar_V = new RebarStruc(wallRebar.OpeningRebar_V);
			this.OpeningRebar_S = new RebarStruc(wallRebar.OpeningRebar_S);
			this.Layers = wallRebar.Layers;
			this.Space_H = wallRebar.Space_H;
			this.Space_V = wallRebar.Space_V;
			this.Zigzag = wallRebar.Zigzag;
			this.ReinforceBarOfEndPart = new RebarStruc(wallRebar.ReinforceBarOfEndPart);
		}

		/// <summary>
		/// Only allocates the RebarStruc members that are still null. Calling this on a used object
		/// therefore keeps their existing contents while the scalar fields go back to defaults,
		/// with Layers set to 2.
		/// </summary>
		public void Initialize() {
			this.Dia_H = string.Empty;
			this.Dia_V = string.Empty;
			this.Grade = string.Empty;
			this.OpeningRebar = false;

			if (this.OpeningRebar_H == null) {
				this.OpeningRebar_H = new RebarStruc();
			}

			if (this.OpeningRebar_V == null) {
				this.OpeningRebar_V = new RebarStruc();
			}

			if (this.OpeningRebar_S == null) {
				this.OpeningRebar_S = new RebarStruc();
			}

			if (this.ReinforceBarOfEndPart == null) {
				this.ReinforceBarOfEndPart = new RebarStruc();
			}

			this.Layers = 2;
			this.Space_H = 0;
			this.Space_V = 0;
			this.Zigzag = false;
			this.ArrangeInfo = string.Empty;
		}

		public override string ToString() {
			return string.Format("Grade = {0}, Zigzag = {1}, Layers = {2}, Dia_H = {3}, Space_H = {4}, Dia_V = {5}, Space_V = {6}, OpeningRebar = {7}",
								 this.Grade, this.Zigzag, this.Layers, this.Dia_H, this.Space_H, this.Dia_V, this.Space_V, this.OpeningRebar);
		}

		public override bool Equals(object o) {
			if (o == null) {
				return false;
			}
			// Compares against the exact runtime type, so an instance of a derived class never
			// equals a WallRebar.
			if (o.GetType() != Type.GetType("DBMS.AppDB.DataClass.Rebar.WallRebar")) {
				return false;
			}
			WallRebar op = (WallRebar)o;

			if (!this.Grade.Equals(op.Grade)) {
				return false;
			}
			if (Zigzag != op.Zigzag) {
				return false;
			}
			if (Layers != op.Layers) {
				return false;
			}
			if (!this.Dia_H.Equals(op.Dia_H)) {
				return false;
			}
			if (Space_H != op.Space_H) {
				return false;
			}
			if (!this.Dia_V.Equals(op.Dia_V)) {
				return false;
			}
			if (Space_V != op.Space_V) {
				return false;
			}
			if (this.ReinforceBarOfEndPart.Num != op.ReinforceBarOfEndPart.Num) {
				return false;
			}
			// The counts already match here, so end-part diameter and grade matter only when bars
			// exist. Two objects with Num 0 but different Dia are still equal.
			if (this.ReinforceBarOfEndPart.Num != 0 && op.ReinforceBarOfEndPart.Num != 0) {
				if (!this.ReinforceBarOfEndPart.Dia.Equals(op.ReinforceBarOfEndPart.Dia)) {
					return false;
				}
				if (!this.ReinforceBarOfEndPart.Grade.Equals(op.ReinforceBarOfEndPart.Grade)) {
					return false;
				}
			}
			if (this.OpeningRebar != op.OpeningRebar) {
				return false;
			}
			// When every opening-bar member is null on both sides, they count as equal without
			// further checks.
			if (this.OpeningRebar_H == null && op.OpeningRebar_H == null &&
				this.OpeningRebar_V == null && op.OpeningRebar_V == null &&
				this.OpeningRebar_S == null && op.OpeningRebar_S == null) {
				return true;
			}
			if (this.OpeningRebar_H == null || this.OpeningRebar_V == null || this.OpeningRebar_S == null) {
				return false;
			}
			if (!this.OpeningRebar_H.Equals(op.OpeningRebar_H)) {
				return false;
			}
			if (!this.OpeningRebar_V.Equals(op.OpeningRebar_V)) {
				return false;
			}
			if (!this.OpeningRebar_S.Equals(op.OpeningRebar_S)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// The hash comes from ToString, which covers only the main fields. Objects that differ
		/// only in opening or end-part bars share a hash, which stays consistent with Equals.
		/// </summary>
		public override int GetHashCode() {
			return ToString().GetHashCode();
		}

		/// <summary>
		/// Uses a strict comparison, so equal total areas return false. An unknown diameter or zero
		/// spacing adds nothing to either side.
		/// </summary>
		public bool MoreThan(WallRebar rebar) {
			double areaA = GetHzBarTotalArea() + GetVtBarTotalArea();
			double areaB = rebar.GetHzBarTotalArea() + rebar.GetVtBarTotalArea();
			return areaA > areaB;
		}

		/// <summary>
		/// Multiplies the listed bar area As by the number of bars per 1000 units of wall. For
		/// example, As 78.5 at spacing 200 gives 392.5. An unlisted diameter or a zero spacing
		/// returns 0, and the zero check prevents division by zero.
		/// </summary>
		public double GetHzBarTotalArea() {
			double area = 0;
			if (!ParaManager.Instance.Rebars.Contains(Dia_H)) {
				return 0;
			}
			if (Space_H == 0) {
				return 0;
			}
			// 1000.0 / Space_H is floating-point division, so a spacing of 300 gives 3.33 bars per
			// metre and a spacing over 1000 gives a fraction of a bar.
			area = ParaManager.Instance.Rebars[Dia_H].As * (1000.0 / Space_H);
			return area;
		}

		/// <summary>
		/// Same calculation as the horizontal area, using the vertical diameter and spacing.
		/// </summary>
		public double GetVtBarTotalArea() {
			double area = 0;
			if (!ParaManager.Instance.Rebars.Contains(Dia_V)) {
				return 0;
			}
			if (Space_V == 0) {
				return 0;
			}
			area = ParaManager.Instance.Rebars[Dia_V].As * (1000.0 / Space_V);
			return area;
		}

		/// <summary>
		/// The constructor has already created the RebarStruc members, so their Read calls fill
		/// existing objects. Field order must mirror Write exactly.
		/// </summary>
		public static WallRebar Read(BinaryReader myBinaryReader) {
			WallRebar wallRebar = new WallRebar();
			wallRebar.Grade = myBinaryReader.ReadString();
			wallRebar.Zigzag = myBinaryReader.ReadBoolean();
			wallRebar.Layers = myBinaryReader.ReadInt32();
			wallRebar.Dia_H = myBinaryReader.ReadString();
			wallRebar.Space_H = myBinaryReader.ReadInt32();
			wallRebar.Dia_V = myBinaryReader.ReadString();
			wallRebar.Space_V = myBinaryReader.ReadInt32();
			wallRebar.OpeningRebar = myBinaryReader.ReadBoolean();
			wallRebar.OpeningRebar_H.Read(myBinaryReader);
			wallRebar.OpeningRebar_V.Read(myBinaryReader);
			wallRebar.OpeningRebar_S.Read(myBinaryReader);
			wallRebar.ReinforceBarOfEndPart.Read(myBinaryReader);
			wallRebar.ArrangeInfo = myBinaryReader.ReadString();
			return wallRebar;
		}

		public void Write(BinaryWriter myBinaryWriter) {
			// Fetched before writing begins and used only when a diameter is null. In that case a
			// name from the current rebar reference is written, so Read still finds a string at
			// that position.
			RebarReference refRebar = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

			myBinaryWriter.Write(this.Grade);
			myBinaryWriter.Write(this.Zigzag);
			myBinaryWriter.Write(this.Layers);

			if (this.Dia_H != null) {
				myBinaryWriter.Write(this.Dia_H);
			} else {
				myBinaryWriter.Write(refRebar.GetDiaName(10));
			}
			myBinaryWriter.Write(this.Space_H);
			if (this.Dia_V != null) {
				myBinaryWriter.Write(this.Dia_V);
			} else {
				myBinaryWriter.Write(refRebar.GetDiaName(10));
			}
			myBinaryWriter.Write(this.Space_V);

			myBinaryWriter.Write(this.OpeningRebar);
			this.OpeningRebar_H.Write(myBinaryWriter);
			this.OpeningRebar_V.Write(myBinaryWriter);
			this.OpeningRebar_S.Write(myBinaryWriter);

			this.ReinforceBarOfEndPart.Write(myBinaryWriter);
			myBinaryWriter.Write(this.ArrangeInfo);
		}
	}
}
