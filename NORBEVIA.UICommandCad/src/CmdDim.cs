/*
 * Each menu command here sends one dimension-related request to the drawing view that currently
 * has focus. Run goes from the command mediator singleton down to the view manager and casts the
 * selected view to AbstractDrawingView. If the cast succeeds, it wraps a fixed command string in
 * CadCmdEventArgs and passes it to the view's OnCadCommand. The classes hold no state of their own
 * and differ only in that string, so the view decides what each string does. Run returns true in
 * every case, including when no drawing view is selected.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 线性标注绘图命令
	/// </summary>
	public class CmdDimLinear : AbstractMenuCommand
	{		
		/// <summary>
		/// Called when the linear dimension menu entry is chosen; it draws nothing itself and only
		/// passes the request on.
		/// </summary>
		public override bool Run()
		{						
			// The as cast gives null both when no view is selected and when the selected view is
			// some other kind of view, so both cases take the same path and nothing happens.
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			// Without this check, calling OnCadCommand on a null view would throw; with it, the
			// menu click does nothing.
			if(dv != null)
			{
				// The view receives only this string, so it must match a name the view's command
				// handler knows; nothing here checks that.
				dv.OnCadCommand(new CadCmdEventArgs("DIMLINEAR"));
			}				
			// True is returned whether or not the command was sent, so callers cannot tell a
			// missing view from a successful hand-off.
			return true;
		}
	}

	/// <summary>
	/// 对齐标注绘图命令
	/// </summary>
	public class CmdDimAligned : AbstractMenuCommand
	{		
		/// <summary>
		/// This uses the same path as the linear command and differs only in the string DIMALIGNED,
		/// so changing its behaviour means changing how the view handles that string.
		/// </summary>
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMALIGNED"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 坐标标注绘图命令
	/// </summary>
	public class CmdDimOrdinate : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMORDINATE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 半径标注绘图命令
	/// </summary>
	public class CmdDimRadius : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMRADIUS"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 直径标注绘图命令
	/// </summary>
	public class CmdDimDiameter : AbstractMenuCommand
	{		
		public override bool Run() 
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMDIAMETER"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 角度标注绘图命令
	/// </summary>
	public class CmdDimAngular : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMANGULAR"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 基线标注绘图命令
	/// </summary>
	public class CmdDimBaseline : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMBASELINE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 连续标注绘图命令
	/// </summary>
	public class CmdDimContinue : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMCONTINUE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 快速引线标注绘图命令
	/// </summary>
	public class CmdQleader : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// The string sent is DIMQLEADER, not the class name, so renaming the class leaves
				// the view's behaviour unchanged.
				dv.OnCadCommand(new CadCmdEventArgs("DIMQLEADER"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 公差标注绘图命令
	/// </summary>
	public class CmdTolerance : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// Likewise, the tolerance command sends DIMTOLERANCE; the view sees the string,
				// not the class.
				dv.OnCadCommand(new CadCmdEventArgs("DIMTOLERANCE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 中心标注绘图命令
	/// </summary>
	public class CmdDimCenter : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMCENTER"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 标注样式绘图命令
	/// </summary>
	public class CmdDimStyle : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// Nothing in this class opens any interface itself; whatever DIMSTYLE does is up
				// to the view.
				dv.OnCadCommand(new CadCmdEventArgs("DIMSTYLE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 替换标注变量命令
	/// </summary>
	public class CmdDimOverride : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMOVERRIDE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 更新标注对象命令
	/// </summary>
	public class CmdDimUpdate : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMUPDATE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 编辑标注文字命令
	/// </summary>
	public class CmdDimEdit : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMEDIT"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 编辑标注文字位置命令
	/// </summary>
	public class CmdDimTedit : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIMTEDIT"));
			}				
			return true;
		}
	}
}
