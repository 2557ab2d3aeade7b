/*
 * Declares the managed COM interop view of an ellipse entity exposed by a native VDrawI5 COM
 * server. Calls made through it are routed by the runtime straight into the COM object, and no
 * managed code runs. The interface redeclares the members it shares with vdFigure, then adds
 * ellipse geometry such as center, axis lengths and angles, plus fill and hatch settings. Points
 * and arrays cross the boundary as VARIANT-typed object values whose contents the server decides.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VDrawI5
{
    /// <summary>
    /// ComImport with this Guid binds the interface to the server's existing IID, so the Guid must
    /// match the type library exactly or casts to vdEllipse fail with InvalidCastException. No
    /// InterfaceType attribute is given, so the default dual layout applies. Under it, early-bound
    /// calls use vtable slots in the order members are declared here, not the order of vdFigure.
    /// Reordering, inserting or removing a member shifts every later slot.
    /// </summary>
    [ComImport, TypeLibType((short)0x1040), Guid("9B35E41A-531D-47A1-B5C4-9EAA86152249")]
    public interface vdEllipse : vdFigure
    {
        /// <summary>
        /// The value arrives as a plain 32-bit int. The property-level DispId is what
        /// IDispatch-based late binding uses, and the accessor repeats it.
        /// </summary>
        [DispId(0x1388)]
        int objectptr { [DispId(0x1388), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc((short)0x40)] get; }
        /// <summary>
        /// BStr marshaling turns the managed string into a freshly allocated BSTR on set and frees
        /// the returned BSTR after copying it on get. Passing null sends a null BSTR.
        /// </summary>
        [DispId(1)]
        string Label { [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(7)]
        string Type { [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Getter only, so the server alone assigns this number.
        /// </summary>
        [DispId(8)]
        int ID { [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x36)]
        string Handle { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// InternalCall with MethodCodeType.Runtime means the method has no managed body, and the
        /// runtime supplies the COM call stub. PreserveSig is not set, so a failing HRESULT from
        /// the server is thrown as an exception instead of being returned.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Update();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Erase();
        /// <summary>
        /// Returned as an interface pointer wrapped in a runtime callable wrapper. The result is
        /// typed as vdPrimary, so callers need a cast to reach vdEllipse members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        /// <summary>
        /// Read-only here, so the returned collection object itself cannot be swapped through this
        /// interface.
        /// </summary>
        [DispId(100)]
        vdXProperties XProperties { [DispId(100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// In COM interop a bool parameter or return value defaults to VARIANT_BOOL, so true
        /// travels as -1 and false as 0.
        /// </summary>
        [DispId(0x1000)]
        bool Deleted { [DispId(0x1000), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1000)] [param: In] set; }
        [DispId(2)]
        string LayerName { [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        VdConstHighLight HighLight { [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] [param: In] set; }
        /// <summary>
        /// No setter is declared for PenColor, FillBkColor or FillColor. The color object can be
        /// read but not replaced through this interface.
        /// </summary>
        [DispId(4)]
        vdColor PenColor { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(5)]
        VdConstPen PenStyle { [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In] set; }
        [DispId(6)]
        double PenWidth { [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In] set; }
        [DispId(9)]
        bool VisibleOnScreen { [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(10)]
        bool Visible { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)] get; }
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Invalidate();
        /// <summary>
        /// The Struct return means a VARIANT is unpacked into object. Its runtime type, whether an
        /// array, a nested object or empty, is set by the server, so callers must check it before
        /// casting.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundingBox();
        /// <summary>
        /// Both points go in as VARIANTs. Whatever managed value is passed is converted by the
        /// default object-to-VARIANT rules, and the server decides whether it accepts that shape.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Move([In, MarshalAs(UnmanagedType.Struct)] object FromPoint, [In, MarshalAs(UnmanagedType.Struct)] object ToPoint);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Rotate([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double RotAngle);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x12)]
        void Scale([MarshalAs(UnmanagedType.Struct), In] object BasePoint, [In] double ScaleFactor);
        /// <summary>
        /// The other entity must be a COM object implementing vdFigure. A managed object would need
        /// its own COM-callable wrapper to be passed here.
        /// </summary>
        [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object IntersectWith([In, MarshalAs(UnmanagedType.Interface)] vdFigure pEntity, [In] VdConstInters intersectOption);
        /// <summary>
        /// The last two parameters are in/out interface pointers. Whatever the caller's variables
        /// hold is sent in, and after the call those variables hold whatever the server wrote back,
        /// which may be a different object or null.
        /// </summary>
        [DispId(0xfbf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Break([MarshalAs(UnmanagedType.Struct), In] object p1, [MarshalAs(UnmanagedType.Struct), In] object p2, [MarshalAs(UnmanagedType.Interface), Out, In] ref vdFigure thisEntity, [Out, MarshalAs(UnmanagedType.Interface), In] ref vdFigure newEntity);
        /// <summary>
        /// ScaleEntity takes the same argument shape as Scale but has its own DispId and vtable
        /// slot, so the two are separate server entry points.
        /// </summary>
        [DispId(120), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ScaleEntity([In, MarshalAs(UnmanagedType.Struct)] object BasePoint, [In] double ScaleFactor);

        [DispId(0x32)]
        bool ShowGrips { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x32)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x32)] [param: In] set; }
        /// <summary>
        /// Read-only VARIANT. MoveGripPointsAt also takes a VARIANT of indexes, so the element type
        /// the server expects there is not fixed by this declaration.
        /// </summary>
        [DispId(0x33)]
        object Grips { [DispId(0x33), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; }
        [DispId(0x34), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DrawGrips();
        /// <summary>
        /// The dz default of 0 is written into the caller's compiled code by C# optional-parameter
        /// rules. Omitting it always sends 0, even if the type library declares another default.
        /// </summary>
        [DispId(0x35), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void MoveGripPointsAt([In, MarshalAs(UnmanagedType.Struct)] object Indexes, [In] double dx, [In] double dy, [In] double dz = 0d);
        [DispId(0x37)]
        double Thickness { [DispId(0x37), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] [param: In] set; }
        [DispId(0x38)]
        double Area { [DispId(0x38), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        [DispId(0x39)]
        double Length { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)] get; }
        [DispId(0x3a)]
        string URL { [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3a), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x3b)]
        string ToolTip { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x3c)]
        vdLayer LayerEntity { [DispId(0x3c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// KeepEntity defaults to false in C# callers that omit it. The result is a VARIANT whose
        /// contents the server chooses, like GetBoundingBox.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfbe)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object Explode([In] bool KeepEntity = false);

        [DispId(0x3e8)]
        double LineTypeScale { [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x3e8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x3e9)]
        VdConstLineWeight LineWeight { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e9)] [param: In] set; }
        /// <summary>
        /// Both directions go through VARIANT conversion. Assigning a managed value whose type the
        /// server does not accept fails at the COM call, not at compile time.
        /// </summary>
        [DispId(340)]
        object ExtrusionVector { [DispId(340), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(340), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        /// <summary>
        /// The matrix must be a vdmatrix COM object, marshaled as an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x155)]
        void Transformby([MarshalAs(UnmanagedType.Interface), In] vdmatrix mat);
        /// <summary>
        /// CurveResolution and PixelSize are passed through unchanged as int and double. Any range
        /// checks happen inside the server, and violations surface only as a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x138f)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetSamplePoints([In] int CurveResolution, [In] double PixelSize);
        /// <summary>
        /// numCurveSegmnets keeps the spelling the interop layer declares. Parameter names do not
        /// affect vtable calls, but they are what named-argument callers must write.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13f1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPolyface GetPolyFace([In] int numCurveSegmnets);
        /// <summary>
        /// From here on are the ellipse's own members. Their vtable slots follow the shared figure
        /// members above, so these must stay after them in this order.
        /// </summary>
        [DispId(20)]
        object CenterPoint { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x13b7)]
        vdColor FillBkColor { [DispId(0x13b7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x13b8)]
        vdColor FillColor { [DispId(0x13b8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x13b5)]
        VdConstFill FillMode { [DispId(0x13b5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13b5)] [param: In] set; }
        /// <summary>
        /// EndAngle is declared before StartAngle. Swapping them, even though the pair looks
        /// reversed, would exchange their vtable slots and call the wrong server accessor.
        /// </summary>
        [DispId(0x19)]
        double EndAngle { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] [param: In] set; }
        [DispId(0x1a)]
        double StartAngle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)] [param: In] set; }
        [DispId(0x13b6)]
        string hatchBlock { [DispId(0x13b6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13b6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x1c)]
        double hatchScale { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)] get; [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// MajorLength, MinorLength and MajorAngle are separate setters, each a separate call into
        /// the server. Nothing here makes a set of them atomic.
        /// </summary>
        [DispId(0x1d)]
        double MajorLength { [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)] [param: In] set; }
        [DispId(30)]
        double MinorLength { [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)] [param: In] set; }
        [DispId(0x1f)]
        double MajorAngle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)] get; [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        [DispId(0x3ea)]
        double hatchAngle { [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3ea)] [param: In] set; }
        /// <summary>
        /// SetHatchPattern and GetHatchPattern pass the pattern as an interface pointer rather than
        /// through a property. The getter hands back a new runtime callable wrapper around whatever
        /// object the server returns.
        /// </summary>
        [DispId(0x13d2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetHatchPattern([In, MarshalAs(UnmanagedType.Interface)] vdHatchPattern pattern);
        [DispId(0x13d3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdHatchPattern GetHatchPattern();
        [DispId(0x13f5)]
        bool ShowBoundary { [DispId(0x13f5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13f5)] [param: In] set; }
        [DispId(0x13f8)]
        bool DrawPatternMethod2 { [DispId(0x13f8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(0x13f8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }
        /// <summary>
        /// Transferred as a 32-bit int. This declaration puts no range on it, so any int reaches
        /// the server.
        /// </summary>
        [DispId(0x13fa)]
        int SolidFillTransparency { [DispId(0x13fa), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13fa)] [param: In] set; }
    }
}
