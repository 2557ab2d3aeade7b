using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;
using DBMS.AppDB.DataClass;

namespace NORBEVIA.UIProcess.Dialog
{
    // The setting dialogs of the pre-processor menus. Each shows the project settings its menu
    // names (ParaManager, saved with the project) and writes them back on OK.

    public class HatchSettingDlg : PreEditDlg
    {
        public HatchSettingDlg() { Grid.AddObject("Hatch", ParaManager.Instance.HatchStyles); }
    }

    public class OutputOptionDlg : PreEditDlg
    {
        public OutputOptionDlg() { Grid.AddObject("Output", ParaManager.Instance.OutputOption); }
    }

    public class ParameterDlg : PreEditDlg
    {
        public ParameterDlg()
        {
            ParaManager p = ParaManager.Instance;
            Grid.AddObject("Beam", p.BeamCode);
            Grid.AddObject("Column", p.ColumnCode);
            Grid.AddObject("Wall", p.WallCode);
            Grid.AddObject("Steel", p.SteelCode);
            Grid.AddObject("SRC", p.SRCCode);
            Grid.AddObject("Footing", p.IsoFootingCode);
            Grid.AddObject("Prefix", p.EntityPrefixName);
        }
    }

    public class PreferenceDlg : PreEditDlg
    {
        public PreferenceDlg()
        {
            ParaManager p = ParaManager.Instance;
            Grid.AddObject("General", p.PreferenceGeneral);
            Grid.AddObject("View", p.PreferenceView);
            // The development and splice tables of the current design material only, as the splice dialog shows them.
            Grid.AddObject("DevelopSplice.RebarProductLength", p.PreferenceDevelopSplice.RebarProductLength);
            RebarSpliceMethodDlg.AddCurrentLengths(Grid, "DevelopSplice.");
            Grid.AddObject("Drawing", p.PreferenceDrawing);
            Grid.AddObject("RebarSpace", p.PreferenceRebarSpace);
        }

        /// <summary>Puts the auto-save and backup settings into the running program.</summary>
        protected override bool OnApply()
        {
            if (_iDialogManager != null) _iDialogManager.Manager.SetPreferenceData();
            return true;
        }
    }

    /// <summary>The splice method of beam, column and brace bars (1 lap splice, 2 single splice) and the
    /// development, splice and hook lengths of the current design material that the rebar code reads.</summary>
    public class RebarSpliceMethodDlg : PreEditDlg
    {
        public RebarSpliceMethodDlg()
        {
            ParaManager p = ParaManager.Instance;
            Grid.AddObject("Beam", p.BeamCode, "RebarSpliceMethod");
            Grid.AddObject("Column", p.ColumnCode, "ColumnRebarSpliceMethod");
            Grid.AddObject("Column", p.ColumnCode, "BraceRebarSpliceMethod");
            AddCurrentLengths(Grid, "");
            Grid.AddObject("ProductLength", p.PreferenceDevelopSplice.RebarProductLength);
        }

        /// <summary>Adds each development, splice and hook map's tables of the current design material.</summary>
        internal static void AddCurrentLengths(ObjectEditGrid grid, string prefix)
        {
            DBMS.AppDB.DataClass.Parameters.PrefDevelopSplice d = ParaManager.Instance.PreferenceDevelopSplice;
            grid.AddObject(prefix + "StandardHooks", d.StandardHooksMap.CurrentData);
            grid.AddObject(prefix + "DevTensionRebar", d.DevTensionRebarMap.CurrentData);
            grid.AddObject(prefix + "SplTensionRebar", d.SplTensionRebarMap.CurrentData);
            grid.AddObject(prefix + "DevCompressionRebar", d.DevCompressionRebarMap.CurrentData);
            grid.AddObject(prefix + "SplCompressionRebar", d.SplCompressionRebarMap.CurrentData);
            grid.AddObject(prefix + "DevTensionHook", d.DevTensionHookMap.CurrentData);
        }
    }

    public class GeneralNotesDlg : PreEditDlg
    {
        public GeneralNotesDlg() { Grid.AddObject("GeneralNotes", ParaManager.Instance.GeneralNotes); }
    }

    public class ProjectInfoDlg : PreEditDlg
    {
        public ProjectInfoDlg() { Grid.AddObject("Project", ParaManager.Instance.ProjectInformation); }
    }

    /// <summary>Concrete reference table of the design codes (strengths and thickness data).</summary>
    public class DesignThicknessRefDlg : PreEditDlg
    {
        public DesignThicknessRefDlg() { Grid.AddObject("Concrete", ParaManager.Instance.ConcreteRefMap); }
    }

    /// <summary>Minimum sizes and rebar limits of columns and beams.</summary>
    public class MinimumColBeamRefDlg : PreEditDlg
    {
        public MinimumColBeamRefDlg()
        {
            Grid.AddObject("Column", ParaManager.Instance.ColumnCode);
            Grid.AddObject("Beam", ParaManager.Instance.BeamCode);
        }
    }

    public class TableRebarRefDlg : PreEditDlg
    {
        public TableRebarRefDlg() { Grid.AddObject("Rebar", ParaManager.Instance.RebarRefMap); }
    }

    /// <summary>What the model views show (names, axes, members...); OK applies it to the
    /// selected view and redraws the views.</summary>
    public class DisplaySwitchDlg : PreEditDlg
    {
        public DisplaySwitchDlg() { Grid.AddObject("Display", ParaManager.Instance.DisplaySwitch); }

        protected override bool OnApply()
        {
            AbstractDrawingView view = _iDialogManager == null ? null : _iDialogManager.Manager.ViewMgr.SelectedView as AbstractDrawingView;
            if (view != null) view.ApplyDisplayOption();
            NotifyViews(D_UIUPDATE.UU_REDRAW, "DisplaySwitch", null);
            return true;
        }
    }

    /// <summary>Menu, toolbar, tab and panel look of the main window.</summary>
    public class UIStyleSettingDlg : PreEditDlg
    {
        public UIStyleSettingDlg() { Grid.AddObject("UIStyle", UIStyle.INSTANCE); }

        protected override bool OnApply()
        {
            NotifyViews(D_UIUPDATE._MODIFY_UISTYLE, "UIStyle", UIStyle.INSTANCE);
            return true;
        }
    }
}
