/*
 * Holds the text of one brace entry in the rebar list as a fixed array of strings indexed by
 * eBraceListPosition, and draws it as one tall column of cells. The constructor sizes the array
 * from UnitRowCounter.BraceRows and fills it with "-" placeholders. SetRow fills single cells,
 * Renew can enlarge the array, and Empty blanks it and marks the unit as having no element. The
 * section-type and Has properties classify the unit by which cells hold more than one character.
 * Draw makes two passes over the same vertical layout, frames first and then text, and returns the
 * unit's width.
 */
using DrawLib;

using NORBEVIA.Display;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;


namespace NORBEVIA.RebarList {
    public class UnitBrace : ListUnit {
        /// <summary>
        /// Current length of items; it starts at UnitRowCounter.BraceRows and can only grow,
        /// through Renew.
        /// </summary>
        protected int row;
        /// <summary>
        /// Cell texts addressed by casting eBraceListPosition values. Draw and the Has properties
        /// read fixed positions, so the array has to stay at least as long as the largest position
        /// they use, or those reads throw.
        /// </summary>
        protected string[] items;

        public UnitBrace()
        {
            MembType = MemberType.MEMBER_BRACE;
            row = UnitRowCounter.BraceRows;
            items = new string[row];

            // The "-" placeholder is one character long, and the Has properties require more than
            // one character, so a fresh unit reads as having no data.
            for(int i = 0; i < row;i++)
            {
                items[i] = "-";
            }
        }

        /// <summary>
        /// The array only grows: a request with iRow &lt;= row returns false and leaves the array
        /// alone. When it does grow, the old texts are discarded and every entry of the new array
        /// is null, not "-", so callers refill it through SetRow.
        /// </summary>
        public bool Renew(int iRow) {
            if(iRow <= row)
                return false;

            row = iRow;
            items = new string[row];

            return true;
        }

        /// <summary>
        /// Writes one cell. An index outside 0..row-1 is rejected with false instead of throwing.
        /// </summary>
        public bool SetRow(int iRow, string str)
        {
            if(iRow < 0 || iRow >= row)
                return false;

            items[iRow] = str;
            return true;
        }

        /// <summary>
        /// Blanks every cell and sets ElemID to -1. After that, all section-type and Has properties
        /// return false, and Draw writes only the name over a struck-through frame.
        /// </summary>
        public void Empty() {
            for(int i = 0; i < Row; ++i)
                items[i] = string.Empty;
            ElemID = -1;
        }

        //단면종류
        public bool IsRCType {
            // The RC type has size data without steel data. For example, PS_BS "400x400" with both
            // steel cells left at "-" gives true.
            get {
                if (ElemID == -1) return false;
                return HasSizeData && !HasSteelData;
            }
        }
        public bool IsSType {
            get {
                if (ElemID == -1) return false;
                // A unit with size data as well is SRC, not steel-only.
                return HasSteelData && !HasSizeData;
            }
        }
        public bool IsSRCType {
            get {
                if (ElemID == -1) return false;
                return HasSizeData && HasSteelData;
            }
        }
        /// <summary>
        /// This returns true for every unit. Draw therefore crosses the second box with a diagonal
        /// and skips the block that would write text into it.
        /// </summary>
        public bool IsSameSect {
            get {
                return true;
            }
        }

        //상세데이터
        public bool HasSizeData {
            // Size data means the PS_BS text is longer than one character, so null, an empty
            // string and the "-" placeholder all count as absent.
            get {
                if (ElemID == -1) return false;
                if (items[(int)(eBraceListPosition.PS_BS)] == null) return false;
                return items[(int)(eBraceListPosition.PS_BS)].Length > 1;
            }
        }
        public bool HasSteelData {
            // Either steel cell is enough: PS_SSH "-" with PS_SSC "H-300" gives true. The first
            // test only shortcuts the case where both cells are null.
            get {
                if (ElemID == -1) return false;
                if (items[(int)(eBraceListPosition.PS_SSH)] == null && items[(int)(eBraceListPosition.PS_SSC)] == null) return false;
                return (items[(int)(eBraceListPosition.PS_SSH)] != null && items[(int)(eBraceListPosition.PS_SSH)].Length > 1)
                    || (items[(int)(eBraceListPosition.PS_SSC)] != null && items[(int)(eBraceListPosition.PS_SSC)].Length > 1);
            } 
        }
        public bool HasRebarData {
            // Uses the same rule as HasSizeData, applied to the PS_RB cell.
            get {
                if (ElemID == -1) return false;
                if (items[(int)(eBraceListPosition.PS_RB)] == null) return false;
                return items[(int)(eBraceListPosition.PS_RB)].Length > 1;
            }
        }

        /// <summary>
        /// Rows are laid out top-down from y0 + totalHeight, and each row's height is subtracted
        /// from y, so rows appear in the order they are drawn here. The text pass below repeats the
        /// same subtractions, in the same order and under the same formatter flags; if the two
        /// passes diverge, text lands in the wrong cell.
        /// </summary>
        public override double Draw(VCadDrawTool DA, RebarListFormat formatter, double x0, double y0) {
            double totalHeight = formatter.GetUnitTotalHeight();
            double X = x0;
            double y = y0;
            double w = formatter.GetWidth(2);

            //single tab box
            y = y0 + totalHeight;
            // The outer rectangle spans the formatter's full unit height, whichever optional rows
            // are shown.
            DrawRectPolyLine(DA, x0, y0, w, totalHeight);

            y -= formatter.GetHeight(1); //title
            DrawCellFrame(DA, X, y, w, formatter.GetHeight(1), true, false);
            // Bottom edge of the title cell, kept so that the strike-through line for an empty
            // unit starts below the name.
            double temp_y = y;

            y -= formatter.GetHeight(2); //rebar qty
            DrawCellFrame(DA, X, y, w, formatter.GetHeight(2), true, false);

            if (formatter.bDrawSize) {
                y -= formatter.GetHeight((int)(eBraceListPosition.PS_BS)); //section size
                DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_BS)), true, false);
            }

            if (formatter.bDrawSteel) {
                y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSH)); //상부철골
                DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSH)), true, false);

                y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSC)); //하부철골
                DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSC)), true, false);
            }

            if (formatter.bDrawRebar) {
                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RB)); //shear rebar qty
                DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RB)), true, false);

                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP1)); //shear rebar mid
                DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RP1)), true, false);

                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP2)); //shear rebar end
                DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RP2)), true, false);

                //전단분리대
                if (ElemID != -1) {
                    // The divider is drawn only for a real element. It starts at the bottom of the
                    // PS_RP2 cell and rises twice the PS_RP1 height, so it crosses both shear rows
                    // when they share a height. Its x offset from the column edge is the PS_RP1
                    // height.
                    double x = X + formatter.GetHeight((int)(eBraceListPosition.PS_RP1));
                    AddLineLayer(DA, ListLayerEnum.LINE_LIST);
                    DA.DrawLine(x, y, x, y + formatter.GetHeight((int)(eBraceListPosition.PS_RP1)) * 2);
                    DA.RestorePreviousLayerToActiveLayer();
                }
            }

            y -= formatter.GetHeight((int)(eBraceListPosition.PS_GN)); //gross
            // The int detour reduces to bSingleTabOneSect = !formatter.bDrawOneSect, which is
            // passed as the gross cell's first frame flag.
            int iSingleTabOneSect;
            if (formatter.bDrawOneSect)
                iSingleTabOneSect = 0x0; //draw left wall only
            else
                iSingleTabOneSect = 0x1; //draw left & right wall
            bool bSingleTabOneSect = iSingleTabOneSect > 0;
            DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_GN)), bSingleTabOneSect, false);

            // The second box is drawn only when two sections are requested. It repeats the rows
            // below the title, without another title cell.
            if (!formatter.bDrawOneSect) {
                //gap box spacing
                double gap =formatter.splitGap;
                // This horizontal line sits gap below the bottom of the gross cell. y itself is
                // not lowered by the gap, so the second box's rows continue directly from the
                // gross cell.
                double temp_y2 = y - gap;
                DrawLine(DA, X, temp_y2, X + w, temp_y2);

                //second box
                y -= formatter.GetHeight(2);
                DrawCellFrame(DA, X, y, w, formatter.GetHeight(2), true, false);

                if (formatter.bDrawSize) {
                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_BS));
                    DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_BS)), true, false);
                }

                if (formatter.bDrawSteel) {
                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSH)); //상부철골
                    DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSH)), true, false);

                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSC)); //하부철골
                    DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSC)), true, false);
                }

                if (formatter.bDrawRebar) {
                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_RB));
                    DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RB)), true, false);

                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP1));
                    DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RP1)), true, false);
                }

                // This PS_RP2 cell is outside the bDrawRebar check, so the second box always ends
                // with it, drawn with its first frame flag false.
                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP2));
                DrawCellFrame(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RP2)), false, false);

                // The diagonal runs from the right end of the gap line to the bottom-left corner
                // of the second box.
                if (IsSameSect)   // gap area between both box
                    DrawLine(DA, X + w, temp_y2, X, y);
            }

            // For an empty unit, the frame is crossed from the right end of the title's bottom
            // edge down to the left end of the last row drawn.
            if (ElemID == -1) {
                //삭선을 그어준다
                DrawLine(DA, X + w, temp_y, X, y);
            }

            //After Drawing Frames, Write Text
            y = y0 + totalHeight;
            // The text pass restarts at the top and steps down through the same rows as the frame
            // pass. For an empty unit it stops right after the name.
            y -= formatter.GetHeight(1);
            DrawCellText(DA, X, y, w, formatter.GetHeight(1), name, formatter.TextStyleNameMemb, formatter.HeightTxtMemb, ListLayerEnum.TEXT_COLNAME);

            //if no elemID, return
            if (ElemID == -1) return w;

            temp_y = y;
            y -= formatter.GetHeight(2);
            DrawCellText(DA, X, y, w, formatter.GetHeight(2), string.Empty, formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_COLNAME); //draw section shape
            
            // The section-shape cell gets empty text. Its content is the picture from
            // DrawColSection, centred at X + 0.5 * w, placed HF below the cell's top and scaled by
            // Scale * SecScale.
            ListDrawer.Instance.DrawColSection(DA, ElemID, ColSectPart.EndI, X + 0.5 * w, y + formatter.GetHeight(2) - formatter.HF, formatter.Scale * formatter.SecScale);
            
            if (formatter.bDrawSize) {
                y -= formatter.GetHeight((int)(eBraceListPosition.PS_BS));
                DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_BS)), items[(int)(eBraceListPosition.PS_BS)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_DETAIL);
            }

            if (formatter.bDrawSteel) {
                y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSH));
                DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSH)), items[(int)(eBraceListPosition.PS_SSH)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_STEEL);

                y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSC));
                DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSC)), items[(int)(eBraceListPosition.PS_SSC)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_STEEL);
            }

            if (formatter.bDrawRebar) {
                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RB));
                DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RB)), items[(int)(eBraceListPosition.PS_RB)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);

                //전단보강근 분할표시
                if (items[(int)(eBraceListPosition.PS_RB)].Length > 1) {
                    // When PS_RB has real text, a small circle is drawn to its left at X1 = centre
                    // - half the text width - one text height, with a radius of a tenth of the
                    // text height. Example: w = 20, text width 8 and text height 2 give X1 = X + 4
                    // and radius 0.2, at the row's mid height.
                    LineLayerStyle data = ParaManager.Instance.LineLayerStyle_List[3];
                    DA.AddLayer(data.Name, data.LineType_Visable, data.LineColor, data.LineWeight);

                    double nWidth = DA.GetTextWidth(items[(int)(eBraceListPosition.PS_RB)], formatter.HeightTxtItem);
                    double X1 = X + w * 0.5 - nWidth * 0.5 - formatter.HeightTxtItem;
                    double Y1 = y + formatter.GetHeight((int)(eBraceListPosition.PS_RB)) * 0.5;
                    double nRadious = formatter.HeightTxtItem * 0.1;
                    DA.DrawCircle(X1, Y1, nRadious, 1);
                    
                    DA.RestorePreviousLayerToActiveLayer();
                }

                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP1));
                // Both shear rows pass the PS_WLEN text to DrawCellText as a second string.
                DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RP1)), items[(int)(eBraceListPosition.PS_RP1)], items[(int)(eBraceListPosition.PS_WLEN)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR_SHEAR);

                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP2));
                DrawCellText(DA, X, y, w, formatter.GetHeight((int)eBraceListPosition.PS_RP2), items[(int)(eBraceListPosition.PS_RP2)], items[(int)(eBraceListPosition.PS_WLEN)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR_SHEAR);
            }

            y -= formatter.GetHeight((int)(eBraceListPosition.PS_GN));
            DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_GN)), items[(int)(eBraceListPosition.PS_GN)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_PAGE);

            //draw second part of single tab
            if (!formatter.bDrawOneSect && !IsSameSect) {
                // This block runs only when bDrawOneSect is false and IsSameSect is false. It
                // draws the section with ColSectPart.Middle instead of EndI.
                y -= formatter.GetHeight(2);
                DrawCellText(DA, X, y, w, formatter.GetHeight(2), string.Empty, formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_COLNAME);
                
                ListDrawer.Instance.DrawColSection(DA, ElemID, ColSectPart.Middle, X + 0.5 * w, y + formatter.GetHeight(2) - formatter.HF, formatter.Scale * formatter.SecScale);

                if (formatter.bDrawSize) {
                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_BS));
                    DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_BS)), items[(int)(eBraceListPosition.PS_BS)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_DETAIL);
                }

                if (formatter.bDrawSteel) {
                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSH));
                    DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSH)), items[(int)(eBraceListPosition.PS_SSH)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_STEEL);

                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_SSC));
                    DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_SSC)), items[(int)(eBraceListPosition.PS_SSC)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_STEEL);
                }

                if (formatter.bDrawRebar) {
                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_RB));
                    DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RB)), items[(int)(eBraceListPosition.PS_RB)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR);

                    y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP1));
                    DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RP1)), items[(int)(eBraceListPosition.PS_RP1)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_REBAR_SHEAR);
                }

                y -= formatter.GetHeight((int)(eBraceListPosition.PS_RP2));
                // The closing cell of the second box shows the PS_GN text.
                DrawCellText(DA, X, y, w, formatter.GetHeight((int)(eBraceListPosition.PS_RP2)), items[(int)(eBraceListPosition.PS_GN)], formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.TEXT_PAGE);
            }
            // Returns the width w. The footing, slab and wall units return their drawn height
            // instead.
            return w;
        }

        /// <summary>
        /// Empty loops over this count, so it always matches the current array length.
        /// </summary>
        public int Row { //for reference elem
            get { return row; }
        }
    }
}
