/*
 * These are object-snap menu commands, one class per mode. All of them except Cmdosnap_setting
 * pass a three-letter mode string to the selected drawing view's OnOsnap. Cmdosnap_setting instead
 * sends the CAD command "OSNAP" through OnCadCommand. Each command first casts the selected view
 * to AbstractDrawingView and skips the call when the result is null, which covers both no
 * selection and a view that is not a drawing view. Run returns true in every case, so the menu
 * never sees a failure.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    /// <summary>
    /// Passes "end". Each mode class differs from the others only in this string literal.
    /// </summary>
    public class Cmdosnap_endp : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("end");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "mid" to OnOsnap. Like the others, it has no state of its own.
    /// </summary>
    public class Cmdosnap_mid : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("mid");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "int". A new mode would copy this shape and change only the literal.
    /// </summary>
    public class Cmdosnap_int : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("int");
            }
            return true;
        }
    }

    /// <summary>
    /// The class name ends in appint, but the string passed to OnOsnap is "app".
    /// </summary>
    public class Cmdosnap_appint : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("app");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "cen" through the same null-checked path as the other modes.
    /// </summary>
    public class Cmdosnap_cen : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("cen");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "qua". Nothing else in Run differs from its neighbours.
    /// </summary>
    public class Cmdosnap_qua : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("qua");
            }
            return true;
        }
    }
    
    /// <summary>
    /// Passes "tan" to OnOsnap.
    /// </summary>
    public class Cmdosnap_tan : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("tan");
            }
            return true;
        }
    }
    
    /// <summary>
    /// Passes "per" to OnOsnap.
    /// </summary>
    public class Cmdosnap_per : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("per");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "ins" to OnOsnap.
    /// </summary>
    public class Cmdosnap_ins : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("ins");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "nod" to OnOsnap.
    /// </summary>
    public class Cmdosnap_nod : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("nod");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "nea" to OnOsnap.
    /// </summary>
    public class Cmdosnap_nea : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("nea");
            }
            return true;
        }
    }

    /// <summary>
    /// Passes "non" through OnOsnap in the same way as any other mode string, with no separate
    /// clearing call.
    /// </summary>
    public class Cmdosnap_non : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnOsnap("non");
            }
            return true;
        }
    }

    /// <summary>
    /// This is the only class in this group that uses OnCadCommand, sending "OSNAP" instead of a
    /// mode string.
    /// </summary>
    public class Cmdosnap_setting : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("OSNAP"));
            }
            return true;
        }
    }

    
}
