/*
 * Opens a project from the recent-files list only when the file still exists on disk. A missing
 * file is skipped silently, and Run returns true in both cases.
 */
using System.IO;

using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class RecentlyFileCommand : AbstractMenuCommand
    {
        public RecentlyFileCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }
        public override bool Run(string fileName)
        {
            if (File.Exists(fileName))
            {
				PreCommandMediator.INSTANCE.MenuManager.Manager.OpenProjectFromRecentlyFile(fileName);
            }

            return true;
        }
    }
}
