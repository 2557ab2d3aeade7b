/*
 * Turns member kind codes into EntityKindEnum values and sorts those values into groups. The two
 * GetEntityKindEnum overloads parse a text code: one takes codes that already end in X or Y, and
 * the other takes the bare code plus a direction flag. Both fall back to GX. The conversion pair
 * moves column kinds between their main and buttress forms. The Is* predicates test membership in
 * fixed sets, with narrower tests splitting a wider set by name prefix. IsXDirMember and
 * IsYDirMember read direction from the enum member's name rather than from a list. Every member is
 * static and holds no state.
 */
using System;
namespace DBMS.AppDB.DataClass.Model.Enums
{
	public class EntityKindFinder
	{
		/// <summary>
		/// Maps a kind code that already carries its direction suffix to the enum. Unknown, empty
		/// or null codes all fall back to GX, so a bad code cannot be told apart from a real "GX".
		/// </summary>
		public static EntityKindEnum GetEntityKindEnum(string type)
		{
			// GX doubles as the fallback: any string not listed below leaves this value in place,
			// since the switch compares strings exactly. That includes an empty string, a code in
			// different case and a code with extra spaces.
			EntityKindEnum kind = EntityKindEnum.GX;

			// A switch on a null string goes to default, so null yields GX rather than throwing.
			switch (type) 
			{
				case "P":
					kind = EntityKindEnum.P;
					break;
				case "F":
					kind = EntityKindEnum.F;
					break;
				case "FGX":
					kind = EntityKindEnum.FGX;
					break;
				case "FGY":
					kind = EntityKindEnum.FGY;
					break;
				case "CFGX":
					kind = EntityKindEnum.CFGX;
					break;
				case "CFGY":
					kind = EntityKindEnum.CFGY;
					break;
				case "FBX":
					kind = EntityKindEnum.FBX;
					break;
				case "FBY":
					kind = EntityKindEnum.FBY;
					break;
				case "CFBX":
					kind = EntityKindEnum.CFBX;
					break;
				case "CFBY":
					kind = EntityKindEnum.CFBY;
					break;
				case "FS":
					kind = EntityKindEnum.FS;
					break;
				case "CFS":
					kind = EntityKindEnum.CFS;
					break;
				case "C":
					kind = EntityKindEnum.C;
					break;
				case "BC":
					kind = EntityKindEnum.BC;
					break;
				case "GX":
					kind = EntityKindEnum.GX;
					break;
				case "GY":
					kind = EntityKindEnum.GY;
					break;
				case "CGX":
					kind = EntityKindEnum.CGX;
					break;
				case "CGY":
					kind = EntityKindEnum.CGY;
					break;
				case "BX":
					kind = EntityKindEnum.BX;
					break;
				case "BY":
					kind = EntityKindEnum.BY;
					break;
				case "CBX":
					kind = EntityKindEnum.CBX;
					break;
				case "CBY":
					kind = EntityKindEnum.CBY;
					break;
				case "S":
					kind = EntityKindEnum.S;
					break;
				case "CS":
					kind = EntityKindEnum.CS;
					break;
				case "EWX":
					kind = EntityKindEnum.EWX;
					break;
				case "EWY":
					kind = EntityKindEnum.EWY;
					break;
				case "WX":
					kind = EntityKindEnum.WX;
					break;
				case "WY":
					kind = EntityKindEnum.WY;
					break;
				case "BR":
					kind = EntityKindEnum.BR;
					break;
				case "SC":
					kind = EntityKindEnum.SC;
					break;
				case "SBC":
					kind = EntityKindEnum.SBC;
					break;
				case "SGX":
					kind = EntityKindEnum.SGX;
					break;
				case "SGY":
					kind = EntityKindEnum.SGY;
					break;
				case "SCGX":
					kind = EntityKindEnum.SCGX;
					break;
				case "SCGY":
					kind = EntityKindEnum.SCGY;
					break;
				case "SBX":
					kind = EntityKindEnum.SBX;
					break;
				case "SBY":
					kind = EntityKindEnum.SBY;
					break;
				case "SCBX":
					kind = EntityKindEnum.SCBX;
					break;
				case "SCBY":
					kind = EntityKindEnum.SCBY;
					break;
				case "SBR":
					kind = EntityKindEnum.SBR;
					break;
				case "RC":
					kind = EntityKindEnum.RC;
					break;
				case "RBC":
					kind = EntityKindEnum.RBC;
					break;
				case "RGX":
					kind = EntityKindEnum.RGX;
					break;
				case "RGY":
					kind = EntityKindEnum.RGY;
					break;
				case "RCGX":
					kind = EntityKindEnum.RCGX;
					break;
				case "RCGY":
					kind = EntityKindEnum.RCGY;
					break;
				case "RBX":
					kind = EntityKindEnum.RBX;
					break;
				case "RBY":
					kind = EntityKindEnum.RBY;
					break;
				case "RCBX":
					kind = EntityKindEnum.RCBX;
					break;
				case "RCBY":
					kind = EntityKindEnum.RCBY;
					break;
				case "RBR":
					kind = EntityKindEnum.RBR;
					break;
				// "EWXY" has no enum value of its own and is folded into EWX.
				case "EWXY":
					kind = EntityKindEnum.EWX;
					break;
				default:
					break;
			}
			return kind;
		}

		/// <summary>
		/// This variant takes the code without its X/Y suffix and picks the direction from isDirX,
		/// so "G" with isDirX false gives GY. Suffixed girder and beam codes such as "GX" are not
		/// matched here and fall back to GX. Walls and braces keep explicit codes because their
		/// direction is not chosen by the flag.
		/// </summary>
		public static EntityKindEnum GetEntityKindEnum(string type, bool isDirX)
		{
			// Codes with no X/Y pair, such as "P", "C", "FS" or "BR", return the same kind
			// whatever isDirX is. "EWXY", which the one-argument overload folds into EWX, is not
			// listed here and returns GX.
			EntityKindEnum kind = EntityKindEnum.GX;

			switch (type) 
			{
				case "P":
					kind = EntityKindEnum.P;
					break;
				case "F":
					kind = EntityKindEnum.F;
					break;
				case "FG":
					// Example: "FG" with isDirX true gives FGX, and with false gives FGY; every
					// paired code below follows the same ternary pattern.
					kind = isDirX ? EntityKindEnum.FGX : EntityKindEnum.FGY;
					break;
				case "CFG":
					kind = isDirX ? EntityKindEnum.CFGX : EntityKindEnum.CFGY;
					break;
				case "FB":
					kind = isDirX ? EntityKindEnum.FBX : EntityKindEnum.FBY;
					break;
				case "CFB":
					kind = isDirX ? EntityKindEnum.CFBX : EntityKindEnum.CFBY;
					break;
				case "FS":
					kind = EntityKindEnum.FS;
					break;
				case "CFS":
					kind = EntityKindEnum.CFS;
					break;
				case "C":
					kind = EntityKindEnum.C;
					break;
				case "BC":
					kind = EntityKindEnum.BC;
					break;
				case "G":
					kind = isDirX ? EntityKindEnum.GX : EntityKindEnum.GY;
					break;
				case "CG":
					kind = isDirX ? EntityKindEnum.CGX : EntityKindEnum.CGY;
					break;
				case "B":
					kind = isDirX ? EntityKindEnum.BX : EntityKindEnum.BY;
					break;
				case "CB":
					kind = isDirX ? EntityKindEnum.CBX : EntityKindEnum.CBY;
					break;
				case "S":
					kind = EntityKindEnum.S;
					break;
				case "CS":
					kind = EntityKindEnum.CS;
					break;
				// Wall codes carry their own suffix, so "EWX" stays EWX even when isDirX is false.
				case "EWX":
					kind = EntityKindEnum.EWX;
					break;
				case "EWY":
					kind = EntityKindEnum.EWY;
					break;
				case "WX":
					kind = EntityKindEnum.WX;
					break;
				case "WY":
					kind = EntityKindEnum.WY;
					break;
				case "BR":
					kind = EntityKindEnum.BR;
					break;
				case "SC":
					kind = EntityKindEnum.SC;
					break;
				case "SBC":
					kind = EntityKindEnum.SBC;
					break;
				case "SG":
					kind = isDirX ? EntityKindEnum.SGX : EntityKindEnum.SGY;
					break;
				case "SCG":
					kind = isDirX ? EntityKindEnum.SCGX : EntityKindEnum.SCGY;
					break;
				case "SB":
					kind = isDirX ? EntityKindEnum.SBX : EntityKindEnum.SBY;
					break;
				case "SCB":
					kind = isDirX ? EntityKindEnum.SCBX : EntityKindEnum.SCBY;
					break;
				case "SBR":
					kind = EntityKindEnum.SBR;
					break;
				case "RC":
					kind = EntityKindEnum.RC;
					break;
				case "RBC":
					kind = EntityKindEnum.RBC;
					break;
				case "RG":
					kind = isDirX ? EntityKindEnum.RGX : EntityKindEnum.RGY;
					break;
				case "RCG":
					kind = isDirX ? EntityKindEnum.RCGX : EntityKindEnum.RCGY;
					break;
				case "RB":
					kind = isDirX ? EntityKindEnum.RBX : EntityKindEnum.RBY;
					break;
				case "RCB":
					kind = isDirX ? EntityKindEnum.RCBX : EntityKindEnum.RCBY;
					break;
				case "RBR":
					kind = EntityKindEnum.RBR;
					break;
				default:
					break;
			}
			return kind;
		}


		//柱を付属部材に変換
		public static EntityKindEnum ConvertColumnKindToButtress(EntityKindEnum kind)
		{
			// Only C, SC and RC change, to BC, SBC and RBC. Every other kind, including one
			// already in buttress form, comes back unchanged, so applying this twice gives the
			// same result as applying it once.
			switch( kind )
			{
				case EntityKindEnum.C:
					kind = EntityKindEnum.BC;
					break;
				case EntityKindEnum.SC:
					kind = EntityKindEnum.SBC;
					break;
				case EntityKindEnum.RC:
					kind = EntityKindEnum.RBC;
					break;
				default:
					break;
			}
			return kind;
		}

		//付属部材を本柱に変換
		public static EntityKindEnum ConvertColumnKindToMain(EntityKindEnum kind)
		{
			// Inverse of ConvertColumnKindToButtress for its three pairs: BC, SBC and RBC become
			// C, SC and RC, and anything else is returned as passed. For C, SC or RC, converting
			// to buttress and back returns the starting kind.
			switch( kind )
			{
				case EntityKindEnum.BC:
					kind = EntityKindEnum.C;
					break;
				case EntityKindEnum.SBC:
					kind = EntityKindEnum.SC;
					break;
				case EntityKindEnum.RBC:
					kind = EntityKindEnum.RC;
					break;
				default:
					break;
			}
			return kind;
		}

		/// <summary>
		/// 渡されたEntityKindが"大梁"かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>大梁true</returns>
		public static bool IsGirder(EntityKindEnum kind)
		{
			// Sixteen kinds: the X and Y forms of G, CG, FG, CFG, SG, SCG, RG and RCG. IsRCGirder,
			// IsSteelGirder and IsSRCGirder split exactly this set eight, four and four, so for
			// any girder kind exactly one of the three returns true.
			switch( kind )
			{
				case EntityKindEnum.CFGX:
				case EntityKindEnum.CGX:
				case EntityKindEnum.FGX:
				case EntityKindEnum.GX:
				case EntityKindEnum.SCGX:
				case EntityKindEnum.SGX:
				case EntityKindEnum.RGX:
				case EntityKindEnum.RCGX:
				case EntityKindEnum.CFGY:
				case EntityKindEnum.CGY:
				case EntityKindEnum.FGY:
				case EntityKindEnum.GY:
				case EntityKindEnum.SCGY:
				case EntityKindEnum.SGY:
				case EntityKindEnum.RGY:
				case EntityKindEnum.RCGY:
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// 渡されたEntityKindが"片持ちの梁"かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>片持ちの梁true</returns>
		public static bool IsCantileverGirder(EntityKindEnum kind)
		{
			// The eight girder kinds whose names begin with C, SC or RC, in X and Y forms; every
			// one of them also passes IsGirder.
			switch( kind )
			{
				case EntityKindEnum.CFGX:
				case EntityKindEnum.CGX:
				case EntityKindEnum.SCGX:
				case EntityKindEnum.RCGX:
				case EntityKindEnum.CFGY:
				case EntityKindEnum.CGY:
				case EntityKindEnum.SCGY:
				case EntityKindEnum.RCGY:
					return true;
				default:
					break;
			}
			return false;
		}

		// RCGirder(片持ちも両方）
		public static bool IsRCGirder(EntityKindEnum kind)
		{
			// The eight girder kinds with no S or R prefix, footing and cantilever forms included,
			// X and Y alike.
			switch( kind )
			{
				case EntityKindEnum.CFGX:
				case EntityKindEnum.CGX:
				case EntityKindEnum.FGX:
				case EntityKindEnum.GX:
				case EntityKindEnum.CFGY:
				case EntityKindEnum.CGY:
				case EntityKindEnum.FGY:
				case EntityKindEnum.GY:
					return true;
				default:
					break;
			}
			return false;
		}

		// S梁(片持ちも含む）
		public static bool IsSteelGirder(EntityKindEnum kind)
		{
			// Four kinds, SGX, SCGX, SGY and SCGY; each is also true for IsGirder and false for
			// IsRCGirder.
			if( kind == EntityKindEnum.SCGX ||
				kind == EntityKindEnum.SGX ||
				kind == EntityKindEnum.SCGY ||
				kind == EntityKindEnum.SGY )
			{
				return true;
			}
			return false;
		}

		// SRC-Girder
		public static bool IsSRCGirder(EntityKindEnum kind)
		{
			// Four kinds, RGX, RCGX, RGY and RCGY; together with the two tests above, this covers
			// all sixteen girder kinds with no overlap.
			if( kind == EntityKindEnum.RCGX ||
				kind == EntityKindEnum.RGX ||
				kind == EntityKindEnum.RCGY ||
				kind == EntityKindEnum.RGY )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 渡されたEntityKindが"梁"かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>梁true</returns>
		public static bool IsBeam(EntityKindEnum kind)
		{
			// Sixteen kinds built like the girder set but with B: FB, CFB, B, CB, SB, SCB, RB and
			// RCB in X and Y forms. IsRCBeam (eight), IsSteelBeam (four) and IsSRCBeam (four)
			// split this set with no overlap, so exactly one of them is true for each beam kind.
			switch( kind )
			{
				case EntityKindEnum.FBX:
				case EntityKindEnum.CFBX:
				case EntityKindEnum.BX:
				case EntityKindEnum.CBX:				
				case EntityKindEnum.SBX:
				case EntityKindEnum.SCBX:
				case EntityKindEnum.RBX:
				case EntityKindEnum.RCBX:
				case EntityKindEnum.FBY:
				case EntityKindEnum.CFBY:
				case EntityKindEnum.BY:
				case EntityKindEnum.CBY:				
				case EntityKindEnum.SBY:
				case EntityKindEnum.SCBY:
				case EntityKindEnum.RBY:
				case EntityKindEnum.RCBY:
					return true;
				default:
					break;
			}
			return false;
		}

		// RC梁(片持ちも含む）
		public static bool IsRCBeam(EntityKindEnum kind)
		{
			// Includes footing and cantilever forms, so FBX and CFBX count here as well as BX.
			switch( kind )
			{
				case EntityKindEnum.FBX:
				case EntityKindEnum.CFBX:
				case EntityKindEnum.BX:
				case EntityKindEnum.CBX:	
				case EntityKindEnum.FBY:
				case EntityKindEnum.CFBY:
				case EntityKindEnum.BY:
				case EntityKindEnum.CBY:				
					return true;
				default:
					break;
			}
			return false;
		}

		// S梁(片持ちも含む）
		public static bool IsSteelBeam(EntityKindEnum kind)
		{
			switch( kind )
			{
				case EntityKindEnum.SBX:
				case EntityKindEnum.SCBX:
				case EntityKindEnum.SBY:
				case EntityKindEnum.SCBY:				
					return true;
				default:
					break;
			}
			return false;
		}

		// SRC-Beam
		public static bool IsSRCBeam(EntityKindEnum kind)
		{
			switch( kind )
			{
				case EntityKindEnum.RBX:
				case EntityKindEnum.RCBX:
				case EntityKindEnum.RBY:
				case EntityKindEnum.RCBY:				
					return true;
				default:
					break;
			}
			return false;
		}


		/// <summary>
		/// 渡されたEntityKindが柱かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>柱true</returns>
		public static bool IsColumn(EntityKindEnum kind)
		{
			// Six kinds. IsMainColumn and IsButtressColumn split them three and three. IsRCColumn,
			// IsSteelColumn and IsSRCColumn split them two, two and two, each pairing a main kind
			// with its buttress form.
			switch( kind )
			{
				case EntityKindEnum.C:
				case EntityKindEnum.BC:
				case EntityKindEnum.RBC:
				case EntityKindEnum.RC:
				case EntityKindEnum.SBC:
				case EntityKindEnum.SC:
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// 渡されたEntityKindが柱のうちで本柱かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>柱true</returns>
		public static bool IsMainColumn(EntityKindEnum kind)
		{
			// These three are exactly the kinds that ConvertColumnKindToButtress changes.
			switch( kind )
			{
				case EntityKindEnum.C:
				case EntityKindEnum.RC:
				case EntityKindEnum.SC:
					return true;
				default:
					break;
			}
			return false;
		}

		// RC柱
		public static bool IsRCColumn(EntityKindEnum kind)
		{
			switch( kind )
			{
				case EntityKindEnum.C:
				case EntityKindEnum.BC:
					return true;
				default:
					break;
			}
			return false;
		}

		// S柱
		public static bool IsSteelColumn(EntityKindEnum kind)
		{
			switch( kind )
			{
				case EntityKindEnum.SC:
				case EntityKindEnum.SBC:
					return true;
				default:
					break;
			}
			return false;
		}

		// SRC柱
		public static bool IsSRCColumn(EntityKindEnum kind)
		{
			switch( kind )
			{
				case EntityKindEnum.RC:
				case EntityKindEnum.RBC:
					return true;
				default:
					break;
			}
			return false;
		}


		// ブレース
		public static bool IsBrace(EntityKindEnum kind)
		{
			// BR, RBR and SBR; of these, only SBR has a narrower test, IsSteelBrace.
			switch( kind )
			{
				case EntityKindEnum.BR:
				case EntityKindEnum.RBR:
				case EntityKindEnum.SBR:
					return true;
				default:
					break;
			}
			return false;
		}

		// S-Brace
		public static bool IsSteelBrace(EntityKindEnum kind)
		{
			// The only brace kind with an S prefix; BR and RBR return false.
			if( kind == EntityKindEnum.SBR )
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 渡されたEntityKindが壁かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>壁true</returns>
		public static bool IsWall(EntityKindEnum kind)
		{
			switch( kind )
			{
				// Only the four suffixed wall kinds; "EWXY" never arrives as a kind of its own,
				// because the one-argument parser turns it into EWX.
				case EntityKindEnum.EWX:
				case EntityKindEnum.EWY:
				case EntityKindEnum.WX:
				case EntityKindEnum.WY:
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// 渡されたEntityKindが基礎小梁かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>基礎小梁true</returns>
		public static bool IsFootingBeam(EntityKindEnum kind)
		{
			// Only FBX and FBY: the cantilever forms CFBX and CFBY return false here, although
			// IsBeam and IsRCBeam accept them.
			switch( kind )
			{
				case EntityKindEnum.FBX:
				case EntityKindEnum.FBY:
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// 渡されたEntityKindが基礎大梁かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>基礎大梁true</returns>
		public static bool IsFootingGirder(EntityKindEnum kind)
		{
			// Likewise only FGX and FGY; CFGX and CFGY return false.
			switch( kind )
			{
				case EntityKindEnum.FGX:
				case EntityKindEnum.FGY:
					return true;
				default:
					break;
			}
			return false;
		}


		/// <summary>
		/// 渡されたEntityKindが独立基礎かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>独立基礎true</returns>
		public static bool IsIsoFooting(EntityKindEnum kind)
		{
			// Only F; FS and CFS return false.
			switch( kind )
			{
				case EntityKindEnum.F:
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// 渡されたEntityKindが付属部材（バットレス）かを判定する
		/// </summary>
		/// <param name="kind">EntityKindEnum</param>
		/// <returns>付属部材true</returns>
		public static bool IsButtressColumn(EntityKindEnum kind)
		{
			// The three kinds that ConvertColumnKindToMain changes.
			switch( kind )
			{
				case EntityKindEnum.BC:
				case EntityKindEnum.SBC:
				case EntityKindEnum.RBC:
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// X方向の部材かを判定します
		/// </summary>
		/// <param name="kind"></param>
		/// <returns></returns>
		public static bool IsXDirMember( EntityKindEnum kind )
		{
			// The test reads the enum member name, so renaming a member changes the answer. X must
			// appear after the first character: "GX" gives index 1 and returns true, while "P"
			// gives -1 and returns false. Kinds with no X or Y in the name, such as C, BR or FS,
			// count as neither X nor Y. An undefined numeric value prints as digits and returns
			// false.
			return (kind.ToString().IndexOf("X") > 0);
		}

		/// <summary>
		/// Same name-based test for Y. It is true for names such as GY or EWY, but only when the Y
		/// is not the first character.
		/// </summary>
		public static bool IsYDirMember( EntityKindEnum kind )
		{
			// Example: "RCGY" gives index 3 and returns true; "CFS" gives -1 and returns false.
			return (kind.ToString().IndexOf("Y") > 0);
		}
	}
}
