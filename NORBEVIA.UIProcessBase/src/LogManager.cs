/*
 * Records user interface activity as timestamped text lines. A single lazily created instance
 * attaches logging handlers to a command manager, to forms and to every control nested inside
 * them. Each handler collects a control's name path and values such as text, checked state, cell
 * position or mouse coordinates, and passes them to WriteRecord. WriteRecord appends one line per
 * event to an in-memory buffer and copies it to the log dialog while that dialog is visible.
 * SaveRecord writes the buffer to a file, Clear empties it, and a stack tracks which
 * AbstractDialog forms are open between their logged load and close. SetControlEvent only hooks
 * controls that already exist when it is called, so it must run after a form's controls are
 * created.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using System.Reflection;
using System.ComponentModel;

using NORBEVIA.UIProcess.Base.Log;
using NORBEVIA.UIProcess.Base.Control;

using Janus.Windows.EditControls;

// For the External UI Control Access
using Janus.Windows.UI.CommandBars;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using System.IO;
using Syncfusion.Windows.Forms.Tools;
using Janus.Windows.UI.Tab;
using Janus.Windows.UI.Dock;
using AxVDrawLib5;

namespace NORBEVIA.UIProcess.Base
{
    // Singleton
    public class LogManager
    {
        /// <summary>
        /// Shared instance returned by Instance. It is created on first read.
        /// </summary>
        private static LogManager _instance = null;

        /// <summary>
        /// Gates SetControlEvent, WriteRecord and SaveRecord. When it is false they do nothing, and
        /// SaveRecord returns false.
        /// </summary>
        private bool _isOn = true;

        private bool _isRunPlayer;
        private bool _isMsgBoxOn;
        private bool _isFileDlgOn;

        /// <summary>
        /// SetControlEvent(Form) pushes AbstractDialog forms onto this stack and form_FormClosed
        /// pops it. The pop removes the top entry whichever dialog closed, so the count tells how
        /// many logged dialogs are open.
        /// </summary>
        private Stack<Form> _cntActiveDlg;

        /// <summary>
        /// Whole log text. WriteRecord puts a newline before each record, so the text starts with
        /// "\n" and has no trailing newline.
        /// </summary>
        private StringBuilder _stringBuilder;
        /// <summary>
        /// Scratch list that each SetControlEvent call rebuilds. It holds every descendant in
        /// depth-first order, with parents before their children.
        /// </summary>
        private List<System.Windows.Forms.Control> _controlList;

        /// <summary>
        /// Live viewer. WriteRecord only pushes lines to it while it is visible, and ShowLogDialog
        /// replaces it with a new dialog seeded from the buffer.
        /// </summary>
        private LogDialog _logDlg;
        private LogPlayDialog _logPlayDlg;

        public LogFile LogFile { get { return _logFile; } }
        private LogFile _logFile;

        public LogPlayDialog LogPlayDlg { get { return _logPlayDlg; } set { _logPlayDlg = value; } }
        public bool IsFileDlgOn { get { return _isFileDlgOn; } set { _isFileDlgOn = value; } }
        public bool IsMsgBoxOn { get { return _isMsgBoxOn; } set { _isMsgBoxOn = value; } }
        public bool IsRunPlayer { get { return _isRunPlayer; } }
        public Stack<Form> CntActiveDlg { get { return _cntActiveDlg; } set { _cntActiveDlg = value; } }

        /// <summary>
        /// Returns the same instance after the first read. The constructor is public, so separately
        /// constructed managers keep their own buffers, dialog stacks and dialogs.
        /// </summary>
        public static LogManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LogManager();
                }
                return _instance;
            }
        }

        public bool IsOn { get { return _isOn; } }

        /// <summary>
        /// Creates an empty buffer, an empty dialog stack, a hidden log dialog and a LogFile.
        /// _controlList stays null until SetControlEvent runs.
        /// </summary>
        public LogManager()
        {
            _stringBuilder = new StringBuilder();

            _cntActiveDlg = new Stack<Form>();

            _logDlg = new LogDialog();

            _logFile = new LogFile();
        }

        /// <summary>
        /// Each call adds another handler, so calling it twice on one manager logs every command
        /// click twice.
        /// </summary>
        public void SetUICommandManager(UICommandManager cmd)
        {
            cmd.CommandClick += new CommandEventHandler(cmd_CommandClick);
        }

        private void cmd_CommandClick(object sender, CommandEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            // Produces a record such as "<ticks>__UICommandManager__CommandClick__<key>", where
            // key is the clicked command's Key.
            WriteRecord("UICommandManager", "CommandClick", e.Command.Key);
        }

        /// <summary>
        /// Hooks only the descendants of ctrl, not ctrl itself. Type tests run in order and the
        /// first match ends the iteration through continue. Calling this twice on the same control
        /// attaches every handler twice, which duplicates records.
        /// </summary>
        public void SetControlEvent(System.Windows.Forms.Control ctrl)
        {
            if (_isOn == false)
            {
                return;
            }

            System.Windows.Forms.Control.ControlCollection cc = ctrl.Controls;

            // A new list replaces the one from the previous call, so only the controls under this
            // ctrl are processed.
            _controlList = new List<System.Windows.Forms.Control>();

            foreach (System.Windows.Forms.Control c in cc)
            {
                AddControl2List(c);
            }

            foreach (System.Windows.Forms.Control c in _controlList)
            {
                if (c is Button)
                {
                    Button button = c as Button;

                    // Hard coding
                    // Call an explicit getter method
                    MethodInfo getevents = button.GetType().GetMethod(
                      "get_Events", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Call the getter method
                    EventHandlerList events = getevents.Invoke(button, new object[] { })
                      as System.ComponentModel.EventHandlerList;

                    // GetField with Static and NonPublic does not return statics declared on a
                    // base type. For a subclass of Button, the loop therefore climbs BaseType
                    // until it reaches the type that declares EventClick.
                    Type type = button.GetType();


                    FieldInfo showThisField;

                    while (true)
                    {
                        showThisField = type.GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
                        if (showThisField == null)
                        {
                            type = type.BaseType;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The static field holds the key under which Click handlers are stored in the
                    // component's EventHandlerList. events[key] returns the combined delegate of
                    // the handlers already attached.
                    object showThisKey = showThisField.GetValue(button);
                    Delegate pd = events[showThisKey];

                    //!!! Very important code
                    // Since the Event will be invoked by the InOrder way
                    // in order that the below event will be invoked first
                    events.RemoveHandler(showThisKey, pd);
                    // The existing handlers are removed, button_Click is added, and then the old
                    // handlers are re-added. This puts the log line before anything the
                    // application's handlers write, such as the Load record of a dialog the click
                    // opens.
                    events.AddHandler(showThisKey, new EventHandler(button_Click));
                    events.AddHandler(showThisKey, pd);

                    continue;
                }

                if (c is TextBox)
                {
                    TextBox textbox = c as TextBox;

                    // An exception
                    if (textbox.Name != "textBoxCommandLine")
                    {
                        // Logs the final text once, when focus leaves, rather than on every
                        // keystroke. The box named textBoxCommandLine is left unhooked.
                        textbox.Leave += new EventHandler(textBox_Leave);
                    }

                    continue;
                }

                if (c is ComboBox)
                {
                    ComboBox comboBox = c as ComboBox;

                    // Editable DropDown combos log their typed text on Leave. All other styles log
                    // selection changes instead.
                    if (comboBox.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        comboBox.Leave += new EventHandler(comboBox_Leave);
                    }
                    else
                    {
                        comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                    }

                    continue;
                }

                if (c is RadioButton)
                {
                    RadioButton rb = c as RadioButton;

                    rb.CheckedChanged += new EventHandler(radioButton_CheckedChanged);

                    continue;
                }

                if (c is CheckBox)
                {
                    CheckBox cb = c as CheckBox;

                    cb.CheckedChanged += new EventHandler(chBox_CheckedChanged);

                    continue;
                }

                // Grid controls that are not SimpleGrid get no handlers.
                if (c is GridControl)
                {
                    if (c is SimpleGrid == false)
                    {
                        continue;
                    }

                    SimpleGrid grid = c as SimpleGrid;

                    // The check-box click is recorded on its own, and edits are recorded when a
                    // dropdown closes or editing completes. Leave records the final selection.
                    grid.CheckBoxClick += new GridCellClickEventHandler(simpleGrid_CheckBoxClick);

                    grid.Leave += new EventHandler(simpleGrid_Leave);
                    grid.CurrentCellCloseDropDown += new PopupClosedEventHandler(simpleGrid_CurrentCellCloseDropDown);
                    grid.CurrentCellEditingComplete += new EventHandler(simpleGrid_CurrentCellEditingComplete);

                    continue;
                }

                if (c is TreeViewAdv)
                {
                    TreeViewAdv tree = c as TreeViewAdv;

                    // Records user-driven check changes and double-clicks on the selected nodes.
                    tree.AfterInteractiveChecks += new TreeNodeAdvEventHandler(tree_AfterInteractiveChecks);
                    tree.MouseDoubleClick += new MouseEventHandler(tree_MouseDoubleClick);

                    continue;
                }

                if (c is UIButton)
                {
                    UIButton uiBtn = c as UIButton;

                    // Hard coding



                    MethodInfo getevents = uiBtn.GetType().GetMethod(
      "get_Events", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Call the getter method
                    EventHandlerList events = getevents.Invoke(uiBtn, new object[] { })
                      as System.ComponentModel.EventHandlerList;

                    // Same base-type search as for Button: find the type that declares the static
                    // EventClick key.
                    Type type = uiBtn.GetType();

                    FieldInfo showThisField;
                    while (true)
                    {
                        showThisField = type.GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
                        if (showThisField == null)
                        {
                            type = type.BaseType;
                        }
                        else
                        {
                            break;
                        }
                    }


                    object showThisKey = showThisField.GetValue(uiBtn);
                    Delegate pd = events[showThisKey];


                    //!!! Very important code
                    // Since the Event will be invoked by the InOrder way
                    // in order that the below event will be invoked first
                    events.RemoveHandler(showThisKey, pd);
                    // Same reordering as for Button, so the UIButton record is written before the
                    // existing Click handlers run.
                    events.AddHandler(showThisKey, new EventHandler(uiBtn_Click));
                    events.AddHandler(showThisKey, pd);


                    continue;
                }

                if (c is UITab)
                {
                    UITab uiTab = c as UITab;

                    // Logs the new tab index each time the selection changes.
                    uiTab.SelectedTabChanged += new TabEventHandler(uiTab_SelectedTabChanged);

                    continue;
                }

                if (c is AxVDraw)
                {
                    AxVDraw axvDraw = c as AxVDraw;

                    // Logs mouse-down positions together with view state, plus double-clicks.
                    axvDraw.MouseDownEvent += new _DVdrawEvents_MouseDownEventHandler(axvdraw_MouseDownEvent);

                    axvDraw.DblClick += new EventHandler(axvdraw_DblClick);

                    continue;
                }
            }
        }



        /// <summary>
        /// Same control hooking as the Control overload, but it also handles the form itself. For
        /// an AbstractDialog the Load record is written when this method is called, not on the
        /// form's Load event, and the dialog is pushed so the count of open dialogs rises.
        /// </summary>
        public void SetControlEvent(Form form)
        {
            if (_isOn == false)
            {
                return;
            }

            if (form is AbstractDialog)
            {
                _cntActiveDlg.Push(form);

                WriteRecord("Form", "Load", form.Name, form.Text);

                form.FormClosed += new FormClosedEventHandler(form_FormClosed);
            }

            // Only forms whose Name contains "MainForm" have title changes logged, and
            // form_TextChanged parses those titles.
            if (form.Name.Contains("MainForm"))
            {
                form.TextChanged += new EventHandler(form_TextChanged);
            }

            System.Windows.Forms.Control.ControlCollection cc = form.Controls;

            // Rebuilt from the form's children, so the form itself is not in the list; it was
            // handled above.
            _controlList = new List<System.Windows.Forms.Control>();

            foreach (System.Windows.Forms.Control c in cc)
            {
                AddControl2List(c);
            }

            foreach (System.Windows.Forms.Control c in _controlList)
            {
                if (c is Button)
                {
                    Button button = c as Button;

                    // Hard coding
                    // Call an explicit getter method
                    MethodInfo getevents = button.GetType().GetMethod(
                      "get_Events", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Call the getter method
                    EventHandlerList events = getevents.Invoke(button, new object[] { })
                      as System.ComponentModel.EventHandlerList;

                    // Same search as in the Control overload, from the runtime type up to the type
                    // that declares EventClick.
                    Type type = button.GetType();

                    FieldInfo showThisField;

                    while (true)
                    {
                        showThisField = type.GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
                        if (showThisField == null)
                        {
                            type = type.BaseType;
                        }
                        else
                        {
                            break;
                        }
                    }

                    object showThisKey = showThisField.GetValue(button);
                    Delegate pd = events[showThisKey];


                    //!!! Very important code
                    // Since the Event will be invoked by the InOrder way
                    // in order that the below event will be invoked first
                    events.RemoveHandler(showThisKey, pd);
                    // Puts button_Click ahead of the existing Click handlers so the record
                    // precedes whatever they log.
                    events.AddHandler(showThisKey, new EventHandler(button_Click));
                    events.AddHandler(showThisKey, pd);

                    continue;
                }

                if (c is TextBox)
                {
                    TextBox textbox = c as TextBox;

                    // An exception
                    if (textbox.Name != "textBoxCommandLine")
                    {
                        // Skips textBoxCommandLine, matching the Control overload.
                        textbox.Leave += new EventHandler(textBox_Leave);
                    }

                    continue;
                }

                if (c is ComboBox)
                {
                    ComboBox comboBox = c as ComboBox;

                    // Editable DropDown combos log on Leave; the other styles log on selection
                    // change.
                    if (comboBox.DropDownStyle == ComboBoxStyle.DropDown)
                    {
                        comboBox.Leave += new EventHandler(comboBox_Leave);
                    }
                    else
                    {
                        comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                    }

                    continue;
                }

                if (c is RadioButton)
                {
                    RadioButton rb = c as RadioButton;

                    rb.CheckedChanged += new EventHandler(radioButton_CheckedChanged);

                    continue;
                }

                if (c is CheckBox)
                {
                    CheckBox cb = c as CheckBox;

                    cb.CheckedChanged += new EventHandler(chBox_CheckedChanged);

                    continue;
                }

                if (c is GridControl)
                {
                    if (c is SimpleGrid == false)
                    {
                        continue;
                    }

                    SimpleGrid grid = c as SimpleGrid;

                    // Each SimpleGrid gets the same four handlers as in the Control overload.
                    grid.CheckBoxClick += new GridCellClickEventHandler(simpleGrid_CheckBoxClick);

                    grid.Leave += new EventHandler(simpleGrid_Leave);
                    grid.CurrentCellCloseDropDown += new PopupClosedEventHandler(simpleGrid_CurrentCellCloseDropDown);
                    grid.CurrentCellEditingComplete += new EventHandler(simpleGrid_CurrentCellEditingComplete);

                    continue;
                }

                if (c is TreeViewAdv)
                {
                    TreeViewAdv tree = c as TreeViewAdv;

                    tree.AfterInteractiveChecks += new TreeNodeAdvEventHandler(tree_AfterInteractiveChecks);
                    tree.MouseDoubleClick += new MouseEventHandler(tree_MouseDoubleClick);

                    continue;
                }

                if (c is UIButton)
                {
                    UIButton uiBtn = c as UIButton;

                    // Hard coding


                    MethodInfo getevents = uiBtn.GetType().GetMethod(
      "get_Events", BindingFlags.NonPublic | BindingFlags.Instance);

                    // Call the getter method
                    EventHandlerList events = getevents.Invoke(uiBtn, new object[] { })
                      as System.ComponentModel.EventHandlerList;

                    // Climbs base types until EventClick is found, as above.
                    Type type = uiBtn.GetType();

                    FieldInfo showThisField;
                    while (true)
                    {
                        showThisField = type.GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static);
                        if (showThisField == null)
                        {
                            type = type.BaseType;
                        }
                        else
                        {
                            break;
                        }
                    }


                    object showThisKey = showThisField.GetValue(uiBtn);
                    Delegate pd = events[showThisKey];


                    //!!! Very important code
                    // Since the Event will be invoked by the InOrder way
                    // in order that the below event will be invoked first
                    events.RemoveHandler(showThisKey, pd);
                    // Reorders the handlers so uiBtn_Click runs first.
                    events.AddHandler(showThisKey, new EventHandler(uiBtn_Click));
                    events.AddHandler(showThisKey, pd);


                    continue;
                }

                if (c is UITab)
                {
                    UITab uiTab = c as UITab;

                    uiTab.SelectedTabChanged += new TabEventHandler(uiTab_SelectedTabChanged);

                    continue;
                }

                if (c is AxVDraw)
                {
                    AxVDraw axvDraw = c as AxVDraw;

                    // Mouse-down and double-click events are logged for these controls, as in the
                    // Control overload.
                    axvDraw.MouseDownEvent += new _DVdrawEvents_MouseDownEventHandler(axvdraw_MouseDownEvent);
                    axvDraw.DblClick += new EventHandler(axvdraw_DblClick);

                    continue;
                }
            }
        }

        private void axvdraw_MouseDownEvent(object sender, _DVdrawEvents_MouseDownEvent e)
        {
            if (sender == null || e == null || e.button == 4)
            {
                return;
            }

            AxVDraw axvdraw = sender as AxVDraw;
            // Finds the containing form so its name and caption can go into the record. When the
            // control is on no form, nothing is written.
            Form form = axvdraw.FindForm();

            // this is for element creation process
            if (form == null)
            {
                return;
            }

            // Unlike other handlers, this path is only the control's name and its form's name. The
            // mouse values are stored together with the active document's view size and origin at
            // the moment of the click.
            WriteRecord("AxVDraw",
                "MouseDownEvent",
                axvdraw.Name + "<=" + form.Name,
                form.Text,
                e.button,
                e.x,
                e.y,
                e.shift,
                axvdraw.ActiveDocument.ViewSize,
                axvdraw.ActiveDocument.OriginX,
                axvdraw.ActiveDocument.OriginY);
        }

        private void axvdraw_DblClick(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            AxVDraw axvDraw = sender as AxVDraw;

            // The double-click record carries only the control path.
            WriteRecord("AxVDraw", "DblClick", GetControlPath(axvDraw));
        }

        /// <summary>
        /// Only the text is reset. The dialog stack and all attached handlers stay in place.
        /// </summary>
        public void Clear()
        {
            _stringBuilder = new StringBuilder();

            if (_logDlg != null)
            {
                _logDlg.Clear();
            }
        }

        /// <summary>
        /// Ticks come first, then each argument after "__". For example, WriteRecord("Button",
        /// "Click", "OK") appends "\n&lt;ticks&gt;__Button__Click__OK". A null argument becomes
        /// "null", a Control becomes its GetControlPath string, and anything else uses ToString.
        /// </summary>
        public void WriteRecord(params Object[] args)
        {
            if (_isOn == false)
            {
                return;
            }

            // DateTime.Now.Ticks counts 100-nanosecond intervals in local time, so records from
            // one session can be ordered and spaced by subtracting ticks.
            string strLine = System.DateTime.Now.Ticks.ToString();

            for (int i = 0; i < args.Length; i++)
            {
                string str = String.Empty;

                if (args[i] == null)
                {
                    str = "null";
                }
                else if (args[i] is System.Windows.Forms.Control)
                {
                    System.Windows.Forms.Control ctrl = args[i] as System.Windows.Forms.Control;
                    str = GetControlPath(ctrl);
                }
                else
                {
                    str = args[i].ToString();
                }

                strLine += "__" + str;
            }

            _stringBuilder.Append("\n" + strLine);

            // Lines written while the dialog is hidden are not lost: ShowLogDialog later seeds a
            // new dialog with the whole buffer.
            if (_logDlg.Visible == true)
            {
                _logDlg.AddLog(strLine);
            }
        }

        /// <summary>
        /// Builds "name&lt;=parent&lt;=grandparent…". For example, txtName in panel1 on Form1 gives
        /// "txtName&lt;=panel1&lt;=Form1". The climb stops after appending the top-level control, a
        /// container named PlanModelView or CadDrawingViewEx (its name is included), or when Parent
        /// is null. A control that is itself top-level, or is named PlanModelView or
        /// CadDrawingViewEx, yields just its own name.
        /// </summary>
        private string GetControlPath(System.Windows.Forms.Control control)
        {
            string path = control.Name;

            System.Windows.Forms.Control cnt = control;

            // Each parent's name is appended before the loop condition is tested again, which is
            // why the stopping container's name ends up in the path.
            while (cnt.Equals(control.TopLevelControl) == false && cnt.Name.Equals("PlanModelView") == false
                && cnt.Name.Equals("CadDrawingViewEx") == false)
            {
                cnt = cnt.Parent;

                if (cnt == null)
                {
                    break;
                }

                path += "<=" + cnt.Name;
            }


            return path;
        }

        public void ShowLogDialog()
        {
            // If the current dialog is visible, nothing happens. Otherwise a fresh dialog receives
            // the full buffer, and later WriteRecord calls feed it while it stays visible.
            if (_logDlg.Visible == false)
            {
                _logDlg = new LogDialog();
                _logDlg.Log = _stringBuilder.ToString();
                _logDlg.Show();
            }
        }

        /// <summary>
        /// Recursive pre-order walk: a control is added before its children, and the recursion goes
        /// as deep as the nesting.
        /// </summary>
        private void AddControl2List(System.Windows.Forms.Control control)
        {
            _controlList.Add(control);

            foreach (System.Windows.Forms.Control c in control.Controls)
            {
                AddControl2List(c);
            }
        }

        /// <summary>
        /// Records the value of the current cell after a dropdown closes. Any exception while
        /// reading the cell, such as a missing current cell, results in a "Failed" record instead
        /// of propagating out of the grid event.
        /// </summary>
        private void simpleGrid_CurrentCellCloseDropDown(object sender, PopupClosedEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            try
            {
                SimpleGrid grid = sender as SimpleGrid;
                GridStyleInfo style = grid[grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex];

                // Selections.Ranges is formatted through its ToString. The row, column and cell
                // value come from the current cell.
                WriteRecord("SimpleGrid", "CurrentCellCloseDropDown",
                    GetControlPath(grid), grid.Selections.Ranges,
                    grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex, style.CellValue);
            }
            catch
            {
                WriteRecord("SimpleGrid", "CurrentCellCloseDropDown", "Failed");
            }
        }

        /// <summary>
        /// Same record layout as the dropdown handler, written once editing of the current cell
        /// completes. Failures are recorded as "Failed".
        /// </summary>
        private void simpleGrid_CurrentCellEditingComplete(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            try
            {
                SimpleGrid grid = sender as SimpleGrid;
                GridStyleInfo style = grid[grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex];


                WriteRecord("SimpleGrid", "CurrentCellEditingComplete", GetControlPath(grid),
                    grid.Selections.Ranges, grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex, style.CellValue);
            }
            catch
            {
                WriteRecord("SimpleGrid", "CurrentCellEditingComplete", "Failed");
            }
        }

        private void simpleGrid_CurrentCellChanged(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }
        }

        /// <summary>
        /// Leave has no try block. The null checks guard the properties it reads, and no cell value
        /// is recorded.
        /// </summary>
        private void simpleGrid_Leave(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            SimpleGrid grid = sender as SimpleGrid;

            if (grid == null || grid.Selections == null || grid.CurrentCell == null)
            {
                return;
            }

            WriteRecord("SimpleGrid", "Leave", GetControlPath(grid),
                    grid.Selections.Ranges, grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex);
        }

        private void simpleGrid_CurrentCellAcceptedChanges(object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            try
            {
                SimpleGrid grid = sender as SimpleGrid;
                GridStyleInfo style = grid[grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex];

                WriteRecord("SimpleGrid", "CurrentCellAcceptedChanges",
                    GetControlPath(grid), grid.Selections.Ranges,
                    grid.CurrentCell.RowIndex, grid.CurrentCell.ColIndex, style.CellValue);
            }
            catch
            {
                WriteRecord("SimpleGrid", "CurrentCellAcceptedChanges", "Failed");
            }
        }

        /// <summary>
        /// Reads the clicked cell from the event's row and column rather than from the current
        /// cell.
        /// </summary>
        private void simpleGrid_CheckBoxClick(object sender,
            GridCellClickEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            try
            {
                SimpleGrid grid = sender as SimpleGrid;
                GridStyleInfo style = grid[e.RowIndex, e.ColIndex];

                WriteRecord("SimpleGrid", "CheckBoxClick", GetControlPath(grid), grid.Selections.Ranges,
                    e.RowIndex, e.ColIndex, style.CellValue);
            }
            catch
            {
                WriteRecord("SimpleGrid", "CheckBoxClick", "Failed");
            }
        }

        /// <summary>
        /// Records the typed text of an editable combo once focus leaves it.
        /// </summary>
        private void comboBox_Leave(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            ComboBox comboBox = sender as ComboBox;

            WriteRecord("ComboBox", "Leave", GetControlPath(comboBox), comboBox.Text);
        }

        /// <summary>
        /// Joins the FullPath of all selected nodes with "__". For example, nodes "A/B" and "C"
        /// build "__A/B__C", and Remove(0, 2) drops the leading separator to give "A/B__C". An
        /// empty selection returns early, which keeps Remove from running on an empty string.
        /// </summary>
        private void tree_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            TreeViewAdv tree = sender as TreeViewAdv;

            if (tree.SelectedNodes == null || tree.SelectedNodes.Count == 0)
            {
                return;
            }

            string path = String.Empty;

            foreach (TreeNodeAdv tn in tree.SelectedNodes)
            {
                path += "__" + tn.FullPath;
            }

            path = path.Remove(0, 2);

            WriteRecord("TreeViewAdv", "MouseDoubleClick", GetControlPath(tree), path);
        }

        private void uiTab_SelectedTabChanged(object sender, TabEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            UITab uiTab = sender as UITab;

            // Records the new index, not the tab's text.
            WriteRecord("UITab", "SelectedTabChanged", GetControlPath(uiTab), uiTab.SelectedIndex);
        }

        private void uiBtn_Click(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            UIButton uiBtn = sender as UIButton;

            WriteRecord("UIButton", "Click", GetControlPath(uiBtn), uiBtn.Text);
        }

        /// <summary>
        /// Only changes made while the box has focus are recorded, so programmatic changes to an
        /// unfocused box are skipped.
        /// </summary>
        private void chBox_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            CheckBox cb = sender as CheckBox;

            if (cb.Focused == false)
            {
                return;
            }

            WriteRecord("CheckBox", "CheckedChanged", GetControlPath(cb), cb.Text, cb.Checked);
        }

        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            // Clicking rb2 in a group also raises CheckedChanged on rb1 as it clears. Only rb2 has
            // focus, so only one record, "rb2 … True", is written.
            RadioButton rb = sender as RadioButton;

            if (rb.Focused == false)
            {
                return;
            }

            WriteRecord("RadioButton", "CheckedChanged", GetControlPath(rb), rb.Text, rb.Checked);
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            // The focus test drops selection changes made by code. SelectedItem is formatted
            // through ToString, or "null" when nothing is selected.
            ComboBox comboBox = sender as ComboBox;

            if (comboBox.Focused == false)
            {
                return;
            }

            WriteRecord("ComboBox", "SelectedIndexChanged", GetControlPath(comboBox), comboBox.SelectedItem);
        }

        private void tree_AfterInteractiveChecks(object sender, TreeNodeAdvEventArgs e)
        {
            if (sender == null || e == null || e.Node == null)
            {
                return;
            }

            TreeViewAdv tree = sender as TreeViewAdv;

            // Records the node's full path and its new checked state.
            WriteRecord("TreeViewAdv", "AfterInteractiveChecks", GetControlPath(tree), e.Node.FullPath, e.Node.Checked);
        }

        private void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            Form form = sender as Form;

            // Logs the close before popping, so the record is written even when the stack is
            // already empty.
            WriteRecord("Form", "FormClosed", form.Name, form.Text);

            if (form is AbstractDialog && _cntActiveDlg.Count != 0)
            {
                _cntActiveDlg.Pop();
            }
        }

        private void textBox_Leave(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            TextBox textBox = sender as TextBox;

            // Records the text as it stands when focus leaves.
            WriteRecord("TextBox", "Leave", GetControlPath(textBox), textBox.Text);
        }

        private void form_TextChanged(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            Form form = sender as Form;

            // Accepts only titles with exactly two bracketed parts. For example, "App [Plan1] -
            // [View2]" splits into "App ", "Plan1", " - ", "View2", "" (five parts), so Plan1 and
            // View2 are logged. Any other title shape is ignored.
            string[] data = form.Text.Split('[', ']');

            if (data.Length != 5)
            {
                return;
            }

            WriteRecord("Form", "TextChanged", form.Name, data[1], data[3]);
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (sender == null || e == null)
            {
                return;
            }

            Button button = sender as Button;

            // Records the control path and the button's caption.
            WriteRecord("Button", "Click", GetControlPath(button), button.Text);
        }

        /// <summary>
        /// Returns false when logging is off or when any exception is raised while writing, and
        /// true once the file is written.
        /// </summary>
        public bool SaveRecord(string fileName)
        {
            if (_isOn == false)
            {
                return false;
            }

            // Writing this record first makes "LogSaved" the last line in the saved file.
            WriteRecord("LogManager", "LogSaved");

            // File open
            try
            {
                // Append is false, so an existing file is overwritten. StreamWriter uses UTF-8 by
                // default, and the saved text starts with a newline.
                StreamWriter sw = new StreamWriter(fileName, false);

                // Write the Log data
                sw.Write(_stringBuilder.ToString());

                // Close the file
                sw.Close();
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
