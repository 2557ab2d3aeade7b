/*
 * Enumerates two printer flags, Prn_Default at 0 and Prn_DCBitmap at 1.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("BBABA68A-B2C5-4504-BE7D-F8095D164ACD")]
    public enum PrinterFlag {
        Prn_Default = 0,
        Prn_DCBitmap = 1,
    }
}
