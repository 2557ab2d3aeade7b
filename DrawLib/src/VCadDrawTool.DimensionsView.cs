/*
 * Provides drawing helpers for blocks, aligned and rotated dimensions, dimension styles, zoom and
 * 3D view commands, redraws and selections, all working on the control's active document. Aligned
 * dimensions are built by AddDimAligned and rotated ones by AddDimLinear, and both store the new
 * entity in lastFigure. The public drawing methods first set the document's active dimension
 * style, and it stays set after they return. SelectAll and MakeSelection both empty and refill the
 * same named selection, "BlockSelection", so a selection returned by one call changes on the next
 * such call. Interactive pan and 3D rotation restart themselves when _mouseRbuttonCancel is set
 * while they run.
 */
using System;
using System.Windows.Forms;
using VDrawI5;
using NORBEVIA.MathLib;
using System.Collections;
using AxVDrawLib5;
using System.Drawing;
using NORBEVIA.Resource;

using VdPlot = VDrawI5.vdPrint;
using NORBEVIA.UIProcess.Base;
using Constants = NORBEVIA.MathLib.Constants;
using IntList = NORBEVIA.UIProcess.Base.IntList;
using DBMS.AppDB.DataClass.Types;


namespace DrawLib
{
    public partial class VCadDrawTool
    {
        #region Block Functions
        /// <summary>
        /// Upper-cases the name before searching, so any casing finds a block that was stored under
        /// an upper-case name, which is how AddBlock stores every block.
        /// </summary>
        public vdBlock GetBlockByName(string BlockName)
        {
            BlockName = BlockName.ToUpper();
            return this.blocks.FindName(BlockName);
        }

        /// <summary>
        /// Measures a block's extent as width rt[2] − rt[0] and height rt[3] − rt[1], taken from
        /// its bounding box.
        /// </summary>
        public RectProperty GetBlockSize(string BlockName)
        {
            vdBlock blockItem = GetBlockByName(BlockName);

            // The array starts as all zeros, so a missing block gives a 0 by 0 size instead of an
            // exception.
            double[] rt = new double[6];
            if (blockItem != null)
            {
                rt = (double[])blockItem.GetBoundingBox();
            }

            return new RectProperty(rt[2] - rt[0], rt[3] - rt[1]);
        }

        public bool ExistBlock(string BlockName)
        {
            return (GetBlockByName(BlockName) != null);
        }

        /// <summary>
        /// Replaces any block with the same upper-cased name: the old one is erased first, and then
        /// a new block is added at (x, y) and returned.
        /// </summary>
        public vdBlock AddBlock(string BlockName, double x, double y)
        {
            BlockName = BlockName.ToUpper();

            vdBlock block = blocks.FindName(BlockName);
            if (block != null)
            {
                block.Erase();
            }

            block = blocks.Add(BlockName, GetPtToObject(x, y));
            return block;
        }
        #endregion

        #region Dimension
        /// <summary>
        /// Draws one aligned dimension whose line lies c + d away from the measured points. dimTix
        /// chooses whether the text is moved outside the dimension, and lastFigure ends up holding
        /// the new entity.
        /// </summary>
        public VDrawI5.vdDimension DrawDimension(double x1, double y1, double x2, double y2, string dimStyleName,
            double c, double d, bool bRight, string dimText, DimTix dimTix)
        {
            // The new dimension is created under this style, and the style stays active on the
            // document after the method returns.
            this.document.ActiveDimStyle = dimStyleName;
            VDrawI5.vdDimension newDim = AddDimAligned(x1, y1, x2, y2, c + d, bRight, dimText);

            // The coordinates are passed by ref, so they are swapped here when y1 < y2. The
            // midpoint and the MeasureAngle call below then use the same point order that
            // AddDimAligned used on its own copies.
            double angle = GetAngleOfDimension(ref x1, ref y1, ref x2, ref y2, bRight);

            // DimTix.On skips this block. CheckLength moves the text only when it is wider than
            // the measured length, and AlwaysOutside always moves it.
            if (dimTix == DimTix.CheckLength || dimTix == DimTix.AlwaysOutside)
            {
                double dimLength = newDim.DimLength;
                double textWidth = GetTextWidth(newDim.GetFormattedText(), this.document.ActiveTextStyle);
                if (Constants.Greaterthan(textWidth, dimLength) || dimTix == DimTix.AlwaysOutside)
                {
                    vdDimstyle dimStyle = this.document.DimStyles.FindName(dimStyleName.ToUpper());
                    double dimTextHeight = dimStyle.TextHeight;
                    // Example: dimLength 10, textWidth 4 and TextDist 1 give an offset of 4/2 +
                    // 10/2 + 1 = 8 from the midpoint along the segment. The text centre then sits
                    // 3 units past the segment's end, which is 1 unit of gap plus half the text
                    // width.
                    double[] refPnt = (double[])AngleDistPoint((x1 + x2) / 2.0, (y1 + y2) / 2.0, angle, c + d - dimTextHeight / 2.0 - dimStyle.TextDist);
                    double offSet = textWidth / 2.0 + dimLength / 2.0 + dimStyle.TextDist;
                    newDim.TextPosition = AngleDistPoint(refPnt[0], refPnt[1], MeasureAngle(x1, y1, x2, y2), offSet);
                }
            }

            lastFigure = newDim;
            // Custom text is assigned inside AddDimAligned. Only dimensions that keep the default
            // text are invalidated again here.
            if (dimText == null || dimText == string.Empty)
            {
                newDim.Invalidate();
            }

            return newDim;
        }

        /// <summary>
        /// Same as the main overload with DimTix.On.
        /// </summary>
        public VDrawI5.vdDimension DrawDimension(double x1, double y1, double x2, double y2, string dimStyleName,
            double c, double d, bool bRight, string dimText)
        {
            return DrawDimension(x1, y1, x2, y2, dimStyleName, c, d, bRight, dimText, DimTix.On);
        }

        /// <summary>
        /// Same as the main overload with default text, because an empty string leaves dimText
        /// unassigned.
        /// </summary>
        public VDrawI5.vdDimension DrawDimension(double x1, double y1, double x2, double y2, string dimStyleName,
            double c, double d, bool bRight, DimTix dimTix)
        {
            return DrawDimension(x1, y1, x2, y2, dimStyleName, c, d, bRight, "", dimTix);
        }

        /// <summary>
        /// Default text and DimTix.On.
        /// </summary>
        public VDrawI5.vdDimension DrawDimension(double x1, double y1, double x2, double y2, string dimStyleName,
            double c, double d, bool bRight)
        {
            return DrawDimension(x1, y1, x2, y2, dimStyleName, c, d, bRight, DimTix.On);
        }

        /// <summary>
        /// Wraps one segment into the list form, with b = 0 and no total dimension, and returns the
        /// single text position.
        /// </summary>
        public ArrayList DrawDimension2(double x1, double y1, double x2, double y2, string dimStyleName, double c, double d, bool bRight)
        {
            bool bSumDim = false;
            double b = 0.0;
            ArrayList arrXp = new ArrayList();
            ArrayList arrYp = new ArrayList();
            arrXp.Add(x1);
            arrXp.Add(x2);
            arrYp.Add(y1);
            arrYp.Add(y2);

            return DrawDimension2(arrXp, arrYp, dimStyleName, b, c, d, bRight, bSumDim);
        }

        /// <summary>
        /// Draws a default dimension and then places its text explicitly. The text goes c + d plus
        /// one text height off the line from (x1, y1), perpendicular to the segment, and is then
        /// shifted textPos along the segment. Unlike AddDimAligned, the points are not reordered
        /// here, so the side follows the given order and bRight directly.
        /// </summary>
        public void DrawDimension(double x1, double y1, double x2, double y2, string dimStyleName,
            double c, double d, bool bRight, double textPos)
        {
            VDrawI5.vdDimension newDim = DrawDimension(x1, y1, x2, y2, dimStyleName, c, d, bRight);
            double angle = MeasureAngle(x1, y1, x2, y2);
            if (bRight == true)
            {
                angle -= Math.PI / 2.0;
            }
            else
            {
                angle += Math.PI / 2.0;
            }

            double height = GetTextHeight(this.document.ActiveTextStyle);
            double[] refPoint = (double[])AngleDistPoint(x1, y1, angle, c + d + height);
            newDim.TextPosition = AngleDistPoint(refPoint[0], refPoint[1], MeasureAngle(x1, y1, x2, y2), textPos);
            newDim.Invalidate();
        }

        /// <summary>
        /// Draws a chain of aligned dimensions between consecutive points, at c + d. With bSumDim
        /// it also draws an overall dimension from the first to the last point, further out at b +
        /// c + d. Example: x = 0, 100, 250 gives dimensions 0–100 and 100–250, plus 0–250 when
        /// bSumDim is true.
        /// </summary>
        public void DrawDimension(ArrayList arrXp, ArrayList arrYp, string dimStyleName,
            double b, double c, double d, bool bRight, bool bSumDim)
        {
            // Fewer than two points, or lists of different lengths, draw nothing and return
            // silently.
            if (arrXp.Count < 2 || arrXp.Count != arrYp.Count)
            {
                return;
            }

            this.document.ActiveDimStyle = dimStyleName;

            for (int i = 0; i < arrXp.Count - 1; i++)
            {
                // The lists must hold boxed doubles. Unboxing a boxed int with a (double) cast
                // throws InvalidCastException.
                double x1 = (double)(arrXp[i]);
                double y1 = (double)(arrYp[i]);
                double x2 = (double)(arrXp[i + 1]);
                double y2 = (double)(arrYp[i + 1]);
                AddDimAligned(x1, y1, x2, y2, c + d, bRight, null);
            }

            if (bSumDim == true)
            {
                double x1 = (double)(arrXp[0]);
                double y1 = (double)(arrYp[0]);
                double x2 = (double)(arrXp[arrXp.Count - 1]);
                double y2 = (double)(arrYp[arrYp.Count - 1]);
                AddDimAligned(x1, y1, x2, y2, b + c + d, bRight, null);
            }
        }

        /// <summary>
        /// The same chain logic over typed lists, so no unboxing casts are needed.
        /// </summary>
        public void DrawDimension(DBMS.AppDB.DataClass.Types.T_Double_List arrXp, DBMS.AppDB.DataClass.Types.T_Double_List arrYp, string dimStyleName,
         double b, double c, double d, bool bRight, bool bSumDim)
        {
            if (arrXp.Count < 2 || arrXp.Count != arrYp.Count)
            {
                return;
            }

            this.document.ActiveDimStyle = dimStyleName;

            for (int i = 0; i < arrXp.Count - 1; i++)
            {
                double x1 = arrXp[i];
                double y1 = arrYp[i];
                double x2 = arrXp[i + 1];
                double y2 = arrYp[i + 1];
                AddDimAligned(x1, y1, x2, y2, c + d, bRight, null);
            }

            if (bSumDim == true)
            {
                double x1 = arrXp[0];
                double y1 = arrYp[0];
                double x2 = arrXp[arrXp.Count - 1];
                double y2 = arrYp[arrYp.Count - 1];
                AddDimAligned(x1, y1, x2, y2, b + c + d, bRight, null);
            }
        }

        /// <summary>
        /// Same chain as DrawDimension, but it collects each segment dimension's TextPosition in
        /// order. The total dimension's position is not included, so n points give n − 1 entries,
        /// and invalid input gives an empty list.
        /// </summary>
        public ArrayList DrawDimension2(ArrayList arrXp, ArrayList arrYp, string dimStyleName,
            double b, double c, double d, bool bRight, bool bSumDim)
        {
            ArrayList textPositions = new ArrayList();
            if (arrXp.Count < 2 || arrXp.Count != arrYp.Count)
            {
                return textPositions;
            }

            this.document.ActiveDimStyle = dimStyleName;


            for (int i = 0; i < arrXp.Count - 1; i++)
            {
                double x1 = (double)(arrXp[i]);
                double y1 = (double)(arrYp[i]);
                double x2 = (double)(arrXp[i + 1]);
                double y2 = (double)(arrYp[i + 1]);
                vdDimension dim = AddDimAligned(x1, y1, x2, y2, c + d, bRight, null);
                textPositions.Add(dim.TextPosition);
            }

            if (bSumDim == true)
            {
                double x1 = (double)(arrXp[0]);
                double y1 = (double)(arrYp[0]);
                double x2 = (double)(arrXp[arrXp.Count - 1]);
                double y2 = (double)(arrYp[arrYp.Count - 1]);
                AddDimAligned(x1, y1, x2, y2, b + c + d, bRight, null);
            }

            return textPositions;
        }

        /// <summary>
        /// Draws a horizontal or vertical (rotated) dimension. linePosType picks the side, as
        /// described in AddDimLinear. A non-empty dimText replaces the measured text, and only
        /// default-text dimensions are invalidated.
        /// </summary>
        public vdDimension DrawDimensionLinear(double x1, double y1, double x2, double y2, string dimStyleName,
            double c, double d, int linePosType, string dimText)
        {
            this.document.ActiveDimStyle = dimStyleName;
            VDrawI5.vdDimension newDim = AddDimLinear(x1, y1, x2, y2, c + d, linePosType);
            if (dimText != null && dimText != string.Empty)
            {
                newDim.dimText = dimText;
            }

            lastFigure = newDim;
            if (dimText == null || dimText == string.Empty)
            {
                newDim.Invalidate();
            }
            return newDim;
        }

        public vdDimension DrawDimensionLinear(double x1, double y1, double x2, double y2, string dimStyleName,
            double c, double d, int linePosType)
        {
            return DrawDimensionLinear(x1, y1, x2, y2, dimStyleName, c, d, linePosType, null);
        }

        /// <summary>
        /// Reorders the points so the first one has the larger y, then returns the segment angle
        /// turned a quarter turn: clockwise when bRight is set and anticlockwise otherwise. This is
        /// the direction in which the dimension line is offset.
        /// </summary>
        private double GetAngleOfDimension(ref double x1, ref double y1, ref double x2, ref double y2, bool bRight)
        {
            // Example: (0, 5) and (0, 10) become (0, 10) and (0, 5). bRight is inverted so the
            // chosen side of the measured edge stays the same despite the reversed direction.
            if (Constants.Lessthan(y1, y2))
            {
                Constants.Switch(ref x1, ref x2);
                Constants.Switch(ref y1, ref y2);
                // bRight is a value parameter, so this flip only affects the angle chosen below.
                // The coordinate swap, by contrast, reaches the caller.
                bRight = !bRight;
            }

            double angle = MeasureAngle(x1, y1, x2, y2);
            if (bRight == true)
            {
                angle -= Math.PI / 2.0;
            }
            else
            {
                angle += Math.PI / 2.0;
            }
            return angle;
        }

        /// <summary>
        /// Creates an aligned dimension with its line point offset linePos from the second
        /// (reordered) point, along the perpendicular angle. It applies custom text if given,
        /// records lastFigure, and for right-side dimensions may move the text when it does not
        /// fit.
        /// </summary>
        private vdDimension AddDimAligned(double x1, double y1, double x2, double y2,
            double linePos, bool bRight, string dimText)
        {
            double angle = GetAngleOfDimension(ref x1, ref y1, ref x2, ref y2, bRight);
            // The coordinates were possibly swapped by the call above, so the dimension's
            // definition points follow the higher-y-first order.
            vdDimension dim = virtualVdraw.ActiveDocument.Entities.AddDimAligned(GetPtToObject(x1, y1), GetPtToObject(x2, y2),
                AngleDistPoint(x2, y2, angle, linePos));

            if (dimText != null && dimText != string.Empty)
            {
                dim.dimText = dimText;
            }
            AddXProperties(dim.XProperties);

            this.lastFigure = dim;
            if (dimText == null || dimText == string.Empty)
            {
                dim.Invalidate();
            }

            // ******************************************************************
            // BEGIN - 치수선이 성립하지 못 할때, 기본 Text를 치수선 우측에 보낸다. 
            // ******************************************************************
            MiviTro.Professional.vdFigures.vdDimension item = dim.WrapperObject as MiviTro.Professional.vdFigures.vdDimension;
            // Only right-side dimensions get the fit check that follows.
            if (bRight)
            {
                // This text object is used only to measure the default dimension text in the
                // dimension's text style. It is not added to the drawing here.
                MiviTro.Professional.vdFigures.vdText text = new MiviTro.Professional.vdFigures.vdText();
                text.SetUnRegisterDocument(this.VdfDocument);
                text.setDocumentDefaults();
                text.InitializeProperties();
                text.Style = item.TextStyle;
                text.TextString = item.GetdimDefaultText();
                text.Update();

                double textWidth = text.BoundingBox.Width;

                // Example: textWidth 4 and TextDist 1 give a threshold of (4 + 1) × 1.1 = 5.5, so
                // a measurement of 5 moves the text and a measurement of 6 leaves it.
                if (item.Measurement < (textWidth + item.TextDist) * 1.1)
                {
                    item.TextMovement = MiviTro.Professional.Constants.VdConstDimTextMovement.DimLine;
                    // Unit direction from the first to the second definition point, which is the
                    // direction being measured.
                    Vector2D dirDimLine = new Vector2D(item.DefPoint2.x - item.DefPoint1.x, item.DefPoint2.y - item.DefPoint1.y).Normalize;
                    // Unit direction from the line position to the second definition point. It is
                    // used to step the text across the dimension line.
                    Vector2D dirArrow2Line = new Vector2D(item.DefPoint2.x - item.LinePosition.x, item.DefPoint2.y - item.LinePosition.y).Normalize;
                    // Steps back half the measurement from the line position along the measured
                    // direction, then one text height further (next line).
                    Point2D textPt = new Point2D(item.LinePosition.x, item.LinePosition.y) - (dirDimLine * item.Measurement / 2);
                    textPt = textPt - (dirArrow2Line * item.TextHeight);
                    item.TextPosition = new MiviTro.Geometry.gPoint(textPt.x, textPt.y);
                    // Without this flag, the explicit TextPosition would give way to the default
                    // placement.
                    item.UsingDefaultTextPosition = false;
                    item.TextVerJust = MiviTro.Professional.Constants.VdConstDimTextVerJust.BaseLine;
                }
            }            
            // ******************************************************************
            // END - 치수선이 성립하지 못 할때, 기본 Text를 치수선 우측에 보낸다. 
            // ******************************************************************


            return dim;
        }

        /// <summary>
        /// Creates a rotated dimension at rotation 0 or a quarter turn. Its line point is offset
        /// linePos from an endpoint chosen by linePosType: 0 is above the higher point, 1 is below
        /// the lower point, 2 is left of the leftmost point and 3 is right of the rightmost point.
        /// </summary>
        private vdDimension AddDimLinear(double x1, double y1, double x2, double y2, double linePos, int linePosType)
        {
            double argAngle = 0.0;
            double xPoint = 0.0;
            double yPoint = 0.0;
            double rotation = 0.0;

            // Horizontal dimension. The offset starts at the endpoint with the larger y; when both
            // y are equal, the second point is used.
            if (linePosType == 0) // 상단수평
            {
                argAngle = Math.PI / 2.0;
                rotation = 0.0;
                xPoint = y1 > y2 ? x1 : x2;
                yPoint = Math.Max(y1, y2);
            }
            else if (linePosType == 1)
            {
                // Horizontal, offset at 3π/2 from the endpoint with the smaller y.
                argAngle = 3.0 * Math.PI / 2.0;
                rotation = 0.0;
                xPoint = y1 < y2 ? x1 : x2;
                yPoint = Math.Min(y1, y2);
            }
            else if (linePosType == 2) // 좌측수직
            {
                // Vertical, offset at π from the endpoint with the smaller x.
                argAngle = Math.PI;
                rotation = Math.PI / 2.0;
                xPoint = Math.Min(x1, x2);
                yPoint = x1 < x2 ? y1 : y2;
            }
            else if (linePosType == 3)
            {
                // Vertical, offset at angle 0 from the endpoint with the larger x. The rotation
                // 90·π/180 equals the π/2 used for type 2.
                argAngle = 0.0;
                rotation = 90.0 * Math.PI / 180.0;
                xPoint = Math.Max(x1, x2);
                yPoint = x1 > x2 ? y1 : y2;
            }

            // Any linePosType other than 0–3 leaves every value at zero, so the line point is
            // offset from (0, 0) at angle 0 with no rotation.
            VDrawI5.vdDimension newDim = virtualVdraw.ActiveDocument.Entities
                .AddDimRotated(GetPtToObject(x1, y1), GetPtToObject(x2, y2),
                AngleDistPoint(xPoint, yPoint, argAngle, linePos), rotation);
            AddXProperties(newDim.XProperties);
            this.lastFigure = newDim;

            return newDim;
        }

        /// <summary>
        /// Changes precision on an existing style only. It returns null without creating anything
        /// when the upper-cased name is not found.
        /// </summary>
        public vdDimstyle ModifyDimPrecision(string dimStyleName, short precision)
        {
            vdDimstyle dimStyle = this.document.DimStyles.FindName(dimStyleName.ToUpper());
            if (dimStyle != null)
            {
                dimStyle.DecimalPrecision = precision;
            }
            return dimStyle;
        }

        /// <summary>
        /// Same as the full overload with a linear scale factor of 1.0.
        /// </summary>
        public vdDimstyle AddDimStyle(string DimStyleName, string TextStyleName,
            double textHeight, short textVerJust, short textHorJust, short textHorRotation,
            short decimalPrecision, short textColor, int arrow, double arrowSize,
            double extLineDist1, double extLineDist2, double textDist, double scaleFactor, bool UseDivisionUnit)
        {
            return AddDimStyle(DimStyleName, TextStyleName,
            textHeight, textVerJust, textHorJust, textHorRotation,
            decimalPrecision, textColor, arrow, arrowSize,
            extLineDist1, extLineDist2, textDist, scaleFactor, 1.0, UseDivisionUnit);
        }

        /// <summary>
        /// Creates the style if absent, setting its justification, rotation, scale, precision and
        /// optional unit. If the style exists, those settings are kept and the precision is only
        /// ever raised. Text style, height, arrow, colours, distances and linear scale are
        /// overwritten in both cases, and the style is made active.
        /// </summary>
        public vdDimstyle AddDimStyle(string DimStyleName, string TextStyleName,
            double textHeight, short textVerJust, short textHorJust, short textHorRotation,
            short decimalPrecision, short textColor, int arrow, double arrowSize,
            double extLineDist1, double extLineDist2, double textDist, double scaleFactor,
            double linearScaleFactor, bool UseDivisionUnit)
        {
            vdDimstyle dimStyle = this.document.DimStyles.FindName(DimStyleName.ToUpper());
            if (dimStyle == null)
            {
                // The style is added under the name as passed, while lookups and activation use
                // the upper-cased form.
                dimStyle = this.document.DimStyles.Add(DimStyleName);
                dimStyle.TextVerJust = (VdConstDimTextVerJust)textVerJust;
                dimStyle.TextHorJust = textHorJust;
                dimStyle.TextHorRotation = (VdConstDimTextHorRot)textHorRotation;
                dimStyle.ScaleFactor = scaleFactor;
                dimStyle.DecimalPrecision = decimalPrecision;
                if (UseDivisionUnit)
                {
                    dimStyle.DimLunit = (VdConstLunits)6;
                }
            }
            else
            {
                // Example: an existing precision of 2 with a request of 3 becomes 3; a request of
                // 1 leaves it at 2.
                if (decimalPrecision > dimStyle.DecimalPrecision)
                {
                    dimStyle.DecimalPrecision = decimalPrecision;
                }
            }

            this.document.ActiveDimStyle = DimStyleName.ToUpper();
            string arrowName = string.Empty;
            // 1 selects the default arrow and 2 the dash. 0 and every other value fall back to the
            // circle.
            switch (arrow)
            {
                case 0:
                    arrowName = "VDDIM_CIRCLE";
                    break;
                case 1:
                    arrowName = "VDDIM_DEFAULT";
                    break;
                case 2:
                    arrowName = "VDDIM_DASH";
                    break;
                default:
                    arrowName = "VDDIM_CIRCLE";
                    break;
            }
            dimStyle.TextStyle = TextStyleName.ToUpper();
            dimStyle.TextHeight = textHeight;
            dimStyle.ArrowName = arrowName;
            dimStyle.ArrowSize = arrowSize;
            dimStyle.TextColor.ColorIndex = textColor;
            dimStyle.ExtLineDist1 = extLineDist1;
            dimStyle.ExtLineDist2 = extLineDist2;
            dimStyle.TextDist = textDist;
            dimStyle.LinearScaleFactor = linearScaleFactor;
            // Extension and dimension line colours follow the entity's layer instead of a fixed
            // colour.
            dimStyle.ExtLineColor.ByLayer = true;
            dimStyle.DimLineColor.ByLayer = true;

            return dimStyle;
        }

        /// <summary>
        /// Convenience form: vertical justification 1; horizontal justification, rotation,
        /// precision and colour all 0; scale 1; linear scale 1.0.
        /// </summary>
        public void AddDimStyle(string DimStyleName, string TextStyleName,
            double textHeight, int arrow, double arrowSize,
            double extLineDist1, double extLineDist2, double textDist, bool UseDivisionUnit)
        {
            AddDimStyle(DimStyleName, TextStyleName,
                textHeight, 1, 0, 0, 0,
                0, arrow, arrowSize,
                extLineDist1, extLineDist2, textDist, 1, UseDivisionUnit);
        }

        /// <summary>
        /// As above, but with a caller-supplied linear scale factor.
        /// </summary>
        public void AddDimStyle(string DimStyleName, string TextStyleName,
            double textHeight, int arrow, double arrowSize,
            double extLineDist1, double extLineDist2, double textDist, double linearScaleFactor, bool UseDivisionUnit)
        {
            AddDimStyle(DimStyleName, TextStyleName,
                textHeight, 1, 0, 0, 0,
                0, arrow, arrowSize,
                extLineDist1, extLineDist2, textDist, 1, linearScaleFactor, UseDivisionUnit);
        }

        /// <summary>
        /// Adds the given style object only when no style with its upper-cased name exists. That
        /// name becomes active either way, so an existing style of the same name wins over the
        /// passed one.
        /// </summary>
        public void AddDimStyle(vdDimstyle vdDimStyle)
        {
            string strDimStyleName = vdDimStyle.StyleName.ToUpper();
            vdDimstyle dimStyle = this.document.DimStyles.FindName(strDimStyleName);
            if (dimStyle == null)
            {
                this.document.DimStyles.AddItem(vdDimStyle);
            }
            this.document.ActiveDimStyle = strDimStyleName;
        }

        /// <summary>
        /// Returns the style with the upper-cased name, or throws a plain Exception when it is
        /// missing.
        /// </summary>
        protected vdDimstyle GetDimStyle(string DimStyleName)
        {
            vdDimstyle newDimStyle = this.document.DimStyles.FindName(DimStyleName.ToUpper());
            if (newDimStyle == null)
            {
                newDimStyle = this.document.DimStyles.FindName("0");
                throw new Exception("The Dimension Style is not created. Check it.");
            }
            return newDimStyle;
        }

        /// <summary>
        /// Scans every style and returns the index of the last exact match against the upper-cased
        /// name. It returns 0 both when the first style matches and when none does.
        /// </summary>
        private int GetDimStylesID(string dimStyleName)
        {
            int index = 0;
            for (int i = 0; i < this.document.DimStyles.Count; i++)
            {
                if (this.document.DimStyles[i].StyleName == (dimStyleName.ToUpper()))
                {
                    index = i;
                }
            }
            return index;
        }

        /// <summary>
        /// Returns null when no control is attached. Otherwise it looks up the active style's name
        /// without upper-casing it.
        /// </summary>
        public vdDimstyle GetActiveDimStyleObject()
        {
            if (this.virtualVdraw == null)
            {
                return null;
            }
            string activeDimStyleName = this.virtualVdraw.ActiveDocument.ActiveDimStyle;
            return this.virtualVdraw.ActiveDocument.DimStyles.FindName(activeDimStyleName);
        }

        public string GetActiveDimStyle()
        {
            if (this.virtualVdraw == null)
            {
                return null;
            }
            return this.virtualVdraw.ActiveDocument.ActiveDimStyle;
        }

        /// <summary>
        /// Does nothing when no control is attached.
        /// </summary>
        public void SetActiveDimStyle(string activeDimStyleName)
        {
            if (this.virtualVdraw == null)
            {
                return;
            }
            this.virtualVdraw.ActiveDocument.ActiveDimStyle = activeDimStyleName;
        }

        /// <summary>
        /// Stores the current active style name so RestorePreviousActiveDimStyle can reinstate it
        /// after temporary style changes.
        /// </summary>
        public void SaveToPreviousActiveDimStyle()
        {
            _previousActiveDimStyle = GetActiveDimStyle();
        }

        /// <summary>
        /// Entity events are frozen while the style is switched back, then unfrozen.
        /// </summary>
        public void RestorePreviousActiveDimStyle()
        {
            VirtualVdraw.FreezeEntityEvents(1);
            SetActiveDimStyle(_previousActiveDimStyle);
            VirtualVdraw.FreezeEntityEvents(0);
        }
        #endregion


        #region Zoom
        /// <summary>
        /// Reports the extent of all entities. The upper-left corner is (rt[0], rt[3]) and the
        /// bottom-right corner is (rt[2], rt[1]). SelectAll refills the shared selection as a side
        /// effect.
        /// </summary>
        public void GetAllEntitysBounds(out double xUL, out double yUL, out double xBR, out double yBR)
        {
            vdSelection sel = SelectAll();
            double[] rt = new double[6];
            rt = ObjectToPt(sel.GetBoundExtends());
            xUL = rt[0];
            yUL = rt[3];
            xBR = rt[2];
            yBR = rt[1];
        }

        public double[] GetBoundExtends()
        {
            return ObjectToPt(this.virtualVdraw.ActiveDocument.GetBoundExtends());
        }

        /// <summary>
        /// Computes the visible area as the render size in pixels times the pixel size, centred on
        /// the document origin. Example: 800 pixels at size 0.5 is 400 units wide, so origin X 100
        /// gives x from −100 to 300.
        /// </summary>
        public double[] GetBoundExtendsOfVisibleView()
        {
            double viewSize = this.virtualVdraw.Render.PixelSize;
            double width = this.VirtualVdraw.Render.Width * viewSize;
            double height = this.VirtualVdraw.Render.Height * viewSize;

            double[] rt = new double[4];   // x1, y1, x2, y2
            rt[0] = this.VirtualVdraw.ActiveDocument.OriginX - width / 2.0;
            rt[1] = this.VirtualVdraw.ActiveDocument.OriginY - height / 2.0;
            rt[2] = this.VirtualVdraw.ActiveDocument.OriginX + width / 2.0;
            rt[3] = this.VirtualVdraw.ActiveDocument.OriginY + height / 2.0;

            return rt;
        }

        /// <summary>
        /// Lets the user pick a window interactively. isGetPointStatus stays true only while points
        /// are being picked and is reset on each exit path.
        /// </summary>
        public void ZoomWindowPreMode()
        {
            this.isGetPointStatus = true;
            double[] pntA = GetObjectToPt(this.virtualVdraw.CursorPos);
            if (pntA == null)
            {
                this.isGetPointStatus = false;
                return;
            }
            // Asks for the second corner, rubber-banded from the first. Cancelling returns null
            // and skips the zoom.
            double[] pntB = (double[])this.virtualVdraw.Utility.GetCorner(pntA);
            if (pntB == null)
            {
                this.isGetPointStatus = false;
                return;
            }

            this.isGetPointStatus = false;
            // The corners are truncated to int for Point, so fractional parts are lost before
            // PtToObject converts them back.
            ZoomWindow(new System.Drawing.Point((int)pntA[0], (int)pntA[1]), new System.Drawing.Point((int)pntB[0], (int)pntB[1]));
        }

        /// <summary>
        /// Starts an interactive window zoom in which the user supplies both corners.
        /// </summary>
        public void ZoomWindow()
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("W", "USER", "USER");
        }

        public void ZoomWindow(System.Drawing.Point pt1, System.Drawing.Point pt2)
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("W", PtToObject(pt1), PtToObject(pt2));
        }

        public void ZoomWindow(NORBEVIA.MathLib.Point3D pt1, NORBEVIA.MathLib.Point3D pt2)
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("W", PtToObject(pt1), PtToObject(pt2));
        }

        public void ZoomWindow(double x1, double y1, double x2, double y2)
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("W", PtToObject(x1, y1), PtToObject(x2, y2));
        }


        /// <summary>
        /// Scales the view by 1.11. ZoomOut uses 0.9, and the overloads pass the caller's ratio
        /// through unchecked.
        /// </summary>
        public void ZoomIn()
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("S", 1.11, "USER");
        }

        public void ZoomIn(double InRatio)
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("S", InRatio, "USER");
        }

        public void ZoomOut()
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("S", 0.9, "USER");
        }

        public void ZoomOut(double OutRatio)
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("S", OutRatio, "USER");
        }

        /// <summary>
        /// "A", "E" and "P" select the zoom mode for all, extents and previous.
        /// </summary>
        public void ZoomAll()
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("A", 0, 0);
        }

        public void ZoomExtents()
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("E", 0, 0);
        }

        public void ZoomPrevious()
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.Zoom("P", 0, 0);
        }

        /// <summary>
        /// Zooms so that every entity fits a width × height view while keeping that aspect, then
        /// scales the window by viewRatio. A non-positive ratio is treated as 1.
        /// </summary>
        public void ZoomExtentsJustify(int width, int height, double viewRatio)
        {
            if (viewRatio <= 0.0d)
            {
                viewRatio = 1.0d;
            }
            vdSelection items = SelectAll();
            double[] points = ObjectToPt(items.GetBoundExtends());

            // Upper-left of the extents is (minimum x, maximum y), and bottom-right is (maximum x,
            // minimum y).
            Point3D ptMinExt = new Point3D(points[0], points[3], 0);
            Point3D ptMaxExt = new Point3D(points[2], points[1], 0);
            Point3D ptCntExt = (ptMinExt + ptMaxExt) / 2.0d;

            bool flgFit;
            double currZoomW;
            double currZoomH;

            // The extents' width decides the fit when the view is relatively narrower than the
            // extents; otherwise the height decides it. Example: an 800 × 600 view (1.33) with 100
            // × 50 extents (2.0) fits by width.
            if ((double)width / (double)height > Math.Abs((points[0] - points[2]) / (points[1] - points[3])))
                flgFit = false;
            else
                flgFit = true;

            if (flgFit)
            {
                // Continuing the example: width 100 gives height 100 × 600 / 800 = 75. In the next
                // line the added term is (800 − 100 × 600 / 75) × 75 / 600 = 0, so the width stays
                // 100.
                currZoomW = ptMaxExt.x - ptMinExt.x;
                currZoomH = currZoomW * height / width;
                currZoomW = currZoomW + (width - currZoomW * height / currZoomH) * currZoomH / height;
            }
            else
            {
                // ptMinExt.y is the top and ptMaxExt.y the bottom, so this height is positive.
                currZoomH = ptMinExt.y - ptMaxExt.y;
                currZoomW = currZoomH * width / height;
                currZoomH = currZoomH + (height - currZoomH * width / currZoomW) * currZoomW / width;
            }

            // Example: viewRatio 1.1 turns 100 × 75 into 110 × 82.5, which leaves a margin around
            // the drawing.
            double ViewW = currZoomW * viewRatio;
            double ViewH = currZoomH * viewRatio;

            // The window is centred on the extents' centre, with its top-left and bottom-right
            // corners built from half the view size.
            Point3D ptMinView = new Point3D(ptCntExt.x - ViewW / 2.0d, ptCntExt.y + ViewH / 2.0d, 0);
            Point3D ptMaxView = new Point3D(ptCntExt.x + ViewW / 2.0d, ptCntExt.y - ViewH / 2.0d, 0);
            ZoomWindow(ptMinView, ptMaxView);
        }

        /// <summary>
        /// Uses the control's own size as the view aspect.
        /// </summary>
        public void ZoomExtentsJustify(double viewRatio)
        {
            ZoomExtentsJustify(this.virtualVdraw.Width, this.virtualVdraw.Height, viewRatio);
        }

        // * 3d 모드 함수 
        public void View3DRot()
        {
            // Does nothing when no control is attached.
            if (this.virtualVdraw == null)
            {
                return;
            }
            this.virtualVdraw.CommandAction.View3D("VROT");
            // A right-button cancel during rotation restarts the command after clearing the flag.
            // It keeps restarting for as long as each run ends with the flag set.
            if (this._mouseRbuttonCancel)
            {
                this._mouseRbuttonCancel = false;
                View3DRot();
            }
        }

        public void View3DSW()
        {
            // Switches the document into 3D mode before the south-west isometric view. ViewIsoSW
            // issues the same view without changing the mode.
            this.virtualVdraw.ActiveDocument.View3DMode = VdConstDrawMode.vdc_3D;
            this.virtualVdraw.CommandAction.View3D("VISW");
        }
    
        /// <summary>
        /// 3D HiddenLine - [Shade] http://www.mivitro.com/
        /// </summary>
        public void shadeon()
        {
            this.virtualVdraw.CommandAction.View3D("shadeon");
        }

        // * 3d 모드 함수 2 
        public void ViewTop()
        {
            this.virtualVdraw.CommandAction.View3D("VTOP");
        }

        public void ViewBottom()
        {
            this.virtualVdraw.CommandAction.View3D("VBOTTOM");
        }

        public void ViewLeft()
        {
            this.virtualVdraw.CommandAction.View3D("VLEFT");
        }

        public void ViewRight()
        {
            this.virtualVdraw.CommandAction.View3D("VRIGHT");
        }

        public void ViewFront()
        {
            this.virtualVdraw.CommandAction.View3D("VFRONT");
        }

        public void ViewBack()
        {
            this.virtualVdraw.CommandAction.View3D("VBACK");
        }

        public void ViewIsoSW()
        {
            this.virtualVdraw.CommandAction.View3D("VISW");
        }

        public void ViewIsoSE()
        {
            this.virtualVdraw.CommandAction.View3D("VISE");
        }

        public void ViewIsoNE()
        {
            this.virtualVdraw.CommandAction.View3D("VINE");
        }

        public void ViewIsoNW()
        {
            this.virtualVdraw.CommandAction.View3D("VINW");
        }

        public short FillMode
        {
            get { return nFillMode; }
            set { nFillMode = value; }
        }


        public void View2D()
        {
            // Returns the document to plan mode and zooms to extents.
            this.virtualVdraw.ActiveDocument.View3DMode = VdConstDrawMode.vdc_PLANW;
            this.virtualVdraw.CommandAction.Zoom("E", 0, 0);
        }

        #endregion


        #region Utility

        public void Pan()
        {
            this.virtualVdraw.CommandAction.Pan();
            // Same restart-on-right-button-cancel behaviour as View3DRot.
            if (_mouseRbuttonCancel)
            {
                _mouseRbuttonCancel = false;

                Pan();
            }
        }

        public void Redraw()
        {
            // Entity events are frozen around the redraw and unfrozen afterwards. RegenAll does
            // the same, and Refresh does not.
            VirtualVdraw.FreezeEntityEvents(1);
            this.virtualVdraw.Redraw();
            VirtualVdraw.FreezeEntityEvents(0);
        }

        public void RegenAll()
        {
            VirtualVdraw.FreezeEntityEvents(1);
            this.virtualVdraw.CommandAction.RegenAll();
            VirtualVdraw.FreezeEntityEvents(0);
        }

        public void Refresh()
        {
            this.virtualVdraw.Refresh();
        }

        public void SetLimits(double[] limitPnt)
        {
            this.document.Limits = limitPnt;
        }

        /// <summary>
        /// Sets the drawing limits to the first four values of the current entity extents. It
        /// refills the shared selection through SelectAll.
        /// </summary>
        public void SetLimits()
        {
            vdSelection allItems = this.SelectAll();
            double[] extents = ObjectToPt(allItems.GetBoundExtends());
            double[] limits = new double[4];
            limits[0] = extents[0];
            limits[1] = extents[1];
            limits[2] = extents[2];
            limits[3] = extents[3];
            SetLimits(limits);
        }
        #endregion


        #region Selection and UnSelection

        /// <summary>
        /// Exposes the current selection payload held in _sendingObjects. UnselectAll clears it
        /// when it is an IntList.
        /// </summary>
        public object SelectedObjects { get { return this._sendingObjects; } }
        /// <summary>
        /// Stores the control that UnselectAll notifies with the emptied selection.
        /// </summary>
        public void SetBindingControl(System.Windows.Forms.Control ctrl)
        {
            this._bindingCtrl = ctrl;
        }
        /// <summary>
        /// Runs an interactive selection and returns the document's whole selections collection,
        /// not just the new selection.
        /// </summary>
        public vdSelections Select()
        {
            this.virtualVdraw.MousePointer = VdConstMouse.VDIDC_DEFAULT;
            this.virtualVdraw.CommandAction.CmdSelect("USER");
            return this.virtualVdraw.ActiveDocument.Selections;
        }

        /// <summary>
        /// Reuses or creates the shared "BlockSelection", empties it and fills it with every
        /// entity. The corner points are passed only to satisfy the call.
        /// </summary>
        public vdSelection SelectAll()
        {
            vdSelection sel;
            string nameOfSelection = "BlockSelection";
            vdSelection find = selections.FindName(nameOfSelection);
            if (find != null)
            {
                sel = find;
            }
            else
            {
                sel = selections.Add(nameOfSelection);
            }
            sel.RemoveAll();

            sel.Select("ALL", PtToObject(-1.0, -1.0), PtToObject(1.0, 1.0));

            return sel;
        }

        public void UnselectAll()
        {
            UnselectAll(true);
        }

        /// <summary>
        /// Resets highlighting on every entity. It then clears the IntList selection, sends the
        /// emptied list to the bound control and optionally redraws, and finally clears the member
        /// keys.
        /// </summary>
        public void UnselectAll(bool isRedraw)
        {
            vdSelection selected = MakeSelection(-1, -1, 1, 1, SelectionMode.ALL);
            selected.HighLight = VdConstHighLight.VdHightLightShowNormal;

            // Only an IntList payload is cleared, sent and redrawn. Any other payload skips the
            // whole block, including the redraw.
            IntList selectedMemberNumbers = _sendingObjects as IntList;
            if (selectedMemberNumbers != null)
            {
                selectedMemberNumbers.Clear();
                // The bound control is notified only when it implements IBindingCtrl. The empty
                // list tells it that nothing is selected.
                if (_bindingCtrl != null && _bindingCtrl.GetType().GetInterface("NORBEVIA.UIProcess.Base.IBindingCtrl") == typeof(NORBEVIA.UIProcess.Base.IBindingCtrl))
                {
                    NORBEVIA.UIProcess.Base.IBindingCtrl bCtrl = (NORBEVIA.UIProcess.Base.IBindingCtrl)_bindingCtrl;
                    bCtrl.SendSelectedData(selectedMemberNumbers);
                }
                if (isRedraw) Redraw();
            }

            if (_selectedMemberKeys != null)
            {
                _selectedMemberKeys.Clear();
            }
        }

        /// <summary>
        /// Refills the shared "BlockSelection" using the requested mode: "C" for crossing, "W" for
        /// window and "ALL" for everything. A mode outside these three leaves the type string
        /// empty.
        /// </summary>
        public vdSelection MakeSelection(double x1, double y1, double x2, double y2, SelectionMode SelOption)
        {
            vdSelection sel;
            string nameOfSelection = "BlockSelection";
            vdSelection find = selections.FindName(nameOfSelection);
            if (find != null)
            {
                sel = find;
            }
            else
            {
                sel = selections.Add(nameOfSelection);
            }
            sel.RemoveAll();
            string StrSelType = "";
            switch (SelOption)
            {
                case SelectionMode.Cross:
                    StrSelType = "C";
                    break;
                case SelectionMode.Window:
                    StrSelType = "W";
                    break;
                case SelectionMode.ALL:
                    StrSelType = "ALL";
                    break;
            }


            sel.Select(StrSelType, GetPtToObject(x1, y1), GetPtToObject(x2, y2));
            return sel;
        }

        /// <summary>
        /// Defaults to a window selection.
        /// </summary>
        public vdSelection MakeSelection(double x1, double y1, double x2, double y2)
        {
            return this.MakeSelection(x1, y1, x2, y2, SelectionMode.Window);
        }

        /// <summary>
        /// Selects entities by their extended property names and returns the result without entries
        /// already marked deleted. An empty name array makes xpropNames[0] throw
        /// IndexOutOfRangeException.
        /// </summary>
        public vdSelection MakeSelection(string xpropName)
        {
            object filterName = null;
            object filterValue = null;
            string[] xpropNames = GetXPropertyNames(xpropName).ConvertToStringArray();
            // The filter is created with a null name and value, so it matches on the XProperties
            // set below.
            vdFilterObject filter = this.virtualVdraw.ActiveDocument.Selections.CreateFilter(filterName, filterValue);

            filter.XProperties = xpropNames;
            vdSelection result = this.virtualVdraw.ActiveDocument.Selections.FilterSelect(xpropNames[0], filter);
            // Iterates from the end so that removing an item does not shift the indices still to
            // be checked.
            for (int i = result.Count - 1; i >= 0; i--)
            {
                if (result[i].Deleted)
                {
                    result.RemoveItem(result[i]);
                }
            }
            return result;
        }
        #endregion
    }
}
