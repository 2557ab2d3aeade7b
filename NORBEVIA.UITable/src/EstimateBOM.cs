/*
 * Builds a material takeoff for the building model held by DBManager. For each floor it reads
 * beams, columns, braces and walls, and adds concrete volume per grade, formwork area, structural
 * steel weight, rebar weight per bar name and mechanical splice counts into a FloorBOM. Steel
 * members are also tallied by section name and grade in one SteelShapeBOM shared by all floors.
 * Run is the entry point: it clears earlier results, fills the floor map, then derives distinct
 * concrete and rebar name lists from it, reporting progress in between. Results stay on a single
 * lazily created instance until the next Run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.BOM;
using NORBEVIA.Display.TwnBeamListDraw;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.Resource;
using NORBEVIA.Display;
using NORBEVIA.MathLib;
using NORBEVIA.Code;

namespace NORBEVIA.UITable
{
    /// <summary>
    /// Represents estimation of materials for building.
    /// </summary>
    /// <since>v1.0.1</since>
    public class EstimateBOM
    {
        #region Fields
        /// <summary>
        /// The one shared instance, created on the first read of Instance. Every caller sees the
        /// same result maps, so a Run started anywhere replaces the totals that everyone reads.
        /// </summary>
        private static EstimateBOM _instance;

        /// <summary>
        /// Per-floor results keyed by floor key. Because this is a SortedDictionary, its Values
        /// enumerate in ascending key order, and that fixes the order in which the name lists meet
        /// each name. It is filled only through Add in EstimateFloorBOM, so it must be empty at the
        /// start of each pass.
        /// </summary>
        private SortedDictionary<int, FloorBOM> _floorBOMMap;
        /// <summary>
        /// Steel section totals for the whole model, not per floor. SectShapeMap maps a section
        /// name to a map from steel grade to accumulated length, weight and paint areas, and
        /// AddSteelShapeBom fills it.
        /// </summary>
        private SteelShapeBOM _steelShapeBOM;
        /// <summary>
        /// Distinct rebar names seen in any floor's RebarList, in first-seen order;
        /// CollectRebarNames rebuilds it at the end of Run.
        /// </summary>
        private List<string> _rebarNameList;
        /// <summary>
        /// Distinct ConcreteList keys across all floors and member kinds, in first-seen order.
        /// These are ConcMatl results, so they are numeric strength strings wherever a strength is
        /// known.
        /// </summary>
        private List<string> _concNameList;

        /// <summary>
        /// Kept from the last Run call and used only to report progress.
        /// </summary>
        private IUIManager _uiManager;
        #endregion

        #region Properties
        /// <summary>
        /// Lazy accessor: the first read constructs the instance with empty containers, and later
        /// reads return the same object.
        /// </summary>
        public static EstimateBOM Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new EstimateBOM();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The setter swaps in another map; Run then clears and fills whichever map is held at that
        /// moment.
        /// </summary>
        public SortedDictionary<int, FloorBOM> FloorBOMMap
        {
            get { return _floorBOMMap; }
            set { _floorBOMMap = value; }
        }

        /// <summary>
        /// Despite the name, this exposes the whole SteelShapeBOM object. Run clears its
        /// SectShapeMap in place rather than replacing it.
        /// </summary>
        public SteelShapeBOM SteelShapeBOMMap
        {
            get { return _steelShapeBOM; }
            set { _steelShapeBOM = value; }
        }

        /// <summary>
        /// It must be connected after it runs.
        /// This list return list as full name of rebar.
        /// </summary>
        public List<string> RebarNameList
        {
            // Returns the live list, not a copy. It holds data only after Run has completed, and
            // the next Run empties it in place.
            get { return _rebarNameList; }
        }

        /// <summary>
        /// Live list filled at the end of Run. Like RebarNameList, it is cleared and refilled in
        /// place, so a caller holding a reference sees the change.
        /// </summary>
        public List<string> ConcreteNameList
        {
            get { return _concNameList; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Private, so instances come only from Instance. All four containers start empty, so the
        /// properties never return null before the first Run.
        /// </summary>
        private EstimateBOM()
        {
            _floorBOMMap = new SortedDictionary<int, FloorBOM>();
            _steelShapeBOM = new SteelShapeBOM();
            _rebarNameList = new List<string>();
            _concNameList = new List<string>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs the whole estimate in a fixed order. The floor map and the section map are both
        /// emptied first because every estimator adds into them; without that, Add would throw on
        /// repeated floor keys and steel totals would double. The name lists read the finished
        /// floor map, so they must come after EstimateFloorBOM.
        /// </summary>
        public void Run(IUIManager uiManager)
        {
            _uiManager = uiManager;

            ParaManager.Instance.GenerateSimilarFloor();
            _floorBOMMap.Clear();
            // Only SectShapeMap is cleared. AddSteelShapeBom adds onto existing entries, so stale
            // entries would otherwise merge with this run's totals.
            _steelShapeBOM.SectShapeMap.Clear();

            this.EstimateFloorBOM();
            // EstimateFloorBOM moves the bar from 5 up to at most 60, so these fixed values
            // continue from there.
            _uiManager.SetStatusBarProgress(60);

            this.CollectConcreteNames();
            _uiManager.SetStatusBarProgress(65);

            this.CollectRebarNames();
            _uiManager.SetStatusBarProgress(70);
        }

        /// <summary>
        /// Builds one FloorBOM per floor key returned by GetFloorAllKeys. Each floor is paired with
        /// the floor whose key follows it. That pairing decides column lengths, whether column bars
        /// continue, and whether walls are estimated at all. A key whose GetFloor lookup fails gets
        /// no entry and no progress step, and the Slab member of each FloorBOM is not filled here.
        /// </summary>
        private void EstimateFloorBOM()
        {
            // Runs once for the whole model before any floor, ahead of the per-floor continuous
            // rebar lookup done in EstimateMemberBOM_Beam.
            ContRebarBeamConnectSetting.Instance.SetContRebarBeamConnectAllData();

            FloorBOM floorBOM;
            MemberBOM memberBOM;

            // Both variables are reused across floors through ref calls, so upFloor has to be
            // reset whenever the floor above is missing.
            Floor floor = null;
            Floor upFloor = null;

            var key_list = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref key_list);

            // Progress share per floor, out of 55 points, by integer division. With 4 floors, 55 /
            // 4 = 13, so the bar reads 18, 31, 44, 57. With more than 55 floors the share is 0,
            // and the bar stays at 5 until Run sets 60. An empty key list gives 0 without
            // dividing.
            int sectionLength = (key_list.Count > 0) ? 55 / key_list.Count : 0;

            int bar = 5;
            foreach (int flrKey in key_list)
            {
                if (DBManager.Instance.GetFloor(flrKey, ref floor))
                {
                    // The next key up is flrKey + 1, except that key 0 is stepped over: for flrKey
                    // -1, upFlrKey0 is 0, so upFlrKey becomes 1.
                    int upFlrKey0 = flrKey + 1;
                    int upFlrKey = (upFlrKey0 != 0) ? upFlrKey0 : (flrKey + 2);
                    if (!DBManager.Instance.GetFloor(upFlrKey, ref upFloor))
                    {
                        // Forcing null on failure means a value left in upFloor by an earlier
                        // iteration is never taken as the floor above.
                        upFloor = null;
                    }

                    // A fresh FloorBOM per floor. The member objects passed by ref below belong to
                    // it, so the estimators add straight into this floor's totals.
                    floorBOM = new FloorBOM();

                    floorBOM.FloorName = floor.Name;

                    // Beam List 생성
                    memberBOM = floorBOM.Beam;
                    // Beams take the floor key because their rebar comes from
                    // ContRebarQuantManager per floor, not per span.
                    EstimateMemberBOM_Beam(flrKey, floor, ref memberBOM);

                    // Column List 생성
                    memberBOM = floorBOM.Column;
                    // Columns need the key to compare with the lowest and topmost floor IDs. They
                    // need the floor above for length clipping and bar continuation.
                    EstimateMemberBOM_Column(flrKey, floor, upFloor, ref memberBOM);

                    // Brace List 생성
                    memberBOM = floorBOM.Brace;
                    EstimateMemberBOM_Brace(floor, upFloor, ref memberBOM);

                    // Wall List 생성
                    if (upFloor != null)
                    {
                        // Walls are estimated only when a floor above exists, because ExistTopWall
                        // reads the wall list of upFloor. A floor with no floor above contributes
                        // no wall quantities.
                        memberBOM = floorBOM.Wall;
                        EstimateMemberBOM_Wall(floor, upFloor, ref memberBOM);
                    }

                    // Add throws if a key repeats, which is why Run clears the map before this
                    // pass.
                    _floorBOMMap.Add(flrKey, floorBOM);
                    // The running value is advanced before it is passed, so the first floor
                    // reports 5 + sectionLength.
                    _uiManager.SetStatusBarProgress(bar += sectionLength);
                }
            }
        }

        /// <summary>
        /// Union of the ConcreteList keys of every member kind on every floor, keeping first-seen
        /// order. Floors come in ascending key order, and within a floor the order is column, beam,
        /// brace, wall, then slab. Contains keeps each name once, using exact string equality.
        /// </summary>
        private void CollectConcreteNames()
        {
            _concNameList.Clear();

            foreach (FloorBOM floorBOM in _floorBOMMap.Values)
            {
                foreach (string concName in floorBOM.Column.ConcreteList.Keys)
                {
                    if (!_concNameList.Contains(concName))
                    {
                        _concNameList.Add(concName);
                    }
                }
                foreach (string concName in floorBOM.Beam.ConcreteList.Keys)
                {
                    if (!_concNameList.Contains(concName))
                    {
                        _concNameList.Add(concName);
                    }
                }
                foreach (string concName in floorBOM.Brace.ConcreteList.Keys)
                {
                    if (!_concNameList.Contains(concName))
                    {
                        _concNameList.Add(concName);
                    }
                }
                foreach (string concName in floorBOM.Wall.ConcreteList.Keys)
                {
                    if (!_concNameList.Contains(concName))
                    {
                        _concNameList.Add(concName);
                    }
                }
                // Slab lists are read too, but EstimateFloorBOM never writes to them.
                foreach (string concName in floorBOM.Slab.ConcreteList.Keys)
                {
                    if (!_concNameList.Contains(concName))
                    {
                        _concNameList.Add(concName);
                    }
                }
            }
        }

        /// <summary>
        /// The same union as CollectConcreteNames, over RebarList keys, except that beams come
        /// before columns. The keys are bar names after GetNeutralDia, because every weighing path
        /// neutralizes the name before using it as a key.
        /// </summary>
        private void CollectRebarNames()
        {
            _rebarNameList.Clear();

            foreach (FloorBOM floorBOM in _floorBOMMap.Values)
            {
                foreach (string rebarName in floorBOM.Beam.RebarList.Keys)
                {
                    if (!_rebarNameList.Contains(rebarName))
                    {
                        _rebarNameList.Add(rebarName);
                    }
                }
                foreach (string rebarName in floorBOM.Column.RebarList.Keys)
                {
                    if (!_rebarNameList.Contains(rebarName))
                    {
                        _rebarNameList.Add(rebarName);
                    }
                }
                foreach (string rebarName in floorBOM.Brace.RebarList.Keys)
                {
                    if (!_rebarNameList.Contains(rebarName))
                    {
                        _rebarNameList.Add(rebarName);
                    }
                }
                foreach (string rebarName in floorBOM.Wall.RebarList.Keys)
                {
                    if (!_rebarNameList.Contains(rebarName))
                    {
                        _rebarNameList.Add(rebarName);
                    }
                }
                foreach (string rebarName in floorBOM.Slab.RebarList.Keys)
                {
                    if (!_rebarNameList.Contains(rebarName))
                    {
                        _rebarNameList.Add(rebarName);
                    }
                }
            }
        }

        /// <summary>
        /// Adds one floor's beam quantities. Each span contributes concrete volume, formwork area,
        /// structural steel weight and steel shape entries according to its material type. Rebar is
        /// not taken per span: it comes from the floor's continuous rebar totals in
        /// ContRebarQuantManager, once, after the span loop.
        /// </summary>
        private void EstimateMemberBOM_Beam(int flrKey, Floor floor, ref MemberBOM memberBom)
        {
            BemSpan bemSpan = null;
            Material matl = null;
            BarSection barSect = null;
            double formArea = 0;
            double bemLeng;
            double bemHeight;
            double barLeng = 0;
            double matlVolume = 0;
            double matlWeight = 0;
            string barName = string.Empty;
            string steelName = string.Empty;

            /************************* 추가 2018-05-02 *************************/
            double periIn;          //내면 폼량
            double periOut;         //외면 폼량
            string steelSectName = string.Empty;
            /*******************************************************************/

            foreach (int bemSpanKey in floor.BemSpanKeys)
            {
                // Lookup results are not checked, so each span must reference an existing material
                // and section.
                DBManager.Instance.GetBemSpan(bemSpanKey, ref bemSpan);
                DBManager.Instance.GetMaterial(bemSpan.MatID, ref matl);
                DBManager.Instance.GetBarSection(bemSpan.SecID, ref barSect);

                bemLeng = bemSpan.GetLength();
                // Vertical rise between the right and left ends, where each end is its node Z plus
                // its own offset.
                bemHeight = bemSpan.NodeRZ + bemSpan.ElvR - (bemSpan.NodeLZ + bemSpan.ElvL);
                // Sloped length from plan length and rise by Pythagoras: a plan length of 6000
                // with a rise of 800 gives sqrt(36,000,000 + 640,000) ≈ 6053.1.
                barLeng = Math.Pow(Math.Pow(bemLeng, 2) + Math.Pow(bemHeight, 2), 0.5);
                // Material types are matched exactly. C and SRC get concrete and formwork, SRC
                // also gets steel, and S gets only steel; any other type adds nothing.
                if (matl.Type.Equals("C") || matl.Type.Equals("SRC"))
                {
                    matlVolume = GetRcMemberVolume(matl.Type, barSect, barLeng);
                    // formArea is only a scratch variable here: it holds the running concrete
                    // volume for this grade key. The key is ConcMatl's result, so grades with the
                    // same strength share one total.
                    if (memberBom.ConcreteList.TryGetValue(ConcMatl(matl.ConcreteGrade), out formArea))
                    {
                        formArea += matlVolume;
                        memberBom.ConcreteList[ConcMatl(matl.ConcreteGrade)] = formArea;
                    }
                    else
                    {
                        memberBom.ConcreteList.Add(ConcMatl(matl.ConcreteGrade), matlVolume);
                    }
                    if (matl.Type.Equals("C"))
                    {
                        // 폼량 계산 (단위: m^2)
                        // (Width * 2 + Height) * barLen
                        formArea = barSect.PeriOut;

                        // Formwork is the outer perimeter less two section values chosen by the
                        // span angle. Cym + Cyp is subtracted when the absolute angle is below 45
                        // or above 270, and Czm + Czp otherwise. An angle of 30 or -300 takes the
                        // Cy pair; 90 or 180 takes the Cz pair.
                        if (Math.Abs(bemSpan.Angle) < 45 || Math.Abs(bemSpan.Angle) > 270)
                        {
                            formArea -= (barSect.SectI.Stiffness.Cym + barSect.SectI.Stiffness.Cyp);
                        }
                        else
                        {
                            formArea -= (barSect.SectI.Stiffness.Czm + barSect.SectI.Stiffness.Czp);
                        }
                        // Perimeter and length in mm give mm², and the factor 0.001² turns that
                        // into m². A net perimeter of 1600 over a length of 6000 adds 9.6.
                        memberBom.Form += formArea * barLeng * Math.Pow(0.001, 2);
                    }
                    else
                    {
                        // SRC spans take only the concrete outer perimeter from CalcPeriInOutConc.
                        // The Cym + Cyp pair is subtracted whatever the angle.
                        periIn = periOut = 0;
                        barSect.CalcPeriInOutConc(out periIn, out periOut);
                        periOut -= (barSect.SectI.Stiffness.Cym + barSect.SectI.Stiffness.Cyp);      // mm^2 / mm
                        memberBom.Form += periOut * barLeng * Math.Pow(0.001, 2);        // m^2
                    }

                    if (matl.Type.Equals("SRC"))
                    {
                        // Steel volume in m³ comes from the steel area and the length. Weight is
                        // that volume times SteelDensity, divided by 9806.65.
                        matlVolume = barSect.SectI.Stiffness.WArea * barLeng * Math.Pow(0.001, 3);
                        matlWeight = (matlVolume * matl.SteelDensity / 9806.65);
                        memberBom.SteelMember += matlWeight;
                        // SRC RC폼량 추가 
                        periIn = barSect.PeriIn * barLeng * Math.Pow(0.001, 2); 
                        // periIn and periOut are reused. From here they hold paint areas in m²,
                        // taken from the section's own PeriIn and PeriOut, not the concrete
                        // perimeters used above.
                        periOut = barSect.PeriOut * barLeng * Math.Pow(0.001, 2);

                        // 강재 단면 리스트 (강재량, 강재 도장량(내면), 강재 도장량(외면) 구하기
                        steelSectName = GetSteelSectName(bemSpan, barSect);
                        // The length goes to the steel shape table in metres, keyed by the
                        // combined I/J section name and the steel grade.
                        AddSteelShapeBom(steelSectName, matl.StlGrade, barLeng/1000, matlWeight, periIn, periOut);
                    }
                }
                else if (matl.Type.Equals("S"))
                {
                    // Pure steel spans use the same weight rule as SRC steel and get no concrete
                    // or formwork.
                    matlVolume = barSect.SectI.Stiffness.WArea * barLeng * Math.Pow(0.001, 3);
                    matlWeight = (matlVolume * matl.SteelDensity / 9806.65);
                    memberBom.SteelMember += matlWeight;

                    // 강재 단면 리스트 (강재량, 강재 도장량(내면), 강재 도장량(외면) 구하기
                    periIn = barSect.PeriIn * barLeng * Math.Pow(0.001, 2);
                    periOut = barSect.PeriOut * barLeng * Math.Pow(0.001, 2);
                    
                    steelSectName = GetSteelSectName(bemSpan, barSect);
                    AddSteelShapeBom(steelSectName, matl.StlGrade, barLeng / 1000, matlWeight, periIn, periOut);
                }
            }

            #region Rebar
            // Beam rebar for the whole floor, keyed by an integer. GetRebarP turns the key into a
            // bar name, and the key is also compared with 36. A null result leaves the beam member
            // without rebar.
            SortedDictionary<int, ContRebarQuantInfo> contRebarMaps = null;
            contRebarMaps = ContRebarQuantManager.Instance.GetContRebarData(flrKey);
            {
                ContRebarQuantInfo contRebarIfmation;
                if (contRebarMaps != null)
                {
                    contRebarIfmation = null;
                    foreach (int preferKey in contRebarMaps.Keys)
                    {
                        contRebarIfmation = contRebarMaps[preferKey];
                        barName = ParaManager.Instance.GetRebarP
                            ((uint)preferKey);
                        // The three-argument overload weighs one bar of the summed length, so the
                        // total length carries all the weight.
                        CalcMemberBom_RebarWeight
                            (barName, contRebarIfmation.TotalSumOriginLength, ref memberBom);
                        // For keys of 36 and above, the summed joint count is added to
                        // MechanicalSplices; for smaller keys no joint count is recorded.
                        if (preferKey >= 36)
                        {
                            memberBom.MechanicalSplices += contRebarIfmation.TotalSumJointNumber;
                        }
                    }
                }
            }
            #endregion Rebar
        }

        /// <summary>
        /// Adds one floor's column quantities. Concrete and SRC columns get concrete volume, main
        /// bars with lap or hook extensions, extra bars on the lowest and top floors, hoops by
        /// zone, SRC sub bars, formwork and embedded steel. Steel columns get steel weight and a
        /// steel shape entry. Main bars use the single column length, so each bar is counted once
        /// per floor together with its lap into the floor above.
        /// </summary>
        private void EstimateMemberBOM_Column(int flrKey, Floor floor, Floor upFloor, ref MemberBOM memberBom)
        {
            Column column = null;
            Material matl = null;
            BarSection barSect = null;
            ColumnRebar columnRebar = null;
            double formArea = 0;
            double matlWeight = 0;
            double matlVolume = 0;
            double spaceRebar = 0;
            double jntLengthM;
            double jntLength;
            double hkLengthM = 0;
            double hkLength;
            double barLengthM = 0;
            double barLength = 0;
            double colLength;
            double nutroalHookLength = 0;
            uint concreteFc;
            uint fy;

            bool bInnerBarCount = true;
            // Counts as top when flrKey is one less than the topmost floor ID; the lowest floor is
            // matched directly.
            bool bTopFloor = ((DBManager.Instance.GetToppestFloorID() - 1) == flrKey);
            bool bBottomFloor = (DBManager.Instance.GetLowestFloorID() == flrKey);

            string barDia = string.Empty;
            string barDiaM = string.Empty;
            int barNumL = 0;
            int barNumM = 0;
            // Main-bar splice counts stay at 1 because laps are added into the bar length below.
            // The splice overload is then called with bAddJointLeng false, so nSplice only drives
            // the mechanical splice count.
            int nSplice = 1;
            int nSpliceM = 1;

            // Straight end length added to both the lowest-floor extra bars and the top-floor
            // extra bars.
            double offBase = ParaManager.Instance.ColumnCode.EndRebarLength;

            /************************* 추가 2018-05-02 *************************/
            double periIn;          //내면 폼량
            double periOut;         //외면 폼량
            string steelSectName = string.Empty;
            /*******************************************************************/
            ColSecRebarRec colRebarShape;
            ColSecRebarCircle circRebarColumnInfo;
            BemEle bemEle;
            BarSection barSectN;

            // Each column on the floor is processed on its own. The shared locals below are
            // reassigned per column before being read.
            foreach (int colKey in floor.ColumnKeys)
            {
                DBManager.Instance.GetColumn(colKey, ref column);
                DBManager.Instance.GetMaterial(column.MatID, ref matl);
                DBManager.Instance.GetBarSection(column.SecID, ref barSect);
                // Length in mm, clipped to the floor band when the column is broken; see
                // CalcColumnLength.
                colLength = CalcColumnLength(floor, upFloor, column);
                if ((matl.Type.Equals("C")) ||
                    (matl.Type.Equals("SRC"))) //RC
                {
                    // Concrete strength used for the lap lengths of main bars and SRC sub bars.
                    concreteFc = ParaManager.Instance.GetConcFc(matl.ConcreteGrade);
                    matlVolume = GetRcMemberVolume(matl.Type, barSect, colLength);
                    if (memberBom.ConcreteList.TryGetValue(ConcMatl(matl.ConcreteGrade), out formArea))
                    {
                        formArea += matlVolume;
                        memberBom.ConcreteList[ConcMatl(matl.ConcreteGrade)] = formArea;
                    }
                    else
                    {
                        memberBom.ConcreteList.Add(ConcMatl(matl.ConcreteGrade), matlVolume);
                    }

                    // When no rebar record exists, the column still gets concrete, formwork and
                    // steel below; only the rebar is skipped.
                    if (DBManager.Instance.GetColumnRebar(colKey, ref columnRebar))
                    {
                        // Box sections (RC or SRC box shapes) read their bars as ColSecRebarRec,
                        // with corner and side bars. Any other shape is read as ColSecRebarCircle,
                        // with one main bar set.
                        bool isBoxType = (DrawConcSection.Instance.IsRCBox(barSect.Shape) || DrawConcSection.Instance.IsSRCBox(barSect.Shape));

                        #region Bar Product Rebar
                        if (columnRebar.SecBar != null)
                        {
                            if (isBoxType)
                            {
                                colRebarShape = columnRebar.SecBar as ColSecRebarRec;
                                barDiaM = colRebarShape.CornerBar.Dia;
                                barDia = colRebarShape.MiddleBar_B.Dia;
                                barNumM = colRebarShape.CornerBar.Num;
                                // Side bars on both faces in both directions, all weighed at the
                                // MiddleBar_B diameter: 3 per B face and 2 per H face give 3·2 +
                                // 2·2 = 10. The corner bar grade supplies fy for both sets.
                                barNumL = colRebarShape.MiddleBar_B.Num * 2
                                        + colRebarShape.MiddleBar_H.Num * 2;

                                fy = ParaManager.Instance.GetRebarFy(colRebarShape.CornerBar.Grade);
                            }
                            else
                            {
                                // Circular sections have one main bar set. barDiaM and barNumM
                                // keep their earlier values here and are read only on box paths.
                                circRebarColumnInfo = columnRebar.SecBar as ColSecRebarCircle;
                                barDia = circRebarColumnInfo.MainBar.Dia;
                                barNumL = circRebarColumnInfo.MainBar.Num;

                                fy = ParaManager.Instance.GetRebarFy(circRebarColumnInfo.MainBar.Grade);
                            }
                            nSplice = nSpliceM = 1;

                            // Bars continue into the floor above only when that floor has a column
                            // at the same node.
                            bInnerBarCount = (null != upFloor && upFloor.ExistNodeColumn(column.NodeID));

                            if (isBoxType)
                            {
                                jntLengthM = GetJointLength(barDiaM, concreteFc, fy);
                                hkLengthM = GetHookLength(barDiaM, RebarRole.MainRebar, RebarHookType.Hook90);
                                // Corner bar length: continuing bars get a lap, non-continuing
                                // bars below the top floor get a 90° hook, and non-continuing
                                // top-floor bars get neither. Any top-floor bar also loses 80.
                                // With a length of 3500 and a lap of 1200, a continuing bar below
                                // the top floor is 4700, and a non-continuing bar on the top floor
                                // is 3420.
                                barLengthM = colLength + (bInnerBarCount ? jntLengthM : (bTopFloor ? 0 : hkLengthM))
                                          - (bTopFloor ? 80 : 0);
                            }

                            jntLength = GetJointLength(barDia, concreteFc, fy);
                            hkLength = GetHookLength(barDia, RebarRole.MainRebar, RebarHookType.Hook90);
                            barLength = colLength + (bInnerBarCount ? jntLength : (bTopFloor ? 0 : hkLength))
                                      - (bTopFloor ? 80 : 0);

                            if (isBoxType)
                            {
                                // bAddJointLeng is false because the lap is already in the length.
                                // With nSplice 1, bars whose Dia is 36 or more still add one
                                // mechanical splice each.
                                CalcMemberBom_RebarWeight(barDiaM, barNumM, barLengthM, nSpliceM, concreteFc, fy,
                                    false, ref memberBom);
                                CalcMemberBom_RebarWeight(barDia, barNumL, barLength, nSplice, concreteFc, fy,
                                    false, ref memberBom);
                            }
                            else
                            {
                                CalcMemberBom_RebarWeight(barDia, barNumL, barLength, nSplice, concreteFc, fy,
                                    false, ref memberBom);
                            }

                            // Lowest floor: extra bars with the same diameters and counts. Each is
                            // as long as the tallest beam section framing into the column node,
                            // plus a 90° hook and offBase. Beam sections 600 and 800 high, with a
                            // hook of 300 and offBase 150, give 1250.
                            if (bBottomFloor)
                            {
                                bemEle = null;
                                barSectN = null;
                                nutroalHookLength = 0;
                                T_Key_List keyList = null;
                                // With no beam elements at the node the height stays 0, so each
                                // bar is just hook plus offBase.
                                if (floor.NodeBemEles.TryGetValue(column.NodeID, out keyList))
                                {
                                    foreach (int keyValue in keyList)
                                    {
                                        if (DBManager.Instance.GetBemEle(keyValue, ref bemEle) &&
                                            DBManager.Instance.GetBarSection(bemEle.SecID, ref barSectN))
                                        {
                                            // Element or section lookups that fail are skipped,
                                            // and the loop goes on.
                                            nutroalHookLength = Math.Max(barSectN.GetMaxHeight(), nutroalHookLength);
                                        }
                                    }
                                }
                                if (isBoxType)
                                {
                                    barLengthM = nutroalHookLength + hkLengthM + offBase;
                                    CalcMemberBom_RebarWeight(barDiaM, barNumM, barLengthM, ref memberBom);
                                }

                                barLength = nutroalHookLength + hkLength + offBase;
                                CalcMemberBom_RebarWeight(barDia, barNumL, barLength, ref memberBom);
                            }

                            if (bTopFloor)
                            {
                                // Top floor: extra bars across the section. Box corner bars get
                                // offBase plus the mean of width and height. Side bars get offBase
                                // plus a count-weighted mean: width 600, height 800, 2 H bars and
                                // 3 B bars over 10 give (2·600 + 3·800) / 10 = 360, plus offBase.
                                if (isBoxType)
                                {
                                    colRebarShape = columnRebar.SecBar as ColSecRebarRec;
                                    double dCornerbarH = barSect.GetMaxWidth();
                                    double dMidd2barH = barSect.GetMaxHeight();
                                    barLength = offBase + (dCornerbarH + dMidd2barH) / 2;
                                    // With no side bars, barNumL is 0 and this division gives NaN.
                                    // The four-argument overload returns early on a zero count, so
                                    // nothing is added.
                                    double mid1 = (colRebarShape.MiddleBar_H.Num * dCornerbarH
                                                            + colRebarShape.MiddleBar_B.Num * dMidd2barH) / barNumL;
                                    double mid2 = mid1 + offBase;
                                    CalcMemberBom_RebarWeight(barDiaM, barNumM, barLength, ref memberBom);
                                    CalcMemberBom_RebarWeight(barDia, barNumL, mid2, ref memberBom);
                                }
                                else
                                {
                                    // Circular sections take offBase plus half the maximum width.
                                    double dCornerbarH = barSect.GetMaxWidth();
                                    barLength = offBase + dCornerbarH / 2;
                                    CalcMemberBom_RebarWeight(barDia, barNumL, barLength, ref memberBom);
                                }
                            }
                        }

                        // Reset before the hoop zones. The SRC sub-bar block later tests barDia,
                        // so it sees a diameter only if one of the hoop zones below assigned one.
                        barDia = string.Empty;
                        barNumL = 0;
                        nSplice = 1;
                        if (columnRebar.SecBar != null && columnRebar.SecBar.HoopBar != null)
                        {
                            int iNum = 0;

                            double wth = barSect.GetMaxWidth();
                            double dth = barSect.GetMaxHeight();
                            double minwd = Math.Min(wth, dth);

                            double effHeight = DBManager.Instance.GetColumnEffHeight(colKey);

                            // The end-zone length is the largest of the smaller section side, one
                            // sixth of the effective height, and 450, then rounded by
                            // GetRoundOffLength. A 500 by 700 section with effective height 3600
                            // gives max(500, 600, 450) = 600 before rounding.
                            double[] lstLen = { minwd, effHeight / 6.0, 450 };
                            double jointLength = MathTool.Max(lstLen);
                            double lengthRoundOff = ContRebarBeamConnectUnit.GetRoundOffLength(jointLength);

                            double covRebar = ParaManager.Instance.ColumnCode.Cover_Outer;

                            double hkHN = 0.0;
                            double hookA = 0.0;
                            double hkTN = 0.0;

                            HoopStruc1 hoopBarColumnInfo = null;
                            // Only box sections read leg counts, and the cast expects a
                            // HoopStruc1. When hoopBarColumnInfo is null, every zone uses the
                            // circular hoop formula.
                            if (isBoxType)
                            {
                                hoopBarColumnInfo = 
                                        (HoopStruc1)(columnRebar.SecBar.HoopBar);
                            }
                            // Joint hoops are counted only for plain C columns with a joint hoop
                            // area. The zone is colLength less effective height, plus 50: with
                            // 4200, 3600 and spacing 100 that is 650, giving ceil(6.5) - 1 = 6
                            // hoops. A zone of 0 or less leaves the count at 0, which the weighing
                            // call skips.
                            if (matl.Type.Equals("C") && //콘크리트 기둥
                                columnRebar.SecBar.HoopBar.GetHoopArea_Jnt() > 0.0)      //JOINT용
                            {
                                // 콘크리트 기둥
                                barNumL = 0;        // Column은 이음길이 없이 2단으로 묶는 것만 기본
                                barDia = columnRebar.SecBar.HoopBar.Dia_Jnt;
                                spaceRebar = columnRebar.SecBar.HoopBar.Space_Jnt;
                                formArea = (colLength - effHeight) + 50;
                                // A zero spacing falls back to 50, which avoids division by zero;
                                // the same fallback recurs in every zone.
                                if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                                if (formArea.GreaterthanZero()) barNumL = (int)(Math.Ceiling((formArea / spaceRebar))) - 1;
                                this.GetNeutralDia(ref barDia);

                                // hkHN is the bar diameter itself. Only the ref outputs of the
                                // hook calls are kept: hookA takes the hookA output of the 90°
                                // call, and hkTN takes the hookA output of the 180° call. Both
                                // return values are dropped.
                                hkHN = RebarCode_Tw.INST.GetBarDia(barDia);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook90, ref hookA);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook180, ref hkTN);
                                if (hoopBarColumnInfo != null)
                                {
                                    // One rectangular hoop is twice the sum of the inner width and
                                    // height, each less cover on both sides and one bar diameter,
                                    // plus two 180° hook ends. Each leg beyond two in a direction
                                    // adds a crosstie of the opposite inner dimension plus both
                                    // hook ends. For 600 by 800, cover 40 and diameter 13, that
                                    // gives 2·(507 + 707) = 2428 before hooks.
                                    matlVolume = ((wth - covRebar * 2) - hkHN + ((dth - covRebar * 2) - hkHN)) * 2;
                                    matlVolume = matlVolume + hkTN * 2;
                                    if (hoopBarColumnInfo.Legs_B_Jnt > 2)
                                    {
                                        matlVolume = matlVolume + ((dth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_B_Jnt - 2);
                                    }
                                    if (hoopBarColumnInfo.Legs_H_Jnt > 2)
                                    {
                                        matlVolume = matlVolume + ((wth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_H_Jnt - 2);
                                    }
                                }
                                else
                                {
                                    // Circular hoop: the circumference at the inner diameter less
                                    // one bar diameter, plus two 90° hook ends, plus an overlap of
                                    // the larger of 48 bar diameters and 300. A 13 diameter bar
                                    // gives max(624, 300) = 624.
                                    matlVolume = Math.PI * (wth - covRebar * 2 - hkHN);
                                    matlVolume = matlVolume + hookA * 2;
                                    matlVolume = matlVolume + Math.Max(48 * hkHN, 300);
                                }

                                // matlVolume holds a single hoop length here, not a volume; the
                                // overload multiplies it by the count.
                                CalcMemberBom_RebarWeight(barDia, barNumL, matlVolume, ref memberBom);
                            }
                            if (columnRebar.SecBar.HoopBar.GetHoopArea_EndI() > 0.0)     // 하단부
                            {
                                barDia = columnRebar.SecBar.HoopBar.Dia_EndI;
                                spaceRebar = columnRebar.SecBar.HoopBar.Space_EndI;
                                if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                                // End-zone count is ceil((rounded length - 50) / spacing) + 1, so
                                // 600 and 100 give ceil(5.5) + 1 = 7. iNum keeps the total over
                                // both ends for the middle zone.
                                barNumL = (int)(Math.Ceiling((lengthRoundOff - 50.0) / spaceRebar) + 1);
                                iNum = barNumL;
                                this.GetNeutralDia(ref barDia);
                                hkHN = RebarCode_Tw.INST.GetBarDia(barDia);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook90, ref hookA);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook180, ref hkTN);
                                if (hoopBarColumnInfo != null)
                                {
                                    matlVolume = ((wth - covRebar * 2 - hkHN) + ((dth - covRebar * 2) - hkHN)) * 2;
                                    matlVolume = matlVolume + hkTN * 2;

                                    if (hoopBarColumnInfo.Legs_B_EndI > 2)
                                    {
                                        matlVolume = matlVolume + ((dth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_B_EndI - 2);                               
                                    }
                                    if (hoopBarColumnInfo.Legs_H_EndI > 2)
                                    {
                                        matlVolume = matlVolume + ((wth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_H_EndI - 2);             
                                    }
                                }
                                else
                                {
                                    matlVolume = Math.PI * (wth - covRebar * 2 - hkHN);
                                    matlVolume = matlVolume + hookA * 2;
                                    matlVolume = matlVolume + Math.Max(48 * hkHN, 300);
                                }

                                CalcMemberBom_RebarWeight(barDia, barNumL, matlVolume, ref memberBom);
                            }
                            if (columnRebar.SecBar.HoopBar.GetHoopArea_EndJ() > 0.0)     // 상단부
                            {
                                barDia = columnRebar.SecBar.HoopBar.Dia_EndJ;
                                spaceRebar = columnRebar.SecBar.HoopBar.Space_EndJ;
                                if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                                barNumL = (int)(Math.Ceiling((lengthRoundOff - 50.0) / spaceRebar) + 1);
                                // Adds the top end count to the bottom one, so iNum is 14 when
                                // both ends have 7.
                                iNum += barNumL;
                                this.GetNeutralDia(ref barDia);
                                hkHN = RebarCode_Tw.INST.GetBarDia(barDia);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook90, ref hookA);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook180, ref hkTN);
                                if (hoopBarColumnInfo != null)
                                {
                                    matlVolume = ((wth - covRebar * 2 - hkHN) + ((dth - covRebar * 2) - hkHN)) * 2;
                                    matlVolume = matlVolume + hkTN * 2;

                                    if (hoopBarColumnInfo.Legs_B_EndJ > 2)
                                    {
                                        matlVolume = matlVolume + ((dth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_B_EndJ - 2);                               
                                    }
                                    if (hoopBarColumnInfo.Legs_H_EndJ > 2)
                                    {
                                        matlVolume = matlVolume + ((wth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_H_EndJ - 2);             
                                    }
                                }
                                else
                                {
                                    matlVolume = Math.PI * (wth - covRebar * 2 - hkHN);
                                    matlVolume = matlVolume + hookA * 2;
                                    matlVolume = matlVolume + Math.Max(48*hkHN, 300);
                                }

                                CalcMemberBom_RebarWeight(barDia, barNumL, matlVolume, ref memberBom);
                            }
                            if (columnRebar.SecBar.HoopBar.GetHoopArea() > 0.0)              // 중앙부     
                            {
                                // The middle-zone length is the effective height less the end
                                // zones and 100. spaceRebar still holds the last end spacing here,
                                // since it is reassigned only afterwards, and iNum / 2 is integer
                                // division. iNum 14 and spacing 100 give 3600 - 1200 - 100 = 2300,
                                // then ceil(2300 / 150) - 1 = 15 hoops at spacing 150. With no end
                                // zones iNum is 0, the term becomes -2 · spaceRebar, and the zone
                                // gets longer.
                                formArea = (effHeight - (iNum / 2 - 1) * 2 * spaceRebar) - 100;
                                barDia = columnRebar.SecBar.HoopBar.Dia;
                                spaceRebar = columnRebar.SecBar.HoopBar.Space;
                                if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                                barNumL = (int)Math.Ceiling(formArea / spaceRebar) - 1;
                                this.GetNeutralDia(ref barDia);
                                hkHN = RebarCode_Tw.INST.GetBarDia(barDia);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook90, ref hookA);
                                GetHookLength(barDia, RebarRole.SubRebar, RebarHookType.Hook180, ref hkTN);
                                if (hoopBarColumnInfo != null)
                                {
                                    matlVolume = ((wth - covRebar * 2 - hkHN) + ((dth - covRebar * 2) - hkHN)) * 2;
                                    matlVolume = matlVolume + hkTN * 2;

                                    if (hoopBarColumnInfo.Legs_B > 2)
                                    {
                                        matlVolume = matlVolume + ((dth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_B - 2);                               
                                    }
                                    if (hoopBarColumnInfo.Legs_H > 2)
                                    {
                                        matlVolume = matlVolume + ((wth - covRebar * 2) + hookA + hkTN) *
                                                   (hoopBarColumnInfo.Legs_H - 2);             
                                    }
                                }
                                else
                                {
                                    matlVolume = Math.PI * (wth - covRebar * 2 - hkHN);
                                    matlVolume = matlVolume + hookA * 2;
                                    matlVolume = matlVolume + Math.Max(48 * hkHN, 300);
                                }

                                CalcMemberBom_RebarWeight(barDia, barNumL, matlVolume, ref memberBom);
                            }
                        }
                        #endregion

                        #region SRC 부재(기둥) 보강철근
                        // SRC columns: sub bars, four times Num, running the column length.
                        // Splices are 0 on the top floor and 1 elsewhere, and bAddJointLeng is
                        // true, so one lap is added for bars with Dia below 36.
                        if (matl.Type.Equals("SRC"))
                        {
                            RebarStruc sectionRebar = null;
                            if (isBoxType)
                            {
                                ColSecRebarRec colSecRebarBox =
                                        columnRebar.SecBar as ColSecRebarRec;
                                if (null != colSecRebarBox)
                                {
                                    sectionRebar = colSecRebarBox.SubBar;
                                }
                            }
                            else
                            {
                                ColSecRebarCircle colSecRebarCircle 
                                        = columnRebar.SecBar as ColSecRebarCircle;
                                if (null != colSecRebarCircle)
                                {
                                    sectionRebar = colSecRebarCircle.SubBar;
                                }
                            }
                            // Requires a sub-bar set with a nonzero count and a diameter left by
                            // the hoop zones. barDia is then overwritten with the sub-bar
                            // diameter.
                            if ((null != sectionRebar) &&
                                (barDia.Length != 0) && (sectionRebar.Num != 0))
                            {
                                barDia = sectionRebar.Dia;
                                barNumL = sectionRebar.Num * 4;
                                fy = ParaManager.Instance.GetRebarFy(sectionRebar.Grade);
                                nSplice = (bTopFloor) ? 0 : 1;
                                CalcMemberBom_RebarWeight(barDia, barNumL, colLength, nSplice, concreteFc, fy,
                                    true, ref memberBom);
                            }
                        }
                        #endregion
                    }

                    // 폼량 계산 (단위: m^2)
                    if (matl.Type.Equals("C"))
                    {
                        // Plain C columns take the full outer perimeter with no deduction, unlike
                        // beams.
                        memberBom.Form += barSect.PeriOut * colLength * Math.Pow(0.001, 2);
                    }
                    else
                    {
                        // SRC columns use only the outer concrete perimeter from
                        // CalcPeriInOutConc.
                        periIn = periOut = 0;
                        barSect.CalcPeriInOutConc(out periIn, out periOut);
                        memberBom.Form += periOut * colLength * Math.Pow(0.001, 2);
                    }

                    // Embedded steel of SRC columns: weight comes from the steel area as for
                    // beams, paint areas from the section's own perimeters, and the length goes to
                    // the shape table in metres. The name is built from the column angle.
                    if (matl.Type.Equals("SRC"))
                    {
                        matlVolume = barSect.SectI.Stiffness.WArea * colLength * Math.Pow(0.001, 3);
                        matlWeight = (matlVolume * matl.SteelDensity / 9806.65);
                        memberBom.SteelMember += matlWeight;

                        // SRC RC폼량 추가 
                        periIn = barSect.PeriIn * colLength * Math.Pow(0.001, 2);
                        periOut = barSect.PeriOut * colLength * Math.Pow(0.001, 2);

                        // 강재 단면 리스트 (강재량, 강재 도장량(내면), 강재 도장량(외면) 구하기
                        steelSectName = GetSteelSectName(column, barSect);
                        AddSteelShapeBom(steelSectName, matl.StlGrade, colLength / 1000, matlWeight, periIn, periOut);
                    }
                }
                else if (matl.Type.Equals("S"))
                {
                    // Steel columns get weight and a shape entry only, with no concrete or
                    // formwork.
                    matlVolume = barSect.SectI.Stiffness.WArea * colLength * Math.Pow(0.001, 3);
                    matlWeight = (matlVolume * matl.SteelDensity / 9806.65);
                    memberBom.SteelMember += matlWeight;

                    // 강재 단면 리스트 (강재량, 강재 도장량(내면), 강재 도장량(외면) 구하기
                    periIn = barSect.PeriIn * colLength * Math.Pow(0.001, 2);
                    periOut = barSect.PeriOut * colLength * Math.Pow(0.001, 2);

                    steelSectName = GetSteelSectName(column, barSect);
                    AddSteelShapeBom(steelSectName, matl.StlGrade, colLength/1000, matlWeight, periIn, periOut);

                }
            }
        }

        /// <summary>
        /// Adds one floor's brace quantities, following the column scheme with these differences.
        /// The length is the full node-to-node distance, and laps and hooks depend on whether
        /// braces continue above or below. Splice counts come from GetSpliceNum on the bar length,
        /// with laps added by the splice overload. Hoop end zones use one end spacing, doubled.
        /// There is no joint zone and there are no extra end bars.
        /// </summary>
        private void EstimateMemberBOM_Brace(Floor floor, Floor upFloor, ref MemberBOM memberBom)
        {
            Brace brace = null;
            Material matl = null;
            BarSection barSect = null;
            BraceRebar braceRebar = null;
            double formArea = 0;
            double braceLength = 0;
            double matlWeight = 0;
            double matlVolume = 0;
            double spaceRebar = 0;
            double jntLengthM;
            double jntLength;
            double hkLengthM;
            double hkLength;
            double barLengthM;
            double barLength;
            string barDiaM = string.Empty;
            string barDia = string.Empty;
            int barNum = 0;
            int barNumM = 0;
            int nSpliceM = 1;
            int nSplice = 1;
            uint concreteFc;
            uint fy;
            /************************* 추가 2018-05-02 *************************/
            double periIn;          //내면 폼량
            double periOut;         //외면 폼량
            string steelSectName = string.Empty;
            /*******************************************************************/
            ColSecRebarRec colRebarShape;
            ColSecRebarCircle circRebarColumnInfo;
            foreach (int braceKey in floor.BraceKeys)
            {
                DBManager.Instance.GetBrace(braceKey, ref brace);
                DBManager.Instance.GetMaterial(brace.MatID, ref matl);
                DBManager.Instance.GetBarSection(brace.SecID, ref barSect);

                braceLength = CalcBraceLength(floor, upFloor, brace);
                // The strength is read for every material type, but only the concrete paths use
                // it.
                concreteFc = ParaManager.Instance.GetConcFc(matl.ConcreteGrade);

                if ((matl.Type.Equals("C") ||
                    matl.Type.Equals("SRC"))) //RC
                {
                    matlVolume = GetRcMemberVolume(matl.Type, barSect, braceLength);
                    if (memberBom.ConcreteList.TryGetValue(ConcMatl(matl.ConcreteGrade), out formArea))
                    {
                        formArea += matlVolume;
                        memberBom.ConcreteList[ConcMatl(matl.ConcreteGrade)] = formArea;
                    }
                    else
                    {
                        memberBom.ConcreteList.Add(ConcMatl(matl.ConcreteGrade), matlVolume);
                    }

                    if (DBManager.Instance.GetBraceRebar(braceKey, ref braceRebar))
                    {
                        bool isBoxType = (DrawConcSection.Instance.IsRCBox(barSect.Shape) ||
                                        DrawConcSection.Instance.IsSRCBox(barSect.Shape));
                        #region Bar Product Rebar
                        if (braceRebar.SecBar != null)
                        {
                            if (isBoxType)
                            {
                                colRebarShape = braceRebar.SecBar as ColSecRebarRec;
                                barDiaM = colRebarShape.CornerBar.Dia;
                                barDia = colRebarShape.MiddleBar_B.Dia;
                                barNumM = colRebarShape.CornerBar.Num;
                                barNum = colRebarShape.MiddleBar_B.Num * 2
                                        + colRebarShape.MiddleBar_H.Num * 2;

                                fy = ParaManager.Instance.GetRebarFy(colRebarShape.CornerBar.Grade);
                            }
                            else
                            {
                                circRebarColumnInfo = braceRebar.SecBar as ColSecRebarCircle;
                                barDia = circRebarColumnInfo.MainBar.Dia;
                                barNum = circRebarColumnInfo.MainBar.Num;

                                fy = ParaManager.Instance.GetRebarFy(circRebarColumnInfo.MainBar.Grade);
                            }

                            // Continuation is judged by Brace.ExistTopBrace and
                            // Brace.ExistDownBrace on the brace key.
                            bool upNode = Brace.ExistTopBrace(braceKey);
                            bool dwNode = Brace.ExistDownBrace(braceKey);

                            jntLengthM = GetJointLength(barDiaM, concreteFc, fy);
                            hkLengthM = GetHookLength(barDiaM, RebarRole.MainRebar, RebarHookType.Hook90);
                            // Bar length: a lap at the top when a brace continues above, otherwise
                            // a 90° hook. Nothing is added at the bottom when a brace continues
                            // below, otherwise another hook. A 5000 brace with a lap of 1200 above
                            // and no brace below gets 6200 plus a hook.
                            barLengthM = braceLength + (upNode ? jntLengthM : hkLengthM);
                            barLengthM = barLengthM + (dwNode ? 0 : hkLengthM);
                            // Splice count for bars longer than the stock length. The splice
                            // overload then adds one lap per splice for Dia below 36, or counts
                            // mechanical splices otherwise.
                            nSpliceM = GetSpliceNum(barDiaM, barLengthM);

                            jntLength = GetJointLength(barDia, concreteFc, fy);
                            hkLength = GetHookLength(barDia, RebarRole.MainRebar, RebarHookType.Hook90);
                            barLength = braceLength + (upNode ? jntLength : hkLength);
                            barLength = barLength + (dwNode ? 0 : hkLength);
                            nSplice = GetSpliceNum(barDia, barLength);

                            // The corner-bar values are weighed only on box sections.
                            if (isBoxType)
                            {
                                CalcMemberBom_RebarWeight(barDiaM, barNumM, barLengthM, nSpliceM, concreteFc, fy,
                                    true, ref memberBom);
                                CalcMemberBom_RebarWeight(barDia, barNum, barLength, nSplice, concreteFc, fy,
                                    true, ref memberBom);
                            }
                            else
                            {
                                CalcMemberBom_RebarWeight(barDia, barNum, barLength, nSplice, concreteFc, fy,
                                    true, ref memberBom);
                            }
                        }


                        string barDiaT = string.Empty;
                        barNum = 0;
                        // Brace hoops: only the EndI diameter and spacing are read for the ends,
                        // and the count is doubled to cover both ends. The zone length uses
                        // braceLength / 6 where columns use the effective height.
                        if (braceRebar.SecBar != null && braceRebar.SecBar.HoopBar != null)
                        {
                            double wth = barSect.GetMaxWidth();
                            double dth = barSect.GetMaxHeight();
                            double minwd = Math.Min(wth, dth);

                            double[] lstLen = { minwd, braceLength / 6.0, 450 };
                            double jointLength = MathTool.Max(lstLen);

                            double lengthRoundOff = ContRebarBeamConnectUnit.GetRoundOffLength(jointLength);

                            double covRebar = ParaManager.Instance.ColumnCode.Cover_Outer;

                            double hkHN = 0.0;
                            double hookA = 0.0;
                            double hkTN = 0.0;

                            HoopStruc1 hoopBraceInfo = null;
                            if (isBoxType)
                            {
                                hoopBraceInfo = (HoopStruc1)(braceRebar.SecBar.HoopBar);
                            }

                            // 단부
                            barDiaT = braceRebar.SecBar.HoopBar.Dia_EndI;
                            spaceRebar = braceRebar.SecBar.HoopBar.Space_EndI;
                            if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                            // (ceil(rounded length / spacing) + 1) · 2, with no 50 deduction as in
                            // columns: 600 and 100 give (6 + 1) · 2 = 14.
                            barNum = (int)(Math.Ceiling(lengthRoundOff / spaceRebar) + 1) * 2;
                            this.GetNeutralDia(ref barDiaT);
                            hkHN = RebarCode_Tw.INST.GetBarDia(barDiaT);
                            GetHookLength(barDiaT, RebarRole.SubRebar,
                                RebarHookType.Hook90, ref hookA);
                            GetHookLength(barDiaT, RebarRole.SubRebar,
                               RebarHookType.Hook180, ref hkTN);
                            if (hoopBraceInfo != null)
                            {
                                matlVolume = ((wth - covRebar * 2 - hkHN) + ((dth - covRebar * 2) - hkHN)) * 2;
                                matlVolume = matlVolume + hkTN * 2;

                                if (hoopBraceInfo.Legs_B_EndI > 2)
                                {
                                    matlVolume = matlVolume + ((dth - covRebar * 2) + hookA + hkTN) *
                                               (hoopBraceInfo.Legs_B_EndI - 2);                               
                                }
                                if (hoopBraceInfo.Legs_H_EndI > 2)
                                {
                                    matlVolume = matlVolume + ((wth - covRebar * 2) + hookA + hkTN) *
                                               (hoopBraceInfo.Legs_H_EndI - 2);             
                                }
                            }
                            else
                            {
                                matlVolume = Math.PI * (wth - covRebar * 2 - hkHN);
                                matlVolume = matlVolume + hookA * 2;
                                matlVolume = matlVolume + Math.Max(48 * hkHN, 300);
                            }
                            CalcMemberBom_RebarWeight(barDiaT, barNum, matlVolume, ref memberBom);

                            // 중앙부
                            formArea = braceLength - (barNum / 2 - 1) * 2 * spaceRebar - 100;
                            // The middle length was set just above from the end count, with
                            // spacing still the end spacing: 5000 - (14 / 2 - 1) · 2 · 100 - 100 =
                            // 3700. At spacing 150 that gives ceil(3700 / 150) - 1 = 24 hoops.
                            barDiaT = braceRebar.SecBar.HoopBar.Dia;
                            spaceRebar = braceRebar.SecBar.HoopBar.Space;
                            if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                            barNum = (int)Math.Ceiling(formArea / spaceRebar) - 1;
                            this.GetNeutralDia(ref barDiaT);
                            hkHN = RebarCode_Tw.INST.GetBarDia(barDiaT);
                            GetHookLength(barDiaT, RebarRole.SubRebar,
                                RebarHookType.Hook90, ref hookA);
                            GetHookLength(barDiaT, RebarRole.SubRebar,
                                RebarHookType.Hook180, ref hkTN);
                            if (hoopBraceInfo != null)
                            {
                                matlVolume = ((wth - covRebar * 2 - hkHN) + ((dth - covRebar * 2) - hkHN)) * 2;
                                matlVolume = matlVolume + hkTN * 2;

                                if (hoopBraceInfo.Legs_B > 2)
                                {
                                    matlVolume = matlVolume + ((dth - covRebar * 2) + hookA + hkTN) *
                                               (hoopBraceInfo.Legs_B - 2);                               
                                }
                                if (hoopBraceInfo.Legs_H > 2)
                                {
                                    matlVolume = matlVolume + ((wth - covRebar * 2) + hookA + hkTN) *
                                               (hoopBraceInfo.Legs_H - 2);             
                                }                            
                            }
                            else
                            {
                                matlVolume = Math.PI * (wth - covRebar * 2 - hkHN);
                                matlVolume = matlVolume + hookA * 2;
                                matlVolume = matlVolume + Math.Max(48 * hkHN, 300);
                            }

                            CalcMemberBom_RebarWeight(barDiaT, barNum, matlVolume, ref memberBom);
                        }
                        #endregion

                        #region SRC 부재(브레이스) 보강철근

                        // SRC braces: sub bars, four times Num, over the brace length, with
                        // splices from GetSpliceNum. Unlike columns, no diameter from the hoop
                        // zones is required.
                        if (matl.Type.Equals("SRC"))
                            {
                                RebarStruc sectionRebar = null;
                                if (isBoxType)
                                {
                                    ColSecRebarRec colSecRebarBox =
                                            braceRebar.SecBar as ColSecRebarRec;
                                    if (null != colSecRebarBox)
                                    {
                                        sectionRebar = colSecRebarBox.SubBar;
                                    }
                                }
                                else
                                {
                                    ColSecRebarCircle colSecRebarCircle
                                            = braceRebar.SecBar as ColSecRebarCircle;
                                    if (null != colSecRebarCircle)
                                    {
                                        sectionRebar = colSecRebarCircle.SubBar;
                                    }
                                }
                                if (null != sectionRebar)
                                {
                                    barDia = sectionRebar.Dia;
                                    barNum = sectionRebar.Num * 4;
                                    fy = ParaManager.Instance.GetRebarFy(sectionRebar.Grade);
                                    nSplice = GetSpliceNum(barDia, braceLength);
                                    CalcMemberBom_RebarWeight(barDia, barNum, braceLength, nSplice, concreteFc, fy,
                                        true, ref memberBom);
                                }
                            }
                        #endregion
                    }

                    // 폼량 계산  (단위: m^2)
                    if (matl.Type.Equals("C"))
                    {
                        // Brace formwork follows the column rules.
                        memberBom.Form += barSect.PeriOut * braceLength * Math.Pow(0.001, 2);
                    }
                    else
                    {
                        periIn = periOut = 0;
                        barSect.CalcPeriInOutConc(out periIn, out periOut);
                        memberBom.Form += periOut * braceLength * Math.Pow(0.001, 2);
                    }

                    if (matl.Type.Equals("SRC"))
                    {
                        matlVolume = barSect.SectI.Stiffness.WArea * braceLength * Math.Pow(0.001, 3);
                        matlWeight = (matlVolume * matl.SteelDensity / 9806.65);
                        memberBom.SteelMember += matlWeight;

                        // SRC RC폼량 추가 
                        periIn = barSect.PeriIn * braceLength * Math.Pow(0.001, 2);
                        periOut = barSect.PeriOut * braceLength * Math.Pow(0.001, 2);

                        // 강재 단면 리스트 (강재량, 강재 도장량(내면), 강재 도장량(외면) 구하기
                        steelSectName = GetSteelSectName(brace, barSect);
                        AddSteelShapeBom(steelSectName, matl.StlGrade, braceLength/1000, matlWeight, periIn, periOut);
                    }
                }
                else if (matl.Type.Equals("S"))
                {
                    matlVolume = barSect.SectI.Stiffness.WArea * braceLength * Math.Pow(0.001, 3);
                    matlWeight = (matlVolume * matl.SteelDensity / 9806.65);
                    memberBom.SteelMember += matlWeight;

                    // 강재 단면 리스트 (강재량, 강재 도장량(내면), 강재 도장량(외면) 구하기
                    periIn = barSect.PeriIn * braceLength * Math.Pow(0.001, 2);
                    periOut = barSect.PeriOut * braceLength * Math.Pow(0.001, 2);

                    steelSectName = GetSteelSectName(brace, barSect);
                    AddSteelShapeBom(steelSectName, matl.StlGrade, braceLength/1000, matlWeight, periIn, periOut);
                }
            }
        }

        /// <summary>
        /// Wall quantities come from two loops. Wall elements give concrete volume, formwork and
        /// steel weight; wall records give rebar. Both use the floor height as wall height, and
        /// only C or SRC walls get rebar.
        /// </summary>
        private void EstimateMemberBOM_Wall(Floor floor, Floor upFloor, ref MemberBOM memberBom)
        {
            Wall wall = null;
            WallEle wallEle = null;
            Material matl = null;
            Thickness barThick = null;
            WallRebar wallRebar = null;
            double formArea = 0;
            double wallLength = 0;
            double wallHeight = 0;
            double matlWeight = 0;
            double matlVolume = 0;
            double spaceRebar = 0;
            double jntLength;
            double openLength;
            string barDia = string.Empty;
            int barNum = 0;
            int nSplice;
            uint concreteFc;
            uint fy;

            foreach (int wallEleKey in floor.WallEleKeys)
            {
                DBManager.Instance.GetWallEle(wallEleKey, ref wallEle);
                DBManager.Instance.GetMaterial(wallEle.MatID, ref matl);
                DBManager.Instance.GetThickness(wallEle.SecID, ref barThick);

                wallLength = CalcWallLength(wallEle);
                // Floor height converted to mm, like the plan lengths from node coordinates.
                wallHeight = floor.Height * 1000;
                if (matl.Type.Equals("C") ||
                    matl.Type.Equals("SRC"))
                {//RC
                    // The thickness overload handles only C. An SRC wall element adds 0 under its
                    // grade key but still creates that key in ConcreteList.
                    matlVolume = GetRcMemberVolume(matl.Type, barThick, wallLength, wallHeight);
                    if (memberBom.ConcreteList.TryGetValue(ConcMatl(matl.ConcreteGrade), out formArea))
                    {
                        formArea += matlVolume;
                        memberBom.ConcreteList[ConcMatl(matl.ConcreteGrade)] = formArea;
                    }
                    else
                    {
                        memberBom.ConcreteList.Add(ConcMatl(matl.ConcreteGrade), matlVolume);
                    }
                    // Formwork is length times height in m², one face area per element.
                    memberBom.Form += wallLength * wallHeight * Math.Pow(0.001, 2);
                }
                else if (matl.Type.Equals("S"))
                {
                    // Steel walls: thickness times height times length in m³, weighed like other
                    // steel.
                    matlVolume = barThick.GetMaxWidth() * wallHeight * wallLength * Math.Pow(0.001, 3);
                    matlWeight = (matlVolume * matl.SteelDensity / 9806.65);
                    memberBom.SteelMember += matlWeight;
                }
            }

            foreach (int wallKey in floor.WallKeys)
            {
                DBManager.Instance.GetWall(wallKey, ref wall);
                DBManager.Instance.GetMaterial(wall.MatID, ref matl);

                wallLength = CalcWallLength(wall);
                wallHeight = floor.Height * 1000;
                concreteFc = ParaManager.Instance.GetConcFc(matl.ConcreteGrade);

                if (matl.Type.Equals("C") ||
                    matl.Type.Equals("SRC"))
                {//RC
                    if (DBManager.Instance.GetWallRebar(wallKey, ref wallRebar))
                    {
                        // Horizontal bars in two layers: (ceil(height / spacing) + 1) · 2, so 3000
                        // and 200 give 32 bars, each as long as the wall. Splices come from
                        // GetSpliceNum, with a lap per splice for Dia below 36.
                        barDia = wallRebar.Dia_H;
                        spaceRebar = wallRebar.Space_H;
                        if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                        barNum = (int)(Math.Ceiling(wallHeight / spaceRebar) + 1) * 2;
                        fy = ParaManager.Instance.GetRebarFy(wallRebar.Grade);
                        nSplice = GetSpliceNum(barDia, wallLength);
                        CalcMemberBom_RebarWeight(barDia, barNum, wallLength, nSplice, concreteFc, fy,
                                true, ref memberBom);

                        barDia = wallRebar.Dia_V;
                        spaceRebar = wallRebar.Space_V;
                        if (spaceRebar.EqualsZero()) spaceRebar = 50.0;
                        if (!wallRebar.EndPartReinfRebar)
                        {
                            // Vertical bars without end reinforcement: (ceil(length / spacing) +
                            // 1) · 2.
                            barNum = (int)(Math.Ceiling(wallLength / spaceRebar) + 1) * 2;
                        }
                        else
                        {
                            double endPartOffset = 150;
                            // With end reinforcement, the bar run is shortened at both ends. Num 6
                            // and spacing 200 give ceil(3) - 1 = 2, so (2 · 150 + 200) · 2 = 1000
                            // comes off. Num / 2f is float division, so Num 5 also gives ceil(2.5)
                            // - 1 = 2. wallLength stays shortened for the rest of this wall only.
                            double tmpVal = Math.Ceiling((double)(wallRebar.ReinforceBarOfEndPart.Num / 2f)) - 1;
                            double lenOff = (tmpVal * endPartOffset + spaceRebar) * 2;
                            wallLength -= lenOff;
                            // Here the + 1 sits inside Ceiling: 4000 / 200 + 1 = 21, times 2 gives
                            // 42.
                            barNum = (int)Math.Ceiling(wallLength / spaceRebar + 1) * 2;
                        }
                        bool upNode = ExistTopWall(wall, upFloor);

                        // Vertical bars get one lap only when a concrete wall on the floor above
                        // overlaps this one.
                        nSplice = (upNode) ? 1 : 0;
                        CalcMemberBom_RebarWeight(barDia, barNum, wallHeight, nSplice, concreteFc, fy,
                                true, ref memberBom);

                        if (wallRebar.EndPartReinfRebar)
                        {
                            barDia = wallRebar.ReinforceBarOfEndPart.Dia;
                            // End bars: Num at each end, each one floor high, with one lap.
                            barNum = wallRebar.ReinforceBarOfEndPart.Num * 2;
                            fy = ParaManager.Instance.GetRebarFy(wallRebar.ReinforceBarOfEndPart.Grade);
                            nSplice = 1;
                            CalcMemberBom_RebarWeight(barDia, barNum, wallHeight, nSplice, concreteFc, fy,
                                    true, ref memberBom);
                        }

                        // Opening bars are weighed at twice the anchorage length per bar.
                        // Horizontal and vertical sets count Num · 2, and the S set counts Num ·
                        // 4.
                        if (wallRebar.OpeningRebar)
                        {
                            barDia = wallRebar.OpeningRebar_H.Dia;
                            barNum = wallRebar.OpeningRebar_H.Num * 2;
                            fy = ParaManager.Instance.GetRebarFy(wallRebar.OpeningRebar_H.Grade);

                            // Anchorage uses the wall's concrete strength and each opening set's
                            // own grade.
                            jntLength = this.GetAnchorLength(barDia, concreteFc, fy);
                            openLength = jntLength * 2;

                            CalcMemberBom_RebarWeight(barDia, barNum, openLength,
                                ref memberBom);


                            barDia = wallRebar.OpeningRebar_V.Dia;
                            barNum = wallRebar.OpeningRebar_V.Num * 2;
                            fy = ParaManager.Instance.GetRebarFy(wallRebar.OpeningRebar_V.Grade);

                            jntLength = this.GetAnchorLength(barDia, concreteFc, fy);
                            openLength = jntLength * 2;

                            CalcMemberBom_RebarWeight(barDia, barNum, openLength,
                                ref memberBom);

                            barDia = wallRebar.OpeningRebar_S.Dia;
                            barNum = wallRebar.OpeningRebar_S.Num * 4;
                            fy = ParaManager.Instance.GetRebarFy(wallRebar.OpeningRebar_S.Grade);

                            jntLength = this.GetAnchorLength(barDia, concreteFc, fy);
                            openLength = jntLength * 2;

                            CalcMemberBom_RebarWeight(barDia, barNum, openLength,
                                 ref memberBom);
                        }

                    }
                }
            }
        }
        
        /// <summary>
        /// Column format
        /// </summary>
        /// <param name="floor"></param>
        /// <param name="upFloor"></param>
        /// <param name="column"></param>
        /// <returns></returns>
        private static double CalcColumnLength(Floor floor, Floor upFloor, Column column)
        {
            // Column length in mm. Vertical columns start from the floor height. If the column is
            // broken (BreakInfoID above 0) and a floor above exists, two adjustments apply. A
            // bottom above the floor level gives upper elevation minus bottom. A top below the
            // upper floor gives top minus floor elevation, and this one wins when both apply. With
            // the floor at 0, the upper floor at 3.5, bottom 1.0 and top 3.0, the length becomes
            // 2500, then 3000.
            double calcLeng = 0.0;

            bool bIsSlope = column.IsSlope;     // 측면
            if (false == bIsSlope)
            {
                calcLeng = floor.Height * 1000.0;
                if (column.BreakInfoID > 0)  //구간이 Connected 안되면
                {
                    if ((column.NodeLZ > floor.Elevation) && (null != upFloor))
                    {
                        calcLeng = (upFloor.Elevation - column.NodeLZ) * 1000.0;
                    }
                    if ((null != upFloor) && (column.NodeRZ < upFloor.Elevation))
                    {
                        calcLeng = (column.NodeRZ - floor.Elevation) * 1000.0;
                    }
                }
            }
            else
            {
                Node upperNode = null, lowerNode = null;
                DBManager.Instance.GetNode(column.NodeID, ref lowerNode);
                DBManager.Instance.GetNode(column.TopNodeID, ref upperNode);

                // Connected sloped columns combine the plan offset between bottom and top nodes
                // with the floor height. Offsets 300 and 400 give 500, and with a height of 3000
                // the length is sqrt(500² + 3000²) ≈ 3041.4.
                if (column.BreakInfoID == 0)  //구간이 Connected 되었으면
                {
                    double calcLeng0, calcLeng1, calcLeng2;
                    //mm
                    calcLeng0 = upperNode.X - lowerNode.X;
                    calcLeng1 = upperNode.Y - lowerNode.Y;
                    calcLeng2 = Math.Pow(Math.Pow(calcLeng0, 2) + Math.Pow(calcLeng1, 2), 0.5);

                    calcLeng0 = floor.Height * 1000.0;
                    calcLeng = Math.Pow(Math.Pow(calcLeng2, 2) + Math.Pow(calcLeng0, 2), 0.5);
                }
                else //구간이 Breaked 인 경우는 Clip으로 계산
                {
                    Point3D ptSt = new Point3D();
                    Point3D ptEn = new Point3D();
                    Point3D ptClipSt;
                    Point3D ptClipEn;
                    // The start point always takes the bottom node's plan position and the smaller
                    // of the two end elevations. The end point takes the top node's position and
                    // the larger elevation, both scaled to mm.
                    if (column.NodeLZ < column.NodeRZ) //Closed, mm
                    {
                        ptSt.ChangeValue(lowerNode.X, lowerNode.Y, column.NodeLZ * 1000.0);
                        ptEn.ChangeValue(upperNode.X, upperNode.Y, column.NodeRZ * 1000.0);
                    }
                    else  //Open, mm
                    {
                        ptSt.ChangeValue(lowerNode.X, lowerNode.Y, column.NodeRZ * 1000.0);
                        ptEn.ChangeValue(upperNode.X, upperNode.Y, column.NodeLZ * 1000.0);
                    }
                    Vector vecBase = new Vector(1.0, 0.0, 0.0);
                    Vector vecRef = new Vector(0.0, 1.0, 0.0);
                    Point3D ptBase = new Point3D(0.0, 0.0, floor.Elevation * 1000.0);
                    // A horizontal plane at the floor elevation; if the intersection lies below
                    // the floor, the original start point is used instead.
                    Plane3D plnThis = new Plane3D(ptBase, vecBase, vecRef);
                    ptClipSt = plnThis.GetIntersectPoint(ptSt, ptEn);
                    if (ptClipSt.z < floor.Elevation * 1000.0)
                    {
                        ptClipSt = ptSt;
                    }
                    // The segment is likewise clipped at the upper floor's plane, keeping the end
                    // point when the intersection lies above it. With no floor above, the segment
                    // end is used as is.
                    if (null != upFloor)
                    {
                        ptBase = new Point3D(0.0, 0.0, upFloor.Elevation * 1000.0);
                        plnThis = new Plane3D(ptBase, vecBase, vecRef);
                        ptClipEn = plnThis.GetIntersectPoint(ptSt, ptEn);
                        if (ptClipEn.z > upFloor.Elevation * 1000.0)
                        {
                            ptClipEn = ptEn;
                        }
                    }
                    else
                    {
                        ptClipEn = ptEn;
                    }
                    // Straight-line distance between the clipped points.
                    calcLeng = GeometricOperations.Distance(ptClipSt, ptClipEn);
                }
            }
            return calcLeng;
        }

        /// <summary>
        /// Full brace length in mm: the plan distance between the two end nodes combined with the
        /// difference of their Z values scaled by 1000.
        /// </summary>
        private static double CalcBraceLength(Floor floor, Floor upFloor, Brace brace)
        {
            double calcLeng = 0.0;

            Node nodeL = null, nodeR = null;
            DBManager.Instance.GetNode(brace.NodeIDL, ref nodeL);
            DBManager.Instance.GetNode(brace.NodeIDR, ref nodeR);

            double calcLeng0, calcLeng1;
            calcLeng0 = Math.Pow(Math.Pow(nodeR.X - nodeL.X, 2) + Math.Pow(nodeR.Y - nodeL.Y, 2), 0.5);
            calcLeng1 = brace.NodeLZ * 1000.0 - brace.NodeRZ * 1000.0;
            calcLeng = Math.Pow(Math.Pow(calcLeng0, 2) + Math.Pow(calcLeng1, 2), 0.5);

            return calcLeng;
        }

        /// <summary>
        /// Plan length between the element's end nodes; Z is ignored.
        /// </summary>
        private static double CalcWallLength(WallEle wallEle)
        {
            Node node0 = null, node1 = null;
            DBManager.Instance.GetNode(wallEle.NodeIDL, ref node0);
            DBManager.Instance.GetNode(wallEle.NodeIDR, ref node1);

            double calcLeng0, calcLeng1, calcLeng2;
            calcLeng0 = node1.X - node0.X;
            calcLeng1 = node1.Y - node0.Y;
            calcLeng2 = Math.Pow(Math.Pow(calcLeng0, 2) + Math.Pow(calcLeng1, 2), 0.5);

            return calcLeng2;
        }

        /// <summary>
        /// The same plan length, for a Wall record.
        /// </summary>
        private static double CalcWallLength(Wall wall)
        {
            Node node0 = null, node1 = null;
            DBManager.Instance.GetNode(wall.NodeIDL, ref node0);
            DBManager.Instance.GetNode(wall.NodeIDR, ref node1);

            double calcLeng0, calcLeng1, calcLeng2;
            calcLeng0 = node1.X - node0.X;
            calcLeng1 = node1.Y - node0.Y;
            calcLeng2 = Math.Pow(Math.Pow(calcLeng0, 2) + Math.Pow(calcLeng1, 2), 0.5);

            return calcLeng2;
        }

        /// <summary>
        /// True when any C or SRC wall on the floor above lies along this wall in plan. Either both
        /// endpoints of the upper wall fall on this wall, or both of this wall's endpoints fall on
        /// the upper one, as judged by Geo2D.IsInsidePoint. Steel walls above are ignored, and
        /// upFloor must not be null.
        /// </summary>
        private static bool ExistTopWall(Wall wall, Floor upFloor)
        {
            Wall upWall = null;
            Material matl = null;
            Node node0 = null, node1 = null;
            Node node2 = null, node3 = null;
            DBManager.Instance.GetNode(wall.NodeIDL, ref node0);
            DBManager.Instance.GetNode(wall.NodeIDR, ref node1);

            Point2D pLt0 = new Point2D(node0.X, node0.Y);
            Point2D pRt0 = new Point2D(node1.X, node1.Y);
            // down Status
            foreach (int wallKey in upFloor.WallKeys) //우선 Wall만 Check
            {
                DBManager.Instance.GetWall(wallKey, ref upWall);
                DBManager.Instance.GetMaterial(upWall.MatID, ref matl);

                if (matl.Type.Equals("C") ||
                    matl.Type.Equals("SRC"))
                {//RC
                    DBManager.Instance.GetNode(upWall.NodeIDL, ref node2);
                    DBManager.Instance.GetNode(upWall.NodeIDR, ref node3);

                    Point2D pLt1 = new Point2D(node2.X, node2.Y);
                    Point2D pRt1 = new Point2D(node3.X, node3.Y);
                    bool bCond01 = Geo2D.IsInsidePoint(pLt1, pLt0, pRt0);
                    bool bCond02 = Geo2D.IsInsidePoint(pRt1, pLt0, pRt0);
                    if ((bCond01) && (bCond02))
                    {
                        return true;
                    }
                    bCond01 = Geo2D.IsInsidePoint(pLt0, pLt1, pRt1);
                    bCond02 = Geo2D.IsInsidePoint(pRt0, pLt1, pRt1);
                    if ((bCond01) && (bCond02))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Concrete volume in m³ from a section area and a length in mm. C uses the SectI area, SRC
        /// the SectJ area, and other types give 0. An area of 180000 over 6000 gives 1.08.
        /// </summary>
        private double GetRcMemberVolume(string matlType, BarSection sect, double length)
        {
            double axisVol = 0.0;
            switch (matlType)
            {
                case "C":
                    axisVol = sect.SectI.Stiffness.Area * length * Math.Pow(0.001, 3);
                    break;
                case "SRC":
                    axisVol = sect.SectJ.Stiffness.Area * length * Math.Pow(0.001, 3);
                    break;
            }
            return axisVol;
        }

        /// <summary>
        /// mm
        /// </summary>
        /// <param name="matlType"></param>
        /// <param name="thik"></param>
        /// <param name="length"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private double GetRcMemberVolume(string matlType, Thickness thik, double length, double height)
        {
            // Only C is handled; SRC and other types give 0. Thickness 200, length 5000 and height
            // 3000 give 3.0.
            double axisVol = 0.0;
            switch (matlType)
            {
                case "C":
                    axisVol = thik.GetMaxWidth() * length * height * Math.Pow(0.001, 3);
                    break;
            }
            return axisVol;
        }

        /// <summary>
        /// Turns a steel area into a bar count by dividing by the bar's As, then weighs it like the
        /// count overload. An empty name returns at once, and the name is neutralized before both
        /// table lookups.
        /// </summary>
        private void CalcMemberBom_RebarWeight(string diaName, double area, double length,
            ref MemberBOM memberBom)
        {
            if (diaName.Length == 0) return;
            this.GetNeutralDia(ref diaName);
            double count = area / ParaManager.Instance.Rebars.Datas[diaName].As;
            // Weight is unit weight · count · length · 0.0001: unit weight 0.995, 10 bars and
            // length 4000 give 3.98.
            double weight = ParaManager.Instance.Rebars.Datas[diaName].Weight * count
                                    * (length * 0.1) * 0.001;
            double glance;

            if (memberBom.RebarList.TryGetValue(diaName, out glance))
            {
                glance += weight;
                memberBom.RebarList[diaName] = glance;
            }
            else
            {
                memberBom.RebarList.Add(diaName, weight);
            }

        }

        private void CalcMemberBom_RebarWeight(string diaName, int count, double length, ref MemberBOM memberBom)
        {
            // Only an empty name or a zero count is filtered out. A negative count is weighed as
            // given and lowers the total.
            if (diaName.Length == 0 || count == 0) return;
            this.GetNeutralDia(ref diaName);
            double weight = ParaManager.Instance.Rebars.Datas[diaName].Weight * count
                                    * (length * 0.1) * 0.001;
            double glance;

            // Totals are keyed by the neutral name, so bar names that map to the same neutral name
            // share one entry.
            if (memberBom.RebarList.TryGetValue(diaName, out glance))
            {
                glance += weight;
                memberBom.RebarList[diaName] = glance;
            }
            else
            {
                memberBom.RebarList.Add(diaName, weight);
            }

        }

        /// <summary>
        /// Names already in the rebar table pass through unchanged; any other name is replaced by
        /// ParaManager's neutral rebar name. Every helper here that indexes the rebar table calls
        /// this first.
        /// </summary>
        private void GetNeutralDia(ref string diaName)
        {
            if (!ParaManager.Instance.Rebars.Datas.Contains(diaName))
            {
                diaName = ParaManager.Instance.GetNeutralRebar(diaName);
            }
        }

        /// <summary>
        /// Weighs one bar of the given length.
        /// </summary>
        private void CalcMemberBom_RebarWeight(string diaName, double length, ref MemberBOM memberBom)
        {
            this.CalcMemberBom_RebarWeight(diaName, 1, length, ref memberBom);
        }

        /// <summary>
        /// Splice-aware weighing. For each splice, a bar with Dia below 36 gains one lap length
        /// when bAddJointLeng is set. A larger bar gains no length and instead adds barNum ·
        /// nSplice mechanical splices. A Dia 25 bar with a lap of 1000 and 2 splices gains 2000; 8
        /// bars of Dia 36 with 1 splice add 8.
        /// </summary>
        private void CalcMemberBom_RebarWeight(string diaName, int barNum, double rebarLeng, int nSplice,
            uint fc, uint fy, bool bAddJointLeng, ref MemberBOM memberBom)
        {
            GetNeutralDia(ref diaName);
            if (nSplice > 0)
            {
                int dia = ParaManager.Instance.Rebars[diaName].Dia;
                if (dia < 36)
                {
                    double jntLength = bAddJointLeng ? GetJointLength(diaName, fc, fy) : 0.0;
                    rebarLeng += jntLength * nSplice;
                }
                else
                {
                    memberBom.MechanicalSplices += barNum * nSplice;
                }
            }
            CalcMemberBom_RebarWeight(diaName, barNum, rebarLeng, ref memberBom);
        }

        /// <summary>
        /// Splice count for a run. The stock length comes from the Beam entry of RebarProductLength
        /// for this diameter, in metres, and is subtracted until the remainder no longer exceeds
        /// it. With 12 m stock, 30000 gives 2 and exactly 24000 gives 1. Braces and walls also use
        /// the Beam entry.
        /// </summary>
        private int GetSpliceNum(string diaName, double length)
        {
            GetNeutralDia(ref diaName);
            int dia = ParaManager.Instance.Rebars[diaName].Dia;
            double lengthLimit = (ParaManager.Instance.PreferenceDevelopSplice.RebarProductLength.Beam[(uint)dia]) 
                                    * 1000.0;       // 단위: m -> mm
            int nSplice = 0;
            while (Constants.Greaterthan(length, lengthLimit))
            {
                length -= lengthLimit;
                nSplice += 1;
            }
            return nSplice;
        }

        /// <summary>
        /// 강재 단면 리스트에 추가
        /// </summary>
        /// <param name="steelName"></param>
        /// <param name="matlName"></param>
        /// <param name="length"></param>
        /// <param name="weight"></param>
        /// <param name="periIn"></param>
        /// <param name="periOut"></param>
        private void AddSteelShapeBom(string steelName, string matlName, double length, double weight, double periIn, double periOut)
        {
            // Two-level accumulation: section name first, then steel grade. A known pair is
            // summed, a new grade under a known name is added, and a new name gets its own grade
            // map.
            SteelMatlBOMMap aMatBOM;
            SteelMatlBOM aMatl;
            if(_steelShapeBOM.SectShapeMap.TryGetValue(steelName, out aMatBOM))
            {
                if (aMatBOM.TryGetValue(matlName, out aMatl))
                {
                    // 같은 단면형태, 자재여서 그냥 추가
                    aMatl.TotalLength += length;
                    aMatl.Weight += weight;
                    aMatl.PaintAreaInner += periIn;
                    aMatl.PaintAreaOuter += periOut;

                    // Writing the entry back keeps the map current even if SteelMatlBOM is a value
                    // type, since TryGetValue would then hand out a copy.
                    aMatBOM[matlName] = aMatl;
                }
                else
                {
                    //SectShapeMap에는 있는대 자재가 다름.
                    aMatl = new SteelMatlBOM();
                    aMatl.Material = matlName;
                    aMatl.TotalLength = length;
                    aMatl.Weight = weight;
                    aMatl.PaintAreaInner = periIn;
                    aMatl.PaintAreaOuter = periOut;

                    aMatBOM.Add(matlName, aMatl);
                }
            }
            else
            {
                //아예 없는 강재.
                aMatBOM = new SteelMatlBOMMap();
                aMatl = new SteelMatlBOM();
                aMatl.Material = matlName;
                aMatl.TotalLength = length;
                aMatl.Weight = weight;
                aMatl.PaintAreaInner = periIn;
                aMatl.PaintAreaOuter = periOut;
                
                aMatBOM.Add(matlName, aMatl);
                _steelShapeBOM.SectShapeMap.Add(steelName, aMatBOM);
            }
        }

        /// <summary>
        /// Anchorage length for tension bars in the top position, via RebarLengthCalcUtil, from the
        /// table diameter of the neutralized name. It is used for wall opening bars.
        /// </summary>
        public double GetAnchorLength(string strDia, uint fc, uint fy)
        {
            RebarStress rebarStress = RebarStress.Tension;
            RebarPos rebarPos = RebarPos.TopPortion;
            GetNeutralDia(ref strDia);

            int dia = ParaManager.Instance.Rebars[strDia].Dia;
            return RebarLengthCalcUtil.AnchorLength(rebarStress, rebarPos, fy, fc, dia);
        }

        /// <summary>
        /// Lap length under the same fixed conditions, with joint type BGrade. It is used for
        /// column and brace main bars and, through the splice overload, for splices.
        /// </summary>
        public double GetJointLength(string strDia, uint fc, uint fy)
        {
            RebarStress rebarStress = RebarStress.Tension;
            RebarPos rebarPos = RebarPos.TopPortion;
            GetNeutralDia(ref strDia);

            int dia = ParaManager.Instance.Rebars[strDia].Dia;
            return RebarLengthCalcUtil.JointLength(rebarStress, rebarPos, 
                RebarJointType.BGrade, fy, fc, dia);
        }

        /// <summary>
        /// Returns the hook length from RebarLengthCalcUtil and passes its hookA output back
        /// through the ref argument; the hookB output is dropped.
        /// </summary>
        public double GetHookLength(string strDia, RebarRole role, RebarHookType hookType, ref double hookA)
        {
            this.GetNeutralDia(ref strDia);
            int dia = ParaManager.Instance.Rebars[strDia].Dia;
            double hookB = 0;
            return RebarLengthCalcUtil.HookLength(role, dia, hookType, ref hookB, ref hookA);
        }

        /// <summary>
        /// Convenience form for callers that need only the returned hook length.
        /// </summary>
        public double GetHookLength(string strDia, RebarRole role, RebarHookType hookType)
        {
            double hookA = 0;
            return GetHookLength(strDia, role, hookType, ref hookA);
        }

        /// <summary>
        /// 세부 콘크리트 grade 대응 
        /// 강도가 아니면 grade 그대로 res
        /// </summary>
        /// <param name="concreteGrade"></param>
        /// <returns></returns>
        private string ConcMatl(string concreteGrade)
        {
            // A grade with a positive strength is replaced by that strength as text, so two grades
            // with strength 280 share the key "280". Otherwise the grade name is kept.
            uint fckValue = ParaManager.Instance.GetConcFc(concreteGrade);
            if(fckValue > 0)
                return fckValue.ToString();

            return concreteGrade;
        }

        // 강재 도면량 중 단면이름 얻어오는 함수
        private string GetSteelSectName(object elem, BarSection barSect)
        {
            // Builds the section label for the steel shape table. Beam spans pass their angle,
            // columns pass their angle with rotateRef set, and braces pass their angle less 90.
            // Any other object passes 0, unrotated.
            bool rotateRef = false;
            double angle = 0.0;
            
            //부재의 각도 구해오기
            if (elem is BemSpan)
            {
                angle = (elem as BemSpan).Angle;
            }
            else if (elem is Column)
            {
                rotateRef = true;
                angle = (elem as Column).Angle;
            }
            else if (elem is Brace)
            {
                angle = (elem as Brace).Angle - 90.0;
            }
            //강재 단면 이름 구한다 - barSect
            string secNameI, secNameJ;
            secNameI = barSect.GetSteelName(rotateRef, angle, true);
            secNameJ = barSect.GetSteelName(rotateRef, angle, false);
            
            //데이터 베이스에 입력 된 SteelSectName 과 비교 & 중복 제거
            //찾은 이름들 예시: 강1 강무, 강 - , ? - 강, 강1 강1 (하는 김에 잘못 입력된 SteelSect들도 처리)
            bool noI = (secNameI.Length == 0) || (secNameI.Equals("-"));
            // An empty or "-" name counts as missing at that end.
            bool noJ = (secNameJ.Length == 0) || (secNameJ.Equals("-"));

            string secName = string.Empty;
            //둘 다 이름이 없으면 "-"
            if ((noI) && (noJ))
            {
                secName = "-";
            }
            else if (noI)
            {
                secName = secNameJ;
            }
            else if (noJ)
            {
                secName = secNameI;
            }
            else
            {
                // When both ends are named they are joined, even if equal: "A" and "A" give "A +
                // A". Both missing gives "-", and one missing gives the other name.
                secName = secNameI + " + " + secNameJ;
            }
            return secName;
        }
        #endregion
    }
}
