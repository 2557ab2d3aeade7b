/*
 * Declares a COM interface through which managed code drives a native object: it repeats the
 * members of the vdFigure interface it extends and adds VertexList, FaceList and GetPolyFace. No
 * member has a managed body, because each is marked InternalCall with runtime code type, so the
 * runtime forwards every call to the underlying COM object. Arguments and results are converted
 * according to their MarshalAs attributes: strings as BSTR, object-typed values as VARIANT, and
 * interface-typed values as interface pointers. Each member also carries a DispId, so the same
 * operations can be reached by dispatch identifier.
 */
namespace VDrawI5
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid means instances are obtained by casting an existing COM object,
    /// which makes the runtime query for this interface identifier. Inherited vdFigure members are
    /// declared again because a ComImport interface's native slot layout comes only from its own
    /// declaration order. Reordering, inserting or removing members would send later calls to the
    /// wrong native slots.
    /// </summary>
    [ComImport, TypeLibType(4160), Guid("5E4577D6-14E6-4037-A8AB-91729B4D742C")]
    public interface vdPolyface : vdFigure
    {
        /// <summary>
        /// Only a getter is declared, so this value can be read from the native object but never
        /// assigned through this interface.
        /// </summary>
        [DispId(5000)]
        int objectptr { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x40), DispId(5000)] get; }

        /// <summary>
        /// The getter and setter share DispId 1, and both convert between a managed string and a
        /// BSTR at the boundary.
        /// </summary>
        [DispId(1)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(7)]
        string Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(8)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)] get; }

        [DispId(0x36)]
        string Handle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Update and Erase take and return nothing, so any failure reported by the native side
        /// reaches the caller only as an exception raised by the runtime.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        void Update();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        void Erase();
        /// <summary>
        /// The result is typed as vdPrimary rather than vdPolyface, so getting polyface members
        /// back from the copy needs a cast, which the runtime performs as an interface query.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)][return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        /// <summary>
        /// Returned as an interface pointer wrapped for managed use, and there is no setter, so the
        /// object can only be read here.
        /// </summary>
        [DispId(100)]
        vdXProperties XProperties { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(100)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// A managed bool on a COM interface marshals as VARIANT_BOOL by default, so true and false
        /// map to that type's values rather than to 1 and 0.
        /// </summary>
        [DispId(0x1000)]
        bool Deleted { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1000)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1000)][param: In] set; }

        [DispId(2)]
        string LayerName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(3)]
        VdConstHighLight HighLight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)][param: In] set; }

        /// <summary>
        /// No setter is declared, so the pen color cannot be replaced through this property; only
        /// the returned vdColor object is reachable.
        /// </summary>
        [DispId(4)]
        vdColor PenColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)][return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(5)]
        VdConstPen PenStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)][param: In] set; }

        [DispId(6)]
        double PenWidth { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)][param: In] set; }

        [DispId(9)]
        bool VisibleOnScreen { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)] get; }

        [DispId(10)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        void Invalidate();
        /// <summary>
        /// The result arrives as a VARIANT converted to object, so callers must inspect its runtime
        /// type before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(15)][return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundingBox();
        /// <summary>
        /// Both points are typed object and marshaled as VARIANTs, so the compiler checks nothing
        /// about their shape; the native side decides what it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        void Move([In, MarshalAs(UnmanagedType.Struct)] object FromPoint, [In, MarshalAs(UnmanagedType.Struct)] object ToPoint);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x11)]
        void Rotate([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double RotAngle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void Scale([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        /// <summary>
        /// pEntity goes across as an interface pointer, so any vdFigure implementation can be
        /// passed, including another vdPolyface, since this interface extends vdFigure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)][return: MarshalAs(UnmanagedType.Struct)]
        object IntersectWith([In, MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In] VdConstInters intersectOption);
        /// <summary>
        /// thisEntity and newEntity are passed by reference with In and Out, so the native side may
        /// replace either reference. Callers should read both variables after the call, along with
        /// the bool result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfcf)]
        bool Break([In, MarshalAs(UnmanagedType.Struct)] object p1, [In, MarshalAs(UnmanagedType.Struct)] object p2, [MarshalAs(UnmanagedType.Interface), In, Out] ref vdFigure thisEntity, [MarshalAs(UnmanagedType.Interface), In, Out] ref vdFigure newEntity);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)]
        void ScaleEntity([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        [DispId(50)]
        bool ShowGrips { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(50)][param: In] set; }

        /// <summary>
        /// Read-only, and returned as a VARIANT, like the other geometry-shaped values on this
        /// interface.
        /// </summary>
        [DispId(0x33)]
        object Grips { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)][return: MarshalAs(UnmanagedType.Struct)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)]
        void DrawGrips();
        /// <summary>
        /// dz is optional and defaults to 0.0, a value the C# compiler inserts at each call site.
        /// For example, MoveGripPointsAt(idx, 1.5, -2.0) sends dx 1.5, dy -2.0 and dz 0.0.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)]
        void MoveGripPointsAt([In, MarshalAs(UnmanagedType.Struct)] object Indexes, [In] double dx, [In] double dy, [In] double dz = 0.0);
        [DispId(0x37)]
        double Thickness { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)][param: In] set; }

        [DispId(0x38)]
        double Area { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)] get; }

        [DispId(0x39)]
        double Length { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)] get; }

        [DispId(0x3a)]
        string URL { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3a)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x3b)]
        string ToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(60)]
        vdLayer LayerEntity { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)][return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// When the argument is omitted, the compiler passes false for KeepEntity; the result comes
        /// back as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfce)][return: MarshalAs(UnmanagedType.Struct)]
        object Explode([In] bool KeepEntity = false);
        [DispId(0x3e8)]
        double LineTypeScale { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e8)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e8)][param: In] set; }

        [DispId(0x3e9)]
        VdConstLineWeight LineWeight { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)][param: In] set; }

        /// <summary>
        /// Both directions use a VARIANT, so the value set and the value read share the same
        /// untyped object shape.
        /// </summary>
        [DispId(340)]
        object ExtrusionVector { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(340)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(340)][param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// The matrix is handed over as an interface pointer, so it must be a COM-backed vdmatrix
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x155)]
        void Transformby([In, MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        /// <summary>
        /// CurveResolution and PixelSize are passed by value as an int and a double; the sampled
        /// result returns as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x138f)][return: MarshalAs(UnmanagedType.Struct)]
        object GetSamplePoints([In] int CurveResolution, [In] double PixelSize);
        /// <summary>
        /// The result is typed as this same interface, so all members declared here can be used on
        /// it without a cast, unlike the result of Copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13f1)][return: MarshalAs(UnmanagedType.Interface)]
        vdPolyface GetPolyFace([In] int numCurveSegmnets);
        /// <summary>
        /// Readable and writable through DispId 300, with the value carried as a VARIANT in both
        /// directions.
        /// </summary>
        [DispId(300)]
        object VertexList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(300)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(300)][param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Like VertexList, both accessors exchange a VARIANT, here under DispId 0x12d.
        /// </summary>
        [DispId(0x12d)]
        object FaceList { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)][return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12d)][param: In, MarshalAs(UnmanagedType.Struct)] set; }
    }
}
