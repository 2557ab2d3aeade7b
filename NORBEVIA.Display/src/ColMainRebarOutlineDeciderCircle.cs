/*
 * Maps the four faces of a circular column onto the shared first-face and opposite-face outline
 * rules in the base decider. For each face it takes the bar lists that the circular comparison
 * helper splits out. Each face method asks the helper for four lists: the bars that extend, their
 * partners in the next column, the bars that stop, and the next column's bars with no match here.
 * It passes these on unchanged, tagged with a section position. The face methods return new lists
 * and do not touch _listOutlineDetail, so concrete subclasses decide which faces are added and in
 * what order.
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
	/// Circular counterpart of the rectangular decider. It uses the same four faces and the same
	/// face-to-rule mapping.
	/// </summary>
	internal abstract class ColMainRebarOutlineDeciderCircle : ColMainRebarOutlineDecider
	{	
		/// <summary>
		/// Set by this class's constructor, and all four face methods here query this field rather
		/// than any subclass field.
		/// </summary>
		protected ColLongSectionRebarComparisionHelperCircle _circleRebarComparer;
		protected ColMainRebarOutlineDeciderCircle(ColLongSectionRebarComparisionHelperCircle rebarComparer,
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
			_circleRebarComparer = rebarComparer;
		}


		/// <summary>
		/// The Left face must be added before Back and Front so that the top-floor U-bar lookup
		/// finds its entries.
		/// </summary>
		protected List<MainRebarOutlineDetail> GetLeftFaceMainRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.Left;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			// The helper fills the four lists through out parameters. The second list is read by
			// index alongside the first, so it must hold at least as many entries.
			_circleRebarComparer.GetCanExtendLeft(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetFirstFacerebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}

		protected List<MainRebarOutlineDetail> GetRightFaceMainRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.Right;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			_circleRebarComparer.GetCanExtendRight(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetOppFaceRebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}

		/// <summary>
		/// The back face uses the first-face rules and the front face uses the opposite-face rules,
		/// as in the rectangular case.
		/// </summary>
		protected List<MainRebarOutlineDetail> GetBackFaceMainRebarOutlineDetail()
		{
			// Tagged FrontBackLeft. When there is no next column, the first-face method searches
			// the Left U-bars already in the list and adds them, plus a mirrored FrontBackRight
			// copy, under this face.
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.FrontBackLeft;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			_circleRebarComparer.GetCanExtendBack(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetFirstFacerebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}

		protected List<MainRebarOutlineDetail> GetFrontFaceMainRebarOutlineDetail()
		{
			// Also tagged FrontBackLeft, but the opposite-face method has no top-floor U-bar step,
			// so this face adds no mirrored pair.
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.FrontBackLeft;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			List<DetailRebarPositionInSection> listCannotExtendWith;
			_circleRebarComparer.GetCanExtendFront(out listCanExtend, out listCanExtendWith, out listCannotExtend, out listCannotExtendWith);

			return GetOppFaceRebarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend, listCannotExtendWith);
		}
	}
}
