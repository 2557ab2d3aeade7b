/*
 * Runs the drawing-generation command: it checks that the "MGD_DB" database exists, builds the
 * list of drawings to produce, and then either shows a drawing dialog and refreshes the drawing
 * panel trees (MIDASCAD) or writes drawings straight into an output folder (AUTOCAD). The drawing
 * list lives in ParaManager.Instance.GeneratedDwgs as two lists kept in step by index:
 * Forlders_Auto holds folder names and Dwgs_Auto holds one drawing map per folder. While the list
 * is built, members on floors that reference another floor are linked to a member on that floor.
 * Beams, braces and walls are matched by their end nodes, and columns by their column line. Shared
 * "SF" rebar is then stored for each reference member, either copied from that member or merged as
 * the larger value part by part. All list building runs inside one non-undoable database
 * transaction that opens and commits within GenerateDrawingList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

using DBMS;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass.Parameters.Enums;
using DBMS.AppDB.DataClass.Types;

using NORBEVIA.RebarList;


using NORBEVIA.CommonTool;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Menu command object whose Run is called from the menu; it has no instance state of its own
    /// beyond the check and enable flags set in the constructor.
    /// </summary>
    public class GenerateCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
    {
        /// <summary>
        /// Starts the command unchecked and enabled, so it is available from the menu as soon as it
        /// is created.
        /// </summary>
        public GenerateCommand()
        {
            _isChecked = false;
            _isEnabled = true;
        }

        /// <summary>
        /// Returns false only when the database is missing. Every other path returns true,
        /// including a cancelled dialog and a CADOption that is neither MIDASCAD nor AUTOCAD, in
        /// which case nothing is generated.
        /// </summary>
        public override bool Run()
        {
            // 데이터베이스가 없을 경우, 프로세스 종료
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            // Called before the CAD option is checked, so it runs even when neither output branch
            // is taken.
            ParaManager.Instance.SetContRebarBeamDB();

            // Inventor의 경우, DrawingForm을 띄워서 출력
            if (ParaManager.Instance.OutputOption.CADOption == OutCADOption.MIDASCAD)
            {
                // The dialog caption comes from a translation-key lookup, not from a literal
                // string.
                NewDrawingDlg dlg = new NewDrawingDlg(TC._K("GENERATING_THE_DRAWING_FOR_MID"));
                dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
                // The dialog registers with the main dialog manager under its own Name; it is
                // owned by the main form so it stays in front of it while modal.
                dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, false);
                // The drawing list is rebuilt and the trees are redecorated only on OK; a cancel
                // leaves GeneratedDwgs exactly as it was before the command ran.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    DISPLAYTYPE ePANELTYPE = PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView.ViewType;
                    // The list must be rebuilt before the two decorate calls below so that both
                    // trees are redrawn after GeneratedDwgs has been refilled.
                    GenerateDrawingList();

                    // Each decorate call is bracketed by Start/End log lines. A log that ends on a
                    // Start line shows which tree decoration did not return.
                    LogManager.Instance.LogFile.WriteLine("Start DecoratePanelTree(PANELTYPE._CAD_DWGTREE)");
                    PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePanelTree(PANELTYPE._CAD_DWGTREE);
                    LogManager.Instance.LogFile.WriteLine("End DecoratePanelTree(PANELTYPE._CAD_DWGTREE)");

                    LogManager.Instance.LogFile.WriteLine("Start DecoratePanelTree(PANELTYPE._CAD_USERDWGTREE)");
                    PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePanelTree(PANELTYPE._CAD_USERDWGTREE);
                    LogManager.Instance.LogFile.WriteLine("End DecoratePanelTree(PANELTYPE._CAD_USERDWGTREE)");
                }
            }
            // Autocad의 경우, 별도의 표시없이 출력
            else if (ParaManager.Instance.OutputOption.CADOption == OutCADOption.AUTOCAD)
            {
                // The AUTOCAD path shows no dialog: it builds the list first and then hands the
                // output folder to MakeDrawingsForTest.
                GenerateDrawingList();
                // The drawing form is created and kept hidden for the whole export, and it is
                // closed only after makeDrawings.Run returns.
                AutoDrawingForm frmAutoDrawing = new AutoDrawingForm(PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr);
                frmAutoDrawing.Hide();
                AutoDrawingArea autoDrawingArea = frmAutoDrawing.DrawArea;
                string strFolder = ParaManager.Instance.OutputOption.Folder;
                // Fallback folder: when the configured folder is empty or does not exist,
                // "\DrawingShopDrawings" is appended to it and created. For example, a missing
                // "D:\Out" becomes "D:\Out\DrawingShopDrawings". Directory.CreateDirectory also
                // creates any missing parent directories.
                if (strFolder.Length < 1 || !Directory.Exists(strFolder))
                {
                    strFolder = ParaManager.Instance.OutputOption.Folder;
                    strFolder += "\\DrawingShopDrawings";
                    Directory.CreateDirectory(strFolder);
                }

                // Guarantees a trailing backslash so the callee can append file names directly.
                // For example, "D:\Out\Sub" becomes "D:\Out\Sub\", while "D:\Out\" is left
                // unchanged.
                if (strFolder.LastIndexOf("\\") != strFolder.Length - 1)
                    strFolder += "\\";

                MakeDrawingsForTest makeDrawings = new MakeDrawingsForTest();
                makeDrawings.Run(strFolder);
                frmAutoDrawing.Close();
            }

            return true;
        }

        /// <summary>
		/// 내보낼 Drawing의 목록을 만드는 메서드
		/// Model Data와 MenuGRC를 참조한다.
		/// </summary>
		public static void GenerateDrawingList()
        {
            // The transaction is opened here and committed only at the end of the method, so every
            // step below, including the similar-floor linking, runs inside it.
            DBManager.Instance.BeginTransaction("GenerateDrawingList", TRTYPE.D_TR_TYPE_NOTUNDOREDO);

            string strFolderName = string.Empty;
            DwgItemStruc dwgItemStruc = null;

            T_DwgItemStruc_Map dwgItemMap = null;

            // Both lists are cleared together so repeated runs do not pile up folders. Every Add
            // below is made in pairs, one to each list, which keeps folder index i matched to
            // drawing map i; six pairs are added on every call.
            ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Clear();
            ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Clear();

            // General Note도 Option의 CAD에 관계없이 일단 만들어둔다.
            strFolderName = TC._K("GERNARAL_NOTE_DRAWING");
            // The general-note folder is always added with an empty drawing map, whatever the CAD
            // option is.
            dwgItemMap = new T_DwgItemStruc_Map();
            ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Add(strFolderName);
            ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Add(dwgItemMap);

            strFolderName = TC._K("FLOOR_DRAWINGS");
            dwgItemMap = new T_DwgItemStruc_Map();
            // Only floors ticked in the output options get a floor drawing. Each entry is keyed by
            // its tree name and carries the floor's ID in ID1.
            foreach (OutItemStruc oFlrStruc in ParaManager.Instance.OutputOption.OutFloors)
                if (oFlrStruc.Checked)
                {
                    dwgItemStruc = new DwgItemStruc();

                    dwgItemStruc.ID1 = oFlrStruc.ID;
                    dwgItemStruc.NameInTree = oFlrStruc.NameInTree;

                    dwgItemMap.Add(dwgItemStruc.NameInTree, dwgItemStruc);
                }

            ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Add(strFolderName);
            ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Add(dwgItemMap);

            strFolderName = TC._K("SECTION_DRAWINGS");
            dwgItemMap = new T_DwgItemStruc_Map();
            // Section drawings follow the same pattern as floor drawings: one entry per checked
            // axis, keyed by tree name, with the axis ID in ID1.
            foreach (OutItemStruc oAxStruc in ParaManager.Instance.OutputOption.OutAxises)
                if (oAxStruc.Checked)
                {
                    dwgItemStruc = new DwgItemStruc();

                    dwgItemStruc.ID1 = oAxStruc.ID;
                    dwgItemStruc.NameInTree = oAxStruc.NameInTree;

                    dwgItemMap.Add(dwgItemStruc.NameInTree, dwgItemStruc);
                }

            ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Add(strFolderName);
            ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Add(dwgItemMap);

            #region " Generate references between the Floors "
            // Member references and shared rebar are built here, after the floor and section lists
            // and before the rebar-list pages are collected, and still inside the open
            // transaction.
            GenerateSimilarFloor();
            #endregion " Generate references between the Floors "

            strFolderName = TC._K("REBARLIST_DRAWINGS");
            dwgItemMap = new T_DwgItemStruc_Map();

            // For normal files
            {
                // Normal pages are gathered into a temporary map by seven paging calls in a fixed
                // order: footing girder-beams, girders, beams, columns, walls, footings and
                // braces.
                T_DwgItemStruc_Map currDwgItemMap = new T_DwgItemStruc_Map();
                RetrieveData.Instance.PageAllFootingGdBm(ref currDwgItemMap);
                RetrieveData.Instance.PageAllGirders(ref currDwgItemMap);
                RetrieveData.Instance.PageAllBeams(ref currDwgItemMap);
                RetrieveData.Instance.PageAllCols(ref currDwgItemMap);
                RetrieveData.Instance.PageAllWalls(ref currDwgItemMap);
                RetrieveData.Instance.PageAllFootings(ref currDwgItemMap);
                RetrieveData.Instance.PageAllBraces(ref currDwgItemMap);

                // For lateral files
                {
                    // Lateral pages are collected into their own map and then merged into the
                    // normal map key by key, so each lateral key must differ from the normal keys
                    // already present.
                    T_DwgItemStruc_Map currDwgItemMapLateral = new T_DwgItemStruc_Map();
                    RetrieveData.Instance.PageAllFootingGdBmLateral(ref currDwgItemMapLateral);
                    RetrieveData.Instance.PageAllGirdersLateral(ref currDwgItemMapLateral);
                    RetrieveData.Instance.PageAllBeamsLateral(ref currDwgItemMapLateral);

                    foreach (string key in currDwgItemMapLateral.Keys)
                    {
                        currDwgItemMap.Add(key, currDwgItemMapLateral[key]);
                    }
                }
                

                // 내부도면에서는 도면명을 ID1(키값)으로 사용하므로,
                // nameInTree 정보도 가지도록 한다.
                foreach (string key in currDwgItemMap.Keys)
                {
                    // Each entry is rebuilt with only ID1, ID2 and NameInTree and re-keyed by
                    // NameInTree, whatever key the paging call used.
                    DwgItemStruc currDwgItemStruc = currDwgItemMap[key];
                    dwgItemStruc = new DwgItemStruc();

                    dwgItemStruc.ID1 = currDwgItemStruc.ID1;
                    dwgItemStruc.ID2 = currDwgItemStruc.ID2;

                    dwgItemStruc.NameInTree = currDwgItemStruc.NameInTree;

                    dwgItemMap.Add(dwgItemStruc.NameInTree, dwgItemStruc);
                }

                ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Add(strFolderName);
                ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Add(dwgItemMap);
            }
            // COLLONGSECT
            {
                strFolderName = TC._K("COLLONGSECT_DRAWINGS");
                dwgItemMap = new T_DwgItemStruc_Map();

                T_Key_List listAllMemKeys = new T_Key_List();
                DBManager.Instance.GetColumnAllKeys(ref listAllMemKeys);
                foreach (int iKey in listAllMemKeys)
                {
                    Column col = new Column();
                    DBManager.Instance.GetColumn(iKey, ref col);
                }
                // 내부도면에서는 도면명을 ID1(키값)으로 사용하므로,
                // nameInTree 정보도 가지도록 한다.
                {
                    // There is one candidate drawing per column line; ID1 holds the column line
                    // key and the tree name comes from GenerateColLineName.
                    T_Key_List listAllColLineKeys = new T_Key_List();
                    DBManager.Instance.GetColumnLineAllKeys(ref listAllColLineKeys);
                    foreach (int iKey in listAllColLineKeys)
                    {
                        dwgItemStruc = new DwgItemStruc();
                        dwgItemStruc.ID1 = iKey;
                        dwgItemStruc.NameInTree = GenerateColLineName(iKey);

                        #region 철골(C) 또는 철골철근콘크리트(SRC) 기둥 포함 여부 확인
                        // A column line is added only if at least one of its columns has material
                        // type "C" or "SRC". The loop stops at the first such column. A line whose
                        // lookup fails, or whose columns are all of other material types, gets no
                        // drawing.
                        bool bIsColLineSection = true;
                        ColumnLine colLine = null;
                        if (DBManager.Instance.GetColumnLine(iKey, ref colLine))
                        {
                            foreach (int colKey in colLine.ColumnKeyList)
                            {
                                Column col = null;
                                if (DBManager.Instance.GetColumn(colKey, ref col))
                                {
                                    DBMS.AppDB.DataClass.Model.Material mat = null;
                                    if (DBManager.Instance.GetMaterial(col.MatID, ref mat))
                                    {
                                        if (mat.Type == "C" || mat.Type == "SRC")
                                        {
                                            bIsColLineSection = false;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!bIsColLineSection)
                                dwgItemMap.Add(dwgItemStruc.NameInTree, dwgItemStruc);
                        }
                        #endregion
                    }


                    // The folder is added even when no column line qualified, in which case it
                    // carries an empty map.
                    ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Add(strFolderName);
                    ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Add(dwgItemMap);
                }
            }

            // Slab Rebar
            {
                // Slab rebar drawings are made one per floor that holds at least one slab zone,
                // not one per slab zone.
                strFolderName = TC._K("SLABREBAR_DRAWINGS");

                T_Key_List tukiSlabs = new T_Key_List();
                DBManager.Instance.GetSlabZoneAllKeys(ref tukiSlabs);

                // Floor keys are derived from the slab zone unique IDs, de-duplicated and sorted
                // ascending. For example, zones whose IDs map to floors 3, 1 and 3 give the list
                // [1, 3].
                List<int> iFloorCollection = new List<int>();
                int iFloorKey;
                foreach (int tuki in tukiSlabs)
                {
                    iFloorKey = Const.GetFloorFromUniqueID(tuki);
                    if (!iFloorCollection.Contains(iFloorKey))
                        iFloorCollection.Add(iFloorKey);
                }
                iFloorCollection.Sort();

                dwgItemMap = new T_DwgItemStruc_Map();
                foreach (int floorKey in iFloorCollection)
                {
                    Floor flr = null;
                    // Floors whose lookup fails are skipped silently.
                    if (DBManager.Instance.GetFloor(floorKey, ref flr))
                    {
                        dwgItemStruc = new DwgItemStruc();

                        dwgItemStruc.ID1 = floorKey;
                        // For example, a floor named "2F" gives the tree name "2F Slab Rebar".
                        dwgItemStruc.NameInTree = string.Format("{0} Slab Rebar", flr.Name);

                        dwgItemMap.Add(dwgItemStruc.NameInTree, dwgItemStruc);
                    }
                }

                ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Add(strFolderName);
                ParaManager.Instance.GeneratedDwgs.Dwgs_Auto.Add(dwgItemMap);
            }

            // Commits everything done since BeginTransaction, including the reference keys and SF
            // rebar written by GenerateSimilarFloor.
            DBManager.Instance.CommitTransaction();
        }

        /// <summary>
        /// Builds a tree name from the column line name and the sorted names of every axis whose
        /// node list contains the column line's node, joined with " - ". For example, line "C1" on
        /// axes "Y1" and "X2" gives "C1 ( X2 - Y1 )". With no named axis the result is "C1 (  )".
        /// </summary>
        private static string GenerateColLineName(int iColLineKey)
        {
            string nameInTree = string.Empty;

            ColumnLine colLine = null;
            DBManager.Instance.GetColumnLine(iColLineKey, ref colLine);

            T_Key_List listAllAxisKeys = new T_Key_List();
            // Every axis in the database is scanned for each column line, and axes with an empty
            // name are ignored.
            DBManager.Instance.GetAxisAllKeys(ref listAllAxisKeys);

            List<string> strAxisNames = new List<string>();
            foreach (int iAxisKey in listAllAxisKeys)
            {
                Axis axis = null;
                DBManager.Instance.GetAxis(iAxisKey, ref axis);

                if (axis.NodeIDs.Contains(colLine.NodeID))
                    if (axis.Name.Length > 0)
                        strAxisNames.Add(axis.Name);
            }

            // Sorting makes the name the same however the axes are stored. List.Sort uses the
            // default string comparer.
            strAxisNames.Sort();

            int iIndex;
            // The first name starts the string and each later name is appended after " - ".
            for (iIndex = 0 ; iIndex < strAxisNames.Count ; iIndex++)
            {
                if (nameInTree.Length == 0)
                    nameInTree = strAxisNames[iIndex];
                else
                    nameInTree = string.Format("{0} - {1}", nameInTree, strAxisNames[iIndex]);
            }
            nameInTree = string.Format("{0} ( {1} )", colLine.Name, nameInTree);

            return nameInTree;
        }

        #region " Generate references between the Floors "
        /// <summary>
        /// RebarList 해당 명령어가 실행되기 바로 직전에 실행되어 
        /// Member간 References을 Generate하는 메서드
        /// Similar Floor에 대한 정보, 추가 철근 소요량을 재검토
        /// </summary>
        private static void GenerateSimilarFloor()
        {
            // In max mode all four SF rebar tables are emptied first, so the maxima are rebuilt
            // from scratch on each run and a smaller value never survives from an earlier run. In
            // copy mode the tables are not cleared here.
            if (ParaManager.Instance.IsMaxRebarSimilarFloor)
            {
                DBManager.Instance.DelSFBeamRebarAll();
                DBManager.Instance.DelSFColumnRebarAll();
                DBManager.Instance.DelSFBraceRebarAll();
                DBManager.Instance.DelSFWallRebarAll();
            }

            T_Key_List tukiFloors = new T_Key_List();
            // Inverts each floor's reference fields into maps from reference floor to the floors
            // that use it. For example, floors 1, 2 and 3 with ReferenceBeamFloorKey 1, 1 and 3
            // give {1: [1, 2], 3: [3]}. A floor that references itself appears in its own list,
            // and that is what lets copy mode match a member to itself.
            DBManager.Instance.GetFloorAllKeys(ref tukiFloors);

            Floor flr = null;
            Dictionary<int, T_Key_List> dicRefBeamFloors = new Dictionary<int, T_Key_List>();
            Dictionary<int, T_Key_List> dicRefColumnFloors = new Dictionary<int, T_Key_List>();
            Dictionary<int, T_Key_List> dicRefBraceFloors = new Dictionary<int, T_Key_List>();
            Dictionary<int, T_Key_List> dicRefWallFloors = new Dictionary<int, T_Key_List>();
            foreach (int tukiFlr in tukiFloors)
            {
                if (DBManager.Instance.GetFloor(tukiFlr, ref flr))
                {
                    StoreRefFloorsMap(tukiFlr, flr.ReferenceBeamFloorKey, ref dicRefBeamFloors);
                    StoreRefFloorsMap(tukiFlr, flr.ReferenceColumnFloorKey, ref dicRefColumnFloors);
                    StoreRefFloorsMap(tukiFlr, flr.ReferenceBraceFloorKey, ref dicRefBraceFloors);
                    StoreRefFloorsMap(tukiFlr, flr.ReferenceWallFloorKey, ref dicRefWallFloors);
                }
            }

            // The four member types are processed independently, each with its own reference map.
            SetReferenceBeamMemKey(dicRefBeamFloors);
            SetReferenceColumnMemKey(dicRefColumnFloors);
            SetReferenceBraceMemKey(dicRefBraceFloors);
            SetReferenceWallMemKey(dicRefWallFloors);
        }

        /// <summary>
        /// For each reference floor, indexes its beam spans by "NodeIDL/NodeIDR" and then matches
        /// spans on the floors that reference it. If two spans share a node pair, the first one in
        /// BemSpanKeys wins.
        /// </summary>
        private static void SetReferenceBeamMemKey(Dictionary<int, T_Key_List> dicRefBeamFloors)
        {
            Floor flr = null;
            Dictionary<string, int> dicNodeMembers = new Dictionary<string, int>();
            foreach (int flrKey in dicRefBeamFloors.Keys)
            {
                if (DBManager.Instance.GetFloor(flrKey, ref flr))
                {
                    // One dictionary is reused for every floor and cleared each time, so node keys
                    // from one floor never match spans of another reference floor.
                    dicNodeMembers.Clear();

                    BemSpan bemSpan = null;
                    string nodeKeys;
                    foreach (int memKey in flr.BemSpanKeys)
                    {
                        if (DBManager.Instance.GetBemSpan(memKey, ref bemSpan))
                        {
                            // The key depends on direction: a span from node 10 to 20 gives
                            // "10/20" and does not match a span stored as "20/10".
                            nodeKeys = string.Format("{0}/{1}", bemSpan.NodeIDL, bemSpan.NodeIDR);
                            if (!dicNodeMembers.ContainsKey(nodeKeys))
                                dicNodeMembers.Add(nodeKeys, memKey);
                        }
                    }

                    MakeReferenceBeamMembKey(flrKey, dicRefBeamFloors, dicNodeMembers);
                }
            }
        }

        /// <summary>
        /// Every span on a referencing floor whose node key appears on the reference floor gets
        /// that reference span's key. In max mode every matched span is merged into the shared
        /// rebar. In copy mode only the reference span itself (memKey equal to the reference key)
        /// is copied, which happens only when the reference floor is in its own list.
        /// </summary>
        private static void MakeReferenceBeamMembKey(int refFloorKey, Dictionary<int, T_Key_List> dicRefBeamFloors, Dictionary<string, int> dicNodeMembers)
        {
            Floor flr = null;

            BemSpan bemSpan = null;

            int iReferenceMembKey = 0;

            // 현재는 동일 층만 지원하고 있지만, dicRefBeamFloors를 도입해 다층 참조도 지원할 수 있게 한다.
            T_Key_List tukiRefFloors = dicRefBeamFloors[refFloorKey];

            string nodeKeys;
            foreach (int tukiRefFlr in tukiRefFloors)
            {
                if (DBManager.Instance.GetFloor(tukiRefFlr, ref flr))
                {
                    foreach (int memKey in flr.BemSpanKeys)
                    {
                        if (DBManager.Instance.GetBemSpan(memKey, ref bemSpan))
                        {
                            nodeKeys = string.Format("{0}/{1}", bemSpan.NodeIDL, bemSpan.NodeIDR);
                            if (dicNodeMembers.TryGetValue(nodeKeys, out iReferenceMembKey))
                            {
                                // The link is set on the span object returned by GetBemSpan.
                                bemSpan.ReferenceMembKey = iReferenceMembKey;

                                if (ParaManager.Instance.IsMaxRebarSimilarFloor)
                                    CalcMaxBeamRebar(iReferenceMembKey, memKey);
                                else if (memKey == iReferenceMembKey)
                                {
                                    BeamRebar beamRebar = null;
                                    DBManager.Instance.GetBeamRebar(memKey, ref beamRebar);
                                    // The shared record is built from the span's left, center and
                                    // right section bars and its IsGeneralBeam flag, and stored
                                    // under the span's own key.
                                    BeamRebar referenceBeamRebar = new BeamRebar(beamRebar.SecBar_Left, beamRebar.SecBar_Center, beamRebar.SecBar_Right, beamRebar.IsGeneralBeam);
                                    DBManager.Instance.AddSFBeamRebar(memKey, referenceBeamRebar);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If a shared record exists, each of its left, center and right sections is raised in
        /// place toward this beam's values. If none exists yet, this beam's rebar seeds it. A beam
        /// with no rebar changes nothing.
        /// </summary>
        private static void CalcMaxBeamRebar(int referenceMembKey, int beamKey)
        {
            BeamRebar refBeamRebar = null;
            BeamRebar beamRebar = null;

            DBManager.Instance.GetSFBeamRebar(referenceMembKey, ref refBeamRebar);
            DBManager.Instance.GetBeamRebar(beamKey, ref beamRebar);

            BeamRebar newRefBeamRebar = null;
            if (refBeamRebar != null)
            {
                if (beamRebar != null)
                {
                    // The merge writes into the section objects of refBeamRebar, and no Add call
                    // follows on this path.
                    SetMaxBeamPartialRebar(beamRebar.SecBar_Left, refBeamRebar.SecBar_Left);
                    SetMaxBeamPartialRebar(beamRebar.SecBar_Center, refBeamRebar.SecBar_Center);
                    SetMaxBeamPartialRebar(beamRebar.SecBar_Right, refBeamRebar.SecBar_Right);
                }
            }
            else
            {
                if (beamRebar != null)
                {
                    newRefBeamRebar = new BeamRebar(beamRebar.SecBar_Left, beamRebar.SecBar_Center, beamRebar.SecBar_Right, beamRebar.IsGeneralBeam);
                    DBManager.Instance.AddSFBeamRebar(referenceMembKey, newRefBeamRebar);
                }
            }
        }

        /// <summary>
        /// Compares four bar groups independently: top, bottom, stirrup and torsion, where torsion
        /// area drives SetSideBar. A group is copied only when this section's area is strictly
        /// larger. For example, top 1500 against 1200 copies the top bars, while bottom 800 against
        /// 800 keeps the reference's bottom bars.
        /// </summary>
        private static void SetMaxBeamPartialRebar(BemSecRebar secRebar, BemSecRebar refSecRebar)
        {
            if (secRebar.GetTopBarTotalArea() > refSecRebar.GetTopBarTotalArea())
                refSecRebar.SetTopRebar(secRebar);
            if (secRebar.GetBotBarTotalArea() > refSecRebar.GetBotBarTotalArea())
                refSecRebar.SetBottomRebar(secRebar);
            if (secRebar.GetStirrupTotalArea() > refSecRebar.GetStirrupTotalArea())
                refSecRebar.SetStirrup(secRebar);
            if (secRebar.GetTorsionTotalArea() > refSecRebar.GetTorsionTotalArea())
                refSecRebar.SetSideBar(secRebar);
        }

        /// <summary>
        /// Maps each column key to the full key list of its column line. Dictionary.Add throws if a
        /// column appears in two column lines, so each column may belong to at most one line.
        /// </summary>
        private static void SetReferenceColumnMemKey(Dictionary<int, T_Key_List> dicRefColumnFloors)
        {
            T_Key_List tukiAllColLines = new T_Key_List();
            DBManager.Instance.GetColumnLineAllKeys(ref tukiAllColLines);

            Dictionary<int, T_Key_List> dicColumnLineList = new Dictionary<int, T_Key_List>();

            ColumnLine colLine = null;
            T_Key_List tukiAllCols;
            foreach (int tukiColLine in tukiAllColLines)
            {
                DBManager.Instance.GetColumnLine(tukiColLine, ref colLine);
                tukiAllCols = colLine.ColumnKeyList;

                foreach (int tukiCol in colLine.ColumnKeyList)
                    dicColumnLineList.Add(tukiCol, tukiAllCols);
            }

            Floor flr = null;
            // For each reference floor, its columns are paired with the list of floors that
            // reference it.
            foreach (int flrKey in dicRefColumnFloors.Keys)
            {
                T_Key_List tukiRefFloors = dicRefColumnFloors[flrKey];

                if (DBManager.Instance.GetFloor(flrKey, ref flr))
                    MakeReferenceColumnMembKey(
                        dicColumnLineList,
                        flr.ColumnKeys,
                        tukiRefFloors);
            }
        }

        /// <summary>
        /// For each column on the reference floor, finds the column in the same column line on each
        /// referencing floor, using the floor encoded in its unique ID, and links it to the
        /// reference column. The dictionary indexer throws if a reference column is in no column
        /// line.
        /// </summary>
        private static void MakeReferenceColumnMembKey(Dictionary<int, T_Key_List> dicColumnLineList, T_Key_List refColumnKeys, T_Key_List floorKeys)
        {
            Column refCol = null;

            foreach (int refColKey in refColumnKeys)
            {
                T_Key_List targetColLine = dicColumnLineList[refColKey];

                foreach (int iOtherFlr in floorKeys)
                {
                    foreach (int iOtherKey in targetColLine)
                    {
                        // Matching is by floor rather than by node. For example, reference column
                        // 1001 on floor 1, in a line that also holds a column on floor 2, links
                        // that floor-2 column to 1001.
                        int iKeyFloor = Const.GetFloorFromUniqueID(iOtherKey);

                        if (iOtherFlr == iKeyFloor)
                        {
                            DBManager.Instance.GetColumn(iOtherKey, ref refCol);
                            // The link is set on the column object returned by GetColumn.
                            refCol.ReferenceMembKey = refColKey;

                            if (ParaManager.Instance.IsMaxRebarSimilarFloor)
                            {
                                CalcMaxColumnRebar(refColKey, iOtherKey);
                            }
                            else if (iOtherKey == refColKey)
                            {
                                ColumnRebar colRebar = null;
                                DBManager.Instance.GetColumnRebar(iOtherKey, ref colRebar);
                                    
                                ColumnRebar referenceColRebar = new ColumnRebar(colRebar.SecBar);
                                DBManager.Instance.AddSFColumnRebar(refColKey, referenceColRebar);
                            }
                            // Only the first column of the line found on a given floor is linked;
                            // any other column of that line on the same floor is skipped.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// If the shared record exists, the longitudinal bars come from whichever section MoreThan
        /// picks. Each hoop zone (general, joint, end I, end J) is then taken from this column when
        /// its area is strictly larger; otherwise the zone is taken from the shared record.
        /// A column with no rebar changes nothing.
        /// </summary>
        private static void CalcMaxColumnRebar(int refColKey, int key)
        {
            ColumnRebar colRebar = null;
            DBManager.Instance.GetColumnRebar(key, ref colRebar);

            ColumnRebar refColRebar = null;
            ColumnRebar maxColRebar = null;
            if (colRebar != null)
            {
                if (DBManager.Instance.GetSFColumnRebar(refColKey, ref refColRebar))
                {
                    // MoreThan decides which whole section supplies the longitudinal bars. The
                    // four hoop zones below are then overwritten zone by zone.
                    if (colRebar.SecBar.MoreThan(refColRebar.SecBar))
                        maxColRebar = new ColumnRebar(colRebar.SecBar);
                    else
                        maxColRebar = new ColumnRebar(refColRebar.SecBar);

                    // The comparison is strict, so on equal areas the shared record's hoops are
                    // kept.
                    if (refColRebar.SecBar.HoopBar.GetHoopArea() < colRebar.SecBar.HoopBar.GetHoopArea())
                        colRebar.SecBar.HoopBar.GetHoopStruc(ref maxColRebar.SecBar.HoopBar);
                    else
                        refColRebar.SecBar.HoopBar.GetHoopStruc(ref maxColRebar.SecBar.HoopBar);

                    if (refColRebar.SecBar.HoopBar.GetHoopArea_Jnt() < colRebar.SecBar.HoopBar.GetHoopArea_Jnt())
                        colRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref maxColRebar.SecBar.HoopBar);
                    else
                        refColRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref maxColRebar.SecBar.HoopBar);

                    if (refColRebar.SecBar.HoopBar.GetHoopArea_EndI() < colRebar.SecBar.HoopBar.GetHoopArea_EndI())
                        colRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref maxColRebar.SecBar.HoopBar);
                    else
                        refColRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref maxColRebar.SecBar.HoopBar);

                    if (refColRebar.SecBar.HoopBar.GetHoopArea_EndJ() < colRebar.SecBar.HoopBar.GetHoopArea_EndJ())
                        colRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref maxColRebar.SecBar.HoopBar);
                    else
                        refColRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref maxColRebar.SecBar.HoopBar);

                    // A new object is built and passed to AddSFColumnRebar on each merge, unlike
                    // the beam merge, which edits the shared sections in place.
                    DBManager.Instance.AddSFColumnRebar(refColKey, maxColRebar);
                }
                else
                {
                    maxColRebar = new ColumnRebar(colRebar.SecBar);
                    DBManager.Instance.AddSFColumnRebar(refColKey, maxColRebar);
                }
            }
        }

        /// <summary>
        /// Works like the beam linking, but the node key is made independent of direction by
        /// putting the end with the higher Z first. Both the indexing and the matching are done in
        /// this one method.
        /// </summary>
        private static void SetReferenceBraceMemKey(Dictionary<int, T_Key_List> dicRefBraceFloors)
        {
            Floor flr = null;
            Dictionary<string, int> dicNodeMembers = new Dictionary<string, int>();
            foreach (int flrKey in dicRefBraceFloors.Keys)
            {
                if (DBManager.Instance.GetFloor(flrKey, ref flr))
                {
                    dicNodeMembers.Clear();

                    Brace brace = null;
                    
                    bool bIsNodeLZIsBigger;
                    string nodeKeys;

                    foreach (int braceKey in flr.BraceKeys)
                    {
                        if (DBManager.Instance.GetBrace(braceKey, ref brace))
                        {
                            // For example, a brace with NodeIDL 5 at Z 3000 and NodeIDR 9 at Z 0
                            // gives "5/9", and the same brace stored the other way round also
                            // gives "5/9". When both ends have the same Z, the key is
                            // "NodeIDR/NodeIDL" and so depends on direction.
                            bIsNodeLZIsBigger = (brace.NodeLZ > brace.NodeRZ);
                            nodeKeys = (bIsNodeLZIsBigger) ? string.Format("{0}/{1}", brace.NodeIDL, brace.NodeIDR) : string.Format("{0}/{1}", brace.NodeIDR, brace.NodeIDL);
                            if (!dicNodeMembers.ContainsKey(nodeKeys))
                                dicNodeMembers.Add(nodeKeys, braceKey);
                        }
                    }

                    int refMembKey = 0;
                    // flr is reused here for the referencing floors. The index in dicNodeMembers
                    // was built before this loop, so the reuse does not affect the matching.
                    T_Key_List tukiRefFloors = dicRefBraceFloors[flrKey];
                    foreach (int tukiRefFlr in tukiRefFloors)
                    {
                        if (DBManager.Instance.GetFloor(tukiRefFlr, ref flr))
                        {
                            foreach (int braceKey in flr.BraceKeys)
                            {
                                if (DBManager.Instance.GetBrace(braceKey, ref brace))
                                {
                                    bIsNodeLZIsBigger = (brace.NodeLZ > brace.NodeRZ);
                                    nodeKeys = (bIsNodeLZIsBigger) ? string.Format("{0}/{1}", brace.NodeIDL, brace.NodeIDR) : string.Format("{0}/{1}", brace.NodeIDR, brace.NodeIDL);
                                    if (dicNodeMembers.TryGetValue(nodeKeys, out refMembKey))
                                    {
                                        // The link is set on the brace object returned by
                                        // GetBrace.
                                        brace.ReferenceMembKey = refMembKey;

                                        if (ParaManager.Instance.IsMaxRebarSimilarFloor)
                                            CalcMaxBraceRebar(refMembKey, braceKey);
                                        else if (braceKey == refMembKey)
                                        {
                                            BraceRebar braceRebar = null;
                                            // Copy mode stores only the reference brace's own
                                            // section under its key, as with beams and columns.
                                            DBManager.Instance.GetBraceRebar(braceKey, ref braceRebar);
                                                
                                            BraceRebar referenceBraceRebar = new BraceRebar(braceRebar.SecBar);
                                            DBManager.Instance.AddSFBraceRebar(refMembKey, referenceBraceRebar);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same merge rule as columns: MoreThan picks the longitudinal section, and each hoop zone
        /// takes the strictly larger area. The result is added under the reference key, and a brace
        /// with no rebar changes nothing.
        /// </summary>
        private static void CalcMaxBraceRebar(int refMembKey, int braceKey)
        {
            BraceRebar braceRebar = null;
            DBManager.Instance.GetBraceRebar(braceKey, ref braceRebar);

            BraceRebar refBraceRebar = null;
            BraceRebar maxBraceRebar = null;
            if (braceRebar != null)
            {
                if (DBManager.Instance.GetSFBraceRebar(refMembKey, ref refBraceRebar))
                {
                    if (braceRebar.SecBar.MoreThan(refBraceRebar.SecBar))
                        maxBraceRebar = new BraceRebar(braceRebar.SecBar);
                    else
                        maxBraceRebar = new BraceRebar(refBraceRebar.SecBar);

                    if (refBraceRebar.SecBar.HoopBar.GetHoopArea() < braceRebar.SecBar.HoopBar.GetHoopArea())
                        braceRebar.SecBar.HoopBar.GetHoopStruc(ref maxBraceRebar.SecBar.HoopBar);
                    else
                        refBraceRebar.SecBar.HoopBar.GetHoopStruc(ref maxBraceRebar.SecBar.HoopBar);

                    if (refBraceRebar.SecBar.HoopBar.GetHoopArea_Jnt() < braceRebar.SecBar.HoopBar.GetHoopArea_Jnt())
                        braceRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref maxBraceRebar.SecBar.HoopBar);
                    else
                        refBraceRebar.SecBar.HoopBar.GetHoopStruc_Jnt(ref maxBraceRebar.SecBar.HoopBar);

                    if (refBraceRebar.SecBar.HoopBar.GetHoopArea_EndI() < braceRebar.SecBar.HoopBar.GetHoopArea_EndI())
                        braceRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref maxBraceRebar.SecBar.HoopBar);
                    else
                        refBraceRebar.SecBar.HoopBar.GetHoopStruc_EndI(ref maxBraceRebar.SecBar.HoopBar);

                    if (refBraceRebar.SecBar.HoopBar.GetHoopArea_EndJ() < braceRebar.SecBar.HoopBar.GetHoopArea_EndJ())
                        braceRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref maxBraceRebar.SecBar.HoopBar);
                    else
                        refBraceRebar.SecBar.HoopBar.GetHoopStruc_EndJ(ref maxBraceRebar.SecBar.HoopBar);

                    DBManager.Instance.AddSFBraceRebar(refMembKey, maxBraceRebar);
                }
                else
                {
                    maxBraceRebar = new BraceRebar(braceRebar.SecBar);
                    DBManager.Instance.AddSFBraceRebar(refMembKey, maxBraceRebar);
                }
            }
        }

        /// <summary>
        /// Works like the beam linking, with walls keyed by "NodeIDL/NodeIDR" in their stored
        /// direction; the first wall per node pair on the reference floor wins.
        /// </summary>
        private static void SetReferenceWallMemKey(Dictionary<int, T_Key_List> dicRefWallFloors)
        {
            Floor flr = null;
            Dictionary<string, int> dicNodeMembers = new Dictionary<string, int>();
            foreach (int flrKey in dicRefWallFloors.Keys)
            {
                if (DBManager.Instance.GetFloor(flrKey, ref flr))
                {
                    dicNodeMembers.Clear();

                    Wall wall = null;
                    string nodeKeys;
                    foreach (int wallKey in flr.WallKeys)
                    {
                        if (DBManager.Instance.GetWall(wallKey, ref wall))
                        {
                            // The key depends on direction: a wall from node 3 to 7 does not match
                            // one stored from 7 to 3.
                            nodeKeys = string.Format("{0}/{1}", wall.NodeIDL, wall.NodeIDR);
                            if (!dicNodeMembers.ContainsKey(nodeKeys))
                                dicNodeMembers.Add(nodeKeys, wallKey);
                        }
                    }

                    int refMembKey = 0;
                    T_Key_List tukiRefFloors = dicRefWallFloors[flrKey];
                    foreach (int tukiRefFlr in tukiRefFloors)
                    {
                        if (DBManager.Instance.GetFloor(tukiRefFlr, ref flr))
                        {
                            foreach (int wallKey in flr.WallKeys)
                            {
                                if (DBManager.Instance.GetWall(wallKey, ref wall))
                                {
                                    nodeKeys = string.Format("{0}/{1}", wall.NodeIDL, wall.NodeIDR);
                                    if (dicNodeMembers.TryGetValue(nodeKeys, out refMembKey))
                                    {
                                        // The link is set on the wall object returned by GetWall.
                                        wall.ReferenceMembKey = refMembKey;

                                        if (ParaManager.Instance.IsMaxRebarSimilarFloor)
                                            CalcMaxWallRebar(refMembKey, wallKey);
                                        else if (wallKey == refMembKey)
                                        {
                                            WallRebar wallRebar = null;
                                            DBManager.Instance.GetWallRebar(wallKey, ref wallRebar);

                                            // Copy mode stores the reference wall's own rebar
                                            // under its own key.
                                            WallRebar referenceWallRebar = new WallRebar(wallRebar);
                                            DBManager.Instance.AddSFWallRebar(refMembKey, referenceWallRebar);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When both records exist, this method changes the fields of the object returned by
        /// GetSFWallRebar and makes no Add call. When only this wall has rebar, it seeds the shared
        /// record. When this wall has none, nothing changes.
        /// </summary>
        private static void CalcMaxWallRebar(int refWallKey, int wallKey)
        {
            WallRebar refWallRebar = null;
            WallRebar wallRebar = null;

            DBManager.Instance.GetSFWallRebar(refWallKey, ref refWallRebar);
            DBManager.Instance.GetWallRebar(wallKey, ref wallRebar);

            WallRebar maxWallRebar = null;
            if (refWallRebar != null && wallRebar != null)
            {
                // 수직/수평근 중 철근 단면적이 큰 부재 단면으로 배근
                if (wallRebar != null && wallRebar.MoreThan(refWallRebar))
                {
                    // The diameters and spacings in both directions are copied as one set when
                    // MoreThan holds, so horizontal and vertical values are never mixed from two
                    // walls.
                    refWallRebar.Dia_H = wallRebar.Dia_H;
                    refWallRebar.Dia_V = wallRebar.Dia_V;
                    refWallRebar.Space_H = wallRebar.Space_H;
                    refWallRebar.Space_V = wallRebar.Space_V;
                }
                // End-part reinforcement is replaced by a new RebarStruc only when its area is
                // strictly larger.
                if (wallRebar.ReinforceBarOfEndPart.GetArea() > refWallRebar.ReinforceBarOfEndPart.GetArea())
                    refWallRebar.ReinforceBarOfEndPart = new RebarStruc(wallRebar.ReinforceBarOfEndPart);
                // 개구부에 대한 사항(Offical Rebar List에서 정의한 내용으로 적용)
                if (wallRebar.OpeningRebar)
                { // 개구부 보강 철근 중 철근 단면적이 큰 부재 단면으로 배근
                    // When both walls have opening rebar, the H, S and V bars are compared
                    // independently, and each is replaced only when strictly larger.
                    if (refWallRebar.OpeningRebar)
                    {
                        if (wallRebar.OpeningRebar_H.GetArea() > refWallRebar.OpeningRebar_H.GetArea())
                            refWallRebar.OpeningRebar_H = new RebarStruc(wallRebar.OpeningRebar_H);
                        if (wallRebar.OpeningRebar_S.GetArea() > refWallRebar.OpeningRebar_S.GetArea())
                            refWallRebar.OpeningRebar_S = new RebarStruc(wallRebar.OpeningRebar_S);
                        if (wallRebar.OpeningRebar_V.GetArea() > refWallRebar.OpeningRebar_V.GetArea())
                            refWallRebar.OpeningRebar_V = new RebarStruc(wallRebar.OpeningRebar_V);
                    }
                    else
                    {
                        // If the reference has no opening rebar, this wall's opening bars are
                        // assigned as they are, and the reference's OpeningRebar flag is set.
                        refWallRebar.OpeningRebar = true;
                        refWallRebar.OpeningRebar_H = wallRebar.OpeningRebar_H;
                        refWallRebar.OpeningRebar_S = wallRebar.OpeningRebar_S;
                        refWallRebar.OpeningRebar_V = wallRebar.OpeningRebar_V;
                    }
                }
            }
            else
            {
                if (wallRebar != null)
                {
                    maxWallRebar = new WallRebar(wallRebar);
                    DBManager.Instance.AddSFWallRebar(refWallKey, maxWallRebar);
                }
            }
        }

        /// <summary>
        /// Appends flrKey to the list for refFloorKey, creating the list on first use. For example,
        /// calls (2, 1) and then (3, 1) leave {1: [2, 3]}.
        /// </summary>
        private static void StoreRefFloorsMap(int flrKey, int refFloorKey, ref Dictionary<int, T_Key_List> dicReferenceFloors)
        {
            if (dicReferenceFloors.ContainsKey(refFloorKey))
                dicReferenceFloors[refFloorKey].Add(flrKey);
            else
            {
                T_Key_List tukiFloors = new T_Key_List();
                tukiFloors.Add(flrKey);

                dicReferenceFloors.Add(refFloorKey, tukiFloors);
            }
        }
        #endregion " Generate references between the Floors "

        /// <summary>
        /// Builds the list before checking the CAD option, so with AUTOCAD it only rebuilds
        /// GeneratedDwgs and writes no files. Unlike Run, it does not call SetContRebarBeamDB.
        /// </summary>
        public void AutoRun()
        {
            // 데이터베이스가 없을 경우, 프로세스 종료
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return;

            GenerateDrawingList();

            // Inventor의 경우, DrawingForm을 띄워서 출력
            if (ParaManager.Instance.OutputOption.CADOption == OutCADOption.MIDASCAD)
            {
                NewDrawingDlg dlg = new NewDrawingDlg(TC._K("GENERATING_THE_DRAWING_FOR_MID"));
                dlg.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
                dlg.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dlg.Name, false);
                // The dialog is shown without blocking, and its AutoRun is called straight away
                // instead of waiting for the user to press OK.
                dlg.Show();
                dlg.AutoRun();
            }
        }
    }
}
