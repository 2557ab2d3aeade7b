/*
 * Passes the current UI manager to the shared ModelBuilder instance and returns its Build result
 * unchanged, so the menu sees failure only when Build reports it.
 */
using System.Windows.Forms;
using DataConverter.Simulate;

using NORBEVIA.UIProcess;
using NORBEVIA.UIProcess.Base ;

using NORBEVIA.UIProcess.Dialog ;

namespace NORBEVIA.UICommandPre
{
    public class FileImportGENCommand : AbstractMenuCommand
    {
        public FileImportGENCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }
        public override bool Run()
        {


			return ModelBuilder.Instance.Build( PreCommandMediator.INSTANCE.MenuManager.Manager );
        }
    }
}
