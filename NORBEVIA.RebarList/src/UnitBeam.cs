/*
 * Holds one beam's list values as three parallel string columns (left, middle, right) with one
 * slot per row, and draws them as a block of table cells. Every slot starts as "-" and is filled
 * through SetRow; the comparison helpers then decide whether left equals right, or left equals
 * middle, row by row or across all rows. Draw, GetColumnNum and DrawGirder use those comparisons,
 * or a count from the caller, to choose a one-, two- or three-column renderer. Each renderer makes
 * two top-down passes, cell frames first and then section drawings and text, and returns the width
 * it used. An ElemID of -1 marks a unit with no element: it gets frames, a name and a diagonal
 * stroke, but no sections or values.
 */
using DBMS.AppDB.DataClass.Settings;
using RL = NORBEVIA.RebarList.ListDrawer;
using L = NORBEVIA.RebarList.ListUnit;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.RebarList
{
    /// <summary>
    /// Beam unit whose three position columns share one row layout, sized once from
    /// UnitRowCounter.BeamRows.
    /// </summary>
    public class UnitBeam : ListUnit
    {
        /// <summary>
        /// Number of rows in each column array; it bounds SetRow and every whole-column comparison
        /// below.
        /// </summary>
        protected int row;
        /// <summary>
        /// Left, middle and right column values indexed by row codes such as BmList.SIZE; all three
        /// arrays have length row.
        /// </summary>
        protected string[] itemsL;
        protected string[] itemsM;
        protected string[] itemsR;

        public UnitBeam()
        {
            MembType = EMembType.BEAM;
            // The row count is read only here, so a later change to UnitRowCounter.BeamRows does
            // not resize a unit that already exists.
            row = UnitRowCounter.BeamRows;
            itemsL = new string[row];
            itemsM = new string[row];
            itemsR = new string[row];
            // Prefilling with "-" keeps unset slots non-null and equal across the columns, so they
            // do not break the sameness checks. Because "-" is one character long, the Has...Data
            // checks, which require a length above 1, count it as empty.
            for (int i = 0; i < row; i++)
            {
                itemsL[i] = "-";
                itemsM[i] = "-";
                itemsR[i] = "-";
            }
        }
        /// <summary>
        /// Stores one row in all three columns at once and returns false, changing nothing, when
        /// iRow is outside 0..row-1. For example, with row = 20, index 20 is rejected. Null strings
        /// are accepted and stored as given.
        /// </summary>
        public bool SetRow(int iRow, string strL, string strM, string strR)
        {
            if (iRow < 0 || iRow >= row)
                return false;
            itemsL[iRow] = strL;
            itemsM[iRow] = strM;
            itemsR[iRow] = strR;

            return true;
        }
		#region 징검다리

		/// <summary>
		/// Reinforced-concrete type: true when size data is present and steel data is absent; a
		/// unit with ElemID -1 is never RC.
		/// </summary>
		public bool IsRCType
		{
			get
			{
				if (ElemID == -1)
					return false;
				return HasSizeData && !HasSteelData;
			}
		}

		/// <summary>
		/// Steel type: steel data is present and size data is not, so an SRC unit is not S.
		/// </summary>
		public bool IsSType
		{
			get
			{
				if (ElemID == -1)
					return false;
				return HasSteelData && !HasSizeData;
			}
		}

		/// <summary>
		/// True only when size and steel data are both present; ElemID -1 always gives false.
		/// </summary>
		public bool IsSRCType
		{
			get
			{
				if (ElemID == -1)
					return false;
				return HasSizeData && HasSteelData;
			}
		}

		/// <summary>
		/// Requires a SIZE entry longer than one character in all three columns. A null in any
		/// column, a "-" placeholder, or a single character gives false. For example, L and M set
		/// to "300x600" with R left at "-" gives false.
		/// </summary>
		public bool HasSizeData
		{
			get
			{
				if (ElemID == -1)
					return false;
				if ((itemsL[BmList.SIZE] == null) || (itemsM[BmList.SIZE] == null) || (itemsR[BmList.SIZE] == null))
					return false;
				return (itemsL[BmList.SIZE].Length > 1) && (itemsM[BmList.SIZE].Length > 1) && (itemsR[BmList.SIZE].Length > 1);
			}
		}

		/// <summary>
		/// True when SHAPE is longer than one character in all three columns, or when SIZES is
		/// longer than one character in all three; the columns of the two rows are not mixed.
		/// </summary>
		public bool HasSteelData
		{
			get
			{
				if (ElemID == -1)
					return false;
				// The early return happens only when both the SHAPE row and the SIZES row contain
				// a null. Otherwise a remaining null goes through ?.Length, and the lifted
				// comparison null > 1 yields false. For example, SHAPE "H-400" in every column
				// with a null in SIZES still returns true through the first clause.
				if ((itemsL[BmList.SHAPE] == null) || (itemsM[BmList.SHAPE] == null) || (itemsR[BmList.SHAPE] == null))
					if ((itemsL[BmList.SIZES] == null) || (itemsM[BmList.SIZES] == null) || (itemsR[BmList.SIZES] == null))
						return false;
				return (itemsL[BmList.SHAPE]?.Length > 1) && (itemsM[BmList.SHAPE]?.Length > 1) && (itemsR[BmList.SHAPE]?.Length > 1)
						|| (itemsL[BmList.SIZES]?.Length > 1) && (itemsM[BmList.SIZES]?.Length > 1) && (itemsR[BmList.SIZES]?.Length > 1);
			}
		}

		/// <summary>
		/// Same all-three-columns, longer-than-one-character test as HasSizeData, applied to the
		/// CUTTING row.
		/// </summary>
		public bool HasRebarData
		{
			get
			{
				if (ElemID == -1)
					return false;
				if ((itemsL[BmList.CUTTING] == null) || (itemsM[BmList.CUTTING] == null) || (itemsR[BmList.CUTTING] == null))
					return false;
				return (itemsL[BmList.CUTTING].Length > 1) && (itemsM[BmList.CUTTING].Length > 1) && (itemsR[BmList.CUTTING].Length > 1);
			}
		}

		#endregion

		#region 교체

		/// <summary>
		/// Picks a layout and returns the width drawn. If every row has left equal to right, girder
		/// formats always use two columns with the name toggle on. Other formats use one column
		/// when middle also matches, and two otherwise. Any left/right difference gives three
		/// columns. For example, L = R but M different, on a non-girder format, draws left and
		/// middle side by side.
		/// </summary>
		public override double Draw(DrawLib.VCadDrawTool DA, RebarListFormat formatter, double x0, double y0)
        {
            if (IsLRSame())
            {
                if (formatter.IsGirder())
                {
                    return Draw2Cols(DA, formatter, x0, y0, true);
                }
                if (IsLMSame())
                    return Draw1Col(DA, formatter, x0, y0);
                else
                    return Draw2Cols(DA, formatter, x0, y0);
            }
            return Draw3Cols(DA, formatter, x0, y0, formatter.IsGirder());
        }
		#endregion

		#region 센트럴에서 불르던거
		/// <summary>
		/// Mirrors the non-girder choice in Draw: 1 when all columns match, 2 when only left and
		/// right match, and 3 otherwise. A caller can settle on a count first and pass it to
		/// DrawGirder.
		/// </summary>
		public int GetColumnNum()
		{
			if (IsLRSame())
			{
				if (IsLMSame())
				{
					return 1;
				}
				else
				{
					return 2;
				}
			}

			return 3;
		}
		#endregion

		/// <summary>
		/// Always passes true for the name toggle, so the name and section rows appear only when
		/// formatter.bDrawName is set. Any count other than 1 or 2 draws three columns.
		/// </summary>
		public double DrawGirder(DrawLib.VCadDrawTool DA, RebarListFormat formatter, double x0, double y0, int iUnitColNum)
		{
			if (1 == iUnitColNum)
			{
				return Draw1Col(DA, formatter, x0, y0, true);
			}
			if (2 == iUnitColNum)
			{
				return Draw2Cols(DA, formatter, x0, y0, true);
			}
			return Draw3Cols(DA, formatter, x0, y0, true);
		}
		/// <summary>
		/// Frame pass and text pass both start at the top edge, y0 + h, and step py down by each
		/// row's height in the same order and under the same format flags. Any row added to one
		/// pass must be added to the other, or the text will drift out of its cells. Returns pw,
		/// the width of one column.
		/// </summary>
		protected double Draw1Col(DrawLib.VCadDrawTool DA, RebarListFormat formatter, double x0, double y0, bool bToggleName = false)
        {
            double h = formatter.GetUnitHeight();
            double px = x0;
            double py = y0;
            double pw = formatter.GetWidth(2);
            py = y0 + h;

            L.DrawRectPolyLine(DA, x0, y0, pw, h, ListLayerEnum.LP01);

            // With bToggleName false, which is the default from Draw, the name and section rows
            // are always drawn; with it true they follow formatter.bDrawName.
            if (formatter.bDrawName || !bToggleName)
            {
                py -= formatter.GetHeight(BmList.NAME);
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(BmList.NAME), true);
                py -= formatter.GetHeight(BmList.SECTION);
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(BmList.SECTION), true);
            }

            // Marks the bottom of the header rows; for an empty unit the diagonal stroke runs from
            // the bottom-left corner up to this height.
            double _py = py;
            py -= formatter.GetHeight(BmList.CONCRETE);
            L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(BmList.CONCRETE), true);
            int grpCode = BmList.SIZE;
            if (formatter.bDrawSize)
            {
                py -= formatter.GetHeight(grpCode);
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true);
            }
            if (formatter.bDrawSteel)
            {
                grpCode = BmList.SHAPE;
                py -= formatter.GetHeight(grpCode);
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true);
                grpCode = BmList.SIZES;
                py -= formatter.GetHeight(grpCode);
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true);
            }
            if (formatter.bDrawRebar)
            {
                // Walks the codes from CUTTING to ORDERMARK as consecutive integers, so every
                // rebar row code must lie in that range in display order.
                for (grpCode = BmList.CUTTING; grpCode <= BmList.ORDERMARK; grpCode++)
                {
                    py -= formatter.GetHeight(grpCode);
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true);
                    // The ETC cell gets an extra vertical line only for a real element whose left
                    // ETC text is longer than one character.
                    if (grpCode == BmList.ETC && ElemID != -1 && itemsL[BmList.ETC]?.Length > 1)
                    {
                        double sep = px + formatter.GetHeight(grpCode);
                        // Switches to the LP01 line layer just for this separator and restores the
                        // previous layer right after, so the later cell drawing is not left on
                        // LP01.
                        L.AddLineLayer(DA, ListLayerEnum.LP01);
                        DA.DrawLine(sep, py, sep, py + formatter.GetHeight(grpCode));
                        DA.RestorePreviousLayerToActiveLayer();
                    }
                }
            }
            grpCode = BmList.UNIT;
            py -= formatter.GetHeight(grpCode);
            L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), false);

            // An empty unit is struck through with a diagonal across the body below the header,
            // while the frames stay in place.
            if (ElemID == -1)
            {
                L.DrawLine(DA, x0, y0, x0 + pw, _py);
            }

            // Rewinds to the top edge for the text pass, which must retrace the same row offsets
            // as the frame pass.
            py = y0 + h;
            if (formatter.bDrawName || !bToggleName)
            {
                py -= formatter.GetHeight(BmList.NAME);
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(BmList.NAME), name,
                    formatter.TextStyleNameMemb, formatter.HeightTxtMemb, ListLayerEnum.Text01);
                py -= formatter.GetHeight(BmList.SECTION);
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(BmList.SECTION), formatter.GetPosHeading(4),
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            }
            // An empty unit stops after its header text and reports the same width, so the units
            // beside it still line up.
            if (ElemID == -1)
            {
                return pw;
            }

            // With steel shown and rebar hidden, the section is centred vertically in the concrete
            // row. Otherwise it is placed formatter.HF below the bottom of the header rows.
            if (formatter.bDrawSteel && (!formatter.bDrawRebar))
            {
                RL.Instance.DrawBemSpanSection(DA, ElemID, RebarItemInfo.LEFT, px + pw * 0.5, py - formatter.GetHeight(BmList.CONCRETE) * 0.5, formatter.Scale * formatter.SecScale);
            }
            else
            {
                RL.Instance.DrawBemSpanSection(DA, ElemID, RebarItemInfo.LEFT, px + pw * 0.5, py - formatter.HF, formatter.Scale * formatter.SecScale);
            }

            // The concrete row gets an empty string; the section drawn above occupies this row.
            py -= formatter.GetHeight(BmList.CONCRETE);
            L.DrawCellText(DA, px, py, pw, formatter.GetHeight(BmList.CONCRETE), string.Empty,
                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text01);
            if (formatter.bDrawSize)
            {
                grpCode = BmList.SIZE;
                py -= formatter.GetHeight(grpCode);
                // One column shows only left values. Draw chooses this layout only when the three
                // columns match, so nothing is lost.
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            }
            if (formatter.bDrawSteel)
            {
                grpCode = BmList.SHAPE;
                py -= formatter.GetHeight(grpCode);
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                grpCode = BmList.SIZES;
                py -= formatter.GetHeight(grpCode);
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
            }
            if (formatter.bDrawRebar)
            {
                ListLayerEnum layerForName = ListLayerEnum.Text02;
                LineLayerStyle layerStyle = ParaManager.Instance.LineLayerStyle_List[(int)ListLayerEnum.Text02];
                string additionalTitle = string.Empty;

                for (grpCode = BmList.CUTTING; grpCode <= BmList.ORDERMARK; grpCode++)
                {
                    if (grpCode == ListUnit.BmList.ETC)
                    {
                        layerForName = ListLayerEnum.Text02;
                    }
                    else if (grpCode == ListUnit.BmList.ORDERMARK)
                    {
                        layerForName = ListLayerEnum.Text02;
                    }
                    py -= formatter.GetHeight(grpCode);
                    additionalTitle = (grpCode == BmList.ETC) ? itemsL[12] : string.Empty;
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode], additionalTitle,
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, layerForName);
                }
            }
            // The unit row always closes the block, whatever the format flags say.
            grpCode = BmList.UNIT;
            py -= formatter.GetHeight(grpCode);
            L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            return pw;
        }
        /// <summary>
        /// Draws the left and middle columns, each pw wide, and returns 2 * pw. A row the formatter
        /// marks as combinable, and whose left and middle values match, becomes one merged cell
        /// that spans both columns and shows the left value. Rebar rows are never merged here.
        /// </summary>
        protected double Draw2Cols(DrawLib.VCadDrawTool DA, RebarListFormat formatter, double x0, double y0, bool bToggleName = false)
        {
            double h = formatter.GetUnitHeight();
            double px = x0;
            double py = y0 + h;
            double pw = formatter.GetWidth(2);
            L.DrawRectPolyLine(DA, x0, y0, pw * 2, h, ListLayerEnum.LP01);

            if (formatter.bDrawName || !bToggleName)
            {
                py -= formatter.GetHeight(BmList.NAME);
                L.DrawCellFrame(DA, px, py, pw * 2, formatter.GetHeight(BmList.NAME), true);
                py -= formatter.GetHeight(BmList.SECTION);
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(BmList.SECTION), true, true);
                L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(BmList.SECTION), true);
            }

            double _py = py;
            py -= formatter.GetHeight(BmList.CONCRETE);
            L.DrawCellFrame(DA, px, py, pw * 2, formatter.GetHeight(BmList.CONCRETE), true);
            int grpCode = BmList.SIZE;
            if (formatter.bDrawSize)
            {
                py -= formatter.GetHeight(grpCode);
                // This merge test must match the one in the text pass for the same row; otherwise
                // a merged frame could receive two texts, or a split frame one.
                if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
                    L.DrawCellFrame(DA, px, py, pw * 2, formatter.GetHeight(grpCode), true);
                else
                {
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true);
                }
            }
            if (formatter.bDrawSteel)
            {
                grpCode = BmList.SHAPE;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
                    L.DrawCellFrame(DA, px, py, pw * 2, formatter.GetHeight(grpCode), true);
                else
                {
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true);
                }
                grpCode = BmList.SIZES;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
                    L.DrawCellFrame(DA, px, py, pw * 2, formatter.GetHeight(grpCode), true);
                else
                {
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true);
                }
            }
            if (formatter.bDrawRebar)
            {
                for (grpCode = BmList.CUTTING; grpCode <= BmList.ORDERMARK; grpCode++)
                {
                    py -= formatter.GetHeight(grpCode);
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true);
                    if (grpCode == BmList.ETC && ElemID != -1 && itemsL[BmList.ETC]?.Length > 1)
                    {
                        double sep = px + formatter.GetHeight(grpCode);
                        L.AddLineLayer(DA, ListLayerEnum.LP01);
                        DA.DrawLine(sep, py, sep, py + formatter.GetHeight(grpCode));
                        DA.DrawLine(sep + pw, py, sep + pw, py + formatter.GetHeight(grpCode));
                        DA.RestorePreviousLayerToActiveLayer();
                    }
                }
            }
            grpCode = BmList.UNIT;
            py -= formatter.GetHeight(grpCode);
            if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
                L.DrawCellFrame(DA, px, py, pw * 2, formatter.GetHeight(grpCode), false);
            else
            {
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), false, true);
                L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), false);
            }

            // Same diagonal as the one-column case, stretched across both columns.
            if (ElemID == -1)
            {
                L.DrawLine(DA, x0, y0, x0 + pw * 2, _py);
            }

            py = y0 + h;
            if (formatter.bDrawName || !bToggleName)
            {
                py -= formatter.GetHeight(BmList.NAME);
                L.DrawCellText(DA, px, py, pw * 2, formatter.GetHeight(BmList.NAME), name,
                    formatter.TextStyleNameMemb, formatter.HeightTxtMemb, ListLayerEnum.Text01);
                py -= formatter.GetHeight(BmList.SECTION);
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(BmList.SECTION), formatter.GetPosHeading(3),
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(BmList.SECTION), formatter.GetPosHeading(RebarItemInfo.MIDDLE),
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            }
            if (ElemID == -1)
            {
                return pw * 2;
            }

            // Sections are centred in each column at px + pw * 0.5 and px + pw * 1.5; for example,
            // pw = 30 gives x0 + 15 and x0 + 45.
            RL.Instance.DrawBemSpanSection(DA, ElemID, RebarItemInfo.LEFT, px + pw * 0.5, py - formatter.HF, formatter.Scale * formatter.SecScale);
            RL.Instance.DrawBemSpanSection(DA, ElemID, RebarItemInfo.MIDDLE, px + pw * 1.5, py - formatter.HF, formatter.Scale * formatter.SecScale);

            py -= formatter.GetHeight(BmList.CONCRETE);
            L.DrawCellText(DA, px, py, pw * 2, formatter.GetHeight(BmList.CONCRETE), string.Empty,
                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text01);
            if (formatter.bDrawSize)
            {
                grpCode = BmList.SIZE;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
                    L.DrawCellText(DA, px, py, pw * 2, formatter.GetHeight(grpCode), itemsL[grpCode],
                                                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                else
                {
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                                                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                    L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                                                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                }
            }
            if (formatter.bDrawSteel)
            {
                grpCode = BmList.SHAPE;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
                    L.DrawCellText(DA, px, py, pw * 2, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                else
                {
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                    L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                }
                grpCode = BmList.SIZES;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
                    L.DrawCellText(DA, px, py, pw * 2, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                else
                {
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                    L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                }
            }
            if (formatter.bDrawRebar)
            {
                ListLayerEnum layerForName = ListLayerEnum.Text02;
                LineLayerStyle layerStyle = ParaManager.Instance.LineLayerStyle_List[(int)ListLayerEnum.Text02];
                string additionalTitle = string.Empty;

                for (grpCode = BmList.CUTTING; grpCode <= BmList.ORDERMARK; grpCode++)
                {
                    if (grpCode == ListUnit.BmList.ETC)
                    {
                        layerForName = ListLayerEnum.Text02;
                    }
                    else if (grpCode == ListUnit.BmList.ORDERMARK)
                    {
                        layerForName = ListLayerEnum.Text02;
                    }
                    py -= formatter.GetHeight(grpCode);
                    // Each column's ETC cell takes its extra title from its own array, so left and
                    // middle can differ.
                    additionalTitle = (grpCode == BmList.ETC) ? itemsL[12] : string.Empty;
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode),
                        itemsL[grpCode], additionalTitle, formatter.TextStyleNameItem, formatter.HeightTxtItem, layerForName);
                    additionalTitle = (grpCode == BmList.ETC) ? itemsM[12] : string.Empty;
                    L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode),
                        itemsM[grpCode], additionalTitle, formatter.TextStyleNameItem, formatter.HeightTxtItem, layerForName);
                }
            }
            grpCode = BmList.UNIT;
            py -= formatter.GetHeight(grpCode);
            // A merged unit cell shows formatter.etcHeadings[MIDDLE] when all three columns are
            // fully identical, and otherwise shows the left value.
            if (formatter.IsCombine(grpCode) && IsLMSame(grpCode))
            {
                string strBlend = IsAllSame() ? formatter.etcHeadings[RebarItemInfo.MIDDLE] : itemsL[grpCode];
                L.DrawCellText(DA, px, py, pw * 2, formatter.GetHeight(grpCode), strBlend,
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            }
            else
            {
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            }
            return pw * 2;
        }
        /// <summary>
        /// Draws the left, middle and right columns and returns 3 * pw. A combinable row merges
        /// only when all three values match. The unit row also merges on beam formats, even when
        /// its values differ.
        /// </summary>
        protected double Draw3Cols(DrawLib.VCadDrawTool DA, RebarListFormat formatter, double x0, double y0, bool bToggleName = false)
        {
            double h = formatter.GetUnitHeight();
            double px = x0;
            double py = y0 + h;
            double pw = formatter.GetWidth(2);

            L.DrawRectPolyLine(DA, x0, y0, pw * 3, h, ListLayerEnum.LP01);

            if (formatter.bDrawName || !bToggleName)
            {
                py -= formatter.GetHeight(BmList.NAME);
                L.DrawCellFrame(DA, px, py, pw * 3, formatter.GetHeight(BmList.NAME), true);
                py -= formatter.GetHeight(BmList.SECTION);
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(BmList.SECTION), true, true);
                L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(BmList.SECTION), true, true);
                L.DrawCellFrame(DA, px + pw * 2, py, pw, formatter.GetHeight(BmList.SECTION), true);
            }

            double _py = py;
            py -= formatter.GetHeight(BmList.CONCRETE);
            L.DrawCellFrame(DA, px, py, pw * 3, formatter.GetHeight(BmList.CONCRETE), true);
            int grpCode = BmList.SIZE;
            if (formatter.bDrawSize)
            {
                py -= formatter.GetHeight(grpCode);
                // The three-way merge test is repeated in the text pass and must stay identical
                // there.
                if (formatter.IsCombine(grpCode) && IsAllSame(grpCode))
                    L.DrawCellFrame(DA, px, py, pw * 3, formatter.GetHeight(grpCode), true);
                else
                {
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), true);
                }
            }
            if (formatter.bDrawSteel)
            {
                grpCode = BmList.SHAPE;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsAllSame(grpCode))
                    L.DrawCellFrame(DA, px, py, pw * 3, formatter.GetHeight(grpCode), true);
                else
                {
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), true);
                }
                grpCode = BmList.SIZES;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsAllSame(grpCode))
                    L.DrawCellFrame(DA, px, py, pw * 3, formatter.GetHeight(grpCode), true);
                else
                {
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), true);
                }
            }
            if (formatter.bDrawRebar)
            {
                for (grpCode = BmList.CUTTING; grpCode <= BmList.ORDERMARK; grpCode++)
                {
                    py -= formatter.GetHeight(grpCode);
                    L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), true, true);
                    L.DrawCellFrame(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), true);
                    if (grpCode == BmList.ETC && ElemID != -1 && itemsL[BmList.ETC]?.Length > 1)
                    {
                        double sep = px + formatter.GetHeight(BmList.ETC);
                        L.AddLineLayer(DA, ListLayerEnum.LP01);
                        DA.DrawLine(sep, py, sep, py + formatter.GetHeight(BmList.ETC));
                        DA.DrawLine(sep + pw, py, sep + pw, py + formatter.GetHeight(BmList.ETC));
                        DA.DrawLine(sep + pw * 2, py, sep + pw * 2, py + formatter.GetHeight(BmList.ETC));
                        DA.RestorePreviousLayerToActiveLayer();
                    }
                }

            }
            grpCode = BmList.UNIT;
            py -= formatter.GetHeight(grpCode);
            // This frame condition pairs with the nested test on the unit text near the end;
            // changing one without the other misaligns the merged cell.
            if (formatter.IsCombine(grpCode) && (IsAllSame(grpCode) || formatter.IsBeam()))
                L.DrawCellFrame(DA, px, py, pw * 3, formatter.GetHeight(grpCode), false);
            else
            {
                L.DrawCellFrame(DA, px, py, pw, formatter.GetHeight(grpCode), false, true);
                L.DrawCellFrame(DA, px + pw, py, pw, formatter.GetHeight(grpCode), false, true);
                L.DrawCellFrame(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), false);
            }

            if (ElemID == -1)
            {            
                L.DrawLine(DA, x0, y0, x0 + pw * 3, _py);
            }

            py = y0 + h;
            if (formatter.bDrawName || !bToggleName)
            {
                py -= formatter.GetHeight(BmList.NAME);
                L.DrawCellText(DA, px, py, pw * 3, formatter.GetHeight(BmList.NAME), name,
                    formatter.TextStyleNameMemb, formatter.HeightTxtMemb, ListLayerEnum.Text01);
                py -= formatter.GetHeight(BmList.SECTION);
                // On girder formats, or when the unit value is the "-" placeholder, the header
                // uses the position heading. Otherwise it uses that column's unit value followed
                // by a suffix from formatter.etcHeadings.
                string strLeftHeading = (formatter.IsGirder() || "-".Equals(itemsL[BmList.UNIT])) ?
                    formatter.GetPosHeading(RebarItemInfo.LEFT) : itemsL[BmList.UNIT] + formatter.etcHeadings[RebarItemInfo.LEFT];
                string strRightHeading = (formatter.IsGirder() || "-".Equals(itemsR[BmList.UNIT])) ?
                    formatter.GetPosHeading(RebarItemInfo.RIGHT) : itemsR[BmList.UNIT] + formatter.etcHeadings[RebarItemInfo.LEFT];
                L.DrawCellText(DA, px, py, pw, formatter.GetHeight(BmList.SECTION), strLeftHeading,
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(BmList.SECTION), formatter.GetPosHeading(RebarItemInfo.MIDDLE),
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                L.DrawCellText(DA, px + pw * 2, py, pw, formatter.GetHeight(BmList.SECTION), strRightHeading,
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            }
            if (ElemID == -1)
            {
                return pw * 3;
            }

            // One section per column, centred at half, one and a half, and two and a half column
            // widths from px.
            RL.Instance.DrawBemSpanSection(DA, ElemID, RebarItemInfo.LEFT, px + pw * 0.5, py - formatter.HF, formatter.Scale * formatter.SecScale);
            RL.Instance.DrawBemSpanSection(DA, ElemID, RebarItemInfo.MIDDLE, px + pw * 1.5, py - formatter.HF, formatter.Scale * formatter.SecScale);
            RL.Instance.DrawBemSpanSection(DA, ElemID, RebarItemInfo.RIGHT, px + pw * 2.5, py - formatter.HF, formatter.Scale * formatter.SecScale);

            py -= formatter.GetHeight(BmList.CONCRETE);
            L.DrawCellText(DA, px, py, pw * 3, formatter.GetHeight(BmList.CONCRETE), string.Empty,
                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text01);
            if (formatter.bDrawSize)
            {
                grpCode = BmList.SIZE;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsAllSame(grpCode))
                    L.DrawCellText(DA, px, py, pw * 3, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                else
                {
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                    L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                    L.DrawCellText(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), itemsR[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                }
            }
            if (formatter.bDrawSteel)
            {
                grpCode = BmList.SHAPE;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsAllSame(grpCode))
                    L.DrawCellText(DA, px, py, pw * 3, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                else
                {
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                    L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                    L.DrawCellText(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), itemsR[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                }
                grpCode = BmList.SIZES;
                py -= formatter.GetHeight(grpCode);
                if (formatter.IsCombine(grpCode) && IsAllSame(grpCode))
                    L.DrawCellText(DA, px, py, pw * 3, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                else
                {
                    L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                    L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                    L.DrawCellText(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), itemsR[grpCode],
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text05);
                }
            }
            if (formatter.bDrawRebar)
            {
                ListLayerEnum layerForName = ListLayerEnum.Text02;
                LineLayerStyle layerStyle = ParaManager.Instance.LineLayerStyle_List[(int)ListLayerEnum.Text02];
                string additionalTitle = string.Empty;

                for (grpCode = BmList.CUTTING; grpCode <= BmList.ORDERMARK; grpCode++)
                {
                    if (grpCode == ListUnit.BmList.ETC)
                    {
                        layerForName = ListLayerEnum.Text02;
                    }
                    else if (grpCode == ListUnit.BmList.ORDERMARK)
                    {
                        layerForName = ListLayerEnum.Text02;
                    }
                    py -= formatter.GetHeight(grpCode);
                    // In this layout, rebar text is written only for codes the formatter reports
                    // as combinable; the frames for those rows were drawn above without that
                    // condition.
                    if (formatter.IsCombine(grpCode))
                    {
                        additionalTitle = (grpCode == BmList.ETC) ? itemsL[12] : string.Empty;
                        L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode],
                            additionalTitle, formatter.TextStyleNameItem, formatter.HeightTxtItem, layerForName);
                        additionalTitle = (grpCode == BmList.ETC) ? itemsM[12] : string.Empty;
                        L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                            additionalTitle, formatter.TextStyleNameItem, formatter.HeightTxtItem, layerForName);
                        additionalTitle = (grpCode == BmList.ETC) ? itemsR[12] : string.Empty;
                        L.DrawCellText(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), itemsR[grpCode],
                            additionalTitle, formatter.TextStyleNameItem, formatter.HeightTxtItem, layerForName);
                    }
                }
            }
            grpCode = BmList.UNIT;
            py -= formatter.GetHeight(grpCode);
            if (formatter.IsCombine(grpCode))
            {
                // The merged unit cell shows the middle value by default. A girder format replaces
                // it with etcHeadings[MIDDLE] when all columns are fully equal, or with
                // etcHeadings[RIGHT] when only left and right are equal. This branch returns
                // early, so the split cells below are skipped.
                if (IsAllSame(grpCode) || formatter.IsBeam())
                {
                    string strBlend = itemsM[grpCode];
                    if (formatter.IsGirder())
                    {
                        if (IsAllSame())
                        {
                            strBlend = formatter.etcHeadings[RebarItemInfo.MIDDLE];
                        }
                        else if (IsLRSame())
                        {
                            strBlend = formatter.etcHeadings[RebarItemInfo.RIGHT];
                        }
                    }
                    L.DrawCellText(DA, px, py, pw * 3, formatter.GetHeight(grpCode), strBlend,
                        formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
                    return pw * 3;
                }
            }
            // Reached when the unit row is not combinable, or when it is combinable but neither
            // the equality nor the beam condition holds. The outer values get a heading suffix,
            // and the middle is shown as stored.
            L.DrawCellText(DA, px, py, pw, formatter.GetHeight(grpCode), itemsL[grpCode] + formatter.etcHeadings[RebarItemInfo.LEFT],
                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            L.DrawCellText(DA, px + pw, py, pw, formatter.GetHeight(grpCode), itemsM[grpCode],
                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            L.DrawCellText(DA, px + pw * 2, py, pw, formatter.GetHeight(grpCode), itemsR[grpCode] + formatter.etcHeadings[RebarItemInfo.LEFT],
                formatter.TextStyleNameItem, formatter.HeightTxtItem, ListLayerEnum.Text02);
            return pw * 3;
        }

        /// <summary>
        /// Compares every row with string.Compare and stops at the first difference. Two nulls
        /// count as equal, and null against text counts as different. The comparison is
        /// culture-sensitive rather than ordinal.
        /// </summary>
        public bool IsLRSame()
        {
            for (int z = 0; z < row; z++)
            {
                if (string.Compare(itemsL[z], itemsR[z]) != 0)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Same whole-column test as IsLRSame, applied to left against middle.
        /// </summary>
        public bool IsLMSame()
        {
            for (int z = 0; z < row; z++)
            {
                if (string.Compare(itemsL[z], itemsM[z]) != 0)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Left = right and left = middle together imply that all three columns are equal in every
        /// row.
        /// </summary>
        public bool IsAllSame()
        {
            return IsLRSame() && IsLMSame();
        }
        /// <summary>
        /// True as soon as left and right differ in any row, whatever the middle column holds.
        /// </summary>
        public bool IsAllDef() 
        {
            return !IsLRSame();
        }

        /// <summary>
        /// Single-row form with no bounds check: an index outside 0..row-1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected bool IsLRSame(int index)
        {
            return string.Compare(itemsL[index], itemsR[index]) == 0;
        }
        protected bool IsLMSame(int index)
        {
            return string.Compare(itemsL[index], itemsM[index]) == 0;
        }
        /// <summary>
        /// All three columns agree in one row; the drawing code uses this to decide three-way
        /// merges.
        /// </summary>
        protected bool IsAllSame(int index)
        {
            return IsLRSame(index) && IsLMSame(index);
        }
    }
}
