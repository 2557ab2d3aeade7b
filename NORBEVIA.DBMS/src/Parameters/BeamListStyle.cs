/*
 * Holds the layout settings for a beam list drawing as plain get/set fields, and reads or writes
 * them as one binary record. Read builds a new instance from the fields in a fixed order. It reads
 * three later groups only when the global file header's version reaches a threshold, then skips
 * two reserved Int32 values. Write emits the same fields in the same order, always including every
 * later group and two zero Int32 values. Read relies on MGDFile.INST.FileHeader already holding
 * the version of the stream being read.
 */
namespace DBMS.AppDB.DataClass.Parameters
{
   /// <summary>
   /// The properties pass values straight through with no checks, so zero, negative or NaN values
   /// are stored as given.
   /// </summary>
   public class BeamListStyle
   {
      /// <summary>
      /// A through G are the first seven doubles of the binary record, in that order.
      /// </summary>
      private double m_dA;
      private double m_dB;
      private double m_dC;
      private double m_dD;
      private double m_dE;
      private double m_dF;
      private double m_dG;
      private double m_dDiaScale;
      private double m_dDistanceScale;
      /// <summary>
      /// Lists_X and Lists_Y are signed and take four bytes each in the stream.
      /// </summary>
      private int m_nLists_X;
      private int m_nLists_Y;
      private bool m_bSlabVisable;
      private double m_dSlabThickness;
      private bool m_bBeamDimVisible;
      /// <summary>
      /// These five fields exist only in newer streams; when Read's version checks skip them, they
      /// keep their defaults of 0 or false.
      /// </summary>
      private double _sectionRatio;
      private double _columnCuttingDistance;
      private double _seperateDistance;
      private bool _hideDrawingBoundary;
      private double _drawingBoundaryWidth;

      private double m_dDepthScaleUpRatio;
      private double m_dScaleUpRatioBetweenLayers;

      /// <summary>
      /// The constructor leaves both strings null. BinaryWriter.Write(string) throws
      /// ArgumentNullException on null, so both must be set before calling Write.
      /// </summary>
      private string m_sPaperPath;
      private string m_sPaperName;

      /// <summary>
      /// These four values are unsigned and use ReadUInt32 and Write(uint), four bytes each,
      /// whatever their prefixes suggest.
      /// </summary>
      private uint m_dDrawingScale;
      private uint m_dMemberScale;
      private uint m_nFormColNum;
      private uint m_nFormRowNum;
      private double m_dDistanceBetweenCols;
      private double m_dDistanceBetweenRows;

      /// <summary>
      /// Every field starts at its type default: 0 for numbers, false for flags and null for
      /// strings.
      /// </summary>
      public BeamListStyle()
      {
      }

      public double A
      {
         get { return m_dA; }
         set { m_dA = value; }
      }

      public double B
      {
         get { return m_dB; }
         set { m_dB = value; }
      }

      public double C
      {
         get { return m_dC; }
         set { m_dC = value; }
      }

      public double D
      {
         get { return m_dD; }
         set { m_dD = value; }
      }

      public double E
      {
         get { return m_dE; }
         set { m_dE = value; }
      }

      public double F
      {
         get { return m_dF; }
         set { m_dF = value; }
      }

      public double G
      {
         get { return m_dG; }
         set { m_dG = value; }
      }

      public double DiaScale
      {
         get { return m_dDiaScale; }
         set { m_dDiaScale = value; }
      }

      public double DistanceScale
      {
         get { return m_dDistanceScale; }
         set { m_dDistanceScale = value; }
      }

      public int Lists_X
      {
         get { return m_nLists_X; }
         set { m_nLists_X = value; }
      }

      public int Lists_Y
      {
         get { return m_nLists_Y; }
         set { m_nLists_Y = value; }
      }

      public bool SlabVisable
      {
         get { return m_bSlabVisable; }
         set { m_bSlabVisable = value; }
      }

      public double SlabThickness
      {
         get { return m_dSlabThickness; }
         set { m_dSlabThickness = value; }
      }

      public bool BeamDimVisible
      {
         get { return m_bBeamDimVisible; }
         set { m_bBeamDimVisible = value; }
      }

      public double DepthScaleUpRatio
      {
         get { return m_dDepthScaleUpRatio; }
         set { m_dDepthScaleUpRatio = value; }
      }

      public double ScaleUpRatioBetweenLayers
      {
         get { return m_dScaleUpRatioBetweenLayers; }
         set { m_dScaleUpRatioBetweenLayers = value; }
      }

      public string PaperPath
      {
         get { return m_sPaperPath; }
         set { m_sPaperPath = value; }
      }

      public string PaperName
      {
         get { return m_sPaperName; }
         set { m_sPaperName = value; }
      }

      public uint DrawingScale
      {
         get { return m_dDrawingScale; }
         set { m_dDrawingScale = value; }
      }

      public uint MemberScale
      {
         get { return m_dMemberScale; }
         set { m_dMemberScale = value; }
      }

      public uint FormColNum
      {
         get { return m_nFormColNum; }
         set { m_nFormColNum = value; }
      }

      public uint FormRowNum
      {
         get { return m_nFormRowNum; }
         set { m_nFormRowNum = value; }
      }

      public double DistanceBetweenCols
      {
         get { return m_dDistanceBetweenCols; }
         set { m_dDistanceBetweenCols = value; }
      }

      public double DistanceBetweenRows
      {
         get { return m_dDistanceBetweenRows; }
         set { m_dDistanceBetweenRows = value; }
      }
      
      public double SectionRatio
      {
         get { return _sectionRatio; }
         set { _sectionRatio = value; }
      }

      public double ColumnCuttingDistance
      {
         get { return _columnCuttingDistance; }
         set { _columnCuttingDistance = value; }
      }

      public double SeperateDistance
      {
         get { return _seperateDistance; }
         set { _seperateDistance = value; }
      }

      public bool HideDrawingBoundary
      {
         get { return _hideDrawingBoundary; }
         set { _hideDrawingBoundary = value; }
      }

      public double DrawingBoundaryWidth
      {
         get { return _drawingBoundaryWidth; }
         set { _drawingBoundaryWidth = value; }
      }

      /// <summary>
      /// Reads fields in exactly the order Write emits them: doubles take 8 bytes, Int32 and UInt32
      /// take 4, a bool takes 1, and strings carry a length prefix. A stream that ends early makes
      /// the reader throw EndOfStreamException, and no partial instance is returned.
      /// </summary>
      public static BeamListStyle Read(System.IO.BinaryReader myBinaryReader)
      {
         BeamListStyle myBeamListStyle = new BeamListStyle();
         myBeamListStyle.m_dA = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dB = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dC = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dD = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dE = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dF = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dG = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dDiaScale = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dDistanceScale = myBinaryReader.ReadDouble();
         myBeamListStyle.m_nLists_X = myBinaryReader.ReadInt32();
         myBeamListStyle.m_nLists_Y = myBinaryReader.ReadInt32();
         myBeamListStyle.m_bSlabVisable = myBinaryReader.ReadBoolean();
         myBeamListStyle.m_dSlabThickness = myBinaryReader.ReadDouble();
         myBeamListStyle.m_bBeamDimVisible = myBinaryReader.ReadBoolean();
         myBeamListStyle.m_dDepthScaleUpRatio = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dScaleUpRatioBetweenLayers = myBinaryReader.ReadDouble();
         myBeamListStyle.m_sPaperPath = myBinaryReader.ReadString();
         myBeamListStyle.m_sPaperName = myBinaryReader.ReadString();
         myBeamListStyle.m_dDrawingScale = myBinaryReader.ReadUInt32();
         myBeamListStyle.m_dMemberScale = myBinaryReader.ReadUInt32();
         myBeamListStyle.m_nFormColNum = myBinaryReader.ReadUInt32();
         myBeamListStyle.m_nFormRowNum = myBinaryReader.ReadUInt32();
         myBeamListStyle.m_dDistanceBetweenCols = myBinaryReader.ReadDouble();
         myBeamListStyle.m_dDistanceBetweenRows = myBinaryReader.ReadDouble();

         // The version checks are cumulative. For example, a header version of 2010112000 passes
         // only this first check, so only _sectionRatio is read and the later four fields stay at
         // their defaults.
         if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2010111800)
         {
            myBeamListStyle._sectionRatio = myBinaryReader.ReadDouble();
         }

         // The column cutting distance and separate distance are read together, so they are
         // present or absent as a pair.
         if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2010112500)
         {
            myBeamListStyle._columnCuttingDistance = myBinaryReader.ReadDouble();
            myBeamListStyle._seperateDistance = myBinaryReader.ReadDouble();
         }

         // The boundary flag (1 byte) and its width (8 bytes) are read together under the newest
         // threshold.
         if (DBMS.AppDB.File.MGDFile.INST.FileHeader.FileVersion >= 2010112900)
         {
            myBeamListStyle._hideDrawingBoundary = myBinaryReader.ReadBoolean();
            myBeamListStyle._drawingBoundaryWidth = myBinaryReader.ReadDouble();
         }

         // Both reserved Int32 slots must be consumed, even though they are discarded, so the
         // reader ends up just past this record for whatever reads next.
         myBinaryReader.ReadInt32();// for future
         myBinaryReader.ReadInt32();// for future
         return myBeamListStyle;
      }

      /// <summary>
      /// Always writes the newest layout. A stream written here reads back correctly only when the
      /// header version in effect during Read is at least the newest threshold in Read; otherwise
      /// the extra fields would be misread as the reserved slots and what follows.
      /// </summary>
      public void Write(System.IO.BinaryWriter myBinaryWriter)
      {
         myBinaryWriter.Write(m_dA);
         myBinaryWriter.Write(m_dB);
         myBinaryWriter.Write(m_dC);
         myBinaryWriter.Write(m_dD);
         myBinaryWriter.Write(m_dE);
         myBinaryWriter.Write(m_dF);
         myBinaryWriter.Write(m_dG);
         myBinaryWriter.Write(m_dDiaScale);
         myBinaryWriter.Write(m_dDistanceScale);
         myBinaryWriter.Write(m_nLists_X);
         myBinaryWriter.Write(m_nLists_Y);
         myBinaryWriter.Write(m_bSlabVisable);
         myBinaryWriter.Write(m_dSlabThickness);
         myBinaryWriter.Write(m_bBeamDimVisible);
         myBinaryWriter.Write(m_dDepthScaleUpRatio);
         myBinaryWriter.Write(m_dScaleUpRatioBetweenLayers);

         // Each string goes out with a length prefix that ReadString on the Read side depends on.
         myBinaryWriter.Write(m_sPaperPath);
         myBinaryWriter.Write(m_sPaperName);

         myBinaryWriter.Write(m_dDrawingScale);
         myBinaryWriter.Write(m_dMemberScale);
         myBinaryWriter.Write(m_nFormColNum);
         myBinaryWriter.Write(m_nFormRowNum);
         myBinaryWriter.Write(m_dDistanceBetweenCols);
         myBinaryWriter.Write(m_dDistanceBetweenRows);

         // These fields are written unconditionally, unlike Read, which checks the file version
         // before reading them.
         myBinaryWriter.Write(_sectionRatio);
         myBinaryWriter.Write(_columnCuttingDistance);
         myBinaryWriter.Write(_seperateDistance);

         myBinaryWriter.Write(_hideDrawingBoundary);
         myBinaryWriter.Write(_drawingBoundaryWidth);

         // The literal 0 is an int, so each call uses Write(int) and emits four bytes, matching
         // the two ReadInt32 calls that skip these reserved slots.
         myBinaryWriter.Write(0);
         myBinaryWriter.Write(0);
      }
   }
}
