/*
 * Numbers dimension properties from 1 to 26 with no gaps or repeats, one value per member, keeping
 * the lower-case dim-style member names as they stand.
 */
namespace VDrawI5 
{
    using System.Runtime.InteropServices;

    [Guid("E6B20231-A1FB-44AC-BDDF-06817DA9F7BC")]
    public enum VdConstDimOverWrite
    {
        /// <summary>
        /// Values start at 1, not 0, so a default-initialized field of this type holds 0 and
        /// matches no member.
        /// </summary>
        VD_DIMOPROP_scale = 1,
        VD_DIMOPROP_arrowSize = 2,
        VD_DIMOPROP_textHeight = 3,
        VD_DIMOPROP_textDist = 4,
        VD_DIMOPROP_textHorJust = 5,
        VD_DIMOPROP_textVerJust = 6,
        VD_DIMOPROP_textIsHorizontal = 7,
        VD_DIMOPROP_textColor = 8,
        VD_DIMOPROP_extlineColor = 9,
        VD_DIMOPROP_extlinedist1 = 10,
        VD_DIMOPROP_extlinedist2 = 11,
        VD_DIMOPROP_extlineIsvisible = 12,
        VD_DIMOPROP_dimdec = 13,
        VD_DIMOPROP_dimlfac = 14,
        VD_DIMOPROP_lineIsInvisible = 15,
        VD_DIMOPROP_dimlunit = 16,
        VD_DIMOPROP_dimaunit = 17,
        VD_DIMOPROP_dimadec = 18,
        VD_DIMOPROP_dimtol = 19,
        VD_DIMOPROP_dimtp = 20,
        VD_DIMOPROP_ArrowName = 21,
        VD_DIMOPROP_dimzin = 22,
        VD_DIMOPROP_dimazin = 23,
        VD_DIMOPROP_dimtm = 24,
        VD_DIMOPROP_dimclrd = 25,
        VD_DIMOPROP_dimpost = 26,
    }
}
