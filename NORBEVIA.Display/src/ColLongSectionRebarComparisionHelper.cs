/*
 * Decides, face by face, which longitudinal column bars of a first rebar section can be extended
 * into a second section. GetComparer picks a helper from the runtime type of the first section.
 * The rectangular helpers read each face's bar list from both sections and pass them to one of the
 * shared GetCanExtend_ routines. Those routines walk the first section's bars from both ends
 * inward and look up the nearest second-section bar of the same diameter and grade. They accept
 * that bar when its offset lies within 75.0 on the axes the face checks, and they remove each
 * accepted partner from the second list, so no second-section bar serves two first-section bars.
 */
using System;
using System.Collections.Generic;

using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{ 
    using DetailRebarList = System.Collections.Generic.List<DetailRebarPositionInSection>;

    static class ColLongSectionRebarComparisionHelperFactory
    {
        /// <summary>
        /// Returns null when the first section passes none of the four type tests.
        /// </summary>
        public static ColLongSectionRebarComparisionHelper GetComparer(ColSecRebarSection rebarSecFirst, ColSecRebarSection rebarSecSecond)
        {
            ColLongSectionRebarComparisionHelper helper = null;
            // The first passing test wins, so each SRC type is tested before its RC counterpart.
            // The second section is cast with as, so a second section of another type arrives as
            // null, which the rectangular helpers below turn into an empty bar list.
            if (rebarSecFirst is ColSecRebarSectionRecSRC)
                helper = new ColLongSectionRebarComparisionHelperRecSRC(rebarSecFirst as ColSecRebarSectionRecSRC, rebarSecSecond as ColSecRebarSectionRecSRC);
            else if (rebarSecFirst is ColSecRebarSectionRecRC)
                helper = new ColLongSectionRebarComparisionHelperRecRC(rebarSecFirst as ColSecRebarSectionRecRC, rebarSecSecond as ColSecRebarSectionRecRC);
            else if (rebarSecFirst is ColSecRebarSectionCircleSRC)
                helper = new ColLongSectionRebarComparisionHelperCircleSRC(rebarSecFirst as ColSecRebarSectionCircleSRC, rebarSecSecond as ColSecRebarSectionCircleSRC);
            else if (rebarSecFirst is ColSecRebarSectionCircleRC)
                helper = new ColLongSectionRebarComparisionHelperCircleRC(rebarSecFirst as ColSecRebarSectionCircleRC, rebarSecSecond as ColSecRebarSectionCircleRC);

            return helper;
        }

    }
    
    /// <summary>
    /// Holds both sections under their common base type; each subclass keeps its own typed fields
    /// pointing at the same two objects.
    /// </summary>
    abstract class ColLongSectionRebarComparisionHelper
    {
        protected readonly ColSecRebarSection _colSecRebarFirst;
        protected readonly ColSecRebarSection _colSecRebarSecond;

        protected ColLongSectionRebarComparisionHelper(ColSecRebarSection colSecRebarFirst, ColSecRebarSection colSecRebarSecond)
        {
            this._colSecRebarFirst = colSecRebarFirst;
            this._colSecRebarSecond = colSecRebarSecond;
        }

        /// <summary>
        /// Scans arrangement for the closest bar with the same Dia and Grade as pos. A later bar
        /// replaces the pick only when Constants.Lessthan reports its distance below the shortest
        /// so far, so on equal distances the earlier index stays. With no bar of matching Dia and
        /// Grade it returns -1 and both offsets stay 0.0. Otherwise each offset is the found bar's
        /// PosEcc minus pos.PosEcc: pos at (100, 200) and a match at (130, 150) give x 30 and y
        /// -50.
        /// </summary>
        protected int GetNearestEqualBarIndex(DetailRebarPositionInSection pos, DetailRebarList arrangement, out double dDistanceX, out double dDistanceY)
        {
            dDistanceX = 0.0;
            dDistanceY = 0.0;
            int output = -1;
            double shortest = Double.MaxValue;
            for (int i = 0; i < arrangement.Count; i++)
            {
                DetailRebarPositionInSection item = arrangement[i];

                if (Constants.Lessthan(Geo2D.GetDistance(item.PosEcc, pos.PosEcc), shortest) &&
                    item.Dia == pos.Dia &&
                    item.Grade == pos.Grade)
                {
                    output = i;
                    shortest = Geo2D.GetDistance(item.PosEcc, pos.PosEcc);
                    dDistanceX = item.PosEcc.x - pos.PosEcc.x;
                    dDistanceY = item.PosEcc.y - pos.PosEcc.y;
                }
            }
            return output;
        }

        /// <summary>
        /// Puts every bar of the walked list into cannotExtend and leaves canExtend, canExtendWith
        /// and the searched list unchanged, so no bar is paired.
        /// </summary>
        protected void GetCanExtend_NoExtend(
            ref DetailRebarList arrangementBot, ref DetailRebarList arrangementTop,
            out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            canExtend = new DetailRebarList();
            cannotExtend = new DetailRebarList();
            canExtendWith = new DetailRebarList();

            foreach (DetailRebarPositionInSection rebar in arrangementBot)
            {
                cannotExtend.Add(rebar);
            }
        }

        /// <summary>
        /// Pairs bars from both ends of the walked list inward. Pass i handles index i and its
        /// mirror Count-1-i, and an odd middle bar is handled after the loop, so for 5 bars the
        /// order is 0, 4, 1, 3, then 2. Because each match removes its partner from arrangementTop,
        /// bars handled earlier get first pick. Only the single nearest same-kind bar is tried, so
        /// if it lies outside the tolerance the bar goes to cannotExtend even when a farther
        /// candidate would fit.
        /// </summary>
        protected void GetCanExtend_ArrangedInXY(
            ref DetailRebarList arrangementBot, ref DetailRebarList arrangementTop,
            out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            canExtend = new DetailRebarList();
            cannotExtend = new DetailRebarList();
            canExtendWith = new DetailRebarList();

            double x, y;
            // Only arrangementTop shrinks and arrangementBot is never changed, so its Count and
            // the mirror indices stay fixed for the whole loop.
            for (int i = 0; i < arrangementBot.Count / 2; i++)
            {
                DetailRebarPositionInSection toFindInTop = arrangementBot[i];

                int index = GetNearestEqualBarIndex(toFindInTop, arrangementTop, out x, out y);

                // Inside the loop i stays below Count/2, so this test holds only on the first
                // pass, for the two end bars of the list. Those bars must lie within 75.0 in both
                // x and y, while each inner bar is tested on x alone; an offset of (40, -90) fails
                // for an end bar but passes for an inner one.
                if (i == 0 || i == arrangementBot.Count - 1)
                {
                    if (index != -1 && Math.Abs(x) <= 75.0 && Math.Abs(y) <= 75.0)
                    {
                        canExtend.Add(toFindInTop);
                        canExtendWith.Add(arrangementTop[index]);
                        // Removing the partner keeps the two output lists index-aligned: position
                        // k of canExtend and position k of canExtendWith form one matched pair.
                        arrangementTop.RemoveAt(index);
                    }
                    else
                    {
                        cannotExtend.Add(toFindInTop);
                    }
                }
                else
                {
                    if (index != -1 && Math.Abs(x) <= 75.0)
                    {
                        canExtend.Add(toFindInTop);
                        canExtendWith.Add(arrangementTop[index]);
                        arrangementTop.RemoveAt(index);
                    }
                    else
                    {
                        cannotExtend.Add(toFindInTop);
                    }
                }

                DetailRebarPositionInSection toFindInTop2 = arrangementBot[arrangementBot.Count - 1 - i];

                int index2 = GetNearestEqualBarIndex(toFindInTop2, arrangementTop, out x, out y);

                // The mirror bar uses the same test on i, so on the first pass the last bar of the
                // list also needs both offsets within 75.0.
                if (i == 0 || i == arrangementBot.Count - 1)
                {
                    if (index2 != -1 && Math.Abs(x) <= 75.0 && Math.Abs(y) <= 75.0)
                    {
                        canExtend.Add(toFindInTop2);
                        canExtendWith.Add(arrangementTop[index2]);
                        arrangementTop.RemoveAt(index2);
                    }
                    else
                    {
                        cannotExtend.Add(toFindInTop2);
                    }
                }
                else
                {
                    if (index2 != -1 && Math.Abs(x) <= 75.0)
                    {
                        canExtend.Add(toFindInTop2);
                        canExtendWith.Add(arrangementTop[index2]);
                        arrangementTop.RemoveAt(index2);
                    }
                    else
                    {
                        cannotExtend.Add(toFindInTop2);
                    }
                }
            }

            // With an odd count the loop skips the middle index Count/2, which is index 2 of 5.
            // That bar is checked here on x alone, like the inner bars.
            if (arrangementBot.Count % 2 != 0)
            {
                DetailRebarPositionInSection toFindInTop = arrangementBot[arrangementBot.Count / 2];

                int index = GetNearestEqualBarIndex(toFindInTop, arrangementTop, out x, out y);
                if (index != -1 && Math.Abs(x) <= 75.0)
                {
                    canExtend.Add(toFindInTop);
                    canExtendWith.Add(arrangementTop[index]);
                    arrangementTop.RemoveAt(index);
                }
                else
                {
                    cannotExtend.Add(toFindInTop);
                }
            }
        }

        /// <summary>
        /// Uses the same end-inward order and partner removal as GetCanExtend_ArrangedInXY, but
        /// every bar, end bars included, is accepted on its y offset alone and any x offset is
        /// allowed.
        /// </summary>
        protected void GetCanExtend_ArrangedInX(
            ref DetailRebarList arrangementBot, ref DetailRebarList arrangementTop,
            out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            canExtend = new DetailRebarList();
            cannotExtend = new DetailRebarList();
            canExtendWith = new DetailRebarList();

            double x, y;
            for (int i = 0; i < arrangementBot.Count / 2; i++)
            {
                DetailRebarPositionInSection toFindInTop = arrangementBot[i];

                int index = GetNearestEqualBarIndex(toFindInTop, arrangementTop, out x, out y);
                if (index != -1 && Math.Abs(y) <= 75.0)
                {
                    canExtend.Add(toFindInTop);
                    canExtendWith.Add(arrangementTop[index]);
                    arrangementTop.RemoveAt(index);
                }
                else
                {
                    cannotExtend.Add(toFindInTop);
                }

                DetailRebarPositionInSection toFindInTop2 = arrangementBot[arrangementBot.Count - 1 - i];

                int index2 = GetNearestEqualBarIndex(toFindInTop2, arrangementTop, out x, out y);
                if (index2 != -1 && Math.Abs(y) <= 75.0)
                {
                    canExtend.Add(toFindInTop2);
                    canExtendWith.Add(arrangementTop[index2]);
                    arrangementTop.RemoveAt(index2);
                }
                else
                {
                    cannotExtend.Add(toFindInTop2);
                }
            }

            if (arrangementBot.Count % 2 != 0)
            {
                DetailRebarPositionInSection toFindInTop = arrangementBot[arrangementBot.Count / 2];

                int index = GetNearestEqualBarIndex(toFindInTop, arrangementTop, out x, out y);
                if (index != -1 && Math.Abs(y) <= 75.0)
                {
                    canExtend.Add(toFindInTop);
                    canExtendWith.Add(arrangementTop[index]);
                    arrangementTop.RemoveAt(index);
                }
                else
                {
                    cannotExtend.Add(toFindInTop);
                }
            }
        }

        /// <summary>
        /// Uses the same order and removal again, with every bar accepted on its x offset alone and
        /// no special case for the end bars.
        /// </summary>
        protected void GetCanExtend_ArrangedInY(
            ref DetailRebarList arrangementBot, ref DetailRebarList arrangementTop,
            out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            canExtend = new DetailRebarList();
            cannotExtend = new DetailRebarList();
            canExtendWith = new DetailRebarList();

            double x, y;
            for (int i = 0; i < arrangementBot.Count / 2; i++)
            {
                DetailRebarPositionInSection toFindInTop = arrangementBot[i];

                int index = GetNearestEqualBarIndex(toFindInTop, arrangementTop, out x, out y);
                if (index != -1 && Math.Abs(x) <= 75.0)
                {
                    canExtend.Add(toFindInTop);
                    canExtendWith.Add(arrangementTop[index]);
                    arrangementTop.RemoveAt(index);
                }
                else
                {
                    cannotExtend.Add(toFindInTop);
                }

                DetailRebarPositionInSection toFindInTop2 = arrangementBot[arrangementBot.Count - 1 - i];

                int index2 = GetNearestEqualBarIndex(toFindInTop2, arrangementTop, out x, out y);
                if (index2 != -1 && Math.Abs(x) <= 75.0)
                {
                    canExtend.Add(toFindInTop2);
                    canExtendWith.Add(arrangementTop[index2]);
                    arrangementTop.RemoveAt(index2);
                }
                else
                {
                    cannotExtend.Add(toFindInTop2);
                }
            }

            if (arrangementBot.Count % 2 != 0)
            {
                DetailRebarPositionInSection toFindInTop = arrangementBot[arrangementBot.Count / 2];

                int index = GetNearestEqualBarIndex(toFindInTop, arrangementTop, out x, out y);
                if (index != -1 && Math.Abs(x) <= 75.0)
                {
                    canExtend.Add(toFindInTop);
                    canExtendWith.Add(arrangementTop[index]);
                    arrangementTop.RemoveAt(index);
                }
                else
                {
                    cannotExtend.Add(toFindInTop);
                }
            }
        }
    }

    /// <summary>
    /// Redeclares both section fields with the rectangular type, hiding the base fields; the typed
    /// fields give access to the per-face arrangement getters.
    /// </summary>
    class ColLongSectionRebarComparisionHelperRec : ColLongSectionRebarComparisionHelper
    {
        protected readonly ColSecRebarSectionRec _colSecRebarFirst;
        protected readonly ColSecRebarSectionRec _colSecRebarSecond;

        public ColLongSectionRebarComparisionHelperRec(ColSecRebarSectionRec colSecRebarFirst, ColSecRebarSectionRec colSecRebarSecond)
            : base(colSecRebarFirst, colSecRebarSecond)
        {
            this._colSecRebarFirst = colSecRebarFirst;
            this._colSecRebarSecond = colSecRebarSecond;
        }

        /// <summary>
        /// The local arrangementTop holds the first section's bars and fills the routine's walked
        /// slot. The second section's list fills the searched slot and loses each matched bar, so
        /// after the call it holds exactly the unmatched second-section bars, which are returned as
        /// cannotExtendWith. With no second section that list is empty, every first-section bar
        /// lands in cannotExtend, and cannotExtendWith is empty.
        /// </summary>
        public void GetCanExtendLeft(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend, out DetailRebarList cannotExtendWith)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetLeftFaceDetailRebarArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetLeftFaceDetailRebarArrangement();

            GetCanExtend_ArrangedInXY(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
            cannotExtendWith = arrangementBot;
        }
        /// <summary>
        /// Works like the left face, using the right-face lists and the same end-bar test.
        /// </summary>
        public void GetCanExtendRight(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend, out DetailRebarList cannotExtendWith)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetRightFaceDetailRebarArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetRightFaceDetailRebarArrangement();

            GetCanExtend_ArrangedInXY(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
            cannotExtendWith = arrangementBot;
        }
        /// <summary>
        /// The front and back faces use the middle-bar lists and the y-only test of
        /// GetCanExtend_ArrangedInX. Their outputs follow the left face's pattern, including the
        /// leftover second-section bars as cannotExtendWith.
        /// </summary>
        public void GetCanExtendFront(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend, out DetailRebarList cannotExtendWith)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetFrontFaceDetailMiddleRebarArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetFrontFaceDetailMiddleRebarArrangement();

            GetCanExtend_ArrangedInX(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
            cannotExtendWith = arrangementBot;
        }
        public void GetCanExtendBack(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend, out DetailRebarList cannotExtendWith)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetBackFaceDetailMiddleRebarArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetBackFaceDetailMiddleRebarArrangement();

            GetCanExtend_ArrangedInX(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
            cannotExtendWith = arrangementBot;
        }
    }

    /// <summary>
    /// Adds only another pair of hiding fields typed to the RC rectangular section; all face
    /// matching comes from the rectangular base helper.
    /// </summary>
    class ColLongSectionRebarComparisionHelperRecRC : ColLongSectionRebarComparisionHelperRec
    {
        protected readonly ColSecRebarSectionRecRC _colSecRebarFirst;
        protected readonly ColSecRebarSectionRecRC _colSecRebarSecond;

        public ColLongSectionRebarComparisionHelperRecRC(ColSecRebarSectionRecRC colSecRebarFirst, ColSecRebarSectionRecRC colSecRebarSecond)
            : base(colSecRebarFirst, colSecRebarSecond)
        {
            this._colSecRebarFirst = colSecRebarFirst;
            this._colSecRebarSecond = colSecRebarSecond;
        }
    }

    /// <summary>
    /// Adds the sub-rebar faces of SRC sections, again through typed fields that hide the inherited
    /// ones.
    /// </summary>
    class ColLongSectionRebarComparisionHelperRecSRC : ColLongSectionRebarComparisionHelperRecRC
    {
        protected readonly ColSecRebarSectionRecSRC _colSecRebarFirst;
        protected readonly ColSecRebarSectionRecSRC _colSecRebarSecond;

        public ColLongSectionRebarComparisionHelperRecSRC(ColSecRebarSectionRecSRC colSecRebarFirst, ColSecRebarSectionRecSRC colSecRebarSecond)
            : base(colSecRebarFirst, colSecRebarSecond)
        {
            this._colSecRebarFirst = colSecRebarFirst;
            this._colSecRebarSecond = colSecRebarSecond;
        }

        /// <summary>
        /// Sub bars are never paired: GetCanExtend_NoExtend puts every first-section sub bar into
        /// cannotExtend and leaves canExtend and canExtendWith empty. Unlike the main faces, no
        /// cannotExtendWith list is returned.
        /// </summary>
        public void GetCanExtendSubLeft(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetLeftFaceSubRebarDetailArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetLeftFaceSubRebarDetailArrangement();

            GetCanExtend_NoExtend(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
        }
        public void GetCanExtendSubRight(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetRightFaceSubRebarDetailArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetRightFaceSubRebarDetailArrangement();

            GetCanExtend_NoExtend(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
        }
        public void GetCanExtendSubFront(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetFrontFaceSubRebarDetailArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetFrontFaceSubRebarDetailArrangement();

            GetCanExtend_NoExtend(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
        }
        public void GetCanExtendSubBack(out DetailRebarList canExtend, out DetailRebarList canExtendWith, out DetailRebarList cannotExtend)
        {
            DetailRebarList arrangementTop = _colSecRebarFirst.GetBackFaceSubRebarDetailArrangement();
            DetailRebarList arrangementBot = _colSecRebarSecond == null ? new DetailRebarList() : _colSecRebarSecond.GetBackFaceSubRebarDetailArrangement();

            GetCanExtend_NoExtend(ref arrangementTop, ref arrangementBot, out canExtend, out canExtendWith, out cannotExtend);
        }
    }
}
