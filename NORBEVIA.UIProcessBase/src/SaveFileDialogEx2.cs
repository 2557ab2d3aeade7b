using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// SaveFileDialog counterpart of OpenFileDialogEx2: settings are kept and handed to the wrapped
    /// dialog on ShowDialog, and the choice is written to the input log.
    /// </summary>
    public class SaveFileDialogEx2
    {
        SaveFileDialog _dlg;
        string _filter;
        int _filterIndex;
        string _fileName;

        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        /// <summary>
        /// One-based index of the chosen filter, read back after ShowDialog.
        /// </summary>
        public int FilterIndex
        {
            get { return _filterIndex; }
            set { _filterIndex = value; }
        }
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public SaveFileDialogEx2()
        {
            _dlg = new SaveFileDialog();
            _filter = _dlg.Filter;
            _filterIndex = _dlg.FilterIndex;
            _fileName = _dlg.FileName;
        }

        public DialogResult ShowDialog()
        {
            _dlg.Filter = _filter;
            _dlg.FilterIndex = _filterIndex;
            _dlg.FileName = _fileName;

            LogManager.Instance.IsFileDlgOn = true;
            DialogResult result = _dlg.ShowDialog();
            _fileName = _dlg.FileName;
            _filterIndex = _dlg.FilterIndex;
            LogManager.Instance.WriteRecord("SaveDialogEx2", "ShowDialog", _fileName, result);
            LogManager.Instance.IsFileDlgOn = false;

            return result;
        }
    }
}
