/*
 * Names color values: 0 means by layer, 256 means by block, and 1 to 7 are the seven named colors.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("A7EE5BE2-95FD-44B0-8948-2068C0327CFF")]
    public enum VdConstColor {
        VdColorByLayer = 0,
        VdColorByBlock = 256,
        VdColorRed = 1,
        VdColorYellow = 2,
        VdColorGreen = 3,
        VdColorCyan = 4,
        VdColorBlue = 5,
        VdColorMagenta = 6,
        VdColorWhite = 7,
    }
}
