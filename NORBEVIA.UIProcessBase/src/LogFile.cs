/*
 * Writes debug text to a log file in the application's startup directory, but only while
 * IsOutPutLogFile is true. The constructor builds the path and deletes any existing file, so each
 * new instance starts from an empty log. Write and WriteLine each open the file in append mode,
 * write one piece of text and close it, so the file is not held open between calls.
 */
using System.IO;
using System.Windows.Forms;

namespace NORBEVIA.UIProcess.Base
{
    public class LogFile
    {
        /// <summary>
        /// Defaults to false, so nothing is written until a caller sets IsOutPutLogFile to true.
        /// </summary>
        private bool _isOutPutLogFile;

        public bool IsOutPutLogFile
        {
            get { return _isOutPutLogFile; }
            set { _isOutPutLogFile = value; }
        }

        private string _logFilePath = string.Empty;

        /// <summary>
        /// Debug용 Log File Path
        /// </summary>
        public LogFile()
        {
            // log file path 지정
            _logFilePath = Application.StartupPath + "\\DShop_IT Log.txt";

            // log file 삭제
            if (File.Exists(_logFilePath))
            {
                File.Delete(_logFilePath);
            }
        }

        StreamWriter _sw;

        /// <summary>
        /// 문자열을 Write
        /// </summary>
        public void Write(string value)
        {
            if (_isOutPutLogFile)
            {
                // Opening with append set to true creates the file if the constructor deleted it,
                // and otherwise adds to its end.
                _sw = new StreamWriter(this._logFilePath, true);
                _sw.Write(value);
                _sw.Close();
                _sw.Dispose();
            }
        }

        /// <summary>
        /// 문자열을 WriteLine
        /// </summary>
        public void WriteLine(string value)
        {
            if (_isOutPutLogFile)
            {
                _sw = new StreamWriter(this._logFilePath, true);
                _sw.WriteLine(value);
                _sw.Close();
                _sw.Dispose();
            }
        }
    }
}
