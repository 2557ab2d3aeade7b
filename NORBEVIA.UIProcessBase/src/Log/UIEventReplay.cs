/*
 * Locates a control from a recorded path and repeats one recorded action on it. Find splits the
 * path on "<=" and searches depth-first, first in the active form and then in every open form. It
 * returns the first control whose Name equals the first segment and whose chain of parents matches
 * the remaining segments. Apply picks a branch by event name and either sets the matching property
 * or raises Click through reflection. It returns false when it applies nothing.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Janus.Windows.UI.Tab;

namespace NORBEVIA.UIProcess.Base.Log
{
    /// <summary>
    /// Finds a recorded control among the open forms and applies one recorded user action to it
    /// (click, selection, text, value, tab). Shared by the input log player and the UI log player.
    /// </summary>
    internal static class UIEventReplay
    {
        /// <summary>
        /// OnClick is protected on Control, so it is looked up once through reflection to raise
        /// Click on any control type.
        /// </summary>
        private static readonly MethodInfo OnClickMethod =
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>
        /// Finds a control by its path "name&lt;=parent&lt;=...&lt;=top" (or by its name alone),
        /// searching the open forms, the active one first.
        /// </summary>
        public static System.Windows.Forms.Control Find(string path)
        {
            // A null or empty path finds no control.
            if (string.IsNullOrEmpty(path))
                return null;
            // "textName<=panelTop<=MainForm" gives {"textName","panelTop","MainForm"}. A path
            // without "<=" is a bare name and matches the first control with that name.
            string[] names = path.Split(new string[] { "<=" }, StringSplitOptions.None);

            // When several open forms hold the same path, the active form wins. It is searched
            // again in the loop below, but by then it has already returned null.
            Form active = Form.ActiveForm;
            if (active != null)
            {
                System.Windows.Forms.Control found = Find(active, names);
                if (found != null)
                    return found;
            }
            foreach (Form form in Application.OpenForms)
            {
                System.Windows.Forms.Control found = Find(form, names);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// The root is checked before its children, and children are visited in Controls order, so
        /// the first match in that order is returned.
        /// </summary>
        private static System.Windows.Forms.Control Find(System.Windows.Forms.Control root, string[] names)
        {
            if (root.Name == names[0] && HasAncestors(root, names))
                return root;
            foreach (System.Windows.Forms.Control child in root.Controls)
            {
                System.Windows.Forms.Control found = Find(child, names);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Compares the parent with names[1], the grandparent with names[2] and so on. Ancestors
        /// above the last name are not checked, so the path need not reach the top form.
        /// </summary>
        private static bool HasAncestors(System.Windows.Forms.Control ctrl, string[] names)
        {
            System.Windows.Forms.Control parent = ctrl.Parent;
            for (int i = 1; i < names.Length; i++)
            {
                if (parent == null || parent.Name != names[i])
                    return false;
                parent = parent.Parent;
            }
            return true;
        }

        /// <summary>
        /// Applies an action; returns false when the control or the action is not one that can
        /// be replayed.
        /// </summary>
        public static bool Apply(System.Windows.Forms.Control ctrl, string action, string value)
        {
            // A disabled control is not driven, just as a user could not use it.
            if (ctrl == null || !ctrl.Enabled)
                return false;

            switch (action)
            {
                case "Click":
                    // The value is ignored, and OnClick runs the control's Click handlers with
                    // EventArgs.Empty.
                    OnClickMethod.Invoke(ctrl, new object[] { EventArgs.Empty });
                    return true;
                case "CheckedChanged":
                    bool isChecked;
                    // The value must parse as a bool ("True" or "False", in any case).
                    if (!bool.TryParse(value, out isChecked))
                        return false;
                    if (ctrl is CheckBox) ((CheckBox)ctrl).Checked = isChecked;
                    else if (ctrl is RadioButton) ((RadioButton)ctrl).Checked = isChecked;
                    else return false;
                    return true;
                case "SelectedIndexChanged":
                    ComboBox combo = ctrl as ComboBox;
                    if (combo == null)
                        return false;
                    int index;
                    // A number below the item count is taken as an index, and anything else as the
                    // exact item text. "2" with five items selects index 2. Text that matches no
                    // item gives -1 from FindStringExact, which clears the selection.
                    if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) && index < combo.Items.Count)
                        combo.SelectedIndex = index;
                    else
                        combo.SelectedIndex = combo.FindStringExact(value);
                    return true;
                case "SelectedTabChanged":
                    UITab tab = ctrl as UITab;
                    int tabIndex;
                    // The tab index is parsed with the current culture.
                    if (tab == null || !int.TryParse(value, out tabIndex))
                        return false;
                    tab.SelectedIndex = tabIndex;
                    return true;
                case "TextChanged":
                case "Leave":
                    // Both events are replayed by setting the whole text of a text box or combo
                    // box.
                    if (!(ctrl is TextBoxBase) && !(ctrl is ComboBox))
                        return false;
                    ctrl.Text = value;
                    return true;
                case "ValueChanged":
                    NumericUpDown num = ctrl as NumericUpDown;
                    decimal number;
                    // The number is parsed with the current culture. NumericUpDown.Value throws
                    // when the number lies outside Minimum..Maximum.
                    if (num == null || !decimal.TryParse(value, out number))
                        return false;
                    num.Value = number;
                    return true;
            }
            // Any event name not handled above is not replayed.
            return false;
        }
    }
}
