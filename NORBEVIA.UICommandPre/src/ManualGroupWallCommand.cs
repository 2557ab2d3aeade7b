/*
 * Follows the same steps as the beam command and uses the same ManualGroupCtrl_Beam control, but
 * passes the WallText render kind and the wall title key. A new panel is built on each run.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

using NORBEVIA.UIProcess.Dialog ;

namespace NORBEVIA.UICommandPre
{
    public class ManualGroupWallCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            ManualGroupCtrl_Beam ctrlManualGroup = new ManualGroupCtrl_Beam( ( int )RENDERTHING.WallText );
            ctrlManualGroup.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
            PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreMenuPanel( ctrlManualGroup, TC._K( "MANUAL_GROUPING(WALL)" ));

            return true;
        }
    }
}
