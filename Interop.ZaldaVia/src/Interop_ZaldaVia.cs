/*
 * Declares two COM interfaces for a dimension style and a collection of dimension styles, through
 * which .NET code drives a native drawing component by dispatch ID. Every member is marked
 * InternalCall, so the runtime forwards each get, set or method call across COM and marshals its
 * arguments. Strings travel as BSTR and object results as COM interface pointers. A caller gets a
 * vdDimstyle by indexing, enumerating, walking or searching vdDimstyles, or by calling Add or
 * Copy, and then reads or sets its properties.
 */
namespace VDrawI5
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeLibType 4160 combines the FDual and FDispatchable flags, so calls may go either through
    /// the vtable or through IDispatch with the DispId values. For a ComImport interface the
    /// runtime builds the vtable only from the members declared here, in the order declared. That
    /// is why the members shared with vdPrimary are repeated first, and why reordering, inserting
    /// or removing members would send calls to the wrong native slots.
    /// </summary>
    [Guid("14646EDC-88DC-478D-98B1-B2280C9A0F58"), ComImport, TypeLibType(4160)]
    public interface vdDimstyle : vdPrimary
    {
        /// <summary>
        /// TypeLibFunc 0x40 is the FHidden flag, which hides this getter from type library
        /// browsers. It is read-only here.
        /// </summary>
        [DispId(5000)]
        int objectptr { [DispId(5000), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x40)] get; }
        /// <summary>
        /// The BStr attributes make the marshaler convert between a .NET string and a COM BSTR in
        /// both directions of the property.
        /// </summary>
        [DispId(1)]
        string Label { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(7)]
        string Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(8)]
        int ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] get; }
        [DispId(0x36)]
        string Handle { [DispId(0x36), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Update, Erase and Copy take no arguments and are plain COM calls. Any failure HRESULT
        /// they return reaches the caller as an exception.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void Update();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void Erase();
        /// <summary>
        /// The result is typed as vdPrimary rather than vdDimstyle, so a caller must cast or query
        /// for vdDimstyle before using the style-specific members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        /// <summary>
        /// XProperties has no setter, so the property object can be fetched and used but not
        /// replaced through this interface.
        /// </summary>
        [DispId(100)]
        vdXProperties XProperties { [DispId(100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x1000)]
        bool Deleted { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1000)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1000)] [param: In] set; }
        [DispId(0x10)]
        string StyleName { [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x12)]
        string ArrowName { [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x13)]
        double ArrowSize { [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x13), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(20)]
        string TextStyle { [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(20), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x15)]
        double TextHeight { [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x16)]
        double TextDist { [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// TextHorJust is a plain 16-bit short, while the vertical justification and rotation use
        /// enum types. Values written here are therefore not limited to named constants on the .NET
        /// side.
        /// </summary>
        [DispId(0x17)]
        short TextHorJust { [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)] [param: In] set; }
        [DispId(0x18)]
        VdConstDimTextVerJust TextVerJust { [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x19)]
        VdConstDimTextHorRot TextHorRotation { [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// TextColor, ExtLineColor and DimLineColor are get-only and return a vdColor interface, so
        /// no color object can be assigned through this interface.
        /// </summary>
        [DispId(0x1a)]
        vdColor TextColor { [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x1b)]
        vdColor ExtLineColor { [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x1c)]
        double ExtLineDist1 { [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)] [param: In] set; }
        [DispId(0x1d)]
        double ExtLineDist2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)] get; [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(30)]
        bool ExtLineVisible { [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(30)] [param: In] set; }
        [DispId(0x1f)]
        double ScaleFactor { [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// DecimalPrecision, like DimAdec below, is a 16-bit short. Assigning a value outside the
        /// short range needs an explicit cast before the call.
        /// </summary>
        [DispId(0x20)]
        short DecimalPrecision { [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0x21)]
        double LinearScaleFactor { [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0x21), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xecf)]
        bool LineIsInvisible { [DispId(0xecf), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xecf)] [param: In] set; }
        [DispId(0xed0)]
        VdConstAunits DimAunit { [DispId(0xed0), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xed0), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xed1)]
        short DimAdec { [DispId(0xed1), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xed1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xed2)]
        VdConstLunits DimLunit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xed2)] get; [DispId(0xed2), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xed7)]
        bool DimTol { [DispId(0xed7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xed7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xe75)]
        double DimTp { [DispId(0xe75), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xe75)] [param: In] set; }
        [DispId(0xe7c)]
        VdConstDimZin DimZin { [DispId(0xe7c), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xe7c), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xe7d)]
        VdConstDimAZin DimaZin { [DispId(0xe7d), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xe7d), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        [DispId(0xe7e)]
        double DimTm { [DispId(0xe7e), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(0xe7e), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }
        /// <summary>
        /// PostString is read and written as a BSTR, like the other string properties. It is the
        /// last settable member in vtable order.
        /// </summary>
        [DispId(0x13b3)]
        string PostString { [DispId(0x13b3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x13b3), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x13b4)]
        vdColor DimLineColor { [DispId(0x13b4), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The interface also implements IEnumerable, so foreach works directly on a vdDimstyles
    /// reference through the GetEnumerator declared below.
    /// </summary>
    [TypeLibType(4160), Guid("689810C2-FCE0-4D08-A013-A0D36F220A89"), ComImport]
    public interface vdDimstyles : vdObject, System.Collections.IEnumerable
    {
        [DispId(5000)]
        int objectptr { [DispId(5000), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x40)] get; }
        /// <summary>
        /// Start, Last, Next and Previous are getters, so each read is a separate COM call rather
        /// than a stored value. A caller should not assume two reads return the same object.
        /// </summary>
        [DispId(0x3e9)]
        vdDimstyle Start { [DispId(0x3e9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ea)]
        vdDimstyle Last { [DispId(0x3ea), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ed)]
        vdDimstyle Next { [DispId(0x3ed), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x3ee)]
        vdDimstyle Previous { [DispId(0x3ee), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// SetPosition takes a style object rather than an index and returns a bool instead of
        /// throwing on that outcome.
        /// </summary>
        [DispId(0x3ef), MethodImpl(MethodImplOptions.InternalCall)]
        bool SetPosition([In, MarshalAs(UnmanagedType.Interface)] vdDimstyle entity);
        /// <summary>
        /// DispId 0 marks this indexer as the COM default member (DISPID_VALUE), which late-bound
        /// callers reach without naming it. The index is a 32-bit int.
        /// </summary>
        [DispId(0)]
        vdDimstyle this[[In] int Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, and TypeLibFunc 0x41 adds FRestricted to FHidden. The
        /// custom marshaler wraps the COM IEnumVARIANT the component returns as a .NET IEnumerator,
        /// so each item arrives as an object that must be cast to vdDimstyle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(0x41), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();
        [DispId(1)]
        int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Add creates a style from a name and returns the new object, while AddItem inserts an
        /// existing object and reports the result as a bool.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdDimstyle Add([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// FindName takes a name as a BSTR and returns a vdDimstyle interface.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdDimstyle FindName([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// AddItem and RemoveItem both report through their bool result, so a caller should check
        /// that value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        bool AddItem([In, MarshalAs(UnmanagedType.Interface)] vdDimstyle Object);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        bool RemoveItem([In, MarshalAs(UnmanagedType.Interface)] vdDimstyle Object);
    }
}
