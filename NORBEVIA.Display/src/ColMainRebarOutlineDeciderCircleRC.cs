/*
 * Builds the complete main-bar outline list for a circular RC column during construction. It
 * appends each face's result to the shared list, so GetOutlineDetail can return the list as soon
 * as the object exists.
 */
#define SYNCHRONOUS

using System.Collections.Generic;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	/// <summary>
	/// Adds the main bars in the order Left, Right, Back, Front. Left must come before Back so that
	/// the U-bar mirroring works.
	/// </summary>
	internal class ColMainRebarOutlineDeciderCircleRC : ColMainRebarOutlineDeciderCircle
	{
		private ColLongSectionRebarComparisionHelperCircleRC _rebarComparer;
		public ColMainRebarOutlineDeciderCircleRC(ColLongSectionRebarComparisionHelperCircleRC rebarComparer,
												ColLongSectionOffsetHelper_Ex offsetHelper,
												int iFloorIndex,
												int iColKey,
												int iNextColKey,
												int iLeftGirder,
												int iRightGirder,
												int iBackGirder,
												int iFrontGirder, bool isBotCol)
			:base(rebarComparer, offsetHelper, iFloorIndex, iColKey, iNextColKey, iLeftGirder, iRightGirder, iBackGirder, iFrontGirder, isBotCol)
		{
			_rebarComparer = rebarComparer;
			
			// Right sits between Left and Back. It goes through the opposite-face rules and never
			// reads the list, so its place does not affect the U-bar lookup.
			_listOutlineDetail.AddRange(GetLeftFaceMainRebarOutlineDetail());
			_listOutlineDetail.AddRange(GetRightFaceMainRebarOutlineDetail());

			_listOutlineDetail.AddRange(GetBackFaceMainRebarOutlineDetail());
			_listOutlineDetail.AddRange(GetFrontFaceMainRebarOutlineDetail());
		}
	}
}
