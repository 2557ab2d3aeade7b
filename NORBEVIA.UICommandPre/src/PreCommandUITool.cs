/*
 * Menu commands, each overriding Run to open a modal dialog, a docked rebar table panel or a log
 * window. The modal dialogs are created, owned by the main form, passed to Initialize with the
 * dialog manager and their own Name, then shown with ShowDialog, so Run only returns once the
 * dialog is closed. The eight table commands follow one pattern: they return false when the
 * "MGD_DB" database is absent. Otherwise they add a table control only if none of that control
 * type is already in the menu panel, wire it to the panel manager, show the command panel and
 * refresh command status. Log commands work through the LogManager singleton.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NORBEVIA.UIProcess.Base;
using NORBEVIA.Display;
using DBMS.AppDB.File;
using NORBEVIA.UIProcess.Dialog;
using DBMS.AppDB.DataClass;
using NORBEVIA.Resource;

namespace NORBEVIA.UICommandPre
{
    /// <summary>
    /// Opens the preference dialog modally and always reports success, whatever the user does in
    /// the dialog.
    /// </summary>
    public class CmdToolPreference : AbstractMenuCommand
    {
        public override bool Run()
        {
            PreferenceDlg dialog = new PreferenceDlg();
            // Setting Owner before showing keeps the dialog above the main form and ties its
            // lifetime to it.
            dialog.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            // The dialog's own Name is passed as its key to the dialog manager, so Initialize must
            // run before ShowDialog.
            dialog.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dialog.Name, true);
            dialog.ShowDialog();
            return true;
        }
    }
    /// <summary>
    /// Opens the BOM dialog with the same owner and Initialize sequence as the preference command.
    /// </summary>
    public class CmdToolBOM : AbstractMenuCommand
    {
        public override bool Run()
        {            
            BOMDlg dialog = new BOMDlg();
            dialog.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            dialog.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dialog.Name, true);
            dialog.ShowDialog();
            return true;
        }
    }

    /// <summary>
    /// Checks the MGD file version and lists the version details in a dialog.
    /// </summary>
    public class VerifyMgdVersion : AbstractMenuCommand
    {
        public override bool Run()
        {
            List<KeyValuePair<String, String>> vil;
            // The out list of name/value pairs is only shown when the check returns true. Run
            // returns true on both paths, so callers cannot tell whether the dialog appeared.
            if (MGDFileMgr.INST.VerifyMgdVersion(out vil))
            {
                MgdFileInfoDlg dlg = new MgdFileInfoDlg(vil);
                dlg.ShowDialog();
                return true;
            }
            return true;
        }
    }

    /// <summary>
    /// Beam rebar table. This command and ModBeamGroupTable build the same control type and differ
    /// only in the constructor flag.
    /// </summary>
    public class ModBeamRebarTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            // Without the "MGD_DB" database there is nothing to edit, so the command reports
            // failure and no panel is created.
            if (!DBManager.Instance.DBExist("MGD_DB") )
                return false;

            // Duplicate check by control type. Because the group variant uses the same type, an
            // open beam rebar table also blocks the beam group table, and Run still returns true.
            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableCtrl)) == false)
            {
                // The true flag is what separates this command from the group variant, which
                // passes false.
                RebarTableCtrl ctrl = new RebarTableCtrl(true);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                // The panel is decorated with the control and its title before the command panel
                // is made visible. The title is the same for the rebar and group variants.
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_BEAM_'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                // Refreshing command status after the panel opens lets menu items update their
                // enabled state to match the new panel.
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }
                
            return true;
        }
        
    }


    /// <summary>
    /// Beam group variant. Identical to ModBeamRebarTable except that false is passed to
    /// RebarTableCtrl.
    /// </summary>
    public class ModBeamGroupTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableCtrl)) == false)
            {
                RebarTableCtrl ctrl = new RebarTableCtrl(false);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_BEAM_'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }
                
            return true;
        }
        
    }


    /// <summary>
    /// Wall rebar table. The duplicate check uses RebarTableWallCtrl, which this command shares
    /// with ModWallGroupTable.
    /// </summary>
    public class ModWallRebarTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableWallCtrl)) == false)
            {
                // true selects the rebar variant. ModWallGroupTable passes false.
                RebarTableWallCtrl ctrl = new RebarTableWallCtrl(true);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_WALL'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }

            return true;
        }
        
    }


    /// <summary>
    /// Wall group variant. The only difference from ModWallRebarTable is the false flag.
    /// </summary>
    public class ModWallGroupTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableWallCtrl)) == false)
            {
                RebarTableWallCtrl ctrl = new RebarTableWallCtrl(false);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_WALL'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }
            
            return true;
        }
        
    }

    /// <summary>
    /// Column rebar table built on RebarTableColumnExCtrl, following the same guard, create,
    /// decorate and show order.
    /// </summary>
    public class ModColumnRebarTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableColumnExCtrl)) == false)
            {
                // true here, false in ModColumnGroupTable. Either command finding an existing
                // RebarTableColumnExCtrl opens nothing.
                RebarTableColumnExCtrl ctrl = new RebarTableColumnExCtrl(true);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_COLUMN'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }
                
            return true;
        }
        
    }


    /// <summary>
    /// Column group variant. Same steps as ModColumnRebarTable with the flag set to false.
    /// </summary>
    public class ModColumnGroupTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableColumnExCtrl)) == false)
            {
                RebarTableColumnExCtrl ctrl = new RebarTableColumnExCtrl(false);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_COLUMN'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }
                
            return true;
        }
        
    }


    /// <summary>
    /// Brace rebar table built on RebarTableBraceCtrl. Like the other table commands, it returns
    /// false only when the database is missing.
    /// </summary>
    public class ModBraceRebarTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableBraceCtrl)) == false)
            {
                // true selects the rebar variant of the brace control.
                RebarTableBraceCtrl ctrl = new RebarTableBraceCtrl(true);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_BRACE'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }
                
            return true;
        }
        
    }


    /// <summary>
    /// Brace group variant. It passes false and shares the duplicate check with ModBraceRebarTable.
    /// </summary>
    public class ModBraceGroupTable : AbstractMenuCommand
    {
        public override bool Run()
        {
            if (!DBManager.Instance.DBExist("MGD_DB"))
                return false;

            if (PreCommandMediator.INSTANCE.Manager.PanelMgr.ExistControlInMenuPanel(typeof(RebarTableBraceCtrl)) == false)
            {
                RebarTableBraceCtrl ctrl = new RebarTableBraceCtrl(false);
                ctrl.SetPanelManager(PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr);
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.DecoratePreRebarTablePanel(ctrl, TC._K("MODIFY_BRACE'S_REBAR"));
                PreCommandMediator.INSTANCE.MenuManager.Manager.PanelMgr.VisiblePanel(PANELTYPE.COMMAND_PANEL, true);
                PreCommandMediator.INSTANCE.MenuManager.UpdateCommandStatus();
            }
                
            return true;
        }        
    }

    /// <summary>
    /// Opens the similar-floor dialog modally.
    /// </summary>
    public class SimilarFloorDlgCommand : AbstractMenuCommand
    {
        public override bool Run()
        {
            SimilarFloorDlg dialog = new SimilarFloorDlg();
            dialog.Owner = PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm;
            dialog.Initialize(PreCommandMediator.INSTANCE.MenuManager.Manager.DialogMgr, dialog.Name, true);
            // Unlike the other dialogs, the manager object is passed to ShowDialog as an argument,
            // in addition to setting Owner to the main form.
            dialog.ShowDialog(PreCommandMediator.INSTANCE.MenuManager.Manager);
            return true;
        }        
    }

    /// <summary>
    /// Delegates entirely to LogManager. Success is reported unconditionally.
    /// </summary>
    public class ShowLogDialog : AbstractMenuCommand
    {
        public override bool Run()
        {
            LogManager.Instance.ShowLogDialog();
            return true;
        }
    }

    /// <summary>
    /// Opens the log playback window modelessly, so Run returns while the window stays open.
    /// </summary>
    public class ShowLogPlayDialog : AbstractMenuCommand
    {
        public override bool Run()
        {
            // A new window is created when none exists or the stored one is hidden. A hidden
            // instance is replaced, not shown again.
            if (LogManager.Instance.LogPlayDlg == null || LogManager.Instance.LogPlayDlg.Visible == false)
            {
                // The new window is stored on LogManager before Show, so a second invocation sees
                // it as visible and does not open another.
                LogManager.Instance.LogPlayDlg = new NORBEVIA.UIProcess.Base.Log.LogPlayDialog(PreCommandMediator.INSTANCE.MenuManager.Manager.MainForm);
                LogManager.Instance.LogPlayDlg.Show();
                return true;
            }

            // Returning false signals that a visible playback window was already open and nothing
            // was done.
            return false;
        }
    }
}
