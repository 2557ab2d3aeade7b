/*
 * Declares a COM dispatch interface through which .NET code drives a drawing component. The
 * runtime routes each member through IDispatch to the dispatch ID in its attribute. Strings travel
 * as BSTRs, objects as IDispatch pointers, and points as VARIANTs. Callers get an object
 * implementing it from COM interop, and the interface itself holds no state.
 */
namespace VDrawI5
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID must match the component's registered dispinterface. InterfaceType(2) is
    /// InterfaceIsIDispatch, so calls are late-bound through Invoke rather than made through a
    /// vtable. TypeLibType 0x1010 combines the hidden and dispatchable flags.
    /// </summary>
    [ComImport, Guid("2018CA61-0D3B-4551-ABC2-19F632C3CFC9"), TypeLibType(0x1010), InterfaceType(2)]
    public interface _DVdraw
    {
        /// <summary>
        /// Member order here does not affect dispatch, because each call is resolved by its DispId,
        /// not its position. Changing a DispId value breaks the binding to the component's method.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(36)]
        void Redraw();
        /// <summary>
        /// The window handle is marshaled as a 32-bit int under the OLE_HANDLE alias, so the caller
        /// passes the handle's integer value.
        /// </summary>
        [DispId(0x25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SizeToContent([ComAliasName("stdole.OLE_HANDLE")] int WindowHandle);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        void ResetScrollPosition();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        bool Prompt([MarshalAs(UnmanagedType.BStr)] string String);
        /// <summary>
        /// The entity is passed as an IDispatch pointer, so any COM object exposing IDispatch can
        /// be handed over. UpdateBoundRect is a short rather than a bool, matching the component's
        /// signature.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(40)]
        bool DrawEntity([MarshalAs(UnmanagedType.IDispatch)] object entity, short UpdateBoundRect);
        /// <summary>
        /// Both point conversions take and return a VARIANT. The managed argument must therefore
        /// marshal to a VARIANT the component accepts, and the caller must cast the returned
        /// object.
        /// </summary>
        [DispId(0x29), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object PixelToVdView([MarshalAs(UnmanagedType.Struct)] object PixPoint);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object VdViewToPixel([MarshalAs(UnmanagedType.Struct)] object VdViewPoint);
        /// <summary>
        /// Returns the colour packed into an int, from a short index.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)]
        int VdColorIndexToRGB(short Index);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2c)]
        bool IsValidVDObject([MarshalAs(UnmanagedType.IDispatch)] object Object);
        /// <summary>
        /// The three colour components go in as shorts. The index comes back through the ref
        /// parameter next to the bool result, so the caller's variable may be overwritten by the
        /// call.
        /// </summary>
        [DispId(0x2d), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool RGBToVdColorIndex(short RedValue, short GreenValue, short BlueValue, ref short Index);
        /// <summary>
        /// Returns a vdPrimary marshaled as a typed interface pointer, unlike CreateInstance, which
        /// hands back a plain IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2e)]
        [return: MarshalAs(UnmanagedType.Interface)]
        vdPrimary CreateNewVdFigure([MarshalAs(UnmanagedType.BStr)] string FigureName);
        [DispId(0x2f), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool PostCommandString([MarshalAs(UnmanagedType.BStr)] string String);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x30)]
        bool DetachMaterial(short ID);
        [DispId(0x31), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool AttachMaterial([MarshalAs(UnmanagedType.BStr)] string FileName, short ID);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13ea)]
        bool LoadMaterial([MarshalAs(UnmanagedType.BStr)] string FileName);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13eb)]
        bool SaveMaterial([MarshalAs(UnmanagedType.BStr)] string FileName);
        [DispId(50), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetMaterialScale(short ID, double Scale);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)]
        double GetMaterialScale(short ID);
        [DispId(0xe1a), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool SetColorTrasparency(short Index, double Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xe1b)]
        double GetColorTrasparency(short Index);
        /// <summary>
        /// DispId -552 is the standard OLE DISPID_ABOUTBOX, so hosts that ask a control for its
        /// about box reach this member.
        /// </summary>
        [DispId(-552), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void AboutBox();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(300)]
        void SetProgressBarPercent(double percent);
        [DispId(320), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DoEvents();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xbb9)]
        void SetEventParamValue(int Position, [MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd4a)]
        bool GetInterfaceInfo([MarshalAs(UnmanagedType.IDispatch)] object Entitiy, short CreateIfnotExist);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd4b)]
        void FreezeDrawEvents(short bFreeze);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd4c)]
        void FreezeEntityEvents(short bFreeze);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xd4d)]
        void Scroll(double dx, double dy);
        /// <summary>
        /// The VdConstObjectType enum argument marshals as its integer value. The new object comes
        /// back as a plain IDispatch, which callers must cast or invoke late-bound.
        /// </summary>
        [DispId(0x1004), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateInstance(VdConstObjectType ObjectType);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfed)]
        void ReFresh();
        /// <summary>
        /// SetTimer and KillTimer both identify a timer by the int passed as timerid.
        /// </summary>
        [DispId(0xff7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetTimer(int timerid, int milliseconds);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xff8)]
        void KillTimer(int timerid);
        /// <summary>
        /// FreezeDrawEvents and FreezeEntityEvents take a short flag, but this one takes a bool,
        /// which the dispatch layer passes as a VARIANT_BOOL.
        /// </summary>
        [DispId(0xff4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void FreezeEvents(bool bFreeze);
        /// <summary>
        /// Both arguments and the result are BSTRs. WriteUserValue below takes the same SectionName
        /// form along with the value to store.
        /// </summary>
        [DispId(0xfdf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserValue([MarshalAs(UnmanagedType.BStr)] string SectionName, [MarshalAs(UnmanagedType.BStr)] string defaultValue);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xfe0)]
        bool WriteUserValue([MarshalAs(UnmanagedType.BStr)] string SectionName, [MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// The three string arguments go as BSTRs, while ShowCmd is an int passed straight through.
        /// </summary>
        [DispId(0x13bd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool VdShellExecute([MarshalAs(UnmanagedType.BStr)] string Operation, [MarshalAs(UnmanagedType.BStr)] string ApplicationName, [MarshalAs(UnmanagedType.BStr)] string Parameters, int ShowCmd);
        /// <summary>
        /// Sends a command by integer id, where PostCommandString sends one as text; both go
        /// through the same dispatch path.
        /// </summary>
        [DispId(0x13cd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void PostCommandId(int cmdid);
    }
}
