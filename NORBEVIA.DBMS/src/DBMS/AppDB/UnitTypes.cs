using System;
using System.Collections;


namespace DBMS.AppDB
{
	public class D_UNITSYS
	{
		/// <summary>
		/// These indices select the matching _LENGTH_NAME_ and _LENGTH_FACTOR_ entries, so all
		/// three sets must stay in the same order.
		/// </summary>
		public const int _LENGTH_INDEX_MM = 0;			// Index of Length
		public const int _LENGTH_INDEX_CM = 1;
		public const int _LENGTH_INDEX_M  = 2;
		public const int _LENGTH_INDEX_IN = 3;
		public const int _LENGTH_INDEX_FT = 4;

		public const string _LENGTH_NAME_MM = "mm";		// Name of Length
		public const string _LENGTH_NAME_CM = "cm";
		public const string _LENGTH_NAME_M  = "m";
		public const string _LENGTH_NAME_IN = "in";
		public const string _LENGTH_NAME_FT = "ft";

		/// <summary>
		/// Length factors convert to metres. For example, 2.5 ft × 0.3048 = 0.762 m.
		/// </summary>
		public const double _LENGTH_FACTOR_MM = 0.001;	// Factor of Length
		public const double _LENGTH_FACTOR_CM = 0.010;
		public const double _LENGTH_FACTOR_M =  1.0;
		public const double _LENGTH_FACTOR_IN = 0.0254;
		public const double _LENGTH_FACTOR_FT = 0.3048;

		/// <summary>
		/// These indices select the matching _FORCE_NAME_ and _FORCE_FACTOR_ entries, so all three
		/// sets must stay in the same order.
		/// </summary>
		public const int _FORCE_INDEX_KG = 0;			// Index of Force
		public const int _FORCE_INDEX_TON =1;
		public const int _FORCE_INDEX_N = 2;
		public const int _FORCE_INDEX_KN = 3;
		public const int _FORCE_INDEX_LBF= 4;
		public const int _FORCE_INDEX_KIP =5;

		public const string _FORCE_NAME_KG = "kgf";		// Name of Force
		public const string _FORCE_NAME_TON = "tonf";
		public const string _FORCE_NAME_N   = "N";
		public const string _FORCE_NAME_KN  = "kN";
		public const string _FORCE_NAME_LBF = "lbf";
		public const string _FORCE_NAME_KIP = "kip";

		/// <summary>
		/// Force factors convert to newtons. One tonf is 1000 kgf, so 9.80665 × 1000 = 9806.65 N.
		/// One kip is 1000 lbf, so 4448.223 N.
		/// </summary>
		public const double _FORCE_FACTOR_KG  = 9.80665;// Factor of Force
		public const double _FORCE_FACTOR_TON = 9806.65;
		public const double _FORCE_FACTOR_N  = 1.0;
		public const double _FORCE_FACTOR_KN = 1000.0;
		public const double _FORCE_FACTOR_LBF= 4.448223;
		public const double _FORCE_FACTOR_KIP= 4448.223;

		// Unit의 기준 번호 (unit group code)
		public const int _NONE			=  0;	// 특별히 Unit에 관계하지 않는 경우
		public const int _BASE_LENGTH	=  1;	// 길이, 변위
		/// <summary>
		/// Aliases share the code of their base, so code that compares these constants cannot tell
		/// them apart.
		/// </summary>
		public const int _BASE_DISPLACEMENT = _BASE_LENGTH;
		public const int _BASE_FORCE	=  2;	// 힘, 하중, 무게
		public const int _BASE_WEIGHT	= _BASE_FORCE;
		public const int _BASE_DEGREE	=  4;	// 각도(degree)
		public const int _BASE_RADIAN	=  5;	// 각도(radian)
		public const int _BASE_TEMPER	=  6;	// 온도
		public const int _BASE_AREA		=  9;	// 단면적
		public const int _BASE_VOLUME	= 10;	// 용적
		public const int _BASE_STIF		= 11;	// 강성
		public const int _BASE_MOMENT	= 12;	// 모멘트, 비틀림
		public const int _BASE_UNITMOMENT=13;	// 단위길이당 모멘트
		public const int _BASE_UNITFORCE= 14;	// 단위길이당 힘
		public const int _BASE_UNITLOAD = _BASE_UNITFORCE;
		public const int _BASE_SPRING	= _BASE_UNITFORCE;	// 지반 선형 스프링
		public const int _BASE_ROSPRING	= 15;	// 지반 회전 스프링
		public const int _BASE_CPSPRING	= 16;	// 지반 스프링 감쇠
		public const int _BASE_UNITSPRING=17;	// 단위당 스프링 강성
		/// <summary>
		/// Elastic modulus, stress and pressure share code 17 with unit spring stiffness.
		/// Renumbering any of them renumbers all of them.
		/// </summary>
		public const int _BASE_ELAST = _BASE_UNITSPRING;
		public const int _BASE_STRESS= _BASE_UNITSPRING;
		public const int _BASE_PRESSURE= _BASE_UNITSPRING;
		public const int _BASE_DENSITY	= 18;	// 밀도
		public const int _BASE_THERMAL	= 19;	// 열기(Heat)
		public const int _BASE_TIME		= 20;	// 시간
		public const int _BASE_GRAVITY	= 21;	// 중력 가속도
		public const int _BASE_ACCELERATION= _BASE_GRAVITY;
		public const int _BASE_VELOCITY	= 22;	// 속도 
		public const int _BASE_MASS		= 23;	// 질량
		public const int _BASE_ROMASS	= 24;	// 회전관성
		public const int _BASE_LINEMASS	= 25;	// 단위길이 질량
		public const int _BASE_AREAMASS	= 26;	// 단위면적 질량
		public const int _BASE_CPS		= 27;	// 점성계스

		// Derived --------------------------
		public const int _BASE_PERTIME	= 28;	// BASE_FORCE / BASE_TIME
		public const int _BASE_FORCETIME= 29;	// BASE_FORCE * BASE_TIME
		public const int _BASE_MOMENTTIME=30;	// BASE_MOMENT * BASE_TIME
		public const int _BASE_ACCELTIME=31;	// BASE_ACCEL * BASE_TIME
		public const int _BASE_FREQUENCY=32;	// "/sec" for structural mass
		public const int _BASE_L6		=33;	// AnalResult Load

		/// <summary>
		/// The private constructor prevents instances, so this class acts only as a holder of
		/// constants.
		/// </summary>
		private D_UNITSYS() {}
	}

	public struct T_UNIT_NAMEFACT
	{
		public string[] strLength;
		public string[] strForce;
		public double[] dblLength;
		public double[] dblForce;
		public int nCountLength;
		public int nCountForce;

		/// <summary>
		/// The Init argument is never read. It only gives the struct a constructor that allocates
		/// the arrays, because the default struct value leaves all arrays null.
		/// </summary>
		public T_UNIT_NAMEFACT( bool Init )
		{
			// Each array has a fixed capacity of 10 entries. nCountLength and nCountForce record
			// how many of those entries are filled.
			strLength = new string[10];
			strForce = new string[10];
			dblLength = new double[10];
			dblForce = new double[10];
			nCountLength = 0;
			nCountForce = 0;
		}
	}


	public struct T_UNIT_SYSTEM
	{
		//
		// Code  Base              Unit Type
		// ---------------------------------
		// 1 : nBase_Length,       _LENGTH,      mm, cm, m, in, ft
		// 2 : nBase_Force,        _FORCE,       kgf, tonf, N, kN, lbf, kip
		// 3 : nBase_Temperature,  _TEMPERATURE, C, F
		// 4 : nBase_Pressure,     _PRESSURE,    kgf/cm2, N/mm2, Pa, ksf, tsf, psi, ksi
		// 5 : nBase_Time,         _TIME,        s, m, h
		//
		public IntCollection Index;
		public string[] strName;
		public int nIndex;
		
		/// <summary>
		/// This constructor is private, so only code inside this struct can call it. Any other
		/// T_UNIT_SYSTEM starts with Index and strName null.
		/// </summary>
		private T_UNIT_SYSTEM(bool init)
		{
			Index = new IntCollection();
			// nIndex equals the length of strName, which is 30.
			nIndex = 30;
			strName = new string[30];
		}
	}


	public class T_UNIT_INDEX_LIST : System.Collections.CollectionBase
	{
		public int Add(T_UNIT_INDEX value)
		{
			return List.Add(value);
		}

		public int IndexOf(T_UNIT_INDEX value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, T_UNIT_INDEX value)
		{
			List.Insert(index, value);
		}

		public void Remove(T_UNIT_INDEX value)
		{
			List.Remove(value);
		}

		public bool Contains(T_UNIT_INDEX value)
		{
			return List.Contains(value);
		}

		public T_UNIT_INDEX this[int index]
		{
			set { List[index] = value; }
			// The getter casts the stored object, so an element of any other type raises an
			// InvalidCastException here.
			get { return (T_UNIT_INDEX) List[index]; }
		}
	}


	public class T_UNIT_CONVERT_LIST : System.Collections.CollectionBase
	{
		public int Add(T_UNIT_CONVERT value)
		{
			return List.Add(value);
		}

		public int IndexOf(T_UNIT_CONVERT value)
		{
			return List.IndexOf(value);
		}

		public void Insert(int index, T_UNIT_CONVERT value)
		{
			List.Insert(index, value);
		}

		public void Remove(T_UNIT_CONVERT value)
		{
			List.Remove(value);
		}

		public bool Contains(T_UNIT_CONVERT value)
		{
			return List.Contains(value);
		}

		public T_UNIT_CONVERT this[int index]
		{
			set { List[index] = value; }
			// The getter casts the stored object, so an element of any other type raises an
			// InvalidCastException here.
			get { return (T_UNIT_CONVERT) List[index]; }
		}
	}
}
