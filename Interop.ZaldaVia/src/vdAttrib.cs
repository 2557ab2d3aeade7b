/*
 * Declares vdAttrib, the managed view of a COM interface that extends vdText and exposes the
 * properties and methods of a native drawing object. No managed code runs behind any member. Every
 * accessor and method is marked InternalCall and has no body, so the runtime-callable wrapper
 * forwards each call to the COM object. Strings cross the boundary as BSTRs, points and other
 * loosely typed values as VARIANTs held in object, and related drawing objects as interface
 * pointers. Nothing is cached on the managed side, so each property read asks the native object
 * again and each write is sent to it at once.
 */
namespace VDrawI5 {
    
    
    /// <summary>
    /// ComImport tells the runtime not to build this type itself but to reach an existing COM
    /// object through it. Casting a COM object to vdAttrib makes the runtime call QueryInterface
    /// with the GUID below, and the cast throws InvalidCastException if the object refuses it. No
    /// InterfaceType attribute is given, so the interface is treated as dual. Early-bound C# calls
    /// go through vtable slots that follow the IUnknown and IDispatch methods in member declaration
    /// order, so reordering, adding or removing a member here makes calls land on the wrong native
    /// method.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    [System.Runtime.InteropServices.GuidAttribute("9CFEBB93-07A7-4F1D-9304-38CD4CD9580D")]
    public interface vdAttrib : VDrawI5.vdText {
        
        /// <summary>
        /// Late-bound callers find this property by DispId 5000, not by its position. The getter
        /// repeats the same DispId because a property's get and put share one dispatch ID and
        /// differ only in invoke kind. No setter is declared, so assigning it from C# does not
        /// compile. The getter carries an extra TypeLibFunc flag that no other member in this
        /// interface has.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5000)]
        int objectptr {
            [System.Runtime.InteropServices.DispIdAttribute(5000)]
            [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(64)))]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The getter's BSTR result becomes a new managed string on each read, so a value already
        /// read does not change when the native label changes later.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Label {
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // With [In] and BStr, the managed string is copied into a BSTR for the duration of the
            // call only. Nothing the native side does to that buffer flows back into the caller's
            // string.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This property is read-only because only a getter is declared. Its BSTR result is turned
        /// into a managed string on each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        string Type {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a read-only integer, fetched from the native object on each access and not kept
        /// by the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        int ID {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Its DispId, 54, is out of step with the nearby members, which use 1 through 14. Any
        /// late-bound lookup must use the number shown here, not one inferred from the member's
        /// position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        string Handle {
            [System.Runtime.InteropServices.DispIdAttribute(54)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This method takes no arguments and returns nothing. Without PreserveSig, a failing
        /// HRESULT from the native call is thrown as a managed exception, usually COMException,
        /// instead of being returned.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Update();
        
        /// <summary>
        /// Like Update, it has no arguments, and a failing HRESULT surfaces as an exception, not as
        /// a return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Erase();
        
        /// <summary>
        /// The native result is an interface pointer that the runtime wraps and returns typed as
        /// vdPrimary. Using it as vdAttrib or another interface needs a cast, which triggers a
        /// fresh QueryInterface on the returned object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdPrimary Copy();
        
        /// <summary>
        /// This is a read-only interface-typed property. The getter hands back a wrapped interface
        /// pointer, and because no setter exists, the reference cannot be replaced through this
        /// interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        VDrawI5.vdXProperties XProperties {
            [System.Runtime.InteropServices.DispIdAttribute(100)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// In a COM interface a bool is marshaled as VARIANT_BOOL by default. The native -1 or 0
        /// arrives as true or false, and a managed true is sent as -1. Writes go straight to the
        /// native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4096)]
        bool Deleted {
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4096)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This is a read-write BSTR property. A layer name that the native side does not accept is
        /// reported through a failing HRESULT, which is then thrown as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        string LayerName {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Enum-typed values cross as their underlying integer. The marshaler does not check that a
        /// value set here is a defined VdConstHighLight member, so any integer cast to the enum is
        /// passed through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        VDrawI5.VdConstHighLight HighLight {
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Only a getter is declared, so this interface offers no way to assign a different vdColor
        /// object. The returned value is a wrapper around the native color interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        VDrawI5.vdColor PenColor {
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Like HighLight, this enum travels as its integer value, and the marshaler performs no
        /// range check in either direction.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        VDrawI5.VdConstPen PenStyle {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// The double is passed by value in both directions with no conversion. The units and the
        /// accepted range are decided by the native object, not by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        double PenWidth {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This read-only VARIANT_BOOL is evaluated on the native side at the time of each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool VisibleOnScreen {
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This getter is separate from VisibleOnScreen, with its own DispId 10. It is also
        /// read-only here, so the value cannot be set through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        bool Visible {
            [System.Runtime.InteropServices.DispIdAttribute(10)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a parameterless call with no result. Failure surfaces as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Invalidate();
        
        /// <summary>
        /// The result is a VARIANT converted to object. A SAFEARRAY becomes a managed array, and
        /// VT_EMPTY becomes null. Callers must test the runtime type before casting, because
        /// nothing in the signature fixes the shape of the result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetBoundingBox();
        
        /// <summary>
        /// Both points travel as VARIANTs. The runtime builds each one from the managed value
        /// passed in, so a double[] becomes a SAFEARRAY of VT_R8. The native side decides which
        /// shapes it accepts and raises an error HRESULT for the rest.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Move([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FromPoint, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ToPoint);
        
        /// <summary>
        /// BasePoint is marshaled as a VARIANT, like the points in Move. RotAngle is a plain double
        /// passed by value. The angle unit is set by the native implementation, not by this
        /// declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Rotate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.In()] double RotAngle);
        
        /// <summary>
        /// This method has the same parameter list as ScaleEntity but uses DispId 18, while
        /// ScaleEntity uses 120. They are two distinct native entries, and one is not routed to the
        /// other.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Scale([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.In()] double ScaleFactor);
        
        /// <summary>
        /// pEntity is passed as a raw interface pointer taken from its wrapper, and intersectOption
        /// as the enum's integer. The result comes back as a VARIANT, so an empty result arrives as
        /// null and an array result as a managed array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object IntersectWith([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdFigure pEntity, [System.Runtime.InteropServices.In()] VDrawI5.VdConstInters intersectOption);

        /// <summary>
        /// thisEntity and newEntity are both [In, Out] ref. Whatever the caller's variables hold is
        /// sent in, and on return the runtime writes the native outputs back into those same
        /// variables, possibly as new wrappers or null. C# requires both variables to be definitely
        /// assigned before the call. The bool result is a VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4031)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Break([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object p1, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object p2, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref VDrawI5.vdFigure thisEntity, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref VDrawI5.vdFigure newEntity);

        /// <summary>
        /// Its DispId, 120, is well outside the 15 to 19 range used by the other transform methods.
        /// Late-bound callers must use 120 to reach it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ScaleEntity([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.In()] double ScaleFactor);
        
        /// <summary>
        /// This is the first member of the grip group, which uses DispIds 50 to 53. It is a
        /// read-write VARIANT_BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        bool ShowGrips {
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(50)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This read-only VARIANT comes back as object. An array-valued VARIANT becomes a managed
        /// array, and an empty one becomes null. It is read anew from the native object on each
        /// access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        object Grips {
            [System.Runtime.InteropServices.DispIdAttribute(51)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a parameterless native call whose failure is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DrawGrips();
        
        /// <summary>
        /// Indexes is sent as a VARIANT, so a managed int[] becomes a SAFEARRAY. dz carries
        /// Optional and DefaultParameterValue, so a C# call like MoveGripPointsAt(idx, 1.5, 2.0)
        /// sends dz as 0 without the caller writing it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MoveGripPointsAt([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Indexes, [System.Runtime.InteropServices.In()] double dx, [System.Runtime.InteropServices.In()] double dy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(((double)(0)))] double dz);
        
        /// <summary>
        /// This is a read-write double passed by value in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        double Thickness {
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(55)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This is a computed read-only double with no setter here. It is fetched from the native
        /// object on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        double Area {
            [System.Runtime.InteropServices.DispIdAttribute(56)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Like Area, it is read-only and recomputed or read by the native side on each call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        double Length {
            [System.Runtime.InteropServices.DispIdAttribute(57)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// This is a read-write BSTR property. The setter copies the managed string into a BSTR
        /// only for the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        string URL {
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(58)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// It uses the same BSTR marshaling as URL, and its value is owned and stored by the native
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        string ToolTip {
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(59)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// The read-only getter returns a wrapped vdLayer interface pointer. No setter exists, so
        /// the layer reference cannot be replaced through this property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        VDrawI5.vdLayer LayerEntity {
            [System.Runtime.InteropServices.DispIdAttribute(60)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// KeepEntity is optional with a default of false, so Explode() sends false. The result is
        /// a VARIANT converted to object, so callers must check for null or an array before using
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4030)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Explode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(false)] bool KeepEntity);
        
        /// <summary>
        /// This is a read-write double with no marshaling conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1000)]
        double LineTypeScale {
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1000)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Like the other enum properties, this one crosses as an integer, and values that are not
        /// defined members are not rejected on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1001)]
        VDrawI5.VdConstLineWeight LineWeight {
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(1001)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }

        /// <summary>
        /// This read-write property is typed object and marshaled as a VARIANT. What is assigned is
        /// converted by the runtime's VARIANT rules, and what comes back may be an array or null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(340)]
        object ExtrusionVector {
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(340)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// mat is passed as an interface pointer taken from the caller's vdmatrix wrapper. There is
        /// no result, and failure is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(341)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Transformby([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] VDrawI5.vdmatrix mat);
        
        /// <summary>
        /// The two arguments are plain value types passed in by value. The VARIANT result becomes
        /// an object that may be a managed array or null.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5007)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetSamplePoints([System.Runtime.InteropServices.In()] int CurveResolution, [System.Runtime.InteropServices.In()] double PixelSize);
        
        /// <summary>
        /// C# named arguments must spell the parameter exactly as declared here. The result is
        /// returned as a wrapped vdPolyface interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5105)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        VDrawI5.vdPolyface GetPolyFace([System.Runtime.InteropServices.In()] int numCurveSegmnets);
        
        /// <summary>
        /// This is a read-write point held in a VARIANT. A value read here is a managed snapshot,
        /// so editing that array does not move the entity until it is assigned back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        object InsertionPoint {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// This is a read-write double passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        double Height {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This is a read-write double. Its unit is fixed by the native object, not by this
        /// declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        double Rotation {
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(22)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This is a read-write BSTR property. The name's meaning and validation belong to the
        /// native side, and a rejected value is raised as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        string StyleName {
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(23)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This property uses the same BSTR marshaling as Label: the getter returns a new managed
        /// string, and the setter sends a one-call copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        string TextString {
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(24)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This property crosses as the VdConstVerJust integer value, with no range check by the
        /// marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        VDrawI5.VdConstVerJust VerJustify {
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(25)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// It pairs with VerJustify under DispId 26 and uses the same integer marshaling.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        VDrawI5.VdConstHorJust HorJustify {
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(26)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This is a parameterless call whose VARIANT result arrives as object. The caller must
        /// test its runtime type before casting.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object GetTextBox();
        
        /// <summary>
        /// The DispId is 3782. Enum values cross as integers, so combining or casting integers to
        /// VdConstTextstyleFlag passes whatever bits result straight to the native object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3782)]
        VDrawI5.VdConstTextstyleFlag Flag {
            [System.Runtime.InteropServices.DispIdAttribute(3782)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3782)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This is a read-write double passed by value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3783)]
        double WidthFactor {
            [System.Runtime.InteropServices.DispIdAttribute(3783)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3783)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// Like InsertionPoint, this is a VARIANT point. A value read here is a managed copy, and
        /// changes only take effect when it is assigned back through the setter.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3784)]
        object AlignmentPoint {
            [System.Runtime.InteropServices.DispIdAttribute(3784)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(3784)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// This is a read-write VARIANT_BOOL with DispId 4027, distinct from Visible (10) and
        /// VisibleOnScreen (9).
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4027)]
        bool InVisibleMode {
            [System.Runtime.InteropServices.DispIdAttribute(4027)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4027)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            set;
        }
        
        /// <summary>
        /// This is a read-write BSTR property. Each read returns a new managed string built from
        /// the native value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        string ValueString {
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(28)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// It uses the same read-write BSTR marshaling as ValueString.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        string PromptString {
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(29)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This is the last member, so it occupies the final vtable slot of this interface. New
        /// members added after it leave the earlier slots unchanged, but inserting anything before
        /// it shifts it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        string TagString {
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(30)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In()]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
    }
}
