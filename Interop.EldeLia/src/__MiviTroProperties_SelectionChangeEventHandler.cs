/*
 * Delegate matching SelectionChange, which receives the row and column as input-only integers.
 */
using System.Runtime.InteropServices;


namespace EldeLia
{
    [ComVisible(false)]
    public delegate void __MiviTroProperties_SelectionChangeEventHandler([In] int lRow, [In] int lCol);
}
