/*
 * Exposes a circle figure that lives in native code to .NET code, so managed callers can read and
 * change its geometry, pen, layer, fill and hatch settings and call editing operations on it. No
 * member has a managed body: the runtime forwards each call to the COM object, through its vtable
 * when the call is early bound, or through IDispatch using the member's DispId when it is late
 * bound. Strings cross as BSTRs. Parameters and results typed object cross as VARIANTs, so their
 * contents are only known at run time. Related objects such as colours, layers, matrices and hatch
 * patterns cross as COM interface pointers. The declaration order of members fixes the vtable slot
 * order, so it must match the native interface exactly.
 */
namespace VDrawI5;

/// <summary>
/// ComImport together with the Guid below tells the runtime that a COM object implements this
/// interface and that the runtime finds it by QueryInterface for that IID. Casting a runtime
/// callable wrapper to vdCircle throws InvalidCastException if the object does not answer to it.
/// FDual with FDispatchable marks an interface that callers reach both by direct vtable calls and
/// through IDispatch, so both the slot order and the DispIds below must stay unchanged.
/// </summary>
[System.Runtime.InteropServices.ComImport()]
[System.Runtime.InteropServices.Guid("7190979C-830E-4B6B-9870-95324990DE71")]
[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
public interface vdCircle : vdFigure
{
    /// <summary>
    /// Define the object C++ pointer
    /// </summary>
    [System.Runtime.InteropServices.DispId(5000)]
    int objectptr
    {
        // FHidden hides this getter from type-library browsers that honour the flag, but it can
        // still be called. The value is a plain 32-bit int, and there is no setter.
        [System.Runtime.InteropServices.TypeLibFunc((short)(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden))]
        [System.Runtime.InteropServices.DispId(5000)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Label's getter and setter share DispId 1. IDispatch tells them apart by the property-get or
    /// property-put invoke flag, not by separate ids.
    /// </summary>
    [System.Runtime.InteropServices.DispId(1)]
    string Label
    {
        // The result comes back as a BSTR. The marshaller turns it into a managed string and frees
        // the native BSTR, and a null BSTR arrives as a null string.
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        // The setter converts the managed string to a BSTR for the call. [In] means nothing is
        // copied back afterwards.
        [System.Runtime.InteropServices.DispId(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Type is read-only here. Only a getter is declared, so managed code cannot assign it through
    /// this interface.
    /// </summary>
    [System.Runtime.InteropServices.DispId(7)]
    string Type
    {
        // As with the other string getters, a null BSTR from the object becomes null, so callers
        // should not assume a non-null result.
        [System.Runtime.InteropServices.DispId(7)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// Define the Entity ID
    /// </summary>
    [System.Runtime.InteropServices.DispId(8)]
    int ID
    {
        // Read-only int. The entity ID cannot be reassigned through this interface.
        [System.Runtime.InteropServices.DispId(8)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Define the entity ID in hexadecimal format
    /// </summary>
    [System.Runtime.InteropServices.DispId(54)]
    string Handle
    {
        // Handle and ID are separate calls with separate DispIds. This declaration does not tie
        // their values together, so any agreement between them comes from the COM object.
        [System.Runtime.InteropServices.DispId(54)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
    }

    /// <summary>
    /// Update the current entity
    /// </summary>
    [System.Runtime.InteropServices.DispId(12)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Update();

    /// <summary>
    /// Erase the current entity
    /// </summary>
    [System.Runtime.InteropServices.DispId(13)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Erase();

    /// <summary>
    /// Copy this entity and return the entity copied
    /// </summary>
    [System.Runtime.InteropServices.DispId(14)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    vdPrimary Copy();

    /// <summary>
    /// Gets the extended properties of this entity
    /// </summary>
    [System.Runtime.InteropServices.DispId(100)]
    vdXProperties XProperties
    {
        // The result is a COM interface pointer that the runtime wraps in a callable wrapper. A
        // null pointer from the object arrives as null.
        [System.Runtime.InteropServices.DispId(100)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// No MarshalAs is given, so this bool on a COM interface member marshals as VARIANT_BOOL,
    /// where true is -1 and false is 0.
    /// </summary>
    [System.Runtime.InteropServices.DispId(4096)]
    bool Deleted
    {
        // Getter: a VARIANT_BOOL of 0 reads as false and any other value as true.
        [System.Runtime.InteropServices.DispId(4096)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter: true is sent as -1 and false as 0. [In] means the value only travels into the
        // call.
        [System.Runtime.InteropServices.DispId(4096)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Define the layer name
    /// </summary>
    [System.Runtime.InteropServices.DispId(2)]
    string LayerName
    {
        // Returns the layer's name as a string. LayerEntity, further down, returns the layer
        // itself as an interface pointer, and the two are separate calls.
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        // Sets the layer by name. The declaration accepts any string, including empty or null
        // (sent as a null BSTR), and leaves any checking to the COM object.
        [System.Runtime.InteropServices.DispId(2)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Define the entity high light status. if this property is set, all entity will display inverse color (this value users are not recommended)
    /// </summary>
    [System.Runtime.InteropServices.DispId(3)]
    VdConstHighLight HighLight
    {
        // The enum travels as its underlying integer. A value cast from an int that the enum does
        // not name is still sent unchanged.
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. Like the getter, the value crosses as the enum's underlying integer.
        [System.Runtime.InteropServices.DispId(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Define the border color
    /// </summary>
    [System.Runtime.InteropServices.DispId(4)]
    vdColor PenColor
    {
        // Get-only: no setter exists, so callers cannot assign a different vdColor object through
        // this interface. The returned interface pointer is the only way this declaration offers
        // to reach the pen colour.
        [System.Runtime.InteropServices.DispId(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Define the border pen style
    /// </summary>
    [System.Runtime.InteropServices.DispId(5)]
    VdConstPen PenStyle
    {
        // Enum-typed, so it crosses as its underlying integer, like HighLight.
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // The setter does not check that the value is one the enum names.
        [System.Runtime.InteropServices.DispId(5)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Define the border pen width
    /// </summary>
    [System.Runtime.InteropServices.DispId(6)]
    double PenWidth
    {
        // A double passed by value with no conversion. The declaration puts no range on it.
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter under the same DispId 6. Zero or negative widths reach the COM object unchanged.
        [System.Runtime.InteropServices.DispId(6)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Indicate if this entity is visible on the current view port
    /// </summary>
    [System.Runtime.InteropServices.DispId(9)]
    bool VisibleOnScreen
    {
        // Read-only. Each read is a separate call into the COM object, and nothing is cached on
        // the managed side. Visible is a different call with its own DispId.
        [System.Runtime.InteropServices.DispId(9)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Is the layer which defines this entity ON or OFF
    /// </summary>
    [System.Runtime.InteropServices.DispId(10)]
    bool Visible
    {
        // Read-only. No setter is declared, so this property cannot switch the layer on or off.
        [System.Runtime.InteropServices.DispId(10)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Call this method to mark this entity as invalid and repaint it
    /// </summary>
    [System.Runtime.InteropServices.DispId(11)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Invalidate();

    /// <summary>
    /// Get the object bounding box
    /// </summary>
    [System.Runtime.InteropServices.DispId(15)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    object GetBoundingBox();

    /// <summary>
    /// Move the entity from the FromPoint to the ToPoint
    /// </summary>
    [System.Runtime.InteropServices.DispId(16)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Move([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FromPoint, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ToPoint);

    /// <summary>
    /// Rotates the entity around an axis and base point by a rotation angle
    /// </summary>
    [System.Runtime.InteropServices.DispId(17)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Rotate([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.In] double RotAngle);

    /// <summary>
    /// Scales the entity
    /// </summary>
    [System.Runtime.InteropServices.DispId(18)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Scale([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.In] double ScaleFactor);

    /// <summary>
    /// Returns the intersection with the supplied entity as a list of points
    /// </summary>
    [System.Runtime.InteropServices.DispId(19)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    object IntersectWith([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure pEntity, [System.Runtime.InteropServices.In] VdConstInters intersectOption);

    /// <summary>
    /// Break this entity into two parts by two points
    /// </summary>
    [System.Runtime.InteropServices.DispId(4031)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    bool Break([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object p1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object p2, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref vdFigure thisEntity, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref vdFigure newEntity);

    /// <summary>
    /// Scales the entity, scale only the entity
    /// </summary>
    [System.Runtime.InteropServices.DispId(120)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void ScaleEntity([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object BasePoint, [System.Runtime.InteropServices.In] double ScaleFactor);

    /// <summary>
    /// Defines whether the grips are visible or not
    /// </summary>
    [System.Runtime.InteropServices.DispId(50)]
    bool ShowGrips
    {
        // Getter for the grip flag, converted from VARIANT_BOOL to bool.
        [System.Runtime.InteropServices.DispId(50)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter: true is sent as -1. Grips and DrawGrips are separate members, so changing this
        // flag does not call either of them on the managed side.
        [System.Runtime.InteropServices.DispId(50)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Return the grip list
    /// </summary>
    [System.Runtime.InteropServices.DispId(51)]
    object Grips
    {
        // The grip list comes back as a VARIANT unwrapped into object, so its element type is only
        // known at run time and callers must inspect or cast it. MoveGripPointsAt takes its
        // Indexes the same way, as a VARIANT.
        [System.Runtime.InteropServices.DispId(51)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
    }

    /// <summary>
    /// Draw the grips
    /// </summary>
    [System.Runtime.InteropServices.DispId(52)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void DrawGrips();

    /// <summary>
    /// Move a list of grips from a list of indexes to a new point defined by criteria
    /// </summary>
    [System.Runtime.InteropServices.DispId(53)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void MoveGripPointsAt(
        [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Indexes,
        [System.Runtime.InteropServices.In] double dx,
        [System.Runtime.InteropServices.In] double dy,
        [System.Runtime.InteropServices.In] double dz = 0.0);

    /// <summary>
    /// Sets the entity thickness
    /// </summary>
    [System.Runtime.InteropServices.DispId(55)]
    double Thickness
    {
        // Double in both directions. The interface sets no range.
        [System.Runtime.InteropServices.DispId(55)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. Any double, including zero or a negative value, is passed unchanged.
        [System.Runtime.InteropServices.DispId(55)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Gets the entity's area
    /// </summary>
    [System.Runtime.InteropServices.DispId(56)]
    double Area
    {
        // Read-only. Each read is a fresh call into the COM object, and no value is kept on the
        // managed side.
        [System.Runtime.InteropServices.DispId(56)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Gets the entity's length
    /// </summary>
    [System.Runtime.InteropServices.DispId(57)]
    double Length
    {
        // Read-only double. As with Area, reading it twice makes two calls.
        [System.Runtime.InteropServices.DispId(57)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
    }

    /// <summary>
    /// Gets or sets the URL attached to this entity
    /// </summary>
    [System.Runtime.InteropServices.DispId(58)]
    string URL
    {
        // URL follows the same pattern as Label: one DispId for both accessors, with a BSTR in
        // each direction.
        [System.Runtime.InteropServices.DispId(58)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        // The setter passes the string as a BSTR. A null string is sent as a null BSTR.
        [System.Runtime.InteropServices.DispId(58)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Gets or sets the tooltip of this entity
    /// </summary>
    [System.Runtime.InteropServices.DispId(59)]
    string ToolTip
    {
        // Getter. A null BSTR from the object becomes a null string.
        [System.Runtime.InteropServices.DispId(59)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        // Setter. It is [In] only, so the managed string is never written back.
        [System.Runtime.InteropServices.DispId(59)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// Gets the layer where this entity is located
    /// </summary>
    [System.Runtime.InteropServices.DispId(60)]
    vdLayer LayerEntity
    {
        // Read-only interface pointer to the layer. LayerName gives only the name, and the two are
        // separate calls.
        [System.Runtime.InteropServices.DispId(60)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Explodes this entity and returns the objects collection
    /// </summary>
    [System.Runtime.InteropServices.DispId(4030)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    object Explode([System.Runtime.InteropServices.In] bool KeepEntity = false);

    /// <summary>
    /// Gets or sets the line type scale
    /// </summary>
    [System.Runtime.InteropServices.DispId(1000)]
    double LineTypeScale
    {
        // Double in both directions under DispId 1000. No range is enforced here.
        [System.Runtime.InteropServices.DispId(1000)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. The value, including zero, reaches the COM object unchanged.
        [System.Runtime.InteropServices.DispId(1000)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Gets or sets the line weight
    /// </summary>
    [System.Runtime.InteropServices.DispId(1001)]
    VdConstLineWeight LineWeight
    {
        // Enum-typed, so it crosses as the underlying integer.
        [System.Runtime.InteropServices.DispId(1001)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. A value the enum does not name is still passed through.
        [System.Runtime.InteropServices.DispId(1001)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Sets the entity extrusion vector
    /// </summary>
    [System.Runtime.InteropServices.DispId(340)]
    object ExtrusionVector
    {
        // Returned as a VARIANT unwrapped into object, so the caller sees whatever runtime type
        // the COM object placed in it.
        [System.Runtime.InteropServices.DispId(340)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
        // The setter marshals the managed object into a VARIANT whose type the runtime picks from
        // the object's type. For example, a double[] becomes a SAFEARRAY of doubles and null
        // becomes VT_EMPTY.
        [System.Runtime.InteropServices.DispId(340)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        set;
    }

    /// <summary>
    /// Transform the entity with the specified matrix
    /// </summary>
    [System.Runtime.InteropServices.DispId(341)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void Transformby([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdmatrix mat);

    /// <summary>
    /// Takes an int and a double by value and returns a VARIANT unwrapped into object, so the
    /// caller must check the result's runtime type before using it.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5007)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
    object GetSamplePoints([System.Runtime.InteropServices.In] int CurveResolution, [System.Runtime.InteropServices.In] double PixelSize);

    /// <summary>
    /// Gets a polyface which interpolates this region
    /// </summary>
    [System.Runtime.InteropServices.DispId(5105)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    vdPolyface GetPolyFace([System.Runtime.InteropServices.In] int numCurveSegmnets);

    /// <summary>
    /// Get or set the parameters for the specific arc entity (CenterPoint)
    /// </summary>
    [System.Runtime.InteropServices.DispId(20)]
    object CenterPoint
    {
        // Returned as a VARIANT. The getter and setter share DispId 20.
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        get;
        // The runtime converts the managed object to a VARIANT according to its type. A managed
        // type that cannot be marshalled to a VARIANT fails at the call, before the COM object
        // sees it.
        [System.Runtime.InteropServices.DispId(20)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        set;
    }

    /// <summary>
    /// Get or set the parameters for the specific arc entity (Radius)
    /// </summary>
    [System.Runtime.InteropServices.DispId(21)]
    double Radius
    {
        // Double by value. Nothing in this declaration rejects a zero or negative radius.
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. The new radius is sent to the COM object unchanged.
        [System.Runtime.InteropServices.DispId(21)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Get-only and returning a vdColor interface pointer, like PenColor. There is no setter for
    /// replacing the object.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5047)]
    vdColor FillBkColor
    {
        // A null interface pointer from the object arrives as null.
        [System.Runtime.InteropServices.DispId(5047)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Uses a separate DispId (5048) from FillBkColor (5047), so the two colours are distinct calls
    /// even though their types match.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5048)]
    vdColor FillColor
    {
        [System.Runtime.InteropServices.DispId(5048)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get;
    }

    /// <summary>
    /// Enum-typed and both readable and writable under DispId 5045. It crosses as the underlying
    /// integer.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5045)]
    VdConstFill FillMode
    {
        // Getter. It returns the integer value converted back to VdConstFill without any range
        // check.
        [System.Runtime.InteropServices.DispId(5045)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. A value the enum does not name is still passed unchanged.
        [System.Runtime.InteropServices.DispId(5045)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// Define the block name who contains our hatch pattern
    /// </summary>
    [System.Runtime.InteropServices.DispId(5046)]
    string hatchBlock
    {
        // Getter for the block name, converted from a BSTR.
        [System.Runtime.InteropServices.DispId(5046)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        get;
        // The setter sends the name as a BSTR. This declaration does not check that a block of
        // that name exists.
        [System.Runtime.InteropServices.DispId(5046)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        set;
    }

    /// <summary>
    /// The scale factor comparing to original hatch pattern
    /// </summary>
    [System.Runtime.InteropServices.DispId(26)]
    double hatchScale
    {
        // DispIds need not follow declaration order: late-bound callers look members up by id,
        // while early-bound calls use slot position. Moving this property would therefore break
        // vtable calls even if its id stayed 26.
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. Zero or negative values are not rejected here.
        [System.Runtime.InteropServices.DispId(26)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// The rotation angle comparing to its original hatch pattern
    /// </summary>
    [System.Runtime.InteropServices.DispId(1002)]
    double hatchAngle
    {
        // Double getter. The declaration gives no unit or range for the angle.
        [System.Runtime.InteropServices.DispId(1002)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. The angle is passed unchanged.
        [System.Runtime.InteropServices.DispId(1002)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// define a hatch pattern who will be used when fill mode is set to fmHatched
    /// </summary>
    [System.Runtime.InteropServices.DispId(5074)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    void SetHatchPattern([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdHatchPattern pattern);

    /// <summary>
    /// get the 2d view of the pattern to be shown
    /// </summary>
    [System.Runtime.InteropServices.DispId(5075)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    vdHatchPattern GetHatchPattern();

    /// <summary>
    /// Determines whether to show the entity boundary outline or not
    /// </summary>
    [System.Runtime.InteropServices.DispId(5109)]
    bool ShowBoundary
    {
        // Getter, converted from VARIANT_BOOL.
        [System.Runtime.InteropServices.DispId(5109)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter: true is sent as -1 and false as 0.
        [System.Runtime.InteropServices.DispId(5109)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// A bool flag read and written under DispId 5112, marshalled like the other bools as
    /// VARIANT_BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DispId(5112)]
    bool DrawPatternMethod2
    {
        // Getter. A nonzero VARIANT_BOOL reads as true.
        [System.Runtime.InteropServices.DispId(5112)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // Setter. [In] only, with true sent as -1.
        [System.Runtime.InteropServices.DispId(5112)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }

    /// <summary>
    /// gets and sets the percentage of transparency for solid filling 0-100
    /// </summary>
    [System.Runtime.InteropServices.DispId(5114)]
    int SolidFillTransparency
    {
        // Getter. It returns whatever int the COM object holds, with no clamping on the managed
        // side.
        [System.Runtime.InteropServices.DispId(5114)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;
        // The 0-100 range is not enforced by this declaration, so a value such as 150 or -5 is
        // sent to the COM object unchanged.
        [System.Runtime.InteropServices.DispId(5114)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }
}
