/*
 * Declares a managed proxy for a COM control with no managed bodies or state of its own. Every
 * member is an extern InternalCall, so the runtime forwards each call to the underlying COM object
 * through the interfaces the class lists. Property accessors come in get_/set_ pairs that share
 * one DispId, while plain methods each have their own.
 */
namespace EldeLia
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using SSubTimer6;

    /// <summary>
    /// Creating an instance activates the control registered under this GUID. Events arrive through
    /// __MiviTroProperties, written as the null-separated, double-null-terminated list that the
    /// string form of ComSourceInterfaces expects.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), Guid("AF587839-0FEC-4200-AF68-18B1431FC29E"), ComSourceInterfaces("EldeLia.__MiviTroProperties\0\0"), ComImport]
    public class MiviTroPropertiesClass : _MiviTroProperties, MiviTroProperties, __MiviTroProperties_Event, _ISubclass
    {
        /// <summary>
        /// The getter and setter both use DispId 0x68030036, so they are the get and put halves of
        /// one COM property. The uint carries an OLE_COLOR value unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030036)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_HighlightBackColor();
        /// <summary>
        /// The new value is passed by reference with [In, Out], so the control can write a value
        /// back into the caller's variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030036)]
        public virtual extern void set_HighlightBackColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030035)]
        [return: ComAliasName("stdole.OLE_COLOR")]
        public virtual extern uint get_HighlightForeColor();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68030035)]
        public virtual extern void set_HighlightForeColor([In, Out, ComAliasName("stdole.OLE_COLOR")] ref uint p0);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030063)]
        public virtual extern void Draw();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6003006F)]
        public virtual extern void EnsureVisible([In] int lRow, [In] int lCol);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x60030092)]
        public virtual extern void CancelEdit();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300C7)]
        public virtual extern void vdClear([In] bool lClearGridAlso);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300C9)]
        public virtual extern void ShowVectorObject([In, MarshalAs(UnmanagedType.Struct)] object vNewValue);
        /// <summary>
        /// nRow is optional. When it is omitted, the marshaller sends a VARIANT holding the short
        /// 1. Because it is passed by reference, the control may replace it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300CA)]
        public virtual extern void ShowVectorLayer([In, MarshalAs(UnmanagedType.Struct)] object vNewValue, [In, Out, Optional, DefaultParameterValue((short)1), MarshalAs(UnmanagedType.Struct)] ref object nRow);
        /// <summary>
        /// The result is marshalled as an IDispatch pointer. Callers get a plain object and must
        /// use late binding or cast it to a known interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300CE)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetCurrentObject();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300D1)]
        public virtual extern void vdSetCurrentRow([In] int nRow);
        /// <summary>
        /// Value and propText go across as VARIANTs, so any boxable value is accepted and converted
        /// by the interop marshaller. PropertyName is sent as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300E6)]
        public virtual extern bool SaveProperty([In, MarshalAs(UnmanagedType.BStr)] string PropertyName, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In, MarshalAs(UnmanagedType.Struct)] object propText, [In] int EditRow);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x600300EA)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string ValueToString([In, MarshalAs(UnmanagedType.Struct)] object Value, [In, MarshalAs(UnmanagedType.Struct)] object propName);
        /// <summary>
        /// Shares DispId 0x6803010E with set_TextBoxCodePage and reads the same property.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803010E)]
        public virtual extern short get_TextBoxCodePage();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6803010E)]
        public virtual extern void set_TextBoxCodePage([In, Out] ref short p0);
        /// <summary>
        /// MsgResponse and WindowProc carry no DispId, unlike every other member. They are bound
        /// through the interface that declares them rather than by dispatch ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EMsgResponse get_MsgResponse();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_MsgResponse([In] EMsgResponse MsgResponse);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int WindowProc([In] int hwnd, [In] int iMsg, [In] int wParam, [In] int lParam);
    }
}
