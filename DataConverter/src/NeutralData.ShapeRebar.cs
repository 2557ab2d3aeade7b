/*
 * Builds rebar shape objects for RC columns and braces from design records, and builds each
 * floor's outline and boundary members. The three rebar methods first test the shape string,
 * rectangular before circular. They then copy bar diameters, counts and grades from the design
 * record and material. Next they derive end and middle hoop spacings, and rewrite each spacing
 * when _isChangeRebarSpace is set; only the column method also fills a joint hoop.
 * MakeBoundaryMember hands every floor key to Generate, which gathers beams and walls per node,
 * traces the outline from the extreme nodes, stores it on the floor and marks boundary members.
 */
using System;
using System.Collections;

using DataConverter.Struct;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;

namespace DataConverter
{
	/// <summary>
	/// 部材主筋構造の作成処理を記述
	/// </summary>
	public partial class NeutralData
	{
		#region 部材主筋構造(配筋形状)

		/// <summary>
		/// 集約柱構造設計からRC配筋形状に設定
		/// </summary>
		/// <param name="dgnCol"></param>
		/// <returns></returns>
		private ColSecRebar GetColSectRebarFromShape(S_RcDesignColumnSect_D dgnCol, string shape, S_DesignMaterial_D matl)
		{
			// isRc is true only when the material type equals "C". It chooses between the
			// diameter-based middle hoop spacing and the fixed 150 further down.
			bool isRc = ( matl.Type.Equals("C") == true);

			// 矩形
			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecRebarRec rbar = new ColSecRebarRec(1);
				rbar.CornerBar.Dia       = dgnCol.CornerBar.RebarName;
				rbar.CornerBar.Num       = dgnCol.CornerBar.Number;
				rbar.CornerBar.Grade     = matl.MainRebarMatlName;
				rbar.MiddleBar_H.Dia     = dgnCol.MidMinorAxisBar.RebarName;
				// Both middle bar counts use integer division by two, so an odd total loses its
				// remainder: 5 gives 2 and 1 gives 0.
				rbar.MiddleBar_H.Num     = dgnCol.MidMinorAxisBar.Number/2;
				rbar.MiddleBar_H.Grade   = matl.MainRebarMatlName;
				rbar.MiddleBar_B.Dia     = dgnCol.MidMajorAxisBar.RebarName;
				rbar.MiddleBar_B.Num     = dgnCol.MidMajorAxisBar.Number/2;
				rbar.MiddleBar_B.Grade   = matl.MainRebarMatlName;

				rbar.HoopBar.Grade       = matl.SubRebarMatlName;
				rbar.HoopBar.Dia_EndI    = dgnCol.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B_EndI = dgnCol.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H_EndI = dgnCol.MinorStirrupBar.Number;
				rbar.HoopBar.Dia_EndJ    = dgnCol.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B_EndJ = dgnCol.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H_EndJ = dgnCol.MinorStirrupBar.Number;
				// The design spacing goes through ValidOrZero, is scaled by M_mm and then
				// truncated by the int cast, so any fraction is dropped before the optional
				// rewrite.
				int space = (int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm);
                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Column( space );
				}
				rbar.HoopBar.Space_EndI  = space;
				rbar.HoopBar.Space_EndJ  = space;
				rbar.HoopBar.Dia         = dgnCol.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B      = dgnCol.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H      = dgnCol.MinorStirrupBar.Number;
				
				// For RC the middle spacing is six times the middle major-axis bar diameter,
				// capped at 150. The diameter falls back to 10 when the bar name is not in Rebars:
				// 22 gives 132, 25 or more gives 150, and an unknown name gives 60.
				int matlDia;
				if ( isRc == true ) {
					matlDia = 10;
					if ( ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName) == true ) {
						matlDia = ParaManager.Instance.Rebars[dgnCol.MidMajorAxisBar.RebarName].Dia;
					}
					rbar.HoopBar.Space = Math.Min( 6 * matlDia , 150 );
				} else {
					// Any material type other than "C" uses the fixed middle spacing of 150
					// without looking at bar size.
					rbar.HoopBar.Space = 150;
				}

                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				space = rbar.HoopBar.Space;
				// The middle spacing is rewritten separately from the end spacing, so each value
				// is adjusted on its own.
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Column( space );
				}
				rbar.HoopBar.Space = space;

				// 接合部は次の径・端部と同じ間隔
				string dia = ParaManager.Instance.GetNeutralRebar( rbar.HoopBar.Dia_EndI );
				// The end-I hoop name is normalized with GetNeutralRebar and looked up in the
				// current rebar list. The joint takes the entry after it, or the same entry when
				// it is last: with 5 entries, index 2 gives index 3 and index 4 stays 4.
				ArrayList dias = ParaManager.Instance.GetCurrentRebarList();
				int num = ParaManager.Instance.GetRebarIndexOf( dia );
				rbar.HoopBar.Dia_Jnt  = ParaManager.Instance.GetNeutralRebar((dias.Count > num + 1) ? (string)dias[num + 1] : (string)dias[num]);
				((HoopStruc1)rbar.HoopBar).Legs_B_Jnt = ((HoopStruc1)rbar.HoopBar).Legs_B_EndI;
				((HoopStruc1)rbar.HoopBar).Legs_H_Jnt = ((HoopStruc1)rbar.HoopBar).Legs_H_EndI;
				rbar.HoopBar.Space_Jnt  = rbar.HoopBar.Space_EndI;

				return rbar;
			} 
			
			// 丸
			if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				// In the circular case only a single main bar group is filled, with no corner or
				// middle split.
				ColSecRebarCircle rbar = new ColSecRebarCircle(6);
				rbar.MainBar.Dia   = dgnCol.MidMajorAxisBar.RebarName;
				rbar.MainBar.Grade = matl.MainRebarMatlName;
				// A regular circle keeps the full MidMajorAxisBar count, while a circular SRC
				// shape halves it with integer division, for example 12 becomes 6.
				if (IsCircleRegShapeForRebar(shape))
					rbar.MainBar.Num = dgnCol.MidMajorAxisBar.Number;
				else
					rbar.MainBar.Num = dgnCol.MidMajorAxisBar.Number/2;

				// The circular hoop keeps no leg counts, only grade, diameters and spacings.
				rbar.HoopBar.Grade    = matl.SubRebarMatlName;
				rbar.HoopBar.Dia_EndI = dgnCol.MajorStirrupBar.RebarName;
				rbar.HoopBar.Dia_EndJ = dgnCol.MajorStirrupBar.RebarName;

				// The end spacing follows the same ValidOrZero, M_mm scaling, truncation and
				// optional column rewrite as in the rectangular case.
				int space =(int)(ValidOrZero(dgnCol.MajorStirrupBar.Space) * M_mm); 
                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Column( space );
				}
				rbar.HoopBar.Space_EndI = space;
				rbar.HoopBar.Space_EndJ = space;

				rbar.HoopBar.Dia      = dgnCol.MajorStirrupBar.RebarName;
		
				// The middle spacing rule is the same as for the rectangle: 6 × diameter capped at
				// 150 for RC, with a fallback diameter of 10, and 150 otherwise.
				int matlDia;
				if ( isRc == true ) {
					matlDia = 10;
					if ( ParaManager.Instance.Rebars.Contains(dgnCol.MidMajorAxisBar.RebarName) == true ) {
						matlDia = ParaManager.Instance.Rebars[dgnCol.MidMajorAxisBar.RebarName].Dia;
					}
					rbar.HoopBar.Space = Math.Min( 6 * matlDia , 150 );
				} else {
					rbar.HoopBar.Space = 150;
				}

                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				space = rbar.HoopBar.Space;
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Column( space );
				}
				rbar.HoopBar.Space = space;

				// 接合部は次の径・端部と同じ間隔
				string dia = ParaManager.Instance.GetNeutralRebar( rbar.HoopBar.Dia_EndI );
				ArrayList dias = ParaManager.Instance.GetCurrentRebarList();
				int num = ParaManager.Instance.GetRebarIndexOf( dia );
				// The joint diameter uses the same next-entry rule as the rectangle. No joint leg
				// counts exist here, so only the spacing is copied from end I.
				rbar.HoopBar.Dia_Jnt  = ParaManager.Instance.GetNeutralRebar((dias.Count > num + 1) ? (string)dias[num + 1] : (string)dias[num]);
				rbar.HoopBar.Space_Jnt  = rbar.HoopBar.Space_EndI;

				return rbar;
			}
			// null is returned when the shape is neither rectangular nor circular, so callers must
			// check for it.
			return null;
		}
		/// <summary>
		/// 集約ブレース構造設計からRC配筋形状に設定
		/// </summary>
		/// <param name="dgnBra"></param>
		/// <returns></returns>
		private ColSecRebar GetBraceSectRebarFromShape(S_RcDesignBrace_D dgnBra, string shape, S_DesignMaterial_D matl)
		{
			// The mapping matches the column method except that spacings go through
			// GetChangedRebarSpace_Brace and no joint hoop values are set.
			bool isRc = ( matl.Type.Equals("C") == true);
			// 矩形
			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecRebarRec rbar = new ColSecRebarRec(1);
				rbar.CornerBar.Dia       = dgnBra.CornerBar.RebarName;
				rbar.CornerBar.Num       = dgnBra.CornerBar.Number;
				rbar.CornerBar.Grade     = matl.MainRebarMatlName;
				rbar.MiddleBar_H.Dia     = dgnBra.MidMinorAxisBar.RebarName;
				rbar.MiddleBar_H.Num     = dgnBra.MidMinorAxisBar.Number/2;
				rbar.MiddleBar_H.Grade   = matl.MainRebarMatlName;
				rbar.MiddleBar_B.Dia     = dgnBra.MidMajorAxisBar.RebarName;
				rbar.MiddleBar_B.Num     = dgnBra.MidMajorAxisBar.Number/2;
				rbar.MiddleBar_B.Grade   = matl.MainRebarMatlName;

				rbar.HoopBar.Grade       = matl.SubRebarMatlName;
				// The brace sets the plain diameter and leg counts before the end values, unlike
				// the column; the order has no effect on the result.
				rbar.HoopBar.Dia         = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B      = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H      = dgnBra.MinorStirrupBar.Number;
				rbar.HoopBar.Dia_EndI    = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B_EndI = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H_EndI = dgnBra.MinorStirrupBar.Number;
				
				rbar.HoopBar.Dia_EndJ    = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B_EndJ = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H_EndJ = dgnBra.MinorStirrupBar.Number;
				// The end spacing is scaled by M_mm, truncated to int and then optionally
				// rewritten by the brace rule before being copied to both ends.
				int space = (int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space_EndI  = space;
				rbar.HoopBar.Space_EndJ  = space;

				// matlDia is declared inside the RC branch here, but the result is the same: 6 ×
				// diameter capped at 150, with a fallback diameter of 10.
				if ( isRc == true ) {
					int matlDia = 10;
					if ( ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName) == true ) {
						matlDia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
					}
					rbar.HoopBar.Space = Math.Min( 6 * matlDia , 150 );
				} else {
					rbar.HoopBar.Space = 150;
				}
                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				space = rbar.HoopBar.Space;
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space = space;
				// The returned rectangle leaves Dia_Jnt, the joint legs and Space_Jnt as the
				// ColSecRebarRec constructor left them.
				return rbar;
			} 
			
			// 丸
			if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				ColSecRebarCircle rbar = new ColSecRebarCircle(6);
				rbar.MainBar.Dia   = dgnBra.MidMajorAxisBar.RebarName;
				// The regular circle uses the full MidMajorAxisBar count, and the circular SRC
				// shape uses half of it.
				if (IsCircleRegShapeForRebar(shape))
					rbar.MainBar.Num = dgnBra.MidMajorAxisBar.Number;
				else
					rbar.MainBar.Num = dgnBra.MidMajorAxisBar.Number/2;
				rbar.MainBar.Grade = matl.MainRebarMatlName;

				rbar.HoopBar.Grade    = matl.SubRebarMatlName;
				rbar.HoopBar.Dia      = dgnBra.MajorStirrupBar.RebarName;
				rbar.HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
				rbar.HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;

				// The circular brace end spacing takes the same conversion and optional brace
				// rewrite as the rectangular brace.
				int space =(int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm); 
                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
                //書き換える（フレームデー2015対策）
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space_EndI = space;
				rbar.HoopBar.Space_EndJ = space;
				
				if ( isRc == true ) {
					int matlDia = 10;
					if ( ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName) == true ) {
						matlDia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
					}
					rbar.HoopBar.Space = Math.Min( 6 * matlDia , 150 );
				} else {
					rbar.HoopBar.Space = 150;
				}

                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				space = rbar.HoopBar.Space;
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space = space;

				// The circular brace also returns without joint hoop values.
				return rbar;
			}
			// null is returned for any shape the two tests reject.
			return null;
		}
		/// <summary>
		/// 集約ブレース構造配筋設計(集約ブレース構造設計)からRC配筋形状に設定
		/// </summary>
		/// <param name="dgnBra"></param>
		/// <returns></returns>
		private ColSecRebar GetBraceSectRebarFromShape(S_RcDesignBraceSect_D dgnBra, string shape, S_DesignMaterial_D matl)
		{
			// This overload takes S_RcDesignBraceSect_D and maps its fields exactly like the
			// S_RcDesignBrace_D overload. A change to one mapping needs the same change in the
			// other.
			bool isRc = ( matl.Type.Equals("C") == true);
			// 矩形
			if (IsRectRegShapeForRebar(shape) || IsRectSRCShapeForRebar(shape))
			{
				ColSecRebarRec rbar = new ColSecRebarRec(1);
				rbar.CornerBar.Dia       = dgnBra.CornerBar.RebarName;
				rbar.CornerBar.Num       = dgnBra.CornerBar.Number;
				rbar.CornerBar.Grade     = matl.MainRebarMatlName;
				rbar.MiddleBar_H.Dia     = dgnBra.MidMinorAxisBar.RebarName;
				rbar.MiddleBar_H.Num     = dgnBra.MidMinorAxisBar.Number/2;
				rbar.MiddleBar_H.Grade   = matl.MainRebarMatlName;
				rbar.MiddleBar_B.Dia     = dgnBra.MidMajorAxisBar.RebarName;
				rbar.MiddleBar_B.Num     = dgnBra.MidMajorAxisBar.Number/2;
				rbar.MiddleBar_B.Grade   = matl.MainRebarMatlName;

				rbar.HoopBar.Grade       = matl.SubRebarMatlName;
				rbar.HoopBar.Dia         = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B      = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H      = dgnBra.MinorStirrupBar.Number;
				rbar.HoopBar.Dia_EndI    = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B_EndI = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H_EndI = dgnBra.MinorStirrupBar.Number;
				
				rbar.HoopBar.Dia_EndJ    = dgnBra.MajorStirrupBar.RebarName;
				((HoopStruc1)rbar.HoopBar).Legs_B_EndJ = dgnBra.MajorStirrupBar.Number;
				((HoopStruc1)rbar.HoopBar).Legs_H_EndJ = dgnBra.MinorStirrupBar.Number;
				// The end spacing conversion and brace rewrite are identical to the other brace
				// overload.
				int space = (int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm);
                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
                //書き換える（フレームデー2015対策）
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space_EndI  = space;
				rbar.HoopBar.Space_EndJ  = space;

				// The middle spacing uses the same RC and non-RC rule, with the result rewritten
				// again at the end.
				if ( isRc == true ) {
					int matlDia = 10;
					if ( ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName) == true ) {
						matlDia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
					}
					rbar.HoopBar.Space = Math.Min( 6 * matlDia , 150 );
				} else {
					rbar.HoopBar.Space = 150;
				}

                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				space = rbar.HoopBar.Space;
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space = space;

				return rbar;
			} 
			
			// 丸
			if (IsCircleRegShapeForRebar(shape) || IsCircleSRCShapeForRebar(shape))
			{
				ColSecRebarCircle rbar = new ColSecRebarCircle(6);
				rbar.MainBar.Dia   = dgnBra.MidMajorAxisBar.RebarName;
				// The circular main bar count is full for the regular circle and halved for the
				// circular SRC shape.
				if (IsCircleRegShapeForRebar(shape))
					rbar.MainBar.Num = dgnBra.MidMajorAxisBar.Number;
				else
					rbar.MainBar.Num = dgnBra.MidMajorAxisBar.Number/2;
				rbar.MainBar.Grade = matl.MainRebarMatlName;

				rbar.HoopBar.Grade    = matl.SubRebarMatlName;
				rbar.HoopBar.Dia      = dgnBra.MajorStirrupBar.RebarName;
				rbar.HoopBar.Dia_EndI = dgnBra.MajorStirrupBar.RebarName;
				rbar.HoopBar.Dia_EndJ = dgnBra.MajorStirrupBar.RebarName;

				int space =(int)(ValidOrZero(dgnBra.MajorStirrupBar.Space) * M_mm); 
                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
                //書き換える（フレームデー2015対策）
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space_EndI = space;
				rbar.HoopBar.Space_EndJ = space;
				
				if ( isRc == true ) {
					int matlDia = 10;
					if ( ParaManager.Instance.Rebars.Contains(dgnBra.MidMajorAxisBar.RebarName) == true ) {
						matlDia = ParaManager.Instance.Rebars[dgnBra.MidMajorAxisBar.RebarName].Dia;
					}
					rbar.HoopBar.Space = Math.Min( 6 * matlDia , 150 );
				} else {
					rbar.HoopBar.Space = 150;
				}

                //ルート金物間隔が大きすぎると金物が10,20,50mm以外になるのでユーティティで
				//書き換える（フレームデー2015対策）
				space = rbar.HoopBar.Space;
				if ( _isChangeRebarSpace == true ) {
					space = GetChangedRebarSpace_Brace( space );
				}
				rbar.HoopBar.Space = space;

				return rbar;
			}
			// null is returned for any shape the two tests reject.
			return null;
		}

		#endregion

		#region 境界要素の作成

		/// <summary>
		/// 境界要素(柱＆壁)を作成する準備
		/// </summary>
		private void MakeBoundaryMember()
		{
			// Every floor key is collected into the list by reference, and each floor is then
			// processed on its own.
			T_Key_List allFlrIdList = new T_Key_List();
			DBManager.Instance.GetFloorAllKeys(ref allFlrIdList);

			foreach(int flrKey in allFlrIdList)
			{
				// Generate returns early for unknown floors and for floors with no outline, so one
				// floor never stops the others.
				this.Generate(flrKey);
			}
		}

		/// <summary>
		/// 境界要素(柱＆壁)を作成
		/// </summary>
		/// <param name="iCurFlrID">現在の階</param>
        private void Generate(int iCurFlrID)
        {
            // An id with no floor returns at once and leaves nothing changed.
            if (!DBManager.Instance.ExistFloor(iCurFlrID)) return;

            Floor theFlr = null;
            DBManager.Instance.GetFloor(iCurFlrID, ref theFlr);

            #region 各節点と接続する梁＆壁の取得

            // フロア内最小節点
            MinNodeData minNode =new MinNodeData();
            // Both extreme-node trackers are reset before the extraction calls update them by
            // reference. The minimum starts the bottom-left trace and the maximum the top-right
            // trace.
            minNode.Initialize();
            // フロア内最大節点
            MaxNodeData maxNode = new MaxNodeData();
            maxNode.Initialize();
            // 節点(ID[key] vs 接続する梁＆壁ID[list])
            Hashtable nodeIDvsEnableMembIDs = new Hashtable();
            // 部材節点から全ての部材を集める
            T_Key_List useMembIDall = new T_Key_List();

            // 梁を節点から取得
            ExtractNodeBeamData(theFlr, ref minNode, ref maxNode, nodeIDvsEnableMembIDs, useMembIDall);
            // 壁を節点から取得
            ExtractNodeWallData(theFlr, ref minNode, ref maxNode, nodeIDvsEnableMembIDs, useMembIDall);

            #endregion

            /*
             *  外周部材
             */
            T_Key_List outlineMemKeys = new T_Key_List();   // 外周部材全体 
            // memKeyNodes collects the nodes the bottom-left trace passes. If it already holds the
            // maximum node, the top-right trace is skipped; otherwise both traces append to the
            // same two lists.
            T_Key_List memKeyNodes    = new T_Key_List();   // 外周部材から得られる基点  

            // 左下から得られる外周部材
            GetOutLineMemberKeys(minNode.NodeID, NodePosition.LeftBottom, nodeIDvsEnableMembIDs, ref outlineMemKeys, ref memKeyNodes);
            
            // すでに追跡完了だったら終わり
            if (!memKeyNodes.Contains(maxNode.NodeID))
            {   
                // 右上から得られる外周部材
                GetOutLineMemberKeys(maxNode.NodeID, NodePosition.RightTop, nodeIDvsEnableMembIDs, ref outlineMemKeys, ref memKeyNodes);
            }
        
            // OutlineElems is assigned before the empty check, so a floor without outline members
            // still gets an empty list and skips SetBoundary2Member.
            theFlr.OutlineElems = outlineMemKeys;

            // 外周部材が存在しない
            if (outlineMemKeys.Count == 0) return;

            /*
             * 境界要素の決定
             */
            SetBoundary2Member(theFlr, outlineMemKeys);
        }

		#endregion
	}
}
