/*
 * Holds COM import interfaces. The runtime binds each one to the COM server by the GUID in its
 * Guid attribute, not by its managed name or namespace. Renaming a type here leaves the binding
 * intact, but changing a GUID makes every cast to that interface fail.
 */
namespace VDrawI5 {
    /// <summary>
    /// The interface has no managed body. Casting a COM object's runtime callable wrapper to
    /// vdFigure makes the runtime call QueryInterface with the GUID below, and a refusal surfaces
    /// as InvalidCastException. TypeLibType 4160 is 0x1040, the FDUAL and FDISPATCHABLE flags, so
    /// the interface can be reached through its vtable and through IDispatch. For COM interop the
    /// runtime lays out this interface's vtable only from the members declared in its body, in
    /// declaration order, even though it also inherits vdPrimary.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("0C69DCEA-9F7C-4C93-BBC7-81F275AF82DF")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface vdFigure : vdPrimary {
        
        /// <summary>
        /// Every member below carries MethodImplOptions.InternalCall, so the runtime supplies a
        /// stub that forwards the call to the COM object. PreserveSig is absent throughout, so a
        /// failed HRESULT is thrown as an exception and the declared return type is the value the
        /// server hands back. The DispIds are used only on dispatch-based calls, and each DispId in
        /// this interface is distinct. Managed vtable calls use the member's position instead, so
        /// inserting, removing or reordering members shifts every later slot and breaks calls.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            // TypeLibFunc 64 is FUNCFLAG_FHIDDEN, which marks this getter hidden in type-library
            // browsers. The getter is still callable. The value crosses as a plain 32-bit int with
            // no conversion.
            [global::System.Runtime.InteropServices.DispIdAttribute(5000)]
            [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The getter and setter both use BSTR marshaling. A managed string is copied into a newly
        /// allocated BSTR, and a null string goes across as a null BSTR rather than an empty one.
        /// The returned BSTR is converted to a managed string and freed by the marshaler.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is marked In only, so the server's copy is never marshaled back into the
            // caller's string.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so assigning Type is a compile-time error in managed code,
        /// whatever the COM side allows.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        string Type {
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ID is read-only here, and the int is passed through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Handle is returned as a BSTR string, not a number. Its DispId of 54 sits apart from its
        /// neighbours' low DispIds, which matters only to dispatch callers.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            [global::System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Update takes no arguments and returns nothing. Its only observable outcome on the
        /// managed side is success or a thrown exception built from the HRESULT.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update();
        
        /// <summary>
        /// Erase has the same shape as Update, a parameterless void call. Errors arrive only as
        /// exceptions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(13)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Erase();
        
        /// <summary>
        /// Copy's result is returned as an interface pointer wrapped for managed use and typed as
        /// vdPrimary. To use the vdFigure members on it, cast it, which triggers another
        /// QueryInterface that can fail with InvalidCastException.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(14)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        vdPrimary Copy();
        
        /// <summary>
        /// The getter returns an interface pointer wrapped as vdXProperties. No setter is declared,
        /// so the collection object is reached only through this read.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        vdXProperties XProperties {
            [global::System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// In COM interface methods, bool marshals by default as VARIANT_BOOL. True crosses as -1
        /// and false as 0, and on return any nonzero value becomes true.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4096)]
        bool Deleted {
            [global::System.Runtime.InteropServices.DispIdAttribute(4096)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(4096)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// LayerName is a settable BSTR string, marshaled the same way as Label. A null string
        /// passes as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// HighLight crosses as the enum's underlying integer. The marshaler does not check that
        /// the value is a defined member of the enum.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        VdConstHighLight HighLight {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Only a getter exists, so PenColor returns a vdColor interface pointer and cannot be
        /// replaced from managed code through this property.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        vdColor PenColor {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The setter passes the enum value as its underlying integer. Values outside the enum's
        /// named members are passed through unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        VdConstPen PenStyle {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// PenWidth is a 64-bit double in both directions, with no conversion or range check on the
        /// managed side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// VisibleOnScreen and Visible are separate read-only VARIANT_BOOL properties with separate
        /// DispIds. Neither has a setter here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        bool VisibleOnScreen {
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        bool Visible {
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Invalidate is parameterless and returns nothing. Like Update and Erase, a failure
        /// surfaces only as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Invalidate();
        
        /// <summary>
        /// The return value is a VARIANT converted to object. VT_EMPTY becomes null, and a
        /// SAFEARRAY becomes a managed array. The caller must cast the result, because its shape is
        /// not fixed by this declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(15)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetBoundingBox();
        
        /// <summary>
        /// Both points are In VARIANT parameters. A managed double[] is marshaled as a VARIANT
        /// holding a SAFEARRAY of VT_R8, and null is marshaled as VT_EMPTY. Which layouts the
        /// server accepts is not fixed by this signature.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(16)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Move([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object FromPoint, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object ToPoint);
        
        /// <summary>
        /// BasePoint is a VARIANT like Move's points, while RotAngle is a plain double passed by
        /// value. The units are not fixed here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(17)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Rotate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [global::System.Runtime.InteropServices.InAttribute()] double RotAngle);
        
        /// <summary>
        /// Scale and ScaleEntity have identical signatures but different DispIds (18 and 120) and
        /// different vtable slots. Each name invokes its own entry, and neither forwards to the
        /// other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(18)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Scale([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [global::System.Runtime.InteropServices.InAttribute()] double ScaleFactor);
        
        /// <summary>
        /// pEntity is typed as vdFigure, so passing a managed object that does not implement it is
        /// a compile error. A wrapped COM object is passed as its underlying interface pointer. The
        /// VARIANT result is converted to object, with VT_EMPTY becoming null.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(19)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object IntersectWith([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure pEntity, [global::System.Runtime.InteropServices.InAttribute()] VdConstInters intersectOption);
        
        /// <summary>
        /// thisEntity and newEntity are In/Out by-ref interface pointers. The caller must pass
        /// variables, and may initialise them to null. After the call they hold whatever the server
        /// wrote back, wrapped for managed use. The bool result is a VARIANT_BOOL converted on
        /// return.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4031)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Break([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object p1, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object p2, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref vdFigure thisEntity, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref vdFigure newEntity);
        
        /// <summary>
        /// ScaleEntity has the same parameter list as Scale. It is still a distinct call with its
        /// own slot and DispId.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(120)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScaleEntity([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [global::System.Runtime.InteropServices.InAttribute()] double ScaleFactor);

        /// <summary>
        /// ShowGrips is a VARIANT_BOOL property with a getter and a setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(50)]
        bool ShowGrips {
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(50)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Grips is read-only and returns a VARIANT converted to object. Callers must inspect and
        /// cast the result, which can be null when the server returns VT_EMPTY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51)]
        object Grips {
            [global::System.Runtime.InteropServices.DispIdAttribute(51)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DrawGrips is a parameterless void call, paired in the DispId range 50–53 with ShowGrips,
        /// Grips and MoveGripPointsAt.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawGrips();
        
        /// <summary>
        /// Indexes is a VARIANT, so an int[] is marshaled as a SAFEARRAY of VT_I4. C# honours
        /// Optional with DefaultParameterValue, so dz can be omitted. For example,
        /// MoveGripPointsAt(idx, 5.0, 3.0) compiles to a call that sends dz = 0.0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(53)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveGripPointsAt([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object Indexes, [global::System.Runtime.InteropServices.InAttribute()] double dx, [global::System.Runtime.InteropServices.InAttribute()] double dy, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(0D)] double dz);

        /// <summary>
        /// Thickness is a settable double, marshaled without conversion.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness {
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(55)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Area has no setter and is returned as a double as computed by the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(56)]
        double Area {
            [global::System.Runtime.InteropServices.DispIdAttribute(56)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Length has no setter and is returned as a double as computed by the server.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(57)]
        double Length {
            [global::System.Runtime.InteropServices.DispIdAttribute(57)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// URL is a BSTR string with a getter and a setter, and null passes as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL {
            [global::System.Runtime.InteropServices.DispIdAttribute(58)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(58)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ToolTip is marshaled exactly like URL and Label: BSTR in both directions, with an
        /// In-only setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip {
            [global::System.Runtime.InteropServices.DispIdAttribute(59)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(59)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// LayerEntity returns a vdLayer interface pointer, read-only. It has a different DispId
        /// and type from the settable LayerName string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60)]
        vdLayer LayerEntity {
            [global::System.Runtime.InteropServices.DispIdAttribute(60)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// KeepEntity is optional with a default of false, so Explode() sends VARIANT_BOOL 0. The
        /// VARIANT result comes back as object and needs a cast, with null for VT_EMPTY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4030)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object Explode([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OptionalAttribute()] [global::System.Runtime.InteropServices.DefaultParameterValueAttribute(false)] bool KeepEntity);
        
        /// <summary>
        /// LineTypeScale is a settable double, passed unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale {
            [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1000)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// LineWeight crosses as the enum's underlying integer in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
        VdConstLineWeight LineWeight {
            [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(1001)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// ExtrusionVector is a VARIANT in both directions. The setter converts the assigned object
        /// into a VARIANT (a double[] becomes a SAFEARRAY of VT_R8), and the getter converts the
        /// returned VARIANT back to a managed object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(340)]
        object ExtrusionVector {
            [global::System.Runtime.InteropServices.DispIdAttribute(340)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(340)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// mat is passed as a vdmatrix interface pointer. A null reference is marshaled as a null
        /// pointer, and how the server treats it is not shown.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(341)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Transformby([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] vdmatrix mat);
        
        /// <summary>
        /// CurveResolution and PixelSize are passed by value as int and double. The VARIANT result
        /// is returned as object, which the caller must cast.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5007)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        object GetSamplePoints([global::System.Runtime.InteropServices.InAttribute()] int CurveResolution, [global::System.Runtime.InteropServices.InAttribute()] double PixelSize);
        
        /// <summary>
        /// GetPolyFace is the last member and so occupies the last vtable slot. New members must be
        /// appended after it to keep every earlier slot where the server expects it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5105)]
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        vdPolyface GetPolyFace([global::System.Runtime.InteropServices.InAttribute()] int numCurveSegmnets);
    }

    /// <summary>
    /// A separate dual interface (TypeLibType 0x1040) that does not inherit from vdFigure or
    /// vdPrimary. It declares twelve properties with DispIds 1 to 12. Each property has a getter
    /// and a setter, and each accessor takes its own vtable slot in declaration order, so
    /// reordering properties breaks calls.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("4B60D6B9-D9C2-4FFF-A9FF-A150EB5C0249")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface vdFilterObject {
        
        /// <summary>
        /// Ten of the properties, from LayOuts through XProperties, are VARIANT-typed object
        /// values. Assigning a string[] marshals it as a SAFEARRAY of VT_BSTR, an empty array as a
        /// zero-length SAFEARRAY, and null as VT_EMPTY.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        object LayOuts {
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter is In only, so changes the server makes to the VARIANT are not copied
            // back into the assigned object.
            [global::System.Runtime.InteropServices.DispIdAttribute(1)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Layers is an untyped VARIANT property. Its getter returns whatever VARIANT the server
        /// holds, converted to object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        object Layers {
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(2)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Types uses the same VARIANT marshaling as LayOuts. What the server accepts is not fixed
        /// by this declaration.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        object Types {
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(3)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Labels is a VARIANT property, so callers must cast its getter result to the runtime type
        /// the server returns.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        object Labels {
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(4)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// PenStyles is typed object, unlike vdFigure's enum-typed PenStyle. Any value is wrapped
        /// in a VARIANT rather than passed as an enum integer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        object PenStyles {
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(5)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// TextStyles is a VARIANT property with the same In-only setter as the other object
        /// properties.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        object TextStyles {
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(6)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// DimStyles is a VARIANT property, marshaled like the others.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(7)]
        object DimStyles {
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(7)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Blocks is a VARIANT property, marshaled like the others.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(8)]
        object Blocks {
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(8)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// PenColors takes and returns a VARIANT. This differs from vdFigure.PenColor, which
        /// returns an interface pointer and has no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(9)]
        object PenColors {
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(9)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// XProperties here is an object-typed VARIANT with DispId 10. vdFigure.XProperties has the
        /// same name but returns a vdXProperties interface under DispId 100, so the two are not
        /// interchangeable.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(10)]
        object XProperties {
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(10)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            [param: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// NestedObjects is a VARIANT_BOOL property: true crosses as -1 and false as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(11)]
        bool NestedObjects {
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(11)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Visible here is a 16-bit short with a setter, not a bool. Values from -32768 to 32767
        /// pass through unchanged. It differs from the read-only bool Visible on vdFigure.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(12)]
        short Visible {
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [global::System.Runtime.InteropServices.DispIdAttribute(12)]
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
