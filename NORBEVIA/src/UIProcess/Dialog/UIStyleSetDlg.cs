/*
 * Shows nine checkboxes, all checked by default; on Ok it copies their states in a fixed order
 * into SetList and closes with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Dialog
{
    public partial class UIStyleSetDlg : Form
    {
        /// <summary>
        /// Index 0 is Load UI Style through index 8 Set MDI Tab; on a new dialog it stays empty
        /// until Ok is clicked.
        /// </summary>
        public List<bool> SetList = new List<bool>();

        public UIStyleSetDlg()
        {
            InitializeComponent();
            DialogResult = DialogResult.Cancel;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Clearing keeps exactly nine entries if Ok fires again; reordering the Add calls
            // below changes what each index means.
            SetList.Clear();
            SetList.Add(checkBoxLoadUIStyle.Checked);
            SetList.Add(checkBoxSetStatusBar.Checked);
            SetList.Add(checkBoxSetPanel.Checked);
            SetList.Add(checkBoxSetTreeViewPreMenu.Checked);
            SetList.Add(checkBoxSetTreeViewFloor.Checked);
            SetList.Add(checkBoxSetTreeViewDrawing.Checked);
            SetList.Add(checkBoxSetTreeViewUserDrawing.Checked);
            SetList.Add(checkBoxSetTreeViewSection.Checked);
            SetList.Add(checkBoxSetMdiTab.Checked);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void UIStyleSetDlg_Load(object sender, EventArgs e)
        {
            // Reset on each load; closing a modal dialog without Ok then reports Cancel.
            DialogResult = DialogResult.None;
        }
    }
}
