/*
 * Builds an editable grid of an object's public fields and properties by reflection, and the
 * dialog base that hosts it. AddObject starts AddMembers, which recurses into nested objects, maps
 * and lists. Each editable scalar becomes one row, tagged with a Row that records where its value
 * lives. Apply parses every changed cell first and writes only if all of them parse. PreEditDlg
 * fills nothing itself: subclasses add objects to Grid, and OK runs Grid.Apply and then OnApply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Grid of the public fields and properties of the objects a dialog edits (nested objects,
    /// maps and lists opened a few levels deep). Edits stay in the grid until Apply writes them.
    /// </summary>
    public class ObjectEditGrid : DataGridView
    {
        /// <summary>
        /// Ties a row to where its value lives: Owner and Member for a field or property, or Owner
        /// as a dictionary plus Key for a map entry. Text is the value as last shown or written,
        /// which Apply compares against to find edits.
        /// </summary>
        private class Row
        {
            public object Owner;
            public MemberInfo Member;
            public object Key;
            public Type Type;
            public string Text;
        }

        public ObjectEditGrid()
        {
            Dock = DockStyle.Fill;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Columns.Add("Name", "Name");
            Columns.Add("Value", "Value");
            // Only the Value column is editable; the Name column also serves as the lookup key for
            // GetText and SetText.
            Columns[0].ReadOnly = true;
        }

        /// <summary>Adds the object's members, or only the one named by member.</summary>
        public void AddObject(string caption, object target, string member = null)
        {
            AddMembers(caption, target, 0, member);
        }

        private static bool IsScalar(Type t)
        {
            // Scalars get one row each. Besides the listed types, any value type whose
            // TypeConverter accepts strings counts, since Apply parses the edited text back with
            // that converter.
            return t == typeof(string) || t.IsPrimitive || t.IsEnum || t == typeof(decimal) || t == typeof(DateTime)
                || t == typeof(Color) || (t.IsValueType && TypeDescriptor.GetConverter(t).CanConvertFrom(typeof(string)));
        }

        private void AddMembers(string prefix, object target, int depth, string only = null)
        {
            // Depth counts nesting from 0, so at most five levels are shown; a null target adds no
            // rows.
            if (target == null || depth > 4) return;
            if (target is IDictionary dict)
            {
                // Map entries are named by key; for example, prefix "Beam" with key 3 gives
                // "Beam[3]". The dictionary and key go along so the entry can be written back.
                foreach (DictionaryEntry e in dict) AddValue(prefix + "[" + e.Key + "]", e.Value, depth, dict, e.Key);
                return;
            }
            if (target is IEnumerable list && !(target is string))
            {
                int i = 0;
                // Lists show at most their first 100 items, indexed from 0, and pass no owner, so
                // their scalar items stay read-only.
                foreach (object item in list) { if (i >= 100) break; AddValue(prefix + "[" + i++ + "]", item, depth, null, null); }
                return;
            }
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
            foreach (MemberInfo m in target.GetType().GetMembers(flags))
            {
                // With only set, just the member of that name is added; nested levels are called
                // without a filter.
                if (only != null && m.Name != only) continue;
                Type t; object value; bool writable;
                if (m is FieldInfo f) { t = f.FieldType; value = f.GetValue(target); writable = !f.IsInitOnly; }
                else if (m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0)
                {
                    // Indexed properties and properties that throw on read are skipped; a property
                    // counts as writable only with a public setter.
                    t = p.PropertyType; writable = p.CanWrite && p.GetSetMethod() != null;
                    try { value = p.GetValue(target, null); } catch { continue; }
                }
                else continue;
                string name = prefix + "." + m.Name;
                if (IsScalar(t))
                {
                    int r = Rows.Add(name, Convert.ToString(value));
                    Rows[r].Tag = new Row { Owner = target, Member = m, Type = t, Text = Convert.ToString(value) };
                    // Members of a boxed struct are read-only, because a write would change only
                    // the boxed copy and not the value it came from.
                    Rows[r].Cells[1].ReadOnly = !writable || target.GetType().IsValueType;
                }
                else if (!t.IsValueType) AddMembers(name, value, depth + 1);
            }
        }

        /// <summary>An entry of a map (editable, written back under its key) or of a list (read-only).</summary>
        private void AddValue(string name, object value, int depth, IDictionary dict, object key)
        {
            // Null entries get no row.
            if (value == null) return;
            if (IsScalar(value.GetType()))
            {
                int r = Rows.Add(name, Convert.ToString(value));
                // Only map entries get a Row tag; list entries have none, so Apply passes over
                // them.
                Rows[r].Tag = dict == null ? null : new Row { Owner = dict, Key = key, Type = value.GetType(), Text = Convert.ToString(value) };
                Rows[r].Cells[1].ReadOnly = dict == null;
            }
            else AddMembers(name, value, depth + 1);
        }

        /// <summary>Writes every changed value back to its object once all are read; false, writing none, when a value cannot be read.</summary>
        public bool Apply()
        {
            // EndEdit commits the cell still being typed in, so its text is seen below.
            EndEdit();
            List<Action> writes = new List<Action>();
            foreach (DataGridViewRow gr in Rows)
            {
                Row row = gr.Tag as Row;
                string text = Convert.ToString(gr.Cells[1].Value);
                // Untagged rows and unchanged text are skipped.
                if (row == null || text == row.Text) continue;
                object value;
                try
                {
                    // Enums parse ignoring case; other types go through their TypeConverter with
                    // the invariant culture. For example, an int shown as "5" and edited to "7"
                    // yields 7, while "abc" throws, shows an error naming the row and returns
                    // false before any write runs.
                    value = row.Type.IsEnum ? Enum.Parse(row.Type, text, true)
                        : TypeDescriptor.GetConverter(row.Type).ConvertFromInvariantString(text);
                }
                catch (Exception)
                {
                    MessageBoxEx.ShowError(string.Format("{0}: '{1}' is not a valid {2}.", gr.Cells[0].Value, text, row.Type.Name));
                    return false;
                }
                // Writes are queued rather than done at once, so a bad value further down leaves
                // every object untouched.
                writes.Add(() =>
                {
                    if (row.Member is FieldInfo f) f.SetValue(row.Owner, value);
                    else if (row.Member is PropertyInfo p) p.SetValue(row.Owner, value, null);
                    else ((IDictionary)row.Owner)[row.Key] = value;
                    // Recording the written text makes a later Apply treat this row as unchanged.
                    row.Text = text;
                });
            }
            writes.ForEach(w => w());
            return true;
        }

        /// <summary>Value shown for a row name, for callers that read one setting back.</summary>
        public string GetText(string name)
        {
            // Compares the Name column exactly; the first matching row wins, and null means there
            // is no such row.
            foreach (DataGridViewRow gr in Rows)
                if (Equals(gr.Cells[0].Value, name)) return Convert.ToString(gr.Cells[1].Value);
            return null;
        }

        public void SetText(string name, string text)
        {
            // Sets every row with that name. Row.Text is left alone, so Apply writes the new text
            // if it differs.
            foreach (DataGridViewRow gr in Rows)
                if (Equals(gr.Cells[0].Value, name)) gr.Cells[1].Value = text;
        }
    }

    /// <summary>
    /// Base of the pre-processor dialogs: a grid of the objects the dialog edits, OK and Cancel.
    /// OK writes the grid into the objects and then runs OnApply (the dialog's own work); Cancel
    /// leaves everything as it was.
    /// </summary>
    public class PreEditDlg : AbstractDialog
    {
        /// <summary>
        /// Subclasses fill this grid in their constructors.
        /// </summary>
        protected readonly ObjectEditGrid Grid = new ObjectEditGrid();
        protected readonly System.Windows.Forms.Panel TopPanel = new System.Windows.Forms.Panel();
        protected readonly Button BtnOK = new Button();
        protected readonly Button BtnCancel = new Button();

        public PreEditDlg()
        {
            Name = GetType().Name;
            // The caption is the class name without a trailing "Dlg"; for example, PrintDlg shows
            // "Print".
            Text = Name.EndsWith("Dlg") ? Name.Substring(0, Name.Length - 3) : Name;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 440);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            System.Windows.Forms.Panel bottom = new System.Windows.Forms.Panel { Dock = DockStyle.Bottom, Height = 36, Width = ClientSize.Width };
            BtnOK.Text = "OK";
            BtnCancel.Text = "Cancel";
            // Cancel closes through DialogResult alone, so nothing in the grid is written. OK has
            // no DialogResult and closes only through OnOK.
            BtnCancel.DialogResult = DialogResult.Cancel;
            BtnOK.SetBounds(ClientSize.Width - 170, 6, 75, 24);
            BtnCancel.SetBounds(ClientSize.Width - 88, 6, 75, 24);
            BtnOK.Anchor = BtnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnOK.Click += (s, e) => OnOK();
            bottom.Controls.Add(BtnOK);
            bottom.Controls.Add(BtnCancel);
            TopPanel.Dock = DockStyle.Top;
            TopPanel.Height = 0;
            // Grid is added first so that its Fill dock takes the space the top and bottom panels
            // leave.
            Controls.Add(Grid);
            Controls.Add(TopPanel);
            Controls.Add(bottom);
            AcceptButton = BtnOK;
            CancelButton = BtnCancel;
        }

        /// <summary>Adds a labelled input above the grid.</summary>
        protected T AddTopControl<T>(string label, T ctrl) where T : Control
        {
            // Each call stacks a row below the previous one. From height 0, the first control sits
            // at y 6 and the panel grows to 34; the second sits at y 40 and the panel grows to 68.
            int y = TopPanel.Height + 6;
            TopPanel.Controls.Add(new Label { Text = label, Left = 8, Top = y + 3, Width = 160 });
            ctrl.SetBounds(172, y, 320, 22);
            TopPanel.Controls.Add(ctrl);
            TopPanel.Height = y + 28;
            return ctrl;
        }

        /// <summary>
        /// Runs after the grid is written; returning false keeps the dialog open.
        /// </summary>
        protected virtual bool OnApply() { return true; }

        protected void OnOK()
        {
            // The grid is applied first, so OnApply sees the edited objects. A failed parse or a
            // false OnApply leaves the dialog open.
            if (!Grid.Apply() || !OnApply()) return;
            DialogResult = DialogResult.OK;
            // Setting DialogResult closes a modal dialog; a modeless one is closed here.
            if (!Modal) Close();
        }

        /// <summary>Tells the open views and panels that the drawing data changed.</summary>
        protected static void NotifyViews(D_UIUPDATE what, string message, object data)
        {
            // Sent with no sender.
            UpdateMDManager.INSTANCE.NotifyUpdateMD(null, new UpdateMDManager.UpdateMDEventArgs(what, message, data));
        }
    }
}
