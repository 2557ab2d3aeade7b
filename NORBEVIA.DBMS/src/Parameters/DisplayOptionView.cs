/*
 * Holds the on/off switches that decide which labels and check results are drawn for columns,
 * beams, walls and braces, along with axis and view-mode switches, and stores them in a binary
 * stream as one-byte booleans. Every switch defaults to true. DisplayOption.Read calls Read here
 * first, before the font and color sections. Read consumes bytes only when the version on
 * MGDFile.INST.FileHeader reaches a threshold, and takes two of the switches only at a higher one.
 * Write always emits every switch, so both methods must keep the same field order for the data to
 * line up.
 */
namespace DBMS.AppDB.DataClass.Parameters {
    using System.IO;
    using DBMS.AppDB.File;

    /// <summary>
    /// 표시할 대상들을 설정하는 값들
    /// </summary>
    public class DisplayOptionView {
        #region Fields

        /// <summary>
        /// Each of the four member kinds has the same six switches in the order text, group name,
        /// member ID, rebar info, force and ratio, and Read and Write go through them in that order
        /// for column, beam, wall and then brace.
        /// </summary>
        private bool _showColumnText = true;
        private bool _showColumnGroupName = true;
        private bool _showColumnMemberID = true;
        private bool _showColumnRebarInfo = true;
        private bool _showColumnForce = true;
        private bool _showColumnRatio = true;
        private bool _showBeamText = true;
        private bool _showBeamGroupName = true;
        private bool _showBeamMemberID = true;
        private bool _showBeamRebarInfo = true;
        private bool _showBeamForce = true;
        private bool _showBeamRatio = true;
        private bool _showWallText = true;
        private bool _showWallGroupName = true;
        private bool _showWallMemberID = true;
        private bool _showWallRebarInfo = true;
        private bool _showWallForce = true;
        private bool _showWallRatio = true;
        private bool _showBraceText = true;
        private bool _showBraceGroupName = true;
        private bool _showBraceMemberID = true;
        private bool _showBraceRebarInfo = true;
        private bool _showBraceForce = true;
        private bool _showBraceRatio = true;

        /// <summary>
        /// Read takes the first of these three check-result switches along with the member
        /// switches, but the other two only at the higher version threshold.
        /// </summary>
        private bool _showCheckResultContBeam = true;
        private bool _showCheckResultBeamSide = true;
        private bool _showCheckResultWallGirderCutRebar = true;

        /// <summary>
        /// These three close the block in both Read and Write, so they are always the last three
        /// bytes of the view section.
        /// </summary>
        private bool _showAxis = true;
        private bool _display3D = true;
        private bool _displayParallel = true;

        #endregion

        /// <summary>
        /// 기둥 문자의 표시 여부
        /// </summary>
        public bool ShowColumnText {
            // Like every property in this class, it only stores the value; nothing is raised here,
            // and DisplayOption fires its Update event only from Save.
            get {
                return _showColumnText;
            }
            set {
                _showColumnText = value;
            }
        }

        /// <summary>
        /// 기둥 그룹타입의 표시 여부
        /// </summary>
        public bool ShowColumnGroupName {
            get {
                return _showColumnGroupName;
            }
            set {
                _showColumnGroupName = value;
            }
        }

        /// <summary>
        /// 기둥 부재 번호의 표시 여부
        /// </summary>
        public bool ShowColumnMemberID {
            get {
                return _showColumnMemberID;
            }
            set {
                _showColumnMemberID = value;
            }
        }

        /// <summary>
        /// 기둥 배근 정보의 표시 여부
        /// </summary>
        public bool ShowColumnRebarInfo {
            get {
                return _showColumnRebarInfo;
            }
            set {
                _showColumnRebarInfo = value;
            }
        }

        /// <summary>
        /// 기둥 단면력의 표시 여부
        /// </summary>
        public bool ShowColumnForce {
            get {
                return _showColumnForce;
            }
            set {
                _showColumnForce = value;
            }
        }

        /// <summary>
        /// 기둥 검토 비율의 표시 여부
        /// </summary>
        public bool ShowColumnRatio {
            get {
                return _showColumnRatio;
            }
            set {
                _showColumnRatio = value;
            }
        }

        /// <summary>
        /// 보 문자의 표시 여부
        /// </summary>
        public bool ShowBeamText {
            get {
                return _showBeamText;
            }
            set {
                _showBeamText = value;
            }
        }

        /// <summary>
        /// 보 그룹타입의 표시 여부
        /// </summary>
        public bool ShowBeamGroupName {
            get {
                return _showBeamGroupName;
            }
            set {
                _showBeamGroupName = value;
            }
        }

        /// <summary>
        /// 보 부재 번호의 표시 여부
        /// </summary>
        public bool ShowBeamMemberID {
            get {
                return _showBeamMemberID;
            }
            set {
                _showBeamMemberID = value;
            }
        }

        /// <summary>
        /// 보 배근 정보의 표시 여부
        /// </summary>
        public bool ShowBeamRebarInfo {
            get {
                return _showBeamRebarInfo;
            }
            set {
                _showBeamRebarInfo = value;
            }
        }

        /// <summary>
        /// 보 단면력의 표시 여부
        /// </summary>
        public bool ShowBeamForce {
            get {
                return _showBeamForce;
            }
            set {
                _showBeamForce = value;
            }
        }

        /// <summary>
        /// 보 검토 비율의 표시 여부
        /// </summary>
        public bool ShowBeamRatio {
            get {
                return _showBeamRatio;
            }
            set {
                _showBeamRatio = value;
            }
        }

        /// <summary>
        /// 벽체 문자의 표시 여부
        /// </summary>
        public bool ShowWallText {
            get {
                return _showWallText;
            }
            set {
                _showWallText = value;
            }
        }

        /// <summary>
        /// 벽체 그룹타입의 표시 여부
        /// </summary>
        public bool ShowWallGroupName {
            get {
                return _showWallGroupName;
            }
            set {
                _showWallGroupName = value;
            }
        }

        /// <summary>
        /// 벽체 부재 번호의 표시 여부
        /// </summary>
        public bool ShowWallMemberID {
            get {
                return _showWallMemberID;
            }
            set {
                _showWallMemberID = value;
            }
        }

        /// <summary>
        /// 벽체 배근 정보의 표시 여부
        /// </summary>
        public bool ShowWallRebarInfo {
            get {
                return _showWallRebarInfo;
            }
            set {
                _showWallRebarInfo = value;
            }
        }

        /// <summary>
        /// 벽체 단면력의 표시 여부
        /// </summary>
        public bool ShowWallForce {
            get {
                return _showWallForce;
            }
            set {
                _showWallForce = value;
            }
        }

        /// <summary>
        /// 벽체 검토비율의 표시 여부
        /// </summary>
        public bool ShowWallRatio {
            get {
                return _showWallRatio;
            }
            set {
                _showWallRatio = value;
            }
        }

        /// <summary>
        /// 가새 문자의 표시 여부
        /// </summary>
        public bool ShowBraceText {
            get {
                return _showBraceText;
            }
            set {
                _showBraceText = value;
            }
        }

        /// <summary>
        /// 가새 그룹타입의 표시 여부
        /// </summary>
        public bool ShowBraceGroupName {
            get {
                return _showBraceGroupName;
            }
            set {
                _showBraceGroupName = value;
            }
        }

        /// <summary>
        /// 가새 부재 번호의 표시 여부
        /// </summary>
        public bool ShowBraceMemberID {
            get {
                return _showBraceMemberID;
            }
            set {
                _showBraceMemberID = value;
            }
        }

        /// <summary>
        /// 가새 배근 정보의 표시 여부
        /// </summary>
        public bool ShowBraceRebarInfo {
            get {
                return _showBraceRebarInfo;
            }
            set {
                _showBraceRebarInfo = value;
            }
        }

        /// <summary>
        /// 가새 단면력의 표시 여부
        /// </summary>
        public bool ShowBraceForce {
            get {
                return _showBraceForce;
            }
            set {
                _showBraceForce = value;
            }
        }

        /// <summary>
        /// 가새 검토비율의 표시 여부
        /// </summary>
        public bool ShowBraceRatio {
            get {
                return _showBraceRatio;
            }
            set {
                _showBraceRatio = value;
            }
        }

        /// <summary>
        /// 횡력 저항 원형 보 검토결과 표시 여부
        /// </summary>
        public bool ShowCheckResultContBeam {
            get {
                return _showCheckResultContBeam;
            }
            set {
                _showCheckResultContBeam = value;
            }
        }

        /// <summary>
        /// 횡력 저항 측면 보 검토 결과 표시 여부
        /// </summary>
        public bool ShowCheckResultBeamSide {
            get {
                return _showCheckResultBeamSide;
            }
            set {
                _showCheckResultBeamSide = value;
            }
        }

        /// <summary>
        /// 횡력 저항 연결 보 검토 결과 표시 여부
        /// </summary>
        public bool ShowCheckWallGirderCutRebar {
            // The property name differs from its backing field _showCheckResultWallGirderCutRebar,
            // and Read and Write use the field directly.
            get {
                return _showCheckResultWallGirderCutRebar;
            }
            set {
                _showCheckResultWallGirderCutRebar = value;
            }
        }


        /// <summary>
        /// 격자선의 표시 여부
        /// </summary>
        public bool ShowAxis {
            get {
                return _showAxis;
            }
            set {
                _showAxis = value;
            }
        }

        /// <summary>
        /// 3차원 표시 여부
        /// </summary>
        public bool Display3D {
            get {
                return _display3D;
            }
            set {
                _display3D = value;
            }
        }

        /// <summary>
        /// 격자선의 평행 표시 여부
        /// </summary>
        public bool DisplayParallel {
            get {
                return _displayParallel;
            }
            set {
                _displayParallel = value;
            }
        }

        /// <summary>
        /// 화면표시 옵션의 표시 항목 관련 데이터 읽기
        /// </summary>
        public static DisplayOptionView Read(BinaryReader myBinaryReader) {
            // The new instance carries the all-true defaults, so any switch not read below stays
            // true.
            DisplayOptionView tempView = new DisplayOptionView();

            // Below version 2010082300 nothing is read and no bytes are consumed, so the font
            // section that DisplayOption.Read reads next starts where this section would have
            // started.
            if(MGDFile.INST.FileHeader.FileVersion >= 2010082300) {
                // Each ReadBoolean consumes one byte and returns true for any non-zero value.
                tempView._showColumnText = myBinaryReader.ReadBoolean();
                tempView._showColumnGroupName = myBinaryReader.ReadBoolean();
                tempView._showColumnMemberID = myBinaryReader.ReadBoolean();
                tempView._showColumnRebarInfo = myBinaryReader.ReadBoolean();
                tempView._showColumnForce = myBinaryReader.ReadBoolean();
                tempView._showColumnRatio = myBinaryReader.ReadBoolean();
                tempView._showBeamText = myBinaryReader.ReadBoolean();
                tempView._showBeamGroupName = myBinaryReader.ReadBoolean();
                tempView._showBeamMemberID = myBinaryReader.ReadBoolean();
                tempView._showBeamRebarInfo = myBinaryReader.ReadBoolean();
                tempView._showBeamForce = myBinaryReader.ReadBoolean();
                tempView._showBeamRatio = myBinaryReader.ReadBoolean();
                tempView._showWallText = myBinaryReader.ReadBoolean();
                tempView._showWallGroupName = myBinaryReader.ReadBoolean();
                tempView._showWallMemberID = myBinaryReader.ReadBoolean();
                tempView._showWallRebarInfo = myBinaryReader.ReadBoolean();
                tempView._showWallForce = myBinaryReader.ReadBoolean();
                tempView._showWallRatio = myBinaryReader.ReadBoolean();
                tempView._showBraceText = myBinaryReader.ReadBoolean();
                tempView._showBraceGroupName = myBinaryReader.ReadBoolean();
                tempView._showBraceMemberID = myBinaryReader.ReadBoolean();
                tempView._showBraceRebarInfo = myBinaryReader.ReadBoolean();
                tempView._showBraceForce = myBinaryReader.ReadBoolean();
                tempView._showBraceRatio = myBinaryReader.ReadBoolean();
                // 횡력 저항 원형 보 검토 결과
                tempView._showCheckResultContBeam = myBinaryReader.ReadBoolean();

                // From 2010082300 up to but not including 2010090600, Read takes 28 bytes: 24
                // member switches, the first check-result switch and the three closing switches;
                // at 2010090600 or above it takes 30, with these two between them.
                if(MGDFile.INST.FileHeader.FileVersion >= 2010090600) {
                    // 횡력 저항 측면보 검토 결과
                    tempView._showCheckResultBeamSide = myBinaryReader.ReadBoolean();
                    // 횡력 저항 연결보 검토 결과
                    tempView._showCheckResultWallGirderCutRebar = myBinaryReader.ReadBoolean();
                }

                // These three are read in both version ranges, after the optional pair, so their
                // position in the stream moves by two bytes between the ranges.
                tempView._showAxis = myBinaryReader.ReadBoolean();
                tempView._display3D = myBinaryReader.ReadBoolean();
                tempView._displayParallel = myBinaryReader.ReadBoolean();
            }

            // If the stream ends before all expected bytes, ReadBoolean throws
            // EndOfStreamException and no instance is returned.
            return tempView;
        }

        /// <summary>
        /// 화면표시 옵션의 표시 항목 관련 데이터 저장
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter) {
            // Always writes 30 one-byte booleans, regardless of any version, in the order Read
            // uses for its highest version range.
            myBinaryWriter.Write(_showColumnText);
            myBinaryWriter.Write(_showColumnGroupName);
            myBinaryWriter.Write(_showColumnMemberID);
            myBinaryWriter.Write(_showColumnRebarInfo);
            myBinaryWriter.Write(_showColumnForce);
            myBinaryWriter.Write(_showColumnRatio);
            myBinaryWriter.Write(_showBeamText);
            myBinaryWriter.Write(_showBeamGroupName);
            myBinaryWriter.Write(_showBeamMemberID);
            myBinaryWriter.Write(_showBeamRebarInfo);
            myBinaryWriter.Write(_showBeamForce);
            myBinaryWriter.Write(_showBeamRatio);
            myBinaryWriter.Write(_showWallText);
            myBinaryWriter.Write(_showWallGroupName);
            myBinaryWriter.Write(_showWallMemberID);
            myBinaryWriter.Write(_showWallRebarInfo);
            myBinaryWriter.Write(_showWallForce);
            myBinaryWriter.Write(_showWallRatio);
            myBinaryWriter.Write(_showBraceText);
            myBinaryWriter.Write(_showBraceGroupName);
            myBinaryWriter.Write(_showBraceMemberID);
            myBinaryWriter.Write(_showBraceRebarInfo);
            myBinaryWriter.Write(_showBraceForce);
            myBinaryWriter.Write(_showBraceRatio);
            // 횡력 저항 원형 보 검토 결과
            myBinaryWriter.Write(_showCheckResultContBeam);
            // 횡력 저항 측면보 검토 결과
            myBinaryWriter.Write(_showCheckResultBeamSide);
            // 횡력 저항 연결보 검토 결과
            myBinaryWriter.Write(_showCheckResultWallGirderCutRebar);

            
            // Written after all three check-result switches, matching where Read takes them when
            // both of its version checks pass.
            myBinaryWriter.Write(_showAxis);
            myBinaryWriter.Write(_display3D);
            myBinaryWriter.Write(_displayParallel);
        }
    }
}
