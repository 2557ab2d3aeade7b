/*
 * Brace command whose Run does nothing and returns true.
 */
namespace NORBEVIA.UICommandPre
{
    public class ModRebarBraceDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{

		public override bool Run()
		{
			return true;
		}
    }
}
