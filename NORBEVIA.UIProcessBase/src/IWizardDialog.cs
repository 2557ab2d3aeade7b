namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Drawing wizard dialog: after it closes, the CAD command reads Command ("PICKPOINT" to pick
    /// the insertion point, otherwise the dialog was cancelled or asks for a redraw).
    /// </summary>
    public interface IWizardDialog
    {
        string Command { get; }
    }
}
