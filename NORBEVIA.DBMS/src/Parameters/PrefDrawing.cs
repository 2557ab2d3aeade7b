/*
 * Holds drawing preferences: a rounding step, rebar display size, thickness scale, beam-rebar
 * anchor rule, length unit, display precision and spacing lists for beams, columns and walls.
 * Initialize sets the defaults. The two static readers build a new instance from a binary stream,
 * reading each later field only when a version number is high enough and otherwise keeping or
 * assigning a default. Read checks the version in ParaManager's general preferences,
 * ReadFromParaManager checks the MGD file header version, and both push a loaded unit and
 * precision into ParaManager. Write always emits the full layout.
 */
using System;
using DBMS.AppDB.DataClass.Types;
using System.IO;
using DBMS.AppDB.File;
using DBMS.AppDB.DataClass.Settings;

namespace DBMS.AppDB.DataClass.Parameters
{
    public class PrefDrawing
    {
        #region 字段
        /// <summary>
        /// Initialize fills these fields except _unitLength, so a fresh instance holds the enum's
        /// default value until a reader or the setter assigns one.
        /// </summary>
        uint _roundOff;
        uint _expressRebarSize;
        double _thkScale;
        byte _precision;
        byte _iAnchorRuleOfBeamRebar;
        UnitLengthEnum _unitLength;
        T_Double_List _beamSpacingList;
        T_Double_List _columnSpacingList;
        T_Double_List _wallSpacingList;
        #endregion

        #region 存取器
        public uint RoundOff
        {
            get { return _roundOff; }
            set { _roundOff = value; }
        }
        public uint ExpressRebarSize
        {
            get { return _expressRebarSize; }
            set { _expressRebarSize = value; }
        }
        public double ThkScale
        {
            get { return _thkScale; }
            set { _thkScale = value; }
        }
        public byte Precision
        {
            get { return _precision; }
            set { _precision = value; }
        }
        public byte AnchorRuleOfBeamRebar
        {
            get { return _iAnchorRuleOfBeamRebar; }
            set { _iAnchorRuleOfBeamRebar = value; }
        }
        public UnitLengthEnum UnitLength
        {
            get { return _unitLength; }
            set { _unitLength = value; }
        }
        /// <summary>
        /// The getter sorts the stored list in place on every read and returns that same instance,
        /// so changes a caller makes to the returned list alter this preference; the column and
        /// wall getters behave the same.
        /// </summary>
        public T_Double_List BeamSpacingList
        {
            get 
            { 
                _beamSpacingList.Sort(); 
                return _beamSpacingList; 
            }
            set { _beamSpacingList = value; }
        }
        public T_Double_List ColumnSpacingList
        {
            get 
            { 
                _columnSpacingList.Sort(); 
                return _columnSpacingList; 
            }
            set { _columnSpacingList = value; }
        }
        public T_Double_List WallSpacingList
        {
            get 
            { 
                _wallSpacingList.Sort(); 
                return _wallSpacingList; 
            }
            set { _wallSpacingList = value; }
        }
        #endregion

        #region 构造器

        public PrefDrawing()
        {
            Initialize();
        }

        /// <summary>
        /// Defaults: rounding 50, rebar display size 1, thickness scale 3.0, anchor rule 1,
        /// precision 1 and three empty spacing lists. The readers rely on these values for fields
        /// an older stream does not contain.
        /// </summary>
        public void Initialize()
        {
            _roundOff = 50;
            _expressRebarSize = 1;
            _thkScale = 3.0;
            _iAnchorRuleOfBeamRebar = 1;
            _precision = 1;

            _beamSpacingList = new T_Double_List();
            _columnSpacingList = new T_Double_List();
            _wallSpacingList = new T_Double_List();
        }
        #endregion
        /// <summary>
        /// 读取配置参数。
        /// </summary>
        /// <param name="myBinaryReader"></param>
        /// <returns></returns>
        static public PrefDrawing Read(BinaryReader myBinaryReader)
        {
            // ParaManager.Instance.PreferenceGeneral.Version must already hold the stream's
            // version, because every optional field below is gated on it. Example: version 61100
            // reads the two uints, the thickness scale and the anchor byte, then sets CM,
            // precision 1 and the default spacings without reading further bytes.
            PrefDrawing myPrefDrawing = new PrefDrawing();
            myPrefDrawing._roundOff = myBinaryReader.ReadUInt32();
            myPrefDrawing._expressRebarSize = myBinaryReader.ReadUInt32();
            //在文件版本号小于60718的情况下，文件不存在_thkScale字段
            if (ParaManager.Instance.PreferenceGeneral.Version >= 60718)
            {
                myPrefDrawing._thkScale = myBinaryReader.ReadDouble();
            }
            //在文件版本号小于61002的情况下，文件不存在_iAnchorRuleOfBeamRebar字段
            if (ParaManager.Instance.PreferenceGeneral.Version >= 61002)
            {
                myPrefDrawing._iAnchorRuleOfBeamRebar = myBinaryReader.ReadByte();
            }
            //在文件版本号小于61123的情况下，文件不存在_unitLength字段
            if (ParaManager.Instance.PreferenceGeneral.Version >= 61123)
            {
                // The unit is stored as one byte and cast to UnitLengthEnum. ParaManager's current
                // unit changes only on this branch, so the CM fallback below leaves ParaManager's
                // unit as it was.
                myPrefDrawing._unitLength = (UnitLengthEnum)myBinaryReader.ReadByte();

                //设置ParaManager单位长度静态值
                ParaManager.Instance.SetCurrentUnitLength(
                    myPrefDrawing._unitLength);
            }
            else
            {
                myPrefDrawing._unitLength = UnitLengthEnum.CM;
            }
            //在文件版本号小于61213的情况下，文件不存在_precision字段
            if (ParaManager.Instance.PreferenceGeneral.Version >= 61213)
            {
                myPrefDrawing._precision =
                    myBinaryReader.ReadByte();

                //设置ParaManager单位精度静态值
                ParaManager.Instance.SetUnitLengthPrecision(myPrefDrawing._precision);
            }
            else
            {
                myPrefDrawing._precision = 1;
            }

            //在文件版本号小于70322的情况下，文件不存在BeamSpacingList，ColumnSpacingList，WallSpacingList字段
            if (ParaManager.Instance.PreferenceGeneral.Version >= 70322)
            {
                myPrefDrawing._beamSpacingList = T_Double_List.Read(myBinaryReader);
                myPrefDrawing._columnSpacingList = T_Double_List.Read(myBinaryReader);
                myPrefDrawing._wallSpacingList = T_Double_List.Read(myBinaryReader);
            }
            else
            {
                // Streams without stored spacings get the same seven values, 50 to 200 in steps of
                // 25, in all three lists.
                double[] allSpacings = { 50, 75, 100, 125, 150, 175, 200 };
                foreach (double spacing in allSpacings)
                {
                    myPrefDrawing._beamSpacingList.Add(spacing);
                    myPrefDrawing._columnSpacingList.Add(spacing);
                    myPrefDrawing._wallSpacingList.Add(spacing);
                }
            }
            return myPrefDrawing;
        }

        static public PrefDrawing ReadFromParaManager(BinaryReader myBinaryReader)
        {
            // Same layout as Read, but gated on the file header version of MGDFile.INST, and here
            // the thickness scale is read unconditionally.
            PrefDrawing myPrefDrawing = new PrefDrawing();
            myPrefDrawing._roundOff = myBinaryReader.ReadUInt32();
            myPrefDrawing._expressRebarSize = myBinaryReader.ReadUInt32();
            myPrefDrawing._thkScale = myBinaryReader.ReadDouble();
            if (MGDFile.INST.FileHeader.FileVersion >= 2006101100)
            {
                // Without this byte the anchor rule keeps the default 1 from Initialize.
                myPrefDrawing._iAnchorRuleOfBeamRebar = myBinaryReader.ReadByte();
            }
            //在文件版本号小于2006112300的情况下，文件不存在_unitLength字段
            if (MGDFile.INST.FileHeader.FileVersion >= 2006112300)
            {
                myPrefDrawing._unitLength = (UnitLengthEnum)myBinaryReader.ReadByte();

                //设置ParaManager单位长度静态值
                ParaManager.Instance.SetCurrentUnitLength(
                    myPrefDrawing._unitLength);
            }
            else
            {
                myPrefDrawing._unitLength = UnitLengthEnum.CM;
            }
            //在文件版本号小于2006121300的情况下，文件不存在_precision字段
            if (MGDFile.INST.FileHeader.FileVersion >= 2006121300)
            {
                myPrefDrawing._precision =
                    myBinaryReader.ReadByte();

                //设置ParaManager单位精度静态值
                ParaManager.Instance.SetUnitLengthPrecision(myPrefDrawing._precision);
            }
            else
            {
                myPrefDrawing._precision = 1;
            }


            //在文件版本号小于2007032200的情况下，文件不存在BeamSpacingList，ColumnSpacingList，WallSpacingList字段
            if (MGDFile.INST.FileHeader.FileVersion >= 2007032200)
            {
                myPrefDrawing._beamSpacingList = T_Double_List.Read(myBinaryReader);
                myPrefDrawing._columnSpacingList = T_Double_List.Read(myBinaryReader);
                myPrefDrawing._wallSpacingList = T_Double_List.Read(myBinaryReader);
            }
            else
            {
                double[] allSpacings = { 50, 75, 100, 125, 150, 175, 200 };
                foreach (double spacing in allSpacings)
                {
                    myPrefDrawing._beamSpacingList.Add(spacing);
                    myPrefDrawing._columnSpacingList.Add(spacing);
                    myPrefDrawing._wallSpacingList.Add(spacing);
                }
            }
            return myPrefDrawing;
        }

        /// <summary>
        /// Always writes every field in the newest order: two uints, one double, anchor byte, unit
        /// byte, precision byte, then the beam, column and wall spacing lists. A reader matches
        /// this output only when its version check admits every optional field.
        /// </summary>
        public void Write(BinaryWriter myBinaryWriter)
        {
            myBinaryWriter.Write(_roundOff);
            myBinaryWriter.Write(_expressRebarSize);
            myBinaryWriter.Write(_thkScale);
            myBinaryWriter.Write(_iAnchorRuleOfBeamRebar);
            // The unit is narrowed to a byte to match the single ReadByte in the readers, so enum
            // values must fit in 0 to 255.
            myBinaryWriter.Write((byte)(int)_unitLength);
            myBinaryWriter.Write(_precision);

            _beamSpacingList.Write(myBinaryWriter);
            _columnSpacingList.Write(myBinaryWriter);
            _wallSpacingList.Write(myBinaryWriter);
        }

    }
}
