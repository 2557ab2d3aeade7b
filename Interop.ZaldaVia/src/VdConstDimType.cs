/*
 * Dimension kinds in which each _Tp member is the plain one plus 128; for example, dim_Radial at 4
 * becomes dim_Radial_Tp at 132. Value 2 is unused.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;

    [Guid("3DC3426A-245B-4A30-B4FC-F7FAE3B4FFE0")]
    public enum VdConstDimType
    {
        dim_Rotated = 0,
        dim_Aligned = 1,
        dim_Diameter = 3,
        dim_Radial = 4,
        dim_Angular = 5,
        dim_Rotated_Tp = 128,
        dim_Aligned_Tp = 129,
        dim_Diameter_Tp = 131,
        dim_Radial_Tp = 132,
        dim_Angular_Tp = 133,
    }
}
