/*
 * Delegate matching MouseMove, in which every argument, coordinates included, is passed by
 * reference.
 */
using System.Runtime.InteropServices;


namespace EldeLia
{
    [ComVisible(false)]
    public delegate void __MiviTroProperties_MouseMoveEventHandler(ref short Button, ref short Shift, ref float x, ref float y);
}
