/*
 * Builds the application's whole command surface from string keys: menu entries hung under parent
 * keys, toolbars filled by key, a navigation tree mirrored from two menu branches, three tab
 * context entries, and combo boxes for colour, line type and line weight. Setup runs in order:
 * BeginMenuCommand creates the shared bar, then CreateCommandAll stores the manager and calls
 * CreatePreCommands and CreateCadCommands, and only then can CreateToolBarAll and
 * CreateTreeMenuAll find commands by key. All state lives in static fields, chiefly _menu and
 * _menuManager. UpdateCommandStatus later walks the menu and toolbar trees and sets each command's
 * enabled state from a few predicates about the open project and the selected view.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using ImageComboBox;
using System.Drawing;
using NORBEVIA.UIProcess.Base.Control;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.MenuItems;
using DBMS.AppDB.DataClass;
using NORBEVIA.UICommandCad;
using NORBEVIA.UICommandPre;

namespace NORBEVIA.UIProcess
{
    /// <summary>
    /// Static builder for every menu command, toolbar, navigation tree node and tab context menu
    /// entry, and the single place that decides which commands are enabled. All state is held in
    /// static fields, so one menu bar and one set of commands serve the whole process.
    /// BeginMenuCommand must run before CreateCommandAll, because every CreateCommand overload
    /// reads _menu and _menuManager.
    /// </summary>
    public sealed class MenuFactory
	{ 
		#region Definitions
		/// <summary>
		/// These keys are shared by command creation, toolbar building and the enable switch. They
		/// are constants so they can serve as case labels. Changing a value changes all three
		/// places together, while a literal copy of the old string elsewhere would stop matching.
		/// </summary>
		public const string PRESELSINGLE			="preSelSingle";
        public const string PRESELWINDOW			="preSelWindow";
        public const string PRESELCROSSING			="preSelCrossing";
        public const string PREUNSELSINGLE			="preUnselSingle";
        public const string PREUNSELWINDOW			="preUnselWindow";
        public const string PREUNSELCROSSING		="preUnselCrossing";
		public const string PREWINDOW					="preWindow";
		public const string PREPAN						="prePan";
		public const string PRE3DDYNAMICVIEW 			="pre3DDynamicView";
		#endregion

		#region Members
        /// <summary>
        /// _menu is set by BeginMenuCommand and _menuManager by CreateCommandAll. Every other
        /// method here assumes both are already set.
        /// </summary>
        private static MenuBar _menu=null;
        /// <summary>
        /// Supplies icons by name, the image list and index table, the menu bar that
        /// UpdateCommandStatus walks, and, through Manager, the view manager, main form, undo flags
        /// and panel manager. Every enable predicate reads through this field, so it has to be set
        /// before the first refresh.
        /// </summary>
        private static IMenuManager _menuManager=null;
        private static MDContextMenu _mdiTabMenu=null;

        /// <summary>
        /// Each combo field is replaced whenever its Get...Control builder runs, so it always
        /// refers to the most recently built combo. Handlers attached to an earlier combo stay
        /// attached to that earlier instance.
        /// </summary>
        private static ImageComboBox.ImageComboBox cboColor = null;
        private static ImageComboBox.ImageComboBox cboLtype = null;
        private static ImageComboBox.ImageComboBox cboLweight = null;

        /// <summary>
        /// imageList1 holds the colour swatches used by cboColor and imageList2 the weight bars
        /// used by cboLweight. Each Set method builds its list anew rather than extending the old
        /// one, so a combo built earlier keeps pointing at the list it was given.
        /// </summary>
        private static ImageList imageList1 = null;
        private static ImageList imageList2 = null;

        /// <summary>
        /// Set by any combo's DropDown and cleared after one selection change has been applied to a
        /// view.
        /// </summary>
        private static bool isDropDown = false;
		#endregion

		#region Constructor
        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private MenuFactory()
        {       
        }
		#endregion
		
		#region Methods
		#region -Menu
        /// <summary>
        /// The bar is created only on the first call; later calls return the same bar and ignore
        /// their arguments.
        /// </summary>
        public static MenuBar BeginMenuCommand(Form mainForm,UICommandManager uiCmdManager, ImageList imageList)
		{
            if (_menu == null)
            {
                _menu = new MenuBar(mainForm,uiCmdManager,imageList);
            }

			return _menu;
		}

        /// <summary>
        /// Registers the three tab context menu entries, each bound to the command type that runs
        /// it. Only the first entry gets true as the first argument.
        /// </summary>
        public static void CreatMdiTabCommandAll(MDContextMenu mdiTabMenu)
        {
            // The reference is stored statically, so a second call with another menu replaces it
            // and adds the three entries to that menu as well, while the first menu keeps the
            // entries it already has.
            _mdiTabMenu = mdiTabMenu;

            // Each entry's key is a literal and its caption comes from TC._K. The SAVE entry looks
            // up its caption under A471_Saveas rather than under its own key, so renaming the key
            // does not change the shown text.
            UICommand cmd1 = new UICommand("RENAME", TC._K("RENAME"));
            _mdiTabMenu.AddCommand(true, cmd1, typeof(RenameCurrentView));

            UICommand cmd2 = new UICommand("SAVE", TC._K("A471_Saveas"));
            _mdiTabMenu.AddCommand(false, cmd2, typeof(SaveCurrentView));

            UICommand cmd3 = new UICommand("CLOSE", TC._K("CLOSE"));
            _mdiTabMenu.AddCommand(false, cmd3, typeof(CloseCurrentView));
        }

        #region CreateCommand
        /// <summary>
        /// Typed base overload that the image, icon and index overloads delegate to. It returns
        /// whatever _menu.AddCommand hands back, and the callers set their extra property on that
        /// returned object, so the property lands on the same command that was registered.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, CommandType cmdType, Type runClass, string parentKey)
        {
            // Starts as null and is filled through the ref argument only when GetCommand finds the
            // key; otherwise it stays null until the new command is built below.
            UICommand cmd = null;
            // When the key is already registered, the existing command object is reused unchanged.
            // Its name, text, type and icon are not refreshed, and it is added again under
            // parentKey, which is how one command appears in several menus. Only a first-time key
            // gets the "NONE" icon as a placeholder, which the image and icon overloads then
            // replace.
            if (!_menu.GetCommand(key, ref cmd))
            {
                cmd = new UICommand(key);
                cmd.Key = key;
                cmd.Name = name;
                // The command type is applied only when the key is new. A key first created
                // through an untyped overload keeps its default type even if a later call asks for
                // ToggleButton, so the first call for a key decides its type.
                cmd.CommandType = cmdType;
                // The text comes from TC._K, so the name given here is the key for the translated
                // caption, not the caption itself.
                cmd.Text = TC._K(name);
                cmd.Icon = _menuManager.GetIcon("NONE");
            }

            // The command is attached under parentKey. A null parentKey attaches it at the top
            // level of the menu bar, which is how the main menus in CreateCommandAll are made.
            return _menu.AddCommand(cmd,runClass,parentKey);
		}

        private static UICommand CreateCommand(string key, string name, CommandType cmdType, Type runClass, string parentKey, Image image)
        {
            // The image is set after the shared path, so it replaces the "NONE" placeholder and
            // also overwrites the image of a command that was reused by key.
            UICommand cmd = CreateCommand(key, name, cmdType, runClass, parentKey);
            cmd.Image = image;

            return cmd;
        }

        /// <summary>
        /// Same path as the image overload but assigns Icon, which replaces the NONE placeholder
        /// for a new key and overwrites the current icon of a reused one.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, CommandType cmdType, Type runClass, string parentKey, Icon icon)
        {
            UICommand cmd = CreateCommand(key, name, cmdType, runClass, parentKey);
            cmd.Icon = icon;

            return cmd;
        }

        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey, int enableImageIndex, int disableImageIndex)
		{
			// This overload takes no command type, so the type stays at the UICommand default
			// unless the command existed already.
			UICommand cmd = CreateCommand(key,name, runClass, parentKey);
			// ImageIndex and DisabledImageIndex index into the list given to _menu.SetImageList in
			// CreateCommandAll, so the numbers only point at the intended pictures after that list
			// is set.
			cmd.ImageIndex = enableImageIndex ;
			cmd.DisabledImageIndex = disableImageIndex ;

			return cmd;
		}

        /// <summary>
        /// Typed counterpart of the index overload above. Both indices are written after the shared
        /// path, so a reused key has its indices overwritten just as a new one gets them.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, CommandType cmdType, Type runClass, string parentKey, int enableImageIndex, int disableImageIndex)
        {
            UICommand cmd = CreateCommand(key, name, cmdType, runClass, parentKey);
            cmd.ImageIndex = enableImageIndex;
            cmd.DisabledImageIndex = disableImageIndex;

            return cmd;
        }

        private static UICommand CreateCommand(string key, string name, CommandType cmdType, Type runClass, string parentKey,ref TreeView trView)
        {
            // The node gets the untranslated name and is added at the root of the tree, separate
            // from the key-based nodes that AddTreeMenuNode builds. A null tree simply skips the
            // node.
            if(trView!=null)
            {
                TreeNode tn = new TreeNode(name);
                trView.Nodes.Add(tn);
            }
            return CreateCommand(key, name, cmdType, runClass, parentKey);
        }

        /// <summary>
        /// Untyped base used by most menu entries. Entries whose only role is to hold children,
        /// such as preZoom, preImport and the main menus, pass a null runClass through here and are
        /// still registered and attached under their parent.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey)
        {
            UICommand cmd = null;
            if (!_menu.GetCommand(key, ref cmd))
            {
                cmd = new UICommand(key);
                cmd.Key = key;
                cmd.Name = name;              
                cmd.Text = TC._K(name);
                cmd.Icon = _menuManager.GetIcon("NONE");
            }

            return _menu.AddCommand(cmd, runClass, parentKey);
        }

        /// <summary>
        /// Sets only ImageIndex and leaves DisabledImageIndex as the command already had it.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey, int imageIndex)
        {
            UICommand cmd = CreateCommand(key, name, runClass, parentKey);
            cmd.ImageIndex = imageIndex;

            return cmd;
        }

        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey, Image image)
        {
            UICommand cmd = CreateCommand(key, name, runClass, parentKey);
            cmd.Image = image;

            return cmd;
        }

        /// <summary>
        /// The Icon overload is the one most entries use, with the icon fetched by name from
        /// _menuManager.GetIcon at the call site. Two keys can therefore share one picture just by
        /// naming the same icon.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey, Icon icon)
        {
            UICommand cmd = CreateCommand(key, name, runClass, parentKey);
            cmd.Icon = icon;

            return cmd;
        }

        /// <summary>
        /// Image and shortcut are both assigned after the common path. Nothing here checks whether
        /// another key already holds the same shortcut.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey, Image image,Shortcut shortcut)
        {
            UICommand cmd = CreateCommand(key, name, runClass, parentKey);
            cmd.Image = image;
            cmd.Shortcut = shortcut;

            return cmd;
        }

        /// <summary>
        /// Used where an entry pairs an icon with a keyboard shortcut, such as Undo, Redo,
        /// NewProject and preGenerate. On a reused key both values overwrite what the command had.
        /// </summary>
        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey, Icon icon, Shortcut shortcut)
        {
            UICommand cmd = CreateCommand(key, name, runClass, parentKey);
            cmd.Icon = icon;
            cmd.Shortcut = shortcut;

            return cmd;
        }

        private static UICommand CreateCommand(string key, string name, Type runClass, string parentKey, ref TreeView trView)
        {
            if (trView != null)
            {
                TreeNode tn = new TreeNode(name);
                trView.Nodes.Add(tn);
            }
            return CreateCommand(key, name, runClass, parentKey);
        }

        /// <summary>
        /// Separators are placed in call order, so each one must be added between the two commands
        /// it separates under the same parent key.
        /// </summary>
        private static void __Seperator__(string parentKey)
        {
            _menu.AddSeperator(parentKey);
        }
		#endregion
				
		#region CreateCommandAll
		/// <summary>
		/// Hands back the manager's image list and its index table. It needs CreateCommandAll to
		/// have stored the manager first.
		/// </summary>
		public static void GetMenuImageList(ref ImageList imgList, ref System.Collections.Hashtable imgIndexTable)
        {
            _menuManager.GetImageList(ref imgList, ref imgIndexTable);
        }

        /// <summary>
        /// Must run after BeginMenuCommand, because the first statement that touches _menu
        /// dereferences it. images becomes the menu bar's image list and manager becomes the shared
        /// _menuManager that every later step reads.
        /// </summary>
        public static void CreateCommandAll(ImageList images, IMenuManager manager, bool isMakeCommand)
		{
            // The manager must be stored first, because every CreateCommand below asks it for
            // icons.
            _menuManager = manager;

            // imageList를 설정하고(SetImageList) 각 Command key를 MenuBar에 설정.
            _menu.SetImageList(images);

			// CAD command 생성
			CadCommandMediator.INSTANCE.ConnectMenuManager(manager);

			// Preprocessor command 생성
			PreCommandMediator.INSTANCE.ConnectMenuManager(manager);

			// context-menu event handler
			_menu.CommandManager.CommandPopup += new CommandEventHandler(CommandManager_CommandPopup);

			// This instance is replaced by the first CreateCommand result; each later call reuses
			// cmd only to add it to the mode lists.
			UICommand cmd = new UICommand();
            #region MAIN MENU
            // 메인 메뉴
            cmd = CreateCommand("preFile", "_FILE_", null, null);
            // The three lists decide which top-level menus belong to each state. Edit goes into
            // both mode lists but not the init list. Window and Help go into all three, and
            // preFile goes into the pre and init lists.
            _menu.preCommandList.Add(cmd);
            _menu.initCommandList.Add(cmd);
            // cadFile, like the other cad top menus below, goes only into cadCommandList, while
            // preFile is in the pre and init lists, so the two file menus never share a list.
            cmd = CreateCommand("cadFile", "_FILE2_", null, null);
            _menu.cadCommandList.Add(cmd);
            cmd = CreateCommand("Edit", "_EDIT_", null, null);
            _menu.cadCommandList.Add(cmd);
            _menu.preCommandList.Add(cmd);
            // The pre menus from preView to preTools go only into preCommandList, each in the
            // order of these calls. Like the other main menus they pass null for both runClass and
            // parentKey.
            cmd = CreateCommand("preView", "_VIEW_", null, null);
            _menu.preCommandList.Add(cmd);
            cmd = CreateCommand("preModel", "_MODEL_", null, null);
            _menu.preCommandList.Add(cmd);
            cmd = CreateCommand("preDWG", "_CONTRUCTION_DWG_", null, null);
            _menu.preCommandList.Add(cmd);
            cmd = CreateCommand("preQuery", "_QUERY_", null, null);
            _menu.preCommandList.Add(cmd);
            cmd = CreateCommand("preTools", "_TOOLS_", null, null);
            _menu.preCommandList.Add(cmd);
            cmd = CreateCommand("cadView", "_VIEW2_", null, null);
            _menu.cadCommandList.Add(cmd);
            cmd = CreateCommand("cadInsert", "_INSERT_", null, null);
            _menu.cadCommandList.Add(cmd);
            cmd = CreateCommand("cadFormat", "_FORMAT_", null, null);
            _menu.cadCommandList.Add(cmd);
            cmd = CreateCommand("cadDraw", "_DRAW_", null, null);
            _menu.cadCommandList.Add(cmd);
            cmd = CreateCommand("cadDim", "_DIMENSION_", null, null);
            _menu.cadCommandList.Add(cmd);
            cmd = CreateCommand("cadModify", "_MODIFY_", null, null);
            _menu.cadCommandList.Add(cmd);
            cmd = CreateCommand("cadTools", "_TOOLS2_", null, null);
            _menu.cadCommandList.Add(cmd);
            // MdiList makes this menu carry the open child windows; RemoveViewNameInWindow removes
            // such entries by key.
            cmd = CreateCommand("Window", "_WINDOW_", CommandType.MdiList, null, null);
            // Window is the only top-level menu created through a typed overload. Its MdiList type
            // takes effect because the key is new at this point.
            _menu.preCommandList.Add(cmd);
            _menu.cadCommandList.Add(cmd);
            _menu.initCommandList.Add(cmd);
            cmd = CreateCommand("Help", "_HELP_", null, null);
            _menu.preCommandList.Add(cmd);
            _menu.cadCommandList.Add(cmd);
            _menu.initCommandList.Add(cmd);
            #endregion

            #region preEdit SUB MENU
            // Undo and Redo sit in the shared Edit menu, which both mode lists include, so one
            // command serves both modes. The switch in UpdateCommandStatus picks which undo
            // history decides its state from the selected view's mode.
            CreateCommand("Undo", "UNDO", typeof(UndoCommand), "Edit",_menuManager.GetIcon("UNDO"),Shortcut.CtrlZ);
            CreateCommand("Redo", "REDO", typeof(RedoCommand), "Edit",_menuManager.GetIcon("REDO"),Shortcut.CtrlY);
            __Seperator__("Edit");

            // Cut, Copy and Paste, like Find below, are enabled by IsProjectOpened alone in the
            // switch, whichever mode the selected view is in.
            CreateCommand("Cut", "CUT", typeof(ClipCut), "Edit", _menuManager.GetIcon("CUT"));
            CreateCommand("Copy", "COPY", typeof(ClipCopy), "Edit", _menuManager.GetIcon("COPY"));
            CreateCommand("Paste", "PASTE", typeof(ClipPaste), "Edit", _menuManager.GetIcon("PASTE(alt1)"));
            __Seperator__("Edit");

            // "Erase" runs the same command type as "cadModErase" but under its own key, so each
            // gets its own enabled rule in the switch.
            CreateCommand("Erase", "CLEAR", typeof(CmdModifyErase), "Edit", _menuManager.GetIcon("DELETE"));
            // CadSelectAll has no case label in the switch, so after the reset in
            // UpdateCommandStatus it stays enabled in every state.
            CreateCommand("CadSelectAll", "MSELECTALL", typeof(CmdCadSelectAll), "Edit", _menuManager.GetIcon("Select All"), Shortcut.CtrlA);
            __Seperator__("Edit");
            
            CreateCommand("Find", "FIND", typeof(CmdFind), "Edit", _menuManager.GetIcon("FIND"));
                      
            // prePrjStatus and preQueryMember hang under preQuery, which the main menu block
            // created above, so their parent already exists when they are attached.
            CreateCommand("prePrjStatus", "PROJECT_STATUS", typeof(ProjectStatusCommand), "preQuery", _menuManager.GetIcon("Project Status"));
			__Seperator__("preQuery");
			// preQueryMember borrows the Area icon, the same name cadArea uses later; icons are
			// looked up by name on each call, so sharing one needs no extra setup.
			CreateCommand("preQueryMember", "QueryMember", typeof(QueryMemberCommand), "preQuery", _menuManager.GetIcon("Area"));
            
            // Created with no class to run, and UpdateCommandStatus sets it to disabled on every
            // pass.
            CreateCommand("ChkCharOverlap", "CHECK_CHARACTER_OVERLAP", null, "preTools", _menuManager.GetIcon("Check character Overlup"));

            // Without an icon argument, BillOfMaterial keeps the NONE placeholder icon given to
            // new keys.
            CreateCommand("BillOfMaterial", "BILL_OF_MATERIAL", typeof(CmdToolBOM), "preTools");

            __Seperator__("preTools");            

            // TextEdit and GrpEdit run the same classes as cadToolsTextEditor and
            // cadToolsGraphicEditor but under their own keys. These two keys have no switch case
            // and stay enabled, while the cad keys follow IsActivateCadView.
            CreateCommand("TextEdit", "TEXT_EDIT", typeof(CmdToolTextEditor), "preTools", _menuManager.GetIcon("Text Editor"));
            CreateCommand("GrpEdit", "GRAPHIC_EDIT", typeof(CmdToolGraphicEditor), "preTools");
            __Seperator__("preTools");            

			// Preference has no switch case, so it stays enabled whatever the project or view
			// state.
			CreateCommand("Preference", "PREFERENCE", typeof(CmdToolPreference), "preTools");

            #endregion

            #region preWindow SUB MENU
            //Close all windows
            CreateCommand("CloseAllWindows", "CLOSEALL", typeof(CloseAllWindows), "Window");
            __Seperator__("Window");
            #endregion

            #region preHelp SUB MENU
			// None of the Help entries, nor Help itself, has a case in the switch, so the whole
			// Help menu stays enabled regardless of project or view.
			CreateCommand("RegProtectionKey", "REGISTER_PROTECTION_KEY...", typeof(RegProtectionKeyCommand), "Help");
			__Seperator__("Help");
            CreateCommand("OnlineHelp", "HELP_ONLINE", typeof(HelpContentsCommand), "Help");
            // TutorialDocuments, TutorialMovies and NorbeviaWeb are created without a class so
            // they can serve as parents; their children are attached further down this method,
            // after the parents exist.
            CreateCommand("TutorialDocuments", "TUTORIALDOCUMENTS", null, "Help");
            CreateCommand("TutorialMovies", "TUTORIALMOVIES", null, "Help");
            CreateCommand("NorbeviaWeb","NORBEVIA_ON_THE_WEB",null,"Help");
			__Seperator__("Help");
            CreateCommand("About", "ABOUT_NORBEVIA/GENDRAW", typeof(AboutDrawingShop), "Help");
            __Seperator__("Help");
            // IsTester is read once, while the menus are built. Changing it later adds or removes
            // none of these entries.
            if (PreCommandMediator.INSTANCE.Manager.IsTester)
            {
                // These entries are registered only on the tester branch. For other users their
                // keys are unknown to _menu, so GetCommand returns false for them.
                CreateCommand("GoToCADModule", "GoTo CAD Module", typeof(GoToCADModule), "Help");
                CreateCommand("MakeDrawingsForTest", "Make Drws for Test", typeof(MakeDrawingsForTest), "Help");
                // The tester captions are plain text passed as the name, and CreateCommand still
                // runs each one through TC._K to produce the shown text.
                CreateCommand("ChangeLanguage", "Change Language", null, "Help");
                // These entries hang under "ChangeLanguage", so that parent must be created first,
                // just above.
                CreateCommand("ChgLan_Kr", "Korea", typeof(ChangeLanguageKor), "ChangeLanguage");
                CreateCommand("ChgLan_En", "English", typeof(ChangeLanguageEng), "ChangeLanguage");
                CreateCommand("ChgLan_Jp", "Japan", typeof(ChangeLanguageJpn), "ChangeLanguage");
                CreateCommand("ChgLan_Tw", "Taiwan", typeof(ChangeLanguageTwn), "ChangeLanguage");
                __Seperator__("Help");
                CreateCommand("Test_PanelUI", "Test Toolbar Layout", typeof(TestPanelUI), "Help");
                CreateCommand("SettingUIStyle", "UI_STYLE", typeof(SettingUIStyleCommand), "Help");
                __Seperator__("Help");
                CreateCommand("MgdVersion", "Verify Mgd Version", typeof(VerifyMgdVersion), "Help");
            }
            #endregion

            #region preOnline Lecture SUB MENU			
            // Parent keys must name a command that already exists by this point or is created
            // before the submenu is shown.
            CreateCommand("OnlineLecture1", "HELP_ONLINELECT_01", typeof(HelpOnlineLecture1Command), "OnlineLecture");
            // The lecture entries are thirteen separate keys, each bound to its own command class;
            // adding one means a new key, a resource name for the caption and a class to run.
            CreateCommand("OnlineLecture2", "HELP_ONLINELECT_02", typeof(HelpOnlineLecture2Command), "OnlineLecture");
            CreateCommand("OnlineLecture3", "HELP_ONLINELECT_03", typeof(HelpOnlineLecture3Command), "OnlineLecture");
            CreateCommand("OnlineLecture4", "HELP_ONLINELECT_04", typeof(HelpOnlineLecture4Command), "OnlineLecture");
            CreateCommand("OnlineLecture5", "HELP_ONLINELECT_05", typeof(HelpOnlineLecture5Command), "OnlineLecture");
            CreateCommand("OnlineLecture6", "HELP_ONLINELECT_06", typeof(HelpOnlineLecture6Command), "OnlineLecture");
            CreateCommand("OnlineLecture7", "HELP_ONLINELECT_07", typeof(HelpOnlineLecture7Command), "OnlineLecture");
            CreateCommand("OnlineLecture8", "HELP_ONLINELECT_08", typeof(HelpOnlineLecture8Command), "OnlineLecture");
            CreateCommand("OnlineLecture9", "HELP_ONLINELECT_09", typeof(HelpOnlineLecture9Command), "OnlineLecture");
            CreateCommand("OnlineLecture10", "HELP_ONLINELECT_10", typeof(HelpOnlineLecture10Command), "OnlineLecture");
            CreateCommand("OnlineLecture11", "HELP_ONLINELECT_11", typeof(HelpOnlineLecture11Command), "OnlineLecture");
			CreateCommand("OnlineLecture12", "HELP_ONLINELECT_12", typeof(HelpOnlineLecture12Command), "OnlineLecture");
			CreateCommand("OnlineLecture13", "HELP_ONLINELECT_13", typeof(HelpOnlineLecture13Command), "OnlineLecture");            
            #endregion

            #region preTutorial Documents SUB MENU			
            // These three entries hang under TutorialDocuments, which the Help block created above
            // as a classless parent.
            CreateCommand("BasicTutorial1", "BASICTUTORIAL1", typeof(BasicTutorial1Command), "TutorialDocuments");
            CreateCommand("BasicTutorial2", "BASICTUTORIAL2", typeof(BasicTutorial2Command), "TutorialDocuments");
            CreateCommand("AdvancedTutoral", "ADVANCEDTUTORIAL", typeof(AdvencedTutorialCommand), "TutorialDocuments");
            #endregion

            #region preTutorial Movies SUB MENU			
            // Seventeen movie entries hang under TutorialMovies, one command class per movie. None
            // passes an icon, so each keeps the NONE placeholder, and none has a switch case, so
            // all stay enabled.
            CreateCommand("Movie01", "MOVIE01", typeof(TutorialMovie01Command), "TutorialMovies");
            CreateCommand("Movie02", "MOVIE02", typeof(TutorialMovie02Command), "TutorialMovies");
            CreateCommand("Movie03", "MOVIE03", typeof(TutorialMovie03Command), "TutorialMovies");
            CreateCommand("Movie04", "MOVIE04", typeof(TutorialMovie04Command), "TutorialMovies");
            CreateCommand("Movie05", "MOVIE05", typeof(TutorialMovie05Command), "TutorialMovies");
            CreateCommand("Movie06", "MOVIE06", typeof(TutorialMovie06Command), "TutorialMovies");
            CreateCommand("Movie07", "MOVIE07", typeof(TutorialMovie07Command), "TutorialMovies");
            CreateCommand("Movie08", "MOVIE08", typeof(TutorialMovie08Command), "TutorialMovies");
            CreateCommand("Movie09", "MOVIE09", typeof(TutorialMovie09Command), "TutorialMovies");
            CreateCommand("Movie10", "MOVIE10", typeof(TutorialMovie10Command), "TutorialMovies");
            CreateCommand("Movie11", "MOVIE11", typeof(TutorialMovie11Command), "TutorialMovies");
            CreateCommand("Movie12", "MOVIE12", typeof(TutorialMovie12Command), "TutorialMovies");
            CreateCommand("Movie13", "MOVIE13", typeof(TutorialMovie13Command), "TutorialMovies");
            CreateCommand("Movie14", "MOVIE14", typeof(TutorialMovie14Command), "TutorialMovies");
            CreateCommand("Movie15", "MOVIE15", typeof(TutorialMovie15Command), "TutorialMovies");
            CreateCommand("Movie16", "MOVIE16", typeof(TutorialMovie16Command), "TutorialMovies");
            CreateCommand("Movie17", "MOVIE17", typeof(TutorialMovie17Command), "TutorialMovies");
            #endregion

            #region preNorbeviaOnTheWeb SUB MENU
            // HomePage and SendBugReport sit under NorbeviaWeb and, like the other Help children,
            // have no enable rule of their own.
            CreateCommand("HomePage", "NORBEVIA_HOME_PAGE", typeof(GotoNorbeviaHome), "NorbeviaWeb");
            CreateCommand("SendBugReport", "SEND_BUG_REPORT", typeof(GotoBugReport), "NorbeviaWeb");
            #endregion
            #endregion

            // Pre-mode commands are built before CAD commands. Toolbars and the tree look commands
            // up by key, so both methods must run before CreateToolBarAll and CreateTreeMenuAll.
            CreatePreCommands();
            CreateCadCommands();				
		}

        /// <summary>
        /// Registers every pre-mode entry under the main menus made in CreateCommandAll. Several
        /// entries here are themselves parents, such as preZoom, pre3DView, prePlanView, preSelect,
        /// preUnselect, preSetting, preImport, preExport and preBeam to preFooting, and their
        /// children are attached later in this same method, so a parent's call must come before its
        /// children's.
        /// </summary>
        private static void CreatePreCommands()
        {
            // manager and _menuManager refer to the same object; the body below uses both names.
            IMenuManager manager = _menuManager;
            
            #region PreFile 

            // Ctrl+N and Ctrl+O are bound to the project commands here; the CAD file entries made
            // in CreateCadCommands get icons but no shortcuts.
            CreateCommand("NewProject", "NEW_PROJECT", typeof(NewProjectCommand), "preFile", manager.GetIcon("NEW Project"), Shortcut.CtrlN);
            CreateCommand("OpenProject", "OPEN_PROJECT...", typeof(OpenProjectCommand), "preFile",manager.GetIcon("OPEN Project"), Shortcut.CtrlO);
            // CloseProject has an icon and no shortcut, and its switch rule needs both the project
            // database and an active child window.
            CreateCommand("CloseProject", "CLOSE_PROJECT", typeof(CloseProjectCommand), "preFile",manager.GetIcon("CLOSE Project"));
            __Seperator__("preFile");
            CreateCommand("ProjectInfo", "PROJECT__INFOMATION", typeof(ProjectInfoCommand), "preFile",_menuManager.GetIcon("PROJECT information"));
            __Seperator__("preFile");
            // The key preSave, not the class, is what ties this entry to the ToolBar toolbar and
            // to its switch case, so renaming the key means changing all three places.
            CreateCommand("preSave", "SAVE", typeof(PeojectSaveCommand), "preFile", _menuManager.GetIcon("SAVE"));
			CreateCommand("preSaveAs", "SAVE_AS", typeof(PeojectSaveAsCommand), "preFile");
            __Seperator__("preFile");
			// preImport and preExport are classless parents. Each gets one child after the preDWG
			// block, which is why they must be created here first.
			CreateCommand("preImport", "IMPORT", null, "preFile");
			CreateCommand("preExport", "EXPORT", null, "preFile");
            __Seperator__("preFile");
            // prePrint, prePrintPreView, prePrintSetup and preMultiPrint share one switch rule, so
            // they are enabled or disabled together.
            CreateCommand("prePrint", "PRINT", typeof(PrintCommand), "preFile", _menuManager.GetIcon("Print"));
			CreateCommand("preMultiPrint", "MULTIPRINT", typeof(MultiPrintCommand), "preFile");
            __Seperator__("preFile");
            CreateCommand("prePrintPreView", "PRINT_PREVIEW", typeof(PrintPreviewCommand), "preFile", _menuManager.GetIcon("PRINTE PREVIEW"));
			CreateCommand("prePrintSetup", "PRINT_SETUP", typeof(PrintSetupCommand), "preFile");
            __Seperator__("preFile");
            // preRecentFiles has no class, and the switch forces it enabled in every state, even
            // with nothing open.
            CreateCommand("preRecentFiles", "RECENTFILES", null, "preFile");
            __Seperator__("preFile");
			CreateCommand("Exit", "EXIT", typeof(ExitCommand), "preFile");
        	#endregion


			#region PreView
            CreateCommand("preRedraw", "REDRAW", typeof(PreViewRedrawCommand), "preView", _menuManager.GetIcon("REDRAW"));
            CreateCommand("preRegen", "REGEN", typeof(PreViewRegenCommand), "preView", _menuManager.GetIcon("REGEN"));
            __Seperator__("preView");           
            #region preView Pan, Zoom command
			// PREPAN and the selection keys are toggle buttons, so they show a checked state while
			// their mode is active, unlike the plain commands around them.
			CreateCommand(PREPAN, "PAN", CommandType.ToggleButton, typeof(PreViewPanCommand), "preView", _menuManager.GetIcon("PAN"));
			// preZoom is a classless parent whose entries are attached in the preZoom block after
			// the preDWG section; the switch enables it whenever any view is selected.
			CreateCommand("preZoom", "ZOOM", null, "preView");
			#endregion
			__Seperator__("preView");
			// pre3DView is a parent filled in the 3D View block further down, and it accepts a
			// selected view of either mode.
			CreateCommand("pre3DView", "3D_VIEW", null, "preView");
            // The dynamic view toggle uses the DynamicPan icon and is refused in CAD views, unlike
            // its parent menu pre3DView, which accepts a view of either mode.
            CreateCommand(PRE3DDYNAMICVIEW, "3D_DYNAMICVIEW", CommandType.ToggleButton, typeof(PreView3DDynamicViewCommand), "preView", _menuManager.GetIcon("DynamicPan"));
            __Seperator__("preView");
			// preWire through preRender are plain commands, not toggles. preWire, preShade and
			// preRender are also placed on TB_ZOOM, but preHide is not.
			CreateCommand("preWire", "WIRE", typeof(PreViewWireCommand), "preView", _menuManager.GetIcon("Wire"));
            CreateCommand("preHide", "HIDE", typeof(PreViewHideCommand), "preView", _menuManager.GetIcon("HIDE"));
			CreateCommand("preShade", "SHADE", typeof(PreViewShadeCommand), "preView", _menuManager.GetIcon("Shade"));
            CreateCommand("preRender", "RENDER", typeof(PreViewRenderCommand), "preView", _menuManager.GetIcon("RENDER"));
            __Seperator__("preView");			 
			// preSelect and preUnselect are parents filled by the Select block below.
			CreateCommand("preSelect", "SELECT_", null, "preView");
            CreateCommand("preUnselect", "UNSELECT", null, "preView");			 
            __Seperator__("preView");
            CreateCommand("preDisplayOption", "DISPLAY_OPTION...", typeof(PreViewDisplayOptionCommand), "preView", _menuManager.GetIcon("DisplayOption"));

			#endregion

			#region preModel
			// preParameters is the first child of preModel, so it becomes the first node under
			// preModel when CreateTreeMenuAll mirrors this menu into the tree.
			CreateCommand("preParameters", "PARAMETERS", typeof(ParameterDlgCommand), "preModel", _menuManager.GetIcon("Parameter"));
            __Seperator__("preModel");
			// preAxis is also the first button on TB_ZOOM, yet its switch rule is IsProjectOpened,
			// not a view check, so it stays on in any view once a project is open.
			CreateCommand("preAxis", "AXIS", typeof(ModelAxisCommand), "preModel", _menuManager.GetIcon("Axis"));
			CreateCommand("preRebarSpliceMethod", "REBARSPLICEMETHODDLG_REBARSPLICEMETHOD", typeof(ModelRebarSpliceMethodCommand), "preModel");
			// preBeam to preFooting are parents whose children come in the per-member blocks
			// below. CreateTreeMenuAll expands each of them except preBrace.
			CreateCommand("preBeam", "BEAM", null, "preModel");
			CreateCommand("preColumn", "COLUMN", null, "preModel");
			CreateCommand("preBrace", "BRACE", null, "preModel");
			CreateCommand("preWall", "WALL", null, "preModel");
			CreateCommand("preSlab", "SLAB", null, "preModel");
			CreateCommand("preFooting", "FOOTING", null, "preModel");
			CreateCommand("preSimilarFlr", "SIMILARFLOOR", typeof(SimilarFloorDlgCommand), "preModel");
			CreateCommand("preGenNote", "GENERAL_NOTES", typeof(GeneralNotesDlgCommand), "preModel", _menuManager.GetIcon("General Notes"));
			__Seperator__("preModel");
			CreateCommand("preChangeEcc", "CHANGE_MEMBER'S_ECCENTRICITY", typeof(ModelChangeEccentricityCommand), "preModel", _menuManager.GetIcon("Eccentricity"));
			CreateCommand("preModifySteelJoint", "MODIFY_STEEL_JOINT", typeof(ModelChangeSteelJointCommand), "preModel", _menuManager.GetIcon("Connection"));
			__Seperator__("preModel");
			#endregion

			#region preDWG
            #region Settings SUB MENU

            // preSetting is created under preDWG here, and its entries are added further down
            // under "preSetting".
            CreateCommand("preSetting", "SETTING", null, "preDWG");
            #region Settings II SUB MENU
			// These style entries are attached directly under preDWG, not under preSetting, so
			// they sit beside preSetting both in the drawing menu and in the tree built from it.
			CreateCommand("prePlanStyle", "PLAN_STYLE", typeof(PlanStyleDlgCommand), "preDWG", _menuManager.GetIcon("Plan Style"));
			CreateCommand("preSectStyle", "SECTION_STYLE", typeof(SectionStyleDlgCommand), "preDWG", _menuManager.GetIcon("Section Style"));
			CreateCommand("preMemListStyle", "MEMBER_LIST_STYLE", typeof(ListStyleDlgCommand), "preDWG", _menuManager.GetIcon("Member List Style"));
			CreateCommand("preGenNoteStyle", "GENERAL_NOTES_STYLE", typeof(GenNoteStyleDlgCommand), "preDWG", _menuManager.GetIcon("General Notes Style"));
			CreateCommand("preSlabStyle", "SLAB_STYLE", typeof(SlabStyleDlgCommand), "preDWG");
			CreateCommand("preLoadSaveSetting", "LOAD_&_SAVE_SETTING", typeof(LoadSaveSettingDlgCommand), "preDWG", _menuManager.GetIcon("Load_Save the Environment"));
			#endregion
			__Seperator__("preDWG");
			CreateCommand("preOutputOption", "OUTPUT_OPTION", typeof(OutputOptionDlgCommand), "preDWG",_menuManager.GetIcon("optput option"));	
			__Seperator__("preDWG");
			// preGenerate is the only preDWG entry with a shortcut, Ctrl+G.
			CreateCommand("preGenerate", "GENERATE", typeof(GenerateCommand), "preDWG", _menuManager.GetIcon("Generate"), Shortcut.CtrlG);
			#endregion
            // Import and export entries hang under the preImport and preExport parents created in
            // the file menu above.
            CreateCommand("preImportNeutralFile", "NEUTRAL_FILE", typeof(FileImportNeutralFile), "preImport", _menuManager.GetIcon("NORBEVIA-Gen(import)"), Shortcut.CtrlI);
            CreateCommand("preExportGen", "NORBEVIA/Gen", null, "preExport", _menuManager.GetIcon("NORBEVIA-Gen(export)"));	
            #endregion
            #region preZoom command
			// The pre zoom entries use the same icon names as the CAD zoom commands, so both modes
			// show the same pictures for matching actions.
			CreateCommand("prePrevious", "PREVIOUS", typeof(PreViewZoomPreviousCommand), "preZoom", _menuManager.GetIcon("ZOOM PREVIOUS-1"));
			// PREWINDOW is referenced by constant here, on TB_ZOOM and in the switch, so all three
			// stay in step if its value changes.
			CreateCommand(PREWINDOW, "WINDOW", typeof(PreViewZoomWindowCommand), "preZoom", _menuManager.GetIcon("ZOOM WINDOW"));
			__Seperator__("preZoom");
			CreateCommand("preIn", "IN", typeof(PreViewZoomInCommand), "preZoom", _menuManager.GetIcon("ZOOM IN"));
			CreateCommand("preOut", "OUT", typeof(PreViewZoomOutCommand), "preZoom", _menuManager.GetIcon("ZOOM OUT"));
			__Seperator__("preZoom");
			CreateCommand("preAll", "ALL", typeof(PreViewZoomAllCommand), "preZoom", _menuManager.GetIcon("ZOOM ALL"));
			CreateCommand("preExtents", "EXTENTS", typeof(PreViewZoomExtentsCommand), "preZoom", _menuManager.GetIcon("ZOOM EXTENTS"));
			#endregion
            #region 3D View
			// preVPoint has an icon but no class. prePlanView is a parent whose three UCS children
			// are attached at the end of this block, after it exists.
			CreateCommand("preVPoint", "VPOINT", null, "pre3DView", _menuManager.GetIcon("VPOINT"));
			CreateCommand("prePlanView", "PLAN_VIEW", null, "pre3DView");
			__Seperator__("pre3DView");
			// The six orthographic views and the four isometric views are placed on TB_3D_VIEW in
			// this same order, with a separator between the two groups as here.
			CreateCommand("preTopView", "TOP", typeof(PreViewTopCommand), "pre3DView", _menuManager.GetIcon("TOP VIEW"));
			CreateCommand("preBotView", "BOTTOM", typeof(PreViewBottomCommand), "pre3DView", _menuManager.GetIcon("BOTTOM VIEW"));
			CreateCommand("preLeftView", "LEFT", typeof(PreViewLeftCommand), "pre3DView", _menuManager.GetIcon("LEFT VIEW"));
			CreateCommand("preRightView", "RIGHT", typeof(PreViewRightCommand), "pre3DView", _menuManager.GetIcon("RIGHT VIEW"));
			CreateCommand("preFrontView", "FRONT", typeof(PreViewFrontCommand), "pre3DView", _menuManager.GetIcon("FRONT VIEW"));
			CreateCommand("preBackView", "BACKVIEW", typeof(PreViewBackCommand), "pre3DView", _menuManager.GetIcon("BACK VIEW"));
			__Seperator__("pre3DView");
			CreateCommand("preSwIso", "SW_ISOMETRIC", typeof(PreViewIsoSWCommand), "pre3DView", _menuManager.GetIcon("SW Isometric"));
			CreateCommand("preSelso", "SE_ISOMETRIC", typeof(PreViewIsoSECommand), "pre3DView", _menuManager.GetIcon("SE Isometric"));
			CreateCommand("preNeIso", "NE_ISOMETRIC", typeof(PreViewIsoNECommand), "pre3DView", _menuManager.GetIcon("NE Isometric"));
			CreateCommand("preNwIso", "NW_ISOMETRIC", typeof(PreViewIsoNWCommand), "pre3DView", _menuManager.GetIcon("NW Isometric"));

			// These are attached only after their parent prePlanView exists. preCurUcs and
			// preWorldUcs are gated on IsProjectOpened in the switch.
			CreateCommand("preCurUcs", "CURRENT_UCS", null, "prePlanView");
			CreateCommand("preWorldUcs", "WORLD_UCS", null, "prePlanView");
			CreateCommand("preNamedUcs", "NAMED_UCS", null, "prePlanView");			
			#endregion

			#region Select SUB MENU
			// Captions in this block are passed already through TC._K as the name argument, and
			// CreateCommand applies TC._K to the name again for the text.
			CreateCommand(PRESELSINGLE, TC._K("SELECTSINGLE"), CommandType.ToggleButton, typeof(SelectSingleCommand), "preSelect", _menuManager.GetIcon("SelectSingle"));
			CreateCommand(PRESELWINDOW, TC._K("SELECTWINDOW"), CommandType.ToggleButton, typeof(SelectWindowCommand), "preSelect", _menuManager.GetIcon("SelectWindow"));
			CreateCommand(PRESELCROSSING, TC._K("SELECTCROSSING"), CommandType.ToggleButton, typeof(SelectCrossingCommand), "preSelect", _menuManager.GetIcon("SelectCross"));
			// preSelAll and preUnselAll are plain commands, while the single, window and crossing
			// entries around them are toggles.
			CreateCommand("preSelAll", TC._K("SELECTALL"), typeof(SelectAllCommand), "preSelect", _menuManager.GetIcon("Select All"));
			CreateCommand(PREUNSELSINGLE, TC._K("UNSELECTSINGLE"), CommandType.ToggleButton, typeof(UnselectSingleCommand), "preUnselect", _menuManager.GetIcon("UnselectSingle"));
			CreateCommand(PREUNSELWINDOW, TC._K("UNSELECTWINDOW"), CommandType.ToggleButton, typeof(UnselectWindowCommand), "preUnselect", _menuManager.GetIcon("UnselectWindow"));
			CreateCommand(PREUNSELCROSSING, TC._K("UNSELECTCROSSING"), CommandType.ToggleButton, typeof(UnselectCrossingCommand), "preUnselect", _menuManager.GetIcon("UnselectCross"));
			CreateCommand("preUnselAll", TC._K("UNSELECTALL"), typeof(UnselectAllCommand), "preUnselect", _menuManager.GetIcon("UnselectAll"));
			#endregion

			#region Settings SUB MENU
			// These entries form the Setting submenu created under preDWG above. They also appear
			// in the tree beneath preSetting, because the preDWG branch is mirrored with its
			// submenus.
			CreateCommand("preLayer", "LAYER", typeof(LayerSettingDlgCommand), "preSetting", _menuManager.GetIcon("Layer"));
			CreateCommand("preTextStyle", "TEXT_STYLE", typeof(TextStyleSettingDlgCommand), "preSetting", _menuManager.GetIcon("Text Style"));
			CreateCommand("preDimStyle", "DIMENSION_STYLE", typeof(DimStyleSettingDlgCommand), "preSetting", _menuManager.GetIcon("Dimension Style"));
			CreateCommand("preSymbol", "SYMBOL", typeof(SymbolSettingDlgCommand), "preSetting", _menuManager.GetIcon("Symbol"));
            CreateCommand("preHatchStyle", "HATCH_STYLE", typeof(HatchStyleSettingDlgCommand), "preSetting");
			#endregion

			#region Beam SUB MENU
			// The member menus reuse the same resource names, such as ARRANGE_REBAR_AUTOMATICALLY
			// and AUTOMATIC_GROUPING, but each with a distinct key, so every member's entries are
			// separate commands and none is reused by key.
			CreateCommand("preBeamArrRebarAuto", "ARRANGE_REBAR_AUTOMATICALLY", typeof(ModelBeamAutoArrangeRebarCommand), "preBeam", _menuManager.GetIcon("Arrange Beam Rebar Automatically(alt1)"));
			CreateCommand("preBeamArrRebarMethod", "ARRANGE_REBAR_BY_METHOD", typeof(ModelBeamMethodArrangeRebarCommand), "preBeam", _menuManager.GetIcon("Arrange Beam Rebar Automatically(alt1)"));
			CreateCommand("preModBeamRebarTable", TC._K("TableEditRebar"), typeof(ModBeamRebarTable), "preBeam", _menuManager.GetIcon("Modify Table of Beam Rebar Info"));
			__Seperator__("preBeam");
			CreateCommand("preBeamAutoGroup", "AUTOMATIC_GROUPING", typeof(ModelBeamAutoGroupingCommand), "preBeam", _menuManager.GetIcon("Automatic Beam Grouping"));
			CreateCommand("preBeamManualGroup", "MANUAL_GROUPING", typeof(ManualGroupBeamCommand), "preBeam", _menuManager.GetIcon("Manual beam gropuing"));
			CreateCommand("preModBeamGroupTable", TC._K("TableEditGroup"), typeof(ModBeamGroupTable), "preBeam");
			#endregion

			#region Column SUB MENU
			// Column gets only an automatic arrange entry, while Beam above also has an
			// arrange-by-method entry.
			CreateCommand("preColumnArrRebarAuto", "ARRANGE_REBAR_AUTOMATICALLY", typeof(ModelColumnAutoArrangeRebarCommand), "preColumn", _menuManager.GetIcon("Arrange Columm Rebar Automatically(alt2)"));
			CreateCommand("preModColumnRebarTable", TC._K("TableEditRebar"), typeof(ModColumnRebarTable), "preColumn", _menuManager.GetIcon("Modify Table of Columm Rebar Info"));
			__Seperator__("preColumn");
			CreateCommand("preColumnAutoGroup", "AUTOMATIC_GROUPING", typeof(ModelColumnAutoGroupingCommand), "preColumn", _menuManager.GetIcon("Automatic Columm Grouping Brace"));
			CreateCommand("preColumnManualGroup", "MANUAL_GROUPING", typeof(ManualGroupColumnCommand), "preColumn", _menuManager.GetIcon("Manual column Gropuing"));
			CreateCommand("preModColumnGroupTable", TC._K("TableEditGroup"), typeof(ModColumnGroupTable), "preColumn");
			#endregion

			#region Brace SUB MENU
			// Brace borrows the column icons by name, including the rebar table icon, so the two
			// menus look alike.
			CreateCommand("preBraceArrRebarAuto", "ARRANGE_REBAR_AUTOMATICALLY", typeof(ModelBraceAutoArrangeRebarCommand), "preBrace", _menuManager.GetIcon("Arrange Columm Rebar Automatically(alt2)"));
			CreateCommand("preModBraceRebarTable", TC._K("TableEditRebar"), typeof(ModBraceRebarTable), "preBrace", _menuManager.GetIcon("Modify Table of Columm Rebar Info"));
			__Seperator__("preBrace");
			CreateCommand("preBraceAutoGroup", "AUTOMATIC_GROUPING", typeof(ModelBraceAutoGroupingCommand), "preBrace", _menuManager.GetIcon("Automatic Columm Grouping Brace"));
			CreateCommand("preBraceManualGroup", "MANUAL_GROUPING", typeof(ManualGroupBraceCommand), "preBrace", _menuManager.GetIcon("Manual Columm Grouping Brace"));
			CreateCommand("preModBraceGroupTable", TC._K("TableEditGroup"), typeof(ModBraceGroupTable), "preBrace");
			#endregion

			#region Wall SUB MENU
			CreateCommand("preWallArrRebarAuto", "ARRANGE_REBAR_AUTOMATICALLY", typeof(ModelWallAutoArrangeRebarCommand), "preWall", _menuManager.GetIcon("Arrange Wall Rebar Automatically"));
			CreateCommand("preModWallRebarTable", TC._K("TableEditRebar"), typeof(ModWallRebarTable), "preWall", _menuManager.GetIcon("Modify Table of Wall Rebar Info"));
			__Seperator__("preWall");
			CreateCommand("preWallAutoGroup", "AUTOMATIC_GROUPING", typeof(ModelWallAutoGroupingCommand), "preWall", _menuManager.GetIcon("Automatic Wall Grouping"));
			CreateCommand("preWallManualGroup", "MANUAL_GROUPING", typeof(ManualGroupWallCommand), "preWall", _menuManager.GetIcon("Manual Wall Grouping"));
			CreateCommand("preModWallGroupTable", TC._K("TableEditGroup"), typeof(ModWallGroupTable), "preWall");
			#endregion

			#region Slab SUB MENU
			// The slab zone entry borrows the wall arrange icon by name.
			CreateCommand("preSlabDefineSlabZone", "DEFINE_SLAB_ZONE", typeof(ModelSlabDefineZoneCommand), "preSlab", _menuManager.GetIcon("Arrange Wall Rebar Automatically"));
			#endregion

			#region Footing SUB MENU
			// Footing has arrange and grouping entries but no table editors, unlike the other
			// member menus.
			CreateCommand("preFootingArrRebarAuto", "ARRANGE_REBAR_AUTOMATICALLY", typeof(ModelIsoFootingAutoArrangeRebarCommand), "preFooting", _menuManager.GetIcon("Arrange Footing Rebar Automatically"));
            __Seperator__("preFooting");
			CreateCommand("preFootingAutoGroup", "AUTOMATIC_GROUPING", typeof(ModelIsoFootingAutoGroupingCommand), "preFooting", _menuManager.GetIcon("Automatic Footing Grouping"));
			CreateCommand("preFootingManualGroup", "MANUAL_GROUPING", typeof(ManualGroupFootingCommand), "preFooting", _menuManager.GetIcon("Manual Footing Grouping"));
			#endregion			

			#region preDgnInfo SUB MENU
			CreateCommand("preDgnThk", "DesignThickness", typeof(DesignThicknessRefCommand), "preDgnInfo");
			CreateCommand("preTableRebar", "Table_RebarAreaDia", typeof(TableRebarRefCommand), "preDgnInfo");
			#endregion

            // This command is registered without any menu entry. It can only run by key and never
            // appears in the menu or the tree.
            _menu.AddInvisibleCommand("AllMemberGrouping", typeof(ModelAllMemberAutoGroupingCommand));
        }

        /// <summary>
        /// Registers the CAD-mode entries under the cad top menus, plus several invisible commands
        /// that run only by key. The snap commands registered here get their only visible form when
        /// CreateToolBarAll places them on TB_OSNAP through AddToolbarForNonMenuCmd.
        /// </summary>
        private static void CreateCadCommands()
        {
            IMenuManager manager = _menuManager;

            //Insert Invisible command
			_menu.AddInvisibleCommand("cadPurge", typeof(CmdPurge));
			_menu.AddInvisibleCommand("cadChange", typeof(CmdChange));

			#region OBJECTSNAP Setting
			// The snap commands become visible only as TB_OSNAP buttons; their order and grouping
			// there are set by the toolbar code, not by the order of these registrations.
			_menu.AddInvisibleCommand("osnap_endp", typeof(Cmdosnap_endp));
			_menu.AddInvisibleCommand("osnap_mid", typeof(Cmdosnap_mid));
			_menu.AddInvisibleCommand("osnap_int", typeof(Cmdosnap_int));
			_menu.AddInvisibleCommand("osnap_cen", typeof(Cmdosnap_cen));
			_menu.AddInvisibleCommand("osnap_qua", typeof(Cmdosnap_qua));
			_menu.AddInvisibleCommand("osnap_tan", typeof(Cmdosnap_tan));
			_menu.AddInvisibleCommand("osnap_per", typeof(Cmdosnap_per));
			_menu.AddInvisibleCommand("osnap_ins", typeof(Cmdosnap_ins));
			_menu.AddInvisibleCommand("osnap_nod", typeof(Cmdosnap_nod));
			_menu.AddInvisibleCommand("osnap_nea", typeof(Cmdosnap_nea));
			_menu.AddInvisibleCommand("osnap_non", typeof(Cmdosnap_non));
			_menu.AddInvisibleCommand("osnap_setting", typeof(Cmdosnap_setting));
			#endregion
			
			#region CAD FILE SUB MENU
            // The CAD file entries reuse the project icons by name, NEW Project and OPEN Project,
            // but run drawing classes under their own keys.
            CreateCommand("cadNewDrawing", "NEW_DRAWING", typeof(CmdFileNewDrawing), "cadFile", _menuManager.GetIcon("NEW Project"));
            CreateCommand("cadOpenDrawing", "OPEN_DRAWING...", typeof(CmdFileOpenDrawing), "cadFile", _menuManager.GetIcon("OPEN Project"));
            CreateCommand("cadCloseDrawing", "CLOSE_DRAWING", typeof(CmdFileCloseDrawing), "cadFile", _menuManager.GetIcon("Close Drawing"));
			__Seperator__("cadFile");    			
            // cadSave and preSave share the SAVE resource name but are different keys, so each
            // keeps its own class and its own enable rule.
            CreateCommand("cadSave", "SAVE", typeof(CmdFileSave), "cadFile", _menuManager.GetIcon("SAVE"));
            CreateCommand("cadSaveAs", "SAVE_AS", typeof(CmdFileSaveAs), "cadFile");
			__Seperator__("cadFile");
            CreateCommand("cadPrint", "PRINT", typeof(CmdFilePrint), "cadFile", _menuManager.GetIcon("Print"));
            CreateCommand("cadMultiPrint", "MULTIPRINT", typeof(CmdFileMultiPrint), "cadFile");
			__Seperator__("cadFile");
            CreateCommand("cadPrintPreview", "PRINT_PREVIEW", typeof(CmdFilePrintPreview), "cadFile", _menuManager.GetIcon("PRINTE PREVIEW"));
            CreateCommand("cadPrintSetup", "PRINT_SETUP", typeof(CmdFilePrintSetup), "cadFile");
			__Seperator__("cadFile");            			
            // cadRecentFiles is a classless parent whose state follows IsActivateCadView, unlike
            // preRecentFiles, which is always on.
            CreateCommand("cadRecentFiles", "RECENT_FILES", null, "cadFile");
            __Seperator__("cadFile");
			CreateCommand("cadExit", "EXIT", typeof(CmdFileExit), "cadFile");
			#endregion

			#region CAD VIEW SUB MENU
			// cadZoom is invisible, while the individual zoom commands below get menu entries of
			// their own.
			_menu.AddInvisibleCommand("cadZoom", typeof(CmdZoom));
			CreateCommand("cadRedraw", "REDRAW", typeof(CmdRedraw), "cadView", _menuManager.GetIcon("REDRAW"));
            CreateCommand("cadRegen", "REGEN", typeof(CmdRegen), "cadView", _menuManager.GetIcon("REGEN"));
            __Seperator__("cadView");
            // cadPan is a plain command, not a toggle like PREPAN.
            CreateCommand("cadPan", "PAN", typeof(CmdPan), "cadView", _menuManager.GetIcon("PAN"));
            __Seperator__("cadView");
            // Each CAD zoom mode is its own entry in the CAD View menu, whereas pre mode groups
            // the zoom modes under the preZoom submenu.
            CreateCommand("cadZoomPre", "ZOOM_PREVIOUS", typeof(CmdZoomPrevious), "cadView", _menuManager.GetIcon("ZOOM PREVIOUS-1"));
            CreateCommand("cadZoomWin", "ZOOM_WINDOW", typeof(CmdZoomWindow), "cadView", _menuManager.GetIcon("ZOOM WINDOW"));
            __Seperator__("cadView");
            CreateCommand("cadZoomScale", "ZOOM_SCALE", typeof(CmdZoomScale), "cadView", _menuManager.GetIcon("ZOOM SCALE"));
			__Seperator__("cadView");
			CreateCommand("cadZoomIn", "ZOOM_IN", typeof(CmdZoomIn), "cadView", _menuManager.GetIcon("ZOOM IN"));
            CreateCommand("cadZoomOut", "ZOOM_OUT", typeof(CmdZoomOut), "cadView", _menuManager.GetIcon("ZOOM OUT"));
			__Seperator__("cadView");
            CreateCommand("cadZoomAll", "ZOOM_ALL", typeof(CmdZoomAll), "cadView", _menuManager.GetIcon("ZOOM ALL"));
            CreateCommand("cadZoomExt", "ZOOM_EXTENTS", typeof(CmdZoomExtents), "cadView", _menuManager.GetIcon("ZOOM EXTENTS"));
			#endregion
 
			#region INSERT SUB MENU
			CreateCommand("cadDrwLib", "DRAWING_LIBRARY...", typeof(CmdInsertDrawingLibrary), "cadInsert");
			__Seperator__("cadInsert");
			CreateCommand("cadBlock", "BLOCK", typeof(CmdInsertBlock), "cadInsert", _menuManager.GetIcon("Insert"));
			#endregion

			#region FORMAT SUB MENU
			// cadLayoutSetting has no switch case and stays enabled. cadSettings and
			// cadStyleSetting are classless parents filled in the DRW Settings block further down.
			CreateCommand("cadLayoutSetting", "DRWLAYOUTSETTING2", typeof(CmdFormatDrwLayoutSetting), "cadFormat");
            CreateCommand("cadSettings", "A60_Setting", null, "cadFormat");
            CreateCommand("cadStyleSetting", "DRWSTYLESETTING", null, "cadFormat");
			__Seperator__("cadFormat");
            // This is the first registration of cadLayer, so its caption, icon and class come from
            // this call; the same key is also placed on TB_LayerInfo.
            CreateCommand("cadLayer", "LAYER...", typeof(CmdFormatLayerManager), "cadFormat", _menuManager.GetIcon("Layer"));
			__Seperator__("cadFormat");
            // Of the colour, linetype, lineweight and scale entries, only cadLTScale has a switch
            // case; the other three stay enabled in any state.
            CreateCommand("cadDDColor", "COLOR...", typeof(CmdFormatDDColor), "cadFormat", _menuManager.GetIcon("Color"));
            CreateCommand("cadLinetype", "LINETYPE", typeof(CmdFormatLinetype), "cadFormat", _menuManager.GetIcon("LineType"));
            CreateCommand("cadLineweight", "LINEWEIGHT", typeof(CmdFormatLineweight), "cadFormat", _menuManager.GetIcon("LineWeight"));
            CreateCommand("cadLTScale", "LTSCALE", typeof(CmdFormatLTScale), "cadFormat", _menuManager.GetIcon("LTScale"));
            __Seperator__("cadFormat");
			CreateCommand("cadStyle", "TEXTSTYLE...", typeof(CmdFormatStyle), "cadFormat", _menuManager.GetIcon("Text Editor"));
			CreateCommand("cadDDim", "DIMENSIONSTYLE...", typeof(CmdFormatDDim), "cadFormat", _menuManager.GetIcon("Dimension Style"));
            CreateCommand("cadLimits", "DRAWINGLIMITS", typeof(CmdFormatLimits), "cadFormat", _menuManager.GetIcon("Limits"));

			#region FORMAT LAYER SUB MENU
			// cadLayer already exists from the Format entry above, so this call reuses that
			// command object unchanged and only adds it again under cadLayerManager. Its text and
			// icon stay as first set, while CmdFormatLayer is what this call hands to AddCommand.
			CreateCommand("cadLayer", "LAYER...", typeof(CmdFormatLayer),"cadLayerManager", _menuManager.GetIcon("Layer"));						           			
			#endregion
			#endregion

			#region DRAW SUB MENU
			#region  DRAW ARCHITECTURE SUB MENU
			// cadDrwSlab, cadDrwGuideMap, cadDrwStair and cadDrwSymbol each run a class and also
			// become parents for the entries attached after the DRW Settings block.
			CreateCommand("cadDrwSlab", "SLAB", typeof(CmdDrawSlab), "cadDraw");
			__Seperator__("cadDraw");
			CreateCommand("cadDrwGuideMap", "GUIDEMAP", typeof(CmdDrawGuideMap), "cadDraw");
			__Seperator__("cadDraw");
            CreateCommand("cadDrwStair", "STAIR", typeof(CmdDrawStair), "cadDraw");
			CreateCommand("cadDrwSymbol", "SYMBOL", typeof(CmdDrawSymbol), "cadDraw");
			__Seperator__("cadDraw");
			#region DRW Item SUB MENU
            // Line through Arc form the first group of drawing primitives, and the same keys start
            // TB_DRAW in this order.
            CreateCommand("cadDrwLine", "LINE", typeof(CmdDrawLine), "cadDraw", _menuManager.GetIcon("Line"));
            CreateCommand("cadDrwMLine", "MULTILINE", typeof(CmdDrawMultiLine), "cadDraw", _menuManager.GetIcon("MultiLine"));
            CreateCommand("cadDrwPLine", "POLYLINE", typeof(CmdDrawPolyLine), "cadDraw", _menuManager.GetIcon("PolyLine"));
            CreateCommand("cadDrwPolygon", "POLYGON", typeof(CmdDrawPolygon), "cadDraw", _menuManager.GetIcon("Polygon"));
            CreateCommand("cadDrwRect", "RECTANGLE", typeof(CmdDrawRectangle), "cadDraw", _menuManager.GetIcon("Rectangle"));
            CreateCommand("cadDrwArc", "ARC", typeof(CmdDrawArc), "cadDraw", _menuManager.GetIcon("Arc"));
			__Seperator__("cadDraw");
            CreateCommand("cadDrwCircle", "CIRCLE", typeof(CmdDrawCircle), "cadDraw", _menuManager.GetIcon("Circle"));
			__Seperator__("cadDraw");
            CreateCommand("cadDrwEllipse", "ELLIPSE", typeof(CmdDrawEllipse), "cadDraw", _menuManager.GetIcon("Ellipse"));
			__Seperator__("cadDraw");
            // cadDrwText is a classless parent whose only child, cadDrwTextSingle, is attached at
            // the end of the Draw block.
            CreateCommand("cadDrwText", "TEXT2", null, "cadDraw", _menuManager.GetIcon("Text"));
			__Seperator__("cadDraw");
            CreateCommand("cadDrwBlock", "BLOCK", typeof(CmdDrawBlock), "cadDraw", _menuManager.GetIcon("Block"));
            CreateCommand("cadDrwHatch", "HATCH", typeof(CmdDrawHatch), "cadDraw", _menuManager.GetIcon("Hatch"));
            // cadPoint is in the Draw menu but is not placed on TB_DRAW.
            CreateCommand("cadPoint", "POINT", typeof(CmdDrawPoint), "cadDraw", _menuManager.GetIcon("Point"));
			#endregion			
			#endregion

			#region DRW Settings SUB MENU
            // These cadSettings children mirror the pre-mode preSetting entries with CAD-side
            // classes under separate keys. None has a switch case, so they stay enabled while
            // their parent is reachable.
            CreateCommand("cadSetLayer", "LAYER", typeof(CmdFormatLayerSettingDlgCommand), "cadSettings", _menuManager.GetIcon("Layer"));
            CreateCommand("cadSetTextStyle", "TEXT_STYLE", typeof(CmdFormatTextStyleSettingDlgCommand), "cadSettings", _menuManager.GetIcon("Text Style"));
            CreateCommand("cadSetDimStyle", "DIMENSION_STYLE", typeof(CmdFormatDimStyleSettingDlgCommand), "cadSettings", _menuManager.GetIcon("Dimension Style"));
            CreateCommand("cadSetSymbol", "SYMBOL", typeof(CmdFormatSymbolSettingDlgCommand), "cadSettings", _menuManager.GetIcon("Symbol"));
            CreateCommand("cadSetLoadSaveSetting", "LOAD_&_SAVE_SETTING", typeof(CmdFormatLoadSaveSettingDlgCommand), "cadSettings", _menuManager.GetIcon("Load_Save the Environment"));
            // cadHatchStyle runs the same class as preHatchStyle but under its own key, so the two
            // commands are independent.
            CreateCommand("cadHatchStyle", "HATCH_STYLE", typeof(HatchStyleSettingDlgCommand), "cadSettings");

			#region DRW Style Setting SUB MENU
			// These mirror prePlanStyle to preSlabStyle, again as separate keys with CAD-side
			// classes.
			CreateCommand("cadSetPlanStyle", "PLAN_STYLE", typeof(CmdFormatPlanStyleDlgCommand), "cadStyleSetting", _menuManager.GetIcon("Plan Style"));
			CreateCommand("cadSetSectStyle", "SECTION_STYLE", typeof(CmdFormatSectionStyleDlgCommand), "cadStyleSetting", _menuManager.GetIcon("Section Style"));
			CreateCommand("cadSetMemListStyle", "MEMBER_LIST_STYLE", typeof(CmdFormatListStyleDlgCommand), "cadStyleSetting", _menuManager.GetIcon("Member List Style"));
			CreateCommand("cadSetGenNoteStyle", "GENERAL_NOTES_STYLE", typeof(CmdFormatGenNoteStyleDlgCommand), "cadStyleSetting", _menuManager.GetIcon("General Notes Style"));
			CreateCommand("cadSetSlabStyle", "SLAB_STYLE", typeof(CmdFormatSlabStyleDlgCommand), "cadStyleSetting");
			#endregion

			// Children are attached to cadDrwSlab only here, after the Draw block created the
			// parent, so the order of blocks in this method matters for the submenus.
			CreateCommand("cadDrwSlabSectDetail", "SECTION_DETAIL", typeof(CmdDrawSlabSectionDetail), "cadDrwSlab");
            CreateCommand("cadDrwSlabList", "SLAB_LIST", typeof(CmdDrawSlabList), "cadDrwSlab", _menuManager.GetIcon("Slab List"));
            CreateCommand("cadDrwSlabOpening", "SLAB_OPENING", typeof(CmdDrawSlabOpening), "cadDrwSlab");

			CreateCommand("cadDrwGuideMapColumn", "COLUMN2", typeof(CmdDrawGuideMapColumn), "cadDrwGuideMap");
			CreateCommand("cadDrwGuideMapGirder", "GIRDER2", typeof(CmdDrawGuideMapGirder), "cadDrwGuideMap");

			CreateCommand("cadDrwStairStraightType", "STAIR_STRAIGHT_TYPE", typeof(CmdDrawStairStarightType), "cadDrwStair");
            CreateCommand("cadDrwStairFoldingType", "STAIR_FOLDING_TYPE", typeof(CmdDrawStairFoldingType), "cadDrwStair");
            CreateCommand("cadDrwStairSection", "STAIR_SECTION_DRAW", typeof(CmdDrawStairSection), "cadDrwStair");

            CreateCommand("cadDrwSymTitle", "DRAWING_TITLE", typeof(CmdDrawSymbolTitle), "cadDrwSymbol");
            CreateCommand("cadDrwSymMemName", "MEMBER_NAME", typeof(CmdDrawSymbolMemberName), "cadDrwSymbol");
			__Seperator__("cadDrwSymbol");
            CreateCommand("cadDrwSymBalloonMark", "BALLOON_MARK", typeof(CmdDrawSymbolBalloonMark), "cadDrwSymbol");

            CreateCommand("cadDrwTextSingle", "SINGLE_LINE_TEXT", typeof(CmdDrawTextSingleLineText), "cadDrwText");
            #endregion
			#endregion		

			#region Dimension SUB MENU
			// These dimension entries appear on TB_DIMENSION in the same order and with the same
			// separators as this menu.
			CreateCommand("cadDimLinear", "LINEAR", typeof(CmdDimLinear), "cadDim", _menuManager.GetIcon("Linear"));
			CreateCommand("cadDimAligned", "ALIGNED", typeof(CmdDimAligned), "cadDim", _menuManager.GetIcon("Aligned"));
            __Seperator__("cadDim");
			CreateCommand("cadDimRadius", "RADIUS", typeof(CmdDimRadius), "cadDim", _menuManager.GetIcon("Radius"));
			CreateCommand("cadDimDiameter", "DIAMETER", typeof(CmdDimDiameter), "cadDim", _menuManager.GetIcon("Diameter"));
            __Seperator__("cadDim");
			CreateCommand("cadDimAngular", "DIMANGULAR", typeof(CmdDimAngular), "cadDim", _menuManager.GetIcon("DimAngle"));
			#endregion

			#region Modify SUB MENU
			// cadModMatchProp leads both this menu and TB_MODIFY, where a separator follows it.
			CreateCommand("cadModMatchProp", "MATCH_PROPERTIES...", typeof(CmdModifyMatchProperties), "cadModify", _menuManager.GetIcon("MatchProperties"));
			// cadModObject is a classless parent holding cadModObjText, which is attached at the
			// end of the Modify block.
			CreateCommand("cadModObject", "OBJECT", null, "cadModify");
			// cadModErase runs the same class as the Edit menu's Erase entry, but the two keys are
			// separate commands.
			CreateCommand("cadModErase", "ERASE", typeof(CmdModifyErase), "cadModify", _menuManager.GetIcon("Erase"));
            CreateCommand("cadModCopy", "COPY", typeof(CmdModifyCopy), "cadModify", _menuManager.GetIcon("Copy_CAD"));
            CreateCommand("cadModMirror", "MIRROR", typeof(CmdModifyMirror), "cadModify", _menuManager.GetIcon("Mirror"));
            CreateCommand("cadModOffset", "OFFSET", typeof(CmdModifyOffset), "cadModify", _menuManager.GetIcon("Offset"));
            CreateCommand("cadModArray", "ARRAY", typeof(CmdModifyArray), "cadModify", _menuManager.GetIcon("Array"));
			__Seperator__("cadModify");
            CreateCommand("cadModMove", "MOVE", typeof(CmdModifyMove), "cadModify", _menuManager.GetIcon("Move"));
            CreateCommand("cadModRotate", "ROTATE", typeof(CmdModifyRotate), "cadModify", _menuManager.GetIcon("Rotate"));
            CreateCommand("cadModScale", "SCALE", typeof(CmdModifyScale), "cadModify", _menuManager.GetIcon("Scale"));
            CreateCommand("cadModStretch", "STRETCH", typeof(CmdModifyStretch), "cadModify", _menuManager.GetIcon("Stretch"));
			__Seperator__("cadModify");
            CreateCommand("cadModTrim", "TRIM", typeof(CmdModifyTrim), "cadModify", _menuManager.GetIcon("Trim"));	
            CreateCommand("cadModExtend", "EXTEND", typeof(CmdModifyExtend), "cadModify", _menuManager.GetIcon("Extend"));
			CreateCommand("cadModBreak", "BREAK", typeof(CmdModifyBreak), "cadModify", _menuManager.GetIcon("Break"));
            CreateCommand("cadModFillet", "FILLET", typeof(CmdModifyFillet), "cadModify", _menuManager.GetIcon("Fillet"));
            // cadModChamfer is in the menu but not on TB_MODIFY.
            CreateCommand("cadModChamfer", "Chamfer", typeof(CmdModifyChamfer), "cadModify", _menuManager.GetIcon("Chamfer"));
			__Seperator__("cadModify");
            CreateCommand("cadModExplode", "EXPLODE", typeof(CmdModifyExplode), "cadModify", _menuManager.GetIcon("Explode"));
			// cadDivide, cadWBlock and cadSelectLayer close the Modify menu; cadSelectLayer is
			// also placed on TB_LayerInfo next to cadLayer.
			CreateCommand("cadDivide", "DIVIDE", typeof(CmdDivide), "cadModify", _menuManager.GetIcon("Divide"));
			CreateCommand("cadWBlock", "WBLOCK", typeof(CmdWBlock), "cadModify", _menuManager.GetIcon("WBlock"));
            CreateCommand("cadSelectLayer", "SETLAYER", typeof(CmdSetLayer), "cadModify", _menuManager.GetIcon("SetLayer"));

			#region OBJECT SUB MENU
			CreateCommand("cadModObjText", "TEXT...", typeof(CmdModifyObjectText), "cadModObject", _menuManager.GetIcon("Text-01"));
			#endregion
			#endregion

			#region Tools SUB MENU
            // cadToolsTextEditor is the first TB_TOOLS button, and cadDist and cadArea follow it
            // there after a separator.
            CreateCommand("cadToolsTextEditor", "TEXT_EDITOR", typeof(CmdToolTextEditor), "cadTools", _menuManager.GetIcon("Text Editor"));
            CreateCommand("cadToolsGraphicEditor", "GRAPHIC_EDITOR", typeof(CmdToolGraphicEditor), "cadTools");
			__Seperator__("cadTools");
			CreateCommand("cadDist", "DISTANCE", typeof(CmdDist), "cadTools", _menuManager.GetIcon("Distance"));
			CreateCommand("cadArea", "AREA", typeof(CmdArea), "cadTools", _menuManager.GetIcon("Area"));
			CreateCommand("cadList", "LIST", typeof(CmdList), "cadTools", _menuManager.GetIcon("List"));
            // cadRevCloud sits in the Tools menu but is placed on TB_DRAW rather than TB_TOOLS.
            CreateCommand("cadRevCloud", "CADKEY_REVCLOUD", typeof(CmdRevCloud), "cadTools", _menuManager.GetIcon("cloud"));
			__Seperator__("cadTools");
            CreateCommand("cadToolsObjSnapSetting", "OBJECT_SNAP_SETTINGS...", typeof(CmdToolOsnap), "cadTools", _menuManager.GetIcon("Osnap"));
            __Seperator__("cadTools");
            // A second key is needed for CmdToolPreference here, because reusing Preference would
            // pull that existing preTools command into this menu unchanged.
            CreateCommand("Preference_1", "PREFERENCE", typeof(CmdToolPreference), "cadTools");
            #endregion
		}

        /// <summary>
        /// Both branches are tagged PANELTYPE.PRE_MODEL. Expanding by key works only for keys that
        /// became nodes, and preBeam to preFooting exist only because preModel's submenus are
        /// included.
        /// </summary>
        public static void CreateTreeMenuAll(ref TreeViewMS reView)
        {
            // includeSubCmd is true for both calls, so each branch is mirrored to its full depth.
            bool includeSubCmd = true;

            #region preModel
            // preModel and preDWG become the two root nodes, in that order.
            AddTreeMenuNode(ref reView, "preModel", PANELTYPE.PRE_MODEL, null, includeSubCmd);
            #endregion

            #region preDWG
            AddTreeMenuNode(ref reView, "preDWG", PANELTYPE.PRE_MODEL, null, includeSubCmd);
            #endregion

            // SetExpand is called only after both branches exist, since it refers to nodes by key.
            reView.SetExpand("preModel");
            reView.SetExpand("preDWG");
            // The member submenus are expanded as well; preBrace has no SetExpand call here.
            reView.SetExpand("preBeam");
            reView.SetExpand("preColumn");
            reView.SetExpand("preWall");
            reView.SetExpand("preSlab");
            reView.SetExpand("preFooting");

        }

        /// <summary>
        /// Strips a mnemonic suffix from a caption before it is used as a tree label. For example,
        /// "Beam(&amp;B)" has "(&amp;" at 4, and Remove(4, 4) drops "(&amp;B)", giving "Beam". The
        /// full-width form is tried first. A marker at position 0 is left in place, because both
        /// checks require a position above 0.
        /// </summary>
        private static string RemoveShortCutSymbol(string text)
        {
            // If neither marker is found, or it sits at position 0, the text is returned
            // unchanged.
            string newText = text;

            // The Remove length of 4 covers the bracket, the ampersand, one letter and the closing
            // bracket, so the marker must be followed by exactly those characters. With fewer than
            // four characters from the marker onward, String.Remove throws
            // ArgumentOutOfRangeException.
            int id = text.IndexOf("（&");
            if (id > 0)
            {
                newText = text.Remove(id, 4);
            }
            else
            {
                id = text.IndexOf("(&");
                if (id > 0)
                {
                    newText = text.Remove(id, 4);
                }
            }

            return newText;
        }

        /// <summary>
        /// Builds one tree node per command, keyed and tagged by the command key, and then recurses
        /// into its children with this key as their parent. A null tree, a null key, an unknown key
        /// or a separator adds nothing. A null parentKey places the node at the root.
        /// </summary>
        private static void AddTreeMenuNode(ref TreeViewMS trView, string cmdKey, PANELTYPE type,string parentKey,bool includeSubCmd)
        {
            if (trView == null) return;

            // This placeholder is replaced through the ref argument when GetCommand finds the key.
            UICommand cmd = new UICommand();
            if (cmdKey == null || !_menu.GetCommand(cmdKey, ref cmd))return;
            if (cmd.CommandType == CommandType.Separator) return;

            // The mnemonic is stripped only for the node label; the command's own Text keeps it.
            string cmdText = RemoveShortCutSymbol(cmd.Text);
            if (cmd.Icon != null)
            {
                // The same icon serves as both the normal and the selected image. Commands without
                // an icon get a node with no picture.
                trView.AddTreeNode(cmdKey, cmdText, type, cmd.Icon, cmd.Icon,parentKey);
            }
            else
            {
                trView.AddTreeNode(cmdKey, cmdText, type, parentKey);
            }

            trView.AddTag(cmdKey, cmdKey);

            if (includeSubCmd)
            {
                // Children are visited in menu order, so the tree order under each node follows
                // the order of the CreateCommand calls for that parent.
                for (int i = 0; i < cmd.Commands.Count; i++)
                {
                    // Separators are skipped here as well, so menu separators leave no gap in the
                    // tree.
                    if (cmd.Commands[i].CommandType == CommandType.Separator) continue;

                    UICommand subCmd = cmd.Commands[i];
                    // cmd.Key is passed as the parent, so each grandchild attaches under its child
                    // node and the tree keeps the menu's nesting.
                    AddTreeMenuNode(ref trView, subCmd.Key, type, cmd.Key,includeSubCmd);
                }
            }
        }

        #endregion
		#region -ToolBar
        /// <summary>
        /// The toolbar tables are set before the toolbars are filled. Each call names one dock row
        /// and the toolbars placed on it, in order from left to right.
        /// </summary>
        public static void CreateToolBarAll()
        {
            // 해상도에 따라 표시되는 Toolbar가 달라짐
            int screenWidth = Screen.PrimaryScreen.Bounds.Width;

            // Reassigned before each toolbar block, so every AddToolbar call after an assignment
            // goes to that toolbar.
            string toolbarName;

            // At screen widths above 1000 pixels, the top dock holds five toolbars on row 1. At
            // 1000 or less, TB_TOOLS moves down to row 2 so that row 1 stays narrower.
            if (screenWidth > 1200)
            {
                _menu.SetToolbarTable(BarsDockStyle.Top, 1, "ToolBar", "TB_EDIT", "TB_SELECT", "TB_ZOOM", "TB_TOOLS");
                // Row 2 holds the two info bars, whose items are controls placed with
                // AddToolBarControl rather than commands.
                _menu.SetToolbarTable(BarsDockStyle.Top, 2, "TB_LayerInfo", "TB_EntityInfo");
            }
            else if (screenWidth > 1000)
            {
                _menu.SetToolbarTable(BarsDockStyle.Top, 1, "ToolBar", "TB_EDIT", "TB_SELECT", "TB_ZOOM", "TB_TOOLS");
                _menu.SetToolbarTable(BarsDockStyle.Top, 2, "TB_LayerInfo", "TB_EntityInfo");
            }
            else
            {
                // For example, a 1024-pixel screen takes the middle branch and keeps TB_TOOLS on
                // row 1, while an 800-pixel screen lands here and row 2 starts with TB_TOOLS.
                _menu.SetToolbarTable(BarsDockStyle.Top, 1, "ToolBar", "TB_EDIT", "TB_SELECT", "TB_ZOOM");
                _menu.SetToolbarTable(BarsDockStyle.Top, 2, "TB_TOOLS", "TB_LayerInfo", "TB_EntityInfo");
            }

            #region Standard Toolbar
            toolbarName = "ToolBar";
            // Every key added to a toolbar has to be registered by CreateCommandAll first.
            // UpdateCommandStatus later walks each toolbar's Commands, so every button here is
            // refreshed by the same switch case as the key it names.
            _menu.AddToolbar(toolbarName, "NewProject");
            _menu.AddToolbar(toolbarName, "OpenProject");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "ProjectInfo");
            _menu.AddToolbar(toolbarName, "preSave");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "prePrint");
            _menu.AddToolbar(toolbarName, "prePrintPreView");
            #endregion

            #region TB Edit
            toolbarName = "TB_EDIT";
            // Undo and Redo on TB_EDIT follow the mode-dependent undo rule, so they can be off
            // while Cut, Copy and Paste beside them are on.
            _menu.AddToolbar(toolbarName, "Undo");
            _menu.AddToolbar(toolbarName, "Redo");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "Cut");
            _menu.AddToolbar(toolbarName, "Copy");
            _menu.AddToolbar(toolbarName, "Paste");
            #endregion

            #region TB Selection
            toolbarName = "TB_SELECT";
            _menu.AddToolbar(toolbarName, PRESELSINGLE);
            _menu.AddToolbar(toolbarName, PRESELWINDOW);
            _menu.AddToolbar(toolbarName, PRESELCROSSING);
            _menu.AddToolbar(toolbarName, "preSelAll");
            // The separator splits the select toggles from the unselect ones, matching the two
            // submenus preSelect and preUnselect.
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, PREUNSELSINGLE);
            _menu.AddToolbar(toolbarName, PREUNSELWINDOW);
            _menu.AddToolbar(toolbarName, PREUNSELCROSSING);
            _menu.AddToolbar(toolbarName, "preUnselAll");
            #endregion

            #region TB Display
            toolbarName = "TB_ZOOM";
            // TB_ZOOM mixes display commands from several pre menus: preAxis from preModel, redraw
            // and shading from preView, and the zoom entries from preZoom.
            _menu.AddToolbar(toolbarName, "preAxis");
            _menu.AddToolbar(toolbarName, "preRedraw");
            _menu.AddToolbar(toolbarName, "preRegen");
            _menu.AddToolbar(toolbarName, PREPAN);
            _menu.AddToolbar(toolbarName, "preWire");
            _menu.AddToolbar(toolbarName, "preShade");
            _menu.AddToolbar(toolbarName, "preRender");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, PRE3DDYNAMICVIEW);
            _menu.AddToolbar(toolbarName, "prePrevious");
            _menu.AddToolbar(toolbarName, PREWINDOW);
            _menu.AddToolbar(toolbarName, "preIn");
            _menu.AddToolbar(toolbarName, "preOut");
            _menu.AddToolbar(toolbarName, "preAll");
            _menu.AddToolbar(toolbarName, "preExtents");
            #endregion

            #region TB Utilities
            toolbarName = "TB_TOOLS";
            // TB_TOOLS holds CAD tool commands only, so all of its buttons are disabled while a
            // pre-mode view is selected.
            _menu.AddToolbar(toolbarName, "cadToolsTextEditor");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadDist");
            _menu.AddToolbar(toolbarName, "cadArea");
            #endregion

            #region TB LayerInfo
            toolbarName = "TB_LayerInfo";
            // The two layer buttons come before the layer combo, so the left of this bar is
            // commands and the right is the control.
            _menu.AddToolbar(toolbarName, "cadLayer");
            _menu.AddToolbar(toolbarName, "cadSelectLayer");
            // The control's own current width is used as the toolbar item width, so LayerInfo must
            // be sized before this call.
            _menu.AddToolBarControl(toolbarName, "LayerInfoCombo", _menu.LayerInfo.Width, _menu.LayerInfo);

            #endregion

            #region TB EntityInfo
            toolbarName = "TB_EntityInfo";
            _menu.AddToolBarControl(toolbarName, "EntityInfoCombo", _menu.EntityInfo.Width, _menu.EntityInfo);
            #endregion

            // The right dock gets the same two rows at every screen width.
            if (screenWidth > 1200)
            {
                _menu.SetToolbarTable(BarsDockStyle.Right, 0, "TB_DIMENSION", "TB_3D_VIEW", "TB_DRAW");
                _menu.SetToolbarTable(BarsDockStyle.Right, 1, "TB_MODIFY", "TB_OSNAP");
            }
            else if (screenWidth > 1000)
            {
                _menu.SetToolbarTable(BarsDockStyle.Right, 0, "TB_DIMENSION", "TB_3D_VIEW", "TB_DRAW");
                _menu.SetToolbarTable(BarsDockStyle.Right, 1, "TB_MODIFY", "TB_OSNAP");
            }
            else
            {
                _menu.SetToolbarTable(BarsDockStyle.Right, 0, "TB_DIMENSION", "TB_3D_VIEW", "TB_DRAW");
                _menu.SetToolbarTable(BarsDockStyle.Right, 1, "TB_MODIFY", "TB_OSNAP");
            }

            #region TB_OSNAP
            // Snap commands were registered as invisible and have no menu entry, so the caption
            // and icon have to be supplied here.
            toolbarName="TB_OSNAP";
			// Each snap button gets a caption through TC._K and an icon by name, and every snap
			// entry passes null in the same argument position.
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_endp", TC._K("Osnap_EndP"), null, _menuManager.GetIcon("End-snap"));
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_mid", TC._K("Osnap_Mid"), null, _menuManager.GetIcon("Mid-snap"));
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_int", TC._K("Osnap_Int"), null, _menuManager.GetIcon("Intersect-snap"));
            _menu.AddToolbarSeperator(toolbarName);
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_cen", TC._K("Osnap_Cen"), null, _menuManager.GetIcon("Center-snap"));
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_qua", TC._K("Osnap_Qua"), null, _menuManager.GetIcon("Quad-snap"));
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_tan", TC._K("Osnap_Tan"), null, _menuManager.GetIcon("Tan-snap"));
			_menu.AddToolbarSeperator(toolbarName);
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_per", TC._K("Osnap_Per"), null, _menuManager.GetIcon("Perpendicular-snap"));
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_ins", TC._K("Osnap_Ins"), null, _menuManager.GetIcon("Insert-snap"));
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_nod", TC._K("Osnap_Nod"), null, _menuManager.GetIcon("Node-snap"));
            _menu.AddToolbarSeperator(toolbarName);
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_nea", TC._K("Osnap_Nea"), null, _menuManager.GetIcon("Near-snap"));
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_non", TC._K("Osnap_Non"), null, _menuManager.GetIcon("Non-snap"));
            _menu.AddToolbarSeperator(toolbarName);
			_menu.AddToolbarForNonMenuCmd(toolbarName, "osnap_setting", TC._K("Osnap_Setting"), null, _menuManager.GetIcon("Osnap"));
            #endregion
                 
            #region TB Draw
            toolbarName = "TB_DRAW";
            _menu.AddToolbar(toolbarName, "cadDrwLine");
            _menu.AddToolbar(toolbarName, "cadDrwMLine");
            _menu.AddToolbar(toolbarName, "cadDrwPLine");
            _menu.AddToolbar(toolbarName, "cadDrwPolygon");
            _menu.AddToolbar(toolbarName, "cadDrwRect");
            _menu.AddToolbar(toolbarName, "cadDrwArc");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadDrwCircle");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadRevCloud");
            _menu.AddToolbar(toolbarName, "cadDrwEllipse");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadDrwBlock");
            _menu.AddToolbar(toolbarName, "cadDrwHatch");
            #endregion

            #region TB Modify
            toolbarName = "TB_MODIFY";
            _menu.AddToolbar(toolbarName, "cadModMatchProp");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadModErase");
            _menu.AddToolbar(toolbarName, "cadModCopy");
            _menu.AddToolbar(toolbarName, "cadModMirror");
            _menu.AddToolbar(toolbarName, "cadModOffset");
            _menu.AddToolbar(toolbarName, "cadModArray");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadModMove");
            _menu.AddToolbar(toolbarName, "cadModRotate");
            _menu.AddToolbar(toolbarName, "cadModScale");
            _menu.AddToolbar(toolbarName, "cadModStretch");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadModTrim");
            _menu.AddToolbar(toolbarName, "cadModExtend");
            _menu.AddToolbar(toolbarName, "cadModBreak");
            _menu.AddToolbar(toolbarName, "cadModFillet");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadModExplode");
            #endregion

            #region TB 3D View
            toolbarName = "TB_3D_VIEW";
            // TB_3D_VIEW holds pre keys, but their switch rule accepts a selected view of either
            // mode, so these buttons stay enabled in CAD views too.
            _menu.AddToolbar(toolbarName, "preTopView");
            _menu.AddToolbar(toolbarName, "preBotView");
            _menu.AddToolbar(toolbarName, "preLeftView");
            _menu.AddToolbar(toolbarName, "preRightView");
            _menu.AddToolbar(toolbarName, "preFrontView");
            _menu.AddToolbar(toolbarName, "preBackView");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "preSwIso");
            _menu.AddToolbar(toolbarName, "preSelso");
            _menu.AddToolbar(toolbarName, "preNeIso");
            _menu.AddToolbar(toolbarName, "preNwIso");
            #endregion

            #region TB Dimension
			toolbarName = "TB_DIMENSION";
            _menu.AddToolbar(toolbarName, "cadDimLinear");
            _menu.AddToolbar(toolbarName, "cadDimAligned");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadDimRadius");
            _menu.AddToolbar(toolbarName, "cadDimDiameter");
            _menu.AddToolbarSeperator(toolbarName);
            _menu.AddToolbar(toolbarName, "cadDimAngular");
            #endregion
        }

        /// <summary>
        /// When the saved layout cannot be applied, every command bar is removed first, so the
        /// default layout is not built on top of a partly loaded one.
        /// </summary>
        public static void CreateToolBarAll(string fileName)
        {
            // When the saved layout is applied, nothing else runs, so the default toolbars are
            // built only when that layout could not be used.
            if (!_menu.SetToolbarTable(fileName))
            {
                _menu.CommandManager.CommandBars.Clear();
                CreateToolBarAll();
            }
        }

        /// <summary>
        /// The main menu is refreshed first, then every toolbar, then the menu panel. A command
        /// shown in both a menu and a toolbar is evaluated more than once, with the same result.
        /// </summary>
        public static void UpdateCommandStatus()
        {
            #region Update Menu
            // Only commands reachable from the main menu, its toolbars and opened popups are
            // refreshed. Invisible commands held in no bar, such as cadPurge, keep whatever state
            // they last had.
            UICommandBar mainMenu = _menuManager.MenuBar.GetCommandBar();

            foreach (UICommand cmd in mainMenu.Commands)
            {
                UpdateCommandStatus(cmd);
            }
            #endregion

            #region Update ToolBar
            UICommandBar[] toolbars = _menuManager.MenuBar.GetToolBar();

            foreach (UICommandBar toolbar in toolbars)
            {
                foreach (UICommand cmd in toolbar.Commands)
                {
                    UpdateCommandStatus(cmd);
                }
            }
            #endregion

            // The menu panel is refreshed last, after every command in the bars has its new state.
            _menuManager.Manager.PanelMgr.UpdateMenuPanel();
        }

        /// <summary>
        /// Refreshes only the toolbars and skips the menu panel, for callers that need a cheaper
        /// update.
        /// </summary>
        public static void UpdateCommandStatusToolbar()
        {
            // Update ToolBar
            UICommandBar[] toolbars = _menuManager.MenuBar.GetToolBar();
            foreach (UICommandBar toolbar in toolbars)
            {
                foreach (UICommand cmd in toolbar.Commands)
                {
                    // Without the menu pass, entries reached only through the main menu keep their
                    // previous state until the next full update or until their popup opens.
                    UpdateCommandStatus(cmd);
                }
            }
        }

        /// <summary>
        /// Commands without children have no dropdown to refresh.
        /// </summary>
        private static void CommandManager_CommandPopup(object sender, CommandEventArgs e)
        {
            // The handler refreshes a command's children as its popup event fires, so states that
            // changed since the last full update are recomputed for that dropdown.
            if (e.Command.Commands.Count <= 0) return;

            // Each child is refreshed through the recursive overload, so nested submenus below it
            // are updated in the same pass.
            foreach (UICommand cmd in e.Command.Commands)
            {
                UpdateCommandStatus(cmd);
            }
        }

        /// <summary>
        /// Handles one command and, through recursion, its whole subtree. A command whose key is
        /// null matches no case label in a C# string switch, so it stays enabled.
        /// </summary>
        private static void UpdateCommandStatus(UICommand cmd)
        {
            #region Update Child Command
            if (cmd.Commands.Count > 0)
            {
                foreach (UICommand subCmd in cmd.Commands)
                {
                    UpdateCommandStatus(subCmd);
                }
            }
            #endregion

            // Every command is reset to enabled before the switch, so a key with no case below
            // stays enabled, and a case only has to decide when to turn its command off. Children
            // are visited first, so a parent's state is set after its submenu entries. A parent
            // that ends up disabled still hides the whole branch from the user, whatever its
            // children were set to.
            cmd.Enabled = InheritableBoolean.True;

            // String case labels compare ordinally and are case-sensitive, so a key such as
            // Cadsave would not reach the cadSave case and would keep the enabled state from the
            // reset.
            switch (cmd.Key)
            {
                #region File
                // Creating and opening a project never depend on state.
                case "NewProject":
                    cmd.Enabled = InheritableBoolean.True;
                    break;
                case "OpenProject":
                    cmd.Enabled = InheritableBoolean.True;
                    break;
                case "CloseProject":
                    // The project commands below follow IsProjectOpened, so they need both the
                    // database and an active child window.
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "ProjectInfo":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSave":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSaveAs":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preImport":
                    // Import and Exit depend only on an active child window, not on the project
                    // database.
                    cmd.Enabled = ActiveMdiChildinMainForm() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preExport":
                    // preExport needs the project database as well as an active child window, a
                    // stricter rule than preImport above it.
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "prePrint":
                    // The print commands also stay off while a BOM or pre-model view is selected,
                    // even with a project open.
                    cmd.Enabled = IsProjectOpened() && !IsActivateBOMView() && !IsActivatePreModelView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "prePrintPreView":
                    cmd.Enabled = IsProjectOpened() && !IsActivateBOMView() && !IsActivatePreModelView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "prePrintSetup":
                    cmd.Enabled = IsProjectOpened() && !IsActivateBOMView() && !IsActivatePreModelView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                  
                case "preMultiPrint":
                    cmd.Enabled = IsProjectOpened() && !IsActivateBOMView() && !IsActivatePreModelView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preRecentFiles":
                    // Forced on, so the recent files menu is usable even with nothing open.
                    cmd.Enabled = InheritableBoolean.True;
                    break;
                case "Exit":
                    cmd.Enabled = ActiveMdiChildinMainForm() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region preEdit
                // The NORBEVIA/Gen export entry is always disabled.
                case "preExportGen":
                    cmd.Enabled = InheritableBoolean.False;
                    break;
                case "Undo":
                    // For example, with a project open and a pre-mode view selected, Undo is
                    // enabled only if IsExistPreUndo is true; the CAD undo flag is not read on
                    // that path.
                    if (!IsProjectOpened())
                    {
                        cmd.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        // The selected view's mode picks which undo history is consulted: pre mode
                        // asks IsExistPreUndo, any other view asks IsExistCadUndo. The extra
                        // IsActivate check makes Undo disabled when the mode and the active view
                        // kind disagree.
                        if (_menuManager.Manager.ViewMgr.SelectedView.IsPreMode)
                        {
                            cmd.Enabled = (IsActivatePreView() && _menuManager.Manager.IsExistPreUndo) ? InheritableBoolean.True : InheritableBoolean.False;
                        }
                        else
                        {
                            cmd.Enabled = (IsActivateCadView() && _menuManager.Manager.IsExistCadUndo) ? InheritableBoolean.True : InheritableBoolean.False;
                        }
                    }
                    break;
                case "Redo":
                    if (!IsProjectOpened())
                    {
                        cmd.Enabled = InheritableBoolean.False;
                    }
                    else
                    {
                        // Redo follows the same rule as Undo, using the matching redo flags.
                        if (_menuManager.Manager.ViewMgr.SelectedView.IsPreMode)
                        {
                            cmd.Enabled = (IsActivatePreView() && _menuManager.Manager.IsExistPreRedo) ? InheritableBoolean.True : InheritableBoolean.False;
                        }
                        else
                        {
                            cmd.Enabled = (IsActivateCadView() && _menuManager.Manager.IsExistCadRedo) ? InheritableBoolean.True : InheritableBoolean.False;
                        }
                    }
                    break;
                case "Cut":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "Copy":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "Paste":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "Clear":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                // Disabling "Edit" closes the whole Edit menu, whatever its entries were set to
                // above.
                case "Edit":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "Find":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "Delete":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "Rename":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region preView
                case "preRedraw":
                    // These view commands work in either mode, so they only require some view to
                    // be selected, not an open project.
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preRegen":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PREPAN:
                    // PREPAN is a pre-mode toggle but follows the either-mode rule, so it stays
                    // enabled in a CAD view.
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preZoom":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preNamedView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "pre3DView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preWire":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preHide":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preShade":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preRender":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PRE3DDYNAMICVIEW:
                    // Dynamic 3D view and all selection commands exist only for pre-mode views.
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break; 
                case PRESELSINGLE:
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PRESELWINDOW:
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSelLast":
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PRESELCROSSING:
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSelAll":
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PREUNSELSINGLE:
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PREUNSELWINDOW:
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preUnselLast":
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PREUNSELCROSSING:
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preUnselAll":
                    cmd.Enabled = IsActivatePreView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region preModel
                // Model and drawing setup commands need an open project but no particular view.
                case "preParameters":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preAxis":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preRebarSpliceMethod":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break; 
                case "preBeam":
                    // The member parents share the IsProjectOpened rule with most of their
                    // children, so closing the project disables each submenu at its parent.
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preColumn":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBrace":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preWall":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSlab":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preFooting":
                    // With a project open, preFooting itself is enabled while each of its children
                    // is set to disabled further down.
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSimilarFlr":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preGenNote":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preChangeEcc":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModifySteelJoint":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                // preSetting's children, preLayer to preHatchStyle, have no case of their own and
                // stay enabled, so this parent rule is what shuts that submenu when no project is
                // open.
                case "preSetting":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "prePlanStyle":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSectStyle":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preMemListStyle":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSlabStyle":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preGenNoteStyle":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preOutputOption":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preGenerate":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "CloseAllWindows":
                    // CloseAllWindows needs a selected view of either mode.
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region preZoom
                case "prePrevious":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case PREWINDOW:
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preScale":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preCenter":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preIn":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preOut":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preAll":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preExtents":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region pre3DView
                case "preVPoint":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "prePlanView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preTopView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBotView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preLeftView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preRightView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preFrontView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBackView":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSwIso":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preSelso":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preNeIso":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preNwIso":
                    cmd.Enabled = (IsActivatePreView() || IsActivateCadView()) ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preCurUcs":
                    // The UCS entries are gated on the project, not on a view, unlike the other 3D
                    // view entries.
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preWorldUcs":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preNameUcs":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preLoadSaveSetting":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "preBeamArrRebarAuto":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBeamArrRebarMethod":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "preBeamModRebar":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "preBeamAutoGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBeamManualGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBeamModGroupName":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModBeamRebarTable":
                    // The table editors follow the same project-only rule as the automatic
                    // commands, whatever view is selected.
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModBeamGroupTable":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "preColumnArrRebarAuto":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preColumnModRebar":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preColumnAutoGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preColumnManualGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModColumnRebarTable":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModColumnGroupTable":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "preBraceArrRebarAuto":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBraceModRebar":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBraceAutoGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preBraceManualGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModBraceRebarTable":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModBraceGroupTable":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "preWallArrRebarAuto":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preWallModRebar":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preWallAutoGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preWallManualGroup":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModWallRebarTable":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preModWallGroupTable":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "preSlabDefineSlabZone":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                // The footing commands are always disabled, whatever the project or view state.
                case "preFootingArrRebarAuto":
                    cmd.Enabled = InheritableBoolean.False;
                    break;
                case "preFootingModRebar":
                    cmd.Enabled = InheritableBoolean.False;
                    break;
                case "preFootingAutoGroup":
                    cmd.Enabled = InheritableBoolean.False;
                    break;
                case "preFootingManualGroup":
                    cmd.Enabled = InheritableBoolean.False;
                    break;
                case "prePrjStatus":
                    // prePrjStatus needs only an open project, while preQueryMember below it also
                    // refuses BOM and pre-model views.
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "preQueryMember":
                    // Member query shares the print rule: it needs a project and is refused in BOM
                    // and pre-model views.
                    cmd.Enabled = IsProjectOpened() && !IsActivateBOMView() && !IsActivatePreModelView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region Cad File
                case "cadNewDrawing":
                    // From here on almost every CAD command requires only that the selected view
                    // is not in pre mode.
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadOpenDrawing":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadCloseDrawing":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrawingInfo":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "cadSave":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadSaveAs":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadImport":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadExport":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadPrint":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadPrintPreview":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadPrintSetup":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadMultiPrint":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadRecentFiles":
                    // cadRecentFiles follows the CAD rule, while preRecentFiles is always on.
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadExit":
                    // cadExit needs a selected CAD view, while Exit in the pre file menu needs
                    // only an active child window.
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region cadView
                case "cadPurge":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadLTScale":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadRedraw":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadRegen":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadPan":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoom":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomPre":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomWin":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomDyn":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomScale":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomCen":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomIn":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomOut":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomAll":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadZoomExt":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region cadInsert
                case "cadDsViewer":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadBlock":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwLib":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadExternalRef":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadRasterImg":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadMetafile":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadOleObject":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region cadFormat
                case "cadLayer":
                    // cadLayer sits under cadFormat, under cadLayerManager and on TB_LayerInfo;
                    // each visit applies this same rule.
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadSelectLayer":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtColorSelectOff":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtColorExceptOff":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtColorSelectOn":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtLayerFreeze":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtLayerExceptFreeze":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtLayerThaw":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtLayerLock":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtLayerUnlock":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtLayerMove":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtLayerCopy":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtColorMove":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadFmtColorCopy":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region cadDraw
                case "cadDrwSlab":
                    // cadDrwSlab is both a runnable entry and the parent of the slab submenu, so
                    // disabling it also closes that submenu.
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwBeam":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwColumn":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwWall":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwFooting":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwGuideMap":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwStair":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwRamp":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwDetail":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwRebar":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymbol":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwTable":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "cadDrwLine":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwMLine":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwPLine":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwPolygon":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwRect":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwArc":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwCircle":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadRevCloud":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwEllipse":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwText":
                    // cadDrwText's only child, cadDrwTextSingle, has the same rule, so parent and
                    // child always agree.
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwBlock":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwHatch":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadPoint":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "cadDrwSlabList":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSlabSectDetail":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSlabOpening":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;              
                case "cadDrwBeamSection":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwBeamTapered":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwBeamCorbelBracket":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwBeamConnect":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwBeamSleeve":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwColRegSection":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwColIrregSection":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwColConnect":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwWallReg":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwWallIrreg":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwWallOpen":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwWallRetain":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;             
                case "cadDrwFootingIso":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwFootingCont":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwFootingCompo":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwFootingMat":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;             
                case "cadDrwGuideMapColumn":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwGuideMapGirder":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                 
                case "cadDrwStairStraightType":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwStairFoldingType":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwStairSection":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwDetailSumpPit":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwDetailParapet":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwDetailTrench":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;                
                case "cadDrwRebarPoint":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwRebarAided":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymTitle":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymMemName":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymSlabLevMark":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymElvMark":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymSectMark":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymRoomInfoTable":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymBalloonMark":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymCloudMark":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymOpeningMark":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwSymTag":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwTableSetting":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwTableDrawEdit":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwTableDrawExcel":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwTextSpecial":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwTextMulti":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDrwTextSingle":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region cadDimension
                case "cadDimDrawDim":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimDivideDim":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimUnionDim":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimChangeDim":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimMemberDim":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimRebarIndi":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimLinear":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimHorizontal":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAligned":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimOrdinate":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimRadius":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimDiameter":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAngular":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimBaseline":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimContinue":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimLeader":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimTolerance":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimCenterMark":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimOblique":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAlignText":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimStyle":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimOverride":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimUpdate":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAlignTextHome":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAlignTextAngle":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAlignTextLeft":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAlignTextCen":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDimAlignTextRight":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region cadModify
                case "cadModMemberProp":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModProp":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModMatchProp":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObject":
                    // cadModObject and its child cadModObjText share the CAD rule, so the submenu
                    // and its entry switch together.
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModErase":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModCopy":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModMirror":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModOffset":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModArray":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModMove":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModRotate":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModScale":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModStretch":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModLengthen":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModTrim":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModExtend":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModBreak":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModChamfer":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModFillet":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModExplode":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjExternalRef":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjImgFrame":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjHatch":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjPolyline":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjMultiline":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjAttribute":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjBlock":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjText":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjAttSingle":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadModObjAttGlobal":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                #region cadTools
                // Character overlap check is always disabled; the bill of materials needs only an
                // open project.
                case "ChkCharOverlap":
                    cmd.Enabled = InheritableBoolean.False;
                    break;
                case "BillOfMaterial":
                    cmd.Enabled = IsProjectOpened() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsRebarAreaTable":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsDrwRebarMgr":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsTextEditor":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsGraphicEditor":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsObjSnapSetting":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDist":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadArea":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadList":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadDivide":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsPreference":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsDrwAids":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadToolsUCS":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                #endregion
                case "cadColor":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadLtype":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "cadLweight":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_tracking":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
				case "osnap_from":
					cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
					break;                  
                // The snap buttons follow the same CAD-view rule as the drawing commands.
                case "osnap_endp":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_mid":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_int":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_cen":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_qua":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_tan":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_per":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_ins":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_nod":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_nea":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_non":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                case "osnap_setting":
                    cmd.Enabled = IsActivateCadView() ? InheritableBoolean.True : InheritableBoolean.False;
                    break;
                // Keys not listed keep the enabled state set before the switch.
                default:
                    break;               
            }

            return;
        }
        #region cboColor
        /// <summary>
        /// Setting this property only replaces the field; handlers attached by GetColorControl
        /// remain on whichever combo they were attached to.
        /// </summary>
        public static ImageComboBox.ImageComboBox CboColor
        {
            get { return cboColor; }
            set { cboColor = value; }
        }

        /// <summary>
        /// Builds the colour dropdown. DrawMode and Width are set twice; the later values,
        /// OwnerDrawVariable and 300, are the ones in effect.
        /// </summary>
        private static System.Windows.Forms.Control GetColorControl()
        {
            // A new combo is created on every call and the field is overwritten, so an earlier
            // combo is no longer reachable through CboColor.
            cboColor = new ImageComboBox.ImageComboBox();
            cboColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboColor.ItemHeight = 16;
            cboColor.BackColor = System.Drawing.Color.White;
            cboColor.Font = new System.Drawing.Font("Arial", 10F);
            cboColor.Location = new System.Drawing.Point(91, 24);
            cboColor.Name = "cboCol";
            cboColor.Size = new System.Drawing.Size(200, 18);
            cboColor.TabIndex = 43;
            cboColor.SelectedIndexChanged += new System.EventHandler(cboColor_SelectedIndexChanged);
            cboColor.DropDown += new System.EventHandler(cboColor_DropDown);
            cboColor.Width = 300;

            #region color
            cboColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            cboColor.Indent = 20;
            #region
            // The image list must exist before it is assigned, since the items below index into
            // it.
            SetImageList1();
            cboColor.ImageList = imageList1;

            // Only colour indices 0 to 7 plus 256 and 257 become items, ten in all. ImageIndex
            // equals the colour index, so the list built by SetImageList1 must hold at least 258
            // swatches or items 256 and 257 would point past its end. Each item keeps a null Item,
            // so code reading the selection has to go by index or text, not by Item.
            for (int i = 0; i < 258; i++)
            {
                // && binds tighter than ||, so the test reads as 0 to 7, or 256, or 257, and i >=
                // 0 always holds in this loop. For example i = 8 fails all three parts and is
                // skipped, while i = 256 passes.
                if (i >= 0 && i <= 7 || i == 256 || i == 257)
                {
                    ImageComboBoxItem newItem = new ImageComboBoxItem();
                    // Image carries the index as text, for example "7" for colour 7, alongside the
                    // numeric ImageIndex.
                    newItem.Image = Convert.ToString(i);
                    newItem.ImageIndex = i;
                    newItem.IndentLevel = 0;
                    newItem.Item = null;
                    // The caption comes from ACIColor.GetColorString for the same index, so items
                    // 256 and 257 show whatever text that method gives those values.
                    newItem.Text = ACIColor.GetColorString(i);
                    cboColor.Items.Add(newItem);
                }
            }
            #endregion
            #endregion
            // The combo is returned as a plain Control and is also kept in cboColor for the
            // CboColor property.
            return cboColor;
        }

        /// <summary>
        /// Builds the line weight dropdown: each item's Item holds the weight value and its picture
        /// is a bar from imageList2 at the same position.
        /// </summary>
        private static System.Windows.Forms.Control GetLWeightControl()
        {
            // imageList2 is rebuilt on every call, before it is assigned below.
            SetImageList2();

            cboLweight = new ImageComboBox.ImageComboBox();
            cboLweight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboLweight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboLweight.ItemHeight = 16;
            cboLweight.BackColor = System.Drawing.Color.White;
            cboLweight.Font = new System.Drawing.Font("Arial", 10F);
            cboLweight.Location = new System.Drawing.Point(91, 24);
            cboLweight.Name = "cboLweight";
            cboLweight.Size = new System.Drawing.Size(200, 18);
            cboLweight.TabIndex = 45;
            cboLweight.SelectedIndexChanged += new System.EventHandler(cboLweight_SelectedIndexChanged);
            cboLweight.DropDown += new System.EventHandler(cboLweight_DropDown);
            cboLweight.Items.Clear();
            cboLweight.Width = 300;

            #region
            cboLweight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            cboLweight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboLweight.ImageList = imageList2;
            cboLweight.Indent = 20;
            // The 27 values here, the 27 loop passes below and the 27 images from SetImageList2
            // must stay in step. Adding a weight means changing all three, or an item will point
            // at a missing image or read past the array. Each item carries the raw value as Item,
            // and its text comes from LWeightCellTag.GetLineWeight.
            int[] lineWeight = { -3, -2, -1, 0, 5, 9, 13, 15, 18, 20, 25, 30, 35, 40, 50, 53, 60, 70, 80, 90, 100, 106, 120, 140, 158, 200, 211 };
            for (int i = 0; i < 27; i++)
            {
                ImageComboBoxItem newItem = new ImageComboBoxItem();
                newItem.Image = Convert.ToString(i);
                newItem.ImageIndex = i;
                newItem.IndentLevel = 0;
                // Item holds the weight value itself, so readers of the selection get the value,
                // not the list position.
                newItem.Item = lineWeight[i];
                // For example, i = 0 gives ImageIndex 0, Item -3 and the text of GetLineWeight(-3,
                // 0), and i = 26 gives ImageIndex 26 and Item 211.
                newItem.Text = LWeightCellTag.GetLineWeight(lineWeight[i], 0);
                cboLweight.Items.Add(newItem);
            }
            
            #endregion

            return cboLweight;
        }

        private static System.Windows.Forms.Control GetLTypeControl()
        {
            // Builds the line type dropdown; unlike the other two combos it never sets Width, so
            // it keeps the 200 from Size.
            cboLtype = new ImageComboBox.ImageComboBox();
            cboLtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cboLtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboLtype.ItemHeight = 16;
            cboLtype.BackColor = System.Drawing.Color.White;
            cboLtype.Font = new System.Drawing.Font("Arial", 10F);
            cboLtype.Location = new System.Drawing.Point(91, 24);
            cboLtype.Name = "cboLtype";
            cboLtype.Size = new System.Drawing.Size(200, 18);
            cboLtype.TabIndex = 44;
            cboLtype.SelectedIndexChanged += new System.EventHandler(cboLtype_SelectedIndexChanged);
            cboLtype.DropDown += new System.EventHandler(cboLtype_DropDown);
            cboLtype.Items.Clear();

            #region
            cboLtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            cboLtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboLtype.Indent = 20;
            // Items are added in this order: 999 and 998, then 0 to 4, then 100 to 123, for 31
            // items. Each item keeps its code as Item, and its text comes from
            // LTypeCellTag.GetLineType. No image list is assigned to this combo, so its items show
            // no picture.
            for (int i = 999; i > 997; i--)
            {
                ImageComboBoxItem newItem = new ImageComboBoxItem();
                newItem.IndentLevel = 0;
                // Item holds the line type code, so list position 2 holds code 0 and position 7
                // holds code 100.
                newItem.Item = i;
                newItem.Text = LTypeCellTag.GetLineType(i);
                cboLtype.Items.Add(newItem);
            }

            for (int i = 0; i < 5; i++)
            {
                ImageComboBoxItem newItem = new ImageComboBoxItem();
                newItem.IndentLevel = 0;
                newItem.Item = i;
                newItem.Text = LTypeCellTag.GetLineType(i);
                cboLtype.Items.Add(newItem);
            }

            for (int i = 100; i < 124; i++)
            {
                ImageComboBoxItem newItem = new ImageComboBoxItem();
                newItem.IndentLevel = 0;
                newItem.Item = i;
                newItem.Text = LTypeCellTag.GetLineType(i);
                cboLtype.Items.Add(newItem);
            } 
            #endregion

            return cboLtype;
        }

        /// <summary>
        /// A new ImageList is created on each call, so combos built earlier keep the list they were
        /// given.
        /// </summary>
        private static void SetImageList1()
        {
            imageList1 = new ImageList();
            imageList1.ColorDepth = ColorDepth.Depth8Bit;
            // The 16x16 size matches the bitmaps drawn below; an ImageList resizes any image to
            // its ImageSize when adding it.
            imageList1.ImageSize = new Size(16, 16);
            imageList1.TransparentColor = System.Drawing.Color.Transparent;

            Bitmap bmpNull = new Bitmap(16, 16);
            Graphics g = Graphics.FromImage(bmpNull);

            Color color = ACIColor.GetACItoRGB(0);

            // The outline at (2,2) with size 10 reaches pixel 12 on both axes, and the 9x9 fill
            // from (3,3) stops at pixel 11. This leaves a one-pixel black frame around every
            // swatch, so light colours stay visible on the white combo background.
            g.DrawRectangle(new Pen(System.Drawing.Color.Black, 1), 2, 2, 10, 10);
            g.FillRectangle(new SolidBrush(color), 3, 3, 9, 9);

            Image img = bmpNull;

            imageList1.Images.Add(img);


            // Images are added strictly in index order, so the swatch at position n is colour n
            // for n from 0 to 255. The two swatches added after the loop land at positions 256 and
            // 257, which the colour combo items reference directly. Inserting or skipping an image
            // here shifts every later index.
            for (int i = 1; i < 256; i++)
            {
                bmpNull = new Bitmap(16, 16);
                g = Graphics.FromImage(bmpNull);

                color = ACIColor.GetACItoRGB(i);

                g.DrawRectangle(new Pen(System.Drawing.Color.Black, 1), 2, 2, 10, 10);
                g.FillRectangle(new SolidBrush(color), 3, 3, 9, 9);

                img = bmpNull;

                imageList1.Images.Add(img);
            }
            
            // white color
            bmpNull = new Bitmap(16, 16);
            g = Graphics.FromImage(bmpNull);

            // Positions 256 and 257 are both drawn with colour 7, so the two special items carry
            // the same swatch and differ only in the text GetColorString returns for them.
            color = ACIColor.GetACItoRGB(7);

            g.DrawRectangle(new Pen(System.Drawing.Color.Black, 1), 2, 2, 10, 10);
            g.FillRectangle(new SolidBrush(color), 3, 3, 9, 9);

            img = bmpNull;

            imageList1.Images.Add(img);

            bmpNull = new Bitmap(16, 16);
            g = Graphics.FromImage(bmpNull);

            color = ACIColor.GetACItoRGB(7);

            g.DrawRectangle(new Pen(System.Drawing.Color.Black, 1), 2, 2, 10, 10);
            g.FillRectangle(new SolidBrush(color), 3, 3, 9, 9);

            img = bmpNull;

            imageList1.Images.Add(img);
        }

        /// <summary>
        /// A fresh list is built on each call, and GetLWeightControl calls this every time it
        /// builds the combo.
        /// </summary>
        private static void SetImageList2()
        {
            imageList2 = new ImageList();
            imageList2.ColorDepth = ColorDepth.Depth8Bit;
            imageList2.ImageSize = new Size(16, 16);
            imageList2.TransparentColor = System.Drawing.Color.Transparent;

            // All 27 bars share this one colour from ACIColor, so only their height tells the
            // weights apart.
            Color color = ACIColor.GetACItoRGB(250);

            // Bar height grows with the image index: 0 to 10 get 1 px, 11 to 12 get 3, 13 gets 5,
            // 14 to 15 get 7, 16 to 18 get 9, 19 to 21 get 11, 22 to 23 get 13 and 24 to 26 get
            // 15. For example, weight 50 sits at array position 14 in GetLWeightControl, so its
            // item shows a 7-pixel bar from y 6 to 12. Each bar starts at x 2 with width 16, so it
            // is clipped at the bitmap's right edge.
            for (int i = 0; i <= 10; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                // The 1-pixel bar at y 8 serves the first eleven images, which are weights -3
                // through 25 in GetLWeightControl's array.
                g.FillRectangle(new SolidBrush(color), 2, 8, 16, 1);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }

            for (int i = 11; i <= 12; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                // Images 11 and 12, weights 30 and 35, get a 3-pixel bar from y 7 to 9.
                g.FillRectangle(new SolidBrush(color), 2, 7, 16, 3);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }

            for (int i = 13; i <= 13; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                // Image 13, weight 40, gets a 5-pixel bar from y 7 to 11; this loop runs once.
                g.FillRectangle(new SolidBrush(color), 2, 7, 16, 5);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }

            for (int i = 14; i <= 15; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                g.FillRectangle(new SolidBrush(color), 2, 6, 16, 7);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }

            for (int i = 16; i <= 18; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                // Images 16 to 18, weights 60 to 80, get a 9-pixel bar from y 6 to 14.
                g.FillRectangle(new SolidBrush(color), 2, 6, 16, 9);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }

            for (int i = 19; i <= 21; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                // Images 19 to 21, weights 90 to 106, get an 11-pixel bar from y 5 to 15.
                g.FillRectangle(new SolidBrush(color), 2, 5, 16, 11);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }

            for (int i = 22; i <= 23; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                // Images 22 and 23, weights 120 and 140, start at y 4 with height 13; rows 4 to 15
                // fall inside the bitmap.
                g.FillRectangle(new SolidBrush(color), 2, 4, 16, 13);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }

            for (int i = 24; i <= 26; i++)
            {
                Bitmap bmpNull = new Bitmap(16, 16);
                Graphics g = Graphics.FromImage(bmpNull);

                // Images 24 to 26, weights 158 to 211, start at y 3 with height 15; rows 3 to 15
                // fall inside the bitmap.
                g.FillRectangle(new SolidBrush(color), 2, 3, 16, 15);

                Image img = bmpNull;
                imageList2.Images.Add(img);
            }
        }

        private static void cboColor_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // isDropDown is one flag shared by all three combos. A selection change counts only
            // after some list has been opened and before a change has been applied, so an index
            // set by code while the list is closed does not alter the drawing's objects. The flag
            // is cleared only when a view is selected; with no selected view it stays set for the
            // next change.
            if (!isDropDown) return;

            if (_menuManager.Manager.ViewMgr.SelectedView != null)
            {
                // The selected view is cast to AbstractDrawingView, so only views of that type can
                // take the change.
                AbstractDrawingView view = (AbstractDrawingView)_menuManager.Manager.ViewMgr.SelectedView;
                // ChangeObjectColor takes no arguments, so the view reads the new choice itself
                // rather than receiving it from the combo.
                view.ChangeObjectColor();
                isDropDown = false;
            }
        }

        private static void cboColor_DropDown(object sender, System.EventArgs e)
        {
            // Opening the colour list arms the flag before the view fills the combo with its own
            // values.
            isDropDown = true;

            AbstractDrawingView view = (AbstractDrawingView)_menuManager.Manager.ViewMgr.SelectedView;
            // Each view fills the colour combo with its own values only once, the first time the
            // list is opened while that view is selected. After that the view's IsInitColorCombo
            // flag skips the work.
            if (!view.IsInitColorCombo)
            {
                // SetInitColorCombo runs before the flag is set, so if it throws, the next
                // dropdown tries again.
                view.SetInitColorCombo();
                view.IsInitColorCombo = true;
            }
        }

        private static void cboLtype_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Follows the same arm-then-apply rule as the colour handler and calls
            // ChangeObjectLineType on the selected view.
            if (!isDropDown) return;

            if (_menuManager.Manager.ViewMgr.SelectedView != null)
            {
                AbstractDrawingView view = (AbstractDrawingView)_menuManager.Manager.ViewMgr.SelectedView;
                view.ChangeObjectLineType();
                isDropDown = false;
            }
        }

        private static void cboLtype_DropDown(object sender, System.EventArgs e)
        {
            // The line type and line weight dropdowns only arm the flag; they do no per-view
            // filling like the colour dropdown.
            isDropDown = true;
        }

        private static void cboLweight_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!isDropDown) return;

            if (_menuManager.Manager.ViewMgr.SelectedView != null)
            {
                AbstractDrawingView view = (AbstractDrawingView)_menuManager.Manager.ViewMgr.SelectedView;
                view.ChangeObjectLineWeight();
                isDropDown = false;
            }
        }

        private static void cboLweight_DropDown(object sender, System.EventArgs e)
        {
            isDropDown = true;
        }
        #endregion
        #endregion
        #region BOOL
        private static bool IsProjectOpened()
        {
            // A project counts as open only when the database registered as "MGD_DB" exists and
            // the main form has an active MDI child. Closing every child window therefore disables
            // all project-bound commands even while the database is still loaded.
            bool existProject = DBMS.AppDB.DataClass.DBManager.Instance.DBExist("MGD_DB");
            return existProject && ActiveMdiChildinMainForm();
        }

        private static bool IsActivateCadView()
        {
            // Any selected view whose IsPreMode is false counts as a CAD view, whatever its
            // ViewType. With no selected view, both this and IsActivatePreView return false, so
            // commands gated only on views are disabled.
            return _menuManager.Manager.ViewMgr.SelectedView != null && !_menuManager.Manager.ViewMgr.SelectedView.IsPreMode;
        }

        private static bool IsActivatePreView()
        {
            // Whenever a view is selected, exactly one of this and IsActivateCadView is true,
            // since they test IsPreMode and its negation.
            return _menuManager.Manager.ViewMgr.SelectedView != null && _menuManager.Manager.ViewMgr.SelectedView.IsPreMode;
        }
        private static bool IsActivateBOMView()
        {
            // BOM and pre-model views are singled out so that printing and member queries can be
            // refused in them even when a project is open.
            return _menuManager.Manager.ViewMgr.SelectedView != null && _menuManager.Manager.ViewMgr.SelectedView.ViewType == DISPLAYTYPE._PREBOM__;
        }

        private static bool IsActivatePreModelView()
        {
            // For example, with a _PREMODEL view selected and a project open, prePrint is disabled
            // while preAxis stays enabled.
            return _menuManager.Manager.ViewMgr.SelectedView != null && _menuManager.Manager.ViewMgr.SelectedView.ViewType == DISPLAYTYPE._PREMODEL;
        }

        private static bool ActiveMdiChildinMainForm()
        {
            if (_menuManager.Manager.MainForm == null)
            {
                return false;
            }
            // A missing main form is treated the same as a form with no active child.
            return _menuManager.Manager.MainForm.ActiveMdiChild == null ? false : true;
        }
        #endregion 

        /// <summary>
        /// Removes a command by key, for example a window entry that was added to the Window list.
        /// </summary>
        public static void RemoveViewNameInWindow(string key)
        {
            // The key has to match the one the entry was added under.
            _menu.RemoveCommand(key);
        }
        #endregion
	}
}
