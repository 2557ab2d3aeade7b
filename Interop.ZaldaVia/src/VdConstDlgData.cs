/*
 * Two dialog data ids, 1 for PRINTMM and 2 for PRINTDU; 0 is unused.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("343D066E-ACA4-49B0-8782-8DAE1EBA53BA")]
    public enum VdConstDlgData
    {
        UpdateDlgDataID_PRINTMM = 1,
        UpdateDlgDataID_PRINTDU = 2,
    }
}
