/*
 * Menu command that switches the UI language by passing the culture name "ko-KR" to the UI
 * manager's ChangeLanguage, then returns true.
 */
using NORBEVIA.UIProcess.Base;
using System.Windows.Forms;

namespace NORBEVIA.UICommandPre
{
    public class ChangeLanguageKor : AbstractMenuCommand
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ChangeLanguageKor()
        {
            
        }
        #endregion

        public override bool Run()
        {
            PreCommandMediator.INSTANCE.MenuManager.Manager.ChangeLanguage("ko-KR");
            return true;
        }
    }
}
