/*
 * Footing command whose Run does nothing and returns true.
 */
namespace NORBEVIA.UICommandPre
{
    public class ModRebarFootingDlgCommand : NORBEVIA.UIProcess.Base.AbstractMenuCommand
	{

		public override bool Run()
		{
			return true;
		}
    }
}
