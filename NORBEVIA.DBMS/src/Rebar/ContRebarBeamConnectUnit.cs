/*
 * Builds, for one beam in a continuous beam chain, the bar-by-bar layout of its top, bottom and
 * side bars in three zones, and answers connection, length and quantity queries from that layout.
 * SetData reads the beam, its neighbours and its flags, then runs SetMaterialData, SetLengthData
 * and SetRebarConnectData in that order, because each later step reads what the earlier ones
 * stored. The query methods read the built zone sets, the stored lengths and widths, or the beam's
 * rebar record fetched again by key. SummationRebarLength passes every bar and stirrup length to
 * ContRebarQuantManager under the beam's floor and bar size.
 */
using System;

using NORBEVIA;
using NORBEVIA.MathLib;

using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;

namespace DBMS.AppDB.DataClass.Rebar
{
    /// <summary>
    /// Keeps one beam's state in three zones, indexed 0 left, 1 center and 2 right. It also keeps
    /// four column widths, indexed 0 left-lower, 1 left-upper, 2 right-lower and 3 right-upper.
    /// Every array-based property and method below relies on that indexing. The public fields are
    /// filled by SetData but can also be written directly, so queries read whatever values are
    /// present at call time.
    /// </summary>
    public class ContRebarBeamConnectUnit
    {
        #region 멤버변수
        /// <summary>
        /// 상단주근($)의 [왼쪽/중앙/오른쪽] 구간 길이
        /// </summary>
        public double[] TopMainSectionLength;

        /// <summary>
        /// 하단주근($)의 [왼쪽/중앙/오른쪽] 구간 길이
        /// </summary>
        public double[] BotMainSectionLength;

        /// <summary>
        /// 늑근($)의 [왼쪽/중앙/오른쪽] 구간 길이
        /// </summary>
        public double[] StirrupSectionLength;

        /// <summary>
        /// 보 양쪽 끝 기둥폭
        /// </summary>
        public double[] ColumnWidth;

        /// <summary>
        /// 보 높이
        /// </summary>
        public double BeamHeight;

        /// <summary>
        /// 철근 종류별 항복강도
        /// [0] : 상단주근, [1] : 하단주근, [2] : 늑근
        /// </summary>
        public uint[] Fy;

        /// <summary>
        /// 국부재 콘크리트 설계기준강도
        /// </summary>
        public uint Fc;

        /// <summary>
        /// SharedJ로 보강된 보 유/무
        /// </summary>
        public bool ExistJoint;

        /// <summary>
        /// 큰보 여부
        /// </summary>
        public bool IsGirder;

        /// <summary>
        /// 일반보 여부
        /// </summary>
        public bool IsNormalBeam;

        /// <summary>
        /// 배근설정 Default Rule, True:Bent, False:Hook
        /// </summary>
        public bool IsRebarBent;

        /// <summary>
        /// 철근연결정보 - 보의 왼쪽 끝 단면
        /// </summary>
        public ContRebarBeamUnitSet LeftBarEndConnect;

        /// <summary>
        /// 철근연결정보 - 보의 중앙 단면
        /// </summary>
        public ContRebarBeamUnitSet CenterBarEndConnect;

        /// <summary>
        /// 철근연결정보 - 보의 오른쪽 끝 단면
        /// </summary>
        public ContRebarBeamUnitSet RightBarEndConnect;

        /// <summary>
        /// 왼쪽 부재(보), 없으면 0
        /// </summary>
        public int PrevBeamKey;

        /// <summary>
        /// Backing field for MyBeamKey. Only the constructor (which sets 0) and SetData write it.
        /// SetMaterialData, GetRebarDia and the other record lookups key off it, so SetData must
        /// store it before any of them run.
        /// </summary>
        private int _myBeamKey;
        /// <summary>
        /// 현재 부재(보)
        /// </summary>
        public int MyBeamKey
        {
            get { return _myBeamKey; }
        }

        /// <summary>
        /// 오른쪽 부재(보), 없으면 0
        /// </summary>
        public int NextBeamKey;

        /// <summary>
        /// 왼쪽 그룹부재(보), 없는 원소들 0으로 채움
        /// </summary>
        public Types.T_Key_List PrevGrpBeamKey;

        /// <summary>
        /// 현재 그룹부재(보), 없는 원소들 0으로 채움
        /// </summary>
        public Types.T_Key_List MyGrpBeamKey;

        /// <summary>
        /// 오른쪽 그룹부재(보), 없는 원소들 0으로 채움
        /// </summary>
        public Types.T_Key_List NextGrpBeamKey;

        /// <summary>
        /// 부재 층ID
        /// </summary>
        public int MyFloorID;

        /// <summary>
        /// 왼쪽에 기등존재여부
        /// </summary>
        public bool ExistLDColumn
        {
            // A column counts as present at a corner when Constants.NotEqualsZero says its width
            // is not zero. Widths stay zero where GetColumnWidth found no connected column or
            // girder for that corner.
            get { return Constants.NotEqualsZero(ColumnWidth[0]); }
        }
        /// <summary>
        /// Upper-left counterpart of ExistLDColumn, read from ColumnWidth[1]. The right-side pair
        /// below reads [2] for the lower corner and [3] for the upper corner.
        /// </summary>
        public bool ExistLUColumn
        {
            get { return Constants.NotEqualsZero(ColumnWidth[1]); }
        }
        /// <summary>
        /// 오른쪽에 기둥존재여부
        /// </summary>
        public bool ExistRDColumn
        {
            get { return Constants.NotEqualsZero(ColumnWidth[2]); }
        }
        public bool ExistRUColumn
        {
            get { return Constants.NotEqualsZero(ColumnWidth[3]); }
        }
        /// <summary>
        /// 왼쪽에 기둥이 존재
        /// </summary>
        public bool ExistLeftColumn
        {
            // True when either left corner has a width, so a column reached only at its upper
            // corner, or only at its lower corner, still counts.
            get { return ExistLDColumn || ExistLUColumn; }
        }
        /// <summary>
        /// 오른쪽에 기둥이 존재
        /// </summary>
        public bool ExistRightColumn
        {
            get { return ExistRDColumn || ExistRUColumn; }
        }
        /// <summary>
        /// 왼쪽에 보존재여부
        /// </summary>
        public bool ExistLeftBeam
        {
            // Tests PrevBeamKey alone, for the whole beam. SetRebarConnectDataFor1Layer uses it
            // for every zone, not only the left end.
            get { return (PrevBeamKey !=0); }
        }

        /// <summary>
        /// 오른쪽에 보존재여부
        /// </summary>
        public bool ExistRightBeam
        {
            get { return (NextBeamKey != 0); }
        }

        /// <summary>
        /// The three center-zone tests are true only for a strictly positive center length, so a
        /// zero or negative length read from the outline means no center zone.
        /// GetStirrupArrangeNumber branches on the stirrup version.
        /// </summary>
        public bool ExistTopMainCenterSection
        {
            get { return (Constants.GreaterthanZero(TopMainSectionLength[1])); }
        }
        public bool ExistBotMainCenterSection
        {
            get { return Constants.GreaterthanZero(BotMainSectionLength[1]); }
        }
        public bool ExistStirrupCenterSection
        {
            get { return Constants.GreaterthanZero(StirrupSectionLength[1]); }
        }

        /// <summary>
        /// Falls back to the other left corner when the lower width is zero, so callers get a
        /// usable width whenever either left corner has a column. If both are zero the result is
        /// zero. For example, widths {0, 450, ...} give both LDColumnWidth and LUColumnWidth 450.
        /// </summary>
        public double LDColumnWidth
        {
            get
            {
                if (Constants.EqualsZero(ColumnWidth[0]))//left-down column doesn't exist
                {
                    return ColumnWidth[1];
                }
                else
                {
                    return ColumnWidth[0];
                }
            }
        }
        public double LUColumnWidth
        {
            get
            {
                if (Constants.EqualsZero(ColumnWidth[1]))//left-up column doesn't exist
                {
                    return ColumnWidth[0];
                }
                else
                {
                    return ColumnWidth[1];
                }
            }
        }
        /// <summary>
        /// Same fallback on the right side. RD uses ColumnWidth[3] when [2] is zero, and RU (below)
        /// uses [2] when [3] is zero.
        /// </summary>
        public double RDColumnWidth
        {
            get
            {
                if (Constants.EqualsZero(ColumnWidth[2]))//right-down column doesn't exist
                {
                    return ColumnWidth[3];
                }
                else
                {
                    return ColumnWidth[2];
                }
            }
        }
        public double RUColumnWidth
        {
            get
            {
                if (Constants.EqualsZero(ColumnWidth[3]))//right-up column doesn't exist
                {
                    return ColumnWidth[2];
                }
                else
                {
                    return ColumnWidth[3];
                }
            }
        }

        /// <summary>
        /// 상단주근 총길이
        /// </summary>
        public double TopMainSectionTotalLength
        {
            // Sum of the three top zone lengths. The bottom and stirrup totals below add their own
            // arrays the same way.
            get { return (TopMainSectionLength[0] + TopMainSectionLength[1] + TopMainSectionLength[2]); }
        }
        /// <summary>
        /// 하단주근 총길이
        /// </summary>
        public double BotMainSectionTotalLength
        {
            get { return (BotMainSectionLength[0] + BotMainSectionLength[1] + BotMainSectionLength[2]); }
        }
        /// <summary>
        /// 늑근 총길이
        /// </summary>
        public double StirrupSectionTotalLength
        {
            // GetStirrupArrangeNumber uses this total as the full span when it spaces stirrups
            // across zones.
            get { return (StirrupSectionLength[0] + StirrupSectionLength[1] + StirrupSectionLength[2]); }
        }
        #endregion

        /// <summary>
        /// Allocates every array and unit set, so queries on a fresh instance do not meet null
        /// members. Zone lengths and column widths start at zero, which keeps all the
        /// Exist...Column and center-zone tests false until SetData fills them.
        /// </summary>
        public ContRebarBeamConnectUnit()
        {
            TopMainSectionLength = new double[3];
            BotMainSectionLength = new double[3];
            StirrupSectionLength = new double[3];
            ColumnWidth = new double[4];

            // These strengths stay in place when SetMaterialData finds no rebar record. Fc is
            // overwritten from the beam's material whenever SetMaterialData completes.
            Fy = new uint[] { 2800, 2800, 2800 };
            Fc = 210;

            ExistJoint = false;

            // GetContRebarUnitSet maps these three sets to zones 0, 1 and 2.
            // SetRebarConnectDataForPosition clears and refills them rather than replacing them.
            LeftBarEndConnect = new ContRebarBeamUnitSet();
            CenterBarEndConnect = new ContRebarBeamUnitSet();
            RightBarEndConnect = new ContRebarBeamUnitSet();

            PrevBeamKey = 0;
            _myBeamKey = 0;
            NextBeamKey = 0;

            PrevGrpBeamKey = new T_Key_List();
            MyGrpBeamKey = new T_Key_List();
            NextGrpBeamKey = new T_Key_List();

            MyFloorID = 0;
        }

        /// <summary>
        /// Loads the beam at position index of the chain and builds all derived data. The first key
        /// of GrpContBeamList[index] is taken as this beam. Keys, flags and the anchor rule are
        /// stored first: SetMaterialData needs MyBeamKey, SetLengthData needs IsGirder and
        /// MyGrpBeamKey, and SetRebarConnectData needs all of these plus the lengths and widths.
        /// </summary>
        public void SetData(int index, ContRebarBeam contBeamData, ContRebarBeamOutline contBeamOutline)
        {
            // 현재 보 정보 설정
            int currBeamKey = contBeamData.GrpContBeamList[index][0];
            BemEle beamData = null;
            BarSection beamSection = null;
            DBManager.Instance.GetBemEle(currBeamKey, ref beamData);
            DBManager.Instance.GetBarSection(beamData.SecID, ref beamSection);

            BeamHeight = beamSection.GetMaxHeight();

            _myBeamKey = currBeamKey;
            // Neighbour keys come from the chain by group position: true asks for the previous
            // side, false for the next. ExistLeftBeam and ExistRightBeam treat 0 as no neighbour,
            // and GetRebarDataOfAdjoinElement looks up rebar records with these keys.
            PrevBeamKey = contBeamData.GetGroupFirstBeamKey(index, true);
            NextBeamKey = contBeamData.GetGroupFirstBeamKey(index, false);

            MyFloorID = DBManager.Instance.GetFloorFromUniqueID(currBeamKey);

            MyGrpBeamKey = contBeamData.GrpContBeamList[index];
            PrevGrpBeamKey = contBeamData.GetGroupBeamKey(index, true);
            NextGrpBeamKey = contBeamData.GetGroupBeamKey(index, false);

            // Footing girders are treated as girders here. That makes GetColumnWidth read
            // connected columns instead of girders, and makes GetJointLength use the tension case.
            IsGirder = contBeamData.IsGirder || contBeamData.IsFootingGirder;
            IsNormalBeam = contBeamData.IsNormalMember(index);
            // A preference value of 1 selects the bent rule and every other value selects hooks.
            // Under hooks, SetRebarConnectDataFor1Layer picks Hook180 in place of a column anchor.
            IsRebarBent = (ParaManager.Instance.PreferenceDrawing.AnchorRuleOfBeamRebar == 1);

            // The order matters. Connection data uses Fy and Fc through GetAnchorLength, and it
            // uses the column widths and zone lengths when totalling bar lengths.
            SetMaterialData();
            SetLengthData(index, contBeamData, contBeamOutline);
            SetRebarConnectData(index, contBeamData, contBeamOutline);
        }

        #region 보 정보 설정
        /// <summary>
        /// 개별보의 길이 정보를 설정
        /// </summary>
        private void SetLengthData(int index, ContRebarBeam contBeamData, ContRebarBeamOutline contBeamOutline)
        {
            // Copies this beam's four column widths and nine zone lengths from the outline. Column
            // widths use the index-aware GetColumnWidth, which needs IsGirder and MyGrpBeamKey
            // from SetData. Zone lengths are read as 0 left, 1 center and 2 right, with no
            // rounding or range checks here.
            ContRebarBeamUnitOutline beamOutline = contBeamOutline[index];

            // 보 macro부재의 기둥폭
            ColumnWidth[0] = GetColumnWidth(contBeamData, beamOutline, true, true, index);
            ColumnWidth[1] = GetColumnWidth(contBeamData, beamOutline, true, false, index);
            ColumnWidth[2] = GetColumnWidth(contBeamData, beamOutline, false, true, index);
            ColumnWidth[3] = GetColumnWidth(contBeamData, beamOutline, false, false, index);

            // 상단 주근 배근길이
            TopMainSectionLength[0] = beamOutline.TopMainSectionLength(0);
            TopMainSectionLength[1] = beamOutline.TopMainSectionLength(1);
            TopMainSectionLength[2] = beamOutline.TopMainSectionLength(2);

            // 하단 주근 배근길이
            BotMainSectionLength[0] = beamOutline.BotMainSectionLength(0);
            BotMainSectionLength[1] = beamOutline.BotMainSectionLength(1);
            BotMainSectionLength[2] = beamOutline.BotMainSectionLength(2);

            // 늑근 배근길이
            StirrupSectionLength[0] = beamOutline.StirrupSectionLength(0);
            StirrupSectionLength[1] = beamOutline.StirrupSectionLength(1);
            StirrupSectionLength[2] = beamOutline.StirrupSectionLength(2);
        }

        /// <summary>
        /// Reads the yield strengths from the left section of the beam's rebar record, and the
        /// concrete strength from the beam's material. Only the left section is consulted, so all
        /// three zones share these values even if their grades differ.
        /// </summary>
        private void SetMaterialData()
        {
            BemEle beamData = null;
            BeamRebar beamRebar = null;
            Material material = null;

            DBManager.Instance.GetBemEle(this.MyBeamKey, ref beamData);
            // The rebar record is keyed by ContRebarBeam.GetBeamKey of this beam's key.
            // GetRebarDataOfAdjoinElement and GetRebarDia use the same lookup.
            DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(this.MyBeamKey), ref beamRebar);
            DBManager.Instance.GetMaterial(beamData.MatID, ref material);

            // Without a rebar record, the Fy values already held (from the constructor or an
            // earlier call) stay; Fc is still updated below.
            if (beamRebar != null)
            {
                BemSecRebarRec commonRebar = beamRebar.SecBar_Left as BemSecRebarRec;

                // 상단주근
                string topdia = "";
                // The top grade comes from the first top corner layer only. A section with no top
                // layers passes an empty grade to GetRebarFy.
                if (commonRebar.CornerBar_Top.Count > 0)
                    topdia = commonRebar.CornerBar_Top[0].Grade;
                // GetAnchorLength, GetJointLength and GetAngchorLengthInfo use Fy[0] for both top
                // and bottom bars. They read Fy[1], filled next from the side bar's grade, only
                // for rebarPos 2.
                this.Fy[0] = ParaManager.Instance.GetRebarFy(topdia);

                //하단주근
                this.Fy[1] = ParaManager.Instance.GetRebarFy(commonRebar.SideBar.Grade);

                //늑근
                this.Fy[2] = ParaManager.Instance.GetRebarFy(commonRebar.StirrupBar.Grade);
            }

            // Fc comes from the concrete grade of the beam's material, whether or not a rebar
            // record exists.
            this.Fc = ParaManager.Instance.GetConcFc(material.ConcreteGrade);
        }

        /// <summary>
        /// 상단주근/하단주근/하부측면근 배근에 대한 연결정보 설정
        /// </summary>
        private void SetRebarConnectData(int index, ContRebarBeam contBeamData, ContRebarBeamOutline contBeamOutline)
        {
            // Builds connection data for the three zones in the order left, center, right. It
            // needs the current beam's rebar record. Without it nothing is built and the sets keep
            // their earlier contents. Missing neighbour records are allowed and leave those
            // neighbour slots null.
            BeamRebar myRebar = null;
            BeamRebar prevRebar = null;
            BeamRebar nextRebar = null;
            if (!GetRebarDataOfAdjoinElement(ref myRebar, ref prevRebar, ref nextRebar))
                return;

            SetRebarConnectDataForPosition(0, myRebar, prevRebar, nextRebar, index, contBeamData, contBeamOutline);
            SetRebarConnectDataForPosition(1, myRebar, prevRebar, nextRebar, index, contBeamData, contBeamOutline);
            SetRebarConnectDataForPosition(2, myRebar, prevRebar, nextRebar, index, contBeamData, contBeamOutline);
        }

        /// <summary>
        /// Fills one zone's unit set. It first picks three section records for bottom and side bars
        /// (l, c, r: left neighbour, the zone's own section, right neighbour) and three for top
        /// bars (p, t, n), because a center zone may be missing for one face only. It then builds
        /// one unit layer per top and bottom layer and one side-bar layer, each with end
        /// connections and lengths.
        /// </summary>
        private void SetRebarConnectDataForPosition(int sectPos, 
                                                    BeamRebar myRebar, BeamRebar prevRebar, BeamRebar nextRebar,
                                                    int index, ContRebarBeam contBeamData, ContRebarBeamOutline contBeamOutline)
        {
            ContRebarBeamUnitSet unitSet = null;
            BemSecRebarRec lrebar = null;
            BemSecRebarRec crebar = null;
            BemSecRebarRec rrebar = null;
            BemSecRebarRec prebar = null;
            BemSecRebarRec trebar = null;
            BemSecRebarRec nrebar = null;

            ContRebarBeamUnitOutline drawBeam = contBeamOutline[index];
            // Whether a bottom or top center zone exists is judged on layer 0 only, from the
            // outline points. When it does not exist, the center record is skipped and the right
            // (or left) record stands in as the neighbour.
            bool existBotCenterSect = ExistMainCenterSection(myRebar, drawBeam, 0, false);
            bool existTopCenterSect = ExistMainCenterSection(myRebar, drawBeam, 0, true);
            if (sectPos == 0)
            {
                unitSet = this.LeftBarEndConnect;

                if (prevRebar != null)
                    lrebar = prevRebar.SecBar_Right as BemSecRebarRec;

                crebar = myRebar.SecBar_Left as BemSecRebarRec;
                // At the left end, the right-hand neighbour is the own center record when a bottom
                // center zone exists, otherwise the own right record. The left neighbour is the
                // previous beam's right record, which stays null for the first beam or when that
                // record is missing.
                rrebar = existBotCenterSect ? myRebar.SecBar_Center as BemSecRebarRec : myRebar.SecBar_Right as BemSecRebarRec;

                prebar = lrebar;
                trebar = crebar;
                nrebar = existTopCenterSect ? myRebar.SecBar_Center as BemSecRebarRec : myRebar.SecBar_Right as BemSecRebarRec;
            }
            else if (sectPos == 1)
            {
                unitSet = this.CenterBarEndConnect;

                lrebar = myRebar.SecBar_Left as BemSecRebarRec;
                crebar = existBotCenterSect ? myRebar.SecBar_Center as BemSecRebarRec : myRebar.SecBar_Right as BemSecRebarRec;
                rrebar = myRebar.SecBar_Right as BemSecRebarRec;

                prebar = lrebar;
                // Without a top center zone, the center top bars are taken from whichever end
                // section has the smaller total top bar area, and a tie selects the right section.
                // For example, areas of 1500 on the left and 1200 on the right select the right
                // record.
                trebar = existTopCenterSect ? myRebar.SecBar_Center as BemSecRebarRec : (lrebar.GetTopBarTotalArea() < rrebar.GetTopBarTotalArea() ? lrebar : rrebar);
                nrebar = rrebar;
            }
            else if (sectPos == 2)
            {
                unitSet = this.RightBarEndConnect;

                // The right end mirrors the left end. The own right record is current, the next
                // beam's left record is the right neighbour, and the center or left record is the
                // left neighbour.
                lrebar = existBotCenterSect ? myRebar.SecBar_Center as BemSecRebarRec : myRebar.SecBar_Left as BemSecRebarRec;
                crebar = myRebar.SecBar_Right as BemSecRebarRec;
                if (nextRebar != null)
                    rrebar = nextRebar.SecBar_Left as BemSecRebarRec;

                prebar = existTopCenterSect ? myRebar.SecBar_Center as BemSecRebarRec : myRebar.SecBar_Left as BemSecRebarRec;
                trebar = crebar;
                nrebar = rrebar;
            }

            // Clearing first keeps repeated SetData calls from appending duplicate layers.
            unitSet.Clear();

            RebarNumDia data = null;

            // 상단주근 연결정보 입력
            for (int layer = 0; layer < trebar.CornerBar_Top.Count; ++layer)
            {
                // A layer whose own count or size resolves to zero is skipped. Later layers then
                // shift down, so list positions no longer match source layer numbers. For example,
                // source layers 0 and 2 with layer 1 empty end up at list positions 0 and 1.
                if (GetNumNDiaOfBeamSectRebarAll(trebar, prebar, nrebar, layer, 0, ref data))
                {
                    ContRebarBeamUnitLayer unitLayer = null;
                    SetRebarConnectDataFor1Layer(ref unitLayer, sectPos, data, index, contBeamData, contBeamOutline, true);
                    // Units start with the corner size from SetRebarConnectDataFor1Layer. This
                    // call then gives every unit beyond the corner count the middle-bar size.
                    SetMiddleBarDia(unitLayer, trebar.CornerBar_Top[layer].Num, trebar.MiddleBar_Top[layer].Dia);
                    // Spacing is stored per layer. The first layer gets 0 and source layer n gets
                    // the section's spacing entry n-1, so layer 2 reads TopBarSpace[1].
                    unitLayer.Space = (layer == 0) ? 0 : trebar.TopBarSpace[layer - 1];
                    unitSet.TopRebarUnitLayerList.Add(unitLayer);
                }
            }

            // 하단주근 연결정보 입력
            for (int layer = 0; layer < crebar.CornerBar_Bot.Count; ++layer)
            {
                // Bottom layers use the zone's own record c, with l and r as neighbours, and pos
                // 1.
                if (GetNumNDiaOfBeamSectRebarAll(crebar, lrebar, rrebar, layer, 1, ref data))
                {
                    ContRebarBeamUnitLayer unitLayer = null;
                    SetRebarConnectDataFor1Layer(ref unitLayer, sectPos, data, index, contBeamData, contBeamOutline, false);
                    SetMiddleBarDia(unitLayer, crebar.CornerBar_Bot[layer].Num, crebar.MiddleBar_Bot[layer].Dia);
                    unitLayer.Space = (layer == 0) ? 0 : crebar.BotBarSpace[layer - 1];
                    unitSet.BotRebarUnitLayerList.Add(unitLayer);
                }
            }

            // 하부측면근 연결정보 입력
            if (GetNumNDiaOfBeamSectRebarAll(crebar, lrebar, rrebar, 0, 2, ref data))
            {
                // Side bars form at most one layer per zone, read with layer 0 and pos 2. The
                // count covers both faces, because GetNumNDiaOfBeamSectRebar doubles SideBar.Num.
                ContRebarBeamUnitLayer unitLayer = null;
                SetRebarConnectDataForSideBar(ref unitLayer, sectPos, data, index, contBeamData, contBeamOutline);
                unitSet.SideRebarUnitLayerList.Add(unitLayer);
            }
        }

        /// <summary>
        /// Creates cbarNum units of the corner size, then sets each unit's left and right end type
        /// and its length. The end rule depends on whether ConnectStatus reports this zone as the
        /// chain end, whether the neighbour's size matches, and the bent/hook preference. The
        /// length starts from the zone length, may switch to an outline "Opp" length, and then gets
        /// end allowances for Anchor, Continue and Hook90. Finish and Hook180 add no allowance.
        /// </summary>
        private void SetRebarConnectDataFor1Layer(ref ContRebarBeamUnitLayer unitLayer, int sectPos, RebarNumDia data, int index, ContRebarBeam contBeamData, ContRebarBeamOutline contBeamOutline, bool bTop)
        {
            SetSizeContRebarBeamUnitLayer(ref unitLayer, data.cbarNum, data.cbarDia);

            // 각 배근정보의 [시작부재]연결 정보
            if (sectPos == 0 && contBeamOutline.ConnectStatus(index, bTop, true) != 0) // 최단계 배근부재
            {
                // Status 1 gives top bars, and any bar under the bent rule, a column anchor;
                // bottom bars under the hook rule get Hook180. Any other nonzero status swaps
                // which face gets Hook180.
                if (contBeamOutline.ConnectStatus(index, bTop, true) == 1)// 정착부재가 없는 경우
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        // GetColAnchorType still chooses between Anchor and Hook90 by comparing
                        // the anchor length with the column width at that corner.
                        unitLayer[idx].LeftEndConnect = bTop || IsRebarBent ? GetColAnchorType(data.cbarDia, true, bTop) : EndConnectType.Hook180; 
                    }
                }
                else// 연장부재가 없는 경우
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].LeftEndConnect = !bTop || IsRebarBent ? GetColAnchorType(data.cbarDia, true, bTop) : EndConnectType.Hook180; 
                    }
                }
            }
            else
            {
                // Any size difference from the left neighbour ends every bar here. At the left end
                // each bar is anchored into the column, or gets Hook180 under the hook rule when a
                // previous beam exists; in other zones it is marked Finish. A null neighbour gives
                // lbarDia 0, and cbarDia is nonzero by this point, so a missing neighbour always
                // counts as a difference.
                if (data.cbarDia != data.lbarDia)
                {
                    if (this.ExistLeftBeam)
                    {
                        for (int idx = 0; idx < data.cbarNum; ++idx)
                        {
                            unitLayer[idx].LeftEndConnect = sectPos == 0 ? IsRebarBent ? GetColAnchorType(data.cbarDia, true, bTop) : EndConnectType.Hook180 : EndConnectType.Finish;
                        }
                    }
                    else
                    {
                        for (int idx = 0; idx < data.cbarNum; ++idx)
                        {
                            unitLayer[idx].LeftEndConnect = sectPos == 0 ? GetColAnchorType(data.cbarDia, true, bTop) : EndConnectType.Finish;
                        }
                    }
                }
                else
                {
                    // 이전 보와 배근이 같을때,
                    int minNum = System.Math.Min(data.cbarNum, data.lbarNum);
                    // Equal sizes continue bar by bar up to the smaller count, and the extra bars
                    // end as above. For example, 5 bars here against 3 on the left give units 0 to
                    // 2 Continue and units 3 and 4 Finish in the center zone; at the left end,
                    // units 3 and 4 get a column anchor type or Hook180.
                    int idx = 0;
                    for (idx = 0; idx < minNum; ++idx)
                        unitLayer[idx].LeftEndConnect = EndConnectType.Continue;
                    for ( ; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].LeftEndConnect = sectPos == 0 ? IsRebarBent ? GetColAnchorType(data.cbarDia, true, bTop) : EndConnectType.Hook180 : EndConnectType.Finish; 
                    }
                }
            }


            // 각 배근정보의 [끝 부재]연결 정보
            if (sectPos == 2 && contBeamOutline.ConnectStatus(index, bTop, false) != 0) // 최단계 배근부재
            {
                // The right end repeats the left-end rules with ConnectStatus(..., false),
                // rbarDia, rbarNum, ExistRightBeam and zone 2.
                if (contBeamOutline.ConnectStatus(index, bTop, false) == 1)// 정착부재가 없는 경우
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].RightEndConnect = bTop || IsRebarBent ? GetColAnchorType(data.cbarDia, false, bTop) : EndConnectType.Hook180; 
                    }
                }
                else// 연장부재가 없는 경우
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].RightEndConnect = !bTop || IsRebarBent ? GetColAnchorType(data.cbarDia, false, bTop) : EndConnectType.Hook180; 
                    }
                }
            }
            else
            {
                if (data.cbarDia != data.rbarDia)
                {
                    if (this.ExistRightBeam)
                    {
                        for (int idx = 0; idx < data.cbarNum; ++idx)
                        {
                            unitLayer[idx].RightEndConnect = sectPos == 2 ? IsRebarBent ? GetColAnchorType(data.cbarDia, false, bTop) : EndConnectType.Hook180 : EndConnectType.Finish;
                        }
                    }
                    else
                    {
                        for (int idx = 0; idx < data.cbarNum; ++idx)
                        {
                            unitLayer[idx].RightEndConnect = sectPos == 2 ? GetColAnchorType(data.cbarDia, false, bTop) : EndConnectType.Finish;
                        }
                    }
                }
                else
                {
                    // 이전 보와 배근이 같을때,
                    int minNum = System.Math.Min(data.cbarNum, data.rbarNum);
                    int idx = 0;
                    for (idx = 0; idx < minNum; ++idx)
                        unitLayer[idx].RightEndConnect = EndConnectType.Continue;
                    for ( ; idx < data.cbarNum; ++idx)
                        unitLayer[idx].RightEndConnect = sectPos == 2 ? IsRebarBent ? GetColAnchorType(data.cbarDia, false, bTop) : EndConnectType.Hook180 : EndConnectType.Finish;
                }
            }

            // 각 배근정보의 배근길이
            ContRebarBeamUnitOutline drawBeam = contBeamOutline[index];
            // Lengths are set only after both end types are known, because the "Opp" length switch
            // and the end allowances both read them.
            for (int idx = 0; idx < unitLayer.Count; ++idx)
            {
                // Every unit starts from the zone length of its face, so all units in a layer
                // share the same base before the switches and allowances below.
                ContRebarBeamUnit rebarUnit = unitLayer[idx];

                // 해당 구간의 기본배근길이 설정
                rebarUnit.RebarLength = (bTop) ? TopMainSectionLength[sectPos] : BotMainSectionLength[sectPos];

                // Cont 배근 설계 방식에서 상향으로 배근한 경우
                if (this.IsNormalBeam)
                {
                    // For normal beams, two cases take the outline's "Opp" section length instead
                    // of the zone length: top bars in the center zone that stop (Finish) on either
                    // side, and bottom end-zone bars whose inner end is Finish.
                    if (bTop && sectPos == 1){
                        if (rebarUnit.LeftEndConnect == EndConnectType.Finish || rebarUnit.RightEndConnect == EndConnectType.Finish){
                            rebarUnit.RebarLength = drawBeam.OppCenterMainSectionLength(rebarUnit, bTop);
                        }
                    }
                    if (!bTop && sectPos == 0){
                        if (rebarUnit.RightEndConnect == EndConnectType.Finish)
                            rebarUnit.RebarLength = drawBeam.OppBotMainSectionLength(sectPos);
                    }
                    else if (!bTop && sectPos == 2){
                        if (rebarUnit.LeftEndConnect == EndConnectType.Finish)
                            rebarUnit.RebarLength = drawBeam.OppBotMainSectionLength(sectPos);
                    }
                }

                // Cont 배근 설계 방식에서 하향으로 배근한 경우
                else
                {
                    // Other beams make the same switch with the faces exchanged: bottom bars in
                    // the center zone, and top bars in the end zones.
                    if (!bTop && sectPos == 1) {
                        if (rebarUnit.LeftEndConnect == EndConnectType.Finish || rebarUnit.RightEndConnect == EndConnectType.Finish){
                            rebarUnit.RebarLength = drawBeam.OppCenterMainSectionLength(rebarUnit, bTop);
                        }
                    }
                    if (bTop && sectPos == 0){
                        if (rebarUnit.RightEndConnect == EndConnectType.Finish)
                            rebarUnit.RebarLength = drawBeam.OppTopMainSectionLength(sectPos);
                    }
                    else if (bTop && sectPos == 2){
                        if (rebarUnit.LeftEndConnect == EndConnectType.Finish)
                            rebarUnit.RebarLength = drawBeam.OppTopMainSectionLength(sectPos);
                    }
                }

                // 해당 배근길이 결정에 대한 좌측단부 조건처리
                if (rebarUnit.LeftEndConnect == EndConnectType.Anchor)
                {
                    // An anchored end adds the anchor length computed for the left zone and this
                    // face (0 top, 1 bottom).
                    rebarUnit.RebarLength += GetAnchorLength(0, bTop ? 0 : 1);
                }
                else if (rebarUnit.LeftEndConnect == EndConnectType.Continue)
                {
                    // A continuing bar adds half the column width only in the left end zone. In
                    // the center and right zones, Continue adds nothing to the left end.
                    if (sectPos == 0)
                        rebarUnit.RebarLength += bTop ? LUColumnWidth / 2.0 : LDColumnWidth / 2.0;
                }
                else if (rebarUnit.LeftEndConnect == EndConnectType.Hook90)
                {
                    // A 90-degree hook runs across the column width less 80 and then adds the hook
                    // extension from GetHookALength. For example, a column 500 wide and a 120
                    // extension add 420 + 120 = 540.
                    rebarUnit.RebarLength += bTop ? LUColumnWidth - 80 : LDColumnWidth - 80;
                    rebarUnit.RebarLength += GetHookALength(0, bTop ? 0 : 1);
                }

                // 해당 배근길이 결정에 대한 우측단부 조건처리
                if (rebarUnit.RightEndConnect == EndConnectType.Anchor)
                {
                    // The right end applies the same three allowances, using zone 2 and the right
                    // column widths. Continue adds half a column width only in the right end zone.
                    rebarUnit.RebarLength += GetAnchorLength(2, bTop ? 0 : 1);
                }
                else if (rebarUnit.RightEndConnect == EndConnectType.Continue)
                {
                    if (sectPos == 2)
                        rebarUnit.RebarLength += bTop ? RUColumnWidth / 2.0 : RDColumnWidth / 2.0;
                }
                else if (rebarUnit.RightEndConnect == EndConnectType.Hook90)
                {
                    rebarUnit.RebarLength += bTop ? RUColumnWidth - 80 : RDColumnWidth - 80;
                    rebarUnit.RebarLength += GetHookALength(2, bTop ? 0 : 1);
                }
            }
        }

        /// <summary>
        /// Builds the side-bar layer for one zone. Ends are marked Finish only at chain-end zones
        /// where EqualConnectStatus is false. Elsewhere, a change in count or size from the
        /// neighbour gives Anchor, and a match gives Continue. Lengths start from the top zone
        /// length, so side bars follow the top-bar zones.
        /// </summary>
        private void SetRebarConnectDataForSideBar(ref ContRebarBeamUnitLayer unitLayer, int sectPos, RebarNumDia data, int index, ContRebarBeam contBeamData, ContRebarBeamOutline contBeamOutline)
        {
            SetSizeContRebarBeamUnitLayer(ref unitLayer, data.cbarNum, data.cbarDia);

            // 각 배근정보의 [시작부재]연결 정보
            if (sectPos == 0 && !contBeamOutline.EqualConnectStatus(index, true))
            {
                for (int idx = 0; idx < data.cbarNum; ++idx)
                {
                    unitLayer[idx].LeftEndConnect = EndConnectType.Finish;
                }
            }
            else
            {
                // Unlike main bars, side bars compare count as well as size, and a mismatch
                // anchors every bar instead of continuing some of them.
                if (data.cbarDia != data.lbarDia || data.cbarNum != data.lbarNum)
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].LeftEndConnect = EndConnectType.Anchor;
                    }
                }
                else
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].LeftEndConnect = EndConnectType.Continue;
                    }
                }
            }

            // 각 배근정보의 [끝 부재]연결 정보
            if (sectPos == 2 && !contBeamOutline.EqualConnectStatus(index, false))
            {
                for (int idx = 0; idx < data.cbarNum; ++idx)
                {
                    unitLayer[idx].RightEndConnect = EndConnectType.Finish;
                }
            }
            else
            {
                if (data.cbarDia != data.rbarDia || data.cbarNum != data.rbarNum)
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].RightEndConnect = EndConnectType.Anchor;
                    }
                }
                else
                {
                    for (int idx = 0; idx < data.cbarNum; ++idx)
                    {
                        unitLayer[idx].RightEndConnect = EndConnectType.Continue;
                    }
                }
            }

            // 각 배근정보의 배근길이
            for (int idx = 0; idx < unitLayer.Count; ++idx)
            {
                ContRebarBeamUnit rebarUnit = unitLayer[idx];

                // Side bars have no "Opp" length switch; only the end allowances below change this
                // base.
                rebarUnit.RebarLength = TopMainSectionLength[sectPos];

                if (rebarUnit.LeftEndConnect == EndConnectType.Anchor)
                {
                    // An anchored side bar takes the full anchor length if it fits within the
                    // upper column width less 80. Otherwise it runs that width and adds a hook
                    // extension. For example, an anchor length of 600 in a column 500 wide gives
                    // 420 plus the extension.
                    double anchorLength = GetAnchorLength(0, 2);
                    if (Constants.EqualLessthan(anchorLength, LUColumnWidth - 80))
                    {
                        rebarUnit.RebarLength += anchorLength;
                    }
                    else
                    {
                        rebarUnit.RebarLength += LUColumnWidth - 80;
                        rebarUnit.RebarLength += GetHookALength(0, 2);
                    }
                }
                else if (rebarUnit.LeftEndConnect == EndConnectType.Finish)
                {
                    // A Finish end still adds the full anchor length, without comparing it against
                    // the column width.
                    rebarUnit.RebarLength += GetAnchorLength(0, 2);
                }
                else if (rebarUnit.LeftEndConnect == EndConnectType.Continue)
                {
                    // As with main bars, continuing side bars add half the upper column width only
                    // in the left end zone.
                    if (sectPos == 0)
                        rebarUnit.RebarLength += LUColumnWidth / 2.0;
                }

                if (rebarUnit.RightEndConnect == EndConnectType.Anchor)
                {
                    double anchorLength = GetAnchorLength(2, 2);
                    // The right end mirrors the left end, measured against the right upper column
                    // width.
                    if (Constants.EqualLessthan(anchorLength, RUColumnWidth - 80))
                    {
                        rebarUnit.RebarLength += anchorLength;
                    }
                    else
                    {
                        rebarUnit.RebarLength += RUColumnWidth - 80;
                        rebarUnit.RebarLength += GetHookALength(0, 2);
                    }
                }
                else if (rebarUnit.RightEndConnect == EndConnectType.Finish)
                {
                    rebarUnit.RebarLength += GetAnchorLength(2, 2);
                }
                else if (rebarUnit.RightEndConnect == EndConnectType.Continue)
                {
                    if (sectPos == 2)
                        rebarUnit.RebarLength += RUColumnWidth / 2.0;
                }
            }
        }

        /// <summary>
        /// ContRebarBeamUnitLayer 크기 설정 및 멤버변수 초기 설정
        /// </summary>
        private void SetSizeContRebarBeamUnitLayer(ref ContRebarBeamUnitLayer unitLayer, int num, int dia)
        {
            // Always creates a fresh layer through the ref parameter, replacing the caller's null
            // placeholder. Callers reach this only after a nonzero count was found, so the layer
            // is never empty.
            unitLayer = new ContRebarBeamUnitLayer();
            for (int idx = 0; idx < num; ++idx)
            {
                ContRebarBeamUnit eachRebarUnit = new ContRebarBeamUnit();
                eachRebarUnit.Dia = dia;
                unitLayer.Add(eachRebarUnit);
            }
        }

        /// <summary>
        /// The bars after a layer's corner bars are its middle bars, of their own size.
        /// </summary>
        private static void SetMiddleBarDia(ContRebarBeamUnitLayer unitLayer, int cornerNum, string middleDia)
        {
            // An unknown middle-bar grade key leaves every unit at the corner size. Otherwise
            // units from cornerNum onward get the middle size: with 2 corner and 3 middle bars,
            // units 2, 3 and 4 get it.
            if (!ParaManager.Instance.Rebars.Contains(middleDia))
                return;
            int dia = ParaManager.Instance.Rebars[middleDia].Dia;
            for (int idx = cornerNum; idx < unitLayer.Count; ++idx)
                unitLayer[idx].Dia = dia;
        }

        #region 기둥폭 계산 method
        /// <summary>
        /// Returns the horizontal distance between the beam corner and the column corner at one end
        /// and face of the outline, or 0 when no connected member is found. Girders look for a
        /// column at that corner. Other beams look for a girder at that end and pass no isLower to
        /// the lookup.
        /// </summary>
        private double GetColumnWidth(ContRebarBeam contBeamData, ContRebarBeamUnitOutline beamOutline, bool isLeft, bool isLower)
        {
            double columnWidth = 0.0;

            int colKey = 0;
            if (this.IsGirder)
            {
                colKey = contBeamData.GetColumnKey(this.MyGrpBeamKey, isLeft, isLower);
            }
            else
            {
                colKey = contBeamData.GetGirderKey(this.MyGrpBeamKey, isLeft);
            }

            if (colKey != 0)
            {
                if (isLeft)
                {
                    if (isLower)
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_LD.x - beamOutline.Column_LD.x);
                    }
                    else
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_LU.x - beamOutline.Column_LU.x);
                    }
                }
                else
                {
                    if (isLower)
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_RD.x - beamOutline.Column_RD.x);
                    }
                    else
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_RU.x - beamOutline.Column_RU.x);
                    }
                }
            }
            
            return columnWidth;
        }
        /// <summary>
        /// Index-aware variant used by SetLengthData. For girders, the connection key comes from
        /// ContRebarBeam.ConnectColList, which holds two entries per joint along the chain. Other
        /// beams ask GetGirderKey, as in the overload above. The width measurement itself is
        /// identical.
        /// </summary>
        private double GetColumnWidth(ContRebarBeam contBeamData, ContRebarBeamUnitOutline beamOutline, bool isLeft, bool isLower, int index)
        {
            double columnWidth = 0.0;

            int connKey;
            if (this.IsGirder)
            {
                // Slot = joint * 2, plus 0 for lower or 1 for upper. Beam index has its left joint
                // at index and its right joint at index + 1. For index 1: left lower 2, left upper
                // 3, right lower 4, right upper 5. So the right end of beam 1 reads the same slots
                // as the left end of beam 2.
                int dirIndex = index * 2 + (isLower ? 0 : 1) + (isLeft ? 0 : 2);
                connKey = contBeamData.ConnectColList[dirIndex];
                contBeamData.GetColumnKey(this.MyGrpBeamKey, isLeft, isLower);
            }
            else
            {
                connKey = contBeamData.GetGirderKey(this.MyGrpBeamKey, isLeft);
            }

            // A zero key means no connected member at that corner and leaves the width at 0, which
            // the Exist...Column properties read as no column.
            if (connKey != 0)
            {
                if (isLeft)
                {
                    if (isLower)
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_LD.x - beamOutline.Column_LD.x);
                    }
                    else
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_LU.x - beamOutline.Column_LU.x);
                    }
                }
                else
                {
                    if (isLower)
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_RD.x - beamOutline.Column_RD.x);
                    }
                    else
                    {
                        columnWidth = System.Math.Abs(beamOutline.Beam_RU.x - beamOutline.Column_RU.x);
                    }
                }
            }

            return columnWidth;
        }
        #endregion
        #endregion

        #region 편심 계산 method
        /// <summary>
        /// Returns a pair of factors from the girder or beam assignment code. Top (0) gives
        /// TopExFactor then TopInFactor, bottom (1) gives the Bot pair, and stirrups (2) give
        /// StirrupEnd twice. Any other case leaves both entries 0.
        /// </summary>
        public static double[] GetSectionLengthRatio(bool isGirderType, int whatCase)
        {
            double[] ration = new double[2];
            
            if (whatCase == 0) //상단근
            {
                ration[0] = isGirderType ? ParaManager.Instance.BeamCode.GirderRebarAssignInfo.TopExFactor : ParaManager.Instance.BeamCode.BeamRebarAssignInfo.TopExFactor;
                ration[1] = isGirderType ? ParaManager.Instance.BeamCode.GirderRebarAssignInfo.TopInFactor : ParaManager.Instance.BeamCode.BeamRebarAssignInfo.TopInFactor;
            }
            else if(whatCase == 1) //하단근
            {
                ration[0] = isGirderType ? ParaManager.Instance.BeamCode.GirderRebarAssignInfo.BotExFactor : ParaManager.Instance.BeamCode.BeamRebarAssignInfo.BotExFactor;
                ration[1] = isGirderType ? ParaManager.Instance.BeamCode.GirderRebarAssignInfo.BotInFactor : ParaManager.Instance.BeamCode.BeamRebarAssignInfo.BotInFactor;
            }
            else if(whatCase == 2) //늑근
            {
                ration[0] = isGirderType ? ParaManager.Instance.BeamCode.GirderRebarAssignInfo.StirrupEnd : ParaManager.Instance.BeamCode.BeamRebarAssignInfo.StirrupEnd;
                ration[1] = isGirderType ? ParaManager.Instance.BeamCode.GirderRebarAssignInfo.StirrupEnd : ParaManager.Instance.BeamCode.BeamRebarAssignInfo.StirrupEnd;
            }

            return ration;
        }
        /// <summary>
        /// For non-normal members, the top and bottom cases are exchanged before the lookup;
        /// stirrups are never exchanged. The exchange sends 0 to 1 and every other value to 0, so
        /// case 3 on a non-normal member reads the top factors.
        /// </summary>
        public static double[] GetSectionLengthRatio(bool isGirderType, bool isNormalType, int whatCase)
        {
            double[] ration = new double[2];
            if (isNormalType || whatCase == 2)
            {
                ration = GetSectionLengthRatio(isGirderType, whatCase);
            }
            else
            {
                whatCase = (whatCase == 0) ? 1 : 0;
                ration = GetSectionLengthRatio(isGirderType, whatCase);
            }

            return ration;
        }
        #endregion

        /// <summary>
        /// Rounds a length up to the step set in the drawing preference. Lengths already on a 10
        /// (or 100) boundary stay as they are, and an unrecognised setting returns the input
        /// unchanged.
        /// </summary>
        public static double GetRoundOffLength(double length)
        {
            double dist = length;
            double total, left;
            uint roundOffType = ParaManager.Instance.PreferenceDrawing.RoundOff;
            switch (roundOffType)
            {//반올림 절삭 설정
            // Step 5 within each 10: 1234 has remainder 4, which is at most 5, so it gives 1235.
            // 1237 gives 1240, and 1230 stays 1230.
            case 5:
                total = System.Math.Floor(length / 10) * 10;
                left = length - total;
                if (Constants.EqualsZero(left))
                {
                    dist = total;
                }
                else if (Constants.EqualLessthan(left, 5))
                {
                    dist = total + 5;
                }
                else
                {
                    dist = total + 10;
                }
                break;
            // Step 10: any nonzero remainder rounds up, so 1231 gives 1240.
            case 10:
                total = System.Math.Floor(length / 10) * 10;
                left = length - total;
                if (Constants.EqualsZero(left))
                {
                    dist = total;
                }
                else
                {
                    dist = total + 10;
                }
                break;
            // Step 50 within each 100: 1234 has remainder 34, so it gives 1250. 1260 gives 1300,
            // and 1200 stays 1200.
            case 50:
                total = System.Math.Floor(length / 100) * 100;
                left = length - total;
                if (Constants.EqualsZero(left))
                {
                    dist = total;
                }
                else if (Constants.EqualLessthan(left, 50))
                {
                    dist = total + 50;
                }
                else
                {
                    dist = total + 100;
                }
                break;
            // Step 100: any nonzero remainder rounds up, so 1201 gives 1300.
            case 100:
                total = System.Math.Floor(length / 100) * 100;
                left = length - total;
                if (Constants.EqualsZero(left))
                {
                    dist = total;
                }
                else
                {
                    dist = total + 100;
                }
                break;
            default:
                break;
            }

            return dist;
        }

        #region 부재 철근 정보 설정

        /// <summary>
        /// 연결된 부재들로부터 철근정보 설정
        /// </summary>
        /// <returns>현재부재 철근정보를 찾으면 true, 찾지 못하면 false</returns>
        private bool GetRebarDataOfAdjoinElement(ref BeamRebar myRebar, ref BeamRebar prevRebar, ref BeamRebar nextRebar)
        {
            // The previous and next lookups may use keys that are 0. Only the current record
            // decides the result, and callers accept null neighbours.
            DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(MyBeamKey), ref myRebar);
            DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(PrevBeamKey), ref prevRebar);
            DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(NextBeamKey), ref nextRebar);
            return (myRebar != null);
        }

        /// <summary>
        /// 공통배근정보에서 개수와 지름을 가져옴(시작부재, 끝부재배근정보 포함)
        /// </summary>
        private bool GetNumNDiaOfBeamSectRebarAll(BemSecRebarRec cRebar, BemSecRebarRec lRebar, BemSecRebarRec rRebar, int layer, int pos, ref RebarNumDia data)
        {
            // A fresh RebarNumDia is created on every call, so values from an earlier layer do not
            // carry over into this one.
            data = new RebarNumDia();

            // The current section decides whether the layer exists. A failed neighbour lookup
            // leaves that neighbour's num and dia at 0, which the end rules read as a size
            // mismatch.
            if (!GetNumNDiaOfBeamSectRebar(cRebar, layer, pos, ref data.cbarNum, ref data.cbarDia))
                return false;

            GetNumNDiaOfBeamSectRebar(lRebar, layer, pos, ref data.lbarNum, ref data.lbarDia);
            GetNumNDiaOfBeamSectRebar(rRebar, layer, pos, ref data.rbarNum, ref data.rbarDia);

            return true;
        }

        /// <summary>
        /// 베이스배근정보에서 개수와 지름을 가져옴
        /// </summary>
        private bool GetNumNDiaOfBeamSectRebar(BemSecRebarRec rebar, int layer, int pos, ref int num, ref int dia)
        {
            // Outputs are zeroed first, so a null record or an unknown size key reports 0.
            num = 0;
            dia = 0;
            if (rebar == null)
                return false;

            // The count adds corner and middle bars, so 2 corner and 3 middle bars give 5. The
            // size reported is the corner bars' size.
            if (pos == 0 && layer < rebar.CornerBar_Top.Count)
            {
                // A layer counts corner plus middle bars, at the corner bars' size (the middle bars
                // take their own size in SetMiddleBarDia).
                num = rebar.CornerBar_Top[layer].Num + rebar.MiddleBar_Top[layer].Num;
                if (ParaManager.Instance.Rebars.Contains(rebar.CornerBar_Top[layer].Dia))
                    dia = ParaManager.Instance.Rebars[rebar.CornerBar_Top[layer].Dia].Dia;
            }
            else if (pos == 1 && layer < rebar.CornerBar_Bot.Count)
            {
                num = rebar.CornerBar_Bot[layer].Num + rebar.MiddleBar_Bot[layer].Num;
                if (ParaManager.Instance.Rebars.Contains(rebar.CornerBar_Bot[layer].Dia))
                    dia = ParaManager.Instance.Rebars[rebar.CornerBar_Bot[layer].Dia].Dia;
            }
            else
            {
                // Side bars are counted on both faces, so SideBar.Num 2 gives 4. This branch is
                // also taken for pos 0 or 1 when the layer is beyond the record's count, and it
                // then returns the side-bar values.
                num = rebar.SideBar.Num * 2;
                if (ParaManager.Instance.Rebars.Contains(rebar.SideBar.Dia))
                    dia = ParaManager.Instance.Rebars[rebar.SideBar.Dia].Dia;
            }
            // Success needs both a nonzero count and a known size.
            return (num!=0) && (dia!=0);
        }

        /// <summary>
        /// 기둥 폭을 고려하여 최적의 기둥용 앵커 타입 결정
        /// </summary>
        private EndConnectType GetColAnchorType(int barDia, bool bLeftColumn, bool bTopRebar)
        {
            // Chooses Anchor unless the anchor length for that end and face exceeds the column
            // width at that corner less 80; in that case it chooses Hook90. For example, an anchor
            // length of 600 with an upper-left column 500 wide compares 600 against 420 and
            // returns Hook90. The anchor length comes from GetAnchorLength for zone 0 or 2.
            EndConnectType endConnectType = EndConnectType.Anchor;
            int sectPos = bLeftColumn ? 0 : 2;
            int rebarPos = bTopRebar ? 0 : 1;
            double anchorLength = GetAnchorLength(sectPos, rebarPos);
            if (bLeftColumn)
            {
                if (bTopRebar)
                {
                    if (Constants.Greaterthan(anchorLength, LUColumnWidth - 80))
                        endConnectType = EndConnectType.Hook90;
                }
                else
                {
                    if (Constants.Greaterthan(anchorLength, LDColumnWidth - 80))
                        endConnectType = EndConnectType.Hook90;
                }
            }
            else
            {
                if (bTopRebar)
                {
                    if (Constants.Greaterthan(anchorLength, RUColumnWidth - 80))
                        endConnectType = EndConnectType.Hook90;
                }
                else
                {
                    if (Constants.Greaterthan(anchorLength, RDColumnWidth - 80))
                        endConnectType = EndConnectType.Hook90;
                }
            }
            return endConnectType;
        }

        /// <summary>
        /// 배근구간에 대한 유효 구간 길이가 존재하는지
        /// </summary>
        /// <param name="myRebar">현재 보에 대한 배근정보</param>
        /// <param name="drawBeam">현재 보에 대한 배근 그림용 데이터</param>
        /// <param name="nLayer">배근 레이어</param>
        /// <param name="bTop">상부철근 여부</param>
        /// <returns>유효 배근 구간이 존재하는 경우 true, 아니면 false</returns>
        private bool ExistMainCenterSection(BeamRebar myRebar, ContRebarBeamUnitOutline drawBeam, int nLayer, bool bTop)
        {
            // Checks whether the center zone has width by comparing the x of its left and right
            // corner points. Each corner uses either the normal outline point or the "Opp" point,
            // depending on IsNormalConnect evaluated on the raw record. This lets it run before
            // any unit sets are built.
            Point2D pt1, pt2;
            if (bTop)
            {
                pt1 = IsNormalConnect(myRebar, true, 1, true, nLayer) ? drawBeam.MainSect_TL : drawBeam.OppMainSect_TL;
                pt2 = IsNormalConnect(myRebar, true, 1, false, nLayer) ? drawBeam.MainSect_TR : drawBeam.OppMainSect_TR;
            }
            else
            {
                pt1 = IsNormalConnect(myRebar, false, 1, true, nLayer) ? drawBeam.MainSect_BL : drawBeam.OppMainSect_BL;
                pt2 = IsNormalConnect(myRebar, false, 1, false, nLayer) ? drawBeam.MainSect_BR : drawBeam.OppMainSect_BR;
            }
            // Any difference in x, in either direction, counts as an existing zone.
            return Constants.NotEquals(pt1.x, pt2.x);
        }

        /// <summary>
        /// 지정된 번호의 배근정보 유닛셋을 찾아줌
        /// </summary>
        /// <param name="sectPos">0:왼쪽, 1:가운데, 2:오른쪽</param>
        public ContRebarBeamUnitSet GetContRebarUnitSet(int sectPos)
        {
            // Any value other than 0 or 1 returns the right set, including negative values.
            if (sectPos == 0)
            {
                return this.LeftBarEndConnect;
            }
            else if (sectPos == 1)
            {
                return this.CenterBarEndConnect;
            }
            else
            {
                return this.RightBarEndConnect;
            }
        }
        public ContRebarBeamUnitLayer GetContRebarUnitLayer(bool bTopRebar, int sectPos, int nLayer)
        {
            // No layer range check is made here; ExistRebar provides one.
            if (bTopRebar)
                return GetContRebarUnitSet(sectPos).TopRebarUnitLayerList[nLayer];
            else
                return GetContRebarUnitSet(sectPos).BotRebarUnitLayerList[nLayer];
        }


        /// <summary>
        /// 시작부재 철근 중에 끝마무리 표시가 존재 하는 지 검사
        /// </summary>
        /// <param name="nLayer">보가 배근되어 있는 레이어, 0부터 시작</param>
        /// <param name="bLeftPart">배근정보의 왼쪽/오른쪽 방향에 대한 여부</param>
        /// <param name="bNormalCase">일반적인 상단/하단배근 여부, true : 보통의 경우</param>
        public bool ExistTensRebarEndMark(bool bTopRebar, int nLayer, bool bLeftPart, out bool bNormalCase)
        {
            // Looks for a Finish end that shows bars stopping early on the left or right part. It
            // checks the end zone and the center zone, top bars end first and bottom bars center
            // first. bNormalCase comes back false for: top end-zone matches on non-normal beams,
            // top center matches on normal beams, bottom center matches on non-normal beams, and
            // bottom end-zone matches on normal beams.
            ContRebarBeamUnitSet contUnitSet = null;
            bNormalCase = true;
            if (bTopRebar) // 상부배근
            {
                // 1. 좌측단부(3) : 현재부재 매입부재 연결, 보가 덜 배근된 경우
                contUnitSet = bLeftPart ? this.LeftBarEndConnect : this.RightBarEndConnect;
                // End-zone check: the layer must exist in this end set and in the center set, and
                // the end set must have a Finish on the side facing the center (!bLeftPart).
                if (nLayer < contUnitSet.TopRebarUnitLayerList.Count && ExistRebar(bTopRebar, 1, nLayer))
                {
                    if (ExistFinishConnect(bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                    {
                        if (!this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }

                // 2. 시작단부(1) : 현재부재 처음단부, 철근이 덜 배근된 경우.
                contUnitSet = this.CenterBarEndConnect;
                // Center check: the layer must exist in the end set on that side, and the center
                // set must have a Finish on that same side.
                if (nLayer < contUnitSet.TopRebarUnitLayerList.Count)
                {
                    if (ExistRebar(bTopRebar, bLeftPart ? 0 : 2, nLayer) && ExistFinishConnect(bTopRebar, 1, bLeftPart, nLayer))
                    {
                        if (this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }
            }
            else
            {
                // 1. 시작단부(1) : 현재부재 처음단부, 철근이 덜 배근된 경우.
                contUnitSet = this.CenterBarEndConnect;
                if (nLayer < contUnitSet.BotRebarUnitLayerList.Count)
                {
                    if (ExistRebar(bTopRebar, bLeftPart ? 0 : 2, nLayer) && ExistFinishConnect(bTopRebar, 1, bLeftPart, nLayer))
                    {
                        if (!this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }

                // 2. 좌측단부(3) : 현재부재 매입부재 연결, 보가 덜 배근된 경우
                contUnitSet = bLeftPart ? this.LeftBarEndConnect : this.RightBarEndConnect;
                if (nLayer < contUnitSet.BotRebarUnitLayerList.Count && ExistRebar(bTopRebar, 1, nLayer))
                {
                    // 3. 우측단부(5) : 매입부재 종단
                    if (ExistFinishConnect(bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                    {
                        if (this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 시작부재 철근 중에 끝부재까지 배근 완료 마무리인 경우가 있는지 검사
        /// </summary>
        /// <param name="nLayer">보가 배근되어 있는 레이어, 0부터 시작</param>
        /// <param name="bLeftPart">배근정보의 왼쪽/오른쪽 방향에 대한 여부</param>
        /// <param name="bNormalCase">일반적인 상단/하단배근 여부, true : 보통의 경우</param>
        public bool ExistTensRebarEndFinish(bool bTopRebar, int nLayer, bool bLeftPart, out bool bNormalCase)
        {
            // Uses the same zone order and bNormalCase rules as ExistTensRebarEndMark, but does
            // not require the layer to exist in the other zone.
            ContRebarBeamUnitSet contUnitSet = null;
            bNormalCase = true;
            if (bTopRebar) // 상부배근
            {
                // 1. 우측단부(5) : 끝단철근 종료
                contUnitSet = bLeftPart ? this.LeftBarEndConnect : this.RightBarEndConnect;
                if (nLayer < contUnitSet.TopRebarUnitLayerList.Count)
                {
                    if (ExistFinishConnect(bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                    {
                        if (!this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }

                // 2. 시작단부(1) : 현재부재 처음단부, 철근이 덜 배근된 경우.
                contUnitSet = this.CenterBarEndConnect;
                if (nLayer < contUnitSet.TopRebarUnitLayerList.Count)
                {
                    if (ExistFinishConnect(bTopRebar, 1, bLeftPart, nLayer))
                    {
                        if (this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }
            }
            else
            {
                // 1. 시작단부(1) : 현재부재 처음단부, 철근이 덜 배근된 경우.
                contUnitSet = this.CenterBarEndConnect;
                if (nLayer < contUnitSet.BotRebarUnitLayerList.Count)
                {
                    if (ExistFinishConnect(bTopRebar, 1, bLeftPart, nLayer))
                    {
                        if (!this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }

                // 2. 우측단부(5) : 현재부재 매입부재 연결, 보가 덜 배근된 경우
                contUnitSet = bLeftPart ? this.LeftBarEndConnect : this.RightBarEndConnect;
                if (nLayer < contUnitSet.BotRebarUnitLayerList.Count)
                {
                    if (ExistFinishConnect(bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                    {
                        if (this.IsNormalBeam) bNormalCase = false;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 배근정보가 존재하는지 조사
        /// </summary>
        public bool ExistRebar(bool bTopRebar, int sectPos, int nLayer)
        {
            // A negative layer reports false. Otherwise the layer exists when it is below the
            // count of the chosen face's list in that zone.
            if (nLayer < 0)
                return false;

            if (bTopRebar)
                return (nLayer < GetContRebarUnitSet(sectPos).TopRebarUnitLayerList.Count);
            else
                return (nLayer < GetContRebarUnitSet(sectPos).BotRebarUnitLayerList.Count);
        }

        public bool ExistSideBar()
        {
            // Only the left set is inspected. Side layers are built per zone, so the center and
            // right zones are not consulted here.
            return (this.LeftBarEndConnect.SideRebarUnitLayerList.Count!=0 && this.LeftBarEndConnect.SideRebarUnitLayerList[0].Count!=0);
        }

        /// <summary>
        /// 연결부재 철근과의 연결관계에 대한 결정값 여부 판단
        /// </summary>
        /// <param name="sectPos">0:왼쪽, 1:가운데, 2:오른쪽</param>
        /// <param name="bLeftPart">배근정보의 왼쪽/오른쪽 방향에 대한 여부</param>
        /// <param name="nLayer">보가 배근되어 있는 레이어, 0부터 시작</param>
        public bool ExistConnectType(bool bTopRebar, int sectPos, bool bLeftPart, int nLayer, EndConnectType connectType)
        {
            // An out-of-range layer returns false. Otherwise the chosen layer answers for the
            // requested side and type.
            ContRebarBeamUnitLayerList unitLayerList = bTopRebar ? GetContRebarUnitSet(sectPos).TopRebarUnitLayerList : GetContRebarUnitSet(sectPos).BotRebarUnitLayerList;
            if (nLayer >= unitLayerList.Count)
                return false;

            return unitLayerList[nLayer].ExistConnectType(bLeftPart, connectType);
        }
        public bool ExistHookConnect(bool bTopRebar, bool bLeftPart, int nLayer)
        {
            // The hook, anchor and continue helpers look at the outer end zone on the chosen side:
            // 0 for left and 2 for right. ExistFinishConnect instead takes the zone explicitly.
            int sectPos = bLeftPart ? 0 : 2;
            return ExistConnectType(bTopRebar, sectPos, bLeftPart, nLayer, EndConnectType.Hook90);
        }
        public bool ExistAnchorConnect(bool bTopRebar, bool bLeftPart, int nLayer)
        {
            int sectPos = bLeftPart ? 0 : 2;
            return ExistConnectType(bTopRebar, sectPos, bLeftPart, nLayer, EndConnectType.Anchor);
        }
        public bool ExistContinueConnect(bool bTopRebar, bool bLeftPart, int nLayer)
        {
            int sectPos = bLeftPart ? 0 : 2;
            return ExistConnectType(bTopRebar, sectPos, bLeftPart, nLayer, EndConnectType.Continue);
        }
        public bool ExistFinishConnect(bool bTopRebar, int sectPos, bool bLeftPart, int nLayer)
        {
            return ExistConnectType(bTopRebar, sectPos, bLeftPart, nLayer, EndConnectType.Finish);
        }
        /// <summary>
        /// 직접 배근설계에서 끝부재 철근여부를 확인함
        /// </summary>
        public bool ExistFinishConnect(BeamRebar myRebar, bool bTopRebar, int sectPos, bool bLeftPart, int nLayer)
        {
            // Works on the beam's raw section records rather than the built unit sets. The current
            // record is the zone's own. The adjacent record is the center for end zones, or the
            // left or right record for the center zone. A layer counts as finishing when the
            // adjacent record lacks it, when its corner size key differs, or when the current
            // total count is larger: 4 bars against 3 finish, but 3 against 4 of the same size do
            // not.
            BemSecRebarRec lRebar = myRebar.SecBar_Left as BemSecRebarRec;
            BemSecRebarRec cRebar = myRebar.SecBar_Center as BemSecRebarRec;
            BemSecRebarRec rRebar = myRebar.SecBar_Right as BemSecRebarRec;
            BemSecRebarRec curRebar = null, adjRebar = null;
            if (sectPos == 0)
            {
                curRebar = lRebar;
                adjRebar = cRebar;
            }
            else if (sectPos == 1)
            {
                curRebar = cRebar; 
                adjRebar = bLeftPart ? lRebar : rRebar;
            }
            else if (sectPos == 2)
            {
                curRebar = rRebar;
                adjRebar = cRebar;
            }

            if (bTopRebar)
            {
                if (nLayer < curRebar.CornerBar_Top.Count)
                {
                    // A layer missing from the adjacent record counts as finishing, and this is
                    // tested before any index into that record.
                    if (nLayer >= adjRebar.CornerBar_Top.Count) return true;
                    //연결단 배근정보
                    string curl_dia = curRebar.CornerBar_Top[nLayer].Dia;
                    string adjl_dia = adjRebar.CornerBar_Top[nLayer].Dia;
                    int curl_num = curRebar.CornerBar_Top[nLayer].Num + curRebar.MiddleBar_Top[nLayer].Num;
                    int adjl_num = adjRebar.CornerBar_Top[nLayer].Num + adjRebar.MiddleBar_Top[nLayer].Num;
                    if (curl_dia != adjl_dia || curl_num > adjl_num)
                        return true;
                }
            }
            else
            {
                if (nLayer < curRebar.CornerBar_Bot.Count)
                {
                    if (nLayer >= adjRebar.CornerBar_Bot.Count) return true;
                    //연결단 배근정보
                    string curl_dia = curRebar.CornerBar_Bot[nLayer].Dia;
                    string adjl_dia = adjRebar.CornerBar_Bot[nLayer].Dia;
                    int curl_num = curRebar.CornerBar_Bot[nLayer].Num + curRebar.MiddleBar_Bot[nLayer].Num;
                    int adjl_num = adjRebar.CornerBar_Bot[nLayer].Num + adjRebar.MiddleBar_Bot[nLayer].Num;
                    if (curl_dia != adjl_dia || curl_num > adjl_num)
                        return true;
                }
            }

            return false;
        }

        /// <param name="bTopRebar">true : 상부철근</param>
        /// <param name="sectPos">0:왼쪽, 1:가운데, 2:오른쪽</param>
        public bool IsNormalConnect(bool bTopRebar, int sectPos, bool bLeftPart, int nLayer)
        {
            // A connection is normal unless the rule finds a Finish. For normal beams, top bars
            // check the center zone: on the bLeftPart side when sectPos is 1, and on the opposite
            // side when sectPos is 0 or 2. Bottom bars check an end zone: the zone itself on the
            // bLeftPart side for 0 or 2, or, from the center, the end zone on that side at its
            // inward side. Non-normal beams use the bottom rule for top bars and the top rule for
            // bottom bars.
            bool bNormalConnect = true;
            if (bTopRebar)
            { // 상부배근
                if (this.IsNormalBeam)
                {// 일반보
                    if (sectPos == 1 && ExistFinishConnect(bTopRebar, sectPos, bLeftPart, nLayer))
                        bNormalConnect = false;
                    else if ((sectPos == 0 || sectPos == 2) && ExistFinishConnect(bTopRebar, 1, !bLeftPart, nLayer))
                        bNormalConnect = false;
                }
                else
                {// 큰보
                    if (sectPos == 0 || sectPos == 2)
                    {
                        if (ExistFinishConnect(bTopRebar, sectPos, bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                    else if (sectPos == 1)
                    {
                        if (ExistFinishConnect(bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                }
            }
            else
            { // 하부배근
                if (this.IsNormalBeam)
                {// 일반보
                    if (sectPos == 0 || sectPos == 2)
                    {
                        if (ExistFinishConnect(bTopRebar, sectPos, bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                    else if (sectPos == 1)
                    {
                        if (ExistFinishConnect(bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                }
                else
                {// 큰보
                    if (sectPos == 1 && ExistFinishConnect(bTopRebar, sectPos, bLeftPart, nLayer))
                        bNormalConnect = false;
                    else if ((sectPos == 0 || sectPos == 2) && ExistFinishConnect(bTopRebar, 1, !bLeftPart, nLayer))
                        bNormalConnect = false;
                }
            }

            return bNormalConnect;
        }

        /// <summary>
        /// 직접 배근설계에서 연결타입을 확인한다.
        /// </summary>
        /// <param name="bTopRebar">true : 상부철근</param>
        /// <param name="sectPos">0:왼쪽, 1:가운데, 2:오른쪽</param>
        public bool IsNormalConnect(BeamRebar myRebar, bool bTopRebar, int sectPos, bool bLeftPart, int nLayer)
        {
            // Uses the same decision table as the overload above, but each Finish test reads the
            // raw rebar record through ExistFinishConnect(myRebar, ...). That lets it run during
            // SetRebarConnectDataForPosition, before the unit sets exist. It depends on
            // IsNormalBeam, which SetData assigns before building.
            bool bNormalConnect = true;
            if (bTopRebar)
            { // 상부배근
                if (this.IsNormalBeam)
                {// 일반보
                    if (sectPos == 1 && ExistFinishConnect(myRebar, bTopRebar, sectPos, bLeftPart, nLayer))
                        bNormalConnect = false;
                    else if ((sectPos == 0 || sectPos == 2) && ExistFinishConnect(myRebar, bTopRebar, 1, !bLeftPart, nLayer))
                        bNormalConnect = false;
                }
                else
                {// 큰보
                    if (sectPos == 0 || sectPos == 2)
                    {
                        if (ExistFinishConnect(myRebar, bTopRebar, sectPos, bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                    else if (sectPos == 1)
                    {
                        if (ExistFinishConnect(myRebar, bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                }
            }
            else
            { // 하부배근
                if (this.IsNormalBeam)
                {// 일반보
                    if (sectPos == 0 || sectPos == 2)
                    {
                        if (ExistFinishConnect(myRebar, bTopRebar, sectPos, bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                    else if (sectPos == 1)
                    {
                        if (ExistFinishConnect(myRebar, bTopRebar, bLeftPart ? 0 : 2, !bLeftPart, nLayer))
                            bNormalConnect = false;
                    }
                }
                else
                {// 큰보
                    if (sectPos == 1 && ExistFinishConnect(myRebar, bTopRebar, sectPos, bLeftPart, nLayer))
                        bNormalConnect = false;
                    else if ((sectPos == 0 || sectPos == 2) && ExistFinishConnect(myRebar, bTopRebar, 1, !bLeftPart, nLayer))
                        bNormalConnect = false;
                }
            }

            return bNormalConnect;
        }

        /// <summary>
        /// Computes a development length with RebarLengthCalcUtil.AnchorLength from the stress
        /// case, the position, the yield strength, the concrete strength and the bar size of the
        /// zone.
        /// </summary>
        public double GetAnchorLength(int sectPos, int rebarPos)
        {
            // Bottom bars (1) take the compression length, top and side bars the tension one. Only top bars get
            // the top-portion position.
            RebarStress structureType = RebarStress.Tension;
            if (rebarPos == 1)
                structureType = RebarStress.Compress;

            RebarPos posType = RebarPos.General;
            if (rebarPos == 0)
                posType = RebarPos.TopPortion;

            // Side bars (2) use Fy[1], and top and bottom bars both use Fy[0]. The bar size is the
            // zone's first corner size for the face, not the size of any particular unit.
            uint fy = (rebarPos == 2) ? this.Fy[1] : this.Fy[0];
            int dia = GetRebarDia(sectPos, rebarPos);
            double anchorLength = RebarLengthCalcUtil.AnchorLength(structureType, posType, fy, Fc, dia);
            return anchorLength;
        }
        /// <summary>
        /// Length a hooked top or bottom bar must run from the joint before its end, measured along
        /// the bar through the bend: the anchorage length at the left or right end.
        /// </summary>
        public double JointToHookBendLen(bool bTopRebar, bool bLeftPart)
        {
            // Left part reads zone 0 and right part zone 2; the top face maps to rebarPos 0 and
            // the bottom face to 1.
            return GetAnchorLength(bLeftPart ? 0 : 2, bTopRebar ? 0 : 1);
        }
        /// <summary>
        /// Builds a text line with the inputs GetAnchorLength would use, plus the beam key pair and
        /// the size key found in the record, so an anchor length can be inspected.
        /// </summary>
        public string GetAngchorLengthInfo(int sectPos, int rebarPos)
        {
            RebarStress structureType = RebarStress.Tension;
            if (rebarPos == 1)
                structureType = RebarStress.Compress;

            RebarPos posType = RebarPos.General;
            if (rebarPos == 0)
                posType = RebarPos.TopPortion;

            uint fy = (rebarPos == 2) ? this.Fy[1] : this.Fy[0];
            int dia = GetRebarDia(sectPos, rebarPos);

            string strKey, strDia;

            // strDia reads "Empty" when no record is found, and "Empty/Find" when the record has
            // no bars for that face. Otherwise it is replaced by the bar's size key.
            strKey = string.Format("{0}/{1}", this.MyBeamKey, ContRebarBeam.GetBeamKey(this.MyBeamKey)); strDia = "Empty";
            BeamRebar myRebar = null;
            if (DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(this.MyBeamKey), ref myRebar))
            {
                strDia += "/Find";

                BemSecRebarRec commonRebar = null;
                if (sectPos == 0) { commonRebar = myRebar.SecBar_Left as BemSecRebarRec; }
                else if (sectPos == 1) { commonRebar = myRebar.SecBar_Center as BemSecRebarRec; }
                else if (sectPos == 2) { commonRebar = myRebar.SecBar_Right as BemSecRebarRec; }
                if (rebarPos == 0)
                {
                    if (commonRebar.CornerBar_Top.Count > 0) { strDia = commonRebar.CornerBar_Top[0].Dia; }
                }
                else if (rebarPos == 1)
                {
                    if (commonRebar.CornerBar_Bot.Count > 0) { strDia = commonRebar.CornerBar_Bot[0].Dia; }
                }
                else if (rebarPos == 2) { strDia = commonRebar.SideBar.Dia; }
                else { strDia = commonRebar.StirrupBar.Dia; }
            }

            string anchorLength = string.Format("Key:{0}, StrType:{1}, posType:{2}, fy:{3}, fc:{4} dia:{5}/{6}",
                strKey, structureType, posType, fy, Fc, dia, strDia);
            return anchorLength;
        }
        public double GetJointLength(int sectPos, int rebarPos)
        {
            // Lap length for the zone and face. Girders use the tension case and other beams the
            // compression case, both with the B grade joint type. The bar position and strengths
            // follow the same rules as GetAnchorLength.
            RebarStress structureType = this.IsGirder ? RebarStress.Tension : RebarStress.Compress;
            RebarPos posType = RebarPos.General;
            if (rebarPos == 0)
                posType = RebarPos.TopPortion;

            uint fy = (rebarPos == 2) ? this.Fy[1] : this.Fy[0];
            int dia = GetRebarDia(sectPos, rebarPos);
            double anchorLength = RebarLengthCalcUtil.JointLength(structureType, posType, RebarJointType.BGrade, fy, Fc, dia);
            return anchorLength;
        }
        public double GetHookLength(int sectPos, int rebarPos, ref double hookDia, ref double hookA)
        {
            // Total 90-degree hook length for the zone's bar. Side (2) and stirrup (3) positions
            // are treated as sub bars, and top and bottom as main bars. The bend diameter and
            // extension come back through the ref parameters.
            int dia = GetRebarDia(sectPos, rebarPos);
            RebarRole rebarRole = RebarRole.MainRebar;
            if (rebarPos == 2 || rebarPos == 3)
                rebarRole = RebarRole.SubRebar;

            double returnValue = RebarLengthCalcUtil.HookLength(rebarRole, dia, RebarHookType.Hook90, ref hookDia, ref hookA);
            return returnValue;
        }
        public double GetHookLength(int sectPos, int rebarPos, ref double hookDia)
        {
            // The shorter overloads discard the outputs they do not return.
            double hooka = 0.0;
            return GetHookLength(sectPos, rebarPos, ref hookDia, ref hooka);
        }
        public double GetHookLength(int sectPos, int rebarPos)
        {
            double hookDia = 0.0;
            return GetHookLength(sectPos, rebarPos, ref hookDia);
        }
        public double GetHookALength(int sectPos, int rebarPos, RebarHookType hookType)
        {
            // Returns only the extension part of a hook of the given type, with the same bar-size
            // and role rules as GetHookLength. The two-argument overload asks for a 90-degree
            // hook.
            int dia = GetRebarDia(sectPos, rebarPos);
            RebarRole rebarRole = RebarRole.MainRebar;
            if (rebarPos == 2 || rebarPos == 3)
                rebarRole = RebarRole.SubRebar;
            
            double hooka = 0.0, hookDia = 0.0;
            RebarLengthCalcUtil.HookLength(rebarRole, dia, hookType, ref hookDia, ref hooka);

            return hooka;
        }
        public double GetHookALength(int sectPos, int rebarPos)
        {
            return GetHookALength(sectPos, rebarPos, RebarHookType.Hook90);
        }

        private int GetRebarDia(int sectPos, int rebarPos)
        {
            BeamRebar myRebar = null;
            // Reads the bar size for a zone and face from the stored rebar record. Top and bottom
            // use the first corner layer, 2 uses the side bar, and any other value uses the
            // stirrup. It returns 0 when there is no record, and 5 when the size key is missing or
            // unknown.
            if (!DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(this.MyBeamKey), ref myRebar))
                return 0;

            BemSecRebarRec commonRebar = null;
            if (sectPos == 0) { commonRebar = myRebar.SecBar_Left as BemSecRebarRec; }
            else if (sectPos == 1) { commonRebar = myRebar.SecBar_Center as BemSecRebarRec; }
            else if (sectPos == 2) { commonRebar = myRebar.SecBar_Right as BemSecRebarRec; }

            string barkey = string.Empty;
            int barDia = 5;
            if (rebarPos == 0)
            {
                if (commonRebar.CornerBar_Top.Count > 0)
                    barkey = commonRebar.CornerBar_Top[0].Dia;
            }
            else if (rebarPos == 1)
            {
                if (commonRebar.CornerBar_Bot.Count > 0)
                    barkey = commonRebar.CornerBar_Bot[0].Dia;
            }
            else if (rebarPos == 2)
                barkey = commonRebar.SideBar.Dia;
            else
                barkey = commonRebar.StirrupBar.Dia;

            if (ParaManager.Instance.Rebars.Contains(barkey))
                barDia = ParaManager.Instance.Rebars[barkey].Dia;

            return barDia;
        }

        public double GetRebarSpace(bool bTopRebar, int nLayer)
        {
            // Returns the spacing of the first zone that has the layer, trying left, center and
            // right in that order, or 0.0 when no zone has it. Layer 0's spacing is 0 by
            // construction.
            if (ExistRebar(bTopRebar, 0, nLayer))
            {
                return GetContRebarUnitLayer(bTopRebar, 0, nLayer).Space;
            }
            else if (ExistRebar(bTopRebar, 1, nLayer))
            {
                return GetContRebarUnitLayer(bTopRebar, 1, nLayer).Space;
            }
            else if (ExistRebar(bTopRebar, 2, nLayer))
            {
                return GetContRebarUnitLayer(bTopRebar, 2, nLayer).Space;
            }
            return 0.0;
        }
        public int MaxCountOfRebarLayer(bool bTopRebar)
        {
            // The largest layer count over the three zones for one face, so a layer present only
            // in the center still counts.
            int maxCount = 0;
            if (bTopRebar)
                maxCount = MathTool.Max(new int[] { LeftBarEndConnect.TopRebarUnitLayerList.Count, CenterBarEndConnect.TopRebarUnitLayerList.Count, RightBarEndConnect.TopRebarUnitLayerList.Count });
            else
                maxCount = MathTool.Max(new int[] { LeftBarEndConnect.BotRebarUnitLayerList.Count, CenterBarEndConnect.BotRebarUnitLayerList.Count, RightBarEndConnect.BotRebarUnitLayerList.Count });
            return maxCount;
        }
        #endregion

        #region 수량감축 처리

        /// <summary>
        /// 철근길이를 계산하여 합산해 줌
        /// </summary>
        public void SummationRebarLength()
        {
            // Reports every built bar length, and then the stirrups, to ContRebarQuantManager. Run
            // it after SetData, which builds the sets it reads.
            SummationPartRebarLength(LeftBarEndConnect);
            SummationPartRebarLength(CenterBarEndConnect);
            SummationPartRebarLength(RightBarEndConnect);

            SummationStirrupLength();
        }
        private void SummationPartRebarLength(ContRebarBeamUnitSet unitSet)
        {
            SummationLayerRebarLength(unitSet.TopRebarUnitLayerList);
            SummationLayerRebarLength(unitSet.BotRebarUnitLayerList);
            SummationLayerRebarLength(unitSet.SideRebarUnitLayerList);
        }
        /// <summary>
        /// 레이어별로 배근 정보
        /// </summary>
        private void SummationLayerRebarLength(ContRebarBeamUnitLayerList layerList)
        {
            ContRebarBeamUnitLayer eachLayer = null;
            ContRebarBeamUnit eachRebarUnit = null;
            for (int layer = 0; layer < layerList.Count; ++layer)
            {
                eachLayer = layerList[layer];
                for (int pos = 0; pos < eachLayer.Count; ++pos)
                {
                    eachRebarUnit = eachLayer[pos];
                    // Each unit is reported separately with its floor, size and length, so a layer
                    // of 5 bars makes 5 calls.
                    ContRebarQuantManager.Instance.SummationRebarLength(this.MyFloorID, eachRebarUnit.Dia, eachRebarUnit.RebarLength);
                }
            }
        }

        private void SummationStirrupLength()
        {
            // Stirrups are taken from the raw record and the section, not from the unit sets, and
            // each of the three zones is summed with its own count.
            BeamRebar myRebar = null;
            if (!DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(this.MyBeamKey), ref myRebar))
                return;
            BemSecRebarRec[] rebars = new BemSecRebarRec[3]
            { 
                myRebar.SecBar_Left as BemSecRebarRec, 
                myRebar.SecBar_Center as BemSecRebarRec,
                myRebar.SecBar_Right as BemSecRebarRec
            };

            BemEle bemData = null;
            BarSection bemBarSect = null;
            DBManager.Instance.GetBemEle(this.MyBeamKey, ref bemData);
            DBManager.Instance.GetBarSection(bemData.SecID, ref bemBarSect);

            // Stirrup dimensions are the section's maximum width and height less the outer cover
            // on both sides. A 400 by 600 section with cover 40 gives 320 by 520.
            double sectWidth = bemBarSect.GetMaxWidth();
            double sectHeight = bemBarSect.GetMaxHeight();
            double cover = ParaManager.Instance.BeamCode.Cover_Outer;

            double effWidth = sectWidth - cover * 2.0;
            double effHeight = sectHeight - cover * 2.0;

            SummationStirrupLengthOfEachSection(rebars, 0, effWidth, effHeight);
            SummationStirrupLengthOfEachSection(rebars, 1, effWidth, effHeight);
            SummationStirrupLengthOfEachSection(rebars, 2, effWidth, effHeight);
        }

        private void SummationStirrupLengthOfEachSection(BemSecRebarRec[] rebars, int sectPos, double width, double height)
        {
            int stirrupCount = 0, dia = 0;
            double stirrupLength = 0.0, stirrupBandLength = 0.0, A90 = 0.0, A180 = 0.0;
            BemSecRebarRec stirrupRebar = rebars[sectPos];
            if (stirrupRebar != null)
            {
                // A zone contributes only when its record exists, has at least one leg and a known
                // size key, and has a stirrup count that is not 0.
                if (stirrupRebar.StirrupBar.Legs > 0 && ParaManager.Instance.Rebars.Contains(stirrupRebar.StirrupBar.Dia))
                {
                    stirrupCount = GetStirrupArrangeNumber(rebars[0], rebars[1], rebars[2], sectPos);
                    if (stirrupCount == 0) return; // 배근개수 = 0

                    dia = ParaManager.Instance.Rebars[stirrupRebar.StirrupBar.Dia].Dia;

                    // 늑근 후크 길이 설정
                    A90 = GetHookALength(sectPos, 3, RebarHookType.Hook90);
                    A180 = GetHookALength(sectPos, 3, RebarHookType.Hook180);

                    // A single leg is summed as one tie per stirrup: the height plus one 90-degree
                    // and one 180-degree hook extension.
                    if (stirrupRebar.StirrupBar.Legs == 1)
                    {// 2 Way
                        stirrupLength = (height + A90 + A180) * stirrupCount;
                    }
                    else{// 4 Way
                        // Otherwise each stirrup is a closed band: width and height each less one
                        // bar size, added and doubled, plus three 180 extensions and one 90
                        // extension. Legs beyond two add single ties. With 320 by 520, size 10,
                        // A90 100, A180 80 and 10 stirrups, the band is (310 + 510) * 2 + 240 +
                        // 100 = 1980 and the total 19800; 3 legs add 1 * 700 * 10 = 7000, giving
                        // 26800.
                        stirrupBandLength = ((width - dia) + (height - dia)) * 2 + (A180 * 3 + A90);

                        stirrupLength = stirrupBandLength * stirrupCount;
                        if (stirrupRebar.StirrupBar.Legs > 2)  // 결속선
                            stirrupLength += (stirrupRebar.StirrupBar.Legs - 2) * (height + A90 + A180) * stirrupCount;
                    }

                    ContRebarQuantManager.Instance.SummationRebarLength(this.MyFloorID, dia, stirrupLength);
                }
            }
        }

        public int GetStirrupArrangeNumber(BemSecRebarRec lRebar, BemSecRebarRec cRebar, BemSecRebarRec rRebar, int sectPos)
        {
            int stirrupCount = 0;

            // Left zone: the left stirrup length divided by the spacing, rounded up, plus one
            // stirrup when a center zone exists. Length 1000 at spacing 150 gives ceil(6.67) = 7,
            // then 8. With non-positive spacing the count is 0, or 1 with a center zone.
            if (sectPos == 0)
            {// 왼쪽
                double lsec_space = lRebar.StirrupBar.Space;
                if (Constants.GreaterthanZero(lsec_space))
                {
                    stirrupCount = (int)System.Math.Ceiling(StirrupSectionLength[0] / lsec_space);
                }

                if (ExistStirrupCenterSection)
                    stirrupCount++;
            }
            else if (sectPos == 1)
            {// 가운데
                // Center zone, only when it exists: each end zone is first covered by whole
                // spacings, and the rest of the total is divided by the center spacing, less one.
                // Lengths 1000, 3000 and 1000, with end spacing 150 and center spacing 200, give
                // covers of 1050 each, a remainder of 2900, ceil(14.5) = 15 and a count of 14.
                if (ExistStirrupCenterSection)
                {
                    double lsec_space = lRebar.StirrupBar.Space;
                    double csec_space = cRebar.StirrupBar.Space;
                    double rsec_space = rRebar.StirrupBar.Space;
                    double lsec_cover = 0.0, rsec_cover = 0.0, csec_coverd = 0.0;

                    if (Constants.GreaterthanZero(lsec_space))
                        lsec_cover = System.Math.Ceiling(StirrupSectionLength[0] / lsec_space) * lsec_space;

                    if (Constants.GreaterthanZero(rsec_space))
                        rsec_cover = System.Math.Ceiling(StirrupSectionLength[2] / rsec_space) * rsec_space;

                    if (Constants.GreaterthanZero(csec_space))
                    {
                        csec_coverd = StirrupSectionTotalLength - lsec_cover - rsec_cover;
                        stirrupCount = (int)System.Math.Ceiling(csec_coverd / csec_space) - 1;
                    }
                }
            }
            else if (sectPos == 2)
            {// 오른쪽
                // Right zone: with a center zone, the count is ceil(right length / spacing) + 1,
                // for example 7 + 1 = 8 for 1000 at 150. Without one, the left zone is covered by
                // one spacing less than its own count, and the rest of the total is spaced at the
                // right spacing.
                double rsec_space = rRebar.StirrupBar.Space;
                if (Constants.GreaterthanZero(rsec_space))
                {
                    if (ExistStirrupCenterSection)
                    {
                        stirrupCount = (int)System.Math.Ceiling(StirrupSectionLength[2] / rsec_space) + 1;
                    }
                    else
                    {
                        // Example: lengths 1000, 0 and 1000 at spacing 150 give a left cover of (7
                        // - 1) * 150 = 900, a remainder of 2000 - 900 = 1100, and ceil(7.33) = 8.
                        double lsec_cover = 0.0;

                        double lsec_space = lRebar.StirrupBar.Space;
                        if (Constants.GreaterthanZero(lsec_space))
                            lsec_cover = (System.Math.Ceiling(StirrupSectionLength[0] / lsec_space) - 1) * lsec_space;

                        double csec_coverd = StirrupSectionTotalLength - lsec_cover;
                        stirrupCount = (int)System.Math.Ceiling(csec_coverd / rsec_space);
                    }
                }
            }
            else
            {// 전체를 늑근설치함
                // Any other sectPos spaces the whole span at the left spacing, plus one: 5000 at
                // 150 gives 34 + 1 = 35.
                double lsec_space = lRebar.StirrupBar.Space;
                if (Constants.GreaterthanZero(lsec_space))
                {
                    stirrupCount = (int)System.Math.Ceiling(StirrupSectionTotalLength / lsec_space) + 1;
                }
            }

            return stirrupCount;
        }
        public double GetStirrupArrangeDistance(int sectPos)
        {
            BeamRebar myRebar = null;
            if (!DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(this.MyBeamKey), ref myRebar))
                return 0.0;
            BemSecRebarRec lRebar = myRebar.SecBar_Left as BemSecRebarRec;
            BemSecRebarRec cRebar = myRebar.SecBar_Center as BemSecRebarRec;
            BemSecRebarRec rRebar = myRebar.SecBar_Right as BemSecRebarRec;
            int stirrupCount = GetStirrupArrangeNumber(lRebar, cRebar, rRebar, sectPos);

            double space = 0;
            // The distance is the count times that zone's spacing; any sectPos other than 0 or 1
            // uses the right spacing. For example, 8 stirrups at 150 give 1200. The count itself
            // still follows GetStirrupArrangeNumber's own sectPos rules.
            if (sectPos == 0) { space = lRebar.StirrupBar.Space; }
            else if (sectPos == 1) { space = cRebar.StirrupBar.Space; }
            else { space = rRebar.StirrupBar.Space; }

            return stirrupCount * space;
        }
        #endregion

        #region 철근 배근 길이 조회
        /// <summary>
        /// Returns the zone's stored section record, or null when the beam has no record or sectPos
        /// is outside 0 to 2.
        /// </summary>
        public BemSecRebarRec GetBemSecRebarRec(int sectPos)
        {
            BeamRebar myRebar = null;
            BemSecRebarRec secRebar = null;
            if (!DBManager.Instance.GetSFBeamRebarByOrigin(ContRebarBeam.GetBeamKey(this.MyBeamKey), ref myRebar))
                return null;

            if (sectPos == 0) { secRebar = myRebar.SecBar_Left as BemSecRebarRec; }
            else if (sectPos == 1) { secRebar = myRebar.SecBar_Center as BemSecRebarRec; }
            else if (sectPos == 2) { secRebar = myRebar.SecBar_Right as BemSecRebarRec; }

            return secRebar;
        }

        /// <summary>
        /// 일반보 하부측면근 철근길이를 반환
        /// </summary>
        public double GetSideBarLength()
        {
            // Adds the first unit's length from each zone's side layer. ExistSideBar checks only
            // the left zone, so the center and right zones must also hold a side layer with at
            // least one unit.
            if (!ExistSideBar()) return 0.0;

            double sideBarLength = 0.0;
            sideBarLength += LeftBarEndConnect.SideRebarUnitLayerList[0][0].RebarLength;
            sideBarLength += CenterBarEndConnect.SideRebarUnitLayerList[0][0].RebarLength;
            sideBarLength += RightBarEndConnect.SideRebarUnitLayerList[0][0].RebarLength;

            return sideBarLength;
        }
        #endregion
    }
}
