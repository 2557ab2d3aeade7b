/*
 * Declares the event contract of a COM drawing control and the managed delegate types used to
 * subscribe to it. The interface is imported, not implemented here: the control raises each event
 * by calling one of these methods through its dispatch id, so a managed sink receives mouse,
 * keyboard, drawing, job, drag-and-drop, file and editing notifications. Many events carry ref
 * parameters, which the runtime marshals in both directions, so a handler can write back a cancel
 * value, a replacement string or adjusted coordinates. The delegates repeat the interface
 * signatures with identical marshaling, so each event can be forwarded to a handler unchanged.
 */
namespace VDrawI5
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with a fixed Guid binds this type to an interface the control already defines. The
    /// Guid and attribute values must match that definition exactly, or the control cannot connect
    /// to the sink.
    /// </summary>
    [ComImport]
    [TypeLibType(4112)]
    [Guid("D4553DB2-974F-467E-A500-956D7A81E2D7")]
    [InterfaceType(2)]
    public interface _DVdrawEvents
    {
        /// <summary>
        /// Each DispId is the number the control uses to select the method to call, so it must stay
        /// as written. The method name can change without breaking dispatch, but an edited id would
        /// route the event to the wrong method or to none. PreserveSig keeps each signature as
        /// declared rather than reshaping it around an HRESULT.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CoordMouseMove(double Xpos, double Ypos);
        [DispId(3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void LeftMouseButtonDown(double Xpos, double Ypos);
        /// <summary>
        /// Mouse events come in two shapes. CoordMouseMove and LeftMouseButtonDown pass only a
        /// position, while MouseDown, MouseMove and MouseUp also pass Button and Shift as shorts.
        /// </summary>
        [DispId(-605), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseDown(short Button, short Shift, double x, double y);
        /// <summary>
        /// Cancel is passed by reference, so whatever the handler stores in it is copied back to
        /// the control when the call returns. The same pattern repeats on most of the events below.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Draw([MarshalAs(UnmanagedType.Interface)] vdRender Render, ref short Cancel);
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EntityDraw([MarshalAs(UnmanagedType.Interface)] vdRender Render, [MarshalAs(UnmanagedType.Interface)] vdFigure VdEntityObject, ref short Cancel);
        [DispId(-606), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseMove(short Button, short Shift, double x, double y);
        [DispId(-607), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseUp(short Button, short Shift, double x, double y);
        [DispId(6), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawAfterEntity([MarshalAs(UnmanagedType.Interface)] vdRender Render, [MarshalAs(UnmanagedType.Interface)] vdFigure VdEntityObject);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawAfter([MarshalAs(UnmanagedType.Interface)] vdRender Render);
        [DispId(-609), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ReadyStateChange();
        /// <summary>
        /// ExtraParam is a by-reference VARIANT, set by UnmanagedType.Struct on object, so it can
        /// hold any automation type and the handler may replace it. The four Job events share this
        /// exact parameter list and differ only in dispatch id.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobStart(int JobID, int StatusCode, [MarshalAs(UnmanagedType.Struct)] ref object ExtraParam, ref short Cancel);
        [DispId(9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobEnd(int JobID, int StatusCode, [MarshalAs(UnmanagedType.Struct)] ref object ExtraParam, ref short Cancel);
        [DispId(10), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobError(int JobID, int StatusCode, [MarshalAs(UnmanagedType.Struct)] ref object ExtraParam, ref short Cancel);
        [DispId(11), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobPrompt(int JobID, int StatusCode, [MarshalAs(UnmanagedType.Struct)] ref object ExtraParam, ref short Cancel);
        /// <summary>
        /// dimText is a BSTR passed by reference: the handler may assign a new string, and the
        /// marshaler sends that value back to the control in place of the original.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DefaultDimTxt(double Length, [MarshalAs(UnmanagedType.BStr)] ref string dimText);
        [DispId(13), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawBackground([MarshalAs(UnmanagedType.Interface)] vdRender Render, ref short Cancel);
        [DispId(14), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void SizeWindow(short cx, short cy, ref short Cancel);
        /// <summary>
        /// NewString follows the same by-reference BSTR pattern, paired here with a three-component
        /// point and a short selector.
        /// </summary>
        [DispId(15), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ChangeCoord(short stype, double x, double y, double z, [MarshalAs(UnmanagedType.BStr)] ref string NewString);
        /// <summary>
        /// MouseWheel carries Flags and Delta as shorts, so both must fit the 16-bit signed range,
        /// -32768 to 32767.
        /// </summary>
        [DispId(16), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MouseWheel(short Flags, short Delta, double Xpos, double Ypos, ref short Cancel);
        [DispId(17), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FilterFigure(short JobID, [MarshalAs(UnmanagedType.Interface)] vdFigure Figure, ref short Cancel);
        [DispId(18), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterModify([MarshalAs(UnmanagedType.Interface)] vdPrimary Figure, short ModificationType);
        /// <summary>
        /// BeforeModify passes newValue and exValue as by-reference VARIANTs together with Cancel,
        /// so a handler can inspect or change the values and set Cancel in a single call.
        /// AfterModify has no ref parameters, so its handler cannot send anything back.
        /// </summary>
        [DispId(19), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeforeModify(
            [MarshalAs(UnmanagedType.Interface)] vdPrimary Figure,
            short ModificationType,
            [MarshalAs(UnmanagedType.Struct)] ref object newValue,
            [MarshalAs(UnmanagedType.Struct)] ref object exValue,
            ref short Cancel);
        /// <summary>
        /// retvalue is a by-reference short like Cancel, the channel through which the handler's
        /// answer reaches the control.
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NoFileFind([MarshalAs(UnmanagedType.BStr)] ref string FileName, ref short retvalue);
        [DispId(21), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OpenURL([MarshalAs(UnmanagedType.BStr)] ref string URLname, ref short Cancel);
        [DispId(22), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AddEntity([MarshalAs(UnmanagedType.Interface)] vdPrimary entity, ref short Cancel);
        [DispId(23), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void EraseEntity([MarshalAs(UnmanagedType.Interface)] vdPrimary entity, ref short Cancel);
        /// <summary>
        /// dx and dy are by-reference doubles, so values the handler assigns are copied back to the
        /// control along with Cancel.
        /// </summary>
        [DispId(24), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ScrollView(ref double dx, ref double dy, ref short Cancel);
        /// <summary>
        /// The older drag pair passes effect differently: VDDragDrop takes it by value, while
        /// VDDragOver takes it by reference so the handler can return one. data in both is a
        /// VARIANT passed by value.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VDDragDrop(int format, [MarshalAs(UnmanagedType.Struct)] object data, int effect, double Xpos, double Ypos);
        [DispId(26), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VDDragOver(int format, [MarshalAs(UnmanagedType.Struct)] object data, int keystate, double Xpos, double Ypos, ref int effect);
        /// <summary>
        /// KeyDown and KeyUp take KeyCode by reference and KeyPress takes KeyAscii by reference, so
        /// a handler can replace the key value that goes back to the control.
        /// </summary>
        [DispId(-602), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyDown(ref short KeyCode, short Shift);
        [DispId(-603), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyPress(ref short KeyAscii);
        [DispId(-604), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void KeyUp(ref short KeyCode, short Shift);
        [DispId(-601), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DblClick();
        /// <summary>
        /// The ids from 0xbb8 to 0xbc1 are decimal 3000 to 3009, with 0xbbe (3006) absent from this
        /// interface. The Job input events put JobID ahead of the usual mouse or key arguments.
        /// </summary>
        [DispId(0xbb8), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobMouseDown(int JobID, short Button, short Shift, double x, double y, ref short Cancel);
        [DispId(0xbb9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobKeyDown(int JobID, ref short KeyCode, short Shift, ref short Cancel);
        [DispId(0xbba), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobKeyPress(int JobID, ref short KeyAscii, ref short Cancel);
        [DispId(0xbbb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void JobLoop(int JobID, ref short Cancel);
        /// <summary>
        /// Value and TextString are both by reference, so one call can carry a number and a string
        /// in either direction.
        /// </summary>
        [DispId(0xbbc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void UpdateDlgData(int DlgItemID, short SaveAndValidateFlag, ref double Value, [MarshalAs(UnmanagedType.BStr)] ref string TextString, ref short Cancel);
        [DispId(0xbbd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CreateControl();
        [DispId(0xbbf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void BeforeOpenDocument();
        [DispId(0xbc0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterOpenDocument();
        [DispId(0xbc1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ProgressBarPercent(short percent, ref short Cancel);
        [DispId(0xd52), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void AfterAddEntity([MarshalAs(UnmanagedType.Interface)] vdPrimary entity);
        /// <summary>
        /// FilterPoint returns nothing but rewrites x, y and z through its ref parameters. A
        /// handler that leaves them untouched passes the point back unchanged.
        /// </summary>
        [DispId(0xe58), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void FilterPoint(ref double x, ref double y, ref double z);
        [DispId(0xfb3), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CommandActionDraw([MarshalAs(UnmanagedType.Interface)] vdRender Render, VdConstCmdActions action, [MarshalAs(UnmanagedType.Interface)] vdxyz referencePoint, [MarshalAs(UnmanagedType.Interface)] vdxyz currentPoint, ref short Cancel);
        [DispId(0xff9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void Timer(int timerid, ref short Cancel);
        [DispId(0xfcf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void ScreenPaint();
        /// <summary>
        /// The Ex drag events take a vdDataObject interface and a Z coordinate instead of a format
        /// code and VARIANT data. Enter and Over take DropEffect by reference, so the handler can
        /// set it.
        /// </summary>
        [DispId(0xfcb), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VDDragEnterEx(
            [MarshalAs(UnmanagedType.Interface)] vdDataObject DataObject,
            double Xpos,
            double Ypos,
            double ZPos,
            ref VdDropEffect DropEffect,
            ref short Cancel);
        [DispId(0xfcc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VDDragOverEx([MarshalAs(UnmanagedType.Interface)] vdDataObject DataObject, double Xpos, double Ypos, double ZPos, ref VdDropEffect DropEffect, ref short Cancel);
        /// <summary>
        /// In VDDragDropEx, DropEffect is passed by value, so assigning to it inside the handler
        /// does not reach the control; only Cancel is copied back. VDDragLeaveEx carries just the
        /// data object.
        /// </summary>
        [DispId(0xfcd), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VDDragDropEx(
            [MarshalAs(UnmanagedType.Interface)] vdDataObject DataObject,
            double Xpos,
            double Ypos,
            double ZPos,
            VdDropEffect DropEffect,
            ref short Cancel);
        [DispId(0xfce), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void VDDragLeaveEx([MarshalAs(UnmanagedType.Interface)] vdDataObject DataObject);
        /// <summary>
        /// Indexes is a by-reference VARIANT, so its shape is whatever automation type the control
        /// places in it. dx, dy and dz are passed by value.
        /// </summary>
        [DispId(0xfd0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void MoveGripPointsAtEx(
            [MarshalAs(UnmanagedType.Interface)] vdFigure VdEntityObject,
            [MarshalAs(UnmanagedType.Struct)] ref object Indexes,
            double dx,
            double dy,
            double dz,
            ref short Cancel);
        [DispId(0xfd1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawGripsEx([MarshalAs(UnmanagedType.Interface)] vdFigure VdEntityObject, [MarshalAs(UnmanagedType.Interface)] vdRender Render, ref short Cancel);
        [DispId(0xfd9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetGripPoints([MarshalAs(UnmanagedType.Interface)] vdFigure VdEntityObject, [MarshalAs(UnmanagedType.Interface)] vdxyzlist Grips, ref short Cancel);
        [DispId(0x13ba), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawOverAll([MarshalAs(UnmanagedType.Interface)] vdRender Render, ref short Cancel);
        /// <summary>
        /// The bool parameters here and on IsValidOpenFormat carry no MarshalAs, so they use the
        /// default COM interop marshaling for bool, which is VARIANT_BOOL. FileToOpen and
        /// TempFileName are both by-reference BSTRs the handler may rewrite.
        /// </summary>
        [DispId(0x13bc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NeedFileConvert([MarshalAs(UnmanagedType.BStr)] ref string FileToOpen, [MarshalAs(UnmanagedType.BStr)] ref string TempFileName, VdConstFileVer CadVer, ref bool success);
        [DispId(0x13be), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetOpenFileFilterFormat([MarshalAs(UnmanagedType.BStr)] ref string FileFilterFormats);
        [DispId(0x13bf), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void IsValidOpenFormat([MarshalAs(UnmanagedType.BStr)] ref string FileExtension, ref bool bvalid);
        [DispId(0x13c2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetSaveFileFilterFormat([MarshalAs(UnmanagedType.BStr)] ref string FileFilterFormats);
        /// <summary>
        /// drawingName and password are both by-reference BSTRs, so a handler can supply a password
        /// string that the control reads after the call along with Cancel.
        /// </summary>
        [DispId(0x13c9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void GetPassword([MarshalAs(UnmanagedType.BStr)] ref string drawingName, [MarshalAs(UnmanagedType.BStr)] ref string password, ref short Cancel);
        [DispId(0x13cc), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void CommandId(int cmdid);
        [DispId(0x13e5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void NeedHelp(int DialogId, int childControlId);
        [DispId(0x13e9), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void DrawOsnap([MarshalAs(UnmanagedType.Interface)] vdRender Render, VdConstOsnap OsnapType, ref short Cancel);
    }

    /// <summary>
    /// These delegates are ComVisible(false), so they are not exposed to COM. Each one mirrors the
    /// interface method of the same name parameter for parameter, including MarshalAs and ref, so a
    /// subscriber's handler receives exactly what the event carries.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_AddEntityEventHandler([MarshalAs(UnmanagedType.Interface)] vdPrimary entity, ref short Cancel);

    [ComVisible(false)]
    public delegate void _DVdrawEvents_AfterAddEntityEventHandler([MarshalAs(UnmanagedType.Interface)] vdPrimary entity);

    [ComVisible(false)]
    public delegate void _DVdrawEvents_AfterModifyEventHandler([MarshalAs(UnmanagedType.Interface)] vdPrimary Figure, short ModificationType);

    [ComVisible(false)]
    public delegate void _DVdrawEvents_AfterOpenDocumentEventHandler();

    /// <summary>
    /// This delegate keeps all three ref parameters, so changes a subscriber makes flow back the
    /// same way they would through the interface method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_BeforeModifyEventHandler(
        [MarshalAs(UnmanagedType.Interface)] vdPrimary Figure,
        short ModificationType,
        [MarshalAs(UnmanagedType.Struct)] ref object newValue,
        [MarshalAs(UnmanagedType.Struct)] ref object exValue,
        ref short Cancel);

    [ComVisible(false)]
    public delegate void _DVdrawEvents_BeforeOpenDocumentEventHandler();

    /// <summary>
    /// Changing a delegate signature without changing the matching interface method would leave the
    /// two out of step, and the event could no longer be forwarded unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_ChangeCoordEventHandler(short stype, double x, double y, double z, [MarshalAs(UnmanagedType.BStr)] ref string NewString);

    [ComVisible(false)]
    public delegate void _DVdrawEvents_CommandActionDrawEventHandler([MarshalAs(UnmanagedType.Interface)] vdRender Render, VdConstCmdActions action, [MarshalAs(UnmanagedType.Interface)] vdxyz referencePoint, [MarshalAs(UnmanagedType.Interface)] vdxyz currentPoint, ref short Cancel);

    [ComVisible(false)]
    public delegate void _DVdrawEvents_CommandIdEventHandler(int cmdid);

    /// <summary>
    /// Only the two positions are passed, with no button or shift state, matching CoordMouseMove on
    /// the interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_CoordMouseMoveEventHandler(double Xpos, double Ypos);

    [ComVisible(false)]
    public delegate void _DVdrawEvents_CreateControlEventHandler();

    /// <summary>
    /// DblClick, like CreateControl and the two open-document events, takes no arguments, so its
    /// handler learns only that the event was raised.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DblClickEventHandler();
}
