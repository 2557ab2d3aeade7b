/*
 * Delegate matching MouseDown, passing button, shift, coordinates and bDoDefault by reference.
 */
using System.Runtime.InteropServices;


namespace EldeLia
{
    [ComVisible(false)]
    public delegate void __MiviTroProperties_MouseDownEventHandler(ref short Button, ref short Shift, ref float x, ref float y, ref bool bDoDefault);
}
