/*
 * Adds the faces of a rectangular column to the base decider; each face is read from the rebar
 * comparer and routed to a base builder. Left and back middle bars use the first-face builder,
 * while right and front middle bars use the opposite-face builder, so each direction's two sides
 * get mirrored start ends and hooks. These methods only return lists; the concrete subclass
 * decides the order in which they are added.
 */
#define SYNCHRONOUS

using System.Collections.Generic;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	internal abstract class ColMainRebarOutlineDeciderRec : ColMainRebarOutlineDecider
	{
		/// <summary>
		/// Kept private, so subclasses reach it only through these face methods; the SRC subclass
		/// keeps its own reference for the sub bars.
		/// </summary>
		private ColLongSectionRebarComparisionHelperRec _rebarComparer; 
		protected ColMainRebarOutlineDeciderRec(ColLongSectionRebarComparisionHelperRec rebarComparer,
													ColLongSectionOffsetHelper_Ex offsetHelper,
													int iFloorIndex,
													int iColKey,
													int iNextColKey,
													int iLeftGirder,
													int iRightGirder,
													int iBackGirder,
													int iFrontGirder, bool isBotCol)
			:base(offsetHelper, iFloorIndex, iColKey, iNextColKey, iLeftGirder, iRightGirder, iBackGirder, iFrontGirder, isBotCol)
		{
			_rebarComparer = rebarComparer;
		}


		protected List<MainRebarOutlineDetail> GetLeftFaceRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.Left;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			// The four out lists are parallel per bar and pass straight through; the base builders
			// index the paired lists by the same position.
			_rebarComparer.GetCanExtendLeft(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetFirstFacerebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}

		protected List<MainRebarOutlineDetail> GetRightFaceRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.Right;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			_rebarComparer.GetCanExtendRight(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetOppFaceRebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}

		protected List<MainRebarOutlineDetail> GetBackFaceMiddleRebarOutlineDetail()
		{
			// Back and front middle bars both carry FrontBackLeft; the first-face builder keys on
			// this tag to add the mirrored FrontBackRight copy on the top floor.
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.FrontBackLeft;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			_rebarComparer.GetCanExtendBack(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetFirstFacerebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}

		protected List<MainRebarOutlineDetail> GetFrontFaceMiddleRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.FrontBackLeft;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			_rebarComparer.GetCanExtendFront(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetOppFaceRebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}
	}
}
