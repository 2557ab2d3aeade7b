/*
 * Menu command that switches the UI language by passing the culture name "zh-TW" to the UI
 * manager's ChangeLanguage, then returns true.
 */
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.UICommandPre
{
    public class ChangeLanguageTwn : AbstractMenuCommand
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeLanguageTwn()
        {
            
        }
        #endregion

        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.Manager.ChangeLanguage("zh-TW");
            return true;
        }
    }
}
