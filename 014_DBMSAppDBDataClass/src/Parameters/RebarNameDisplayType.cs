namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// How a rebar name is shown (the RebarDisplayType values 0 to 3).
    /// </summary>
    public enum RebarNameDisplayType
    {
        kRebarS = 0,
        kRebarP = 1,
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
