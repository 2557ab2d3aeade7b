/*
 * Declares COM interop contracts through which managed code reaches an unmanaged component: a
 * collection of named properties (vdXProperties) and its items (vdXProperty), a matrix (vdmatrix),
 * a three-component point (vdxyz) and a point list (vdxyzlist). The interfaces refer to each
 * other. vdXProperties hands out vdXProperty items through an indexer, an enumerator and
 * navigation properties, and GetFilterData returns another vdXProperties. A vdmatrix returns a
 * vdxyz from Rotations and is passed into the Transformby members of vdxyz and vdxyzlist. Every
 * call goes through the COM runtime, and all behaviour lives in the component behind each
 * interface.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VDrawI5
{
    /// <summary>
    /// TypeLibType 4160 is FDispatchable (4096) plus FDual (64), so the interface can be called
    /// both through IDispatch and through its vtable. Because vtable calls use slot positions, the
    /// order in which members are declared here must match the type library, and reordering them
    /// breaks calls.
    /// </summary>
    [ComImport]
    [Guid("73D6D8A2-1D69-4A59-A207-753853D8C1A8")]
    [TypeLibType(4160)]
    public interface vdXProperties : vdObject, IEnumerable
    {
        /// <summary>
        /// TypeLibFunc 64 is FHidden, so browsers of the type library do not list this member;
        /// vdXProperty uses the same DispId 5000 for its own objectptr.
        /// </summary>
        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(64)]
            [DispId(5000)]
            get;
        }

        /// <summary>
        /// Start, Last, Next, Previous and SetPosition share the DispId range 1001 to 1007. Each
        /// getter marshals a COM interface pointer, so a null pointer from the component arrives as
        /// a null reference.
        /// </summary>
        [DispId(1001)]
        vdXProperty Start
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1002)]
        vdXProperty Last
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1005)]
        vdXProperty Next
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1006)]
        vdXProperty Previous
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A bool return on a COM interop interface defaults to VARIANT_BOOL marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1007)]
        bool SetPosition([In] [MarshalAs(UnmanagedType.Interface)] vdXProperty entity);

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member for late-bound
        /// callers.
        /// </summary>
        [DispId(0)]
        vdXProperty this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            get;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the returned IEnumVARIANT as an
        /// IEnumerator so foreach works, and TypeLibFunc 65 is FRestricted (1) plus FHidden (64).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(65)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Count is read-only here, while vdxyzlist.Count also has a setter.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }

        /// <summary>
        /// AddItem and RemoveItem take an existing vdXProperty interface rather than name and
        /// value, unlike AddXProperty.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool AddItem([In] [MarshalAs(UnmanagedType.Interface)] vdXProperty Object);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool RemoveItem([In] [MarshalAs(UnmanagedType.Interface)] vdXProperty Object);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void EraseAll();

        /// <summary>
        /// Name goes across as a BSTR and Value as a VARIANT (MarshalAs Struct), so the compiler
        /// does not check Value; a boxed primitive or null, which becomes VT_EMPTY, is accepted at
        /// the managed side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(101)]
        vdXProperty AddXProperty([In] [MarshalAs(UnmanagedType.BStr)] string Name, [In] VdConstXPropType Type, [In] [MarshalAs(UnmanagedType.Struct)] object Value);

        /// <summary>
        /// Returns a vdXProperties, so the result can be walked with the same indexer, enumerator
        /// and navigation members as this collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(102)]
        vdXProperties GetFilterData([In] [MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(103)]
        vdXProperty FindName([In] [MarshalAs(UnmanagedType.BStr)] string Name);
    }
}

namespace VDrawI5
{
    /// <summary>
    /// DefaultMember("Name") matches Name's DispId 0, so late-bound access without a member name
    /// resolves to Name on both the managed and the COM side.
    /// </summary>
    [DefaultMember("Name")]
    [Guid("4560384C-2B43-4621-A02E-F47DB7C59374")]
    [TypeLibType(4160)]
    [ComImport]
    public interface vdXProperty : vdObject
    {
        [DispId(5000)]
        int objectptr
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc(64)]
            get;
        }

        /// <summary>
        /// Name is read and written as a BSTR in both directions.
        /// </summary>
        [DispId(0)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Value travels as a VARIANT both ways. Its boxed managed type depends on what the
        /// component returns, so callers must check it before casting.
        /// </summary>
        [DispId(1)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// The enum is marshaled as its underlying integer; values outside the declared members
        /// still pass through unchanged.
        /// </summary>
        [DispId(2)]
        VdConstXPropType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In]
            set;
        }
    }
}

namespace VDrawI5
{
    /// <summary>
    /// vdmatrix is also dual-dispatch (4160) but does not derive from vdObject, so it has no
    /// objectptr member.
    /// </summary>
    [ComImport]
    [Guid("2940D29D-28DC-4383-8903-50B4EBF7F742")]
    [TypeLibType(4160)]
    public interface vdmatrix : IEnumerable
    {
        /// <summary>
        /// The two indices are 16-bit shorts, so callers holding int indices must cast them, and
        /// any value above 32767 overflows before it reaches the component.
        /// </summary>
        [DispId(0)]
        double this[[In] short Index0, [In] short Index1]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            set;
        }

        /// <summary>
        /// Same DISPID_NEWENUM enumerator pattern as vdXProperties, with the same custom marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(65)]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Init and the transform calls below return void and take no out parameters, so any effect
        /// they have shows only through this object's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void Init();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void RotateX([In] double rotvalue);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void RotateY([In] double rotvalue);

        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RotateZ([In] double rotvalue);

        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Translate([In] double dx, [In] double dy, [In] double dz);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void ScaleMatrix([In] double xvalue, [In] double yvalue, [In] double zvalue);

        /// <summary>
        /// Mult takes another vdmatrix by interface pointer; passing null sends a null pointer to
        /// the component.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Mult([In] [MarshalAs(UnmanagedType.Interface)] vdmatrix mat);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void Inverse();

        /// <summary>
        /// Rotations returns a vdxyz, the same point interface that Transformby consumes.
        /// </summary>
        [DispId(15)]
        vdxyz Rotations
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(15)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void ExtrudeMatrix([In] double extrutionX, [In] double extrutionY, [In] double extrutionZ);

        /// <summary>
        /// Point and result are both VARIANTs, so neither the point's layout nor the result's type
        /// is checked at compile time.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object TransformPt([In] [MarshalAs(UnmanagedType.Struct)] object point);

        /// <summary>
        /// Read-only VARIANT; its contents and boxed type are decided by the component.
        /// </summary>
        [DispId(18)]
        object MatrixProperties
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(18)]
            get;
        }
    }
}

namespace VDrawI5
{
    /// <summary>
    /// vdxyz does not derive from vdObject or IEnumerable, so it offers no enumeration and no
    /// objectptr.
    /// </summary>
    [TypeLibType(4160)]
    [ComImport]
    [Guid("C7746EB2-7361-402D-B4C2-FBAE6FC4850D")]
    public interface vdxyz
    {
        /// <summary>
        /// Value (DispId 7) exposes the point as one VARIANT, alongside the separate x, y and z
        /// doubles with DispIds 1 to 3.
        /// </summary>
        [DispId(7)]
        object Value
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Flag is a VdConstXYZFlag enum, marshaled as its underlying integer like
        /// vdXProperty.Type.
        /// </summary>
        [DispId(5)]
        VdConstXYZFlag Flag
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(1)]
        double x
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(2)]
        double y
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(3)]
        double z
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            set;
        }

        /// <summary>
        /// Transformby uses DispId 8 both here and on vdxyzlist, taking a vdmatrix by interface
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        void Transformby([In] [MarshalAs(UnmanagedType.Interface)] vdmatrix mat);

        /// <summary>
        /// SetValueEx sets all three components in one call, where assigning x, y and z separately
        /// makes three calls.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetValueEx([In] double x, [In] double y, [In] double z);
    }
}

namespace VDrawI5
{
    /// <summary>
    /// vdxyzlist is a dual-dispatch list of vdxyz points. Unlike vdXProperties, its indexer and
    /// Count can both be written.
    /// </summary>
    [ComImport]
    [Guid("B09C6C22-ED26-4E22-B8DB-DFBA422335AD")]
    [TypeLibType(4160)]
    public interface vdxyzlist : IEnumerable
    {
        /// <summary>
        /// The setter takes a vdxyz interface pointer, so a point obtained from anywhere can be
        /// stored at an index.
        /// </summary>
        [DispId(0)]
        vdxyz this[[In] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(65)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Count has a setter here, unlike vdXProperties.Count.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [DispId(1)]
            set;
        }

        /// <summary>
        /// The 0.0 defaults are compiled into the caller, so Add() from C# sends Add(0.0, 0.0, 0.0)
        /// and changing these defaults takes effect only after callers are recompiled.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        vdxyz Add([In] double x = 0.0, [In] double y = 0.0, [In] double z = 0.0);

        /// <summary>
        /// AddItem takes an existing vdxyz interface, while Add takes three coordinates; its bool
        /// result uses VARIANT_BOOL marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool AddItem([In] [MarshalAs(UnmanagedType.Interface)] vdxyz Object);

        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveAll();

        /// <summary>
        /// Value exposes the whole list as one VARIANT, so reading or assigning it converts all
        /// points in a single call.
        /// </summary>
        [DispId(7)]
        object Value
        {
            [return: MarshalAs(UnmanagedType.Struct)]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Takes the same vdmatrix as vdxyz.Transformby but is called on the whole list.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Transformby([In] [MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
    }
}
