/*
 * Adapts the drawing component's _DVdrawEvents callbacks into calls on an AxVDPro control. Each
 * callback packs its arguments into a matching event object and passes it to the parent's RaiseOn
 * method, with the parent as sender. It then copies the event object's fields back into every ref
 * parameter. Control goes from the component into one of these methods, out through the parent's
 * raise method, and back, so values left on the event object become the outputs the component
 * reads. The only state is the parent reference, set in the constructor and used by every method,
 * and the delegates after the class match the (sender, event object) shape of those raise calls.
 */
using System;

using System.Windows.Forms;
using VDrawI5;
using Microsoft.Win32;
namespace AxVDrawLib5
{
    /// <summary>
    /// Every method is virtual, so a subclass can override one callback and keep the rest. An
    /// override that skips the copy-back leaves the caller's ref values exactly as the caller
    /// passed them.
    /// </summary>
    public class AxVDProEventMulticaster : _DVdrawEvents
    {
        /// <summary>
        /// Both the target of every forwarded event and the sender passed with it; assigned only in
        /// the constructor.
        /// </summary>
        private AxVDPro parent;

        /// <summary>
        /// Stores parent without a null check. With a null parent, each callback builds its event
        /// object and then throws NullReferenceException at its RaiseOn call.
        /// </summary>
        public AxVDProEventMulticaster(AxVDPro parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Pattern shared by the callbacks below: build the event object, raise, then write back.
        /// The write-back must follow the raise, because only then does the event object hold what
        /// handlers left on it; moved earlier, it would return the caller's own values. Here render
        /// and osnapType only go out, and cancel alone comes back.
        /// </summary>
        public virtual void DrawOsnap(vdRender render, VdConstOsnap osnapType, ref short cancel)
        {
            _DVdrawEvents_DrawOsnapEvent e = new _DVdrawEvents_DrawOsnapEvent(render, osnapType, cancel);
            parent.RaiseOnDrawOsnap((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Both ids are passed by value, so nothing on the event object can return to the
        /// component.
        /// </summary>
        public virtual void NeedHelp(int dialogId, int childControlId)
        {
            _DVdrawEvents_NeedHelpEvent e = new _DVdrawEvents_NeedHelpEvent(dialogId, childControlId);
            parent.RaiseOnNeedHelp((object)parent, e);
        }

        /// <summary>
        /// Same one-way shape as NeedHelp, with a single int.
        /// </summary>
        public virtual void CommandId(int cmdid)
        {
            _DVdrawEvents_CommandIdEvent e = new _DVdrawEvents_CommandIdEvent(cmdid);
            parent.RaiseOnCommandId((object)parent, e);
        }

        /// <summary>
        /// All three parameters are by reference and are written back after the raise. Their order
        /// does not matter, since each assignment reads a different field. The caller therefore
        /// receives whatever drawing name, password and cancel value the event object holds, not
        /// just the password.
        /// </summary>
        public virtual void GetPassword(ref string drawingName, ref string password, ref short cancel)
        {
            _DVdrawEvents_GetPasswordEvent e = new _DVdrawEvents_GetPasswordEvent(drawingName, password, cancel);
            parent.RaiseOnGetPassword((object)parent, e);
            drawingName = e.drawingName;
            password = e.password;
            cancel = e.cancel;
        }

        /// <summary>
        /// Whatever string the event object holds after the raise replaces the caller's reference,
        /// so an empty or null string there becomes the caller's value too.
        /// </summary>
        public virtual void GetSaveFileFilterFormat(ref string fileFilterFormats)
        {
            _DVdrawEvents_GetSaveFileFilterFormatEvent e = new _DVdrawEvents_GetSaveFileFilterFormatEvent(fileFilterFormats);
            parent.RaiseOnGetSaveFileFilterFormat((object)parent, e);
            fileFilterFormats = e.fileFilterFormats;
        }

        /// <summary>
        /// Both the extension and the flag go out and come back. If the caller passes bvalid =
        /// false and the event object reads true after the raise, the caller leaves with true.
        /// </summary>
        public virtual void IsValidOpenFormat(ref string fileExtension, ref bool bvalid)
        {
            _DVdrawEvents_IsValidOpenFormatEvent e = new _DVdrawEvents_IsValidOpenFormatEvent(fileExtension, bvalid);
            parent.RaiseOnIsValidOpenFormat((object)parent, e);
            fileExtension = e.fileExtension;
            bvalid = e.bvalid;
        }

        public virtual void GetOpenFileFilterFormat(ref string fileFilterFormats)
        {
            _DVdrawEvents_GetOpenFileFilterFormatEvent e = new _DVdrawEvents_GetOpenFileFilterFormatEvent(fileFilterFormats);
            parent.RaiseOnGetOpenFileFilterFormat((object)parent, e);
            fileFilterFormats = e.fileFilterFormats;
        }

        /// <summary>
        /// cadVer is the only input passed by value. The two file names and success are all written
        /// back, so the caller sees any new temp file name together with the success flag.
        /// </summary>
        public virtual void NeedFileConvert(ref string fileToOpen, ref string tempFileName, VdConstFileVer cadVer, ref bool success)
        {
            _DVdrawEvents_NeedFileConvertEvent e = new _DVdrawEvents_NeedFileConvertEvent(fileToOpen, tempFileName, cadVer, success);
            parent.RaiseOnNeedFileConvert((object)parent, e);
            fileToOpen = e.fileToOpen;
            tempFileName = e.tempFileName;
            success = e.success;
        }

        /// <summary>
        /// render is passed as an object reference, so handlers get the same render object the
        /// caller holds; only cancel is written back.
        /// </summary>
        public virtual void DrawOverAll(vdRender render, ref short cancel)
        {
            _DVdrawEvents_DrawOverAllEvent e = new _DVdrawEvents_DrawOverAllEvent(render, cancel);
            parent.RaiseOnDrawOverAll((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// grips is passed by value, but as an object reference it points to the caller's own list
        /// object. Only the cancel flag is returned through the signature.
        /// </summary>
        public virtual void GetGripPoints(vdFigure vdEntityObject, vdxyzlist grips, ref short cancel)
        {
            _DVdrawEvents_GetGripPointsEvent e = new _DVdrawEvents_GetGripPointsEvent(vdEntityObject, grips, cancel);
            parent.RaiseOnGetGripPoints((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Same shape as GetGripPoints: the figure and render go out, and cancel alone comes back.
        /// </summary>
        public virtual void DrawGripsEx(vdFigure vdEntityObject, vdRender render, ref short cancel)
        {
            _DVdrawEvents_DrawGripsExEvent e = new _DVdrawEvents_DrawGripsExEvent(vdEntityObject, render, cancel);
            parent.RaiseOnDrawGripsEx((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// indexes is a ref object, so if the event object holds a different object afterwards, the
        /// caller receives that new reference. The offsets dx, dy and dz are inputs only.
        /// </summary>
        public virtual void MoveGripPointsAtEx(vdFigure vdEntityObject, ref object indexes, double dx, double dy, double dz, ref short cancel)
        {
            _DVdrawEvents_MoveGripPointsAtExEvent e = new _DVdrawEvents_MoveGripPointsAtExEvent(vdEntityObject, indexes, dx, dy, dz, cancel);
            parent.RaiseOnMoveGripPointsAtEx((object)parent, e);
            indexes = e.indexes;
            cancel = e.cancel;
        }

        /// <summary>
        /// No ref parameters, so nothing returns to the caller.
        /// </summary>
        public virtual void VDDragLeaveEx(vdDataObject dataObject)
        {
            _DVdrawEvents_VDDragLeaveExEvent e = new _DVdrawEvents_VDDragLeaveExEvent(dataObject);
            parent.RaiseOnVDDragLeaveEx((object)parent, e);
        }

        /// <summary>
        /// Unlike the enter and over callbacks, dropEffect is by value here, so cancel is the only
        /// value written back.
        /// </summary>
        public virtual void VDDragDropEx(vdDataObject dataObject, double xpos, double ypos, double zPos, VdDropEffect dropEffect, ref short cancel)
        {
            _DVdrawEvents_VDDragDropExEvent e = new _DVdrawEvents_VDDragDropExEvent(dataObject, xpos, ypos, zPos, dropEffect, cancel);
            parent.RaiseOnVDDragDropEx((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Both dropEffect and cancel are written back, so the effect the caller ends up with is
        /// the one on the event object after handlers run.
        /// </summary>
        public virtual void VDDragOverEx(vdDataObject dataObject, double xpos, double ypos, double zPos, ref VdDropEffect dropEffect, ref short cancel)
        {
            _DVdrawEvents_VDDragOverExEvent e = new _DVdrawEvents_VDDragOverExEvent(dataObject, xpos, ypos, zPos, dropEffect, cancel);
            parent.RaiseOnVDDragOverEx((object)parent, e);
            dropEffect = e.dropEffect;
            cancel = e.cancel;
        }

        /// <summary>
        /// Same in-and-out handling as VDDragOverEx, with dropEffect and cancel returned.
        /// </summary>
        public virtual void VDDragEnterEx(vdDataObject dataObject, double xpos, double ypos, double zPos, ref VdDropEffect dropEffect, ref short cancel)
        {
            _DVdrawEvents_VDDragEnterExEvent e = new _DVdrawEvents_VDDragEnterExEvent(dataObject, xpos, ypos, zPos, dropEffect, cancel);
            parent.RaiseOnVDDragEnterEx((object)parent, e);
            dropEffect = e.dropEffect;
            cancel = e.cancel;
        }

        /// <summary>
        /// Handlers get no data beyond the sender and cannot send anything back.
        /// </summary>
        public virtual void ScreenPaint()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnScreenPaint((object)parent, e);
        }

        /// <summary>
        /// The timer id is input only; cancel is copied back after the raise.
        /// </summary>
        public virtual void Timer(int timerid, ref short cancel)
        {
            _DVdrawEvents_TimerEvent e = new _DVdrawEvents_TimerEvent(timerid, cancel);
            parent.RaiseOnTimer((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Both points and the render are passed as references for handlers to read; only cancel is
        /// returned.
        /// </summary>
        public virtual void CommandActionDraw(vdRender render, VdConstCmdActions action, vdxyz referencePoint, vdxyz currentPoint, ref short cancel)
        {
            _DVdrawEvents_CommandActionDrawEvent e = new _DVdrawEvents_CommandActionDrawEvent(render, action, referencePoint, currentPoint, cancel);
            parent.RaiseOnCommandActionDraw((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Each coordinate makes a round trip. If the caller passes (1, 2, 0) and the event object
        /// reads x = 1.5, y = 2, z = 0 after the raise, the caller leaves with (1.5, 2, 0). Each
        /// axis is copied on its own, so one can change while the others come back as they were.
        /// </summary>
        public virtual void FilterPoint(ref double x, ref double y, ref double z)
        {
            _DVdrawEvents_FilterPointEvent e = new _DVdrawEvents_FilterPointEvent(x, y, z);
            parent.RaiseOnFilterPoint((object)parent, e);
            x = e.x;
            y = e.y;
            z = e.z;
        }
        
        /// <summary>
        /// Unlike AddEntity further down, this carries no cancel flag and returns nothing.
        /// </summary>
        public virtual void AfterAddEntity(vdPrimary entity)
        {
            _DVdrawEvents_AfterAddEntityEvent e = new _DVdrawEvents_AfterAddEntityEvent(entity);
            parent.RaiseOnAfterAddEntity((object)parent, e);
        }

        /// <summary>
        /// percent is a short passed by value; only cancel is copied back.
        /// </summary>
        public virtual void ProgressBarPercent(short percent, ref short cancel)
        {
            _DVdrawEvents_ProgressBarPercentEvent e = new _DVdrawEvents_ProgressBarPercentEvent(percent, cancel);
            parent.RaiseOnProgressBarPercent((object)parent, e);
            cancel = e.cancel;
        }

        public virtual void AfterOpenDocument()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnAfterOpenDocument((object)parent, e);
        }

        public virtual void BeforeOpenDocument()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnBeforeOpenDocument((object)parent, e);
        }

        /// <summary>
        /// Raises through RaiseOnCreateControlEvent, not a method named after the callback, and
        /// carries no data.
        /// </summary>
        public virtual void CreateControl()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnCreateControlEvent((object)parent, e);
        }

        /// <summary>
        /// dlgItemID and saveAndValidateFlag are inputs. value, textString and cancel are all
        /// written back, so the caller gets a number, a string and the cancel flag from one raise.
        /// </summary>
        public virtual void UpdateDlgData(int dlgItemID, short saveAndValidateFlag, ref double value, ref string textString, ref short cancel)
        {
            _DVdrawEvents_UpdateDlgDataEvent e = new _DVdrawEvents_UpdateDlgDataEvent(dlgItemID, saveAndValidateFlag, value, textString, cancel);
            parent.RaiseOnUpdateDlgData((object)parent, e);
            value = e.value;
            textString = e.textString;
            cancel = e.cancel;
        }

        /// <summary>
        /// jobID is an input; cancel is written back after the raise.
        /// </summary>
        public virtual void JobLoop(int jobID, ref short cancel)
        {
            _DVdrawEvents_JobLoopEvent e = new _DVdrawEvents_JobLoopEvent(jobID, cancel);
            parent.RaiseOnJobLoop((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// keyAscii is written back. If the caller passes 97 and the event object reads 65
        /// afterwards, the caller receives 65.
        /// </summary>
        public virtual void JobKeyPress(int jobID, ref short keyAscii, ref short cancel)
        {
            _DVdrawEvents_JobKeyPressEvent e = new _DVdrawEvents_JobKeyPressEvent(jobID, keyAscii, cancel);
            parent.RaiseOnJobKeyPress((object)parent, e);
            keyAscii = e.keyAscii;
            cancel = e.cancel;
        }

        /// <summary>
        /// shift is passed by value and is not returned; keyCode and cancel are.
        /// </summary>
        public virtual void JobKeyDown(int jobID, ref short keyCode, short shift, ref short cancel)
        {
            _DVdrawEvents_JobKeyDownEvent e = new _DVdrawEvents_JobKeyDownEvent(jobID, keyCode, shift, cancel);
            parent.RaiseOnJobKeyDown((object)parent, e);
            keyCode = e.keyCode;
            cancel = e.cancel;
        }

        /// <summary>
        /// The button, shift and both coordinates are inputs only; cancel alone comes back.
        /// </summary>
        public virtual void JobMouseDown(int jobID, short button, short shift, double x, double y, ref short cancel)
        {
            _DVdrawEvents_JobMouseDownEvent e = new _DVdrawEvents_JobMouseDownEvent(jobID, button, shift, x, y, cancel);
            parent.RaiseOnJobMouseDown((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// One-way notification with an empty EventArgs.
        /// </summary>
        public virtual void DblClick()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnDblClick((object)parent, e);
        }

        /// <summary>
        /// Raises through RaiseOnKeyUpEvent. keyCode is copied back, and shift is not.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DVdrawEvents_KeyUpEvent e = new _DVdrawEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent((object)parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// keyAscii makes a round trip, as in JobKeyPress, but there is no cancel flag.
        /// </summary>
        public virtual void KeyPress(ref short keyAscii)
        {
            _DVdrawEvents_KeyPressEvent e = new _DVdrawEvents_KeyPressEvent(keyAscii);
            parent.RaiseOnKeyPressEvent((object)parent, e);
            keyAscii = e.keyAscii;
        }

        /// <summary>
        /// Same shape as KeyUp: keyCode is returned and shift is input only.
        /// </summary>
        public virtual void KeyDown(ref short keyCode, short shift)
        {
            _DVdrawEvents_KeyDownEvent e = new _DVdrawEvents_KeyDownEvent(keyCode, shift);
            parent.RaiseOnKeyDownEvent((object)parent, e);
            keyCode = e.keyCode;
        }

        /// <summary>
        /// This drag callback takes an int effect that is written back, unlike VdDropEffect in the
        /// Ex forms. format, data, keystate and the position are inputs.
        /// </summary>
        public virtual void VDDragOver(int format, object data, int keystate, double xpos, double ypos, ref int effect)
        {
            _DVdrawEvents_VDDragOverEvent e = new _DVdrawEvents_VDDragOverEvent(format, data, keystate, xpos, ypos, effect);
            parent.RaiseOnVDDragOver((object)parent, e);
            effect = e.effect;
        }

        /// <summary>
        /// Every parameter is by value, so the drop reaches handlers but nothing returns.
        /// </summary>
        public virtual void VDDragDrop(int format, object data, int effect, double xpos, double ypos)
        {
            _DVdrawEvents_VDDragDropEvent e = new _DVdrawEvents_VDDragDropEvent(format, data, effect, xpos, ypos);
            parent.RaiseOnVDDragDrop((object)parent, e);
        }

        /// <summary>
        /// dx and dy are written back along with cancel. If the caller passes dx = 10 and the event
        /// object reads 0 afterwards, the caller gets 0.
        /// </summary>
        public virtual void ScrollView(ref double dx, ref double dy, ref short cancel)
        {
            _DVdrawEvents_ScrollViewEvent e = new _DVdrawEvents_ScrollViewEvent(dx, dy, cancel);
            parent.RaiseOnScrollView((object)parent, e);
            dx = e.dx;
            dy = e.dy;
            cancel = e.cancel;
        }

        /// <summary>
        /// entity is input only; cancel is written back.
        /// </summary>
        public virtual void EraseEntity(vdPrimary entity, ref short cancel)
        {
            _DVdrawEvents_EraseEntityEvent e = new _DVdrawEvents_EraseEntityEvent(entity, cancel);
            parent.RaiseOnEraseEntity((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Counterpart of AfterAddEntity, with cancel returned after the raise.
        /// </summary>
        public virtual void AddEntity(vdPrimary entity, ref short cancel)
        {
            _DVdrawEvents_AddEntityEvent e = new _DVdrawEvents_AddEntityEvent(entity, cancel);
            parent.RaiseOnAddEntity((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Both the name string and cancel are written back, so the caller may leave with a
        /// different string than it passed.
        /// </summary>
        public virtual void OpenURL(ref string uRLname, ref short cancel)
        {
            _DVdrawEvents_OpenURLEvent e = new _DVdrawEvents_OpenURLEvent(uRLname, cancel);
            parent.RaiseOnOpenURL((object)parent, e);
            uRLname = e.uRLname;
            cancel = e.cancel;
        }

        /// <summary>
        /// fileName and retvalue are both written back from the event object.
        /// </summary>
        public virtual void NoFileFind(ref string fileName, ref short retvalue)
        {
            _DVdrawEvents_NoFileFindEvent e = new _DVdrawEvents_NoFileFindEvent(fileName, retvalue);
            parent.RaiseOnNoFileFind((object)parent, e);
            fileName = e.fileName;
            retvalue = e.retvalue;
        }

        /// <summary>
        /// newValue and exValue are ref objects and are both replaced from the event object, along
        /// with cancel. figure and modificationType are inputs only.
        /// </summary>
        public virtual void BeforeModify(vdPrimary figure, short modificationType, ref object newValue, ref object exValue, ref short cancel)
        {
            _DVdrawEvents_BeforeModifyEvent e = new _DVdrawEvents_BeforeModifyEvent(figure, modificationType, newValue, exValue, cancel);
            parent.RaiseOnBeforeModify((object)parent, e);
            newValue = e.newValue;
            exValue = e.exValue;
            cancel = e.cancel;
        }

        /// <summary>
        /// No ref parameters, so this only notifies.
        /// </summary>
        public virtual void AfterModify(vdPrimary figure, short modificationType)
        {
            _DVdrawEvents_AfterModifyEvent e = new _DVdrawEvents_AfterModifyEvent(figure, modificationType);
            parent.RaiseOnAfterModify((object)parent, e);
        }

        /// <summary>
        /// jobID is a short here, unlike the int job ids of the Job callbacks; only cancel comes
        /// back.
        /// </summary>
        public virtual void FilterFigure(short jobID, vdFigure figure, ref short cancel)
        {
            _DVdrawEvents_FilterFigureEvent e = new _DVdrawEvents_FilterFigureEvent(jobID, figure, cancel);
            parent.RaiseOnFilterFigure((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Raises through RaiseOnMouseWheelEvent; flags, delta and the position are inputs, and
        /// cancel is returned.
        /// </summary>
        public virtual void MouseWheel(short flags, short delta, double xpos, double ypos, ref short cancel)
        {
            _DVdrawEvents_MouseWheelEvent e = new _DVdrawEvents_MouseWheelEvent(flags, delta, xpos, ypos, cancel);
            parent.RaiseOnMouseWheelEvent((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Only newString is returned; stype and the three coordinates are inputs.
        /// </summary>
        public virtual void ChangeCoord(short stype, double x, double y, double z, ref string newString)
        {
            _DVdrawEvents_ChangeCoordEvent e = new _DVdrawEvents_ChangeCoordEvent(stype, x, y, z, newString);
            parent.RaiseOnChangeCoord((object)parent, e);
            newString = e.newString;
        }

        /// <summary>
        /// cx and cy are shorts, so the signature limits them to -32768 through 32767; cancel is
        /// written back.
        /// </summary>
        public virtual void SizeWindow(short cx, short cy, ref short cancel)
        {
            _DVdrawEvents_SizeWindowEvent e = new _DVdrawEvents_SizeWindowEvent(cx, cy, cancel);
            parent.RaiseOnSizeWindow((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Same shape as Draw: render goes out, and cancel comes back.
        /// </summary>
        public virtual void DrawBackground(vdRender render, ref short cancel)
        {
            _DVdrawEvents_DrawBackgroundEvent e = new _DVdrawEvents_DrawBackgroundEvent(render, cancel);
            parent.RaiseOnDrawBackground((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// length is input only. The string the event object holds after the raise becomes the
        /// caller's dimText.
        /// </summary>
        public virtual void DefaultDimTxt(double length, ref string dimText)
        {
            _DVdrawEvents_DefaultDimTxtEvent e = new _DVdrawEvents_DefaultDimTxtEvent(length, dimText);
            parent.RaiseOnDefaultDimTxt((object)parent, e);
            dimText = e.dimText;
        }

        /// <summary>
        /// The four Job callbacks from here (prompt, error, end, start) share one shape: jobID and
        /// statusCode go in, and extraParam and cancel are written back, with extraParam replaced
        /// by reference.
        /// </summary>
        public virtual void JobPrompt(int jobID, int statusCode, ref object extraParam, ref short cancel)
        {
            _DVdrawEvents_JobPromptEvent e = new _DVdrawEvents_JobPromptEvent(jobID, statusCode, extraParam, cancel);
            parent.RaiseOnJobPrompt((object)parent, e);
            extraParam = e.extraParam;
            cancel = e.cancel;
        }

        /// <summary>
        /// Same shape as JobPrompt, raised through RaiseOnJobError.
        /// </summary>
        public virtual void JobError(int jobID, int statusCode, ref object extraParam, ref short cancel)
        {
            _DVdrawEvents_JobErrorEvent e = new _DVdrawEvents_JobErrorEvent(jobID, statusCode, extraParam, cancel);
            parent.RaiseOnJobError((object)parent, e);
            extraParam = e.extraParam;
            cancel = e.cancel;
        }

        /// <summary>
        /// Same shape as JobPrompt, raised through RaiseOnJobEnd.
        /// </summary>
        public virtual void JobEnd(int jobID, int statusCode, ref object extraParam, ref short cancel)
        {
            _DVdrawEvents_JobEndEvent e = new _DVdrawEvents_JobEndEvent(jobID, statusCode, extraParam, cancel);
            parent.RaiseOnJobEnd((object)parent, e);
            extraParam = e.extraParam;
            cancel = e.cancel;
        }

        /// <summary>
        /// Same shape as JobPrompt, raised through RaiseOnJobStart.
        /// </summary>
        public virtual void JobStart(int jobID, int statusCode, ref object extraParam, ref short cancel)
        {
            _DVdrawEvents_JobStartEvent e = new _DVdrawEvents_JobStartEvent(jobID, statusCode, extraParam, cancel);
            parent.RaiseOnJobStart((object)parent, e);
            extraParam = e.extraParam;
            cancel = e.cancel;
        }

        /// <summary>
        /// One-way notification with an empty EventArgs.
        /// </summary>
        public virtual void ReadyStateChange()
        {
            EventArgs e = new EventArgs();
            parent.RaiseOnReadyStateChange((object)parent, e);
        }

        /// <summary>
        /// Unlike Draw, this has no cancel and returns nothing.
        /// </summary>
        public virtual void DrawAfter(vdRender render)
        {
            _DVdrawEvents_DrawAfterEvent e = new _DVdrawEvents_DrawAfterEvent(render);
            parent.RaiseOnDrawAfter((object)parent, e);
        }

        /// <summary>
        /// Unlike EntityDraw, this has no cancel and returns nothing.
        /// </summary>
        public virtual void DrawAfterEntity(vdRender render, vdFigure vdEntityObject)
        {
            _DVdrawEvents_DrawAfterEntityEvent e = new _DVdrawEvents_DrawAfterEntityEvent(render, vdEntityObject);
            parent.RaiseOnDrawAfterEntity((object)parent, e);
        }

        /// <summary>
        /// The plain mouse callbacks carry no cancel and return nothing; JobMouseDown is the
        /// variant with a cancel flag.
        /// </summary>
        public virtual void MouseUp(short button, short shift, double x, double y)
        {
            _DVdrawEvents_MouseUpEvent e = new _DVdrawEvents_MouseUpEvent(button, shift, x, y);
            parent.RaiseOnMouseUpEvent((object)parent, e);
        }

        /// <summary>
        /// Same one-way shape as MouseUp.
        /// </summary>
        public virtual void MouseMove(short button, short shift, double x, double y)
        {
            _DVdrawEvents_MouseMoveEvent e = new _DVdrawEvents_MouseMoveEvent(button, shift, x, y);
            parent.RaiseOnMouseMoveEvent((object)parent, e);
        }

        /// <summary>
        /// render and the figure are inputs; cancel is copied back.
        /// </summary>
        public virtual void EntityDraw(vdRender render, vdFigure vdEntityObject, ref short cancel)
        {
            _DVdrawEvents_EntityDrawEvent e = new _DVdrawEvents_EntityDrawEvent(render, vdEntityObject, cancel);
            parent.RaiseOnEntityDraw((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// render is an input; cancel is copied back after the raise.
        /// </summary>
        public virtual void Draw(vdRender render, ref short cancel)
        {
            _DVdrawEvents_DrawEvent e = new _DVdrawEvents_DrawEvent(render, cancel);
            parent.RaiseOnDraw((object)parent, e);
            cancel = e.cancel;
        }

        /// <summary>
        /// Same one-way shape as MouseUp, through RaiseOnMouseDownEvent.
        /// </summary>
        public virtual void MouseDown(short button, short shift, double x, double y)
        {
            _DVdrawEvents_MouseDownEvent e = new _DVdrawEvents_MouseDownEvent(button, shift, x, y);
            parent.RaiseOnMouseDownEvent((object)parent, e);
        }

        /// <summary>
        /// Carries only the two coordinates and returns nothing.
        /// </summary>
        public virtual void LeftMouseButtonDown(double xpos, double ypos)
        {
            _DVdrawEvents_LeftMouseButtonDownEvent e = new _DVdrawEvents_LeftMouseButtonDownEvent(xpos, ypos);
            parent.RaiseOnLeftMouseButtonDown((object)parent, e);
        }

        /// <summary>
        /// Carries only the two coordinates and returns nothing.
        /// </summary>
        public virtual void CoordMouseMove(double xpos, double ypos)
        {
            _DVdrawEvents_CoordMouseMoveEvent e = new _DVdrawEvents_CoordMouseMoveEvent(xpos, ypos);
            parent.RaiseOnCoordMouseMove((object)parent, e);
        }

    }

    /// <summary>
    /// Each delegate below pairs an object sender with one event object type. The class above
    /// always passes the AxVDPro parent, cast to object, as that sender.
    /// </summary>
    public delegate void _DVdrawEvents_AddEntityEventHandler(object sender, _DVdrawEvents_AddEntityEvent e);

    public delegate void _DVdrawEvents_AfterAddEntityEventHandler(object sender, _DVdrawEvents_AfterAddEntityEvent e);

    public delegate void _DVdrawEvents_AfterModifyEventHandler(object sender, _DVdrawEvents_AfterModifyEvent e);

    public delegate void _DVdrawEvents_BeforeModifyEventHandler(object sender, _DVdrawEvents_BeforeModifyEvent e);

    public delegate void _DVdrawEvents_ChangeCoordEventHandler(object sender, _DVdrawEvents_ChangeCoordEvent e);

    public delegate void _DVdrawEvents_CommandActionDrawEventHandler(object sender, _DVdrawEvents_CommandActionDrawEvent e);

    public delegate void _DVdrawEvents_CommandIdEventHandler(object sender, _DVdrawEvents_CommandIdEvent e);

    public delegate void _DVdrawEvents_CoordMouseMoveEventHandler(object sender, _DVdrawEvents_CoordMouseMoveEvent e);

    public delegate void _DVdrawEvents_DefaultDimTxtEventHandler(object sender, _DVdrawEvents_DefaultDimTxtEvent e);

    public delegate void _DVdrawEvents_DrawAfterEntityEventHandler(object sender, _DVdrawEvents_DrawAfterEntityEvent e);

    public delegate void _DVdrawEvents_DrawAfterEventHandler(object sender, _DVdrawEvents_DrawAfterEvent e);

    public delegate void _DVdrawEvents_DrawBackgroundEventHandler(object sender, _DVdrawEvents_DrawBackgroundEvent e);

    public delegate void _DVdrawEvents_DrawEventHandler(object sender, _DVdrawEvents_DrawEvent e);

    public delegate void _DVdrawEvents_DrawGripsExEventHandler(object sender, _DVdrawEvents_DrawGripsExEvent e);

    public delegate void _DVdrawEvents_DrawOsnapEventHandler(object sender, _DVdrawEvents_DrawOsnapEvent e);

    public delegate void _DVdrawEvents_DrawOverAllEventHandler(object sender, _DVdrawEvents_DrawOverAllEvent e);

    public delegate void _DVdrawEvents_EntityDrawEventHandler(object sender, _DVdrawEvents_EntityDrawEvent e);

    public delegate void _DVdrawEvents_EraseEntityEventHandler(object sender, _DVdrawEvents_EraseEntityEvent e);

    public delegate void _DVdrawEvents_FilterFigureEventHandler(object sender, _DVdrawEvents_FilterFigureEvent e);

    public delegate void _DVdrawEvents_FilterPointEventHandler(object sender, _DVdrawEvents_FilterPointEvent e);

    public delegate void _DVdrawEvents_GetGripPointsEventHandler(object sender, _DVdrawEvents_GetGripPointsEvent e);

    public delegate void _DVdrawEvents_GetOpenFileFilterFormatEventHandler(object sender, _DVdrawEvents_GetOpenFileFilterFormatEvent e);

    public delegate void _DVdrawEvents_GetPasswordEventHandler(object sender, _DVdrawEvents_GetPasswordEvent e);

    public delegate void _DVdrawEvents_GetSaveFileFilterFormatEventHandler(object sender, _DVdrawEvents_GetSaveFileFilterFormatEvent e);

    public delegate void _DVdrawEvents_IsValidOpenFormatEventHandler(object sender, _DVdrawEvents_IsValidOpenFormatEvent e);

    public delegate void _DVdrawEvents_JobEndEventHandler(object sender, _DVdrawEvents_JobEndEvent e);

    public delegate void _DVdrawEvents_JobErrorEventHandler(object sender, _DVdrawEvents_JobErrorEvent e);

    public delegate void _DVdrawEvents_JobKeyDownEventHandler(object sender, _DVdrawEvents_JobKeyDownEvent e);

    public delegate void _DVdrawEvents_JobKeyPressEventHandler(object sender, _DVdrawEvents_JobKeyPressEvent e);

    public delegate void _DVdrawEvents_JobLoopEventHandler(object sender, _DVdrawEvents_JobLoopEvent e);

    public delegate void _DVdrawEvents_JobMouseDownEventHandler(object sender, _DVdrawEvents_JobMouseDownEvent e);

    public delegate void _DVdrawEvents_JobPromptEventHandler(object sender, _DVdrawEvents_JobPromptEvent e);

    public delegate void _DVdrawEvents_JobStartEventHandler(object sender, _DVdrawEvents_JobStartEvent e);

    public delegate void _DVdrawEvents_KeyDownEventHandler(object sender, _DVdrawEvents_KeyDownEvent e);

    public delegate void _DVdrawEvents_KeyPressEventHandler(object sender, _DVdrawEvents_KeyPressEvent e);

    public delegate void _DVdrawEvents_KeyUpEventHandler(object sender, _DVdrawEvents_KeyUpEvent e);

    public delegate void _DVdrawEvents_LeftMouseButtonDownEventHandler(object sender, _DVdrawEvents_LeftMouseButtonDownEvent e);

    public delegate void _DVdrawEvents_MouseDownEventHandler(object sender, _DVdrawEvents_MouseDownEvent e);

    public delegate void _DVdrawEvents_MouseMoveEventHandler(object sender, _DVdrawEvents_MouseMoveEvent e);

    public delegate void _DVdrawEvents_MouseUpEventHandler(object sender, _DVdrawEvents_MouseUpEvent e);

    public delegate void _DVdrawEvents_MouseWheelEventHandler(object sender, _DVdrawEvents_MouseWheelEvent e);

    public delegate void _DVdrawEvents_MoveGripPointsAtExEventHandler(object sender, _DVdrawEvents_MoveGripPointsAtExEvent e);

    public delegate void _DVdrawEvents_NeedFileConvertEventHandler(object sender, _DVdrawEvents_NeedFileConvertEvent e);

    public delegate void _DVdrawEvents_NeedHelpEventHandler(object sender, _DVdrawEvents_NeedHelpEvent e);

    public delegate void _DVdrawEvents_NoFileFindEventHandler(object sender, _DVdrawEvents_NoFileFindEvent e);

    public delegate void _DVdrawEvents_OpenURLEventHandler(object sender, _DVdrawEvents_OpenURLEvent e);

    public delegate void _DVdrawEvents_ProgressBarPercentEventHandler(object sender, _DVdrawEvents_ProgressBarPercentEvent e);

    public delegate void _DVdrawEvents_ScrollViewEventHandler(object sender, _DVdrawEvents_ScrollViewEvent e);

    public delegate void _DVdrawEvents_SizeWindowEventHandler(object sender, _DVdrawEvents_SizeWindowEvent e);

    public delegate void _DVdrawEvents_TimerEventHandler(object sender, _DVdrawEvents_TimerEvent e);

    public delegate void _DVdrawEvents_UpdateDlgDataEventHandler(object sender, _DVdrawEvents_UpdateDlgDataEvent e);

    public delegate void _DVdrawEvents_VDDragDropEventHandler(object sender, _DVdrawEvents_VDDragDropEvent e);

    public delegate void _DVdrawEvents_VDDragDropExEventHandler(object sender, _DVdrawEvents_VDDragDropExEvent e);

    public delegate void _DVdrawEvents_VDDragEnterExEventHandler(object sender, _DVdrawEvents_VDDragEnterExEvent e);

    public delegate void _DVdrawEvents_VDDragLeaveExEventHandler(object sender, _DVdrawEvents_VDDragLeaveExEvent e);

    /// <summary>
    /// The plain and Ex drag-over callbacks use different event object types, so each needs its own
    /// delegate.
    /// </summary>
    public delegate void _DVdrawEvents_VDDragOverEventHandler(object sender, _DVdrawEvents_VDDragOverEvent e);

    public delegate void _DVdrawEvents_VDDragOverExEventHandler(object sender, _DVdrawEvents_VDDragOverExEvent e);

}
