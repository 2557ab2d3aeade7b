using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;
using Dlg = NORBEVIA.UIProcess.Base.Dialogs;

namespace NORBEVIA.UIProcess
{
	/// <summary>
	/// Has no members, and the private constructor prevents instances.
	/// </summary>
	public sealed class DialogFactory
	{
        //SINGLE SIDE PATTERN
        private DialogFactory() { }
	}
}
