/*
 * Holds one slab entry of the rebar list as two parallel string rows, top and bottom, indexed by
 * eSlabListPosition, and draws it as one horizontal band of cells. The constructor sizes both
 * arrays from UnitRowCounter.SlabListCols and puts localized top and bottom labels at PS_PLACE.
 * SetCol fills columns in pairs. Draw outlines every cell, then writes the texts, and returns the
 * band height.
 */
using DrawLib;

using NORBEVIA.Resource;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;


namespace NORBEVIA.RebarList {
    public class UnitSlabList : ListUnit {
        /// <summary>
        /// Column count for SetCol and Draw. Setting ColNum does not resize itemsTop or itemsBot.
        /// </summary>
        protected int colNum;
        protected string[] itemsTop;
        protected string[] itemsBot;

        public UnitSlabList()
        {
            MembType = MemberType.MEMBER_SLABLIST;
            colNum = UnitRowCounter.SlabListCols;

            itemsTop = new string[colNum];
            itemsBot = new string[colNum];

            itemsTop[(int)(eSlabListPosition.PS_PLACE)] = TC._K("RL_TOPREBAR");
            itemsBot[(int)(eSlabListPosition.PS_PLACE)] = TC._K("RL_BTMREBAR");
        }

        /// <summary>
        /// Writes both rows of one column together. An index outside 0..ColNum-1 returns false.
        /// </summary>
        public bool SetCol(int iCol, string strTop, string strBot) {
            if(iCol < 0 || iCol >= ColNum)
                return false;

            itemsTop[iCol] = strTop;
            itemsBot[iCol] = strBot;
            return true;
        }

        public override double Draw(VCadDrawTool DA, RebarListFormat formatter, double x0, double y0) {
            double X = x0;
            double y = y0;
            int k;

            // The band is two rows of GetHeight(2) each. Columns 0 and 1 span both rows, and later
            // columns get one cell per row.
            double totalHeight = formatter.GetHeight(2) * 2;
            
            //draw line
            DrawCellFrame(DA, X, y, formatter.GetWidth(0), totalHeight, true, true);
            X += formatter.GetWidth(0);

            DrawCellFrame(DA, X, y, formatter.GetWidth(1), totalHeight, true, true);
            X += formatter.GetWidth(1);

            double temp_y = formatter.GetHeight(2);
            for (k = 2; k < ColNum; ++k) {
                // Every column except the last gets the second frame flag true.
                bool bIntNoBra = (k != (ColNum - 1));
                DrawCellFrame(DA, X, y, formatter.GetWidth(k), temp_y, true, bIntNoBra);
                DrawCellFrame(DA, X, y + temp_y, formatter.GetWidth(k), temp_y, true, bIntNoBra);
                X += formatter.GetWidth(k);
            }

            //draw text
            X = x0;
            y = y0;

            DrawCellText(DA, X, y, formatter.GetWidth(0), totalHeight, Name, formatter.TextStyleNameMemb, formatter.HeightTxtMemb, ListLayerEnum.TEXT_COLNAME);
            X += formatter.GetWidth(0);
            DrawCellText(DA, X, y, formatter.GetWidth(1), totalHeight, itemsTop[1], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_DETAIL);
            X += formatter.GetWidth(1);

            for (k = 2; k < ColNum - 1; ++k) {
                // itemsTop goes in the upper cell at y + temp_y and itemsBot in the lower cell at
                // y, the reverse of UnitFooting's placement.
                DrawCellText(DA, X, y + temp_y, formatter.GetWidth(k), temp_y, itemsTop[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);
                DrawCellText(DA, X, y, formatter.GetWidth(k), temp_y, itemsBot[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);
                X += formatter.GetWidth(k);
            }

            // The last column is written outside the loop so that it uses the TEXT_PAGE layer.
            k = ColNum - 1;
            DrawCellText(DA, X, y + temp_y, formatter.GetWidth(k), temp_y, itemsTop[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_PAGE);
            DrawCellText(DA, X, y, formatter.GetWidth(k), temp_y, itemsBot[k], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_PAGE);
            X += formatter.GetWidth(k);

            return totalHeight;
        }

        public int ColNum {
            get { return colNum; }
            set { colNum = value; }
        }

    }
}
