/*
 * Two vertical placements; the zero default is DIMTEXT_CENTER, and 1 is DIMTEXT_ABOVE.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("265FE7A4-A142-4371-AE04-D88411FB9B78")]
    public enum VdConstDimTextVerJust 
    {
        DIMTEXT_ABOVE = 1,
        DIMTEXT_CENTER = 0,
    }
}
