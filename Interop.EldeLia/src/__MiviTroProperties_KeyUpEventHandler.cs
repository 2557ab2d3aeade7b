/*
 * Delegate matching KeyUp, which receives the key code and shift state by reference.
 */
using System.Runtime.InteropServices;


namespace EldeLia
{
    [ComVisible(false)]
    public delegate void __MiviTroProperties_KeyUpEventHandler(ref short KeyCode, ref short Shift);
}
