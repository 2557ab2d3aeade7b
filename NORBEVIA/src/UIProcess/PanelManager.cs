/*
 * Keeps a registry of the application's docked panels by panel type and switches panels and their
 * inner controls between shown and hidden. It fills the floor, axis-section, drawing and menu
 * trees and wires their double-click and drag events to view commands. It also clears those trees
 * on model resets that arrive from the update-event singleton. Panels are registered through
 * AddPanel and AddControlInPanel, and most later calls index the two dictionaries directly. For
 * that reason the panel types they touch must be registered before Create, the decorate methods or
 * the menu-panel methods run. The tree node being dragged is the only drag state, and it lives
 * here so that other managers can query it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass.Parameters;
using DBMS.AppDB.DataClass;
using Janus.Windows.UI.Dock;
using NORBEVIA.UIProcess.Dialog;



using NORBEVIA.Resource;
using NORBEVIA.UICommandPre;

namespace NORBEVIA.UIProcess
{
    /// <summary>
    /// Implements IPanelManager on top of two dictionaries keyed by PANELTYPE, one holding the
    /// docked panel and one holding the control that represents that panel's content.
    /// </summary>
    public class PanelManager : IPanelManager
    {
        #region 참조

        UIManager _manager = null;
        ArrayList _panelList = null;
        /// <summary>
        /// Maps each panel type to its docked UIPanel; Dictionary.Add in AddPanel throws if the
        /// same type is registered twice.
        /// </summary>
        Dictionary<PANELTYPE, Control> _uiPanelTable;
        /// <summary>
        /// Maps each panel type to its content control, usually a TreeViewMS; it falls back to the
        /// panel itself when no inner control was registered first.
        /// </summary>
        Dictionary<PANELTYPE, Control> _uiPanelControlTable;

        /// <summary>
        /// The three command-panel controls below are captured by AddPanel when the COMMAND panel
        /// is registered; they stay null until then.
        /// </summary>
        TextBoxBase _cadCommandLine;
        RichTextBox _lstCommandEdit;
        Label _lblCmdLabel;

        #endregion

        /// <summary>
        /// Creates empty registries and subscribes to both event singletons, so model resets and
        /// temporary-axis changes reach this instance for as long as it exists.
        /// </summary>
        public PanelManager(UIManager mgr)
        {
            _manager = mgr;
            _panelList = new ArrayList();

            _uiPanelTable = new Dictionary<PANELTYPE, Control>();
            _uiPanelControlTable = new Dictionary<PANELTYPE, Control>();

            // Model open, new and close notifications arrive here and clear the panel trees in
            // OnUpdateMD.
            NORBEVIA.UIProcess.Base.UpdateMDManager.INSTANCE.OnUpdateMD += new UpdateMDManager.UpdateMDEventHandler(OnUpdateMD);
            DBMS.AppDB.Message.DBMSEventFirer.INSTANCE.OnDBMSEventFireing += new DBMS.AppDB.Message.DBMSEventFirer.EventHandler(OnDBMSEventFireing);
        }

        #region Property of IUIObject

        public IUIManager Manager
        {
            get { return _manager; }
        }

        #endregion

        #region Method of IUIObject

        public void Initialize()
        {

        }

        /// <summary>
        /// Hands the same stream to each panel in list order; LoadLayoutFile walks the same list in
        /// the same order.
        /// </summary>
        public void SaveLayoutFile(Stream stream)
        {
            for (int i = 0; i < _panelList.Count; i++)
            {
                ((IPanel)_panelList[i]).SaveLayoutFile(stream);
            }
        }

        public void LoadLayoutFile(Stream stream)
        {
            for (int i = 0; i < _panelList.Count; i++)
            {
                ((IPanel)_panelList[i]).LoadLayoutFile(stream);
            }
        }

        /// <summary>
        /// The argument is not used; the call only wires the drawing and menu trees, which must
        /// already be present in the control table or the indexer throws.
        /// </summary>
        public void Create(Type panelType)
        {
            DecoratePanelTree();
        }

        public void Read(object data)
        {

        }

        public void Delete(Type panelType)
        {

        }

        #endregion

        #region Interface IPanelManager



        #region PanelList관련

        /// <summary>
        /// Registers a panel. The content-control entry is added only when none exists, so
        /// AddControlInPanel must run before AddPanel for a type whose content is an inner control.
        /// </summary>
        public void AddPanel(PANELTYPE type, UIPanel panel)
        {
            // Throws ArgumentException when this type was already registered, before anything else
            // changes.
            _uiPanelTable.Add(type, panel);
            if (!_uiPanelControlTable.ContainsKey(type))
            {
                _uiPanelControlTable.Add(type, panel);
            }

            // For the command panel, it picks out the command line, history box and prompt label
            // from the panel's direct children.
            if (type == PANELTYPE.COMMAND)
            {
                for (int i = 0; i < panel.InnerContainer.Controls.Count; i++)
                {
                    Control control = panel.InnerContainer.Controls[i];
                    // Exact type comparison, so subclasses of TextBox, RichTextBox or Label are
                    // not matched; if several match, the last one in the collection wins.
                    if (control.GetType() == typeof(System.Windows.Forms.TextBox))
                    {                        
                        _cadCommandLine = (TextBoxBase)control;
                    }
                    else if (control.GetType() == typeof(System.Windows.Forms.RichTextBox))
                    {                        
                        _lstCommandEdit = (RichTextBox)control;
                    }
                    else if (control.GetType() == typeof(System.Windows.Forms.Label))
                    {                        
                        _lblCmdLabel = (Label)control;
                    }
                }
            }
        }

        /// <summary>
        /// Dictionary.Add throws if the type already has an entry, including the fallback entry
        /// that AddPanel creates, so this call must come first.
        /// </summary>
        public void AddControlInPanel(PANELTYPE type, Control control)
        {
            _uiPanelControlTable.Add(type, control);
        }

        // control 항목 설정
        public void VisibleControlInPanel(PANELTYPE type, bool visible, string caption)
        {
            // Unregistered types are ignored; a panel entry toggles the whole dock panel, while an
            // inner-control entry toggles that control and opens its host panel.
            if (_uiPanelControlTable.ContainsKey(type))
            {
                // The content entry is the panel itself, so Visible and Closed are set together
                // and the caption only changes when showing with a non-empty caption.
                if (_uiPanelControlTable[type] is UIPanel) // Pre_Menu
                {
                    UIPanel uiPanel = _uiPanelControlTable[type] as UIPanel;
                    uiPanel.Visible = visible;
                    uiPanel.Closed = !visible;
                    if (visible)
                    {
                        if (caption.Length != 0) uiPanel.Text = caption;
                    }
                }
                else
                {
                    Control control = _uiPanelControlTable[type];
                    if (visible)
                    {
                        UIPanel panel = _uiPanelTable[type] as UIPanel;
                        panel.Visible = visible;
                        panel.Closed = !visible;
                        // In pre mode, the requested visibility is replaced by the opposite of the
                        // first child that is neither a tree nor a toolstrip. For example, if a
                        // dialog control is currently shown, the tree is hidden, so the two
                        // alternate.
                        if (_manager.ViewMgr.SelectedView != null && _manager.ViewMgr.SelectedView.IsPreMode)
                        {
                            foreach (Control ctrl in panel.InnerContainer.Controls)
                            {
                                if (ctrl.GetType() != typeof(NORBEVIA.UIProcess.Base.TreeViewMS) &&
                                    ctrl.GetType() != typeof(ToolStrip))
                                {
                                    // Only the first such child decides the value, because of the
                                    // break.
                                    visible = !ctrl.Visible;
                                    break;
                                }
                            }
                        }
                        control.Visible = visible;
                        if (caption.Length != 0) panel.Text = caption;
                    }
                    else
                    {
                        control.Visible = visible;
                    }

                    // For the control named treeViewFloor, the panel's first ToolStrip follows the
                    // tree's final visibility, provided a view is selected.
                    if (control.Name == "treeViewFloor")
                    {
                        UIPanel panel = _uiPanelTable[type] as UIPanel;
                        if (_manager.ViewMgr.SelectedView != null)
                        {
                            foreach (Control ctrl in panel.InnerContainer.Controls)
                            {
                                if (ctrl.GetType() == typeof(ToolStrip))
                                {
                                    ctrl.Visible = control.Visible;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides a registered panel; types that were never registered are ignored.
        /// </summary>
        public void VisiblePanel(PANELTYPE type, bool visible)
        {
            if (_uiPanelTable.ContainsKey(type))
            {
                if (_uiPanelTable[type] is UIPanel)
                {
                    UIPanel panel = _uiPanelTable[type] as UIPanel;
                    panel.Visible = visible;                    
                    panel.Closed = !visible;
                }
                else
                {
                    Control control = _uiPanelTable[type];
                    control.Visible = visible;
                }
            }
        }

        /// <summary>
        /// Returns the registered panel whether it is visible or not, and null when the type is
        /// unknown.
        /// </summary>
        public UIPanel GetVisiblePanel(PANELTYPE type)
        {
            if (_uiPanelTable.ContainsKey(type))
            {
                return _uiPanelTable[type] as UIPanel;
            }

            return null;
        }

        public TextBoxBase GetCadCommandLine()
        {
            return _cadCommandLine;
        }

        public RichTextBox GetlstCommandEdit()
        {
            return _lstCommandEdit;
        }

        public Label GetCadCmdLabel()
        {
            return _lblCmdLabel;
        }

        #endregion // PanelList관련

        #endregion // Interface IPanelManager

        /// <summary>
        /// Handles model-wide UI resets by stripping added controls from the panels and emptying
        /// the trees, so a later decorate call starts from a blank tree.
        /// </summary>
        protected virtual void OnUpdateMD(System.Object sender, UpdateMDManager.UpdateMDEventArgs args)
        {
            #region 참조

            UIPanel _uiPanel;

            #endregion

            D_UIUPDATE status = args._updateStatus;
            switch (status)
            {
                #region D_UIUPDATE.ModelFileOpen -> DrawTreeView, MenuPanel TreeNodeEvent 항목 변경
                // ClearUIAll and ClearUIAll_IncludeModelView send _REMOVEDUIALL whenever New, Open,
                // Import or Close replaces or closes the model; nothing sends ModelFileOpen.
                case D_UIUPDATE._REMOVEDUIALL:
                case D_UIUPDATE.ModelFileOpen:
                    // The drawing panel is only hidden here; its children are still stripped in
                    // the loop below, like those of other panels.
                    if (_uiPanelTable.ContainsKey(PANELTYPE.DRAWING))
                    {
                        _uiPanel = _uiPanelTable[PANELTYPE.DRAWING] as UIPanel;
                        _uiPanel.Visible = false;
                    }

                    // Iterates every enum value and skips types that were never registered.
                    foreach (PANELTYPE type in Enum.GetValues(typeof(PANELTYPE)))
                    {
                        if (_uiPanelTable.ContainsKey(type))
                        {
                            if (_uiPanelTable[type] is UIPanel)
                            {
                                _uiPanel = _uiPanelTable[type] as UIPanel;
                                if (type != PANELTYPE.COMMAND &&
                                    type != PANELTYPE.REBAR_TABLE)
                                {
                                    // Copying into an array first lets controls be removed from
                                    // the live collection without disturbing the iteration.
                                    Control[] arCtrl = new Control[_uiPanel.InnerContainer.Controls.Count];
                                    _uiPanel.InnerContainer.Controls.CopyTo(arCtrl, 0);
                                    foreach (Control ctrl in arCtrl)
                                    {
                                        if (ctrl != null)
                                        {
                                            // Trees and toolstrips are kept and re-shown, while
                                            // every other child is removed and disposed; the
                                            // command and rebar-table panels keep all their
                                            // children.
                                            if (ctrl.GetType() != typeof(NORBEVIA.UIProcess.Base.TreeViewMS) &&
                                                ctrl.GetType() != typeof(ToolStrip))
                                            {
                                                _uiPanel.InnerContainer.Controls.Remove(ctrl);
                                                ctrl.Dispose();
                                            }
                                            else
                                            {
                                                ctrl.Show();
                                            }
                                        }

                                    }
                                }
                            }
                            // Every type in _uiPanelTable also has a content entry, because
                            // AddPanel adds one, so this indexer does not throw here.
                            if (_uiPanelControlTable[type] is NORBEVIA.UIProcess.Base.TreeViewMS)
                            {
                                NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[type] as NORBEVIA.UIProcess.Base.TreeViewMS;
                                if (type == PANELTYPE.FLOOR)
                                {
                                    tree.ClearTree();
                                    tree.eventTreeViewMS_DoubleClick -= PreFloorTreeView_DoubleClick;
                                }
                                else if (type == PANELTYPE.AXISSECTION)
                                {
                                    tree.ClearTree();
                                    tree.eventTreeViewMS_DoubleClick -= PreAxisSectionTreeView_DoubleClick;
                                }
                                else if (type == PANELTYPE.CAD_ENT_DRWS)
                                {
                                    tree.ClearTree();
                                    tree.eventTreeViewMS_DragOver -= DwgTreeView_DragOver;
                                    tree.eventTreeViewMS_DragMouseUp -= DwgTreeView_DragMouseUp;
                                    tree.eventTreeViewMS_DoubleClick -= DwgTreeView_DoubleClick;
                                }
                                else if (type == PANELTYPE.CAD_USEDDRWS)
                                {
                                    tree.ClearTree();
                                    tree.eventTreeViewMS_DoubleClick -= CadUsedDrwsTreeView_DoubleClick;
                                }                            
                            }
                        }
                    }
                    break;
                #endregion
            }
        }

        #region Panel에 Control설정
        /// <summary>
        /// A temporary axis being generated or removed triggers a rebuild of the axis-section tree;
        /// other DBMS events are ignored.
        /// </summary>
        protected virtual void OnDBMSEventFireing(System.Object obj, DBMS.AppDB.Message.DBMSEventArgs eventArgs)
        {
            switch (eventArgs.eventType)
            {
                case DBMS.AppDB.Message.EnumEvent.OnTempAxisGenerated:
                case DBMS.AppDB.Message.EnumEvent.OnTempAxisRemoved:
                    ModifyPanelTree_AxisSection();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region AutoShowPanel
        /// <summary>
        /// Hides the nine listed panels; any of them that are not registered are skipped by
        /// VisiblePanel.
        /// </summary>
        public void ShowInitPanel()
        {
            VisiblePanel(PANELTYPE.PRE_MENU_TREE, false);
            VisiblePanel(PANELTYPE.FLOOR, false);
            VisiblePanel(PANELTYPE.AXISSECTION, false);
            VisiblePanel(PANELTYPE.DRAWING, false);
            VisiblePanel(PANELTYPE.CAD_ENT_DRWS, false);
            VisiblePanel(PANELTYPE.CAD_USEDDRWS, false);
            VisiblePanel(PANELTYPE.ATTACHMENT, false);
            VisiblePanel(PANELTYPE.COMMAND, false);
            VisiblePanel(PANELTYPE.REBAR_TABLE, false);
        }
        #endregion

        #region 부재배근의 Drag 객체 관련
        /// <summary>
        /// True only outside pre mode and while DwgTreeView_DragOver has stored a node that
        /// ClearDragGenerateNode has not yet cleared.
        /// </summary>
        public bool IsExistDragGenerateNode()
        {
            return (!Manager.IsPreMode && _currentDragedNode != null);
        }

        public void ClearDragGenerateNode()
        {
            _currentDragedNode = null;
        }

        /// <summary>
        /// The tree node currently dragged out of the drawings tree; set on drag-over and cleared
        /// when a drag is cancelled.
        /// </summary>
        private TreeNode _currentDragedNode = null;
        public void SetCurrentDragedNode(TreeNode trNode)
        {
            _currentDragedNode = trNode;
        }

        public TreeNode GetCurrentDragNode()
        {
            return _currentDragedNode;
        }
        #endregion

        #region Panel TreeView 초기화

        /// <summary>
        /// Wires the drawings tree and fills and wires the menu tree; both lookups use the indexer,
        /// so both types must be registered.
        /// </summary>
        private void DecoratePanelTree()
        {
            NORBEVIA.UIProcess.Base.TreeViewMS tree = null;
            // Drawing tree
            tree = _uiPanelControlTable[PANELTYPE.CAD_ENT_DRWS] as NORBEVIA.UIProcess.Base.TreeViewMS;
            // Handlers are added without removing them first, so a second call would attach them
            // twice, unlike DecoratePanelTree_CadDrws.
            if (tree != null)
            {
                tree.eventTreeViewMS_DragOver += DwgTreeView_DragOver;
                tree.eventTreeViewMS_DragMouseUp += DwgTreeView_DragMouseUp;
                tree.eventTreeViewMS_DoubleClick += DwgTreeView_DoubleClick;                
            }

            // The menu tree is filled by the factory before its double-click runs commands.
            tree = _uiPanelControlTable[PANELTYPE.PRE_MENU_TREE] as NORBEVIA.UIProcess.Base.TreeViewMS;
            if (tree != null)
            {
                PanelFactory.Create(tree, PANELTYPE.PRE_MENU_TREE);
                tree.eventTreeViewMS_DoubleClick += PreMenuTreeView_DoubleClick;
            }
        }

        /// <summary>
        /// Dispatches to the per-type fill method with start and end log lines; types other than
        /// the four listed only produce the log lines.
        /// </summary>
        public void DecoratePanelTree(PANELTYPE pType)
        {
            String msg = string.Format("Start DecoratePanelTree( PANELTYPE.{0} )", pType);
            LogManager.Instance.LogFile.WriteLine(msg);            
         
            switch (pType)
            {             
                case PANELTYPE.FLOOR:
                    DecoratePanelTree_Floor();
                    break;
                case PANELTYPE.AXISSECTION:
                    DecoratePanelTree_AxisSection();
                    break;
                case PANELTYPE.CAD_ENT_DRWS:
                    DecoratePanelTree_CadDrws();
                    break;
                case PANELTYPE.CAD_USEDDRWS:
                    DecoratePanelTree_UsedDrws();
                    break;
            }

            msg = string.Format("End DecoratePanelTree( PANELTYPE.{0} )", pType);
            LogManager.Instance.LogFile.WriteLine(msg);
        }

        /// <summary>
        /// Strips a mnemonic suffix such as "(&amp;F)" or its full-width form. For example,
        /// "File(&amp;F)" gives an index of 4, and removing 4 characters from there leaves "File".
        /// </summary>
        private static string RemoveShortCutSymbol(string text)
        {
            string name = text;
            int idx = text.IndexOf("（&");
            // Checks the full-width form first; a match at index 0 is not treated as a suffix, so
            // the text is returned unchanged.
            if (idx > 0)
            {
                name = text.Remove(idx, 4);
            }
            else
            {
                idx = text.IndexOf("(&");
                if (idx > 0)
                {
                    name = text.Remove(idx, 4);
                }
            }
            return name;
        }

        public void DecoratePreMenuPanel(Control ctrl, string caption)
        {
            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.PRE_MENU_TREE] as NORBEVIA.UIProcess.Base.TreeViewMS;

            // Works only when the menu tree sits directly in a panel's inner container; otherwise
            // nothing changes.
            if (tree.Parent is UIPanelInnerContainer)
            {
                UIPanelInnerContainer container = tree.Parent as UIPanelInnerContainer;

                // 기존의 Control삭제. Tree 이외의 항목을 삭제한다.
                for (int i = 1; i < container.Controls.Count; i++)
                {
                    // Starting at 1 leaves the first child alone, and the tree and the control
                    // being installed are kept; every other visited child is removed and disposed.
                    Control ctrlTemp = container.Controls[i];
                    if (ctrlTemp.Equals(ctrl) || ctrlTemp.GetType() == typeof(NORBEVIA.UIProcess.Base.TreeViewMS)) continue;
                    container.Controls.RemoveAt(i);
                    ctrlTemp.Dispose();
                }

                // The new control fills the panel, and Add appends it at the end of the
                // collection.
                ctrl.Location = new System.Drawing.Point(0, 0);
                ctrl.Dock = DockStyle.Fill;
                container.Controls.Add(ctrl);

                // Hides every child except the last one, so after the add the new control is the
                // only one visible and the tree stays hidden behind it.
                for (int i = 0; i < container.Controls.Count - 1; i++)
                {
                    container.Controls[i].Visible = false;
                }

                // The panel title becomes the caption without its mnemonic suffix.
                UIPanel pan = _uiPanelTable[PANELTYPE.PRE_MENU_TREE] as UIPanel;
                if (pan != null)
                {
                    pan.Text = PanelManager.RemoveShortCutSymbol(caption);
                }
            }
        }

        /// <summary>
        /// Exact type match against the menu panel's direct children; it throws if the menu panel
        /// is not registered.
        /// </summary>
        public bool ExistControlInMenuPanel(Type controlType)
        {
            UIPanel uiPanel = (UIPanel)_uiPanelTable[PANELTYPE.PRE_MENU_TREE];
            foreach (Control ctrl in uiPanel.InnerContainer.Controls)
            {
                if (ctrl.GetType().Equals(controlType)) return true;
            }
            return false;
        }

        /// <summary>
        /// Restores the menu panel to its tree, disposing every other child and resetting the title
        /// to the translated menu caption.
        /// </summary>
        public void ClosePreMenuPanelControl()
        {
            UIPanel pan = (UIPanel)_uiPanelTable[PANELTYPE.PRE_MENU_TREE];
            // Works on a copy so that removing controls does not shift the live collection during
            // the loop.
            Control[] arCon = new Control[pan.InnerContainer.Controls.Count];
            pan.InnerContainer.Controls.CopyTo(arCon, 0);

            foreach (Control ctrl in arCon)
            {
                if (ctrl.GetType() == typeof(NORBEVIA.UIProcess.Base.TreeViewMS))
                {
                    ctrl.Visible = true;
                    continue;
                }

                pan.InnerContainer.Controls.Remove(ctrl);
                ctrl.Hide();
                ctrl.Dispose();
            }

            // The title key is looked up through TC._K, the same call ChangeLanguage uses for
            // panel names.
            pan.Text = TC._K("PREMODULEMENU");

            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.PRE_MENU_TREE] as NORBEVIA.UIProcess.Base.TreeViewMS;
            tree.Show();
        }

        /// <summary>
        /// Colours each menu node by command availability: normal text when MenuMgr reports the
        /// command enabled, gray when it does not.
        /// </summary>
        public void UpdateMenuPanel()
        {
            if (!_uiPanelTable.ContainsKey(PANELTYPE.PRE_MENU_TREE)) return;
            
            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.PRE_MENU_TREE] as NORBEVIA.UIProcess.Base.TreeViewMS;
            IDictionaryEnumerator hashTableEnum = tree.GetNodeTableEnumerator();
            while (hashTableEnum.MoveNext())
            {
                string cmdKey = hashTableEnum.Key as string;
                TreeNode node = hashTableEnum.Value as TreeNode;
                // The node table is keyed by command key, so each node's status comes straight
                // from its own command.
                if (Manager.MenuMgr.GetCommandStatus(cmdKey))
                {
                    node.ForeColor = System.Drawing.SystemColors.ControlText;
                }
                else
                {
                    node.ForeColor = System.Drawing.Color.Gray;
                }
            }
        }

        /// <summary>
        /// Looks for an AxisCtrlEx among the menu panel's direct children, by exact type.
        /// </summary>
        public bool DoesAxisControlExist
        {
            get
            {
                UIPanel panel = (UIPanel)_uiPanelTable[PANELTYPE.PRE_MENU_TREE];
                for (int i = 0; i < panel.InnerContainer.Controls.Count; i++)
                {
                    if (panel.InnerContainer.Controls[i].GetType() == typeof(NORBEVIA.UIProcess.Dialog.AxisCtrlEx))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        #endregion

        #region Drawings panel

        // Cad도면의 TreeNode작성
        public void DecoratePanelTree_CadDrws()
        {
            // Refills the drawings tree and rewires its drag and double-click handlers.
            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.CAD_ENT_DRWS] as NORBEVIA.UIProcess.Base.TreeViewMS;
            PanelFactory.Create(tree, PANELTYPE.CAD_ENT_DRWS);

            // Removing each handler before adding it keeps exactly one subscription, however many
            // times the tree is rebuilt.
            tree.eventTreeViewMS_DragOver -= DwgTreeView_DragOver;
            tree.eventTreeViewMS_DragOver += DwgTreeView_DragOver;
            tree.eventTreeViewMS_DragMouseUp -= DwgTreeView_DragMouseUp;
            tree.eventTreeViewMS_DragMouseUp += DwgTreeView_DragMouseUp;
            tree.eventTreeViewMS_DoubleClick -= DwgTreeView_DoubleClick;
            tree.eventTreeViewMS_DoubleClick += DwgTreeView_DoubleClick;
        }

        /// <summary>
        /// Records the node under the drag so that IsExistDragGenerateNode and GetCurrentDragNode
        /// can report it; events without data are ignored.
        /// </summary>
        private void DwgTreeView_DragOver(object sender, MEventArgs e)
        {
            if (e.senderData == null)
                return;

            TreeNode trNode = (TreeNode)e.senderData;
            UIManager.INSTANCE.PanelMgr.SetCurrentDragedNode(trNode);            
        }

        /// <summary>
        /// Cancels a drag only when the event carries a node and reports "CancelDrag", and only if
        /// the selected view is a CAD drawing view.
        /// </summary>
        private void DwgTreeView_DragMouseUp(object sender, MEventArgs e)
        {            
            // Any other mouse-up leaves the stored drag node in place.
            if (e.senderData == null || e.StatusText != "CancelDrag") return;

            CadDrawingView _cadView = UIManager.INSTANCE.ViewMgr.SelectedView as CadDrawingView;
            if (_cadView == null) return;
           
            _cadView.CancelOfRun();

            UIManager.INSTANCE.PanelMgr.ClearDragGenerateNode();
            UIManager.INSTANCE.ViewMgr.DrawDragDropObject();
        }

        /// <summary>
        /// Treats a double-click like a drop: the running command is cancelled and the selected
        /// node is sent to the CAD view through a DRAGDROPCADVIEW update.
        /// </summary>
        private void DwgTreeView_DoubleClick(object sender, MEventArgs e)
        {
            if (sender == null) return;
            NORBEVIA.UIProcess.Base.TreeViewMS tree = sender as NORBEVIA.UIProcess.Base.TreeViewMS;
            TreeNode trNode = tree.SelectedNode;

            CadDrawingView _cadView = UIManager.INSTANCE.ViewMgr.SelectedView as CadDrawingView;
            if (_cadView == null) return;            
            _cadView.CancelOfRun();

            // The argument list is ordered as node, drawing area, then a three-value point; the
            // handler of DRAGDROPCADVIEW receives it in this order.
            ArrayList _args = new ArrayList();
            _args.Add(trNode);
            _args.Add(_cadView.DrawAreaObj);
            // The point uses -1.0e6 for all three coordinates instead of a mouse position.
            _args.Add(new double[] { -1.0e6, -1.0e6, -1.0e6 });
            
            UpdateMDManager.UpdateMDEventArgs argsUpdate = new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE.DRAGDROPCADVIEW, "DragDropCadView", _args);
            UpdateMDManager.INSTANCE.NotifyUpdateMD(this, argsUpdate);

            UIManager.INSTANCE.ViewMgr.DrawDragDropObject();
        }

        /// <summary>
        /// Renames a used-drawing node and keeps the user drawing table and the stored file names
        /// in step with the new name.
        /// </summary>
        public void ModifyUsedDrwsTree(string previousName, string newName)
        {            
            NORBEVIA.UIProcess.Base.TreeViewMS tree = null;
            if (_uiPanelControlTable.ContainsKey(PANELTYPE.CAD_USEDDRWS))
            {
                tree = _uiPanelControlTable[PANELTYPE.CAD_USEDDRWS] as NORBEVIA.UIProcess.Base.TreeViewMS;
            }

            // Nothing changes when the tree is missing or no node has the old text.
            if (_uiPanelControlTable.ContainsKey(PANELTYPE.CAD_USEDDRWS) && tree != null)
            {
                TreeNode node = tree.GetNodeFromNodeText(previousName);
                if (node != null)
                {
                    node.Text = newName;

                    // Re-keys the entry by removing it and adding it again under the new name with
                    // the same item; only the first user drawing set is updated.
                    if (ParaManager.Instance.GeneratedDwgs.Dwgs_User[0].Contains(previousName))
                    {
                        DwgItemStruc dwgItem = ParaManager.Instance.GeneratedDwgs.Dwgs_User[0][previousName];
                        ParaManager.Instance.GeneratedDwgs.Dwgs_User[0].Remove(previousName);
                        ParaManager.Instance.GeneratedDwgs.Dwgs_User[0].Add(newName, dwgItem);
                    }

                    // The file rename happens after the tree and the table already show the new
                    // name.
                    Manager.ChangeVDFFileName(previousName, newName);
                }
            }
        }

        // 선택한 도면 Dwgprint에 사용.
        public void DecoratePanelTree_UsedDrws()
        {            
            // Refills the used-drawings tree and rewires its double-click with the same
            // remove-then-add pattern, so there is a single handler.
            LogManager.Instance.LogFile.WriteLine("Start DecoratePanelTree_UsedDrws()");            

            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.CAD_USEDDRWS] as NORBEVIA.UIProcess.Base.TreeViewMS;
            PanelFactory.Create(tree, PANELTYPE.CAD_USEDDRWS);
                        
            tree.eventTreeViewMS_DoubleClick -= CadUsedDrwsTreeView_DoubleClick;
            tree.eventTreeViewMS_DoubleClick += CadUsedDrwsTreeView_DoubleClick;

            LogManager.Instance.LogFile.WriteLine("End DecoratePanelTree_UsedDrws()");
        }

        /// <summary>
        /// Opens a CAD view using the event's main string as its title and its status text as the
        /// file path.
        /// </summary>
        private void CadUsedDrwsTreeView_DoubleClick(object sender, MEventArgs e)
        {
            string titleName = e.MainString;
            string vdfPath = e.StatusText;
            
            this.Manager.ShowCADView(titleName, vdfPath);            
        }
        #endregion

        /// <summary>
        /// Runs the command whose key is the node's string data; non-string data is ignored, but
        /// the data must not be null.
        /// </summary>
        private void PreMenuTreeView_DoubleClick(object sender, MEventArgs e)
        {
            LogManager.Instance.LogFile.WriteLine("Start PreMenuTreeView_DoubleClick()");

            if (e.senderData.GetType() == typeof(string))
            {
                UIManager.INSTANCE.RunCommandOfSelectedNode((string)e.senderData);
            }

            LogManager.Instance.LogFile.WriteLine("End PreMenuTreeView_DoubleClick()");
        }


        #region Floor Panel

        /// <summary>
        /// Fills the floor tree and attaches its double-click handler; OnUpdateMD detaches that
        /// handler when the model is reset.
        /// </summary>
        public void DecoratePanelTree_Floor()
        {
            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.FLOOR] as NORBEVIA.UIProcess.Base.TreeViewMS;
            PanelFactory.Create(tree, PANELTYPE.FLOOR);
            tree.eventTreeViewMS_DoubleClick += PreFloorTreeView_DoubleClick;  
        }

        /// <summary>
        /// Highlights the tree node that matches the activated view, using the view's integer Tag
        /// as the node key; other view types are ignored.
        /// </summary>
        public void SelecteNodeOfActivateView(AbstractView actView)
        {
            if ( actView.ViewType == DISPLAYTYPE._PREFLOOR || 
                 actView.ViewType == DISPLAYTYPE._PREAXISS || actView.ViewType == DISPLAYTYPE._CADDRAW_ )
            {
                // Views whose Tag is missing or is not a boxed int are skipped.
                if (actView.Tag == null ||
                    actView.Tag.GetType() != typeof(int))
                {
                    return;
                }

                int tag = (int)actView.Tag;
                NORBEVIA.UIProcess.Base.TreeViewMS tree = null;
                if (actView.ViewType == DISPLAYTYPE._PREFLOOR)
                {
                    tree = _uiPanelControlTable[PANELTYPE.FLOOR] as NORBEVIA.UIProcess.Base.TreeViewMS;
                }
                else if (actView.ViewType == DISPLAYTYPE._PREAXISS)
                {
                    tree = _uiPanelTable[PANELTYPE.AXISSECTION] as NORBEVIA.UIProcess.Base.TreeViewMS;
                }
                else if (actView.ViewType == DISPLAYTYPE._CADDRAW_)
                {
                    tree = _uiPanelTable[PANELTYPE.CAD_USEDDRWS] as NORBEVIA.UIProcess.Base.TreeViewMS;
                }

                if (tree == null || !tree.Visible)
                {
                    return;
                }
                // The node is looked up by the tag's decimal text; for example, a tag of 3 looks
                // for key "3".
                TreeNode node = tree.GetNode(tag.ToString());

                if (node != null)
                {
                    tree.SelectedNode = node;
                }
            }
        }

        /// <summary>
        /// Each floor double-click creates a new FloorViewCommand and runs it with the event
        /// arguments.
        /// </summary>
        void PreFloorTreeView_DoubleClick(object sender, MEventArgs e)
        {
            FloorViewCommand cmd = new FloorViewCommand();
            cmd.Run(e);
        }

        #endregion

        #region Axis Section Panel

        /// <summary>
        /// Fills the axis-section tree and attaches its double-click; OnUpdateMD clears the tree
        /// and detaches the handler on a model reset.
        /// </summary>
        public void DecoratePanelTree_AxisSection()
        {
            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.AXISSECTION] as NORBEVIA.UIProcess.Base.TreeViewMS;
            PanelFactory.Create(tree, PANELTYPE.AXISSECTION);
            tree.eventTreeViewMS_DoubleClick += PreAxisSectionTreeView_DoubleClick;
        }

        /// <summary>
        /// Updates the existing axis-section tree in place after a temporary axis is added or
        /// removed, rather than rebuilding and rewiring it.
        /// </summary>
        public void ModifyPanelTree_AxisSection()
        {
            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.AXISSECTION] as NORBEVIA.UIProcess.Base.TreeViewMS;
            PanelFactory.ModifyAxisSectionTree(tree);
        }

        /// <summary>
        /// Each double-click creates a new AxisSectionViewCommand and runs it with the event
        /// arguments.
        /// </summary>
        void PreAxisSectionTreeView_DoubleClick(object sender, MEventArgs e)
        {
            AxisSectionViewCommand cmd = new AxisSectionViewCommand();
            cmd.Run(e);
        }

        #endregion

        #region ChangeLanguage
        /// <summary>
        /// Langauge Change
        /// </summary>
        public void ChangeLanguage()
        {
            // Retitles every registered panel from its Name through TC._K, then renames the menu
            // tree's top two levels from the menu bar's command names.
            IDictionaryEnumerator e = _uiPanelTable.GetEnumerator();

            while (e.MoveNext())
            {
                UIPanel pan = e.Value as UIPanel;
                if (pan != null)
                {                    
                    // Entries that are not UIPanel are skipped.
                    pan.Text = TC._K(pan.Name);
                }
            }

            #region PreMenu
            string cmdKeyTemp = string.Empty;
            NORBEVIA.UIProcess.Base.TreeViewMS tree = _uiPanelControlTable[PANELTYPE.PRE_MENU_TREE] as NORBEVIA.UIProcess.Base.TreeViewMS;

            IEnumerator ie = tree.Nodes.GetEnumerator();
            while (ie.MoveNext())
            {
                TreeNode node = ie.Current as TreeNode;

                // Every node at these two levels must carry a TreeNodeTag, or the cast or the Key
                // access throws; keys that are unknown to the menu bar keep their old text.
                cmdKeyTemp = ((TreeNodeTag)node.Tag).Key;
                if (_manager.MenuMgr.MenuBar.CommandCollect.Contains(cmdKeyTemp))
                {
                    node.Text = _manager.MenuMgr.MenuBar.GetCommandName(cmdKeyTemp);
                }

                foreach (TreeNode node1 in node.Nodes)
                {
                    cmdKeyTemp = ((TreeNodeTag)node1.Tag).Key;
                    if (_manager.MenuMgr.MenuBar.CommandCollect.Contains(cmdKeyTemp))
                    {
                        node1.Text = _manager.MenuMgr.MenuBar.GetCommandName(cmdKeyTemp);
                    }
                }
            }
            // 다시 그려 주어야 한다.
            tree.Refresh();

            #endregion PreMenu
        }
        #endregion Language

        /// <summary>
        /// 테이블 형식으로 보여 주기위하여
        /// Rebar Plan 모듈을 위하여 만든다.
        /// </summary>
        public void DecoratePreRebarTablePanel(Control ctrl, string caption)
        {
            // Puts a table control into the drawing panel at a fixed height; the indexer throws if
            // the drawing panel was never registered.
            UIPanel panel = _uiPanelTable[PANELTYPE.DRAWING] as UIPanel;
            if (panel == null) return;

            // Only the height changes, to 280, and the panel is docked so that the height applies.
            panel.Size = new System.Drawing.Size(panel.Size.Width, 280);
            panel.DockState = PanelDockState.Docked;

            UIPanelInnerContainer container = panel.InnerContainer;
            // 기존의 Control삭제
            int count = container.Controls.Count;
            // Removes at index 0 as many times as there were children, which empties the container
            // regardless of how removal shifts the indexes.
            for (int i = 0; i < count; i++)
            {
                Control ctrlTemp = container.Controls[0];
                container.Controls.RemoveAt(0);
                ctrlTemp.Dispose();
            }

            // The new control fills the emptied panel, and the caption is used as given, without
            // removing a mnemonic suffix.
            ctrl.Location = new System.Drawing.Point(0, 0);
            ctrl.Dock = DockStyle.Fill;
            container.Controls.Add(ctrl);

            panel.Text = caption;
        }

    }
}
