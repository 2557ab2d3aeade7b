/*
 * Declares early-bound COM interop views of one drawing layout and of the ordered collection of
 * layouts, so managed code can drive an unmanaged component through dual interfaces. Every member
 * is InternalCall and carries a DispId, so a call goes to the COM object through its vtable, or
 * through IDispatch by that id. Strings cross as BSTRs, object values as VARIANTs, and interface
 * results come back as runtime-wrapped COM pointers. A vdLayouts hands out vdLayout items by
 * index, by name, by enumeration or through its navigation properties, and each layout exposes its
 * entities, view settings and coordinate transforms.
 */
namespace VDrawI5
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// For a ComImport interface the runtime builds the vtable from the members declared here, in
    /// the order written. Reordering, inserting or removing a member shifts every later slot and
    /// sends early-bound calls to the wrong native function. The DispIds only keep late-bound calls
    /// correct.
    /// </summary>
    [ComImport]
    [Guid("E36786EC-5C7A-4CE4-85F8-A0A74F911088")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface vdLayout : vdPrimary
    {
        /// <summary>
        /// FHidden hides this from type library browsers. The getter returns a plain 32-bit int
        /// reported by the COM side, and nothing turns it into a managed reference.
        /// </summary>
        [DispId(5000)]
        int objectptr { [DispId(5000), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }
        /// <summary>
        /// The getter and setter share DispId 1, which is how a COM property get/put pair is
        /// expressed. The string is marshaled as a BSTR in both directions.
        /// </summary>
        [DispId(1)]
        string Label { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(7)]
        string Type { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        int ID { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x36)]
        string Handle { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Update, Erase and Copy take no arguments. Any effect or failure is reported only by the
        /// COM side, surfacing as an exception for a failing HRESULT.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] void Update();
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] void Erase();
        /// <summary>
        /// Copy is typed as vdPrimary, so a caller that needs layout members must cast the result.
        /// On a COM wrapper that cast performs a QueryInterface.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] vdPrimary Copy();
        [DispId(100)]
        vdXProperties XProperties { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// A bool on a COM interface member marshals as VARIANT_BOOL by default, so the setter
        /// sends true or false in that form.
        /// </summary>
        [DispId(0x1000)]
        bool Deleted { [DispId(0x1000), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1000), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The VARIANT comes back as a bare object whose shape is not declared here, so callers
        /// must check its runtime type before unpacking it.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] object GetBoundingBox();
        [DispId(0x10)]
        vdEntities Entities { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x11)]
        string Name { [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// ViewCenter, Limits, Axis3DRotations and TargetPoint all travel as VARIANTs. The setter
        /// accepts any object the marshaler can convert, and the COM side decides what it accepts.
        /// </summary>
        [DispId(0x12)]
        object ViewCenter { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0x13)]
        double ViewSize { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// The setter passes a COM interface pointer, so the viewport assigned must be a COM-backed
        /// vdViewport object.
        /// </summary>
        [DispId(0xfa0)]
        vdViewport ActiveViewPort { [DispId(0xfa0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; [DispId(0xfa0), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
        [DispId(0xfa1)]
        VdConstSpaceMode SpaceMode { [DispId(0xfa1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfa1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xfa2)]
        object Limits { [DispId(0xfa2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0xfa2), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0xfa3)]
        vdPrint Printer { [DispId(0xfa3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xfa4)]
        object Axis3DRotations { [DispId(0xfa4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0xfa4), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0xfa5)]
        object TargetPoint { [DispId(0xfa5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)] get; [DispId(0xfa5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }
        [DispId(0xfa6)]
        VdConstDrawMode View3DMode { [DispId(0xfa6), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfa6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xfa7)]
        VdConstShowEdge showEdge { [DispId(0xfa7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfa7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xfae)]
        vdSectionClips Sections { [DispId(0xfae), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0xfa8)]
        double LensAngle { [DispId(0xfa8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfa8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xfa9)]
        double FocalLength { [DispId(0xfa9), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfa9), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xfaa)]
        VdConstPerspectiveMod PerspectiveMod { [DispId(0xfaa), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xfaa), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xfb4)]
        vdmatrix Matrix { [DispId(0xfb4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The point goes in as a VARIANT and the COM side can write a new value back through the
        /// ref. The transformed result is read from the same variable after the call, not from a
        /// return value. The from and to ints pass through without any managed-side check.
        /// </summary>
        [DispId(0xffd), MethodImpl(MethodImplOptions.InternalCall)]
        void TransPoint([In, Out, MarshalAs(UnmanagedType.Struct)] ref object point, [In] int from, [In] int to);
        /// <summary>
        /// There is no return value and the entity is passed by interface, so any transform is
        /// applied to that entity object itself.
        /// </summary>
        [DispId(0xffe), MethodImpl(MethodImplOptions.InternalCall)]
        void TransEntity([In, MarshalAs(UnmanagedType.Interface)] vdFigure entity, [In] int from, [In] int to);
        /// <summary>
        /// This follows the same in/out VARIANT pattern as TransPoint, so the caller reads the
        /// transformed boundary back from the variable it passed.
        /// </summary>
        [DispId(0xfe9), MethodImpl(MethodImplOptions.InternalCall)]
        void TransBoundary([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Boundary, [In] int from, [In] int to);
        /// <summary>
        /// The single point is converted in place through the ref VARIANT, just as in TransPoint.
        /// </summary>
        [DispId(0xfe4), MethodImpl(MethodImplOptions.InternalCall)]
        void Rp2World([In, Out, MarshalAs(UnmanagedType.Struct)] ref object point);
        /// <summary>
        /// This is getter-only and returns an interface, so any change goes through the returned
        /// vdColor object rather than a setter here.
        /// </summary>
        [DispId(0xff5)]
        vdColor BkColorEx { [DispId(0xff5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x13e8)]
        double Elevation { [DispId(0x13e8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x13e8), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
    }

    /// <summary>
    /// Inheriting IEnumerable lets managed code run foreach over the collection. The vtable-order
    /// rule described for vdLayout applies here as well.
    /// </summary>
    [ComImport]
    [Guid("C36AC2B8-54CA-4A47-9373-34150FDD00B8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface vdLayouts : vdObject, System.Collections.IEnumerable
    {
        [DispId(0x1388)]
        int objectptr { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1388), TypeLibFunc(TypeLibFuncFlags.FHidden)] get; }
        /// <summary>
        /// These navigation getters take no argument, so what Next and Previous return depends on
        /// state held inside the COM object. SetPosition takes a layout and reports success as a
        /// bool.
        /// </summary>
        [DispId(0x3e9)]
        vdLayout Start { [DispId(0x3e9)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x3ea)]
        vdLayout Last { [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ed)]
        vdLayout Next { [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ee)]
        vdLayout Previous { [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetPosition([In, MarshalAs(UnmanagedType.Interface)] vdLayout entity);
        /// <summary>
        /// DispId 0 is DISPID_VALUE, so late-bound clients treat this indexer as the default
        /// member. The int index goes straight through, and any range check happens on the COM
        /// side.
        /// </summary>
        [DispId(0)]
        vdLayout this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT that COM
        /// returns in a managed IEnumerator. The new modifier hides IEnumerable.GetEnumerator, so
        /// foreach on a vdLayouts reference goes through this COM call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(0x41)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [DispId(1)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }
        /// <summary>
        /// Add creates a layout from a BSTR name and returns it as an interface. FindName takes the
        /// same kind of name for lookup. What either does with a duplicate or unknown name is
        /// decided by the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.Interface)]
        vdLayout Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)]
        vdLayout FindName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// AddItem and RemoveItem take an existing layout and report the outcome as a bool, so
        /// callers should check it rather than assume the collection changed.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        bool AddItem([In, MarshalAs(UnmanagedType.Interface)] vdLayout Object);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool RemoveItem([In, MarshalAs(UnmanagedType.Interface)] vdLayout Object);
        /// <summary>
        /// ToBack is a 16-bit integer passed unchanged to the COM side.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangeOrder([In, MarshalAs(UnmanagedType.Interface)] vdLayout Object, [In] short ToBack);
        /// <summary>
        /// MoveBefore and MoveAfter both take the layout to move and the layout it is placed
        /// relative to. Each returns a bool outcome from the COM side.
        /// </summary>
        [DispId(0x13fb), MethodImpl(MethodImplOptions.InternalCall)]
        bool MoveBefore([In, MarshalAs(UnmanagedType.Interface)] vdLayout sourceObj, [In, MarshalAs(UnmanagedType.Interface)] vdLayout destObj);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13fc)]
        bool MoveAfter([In, MarshalAs(UnmanagedType.Interface)] vdLayout sourceObj, [In, MarshalAs(UnmanagedType.Interface)] vdLayout destObj);
    }
}
