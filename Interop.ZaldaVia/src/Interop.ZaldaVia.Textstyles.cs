/*
 * Declares two COM interfaces that managed code uses to reach a native drawing component: one for
 * a single text style and one for the collection that holds them. Neither interface has a managed
 * body. The runtime wraps the native object and sends each call through the vtable slot that
 * matches the member's position in the interface. A caller gets a collection and then obtains
 * styles from it by index, by name, by enumeration or by its cursor properties. It then reads or
 * sets each style's font and size properties. Strings cross as BSTRs and objects cross as COM
 * interface pointers.
 */
namespace VDrawI5 {
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.ConstrainedExecution;
    using System.Runtime.Versioning;
    using Microsoft.Win32.SafeHandles;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// TypeLibType 4160 is FDispatchable plus FDual (0x1000 + 0x40), so the native object answers
    /// both vtable calls and IDispatch calls by DispId. ComImport with this Guid makes the runtime
    /// QueryInterface for exactly this interface.
    /// </summary>
    [TypeLibType(4160)]
    [Guid("6B67AE22-355B-4FA2-818E-01C5E2D49249")]
    [ComImport()]
    public interface vdTextstyle : vdPrimary
    {
        /// <summary>
        /// The members inherited from vdPrimary are declared again here because a ComImport
        /// interface takes its vtable layout from its own declarations, in source order. Removing
        /// or reordering any member shifts every later slot, and calls would land on the wrong
        /// native method.
        /// </summary>
        [DispId(5000)]
        int objectptr
        {
            // TypeLibFunc 64 is FHidden, which keeps this member out of the browsable type library
            // surface while it stays callable.
            [DispId(5000)]
            [TypeLibFunc(64)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(1)]
        string Label
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // The In attribute marshals the new value in one direction only, into the call. The
            // runtime allocates the BSTR for the native side and frees it after the call returns.
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(7)]
        string Type
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(8)]
        int ID
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(54)]
        string Handle
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Update();
        
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Erase();
        
        /// <summary>
        /// The result is typed as the base interface. A caller who needs text style members must
        /// cast it, which makes the runtime QueryInterface for this interface's Guid and throw
        /// InvalidCastException if the native copy lacks it.
        /// </summary>
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary Copy();
        
        [DispId(100)]
        vdXProperties XProperties
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(100)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(4096)]
        bool Deleted
        {
            [DispId(4096)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [DispId(4096)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(15)]
        string FontFile
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(16)]
        string StyleName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(17)]
        double Height
        {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(18)]
        double WidthFactor
        {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(19)]
        short Extra
        {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(3781)]
        string BigFontFile
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(3781)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            [DispId(3781)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(3782)]
        VdConstTextstyleFlag flag
        {
            [DispId(3782)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [param: In()]
            [DispId(3782)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            set;
        }
        
        [DispId(5086)]
        string FontFullName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(5086)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// This interface has the same dual, dispatchable layout as the single style. Listing
    /// System.Collections.IEnumerable lets foreach run over the collection, with the GetEnumerator
    /// declared below supplying the enumerator.
    /// </summary>
    [TypeLibType(4160)]
    [Guid("B6902951-A90C-4FAE-8E22-28F598AB3B65")]
    [ComImport()]
    public interface vdTextstyles : vdObject, System.Collections.IEnumerable
    {
        /// <summary>
        /// As in the style interface, members are declared in vtable order. Inserting a member
        /// anywhere but after the last one would shift the slots of every member that follows it.
        /// </summary>
        [DispId(5000)]
        int objectptr
        {
            [DispId(5000)]
            [TypeLibFunc(64)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Start, Last, Next and Previous take no argument, so the position that Next and Previous
        /// move from is held by the native object. SetPosition moves that position to a given
        /// entity.
        /// </summary>
        [DispId(1001)]
        vdTextstyle Start
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1001)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1002)]
        vdTextstyle Last
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1002)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1005)]
        vdTextstyle Next
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1005)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1006)]
        vdTextstyle Previous
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(1006)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        [DispId(1007)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetPosition([In()] [MarshalAs(UnmanagedType.Interface)] vdTextstyle entity);

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the default member, so late-bound
        /// clients can index the collection directly. The index base and valid range are decided on
        /// the native side.
        /// </summary>
        [DispId(0)]
        vdTextstyle this[[In()] int Index]
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, and TypeLibFunc 65 is FRestricted plus FHidden. The native
        /// side returns an IEnumVARIANT, and the custom marshaler wraps it as a managed
        /// IEnumerator, so foreach yields each item as an object that must be cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(-4)]
        [TypeLibFunc(65)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        System.Collections.IEnumerator GetEnumerator();

        [DispId(1)]
        int Count
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }

        /// <summary>
        /// Add and FindName both pass the name as a BSTR and receive an interface pointer, which
        /// the runtime wraps. A null pointer comes back as null.
        /// </summary>
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        vdTextstyle Add([In()] [MarshalAs(UnmanagedType.BStr)] string Name);

        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        vdTextstyle FindName([In()] [MarshalAs(UnmanagedType.BStr)] string Name);

        /// <summary>
        /// AddItem and RemoveItem pass an existing style's interface pointer. Their bool results
        /// marshal by default as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        bool AddItem([In()] [MarshalAs(UnmanagedType.Interface)] vdTextstyle Object);

        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool RemoveItem([In()] [MarshalAs(UnmanagedType.Interface)] vdTextstyle Object);
    }
}
