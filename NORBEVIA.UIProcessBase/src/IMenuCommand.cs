/*
 * Runnable menu command: three Run overloads each return a bool, beside checked and enabled state.
 */
namespace NORBEVIA.UIProcess.Base
{
    /// <summary> Menu Command Interface </summary>
    public interface IMenuCommand
    {
        bool Run();
        bool Run(MEventArgs me);
        bool Run(string cmdKey);
        bool IsChecked { get; }
        bool Enable { get; set; }
    }
}
