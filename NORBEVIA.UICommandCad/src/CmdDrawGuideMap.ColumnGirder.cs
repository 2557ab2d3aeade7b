/*
 * Two menu commands send GUIDEMAP to the selected drawing view, with 0 as the second argument for
 * columns and 1 for girders. Before sending, each clears CurrentModifyMode on the shared member
 * list style in ParaManager.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 安内线绘图命令(柱)
	/// </summary>
	public class CmdDrawGuideMapColumn : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// Cleared before OnCadCommand, so the flag is already false when the view handles
				// the command, whatever an earlier command left there.
				ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("GUIDEMAP", 0));
			}					

			return true;
		}
	}

	/// <summary>
	/// 安内线绘图命令(梁)
	/// </summary>
	public class CmdDrawGuideMapGirder : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				ParaManager.Instance.MemberListStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("GUIDEMAP", 1));
			}					

			return true;
		}
	}
}
