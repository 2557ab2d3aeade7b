/*
 * Numbers command actions without keeping value order: 0 to 4 for the ACTION members, 6 to 26 for
 * the CMDGET members and 100 for DRAWCURSOR. No value repeats and 5 is unused, so a switch on
 * these values sees each case once.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("911329BC-56B8-4B50-BF85-DCF5C99FE2C5")]
    public enum VdConstCmdActions
    {
        CMDGETLINE = 6,
        CMDGETLINEANGLE = 12,
        CMDGETPOLYARC = 11,
        CMDGETARC = 8,
        CMDGETARC2 = 18,
        CMDGETCIRCLE = 9,
        CMDGETDIM = 16,
        CMDGETELLIPSE = 17,
        CMDGETCIRCLE2P = 19,
        CMDGETCIRCLE3P = 20,
        CMDGETARC3P = 21,
        CMDGETPAN = 23,
        CMDGET3DROT = 24,
        DRAWCURSOR = 100,
        ACTIONMOVE = 0,
        ACTIONROTATE = 1,
        ACTIONSCALE = 2,
        ACTIONMIRROR = 3,
        ACTIONSTRETCH = 4,
        CMDGETCORNER = 7,
        CMDGETCORNERFORSELECT = 10,
        CMDGETANGLE = 13,
        CMDGETDIST = 14,
        CMDGETPOINT = 15,
        CMDGETRECTANGLE = 22,
        CMDGETSTRING = 25,
        CMDGETDYNTEXT = 26,
    }
}
