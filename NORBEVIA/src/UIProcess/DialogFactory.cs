/*
 * Declares DialogFactory, whose private constructor blocks creating instances from outside.
 */
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess
{
	public sealed class DialogFactory
	{
        //SINGLE SIDE PATTERN
        private DialogFactory() { }
	}
}
