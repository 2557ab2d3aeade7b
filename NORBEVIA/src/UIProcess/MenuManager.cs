/*
 * Builds and manages the application's main menu bar, its MDI tab context menu and the icon images
 * that menu commands use, on behalf of a UIManager. The construction path is Create, then
 * CreateMenuBar: it loads every Icon resource into an ImageList and lookup tables, has MenuFactory
 * build the commands and toolbars, and then selects the default single-select tool. The mouse-tool
 * commands listed in _selCmds behave as a mutually exclusive toggle group.
 * SetTogglePreSelectCommands keeps their checked state in step with the view manager's
 * ViewSelectOption, and the update event reuses that method. Recent-file menu entries are kept as
 * child commands of "preRecentFiles".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Globalization;
using Janus.Windows.UI.CommandBars;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.MenuItems;
using NORBEVIA.UICommandPre;

using AppDB = DBMS.AppDB;

namespace NORBEVIA.UIProcess
{
    public class MenuManager : IMenuManager
    {
        #region A. 속성

        private UIManager _manager;
        private MenuBar _menubar;

        /// <summary>
        /// Icons keyed by resource name, holding the recolored copies made by ConvertIconColor.
        /// </summary>
        private Hashtable _iconHashtable;
        /// <summary>
        /// Bitmaps keyed by resource name, taken before recoloring, so they keep the resource's own
        /// colors.
        /// </summary>
        private Hashtable _imageHashtable;
        /// <summary>
        /// Maps a resource name to its position in _imageList; positions are assigned in the same
        /// order the bitmaps are added.
        /// </summary>
        private Hashtable _imageIndexTable;

        private ImageList _imageList;

        /// <summary>
        /// Keys of the commands that form the exclusive toggle group; only these are unchecked or
        /// read back in SetTogglePreSelectCommands.
        /// </summary>
        private String[] _selCmds;

        public MenuBar MenuBar
        {
            get { return _menubar; }
        }

        public MDContextMenu _mdiTabMenu;
        public MDContextMenu MDITabMenu
        {
            get { return _mdiTabMenu; }
            set { _mdiTabMenu = value; }
        }

        public System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return _imageList;
            }
        }

        public Hashtable ImageIndexTable
        {
            get
            {
                return _imageIndexTable;
            }
        }

        /// <summary>
        /// Returns the shared ImageList itself, not a copy, together with a new table whose keys
        /// are the recolored Icon objects rather than resource names. Each value is the image
        /// index, so a caller can look up an index starting from an Icon it got from GetIcon.
        /// </summary>
        public void GetImageList(ref System.Windows.Forms.ImageList imgList, 
            ref System.Collections.Hashtable imgIndexTable)
        {
            imgList = this._imageList;

            // 테이블 C로 변경한다.
            imgIndexTable = new System.Collections.Hashtable();

            IDictionaryEnumerator enumerator = this._imageIndexTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Every key in _imageIndexTable was added to _iconHashtable in the same pass of
                // MakeMenuIcon, so this lookup finds an icon for each index.
                Object key = this._iconHashtable[enumerator.Key];
                int value = (int)enumerator.Value;
                imgIndexTable.Add(key, value);
            }
        }

        #endregion A. 속성
                
        #region B. 생성자
        public MenuManager(UIManager mgr)
        {
            _manager = mgr;

            _imageHashtable = new Hashtable();
            _iconHashtable = new Hashtable();
            _imageIndexTable = new Hashtable();

            _selCmds = new String[] { "preSelSingle", 
                "preSelWindow", 
                "preSelCrossing", 
                "preUnselSingle", 
                "preUnselWindow", 
                "preUnselCrossing", 
                "preWindow", 
                "prePan", 
                "pre3DDynamicView", 
                "NONE"};


            // Subscribes to the shared update manager so view switches can clear a navigation
            // tool; see OnUpdateMD.
            UpdateMDManager.INSTANCE.OnUpdateMD += OnUpdateMD;
        }
        #endregion B. 생성자

        #region IMenuManager 멤버

        public IUIManager Manager
        {
            get { return _manager; }
        }

        public void Initialize()
        {

        }

        /// <summary>
        /// Only MAINMENU and MDITABMENU build anything; ViewCONTEXT and any other value are
        /// ignored.
        /// </summary>
        public void Create(MENUTYPE menuType, Form main, UICommandManager uiCmdManager)
        {
            switch (menuType)
            {
                case MENUTYPE.MAINMENU:
                    CreateMenuBar(main, uiCmdManager);
                    break;
                case MENUTYPE.ViewCONTEXT:
                    break;
                case MENUTYPE.MDITABMENU:
                    CreateMdiTabMenu();
                    break;
            }
        }

        public void Read(object data)
        {}
        public void Delete(System.Type menuType)
        {}
        public void Enable(bool enable, MENUTYPE type)
        {}
        public void Visible(bool visible, MENUTYPE type)
        {}

        public void RunCommand(string cmdKey)
        {
            string log = String.Format("Start MenuManager RunCommand( {0} )", cmdKey);
            LogManager.Instance.LogFile.WriteLine(log);

            // Throws if called before the main menu has been created, because _menubar is only
            // assigned in CreateMenuBar.
            _menubar.RunCommand(cmdKey);

            log = String.Format("End MenuManager RunCommand( {0} )", cmdKey);
            LogManager.Instance.LogFile.WriteLine(log);
        }

        public void ShowMDITabMenu(string formName)
        {
            // A non-CAD view shows the tab menu according to its pre-mode flag, while a CAD
            // drawing view passes only the RENAME and SAVE keys to the menu.
            if (_manager.ViewMgr.SelectedView.ViewType != DISPLAYTYPE._CADDRAW_)
                this._mdiTabMenu.Show(_manager.ViewMgr.SelectedView.IsPreMode);
            else
                _mdiTabMenu.Show(new []{"RENAME", "SAVE"});
        }

        public void VisibleCommands(bool isPreMode)
        {
            // Maps the flag to a display type: true gives _PREMODEL and false gives _CADDRAW_.
            // ShowInitMenu uses _NONE____ for the state before any view is open.
            DISPLAYTYPE menutype = isPreMode ? DISPLAYTYPE._PREMODEL : DISPLAYTYPE._CADDRAW_;            
            _menubar.VisibleCommands(menutype);
        }

        public void ShowInitMenu()
        {
            _menubar.VisibleCommands(DISPLAYTYPE._NONE____);
        }
        #endregion


        #region 3. 메뉴 관련 Helper funcitons
        private void CreateMenuBar(Form mainForm, UICommandManager uiCmdManager)
        {
            // Icons must be loaded first, because the factory receives the ImageList, and commands
            // may call back into this manager (passed as this) for images.
            ImageList images = MakeMenuIcons();

            _menubar = MenuFactory.BeginMenuCommand(mainForm, uiCmdManager, images);
            MenuFactory.CreateCommandAll(images, this, true);

            // Called once every command exists and before the toolbars are built.
            _menubar.CommandManager.SaveDefaults();

            this.CreateMenuBar_Toolbar_Old();

            // Makes single selection the starting mouse tool, and its command checked, when the
            // menu first appears.
            this._menubar.SelectCommand("preSelSingle", true);
        }

        private void CreateMenuBar_Toolbar()
        {
            MenuFactory.CreateToolBarAll();

            // Applies a saved toolbar layout only if the XML file exists in the layout directory;
            // otherwise the factory defaults stay in place.
            string path = _manager.GetLayoutDirectory() + "\\MSCommandBarsLayout.xml";
            if (File.Exists(path))
            {
                _menubar.SetLayout(path);
            }
        }
        
        private void CreateMenuBar_Toolbar_Old()
        {
            MenuFactory.CreateToolBarAll();
        }

        private void CreateMdiTabMenu()
        {
            _mdiTabMenu = new MDContextMenu();
            MenuFactory.CreatMdiTabCommandAll(_mdiTabMenu);
        }

        #endregion 3. 메뉴 관련 Helper funcitons


        // column number, row number, bitmap color array, icon-bitmap
        private ImageList MakeMenuIcons()
        {
            // A fresh, empty list is needed so that the counter in MakeMenuIcon matches each
            // bitmap's index in the list.
            ImageList sampleimages = new ImageList();
            MakeMenuIcon("NORBEVIA.Resource", "NORBEVIA.Resource.GenDrawIcons", ref sampleimages);

            _imageList = sampleimages;

            return sampleimages;
        }

        private Dictionary<Color, Color> _colors;
        private void MakeMenuIcon(String AssembleName, String resourceName, ref ImageList images)
        {            
            // Recolor map applied by exact pixel match. FromArgb with three arguments gives alpha
            // 255, so only fully opaque pixels of these colors change. For example, opaque white
            // (255,255,255) becomes gray (120,120,125), and both light greens become the same dark
            // green.
            _colors = new Dictionary<Color, Color>();
            _colors.Add(Color.FromArgb(148, 203, 148), Color.FromArgb(49, 125, 108));
            _colors.Add(Color.FromArgb(148, 207, 148), Color.FromArgb(49, 125, 108));
            _colors.Add(Color.FromArgb(255, 255, 255), Color.FromArgb(120, 120, 125));


            Assembly assem = Assembly.Load(AssembleName);
            ResourceManager manager = new ResourceManager(resourceName, assem);
            // An empty culture name is the invariant culture; with tryParents false, only the
            // neutral resource set is read.
            CultureInfo cin = new CultureInfo("");
            ResourceSet set = manager.GetResourceSet(cin, true, false);
            IDictionaryEnumerator iter = set.GetEnumerator();
            int cnt = 0;
            while (iter.MoveNext())
            {
                // Entries that are not Icons, such as strings or plain bitmaps, are skipped and
                // get no index, so cnt counts icons only.
                if (iter.Value.GetType() != typeof(Icon))
                    continue;

                Icon tIcon = (Icon)iter.Value;
                // The bitmap is taken before ConvertIconColor runs, so the ImageList and
                // _imageHashtable show original colors while _iconHashtable holds the recolored
                // icon.
                Bitmap tImage = tIcon.ToBitmap();
                images.Images.Add(tImage);

                ConvertIconColor(ref tIcon);

                // Hashtable.Add throws on a duplicate key, so these tables are filled only once
                // per manager.
                _iconHashtable.Add(iter.Key, tIcon);
                _imageHashtable.Add(iter.Key, tImage);
                _imageIndexTable.Add(iter.Key, cnt++);
            }
        }

        /// <summary>
        /// Walks every pixel of a bitmap copy, replaces colors found in _colors, then builds a new
        /// Icon from the edited bitmap. The ref parameter is reassigned, so the caller's variable
        /// points to the new icon.
        /// </summary>
        private void ConvertIconColor(ref Icon icon)
        {
            Bitmap x = icon.ToBitmap();
            Color color;
            for (int width = 0; width < icon.Width; width++)
            {
                for (int height = 0; height < icon.Height; height++)
                {
                    color = x.GetPixel(width, height);
                    if(this._colors.ContainsKey(color))
                    {
                        color = _colors[color];
                        x.SetPixel(width, height, color);
                    }
                }
            }

            // Icon.FromHandle wraps the handle created by GetHicon rather than copying the pixels.
            IntPtr ptr = x.GetHicon();
            icon = Icon.FromHandle(ptr);            
        }

        public Image GetImage(string imgName)
        {
            if (_imageHashtable.ContainsKey(imgName))
            {
                return (Bitmap)_imageHashtable[imgName];
            }
            return null;
        }

        /// <summary>
        /// Unlike GetImage and GetImageIndex, a missing name also shows a message box before
        /// returning null.
        /// </summary>
        public Icon GetIcon(string iconName)
        {
            if (_iconHashtable.ContainsKey(iconName))
            {
                return (Icon)_iconHashtable[iconName];
            }

            string msg = string.Format("Undefined Icon: {0}", iconName);
            MessageBoxEx2.Show(msg);
            return null;
        }

        /// <summary>
        /// Returns -1 for an unknown name, since valid indexes start at 0.
        /// </summary>
        public int GetImageIndex(string imgName)
        {
            if (_imageIndexTable.Contains(imgName))
            {
                return (int)_imageIndexTable[imgName];
            }
            return -1;
        }

        /// <summary>
        /// These return the menu bar's own lists, not copies; they throw if the menu bar has not
        /// been created.
        /// </summary>
        public ArrayList GetInitCommands()
        {
            return _menubar.initCommandList;
        }
        public ArrayList GetPreCommands()
        {
            return _menubar.preCommandList;
        }

        public ArrayList GetCadCommands()
        {
            return _menubar.cadCommandList;
        }

        /// <summary>
        /// to update CommandUI status for Menu(Do JobExcute) or Toolabr(JobChanged)
        /// </summary>
        public void UpdateCommandStatus()
        {
            MenuFactory.UpdateCommandStatus();
        }

        public void UpdateCommandStatusToolbar()
        {
            MenuFactory.UpdateCommandStatusToolbar();
        }

        public bool GetCommandStatus(string cmdKey)
        {
            return _menubar.GetCommandStatus(cmdKey);
        }

        /// <summary>
        /// Returns null rather than throwing when the key is not registered in the menu bar.
        /// </summary>
        public Janus.Windows.UI.CommandBars.UICommand GetCommand(string cmdKey)
        {
            if (_menubar.CommandDictionary.ContainsKey(cmdKey))
            {
                return _menubar.CommandDictionary[cmdKey];
            }
            return null;
        }

        /// <summary>
        /// Pre-Preview moder에서 적용되는 마우스 선텍 커멘드 셋업하는 함수
        /// </summary>
        /// <param name="key">메뉴 및 툴바 커멘드의 Key값</param>
        /// <returns>프레선텍 커멘드 성공</returns>
        public bool SetTogglePreSelectCommands(String key)
        {
            // Set key
            bool result = false;
            // result records whether the key belongs to the toggle group. "preSelAll" and
            // "preUnselAll" are not in the group: they still set the option below, but the method
            // then returns false without touching checked states.
            for (int i = 0; i < _selCmds.Length; i++)
            {
                if (key == _selCmds[i])
                {
                    result = true;
                    break;
                }
            }

            // The previous option is kept so a second press of the same tool can be detected
            // afterwards.
            VIEWSELECTOPTION mystate = _manager.ViewMgr.ViewSelectOption;
            switch (key)
            {
                case "preSelSingle":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.SELECT_SINGLE;
                    break;
                case "preSelWindow":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.SELECT_WINDOW;
                    break;
                case "preSelCrossing":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.SELECT_CROSSING;
                    break;
                case "preSelAll":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.SELECT_ALL;
                    break;
                case "preUnselSingle":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.UNSELECT_SINGLE;
                    break;
                case "preUnselWindow":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.UNSELECT_WINDOW;
                    break;
                case "preUnselCrossing":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.UNSELECT_CROSSING;
                    break;
                case "preUnselAll":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.SELECT_NONE;
                    break;
                case "preWindow":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.WINDOW;
                    break;
                case "prePan":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.PAN;
                    break;
                case "pre3DDynamicView":
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.DYNAMIC_VIEW;
                    break;
                // Any unrecognised key also ends here and clears the mouse tool.
                case "NONE":
                default:
                    _manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.NONE;
                    break;
            }

            if (!result)
                return false;

            bool ret = false;
            // Unchecks every group command except the one pressed, and reads the pressed one's
            // checked state as the return value. For "NONE" the option is NONE, so every group
            // command is unchecked and the method returns false.
            for (int i = 0; i < _selCmds.Length; i++)
            {
                if (MenuBar.CommandDictionary.ContainsKey(_selCmds[i]))
                {
                    UICommand cmd = MenuBar.CommandDictionary[_selCmds[i]];
                    if (cmd.Key == key && _manager.ViewMgr.ViewSelectOption != VIEWSELECTOPTION.NONE)
                    {
                        ret = cmd.IsChecked;
                    }
                    else
                    {
                        cmd.IsChecked = false;
                    }
                }
            }

            // 마우스 디폴트 세팅
            if (mystate == _manager.ViewMgr.ViewSelectOption)
            {
                this._manager.ViewMgr.ViewSelectOption = VIEWSELECTOPTION.NONE;
                AbstractDrawingView tView = this._manager.ViewMgr.SelectedView as AbstractDrawingView;
                if (tView != null)
                {
                    tView.SetMouseIcon(0);
                    tView.CancelVDrawCommand();
                }
            }
            else if(mystate == VIEWSELECTOPTION.WINDOW || mystate == VIEWSELECTOPTION.PAN || mystate == VIEWSELECTOPTION.DYNAMIC_VIEW)
            {
                AbstractDrawingView tView = this._manager.ViewMgr.SelectedView as AbstractDrawingView;
                if (tView != null)
                {
                    tView.SetMouseIcon(0);
                    tView.CancelVDrawCommand();
                }
            }

            return ret;
        }

        /// <summary>
        /// On a switch to the modeling view, a navigation tool still active is turned off through
        /// the toggle path, which also unchecks its button. A database reload reset does nothing
        /// here.
        /// </summary>
        private void OnUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args)
        {
            switch (args._updateStatus)
            {
                case D_UIUPDATE.SWITCH_VIEW_TO_MODELING:
                    {
                        if (_manager.ViewMgr.ViewSelectOption == VIEWSELECTOPTION.WINDOW
                            || _manager.ViewMgr.ViewSelectOption == VIEWSELECTOPTION.PAN
                            || _manager.ViewMgr.ViewSelectOption == VIEWSELECTOPTION.DYNAMIC_VIEW)
                        {
                            SetTogglePreSelectCommands("NONE");
                        };
                    }
                    break;
                case D_UIUPDATE.RESET_FOR_LOAD_DATABASE:
                    {
                    }
                    break;
            }
        }
        #region CommandMenu 재설정
        /// <summary>
        /// Two-way sync between the command dictionary and CommandCollect. Dictionary commands
        /// missing from the collection are added again, and collection entries no longer in the
        /// dictionary are removed. "Separator" entries are left alone on both sides.
        /// </summary>
        public void ResettingCommandMenu()
        {
            foreach (string key in _menubar.CommandDictionary.Keys)
            {
                if (!_menubar.CommandCollect.Contains(key) &&
                    !key.Equals("Separator"))
                {
                    _menubar.AddCommandAgain(_menubar.CommandDictionary[key]);
                }
            }

            // Removals are gathered first because removing from CommandCollect while it is being
            // enumerated would break the foreach.
            List<UICommand> removecommands = new List<UICommand>();
            foreach (UICommand com in _menubar.CommandCollect)
            {
                if (!_menubar.CommandDictionary.ContainsKey(com.Key) && !com.Key.Equals("Separator"))
                {
                    removecommands.Add(com);
                }
            }
            foreach (var com in removecommands)
            {
                _menubar.CommandCollect.Remove(com);
            }
        }
         #endregion

        #region 언어 설정 변경시 작용
        public void ChangeLanguage()
        {
            // Strings are replaced before the status refresh so the refreshed command state
            // applies to the relabelled commands.
            _menubar.ChangeStringByResource();

            UpdateCommandStatus();
        }
        #endregion

        #region 최근파일 메뉴 컨트롤
        public void AddRecentFileName(string fileName)
        {
            UICommand recentCommand = new UICommand();
            _menubar.GetCommand("preRecentFiles", ref recentCommand);

            //위치 조정
            AppDB.DataClass.ParaManager.Instance.AddRecentFileName(fileName);
            // The menu key is built from the file name's hash, so the same name always maps to the
            // same entry and is detected as already present.
            string fileKey = "prfRecent" + fileName.GetHashCode().ToString();
            if (!recentCommand.Commands.Contains(fileKey))
            {
                UICommand command = new UICommand(fileKey);
                command.Text = fileName;
                command.StateStyles.FormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.SelectedFormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.PressedFormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.HotFormatStyle.Font = new Font("MS UI Gothic", 9f);
                recentCommand.Commands.Insert(0, command);
                // Registers the key so that clicking the entry runs a RecentlyFileCommand.
                _menubar.AddInvisibleCommand(fileKey, typeof(RecentlyFileCommand));

                //최근파일의 갯수가 파라미터보다 많다면 맨 뒤에 파일을 없앤다.
                if (AppDB.DataClass.ParaManager.Instance.PreferenceGeneral.RecentFileNumber < recentCommand.Commands.Count)
                {
                    recentCommand.Commands.RemoveAt(recentCommand.Commands.Count - 1);
                }
            }
            else
            {
                // An existing entry is moved to the top instead of being duplicated; its fonts are
                // set again before it is re-inserted.
                UICommand command = recentCommand.Commands[fileKey];
                command.StateStyles.FormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.SelectedFormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.PressedFormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.HotFormatStyle.Font = new Font("MS UI Gothic", 9f);
                recentCommand.Commands.Remove(command);
                recentCommand.Commands.Insert(0, command);
            }
        }

        public void UpdateRecentFileNames()
        {
            UICommand recentCommand = new UICommand();
            _menubar.GetCommand("preRecentFiles", ref recentCommand);
            // The lookup of "preRecentFiles" runs before this check; if the preferences are not
            // loaded, the menu is left unchanged.
            if (AppDB.DataClass.ParaManager.Instance.PreferenceGeneral == null)
                return;
            AppDB.DataClass.Types.T_String_List recentFileNames = AppDB.DataClass.ParaManager.Instance.PreferenceGeneral.RecentFileNames;
            foreach (string fileName in recentFileNames)
            {
                UICommand command = new UICommand("prfRecent" + fileName.GetHashCode().ToString());
                command.Text = fileName;
                command.StateStyles.FormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.SelectedFormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.PressedFormatStyle.Font = new Font("MS UI Gothic", 9f);
                command.StateStyles.HotFormatStyle.Font = new Font("MS UI Gothic", 9f);
                _menubar.AddInvisibleCommand(command.Key, typeof(RecentlyFileCommand));
                // Inserting each name at index 0 reverses the stored order. For example, stored
                // names a, b, c appear in the menu as c, b, a.
                recentCommand.Commands.Insert(0, command);
            }
        }
        #endregion

    }
}
