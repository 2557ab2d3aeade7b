/*
 * Works out and draws the heading block of rebar list tables for columns, girders, beams, walls,
 * footings, braces and slabs. One Xfer*Params method configures the instance for one element type.
 * It sets the type, the row and column counts and the heading texts, registers text styles on the
 * VCadDrawTool, fills unscaled row heights h_ and widths w_ from the ParaManager list styles, and
 * then calls SetScale to build the scaled arrays h and w. The matching Draw*Heading method then
 * reads those arrays, the heading texts and the bDraw* flags, stacking cells downward through a
 * ref y cursor or moving right along x. The bDrawBot/bDrawRight pair set by SetDrawFrameOption is
 * state shared by every cell drawn after it. GetUnitHeight, GetUnitTotalHeight and GetWidthAll
 * subtract hidden rows or columns so the outer rectangle matches the cells actually drawn.
 */
using System;
using System.Collections.Generic;
using NORBEVIA.Resource;

using DrawLib;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Settings;

using Rebar = NORBEVIA.RebarList.RebarColumn;

namespace NORBEVIA.RebarList
{
	/// <summary>
	/// Holds the layout of one element type at a time: each Xfer call replaces the arrays, counts
	/// and headings, so the instance reflects the last configured type until the next Xfer call.
	/// </summary>
	public class RebarListFormat
	{
		/// <summary>
		/// Set only by the Xfer methods to a Rebar.TYPE value and read back through ElemType by the
		/// height switches below.
		/// </summary>
		protected int type;	// 0: Column, 1: Girder, 2: Beam, 3: Wall, 4:Footing

		// default dimension
		protected double[] w_;
		/// <summary>
		/// Number of entries used in w_ and w; GetWidth and SetWidth reject indices at or above it.
		/// </summary>
		protected int numCol;
		/// <summary>
		/// Unscaled row heights; for column and brace this array is one longer than numRow, but
		/// GetHeight and SetScale only touch indices below numRow.
		/// </summary>
		protected double[] h_;
		/// <summary>
		/// Number of rows in use; GetHeight returns 0 for any index outside 0..numRow-1.
		/// </summary>
		protected int numRow;

		// scaled dimension
		protected double[] w;
		/// <summary>
		/// Scaled row heights: SetScale rebuilds every entry as h_[i] * scale, so a SetHeight
		/// override lasts only until the next SetScale.
		/// </summary>
		protected double[] h;
		/// <summary>
		/// The *Us text heights are the unscaled style heights stored by SetTextStyles; SetScale
		/// multiplies them into the scaled fields below.
		/// </summary>
		protected double hTxtItemUs;	// default 
		protected double hTxtDrawUs;	// default1
		protected double hTxtMembUs;	// default2
		protected double hTxtFlrUs;		// default
		/// <summary>
		/// Only the column, beam and brace setups assign this from the style's F; the wall, footing
		/// and slab setups keep whatever value it already had.
		/// </summary>
		protected double hF_;	// default font height for title(CX or GX) of each access
		//
		protected double hTxtItem;	// scaled
		protected double hTxtDraw;	// scaled
		protected double hTxtMemb;	// scaled
		protected double hTxtFlr;	// scaled
		protected double hF;	// scaled font height for title(CX or GX) of each access
		//
		protected string strTxtStyleNameItem;
		/// <summary>
		/// Style names registered with AddTextStyle in SetTextStyles; the draw methods pass these
		/// names so heading text uses the registered styles.
		/// </summary>
		protected string strTxtStyleNameMemb;
		protected string strTxtStyleNameDraw;
		protected string strTxtStyleNameFlr;
		protected string strTxtStyleNameNote;
		//
		protected double scale;	// dScale*dSecScale
		/// <summary>
		/// Stored only by the column, beam/girder and brace setups and exposed through SecScale;
		/// nothing in this class computes with it.
		/// </summary>
		protected double secScale;	// dSecScale
		//
		// draw option
		protected bool bDrawName_;
		/// <summary>
		/// These flags are set through the bDraw* properties and decide both which rows or columns
		/// the height/width sums subtract and which heading cells the draw methods emit, so both
		/// sides stay in step.
		/// </summary>
		protected bool bDrawSize_;
		protected bool bDrawSteel_;
		protected bool bDrawRebar_;
		protected bool bDrawOneSect_;
		/// <summary>
		/// When set, and the column or brace is not drawn as one section, the position cell shows
		/// two lines: the ALL heading and the ALL_SECT heading in parentheses.
		/// </summary>
		protected bool bHasSameSect_;
		protected bool bDrawOpenningWall_;
		protected bool bDrawEndPart_;
		protected bool bDrawNumLay_;
		protected bool bDrawJointPart_;
		/// <summary>
		/// Only the column code reads this: it keeps the ENDREBAR row in the unit height and draws
		/// its heading cell last.
		/// </summary>
		protected bool _drawEndRebar;

		/// <summary>
		/// For column, beam and brace the texts are indexed by row and begin with an empty entry at
		/// index 0 so row numbers line up; for wall, footing and slab they are indexed by column.
		/// </summary>
		protected string[] headings;
		/// <summary>
		/// Public list of extra texts; no method of this class reads it.
		/// </summary>
		public string[] etcHeadings =
		{
			TC._K("MEMB_LIST_ENDPART") ,
			TC._K("MEMB_LIST_ALLSECTUNIFORM"),
			TC._K("MEMB_LIST_ENDPARTUNIFORM"),
		};

		/// <summary>
		/// Indexed by COL_POS values; GetPosHeading returns null for an index outside the five
		/// entries.
		/// </summary>
		protected string[] posHeadings = {
											TC._K("RL_LEFT")	//(0)
											,TC._K("RL_CENTER")	//(1)
											,TC._K("RL_RIGHT")	//(2)
											,TC._K("RL_END")	//(3)
											,TC._K("RL_ALL")	// (4)
		};

		/// <summary>
		/// Distance below the drawing cursor at which the column and brace headings draw the
		/// separator line before their second stacked section.
		/// </summary>
		public double splitGap = 10;	//Gap between left and right.	// Present Only in GIRDER or BEAM

		/// <summary>
		/// Passed with bDrawRight to ListUnit.DrawCellFrame for every heading cell; the draw
		/// methods change both through SetDrawFrameOption between groups of cells.
		/// </summary>
		protected bool bDrawBot;	// false: 오른쪽, true: 아래쪽
		protected bool bDrawRight;

		/// <summary>
		/// When true a multi-floor range is written as start, tilde text, end; when false the floor
		/// names are packed into lines that fit the left column width.
		/// </summary>
		public bool bFloorOmittedExpression = true;	// 내화 후 엑셀보고서에서 false로...

		/// <summary>
		/// Allocated only by XferBeamParams (and so also for girders), with one entry per row;
		/// IsCombine reads it.
		/// </summary>
		protected bool[] combines;

		/// <summary>
		/// Counts start at zero so the index guards in GetHeight, GetWidth, SetHeight and SetWidth
		/// treat every index as out of range; the arrays stay null until an Xfer call.
		/// </summary>
		public RebarListFormat()
		{
			numRow = 0;
			numCol = 0;
		}

		/// <summary>
		/// Rebuilds all scaled sizes from the unscaled ones. A zero or negative scale is ignored
		/// and the previous values stay. Example: h_[1] = 12 and dScale = 2 give h[1] = 24, and a
		/// text height of 2.5 becomes 5.
		/// </summary>
		public void SetScale(double dScale)
		{
			if (dScale <= 0.0)
				return;
			scale = dScale;

			// The loops stop at numRow and numCol, so the extra slot in the column and brace
			// height arrays stays 0.
			for (int i = 0; i < numRow; i++)
				h[i] = h_[i] * scale;
			for (int i = 0; i < numCol; i++)
				w[i] = w_[i] * scale;

			hTxtItem = hTxtItemUs * scale;
			hTxtDraw = hTxtDrawUs * scale;
			hTxtMemb = hTxtMembUs * scale;
			hTxtFlr  = hTxtFlrUs * scale;
			
			hF = hF_ * scale;
		}

		/// <summary>
		/// Overrides one scaled row height; an out-of-range row is silently ignored and the
		/// unscaled h_ value is untouched.
		/// </summary>
		public void SetHeight(int iRow, double height)
		{
			if (iRow >= numRow || iRow < 0)
				return;

			h[iRow] = height;
		}

		/// <summary>
		/// Same as SetHeight but for one scaled column width.
		/// </summary>
		public void SetWidth(int iCol, double width)
		{
			if (iCol >= numCol || iCol < 0)
				return;

			w[iCol] = width;
		}

		/// <summary>
		/// Returns the height of the item rows below the title row: it sums h[1..numRow-1] and
		/// then, for each hidden feature, subtracts that feature's rows for the current element
		/// type. Example: a column with rows summing to 200 and a size row of 10 gives 190 when
		/// bDrawSize is false. A brace keeps its name row whatever bDrawName is, which matches
		/// DrawBraceHeading drawing that row unconditionally.
		/// </summary>
		public double GetUnitHeight()
		{
			// 단위 높이 계산
			double hTotal = 0;
			// Starting at 1 leaves row 0, the title row sized from style D and the draw text
			// height, out of the unit.
			for (int i = 1; i < numRow; i++)
				hTotal += h[i];

			if (!bDrawSize)
			{
				switch (this.ElemType)
				{
					case (int)Rebar.TYPE.COL:
					case (int)Rebar.TYPE.BRC:
						hTotal -= GetHeight((int)COL_ROW.SIZE);
						break;
					case (int)Rebar.TYPE.GIR:
					case (int)Rebar.TYPE.BEAM:
						hTotal -= GetHeight((int)GRD_ROW.SIZE);
						break;	
					default:
						break;
				}
			}
			if (!bDrawSteel)
			{
				switch (this.ElemType)
				{
					case (int)Rebar.TYPE.COL:
					case (int)Rebar.TYPE.BRC:
						hTotal -= GetHeight((int)COL_ROW.STEELX) + GetHeight((int)COL_ROW.STEELY);
						break;
					case (int)Rebar.TYPE.GIR:
					case (int)Rebar.TYPE.BEAM:
						hTotal -= GetHeight((int)GRD_ROW.STEELX) + GetHeight((int)GRD_ROW.STEELY);
						break;	
					default:
						break;
				}
			}
			// The hidden rebar rows differ per type: the column also drops cover and hoop-head
			// rows, the brace uses its own BRC_ROW indices, and girder and beam drop the top,
			// bottom, stirrup and side rows.
			if (!bDrawRebar)
			{
				switch (this.ElemType)
				{
					case (int)Rebar.TYPE.COL:
						hTotal -= GetHeight((int)COL_ROW.COVER) + GetHeight((int)COL_ROW.MAIN) + GetHeight((int)COL_ROW.HOOP_HEAD) + 
							GetHeight((int)COL_ROW.HOOP_END) + GetHeight((int)COL_ROW.HOOP_CENT);
						break;
					case (int)Rebar.TYPE.BRC:
						hTotal -= GetHeight((int)BRC_ROW.MAIN) +
							GetHeight((int)BRC_ROW.HOOP_END) + GetHeight((int)BRC_ROW.HOOP_CENT);
						break;
					case (int)Rebar.TYPE.GIR:
					case (int)Rebar.TYPE.BEAM: 
						hTotal -= GetHeight((int)GRD_ROW.MAINTOP) + GetHeight((int)GRD_ROW.MAINBOT) + 
							GetHeight((int)GRD_ROW.STIR) + GetHeight((int)GRD_ROW.SIDE);
						break;
					default:
						break;
				}
			}
			if (!bDrawName)
			{
				switch (this.ElemType)
				{
					case (int)Rebar.TYPE.COL:
						hTotal -= GetHeight((int)COL_ROW.NAME);
						break;
					case (int)Rebar.TYPE.GIR:
					case (int)Rebar.TYPE.BEAM:
						// Girder and beam drop both the name and the position row, because
						// DrawGirderHeading and DrawBeamHeading draw them as a pair.
						hTotal -= GetHeight((int)GRD_ROW.NAME) + GetHeight((int)GRD_ROW.POS);
						break;	
					default:
						break;
				}
			}
			// Only the column has an end-rebar row to remove; the girder and beam cases leave the
			// sum unchanged.
			if (!DrawEndRebar)
			{
				switch (this.ElemType)
				{
					case (int)Rebar.TYPE.COL:
						hTotal -= GetHeight((int)COL_ROW.ENDREBAR);
						break;
					case (int)Rebar.TYPE.GIR:
						break;
					case (int)Rebar.TYPE.BEAM: 
						break;	
					default:
						break;
				}
			}
			return hTotal;
		}

		/// <summary>
		/// Turns the unit height into the height actually drawn for types shown as two stacked
		/// sections; girders and every type without a case return GetUnitHeight unchanged.
		/// </summary>
		public double GetUnitTotalHeight()
		{
			// 실제로 그리는 단위의 높이 계산
			double hUnit = GetUnitHeight();
			switch (this.ElemType)
			{
				case (int)Rebar.TYPE.COL:
					// For columns not drawn as one section, two stacked sections are laid out, so
					// the unit height is doubled. Example: a unit of 100 becomes 200, then the
					// repeated name row and, without joint parts, the skipped hoop-head row are
					// subtracted.
					if (!bDrawOneSect)
						hUnit *= 2.0;
					if (bDrawName && !bDrawOneSect)
						hUnit -= GetHeight((int)COL_ROW.NAME);
					// When joint parts are hidden, the hoop-head row that is skipped during
					// drawing is subtracted.
					if (bDrawRebar && !bDrawJointPart)
						hUnit -= GetHeight((int)COL_ROW.HOOP_HEAD);
					break;
				case (int)Rebar.TYPE.GIR:
					break;
				// A brace not drawn as one section repeats every row except the name. Example: a
				// unit of 100 with a name row of 10 gives 100 + 90 = 190.
				case (int)Rebar.TYPE.BRC:
					if (!bDrawOneSect)
						hUnit += hUnit - GetHeight((int)COL_ROW.NAME);
					break;
			}
			return hUnit;
		}

		/// <summary>
		/// Returns 0 for an invalid index, so callers can add optional columns without checking
		/// them first.
		/// </summary>
		public double GetWidth(int iCol)
		{
			if (iCol >= numCol || iCol < 0)
				return 0.0;

			return w[iCol];
		}

		/// <summary>
		/// Sums every scaled width and, for walls only, removes hidden columns. Grouping method 0
		/// uses the WALL_COL column set; any other value uses the _2 set, which is the only one
		/// that has a NUMLAY column to remove. Example: with 9 columns of 20, hiding openings
		/// removes three columns, so 180 becomes 120.
		/// </summary>
		public double GetWidthAll()
		{
			// 전체 넓이 계산
			double wTotal = 0;
			for (int i = 0; i < numCol; i++)
				wTotal += GetWidth(i);

			// Non-wall types return the plain sum of all columns.
			if ((int)Rebar.TYPE.WALL == this.ElemType)
			{
				if (0 == ParaManager.Instance.WallCode.WallGroupingMethod)
				{
					if (!bDrawOpenningWall)
						wTotal -= GetWidth((int)WALL_COL.LEFTOPEN) + GetWidth((int)WALL_COL.MIDOPEN) + 
							GetWidth((int)WALL_COL.RIGHTOPEN);
					if (!bDrawEndPart)
						wTotal -= GetWidth((int)WALL_COL.ENDPART);
				}
				else
				{
					if (!bDrawOpenningWall)
						wTotal -= GetWidth((int)WALL_COL.LEFTOPEN_2) + GetWidth((int)WALL_COL.MIDOPEN_2) + 
							GetWidth((int)WALL_COL.RIGHTOPEN_2);
					if (!bDrawEndPart)
						wTotal -= GetWidth((int)WALL_COL.ENDPART_2);
					if (!bDrawNumLay)
						wTotal -= GetWidth((int)WALL_COL.NUMLAY);
				}
			}

			return wTotal;
		}

		/// <summary>
		/// An out-of-range row gives 0. The cell helpers skip anything of height 0 or less, so such
		/// a row draws nothing and leaves the cursor where it was.
		/// </summary>
		public double GetHeight(int iRow)
		{
			if (iRow >= numRow || iRow < 0)
				return 0.0;

			return h[iRow];
		}

		/// <summary>
		/// GetLength(0) is the array's length, so indices 0..4 are accepted.
		/// </summary>
		public string GetPosHeading(int i)
		{
			if (i >= posHeadings.GetLength(0) || i < 0)
				return null;

			return posHeadings[i];
		}

		/// <summary>
		/// Returns whether a row is marked to be joined with its neighbours; out-of-range rows give
		/// false.
		/// </summary>
		public bool IsCombine(int iRow)
		{	// 인접한 Row들을 결합할 것인지...
			if (iRow >= numRow || iRow < 0)
				return false;

			return combines[iRow];
		}

		/// <summary>
		/// Configures 13 rows and 3 columns for the column list. SetTextStyles runs before the
		/// heights are filled because rows 0, 1 and 3 onward use the unscaled text heights it
		/// stores. Example: E = 2 and an item text of 3 give hh = 7, so the hoop rows are 14, the
		/// end-rebar row is 21 and the other body rows are 7.
		/// </summary>
		public bool XferColumnParams(VCadDrawTool DA, double dScale, double dSecScale)
		{
			type = (int)Rebar.TYPE.COL;

			// 열주근 형상부 치수 읽어 오기
			numRow = 13;
			numCol = 3;
            // Fourteen texts for thirteen rows: the empty first entry aligns the others with the
            // COL_ROW indices.
            headings = new string[] { "", TC._K ("RL_NAME"), TC._K("RL_SECTION"), TC._K("RL_COVER"),
							TC._K("RL_SIZE_COL"), TC._K("RL_STEELX"), TC._K("RL_STEELY"),TC._K("RL_MAINREBAR_COL"), 
							TC._K("RL_HOOP_HEAD_COL"), TC._K("RL_HOOP_END"), TC._K("RL_HOOP_CENT"), 
							TC._K("RL_NOTE"), TC._K("RL_ENDREBAR"), TC._K("RL_STEEL")};

			// One slot longer than numRow; SetScale and GetHeight never reach the last slot.
			h_ = new double[numRow + 1];
			h = new double[numRow + 1];
			w_ = new double[numCol];
			w = new double[numCol];

			SetTextStyles(DA, dScale);

			// 형상 부담
			h_[0] = 2 * ParaManager.Instance.ColumnListStyle.D + hTxtDrawUs;
			// Row 1 is padded by 2E around the taller of the item and member text, so the larger
			// font always fits.
			h_[1] = 2 * ParaManager.Instance.ColumnListStyle.E + Math.Max(hTxtItemUs, hTxtMembUs);
			// Row 2 has the fixed height G from the style and does not depend on text size.
			h_[2] = ParaManager.Instance.ColumnListStyle.G;
			double hh = 2 * ParaManager.Instance.ColumnListStyle.E + hTxtItemUs;
			for (int i = 3; i < numRow; i++)
			{
				// The range test relies on HOOP_HEAD through HOOP_CENT being consecutive in
				// COL_ROW; each of those rows gets double height.
				if (i >= (int)COL_ROW.HOOP_HEAD && i <= (int)COL_ROW.HOOP_CENT)
					h_[i] = hh * 2;
				else if (i == (int)COL_ROW.ENDREBAR)
					h_[i] = hh * 3;
				else
					h_[i] = hh;
			}
			w_[0] = ParaManager.Instance.ColumnListStyle.A;
			w_[1] = ParaManager.Instance.ColumnListStyle.B;
			w_[2] = ParaManager.Instance.ColumnListStyle.C;
			hF_	= ParaManager.Instance.ColumnListStyle.F;

			// SetScale comes last so the scaled arrays are built from the defaults just filled in.
			this.secScale = dSecScale;
			SetScale(dScale);
			return true;
		}

		/// <summary>
		/// Registers five list text styles on the VCadDrawTool with heights multiplied by dScale,
		/// and keeps their names for the draw methods. The stored *Us heights stay unscaled because
		/// SetScale applies scale later. Example: a style height of 2.5 with dScale 100 is
		/// registered as 250, and hTxtItem becomes 250 only after SetScale(100). The note style's
		/// height is registered but not stored in any field.
		/// </summary>
		private void SetTextStyles(VCadDrawTool DA, double dScale)
		{
			TextStyle gapDraw = ParaManager.Instance.TextStyle_List[(int)TextStyle_List.DXF_INDEX.RL_FUNCTION];
			TextStyle gapMemb = ParaManager.Instance.TextStyle_List[(int)TextStyle_List.DXF_INDEX.RL_SIZE];
			TextStyle gapItem = ParaManager.Instance.TextStyle_List[(int)TextStyle_List.DXF_INDEX.RL_SIZE_VALUE];
			TextStyle gapFlr = ParaManager.Instance.TextStyle_List[(int)TextStyle_List.DXF_INDEX.RL_FLOOR];
			TextStyle gapRemark = ParaManager.Instance.TextStyle_List[(int)TextStyle_List.DXF_INDEX.RL_SPC_NOTE];

			DA.AddTextStyle(gapDraw.Name, gapDraw.Font, gapDraw.Height * dScale, gapDraw.Underline, gapDraw.Bold, gapDraw.Italic);
			DA.AddTextStyle(gapMemb.Name, gapMemb.Font, gapMemb.Height * dScale, gapMemb.Underline, gapMemb.Bold, gapMemb.Italic);
			DA.AddTextStyle(gapItem.Name, gapItem.Font, gapItem.Height * dScale, gapItem.Underline, gapItem.Bold, gapItem.Italic);
			DA.AddTextStyle(gapFlr.Name, gapFlr.Font, gapFlr.Height * dScale, gapFlr.Underline, gapFlr.Bold, gapFlr.Italic);
			DA.AddTextStyle(gapRemark.Name, gapRemark.Font, gapRemark.Height * dScale, gapRemark.Underline, gapRemark.Bold, gapRemark.Italic);

			strTxtStyleNameDraw = gapDraw.Name;
			strTxtStyleNameMemb = gapMemb.Name;
			strTxtStyleNameItem = gapItem.Name;
			strTxtStyleNameFlr = gapFlr.Name;
			strTxtStyleNameNote = gapRemark.Name;

			hTxtDrawUs = gapDraw.Height;
			hTxtMembUs = gapMemb.Height;
			hTxtItemUs = gapItem.Height;
			hTxtFlrUs = gapFlr.Height;
		}

		/// <summary>
		/// Reuses the whole beam setup and then changes only the type, so IsGirder becomes true
		/// while the rows, widths and headings stay those of the beam.
		/// </summary>
		public bool XferGirderParams(VCadDrawTool DA, double dScale, double dSecScale)
		{
			if (!XferBeamParams(DA, dScale, dSecScale))
				return false;

			// for Further Differentiation
			type = (int)Rebar.TYPE.GIR;

			return true;
		}

		/// <summary>
		/// Configures 12 rows and 5 columns; headings and combines both follow GRD_ROW order, with
		/// an empty heading at index 0.
		/// </summary>
		public bool XferBeamParams(VCadDrawTool DA, double dScale, double dSecScale)
		{
			type = (int)Rebar.TYPE.BEAM;
			// 형상부 치수 읽어 오기
			numRow = 12;
			numCol = 5;
            headings = new string[] { "", TC._K("RL_NAME"), TC._K("RL_POSITION"), TC._K("RL_SECTION"),
						TC._K("RL_SIZE_BEAM"), TC._K("RL_STEELX"), TC._K("RL_STEELY"), TC._K("RL_TOPREBAR"), 
						TC._K("RL_BTMREBAR"), TC._K("RL_STIRRUP"), TC._K("RL_SIDEBAR"), TC._K("RL_NOTE") };

			// One flag per row: rows 0 to 2 are not joined and rows 3 onward are.
			combines = new bool[] { false, false, false, true, true, true, 
				true, true, true, true, true, true };

			h_ = new double[numRow];
			h = new double[numRow];
			w_ = new double[numCol];
			w = new double[numCol];

			SetTextStyles(DA, dScale);
			// 형상 부담
			h_[0] = 2 * ParaManager.Instance.BeamListStyle.D + hTxtDrawUs;
			h_[1] = 2 * ParaManager.Instance.BeamListStyle.E + Math.Max(hTxtMembUs, hTxtItemUs);
			// Row 2 and the body rows share hh, built from the column style's E plus the item text
			// height.
			double hh = 2 * ParaManager.Instance.ColumnListStyle.E + hTxtItemUs;
			h_[2] = hh;
			// Row 3 takes the beam style's fixed height G.
			h_[3] = ParaManager.Instance.BeamListStyle.G;
			for (int i = 4; i < numRow; i++)
			{
				// The stirrup row gets double height; every other body row gets hh.
				if (i == (int)GRD_ROW.STIR)
					h_[i] = hh * 2;
				else
					h_[i] = hh;
			}
			hF_ = ParaManager.Instance.BeamListStyle.F;
			w_[0] = ParaManager.Instance.BeamListStyle.A;
			w_[1] = ParaManager.Instance.BeamListStyle.B;
			// Columns 2 to 4 all take the beam style's width C.
			w_[2] = ParaManager.Instance.BeamListStyle.C;
			w_[3] = ParaManager.Instance.BeamListStyle.C;
			w_[4] = ParaManager.Instance.BeamListStyle.C;
			this.secScale = dSecScale;
			SetScale(dScale);
			return true;
		}

		/// <summary>
		/// Configures 4 rows and either 9 columns (grouping method 0) or 11 columns (any other
		/// method), with headings indexed by column. The thickness heading gets a ",(unit)" suffix,
		/// and the comma makes the plain DrawHeadingCell split it into a second line that shows the
		/// lower-cased length unit.
		/// </summary>
		public bool XferWallParams(VCadDrawTool DA, double dScale)
		{
			type = (int)Rebar.TYPE.WALL;

			// 벽철근 형상부 치수 읽어 오기
			numRow = 4;
            // Built from the current length unit's name in lower case, wrapped in parentheses and
            // preceded by a comma so that it can be split into a line of its own.
            string unit = string.Format(",({0})", ParaManager.Instance.GetCurrentUnitLength().ToString().ToLower());
			numCol = ParaManager.Instance.WallCode.WallGroupingMethod == 0 ? 9 : 11;
			if (0 == ParaManager.Instance.WallCode.WallGroupingMethod)
			{
				headings = new string[] { TC._K("RL_NAME"),TC._K("RL_THICK") + unit, TC._K("RL_TYPE"),
							TC._K("RL_VERBAR"), TC._K("RL_HORBAR"),TC._K("RL_VERBAR"),TC._K("RL_HORBAR"), TC._K("RL_SKEWBAR"),
							TC._K("RL_ENDPART")};
			}
			else
			{
				headings = new string[] { TC._K("RL_FLOOR"),TC._K("RL_THICK") + unit,
										TC._K("fc,(N/mm^{2})"), TC._K("fy,(N/mm^{2})"),
							TC._K("RL_VERBAR"), TC._K("RL_HORBAR"),TC._K("RL_VERBAR"),TC._K("RL_HORBAR"), TC._K("RL_SKEWBAR"),
							TC._K("RL_ENDPART"), TC._K("RL_NUMLAY")};
			}

			h_ = new double[numRow];
			h = new double[numRow];
			w_ = new double[numCol];
			w = new double[numCol];

			SetTextStyles(DA, dScale);

			// Row 0 is padded by 2E around the draw text; every other row copies row 1 (2F plus
			// the item text height).
			h_[0] = 2 * ParaManager.Instance.WallListStyle.E + hTxtDrawUs;
			h_[1] = 2 * ParaManager.Instance.WallListStyle.F + hTxtItemUs;
			for (int i = 2; i < numRow; i++)
			{
				h_[i] = h_[1];
			}

			if (0 == ParaManager.Instance.WallCode.WallGroupingMethod)
			{
				w_[0] = ParaManager.Instance.WallListStyle.A;
				w_[1] = ParaManager.Instance.WallListStyle.A;
				w_[2] = ParaManager.Instance.WallListStyle.B;
				w_[3] = ParaManager.Instance.WallListStyle.C;
				w_[4] = ParaManager.Instance.WallListStyle.C;
				w_[5] = ParaManager.Instance.WallListStyle.D;
				w_[6] = ParaManager.Instance.WallListStyle.D;
				w_[7] = ParaManager.Instance.WallListStyle.D;
				w_[8] = ParaManager.Instance.WallListStyle.D;
			}
			else
			{
				w_[0] = ParaManager.Instance.WallListStyle.A;
				w_[1] = ParaManager.Instance.WallListStyle.A;
				w_[2] = ParaManager.Instance.WallListStyle.B;
				w_[3] = ParaManager.Instance.WallListStyle.B;
				w_[4] = ParaManager.Instance.WallListStyle.C;
				w_[5] = ParaManager.Instance.WallListStyle.C;
				w_[6] = ParaManager.Instance.WallListStyle.D;
				w_[7] = ParaManager.Instance.WallListStyle.D;
				w_[8] = ParaManager.Instance.WallListStyle.D;
				w_[9] = ParaManager.Instance.WallListStyle.D;
				w_[10] = ParaManager.Instance.WallListStyle.D;
			}
			// Walls, footings and slabs leave secScale unchanged.
			SetScale(dScale);

			return true;
		}
		
		/// <summary>
		/// Configures 5 rows and 7 columns for isolated footings; rows 1 to 4 share one height and
		/// the headings are indexed by column.
		/// </summary>
		public bool XferFootingParams(VCadDrawTool DA, double dScale)
		{
			type = (int)Rebar.TYPE.ISO_FOOTING;

			// Column 2 reuses width A and the last two columns use width D.
			numRow = 5;
			numCol = 7;
			headings = new string[] { TC._K("RL_NAME"),TC._K("RL_FOOTING_SIZE"),
									TC._K("RL_POSITION"), TC._K("RL_WIDTH"),
									TC._K("RL_LENGTH"), TC._K("RL_SKEW"),
									TC._K("RL_SPC_NOTE")};

			h_ = new double[numRow];
			h = new double[numRow];
			w_ = new double[numCol];
			w = new double[numCol];

			SetTextStyles(DA, dScale);

			h_[0] = 2 * ParaManager.Instance.IsoFootingListStyle.E + hTxtDrawUs;
			h_[1] = 2 * ParaManager.Instance.IsoFootingListStyle.F + hTxtItemUs;
			for (int i = 2; i < numRow; i++)
			{
				h_[i] = h_[1];
			}

			w_[0] = ParaManager.Instance.IsoFootingListStyle.A;
			w_[1] = ParaManager.Instance.IsoFootingListStyle.B;
			w_[2] = ParaManager.Instance.IsoFootingListStyle.A;
			w_[3] = ParaManager.Instance.IsoFootingListStyle.C;
			w_[4] = ParaManager.Instance.IsoFootingListStyle.C;
			w_[5] = ParaManager.Instance.IsoFootingListStyle.D;
			w_[6] = ParaManager.Instance.IsoFootingListStyle.D;

			SetScale(dScale);

			return true;
		}

		public bool XferBraceParams(VCadDrawTool DA, double dScale, double dSecScale)
		{
			type = (int)Rebar.TYPE.BRC;

			// 열주근 형상부 치수 읽어 오기
			numRow = 10;
			numCol = 3;
            headings = new string[] { "", TC._K("RL_NAME"), TC._K("RL_SECTION"), TC._K("RL_SIZE_BRC"),
							TC._K("RL_STEELX"), TC._K("RL_STEELY"), TC._K("RL_MAINREBAR_BRC"), 
							TC._K("RL_HOOP_END"), TC._K("RL_HOOP_CENT"), TC._K("RL_NOTE"), TC._K("RL_STEEL")};

			h_ = new double[numRow + 1];
			h = new double[numRow + 1];
			w_ = new double[numCol];
			w = new double[numCol];

			SetTextStyles(DA, dScale);

			// 형상 부담
			h_[0] = 2 * ParaManager.Instance.ColumnListStyle.D + hTxtDrawUs;
			h_[1] = 2 * ParaManager.Instance.ColumnListStyle.E + Math.Max(hTxtItemUs, hTxtMembUs);
			h_[2] = ParaManager.Instance.ColumnListStyle.G;
			double hh = 2 * ParaManager.Instance.ColumnListStyle.E + hTxtItemUs;
			for (int i = 3; i < numRow; i++)
			{
				if (i >= (int)BRC_ROW.HOOP_END && i <= (int)BRC_ROW.HOOP_CENT)
					h_[i] = hh * 2;
				else
					h_[i] = hh;
			}
			w_[0] = ParaManager.Instance.ColumnListStyle.A;
			w_[1] = ParaManager.Instance.ColumnListStyle.B;
			w_[2] = ParaManager.Instance.ColumnListStyle.C;
			hF_	= ParaManager.Instance.ColumnListStyle.F;

			this.secScale = dSecScale;
			SetScale(dScale);
			return true;
		}

		/// <summary>
		/// Configures 3 rows and 6 columns for slabs; the bar-direction headings join a size text
		/// and the REBAR text without a separator.
		/// </summary>
		public bool XferSlabListParams(VCadDrawTool DA, double dScale)
		{
			type = (int)Rebar.TYPE.SLAB;

			numRow = 3;
			numCol = 6;
			headings = new string[] { TC._K("RL_NAME"),TC._K("RL_SLABTHK"),
									TC._K("RL_POSITION"), TC._K("RL_WIDTH") + TC._K("REBAR"),
									TC._K("RL_LENGTH") + TC._K("REBAR"), TC._K("RL_SPC_NOTE")};

			h_ = new double[numRow];
			h = new double[numRow];
			w_ = new double[numCol];
			w = new double[numCol];

			SetTextStyles(DA, dScale);

			h_[0] = 2 * ParaManager.Instance.SlabListStyle.E + hTxtDrawUs;
			h_[1] = 2 * ParaManager.Instance.SlabListStyle.F + hTxtItemUs;
			for (int i = 2; i < numRow; i++)
				h_[i] = h_[1];

			w_[0] = ParaManager.Instance.SlabListStyle.A;
			w_[1] = ParaManager.Instance.SlabListStyle.B;
			w_[2] = ParaManager.Instance.SlabListStyle.A;
			w_[3] = ParaManager.Instance.SlabListStyle.C;
			w_[4] = ParaManager.Instance.SlabListStyle.C;
			w_[5] = ParaManager.Instance.SlabListStyle.D;

			SetScale(dScale);

			return true;
		}

		/// <summary>
		/// Draws the frame and then the centred single-line text; both steps do nothing when the
		/// height is zero or negative.
		/// </summary>
		protected void DrawHeadingCell
			(VCadDrawTool DA, double x0, double y0, double w, double h, string str,
			string textStyleName, double hTxt, ListLayerEnum textLayerType)
		{
			DrawHeadingCellFrame(DA, x0, y0, w, h);
			DrawHeadingCellText(DA, x0, y0, w, h, str, textStyleName, hTxt, textLayerType);
		}

		/// <summary>
		/// Multi-line variant: the lines are passed together to ListUnit.DrawMText, centred in the
		/// cell.
		/// </summary>
		protected void DrawHeadingCell
			(VCadDrawTool DA, double x0, double y0, double w, double h, string[] str,
			string textStyleName, double hTxt, ListLayerEnum textLayerType)
		{
			DrawHeadingCellFrame(DA, x0, y0, w, h);
			DrawHeadingCellText(DA, x0, y0, w, h, str, textStyleName, hTxt, textLayerType);
		}

		/// <summary>
		/// Uses the item style and layer. A comma in the text splits it into lines, so
		/// "fc,(N/mm^{2})" is drawn as two lines, while text without a comma is drawn on one line.
		/// </summary>
		protected void DrawHeadingCell
			(VCadDrawTool DA, double x0, double y0, double w, double h, string str)
		{
			if (str.IndexOf(",") >= 0)
			{
				string[] sp = str.Split(',');
				DrawHeadingCell(DA, x0, y0, w, h, sp, 
					TextStyleNameItem, HeightTxtItem, ListLayerEnum.RL_SIZE_VALUE);
			}
			else
				DrawHeadingCell(DA, x0, y0, w, h, str, 
					TextStyleNameItem, HeightTxtItem, ListLayerEnum.RL_SIZE_VALUE);
		}

		/// <summary>
		/// Moves the cursor down by the row's height before drawing, so y0 comes back as the bottom
		/// of the new cell and the next call stacks directly under it. Example: y0 = 100 and a row
		/// height of 12 draw a cell from 88 to 100 and return y0 = 88.
		/// </summary>
		protected void DrawHeadingCell
			(VCadDrawTool DA, double x0, ref double y0, double w, string str, int iRow)
		{
			double h = this.GetHeight(iRow);
			y0 = y0 - h;
			DrawHeadingCell(DA, x0, y0, w, h, str, 
				TextStyleNameItem, HeightTxtItem, ListLayerEnum.RL_SIZE_VALUE);
		}

		/// <summary>
		/// Same stacking as the single-text overload, but with explicit lines that are not split on
		/// commas.
		/// </summary>
		protected void DrawHeadingCell
			(VCadDrawTool DA, double x0, ref double y0, double w, string[] str, int iRow)
		{
			double h = this.GetHeight(iRow);
			y0 = y0 - h;
			DrawHeadingCell(DA, x0, y0, w, h, str, 
				TextStyleNameItem, HeightTxtItem, ListLayerEnum.RL_SIZE_VALUE);
		}

		/// <summary>
		/// Looks up the heading by row index, so it only fits the column, beam and brace setups
		/// whose headings follow row order.
		/// </summary>
		protected void DrawHeadingCell
			(VCadDrawTool DA, double x0, ref double y0, double w, int iRow)
		{
			DrawHeadingCell(DA, x0, ref y0, w, headings[iRow], iRow);
		}

		/// <summary>
		/// The edges drawn follow the bDrawBot/bDrawRight pair set by the last SetDrawFrameOption
		/// call.
		/// </summary>
		protected void DrawHeadingCellFrame
			(VCadDrawTool DA, double x0, double y0, double w, double h)
		{
			if (h <= 0.0)
				return;
			ListUnit.DrawCellFrame(DA, x0, y0, w, h, bDrawBot, bDrawRight);
		}

		protected void DrawHeadingCellText
			(VCadDrawTool DA, double x0, double y0, double w, double h, string str, 
			string textStyleName, double hTxt, ListLayerEnum textLayerType)
		{
			if (h <= 0.0)
				return;

			// The text is anchored at the cell centre: x0 + w/2, y0 + h/2.
			ListUnit.DrawText(DA, str, x0 + w * 0.5, y0 + h * 0.5,
				textStyleName, hTxt, textLayerType);
		}

		protected void DrawHeadingCellText
			(VCadDrawTool DA, double x0, double y0, double w, double h, string[] str, 
			string textStyleName, double hTxt, ListLayerEnum textLayerType)
		{
			if (h <= 0.0)
				return;

			ListUnit.DrawMText(DA, str, x0 + w * 0.5, y0 + h * 0.5,
				textStyleName, hTxt, textLayerType);
		}

		/// <summary>
		/// Draws the column heading as a left strip for the floor label and floor names and a right
		/// strip of item headings, both as tall as GetUnitTotalHeight so that they cover the second
		/// section too. (x0, y0) is the bottom-left corner. Returns the combined width of the two
		/// strips.
		/// </summary>
		public double DrawColHeading(VCadDrawTool DA, double x0, double y0, int iFlrStart, int iFlrEnd)
		{
			// 단위 높이
			double hUnit = GetUnitTotalHeight();

			double x_start = x0;
			double y_start = y0;
			double left_x0 = x0;
			double left_y0 = y0;
			// The left cursor starts at the top edge because cells are stacked downward.
			left_y0 += hUnit;

			// 각 행마다.
			double wLeft = GetWidth((int)COL_COL.LEFT);
			ListUnit.DrawRectPolyLine(DA, x0, y0, wLeft, hUnit, ListLayerEnum.RL_LINES);
			double wRight = GetWidth((int)COL_COL.RIGHT);
			ListUnit.DrawRectPolyLine(DA, x0 + wLeft, y0, wRight, hUnit, ListLayerEnum.RL_LINES);

			// Bottom edges only: the vertical borders come from the two rectangles drawn above.
			SetDrawFrameOption(true, false);
			// 1. 층 이름
			double hFlr = bDrawName ? GetHeight((int)COL_ROW.NAME) : 0.0;
			if (bDrawName)
				DrawHeadingCell(DA, left_x0, ref left_y0, wLeft, TC._K("RL_FLOOR"), (int)COL_ROW.NAME);
			// 2. 층
			double hFlrItem = hUnit - hFlr;
			// Reset to the bottom edge: the floor-name area is addressed by its bottom-left
			// corner, not stacked through the cursor.
			left_y0 = y_start;
			string strFlrItem = string.Empty;
			bool bDrawFlrBoundary = false;
			List<string> lstFlrItem = null;

			if (iFlrStart == iFlrEnd)
			{	// 단층일 때
				string strFlrStart = iFlrStart.ToString();
				Floor floor = null;
				// If the floor is not found, the numeric index is shown instead of a name.
				if (DBManager.Instance.GetFloor(iFlrStart, ref floor))
				{	//층명 출력
					strFlrStart = floor.Name;
				}
				strFlrItem = string.Format("{0}", strFlrStart);
			}
			else
			{
				string strFlrStart = iFlrStart.ToString();
				string strFlrEnd = iFlrEnd.ToString();
				Floor floorS = null;
				Floor floorE = null;
				// If the end floor is not found, only the start floor is shown and the tilde
				// branch is not used.
				if (bFloorOmittedExpression)
				{	// 19층 - 23층은 ~을 사용하여 19층~23층 출력
					if (DBManager.Instance.GetFloor(iFlrStart, ref floorS))
					{
						strFlrStart = floorS.Name;
					}
					if (DBManager.Instance.GetFloor(iFlrEnd, ref floorE))
					{
						strFlrEnd = floorE.Name;
						strFlrItem = string.Format("{0}{1}{2}", strFlrStart, 
							TC._K("TILDE"), strFlrEnd);
						bDrawFlrBoundary = true;
					}
					else
					{
						strFlrItem = string.Format("{0}", strFlrStart);
					}
				}
				else
				{	// 세로 칸수의 넓이에 따라 줄바꿈하여 19F 20F 21F 22F 23F 출력
					// 줄바꿈 양식의 경우
					double hTxt = DA.GetTextHeight(TextStyleNameFlr);
					// The usable line length is the strip width less one text height. Example:
					// wLeft = 30 and a text height of 3 allow lines up to 27; a name that would
					// make the line longer closes the current line and starts the next one. If the
					// first name alone is longer than that, an empty string becomes the first
					// line.
					double hMax = wLeft - hTxt;
					for (int iFlr = iFlrStart; iFlr <= iFlrEnd; iFlr++)
					{
						if (DBManager.Instance.GetFloor(iFlr, ref floorS))
						{
							string strTmp;
							// Every name except the last keeps a trailing comma, so commas stay at
							// the ends of wrapped lines.
							if (iFlr < iFlrEnd)
								strTmp = string.Format("{0},", floorS.Name);
							else
								strTmp = string.Format("{0}", floorS.Name);
							double hItem = DA.GetTextWidth(strFlrItem + strTmp, TextStyleNameFlr);
							if (hItem <= hMax)
							{
								strFlrItem += strTmp;
							}
							else
							{
								if (lstFlrItem == null)
									lstFlrItem = new List<string>();
								lstFlrItem.Add(strFlrItem);
								strFlrItem = strTmp;
							}
						}
					}
				}
			}
			// The floor names are drawn without their own frame edges.
			SetDrawFrameOption(false, false);
			if (null == lstFlrItem)
			{
				if (!bDrawFlrBoundary)
				{
					DrawHeadingCellText
						(DA, left_x0, left_y0, wLeft, hFlrItem, strFlrItem, 
						TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
				}
				else
				{
					// B8F~B1F일 경우 ASCII TILDE 기호(0x7E)가 출력되지 않아서
					// 엑셀보고서에서도 마찬가지로 출력되지 않으며, B8F (tilde) B1F가 순서가 바뀌어서 출력됨.
					string tilde = TC._K("TILDE");
					// Splits on the first character of the tilde text. When that gives exactly two
					// parts, three lines are drawn with the end floor on top, then the tilde text,
					// then the start floor: "A<tilde>B" becomes B, tilde, A.
					string[] str = strFlrItem.Split(tilde[0]);
					if (2 == str.Length)
					{
						string[] vstrFlrNames ={ str[1], TC._K("TILDE"), str[0] };
						DrawHeadingCellText
							(DA, left_x0, left_y0, wLeft, hFlrItem, vstrFlrNames,
							TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
					}
					else
						DrawHeadingCellText
							(DA, left_x0, left_y0, wLeft, hFlrItem, strFlrItem,
							TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
				}
			}
			else
			{
				// The text still held in strFlrItem after the loop is added as the last line.
				lstFlrItem.Add(strFlrItem);
				// Unlike the single-line branches, this call also draws a frame, using the no-edge
				// option set above.
				string[] vstrFlrItem = lstFlrItem.ToArray();
				DrawHeadingCell(DA, left_x0, left_y0, wLeft, hFlrItem, vstrFlrItem,
					TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
			}
			
			// Moves both cursors to the top of the right strip for the item headings.
			left_x0 = x_start + wLeft;
			left_y0 = y_start + hUnit;

			SetDrawFrameOption(true, false);
			// 1. 층 이름
			if (bDrawName)
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, 1);
			// 2. 단면
			if (bDrawOneSect || !bHasSameSect)
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.POS);
			else
			{
				string[] str = { posHeadings[(int)COL_POS.ALL], 
								string.Format("({0})", posHeadings[(int)COL_POS.ALL_SECT]) };
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, str, (int)COL_ROW.POS);
			}
			// 3. 피복
			if (bDrawRebar)
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.COVER);
			// 4. 크기 W H L
			if (bDrawSize)
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.SIZE);
			// 5. 강재
			if (bDrawSteel)
			{
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.STEELX);
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.STEELY);
			}
			// 6. RC 철근
			if (bDrawRebar)
			{
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.MAIN);
				if (bDrawJointPart)
				{
					DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.HOOP_HEAD);
				}
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.HOOP_END);
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.HOOP_CENT);
			}
			// 7. 비고
			if (bDrawOneSect && !DrawEndRebar)
			{
				SetDrawFrameOption(false, false);
			}
			DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.NOTE);
			
			// 8. 단말부
			if (DrawEndRebar)
			{
				SetDrawFrameOption(false, false);
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.ENDREBAR);
			}
			
			// 상하
			if (!bDrawOneSect)
			{
				// 1. Gap 만큼 옮겨 가서

				double yy = splitGap;
				ListUnit.DrawLine(DA, left_x0, left_y0 - yy, left_x0 + wRight, left_y0 - yy, 
					ListLayerEnum.RL_LINES);
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, posHeadings[(int)COL_POS.MID],
						(int)COL_ROW.POS);
				if (bDrawSize)
					DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.SIZE);
				if (bDrawSteel)
				{
					DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.STEELX);
					DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.STEELY);
				}
				if (bDrawRebar)
				{
					// The main and end hoop rows follow the steel rows. UnitCol.Draw gives the end
					// hoop cell of this section the height of the main row, so the heading does too.
					DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.MAIN);
					// This row uses the end-hoop text but the main row's height.
					DrawHeadingCell(DA, left_x0, ref left_y0, wRight, headings[(int)COL_ROW.HOOP_END], (int)COL_ROW.MAIN);
				}

				SetDrawFrameOption(false, false);
				// The centre-hoop row ends the strip and is drawn without a bottom edge.
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)COL_ROW.HOOP_CENT);
			}

			return wLeft + wRight;
		}

		/// <summary>
		/// Same layout as the column heading but with one section sized by GetUnitHeight. The floor
		/// label cell spans the name and position rows, and the strips take their widths from the
		/// COL_COL indices. Returns the combined width.
		/// </summary>
		public double DrawGirderHeading(VCadDrawTool DA, double x0, double y0, int iFlrStart, int iFlrEnd)
		{
			// 단위 높이
			double hUnit = GetUnitHeight();

			double x_start = x0;
			double y_start = y0;
			double left_x0 = x0;
			double left_y0 = y0;
			left_y0 += hUnit;

			// 각 행마다.
			double wLeft = GetWidth((int)COL_COL.LEFT);
			ListUnit.DrawRectPolyLine(DA, x0, y0, wLeft, hUnit, ListLayerEnum.RL_LINES);
			double wRight = GetWidth((int)COL_COL.RIGHT);
			ListUnit.DrawRectPolyLine(DA, x0 + wLeft, y0, wRight, hUnit, ListLayerEnum.RL_LINES);

			SetDrawFrameOption(true, false);
			// 1. 층 이름
			double hFlr = 0.0;
			if (bDrawName)
			{
				// The label height is the sum of the two rows, and the cursor is lowered by it
				// before the cell is drawn at that corner.
				hFlr = GetHeight((int)GRD_ROW.NAME) + GetHeight((int)GRD_ROW.POS);
				left_y0 -= hFlr;
				DrawHeadingCell(DA, left_x0, left_y0, wLeft, hFlr, TC._K("RL_FLOOR"));
			}
			// 2. 층
			double hFlrItem = hUnit - hFlr;
			left_y0 = y_start;
			string strFlrItem = string.Empty;
			bool bDrawFlrBoundary = false;
			List<string> lstFlrItem = null;

			if (iFlrStart == iFlrEnd)
			{	// 단층일 때
				string strFlrStart = iFlrStart.ToString();
				Floor floor = null;
				if (DBManager.Instance.GetFloor(iFlrStart, ref floor))
				{	//층명 출력
					strFlrStart = floor.Name;
				}
				strFlrItem = string.Format("{0}", strFlrStart);
			}
			else
			{
				string strFlrStart = iFlrStart.ToString();
				string strFlrEnd = iFlrEnd.ToString();
				Floor floorS = null;
				Floor floorE = null;
				if (bFloorOmittedExpression)
				{	// 19층 - 23층은 ~을 사용하여 19층~23층 출력
					if (DBManager.Instance.GetFloor(iFlrStart, ref floorS))
					{
						strFlrStart = floorS.Name;
					}
					if (DBManager.Instance.GetFloor(iFlrEnd, ref floorE))
					{
						strFlrEnd = floorE.Name;
						strFlrItem = string.Format("{0}{1}{2}", strFlrStart, 
							TC._K("TILDE"), strFlrEnd);
						bDrawFlrBoundary = true;
					}
					else
					{
						strFlrItem = string.Format("{0}", strFlrStart);
					}
				}
				else
				{	// 세로 칸수의 넓이에 따라 줄바꿈하여 19F 20F 21F 22F 23F 출력
					// 줄바꿈 양식의 경우
					double hTxt = DA.GetTextHeight(TextStyleNameFlr);
					double hMax = wLeft - hTxt;
					for (int iFlr = iFlrStart; iFlr <= iFlrEnd; iFlr++)
					{
						if (DBManager.Instance.GetFloor(iFlr, ref floorS))
						{
							string strTmp;
							if (iFlr < iFlrEnd)
								strTmp = string.Format("{0},", floorS.Name);
							else
								strTmp = string.Format("{0}", floorS.Name);
							double hItem = DA.GetTextWidth(strFlrItem + strTmp, TextStyleNameFlr);
							if (hItem <= hMax)
							{
								strFlrItem += strTmp;
							}
							else
							{
								if (lstFlrItem == null)
									lstFlrItem = new List<string>();
								lstFlrItem.Add(strFlrItem);
								strFlrItem = strTmp;
							}
						}
					}
				}
			}
			SetDrawFrameOption(false, false);
			if (null == lstFlrItem)
			{
				if (!bDrawFlrBoundary)
				{
					DrawHeadingCellText
						(DA, left_x0, left_y0, wLeft, hFlrItem, strFlrItem, 
						TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
				}
				else
				{
					// B8F~B1F일 경우 ASCII TILDE 기호(0x7E)가 출력되지 않아서
					// 엑셀보고서에서도 마찬가지로 출력되지 않으며, B8F (tilde) B1F가 순서가 바뀌어서 출력됨.
					string tilde = TC._K("TILDE");
					string[] str = strFlrItem.Split(tilde[0]);
					if (2 == str.Length)
					{
						string[] vstrFlrNames ={ str[1], TC._K("TILDE"), str[0] };
						DrawHeadingCellText
							(DA, left_x0, left_y0, wLeft, hFlrItem, vstrFlrNames,
							TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
					}
					else
						DrawHeadingCellText
							(DA, left_x0, left_y0, wLeft, hFlrItem, strFlrItem,
							TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
				}
			}
			else
			{
				// Here the wrapped lines are drawn as text only, with no frame around them.
				lstFlrItem.Add(strFlrItem);
				string[] vstrFlrItem = lstFlrItem.ToArray();
				DrawHeadingCellText(DA, left_x0, left_y0, wLeft, hFlrItem, vstrFlrItem,
					TextStyleNameFlr, HeightTxtFlr, ListLayerEnum.RL_FLOOR);
			}
			// Edges are switched back on before the right-strip cells are drawn.
			SetDrawFrameOption(true, false);
			left_x0 = x_start + wLeft;
			left_y0 = y_start + hUnit;
			// 1. 층 이름
			if (bDrawName)
			{
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)GRD_ROW.NAME);
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)GRD_ROW.POS);
			}
			// 2. 단면
			DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)GRD_ROW.SECT);
			// 3. 크기 W H L
			if (bDrawSize)
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)GRD_ROW.SIZE);
			// 5. 강재
			if (bDrawSteel)
			{
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)GRD_ROW.STEELX);
				DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)GRD_ROW.STEELY);
			}
			// 6. RC 철근
			if (bDrawRebar)
			{
				// The loop relies on MAINTOP through SIDE being consecutive in GRD_ROW.
				for (int i = (int)GRD_ROW.MAINTOP; i <= (int)GRD_ROW.SIDE; i++)
					DrawHeadingCell(DA, left_x0, ref left_y0, wRight, i);
			}
			// 8. 비고
			SetDrawFrameOption(false, false);
			DrawHeadingCell(DA, left_x0, ref left_y0, wRight, (int)GRD_ROW.NOTE);

			return wLeft + wRight;
		}

		/// <summary>
		/// Draws only the item-heading strip with the RIGHT width and returns that width, because
		/// the beam list has no floor column.
		/// </summary>
		public double DrawBeamHeading(VCadDrawTool DA, double x0, double y0)
		{
			// 단위 높이
			double hUnit = GetUnitHeight();

			double x_start = x0;
			double y_start = y0;
			// 각 행마다.
			double wRight = GetWidth((int)COL_COL.RIGHT);
			ListUnit.DrawRectPolyLine(DA, x0, y0, wRight, hUnit, ListLayerEnum.RL_LINES);
			SetDrawFrameOption(true, false);

			y0 = y_start + hUnit;
			// When names are shown the loop draws every row from NAME through SECT; otherwise it
			// draws only SECT. This relies on the GRD_ROW order NAME, POS, SECT.
			for (int i = bDrawName ? (int)GRD_ROW.NAME : (int)GRD_ROW.SECT; i <= (int)GRD_ROW.SECT; i++)
				DrawHeadingCell(DA, x0, ref y0, wRight, i);

			if (bDrawSize)
				DrawHeadingCell(DA, x0, ref y0, wRight, (int)GRD_ROW.SIZE);
			if (bDrawSteel)
			{
				DrawHeadingCell(DA, x0, ref y0, wRight, (int)GRD_ROW.STEELX);
				DrawHeadingCell(DA, x0, ref y0, wRight, (int)GRD_ROW.STEELY);
			}
			if (bDrawRebar)
			{
				for (int i = (int)GRD_ROW.MAINTOP; i <= (int)GRD_ROW.SIDE; i++)
					DrawHeadingCell(DA, x0, ref y0, wRight, i);
			}
			// The note cell ends the strip without a bottom edge.
			SetDrawFrameOption(false, false);
			DrawHeadingCell(DA, x0, ref y0, wRight, (int)GRD_ROW.NOTE);

			return wRight;
		}

		/// <summary>
		/// Draws a two-row wall heading from the bottom-left corner (x0, y0), moving x0 right
		/// across the columns, and returns the header height rather than a width. The leading
		/// columns span both rows; the rebar and opening groups have a label in the upper row over
		/// their sub-columns in the lower row; the end-part and layer columns span both rows.
		/// </summary>
		public double DrawWallHeading(VCadDrawTool DA, double x0, double y0)
		{
			// x 와 y 는 좌측 하단을 말한다.
			double x_start = x0;
			double y_start = y0;
			double hUnit = GetHeight((int)WALL_ROW.NAME) + GetHeight((int)WALL_ROW.POS);
			// 전체 넓이 계산
			double wTotal = GetWidthAll();
			// 외곽선 그리기
			ListUnit.DrawRectPolyLine(DA, x0, y0, wTotal, hUnit, ListLayerEnum.RL_LINES);
			// 항목 그리기
			SetDrawFrameOption(false, true);
			int iStart = 0;
			// Columns from index 0 through the index value of WALL_ROW.TYPE (or TYPE_2 for other
			// grouping methods) are each drawn over the full header height, with the heading text
			// of the same index.
			int iEnd = 0 == ParaManager.Instance.WallCode.WallGroupingMethod ? (int)WALL_ROW.TYPE : (int)WALL_ROW.TYPE_2;
			for (int i = iStart; i <= iEnd; i++)
			{
				DrawHeadingCell(DA, x0, y0, GetWidth(i), hUnit, headings[i]);
				x0 += GetWidth(i);
			}

			// The group label gets a right edge only if another group follows it.
			SetDrawFrameOption(true, (bDrawOpenningWall || bDrawEndPart || bDrawNumLay));
			iStart = 0 == ParaManager.Instance.WallCode.WallGroupingMethod ? (int)WALL_COL.FRONT : (int)WALL_COL.FRONT_2;
			iEnd = 0 == ParaManager.Instance.WallCode.WallGroupingMethod ? (int)WALL_COL.BACK : (int)WALL_COL.BACK_2;
			// The label sits above the position row and is as wide as the front and back
			// sub-columns together.
			DrawHeadingCell(DA, x0, y0 + GetHeight((int)WALL_ROW.POS), GetWidth(iStart) + GetWidth(iEnd), 
				GetHeight((int)WALL_ROW.NAME), TC._K("RL_WALLREBAR"));
			SetDrawFrameOption(false, true);
			DrawHeadingCell(DA, x0, y0, GetWidth(iStart), GetHeight((int)WALL_ROW.POS),
				headings[iStart]);
			x0 += GetWidth(iStart);
			SetDrawFrameOption(false, (bDrawOpenningWall || bDrawEndPart || bDrawNumLay));
			DrawHeadingCell(DA, x0, y0, GetWidth(iEnd), GetHeight((int)WALL_ROW.POS),
				headings[iEnd]);
			x0 += GetWidth(iEnd);
			// 개구부
			if (bDrawOpenningWall)
			{
				// The opening sub-columns take the right-edge setting from whether an end-part or
				// layer column follows.
				bool bRight = bDrawEndPart || bDrawNumLay;
				SetDrawFrameOption(true, bRight);
				iStart = 0 == ParaManager.Instance.WallCode.WallGroupingMethod ? (int)WALL_COL.LEFTOPEN : (int)WALL_COL.LEFTOPEN_2;
				iEnd = 0 == ParaManager.Instance.WallCode.WallGroupingMethod ? (int)WALL_COL.RIGHTOPEN : (int)WALL_COL.RIGHTOPEN_2;
				double w = 0;
				for (int i = iStart; i <= iEnd; i++)
					w += GetWidth(i);
				DrawHeadingCell(DA, x0, y0 + GetHeight((int)WALL_ROW.POS), w,
				GetHeight((int)WALL_ROW.NAME), TC._K("RL_WALLOPENNINGREBAR"));
				for (int i = iStart; i <= iEnd; i++)
				{
					if (i < iEnd)
						bRight = true;
					SetDrawFrameOption(false, bRight);
					DrawHeadingCell(DA, x0, y0, GetWidth(i), GetHeight((int)WALL_ROW.POS),
						headings[i]);
					x0 += GetWidth(i);
				}
			}
			// 단부철근
			if (bDrawEndPart)
			{
				// The end-part column spans both rows and has a right edge only when the layer
				// column follows.
				SetDrawFrameOption(false, bDrawNumLay);
				iStart = 0 == ParaManager.Instance.WallCode.WallGroupingMethod ? (int)WALL_COL.ENDPART : (int)WALL_COL.ENDPART_2;
				DrawHeadingCell(DA, x0, y0 ,GetWidth(iStart), hUnit, 
					headings[iStart]);
				x0 += GetWidth(iStart);
				
			}
			//층중첩철근구분
			if (bDrawNumLay)
			{
				SetDrawFrameOption(false, false);
				// Uses WALL_COL.NUMLAY, the same index GetWidthAll subtracts in its non-zero
				// grouping branch.
				DrawHeadingCell(DA, x0, y0, GetWidth((int)WALL_COL.NUMLAY), hUnit, 
					headings[(int)WALL_COL.NUMLAY]);
			}
			return hUnit;
		}
		
		/// <summary>
		/// Draws a two-row footing heading from the bottom-left corner and returns its height. The
		/// name and position columns span both rows; the size column shows its heading above and
		/// "(BxDxH)" below inside one frame; the three rebar columns share a label drawn above
		/// them.
		/// </summary>
		public double DrawFootingHeading(VCadDrawTool DA, double x0, double y0)
		{
			// x 와 y 는 좌측 하단을 말한다.
			double x_start = x0;
			double y_start = y0;
			double hUnit = GetHeight((int)FOOTING_ROW.NAME) + GetHeight((int)FOOTING_ROW.POS);
			// 전체 넓이 계산
			double wTotal = GetWidthAll();
			// 외곽선 그리기
			ListUnit.DrawRectPolyLine(DA, x0, y0, wTotal, hUnit, ListLayerEnum.RL_LINES);
			// 항목 그리기
			SetDrawFrameOption(false, true);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)FOOTING_COL.NAME), hUnit, headings[(int)FOOTING_COL.NAME]);
			x0 += GetWidth((int)FOOTING_COL.NAME);

			// A vertical divider is drawn straight through the VCadDrawTool over the full header
			// height at the size column's left edge.
			DA.DrawLine(x0, y0, x0, y0 + hUnit);
			DrawHeadingCellFrame(DA, x0, y0, GetWidth((int)FOOTING_COL.B), hUnit);
			// The frame covers the full height, and the two texts are placed separately in the
			// upper (NAME height) and lower (POS height) rows.
			DrawHeadingCellText(DA, x0, y0 + GetHeight((int)FOOTING_ROW.POS), GetWidth((int)FOOTING_COL.B), GetHeight((int)FOOTING_ROW.NAME), 
								headings[(int)FOOTING_COL.B], TextStyleNameItem, HeightTxtItem, ListLayerEnum.RL_SIZE_VALUE);
			DrawHeadingCellText(DA, x0, y0, GetWidth((int)FOOTING_COL.B), GetHeight((int)FOOTING_ROW.POS), "(BxDxH)", 
								TextStyleNameItem, HeightTxtItem, ListLayerEnum.RL_SIZE_VALUE);
			x0 += GetWidth((int)FOOTING_COL.B);

			DA.DrawLine(x0, y0, x0, y0 + hUnit);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)FOOTING_COL.POS), hUnit, headings[(int)FOOTING_COL.POS]);
			x0 += GetWidth((int)FOOTING_COL.POS);

			// 벽철근 묶기
			SetDrawFrameOption(true, true);
			// The label (the RL_WALLREBAR text) spans the width, length and skew columns together
			// and is drawn with both edges.
			DrawHeadingCell(DA, x0, y0 + GetHeight((int)FOOTING_ROW.POS), 
				GetWidth((int)FOOTING_COL.WIDTH) + GetWidth((int)FOOTING_COL.LENGTH) + GetWidth((int)FOOTING_COL.SKEW), 
				GetHeight((int)FOOTING_ROW.NAME), TC._K("RL_WALLREBAR"));
			
			SetDrawFrameOption(false, true);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)FOOTING_COL.WIDTH), GetHeight((int)FOOTING_ROW.POS),
				headings[(int)FOOTING_COL.WIDTH]);
			x0 += GetWidth((int)FOOTING_COL.WIDTH);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)FOOTING_COL.LENGTH), GetHeight((int)FOOTING_ROW.POS),
				headings[(int)FOOTING_COL.LENGTH]);
			x0 += GetWidth((int)FOOTING_COL.LENGTH);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)FOOTING_COL.SKEW), GetHeight((int)FOOTING_ROW.POS),
				headings[(int)FOOTING_COL.SKEW]);
			x0 += GetWidth((int)FOOTING_COL.SKEW);

			SetDrawFrameOption(false, false);
			// The note column closes the row without edges; the outer rectangle gives its border.
			DrawHeadingCell(DA, x0, y0, GetWidth((int)FOOTING_COL.NOTE), hUnit, headings[(int)FOOTING_COL.NOTE]);
			return hUnit;
		}
		
		/// <summary>
		/// Draws the brace heading as a single strip sized by GetUnitTotalHeight, whose width comes
		/// from the COL_COL.RIGHT index, and returns that width. The name row is always drawn. When
		/// the brace is not one section, a second section follows below the splitGap line.
		/// </summary>
		public double DrawBraceHeading(VCadDrawTool DA, double x0, double y0)
		{
			// 단위 높이
			double hUnit = GetUnitTotalHeight();

			double x_start = x0;
			double y_start = y0;
			SetDrawFrameOption(true, false);

			// The strip uses the RIGHT column width; wRight below reads the same value for the
			// second section.
			double wLeft = GetWidth((int)COL_COL.RIGHT);
			ListUnit.DrawRectPolyLine(DA, x0, y0, wLeft, hUnit, ListLayerEnum.RL_LINES);
			y0 += hUnit;
			DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.NAME);
			if (bDrawOneSect || !bHasSameSect)
				DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.POS);
			else {
				string[] str = { posHeadings[(int)COL_POS.ALL], 
								string.Format("({0})", posHeadings[(int)COL_POS.ALL_SECT]) };
				DrawHeadingCell(DA, x0, ref y0, wLeft, str, (int)BRC_ROW.POS);
			}
			if (bDrawSize)
				DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.SIZE);
			if (bDrawSteel)
			{
				DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.STEELX);
				DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.STEELY);
			}
			if (bDrawRebar)
			{
				DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.MAIN);
				DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.HOOP_END);
				DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.HOOP_CENT);
			}
			// In one-section mode the note cell is the last one, so its bottom edge is dropped.
			if (bDrawOneSect)
			{
				SetDrawFrameOption(false, false);
			}
			DrawHeadingCell(DA, x0, ref y0, wLeft, (int)BRC_ROW.NOTE);

			double wRight = GetWidth((int)COL_COL.RIGHT);
			if (!bDrawOneSect)
			{
				// 1. Gap 만큼 옮겨 가서
				// 1.1 형상선 그리기

				double yy = splitGap;
				ListUnit.DrawLine(DA, x0, y0 - yy, x0 + wRight, y0 - yy, ListLayerEnum.RL_LINES);
				DrawHeadingCell(DA, x0, ref y0, wRight, posHeadings[(int)COL_POS.MID], (int)BRC_ROW.POS);
				if (bDrawSize)
					DrawHeadingCell(DA, x0, ref y0, wRight, (int)BRC_ROW.SIZE);
				if (bDrawSteel)
				{
					DrawHeadingCell(DA, x0, ref y0, wRight, (int)BRC_ROW.STEELX);
					DrawHeadingCell(DA, x0, ref y0, wRight, (int)BRC_ROW.STEELY);
				}
				if (bDrawRebar)
				{
					DrawHeadingCell(DA, x0, ref y0, wRight, (int)BRC_ROW.STEELY + 1);	// MAIN
					DrawHeadingCell(DA, x0, ref y0, wRight, (int)BRC_ROW.STEELY + 2);	// HOOP_END
				}
				SetDrawFrameOption(false, false);
				// Third row after STEELY; it ends the strip and is drawn without a bottom edge.
				DrawHeadingCell(DA, x0, ref y0, wRight, (int)BRC_ROW.STEELY + 3);
			}

			return wLeft;
		}

		/// <summary>
		/// Draws a one-row slab heading from the bottom-left corner, with six cells side by side,
		/// and returns the row height.
		/// </summary>
		public double DrawSlabListHeading(VCadDrawTool DA, double x0, double y0)
		{
			// x 와 y 는 좌측 하단을 말한다.
			double x_start = x0;
			double y_start = y0;
			double hUnit = GetHeight((int)SLAB_ROW.NAME);
			// 전체 넓이 계산
			double wTotal = GetWidthAll();
			// 외곽선 그리기
			ListUnit.DrawRectPolyLine(DA, x0, y0, wTotal, hUnit, ListLayerEnum.RL_LINES);
			// 항목 그리기
			SetDrawFrameOption(false, true);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)SLAB_COL.FLOOR), hUnit, headings[(int)SLAB_COL.FLOOR]);		//FLOOR
			x0 += GetWidth((int)SLAB_COL.FLOOR);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)SLAB_COL.SLABNAME), hUnit, headings[(int)SLAB_COL.SLABNAME]);	//NAME
			x0 += GetWidth((int)SLAB_COL.SLABNAME);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)SLAB_COL.POSITION), hUnit, headings[(int)SLAB_COL.POSITION]); //POSITION
			x0 += GetWidth((int)SLAB_COL.POSITION);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)SLAB_COL.BAR_DIR_X), hUnit, headings[(int)SLAB_COL.BAR_DIR_X]); //BAR_DIR_X
			x0 += GetWidth((int)SLAB_COL.BAR_DIR_X);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)SLAB_COL.BAR_DIR_Y), hUnit, headings[(int)SLAB_COL.BAR_DIR_Y]); //BAR_DIR_Y
			x0 += GetWidth((int)SLAB_COL.BAR_DIR_Y);
			// The last cell gets no right edge; the outer rectangle closes the row.
			SetDrawFrameOption(false, false);
			DrawHeadingCell(DA, x0, y0, GetWidth((int)SLAB_COL.NOTE), hUnit, headings[(int)SLAB_COL.NOTE]);			//NOTE
			return hUnit;
		}
		//
		public int ElemType { get { return type; } }
		/// <summary>
		/// True only after XferGirderParams, which overrides the beam type it inherits from
		/// XferBeamParams.
		/// </summary>
		public bool IsGirder() { return (int)Rebar.TYPE.GIR == ElemType; }
		public bool IsBeam() { return (int)Rebar.TYPE.BEAM == ElemType; }
		//
		public double HeightTxtItem { get { return hTxtItem; } }
		public double HeightTxtDraw { get { return hTxtDraw; } }
		public double HeightTxtMemb { get { return hTxtMemb; } }
		public double HeightTxtFlr { get { return hTxtFlr; } }
		//
		public double HF { get { return hF; } }
		//
		public string TextStyleNameItem { get { return strTxtStyleNameItem; } }
		public string TextStyleNameMemb { get { return strTxtStyleNameMemb; } }
		public string TextStyleNameDraw { get { return strTxtStyleNameDraw; } }
		public string TextStyleNameFlr { get { return strTxtStyleNameFlr; } }
		public string TextStyleNameNote { get { return strTxtStyleNameNote; } }
		//
		public double Scale { get { return scale; } }
		public double SecScale { get { return secScale; } }
		//
		public bool bDrawName
		{
			get { return bDrawName_; }
			set { bDrawName_ = value; }
		}
		public bool bDrawSize
		{
			get { return bDrawSize_; }
			set { bDrawSize_ = value; }
		}
		public bool bDrawSteel
		{
			get { return bDrawSteel_; }
			set { bDrawSteel_ = value; }
		}
		public bool bDrawRebar
		{
			get { return bDrawRebar_; }
			set { bDrawRebar_ = value; }
		}
		public bool bDrawOneSect
		{
			get { return bDrawOneSect_; }
			set { bDrawOneSect_ = value; }
		}
		public bool bHasSameSect
		{
			get { return bHasSameSect_; }
			set { bHasSameSect_ = value; }
		}
		public bool bDrawOpenningWall
		{
			get { return bDrawOpenningWall_; }
			set { bDrawOpenningWall_ = value; }
		}
		public bool bDrawEndPart
		{
			get { return bDrawEndPart_; }
			set { bDrawEndPart_ = value; }
		}
		public bool bDrawNumLay
		{
			get { return bDrawNumLay_; }
			set { bDrawNumLay_ = value; }
		}
		public bool bDrawJointPart
		{
			get { return bDrawJointPart_; }
			set { bDrawJointPart_ = value; }
		}
		/// <summary>
		/// Only the column heading and column height calculations read this flag.
		/// </summary>
		public bool DrawEndRebar
		{
			get { return _drawEndRebar; }
			set { _drawEndRebar = value; }
		}
		/// <summary>
		/// Sets the edges that every later cell frame draws, until the next call. Each draw method
		/// sets it before its first cell, so a setting left over from an earlier heading does not
		/// carry into it.
		/// </summary>
		public void SetDrawFrameOption(bool bDrawBot, bool bDrawRight)
		{
			this.bDrawBot = bDrawBot;
			this.bDrawRight = bDrawRight;
		}
	}
}
