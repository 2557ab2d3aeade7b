// Written for this build: the ActiveX host class (Windows Forms AxHost) that AxVDProEventMulticaster
// raises the control's events on; the interop named it without declaring it. It hosts the COM control
// by its CLSID and connects the multicaster as its event sink. Mono cannot host ActiveX, so the
// program's canvas, AxVDraw, is the CAD stand-in in stubs/, not this class.
namespace AxVDrawLib5
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The attribute and the string passed to the base constructor below name the same CLSID.
    /// AxHost creates the COM object from the constructor's string, so a change to one must be made
    /// to the other too.
    /// </summary>
    [AxHost.Clsid("{d4739fdd-dc16-4ab8-bb0a-469661ccae31}")]
    public class AxVDPro : AxHost
    {
        /// <summary>
        /// A new multicaster is made on each CreateSink call. Keeping it in this field keeps the
        /// sink object referenced by the host for as long as the control may call into it.
        /// </summary>
        private AxVDProEventMulticaster eventMulticaster;
        /// <summary>
        /// Holds the connection made in CreateSink. DetachSink breaks the connection through this
        /// same cookie, so CreateSink must have run before DetachSink is called.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The CLSID is given without braces. The constructor only stores it; AxHost instantiates
        /// the control later, when it creates the ActiveX object.
        /// </summary>
        public AxVDPro() : base("d4739fdd-dc16-4ab8-bb0a-469661ccae31")
        {
        }

        /// <summary>
        /// AxHost calls this once the ActiveX object exists, so GetOcx returns the live control.
        /// The multicaster is handed this host so that each COM callback it receives can be
        /// forwarded to the matching RaiseOn method below.
        /// </summary>
        protected override void CreateSink()
        {
            this.eventMulticaster = new AxVDProEventMulticaster(this);
            // The cookie finds the control's connection point for the _DVdrawEvents source
            // interface and advises the multicaster on it. The multicaster must therefore
            // implement that interface, because the control calls its methods directly.
            this.cookie = new AxHost.ConnectionPointCookie(this.GetOcx(), this.eventMulticaster, typeof(VDrawI5._DVdrawEvents));
        }

        protected override void DetachSink()
        {
            // Unadvises the multicaster, so no further COM events reach the RaiseOn methods. The
            // cookie field is not cleared; a later CreateSink replaces it with a new connection.
            this.cookie.Disconnect();
        }

        /// <summary>
        /// Each event in this class has an internal RaiseOn partner, and that method is the only
        /// code that invokes it. The null test makes a raise with no subscriber do nothing.
        /// Internal access leaves firing to code in this assembly, while any code may subscribe.
        /// The sender is passed through as the caller gave it.
        /// </summary>
        public event _DVdrawEvents_DrawOsnapEventHandler DrawOsnap;
        internal void RaiseOnDrawOsnap(object sender, _DVdrawEvents_DrawOsnapEvent e) { if (DrawOsnap != null) DrawOsnap(sender, e); }

        public event _DVdrawEvents_NeedHelpEventHandler NeedHelp;
        internal void RaiseOnNeedHelp(object sender, _DVdrawEvents_NeedHelpEvent e) { if (NeedHelp != null) NeedHelp(sender, e); }

        /// <summary>
        /// CommandId, like every typed event here, hands its handlers the control's parameters
        /// wrapped in the matching _DVdrawEvents_*Event argument object, built by whoever calls the
        /// raiser.
        /// </summary>
        public event _DVdrawEvents_CommandIdEventHandler CommandId;
        internal void RaiseOnCommandId(object sender, _DVdrawEvents_CommandIdEvent e) { if (CommandId != null) CommandId(sender, e); }

        public event _DVdrawEvents_GetPasswordEventHandler GetPassword;
        internal void RaiseOnGetPassword(object sender, _DVdrawEvents_GetPasswordEvent e) { if (GetPassword != null) GetPassword(sender, e); }

        public event _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormat;
        internal void RaiseOnGetSaveFileFilterFormat(object sender, _DVdrawEvents_GetSaveFileFilterFormatEvent e) { if (GetSaveFileFilterFormat != null) GetSaveFileFilterFormat(sender, e); }

        public event _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormat;
        internal void RaiseOnIsValidOpenFormat(object sender, _DVdrawEvents_IsValidOpenFormatEvent e) { if (IsValidOpenFormat != null) IsValidOpenFormat(sender, e); }

        public event _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat;
        internal void RaiseOnGetOpenFileFilterFormat(object sender, _DVdrawEvents_GetOpenFileFilterFormatEvent e) { if (GetOpenFileFilterFormat != null) GetOpenFileFilterFormat(sender, e); }

        public event _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvert;
        internal void RaiseOnNeedFileConvert(object sender, _DVdrawEvents_NeedFileConvertEvent e) { if (NeedFileConvert != null) NeedFileConvert(sender, e); }

        public event _DVdrawEvents_DrawOverAllEventHandler DrawOverAll;
        internal void RaiseOnDrawOverAll(object sender, _DVdrawEvents_DrawOverAllEvent e) { if (DrawOverAll != null) DrawOverAll(sender, e); }

        public event _DVdrawEvents_GetGripPointsEventHandler GetGripPoints;
        internal void RaiseOnGetGripPoints(object sender, _DVdrawEvents_GetGripPointsEvent e) { if (GetGripPoints != null) GetGripPoints(sender, e); }

        public event _DVdrawEvents_DrawGripsExEventHandler DrawGripsEx;
        internal void RaiseOnDrawGripsEx(object sender, _DVdrawEvents_DrawGripsExEvent e) { if (DrawGripsEx != null) DrawGripsEx(sender, e); }

        public event _DVdrawEvents_MoveGripPointsAtExEventHandler MoveGripPointsAtEx;
        internal void RaiseOnMoveGripPointsAtEx(object sender, _DVdrawEvents_MoveGripPointsAtExEvent e) { if (MoveGripPointsAtEx != null) MoveGripPointsAtEx(sender, e); }

        public event _DVdrawEvents_VDDragLeaveExEventHandler VDDragLeaveEx;
        internal void RaiseOnVDDragLeaveEx(object sender, _DVdrawEvents_VDDragLeaveExEvent e) { if (VDDragLeaveEx != null) VDDragLeaveEx(sender, e); }

        public event _DVdrawEvents_VDDragDropExEventHandler VDDragDropEx;
        internal void RaiseOnVDDragDropEx(object sender, _DVdrawEvents_VDDragDropExEvent e) { if (VDDragDropEx != null) VDDragDropEx(sender, e); }

        /// <summary>
        /// VDDragOverEx and VDDragOver further down are separate events with different argument
        /// types. A handler attached to one never hears the other, and the same holds for the
        /// DragDrop pair.
        /// </summary>
        public event _DVdrawEvents_VDDragOverExEventHandler VDDragOverEx;
        internal void RaiseOnVDDragOverEx(object sender, _DVdrawEvents_VDDragOverExEvent e) { if (VDDragOverEx != null) VDDragOverEx(sender, e); }

        public event _DVdrawEvents_VDDragEnterExEventHandler VDDragEnterEx;
        internal void RaiseOnVDDragEnterEx(object sender, _DVdrawEvents_VDDragEnterExEvent e) { if (VDDragEnterEx != null) VDDragEnterEx(sender, e); }

        /// <summary>
        /// ScreenPaint and the other EventHandler events take plain EventArgs, so their handlers
        /// receive no data from the control with the call.
        /// </summary>
        public event EventHandler ScreenPaint;
        internal void RaiseOnScreenPaint(object sender, EventArgs e) { if (ScreenPaint != null) ScreenPaint(sender, e); }

        /// <summary>
        /// Inside this class the name Timer refers to this event. Code here that wants a timer type
        /// must qualify it, for example System.Windows.Forms.Timer.
        /// </summary>
        public event _DVdrawEvents_TimerEventHandler Timer;
        internal void RaiseOnTimer(object sender, _DVdrawEvents_TimerEvent e) { if (Timer != null) Timer(sender, e); }

        public event _DVdrawEvents_CommandActionDrawEventHandler CommandActionDraw;
        internal void RaiseOnCommandActionDraw(object sender, _DVdrawEvents_CommandActionDrawEvent e) { if (CommandActionDraw != null) CommandActionDraw(sender, e); }

        public event _DVdrawEvents_FilterPointEventHandler FilterPoint;
        internal void RaiseOnFilterPoint(object sender, _DVdrawEvents_FilterPointEvent e) { if (FilterPoint != null) FilterPoint(sender, e); }

        public event _DVdrawEvents_AfterAddEntityEventHandler AfterAddEntity;
        internal void RaiseOnAfterAddEntity(object sender, _DVdrawEvents_AfterAddEntityEvent e) { if (AfterAddEntity != null) AfterAddEntity(sender, e); }

        public event _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercent;
        internal void RaiseOnProgressBarPercent(object sender, _DVdrawEvents_ProgressBarPercentEvent e) { if (ProgressBarPercent != null) ProgressBarPercent(sender, e); }

        /// <summary>
        /// AfterOpenDocument and BeforeOpenDocument each keep their own subscriber list. A handler
        /// that must see both moments has to be attached to both.
        /// </summary>
        public event EventHandler AfterOpenDocument;
        internal void RaiseOnAfterOpenDocument(object sender, EventArgs e) { if (AfterOpenDocument != null) AfterOpenDocument(sender, e); }

        public event EventHandler BeforeOpenDocument;
        internal void RaiseOnBeforeOpenDocument(object sender, EventArgs e) { if (BeforeOpenDocument != null) BeforeOpenDocument(sender, e); }

        /// <summary>
        /// The Event suffix keeps this apart from the CreateControl method that Control already
        /// defines. An event with the plain name would hide that method in this class.
        /// </summary>
        public event EventHandler CreateControlEvent;
        internal void RaiseOnCreateControlEvent(object sender, EventArgs e) { if (CreateControlEvent != null) CreateControlEvent(sender, e); }

        public event _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgData;
        internal void RaiseOnUpdateDlgData(object sender, _DVdrawEvents_UpdateDlgDataEvent e) { if (UpdateDlgData != null) UpdateDlgData(sender, e); }

        public event _DVdrawEvents_JobLoopEventHandler JobLoop;
        internal void RaiseOnJobLoop(object sender, _DVdrawEvents_JobLoopEvent e) { if (JobLoop != null) JobLoop(sender, e); }

        public event _DVdrawEvents_JobKeyPressEventHandler JobKeyPress;
        internal void RaiseOnJobKeyPress(object sender, _DVdrawEvents_JobKeyPressEvent e) { if (JobKeyPress != null) JobKeyPress(sender, e); }

        public event _DVdrawEvents_JobKeyDownEventHandler JobKeyDown;
        internal void RaiseOnJobKeyDown(object sender, _DVdrawEvents_JobKeyDownEvent e) { if (JobKeyDown != null) JobKeyDown(sender, e); }

        public event _DVdrawEvents_JobMouseDownEventHandler JobMouseDown;
        internal void RaiseOnJobMouseDown(object sender, _DVdrawEvents_JobMouseDownEvent e) { if (JobMouseDown != null) JobMouseDown(sender, e); }

        /// <summary>
        /// DblClick is not Control's DoubleClick event. Handlers on DoubleClick get the Windows
        /// Forms event, not the control's double click raised through RaiseOnDblClick.
        /// </summary>
        public event EventHandler DblClick;
        internal void RaiseOnDblClick(object sender, EventArgs e) { if (DblClick != null) DblClick(sender, e); }

        /// <summary>
        /// Control already declares KeyUp, KeyPress, KeyDown, MouseUp, MouseMove, MouseDown and
        /// MouseWheel with Windows Forms delegate types, hence the Event suffix on these.
        /// Subscribing to the plain inherited names wires a Windows Forms handler that this class's
        /// raisers never call.
        /// </summary>
        public event _DVdrawEvents_KeyUpEventHandler KeyUpEvent;
        internal void RaiseOnKeyUpEvent(object sender, _DVdrawEvents_KeyUpEvent e) { if (KeyUpEvent != null) KeyUpEvent(sender, e); }

        public event _DVdrawEvents_KeyPressEventHandler KeyPressEvent;
        internal void RaiseOnKeyPressEvent(object sender, _DVdrawEvents_KeyPressEvent e) { if (KeyPressEvent != null) KeyPressEvent(sender, e); }

        public event _DVdrawEvents_KeyDownEventHandler KeyDownEvent;
        internal void RaiseOnKeyDownEvent(object sender, _DVdrawEvents_KeyDownEvent e) { if (KeyDownEvent != null) KeyDownEvent(sender, e); }

        public event _DVdrawEvents_VDDragOverEventHandler VDDragOver;
        internal void RaiseOnVDDragOver(object sender, _DVdrawEvents_VDDragOverEvent e) { if (VDDragOver != null) VDDragOver(sender, e); }

        public event _DVdrawEvents_VDDragDropEventHandler VDDragDrop;
        internal void RaiseOnVDDragDrop(object sender, _DVdrawEvents_VDDragDropEvent e) { if (VDDragDrop != null) VDDragDrop(sender, e); }

        public event _DVdrawEvents_ScrollViewEventHandler ScrollView;
        internal void RaiseOnScrollView(object sender, _DVdrawEvents_ScrollViewEvent e) { if (ScrollView != null) ScrollView(sender, e); }

        public event _DVdrawEvents_EraseEntityEventHandler EraseEntity;
        internal void RaiseOnEraseEntity(object sender, _DVdrawEvents_EraseEntityEvent e) { if (EraseEntity != null) EraseEntity(sender, e); }

        public event _DVdrawEvents_AddEntityEventHandler AddEntity;
        internal void RaiseOnAddEntity(object sender, _DVdrawEvents_AddEntityEvent e) { if (AddEntity != null) AddEntity(sender, e); }

        public event _DVdrawEvents_OpenURLEventHandler OpenURL;
        internal void RaiseOnOpenURL(object sender, _DVdrawEvents_OpenURLEvent e) { if (OpenURL != null) OpenURL(sender, e); }

        public event _DVdrawEvents_NoFileFindEventHandler NoFileFind;
        internal void RaiseOnNoFileFind(object sender, _DVdrawEvents_NoFileFindEvent e) { if (NoFileFind != null) NoFileFind(sender, e); }

        /// <summary>
        /// BeforeModify and AfterModify are independent events. Each fires only when its own raiser
        /// is called, and nothing here ties one to the other or checks their order.
        /// </summary>
        public event _DVdrawEvents_BeforeModifyEventHandler BeforeModify;
        internal void RaiseOnBeforeModify(object sender, _DVdrawEvents_BeforeModifyEvent e) { if (BeforeModify != null) BeforeModify(sender, e); }

        public event _DVdrawEvents_AfterModifyEventHandler AfterModify;
        internal void RaiseOnAfterModify(object sender, _DVdrawEvents_AfterModifyEvent e) { if (AfterModify != null) AfterModify(sender, e); }

        public event _DVdrawEvents_FilterFigureEventHandler FilterFigure;
        internal void RaiseOnFilterFigure(object sender, _DVdrawEvents_FilterFigureEvent e) { if (FilterFigure != null) FilterFigure(sender, e); }

        /// <summary>
        /// MouseWheelEvent is separate from the inherited MouseWheel for the same reason as the key
        /// events above. Only RaiseOnMouseWheelEvent invokes it.
        /// </summary>
        public event _DVdrawEvents_MouseWheelEventHandler MouseWheelEvent;
        internal void RaiseOnMouseWheelEvent(object sender, _DVdrawEvents_MouseWheelEvent e) { if (MouseWheelEvent != null) MouseWheelEvent(sender, e); }

        public event _DVdrawEvents_ChangeCoordEventHandler ChangeCoord;
        internal void RaiseOnChangeCoord(object sender, _DVdrawEvents_ChangeCoordEvent e) { if (ChangeCoord != null) ChangeCoord(sender, e); }

        public event _DVdrawEvents_SizeWindowEventHandler SizeWindow;
        internal void RaiseOnSizeWindow(object sender, _DVdrawEvents_SizeWindowEvent e) { if (SizeWindow != null) SizeWindow(sender, e); }

        public event _DVdrawEvents_DrawBackgroundEventHandler DrawBackground;
        internal void RaiseOnDrawBackground(object sender, _DVdrawEvents_DrawBackgroundEvent e) { if (DrawBackground != null) DrawBackground(sender, e); }

        public event _DVdrawEvents_DefaultDimTxtEventHandler DefaultDimTxt;
        internal void RaiseOnDefaultDimTxt(object sender, _DVdrawEvents_DefaultDimTxtEvent e) { if (DefaultDimTxt != null) DefaultDimTxt(sender, e); }

        public event _DVdrawEvents_JobPromptEventHandler JobPrompt;
        internal void RaiseOnJobPrompt(object sender, _DVdrawEvents_JobPromptEvent e) { if (JobPrompt != null) JobPrompt(sender, e); }

        public event _DVdrawEvents_JobErrorEventHandler JobError;
        internal void RaiseOnJobError(object sender, _DVdrawEvents_JobErrorEvent e) { if (JobError != null) JobError(sender, e); }

        public event _DVdrawEvents_JobEndEventHandler JobEnd;
        internal void RaiseOnJobEnd(object sender, _DVdrawEvents_JobEndEvent e) { if (JobEnd != null) JobEnd(sender, e); }

        public event _DVdrawEvents_JobStartEventHandler JobStart;
        internal void RaiseOnJobStart(object sender, _DVdrawEvents_JobStartEvent e) { if (JobStart != null) JobStart(sender, e); }

        /// <summary>
        /// ReadyStateChange passes plain EventArgs, so a handler learns only that the change
        /// happened, not the new state.
        /// </summary>
        public event EventHandler ReadyStateChange;
        internal void RaiseOnReadyStateChange(object sender, EventArgs e) { if (ReadyStateChange != null) ReadyStateChange(sender, e); }

        public event _DVdrawEvents_DrawAfterEventHandler DrawAfter;
        internal void RaiseOnDrawAfter(object sender, _DVdrawEvents_DrawAfterEvent e) { if (DrawAfter != null) DrawAfter(sender, e); }

        public event _DVdrawEvents_DrawAfterEntityEventHandler DrawAfterEntity;
        internal void RaiseOnDrawAfterEntity(object sender, _DVdrawEvents_DrawAfterEntityEvent e) { if (DrawAfterEntity != null) DrawAfterEntity(sender, e); }

        public event _DVdrawEvents_MouseUpEventHandler MouseUpEvent;
        internal void RaiseOnMouseUpEvent(object sender, _DVdrawEvents_MouseUpEvent e) { if (MouseUpEvent != null) MouseUpEvent(sender, e); }

        public event _DVdrawEvents_MouseMoveEventHandler MouseMoveEvent;
        internal void RaiseOnMouseMoveEvent(object sender, _DVdrawEvents_MouseMoveEvent e) { if (MouseMoveEvent != null) MouseMoveEvent(sender, e); }

        /// <summary>
        /// EntityDraw, Draw and DrawAfterEntity are three separate events with their own argument
        /// types. Hooking one drawing stage does not hook the others.
        /// </summary>
        public event _DVdrawEvents_EntityDrawEventHandler EntityDraw;
        internal void RaiseOnEntityDraw(object sender, _DVdrawEvents_EntityDrawEvent e) { if (EntityDraw != null) EntityDraw(sender, e); }

        public event _DVdrawEvents_DrawEventHandler Draw;
        internal void RaiseOnDraw(object sender, _DVdrawEvents_DrawEvent e) { if (Draw != null) Draw(sender, e); }

        public event _DVdrawEvents_MouseDownEventHandler MouseDownEvent;
        internal void RaiseOnMouseDownEvent(object sender, _DVdrawEvents_MouseDownEvent e) { if (MouseDownEvent != null) MouseDownEvent(sender, e); }

        /// <summary>
        /// LeftMouseButtonDown is distinct from MouseDownEvent, and CoordMouseMove from
        /// MouseMoveEvent. Each fires only through its own raiser, so a handler attached to one of
        /// a pair does not hear the other.
        /// </summary>
        public event _DVdrawEvents_LeftMouseButtonDownEventHandler LeftMouseButtonDown;
        internal void RaiseOnLeftMouseButtonDown(object sender, _DVdrawEvents_LeftMouseButtonDownEvent e) { if (LeftMouseButtonDown != null) LeftMouseButtonDown(sender, e); }

        /// <summary>
        /// A new control event needs both an event and a RaiseOn method here, plus a call to that
        /// raiser from the multicaster. An event without a caller of its raiser is never fired.
        /// </summary>
        public event _DVdrawEvents_CoordMouseMoveEventHandler CoordMouseMove;
        internal void RaiseOnCoordMouseMove(object sender, _DVdrawEvents_CoordMouseMoveEvent e) { if (CoordMouseMove != null) CoordMouseMove(sender, e); }
    }
}
