/*
 * Opens the index help file from ..\doc\help relative to the startup folder by passing its path to
 * Process.Start, then returns true.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using System.Diagnostics;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 도움말을 띄우기 위한 Command Class
    /// </summary>
    public class HelpIndexCommand : AbstractMenuCommand
    {
        #region Overwrite Function

            public override bool Run()
            {
                string _pgname = Application.StartupPath + "\\..\\doc\\help\\norbevia_DrawingShop.chm";
                System.Diagnostics.Process.Start(_pgname);

                return true;
            }
        
        #endregion
    }
}
