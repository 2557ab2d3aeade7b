/*
 * Draws one beam span's cross-section into a CAD drawing tool. It draws the concrete outline first
 * (a plain rectangle, a T-shape, or a rectangle with short slab ledges at the top), then optional
 * dimensions, side bars, stirrups and the top and bottom bar rows. Covers, styles and scale
 * factors come from the shared ParaManager.Instance settings, and _isModifyMode forces colour 7
 * and changes which dimensions appear. Stirrups are drawn before the main bars because the stirrup
 * routines fill index and x-position lists that the side with fewer bars may reuse to put its bars
 * on stirrup legs. The caller's active layer is saved on entry and restored before either return.
 */
using DrawLib;
using NORBEVIA.Code;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.MathLib;
using System;
namespace NORBEVIA.Display{ public partial class DrawConcSection { 
/// <summary>
/// Returns false when rbRec is null or holds no rebar, after the outline and dimensions are already
/// drawn; otherwise returns true. xCenter and yTop are turned into the section's left and top
/// drawing coordinates by GetLeftPosition and GetTopPosition, and dScale converts section units to
/// drawing units throughout.
/// </summary>
protected bool DrawBemSpanSecSymmetry(VCadDrawTool DA, BarSection barSec, BemSecRebarRec rbRec, double xCenter, double yTop, double dScale)
{
    // Captured so that both return paths can put the caller's layer back after the AddLayer calls
    // below have changed it.
    string activeLayer = DA.GetActiveLayer();
    double width = barSec.GetMaxWidth();
    double height = barSec.GetMaxHeight();
    double dDrawingScaleReverse = 1.0 / DA.GetDrawingScales();
    double num4 = ParaManager.Instance.TextStyle_List[(int)TextStyleType.Dimension_Inner].Height;
    double diaScale = ParaManager.Instance.BeamListStyle.DiaScale;
    double distanceScale = ParaManager.Instance.BeamListStyle.DistanceScale;
    double left = GetLeftPosition(xCenter, width * dScale, dDrawingScaleReverse, false);
    double top = GetTopPosition(yTop, dDrawingScaleReverse, false);
    int Cover_Inner = ParaManager.Instance.BeamCode.Cover_Inner;
    // Corner diameters stay 0 when there is no rebar, so the covers below fall back to the bare
    // Cover_Inner value.
    int cornerTopDia = 0;
    int cornerBotDia = 0;
    if (rbRec != null && rbRec.ExistRebar())
    {
        // Only the first top and first bottom rows' corner bars set the vertical covers; deeper
        // rows are offset from these with TopBarSpace and BotBarSpace.
        cornerTopDia = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[0].Dia].OuterDia;
        cornerBotDia = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[0].Dia].OuterDia;
    }
    // Distance from the face to the corner-bar centre in drawing units, e.g. cover 40, outer dia
    // 25, diaScale 1, dScale 0.05 gives (40 + 12.5) * 0.05 = 2.625.
    double coverNCorTop = ((double)Cover_Inner + (double)cornerTopDia * diaScale * 0.5) * dScale;
    double coverNCorBot = ((double)Cover_Inner + (double)cornerBotDia * diaScale * 0.5) * dScale;
    // The larger vertical cover is reused as the horizontal width of the slab ledges in the
    // slab-thickness outline and as the outward shift of the side dimensions.
    double coverNCorLR = Math.Max(coverNCorTop, coverNCorBot);
    LineLayerStyle lineLayerStyle = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Drawing];
    // In modify mode every layer this method adds uses colour 7 instead of the configured colour;
    // the same pattern repeats for the dimension, bar, stirrup and spacer layers.
    short color = ((!_isModifyMode) ? lineLayerStyle.LineColor : (short)7);
    DA.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, color, lineLayerStyle.LineWeight);
    double slabThickness = ParaManager.Instance.BeamListStyle.SlabThickness;
    // The slab ledge is drawn only when it is enabled, the section is deeper than the slab and
    // _isRCtype is set; a T-shape takes its own branch first whatever this flag says.
    bool drawSlabThickness = ParaManager.Instance.BeamListStyle.SlabVisable && Constants.Greaterthan(height, slabThickness) && _isRCtype;
    // For "T", Size[1] is used as the full top width, Size[2] as the web width and Size[3] as the
    // top part's thickness. Width is overwritten here, so every later dimension and bar position
    // follows the web. For example, Size[1] 800 and Size[2] 300 at dScale 0.05 give ledges of (800
    // - 300) / 2 * 0.05 = 12.5 on each side.
    if (barSec.Shape == "T")
    {
        width = barSec.SectI.Size[2];
        coverNCorLR = (barSec.SectI.Size[1] - width) / 2.0 * dScale;
        slabThickness = barSec.SectI.Size[3];
        double sLeft = left;
        double sTop = top;
        // Top edge, then the two short outer end edges of the top part; unlike the slab-thickness
        // branch, the ends are closed.
        DA.DrawLine(sLeft - coverNCorLR, sTop, sLeft + width * dScale + coverNCorLR, sTop);
        DA.DrawLine(sLeft - coverNCorLR, sTop, sLeft - coverNCorLR, sTop - slabThickness * dScale);
        DA.DrawLine(sLeft + width * dScale + coverNCorLR, sTop, sLeft + width * dScale + coverNCorLR, sTop - slabThickness * dScale);
        sTop -= slabThickness * dScale;
        // Undersides of the two projections, drawn outward from the web faces.
        DA.DrawLine(sLeft, sTop, sLeft - coverNCorLR, sTop);
        DA.DrawLine(sLeft + width * dScale, sTop, sLeft + width * dScale + coverNCorLR, sTop);
        // Web sides run from the underside of the top part down the remaining height -
        // slabThickness; height is still the GetMaxHeight value.
        DA.DrawLine(sLeft, sTop, sLeft, sTop - (height - slabThickness) * dScale);
        DA.DrawLine(sLeft + width * dScale, sTop, sLeft + width * dScale, sTop - (height - slabThickness) * dScale);
        sTop -= (height - slabThickness) * dScale;
        DA.DrawLine(sLeft, sTop, sLeft + width * dScale, sTop);
    }
    else if (drawSlabThickness)
    {
        double sLeft = left;
        double sTop = top;
        // The top line spans the ledges, but no vertical end edges are drawn, so the slab appears
        // to continue beyond the section.
        DA.DrawLine(sLeft - coverNCorLR, sTop, sLeft + width * dScale + coverNCorLR, sTop);
        sTop -= slabThickness * dScale;
        DA.DrawLine(sLeft, sTop, sLeft - coverNCorLR, sTop);
        DA.DrawLine(sLeft + width * dScale, sTop, sLeft + width * dScale + coverNCorLR, sTop);
        DA.DrawLine(sLeft, sTop, sLeft, sTop - (height - slabThickness) * dScale);
        DA.DrawLine(sLeft + width * dScale, sTop, sLeft + width * dScale, sTop - (height - slabThickness) * dScale);
        sTop -= (height - slabThickness) * dScale;
        DA.DrawLine(sLeft, sTop, sLeft + width * dScale, sTop);
    }
    else
    {
        // Plain rectangle of width by height, drawn downward from the top-left corner.
        DA.DrawLine(left, top, left + width * dScale, top);
        DA.DrawLine(left, top - height * dScale, left + width * dScale, top - height * dScale);
        DA.DrawLine(left, top, left, top - height * dScale);
        DA.DrawLine(left + width * dScale, top, left + width * dScale, top - height * dScale);
    }
    double x = left;
    // Bottom of the section in drawing coordinates, shared by the dimensions and the bottom bar
    // rows.
    double bottom = top - height * dScale;
    if (ParaManager.Instance.BeamListStyle.BeamDimVisible)
    {
        LineLayerStyle lineLayerStyle2 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Dimension];
        TextLayerStyle textLayerStyle = ParaManager.Instance.TextLayerStyle_List[(int)TextLayerStyleType.Beam_Dimension];
        TextStyle textStyle = ParaManager.Instance.TextStyle_List[(int)TextStyleType.Dimension_Inner];
        short color2 = ((!_isModifyMode) ? lineLayerStyle2.LineColor : (short)7);
        short color3 = ((!_isModifyMode) ? textLayerStyle.Color : (short)7);
        // Modify mode uses a fixed factor of 180 for text and dimension sizes; otherwise sizes
        // scale with the inverse of the drawing scale.
        double dimScale = (_isModifyMode ? 180.0 : dDrawingScaleReverse);
        DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable, color2, lineLayerStyle2.LineWeight);
        double textHeight = textStyle.Height * dimScale;
        string name = textStyle.Name;
        // If a style with this name already exists at a different height, the rounded height is
        // appended to the name, e.g. height 250 gives "<name>250", so styles of different sizes do
        // not overwrite each other.
        if (Constants.NotEquals(DA.GetTextStyle(name).Height, textHeight))
        {
            name = $"{name}{Math.Round(textHeight)}";
        }
        DA.AddTextStyle(name, textStyle.Font, textHeight, textStyle.Underline, textStyle.Bold, textStyle.Italic);
        // One dimension style per section scale, e.g. dScale 0.05 gives round(100 / 0.05) = 2000
        // and the name "BeamSectDimStyle_2000".
        string dimStyleName = $"BeamSectDimStyle_{Math.Round(1.0 / dScale * 100.0)}";
        short dimDecimalPrecisionByUnit = AxisDraw.GetDimDecimalPrecisionByUnit();
        // The measurement factor 1 / dScale * UnitLengthFactor turns drawn lengths back into
        // section lengths in the chosen unit, so dimension text shows real sizes rather than
        // scaled ones.
        DA.AddDimStyle(dimStyleName, name, textHeight, 1, 0, 0, dimDecimalPrecisionByUnit, color3, (int)ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle, ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * dimScale, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * dimScale, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * dimScale, 1.0, 1.0 / dScale * ParaManager.Instance.UnitLengthFactor, ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
        DA.ModifyDimPrecision(dimStyleName, dimDecimalPrecisionByUnit);
        // Bottom and right dimensions are always drawn in modify mode, while the top and left ones
        // are suppressed there.
        if (ParaManager.Instance.ListDimStyle.Bottom || _isModifyMode)
        {
            DA.DrawDimension(x, bottom, x + width * dScale, bottom, dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale, bRight: true);
        }
        if (ParaManager.Instance.ListDimStyle.Up && !_isModifyMode)
        {
            DA.DrawDimension(x, top, x + width * dScale, top, dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale, bRight: false);
        }
        if (ParaManager.Instance.ListDimStyle.Right || _isModifyMode)
        {
            // With slab ledges the vertical dimension moves outward past the ledge so it clears
            // the outline; in the T branch this happens only if drawSlabThickness is also true.
            double dimRight = x + width * dScale;
            if (drawSlabThickness)
            {
                dimRight += coverNCorLR;
            }
            DA.DrawDimension(dimRight, top, dimRight, bottom, dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale, bRight: false);
        }
        if (ParaManager.Instance.ListDimStyle.Left && !_isModifyMode)
        {
            double dimLeft = x;
            if (drawSlabThickness)
            {
                dimLeft -= coverNCorLR;
            }
            DA.DrawDimension(dimLeft, top, dimLeft, bottom, dimStyleName, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * dimScale, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * dimScale, bRight: true);
        }
    }
    // Without rebar nothing more is drawn, but the layer is still restored before returning.
    if (rbRec == null || !rbRec.ExistRebar())
    {
        DA.SetActiveLayer(activeLayer);
        return false;
    }
    LineLayerStyle lineLayerStyle3 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Bar];
    LineLayerStyle lineLayerStyle4 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Stirrup];
    LineLayerStyle lineLayerStyle5 = ParaManager.Instance.LineLayerStyle_List[(int)LineLayerStyleType.Beam_Section_Bar_Spacer];
    short color4 = ((!_isModifyMode) ? lineLayerStyle3.LineColor : (short)7);
    short color5 = ((!_isModifyMode) ? lineLayerStyle4.LineColor : (short)7);
    short color6 = ((!_isModifyMode) ? lineLayerStyle5.LineColor : (short)7);
    int sideNum = rbRec.SideBar.Num;
    // Vertical pitch of side bars: the height between top and bottom corner-bar centres divided by
    // Num + 1. For example, a drawn height of 30 with covers of 2.625 each and 2 bars gives (30 -
    // 5.25) / 3 = 8.25.
    double sideSpace = (height * dScale - (coverNCorTop + coverNCorBot)) / (double)(rbRec.SideBar.Num + 1);
    int outerDia = ParaManager.Instance.Rebars[rbRec.SideBar.Dia].OuterDia;
    // Starts half the total spread above mid-height, so the bars are centred on mid-height. With 2
    // bars at pitch 8.25 they land 4.125 above and 4.125 below the middle. With Num 0 the loops
    // below draw nothing.
    double y = top - height * 0.5 * dScale + 0.5 * (double)(sideNum - 1) * sideSpace;
    // Side bars sit at cover plus half their own scaled outer diameter in from each vertical face.
    double xLeft = left + ((double)Cover_Inner + (double)outerDia * 0.5 * diaScale) * dScale;
    double xRight = left + width * dScale - ((double)Cover_Inner + (double)outerDia * 0.5 * diaScale) * dScale;
    if (barSec.SType != 2)
    {
        // Each level places one bar on the left face and one on the right face at the same y, then
        // steps down one pitch.
        for (int i = 0; i < sideNum; i++)
        {
            DA.AddLayer(lineLayerStyle5.Name, lineLayerStyle5.LineType_Visable, color6, lineLayerStyle5.LineWeight);
            DrawRebarSection(DA, rbRec.SideBar.Dia, xLeft, y, diaScale, dScale);
            DrawRebarSection(DA, rbRec.SideBar.Dia, xRight, y, diaScale, dScale);
            y -= sideSpace;
        }
    }
    else
    {
        for (int j = 0; j < sideNum; j++)
        {
            DA.AddLayer(lineLayerStyle5.Name, lineLayerStyle5.LineType_Visable, color6, lineLayerStyle5.LineWeight);
            DrawRebarSection(DA, rbRec.SideBar.Dia, xLeft, y, diaScale, dScale);
            DrawRebarSection(DA, rbRec.SideBar.Dia, xRight, y, diaScale, dScale);
            y -= sideSpace;
        }
    }
    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
    // Stirrups and main bars are drawn only when there is at least one stirrup leg; with fewer
    // legs, only the side bars are drawn, yet the method still returns true.
    if (rbRec.StirrupBar.Legs >= 1)
    {
        // Bar counts of the first and, if present, second row on each side; a missing second row
        // counts as 0.
        int topCount = rbRec.CornerBar_Top[0].Num + rbRec.MiddleBar_Top[0].Num;
        int botCount = rbRec.CornerBar_Bot[0].Num + rbRec.MiddleBar_Bot[0].Num;
        int topCount2nd = 0;
        int botCount2nd = 0;
        if (rbRec.CornerBar_Top.Count > 1)
        {
            topCount2nd = rbRec.CornerBar_Top[1].Num + rbRec.MiddleBar_Top[1].Num;
        }
        if (rbRec.CornerBar_Bot.Count > 1)
        {
            botCount2nd = rbRec.CornerBar_Bot[1].Num + rbRec.MiddleBar_Bot[1].Num;
        }
        // The row with more bars becomes the reference for stirrup placement, and ties go to the
        // first row. For example, top rows of 2+2 and 2+3 bars give topMaxCount 5 with the
        // references taken from index 1. Index 1 is read only when the second row's count is
        // larger, which needs that row to exist.
        int topMaxCount = ((topCount > topCount2nd) ? topCount : topCount2nd);
        int botMaxCount = ((botCount > botCount2nd) ? botCount : botCount2nd);
        RebarStruc rebarStruc = ((topCount >= topCount2nd) ? rbRec.CornerBar_Top[0] : rbRec.CornerBar_Top[1]);
        RebarStruc rebarStruc2 = ((topCount >= topCount2nd) ? rbRec.MiddleBar_Top[0] : rbRec.MiddleBar_Top[1]);
        RebarStruc rebarStruc3 = ((botCount >= botCount2nd) ? rbRec.CornerBar_Bot[0] : rbRec.CornerBar_Bot[1]);
        RebarStruc rebarStruc4 = ((botCount >= botCount2nd) ? rbRec.MiddleBar_Bot[0] : rbRec.MiddleBar_Bot[1]);
        T_Int_List t_Int_List = new T_Int_List();
        T_Double_List t_Double_List = new T_Double_List();
        int num36;
        int num37;
        // The sides are compared by their largest row: with equal counts stirrups are placed from
        // the bottom reference; with more bottom bars they also start from the bottom, and the top
        // rows may follow the stirrup legs; with more top bars they start from the top, and the
        // bottom rows may follow the legs.
        if (topMaxCount == botMaxCount)
        {
            // A positive result means LocateBeamSTP filled t_Int_List with leg indices; the
            // stirrup routine then adds the legs' x positions to t_Double_List.
            if (LocateBeamSTP(topMaxCount, rbRec.StirrupBar.Legs, ref t_Int_List) > 0)
            {
                DrawBeamSTPFromBtm(DA, left, bottom, top, width, dScale, diaScale, rebarStruc3, rebarStruc4, rbRec.CornerBar_Top[0], t_Int_List, ref t_Double_List);
            }
            else if (topMaxCount == 1)
            {
                // One bar per row gets a single stirrup, and the centre x with index 0 is recorded
                // as its only leg.
                DrawBeamSTPOnlyOne(DA, left, bottom, top, width, dScale, diaScale, rbRec.CornerBar_Top, rbRec.CornerBar_Bot, rbRec);
                t_Double_List.Add(left + width * dScale / 2.0);
                t_Int_List.Add(0);
            }
            y = top - coverNCorTop;
            T_Double_List t_Double_List2 = new T_Double_List();
            DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
            // The first top row uses the overload that outputs positions into a separate list and
            // draws no spacer bar; later rows are spaced from it below.
            DrawBemSpanRebarRowTop(DA, left, y, width, dScale, diaScale, rbRec.CornerBar_Top[0], rbRec.MiddleBar_Top[0], ref t_Double_List2);
            if (_drawRebarText)
            {
                DrawRebarText(DA, rbRec.CornerBar_Top[0].Dia, rbRec.CornerBar_Top[0].Num, rbRec.MiddleBar_Top[0].Dia, rbRec.MiddleBar_Top[0].Num, left, y);
            }
            // TopBarSpace[k] is the gap from row k to the next row, scaled by dScale and
            // distanceScale, e.g. 50 * 0.05 * 1 = 2.5 down. The last row also advances y, so
            // TopBarSpace needs at least as many entries as CornerBar_Top.
            double layerSpace = (double)rbRec.TopBarSpace[0] * 1.0;
            y -= layerSpace * dScale * distanceScale;
            for (int k = 1; k < rbRec.CornerBar_Top.Count; k++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowTop(DA, left, y, width, dScale, diaScale, rbRec.CornerBar_Top[k], rbRec.MiddleBar_Top[k], topMaxCount);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Top[k].Dia, rbRec.CornerBar_Top[k].Num, rbRec.MiddleBar_Top[k].Dia, rbRec.MiddleBar_Top[k].Num, left, y);
                }
                DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                int num35 = rbRec.CornerBar_Top[k].Num + rbRec.MiddleBar_Top[k].Num;
                int dia = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[k].Dia].Dia;
                // Spacer bars are drawn for second and later rows on the stirrup layer, sized from
                // the nominal Dia of the row's corner bar rather than OuterDia.
                DrawSpacerBarOver2ndLayer(DA, num35, dia, diaScale, dScale, left, y, width);
                layerSpace = (double)rbRec.TopBarSpace[k] * 1.0;
                y -= layerSpace * dScale * distanceScale;
            }
            // Bottom rows start at the bottom cover and move upward, so BotBarSpace is added
            // instead of subtracted.
            y = bottom + coverNCorBot;
            for (int l = 0; l < rbRec.CornerBar_Bot.Count; l++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowBtm(DA, left, y, width, dScale, diaScale, rbRec.CornerBar_Bot[l], rbRec.MiddleBar_Bot[l], botMaxCount);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Bot[l].Dia, rbRec.CornerBar_Bot[l].Num, rbRec.MiddleBar_Bot[l].Dia, rbRec.MiddleBar_Bot[l].Num, left, y);
                }
                if (l > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Bot[l].Num + rbRec.MiddleBar_Bot[l].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[l].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, left, y, width);
                }
                layerSpace = (double)rbRec.BotBarSpace[l] * 1.0;
                y += layerSpace * dScale * distanceScale;
            }
        }
        else if (topMaxCount < botMaxCount)
        {
            if (LocateBeamSTP(botMaxCount, rbRec.StirrupBar.Legs, ref t_Int_List) > 0)
            {
                // With more bottom bars, the stirrup is located from the bottom count and the
                // bottom reference rows.
                DrawBeamSTPFromBtm(DA, left, bottom, top, width, dScale, diaScale, rebarStruc3, rebarStruc4, rbRec.CornerBar_Top[0], t_Int_List, ref t_Double_List);
            }
            y = bottom + coverNCorBot;
            for (int m = 0; m < rbRec.CornerBar_Bot.Count; m++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowBtm(DA, left, y, width, dScale, diaScale, rbRec.CornerBar_Bot[m], rbRec.MiddleBar_Bot[m], botMaxCount);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Bot[m].Dia, rbRec.CornerBar_Bot[m].Num, rbRec.MiddleBar_Bot[m].Dia, rbRec.MiddleBar_Bot[m].Num, left, y);
                }
                if (m > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Bot[m].Num + rbRec.MiddleBar_Bot[m].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[m].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, left, y, width);
                }
                double layerSpace = (double)rbRec.BotBarSpace[m] * 1.0;
                y += layerSpace * dScale * distanceScale;
            }
            // Top rows restart at the top cover once every bottom row has been drawn.
            y = top - coverNCorTop;
            // A single-bar top replaces the stirrup leg lists with one centre position at index 0,
            // so the leg-based row routine puts that bar at mid-width.
            if (topMaxCount == 1)
            {
                t_Double_List.Clear();
                t_Int_List.Clear();
                t_Double_List.Add(left + width * dScale / 2.0);
                t_Int_List.Add(0);
            }
            for (int n = 0; n < rbRec.CornerBar_Top.Count; n++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                // When SType is not 2 and there are more than two legs, the rows with fewer bars
                // are placed on the recorded stirrup leg positions instead of being spread evenly;
                // otherwise the even spacing based on topMaxCount is used.
                if (barSec.SType != 2 && rbRec.StirrupBar.Legs > 2)
                {
                    // The diameter of the bottom reference corner bar is passed along with the leg
                    // lists that its stirrup produced.
                    DrawBemSpanRebarRowTopBySTP(DA, y, width, dScale, diaScale, rbRec.CornerBar_Top[n], rbRec.MiddleBar_Top[n], t_Double_List, t_Int_List, rebarStruc3.Dia);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Top[n].Dia, rbRec.CornerBar_Top[n].Num, rbRec.MiddleBar_Top[n].Dia, rbRec.MiddleBar_Top[n].Num, left, y);
                    }
                }
                else
                {
                    DrawBemSpanRebarRowTop(DA, left, y, width, dScale, diaScale, rbRec.CornerBar_Top[n], rbRec.MiddleBar_Top[n], topMaxCount);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Top[n].Dia, rbRec.CornerBar_Top[n].Num, rbRec.MiddleBar_Top[n].Dia, rbRec.MiddleBar_Top[n].Num, left, y);
                    }
                }
                if (n > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Top[n].Num + rbRec.MiddleBar_Top[n].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[n].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, left, y, width);
                }
                double layerSpace = (double)rbRec.TopBarSpace[n] * 1.0;
                y -= layerSpace * dScale * distanceScale;
            }
        }
        else
        {
            // More top bars: the stirrup is located from the top count and drawn from the top
            // reference rows, with the bottom reference corner bar also passed in.
            if (LocateBeamSTP(topMaxCount, rbRec.StirrupBar.Legs, ref t_Int_List) > 0)
            {
                DrawBeamSTPFromTop(DA, left, bottom, top, width, dScale, diaScale, rebarStruc, rebarStruc2, rebarStruc3, t_Int_List, ref t_Double_List);
            }
            y = top - coverNCorTop;
            for (int i = 0; i < rbRec.CornerBar_Top.Count; i++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowTop(DA, left, y, width, dScale, diaScale, rbRec.CornerBar_Top[i], rbRec.MiddleBar_Top[i], topMaxCount);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Top[i].Dia, rbRec.CornerBar_Top[i].Num, rbRec.MiddleBar_Top[i].Dia, rbRec.MiddleBar_Top[i].Num, left, y);
                }
                if (i > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Top[i].Num + rbRec.MiddleBar_Top[i].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[i].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, left, y, width);
                }
                double layerSpace = (double)rbRec.TopBarSpace[i] * 1.0;
                y -= layerSpace * dScale * distanceScale;
            }
            y = bottom + coverNCorBot;
            // Mirrors the single-bar case above for the bottom side, replacing the leg lists with
            // one centre entry.
            if (botMaxCount == 1)
            {
                t_Double_List.Clear();
                t_Int_List.Clear();
                t_Double_List.Add(left + width * dScale / 2.0);
                t_Int_List.Add(0);
            }
            for (int j = 0; j < rbRec.CornerBar_Bot.Count; j++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                if (barSec.SType != 2 && rbRec.StirrupBar.Legs > 2)
                {
                    // Bottom rows follow the stirrup leg positions under the same SType and
                    // leg-count condition as the top rows in the previous branch.
                    DrawBemSpanRebarRowBtmBySTP(DA, y, width, dScale, diaScale, rbRec.CornerBar_Bot[j], rbRec.MiddleBar_Bot[j], t_Double_List, t_Int_List);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Bot[j].Dia, rbRec.CornerBar_Bot[j].Num, rbRec.MiddleBar_Bot[j].Dia, rbRec.MiddleBar_Bot[j].Num, left, y);
                    }
                }
                else
                {
                    DrawBemSpanRebarRowBtm(DA, left, y, width, dScale, diaScale, rbRec.CornerBar_Bot[j], rbRec.MiddleBar_Bot[j], botMaxCount);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Bot[j].Dia, rbRec.CornerBar_Bot[j].Num, rbRec.MiddleBar_Bot[j].Dia, rbRec.MiddleBar_Bot[j].Num, left, y);
                    }
                }
                if (j > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Bot[j].Num + rbRec.MiddleBar_Bot[j].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[j].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, left, y, width);
                }
                double layerSpace = (double)rbRec.BotBarSpace[j] * 1.0;
                y += layerSpace * dScale * distanceScale;
            }
        }
    }
    // Normal end: the caller's active layer is restored after the bar, stirrup and spacer layers
    // have been switched in.
    DA.SetActiveLayer(activeLayer);
    return true;
}
}}
