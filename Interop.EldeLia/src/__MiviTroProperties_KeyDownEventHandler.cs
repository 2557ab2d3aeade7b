/*
 * Delegate matching KeyDown, with all three arguments passed by reference.
 */
using System.Runtime.InteropServices;


namespace EldeLia
{
    [ComVisible(false)]
    public delegate void __MiviTroProperties_KeyDownEventHandler(ref short KeyCode, ref short Shift, ref bool bDoDefault);
}
