/*
 * Builds a new beam manual-grouping control keyed to the BeamText render kind. It connects the
 * control to the panel manager and docks it in the pre-processing menu panel under a localized
 * title, with no check for an already open one.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Dialog ;

namespace NORBEVIA.UICommandPre
{
    public class ManualGroupBeamCommand : AbstractMenuCommand
    {
        public override bool Run()
        {

            ManualGroupCtrl_Beam ctrlManualGroup = new ManualGroupCtrl_Beam( ( int )RENDERTHING.BeamText );
            ctrlManualGroup.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
            PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreMenuPanel( ctrlManualGroup, TC._K("MANUAL_GROUPING(BEAM)"));

            return true;
        }
    }
}
