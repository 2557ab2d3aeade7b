/*
 * Symbol menu commands. The general, title, member name and balloon mark commands clear
 * CurrentModifyMode on the shared symbol style in ParaManager, then send SYMBOL to the selected
 * drawing view. The last three of these add a selector of 0, 1 and 2. The level, elevation,
 * section, room table, cloud, opening and tag commands return true without contacting any view.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 符号绘图命令
	/// </summary>
	public class CmdDrawSymbol : AbstractMenuCommand
	{		
		public override bool Run()
		{			
			// A null result from the cast, when no drawing view is selected, skips both the flag
			// reset and the sending, so the shared style is left as it was.
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;						

			if(dv != null)
			{
				// Cleared first, so the view reads it as false when it handles SYMBOL.
				ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("SYMBOL"));
			}

			return true;
		}
	}

	/// <summary>
	/// 绘图名称符绘图命令
	/// </summary>
	public class CmdDrawSymbolTitle : AbstractMenuCommand
	{		
		public override bool Run()
		{			
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;						

			if(dv != null)
			{
				ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode = false;
				// Selector 0 marks the title symbol; CmdDrawSymbol sends SYMBOL with no selector
				// at all.
				dv.OnCadCommand(new CadCmdEventArgs("SYMBOL", 0));
			}

			return true;
		}
	}

	/// <summary>
	/// 构件名称符绘图命令
	/// </summary>
	public class CmdDrawSymbolMemberName : AbstractMenuCommand
	{		
		public override bool Run()
		{				
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;						

			if(dv != null)
			{
				ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("SYMBOL", 1));
			}

			return true;
		}
	}

	/// <summary>
	/// 标记符绘图命令
	/// </summary>
	public class CmdDrawSymbolBalloonMark : AbstractMenuCommand
	{		
		public override bool Run()
		{				
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;						

			if(dv != null)
			{
				ParaManager.Instance.SymbolStyleInCad.CurrentModifyMode = false;
				dv.OnCadCommand(new CadCmdEventArgs("SYMBOL", 2));
			}

			return true;
		}
	}
	
	/// <summary>
	/// 层高标记符绘图命令
	/// </summary>
	public class CmdDrawSymbolSlabLevelMark : AbstractMenuCommand
	{		
		/// <summary>
		/// Returns true without looking up a view, so the menu click succeeds without drawing
		/// anything.
		/// </summary>
		public override bool Run()
		{													
			return true;
		}
	}

	/// <summary>
	/// 标高标记符绘图命令
	/// </summary>
	public class CmdDrawSymbolElevationMark : AbstractMenuCommand
	{		
		public override bool Run()
		{													
			return true;
		}
	}

	/// <summary>
	/// 截面标记符绘图命令
	/// </summary>
	public class CmdDrawSymbolSectionMark : AbstractMenuCommand
	{		
		public override bool Run()
		{			
			return true;
		}
	}

	/// <summary>
	/// 房间信息表绘图命令
	/// </summary>
	public class CmdDrawSymbolRoomInfoTable : AbstractMenuCommand
	{		
		public override bool Run()
		{																
			return true;
		}
	}

	/// <summary>
	/// 云符号绘图命令
	/// </summary>
	public class CmdDrawSymbolCloudMark : AbstractMenuCommand
	{		
		public override bool Run()
		{																
			return true;
		}
	}

	/// <summary>
	/// 开口标记绘图命令
	/// </summary>
	public class CmdDrawSymbolOpeningMark : AbstractMenuCommand
	{		
		public override bool Run()
		{																
			return true;
		}
	}

	/// <summary>
	/// 文字标签绘图命令
	/// </summary>
	public class CmdDrawSymbolTag : AbstractMenuCommand
	{		
		public override bool Run()
		{																				
			return true;
		}
	}

}
