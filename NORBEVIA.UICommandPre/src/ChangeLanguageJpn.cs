/*
 * Menu command that switches the UI language by passing the culture name "ja-JP" to the UI
 * manager's ChangeLanguage, then returns true.
 */
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.UICommandPre
{
    public class ChangeLanguageJpn : AbstractMenuCommand
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeLanguageJpn()
        {
        }
        #endregion

        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.Manager.ChangeLanguage("ja-JP");
            return true;
        }
    }
}
