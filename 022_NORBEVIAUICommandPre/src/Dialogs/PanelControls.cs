using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Command-panel table of model records of one or more kinds, bound to a view: members picked
    /// in the view narrow the rows to them; Apply rewrites the records.
    /// </summary>
    public class PreTableCtrl : UserControl, IBindingCtrl
    {
        protected readonly ObjectEditGrid Grid = new ObjectEditGrid();
        private readonly List<KeyValuePair<DBTable, IDictionary>> _tables = new List<KeyValuePair<DBTable, IDictionary>>();
        protected IPanelManager _panelManager;
        protected AbstractView _view;

        public PreTableCtrl(params string[] kinds)
        {
            Name = GetType().Name;
            Button apply = new Button { Text = "Apply", Dock = DockStyle.Bottom };
            apply.Click += (s, e) => Apply();
            Controls.Add(Grid);
            Controls.Add(apply);
            foreach (string kind in kinds)
            {
                DBTable table = new DBTable(kind);
                IDictionary records = table.Load();
                _tables.Add(new KeyValuePair<DBTable, IDictionary>(table, records));
                Grid.AddObject(kind, records);
            }
        }

        public void SetPanelManager(IPanelManager manager) { _panelManager = manager; }

        public void SetBindingView(AbstractView view) { _view = view; }

        public bool Apply()
        {
            if (!Grid.Apply()) return false;
            foreach (KeyValuePair<DBTable, IDictionary> t in _tables) t.Key.Save(t.Value);
            UpdateMDManager.INSTANCE.NotifyUpdateMD(this, new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._MODIFYREBAR, "ALL", 999));
            return true;
        }

        /// <summary>Shows only the rows of the picked members (unique ids or member numbers).</summary>
        public void SendSelectedData(object data)
        {
            IEnumerable keys = data as IEnumerable;
            if (keys == null) return;
            List<string> marks = new List<string>();
            foreach (object k in keys)
            {
                int id = Convert.ToInt32(k);
                marks.Add("[" + id + "]");
                marks.Add("[" + DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(id) + "]");
            }
            foreach (DataGridViewRow r in Grid.Rows)
            {
                string name = Convert.ToString(r.Cells[0].Value);
                r.Visible = marks.Exists(m => name.Contains(m));
            }
        }

        public void UnSelectAll()
        {
            foreach (DataGridViewRow r in Grid.Rows) r.Visible = true;
        }
    }

    public class AxisCtrlEx : PreTableCtrl { public AxisCtrlEx() : base("Axis") {} }

    /// <summary>Member records whose eccentricities are edited.</summary>
    public class ChangeEccCtrl : PreTableCtrl { public ChangeEccCtrl() : base("Column", "BemSpan") {} }

    public class SteelJointEditCtrl : PreTableCtrl { public SteelJointEditCtrl() : base("SteelMembDrawSetting") {} }

    /// <summary>Groups of one member kind (RENDERTHING / Const.K_* number), renamed by hand.</summary>
    public class ManualGroupCtrl_Beam : PreTableCtrl
    {
        public ManualGroupCtrl_Beam(int memberKind) : base(GroupKinds(memberKind)) {}

        private static string[] GroupKinds(int kind)
        {
            switch ((RENDERTHING)kind)
            {
                case RENDERTHING.ColumnText: return new[] { "ColumnGroupingInfo" };
                case RENDERTHING.WallText: return new[] { "WallGroupingInfo" };
                case RENDERTHING.FootingText: return new[] { "IsoFootingGroupingInfo" };
                case RENDERTHING.BraceText: return new[] { "BraceGroupingInfo" };
                default: return new[] { "GirderGroupingInfo", "BeamGroupingInfo" };
            }
        }
    }

    /// <summary>Beam rebar table (true) or beam group table (false).</summary>
    public class RebarTableCtrl : PreTableCtrl
    {
        public RebarTableCtrl(bool isRebar) : base(isRebar ? new[] { "BeamRebar" } : new[] { "GirderGroupingInfo", "BeamGroupingInfo" }) {}
    }

    public class RebarTableWallCtrl : PreTableCtrl
    {
        public RebarTableWallCtrl(bool isRebar) : base(isRebar ? "WallRebar" : "WallGroupingInfo") {}
    }

    public class RebarTableColumnExCtrl : PreTableCtrl
    {
        public RebarTableColumnExCtrl(bool isRebar) : base(isRebar ? "ColumnRebar" : "ColumnGroupingInfo") {}
    }

    public class RebarTableBraceCtrl : PreTableCtrl
    {
        public RebarTableBraceCtrl(bool isRebar) : base(isRebar ? "BraceRebar" : "BraceGroupingInfo") {}
    }
}
