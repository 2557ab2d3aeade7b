/*
 * Four menu commands clear SlabListStyleInCad.CurrentModifyMode and then send SLAB to the selected
 * drawing view. They differ only in the extra argument: CmdDrawSlab passes none, and the section
 * detail, list and opening commands pass 0, 1 and 2. When no drawing view is selected, none of
 * them touches the flag or the view, and each returns true.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandCad
{
    public class CmdDrawSlab : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                // Cleared first so the flag is already false when OnCadCommand runs. Every class
                // in this file repeats this order.
                ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode = false;
                view.OnCadCommand(new CadCmdEventArgs("SLAB"));
            }
            return true;
        }
    }
    public class CmdDrawSlabSectionDetail : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode = false;
                // The command name is the same as in CmdDrawSlab; the 0 is the only thing that
                // tells this request apart.
                view.OnCadCommand(new CadCmdEventArgs("SLAB", 0));
            }
            return true;
        }
    }
    public class CmdDrawSlabList : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode = false;
                // Passes 1 where the section detail command passes 0.
                view.OnCadCommand(new CadCmdEventArgs("SLAB", 1));
            }
            return true;
        }
    }
    public class CmdDrawSlabOpening : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                ParaManager.Instance.SlabListStyleInCad.CurrentModifyMode = false;
                // Passes 2, the last of the three numbered SLAB variants here.
                view.OnCadCommand(new CadCmdEventArgs("SLAB", 2));
            }
            return true;
        }
    }
}
