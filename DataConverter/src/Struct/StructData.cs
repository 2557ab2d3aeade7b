using System;
using NORBEVIA.DB.Core;
using NORBEVIA.DB.Core.Base;
using DBMS.AppDB.DataClass.Parameters;

namespace DataConverter.Struct
{
	///<summary>3차원 점 Data</summary>
	public struct Point3D
	{
		public double X;
		public double Y;
		public double Z;
	}

	// Polygon
	public struct Polygon
	{
		/// <summary>
		/// Vertices in order; nothing here requires the polygon to be closed or the array to be
		/// non-null.
		/// </summary>
		public Point3D[] Points;
	}

	// 층정보
	public struct S_Floor_D
	{		
		/// <summary>
		/// Per-floor data, looked up through S_Floor_K, so basement floors use the shifted keys.
		/// </summary>
		public string StoryName;
		public double StoryLevel;
		/// <summary>
		/// true means the floor is independent; false means it shares a forced diaphragm.
		/// </summary>
		public bool FloorDiaphragm; //True이면 독립 False이면 강제공유 다이아프레무
		// 풍하중 자동산정 저장
		public double WindWidthX;
		public double WindWidthY;
		public double WindCenterX;
		public double WindCenterY;
		// 지진하중 우발편심 입력
		public double SeisEccentX;
		public double SeisEccentY;
	}

	public struct S_ProjectInfo_D
	{
		public string ProjectName; 	// Project 명
		public string Revision;		// Revision 정보
		public string UserName; 	// User 명
		public string EMail; 		// E-Mail 정보
		public string Address; 		// Address 정보
		public string Telephone; 	// Telephone 번호
		public string Fax; 			// Fax 번호
		public string Client; 		// Client 정보
		public string JobTitle; 	// Job Title
		public string Comments; 	// 주석 정보
	};

	/// <summary>
	/// Slab rebar layout; MeshedSlab refers to it through SlabRebarKey.
	/// </summary>
	public struct S_SlabRebar_D
	{
		/// <summary> 피복고리 </summary>
		public double CoverDepth;
		/// <summary> 스래브 Section Display 색 </summary>
		public int RGBColor;

		/// <summary>단위기본철근 직경 </summary>
		public uint Diameter_Basic;
		/// <summary>단위기본추가철근 직경 </summary>
		public uint Diameter_Add1;
		/// <summary>단위연단추가철근 직경 </summary>
		public uint Diameter_Add2;
		/// <summary>기본철근 배근 간격 </summary>
		public double Spacing_Basic;
		/// <summary>추가철근 간격 1</summary>
		public double Spacing_Add1;
		/// <summary>추가철근 간격 2</summary>
		public double Spacing_Add2;
	}

	// 설계재료 Data 2
	public struct S_MATD_ALL
	{
		/// <summary>
		/// One material definition is identified by its code and the material name within that
		/// code.
		/// </summary>
		public string CodeName;
		public string CodeMatlName;
		public S_MATL_ANALYSIS Analysis;
		public S_MATL_DESIGN Design;
	};
	
	public struct S_MATL_ANALYSIS
	{
		/// <summary>
		/// Elastic modulus in Pa (N/m²); the _y and _z fields below apply to orthotropic use.
		/// </summary>
		public double Elast;  // (Pa, N/m²)
		public double Poisson;
		public double Thermal;
		public double Density;
		public double MassDensity;
		// 직교이방성
		public double Elast_y;  // (Pa, N/m²)
		public double Poisson_y;
		public double Thermal_y;
		public double Elast_z;
		public double Poisson_z;
		public double Thermal_z;
		public double ShearModulus;
		public double ShearModulus_y;
		public double ShearModulus_z;
		/// <summary>
		/// Chooses between the isotropic and orthotropic values.
		/// </summary>
		public int nIsoOrtho;
	};

	public struct S_MATL_DESIGN
	{
		/// <summary>
		/// The S_ prefix marks steel properties and C_ marks concrete properties.
		/// </summary>
		public double S_Fu;
		public double S_Fy1;
		public double S_Fy2;
		public double S_Fy3;
		public double S_Fy4;
		public double S_Aft;
		public double S_Fy;
		public double S_Afv;
		public double C_fc;
		public double C_fci;
	};

	// 설계재료 Data
	public struct S_DesignMaterial_D
	{
		public string Type;
		public string Name;
		/// <summary>
		/// The two material data sets are kept side by side; bChangeSteel and the rebar names
		/// accompany them.
		/// </summary>
		public S_MATD_ALL Data1;
		public S_MATD_ALL Data2;
		public bool bChangeSteel;
		public string MainRebarMatlName;
		public string SubRebarMatlName;
	}

	public struct S_DesignCode_D
	{
		public string DesignRCCode;
		public string DesignSteelCode;
		public string DesignSRCCode;
		public string DesignFootingCode;
		public string RebarMaterialCode;
		/// <summary>
		/// These arrays may be null when no rebar list is stored.
		/// </summary>
		public S_REBARMATL_D[] RebarMatlList;
		public S_REBAR_D[] RebarList;
	}

	public struct S_FloorCommon_D
	{
		/// <summary>
		/// Ground surface elevation shared by all floors.
		/// </summary>
		public double GroundLevel; // 지표면 고도
	}

	public struct S_RcDesignBrace_D
	{
		/// <summary> 코너 철근 </summary>
		public S_REBAR_NUMBERTYPE_D CornerBar;
		/// <summary> 중간 철근(장축) </summary>
		public S_REBAR_NUMBERTYPE_D MidMajorAxisBar;
		/// <summary> 중간 철근(단축) </summary>
		public S_REBAR_NUMBERTYPE_D MidMinorAxisBar;
		/// <summary> 늑근(STTP) </summary>
		public S_REBAR_SPACETYPE_D MajorStirrupBar;
		/// <summary> 늑근(STSP) </summary>
		public S_REBAR_SPACETYPE_D MinorStirrupBar;
		/// <summary> 필요 코너 철근길이 </summary>
		public double ReqCornerAs;
		/// <summary> 필요 중간 철근 장축 길이 </summary>
		public double ReqMajorAxisAs;
		/// <summary> 필요 중간 철근 단축 길이 </summary>
		public double ReqMinorAxisAs;
		/// <summary> 필요 늑근 길이 </summary>
		public double ReqStirrupAs;
		/// <summary> 피복 높이 </summary>
		public double Covering;
	}

	//슬래브하중
	public struct S_FloorLoadBoundary_D
	{
		/// <summary>
		/// Boundary nodes of the load zone; for one-way zones DirX and DirY give the span
		/// direction.
		/// </summary>
		public S_Node_K[] NodeKeys;
		public bool IsOneWay;
		public double DirX;
		public double DirY;
	}

	// 벽체부재 Data
	public struct S_WallMember_D
	{
		public string Name;
		public string MemberType;
		/// <summary>
		/// Element keys that make up the wall; the member itself has no geometry of its own.
		/// </summary>
		public S_Element_K[] ElementKeys; // 벽체 Element index 모음
	}

	public struct S_BeamMember_D
	{
		public string MemberType;
		public S_Element_K[] ElementKeys; // 범 Element index 모음
		public bool IsSecondarySeismic;
	}

	public struct S_ColumnMember_D
	{
		public string MemberType;
		public S_Element_K[] ElementKeys; // 칼럼 Element index 모음
		public bool IsSecondarySeismic;
	}

	// 브레이스부재 Data
	public struct S_BraceMember_D
	{
		public string MemberType;
		public S_Element_K[] ElementKeys; // 브레이스 Element index 모음
	}

	///<summary>슬래브메시 부재 Data</summary>
	public struct S_SlabMember_D
	{
		/// <summary>슬래브메시 부재Key</summary>
		public int Key;
		/// <summary>층 Key</summary>
		public int StoryKey;
		/// <summary>슬래브메시 재질Key</summary>
		public int MaterialKey;
		/// <summary>슬래브메시 부재명</summary>
		public string Name;
		/// <summary>슬래브메시 두께</summary>
		public double Thickness;
		///<summary>단변 방향 벡터 X성분</summary>
		public double MainDirectionVector_X;
		///<summary>단변 방향 벡터 Y성분</summary>
		public double MainDirectionVector_Y;
		///<summary>장변 방향 벡터 X성분</summary>
		public double SubDirectionVector_X;
		///<summary>장변 방향 벡터 Y성분</summary>
		public double SubDirectionVector_Y;
		///<summary>여러개의 SlabOpeningKey 배열</summary>
		public int[] SlabOpeningKeyList;
		///<summary>다각형 배열</summary>
		public Polygon[] BoundaryPolygonList;
	}

	///<summary>슬래브 개구부 Data</summary>
	public struct S_SlabOpening_D
	{
		///<summary>여러개의 경계점 배열</summary>
		public Point3D[] Boundary;
		///<summary>층 Key</summary>
		public int StoryKey;
	}

	///<summary>슬래브 메시 Data</summary>
	public struct S_MeshedSlab_D
	{
		///<summary>슬래브 부재 Key</summary>
		public int SlabKey;
		///<summary>슬래브철근배치(Rebar) Key</summary>
		public int SlabRebarKey;
		///<summary>슬래브 다각형(Polygon) (Outter) 좌표</summary>
		public Point3D[] BoundaryPolygon;
		///<summary>슬래브 개구부 다각형(Polygon) (In)좌표</summary>
		public Polygon[] InnerPolygonList;
		///<summary> 슬래브 철근 방향 </summary>
		public int Direction;
		///<summary> 슬래브 철근 위치 </summary>
		public int Location;
	}

	///<summary>부재 두께 Data</summary>
	public struct S_Thickness_D
	{
		/// <summary>
		/// Element thickness: ThickIn and ThickOut in S_THIK_VALUE, chosen according to ThickType.
		/// </summary>
		public int nType;
		public S_THIK_VALUE	 Value;
	}

	public struct S_THIK_VALUE
	{
		public int ThickType;
		public double ThickIn;
		public double ThickOut;
	}
	public struct S_THIK_STIFFENED
	{
		/// <summary>
		/// Stiffened plate thickness; the yz and xz sets describe the ribs in each direction.
		/// </summary>
		public int nType;
		public string DBName;
		public double dPlateThik;
		public double dWeightThik;
		public int nRibPosition;
		public S_THIK_STIFFENED_VALUE yzValue;
		public S_THIK_STIFFENED_VALUE xzValue;
		public S_THIK_STIFFENED_SECT yzSect;
		public S_THIK_STIFFENED_SECT xzSect;
	}
	public struct S_THIK_STIFFENED_VALUE
	{
		public string Shape;
		public double ThickIn;
		public double ThickOut;
		public double Hu;
		public double Hl;
	}
	public struct S_THIK_STIFFENED_SECT
	{
		public bool bRibAttached;
		public string Shape;
		public string SName;
		public double Dist;
		/// <summary>
		/// Dimension array whose length depends on Shape.
		/// </summary>
		public double [] Size;
		public double PeriIn;
		public double PeriOut;
		public S_SECT_STIFFNESS Stiffness;
	}
	public struct S_SECT_STIFFNESS
	{
		/// <summary>
		/// Section stiffness values together with the dx/dy pairs for four stress points.
		/// </summary>
		public double Area;
		public double Asy;
		public double Asz;
		public double Rxx;
		public double Ryy;
		public double Rzz;
		public double Cyp;
		public double Cym;
		public double Czp;
		public double Czm;
		public double Qyb;
		public double Qzb;
		public double WArea;
		public double dx1;
		public double dy1;
		public double dx2;
		public double dy2;
		public double dx3;
		public double dy3;
		public double dx4;
		public double dy4;
	}
	public struct S_SECT_DESIGN
	{
		public double YBar;
		public double ZBar;
		public double Syy;
		public double Szz;
		public double Zyy;
		public double Zzz;
		public double Roy;
		public double Roz;
		public double Cwp;
		public double TanA;
		public double Rop;
		public double XO;
		public double RO;
		public double Beta;
	}
}
