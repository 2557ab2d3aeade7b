namespace DBMS.AppDB.DataClass.Parameters {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    using DBMS.AppDB;
    
    /// <summary>
    /// Holds the view, font and colour option sets and saves them as one binary record: a version
    /// int, then the view flags, the fonts and the colours, in that order. Read and Write must keep
    /// that same order.
    /// </summary>
    public class DisplayOption {
        #region Nested Types

        // 화면 표시 옵션이 업데이트 될 때 생성되는 이벤트 핸들러
        public delegate void UpdateEventHandler(bool isUpdate);

        #endregion

        #region Fields

        /// <summary>
        /// Written at the head of every saved record. Load never replaces it, so it keeps this
        /// value whatever a loaded file carried.
        /// </summary>
        private int _version = D_VER.Operator(1, 0, 0, 0);

        private DisplayOptionView _view = new DisplayOptionView();
        private DisplayOptionFont _font = new DisplayOptionFont();
        private DisplayOptionColor _color = new DisplayOptionColor();

        private UpdateEventHandler _UpdateEvent;

        #endregion

        #region Events

        /// <summary>
        /// 화면 표시 옵션이 업데이트 될 때 발생하는 이벤트
        /// </summary>
        public event UpdateEventHandler Update {
            add {
                _UpdateEvent += value;
            }
            remove {
                _UpdateEvent -= value;
            }
        }

        #endregion

        /// <summary>
        /// 화면 표시를 결정하는 값들
        /// </summary>
        public DisplayOptionView View {
            get {
                return _view;
            }
            set {
                _view = value;
            }
        }

        /// <summary>
        /// 화면 표시될 폰트의 값들
        /// </summary>
        public DisplayOptionFont Font {
            get {
                return _font;
            }
            set {
                _font = value;
            }
        }

        /// <summary>
        /// 화면에 표시될 색상값들
        /// </summary>
        public DisplayOptionColor Color {
            get {
                return _color;
            }
            set {
                _color = value;
            }
        }

        /// <summary>
        /// DisplayOption 데이터를 파일로부터 읽어 들인다.
        /// </summary>
        /// <param name="myBinaryReader">Binary파일을 읽기 위한 BinaryReader 객체</param>
        /// <returns>읽어 들인 DisplayOption 객체</returns>
        public static DisplayOption Read(BinaryReader myBinaryReader) {
            // This value is passed to the font and colour readers. The view and colour readers
            // choose their layout from MGDFile.INST.FileHeader.FileVersion instead.
            int version = myBinaryReader.ReadInt32();

            DisplayOption tempDS3DOp = new DisplayOption();

            // View 읽기
            tempDS3DOp.View = DisplayOptionView.Read(myBinaryReader);

            // Font 읽기
            tempDS3DOp.Font = DisplayOptionFont.Read(myBinaryReader, version);

            // 색상 정보 읽기
            tempDS3DOp.Color = DisplayOptionColor.Read(myBinaryReader, version);

            return tempDS3DOp;

        }

        /// <summary>
        /// DisplayOption 데이터를 파일로 저장한다.
        /// </summary>
        /// <param name="myBinaryWriter">Binary파일을 쓰기 위한 BinaryWriter 객체</param>
        public void Write(BinaryWriter myBinaryWriter) {
            myBinaryWriter.Write(_version);

            _view.Write(myBinaryWriter);
            _font.Write(myBinaryWriter);
            _color.Write(myBinaryWriter);
        }

        /// <summary>
        /// 화면 표시 옵션값을 파일로 저장한다.
        /// </summary>
        /// <returns>저장 성공 여부</returns>
        public bool Save() {
            // Listeners are told after every save attempt, with false when it failed, so a handler
            // must check the flag before reacting.
            bool result = Save(GetOptionFileName());

            if(_UpdateEvent != null) {
                _UpdateEvent(result);
            }

            return result;
        }

        /// <summary>
        /// 파일로부터 화면 표시 옵션값을 읽어 들인다.
        /// </summary>
        /// <returns>읽기 성공 여부</returns>
        public bool Load() {
            // Returns false, after a message box, when neither the per-user file nor the shipped
            // default exists.
            return Load(GetOptionFileName());
        }

        /// <summary>
        /// 화면 표시 옵션값을 파일로 저장한다.
        /// </summary>
        /// <param name="fileName">저장할 파일 이름</param>
        /// <returns>저장 성공 여부</returns>
        public bool Save(string fileName) {
            System.Windows.Forms.Cursor currCursor = System.Windows.Forms.Cursor.Current;
            // The old cursor is put back in both catch and finally. The catch restores it first so
            // the error box is not shown under a wait cursor.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            bool result = false;

            // A null or empty name returns false without touching any file or showing a message.
            if(string.IsNullOrEmpty(fileName) || fileName.Length < 1) return result;

            FileStream myFileStream = null;
            BinaryWriter myBinaryWriter = null;

            try {
                // 우선 FileStream객체를 생성한다.(쓰기 , 동기화를 가정한 안전한 쓰기)
                if(File.Exists(fileName)) {
                    // FileShare.None keeps any other handle off the file while the record is
                    // written.
                    myFileStream = new FileStream(
                        fileName,
                        FileMode.Open,
                        FileAccess.Write,
                        FileShare.None
                        );
                } else {
                    myFileStream = new FileStream(
                        fileName,
                        FileMode.Create,
                        FileAccess.Write,
                        FileShare.None
                        );
                }

                myBinaryWriter = new BinaryWriter(myFileStream);

                Write(myBinaryWriter);

                result = true;
            } catch(Exception ex) {
                Cursor.Current = currCursor;
                // Any open or write error is shown to the user here and becomes a false result
                // instead of propagating.
                MessageBox.Show(ex.Source + ex.Message);
            } finally {
                Cursor.Current = currCursor;

                if(myBinaryWriter != null) {
                    // Flush before Close so buffered bytes reach the file. Closing the writer also
                    // closes the stream, so the second Close below has no further effect.
                    myBinaryWriter.Flush();
                    myBinaryWriter.Close();
                }
                if(myFileStream != null)
                    myFileStream.Close();
            }

            return result;
        }

        /// <summary>
        /// 파일로부터 화면 표시 옵션값을 읽어 들인다.
        /// </summary>
        /// <param name="fileName">읽을 파일 이름</param>
        /// <returns>읽기 성공 여부</returns>
        public bool Load(string fileName) {
            bool result = false;

            FileStream myFileStream = null;
            BinaryReader myBinaryReader = null;

            try {
                // 우선 FileInfo객체를 초기화해준다.(화일 이름을 생성자로 넘겨서)
                FileInfo myFileInfo = new FileInfo(fileName);

                // 이어서 FileStream객체를 생성한다.(읽기전용 , 리드 쉐어일 경우 동기화를 가정한 안전한 읽기를 보장한다.)
                myFileStream = new FileStream(
                    fileName,
                    FileMode.Open,
                    FileAccess.Read,
                    FileShare.Read
                );

                // 마지막으로 BinaryReader객체를 생성한다.
                myBinaryReader = new BinaryReader(myFileStream);

                // The record is read into a separate object and copied over only after every part
                // has been read, so a short or corrupt file leaves the current options as they
                // were.
                DisplayOption temp = DisplayOption.Read(myBinaryReader);
                // The three parts are replaced, not updated in place. References taken earlier
                // from View, Font or Color keep the old values.
                _view = temp._view;
                _font = temp._font;
                _color = temp._color;

                result = true;

            } catch(Exception ex) {
                // A missing file also lands here and is reported the same way.
                MessageBox.Show(ex.Source + ex.Message);
            } finally {
                if(myBinaryReader != null)
                    myBinaryReader.Close();
                if(myFileStream != null)
                    myFileStream.Close();
            }

            return result;
        }

        /// <summary>
        /// 화면 표시 옵션값 파일의 경로와 이름
        /// </summary>
        /// <returns>옵션 파일의 이름</returns>
        private string GetOptionFileName() {
            // 개인의 프로파일 경로에서 옵션 파일을 찾는다.
            IDictionary environmentVariables = System.Environment.GetEnvironmentVariables();
            // Requires APPDATA to be set. Each user gets their own option file under that profile
            // folder.
            string dirPath = environmentVariables["APPDATA"].ToString() + "\\.NORBEVIA\\DShop";

            // The folder is created on every call if it is missing, including calls from Load.
            if(!Directory.Exists(dirPath)) {
                Directory.CreateDirectory(dirPath);
            }

            // 파일 이름
            string fileName = dirPath + "\\DisplayOption.opt";

            DirectoryInfo dirInfo = new DirectoryInfo(Application.StartupPath);
            // The path is relative to the startup folder. For a startup folder X\bin, the default
            // resolves to X\data\options.
            string originFilie = dirInfo.FullName + "\\..\\data\\options\\DefaultDisplayOption.opt";

            // The shipped default is copied only when the user has no file yet, so an existing
            // user file is never overwritten. If neither file exists, the path is still returned.
            if(!File.Exists(fileName) && File.Exists(originFilie)) {
                File.Copy(originFilie, fileName);
                // File.Copy carries the source attributes over. Resetting them keeps a read-only
                // default from producing a user copy that Save cannot open for writing.
                File.SetAttributes(fileName, FileAttributes.Normal);
            }

            return fileName;
        }
    }

}
