/*
 * View side of the UI contract: it points back to its IUIManager, creates views and checks for
 * them by key or instance, tracks the selected view and the current and previous select options,
 * and forwards CAD commands.
 */
using System.Drawing;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary> View Manager Interface </summary>
    public interface IViewManager
    {
        IUIManager Manager { get; }
        ICadCommandManager cadCmdMgr { get; set; }
        AbstractView SelectedView { get; set; }
        VIEWSELECTOPTION ViewSelectOption { get; set; }
        VIEWSELECTOPTION PreviousViewSelectOption { get; set; }
        int CadViewCount { get; }

        void Initialize();
        IView Create(string viewKey, string viewName, bool isPreMode, DISPLAYTYPE type);
        bool IsExistView(string viewKey);
        bool IsExistView(AbstractView view);
        void SetActiveView(string viewKey);
        Size GetModelViewSize();
        /// <summary>
        /// The mouse position arrives as an array of doubles rather than a Point.
        /// </summary>
        void SetMousePosition(double[] pos);
        void SetStatusBar(string statusBarName, bool isToggleOn);
        void RunCadCommand(string cadCmd);
        void ModifyView_AxisSections();
        void CloseAllWindows();
        void DrawDragDropObject();
    }
}
