/*
 * Declares a hidden COM interface, identified by its GUID, through which managed code reaches a
 * native object's state and drawing. It has no managed implementation: the runtime binds each
 * member, in declaration order, to a slot of the native object's vtable. The DispIds let
 * late-bound IDispatch callers reach the same members by number. All state, including colors,
 * font, row and column counts and edit mode, lives in the native object, so every call crosses
 * into native code. Because binding follows position, adding, removing or reordering members would
 * send calls to the wrong native slots.
 */
namespace EldeLia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport tells the runtime to build a wrapper around an existing COM object instead of
    /// allowing a managed class to implement this interface. Casting an object to this type
    /// triggers a QueryInterface for the GUID, and the cast fails if the native object does not
    /// expose it.
    /// </summary>
    [ComImport, Guid("58CB1CBC-BAC4-468B-83C9-ECDE7D78FCDD"), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface MiviTroProperties___v0
    {
        /// <summary>
        /// This placeholder has no matching native method to call. It only occupies vtable
        /// positions so that oControl and the members after it land on their native slots. Removing
        /// it would shift every later call onto the wrong function.
        /// </summary>
        [SpecialName]
        void _VtblGap7_482();

        /// <summary>
        /// The getter and setter marshal the value as an IDispatch pointer. A managed object passed
        /// to the setter must therefore be visible to COM.
        /// </summary>
        [DispId(1073938449)]
        object oControl { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938449)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1073938449)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// These two placeholders reserve further vtable slots between oControl and Enabled. They
        /// must stay in this order for the members that follow to line up.
        /// </summary>
        [SpecialName]
        void _VtblGap490();

        [SpecialName]
        void _VtblGap492_3();

        [DispId(1745027161)]
        bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027161)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027161)] [param: In] set; }

        [DispId(1745027160)]
        bool Editable { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027160)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027160)] [param: In] set; }

        /// <summary>
        /// The enum is passed as its underlying integer. Any value the native side accepts can
        /// round-trip, even one with no named enum member.
        /// </summary>
        [DispId(1745027150)]
        ECGScrollBarStyles ScrollBarStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027150)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027150)] [param: In] set; }

        [DispId(1745027133)]
        bool GridLines { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027133)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027133)] [param: In] set; }

        [DispId(1745027130)]
        ECGGridLineMode GridLineMode { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027130)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027130)] [param: In] set; }

        /// <summary>
        /// The OLE_COLOR alias keeps the type-library meaning of this uint. In the ordinary layout
        /// the low three bytes are red, green and blue. For example, 0x000000FF is pure red and
        /// 0x00FF0000 is pure blue. A negative DispId such as -501 lies in the range COM reserves
        /// for standard control properties.
        /// </summary>
        [DispId(-501)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint BackColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-501)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-501)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        /// <summary>
        /// HighlightBackColor is split into get_ and set_ methods rather than a property because
        /// its setter takes the value by reference. A C# property setter cannot take a ref
        /// parameter.
        /// </summary>
        [return: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(1745027126)]
        uint get_HighlightBackColor();
        /// <summary>
        /// The value is marshaled both in and out. The caller must pass a variable, for example
        /// `uint c = 0x00FFFFFF; set_HighlightBackColor(ref c);`, and c may hold a different value
        /// after the call if the native side writes to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027126), SpecialName]
        void set_HighlightBackColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        /// <summary>
        /// This pair mirrors the HighlightBackColor pair and carries the same ref-setter rule.
        /// </summary>
        [return: ComAliasName("stdole.OLE_COLOR")]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027125), SpecialName]
        uint get_HighlightForeColor();
        [SpecialName]
        [DispId(1745027125)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_HighlightForeColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);

        [DispId(1745027124)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint NoFocusHighlightBackColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027124)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027124)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [DispId(1745027123)]
        [ComAliasName("stdole.OLE_COLOR")]
        uint NoFocusHighlightForeColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027123)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027123)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(-513)]
        uint ForeColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-513)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-513)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1745027118)]
        uint GridLineColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027118)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027118)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1745027117)]
        uint GridFillLineColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027117)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027117)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        /// <summary>
        /// The font crosses as a plain COM interface pointer rather than IDispatch. The getter
        /// returns a runtime wrapper over the native font object, not a managed copy.
        /// </summary>
        [DispId(-512)]
        stdole.StdFont Font { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-512)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809443)]
        void Draw();
        /// <summary>
        /// Both indexes are 32-bit integers passed by value. The valid range is set by the native
        /// object, and Rows and Columns report the current counts.
        /// </summary>
        [DispId(1610809455)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void EnsureVisible([In] int lRow, [In] int lCol);

        /// <summary>
        /// This is a read-only getter, and the window handle is returned as a 32-bit int.
        /// </summary>
        [DispId(1745027113)]
        int hwnd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027113)] get; }

        [DispId(1745027104)]
        bool Header { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027104)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027104)] [param: In] set; }

        [DispId(1745027082)]
        int Columns { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027082)] get; }

        [DispId(1745027081)]
        int Rows { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027081)] get; }

        [DispId(-504)]
        ECGBorderStyle BorderStyle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-504)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-504)] [param: In] set; }

        /// <summary>
        /// This property is read-only. The only member here that changes editing state is
        /// CancelEdit.
        /// </summary>
        [DispId(1745027078)]
        bool InEditMode { [DispId(1745027078)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        [DispId(1610809490)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CancelEdit();
        /// <summary>
        /// Without a MarshalAs attribute, COM interop sends a bool as a VARIANT_BOOL. A true value
        /// arrives natively as -1, not 1.
        /// </summary>
        [DispId(1610809543)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void vdClear([In] bool lClearGridAlso);
        /// <summary>
        /// The argument is marshaled as a VARIANT. Any managed value is boxed into the matching
        /// variant type, and a COM object becomes VT_DISPATCH or VT_UNKNOWN.
        /// </summary>
        [DispId(1610809545)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ShowVectorObject([MarshalAs(UnmanagedType.Struct), In] object vNewValue);
        /// <summary>
        /// nRow is an optional by-reference VARIANT whose default is a short 1. A C# caller may
        /// omit it, in which case the compiler passes a boxed (short)1, sent as VT_I2. When a
        /// variable is passed, any value the native side writes back replaces that variable's
        /// contents.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809546)]
        void ShowVectorLayer([MarshalAs(UnmanagedType.Struct), In] object vNewValue, [Out, MarshalAs(UnmanagedType.Struct), In, Optional, DefaultParameterValue((short)1)] ref object nRow);

        /// <summary>
        /// The caption is returned as a BSTR, which the runtime copies into a managed string and
        /// frees.
        /// </summary>
        [DispId(1745027076)]
        string Caption { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027076)] get; }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1745027075)]
        uint PropertiesBkColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027075)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027075)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [ComAliasName("stdole.OLE_COLOR")]
        [DispId(1745027074)]
        uint ValuesBkColor { [return: ComAliasName("stdole.OLE_COLOR")] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027074)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027074)] [param: In, ComAliasName("stdole.OLE_COLOR")] set; }

        [DispId(1745027073)]
        bool ShowToolBar { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027073)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027073)] [param: In] set; }

        [DispId(1745027072)]
        bool ShowDescription { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027072)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1745027072)] [param: In] set; }

        /// <summary>
        /// The result is an IDispatch pointer wrapped by the runtime, so callers can use it
        /// late-bound. It is null if the native side returns no object.
        /// </summary>
        [DispId(1610809550)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetCurrentObject();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809553)]
        void vdSetCurrentRow([In] int nRow);
        /// <summary>
        /// PropertyName goes as a BSTR, and Value and propText go as VARIANTs. The bool result
        /// comes back from a VARIANT_BOOL, which the runtime converts to true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809574)]
        bool SaveProperty([MarshalAs(UnmanagedType.BStr), In] string PropertyName, [MarshalAs(UnmanagedType.Struct), In] object Value, [MarshalAs(UnmanagedType.Struct), In] object propText, [In] int EditRow);
        /// <summary>
        /// Both arguments are VARIANTs, so a name may be passed as any boxed value. The returned
        /// BSTR is copied into a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1610809578)]
        string ValueToString([MarshalAs(UnmanagedType.Struct), In] object Value, [MarshalAs(UnmanagedType.Struct), In] object propName);

        /// <summary>
        /// This placeholder reserves vtable slots ahead of the TextBoxCodePage accessors. It must
        /// keep its position for them to bind to their native slots.
        /// </summary>
        [SpecialName]
        void _VtblGap550_3();

        /// <summary>
        /// The code page is exposed as a 16-bit short, so values above 32767 cannot be represented
        /// through this getter.
        /// </summary>
        [DispId(1745027342)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName]
        short get_TextBoxCodePage();
        /// <summary>
        /// Like the highlight color setters, this setter takes its short by reference with in and
        /// out marshaling. It is called as set_TextBoxCodePage(ref value), and value may change on
        /// return.
        /// </summary>
        [DispId(1745027342)]
        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void set_TextBoxCodePage([In, Out] ref short p0);
    }
}
