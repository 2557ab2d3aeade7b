/*
 * Declares the managed form of a COM dual interface for a named collection of vdSelection objects,
 * with the same collection members that vdSelection has for figures. Calls go through the runtime
 * wrapper to the native object, with BSTR names, interface pointers and VARIANT arguments.
 * CreateFilter returns the vdFilterObject that FilterSelect here and vdSelection.ApplyFilter take.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace VDrawI5 {
    [Guid("9431B903-FF11-457F-B9A4-3EDC7FB48374")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface vdSelections : vdObject, IEnumerable {

        #region Properties wrapper
        [DispId(5000)]
        int objectptr {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc((short)0x40)]
            get;
        }
        [DispId(0)]
        vdSelection this[[In]int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// A restricted, hidden new-enum member: the marshaler wraps the native IEnumVARIANT, so
        /// foreach yields each item as an object to be cast to vdSelection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc((short)0x41)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        new IEnumerator GetEnumerator();
        [DispId(1)]
        int Count {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdSelection Add([In][MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdSelection FindName([In][MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool AddItem([In][MarshalAs(UnmanagedType.Interface)] vdSelection Object);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool RemoveItem([In][MarshalAs(UnmanagedType.Interface)] vdSelection Object);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void FreeAll();
        /// <summary>
        /// FilterSelect takes both a name and a filter and returns a vdSelection interface, which
        /// is null if the native side returns a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdSelection FilterSelect(
            [In][MarshalAs(UnmanagedType.BStr)] string Name,
            [In][MarshalAs(UnmanagedType.Interface)] vdFilterObject filter);
        /// <summary>
        /// Types and Layers are VARIANTs, so the compiler accepts any boxed value, and the native
        /// object decides which forms it accepts.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xfe3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdFilterObject CreateFilter(
            [In][MarshalAs(UnmanagedType.Struct)] object Types,
            [In][MarshalAs(UnmanagedType.Struct)] object Layers);
        #endregion
        };
    }
