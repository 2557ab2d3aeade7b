/*
 * Holds drawing settings for slab rebar text and dimensions and stores them in a fixed binary
 * layout. SlabStyle owns one settings object for each of two drawing modes. Its Read and Write
 * call the matching methods of those two objects in the same order, so a stream written by Write
 * is read back field by field by Read. Enum values are stored as Int32, doubles and ints in their
 * binary forms, and strings as length-prefixed BinaryWriter strings. Any change to the order on
 * one side must be made on the other as well.
 */
using System.IO;

namespace DBMS.AppDB.DataClass.Parameters
{
    /// <summary>
    /// 配筋 全准
    /// </summary>
    public class SlabStyleDrawAllRebar
    {
        /// <summary>
        /// The Dia fields and the Length fields form two parallel groups, each made of a position,
        /// a spacing, a display type and a format string.
        /// </summary>
        SlabRebarTextPosition _positionDia;
        double _spaceDia;
        SlabRebarTextDisplayType _displayTypeDia;
        string _formatDia;

        SlabRebarTextPosition _positionLength;
        double _spaceLength;
        string _formatLength;
        SlabRebarTextDisplayType _displayTypeLength;

        double _rangeLength; // 代表配筋字串表示范围
        int _multipleLength; // 代表输入长度是几倍
        #region public Property
        public SlabRebarTextPosition PositionDia
        {
            get { return _positionDia; }
            set { _positionDia = value; }
        }

        public double SpaceDia
        {
            get { return _spaceDia; }
            set { _spaceDia = value; }
        }

        public SlabRebarTextDisplayType DisplayTypeDia
        {
            get { return _displayTypeDia; }
            set { _displayTypeDia = value; }
        }

        public string FormatDia
        {
            get { return _formatDia; }
            set { _formatDia = value; }
        }

        public SlabRebarTextPosition PositionLength
        {
            get { return _positionLength; }
            set { _positionLength = value; }
        }

        public double SpaceLength
        {
            get { return _spaceLength; }
            set { _spaceLength = value; }
        }

        public string FormatLength
        {
            get { return _formatLength; }
            set { _formatLength = value; }
        }

        public SlabRebarTextDisplayType DisplayTypeLength
        {
            get { return _displayTypeLength; }
            set { _displayTypeLength = value; }
        }

        public double RangeLength
        {
            get { return _rangeLength; }
            set { _rangeLength = value; }
        }

        public int MultipleLength
        {
            get { return _multipleLength; }
            set { _multipleLength = value; }
        }
        #endregion

        /// <summary>
        /// Reads the ten values in exactly the order Write emits them. The two groups are not laid
        /// out alike: the Dia group stores its display type before its format, while the Length
        /// group stores its format first. Enum values are cast without a range check, and a stream
        /// that ends early makes the BinaryReader throw EndOfStreamException.
        /// </summary>
        public static SlabStyleDrawAllRebar Read(BinaryReader br)
        {
            SlabStyleDrawAllRebar sdr = new SlabStyleDrawAllRebar();
            sdr._positionDia = (SlabRebarTextPosition)br.ReadInt32();
            sdr._spaceDia = br.ReadDouble();
            sdr._displayTypeDia = (SlabRebarTextDisplayType)br.ReadInt32();
            sdr._formatDia = br.ReadString();
            sdr._positionLength = (SlabRebarTextPosition)br.ReadInt32();
            sdr._spaceLength = br.ReadDouble();
            sdr._formatLength = br.ReadString();
            sdr._displayTypeLength = (SlabRebarTextDisplayType)br.ReadInt32();
            sdr._rangeLength = br.ReadDouble();
            sdr._multipleLength = br.ReadInt32();
            return sdr;
        }
        /// <summary>
        /// Both format strings must be non-null, because BinaryWriter.Write(string) throws
        /// ArgumentNullException on null. A newly constructed instance leaves them null until they
        /// are set or read.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write((int)_positionDia);
            bw.Write(_spaceDia);
            bw.Write((int)_displayTypeDia);
            bw.Write(_formatDia);
            bw.Write((int)_positionLength);
            bw.Write(_spaceLength);
            bw.Write(_formatLength);
            bw.Write((int)_displayTypeLength);
            bw.Write(_rangeLength);
            bw.Write(_multipleLength);
        }
    }
    /// <summary>
    /// 配筋 代准
    /// </summary>
    public class SlabStyleDrawRepresentativeRebar
    {
        /// <summary>
        /// Same Dia and Length groups as SlabStyleDrawAllRebar but without display types, followed
        /// by the line, dimension and arrow values that only this mode has.
        /// </summary>
        SlabRebarTextPosition _positionDia;
        double _spaceDia;
        string _formatDia;

        SlabRebarTextPosition _positionLength;
        double _spaceLength;
        string _formatLength;

        double _linePos;
        double _dimPos;
        double _dimTextPos;
        double _dimTextSpace;
        string _formatDimText;

        double _dimArrowSize;
        #region public Property
        public SlabRebarTextPosition PositionDia
        {
            get { return _positionDia; }
            set { _positionDia = value; }
        }

        public double SpaceDia
        {
            get { return _spaceDia; }
            set { _spaceDia = value; }
        }

        public string FormatDia
        {
            get { return _formatDia; }
            set { _formatDia = value; }
        }

        public SlabRebarTextPosition PositionLength
        {
            get { return _positionLength; }
            set { _positionLength = value; }
        }

        public double SpaceLength
        {
            get { return _spaceLength; }
            set { _spaceLength = value; }
        }

        public string FormatLength
        {
            get { return _formatLength; }
            set { _formatLength = value; }
        }

        public double LinePos
        {
            get { return _linePos; }
            set { _linePos = value; }
        }

        public double DimPos
        {
            get { return _dimPos; }
            set { _dimPos = value; }
        }

        public double DimTextSpace
        {
            get { return _dimTextSpace; }
            set { _dimTextSpace = value; }
        }

        public double DimTextPos
        {
            get { return _dimTextPos; }
            set { _dimTextPos = value; }
        }

        public string FormatDimText
        {
            get { return _formatDimText; }
            set { _formatDimText = value; }
        }

        public double DimArrowSize
        {
            get { return _dimArrowSize; }
            set { _dimArrowSize = value; }
        }
        #endregion
        /// <summary>
        /// Reads the twelve values in declaration order, which is also the order Write uses.
        /// </summary>
        public static SlabStyleDrawRepresentativeRebar Read(BinaryReader br)
        {
            SlabStyleDrawRepresentativeRebar sds = new SlabStyleDrawRepresentativeRebar();
            sds._positionDia = (SlabRebarTextPosition)br.ReadInt32();
            sds._spaceDia = br.ReadDouble();
            sds._formatDia = br.ReadString();
            sds._positionLength = (SlabRebarTextPosition)br.ReadInt32();
            sds._spaceLength = br.ReadDouble();
            sds._formatLength = br.ReadString();
            sds._linePos = br.ReadDouble();
            sds._dimPos = br.ReadDouble();
            sds._dimTextPos = br.ReadDouble();
            sds._dimTextSpace = br.ReadDouble();
            sds._formatDimText = br.ReadString();
            sds._dimArrowSize = br.ReadDouble();
            return sds;
        }
        /// <summary>
        /// The three format strings must be non-null for the same BinaryWriter reason as in
        /// SlabStyleDrawAllRebar.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write((int)_positionDia);
            bw.Write(_spaceDia);
            bw.Write(_formatDia);
            bw.Write((int)_positionLength);
            bw.Write(_spaceLength);
            bw.Write(_formatLength);
            bw.Write(_linePos);
            bw.Write(_dimPos);
            bw.Write(_dimTextPos);
            bw.Write(_dimTextSpace);
            bw.Write(_formatDimText);
            bw.Write(_dimArrowSize);
        }
    }
    /// <summary>
    /// 板
    /// </summary>
    public class SlabStyle
    {
        /// <summary>
        /// The constructor creates both parts, so a new SlabStyle never starts with a null part.
        /// The setters do accept null, and Write would then dereference that null.
        /// </summary>
        SlabStyleDrawAllRebar _drawAllRebar;
        SlabStyleDrawRepresentativeRebar _drawRepresentativeRebar;

        public SlabStyle()
        {
            _drawAllRebar = new SlabStyleDrawAllRebar();
            _drawRepresentativeRebar = new SlabStyleDrawRepresentativeRebar();
        }
        #region public Property
        public SlabStyleDrawAllRebar DrawAllRebar
        {
            get { return _drawAllRebar; }
            set { _drawAllRebar = value; }
        }

        public SlabStyleDrawRepresentativeRebar DrawRepresentativeRebar
        {
            get { return _drawRepresentativeRebar; }
            set { _drawRepresentativeRebar = value; }
        }
        #endregion

        /// <summary>
        /// Reads the all-rebar block first and the representative block second, matching Write. The
        /// parts made by the constructor are replaced by the ones read.
        /// </summary>
        public static SlabStyle Read(BinaryReader myBinaryReader)
        {
            SlabStyle ss = new SlabStyle();
            ss._drawAllRebar = SlabStyleDrawAllRebar.Read(myBinaryReader);
            ss._drawRepresentativeRebar = SlabStyleDrawRepresentativeRebar.Read(myBinaryReader);
            return ss;
        }
        /// <summary>
        /// The layout is the all-rebar block immediately followed by the representative block, with
        /// no tag or length in between.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            _drawAllRebar.Write(myBinaryWriter);
            _drawRepresentativeRebar.Write(myBinaryWriter);
        }
    }

}
