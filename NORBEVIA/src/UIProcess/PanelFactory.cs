/*
 * Fills a TreeViewMS with the nodes of one panel kind, which Create picks from a PANELTYPE value:
 * generated drawing folders, user drawings, floors, menu commands or axes. Each builder except the
 * menu builder clears the tree first. Each one wires the tree's events and loads icons only when
 * the tree has none yet. It then reads rows from ParaManager or DBManager, sorts them, and adds
 * them with AddTreeNode, passing an alias as the node key and a second string as the node text.
 * The work is done on the passed control, and every builder shown returns a null IPanel.
 * BeginPanelInfo keeps the last Panel built for a form in a static field.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;
using System;
using System.Collections;
using System.Collections.Generic;

namespace NORBEVIA.UIProcess
{
    /// <summary>
    /// Holds a main command, its sub-commands and a path as one value; being a struct, each copy
    /// carries its own fields.
    /// </summary>
    internal struct CommandsInfo
    {
        private string mainCommand;
        private List<string> subCommandList;
        private string path;
        public string MainCommand
        {
            get
            {
                return mainCommand;
            }
            set
            {
                mainCommand = value;
            }
        }
        public List<string> SubCommandList
        {
            get
            {
                // Creates the list on first read, so callers never get null. Because the type is a
                // struct, the new list is stored only in the copy on which the getter ran.
                if (subCommandList == null)
                {
                    subCommandList = new List<string>();
                    return subCommandList;
                }
                return subCommandList;
            }
            set
            {
                subCommandList = value;
            }
        }
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }
    }

    /// <summary>
    /// All members are static, and the private constructor keeps the class from being instantiated.
    /// </summary>
    public sealed class PanelFactory
    {
        /// <summary>
        /// BeginPanelInfo sets this field, and each call replaces the Panel from the previous call,
        /// since all callers share it.
        /// </summary>
        private static NORBEVIA.UIProcess.Base.Panel _panel = null;

        //SINGLE SIDE PATTERN
        private PanelFactory(){}

        /// <summary>
        /// Begins the panel info.
        /// </summary>
        /// <param name="form">The form.</param>
        /// <returns></returns>
        public static NORBEVIA.UIProcess.Base.Panel BeginPanelInfo(System.Windows.Forms.Form form)
        {
            _panel = new NORBEVIA.UIProcess.Base.Panel(form);

            return _panel;
        }

        /// <summary>
        /// Ends the panel info.
        /// </summary>
        public static void EndPanelInfo()
        {
        }

        /// <summary>
        /// 패널 형식에 맞는 트리를 생성한다.
        /// </summary>
        /// <param name="trView"> TreeViewMS 형식의 개체</param>
        /// <param name="panelType">고려할 PANELTYPE 형식의 열거형 값들 중 하나</param>
        /// <returns></returns>
        public static IPanel Create(TreeViewMS trView, NORBEVIA.UIProcess.Base.PANELTYPE panelType)
        {
            string data = String.Empty;
            // Reading Handle creates the control's window handle if none exists yet, so the log
            // line carries a real handle value.
            data = string.Format("Start PanelFactory.Create( {0}, PANELTYPE.{1} )", ((System.Windows.Forms.Control)trView).Handle, panelType);

            NORBEVIA.UIProcess.Base.LogManager.Instance.LogFile.WriteLine(data);
            NORBEVIA.UIProcess.Base.IPanel ipanel = null;
            // There is no default branch: a PANELTYPE not listed here logs both lines, leaves the
            // tree untouched and yields null.
            switch (panelType)
            {
                case NORBEVIA.UIProcess.Base.PANELTYPE.USEDDWGTREEVIEW:
                    ipanel = CreateUsedDwgTree(trView); break;
                case PANELTYPE.DWGTREEVIEW:
                    ipanel = CreateDwgTree(trView); break;
                case PANELTYPE.CADMENU:
                    ipanel = CreateCadMenu(trView); break;
                case PANELTYPE.FLOORTREE:
                    ipanel = CreateFloorTree(trView); break;
                case PANELTYPE.MENUTREE:
                    ipanel = CreateMenuTree(trView); break;
                case PANELTYPE.AXISSECTIONTREE:
                    ipanel = CreateAxisSectionTree(trView); break;

            }
            data = string.Format("End PanelFactory.Create( {0}, PANELTYPE.{1} )", ((System.Windows.Forms.Control)trView).Handle, panelType);
            NORBEVIA.UIProcess.Base.LogManager.Instance.LogFile.WriteLine(data);
            // Every builder below returns null, so callers get null here; the useful result is the
            // filled tree view.
            return ipanel;
        }

        /// <summary>
        /// Creates the dameng tree.
        /// </summary>
        /// <param name="trView">The tr view.</param>
        /// <returns></returns>
        private static IPanel CreateDwgTree(TreeViewMS trView)
        {
            IPanel iPanel = null;
            // setup Tree View
            trView.RemoveAll(false);
            trView.InitializeEvent();

            // Icons are attached only once per tree view, and later rebuilds reuse what is already
            // set.
            if (trView.IsExistImageResource == false)
            {
                System.Reflection.Assembly assembly =
                System.Reflection.Assembly.Load("NORBEVIA.Resource");
                trView.SetResouceImage("NORBEVIA.Resource.BitmapResources", assembly);
            }

            NORBEVIA.MathLib.StringList sorter = new NORBEVIA.MathLib.StringList();
            NORBEVIA.MathLib.DoubleObjList doubleSorter = new NORBEVIA.MathLib.DoubleObjList();
            string sName = string.Empty;

            NORBEVIA.UIProcess.Base.PANELTYPE eType = PANELTYPE.DWGTREEVIEW;
            int i = 0;

            // Folder 0 becomes a root node whose alias and text are both the folder name, with no
            // child drawings. Indices 0 to 4 are read with no count check, so Forlders_Auto and
            // Dwgs_Auto must hold at least five entries.
            sName = ParaManager.Instance.GeneratedDwgs.Forlders_Auto[i];
            trView.AddTreeNode(sName, sName, eType, "Icons.16x16.HelpClosedFolder", "Icons.16x16.BrowserAfter", null);
            trView.AddTag(sName, DWGTYPE._GENERAL);

            i = 1;
            string name = ParaManager.Instance.GeneratedDwgs.Forlders_Auto[i];
            // Folder 1 gets the fixed alias FLOORDRAWINGS, which each floor drawing node below
            // names as its parent.
            trView.AddTreeNode("FLOORDRAWINGS", name, eType, "Icons.16x16.ClosedFolderBitmap", "Icons.16x16.FindInFiles", null);

            sorter.Clear();
            DBMS.AppDB.DataClass.Parameters.T_DwgItemStruc_Map _dic = ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[i];
            foreach (DBMS.AppDB.DataClass.Parameters.DwgItemStruc dwgItemStruc in _dic.Values)
            {
                // Floor drawings are ordered by ID1 rather than by key, and their node text is
                // NameInTree instead of the dictionary key that the other folders show.
                doubleSorter.Add(dwgItemStruc.ID1, dwgItemStruc.NameInTree);
            }
            doubleSorter.SortReverse();      // 내림차순으로 변경
            // With ID1 values 1, 3 and 2, the reversed order is 3, 2, 1, so the drawing with ID1 3
            // gets alias Floor_Drawing_0.
            for (i = 0; i < doubleSorter.Count; i++)
            {
                sName = (string)doubleSorter.GetObject(i);
                // The alias ends in a space, so any lookup of these nodes by alias has to include
                // it.
                string aliasName = string.Format("Floor_Drawing_{0} ", i); //alias name 을 생성
                trView.AddTreeNode(aliasName, sName, eType, "FloorDrawingNode", "FloorDrawingSelNode", "FLOORDRAWINGS");
                trView.AddTag(aliasName, DWGTYPE._PLAN);
            }

            // i is set explicitly before each folder because the previous loop leaves it at that
            // folder's drawing count.
            i = 2;
            name = ParaManager.Instance.GeneratedDwgs.Forlders_Auto[i];
            trView.AddTreeNode("SECTIONDRAWINGS", name, eType, "Icons.16x16.ClosedFolderBitmap", "Icons.16x16.FindInFiles", null);

            sorter.Clear();
            _dic = ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[i];
            // The section, rebar list and column folders sort their dictionary keys with
            // StringList.Sort and show each key as the node text.
            foreach (string string_key in _dic.Keys)
            {
                sorter.Add(string_key);
            }
            sorter.Sort();
            for (i = 0; i < sorter.Count; i++)
            {
                sName = sorter[i];
                string aliasName = string.Format("Section_Drawing_{0} ", i); //alias name 을 생성
                trView.AddTreeNode(aliasName, sName, eType, "SectionDrawingNode", "SectionDrawingSelNode", "SECTIONDRAWINGS");
                trView.AddTag(aliasName, DWGTYPE._SECTION);
            }

            i = 3;
            name = ParaManager.Instance.GeneratedDwgs.Forlders_Auto[i];
            trView.AddTreeNode("REBARLISTDRAWINGS", name, eType, "Icons.16x16.ClosedFolderBitmap", "Icons.16x16.FindInFiles", null);
            sorter.Clear();
            _dic = ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[i];
            foreach (string string_key in _dic.Keys)
            {
                sorter.Add(string_key);
            }
            sorter.Sort();
            for (i = 0; i < sorter.Count; i++)
            {
                sName = sorter[i];
                string aliasName = string.Format("RebarList_Drawing_{0} ", i); //alias name 을 생성
                trView.AddTreeNode(aliasName, sName, eType, "EntityListDrawingNode", "EntityListDrawingSelNode", "REBARLISTDRAWINGS");
                trView.AddTag(aliasName, DWGTYPE._LIST);
            }

            i = 4;
            name = ParaManager.Instance.GeneratedDwgs.Forlders_Auto[i];
            trView.AddTreeNode("COLLONGSECTDRAWINGS", name, eType, "Icons.16x16.ClosedFolderBitmap", "Icons.16x16.FindInFiles", null);

            sorter.Clear();
            _dic = ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[i];
            foreach (string string_key in _dic.Keys)
            {
                sorter.Add(string_key);
            }
            sorter.Sort();
            for (i = 0; i < sorter.Count; i++)
            {
                sName = sorter[i];
                // Column aliases follow the pattern "COL n" with no trailing space, unlike the
                // other drawing aliases.
                string aliasName = string.Format("COL {0}", i); //alias name 을 생성
                trView.AddTreeNode(aliasName, sName, eType, "Icons.16x16.Center", "Icons.16x16.BrowserAfter", "COLLONGSECTDRAWINGS");
                trView.AddTag(aliasName, DWGTYPE._COLLONGSECT);
            }

            //---슬래브 철근배근도 드로잉--------------------------------------------------------
            i = 5;
            // Folder 5 is optional and is built only when Forlders_Auto has more than five names;
            // Dwgs_Auto must then also have an entry at index 5.
            if (ParaManager.Instance.GeneratedDwgs.Forlders_Auto.Count > i)
            {
                name = ParaManager.Instance.GeneratedDwgs.Forlders_Auto[i];
                trView.AddTreeNode("SLABREBARDRAWINGS", name, eType, "Icons.16x16.ClosedFolderBitmap", "Icons.16x16.FindInFiles", null);

                sorter.Clear();
                _dic = ParaManager.Instance.GeneratedDwgs.Dwgs_Auto[i];
                foreach (string string_key in _dic.Keys)
                {
                    sorter.Add(string_key);
                }
                sorter.Sort();

                for (i = 0; i < sorter.Count; i++)
                {
                    sName = sorter[i];
                    string aliasName = string.Format("SlabRebar_Drawing_{0} ", i); //alias name 을 생성
                    trView.AddTreeNode(aliasName, sName, eType, "Icons.16x16.Center", "Icons.16x16.BrowserAfter", "SLABREBARDRAWINGS");
                    trView.AddTag(aliasName, DWGTYPE._SLABREBAR);
                }
            
                // Only the slab rebar folder is expanded, and the other folders stay collapsed.
                // GetNode finds it by the alias given above.
                System.Windows.Forms.TreeNode treeNode = trView.GetNode("SLABREBARDRAWINGS");
                treeNode.Expand();
            }
            return iPanel;
        }

        /// <summary>
        /// Creates the use dameng tree.
        /// </summary>
        /// <param name="trView">The tr view.</param>
        /// <returns></returns>
        private static IPanel CreateUsedDwgTree(TreeViewMS trView)
        {
            string data = String.Empty;
            data = string.Format("Start CreateUsedDwgTree( {0} )", ((System.Windows.Forms.Control)trView).Handle);
            NORBEVIA.UIProcess.Base.LogManager.Instance.LogFile.WriteLine(data);
            IPanel iPanel = null;

            // setup Tree View
            trView.RemoveAll(false);
            trView.InitializeEvent();

            if (trView.IsExistImageResource == false)
            {
                // This tree takes its icons from the menu manager's image list and index table,
                // not from the resource assembly.
                trView.SetResourceImageList(UIManager.INSTANCE.MenuMgr.ImageList, UIManager.INSTANCE.MenuMgr.ImageIndexTable);
            }

            // These are the icon names for an unselected and a selected node, shared by every node
            // in this tree.
            string unseleteName = "GenDraw_Unselect";
            string seletedName = "GenDraw_Select";

            NORBEVIA.UIProcess.Base.PANELTYPE eType = PANELTYPE.USEDDWGTREEVIEW;
            string treeName = string.Empty;
            string title = string.Empty;
            DBMS.AppDB.DataClass.Parameters.T_DwgItemStruc_Map _dic = null;
            ArrayList treeKeys = new ArrayList();

            // Only the first user drawing map is listed, as a flat list with no folder nodes.
            _dic = ParaManager.Instance.GeneratedDwgs.Dwgs_User[0];
            foreach (string key in _dic.Keys)
                treeKeys.Add(key);          // key를 sorting하여 treeKeys에 넣는다.
            treeKeys.Sort();                // sorting algorithm

            // ArrayList.Sort uses the default comparer, which orders strings by the current
            // culture, so keys B, C and A are added as A, B, C.
            for (int i = 0; i < treeKeys.Count; i++)
            {
                treeName = (string)treeKeys[i];
                // Here the alias is the item's NameInTree and the node text is its key, which is
                // the reverse of CreateDwgTree's floor nodes, where NameInTree is the text.
                title = _dic[treeName].NameInTree;

                // 트리노드 추가
                trView.AddTreeNode(title, treeName, eType, unseleteName, seletedName, null);
                trView.AddTag(title, DWGTYPE._VDF);
            }

            // Expands every node once all of them have been added.
            trView.ExpandAll();

            data = string.Format("End CreateUsedDwgTree( {0} )", ((System.Windows.Forms.Control)trView).Handle);
            NORBEVIA.UIProcess.Base.LogManager.Instance.LogFile.WriteLine(data);
            return iPanel;
        }

        /// <summary>
        /// Creates the cad menu tree.
        /// </summary>
        /// <param name="trView">The tr view.</param>
        /// <returns></returns>
        private static IPanel CreateCadMenu(TreeViewMS trView)
        {
            return null;
        }

        /// <summary>
        /// Creates the floor tree.
        /// </summary>
        /// <param name="trView">The tr view.</param>
        /// <returns></returns>
        private static IPanel CreateFloorTree(TreeViewMS trView)
        {
            IPanel iPanel = null;
            // setup Tree View
            trView.RemoveAll(false);
            trView.InitializeEvent();

            if (trView.IsExistImageResource == false)
            {       // Tree View 에 이미지 리소스가 존재하지 않는 경우
                System.Reflection.Assembly assembly = System.Reflection.Assembly.Load("NORBEVIA.Resource");
                trView.SetResouceImage("NORBEVIA.Resource.GenDrawIcons", assembly);
            }

            //Tree View 에 아이템 추가(Add)
            NORBEVIA.UIProcess.Base.PANELTYPE eType = PANELTYPE.FLOORTREE;
            string unseletedName = "Unselected Show Plan View";
            string seletedName = "Selected Show Plan View";

            NORBEVIA.MathLib.DoubleObjList _doubleObjList = new NORBEVIA.MathLib.DoubleObjList();
            int startPosition;
            int i = 0;
            DBMS.AppDB.DataClass.Model.Floor floor = null;
            // The loop runs while the position stays above zero. GetFloorNextData updates the
            // position by ref and fills in the floor's index and data, so a start position of zero
            // or less adds no nodes.
            startPosition = DBMS.AppDB.DataClass.DBManager.Instance.GetFloorStartPosition();
            while (startPosition > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloorNextData(ref startPosition, ref i, ref floor);
                // Each floor's index is stored against its elevation so the list can be ordered by
                // height.
                _doubleObjList.Add(floor.Elevation, i);
            }
            // Reversed, the highest floor comes first: elevations 0, 3.5 and 7 give nodes in the
            // order 7, 3.5, 0.
            _doubleObjList.SortReverse();

            for (int j = 0; j < _doubleObjList.Count; j++)
            {
                i = (int)_doubleObjList.GetObject(j);
                // The floor is fetched again by index because the floor variable still holds the
                // last record read in the loop.
                DBMS.AppDB.DataClass.DBManager.Instance.GetFloor(i, ref floor);
                // The alias is the floor index as text, and the node text is the floor name.
                trView.AddTreeNode(i.ToString(), floor.Name, eType, unseletedName, seletedName, null);
            }
            return iPanel;
        }

        /// <summary>
        /// Create the Menu Trees.
        /// </summary>
        /// <param name="trView">tree view</param>
        /// <returns>IPanel</returns>
        private static IPanel CreateMenuTree(TreeViewMS trView)
        {
            // This builder does not call RemoveAll, so any clearing of old nodes is left to
            // MenuFactory.CreateTreeMenuAll.
            IPanel iPanel = null;

            //Tree View 에 아이템 추가(Add)
            trView.InitializeEvent();

            if (trView.IsExistImageResource == false)
            {
                System.Reflection.Assembly assembly =
                System.Reflection.Assembly.Load("NORBEVIA.Resource");
                // When icons are missing, both the resource bitmaps and MenuFactory's menu image
                // list with its index table are attached.
                trView.SetResouceImage("NORBEVIA.Resource.BitmapResources", assembly);

                System.Windows.Forms.ImageList imageList = null;
                System.Collections.Hashtable imgIndexTable = null;
                NORBEVIA.UIProcess.MenuFactory.GetMenuImageList(ref imageList, ref imgIndexTable);

                trView.SetResourceImageList(imageList, imgIndexTable);
            }

            // trView is passed by ref, so the called method may replace only this method's own
            // parameter, not the caller's reference.
            NORBEVIA.UIProcess.MenuFactory.CreateTreeMenuAll(ref trView);

            return iPanel;
        }

        /// <summary>
        /// Creates the axis section tree.
        /// </summary>
        /// <param name="trView">The tr view.</param>
        /// <returns></returns>
        private static IPanel CreateAxisSectionTree(TreeViewMS trView)
        {
            IPanel iPanel = null;
            // setup Tree View
            trView.RemoveAll(false);
            trView.InitializeEvent();

            if (trView.IsExistImageResource == false)
            {       // Tree View 에 이미지 리소스가 존재하지 않는 경우
                System.Reflection.Assembly assembly = System.Reflection.Assembly.Load("NORBEVIA.Resource");
                trView.SetResouceImage("NORBEVIA.Resource.GenDrawIcons", assembly);
            }

            //Tree View 에 아이템 추가(Add)
            NORBEVIA.UIProcess.Base.PANELTYPE eType = PANELTYPE.AXISSECTIONTREE;
            string unseletedName = "Unselected Show Section View";
            string seletedName = "Selected Show Section View";

            List<KeyValuePair<string, int>> sortKeys = new List<KeyValuePair<string, int>>();
            int axisId = 0;
            DBMS.AppDB.DataClass.Model.Axis axis = null;
            // Axes are read with the same cursor pattern as floors, and a start position of zero
            // or less yields an empty tree.
            int startPosition = DBMS.AppDB.DataClass.DBManager.Instance.GetAxisStartPosition();
            while (startPosition > 0)
            {
                DBMS.AppDB.DataClass.DBManager.Instance.GetAxisNextData(ref startPosition, ref axisId, ref axis);
                // Axes with an empty name are left out of the tree.
                if (axis.Name.Length != 0)
                {
                    // Name and id are kept as a pair, so axes sharing a name stay distinct.
                    sortKeys.Add(new KeyValuePair<string, int>(axis.Name, axisId));
                }
            }
            // Pairs sort by name, and axes sharing a name sort by id.
            sortKeys.Sort(delegate(KeyValuePair<string, int> a, KeyValuePair<string, int> b)
            {
                // string.Compare uses the current culture. For example, (X1, 5), (A, 9) and (X1,
                // 2) sort to A/9, X1/2, X1/5.
                int c = string.Compare(a.Key, b.Key);
                return c != 0 ? c : a.Value.CompareTo(b.Value);
            });

            for (int j = 0; j < sortKeys.Count; j++)
            {
                axisId = sortKeys[j].Value;
                // The axis is fetched again by id because axis still holds the last record read in
                // the loop.
                DBMS.AppDB.DataClass.DBManager.Instance.GetAxis(axisId, ref axis);
                // The alias is the axis id as text, which keeps nodes distinct even when names
                // repeat.
                trView.AddTreeNode(axisId.ToString(), axis.Name, eType, unseletedName, seletedName, null);
            }
            return iPanel;
        }

        /// <summary>
        /// Rebuilds the axis section tree.
        /// </summary>
        /// <param name="trView">The tr view.</param>
        /// <returns></returns>
        public static IPanel ModifyAxisSectionTree(TreeViewMS trView)
        {
            // Clears Nodes directly before rebuilding. CreateAxisSectionTree then also calls
            // RemoveAll(false), rewires events and reloads icons if they are missing.
            trView.Nodes.Clear();
            return CreateAxisSectionTree(trView);
        }
    }
}
