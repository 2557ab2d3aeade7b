/*
 * View contract: a view is initialised by its IViewManager with a key, a name, a mode flag and a
 * display type, exposes an AxVDraw control and returns itself as an AbstractView through GetThis.
 */
namespace NORBEVIA.UIProcess.Base
{
    /// <summary> View Interface </summary>
    public interface IView
    {
        IViewManager Manager { get; }
        string ViewKey { get; }
        string ViewName { get; set; }
        bool IsPreMode { get; }
        DISPLAYTYPE ViewType { get; }
        AxVDrawLib5.AxVDraw MiviTroObj { get; }

        void Enable(bool enabled);
        void Initialize(IViewManager mgr, string viewKey, string viewName, bool mode, DISPLAYTYPE type);
        void DisplayData();
        void SetActiveView();
        AbstractView GetThis();
        void SetAttachedData(object attachedData);
    }
}
