/*
 * Menu command that switches the UI language by passing the culture name "en-US" to the UI
 * manager's ChangeLanguage, then returns true.
 */
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.UICommandPre
{
    public class ChangeLanguageEng : AbstractMenuCommand
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeLanguageEng()
        {
        }
        #endregion

        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.Manager.ChangeLanguage("en-US");
            return true;
        }
    }
}
