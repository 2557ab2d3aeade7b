namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Index of a folder in ParaManager.GeneratedDwgs.Forlders_Auto / Dwgs_Auto, in the order the
	/// drawing list is generated (general note, floors, sections, rebar lists, column long
	/// sections, slab rebar).
	/// </summary>
	public enum DwgSheetIDX
	{
		GENERALNOTE = 0,
		PLAN = 1,
		SECTION = 2,
		LIST = 3,
		COLLONGSECT = 4,
		SLABREBAR = 5,
	}

	/// <summary>
	/// The beam rebar section view style kept as a byte in BeamCode.BeamRebarSectViewStyle. Style 0
	/// draws every section at one scale (no per-template member scale column).
	/// </summary>
	public enum eBeamRebarSectionViewStyle : byte
	{
		OneScale = 0,
	}
}
