/*
 * Holds the project menu commands: new, open, close, save and save-as. Each Run forwards to the
 * matching UI manager method and returns its result unchanged, so the menu sees whatever success
 * flag the manager reports.
 */
using NORBEVIA.UIProcess ;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UICommandPre
{
    public class NewProjectCommand : AbstractMenuCommand
    {
        public NewProjectCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }

        public override bool Run()
        {
            return PreCommandMediator.INSTANCE.MenuManager.Manager.NewProject();
        }
    }
    public class OpenProjectCommand : AbstractMenuCommand
    {
        public OpenProjectCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }
        public override bool Run()
        {
            return PreCommandMediator.INSTANCE.MenuManager.Manager.OpenProject();
        }
    }
    /// <summary>
    /// Closing is delegated whole; this class adds no check before CloseProject.
    /// </summary>
    public class CloseProjectCommand : AbstractMenuCommand
    {
        public CloseProjectCommand()
        {
            this._isChecked = false;
            this._isEnabled = true;
        }
        public override bool Run()
        {
            return PreCommandMediator.INSTANCE.MenuManager.Manager.CloseProject();
        }
    }
    /// <summary>
    /// The two save commands set nothing in a constructor, so _isChecked and _isEnabled keep the
    /// values given by AbstractMenuCommand.
    /// </summary>
    public class PeojectSaveCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            return PreCommandMediator.INSTANCE.MenuManager.Manager.SaveProject();
        }
    }
    public class PeojectSaveAsCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            return PreCommandMediator.INSTANCE.MenuManager.Manager.SaveAsProject();
        }
    }
}
