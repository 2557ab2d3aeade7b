/*
 * Declares the managed face of a COM dual interface for a polyline drawing object, so .NET code
 * can drive a native component through early-bound vtable calls or late-bound IDispatch calls. No
 * member has a body. The runtime forwards each call across the COM boundary and converts the
 * values on the way: strings become BSTRs, booleans become VARIANT_BOOL, points, arrays and result
 * sets become VARIANTs, enums become 32-bit integers and figure, color, layer, matrix and hatch
 * objects become interface pointers. Callers get an instance from some other COM call and cast it
 * to this type. All members then act on that one native object through the same wrapper.
 */
namespace VDrawI5 {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The runtime passes this GUID as the interface ID to QueryInterface when a COM object is cast
    /// to vdPolyline. If the value does not match what the native object recognizes, the cast
    /// throws InvalidCastException instead of returning a wrapper.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B94E1313-1B33-410C-B4A5-E1D43352FD72")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    public interface vdPolyline : vdFigure {
        
        /// <summary>
        /// Read-only 32-bit value under DispId 5000. The getter occupies a vtable slot like any
        /// other member, so it cannot be dropped without shifting the slots after it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            // The raw flag value 64 is TypeLibFuncFlags.FHidden. It hides this getter from
            // type-library browsing but does not stop calls. The I4 marshaling fixes the result at
            // 32 bits on any process bitness.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            get;
        }
        
        /// <summary>
        /// The getter and setter share DispId 1. Late-bound calls tell them apart by property-get
        /// versus property-put dispatch. In the vtable each accessor has its own slot, with the
        /// getter first, as declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            // The native side returns a BSTR. The marshaler copies it into a managed string and
            // then frees the BSTR, so callers never release it themselves.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            get;
            // No MarshalAs is given on the setter value, but strings on COM interfaces default to
            // BSTR. A managed string is therefore copied into a temporary BSTR for the call and
            // released afterwards.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            set;
        }
        
        /// <summary>
        /// Read-only: there is no setter slot, so an assignment fails at compile time instead of at
        /// the COM boundary.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Type {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            get;
        }
        
        /// <summary>
        /// Read-only integer marshaled as a 4-byte signed value, which gives a range of -2147483648
        /// to 2147483647.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            get;
        }
        
        /// <summary>
        /// DispId 54 is out of sequence with its neighbors. DispIds only have to be unique across
        /// the interface and are independent of vtable order, which is set by declaration position
        /// alone.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            get;
        }
        
        /// <summary>
        /// PreserveSig is not applied. A failing HRESULT from this call is therefore turned into a
        /// managed exception, such as a COMException, instead of being returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void Update();
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failure surfaces as an exception, as with
        /// Update.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void Erase();
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper typed as
        /// vdPrimary. To use polyline members on the result, the caller casts it to vdPolyline,
        /// which issues another QueryInterface that can throw InvalidCastException if the copy does
        /// not support this interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VDrawI5.vdPrimary Copy();
        
        /// <summary>
        /// The CA1405 suppression only silences a static-analysis rule. It has no effect at run
        /// time or on marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
            "binding which is calling straight through the .NET interface.")]
        VDrawI5.vdXProperties XProperties {
            // Get-only: the XProperties reference cannot be replaced through this interface. The
            // returned object arrives as a wrapped interface pointer.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            get;
        }
        
        /// <summary>
        /// Read/write flag under DispId 4096. A managed true crosses as VARIANT_TRUE (-1) and false
        /// as 0. On return, any nonzero VARIANT_BOOL reads as true.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        bool Deleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            set;
        }
        
        /// <summary>
        /// Read/write layer name as a BSTR. It is separate from the LayerEntity property further
        /// down, which returns an interface instead of a string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            set;
        }
        
        /// <summary>
        /// Marshaled as a plain I4, so the native side can hand back any 32-bit value. A result
        /// need not match a named VdConstHighLight member, and a switch over it should have a
        /// default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        VDrawI5.VdConstHighLight HighLight {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            set;
        }
        
        /// <summary>
        /// Get-only: a new color object cannot be assigned here. Any change has to go through the
        /// vdColor interface this getter returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
            "binding which is calling straight through the .NET interface.")]
        VDrawI5.vdColor PenColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
        }
        
        /// <summary>
        /// Enum read and written as a 4-byte integer. Casting an arbitrary int to VdConstPen
        /// compiles, and the value is passed through as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        VDrawI5.VdConstPen PenStyle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            set;
        }
        
        /// <summary>
        /// 64-bit floating-point width, marshaled as R8 in both directions with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            set;
        }
        
        /// <summary>
        /// Read-only flag. It uses DispId 9 and is a different member from Visible under DispId 10,
        /// so each needs its own slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool VisibleOnScreen {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
        }
        
        /// <summary>
        /// Read-only and marshaled as VARIANT_BOOL. No setter is declared, so visibility cannot be
        /// changed through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool Visible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments. A failing HRESULT is raised as an exception because PreserveSig is
        /// not set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void Invalidate();
        
        /// <summary>
        /// Struct marshaling returns a VARIANT converted to object. The managed type depends on the
        /// VARIANT's runtime type: a SAFEARRAY of doubles arrives as double[], and VT_EMPTY arrives
        /// as null. Callers should check the type before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetBoundingBox();
        
        /// <summary>
        /// Both points go in as VARIANTs. A managed double[] is sent as a SAFEARRAY of doubles, and
        /// null is sent as VT_EMPTY. Because the parameters are In only, changes the native side
        /// makes to them are not copied back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void Move([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object FromPoint, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object ToPoint);
        
        /// <summary>
        /// BasePoint crosses as a VARIANT and RotAngle as an 8-byte double. Nothing in this
        /// signature fixes the angle unit.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void Rotate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object BasePoint, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double RotAngle);
        
        /// <summary>
        /// Scale under DispId 18 and ScaleEntity under DispId 120 have identical parameter types
        /// but separate DispIds and vtable slots. They are distinct native entry points, not
        /// aliases.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void Scale([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object BasePoint, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double ScaleFactor);
        
        /// <summary>
        /// pEntity must be a COM object, or a managed object the marshaler can expose as COM, to
        /// pass as an interface pointer. intersectOption crosses as a 32-bit integer, and the
        /// result set comes back as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object IntersectWith([System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
                "binding which is calling straight through the .NET interface.")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] VDrawI5.vdFigure pEntity, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] VDrawI5.VdConstInters intersectOption);
        
        /// <summary>
        /// thisEntity and newEntity are ref with both In and Out. The caller's current references,
        /// which may be null, are sent in, and whatever interface pointers the native side leaves
        /// in them are wrapped and written back to the caller's variables. The bool result is a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4031)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool Break([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object p2, [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
                "binding which is calling straight through the .NET interface.")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] ref VDrawI5.vdFigure thisEntity, [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
                "binding which is calling straight through the .NET interface.")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.In()] ref VDrawI5.vdFigure newEntity);
        
        /// <summary>
        /// Same signature as Scale but a separate slot under DispId 120. Swapping the declaration
        /// order of the two would silently swap which native method each one reaches on early-bound
        /// calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void ScaleEntity([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object BasePoint, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double ScaleFactor);
        
        /// <summary>
        /// Read/write flag marshaled as VARIANT_BOOL, with the getter slot declared before the
        /// setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        bool ShowGrips {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            set;
        }
        
        /// <summary>
        /// Read-only VARIANT. Its managed type depends on what the native side returns, for example
        /// an array or null for VT_EMPTY.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        object Grips {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. Errors surface as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void DrawGrips();
        
        /// <summary>
        /// Indexes crosses as a VARIANT, so a managed int[] or short[] is sent as a SAFEARRAY of
        /// that type. dz defaults to 0 in metadata: for example, MoveGripPointsAt(idx, 2.5, -1.0)
        /// compiles with dz supplied as 0 at the call site.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void MoveGripPointsAt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object Indexes, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double dx, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double dy, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double dz = 0);
        
        /// <summary>
        /// Read/write double. The setter and getter share DispId 55 and occupy consecutive slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            set;
        }
        
        /// <summary>
        /// Read-only double with no setter, so the value can only be read back from the native
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        double Area {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            get;
        }
        
        /// <summary>
        /// Read-only double under DispId 57. Like Area, it has no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        double Length {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            get;
        }
        
        /// <summary>
        /// Read/write string marshaled as a BSTR. An assigned null string crosses as a null BSTR
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            set;
        }
        
        /// <summary>
        /// Read/write BSTR under DispId 59, with the same string marshaling rules as URL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            set;
        }
        
        /// <summary>
        /// Returns the layer as a vdLayer interface rather than a name. It is read-only here, so
        /// the layer is changed through the LayerName setter instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
            "binding which is calling straight through the .NET interface.")]
        VDrawI5.vdLayer LayerEntity {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            get;
        }
        
        /// <summary>
        /// KeepEntity defaults to false in metadata, so C# callers that omit it send VARIANT_FALSE.
        /// The pieces come back as a VARIANT whose managed type depends on its runtime content.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4030)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Explode([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)] [System.Runtime.InteropServices.In()] bool KeepEntity = false);
        
        /// <summary>
        /// Read/write double under DispId 1000. The marshaler passes any double, including zero or
        /// negative values, to the native side unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            set;
        }
        
        /// <summary>
        /// Enum marshaled as I4 in both directions. A returned value need not match a named
        /// VdConstLineWeight member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        VDrawI5.VdConstLineWeight LineWeight {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            set;
        }
        
        /// <summary>
        /// Both directions use a VARIANT. Assigning a double[] sends a SAFEARRAY of doubles, and
        /// reading returns whatever VARIANT type the native side supplies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(340)]
        object ExtrusionVector {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            set;
        }
        
        /// <summary>
        /// mat is passed as an interface pointer In only. The matrix object is not replaced on
        /// return, though the native side holds the same object reference during the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(341)]
        void Transformby([System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
                "binding which is calling straight through the .NET interface.")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] VDrawI5.vdmatrix mat);
        
        /// <summary>
        /// CurveResolution crosses as a 32-bit int and PixelSize as a double. The points come back
        /// in a VARIANT that callers must type-check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5007)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetSamplePoints([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] int CurveResolution, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double PixelSize);
        
        /// <summary>
        /// The int parameter is passed by value, and the result is a vdPolyface interface wrapped
        /// for managed use. A null interface pointer arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5105)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VDrawI5.vdPolyface GetPolyFace([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] int numCurveSegmnets);
        
        /// <summary>
        /// Get-only color object. Changes go through the returned vdColor, as with PenColor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5047)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
            "binding which is calling straight through the .NET interface.")]
        VDrawI5.vdColor FillBkColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(5047)]
            get;
        }
        
        /// <summary>
        /// Separate from FillBkColor under DispId 5047: this one is DispId 5048 with its own slot,
        /// and it is also get-only.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5048)]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
            "binding which is calling straight through the .NET interface.")]
        VDrawI5.vdColor FillColor {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(5048)]
            get;
        }
        
        /// <summary>
        /// Fill mode read and written as a 32-bit enum. Values outside the named members pass
        /// through unchecked.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5045)]
        VDrawI5.VdConstFill FillMode {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(5045)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5045)]
            set;
        }
        
        /// <summary>
        /// Read/write VARIANT. Assigning a managed array sends it as a SAFEARRAY, and reading
        /// returns whatever VARIANT the native side builds.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        object VertexList {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            set;
        }
        
        /// <summary>
        /// The short return has no MarshalAs and defaults to a 16-bit I2, which caps at 32767.
        /// GetVertexAt and SetVertexAt also take short indexes, while the bulge, insert and remove
        /// members take int. An int loop counter therefore needs an explicit cast, such as
        /// (short)i, which wraps to a negative value above 32767 in an unchecked context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        short GetNumVerticies();
        
        /// <summary>
        /// point goes in as a VARIANT, and success comes back as a VARIANT_BOOL mapped to a managed
        /// bool. A failing HRESULT still throws instead of returning false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool AppendVertex([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object point);
        
        /// <summary>
        /// VertexNumber is marshaled as I2. The vertex comes back in a VARIANT whose type the
        /// caller should check before casting.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetVertexAt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)] [System.Runtime.InteropServices.In()] short VertexNumber);
        
        /// <summary>
        /// The index is a 16-bit short and CoordPoint a VARIANT. The bool result is VARIANT_BOOL,
        /// so any nonzero native value reads as true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool SetVertexAt([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I2)] [System.Runtime.InteropServices.In()] short VertexNumber, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object CoordPoint);
        
        /// <summary>
        /// The argument order is Index then Value, with Index a 32-bit int and not the short used
        /// by the vertex accessors.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void SetBulge([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double Value);
        
        /// <summary>
        /// Takes a 32-bit int index and returns an 8-byte double, with no VARIANT involved.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
        double GetBulge([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Read/write BSTR under DispId 5046. Its DispId sits between FillMode (5045) and
        /// FillBkColor (5047), although its slot comes after the bulge methods.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5046)]
        string hatchBlock {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.InteropServices.DispIdAttribute(5046)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5046)]
            set;
        }
        
        /// <summary>
        /// Read/write double under DispId 32. Values are passed through without managed range
        /// checks.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        double hatchScale {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            set;
        }
        
        /// <summary>
        /// Takes one double by value and returns nothing. Errors surface as exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(300)]
        void FilletRadius([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double Radius);
        
        /// <summary>
        /// IndexAfter is a 32-bit int and vertex a VARIANT. Passing a short from GetNumVerticies
        /// widens to int implicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(301)]
        void InsertVertex([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] int IndexAfter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object vertex);
        
        /// <summary>
        /// Takes a 32-bit int index, unlike the short index of GetVertexAt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(302)]
        void RemoveVertex([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// point crosses as a VARIANT and equality as a double. The segment index comes back as a
        /// 32-bit int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(303)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        int SegmentIndexFromPoint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object point, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double equality);
        
        /// <summary>
        /// The argument order is Radius then Index, the reverse of SetBulge. A call written as (i,
        /// r) with int i and double r fails to compile, because double does not convert implicitly
        /// to int.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(304)]
        void FilletRadiusAtIndex([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] [System.Runtime.InteropServices.In()] double Radius, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] [System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Enum read and written as I4 under DispId 305.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(305)]
        VDrawI5.VdConstSplineFlag SPlineFlag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(305)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(305)]
            set;
        }
        
        /// <summary>
        /// Read/write double under DispId 1002. Nothing in the signature fixes the angle unit.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1002)]
        double hatchAngle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(1002)]
            set;
        }
        
        /// <summary>
        /// FromPoint goes in as a VARIANT, and the result comes back as another VARIANT that
        /// callers must type-check.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1003)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetNearestPoint([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.In()] object FromPoint);
        
        /// <summary>
        /// Enum read and written as I4. A combined or unnamed value passes through unchanged in
        /// both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4035)]
        VDrawI5.VdConstPlineFlag flag {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(4035)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4035)]
            set;
        }
        
        /// <summary>
        /// Read-only VARIANT_BOOL under DispId 4032. There is no setter slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4032)]
        bool CLOCKWISE {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            [System.Runtime.InteropServices.DispIdAttribute(4032)]
            get;
        }
        
        /// <summary>
        /// Takes no arguments and returns nothing. A failing HRESULT becomes an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5041)]
        void Reverse();
        
        /// <summary>
        /// withFigure is passed as an interface pointer In only. The bool result comes back as a
        /// VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4033)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
        bool Union([System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Interoperability", "CA1405:ComVisibleTypeBaseTypesShouldBeComVisible", Justification="COM forwarding type inherits from .NET interface; COM consumers can use VTable " +
                "binding which is calling straight through the .NET interface.")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] VDrawI5.vdFigure withFigure);
        
        /// <summary>
        /// Read/write VARIANT. Assigning a double[] sends a SAFEARRAY of doubles, and reads return
        /// whatever type the native side supplies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5040)]
        object BulgeList {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.InteropServices.DispIdAttribute(5040)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5040)]
            set;
        }
        
        /// <summary>
        /// Sends the pattern as an interface pointer In only. GetHatchPattern, in the next slot,
        /// returns one in the same interface type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5074)]
        void SetHatchPattern([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.In()] VDrawI5.vdHatchPattern pattern);
        
        /// <summary>
        /// Returns a vdHatchPattern wrapped for managed use. A null native pointer arrives as null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5075)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        VDrawI5.vdHatchPattern GetHatchPattern();
        
        /// <summary>
        /// Read/write flag marshaled as VARIANT_BOOL, with the getter slot before the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5109)]
        bool ShowBoundary {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            [System.Runtime.InteropServices.DispIdAttribute(5109)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5109)]
            set;
        }
        
        /// <summary>
        /// Read/write VARIANT_BOOL under DispId 5112. It is distinct from ShowBoundary and has its
        /// own slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5112)]
        bool DrawPatternMethod2 {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.VariantBool)]
            [System.Runtime.InteropServices.DispIdAttribute(5112)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5112)]
            set;
        }
        
        /// <summary>
        /// Read/write 32-bit int. No range is enforced on the managed side, so any int value is
        /// sent to the native object as is.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5114)]
        int SolidFillTransparency {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
            [System.Runtime.InteropServices.DispIdAttribute(5114)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5114)]
            set;
        }
    }
}
