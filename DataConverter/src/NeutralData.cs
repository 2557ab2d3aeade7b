/*
 * Converts the data held in one shared NeutralData object into a freshly created database and then
 * derives further model data from it. A DataConvert overload first sets up new containers and
 * checks their floor count and key limits. It then creates the database and runs DataConvertSub
 * inside one transaction, committing on success or rolling back and removing the database on
 * failure. DataConvertSub writes floors, nodes, sections, members and walls, then runs the After
 * generators, sorts span and wall elements and reclassifies cantilever girders. All steps share
 * the DBManager.Instance and ParaManager.Instance singletons.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections;

using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Parameters;

using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess;
using NORBEVIA.DB.Core;
using NORBEVIA.MathLib;

using TOKEN = System.Int64;
using ASSOCIATE_KEY_BUFFER = System.UInt64;
using LENGTH = System.Double;

using DataConverter.Class;
using DataConverter.Struct;

namespace DataConverter
{
	public partial class NeutralData
	{
        /// <summary>
        /// The public c-prefixed containers hold the data to be converted. MakeDBInstances replaces
        /// every one of them with a new object at the start of each full DataConvert run, so a
        /// reference kept from an earlier run points to a stale object.
        /// </summary>
        public DataConverter.Class.C_Node          cNode;
        public DataConverter.Class.C_ProjectInfo   cProjectInfo;
        public DataConverter.Class.C_Section       cSection;
        public DataConverter.Class.C_Thickness     cThickness;
        public DataConverter.Class.C_BeamMember    cBeamMember;
        public DataConverter.Class.C_ColumnMember  cColumnMember;
        public DataConverter.Class.C_BraceMember   cBraceMember;
        public DataConverter.Class.C_WallMember    cWallMember;
        public DataConverter.Class.C_Element       cElement;
        public DataConverter.Class.C_Floor         cFloor;
        public DataConverter.Class.C_FloorCommon   cFloorCommon;
        public DataConverter.Class.C_DesignMaterial cDesignMaterial;
        public DataConverter.Class.C_BeamEndRls      cBeamEndRls;
        public DataConverter.Class.C_DesignCode    cDesignCode;
        public DataConverter.Class.C_RcDesignBeam  cRcDesignBeam;
        public DataConverter.Class.C_RcDesignColumn cRcDesignColumn;
        public DataConverter.Class.C_RcDesignBrace cRcDesignBrace;
        public DataConverter.Class.C_RcDesignWall cRcDesignWall;

        /// <summary>
        /// These five containers are recreated by MakeDBInstances like the others, but
        /// MakeNeutralDataAsNull does not clear them.
        /// </summary>
        public DataConverter.Class.C_RcDesignIsoFooting cRcDesignIsoFooting;
        public DataConverter.Class.C_RcDesignBeamSect cRcDesignBeamSect;
        public DataConverter.Class.C_RcDesignColumnSect cRcDesignColumnSect;
        public DataConverter.Class.C_RcDesignBraceSect cRcDesignBraceSect;
        public DataConverter.Class.C_RcDesignWallThik cRcDesignWallThik;
        ////////////////////////////////////////////////////////////////////////////
        private double M_mm   = 1000.0;
        /// <summary>
        /// This is the square of the 1000.0 factor above, so 2.5 multiplied by it gives 2500000.0.
        /// </summary>
        private double sqm_mm = 1000.0 * 1000.0;
        
        private double Nm2_Nmm2 = (1000.0 * 1000.0);  // N/m^2을 N/mm^2 곱해 바꿔줌.
        //
        public static NeutralData _instance = null;
        /// <summary>
        /// Both product flags are copied from the full DataConvert overload on every run, before
        /// any check can fail.
        /// </summary>
        private bool _isPossibleRCOnly = false;
        private bool _isPossibleSOnly = false;
        //
        private RebarReference _rebarRef = null;
        /// <summary>
        /// This is assigned at the start of DataConvert and is then used by DataConvertSub for
        /// progress updates, so DataConvertSub depends on DataConvert having run first.
        /// </summary>
        private IUIManager _uiManager = null;
        /// <summary>
        /// This is set only after the transaction has begun, so a run that fails the import check
        /// or database creation leaves the previous value in place.
        /// </summary>
        private bool _isChangeRebarSpace = false;
        /// <summary>
        /// This holds member keys for the warning shown after a successful commit.
        /// MakeNeutralDataAsNull empties it on both the commit path and the rollback path.
        /// </summary>
        private T_Key_List _membKeyListWithExtraStirrup;
        //
        private T_Key_List _dbKeyList;
        /// <summary>
        /// These two tables are not touched by any method shown here.
        /// </summary>
        private Hashtable _nodeKeyTable;
        private Hashtable _nodeKeysAxisTable;
        private Hashtable _flrMaterial;  // key=KindNum, value=ConcMatlKey

        //N_Load(점하중), MN_Load(분포하중), N_Mm_Load(모멘트하중)이 kgf입력이면 값이 9.8배커지고,
        //kN_Load, MN_Load임력이면 값이 커지지 않게 비율값을 주었다.
        private double _N_kgf = 9.80665;
        /// <summary>
        /// The constructor is private so that instances come only through INSTANCE. It creates the
        /// hashtable and both key lists because DataConvert and MakeNeutralDataAsNull call Clear on
        /// them without null checks.
        /// </summary>
        private NeutralData()
        {
            _flrMaterial = new Hashtable();
            _membKeyListWithExtraStirrup = new T_Key_List();
            _dbKeyList = new T_Key_List();
        }
        /// <summary>
        /// The first read builds the single instance lazily, and every later read returns that same
        /// object with its container state.
        /// </summary>
        public static NeutralData INSTANCE
        {
            get
            {
                if (_instance == null)
                    _instance = new NeutralData();
                return _instance;
            }            
        }
        /// <summary>
        /// Each call replaces all containers with new objects, so nothing loaded into the previous
        /// containers survives into the new run.
        /// </summary>
        private void MakeDBInstances()
        {
            cNode          = new C_Node();
            cProjectInfo   = new C_ProjectInfo();
            cSection       = new C_Section();
            cThickness     = new C_Thickness();
            cBeamMember    = new C_BeamMember();
            cColumnMember  = new C_ColumnMember();
            cBraceMember = new C_BraceMember();
            cWallMember    = new C_WallMember();
            cElement       = new C_Element();
            cFloor         = new C_Floor();
            cFloorCommon   = new C_FloorCommon();
            cDesignMaterial = new C_DesignMaterial(); // 향후, 재료정보가 Steel이 콘크리트와 함게 들어 올 수도 있음.
            cBeamEndRls = new C_BeamEndRls();

            cDesignCode     = new C_DesignCode();
            cRcDesignBeam   = new C_RcDesignBeam();
            cRcDesignColumn = new C_RcDesignColumn();
            cRcDesignBrace =  new C_RcDesignBrace();
            cRcDesignWall   = new C_RcDesignWall();
            
            cRcDesignIsoFooting   = new C_RcDesignIsoFooting();

            cRcDesignBeamSect   = new C_RcDesignBeamSect();
            cRcDesignColumnSect = new C_RcDesignColumnSect();
            cRcDesignBraceSect  = new C_RcDesignBraceSect();
            cRcDesignWallThik   = new C_RcDesignWallThik();
        }
        /// <summary>
        /// The check returns false at the first failure and shows its own message, so the caller
        /// only has to stop. It tests the floor count first, then every node key and then every
        /// element key.
        /// </summary>
        private bool CheckImportedData()
        {
            if (this.cFloor.Count() < 1)
            {
                MessageBoxEx.ShowError(TC._K("StoryDoesNotExist"));
                return false;
            }

            // A key of exactly 999999 passes, while 1000000 is rejected because the test is
            // strictly greater than this limit.
            const UInt32 maxValue = 999999;

            S_Node_K nodeKey;
            IDictionaryEnumerator nodeDicEnum = this.cNode.GetDicEnumerator();
            while (nodeDicEnum.MoveNext())
            {
                nodeKey = (S_Node_K)nodeDicEnum.Key;
                if(nodeKey.Value > maxValue)
                {
                    NORBEVIA.UIProcess.Base.MessageBoxEx2.Show("Node의 최대제한값을 넘었음","error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            S_Element_K eleKey;
            IDictionaryEnumerator eleDicEnum = this.cElement.GetDicEnumerator();
            while (eleDicEnum.MoveNext())
            {
                eleKey = (S_Element_K)eleDicEnum.Key;
                if(eleKey.Value > maxValue)
                {
                    NORBEVIA.UIProcess.Base.MessageBoxEx2.Show("Element의 최대제한값을 넘었음","error",MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Every existing database is removed before the new one is created, so a previously loaded
        /// model is discarded even if creation then fails. The result is CreateDB's own return
        /// value.
        /// </summary>
        public bool CreateDataBase()
        {
            DBManager.Instance.RemoveAllDB();
            
            return DBManager.Instance.CreateDB("MGD_DB");
        }

        /// <summary>
        /// The options arrive packed in arrays. membOptions[0..4] are beam, column, brace, wall and
        /// footing selection. selectOptions[0..2] are byMember, isAlignTopSection and
        /// isChangeRebarSpace. possibleProducts[0..3] are the four product flags. Shorter arrays
        /// throw an index exception before any work starts.
        /// </summary>
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys, bool[] membOptions, bool[] selectOptions
                              , int[] rebarOptions, byte columnStirrupCountOption, bool[] possibleProducts)
        {
            return this.DataConvert(manager, fileName, exceptSectionKeys, membOptions[0], membOptions[1], membOptions[2], membOptions[3], membOptions[4]
                                    , selectOptions[0], selectOptions[1], columnStirrupCountOption, rebarOptions, selectOptions[2]
                                    , possibleProducts[0], possibleProducts[1], possibleProducts[2], possibleProducts[3]);
        }        
        /// <summary>
        /// This overload fixes the omitted options: an empty rebarOptions array, isChangeRebarSpace
        /// set to false and all four product flags set to true.
        /// </summary>
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys, bool isSelectBeam, bool isSelectColumn, bool isSelectBrace, bool isSelectWall
                                , bool isSelectFoot, bool byMember, bool isAlignTopSection, byte columnStirrupCountOption)
        {
            int[] rebarOptions = new int[0];
            return this.DataConvert(manager, fileName, exceptSectionKeys, isSelectBeam, isSelectColumn, isSelectBrace, isSelectWall, isSelectFoot
                                    , byMember, isAlignTopSection, columnStirrupCountOption, rebarOptions, false
                                    , true, true, true, true);
        }
        /// <summary>
        /// The order of steps is fixed. Fresh containers come first, then the data check, then a
        /// new database, then the conversion inside one transaction. Afterwards come the warning
        /// dialog, clearing of the containers, the column stirrup step and the continuous-beam
        /// rebar update. An early false return from the check or from database creation skips all
        /// later steps, including the clearing.
        /// </summary>
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys, bool isSelectBeam, bool isSelectColumn, bool isSelectBrace, bool isSelectWall
                                , bool isSelectFoot, bool byMember, bool isAlignTopSection, byte columnStirrupCountOption, int[] rebarOptions, bool isChangeRebarSpace
                                , bool isPossiblePre, bool isPossibleCad, bool isPossibleRCOnly, bool isPossibleSOnly)
        {
            _uiManager = manager;
            _isPossibleRCOnly = isPossibleRCOnly;
            _isPossibleSOnly = isPossibleSOnly;

            bool result = false;

            // A null exception list becomes an empty one, so the downstream conversion steps
            // always receive a list they can iterate.
            if (exceptSectionKeys == null)
                exceptSectionKeys = new DBMS.AppDB.DataClass.Types.T_Key_List();

            this.MakeDBInstances();

            if (this.CheckImportedData() == false)
            {
                return false;
            }

            // The transaction begins only after this succeeds, so a creation failure needs no
            // rollback.
            if (CreateDataBase() == false)
            {
                MessageBoxEx2.Show(TC._K("DataBase can not be created."), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);        
                return false;
            }

            //DataBase OPEN 후 트랜잭션시작함. (초기화결과는 복구되지 않음)
            DBManager.Instance.BeginTransaction("Read Data", TRTYPE.D_TR_TYPE_NOTUNDOREDO);

            _flrMaterial.Clear();
            _isChangeRebarSpace = isChangeRebarSpace;

            // On failure the transaction is rolled back, the containers are emptied and the
            // database is removed, so no partly converted model is left behind. The warning and
            // the column stirrup step are skipped in that case.
            if (DataConvertSub(fileName, exceptSectionKeys, isSelectBeam, isSelectColumn, isSelectBrace, isSelectWall
                                                    , isSelectFoot, byMember, isAlignTopSection, rebarOptions) == false)
            {
                DBManager.Instance.RollbackTransaction();
                MakeNeutralDataAsNull();
                DBManager.Instance.RemoveAllDB();
                return false;
            }
            else
            {
                DBManager.Instance.CommitTransaction();
                result = true;
            }

            // The active view is refreshed only on the success path, because the failure branch
            // has already returned.
            DBManager.Instance.UpdataActiveView();
            // Each collected key is reduced to its entity number with
            // Const.GetEntityNumFromUniqueID and listed on its own indented line between a heading
            // and an end marker, all in one detail warning.
            if (this._membKeyListWithExtraStirrup.Count > 0)
            {
                StringBuilder noteSb = new StringBuilder();
                int entityNum = 0;

                noteSb.AppendLine(TC._K("MEMBNAME_MEMBNUM"));
                noteSb.AppendLine();

                foreach (int entityKey in this._membKeyListWithExtraStirrup)
                {
                    entityNum = Const.GetEntityNumFromUniqueID(entityKey);// the num of entity can be over than entity-limit
                    noteSb.AppendLine("  " + entityNum.ToString());
                }

                noteSb.AppendLine();
                noteSb.AppendLine("**END**");

                WarningMessageDlg.Insatance.ShowDetail(TC._K("WARNING"), TC._K("MainRebarLessThanStirrupExist"), noteSb.ToString());
            }

            // The containers are cleared after the commit. The column stirrup calculation and the
            // rebar update that follow read only the database and parameters.
            this.MakeNeutralDataAsNull();
            this.CalcColumnStirrupCountByOption(columnStirrupCountOption);

            //all rebar to first or last in contRebarBeam, 평균적용을 ...
            byte oldValue = ParaManager.Instance.BeamCode.BeamRebarSectViewStyle;
            // The beam section view style is forced to 4 only while SetContRebarBeamDB runs, and
            // the saved value is restored afterwards, so the user's setting is unchanged after the
            // conversion.
            ParaManager.Instance.BeamCode.BeamRebarSectViewStyle = 4;
            
            ParaManager.Instance.SetContRebarBeamDB();
            ParaManager.Instance.BeamCode.BeamRebarSectViewStyle = oldValue;
            return result;
        }
        /// <summary>
        /// The byte option is compared with the enum's integer values. MaxOnly passes false and
        /// MaxAndMaxPlus1 passes true to CalcStirrupMinLegs_Col. Any other value leaves the column
        /// stirrups unchanged.
        /// </summary>
        private void CalcColumnStirrupCountByOption(byte columnStirrupCountOption)
        {
            switch(columnStirrupCountOption)
            {
                case (int)EnumUseColumnStrupCount.MaxOnly:
                    this.CalcStirrupMinLegs_Col(false);
                    break;
                case (int)EnumUseColumnStrupCount.MaxAndMaxPlus1:
                    this.CalcStirrupMinLegs_Col(true);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Each container is cleared in place rather than set to null, and a null check guards each
        /// one. The two key lists are cleared without a check because the constructor always
        /// creates them.
        /// </summary>
        private void MakeNeutralDataAsNull()
        {
            if(this.cNode!= null)this.cNode.Clear();
            if(this.cProjectInfo != null)this.cProjectInfo.Clear();
            if(this.cSection != null)this.cSection.Clear();
            if(this.cThickness != null)this.cThickness.Clear();
            if(this.cBeamMember != null)this.cBeamMember.Clear();
            if(this.cColumnMember != null)this.cColumnMember.Clear();
            if(this.cBraceMember != null)this.cBraceMember.Clear();
            if(this.cWallMember != null)this.cWallMember.Clear();
            if(this.cElement != null)this.cElement.Clear();
            if(this.cFloor != null)this.cFloor.Clear();
            if(this.cFloorCommon != null)this.cFloorCommon.Clear();
            if(this.cDesignMaterial != null)this.cDesignMaterial.Clear();
            if (this.cBeamEndRls != null) this.cBeamEndRls.Clear();
            if (this.cDesignCode != null) this.cDesignCode.Clear();
            if (this.cRcDesignBeam != null) this.cRcDesignBeam.Clear(); 
            if (this.cRcDesignColumn != null) this.cRcDesignColumn.Clear(); 
            if (this.cRcDesignBrace != null) this.cRcDesignBrace.Clear(); 
            if (this.cRcDesignWall != null) this.cRcDesignWall.Clear(); 
            this._membKeyListWithExtraStirrup.Clear();
            this._dbKeyList.Clear();
        }
        /// <summary>
        /// Every step that returns a bool can stop the conversion: a false result propagates to
        /// DataConvert, which then rolls back. The void steps and the After generators whose
        /// results are ignored cannot stop it. The progress bar moves through fixed marks from 5 to
        /// 100 as the stages finish.
        /// </summary>
        private bool DataConvertSub(string fileName, T_Key_List exceptSectionKeys, bool isSelectBeam, bool isSelectColumn, bool isSelectBrace, bool isSelectWall
                                        , bool isSelectFoot, bool byMember, bool isAlignTopSection, int[] rebarOptions)
        {
            // Both references are read before any database writes, so a failure here leaves the
            // new transaction empty.
            if (!this.ReadRebarRefence())
            {
                return false;
            }
            if (!this.ReadConcMatl())
            {
                return false;
            }
           // Parameters are initialized without floor data here. InitializeWithFloor runs near the
           // end, after the floors and members exist.
           this._uiManager.SetStatusBarProgress(5);
           ParaManager.Instance.InitializeWithoutFloor();
           DataConvert_FloorKeyIntoNode();
          this._uiManager.SetStatusBarProgress(10);
           DataConvert_Concretes();
           DataConvert_RebarAndMaterial();
           this._uiManager.SetStatusBarProgress(15);
           DataConvert_ProjectInfo();
           DataConvert_Floor();

           // Nodes are written before the axes are created, and sections and thicknesses before
           // the members that use them.
           DataConvert_NodeDB();
           this._uiManager.SetStatusBarProgress(20);
           this.DataCreate_AxisDB();
           DataConvert_BarSectionDB(exceptSectionKeys);
           this._uiManager.SetStatusBarProgress(30);
           DataConvert_Thickness();
           if (DataConvert_Material() == false)
           {
               return false;
           }

           // Beam elements are converted before beam spans and wall elements before walls. The
           // sorting steps after them read span and wall element lists together with node
           // coordinates from the database.
           if (DataConvert_BemEleDB(byMember, isAlignTopSection, exceptSectionKeys) == false)
           {
               return false;
           }
           this._uiManager.SetStatusBarProgress(50);
           if (DataConvert_BemSpanDB(isSelectBeam, byMember, isAlignTopSection, exceptSectionKeys) == false)
           {
               return false;
           }
           this._uiManager.SetStatusBarProgress(60);
           if (DataConvert_ColumnDB(isSelectColumn, byMember, exceptSectionKeys) == false)
           {
               return false;
           }
           this._uiManager.SetStatusBarProgress(70);
           if (DataConvert_BraceDB(isSelectBrace, byMember, exceptSectionKeys) == false) 
           {
               return false;
           }
           if (DataConvert_WallEleDB() == false)
           {
               return false;
           }
           if (DataConvert_WallDB(isSelectWall, byMember) == false)
           {
               return false;
           }
          this._uiManager.SetStatusBarProgress(80);
           DataConvert_ListMaterialFloor();
           SortingBemEleOfBemSpan();
           SortingWallEleOfWall();
           //////////////////////////////////
           //FloatNode_DB가 생성되기 전에 호출해야됨 (FloorCommon_DB의 horzBemNodeKeys가 만들어진 후에 호출되어야함)
           if (After.GenerateFloorMemberKeys.Execute() == false)
           {
               return false;
           }
           //////////////////////////////////
           if (After.GenerateMembersAroundNode.Execute() == false)
           {
               return false;
           }

           // The results of these three generators are not checked, so a failure inside them does
           // not roll back the conversion.
           After.GenerateGableRoofMember.Execute();

           After.GenerateColumnLine.Execute();

           After.GenerateWallLine.Execute();

           //일람표작성시 그룹핑뷰에서 부재에 className을 넣을수있도록 함.
           if (byMember == false)
           {
               // When grouping is not by member, the loop walks every column in the database. It
               // takes the floor from the column's unique key and groups the column by its section
               // ID. The loop ends once the position returned by GetColumnNextData is no longer
               // positive.
               Column col = null;
               int colKey = 0;
               int floor = 0;
               int startPosition = DBManager.Instance.GetColumnStartPosition();
               while (startPosition > 0)
               {
                   DBManager.Instance.GetColumnNextData(ref startPosition, ref colKey, ref col);
                   floor = Const.GetFloorFromUniqueID(colKey);

                   this.SetColumnGroupingBySection(floor, colKey, col.SecID);
               }
           }
        
            this._uiManager.SetStatusBarProgress(90);
            DataConverter.After.GenerateBoundaryMember.Execute();
           //순환되는 Data구조의 읽기는 기본적으로 수행되지 않는 것으로 봐야한다.
           //Generate(); 는 꼭  그룹핑포지션을 생성하는데, 그 이전까지 순환되는 함수를 수행하면 죽는다.
           MakeBoundaryMember();
           // Cantilever girders are reclassified only after the boundary members and continuous
           // beams have been generated.
           DataConverter.After.GenerateContinousBeam.Execute();

           // Floor-dependent parameter initialization follows this step and runs as the last pass
           // over the generated model.
           RecalcCantileverGirder();

		   ParaManager.Instance.InitializeWithFloor();
           //ParaValues값들중 Save한 이력이 없는 것들을 초기화하고 기초값을 설정한다.
           ParaManager.Instance.InitializeUnsavedParas();
           // When the UI manager reports that the CAD module cannot be used, the CAD output option
           // is forced to NONE regardless of any saved value.
           if (this._uiManager.IsPossibleUsingCadmodule == false)
           {
               ParaManager.Instance.OutputOption.CADOption = DBMS.AppDB.DataClass.Parameters.Enums.OutCADOption.NONE;
           }
           this._uiManager.SetStatusBarProgress(100);
           return true;
        }
        /// <summary>
        /// Each cantilever girder element and span on every floor is checked. If the lower floor
        /// cannot be fetched, or if both end nodes are supported, ChangeCGtoG turns it into the
        /// matching plain girder kind. A girder with only one supported end keeps its cantilever
        /// kind.
        /// </summary>
        private void RecalcCantileverGirder()
        {
            int startPos = 0;
            int floorKey = 0;
            BemEle bemEle = null;
            BemSpan bemSpan = null;
            Floor floor = null;
            T_Key_List supportBemList = new T_Key_List();
            Floor lowerFloor = null;

            startPos = DBManager.Instance.GetFloorStartPosition();
            while (startPos > 0)
            {
                DBManager.Instance.GetFloorNextData(ref startPos, ref floorKey, ref floor);

                // Floor 1 looks for key -1 rather than 0, and floor 3 looks for floor 2. If
                // GetFloor finds nothing, every cantilever girder on that floor is converted
                // unconditionally.
                int lowerFloorKey = (floorKey == 1) ? -1 : (floorKey - 1);
                bool existLowerFloor = DBManager.Instance.GetFloor(lowerFloorKey, ref lowerFloor);

                foreach (int bemEleKey in floor.BemEleKeys)
                {
                    DBManager.Instance.GetBemEle(bemEleKey, ref bemEle);

                    if (EntityKindFinder.IsCantileverGirder(bemEle.Kind) == false) continue;

                    if (existLowerFloor == false)
                    {
                        bemEle.Kind = ChangeCGtoG(bemEle.Kind);
                        continue;
                    }
                    bool isLSupport = ExistSupportedMember(floor, lowerFloor, bemEle.NodeIDL, bemEleKey);
                    bool isRSupport = ExistSupportedMember(floor, lowerFloor, bemEle.NodeIDR, bemEleKey);

                    if (isLSupport && isRSupport)
                    {
                        bemEle.Kind = ChangeCGtoG(bemEle.Kind);
                    }
                }

                foreach (int bemSpanKey in floor.BemSpanKeys)
                {
                    DBManager.Instance.GetBemSpan(bemSpanKey, ref bemSpan);

                    if (EntityKindFinder.IsCantileverGirder(bemSpan.Kind) == false) continue;

                    if (existLowerFloor == false)
                    {
                        bemSpan.Kind = ChangeCGtoG(bemSpan.Kind);
                        continue;
                    }
                    bool isLSupport = ExistSupportedMember(floor, lowerFloor, bemSpan.NodeIDL, bemSpanKey);
                    bool isRSupport = ExistSupportedMember(floor, lowerFloor, bemSpan.NodeIDR, bemSpanKey);

                    if (isLSupport && isRSupport)
                    {
                        bemSpan.Kind = ChangeCGtoG(bemSpan.Kind);
                    }
                }
            }
        }
        /// <summary>
        /// A node counts as supported when it finds either a girder element at the node on the same
        /// floor or a column, brace or wall element at the node on the lower floor. The same-floor
        /// search skips keys whose entity number equals that of exceptNum, so elements sharing the
        /// checked member's entity number never support it.
        /// </summary>
        private bool ExistSupportedMember(Floor floor, Floor lowFloor, int nodeID, int exceptNum)
        {
            if (floor == null) return false;

            int entityNum = Const.GetEntityNumFromUniqueID(exceptNum);

            BemEle bemEle = null;
            if (floor.NodeBemEles.Contains(nodeID))
            {
                T_Key_List keyList = floor.NodeBemEles[nodeID];
                foreach (int key in keyList)
                {
                    if (Const.GetEntityNumFromUniqueID(key) != entityNum)
                    {
                        DBManager.Instance.GetBemEle(key, ref bemEle);

                        if (EntityKindFinder.IsGirder(bemEle.Kind))
                        return true;
                    }
                }
            }
            
            // The lower floor is consulted only when the same-floor search finds no girder, and a
            // null lower floor means the node is unsupported.
            if (lowFloor == null) return false;

            if (lowFloor.ExistNodeColumn(nodeID)) return true;
            if (lowFloor.NodeBraces.Contains(nodeID)) return true;
            if (lowFloor.NodeWallEles.Contains(nodeID)) return true;

            return false;
        }
        /// <summary>
        /// Only spans with two or more elements are sorted, which also keeps SortingBeamEleIDs from
        /// reading index 0 of an empty list. The sorted copy is written back into the span's own
        /// list with DeepCopy.
        /// </summary>
        private void SortingBemEleOfBemSpan()
        {
            BemSpan span = null;
            int spanKey = 0;
            int startPos = DBManager.Instance.GetBemSpanStartPosition();
            while (startPos > 0)
            {
                DBManager.Instance.GetBemSpanNextData(ref startPos, ref spanKey, ref span);
                if (span.BeamEleIDs.Count >= 2)
                {
                    T_Key_List list = new T_Key_List(span.BeamEleIDs);
                    SortingBeamEleIDs(ref list);
                    span.BeamEleIDs.DeepCopy(list);
                }
            }
        }
        /// <summary>
        /// This follows the same pattern as the span sort: walls with fewer than two elements are
        /// left as they are, and the sorted copy replaces the original list.
        /// </summary>
        private void SortingWallEleOfWall()
        {
            Wall wall = null;
            int wallKey = 0;
            int startPos = DBManager.Instance.GetWallStartPosition();
            while (startPos > 0)
            {
                DBManager.Instance.GetWallNextData(ref startPos, ref wallKey, ref wall);
                if (wall.WallEleIDs.Count >= 2)
                {
                    T_Key_List list = new T_Key_List(wall.WallEleIDs);
                    SortingWallEleIDs(ref list);
                    wall.WallEleIDs.DeepCopy(list);
                }
            }
        }
        /// <summary>
        /// A reference line is built through the first element's left node, with the element's
        /// direction vector turned by RotateR90 as its direction. Each element's left node is
        /// measured against that line with Geo2D.GetLength. SortingDoubleList then reorders the
        /// keys by those values.
        /// </summary>
        private void SortingBeamEleIDs(ref T_Key_List elemKeys)
        {
            BemEle bemEle = null;
            Node node1 = null;
            Node node2 = null;
            DBManager.Instance.GetBemEle(elemKeys[0], ref bemEle);
            DBManager.Instance.GetNode(bemEle.NodeIDL, ref node1);
            DBManager.Instance.GetNode(bemEle.NodeIDR, ref node2);

            Vector2D v = new Vector2D(node2.X - node1.X, node2.Y - node1.Y).RotateR90;
            Point2D sp = new Point2D(node1.X, node1.Y);
            Point2D ep = v + sp;
            Point2D pt = new Point2D();
            double dist = 0.0;
            DoubleList dlist = new DoubleList();
            foreach (int key in elemKeys)
            {
                DBManager.Instance.GetBemEle(key, ref bemEle);
                DBManager.Instance.GetNode(bemEle.NodeIDL, ref node1);
                pt.SetValue(node1.X, node1.Y);
                dist = Geo2D.GetLength(sp, ep, pt);
                dlist.Add(dist);
            }

            SortingDoubleList(dlist, ref elemKeys);
        }
        /// <summary>
        /// This uses the same reference-line construction as SortingBeamEleIDs, but takes its nodes
        /// from the wall elements.
        /// </summary>
        private void SortingWallEleIDs(ref T_Key_List elemKeys)
        {
            WallEle wallEle = null;
            Node node1 = null;
            Node node2 = null;
            DBManager.Instance.GetWallEle(elemKeys[0], ref wallEle);
            DBManager.Instance.GetNode(wallEle.NodeIDL, ref node1);
            DBManager.Instance.GetNode(wallEle.NodeIDR, ref node2);

            Vector2D v = new Vector2D(node2.X - node1.X, node2.Y - node1.Y).RotateR90;
            Point2D sp = new Point2D(node1.X, node1.Y);
            Point2D ep = v + sp;
            Point2D pt = new Point2D();
            double dist = 0.0;
            DoubleList dlist = new DoubleList();
            foreach (int key in elemKeys)
            {
                DBManager.Instance.GetWallEle(key, ref wallEle);
                DBManager.Instance.GetNode(wallEle.NodeIDL, ref node1);
                pt.SetValue(node1.X, node1.Y);
                dist = Geo2D.GetLength(sp, ep, pt);
                dlist.Add(dist);
            }

            SortingDoubleList(dlist, ref elemKeys);
        }
        /// <summary>
        /// Eight cantilever kinds are mapped to girder kinds, for example CGX to GX and RCGY to
        /// RGY. Any other kind is returned unchanged, so it is harmless to call this on a kind that
        /// is not a cantilever.
        /// </summary>
        private EntityKindEnum ChangeCGtoG(EntityKindEnum kind)
        {
            switch (kind)
            {
                case EntityKindEnum.CGX:
                    kind = EntityKindEnum.GX;
                    break;
                case EntityKindEnum.SCGX:
                    kind = EntityKindEnum.SGX;
                    break;
                case EntityKindEnum.CFGY:
                    kind = EntityKindEnum.FGY;
                    break;
                case EntityKindEnum.CGY:
                    kind = EntityKindEnum.GY;
                    break;
                case EntityKindEnum.SCGY:
                    kind = EntityKindEnum.SGY;
                    break;
                case EntityKindEnum.RCGY:
                    kind = EntityKindEnum.RGY;
                    break;
                case EntityKindEnum.CFGX:
                    kind = EntityKindEnum.FGX;
                    break;
                case EntityKindEnum.RCGX:
                    kind = EntityKindEnum.RGX;
                    break;
            }
            return kind;
        }

        /// <summary>
        /// This stops at the first girder element found, and an empty list gives false.
        /// </summary>
        private bool ExistGirderFromBemEles(T_Key_List keyList)
        {
            BemEle bemEle = null;
            foreach (int key in keyList)
            {
                DBManager.Instance.GetBemEle(key, ref bemEle);
                if (EntityKindFinder.IsGirder(bemEle.Kind))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Despite the method's name, the test applied to each span is IsGirder, and an empty list
        /// gives false.
        /// </summary>
        private bool ExistMainMemberFromBemSpans(T_Key_List keyList)
        {
            BemSpan span = null;
            foreach (int key in keyList)
            {
                DBManager.Instance.GetBemSpan(key, ref span);
                if (EntityKindFinder.IsGirder(span.Kind))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// This runs Generate(2) inside its own transaction and commits it, independently of any
        /// DataConvert run.
        /// </summary>
        public void TestAxisCreation()
        {
            DBManager.Instance.BeginTransaction("Test Data", TRTYPE.D_TR_TYPE_NOTUNDOREDO);

            this.Generate(2);

            DBManager.Instance.CommitTransaction();
        }
    }
}
