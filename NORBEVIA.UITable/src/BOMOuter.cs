/*
 * Builds a two-sheet Excel bill-of-quantities workbook from the estimate held by
 * EstimateBOM.Instance. RunBOM switches the TC language to zh-TW or en-US, creates the workbook,
 * runs the estimate, writes both sheets, restores the previous language and saves. The Summary
 * sheet has one five-row block per floor (beam, column, brace, slab, wall), with one column per
 * concrete grade and per rebar name, then a footings row and two rows of SUM formulas. The steel
 * sheet has one row per section shape and material. Column positions in both sheets are computed
 * from the sorted name lists and fixed offsets, so the header, data, merge, style and
 * number-format steps must all use the same counts.
 */
using System;
using System.Collections.Generic;

using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass;
using NORBEVIA.UIProcess.Base.Excel;

using DBMS.AppDB.DataClass.BOM;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;


namespace NORBEVIA.UITable
{
    /// <summary>
    /// Holds only the UI manager used for status-bar progress. The workbook and the name lists are
    /// passed between methods as arguments, so each RunBOM call builds and disposes its own
    /// IOExcel.
    /// </summary>
    public class BOMOuter
    {
        private IUIManager _uiManager;

        public BOMOuter(IUIManager uiManager)
        {
            _uiManager = uiManager;
        }

        /// <summary>
        /// 工程物量表
        /// </summary>
        /// <param name="excelFileName"></param>
        /// <param name="isTW"></param>
        /// <returns></returns>
        public bool RunBOM(String excelFileName, bool isTW)
        {
            //進度條出現
            _uiManager.SetStatusBarProgress(0);

            // The current language is saved so it can be restored once both sheets are written.
            // Every TC._K lookup below runs between the switch and the restore, so sheet names,
            // headers and labels come out in the chosen language.
            String tLanguage = TC.CurrentLanguage;
            if (isTW)
            {
                //切換成中文
                TC.INSTANCE.ChangeLanguage("zh-TW");
            }
            else
            {
                //切換成英文
                TC.INSTANCE.ChangeLanguage("en-US");
            }

            IOExcel excel = new IOExcel();
            // Sheet names are looked up after the language switch. The same array goes to both
            // sheet writers: index 0 is selected for the summary sheet and index 1 for the
            // steel-shape sheet.
            string[] sheetsName = new string[] {TC._K("EXCEL_SUMMARY_SHEET"),
                                                TC._K("EXCEL_STEELSHAPE_SHEET")};
            excel.CreateWorkBook(sheetsName);

            //進度條定義
            _uiManager.SetStatusBarProgress(5);

            // Both sheet writers read EstimateBOM.Instance's name lists and maps, so they run only
            // after this call. Progress then moves through 70, 80, 90 and 100 as the sheets are
            // written and saved.
            EstimateBOM.Instance.Run(_uiManager);
            _uiManager.SetStatusBarProgress(70);

            //輸出Summary頁簽
            OutSummarySheet(excel, sheetsName);
            _uiManager.SetStatusBarProgress(80);

            //輸出SteelShapes頁簽
            OutSteelShapesSummarySheet(excel, sheetsName);

            //語系切回去
            TC.INSTANCE.ChangeLanguage(tLanguage);

            _uiManager.SetStatusBarProgress(90);

            // The language has already been restored at this point. The save result is kept before
            // Close and engine disposal, and it is returned after the progress bar is cleared.
            bool saveResult = excel.SaveAs(excelFileName);
            _uiManager.SetStatusBarProgress(100);
            excel.Close();
            excel.engineThrowNotSavedOnDestroy(false);
            excel.engineDispose();

            //進度條消失
            _uiManager.SetStatusBarProgressClear();

            return saveResult;
        }

        /// <summary>
        /// 輸出Summary頁簽
        /// </summary>
        private void OutSummarySheet(IOExcel excel, string[] sheetsName)
        {
            // Each list maps a name to a 1-based slot: concrete grades take slots 1 to c, and
            // rebar names take c+1 to c+r. Adding ColIdx (2) to a slot gives the sheet column, so
            // the first concrete column is column 3.
            SortedList<string, int> concreteList = GetConcreteList();
            SortedList<string, int> rebarList = GetRebarList();
            int concreteCnt = concreteList.Count;
            int rebarCnt = rebarList.Count;
            // totalCnt counts only the material columns. The full layout is 2 label columns, then
            // totalCnt material columns, then splices, form, steel and remarks, for 2 + totalCnt +
            // 4 columns. With 2 grades and 3 rebar names that is 11 columns, A to K.
            int totalCnt = concreteCnt + rebarCnt;

            excel.SetWorkSheet(sheetsName[0]);
            excel.SetVaule(TC._K("EXCEL_BOMSUMMARYTABLE"), 1, 1);
            FillHeaderDataSummary(excel, concreteList, rebarList);
            // Rows 2 and 3 hold the two header rows, so RowIdx starts at 3 and is incremented
            // before each write. Data therefore begins in row 4, which DataRowIdx records for the
            // number formats.
            int RowIdx = 2 + 1;
            int ColIdx = 1 + 1;
            int DataRowIdx = RowIdx + 1;
            T_Key_List list = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref list);
            int cnt = list.Count;

            // The key list is reversed before writing, so floors appear in the opposite order to
            // the one GetFloorAllKeys returns.
            list.Reverse();
            foreach (Int32 flrKey in list)
            {
                // The new FloorBOM is overwritten by the out argument in GetBOMFloor.
                FloorBOM fb = new FloorBOM();
                GetBOMFloor(flrKey, ref fb);
                // Each floor takes exactly five rows in the fixed order beam, column, brace, slab,
                // wall, and the floor name goes in column 1 of the first row. SetMergyCellSummary
                // relies on this five-row block when it merges column 1 for each floor.
                RowIdx++;
                excel.SetVaule(fb.FloorName, RowIdx, 1);
                MemberBOM mb = fb.Beam;
                OutMemberBOM(concreteList, rebarList, totalCnt, excel, RowIdx, ColIdx, mb, TC._K("EXCEL_BEAM"));

                RowIdx++;
                mb = fb.Column;
                OutMemberBOM(concreteList, rebarList, totalCnt, excel, RowIdx, ColIdx, mb, TC._K("EXCEL_COLUMN"));

                RowIdx++;
                mb = fb.Brace;
                OutMemberBOM(concreteList, rebarList, totalCnt, excel, RowIdx, ColIdx, mb, TC._K("EXCEL_BRACE"));

                RowIdx++;
                mb = fb.Slab;
                OutMemberBOM(concreteList, rebarList, totalCnt, excel, RowIdx, ColIdx, mb, TC._K("EXCEL_SLAB"));

                RowIdx++;
                mb = fb.Wall;
                OutMemberBOM(concreteList, rebarList, totalCnt, excel, RowIdx, ColIdx, mb, TC._K("EXCEL_WALL"));
            }

            // 基礎整部分
            RowIdx++;
            // After the floor blocks, the footings row holds only its label. With 3 floors, the
            // floors fill rows 4 to 18, footings is row 19 and the summary is row 20.
            excel.SetVaule(TC._K("EXCEL_FOOTINGS"), RowIdx, 1);

            //Out Summary
            RowIdx++;
            excel.SetVaule(TC._K("EXCEL_SUMMARY"), RowIdx, 1);
            // OutSummarySummary writes column SUMs into this summary row and grand totals into the
            // row below it. The summary therefore spans two rows, and the merge and format steps
            // that follow expect this.
            OutSummarySummary(concreteList, rebarList, totalCnt, excel, RowIdx, ColIdx);

            //set MergyCell啟用
            SetMergyCellSummary(excel, concreteCnt, rebarCnt, cnt);
            //set EXCEL GLOBALSTYLES
            SetGlobalStylesSummary(excel, totalCnt);

            //Cell DisplayType設定
            CellDisplayTypeSummary(concreteList, rebarList, totalCnt, excel, RowIdx, ColIdx, DataRowIdx);

            //寬度
            SetColWidthSummary(excel);

            //換行啟用
            SetWrapText(excel, totalCnt);
        }

        /// <summary>
        /// 輸出SteelShapes頁簽
        /// </summary>
        private void OutSteelShapesSummarySheet(IOExcel excel, string[] sheetsName)
        {
            // Uses the same layout of a title in row 1 and two header rows, but with a fixed seven
            // columns: shape, material, total length, inner paint area, outer paint area, weight
            // and remarks.
            excel.SetWorkSheet(sheetsName[1]);
            excel.SetVaule(TC._K("EXCEL_STEELSHAPESSUMMARYTABLE"), 1, 1);
            FillHeaderDataSteelShapes(excel);
            int RowIdx = 2 + 1;
            int ColIdx = 1;
            int DataRowIdx = RowIdx + 1;

            // One row is written for each material of each section shape, in the maps' enumeration
            // order. The shape name is repeated on every material row.
            SteelShapeBOM steelShapeBOM = EstimateBOM.Instance.SteelShapeBOMMap;
            foreach (String shapeName in steelShapeBOM.SectShapeMap.Keys)
            {
                SteelMatlBOMMap sect = steelShapeBOM.SectShapeMap[shapeName];
                foreach (SteelMatlBOM matl in sect.Values)
                {
                    RowIdx++;
                    // ColIdx is reset for each row and ends at 7 after the remarks write. That is
                    // why it is set back to 1 before the summary label.
                    ColIdx = 1;

                    excel.SetVaule(shapeName, RowIdx, ColIdx);
                    ColIdx++;

                    excel.SetVaule(matl.Material, RowIdx, ColIdx);
                    ColIdx++;

                    excel.SetVaule(matl.TotalLength, RowIdx, ColIdx);
                    ColIdx++;

                    excel.SetVaule(matl.PaintAreaInner, RowIdx, ColIdx);
                    ColIdx++;

                    excel.SetVaule(matl.PaintAreaOuter, RowIdx, ColIdx);
                    ColIdx++;

                    excel.SetVaule(matl.Weight, RowIdx, ColIdx);
                    ColIdx++;

                    excel.SetVaule(matl.Remark, RowIdx, ColIdx);
                }
            }

            RowIdx++;
            ColIdx = 1;
            excel.SetVaule(TC._K("EXCEL_SUMMARY"), RowIdx, ColIdx);

            // With no shapes, the summary label lands in row 4, directly under the headers, and no
            // SUM formulas are written. CellDisplayTypeSteelShapes still formats that row.
            if (steelShapeBOM.SectShapeMap.Keys.Count != 0)
            {
                //Out Summary
                OutSummarySteelShapes(excel, RowIdx, ColIdx);
            }

            //set MergyCell啟用
            SetMergyCellSteelShapes(excel);

            //set EXCEL GLOBALSTYLES
            SetGlobalStylesSteelShapes(excel);

            //Cell DisplayType設定
            CellDisplayTypeSteelShapes(excel, RowIdx, ColIdx, DataRowIdx);

            //寬度
            SetColWidthSteelShape(excel);
        }

        /// <summary>
        /// 寬度
        /// </summary>
        /// <param name="excel"></param>
        private static void SetColWidthSteelShape(IOExcel excel)
        {
            // Every column first gets width 8.11. The columns at indices 0 and 2 are then given
            // their own widths.
            double colWidth = 8.11;
            excel.SetColWidth(colWidth);

            colWidth = 26.22;
            excel.SetSingleColumnWidth(0, colWidth);

            colWidth = 10.44;
            excel.SetSingleColumnWidth(2, colWidth);
        }

        /// <summary>
        /// Cell DisplayType設定
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="startRow"></param>
        /// <param name="startCol"></param>
        /// <param name="displayStartRow"></param>
        private void CellDisplayTypeSteelShapes(IOExcel excel, int startRow, int startCol, int displayStartRow)
        {
            // The numeric columns are startCol + 2 to startCol + 5, i.e. columns 3 to 6. Each gets
            // a plain two-decimal format from the first data row through the summary row. Then the
            // summary cell alone is reformatted with a unit suffix, so a weight total of 1234.5
            // shows as 1,234.50 t.
            int row = displayStartRow;
            int col = startCol + 2;
            // endRow is the summary row itself. The range format covers that row before the suffix
            // format overrides the single summary cell.
            int endRow = startRow;

            string windowsFontFormat = "#,##0.00\"\"";
            excel.SetNumberFormat(windowsFontFormat, row, col, endRow, col);
            row = startRow;
            windowsFontFormat = "#,##0.00\" m\"";
            excel.SetNumberFormat(windowsFontFormat, row, col);

            //內面油漆面積
            row = displayStartRow;
            col = startCol + 3;
            windowsFontFormat = "#,##0.00\"\"";
            excel.SetNumberFormat(windowsFontFormat, row, col, endRow, col);
            row = startRow;
            windowsFontFormat = "#,##0.00\" ㎡\"";
            excel.SetNumberFormat(windowsFontFormat, row, col);

            //外面油漆面積
            row = displayStartRow;
            col = startCol + 4;
            windowsFontFormat = "#,##0.00\"\"";
            excel.SetNumberFormat(windowsFontFormat, row, col, endRow, col);
            row = startRow;
            windowsFontFormat = "#,##0.00\" ㎡\"";
            excel.SetNumberFormat(windowsFontFormat, row, col);

            //重量
            row = displayStartRow;
            col = startCol + 5;
            windowsFontFormat = "#,##0.00\"\"";
            excel.SetNumberFormat(windowsFontFormat, row, col, endRow, col);
            row = startRow;
            windowsFontFormat = "#,##0.00\" t\"";
            excel.SetNumberFormat(windowsFontFormat, row, col);
        }

        /// <summary>
        /// set EXCEL GLOBALSTYLES
        /// </summary>
        /// <param name="excel"></param>
        private void SetGlobalStylesSteelShapes(IOExcel excel)
        {
            // Unlike SetGlobalStylesSummary, this method does not call DefineGlobalStyles. It uses
            // style names that only DefineGlobalStyles adds in this class, and RunBOM reaches that
            // call while building the Summary sheet, before this method runs.
            excel.SetUsedRangeCellStyleName("BodyStyle");

            int totalCnt = 2 + 4 + 1;
            char ch;
            // 64 + 7 = 71 gives 'G', the letter of the last of the seven columns. It is used for
            // the A1:G1 title range and the A2:G3 header range.
            ch = System.Convert.ToChar(64 + totalCnt);
            excel.SetCellStyle("TitleStyle", "A1", ch + "1");
            excel.SetCellRowHeight("A1", "", 19.5);

            excel.SetCellStyle("HeaderStyle", "A2", ch + "3");
            // Columns A and B of every row from 4 to the last used row take the header style. Row
            // height 15 runs from row 2 down to that last row.
            excel.SetCellStyle("HeaderStyle", "A4", "B" + System.Convert.ToString(excel.UsedRangeRowsCnt()));
            excel.SetCellRowHeight("A2", "A" + System.Convert.ToString(excel.UsedRangeRowsCnt()), 15);
        }

        /// <summary>
        /// 換行啟用
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="totalCnt"></param>
        private void SetWrapText(IOExcel excel, int totalCnt)
        {
            // Wrapping is enabled from header row 2 for the splices column (2 + totalCnt + 1) and
            // the steel-members column (2 + totalCnt + 3). With totalCnt 5 these are columns 8 and
            // 10.
            int startRow = 2;
            int Col = 2 + totalCnt + 1;
            excel.RangeWrapText(startRow, Col, true);
            Col = 2 + totalCnt + 3;
            excel.RangeWrapText(startRow, Col, true);
        }

        /// <summary>
        /// 寬度
        /// </summary>
        /// <param name="excel"></param>
        private void SetColWidthSummary(IOExcel excel)
        {
            // Every column is set to 8.11, then the column at index 0 is narrowed to 5.78.
            double colWidth = 8.11;
            excel.SetColWidth(colWidth);

            colWidth = 5.78;
            excel.SetSingleColumnWidth(0, colWidth);
        }

        /// <summary>
        /// 寬度
        /// </summary>
        /// <param name="excel"></param>
        private void SetAutoFit(IOExcel excel)
        {
            // Fits column widths to the contents of the used range.
            excel.UsedRangeAutofitColumns();
        }

        /// <summary>
        /// set EXCEL GLOBALSTYLES
        /// </summary>
        /// <param name="excel"></param>
        private void SetGlobalStylesSummary(IOExcel excel, int totalCnt)
        {
            // Styles must exist before they are applied, so DefineGlobalStyles runs first. The
            // body style is applied to the whole used range, and the title and header styles are
            // then laid over it, replacing it in those cells.
            DefineGlobalStyles(excel);
            excel.SetUsedRangeCellStyleName("BodyStyle");

            // colCnt is the full sheet width. With totalCnt 5 it is 11, and 64 + 11 = 75 gives 'K'
            // for the A1:K1 and A2:K3 ranges.
            int colCnt = 2 + totalCnt + 4;
            char ch;
            ch = System.Convert.ToChar(64 + colCnt);

            excel.SetCellStyle("TitleStyle", "A1", ch + "1");
            excel.SetCellRowHeight("A1", "", 19.5);

            excel.SetCellStyle("HeaderStyle", "A2", ch + "3");
            excel.SetCellStyle("HeaderStyle", "A4", "B" + System.Convert.ToString(excel.UsedRangeRowsCnt()));
            excel.SetCellRowHeight("A2", "A" + System.Convert.ToString(excel.UsedRangeRowsCnt()), 15);
        }

        /// <summary>
        /// 定義EXCEL GLOBALSTYLES
        /// </summary>
        /// <param name="excel"></param>
        private static void DefineGlobalStyles(IOExcel excel)
        {
            // Three named styles are added in turn. Each one is made active before its settings,
            // so the CellBackColor and alignment values that follow are set while that style is
            // the active one.
            String currStyle = "TitleStyle";
            excel.AddStyle(currStyle);
            excel.SetActiveStyle(currStyle);
            excel.SetStyle(currStyle, true, 14, 0);
            // Palette slot 8 + 1 = 9 is set to the same 192,192,192 gray that HeaderStyle uses as
            // its back color.
            int intColor = 8;
            intColor++;
            excel.SetPaletteColor(intColor, System.Drawing.Color.FromArgb(192, 192, 192));

            currStyle = "HeaderStyle";
            excel.AddStyle(currStyle);
            excel.SetActiveStyle(currStyle);
            excel.SetStyle(currStyle, false, 9, 1);
            excel.CellBackColor = System.Drawing.Color.FromArgb(192, 192, 192);
            excel.CellVAlignment = 1;
            excel.CellHAlignment = 2;

            currStyle = "BodyStyle";
            excel.AddStyle(currStyle);
            excel.SetActiveStyle(currStyle);
            excel.SetStyle(currStyle, false, 9, 1);
            excel.CellVAlignment = 1;
            excel.CellHAlignment = 2;
        }

        /// <summary>
        /// set MergyCell啟用
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="concreteCnt"></param>
        /// <param name="rebarCnt"></param>
        /// <param name="floorCnt"></param>
        private void SetMergyCellSummary(IOExcel excel, int concreteCnt, int rebarCnt, int floorCnt)
        {
            //點列號1-------------
            int rowIdx = 2;
            // Row 2 holds the group headers. The concrete title is merged across columns 3 to 2 +
            // concreteCnt, and the rebar title across the next rebarCnt columns. With 2 grades and
            // 3 rebar names, these are C2:D2 and E2:G2.
            int endRowIdx = rowIdx;
            int colIdx = 3;
            int endColIdx = colIdx + concreteCnt - 1;
            excel.Merge(rowIdx, colIdx, endRowIdx, endColIdx);
            colIdx = endColIdx + 1;
            endColIdx = colIdx + rebarCnt - 1;
            excel.Merge(rowIdx, colIdx, endRowIdx, endColIdx);
            //點列號2-------------
            endRowIdx = rowIdx + 1;
            // Columns 1 and 2 and the four trailing columns have no second-row sub-header, so each
            // is merged down rows 2 to 3.
            excel.Merge(rowIdx, 1, endRowIdx, 1);
            excel.Merge(rowIdx, 2, endRowIdx, 2);
            //-------------------
            int cnt = concreteCnt + rebarCnt;
            // 3 + cnt is the splices column. These four merges cover splices, form, steel members
            // and remarks.
            excel.Merge(rowIdx, 3 + cnt, endRowIdx, 3 + cnt);
            excel.Merge(rowIdx, 3 + cnt + 1, endRowIdx, 3 + cnt + 1);
            excel.Merge(rowIdx, 3 + cnt + 2, endRowIdx, 3 + cnt + 2);
            excel.Merge(rowIdx, 3 + cnt + 3, endRowIdx, 3 + cnt + 3);

            //點FL Header
            int startRow = 4;
            // Each floor block is five rows, so column 1 is merged over startRow to startRow + 4,
            // and the next block starts five rows down. With 3 floors the merges are rows 4–8,
            // 9–13 and 14–18. floorCnt has to equal the number of floors OutSummarySheet wrote.
            for (int i = 0; i < floorCnt; i++)
            {
                int endRow = startRow + 4;
                int startCol = 1;
                int endCol = startCol;
                excel.Merge(startRow, startCol, endRow, endCol);

                startRow = endRow + 1;
            }

            //點sumary header---
            int endRow1 = startRow;
            // After the loop, startRow is the footings row, and its label is merged across columns
            // 1 and 2.
            int startCol1 = 1;
            int endCol1 = startCol1 + 1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
            startRow++;
            // The summary label is merged over columns 1 and 2 of both the summary row and the
            // grand-total row below it.
            endRow1 = startRow + 1;
            startCol1 = 1;
            endCol1 = startCol1 + 1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
            startRow++;
            endRow1 = startRow;
            // On the grand-total row, the concrete columns are merged into one cell and the rebar
            // columns into another. These match the two cross-column SUMs that OutSummarySummary
            // places at each group's first column.
            startCol1 = 3;
            endCol1 = startCol1 + concreteCnt - 1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
            endRow1 = startRow;
            startCol1 = endCol1 + 1;
            endCol1 = startCol1 + rebarCnt - 1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
            // startRow steps back to the summary row, so each of the four trailing columns is
            // merged over the summary and grand-total rows.
            startRow--;
            endRow1 = startRow + 1;
            startCol1 = 3 + cnt;
            endCol1 = startCol1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
            endRow1 = startRow + 1;
            startCol1 = 3 + cnt + 1;
            endCol1 = startCol1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
            endRow1 = startRow + 1;
            startCol1 = 3 + cnt + 2;
            endCol1 = startCol1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
            endRow1 = startRow + 1;
            startCol1 = 3 + cnt + 3;
            endCol1 = startCol1;
            excel.Merge(startRow, startCol1, endRow1, endCol1);
        }

        /// <summary>
        /// set MergyCell啟用
        /// </summary>
        /// <param name="excel"></param>
        private void SetMergyCellSteelShapes(IOExcel excel)
        {
            //點列號
            int rowIdx = 2;
            int endRowIdx = rowIdx;
            // In row 2, columns 4 and 5 share one paint-area header above the inner and outer
            // sub-headers in row 3. The other five columns are each merged over rows 2 and 3.
            excel.Merge(rowIdx, 4, endRowIdx, 4 + 1);
            //點列號2-------------
            endRowIdx = rowIdx + 1;
            excel.Merge(rowIdx, 1, endRowIdx, 1);
            excel.Merge(rowIdx, 2, endRowIdx, 2);
            excel.Merge(rowIdx, 3, endRowIdx, 3);

            //F欄
            excel.Merge(rowIdx, 6, endRowIdx, 6);
            //G欄 remarks
            excel.Merge(rowIdx, 7, endRowIdx, 7);
        }

        /// <summary>
        /// CSV樣板
        /// </summary>
        /// <param name="ssBOM"></param>
        private void SampleSteelShapeBOM(ref SteelShapeBOM ssBOM)
        {
            // Builds fixed sample data: three section shapes, the first with three materials and
            // the other two with one each. Each material entry is keyed by its Material name.
            SteelMatlBOMMap tmp = new SteelMatlBOMMap();
            SteelMatlBOM matlBom = new SteelMatlBOM();
            matlBom.Material = "SS400";
            matlBom.TotalLength = 10;
            matlBom.PaintAreaInner = 30;
            matlBom.PaintAreaOuter = 40;
            matlBom.Weight = 300;
            matlBom.Remark = "-RemarkTest";
            tmp.Add(matlBom.Material, matlBom);
            matlBom = new SteelMatlBOM();
            matlBom.Material = "SS600";
            matlBom.TotalLength = 10;
            matlBom.PaintAreaInner = 30;
            matlBom.PaintAreaOuter = 40;
            matlBom.Weight = 300;
            matlBom.Remark = "-RemarkTest";
            tmp.Add(matlBom.Material, matlBom);
            matlBom = new SteelMatlBOM();
            matlBom.Material = "SS800";
            matlBom.TotalLength = 10;
            matlBom.PaintAreaInner = 30;
            matlBom.PaintAreaOuter = 40;
            matlBom.Weight = 300;
            matlBom.Remark = "-RemarkTest";
            tmp.Add(matlBom.Material, matlBom);
            ssBOM.SectShapeMap.Add("H 200x200x8/12", tmp);

            tmp = new SteelMatlBOMMap();
            matlBom = new SteelMatlBOM();
            matlBom.Material = "SS400";
            matlBom.TotalLength = 20;
            matlBom.PaintAreaInner = 40;
            matlBom.PaintAreaOuter = 50;
            matlBom.Weight = 400;
            matlBom.Remark = "-RemarkTest";
            tmp.Add(matlBom.Material, matlBom);
            ssBOM.SectShapeMap.Add("H 400x200x8/13", tmp);

            tmp = new SteelMatlBOMMap();
            matlBom = new SteelMatlBOM();
            matlBom.Material = "SS400";
            matlBom.TotalLength = 30;
            matlBom.PaintAreaInner = 50;
            matlBom.PaintAreaOuter = 60;
            matlBom.Weight = 500;
            matlBom.Remark = "-RemarkTest";
            tmp.Add(matlBom.Material, matlBom);
            ssBOM.SectShapeMap.Add("H 500x200x12/22", tmp);
        }

        /// <summary>
        /// 資料欄位名稱
        /// </summary>
        /// <param name="excel"></param>
        private void FillHeaderDataSteelShapes(IOExcel excel)
        {
            // Builds two header rows of seven cells. The paint-area label sits above two columns,
            // with inner and outer in the second row. The other second-row cells are left empty
            // and are merged by SetMergyCellSteelShapes.
            int totalCnt = 7;
            string[,] sectHeader = new string[2, totalCnt];

            #region SetArray

            Int32 intColIdx = 0;
            sectHeader[0, intColIdx] = TC._K("EXCEL_STEELSHAPE");
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_MATERIAL");
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_TOTALLENGTH") + "(m)";
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_PAINTAREA") + "(㎡)";
            intColIdx++;
            sectHeader[0, intColIdx] = "";
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_WEIGHT") + "(t)";
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_REMARKS");
            intColIdx++;

            intColIdx = 0;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = TC._K("EXCEL_INNER");
            intColIdx++;
            sectHeader[1, intColIdx] = TC._K("EXCEL_OUTER");
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            #endregion

            // Written from row 2, column 1, so the headers occupy rows 2 and 3.
            SetArrayData(excel, sectHeader, 2, 1);
        }

        /// <summary>
        /// 資料欄位名稱
        /// </summary>
        /// <param name="excel"></param>
        private void FillHeaderDataSummary(IOExcel excel, SortedList<String, int> concreteList, SortedList<String, int> rebarList)
        {
            string tstr = "";
            // This pressure unit is appended to each concrete grade name in the second header row.
            tstr = " (kg/cm²)";


            // The array width matches the column layout OutMemberBOM fills: 2 label columns, one
            // per concrete grade, one per rebar name, and 4 trailing columns.
            int totalCnt = 2 + concreteList.Count + rebarList.Count + 4;
            string[,] sectHeader = new string[2, totalCnt];


            #region SetArray

            Int32 intColIdx = 0;
            sectHeader[0, intColIdx] = TC._K("EXCEL_FL");
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_MEMBERS");
            intColIdx++;

            //主料
            if (concreteList.Count > 0)
            {
                sectHeader[0, intColIdx] = TC._K("EXCEL_CONCRETE") + "(㎥)";
                intColIdx++;
                // Only the first concrete column carries the group label. The remaining
                // concreteCnt - 1 cells stay empty for SetMergyCellSummary to merge across. An
                // empty list uses no cells at all.
                for (int i = 0; i < concreteList.Count - 1; i++)
                {
                    sectHeader[0, intColIdx] = "";
                    intColIdx++;
                }
            }

            //附料
            if (rebarList.Count > 0)
            {
                sectHeader[0, intColIdx] = TC._K("EXCEL_REINFORCEDBARS") + "(t)";
                intColIdx++;
                for (int i = 0; i < rebarList.Count - 1; i++)
                {
                    sectHeader[0, intColIdx] = "";
                    intColIdx++;
                }
            }

            sectHeader[0, intColIdx] = TC._K("EXCEL_MECHANICALSPLICES") + "(" + TC._K("EXCEL_EA") + ")";
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_FORM") + "(㎡)";
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_STEELMEMBERS") + "(t)";
            intColIdx++;
            sectHeader[0, intColIdx] = TC._K("EXCEL_REMARKS");
            intColIdx++;

            intColIdx = 0;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;

            // Grades and rebar names are written in SortedList key order, which is also the order
            // of their slot numbers. Each header therefore sits over the column OutMemberBOM fills
            // for that name.
            foreach (String key in concreteList.Keys)
            {
                sectHeader[1, intColIdx] = key + tstr;

                intColIdx++;
            }

            foreach (String key in rebarList.Keys)
            {
                // The second header row shows ParaManager's current label for each rebar key, not
                // the key itself.
                sectHeader[1, intColIdx] = ParaManager.Instance.GetCurrentRebar(key);
                intColIdx++;
            }

            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            sectHeader[1, intColIdx] = "";
            intColIdx++;
            #endregion

            SetArrayData(excel, sectHeader, 2, 1);
        }

        /// <summary>
        /// 取得附料清單
        /// </summary>
        /// <returns></returns>
        private SortedList<String, int> GetRebarList()
        {
            // Sorts the shared RebarNameList in place and numbers the names from
            // ConcreteNameList.Count + 1, so rebar slots follow directly after the concrete slots.
            // For example, two grades plus rebar names R2, R1, R3 give R1:3, R2:4, R3:5.
            SortedList<String, int> re = new SortedList<String, int>();

            #region GetSortedList
            //list排序
            EstimateBOM.Instance.RebarNameList.Sort();

            int intColIdx = EstimateBOM.Instance.ConcreteNameList.Count + 1;
            foreach (String key in EstimateBOM.Instance.RebarNameList)
            {
                // SortedList.Add throws on a duplicate key, so each rebar name must appear only
                // once in the list.
                re.Add(key, intColIdx++);
            }
            #endregion

            return re;
        }

        /// <summary>
        /// 取得主料名稱
        /// </summary>
        /// <returns></returns>
        private SortedList<String, int> GetConcreteList()
        {
            // The shared ConcreteNameList is sorted in place before numbering, so slot numbers
            // rise with the names' sorted order. For example, names 280 and 210 become 210:1 and
            // 280:2.
            SortedList<String, int> re = new SortedList<String, int>();

            #region 原C++組法
            int intColIdx = 1;

            //排序
            EstimateBOM.Instance.ConcreteNameList.Sort();

            foreach (String key in EstimateBOM.Instance.ConcreteNameList)
            {
                re.Add(key, intColIdx++);
            }
            #endregion

            return re;
        }

        /// <summary>
        /// 取得樓層BOM
        /// </summary>
        /// <param name="flrKey"></param>
        /// <param name="fb"></param>
        private void GetBOMFloor(Int32 flrKey, ref FloorBOM fb)
        {
            // Looks up the floor's BOM by key in FloorBOMMap. As an out argument, fb is
            // overwritten by this call whether or not the key is found.
            EstimateBOM.Instance.FloorBOMMap.TryGetValue(flrKey, out fb);
        }

        private static void OutMemberBOM(SortedList<String, int> concreteList, SortedList<String, int> rebarList, int totalCnt, IOExcel excel, int startRow, int startCol, MemberBOM mb, String memberName)
        {
            // The member name goes in column 2. Every concrete and rebar column gets the member's
            // quantity, or 0 when the member has no entry for that name, so the whole material
            // range of the row is filled.
            excel.SetVaule(memberName, startRow, 2);
            foreach (String name in concreteList.Keys)
            {
                double tmp = mb.ConcreteList.ContainsKey(name) ? mb.ConcreteList[name] : 0;
                // The column is slot + startCol; with startCol 2, slot 1 lands in column 3.
                excel.SetVaule(tmp, startRow, concreteList[name] + startCol);
            }
            foreach (String name in rebarList.Keys)
            {
                double tmp = mb.RebarList.ContainsKey(name) ? mb.RebarList[name] : 0;
                excel.SetVaule(tmp, startRow, rebarList[name] + startCol);
            }
            // The four trailing values follow the material columns. With startCol 2 and totalCnt
            // 5: splices in column 8, form in 9, steel in 10, remarks in 11.
            excel.SetVaule(mb.MechanicalSplices, startRow, startCol + totalCnt + 1);
            excel.SetVaule(mb.Form, startRow, startCol + totalCnt + 2);
            excel.SetVaule(mb.SteelMember, startRow, startCol + totalCnt + 3);
            excel.SetVaule(mb.Remark, startRow, startCol + totalCnt + 4);
        }

        /// <summary>
        /// 輸出Summary
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="startRow"></param>
        /// <param name="startCol"></param>
        private void OutSummarySummary(SortedList<String, int> concreteList, SortedList<String, int> rebarList, int totalCnt, IOExcel excel, int startRow, int startCol)
        {
            for (int i = 0; i < concreteList.Count; i++)
            {
                // Each concrete column gets =SUM(col4:colN) in the summary row, where N = startRow
                // - 1 is the footings row, so all floor rows and the footings row are included.
                // The letter is 64 + column, so column 3 gives 'C'; with 3 floors, C20 holds
                // =SUM(C4:C19).
                String firstRow = System.Convert.ToString(4);
                String endRow = System.Convert.ToString(startRow - 1);
                int intCol = startCol + 1 + i;
                excel.SetFormula("=SUM("
                    + "" + System.Convert.ToChar(64 + intCol) + firstRow
                    + ":"
                    + "" + System.Convert.ToChar(64 + intCol) + endRow + ")", startRow, startCol + 1 + i);
            }

            for (int i = 0; i < rebarList.Count; i++)
            {
                String firstRow = System.Convert.ToString(4);
                String endRow = System.Convert.ToString(startRow - 1);
                int intCol = startCol + 1 + concreteList.Count + i;
                excel.SetFormula("=SUM("
                    + "" + System.Convert.ToChar(64 + intCol) + firstRow
                    + ":"
                    + "" + System.Convert.ToChar(64 + intCol) + endRow + ")", startRow, startCol + 1 + concreteList.Count + i);
            }

            // The three summed trailing columns are splices, form and steel members; remarks is
            // not summed.
            for (int i = 0; i < 3; i++)
            {
                String firstRow = System.Convert.ToString(4);
                String endRow = System.Convert.ToString(startRow - 1);
                int intCol = startCol + 1 + totalCnt + i;
                excel.SetFormula("=SUM("
                    + "" + System.Convert.ToChar(64 + intCol) + firstRow
                    + ":"
                    + "" + System.Convert.ToChar(64 + intCol) + endRow + ")", startRow, startCol + 1 + totalCnt + i);
            }

            // The row after the summary holds grand totals. One SUM spans the concrete summary
            // cells and sits in the first concrete column; another spans the rebar summary cells
            // and sits in the first rebar column. With 2 grades, 3 rebar names and summary row 20:
            // C21 = SUM(C20:D20) and E21 = SUM(E20:G20).
            startRow++;
            int row = startRow - 1;
            String fromRow = System.Convert.ToString(row);
            String toRow = System.Convert.ToString(startRow - 1);
            int intColIdx1 = startCol + 1;
            int intColIdx2 = startCol + concreteList.Count;
            excel.SetFormula("=SUM("
                + "" + System.Convert.ToChar(64 + intColIdx1) + fromRow
                + ":"
                + "" + System.Convert.ToChar(64 + intColIdx2) + toRow
                + ")", startRow, startCol + 1);

            row = startRow - 1;
            fromRow = System.Convert.ToString(row);
            toRow = System.Convert.ToString(startRow - 1);
            intColIdx1 = startCol + concreteList.Count + 1;
            intColIdx2 = startCol + totalCnt;
            excel.SetFormula("=SUM("
                + "" + System.Convert.ToChar(64 + intColIdx1) + fromRow
                + ":"
                + "" + System.Convert.ToChar(64 + intColIdx2) + toRow
                + ")", startRow, startCol + concreteList.Count + 1);

        }

        /// <summary>
        /// 輸出Summary
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="startRow"></param>
        /// <param name="startCol"></param>
        private void OutSummarySteelShapes(IOExcel excel, int startRow, int startCol)
        {
            //撘c-------------------
            String firstRow = System.Convert.ToString(4);
            // Sums columns 3 to 6 (length, inner paint, outer paint, weight) from row 4 to the row
            // above startRow. With three data rows in rows 4–6, the summary in row 7 gets
            // =SUM(C4:C6), and likewise for D, E and F.
            String endRow = System.Convert.ToString(startRow - 1);
            int col = startCol + 2;
            excel.SetFormula("=SUM("
                + "" + System.Convert.ToChar(64 + col) + firstRow
                + ":"
                + "" + System.Convert.ToChar(64 + col) + endRow
                + ")", startRow, startCol + 2);

            //m(m^2)-----------------
            //撘d
            col = startCol + 3;
            excel.SetFormula("=SUM("
                + "" + System.Convert.ToChar(64 + col) + firstRow
                + ":"
                + "" + System.Convert.ToChar(64 + col) + endRow
                + ")", startRow, startCol + 3);
            //撘e
            col = startCol + 4;
            excel.SetFormula("=SUM("
                + "" + System.Convert.ToChar(64 + col) + firstRow
                + ":"
                + "" + System.Convert.ToChar(64 + col) + endRow
                + ")", startRow, startCol + 4);

            //m(t)----------------------
            //撘f
            col = startCol + 5;
            excel.SetFormula("=SUM("
                + "" + System.Convert.ToChar(64 + col) + firstRow
                + ":"
                + "" + System.Convert.ToChar(64 + col) + endRow
                + ")", startRow, startCol + 5);
        }

        private void SetRowHeaderData(IOExcel excel, int ColIdx, String[] rowValue, int startRow)
        {
            // Writes rowValue down column ColIdx, one element per row, starting at startRow.
            int row = 0;
            for (int RowIdx = startRow; RowIdx < rowValue.Length + startRow; RowIdx++)
            {
                excel.SetVaule(rowValue[row], RowIdx, ColIdx);
                row++;
            }
        }

        private void SetColomnHeaderData(IOExcel excel, int RowIdx, String[] colValue, int startCol)
        {
            // Writes colValue across row RowIdx, one element per column, starting at startCol.
            int col = 0;
            for (int ColIdx = startCol; ColIdx < colValue.Length + startCol; ColIdx++)
            {
                excel.SetVaule(colValue[col], RowIdx, ColIdx);
                col++;
            }
        }

        private void SetArrayData(IOExcel excel, string[,] value, int startRowIdx, int startColIdx)
        {
            // Writes a 2-D array row by row, with value[i, j] going to row startRowIdx + i and
            // column startColIdx + j. GetUpperBound returns the last index, hence the <= tests.
            int RowIdx = startRowIdx;
            int ColIdx = startColIdx;

            for (int iRow = 0; iRow <= value.GetUpperBound(0); iRow++)
            {
                ColIdx = startColIdx;
                for (int iCol = 0; iCol <= value.GetUpperBound(1); iCol++)
                {
                    excel.SetVaule(value[iRow, iCol], RowIdx, ColIdx);
                    ColIdx++;
                }
                RowIdx++;
            }

        }

        /// <summary>
        /// Cell DisplayType設定
        /// </summary>
        /// <param name="excel"></param>
        /// <param name="startRow"></param>
        /// <param name="startCol"></param>
        /// <param name="displayStartRow"></param>
        /// <returns></returns>
        private void CellDisplayTypeSummary(SortedList<String, int> concreteList, SortedList<String, int> rebarList, int totalCnt, IOExcel excel, int startRow, int startCol, int displayStartRow)
        {
            // Concrete columns get one decimal and rebar columns two, from the first data row
            // through the summary row, with no unit suffix.
            for (int i = 0; i < concreteList.Count; i++)
            {
                int row = displayStartRow;
                int col = startCol + 1 + i;
                string windowsFontFormat = "#,##0.0\"\"";
                excel.SetNumberFormat(windowsFontFormat, row, col, startRow, col);
            }

            for (int i = 0; i < rebarList.Count; i++)
            {
                int row = displayStartRow;
                int col = startCol + 1 + concreteList.Count + i;
                string windowsFontFormat = "#,##0.00\"\"";
                excel.SetNumberFormat(windowsFontFormat, row, col, startRow, col);
            }

            // The splices column gets a whole-number format only down to the footings row. Its
            // summary cell then gets a whole-number format with the label looked up by EXCEL_EA
            // appended.
            int startRow1 = displayStartRow;
            int startCol1 = startCol + 1 + totalCnt;
            int endRow1 = startRow - 1;
            int endCol1 = startCol + 1 + totalCnt;
            string windowsFontFormat1 = "#,##0\"\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1, endRow1, endCol1);

            startRow1 = startRow;
            startCol1 = startCol + 1 + totalCnt;
            windowsFontFormat1 = "#,##0\" " + TC._K("EXCEL_EA") + "\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1);

            // Form (one decimal, ㎡ on the summary cell) and steel members (two decimals, t) use
            // the same split between the data range and the summary cell.
            startRow1 = displayStartRow;
            startCol1 = startCol + 2 + totalCnt;
            endCol1 = startCol + 2 + totalCnt;
            windowsFontFormat1 = "#,##0.0\"\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1, endRow1, endCol1);

            startRow1 = startRow;
            windowsFontFormat1 = "#,##0.0\" ㎡\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1);

            startRow1 = displayStartRow;
            startCol1 = startCol + 3 + totalCnt;
            endCol1 = startCol + 3 + totalCnt;
            windowsFontFormat1 = "#,##0.00\"\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1, endRow1, endCol1);

            startRow1 = startRow;
            windowsFontFormat1 = "#,##0.00\" t\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1);

            // startRow moves to the grand-total row. Its first concrete cell gets ㎥ and its first
            // rebar cell gets t, matching the two cross-column SUMs there; a concrete grand total
            // of 152.34 shows as 152.3 ㎥.
            startRow++;
            startRow1 = startRow;
            startCol1 = startCol + 1;
            windowsFontFormat1 = "#,##0.0\" ㎥\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1);
            startCol1 = startCol + 1 + concreteList.Count;
            windowsFontFormat1 = "#,##0.00\" t\"";
            excel.SetNumberFormat(windowsFontFormat1, startRow1, startCol1);
        }

    }
}
