/*
 * Menu command that builds a manual grouping control constructed with 2, gives it the panel
 * manager, and places it in a pre-menu panel whose title comes from a localized resource key.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;
using NORBEVIA.Resource;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 모델 > 작업트리 > 기둥 > 철근정보 > (우클릭) 그루핑 테이블 보기
    /// </summary>
    public class ManualGroupColumnCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            ManualGroupCtrl_Beam control = new ManualGroupCtrl_Beam(2);
            control.SetPanelManager((PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr));
            PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreMenuPanel(control, TC._K("MANUAL_GROUPING(COLUMN)"));
            return true;
        }
    }
}
