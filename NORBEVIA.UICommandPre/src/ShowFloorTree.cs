namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 층 트리를 화면에 보여준다.
    /// </summary>
    public class ShowFloorTree : NORBEVIA.UIProcess.Base.AbstractMenuCommand
    {
        #region Overwrite Function

            /// <summary>
            /// 층 트리를 화면에 보여준다.
            /// </summary>
            public override bool Run()
            {
                // Passing true shows the floor tree panel; running the command again keeps it
                // visible, since this never hides it.
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(NORBEVIA.UIProcess.Base.PANELTYPE.PRE_GD_TREE_PANEL, true);

                return true;
            }
        #endregion
    }
}
