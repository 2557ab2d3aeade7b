/*
 * Off/on switch for coordinate mode, 0 for off and 1 for on.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("17410D1D-FD3E-48A2-AE65-36FDD5C70556")]
    public enum VdConstCoordMode 
    {
        CoordOFF = 0,
        CoordON = 1,
    }
}
