/*
 * Compares the rebar arrangement of two circular column sections face by face and sorts the bars
 * into groups that can and cannot be extended. Each public method reads one face from the first
 * section and the same face from the second, and uses an empty list in place of a missing second
 * section. It then hands both lists to a comparison routine of the base helper. Left and right
 * faces go through the Y-arranged comparison, and front and back faces through the X-arranged one.
 */
using System.Collections.Generic;

using DrawLib;
using MiviTro.Geometry;

namespace NORBEVIA.Display
{
    internal abstract class ColLongSectionRebarComparisionHelperCircle : ColLongSectionRebarComparisionHelper
    {
        /// <summary>
        /// The constructor also passes both sections to the base helper. These circle-typed copies
        /// are what give access to the circular face getters. The second may be null, which means
        /// there is no section to compare against.
        /// </summary>
        protected readonly ColSecRebarSectionCircle _colSecRebarFirstCircle;
        protected readonly ColSecRebarSectionCircle _colSecRebarSecondCircle;

        public ColLongSectionRebarComparisionHelperCircle(ColSecRebarSectionCircle colSecRebarFirst, ColSecRebarSectionCircle colSecRebarSecond)
            : base(colSecRebarFirst, colSecRebarSecond)
        {
            _colSecRebarFirstCircle = colSecRebarFirst;
            _colSecRebarSecondCircle = colSecRebarSecond;
        }

        #region 좌/우 Box의 철근정보
        /// <summary>
        /// The first three outputs come from the Y-arranged comparison. cannotExtendWith is the
        /// second-column list as it stands after that call, because the list is passed by ref and
        /// read back afterwards.
        /// </summary>
        public void GetCanExtendLeft(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend, out List<DetailRebarPositionInSection> cannotExtendWith)
        {
            // The first section is dereferenced without a null check, so it must be set before any
            // of these methods is called.
            List<DetailRebarPositionInSection> firstColLeft = _colSecRebarFirstCircle.GetLeftFaceDetailRebarArrangement();
            // A null second section becomes an empty list, so the comparison still runs and every
            // first-column bar has nothing to pair with.
            List<DetailRebarPositionInSection> secondColLeft = (_colSecRebarSecondCircle == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecondCircle.GetLeftFaceDetailRebarArrangement();

            GetCanExtend_ArrangedInY(ref firstColLeft, ref secondColLeft, out canExtend, out canExtendWith, out cannotExtend);
            // This is assigned after the call so that it reflects the second list as the
            // comparison left it, not as the getter returned it.
            cannotExtendWith = secondColLeft;
        }

        /// <summary>
        /// This mirrors the left face: the same Y-arranged comparison runs on the right-face
        /// arrangements.
        /// </summary>
        public void GetCanExtendRight(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend, out List<DetailRebarPositionInSection> cannotExtendWith)
        {
            List<DetailRebarPositionInSection> firstColRight = _colSecRebarFirstCircle.GetRightFaceDetailRebarArrangement();
            List<DetailRebarPositionInSection> secondColRight = (_colSecRebarSecondCircle == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecondCircle.GetRightFaceDetailRebarArrangement();

            GetCanExtend_ArrangedInY(ref firstColRight, ref secondColRight, out canExtend, out canExtendWith, out cannotExtend);
            cannotExtendWith = secondColRight;
        }
        #endregion

        #region 상/하 Box의 철근정보
        /// <summary>
        /// Front and back faces use the X-arranged comparison instead of the Y-arranged one. The
        /// four outputs are filled the same way.
        /// </summary>
        public void GetCanExtendFront(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend, out List<DetailRebarPositionInSection> cannotExtendWith)
        {
            List<DetailRebarPositionInSection> firstColFront = _colSecRebarFirstCircle.GetFrontFaceDetailRebarArrangement();
            List<DetailRebarPositionInSection> secondColFront = (_colSecRebarSecondCircle == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecondCircle.GetFrontFaceDetailRebarArrangement();

            GetCanExtend_ArrangedInX(ref firstColFront, ref secondColFront, out canExtend, out canExtendWith, out cannotExtend);
            // Read back after the ref call, as on the other faces.
            cannotExtendWith = secondColFront;
        }

        public void GetCanExtendBack(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend, out List<DetailRebarPositionInSection> cannotExtendWith)
        {
            List<DetailRebarPositionInSection> firstColBack = _colSecRebarFirstCircle.GetBackFaceDetailRebarArrangement();
            List<DetailRebarPositionInSection> secondColBack = (_colSecRebarSecondCircle == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecondCircle.GetBackFaceDetailRebarArrangement();

            GetCanExtend_ArrangedInX(ref firstColBack, ref secondColBack, out canExtend, out canExtendWith, out cannotExtend);
            cannotExtendWith = secondColBack;
        }
        #endregion
    }
}
