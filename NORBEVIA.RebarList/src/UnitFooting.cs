/*
 * Holds one footing entry of the rebar list as two parallel string rows, top and bottom, indexed
 * by eFootingListPosition, and draws it as one horizontal band of cells. The constructor sizes
 * both arrays from UnitRowCounter.FootingCols and puts localized top and bottom labels at
 * PS_PLACE. SetCol fills the other columns in pairs. Draw first outlines every cell, then writes
 * the texts column by column and returns the band's height.
 */
using DrawLib;

using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;


namespace NORBEVIA.RebarList {
    public class UnitFooting : ListUnit {
        /// <summary>
        /// Column count that SetCol and Draw iterate against. Changing it through ColNum leaves
        /// both arrays at the length allocated in the constructor.
        /// </summary>
        protected int colNum;
        protected string[] itemsTop;
        protected string[] itemsBtm;

        public UnitFooting()
        {
            MembType = MemberType.MEMBER_FOOTING;
            colNum = UnitRowCounter.FootingCols;
            itemsTop = new string[colNum];
            itemsBtm = new string[colNum];

            itemsTop[(int)(eFootingListPosition.PS_PLACE)] = TC._K("RL_TOPREBAR");
            itemsBtm[(int)(eFootingListPosition.PS_PLACE)] = TC._K("RL_BTMREBAR");
        }

        /// <summary>
        /// Writes both rows of one column together. An out-of-range index returns false and changes
        /// nothing.
        /// </summary>
        public bool SetCol(int iCol, string strTop, string strBtm) {
            if(iCol < 0 || iCol >= ColNum)
                return false;

            itemsTop[iCol] = strTop;
            itemsBtm[iCol] = strBtm;
            return true;
        }

        public override double Draw(VCadDrawTool DA, RebarListFormat formatter, double x0, double y0) {
            double X = x0;
            double y = y0;
            int k;
            // The band height is GetHeight(3) + GetHeight(4). Columns 0 and 1 span the whole band,
            // while later columns are split into two cells of GetHeight(3) each, at y and at y +
            // GetHeight(3).
            double totalHeight = formatter.GetHeight(3) + formatter.GetHeight(4);
            
            //draw line
            DrawCellFrame(DA, X, y, formatter.GetWidth(0), totalHeight, true, true);
            X += formatter.GetWidth(0);
            DrawCellFrame(DA, X, y, formatter.GetWidth(1), totalHeight, true, true);
            X += formatter.GetWidth(1);

            double temp_y = formatter.GetHeight(3);
            for (k = 2; k < ColNum; ++k) {
                // Only the last column gets the second frame flag false.
                bool bra = (k != (ColNum - 1));
                DrawCellFrame(DA, X, y, formatter.GetWidth(k), temp_y, true, bra);
                DrawCellFrame(DA, X, y + temp_y, formatter.GetWidth(k), temp_y, true, bra);
                X += formatter.GetWidth(k);
            }

            //draw text
            X = x0;
            y = y0;

            DrawCellText(DA, X, y, formatter.GetWidth(0), totalHeight, Name, formatter.TextStyleNameMemb, formatter.HeightTxtMemb, ListLayerEnum.TEXT_COLNAME);
            X += formatter.GetWidth(0);
            // Column 1 spans both rows and shows only itemsTop[1].
            DrawCellText(DA, X, y, formatter.GetWidth(1), totalHeight, itemsTop[1], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_DETAIL);
            X += formatter.GetWidth(1);

            for (k = 2; k < ColNum - 1; ++k) {
                // itemsTop is written in the cell at y, and itemsBtm in the cell above it at y +
                // temp_y.
                DrawCellText(DA, X, y, formatter.GetWidth(k), temp_y, itemsTop[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);
                DrawCellText(DA, X, y + temp_y, formatter.GetWidth(k), temp_y, itemsBtm[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);
                X += formatter.GetWidth(k);
            }

            // The last column is written outside the loop so that it uses the TEXT_PAGE layer.
            k = ColNum - 1;
            DrawCellText(DA, X, y, formatter.GetWidth(k), temp_y, itemsTop[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_PAGE);
            DrawCellText(DA, X, y + temp_y, formatter.GetWidth(k), temp_y, itemsBtm[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_PAGE);
            X += formatter.GetWidth(k);

            return totalHeight;
        }

        public int ColNum {
            get { return colNum; }
            set { colNum = value; }
        }
    }
}
