/*
 * Turns design results for braces and columns into rebar-area records and detailed rebar layouts,
 * based on a shape string. Convert_BraceAs gets a rebar layout for the shape, then fills a
 * rectangular or circular area record from it. Regular shapes take the required areas from the
 * design result. SRC shapes instead work out provided areas from the bar layout with the
 * GetRebarArea overloads, which look bars up in ParaManager.Instance.Rebars.
 * GetColSectRebarFromShape builds the column layout, turning stirrup spacing into whole numbers
 * and optionally adjusting it.
 */
using System;
using System.Linq;
using DataConverter.Struct;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Rebar;
using System.Windows.Forms;

namespace DataConverter
{
	public partial class NeutralData_IT
	{
		#region # 설계단면 -> 배근단면 # 철근
		/// <summary>
		/// Returns false only when the shape is neither rectangular nor circular. In that case
		/// colAs still holds a new BraceAs(shape) whose SecAs is never assigned by this method.
		/// </summary>
		private bool Convert_BraceAs(S_RcDesignBrace_D dgnBrace, string shape, S_DesignMaterial_D matl, ref BraceAs colAs)
		{
			bool isSucceed = true;
			colAs = new BraceAs(shape);
			ColSecRebar colRebar = GetBraceSectRebarFromShape(dgnBrace, shape, matl);

			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecAsRec colRebarAs = new ColSecAsRec();
				// These casts assume the layout returned for a rectangular shape is a
				// ColSecRebarRec with a HoopStruc1 hoop. Any other type throws
				// InvalidCastException before any area is set.
				ColSecRebarRec colSecRebarRec = (ColSecRebarRec)colRebar;
				HoopStruc1 hoop = (HoopStruc1)colSecRebarRec.HoopBar;

				if (IsRectRegShapeForRebar(shape))
				{
					// Regular rectangles copy the required areas, each multiplied by sqm_mm. One
					// required stirrup area feeds both hoop directions.
					colRebarAs.As_Corner = dgnBrace.ReqCornerAs * sqm_mm;
					colRebarAs.As_B = dgnBrace.ReqMajorAxisAs * sqm_mm;
					colRebarAs.As_H = dgnBrace.ReqMinorAxisAs * sqm_mm;

					colRebarAs.As_Hoop_B = dgnBrace.ReqStirrupAs * sqm_mm;
					colRebarAs.As_Hoop_H = dgnBrace.ReqStirrupAs * sqm_mm;	
				}
				else
				{
					// SRC rectangles report provided steel: bar count times unit area for
					// longitudinal bars, and per-spacing area for hoops.
					colRebarAs.As_Corner = GetRebarArea(colSecRebarRec.CornerBar.Dia, colSecRebarRec.CornerBar.Num);
					colRebarAs.As_B = GetRebarArea(colSecRebarRec.MiddleBar_B.Dia, colSecRebarRec.MiddleBar_B.Num);
					colRebarAs.As_H = GetRebarArea(colSecRebarRec.MiddleBar_H.Dia, colSecRebarRec.MiddleBar_H.Num);
					colRebarAs.As_Hoop_B = GetRebarArea(hoop.Dia, hoop.Legs_B, hoop.Space);
					colRebarAs.As_Hoop_H = GetRebarArea(hoop.Dia, hoop.Legs_H, hoop.Space);
				}

				colAs.SecAs = colRebarAs;
			}
			else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				ColSecAsCircle colRebarAs = new ColSecAsCircle();
				ColSecRebarCircle colSecRebarCircle = (ColSecRebarCircle)colRebar;
				HoopStruc6 hoop = (HoopStruc6)colSecRebarCircle.HoopBar;

				if (IsCircleRegShapeForRebar(shape))
				{
					// Major and minor required areas are summed and doubled to give the circle's
					// total main area. For example, 3 and 2 give (3 + 2) * sqm_mm * 2.
					colRebarAs.As_Main = (dgnBrace.ReqMajorAxisAs + dgnBrace.ReqMinorAxisAs) * sqm_mm * 2;
					colRebarAs.As_Hoop = dgnBrace.ReqStirrupAs * sqm_mm;
				}
				else
				{					
					colRebarAs.As_Main = GetRebarArea(colSecRebarCircle.MainBar.Dia, colSecRebarCircle.MainBar.Num);
					// Circular SRC hoops are counted as two legs per spacing.
					colRebarAs.As_Hoop = GetRebarArea(hoop.Dia, 2, hoop.Space);
				}

				colAs.SecAs = colRebarAs;
			}
			else
			{
				isSucceed = false;
			}

			if (isSucceed)
			{
				// Grades come from the material for both shape families, so they are set once
				// after the branch.
				colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
				colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
			}

			return isSucceed;
		}
		/// <summary>
		/// Same steps as the S_RcDesignBrace_D overload, reading the same requirement fields from a
		/// section design result.
		/// </summary>
		private bool Convert_BraceAs(S_RcDesignBraceSect_D dgnBrace, string shape, S_DesignMaterial_D matl, ref BraceAs colAs)
		{
			bool isSucceed = true;
			colAs = new BraceAs(shape);
			ColSecRebar colRebar = GetBraceSectRebarFromShape(dgnBrace, shape, matl);

			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecAsRec colRebarAs = new ColSecAsRec();
				ColSecRebarRec colSecRebarRec = (ColSecRebarRec)colRebar;
				HoopStruc1 hoop = (HoopStruc1)colSecRebarRec.HoopBar;

				if (IsRectRegShapeForRebar(shape))
				{
					colRebarAs.As_Corner = dgnBrace.ReqCornerAs * sqm_mm;
					colRebarAs.As_B = dgnBrace.ReqMajorAxisAs * sqm_mm;
					colRebarAs.As_H = dgnBrace.ReqMinorAxisAs * sqm_mm;

					colRebarAs.As_Hoop_B = dgnBrace.ReqStirrupAs * sqm_mm;
					colRebarAs.As_Hoop_H = dgnBrace.ReqStirrupAs * sqm_mm;
				}
				else
				{
					colRebarAs.As_Corner = GetRebarArea(colSecRebarRec.CornerBar.Dia, colSecRebarRec.CornerBar.Num);
					colRebarAs.As_B = GetRebarArea(colSecRebarRec.MiddleBar_B.Dia, colSecRebarRec.MiddleBar_B.Num);
					colRebarAs.As_H = GetRebarArea(colSecRebarRec.MiddleBar_H.Dia, colSecRebarRec.MiddleBar_H.Num);
					colRebarAs.As_Hoop_B = GetRebarArea(hoop.Dia, hoop.Legs_B, hoop.Space);
					colRebarAs.As_Hoop_H = GetRebarArea(hoop.Dia, hoop.Legs_H, hoop.Space);
				}

				colAs.SecAs = colRebarAs;
			}
			else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				ColSecAsCircle colRebarAs = new ColSecAsCircle();
				ColSecRebarCircle colSecRebarCircle = (ColSecRebarCircle)colRebar;
				HoopStruc6 hoop = (HoopStruc6)colSecRebarCircle.HoopBar;

				if (IsCircleRegShapeForRebar(shape))
				{
					colRebarAs.As_Main = (dgnBrace.ReqMajorAxisAs + dgnBrace.ReqMinorAxisAs) * sqm_mm * 2;
					colRebarAs.As_Hoop = dgnBrace.ReqStirrupAs * sqm_mm;
				}
				else
				{
					colRebarAs.As_Main = GetRebarArea(colSecRebarCircle.MainBar.Dia, colSecRebarCircle.MainBar.Num);
					colRebarAs.As_Hoop = GetRebarArea(hoop.Dia, 2, hoop.Space);
				}

				colAs.SecAs = colRebarAs;
			}
			else
			{
				isSucceed = false;
			}

			if (isSucceed)
			{
				colAs.SecAs.MainBarGrade = matl.MainRebarMatlName;
				colAs.SecAs.HoopGrade = matl.SubRebarMatlName;
			}

			return isSucceed;
		}
		/// <summary>
		/// Returns count times the catalogue area for dia. A diameter not in
		/// ParaManager.Instance.Rebars gives 0 instead of throwing.
		/// </summary>
		private double GetRebarArea(string dia, int num)
		{
			DBMS.AppDB.DataClass.Codes.Rebars _barPara = ParaManager.Instance.Rebars;

			if (_barPara.Contains(dia))
			{
				return num * _barPara[dia].As;
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// Area per 1000 length units of spacing. For example, 2 legs of area 71.3 at spacing 150
		/// give 2 * 71.3 * 1000 / 150 ≈ 950.7. In double arithmetic a zero space gives infinity, or
		/// NaN when the numerator is zero. An unknown dia returns 0.
		/// </summary>
		private double GetRebarArea(string dia, int reg, double space)
		{
			DBMS.AppDB.DataClass.Codes.Rebars _barPara = ParaManager.Instance.Rebars;

			if (_barPara.Contains(dia))
			{
				return reg * _barPara[dia].As * 1000 / space;
			}
			else
			{
				return 0;
			}			
		}
		/// <summary>
		/// Builds a ColSecRebarRec (constructed with 1) or a ColSecRebarCircle (constructed with 6)
		/// from the column design bars. It returns null for any other shape. Hoop spacing comes
		/// from the design value, passed through ValidOrZero, scaled by M_mm and truncated to int.
		/// </summary>
		private ColSecRebar GetColSectRebarFromShape(S_RcDesignColumn_D dgnCol, string shape, S_DesignMaterial_D matl)
		{
			matl.Type.Equals("C");
			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecRebarRec rebar = new ColSecRebarRec(1);
				rebar.CornerBar.Dia = dgnCol.CornerBar.RebarName;
				rebar.CornerBar.Num = dgnCol.CornerBar.Number;
				rebar.CornerBar.Grade = matl.MainRebarMatlName;

				rebar.MiddleBar_H.Dia = dgnCol.MidMinorAxisBar.RebarName;
				// Integer division halves the design middle-bar count, so 5 bars become 2.
				rebar.MiddleBar_H.Num = dgnCol.MidMinorAxisBar.Number / 2;
				rebar.MiddleBar_H.Grade = matl.MainRebarMatlName;

				rebar.MiddleBar_B.Dia = dgnCol.MidMajorAxisBar.RebarName;
				rebar.MiddleBar_B.Num = dgnCol.MidMajorAxisBar.Number / 2;
				rebar.MiddleBar_B.Grade = matl.MainRebarMatlName;

				HoopStruc1 hoop = (HoopStruc1)rebar.HoopBar;
				rebar.HoopBar.Grade = matl.SubRebarMatlName;
				rebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
				hoop.Legs_B_EndI = dgnCol.MajorStirrupBar.Number;
				hoop.Legs_H_EndI = dgnCol.MinorStirrupBar.Number;
				rebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;
				hoop.Legs_B_EndJ = dgnCol.MajorStirrupBar.Number;
				hoop.Legs_H_EndJ = dgnCol.MinorStirrupBar.Number;

				// When _isChangeRebarSpace is set, the truncated spacing is passed through
				// GetChangedRebarSpace_Column before use.
				int iSpace = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                    iSpace = GetChangedRebarSpace_Column(iSpace);

				rebar.HoopBar.Space_EndI = iSpace;
				rebar.HoopBar.Space_EndJ = iSpace;

				// A null middle-zone stirrup name means the middle zone reuses the end stirrup.
				// The end spacing computed above is also kept in iSpace for the middle.
				if (dgnCol.MajorStirrupBarM.RebarName == null)
				{
					rebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
					hoop.Legs_B = dgnCol.MajorStirrupBar.Number;
					hoop.Legs_H = dgnCol.MinorStirrupBar.Number;
				}
				else
				{
					rebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;
					hoop.Legs_B = dgnCol.MajorStirrupBarM.Number;
					hoop.Legs_H = dgnCol.MinorStirrupBarM.Number;

					iSpace = (int)(ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);
                    if (_isChangeRebarSpace)
                        iSpace = GetChangedRebarSpace_Column(iSpace);
				}

				rebar.HoopBar.Space = iSpace;
				rebar.HoopBar.Dia_Jnt = ParaManager.Instance.GetNeutralRebar(rebar.HoopBar.Dia_EndI);
				hoop.Legs_B_Jnt = hoop.Legs_B_EndI;
				hoop.Legs_H_Jnt = hoop.Legs_H_EndI;
				rebar.HoopBar.Space_Jnt = rebar.HoopBar.Space_EndI;

				// Critical end lengths are set only for a non-None seismic type. Otherwise the
				// lengths keep whatever the constructor gave them.
				if (ParaManager.Instance.SeismicType != Seismic.None)
				{					
					rebar.HoopBar.Length_EndJ = dgnCol.LcrEndJ * M_mm;
					rebar.HoopBar.Length_EndI = dgnCol.LcrEndI * M_mm;
				}

				return rebar;
			}
			else if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				ColSecRebarCircle rebar = new ColSecRebarCircle(6);
				rebar.MainBar.Dia = dgnCol.MidMajorAxisBar.RebarName;
				rebar.MainBar.Grade = matl.MainRebarMatlName;
				
				if (IsCircleRegShapeForRebar(shape))
				{
					// Regular circles take the full design count, while SRC circles take half of
					// it by integer division.
					rebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number;
				}
				else
				{
					rebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number / 2;
				}				

				rebar.HoopBar.Grade = matl.SubRebarMatlName;
				rebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
				rebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;
				int iSpace = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                if (_isChangeRebarSpace)
                    iSpace = GetChangedRebarSpace_Column(iSpace);

				rebar.HoopBar.Space_EndI = iSpace;
				rebar.HoopBar.Space_EndJ = iSpace;

				if (dgnCol.MajorStirrupBarM.RebarName == null)
				{
					rebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
				}
				else
				{
					rebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;
					iSpace = (int)(ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);
                    if (_isChangeRebarSpace)
                        iSpace = GetChangedRebarSpace_Column(iSpace);
				}

				rebar.HoopBar.Space = iSpace;

				rebar.HoopBar.Dia_Jnt = rebar.HoopBar.Dia;
				rebar.HoopBar.Space_Jnt = rebar.HoopBar.Space_EndI;

				if (ParaManager.Instance.SeismicType != Seismic.None)
				{					
					rebar.HoopBar.Length_EndJ = dgnCol.LcrEndJ * M_mm;
					rebar.HoopBar.Length_EndI = dgnCol.LcrEndI * M_mm;
				}				

				return rebar;
			}

			return null;
		}
		/// <summary>
		/// Values above 1e21 and negative values become 0, so they produce a zero spacing. NaN
		/// fails both comparisons and is returned unchanged.
		/// </summary>
		private static double ValidOrZero(double value)
		{
			if (value > 1.0E+21 || value < 0) return 0;
			return value;
		}
		#endregion
	}
}
