/*
 * Lays out continuous rebar beam detail drawings, axis by axis, onto a grid of drawing pages, and
 * registers the result with the shared page, draw-info and dimension managers. SetParameters must
 * run first, because every layout step reads the page size, scales and gaps it stores.
 * MakeContRebarBeam_ByFrame places each beam's parts along one long strip: x grows across pages
 * and y grows by floor rows. It then sorts the parts into pages by index, shifts them into
 * page-local coordinates and orders the pages into form blocks. All beams of one axis share the
 * node groups of each part, so their parts line up across floors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBMS;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model.Enums;
using NORBEVIA.Display.TwnBeamListDraw;
using NORBEVIA.MathLib;
using System.Diagnostics;
using DBMS.AppDB.DataClass.Parameters;

namespace NORBEVIA.RebarList
{
    /// <summary>
    /// Holds only the layout settings passed from SetParameters to the page-building calls. All
    /// other data is read from or appended to the DBManager, ParaManager and draw-manager
    /// singletons. Nothing here clears those managers, so repeated calls keep adding pages after
    /// the ones already there.
    /// </summary>
    internal class RetrieveData_ByFrame
    {
        #region 데이터 멤버

        private double _pageInsWidth;
        private double _pageInsHeight;
        /// <summary>
        /// _scale_Form divided by _scale_Detail is the factor that turns model distances along an
        /// axis into strip lengths. With 100 and 50, every model length is doubled; the same ratio
        /// also scales the distX offsets of parts. _scale_Detail must be non-zero for any of the
        /// distance helpers to give finite values.
        /// </summary>
        private double _scale_Form;
        private double _scale_Detail;
        /// <summary>
        /// Horizontal gap between neighbouring pages on the strip. Parts of page j are shifted
        /// right by j gaps, and RestorePartialDrawInfo subtracts page width plus this gap to bring
        /// x back to page-local values.
        /// </summary>
        private double _partDrawGapX;
        /// <summary>
        /// Passed on to the elevation and restore helpers; page rows in y are wrapped by the page
        /// height alone.
        /// </summary>
        private double _partDrawGapY;
        private bool _bDrawTransAndLongiTogether;

        #endregion
        #region 내부 클래스

        /// <summary>
        /// Per-beam part tables keyed by continuous rebar beam key. Index j in each list is part j
        /// of that beam, where part j is the slice drawn on the j-th page column counted from where
        /// the axis starts. The lists come straight from ContRebarBeamDraw's boundary calls.
        /// </summary>
        class InternalPart
        {
            #region 데이터 멤버

            /// <summary>
            /// Number of beam elements in each part; 0 marks a page the beam does not reach.
            /// </summary>
            T_IntList_Map _countListMap;
            T_DoubleList_Map _widthListMap;
            T_DoubleList_Map _heightListMap;
            T_DoubleList_Map _distXListMap;

            /// <summary>
            /// For each part index, the smallest scaled distance from the axis left node to the
            /// first element of that part, taken over every beam of the axis. An entry of 0 is
            /// appended when a beam has no elements before or in that part.
            /// </summary>
            T_Double_List _minLeftDXList;

            #endregion

            #region 프로퍼티

            public T_IntList_Map CountListMap { get { return _countListMap; } }
            public T_DoubleList_Map WidthListMap { get { return _widthListMap; } }
            public T_DoubleList_Map HeightListMap { get { return _heightListMap; } }
            public T_DoubleList_Map DistXListMap { get { return _distXListMap; } }

            public T_Double_List MinLeftDXList { get { return _minLeftDXList; } }

            #endregion

            public InternalPart()
            {
                _countListMap = new T_IntList_Map();
                _widthListMap = new T_DoubleList_Map();
                _heightListMap = new T_DoubleList_Map();
                _distXListMap = new T_DoubleList_Map();

                _minLeftDXList = new T_Double_List();
            }
        }

        #endregion

        #region 함수 멤버

        /// <summary>
        /// Rebuilds the whole continuous rebar beam table for frame layout.
        /// GenerateContRebarBeamByFrame fills newContMap and receives the axis map by ref. Inside
        /// one non-undoable transaction, every existing key is then deleted and each new beam is
        /// added under its own key. Because all old keys are removed before the adds, the table
        /// ends up holding exactly newContMap.
        /// </summary>
        internal void MakeDBContRebarBeamByFrame(ref T_KeyList_Map axisContRebarBeamMap)
        {
            T_ContRebarBeam_Map newContMap = new T_ContRebarBeam_Map();
            GenerateContRebarBeamByFrame.Execute(ref newContMap, ref axisContRebarBeamMap, true);

            DBManager.Instance.BeginTransaction("ChangeContRebarBeamDBForFrame", TRTYPE.D_TR_TYPE_NOTUNDOREDO);
            T_Key_List keys = new T_Key_List();
            DBManager.Instance.GetContRebarBeamAllKeys(ref keys);
            DBManager.Instance.DelContRebarBeam(keys);

            foreach (int curKey in newContMap.Keys)
                DBManager.Instance.AddContRebarBeam(curKey, newContMap[curKey]);
            DBManager.Instance.CommitTransaction();
        }

        /// <summary>
        /// Stores the page size, scales and gaps used by every later layout call; no value is
        /// checked. Call this before MakeContRebarBeam_ByFrame; otherwise the page size, scales and
        /// gaps are still 0.
        /// </summary>
        public void SetParameters(double pageInsWidth, double pageInsHeight,
                                        double scale_Form, double scale_Detail,
                                        double partDrawGapX,
                                        double partDrawGapY, bool bDrawTransAndLongiTogether)
        {
            _pageInsWidth = pageInsWidth;
            _pageInsHeight = pageInsHeight;
            _scale_Form = scale_Form;
            _scale_Detail = scale_Detail;
            _partDrawGapX = partDrawGapX;
            _partDrawGapY = partDrawGapY;
            _bDrawTransAndLongiTogether = bDrawTransAndLongiTogether;
        }

        /// <summary>
        /// Builds the pages for all axes present in axisContRebarBeamMap and appends tree items to
        /// mapDwg. It returns treeTitlePage increased by the number of items added. Axes are taken
        /// in ParaManager's sorted order, so the strip and the page numbering follow that order.
        /// </summary>
        public int MakeContRebarBeam_ByFrame(int treeTitlePage, T_DwgItemStruc_Map mapDwg, T_KeyList_Map axisContRebarBeamMap, string nodeTitleHeader)
        {
            ListDrawer.GetDrawCase(nodeTitleHeader);

            // pageWidth1 is the room still free on the current page for the next part, and
            // pageWidth2 is the full width of any later page. Both start at the full page width,
            // and pageWidth1 shrinks as axes are placed.
            double pageWidth1 = _pageInsWidth;
            double pageWidth2 = _pageInsWidth;
            double pageHeight = _pageInsHeight;

            // When axis dimensions are shown, their band height is taken off the page so that beam
            // rows end below it. The dimension rows are later placed at this reduced height.
            if (ParaManager.Instance.BeamCode.ShowAxisDimension)
                pageHeight -= PartialContRebarBeamDrawDimDrawer.GetAxisDimHeight(_scale_Form);

            double basePntX = 0d;
            double basePntY = 0d;

            double lenC = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC;
            double lenD = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD;

            double maxDistX;
            double formWidth;
            int maxPartCount;
            T_PartialContRebarBeamDrawInfo_List infoList = new T_PartialContRebarBeamDrawInfo_List();
            T_PartialContRebarBeamDrawDim_List dimList = new T_PartialContRebarBeamDrawDim_List();

            int[] axKeys;
            T_Key_List axKeyList;
            ParaManager.Instance.GetSortedAxisKeyList(out axKeyList);

            // Walks backwards so RemoveAt does not shift the indices still to be visited. Only
            // axes that have beams in the map stay.
            for (int i = axKeyList.Count - 1; i >= 0; i--)
            {
                if (!axisContRebarBeamMap.ContainsKey(axKeyList[i]))
                    axKeyList.RemoveAt(i);
            }

            axKeys = axKeyList.ToArray();

            CalcContRebarBeam(ref infoList, ref dimList,
                              axisContRebarBeamMap, pageWidth1, pageWidth2, pageHeight,
                              ref basePntX, basePntY, axKeys);

            // basePntX has been advanced past every axis, so it is the total strip length. For
            // example, a strip of 2500 with pages 1000 wide gives 2500/1000 = 2, plus 1, so 3 page
            // columns.
            maxDistX = basePntX;
            formWidth = pageWidth2;
            maxPartCount = (int)(maxDistX / formWidth) + 1;

            T_Key_List drawPageList = new T_Key_List();
            // drawPageList receives, in display order, the indices of the pages that were appended
            // to PartialContRebarBeamDrawPageManager, including blank pages.
            ArrangePartInfoToPage(ref drawPageList, pageWidth2, pageHeight, maxPartCount,
                                  infoList, dimList);

            treeTitlePage = ArrangePagesToTreeNode(treeTitlePage, mapDwg, nodeTitleHeader, maxPartCount, drawPageList);

            return treeTitlePage;
        }

        /// <summary>
        /// Lays out each axis in turn on the same strip. basePntX carries the x position from one
        /// axis to the next. limitWidth1 is replaced after each axis with the width still free on
        /// the current page, so the next axis starts where the previous one stopped instead of on a
        /// fresh page.
        /// </summary>
        private void CalcContRebarBeam(ref T_PartialContRebarBeamDrawInfo_List infoList,
                                       ref T_PartialContRebarBeamDrawDim_List dimList,
                                       T_KeyList_Map axisContRebarBeamMap,
                                       double limitWidth1, double limitWidth2, double limitHeight,
                                       ref double basePntX, double basePntY, int[] axisKeys)
        {
            T_Key_List keyList;

            foreach (int axisKey in axisKeys)
            {
                if (!axisContRebarBeamMap.Contains(axisKey))
                    continue;

                keyList = axisContRebarBeamMap[axisKey];
                limitWidth1 = CalcContRebarBeamByFrame(axisKey, keyList, ref basePntX, basePntY, limitWidth1, limitWidth2, limitHeight, ref infoList, ref dimList);
            }
        }

        /// <summary>
        /// Groups consecutive page-manager indices into tree items of formColNum times formRowNum
        /// pages. Each item records its first and last page as ID1 and ID2, and the last item may
        /// be shorter. An empty index list adds nothing and returns treeTitlePage unchanged.
        /// </summary>
        private int ArrangePagesToTreeNode(int treeTitlePage, T_DwgItemStruc_Map mapDwg, string nodeTitleHeader, int maxPartCount, T_Key_List pageIndexList)
        {
            int formColNum = (int)ParaManager.Instance.BeamListStyle.FormColNum;
            int formRowNum = (int)ParaManager.Instance.BeamListStyle.FormRowNum;
            int formPageCount = formColNum * formRowNum;
            int accPage = 0;
            string nodeTitle = string.Empty;
            DwgItemStruc newItem = null;

            int totItem = pageIndexList.Count;

            for (int n = 0; n < totItem; n++)
            {
                accPage++;

                // The first page of each group opens a new item; that item is completed when the
                // group fills or the list ends.
                if (accPage == 1)
                {
                    newItem = new DwgItemStruc();
                    newItem.ID1 = pageIndexList[n];
                }

                if (accPage >= formPageCount || n == totItem - 1)
                {
                    // The title numbers come from how far the group's last page lies from the
                    // first page of the whole list. Example with 2 columns, 1 row and maxPartCount
                    // 3: colCnt is 2 and pages 10 to 15 form three groups. Their offsets 1, 3 and
                    // 5 divide by 2 to give 0, 1 and 2, which produce titles (1-1), (1-2) and
                    // (2-1).
                    int colCnt = (int)Math.Ceiling((double)maxPartCount / (double)formColNum);
                    int presPageWidth = pageIndexList[n] - pageIndexList[0];
                    int pgIndex = presPageWidth / (formRowNum * formColNum);

                    int treeIdx1 = pgIndex / colCnt + 1;
                    int treeIdx2 = pgIndex % colCnt + 1;

                    nodeTitle = string.Format("{0} ({1}-{2})", nodeTitleHeader, treeIdx1, treeIdx2);
                    treeTitlePage++;

                    newItem.ID2 = pageIndexList[n];
                    newItem.NameInTree = nodeTitle;

                    mapDwg.Add(nodeTitle, newItem);

                    accPage = 0;
                }
            }

            return treeTitlePage;
        }

        /// <summary>
        /// Writes the start and end part-info indices of pages pKey1 through pKey2, inclusive, to
        /// the Trace listeners. A console listener is added when none is registered, and auto-flush
        /// is turned on so every line appears at once.
        /// </summary>
        private void WriteTrace_PageIndex(int pKey1, int pKey2)
        {
            if (Trace.Listeners.Count <= 0)
                Trace.Listeners.Add(new TextWriterTraceListener(Console.Out));
            Trace.AutoFlush = true;
            Trace.Indent();
            string msg = string.Format("page ID1: {0}, ID2: {1}", pKey1, pKey2);
            Trace.WriteLine(msg);
            Trace.Unindent();

            for (int i = pKey1; i <= pKey2; i++)
            {
                PartialContRebarBeamDrawPage page = PartialContRebarBeamDrawPageManager.Instance[i];
                msg = string.Format("pageIndex {0}: ({1},{2})", page.PageIndex, page.StPartInfoIndex, page.EndPartInfoIndex);
                Trace.WriteLine(msg);
                Trace.Unindent();
            }
        }

        /// <summary>
        /// Lays out one axis and returns the width still free on the current page, minus one page
        /// gap, for the next axis. x is advanced past everything drawn. The order is fixed: a first
        /// boundary pass finds the parts and any overflow, a node-based pass rebuilds them, then
        /// draw infos and dimensions are made, and last the free width and next x are derived.
        /// </summary>
        private double CalcContRebarBeamByFrame(int curAxisKey,
                                                T_Key_List keyList,
                                                ref double x,
                                                double y,
                                                double pageWidth1,
                                                double pageWidth2,
                                                double pageHeight,
                                                ref T_PartialContRebarBeamDrawInfo_List infoList,
                                                ref T_PartialContRebarBeamDrawDim_List dimList
                                                )
        {
            // Every distance on this axis is a straight-line distance from the axis's first node.
            Point2D leftNodePt = GetLeftNodePointOfAxis(curAxisKey);

            InternalPart internalPart;
            bool drawNextPage;
            // First pass: nodeWidths is null, so the page limits come only from each beam's start
            // distance. drawNextPage becomes true when any beam reported that it overflows its
            // width limit.
            CalcPartialContBeamBoundaryEx(keyList, leftNodePt, pageWidth1, pageWidth2, null, out internalPart, out drawNextPage);

            // Second pass: the parts are rebuilt so that every beam of the axis splits at the same
            // node groups. This replaces internalPart with the node-based tables.
            T_KeyList_List partNodeKeyList = RecalcPartDataMap(curAxisKey, keyList, ref leftNodePt, pageWidth1, pageWidth2, ref internalPart);

            double leftDist2 = 0d;
            double distGapX = _partDrawGapX;
            double formGapX = 0d;

            // On overflow the axis starts on a new page. x jumps past the rest of the current page
            // plus one gap, and the free width becomes a full page.
            if (drawNextPage)
            {
                x = x + (pageWidth1 + (distGapX + formGapX));
                pageWidth1 = pageWidth2;
            }

            T_PartialContRebarBeamDrawInfo_List newDrawInfoList = null;

            // The draw infos are added to infoList in beam order and then part order.
            // CalcNextPageWidth below depends on that order.
            newDrawInfoList = SetPartRebarData(x, y, keyList, leftNodePt, pageWidth1, pageWidth2, pageHeight, internalPart, partNodeKeyList);
            infoList.AddRange(newDrawInfoList);

            #region Dimenion

            double scaleUnitRate;

            T_PartialContRebarBeamDrawDim_List newDrawDimList = null;
            if (ParaManager.Instance.BeamCode.ShowAxisDimension)
            {
                // addXList holds, per part, the largest distX over all beams converted by the
                // form/detail ratio; SetPartDimData uses it as each part's x offset.
                scaleUnitRate = _scale_Form / _scale_Detail;

                T_Double_List addXList = GetMaxDistXList(internalPart.DistXListMap, scaleUnitRate);
                double dimY = pageHeight;

                newDrawDimList = SetPartDimData(curAxisKey, x, addXList,
                                                y + dimY, leftNodePt, pageWidth1, pageWidth2, partNodeKeyList);
                dimList.AddRange(newDrawDimList);

            }
            #endregion

            // adjPartCount is the largest number of parts of any beam on this axis. leftDist2
            // receives the width left on the last page used.
            int adjPartCount = CalcNextPageWidth(ref leftDist2, keyList, x,
                                                 pageWidth1, pageWidth2, internalPart.WidthListMap,
                                                 newDrawInfoList, distGapX, formGapX);

            // x now points just past the axis content, with one gap, ready for the next axis.
            x = CalcNextCoordX(x, pageWidth1, pageWidth2, leftDist2, distGapX, formGapX, adjPartCount);

            leftDist2 = leftDist2 - distGapX;

            return leftDist2;
        }

        /// <summary>
        /// Advances x past the content of one axis. pgWidth is the free width that
        /// CalcNextPageWidth left on the last page reached. The result is x plus the used part of
        /// the first page, any full pages in between, the used part of the last page, and the gaps
        /// that separate them.
        /// </summary>
        private static double CalcNextCoordX(double x,
                                            double pageWidth1, double pageWidth2,
                                            double pgWidth,
                                            double distGapX, double formGapX,
                                            int partCount)
        {
            // For example, with three parts, both widths 1000, a gap of 20 and 400 left free,
            // margin is 1 x 1020. x then grows by 1000 + 1020 + 600 + 40 = 2660.
            if (partCount > 1)
            {
                double margin = Math.Max(0, (partCount - 2) * (pageWidth2 + distGapX + formGapX));
                x += pageWidth1 + margin + (pageWidth2 - pgWidth) + (distGapX + formGapX) * 2;
            }
            else
            {
                // Single part: x moves by the width used on the page plus one gap. With 1000 wide,
                // 300 free and a gap of 20, x grows by 720.
                x += pageWidth1 - pgWidth + distGapX + formGapX;
            }

            return x;
        }

        /// <summary>
        /// Finds how far right the axis content reaches relative to x and returns the largest part
        /// count over its beams. nextWidth receives the width still free after that content.
        /// </summary>
        private static int CalcNextPageWidth(ref double nextWidth,
                                              T_Key_List keyList,
                                              double x,
                                              double pageWidth1, double pageWidth2,
                                              T_DoubleList_Map partWidthListMap,
                                              T_PartialContRebarBeamDrawInfo_List drawInfoList,
                                              double distGapX, double formGapX)
        {
            double prevX = double.MinValue;
            int ii = 0;

            double partWidth = 0d;
            double curX = 0d;

            int curPartCount = 0;

            foreach (int key in keyList)
            {
                T_Double_List partWidthList = partWidthListMap[key];
                curPartCount = Math.Max(curPartCount, partWidthList.Count);

                foreach (double nodeWidth in partWidthList)
                {
                    partWidth = nodeWidth;

                    // Zero-width parts are skipped without advancing ii. ii matches drawInfoList
                    // entries only while the parts with zero width are exactly the parts
                    // SetPartRebarData skipped because their element count was 0.
                    if (GMU2D.IsZero(partWidth))
                        continue;

                    curX = drawInfoList[ii].BasePoint.x - x;

                    prevX = Math.Max(prevX, curX + partWidth);
                    ii++;
                }
            }

            // With no drawn part, the content reaches 0, so the whole pageWidth1 stays free.
            if (prevX == double.MinValue)
                prevX = 0;

            nextWidth = (pageWidth1 - prevX);

            // When content spills past the first page, the free width is measured on the last page
            // reached. For example, with widths 1000, a gap of 20, a reach of 1300 and 2 parts,
            // the result is 1020 + 1000 - 1300 = 720.
            if (nextWidth < 0)
                nextWidth = (pageWidth2 + distGapX + formGapX) * (curPartCount - 1) + pageWidth1 - prevX;

            return curPartCount;
        }

        /// <summary>
        /// Returns the same values as the overload without drawNextPage when given the same inputs.
        /// </summary>
        private static int CalcNextPageWidth(ref double nextWidth,
                                       T_Key_List keyList,
                                       double x,
                                       double pageWidth1, double pageWidth2,
                                       T_DoubleList_Map partWidthListMap,
                                       T_PartialContRebarBeamDrawInfo_List drawInfoList,
                                       double distGapX, double formGapX,
                                       bool drawNextPage
                                       )
        {
            double prevX = double.MinValue;
            int ii = 0;

            double partWidth = 0d;
            double curX = 0d;

            int curPartCount = 0;

            foreach (int key in keyList)
            {
                T_Double_List partWidthList = partWidthListMap[key];
                curPartCount = Math.Max(curPartCount, partWidthList.Count);

                foreach (double nodeWidth in partWidthList)
                {
                    partWidth = nodeWidth;

                    if (GMU2D.IsZero(partWidth))
                        continue;

                    curX = drawInfoList[ii].BasePoint.x - x;

                    prevX = Math.Max(prevX, curX + partWidth);
                    ii++;
                }
            }

            if (prevX == double.MinValue)
                prevX = 0;

            nextWidth = (pageWidth1 - prevX);

            if (nextWidth < 0)
                nextWidth = (pageWidth2 + distGapX + formGapX) * (curPartCount - 1) + pageWidth1 - prevX;

            return curPartCount;
        }

        /// <summary>
        /// Turns the strip-coordinate parts and dimensions into pages. It computes a page index for
        /// every item, registers the items page by page in the global info and dimension managers,
        /// and then appends the pages to the page manager in form-block order. pageIndexList
        /// collects the page-manager indices in display order.
        /// </summary>
        private void ArrangePartInfoToPage(ref T_Key_List pageIndexList, 
                                           double pageWidth2, double pageHeight, int maxPartCount, 
                                           T_PartialContRebarBeamDrawInfo_List partDrawInfoList,
                                           T_PartialContRebarBeamDrawDim_List partDrawDimList)
        {
            // The width used to sort parts into pages is the page width plus half a gap. With 1000
            // and 20 it is 1010, so a part at x 2500 falls in column 2.
            double pageWidth = pageWidth2 + _partDrawGapX / 2;
            double height = pageHeight;

            int pageRowCount = (int)ParaManager.Instance.BeamListStyle.FormRowNum;
            int pageColCount = (int)ParaManager.Instance.BeamListStyle.FormColNum;

            // The page grid is made at least as wide as one form, so a form row is never wider
            // than the grid row it reads from.
            maxPartCount = Math.Max(maxPartCount, pageColCount);
            int partTotalCount = partDrawInfoList.Count;
            // New page indices start after the pages already registered, so earlier calls keep
            // their numbers.
            int prevPageCount = PartialContRebarBeamDrawPageManager.Instance.Count;

            int maxPageIndex = 0;

            T_KeyList_Map infoKeyListMap = new T_KeyList_Map();
            maxPageIndex = CalcPartInfoPositionByPage(ref infoKeyListMap, partDrawInfoList, maxPartCount,
                                                      pageWidth, height, partTotalCount, prevPageCount);

            T_KeyList_Map dimKeyListMap = new T_KeyList_Map();
            CalcPartDimPositionByPage(ref dimKeyListMap, partDrawDimList, maxPartCount, pageWidth, height,
                                      prevPageCount, maxPageIndex);

            T_PartialContRebarBeamDrawPage_SortedMap pageMap = new T_PartialContRebarBeamDrawPage_SortedMap();

            // This step must run before RearrangeDrawPage, because it creates the page objects
            // that the rearrangement orders.
            AssignPartInfoTo(ref pageMap, infoKeyListMap, dimKeyListMap, pageWidth2, partDrawInfoList, partDrawDimList, height);

            RearrangeDrawPage(ref pageIndexList, pageMap, pageRowCount, pageColCount, maxPartCount, prevPageCount);
        }

        /// <summary>
        /// For each page index in infoKeyListMap, appends that page's parts and dimensions to the
        /// global managers and builds a page that records the inclusive index ranges of its
        /// entries. The ranges rely on the managers' Count being the index of the next entry added.
        /// A page with no dimensions gets the empty range stDimIndex to stDimIndex - 1. A page that
        /// has dimensions but no parts gets no page object.
        /// </summary>
        private void AssignPartInfoTo(ref T_PartialContRebarBeamDrawPage_SortedMap pageMap,
                                      T_KeyList_Map infoKeyListMap, T_KeyList_Map dimKeyListMap,
                                      double pageWidth2,
                                      T_PartialContRebarBeamDrawInfo_List partDrawInfoList,
                                      T_PartialContRebarBeamDrawDim_List partDrawDimList,
                                      double height)
        {
            int stIndex = PartialContRebarBeamDrawInfoManager.Instance.Count;
            int accStIndex = stIndex;
            
            int stDimIndex = PartialContRebarBeamDrawDimManager.Instance.Count;
            int accStDimIndex = stDimIndex;

            foreach (int i in infoKeyListMap.Keys)
            {
                T_Key_List infoKeys = infoKeyListMap[i];
                RestorePartialDrawInfo(infoKeys, partDrawInfoList, ref accStIndex, pageWidth2, height, _partDrawGapX, _partDrawGapY);

                if (dimKeyListMap.Contains(i))
                {
                    T_Key_List dimKeys = dimKeyListMap[i];
                    RestorePartialDrawDim(dimKeys, partDrawDimList, ref accStDimIndex, pageWidth2, _partDrawGapX);
                }

                // accStIndex - 1 is the index of the page's last added part, because
                // RestorePartialDrawInfo increments the counter once per add.
                PartialContRebarBeamDrawPage page = new PartialContRebarBeamDrawPage(i, stIndex, accStIndex - 1, stDimIndex, accStDimIndex - 1);
                pageMap.Add(i, page);

                stIndex = accStIndex;
                stDimIndex = accStDimIndex;
            }
        }

        /// <summary>
        /// Assigns each dimension to a page by its first axis x coordinate in page row 0. It then
        /// repeats the dimension on the same column in every later page row up to maxPageIndex.
        /// Dimensions without axis coordinates are dropped.
        /// </summary>
        private static void CalcPartDimPositionByPage(ref T_KeyList_Map dimKeyListMap, T_PartialContRebarBeamDrawDim_List partDrawDimList,
                                                      int maxPartCount, double width, double height,
                                                      int prevPageCount, int maxPageIndex)
        {
            int partDimCount = partDrawDimList.Count;

            for (int i = 0; i < partDimCount; i++)
            {
                PartialContRebarBeamDrawDim dim = partDrawDimList[i];

                if (dim.AxisCoordXList.Count > 0)
                {
                    double relX = dim.AxisCoordXList[0];

                    int pageIndex;

                    // With no previous pages, maxPartCount 3, column 1 and maxPageIndex 7, the
                    // dimension lands on pages 1, 4 and 7.
                    for (pageIndex = GetPageIndex(prevPageCount, relX, 0, width, height, maxPartCount); pageIndex <= maxPageIndex; pageIndex += maxPartCount)
                    {
                        if (dimKeyListMap.Contains(pageIndex))
                        {
                            dimKeyListMap[pageIndex].Add(i);
                        }
                        else
                        {
                            T_Key_List keys = new T_Key_List();
                            keys.Add(i);
                            dimKeyListMap.Add(pageIndex, keys);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorts every draw info into a page by its base point and returns the highest page index
        /// found. That index already includes prevPageCount, and it is at least 0 when the list is
        /// empty.
        /// </summary>
        private static int CalcPartInfoPositionByPage(ref T_KeyList_Map infoKeyListMap, T_PartialContRebarBeamDrawInfo_List partDrawInfoList,
                                                       int maxPartCount, double width, double height, int partTotalCount, int prevPageCount)
        {
            int maxPageIndex = 0;

            for (int i = 0; i < partTotalCount; i++)
            {
                PartialContRebarBeamDrawInfo info = partDrawInfoList[i];

                int pageIndex = GetPageIndex(prevPageCount, info.BasePoint.x, info.BasePoint.y, width, height, maxPartCount);
                maxPageIndex = Math.Max(maxPageIndex, pageIndex);

                if (infoKeyListMap.Contains(pageIndex))
                {
                    infoKeyListMap[pageIndex].Add(i);
                }
                else
                {
                    T_Key_List keys = new T_Key_List();
                    keys.Add(i);
                    infoKeyListMap.Add(pageIndex, keys);
                }
            }

            return maxPageIndex;
        }


        /// <summary>
        /// Appends pages to the page manager in form-block order. The page grid has maxPartCount
        /// columns. A form block of rowCount by colCount is read row by row, then the next block to
        /// its right is read, and blocks wrap down a band once the grid's right edge is passed.
        /// Slots with no page get a blank page. The loop runs until every page in pageMap has been
        /// emitted. The returned list holds each visited key, with -1 for blanks.
        /// </summary>
        private static T_Key_List RearrangeDrawPage(ref T_Key_List pageIndexList, T_PartialContRebarBeamDrawPage_SortedMap pageMap, int rowCount, int colCount, int maxPartCount, int prevPageCount)
        {
            if (rowCount == 1 && colCount == 1)
                return RearrangeDrawPage1(ref pageIndexList, pageMap, rowCount, colCount, maxPartCount, prevPageCount);

            int i = 0;
            int j = 0;

            int r = 1, c = 1, k = 0;
            int tkey, l;

            // A single blank page object is reused for every empty slot.
            PartialContRebarBeamDrawPage blankPage = new PartialContRebarBeamDrawPage(-1, -1, -1);

            T_Key_List indices = new T_Key_List();
            T_Key_List redrawList = new T_Key_List();

            int totalItemCount = rowCount * colCount;
            int debuggingCount = 0;

            while (pageMap.Count > k)
            {
                debuggingCount++;

                // l is the grid index of the current slot, whether or not it is filled. indices
                // keeps these values so the wrap test below can see which slots were visited.
                tkey = i * maxPartCount + j + prevPageCount;
                l = tkey;

                // A slot past the grid's right edge inside a block is forced blank, so a block
                // that hangs over the edge is padded.
                if (j >= maxPartCount && j < colCount * c && colCount > 1)
                    tkey = -1;

                j++;

                if (j >= colCount * c)
                {
                    j = colCount * (c - 1);
                    i++;
                }

                // Once a block's rows are done, the test checks whether the grid cell just right
                // of the block in its top row has been visited. If it has, the read moves down a
                // band of blocks; if not, it moves to the next block right. For 2 by 2 forms on a
                // 3-column grid, the order is 0,1,3,4, then 2,blank,5,blank, then 6 onwards.
                if (i >= rowCount * r)
                {
                    int tmpIdx = rowCount * (r - 1) * maxPartCount
                                  + Math.Min(colCount * c, maxPartCount) + prevPageCount;

                    if (!indices.Contains(tmpIdx))
                    {
                        i = rowCount * (r - 1);
                        j = colCount * c;

                        c++;
                    }
                    else
                    {
                        j = 0;
                        c = 1;
                        r++;
                    }
                }

                // Only real pages advance k, so blanks never end the loop early.
                if (pageMap.ContainsKey(tkey))
                {
                    AddPartialContRebarBeamDrawPageManager(pageMap[tkey]);
                    k++;
                }
                else
                {
                    AddPartialContRebarBeamDrawPageManager(blankPage);
                    tkey = -1;
                }

                WriteTrace(tkey.ToString());

                if (debuggingCount % totalItemCount == 0)
                    WriteTrace("**");

                indices.Add(l);
                redrawList.Adds(tkey);

                // The page just appended is the manager's last entry, so its index is Count - 1.
                pageIndexList.Add(PartialContRebarBeamDrawPageManager.Instance.Count - 1);
            }

            if (debuggingCount % totalItemCount == 0)
                WriteTrace("****");

            return redrawList;
        }

        /// <summary>
        /// One-page forms: emits page indices from prevPageCount upward in order, with blanks for
        /// missing indices, until every page in pageMap has been emitted.
        /// </summary>
        private static T_Key_List RearrangeDrawPage1(ref T_Key_List pageIndexList, T_PartialContRebarBeamDrawPage_SortedMap pageMap, int rowCount, int colCount, int maxPartCount, int prevPageCount)
        {
            T_Key_List redrawList = new T_Key_List();
            int k = 0;

            PartialContRebarBeamDrawPage blankPage = new PartialContRebarBeamDrawPage(-1, -1, -1);

            int curKey = prevPageCount;
            int tkey = curKey;

            while (pageMap.Count > k)
            {
                curKey = tkey;

                if (pageMap.ContainsKey(curKey))
                {
                    AddPartialContRebarBeamDrawPageManager(pageMap[curKey]);
                    k++;
                }
                else
                {
                    AddPartialContRebarBeamDrawPageManager(blankPage);
                    curKey = -1;
                }

                WriteTrace(curKey.ToString());

                redrawList.Adds(curKey);
                pageIndexList.Add(PartialContRebarBeamDrawPageManager.Instance.Count - 1);

                tkey++;
            }

            return redrawList;
        }

        private static void AddPartialContRebarBeamDrawPageManager(PartialContRebarBeamDrawPage page)
        {
            PartialContRebarBeamDrawPageManager.Instance.Add(page);
        }

        /// <summary>
        /// Has no body, so the trace calls in the rearrange methods produce no output.
        /// </summary>
        private static void WriteTrace(string msg)
        {
        }

        /// <summary>
        /// Moves each listed part from strip coordinates to page-local ones, then appends it to the
        /// global draw-info manager. The info object itself is changed, so partDrawInfoList holds
        /// the local point afterwards. endIndex grows by one per part added.
        /// </summary>
        private static void RestorePartialDrawInfo(T_Key_List infoKeys, T_PartialContRebarBeamDrawInfo_List partDrawInfoList, ref int endIndex, double pageWidth2, double pageHeight, double gapX, double gapY)
        {
            foreach (int key in infoKeys)
            {
                PartialContRebarBeamDrawInfo info = partDrawInfoList[key];

                double x = info.BasePoint.x;
                // x drops one page plus gap at a time until it is within the page. With width 1000
                // and a gap of 20, x 2500 becomes 1480 and then 460. An x exactly equal to the
                // width stays.
                while (x > pageWidth2)
                    x -= (pageWidth2 + gapX);

                double y = info.BasePoint.y;
                // y also drops a whole page when it lands on the page height within the tolerance.
                // With height 800, a y of 800 becomes 0.
                while (y >= pageHeight || GMU2D.IsZero(y - pageHeight, 0.00001))
                    y -= pageHeight;

                info.BasePoint = new Point2D(x, y);

                PartialContRebarBeamDrawInfoManager.Instance.Add(info);
                endIndex++;
            }
        }

        /// <summary>
        /// Moves every axis x coordinate of each listed dimension into page-local range and appends
        /// the dimension to the global dimension manager. A dimension repeated on several pages is
        /// the same object each time. After the first pass its coordinates are already within the
        /// page, so later passes leave them unchanged.
        /// </summary>
        private static void RestorePartialDrawDim(T_Key_List dimKeys, T_PartialContRebarBeamDrawDim_List partDrawDimList, ref int endDimIndex, double pageWidth2, double gapX)
        {
            foreach (int key in dimKeys)
            {
                PartialContRebarBeamDrawDim dim = partDrawDimList[key];

                for (int i = 0; i < dim.AxisCoordXList.Count; i++)
                {
                    double x = dim.AxisCoordXList[i];
                    while (x > pageWidth2)
                        x -= (pageWidth2 + gapX);
                    dim.AxisCoordXList[i] = x;
                }

                PartialContRebarBeamDrawDimManager.Instance.Add(dim);
                endDimIndex++;
            }
        }

        /// <summary>
        /// Creates one draw info per non-empty part of each beam, with its base point on the strip.
        /// y is the elevation of the beam's floor row. x is the axis start plus an offset that puts
        /// part j on page column j and aligns the part among beams by their distX offsets.
        /// </summary>
        private T_PartialContRebarBeamDrawInfo_List SetPartRebarData(double x, double y,
                                                                     T_Key_List keyList,
                                                                     Point2D ptAxisLftNd, double pageWidth1, double pageWidth2, double pageHeight,
                                                                     InternalPart internalPart,
                                                                     T_KeyList_List partNodeKeyList
                                                                 )
        {
            Point2D partBasePt;
            PartialContRebarBeamDrawInfo partDrawInfo;

            double distGapY = _partDrawGapY;
            double distGapX = _partDrawGapX;

            double formGapX = 0d;
            double distMembY = ParaManager.Instance.BeamListStyle.DistanceBetweenRows * _scale_Form;

            // Per-part maximum distX over all beams, unscaled here because GetPartDrawDistX
            // applies the form/detail ratio itself.
            T_Double_List partDistXList = GetMaxDistXList(internalPart.DistXListMap, 1d);

            ContRebarBeam contBeam = null;

            T_PartialContRebarBeamDrawInfo_List infoList = new T_PartialContRebarBeamDrawInfo_List();

            T_Double_Map maxGirderElevationMap;
            // Row elevations are computed once per axis from the current part tables, so beams on
            // the same floor share a y.
            GetMaxGirderElevation(out maxGirderElevationMap, pageHeight, distMembY, distGapY, internalPart);

            foreach (int key in keyList)
            {
                DBManager.Instance.GetContRebarBeam(key, ref contBeam);
                int nodeKey = contBeam.ContBeamList[0];
                // The floor comes from the first element key of the beam.
                int floorKey = Const.GetFloorFromUniqueID(nodeKey);

                T_Int_List partCountList = internalPart.CountListMap[key];
                T_Double_List partWidthList = internalPart.WidthListMap[key];
                T_Double_List partHeightList = internalPart.HeightListMap[key];
                T_Double_List partDistXList_ = internalPart.DistXListMap[key];

                y = maxGirderElevationMap[floorKey];

                int sttNodeIndex = 0;
                int endNodeIndex = 0;
             
                for (int j = 0; j < partCountList.Count; j++)
                {
                    // sttNodeIndex is the number of elements in all earlier parts, which is the
                    // index of part j's first element. endNodeIndex holds part j's element count,
                    // not a cumulative index.
                    sttNodeIndex = (j == 0) ? 0 : sttNodeIndex + partCountList[j - 1];
                    endNodeIndex = partCountList[j];
                    T_Key_List nodeKeys = partNodeKeyList[j];

                    if (partCountList[j] > 0)
                    {
                        // memX is the scaled distance from the axis start to the left node of the
                        // part's first element. minLeftDx is the scaled distance to the first node
                        // of the shared node group j.
                        double memX = GetDistance(ptAxisLftNd, contBeam.ContBeamList[sttNodeIndex]);
                        double minLeftDx = GetDistanceNodeByScale(ptAxisLftNd, nodeKeys[0]);
                        double distX = partDistXList_[j];
                        double maxDistX = partDistXList[j];

                        // For part 0 the offset is memX plus the gap between this beam's distX and
                        // the largest distX. For later parts, the node group's first node is moved
                        // to the start of page column j.
                        double adjX = GetPartDrawDistX(j, pageWidth1, pageWidth2, memX, minLeftDx, distX, maxDistX);

                        // Each page boundary crossed adds one gap, so part j lands on page column
                        // j of the strip.
                        adjX += (distGapX + formGapX)*j;

                        partBasePt = new Point2D(x + adjX, y);

                        partDrawInfo = new PartialContRebarBeamDrawInfo(key, sttNodeIndex, endNodeIndex, partBasePt);

                        infoList.Add(partDrawInfo);
                    }
                }                
            }

            return infoList;
        }

        /// <summary>
        /// Builds one dimension object per part of the axis. Each object lists, for the nodes of
        /// that part's group where another axis crosses, the first crossing axis that has a name
        /// together with its x position on the strip. Parts whose node group is the 0 placeholder
        /// produce no object, but they still advance the part index li.
        /// </summary>
        private T_PartialContRebarBeamDrawDim_List SetPartDimData(int curAxisKey, double x,
                                                                  T_Double_List addXList, double y, Point2D ptAxisLftNd,
                                                                  double pageWidth1, double pageWidth2,
                                                                  T_KeyList_List partNodeKeyList)
        {
            T_PartialContRebarBeamDrawDim_List ret = new T_PartialContRebarBeamDrawDim_List();
            double distGapX = _partDrawGapX;
            double formGapX = 0d;

            T_KeyList_Map nodeAxisKeyMap = new T_KeyList_Map();
            // Maps each node to the other axes that pass through it; the current axis is excluded.
            GetNodeAxisKeyMap(curAxisKey, ref nodeAxisKeyMap);

            Axis curAxis = null;
            int li = 0;

            PartialContRebarBeamDrawDim newDrawDim;
            T_Key_List nodeList;

            foreach (T_Key_List nodeKeys in partNodeKeyList)
            {
                if (nodeKeys[0] == 0)
                {
                    li++;
                    continue;
                }

                double minLeftDx = addXList[li];

                // coordX is the scaled distance to the group's first node; later parts are shifted
                // so that this node sits at the start of page li.
                double coordX = GetDistanceNodeByScale(ptAxisLftNd, nodeKeys[0]);

                T_Double_List positions = new T_Double_List();

                newDrawDim = new PartialContRebarBeamDrawDim();

                newDrawDim.AxisKey = curAxisKey;

                foreach (int nodeKey in nodeKeys)
                {
                    if (nodeAxisKeyMap.TryGetValue(nodeKey, out nodeList))
                    {
                        double rr = GetDistanceNodeByScale(ptAxisLftNd, nodeKey);

                        // Same page shift as GetPartDrawDistX. With pageWidth1 600, li 1 and
                        // coordX 700, a node at 750 gets rr 750 + 600 - 700 = 650, before gaps are
                        // added.
                        if (li > 0)
                            rr += (pageWidth1 + (pageWidth2 * (li - 1))) - coordX;

                        rr += (distGapX + formGapX) * li;

                        positions.Add(x + rr);

                        foreach (int key in nodeList)
                        {
                            DBManager.Instance.GetAxis(key, ref curAxis);

                            // Only the first crossing axis with a non-empty name is recorded per
                            // node; unnamed axes are passed over.
                            if (curAxis.Name.Length > 0)
                            {
                                newDrawDim.AxisNamePrefixList.Add(curAxis.NamePrefix);
                                newDrawDim.AxisNameScriptList.Add(curAxis.NameScript);
                                // The recorded x adds the part's scaled maximum distX, so the
                                // dimension lines up with the part drawn at the widest offset.
                                newDrawDim.AxisCoordXList.Add(x + minLeftDx + rr);
                                newDrawDim.AxisSubScriptList.Add(curAxis.IsSubScript);

                                break;
                            }
                        }
                    }
                }

                ret.Add(newDrawDim);

                li++;
            }

            return ret;
        }

        /// <summary>
        /// Builds a reverse index from node key to the axes that contain it, skipping curAxisKey.
        /// The map is filled in place and existing entries are extended.
        /// </summary>
        private static void GetNodeAxisKeyMap(int curAxisKey, ref T_KeyList_Map nodeAxisKeyMap)
        {
            T_Key_List axisKeys = new T_Key_List();
            DBManager.Instance.GetAxisAllKeys(ref axisKeys);

            T_Key_List nodeKeyList;
            Axis axis = null;

            foreach (int axKey in axisKeys)
            {
                if (axKey == curAxisKey)
                    continue;

                DBManager.Instance.GetAxis(axKey, ref axis);

                foreach (int nodeKey in axis.NodeIDs)
                {
                    if (nodeAxisKeyMap.TryGetValue(nodeKey, out nodeKeyList))
                    {
                        nodeKeyList.Add(axKey);
                        nodeAxisKeyMap[nodeKey] = nodeKeyList;
                    }
                    else
                    {
                        nodeKeyList = new T_Key_List();
                        nodeKeyList.Add(axKey);

                        nodeAxisKeyMap.Add(nodeKey, nodeKeyList);
                    }
                }
            }
        }

        /// <summary>
        /// Computes the y position of each floor's beam row when row heights come from layer counts
        /// instead of part tables. Floors are stacked in GetBeamNormalFloorAllKeys order. A floor
        /// whose key is negative, that cannot be read or that has no spans gets no entry. A row
        /// that would cross into the next page band starts at the top of the next band.
        /// </summary>
        private static void GetMaxGirderElevation(out T_Double_Map maxGirderElevationMap,
                                                  double pageHeight, double distMembY, double distGapY)
        {
            maxGirderElevationMap = new T_Double_Map();

            double beamDepthScaleUp = ParaManager.Instance.BeamListStyle.DepthScaleUpRatio;
            double memberScale = ParaManager.Instance.BeamListStyle.MemberScale;
            double drawScale = ParaManager.Instance.BeamListStyle.DrawingScale * ParaManager.Instance.UnitLengthFactor;
            double scaleFac = drawScale / memberScale;

            bool isRebarSectionUpDownStyle = ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 2 || ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 4;

            double lenMarSM = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * drawScale;
            double distCutY = lenMarSM + AbsContRebarBeamDraw.SeprateDIst / memberScale * drawScale;

            T_Key_List beamFloorKeys = null;
            DBManager.Instance.GetBeamNormalFloorAllKeys(out beamFloorKeys);

            double accHeight = 0d;
            int pageIndex = 1;

            T_ContRebarBeam_Map contMap = new T_ContRebarBeam_Map();
            DBManager.Instance.GetContRebarBeamAllDatas(ref contMap);
            
            int bemSpanKeysCnt = 2;

            foreach (int floorKey in beamFloorKeys)
            {
                if (floorKey < 0) continue;

                Floor beamFloor = null;
                if (!DBManager.Instance.GetFloor(floorKey, ref beamFloor)) continue;

                bemSpanKeysCnt = beamFloor.BemSpanKeys.Count;

                if (bemSpanKeysCnt == 0) continue;

                int totContBeamCnt = 0;
                T_Key_List checkBemEleList = new T_Key_List();

                // For each element, only the first beam in map order that contains it is checked.
                // totContBeamCnt ends as the largest detail layer count among those beams.
                foreach (int key in beamFloor.BemEleKeys)
                {
                    if (checkBemEleList.Contains(key))
                        continue;

                    foreach (int contKey in contMap.Keys)
                    {
                        ContRebarBeam curContBeam = contMap[contKey];

                        if (curContBeam.ContBeamList.Contains(key))
                        {
                            int curContBeamCnt = PartialContBeamRebarDrawManager.CalcDetailRebarLayerCount(contKey);

                            if(curContBeamCnt <= totContBeamCnt)
                                break;

                            totContBeamCnt = curContBeamCnt;
                            break;
                        }
                    }
                }

                double intervalDist = distCutY * (totContBeamCnt  + 1);

                /////////////////////1. maxGirder Depth//////////////////////

                double maxGirderDepth = ParaManager.Instance.GetMaxFloorGirderDepth(floorKey);

                foreach (int key in beamFloor.BemSpanKeys)
                {
                    BemSpan span = null;
                    DBManager.Instance.GetBemSpan(key, ref span);

                    BarSection secY = null;
                    DBManager.Instance.GetBarSection(span.SecID, ref secY);

                    // A span's depth is the vertical offset between its end nodes, times 1000,
                    // plus the section's largest height. The floor value is kept when it is
                    // larger.
                    double curBeamW = Math.Abs(span.NodeLZ - span.NodeRZ) * 1000d + (secY.GetMaxHeight());

                    if (maxGirderDepth < curBeamW)
                        maxGirderDepth = curBeamW;
                }

                maxGirderDepth = maxGirderDepth * beamDepthScaleUp * scaleFac;

                double columnDist = AbsContRebarBeamDraw.ColumnDist;
                // Column spacing is added above and below the scaled depth.
                maxGirderDepth += columnDist / memberScale * drawScale * 2d;

                /////////////////////2. maxCornerHeight//////////////////////

                double maxCornerHeight = intervalDist + distCutY * 3d + maxGirderDepth;

                // Styles 2 and 4 of the rebar section view get extra room for two more girder
                // depths and three more cut spacings.
                if (isRebarSectionUpDownStyle)
                    maxCornerHeight += maxGirderDepth * 2d + distCutY * 3d;

                // The row's upper band is capped so that the band plus girder plus two cut
                // spacings fits on one page.
                if (maxCornerHeight > pageHeight - maxGirderDepth - distCutY * 2d)
                    maxCornerHeight = pageHeight - maxGirderDepth - distCutY * 2d;

                accHeight += maxCornerHeight;

                // On overflow, accHeight restarts at the top of the next page band plus this row's
                // band. pageIndex counts the bands used.
                if (accHeight + maxCornerHeight > pageHeight * pageIndex - maxGirderDepth + distCutY * 2d)
                {
                    accHeight = pageHeight * pageIndex;
                    accHeight += maxCornerHeight;

                    pageIndex++;
                }

                maxGirderElevationMap.Add(floorKey, accHeight);

                accHeight += maxGirderDepth + distCutY * 2d + distMembY;
            }
        }

        /// <summary>
        /// Computes the y position of each floor's beam row from the given part tables. These are
        /// the values SetPartRebarData uses. Each floor's row height is its tallest part times its
        /// layer count, plus cut and column spacings. The y values grow in page bands of
        /// pageHeight, and GetPageIndex later divides y by pageHeight to pick the page row.
        /// </summary>
        private static void GetMaxGirderElevation(out T_Double_Map maxGirderElevationMap, 
                                                  double pageHeight, double distMembY, double distGapY,
                                                  InternalPart internalPart)
        {
            maxGirderElevationMap = new T_Double_Map();

            double beamDepthScaleUp = ParaManager.Instance.BeamListStyle.DepthScaleUpRatio;
            double memberScale = ParaManager.Instance.BeamListStyle.MemberScale;
            double drawScale = ParaManager.Instance.BeamListStyle.DrawingScale * ParaManager.Instance.UnitLengthFactor;
            double scaleFac = drawScale / memberScale;

            bool isRebarSectionUpDownStyle = ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 2 ||
                                             ParaManager.Instance.BeamCode.BeamRebarSectViewStyle == 4;

            double lenMarSM = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * drawScale;
            double distCutY = lenMarSM + AbsContRebarBeamDraw.SeprateDIst / memberScale * drawScale / ParaManager.Instance.UnitLengthFactor;

            T_Key_List beamFloorKeys = null;
            DBManager.Instance.GetBeamNormalFloorAllKeys(out beamFloorKeys);

            double accHeight = 0d;
            int pageIndex = 1;

            T_ContRebarBeam_Map contMap = new T_ContRebarBeam_Map();
            DBManager.Instance.GetContRebarBeamAllDatas(ref contMap);

            double distMembX = AbsContRebarBeamDraw.ColumnDist / ParaManager.Instance.UnitLengthFactor;

            foreach (int floorKey in beamFloorKeys)
            {
                if (floorKey < 0) continue;

                Floor beamFloor = null;
                if (DBManager.Instance.GetFloor(floorKey, ref beamFloor) == false) continue;

                if (beamFloor.BemSpanKeys.Count == 0) continue;

                double maxBeamW = 0d;

                int totContBeamCnt = 0;
                T_Key_List checkBemEleList = new T_Key_List();

                foreach (int key in beamFloor.BemEleKeys)
                {
                    if (checkBemEleList.Contains(key))
                        continue;

                    foreach (int contKey in contMap.Keys)
                    {
                        // Only beams present in the part tables count, so row heights reflect just
                        // the current axis.
                        if (internalPart.CountListMap.Contains(contKey) == false)
                            continue;

                        ContRebarBeam curContBeam = contMap[contKey];

                        if (curContBeam.ContBeamList.Contains(key))
                        {
                            BemEle bemEle = null;
                            DBManager.Instance.GetBemEle(key, ref bemEle);
                            
                            int accCntIdx = 0;

                            for (int i = 0; i < internalPart.CountListMap[contKey].Count; i++)
                            {
                                int rebarCntPerCol = internalPart.CountListMap[contKey][i];
                                int curContBeamCnt = PartialContBeamRebarDrawManager.CalcDetailRebarLayerCount(contKey);

                                accCntIdx += rebarCntPerCol;

                                // Girders have column spacing taken off twice from the part
                                // height; other elements do not.
                                double girderOffsetVal = EntityKindFinder.IsGirder(bemEle.Kind) ? distMembX / memberScale * drawScale : 0d;
                                // Example: 2 layers, a part height of 300, not a girder and a
                                // lenMarSM of 40 give 2 x 340 = 680.
                                double curBoundH = (curContBeamCnt) * (internalPart.HeightListMap[contKey][i] - girderOffsetVal * 2d + lenMarSM);

                                if(curBoundH > maxBeamW)
                                {
                                    maxBeamW = curBoundH;
                                }

                                if (curContBeamCnt > totContBeamCnt)
                                    totContBeamCnt = curContBeamCnt;
                            }
                            break;
                        }
                    }
                }

                /////////////////////1. maxGirder Depth//////////////////////

                double maxGirderDepth = ParaManager.Instance.GetMaxFloorGirderDepth(floorKey);

                foreach (int key in beamFloor.BemSpanKeys)
                {
                    BemSpan span = null;
                    DBManager.Instance.GetBemSpan(key, ref span);

                    BarSection secY = null;
                    DBManager.Instance.GetBarSection(span.SecID, ref secY);

                    double curBeamW = Math.Abs(span.NodeLZ - span.NodeRZ) * 1000d + secY.GetMaxHeight();

                    if (maxGirderDepth < curBeamW)
                        maxGirderDepth = curBeamW;
                }

                maxGirderDepth = maxGirderDepth * beamDepthScaleUp * scaleFac;

                /////////////////////2. maxCornerHeight//////////////////////

                double maxCornerHeight = maxBeamW + distCutY * 4d + distMembX / memberScale * drawScale;

                if (isRebarSectionUpDownStyle)
                    maxCornerHeight += (maxGirderDepth / beamDepthScaleUp * ParaManager.Instance.BeamListStyle.SectionRatio + lenMarSM * 3d) * 3d;

                // The upper band plus girder depth is capped at one page height.
                if (maxCornerHeight + maxGirderDepth > pageHeight)
                    maxCornerHeight = pageHeight - maxGirderDepth;

                accHeight += maxCornerHeight;

                // Example with page height 800, band 300, depth 100, cut 20 and distMembY 50. The
                // first floor is at 300 and the next start is 490. The second floor reaches 790,
                // which is over 660, so it moves to 800 + 300 = 1100, which is page row 1.
                if (accHeight > pageHeight * pageIndex - maxGirderDepth - distCutY * 2d)
                {
                    accHeight = pageHeight * pageIndex;
                    accHeight += maxCornerHeight;

                    pageIndex++;
                }

                maxGirderElevationMap.Add(floorKey, accHeight);

                accHeight += maxGirderDepth + distCutY * 2d + distMembY;
            }
        }

        /// <summary>
        /// Page index is preIndex plus row times partCount plus column. Row and column are the
        /// coordinates divided by the page size and truncated toward zero. Example: preIndex 5,
        /// partCount 3, x 2100 over 1010 gives column 2, and y 900 over 800 gives row 1, for an
        /// index of 10. An x beyond partCount columns would wrap into the next row.
        /// </summary>
        private static int GetPageIndex(int preIndex, double membCoordX, double membCoordY, double pgWidth, double pgHeight, int partCount)
        {
            int xVal = (int)(membCoordX / pgWidth);
            int yVal = (int)(membCoordY / pgHeight);

            int curIndex = yVal * partCount + xVal;

            return preIndex + curIndex;
        }


        /// <summary>
        /// First boundary pass for one axis. Each beam is split into parts by page width limits,
        /// starting from its distance to the axis start, and the lists are stored per beam.
        /// drawNext becomes true if any beam reports an overflow. MinLeftDXList is also filled.
        /// </summary>
        private void CalcPartialContBeamBoundaryEx(T_Key_List keyList,
                                                    Point2D ptAxisLftNd,
                                                    double pageWidth1, double pageWidth2,
                                                    double[] nodeWidths,
                                                    out InternalPart internalPart,
                                                    out bool drawNext)
        {
            drawNext = false;

            ContRebarBeam keyBeam = null;

            double leftDist = 0d;

            T_Int_List partCountList = null;
            T_Double_List partWidthList = null;
            T_Double_List partHeightList = null;
            T_Double_List partDistXList = null;

            internalPart = new InternalPart();
            int leftNodeKey = 0;
            double leftDist1 = 0d;
            double leftDist2 = 0d;

            int preFloorKey = 0;

            bool overflowWidth;

            bool bSingleFloor;

            foreach(object obj in keyList)
            {
                int key = (int)obj; 
                
                DBManager.Instance.GetContRebarBeam(key, ref keyBeam);

                leftNodeKey = keyBeam.ContBeamList[0];

                int floorKey = Const.GetFloorFromUniqueID(leftNodeKey);

                // bSingleFloor stays true only when no other beam in keyList starts on the same
                // floor.
                bSingleFloor = true;

                foreach (int cmpKey in keyList)
                {
                    if (cmpKey == key)
                        continue;

                    ContRebarBeam curContBeam = null;

                    DBManager.Instance.GetContRebarBeam(cmpKey, ref curContBeam);

                    int curLeftNodeKey = curContBeam.ContBeamList[0];
                    int curfloorKey = Const.GetFloorFromUniqueID(curLeftNodeKey);

                    if (floorKey == curfloorKey)
                    {
                        bSingleFloor = false;
                        break;
                    }
                }

                // The extra gap offset leftDist2 is collected per floor and starts over when the
                // floor changes between consecutive beams.
                if (preFloorKey != floorKey)
                {
                    leftDist2 = 0;
                }
                
                preFloorKey = floorKey;
                // leftDist1 and leftDist2 push later beams right by a full first page or by page
                // gaps set by earlier beams. The GetDistance call itself takes an element key and
                // measures to that element's left node.
                leftDist = GetDistance(ptAxisLftNd, leftNodeKey) + leftDist1 + leftDist2;

                ContRebarBeamDraw manager = new ContRebarBeamDraw(key);

                double[] partLimits = null;
                // nodeWidths is null here, so the limits depend only on leftDist; see
                // GetLimitWidths.
                partLimits = GetLimitWidths(pageWidth1, pageWidth2, leftDist, nodeWidths);

                manager.SetScale(1d / _scale_Detail, 1d / _scale_Form / ParaManager.Instance.UnitLengthFactor);
                manager.GetPartialContBeamBoundaryEx(ref partCountList, ref partWidthList, ref partHeightList, ref partDistXList, out overflowWidth, bSingleFloor, partLimits);

                if(drawNext == false)
                    drawNext = overflowWidth;

                // A beam that starts at the axis start but leaves its first part empty makes every
                // later beam start one full first-page width further right.
                if (NORBEVIA.MathLib.GMU2D.IsZero(leftDist1) && GMU2D.IsZero(leftDist) && partCountList.Count > 1 && partCountList[0] == 0)
                {
                    leftDist1 = pageWidth1;
                }
                else if (partCountList.Count > 1 && partCountList[0] == 0)
                {
                    // Otherwise an empty first part adds one gap per page boundary in the limits
                    // to the offset of later beams on the same floor.
                    for (int i = 0; i < partLimits.Length - 1; i++)
                        leftDist2 += _partDrawGapX;
                }
                
                internalPart.CountListMap.Add(key, partCountList);
                internalPart.WidthListMap.Add(key, partWidthList);
                internalPart.HeightListMap.Add(key, partHeightList);
                internalPart.DistXListMap.Add(key, partDistXList);

                for (int j = 0; j < partCountList.Count; j++)
                {
                    int rebarCnt = 0;

                    for (int k = 0; k < j; k++)
                        rebarCnt += partCountList[k];

                    // A part with no elements before it and none of its own gets a 0 entry.
                    // Otherwise the distance to its first element's left node is kept as the
                    // minimum over beams.
                    if(rebarCnt == 0 && partCountList[j] == 0)
                    {
                        rebarCnt = -1;
                        internalPart.MinLeftDXList.Add(0);
                    }

                    if (rebarCnt > -1)
                    {

                        leftNodeKey = keyBeam.ContBeamList[rebarCnt];
                        leftDist = GetDistance(ptAxisLftNd, leftNodeKey);

                        if (internalPart.MinLeftDXList.Count > j)
                            internalPart.MinLeftDXList[j] = Math.Min(internalPart.MinLeftDXList[j], leftDist);
                        else
                            internalPart.MinLeftDXList.Add (leftDist);
                    }
                } 
            }
        }

        /// <summary>
        /// Second pass: builds the shared per-part node groups from the first-pass element counts,
        /// then recomputes every beam's parts from those groups. internalPart is replaced by the
        /// new tables. The node groups are returned for SetPartRebarData and SetPartDimData.
        /// </summary>
        private T_KeyList_List RecalcPartDataMap(int curAxisKey,
                                                T_Key_List keyList,
                                                ref Point2D ptAxisLftNd,
                                                double pageWidth1, double pageWidth2,
                                                                ref InternalPart internalPart)
        {
            T_KeyList_List partNodeKeyList;

            GetPartNodeIDs(ptAxisLftNd, keyList, internalPart.CountListMap, out partNodeKeyList);

            CalcPartialContBeamBoundaryExByNodes(keyList, ptAxisLftNd, pageWidth1, pageWidth2, partNodeKeyList, out internalPart);

            return partNodeKeyList;
        }

        /// <summary>
        /// Same per-beam table building as CalcPartialContBeamBoundaryEx, except that
        /// ContRebarBeamDraw splits each beam at the shared node groups instead of at width limits.
        /// No overflow is reported.
        /// </summary>
        private void CalcPartialContBeamBoundaryExByNodes(T_Key_List keyList,
                                                    Point2D ptAxisLftNd,
                                                    double pageWidth1, double pageWidth2,
                                                    T_KeyList_List partNodeKeyList,
                                                    out InternalPart internalPart)
        {
            ContRebarBeam keyBeam = null;

            double leftDist = 0d;

            T_Int_List partCountList = null;
            T_Double_List partWidthList = null;
            T_Double_List partHeightList = null; 
            T_Double_List partDistXList = null;

            internalPart = new InternalPart();
            int leftNodeKey = 0;

            int key;
            ContRebarBeamDraw beamDrawer;

            foreach (object obj in keyList)
            {
                key = (int)obj;
                DBManager.Instance.GetContRebarBeam(key, ref keyBeam);

                leftNodeKey = keyBeam.ContBeamList[0];
                leftDist = GetDistance(ptAxisLftNd, leftNodeKey);

                beamDrawer = new ContRebarBeamDraw(key);
                beamDrawer.SetScale(1d / _scale_Detail, 1d / _scale_Form / ParaManager.Instance.UnitLengthFactor);

                beamDrawer.GetPartialContBeamBoundaryExByNode(ref partCountList, ref partWidthList, ref partHeightList, ref partDistXList, partNodeKeyList);
                
                internalPart.CountListMap.Add(key, partCountList);
                internalPart.WidthListMap.Add(key, partWidthList);
                internalPart.HeightListMap.Add(key, partHeightList);
                internalPart.DistXListMap.Add(key, partDistXList);

                for (int j = 0; j < partCountList.Count; j++)
                {
                    int rebarCnt = 0;

                    for (int k = 0; k < j; k++)
                        rebarCnt += partCountList[k];

                    if (rebarCnt == 0 && partCountList[j] == 0)
                    {
                        rebarCnt = -1;
                        internalPart.MinLeftDXList.Add(0);
                    }

                    // The element index is also checked against the list length, because the
                    // node-based counts can put a part start past the last element.
                    if (rebarCnt > -1 && keyBeam.ContBeamList.Count > rebarCnt)
                    {
                        
                        leftNodeKey = keyBeam.ContBeamList[rebarCnt];
                        leftDist = GetDistance(ptAxisLftNd, leftNodeKey);

                        if (internalPart.MinLeftDXList.Count > j)
                            internalPart.MinLeftDXList[j] = Math.Min(internalPart.MinLeftDXList[j], leftDist);
                        else
                            internalPart.MinLeftDXList.Add(leftDist);
                    }
                }
            }
        }

        /// <summary>
        /// Merges, beam by beam, each beam's node keys per part into one shared list of node
        /// groups, where row j is the group for part j. The order of keyList affects the merge,
        /// because each beam is merged into the result of the earlier ones.
        /// </summary>
        private void GetPartNodeIDs(Point2D leftNodePt, T_Key_List keyList, T_IntList_Map partCountListMap, out T_KeyList_List partNodeKeyList)
        {
            partNodeKeyList = new T_KeyList_List();

            ContRebarBeam contBeam = null;
            T_KeyList_List leftNodeKeysList;

            foreach (object obj in keyList)
            {
                int key = (int)obj;

                DBManager.Instance.GetContRebarBeam(key, ref contBeam);

                GetPartNodeKeys(contBeam, partCountListMap[key], out leftNodeKeysList);

                CalcPartNodeKeys2(leftNodePt, ref partNodeKeyList, leftNodeKeysList);
            }
        }

        /// <summary>
        /// Merges one beam's node rows into the accumulated rows. Rows are handled from the last to
        /// the first: each row is the union of both sides, sorted by distance from the axis start.
        /// Nodes in earlier rows that fall inside or beyond that row's span are then moved into it.
        /// Both input lists are changed in place, so earlier rows no longer hold those nodes when
        /// their turn comes.
        /// </summary>
        private static void CalcPartNodeKeys2(Point2D leftNodePt, ref T_KeyList_List partNodeKeyList, T_KeyList_List nodeKeysList)
        {
            T_KeyList_List newNodeKeyList = new T_KeyList_List();
            // A null sentinel is inserted first. Every later Insert(0) places a row in front of
            // it, so it stays last and is removed after the loop, leaving exactly totRows rows.
            newNodeKeyList.Add((T_Key_List)null);

            int totRows = Math.Max(partNodeKeyList.Count, nodeKeysList.Count);

            for (int i = totRows - 1; i >= 0; i--)
            {
                T_Key_List partKeys = partNodeKeyList.Count > i ? partNodeKeyList[i] : null;
                T_Key_List nodeKeys = nodeKeysList.Count > i ? nodeKeysList[i] : null;

                T_Key_List sumKeys = CalcSumPartNode(partKeys, nodeKeys);
                SortNodes(leftNodePt, sumKeys);

                RecalcNodeKeysList(leftNodePt, i, ref sumKeys, ref partNodeKeyList, ref nodeKeysList);
                SortNodes(leftNodePt, sumKeys);

                newNodeKeyList.Insert(0, sumKeys);
            }

            newNodeKeyList.RemoveAt(newNodeKeyList.Count - 1);
            partNodeKeyList = newNodeKeyList;
        }

        /// <summary>
        /// Combines two node rows. A row with at most one key counts as empty. If both are empty
        /// the result is the placeholder [0], if one is empty the other is copied, and otherwise
        /// B's keys are added to a copy of A. For example, [0] and [5] give [0].
        /// </summary>
        private static T_Key_List CalcSumPartNode(T_Key_List nodeKeysA, T_Key_List nodeKeysB)
        {
            T_Key_List sumKeys = new T_Key_List();

            if (nodeKeysA == null || nodeKeysA.Count <= 1)
            {
                if (nodeKeysB == null || nodeKeysB.Count < 2)
                    sumKeys.Add(0);
                else
                    sumKeys.DeepCopy(nodeKeysB);
            }
            else if (nodeKeysB == null || nodeKeysB.Count <= 1)
            {
                if (nodeKeysA == null || nodeKeysA.Count < 1)
                    sumKeys.Add(0);
                else
                    sumKeys.DeepCopy(nodeKeysA);
            }
            else
            {
                sumKeys.DeepCopy(nodeKeysA);

                foreach (int key in nodeKeysB)
                    sumKeys.Add(key, true);
            }

            return sumKeys;
        }

        /// <summary>
        /// For every row before index in both lists, moves nodes that belong to intervalList's span
        /// into it; rows at or after index stay as they are.
        /// </summary>
        private static void RecalcNodeKeysList(Point2D leftNodePt, int index, ref T_Key_List intervalList, ref T_KeyList_List keysListA, ref T_KeyList_List keysListB)
        {
            for (int i = 0; i < keysListA.Count; i++)
            {
                if (i < index)
                {
                    T_Key_List targetList = keysListA[i];
                    MoveIntervalNodes(leftNodePt, ref intervalList, ref targetList);
                    keysListA[i] = targetList;
                }
            }

            for (int i = 0; i < keysListB.Count; i++)
            {
                if (i < index)
                {
                    T_Key_List targetList = keysListB[i];
                    MoveIntervalNodes(leftNodePt, ref intervalList, ref targetList);
                    keysListB[i] = targetList;
                }
            }
        }

        /// <summary>
        /// Moves target nodes into the interval when the interval spans them. Nothing happens
        /// unless both lists hold at least two keys. The span runs from the interval's first key to
        /// its last key, so the interval is expected to be sorted by distance.
        /// </summary>
        private static void MoveIntervalNodes(Point2D leftNodePt, ref T_Key_List intervalList, ref T_Key_List targetList)
        {
            if (intervalList == null || intervalList.Count < 2 || targetList == null || targetList.Count < 2)
                return;

            int sttNodeKey = intervalList[0];
            int endNodeKey = intervalList[intervalList.Count - 1];

            int targetCount = targetList.Count;

            // Walks backwards so RemoveAt does not skip the next key. The end key is read once
            // before the loop, so nodes added here do not widen the span.
            for (int i = targetCount - 1; i >= 0; i--)
            {
                int nodeKey = targetList[i];

                // A node moves when its projection lies on the span's segment, when it is the
                // span's end node, or when it is farther from the axis start than that end node.
                if (IsIncludedNode(nodeKey, sttNodeKey, endNodeKey) || nodeKey == endNodeKey ||
                    GetDistanceNode(leftNodePt, nodeKey) > GetDistanceNode(leftNodePt, endNodeKey))
                {
                    intervalList.Add(nodeKey, true);
                    targetList.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Another way to merge node rows. If nothing is accumulated, the new rows are copied. If
        /// the new rows start no closer than the accumulated ones end, they are merged row by row.
        /// If the new list has more rows, the two lists trade places. Then, from the last row back,
        /// new keys are routed to the row whose span holds them.
        /// </summary>
        private static void CalcPartNodeKeys3(Point2D leftNodePt, ref T_KeyList_List partNodeKeyList, T_KeyList_List nodeKeysList)
        {
            if (partNodeKeyList.Count == 0)
            {
                partNodeKeyList.DeepCopy(nodeKeysList);
                return;
            }

            T_Key_List lastKeys = null;
            T_Key_List item = null;

            T_Key_List lastList = partNodeKeyList[partNodeKeyList.Count - 1];
            int lastKey = lastList[lastList.Count - 1];

            // Appending is attempted only when the last accumulated node exists and the first real
            // new node is at least as far from the axis start.
            if (DBManager.Instance.ExistNode(lastKey))
            {
                double lastDist = GetUnScaleDistanceNode(leftNodePt, lastKey);

                T_Key_List firstList = nodeKeysList[0];
                int firstKey = firstList[0];

                if (firstKey == 0 && nodeKeysList.Count > 1)
                {
                    firstList = nodeKeysList[1];
                    firstKey = firstList[0];
                }

                if (DBManager.Instance.ExistNode(firstKey))
                {
                    double firstDist = GetUnScaleDistanceNode(leftNodePt, firstKey);

                    if (lastDist <= firstDist)
                    {
                        for (int i = 0; i < nodeKeysList.Count; i++)
                        {
                            if (IsNullNode(nodeKeysList[i]) == true)
                                continue;

                            if (partNodeKeyList.Count <= i)
                            {
                                item = new T_Key_List();
                                item.DeepCopy(nodeKeysList[i]);

                                partNodeKeyList.Add(item);
                                continue;
                            }

                            foreach (int cmpKey in nodeKeysList[i])
                                partNodeKeyList[i].Add(cmpKey, true);
                        }
                    }
                }
            }

            // The copies make partNodeKeyList the longer list, so row indices below cover every
            // row.
            if (partNodeKeyList.Count < nodeKeysList.Count)
            {
                T_KeyList_List listTotal = new T_KeyList_List();

                foreach (T_Key_List l_itemKeys in partNodeKeyList)
                {
                    item = new T_Key_List();
                    item.DeepCopy(l_itemKeys);

                    listTotal.Add(item);
                }

                partNodeKeyList.Clear();

                foreach (T_Key_List r_itemKeys in nodeKeysList)
                {
                    item = new T_Key_List();
                    item.DeepCopy(r_itemKeys);

                    partNodeKeyList.Add(item);
                }

                nodeKeysList.Clear();

                foreach (T_Key_List m_itemKeys in listTotal)
                {
                    item = new T_Key_List();
                    item.DeepCopy(m_itemKeys);

                    nodeKeysList.Add(item);
                }
            }

            int totRows = Math.Max(partNodeKeyList.Count, nodeKeysList.Count);

            int r = partNodeKeyList.Count;

            for (int i = totRows - 1; i >= 0; i--)
            {
                if (r <= i)
                {
                    item = new T_Key_List();
                    item.DeepCopy(nodeKeysList[i]);

                    partNodeKeyList.Add(item);
                    continue;
                }

                if ((partNodeKeyList.Count - 1) > i)
                    lastKeys = partNodeKeyList[i + 1];

                if (nodeKeysList.Count > i && IsNullNode(nodeKeysList[i]) == false)
                {
                    if (IsNullNode(partNodeKeyList[i]))
                        partNodeKeyList[i].Clear();

                    foreach (int curKey in nodeKeysList[i])
                    {
                        if (lastKeys == null)
                        {
                            partNodeKeyList[i].Add(curKey, true);
                            continue;
                        }

                        // A key inside the next row's span joins that row. A key already in the
                        // next row, but not as its first entry, is skipped.
                        if (IsIncludedNode(curKey, lastKeys[0], lastKeys[lastKeys.Count - 1]))
                        {
                            lastKeys.Add(curKey, true);

                            SortNodes(leftNodePt, lastKeys);
                        }
                        else if (lastKeys[0] != curKey && lastKeys.Contains(curKey))
                            continue;
                        else if (i + 1 < partNodeKeyList.Count)
                        {
                            bool bSwapNode = false;
                            bool bIgnoreNode = false;

                            for (int j = 0; j < partNodeKeyList.Count; j++)
                            {
                                if (partNodeKeyList[j].Contains(curKey))
                                    bSwapNode = true;

                                if (j >= i + 1 && partNodeKeyList[j].IndexOf(curKey) > 0)
                                {
                                    bIgnoreNode = true;
                                    break;
                                }
                            }

                            if (bIgnoreNode == false)
                            {
                                if (bSwapNode == true)
                                    partNodeKeyList[i].Add(curKey, true);
                                else
                                {
                                    double curDist = GetUnScaleDistanceNode(leftNodePt, curKey);

                                    bool bSuccessSwap = false;

                                    // Otherwise the key goes to the last row whose first node is
                                    // no farther than the key. A row headed by the 0 placeholder
                                    // sends the key to row i instead, and if no row qualifies the
                                    // key goes to row 0.
                                    for (int j = partNodeKeyList.Count - 1; j >= 0; j--)
                                    {
                                        double curListMinDist = 0d;

                                        if (partNodeKeyList[j].Count > 0)
                                        {
                                            T_Key_List curListKeys = partNodeKeyList[j];
                                            int curListKey = curListKeys[0];

                                            curListMinDist = GetUnScaleDistanceNode(leftNodePt, curListKey);
                                        }

                                        if (curDist > curListMinDist || NORBEVIA.MathLib.GMU2D.IsZero(curDist - curListMinDist))
                                        {
                                            bSuccessSwap = true;

                                            if (partNodeKeyList[j].Count > 0 && partNodeKeyList[j][0] != 0)
                                            {
                                                partNodeKeyList[j].Add(curKey, true);
                                                SortNodes(leftNodePt, partNodeKeyList[j]);

                                                break;
                                            }

                                            partNodeKeyList[i].Add(curKey, true);
                                            break;
                                        }
                                    }

                                    if (bSuccessSwap == false)
                                    {
                                        partNodeKeyList[0].Add(curKey, true);
                                        SortNodes(leftNodePt, partNodeKeyList[0]);
                                    }
                                }
                            }
                        }
                        else
                        {
                            partNodeKeyList[i].Add(curKey, true);
                        }
                    }

                    if (partNodeKeyList[i].Count == 0)
                        partNodeKeyList[i].Add(0);
                    else
                        SortNodes(leftNodePt, partNodeKeyList[i]);

                    // After sorting, row i loses keys owned by the next row, except that row's
                    // first node, which is kept only as row i's last entry.
                    if (lastKeys != null)
                    {
                        for (int j = partNodeKeyList[i].Count - 1; j >= 0; j--)
                        {
                            int key = partNodeKeyList[i][j];

                            if (lastKeys[0] == key && partNodeKeyList[i].Count - 1 != j)
                                partNodeKeyList[i].RemoveAt(j);
                            else if (lastKeys[0] != key && lastKeys.Contains(key))
                                partNodeKeyList[i].RemoveAt(j);
                        }
                    }
                }
                else if (i + 1 < partNodeKeyList.Count)
                {
                    if (lastKeys != null)
                        for (int j = 0; j < partNodeKeyList[i].Count; j++)
                        {
                            int key = partNodeKeyList[i][j];

                            if (lastKeys[0] == key && partNodeKeyList[i].Count - 1 != j)
                                partNodeKeyList[i].RemoveAt(j);
                            else if (lastKeys[0] != key && lastKeys.Contains(key))
                                partNodeKeyList[i][j] = 0;
                        }

                    partNodeKeyList[i].RemoveDuplicate();
                }

                // A row left with one key is reduced to the placeholder 0, since one node cannot
                // bound a part.
                if (partNodeKeyList[i].Count == 1)
                    partNodeKeyList[i][0] = 0;
            }
        }

        /// <summary>
        /// True when the target node's projection onto the line through the start and end nodes
        /// lies on that segment, as Geo2D.Is_InLine2D decides. If any of the three nodes cannot be
        /// read, the result is false.
        /// </summary>
        private static bool IsIncludedNode(int tgtNodeKey, int sttNodeKey, int endNodeKey)
        {
            Point2D tgtPt;
            Point2D sttPt;
            Point2D endPt;

            Node node = null;
            if (!DBManager.Instance.GetNode(tgtNodeKey, ref node))
                return false;

            tgtPt = new Point2D(node.X, node.Y);

            if (!DBManager.Instance.GetNode(sttNodeKey, ref node))
                return false;

            sttPt = new Point2D(node.X, node.Y);

            if (!DBManager.Instance.GetNode(endNodeKey, ref node))
                return false;

            endPt = new Point2D(node.X, node.Y);

            tgtPt = Geo2D.GetProjectedPoint(sttPt, endPt, tgtPt);

            return Geo2D.Is_InLine2D(sttPt, endPt, tgtPt);
        }

        /// <summary>
        /// Another way to merge node rows. When nothing is accumulated or the two sides share a
        /// node, the new rows replace the accumulated ones if they have more rows, or the same
        /// count with some row shorter. Otherwise the accumulated rows are kept. When no node is
        /// shared, the new rows are added row by row and placeholder rows are skipped.
        /// </summary>
        private void CalcPartNodeKeys(Point2D leftNodePt, ref T_KeyList_List partNodeKeyList, T_KeyList_List nodeKeysList)
        {
            if(partNodeKeyList.Count == 0 || ExistDuplicateNode(partNodeKeyList, nodeKeysList))
            {
                if (partNodeKeyList.Count == nodeKeysList.Count)
                {
                    for (int i = partNodeKeyList.Count - 1; i >= 0; i--)
                    {
                        if (partNodeKeyList[i].Count < nodeKeysList[i].Count)
                        {
                            partNodeKeyList.Clear();
                            partNodeKeyList.DeepCopy(nodeKeysList);

                            break;
                        }
                    }
                }
                else if(partNodeKeyList.Count < nodeKeysList.Count)
                {
                    partNodeKeyList.Clear();
                    partNodeKeyList.DeepCopy(nodeKeysList);
                }
                	
		        return;
            }

            // Each non-placeholder new row is merged into the matching accumulated row and
            // re-sorted, or appended when that row does not exist yet.
            int totRows = Math.Max(partNodeKeyList.Count, nodeKeysList.Count);

			for (int i = 0; i < totRows; i++)
			{
				T_Key_List item = new T_Key_List();

				if (nodeKeysList.Count > i)
				{
					item.DeepCopy(nodeKeysList[i]);

					if (IsNullNode(item) == false)
					{
						if (partNodeKeyList.Count > i)
						{
							if (IsNullNode(partNodeKeyList[i]))
								partNodeKeyList[i].Clear();

							foreach (int curKey in item)
								partNodeKeyList[i].Add(curKey, true);

							SortNodes(leftNodePt, partNodeKeyList[i]);
						}
						else
							partNodeKeyList.Add(item);
					}
				}
			}
        }

        /// <summary>
        /// A row whose keys add up to 0, such as [0,0] or an empty row, is treated as the
        /// placeholder for an empty part.
        /// </summary>
        private static bool IsNullNode(T_Key_List nodeKeys)
        {
            int chkSum = 0;

            foreach (int key in nodeKeys)
                chkSum += key;

            return chkSum == 0;
        }

        /// <summary>
        /// Reorders the keys by straight-line distance from the axis start. Rows with fewer than
        /// two keys are left as they are.
        /// </summary>
        private static void SortNodes(Point2D leftNodePt, T_Key_List nodeKeys)
        {
            if (nodeKeys == null || nodeKeys.Count < 2)
                return;

            DoubleObjList sortDblObjList = new DoubleObjList();
            Node curNode = null;

            foreach (int key in nodeKeys)
            {
                double relativeDist = 0d;

                // Keys whose node cannot be read are dropped from the row.
                if (DBManager.Instance.GetNode(key, ref curNode))
                {
                    relativeDist = Geo2D.GetDistance(leftNodePt, new Point2D(curNode.X, curNode.Y));
                    sortDblObjList.Add(relativeDist, key);
                }
            }

            sortDblObjList.Sort();

            nodeKeys.Clear();
            for (int i = 0; i < sortDblObjList.Count; i++)
                nodeKeys.Add((int)sortDblObjList.GetObject(i), true);

            // A row that lost every key becomes the placeholder [0].
            if (nodeKeys.Count < 1)
                nodeKeys.Add(0);
        }
        #endregion

        #region Legacy Code

        /// <summary>
        /// Reports whether any key gathered from the first rows also appears among the keys
        /// gathered from the second rows.
        /// </summary>
        private bool ExistDuplicateNode(T_KeyList_List partNodeKeyList, T_KeyList_List nodeKeysList)
        {
            T_Key_List allNodeKeys = new T_Key_List();

            foreach (T_Key_List nodeKeys in partNodeKeyList)
                allNodeKeys.DeepCopy(nodeKeys);

            allNodeKeys.RemoveDuplicate();

            T_Key_List newNodeKeys = new T_Key_List();

            foreach (T_Key_List nodeKeys in nodeKeysList)
                newNodeKeys.DeepCopy(nodeKeys);

            newNodeKeys.RemoveDuplicate();

            bool duplicated = false;

            foreach (int nodeKey in allNodeKeys)
            {
                if (newNodeKeys.Contains(nodeKey))
                {
                    duplicated = true;
                    break;
                }
            }

            return duplicated;
        }

        /// <summary>
        /// Returns the boundary nodes of a beam's parts: the left node of each part's first
        /// element, or 0 for an empty part. Once all elements have been used, the right node of the
        /// last element is added. Example: counts [2,3] over five elements give [left of e0, left
        /// of e2, right of e4].
        /// </summary>
        private T_Key_List GetLeftNodeIDList(ContRebarBeam contBeam, T_Int_List partCountList)
        {
            T_Key_List retNodeIDs = new T_Key_List();

            int ii = 0;
            int lefnodeKey = 0;
            BemEle bem = null;

            foreach (object obj in partCountList)
            {
                int partCount = (int)obj;

                if (partCount == 0)
                    retNodeIDs.Add(0);
                else
                {
                    lefnodeKey = contBeam.ContBeamList[ii];
                    DBManager.Instance.GetBemEle(lefnodeKey, ref bem);
                    int nodeIDL = bem.NodeIDL;

                    retNodeIDs.Add(nodeIDL);
                    ii += partCount;
                }

                if (contBeam.ContBeamList.Count == ii)
                {
                    lefnodeKey = contBeam.ContBeamList[ii - 1];
                    DBManager.Instance.GetBemEle(lefnodeKey, ref bem);
                    int nodeIDR = bem.NodeIDR;

                    retNodeIDs.Add(nodeIDR);
                    break;
                }
            }

            return retNodeIDs;
        }

        /// <summary>
        /// Builds one node row per part of the beam from the left and right nodes of each element
        /// in that part. Empty parts get the placeholder [0,0]. Example: counts [0,2] give [[0,0],
        /// [nodes of elements 0 and 1]].
        /// </summary>
        private void GetPartNodeKeys(ContRebarBeam contBeam, T_Int_List partCountList, out T_KeyList_List nodeKeysList)
        {
            nodeKeysList = new T_KeyList_List();

            int ii = 0;
            int key = 0;
            
            BemEle bemEle = null;

            foreach (object obj in partCountList)
            {
                int partCount = (int)obj;
                T_Key_List curNodeKeys = new T_Key_List();

                if (partCount == 0)
                {
                    curNodeKeys.Add(0);
                    curNodeKeys.Add(0);
                }
                else
                {
                    for (int j = 0; j < partCount; j++)
                    {
                        int calcIdx = ii + j;

                        // The element index is clamped to the list, so counts that add up past the
                        // element total repeat the last element.
                        if (calcIdx < 0)
                            calcIdx = 0;
                        else if (calcIdx > contBeam.ContBeamList.Count - 1)
                            calcIdx = contBeam.ContBeamList.Count - 1;

                        key = contBeam.ContBeamList[calcIdx];

                        DBManager.Instance.GetBemEle(key, ref bemEle);
                        curNodeKeys.Add(bemEle.NodeIDL, true);
                        curNodeKeys.Add(bemEle.NodeIDR, true);
                    }

                    ii += partCount;
                }

                nodeKeysList.Add(curNodeKeys);
            }
        }

        /// <summary>
        /// Returns the straight-line distance between each pair of neighbouring nodes in nodeList,
        /// so n nodes give n - 1 widths. The first node must be readable.
        /// </summary>
        private double[] GetDetailWidths(int axisKey, T_Key_List nodeList)
        {
            T_Double_List widths = new T_Double_List();

            Node node = null;
            int key = nodeList[0];
            DBManager.Instance.GetNode(key, ref node);
            double px = node.X;
            double py = node.Y;

            for (int i = 1; i < nodeList.Count; i++)
            {
                DBManager.Instance.GetNode(nodeList[i], ref node);
                double width = Math.Sqrt(Math.Pow(px - node.X, 2) + Math.Pow(py - node.Y, 2));
                widths.Add(width);

                px = node.X;
                py = node.Y;
            }
            return widths.ToArray();
        }
        
        #endregion

        /// <summary>
        /// Draws one page rectangle of the given size with its corner at (x, y); both loops run
        /// exactly once.
        /// </summary>
        private static void DrawPageLayout(DrawLib.VCadDrawTool DrawArea, double x, double y,
                                                                          double pageWidth, double pageHeight,
                                                                          double distGapX, double distGapY)
        {
            double originX = x;
            double originY = y;

            double width = pageWidth;
            double height = pageHeight;

            for (int k = 0; k < 1; k++)
            {
                for (int j = 0; j < 1; j++)
                {
                    DrawArea.DrawRect(originX, originY, width, height);
                    originX += width + distGapX;
                }

                originX = x;
                originY += height + distGapY;
            }
        }

        /// <summary>
        /// Returns the x offset of part i from the strip position of the axis. For part 0 it is
        /// leftDist adjusted by this beam's distX against the largest distX, both scaled by form
        /// over detail. For later parts, pageOffset moves the part so that the shared group start
        /// partMinLeftDX lands at the start of page column i.
        /// </summary>
        private double GetPartDrawDistX(int i, double pageWidth1, double pageWidth2, double leftDist, double partMinLeftDX, double partDistX, double partMaxDistX)
        {
            double pageOffset = 0d;
            double scaleFac = _scale_Form / _scale_Detail;

            if (i != 0)
                pageOffset = pageWidth1 + pageWidth2 * (i - 1) - partMinLeftDX;

            double drawDistX = leftDist + pageOffset - partDistX * scaleFac + partMaxDistX * scaleFac;

            return drawDistX;
        }

        /// <summary>
        /// Takes, for each part index, the largest distX over all beams, times scaleFac. The list
        /// is as long as the longest beam list.
        /// </summary>
        private static T_Double_List GetMaxDistXList(T_DoubleList_Map partDistXListMap, double scaleFac)
        {
            T_Double_List maxDistXList = new T_Double_List();

            foreach (T_Double_List partDistXList in partDistXListMap.Values)
            {
                for (int i = 0; i < partDistXList.Count; i++)
                {
                    if (i < maxDistXList.Count)
                        maxDistXList[i] = Math.Max(maxDistXList[i], partDistXList[i] * scaleFac);
                    else
                        maxDistXList.Add(partDistXList[i] * scaleFac);
                }
            }

            return maxDistXList;
        }

        /// <summary>
        /// Gives the width limit for each part of a beam. Without node widths, the leading entries
        /// are 0 for pages the beam does not reach. The next entry is the room left on the first
        /// page it reaches, and one full page width follows as the limit for the rest.
        /// </summary>
        private double[] GetLimitWidths(double pageWidth1, double pageWidth2, double dist, double[] nodeWidths)
        {
            List<double> limitWidths = new List<double>();

            if (nodeWidths == null)
            {
                double leftDist = dist;
                double pageCount = 0d;
                double limitWidth = 0d;

                // Example: pageWidth1 600, pageWidth2 1000 and distance 1300 give -700, then -300
                // (pageWidth1 is now 0), then 700. The result is [0, 0, 700, 1000]. A limit of
                // exactly 0 also goes on to the next page.
                do
                {
                    limitWidth = pageWidth1 + pageWidth2 * pageCount - leftDist;

                    if (limitWidth < 0d)
                    {
                        limitWidth = 0d;
                        pageWidth1 = 0d;
                    }

                    limitWidths.Add(limitWidth);
                    pageCount++;
                }
                while (limitWidth <= 0d);

                limitWidths.Add(pageWidth2);
            }
            else
            {
                double remainDist = dist;
                double prevRemainDist = dist;

                for (int i = 0; i < nodeWidths.Length; i++)
                {
                    double nodeWidth = nodeWidths[i];
                    remainDist -= nodeWidth;

                    // With node widths, nodes ending before the distance get 0; the tolerance
                    // counts a node ending within 0.001 past it as ended.
                    if (remainDist > -0.001)
                    {
                        limitWidths.Add(0d);
                    }
                    else if (remainDist * prevRemainDist < 0d)
                    {
                        // At the node where the remaining distance changes sign, the limit is the
                        // node widths up to it plus one page, minus the distance.
                        double accWidth = 0d;

                        for (int j = 0; j < i; j++)
                            accWidth += nodeWidths[j];

                        double pageWidth = i == 0 ? pageWidth1 : pageWidth2;
                        limitWidths.Add(accWidth + pageWidth - dist);
                    }
                    else
                    {
                        // Past that node, each limit is this node plus the next node, capped at
                        // one page width; the last node uses a full page as its next width.
                        double nextWidth = i + 1 < nodeWidths.Length ? nodeWidths[i + 1] : pageWidth2;
                        double limitWidth = Math.Min(pageWidth2, nodeWidths[i] + nextWidth);
                        limitWidths.Add(limitWidth);
                    }

                    prevRemainDist = remainDist;
                }

                if (GMU2D.IsZero(limitWidths[limitWidths.Count - 1]))
                    limitWidths[limitWidths.Count - 1] = pageWidth2;
            }

            return limitWidths.ToArray();
        }

        /// <summary>
        /// Takes an element key, not a node key, and returns the scaled distance from the axis
        /// start to that element's left node.
        /// </summary>
        private double GetDistance(Point2D leftPt, int bemEleKey)
        {
            BemEle bemEle = null;
            DBManager.Instance.GetBemEle(bemEleKey, ref bemEle);

            return GetDistanceNodeByScale(leftPt, bemEle.NodeIDL);
        }

        /// <summary>
        /// Straight-line distance from leftPt to the node. A node that cannot be read gives 0, the
        /// same as the axis start itself.
        /// </summary>
        private static double GetDistanceNode(Point2D leftPt, int nodeKey)
        {
            Node node = null;

            if (DBManager.Instance.GetNode(nodeKey, ref node))
            {
                Point2D nodePt = new Point2D(node.X, node.Y);
                return Geo2D.GetDistance(leftPt, nodePt);
            }

            return 0d;
        }

        /// <summary>
        /// Converts a model distance to strip length. With form 100, detail 50 and a unit factor of
        /// 1, a distance of 3000 becomes 6000.
        /// </summary>
        private double GetDistanceNodeByScale(Point2D leftPt, int nodeKey)
        {
            return GetDistanceNode(leftPt, nodeKey) * (_scale_Form / _scale_Detail) * ParaManager.Instance.UnitLengthFactor;
        }

        private static double GetUnScaleDistanceNode(Point2D leftPt, int nodeKey)
        {
            Node node = null;

            if (DBManager.Instance.GetNode(nodeKey, ref node))
            {
                Point2D nodePt = new Point2D(node.X, node.Y);
                return Geo2D.GetDistance(leftPt, nodePt);
            }

            return 0d;
        }

        /// <summary>
        /// The axis start is the position of the axis's first node; every distance in this layout
        /// is measured from it.
        /// </summary>
        private Point2D GetLeftNodePointOfAxis(int axisKey)
        {
            Axis axis = null;
            DBManager.Instance.GetAxis(axisKey, ref axis);

            int leftNodeKey = axis.NodeIDs[0];

            Node leftNode = null;
            DBManager.Instance.GetNode(leftNodeKey, ref leftNode);

            Point2D leftNodePt = new Point2D(leftNode.X, leftNode.Y);

            return leftNodePt;
        }

        /// <summary>
        /// Maps each node of the axis to the truncated quotient of widthLimit divided by that
        /// node's distance from the axis's first node.
        /// </summary>
        private void GetNodePageMap(ref T_Key_Map nodePageMap, int axisKey, double widthLimit)
        {
            Axis axis = null;
            DBManager.Instance.GetAxis(axisKey, ref axis);

            int leftNodeKey = axis.NodeIDs[0];

            Node leftNode = null;
            DBManager.Instance.GetNode(leftNodeKey, ref leftNode);

            Point2D leftNodePt = new Point2D(leftNode.X, leftNode.Y);

            Node node = null;
            int pageCount = 0;
            double dist = 0d;
            Point2D nodePt = default(Point2D);

            foreach (int nodeKey in axis.NodeIDs)
            {
                DBManager.Instance.GetNode(nodeKey, ref node);
                nodePt.SetValue(node.X, node.Y);

                dist = Geo2D.GetDistance(leftNodePt, nodePt);
                pageCount = (int)(widthLimit / dist);

                nodePageMap.Add(nodeKey, pageCount);
            }
        }
    }
}
