/*
 * Declares two COM-imported interfaces through which managed code calls into objects of a native
 * drawing component. One lists the entries of a data object by index. The other exposes an entity
 * with definition points, text, style and overwrite values, plus general figure operations such as
 * moving, scaling, breaking and exploding. No managed logic runs here: each member call is
 * marshalled to the underlying COM object, with strings passed as BSTRs, points and other loosely
 * typed values as VARIANTs, and object references as interface pointers.
 */
namespace VDrawI5
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid must match the native interface identifier. Casting a COM object to this type
    /// succeeds only when the object answers a QueryInterface for that identifier.
    /// </summary>
    [Guid("585EB852-15AB-48E8-A5F1-F3B3BEBAE9AC"), TypeLibType(0x1040)]
    [ComImport]
    public interface vdDataObject
    {
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// ItemType is passed both in and out, so the caller supplies an initial value and the
        /// native side can write a type code back. The item itself comes back as a VARIANT unboxed
        /// into object.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        object GetItem([In] int Index, [In, Out] ref int ItemType);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        int FindItemType([In] int ItemType);
        [DispId(4)]
        int VdrawClipboardFormat { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }

    /// <summary>
    /// With no InterfaceType attribute the interface is treated as dual. Vtable slots therefore
    /// follow declaration order here, so inserting, removing or reordering members shifts every
    /// later slot and breaks early-bound calls.
    /// </summary>
    [ComImport, Guid("9403417C-5686-4D0B-954C-8965C5723514"), TypeLibType(0x1040)]
    public interface vdDimension : vdFigure
    {
        /// <summary>
        /// Each property carries its DispId both on the property and on every accessor. A getter
        /// and setter share one id, so late-bound reads and writes reach the same native member.
        /// </summary>
        [DispId(0x1388)]
        int objectptr { [DispId(0x1388), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x40)] get; }
        /// <summary>
        /// Label is read and written as a BSTR, and the marshaller converts it to and from a
        /// managed string on each access.
        /// </summary>
        [DispId(1)]
        string Label { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(7)]
        string Type { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        int ID { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x36)]
        string Handle { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void Update();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void Erase();
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, so the copy is
        /// reached only through the vdPrimary members.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        [DispId(100)]
        vdXProperties XProperties { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x1000)]
        bool Deleted { [DispId(0x1000), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1000), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(2)]
        string LayerName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(3)]
        VdConstHighLight HighLight { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(4)]
        vdColor PenColor { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        VdConstPen PenStyle { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(6)]
        double PenWidth { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(9)]
        bool VisibleOnScreen { [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(10)]
        bool Visible { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate();
        /// <summary>
        /// The bounding box arrives as a VARIANT. Its shape is set by the native side, so callers
        /// must inspect the returned object before casting it.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundingBox();
        /// <summary>
        /// Points are passed as VARIANTs rather than typed structs, so any value the native side
        /// accepts as a point can be handed over as object.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        void Move([In, MarshalAs(UnmanagedType.Struct)] object FromPoint, [In, MarshalAs(UnmanagedType.Struct)] object ToPoint);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
        void Rotate([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double RotAngle);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        void Scale([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        object IntersectWith([In, MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In] VdConstInters intersectOption);
        /// <summary>
        /// Both figure references are in/out. The native side may replace either one, so callers
        /// should read thisEntity and newEntity again after the call rather than reuse the
        /// references they passed in.
        /// </summary>
        [DispId(0xfbf), MethodImpl(MethodImplOptions.InternalCall)]
        bool Break([In, MarshalAs(UnmanagedType.Struct)] object p1, [In, MarshalAs(UnmanagedType.Struct)] object p2, [In, Out, MarshalAs(UnmanagedType.Interface)] ref vdFigure thisEntity, [In, Out, MarshalAs(UnmanagedType.Interface)] ref vdFigure newEntity);
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall)]
        void ScaleEntity([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        [DispId(50)]
        bool ShowGrips { [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(50), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x33)]
        object Grips { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall)]
        void DrawGrips();
        /// <summary>
        /// Indexes travels as a VARIANT, so a collection of grip indexes fits in one argument. The
        /// dz parameter is marked optional in metadata, while dx and dy are always required.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall)]
        void MoveGripPointsAt([In, MarshalAs(UnmanagedType.Struct)] object Indexes, [In] double dx, [In] double dy, [In, Optional] double dz);
        [DispId(0x37)]
        double Thickness { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x38)]
        double Area { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x39)]
        double Length { [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3a)]
        string URL { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x3b)]
        string ToolTip { [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(60)]
        vdLayer LayerEntity { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// KeepEntity is marked optional. The exploded result comes back as a VARIANT whose
        /// contents are decided natively.
        /// </summary>
        [DispId(0xfbe), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        object Explode([In, Optional] bool KeepEntity);
        [DispId(0x3e8)]
        double LineTypeScale { [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x3e9)]
        VdConstLineWeight LineWeight { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x154)]
        object ExtrusionVector { [DispId(0x154), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x154), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The matrix is handed over as an interface pointer, so any object implementing vdmatrix
        /// can be passed without copying its values.
        /// </summary>
        [DispId(0x155), MethodImpl(MethodImplOptions.InternalCall)]
        void Transformby([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        [DispId(0x138f), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        object GetSamplePoints([In] int CurveResolution, [In] double PixelSize);
        [DispId(0x13f1), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        vdPolyface GetPolyFace([In] int numCurveSegmnets);
        /// <summary>
        /// The dimension-specific members from here use consecutive ids: DefPoint1 is 20 (0x14),
        /// DefPoint2 21, TextPosition 22, LinePosition 23, StyleName 24, dimText 25, dimType 26,
        /// Rotation 27 and DimLength 28 (0x1c). A new member must not reuse any of these.
        /// </summary>
        [DispId(20)]
        object DefPoint1 { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x15)]
        object DefPoint2 { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x16)]
        object TextPosition { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x17)]
        object LinePosition { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x18)]
        string StyleName { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x19)]
        string dimText { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x1a)]
        VdConstDimType dimType { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0x1b)]
        double Rotation { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// DimLength has only a getter, so it can be read but not assigned from managed code.
        /// </summary>
        [DispId(0x1c)]
        double DimLength { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// GetDimOverWriteValue, SetDimOverWriteValue and HasOverWriteValue all take the same
        /// VdConstDimOverWrite key. Values travel as VARIANTs, so each key can carry a different
        /// value type.
        /// </summary>
        [DispId(0xe76), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)]
        object GetDimOverWriteValue([In] VdConstDimOverWrite idtype);
        [DispId(0xe77), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDimOverWriteValue([In] VdConstDimOverWrite idtype, [In, MarshalAs(UnmanagedType.Struct)] object nvalue);
        /// <summary>
        /// DefPoint3 and DefPoint4 use ids 0xfda (4058) and 0xfdb (4059), outside the 20–28 run.
        /// Their place in the declaration still fixes their vtable slots after the overwrite
        /// methods.
        /// </summary>
        [DispId(0xfda)]
        object DefPoint3 { [DispId(0xfda), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0xfda), MethodImpl(MethodImplOptions.InternalCall)] set; }
        [DispId(0xfdb)]
        object DefPoint4 { [DispId(0xfdb), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0xfdb), MethodImpl(MethodImplOptions.InternalCall)] set; }
        /// <summary>
        /// The formatted text returns as a BSTR and is converted to a managed string when the call
        /// completes.
        /// </summary>
        [DispId(0x13ae), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        string GetFormattedText();
        /// <summary>
        /// The bool return is marshalled by the default rules for ComImport members, so the native
        /// side's result is converted to a managed bool.
        /// </summary>
        [DispId(0x13dd), MethodImpl(MethodImplOptions.InternalCall)]
        bool HasOverWriteValue([In] VdConstDimOverWrite idtype);
    }
}
