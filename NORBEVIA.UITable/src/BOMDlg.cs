/*
 * Collects an output workbook path and a language flag, then builds the bill of material. Browse
 * fills the path box from a save dialog limited to .xlsx files. OK opens that browse first when
 * the path is empty, and closes the form with OK only when RunBOM succeeds, so a failed run leaves
 * the dialog open with the same path for another try.
 */
using System;
using System.Windows.Forms;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.UITable;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// Tools menu "Bill of material": asks for the workbook file and its language, then runs
    /// BOMOuter.RunBOM through the dialog manager's UI manager.
    /// </summary>
    public class BOMDlg : AbstractDialog
    {
        private TextBox textFile = new TextBox();
        private Button buttonBrowse = new Button();
        private CheckBox checkTW = new CheckBox();
        private Button buttonOk = new Button();
        private Button buttonCancel = new Button();

        public BOMDlg()
        {
            Name = "BOMDlg";
            Text = TC._K("BILL_OF_MATERIAL");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(420, 100);

            textFile.SetBounds(10, 12, 320, 22);
            buttonBrowse.SetBounds(336, 11, 74, 24);
            buttonBrowse.Text = "...";
            buttonBrowse.Click += new EventHandler(buttonBrowse_Click);
            checkTW.SetBounds(10, 42, 300, 22);
            // Its Checked state is passed as the second argument of RunBOM.
            checkTW.Text = "zh-TW";
            buttonOk.SetBounds(254, 68, 74, 24);
            buttonOk.Text = TC._K("OK");
            buttonOk.Click += new EventHandler(buttonOk_Click);
            buttonCancel.SetBounds(336, 68, 74, 24);
            buttonCancel.Text = TC._K("CANCEL");
            // Cancel closes the modal form through its DialogResult alone, while OK has none, so
            // its click handler decides when the form closes.
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { textFile, buttonBrowse, checkTW, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel (*.xlsx)|*.xlsx";
            // The current path seeds the dialog, so browsing again starts from it.
            dlg.FileName = textFile.Text;
            if (dlg.ShowDialog(this) == DialogResult.OK)
                textFile.Text = dlg.FileName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (textFile.Text.Length == 0)
            {
                // If the user cancels this browse, the text stays empty and the method returns
                // without running anything.
                buttonBrowse_Click(sender, e);
                if (textFile.Text.Length == 0)
                    return;
            }
            BOMOuter bom = new BOMOuter(_iDialogManager.Manager);
            // Only a true result sets the result and closes.
            if (bom.RunBOM(textFile.Text, checkTW.Checked))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
