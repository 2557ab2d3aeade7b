/*
 * Lists 45 code-page choices, numbered 0 through 44 with no gaps, as a COM-visible enum whose Guid
 * ties it to a type library, so each choice travels as a plain integer index.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("E656001F-6459-4610-9678-57806A8396A2")]
    public enum VdConstCodePage
    {
        /// <summary>
        /// SYSTEM = 0 means the system code page. The values are positions in a list, not Windows
        /// code page numbers, so ansi_1252 = 30.
        /// </summary>
        SYSTEM = 0,
        ascii = 1,
        iso8859_1 = 2,
        iso8859_2 = 3,
        iso8859_3 = 4,
        iso8859_4 = 5,
        iso8859_5 = 6,
        iso8859_6 = 7,
        iso8859_7 = 8,
        iso8859_8 = 9,
        iso8859_9 = 10,
        dos437 = 11,
        dos850 = 12,
        dos852 = 13,
        dos855 = 14,
        dos857 = 15,
        dos860 = 16,
        dos861 = 17,
        dos863 = 18,
        dos864 = 19,
        dos865 = 20,
        dos869 = 21,
        /// <summary>
        /// dos932 = 22 and ansi_932 = 38 are separate entries, so the same page number in a name
        /// does not mean the same index.
        /// </summary>
        dos932 = 22,
        mac_roman = 23,
        big5 = 24,
        ksc5601 = 25,
        johab = 26,
        dos866 = 27,
        ansi_1250 = 28,
        ansi_1251 = 29,
        ansi_1252 = 30,
        /// <summary>
        /// gb2312 breaks the ansi_ run at 31, so an index cannot be worked out from a name's group
        /// or page number.
        /// </summary>
        gb2312 = 31,
        ansi_1253 = 32,
        ansi_1254 = 33,
        ansi_1255 = 34,
        ansi_1256 = 35,
        ansi_1257 = 36,
        ansi_874 = 37,
        ansi_932 = 38,
        ansi_936 = 39,
        ansi_949 = 40,
        ansi_950 = 41,
        ansi_1361 = 42,
        ansi_1200 = 43,
        ansi_1258 = 44,
    }
}
