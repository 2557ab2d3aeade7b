/*
 * Groups integer fields for a bar section with four nested unit records: SectI and SectJ for
 * section base data, one for stiffness and one for design.
 */
namespace DBMS.AppDB.DataClass.Section
{
	public class BarSection_UNIT
	{
		public int nStype;
		public int SName;
		public int Shape;
		public int nOffsetPoint;
		public T_SECT_SECTBASE_UNIT SectI;
		public T_SECT_SECTBASE_UNIT SectJ;
		public int nLytype;
		public int nLztype;
		public int nSRCtype;
		public int Matl_Elast;
		public int Matl_Density;
		public int Matl_Poisson_S;
		public int Matl_Poisson_C;
		public int PeriIn;
		public int PeriOut;
		public int BuiltUpFlag;
		public T_SECT_STIFFNESS_UNIT Stiffness;
		public T_SECT_DESIGN_UNIT Design;
		public int dUserDefOffsetY;
		public int dUserDefOffsetZ;
		public int dShearCheckPos;
		public int dWebThk;
		public int dWebThkShear;
		public int dKt;
		public int dMeshSize;

		/// <summary>
		/// All four nested records are created here, so none of them is null on a new instance.
		/// </summary>
		public BarSection_UNIT()
		{
			SectI = new T_SECT_SECTBASE_UNIT();
			SectJ = new T_SECT_SECTBASE_UNIT();
			Stiffness = new T_SECT_STIFFNESS_UNIT();
			Design = new T_SECT_DESIGN_UNIT();
		}
	}
}
