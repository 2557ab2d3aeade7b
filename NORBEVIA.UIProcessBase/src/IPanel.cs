/*
 * Panel contract: a panel is initialised with a dialog manager, a name and a mode flag, refreshes
 * through UpdateData and stores its layout in a stream.
 */
using System.IO;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary> Panel Interface </summary>
    public interface IPanel
    {
        IPanelManager Manager { get; }
        string PanelName { get; }
        bool IsPreMode { get; }

        void Enable(bool enabled);
        void UpdateData(object sender, D_UIUPDATE uiUpdate, object data);
        void Initialize(IDialogManager manager, string name, bool mode);
        void SaveLayoutFile(Stream stream);
        void LoadLayoutFile(Stream stream);
    }
}
