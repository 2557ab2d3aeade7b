/*
 * Adds per-face comparisons of the sub rebar of two SRC circular sections on top of the main-bar
 * comparison. Each method reads the same face's sub rebar from both sections and uses an empty
 * list when the second section is missing. It passes both lists to the base helper's no-extend
 * comparison, which fills three outputs.
 */
using System.Collections.Generic;

using DrawLib;
using MiviTro.Geometry;

namespace NORBEVIA.Display
{
    internal class ColLongSectionRebarComparisionHelperCircleSRC : ColLongSectionRebarComparisionHelperCircleRC
    {
        /// <summary>
        /// These are typed as SRC sections so that the sub-rebar face getters can be reached. The
        /// same objects also go to the base constructor. The second may be null.
        /// </summary>
        protected readonly ColSecRebarSectionCircleSRC _colSecRebarFirst;
        protected readonly ColSecRebarSectionCircleSRC _colSecRebarSecond;

        public ColLongSectionRebarComparisionHelperCircleSRC(ColSecRebarSectionCircleSRC colSecRebarFirst, ColSecRebarSectionCircleSRC colSecRebarSecond)
            : base(colSecRebarFirst, colSecRebarSecond)
        {
            _colSecRebarFirst = colSecRebarFirst;
            _colSecRebarSecond = colSecRebarSecond;
        }

        #region 좌/우 Box의 철근정보
        /// <summary>
        /// Unlike the main-bar face methods, this one has no cannotExtendWith output. It returns
        /// only the three lists filled by GetCanExtend_NoExtend, and the second list is not read
        /// back after the call.
        /// </summary>
        public void GetCanExtendSubLeft(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend)
        {
            // The first section is used without a null check, so it must be set.
            List<DetailRebarPositionInSection> firstColLeft = _colSecRebarFirst.GetLeftFaceSubRebarDetailArrangement();
            // A missing second section becomes an empty list, so the comparison runs with nothing
            // on the second side.
            List<DetailRebarPositionInSection> secondColLeft = (_colSecRebarSecond == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecond.GetLeftFaceSubRebarDetailArrangement();

            GetCanExtend_NoExtend(ref firstColLeft, ref secondColLeft, out canExtend, out canExtendWith, out cannotExtend);
        }

        public void GetCanExtendSubRight(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend)
        {
            List<DetailRebarPositionInSection> firstColRight = _colSecRebarFirst.GetRightFaceSubRebarDetailRebarArrangement();
            List<DetailRebarPositionInSection> secondColRight = (_colSecRebarSecond == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecond.GetRightFaceSubRebarDetailRebarArrangement();

            GetCanExtend_NoExtend(ref firstColRight, ref secondColRight, out canExtend, out canExtendWith, out cannotExtend);
        }
        #endregion

        #region 상/하 Box의 철근정보
        /// <summary>
        /// Front and back sub rebar go through the same no-extend comparison as left and right.
        /// Main bars differ here, since they pick the X- or Y-arranged routine by face.
        /// </summary>
        public void GetCanExtendSubFront(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend)
        {
            List<DetailRebarPositionInSection> firstColFront = _colSecRebarFirst.GetFrontFaceSubRebarDetailArrangement();
            List<DetailRebarPositionInSection> secondColFront = (_colSecRebarSecond == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecond.GetFrontFaceSubRebarDetailArrangement();

            GetCanExtend_NoExtend(ref firstColFront, ref secondColFront, out canExtend, out canExtendWith, out cannotExtend);
        }

        public void GetCanExtendSubBack(out List<DetailRebarPositionInSection> canExtend, out List<DetailRebarPositionInSection> canExtendWith, out List<DetailRebarPositionInSection> cannotExtend)
        {
            List<DetailRebarPositionInSection> firstColBack = _colSecRebarFirst.GetBackFaceSubRebarDetailArrangement();
            List<DetailRebarPositionInSection> secondColBack = (_colSecRebarSecond == null) ? new List<DetailRebarPositionInSection>() : _colSecRebarSecond.GetBackFaceSubRebarDetailArrangement();

            GetCanExtend_NoExtend(ref firstColBack, ref secondColBack, out canExtend, out canExtendWith, out cannotExtend);
        }
        #endregion
    }
}
