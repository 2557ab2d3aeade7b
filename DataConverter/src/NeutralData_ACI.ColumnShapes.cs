/*
 * Converts design section records (bar names, counts, spacings and required areas) into rebar
 * section objects for rectangular and circular sections, for braces and two kinds of column
 * record. Convert_BraceAs fills a required-area record, taking areas straight from the design
 * requirements for regular shapes and computing them from placed bars for SRC shapes through the
 * two GetRebarArea overloads. The two GetColSectRebarFromShape overloads build a bar layout with
 * end, middle and joint hoop zones. They share the shape predicates, the M_mm unit factor, the
 * ValidOrZero guard and the _isChangeRebarSpace switch with GetChangedRebarSpace_Column.
 * ParaManager.Instance supplies the rebar table, the seismic setting and rebar name mapping;
 * shapes matching no predicate give false or null.
 */
using System;
using System.Collections;
using DBMS.AppDB.DataClass;
using Rebar = DBMS.AppDB.DataClass.Rebar;

namespace DataConverter
{
    public partial class NeutralData_ACI
    {
        /// <summary>
        /// Returns false for a shape that is neither rectangular nor circular. colAs is still
        /// replaced by a new BraceAs in that case, but no SecAs is assigned here, so callers should
        /// check the result before reading colAs.SecAs.
        /// </summary>
        private bool Convert_BraceAs(DataConverter.Struct.S_RcDesignBraceSect_D dgnBrace, string shape, DataConverter.Struct.S_DesignMaterial_D matl, ref Rebar.BraceAs colAs)
        {
            bool ret = true;
            colAs = new Rebar.BraceAs(shape);
            // The placed-bar layout is fetched for every shape but only read on the SRC branches;
            // regular shapes take their areas straight from dgnBrace.
            Rebar.ColSecRebar sectRebar = GetBraceSectRebarFromShape(dgnBrace, shape, matl);
            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                Rebar.ColSecAsRec sectAs = new Rebar.ColSecAsRec();
                Rebar.ColSecRebarRec rebarRec = sectRebar as Rebar.ColSecRebarRec;
                Rebar.HoopStruc1 hoopRec = rebarRec.HoopBar as Rebar.HoopStruc1;

                if (IsRectRegShapeForRebar(shape))
                {
                    // Required areas are scaled by sqm_mm, and the single stirrup requirement is
                    // written to both hoop directions.
                    sectAs.As_Corner = dgnBrace.ReqCornerAs * sqm_mm;
                    sectAs.As_B = dgnBrace.ReqMajorAxisAs * sqm_mm;
                    sectAs.As_H = dgnBrace.ReqMinorAxisAs * sqm_mm;
                    sectAs.As_Hoop_B = dgnBrace.ReqStirrupAs * sqm_mm;
                    sectAs.As_Hoop_H = dgnBrace.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    // For SRC shapes the area is what the placed bars provide: bar count times
                    // table area for main bars, and legs times area per 1000 of spacing for hoops.
                    sectAs.As_Corner = GetRebarArea(rebarRec.CornerBar.Dia, rebarRec.CornerBar.Num);
                    sectAs.As_B = GetRebarArea(rebarRec.MiddleBar_B.Dia, rebarRec.MiddleBar_B.Num);
                    sectAs.As_H = GetRebarArea(rebarRec.MiddleBar_H.Dia, rebarRec.MiddleBar_H.Num);
                    sectAs.As_Hoop_B = GetRebarArea(hoopRec.Dia, hoopRec.Legs_B, hoopRec.Space);
                    sectAs.As_Hoop_H = GetRebarArea(hoopRec.Dia, hoopRec.Legs_H, hoopRec.Space);
                }

                colAs.SecAs = sectAs;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                Rebar.ColSecAsCircle sectAs = new Rebar.ColSecAsCircle();
                Rebar.ColSecRebarCircle rebarcircle = sectRebar as Rebar.ColSecRebarCircle;
                Rebar.HoopStruc6 hoopcircle = rebarcircle.HoopBar as Rebar.HoopStruc6;

                if (IsCircleRegShapeForRebar(shape))
                {
                    // Major and minor axis requirements are summed and doubled into one main-bar
                    // area; for example 1.0 and 1.5 give (1.0 + 1.5) * 2 = 5.0, times sqm_mm.
                    sectAs.As_Main = (dgnBrace.ReqMajorAxisAs + dgnBrace.ReqMinorAxisAs) * sqm_mm * 2;
                    sectAs.As_Hoop = dgnBrace.ReqStirrupAs * sqm_mm;
                }
                else
                {
                    sectAs.As_Main = GetRebarArea(rebarcircle.MainBar.Dia, rebarcircle.MainBar.Num);
                    // A circular hoop is passed as two legs to the spacing-based area.
                    sectAs.As_Hoop = GetRebarArea(hoopcircle.Dia, 2, hoopcircle.Space);
                }
                colAs.SecAs = sectAs;
            }
            else
            {
                ret = false;
            }

            // Grades are set only on success, because only then was SecAs assigned above.
            if (ret)
            {
                colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
                colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
            }


            return ret;
        }

        /// <summary>
        /// Area of num bars of one diameter from the ParaManager rebar table; for example 4 bars
        /// with a table area of 78.5 give 314. An unknown name gives 0 rather than an error.
        /// </summary>
        private double GetRebarArea(string dia, int num)
        {
            if (ParaManager.Instance.Rebars.Contains(dia))
            {
                return num * ParaManager.Instance.Rebars[dia].As;
            }
            return 0;
        }

        /// <summary>
        /// Hoop area per 1000 length units of spacing: for example 2 legs, table area 78.5 and
        /// space 150 give 2 * 78.5 * 1000 / 150 ≈ 1046.7. An unknown name gives 0; a space of 0
        /// gives an infinite or NaN result instead of an exception, since the arithmetic is double.
        /// </summary>
        private double GetRebarArea(string dia, int reg, double space)
        {
            if (ParaManager.Instance.Rebars.Contains(dia))
            {
                return reg * ParaManager.Instance.Rebars[dia].As * 1000 / space;
            }
            return 0;
        }

        /// <summary>
        /// Builds the placed-bar layout for a column record, or returns null when the shape matches
        /// no rectangular or circular predicate.
        /// </summary>
        private Rebar.ColSecRebar GetColSectRebarFromShape(DataConverter.Struct.S_RcDesignColumn_D dgnCol, string shape, DataConverter.Struct.S_DesignMaterial_D matl)
        {
            bool isConcrete = matl.Type.Equals("C");

            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                // hoopBar is the same object as sectRebar.HoopBar, viewed as HoopStruc1 so its leg
                // counts can be set; shared hoop properties go through sectRebar.HoopBar.
                Rebar.ColSecRebarRec sectRebar = new Rebar.ColSecRebarRec(1);
                Rebar.HoopStruc1 hoopBar = sectRebar.HoopBar as Rebar.HoopStruc1;

                sectRebar.CornerBar.Dia = dgnCol.CornerBar.RebarName;
                sectRebar.CornerBar.Num = dgnCol.CornerBar.Number;
                sectRebar.CornerBar.Grade = matl.MainRebarMatlName;

                sectRebar.MiddleBar_H.Dia = dgnCol.MidMinorAxisBar.RebarName;
                // Middle bar counts are halved with integer division, so an odd count such as 5
                // becomes 2.
                sectRebar.MiddleBar_H.Num = dgnCol.MidMinorAxisBar.Number / 2;
                sectRebar.MiddleBar_H.Grade = matl.MainRebarMatlName;

                sectRebar.MiddleBar_B.Dia = dgnCol.MidMajorAxisBar.RebarName;
                sectRebar.MiddleBar_B.Num = dgnCol.MidMajorAxisBar.Number / 2;
                sectRebar.MiddleBar_B.Grade = matl.MainRebarMatlName;

                sectRebar.HoopBar.Grade = matl.SubRebarMatlName;
                sectRebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
                hoopBar.Legs_B_EndI = dgnCol.MajorStirrupBar.Number;
                hoopBar.Legs_H_EndI = dgnCol.MinorStirrupBar.Number;

                sectRebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;
                hoopBar.Legs_B_EndJ = dgnCol.MajorStirrupBar.Number;
                hoopBar.Legs_H_EndJ = dgnCol.MinorStirrupBar.Number;

                int space = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                    space = GetChangedRebarSpace_Column(space);
                sectRebar.HoopBar.Space_EndI = space;
                sectRebar.HoopBar.Space_EndJ = space;

                // With no separate middle stirrup, the middle zone reuses the end bar, legs and
                // the already adjusted end spacing; otherwise the middle bar's own spacing is
                // converted and adjusted the same way.
                if (dgnCol.MajorStirrupBarM.RebarName == null)
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
                    hoopBar.Legs_B = dgnCol.MajorStirrupBar.Number;
                    hoopBar.Legs_H = dgnCol.MinorStirrupBar.Number;
                }
                else
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;
                    hoopBar.Legs_B = dgnCol.MajorStirrupBarM.Number;
                    hoopBar.Legs_H = dgnCol.MinorStirrupBarM.Number;

                    space = (int)(ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);
                    if (_isChangeRebarSpace)
                        space = GetChangedRebarSpace_Column(space);
                }
                sectRebar.HoopBar.Space = space;

                // The joint zone takes the mapped name of the end-I diameter, plus the end-I legs
                // and spacing.
                string floatRebarName = ParaManager.Instance.GetNeutralRebar(sectRebar.HoopBar.Dia_EndI);
                sectRebar.HoopBar.Dia_Jnt = floatRebarName;
                hoopBar.Legs_B_Jnt = hoopBar.Legs_B_EndI;
                hoopBar.Legs_H_Jnt = hoopBar.Legs_H_EndI;
                sectRebar.HoopBar.Space_Jnt = sectRebar.HoopBar.Space_EndI;

                // Confinement lengths at both ends are written only when the seismic setting is
                // non-zero, scaled here by M_mm.
                if (ParaManager.Instance.SeismicType != 0)
                {
                    sectRebar.HoopBar.Length_EndJ = dgnCol.LcrEndJ * M_mm;
                    sectRebar.HoopBar.Length_EndI = dgnCol.LcrEndI * M_mm;
                }

                return sectRebar;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                // The circular main bar comes from MidMajorAxisBar: regular circles keep the full
                // count, and SRC circles halve it with integer division.
                Rebar.ColSecRebarCircle sectRebar = new Rebar.ColSecRebarCircle(6);

                sectRebar.MainBar.Dia = dgnCol.MidMajorAxisBar.RebarName;
                sectRebar.MainBar.Grade = matl.MainRebarMatlName;
                if (IsCircleRegShapeForRebar(shape))
                    sectRebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number;
                else
                    sectRebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number / 2;

                sectRebar.HoopBar.Grade = matl.SubRebarMatlName;
                sectRebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
                sectRebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;

                int space = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                    space = GetChangedRebarSpace_Column(space);
                sectRebar.HoopBar.Space_EndI = space;
                sectRebar.HoopBar.Space_EndJ = space;

                if (dgnCol.MajorStirrupBarM.RebarName == null)
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
                }
                else
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;

                    space = (int)(ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);
                    if (_isChangeRebarSpace)
                        space = GetChangedRebarSpace_Column(space);
                }
                sectRebar.HoopBar.Space = space;

                // The joint zone here copies the middle-zone diameter directly, unlike the
                // rectangular branch, which maps the end-I name.
                sectRebar.HoopBar.Dia_Jnt = sectRebar.HoopBar.Dia;
                sectRebar.HoopBar.Space_Jnt = sectRebar.HoopBar.Space_EndI;

                if (ParaManager.Instance.SeismicType != 0)
                {
                    sectRebar.HoopBar.Length_EndJ = dgnCol.LcrEndJ * M_mm;
                    sectRebar.HoopBar.Length_EndI = dgnCol.LcrEndI * M_mm;
                }

                return sectRebar;
            }
            else
                return null;
        }

        /// <summary>
        /// Negative values and values above 1E+21 become 0; NaN passes through unchanged because
        /// both comparisons are false.
        /// </summary>
        private static double ValidOrZero(double value)
        {
            if (value > 1E+21 || value < 0)
                return 0;
            else
                return value;
        }

        /// <summary>
        /// Same layout as the other overload for a section record. It differs in the default middle
        /// spacing, in applying the spacing change after both middle branches, in picking the joint
        /// diameter from the rebar list, and in copying critical lengths unscaled.
        /// </summary>
        private Rebar.ColSecRebar GetColSectRebarFromShape(DataConverter.Struct.S_RcDesignColumnSect_D dgnCol, string shape, DataConverter.Struct.S_DesignMaterial_D matl)
        {
            bool isConcrete = matl.Type.Equals("C");

            if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
            {
                Rebar.ColSecRebarRec sectRebar = new Rebar.ColSecRebarRec(1);
                Rebar.HoopStruc1 hoopBar = sectRebar.HoopBar as Rebar.HoopStruc1;

                sectRebar.CornerBar.Dia = dgnCol.CornerBar.RebarName;
                sectRebar.CornerBar.Num = dgnCol.CornerBar.Number;
                sectRebar.CornerBar.Grade = matl.MainRebarMatlName;

                sectRebar.MiddleBar_H.Dia = dgnCol.MidMinorAxisBar.RebarName;
                sectRebar.MiddleBar_H.Num = dgnCol.MidMinorAxisBar.Number / 2;
                sectRebar.MiddleBar_H.Grade = matl.MainRebarMatlName;

                sectRebar.MiddleBar_B.Dia = dgnCol.MidMajorAxisBar.RebarName;
                sectRebar.MiddleBar_B.Num = dgnCol.MidMajorAxisBar.Number / 2;
                sectRebar.MiddleBar_B.Grade = matl.MainRebarMatlName;

                sectRebar.HoopBar.Grade = matl.SubRebarMatlName;
                sectRebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
                hoopBar.Legs_B_EndI = dgnCol.MajorStirrupBar.Number;
                hoopBar.Legs_H_EndI = dgnCol.MinorStirrupBar.Number;

                sectRebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;
                hoopBar.Legs_B_EndJ = dgnCol.MajorStirrupBar.Number;
                hoopBar.Legs_H_EndJ = dgnCol.MinorStirrupBar.Number;

                int space = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                    space = GetChangedRebarSpace_Column(space);
                sectRebar.HoopBar.Space_EndI = space;
                sectRebar.HoopBar.Space_EndJ = space;

                if (dgnCol.MajorStirrupBarM.RebarName == null)
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
                    hoopBar.Legs_B = dgnCol.MajorStirrupBar.Number;
                    hoopBar.Legs_H = dgnCol.MinorStirrupBar.Number;
                    // Without a middle stirrup the middle spacing is not reused from the ends. For
                    // concrete it is six main-bar diameters capped at 150, with a diameter of 10
                    // when the main bar is not in the table: 22 gives 132, 32 gives 150, an
                    // unknown bar gives 60. For other materials it is 150.
                    if (isConcrete)
                    {
                        int tmpDia = 10;

                        if (ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName))
                            tmpDia = ParaManager.Instance.Rebars[dgnCol.MidMajorAxisBar.RebarName].Dia;

                        space = Math.Min((6 * tmpDia), 150);
                    }
                    else
                    {
                        space = 150;
                    }
                }
                else
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;
                    hoopBar.Legs_B = dgnCol.MajorStirrupBarM.Number;
                    hoopBar.Legs_H = dgnCol.MinorStirrupBarM.Number;

                    space = (int)(ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);
                }
                // The adjustment runs once after either branch, so a computed default spacing is
                // adjusted too.
                if (_isChangeRebarSpace)
                    space = GetChangedRebarSpace_Column(space);
                sectRebar.HoopBar.Space = space;

                // The joint diameter is the entry after the mapped end-I name in the current rebar
                // list, or the same entry when it is the last one; the result is mapped through
                // GetNeutralRebar again.
                string floatRebarName = ParaManager.Instance.GetNeutralRebar(sectRebar.HoopBar.Dia_EndI);
                ArrayList currentRebarList = ParaManager.Instance.GetCurrentRebarList();
                int idx = ParaManager.Instance.GetRebarIndexOf(floatRebarName);
                sectRebar.HoopBar.Dia_Jnt = ParaManager.Instance.GetNeutralRebar((currentRebarList.Count > (idx + 1)) ? (string)currentRebarList[idx + 1] : (string)currentRebarList[idx]);
                hoopBar.Legs_B_Jnt = hoopBar.Legs_B_EndI;
                hoopBar.Legs_H_Jnt = hoopBar.Legs_H_EndI;
                sectRebar.HoopBar.Space_Jnt = sectRebar.HoopBar.Space_EndI;

                // Critical lengths are copied as stored, without the M_mm scaling that the other
                // overload applies to LcrEndI and LcrEndJ.
                if (ParaManager.Instance.SeismicType != 0)
                {
                    sectRebar.HoopBar.Length_EndI = dgnCol.CriticalLengthEndI;
                    sectRebar.HoopBar.Length_EndJ = dgnCol.CriticalLengthEndJ;
                }

                return sectRebar;
            }
            else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
            {
                Rebar.ColSecRebarCircle sectRebar = new Rebar.ColSecRebarCircle(6);

                sectRebar.MainBar.Dia = dgnCol.MidMajorAxisBar.RebarName;
                sectRebar.MainBar.Grade = matl.MainRebarMatlName;
                if (IsCircleRegShapeForRebar(shape))
                    sectRebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number;
                else
                    sectRebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number / 2;

                sectRebar.HoopBar.Grade = matl.SubRebarMatlName;
                sectRebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
                sectRebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;

                int space = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                    space = GetChangedRebarSpace_Column(space);
                sectRebar.HoopBar.Space_EndI = space;
                sectRebar.HoopBar.Space_EndJ = space;

                // Same default middle-spacing rule as the rectangular branch, based on the main
                // bar's diameter.
                if (dgnCol.MajorStirrupBarM.RebarName == null)
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
                    if (isConcrete)
                    {
                        int tmpDia = 10;
                        if (ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName))
                            tmpDia = ParaManager.Instance.Rebars[dgnCol.MidMajorAxisBar.RebarName].Dia;

                        space = Math.Min(6 * tmpDia, 150);
                    }
                    else
                    {
                        space = 150;
                    }
                }
                else
                {
                    sectRebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;

                    space = (int)(ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);
                }
                if (_isChangeRebarSpace)
                    space = GetChangedRebarSpace_Column(space);
                sectRebar.HoopBar.Space = space;

                // Joint diameter follows the same next-entry rule as the rectangular branch;
                // circular hoops have no leg counts to copy.
                string floatRebarName = ParaManager.Instance.GetNeutralRebar(sectRebar.HoopBar.Dia_EndI);
                ArrayList currentRebarList = ParaManager.Instance.GetCurrentRebarList();
                int idx = ParaManager.Instance.GetRebarIndexOf(floatRebarName);
                sectRebar.HoopBar.Dia_Jnt = ParaManager.Instance.GetNeutralRebar((currentRebarList.Count > (idx + 1)) ? (string)currentRebarList[idx + 1] : (string)currentRebarList[idx]);
                sectRebar.HoopBar.Space_Jnt = sectRebar.HoopBar.Space_EndI;

                if (ParaManager.Instance.SeismicType != 0)
                {
                    sectRebar.HoopBar.Length_EndI = dgnCol.CriticalLengthEndI;
                    sectRebar.HoopBar.Length_EndJ = dgnCol.CriticalLengthEndJ;
                }

                return sectRebar;
            }
            else
                return null;
        }

    }
}
