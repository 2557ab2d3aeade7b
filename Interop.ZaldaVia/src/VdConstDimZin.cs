/*
 * Values add up as bits: 4 for no-lead, 8 for no-trail and 1 for feet-all, so 13 = 1 + 4 + 8.
 * Names share values, so converting a value back to a name may give either name.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("112BEDEE-5CA4-43A4-B970-139C1C8A7B54")]
    public enum VdConstDimZin
    {
        LZIN_DECIMAL_ALL = 0,
        LZIN_DECIMAL_NO_LEAD = 4,
        LZIN_DECIMAL_NO_TRAIL = 8,
        LZIN_DECIMAL_NO_LEAD_TRAIL = 12,
        LZIN_FEET_NO_ZEROS = 0,
        LZIN_FEET_ALL = 1,
        LZIN_FEET_ALL_INCH_NO_LEAD = 5,
        LZIN_FEET_ALL_INCH_NO_TRAIL = 9,
        LZIN_FEET_ALL_INCH_NO_LEAD_TRAIL = 13,
        LZIN_FEET_NO_ZEROS_INCH_NO_LEAD = 4,
        LZIN_FEET_NO_ZEROS_INCH_NO_TRAIL = 8,
        LZIN_FEET_NO_ZEROS_INCH_NO_LEAD_TRAIL = 12,
    }
}
