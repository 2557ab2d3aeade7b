/*
 * Picks the decider subclass matching the runtime type of the rebar comparer and passes it the
 * floor, column and girder keys unchanged. The decider's constructor does all the outline work, so
 * the returned object already holds its result. A comparer of any other type yields null.
 */
#define SYNCHRONOUS


using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	internal static class ColMainRebarOutlineDeciderFactory
	{
		public static ColMainRebarOutlineDecider GetDecider(int iFloorIndex,
													int iColKey,
													int iNextColKey,
													int iLeftGirder,
													int iRightGirder,
													int iBackGirderKey,
													int iFrontGirderKey,
													ColLongSectionRebarComparisionHelper rebarComparer,
													ColLongSectionOffsetHelper_Ex offsetHelper,
													bool isBotCol)
		{
			ColMainRebarOutlineDecider decider = null;

			// SRC is tested before RC. The SRC decider hands its comparer to the RC decider's
			// constructor, so an SRC comparer is usable as an RC one, and an RC-first test could
			// catch it.
			if(rebarComparer is ColLongSectionRebarComparisionHelperRecSRC)
			{
				decider = new ColMainRebarOutlineDeciderRecSRC(rebarComparer as ColLongSectionRebarComparisionHelperRecSRC,
												offsetHelper,
												iFloorIndex,
												iColKey,
												iNextColKey,
												iLeftGirder,
												iRightGirder,
												iBackGirderKey,
												iFrontGirderKey,
												isBotCol);
			}
			else if(rebarComparer is ColLongSectionRebarComparisionHelperRecRC)
			{
				decider = new ColMainRebarOutlineDeciderRecRC(rebarComparer as ColLongSectionRebarComparisionHelperRecRC,
												offsetHelper,
												iFloorIndex,
												iColKey,
												iNextColKey,
												iLeftGirder,
												iRightGirder,
												iBackGirderKey,
												iFrontGirderKey,
												isBotCol);
			}
			else if(rebarComparer is ColLongSectionRebarComparisionHelperCircleSRC)
			{
				decider = new ColMainRebarOutlineDeciderCircleSRC(rebarComparer as ColLongSectionRebarComparisionHelperCircleSRC,
												offsetHelper,
												iFloorIndex,
												iColKey,
												iNextColKey,
												iLeftGirder,
												iRightGirder,
												iBackGirderKey,
												iFrontGirderKey,
												isBotCol);
			}
			else if(rebarComparer is ColLongSectionRebarComparisionHelperCircleRC)
			{
				decider = new ColMainRebarOutlineDeciderCircleRC(rebarComparer as ColLongSectionRebarComparisionHelperCircleRC,
												offsetHelper,
												iFloorIndex,
												iColKey,
												iNextColKey,
												iLeftGirder,
												iRightGirder,
												iBackGirderKey,
												iFrontGirderKey,
												isBotCol);
			}

			return decider;
		}
	}
}
