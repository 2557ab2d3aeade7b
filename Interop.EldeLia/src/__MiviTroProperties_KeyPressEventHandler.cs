/*
 * Delegate matching KeyPress, where KeyAscii is by reference so handlers can replace it.
 */
using System.Runtime.InteropServices;


namespace EldeLia
{
    [ComVisible(false)]
    public delegate void __MiviTroProperties_KeyPressEventHandler(ref short KeyAscii);
}
