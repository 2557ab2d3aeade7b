namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// How a rebar name is shown (the RebarDisplayType values 0 to 3, as Const.K_REBARDISPLAYTYPE_*).
    /// </summary>
    public enum RebarNameDisplayType
    {
        kRebarP = 0,
        kRebarS = 1,
        kRebarPHI = 2,
        kRebarTOR = 3
    }

    /// <summary>
    /// Keys of RebarRefCodeMap that stand for a manufacturer rather than a material code; the IS
    /// rebar table is stored under 6.
    /// </summary>
    public enum RebarManufacturer
    {
        kHIGH_SUNG = 6
    }
}
