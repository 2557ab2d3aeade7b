/*
 * Groups the seven text styles used for labels such as group names, member numbers, forces, ratios
 * and rebar, and reads and writes them as consecutive FontStyle records in a binary stream. The
 * constructor gives each style a default, and DisplayOption.Read calls Read here between the view
 * and color sections, so Read must consume exactly the records Write produced, in the same order.
 */
namespace DBMS.AppDB.DataClass.Parameters {
    using System.IO;
    using System.Drawing;

    /// <summary>
    /// 화면 표시될 폰트의 값들
    /// </summary>
    public class DisplayOptionFont {
        #region Fields

        /// <summary>
        /// FontStyle is a struct, so each field holds its own value and each property returns a
        /// copy; to change a style, modify a local copy and assign it back through the setter.
        /// </summary>
        private FontStyle _groupName = new FontStyle();
        private FontStyle _memberNum = new FontStyle();
        private FontStyle _memberForce = new FontStyle();
        private FontStyle _memberRatio = new FontStyle();
        private FontStyle _beamRebar = new FontStyle();
        private FontStyle _wallRebar = new FontStyle();
        private FontStyle _columnRebar = new FontStyle();

        #endregion

        /// <summary>
        /// 그룹의 폰트
        /// </summary>
        public FontStyle GroupName {
            get {
                return _groupName;
            }
            set {
                _groupName = value;
            }
        }

        /// <summary>
        /// 부재 번호의 폰트
        /// </summary>
        public FontStyle MemberNum {
            get {
                return _memberNum;
            }
            set {
                _memberNum = value;
            }
        }

        /// <summary>
        /// 단면력의 폰트
        /// </summary>
        public FontStyle MemberForce {
            get {
                return _memberForce;
            }
            set {
                _memberForce = value;
            }
        }

        /// <summary>
        /// 검토 비율의 폰트
        /// </summary>
        public FontStyle MemberRatio {
            get {
                return _memberRatio;
            }
            set {
                _memberRatio = value;
            }
        }

        /// <summary>
        /// 보 배근의 폰트
        /// </summary>
        public FontStyle BeamRebar {
            get {
                return _beamRebar;
            }
            set {
                _beamRebar = value;
            }
        }

        /// <summary>
        /// 벽체 배근의 폰트
        /// </summary>
        public FontStyle WallRebar {
            get {
                return _wallRebar;
            }
            set {
                _wallRebar = value;
            }
        }

        /// <summary>
        /// 기둥 배근의 폰트
        /// </summary>
        public FontStyle ColumnRebar {
            get {
                return _columnRebar;
            }
            set {
                _columnRebar = value;
            }
        }

        /// <summary>
        /// Initialize first sets red, size 10 and Arial, then SetData overwrites all three, so the
        /// defaults that remain are the SetData values: size 50, Arial and a color for each label
        /// kind.
        /// </summary>
        public DisplayOptionFont() {
            _groupName.Initialize();
            _memberNum.Initialize();
            _memberForce.Initialize();
            _memberRatio.Initialize();
            _beamRebar.Initialize();
            _wallRebar.Initialize();
            _columnRebar.Initialize();

            // 기본값 설정
            _groupName.SetData(Color.FromArgb(255, 255, 255, 255), 50, "Arial");
            // SetData takes the size as a byte, so defaults set here are whole numbers from 0 to
            // 255 even though FontStyle stores a float.
            _memberNum.SetData(Color.FromArgb(255, 0, 255, 0), 50, "Arial");
            _memberForce.SetData(Color.FromArgb(255, 192, 0, 0), 50, "Arial");
            _memberRatio.SetData(Color.FromArgb(255, 128, 128, 255), 50, "Arial");
            _beamRebar.SetData(Color.FromArgb(255, 0, 64, 64), 50, "Arial");
            _wallRebar.SetData(Color.FromArgb(255, 255, 192, 128), 50, "Arial");
            _columnRebar.SetData(Color.FromArgb(255, 128, 255, 128), 50, "Arial");
        }

        /// <summary>
        /// 화면표시 옵션의 폰트 옵션 관련 데이터 읽기
        /// </summary>
        public static DisplayOptionFont Read(BinaryReader myBinaryReader, int saveVersion) {
            // The new instance runs the constructor defaults, but all seven styles are then
            // replaced from the stream, so those defaults never survive a successful read.
            DisplayOptionFont tempFont = new DisplayOptionFont();

            // 각 폰트들을 읽어온다.
            tempFont.GroupName = FontStyle.Read(myBinaryReader);
            tempFont.MemberNum = FontStyle.Read(myBinaryReader);
            tempFont.MemberForce = FontStyle.Read(myBinaryReader);
            tempFont.MemberRatio = FontStyle.Read(myBinaryReader);
            tempFont.BeamRebar = FontStyle.Read(myBinaryReader);
            tempFont.WallRebar = FontStyle.Read(myBinaryReader);
            tempFont.ColumnRebar = FontStyle.Read(myBinaryReader);

            return tempFont;
        }

        /// <summary>
        /// 화면표시 옵션의 폰트 옵션 관련 데이터 저장
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter) {
            // 각 폰트들을 저장
            FontStyle temp;
            // Copying each property into a local struct and calling Write on it gives the same
            // bytes as calling Write on the property directly, as the last line does, because
            // FontStyle.Write only reads the fields.
            temp = GroupName; temp.Write(myBinaryWriter);
            temp = MemberNum; temp.Write(myBinaryWriter);
            temp = MemberForce; temp.Write(myBinaryWriter);
            temp = MemberRatio; temp.Write(myBinaryWriter);
            temp = BeamRebar; temp.Write(myBinaryWriter);
            temp = WallRebar; temp.Write(myBinaryWriter);
            ColumnRebar.Write(myBinaryWriter);
        }
    }
}
