/*
 * Stair menu commands that send STAIR to the selected drawing view after clearing
 * CurrentModifyMode on the shared stair style in ParaManager. CmdDrawStair sends the string alone,
 * while the straight, folding and section commands add an integer of 0, 1 and 2. The view
 * therefore receives the same command name with a different selector.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 楼梯绘图命令
	/// </summary>
	public class CmdDrawStair : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// Set before sending, so the view sees the flag off when it handles STAIR; moving
				// this line after the call would let the view run with whatever value an earlier
				// command left.
				ParaManager.Instance.StairStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("STAIR"));
			}					

			return true;
		}
	}
	/// <summary>
	/// 楼梯绘图(直跑)
	/// </summary>
	public class CmdDrawStairStarightType : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				ParaManager.Instance.StairStyleInCad.CurrentModifyMode = false;
				// 0 is passed here, while CmdDrawStair uses the one-argument constructor, so the
				// view gets no selector from that command.
				dv.OnCadCommand(new CadCmdEventArgs("STAIR", 0));
			}					

			return true;
		}
	}
	/// <summary>
	/// 楼梯绘图(折返)
	/// </summary>
	public class CmdDrawStairFoldingType : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				ParaManager.Instance.StairStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("STAIR", 1));
			}					

			return true;
		}
	}
	/// <summary>
	/// 楼梯绘图(楼梯截面)
	/// </summary>
	public class CmdDrawStairSection : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				ParaManager.Instance.StairStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("STAIR", 2));
			}					

			return true;
		}
	}	
}
