namespace NORBEVIA.Code
{
    /// <summary>
    /// Seismic design type as stored in ParaManager.SeismicType, named for the code whose rules
    /// apply: 0 non-seismic (model code minimum ratio), 1 critical zone of one height,
    /// 2 critical zone of 1.5 heights (see CritialZoneMinLength_Beam).
    /// </summary>
    public enum SeismicCodeTypeConstants
    {
        SCT_KDS_MODEL = 0,
        SCT_USA = 1,
        SCT_ATC = 2
    }
}
