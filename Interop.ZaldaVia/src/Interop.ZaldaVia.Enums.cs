/*
 * Declares named integer constant sets for file versions, fill and image modes, jobs and job
 * errors, modify kinds, object types, snap, pen, print and text settings. There are no methods or
 * shared state. Values pass in and out as plain ints, the default underlying type. Each enum
 * carries a fixed GuidAttribute, so its type GUID stays the same when exposed through COM. Every
 * member has an explicit value, so the numbers are the contract, not the declaration order.
 * Several sets are bit masks, and some sets split one numeric range between them without overlap.
 */
namespace VDrawI5
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Member values fall into bands rather than one run. 0 to 8 are contiguous, then come the
    /// single values 51 and 100, then three-digit groups from 301. A member added later without an
    /// explicit value would silently take the previous value plus one.
    /// </summary>
    [GuidAttribute("CB9E248D-1B2B-49FA-9F73-821074AFB4DD")]
    public enum VdConstFileVer
    {

        VdCadVer25 = 0,

        VdCadVer26 = 1,

        VdCadVer9 = 2,

        VdCadVer10 = 3,

        VdCadVer11 = 4,

        VdCadVer13 = 5,

        VdCadVer14 = 6,

        VdCadVer2000 = 7,

        VdCadVer2004 = 8,

        VdCadVerDgn8 = 51,

        VdCaddefault = 100,

        /// <summary>
        /// In the three-digit band, the hundreds digit and the last digit repeat the digits in the
        /// member name. Vd3x1 is 301 and Vd4x6 is 406, so the 3x group runs 301 to 308, 4x runs 400
        /// to 406 and 5x runs 500 to 501.
        /// </summary>
        Vd3x1 = 301,

        Vd3x2 = 302,

        Vd3x3 = 303,

        Vd3x4 = 304,

        Vd3x5 = 305,

        Vd3x6 = 306,

        Vd3x7 = 307,

        Vd3x8 = 308,

        Vd4x0 = 400,

        Vd4x1 = 401,

        Vd4x2 = 402,

        Vd4x3 = 403,

        Vd4x4 = 404,

        Vd4x5 = 405,

        Vd4x6 = 406,

        Vd5x0 = 500,

        Vd5x1 = 501,
    }

    /// <summary>
    /// Values 0 through 12 are contiguous, so an int cast from that range always names a member. A
    /// value such as 13 or -1 still casts without error, but Enum.IsDefined returns false for it.
    /// </summary>
    [GuidAttribute("A1BD5E02-5D1D-4A8E-B9AC-76DE1F35D8BA")]
    public enum VdConstFill
    {

        VdFillModeNone = 0,

        VdFillModeSolid = 1,

        VdFillModeHatchBDiagonal = 2,

        VdFillModeHatchCross = 3,

        VdFillModeHatchDiagCross = 4,

        VdFillModeHatchFDiagonal = 5,

        VdFillModeHatchHorizontal = 6,

        VdFillModeHatchVertical = 7,

        VdFillModeImage = 8,

        VdFillModeSingleHatch = 9,

        VdFillModeDoubleHatch = 10,

        VdFillModeHatchBlock = 11,

        VdFillModeUnknown = 12,
    }

    /// <summary>
    /// The values 200 to 202 end just below 203, the first VdConstModify value, so no value of one
    /// set equals a value of the other. No member is 0, so default(VdConstFilterFig) has no name.
    /// </summary>
    [GuidAttribute("32B0E110-D81D-4CF7-AD70-C2E07B12672A")]
    public enum VdConstFilterFig
    {

        FILTERFIG_SELECT = 200,

        FILTERFIG_TOOLTIP = 201,

        FILTERFIG_GETEPOINTNTITY = 202,
    }

    /// <summary>
    /// The values are 0 and the powers of two 1, 2 and 4; 3 is skipped. Without a Flags attribute,
    /// a combined value such as 1 | 4 = 5 casts fine but formats through ToString as the number 5
    /// rather than as member names.
    /// </summary>
    [GuidAttribute("9D185059-566C-4950-ADC5-A5A04892E321")]
    public enum VdConstGripBlock
    {

        GripSTANDARD = 0,

        GripALLENTITIES = 1,

        GripBOUNDARY = 2,

        GripAttrib = 4,
    }

    [GuidAttribute("C5C429AB-AA37-4A55-9E0D-62886ECE3A8B")]
    public enum VdConstGripSnap
    {

        GripSnapOFF = 0,

        GripSnapON = 1,
    }

    /// <summary>
    /// VdHightLightShowNormal is declared last but holds 0, so it is still the default value of the
    /// type.
    /// </summary>
    [GuidAttribute("22B2327F-ECBC-44C9-BB54-F6BE8E645476")]
    public enum VdConstHighLight
    {

        VdHightLightDot = 1,

        VdHightLightInvisible = 2,

        VdHightLightShowNormal = 0,
    }

    /// <summary>
    /// The values 0, 2, 6, 103 and 105 are not contiguous, so adding or subtracting one does not
    /// step between neighbouring members. VdTextHorLeft at 0 is the default.
    /// </summary>
    [GuidAttribute("954B5639-436A-418B-B498-985B9F1D6FF0")]
    public enum VdConstHorJust
    {

        VdTextHorCenter = 6,

        VdTextHorLeft = 0,

        VdTextHorRight = 2,

        VdTextHorAligned = 103,

        VdTextHorFit = 105,
    }

    /// <summary>
    /// Every nonzero value is odd: it is 1 plus some of the bits 4, 8 and 16. 5 is 1|4, 9 is 1|8,
    /// 13 is 1|4|8, 17 is 1|16, 21 is 1|4|16 and 25 is 1|8|16. The members named with Transparent
    /// are exactly those with bit 8 set, and those named with Clip are exactly those with bit 4
    /// set.
    /// </summary>
    [GuidAttribute("8DAB5654-DAB0-4A35-A401-E004B933580A")]
    public enum VdConstImg
    {

        VdImageShowRect = 0,

        VdImageShowAll = 1,

        VdImageShowImage = 17,

        VdImageShowAllTransparent = 9,

        VdImageShowImageTransparent = 25,

        VdImageWithClip = 5,

        VdImageWithClipAndTransparent = 13,

        VdImageWithClipNoBorder = 21,
    }

    /// <summary>
    /// The values follow bit arithmetic. VdIntExtendThis (1) OR VdIntExtendArg (2) gives 3, which
    /// is VdIntExtendBoth. VdIntOnBothOperands at 0 has neither bit.
    /// </summary>
    [GuidAttribute("1A8987A1-BE7D-4045-BB60-5AF279EAF24F")]
    public enum VdConstInters
    {

        VdIntOnBothOperands = 0,

        VdIntExtendThis = 1,

        VdIntExtendArg = 2,

        VdIntExtendBoth = 3,
    }

    /// <summary>
    /// Job values run from 100 to 172. Every gap in that run is filled by a VdConstJobError value:
    /// 102 to 106, 139 to 142 and 150. One integer can therefore carry either a job or an error
    /// code without the two meanings overlapping.
    /// </summary>
    [GuidAttribute("67EC7730-1755-4779-8BD5-87B3A1D7E3A0")]
    public enum VdConstJob
    {

        VD_JOBPROMPT = 100,

        VD_JOBZOOM = 101,

        VD_JOBPRINTDLG = 107,

        VD_JOBREGEN = 108,

        VD_JOBLAYERDLG = 109,

        VD_JOBEDITATTRIBDLG = 110,

        VD_JOBSELECT = 111,

        VD_JOBMOVE = 112,

        VD_JOBROTATE = 113,

        VD_JOBSCALE = 114,

        VD_JOBCOPY = 115,

        VD_JOBERASE = 116,

        VD_JOBLINE = 117,

        VD_JOBPOLYLINE = 118,

        VD_JOBARC = 119,

        VD_JOBCIRCLE = 120,

        VD_JOBWBLOCK = 121,

        VD_JOBINSBLOCKDLG = 123,

        VD_JOBINSERT = 124,

        VD_JOBMBLOCK = 125,

        VD_JOBCLIPCOPY = 126,

        VD_JOBCLIPCUT = 127,

        VD_JOBCLIPPASTE = 128,

        VD_JOBTEXT = 129,

        VD_JOBTEXTSTYLE = 130,

        VD_JOBUNDO = 131,

        VD_JOBREDO = 132,

        VD_JOBEXPLODE = 133,

        VD_JOBEXTEND = 134,

        VD_JOBTRIM = 135,

        VD_JOBFILLET = 136,

        VD_JOBOFFSET = 137,

        VD_JOBBREAK = 138,

        VD_JOBPAN = 143,

        VD_JOBIMAGE = 144,

        VD_JOBUSERGET = 145,

        VD_JOBDIM = 146,

        VD_JOBPOINT = 147,

        VD_JOBVIEW3D = 148,

        VD_JOBCMDUSER = 149,

        VD_JOBUCS = 151,

        VD_JOBUCSW = 152,

        VD_JOBLOOKAT = 153,

        VD_JOBMIRROR = 154,

        VD_JOBARRAYRECT = 155,

        VD_JOBARRAYPOLAR = 156,

        VD_JOBCONE = 157,

        VD_JOB3DMESH = 158,

        VD_JOBPLMESH = 159,

        VD_JOBBOX3D = 160,

        /// <summary>
        /// This member repeats VD_JOBBOX3D's value 160, so the two are the same value at run time.
        /// A switch cannot list both as cases, and Enum.ToString on 160 returns one of the two
        /// names with no guarantee which.
        /// </summary>
        VD_JOBSPHERE = 160,

        VD_JOB3DFACE = 161,

        VD_JOB3DROT = 162,

        VD_JOBELLIPSE = 163,

        VD_JOBRECT = 164,

        VD_JOBDINAMICROT3D = 165,

        VD_JOBDINAMICPAN = 166,

        VD_JOBWAITPOINT = 167,

        VD_JOBWAITSTRING = 168,

        VD_JOBDINAMICTEXT = 169,

        VD_JOBWAITLINE = 170,

        VD_JOBSTRETCH = 171,

        VD_JOBDODRAGDROP = 172,
    }

    /// <summary>
    /// No member is 0, so a zero-initialised field of this type holds no named error.
    /// </summary>
    [GuidAttribute("1E08D2EA-719E-48E5-A69A-A916A20FB2B9")]
    public enum VdConstJobError
    {

        VD_NODOCUMENT = 102,

        VD_NOEXTENDS = 103,

        VD_CANCELBYUSER = 104,

        VD_WRONGPARAM = 105,

        VD_PERMISSIONDENIED = 106,

        VD_NOPRINTER = 139,

        VD_INVALIDENTITY = 140,

        VD_INVALIDSELSET = 141,

        VD_NOSELSET = 142,

        VD_NOTWORLDCS = 150,
    }

    [GuidAttribute("BD214435-B9A3-4A4C-A77C-563A1CB133AE")]
    public enum VdConstLWDisplay
    {

        LWDispOFF = 0,

        LWDispON = 1,
    }

    /// <summary>
    /// The three negative members run from -3 to -1. From 0 up, every value equals the number in
    /// its member name: LW_25 is 25 and LW_211 is 211. The steps between them are uneven, so a
    /// value such as 24 casts without error yet matches no member.
    /// </summary>
    [GuidAttribute("1D69E449-A147-4B76-AC29-C14BF4C15A38")]
    public enum VdConstLineWeight
    {

        LW_DOCUMENTDEFAULT = -3,

        LW_BYBLOCK = -2,

        LW_BYLAYER = -1,

        LW_0 = 0,

        LW_5 = 5,

        LW_9 = 9,

        LW_13 = 13,

        LW_15 = 15,

        LW_18 = 18,

        LW_20 = 20,

        LW_25 = 25,

        LW_30 = 30,

        LW_35 = 35,

        LW_40 = 40,

        LW_50 = 50,

        LW_53 = 53,

        LW_60 = 60,

        LW_70 = 70,

        LW_80 = 80,

        LW_90 = 90,

        LW_100 = 100,

        LW_106 = 106,

        LW_120 = 120,

        LW_140 = 140,

        LW_158 = 158,

        LW_200 = 200,

        LW_211 = 211,
    }

    /// <summary>
    /// Values start at 1, so 0, the default of every enum, has no name here.
    /// </summary>
    [GuidAttribute("44C6A431-491C-4948-9254-7AB941DF434D")]
    public enum VdConstLunits
    {

        lu_Scientific = 1,

        lu_Decimal = 2,

        lu_Engineering = 3,

        lu_Architectural = 4,

        lu_Fractional = 5,

        lu_windesk = 6,
    }

    [GuidAttribute("DCFC0DC3-C659-4725-9910-6B6A13077600")]
    public enum VdConstMixMode
    {

        COPYPEN = 13,

        INVERSE_PEN = 7,
    }

    /// <summary>
    /// Values run from 203, directly after VdConstFilterFig, up to 324, with holes at 213 and 234.
    /// Any int can still be cast to this type, so a value received from outside can be checked with
    /// Enum.IsDefined before it is switched on.
    /// </summary>
    [GuidAttribute("78231555-D2DA-464E-8B7F-5106B3AC036C")]
    public enum VdConstModify
    {

        MODIFYTYPE_BREAK = 203,

        MODIFYTYPE_EXTEND = 204,

        MODIFYTYPE_FILLET = 205,

        MODIFYTYPE_MOVE = 206,

        MODIFYTYPE_ROTATE = 207,

        MODIFYTYPE_SCALE = 208,

        MODIFYTYPE_ROTATE3D = 209,

        MODIFYTYPE_TRIM = 210,

        MODIFYTYPE_EDITATTRIB = 211,

        MODIFYTYPE_LAYERPROP = 212,

        MODIFYTYPE_VERTEXLIST = 214,

        MODIFYTYPE_EDGEVISIBILITY = 215,

        MODIFYTYPE_VISIBILITY = 216,

        MODIFYTYPE_CENTERPOINT = 217,

        MODIFYTYPE_ENDANGLE = 218,

        MODIFYTYPE_FILLBKCOLOR = 219,

        MODIFYTYPE_FILLCOLOR = 220,

        MODIFYTYPE_FILLMODE = 221,

        MODIFYTYPE_RADIUS = 222,

        MODIFYTYPE_STARTANGLE = 223,

        MODIFYTYPE_HATCHBLOCK = 224,

        MODIFYTYPE_HATCHSCALE = 225,

        MODIFYTYPE_INVISIBLEMODE = 226,

        MODIFYTYPE_VALUESTRING = 227,

        MODIFYTYPE_PROMPTSTRING = 228,

        MODIFYTYPE_TAGSTRING = 229,

        MODIFYTYPE_VERJUST = 230,

        MODIFYTYPE_HORJUST = 231,

        MODIFYTYPE_INSERTIONPOINT = 232,

        MODIFYTYPE_HEIGHT = 233,

        MODIFYTYPE_ROTATION = 235,

        MODIFYTYPE_STYLENAME = 236,

        MODIFYTYPE_TEXTSTRING = 237,

        MODIFYTYPE_NAME = 238,

        MODIFYTYPE_XREFPATH = 239,

        MODIFYTYPE_XREFFLAG = 240,

        MODIFYTYPE_XREFFLAG2 = 241,

        MODIFYTYPE_ORIGIN = 242,

        MODIFYTYPE_DEFPOINT1 = 243,

        MODIFYTYPE_DEFPOINT2 = 244,

        MODIFYTYPE_TEXTPOSITION = 245,

        MODIFYTYPE_LINEPOSITION = 246,

        MODIFYTYPE_DIMTEXT = 247,

        MODIFYTYPE_DIMTYPE = 248,

        MODIFYTYPE_ARROWNAME = 249,

        MODIFYTYPE_ARROWSIZE = 250,

        MODIFYTYPE_TEXTSTYLE = 251,

        MODIFYTYPE_TEXTHEIGHT = 252,

        MODIFYTYPE_TEXTDIST = 253,

        MODIFYTYPE_HORROTATION = 254,

        MODIFYTYPE_TEXTCOLOR = 255,

        MODIFYTYPE_LINECOLOR = 256,

        MODIFYTYPE_EXTLINEDIST1 = 257,

        MODIFYTYPE_EXTLINEDIST2 = 258,

        MODIFYTYPE_EXTLINEVISIBLE = 259,

        MODIFYTYPE_MAJORANGLE = 260,

        MODIFYTYPE_MAJORLENGTH = 261,

        MODIFYTYPE_MINORLENGTH = 262,

        MODIFYTYPE_URL = 263,

        MODIFYTYPE_TOOLTIP = 264,

        MODIFYTYPE_LABEL = 265,

        MODIFYTYPE_LAYERNAME = 266,

        MODIFYTYPE_HIGHLIGHT = 267,

        MODIFYTYPE_PENCOLOR = 268,

        MODIFYTYPE_PENSTYLE = 269,

        MODIFYTYPE_PENWIDTH = 270,

        MODIFYTYPE_THICKNESS = 271,

        MODIFYTYPE_SETFILENAME = 272,

        MODIFYTYPE_DISPALYMODE = 273,

        MODIFYTYPE_WIDTH = 274,

        MODIFYTYPE_XSCALE = 275,

        MODIFYTYPE_YSCALE = 276,

        MODIFYTYPE_FROZEN = 277,

        MODIFYTYPE_STARTPOINT = 278,

        MODIFYTYPE_ENDPOINT = 279,

        MODIFYTYPE_FILLETRADIUS = 280,

        MODIFYTYPE_APPENDVERTEX = 281,

        MODIFYTYPE_SETVERTEXAT = 282,

        MODIFYTYPE_SETVERTEXLIST = 283,

        MODIFYTYPE_BULGE = 284,

        MODIFYTYPE_INSERTVERTEX = 285,

        MODIFYTYPE_REMOVEVERTEX = 286,

        MODIFYTYPE_FONTNAME = 287,

        MODIFYTYPE_TEXTEXTRA = 288,

        MODIFYTYPE_MOVEGRIPPOINTS = 289,

        MODIFYTYPE_LAYLOCK = 290,

        MODIFYTYPE_ZSCALE = 291,

        MODIFYTYPE_EXPLODE = 292,

        MODIFYTYPE_SPLINETYPE = 293,

        MODIFYTYPE_MIRROR = 294,

        MODIFYTYPE_DECIMALPRECISION = 295,

        MODIFYTYPE_LINSCALEFACTOR = 296,

        MODIFYTYPE_EXTRUSION = 297,

        MODIFYTYPE_LTSCALE = 298,

        MODIFYTYPE_LWEIGHT = 299,

        MODIFYTYPE_HATCHANGLE = 300,

        MODIFYTYPE_BIGFONTNAME = 301,

        MODIFYTYPE_TEXTFLAG = 302,

        MODIFYTYPE_TEXTWFACTOR = 303,

        MODIFYTYPE_ALIGNMENTPOINT = 304,

        MODIFYTYPE_LINEISVISIBLE = 305,

        MODIFYTYPE_DIMLUNIT = 306,

        MODIFYTYPE_DIMAUNIT = 307,

        MODIFYTYPE_DIMADEC = 308,

        MODIFYTYPE_DIMTOL = 309,

        MODIFYTYPE_DIMTP = 310,

        MODIFYTYPE_DIMOVERWRITEVALUE = 311,

        MODIFYTYPE_TRANSFORM = 312,

        MODIFYTYPE_POLYLINEFLAG = 313,

        MODIFYTYPE_DEFPOINT3 = 314,

        MODIFYTYPE_DEFPOINT4 = 315,

        MODIFYTYPE_DIMZIN = 316,

        MODIFYTYPE_DIMAZIN = 317,

        MODIFYTYPE_DIMTM = 318,

        MODIFYTYPE_FACELIST = 319,

        MODIFYTYPE_BULGELIST = 320,

        MODIFYTYPE_BKCOLOREX = 321,

        MODIFYTYPE_DIMLINECOLOR = 322,

        MODIFYTYPE_DIMPOSTSTRING = 323,

        MODIFYTYPE_CLIPBOUNDARY = 324,
    }

    /// <summary>
    /// VDIDC_NONE sits at -1, below the default 0. Values 1 through 13 are contiguous, 14 is
    /// skipped before VDIDC_SIZEALL at 15, and VDIDC_CUSTOM stands apart at 99.
    /// </summary>
    [GuidAttribute("9BBD0EB8-123C-4CC6-AF22-0ECBF79C0E59")]
    public enum VdConstMouse
    {

        VDIDC_NONE = -1,

        VDIDC_DEFAULT = 0,

        VDIDC_ARROW = 1,

        VDIDC_CROSS = 2,

        VDIDC_IBEAM = 3,

        VDIDC_ICON = 4,

        VDIDC_SIZE = 5,

        VDIDC_SIZENESW = 6,

        VDIDC_SIZENS = 7,

        VDIDC_SIZENWSE = 8,

        VDIDC_SIZEWE = 9,

        VDIDC_UPARROW = 10,

        VDIDC_WAIT = 11,

        VDIDC_NO = 12,

        VDIDC_APPSTARTING = 13,

        VDIDC_SIZEALL = 15,

        VDIDC_CUSTOM = 99,
    }

    /// <summary>
    /// Values 1 through 29 are contiguous with no 0 member, so default(VdConstObjectType) matches
    /// no object type.
    /// </summary>
    [GuidAttribute("1C6463D1-6244-4E70-BC50-BD4FD30D80EC")]
    public enum VdConstObjectType
    {

        OBJ_XPROPERTY = 1,

        OBJ_POLYLINE = 2,

        OBJ_LINE = 3,

        OBJ_ARC = 4,

        OBJ_CIRCLE = 5,

        OBJ_TEXT = 6,

        OBJ_ATTRIB = 7,

        OBJ_ELLIPSE = 8,

        OBJ_IMAGE = 9,

        OBJ_RECT = 10,

        OBJ_DIMENSION = 11,

        OBJ_POINT = 12,

        OBJ_3DFACE = 13,

        OBJ_POLYFACE = 14,

        OBJ_POLYHATCH = 15,

        OBJ_VIEWPORT = 16,

        OBJ_INSERT = 17,

        OBJ_BLOCK = 18,

        OBJ_DIMSTYLE = 19,

        OBJ_LAYER = 20,

        OBJ_LAYOUT = 21,

        OBJ_TEXTSTYLE = 22,

        OBJ_XYZ = 23,

        OBJ_XYZLIST = 24,

        OBJ_MATRIX = 25,

        OBJ_VDRENDER = 26,

        OBJ_FILTEROBJECT = 27,

        OBJ_VDCOLOR = 28,

        OBJ_HATCHPATTERN = 29,
    }

    /// <summary>
    /// Each nonzero member is a distinct power of two from 1 to 512, so modes can be ORed into one
    /// value: VdOsnapEnd | VdOsnapCenter is 1 | 4 = 5, and all ten together give 1023. Without a
    /// Flags attribute such combinations format as plain numbers. Testing for one mode needs a
    /// bitwise AND, not equality.
    /// </summary>
    [GuidAttribute("E8E64E8C-3A41-4C1D-A8D1-D9E7D41CEB35")]
    public enum VdConstOsnap
    {

        VdOsnapNone = 0,

        VdOsnapEnd = 1,

        VdOsnapMidle = 2,

        VdOsnapCenter = 4,

        VdOsnapInsert = 8,

        VdOsnapPerpendicular = 16,

        VdOsnapNearest = 32,

        VdOsnapIntersection = 64,

        VdOsnapNode = 128,

        VdOsnapQuadrant = 256,

        VdOsnapTangent = 512,
    }

    /// <summary>
    /// The values form three bands: the basic styles 0 to 5, the contiguous named line types 100 to
    /// 123, and the pair 998 and 999 declared first. Any range check on a band depends on these
    /// exact bounds.
    /// </summary>
    [GuidAttribute("ED188FC4-D190-4A12-9F29-1CC75B6B1FFC")]
    public enum VdConstPen
    {

        VdPenByLayer = 999,

        VdPenByBlock = 998,

        VdPenSolid = 0,

        VdPenDash = 1,

        VdPenDot = 2,

        VdPenDashDot = 3,

        VdPenDashDotDot = 4,

        VdPenInvisible = 5,

        VdLineTypeCENTER = 100,

        VdLineTypeDASHDOT = 101,

        VdLineTypeDASHED = 102,

        VdLineTypeHIDDEN = 103,

        VdLineTypeHIDDEN2 = 104,

        VdLineTypeBORDER = 105,

        VdLineTypeBORDER2 = 106,

        VdLineTypeBORDERX2 = 107,

        VdLineTypeCENTER2 = 108,

        VdLineTypeCENTERX2 = 109,

        VdLineTypeDASHDOT2 = 110,

        VdLineTypeDASHDOTX2 = 111,

        VdLineTypeDASHED2 = 112,

        VdLineTypeDASHEDX2 = 113,

        VdLineTypeDIVIDE = 114,

        VdLineTypeDIVIDE2 = 115,

        VdLineTypeDIVIDEX2 = 116,

        VdLineTypeDOT = 117,

        VdLineTypeDOT2 = 118,

        VdLineTypeDOTX2 = 119,

        VdLineTypeHIDDENX2 = 120,

        VdLineTypePHANTOM = 121,

        VdLineTypePHANTOM2 = 122,

        VdLineTypePHANTOMX2 = 123,
    }

    [GuidAttribute("FF02FD5E-D5FA-45B5-B06D-C369CC219E84")]
    public enum VdConstPenCaps
    {

        PENCAPS_ON = 1,

        PENCAPS_OFF = 0,
    }

    [GuidAttribute("FD76E993-0CBD-4A2E-8E3D-9E84AF3350B9")]
    public enum VdConstPerspectiveMod
    {

        PerspectOFF = 0,

        PerspectON = 1,
    }

    [GuidAttribute("BF0CF16D-392A-433B-B9AA-5DB689AFE41B")]
    public enum VdConstPlineFlag
    {

        PlFlagOPEN = 0,

        PlFlagCLOSE = 1,
    }

    /// <summary>
    /// The members are the six powers of two from 1 to 32, declared out of numeric order, so they
    /// can be ORed together. VDPRINT_INBUF | VDPRINT_OUTBUF is 3, which matches no single member.
    /// </summary>
    [GuidAttribute("FFD06367-6A98-44DB-9124-630151CEC3E8")]
    public enum VdConstPrintDev
    {

        VDPRINT_INBUF = 1,

        VDPRINT_OUTBUF = 2,

        VDPRINT_getDevmode = 32,

        VDPRINT_setPrinterName = 16,

        VDPRINT_setDefaultPrinter = 8,

        VDPRINT_setPrinterProps = 4,
    }

    [GuidAttribute("DCA3CDB3-8585-46D0-8FD4-CC7A39C5286D")]
    public enum VdConstPrintMode
    {

        SCREEN = 0,

        PRINT_PREVIEW = 1,

        PRINT_PRINTER = 2,

        PRINT_PREVIEW_PAPER = 3,

        PRINT_PRINTER_PAPER = 4,
    }

    /// <summary>
    /// Only 1 and 2 are named, so a zero-initialised value is neither orientation.
    /// </summary>
    [GuidAttribute("19C9FB6A-90FD-4791-83ED-571CE84DD8C5")]
    public enum VdConstPrintOrient
    {

        VD_ORIENT_PORTRAIT = 1,

        VD_ORIENT_LANDSCAPE = 2,
    }

    /// <summary>
    /// The values 2, 3, 13, 16, 100 and 101 are declared out of order and are not contiguous, so
    /// the set cannot be walked by incrementing a counter.
    /// </summary>
    [GuidAttribute("3232153F-729C-425D-B589-9CAD25254BF4")]
    public enum VdConstPrinterCapability
    {

        VD_PRINT_CAP_PAPERS = 2,

        VD_PRINT_CAP_PAPERNAMES = 16,

        VD_PRINT_CAP_PAPERSIZE = 3,

        VD_PRINT_CAP_DRIVERNAME = 100,

        VD_PRINT_CAP_PORTNAME = 101,

        VD_PRINT_CAP_RESOLUTIONS = 13,
    }

    [GuidAttribute("AE7654C5-E811-4F25-9565-00D5F6EB33B5")]
    public enum VdConstShowEdge
    {

        EdgeOFF = 0,

        EdgeON = 1,
    }

    [GuidAttribute("AA77843C-8065-4B1E-B0CE-A87C5057A6B3")]
    public enum VdConstSnapIso
    {

        IsoLEFT = 0,

        IsoTOP = 1,

        IsoRIGHT = 2,
    }

    [GuidAttribute("9468B18C-ECBD-4BF2-9EA3-D9B8D89D759A")]
    public enum VdConstSnapStyle
    {

        SnapSTANDARD = 0,

        SnapISOMETRIC = 1,
    }

    [GuidAttribute("E1BA8159-FDB4-42F0-B9BD-F8E30481A6C0")]
    public enum VdConstSpaceMode
    {

        SPACEMOD_MODEL = 0,

        SPACEMOD_PAPER = 1,
    }

    /// <summary>
    /// SFlagSTANDARD is 0 and the others are the single bits 1, 2 and 4, so any mix of them lies
    /// between 0 and 7.
    /// </summary>
    [GuidAttribute("7038280A-DC50-4C9C-948C-3BD9CB541671")]
    public enum VdConstSplineFlag
    {

        SFlagSTANDARD = 0,

        SFlagFITTING = 1,

        SFlagCONTROLPOINTS = 2,

        SFlagQUADRATIC = 4,
    }

    /// <summary>
    /// BACKWARD_UPSIDEDOWN at 6 is the OR of BACKWARD (2) and UPSIDEDOWN (4); the value 1 is not
    /// used.
    /// </summary>
    [GuidAttribute("BC0BF64C-4DC4-494B-8C8C-740126FA1C6C")]
    public enum VdConstTextstyleFlag
    {

        LEFTTORIGHT = 0,

        BACKWARD = 2,

        UPSIDEDOWN = 4,

        BACKWARD_UPSIDEDOWN = 6,
    }

    /// <summary>
    /// Each member is a single bit (2, 4, 8, 16 or 1024), so styles combine by OR: bold with italic
    /// is 2 | 4 = 6. No member is 0, so a value with no bit set has no name.
    /// </summary>
    [GuidAttribute("A9E0A7E3-C524-4793-B56B-C047D6995AB9")]
    public enum VdConstTxtStylExtra
    {

        VdTextStyleBold = 2,

        VdTextStyleItalic = 4,

        VdTextStyleUnderLine = 8,

        VdTextStyleStrikeOut = 16,

        VdTextStyleDrawOutline = 1024,
    }

    /// <summary>
    /// 5 and 6 equal 4 added to UCSICON_Show (1) and UCSICON_Show_Origin (2), though no member
    /// holds 4 by itself.
    /// </summary>
    [GuidAttribute("DD9DA1CA-B591-4EDE-A43C-80DB8FE0A5B0")]
    public enum VdConstUCSIcon
    {

        UCSICON_Show = 1,

        UCSICON_Hide = 0,

        UCSICON_Show_Origin = 2,

        UCSICON_Show_World = 5,

        UCSICON_Show_World_Origin = 6,
    }

    /// <summary>
    /// The values 0, 8, 24 and 100 are declared out of numeric order. VdTextVerTop at 0 is the
    /// default value of the type.
    /// </summary>
    [GuidAttribute("6CF07260-6FC5-44B2-8C83-FFB27E4010DF")]
    public enum VdConstVerJust
    {

        VdTextVerBaseLine = 24,

        VdTextVerCen = 100,

        VdTextVerBottom = 8,

        VdTextVerTop = 0,
    }

    /// <summary>
    /// Values lie between 1000 and 1071 with wide gaps and no 0 member, so a received number must
    /// match one of these exact values to be named.
    /// </summary>
    [GuidAttribute("2A1F8CF8-3630-426B-905E-89A285E80F46")]
    public enum VdConstXPropType
    {

        XD_STRING = 1000,

        XD_BINDATA = 1004,

        XD_OBJHANDLE = 1005,

        XD_POINT = 1010,

        XD_WORLDPOS = 1011,

        XD_WORLDDISP = 1012,

        XD_WORLDDIR = 1013,

        XD_REAL = 1040,

        XD_DIST = 1041,

        XD_SCALE = 1042,

        XD_INT = 1070,

        XD_LONG = 1071,
    }

    /// <summary>
    /// INVALID is 0, so a zero-initialised field of this type reads as INVALID until it is set.
    /// </summary>
    [GuidAttribute("76A755A8-4AA2-48B6-9421-64D21C2FFD05")]
    public enum VdConstXYZFlag
    {

        INVALID = 0,

        VALID = 1,
    }

    [GuidAttribute("A21D3492-8A52-41DB-9D5A-5FBBB44BC04F")]
    public enum VdConstXrefFlag
    {

        XrefOFF = 0,

        XrefON = 1,
    }

    /// <summary>
    /// VdDropEffect_None is 0, so an unset field reads as None. 3, the OR of Copy (1) and Move (2),
    /// has no name.
    /// </summary>
    [GuidAttribute("2AD3FE47-A02A-460C-9A26-4A91313FA3CF")]
    public enum VdDropEffect
    {

        VdDropEffect_None = 0,

        VdDropEffect_Copy = 1,

        VdDropEffect_Move = 2,
    }
}
