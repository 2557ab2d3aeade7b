/*
 * Format menu commands of three kinds. Five of them look up the selected drawing view and send a
 * fixed command name through OnCadCommand. CmdFormatLTScale calls the view's OnLTScale instead,
 * and both of these kinds do nothing without a selected drawing view. The ten dialog commands need
 * no view: each builds a new dialog, sets its Owner to the main form, initializes it with the
 * dialog manager, then shows it with the manager as argument. Every Run returns true.
 */
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UIProcess.Dialog;

namespace NORBEVIA.UICommandCad
{
    public class CmdFormatLinetype : AbstractMenuCommand
    {
        /// <summary>
        /// Sends LINETYPE when the selected view is a drawing view; a null or other view is
        /// ignored.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("LINETYPE"));
            }
            return true;
        }
    }

    public class CmdFormatLineweight : AbstractMenuCommand
    {
        /// <summary>
        /// The command name is LWEIGHT, sent as is to OnCadCommand of the selected drawing view.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("LWEIGHT"));
            }
            return true;
        }
    }

    /// <summary>
    /// Menu command for the line type scale; the view runs it through OnLTScale, as CmdLTScale
    /// does.
    /// </summary>
    public class CmdFormatLTScale : AbstractMenuCommand
    {
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            // Skipped when no drawing view is selected. Unlike its neighbours, this command builds
            // no command name.
            if (view != null)
            {
                view.OnLTScale();
            }
            return true;
        }
    }

    public class CmdFormatStyle : AbstractMenuCommand
    {
        /// <summary>
        /// Sends STYLE to the selected drawing view, by the same path as the linetype command.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("STYLE"));
            }
            return true;
        }
    }

    public class CmdFormatDDim : AbstractMenuCommand
    {
        /// <summary>
        /// The command name sent is DIMSTYLE, even though the class is CmdFormatDDim.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("DIMSTYLE"));
            }
            return true;
        }
    }

    public class CmdFormatLimits : AbstractMenuCommand
    {
        /// <summary>
        /// Sends LIMITS to the selected drawing view, or nothing when no drawing view is selected.
        /// </summary>
        public override bool Run()
        {
            AbstractDrawingView view = CadCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null)
            {
                view.OnCadCommand(new CadCmdEventArgs("LIMITS"));
            }
            return true;
        }
    }

    //For NorbeviaUIDialog
    public class CmdFormatLayerSettingDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// A new LayerSettingDlg is created on every run. The command holds no reference to it
        /// after Run returns.
        /// </summary>
        public override bool Run()
        {
            LayerSettingDlg Dialog = new LayerSettingDlg();
            // Owner is set and Initialize is called before ShowDialog, so both are in place when
            // the dialog is shown.
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            // Passes the dialog manager, the dialog's own Name and false. Every dialog command in
            // this file uses the same three arguments.
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            // Run returns true whatever ShowDialog returns.
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
    public class CmdFormatTextStyleSettingDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Same sequence for the text style dialog: construct, set owner, initialize, show.
        /// </summary>
        public override bool Run()
        {
            TextStyleDlg Dialog = new TextStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
    public class CmdFormatDimStyleSettingDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens DimensionStyleDlg as a dialog, whereas CmdFormatDDim sends DIMSTYLE to the view.
        /// </summary>
        public override bool Run()
        {
            DimensionStyleDlg Dialog = new DimensionStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
    public class CmdFormatSymbolSettingDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens SymbolStyleDlg with the shared construct, owner, initialize and show sequence; no
        /// drawing view is required.
        /// </summary>
        public override bool Run()
        {
            SymbolStyleDlg Dialog = new SymbolStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }

    public class CmdFormatLoadSaveSettingDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens LoadSaveSettingDlg. It runs even when no drawing view is selected, since nothing
        /// here reads SelectedView.
        /// </summary>
        public override bool Run()
        {
            LoadSaveSettingDlg Dialog = new LoadSaveSettingDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }

    public class CmdFormatPlanStyleDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens PlanStyleDlg by the same four steps.
        /// </summary>
        public override bool Run()
        {
            PlanStyleDlg Dialog = new PlanStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
    public class CmdFormatSectionStyleDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens SectionStyleDlg by the same steps, with a new instance on each run.
        /// </summary>
        public override bool Run()
        {
            SectionStyleDlg Dialog = new SectionStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
    public class CmdFormatListStyleDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens ListStyleDlg by the same steps. It does not touch the ParaManager modify flags
        /// that the guide map and slab commands clear.
        /// </summary>
        public override bool Run()
        {
            ListStyleDlg Dialog = new ListStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
    public class CmdFormatGenNoteStyleDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens GenNoteStyleDlg by the same steps.
        /// </summary>
        public override bool Run()
        {
            GenNoteStyleDlg Dialog = new GenNoteStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
    public class CmdFormatSlabStyleDlgCommand : AbstractMenuCommand
    {
        /// <summary>
        /// Opens SlabStyleDlg. Unlike the slab drawing commands, it leaves
        /// SlabListStyleInCad.CurrentModifyMode unchanged.
        /// </summary>
        public override bool Run()
        {
            SlabStyleDlg Dialog = new SlabStyleDlg();
            Dialog.Owner = CadCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            Dialog.Initialize(CadCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, Dialog.Name, false);
            Dialog.ShowDialog(CadCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }
    }
}
