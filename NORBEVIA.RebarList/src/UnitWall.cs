/*
 * Holds one wall entry of the rebar list as a single row of strings indexed by eWallListPosition,
 * and draws it as one line of cells. The layout depends on
 * ParaManager.Instance.WallCode.WallGroupingMethod. With 0 it uses UnitRowCounter.WallCols columns
 * and the PS_OPSBL, PS_OPMIL, PS_OPSML and PS_ENPRL positions; with any other value it uses
 * PS_LNREMARK + 1 columns and the positions suffixed 2. SetCol fills cells, and the Has properties
 * test the opening and end-part cells. Draw outlines and then writes a base block followed by
 * optional opening, end-part and remark blocks chosen by formatter flags.
 */
using DrawLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;


namespace NORBEVIA.RebarList {
    public class UnitWall : ListUnit {
        /// <summary>
        /// Fixed at construction from the grouping method. Draw and the Has properties re-read the
        /// method on every call, so their indices follow the current setting while the array length
        /// does not. Setting ColNum does not resize items.
        /// </summary>
        protected int colNum;
        protected string[] items;

        public UnitWall()
        {
            MembType = MemberType.MEMBER_WALL;
            colNum = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? UnitRowCounter.WallCols : (int) eWallListPosition.PS_LNREMARK + 1;
            items = new string[colNum];
        }

        public bool SetCol(int iCol, string str) {
            if(iCol < 0 || iCol >= ColNum)
                return false;

            items[iCol] = str;
            return true;
        }

        //개구부근
        public bool HasOpenningRebar {
            // All three opening cells must be non-null and longer than one character. A single
            // missing or placeholder cell makes the result false.
            get {
                if (ElemID == -1) return false;

                if(ParaManager.Instance.WallCode.WallGroupingMethod == 0) {
                    if (items[(int)(eWallListPosition.PS_OPSBL)] == null || items[(int)(eWallListPosition.PS_OPMIL)] == null || items[(int)(eWallListPosition.PS_OPSML)] == null)
                        return false;
                    return items[(int)(eWallListPosition.PS_OPSBL)].Length > 1 && items[(int)(eWallListPosition.PS_OPMIL)].Length > 1 && items[(int)(eWallListPosition.PS_OPSML)].Length > 1;
                }

                if (items[(int)(eWallListPosition.PS_OPSBL2)] == null || items[(int)(eWallListPosition.PS_OPMIL2)] == null || items[(int)(eWallListPosition.PS_OPSML2)] == null)
                    return false;
                return items[(int)(eWallListPosition.PS_OPSBL2)].Length > 1 && items[(int)(eWallListPosition.PS_OPMIL2)].Length > 1 && items[(int)(eWallListPosition.PS_OPSML2)].Length > 1;
            }
        }
        public bool HasEndPartRebar {
            // True only when the end-part cell for the current grouping method is non-null and
            // longer than one character.
            get {
                if (ElemID == -1)
                    return false;
                
                if(ParaManager.Instance.WallCode.WallGroupingMethod == 0) {
                    if (items[(int)(eWallListPosition.PS_ENPRL)] == null)
                        return false;
                    return items[(int)(eWallListPosition.PS_ENPRL)].Length > 1;
                }

                if (items[(int)(eWallListPosition.PS_ENPRL2)] == null)
                    return false;
                return items[(int)(eWallListPosition.PS_ENPRL2)].Length > 1;
            }
        }

        public override double Draw(VCadDrawTool DA, RebarListFormat formatter, double x0, double y0) {
            double X = x0;
            double y = y0;
            int k;
            
            //draw line
            DrawCellFrame(DA, X, y, formatter.GetWidth(0), formatter.GetHeight(1), true, true); //prt name(left)
            X += formatter.GetWidth(0); k = 1;

            // The base block runs from column 1 to the column just before the first opening
            // position. For instance, if PS_OPSBL were 7, it would cover columns 1 through 6.
            int iMAX = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)(eWallListPosition.PS_OPSBL) - 1 : (int)(eWallListPosition.PS_OPSBL2) - 1;
            for (; k <= iMAX; k++) {
                // A base cell gets the second frame flag true unless it is the last base column
                // and no optional block follows it.
                bool bra = k < iMAX || (formatter.bDrawOpenningWall || formatter.bDrawEndPart || formatter.bDrawNumLay);
                DrawCellFrame(DA, X, y, formatter.GetWidth(k), formatter.GetHeight(1), true, bra);
                X += formatter.GetWidth(k);
            }

            if(formatter.bDrawOpenningWall) {
                int kMin = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)(eWallListPosition.PS_OPSBL) : (int)(eWallListPosition.PS_OPSBL2);
                int kMax = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)(eWallListPosition.PS_OPSML) : (int)(eWallListPosition.PS_OPSML2);
                for(k = kMin; k <= kMax; ++k) {
                    // The last opening cell keeps the flag only if an end-part or remark block
                    // follows.
                    bool bra = k < kMax || (formatter.bDrawEndPart || formatter.bDrawNumLay);
                    DrawCellFrame(DA, X, y, formatter.GetWidth(k), formatter.GetHeight(1), true, bra);
                    X += formatter.GetWidth(k);
                }
            }

            if(formatter.bDrawEndPart) {
                int kMin = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)(eWallListPosition.PS_ENPRL) : (int)(eWallListPosition.PS_ENPRL2);
                // Inside this branch bDrawEndPart is true, so the end-part cell always gets the
                // flag true.
                DrawCellFrame(DA, X, y, formatter.GetWidth(kMin), formatter.GetHeight(1), true, formatter.bDrawEndPart || formatter.bDrawNumLay);
                X += formatter.GetWidth(kMin);
            }

            if(formatter.bDrawNumLay) {
                // The remark column uses the same position under both grouping methods. As the
                // final block, it always gets the flag false.
                int kMin = (int)(eWallListPosition.PS_LNREMARK);
                DrawCellFrame(DA, X, y, formatter.GetWidth(kMin), formatter.GetHeight(1), true, false);
                X += formatter.GetWidth(kMin);
            }

            X = x0;
            y = y0;

            // Column 0 uses the member-name style and layer, and switches to the floor style and
            // layer when the grouping method is 1.
            string strStyleName = formatter.TextStyleNameMemb;
            double textHeight = formatter.HeightTxtMemb;
            ListLayerEnum layer = ListLayerEnum.TEXT_COLNAME;
            if (ParaManager.Instance.WallCode.WallGroupingMethod == 1) { //by floor
                strStyleName = formatter.TextStyleNameFlr;
                textHeight = formatter.HeightTxtFlr;
                layer = ListLayerEnum.TEXT_FLOOR;
            }
            DrawCellText(DA, X, y, formatter.GetWidth(0), formatter.GetHeight(1), items[0], strStyleName, textHeight, layer);
            X += formatter.GetWidth(0); k = 1;

            // The text pass recomputes the same column ranges, in the same order, as the frame
            // pass, so each string lands in the cell outlined for it.
            iMAX = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)(eWallListPosition.PS_OPSBL) - 1 : (int)(eWallListPosition.PS_OPSBL2) - 1;
            for (int j = k; j <= iMAX; j++) {
                DrawCellText(DA, X, y, formatter.GetWidth(j), formatter.GetHeight(1), items[j], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);
                X += formatter.GetWidth(j);
            }

            if (formatter.bDrawOpenningWall) {
                k = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)eWallListPosition.PS_OPSBL : (int)eWallListPosition.PS_OPSBL2;
                iMAX = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)(eWallListPosition.PS_OPSML) : (int)(eWallListPosition.PS_OPSML2);
                for (int j = k; j <= iMAX; j++) {
                    DrawCellText(DA, X, y, formatter.GetWidth(j), formatter.GetHeight(1), items[j], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR_SHEAR);
                    X += formatter.GetWidth(j);
                }
            }

            if(formatter.bDrawEndPart) {
                k = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? (int)(eWallListPosition.PS_ENPRL) : (int)(eWallListPosition.PS_ENPRL2);
                DrawCellText(DA, X, y, formatter.GetWidth(k), formatter.GetHeight(1), items[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR_BOUND_EDGE);
                X += formatter.GetWidth(k);
            }

            if (formatter.bDrawNumLay) {
                k = (int)(eWallListPosition.PS_LNREMARK);
                DrawCellText(DA, X, y, formatter.GetWidth((int)(eWallListPosition.PS_LNREMARK)), formatter.GetHeight(1), items[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);
                X += formatter.GetWidth(k);
            }

            // A wall entry is a single row, so the unit's height is GetHeight(1).
            return formatter.GetHeight(1);
        }

        public int ColNum {
            get { return colNum; }
            set { colNum = value; }
        }
    }
}
