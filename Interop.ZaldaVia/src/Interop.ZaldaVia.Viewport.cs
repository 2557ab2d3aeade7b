/*
 * Gives .NET code a typed way to call a native COM viewport object, either early-bound through its
 * vtable or late-bound through IDispatch. No member has a managed body: each is marked
 * InternalCall, so the runtime's COM wrapper forwards the call to the native object. Strings cross
 * as BSTRs, object-typed values as VARIANTs, and interface-typed values as COM interface pointers.
 * An imported COM interface takes no vtable slots from the interfaces it extends, so every slot
 * the native vtable exposes is declared here, in slot order.
 */
namespace VDrawI5 {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must equal the IID the native object accepts in QueryInterface; otherwise casting a
    /// COM object to this interface throws InvalidCastException.
    /// </summary>
    [ComImport]
    [Guid("8CC18ED4-3CA5-4252-B6FA-78B3918769FE")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdViewport : vdFigure {
        /// <summary>
        /// Marked nonbrowsable in the type library, so member-listing tools hide it, but it still
        /// takes a vtable slot and must keep its position.
        /// </summary>
        [DispId(5000)]
        int objectptr {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
            [DispId(5000)]
            get;
        }
        /// <summary>
        /// The getter returns a BSTR that the marshaller turns into a managed string. The setter
        /// passes the value in only, and a null string goes across as a null BSTR.
        /// </summary>
        [DispId(1)]
        string Label {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Only a getter is declared, so this property occupies one vtable slot and has no put
        /// entry for late-bound callers.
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
        /// <summary>
        /// PreserveSig is not set, so the native HRESULT is hidden and a failure HRESULT surfaces
        /// as a thrown exception, typically COMException, instead of a return code. The same holds
        /// for every member here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void Update();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Erase();
        /// <summary>
        /// The result is an interface pointer wrapped by the runtime; casting it to a more specific
        /// interface issues a QueryInterface on the native object.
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
        /// Getter and setter share DispId 4096, as every property here does; IDispatch tells them
        /// apart by the invoke flags, not by the id.
        /// </summary>
        [DispId(4096)]
        bool Deleted {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4096)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4096)]
            [param: In]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(3)]
        VdConstHighLight HighLight {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }
        /// <summary>
        /// No setter is declared, so the vdColor object itself cannot be replaced through this
        /// interface, only read.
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
            [param: In]
            set;
        }
        [DispId(6)]
        double PenWidth {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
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
        /// The result is a VARIANT whose contents the native side chooses, so callers must check
        /// the runtime type of the returned object before casting it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundingBox();
        /// <summary>
        /// Both points are typed object and marshalled as VARIANTs, so any value the marshaller can
        /// turn into a VARIANT compiles. Whether the native side accepts its shape shows only at
        /// run time, as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void Move([In][MarshalAs(UnmanagedType.Struct)] object FromPoint, [In][MarshalAs(UnmanagedType.Struct)] object ToPoint);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void Rotate([In][MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double RotAngle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void Scale([In][MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IntersectWith([In][MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In] VdConstInters intersectOption);
        /// <summary>
        /// Both figure arguments are [In][Out] by reference: the caller's variables go across as
        /// interface pointers and are overwritten with whatever the native call leaves in them,
        /// which may be a different object or null. The bool is the native method's own result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4031)]
        bool Break([In][MarshalAs(UnmanagedType.Struct)] object p1, [In][MarshalAs(UnmanagedType.Struct)] object p2, [In][Out][MarshalAs(UnmanagedType.Interface)] ref vdFigure thisEntity, [In][Out][MarshalAs(UnmanagedType.Interface)] ref vdFigure newEntity);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void ScaleEntity([In][MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);
        [DispId(50)]
        bool ShowGrips {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(50)]
            [param: In]
            set;
        }
        /// <summary>
        /// Read-only VARIANT; the element type and layout are set by the native object, not by this
        /// declaration.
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
        /// The dz default of 0 is compiled into each caller's call site, so a caller that omits it
        /// sends 0. Changing the default here affects only code compiled afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(53)]
        void MoveGripPointsAt([In][MarshalAs(UnmanagedType.Struct)] object Indexes, [In] double dx, [In] double dy, [In] double dz = 0);
        [DispId(55)]
        double Thickness {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(55)]
            [param: In]
            set;
        }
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
            [param: In]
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
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(60)]
        vdLayer LayerEntity {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// KeepEntity defaults to false at the call site, following the same rule as the optional
        /// dz parameter above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4030)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Explode([In] bool KeepEntity = false);
        [DispId(1000)]
        double LineTypeScale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1000)]
            [param: In]
            set;
        }
        [DispId(1001)]
        VdConstLineWeight LineWeight {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [param: In]
            set;
        }
        /// <summary>
        /// VARIANT in both directions; the setter is in-only, so the native side cannot change the
        /// caller's object through it.
        /// </summary>
        [DispId(340)]
        object ExtrusionVector {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// The matrix goes across as an interface pointer, so a managed caller must pass a vdmatrix
        /// obtained from COM or a managed object exposed to COM under that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(341)]
        void Transformby([In][MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5007)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSamplePoints([In] int CurveResolution, [In] double PixelSize);
        /// <summary>
        /// The parameter name is kept as declared; early-bound calls ignore it, and only
        /// named-argument calls made by name through IDispatch would rely on it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5105)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPolyface GetPolyFace([In] int numCurveSegmnets);
        /// <summary>
        /// Center and the other VARIANT-typed points below accept any value the marshaller can
        /// convert; a shape the native object rejects fails at run time, not at compile time.
        /// </summary>
        [DispId(300)]
        object Center {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(300)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(300)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(301)]
        double Width {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(301)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(301)]
            [param: In]
            set;
        }
        [DispId(302)]
        double Height {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(302)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(302)]
            [param: In]
            set;
        }
        /// <summary>
        /// A handle kept as a BSTR string instead of an interface pointer; the native object
        /// resolves it, and nothing in this declaration ties it to an object.
        /// </summary>
        [DispId(303)]
        string ClipObjHandle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(303)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(303)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(304)]
        object Axis3DRotations {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(304)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(304)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(305)]
        object TargetPoint {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(305)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(305)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Enum values cross as their underlying integer. C# lets any integer be cast to the enum,
        /// so values outside the declared members reach the native side unchanged.
        /// </summary>
        [DispId(306)]
        VdConstDrawMode View3DMode {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(306)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(306)]
            [param: In]
            set;
        }
        /// <summary>
        /// The lower-case name is the managed name only; early-bound calls bind by slot and
        /// late-bound calls by DispId 307, so renaming it changes neither.
        /// </summary>
        [DispId(307)]
        VdConstShowEdge showEdge {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(307)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(307)]
            [param: In]
            set;
        }
        [DispId(308)]
        object ViewCenter {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(308)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(308)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        [DispId(309)]
        double ViewSize {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(309)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(309)]
            [param: In]
            set;
        }
        /// <summary>
        /// Sent and received as a VARIANT, typically an array or collection built by the caller;
        /// its expected element type is decided by the native object.
        /// </summary>
        [DispId(310)]
        object FrozenLayerList {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(310)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(310)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        /// <summary>
        /// Read-only: callers work with the returned collection interface and cannot assign a
        /// different one through this property.
        /// </summary>
        [DispId(4014)]
        vdSectionClips Sections {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4014)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Read-only interface pointer, declared last, so new vtable slots must be added after it
        /// to keep existing slot positions intact.
        /// </summary>
        [DispId(4085)]
        vdColor BkColorEx {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4085)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
