/*
 * Table menu commands for settings, drawing or editing, and Excel insertion. Each Run returns true
 * at once, without fetching the drawing view or sending any command string.
 */
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 表格设置绘图命令
	/// </summary>
	public class CmdDrawTableSetting : AbstractMenuCommand
	{		
		public override bool Run()
		{			
			return true;
		}
	}

	/// <summary>
	/// 直接绘图或编辑命令
	/// </summary>
	public class CmdDrawTableDrawEdit : AbstractMenuCommand
	{		
		public override bool Run()
		{			
			return true;
		}
	}

	/// <summary>
	/// 插入Excel表格命令
	/// </summary>
	public class CmdDrawTableDrawExcel : AbstractMenuCommand
	{		
		public override bool Run()
		{																											
			return true;
		}
	}

}
