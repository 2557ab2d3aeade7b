/*
 * Extends the RC decider with the reinforcing sub bars of a rectangular SRC column. The base
 * constructor first adds all main-bar records. This constructor then appends sub-bar records for
 * the left, right and front faces, each with the fixed below-beam termination.
 */
#define SYNCHRONOUS

using System.Collections.Generic;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
	internal class ColMainRebarOutlineDeciderRecSRC : ColMainRebarOutlineDeciderRecRC
	{
		/// <summary>
		/// Separate from the base's private comparer and typed for the sub-bar queries; it is still
		/// null while the base constructor runs.
		/// </summary>
		protected ColLongSectionRebarComparisionHelperRecSRC _rebarComparer;
		public ColMainRebarOutlineDeciderRecSRC(ColLongSectionRebarComparisionHelperRecSRC rebarComparer,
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
			// Must be set before the sub-bar calls below, which read it.
			_rebarComparer = rebarComparer;

			_listOutlineDetail.AddRange(GetLeftFaceSubRebarOutlineDetail());
			_listOutlineDetail.AddRange(GetRightFaceSubRebarOutlineDetail());
			_listOutlineDetail.AddRange(GetFrontFaceSubRebarOutlineDetail());
		}

		protected List<MainRebarOutlineDetail> GetLeftFaceSubRebarOutlineDetail()
		{
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.Left;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			// Sub-bar queries return only three lists, with no counterpart list, matching
			// GetSubBarOutlineDetail, which has no splice step.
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

		protected List<MainRebarOutlineDetail> GetFrontFaceSubRebarOutlineDetail()
		{
			// Front and back sub bars share the FrontBackLeft tag, as the main middle bars do.
			MainRebarPositionInSection posInSec = MainRebarPositionInSection.FrontBackLeft;

			List<DetailRebarPositionInSection> listCanExtend;
			List<DetailRebarPositionInSection> listCanExtendWith;
			List<DetailRebarPositionInSection> listCannotExtend;
			_rebarComparer.GetCanExtendSubFront(out listCanExtend, out listCanExtendWith, out listCannotExtend);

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
	}
}
