/*
 * Declares the COM dual interface for a line type: a named definition with comments, a dash count
 * and indexed entries, each with a value, flag, shape style, shape number, offset, scale, rotation
 * and text. Entries are read and written through paired Get…At/Set…At methods that take the same
 * int Index. The interface has no base interface, and every call is forwarded by the runtime to
 * the native object.
 */
namespace VDrawI5 {
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// DefaultMember("Name") together with DispId 0 (DISPID_VALUE) on Name makes Name the default
    /// property for late-bound callers.
    /// </summary>
    [TypeLibType(((short)(4160)))]
    [ComImport()]
    [Guid("27297842-CFA0-4C29-B3A2-6096DC1AFBAF")]
    [DefaultMember("Name")]
    public interface vdLineType {
        
        [DispId(0)]
        string Name {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(0)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(1)]
        string Comments {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Index arguments of the …At methods are plain ints that managed code never range-checks,
        /// so any bounds handling happens on the native side.
        /// </summary>
        [DispId(2)]
        int NumDashes {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [param: In()]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SetDashAt([In()] int Index, [In()] double nvalue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        double GetDashAt([In()] int Index);
        
        [DispId(5)]
        double SegmentLength {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
        }
        
        /// <summary>
        /// Index is a read-only property of the line type itself, separate from the Index
        /// parameters of the …At methods.
        /// </summary>
        [DispId(6)]
        int Index {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            get;
        }
        
        /// <summary>
        /// The source line type is passed as an interface pointer, and the bool result reports the
        /// outcome from the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        bool CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] vdLineType from);
        
        /// <summary>
        /// Flags and shape numbers are 16-bit shorts, so values outside short's range cannot be
        /// passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        short GetFlagAt([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void SetFlagAt([In()] int Index, [In()] short nvalue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetShapeStyleAt([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void SetShapeStyleAt([In()] int Index, [In()] [MarshalAs(UnmanagedType.BStr)] string nvalue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        short GetShapeNumberAt([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void SetShapeNumberAt([In()] int Index, [In()] short nvalue);
        
        /// <summary>
        /// The offset comes back through x and y, which are In/Out by ref. C# requires both to be
        /// assigned before the call, and they should be read after it, unlike SetShapeOffsetAt,
        /// which takes x and y by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void GetShapeOffsetAt([In()] int Index, [In()] [Out()] ref double x, [In()] [Out()] ref double y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void SetShapeOffsetAt([In()] int Index, [In()] double x, [In()] double y);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        double GetShapeScaleAt([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void SetShapeScaleAt([In()] int Index, [In()] double nvalue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        double GetShapeRotationAt([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void SetShapeRotationAt([In()] int Index, [In()] double nvalue);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTextAt([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        void SetTextAt([In()] int Index, [In()] [MarshalAs(UnmanagedType.BStr)] string nvalue);
    }
}
