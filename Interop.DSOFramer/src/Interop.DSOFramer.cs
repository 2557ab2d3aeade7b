/*
 * Declares the managed COM interop surface for a document-hosting control: a dispatch event
 * interface, one delegate per event, a dispatch interface of control methods, and the enums those
 * members use. Nothing here has a managed body. Because the interfaces are marked ComImport, calls
 * on them go through the COM runtime to the underlying object and are resolved by each member's
 * DispId. Events travel the other way: the control invokes the _DFramerCtlEvents DispIds on a
 * sink, and the delegates below match those signatures so handlers can be attached with the same
 * marshaling.
 */
namespace DSOFramer
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because this is an IDispatch-only event interface, the control fires each event by calling
    /// Invoke with these DispIds. Renumbering a DispId would leave that event never delivered to
    /// its handler.
    /// </summary>
    [ComImport, Guid("00460185-9E5E-11D5-B7C8-B8269041DD57"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DFramerCtlEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnFileCommand([In] dsoFileCommandType Item, [In, Out] ref bool Cancel);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDocumentOpened([In, MarshalAs(UnmanagedType.BStr)] string File, [In, MarshalAs(UnmanagedType.IDispatch)] object Document);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDocumentClosed();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnActivationChange([In] bool fGoingActive);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void BeforeDocumentClosed([In, MarshalAs(UnmanagedType.IDispatch)] object Document, [In, Out] ref bool Cancel);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        void BeforeDocumentSaved([In, MarshalAs(UnmanagedType.IDispatch)] object Document, [In, MarshalAs(UnmanagedType.BStr)] string Location, [In, Out] ref bool Cancel);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void OnPrintPreviewExit();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void OnSaveCompleted([In, MarshalAs(UnmanagedType.IDispatch)] object Document, [In, MarshalAs(UnmanagedType.BStr)] string DocName, [In, MarshalAs(UnmanagedType.BStr)] string FullFileLocation);
    }

    /// <summary>
    /// Each delegate repeats the parameter list and marshaling attributes of the matching event
    /// method. ComVisible(false) keeps these delegates out of the COM-visible surface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_BeforeDocumentClosedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Document, [In, Out] ref bool Cancel);

    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_BeforeDocumentSavedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Document, [In, MarshalAs(UnmanagedType.BStr)] string Location, [In, Out] ref bool Cancel);

    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnActivationChangeEventHandler([In] bool fGoingActive);

    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnDocumentClosedEventHandler();

    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnDocumentOpenedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string File, [In, MarshalAs(UnmanagedType.IDispatch)] object Document);

    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnFileCommandEventHandler([In] dsoFileCommandType Item, [In, Out] ref bool Cancel);

    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnPrintPreviewExitEventHandler();

    [ComVisible(false)]
    public delegate void _DFramerCtlEvents_OnSaveCompletedEventHandler([In, MarshalAs(UnmanagedType.IDispatch)] object Document, [In, MarshalAs(UnmanagedType.BStr)] string DocName, [In, MarshalAs(UnmanagedType.BStr)] string FullFileLocation);

    /// <summary>
    /// Calls on this interface dispatch by DispId, so every id here has to match the control's own
    /// method table or the call reaches a different member.
    /// </summary>
    [ComImport, TypeLibType(4176), Guid("00460181-9E5E-11D5-B7C8-B8269041DD57")]
    public interface _FramerControl
    {
        [DispId(0x10001), MethodImpl(MethodImplOptions.InternalCall)]
        void Activate();
        [DispId(0x10003), MethodImpl(MethodImplOptions.InternalCall)]
        void CreateNew([In, MarshalAs(UnmanagedType.BStr)] string ProgIdOrTemplate);
        /// <summary>
        /// Each object parameter is marshaled as a VARIANT. The Optional parameters may be left out
        /// by the caller, and only Document is required.
        /// </summary>
        [DispId(0x10004), MethodImpl(MethodImplOptions.InternalCall)]
        void Open([In, MarshalAs(UnmanagedType.Struct)] object Document, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ReadOnly, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ProgId, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebPassword);
        [DispId(0x10005), MethodImpl(MethodImplOptions.InternalCall)]
        void Save([In, Optional, MarshalAs(UnmanagedType.Struct)] object SaveAsDocument, [In, Optional, MarshalAs(UnmanagedType.Struct)] object OverwriteExisting, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebUsername, [In, Optional, MarshalAs(UnmanagedType.Struct)] object WebPassword);
        [DispId(0x10008), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall)]
        void _PrintOutOld([In, Optional, MarshalAs(UnmanagedType.Struct)] object PromptToSelectPrinter);
        [DispId(0x10009), MethodImpl(MethodImplOptions.InternalCall)]
        void Close();
        [DispId(0x1000e), MethodImpl(MethodImplOptions.InternalCall)]
        void ShowDialog([In] dsoShowDialogType DlgType);
        /// <summary>
        /// The command id is passed as a plain int. vInOutParam is marshaled both ways, so the
        /// control can write a result into it. vInParam is passed by ref but is marked In only, so
        /// changes made by the control are not copied back.
        /// </summary>
        [DispId(0x10012), MethodImpl(MethodImplOptions.InternalCall)]
        void ExecOleCommand([In] int OLECMDID, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Options, [In, Optional, MarshalAs(UnmanagedType.Struct)] ref object vInParam, [In, Out, Optional, MarshalAs(UnmanagedType.Struct)] ref object vInOutParam);
        [DispId(0x10016), MethodImpl(MethodImplOptions.InternalCall)]
        void PrintOut([In, Optional, MarshalAs(UnmanagedType.Struct)] object PromptUser, [In, Optional, MarshalAs(UnmanagedType.Struct)] object PrinterName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Copies, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FromPage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ToPage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object OutputFile);
        [DispId(0x10017), MethodImpl(MethodImplOptions.InternalCall)]
        void PrintPreview();
        [DispId(0x10018), MethodImpl(MethodImplOptions.InternalCall)]
        void PrintPreviewExit();
        /// <summary>
        /// The format argument is a VARIANT, so both a string and a number can pass through the
        /// same parameter. The content comes back as a VARIANT object.
        /// </summary>
        [TypeLibFunc(0x400), DispId(0x1001c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber);
        [DispId(0x1001d), TypeLibFunc(0x400), MethodImpl(MethodImplOptions.InternalCall)]
        void SetDataObjectContent([In, MarshalAs(UnmanagedType.Struct)] object ClipFormatNameOrNumber, [In, MarshalAs(UnmanagedType.Struct)] object DataByteArray);
    }

    /// <summary>
    /// The non-default values 1, 2 and 4 are distinct bits, so OR-ing them gives a unique combined
    /// value: for example, 1 | 4 = 5.
    /// </summary>
    public enum dsoActivationPolicy
    {
        dsoDefaultBehavior = 0,
        dsoKeepUIActiveOnAppDeactive = 1,
        dsoCompDeactivateOnLostFocus = 2,
        dsoIPDeactivateOnCompDeactive = 4
    }

    public enum dsoBorderStyle
    {
        dsoBorderNone = 0,
        dsoBorderFlat = 1,
        dsoBorder3D = 2,
        dsoBorder3DThin = 3
    }

    /// <summary>
    /// These values reach handlers as OnFileCommand's Item argument.
    /// </summary>
    public enum dsoFileCommandType
    {
        dsoFileNew = 0,
        dsoFileOpen = 1,
        dsoFileClose = 2,
        dsoFileSave = 3,
        dsoFileSaveAs = 4,
        dsoFilePrint = 5,
        dsoFilePageSetup = 6,
        dsoFileProperties = 7,
        dsoFilePrintPreview = 8
    }

    /// <summary>
    /// dsoDisableHook is -1, which relies on the signed int underlying type of the enum.
    /// </summary>
    public enum dsoFrameHookPolicy
    {
        dsoNormalBehavior = 0,
        dsoSetOnFirstOpen = 1,
        dsoResetNow = 2,
        dsoDisableHook = -1
    }

    public enum dsoShowDialogType
    {
        dsoDialogNew = 0,
        dsoDialogOpen = 1,
        dsoDialogSave = 2,
        dsoDialogSaveCopy = 3,
        dsoDialogPrint = 4,
        dsoDialogPageSetup = 5,
        dsoDialogProperties = 6
    }
}
