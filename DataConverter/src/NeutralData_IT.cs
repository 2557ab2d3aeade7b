/*
 * Converts imported model data, held in the public C_* containers, into the application database
 * in a single conversion run. DataConvert first recreates the containers and checks them. It then
 * discards every existing database, creates a fresh one and runs DataConvertSub inside a
 * non-undoable transaction. That pipeline stores materials, floors, nodes, sections and members in
 * a fixed order, then runs post-processing steps. These include sorting beam and wall element
 * chains by position and turning cantilever girders whose two ends are supported into plain
 * girders. The transaction is committed on success, or rolled back and the database removed on
 * failure. The containers and key lists are emptied at the end so the singleton can run the next
 * conversion.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Model.Enums;
using Model = DBMS.AppDB.DataClass.Model;
using Parameters = DBMS.AppDB.DataClass.Parameters;

using DataConverter.Class;
using DataConverter.Struct;

namespace DataConverter
{
    /// <summary>
    /// Reader Of MGT Data
    /// </summary>
    public partial class NeutralData_IT
    {
        #region private member

        #region Variable

        /// <summary>
        /// Working containers for the imported entities. MakeDBInstances replaces them at the start
        /// of each conversion, the conversion steps read them, and MakeNeutralData_ITAsNull empties
        /// them afterwards.
        /// </summary>
        public C_Node cNode;
        public C_ProjectInfo cProjectInfo;
        public C_Section cSection;
        public C_Thickness cThickness;
        public C_BeamMember cBeamMember;
        public C_ColumnMember cColumnMember;
        public C_BraceMember cBraceMember;
        public C_WallMember cWallMember;
        public C_Element cElement;
        public C_Floor cFloor;
        public C_FloorCommon cFloorCommon;
        public C_DesignMaterial cDesignMaterial;
        public C_BeamEndRls cBeamEndRls;
        public C_DesignCode cDesignCode;
        public C_RcDesignBeam cRcDesignBeam;
        public C_RcDesignColumn cRcDesignColumn;
        public C_RcDesignBrace cRcDesignBrace;
        public C_RcDesignWall cRcDesignWall;
        public C_RcDesignIsoFooting cRcDesignIsoFooting;
        public C_RcDesignBeamSect cRcDesignBeamSect;
        public C_RcDesignColumnSect cRcDesignColumnSect;
        public C_RcDesignBraceSect cRcDesignBraceSect;
        public C_RcDesignWallThik cRcDesignWallThik;

        public C_SlabMember cSlabMember;

        public C_SlabOpening cSlabOpening;
        public C_MeshedSlab cMeshedSlab;
        public C_SlabRebar cSlabRebar;


        /// <summary>
        /// Unit factors set once in the constructor: M_mm is 1000, so 2.5 m becomes 2500 mm. sqm_mm
        /// and Nm2_Nmm2 are both 1000 squared, which is 1,000,000.
        /// </summary>
        readonly private double M_mm;
        readonly private double sqm_mm;
        readonly private double Nm2_Nmm2;


        

        Parameters.RebarReference _rebarRef;

        /// <summary>
        /// Keys of members that are reported after commit in the extra-stirrup warning. The list is
        /// cleared at the start of DataConvertSub and again in MakeNeutralData_ITAsNull.
        /// </summary>
        readonly T_Key_List _membKeyListWithExtraStirrup;
        readonly T_Key_List _dbKeyList;                     // Reading한 Data들의 Key값들을 저장
        readonly T_Key_Map _mirrorSectionTable;             // mirror 작업시 section id를 추가하기 위한 key값 테이블

        /// <summary>
        /// Set on every DataConvert call. It is used for status-bar progress and to check whether
        /// the CAD module is available.
        /// </summary>
        private IUIManager _uiManager;
        /// <summary>
        /// Copied from the isChangeRebarSpace argument before DataConvertSub runs, so the
        /// conversion steps see the value for the current call.
        /// </summary>
        private bool _isChangeRebarSpace;

        /// <summary>
        /// Product-availability flags copied from DataConvert arguments at the start of each call.
        /// </summary>
        private bool _isPossibleRCOnly;
        private bool _isPossibleSOnly;

        private System.Collections.Hashtable _nodeKeyTable;
        private System.Collections.Hashtable _nodeKeysAxisTable;
        /// <summary>
        /// Emptied before each conversion so that no floor material entries carry over from a
        /// previous run.
        /// </summary>
        private System.Collections.Hashtable _flrMaterial;

        /// <summary>
        /// Standard gravity factor, where 1 kgf equals 9.80665 N.
        /// </summary>
        private double _N_kgf = 9.80665;

        #endregion
        #region Instance(Singleton)

        /// <summary>
        /// Lazily created by INSTANCE, so all callers share one converter and its state between
        /// calls.
        /// </summary>
        public static NeutralData_IT _instance;

        /// <summary>
        /// The private constructor forces access through INSTANCE. Key lists and the material table
        /// are created here once and only cleared later, never replaced.
        /// </summary>
        private NeutralData_IT()
        {
            M_mm = 1000.0;
            sqm_mm = M_mm * M_mm;
            Nm2_Nmm2 = M_mm * M_mm;

            _flrMaterial = new System.Collections.Hashtable();
            _membKeyListWithExtraStirrup = new T_Key_List();

            _dbKeyList = new T_Key_List();
            _mirrorSectionTable = new T_Key_Map();
        }
        /// <summary>
        /// Creates the instance on first access and returns the same object on every later access.
        /// </summary>
        public static NeutralData_IT INSTANCE
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NeutralData_IT();
                }
                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Creates new, empty-state container objects. It must run before CheckImportedData, which
        /// reads cFloor, cNode and cElement.
        /// </summary>
        private void MakeDBInstances()
        {
            cNode = new C_Node();
            cProjectInfo = new C_ProjectInfo();
            cSection = new C_Section();
            cThickness = new C_Thickness();
            cBeamMember = new C_BeamMember();
            cColumnMember = new C_ColumnMember();
            cBraceMember = new C_BraceMember();
            cWallMember = new C_WallMember();
            cElement = new C_Element();
            cFloor = new C_Floor();
            cFloorCommon = new C_FloorCommon();
            cDesignMaterial = new C_DesignMaterial();
            cBeamEndRls = new C_BeamEndRls();
            cDesignCode = new C_DesignCode();
            cRcDesignBeam = new C_RcDesignBeam();
            cRcDesignColumn = new C_RcDesignColumn();
            cRcDesignBrace = new C_RcDesignBrace();
            cRcDesignWall = new C_RcDesignWall();
            cRcDesignIsoFooting = new C_RcDesignIsoFooting();
            cRcDesignBeamSect = new C_RcDesignBeamSect();
            cRcDesignColumnSect = new C_RcDesignColumnSect();
            cRcDesignBraceSect = new C_RcDesignBraceSect();
            cRcDesignWallThik = new C_RcDesignWallThik();
            cSlabMember = new C_SlabMember();
            cSlabOpening = new C_SlabOpening();
            cMeshedSlab = new C_MeshedSlab();
            cSlabRebar = new C_SlabRebar();
        }

        /// <summary>
        /// Validation that runs before any database is touched. It needs at least one floor, and
        /// every node and element key must be no greater than 999999, so 999999 passes and 1000000
        /// is rejected. The first failure shows an error and returns false.
        /// </summary>
        bool CheckImportedData()
        {
            if (cFloor.Count() < 1)
            {
                MessageBoxEx.ShowError(TC._K("StoryDoesNotExist"));
                return false;
            }
            else
            {
                int maxNode = 999999;
                System.Collections.IDictionaryEnumerator nodeEnumerator = cNode.GetDicEnumerator();
                while (nodeEnumerator.MoveNext())
                {
                    S_Node_K entityKey = (S_Node_K)nodeEnumerator.Key;
                    if (entityKey.Value > maxNode)
                    {
                        MessageBoxEx2.Show("Node의 최대제한값을 넘었음", "error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                System.Collections.IDictionaryEnumerator elementEnumerator = cElement.GetDicEnumerator();
                while (elementEnumerator.MoveNext())
                {
                    S_Element_K entityKey = (S_Element_K)elementEnumerator.Key;
                    if (entityKey.Value > maxNode)
                    {
                        MessageBoxEx2.Show("Element의 최대제한값을 넘었음", "error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Drops every existing database before creating the new one, so a successful call leaves
        /// only the freshly created database. The CreateDB result is returned as is.
        /// </summary>
        public bool CreateDataBase()
        {
            DBManager.Instance.RemoveAllDB();
            return DBManager.Instance.CreateDB("MGD_DB");
        }
        /// <summary>
        /// Unpacks option arrays by position. membOptions[0..4] are beam, column, brace, wall and
        /// footing. selectOptions[0..2] are byMember, isAlignTopSection and isChangeRebarSpace.
        /// possibleProducts[0..3] are pre, CAD, RC-only and steel-only. Shorter arrays throw
        /// IndexOutOfRangeException.
        /// </summary>
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys, bool[] membOptions, bool[] selectOptions, int[] rebarOptions, byte columnStirrupCountOption, bool[] possibleProducts)
        {
            return DataConvert(manager, fileName, exceptSectionKeys, membOptions[0], membOptions[1], membOptions[2], membOptions[3], membOptions[4], selectOptions[0], selectOptions[1], columnStirrupCountOption, rebarOptions, selectOptions[2],
                possibleProducts[0], possibleProducts[1], possibleProducts[2], possibleProducts[3]);
        }
        /// <summary>
        /// Convenience overload that passes no rebar options, leaves rebar spacing unchanged and
        /// enables all four product flags.
        /// </summary>
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys, bool isSelectBeam,
            bool isSelectColumn, bool isSelectBrace, bool isSelectWall, bool isSelectFoot, bool byMember, bool isAlignTopSection, byte columnStirrupCountOption)
        {
            int[] rebarOptions = new int[0];
            return DataConvert(manager, fileName, exceptSectionKeys, isSelectBeam, isSelectColumn, isSelectBrace, isSelectWall, isSelectFoot, byMember, isAlignTopSection, columnStirrupCountOption,
                rebarOptions, false, true, true, true, true);
        }
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys, bool isSelectBeam,
            bool isSelectColumn, bool isSelectBrace, bool isSelectWall, bool isSelectFoot, bool byMember, bool isAlignTopSection, byte columnStirrupCountOption,
            int[] rebarOptions, bool isChangeRebarSpace, bool isPossiblePre, bool isPossibleCad, bool isPossibleRCOnly, bool isPossibleSOnly)
        {
            _uiManager = manager;
            _isPossibleRCOnly = isPossibleRCOnly;
            _isPossibleSOnly = isPossibleSOnly;
            bool successed = false;
            // Replaces a null exclusion list with an empty one, so later steps can iterate it
            // without null checks.
            if (exceptSectionKeys == null)
                exceptSectionKeys = new T_Key_List();

            MakeDBInstances();
            // The check runs before CreateDataBase, so invalid input returns false while the
            // existing databases are still intact.
            if (!CheckImportedData()) return false;
            if (!CreateDataBase())
            {
                MessageBoxEx2.Show(TC._K("DataBase can not be created."), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            DBManager.Instance.BeginTransaction("Read Data", TRTYPE.D_TR_TYPE_NOTUNDOREDO);
            _flrMaterial.Clear();
            _isChangeRebarSpace = isChangeRebarSpace;
            // On any pipeline failure the transaction is rolled back, the containers are emptied
            // and all databases are removed. A failed call therefore leaves no database behind.
            if (DataConvertSub(fileName, exceptSectionKeys, isSelectBeam, isSelectColumn, isSelectBrace, isSelectWall,
                isSelectFoot, byMember, isAlignTopSection, rebarOptions) == false)
            {
                DBManager.Instance.RollbackTransaction();
                MakeNeutralData_ITAsNull();
                DBManager.Instance.RemoveAllDB();
                return false;
            }
            DBManager.Instance.CommitTransaction();
            successed = true;
            DBManager.Instance.UpdataActiveView();

            // The warning must be built before MakeNeutralData_ITAsNull below, because that call
            // clears _membKeyListWithExtraStirrup. Each unique ID is shown by its entity number.
            if (_membKeyListWithExtraStirrup.Count > 0)
            {
                StringBuilder content = new StringBuilder();
                int uvKey = 0;
                content.AppendLine(TC._K("MEMBNAME_MEMBNUM"));
                content.AppendLine();
                foreach (int key in _membKeyListWithExtraStirrup)
                {
                    uvKey = Const.GetEntityNumFromUniqueID(key);
                    content.AppendLine("  " + uvKey.ToString());
                }
                content.AppendLine();
                content.AppendLine("**END**");
                WarningMessageDlg.Insatance.ShowDetail(
                    NORBEVIA.Resource.TC._K("WARNING"), TC._K("MainRebarLessThanStirrupExist"), content.ToString());
            }
            MakeNeutralData_ITAsNull();

            #region 주철근 19EA이상인 경우 처리
            // These steps run after the commit, outside the conversion transaction.
            CalcColumnStirrupCountByOption(columnStirrupCountOption);

            // Saves the user's view style, sets it to 4 only for SetContRebarBeamDB, then restores
            // it, so the stored setting is unchanged afterwards.
            byte beamRebarSectViewStyle = ParaManager.Instance.BeamCode.BeamRebarSectViewStyle;
            ParaManager.Instance.BeamCode.BeamRebarSectViewStyle = 4;
            ParaManager.Instance.SetContRebarBeamDB();
            ParaManager.Instance.BeamCode.BeamRebarSectViewStyle = beamRebarSectViewStyle;
            #endregion

            return successed;
        }

        void SetSlabTestData()
        {
        }

        /// <summary>
        /// Option 1 calls CalcStirrupMinLegs_Col(false) and option 2 calls it with true. Any other
        /// value, such as 0, leaves column stirrups unchanged.
        /// </summary>
        private void CalcColumnStirrupCountByOption(Byte columnStirrupCountOption)
        {
            switch (columnStirrupCountOption)
            {
                case 1: CalcStirrupMinLegs_Col(false); break;
                case 2: CalcStirrupMinLegs_Col(true); break;
            }
        }

        /// <summary>
        /// Empties the containers in place rather than setting them to null, and clears the three
        /// key collections. The mirror section table is reset only here, not at the start of
        /// DataConvertSub.
        /// </summary>
        private void MakeNeutralData_ITAsNull()
        {
            if (cNode != null)
                cNode.Clear();
            if (cProjectInfo != null)
                cProjectInfo.Clear();
            if (cSection != null)
                cSection.Clear();
            if (cThickness != null)
                cThickness.Clear();

            if (cBeamMember != null)
                cBeamMember.Clear();
            if (cColumnMember != null)
                cColumnMember.Clear();
            if (cBraceMember != null)
                cBraceMember.Clear();
            if (cNode != null)
                cWallMember.Clear();
            if (cWallMember != null)
                cElement.Clear(); ;
            if (cFloor != null)
                cFloor.Clear();
            if (cFloorCommon != null)
                cFloorCommon.Clear();

            if (cDesignMaterial != null)
                cDesignMaterial.Clear();
            if (cBeamEndRls != null)
                cBeamEndRls.Clear();
            if (cDesignCode != null)
                cDesignCode.Clear();

            if (cRcDesignBeam != null)
                cRcDesignBeam.Clear();
            if (cRcDesignColumn != null)
                cRcDesignColumn.Clear();
            if (cRcDesignBrace != null)
                cRcDesignBrace.Clear();
            if (cRcDesignWall != null)
                cRcDesignWall.Clear();

            _membKeyListWithExtraStirrup.Clear();
            _dbKeyList.Clear();
            _mirrorSectionTable.Clear();
        }

        /// <summary>
        /// Runs the conversion steps in dependency order and returns false at the first step that
        /// reports failure. The caller then rolls back. Steps that return void cannot stop the
        /// pipeline.
        /// </summary>
        private bool DataConvertSub(string fileName, T_Key_List exceptSectionKeys, bool isSelectBeam,
            bool isSelectColumn, bool isSelectBrace, bool isSelectWall, bool isSelectFoot, bool byMember, bool isAlignTopSection, int[] rebarOptions)
        {
            _membKeyListWithExtraStirrup.Clear();
            _dbKeyList.Clear();

            #region ==> Check
            //재료 강도, Rebar Data가 바뀌었는지 체크한다.
            //바뀌었다면 오류가 발생한 것으로 판단하고 데이타 변환을 중지한다.
            //(Rebar Data의 경우 문구를 수정할 경우 있으므로 문구는 비교에서 제외)
            if (ReadConcMatl() == false) return false;
            if (ReadRebarMatl() == false) return false;
            if (ReadRebarSize() == false) return false;
            if (CheckMaterialChanged() == false)
            {
                MessageBoxEx.ShowError(TC._K("MATERIAL_CODE_CHANGED"));
                return false;
            }
            if (CheckRebarSize() == false)
            {
                return false;
            }
            if (CheckPreferceDataKey() == false)
            {
                return false;
            }
            #endregion

            // Progress rises from 5 to 100 through the steps. The values are fixed and are not
            // measured work.
            _uiManager.SetStatusBarProgress(5);

            // Parameters are initialised without floor data here. InitializeWithFloor runs near
            // the end, once floors and members exist.
            ParaManager.Instance.InitializeWithoutFloor();

            #region ==> 수직부재 Data들을 DB에 저장

            //Floor 넘버와 Node Key Map 생성한다.(Node를 읽기 전에 해야 한다)
            DataConvert_FloorKeyIntoNode();
            _uiManager.SetStatusBarProgress(10);

            DataConvert_Concretes();
            DataConvert_RebarAndMaterial();

            _uiManager.SetStatusBarProgress(15);

            #region 현재 구조물의 계수 Data를 읽어들임
            DataConvert_ProjectInfo();
            #endregion
            #region 층들의 정의를 읽어들임

            DataConvert_Floor();
            #endregion
            #region 격점(Node)를 읽어들여 저장한다.
            // Nodes are read after the floor-key map and floors, because the comment above
            // requires the map to exist before nodes are read.
            DataConvert_NodeDB();
            #endregion

            _uiManager.SetStatusBarProgress(20);
            #region 격자점을 읽어들여 저장한다.
            DataCreate_AxisDB();
            #endregion
            #region 단면 DB를 생성한다.
            DataConvert_BarSectionDB(exceptSectionKeys);
            #endregion

            _uiManager.SetStatusBarProgress(30);
            #region Slab 두께 (부재의 mirror 용도의 단면 생성시 사용)
            DataConvert_Thickness();
            #endregion
            #region 재료의 Data 변환
            if (DataConvert_Material() == false) return false;
            #endregion

            #region 보, 기둥, 벽체, 가새 요소와 부재 Data 저장
            // Beam, column, brace and wall elements are stored before the beam, column and brace
            // objects that group them are built below.
            if (DataConvert_BemEleDB(byMember, isAlignTopSection, exceptSectionKeys) == false) return false;
            #endregion
            _uiManager.SetStatusBarProgress(50);
            #region 보 DB 를 만든다
            if (DataConvert_BemSpanDB(isSelectBeam, byMember, isAlignTopSection, exceptSectionKeys) == false) return false;
            #endregion
            _uiManager.SetStatusBarProgress(60);
            #region 기둥 Data를 이용해 기둥 DB 및 부착보 DB에 등록
            if (DataConvert_ColumnDB(isSelectColumn, byMember, exceptSectionKeys) == false) return false;
            #endregion
            if (DataConvert_SlabDB() == false) return false;
            if (DataConvert_MeshedSlab() == false) return false;
            if (DataConvert_SlabRebar() == false) return false;
            #region Slab opening을 이용해 slab의 시작 위치를 영역을 확보 작업
            if (DataConvert_SlabOpening() == false) return false;
            #endregion
            _uiManager.SetStatusBarProgress(70);
            #region 가새 Data를 이용해 가새 DB 및 교차보 DB에 등록
            if (DataConvert_BraceDB(isSelectBrace, byMember, exceptSectionKeys) == false) return false;
            #endregion
            #region 벽체 Element들의 정보를 읽어서 저장
            if (DataConvert_WallEleDB() == false) return false;
            #endregion
            #region 벽체 객체
            if (DataConvert_WallDB(isSelectWall, byMember) == false) return false;
            #endregion
            _uiManager.SetStatusBarProgress(80);
            #endregion


            #region 사용된 재료정보 설정
            // Sorting runs only after every span and wall, and all their elements, have been
            // stored.
            DataConvert_ListMaterialFloor();
            #endregion
            SortingBemEleOfBemSpan();
            SortingWallEleOfWall();
            #region 거더부재의 FloorKey 지정
            // Floor member keys and the members around each node can abort the run. The gable
            // roof, column line and wall line steps that follow cannot.
            if (DataConverter.After.GenerateFloorMemberKeys.Execute() == false) return false;
            #endregion
            if (DataConverter.After.GenerateMembersAroundNode.Execute() == false) return false;

            DataConverter.After.GenerateGableRoofMember.Execute();
            DataConverter.After.GenerateColumnLine.Execute();
            DataConverter.After.GenerateWallLine.Execute();
            #region 기둥의 그룹핑
            // Grouping runs only when the conversion is not by member. It walks every column with
            // the store cursor, where a value of 0 or less ends the loop, and reads the floor from
            // each column's unique ID.
            if (!byMember)
            {
                Model.Column tempColumn = null;
                int floor = 0;
                int uvKey = 0;
                int store = 0;
                store = DBManager.Instance.GetColumnStartPosition();
                while (store > 0)
                {
                    DBManager.Instance.GetColumnNextData(ref store, ref uvKey, ref tempColumn);
                    floor = Const.GetFloorFromUniqueID(uvKey);
                    SetColumnGroupingBySection(floor, uvKey, tempColumn.SecID);
                }
            }
            #endregion

            _uiManager.SetStatusBarProgress(90);
            #region Boundary Member
            DataConverter.After.GenerateBoundaryMember.Execute();
            MakeBoundaryMember();
            #endregion
            #region 연속보 생성
            DataConverter.After.GenerateContinousBeam.Execute();
            #endregion

            // Runs after boundary members and continuous beams are generated, so it sees the final
            // beam kinds.
            RecalcCantileverGirder();

            ParaManager.Instance.InitializeWithFloor();
            ParaManager.Instance.InitializeUnsavedParas();

            // When the CAD module cannot be used, CAD output is forced off so that later output
            // does not expect it.
            if (_uiManager.IsPossibleUsingCadmodule == false)
                ParaManager.Instance.OutputOption.CADOption = DBMS.AppDB.DataClass.Parameters.Enums.OutCADOption.NONE;

            _uiManager.SetStatusBarProgress(100);
            return true;
        }

        /// <summary>
        /// For each floor, every beam element and beam span of a cantilever-girder kind is
        /// reclassified as the matching girder in two cases: when no lower floor is found, or when
        /// both end nodes are supported. A cantilever supported at only one end keeps its kind.
        /// </summary>
        private void RecalcCantileverGirder()
        {
            int pos = 0;
            int floorNumber = 0;
            Model.BemEle beam = null;
            Model.BemSpan span = null;
            Model.Floor currFloor = null;
            Model.Floor lowFloor = null;

            pos = DBManager.Instance.GetFloorStartPosition();
            while (pos > 0)
            {
                DBManager.Instance.GetFloorNextData(ref pos, ref floorNumber, ref currFloor);
                // There is no floor 0. Floor 1 looks below to -1, and floor 3 looks below to 2.
                int lowFloorNumber = floorNumber == 1 ? (-1) : floorNumber - 1;
                bool geted = DBManager.Instance.GetFloor(lowFloorNumber, ref lowFloor);

                foreach (int beamKey in currFloor.BemEleKeys)
                {
                    DBManager.Instance.GetBemEle(beamKey, ref beam);
                    if (beam.Kind.IsCantileverGirder())
                    {
                        if (geted == false)
                        {
                            beam.Kind = ChangeCGtoG(beam.Kind);
                        }
                        else
                        {
                            // Support is checked separately at the left and right node. Both must
                            // be supported before the kind changes.
                            bool leftExist = ExistSupportedMember(currFloor, lowFloor, beam.NodeIDL, beamKey);
                            bool rightExist = ExistSupportedMember(currFloor, lowFloor, beam.NodeIDR, beamKey);

                            if (leftExist)
                            {
                                if (rightExist)
                                {

                                    beam.Kind = ChangeCGtoG(beam.Kind);
                                }
                            }
                        }
                    }
                }

                foreach (int beamKey in currFloor.BemSpanKeys)
                {
                    DBManager.Instance.GetBemSpan(beamKey, ref span);
                    if (span.Kind.IsCantileverGirder())
                    {
                        if (geted == false)
                        {
                            span.Kind = ChangeCGtoG(span.Kind);
                        }
                        else
                        {
                            bool leftExist = ExistSupportedMember(currFloor, lowFloor, span.NodeIDL, beamKey);
                            bool rightExist = ExistSupportedMember(currFloor, lowFloor, span.NodeIDR, beamKey);

                            if (leftExist)
                            {
                                if (rightExist)
                                {

                                    span.Kind = ChangeCGtoG(span.Kind);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A node counts as supported in two cases. The first is another girder-kind beam element
        /// on the same floor meeting the node, excluding the member given by exceptNum. The second
        /// is a column, brace or wall element at that node on the lower floor.
        /// </summary>
        private bool ExistSupportedMember(Model.Floor floor, Model.Floor lowFloor, int nodeID, int exceptNum)
        {
            if (floor == null)
                return false;

            // Elements are compared by entity number, not by full unique ID, so the member being
            // checked never counts as its own support.
            int uvKey = Const.GetEntityNumFromUniqueID(exceptNum);

            Model.BemEle elem = null;
            if (floor.NodeBemEles.Contains(nodeID))
            {
                T_Key_List elemKeys = floor.NodeBemEles[nodeID];
                foreach (int key in elemKeys)
                {
                    if (Const.GetEntityNumFromUniqueID(key) != uvKey)
                    {
                        DBManager.Instance.GetBemEle(key, ref elem);
                        if (elem.Kind.IsGirder())
                        {
                            return true;
                        }
                    }
                }
            }

            // Without a lower floor, only same-floor girders can provide support.
            if (lowFloor == null)
                return false;

            if (lowFloor.ExistNodeColumn(nodeID))
            {
                return true;
            }
            if (lowFloor.NodeBraces.Contains(nodeID))
            {
                return true;
            }
            if (lowFloor.NodeWallEles.Contains(nodeID))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only spans with two or more elements are reordered. The sorted copy is written back with
        /// DeepCopy so the span keeps its own list object.
        /// </summary>
        private void SortingBemEleOfBemSpan()
        {
            Model.BemSpan tempBeamSpan = null;
            int uvKey = 0;
            int store = DBManager.Instance.GetBemSpanStartPosition();
            while (store > 0)
            {
                DBManager.Instance.GetBemSpanNextData(ref store, ref uvKey, ref tempBeamSpan);
                if (tempBeamSpan.BeamEleIDs.Count >= 2)
                {
                    T_Key_List temp = new T_Key_List(tempBeamSpan.BeamEleIDs);
                    SortingBeamEleIDs(ref temp);
                    tempBeamSpan.BeamEleIDs.DeepCopy(temp);
                }
            }
        }

        /// <summary>
        /// Same approach as SortingBemEleOfBemSpan, applied to the element lists of walls.
        /// </summary>
        private void SortingWallEleOfWall()
        {
            Model.Wall tempWall = null;
            int uvKey = 0;
            int store = DBManager.Instance.GetWallStartPosition();
            while (store > 0)
            {
                DBManager.Instance.GetWallNextData(ref store, ref uvKey, ref tempWall);
                if (tempWall.WallEleIDs.Count >= 2)
                {
                    T_Key_List temp = new T_Key_List(tempWall.WallEleIDs);
                    SortingWallEleIDs(ref temp);
                    tempWall.WallEleIDs.DeepCopy(temp);
                }
            }
        }

        /// <summary>
        /// Orders elements along the first element's axis and needs elemKeys to be non-empty. The
        /// first element's direction is rotated 90 degrees to give a reference line through its
        /// left node. Each element gets the Geo2D.GetLength value from its left node to that line,
        /// and SortingDoubleList reorders the keys by these values. For example, if the first
        /// element runs (0,0) to (3000,0), the line is x = 0. Elements starting at (6000,0) and
        /// (3000,0) then get 6000 and 3000.
        /// </summary>
        private void SortingBeamEleIDs(ref T_Key_List elemKeys)
        {
            Model.BemEle elemBeam = null;  
            Model.Node nodeL = null;        
            Model.Node nodeR = null;         
            DBManager.Instance.GetBemEle(elemKeys[0], ref elemBeam);
            DBManager.Instance.GetNode(elemBeam.NodeIDL, ref nodeL);
            DBManager.Instance.GetNode(elemBeam.NodeIDR, ref nodeR);
            NORBEVIA.MathLib.Vector2D dirVector = new NORBEVIA.MathLib.Vector2D(nodeR.X - nodeL.X, nodeR.Y - nodeL.Y).RotateR90;
            NORBEVIA.MathLib.Point2D origin = new NORBEVIA.MathLib.Point2D(nodeL.X, nodeL.Y);
            NORBEVIA.MathLib.Point2D extent = dirVector + origin;
            NORBEVIA.MathLib.Point2D elemLeftPoint = new NORBEVIA.MathLib.Point2D();
            double distance = 0.0;
            NORBEVIA.MathLib.DoubleList disList = new NORBEVIA.MathLib.DoubleList();

            foreach (int key in elemKeys)
            {
                DBManager.Instance.GetBemEle(key, ref elemBeam);
                DBManager.Instance.GetNode(elemBeam.NodeIDL, ref nodeL);

                elemLeftPoint.SetValue(nodeL.X, nodeL.Y);
                distance = NORBEVIA.MathLib.Geo2D.GetLength(origin, extent, elemLeftPoint);
                disList.Add(distance);
            }
            SortingDoubleList(disList, ref elemKeys);
        }

        /// <summary>
        /// Uses the same perpendicular reference-line ordering as SortingBeamEleIDs, but reads wall
        /// elements and their left nodes.
        /// </summary>
        private void SortingWallEleIDs(ref T_Key_List elemKeys)
        {
            Model.WallEle wallEle = null;
            Model.Node nodeL = null;
            Model.Node nodeR = null;
            DBManager.Instance.GetWallEle(elemKeys[0], ref wallEle);
            DBManager.Instance.GetNode(wallEle.NodeIDL, ref nodeL);
            DBManager.Instance.GetNode(wallEle.NodeIDR, ref nodeR);
            NORBEVIA.MathLib.Vector2D dirVector = new NORBEVIA.MathLib.Vector2D(nodeR.X - nodeL.X, nodeR.Y - nodeL.Y).RotateR90;
            NORBEVIA.MathLib.Point2D origin = new NORBEVIA.MathLib.Point2D(nodeL.X, nodeL.Y);
            NORBEVIA.MathLib.Point2D extent = dirVector + origin;
            NORBEVIA.MathLib.Point2D wallEleLeftPoint = new NORBEVIA.MathLib.Point2D();
            double distance = 0.0;
            NORBEVIA.MathLib.DoubleList disList = new NORBEVIA.MathLib.DoubleList();

            foreach (int key in elemKeys)
            {
                DBManager.Instance.GetWallEle(key, ref wallEle);
                DBManager.Instance.GetNode(wallEle.NodeIDL, ref nodeL);

                wallEleLeftPoint.SetValue(nodeL.X, nodeL.Y);
                distance = NORBEVIA.MathLib.Geo2D.GetLength(origin, extent, wallEleLeftPoint);
                disList.Add(distance);
            }
            SortingDoubleList(disList, ref elemKeys);
        }

        /// <summary>
        /// Maps each cantilever girder kind, in X and Y, to its plain girder counterpart, for
        /// example CGX to GX. Any other kind is returned unchanged.
        /// </summary>
        private Model.Enums.EntityKindEnum ChangeCGtoG(Model.Enums.EntityKindEnum kind)
        {
            switch (kind)
            {
                case Model.Enums.EntityKindEnum.CFGX: kind = Model.Enums.EntityKindEnum.FGX; break;
                case Model.Enums.EntityKindEnum.CGX: kind = Model.Enums.EntityKindEnum.GX; break;
                case Model.Enums.EntityKindEnum.SCGX: kind = Model.Enums.EntityKindEnum.SGX; break;
                case Model.Enums.EntityKindEnum.RCGX: kind = Model.Enums.EntityKindEnum.RGX; break;
                case Model.Enums.EntityKindEnum.CFGY: kind = Model.Enums.EntityKindEnum.FGY; break;
                case Model.Enums.EntityKindEnum.CGY: kind = Model.Enums.EntityKindEnum.GY; break;
                case Model.Enums.EntityKindEnum.SCGY: kind = Model.Enums.EntityKindEnum.SGY; break;
                case Model.Enums.EntityKindEnum.RCGY: kind = Model.Enums.EntityKindEnum.RGY; break;
            }

            return kind;
        }

        /// <summary>
        /// Returns true as soon as one element has a girder kind. An empty list returns false.
        /// </summary>
        private bool ExistGirderFromBemEles(T_Key_List keyList)
        {
            Model.BemEle beam = null;
            foreach (int key in keyList)
            {
                DBManager.Instance.GetBemEle(key, ref beam);
                if (beam.Kind.IsGirder())
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
