/*
 * Converts design-result records for columns and braces into neutral-format rebar objects: a bar
 * layout (ColSecRebar) and the matching steel areas (ColumnAs or BraceAs). Each As converter first
 * builds the bar layout with GetColSectRebarFromShape or GetBraceSectRebarFromShape. It then
 * branches on shape. Regular rectangular and circular sections copy the required areas from the
 * design record, while the SRC variants recompute areas from the chosen bars with GetRebarArea.
 * Bar sizes, areas and the bar order come from the shared ParaManager.Instance rebar table, and
 * the _isChangeRebarSpace flag decides whether hoop spacings pass through
 * GetChangedRebarSpace_Column.
 */
using System;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using DataConverter.Struct;

namespace DataConverter
{
    /// <summary>
    /// NEUTRAL Format Data를 나타내는 Data의 Base Class
    /// </summary>
    public partial class NeutralData
    {
        /// <summary>
        /// Fills colAs for a column design record and returns true, or false when the shape is
        /// neither rectangular nor circular; in that case colAs is a fresh ColumnAs whose SecAs is
        /// never assigned. The casts of rebar to ColSecRebarRec or ColSecRebarCircle hold only
        /// because GetColSectRebarFromShape picks its branch with the same shape predicates used
        /// here, so the two methods must keep matching shape tests.
        /// </summary>
        private bool Convert_ColumnAs(Struct.S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnAs colAs)
        {
            var data = ParaManager.Instance.Rebars.Datas;
            bool isOk = true;
            colAs = new ColumnAs(shape);
            ColSecRebar rebar = GetColSectRebarFromShape(dgnCol, shape, matl);
           if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                ColSecAsRec sectAs = new ColSecAsRec();
                ColSecRebarRec recSect = (ColSecRebarRec)rebar;
                HoopStruc1 recHoop = (HoopStruc1)recSect.HoopBar;
                // Regular rectangles copy the design's required areas, while SRC rectangles derive
                // areas from the bar counts and hoop layout built by GetColSectRebarFromShape.
                if (IsRectRegShapeForRebar(shape))
                {
                    // Each required area is scaled by sqm_mm. Both hoop directions get the same
                    // ReqStirrupAs because the design record supplies a single stirrup area.
                    sectAs.As_Corner = dgnCol.ReqCornerAs * sqm_mm;
                    sectAs.As_B = dgnCol.ReqMajorAxisAs * sqm_mm;
                    sectAs.As_H = dgnCol.ReqMinorAxisAs * sqm_mm;
                    sectAs.As_Hoop_B = dgnCol.ReqStirrupAs * sqm_mm;
                    sectAs.As_Hoop_H = dgnCol.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    // Corner and face areas are bar count times the tabulated bar area. The face
                    // counts were already halved by GetColSectRebarFromShape, so these are
                    // per-face values.
                    sectAs.As_Corner = GetRebarArea(recSect.CornerBar.Dia, recSect.CornerBar.Num);
                    sectAs.As_B = GetRebarArea(recSect.MiddleBar_B.Dia, recSect.MiddleBar_B.Num);
                    sectAs.As_H = GetRebarArea(recSect.MiddleBar_H.Dia, recSect.MiddleBar_H.Num);
                    sectAs.As_Hoop_B = GetRebarArea(recHoop.Dia, recHoop.Legs_B, recHoop.Space);
                    sectAs.As_Hoop_H = GetRebarArea(recHoop.Dia, recHoop.Legs_H, recHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
           else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                ColSecAsCircle sectAs = new ColSecAsCircle();
                ColSecRebarCircle circleSect = (ColSecRebarCircle)rebar;
                HoopStruc6 circleHoop = (HoopStruc6)circleSect.HoopBar;
                if (IsCircleRegShapeForRebar(shape))
                {
                    // The main area is both axis areas summed and doubled. For example,
                    // ReqMajorAxisAs 3 and ReqMinorAxisAs 2 give (3+2)×2 = 10 before the sqm_mm
                    // factor.
                    sectAs.As_Main = (dgnCol.ReqMajorAxisAs + dgnCol.ReqMinorAxisAs) * sqm_mm * 2;
                    sectAs.As_Hoop = dgnCol.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    sectAs.As_Main = GetRebarArea(circleSect.MainBar.Dia, circleSect.MainBar.Num);
                    // A fixed leg count of 2 is passed for the circular hoop, as no leg counts are
                    // set on it when the layout is built.
                    sectAs.As_Hoop = GetRebarArea(circleHoop.Dia, 2, circleHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
            else
                isOk = false;

            // Grades are written only on success, because SecAs was never assigned when the shape
            // was rejected.
            if (isOk)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }
            return isOk;
        }
        /// <summary>
        /// Same steps as the column overload above, but the layout comes from the
        /// GetColSectRebarFromShape overload taking the section record. Both bodies must be changed
        /// together to keep their results consistent.
        /// </summary>
        private bool Convert_ColumnAs(Struct.S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnAs colAs)
        {
            bool isOk = true;
            colAs = new ColumnAs(shape);
            ColSecRebar rebar = GetColSectRebarFromShape(dgnCol, shape, matl);
            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                ColSecAsRec sectAs = new ColSecAsRec();
                ColSecRebarRec recSect = (ColSecRebarRec)rebar;
                HoopStruc1 recHoop = (HoopStruc1)recSect.HoopBar;
                if (IsRectRegShapeForRebar(shape))
                {
                    sectAs.As_Corner = dgnCol.ReqCornerAs * sqm_mm;
                    sectAs.As_B = dgnCol.ReqMajorAxisAs * sqm_mm;
                    sectAs.As_H = dgnCol.ReqMinorAxisAs * sqm_mm;
                    sectAs.As_Hoop_B = dgnCol.ReqStirrupAs * sqm_mm;
                    sectAs.As_Hoop_H = dgnCol.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    sectAs.As_Corner = GetRebarArea(recSect.CornerBar.Dia, recSect.CornerBar.Num);
                    sectAs.As_B = GetRebarArea(recSect.MiddleBar_B.Dia, recSect.MiddleBar_B.Num);
                    sectAs.As_H = GetRebarArea(recSect.MiddleBar_H.Dia, recSect.MiddleBar_H.Num);
                    sectAs.As_Hoop_B = GetRebarArea(recHoop.Dia, recHoop.Legs_B, recHoop.Space);
                    sectAs.As_Hoop_H = GetRebarArea(recHoop.Dia, recHoop.Legs_H, recHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                ColSecAsCircle sectAs = new ColSecAsCircle();
                ColSecRebarCircle circleSect = (ColSecRebarCircle)rebar;
                HoopStruc6 circleHoop = (HoopStruc6)circleSect.HoopBar;
                if (IsCircleRegShapeForRebar(shape))
                {
                    sectAs.As_Main = (dgnCol.ReqMajorAxisAs + dgnCol.ReqMinorAxisAs) * sqm_mm * 2;
                    sectAs.As_Hoop = dgnCol.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    sectAs.As_Main = GetRebarArea(circleSect.MainBar.Dia, circleSect.MainBar.Num);
                    sectAs.As_Hoop = GetRebarArea(circleHoop.Dia, 2, circleHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
            else
                isOk = false;

            if (isOk)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }
            return isOk;
        }

        /// <summary>
        /// Stores the built layout in colRebar.SecBar even when it is null. It reports success only
        /// when a layout was built, that is, when the shape was rectangular or circular.
        /// </summary>
        private bool Convert_ColumnRebar(Struct.S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnRebar colRebar)
        {
            ColSecRebar result = GetColSectRebarFromShape(dgnCol, shape, matl);

            colRebar.SecBar = result;

            return result != null;
        }
        /// <summary>
        /// Section-record counterpart of the rebar conversion above, relying on the
        /// GetColSectRebarFromShape overload for that record type.
        /// </summary>
        private bool Convert_ColumnRebar(Struct.S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl, ref ColumnRebar colRebar)
        {
            ColSecRebar result = GetColSectRebarFromShape(dgnCol, shape, matl);

            colRebar.SecBar = result;

            return result != null;
        }

        /// <summary>
        /// Fills the As for a brace in the same way as for columns.
        /// </summary>
        private bool Convert_BraceAs(S_RcDesignBrace_D dgnBrace, string shape, S_DesignMaterial_D matl, ref BraceAs colAs)
        {
            var data = ParaManager.Instance.Rebars.Datas;
            bool isOk = true;
            colAs = new BraceAs(shape);
            // The casts below require GetBraceSectRebarFromShape to return ColSecRebarRec for
            // rectangular and ColSecRebarCircle for circular shapes.
            ColSecRebar rebar = GetBraceSectRebarFromShape(dgnBrace, shape, matl);
            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                ColSecAsRec sectAs = new ColSecAsRec();
                ColSecRebarRec recSect = (ColSecRebarRec)rebar;
                HoopStruc1 recHoop = (HoopStruc1)recSect.HoopBar;
                if (IsRectRegShapeForRebar(shape))
                {
                    // Regular rectangular braces copy the required areas scaled by sqm_mm, with
                    // one stirrup area used for both hoop directions.
                    sectAs.As_Corner = dgnBrace.ReqCornerAs * sqm_mm;
                    sectAs.As_B = dgnBrace.ReqMajorAxisAs * sqm_mm;
                    sectAs.As_H = dgnBrace.ReqMinorAxisAs * sqm_mm;
                    sectAs.As_Hoop_B = dgnBrace.ReqStirrupAs * sqm_mm;
                    sectAs.As_Hoop_H = dgnBrace.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    // SRC rectangular braces recompute areas from the layout's bar counts and hoop
                    // spacing.
                    sectAs.As_Corner = GetRebarArea(recSect.CornerBar.Dia, recSect.CornerBar.Num);
                    sectAs.As_B = GetRebarArea(recSect.MiddleBar_B.Dia, recSect.MiddleBar_B.Num);
                    sectAs.As_H = GetRebarArea(recSect.MiddleBar_H.Dia, recSect.MiddleBar_H.Num);
                    sectAs.As_Hoop_B = GetRebarArea(recHoop.Dia, recHoop.Legs_B, recHoop.Space);
                    sectAs.As_Hoop_H = GetRebarArea(recHoop.Dia, recHoop.Legs_H, recHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                ColSecAsCircle sectAs = new ColSecAsCircle();
                ColSecRebarCircle circleSect = (ColSecRebarCircle)rebar;
                HoopStruc6 circleHoop = (HoopStruc6)circleSect.HoopBar;
                if (IsCircleRegShapeForRebar(shape))
                {
                    // As for columns, the two axis areas are summed and doubled to give the
                    // circular main area.
                    sectAs.As_Main = (dgnBrace.ReqMajorAxisAs + dgnBrace.ReqMinorAxisAs) * sqm_mm * 2;
                    sectAs.As_Hoop = dgnBrace.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    sectAs.As_Main = GetRebarArea(circleSect.MainBar.Dia, circleSect.MainBar.Num);
                    // The circular hoop is counted with two legs.
                    sectAs.As_Hoop = GetRebarArea(circleHoop.Dia, 2, circleHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
            else
                isOk = false;

            // Grades are set only when SecAs was created.
            if (isOk)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }

            return isOk;
        }
        /// <summary>
        /// Section-level counterpart of the brace As conversion above.
        /// </summary>
        private bool Convert_BraceAs(S_RcDesignBraceSect_D dgnBrace, string shape, S_DesignMaterial_D matl, ref BraceAs colAs)
        {
            bool isOk = true;
            colAs = new BraceAs(shape);
            // Only the input record type differs from the brace overload above; the branching and
            // area rules are the same.
            ColSecRebar rebar = GetBraceSectRebarFromShape(dgnBrace, shape, matl);
            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                ColSecAsRec sectAs = new ColSecAsRec();
                ColSecRebarRec recSect = (ColSecRebarRec)rebar;
                HoopStruc1 recHoop = (HoopStruc1)recSect.HoopBar;
                if (IsRectRegShapeForRebar(shape))
                {
                    sectAs.As_Corner = dgnBrace.ReqCornerAs * sqm_mm;
                    sectAs.As_B = dgnBrace.ReqMajorAxisAs * sqm_mm;
                    sectAs.As_H = dgnBrace.ReqMinorAxisAs * sqm_mm;
                    sectAs.As_Hoop_B = dgnBrace.ReqStirrupAs * sqm_mm;
                    sectAs.As_Hoop_H = dgnBrace.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    sectAs.As_Corner = GetRebarArea(recSect.CornerBar.Dia, recSect.CornerBar.Num);
                    sectAs.As_B = GetRebarArea(recSect.MiddleBar_B.Dia, recSect.MiddleBar_B.Num);
                    sectAs.As_H = GetRebarArea(recSect.MiddleBar_H.Dia, recSect.MiddleBar_H.Num);
                    sectAs.As_Hoop_B = GetRebarArea(recHoop.Dia, recHoop.Legs_B, recHoop.Space);
                    sectAs.As_Hoop_H = GetRebarArea(recHoop.Dia, recHoop.Legs_H, recHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                ColSecAsCircle sectAs = new ColSecAsCircle();
                ColSecRebarCircle circleSect = (ColSecRebarCircle)rebar;
                HoopStruc6 circleHoop = (HoopStruc6)circleSect.HoopBar;
                if (IsCircleRegShapeForRebar(shape))
                {
                    sectAs.As_Main = (dgnBrace.ReqMajorAxisAs + dgnBrace.ReqMinorAxisAs) * sqm_mm * 2;
                    sectAs.As_Hoop = dgnBrace.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    sectAs.As_Main = GetRebarArea(circleSect.MainBar.Dia, circleSect.MainBar.Num);
                    sectAs.As_Hoop = GetRebarArea(circleHoop.Dia, 2, circleHoop.Space);
                }
                colAs.SecAs = sectAs;
            }
            else
                isOk = false;

            if (isOk)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }

            return isOk;
        }

        /// <summary>
        /// Total area of num bars of the named size. An unknown name returns 0 instead of throwing,
        /// so a missing table entry shows up as zero area. For example, 4 bars with As 201 give
        /// 804.
        /// </summary>
        private double GetRebarArea(string dia, int num)
        {
            if (ParaManager.Instance.Rebars.Contains(dia))
                return num * ParaManager.Instance.Rebars[dia].As;

            return 0;
        }
        /// <summary>
        /// Area per 1000 length units of spacing, computed as legs × bar As × 1000 / space. For
        /// example, 2 legs with As 78.5 at space 150 give 2×78.5×1000/150 ≈ 1046.7. An unknown name
        /// returns 0.
        /// </summary>
        private double GetRebarArea(string dia, int reg, double space)
        {
            if (ParaManager.Instance.Rebars.Contains(dia))
                return reg * ParaManager.Instance.Rebars[dia].As * 1000 / space;

            return 0;
        }
        
        /// <summary>
        /// Builds the neutral bar layout for a column: ColSecRebarRec for rectangular shapes,
        /// ColSecRebarCircle for circular ones, and null otherwise. Material Type "C" only changes
        /// the mid-region hoop spacing; the shape predicates alone choose the section class.
        /// </summary>
        private ColSecRebar GetColSectRebarFromShape(Struct.S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl)
        {
            bool isSRC = matl.Type.Equals("C");

            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                ColSecRebarRec result = new ColSecRebarRec(1);

                // Corner bars keep the design count unchanged and take the main rebar grade.
                result.CornerBar.Dia = dgnCol.CornerBar.RebarName;
                result.CornerBar.Num = dgnCol.CornerBar.Number;
                result.CornerBar.Grade = matl.MainRebarMatlName;

                // The design mid-bar count is halved with integer division for each face entry.
                // For example, 7 becomes 3 and the odd bar is dropped.
                result.MiddleBar_H.Dia = dgnCol.MidMinorAxisBar.RebarName;
                result.MiddleBar_H.Num = dgnCol.MidMinorAxisBar.Number / 2;
                result.MiddleBar_H.Grade = matl.MainRebarMatlName;

                result.MiddleBar_B.Dia = dgnCol.MidMajorAxisBar.RebarName;
                result.MiddleBar_B.Num = dgnCol.MidMajorAxisBar.Number / 2;
                result.MiddleBar_B.Grade = matl.MainRebarMatlName;

                result.HoopBar.Grade = matl.SubRebarMatlName;
                result.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
                ((HoopStruc1)result.HoopBar).Legs_B_EndI = dgnCol.MajorStirrupBar.Number;
                ((HoopStruc1)result.HoopBar).Legs_H_EndI = dgnCol.MinorStirrupBar.Number;
                result.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;
                ((HoopStruc1)result.HoopBar).Legs_B_EndJ = dgnCol.MajorStirrupBar.Number;
                ((HoopStruc1)result.HoopBar).Legs_H_EndJ = dgnCol.MinorStirrupBar.Number;

                // The end spacing is the design spacing passed through ValidOrZero, scaled by M_mm
                // and truncated to int. It is then remapped only when _isChangeRebarSpace is set.
                int space = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace) {
                    space = GetChangedRebarSpace_Column(space);
                }
                result.HoopBar.Space_EndI = space;
                result.HoopBar.Space_EndJ = space;
                result.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;

                ((HoopStruc1)result.HoopBar).Legs_B = dgnCol.MajorStirrupBar.Number;
                ((HoopStruc1)result.HoopBar).Legs_H = dgnCol.MinorStirrupBar.Number;
                // The mid-region spacing ignores the design spacing. Type "C" caps it at six times
                // the major mid-bar diameter or 150, whichever is smaller, with diameter 10 used
                // when that bar is missing from the table. For example, diameter 22 gives
                // min(132,150)=132, diameter 32 gives 150, and other types get 150.
                if (isSRC)
                {
                    int dia = 10;

                    if (ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName))
                        dia = ParaManager.Instance.Rebars[dgnCol.MidMajorAxisBar.RebarName].Dia;

                    result.HoopBar.Space = System.Math.Min(6 * dia, 150);
                }
                else
                    result.HoopBar.Space = 150;

                // The mid spacing goes through the same optional remapping as the end spacing,
                // after the cap is applied.
                space = result.HoopBar.Space;
                if (_isChangeRebarSpace) {
                    space = GetChangedRebarSpace_Column(space);
                }
                result.HoopBar.Space = space;

                string neutralDia = ParaManager.Instance.GetNeutralRebar(result.HoopBar.Dia_EndI);
                System.Collections.ArrayList orders = ParaManager.Instance.GetCurrentRebarList();
                int index = ParaManager.Instance.GetRebarIndexOf(neutralDia);
                int index2 = index;

                if (orders.Count > index + 1)
                    index2 = index + 1;

                neutralDia = ParaManager.Instance.GetNeutralRebar((string)orders[index2]);

                result.HoopBar.Dia_Jnt = neutralDia;
                ((HoopStruc1)result.HoopBar).Legs_B_Jnt = ((HoopStruc1)result.HoopBar).Legs_B_EndI;
                ((HoopStruc1)result.HoopBar).Legs_H_Jnt = ((HoopStruc1)result.HoopBar).Legs_H_EndI;
                result.HoopBar.Space_Jnt = result.HoopBar.Space_EndI;

                return result;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                // The main bars take their size from the major mid-axis bar.
                ColSecRebarCircle result = new ColSecRebarCircle(6);

                result.MainBar.Dia = dgnCol.MidMajorAxisBar.RebarName;
                result.MainBar.Grade = matl.MainRebarMatlName;

                // Regular circles keep the full design count, while SRC circles halve it with
                // integer division, so 9 becomes 4.
                if (IsCircleRegShapeForRebar(shape))
                    result.MainBar.Num = dgnCol.MidMajorAxisBar.Number;
                else
                    result.MainBar.Num = dgnCol.MidMajorAxisBar.Number / 2;

                result.HoopBar.Grade = matl.SubRebarMatlName;
                result.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
                result.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;

                // End spacing follows the same validation, scaling, truncation and optional remap
                // as the rectangular branch.
                int space = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);

                if (_isChangeRebarSpace) {
                    space = GetChangedRebarSpace_Column(space);
                }

                result.HoopBar.Space_EndI = space;
                result.HoopBar.Space_EndJ = space;
                result.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
                // The mid-region spacing uses the same Type "C" cap and the 150 default as the
                // rectangular branch.
                if (isSRC)
                {
                    int dia = 10;

                    if (ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName))
                        dia = ParaManager.Instance.Rebars[dgnCol.MidMajorAxisBar.RebarName].Dia;

                    result.HoopBar.Space = System.Math.Min(6 * dia, 150);
                }
                else
                    result.HoopBar.Space = 150;

                space = result.HoopBar.Space;

                if (_isChangeRebarSpace) {
                    space = GetChangedRebarSpace_Column(space);
                }

                result.HoopBar.Space = space;

                string neutralDia = ParaManager.Instance.GetNeutralRebar(result.HoopBar.Dia_EndI);
                System.Collections.ArrayList orders = ParaManager.Instance.GetCurrentRebarList();
                int index = ParaManager.Instance.GetRebarIndexOf(neutralDia);

                // This picks the next bar in the order, as the rectangular branch does, by its neutral name.
                result.HoopBar.Dia_Jnt = ParaManager.Instance.GetNeutralRebar((orders.Count > index + 1) ? (string)orders[index + 1] : (string)orders[index]);
                // The joint spacing reuses End I. Unlike the rectangular branch, no leg counts are
                // assigned to the circular hoop.
                result.HoopBar.Space_Jnt = result.HoopBar.Space_EndI;

                return result;
            }

            // Any other shape yields null, which Convert_ColumnRebar reports as failure.
            return null;
        }

        /// <summary>
        /// Screens a raw spacing before it is scaled: values above 1e+21 or below 0 become 0, and
        /// everything else, including 0, passes unchanged. For example, -1 becomes 0 and 0.2 stays
        /// 0.2.
        /// </summary>
        private static double ValidOrZero(double value)
        {
            if (value > 1e+21 || value < 0)
                return 0;

            return value;
        }
    }
}
