using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 메뉴 트리를 화면에 보여준다.
    /// </summary>
    public class ShowMenuTree : AbstractMenuCommand
    {
        /// <summary>
        /// 메뉴 트리를 화면에 보여준다.
        /// </summary>
        public override bool Run()
        {
            // Passing true shows the menu tree panel; running the command again keeps it visible.
            PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.PRE_MENU_PANEL, true);
            return true;
        }

    }
}
