using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.Grouping;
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
            foreach (string kind in kinds) _tables.Add(new KeyValuePair<DBTable, IDictionary>(new DBTable(kind), null));
            Reload();
        }

        /// <summary>Reads the records again and shows them (after the model changed underneath).</summary>
        protected void Reload()
        {
            Grid.Rows.Clear();
            for (int i = 0; i < _tables.Count; i++)
            {
                DBTable table = _tables[i].Key;
                IDictionary records = table.Load();
                _tables[i] = new KeyValuePair<DBTable, IDictionary>(table, records);
                Grid.AddObject(table.Kind, records);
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

    /// <summary>
    /// Groups of one member kind (RENDERTHING / Const.K_* number), regrouped by hand: the members
    /// picked in the table move to the group chosen below it, or to a new group, as one undoable
    /// model step. As automatic grouping (017) leaves them, each group is keyed by its lowest
    /// member, and its members (for columns, every column of the column line) bear the group's
    /// name; a new group takes the next name automatic grouping would give. Beam groups are kept
    /// per floor as span lists keyed by their first span, a group being the spans of one name
    /// (a continuous beam's spans N(1), N(2)...): a span joins its floor's list of that name.
    /// </summary>
    public class ManualGroupCtrl_Beam : PreTableCtrl
    {
        private static readonly Regex ListedMember = new Regex(@"^\w+GroupingInfo\[-?\d+\]\.(DelegatedIDs|Groups\[-?\d+\])\[\d+\]$");
        private static readonly Regex ContinuousSpan = new Regex(@"\(\d+\)$");
        private readonly ComboBox _target = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly List<int> _targetKeys = new List<int>();
        private readonly int _memberKind;
        private readonly DBTable _groups;
        private readonly DBTable _members;

        public ManualGroupCtrl_Beam(int memberKind) : base(GroupKinds(memberKind))
        {
            _memberKind = memberKind;
            _groups = new DBTable(GroupKinds(memberKind)[0]);
            _members = new DBTable(IsBeam ? "BemSpan" : _groups.Kind.Replace("GroupingInfo", ""));
            Button move = new Button { Text = "Move to group", Dock = DockStyle.Bottom };
            move.Click += (s, e) => MoveSelected();
            Controls.Add(_target);
            Controls.Add(move);
            FillTargets();
        }

        private void FillTargets()
        {
            _target.Items.Clear();
            _targetKeys.Clear();
            IDictionary members = _members.Load();
            foreach (int key in IsBeam ? SpanGroupKeys() : Sorted(_groups.Load().Keys))
            {
                _targetKeys.Add(key);
                _target.Items.Add(Prop(members[MemberKeys(key)[0]], "Name") + " [" + key + "]");
            }
            _targetKeys.Add(0);
            _target.Items.Add("New group");
            _target.SelectedIndex = 0;
        }

        private bool IsBeam { get { return _groups.Kind == "GirderGroupingInfo"; } }

        /// <summary>Every beam group entry: its table, floor, key (first span) and spans.</summary>
        private IEnumerable<(DBTable table, int floor, int key, T_Key_List ids)> SpanGroups()
        {
            foreach (string kind in GroupKinds(_memberKind))
            {
                DBTable table = new DBTable(kind);
                foreach (DictionaryEntry floor in table.Load())
                    foreach (KeyValuePair<int, T_Key_List> g in (T_KeyList_Map)Prop(floor.Value, "Groups"))
                        yield return (table, (int)floor.Key, g.Key, g.Value);
            }
        }

        /// <summary>One entry of each beam group (by table and name), to stand for it.</summary>
        private List<int> SpanGroupKeys()
        {
            List<int> keys = new List<int>();
            List<string> names = new List<string>();
            IDictionary spans = _members.Load();
            foreach (var g in SpanGroups().OrderBy(g => g.key))
            {
                string name = g.table.Kind + " " + Prop(spans[g.key], "Name");
                if (!names.Contains(name)) { names.Add(name); keys.Add(g.key); }
            }
            return keys;
        }

        /// <summary>Beam spans join, on their own floor, the list of the target's table whose spans bear its name (none: a new list).</summary>
        private void MoveSpans(List<int> picked, int to, string name)
        {
            string kind = null;
            foreach (var g in SpanGroups()) if (g.ids.Contains(to == 0 ? picked[0] : to)) kind = g.table.Kind;
            foreach (int id in picked)
            {
                object span = _members.Load()[id];
                foreach (var from in SpanGroups())
                {
                    if (!from.ids.Contains(id)) continue;
                    if (from.table.Kind != kind || (string)Prop(span, "Name") == name) break;
                    object info = from.table.Load()[from.floor];
                    info = Activator.CreateInstance(info.GetType(), info);
                    T_KeyList_Map groups = (T_KeyList_Map)Prop(info, "Groups");
                    T_Key_List rest = groups[from.key];
                    rest.Remove(id);
                    groups.Remove(from.key);
                    if (rest.Count > 0) groups.Add(rest[0], rest);
                    int into = (int)info.GetType().GetMethod("FindGroup").Invoke(info, new object[] { name });
                    if (into == 0) groups.Add(id, new T_Key_List { id }); else groups[into].Add(id);
                    from.table.Delete(from.floor);
                    from.table.Add(from.floor, info);
                    Rename(id, name);
                    break;
                }
            }
        }

        private static List<int> Sorted(IEnumerable keys)
        {
            List<int> list = new List<int>();
            foreach (object k in keys) list.Add(Convert.ToInt32(k));
            list.Sort();
            return list;
        }

        private static object Prop(object target, string name)
        {
            return target.GetType().GetProperty(name).GetValue(target, null);
        }

        /// <summary>The member records a group entry stands for: a column line's columns, else the member itself.</summary>
        private List<int> MemberKeys(int id)
        {
            if (_groups.Kind != "ColumnGroupingInfo") return new List<int> { id };
            List<int> keys = new List<int>();
            foreach (DictionaryEntry e in _members.Load())
                if (((DBMS.AppDB.DataClass.Model.Column)e.Value).NodeID == id) keys.Add((int)e.Key);
            keys.Sort();
            return keys;
        }

        private T_Key_List Ids(int groupKey)
        {
            T_Key_List ids = new T_Key_List();
            object info = _groups.Load()[groupKey];
            if (info != null) ids.AddRange((T_Key_List)Prop(info, "DelegatedIDs"));
            return ids;
        }

        /// <summary>Stores a group's members under its lowest one (none: the group goes); returns the key.</summary>
        private int Put(int groupKey, T_Key_List ids)
        {
            if (groupKey != 0) _groups.Delete(groupKey);
            if (ids.Count == 0) return 0;
            ids.Sort();
            Type info = typeof(DBManager).Assembly.GetType("DBMS.AppDB.DataClass.Model." + _groups.Kind);
            _groups.Add(ids[0], Activator.CreateInstance(info, ids));
            return ids[0];
        }

        private void Rename(int id, string name)
        {
            IDictionary members = _members.Load();
            foreach (int key in MemberKeys(id))
            {
                object member = Activator.CreateInstance(members[key].GetType(), members[key]);
                member.GetType().GetProperty("Name").SetValue(member, name, null);
                _members.Add(key, member);
                if (member is DBMS.AppDB.DataClass.Model.BemSpan span) Auto_BemGrouping.ModifyBemEleName(span);
                if (member is DBMS.AppDB.DataClass.Model.Wall wall)
                {
                    DBMS.AppDB.DataClass.Model.WallEle ele = null;
                    foreach (int eleKey in wall.WallEleIDs)
                        if (DBManager.Instance.GetWallEle(eleKey, ref ele))
                            DBManager.Instance.AddWallEle(eleKey, new DBMS.AppDB.DataClass.Model.WallEle(ele) { Name = name });
                }
            }
        }

        /// <summary>The next name automatic grouping gives the member's kind that no member bears yet.</summary>
        private string NewName(int id)
        {
            GroupingUtil.InitGroupingNumberByPrefixName(Array.IndexOf(new[] { "GirderGroupingInfo", "ColumnGroupingInfo",
                "BraceGroupingInfo", "WallGroupingInfo", "IsoFootingGroupingInfo" }, _groups.Kind));
            IDictionary members = _members.Load();
            List<string> used = new List<string>();
            foreach (object member in members.Values) used.Add(ContinuousSpan.Replace(Convert.ToString(Prop(member, "Name")), ""));
            object first = members[MemberKeys(id)[0]];
            string name;
            do name = GroupingUtil.GetGroupingName((DBMS.AppDB.DataClass.Model.Enums.EntityKindEnum)Prop(first, "Kind")); while (used.Contains(name));
            // a continuous beam's span (N(i)) starts a continuous beam of its own, numbered from 1
            return ContinuousSpan.IsMatch(Convert.ToString(Prop(first, "Name"))) ? name + "(1)" : name;
        }

        private int GroupOf(int id)
        {
            foreach (int key in Sorted(_groups.Load().Keys)) if (Ids(key).Contains(id)) return key;
            return 0;
        }

        /// <summary>Moves the members of the picked rows into the chosen group (or a new one).</summary>
        private void MoveSelected()
        {
            List<int> picked = new List<int>();
            foreach (DataGridViewCell c in Grid.SelectedCells)
            {
                DataGridViewRow r = Grid.Rows[c.RowIndex];
                int id = Convert.ToInt32(r.Cells[1].Value);
                if (ListedMember.IsMatch(Convert.ToString(r.Cells[0].Value)) && !picked.Contains(id)) picked.Add(id);
            }
            if (picked.Count == 0 || _target.SelectedIndex < 0) return;
            int to = _targetKeys[_target.SelectedIndex];
            DBManager.Instance.BeginTransaction("Manual Grouping " + _members.Kind);
            try
            {
                string name = to == 0 ? NewName(picked[0]) : (string)Prop(_members.Load()[MemberKeys(to)[0]], "Name");
                if (IsBeam) MoveSpans(picked, to, name);
                else foreach (int id in picked)
                {
                    int from = GroupOf(id);
                    if (from == to) continue;
                    T_Key_List rest = Ids(from);
                    rest.Remove(id);
                    Put(from, rest);
                    T_Key_List into = Ids(to);
                    into.Add(id);
                    to = Put(to, into);
                    Rename(id, name);
                }
                DBManager.Instance.CommitTransaction();
            }
            catch
            {
                DBManager.Instance.RollbackTransaction();
                throw;
            }
            Reload();
            FillTargets();
            UpdateMDManager.INSTANCE.NotifyUpdateMD(this, new UpdateMDManager.UpdateMDEventArgs(D_UIUPDATE._UPDATEVIEW_MEMBERTEXT, "", _memberKind));
        }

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
