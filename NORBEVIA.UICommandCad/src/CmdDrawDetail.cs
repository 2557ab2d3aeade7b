/*
 * Menu commands for detail drawings. Each Run returns true at once, without fetching the selected
 * view or sending a command string, so choosing any of them has no visible effect.
 */
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UICommandCad
{
	/// <summary>
	/// 集水井绘图命令
	/// </summary>
	public class CmdDrawDetailSumpPit : AbstractMenuCommand
	{		
		public override bool Run()
		{									
			return true;				
		}
	}

	/// <summary>
	/// 女儿墙绘图命令
	/// </summary>
	public class CmdDrawDetailParapet : AbstractMenuCommand
	{		
		public override bool Run()
		{
			return true;
		}
	}

	/// <summary>
	/// 沟槽绘图命令
	/// </summary>
	public class CmdDrawDetailTrench : AbstractMenuCommand
	{		
		public override bool Run()
		{
			return true;
		}
	}

}
