/*
 * Top-level UI contract that ties the other managers together: the dialog, panel, menu and view
 * managers each reach back to it through their Manager property. It also declares project open,
 * save and close commands, CAD view creation and drawing file handling, status bar progress and
 * change notification. Extending IWin32Window lets an implementation be passed wherever a window
 * owner is expected.
 */
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Application UI manager: holds the dialog, panel, menu and view managers and the project
    /// commands. Dialogs are shown with it as owner (ShowDialog(IUIManager)), so it is also an
    /// IWin32Window whose handle is the main form's.
    /// </summary>
    public interface IUIManager : IWin32Window
    {
        /// <summary>
        /// An implementation must also supply the Handle property required by IWin32Window.
        /// </summary>
        Form MainForm { get; }
        IDialogManager DialogMgr { get; }
        IPanelManager PanelMgr { get; }
        IMenuManager MenuMgr { get; }
        IViewManager ViewMgr { get; }
        UICommandManager CommandManager { get; }

        string AppName { get; }
        int BuildNumber { get; }
        bool IsPreMode { get; }
        bool IsTester { get; }
        string VerifyTest { get; }
        /// <summary>
        /// Unlike most members, these two flags can be set from outside.
        /// </summary>
        bool IsInputLogPlayerExecuted { get; set; }
        bool IsPossibleUsingCadmodule { get; set; }
        string UsedDrwsFolder { get; }
        string CadModuleExt { get; }
        bool IsExistPreUndo { get; }
        bool IsExistPreRedo { get; }
        bool IsExistCadUndo { get; }
        bool IsExistCadRedo { get; }

        /// <summary>
        /// Unlike IViewManager.Create, this takes a numeric id and data that is attached to the new
        /// view.
        /// </summary>
        IView CreateView(int uniqueID, string viewName, bool isPreMode, DISPLAYTYPE dispType, object attachedData);
        void ShowCADView(string viewKey, string viewName);
        bool IsExistEqualCadName(string cadViewName);
        void ChangeVDFFileName(string previousName, string newName);
        void SaveUsedDrwFile(AbstractDrawingView view);
        void LoadUsedDrwFile(string vdfName, AbstractDrawingView view);

        void SaveAsVDrawPro();
        void SaveVDrawPro();

        /// <summary>
        /// Each project command reports its outcome as a bool.
        /// </summary>
        bool NewProject();
        bool OpenProject();
        bool OpenProjectFromRecentlyFile(string fileName);
        bool CloseProject();
        bool SaveProject();
        bool SaveAsProject();
        bool IsContinueWorkWhenCloseProject();
        void ClearUIAll();
        void ChangeLanguage(string language);
        void SetPreferenceData();

        void ShowPanel(PANELTYPE panType);
        void UpdateAppTitle(bool isModify);
        void SetStatusBarInfo_OSnap(bool isOn);
        /// <summary>
        /// The progress value is named as a percent; Clear and Complete are separate calls.
        /// </summary>
        void SetStatusBarProgress(int percent);
        void SetStatusBarProgressClear();
        void SetStatusBarProgressComplete();

        /// <summary>
        /// Two overloads, with and without a sender, for the same UpdateMDManager argument type.
        /// </summary>
        void NotifyUpdateMD(object sender, UpdateMDManager.UpdateMDEventArgs args);
        void NotifyUpdateMD(UpdateMDManager.UpdateMDEventArgs args);
    }
}
