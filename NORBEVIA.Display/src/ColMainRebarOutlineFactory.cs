/*
 * Turns an OutlineType value into a new instance of the matching outline class, returned through
 * the common abstract base so callers can treat every variant alike. Each call builds a fresh
 * object with no shared state. Before GenerateMainRebarOutlinePoints is called on it, Initialize
 * must supply the drawing tables that it reads.
 */
namespace NORBEVIA.Display
{
    internal static class ColMainRebarOutlineFactory
    {
        /// <summary>
        /// The switch has no default branch, so an OutlineType value not listed here leaves the
        /// result null, and callers must check for that.
        /// </summary>
        public static ColMainRebarOutlinePts_Base GetOutline(OutlineType type)
        {
            ColMainRebarOutlinePts_Base outline = null;

            switch (type)
            {
                // Each case creates a different class, so every listed OutlineType gives its own
                // outline variant.
                case OutlineType.TerminateAtFloor_InsideJoint:
                    outline = new Outline_TerminateAtFloor_InsideJoint();
                    break;
                case OutlineType.TerminateAtFloor_OutsideJoint:
                    outline = new Outline_TerminateAtFloor_OutsideJoint();
                    break;
                case OutlineType.TerminateBelowBeam:
                    outline = new Outline_TerminateBelowBeam();
                    break;
                case OutlineType.SplicedAtNextColFloorLevel:
                    outline = new Outline_SplicedAtNextColFloorLevel();
                    break;
                case OutlineType.SplicedAtNextColMidLevel:
                    outline = new Outline_SplicedAtNextColMidLevel();
                    break;
                case OutlineType.ContinuedToNextColFloorLevel:
                    outline = new Outline_ContinuedToNextColFloorLevel();
                    break;
                case OutlineType.ContinuedToNextColMidLevel:
                    outline = new Outline_ContinuedToNextColMidLevel();
                    break;
                case OutlineType.SplicedAtFirstColFloorLevel:
                    outline = new Outline_Spliced_FirstColFloorLevel();
                    break;
                case OutlineType.SplicedAtFirstColMidLevel:
                    outline = new Outline_Spliced_FirstColMidLevel();
                    break;
                case OutlineType.ContinuedToFirstColFloorLevel:
                    outline = new Outline_ContinuedToFirstColFloorLevel();
                    break;
                case OutlineType.ContinuedToFirstColMidLevel:
                    outline = new Outline_ContinuedToFirstColMidLevel();
                    break;
                case OutlineType.TerminateAtFloor_NoHook:
                    outline = new Outline_TerminateAtFloor_NoHook();
                    break;
                case OutlineType.EndColURebar:
                    outline = new Outline_EndColURebar();
                    break;
                case OutlineType.SplicedAtNextColFloorLevelWithOffset:
                    outline = new Outline_SplicedAtNextColFloorLevelWithOffset();
                    break;
                case OutlineType.SpliceRebar:
                    outline = new Outline_SpliceRebar();
                    break;
            }
            return outline;
        }
    }
}
