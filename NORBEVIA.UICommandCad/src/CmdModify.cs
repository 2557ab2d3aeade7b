/*
 * Modification menu commands. The member properties, match properties and erase commands send
 * MEMBPROPERTIES, MATCHPROP and ERASE to the selected view when it is an AbstractDrawingView. The
 * object properties and external reference commands send no command string, and every Run returns
 * true.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 构件局部属性修改命令
	/// </summary>
	public class CmdModifyMemberPropties: AbstractMenuCommand
	{
		public override bool Run()
		{			
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{				    
				// Only the command name is sent; which objects it applies to is not passed from
				// here.
				dv.OnCadCommand(new CadCmdEventArgs("MEMBPROPERTIES"));
			}						
			
			return true;
		}
	}

	/// <summary>
	/// 对象属性修改命令
	/// </summary>
	public class CmdModifyProperties: AbstractMenuCommand
	{
		public override bool Run()
		{			
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
			
			return true;
		}
	}

	/// <summary>
	/// 对象特性匹配命令
	/// </summary>
	public class CmdModifyMatchProperties: AbstractMenuCommand
	{
		public override bool Run()
		{			
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{				    
				dv.OnCadCommand(new CadCmdEventArgs("MATCHPROP"));
			}						
			
			return true;
		}
	}

	/// <summary>
	/// 在位编辑外部参照或块命令
	/// </summary>
	public class CmdModifyObjectExternalReference: AbstractMenuCommand
	{
		public override bool Run()
		{			
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
			
			return true;
		}
	}

	/// <summary>
	/// 删除命令
	/// </summary>
	public class CmdModifyErase: AbstractMenuCommand
	{
		public override bool Run()
		{			
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{				    
				// ERASE carries no selection either; the view decides what is removed.
				dv.OnCadCommand(new CadCmdEventArgs("ERASE"));
			}						
			
			return true;
		}
	}

}
