/*
 * Lists the ways a member's outline can end. It can terminate at the floor or below a beam, or it
 * can be spliced or continued to the next or first column at floor or mid level. Some of these
 * have hook, offset or no-hook variants.
 */
namespace NORBEVIA.Display
{
   /// <summary>
   /// 부재의 형상 표시 방법
   /// </summary>
   public enum OutlineType
   {
      /// <summary>
      /// The values count up from 0 in declaration order, so inserting a member changes the number
      /// of every member after it.
      /// </summary>
      TerminateAtFloor_InsideJoint = 0,
      TerminateAtFloor_OutsideJoint,
      TerminateBelowBeam,
      SplicedAtNextColFloorLevel,
      SplicedAtNextColMidLevel,
      ContinuedToNextColFloorLevel,
      ContinuedToNextColMidLevel,
      SplicedAtFirstColFloorLevel,
      SplicedAtFirstColMidLevel,
      ContinuedToFirstColFloorLevel,
      ContinuedToFirstColMidLevel,
      TerminateAtFloor_NoHook,
      EndColURebar,
      SplicedAtNextColFloorLevelWithOffset,
      SpliceRebar,
      SplicedAtNextColFloorLevelWithHook_Upper,
      SplicedAtNextColFloorLevelWithHook_Lower,
      SplicedAtFirstColFloorLevelWithHook_Upper,
      SplicedAtFirstColFloorLevelWithHook_Lower,
   }
}
