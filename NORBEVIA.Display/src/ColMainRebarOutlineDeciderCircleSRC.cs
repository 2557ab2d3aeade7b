/*
 * Extends the circular RC decider with the reinforcing sub bars of an SRC column. The RC
 * constructor runs first and fills the list with main bars for all four faces. This constructor
 * then stores the SRC-typed helper and appends the sub-bar outlines. Each sub-bar face method gets
 * three lists from the helper and hands them to the base sub-bar routine. That routine gives every
 * bar the same outline and a floor-level start, whatever the floor, ductility setting or next
 * column.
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
	/// The RC base constructor adds the main bars first, then this constructor appends the sub
	/// bars.
	/// </summary>
	internal class ColMainRebarOutlineDeciderCircleSRC : ColMainRebarOutlineDeciderCircleRC
	{
		private ColLongSectionRebarComparisionHelperCircleSRC _rebarComparer;
		public ColMainRebarOutlineDeciderCircleSRC(ColLongSectionRebarComparisionHelperCircleSRC rebarComparer,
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
			// This must be assigned before the sub-bar calls below, because they query this field.
			// It is still null while the base constructor adds the main bars, and those use the
			// base circular comparer instead.
			_rebarComparer = rebarComparer;

			_listOutlineDetail.AddRange(GetLeftFaceSubRebarOutlineDetail());
			_listOutlineDetail.AddRange(GetRightFaceSubRebarOutlineDetail());
			// Only the back sub bars are added here, not the front ones, which is the reverse of
			// the rectangular SRC decider.
			_listOutlineDetail.AddRange(GetBackFaceSubRebarOutlineDetail());
		}

		/// <summary>
		/// Sub bars always get the terminate-below-beam outline from floor level, so the face here
		/// only sets the position tag.
		/// </summary>
		protected List<MainRebarOutlineDetail> GetLeftFaceSubRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.Left;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			// Cannot-extend bars get zero offsets. Each can-extend bar gets its eccentricity minus
			// that of the entry at the same index in the partner list, so the partner list must be
			// at least as long.
			_rebarComparer.GetCanExtendSubLeft(out listCanExtend, out listCanExtendWith, out listCannotExtend);

			return GetSubBarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend);
		}

		protected List<MainRebarOutlineDetail> GetRightFaceSubRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.Right;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			_rebarComparer.GetCanExtendSubRight(out listCanExtend, out listCanExtendWith, out listCannotExtend);

			return GetSubBarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend);
		}

		protected List<MainRebarOutlineDetail> GetBackFaceSubRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.FrontBackLeft;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			_rebarComparer.GetCanExtendSubBack(out listCanExtend, out listCanExtendWith, out listCannotExtend);

			return GetSubBarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend);
		}

		/// <summary>
		/// Uses the same FrontBackLeft tag as the back face, so the tag alone does not tell front
		/// sub bars from back ones.
		/// </summary>
		protected List<MainRebarOutlineDetail> GetFrontFaceSubRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.FrontBackLeft;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			_rebarComparer.GetCanExtendSubFront(out listCanExtend, out listCanExtendWith, out listCannotExtend);

			return GetSubBarOutlineDetail(posInSec, listCanExtend, listCanExtendWith, listCannotExtend);
		}
	}
}
