/*
 * Acts as one shared entry point to the CDBMS engine. It creates and selects the current
 * CDataBase, wraps that database's transactions and undo controller, builds and decodes integer
 * entity IDs from kind, floor and number, and forwards floor storage and queries to a ClassFloor
 * tool. The cached database field is the main shared state: SetCurDB sets it and BeginTransaction
 * refreshes it. The transaction and undo members use it without a null check, so a database must
 * be created or selected first. File saving, loading and the current file name and path are handed
 * to MGDFileMgr.INST.
 */
namespace DBMS.AppDB.DataClass
{
    using DBMS.AppDB.DataClass.Model;
    using DBMS.AppDB.DataClass.Rebar;
    using DBMS.AppDB.DataClass.Section;
    using DBMS.AppDB.DataClass.Types;
    using DBMS.AppDB.Engine;
    using DBMS.AppDB.File;
    using DBMS.AppDB.Message;
    using NORBEVIA.Resource;
    using System;
    using System.Collections.Specialized;
    using System.IO;
    using System.Windows.Forms;

    //DBManager负责CS_DBMS及所有与DataClass相关的DB的CrUD操作

    public partial class DBManager
    {
        /// <summary>
        /// Private, so the only instance comes from Instance. Every tool object is allocated once
        /// here and outlives any single database. The floor members below reconnect their tool to
        /// the current database on each call. The default name is written to the field directly
        /// rather than through FileName, so MGDFileMgr is not updated at construction.
        /// </summary>
        private DBManager()
        {
            this._fileName = TC._K("UNTITLE");
            this.dGroundElevation = 0.0;
            this.pontTool = new ClassPont();
            this.lineTool = new ClassLine();
            this.floorTool = new ClassFloor();
            this.nodeTool = new ClassNode();
            this.axisTool = new ClassAxis();
            this.barsectionTool = new ClassBarSection();
            this.thicknessTool = new ClassThickness();
            this.isofootingtypeTool = new ClassIsoFootingType();
            this.materialTool = new ClassMaterial();
            this.openingTool = new ClassOpening();
            this.bemeleTool = new ClassBemEle();
            this.bemspanTool = new ClassBemSpan();
            this.columnTool = new ClassColumn();
            this.columngroupinginfoTool = new ClassColumnGroupingInfo();
            this.conbemTool = new ClassConBem();
            this.conbemgroupinginfoTool = new ClassConBemGroupingInfo();
            this.columnlineTool = new ClassColumnLine();
            this.wallLineTool = new ClassWallLine();
            this.wallTool = new ClassWall();
            this.isofootingTool = new ClassIsoFooting();
            this.braceTool = new ClassBrace();
            this.beamgroupinginfoTool = new ClassBeamGroupingInfo();
            this.girdergroupinginfoTool = new ClassGirderGroupingInfo();
            this.footingbeamgroupinginfoTool = new ClassFootingBeamGroupingInfo();
            this.footinggirdergroupinginfoTool = new ClassFootingGirderGroupingInfo();
            this.wallgroupinginfoTool = new ClassWallGroupingInfo();
            this.isofootinggroupinginfoTool = new ClassIsoFootingGroupingInfo();
            this.bracegroupinginfoTool = new ClassBraceGroupingInfo();
            this.beamasTool = new ClassBeamAs();
            this.columnasTool = new ClassColumnAs();
            this.braceasTool = new ClassBraceAs();
            this.beamrebarTool = new ClassBeamRebar();
            this.columnrebarTool = new ClassColumnRebar();
            this.bracerebarTool = new ClassBraceRebar();
            this.wallasTool = new ClassWallAs();
            this.wallrebarTool = new ClassWallRebar();
            this.isofootingasTool = new ClassIsoFootingAs();
            this.isofootingrebarTool = new ClassIsoFootingRebar();
            this.sfbeamrebarTool = new ClassSFBeamRebar();
            this.sfcolumnrebarTool = new ClassSFColumnRebar();
            this.sfbracerebarTool = new ClassSFBraceRebar();
            this.sfwallrebarTool = new ClassSFWallRebar();
            this.columnbreakinfoTool = new ClassColumnBreakInfo();
            this.bracebreakinfoTool = new ClassBraceBreakInfo();
            this.stlMembDrwSetTool = new ClassSteelMembDrawSetting();
            this.walleleTool = new ClassWallEle();
            this.contrebarbeamTool = new ClassContRebarBeam();
            this.contrebarbeamconnectTool = new ClassContRebarBeamConnect();
            this.floorloadboundaryTool = new ClassFloorLoadBoundary();
            this.slabTool = new ClassSlab();
            this.slabOpeningTool = new ClassSlabOpening();
            this.slabContourTool = new ClassSlabContour();
            this.slabRebarTool = new ClassSlabRebar();
            this.slabZoneTool = new ClassSlabZone();
        }
        
        public int MaxNodeNum
        {
            get { return this.maxNodeNum; }
        }

        public string FileName
        {
            get { return this._fileName; }
            // Stores the name and mirrors it into MGDFileMgr as a bare file name plus a directory.
            // For example, "C:\work\model.mgd" is stored as "C:\work\model", and the manager
            // receives the name "model" and the path "C:\work".
            set
            {
                this._fileName = value;
                // An empty name clears the manager's path and skips the extension and FileInfo
                // handling.
                if (this._fileName.Length < 1)
                {
                    MGDFileMgr.INST.CrrentFileName = this._fileName;
                    MGDFileMgr.INST.CrrentFilePath = string.Empty;
                    return;
                }
                // The last ".mgd" must start within the final four characters, so only a trailing
                // extension is cut. "a.mgd" becomes "a", while "x.mgd.bak" is kept whole.
                if ((this._fileName.Length > 4) && ((this._fileName.LastIndexOf(".mgd", this._fileName.Length - 1) >= (this._fileName.Length - 4)))) 
                {
                    this._fileName = this._fileName.Substring(0, this._fileName.Length - 4);
                }
                // FileInfo resolves a relative name against the process's current directory, so
                // DirectoryName is an absolute path.
                FileInfo info = new FileInfo(this._fileName);
                // A constructor result is not null, so this test turns on the second clause. It
                // compares the original value, not the trimmed name, with the localized untitled
                // text.
                if ((info != null) && (value != TC._K("UNTITLE"))) {
                    MGDFileMgr.INST.CrrentFileName = info.Name;
                    MGDFileMgr.INST.CrrentFilePath = info.DirectoryName;
                    return;
                }
                // Reached only for the untitled name: the name is kept as given and no directory
                // is recorded.
                MGDFileMgr.INST.CrrentFileName = this._fileName;
                MGDFileMgr.INST.CrrentFilePath = string.Empty;
            }
        }
        
        public static DBManager Instance
        {
            get
            {
                // Created lazily on first access; later accesses return the same object.
                if (instance == null) {
                    instance = new DBManager();
                }
                return instance;
            }
        }

        #region Basical
        public bool CreateDB(string strDBName, DBTYPE typeDB)
        {
            // The engine is re-initialized with a fresh factory on every create, before the new
            // database is requested.
            CDBMS.INSTANCE.Initialize(new CDBFactory());
            // On failure a message box is shown and the previously current database stays
            // selected.
            if (!CDBMS.INSTANCE.CreateDB(strDBName, typeDB)) {
                MessageBox.Show("Can't create database!");
                return false;
            }
            // Makes the new database current so later transactions and floor calls act on it; the
            // boolean result of SetCurDB is not checked here.
            this.SetCurDB(strDBName);
            return true;
        }

        public bool CreateDB(string strDBName)
        {
            // Defaults to a database type that supports undo and redo.
            return this.CreateDB(strDBName, DBTYPE.D_DB_TYPE_UNDOREDO);
        }

        public bool SetCurDB(string strDBName)
        {
            // The cached field changes only when the engine accepts the name; on refusal the
            // previous database remains cached.
            bool accepted = CDBMS.INSTANCE.SetCurrentDB(strDBName);
            if (accepted) {
                this.database = ((CDataBase)(CDBMS.INSTANCE.GetCurrentDB()));
                return true;
            }
            return false;
        }

        public string GetCurDB()
        {
            // Returns an empty string until a database has been created or selected.
            if (this.database == null) {
                return string.Empty;
            }
            return this.database.GetName();
        }

        public int NDBs()
        {
            return CDBMS.INSTANCE.DBCount();
        }

        public bool DBExist(string strName)
        {
            return CDBMS.INSTANCE.DBExist(strName);
        }

        public bool DBExist()
        {
            // Checks the fixed database name "MGD_DB".
            return this.DBExist("MGD_DB");
        }

        public int GetStartDBPosition()
        {
            // Starts an engine-side iteration; pass the returned position to GetNextDB, which
            // advances it by reference.
            return CDBMS.INSTANCE.GetStartDB();
        }

        public void GetNextDB(ref int pos, ref CDataBase db)
        {
            // The engine's result is cast to CDataBase, so every database it hands back must be of
            // that type.
            db = ((CDataBase)(CDBMS.INSTANCE.GetNextDB(ref pos)));
        }

        public bool RemoveDB(string strName)
        {
            return CDBMS.INSTANCE.RemoveDB(strName);
        }

        public bool RemoveAllDB()
        {
            // The continuous beams' connections are held beside the databases; they go with them.
            ClearContRebarBeamConnect();
            // The cached database field is left as it was by this call.
            return CDBMS.INSTANCE.RemoveAllDB();
        }

        internal CDataBase Database
        {
            // Internal access to the cached database for code in this assembly that talks to the
            // engine directly.
            get { return this.database; }
        }

        /// <summary>
        /// 更新Drawing视图
        /// </summary>
        public void UpdataViews()
        {
            // Notifies listeners on the owning DBMS's event firer to redraw all drawing views.
            // Each missing link (no database, no DBMS, no firer) ends the call quietly.
            if (this.database == null) {
                return;
            }
            CDBMS dbms = (CDBMS)this.database.GetDBMS();
            if (dbms == null) {
                return;
            }
            DBMSEventFirer firer = dbms.GetEventFirer();
            if (firer != null) {
                firer.Fire(EnumEvent.EVENT_DB_UPDATEVIEW_BYUSER, null);
            }
        }

        /// <summary>
        /// 更新激活视图
        /// </summary>
        public void UpdataActiveView()
        {
            // Same chain as UpdataViews, but raises the event that refreshes only the active view.
            if (this.database == null) {
                return;
            }
            CDBMS dbms = (CDBMS)this.database.GetDBMS();
            if (dbms == null) {
                return;
            }
            DBMSEventFirer firer = dbms.GetEventFirer();
            if (firer != null) {
                firer.Fire(EnumEvent.EVENT_DB_UPDATEVIEW_ACTIVE, null);
            }
        }
        #endregion

        #region Undo&Redo
        public void DataUndo()
        {
            // Only raises the undo event for listeners; the data itself is rolled back by the undo
            // controller in Undo, which calls this afterwards.
            if (this.database == null) {
                return;
            }
            CDBMS dbms = (CDBMS)this.database.GetDBMS();
            if (dbms == null) {
                return;
            }
            DBMSEventFirer firer = dbms.GetEventFirer();
            if (firer != null) {
                // The wait cursor covers the time the listeners spend inside Fire; the earlier
                // cursor is put back once Fire returns.
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                firer.Fire(EnumEvent.EVENT_DB_UNDO, null);
                Cursor.Current = cursor;
            }
        }

        public void DataRedo()
        {
            // Mirror of DataUndo for redo: raises the redo event for listeners once Redo has
            // replayed the data.
            if (this.database == null) {
                return;
            }
            CDBMS dbms = (CDBMS)this.database.GetDBMS();
            if (dbms == null) {
                return;
            }
            DBMSEventFirer firer = dbms.GetEventFirer();
            if (firer != null) {
                Cursor cursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                firer.Fire(EnumEvent.EVENT_DB_REDO, null);
                Cursor.Current = cursor;
            }
        }
        #endregion

        #region 组合数据(地下深度)
        internal bool ReadGroundElevation(BinaryReader myBinaryReader)
        {
            // A block is recognized by its leading tag string. When the tag differs, the method
            // reports success without reading further, but the tag string has already been
            // consumed from the stream.
            if (myBinaryReader.ReadString() != "GROUNDELEVATION") {
                return true;
            }
            // The count is read outside the try block, so a failure here reaches the caller as an
            // exception instead of a message box.
            int count = myBinaryReader.ReadInt32();
            try {
                // Each value overwrites the last, so only the final one is kept. A count of 0
                // leaves the current elevation unchanged.
                for (int i = 0; i < count; i++) {
                    this.dGroundElevation = myBinaryReader.ReadDouble();
                }
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Reading Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        internal bool WriteGroundElevation(BinaryWriter myBinaryWriter)
        {
            // Writes the tag, a count of 1 and one double, in the order ReadGroundElevation
            // expects them.
            myBinaryWriter.Write("GROUNDELEVATION");
            int count = 1;
            myBinaryWriter.Write(count);
            try {
                for (int i = 0; i < count; i++) {
                    myBinaryWriter.Write(this.dGroundElevation);
                }
            }
            catch (Exception exception) {
                MessageBox.Show(exception.Message, "Write Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        public void SetGroundElevation(double dElv)
        {
            this.dGroundElevation = dElv;
        }

        public double GetGroundElevation()
        {
            return this.dGroundElevation;
        }
        #endregion

        #region Util
        public void SetupDebugMonitor()
        {
            // The flag makes repeated calls harmless: the engine monitor is set up once until
            // UnSetupDebugMonitor clears it.
            if (!this.bSetupDebugMonitor) {
                CDBMS.INSTANCE.SetupDebugMonitor();
                this.bSetupDebugMonitor = true;
            }
        }

        public void UnSetupDebugMonitor()
        {
            // Only calls the engine if this object set the monitor up earlier.
            if (this.bSetupDebugMonitor) {
                CDBMS.INSTANCE.UnSetupDebugMonitor();
                this.bSetupDebugMonitor = false;
            }
        }
        #endregion

        #region 事物控制
        /// <summary>
        /// Set to true by the single-argument BeginTransaction; the overload taking a transaction
        /// type leaves it unchanged.
        /// </summary>
        public bool IsDBChange { get { return this._isDBChange; } }

        public bool BeginTransaction(string strCmd)
        {
            // Marks the data as changed before the transaction is even opened, whether or not
            // opening succeeds.
            this._isDBChange = true;
            return this.BeginTransaction(strCmd, TRTYPE.D_TR_TYPE_UNDOREDO);
        }

        public bool BeginTransaction(string strCmd, TRTYPE typeTR)
        {
            // Re-reads the engine's current database on every transaction, so a database made
            // current directly through CDBMS is also picked up here.
            this.database = ((CDataBase)(CDBMS.INSTANCE.GetCurrentDB()));
            CDBCommand command = new CDBCommand();
            command.SetCmd(strCmd, 2);
            // The command text is attached to the transaction, as the label the engine stores for
            // it.
            return this.database.BeginTransaction(command, typeTR);
        }

        public bool CommitTransaction()
        {
            // Commits on the cached database; a transaction must have been opened with
            // BeginTransaction first.
            return this.database.CommitTransaction();
        }

        public bool RollbackTransaction()
        {
            // The engine's rollback result is ignored and false is always returned, so a failing
            // command can return this call's value directly.
            this.database.RollbackTransaction();
            return false;
        }
        #endregion

        #region Undo&Redo
        public void Undo()
        {
            // Rolls back one step in the undo controller first, then raises the undo event so
            // listeners see the already restored data.
            this.database.GetUndoCtrl().Undo(1);
            this.DataUndo();
        }

        public void Undo(int nCount)
        {
            // Same order as Undo(): the controller steps back nCount records before listeners are
            // notified once.
            this.database.GetUndoCtrl().Undo(nCount);
            this.DataUndo();
        }

        public void Redo()
        {
            // Replays one step, then raises the redo event so views refresh from the replayed
            // data.
            this.database.GetUndoCtrl().Redo(1);
            this.DataRedo();
        }

        public void Redo(int nCount)
        {
            // Replays nCount records, then notifies listeners once.
            this.database.GetUndoCtrl().Redo(nCount);
            this.DataRedo();
        }

        public int GetUndoCount()
        {
            // Returns 0 when no database is cached; the list and remove members below have no such
            // check.
            if (this.database != null) {
                return this.database.GetUndoCtrl().GetUndoCount();
            }
            return 0;
        }

        public int GetRedoCount()
        {
            if (this.database != null) {
                return this.database.GetUndoCtrl().GetRedoCount();
            }
            return 0;
        }

        public int GetUndoList(StringCollection raUndoList)
        {
            // The controller fills the caller's collection; its integer result is passed through
            // unchanged.
            return this.database.GetUndoCtrl().GetUndoList(raUndoList);
        }

        public int GetRedoList(StringCollection raRedoList)
        {
            return this.database.GetUndoCtrl().GetRedoList(raRedoList);
        }

        public int RemoveUndos(int nCount)
        {
            // These remove members act on the cached database's undo controller and return its
            // result unchanged.
            return this.database.GetUndoCtrl().RemoveUndos(nCount);
        }

        public int RemoveAllUndos()
        {
            return this.database.GetUndoCtrl().RemoveAllUndos();
        }

        public int RemoveRedos(int nCount)
        {
            return this.database.GetUndoCtrl().RemoveRedos(nCount);
        }

        public int RemoveAllRedos()
        {
            return this.database.GetUndoCtrl().RemoveAllRedos();
        }
        #endregion

        #region Get Unique ID
        /// <summary>
        /// 按照一定规律创建唯一编码,例如:
        /// 层L1上的节点1编码为:0   0 01000001
        /// 层L1上的柱2编码为 :2   0 01000002
        /// 层L2上的节点1编码为:0   0 02000001
        /// 说明:类型域总是位于编码的前两位,层号域总是紧接着位于编码的其次两位,最后是编号域位于末四位.
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="iCurFlr"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public int GetEntityID(int kind, int iCurFlr, int num)
        {
            // Only kinds 0 to 10 and 13 are accepted; any other kind yields Const.INVALIDNUMBER
            // instead of an ID.
            if ((kind != 0) && (kind != 1) && (kind != 2) &&
                (kind != 4) && (kind != 5) && (kind != 6) &&
                (kind != 7) && (kind != 9) && (kind != 3) &&
                (kind != 10) && (kind != 8)&&(kind!=13))
            {
                return Const.INVALIDNUMBER;
            }

            // Packs the kind, the absolute floor and the number into one integer. Decoding only
            // gives the parts back when num is below MODULUS_FLRID and MODULUS_FLRID times the
            // absolute floor plus num stays below MODULUS_KINDID.
            int i = kind * Const.MODULUS_KINDID + Const.MODULUS_FLRID * System.Math.Abs(iCurFlr) + num;
            // A negative floor negates the whole ID. Kind 2 on floor -1 with number 3 gives
            // -(2*MODULUS_KINDID + MODULUS_FLRID + 3).
            if (iCurFlr < 0) {
                i = -i;
            }
            return i;
        }

        public int GetNodeID(int num)
        {
            // Nodes are encoded on floor 0, so their IDs carry no floor part.
            return this.GetEntityID(Const.K_NODE, 0, num);
        }

        public int GetAxisID(int num)
        {
            // Axes, like nodes, are encoded on floor 0.
            return this.GetEntityID(Const.K_AXIS, 0, num);
        }

        public int GetBemEleID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_ELEBEM, iCurFlr, num);
        }

        public int GetBemSpanID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_SPABEM, iCurFlr, num);
        }

        public int GetColumnID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_COLN, iCurFlr, num);
        }

        public int GetConBemID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_CONBEM, iCurFlr, num);
        }

        public int GetSlabID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_SLAB, iCurFlr, num);
        }

        public int GetIsoFootingID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_ISOFOOTING, iCurFlr, num);
        }

        /// <summary>
        /// 墙体单元与墙属于同一类墙类型，只是编码区别一下。
        /// </summary>
        /// <param name="iCurFlr"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public int GetWallEleID(int iCurFlr, int num)
        {
            // Wall elements share the wall encoding except for the kind part, so IsWallEle and
            // IsWall can tell them apart.
            return this.GetEntityID(Const.K_WALLELE, iCurFlr, num);
        }

        public int GetWallID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_WALL, iCurFlr, num);
        }

        public int GetBraceID(int iCurFlr, int num)
        {
            return this.GetEntityID(Const.K_BRACE, iCurFlr, num);
        }

        /// <summary>
        /// 获取实体类型
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns></returns>
        public int GetEntityKindFromUniqueID(int uniqueId)
        {
            // Integer division drops the floor and number parts; Abs restores the kind for IDs
            // negated for negative floors.
            return System.Math.Abs(uniqueId / Const.MODULUS_KINDID);
        }

        /// <summary>
        /// 获取层号
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns></returns>
        public int GetFloorFromUniqueID(int uniqueId)
        {
            // Not wrapped in Abs, so a negated ID yields a negative floor. In C# both % and /
            // truncate toward zero, so in the earlier example -(2*MODULUS_KINDID + MODULUS_FLRID +
            // 3) gives back floor -1.
            return uniqueId % Const.MODULUS_KINDID / Const.MODULUS_FLRID;
        }

        /// <summary>
        /// 获取实体编号
        /// </summary>
        /// <param name="uniqueId"></param>
        /// <returns></returns>
        public int GetEntityNumFromUniqueID(int uniqueId)
        {
            // The remainder keeps the sign of a negated ID, so Abs is applied to return the
            // positive number.
            return System.Math.Abs(uniqueId % Const.MODULUS_FLRID);
        }

        public bool IsNode(int uniqueId)
        {
            // Each Is* member compares only the decoded kind, so entities on any floor match.
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_NODE);
        }

        public bool IsAxis(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_AXIS);
        }

        public bool IsColumn(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_COLN);
        }

        public bool IsWallEle(int uniqueId)
        {
            return this.GetEntityKindFromUniqueID(uniqueId) == Const.K_WALLELE;
        }

        public bool IsWall(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_WALL);
        }

        public bool IsEleBem(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_ELEBEM);
        }

        public bool IsSpaBem(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_SPABEM);
        }

        public bool IsConBem(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_CONBEM);
        }

        public bool IsSlab(int uniqueId)
        {
            return this.GetEntityKindFromUniqueID(uniqueId) == Const.K_SLAB;
        }

        public bool IsIsoFooting(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_ISOFOOTING);
        }

        public bool IsBrace(int uniqueId)
        {
            return (this.GetEntityKindFromUniqueID(uniqueId) == Const.K_BRACE);
        }

        public string GetMemberGenName(int iUniqueID)
        {
            // The prefix depends only on the decoded kind and the suffix on the number; the floor
            // does not appear in the name.
            int type = this.GetEntityKindFromUniqueID(iUniqueID);
            int num = this.GetEntityNumFromUniqueID(iUniqueID);
            string szName = string.Empty;
            if (type == (int)T_UNIQUE_ID_TYPE.TYPE_NODE) {
                szName = "node";
            } else if ((type == (int)T_UNIQUE_ID_TYPE.TYPE_WALL) || (type == (int)T_UNIQUE_ID_TYPE.TYPE_WALLELE)) {
                szName = "w";
            } else if (type == (int)T_UNIQUE_ID_TYPE.TYPE_BRACE) {
                szName = "br";
            } else if (type == (int)T_UNIQUE_ID_TYPE.TYPE_CONFOOT) {
                szName = "ft";
            } else if ((type == (int)T_UNIQUE_ID_TYPE.TYPE_BEMELE) || (type == (int)T_UNIQUE_ID_TYPE.TYPE_BEMSPA) || (type == (int)T_UNIQUE_ID_TYPE.TYPE_CONBEM)) {
                szName = "m";
            } else if (type == (int)T_UNIQUE_ID_TYPE.TYPE_COL) {
                szName = "c";
            } else if (type == (int)T_UNIQUE_ID_TYPE.TYPE_AXIS) {
                szName = "axis";
            }
            // A kind matched by none of the branches leaves the prefix empty, so the name is the
            // padded number alone.
            if (num < 10) {
                // Numbers below 10 get one leading zero: column 7 becomes "c07", column 12 "c12"
                // and column 123 "c123".
                szName = string.Format("{0}0{1}", szName, num);
            } else {
                szName = string.Format("{0}{1}", szName, num);
            }
            return szName;
        }
        #endregion

        #region File
        public void SetNeutralFileFullName(string fullName)
        {
            // The neutral file name is kept by MGDFileMgr, not by this object.
            MGDFileMgr.INST.NeutralFileFullName = fullName;
        }

        public string GetNeutralFileFullName()
        {
            return MGDFileMgr.INST.NeutralFileFullName;
        }

        public bool SaveFile()
        {
            // The save and load members delegate to MGDFileMgr.INST and return its result
            // unchanged.
            return MGDFileMgr.INST.Save();
        }

        public bool SaveAsFile()
        {
            return MGDFileMgr.INST.SaveAs();
        }

        public bool SaveAsFile(string fileName)
        {
            return MGDFileMgr.INST.SaveAs(fileName);
        }

        public bool LoadFile(bool isRCOnly, bool isSteelOnly)
        {
            // The two flags are passed straight through to MGDFileMgr; their meaning is settled
            // there.
            return MGDFileMgr.INST.Load(isRCOnly, isSteelOnly);
        }

        public bool LoadFile(string fileName, bool isRCOnly, bool isSteelOnly)
        {
            return MGDFileMgr.INST.Load(fileName, isRCOnly, isSteelOnly);
        }
        #endregion

        #region Floor
        internal bool ReadFloor(BinaryReader myBinaryReader)
        {
            // floorTool outlives any one database, so it is connected to the cached database
            // before each read, write or query.
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.Read(myBinaryReader);
        }

        internal bool WriteFloor(BinaryWriter myBinaryWriter)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.Write(myBinaryWriter);
        }

        /// <summary>
        /// 存在层
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public bool ExistFloor(int Key)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.Exist(Key);
        }

        /// <summary>
        /// 添加层
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="rData"></param>
        /// <returns></returns>
        public bool AddFloor(int Key, Floor rData)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.Add(Key, rData);
        }

        /// <summary>
        /// 删除层
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public bool DelFloor(int Key)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.Del(Key);
        }

        /// <summary>
        /// 删除层
        /// </summary>
        /// <param name="raKey"></param>
        /// <returns></returns>
        public bool DelFloor(T_Key_List raKey)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.Del(raKey);
        }

        /// <summary>
        /// 获取层总数
        /// </summary>
        /// <returns></returns>
        public int GetFloorCount()
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.GetCount();
        }

        /// <summary>
        /// 获取层
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="rData"></param>
        /// <returns></returns>
        public bool GetFloor(int Key, ref Floor rData)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.Get(Key, ref rData);
        }

        /// <summary>
        /// 获取层名
        /// </summary>
        /// <param name="flrKey"></param>
        /// <returns></returns>
        public string GetFloorName(int flrKey)
        {
            string strName = string.Empty;
            Floor fData = null;
            // Looks the floor up through the shared instance, which is this same object. A missing
            // floor yields an empty name.
            if (DBManager.Instance.GetFloor(flrKey, ref fData)) {
                strName = fData.Name;
            }
            return strName;
        }

        /// <summary>
        /// 返回最顶层Key
        /// </summary>
        /// <returns></returns>
        public int GetToppestFloorID()
        {
            T_Key_List raKey = new T_Key_List();
            // GetFloorAllKeys returns the keys sorted in ascending order, so the last key is the
            // highest floor. With keys -2, -1, 1, 2, 3 the result is 3, and 0 when there are no
            // floors.
            DBManager.Instance.GetFloorAllKeys(ref raKey);
            int key = 0;
            if (raKey.Count > 0) {
                key = raKey[raKey.Count - 1];
            }
            return key;
        }

        /// <summary>
        /// 返回最底层Key
        /// </summary>
        /// <returns></returns>
        public int GetLowestFloorID()
        {
            T_Key_List raKey = new T_Key_List();
            // The first sorted key is the lowest floor; for keys -2, -1, 1, 2, 3 that is -2.
            // Returns 0 when no floors exist.
            DBManager.Instance.GetFloorAllKeys(ref raKey);
            int key = 0;
            if (raKey.Count > 0) {
                key = raKey[0];
            }
            return key;
        }

        /// <summary>
        /// 返回Key的上一层Key
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public int GetUpperFloorID(int Key)
        {
            // Key 0 is skipped when stepping up: above -1 comes 1, and above 2 comes 3. The result
            // is not checked against the stored floors.
            int upperKey = (Key + 1 != 0) ? Key + 1 : Key + 2;
            return upperKey;
        }

        /// <summary>
        /// 返回Key的下一层Key
        /// </summary>
        /// <param name="Key"></param>
        /// <returns></returns>
        public int GetLowerFloorID(int Key)
        {
            // Key 0 is skipped when stepping down: below 1 comes -1, and below -2 comes -3. The
            // result is not checked against the stored floors.
            int lowerKey = (Key - 1 != 0) ? Key - 1 : Key - 2;
            return lowerKey;
        }

        /// <summary>
        /// 获取层列表
        /// </summary>
        /// <param name="paKey"></param>
        /// <param name="paData"></param>
        /// <returns></returns>
        public int GetFloors(T_Key_List paKey, ref T_Floor_List paData)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.GetList(paKey, ref paData);
        }

        /// <summary>
        /// 获取层总Key
        /// </summary>
        /// <param name="raKey"></param>
        /// <returns></returns>
        public int GetFloorAllKeys(ref T_Key_List raKey)
        {
            this.floorTool.ConnectToDB(this.database);
            // The tool fills the list, and the list is then sorted ascending so callers can take
            // the top and bottom keys by position. The returned count comes from the tool.
            int keyCount = this.floorTool.GetKeyList(ref raKey);
            raKey.Sort();
            return keyCount;
        }

        /// <summary>
        /// 获取层总Data
        /// </summary>
        /// <param name="mapData"></param>
        /// <returns></returns>
        public int GetFloorAllDatas(ref T_Floor_Map mapData)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.GetAllDatas(ref mapData);
        }

        /// <summary>
        /// 获取层属性
        /// </summary>
        /// <param name="Key"></param>
        /// <param name="rpList"></param>
        /// <returns></returns>
        public bool GetFloorAttrList(int Key, ref T_CMD_KEY_LIST rpList)
        {
            this.floorTool.ConnectToDB(this.database);
            return this.floorTool.GetAttrList(Key, ref rpList);
        }

        /// <summary>
        /// 获取层开始标志
        /// </summary>
        /// <returns></returns>
        public int GetFloorStartPosition()
        {
            // Returns -1 when floorTool cannot connect to the cached database; otherwise returns
            // the tool's start position for use with GetFloorNextData.
            if (!this.floorTool.ConnectToDB(this.database)) {
                return -1;
            }
            return this.floorTool.GetStartData();
        }

        /// <summary>
        /// 获取层下一个
        /// </summary>
        /// <param name="rPos"></param>
        /// <param name="iKey"></param>
        /// <param name="rData"></param>
        public void GetFloorNextData(ref int rPos, ref int iKey, ref Floor rData)
        {
            DB_CData cdata = null;
            // Does not reconnect floorTool, so it relies on the connection made by
            // GetFloorStartPosition. When no data comes back, iKey and rData are left unchanged.
            this.floorTool.GetNextData(ref rPos, ref cdata);
            if (cdata != null) {
                DataFloor dfloor = cdata as DataFloor;
                iKey = dfloor.m_key;
                rData = dfloor.m_data;
            }
        }

        /// <summary>
        /// 获取参考正常层 KEY:梁
        /// </summary>
        /// <param name="raKey"></param>
        /// <returns></returns>
        public bool GetBeamNormalFloorAllKeys(out T_Key_List raKey)
        {
            // Gathers each floor's reference beam floor key, walking the floors in ascending key
            // order.
            T_Key_List raFloorKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref raFloorKeys);

            Floor rData = null;
            raKey = new T_Key_List();
            foreach (int iFloorKey in raFloorKeys) {
                // Floors that cannot be read are skipped. Duplicate reference keys are added once,
                // in first-seen order.
                if (this.GetFloor(iFloorKey, ref rData)) {
                    if (!raKey.Contains(rData.ReferenceBeamFloorKey)) {
                        raKey.Add(rData.ReferenceBeamFloorKey);
                    }
                }
            }
            // Returns false when no floor produced a reference key; raKey is then an empty list,
            // not null.
            return raKey.Count > 0;
        }

        /// <summary>
        /// 获取参考正常层 KEY:柱
        /// </summary>
        /// <param name="raKey"></param>
        /// <returns></returns>
        public bool GetColumnNormalFloorAllKeys(out T_Key_List raKey)
        {
            // Same walk as the beam version, but collects each floor's reference column floor key
            // without duplicates.
            T_Key_List raFloorKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref raFloorKeys);

            Floor rData = null;
            raKey = new T_Key_List();
            foreach (int iFloorKey in raFloorKeys) {
                if (this.GetFloor(iFloorKey, ref rData)) {
                    if (!raKey.Contains(rData.ReferenceColumnFloorKey)) {
                        raKey.Add(rData.ReferenceColumnFloorKey);
                    }
                }
            }
            return raKey.Count > 0;
        }

        /// <summary>
        /// 获取参考正常层 KEY:斜撑
        /// </summary>
        /// <param name="raKey"></param>
        /// <returns></returns>
        public bool GetBraceNormalFloorAllKeys(out T_Key_List raKey)
        {
            // Same walk again, collecting distinct reference brace floor keys in order of the
            // first floor that names each one.
            T_Key_List raFloorKeys = new T_Key_List();
            DBManager.Instance.GetFloorAllKeys(ref raFloorKeys);

            Floor rData = null;
            raKey = new T_Key_List();
            foreach (int iFloorKey in raFloorKeys) {
                if (this.GetFloor(iFloorKey, ref rData)) {
                    if (!raKey.Contains(rData.ReferenceBraceFloorKey)) {
                        raKey.Add(rData.ReferenceBraceFloorKey);
                    }
                }
            }
            return raKey.Count > 0;
        }

        #endregion

        #region Fields &Properties
        #region Db
        /// <summary>
        /// 底层数据库控件
        /// </summary>
        private CDataBase database;
        #endregion

        #region 组合数据(地层深度)
        private double dGroundElevation;//地下深度
        #endregion

        #region 组合数据(层)
        /// <summary>
        /// Tool for floor records. It holds no fixed database; each floor member connects it to the
        /// cached database before use.
        /// </summary>
        private ClassFloor floorTool;
        #endregion

        #region Model数据
        private ClassPont pontTool;
        private ClassLine lineTool;
        private ClassNode nodeTool;
        private ClassAxis axisTool;
        private ClassMaterial materialTool;
        #endregion

        #region Section数据
        private ClassBarSection barsectionTool;
        private ClassThickness thicknessTool;
        private ClassIsoFootingType isofootingtypeTool;
        private ClassOpening openingTool;
        #endregion

        #region Rebar数据
        private ClassBeamAs beamasTool;
        private ClassColumnAs columnasTool;
        private ClassBraceAs braceasTool;
        private ClassBeamRebar beamrebarTool;
        private ClassColumnRebar columnrebarTool;
        private ClassBraceRebar bracerebarTool;
        private ClassWallAs wallasTool;
        private ClassWallRebar wallrebarTool;
        private ClassIsoFootingAs isofootingasTool;
        private ClassIsoFootingRebar isofootingrebarTool;
        #region Steel Rebar
        private ClassSFBeamRebar sfbeamrebarTool;
        private ClassSFColumnRebar sfcolumnrebarTool;
        private ClassSFBraceRebar sfbracerebarTool;
        private ClassSFWallRebar sfwallrebarTool;
        #endregion
        #endregion

        #region RC数据
        private ClassBemEle bemeleTool;
        private ClassBrace braceTool;
        private ClassBemSpan bemspanTool;
        private ClassColumn columnTool;
        private ClassColumnGroupingInfo columngroupinginfoTool;
        private ClassConBem conbemTool;
        private ClassConBemGroupingInfo conbemgroupinginfoTool;
        private ClassColumnLine columnlineTool;
        private ClassWallLine wallLineTool;
        private ClassWall wallTool;
        private ClassIsoFooting isofootingTool;
        private ClassBeamGroupingInfo beamgroupinginfoTool;
        private ClassGirderGroupingInfo girdergroupinginfoTool;
        private ClassFootingBeamGroupingInfo footingbeamgroupinginfoTool;
        private ClassFootingGirderGroupingInfo footinggirdergroupinginfoTool;
        private ClassWallGroupingInfo wallgroupinginfoTool;
        private ClassIsoFootingGroupingInfo isofootinggroupinginfoTool;
        private ClassBraceGroupingInfo bracegroupinginfoTool;
        private ClassColumnBreakInfo columnbreakinfoTool;
        private ClassBraceBreakInfo bracebreakinfoTool;
        private ClassWallEle walleleTool;
        #endregion

        #region Steel数据
        private ClassSteelMembDrawSetting stlMembDrwSetTool;
        #endregion

        #region etc.
        private DBMS.AppDB.DataClass.Rebar.ClassContRebarBeam contrebarbeamTool;
        private DBMS.AppDB.DataClass.Rebar.ClassContRebarBeamConnect contrebarbeamconnectTool;
        #endregion

        #region 楼板
        private ClassFloorLoadBoundary floorloadboundaryTool;
        private ClassSlab slabTool;
        private ClassSlabOpening slabOpeningTool;
        private ClassSlabContour slabContourTool;
        private ClassSlabRebar slabRebarTool;
        private ClassSlabZone slabZoneTool;
        #endregion

        #region 映射类
        private int maxNodeNum;
        /// <summary>
        /// Backing field for Instance, filled on first access.
        /// </summary>
        private static DBManager instance;
        #endregion

        #region 调试监视
        /// <summary>
        /// True between SetupDebugMonitor and UnSetupDebugMonitor; it keeps the engine from being
        /// set up or torn down twice.
        /// </summary>
        private bool bSetupDebugMonitor;
        #endregion

        #region 常量与变量
        /// <summary>
        /// Holds the name as given to FileName, with a trailing ".mgd" removed but any directory
        /// part kept.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Backing field for IsDBChange, raised by the single-argument BeginTransaction.
        /// </summary>
        private bool _isDBChange;
        #endregion
        #endregion
    }
}
