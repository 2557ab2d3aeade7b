/*
 * Declares the managed view of a COM insert figure, so .NET code can drive the native object
 * through a runtime-callable wrapper. Each member has a DispId and is marked InternalCall with no
 * managed body, so every call is forwarded to the COM object. Strings cross as BSTR, values typed
 * object cross as VARIANT, and drawing objects cross as interface pointers. The interface restates
 * the vdFigure members before its own insert members. Those add attribute access, enumeration of
 * the contents, scale and rotation settings, and a block name.
 */
namespace VDrawI5 {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComImport with a fixed Guid means that casting a COM object to this interface makes the
    /// runtime query it for that Guid, and the cast throws if the object does not support it. No
    /// InterfaceType attribute is given, so the default dual layout applies and early-bound calls
    /// use vtable slots in declaration order. Adding, removing or reordering any member here shifts
    /// those slots.
    /// </summary>
    [TypeLibType(4160)]
    [Guid("97139F55-C05A-44E2-93DF-513931D36962")]
    [ComImport()]
    public interface vdInsert : vdFigure, System.Collections.IEnumerable {
        
        /// <summary>
        /// The vdFigure members are declared again here because COM interop does not place
        /// inherited interface members in the derived vtable. Their DispIds must match the ones the
        /// COM object exposes, or late-bound calls reach the wrong member.
        /// </summary>
        [DispId(5000)]
        int objectptr {
            // InternalCall with no body makes the runtime forward this getter to the COM object.
            // Because no setter is declared, the value is read-only from .NET.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc(64)]
            get;
        }
        
        [DispId(1)]
        string Label {
            // The BSTR returned by the COM object is converted to a managed string by the
            // marshaler.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter marshals the managed string into a BSTR as an In parameter only, so any
            // change the callee makes to it is not copied back.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Type, ID and Handle declare getters only, so assigning them from managed code does not
        /// compile.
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
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Update();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Erase();
        
        /// <summary>
        /// Copy returns a vdPrimary interface pointer rather than a vdInsert. Callers that need
        /// insert members must cast the result, which queries the COM object again.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        
        [DispId(100)]
        vdXProperties XProperties {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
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
        /// HighLight, PenStyle and LineWeight use enum types, so values outside those enums reach
        /// the COM side only through an explicit cast.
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
        /// PenColor returns a vdColor interface and has no setter, so the reference itself cannot
        /// be replaced through this interface.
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
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Invalidate();
        
        /// <summary>
        /// The bounding box comes back as a VARIANT unwrapped to object, so callers must inspect or
        /// cast the result themselves.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        System.Object GetBoundingBox();
        
        /// <summary>
        /// The points here, and in Rotate, Scale and ScaleEntity, are typed object and marshaled as
        /// VARIANT. Any value convertible to VARIANT compiles, and a wrong shape surfaces only as
        /// an error from the COM call.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Move([In()] [MarshalAs(UnmanagedType.Struct)] System.Object FromPoint, [In()] [MarshalAs(UnmanagedType.Struct)] System.Object ToPoint);
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Rotate([In()] [MarshalAs(UnmanagedType.Struct)] System.Object BasePoint, [In()] double RotAngle);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Scale([In()] [MarshalAs(UnmanagedType.Struct)] System.Object BasePoint, [In()] double ScaleFactor);
        
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        System.Object IntersectWith([In()] [MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In()] VdConstInters intersectOption);
        
        /// <summary>
        /// thisEntity and newEntity are passed by ref with In and Out. The callee receives the
        /// current references and may replace either one, so read both after the call along with
        /// the bool result.
        /// </summary>
        [DispId(4031)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Break([In()] [MarshalAs(UnmanagedType.Struct)] System.Object p1, [In()] [MarshalAs(UnmanagedType.Struct)] System.Object p2, [In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref vdFigure thisEntity, [In()] [Out()] [MarshalAs(UnmanagedType.Interface)] ref vdFigure newEntity);
        
        [DispId(120)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ScaleEntity([In()] [MarshalAs(UnmanagedType.Struct)] System.Object BasePoint, [In()] double ScaleFactor);
        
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
        
        [DispId(51)]
        object Grips {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(51)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
        }
        
        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DrawGrips();
        
        /// <summary>
        /// dz is optional and defaults to 0, so callers can pass only dx and dy. Indexes is a
        /// VARIANT, so its element type is checked by the COM object rather than by the compiler.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void MoveGripPointsAt([In()] [MarshalAs(UnmanagedType.Struct)] object Indexes, [In()] double dx, [In()] double dy, [In()] [Optional()] [DefaultParameterValue(0d)] double dz);
        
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
        
        [DispId(60)]
        vdLayer LayerEntity {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(60)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// KeepEntity is optional and defaults to false when omitted, and the exploded result is
        /// returned as a VARIANT object.
        /// </summary>
        [DispId(4030)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        System.Object Explode([In()] [Optional()] [DefaultParameterValue(false)] bool KeepEntity);
        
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
        /// ExtrusionVector reads and writes a VARIANT, so the same unchecked-shape rule as for the
        /// points applies to the setter.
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
        /// Transformby takes the matrix as an interface pointer, the same vdmatrix type that
        /// TransformMatrix returns.
        /// </summary>
        [DispId(341)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Transformby([In()] [MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        
        [DispId(5007)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSamplePoints([In()] int CurveResolution, [In()] double PixelSize);
        
        [DispId(5105)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPolyface GetPolyFace([In()] int numCurveSegmnets);
        
        /// <summary>
        /// DispId 0 makes this indexer the default member of the COM object. IndexerName renames it
        /// to Attribute, so languages without C# indexer syntax see a parameterized property called
        /// Attribute. Its Index is an int, whereas GetAttribTagItem takes a short.
        /// </summary>
        [IndexerName("Attribute")]
        [DispId(0)]
        vdAttrib this[[In()] int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// InsertionPoint is a read-write VARIANT, so setting it accepts any object the marshaler
        /// can convert.
        /// </summary>
        [DispId(20)]
        object InsertionPoint {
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
        double Xscale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(21)]
            [param: In()]
            set;
        }
        
        [DispId(22)]
        double Yscale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(22)]
            [param: In()]
            set;
        }
        
        [DispId(23)]
        double Rotation {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(23)]
            [param: In()]
            set;
        }
        
        [DispId(24)]
        string BlockName {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(24)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator member. The custom marshaler wraps the returned
        /// IEnumVARIANT as a .NET IEnumerator, so foreach over a vdInsert goes through the COM
        /// object. The new modifier hides IEnumerable.GetEnumerator, so calls through this
        /// interface reach the marshaled member.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler" +
            ", CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f" +
            "11d50a3a")]
        [TypeLibFunc(65)]
        new System.Collections.IEnumerator GetEnumerator();
        
        [DispId(25)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(25)]
            get;
        }
        
        /// <summary>
        /// Returns a 16-bit short, the same type GetAttribTagItem takes as its Index, whereas Count
        /// and the indexer use int.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        short GetNumOfAttributes();
        
        /// <summary>
        /// The bool result comes from the COM call. No PreserveSig is applied, so a failing HRESULT
        /// is still thrown as an exception, and callers may need to handle both the false result
        /// and the exception.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool SetAttribValue([In()] [MarshalAs(UnmanagedType.BStr)] string TagString, [In()] [MarshalAs(UnmanagedType.BStr)] string ValueString);
        
        /// <summary>
        /// Index is a short, so an int counter must be cast before it is passed here.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribTagItem([In()] short Index);
        
        /// <summary>
        /// Looks up a value by its tag string. The tag and the result both cross as BSTR.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAttribValue([In()] [MarshalAs(UnmanagedType.BStr)] string TagString);
        
        /// <summary>
        /// Zscale is declared after the attribute methods even though its DispId is 300. Its vtable
        /// position follows this declaration order, not the DispId number.
        /// </summary>
        [DispId(300)]
        double Zscale {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(300)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(300)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// TransformMatrix has only a getter and returns a vdmatrix interface pointer. The matrix
        /// can be read here but not assigned through this property.
        /// </summary>
        [DispId(4080)]
        vdmatrix TransformMatrix {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4080)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
