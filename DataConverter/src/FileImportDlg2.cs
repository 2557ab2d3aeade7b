using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DataConverter;
using DBMS.AppDB.DataClass;
using NORBEVIA.Resource;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.UIProcess.Dialog
{
    /// <summary>
    /// File > Import > Neutral file (FileImportNeutralFile): picks the analysis program's
    /// neutral file (.mgn), opens it into the neutral pool (NeutralDataManager) and converts it
    /// into the model with the converter of its design code: ACI 318 codes go to NeutralData_ACI,
    /// the Eurocode/NTC codes to NeutralData_IT, any other code to the base NeutralData.
    /// </summary>
    public class FileImportDlg2 : AbstractDialog
    {
        private readonly TextBox _path = new TextBox();
        private readonly CheckBox _byMember = new CheckBox();
        private readonly CheckBox _alignTop = new CheckBox();

        /// <summary>Why the last Import failed (null after a successful one).</summary>
        public string ErrorMessage { get; private set; }

        public FileImportDlg2()
        {
            Name = "FileImportDlg2";
            Text = TC._K("NEUTRAL_FILE");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(420, 124);

            _path.SetBounds(12, 14, 312, 22);
            Button browse = new Button { Text = "..." };
            browse.SetBounds(332, 12, 76, 26);
            browse.Click += (s, e) => Browse();
            _byMember.Text = TC._K("By member");
            _byMember.Checked = true;
            _byMember.SetBounds(12, 46, 190, 22);
            _alignTop.Text = TC._K("Align beam top");
            _alignTop.SetBounds(210, 46, 198, 22);
            Button ok = new Button { Text = TC._K("OK") };
            ok.SetBounds(252, 86, 76, 26);
            ok.Click += (s, e) => OnOk();
            Button cancel = new Button { Text = TC._K("Cancel"), DialogResult = DialogResult.Cancel };
            cancel.SetBounds(332, 86, 76, 26);
            Controls.AddRange(new Control[] { _path, browse, _byMember, _alignTop, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Browse()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Neutral file (*.mgn)|*.mgn|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    _path.Text = dlg.FileName;
            }
        }

        private void OnOk()
        {
            IUIManager manager = Manager != null ? Manager.Manager : null;
            if (Import(manager, _path.Text, _byMember.Checked, _alignTop.Checked))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else if (ErrorMessage != null)
                MessageBoxEx.ShowError(ErrorMessage);
        }

        /// <summary>
        /// Opens the file (in the encoding its XML declaration names, UTF-8 without one) and
        /// converts it. A file the XML reader refuses leaves the model as it was; ErrorMessage
        /// then tells why. A refused conversion has reported its reason itself.
        /// </summary>
        public bool Import(IUIManager manager, string path, bool byMember, bool isAlignTopSection)
        {
            ErrorMessage = null;
            try
            {
                if (!NeutralDataManager.INSTANCE.Open(path, EncodingOf(path)))
                {
                    ErrorMessage = string.Format(TC._K("CannotOpenFile") + ": {0}", path);
                    return false;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = string.Format("{0}: {1}", path, e.InnerException != null ? e.Message + " " + e.InnerException.Message : e.Message);
                return false;
            }

            bool[] membOptions = new bool[5];
            bool[] selectOptions = { byMember, isAlignTopSection, false };
            bool[] possibleProducts = { true, manager == null || manager.IsPossibleUsingCadmodule, false, false };
            string code = NeutralData_IT.INSTANCE.GetDesignCode();
            switch (code)
            {
                case "ACI318-08":
                case "ACI318-11":
                    ParaManager.Instance.CurrentDesignCode = code == "ACI318-08"
                        ? DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_08 : DBMS.AppDB.DataClass.Settings.DesignCode.ACI_318_11;
                    return NeutralData_ACI.INSTANCE.DataConvert(manager, path, null, membOptions, selectOptions, new int[0], 0, possibleProducts);
                case "NTC2008":
                case "Eurocode2:04":
                    ParaManager.Instance.CurrentDesignCode = code == "NTC2008"
                        ? DBMS.AppDB.DataClass.Settings.DesignCode.NTC2008 : DBMS.AppDB.DataClass.Settings.DesignCode.Eurocode2_04;
                    return NeutralData_IT.INSTANCE.DataConvert(manager, path, null, membOptions, selectOptions, new int[0], 0, possibleProducts);
                default:
                    return NeutralData.INSTANCE.DataConvert(manager, path, null, membOptions, selectOptions, new int[0], 0, possibleProducts);
            }
        }

        /// <summary>The encoding named in the file's XML declaration, "utf-8" when it names none.</summary>
        private static string EncodingOf(string path)
        {
            string head;
            using (StreamReader reader = new StreamReader(path))
                head = reader.ReadLine() ?? "";
            Match m = Regex.Match(head, "encoding=[\"']([^\"']+)[\"']");
            return m.Success ? m.Groups[1].Value : "utf-8";
        }
    }
}
