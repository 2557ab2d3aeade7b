/*
 * Lists five angle unit choices, numbered 0 to 4 from decimal degrees through surveyor.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("0FD67418-0600-4E52-B4FE-21C6AAC31699")]
    public enum VdConstAunits 
    {
        au_Decdegrees = 0,
        au_Degrees = 1,
        au_Gradians = 2,
        au_Radians = 3,
        au_Surveyor = 4,
    }
}
