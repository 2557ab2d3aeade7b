/*
 * The insert commands fall into two groups. Block, xattach and drawing library send "DDINSERT",
 * "XATTACH" and "DWGLIB" to the selected drawing view through OnCadCommand, and skip the call when
 * no drawing view is selected. The external reference, raster image, Windows metafile and OLE
 * object commands take no action. Every Run returns true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdInsertBlock : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("DDINSERT"));
            }
            return true;
        }
    }

    /// <summary>
    /// CmdXattach sends "XATTACH" through the view, while CmdInsertExternalReference below has no
    /// effect.
    /// </summary>
    public class CmdXattach : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("XATTACH"));
            }
            return true;
        }
    }

    public class CmdInsertDrawingLibrary : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("DWGLIB"));
            }
            return true;
        }
    }

    /// <summary>
    /// Run returns true with no effect. The three commands after this one do the same.
    /// </summary>
    public class CmdInsertExternalReference : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }

    public class CmdInsertRasterImage : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }

    public class CmdInsertWindowsMetafile : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }

    public class CmdInsertOleObject : AbstractMenuCommand
    {
        public override bool Run()
        {
            return true;
        }
    }
}
