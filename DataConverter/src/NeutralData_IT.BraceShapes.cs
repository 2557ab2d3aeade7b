/*
 * Turns a strength-design column or brace section record and its material into a rebar section
 * object, choosing a rectangular or circular layout from the shape string. Each converter copies
 * bar names and counts, builds hoop data for end I, end J and the middle region, and returns null
 * when the shape is neither rectangular nor circular. Spacings are scaled by M_mm and passed
 * through GetChangedRebarSpace_Column or GetChangedRebarSpace_Brace when _isChangeRebarSpace is
 * set. The column converter also derives a joint hoop and, when SeismicType is nonzero, copies
 * critical lengths. MakeBoundaryMember walks every floor key from DBManager and calls Generate for
 * each.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using DataConverter.Struct;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using Types = DBMS.AppDB.DataClass.Types;
using NORBEVIA.Grouping;
using NORBEVIA.Resource;
using DBMS.AppDB.DataClass.Rebar;

namespace DataConverter
{
	public partial class NeutralData_IT
	{
		/// <summary>
		/// 강도설계법 기둥 부재력으로 부터 배근 단면력 도출
		/// </summary>
		ColSecRebar GetColSectRebarFromShape(S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl)
		{
			// isSteel is true only when the material's Type string equals "C". It only affects how
			// the default middle hoop spacing is chosen further down. A null Type throws here,
			// before any shape check.
			bool isSteel = matl.Type.Equals("C");
			// Regular and SRC rectangular shapes share one layout. A shape that fails both
			// rectangular and both circular tests falls through to the null return at the end.
			if (this.IsRectRegShapeForRebar(shape) ||
				this.IsRectSRCShapeForRebar(shape))
			{
				//! 사각형...
				ColSecRebarRec colRebar = new ColSecRebarRec(1);
				colRebar.CornerBar.Dia = dgnCol.CornerBar.RebarName;
				colRebar.CornerBar.Num = dgnCol.CornerBar.Number;
				colRebar.CornerBar.Grade = matl.MainRebarMatlName;
				colRebar.MiddleBar_H.Dia = dgnCol.MidMinorAxisBar.RebarName;
				// Integer division halves the middle-bar count: 6 is stored as 3, and an odd 5 is
				// stored as 2, dropping the remainder.
				colRebar.MiddleBar_H.Num = dgnCol.MidMinorAxisBar.Number / 2;
				colRebar.MiddleBar_H.Grade = matl.MainRebarMatlName;
				colRebar.MiddleBar_B.Dia = dgnCol.MidMajorAxisBar.RebarName;
				colRebar.MiddleBar_B.Num = dgnCol.MidMajorAxisBar.Number / 2;
				colRebar.MiddleBar_B.Grade = matl.MainRebarMatlName;

				colRebar.HoopBar.Grade = matl.SubRebarMatlName;
				// HoopBar is cast to HoopStruc1 below to reach the leg counts. The cast throws
				// InvalidCastException if the hoop object held by this ColSecRebarRec is of
				// another type.
				colRebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B_EndI = dgnCol.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H_EndI = dgnCol.MinorStirrupBar.Number;
				colRebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B_EndJ = dgnCol.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H_EndJ = dgnCol.MinorStirrupBar.Number;
				// The end spacing is passed through ValidOrZero and scaled by M_mm. The int cast
				// truncates toward zero, so a product of 149.9 becomes 149.
				int space = (int) (ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Column(space);
				}
				colRebar.HoopBar.Space_EndI = space;
				colRebar.HoopBar.Space_EndJ = space;

				// A null middle-region bar name means no separate middle hoop was given. The
				// middle then reuses the end bar and legs, and its spacing is defaulted rather
				// than read from the input.
				if (dgnCol.MajorStirrupBarM.RebarName == null)
				{
					colRebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;
					((HoopStruc1)colRebar.HoopBar).Legs_B = dgnCol.MajorStirrupBar.Number;
					((HoopStruc1)colRebar.HoopBar).Legs_H = dgnCol.MinorStirrupBar.Number;
					
					if (isSteel)
					{
						// The fallback of 10 is kept whenever the MidMajorAxisBar name is not a
						// key in ParaManager's Rebars. The lookup is keyed on that main bar name.
						int hoopDia = 10;
						if(ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName))
							hoopDia = ParaManager.Instance.Rebars[
								dgnCol.MidMajorAxisBar.RebarName].Dia;

						// Worked values: a found Dia of 22 gives min(132, 150) = 132, a Dia of 29
						// gives 174, capped to 150, and the fallback 10 gives 60.
						space = Math.Min(6 * hoopDia, 150);
					}
					else
					{
						// Any material Type other than "C" gets a flat 150.
						space = 150;
					}
				}
				else
				{
					colRebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;
					((HoopStruc1)colRebar.HoopBar).Legs_B = dgnCol.MajorStirrupBarM.Number;
					((HoopStruc1)colRebar.HoopBar).Legs_H = dgnCol.MinorStirrupBarM.Number;
					// When a middle bar is given, its own spacing is converted the same way as the
					// end spacing.
					space = (int) (ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);

				}
				if (_isChangeRebarSpace)
				{
					// The adjustment also runs on defaulted spacings, so 150 or the six-times
					// value can still change here.
					space = this.GetChangedRebarSpace_Column(space);
				}
				colRebar.HoopBar.Space = space;
				//! ---------------------------------------------------



				//! 결합부 횡철근은 단부 철근 직경보다 한 단계 큰 크기
				string endHoopDia = ParaManager.Instance.GetNeutralRebar(colRebar.HoopBar.Dia_EndI);
				ArrayList cList = ParaManager.Instance.GetCurrentRebarList();
				// The position is looked up from the end-I name after GetNeutralRebar mapping. The
				// chosen neighbour is mapped the same way again before it is stored.
				int index = ParaManager.Instance.GetRebarIndexOf(endHoopDia);
				// The joint hoop takes the entry after the end-I bar in the current rebar list, or
				// the same entry when it is already last. With five entries, index 2 yields entry
				// 3, and index 4 yields entry 4 again.
				colRebar.HoopBar.Dia_Jnt  = ParaManager.Instance.GetNeutralRebar((cList.Count > index + 1)? (string) cList[index + 1] : (string) cList[index]);
				((HoopStruc1)colRebar.HoopBar).Legs_B_Jnt = ((HoopStruc1)colRebar.HoopBar).Legs_B_EndI;
				((HoopStruc1)colRebar.HoopBar).Legs_H_Jnt = ((HoopStruc1)colRebar.HoopBar).Legs_H_EndI;
				// The joint spacing copies Space_EndI, which already includes any adjustment, so
				// it is not adjusted a second time.
				colRebar.HoopBar.Space_Jnt = colRebar.HoopBar.Space_EndI;
				//! ---------------------------------------------------

				//! 임계 구간 적용 되었는지의 여부 설정...
				if (ParaManager.Instance.SeismicType != 0)
				{
					// Critical lengths are copied only when SeismicType is nonzero. Otherwise
					// Length_EndI and Length_EndJ keep whatever the constructor left.
					colRebar.HoopBar.Length_EndI = dgnCol.CriticalLengthEndI;
					colRebar.HoopBar.Length_EndJ = dgnCol.CriticalLengthEndJ;
				}

				return colRebar;
			}
			else if (this.IsCircleRegShapeForRebar(shape) ||
					this.IsCircleSRCShapeForRebar(shape))
			{	//원형의 경우...
				// The circular layout has a single main bar set and no leg counts, so this branch
				// needs no HoopStruc1 cast.
				ColSecRebarCircle colRebar = new ColSecRebarCircle(6);
				colRebar.MainBar.Dia = dgnCol.MidMajorAxisBar.RebarName;
				colRebar.MainBar.Grade = matl.MainRebarMatlName;
				// Regular circular shapes keep the full MidMajorAxisBar count. Circular SRC shapes
				// halve it by integer division, so 9 becomes 4.
				if (this.IsCircleRegShapeForRebar(shape))
					colRebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number;
				else
					colRebar.MainBar.Num = dgnCol.MidMajorAxisBar.Number / 2;
				colRebar.HoopBar.Grade = matl.SubRebarMatlName;
				colRebar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
				colRebar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;
				int space = (int) (ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Column(space);
				}
				colRebar.HoopBar.Space_EndI = space;
				colRebar.HoopBar.Space_EndJ = space;

				// The same middle-hoop rule as the rectangular path applies: a null middle name
				// falls back to the end bar with a defaulted spacing.
				if (dgnCol.MajorStirrupBarM.RebarName == null)
				{
					colRebar.HoopBar.Dia = dgnCol.MajorStirrupBar.RebarName;

					if (isSteel)
					{
						int hoopDia = 10;
						if(ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName))
							hoopDia = ParaManager.Instance.Rebars[
								dgnCol.MidMajorAxisBar.RebarName].Dia;
						space = Math.Min(6 * hoopDia, 150);
					}
					else
					{
						// A non-"C" material again gets a flat 150, before any adjustment below.
						space =  150;
					}


				}
				else
				{
					colRebar.HoopBar.Dia = dgnCol.MajorStirrupBarM.RebarName;
					space = (int) (ValidOrZero(dgnCol.MajorStirrupBarM.Space) * M_mm);
				}
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Column(space);
				}
				colRebar.HoopBar.Space = space;

				//! 결합부 횡철근은 단부 철근 직경보다 한 단계 큰 크기
				string endHoopDia = ParaManager.Instance.GetNeutralRebar(colRebar.HoopBar.Dia_EndI);
				ArrayList cList = ParaManager.Instance.GetCurrentRebarList();
				int index = ParaManager.Instance.GetRebarIndexOf(endHoopDia);
				// The joint bar is picked one step up the current list, as for rectangles. Circles
				// have no joint leg counts to copy.
				colRebar.HoopBar.Dia_Jnt  = ParaManager.Instance.GetNeutralRebar((cList.Count > index + 1)? (string) cList[index + 1] : (string) cList[index]);
				colRebar.HoopBar.Space_Jnt = colRebar.HoopBar.Space_EndI;
				//! ---------------------------------------------------

				//! 임계 구간 적용 되었는지의 여부 설정...
				if (ParaManager.Instance.SeismicType != 0)
				{
					// Critical lengths follow the same SeismicType rule as the rectangular branch.
					colRebar.HoopBar.Length_EndI = dgnCol.CriticalLengthEndI;
					colRebar.HoopBar.Length_EndJ = dgnCol.CriticalLengthEndJ;
				}
				return colRebar;
			}
			// A shape that matches neither family returns null, so callers must handle a missing
			// rebar section.
			return null;
		}

		//! 강도설계법 연결보 부재력으로 부터 배근 단면력 도출
		ColSecRebar GetBraceSectRebarFromShape(S_RcDesignBrace_D dgnBra, string shape, S_DesignMaterial_D matl)
		{
			// The brace conversion has no middle-region bar input. The middle hoop always reuses
			// MajorStirrupBar and its spacing is always defaulted, and no joint hoop or critical
			// lengths are set.
			bool isSteel = matl.Type.Equals("C");
			if (this.IsRectRegShapeForRebar(shape) ||
				this.IsRectSRCShapeForRebar(shape))
			{
				//! 사각형...
				ColSecRebarRec colRebar = new ColSecRebarRec(1);
				colRebar.CornerBar.Dia = dgnBra.CornerBar.RebarName;
				colRebar.CornerBar.Num = dgnBra.CornerBar.Number;
				colRebar.CornerBar.Grade = matl.MainRebarMatlName;
				colRebar.MiddleBar_H.Dia = dgnBra.MidMinorAxisBar.RebarName;
				colRebar.MiddleBar_H.Num = dgnBra.MidMinorAxisBar.Number / 2;
				colRebar.MiddleBar_H.Grade = matl.MainRebarMatlName;
				colRebar.MiddleBar_B.Dia = dgnBra.MidMajorAxisBar.RebarName;
				colRebar.MiddleBar_B.Num = dgnBra.MidMajorAxisBar.Number / 2;
				colRebar.MiddleBar_B.Grade = matl.MainRebarMatlName;

				colRebar.HoopBar.Grade = matl.SubRebarMatlName;
				colRebar.HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H = dgnBra.MinorStirrupBar.Number;
				colRebar.HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B_EndI = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H_EndI = dgnBra.MinorStirrupBar.Number;
				colRebar.HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B_EndJ = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H_EndJ = dgnBra.MinorStirrupBar.Number;
				int space = (int) (ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space_EndI = space;
				colRebar.HoopBar.Space_EndJ = space;

				// The middle spacing ignores the input. It uses the column default rule: min(6 ×
				// found Dia or 10, 150) when Type is "C", otherwise 150.
				if (isSteel)
				{
					int hoopDia = 10;
					if(ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
						hoopDia = ParaManager.Instance.Rebars[
							dgnBra.MidMajorAxisBar.RebarName].Dia;
					colRebar.HoopBar.Space = Math.Min(6 * hoopDia, 150);
				}
				else
				{
					colRebar.HoopBar.Space = 150;
				}
				// The default is read back so that GetChangedRebarSpace_Brace can adjust it before
				// it is stored again.
				space = colRebar.HoopBar.Space;
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space = space;

				return colRebar;
			}
			else if (this.IsCircleRegShapeForRebar(shape) ||
					this.IsCircleSRCShapeForRebar(shape))
			{	//원형의 경우...
				// Brace circles set MainBar and hoop diameters only. The hoop diameter is
				// identical for the middle and both ends.
				ColSecRebarCircle colRebar = new ColSecRebarCircle(6);
				colRebar.MainBar.Dia = dgnBra.MidMajorAxisBar.RebarName;
				if (this.IsCircleRegShapeForRebar(shape))
					colRebar.MainBar.Num = dgnBra.MidMajorAxisBar.Number;
				else
					colRebar.MainBar.Num = dgnBra.MidMajorAxisBar.Number / 2;
				colRebar.MainBar.Grade = matl.MainRebarMatlName;
				colRebar.HoopBar.Grade = matl.SubRebarMatlName;
				colRebar.HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
				colRebar.HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
				colRebar.HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;
				// The end spacing conversion matches the rectangular brace branch, including
				// truncation by the int cast.
				int space = (int) (ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space_EndI = space;
				colRebar.HoopBar.Space_EndJ = space;

				if (isSteel)
				{
					int hoopDia = 10;
					if(ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
						hoopDia = ParaManager.Instance.Rebars[
							dgnBra.MidMajorAxisBar.RebarName].Dia;
					colRebar.HoopBar.Space = Math.Min(6 * hoopDia, 150);
				}
				else
				{
					colRebar.HoopBar.Space = 150;
				}
				// The defaulted middle spacing goes through the brace adjustment only when
				// _isChangeRebarSpace is set.
				space = colRebar.HoopBar.Space;
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space = space;
				return colRebar;
			}
			// An unmatched shape yields null here as well.
			return null;
		}

		//! 강도설계법 연결보 부재력으로 부터 배근 단면력 도출
		ColSecRebar GetBraceSectRebarFromShape(S_RcDesignBraceSect_D dgnBra, string shape, S_DesignMaterial_D matl)
		{
			// This overload takes S_RcDesignBraceSect_D, and its body matches the
			// S_RcDesignBrace_D version field for field. Edits to one should be mirrored in the
			// other to keep both input types consistent.
			bool isSteel = matl.Type.Equals("C");
			if (this.IsRectRegShapeForRebar(shape) ||
				this.IsRectSRCShapeForRebar(shape))
			{
				//! 사각형...
				ColSecRebarRec colRebar = new ColSecRebarRec(1);
				colRebar.CornerBar.Dia = dgnBra.CornerBar.RebarName;
				colRebar.CornerBar.Num = dgnBra.CornerBar.Number;
				colRebar.CornerBar.Grade = matl.MainRebarMatlName;
				colRebar.MiddleBar_H.Dia = dgnBra.MidMinorAxisBar.RebarName;
				colRebar.MiddleBar_H.Num = dgnBra.MidMinorAxisBar.Number / 2;
				colRebar.MiddleBar_H.Grade = matl.MainRebarMatlName;
				colRebar.MiddleBar_B.Dia = dgnBra.MidMajorAxisBar.RebarName;
				colRebar.MiddleBar_B.Num = dgnBra.MidMajorAxisBar.Number / 2;
				colRebar.MiddleBar_B.Grade = matl.MainRebarMatlName;

				colRebar.HoopBar.Grade = matl.SubRebarMatlName;
				colRebar.HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H = dgnBra.MinorStirrupBar.Number;
				colRebar.HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B_EndI = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H_EndI = dgnBra.MinorStirrupBar.Number;
				colRebar.HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)colRebar.HoopBar).Legs_B_EndJ = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)colRebar.HoopBar).Legs_H_EndJ = dgnBra.MinorStirrupBar.Number;
				int space = (int) (ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space_EndI = space;
				colRebar.HoopBar.Space_EndJ = space;

				// The default middle spacing follows the same "C"-material rule and main-bar
				// lookup as above.
				if (isSteel)
				{
					int hoopDia = 10;
					if(ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
						hoopDia = ParaManager.Instance.Rebars[
							dgnBra.MidMajorAxisBar.RebarName].Dia;
					colRebar.HoopBar.Space = Math.Min(6 * hoopDia, 150);
				}
				else
				{
					colRebar.HoopBar.Space = 150;
				}
				// The default is re-read so that the optional adjustment acts on it.
				space = colRebar.HoopBar.Space;
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space = space;

				return colRebar;
			}
			else if (this.IsCircleRegShapeForRebar(shape) ||
					this.IsCircleSRCShapeForRebar(shape))
			{	//원형의 경우...
				// The circular branch sets no leg counts and uses the full or halved
				// MidMajorAxisBar count, depending on the regular or SRC shape test.
				ColSecRebarCircle colRebar = new ColSecRebarCircle(6);
				colRebar.MainBar.Dia = dgnBra.MidMajorAxisBar.RebarName;
				if (this.IsCircleRegShapeForRebar(shape))
					colRebar.MainBar.Num = dgnBra.MidMajorAxisBar.Number;
				else
					colRebar.MainBar.Num = dgnBra.MidMajorAxisBar.Number / 2;
				colRebar.MainBar.Grade = matl.MainRebarMatlName;
				colRebar.HoopBar.Grade = matl.SubRebarMatlName;
				colRebar.HoopBar.Dia = dgnBra.MajorStirrupBar.RebarName;
				colRebar.HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
				colRebar.HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;
				int space = (int) (ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space_EndI = space;
				colRebar.HoopBar.Space_EndJ = space;

				if (isSteel)
				{
					int hoopDia = 10;
					if(ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName))
						hoopDia = ParaManager.Instance.Rebars[
							dgnBra.MidMajorAxisBar.RebarName].Dia;
					colRebar.HoopBar.Space = Math.Min(6 * hoopDia, 150);
				}
				else
				{
					colRebar.HoopBar.Space = 150;
				}
				// The middle spacing is taken from the defaulted value, not from the input record.
				space = colRebar.HoopBar.Space;

				if (_isChangeRebarSpace)
				{
					space = this.GetChangedRebarSpace_Brace(space);
				}
				colRebar.HoopBar.Space = space;
				return colRebar;
			}
			// Shapes outside both families return null.
			return null;
		}

		/// <summary>
		/// Boundary 
		/// </summary>
		void MakeBoundaryMember()
		{
			// A fresh key list is filled with every floor key through the ref call to
			// GetFloorAllKeys.
			Types.T_Key_List listKeyFloor = new Types.T_Key_List();
			DBManager.Instance.GetFloorAllKeys(ref listKeyFloor);

			foreach (int nFloorKey in listKeyFloor)
			{
				// Generate runs once per floor key, in the order the keys were returned.
				Generate(nFloorKey);
			}
		}
	}
}
