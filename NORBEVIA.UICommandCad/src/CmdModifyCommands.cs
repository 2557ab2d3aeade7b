/*
 * Menu commands for the CAD modify operations; each one passes a fixed command name to the drawing
 * view that is currently selected. Every Run follows the same path. It reads the selected view
 * through the CadCommandMediator singleton and casts it to AbstractDrawingView. When that cast
 * succeeds, it hands the view a CadCmdEventArgs holding the command string. CmdSetLayer is the
 * exception and calls the view's OnChange instead. No class here keeps state, so each Run can be
 * called repeatedly and in any order.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 复制命令
	/// </summary>
	public class CmdModifyCopy: AbstractMenuCommand
	{
		/// <summary>
		/// Only hands a command to the view, and nothing returned or raised by the view call is
		/// checked here.
		/// </summary>
		public override bool Run()
		{
			// The as cast yields null both when nothing is selected and when the selected view is
			// some other kind of view, so only drawing views receive the command.
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			// Without a drawing view the command is silently skipped, with no message and no false
			// result.
			if(dv!=null)
			{
				// The string is all that tells the view which operation to start. These classes
				// differ only in this text, so its spelling must match a command name the view
				// accepts.
				dv.OnCadCommand(new CadCmdEventArgs("COPY"));
			}

			// True is returned whether or not a command was sent, so the caller cannot tell from
			// the result whether any view acted on it.
			return true;
		}
	}

	/// <summary>
	/// 镜像命令
	/// </summary>
	public class CmdModifyMirror: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("MIRROR"));
			}

			return true;
		}
	}

	/// <summary>
	/// 偏移命令
	/// </summary>
	public class CmdModifyOffset: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("OFFSET"));
			}

			return true;
		}
	}

	/// <summary>
	/// 阵列命令
	/// </summary>
	public class CmdModifyArray: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("ARRAY"));
			}

			return true;
		}
	}

	/// <summary>
	/// 移动命令
	/// </summary>
	public class CmdModifyMove: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("MOVE"));
			}

			return true;
		}
	}

	/// <summary>
	/// 旋转命令
	/// </summary>
	public class CmdModifyRotate: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("ROTATE"));
			}

			return true;
		}
	}

	/// <summary>
	/// 缩放命令
	/// </summary>
	public class CmdModifyScale: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("SCALE"));
			}

			return true;
		}
	}

	/// <summary>
	/// 拉伸命令
	/// </summary>
	public class CmdModifyStretch: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("STRETCH"));
			}

			return true;
		}
	}

	/// <summary>
	/// 修剪命令
	/// </summary>
	public class CmdModifyTrim: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("TRIM"));
			}

			return true;
		}
	}

	/// <summary>
	/// 延伸命令
	/// </summary>
	public class CmdModifyExtend: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("EXTEND"));
			}

			return true;
		}
	}

	/// <summary>
	/// 打断命令
	/// </summary>
	public class CmdModifyBreak: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("BREAK"));
			}

			return true;
		}
	}

	/// <summary>
	/// 圆角命令
	/// </summary>
	public class CmdModifyFillet: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("FILLET"));
			}

			return true;
		}
	}

	/// <summary>
	/// 倒角命令
	/// </summary>
	public class CmdModifyChamfer: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("CHAMFER"));
			}

			return true;
		}
	}

	/// <summary>
	/// 分解命令
	/// </summary>
	public class CmdModifyExplode: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("EXPLODE"));
			}

			return true;
		}
	}

	/// <summary>
	/// 文字编辑命令
	/// </summary>
	public class CmdModifyObjectText: AbstractMenuCommand
	{
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				// The command name here is DDEDIT, not a word taken from the class name, so a
				// search by class name will not find it.
				dv.OnCadCommand(new CadCmdEventArgs("DDEDIT"));
			}

			return true;
		}
	}

	/// <summary>
	/// 设置图层命令: runs CHANGE, whose LA option puts the selected objects on a layer
	/// </summary>
	public class CmdSetLayer: AbstractMenuCommand
	{
		public override bool Run()
		{
			// The lookup is the same as in the other commands, so setting a layer also needs a
			// selected drawing view.
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv!=null)
			{
				// No CadCmdEventArgs is built here. The layer change goes through the view's
				// OnChange method rather than a command string passed to OnCadCommand.
				dv.OnChange();
			}

			return true;
		}
	}
}
