/*
 * Holds beam and girder reinforcement settings and moves them to and from a binary stream; the
 * settings cover concrete cover values, main bar and stirrup limits, depth-banded side bar tables,
 * automatic diameter maps, rebar assignment info and display flags. Construction runs Initialize,
 * which sets defaults and takes the default side bar diameter name from the current rebar
 * reference in ParaManager. Read builds a fresh instance and then overwrites fields in a fixed
 * order, skipping or converting parts according to the global MGDFile file version, so anything
 * missing from an older file keeps its Initialize default. Write always emits the newest layout in
 * that same order. GetLayerCount looks up a side bar layer count by beam depth in one of the two
 * side bar tables.
 */
using System;
using System.IO;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.File;

namespace DBMS.AppDB.DataClass.Codes
{
    /// <summary>
    /// Plain settings holder with no validation: every setter stores its value as given, and
    /// consistency with the stream layout depends on Read and Write staying in step field by field.
    /// </summary>
    public class BeamCode
    {
        #region Fields

        private bool _showAllSectionContBeam;//제외::배근상세단면에서 제외하고 입력할 경우..
        /// <summary>
        /// <para>True - 부재단면, 배근단면(Type1), False - 배근단면(Type2)</para>
        /// <para>Default: false</para>
        /// </summary>
        private int _sectionDisplayType;//제외
        /// <summary>
        /// KDS - Cover_Outer
        /// </summary>
        private Int32 m_iCover_Outer;//보통골재콘크리트
        /// <summary>
        /// KDS - Cover_Inner
        /// </summary>
        private Int32 m_iCover_Inner;//경량골재콘크리트
        /// <summary>
        /// 제외
        /// 주철근 최소
        /// </summary>
        private string m_strMainBarDia_Min;//제외
        /// <summary>
        /// 제외
        /// 주철근 최대
        /// </summary>
        private string m_strMainBarDia_Max;//제외
        /// <summary>
        /// MainBar_Min
        /// </summary>
        private double m_dMainBarAcAtRo_Min;
        /// <summary>
        /// MainBar_Max
        /// </summary>
        private double m_dMainBarAcAtRo_Max;
        /// <summary>
        /// 제외
        /// </summary>
        private double m_dMainBarAcAtRoCritical_Min;//제외
        /// <summary>
        /// 제외
        /// </summary>
        private double m_dMainBarAcAtRoCritical_Max;//제외
        /// <summary>
        /// 제외
        /// </summary>
        private string m_strStirrupDia_Min;//제외
        /// <summary>
        /// 제외
        /// </summary>
        private string m_strStirrupDia_Max;//제외
        /// <summary>
        /// 제외
        /// </summary>
        private double m_dStirrupRo_Min;//제외
        /// <summary>
        /// 제외
        /// </summary>
        private double m_dStirrupRo_Max;//제외
        /// <summary>
        /// 제외
        /// キ管遵 愧社 段葛
        /// </summary>
        private Int32 m_iStirrupSpace_Min;//제외
        /// <summary>
        /// 제외
        /// キ管遵 淑社 段葛
        /// </summary>
        private Int32 m_iStirrupSpace_Max;//제외
        /// <summary>
        /// 제외
        /// </summary>
        private bool _showStirrup;//제외         
        /// <summary>
        /// 제외
        /// 박스 지점부
        /// </summary>
        private T_SkinBarStruc_List m_listSideBars_Beam;//제외
        /// <summary>
        /// 제외
        /// 박스 중앙부
        /// </summary>
        private T_SkinBarStruc_List m_listSideBars_FBeam;//제외
        /// <summary>
        /// 제외
        /// 지점부 폭방향보강근 직경
        /// </summary>
        private string m_Dia_WidthSupportBarBeam;//제외
        /// <summary>
        /// 제외
        /// 지점부 폭방향보강근 간격
        /// </summary>
        private double m_Space_WidthSupportBarBeam;//제외
        /// <summary>
        /// 제외
        /// 중앙부 폭방향보강근 직경
        /// </summary>
        private string m_Dia_WidthSupportBarFBeam;//제외
        /// <summary>
        /// 제외
        /// 중앙부 폭방향보강근 간격
        /// </summary>
        private double m_Space_WidthSupportBarFBeam;//제외
        /// <summary>
        /// 주철근조립 비틀림방법
        /// </summary>
        private Int32 m_iRebarHookMethod;//제외
        /// <summary>
        /// 주철근조립 관통주근 처리방법
        /// </summary>
        private Int32 m_iRebarThroughMethod;//제외
        /// <summary>
        /// 주철근 조립 복배근 처리 방법
        /// </summary>
        private Int32 m_iRebarTwoLayerMethod;//제외
        /// <summary>
        /// 주철근 조립 복배근 하부배근 1개 처리 방법
        /// </summary>
        private Int32 m_iRebarOnlyOneInSecondLayerMethod;//제외
        /// <summary>
        /// 주철근 자동 직경 리스트
        /// </summary>
        private T_MultipleDiaStruct_Map m_mapGirderDiameters_Auto;//제외
        /// <summary>
        /// 주철근 자동 직경 리스트
        /// </summary>
        private T_MultipleDiaStruct_Map m_mapBemDiameters_Auto;//제외
        /// <summary>
        /// 주근이 다른그룹으로 판단하는 단면적 비율
        /// </summary>
        private double m_dGroupingRatio_Rebar;//부재단면상세의 일관성 확인용..      
        /// <summary>
        /// 空散雌生
        /// </summary>
        private bool m_bShow_WarningMessageBox;//제외
        /// <summary>
        /// True - 내진상세
        /// False - 수축온도
        /// </summary>
        private bool m_bDuctileDetailing;//제외
        /// <summary>
        /// True - 철근비제한
        /// False - 최소철근비
        /// </summary>
        private bool m_bLimitRebarPercentage;
        /// <summary>
        /// 거더 자동배근 정보
        /// </summary>
        private BeamRebarAssignInfo m_girderRebarAssignInfo;//제외
        /// <summary>
        /// 빔 자동배근 정보
        /// </summary>
        private BeamRebarAssignInfo m_beamRebarAssignInfo;//제외
        /// <summary>
        /// 철근 이음 배근 방식
        /// </summary>
        private UInt32 m_bRebarSpliceMethod;//통합설계에서 Tendon평가시 사용(STP_SLAB::90). 평가분석출력에서 단계별 Etc분석에 사용(DBMS.W_FORM::1591), 단면력 검토(RCBeam2.Part5.T_R_BC::283)       

        /// <summary>
        /// Stored as a byte in newer files and as a boolean in older ones (see Read). Values above
        /// 2 make IsBeamRebarSectionVeiwStyleByFrame return true, so old files, which only map to 0
        /// or 1, never report that style.
        /// </summary>
        private byte m_iBeamRebarSectViewStyle;//제외,
        /// <summary>
        /// 부재단면상세 치수선 표시 여부
        /// </summary>
        private bool m_bShowAxisDim;//제외

        /// <summary>
        /// (부동연속빔 적용 여부)제외
        /// </summary>
        private bool m_groupContBeams;
        /// <summary>
        /// (부동연속빔 길이 허용치)제외
        /// </summary>
        private double m_beamGroupingLengthTolerance;
        /// <summary>
        /// 제외
        /// </summary>
        private string m_beamSideBarDia;
        /// <summary>
        /// 제외
        /// </summary>
        private bool m_showStirrupLeg;
        /// <summary>
        /// 제외
        /// </summary>
        private bool m_showSidebar;
        /// <summary>
        /// 제외
        /// </summary>
        private bool m_checkMiniumRatio;
        /// <summary>
        /// Defaults to 350.0 in Initialize, and Read replaces it only for files new enough to carry
        /// it.
        /// </summary>
        private double _sideBarMaxSpace;
        /// <summary>
        ///  제외
        ///  Diaphragm의 시공이음을 거더구간별로 지정할 것인가?
        /// </summary>
        private bool _spliceEachGirder;
        /// <summary>
        /// 제외
        /// 빔 단부면 주근 우선계산 조건(공간)
        /// </summary>
        private double _rebarMaxSpace;
        #endregion

        #region Constructors

        /// <summary>
        /// Every construction runs Initialize, including the one inside Read, so the current rebar
        /// reference in ParaManager.Instance must be available before a BeamCode is created.
        /// </summary>
        public BeamCode()
        {
            Initialize();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets only the fields it names. Fields it leaves out, such as the ductile,
        /// limit-percentage, grouping and display flags, the hook and layer methods, the splice
        /// method and the width support bar values, keep their current values when called again on
        /// an existing object; on a new object they hold the C# defaults (false, 0, null).
        /// </summary>
        public void Initialize()
        {
            // The rebar reference is used here only to name the default beam side bar diameter,
            // further down.
            RebarReference pRebarRef = ParaManager.Instance.RebarRefMap.GetCurrentRebarRef();

            m_iCover_Outer = m_iCover_Inner = 0;
            m_strMainBarDia_Min = m_strMainBarDia_Max = string.Empty;
            m_dMainBarAcAtRo_Min = m_dMainBarAcAtRo_Max = 0.0;
            m_strStirrupDia_Min = m_strStirrupDia_Max = string.Empty;
            m_dStirrupRo_Min = m_dStirrupRo_Max = 0.0;
            m_iStirrupSpace_Min = m_iStirrupSpace_Max = 0;

            // Existing collections are cleared rather than replaced, so references already handed
            // out through SideBars_Beam, SideBars_FBeam and the diameter map properties remain the
            // live objects and see the emptied contents.
            if (m_listSideBars_Beam == null)
            {
                m_listSideBars_Beam = new T_SkinBarStruc_List();
            }
            else
            {
                m_listSideBars_Beam.Clear();
            }

            if (m_listSideBars_FBeam == null)
            {
                m_listSideBars_FBeam = new T_SkinBarStruc_List();
            }
            else
            {
                m_listSideBars_FBeam.Clear();
            }

            if (m_mapGirderDiameters_Auto == null)
            {
                m_mapGirderDiameters_Auto = new T_MultipleDiaStruct_Map();
            }
            else
            {
                m_mapGirderDiameters_Auto.Clear();
            }

            if (m_mapBemDiameters_Auto == null)
            {
                m_mapBemDiameters_Auto = new T_MultipleDiaStruct_Map();
            }
            else
            {
                m_mapBemDiameters_Auto.Clear();
            }

            // Default that Read keeps for files older than the version that stores this flag.
            m_bShow_WarningMessageBox = true;

            //RebarAssignmentInfo
            m_beamRebarAssignInfo = default(BeamRebarAssignInfo);
            // Both assignment infos go back to the type's default value; Read later replaces them
            // with whatever BeamRebarAssignInfo.Read returns.
            m_girderRebarAssignInfo = default(BeamRebarAssignInfo);

            //Annotation
            m_bShowAxisDim = true;
            // Read keeps this 50.0 tolerance, and the side bar diameter name set next, for files
            // older than the version that stores them.
            m_beamGroupingLengthTolerance = 50.0;

            //Initial Default Beam Side Bar
            m_beamSideBarDia = pRebarRef.GetDiaName(10);
            // Read sets this to true again for older files, so both paths agree on the default.
            _showStirrup = true;

            m_dMainBarAcAtRoCritical_Max = 0.0;
            m_dMainBarAcAtRoCritical_Min = 0.0;
            // Both 350.0 spacing defaults survive Read when the file predates the matching version
            // check.
            _sideBarMaxSpace = 350.0;

            _spliceEachGirder = false;
            _rebarMaxSpace = 350.0;
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// 제외
        /// キ膜五坦 
        /// </summary>
        public Int32 Cover_Outer
        {
            get { return m_iCover_Outer; }
            set { m_iCover_Outer = value; }
        }
        public Int32 Cover_Inner
        {
            get { return m_iCover_Inner; }
            set { m_iCover_Inner = value; }
        }
        /// <summary>
        /// 제외
        /// 薦展 離社 崎 type
        /// </summary>
        public string MainBarDia_Min
        {
            get { return m_strMainBarDia_Min; }
            set { m_strMainBarDia_Min = value; }
        }
        /// <summary>
        /// 제외
        /// 薦展 淑社 崎 type
        /// </summary>
        public string MainBarDia_Max
        {
            get { return m_strMainBarDia_Max; }
            set { m_strMainBarDia_Max = value; }
        }
        /// <summary>
        /// 薦展G醤 斜舛
        /// </summary>
        public double MainBarAcAtRo_Min
        {
            get { return m_dMainBarAcAtRo_Min; }
            set { m_dMainBarAcAtRo_Min = value; }
        }
        /// <summary>
        /// 薦展G醤 杉企
        /// </summary>
        public double MainBarAcAtRo_Max
        {
            get { return m_dMainBarAcAtRo_Max; }
            set { m_dMainBarAcAtRo_Max = value; }
        }
        /// <summary>
        /// 제외
        /// 薦展G醤 斜舛
        /// </summary>
        public double MainBarAcAtRoEnd_Min
        {
            get { return m_dMainBarAcAtRoCritical_Min; }
            set { m_dMainBarAcAtRoCritical_Min = value; }
        }
        /// <summary>
        /// 제외
        /// 薦展G醤 杉企
        /// </summary>
        public double MainBarAcAtRoEnd_Max
        {
            get { return m_dMainBarAcAtRoCritical_Max; }
            set { m_dMainBarAcAtRoCritical_Max = value; }
        }
        /// <summary>
        /// 제외
        /// キ管遵 離社 崎 type
        /// </summary>
        public string StirrupDia_Min
        {
            get { return m_strStirrupDia_Min; }
            set { m_strStirrupDia_Min = value; }
        }
        /// <summary>
        /// 제외
        /// キ管遵 淑社 崎 type
        /// </summary>
        public string StirrupDia_Max
        {
            get { return m_strStirrupDia_Max; }
            set { m_strStirrupDia_Max = value; }
        }
        /// <summary>
        /// 제외
        /// キ管遵 離社 鞠六斜舛
        /// </summary>
        public double StirrupRo_Min
        {
            get { return m_dStirrupRo_Min; }
            set { m_dStirrupRo_Min = value; }
        }
        /// <summary>
        /// 제외
        /// キ管遵 淑社 鞠六斜舛
        /// </summary>
        public double StirrupRo_Max
        {
            get { return m_dStirrupRo_Max; }
            set { m_dStirrupRo_Max = value; }
        }
        /// <summary>
        /// 제외
        /// キ管遵 離社 段葛
        /// </summary>
        public Int32 StirrupSpace_Min
        {
            // There is no setter; only Initialize and Read assign the backing field, so outside
            // code can read the value but not change it.
            get { return m_iStirrupSpace_Min; }
        }
        /// <summary>
        /// 제외
        /// キ管遵 淑社 段葛
        /// </summary>
        public Int32 StirrupSpace_Max
        {
            // Read-only like StirrupSpace_Min, and filled in the same two places.
            get { return m_iStirrupSpace_Max; }
        }
        /// <summary>
        /// 제외
        /// 蛙什 走舌採.
        /// </summary>
        public T_SkinBarStruc_List SideBars_Beam
        {
            get { return m_listSideBars_Beam; }
            set { m_listSideBars_Beam = value; }
        }
        /// <summary>
        /// 제외
        /// 蛙什 吉舌採.
        /// </summary>
        public T_SkinBarStruc_List SideBars_FBeam
        {
            get { return m_listSideBars_FBeam; }
            set { m_listSideBars_FBeam = value; }
        }
        /// <summary>
        /// 제외
        /// 走舌採.
        /// 走舌採 膨馬号尅採陛恩 送驕
        /// </summary>
        public string Dia_WidthSupportBarBeam
        {
            get { return m_Dia_WidthSupportBarBeam; }
            set { m_Dia_WidthSupportBarBeam = value; }
        }
        /// <summary>
        /// 제외
        /// 走舌採.
        /// 走舌採 膨馬号尅採陛恩 娃唖
        /// </summary>
        public double Space_WidthSupportBarBeam
        {
            get { return m_Space_WidthSupportBarBeam; }
            set { m_Space_WidthSupportBarBeam = value; }
        }
        /// <summary>
        /// 제외
        /// 吉舌採.
        /// 走舌採 膨馬号尅採陛恩 送驕
        /// </summary>
        public string Dia_WidthSupportBarFBeam
        {
            get { return m_Dia_WidthSupportBarFBeam; }
            set { m_Dia_WidthSupportBarFBeam = value; }
        }
        /// <summary>
        /// 제외
        /// 吉舌採.
        /// 走舌採 膨馬号尅採陛恩 娃唖
        /// </summary>
        public double Space_WidthSupportBarFBeam
        {
            get { return m_Space_WidthSupportBarFBeam; }
            set { m_Space_WidthSupportBarFBeam = value; }
        }
        /// <summary>
        /// 제외
        /// 信按淫誓室軒球 灘어면號렴랗
        /// </summary>
        public Int32 RebarHookMethod { get { return m_iRebarHookMethod; } set { m_iRebarHookMethod = value; } }
        /// <summary>
        /// 제외
        /// 信按淫誓室軒球 밑繕賈쫴뇜잼좆
        /// </summary>
        public Int32 RebarThroughMethod { get { return m_iRebarThroughMethod; } set { m_iRebarThroughMethod = value; } }

        public Int32 RebarTwoLayerMethod
        {
            get { return m_iRebarTwoLayerMethod; }
            set { m_iRebarTwoLayerMethod = value; }
        }
        /// <summary>
        /// 제외
        /// </summary>
        public Int32 RebarOnlyOneInSecondLayerMethod
        {
            get { return m_iRebarOnlyOneInSecondLayerMethod; }
            set { m_iRebarOnlyOneInSecondLayerMethod = value; }
        }
        /// <summary>
        /// 제외
        /// </summary>
        public double GroupingRatio_Rebar { get { return m_dGroupingRatio_Rebar; } set { m_dGroupingRatio_Rebar = value; } }
        /// <summary>
        /// 제외
        /// 껑뒈쵸랬졍깊 櫓狼
        /// </summary>
        public T_MultipleDiaStruct_Map BemDiameters_Auto { get { return m_mapBemDiameters_Auto; } set { m_mapBemDiameters_Auto = value; } }
        /// <summary>
        /// 제외
        /// 貫분쵸랬졍깊 櫓狼
        /// </summary>
        public T_MultipleDiaStruct_Map GirderDiameters_Auto { get { return m_mapGirderDiameters_Auto; } set { m_mapGirderDiameters_Auto = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public bool Show_WarningMessageBox { get { return m_bShow_WarningMessageBox; } set { m_bShow_WarningMessageBox = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public bool DuctileDetailing { get { return m_bDuctileDetailing; } set { m_bDuctileDetailing = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public bool LimitRebarPercentage { get { return m_bLimitRebarPercentage; } set { m_bLimitRebarPercentage = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public bool ShowAllSectionContBeam { get { return _showAllSectionContBeam; } set { _showAllSectionContBeam = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public int SectionDisplayType { get { return _sectionDisplayType; } set { _sectionDisplayType = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public BeamRebarAssignInfo GirderRebarAssignInfo { get { return m_girderRebarAssignInfo; } set { m_girderRebarAssignInfo = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public BeamRebarAssignInfo BeamRebarAssignInfo { get { return m_beamRebarAssignInfo; } set { m_beamRebarAssignInfo = value; } }
        /// <summary>
        /// 통합설계에서 Tendon평가시 사용(STP_SLAB::90). 평가분석출력에서 단계별 Etc분석에 사용(DBMS.W_FORM::1591)
        /// 단면력 검토 사용(RCBeam2.Part5.T_R_BC::283)
        /// </summary>
        public UInt32 RebarSpliceMethod { get { return m_bRebarSpliceMethod; } set { m_bRebarSpliceMethod = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public byte BeamRebarSectViewStyle { get { return m_iBeamRebarSectViewStyle; } set { m_iBeamRebarSectViewStyle = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public bool IsBeamRebarSectionVeiwStyleByFrame { get { return m_iBeamRebarSectViewStyle > 2; } }
        /// <summary>
        /// 부재단면상세 치수선 표시 여부
        /// </summary>
        public bool ShowAxisDimension { get { return m_bShowAxisDim; } set { m_bShowAxisDim = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public bool GroupContBeams { get { return m_groupContBeams; } set { m_groupContBeams = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public double BeamGroupingLengthTolerance
        {
            get { return m_beamGroupingLengthTolerance; }
            set { m_beamGroupingLengthTolerance = value; }
        }
        /// <summary>
        /// 제외
        /// </summary>
        public string BeamSideBarDia
        {
            get { return m_beamSideBarDia; }
            set { m_beamSideBarDia = value; }
        }
        /// <summary>
        /// 제외
        /// </summary>
        public bool ShowStirrupLeg
        {
            get { return m_showStirrupLeg; }
            set { m_showStirrupLeg = value; }
        }
        /// <summary>
        /// 제외
        /// </summary>
        public bool ShowSidebar { get { return m_showSidebar; } set { m_showSidebar = value; } }
        /// <summary>
        /// 제외
        /// </summary>
        public bool CheckMinimumRatio { get { return m_checkMiniumRatio; } set { m_checkMiniumRatio = value; } }

        public bool ShowStirrup
        {
            get { return _showStirrup; }
            set { _showStirrup = value; }
        }

        public double SideBarMaxSpace
        {
            get { return _sideBarMaxSpace; }
            set { _sideBarMaxSpace = value; }
        }

        public bool SpliceEachGirder
        {
            get { return _spliceEachGirder; }
            set { _spliceEachGirder = value; }
        }
        /// <summary>
        /// 제외
        /// 빔 단부면 주근을 우선 계산하기 위한 간격조건
        /// </summary>
        public double RebarMaxSpace { get { return _rebarMaxSpace; } set { _rebarMaxSpace = value; } }

        #endregion

        #region Data
        /// <summary>
        /// Picks the side bar table with beam (true for the Beam table, false for the FBeam table),
        /// then returns the Layers of the first entry whose half-open range [Hmin, Hmax) contains
        /// beamDepth. For example, with entries {Hmin 600, Hmax 900, Layers 2} and {Hmin 900, Hmax
        /// 1200, Layers 3}, a depth of 900 skips the first entry and returns 3. Entry order decides
        /// overlaps, and a depth outside every range returns 0.
        /// </summary>
        public int GetLayerCount(bool beam, double beamDepth)
        {
            T_SkinBarStruc_List list = beam ? m_listSideBars_Beam : m_listSideBars_FBeam;
            foreach (SkinBarStruc sb in list)
            {
                // The lower bound is inclusive and the upper bound exclusive, so adjacent entries
                // that share a bound never both match one depth.
                if (beamDepth >= sb.Hmin && beamDepth < sb.Hmax)
                {
                    return sb.Layers;
                }
            }

            // Zero means no side bar layers: either the table is empty or no range covers this
            // depth.
            return 0;

        }
        #endregion

        /// <summary>
        /// Field order here must mirror Write exactly, because the stream holds no field tags.
        /// Version checks read MGDFile.INST.FileHeader.FileVersion from global state, so that
        /// header must already be loaded for the stream being read. Any field that a given version
        /// does not store keeps the value the constructor's Initialize gave it.
        /// </summary>
        public static BeamCode Read(BinaryReader myBinaryReader)
        {
            BeamCode Code = new BeamCode();

            Code.m_iCover_Outer = myBinaryReader.ReadInt32();
            Code.m_iCover_Inner = myBinaryReader.ReadInt32();
            Code.m_strMainBarDia_Min = myBinaryReader.ReadString();
            Code.m_strMainBarDia_Max = myBinaryReader.ReadString();
            Code.m_dMainBarAcAtRo_Min = myBinaryReader.ReadDouble();
            Code.m_dMainBarAcAtRo_Max = myBinaryReader.ReadDouble();
            Code.m_strStirrupDia_Min = myBinaryReader.ReadString();
            Code.m_strStirrupDia_Max = myBinaryReader.ReadString();
            Code.m_dStirrupRo_Min = myBinaryReader.ReadDouble();
            Code.m_dStirrupRo_Max = myBinaryReader.ReadDouble();
            Code.m_iStirrupSpace_Min = myBinaryReader.ReadInt32();
            Code.m_iStirrupSpace_Max = myBinaryReader.ReadInt32();

            // The side bar and diameter containers are replaced by whatever their own Read methods
            // return, not merged into the instances Initialize created.
            Code.m_listSideBars_Beam = T_SkinBarStruc_List.Read(myBinaryReader);
            Code.m_listSideBars_FBeam = T_SkinBarStruc_List.Read(myBinaryReader);

            Code.m_Dia_WidthSupportBarBeam = myBinaryReader.ReadString();
            Code.m_Space_WidthSupportBarBeam = myBinaryReader.ReadDouble();
            Code.m_Dia_WidthSupportBarFBeam = myBinaryReader.ReadString();
            Code.m_Space_WidthSupportBarFBeam = myBinaryReader.ReadDouble();

            Code.m_iRebarHookMethod = myBinaryReader.ReadInt32();
            Code.m_iRebarThroughMethod = myBinaryReader.ReadInt32();
            Code.m_iRebarTwoLayerMethod = myBinaryReader.ReadInt32();
            Code.m_iRebarOnlyOneInSecondLayerMethod = myBinaryReader.ReadInt32();

            Code.m_mapGirderDiameters_Auto = T_MultipleDiaStruct_Map.Read(myBinaryReader);
            Code.m_mapBemDiameters_Auto = T_MultipleDiaStruct_Map.Read(myBinaryReader);
            Code.m_dGroupingRatio_Rebar = myBinaryReader.ReadDouble();

            // This flag exists only in files at or above this version; older files leave
            // Initialize's true in place.
            if (MGDFile.INST.FileHeader.FileVersion >= 2006030500)
                Code.m_bShow_WarningMessageBox = myBinaryReader.ReadBoolean();

            // Two Int32 values are read and discarded so the stream position stays aligned; Write
            // fills these two slots with zeros.
            myBinaryReader.ReadInt32();
            myBinaryReader.ReadInt32();

            // Newer files store the view style as a byte. Older files store a boolean that maps
            // inversely: true becomes style 0 and false becomes style 1.
            if (MGDFile.INST.FileHeader.FileVersion >= 2006090800)
            {
                Code.m_iBeamRebarSectViewStyle = myBinaryReader.ReadByte();
            }
            else
            {
                bool bBeamRebarSectViewStyleAs0_False_1Else = myBinaryReader.ReadBoolean();
                if (bBeamRebarSectViewStyleAs0_False_1Else == true)
                    Code.m_iBeamRebarSectViewStyle = 0;
                else
                    Code.m_iBeamRebarSectViewStyle = 1;
            }

            // Read unconditionally for every version, directly after the view style.
            Code.m_girderRebarAssignInfo = BeamRebarAssignInfo.Read(myBinaryReader);
            Code.m_beamRebarAssignInfo = BeamRebarAssignInfo.Read(myBinaryReader);
            Code.m_bRebarSpliceMethod = myBinaryReader.ReadUInt32();

            // Older files keep the Initialize default of true.
            if (MGDFile.INST.FileHeader.FileVersion >= 2006101900)
                Code.m_bShowAxisDim = myBinaryReader.ReadBoolean();

            // The grouping tolerance and side bar diameter name arrive together; older files keep
            // 50.0 and the name taken from the rebar reference.
            if (MGDFile.INST.FileHeader.FileVersion >= 2006110300)
            {
                Code.m_beamGroupingLengthTolerance = myBinaryReader.ReadDouble();
                Code.m_beamSideBarDia = myBinaryReader.ReadString();
            }

            if (MGDFile.INST.FileHeader.FileVersion >= 2008062900)
            {
                Code.m_bDuctileDetailing = myBinaryReader.ReadBoolean();
                Code.m_bLimitRebarPercentage = myBinaryReader.ReadBoolean();

                // Files inside this version window carry one extra boolean after the two flags. It
                // is consumed and dropped, and Write never produces it, so data from Write lines
                // up here only when the header version is at or above the upper bound.
                if (MGDFile.INST.FileHeader.FileVersion < 2010062200)
                {
                    myBinaryReader.ReadBoolean();
                }
            }

            if (MGDFile.INST.FileHeader.FileVersion >= 2008081700)
                Code.m_groupContBeams = myBinaryReader.ReadBoolean();

            // These three display and check flags are stored as a group; older files leave them
            // false.
            if (MGDFile.INST.FileHeader.FileVersion >= 2009101500)
            {
                Code.ShowStirrupLeg = myBinaryReader.ReadBoolean();
                Code.ShowSidebar = myBinaryReader.ReadBoolean();
                Code.CheckMinimumRatio = myBinaryReader.ReadBoolean();
            }

            // The else branch sets true explicitly, which matches the Initialize default.
            if (MGDFile.INST.FileHeader.FileVersion >= 2010063000)
            {
                Code.ShowStirrup = myBinaryReader.ReadBoolean();
            }
            else
            {
                Code.ShowStirrup = true;
            }

            if (MGDFile.INST.FileHeader.FileVersion >= 2010071000)
            {
                Code.SideBarMaxSpace = myBinaryReader.ReadDouble();
            }

            // The newest files store an Int32. A middle range of versions stores a boolean, mapped
            // true to 1 and false to 0. Files older than both leave the value at 0, because
            // Initialize never assigns this field.
            if (MGDFile.INST.FileHeader.FileVersion >= 2011051800)
            {
                Code.SectionDisplayType = myBinaryReader.ReadInt32();
            }
            else
            {
                if (MGDFile.INST.FileHeader.FileVersion >= 2010090600)
                {
                    Code.SectionDisplayType = myBinaryReader.ReadBoolean() ? 1 : 0;
                }
            }

            // Older files keep the 0.0 that Initialize assigns to both of these values.
            if (MGDFile.INST.FileHeader.FileVersion >= 2010111500)
            {
                Code.m_dMainBarAcAtRoCritical_Min = myBinaryReader.ReadDouble();
                Code.m_dMainBarAcAtRoCritical_Max = myBinaryReader.ReadDouble();
            }

            // Older files keep the Initialize default of false.
            if (MGDFile.INST.FileHeader.FileVersion >= 2010122400)
            {
                Code._spliceEachGirder = myBinaryReader.ReadBoolean();
            }

            // Older files keep the Initialize default of 350.0.
            if (MGDFile.INST.FileHeader.FileVersion >= 2011020800)
            {
                Code._rebarMaxSpace = myBinaryReader.ReadDouble();
            }

            return Code;
        }

        /// <summary>
        /// Writes every field unconditionally, with no version checks, in the layout the newest
        /// Read branches expect. Adding a field means appending it here and adding a matching
        /// version-gated read at the same position in Read.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(m_iCover_Outer);
            myBinaryWriter.Write(m_iCover_Inner);
            myBinaryWriter.Write(m_strMainBarDia_Min);
            myBinaryWriter.Write(m_strMainBarDia_Max);
            myBinaryWriter.Write(m_dMainBarAcAtRo_Min);
            myBinaryWriter.Write(m_dMainBarAcAtRo_Max);
            myBinaryWriter.Write(m_strStirrupDia_Min);
            myBinaryWriter.Write(m_strStirrupDia_Max);
            myBinaryWriter.Write(m_dStirrupRo_Min);
            myBinaryWriter.Write(m_dStirrupRo_Max);
            myBinaryWriter.Write(m_iStirrupSpace_Min);
            myBinaryWriter.Write(m_iStirrupSpace_Max);

            // The container Write calls must come in the same order as the two side bar and two
            // diameter map Read calls.
            m_listSideBars_Beam.Write(myBinaryWriter);
            m_listSideBars_FBeam.Write(myBinaryWriter);

            // Null is turned into an empty string because BinaryWriter.Write(string) rejects null,
            // and Initialize never assigns these two diameter fields, so they are null on a fresh
            // object until set.
            myBinaryWriter.Write(m_Dia_WidthSupportBarBeam ?? string.Empty);
            myBinaryWriter.Write(m_Space_WidthSupportBarBeam);
            myBinaryWriter.Write(m_Dia_WidthSupportBarFBeam ?? string.Empty);
            myBinaryWriter.Write(m_Space_WidthSupportBarFBeam);

            myBinaryWriter.Write(m_iRebarHookMethod);
            myBinaryWriter.Write(m_iRebarThroughMethod);
            myBinaryWriter.Write(m_iRebarTwoLayerMethod);
            myBinaryWriter.Write(m_iRebarOnlyOneInSecondLayerMethod);

            m_mapGirderDiameters_Auto.Write(myBinaryWriter);
            m_mapBemDiameters_Auto.Write(myBinaryWriter);
            myBinaryWriter.Write(m_dGroupingRatio_Rebar);
            myBinaryWriter.Write(m_bShow_WarningMessageBox);
            // These two zero Int32 values fill the slots that Read skips.
            myBinaryWriter.Write(0);
            myBinaryWriter.Write(0);
            // The field is a byte, so the byte overload writes one byte, which matches ReadByte in
            // the newer branch of Read.
            myBinaryWriter.Write(m_iBeamRebarSectViewStyle);

            m_girderRebarAssignInfo.Write(myBinaryWriter);
            m_beamRebarAssignInfo.Write(myBinaryWriter);
            // Written as UInt32 to match ReadUInt32.
            myBinaryWriter.Write(m_bRebarSpliceMethod);
            myBinaryWriter.Write(m_bShowAxisDim);
            myBinaryWriter.Write(m_beamGroupingLengthTolerance);
            myBinaryWriter.Write(m_beamSideBarDia);
            myBinaryWriter.Write(m_bDuctileDetailing);
            myBinaryWriter.Write(m_bLimitRebarPercentage);
            myBinaryWriter.Write(m_groupContBeams);
            myBinaryWriter.Write(m_showStirrupLeg);
            myBinaryWriter.Write(m_showSidebar);
            myBinaryWriter.Write(m_checkMiniumRatio);

            // Goes through the property, which returns the same field, written as a boolean for
            // the newest ShowStirrup branch.
            myBinaryWriter.Write(ShowStirrup);
            myBinaryWriter.Write(_sideBarMaxSpace);
            // Written as an Int32, which only the newest branch of Read expects; the boolean form
            // is never produced here.
            myBinaryWriter.Write(SectionDisplayType);

            myBinaryWriter.Write(m_dMainBarAcAtRoCritical_Min);
            myBinaryWriter.Write(m_dMainBarAcAtRoCritical_Max);
            myBinaryWriter.Write(_spliceEachGirder);
            // Last field in the stream; any later addition has to follow it, with a matching read
            // at the end of Read.
            myBinaryWriter.Write(_rebarMaxSpace);
        }
    }

}
