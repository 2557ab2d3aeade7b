/*
 * Lists the two angle directions: counter-clockwise at 0, clockwise at 1.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;
    
    [Guid("DE771F2E-7D14-4656-892F-A79A765FEC01")]
    public enum VdConstAngDir 
    {
        COUNTER_CLOCKWISE = 0,
        CLOCKWISE = 1,
    }
}
