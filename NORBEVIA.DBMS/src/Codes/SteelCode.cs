/*
 * Holds steel connection and display settings, fills them with defaults, and copies them to and
 * from a binary stream in one fixed field order. Read starts from a default instance and
 * overwrites each field in turn. Whether it reads the last flag depends on the version in the
 * shared MGDFile.INST file header. Write always emits every field, so the two methods must list
 * the fields in the same order and with the same types.
 */
using DBMS.AppDB.File;
using System.IO;

namespace DBMS.AppDB.DataClass.Codes
{
  public class SteelCode
  {
    public uint ConnectBeamToBeam;
    public uint ConnectGirderToGirder;
    public uint ConnectColumnToColumn;
    public uint ConnectSlabToSlab;
    public uint ConnectBeamToBeam2;
    public uint ConnectGirderToBeam;
    public uint ConnectColumnToGirder;
    public double ConnectLocGirderToBeam;
    public double ConnectLocColumnToGirder;
    public double ConnectLocColumnToColumn;
    public double ConnectLocSlabToSlab;
    public uint ColumnTierFloorNum;
    public double MortarThick;
    public uint SubDisplayMethod;
    public bool IsDisplayPlateThick;
    private uint _momentConnSymbolNum;
    private uint _shearConnSymbolNum;
    private uint _momentConnSymbolSize;
    private uint _shearConnSymbolSize;
    private bool _isDefaultSteelConnectSymbol;

    /// <summary>
    /// Running Initialize here means every instance starts from the defaults, including the one
    /// Read builds before it overwrites the fields.
    /// </summary>
    public SteelCode()
    {
      this.Initialize();
    }

    /// <summary>
    /// Resets all twenty fields. Calling it on a loaded instance discards the values that were
    /// read.
    /// </summary>
    public void Initialize()
    {
      this.ConnectBeamToBeam = 0U;
      this.ConnectGirderToGirder = 0U;
      this.ConnectColumnToColumn = 0U;
      this.ConnectSlabToSlab = 12U;
      this.ConnectBeamToBeam2 = 2U;
      this.ConnectGirderToBeam = 2U;
      this.ConnectColumnToGirder = 2U;
      this.ConnectLocGirderToBeam = 700.0;
      this.ConnectLocColumnToGirder = 1500.0;
      this.ConnectLocColumnToColumn = 800.0;
      this.ConnectLocSlabToSlab = 800.0;
      this.ColumnTierFloorNum = 2U;
      this.MortarThick = 30.0;
      this.SubDisplayMethod = 2U;
      this.IsDisplayPlateThick = false;
      this._momentConnSymbolNum = 1U;
      this._shearConnSymbolNum = 8U;
      this._momentConnSymbolSize = 15U;
      this._shearConnSymbolSize = 15U;
      this._isDefaultSteelConnectSymbol = true;
    }

    /// <summary>
    /// These symbol properties pass straight through to private fields with no range check. Any
    /// uint is stored and later written as is.
    /// </summary>
    public uint MomentConnSymbolNum
    {
      get
      {
        return this._momentConnSymbolNum;
      }
      set
      {
        this._momentConnSymbolNum = value;
      }
    }

    public uint ShearConnSymbolNum
    {
      get
      {
        return this._shearConnSymbolNum;
      }
      set
      {
        this._shearConnSymbolNum = value;
      }
    }

    public uint MomentConnSymbolSize
    {
      get
      {
        return this._momentConnSymbolSize;
      }
      set
      {
        this._momentConnSymbolSize = value;
      }
    }

    public uint ShearConnSymbolSize
    {
      get
      {
        return this._shearConnSymbolSize;
      }
      set
      {
        this._shearConnSymbolSize = value;
      }
    }

    public bool IsDefaultSteelConnectSymbol
    {
      get
      {
        return this._isDefaultSteelConnectSymbol;
      }
      set
      {
        this._isDefaultSteelConnectSymbol = value;
      }
    }

    /// <summary>
    /// Reads seven uints (28 bytes), four doubles (32), a uint, a double, a uint (16 together), a
    /// one-byte bool, four uints (16), then an optional bool. That comes to 93 bytes, or 94 with
    /// the last flag. If the stream ends early, BinaryReader throws EndOfStreamException and no
    /// instance is returned.
    /// </summary>
    public static SteelCode Read(BinaryReader myBinaryReader)
    {
      SteelCode steelCode = new SteelCode();
      steelCode.ConnectBeamToBeam = myBinaryReader.ReadUInt32();
      steelCode.ConnectGirderToGirder = myBinaryReader.ReadUInt32();
      steelCode.ConnectColumnToColumn = myBinaryReader.ReadUInt32();
      steelCode.ConnectSlabToSlab = myBinaryReader.ReadUInt32();
      steelCode.ConnectBeamToBeam2 = myBinaryReader.ReadUInt32();
      steelCode.ConnectGirderToBeam = myBinaryReader.ReadUInt32();
      steelCode.ConnectColumnToGirder = myBinaryReader.ReadUInt32();
      steelCode.ConnectLocGirderToBeam = myBinaryReader.ReadDouble();
      steelCode.ConnectLocColumnToGirder = myBinaryReader.ReadDouble();
      steelCode.ConnectLocColumnToColumn = myBinaryReader.ReadDouble();
      steelCode.ConnectLocSlabToSlab = myBinaryReader.ReadDouble();
      steelCode.ColumnTierFloorNum = myBinaryReader.ReadUInt32();
      steelCode.MortarThick = myBinaryReader.ReadDouble();
      steelCode.SubDisplayMethod = myBinaryReader.ReadUInt32();
      steelCode.IsDisplayPlateThick = myBinaryReader.ReadBoolean();
      steelCode._momentConnSymbolNum = myBinaryReader.ReadUInt32();
      steelCode._shearConnSymbolNum = myBinaryReader.ReadUInt32();
      steelCode._momentConnSymbolSize = myBinaryReader.ReadUInt32();
      steelCode._shearConnSymbolSize = myBinaryReader.ReadUInt32();
      // Below this header version the stream is read as having no trailing flag byte, so the field
      // keeps its default of true. Reading it anyway would take a byte from whatever data follows.
      if (MGDFile.INST.FileHeader.FileVersion >= 2006080800U)
        steelCode._isDefaultSteelConnectSymbol = myBinaryReader.ReadBoolean();
      return steelCode;
    }

    /// <summary>
    /// Writes the fields in the same order and with the same widths as Read. Changing the type of
    /// any field, for example uint to int, would still write four bytes, but it changes how Read
    /// must decode them.
    /// </summary>
    public void Write(BinaryWriter myBinaryWriter)
    {
      myBinaryWriter.Write(this.ConnectBeamToBeam);
      myBinaryWriter.Write(this.ConnectGirderToGirder);
      myBinaryWriter.Write(this.ConnectColumnToColumn);
      myBinaryWriter.Write(this.ConnectSlabToSlab);
      myBinaryWriter.Write(this.ConnectBeamToBeam2);
      myBinaryWriter.Write(this.ConnectGirderToBeam);
      myBinaryWriter.Write(this.ConnectColumnToGirder);
      myBinaryWriter.Write(this.ConnectLocGirderToBeam);
      myBinaryWriter.Write(this.ConnectLocColumnToGirder);
      myBinaryWriter.Write(this.ConnectLocColumnToColumn);
      myBinaryWriter.Write(this.ConnectLocSlabToSlab);
      myBinaryWriter.Write(this.ColumnTierFloorNum);
      myBinaryWriter.Write(this.MortarThick);
      myBinaryWriter.Write(this.SubDisplayMethod);
      myBinaryWriter.Write(this.IsDisplayPlateThick);
      myBinaryWriter.Write(this._momentConnSymbolNum);
      myBinaryWriter.Write(this._shearConnSymbolNum);
      myBinaryWriter.Write(this._momentConnSymbolSize);
      myBinaryWriter.Write(this._shearConnSymbolSize);
      // The trailing flag is written whatever the version, so the output is always 94 bytes.
      myBinaryWriter.Write(this._isDefaultSteelConnectSymbol);
    }
  }
}
