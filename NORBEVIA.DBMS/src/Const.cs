using System;

namespace DBMS.AppDB.DataClass
{
	using DBMS.AppDB.DataClass.Codes;
	using DBMS.AppDB.DataClass.Settings;
	using DBMS.AppDB.DataClass.Types;
	using DBMS.AppDB.File;

	/// <summary>
	/// Define Field Types
	/// </summary>
	public class Const
	{
		public const int	INVALIDNUMBER	= -9999;
		
		// Define Type for a data
		//	The unique key of a data can be descompoed int. 7figures and 1 figures
		//	7: Object Type , 1 Figure
		//	8: Object Unique ID , 7 Figures
		
		public const int MODULUS_KINDID		= 100000000;// 10000000 Floor 
		public const int MODULUS_FLRID		= 1000000;	// 10000 Spot
		
		public const int PRV_MODULUS_KINDID	= 1000000;	// 1000000 Floor 
		public const int PRV_MODULUS_FLRID	= 100000000;// 10000 Spot --> 10000000
		
		/// <summary>
		/// Oldest layout: floor * 10000000 + kind * 100000 + entity number. It is used only when
		/// converting keys from older files.
		/// </summary>
		public const int OLD_MODULUS_KINDID	= 100000;	// 10000000 Floor 
		public const int OLD_MODULUS_FLRID	= 10000000;	// 1000 Spot
		// Define Object Type Kind
		/// <summary> Node Type </summary>
		public const int K_NODE = 0;
		/// <summary> Axis Type </summary>
		public const int K_AXIS = 1;
		/// <summary> Column Type </summary>
		public const int K_COLN = 2;
		/// <summary> Wall Type </summary>
		public const int K_WALL = 3;
		/// <summary> ElementBeam Type </summary>
		public const int K_ELEBEM = 4;
		/// <summary> SpaceBeam Type </summary>
		public const int K_SPABEM = 5;
		/// <summary> ConBeam Type </summary>
		public const int K_CONBEM = 6;
		/// <summary> Slab Type </summary>
		public const int K_SLAB = 7;
		/// <summary> Isolated Footing Type </summary>
		public const int K_ISOFOOTING = 8;
		/// <summary> Brace Type </summary>
		public const int K_BRACE = 9;
		/// <summary> Wall Element Type </summary>
		public const int K_WALLELE = 10;
		/// <summary> Wall Opening </summary>
		public const int K_OPENING = 11;
		/// <summary> Slab Opening </summary>
		public const int K_SLABOPENING = 12;
		/// <summary> Slab Zone </summary>
		public const int K_SLABZONE = 13;
		/// <summary> SPACE Column Type </summary>
		public const int K_SCOLUMN = 15;
		/// <summary> SPACE Beam Type </summary>
		public const int K_SBEAM = 16;
		/// <summary> SPACE Brace Type </summary>
		public const int K_SBRACE = 17;

		// Member kinds as the model view picks them: the K_ kind of the picked key.
		public const int MT_COLUMN = K_COLN;
		public const int MT_WALL = K_WALL;
		public const int MT_BEM_SPAN = K_SPABEM;
		public const int MT_SLAB = K_SLAB;
		public const int MT_FOOTING = K_ISOFOOTING;
		public const int MT_SLAB_ZONE = K_SLABZONE;
		/// <summary> Crack column, abutment and pier spans: kinds no key is made with (after K_SBRACE). </summary>
		public const int MT_COLUMN_CRACK = 18;
		public const int MT_BEM_SPAN_ABUT = 19;
		public const int MT_BEM_SPAN_PIER = 20;
		
		// Define Rebar Standard Type
		public const		int	K_REBAR_KS				= 0;	// Korea Standard KS23
		public const		int	K_REBAR_KS01			= 1;	// Korea Standard KS01
		public const		int	K_REBAR_ASTM			= 2;	// American Standard ASTM
		public const		int	K_REBAR_JIS				= 3;	// Japanese Standard JIS
		public const		int	K_REBAR_GB				= 4;	// China Standard GB
		public const		int	K_REBAR_BS				= 5;	// British Standard BS
		public const		int	K_REBAR_EN				= 6;	// France Standard a22-031
		public const		int	K_REBAR_JTG04			= 7;	// JTG 04 of China
		public const		int	K_REBAR_CSA				= 8;	// CSA G30.18 of Canada
		public const		int	K_REBAR_IS				= 9;	// IS 2062 of India
		public const		int	K_REBAR_CNS_D			= 10;	// CNS 560-980e <== CNS-G3191 of Taiwan
		public const		int	K_REBAR_CNS_S			= 11;	// CNS 560-980e <== CNS-G3191 of Taiwan
		public const		int	K_REBAR_CNS_P			= 12;	// CNS 560-980e <== CNS-G3191 of Taiwan

		public const		int K_CODE_NONE				= 0;
		public const		int K_CODE_EN				= 1;	// Eurocode - EN
		public const		int K_CODE_EN04				= 2;	// Eurocode - EN04 (=EN2)
		public const		int K_CODE_UNI				= 3;	// Eurocode - UNI
		public const		int K_CODE_NTC08			= 4;
		public const		int K_CODE_BS				= 5;
		public const		int K_CODE_IS				= 6;
		public const		int K_CODE_ASTM				= 7;
		public const		int K_CODE_NTC18			= 8;

		public const		int K_REBARDISPLAYTYPE_P	= 0;	// 철근간격
		public const		int K_REBARDISPLAYTYPE_S	= 1;	// 철근배치
		public const		int K_REBARDISPLAYTYPE_PHI	= 2;	// 직경 Φ표기
		public const		int K_REBARDISPLAYTYPE_TOR	= 3;

		public const string MIDASGENDRAW_MAINDBNAME = "MGD_DB";

		// DataClass Parameters
		#region DataClass Parameters
		public const double	UNIT_LENGTH_VALUE_M = 1000.0;	// meter;
		public const double	UNIT_LENGTH_VALUE_CM = 10.0;	// centimeter;
		public const double	UNIT_LENGTH_VALUE_MM = 1.0;	// millimeter;
		public const double	UNIT_LENGTH_VALUE_IN = 25.4;	// inch
		public static double GetConvertLength(UnitLengthEnum origin, UnitLengthEnum cnvrt)
		{
			// Factor from origin to target. For example, M to CM gives 1000 / 10 = 100.
			return GetUnitLengthValue(origin)/GetUnitLengthValue(cnvrt);
		}
		public static double GetUnitLengthValue(UnitLengthEnum lenEnum)
		{
			switch ( lenEnum )
			{
				case	UnitLengthEnum.MM:		return UNIT_LENGTH_VALUE_MM;
				case	UnitLengthEnum.CM:		return UNIT_LENGTH_VALUE_CM;
				case	UnitLengthEnum.M:		return UNIT_LENGTH_VALUE_M;
				case	UnitLengthEnum.Inch:	return UNIT_LENGTH_VALUE_IN;
			}
			// An unknown unit falls back to millimetres, a factor of 1.
			return UNIT_LENGTH_VALUE_MM;
		}

		public static double M2MM { get { return UNIT_LENGTH_VALUE_M; } }
		public static double M2CM { get { return UNIT_LENGTH_VALUE_M / UNIT_LENGTH_VALUE_CM; } }
		public static double CM2MM { get { return UNIT_LENGTH_VALUE_CM; } }
		public static double CM2M { get { return 1 / M2CM; } }
		public static double MM2CM { get { return 1 / CM2MM; } }
		public static double MM2M { get { return 1 / M2MM; } }
		#endregion

		//===========================================================
		#region Statics : ID Edit

		/// <summary> 부재의 ID값을 변환한다. 06년 7월, 7년 2월 한번씩 ID체계가 변경됨</summary>
        static public int ConvertEntityKey(int uniqueId)
        {
            // The old-layout split is always computed, but it is used only for files up to version
            // 2006080800.
            int iFloor = uniqueId / OLD_MODULUS_FLRID;
            int iKind = (uniqueId % OLD_MODULUS_FLRID) / OLD_MODULUS_KINDID;
            int iEntityNum = uniqueId % OLD_MODULUS_KINDID;

			// The check uses the global file header, so this must run only while that file's
			// header is loaded.
			if(MGDFile.INST.FileHeader.FileVersion <= 2006080800)
				return iKind * MODULUS_KINDID + iFloor * MODULUS_FLRID + iEntityNum;

			// Earlier files stored the floor in the high digits and the kind in the millions
			// digits; this swaps them into the current layout. Keys from very old files are
			// converted straight to the current layout above.
			if(MGDFile.INST.FileHeader.FileVersion < 2007021500)
			{
				int floor = uniqueId / MODULUS_KINDID;
				int kind = (uniqueId % MODULUS_KINDID) / MODULUS_FLRID;
				int entityNum = (uniqueId % MODULUS_FLRID);
				// 100000000 자리와 1000000 자리를 바꾸었다 => 층 100000000 단위, 넘버링 1000000 단위
				uniqueId = kind * MODULUS_KINDID + floor * MODULUS_FLRID + entityNum;
			}
			return uniqueId;
		}

		/// <summary> 부재의 ID값을 변환한다. 06년 7월, 7년 2월 한번씩 ID체계가 변경됨</summary>
		static public void ConvertEntityKeyList(ref T_Key_List keyList)
		{
			// Each key is converted only for versions below 2007021500. ConvertEntityKey then
			// decides whether the older first step also applies.
			if(MGDFile.INST.FileHeader.FileVersion < 2007021500)
			{
				for(int i=0; i<keyList.Count; ++i)
					keyList[i] = ConvertEntityKey(keyList[i]);
			}
		}
		static public void ConvertMapList(ref T_KeyList_Map map)
		{
			if(MGDFile.INST.FileHeader.FileVersion < 2007021500)
			{
				// Converted keys are collected before the map is cleared and rebuilt. Changing
				// keys during enumeration would invalidate the enumerator.
				T_Key_List keyListBef = new T_Key_List();
				T_KeyList_List keyListListAft = new T_KeyList_List();
				System.Collections.Generic.Dictionary<int,T_Key_List>.Enumerator e = map.GetEnumerator();
				while (e.MoveNext()) 
				{
					keyListBef.Add(ConvertEntityKey(e.Current.Key));

					T_Key_List v = e.Current.Value;
					ConvertEntityKeyList(ref v);
					keyListListAft.Add(v);
				}
				// If two old keys convert to the same new key, Add throws when the map is rebuilt.
				map.Clear();
				for (int i=0; i<keyListBef.Count; ++i)
					map.Add(keyListBef[i], keyListListAft[i]);
			}
		}
		static public void ConvertMapList(ref T_Key_Map map)
		{
			if(MGDFile.INST.FileHeader.FileVersion < 2007021500)
			{
				T_Key_List keyListBef = new T_Key_List();
				T_Key_List keyListAft = new T_Key_List();
				System.Collections.Generic.Dictionary<int,int>.Enumerator e = map.GetEnumerator();
				while (e.MoveNext()) 
				{
					keyListBef.Add(ConvertEntityKey(e.Current.Key));
					keyListAft.Add(ConvertEntityKey(e.Current.Value));
				}
				map.Clear();
				for (int i=0; i<keyListBef.Count; ++i)
					map.Add(keyListBef[i], keyListAft[i]);
			}
		}

		/// <summary> 층번호 얻어오기 </summary>
		static public int GetFloorFromUniqueID(int uniqueId)
		{
			return (uniqueId % MODULUS_KINDID) / MODULUS_FLRID;
		}

		/// <summary> 부재종류 얻어오기 </summary>
		static public int GetMemberKindFromUniqueID(int uniqueId)
		{
			// Abs keeps the kind non-negative for negative IDs. Floor extraction does not apply
			// Abs and can return a negative value.
			return System.Math.Abs(uniqueId / MODULUS_KINDID);
		}

		/// <summary> 부재번호 얻어오기 </summary>
		static public int GetEntityNumFromUniqueID(int uniqueId)
		{
			return System.Math.Abs(uniqueId % MODULUS_FLRID);
		}

		/// <summary> 노드인지 여부 반환 </summary>
		static public bool IsNode(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_NODE;
		}
		/// <summary> 축선인지 여부 반환 </summary>
		static public bool IsAxis(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_AXIS;
		}
		/// <summary> 기둥인지 여부 반환 </summary>
		static public bool IsColumn(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_COLN;
		}
		/// <summary> 벽체인지 여부 반환 </summary>
		static public bool IsWall(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_WALL;
		}
		/// <summary> 보요소인지 여부 반환 </summary>
		static public bool IsEleBem(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_ELEBEM;
		}
		/// <summary> 공간보인지 여부 반환 </summary>
		static public bool IsSpaBem(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_SPABEM;
		}
		/// <summary> 연결보인지 여부 반환 </summary>
		static public bool IsConBem(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_CONBEM;
		}
		/// <summary> 슬래브인지 여부 반환 </summary>
		static public bool IsSlab(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_SLAB;
		}
		/// <summary> 독립기초인지 여부 반환 </summary>
		static public bool IsIsoFooting(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_ISOFOOTING;
		}
		/// <summary> 가새인지 여부 반환 </summary>
		static public bool IsBrace(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_BRACE;
		}
		/// <summary> 벽체요소인지 여부 반환 </summary>
		static public bool IsWallEle(int uniqueId)
		{
			return GetMemberKindFromUniqueID(uniqueId) == Const.K_WALLELE;
		}

		#endregion
	}
}
