/*
 * Three menu commands send cut, copy and paste to the selected drawing view's OnClipCut,
 * OnClipCopy and OnClipPaste. Each one casts the selected view to AbstractDrawingView and skips
 * the call when the cast gives null. Run returns true either way, so the menu sees success even
 * when nothing was done.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class ClipCut : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            // The as-cast gives null both when no view is selected and when the selected view is
            // not a drawing view.
            if (view != null)
            {
                view.OnClipCut();
            }

            return true;
        }
    }

    public class ClipCopy : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnClipCopy();
            }

            return true;
        }
    }

    public class ClipPaste : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnClipPaste();
            }

            return true;
        }
    }
}
