/*
 * Menu commands for circles, ellipses and text, each sending a fixed command string to the
 * selected drawing view through the same mediator chain and cast as the dimension commands. The
 * circle and ellipse variants differ only in the string they send, such as CIRCLECR versus
 * CIRCLECD, so the view alone decides how input is taken. CmdDrawTextSpectialText is the
 * exception: its Run returns true without looking up a view or sending anything.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 圆心、半径绘图命令
	/// </summary>
	public class CmdDrawCircleCR : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			// If the cast fails because nothing is selected or the view is not a drawing view, dv
			// is null and the command ends with no effect.
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
 
			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("CIRCLECR"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 圆心、直径绘图命令
	/// </summary>
	public class CmdDrawCircleCD : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("CIRCLECD"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 两点确定圆绘图命令
	/// </summary>
	public class CmdDrawCircle2P : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// CIRCLE2P and CIRCLE3P reach the view as separate strings; no point count or
				// other input is set here.
				dv.OnCadCommand(new CadCmdEventArgs("CIRCLE2P"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 三点确定圆命令
	/// </summary>
	public class CmdDrawCircle3P : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("CIRCLE3P"));
			}		 
			return true;
		}
	}

	/// <summary>
	/// 椭圆（长短轴）命令
	/// </summary>
	public class CmdDrawEllipseC : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("ELLIPSEC"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 椭圆（轴端点）
	/// </summary>
	public class CmdDrawEllipseAE : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("ELLIPSEAE"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 特殊文字绘图命令
	/// </summary>
	public class CmdDrawTextSpectialText : AbstractMenuCommand
	{		
		/// <summary>
		/// Returns true with no other effect, so the menu reports success although nothing is sent
		/// to the view.
		/// </summary>
		public override bool Run()
		{													
			return true;
		}
	}
	/// <summary>
	/// 多行文字绘图命令
	/// </summary>
	public class CmdDrawTextMultilineText : AbstractMenuCommand
	{		
		public override bool Run()
		{
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// The multiline command sends MTEXT and the single-line command sends TEXT;
				// neither passes any text content.
				dv.OnCadCommand(new CadCmdEventArgs("MTEXT"));
			}				
			return true;
		}
	}
	/// <summary>
	/// 单行文字绘图命令
	/// </summary>
	public class CmdDrawTextSingleLineText : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("TEXT"));
			}				
			return true;
		}
	}
}
