// Stands in for the CAD engine (its .NET constants namespace): the enums the program uses. Where the
// ActiveX face has the same enum, the values are the same, so the two faces convert by cast.
namespace MiviTro.Professional.Constants
{
    public enum VdConstLineWeight
    {
        LW_BYLAYER = -1, LW_BYBLOCK = -2, LW_DOCUMENTDEFAULT = -3,
        LW_0 = 0, LW_5 = 5, LW_9 = 9, LW_13 = 13, LW_15 = 15, LW_18 = 18, LW_20 = 20, LW_25 = 25, LW_30 = 30,
        LW_35 = 35, LW_40 = 40, LW_50 = 50, LW_53 = 53, LW_60 = 60, LW_70 = 70, LW_80 = 80, LW_90 = 90, LW_100 = 100,
        LW_106 = 106, LW_120 = 120, LW_140 = 140, LW_158 = 158, LW_200 = 200, LW_211 = 211
    }
    public enum VdConstFill { VdFillModeNone = 0, VdFillModeSolid = 1, VdFillModeHatch = 2, VdFillModePattern = 4, VdFillModeImage = 8 }
    public enum VdConstPlineFlag { PlFlagOPEN = 0, PlFlagCLOSE = 1 }
    public enum VdConstDimTextMovement { DimLine = 0, vdAlignRightWithLeader = 1, vdMoveExtendDimLine = 2 }
    public enum VdConstDimTextVerJust { Center = 0, Above = 1, Outside = 2, BaseLine = 3 }
    public enum VdConstDimTextHorRot { vdAlignHorizontal = 1 }
    public enum VdConstHorJust { VdTextHLeft = 0, VdTextHRight = 2, VdTextHMid = 4, VdTextHCenter = 6, VdTextHAligned = 103, VdTextHFit = 105 }
    public enum VdConstVerJust { VdTextVTop = 0, VdTextVBottom = 8, VdTextVBaseLine = 24, VdTextVCen = 100 }
    public enum VdConstJustification
    {
        vdAlignTopLeft, vdAlignTopCenter, vdAlignTopRight, vdAlignMiddleLeft, vdAlignMiddleCenter, vdAlignMiddleRight,
        vdAlignBottomLeft, vdAlignBottomCenter, vdAlignBottomRight
    }
    public enum VdConstDimType { Rotated = 0, Aligned = 1, Diameter = 3, Radial = 4, Angular = 5 }
}
