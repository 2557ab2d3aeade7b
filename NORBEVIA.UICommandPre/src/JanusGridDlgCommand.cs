/*
 * Holds three command classes. Two have a Run that does nothing and returns true. DialogCommand
 * only calls the base constructor and keeps AbstractMenuCommand's Run.
 */
using NORBEVIA.UIProcess.Base;


namespace NORBEVIA.UICommandPre
{
	public class JanusGridDlgCommand : AbstractMenuCommand
	{
		
		public override bool Run()
		{
			return true;
		}
	}

	public class JanusGridDlgCommand2 : AbstractMenuCommand
	{
		
		public override bool Run()
		{
			return true;
		}
	}

	public class DialogCommand : AbstractMenuCommand
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public DialogCommand() : base()
		{
		}
	}
}
