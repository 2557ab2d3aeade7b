using System.Xml.Serialization;

using NORBEVIA;

namespace DBMS.AppDB
{
    /// <summary>
    /// Holds one conversion factor per physical quantity. Each field's trailing comment names the
    /// base unit that quantity is expressed in.
    /// </summary>
    public struct T_UNIT_CONVERT
    {
        #region PRIVATE CONVERT_UNIT DB ATTRIBUTES
        public double dblBase_Length;		// LENGTH	: mm 
        public double dblBase_Force;		// FORCE	: N
        public double dblBase_Area;			// AREA		: mm2
        public double dblBase_Volume;		// VOLRUME	: mm3
        public double dblBase_Stif;			// STIFFNESS: N/mm
        public double dblBase_Moment;		// MOMENT	: N·mm
		/// <summary>
		/// The trailing comment gives kN/m2 here, while the other fields use N and mm.
		/// </summary>
		public double dblBase_UnitForce;	// UNIT FORCE: KN/m2
		/// <summary>
		/// The trailing comment says UNIT FORCE, but the field name is UnitMoment and the unit
		/// given is kN/m.
		/// </summary>
		public double dblBase_UnitMoment;	// UNIT FORCE: KN/m
        public double dblBase_RoSpring;		// ROTATIONAL SPRING: N·mm/deg
        public double dblBase_CpSpring;		// CIRCULAR PLATE SPRING: N/mm3
        public double dblBase_Stress;		// STRESS	: MPa
        public double dblBase_Density;		// DENSITY	: kgf/mm3
        public double dblBase_Mass;			// MASSES	: kgf·s2/mm
        public double dblBase_Length6;		// Length·Dimension ^6;	: mm6
        #endregion
    }
	
    /// <summary>
    /// Index counterpart of T_UNIT_CONVERT, but only length and force have an index here.
    /// </summary>
    public struct T_UNIT_INDEX
    {
        #region PRIVATE CONVERT_UNIT DB INDEX ATTRIBUTES
        public int nBase_Length;		// LENGTH	: mm 
        public int nBase_Force;		// FORCE	: N
        #endregion
    }
}
