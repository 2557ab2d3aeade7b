/*
 * Declares a dialog contract: Initialize receives a manager, a name and a bool mode, and Enable
 * switches the dialog on or off.
 */
using NORBEVIA.Resource;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary> Dialog Interface </summary>
    public interface IDialog
    {
        IDialogManager Manager { get; }
        string DialogName { get; }
        bool IsPreMode { get; }

        void Enable(bool enabled);
        void Initialize(IDialogManager manager, string name, bool mode);
    }
}
