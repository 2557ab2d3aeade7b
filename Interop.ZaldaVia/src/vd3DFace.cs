/*
 * Gives managed code typed access to an unmanaged COM object through the interface identified by
 * the GUID below. No member has a managed body. The runtime sends each call through the vtable
 * slot set by declaration order, or through the member's dispatch id for late-bound callers. It
 * converts values on the way using the marshaling attributes: strings as BSTR, object values as
 * VARIANT, and interface-typed values as COM interface pointers. Callers get an instance by
 * casting a COM object to this type, and member order and ids must stay in step with the object's
 * type library.
 */
namespace VDrawI5
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport marks the interface as having no managed implementation. The Guid is the interface
    /// id the runtime requests with QueryInterface when a COM object is cast to this type. If the
    /// object does not answer that id, the cast throws InvalidCastException. The TypeLibType value
    /// must match the flags the type library records for the interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("873CEE5C-1B27-419A-8932-70E7CA6AAB50")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface vd3DFace : vdFigure
    {
        /// <summary>
        /// The vtable of an imported interface is built only from members declared in its own body,
        /// in declaration order, and not from vdFigure. Each member's position here is therefore
        /// its slot. Inserting, removing or reordering members shifts every later slot and sends
        /// calls to a different native method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            // Only a getter is declared, so this value is read-only through the interface, and the
            // int crosses as a plain 32-bit value. The TypeLibFunc flag must match how the type
            // library marks this accessor.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            get;
        }
        
        /// <summary>
        /// Getter and setter carry the same dispatch id as the property itself. Late-bound callers
        /// reach both accessors through that one id, so all three values must stay equal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            // The marshaler turns the returned BSTR into a managed string and frees the native
            // BSTR; a null BSTR arrives as null.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // The string is copied into a new BSTR for the call and freed afterwards. Because the
            // parameter is In-only, nothing the callee does to that BSTR is copied back.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read-only string: no setter is declared, so assigning it from C# is a compile error.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Type {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Read-only int, passed back without conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
        
        /// <summary>
        /// Read-only string, marshaled from a BSTR the same way as the Label getter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// No member here sets PreserveSig, so the runtime checks the HRESULT each native call
        /// returns. For a failure code it throws a managed exception, typically COMException,
        /// instead of handing the code back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void Update();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void Erase();
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// vdPrimary. Casting it to a more specific interface performs another QueryInterface. The
        /// native object stays alive until the wrapper is released or collected.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VDrawI5.vdPrimary Copy();
        
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        VDrawI5.vdXProperties XProperties {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// A bool without MarshalAs in a COM interface method crosses as VARIANT_BOOL. True is sent
        /// as -1 and false as 0, and any nonzero value coming back reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        bool Deleted {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-write string with BSTR marshaling. Its dispatch id is shared by getter and setter,
        /// as with every property here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Enum values cross as their underlying integer. The managed side does no range check, so
        /// a value outside the declared constants reaches the native object unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        VDrawI5.VdConstHighLight HighLight {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so a different color object cannot be assigned through this
        /// property. The getter returns a wrapper over whatever interface pointer the native object
        /// hands back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        VDrawI5.vdColor PenColor {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Same enum marshaling as HighLight: an integer in both directions, with no managed range
        /// check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        VDrawI5.VdConstPen PenStyle {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Doubles cross by value as 8-byte floating-point numbers with no conversion, in both
        /// accessors.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool VisibleOnScreen {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
        }
        
        /// <summary>
        /// Separate from the int Visibility property further down, which has its own dispatch id
        /// and slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Invalidate();
        
        /// <summary>
        /// The VARIANT result becomes an object whose managed type depends on the VARIANT's type
        /// tag. For example, a SAFEARRAY of doubles arrives as double[] and VT_EMPTY arrives as
        /// null, so callers must test the runtime type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetBoundingBox();
        
        /// <summary>
        /// Each point parameter is marshaled as a VARIANT. A managed array such as new double[] {
        /// 1, 2, 0 } becomes a VARIANT holding a one-dimensional SAFEARRAY of doubles, and the
        /// native side decides which shapes it accepts.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void Move([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FromPoint, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ToPoint);
        
        /// <summary>
        /// The point goes as a VARIANT and the double goes by value; the managed side does no check
        /// on the angle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void Rotate([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.InAttribute()] double RotAngle);
        
        /// <summary>
        /// Same marshaling as Rotate: a VARIANT point followed by a double passed by value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void Scale([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.InAttribute()] double ScaleFactor);
        
        /// <summary>
        /// The figure argument crosses as a vdFigure interface pointer and the enum option crosses
        /// as its integer. The VARIANT result follows the same type-tag rules as GetBoundingBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object IntersectWith([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure pEntity, [System.Runtime.InteropServices.InAttribute()] VDrawI5.VdConstInters intersectOption);
        
        /// <summary>
        /// Both ref parameters are In/Out: their current references are passed in as interface
        /// pointers. Whatever pointers the native method leaves in them are wrapped and written
        /// back into the caller's variables after the call. Callers must therefore pass assignable
        /// variables and read both once it returns. The bool result crosses as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4031)]
        bool Break([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object p1, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object p2, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref VDrawI5.vdFigure thisEntity, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref VDrawI5.vdFigure newEntity);
        
        /// <summary>
        /// Same parameter list as Scale but a different dispatch id and vtable slot, so the two
        /// calls reach separate native entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void ScaleEntity([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.InAttribute()] double ScaleFactor);
        
        /// <summary>
        /// Bool property marshaled as VARIANT_BOOL in both directions, like Deleted.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        bool ShowGrips {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only VARIANT; its managed type is chosen the same way as for GetBoundingBox.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        object Grips {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
        }
        
        /// <summary>
        /// Takes and returns nothing. Like every void method here, a failing HRESULT still surfaces
        /// as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void DrawGrips();
        
        /// <summary>
        /// Optional with DefaultParameterValue lets C# callers omit dz, and the compiler then
        /// supplies 0.0: MoveGripPointsAt(idx, 1.5, -2.0) sends dz as 0.0. Indexes crosses as a
        /// VARIANT, so an int[] becomes a SAFEARRAY of 32-bit integers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void MoveGripPointsAt([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Indexes, [System.Runtime.InteropServices.InAttribute()] double dx, [System.Runtime.InteropServices.InAttribute()] double dy, [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(0.0)] double dz);
        
        /// <summary>
        /// Read-write double passed by value in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Read-only double returned by the native object; no setter exists.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        double Area {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        double Length {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            get;
        }
        
        /// <summary>
        /// Read-write string; both accessors use the BSTR marshaling described for Label.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Returns an interface wrapper and is separate from the string LayerName property, which
        /// has its own dispatch id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        VDrawI5.vdLayer LayerEntity {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// KeepEntity is optional with a default of false, so Explode() sends VARIANT_BOOL 0. The
        /// VARIANT result follows the same type-tag rules as GetBoundingBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4030)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Explode([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool KeepEntity);
        
        /// <summary>
        /// Read-write double. The In attribute on the setter parameter changes nothing for a
        /// by-value double beyond stating its direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The enum crosses as its integer in both directions, without a managed range check.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        VDrawI5.VdConstLineWeight LineWeight {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// The setter wraps the assigned object in a VARIANT, so a double[] becomes a SAFEARRAY of
        /// doubles. The getter's managed type depends on the VARIANT returned, so callers should
        /// test it rather than assume it matches what was assigned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(340)]
        object ExtrusionVector {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// The matrix crosses as a vdmatrix interface pointer. The call passes nothing back, and a
        /// failure shows only as an exception raised from the returned HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(341)]
        void Transformby([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdmatrix mat);
        
        /// <summary>
        /// Both arguments go by value, an int and a double, with no managed-side checks. The result
        /// is a VARIANT, read as for GetBoundingBox.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5007)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetSamplePoints([System.Runtime.InteropServices.InAttribute()] int CurveResolution, [System.Runtime.InteropServices.InAttribute()] double PixelSize);
        
        /// <summary>
        /// The int argument goes by value, and the result comes back as a runtime callable wrapper
        /// typed vdPolyface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5105)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VDrawI5.vdPolyface GetPolyFace([System.Runtime.InteropServices.InAttribute()] int numCurveSegmnets);
        
        /// <summary>
        /// Two ints go by value. The managed side checks neither Index nor State, so any range rule
        /// lies with the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        void SetInvisibleEdge([System.Runtime.InteropServices.InAttribute()] int Index, [System.Runtime.InteropServices.InAttribute()] int State);
        
        /// <summary>
        /// Read-write VARIANT: assigning a double[] sends a SAFEARRAY of doubles. The getter's
        /// managed type depends on the VARIANT the native object returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        object VertexList {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(301)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(301)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Plain int in both directions, distinct from the bool Visible property, which has its own
        /// dispatch id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        int Visibility {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(302)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(302)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
