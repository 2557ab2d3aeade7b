using System;
using NORBEVIA.Resource;

namespace DBMS.AppDB.DataClass.Section
{
	/// <summary>
	/// Shared section codes. Type codes are ints and shape codes are short strings. Values must
	/// stay as they are, because other parts of the program compare against them.
	/// </summary>
	public class Constant
	{//CSxDefs_Sect.h

		public const int D_SECT_TYPE_REGULAR = 1; /* Regular section type,CSec_Reg */
		public const int D_SECT_TYPE_SRC = 2; /* SRC Siction type,CSec_SRC */
		public const int D_SECT_TYPE_USER = 3; /* User-defined section type,CSec_USER */
		public const int D_SECT_TYPE_COMBINED = 4; /* Combined Section type,CSec_COMBINE */
		public const int D_SECT_TYPE_TAPERED = 5; /* Tapered Section type,CSec_Tap */
		public const int D_SECT_TYPE_CONSTRUCTION = 6; /* Construction Stage Section type,T_SECT_CONSTRUCTION */
		public const int D_SECT_TYPE_HIBEAM = 7; /* Hibrid Beam type section type,CSecHi_Beam */
		public const int D_SECT_TYPE_COLDFORMED = 8; /* Cold Formed section type,CSec_COLD */
		public const int D_SECT_TYPE_COMPO_B = 9; //합성 단면형 보
		public const int D_SECT_TYPE_COMPO_I = 10; //합성 단면형 기둥
		public const int D_SECT_TYPE_PSC = 11; //PSC Section type
		public const int D_SECT_TYPE_COMPO_CI = 12; //합성단면형 인장기둥
		public const int D_SECT_TYPE_COMPO_CT = 13; //합성단면형 인장기둥

		/// <summary>
		/// Tapered sub-kinds are kept at 101 and up, away from the base types 1 to 13.
		/// </summary>
		public const int D_SECT_TYPE_TAP_REG = 101;
		public const int D_SECT_TYPE_TAP_USER = 102;

		public const String D_SECT_SHAPE_REG_L = "L"; /* Angle section,CSec_REG_L */
		public const String D_SECT_SHAPE_REG_C = "C"; /* Channel(staggered) section,CSec_REG_C */
		public const String D_SECT_SHAPE_REG_H = "H"; /* H section,CSec_REG_H */
		public const String D_SECT_SHAPE_REG_T = "T"; /* Tee section,CSec_REG_T */
		public const String D_SECT_SHAPE_REG_B = "B"; /* Flat bar section,CSec_REG_B */
		public const String D_SECT_SHAPE_REG_P = "P"; /* Pipe section,CSec_REG_P */
		public const String D_SECT_SHAPE_REG_SB = "SB"; /* SHS section, CSec_REG_SB */
		public const String D_SECT_SHAPE_REG_SR = "SR"; /* Square Bar section, CSec_REG_SR */

		//New Regular Section Type
		public const String D_SECT_SHAPE_REG_2L = "2L"; /* Double Angle section, CSec_REG_2L */
		public const String D_SECT_SHAPE_REG_2C = "2C"; /* Double Channel(staggered) section, CSec_REG_2C */
		public const String D_SECT_SHAPE_REG_CC = "CC"; /* Four Equal Angle built up section, CSec_REG_CC */
		public const String D_SECT_SHAPE_REG_URIB = "URIB"; /* U Type Ribbed Plate Girder */
		public const String D_SECT_SHAPE_REG_OCT = "OCT"; /* OCT section, CSec_REG_OCT */
		public const String D_SECT_SHAPE_REG_SOCT = "SOCT"; /* SOCT section, CSec_REG_SOCT */
		public const String D_SECT_SHAPE_REG_TRK = "TRK"; /* Double Tee section, CSec_REG_TRK */
		public const String D_SECT_SHAPE_REG_STRK = "STRK"; /* Double Square Tee section, CSec_REG_STRK */
		public const String D_SECT_SHAPE_REG_HTRK = "HTRK"; /* Half Core Square Tee section, CSec_REG_HTRK */
		public const String D_SECT_SHAPE_REG_CL = "CL"; /* Bent Plate section, CSec_REG_CL */
		public const String D_SECT_SHAPE_REG_ROCT = "ROCT"; /* Regular Octagon Section, CSec_REG_ROCT */
		public const String D_SECT_SHAPE_REG_BSTF = "BSTF"; /* BeamStiff Section */
		public const String D_SECT_SHAPE_REG_PSTF = "PSTF"; /* PlateStiff Section */
		public const String D_SECT_SHAPE_REG_GEN = "GEN"; /* General Section, CSec_REG_GEN */
		public const String D_SECT_SHAPE_REG_UDT = "UDT"; /* UDT, CSec_REG_UDT */
		public const String D_SECT_SHAPE_REG_CB = "CB"; /* Cold formed C section, CSec_REG_CB */
		public const String D_SECT_SHAPE_REG_UP = "UP"; /* Cold formed U section, CSec_REG_UP */
		public const String D_SECT_SHAPE_REG_Z = "Z"; /* Cold formed Z section, CSec_REG_Z */

		public const String D_SECT_SHAPE_SRC_RBO = "RBO"; /* SRC RCBeam Outside mold, CSec_SRC_RB */
		public const String D_SECT_SHAPE_SRC_RBC = "RBC"; /* SRC RCBeam Center mold, CSec_SRC_RB */
		public const String D_SECT_SHAPE_SRC_RPO = "RPO"; /* SRC RCPost Outside mold, CSec_SRC_RP */
		public const String D_SECT_SHAPE_SRC_RPC = "RPC"; /* SRC RCPost Center mold, CSec_SRC_RP */
		public const String D_SECT_SHAPE_SRC_CBO = "CBO"; /* SRC SteelCased Beam Outside mold, CSec_SRC_CB */
		public const String D_SECT_SHAPE_SRC_CBC = "CBC"; /* SRC SteelCased Beam Center mold, CSec_SRC_CB */
		public const String D_SECT_SHAPE_SRC_CPO = "CPO"; /* SRC SteelCased Post Outside mold, CSec_SRC_CP */
		public const String D_SECT_SHAPE_SRC_CPC = "CPC"; /* SRC SteelCased Post Center mold, CSec_SRC_CP */
		public const String D_SECT_SHAPE_SRC_EBC = "EBC"; /* SRC Encased Beam(ISC), CSec_SRC_BE */
		public const String D_SECT_SHAPE_SRC_EPC = "EPC"; /* SRC Incased Post(IH), CSec_SRC_PE */
		/// <summary>
		/// The constant name says RIB but the stored code is "RHB". Match on the value, not the
		/// name.
		/// </summary>
		public const String D_SECT_SHAPE_SRC_RIB = "RHB"; /* SRC RCHunched Geam, CSec_SRC_RIB */
		public const String D_SECT_SHAPE_SRC_CIB = "CHB"; /* SRC CompositeHunched Geam, CSec_SRC_CIB */
		public const String D_SECT_SHAPE_SRC_RH2T = "RH2T"; /* SRC RC Two-Cell Box, CSec_SRC_RH2T */
		public const String D_SECT_SHAPE_SRC_RHT = "RHT"; /* SRC RC Single-Cell Box, CSec_SRC_RHT */
		/// <summary>
		/// The SRC stiffener codes differ from the regular "BSTF" and "PSTF", so the two groups
		/// stay distinct.
		/// </summary>
		public const String D_SECT_SHAPE_SRC_BSTF = "SBSF"; /* SRC Beam Stiff Section, CSec_SRC_STF_B */
		public const String D_SECT_SHAPE_SRC_PSTF = "SPSF"; /* SRC Plate Stiff Section, CSec_SRC_STF_P */

		public const String D_SECT_SHAPE_COMA_2H = "2H"; /* Twin H, CSec_COM_2H*/
		public const String D_SECT_SHAPE_COMA_HC1 = "HC1"; /* H  facing C in back to back, CSec_COM_HC1*/
		public const String D_SECT_SHAPE_COMA_HC2 = "HC2"; /* C  facing H in back to back, CSec_COM_HC2*/
		public const String D_SECT_SHAPE_COMA_HT = "HT"; /* H facing lip of T, CSec_COM_HT*/
		public const String D_SECT_SHAPE_COMA_2T1 = "2T1"; /* Two T , CSec_COM_2T1*/
		public const String D_SECT_SHAPE_COMA_2T2 = "2T2"; /* Two T , CSec_COM_2T2*/
		public const String D_SECT_SHAPE_COMA_H2T = "H2T"; /* H facing web of T in back to back , CSec_COM_H2T*/
		public const String D_SECT_SHAPE_COMA_WOH = "WOH";  /* Web Opening H in Back to Back, CSec_COM_WOH*/

		public const String D_SECT_SHAPE_COMB_2CW1 = "2CW1"; /* TWO C with web to web , CSec_COM_2CW1 */
		public const String D_SECT_SHAPE_COMB_2CW2 = "2CW2"; /* TWO C with web to lip , CSecAso_Pipe_2CW2*/
		public const String D_SECT_SHAPE_COMB_1CW1 = "1CW1"; /* TWO C with web to web , CSec_COM_1CW2*/
		public const String D_SECT_SHAPE_COMB_1CW2 = "1CW2"; /* TWO C with web to lip , CSec_COM_1CW2*/
		public const String D_SECT_SHAPE_COMB_4L = "4L"; /* Four Unequal Angle built up section, CSec_COM_4L */
		public const String D_SECT_SHAPE_COMB_HP = "HP"; /* HP between web or flange , CSec_COM_HP */

		/// <summary>
		/// Same value as D_SECT_SHAPE_REG_CC. A shape string alone cannot tell these two apart; the
		/// section type is needed as well.
		/// </summary>
		public const String D_SECT_SHAPE_COLF_CC = "CC"; /* Four Equal Angle built up section, CSec_COLD*/
		public const String D_SECT_SHAPE_COLF_2CCI = "2CCI"; /* 2CCI, CSec_COLD */
		public const String D_SECT_SHAPE_COLF_2CCB = "2CCB"; /* 2CCB, CSec_COLD */
		public const String D_SECT_SHAPE_COLF_3CC = "3CC"; /* 3CC, CSec_COLD */
		public const String D_SECT_SHAPE_COLF_4CC = "4CC"; /* 4CC, CSec_COLD */

		//CS_Compo
		public const String D_SECT_SHAPE_COMPO_B = "CP_B";
		public const String D_SECT_SHAPE_COMPO_I = "CP_I";
		public const String D_SECT_SHAPE_COMPO_CI = "CPCI";
		public const String D_SECT_SHAPE_COMPO_CT = "CPCT";

		//PSC Shape Name
		public const String D_SECT_SHAPE_PSC_1CELL = "1CEL";
		public const String D_SECT_SHAPE_PSC_2CELL = "2CEL";
		public const String D_SECT_SHAPE_PSC_3CELL = "3CEL";
		/// <summary>
		/// The constant is named 4CELL but its value is "NCEL".
		/// </summary>
		public const String D_SECT_SHAPE_PSC_4CELL = "NCEL";
		public const String D_SECT_SHAPE_PSC_MID = "PSCM";
		public const String D_SECT_SHAPE_PSC_HALF = "PSCH";
		public const String D_SECT_SHAPE_PSC_T = "PSCT";
		public const String D_SECT_SHAPE_PSC_BOX = "PSCB";
		public const String D_SECT_SHAPE_PSC_I = "PSCI";
		public const String D_SECT_SHAPE_PSC_NCEL2 = "NCE2";	//한 개의 웹과 1/2 웹인 덕트가 양단에 있는 단면
		/// <summary>
		/// Same value as D_SECT_SHAPE_REG_GEN.
		/// </summary>
		public const String D_SECT_SHAPE_GEN = "GEN";

		public const int D_SECT_SRC_STEEL = 1;
		public const int D_SECT_SRC_CONCRETE = 2;

		public const int D_SECT_BUILT_BUILTUP = 1;
		public const int D_SECT_BUILT_ROLLED = 2;

		public const int D_SECT_SIZE_NUM_MAX = 60;

		public const int D_CIRCLE_2_LINE_NUM = 16;

		private Constant()
		{ }

		/// <summary>
		/// Always throws, so do not call it.
		/// </summary>
		public static int GetFloorFromUniqueID(int key)
		{
			throw new Exception("The method or operation is not implemented.");
		}
	}
}
