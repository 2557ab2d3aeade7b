/*
 * Declares the managed form of a COM dual interface for a selection of vdFigure objects, so .NET
 * code can call the native object either through its vtable or through IDispatch. Each member's
 * DispId serves late-bound calls, and the declaration order fixes the vtable slots used by
 * early-bound calls. Strings cross as BSTRs, figures as interface pointers and loosely typed
 * arguments as VARIANTs, and foreach works through the COM enumerator marshaler.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace VDrawI5 {
    /// <summary>
    /// The GUID must match the IID the COM object accepts in QueryInterface, or casting a runtime
    /// callable wrapper to this interface fails.
    /// </summary>
    [Guid("E77770C9-455F-46BB-AF9C-05C0B695701A")]
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface vdSelection : vdObject, IEnumerable {

        #region Properties wrapper
        /// <summary>
        /// Member order here is the vtable order for early-bound calls, so inserting, removing or
        /// reordering members shifts every later slot and sends calls to the wrong native method.
        /// </summary>
        [DispId(5000)]
        int objectptr {
            // TypeLibFunc 0x40 is the hidden flag: it hides this getter from browsers but does not
            // change how it is called.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5000)]
            [TypeLibFunc((short)0x40)]
            get;
        }
        [DispId(1001)]
        vdFigure Start {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1001)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(1002)]
        vdFigure Last {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1002)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Next and Previous take no arguments, so what they return depends only on state held by
        /// the COM object.
        /// </summary>
        [DispId(1005)]
        vdFigure Next {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(1006)]
        vdFigure Previous {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1006)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        #endregion
        #region Methods wrapper
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1007)]
        bool SetPosition([In][MarshalAs(UnmanagedType.Interface)] vdFigure entity);
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers reach it by plain
        /// indexing; the index passes through unchanged, so the native object decides its base and
        /// range.
        /// </summary>
        [DispId(0)]
        vdFigure this[[In]int Index] {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// DispId -4 is the standard new-enum id, and flag 0x41 marks the member restricted and
        /// hidden; the custom marshaler wraps the returned IEnumVARIANT as an IEnumerator, and the
        /// new modifier makes foreach use this call rather than the inherited one.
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
        /// <summary>
        /// A null interface pointer from the native side arrives here as null, so callers of Add
        /// and FindName should check the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdFigure Add([In][MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdFigure FindName([In][MarshalAs(UnmanagedType.BStr)] string Name);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool AddItem([In][MarshalAs(UnmanagedType.Interface)] vdFigure Object);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool RemoveItem([In][MarshalAs(UnmanagedType.Interface)] vdFigure Object);
        [DispId(100)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(100)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        void Free();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        void Update();
        [DispId(104)]
        VDrawI5.VdConstHighLight HighLight {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            set;
        }
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        void ClearAll();
        /// <summary>
        /// Each argument is a VARIANT, so the compiler accepts any boxed value; the two corners are
        /// marked Optional, so C# callers may leave them out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        void Select(
            [In][MarshalAs(UnmanagedType.Struct)] object Mode,
            [Optional][In][MarshalAs(UnmanagedType.Struct)] object FirstCorner,
            [Optional][In][MarshalAs(UnmanagedType.Struct)] object OtherCorner);
        /// <summary>
        /// The bounds come back as a VARIANT, so callers must cast the returned object to whatever
        /// type the native side puts in it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetBoundExtends();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdFigure SelectAtPoint([In][MarshalAs(UnmanagedType.Struct)] object point);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        void Invalidate();
        /// <summary>
        /// RemoveMode defaults to false in the metadata, so callers that omit it pass false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        bool StartSelectAtWindow(
            [In][MarshalAs(UnmanagedType.Struct)] object RefPoint,
            [In] bool RemoveMode = false);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xfe7)]
        void Transformby([In][MarshalAs(UnmanagedType.Interface)] vdmatrix mat);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xffb)]
        void ShowGrips([In] bool nvalue);
        /// <summary>
        /// The result is marshaled as IDispatch, so callers get a late-bound object that they must
        /// use through dynamic or cast to a known interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1010)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object RenderToBitmap(
            [In] int ImageWidth,
            [In] int ImageHeight);
        /// <summary>
        /// The filter it takes is the vdFilterObject type that vdSelections.CreateFilter returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0xfee)]
        bool ApplyFilter([In][MarshalAs(UnmanagedType.Interface)] vdFilterObject filter);
        #endregion
        };
    }
