/*
 * Four decimal zero settings from 0 to 3; value 3 equals 1 plus 2, matching the member named for
 * both no-lead and no-trail.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("50E06E56-9B92-472C-ACD4-72CE4AD3C420")]
    public enum VdConstDimAZin 
    {
        AZIN_DECIMAL_ALL = 0,
        AZIN_DECIMAL_NO_LEAD = 1,
        AZIN_DECIMAL_NO_TRAIL = 2,
        AZIN_DECIMAL_NO_LEAD_TRAIL = 3,
    }
}
