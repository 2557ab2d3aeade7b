/*
 * Holds the text cells of one column entry in a rebar list and draws that entry as a vertical
 * strip of table cells. Callers fill slots by index through SetRow. The type and "has" properties
 * read fixed slots (2 to 8, 13 and 14) to tell whether the column is RC, S or SRC. Draw makes two
 * top-down passes from y0 + h: the first draws cell frames and divider lines, and the second draws
 * text, the section and the hoop into the same rows. Both passes must step over rows under the
 * same formatter flags, or the text will land in the wrong cells. A unit whose ElemID is -1, as
 * Empty sets it, gets crossed-out frames and only its name.
 */
using System;
using System.Windows.Forms;

using NORBEVIA.MathLib;
using DrawLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;

using NORBEVIA.Display;
using NORBEVIA.Resource;

namespace NORBEVIA.RebarList
{
    public class UnitCol : ListUnit
    {
        /// <summary>
        /// Alignment codes handed to DA.DrawText: one for the centered section label, one for the
        /// end-rebar label and one for the leg-length numbers in DrawEndRebar.
        /// </summary>
        private const int textAlignCenter = 21;
        private const int textAlignEndRebar = 23;
        private const int textAlignDimLength = 24;

        /// <summary>
        /// Number of usable slots in items. It starts at UnitRowCounter.ColRows and only ever
        /// grows, through Renew.
        /// </summary>
        protected int row;
        /// <summary>
        /// Cell texts addressed by fixed slot numbers rather than by drawing order. For example,
        /// slot 2 is the section label, slot 12 is the second text for the rebar rows, and slot 14
        /// is the "vertical/hook" length pair.
        /// </summary>
        protected string[] items;

        public UnitCol()
            : base()
        {
            MembType = 1;
            row = UnitRowCounter.ColRows;

            // Every slot starts as "-". HasSteelData, HasRebarData and the other checks require
            // more than one character, so an unfilled slot reads as "no data".
            items = new string[row];
            for (int i = 0; i < row; i++)
            {
                items[i] = "-";
            }
        }

        /// <summary>
        /// Grows the slot array only when iRow is larger than the current count. For example, with
        /// 15 rows, Renew(15) returns false and keeps the texts, while Renew(20) returns true and
        /// discards them. The new slots are null rather than "-", which is why the "has" properties
        /// test for null.
        /// </summary>
        public bool Renew(int iRow)
        {
            if (iRow <= row)
                return false;

            row = iRow;
            items = new string[row];
            return true;
        }

        /// <summary>
        /// Rejects indices outside 0..row-1 and returns false instead of throwing, so a caller can
        /// feed rows without checking the size first.
        /// </summary>
        public bool SetRow(int iRow, string str)
        {
            if (iRow < 0 || iRow >= row)
            {
                return false;
            }

            items[iRow] = str;
            return true;
        }

        /// <summary>
        /// Blanks every slot and sets ElemID to -1. Every type and "has" property checks for -1
        /// first, so an emptied unit reports no data, and Draw renders it as a crossed-out
        /// placeholder.
        /// </summary>
        public void Empty()
        {
            for (int i = 0; i < Row; i++)
            {
                items[i] = string.Empty;
            }
            ElemID = -1;

        }

        /// <summary>
        /// RC means size data without steel data. S and SRC below use the same two checks: steel
        /// only, and both.
        /// </summary>
        public bool IsRCType
        {
            get
            {
                if (ElemID == -1) return false;
                return this.HasSizeData && !this.HasSteelData;
            }
        }

        public bool IsSType
        {
            get
            {
                if (ElemID == -1) return false;
                return this.HasSteelData && !this.HasSizeData;
            }
        }

        public bool IsSRCType
        {
            get
            {
                if (ElemID == -1) return false;
                return this.HasSizeData && this.HasSteelData;
            }
        }

        /// <summary>
        /// Returns true for every unit. As a result, Draw always puts the diagonal over the split
        /// middle-section block, and the text block that requires !IsSameSect is skipped.
        /// </summary>
        public bool IsSameSect
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns false when slot 4 is null. Otherwise it is true when slot 3 is non-empty and is
        /// not the "-" placeholder.
        /// </summary>
        public bool HasSizeData
        {
            get
            {
                if (ElemID == -1) return false;
                if (items[4] == null) return false;
                return items[3].Length > 0 && items[3] != "-";
            }
        }

        /// <summary>
        /// A single character such as the "-" placeholder does not count. For example, "-" in both
        /// slot 5 and slot 6 gives false, while "H-300" in either slot gives true.
        /// </summary>
        public bool HasSteelData
        {
            get
            {
                if (ElemID == -1) return false;
                if (items[5] == null && items[5] == null) return false;
                return items[5].Length > 1 || items[6].Length > 1;
            }
        }

        /// <summary>
        /// Slot 7 holds the rebar text. Like the other checks, it needs at least two characters to
        /// count.
        /// </summary>
        public bool HasRebarData
        {
            get
            {
                if (ElemID == -1) return false;
                if (items[7] == null) return false;
                return items[7].Length > 1;
            }
        }

        public bool HasJointData
        {
            get
            {
                if (ElemID == -1) return false;
                if (items[8] == null) return false;
                return items[8].Length > 1;
            }
        }
        /// <summary>
        /// Slot 13 is the end-rebar label that Draw writes next to the end-rebar sketch.
        /// </summary>
        public bool HasEndRebar
        {
            get
            {
                if (ElemID == -1) return false;
                if (items[13] == null) return false;
                return items[13].Length > 1;
            }
        }
        /// <summary>
        /// Draws one unit whose top-left corner is at (x0, y0 + h) and returns its width,
        /// GetWidth(2), so the caller can place the next unit to the right. The y value always
        /// moves down by GetHeight(n) before each cell is drawn, so each cell's frame or text sits
        /// in the band between y and y + height.
        /// </summary>
        public override double Draw(VCadDrawTool DA, RebarListFormat formatter, double x0, double y0)
        {
            double h = formatter.GetUnitTotalHeight();
            double x = x0, w = formatter.GetWidth(2), y = y0 + h;

            // Outer border of the whole unit, drawn before the inner cells.
            ListUnit.DrawRectPolyLine(DA, x0, y0, w, h, ListLayerEnum.Dim);

            if (formatter.bDrawName)
            {
                y -= formatter.GetHeight(1);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(1), true, false);
            }

            // Remembers the top of the section-shape row. The diagonal for an empty unit starts
            // from here, so the name cell is not crossed out.
            double yShape = y;
            y -= formatter.GetHeight(2);
            DrawCellFrame(DA, x, y, w, formatter.GetHeight(2), true, false);
            if (formatter.bDrawRebar)
            {
                y -= formatter.GetHeight(3);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(3), true, false);
            }
            if (formatter.bDrawSize)
            {
                y -= formatter.GetHeight(4);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(4), true, false);
            }
            if (formatter.bDrawSteel)
            {
                y -= formatter.GetHeight(5);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(5), true, false);
                y -= formatter.GetHeight(6);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(6), true, false);
            }
            if (formatter.bDrawRebar)
            {
                y -= formatter.GetHeight(7);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(7), true, false);
                if (formatter.bDrawJointPart)
                {
                    y -= formatter.GetHeight(8);
                    DrawCellFrame(DA, x, y, w, formatter.GetHeight(8), true, false);
                }
                y -= formatter.GetHeight(9);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(9), true, false);
                y -= formatter.GetHeight(10);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(10), true, false);
                // For a real element, a vertical divider is drawn at x plus the row-8 height,
                // rising from the current bottom. It is three row-8 heights tall when the joint
                // row is shown and two when it is not.
                if (this.ElemID != -1)
                {
                    double xCenter = x + formatter.GetHeight(8);

                    AddLineLayer(DA, ListLayerEnum.Dim);
                    if (formatter.bDrawJointPart)
                    {
                        DA.DrawLine(xCenter, y, xCenter, y + 3 * formatter.GetHeight(8));
                    }
                    else
                    {
                        DA.DrawLine(xCenter, y, xCenter, y + 2 * formatter.GetHeight(8));
                    }


                    // Restores the layer that was active before AddLineLayer switched to the
                    // dimension layer, so later drawing calls do not inherit it.
                    DA.RestorePreviousLayerToActiveLayer();
                }
            }

            y -= formatter.GetHeight(11);
            // The row-11 frame gets a different flag when a single section is drawn without end
            // rebar, because this row is then the last one in the unit.
            DrawCellFrame(DA, x, y, w, formatter.GetHeight(11), (formatter.bDrawOneSect && !formatter.DrawEndRebar) ? false : true, false);
            if (formatter.DrawEndRebar)
            {
                y -= formatter.GetHeight(12);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(12), formatter.bDrawOneSect ? false : true, false);

                if (this.ElemID != -1)
                {
                    // Uses the same divider x as the rebar rows, so the end-rebar sketch column
                    // lines up with the column above it.
                    double xCenter = x + formatter.GetHeight(8);

                    AddLineLayer(DA, ListLayerEnum.Dim);
                    DA.DrawLine(xCenter, y, xCenter, y + formatter.GetHeight(12));
                    DA.RestorePreviousLayerToActiveLayer();
                }
            }

            // 가로줄이 지나가도록..
            if (!formatter.bDrawOneSect)
            {
                // Leaves a small gap below the end-section block before the middle-section block
                // starts. The line at yMid marks where the two blocks divide.
                double splitGap = formatter.splitGap; //너무 두껍지 않도록..
                double yMid = y - splitGap;
                DrawLine(DA, x, yMid, x + w, yMid, ListLayerEnum.Dim);
                // The middle-section block reuses height indices 2 to 8 but fills one row fewer
                // than the end block, so the row indices are shifted compared with the first
                // block.
                y -= formatter.GetHeight(2);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(2), true, false);
                if (formatter.bDrawSize)
                {
                    y -= formatter.GetHeight(3);
                    DrawCellFrame(DA, x, y, w, formatter.GetHeight(3), true, false);
                }
                if (formatter.bDrawSteel)
                {
                    y -= formatter.GetHeight(4);
                    DrawCellFrame(DA, x, y, w, formatter.GetHeight(4), true, false);
                    y -= formatter.GetHeight(5);
                    DrawCellFrame(DA, x, y, w, formatter.GetHeight(5), true, false);
                }
                if (formatter.bDrawRebar)
                {
                    y -= formatter.GetHeight(6);
                    DrawCellFrame(DA, x, y, w, formatter.GetHeight(6), true, false);
                    y -= formatter.GetHeight(7);
                    DrawCellFrame(DA, x, y, w, formatter.GetHeight(7), true, false);
                }
                y -= formatter.GetHeight(8);
                DrawCellFrame(DA, x, y, w, formatter.GetHeight(8), false, false);

                if (this.IsSameSect)
                {
                    // Crosses out the middle-section block from its top-right corner to the
                    // bottom-left corner, marking it as identical to the end section.
                    DrawLine(DA, x + w, yMid, x, y, ListLayerEnum.Dim);
                }

            }
            if (this.ElemID == -1)
            {
                // An empty unit is crossed from the top of the shape row to the very bottom of the
                // frames drawn above.
                DrawLine(DA, x + w, yShape, x, y, ListLayerEnum.Dim);
            }

            // 텍스트 출력.

            x = x0;
            // The second pass starts again from the top, so each text lands in the frame drawn for
            // the same row in the first pass.
            y = y0;
            y += h;
            if (formatter.bDrawName)
            {
                y -= formatter.GetHeight(1);
                DrawCellText(DA, x, y, w, formatter.GetHeight(1), name,
                    formatter.TextStyleNameMemb,
                    formatter.HeightTxtMemb, ListLayerEnum.Title);
            }

            // An empty unit stops after its name and returns the same width, so the list spacing
            // stays the same.
            if (this.ElemID == -1) return w;

            yShape = y;
            y -= formatter.GetHeight(2);
            DrawCellText(DA, x, y, w, formatter.GetHeight(2), string.Empty,
                formatter.TextStyleNameItem,
                formatter.HeightTxtItem, ListLayerEnum.Title);

            // Non-steel sections are placed with their top at the shape row's top minus HF and get
            // the slot-2 label near the bottom of the row. Steel-only sections are moved down
            // instead, to make room for dimension lines.
            if (!this.IsSType)
            {
                ListDrawer.Instance.DrawColSection(DA, this.ElemID, ColSectPart.EndI,
                    x + 0.5 * w, y + formatter.GetHeight(2) - formatter.HF,
                    formatter.Scale * formatter.SecScale);

                AddTextLayer(DA, ListLayerEnum.Text);
                DA.DrawText(this.items[2], x + w / 2, y + formatter.HeightTxtItem,
                    formatter.TextStyleNameItem, formatter.HeightTxtItem, 0, textAlignCenter, 1);
            }
            else
            {
                double scale = formatter.Scale * formatter.SecScale;
                double rScale = 1.0 / DA.GetDrawingScales();

                // The offset s makes room for dimension lines above and below the steel section.
                // For example, with a drawing scale of 0.5 (rScale 2), LengthC 2, DistanceD 3,
                // DistanceE 1 and a text height of 2.5, valD1 is 10, valG is 2 and valE is 5. With
                // both Bottom and Up set, s is 10 + (10 + 2 + 5) = 27.
                double s = 0;
                bool bVisible = ParaManager.Instance.ColumnListStyle.ColumnDimVisible;
                if (bVisible)
                {
                    double valD1 = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD;
                    valD1 = valD1 * rScale;

                    if (ParaManager.Instance.ListDimStyle.Bottom)
                    {
                        s += valD1;
                    }
                    if (ParaManager.Instance.ListDimStyle.Up)
                    {
                        TextStyle tsForUp = ParaManager.Instance.TextStyle_List[(int)ParaDrawing.tsMembDimUpMid];
                        double valE = tsForUp.Height * rScale;

                        double valG = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE;
                        valG = valG * rScale;

                        s += (valD1 + valG + valE);
                    }
                }

                ListDrawer.Instance.DrawColSection(DA, this.ElemID, ColSectPart.EndI,
                    x + 0.5 * w, y + formatter.GetHeight(2) - s - formatter.HF,
                    formatter.Scale * formatter.SecScale);


            }


            if (formatter.bDrawRebar)
            {

                ColumnRebar rebarInfo = null;
                // Rebar data is optional. When GetColumnRebar fails, no hoop is drawn, but the
                // rebar text rows are still written.
                if (DBManager.Instance.GetColumnRebar(this.elemID, ref rebarInfo))
                {

                    // Only rectangular section rebar gets a horizontal shift, because its
                    // dimension lines on the left and right widen the drawing. Every other rebar
                    // layout is centered in the cell.
                    if (rebarInfo.SecBar is ColSecRebarRec)
                    {
                        double sca = formatter.Scale * formatter.SecScale;

                        double rScale = 1.0 / DA.GetDrawingScales();

                        // The value dis is built the same way as s above, but from the Right and
                        // Left dimension flags, so it moves the hoop sideways instead of down.
                        double dis = 0;
                        bool bVisible = ParaManager.Instance.ColumnListStyle.ColumnDimVisible;
                        if (bVisible)
                        {
                            double valD1 = ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD;
                            valD1 = valD1 * rScale;

                            if (ParaManager.Instance.ListDimStyle.Right)
                            {
                                dis += valD1;
                            }
                            if (ParaManager.Instance.ListDimStyle.Left)
                            {
                                TextStyle tsForUp = ParaManager.Instance.TextStyle_List[(int)ParaDrawing.tsMembDimUpMid];
                                double valE = tsForUp.Height * rScale;

                                double valG = ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE;
                                valG = valG * rScale;

                                dis += (valD1 + valG + valE);
                            }
                        }


                        BarSection sec = null;
                        double secangle = 0;
                        bool bUseSectionShape = true;
                        // The section size comes from the column's BarSection, rotated by the
                        // column angle. When the element is not a Column, sec stays null and the
                        // angle stays 0.
                        if (DBManager.Instance.IsColumn(elemID))
                        {
                            Column column = null;
                            DBManager.Instance.GetColumn(elemID, ref column);
                            DBManager.Instance.GetBarSection(column.SecID, ref sec);
                            secangle = column.Angle;
                        }

                        double width = 0, height = 0;
                        DrawConcSection.Instance.GetSectioinSize(sec, secangle, bUseSectionShape, ref width, ref height);

                        // The scaled section height plus the dimension allowance. When both
                        // middle-bar counts are above 2, the hoop is moved left by this amount.
                        double dis2 = sca * height + dis;
                        ColSecRebarRec rec = rebarInfo.SecBar as ColSecRebarRec;
                        if (rec.MiddleBar_B.Num > 2 && rec.MiddleBar_H.Num > 2)
                        {
                            // The hoop shares the section-shape row with the section drawing, so y
                            // is not decremented here. The hoop is placed at half the row height
                            // rather than at the row's top.
                            DrawConcSection.Instance.DrawColSectionHoop(DA, this.ElemID, ColSectPart.EndI,
                                x + 0.5 * w - dis2, y + formatter.GetHeight(2) * 0.5 - formatter.HF,
                                formatter.Scale * formatter.SecScale);
                        }
                        else if (rec.MiddleBar_B.Num > 2 && rec.MiddleBar_H.Num > 2)
                        {
                            DrawConcSection.Instance.DrawColSectionHoop(DA, this.ElemID, ColSectPart.EndI,
                                x + 0.5 * w - dis2 / 2, y + formatter.GetHeight(2) * 0.5 - formatter.HF,
                                formatter.Scale * formatter.SecScale);
                        }
                        else
                        {
                            DrawConcSection.Instance.DrawColSectionHoop(DA, this.ElemID, ColSectPart.EndI,
                                x + 0.5 * w, y + formatter.GetHeight(2) * 0.5 - formatter.HF,
                                formatter.Scale * formatter.SecScale);
                        }
                    }
                    else
                    {
                        // 후프철근
                        DrawConcSection.Instance.DrawColSectionHoop(DA, this.ElemID, ColSectPart.EndI,
                            x + 0.5 * w, y + formatter.GetHeight(2) * 0.5 - formatter.HF,
                            formatter.Scale * formatter.SecScale);
                    }
                }
            }

            if (formatter.bDrawRebar)
            {
                y -= formatter.GetHeight(3);
                // Steel-only columns show "-" in this row instead of the slot-3 text.
                string rebarType = !this.IsSType ? items[3] : "-";
                DrawCellText(DA, x, y, w, formatter.GetHeight(3), rebarType,
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
            }
            if (formatter.bDrawSize)
            {
                y -= formatter.GetHeight(4);
                DrawCellText(DA, x, y, w, formatter.GetHeight(4), items[4],
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
            }
            if (formatter.bDrawSteel)
            {
                y -= formatter.GetHeight(5);
                DrawCellText(DA, x, y, w, formatter.GetHeight(5), items[5],
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
                y -= formatter.GetHeight(6);
                DrawCellText(DA, x, y, w, formatter.GetHeight(6), items[6],
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
            }
            if (formatter.bDrawRebar)
            {
                y -= formatter.GetHeight(7);
                DrawCellText(DA, x, y, w, formatter.GetHeight(7), items[7],
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
                int nLength = items[7].Length;
                if (formatter.bDrawJointPart)
                {
                    y -= formatter.GetHeight(8);
                    // The joint row and rows 9 and 10 pass slot 12 as a second text to
                    // DrawCellText, together with their own slot.
                    DrawCellText(DA, x, y, w, formatter.GetHeight(8), items[8], items[12],
                        formatter.TextStyleNameItem,
                        formatter.HeightTxtItem, ListLayerEnum.Text);

                }
                y -= formatter.GetHeight(9);
                DrawCellText(DA, x, y, w, formatter.GetHeight(9), items[9], items[12],
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
                y -= formatter.GetHeight(10);
                DrawCellText(DA, x, y, w, formatter.GetHeight(10), items[10], items[12],
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
            }
            y -= formatter.GetHeight(11);
            DrawCellText(DA, x, y, w, formatter.GetHeight(11), items[11],
                formatter.TextStyleNameItem,
                formatter.HeightTxtItem, ListLayerEnum.Text);
            if (formatter.DrawEndRebar)
            {


                y -= formatter.GetHeight(12);
                // The end-rebar label is centered in the part of the cell to the right of the
                // divider. That part starts at the row-8 height and is w minus that height wide.
                DA.DrawText(this.items[13], x + formatter.GetHeight(8) + (w - formatter.GetHeight(8)) / 2, y + formatter.GetHeight(12) / 2, formatter.TextStyleNameItem, formatter.HeightTxtItem, 0, textAlignEndRebar, 1);
                // Slot 14 is expected to hold "vertical/hook", for example "1200/300", which gives
                // a vertical leg of 1200 and a hook of 300. Any other number of parts skips the
                // sketch. double.Parse throws a FormatException when a part is not a number.
                string str = items[14];
                string[] vals = str.Split('/');
                if (vals.Length == 2)
                {
                    double vertLength = double.Parse(vals[0]);
                    double hookLength = double.Parse(vals[1]);
                    this.DrawEndRebar(DA, x, y, formatter.GetHeight(8), formatter.GetHeight(12), vertLength, hookLength, formatter.TextStyleNameItem, formatter.HeightTxtItem / 2);
                }

            }
            // Writes the middle-section texts into the shifted rows of the split block. It reuses
            // the end-section slots, and writes slot 10 in its last row.
            if (!formatter.bDrawOneSect && !this.IsSameSect)
            {
                y -= formatter.GetHeight(2);
                DrawCellText(DA, x, y, w, formatter.GetHeight(2), string.Empty,
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Title);

                ListDrawer.Instance.DrawColSection(DA, this.ElemID, ColSectPart.Middle,
                    x + 0.5 * w, y + formatter.GetHeight(2) - formatter.HF,
                    formatter.Scale * formatter.SecScale);

                if (formatter.bDrawSize)
                {
                    y -= formatter.GetHeight(3);
                    DrawCellText(DA, x, y, w, formatter.GetHeight(3), items[4],
                        formatter.TextStyleNameItem,
                        formatter.HeightTxtItem, ListLayerEnum.Text);
                }

                if (formatter.bDrawSteel)
                {
                    y -= formatter.GetHeight(4);
                    DrawCellText(DA, x, y, w, formatter.GetHeight(4), items[5],
                        formatter.TextStyleNameItem,
                        formatter.HeightTxtItem, ListLayerEnum.Text);
                    y -= formatter.GetHeight(5);
                    DrawCellText(DA, x, y, w, formatter.GetHeight(5), items[6],
                        formatter.TextStyleNameItem,
                        formatter.HeightTxtItem, ListLayerEnum.Text);
                }
                if (formatter.bDrawRebar)
                {
                    y -= formatter.GetHeight(6);
                    DrawCellText(DA, x, y, w, formatter.GetHeight(6), items[7],
                        formatter.TextStyleNameItem,
                        formatter.HeightTxtItem, ListLayerEnum.Text);
                    y -= formatter.GetHeight(7);
                    DrawCellText(DA, x, y, w, formatter.GetHeight(7), items[8],
                        formatter.TextStyleNameItem,
                        formatter.HeightTxtItem, ListLayerEnum.Text);
                }
                y -= formatter.GetHeight(8);
                DrawCellText(DA, x, y, w, formatter.GetHeight(8), items[10],
                    formatter.TextStyleNameItem,
                    formatter.HeightTxtItem, ListLayerEnum.Text);
            }

            // The returned width does not depend on the flags or on ElemID.
            return w;
        }

        /// <summary>
        /// Draws an L-shaped bar sketch inside the narrow left cell, where w is the divider offset
        /// and h is the row height. For example, with x = 0, y = 0, w = 30 and h = 40, the vertical
        /// leg runs from (10, 30) to (10, 10), and the foot runs from (10, 10) to (20, 10).
        /// </summary>
        private void DrawEndRebar(VCadDrawTool DA, double x, double y, double w, double h, double vertLength, double hookLength, string textStyle, double textHeight)
        {
            Point2D pt1 = new Point2D(x + w / 3, y + 3 * h / 4);
            Point2D pt2 = new Point2D(pt1.x, y + 1 * h / 4);
            Point2D pt3 = new Point2D(x + 2 * w / 3, pt2.y);
            AddLineLayer(DA, ListLayerEnum.EndRebar);
            DA.DrawLine(pt1, pt2, (short)0);
            DA.DrawLine(pt2, pt3, (short)0);
            // The text style's height is given in paper units and is scaled to drawing units with
            // rScale. When the drawing's style of that name has a different height, a style name
            // with the rounded height appended is used instead. For example, a height of 2.5 at
            // rScale 100 gives a style named "<name>250".
            TextStyle ts = ParaManager.Instance.TextStyle_List[(int)ParaDrawing.tsMembDimUpMid];
            double rScale = 1.0 / DA.GetDrawingScales();

            double th = ts.Height * rScale;
            string name = ts.Name;
            if (Constants.NotEquals(DA.GetTextStyle(name).Height, th))
            {
                name += Math.Round(th);
            }

            // The gap keeps the numbers clear of the legs: to the right of the vertical leg's
            // midpoint, where the text is rotated 90 degrees, and below the foot's midpoint.
            double gap = ParaManager.Instance.GetConvertedLength(100);
            Point2D pt4 = new Point2D(pt1.x, (pt1.y + pt2.y) / 2);
            Point2D pt5 = new Point2D((pt2.x + pt3.x) / 2, pt3.y);
            // Both lengths are formatted with the preference precision. For example, a precision
            // of 1 turns 1200 into "1200.0".
            string txt1 = vertLength.ToString("F" + ParaManager.Instance.PreferenceDrawing.Precision);
            string txt2 = hookLength.ToString("F" + ParaManager.Instance.PreferenceDrawing.Precision);
            DA.DrawText(txt1, pt4.x + gap, pt4.y, name, 90, textAlignDimLength, 1);
            DA.DrawText(txt2, pt5.x, pt5.y - gap, name, 0, textAlignDimLength, 1);
        }

        /// <summary>
        /// Current slot count. Empty and the bounds check in SetRow both depend on it.
        /// </summary>
        public int Row
        {
            get { return row; }
        }
 
    }
}
