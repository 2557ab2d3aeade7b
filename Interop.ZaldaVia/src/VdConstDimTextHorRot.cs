/*
 * Two text placements; the zero default is DIMTEXT_ALIGN, and 1 is DIMTEXT_HORIZONTAL.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("70A49C8C-739E-4A4B-94DB-84F892951921")]
    public enum VdConstDimTextHorRot
    {
        DIMTEXT_HORIZONTAL = 1,
        DIMTEXT_ALIGN = 0,
    }
}
