/*
 * Tool menu commands of two kinds. Most send a fixed string such as OSNAP, DIST, AREA, REVCLOUD,
 * DIVIDE or WBLOCK to the selected drawing view, and CmdList calls the view's OnList method
 * instead of sending a command. The text and graphic editor commands do not use the view. They
 * build a path to an executable next to the application's folder, start it as a separate process
 * if the file exists, and otherwise show an error box.
 */
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 对象捕捉绘图命令
	/// </summary>
	public class CmdToolOsnap : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("OSNAP"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 绘图
	/// </summary>
	public class CmdDist : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIST"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 绘图
	/// </summary>
	public class CmdArea : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("AREA"));
			}		 
			return true;
		}
	}

	/// <summary>
	/// 绘图
	/// </summary>
	public class CmdList : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				// OnList is called directly rather than through OnCadCommand, so no
				// CadCmdEventArgs is built for this command.
				dv.OnList();
			}			
			return true;
		}
	}

	/// <summary>
	/// 修订云线绘图命令
	/// </summary>
	public class CmdRevCloud : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("REVCLOUD"));
			}				
			return true;
		}
	}

	/// <summary>
	/// 绘图
	/// </summary>
	public class CmdDivide : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;

			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("DIVIDE"));
			}	
			
			return true;
		}
	}

	/// <summary>
	/// 绘图
	/// </summary>
	public class CmdWBlock : AbstractMenuCommand
	{		
		public override bool Run()
		{						
			AbstractDrawingView dv = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
			
			if(dv != null)
			{
				dv.OnCadCommand(new CadCmdEventArgs("WBLOCK"));
			}	
			
			return true;
		}
	}

	/// <summary>
	/// 文本编辑器命令
	/// </summary>
	public class CmdToolTextEditor : AbstractMenuCommand
	{		
		public override bool Run()
		{																				
			// The path goes up one level from the startup folder and into Execs; if the program
			// runs from a folder Bin whose parent is App, the file looked for is
			// App\Execs\TEdit.exe.
			string fullFileName = Application.StartupPath + "\\..\\Execs\\TEdit.exe";

			// Checking first keeps a missing file from reaching Process.Start, which would throw
			// an exception; the user sees a message instead.
			if(File.Exists(fullFileName))
			{				
				// Process.Start returns once the editor is launched, without waiting for it to
				// close, so Run returns while the editor stays open.
				Process.Start(fullFileName);	
			}
			else
			{
				MessageBoxEx.ShowError("The TextEditor dose not exist.");
			}

			return true;
		}
	}

	/// <summary>
	/// 图形编辑器命令
	/// </summary>
	public class CmdToolGraphicEditor : AbstractMenuCommand
	{		
		public override bool Run()
		{																				
			// Uses the same relative layout as the text editor and looks for GEdit.exe in the
			// Execs folder.
			string fullFileName = Application.StartupPath + "\\..\\Execs\\GEdit.exe";

			if(File.Exists(fullFileName))
			{				
				Process.Start(fullFileName);	
			}
			else
			{
				MessageBoxEx.ShowError("The GraphicEditor dose not exist.");
			}

			return true;
		}
	}

}
