using DBMS.AppDB.DataClass.Codes;

namespace DBMS.AppDB.DataClass.Settings
{
    /// <summary>
    /// 해석/설계 기준 종류
    /// </summary>
    public enum DesignCode
    {
        /// <summary>
        /// NTC2008
        /// </summary>
        NTC2008,
        /// <summary>
        /// Eurocode2_04
        /// </summary>
        Eurocode2_04,
        /// <summary>
        /// ACI_318_08
        /// </summary>
        ACI_318_08,
        /// <summary>
        /// ACI_318_11
        /// </summary>
        ACI_318_11
    }
}
