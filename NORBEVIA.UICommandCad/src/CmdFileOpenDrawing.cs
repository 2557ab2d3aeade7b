/*
 * Lets the user pick one .dwg, .dxf or .dgn file and opens it as a new CAD drawing view. Nothing
 * happens on cancel or when the chosen path no longer exists, and Run returns true in every case.
 */
using NORBEVIA.UIProcess.Base;
using System.IO;
using System.Windows.Forms;

namespace NORBEVIA.UICommandCad
{
    public class CmdFileOpenDrawing : AbstractMenuCommand
    {
        public override bool Run()
        {
            IMenuManager MenuMgr = CadCommandMediator.INSTANCE.MenuManager;
            OpenFileDialogEx2 dlg = new OpenFileDialogEx2();
            dlg.Filter = "All Drawing Files (*.dwg;*.dxf;*.dgn)|*.dwg;*.dxf;*.dgn";
            dlg.Multiselect = false;
            dlg.DefaultExt = "dwg";
            dlg.FilterIndex = 1;
            // After the dialog closes, the process's current directory is set back to what it was.
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string fullName = dlg.FileName;
                if (File.Exists(fullName))
                {
                    FileInfo fileInfo = new FileInfo(fullName);

                    // The new view id is the current CAD view count, so with two CAD views open
                    // the new view gets id 2.
                    int viewid = MenuMgr.Manager.ViewMgr.CadViewCount;
                    // FileInfo.Name keeps the extension but drops the folder, so "D:\work\a.dwg"
                    // gives the view name "a.dwg".
                    string viewName = fileInfo.Name;
                    object obj = fullName;
                    MenuMgr.Manager.CreateView(viewid, viewName, false, DISPLAYTYPE._CADDRAW_, obj);
                }
            }
            return true;
        }
    }
}
