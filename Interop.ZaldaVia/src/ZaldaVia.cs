/*
 * Declares the delegate types that .NET code uses to handle the callbacks of a native COM drawing
 * control, one delegate per callback. Every delegate returns void and is marked ComVisible(false).
 * Parameters marked MarshalAs Interface arrive as runtime-callable wrappers for the control's COM
 * objects. Struct-marshaled object parameters travel as VARIANTs. The ref parameters are how a
 * handler sends values back, because the caller reads them after the handler returns. The types
 * hold no state and set no call order; matching each signature exactly is what lets a handler
 * method bind to the delegate.
 */
namespace VDrawI5
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComVisible(false) keeps these delegates out of any type library exported from this assembly. The string parameters here
    /// and below are marshaled as BSTRs, so a value assigned to a ref string travels back to the
    /// native control as a new BSTR.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DefaultDimTxtEventHandler(System.Double Length, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string dimText);

    /// <summary>
    /// Both COM objects are passed by value, so assigning a different object to either parameter
    /// inside the handler is not seen by the caller.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DrawAfterEntityEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure VdEntityObject);

    /// <summary>
    /// Takes only the render object and has no ref parameter, so a handler of this type has nothing
    /// to hand back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DrawAfterEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render);

    /// <summary>
    /// The same shape as the Draw and DrawOverAll delegates, so one method can be bound to all
    /// three; whatever the handler stores in Cancel is what the caller reads afterwards.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DrawBackgroundEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DrawEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render, ref System.Int16 Cancel);

    /// <summary>
    /// The figure comes first and the render second here, which is the reverse of EntityDraw, so
    /// one method cannot serve both types.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DrawGripsExEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure VdEntityObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render, ref System.Int16 Cancel);

    /// <summary>
    /// OsnapType is a VdConstOsnap enum passed by value, so changing it inside the handler has no
    /// effect on the caller.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DrawOsnapEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render, VdConstOsnap OsnapType, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_DrawOverAllEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_EntityDrawEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdRender Render, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure VdEntityObject, ref System.Int16 Cancel);

    /// <summary>
    /// The entity is typed as vdPrimary rather than vdFigure, unlike the drawing and grip
    /// delegates.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_EraseEntityEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdPrimary entity, ref System.Int16 Cancel);

    /// <summary>
    /// JobID is a short here, while the Job* delegates below take an int, so a handler cannot be
    /// shared between those types without a separate overload.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_FilterFigureEventHandler(short JobID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure Figure, ref System.Int16 Cancel);

    /// <summary>
    /// All three coordinates are passed by reference, so a handler may replace any of them, and
    /// values it leaves alone return exactly as they arrived.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_FilterPointEventHandler(ref System.Double x, ref System.Double y, ref System.Double z);

    /// <summary>
    /// The handler receives the Grips list by value, so calls made on that object reach the caller
    /// but assigning a new list to the parameter does not.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_GetGripPointsEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure VdEntityObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdxyzlist Grips, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_GetOpenFileFilterFormatEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileFilterFormats);

    /// <summary>
    /// Three values come back from this handler: the drawing name, the password and Cancel.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_GetPasswordEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string drawingName, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string password, ref System.Int16 Cancel);

    /// <summary>
    /// Has the same signature as the open-file filter delegate above, so a single method can be
    /// bound to both.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_GetSaveFileFilterFormatEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileFilterFormats);

    /// <summary>
    /// The extension and bvalid are both by reference, and the caller reads bvalid after the
    /// handler returns.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_IsValidOpenFormatEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileExtension, ref bool bvalid);

    /// <summary>
    /// JobEnd, JobError, JobPrompt and JobStart share this exact signature, so one method can
    /// handle all four. ExtraParam is a VARIANT passed by reference, so assigning it a new object
    /// replaces what the caller reads.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobEndEventHandler(int JobID, int StatusCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref System.Object ExtraParam, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobErrorEventHandler(int JobID, int StatusCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref System.Object ExtraParam, ref System.Int16 Cancel);

    /// <summary>
    /// KeyCode is by reference and can be replaced, but Shift is by value, so changing Shift is not
    /// returned.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobKeyDownEventHandler(int JobID, ref System.Int16 KeyCode, System.Int16 Shift, ref System.Int16 Cancel);

    /// <summary>
    /// KeyAscii comes back through the ref parameter, so a handler can substitute another key
    /// value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobKeyPressEventHandler(int JobID, ref System.Int16 KeyAscii, ref System.Int16 Cancel);

    /// <summary>
    /// Has the smallest Job* signature: only the job number and Cancel.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobLoopEventHandler(int JobID, ref System.Int16 Cancel);

    /// <summary>
    /// Button and Shift are Int16 values passed in, and the coordinates are doubles rather than
    /// integer pixels; only Cancel goes back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobMouseDownEventHandler(int JobID, System.Int16 Button, System.Int16 Shift, double x, double y, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobPromptEventHandler(int JobID, int StatusCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref System.Object ExtraParam, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_JobStartEventHandler(int JobID, int StatusCode, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref System.Object ExtraParam, ref System.Int16 Cancel);

    /// <summary>
    /// Has the same signature as KeyUp, so one method can handle both key directions.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_KeyDownEventHandler(ref System.Int16 KeyCode, System.Int16 Shift);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_KeyPressEventHandler(ref System.Int16 KeyAscii);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_KeyUpEventHandler(ref System.Int16 KeyCode, System.Int16 Shift);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_LeftMouseButtonDownEventHandler(double Xpos, double Ypos);

    /// <summary>
    /// MouseDown, MouseMove and MouseUp share this signature, and none of them has a ref parameter,
    /// so none returns anything to the caller.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseDownEventHandler(System.Int16 Button, System.Int16 Shift, double x, double y);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseMoveEventHandler(System.Int16 Button, System.Int16 Shift, double x, double y);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseUpEventHandler(System.Int16 Button, System.Int16 Shift, double x, double y);

    /// <summary>
    /// Delta is an Int16, so it is limited to the range -32768 to 32767.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MouseWheelEventHandler(System.Int16 Flags, System.Int16 Delta, double Xpos, double Ypos, ref System.Int16 Cancel);

    /// <summary>
    /// Indexes is a VARIANT by reference and may be replaced, while dx, dy and dz are inputs only.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_MoveGripPointsAtExEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdFigure VdEntityObject, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref System.Object Indexes, double dx, double dy, double dz, ref System.Int16 Cancel);

    /// <summary>
    /// Both file-name strings and success are by reference, but CadVer is a VdConstFileVer enum
    /// passed by value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_NeedFileConvertEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileToOpen, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TempFileName, VdConstFileVer CadVer, ref bool success);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_NeedHelpEventHandler(int DialogId, int childControlId);

    /// <summary>
    /// FileName and retvalue both come back to the caller after the handler runs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_NoFileFindEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string FileName, ref short retvalue);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_OpenURLEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string URLname, ref System.Int16 Cancel);

    /// <summary>
    /// short and System.Int16 are the same type, so Cancel here is marshaled exactly like the
    /// Cancel parameters spelled Int16 elsewhere.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ProgressBarPercentEventHandler(short percent, ref short Cancel);

    /// <summary>
    /// Has no parameters, so the handler receives no data and returns none.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ReadyStateChangeEventHandler();

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ScreenPaintEventHandler();

    /// <summary>
    /// The handler may change dx and dy as well as Cancel before the caller reads them back.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_ScrollViewEventHandler(ref double dx, ref double dy, ref short Cancel);

    /// <summary>
    /// cx and cy are Int16, so window sizes above 32767 cannot be represented in them.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_SizeWindowEventHandler(System.Int16 cx, System.Int16 cy, ref System.Int16 Cancel);

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_TimerEventHandler(int timerid, ref System.Int16 Cancel);

    /// <summary>
    /// Value and TextString are both by reference, so a handler can update either one.
    /// SaveAndValidateFlag is by value and is input only.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_UpdateDlgDataEventHandler(int DlgItemID, short SaveAndValidateFlag, ref double Value, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] ref string TextString, ref System.Int16 Cancel);

    /// <summary>
    /// data is a VARIANT passed by value, and effect is an int passed by value too, so this
    /// delegate returns nothing to the caller.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_VDDragDropEventHandler(int format, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object data, int effect, double Xpos, double Ypos);

    /// <summary>
    /// Unlike the enter and over variants, DropEffect is passed by value here, so only Cancel is
    /// returned.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_VDDragDropExEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdDataObject DataObject, double Xpos, double Ypos, double ZPos, VdDropEffect DropEffect, ref System.Int16 Cancel);

    /// <summary>
    /// DropEffect is by reference, so the effect the handler sets is the one the caller reads.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_VDDragEnterExEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdDataObject DataObject, double Xpos, double Ypos, double ZPos, ref VdDropEffect DropEffect, ref short Cancel);

    /// <summary>
    /// Takes only the data object and has no way to return a value.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_VDDragLeaveExEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdDataObject DataObject);

    /// <summary>
    /// effect is a plain int passed by reference. The Ex variant below uses the VdDropEffect enum
    /// instead.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_VDDragOverEventHandler(int format, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object data, int keystate, double Xpos, double Ypos, ref int effect);

    /// <summary>
    /// The same shape as DragEnterEx, so one method can be bound to both delegates.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public delegate void _DVdrawEvents_VDDragOverExEventHandler([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] vdDataObject DataObject, double Xpos, double Ypos, double ZPos, ref VdDropEffect DropEffect, ref short Cancel);
}
