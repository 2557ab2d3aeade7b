/*
 * Declares the COM binding through which managed code drives an arc entity of a native drawing
 * component. Every accessor and method is marked InternalCall with a DispId, so the runtime
 * forwards each call to the underlying COM object and no managed body exists. The interface
 * extends vdFigure, and TypeLibType(4160) marks it dual and dispatchable, so members can be
 * reached through the vtable or through IDispatch by DispId. Strings cross as BSTRs, members typed
 * object cross as VARIANTs, and other entity types cross as interface pointers.
 */
namespace VDrawI5
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must equal the interface ID the native component exposes, because casting a COM
    /// object to vdArc issues a QueryInterface for it. For a ComImport interface the declaration
    /// order below fixes the vtable slots, so inserting, removing or reordering members shifts
    /// every later slot and sends early-bound calls to the wrong native function.
    /// </summary>
    [ComImport, Guid("EB2A6A71-49B3-445E-BC78-004EC5251937"), TypeLibType(4160)]
    public interface vdArc : vdFigure
    {
        [DispId(0x1388)]
        int objectptr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1388), TypeLibFunc(0x40)] get; }
        [DispId(1)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }
        [DispId(7)]
        string Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [DispId(0x36)]
        string Handle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void Update();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Erase();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        [DispId(100)]
        vdXProperties XProperties { [MethodImpl(MethodImplOptions.InternalCall), DispId(100)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x1000)]
        bool Deleted { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1000)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1000)] set; }
        [DispId(2)]
        string LayerName { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }
        [DispId(3)]
        VdConstHighLight HighLight { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }
        [DispId(4)]
        vdColor PenColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        VdConstPen PenStyle { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] set; }
        [DispId(6)]
        double PenWidth { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }
        [DispId(9)]
        bool VisibleOnScreen { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void Invalidate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundingBox();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void Move([In, MarshalAs(UnmanagedType.Struct)] object FromPoint, [In, MarshalAs(UnmanagedType.Struct)] object ToPoint);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        void Rotate([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double RotAngle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        void Scale([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IntersectWith([In, MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In] VdConstInters intersectOption);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfbf)]
        bool Break([In, MarshalAs(UnmanagedType.Struct)] object p1, [In, MarshalAs(UnmanagedType.Struct)] object p2, [In, Out, MarshalAs(UnmanagedType.Interface)] ref vdFigure thisEntity, [In, Out, MarshalAs(UnmanagedType.Interface)] ref vdFigure newEntity);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        void ScaleEntity([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        [DispId(50)]
        bool ShowGrips { [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(50)] set; }
        [DispId(0x33)]
        object Grips { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)]
        void DrawGrips();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)]
        void MoveGripPointsAt([In, MarshalAs(UnmanagedType.Struct)] object Indexes, [In] double dx, [In] double dy, [In, Optional, DefaultParameterValue(0.0)] double dz);
        [DispId(0x37)]
        double Thickness { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] set; }
        [DispId(0x38)]
        double Area { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }
        [DispId(0x39)]
        double Length { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)] get; }
        [DispId(0x3a)]
        string URL { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3a)] set; }
        [DispId(0x3b)]
        string ToolTip { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)] set; }
        [DispId(0x3c)]
        vdLayer LayerEntity { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3c)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0xfbe)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Explode([In, Optional, DefaultParameterValue(false)] bool KeepEntity);
        [DispId(0x3e8)]
        double LineTypeScale { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e8)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e8)] set; }
        [DispId(0x3e9)]
        VdConstLineWeight LineWeight { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e9)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e9)] set; }
        [DispId(340)]
        object ExtrusionVector { [MethodImpl(MethodImplOptions.InternalCall), DispId(340)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall), DispId(340)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x155)]
        void Transformby([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x138f)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSamplePoints([In] int CurveResolution, [In] double PixelSize);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13f1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPolyface GetPolyFace([In] int numCurveSegmnets);
        [DispId(20)]
        object CenterPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] set; }
        [DispId(0x15)]
        double Radius { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] set; }
        [DispId(0x13b7)]
        vdColor FillBkColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13b7)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x13b8)]
        vdColor FillColor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13b8)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x13b5)]
        VdConstFill FillMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13b5)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13b5)] set; }
        [DispId(0x19)]
        double EndAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] set; }
        [DispId(0x1a)]
        double StartAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)] set; }
        [DispId(0x13b6)]
        string hatchBlock { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13b6)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13b6)] set; }
        [DispId(0x1c)]
        double hatchScale { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] set; }
        [DispId(0x3ea)]
        double hatchAngle { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ea)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3ea)] set; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13d2)]
        void SetHatchPattern([In, MarshalAs(UnmanagedType.Interface)] vdHatchPattern pattern);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13d3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdHatchPattern GetHatchPattern();
        [DispId(0x13f5)]
        bool ShowBoundary { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13f5)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13f5)] set; }
        [DispId(0x13f8)]
        bool DrawPatternMethod2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13f8)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13f8)] set; }
        [DispId(0x13fa)]
        int SolidFillTransparency { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13fa)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13fa)] set; }
    }
}
