// Stands in for the CAD engine's ActiveX object model: the members of the 005 interfaces that the
// program never calls. Properties keep what they are given (default otherwise); methods throw.
using System;
using System.Collections;

namespace AxVDrawLib5.Com
{
    internal partial class ComFilterObject
    {
        public object LayOuts { get; set; }
        public object Labels { get; set; }
        public object PenStyles { get; set; }
        public object TextStyles { get; set; }
        public object DimStyles { get; set; }
        public object Blocks { get; set; }
        public bool NestedObjects { get; set; }
        public short Visible { get; set; }
    }

    internal partial class ComLineType
    {
        public bool CopyFrom(VDrawI5.vdLineType from) { throw new NotImplementedException(); }
        public short GetFlagAt(int Index) { throw new NotImplementedException(); }
        public void SetFlagAt(int Index, short nvalue) { throw new NotImplementedException(); }
        public string GetShapeStyleAt(int Index) { throw new NotImplementedException(); }
        public void SetShapeStyleAt(int Index, string nvalue) { throw new NotImplementedException(); }
        public short GetShapeNumberAt(int Index) { throw new NotImplementedException(); }
        public void SetShapeNumberAt(int Index, short nvalue) { throw new NotImplementedException(); }
        public void GetShapeOffsetAt(int Index, ref double x, ref double y) { throw new NotImplementedException(); }
        public void SetShapeOffsetAt(int Index, double x, double y) { throw new NotImplementedException(); }
        public double GetShapeScaleAt(int Index) { throw new NotImplementedException(); }
        public void SetShapeScaleAt(int Index, double nvalue) { throw new NotImplementedException(); }
        public double GetShapeRotationAt(int Index) { throw new NotImplementedException(); }
        public void SetShapeRotationAt(int Index, double nvalue) { throw new NotImplementedException(); }
        public string GetTextAt(int Index) { throw new NotImplementedException(); }
        public void SetTextAt(int Index, string nvalue) { throw new NotImplementedException(); }
        public int Index { get; set; }
    }

    internal partial class ComXyz
    {
        public VDrawI5.VdConstXYZFlag Flag { get; set; }
    }

    internal partial class ComMatrix
    {
        public void RotateX(double rotvalue) { throw new NotImplementedException(); }
        public void RotateY(double rotvalue) { throw new NotImplementedException(); }
        public void ExtrudeMatrix(double extrutionX, double extrutionY, double extrutionZ) { throw new NotImplementedException(); }
        public VDrawI5.vdxyz Rotations { get; set; }
        public object MatrixProperties { get; set; }
    }

    internal partial class ComActions
    {
        public bool DisableRedraw { get; set; }
        public bool DisableUndoGroup { get; set; }
        public bool Disable3d { get; set; }
        public bool EnableAsyncOpen { get; set; }
        public bool DisableMouseStockEvents { get; set; }
        public bool DisableXrefToolTips { get; set; }
        public bool EnableFileFromCache { get; set; }
        public bool EnableExplodeDimensions { get; set; }
        public bool EnableTransparentTestImages { get; set; }
        public bool DisableMouseWheelPan { get; set; }
        public bool DisableSavePreview { get; set; }
        public bool IgnoreLockLayers { get; set; }
        public bool EnableTTF3dText { get; set; }
        public bool InverseMouseWheelZoom { get; set; }
        public bool TranslateKeyEvents { get; set; }
        public bool TopMostToolTip { get; set; }
        public bool WidenLinePreview { get; set; }
        public bool DisableSaveImageList { get; set; }
        public bool FilterPretranslateMessages { get; set; }
        public bool EnableAutoNormal { get; set; }
        public bool EnableSyncOpen { get; set; }
        public bool EnableFullCircleArc { get; set; }
        public bool DisableVdrawDxf { get; set; }
        public bool RedrawByWindowRect { get; set; }
        public bool EnableMonochrome3DImage { get; set; }
        public bool EnableUndoWriteIfGroupOnly { get; set; }
        public bool DisableShowPrinterPaper { get; set; }
        public bool EnableDrawPatternMethod2 { get; set; }
    }

    internal partial class ComRender
    {
        /// <summary>
        /// These conversions between view coordinates and pixels throw, unlike the engine's render
        /// object, which converts the values in the ref arguments.
        /// </summary>
        public void ViewToPixel(double x1, double y1, ref int xx, ref int yy) { throw new NotImplementedException(); }
        public void PixelToView(int x, int y, ref double xx, ref double yy) { throw new NotImplementedException(); }
        public VDrawI5.VdConstMixMode Setrop(VDrawI5.VdConstMixMode newRop) { throw new NotImplementedException(); }
        public void Drawline(double x1, double y1, double z1, double x2, double y2, double z2, double Thickness) { throw new NotImplementedException(); }
        public bool GetTextSize(string TextString, VDrawI5.vdTextstyle tstyle, double Height, ref double duWidth, ref double duHeight) { throw new NotImplementedException(); }
        public void ClearBkColor(int color) { throw new NotImplementedException(); }
        public void GetWindowExt(ref int Left, ref int Top, ref int Right, ref int Bottom) { throw new NotImplementedException(); }
        public void PushMatrix() { throw new NotImplementedException(); }
        public void PopMatrix() { throw new NotImplementedException(); }
        public void SelectWorldMatrix() { throw new NotImplementedException(); }
        public void WorldToView(ref double x1, ref double y1, ref double z1) { throw new NotImplementedException(); }
        public void ViewToWorld(ref double x1, ref double y1, ref double z1) { throw new NotImplementedException(); }
        public void GetViewCenter(ref double x1, ref double y1, ref double z1) { throw new NotImplementedException(); }
        public void BeginFillRegion(int FillColor, VDrawI5.VdConstFill FillMode) { throw new NotImplementedException(); }
        public void CombineFillRegion(int Mode) { throw new NotImplementedException(); }
        public void FillRegion(object props) { throw new NotImplementedException(); }
        public void ClearFillRegion() { throw new NotImplementedException(); }
        public void DrawImage(object Picture, VDrawI5.vdxyz lowerLeft, double destHeight, short Flag) { throw new NotImplementedException(); }
        public void LockPen(int PenColor, int FillColor, int FillBkColor, VDrawI5.VdConstPen PenStyle, double PenWidth) { throw new NotImplementedException(); }
        public void UnLockPen() { throw new NotImplementedException(); }
        public void ClearBkColorEx(VDrawI5.vdColor color) { throw new NotImplementedException(); }
        public void LockPenEx(VDrawI5.vdColor PenColor, VDrawI5.vdColor FillColor, VDrawI5.vdColor FillBkColor, VDrawI5.VdConstPen PenStyle, double PenWidth) { throw new NotImplementedException(); }
        public void BeginFillRegionEx(VDrawI5.vdColor FillColor, VDrawI5.VdConstFill FillMode) { throw new NotImplementedException(); }
        public void Select_PenEx(VDrawI5.VdConstPen PenStyle, VDrawI5.vdColor color, double PenWidth) { throw new NotImplementedException(); }
        public bool IsPointVisible(object pt) { throw new NotImplementedException(); }
        public int Hdc { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public VDrawI5.VdConstPrintMode PrinterMode { get; set; }
        public VDrawI5.VdConstDrawMode DrawMode { get; set; }
        public int CurveResolution { get; set; }
        public VDrawI5.vdmatrix Matrix { get; set; }
        public VDrawI5.vdPalette Palette { get; set; }
    }

    internal partial class ComSelection
    {
        public bool SetPosition(VDrawI5.vdFigure entity) { throw new NotImplementedException(); }
        public VDrawI5.vdFigure Add(string Name) { throw new NotImplementedException(); }
        public VDrawI5.vdFigure FindName(string Name) { throw new NotImplementedException(); }
    }

    internal partial class ComSelections
    {
        public bool AddItem(VDrawI5.vdSelection Object) { throw new NotImplementedException(); }
    }

    internal partial class ComLayouts
    {
        public bool SetPosition(VDrawI5.vdLayout entity) { throw new NotImplementedException(); }
        public bool AddItem(VDrawI5.vdLayout Object) { throw new NotImplementedException(); }
        public bool RemoveItem(VDrawI5.vdLayout Object) { throw new NotImplementedException(); }
        public void ChangeOrder(VDrawI5.vdLayout Object, short ToBack) { throw new NotImplementedException(); }
        public bool MoveBefore(VDrawI5.vdLayout sourceObj, VDrawI5.vdLayout destObj) { throw new NotImplementedException(); }
        public bool MoveAfter(VDrawI5.vdLayout sourceObj, VDrawI5.vdLayout destObj) { throw new NotImplementedException(); }
        public VDrawI5.vdLayout Start { get; set; }
        public VDrawI5.vdLayout Last { get; set; }
        public VDrawI5.vdLayout Next { get; set; }
        public VDrawI5.vdLayout Previous { get; set; }
    }

    internal partial class ComPrint
    {
        /// <summary>
        /// PrintExtends and Preview throw here, unlike the engine, which prints and previews
        /// through them; in this stub a print goes through PrintOut, and a preview through
        /// AttachPreview into a window the caller gives.
        /// </summary>
        public void PrintExtends() { throw new NotImplementedException(); }
        public void Preview() { throw new NotImplementedException(); }
        public void PrinterDeviceDefaults(ref int hDevNames, ref int hDevMode, VDrawI5.VdConstPrintDev Mode) { throw new NotImplementedException(); }
        public void PreviewDlgInit(bool Inches, bool Extends, bool ScaledFit) { throw new NotImplementedException(); }
        public object GetDeviceCapabilities(VDrawI5.VdConstPrinterCapability capId) { throw new NotImplementedException(); }
        public object PrintScale { get; set; }
        public object PrintWindow { get; set; }
        public bool OutInBlackWhite { get; set; }
        public int PrinterDC { get; set; }
        /// <summary>
        /// Both the getter and the setter of this per-colour indexer throw, so unlike the other
        /// properties in this file it stores no value.
        /// </summary>
        public double this[short ColorIndex] { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        public string DocumentName { get; set; }
        public VDrawI5.VdConstPrintOrient Orientation { get; set; }
        public object Margins { get; set; }
        public bool PrintAsAPIWhenPossible { get; set; }
        public short MaxBitmapSize { get; set; }
        public VDrawI5.PrinterFlag Flag { get; set; }
        /// <summary>
        /// This property only stores its value: the stub's print job takes its copy count from
        /// element 6 of Mode, and PrinterSetup writes the dialog's copies back there, so setting
        /// Copies changes nothing that is printed, unlike the engine's printer object.
        /// </summary>
        public short Copies { get; set; }
        public string Paper { get; set; }
        public int ActivePaperWidth { get; set; }
        public int ActivePaperHeight { get; set; }
    }

    internal partial class ComXProperties
    {
        public bool SetPosition(VDrawI5.vdXProperty entity) { throw new NotImplementedException(); }
        public VDrawI5.vdXProperties GetFilterData(string Name) { throw new NotImplementedException(); }
    }

    internal partial class ComTextstyles
    {
        public bool SetPosition(VDrawI5.vdTextstyle entity) { throw new NotImplementedException(); }
    }

    internal partial class ComDimstyles
    {
        public bool SetPosition(VDrawI5.vdDimstyle entity) { throw new NotImplementedException(); }
    }

    internal partial class ComBlock
    {
        public bool SetPosition(VDrawI5.vdFigure entity) { throw new NotImplementedException(); }
        public VDrawI5.vdArc AddArc(object CenterPoint, double Radius, double StartAngle, double EndAngle) { throw new NotImplementedException(); }
        public VDrawI5.vdEllipse AddEllipse(object CenterPoint, double MajorLength, double MinorLength) { throw new NotImplementedException(); }
        public VDrawI5.vdImage AddImage(string FileName, object InsertionPoint, double Scale) { throw new NotImplementedException(); }
        public VDrawI5.vdDimension AddDimAligned(object ExtLine1Point, object ExtLine2Point, object LinePosition) { throw new NotImplementedException(); }
        public VDrawI5.vdDimension AddDimRotated(object ExtLine1Point, object ExtLine2Point, object LinePosition, double RotationAngle) { throw new NotImplementedException(); }
        public void ChangeOrder(VDrawI5.vdFigure Object, short ToBack) { throw new NotImplementedException(); }
        public VDrawI5.vdPoint AddPoint(object point) { throw new NotImplementedException(); }
        public void XrefLayerControl() { throw new NotImplementedException(); }
        public void XrefReLoad() { throw new NotImplementedException(); }
        public VDrawI5.vd3DFace Add3DFace(object VertexList) { throw new NotImplementedException(); }
        public VDrawI5.vdPolyface AddPolyFace(object VertexList, object FaceList) { throw new NotImplementedException(); }
        public VDrawI5.vdDimension AddDimDiameter(object DefPoint1, object DefPoint2) { throw new NotImplementedException(); }
        public VDrawI5.vdDimension AddDimRadial(object CenterPoint, object DefPoint2) { throw new NotImplementedException(); }
        public VDrawI5.vdPolyhatch AddPolyHatch() { throw new NotImplementedException(); }
        public VDrawI5.vdViewport AddViewPort(object CenterPoint, double Width, double Height) { throw new NotImplementedException(); }
        public VDrawI5.vdDimension AddDimAngular(object AngleVertex, object FirstEndPoint, object SecondEndPoint, object LinePosition) { throw new NotImplementedException(); }
        /// <summary>
        /// RenderToBitmap throws, unlike the engine's block, which draws its contents into an image
        /// of the given size.
        /// </summary>
        public object RenderToBitmap(int ImageWidth, int ImageHeight) { throw new NotImplementedException(); }
        public bool MoveBefore(VDrawI5.vdFigure sourceObj, VDrawI5.vdFigure destObj) { throw new NotImplementedException(); }
        public bool MoveAfter(VDrawI5.vdFigure sourceObj, VDrawI5.vdFigure destObj) { throw new NotImplementedException(); }
        public VDrawI5.vdLayers XrefLayers { get; set; }
        public VDrawI5.vdDocument XrefDocument { get; set; }
    }

    internal partial class ComLayout
    {
        /// <summary>
        /// GetBoundingBox throws here, unlike the engine's layout, which returns the extents of its
        /// drawing; the stub's fit-to-paper scale gets its extents from ComDocument.Extents over
        /// the layout's entities instead.
        /// </summary>
        public object GetBoundingBox() { throw new NotImplementedException(); }
        public void TransPoint(ref object point, int from, int to) { throw new NotImplementedException(); }
        public void TransEntity(VDrawI5.vdFigure entity, int from, int to) { throw new NotImplementedException(); }
        public void TransBoundary(ref object Boundary, int from, int to) { throw new NotImplementedException(); }
        public void Rp2World(ref object point) { throw new NotImplementedException(); }
        public VDrawI5.vdViewport ActiveViewPort { get; set; }
        public VDrawI5.VdConstSpaceMode SpaceMode { get; set; }
        public object Limits { get; set; }
        public VDrawI5.vdPrint Printer { get; set; }
        public object Axis3DRotations { get; set; }
        public object TargetPoint { get; set; }
        public VDrawI5.VdConstDrawMode View3DMode { get; set; }
        public VDrawI5.VdConstShowEdge showEdge { get; set; }
        public VDrawI5.vdSectionClips Sections { get; set; }
        public double LensAngle { get; set; }
        public double FocalLength { get; set; }
        public VDrawI5.VdConstPerspectiveMod PerspectiveMod { get; set; }
        public VDrawI5.vdmatrix Matrix { get; set; }
        public double Elevation { get; set; }
    }

    internal partial class ComFigure
    {
        public bool Break(object p1, object p2, ref VDrawI5.vdFigure thisEntity, ref VDrawI5.vdFigure newEntity) { throw new NotImplementedException(); }
        public VDrawI5.vdPolyface GetPolyFace(int numCurveSegmnets) { throw new NotImplementedException(); }
        public string URL { get; set; }
        public string ToolTip { get; set; }
        public object ExtrusionVector { get; set; }
    }

    internal partial class ComPolyline
    {
        public void FilletRadius(double Radius) { throw new NotImplementedException(); }
        public void FilletRadiusAtIndex(double Radius, int Index) { throw new NotImplementedException(); }
        public bool Union(VDrawI5.vdFigure withFigure) { throw new NotImplementedException(); }
        public VDrawI5.VdConstSplineFlag SPlineFlag { get; set; }
        public bool CLOCKWISE { get; set; }
        public bool DrawPatternMethod2 { get; set; }
        public int SolidFillTransparency { get; set; }
    }

    internal partial class ComCircle
    {
        public bool DrawPatternMethod2 { get; set; }
        public int SolidFillTransparency { get; set; }
    }

    internal partial class ComArc
    {
        public void SetHatchPattern(VDrawI5.vdHatchPattern pattern) { throw new NotImplementedException(); }
        public VDrawI5.vdHatchPattern GetHatchPattern() { throw new NotImplementedException(); }
        public VDrawI5.vdColor FillBkColor { get; set; }
        public VDrawI5.vdColor FillColor { get; set; }
        public VDrawI5.VdConstFill FillMode { get; set; }
        public string hatchBlock { get; set; }
        public double hatchScale { get; set; }
        public double hatchAngle { get; set; }
        public bool ShowBoundary { get; set; }
        public bool DrawPatternMethod2 { get; set; }
        public int SolidFillTransparency { get; set; }
    }

    internal partial class ComEllipse
    {
        public void SetHatchPattern(VDrawI5.vdHatchPattern pattern) { throw new NotImplementedException(); }
        public VDrawI5.vdHatchPattern GetHatchPattern() { throw new NotImplementedException(); }
        public VDrawI5.vdColor FillBkColor { get; set; }
        public VDrawI5.vdColor FillColor { get; set; }
        public VDrawI5.VdConstFill FillMode { get; set; }
        public string hatchBlock { get; set; }
        public double hatchScale { get; set; }
        public double hatchAngle { get; set; }
        public bool ShowBoundary { get; set; }
        public bool DrawPatternMethod2 { get; set; }
        public int SolidFillTransparency { get; set; }
    }

    internal partial class ComText
    {
        public VDrawI5.VdConstTextstyleFlag Flag { get; set; }
    }

    internal partial class ComDimension
    {
        public object GetDimOverWriteValue(VDrawI5.VdConstDimOverWrite idtype) { throw new NotImplementedException(); }
        public void SetDimOverWriteValue(VDrawI5.VdConstDimOverWrite idtype, object nvalue) { throw new NotImplementedException(); }
        public bool HasOverWriteValue(VDrawI5.VdConstDimOverWrite idtype) { throw new NotImplementedException(); }
    }

    internal partial class ComInsert
    {
        public VDrawI5.vdmatrix TransformMatrix { get; set; }
    }

}
