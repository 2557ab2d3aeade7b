namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 도면 트리를 화면에 보여준다.
    /// </summary>
    public class ShowDwgTree : NORBEVIA.UIProcess.Base.AbstractMenuCommand
    {
        /// <summary>
        /// 도면 트리를 화면에 보여준다.
        /// </summary>
        public override bool Run()
        {
            // Passing true shows the drawing tree panel; running the command again keeps it
            // visible.
            PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(NORBEVIA.UIProcess.Base.PANELTYPE.PRE_VIEW_MENU_PANEL, true);
            return true;
        }

    }
}
