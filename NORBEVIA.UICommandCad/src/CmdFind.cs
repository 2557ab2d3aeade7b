/*
 * Picks a find action by the type of the selected drawing view. It either sends a CAD command to
 * the view or runs another menu command by name.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
    public class CmdFind : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            // Unlike most commands here, Run returns false when no drawing view is selected.
            if (view == null) return false;

            // A _CADDRAW_ view gets the CAD "FIND" command, while _PREFLOOR and _PREAXIS_ share
            // the "preQueryMember" branch. Any other type does nothing but still returns true.
            switch (view.ViewType)
            {
                case DISPLAYTYPE._CADDRAW_:
                    view.OnCadCommand(new CadCmdEventArgs("FIND"));
                    break;
                case DISPLAYTYPE._PREFLOOR:
                case DISPLAYTYPE._PREAXIS_:
                    CadCommandMediator.INSTANCE.MenuManager.RunCommand("preQueryMember");  //Pre
                    break;
            }
            return true;
        }
    }
}
