/*
 * Declares the dispatch-only event interface that the EldeLia property control raises. Its members
 * cover selection changes, keyboard and mouse input, double-clicks, layer changes and selection,
 * and per-property hooks for filtering, before and after a change, edit requests and formatting.
 * The control invokes them by DispIds 1 to 15. The delegate types in this namespace mirror several
 * of these signatures one-for-one, so handlers attached through them receive the same arguments.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace EldeLia
{
    /// <summary>
    /// InterfaceType 2 is ComInterfaceType.InterfaceIsIDispatch, so members are reached through
    /// IDispatch::Invoke by DispId, not through a vtable.
    /// </summary>
    [ComImport]
    [TypeLibType((short)4240)]
    [Guid("01D40BF7-243F-4C3F-91F7-9152CC59918D")]
    [InterfaceType((short)2)]
    public interface __MiviTroProperties
    {
        /// <summary>
        /// PreserveSig keeps each signature as declared instead of rewriting it to return an
        /// HRESULT, and every member below carries it.
        /// </summary>
        [DispId(1)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [PreserveSig]
        void SelectionChange([In] int lRow, [In] int lCol);

        /// <summary>
        /// Because these parameters are by reference, a handler can change KeyCode, Shift or
        /// bDoDefault, and the new values are marshalled back to the caller when the call returns.
        /// </summary>
        [DispId(2)]
        [PreserveSig]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, ref short Shift, ref bool bDoDefault);

        [PreserveSig]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(3)]
        void KeyPress(ref short KeyAscii);

        [PreserveSig]
        [DispId(4)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void KeyUp(ref short KeyCode, ref short Shift);

        [PreserveSig]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(5)]
        void MouseDown(ref short Button, ref short Shift, ref float x, ref float y, ref bool bDoDefault);

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(6)]
        [PreserveSig]
        void MouseMove(ref short Button, ref short Shift, ref float x, ref float y);

        [PreserveSig]
        [DispId(7)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MouseUp(ref short Button, ref short Shift, ref float x, ref float y);

        [DispId(8)]
        [PreserveSig]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void DblClick([In][MarshalAs(UnmanagedType.BStr)] string PropertyName);

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [PreserveSig]
        [DispId(9)]
        void LayerChanged([In][MarshalAs(UnmanagedType.BStr)] string LayerName, [In][MarshalAs(UnmanagedType.BStr)] string PropertyChanged);

        [PreserveSig]
        [DispId(10)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void LayerSelected([In][MarshalAs(UnmanagedType.BStr)] string LayerName);

        /// <summary>
        /// ShowProperty is written back to the caller, so the handler's choice is returned when the
        /// call completes.
        /// </summary>
        [PreserveSig]
        [DispId(11)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void FilterProperty([In][MarshalAs(UnmanagedType.BStr)] string PropertyName, ref bool ShowProperty);

        [PreserveSig]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(12)]
        void BeforePropertyChange([In][MarshalAs(UnmanagedType.BStr)] string PropertyName, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Value);

        [DispId(13)]
        [PreserveSig]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AfterPropertyChange([In][MarshalAs(UnmanagedType.BStr)] string PropertyName, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Value);

        /// <summary>
        /// PropertyName and Value are both in/out, so a handler may substitute either one and may
        /// set Cancel, while Row is input only.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(14)]
        [PreserveSig]
        void RequestEdit([In][Out][MarshalAs(UnmanagedType.BStr)] ref string PropertyName, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Value, ref bool Cancel, [In] int Row);

        [DispId(15)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [PreserveSig]
        void FormatProperty([In][MarshalAs(UnmanagedType.BStr)] string PropertyName, [In][Out][MarshalAs(UnmanagedType.Struct)] ref object Value);
    }
}
