/*
 * Keeps the full set of stair drawing parameters for one CAD style and turns them to and from a
 * text key. GetXPropData joins fifty values, each prefixed with '!', and NextXPropGroupName puts
 * them after a "STAIR_{shape}_{number}_" prefix. SetXPropData reads them back from the pieces of
 * such a key by fixed index, so the write order and the read indices must stay aligned. SaveData
 * and LoadData keep stored copies in a dictionary keyed by that text, switching the modify-mode
 * flag and name as they go. Layer and text-style names hold "-" until their getter first reads
 * them, when a default from ParaManager replaces it.
 */
namespace DBMS.AppDB.DataClass.Parameters
{
	using System;
	using System.Drawing;
	using System.Collections;

	#region StairStyleInCad

    #region 변수

    /// <summary>
    /// StairStyleInCad 도면계수 클래스
    /// <para>최종 수정일 : 2013-06-28</para>
    /// </summary>
    public class StairStyleInCad : ICadDrawingStyle
    {
        // Member variables --------------------------------------

		// I/F
		private int				m_iXPropGroupNum;
		/// <summary>
		/// True while a stored style is being edited. LoadData sets it and SaveData clears it, and
		/// clearing it through CurrentModifyMode also empties m_strCurrentModifyName.
		/// </summary>
		private bool			m_bCurrentModifyMode;
		private string			m_strCurrentModifyName;

		/// <summary>
		/// Key last passed to SaveData or LoadData. CurrentXPropGroupNameReflectedNewInsertPos
		/// parses it, so it must hold a full key before that property is read.
		/// </summary>
		private string			m_strCurrentXPropGroupName;

		// 다이얼로그 종료 시, 선택된 계단이 A타입인지 B타입인지
		private bool			m_bSelectedStairIsA			= false;

		// Page_Setting
		private System.Drawing.Point	m_pntDialogLocation	= System.Drawing.Point.Empty;

		// Page_Global
		private int				m_iStairShape				= 0;
		/// <summary>
		/// "-" marks a name not yet chosen, and the StairLayerName getter swaps it for a default on
		/// first read. GetXPropData and SetData copy the raw field instead, so a "-" can still be
		/// written into a key.
		/// </summary>
		private string			m_strStairLayerName			= "-";

		// Page_Cad
		private string			m_strSymbolLayerName		= "-";
		private string			m_strRebarLayerName			= "-";
		private string			m_strTextLayerName			= "-";
		private string			m_strTextStyleName			= "-";
		private double			m_dTextHeight				= 2;

		// Page_Plan
		private int				m_iStairPosType				= 0;
		private int				m_iDrawMethod				= 0;
		private int				m_iStairDirIndex			= 0;
		/// <summary>
		/// These dimensions, like TextHeight and the scales, go into the key through
		/// double.ToString and come back through double.Parse, both under the current culture.
		/// </summary>
		private double			m_dBaseWidth_A				= 1200;
		private double			m_dBaseWidth_B				= 1200;
		private double			m_dBaseWidth_B2				= 1200;
		private double			m_dBaseWidth_SectA			= 1200;
		private double			m_dBaseWidth_SectB			= 1200;
		private double			m_dStairWidth				= 1200;
		private double			m_dStairLength				= 4490;
		private int				m_iSideOfLine				= 0;
		private int				m_iStepNum_A				= 8;
		private int				m_iStepNum_B				= 8;
		private double			m_dStartPos_A				= 100;
		private double			m_dStartPos_B				= 100;
		private double			m_dStepWidth				= 270;
		private double			m_dRotateAngle				= 0.0;
		private double			m_dCenterWidth				= 150;
		
		// Page_Sect
		private int				m_iStairConstType			= 0;
		private double			m_dStairHeight				= 3000;
		private double			m_dStepHeight				= 200;
		private double			m_dStepThick				= 150;
		private double			m_dBaseThick				= 150;

		// Page_Rebar
		private bool			m_bDrawSectRebar			= true;
		/// <summary>
		/// Rebar specs are free text copied into the key as they are. Nothing escapes a '!' inside
		/// them, so such a sign would become an extra separator in the '!'-joined key.
		/// </summary>
		private string			m_strBaseMainRebarA			= "#10@200";
		private string			m_strBaseMainRebarB			= "#10@200";
		private string			m_strBaseSubRebarA			= "#10@200";
		private string			m_strBaseSubRebarB			= "#10@200";
		private string			m_strTopMainRebar			= "#10@200";
		private string			m_strTopSubRebar			= "#10@200";
		private string			m_strBotMainRebar			= "#10@200";
		private string			m_strBotSubRebar			= "#10@200";
		private string			m_strStepMainRebar			= "2-#12";
		private string			m_strStepSubRebar			= "1-#10";
		private string			m_strBottomRebar			= "#10@200";
		private string			m_strStirrupRebar			= "#10@200";
		private string			m_strAssistRebar			= "1-#10";

		// Page_Utility
		private bool			m_bDrawOutline				= true;
		private bool			m_bContinuousInsert			= false;
		/// <summary>
		/// Insertion point. CurrentXPropGroupNameReflectedNewInsertPos carries only these two
		/// values over into a rebuilt key.
		/// </summary>
		private double			m_dInsertPosX				= 0.0;
		private double			m_dInsertPosY				= 0.0;
		private double			m_dScalePlan				= 100.0;
		private double			m_dScaleSect				= 100.0;

		// XProp Data List ------------------------------------
		private T_StairStyleData_List	dataList = new T_StairStyleData_List();


        #endregion


        // Constructor / Destructor ------------------------------
		#region Constructor / Destructor

		/// <summary>생성자</summary>
		public StairStyleInCad()
		{
			// Starts the group counter at a random value from 0 to 99999. NextXPropGroupName
			// raises it by one before each use.
			m_iXPropGroupNum = new System.Random().Next(100000);
		}

        #endregion

        // Properties --
        #region Properties


		/// <summary>계단형식명을 반환함</summary>
		public string StairShapeName
		{
			get
			{
				// 0 and 1 select the first two names, and any other value, negative ones included,
				// gives SECTION. GetStairShape maps these names back to numbers.
				if(m_iStairShape == 0)
					return "STRAIGHT";		// 직선형
				else if(m_iStairShape == 1)
					return "FOLDING";		// 꺾음형
				else
					return "SECTION";		// 단면형
			}
		}

		/// <summary>다음의 XProp 그룹명을 반환함</summary>
		public string NextXPropGroupName
		{
			get
			{
				// Each read raises the counter, so two reads give two different numbers. For
				// example, with the counter at 41 and shape 0 the key begins
				// "STAIR_STRAIGHT_42_!0!-!", because GetXPropData starts every value with '!'.
				string strGroupName = string.Format("STAIR_{0}_{1}_{2}",
					StairShapeName, ++m_iXPropGroupNum, GetXPropData());

				return strGroupName;
			}
		}

		/// <summary>현재 XProp 그룹명을 반환함</summary>
		public string CurrentXPropGroupName
		{
			get { return m_strCurrentXPropGroupName; }
		}

		/// <summary>현재 수정 모드 여부</summary>
		public bool CurrentModifyMode
		{
			get { return m_bCurrentModifyMode; }
			set
			{
				// Turning the mode off also drops the stored modify name, while turning it on
				// leaves the name as set through CurrentModifyName.
				m_bCurrentModifyMode = value;
				if(!m_bCurrentModifyMode)
					m_strCurrentModifyName = string.Empty;
			}
		}

		/// <summary>수정중인 XProp 그룹명 (XProp값을 수정하기 위해 필요함)</summary>
		public string CurrentModifyName
		{
			get { return m_strCurrentModifyName; }
			set { m_strCurrentModifyName = value; }
		}

		/// <summary>
		/// CurrentXPropGroupName에서 삽입점 X,Y값만 m_dInsertPosX, m_dInsertPosY로 수정한 XProp 그룹명을 반환함
		/// <para>XProp에 저장하기 모드 전에, 삽입점을 재계산해서 XPropName을 미리 만들기 위한 기능임</para>
		/// </summary>
		public string CurrentXPropGroupNameReflectedNewInsertPos
		{
			get
			{
				// 주의 : this.SetXPropData() 함수를 사용하면 this 값이 바뀌니까, 다른 인스턴스에 저장하고 수행해야 함
				StairStyleInCad targetData = new StairStyleInCad();
				SetXPropData(CurrentXPropGroupName, targetData);
				targetData.m_dInsertPosX = m_dInsertPosX;
				targetData.m_dInsertPosY = m_dInsertPosY;
				// The first piece of the split key holds the prefix, e.g. "STAIR_STRAIGHT_42_".
				// Splitting that on '_' gives STAIR, STRAIGHT, 42 and an empty piece, so index 2
				// keeps the existing group number and no new one is taken from the counter.
				string strGroupNum = XPropNameInfo.Split(CurrentXPropGroupName)[0].Split('_')[2];
				// The shape name comes from this instance. The remaining values are the parsed
				// ones, with only the insertion point replaced.
				string xpropGroupName = string.Format("STAIR_{0}_{1}_{2}",
					StairShapeName, strGroupNum, targetData.GetXPropData());

				// ConvertToValidData is applied to the rebuilt name before it is returned, a step
				// NextXPropGroupName does not take.
				return XPropNameInfo.ConvertToValidData(xpropGroupName);
			}
		}

		/// <summary>선택된 계단이 A타입인지 B타입인지
		/// <para>다이얼로그 종료 후에 적당한 계단 타입을 사용할 수 있도록</para></summary>
		public bool SelectedStairIsA
		{
			get { return m_bSelectedStairIsA; }
			set { m_bSelectedStairIsA = value; }
		}

		/// <summary>다이얼로그 위치</summary>
		public System.Drawing.Point DialogLocation
		{
			get { return m_pntDialogLocation; }
			set { m_pntDialogLocation = value; }
		}

		/// <summary>계단 형식(직선형/꺾음형/단면형)</summary>
		public int StairShape
		{
			get { return m_iStairShape; }
			set { m_iStairShape = value; }
		}

		/// <summary>계단부 레이어 명</summary>
		public string StairLayerName
		{
			get
			{ // Default Value
				// The default is read from ParaManager's plan line-layer list at index 15 and
				// stored in the field, so later reads return it without another lookup. Setting
				// "-" again restores the lookup.
				if(m_strStairLayerName == "-")
					m_strStairLayerName = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[15].Name;

				return m_strStairLayerName;
			}
			set { m_strStairLayerName = value; }
		}

		/// <summary>단면 기호 레이어 명</summary>
		public string SymbolLayerName
		{
			get
			{ // Default Value
				// Same lazy default as StairLayerName, taken from the plan line-layer list at
				// index 2.
				if(m_strSymbolLayerName == "-")
					m_strSymbolLayerName = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[2].Name;

				return m_strSymbolLayerName;
			}
			set { m_strSymbolLayerName = value; }
		}

		/// <summary>배근 레이어 명</summary>
		public string RebarLayerName
		{
			get
			{ // Default Value
				// Same lazy default, taken from the plan line-layer list at index 12.
				if(m_strRebarLayerName == "-")
					m_strRebarLayerName = DBMS.AppDB.DataClass.ParaManager.Instance.LineLayerStyle_Plan[12].Name;

				return m_strRebarLayerName;
			}
			set { m_strRebarLayerName = value; }
		}

		/// <summary>문자 레이어 명</summary>
		public string TextLayerName
		{
			get
			{ // Default Value
				// Same lazy default, taken from the plan text-layer list at index 25.
				if(m_strTextLayerName == "-")
					m_strTextLayerName = DBMS.AppDB.DataClass.ParaManager.Instance.TextLayerStyle_Plan[25].Name;

				return m_strTextLayerName;
			}
			set { m_strTextLayerName = value; }
		}

		/// <summary>문자 문자스타일 명</summary>
		public string TextStyleName
		{
			get
			{ // Default Value
				// Same lazy default, taken from the plan text-style list at index 17.
				if(m_strTextStyleName == "-")
					m_strTextStyleName = DBMS.AppDB.DataClass.ParaManager.Instance.TextStyle_Plan[17].Name;

				return m_strTextStyleName;
			}
			set { m_strTextStyleName = value; }
		}

		/// <summary>문자 높이</summary>
		public double TextHeight
		{
			get { return m_dTextHeight; }
			set { m_dTextHeight = value; }
		}

		/// <summary>계단 위치 방식(문자-최소 1 / 문자-최소 2)</summary>
		public int StairPosType
		{
			get { return m_iStairPosType; }
			set { m_iStairPosType = value; }
		}

		/// <summary>도화 방식 (연속 / 개별)</summary>
		public int DrawMethod
		{
			get { return m_iDrawMethod; }
			set { m_iDrawMethod = value; }
		}

		/// <summary>계단 방향</summary>
		public int StairDirIndex
		{
			get { return m_iStairDirIndex; }
			set { m_iStairDirIndex = value; }
		}

		/// <summary>계단폭 A</summary>
		public double BaseWidth_A
		{
			get { return m_dBaseWidth_A; }
			set { m_dBaseWidth_A = value; }
		}

		/// <summary>계단폭 B</summary>
		public double BaseWidth_B
		{
			get { return m_dBaseWidth_B; }
			set { m_dBaseWidth_B = value; }
		}

		/// <summary>계단폭 B2</summary>
		public double BaseWidth_B2
		{
			get { return m_dBaseWidth_B2; }
			set { m_dBaseWidth_B2 = value; }
		}

		/// <summary>계단폭 A 단면</summary>
		public double BaseWidth_SectA
		{
			get { return m_dBaseWidth_SectA; }
			set { m_dBaseWidth_SectA = value; }
		}

		/// <summary>계단폭 B 단면</summary>
		public double BaseWidth_SectB
		{
			get { return m_dBaseWidth_SectB; }
			set { m_dBaseWidth_SectB = value; }
		}

		/// <summary>계단 길이</summary>
		public double StairLength
		{
			get { return m_dStairLength; }
			set { m_dStairLength = value; }
		}

		/// <summary>계단의 폭</summary>
		public double StairWidth
		{
			get { return m_dStairWidth; }
			set { m_dStairWidth = value; }
		}
	
		/// <summary>계단의 기준선 위치 (좌측 / 중앙 / 우측)</summary>
		public int SideOfLine
		{
			get { return m_iSideOfLine; }
			set { m_iSideOfLine = value; }
		}

		/// <summary>계단수 A</summary>
		public int StepNum_A
		{
			get { return m_iStepNum_A; }
			set { m_iStepNum_A = value; }
		}

		/// <summary>계단수 B</summary>
		public int StepNum_B
		{
			get { return m_iStepNum_B; }
			set { m_iStepNum_B = value; }
		}

		/// <summary>시작 폭 A</summary>
		public double StartPos_A
		{
			get { return m_dStartPos_A; }
			set { m_dStartPos_A = value; }
		}

		/// <summary>시작 폭 B</summary>
		public double StartPos_B
		{
			get { return m_dStartPos_B; }
			set { m_dStartPos_B = value; }
		}

		/// <summary>계단폭</summary>
		public double StepWidth
		{
			get { return m_dStepWidth; }
			set { m_dStepWidth = value; }
		}

		/// <summary>복공판계단 회전각 (각도)</summary>
		public double RotateAngle
		{
			get { return m_dRotateAngle; }
			set { m_dRotateAngle = value; }
		}

		/// <summary>복공판 중앙 폭</summary>
		public double CenterWidth
		{
			get { return m_dCenterWidth; }
			set { m_dCenterWidth = value; }
		}

		/// <summary>시공종류 (상단 / 하단)</summary>
		public int StairConstType
		{
			get { return m_iStairConstType; }
			set { m_iStairConstType = value; }
		}

		/// <summary>암끼움 높이</summary>
		public double StairHeight
		{
			get { return m_dStairHeight; }
			set { m_dStairHeight = value; }
		}

		/// <summary>계단 높이</summary>
		public double StepHeight
		{
			get { return m_dStepHeight; }
			set { m_dStepHeight = value; }
		}

		/// <summary>계단판 두께</summary>
		public double StepThick
		{
			get { return m_dStepThick; }
			set { m_dStepThick = value; }
		}

		/// <summary>기초판 두께</summary>
		public double BaseThick
		{
			get { return m_dBaseThick; }
			set { m_dBaseThick = value; }
		}

		/// <summary>단면 배근 출력 여부</summary>
		public bool DrawSectRebar
		{
			get { return m_bDrawSectRebar; }
			set { m_bDrawSectRebar = value; }
		}

		/// <summary>기초판 주철근 A</summary>
		public string BaseMainRebarA
		{
			get { return m_strBaseMainRebarA; }
			set { m_strBaseMainRebarA = value; }
		}

		/// <summary>기초판 주철근 B</summary>
		public string BaseMainRebarB
		{
			get { return m_strBaseMainRebarB; }
			set { m_strBaseMainRebarB = value; }
		}

		/// <summary>기초판 부철근 A</summary>
		public string BaseSubRebarA
		{
			get { return m_strBaseSubRebarA; }
			set { m_strBaseSubRebarA = value; }
		}

		/// <summary>기초판 부철근 B</summary>
		public string BaseSubRebarB
		{
			get { return m_strBaseSubRebarB; }
			set { m_strBaseSubRebarB = value; }
		}

		/// <summary>암밑판 주철근 A</summary>
		public string TopMainRebar
		{
			get { return m_strTopMainRebar; }
			set { m_strTopMainRebar = value; }
		}

		/// <summary>암밑판 부철근 A</summary>
		public string TopSubRebar
		{
			get { return m_strTopSubRebar; }
			set { m_strTopSubRebar = value; }
		}

		/// <summary>덮개판 주철근 B</summary>
		public string BotMainRebar
		{
			get { return m_strBotMainRebar; }
			set { m_strBotMainRebar = value; }
		}

		/// <summary>덮개판 부철근 B</summary>
		public string BotSubRebar
		{
			get { return m_strBotSubRebar; }
			set { m_strBotSubRebar = value; }
		}

		/// <summary>계단판 주철근 A, B</summary>
		public string StepMainRebar
		{
			get { return m_strStepMainRebar; }
			set { m_strStepMainRebar = value; }
		}

		/// <summary>계단판 부철근 A, B</summary>
		public string StepSubRebar
		{
			get { return m_strStepSubRebar; }
			set { m_strStepSubRebar = value; }
		}

		/// <summary>하부배력근</summary>
		public string BottomRebar
		{
			get { return m_strBottomRebar; }
			set { m_strBottomRebar = value; }
		}

		/// <summary>전단철근</summary>
		public string StirrupRebar
		{
			get { return m_strStirrupRebar; }
			set { m_strStirrupRebar = value; }
		}

		/// <summary>보조철근</summary>
		public string AssistRebar
		{
			get { return m_strAssistRebar; }
			set { m_strAssistRebar = value; }
		}

		/// <summary>중심 외곽선 도화 여부</summary>
		public bool DrawOutline
		{
			get { return m_bDrawOutline; }
			set { m_bDrawOutline = value; }
		}

		/// <summary>연속 입력 여부</summary>
		public bool ContinuousInsert
		{
			get { return m_bContinuousInsert; }
			set { m_bContinuousInsert = value; }
		}

		/// <summary>도면상 삽입점 X</summary>
		public double InsertPosX
		{
			get { return m_dInsertPosX; }
			set { m_dInsertPosX = value; }
		}

		/// <summary>도면상 삽입점 Y</summary>
		public double InsertPosY
		{
			get { return m_dInsertPosY; }
			set { m_dInsertPosY = value; }
		}

		/// <summary>도면축척</summary>
		public double ScalePlan
		{
			get { return m_dScalePlan; }
			set { m_dScalePlan = value; }
		}

		/// <summary>단면도 축척</summary>
		public double ScaleSect
		{
			get { return m_dScaleSect; }
			set { m_dScaleSect = value; }
		}

        #endregion

        // Methods --
        #region Methods


		/// <summary>멤버변수가 모두 값이 복사된 DataClass 인스턴스를 반환함</summary>
		public StairStyleInCad Clone()
		{
			// A shallow copy: every field is copied, and the clone refers to the same dataList as
			// this instance, so entries added through either one are seen by both.
			return (StairStyleInCad)this.MemberwiseClone();
		}


		/// <summary>Style 파라미터 값으로 계단형식(직선형/꺽음형/단면형) 반환</summary>
		public int GetStairShape(string xpropName)
		{
			// Tests for STRAIGHT before FOLDING and returns 2 for any other text. The test is a
			// case-sensitive substring search over the whole name, not only its prefix.
			if(xpropName.IndexOf("STRAIGHT") >= 0)
				return 0;
			else if(xpropName.IndexOf("FOLDING") >= 0)
				return 1;
			else
				return 2;
		}
		
		/// <summary>Style 파라미터 값 설정</summary>
		public void SetData(StairStyleInCad data)
		{
			// Page_Global --------------------------
			this.m_iStairShape				= data.m_iStairShape;
			// Copies only the style values. The group counter, modify state, current key, A/B
			// selection and dialog location keep this instance's values. A new style field needs a
			// line here as well as in GetXPropData and SetXPropData.
			this.m_strStairLayerName		= data.m_strStairLayerName;

			// Page_CAD -----------------------------
			this.m_strSymbolLayerName		= data.m_strSymbolLayerName;
			this.m_strRebarLayerName		= data.m_strRebarLayerName;
			this.m_strTextLayerName			= data.m_strTextLayerName;
			this.m_strTextStyleName			= data.m_strTextStyleName;
			this.m_dTextHeight				= data.m_dTextHeight;

			// Page_Plan ----------------------------
			this.m_iStairPosType			= data.m_iStairPosType;
			this.m_iDrawMethod				= data.m_iDrawMethod;
			this.m_iStairDirIndex			= data.m_iStairDirIndex;
			this.m_dBaseWidth_A				= data.m_dBaseWidth_A;
			this.m_dBaseWidth_B				= data.m_dBaseWidth_B;
			this.m_dBaseWidth_B2			= data.m_dBaseWidth_B2;
			this.m_dBaseWidth_SectA			= data.m_dBaseWidth_SectA;
			this.m_dBaseWidth_SectB			= data.m_dBaseWidth_SectB;
			this.m_dStairWidth				= data.m_dStairWidth;
			this.m_dStairLength				= data.m_dStairLength;
			this.m_iSideOfLine				= data.m_iSideOfLine;
			this.m_iStepNum_A				= data.m_iStepNum_A;
			this.m_iStepNum_B				= data.m_iStepNum_B;
			this.m_dStartPos_A				= data.m_dStartPos_A;
			this.m_dStartPos_B				= data.m_dStartPos_B;
			this.m_dStepWidth				= data.m_dStepWidth;
			this.m_dRotateAngle				= data.m_dRotateAngle;
			this.m_dCenterWidth				= data.m_dCenterWidth;

			// Page_Sect ----------------------------
			this.m_iStairConstType			= data.m_iStairConstType;
			this.m_dStairHeight				= data.m_dStairHeight;
			this.m_dStepHeight				= data.m_dStepHeight;
			this.m_dStepThick				= data.m_dStepThick;
			this.m_dBaseThick				= data.m_dBaseThick;

			// Page_Rebar ---------------------------
			this.m_bDrawSectRebar			= data.m_bDrawSectRebar;
			this.m_strBaseMainRebarA		= data.m_strBaseMainRebarA;
			this.m_strBaseMainRebarB		= data.m_strBaseMainRebarB;
			this.m_strBaseSubRebarA			= data.m_strBaseSubRebarA;
			this.m_strBaseSubRebarB			= data.m_strBaseSubRebarB;
			this.m_strTopMainRebar			= data.m_strTopMainRebar;
			this.m_strTopSubRebar			= data.m_strTopSubRebar;
			this.m_strBotMainRebar			= data.m_strBotMainRebar;
			this.m_strBotSubRebar			= data.m_strBotSubRebar;
			this.m_strStepMainRebar			= data.m_strStepMainRebar;
			this.m_strStepSubRebar			= data.m_strStepSubRebar;
			this.m_strBottomRebar			= data.m_strBottomRebar;
			this.m_strStirrupRebar			= data.m_strStirrupRebar;
			this.m_strAssistRebar			= data.m_strAssistRebar;

			// Page_Utility -------------------------
			this.m_bDrawOutline				= data.m_bDrawOutline;
			this.m_bContinuousInsert		= data.m_bContinuousInsert;
			this.m_dInsertPosX				= data.m_dInsertPosX;
			this.m_dInsertPosY				= data.m_dInsertPosY;
			this.m_dScalePlan				= data.m_dScalePlan;
			this.m_dScaleSect				= data.m_dScaleSect;
		}

		/// <summary>XProp 데이터에 저장된 Style 파라미터 값 설정</summary>
		public void SaveData(string strID)
		{
			// 수정모드 해제
			m_bCurrentModifyMode		= false;
			m_strCurrentModifyName		= string.Empty;

			// The key becomes the current group name whether or not it is already stored.
			m_strCurrentXPropGroupName	= strID;

			// An existing key is not overwritten; instead this instance takes the stored values
			// through LoadData. LoadData calls SaveData only for a key that is absent, so the two
			// methods cannot loop.
			if(dataList.Contains(strID) == true)
			{  // 기존 스타일 존재할 경우 스타일 재적용
				LoadData(strID);

				// 수정모드 해제
				m_bCurrentModifyMode		= false;
				// LoadData has just turned modify mode on, so it is cleared again to end in
				// SaveData's state.
				m_strCurrentModifyName		= string.Empty;

				return;
			}

			// 새로운 스타일 ID
			StairStyleData newData = new StairStyleData();
			{
				// A clone is stored so that later edits to this instance do not change the saved
				// entry.
				newData.stairStyle = this.Clone();
			}

			// T_StairStyleData_List.Add removes any entry with the same key before adding, so a
			// duplicate key replaces the old entry.
			dataList.Add(strID, newData);
		}

		/// <summary>리스트에 저장된 Style 파라미터 값 설정</summary>
		public void LoadData(string strID)
		{
			// 수정모드 ON
			m_bCurrentModifyMode		= true;
			m_strCurrentModifyName		= strID;

			m_strCurrentXPropGroupName	= strID;

			// An unknown key is treated as a full encoded style. It is parsed into this instance,
			// which throws on a malformed key, and then stored through SaveData.
			if(dataList.Contains(strID) == false)
			{  // 스타일 XProp 생성해줘야 함
				SetXPropData(strID);

				// SaveData finds no entry, adds a clone and clears modify mode, which the next two
				// lines turn back on.
				SaveData(strID);

				// 수정모드 ON
				m_bCurrentModifyMode		= true;
				m_strCurrentModifyName		= strID;

				return;
			}

			// Copies from a clone of the stored entry. SetData leaves the counter, key and modify
			// state set above untouched.
			StairStyleInCad style = dataList[strID].stairStyle.Clone();
			{
				SetData(style);

			}
		}
		
		// 상하단부구분
		public void LoadData2(string strID)
		{
			// Reads only a subset from a full key, at the same indices SetXPropData uses:
			// direction, widths A, B and B2, stair length, baseline side, step counts, start
			// positions and step width. Every other field, including the section widths and stair
			// width, keeps its value, and the dictionary is not touched.
			string[] HConInfo = XPropNameInfo.Split(strID);

			m_iStairDirIndex		= int.Parse(HConInfo[10]);
			m_dBaseWidth_A			= double.Parse(HConInfo[11]);
			m_dBaseWidth_B			= double.Parse(HConInfo[12]);
			m_dBaseWidth_B2			= double.Parse(HConInfo[13]);
			m_dStairLength			= double.Parse(HConInfo[17]);
			m_iSideOfLine			= int.Parse(HConInfo[18]);
			m_iStepNum_A			= int.Parse(HConInfo[19]);
			m_iStepNum_B			= int.Parse(HConInfo[20]);
			m_dStartPos_A			= double.Parse(HConInfo[21]);
			m_dStartPos_B			= double.Parse(HConInfo[22]);
			m_dStepWidth			= double.Parse(HConInfo[23]);
		}

		/// <summary>XProp 이름에 들어갈 수 있도록 각각의 값을 저장함</summary>
		private string GetXPropData()
		{
			// The order of these Add calls fixes the key layout. The first value becomes piece 1
			// in SetXPropData, and the fiftieth, m_dScaleSect, becomes piece 50.
			ArrayList aryTemp = new ArrayList();

			// Page_Global --------------------------
			aryTemp.Add(m_iStairShape);
			aryTemp.Add(m_strStairLayerName);

			// Page_CAD -----------------------------
			aryTemp.Add(m_strSymbolLayerName);
			aryTemp.Add(m_strRebarLayerName);
			aryTemp.Add(m_strTextLayerName);
			aryTemp.Add(m_strTextStyleName);
			aryTemp.Add(m_dTextHeight);

			// Page_Plan ----------------------------
			aryTemp.Add(m_iStairPosType);
			aryTemp.Add(m_iDrawMethod);
			aryTemp.Add(m_iStairDirIndex);
			aryTemp.Add(m_dBaseWidth_A);
			aryTemp.Add(m_dBaseWidth_B);
			aryTemp.Add(m_dBaseWidth_B2);
			aryTemp.Add(m_dBaseWidth_SectA);
			aryTemp.Add(m_dBaseWidth_SectB);
			aryTemp.Add(m_dStairWidth);
			aryTemp.Add(m_dStairLength);
			aryTemp.Add(m_iSideOfLine);
			aryTemp.Add(m_iStepNum_A);
			aryTemp.Add(m_iStepNum_B);
			aryTemp.Add(m_dStartPos_A);
			aryTemp.Add(m_dStartPos_B);
			aryTemp.Add(m_dStepWidth);
			aryTemp.Add(m_dRotateAngle);
			aryTemp.Add(m_dCenterWidth);

			// Page_Sect ----------------------------
			aryTemp.Add(m_iStairConstType);
			aryTemp.Add(m_dStairHeight);
			aryTemp.Add(m_dStepHeight);
			aryTemp.Add(m_dStepThick);
			aryTemp.Add(m_dBaseThick);

			// Page_Rebar ---------------------------
			aryTemp.Add(m_bDrawSectRebar);
			aryTemp.Add(m_strBaseMainRebarA);
			aryTemp.Add(m_strBaseMainRebarB);
			aryTemp.Add(m_strBaseSubRebarA);
			aryTemp.Add(m_strBaseSubRebarB);
			aryTemp.Add(m_strTopMainRebar);
			aryTemp.Add(m_strTopSubRebar);
			aryTemp.Add(m_strBotMainRebar);
			aryTemp.Add(m_strBotSubRebar);
			aryTemp.Add(m_strStepMainRebar);
			aryTemp.Add(m_strStepSubRebar);
			aryTemp.Add(m_strBottomRebar);
			aryTemp.Add(m_strStirrupRebar);
			aryTemp.Add(m_strAssistRebar);

			// Page_Utility -------------------------
			aryTemp.Add(m_bDrawOutline);
			aryTemp.Add(m_bContinuousInsert);
			aryTemp.Add(m_dInsertPosX);
			aryTemp.Add(m_dInsertPosY);
			aryTemp.Add(m_dScalePlan);
			aryTemp.Add(m_dScaleSect);

			//------------------------------------------------
			string value = string.Empty;
			// Each value is turned to text with ToString, so every string field must be non-null
			// here. Booleans come out as "True" or "False", which bool.Parse reads back. With
			// default values the text begins "!0!-!-!-!-!-!2!0!0!0!1200".
			foreach(object item in aryTemp)
				value += (@"!" + item.ToString());

			return value;
		}

		/// <summary>XProp 설정값 StairStyle 클래스에 설정</summary>
		private void SetXPropData(string xpropData, StairStyleInCad data)
		{
			// Expects at least 51 pieces, with piece 0 ahead of the values. A missing piece throws
			// IndexOutOfRangeException, and a non-numeric or non-boolean piece throws
			// FormatException from the Parse calls, leaving the target partly updated.
			string[] infos = XPropNameInfo.Split(xpropData);		// STAIR 정보

			// Page_Global --------------------------
			data.m_iStairShape				= int.Parse(infos[1]);
			data.m_strStairLayerName		= infos[2];

			// Page_CAD -----------------------------
			data.m_strSymbolLayerName		= infos[3];
			data.m_strRebarLayerName		= infos[4];
			data.m_strTextLayerName			= infos[5];
			data.m_strTextStyleName			= infos[6];
			data.m_dTextHeight				= double.Parse(infos[7]);

			// Page_Plan ----------------------------
			data.m_iStairPosType			= int.Parse(infos[8]);
			data.m_iDrawMethod				= int.Parse(infos[9]);
			data.m_iStairDirIndex			= int.Parse(infos[10]);
			data.m_dBaseWidth_A				= double.Parse(infos[11]);
			data.m_dBaseWidth_B				= double.Parse(infos[12]);
			data.m_dBaseWidth_B2			= double.Parse(infos[13]);
			data.m_dBaseWidth_SectA			= double.Parse(infos[14]);
			data.m_dBaseWidth_SectB			= double.Parse(infos[15]);
			data.m_dStairWidth				= double.Parse(infos[16]);
			data.m_dStairLength				= double.Parse(infos[17]);
			data.m_iSideOfLine				= int.Parse(infos[18]);
			data.m_iStepNum_A				= int.Parse(infos[19]);
			data.m_iStepNum_B				= int.Parse(infos[20]);
			data.m_dStartPos_A				= double.Parse(infos[21]);
			data.m_dStartPos_B				= double.Parse(infos[22]);
			data.m_dStepWidth				= double.Parse(infos[23]);
			data.m_dRotateAngle				= double.Parse(infos[24]);
			data.m_dCenterWidth				= double.Parse(infos[25]);

			// Page_Sect ----------------------------
			data.m_iStairConstType			= int.Parse(infos[26]);
			data.m_dStairHeight				= double.Parse(infos[27]);
			data.m_dStepHeight				= double.Parse(infos[28]);
			data.m_dStepThick				= double.Parse(infos[29]);
			data.m_dBaseThick				= double.Parse(infos[30]);

			// Page_Rebar ---------------------------
			data.m_bDrawSectRebar			= bool.Parse(infos[31]);
			// Rebar strings are taken as they are, with no check of their format.
			data.m_strBaseMainRebarA		= infos[32];
			data.m_strBaseMainRebarB		= infos[33];
			data.m_strBaseSubRebarA			= infos[34];
			data.m_strBaseSubRebarB			= infos[35];
			data.m_strTopMainRebar			= infos[36];
			data.m_strTopSubRebar			= infos[37];
			data.m_strBotMainRebar			= infos[38];
			data.m_strBotSubRebar			= infos[39];
			data.m_strStepMainRebar			= infos[40];
			data.m_strStepSubRebar			= infos[41];
			data.m_strBottomRebar			= infos[42];
			data.m_strStirrupRebar			= infos[43];
			data.m_strAssistRebar			= infos[44];

			// Page_Utility -------------------------
			data.m_bDrawOutline				= bool.Parse(infos[45]);
			data.m_bContinuousInsert		= bool.Parse(infos[46]);
			data.m_dInsertPosX				= double.Parse(infos[47]);
			data.m_dInsertPosY				= double.Parse(infos[48]);
			data.m_dScalePlan				= double.Parse(infos[49]);
			data.m_dScaleSect				= double.Parse(infos[50]);
		}

		/// <summary>XProp 설정값 StairStyle 클래스에 설정</summary>
		private void SetXPropData(string xpropData)
		{
			// Overwrites every style field of this instance from the key. LoadData uses it for a
			// key that is not yet stored.
			SetXPropData(xpropData, this);
		}


		#endregion

	}

	#endregion

}
