/*
 * Builds the full main-bar outline of a rectangular RC column during construction, so
 * GetOutlineDetail has the result as soon as the object exists.
 */
#define SYNCHRONOUS

using System.Collections.Generic;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	internal class ColMainRebarOutlineDeciderRecRC : ColMainRebarOutlineDeciderRec
	{
		public ColMainRebarOutlineDeciderRecRC(ColLongSectionRebarComparisionHelperRecRC rebarComparer,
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
			// Left must come before back, because the back face's top-floor step copies the left
			// face's end U-bar from this list.
			_listOutlineDetail.AddRange(GetLeftFaceRebarOutlineDetail());
			_listOutlineDetail.AddRange(GetRightFaceRebarOutlineDetail());

			_listOutlineDetail.AddRange(GetBackFaceMiddleRebarOutlineDetail());
			_listOutlineDetail.AddRange(GetFrontFaceMiddleRebarOutlineDetail());
		}
	}
}
