using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
	/// <summary>
	/// Shows style records of ParaManager in a tree (a map's entries under it) with a property grid.
	/// The grid edits copies; OK puts the copies in place of the records, Cancel leaves them as they were.
	/// </summary>
	public class StyleSettingDlg : AbstractDialog
	{
		private class Record
		{
			public string Caption;
			public Func<object> Get;
			public Action<object> Set;
			public object Copy;
		}

		private readonly List<Record> _records = new List<Record>();
		private readonly TreeView _tree = new TreeView();
		private readonly PropertyGrid _grid = new PropertyGrid();
		private readonly Button _ok = new Button();
		private readonly Button _cancel = new Button();
		protected readonly FlowLayoutPanel Buttons = new FlowLayoutPanel();

		public StyleSettingDlg()
		{
			Width = 640;
			Height = 480;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;

			Buttons.Dock = DockStyle.Bottom;
			Buttons.Height = 36;
			Buttons.FlowDirection = FlowDirection.RightToLeft;
			_ok.Text = TC._K("OK");
			_cancel.Text = TC._K("CANCEL");
			_ok.Click += new EventHandler(OnOk);
			_cancel.DialogResult = DialogResult.Cancel;
			Buttons.Controls.Add(_cancel);
			Buttons.Controls.Add(_ok);

			_tree.Dock = DockStyle.Left;
			_tree.Width = 200;
			_tree.HideSelection = false;
			_tree.AfterSelect += new TreeViewEventHandler(OnSelect);
			_grid.Dock = DockStyle.Fill;
			_grid.ToolbarVisible = false;

			Controls.Add(_grid);
			Controls.Add(_tree);
			Controls.Add(Buttons);
			AcceptButton = _ok;
			CancelButton = _cancel;
		}

		/// <summary>Adds a record: its caption, how it is read and how an edited copy is put back.</summary>
		protected void AddRecord(string caption, Func<object> get, Action<object> set)
		{
			Record r = new Record();
			r.Caption = caption;
			r.Get = get;
			r.Set = set;
			_records.Add(r);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			foreach (Record r in _records)
			{
				r.Copy = CopyOf(r.Get(), new Dictionary<object, object>(new SameObject()));
				TreeNode node = new TreeNode(TC._K(r.Caption));
				node.Tag = r.Copy;
				IEnumerable entries = r.Copy as IDictionary;
				if (entries == null) entries = r.Copy as IList;
				if (entries != null)
				{
					foreach (object item in entries)
					{
						object value = item is DictionaryEntry ? ((DictionaryEntry)item).Value : item;
						TreeNode child = new TreeNode(item is DictionaryEntry ? ((DictionaryEntry)item).Key + ": " + NameOf(value) : NameOf(value));
						child.Tag = value;
						node.Nodes.Add(child);
					}
				}
				_tree.Nodes.Add(node);
			}
			_tree.ExpandAll();
			if (_tree.Nodes.Count > 0)
				_tree.SelectedNode = _tree.Nodes[0];
		}

		/// <summary>The copies that the grid edits, one per record, in the order they were added.</summary>
		public object[] EditedRecords
		{
			get { return _records.ConvertAll(r => r.Copy).ToArray(); }
		}

		/// <summary>Puts the edited copies in place of the records and closes.</summary>
		public void Apply()
		{
			foreach (Record r in _records)
				r.Set(r.Copy);
			DialogResult = DialogResult.OK;
		}

		private void OnOk(object sender, EventArgs e)
		{
			Apply();
			Close();
		}

		private void OnSelect(object sender, TreeViewEventArgs e)
		{
			_grid.SelectedObject = e.Node.Tag;
		}

		private static string NameOf(object value)
		{
			if (value == null) return "";
			PropertyInfo name = value.GetType().GetProperty("Name");
			object text = name != null && name.PropertyType == typeof(string) ? name.GetValue(value, null) : null;
			return text != null ? text.ToString() : value.GetType().Name;
		}

		private class SameObject : IEqualityComparer<object>
		{
			public new bool Equals(object a, object b) { return ReferenceEquals(a, b); }
			public int GetHashCode(object o) { return RuntimeHelpers.GetHashCode(o); }
		}

		private static readonly HashSet<Type> _expandable = new HashSet<Type>();

		/// <summary>
		/// Copies the records' own objects (and the arrays and collections holding them) field by field;
		/// anything else (strings, fonts, ...) is shared. The records' classes open in the grid.
		/// </summary>
		private static object CopyOf(object o, Dictionary<object, object> done)
		{
			if (o == null || o is ParaManager) return o;
			Type t = o.GetType();
			bool own = t.Assembly == typeof(ParaManager).Assembly;
			bool collection = t.Assembly == typeof(object).Assembly && t.Namespace != null && t.Namespace.StartsWith("System.Collections");
			if (!(own || collection || t.IsArray) || t.IsPrimitive || t.IsEnum) return o;
			object c;
			if (done.TryGetValue(o, out c)) return c;
			if (t.IsArray)
			{
				Array a = (Array)((Array)o).Clone();
				done[o] = a;
				if (a.Rank == 1)
					for (int i = 0; i < a.Length; i++)
						a.SetValue(CopyOf(a.GetValue(i), done), i);
				return a;
			}
			if (own && !t.IsValueType && _expandable.Add(t))
				TypeDescriptor.AddAttributes(t, new TypeConverterAttribute(typeof(ExpandableObjectConverter)));
			c = FormatterServices.GetUninitializedObject(t);
			done[o] = c;
			for (Type bt = t; bt != null; bt = bt.BaseType)
				foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(c, CopyOf(f.GetValue(o), done));
			return c;
		}
	}
}
