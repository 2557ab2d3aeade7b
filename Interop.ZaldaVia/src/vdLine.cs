/*
 * Declares the managed view of a COM dual interface for a line entity; it has no managed body, and
 * the runtime forwards every property access and method call to the native object. Members cover
 * the general entity surface (label, layer, pen, visibility, transforms, grips, explode) and then
 * StartPoint and EndPoint. Points and other geometry travel as object and are marshaled as
 * VARIANTs, strings as BSTRs, and related entities as COM interface pointers. Declaration order
 * matters: the runtime assigns vtable slots to a ComImport interface's members in the order
 * written, so inserting or reordering a member shifts every later slot.
 */
namespace VDrawI5 {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// 4160 is TypeLibTypeFlags.FDispatchable (0x1000) plus FDual (0x40), so the object can be
    /// called through its vtable and also late-bound through IDispatch using the DispId values
    /// below.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    [Guid("C03825F8-8DA6-4397-9071-B86D1A978D3D")]
    public interface vdLine : vdFigure {
        
        /// <summary>
        /// Read-only int whose getter carries TypeLibFunc 64, which is TypeLibFuncFlags.FHidden, so
        /// type browsers hide it while callers can still invoke it.
        /// </summary>
        [DispId(5000)]
        int objectptr {
            // InternalCall marks an accessor with no managed body; the runtime supplies the call
            // through COM interop, as it does for every member in this interface.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc(((short)(64)))]
            get;
        }
        
        /// <summary>
        /// Label crosses the boundary as a BSTR both ways; the setter's In attribute means the
        /// string is sent to the native side and never copied back.
        /// </summary>
        [DispId(1)]
        string Label {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Type, ID and Handle have only getters, so managed code can read them but not assign
        /// them.
        /// </summary>
        [DispId(7)]
        string Type {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(8)]
        int ID {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        
        [DispId(54)]
        string Handle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(54)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Update();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Erase();
        
        /// <summary>
        /// Copy returns a vdPrimary pointer rather than vdLine, so line members on the copy need a
        /// cast, which performs a QueryInterface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        
        [DispId(100)]
        vdXProperties XProperties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// bool in a COM interface is marshaled as VARIANT_BOOL by default, both for this getter
        /// and for the setter.
        /// </summary>
        [DispId(4096)]
        bool Deleted {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4096)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4096)]
            [param: In()]
            set;
        }
        
        [DispId(2)]
        string LayerName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// HighLight, PenStyle and LineWeight use enum types that are marshaled as their underlying
        /// integer values.
        /// </summary>
        [DispId(3)]
        VdConstHighLight HighLight {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// PenColor has no setter, so managed code cannot replace the reference; it can work only
        /// with the returned vdColor object.
        /// </summary>
        [DispId(4)]
        vdColor PenColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(5)]
        VdConstPen PenStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In()]
            set;
        }
        
        [DispId(6)]
        double PenWidth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In()]
            set;
        }
        
        [DispId(9)]
        bool VisibleOnScreen {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(9)]
            get;
        }
        
        [DispId(10)]
        bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void Invalidate();
        
        /// <summary>
        /// The result arrives as a VARIANT unpacked into object; its concrete runtime type is set
        /// by the native side, so callers should test it before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundingBox();
        
        /// <summary>
        /// Move, Rotate and Scale take points as object marshaled as VARIANT, so C# performs no
        /// type check on them and a wrong value shows up only when the native side rejects it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void Move([In()] [MarshalAs(UnmanagedType.Struct)] object FromPoint, [In()] [MarshalAs(UnmanagedType.Struct)] object ToPoint);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void Rotate([In()] [MarshalAs(UnmanagedType.Struct)] object BasePoint, [In()] double RotAngle);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void Scale([In()] [MarshalAs(UnmanagedType.Struct)] object BasePoint, [In()] double ScaleFactor);
        
        /// <summary>
        /// The other figure is passed as a COM interface pointer, and the intersection result comes
        /// back as a VARIANT in object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IntersectWith([In()] [MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In()] VdConstInters intersectOption);
        
        /// <summary>
        /// thisEntity and newEntity are In/Out by-ref interface pointers: the caller's references
        /// are sent in, and the native side may replace either one, so read both after the call
        /// instead of relying on the originals. The bool result should be checked before using
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4031)]
        bool Break([In()] [MarshalAs(UnmanagedType.Struct)] object p1, [In()] [MarshalAs(UnmanagedType.Struct)] object p2, [In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref vdFigure thisEntity, [In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref vdFigure newEntity);
        
        /// <summary>
        /// ScaleEntity has the same signature as Scale but a separate DispId (120), so the two are
        /// distinct calls on the native object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void ScaleEntity([In()] [MarshalAs(UnmanagedType.Struct)] object BasePoint, [In()] double ScaleFactor);
        
        [DispId(50)]
        bool ShowGrips {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Grips is read-only and returns a VARIANT, whose runtime type should be tested before
        /// indexing into it.
        /// </summary>
        [DispId(51)]
        object Grips {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(52)]
        void DrawGrips();
        
        /// <summary>
        /// dz defaults to 0.0, so a call that passes only dx and dy sends a zero z offset; Indexes
        /// is a VARIANT chosen by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void MoveGripPointsAt([In()] [MarshalAs(UnmanagedType.Struct)] object Indexes, [In()] double dx, [In()] double dy, [In()] double dz = 0.0);
        
        [DispId(55)]
        double Thickness {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Area and Length are read-only doubles computed on the native side.
        /// </summary>
        [DispId(56)]
        double Area {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(56)]
            get;
        }
        
        [DispId(57)]
        double Length {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(57)]
            get;
        }
        
        [DispId(58)]
        string URL {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(58)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(59)]
        string ToolTip {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(59)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// LayerEntity exposes the layer as an interface, while LayerName above exposes it as a
        /// string.
        /// </summary>
        [DispId(60)]
        vdLayer LayerEntity {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// When KeepEntity is omitted, false is sent; the result is a VARIANT in object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4030)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Explode([In()] bool KeepEntity = false);
        
        [DispId(1000)]
        double LineTypeScale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            [param: In()]
            set;
        }
        
        [DispId(1001)]
        VdConstLineWeight LineWeight {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ExtrusionVector is read and written as a VARIANT, so any value assigned is checked only
        /// by the native side.
        /// </summary>
        [DispId(340)]
        object ExtrusionVector {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The matrix is passed as a vdmatrix interface pointer, not as an array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(341)]
        void Transformby([In()] [MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        
        /// <summary>
        /// CurveResolution is an int and PixelSize a double; the sample points come back as a
        /// VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5007)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSamplePoints([In()] int CurveResolution, [In()] double PixelSize);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5105)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPolyface GetPolyFace([In()] int numCurveSegmnets);
        
        /// <summary>
        /// StartPoint and EndPoint are declared last, so they occupy the slots after the shared
        /// entity members. Both are read/write VARIANTs.
        /// </summary>
        [DispId(20)]
        object StartPoint {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(20)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        [DispId(21)]
        object EndPoint {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }
}
