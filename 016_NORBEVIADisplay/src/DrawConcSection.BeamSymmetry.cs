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
protected bool DrawBemSpanSecSymmetry(VCadDrawTool DA, BarSection barSec, BemSecRebarRec rbRec, double xCenter, double yTop, double dScale)
{
    string activeLayer = DA.GetActiveLayer();
    double num = barSec.GetMaxWidth();
    double num2 = barSec.GetMaxHeight();
    double num3 = 1.0 / DA.GetDrawingScales();
    double num4 = ParaManager.Instance.TextStyle_List[15].Height;
    double diaScale = ParaManager.Instance.BeamListStyle.DiaScale;
    double distanceScale = ParaManager.Instance.BeamListStyle.DistanceScale;
    double num5 = GetLeftPosition(xCenter, num * dScale, num3, false);
    double num6 = GetTopPosition(yTop, num3, false);
    int Cover_Inner = ParaManager.Instance.BeamCode.Cover_Inner;
    int num7 = 0;
    int num8 = 0;
    if (rbRec != null && rbRec.ExistRebar())
    {
        // Only the first layer's corner bars set the cover offsets. ExistRebar must therefore
        // guarantee both lists hold at least one entry.
        num7 = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[0].Dia].OuterDia;
        num8 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[0].Dia].OuterDia;
    }
    // Distance from the top face to the centre of the top corner bar, in drawing units. For
    // example, cover 40 and outer diameter 25 with diaScale 1 give 40 + 12.5 = 52.5, times dScale.
    double num9 = ((double)Cover_Inner + (double)num7 * diaScale * 0.5) * dScale;
    double num10 = ((double)Cover_Inner + (double)num8 * diaScale * 0.5) * dScale;
    // Outside the T branch this larger offset also serves as the slab flange overhang drawn on
    // each side.
    double num11 = Math.Max(num9, num10);
    LineLayerStyle lineLayerStyle = ParaManager.Instance.LineLayerStyle_List[1];
    short color = ((!_isModifyMode) ? lineLayerStyle.LineColor : (short)7);
    DA.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable, color, lineLayerStyle.LineWeight);
    double num12 = ParaManager.Instance.BeamListStyle.SlabThickness;
    // Slab flanges are drawn only for RC beams deeper than the slab thickness. Otherwise the slab
    // line would fall below the beam bottom.
    bool flag = ParaManager.Instance.BeamListStyle.SlabVisable && Constants.Greaterthan(num2, num12) && _isRCtype;
    if (barSec.Shape == "T")
    {
        num = barSec.SectI.Size[2];
        // For a T section, the overhang on each side is (flange width - web width) / 2. For
        // example, (800 - 300) / 2 = 250, and the drawn width becomes the web.
        num11 = (barSec.SectI.Size[1] - num) / 2.0 * dScale;
        num12 = barSec.SectI.Size[3];
        double num13 = num5;
        double num14 = num6;
        DA.DrawLine(num13 - num11, num14, num13 + num * dScale + num11, num14);
        DA.DrawLine(num13 - num11, num14, num13 - num11, num14 - num12 * dScale);
        DA.DrawLine(num13 + num * dScale + num11, num14, num13 + num * dScale + num11, num14 - num12 * dScale);
        num14 -= num12 * dScale;
        DA.DrawLine(num13, num14, num13 - num11, num14);
        DA.DrawLine(num13 + num * dScale, num14, num13 + num * dScale + num11, num14);
        DA.DrawLine(num13, num14, num13, num14 - (num2 - num12) * dScale);
        DA.DrawLine(num13 + num * dScale, num14, num13 + num * dScale, num14 - (num2 - num12) * dScale);
        num14 -= (num2 - num12) * dScale;
        DA.DrawLine(num13, num14, num13 + num * dScale, num14);
    }
    else if (flag)
    {
        double num15 = num5;
        double num16 = num6;
        DA.DrawLine(num15 - num11, num16, num15 + num * dScale + num11, num16);
        num16 -= num12 * dScale;
        DA.DrawLine(num15, num16, num15 - num11, num16);
        DA.DrawLine(num15 + num * dScale, num16, num15 + num * dScale + num11, num16);
        DA.DrawLine(num15, num16, num15, num16 - (num2 - num12) * dScale);
        DA.DrawLine(num15 + num * dScale, num16, num15 + num * dScale, num16 - (num2 - num12) * dScale);
        num16 -= (num2 - num12) * dScale;
        DA.DrawLine(num15, num16, num15 + num * dScale, num16);
    }
    else
    {
        DA.DrawLine(num5, num6, num5 + num * dScale, num6);
        DA.DrawLine(num5, num6 - num2 * dScale, num5 + num * dScale, num6 - num2 * dScale);
        DA.DrawLine(num5, num6, num5, num6 - num2 * dScale);
        DA.DrawLine(num5 + num * dScale, num6, num5 + num * dScale, num6 - num2 * dScale);
    }
    double x = num5;
    double num17 = num6 - num2 * dScale;
    if (ParaManager.Instance.BeamListStyle.BeamDimVisible)
    {
        LineLayerStyle lineLayerStyle2 = ParaManager.Instance.LineLayerStyle_List[6];
        TextLayerStyle textLayerStyle = ParaManager.Instance.TextLayerStyle_List[9];
        TextStyle textStyle = ParaManager.Instance.TextStyle_List[15];
        short color2 = ((!_isModifyMode) ? lineLayerStyle2.LineColor : (short)7);
        short color3 = ((!_isModifyMode) ? textLayerStyle.Color : (short)7);
        // In modify mode the dimension sizes use a fixed factor of 180 instead of the drawing
        // scale. This keeps them readable on screen.
        double num18 = (_isModifyMode ? 180.0 : num3);
        DA.AddLayer(lineLayerStyle2.Name, lineLayerStyle2.LineType_Visable, color2, lineLayerStyle2.LineWeight);
        double num19 = textStyle.Height * num18;
        string name = textStyle.Name;
        // A style with this name but a different height already exists. Suffixing the rounded
        // height avoids overwriting a style other drawings rely on.
        if (Constants.NotEquals(DA.GetTextStyle(name).Height, num19))
        {
            name = $"{name}{Math.Round(num19)}";
        }
        DA.AddTextStyle(name, textStyle.Font, num19, textStyle.Underline, textStyle.Bold, textStyle.Italic);
        // The dimension style is named per scale so each scale keeps its own measurement factor.
        // For example, dScale 0.02 gives "BeamSectDimStyle_5000".
        string text = $"BeamSectDimStyle_{Math.Round(1.0 / dScale * 100.0)}";
        short dimDecimalPrecisionByUnit = AxisDraw.GetDimDecimalPrecisionByUnit();
        // The measurement factor 1/dScale times the unit factor makes dimensions show real section
        // sizes, not scaled drawing lengths.
        DA.AddDimStyle(text, name, num19, 1, 0, 0, dimDecimalPrecisionByUnit, color3, (int)ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle, ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * num18, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * num18, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * num18, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * num18, 1.0, 1.0 / dScale * ParaManager.Instance.UnitLengthFactor, ParaManager.Instance.AxisSymbleDim.UseDivisionUnit);
        DA.ModifyDimPrecision(text, dimDecimalPrecisionByUnit);
        // Modify mode always shows the bottom and right dimensions and never the top and left,
        // whatever the list settings say.
        if (ParaManager.Instance.ListDimStyle.Bottom || _isModifyMode)
        {
            DA.DrawDimension(x, num17, x + num * dScale, num17, text, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * num18, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * num18, bRight: true);
        }
        if (ParaManager.Instance.ListDimStyle.Up && !_isModifyMode)
        {
            DA.DrawDimension(x, num6, x + num * dScale, num6, text, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * num18, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * num18, bRight: false);
        }
        if (ParaManager.Instance.ListDimStyle.Right || _isModifyMode)
        {
            double num20 = x + num * dScale;
            if (flag)
            {
                // With slab flanges, the height dimension moves outward past the overhang so it
                // does not cross the flange line.
                num20 += num11;
            }
            DA.DrawDimension(num20, num6, num20, num17, text, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * num18, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * num18, bRight: false);
        }
        if (ParaManager.Instance.ListDimStyle.Left && !_isModifyMode)
        {
            double num21 = x;
            if (flag)
            {
                num21 -= num11;
            }
            DA.DrawDimension(num21, num6, num21, num17, text, ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * num18, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * num18, bRight: true);
        }
    }
    // With no rebar, the outline and dimensions stay drawn and false tells the caller no bars were
    // placed.
    if (rbRec == null || !rbRec.ExistRebar())
    {
        DA.SetActiveLayer(activeLayer);
        return false;
    }
    LineLayerStyle lineLayerStyle3 = ParaManager.Instance.LineLayerStyle_List[3];
    LineLayerStyle lineLayerStyle4 = ParaManager.Instance.LineLayerStyle_List[2];
    LineLayerStyle lineLayerStyle5 = ParaManager.Instance.LineLayerStyle_List[4];
    short color4 = ((!_isModifyMode) ? lineLayerStyle3.LineColor : (short)7);
    short color5 = ((!_isModifyMode) ? lineLayerStyle4.LineColor : (short)7);
    short color6 = ((!_isModifyMode) ? lineLayerStyle5.LineColor : (short)7);
    int num22 = rbRec.SideBar.Num;
    // Side bar spacing is the height between the top and bottom corner bar centres split into Num
    // + 1 gaps. For example, height 600, dScale 1 and both offsets 52.5 give (600 - 105) / 3 = 165
    // for two side bars.
    double num23 = (num2 * dScale - (num9 + num10)) / (double)(rbRec.SideBar.Num + 1);
    int outerDia = ParaManager.Instance.Rebars[rbRec.SideBar.Dia].OuterDia;
    // The first side bar is raised half the span of the group above mid-height, so the group stays
    // centred. With two bars at spacing 165 they sit at mid + 82.5 and mid - 82.5.
    double num24 = num6 - num2 * 0.5 * dScale + 0.5 * (double)(num22 - 1) * num23;
    // Side bars sit at the inner cover plus half their own scaled outer diameter from each side
    // face.
    double num25 = num5 + ((double)Cover_Inner + (double)outerDia * 0.5 * diaScale) * dScale;
    double num26 = num5 + num * dScale - ((double)Cover_Inner + (double)outerDia * 0.5 * diaScale) * dScale;
    if (barSec.SType != 2)
    {
        for (int i = 0; i < num22; i++)
        {
            DA.AddLayer(lineLayerStyle5.Name, lineLayerStyle5.LineType_Visable, color6, lineLayerStyle5.LineWeight);
            DrawRebarSection(DA, rbRec.SideBar.Dia, num25, num24, diaScale, dScale);
            DrawRebarSection(DA, rbRec.SideBar.Dia, num26, num24, diaScale, dScale);
            num24 -= num23;
        }
    }
    else
    {
        for (int j = 0; j < num22; j++)
        {
            DA.AddLayer(lineLayerStyle5.Name, lineLayerStyle5.LineType_Visable, color6, lineLayerStyle5.LineWeight);
            DrawRebarSection(DA, rbRec.SideBar.Dia, num25, num24, diaScale, dScale);
            DrawRebarSection(DA, rbRec.SideBar.Dia, num26, num24, diaScale, dScale);
            num24 -= num23;
        }
    }
    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
    // With no stirrup legs, no longitudinal bars or stirrups are drawn, yet the method still
    // returns true.
    if (rbRec.StirrupBar.Legs >= 1)
    {
        // These are bar counts per row for the first and second layer, top and bottom. A second
        // layer counts as 0 when it is absent.
        int num28 = rbRec.CornerBar_Top[0].Num + rbRec.MiddleBar_Top[0].Num;
        int num29 = rbRec.CornerBar_Bot[0].Num + rbRec.MiddleBar_Bot[0].Num;
        int num30 = 0;
        int num31 = 0;
        if (rbRec.CornerBar_Top.Count > 1)
        {
            num30 = rbRec.CornerBar_Top[1].Num + rbRec.MiddleBar_Top[1].Num;
        }
        if (rbRec.CornerBar_Bot.Count > 1)
        {
            num31 = rbRec.CornerBar_Bot[1].Num + rbRec.MiddleBar_Bot[1].Num;
        }
        // Stirrups are laid out on the denser row. On a tie the first layer wins, so
        // rebarStruc..rebarStruc4 come from layer 0.
        int num32 = ((num28 > num30) ? num28 : num30);
        int num33 = ((num29 > num31) ? num29 : num31);
        RebarStruc rebarStruc = ((num28 >= num30) ? rbRec.CornerBar_Top[0] : rbRec.CornerBar_Top[1]);
        RebarStruc rebarStruc2 = ((num28 >= num30) ? rbRec.MiddleBar_Top[0] : rbRec.MiddleBar_Top[1]);
        RebarStruc rebarStruc3 = ((num29 >= num31) ? rbRec.CornerBar_Bot[0] : rbRec.CornerBar_Bot[1]);
        RebarStruc rebarStruc4 = ((num29 >= num31) ? rbRec.MiddleBar_Bot[0] : rbRec.MiddleBar_Bot[1]);
        T_Int_List t_Int_List = new T_Int_List();
        T_Double_List t_Double_List = new T_Double_List();
        int num36;
        int num37;
        // With equal top and bottom counts, the stirrups are built from the bottom row. A single
        // bar per row has no leg layout, so its stirrup gets its own routine and is centred.
        if (num32 == num33)
        {
            if (LocateBeamSTP(num32, rbRec.StirrupBar.Legs, ref t_Int_List) > 0)
            {
                DrawBeamSTPFromBtm(DA, num5, num17, num6, num, dScale, diaScale, rebarStruc3, rebarStruc4, rbRec.CornerBar_Top[0], t_Int_List, ref t_Double_List);
            }
            else if (num32 == 1)
            {
                DrawBeamSTPOnlyOne(DA, num5, num17, num6, num, dScale, diaScale, rbRec.CornerBar_Top, rbRec.CornerBar_Bot, rbRec);
                // The one stirrup position is the beam centre with index 0. Later code can align
                // bars to it through the same lists.
                t_Double_List.Add(num5 + num * dScale / 2.0);
                t_Int_List.Add(0);
            }
            // Top rows start at the top corner bar centre and step downward by each layer's
            // spacing. Bottom rows start at the bottom bar centre and step upward.
            num24 = num6 - num9;
            T_Double_List t_Double_List2 = new T_Double_List();
            DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
            DrawBemSpanRebarRowTop(DA, num5, num24, num, dScale, diaScale, rbRec.CornerBar_Top[0], rbRec.MiddleBar_Top[0], ref t_Double_List2);
            if (_drawRebarText)
            {
                DrawRebarText(DA, rbRec.CornerBar_Top[0].Dia, rbRec.CornerBar_Top[0].Num, rbRec.MiddleBar_Top[0].Dia, rbRec.MiddleBar_Top[0].Num, num5, num24);
            }
            // Layer spacing is scaled by both dScale and the list's distance scale, so the gap can
            // be exaggerated for legibility.
            double num34 = (double)rbRec.TopBarSpace[0] * 1.0;
            num24 -= num34 * dScale * distanceScale;
            for (int k = 1; k < rbRec.CornerBar_Top.Count; k++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowTop(DA, num5, num24, num, dScale, diaScale, rbRec.CornerBar_Top[k], rbRec.MiddleBar_Top[k], num32);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Top[k].Dia, rbRec.CornerBar_Top[k].Num, rbRec.MiddleBar_Top[k].Dia, rbRec.MiddleBar_Top[k].Num, num5, num24);
                }
                DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                int num35 = rbRec.CornerBar_Top[k].Num + rbRec.MiddleBar_Top[k].Num;
                int dia = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[k].Dia].Dia;
                // Only second and later layers get a spacer bar, drawn at that layer's height.
                DrawSpacerBarOver2ndLayer(DA, num35, dia, diaScale, dScale, num5, num24, num);
                num34 = (double)rbRec.TopBarSpace[k] * 1.0;
                num24 -= num34 * dScale * distanceScale;
            }
            num24 = num17 + num10;
            for (int l = 0; l < rbRec.CornerBar_Bot.Count; l++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowBtm(DA, num5, num24, num, dScale, diaScale, rbRec.CornerBar_Bot[l], rbRec.MiddleBar_Bot[l], num33);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Bot[l].Dia, rbRec.CornerBar_Bot[l].Num, rbRec.MiddleBar_Bot[l].Dia, rbRec.MiddleBar_Bot[l].Num, num5, num24);
                }
                if (l > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Bot[l].Num + rbRec.MiddleBar_Bot[l].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[l].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, num5, num24, num);
                }
                num34 = (double)rbRec.BotBarSpace[l] * 1.0;
                num24 += num34 * dScale * distanceScale;
            }
        }
        else if (num32 < num33)
        {
            // When the bottom has more bars, the stirrups come from the bottom. Bottom rows are
            // drawn first, then the top rows are fitted to the stirrup positions already
            // collected.
            if (LocateBeamSTP(num33, rbRec.StirrupBar.Legs, ref t_Int_List) > 0)
            {
                DrawBeamSTPFromBtm(DA, num5, num17, num6, num, dScale, diaScale, rebarStruc3, rebarStruc4, rbRec.CornerBar_Top[0], t_Int_List, ref t_Double_List);
            }
            num24 = num17 + num10;
            for (int m = 0; m < rbRec.CornerBar_Bot.Count; m++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowBtm(DA, num5, num24, num, dScale, diaScale, rbRec.CornerBar_Bot[m], rbRec.MiddleBar_Bot[m], num33);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Bot[m].Dia, rbRec.CornerBar_Bot[m].Num, rbRec.MiddleBar_Bot[m].Dia, rbRec.MiddleBar_Bot[m].Num, num5, num24);
                }
                if (m > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Bot[m].Num + rbRec.MiddleBar_Bot[m].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[m].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, num5, num24, num);
                }
                double num34 = (double)rbRec.BotBarSpace[m] * 1.0;
                num24 += num34 * dScale * distanceScale;
            }
            num24 = num6 - num9;
            // A single top bar cannot follow the multi-leg positions. The lists are replaced with
            // the centre point so the bar lands mid-width.
            if (num32 == 1)
            {
                t_Double_List.Clear();
                t_Int_List.Clear();
                t_Double_List.Add(num5 + num * dScale / 2.0);
                t_Int_List.Add(0);
            }
            for (int n = 0; n < rbRec.CornerBar_Top.Count; n++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                // Top rows follow the stirrup legs only for more than two legs and SType other
                // than 2. Otherwise they are spread evenly across the width using the larger row
                // count.
                if (barSec.SType != 2 && rbRec.StirrupBar.Legs > 2)
                {
                    DrawBemSpanRebarRowTopBySTP(DA, num24, num, dScale, diaScale, rbRec.CornerBar_Top[n], rbRec.MiddleBar_Top[n], t_Double_List, t_Int_List, rebarStruc3.Dia);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Top[n].Dia, rbRec.CornerBar_Top[n].Num, rbRec.MiddleBar_Top[n].Dia, rbRec.MiddleBar_Top[n].Num, num5, num24);
                    }
                }
                else
                {
                    DrawBemSpanRebarRowTop(DA, num5, num24, num, dScale, diaScale, rbRec.CornerBar_Top[n], rbRec.MiddleBar_Top[n], num32);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Top[n].Dia, rbRec.CornerBar_Top[n].Num, rbRec.MiddleBar_Top[n].Dia, rbRec.MiddleBar_Top[n].Num, num5, num24);
                    }
                }
                if (n > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Top[n].Num + rbRec.MiddleBar_Top[n].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[n].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, num5, num24, num);
                }
                double num34 = (double)rbRec.TopBarSpace[n] * 1.0;
                num24 -= num34 * dScale * distanceScale;
            }
        }
        else
        {
            // When the top has more bars, the stirrups are built from the top row. Top rows are
            // drawn first, and the bottom rows then reuse the collected positions.
            if (LocateBeamSTP(num32, rbRec.StirrupBar.Legs, ref t_Int_List) > 0)
            {
                DrawBeamSTPFromTop(DA, num5, num17, num6, num, dScale, diaScale, rebarStruc, rebarStruc2, rebarStruc3, t_Int_List, ref t_Double_List);
            }
            num24 = num6 - num9;
            for (int num40 = 0; num40 < rbRec.CornerBar_Top.Count; num40++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                DrawBemSpanRebarRowTop(DA, num5, num24, num, dScale, diaScale, rbRec.CornerBar_Top[num40], rbRec.MiddleBar_Top[num40], num32);
                if (_drawRebarText)
                {
                    DrawRebarText(DA, rbRec.CornerBar_Top[num40].Dia, rbRec.CornerBar_Top[num40].Num, rbRec.MiddleBar_Top[num40].Dia, rbRec.MiddleBar_Top[num40].Num, num5, num24);
                }
                if (num40 > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Top[num40].Num + rbRec.MiddleBar_Top[num40].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Top[num40].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, num5, num24, num);
                }
                double num34 = (double)rbRec.TopBarSpace[num40] * 1.0;
                num24 -= num34 * dScale * distanceScale;
            }
            num24 = num17 + num10;
            // A single bottom bar is centred rather than placed on stirrup legs.
            if (num33 == 1)
            {
                t_Double_List.Clear();
                t_Int_List.Clear();
                t_Double_List.Add(num5 + num * dScale / 2.0);
                t_Int_List.Add(0);
            }
            for (int num41 = 0; num41 < rbRec.CornerBar_Bot.Count; num41++)
            {
                DA.AddLayer(lineLayerStyle3.Name, lineLayerStyle3.LineType_Visable, color4, lineLayerStyle3.LineWeight);
                if (barSec.SType != 2 && rbRec.StirrupBar.Legs > 2)
                {
                    DrawBemSpanRebarRowBtmBySTP(DA, num24, num, dScale, diaScale, rbRec.CornerBar_Bot[num41], rbRec.MiddleBar_Bot[num41], t_Double_List, t_Int_List);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Bot[num41].Dia, rbRec.CornerBar_Bot[num41].Num, rbRec.MiddleBar_Bot[num41].Dia, rbRec.MiddleBar_Bot[num41].Num, num5, num24);
                    }
                }
                else
                {
                    DrawBemSpanRebarRowBtm(DA, num5, num24, num, dScale, diaScale, rbRec.CornerBar_Bot[num41], rbRec.MiddleBar_Bot[num41], num33);
                    if (_drawRebarText)
                    {
                        DrawRebarText(DA, rbRec.CornerBar_Bot[num41].Dia, rbRec.CornerBar_Bot[num41].Num, rbRec.MiddleBar_Bot[num41].Dia, rbRec.MiddleBar_Bot[num41].Num, num5, num24);
                    }
                }
                if (num41 > 0)
                {
                    DA.AddLayer(lineLayerStyle4.Name, lineLayerStyle4.LineType_Visable, color5, lineLayerStyle4.LineWeight);
                    num36 = rbRec.CornerBar_Bot[num41].Num + rbRec.MiddleBar_Bot[num41].Num;
                    num37 = ParaManager.Instance.Rebars[rbRec.CornerBar_Bot[num41].Dia].Dia;
                    DrawSpacerBarOver2ndLayer(DA, num36, num37, diaScale, dScale, num5, num24, num);
                }
                double num34 = (double)rbRec.BotBarSpace[num41] * 1.0;
                num24 += num34 * dScale * distanceScale;
            }
        }
    }
    // Restores the layer that was active on entry, since the drawing above switches through
    // several layers.
    DA.SetActiveLayer(activeLayer);
    return true;
}
}}
