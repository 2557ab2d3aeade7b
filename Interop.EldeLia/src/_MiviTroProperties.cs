/*
 * Declares the COM-imported interface through which managed code drives the EldeLia property
 * control. It covers highlight colours, the text-box code page, redrawing, scrolling a cell into
 * view, cancelling edits, clearing, showing vector objects or layers, saving values and turning
 * values into text. Every member is InternalCall on a ComImport type, so the runtime forwards each
 * call to the underlying COM object and there is no managed body. Properties appear as SpecialName
 * get_/set_ pairs that share one DispId.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace EldeLia
{
    /// <summary>
    /// The Guid must equal the interface identifier the COM library exposes, or casting a control
    /// object to this interface fails.
    /// </summary>
    [Guid("2C121A54-D7F7-42C3-9D9D-BF750FFC5DE0")]
    [TypeLibType((short)4304)]
    [ComImport]
    public interface _MiviTroProperties
    {
        /// <summary>
        /// The OLE_COLOR alias marks the uint as an OLE colour value rather than a plain number.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027126)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_HighlightBackColor();

        /// <summary>
        /// The setter takes the colour by reference, as the type library declares it, so the
        /// caller's variable is marshalled in and back out.
        /// </summary>
        [SpecialName]
        [DispId(1745027126)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_HighlightBackColor([Out][In][ComAliasName("stdole.OLE_COLOR")] ref uint p0);

        [SpecialName]
        [DispId(1745027125)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        uint get_HighlightForeColor();

        [DispId(1745027125)]
        [SpecialName]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_HighlightForeColor([Out][In][ComAliasName("stdole.OLE_COLOR")] ref uint p0);

        [DispId(1610809443)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Draw();

        [DispId(1610809455)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void EnsureVisible([In] int lRow, [In] int lCol);

        [DispId(1610809490)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void CancelEdit();

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610809543)]
        void vdClear([In] bool lClearGridAlso);

        [DispId(1610809545)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowVectorObject([In] [MarshalAs(UnmanagedType.Struct)] object vNewValue);

        /// <summary>
        /// nRow is an optional by-reference VARIANT that defaults to the short value 1 when
        /// omitted, and any value written to it is copied back to the caller.
        /// </summary>
        [DispId(1610809546)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ShowVectorLayer([In] [MarshalAs(UnmanagedType.Struct)] object vNewValue, [Optional] [DefaultParameterValue((short)1)] [In][Out][MarshalAs(UnmanagedType.Struct)] ref object nRow);

        /// <summary>
        /// Returns a late-bound IDispatch reference, so callers receive a plain object and must
        /// cast it or use dynamic.
        /// </summary>
        [DispId(1610809550)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetCurrentObject();

        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610809553)]
        void vdSetCurrentRow([In] int nRow);

        /// <summary>
        /// Value and propText travel as VARIANTs, so any COM-compatible type can be passed.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [DispId(1610809574)]
        bool SaveProperty([In][MarshalAs(UnmanagedType.BStr)] string PropertyName, [In][MarshalAs(UnmanagedType.Struct)] object Value, [In][MarshalAs(UnmanagedType.Struct)] object propText, [In] int EditRow);

        [DispId(1610809578)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string ValueToString([In][MarshalAs(UnmanagedType.Struct)] object Value, [In][MarshalAs(UnmanagedType.Struct)] object propName);

        [DispId(1745027342)]
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [SpecialName]
        short get_TextBoxCodePage();

        /// <summary>
        /// Shares the getter's DispId and, like the colour setters, passes the short by reference.
        /// </summary>
        [MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1745027342)]
        void set_TextBoxCodePage([In][Out] ref short p0);
    }
}
