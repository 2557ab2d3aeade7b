/*
 * Holds the colors and opacity values used for on-screen display of members, axes and markers, and
 * moves them between memory and a binary stream as a flat run of 32-bit integers. Each field
 * starts from a fixed default set in its initializer. DisplayOption.Read calls Read here after the
 * view and font sections, so this block begins exactly where those sections stopped reading.
 * Colors travel as ToArgb values and come back through FromArgb, while opacities travel as plain
 * ints. Write always emits every value, but Read takes three of them only when the version on
 * MGDFile.INST.FileHeader reaches a threshold, so the field order in both methods must stay
 * identical.
 */
namespace DBMS.AppDB.DataClass.Parameters {
    using System.IO;
    using System.Drawing;
    using DBMS.AppDB.File;

    /// <summary>
    /// Instances are plain mutable holders: every property stores and returns its backing field
    /// with no validation, and a new instance carries the initializer defaults, which Read relies
    /// on for any value it does not take from the stream.
    /// </summary>
    public class DisplayOptionColor {
        #region Fields

        /// <summary>
        /// The four-argument FromArgb takes alpha first, so this is opaque black; the
        /// three-argument calls below also give full alpha (255).
        /// </summary>
        private Color _background= Color.FromArgb(255,0,0,0);
        /// <summary>
        /// Opaque red: alpha 255, red 255, green and blue 0.
        /// </summary>
        private Color _node= Color.FromArgb(255,255,0,0);
        private Color _faceColumn = Color.FromArgb(128, 128, 128);
        private Color _faceBeam = Color.FromArgb(192, 192, 192);
        private Color _faceWall = Color.FromArgb(200, 250, 250);
        private Color _faceSlab = Color.FromArgb(255, 255, 192);
        private Color _faceSteel = Color.FromArgb(153, 51, 0);
        private Color _faceBrace = Color.FromArgb(192, 192, 192);
        private Color _faceTG = Color.FromArgb(255, 128, 128);
        /// <summary>
        /// EdgeColumn, EdgeBeam and EdgeBrace share the default gray (128, 128, 128), and FaceBrace
        /// shares FaceBeam's default, but each is a separate field, so changing one leaves the
        /// others as they are.
        /// </summary>
        private Color _edgeColumn = Color.FromArgb(128, 128, 128);
        private Color _edgeBeam = Color.FromArgb(128, 128, 128);
        private Color _edgeWall = Color.FromArgb(77, 93, 49);
        private Color _edgeSlab = Color.FromArgb(255, 255, 255);
        private Color _edgeSteel = Color.FromArgb(80, 50, 55);
        private Color _edgeBrace = Color.FromArgb(128, 128, 128);
        private Color _edgeTG = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// Every opacity starts at 100, and nothing in this class limits the range, so any int set
        /// here is written and read back unchanged.
        /// </summary>
        private int _opacityColumn = 100;
        private int _opacityBeam = 100;
        private int _opacityWall = 100;
        private int _opacitySlab = 100;
        private int _opacitySteel = 100;
        private int _opacityBrace = 100;
        private int _opacityTG = 100;
        private Color _diffRebarBeam = Color.FromArgb(0, 0, 255);
        /// <summary>
        /// Color.Red is a named color; after Write and Read it comes back through FromArgb(int) as
        /// an unnamed color with the same ARGB value, which Color's == operator treats as different
        /// from Color.Red, so compare restored colors with ToArgb.
        /// </summary>
        private Color _diffBeamSide = Color.Red;
        private Color _wallGirder = Color.FromArgb(255, 0, 0);
        /// <summary>
        /// The axis defaults are also named colors (Color.Red and Color.White) and lose that named
        /// status after a round trip through the stream in the same way.
        /// </summary>
        private Color _axisLine = Color.Red;
        private Color _axisDim = Color.White;
        #endregion

        /// <summary>
        /// Axis 색상 값
        /// </summary>
        public Color AxisLine {
            get {
                return this._axisLine;
            }
            set {
                this._axisLine = value;
            }
        }
        /// <summary>
        /// Read fills AxisDim together with AxisLine under one version check, so the two are either
        /// both taken from the stream or both left at their defaults.
        /// </summary>
        public Color AxisDim {
            get {
                return this._axisDim;
            }
            set {
                this._axisDim = value;
            }
        }
        /// <summary>
        /// 배경 색상 값
        /// </summary>
        public Color Background {
            get {
                return _background;
            }
            set {
                _background = value;
            }
        }
        /// <summary>
        /// 마디 색상 값
        /// </summary>
        public Color Node {
            get {
                return _node;
            }
            set {
                _node = value;
            }
        }
        /// <summary>
        /// 기둥 면 색상 값
        /// </summary>
        public Color FaceColumn {
            get {
                return _faceColumn;
            }
            set {
                _faceColumn = value;
            }
        }
        /// <summary>
        /// 보면 색상값
        /// </summary>
        public Color FaceBeam {
            get {
                return _faceBeam;
            }
            set {
                _faceBeam = value;
            }
        }
        /// <summary>
        /// 벽체 면 색상 값
        /// </summary>
        public Color FaceWall {
            get {
                return _faceWall;
            }
            set {
                _faceWall = value;
            }
        }
        /// <summary>
        /// 슬래브 면 색상 값
        /// </summary>
        public Color FaceSlab {
            get {
                return _faceSlab;
            }
            set {
                _faceSlab = value;
            }
        }
        /// <summary>
        /// 강재면 색상값
        /// </summary>
        public Color FaceSteel {
            get {
                return _faceSteel;
            }
            set {
                _faceSteel = value;
            }
        }
        /// <summary>
        /// 가새 면 색상값
        /// </summary>
        public Color FaceBrace {
            get {
                return _faceBrace;
            }
            set {
                _faceBrace = value;
            }
        }

        /// <summary>
        /// 말뚝의 면 색상값
        /// </summary>
        public Color FaceTG {
            get {
                return _faceTG;
            }
            set {
                _faceTG = value;
            }
        }

        /// <summary>
        /// 기둥 선 색상값
        /// </summary>
        public Color EdgeColumn {
            get {
                return _edgeColumn;
            }
            set {
                _edgeColumn = value;
            }
        }
        /// <summary>
        /// 보 선 색상값
        /// </summary>
        public Color EdgeBeam {
            get {
                return _edgeBeam;
            }
            set {
                _edgeBeam = value;
            }
        }
        /// <summary>
        /// 벽체 선 색상값
        /// </summary>
        public Color EdgeWall {
            get {
                return _edgeWall;
            }
            set {
                _edgeWall = value;
            }
        }
        /// <summary>
        /// 슬래브 선 색상값
        /// </summary>
        public Color EdgeSlab {
            get {
                return _edgeSlab;
            }
            set {
                _edgeSlab = value;
            }
        }
        /// <summary>
        /// 강재 선 색상값
        /// </summary>
        public Color EdgeSteel {
            get {
                return _edgeSteel;
            }
            set {
                _edgeSteel = value;
            }
        }
        /// <summary>
        /// 가새 선 색상값
        /// </summary>
        public Color EdgeBrace {
            get {
                return _edgeBrace;
            }
            set {
                _edgeBrace = value;
            }
        }

        /// <summary>
        /// 말뚝의 선 색상값
        /// </summary>
        public Color EdgeTG {
            get {
                return _edgeTG;
            }
            set {
                _edgeTG = value;
            }
        }

        /// <summary>
        /// 기둥 불투명도
        /// </summary>
        public int OpacityColumn {
            // The setter stores any int, including negatives or values above 100, without change.
            get {
                return _opacityColumn;
            }
            set {
                _opacityColumn = value;
            }
        }
        /// <summary>
        /// 보 불투명도
        /// </summary>
        public int OpacityBeam {
            get {
                return _opacityBeam;
            }
            set {
                _opacityBeam = value;
            }
        }
        /// <summary>
        /// 벽체 불투명도
        /// </summary>
        public int OpacityWall {
            get {
                return _opacityWall;
            }
            set {
                _opacityWall = value;
            }
        }
        /// <summary>
        /// 슬래브 불투명도
        /// </summary>
        public int OpacitySlab {
            get {
                return _opacitySlab;
            }
            set {
                _opacitySlab = value;
            }
        }
        /// <summary>
        /// 강재 불투명도
        /// </summary>
        public int OpacitySteel {
            get {
                return _opacitySteel;
            }
            set {
                _opacitySteel = value;
            }
        }
        /// <summary>
        /// 가새 불투명도
        /// </summary>
        public int OpacityBrace {
            get {
                return _opacityBrace;
            }
            set {
                _opacityBrace = value;
            }
        }

        /// <summary>
        /// 말뚝의 불투명도
        /// </summary>
        public int OpacityTG {
            get {
                return _opacityTG;
            }
            set {
                _opacityTG = value;
            }
        }

        /// <summary>
        /// 주축/부축 재축 배근색상값
        /// </summary>
        public Color DiffRebarBeam {
            get {
                return _diffRebarBeam;
            }
            set {
                _diffRebarBeam = value;
            }
        }

        /// <summary>
        /// 횡력 저항 측면보 검토 경계선 색상값
        /// </summary>
        public Color DiffBeamSIde {
            // Read assigns this only when the header version is at least 2010090600; otherwise it
            // keeps its Color.Red default.
            get {
                return _diffBeamSide;
            }
            set {
                _diffBeamSide = value;
            }
        }
        
        /// <summary>
        /// 연결보 지압 인나타내는 화살표 색상
        /// </summary>
        public Color WallGirder {
            get {
                return _wallGirder;
            }
            set {
                _wallGirder = value;
            }
        }

        /// <summary>
        /// 화면표시 옵션의 색상 정보 읽기
        /// </summary>
        public static DisplayOptionColor Read(BinaryReader myBinaryReader, int saveVersion) {
            // Starting from a new instance means that any value whose read is skipped below keeps
            // its field default rather than an earlier value.
            DisplayOptionColor tempColor = new DisplayOptionColor();
            // Each color takes four bytes read as a little-endian Int32 and rebuilt with
            // FromArgb(int), which takes alpha from the top byte; for example 0xFF0000FF becomes
            // opaque blue (alpha 255, red 0, green 0, blue 255).
            tempColor.Background = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.Node = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.FaceColumn = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.FaceBeam = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.FaceWall = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.FaceSlab = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.FaceSteel = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.FaceBrace = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.FaceTG = Color.FromArgb(myBinaryReader.ReadInt32());
           
            tempColor.EdgeColumn = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.EdgeBeam = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.EdgeWall = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.EdgeSlab = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.EdgeSteel = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.EdgeBrace = Color.FromArgb(myBinaryReader.ReadInt32());
            tempColor.EdgeTG = Color.FromArgb(myBinaryReader.ReadInt32());
            
            // Opacities are raw Int32 values, not colors, so they skip FromArgb; these seven reads
            // must keep the same member order as the seven writes in Write.
            tempColor.OpacityColumn = myBinaryReader.ReadInt32();
            tempColor.OpacityBeam = myBinaryReader.ReadInt32();
            tempColor.OpacityWall = myBinaryReader.ReadInt32();
            tempColor.OpacitySlab = myBinaryReader.ReadInt32();
            tempColor.OpacitySteel = myBinaryReader.ReadInt32();
            tempColor.OpacityBrace = myBinaryReader.ReadInt32();
            tempColor.OpacityTG = myBinaryReader.ReadInt32();

            // DiffRebarBeam is always read, but the value after it is read only for a header
            // version of at least 2010090600; with a lower version the next four bytes go to
            // WallGirder instead.
            tempColor.DiffRebarBeam = Color.FromArgb(myBinaryReader.ReadInt32());
            // The check uses the version held by MGDFile.INST.FileHeader, so the number of bytes
            // consumed here depends on the state of that shared instance when Read runs.
            if(MGDFile.INST.FileHeader.FileVersion >= 2010090600) {
                tempColor.DiffBeamSIde = Color.FromArgb(myBinaryReader.ReadInt32());
            }

            // WallGirder sits between the two version-gated reads, so its position in the stream
            // shifts by four bytes depending on the first check.
            tempColor.WallGirder = Color.FromArgb(myBinaryReader.ReadInt32());
            // This threshold is lower than the one above, so a version between the two, such as
            // 2010085000, skips DiffBeamSIde but still reads both axis colors, taking 27 values
            // instead of 28.
            if(MGDFile.INST.FileHeader.FileVersion >= 2010082200) {
                tempColor.AxisLine = Color.FromArgb(myBinaryReader.ReadInt32());
                tempColor.AxisDim = Color.FromArgb(myBinaryReader.ReadInt32());
            }
            // If the stream ends early, ReadInt32 throws EndOfStreamException; when reached
            // through DisplayOption.Load, that exception is caught there, shown in a message box,
            // and Load returns false without changing the current options.
            return tempColor;
        }
        
        /// <summary>
        /// 화면표시 옵션의 색상 정보 저장
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter) {
            // Writes exactly 28 four-byte values, 112 bytes in all: 16 colors for background,
            // node, faces and edges, then 7 opacities, then 5 further colors, in the order Read
            // takes them.
            myBinaryWriter.Write(this.Background.ToArgb());
            myBinaryWriter.Write(this.Node.ToArgb());
            myBinaryWriter.Write(this.FaceColumn.ToArgb());
            myBinaryWriter.Write(this.FaceBeam.ToArgb());
            myBinaryWriter.Write(this.FaceWall.ToArgb());
            myBinaryWriter.Write(this.FaceSlab.ToArgb());
            myBinaryWriter.Write(this.FaceSteel.ToArgb());
            myBinaryWriter.Write(this.FaceBrace.ToArgb());
            myBinaryWriter.Write(this.FaceTG.ToArgb());
            
            myBinaryWriter.Write(this.EdgeColumn.ToArgb());
            myBinaryWriter.Write(this.EdgeBeam.ToArgb());
            myBinaryWriter.Write(this.EdgeWall.ToArgb());
            myBinaryWriter.Write(this.EdgeSlab.ToArgb());
            myBinaryWriter.Write(this.EdgeSteel.ToArgb());
            myBinaryWriter.Write(this.EdgeBrace.ToArgb());
            myBinaryWriter.Write(this.EdgeTG.ToArgb());
            
            myBinaryWriter.Write(this.OpacityColumn);
            myBinaryWriter.Write(this.OpacityBeam);
            myBinaryWriter.Write(this.OpacityWall);
            myBinaryWriter.Write(this.OpacitySlab);
            myBinaryWriter.Write(this.OpacitySteel);
            myBinaryWriter.Write(this.OpacityBrace);
            myBinaryWriter.Write(this.OpacityTG);

            // These last five are written with no version check, so Read consumes all of them only
            // when the MGDFile.INST header version is at least 2010090600.
            myBinaryWriter.Write(this.DiffRebarBeam.ToArgb());
            myBinaryWriter.Write(this.DiffBeamSIde.ToArgb());            
            myBinaryWriter.Write(this.WallGirder.ToArgb());
            myBinaryWriter.Write(this.AxisLine.ToArgb());
            myBinaryWriter.Write(this.AxisDim.ToArgb());
        }
    }
}
