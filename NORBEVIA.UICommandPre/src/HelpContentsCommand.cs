/*
 * Launches a compiled help file from doc\help, one folder above the startup folder, by handing its
 * full path to Process.Start. A missing file makes that call throw.
 */
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using System.Diagnostics;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// 온라인 매뉴얼을 띄우기 위한 Command Class
    /// </summary>
    public class HelpContentsCommand : AbstractMenuCommand
    {
        #region Overwrite Function

            public override bool Run()
            {
                string _pgname = Application.StartupPath + "\\..\\doc\\help\\norbevia DShop Online Manual.chm";
                System.Diagnostics.Process.Start(_pgname);

                return true;
            }
        
        #endregion 
    }
}
