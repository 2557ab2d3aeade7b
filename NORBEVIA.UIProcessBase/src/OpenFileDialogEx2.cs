using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    /// <summary>
    /// 표준 OpenFileDialog를 NORBEVIA 스타일에 맞게 변경한 Dialog 입니다.
    /// </summary>
    public class OpenFileDialogEx2
    {
        OpenFileDialog _dlg;
        string _filter;
        string _defaultExt;
        int _filterIndex;
        bool _restoreDirectory;
        string _fileName;
        string[] _fileNames;
        string _title;
        string _initialDirectory;
        bool _multiselect;

        /// <summary>
        /// Gets or sets the current file name filter string, which determines the choices that appear in the "Files of type" 
        /// or "Save as file type" box in the dialog box.
        /// </summary>
        public string Filter
        {
            get { return _filter; }
            set { _filter = value; }
        }
        /// <summary>
        /// Gets or sets the default file extension.
        /// </summary>
        public string DefaultExt
        {
            get { return _defaultExt; }
            set { _defaultExt = value; }
        }
        /// <summary>
        /// Gets or sets the index of the filter currently selected in the file dialog box.
        /// </summary>
        public int FilterIndex
        {
            get { return _filterIndex; }
            set { _filterIndex = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box restores the current directory before closing.
        /// </summary>
        public bool RestoreDirectory
        {
            get { return _restoreDirectory; }
            set { _restoreDirectory = value; }
        }
        /// <summary>
        /// Gets or sets a string containing the file name selected in the file dialog box.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        /// <summary>
        /// Gets the file names of all selected files in the dialog box.
        /// </summary>
        public string[] FileNames
        {
            get { return _fileNames; }
            set { _fileNames = value; }
        }
        /// <summary>
        /// Gets or sets the file dialog box title.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// Gets or sets the initial directory displayed by the file dialog box.
        /// </summary>
        public string InitialDirectory
        {
            get { return _initialDirectory; }
            set { _initialDirectory = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box allows multiple files to be selected.
        /// </summary>
        public bool Multiselect
        {
            get { return _multiselect; }
            set { _multiselect = value; }
        }

        /// <summary>
        /// Standard OpenFileDialog를 NORBEVIA 스타일에 맞게 변경한 Dialog 생성자입니다.
        /// </summary>
        public OpenFileDialogEx2()
        {
            // The wrapped dialog is created once and reused, so each ShowDialog call pushes the
            // cached settings onto the same instance.
            _dlg = new OpenFileDialog();

            // The cached fields start from the standard dialog's own defaults, so a caller that
            // sets nothing gets stock OpenFileDialog behaviour.
            _filter = _dlg.Filter;
            _defaultExt = _dlg.DefaultExt;
            _filterIndex = _dlg.FilterIndex;
            _restoreDirectory = _dlg.RestoreDirectory;
            _title = _dlg.Title;
            _initialDirectory = _dlg.InitialDirectory;
            _multiselect = _dlg.Multiselect;
        }

        /// <summary>
        /// Shows a common dialog box with a default owner.
        /// </summary>
        /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
        public DialogResult ShowDialog()
        {
            // Settings are copied onto the dialog only here, so property changes made after
            // construction take effect on the next ShowDialog call.
            _dlg.Filter = _filter;
            _dlg.DefaultExt = _defaultExt;
            _dlg.FilterIndex = _filterIndex;
            _dlg.RestoreDirectory = _restoreDirectory;
            _dlg.Title = _title;
            _dlg.InitialDirectory = _initialDirectory;
            _dlg.Multiselect = _multiselect;

            // IsFileDlgOn is raised before the modal call and lowered only after the record is
            // written, so it stays set for the whole time the dialog is open.
            LogManager.Instance.IsFileDlgOn = true;

            DialogResult result = _dlg.ShowDialog();

            // FileName and FileNames are read back whatever the result, so after Cancel they hold
            // whatever the dialog reports rather than the values set before the call.
            _fileName = _dlg.FileName;
            _fileNames = _dlg.FileNames;

            // Every selected path is followed by a bar, so "a.txt" and "b.txt" log as
            // "a.txt|b.txt|", and a single pick still ends with a trailing bar.
            string tmpFileNames = string.Empty;
            foreach (string tmpFileName in _dlg.FileNames)
            {
                tmpFileNames += tmpFileName + "|";
            }
            // The record carries the joined paths together with the DialogResult, so cancelled
            // attempts are logged as well.
            LogManager.Instance.WriteRecord("OpenDialogEx2", "ShowDialog", tmpFileNames, result);
            LogManager.Instance.IsFileDlgOn = false;

            return result;
        }
        
        /// <summary>
        /// Shows a common dialog box with a default owner.
        /// </summary>
        /// <param name="owner">Any object that implements System.Windows.Forms.IWin32Window that represents the top-level
        /// window that will own the modal dialog box.</param>
        /// <returns>One of the System.Windows.Forms.DialogResult values.</returns>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // This overload does the same steps as the ownerless one but passes the owner window
            // to the modal call.
            _dlg.Filter = _filter;
            _dlg.DefaultExt = _defaultExt;
            _dlg.FilterIndex = _filterIndex;
            _dlg.RestoreDirectory = _restoreDirectory;
            _dlg.Title = _title;
            _dlg.InitialDirectory = _initialDirectory;
            _dlg.Multiselect = _multiselect;

            LogManager.Instance.IsFileDlgOn = true;

            DialogResult result = _dlg.ShowDialog(owner);

            _fileName = _dlg.FileName;
            _fileNames = _dlg.FileNames;

            string tmpFileNames = string.Empty;
            foreach (string tmpFileName in _dlg.FileNames)
            {
                tmpFileNames += tmpFileName + "|";
            }
            LogManager.Instance.WriteRecord("OpenDialogEx2", "ShowDialog", tmpFileNames, result);
            LogManager.Instance.IsFileDlgOn = false;

            return result;
        }
    }
}
