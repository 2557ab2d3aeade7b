/*
 * Rebar drawing menu commands. Both Run methods return true immediately, without touching the
 * drawing view or sending a command.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 配筋分布点绘图命令
	/// </summary>
	public class CmdDrawRebarPoint : AbstractMenuCommand
	{		
		public override bool Run()
		{																												
			return true;
		}
	}

	/// <summary>
	/// 补助钢筋绘图命令
	/// </summary>
	public class CmdDrawRebarAided : AbstractMenuCommand
	{		
		public override bool Run()
		{																										
			return true;
		}
	}
}
