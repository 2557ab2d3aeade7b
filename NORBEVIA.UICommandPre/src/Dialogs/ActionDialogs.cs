using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.vdObjects;
using NORBEVIA.CAD.DShop.Commands;
using NORBEVIA.MathLib;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Grouping;
using NORBEVIA.DesgnRebar;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Automatic grouping of one member kind: the user picks the grouping method, OK runs the
    /// grouping and refreshes the member names in the views.
    /// </summary>
    public abstract class AutoGroupDlg : PreEditDlg
    {
        protected readonly ComboBox Method = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly RENDERTHING _text;

        protected AutoGroupDlg(RENDERTHING text, GroupingMethod initial)
        {
            _text = text;
            foreach (GroupingMethod m in Enum.GetValues(typeof(GroupingMethod))) Method.Items.Add(m);
            Method.SelectedItem = initial;
            AddTopControl("Grouping method", Method);
        }

        public GroupingMethod SelectedMethod
        {
            get { return (GroupingMethod)Method.SelectedItem; }
            set { Method.SelectedItem = value; }
        }

        protected abstract bool Group(GroupingMethod method);

        protected override bool OnApply()
        {
            if (!Group(SelectedMethod)) return false;
            NotifyViews(D_UIUPDATE._UPDATEVIEW_MEMBERTEXT, "UpdateViewMemberText", (int)_text);
            return true;
        }
    }

    public class AutoGroupBeamDlg : AutoGroupDlg
    {
        public AutoGroupBeamDlg() : base(RENDERTHING.BeamText,
            ParaManager.Instance.BeamCode.GroupContBeams ? GroupingMethod.CONT_BEAM : GroupingMethod.SEC_ONLY)
        { Grid.AddObject("Beam", ParaManager.Instance.BeamCode); }
        protected override bool Group(GroupingMethod m) { return Auto_BemGrouping.INST.GroupAllBeams(m); }
    }

    public class AutoGroupColumnDlg : AutoGroupDlg
    {
        public AutoGroupColumnDlg() : base(RENDERTHING.ColumnText, GroupingMethod.SEC_ONLY) {}
        protected override bool Group(GroupingMethod m) { return Auto_ColumnGrouping.GroupingColumn(m); }
    }

    public class AutoGroupFootingDlg : AutoGroupDlg
    {
        public AutoGroupFootingDlg() : base(RENDERTHING.FootingText, GroupingMethod.SEC_ONLY) {}
        protected override bool Group(GroupingMethod m) { return Auto_FootingGrouping.GroupingFooting(m); }
    }

    public class AutoGroupWallDlg : AutoGroupDlg
    {
        public AutoGroupWallDlg() : base(RENDERTHING.WallText, GroupingMethod.SEC_ONLY) {}
        protected override bool Group(GroupingMethod m) { return Auto_WallGrouping.GroupingWall(m); }
    }

    /// <summary>
    /// Automatic rebar arrangement of one member kind: shows the design settings it uses, OK
    /// stores them and runs the designer of the current design code over every member of the kind.
    /// </summary>
    public abstract class ArrangeRebarAutoDlg : PreEditDlg
    {
        protected abstract bool Design();

        /// <summary>NTC2008 and Eurocode2:04 design with the _IT designers, as FileImportDlg2 converts with
        /// NeutralData_IT. ACI318 takes the _ACI ones where its command lets it reach the dialog (walls,
        /// side bars); the beam, column and brace commands refuse it, their dialogs keep the base ones.</summary>
        protected static bool IsIT
        {
            get { return ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.NTC2008 || ParaManager.Instance.CurrentDesignCode == DBMS.AppDB.DataClass.Settings.DesignCode.Eurocode2_04; }
        }

        protected override bool OnApply()
        {
            if (!Design()) return false;
            if (_iDialogManager != null) _iDialogManager.NotifyUpdateRebar(this);
            else NotifyViews(D_UIUPDATE._MODIFYREBAR, "ALL", 999);
            return true;
        }
    }

    public class ArrangeRebarAutoBeamDlg : ArrangeRebarAutoDlg
    {
        public ArrangeRebarAutoBeamDlg() { Grid.AddObject("Beam", ParaManager.Instance.BeamCode); }
        protected override bool Design() { return IsIT ? BeamDesigner_IT.INST.DesignConBeam() : BeamDesigner.INST.DesignConBeam(); }
    }

    /// <summary>Beam arrangement with the side-bar method.</summary>
    public class ArrangeRebarMethodBeamDlg : ArrangeRebarAutoDlg
    {
        public ArrangeRebarMethodBeamDlg() { Grid.AddObject("Beam", ParaManager.Instance.BeamCode); }
        protected override bool Design() { return IsIT ? BeamDesigner_IT.INST.DesignConBeam_SideBar() : BeamDesigner_ACI.INST.DesignConBeam_SideBar(); }
    }

    public class ArrangeRebarAutoColumnDlg : ArrangeRebarAutoDlg
    {
        public ArrangeRebarAutoColumnDlg() { Grid.AddObject("Column", ParaManager.Instance.ColumnCode); }
        protected override bool Design() { return IsIT ? ColAndBrDesigner_IT.INST.DesignColumn() : ColAndBrDesigner.INST.DesignColumn(); }
    }

    public class ArrangeRebarAutoBraceDlg : ArrangeRebarAutoDlg
    {
        public ArrangeRebarAutoBraceDlg() { Grid.AddObject("Column", ParaManager.Instance.ColumnCode); }
        protected override bool Design() { return IsIT ? ColAndBrDesigner_IT.INST.DesignBrace() : ColAndBrDesigner.INST.DesignBrace(); }
    }

    public class ArrangeRebarAutoWallDlg : ArrangeRebarAutoDlg
    {
        public ArrangeRebarAutoWallDlg() { Grid.AddObject("Wall", ParaManager.Instance.WallCode); }
        protected override bool Design() { return IsIT ? WallDesigner_IT.INST.DesignWall() : WallDesigner_ACI.INST.DesignWall(); }
    }

    /// <summary>
    /// Records of one or more model tables in the grid; OK rewrites the records of each table.
    /// </summary>
    public class DBTableDlg : PreEditDlg
    {
        private readonly List<KeyValuePair<DBTable, IDictionary>> _tables = new List<KeyValuePair<DBTable, IDictionary>>();

        protected void AddTable(string kind)
        {
            DBTable table = new DBTable(kind);
            IDictionary records = table.Load();
            _tables.Add(new KeyValuePair<DBTable, IDictionary>(table, records));
            Grid.AddObject(kind, records);
        }

        /// <summary>Drops the loaded tables and their rows (a dialog retargeted to another member).</summary>
        protected void ClearTables()
        {
            _tables.Clear();
            Grid.Rows.Clear();
        }

        protected override bool OnApply()
        {
            foreach (KeyValuePair<DBTable, IDictionary> t in _tables) t.Key.Save(t.Value);
            NotifyViews(D_UIUPDATE._MODIFYREBAR, "ALL", 999);
            return true;
        }
    }

    /// <summary>Beam groups: mode 0 shows them, mode 1 lets them be changed.</summary>
    public class BeamGroupDlg : DBTableDlg
    {
        private readonly int _mode;

        public BeamGroupDlg(int mode)
        {
            _mode = mode;
            AddTable("GirderGroupingInfo");
            AddTable("BeamGroupingInfo");
            Grid.ReadOnly = mode == 0;
        }

        protected override bool OnApply() { return _mode == 0 || base.OnApply(); }
    }

    /// <summary>
    /// The model's slab zones, and Define: the dialog closes (DialogResult.Yes) and DefineZone
    /// lets the user outline zones on the selected floor view through the 011 SlabZone command
    /// (picked points, or O for existing outlines) for the chosen bar direction and layer. Each
    /// outline, clipped to the floor's slabs, is stored as a zone with the added bars of the slab
    /// contour it covers most (outlines over no such contour are dropped).
    /// </summary>
    public class DefineSlabZoneDlg : DBTableDlg
    {
        private readonly ComboBox _direction = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _location = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public DefineSlabZoneDlg(IDialogManager manager)
        {
            _iDialogManager = manager;
            _direction.Items.AddRange(new object[] { "Main", "Sub" });
            _direction.SelectedIndex = 0;
            AddTopControl("Bar direction", _direction);
            foreach (SlabRebarLocation l in Enum.GetValues(typeof(SlabRebarLocation))) _location.Items.Add(l);
            _location.SelectedIndex = 0;
            AddTopControl("Bar layer", _location);
            AddTopControl("Zone on the floor view", new Button { Text = "Define", DialogResult = DialogResult.Yes });
            AddTable("SlabZone");
        }

        /// <summary>Runs the zone command on the selected floor view and stores its zones as one undoable step.</summary>
        public void DefineZone()
        {
            AbstractView view = NORBEVIA.UICommandPre.PreCommandMediator.INSTANCE.MenuManager.Manager.ViewMgr.SelectedView;
            vdDocument doc = view == null || view.MiviTroObj == null ? null : view.MiviTroObj.ActiveDocument.WrapperObject as vdDocument;
            if (doc == null || !(view.Tag is int))
            {
                MessageBoxEx.ShowError("Open the floor view to outline the slab zone on.");
                return;
            }
            int floor = (int)view.Tag;
            List<vdPolyhatch> before = new List<vdPolyhatch>(doc.ActiveLayOut.Entities.OfType<vdPolyhatch>());
            if (!SlabZone.Execute(doc, floor, _direction.SelectedIndex == 0, (SlabRebarLocation)_location.SelectedItem)) return;
            DBManager db = DBManager.Instance;
            db.BeginTransaction("Define Slab Zone");
            int zoneNum = 0;
            foreach (vdPolyhatch hatch in doc.ActiveLayOut.Entities.OfType<vdPolyhatch>().Except(before).ToList())
            {
                hatch.Deleted = true;
                int contourKey = (int)hatch.XProperties.First(x => x.Name == "CONTOURKEY").PropValue;
                SlabContour contour = null;
                DBMS.AppDB.DataClass.Rebar.SlabRebar rebar = null;
                if (!db.GetSlabContour(contourKey, ref contour) || !db.GetSlabRebar(contour.SlabRebarKey, ref rebar)) continue;
                DBMS.AppDB.DataClass.Rebar.SlabZone zone = new DBMS.AppDB.DataClass.Rebar.SlabZone
                {
                    DiaAdd1 = rebar.DiaAdd1, DiaAdd2 = rebar.DiaAdd2, SpaceAdd1 = rebar.SpaceAdd1, SpaceAdd2 = rebar.SpaceAdd2,
                    SlabKey = contour.SlabKey, IsMainDir = contour.IsMainDirection, RebarLocation = contour.RebarLocation,
                    Direction = contour.GetDirection(), Cover = rebar.CoverDepth, ContourKey = contourKey,
                    RGB = hatch.HatchProperties.FillColor.AsSystemColor().ToArgb(),
                };
                foreach (MiviTro.Geometry.Vertex v in ((vdPolyline)hatch.PolyCurves[0][0]).VertexList) zone.Boundary.Add(new Point2D(v.x, v.y));
                while (db.ExistSlabZone(db.GetEntityID(Const.K_SLABZONE, floor, ++zoneNum))) {}
                db.AddSlabZone(db.GetEntityID(Const.K_SLABZONE, floor, zoneNum), zone);
            }
            db.CommitTransaction();
            NotifyViews(D_UIUPDATE.UU_EDIT_FLOORMEMBERS, "", null);
        }
    }

    /// <summary>Rebar of one member (or all when the key is -1) of a kind.</summary>
    public abstract class ModRebarDlg : DBTableDlg
    {
        private readonly string _kind;
        protected string _viewKey;

        protected ModRebarDlg(string kind, int memberUniqueId, string viewKey)
        {
            _kind = kind;
            SetEntityKey(memberUniqueId, viewKey);
        }

        public override void SetEntityKey(int memberUniqueId, string viewKey)
        {
            _viewKey = viewKey;
            ClearTables();
            AddTable(_kind);
            if (memberUniqueId < 0) return;
            List<int> keys = RecordKeys(memberUniqueId);
            foreach (DataGridViewRow r in Grid.Rows)
            {
                string name = Convert.ToString(r.Cells[0].Value);
                r.Visible = keys.Exists(k => name.StartsWith(_kind + "[" + k + "]"));
            }
        }

        /// <summary>Keys of the member's rebar records: its unique id or its number.</summary>
        protected virtual List<int> RecordKeys(int memberUniqueId)
        {
            return new List<int> { memberUniqueId, Const.GetEntityNumFromUniqueID(memberUniqueId) };
        }
    }

    /// <summary>Rebar of one column, or of one brace.</summary>
    public class ModRebarColumnDlg : ModRebarDlg
    {
        public ModRebarColumnDlg(int memberUniqueId, string viewKey)
            : base(Const.IsBrace(memberUniqueId) ? "BraceRebar" : "ColumnRebar", memberUniqueId, viewKey) {}
    }

    /// <summary>Rebar of every column on the column line of the picked column.</summary>
    public class ModRebarColumnExDlg : ModRebarDlg
    {
        public ModRebarColumnExDlg(int memberUniqueId, string viewKey) : base("ColumnRebar", memberUniqueId, viewKey) {}

        protected override List<int> RecordKeys(int memberUniqueId)
        {
            T_ColumnLine_Map lines = new T_ColumnLine_Map();
            DBManager.Instance.GetColumnLineAllDatas(ref lines);
            foreach (ColumnLine line in lines.Values)
                if (line.ColumnKeyList.Contains(memberUniqueId)) return new List<int>(line.ColumnKeyList);
            return base.RecordKeys(memberUniqueId);
        }
    }

    /// <summary>Rebar of one beam span.</summary>
    public class ModRebarBeamDlg : ModRebarDlg
    {
        public ModRebarBeamDlg(int memberUniqueId, string viewKey) : base("BeamRebar", memberUniqueId, viewKey) {}
    }

    /// <summary>Rebar records the contours of one slab refer to.</summary>
    public class ModRebarSlabDlg : ModRebarDlg
    {
        public ModRebarSlabDlg(int memberUniqueId, string viewKey) : base("SlabRebar", memberUniqueId, viewKey) {}

        protected override List<int> RecordKeys(int memberUniqueId)
        {
            T_SlabContour_Map contours = new T_SlabContour_Map();
            DBManager.Instance.GetSlabContourAllDatas(ref contours);
            List<int> keys = new List<int>();
            foreach (SlabContour c in contours.Values)
                if (c.SlabKey == memberUniqueId && !keys.Contains(c.SlabRebarKey)) keys.Add(c.SlabRebarKey);
            return keys;
        }
    }

    /// <summary>Added bars and spacing of one slab zone.</summary>
    public class ModRebarSlabZoneDlg : ModRebarDlg
    {
        public ModRebarSlabZoneDlg(int memberUniqueId, string viewKey) : base("SlabZone", memberUniqueId, viewKey) {}
    }

    public class ModRebarWallDlg : ModRebarDlg
    {
        public ModRebarWallDlg(int memberUniqueId, string viewKey) : base("WallRebar", memberUniqueId, viewKey) {}
    }

    public class ModRebarFootingDlg : ModRebarDlg
    {
        public ModRebarFootingDlg() : base("IsoFootingRebar", -1, null) {}
    }

    /// <summary>Reference floors whose rebar each floor shares, and the max-rebar option.</summary>
    public class SimilarFloorDlg : DBTableDlg
    {
        private readonly CheckBox _max = new CheckBox();

        public SimilarFloorDlg()
        {
            _max.Checked = ParaManager.Instance.IsMaxRebarSimilarFloor;
            AddTopControl("Max. rebar of similar floors", _max);
            AddTable("Floor");
        }

        protected override bool OnApply()
        {
            ParaManager.Instance.IsMaxRebarSimilarFloor = _max.Checked;
            return base.OnApply();
        }
    }

    /// <summary>Looks up the members of a kind by the number the views show (the last digits of the key) and shows their data.</summary>
    public class QueryMemberDlg : PreEditDlg
    {
        private readonly ComboBox _kind = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox _key = new TextBox();

        public QueryMemberDlg()
        {
            _kind.Items.AddRange(new object[] { "Column", "BemSpan", "Brace", "Wall", "IsoFooting", "Slab", "Node" });
            _kind.SelectedIndex = 0;
            AddTopControl("Member kind", _kind);
            AddTopControl("Number", _key);
            Button query = AddTopControl("", new Button { Text = "Query" });
            query.Click += (s, e) => Query();
            Grid.ReadOnly = true;
            BtnCancel.Text = "Close";
        }

        public void Query()
        {
            Grid.Rows.Clear();
            IDictionary records = new DBTable((string)_kind.SelectedItem).Load();
            int num;
            if (int.TryParse(_key.Text, out num))
                foreach (DictionaryEntry e in records)
                    if (Const.GetEntityNumFromUniqueID((int)e.Key) == num) Grid.AddObject(_kind.SelectedItem + "[" + e.Key + "]", e.Value);
            if (Grid.Rows.Count == 0) MessageBoxEx.Show(string.Format("No {0} numbered '{1}'.", _kind.SelectedItem, _key.Text));
        }
    }

    /// <summary>How many items of each kind the model holds.</summary>
    public class ProjectStatusDlg : PreEditDlg
    {
        public ProjectStatusDlg()
        {
            foreach (string kind in new[] { "Floor", "Node", "Axis", "Column", "BemSpan", "Brace", "Wall", "IsoFooting", "Slab",
                "GirderGroupingInfo", "BeamGroupingInfo", "ColumnGroupingInfo", "WallGroupingInfo", "BraceGroupingInfo", "IsoFootingGroupingInfo" })
                Grid.Rows.Add(kind, new DBTable(kind).Load().Count.ToString());
            Grid.ReadOnly = true;
        }
    }

    public class AboutDlg : PreEditDlg
    {
        public AboutDlg(string appName, int buildNumber)
        {
            Text = "About " + appName;
            Grid.Rows.Add("Program", appName);
            Grid.Rows.Add("Build", buildNumber.ToString());
            Grid.Rows.Add("Version", typeof(AboutDlg).Assembly.GetName().Version.ToString());
            Grid.ReadOnly = true;
        }
    }

    /// <summary>The key/value report of the MGD file check.</summary>
    public class MgdFileInfoDlg : PreEditDlg
    {
        public MgdFileInfoDlg(List<KeyValuePair<string, string>> info)
        {
            foreach (KeyValuePair<string, string> kv in info) Grid.Rows.Add(kv.Key, kv.Value);
            Grid.ReadOnly = true;
        }
    }
}

namespace NORBEVIA.BugTrackingMail
{
    /// <summary>Lets the user describe a problem; OK writes it to a file in the temp folder (ReportFile).</summary>
    public class BugReportDlg : NORBEVIA.UIProcess.Dialog.PreEditDlg
    {
        private readonly TextBox _comment = new TextBox { Multiline = true, Height = 80 };
        public string ReportFile { get; private set; }

        public BugReportDlg()
        {
            AddTopControl("Description", _comment);
            TopPanel.Height += 60;
            _comment.Height = 80;
            BugReport report = new BugReport();
            Grid.AddObject("Report", report);
            Grid.ReadOnly = true;
        }

        protected override bool OnApply()
        {
            ReportFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "BugReport_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt");
            System.IO.File.WriteAllText(ReportFile, DateTime.Now + Environment.NewLine + _comment.Text);
            return true;
        }
    }
}

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// Shows the state of the licence lock. It takes no key and changes nothing: the gate stays as
    /// the lock reports it.
    /// </summary>
    public class ProtectionDialog : NORBEVIA.UIProcess.Dialog.PreEditDlg
    {
        public ProtectionDialog()
        {
            bool licensed = UIBaseService.ExistInstance() && UIBaseService.INSTANCE.Check();
            Grid.Rows.Add("Licence", licensed ? "valid" : "not found");
            Grid.ReadOnly = true;
            BtnOK.Visible = false;
            BtnCancel.Text = "Close";
        }
    }
}
