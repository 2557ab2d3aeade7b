/*
 * Layer and color menu commands that act on the selected drawing view. CmdFormatLayer sends the
 * LAYER command name through OnCadCommand. Each of the other twelve calls its own dedicated method
 * on the view, such as OnFmtLayerFreeze or OnFmtColorCopy, with no arguments. Every Run casts the
 * selected view, skips the call when the result is null, and returns true.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandCad
{
    /// <summary>
    /// Runs the layer command in the selected drawing view, like CmdFormatLayerManager, since both
    /// are registered under the key cadLayer.
    /// </summary>
    public class CmdFormatLayer : AbstractMenuCommand
    {
        /// <summary>
        /// The selected view is reached through CadCommandMediator.INSTANCE, the menu manager's
        /// Manager and its ViewMgr. It is read at the moment Run is called.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("LAYER"));
            }

            return true;
        }
    }
    public class CmdFmtColorSelectOff : AbstractMenuCommand
    {
        /// <summary>
        /// Delegates entirely to the view's OnFmtColorSelectOff; no selection data is passed from
        /// here.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtColorSelectOff();
            }
            return true;
        }
    }
    public class CmdFmtColorExceptOff : AbstractMenuCommand
    {
        /// <summary>
        /// Built the same way as CmdFmtColorSelectOff, but calls OnFmtColorExceptOff instead.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtColorExceptOff();
            }
            return true;
        }
    }
    public class CmdFmtColorSelectOn : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtColorSelectOn, and like the others is skipped when no drawing view is
        /// selected.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtColorSelectOn();
            }
            return true;
        }
    }

    public class CmdFmtLayerFreeze : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtLayerFreeze without arguments; nothing from the menu reaches the view but the
        /// call itself.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtLayerFreeze();
            }
            return true;
        }
    }
    public class CmdFmtLayerExceptFreeze : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtLayerExceptFreeze on the selected drawing view.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtLayerExceptFreeze();
            }
            return true;
        }
    }
    public class CmdFmtLayerThaw : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtLayerThaw, and returns true even when no drawing view was found.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtLayerThaw();
            }
            return true;
        }
    }

    public class CmdFmtLayerLock : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtLayerLock on the selected drawing view, if there is one.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtLayerLock();
            }
            return true;
        }
    }
    public class CmdFmtLayerUnlock : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtLayerUnlock. The cast and null check match every other command in this file.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtLayerUnlock();
            }
            return true;
        }
    }
    public class CmdFmtLayerMove : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtLayerMove on the selected drawing view.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtLayerMove();
            }
            return true;
        }
    }
    public class CmdFmtLayerCopy : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtLayerCopy. Like the move command, it passes no target to the view.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtLayerCopy();
            }
            return true;
        }
    }

    public class CmdFmtColorMove : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtColorMove on the selected drawing view.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtColorMove();
            }
            return true;
        }
    }
      public class CmdFmtColorCopy : AbstractMenuCommand
    {
        /// <summary>
        /// Calls OnFmtColorCopy. The view is looked up anew on each run, so if the selection has
        /// changed, the newly selected view gets the call.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnFmtColorCopy();
            }
            return true;
        }
    }
}
