/*
 * Menu side of the UI contract: it points back to its IUIManager, exposes the menu bar and an
 * image list with its index table, and looks up Janus UICommand objects, their status and icons by
 * key string. GetImageList hands both list and table back through ref parameters.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.CommandBars;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary> Menu Manager Interface </summary>
    public interface IMenuManager
    {
        IUIManager Manager { get; }
        NORBEVIA.UIProcess.MenuItems.MenuBar MenuBar { get; }
        ImageList ImageList { get; }
        Hashtable ImageIndexTable { get; }

        void Initialize();
        void GetImageList(ref ImageList imgList, ref Hashtable imgIndexTable);
        Icon GetIcon(string iconName);
        UICommand GetCommand(string cmdKey);
        bool GetCommandStatus(string cmdKey);
        void RunCommand(string cmdKey);
        bool SetTogglePreSelectCommands(string key);
        void UpdateCommandStatus();
        void ResettingCommandMenu();
        void ShowInitMenu();
        void ShowMDITabMenu(string formName);
        void UpdateRecentFileNames();
    }
}
