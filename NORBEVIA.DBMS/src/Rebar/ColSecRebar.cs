/*
 * Base for column-section rebar data: the public constructor picks a hoop structure from a type
 * code, and both equality and hashing go through ToString. The remaining virtual members return
 * fixed defaults (true, false, 0 or nothing) that subclasses override.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Rebar
{
	public class ColSecRebar : SecRebar
	{
		public HoopStruc HoopBar;
		protected ColSecRebar()
		{
			
		}

		public ColSecRebar(int iHoopType)
			: base()
		{
			// Only code 6 selects HoopStruc6; every other value, including 0 or a negative one,
			// falls back to HoopStruc1.
			if (iHoopType == 6)
				HoopBar = new HoopStruc6();
			else
				HoopBar = new HoopStruc1();
		}

		public virtual bool CheckProperStirrup()
		{
			return true;
		}

		/// <summary>
		/// Two instances compare equal when they have the same type and the same string form.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o == null || o.GetType() != GetType())
				return false;
			return ToString() == o.ToString();
		}

		/// <summary>
		/// Hashes the same string that Equals compares, so equal instances share a hash, and a
		/// subclass's ToString drives both.
		/// </summary>
		public override int GetHashCode()
		{
			return this.ToString().GetHashCode();
		}

		public virtual bool MoreThan(ColSecRebar rebar)
		{
			return true;
		}

		public virtual double GetMainBarTotalArea()
		{
			return 0;
		}

		public virtual void Read(BinaryReader myBinaryReader)
		{

		}

		public virtual void Write(BinaryWriter myBinaryWriter)
		{

		}

		public virtual bool ExistRebar()
		{
			return false;
		}

		public virtual bool Equals_Square(object o, double thisBetaAngle, double compBetaAngle)
		{
			return false;
		}

		public virtual void ChangeBH()
		{
		}
	}
}
