/*
 * Imports a neutral-format structural model into the application database. The model is first
 * staged in the public containers, then written out as floors, nodes, sections, members, slabs and
 * walls inside one non-undoable transaction. The array-based and short DataConvert overloads both
 * call the full overload. The full overload checks the staged data, recreates the database and
 * runs DataConvertSub in a fixed order, then either commits or rolls back and removes the
 * database. After the data is written, the code sorts the element lists of beam spans and walls,
 * and turns cantilever girder kinds into ordinary girder kinds where both ends are supported. All
 * state is held by one lazily created instance reached through INSTANCE.
 */
namespace DataConverter
{
    using DBMS;
    using DBMS.AppDB.DataClass;
    using DBMS.AppDB.DataClass.Parameters;
    using DBMS.AppDB.DataClass.Types;
    using DataBase = DBMS.AppDB.DataClass;
    using DataConverter.After;
    using DataConverter.Class;
    using DataConverter.Struct;
    using NORBEVIA.DB.Core;
    using NORBEVIA.Grouping;
    using NORBEVIA.MathLib;
    using NORBEVIA.Resource;
    using NORBEVIA.UIProcess.Base;
    using System;
    using System.Collections;
    using System.Text;
    using System.Windows.Forms;

    public partial class NeutralData_ACI
    {
        /// <summary>
        /// Staging containers for the neutral data. MakeDBInstances gives each of these a new
        /// instance at the start of every full DataConvert call, before CheckImportedData reads
        /// cFloor, cNode and cElement.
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
        //
        // ===== Private Variable
        private double M_mm = 1000.0;        // (m) to (mm)
        /// <summary>
        /// Factor between square metres and square millimetres: 1 m² equals 1000 × 1000 = 1,000,000
        /// mm², the square of M_mm.
        /// </summary>
        private double sqm_mm = 1000.0 * 1000.0;
        /// <summary>
        /// Same 1,000,000 factor as sqm_mm, applied to quantities given per square metre versus per
        /// square millimetre.
        /// </summary>
        private double Nm2_Nmm2 = 1000.0 * 1000.0;

        /// <summary>
        /// Newtons per kilogram-force; for example, 2 kgf × 9.80665 gives 19.6133 N.
        /// </summary>
        private double _N_kgf = 9.80665;     // var_N = value kgf * var_N_kgf;

        private RebarReference _rebarRef = null;

        /// <summary>
        /// Set at the start of the full DataConvert. DataConvertSub uses it for progress updates
        /// and for the CAD-module check, so it must be assigned before DataConvertSub runs.
        /// </summary>
        private IUIManager _uiManager = null;
        /// <summary>
        /// Copied from the caller's flag just before DataConvertSub runs.
        /// </summary>
        private bool _isChangeRebarSpace = false;

        /// <summary>
        /// Unique member keys collected during conversion. DataConvertSub clears it at the start,
        /// and after a successful commit a non-empty list is reported to the user as member numbers
        /// in a warning dialog.
        /// </summary>
        T_Key_List _membKeyListWithExtraStirrup = new T_Key_List();
        /// <summary>
        /// Cleared at the start of each DataConvertSub run and again by MakeNeutralData_ACIAsNull.
        /// </summary>
        T_Key_List _dbKeyList = new T_Key_List();
        /// <summary>
        /// Emptied by MakeNeutralData_ACIAsNull, which runs after both a failed and a successful
        /// conversion.
        /// </summary>
        T_Key_Map _mirrorSectionTable = new T_Key_Map();

        /// <summary>
        /// Backing field for INSTANCE. Because it is public, code outside the property can also
        /// read or replace it.
        /// </summary>
        public static NeutralData_ACI _instance = null;

        private Hashtable _nodeKeyTable;
        private Hashtable _nodeKeysAxisTable;
        /// <summary>
        /// Cleared before each DataConvertSub run, so per-floor material entries do not carry over
        /// from an earlier import.
        /// </summary>
        private Hashtable _flrMaterial = new Hashtable();

        /// <summary>
        /// The constructor is private, so outside code gets the object through INSTANCE.
        /// </summary>
        private NeutralData_ACI()
        {
        }

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// </summary>
        public static NeutralData_ACI INSTANCE
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new NeutralData_ACI();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Both flags are overwritten from the caller's arguments on every full DataConvert call;
        /// these values are only the defaults before the first call.
        /// </summary>
        private bool _isPossibleRCOnly = true;
        private bool _isPossibleSOnly = false;

        /// <summary>
        /// Gives every staging container listed here a new instance; the objects held before are
        /// replaced, not cleared.
        /// </summary>
        private void MakeDBInstances()
        {
            this.cNode = new C_Node();
            this.cProjectInfo = new C_ProjectInfo();
            this.cSection = new C_Section();
            this.cThickness = new C_Thickness();
            this.cBeamMember = new C_BeamMember();
            this.cColumnMember = new C_ColumnMember();
            this.cBraceMember = new C_BraceMember();
            this.cWallMember = new C_WallMember();
            this.cElement = new C_Element();
            this.cFloor = new C_Floor();
            this.cFloorCommon = new C_FloorCommon();
            this.cDesignMaterial = new C_DesignMaterial();
            this.cBeamEndRls = new C_BeamEndRls();
            this.cDesignCode = new C_DesignCode();
            this.cRcDesignBeam = new C_RcDesignBeam();
            this.cRcDesignColumn = new C_RcDesignColumn();
            this.cRcDesignBrace = new C_RcDesignBrace();
            this.cRcDesignWall = new C_RcDesignWall();
            this.cRcDesignIsoFooting = new C_RcDesignIsoFooting();
            this.cRcDesignBeamSect = new C_RcDesignBeamSect();
            this.cRcDesignColumnSect = new C_RcDesignColumnSect();
            this.cRcDesignBraceSect = new C_RcDesignBraceSect();
            this.cRcDesignWallThik = new C_RcDesignWallThik();
            this.cSlabMember = new C_SlabMember();
            this.cSlabOpening = new C_SlabOpening();
            this.cMeshedSlab = new C_MeshedSlab();
            this.cSlabRebar = new C_SlabRebar();
        }

        /// <summary>
        /// Rejects the staged data when there are no floors or when any node or element key exceeds
        /// the limit. It shows a message and returns false at the first failure, so later keys are
        /// not examined.
        /// </summary>
        private bool CheckImportedData()
        {
            if (this.cFloor.Count() < 1)
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.ShowError(TC._K("StoryDoesNotExist"));
                return false;
            }


            // The limit is inclusive: a key value of 999,999 passes, while 1,000,000 makes the
            // check fail.
            int Limitvalue = 999999;

            S_Node_K keyNode;
            IDictionaryEnumerator emu = this.cNode.GetDicEnumerator();
            while (emu.MoveNext())
            {
                keyNode = (S_Node_K)emu.Key;
                // The key value is cast to long before the comparison with the limit.
                if ((long)keyNode.Value > Limitvalue)
                {
                    NORBEVIA.UIProcess.Base.MessageBoxEx2.Show("Node의 최대제한값을 넘었음", "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            S_Element_K keyEle;
            IDictionaryEnumerator emuEle = this.cElement.GetDicEnumerator();
            while (emuEle.MoveNext())
            {
                keyEle = (S_Element_K)emuEle.Key;
                if ((long)keyEle.Value > Limitvalue)
                {
                    NORBEVIA.UIProcess.Base.MessageBoxEx2.Show("Element의 최대제한값을 넘었음", "error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Removes every existing database before creating a new one under a fixed name, so any
        /// model loaded earlier is discarded even if the creation then fails. Returns CreateDB's
        /// result.
        /// </summary>
        public bool CreateDataBase()
        {
            DataBase.DBManager.Instance.RemoveAllDB();

            string fileName = "MGD_DB";

            return DataBase.DBManager.Instance.CreateDB(fileName);
        }

        /// <summary>
        /// Unpacks the option arrays by position. membOptions[0..4] select beam, column, brace,
        /// wall and footing; selectOptions[0..2] become byMember, isAlignTopSection and
        /// isChangeRebarSpace; possibleProducts[0..3] become isPossiblePre, isPossibleCad,
        /// isPossibleRCOnly and isPossibleSOnly. Shorter arrays throw IndexOutOfRangeException.
        /// </summary>
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys,
            bool[] membOptions, bool[] selectOptions, int[] rebarOptions, byte columnStirrupCountOption,
            bool[] possibleProducts)
        {
            return DataConvert(manager, fileName, exceptSectionKeys,
                membOptions[0], membOptions[1], membOptions[2], membOptions[3], membOptions[4],
                selectOptions[0], selectOptions[1], columnStirrupCountOption, rebarOptions, selectOptions[2], possibleProducts[0], possibleProducts[1], possibleProducts[2], possibleProducts[3]);
        }

        /// <summary>
        /// Calls the full overload with no rebar options, rebar spacing left unchanged, and all
        /// four possibility flags set to true.
        /// </summary>
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys,
            bool isSelectBeam, bool isSelectColumn, bool isSelectBrace, bool isSelectWall, bool isSelectFoot,
            bool byMember, bool isAlignTopSection, byte columnStirrupCountOption)
        {
            int[] rebarOptions = new int[] { }; // default by empty array ( using current project data )
            return DataConvert(manager, fileName, exceptSectionKeys,
                   isSelectBeam, isSelectColumn, isSelectBrace, isSelectWall, isSelectFoot,
                   byMember, isAlignTopSection, columnStirrupCountOption, rebarOptions, false, 
                   isPossiblePre : true, isPossibleCad : true, isPossibleRCOnly : true, isPossibleSOnly : true);
        }

        //
        // ===== Public Function
        // returned value : if false, dont import
        public bool DataConvert(IUIManager manager, string fileName, T_Key_List exceptSectionKeys,
            bool isSelectBeam, bool isSelectColumn, bool isSelectBrace, bool isSelectWall, bool isSelectFoot,
            bool byMember, bool isAlignTopSection, byte columnStirrupCountOption,
            int[] rebarOptions, bool isChangeRebarSpace, bool isPossiblePre, bool isPossibleCad, bool isPossibleRCOnly, bool isPossibleSOnly)
        {
            // Manager and product flags are stored first because DataConvertSub and the steps it
            // calls read them from fields rather than from parameters.
            this._uiManager = manager;
            this._isPossibleRCOnly = isPossibleRCOnly;
            this._isPossibleSOnly = isPossibleSOnly;

            bool bReturn = false;


            #region DataImport

            // A null exclusion list becomes an empty one, so the section and member conversions
            // can iterate it without a null check.
            if (exceptSectionKeys == null)
            {
                exceptSectionKeys = new T_Key_List();
            }

            // If validation fails here, CreateDataBase has not yet run, so the database that
            // already exists is left untouched.
            MakeDBInstances();
            if (!CheckImportedData())
            {
                return bReturn;
            }

            // From this point the previous database is gone, because CreateDataBase removes all
            // databases before it creates the new one.
            if (!CreateDataBase())
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx2.Show(TC._K("DataBase can not be created."), TC._K("ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return bReturn;
            }

            #endregion DataImport
            #region DataConvert

            // Every write made by DataConvertSub happens inside this single transaction, which is
            // opened without undo/redo.
            DBManager.Instance.BeginTransaction("Read Data", TRTYPE.D_TR_TYPE_NOTUNDOREDO);
            this._flrMaterial.Clear();
            this._isChangeRebarSpace = isChangeRebarSpace;
            // When any step fails, the transaction is rolled back, the staging data is emptied and
            // all databases are removed. A failed import therefore leaves no database, not the
            // earlier model.
            if (!DataConvertSub(fileName, exceptSectionKeys, isSelectBeam, isSelectColumn, isSelectBrace, isSelectWall, isSelectFoot, byMember, isAlignTopSection, rebarOptions))
            {
                DBManager.Instance.RollbackTransaction();
                this.MakeNeutralData_ACIAsNull();
                DBManager.Instance.RemoveAllDB();
                return bReturn;
            }

            // The commit comes before the view refresh and the extra-stirrup warning, so both of
            // them see the converted data.
            DBManager.Instance.CommitTransaction();

            bReturn = true;

            DBManager.Instance.UpdataActiveView();
            if (this._membKeyListWithExtraStirrup.Count > 0)
            {
                StringBuilder addmsg = new StringBuilder();
                int memNum = 0;
                addmsg.AppendLine(TC._K("MEMBNAME_MEMBNUM"));
                addmsg.AppendLine();
                foreach (int membKey in this._membKeyListWithExtraStirrup)
                {
                    // Each stored key is a unique ID; only the entity number decoded from it is
                    // shown to the user.
                    memNum = Const.GetEntityNumFromUniqueID(membKey);
                    addmsg.AppendLine("  " + memNum.ToString());
                }
                addmsg.AppendLine();
                addmsg.AppendLine("**END**");
                NORBEVIA.UIProcess.Base.WarningMessageDlg.Insatance.ShowDetail(TC._K("WARNING"), TC._K("MainRebarLessThanStirrupExist"), addmsg.ToString());//경고
            }

            // The staging data is emptied once it has been written, so the steps after this work
            // only from the database.
            this.MakeNeutralData_ACIAsNull();

            // Runs after the commit, so the stirrup recalculation is outside the import
            // transaction.
            CalcColumnStirrupCountByOption(columnStirrupCountOption);

            // The beam section view style is switched to BODY while continuous beam rebar is set
            // up, then set back to the value it had before.
            byte orgStyle = ParaManager.Instance.BeamCode.BeamRebarSectViewStyle;
            ParaManager.Instance.BeamCode.BeamRebarSectViewStyle = BeamRebarSectViewStyle.BODY;
            ParaManager.Instance.SetContRebarBeamDB();
            ParaManager.Instance.BeamCode.BeamRebarSectViewStyle = orgStyle;
            #endregion DataInputToDBMS

            return bReturn;
        }

        /// <summary>
        /// ACI 360 Test 를 위하여 임시 추가-17/01/04
        /// </summary>
        private void SetSlabTestData()
        {

        }



        /// <summary>
        /// Option 1 recalculates minimum column stirrup legs with false and option 2 with true.
        /// Option 0, or any other value, leaves the stirrups as imported.
        /// </summary>
        private void CalcColumnStirrupCountByOption(byte columnStirrupCountOption)
        {
            switch (columnStirrupCountOption)
            {
                case 0: break;
                case 1: CalcStirrupMinLegs_Col(false); break;
                case 2: CalcStirrupMinLegs_Col(true); break;
            }
        }
        /// <summary>
        /// Empties the staging containers listed here in place, without setting the fields to null,
        /// and resets the three key collections.
        /// </summary>
        private void MakeNeutralData_ACIAsNull()
        {
            if (this.cNode != null) this.cNode.Clear();
            if (this.cProjectInfo != null) this.cProjectInfo.Clear();
            if (this.cSection != null) this.cSection.Clear();
            if (this.cThickness != null) this.cThickness.Clear();
            if (this.cBeamMember != null) this.cBeamMember.Clear();
            if (this.cColumnMember != null) this.cColumnMember.Clear();
            if (this.cBraceMember != null) this.cBraceMember.Clear();
            if (this.cNode != null) this.cWallMember.Clear();
            if (this.cWallMember != null) this.cElement.Clear();
            if (this.cFloor != null) this.cFloor.Clear();
            if (this.cFloorCommon != null) this.cFloorCommon.Clear();
            if (this.cDesignMaterial != null) this.cDesignMaterial.Clear();
            if (this.cBeamEndRls != null) this.cBeamEndRls.Clear();
            if (this.cDesignCode != null) this.cDesignCode.Clear();

            if (this.cRcDesignBeam != null) this.cRcDesignBeam.Clear();
            if (this.cRcDesignColumn != null) this.cRcDesignColumn.Clear();
            if (this.cRcDesignBrace != null) this.cRcDesignBrace.Clear();
            if (this.cRcDesignWall != null) this.cRcDesignWall.Clear();

            _membKeyListWithExtraStirrup.Clear();
            _dbKeyList.Clear();
            _mirrorSectionTable.Clear();
        }

        //
        // ===== Private and Protected Function
        private bool DataConvertSub(string fileName, T_Key_List exceptSectionKeys,
            bool isSelectBeam, bool isSelectColumn, bool isSelectBrace, bool isSelectWall, bool isSelectFoot,
            bool byMember, bool isAlignTopSection, int[] rebarOptions)
        {
            // Per-run key lists are reset here as well, so a call that bypasses
            // MakeNeutralData_ACIAsNull still starts empty.
            _membKeyListWithExtraStirrup.Clear();
            _dbKeyList.Clear();

            // Concrete, rebar material and rebar size are read before the consistency checks
            // below, which depend on them.
            if (!ReadConcMatl()) return false;
            if (!ReadRebarMatl()) return false;
            if (!ReadRebarSize()) return false;

            // A failed material check is reported here with its own message before the import
            // aborts.
            if (!CheckMaterialChanged())
            {
                NORBEVIA.UIProcess.Base.MessageBoxEx.ShowError(TC._K("MATERIAL_CODE_CHANGED"));
                return false;
            }
            if (!CheckRebarSize())
            {
                return false;
            }
            if (!CheckPreferceDataKey())
            {
                return false;
            }

            // Progress rises from 5 to 100 in steps through the conversion; an early return false
            // leaves the bar at its last value.
            this._uiManager.SetStatusBarProgress(5);

            // del invalid floor key
            ParaManager.Instance.InitializeWithoutFloor();
            // Floor keys are put into the nodes after the parameters are reset without floors and
            // before any floor or node record is converted.
            DataConvert_FloorKeyIntoNode();

            this._uiManager.SetStatusBarProgress(10);

            // Materials, project info, floors, nodes, axes and sections are written before the
            // members that refer to them.
            DataConvert_Concretes();
            DataConvert_RebarAndMaterial();

            this._uiManager.SetStatusBarProgress(15);

            DataConvert_ProjectInfo();
            DataConvert_Floor();

            DataConvert_NodeDB();

            this._uiManager.SetStatusBarProgress(20);

            DataCreate_AxisDB();
            DataConvert_BarSectionDB(exceptSectionKeys);

            this._uiManager.SetStatusBarProgress(30);

            DataConvert_Thickness();
            // DataConvert_Material can abort the import, unlike the concrete and thickness
            // conversions before it, which return nothing.
            if (!DataConvert_Material()) return false;

            // Beam elements are converted before the beam spans built on them. Each member step
            // that returns false ends DataConvertSub, and the caller then rolls back.
            if (!DataConvert_BemEleDB(byMember, isAlignTopSection, exceptSectionKeys)) return false;

            this._uiManager.SetStatusBarProgress(50);

            if (!DataConvert_BemSpanDB(isSelectBeam, byMember, isAlignTopSection, exceptSectionKeys)) return false;

            this._uiManager.SetStatusBarProgress(60);

            if (!DataConvert_ColumnDB(isSelectColumn, byMember, exceptSectionKeys)) return false;

            //Slab
            if (!DataConvert_SlabDB()) return false;
            //Slab
            if (!DataConvert_MeshedSlab()) return false;
            //Slab
            if (!DataConvert_SlabRebar()) return false;
            //Slab
            if (!DataConvert_SlabOpening()) return false;

            // Slabs, meshed slabs, slab rebar and slab openings are converted in that order after
            // the columns; any of them can abort the import.
            this._uiManager.SetStatusBarProgress(70);
            // ==================================================================
            if (!DataConvert_BraceDB(isSelectBrace, byMember, exceptSectionKeys)) return false;
            // Wall elements are converted before the walls that contain them.
            if (!DataConvert_WallEleDB()) return false;
            if (!DataConvert_WallDB(isSelectWall, byMember)) return false;
            // ==================================================================
            this._uiManager.SetStatusBarProgress(80);

            // Runs after every member type has been converted.
            DataConvert_ListMaterialFloor();

            // Sorting runs after all beam spans and walls exist, so each element list is complete
            // when it is ordered.
            SortingBemEleOfBemSpan();
            SortingWallEleOfWall();

            // Set Member
            if (!GenerateFloorMemberKeys.Execute()) return false;
            // Floor member keys must be generated first; either generator returning false aborts
            // the import.
            if (!GenerateMembersAroundNode.Execute()) return false;

            // The results of the gable roof, column line and wall line generators are not checked,
            // so these steps cannot abort the import.
            GenerateGableRoofMember.Execute();  //  2014-07-10 Gable Roof Member 생성 추가
            GenerateColumnLine.Execute();       //  2015-08-31
            GenerateWallLine.Execute();         //  2015-09-02

            // When members are not converted one by one, each column is grouped with others by its
            // section on the floor decoded from its unique key.
            if (!byMember)
            {
                DataBase.Model.Column column = null;

                int nColKey = 0, nFlrKey = 0;
                int nKey = DBManager.Instance.GetColumnStartPosition();
                // Cursor loop: GetColumnNextData moves nKey forward, and the loop ends once the
                // position is no longer positive.
                while (nKey > 0)
                {
                    DataBase.DBManager.Instance.GetColumnNextData(ref nKey, ref nColKey, ref column);
                    nFlrKey = Const.GetFloorFromUniqueID(nColKey);
                    SetColumnGroupingBySection(nFlrKey, nColKey, column.SecID);
                }
            }
            this._uiManager.SetStatusBarProgress(90);

            // Collect BoundaryMember
            GenerateBoundaryMember.Execute();       // must be called before GenerateContinousBeam

            // Runs after GenerateBoundaryMember has collected boundary members and before
            // continuous beams are generated.
            MakeBoundaryMember();

            GenerateContinousBeam.Execute();
            // Cantilever kinds are rechecked after continuous beams exist, using the supports
            // found on the current and lower floors.
            this.RecalcCantileverGirder();

            // Floor-dependent parameters are set up only now, because all floors have been
            // written.
            ParaManager.Instance.InitializeWithFloor();
            ParaManager.Instance.InitializeUnsavedParas();

            // When the CAD module cannot be used, the CAD output option is turned off.
            if (_uiManager.IsPossibleUsingCadmodule == false)
                ParaManager.Instance.OutputOption.CADOption = DataBase.Parameters.Enums.OutCADOption.NONE;


            this._uiManager.SetStatusBarProgress(100);

            return true;
        }

        /// <summary>
        /// For each floor, takes the floor numbered one lower, jumping from 1 to -1. Any beam
        /// element or span of a cantilever girder kind becomes a girder when there is no lower
        /// floor, or when both of its end nodes are supported according to ExistSupportedMember.
        /// Changes are made to the objects returned by the database getters.
        /// </summary>
        private void RecalcCantileverGirder()
        {
            int key = 0;
            int nKey = 0;

            DataBase.Model.BemEle bemEle = null;
            DataBase.Model.BemSpan bemSpan = null;
            DataBase.Model.Floor curFloor = null;
            DataBase.Model.Floor lowFloor = null;
            key = DBManager.Instance.GetFloorStartPosition();
            while (key > 0)
            {
                DBManager.Instance.GetFloorNextData(ref key, ref nKey, ref curFloor);

                // Examples: floor 3 looks at floor 2, floor 1 at floor -1, and floor -1 at floor
                // -2, so floor number 0 is never used.
                int lowFnum = (nKey == 1) ? -1 : nKey - 1;

                bool lowEnable = DBManager.Instance.GetFloor(lowFnum, ref lowFloor);

                //////////////////////////////////////////////
                /// BemEle
                /// 
                foreach (int eleKey in curFloor.BemEleKeys)
                {
                    DBManager.Instance.GetBemEle(eleKey, ref bemEle);
                    if (DataBase.Model.Enums.EntityKindFinder.IsCantileverGirder(bemEle.Kind))
                    {
                        // Without a lower floor, nothing below can support the member, so every
                        // cantilever kind on this floor becomes a girder.
                        if (lowEnable == false)
                        {
                            bemEle.Kind = ChangeCGtoG(bemEle.Kind);
                        }
                        else
                        {
                            // 양쪽에 Beam이 있으면 내민보는 옥상이다.
                            bool existL = ExistSupportedMember(curFloor, lowFloor, bemEle.NodeIDL, eleKey);
                            bool existR = ExistSupportedMember(curFloor, lowFloor, bemEle.NodeIDR, eleKey);
                            // A change is made only when both ends are supported; with one end
                            // supported, the cantilever kind is kept.
                            if (existL == true && existR == true)
                            {
                                bemEle.Kind = ChangeCGtoG(bemEle.Kind);
                            }
                        }
                    }
                }
                //////////////////////////////////////////////
                /// BemSpan
                /// 
                foreach (int spanKey in curFloor.BemSpanKeys)
                {
                    DBManager.Instance.GetBemSpan(spanKey, ref bemSpan);
                    if (DataBase.Model.Enums.EntityKindFinder.IsCantileverGirder(bemSpan.Kind))
                    {

                        if (lowEnable == false)
                        {
                            bemSpan.Kind = ChangeCGtoG(bemSpan.Kind);
                        }
                        else
                        {
                            // 양쪽에 Beam이 있으면 내민보는 옥상이다.
                            bool existL = ExistSupportedMember(curFloor, lowFloor, bemSpan.NodeIDL, spanKey);
                            bool existR = ExistSupportedMember(curFloor, lowFloor, bemSpan.NodeIDR, spanKey);
                            if (existL == true && existR == true)
                            {
                                bemSpan.Kind = ChangeCGtoG(bemSpan.Kind);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A node counts as supported if another girder on the same floor meets it, or if the lower
        /// floor has a column, brace or wall element at it. A null floor gives false, and a null
        /// lower floor leaves only the same-floor girder test.
        /// </summary>
        private bool ExistSupportedMember(DataBase.Model.Floor floor, DataBase.Model.Floor lowFloor, int nodeID, int exceptNum)
        {
            if (floor == null)
            {
                return false;
            }


            // Exclusion compares entity numbers decoded from unique IDs, so any beam element whose
            // number matches exceptNum's number is skipped, even if its full key differs.
            int excNum = Const.GetEntityNumFromUniqueID(exceptNum);

            DataBase.Model.BemEle sBemEle = null;
            if (floor.NodeBemEles.Contains(nodeID))
            {
                T_Key_List bemKeys = floor.NodeBemEles[nodeID];
                foreach (int key in bemKeys)
                {
                    if (Const.GetEntityNumFromUniqueID(key) == excNum)
                        continue;
                    DBManager.Instance.GetBemEle(key, ref sBemEle);
                    if (DataBase.Model.Enums.EntityKindFinder.IsGirder(sBemEle.Kind))
                    {
                        return true;
                    }
                }
            }

            if (lowFloor == null)
            {
                return false;
            }

            // Lower-floor tests stop at the first kind of support found: column, then brace, then
            // wall element.
            if (lowFloor.ExistNodeColumn(nodeID) == true)
            {
                return true;
            }
            if (lowFloor.NodeBraces.Contains(nodeID) == true)
            {
                return true;
            }
            if (lowFloor.NodeWallEles.Contains(nodeID) == true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reorders the element keys of every beam span that has two or more elements; spans with
        /// fewer are left unchanged.
        /// </summary>
        private void SortingBemEleOfBemSpan()
        {
            DataBase.Model.BemSpan bemSpan = null;
            int nBemSpnKey = 0;
            int nKey = DataBase.DBManager.Instance.GetBemSpanStartPosition();
            while (nKey > 0)
            {
                DataBase.DBManager.Instance.GetBemSpanNextData(ref nKey, ref nBemSpnKey, ref bemSpan);
                if (bemSpan.BeamEleIDs.Count >= 2)
                {
                    // The keys are sorted in a copy, which is then deep-copied back into the
                    // span's own list.
                    T_Key_List tempList = new T_Key_List(bemSpan.BeamEleIDs);
                    SortingBeamEleIDs(ref tempList);
                    bemSpan.BeamEleIDs.DeepCopy(tempList);
                }
            }
        }

        /// <summary>
        /// Same reordering as for beam spans, applied to walls with two or more wall elements.
        /// </summary>
        private void SortingWallEleOfWall()
        {
            DataBase.Model.Wall wall = null;
            int nWallKey = 0;
            int nKey = DataBase.DBManager.Instance.GetWallStartPosition();
            while (nKey > 0)
            {
                DataBase.DBManager.Instance.GetWallNextData(ref nKey, ref nWallKey, ref wall);
                if (wall.WallEleIDs.Count >= 2)
                {
                    T_Key_List tempList = new T_Key_List(wall.WallEleIDs);
                    SortingWallEleIDs(ref tempList);
                    wall.WallEleIDs.DeepCopy(tempList);
                }
            }
        }

        /// <summary>
        /// Orders the keys by position along the first element's direction. The first element's
        /// left-to-right vector is rotated a right angle to give a line through its left node that
        /// crosses the span. For a first element from (0,0) to (5,0), that line is the vertical
        /// through (0,0), so elements whose left nodes lie further along the span measure further
        /// from it. SortingDoubleList then reorders the keys by these values.
        /// </summary>
        private void SortingBeamEleIDs(ref T_Key_List elemKeys)
        {
            DataBase.Model.BemEle bemEle = null;
            DataBase.Model.Node nodeL = null, nodeR = null;

            // The first key sets the reference direction and origin, so the list must not be
            // empty.
            DataBase.DBManager.Instance.GetBemEle(elemKeys[0], ref bemEle);
            DataBase.DBManager.Instance.GetNode(bemEle.NodeIDL, ref nodeL);
            DataBase.DBManager.Instance.GetNode(bemEle.NodeIDR, ref nodeR);

            Vector2D vect0 = new Vector2D(nodeR.X - nodeL.X, nodeR.Y - nodeL.Y);
            Vector2D vect_R90 = vect0.RotateR90;
            Point2D pt0 = new Point2D(nodeL.X, nodeL.Y);
            Point2D pt_R90 = vect_R90 + pt0;

            Point2D getPt = new Point2D();
            double value = 0;
            DoubleList valueList = new DoubleList();
            foreach (int key in elemKeys)
            {
                DataBase.DBManager.Instance.GetBemEle(key, ref bemEle);
                DataBase.DBManager.Instance.GetNode(bemEle.NodeIDL, ref nodeL);
                getPt.SetValue(nodeL.X, nodeL.Y);
                // Only each element's left node is measured; its right node does not affect the
                // order.
                value = Geo2D.GetLength(pt0, pt_R90, getPt);
                valueList.Add(value);
            }

            SortingDoubleList(valueList, ref elemKeys);
        }

        /// <summary>
        /// Wall version of SortingBeamEleIDs: same reference line built from the first wall
        /// element, and the same measurement of left nodes.
        /// </summary>
        private void SortingWallEleIDs(ref T_Key_List elemKeys)
        {
            DataBase.Model.WallEle wallEle = null;
            DataBase.Model.Node nodeL = null, nodeR = null;

            DataBase.DBManager.Instance.GetWallEle(elemKeys[0], ref wallEle);
            DataBase.DBManager.Instance.GetNode(wallEle.NodeIDL, ref nodeL);
            DataBase.DBManager.Instance.GetNode(wallEle.NodeIDR, ref nodeR);

            Vector2D vect0 = new Vector2D(nodeR.X - nodeL.X, nodeR.Y - nodeL.Y);
            Vector2D vect_R90 = vect0.RotateR90;
            Point2D pt0 = new Point2D(nodeL.X, nodeL.Y);
            Point2D pt_R90 = vect_R90 + pt0;

            Point2D getPt = new Point2D();
            double value = 0;
            DoubleList valueList = new DoubleList();
            foreach (int key in elemKeys)
            {
                DataBase.DBManager.Instance.GetWallEle(key, ref wallEle);
                DataBase.DBManager.Instance.GetNode(wallEle.NodeIDL, ref nodeL);
                getPt.SetValue(nodeL.X, nodeL.Y);
                value = Geo2D.GetLength(pt0, pt_R90, getPt);
                valueList.Add(value);
            }

            SortingDoubleList(valueList, ref elemKeys);
        }

        /// <summary>
        /// Maps each of the eight cantilever girder kinds to its ordinary girder kind in the same
        /// direction, for example CGX to GX and RCGY to RGY. Any other kind is returned unchanged.
        /// </summary>
        private DataBase.Model.Enums.EntityKindEnum ChangeCGtoG(DataBase.Model.Enums.EntityKindEnum kind)
        {
            switch (kind)
            {
                case DataBase.Model.Enums.EntityKindEnum.CFGX:
                    kind = DataBase.Model.Enums.EntityKindEnum.FGX;
                    break;
                case DataBase.Model.Enums.EntityKindEnum.CGX:
                    kind = DataBase.Model.Enums.EntityKindEnum.GX;
                    break;
                case DataBase.Model.Enums.EntityKindEnum.SCGX:
                    kind = DataBase.Model.Enums.EntityKindEnum.SGX;
                    break;
                case DataBase.Model.Enums.EntityKindEnum.RCGX:
                    kind = DataBase.Model.Enums.EntityKindEnum.RGX;
                    break;
                case DataBase.Model.Enums.EntityKindEnum.CFGY:
                    kind = DataBase.Model.Enums.EntityKindEnum.FGY;
                    break;
                case DataBase.Model.Enums.EntityKindEnum.CGY:
                    kind = DataBase.Model.Enums.EntityKindEnum.GY;
                    break;
                case DataBase.Model.Enums.EntityKindEnum.SCGY:
                    kind = DataBase.Model.Enums.EntityKindEnum.SGY;
                    break;
                case DataBase.Model.Enums.EntityKindEnum.RCGY:
                    kind = DataBase.Model.Enums.EntityKindEnum.RGY;
                    break;
                default:
                    break;
            }

            return kind;
        }
        /// <summary>
        /// Returns true at the first key whose beam element has a girder kind; an empty list
        /// returns false.
        /// </summary>
        private bool ExistGirderFromBemEles(T_Key_List keyList)
        {
            DataBase.Model.BemEle bemEle = null;
            foreach (int key in keyList)
            {
                DBManager.Instance.GetBemEle(key, ref bemEle);
                if ((DataBase.Model.Enums.EntityKindFinder.IsGirder(bemEle.Kind)))
                {
                    return true;                    
                }
            }

            return false;
        }
    }
}
