/*
 * Forwards every callback of the _DVdrawEvents interface to a matching public delegate field, so
 * managed code can handle the events by assigning delegates instead of implementing the interface
 * itself. Each interface method checks its own field and, when it is non-null, invokes it with the
 * same arguments in the same order, passing ref parameters straight through. The delegate reads
 * and writes the caller's variables directly, and whatever it leaves in them is what the caller
 * gets back. When a field is null the call returns at once and every ref argument keeps the value
 * the caller passed in. Handlers should therefore be assigned before events start arriving,
 * because an event raised while its field is null is dropped without any record.
 */
using System.Runtime.InteropServices;

namespace VDrawI5
{
	/// <summary>
	/// This class implements the helper for _DVdrawEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _DVdrawEvents_SinkHelper: _DVdrawEvents
	{
		/// <summary>
		/// Each field is public and starts null, so any code can attach or detach a handler at any
		/// time by assignment or +=/-=. When several handlers are combined into one field, they run
		/// in subscription order and share ref arguments. For example, with two FilterPoint
		/// handlers where the first sets x from 1 to 5, the second sees 5, and the caller receives
		/// whatever the last one leaves.
		/// </summary>
		public _DVdrawEvents_DrawOsnapEventHandler m_DrawOsnapDelegate;
		public _DVdrawEvents_NeedHelpEventHandler m_NeedHelpDelegate;
		public _DVdrawEvents_CommandIdEventHandler m_CommandIdDelegate;
		public _DVdrawEvents_GetPasswordEventHandler m_GetPasswordDelegate;
		public _DVdrawEvents_GetSaveFileFilterFormatEventHandler m_GetSaveFileFilterFormatDelegate;
		public _DVdrawEvents_IsValidOpenFormatEventHandler m_IsValidOpenFormatDelegate;
		public _DVdrawEvents_GetOpenFileFilterFormatEventHandler m_GetOpenFileFilterFormatDelegate;
		public _DVdrawEvents_NeedFileConvertEventHandler m_NeedFileConvertDelegate;
		public _DVdrawEvents_DrawOverAllEventHandler m_DrawOverAllDelegate;
		public _DVdrawEvents_GetGripPointsEventHandler m_GetGripPointsDelegate;
		public _DVdrawEvents_DrawGripsExEventHandler m_DrawGripsExDelegate;
		public _DVdrawEvents_MoveGripPointsAtExEventHandler m_MoveGripPointsAtExDelegate;
		public _DVdrawEvents_VDDragLeaveExEventHandler m_VDDragLeaveExDelegate;
		public _DVdrawEvents_VDDragDropExEventHandler m_VDDragDropExDelegate;
		public _DVdrawEvents_VDDragOverExEventHandler m_VDDragOverExDelegate;
		public _DVdrawEvents_VDDragEnterExEventHandler m_VDDragEnterExDelegate;
		public _DVdrawEvents_ScreenPaintEventHandler m_ScreenPaintDelegate;
		public _DVdrawEvents_TimerEventHandler m_TimerDelegate;
		public _DVdrawEvents_CommandActionDrawEventHandler m_CommandActionDrawDelegate;
		public _DVdrawEvents_FilterPointEventHandler m_FilterPointDelegate;
		public _DVdrawEvents_AfterAddEntityEventHandler m_AfterAddEntityDelegate;
		public _DVdrawEvents_ProgressBarPercentEventHandler m_ProgressBarPercentDelegate;
		public _DVdrawEvents_AfterOpenDocumentEventHandler m_AfterOpenDocumentDelegate;
		public _DVdrawEvents_BeforeOpenDocumentEventHandler m_BeforeOpenDocumentDelegate;
		public _DVdrawEvents_CreateControlEventHandler m_CreateControlDelegate;
		public _DVdrawEvents_UpdateDlgDataEventHandler m_UpdateDlgDataDelegate;
		public _DVdrawEvents_JobLoopEventHandler m_JobLoopDelegate;
		public _DVdrawEvents_JobKeyPressEventHandler m_JobKeyPressDelegate;
		public _DVdrawEvents_JobKeyDownEventHandler m_JobKeyDownDelegate;
		public _DVdrawEvents_JobMouseDownEventHandler m_JobMouseDownDelegate;
		public _DVdrawEvents_DblClickEventHandler m_DblClickDelegate;
		public _DVdrawEvents_KeyUpEventHandler m_KeyUpDelegate;
		public _DVdrawEvents_KeyPressEventHandler m_KeyPressDelegate;
		public _DVdrawEvents_KeyDownEventHandler m_KeyDownDelegate;
		public _DVdrawEvents_VDDragOverEventHandler m_VDDragOverDelegate;
		public _DVdrawEvents_VDDragDropEventHandler m_VDDragDropDelegate;
		public _DVdrawEvents_ScrollViewEventHandler m_ScrollViewDelegate;
		public _DVdrawEvents_EraseEntityEventHandler m_EraseEntityDelegate;
		public _DVdrawEvents_AddEntityEventHandler m_AddEntityDelegate;
		public _DVdrawEvents_OpenURLEventHandler m_OpenURLDelegate;
		public _DVdrawEvents_NoFileFindEventHandler m_NoFileFindDelegate;
		public _DVdrawEvents_BeforeModifyEventHandler m_BeforeModifyDelegate;
		public _DVdrawEvents_AfterModifyEventHandler m_AfterModifyDelegate;
		public _DVdrawEvents_FilterFigureEventHandler m_FilterFigureDelegate;
		public _DVdrawEvents_MouseWheelEventHandler m_MouseWheelDelegate;
		public _DVdrawEvents_ChangeCoordEventHandler m_ChangeCoordDelegate;
		public _DVdrawEvents_SizeWindowEventHandler m_SizeWindowDelegate;
		public _DVdrawEvents_DrawBackgroundEventHandler m_DrawBackgroundDelegate;
		public _DVdrawEvents_DefaultDimTxtEventHandler m_DefaultDimTxtDelegate;
		public _DVdrawEvents_JobPromptEventHandler m_JobPromptDelegate;
		public _DVdrawEvents_JobErrorEventHandler m_JobErrorDelegate;
		public _DVdrawEvents_JobEndEventHandler m_JobEndDelegate;
		public _DVdrawEvents_JobStartEventHandler m_JobStartDelegate;
		public _DVdrawEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
		public _DVdrawEvents_DrawAfterEventHandler m_DrawAfterDelegate;
		public _DVdrawEvents_DrawAfterEntityEventHandler m_DrawAfterEntityDelegate;
		public _DVdrawEvents_MouseUpEventHandler m_MouseUpDelegate;
		public _DVdrawEvents_MouseMoveEventHandler m_MouseMoveDelegate;
		public _DVdrawEvents_EntityDrawEventHandler m_EntityDrawDelegate;
		public _DVdrawEvents_DrawEventHandler m_DrawDelegate;
		public _DVdrawEvents_MouseDownEventHandler m_MouseDownDelegate;
		public _DVdrawEvents_LeftMouseButtonDownEventHandler m_LeftMouseButtonDownDelegate;
		public _DVdrawEvents_CoordMouseMoveEventHandler m_CoordMouseMoveDelegate;

		/// <summary>
		/// Set to 0 by the constructor; no code in this class reads or changes it afterwards, so
		/// its meaning depends on whoever assigns it from outside.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// Internal, so only code in the same assembly can create the helper; every delegate field
		/// is left null and only the cookie is set explicitly.
		/// </summary>
		internal _DVdrawEvents_SinkHelper()
		{
			m_dwCookie = 0;
		}

		/// <summary>
		/// Typical cancel pattern: the short is passed by reference, so a handler can overwrite it
		/// and the caller reads the new value after this method returns. With no handler attached,
		/// the caller's original value comes back untouched.
		/// </summary>
		public void DrawOsnap(vdRender render, VdConstOsnap osnapMode, ref short cancel)
		{
			if (m_DrawOsnapDelegate != null) m_DrawOsnapDelegate(render, osnapMode, ref cancel);
		}

		public void NeedHelp(int helpContext, int helpId)
		{
			if (m_NeedHelpDelegate != null) m_NeedHelpDelegate(helpContext, helpId);
		}

		public void CommandId(int id)
		{
			if (m_CommandIdDelegate != null) m_CommandIdDelegate(id);
		}

		/// <summary>
		/// All three arguments are by reference, so a handler can replace the file name and supply
		/// a password in one call; without a handler both strings return exactly as passed.
		/// </summary>
		public void GetPassword(ref string fileName, ref string password, ref short cancel)
		{
			if (m_GetPasswordDelegate != null) m_GetPasswordDelegate(ref fileName, ref password, ref cancel);
		}

		/// <summary>
		/// The filter string is an in/out value: a handler may read the incoming text and replace
		/// it, and the replacement is what the caller sees.
		/// </summary>
		public void GetSaveFileFilterFormat(ref string filter)
		{
			if (m_GetSaveFileFilterFormatDelegate != null) m_GetSaveFileFilterFormatDelegate(ref filter);
		}

		/// <summary>
		/// isValid comes back unchanged when no handler is attached, so the caller's own default
		/// decides the outcome in that case.
		/// </summary>
		public void IsValidOpenFormat(ref string fileName, ref bool isValid)
		{
			if (m_IsValidOpenFormatDelegate != null) m_IsValidOpenFormatDelegate(ref fileName, ref isValid);
		}

		public void GetOpenFileFilterFormat(ref string filter)
		{
			if (m_GetOpenFileFilterFormatDelegate != null) m_GetOpenFileFilterFormatDelegate(ref filter);
		}

		/// <summary>
		/// fileVersion is the only input here that the handler cannot change, because it is passed
		/// by value; the two file names and the success flag all flow back to the caller.
		/// </summary>
		public void NeedFileConvert(ref string sourceFile, ref string targetFile, VdConstFileVer fileVersion, ref bool success)
		{
			if (m_NeedFileConvertDelegate != null) m_NeedFileConvertDelegate(ref sourceFile, ref targetFile, fileVersion, ref success);
		}

		public void DrawOverAll(vdRender render, ref short cancel)
		{
			if (m_DrawOverAllDelegate != null) m_DrawOverAllDelegate(render, ref cancel);
		}

		public void GetGripPoints(vdFigure figure, vdxyzlist points, ref short cancel)
		{
			if (m_GetGripPointsDelegate != null) m_GetGripPointsDelegate(figure, points, ref cancel);
		}

		public void DrawGripsEx(vdFigure figure, vdRender render, ref short cancel)
		{
			if (m_DrawGripsExDelegate != null) m_DrawGripsExDelegate(figure, render, ref cancel);
		}

		/// <summary>
		/// indexes is a ref object, so a handler may swap in a different object, not just read it;
		/// dx, dy and dz are by value and read-only to the handler.
		/// </summary>
		public void MoveGripPointsAtEx(vdFigure figure, ref object indexes, double dx, double dy, double dz, ref short cancel)
		{
			if (m_MoveGripPointsAtExDelegate != null) m_MoveGripPointsAtExDelegate(figure, ref indexes, dx, dy, dz, ref cancel);
		}

		public void VDDragLeaveEx(vdDataObject dataObject)
		{
			if (m_VDDragLeaveExDelegate != null) m_VDDragLeaveExDelegate(dataObject);
		}

		/// <summary>
		/// Unlike VDDragOverEx and VDDragEnterEx below, the drop effect here is passed by value, so
		/// a handler can read it but only cancel can be written back.
		/// </summary>
		public void VDDragDropEx(vdDataObject dataObject, double x, double y, double z, VdDropEffect effect, ref short cancel)
		{
			if (m_VDDragDropExDelegate != null) m_VDDragDropExDelegate(dataObject, x, y, z, effect, ref cancel);
		}

		/// <summary>
		/// effect and cancel are both by reference, letting one handler both choose the drop effect
		/// and veto the operation in the same call.
		/// </summary>
		public void VDDragOverEx(vdDataObject dataObject, double x, double y, double z, ref VdDropEffect effect, ref short cancel)
		{
			if (m_VDDragOverExDelegate != null) m_VDDragOverExDelegate(dataObject, x, y, z, ref effect, ref cancel);
		}

		public void VDDragEnterEx(vdDataObject dataObject, double x, double y, double z, ref VdDropEffect effect, ref short cancel)
		{
			if (m_VDDragEnterExDelegate != null) m_VDDragEnterExDelegate(dataObject, x, y, z, ref effect, ref cancel);
		}

		/// <summary>
		/// Carries no arguments and returns nothing, so the handler has no way to report a result
		/// back through this call.
		/// </summary>
		public void ScreenPaint()
		{
			if (m_ScreenPaintDelegate != null) m_ScreenPaintDelegate();
		}

		public void Timer(int timerId, ref short cancel)
		{
			if (m_TimerDelegate != null) m_TimerDelegate(timerId, ref cancel);
		}

		public void CommandActionDraw(vdRender render, VdConstCmdActions action, vdxyz startPoint, vdxyz endPoint, ref short cancel)
		{
			if (m_CommandActionDrawDelegate != null) m_CommandActionDrawDelegate(render, action, startPoint, endPoint, ref cancel);
		}

		/// <summary>
		/// All three coordinates are by reference, so a handler can adjust the point in place; with
		/// no handler, x, y and z return unchanged.
		/// </summary>
		public void FilterPoint(ref double x, ref double y, ref double z)
		{
			if (m_FilterPointDelegate != null) m_FilterPointDelegate(ref x, ref y, ref z);
		}

		public void AfterAddEntity(vdPrimary entity)
		{
			if (m_AfterAddEntityDelegate != null) m_AfterAddEntityDelegate(entity);
		}

		public void ProgressBarPercent(short percent, ref short cancel)
		{
			if (m_ProgressBarPercentDelegate != null) m_ProgressBarPercentDelegate(percent, ref cancel);
		}

		public void AfterOpenDocument()
		{
			if (m_AfterOpenDocumentDelegate != null) m_AfterOpenDocumentDelegate();
		}

		public void BeforeOpenDocument()
		{
			if (m_BeforeOpenDocumentDelegate != null) m_BeforeOpenDocumentDelegate();
		}

		public void CreateControl()
		{
			if (m_CreateControlDelegate != null) m_CreateControlDelegate();
		}

		/// <summary>
		/// controlId is by value while value, text and cancel are by reference, so a handler can
		/// rewrite both the numeric and the text data before the caller reads them back.
		/// </summary>
		public void UpdateDlgData(int dialogId, short controlId, ref double value, ref string text, ref short cancel)
		{
			if (m_UpdateDlgDataDelegate != null) m_UpdateDlgDataDelegate(dialogId, controlId, ref value, ref text, ref cancel);
		}

		public void JobLoop(int jobId, ref short cancel)
		{
			if (m_JobLoopDelegate != null) m_JobLoopDelegate(jobId, ref cancel);
		}

		public void JobKeyPress(int jobId, ref short keyAscii, ref short cancel)
		{
			if (m_JobKeyPressDelegate != null) m_JobKeyPressDelegate(jobId, ref keyAscii, ref cancel);
		}

		/// <summary>
		/// keyCode is by reference and can be replaced, while shift is by value; the same split
		/// appears in KeyUp and KeyDown further down.
		/// </summary>
		public void JobKeyDown(int jobId, ref short keyCode, short shift, ref short cancel)
		{
			if (m_JobKeyDownDelegate != null) m_JobKeyDownDelegate(jobId, ref keyCode, shift, ref cancel);
		}

		public void JobMouseDown(int jobId, short button, short shift, double x, double y, ref short cancel)
		{
			if (m_JobMouseDownDelegate != null) m_JobMouseDownDelegate(jobId, button, shift, x, y, ref cancel);
		}

		public void DblClick()
		{
			if (m_DblClickDelegate != null) m_DblClickDelegate();
		}

		public void KeyUp(ref short keyCode, short shift)
		{
			if (m_KeyUpDelegate != null) m_KeyUpDelegate(ref keyCode, shift);
		}

		public void KeyPress(ref short keyAscii)
		{
			if (m_KeyPressDelegate != null) m_KeyPressDelegate(ref keyAscii);
		}

		public void KeyDown(ref short keyCode, short shift)
		{
			if (m_KeyDownDelegate != null) m_KeyDownDelegate(ref keyCode, shift);
		}

		/// <summary>
		/// Older drag form: the effect is a plain int passed by reference rather than a
		/// VdDropEffect, and data arrives as an untyped object.
		/// </summary>
		public void VDDragOver(int format, object data, int keyState, double x, double y, ref int effect)
		{
			if (m_VDDragOverDelegate != null) m_VDDragOverDelegate(format, data, keyState, x, y, ref effect);
		}

		/// <summary>
		/// No ref parameters, so this call only informs the handler and returns nothing to the
		/// caller.
		/// </summary>
		public void VDDragDrop(int format, object data, int keyState, double x, double y)
		{
			if (m_VDDragDropDelegate != null) m_VDDragDropDelegate(format, data, keyState, x, y);
		}

		public void ScrollView(ref double dx, ref double dy, ref short cancel)
		{
			if (m_ScrollViewDelegate != null) m_ScrollViewDelegate(ref dx, ref dy, ref cancel);
		}

		public void EraseEntity(vdPrimary entity, ref short cancel)
		{
			if (m_EraseEntityDelegate != null) m_EraseEntityDelegate(entity, ref cancel);
		}

		public void AddEntity(vdPrimary entity, ref short cancel)
		{
			if (m_AddEntityDelegate != null) m_AddEntityDelegate(entity, ref cancel);
		}

		public void OpenURL(ref string url, ref short cancel)
		{
			if (m_OpenURLDelegate != null) m_OpenURLDelegate(ref url, ref cancel);
		}

		/// <summary>
		/// Here the short flag carries a success value, not a cancel value, and like every ref
		/// argument it stays unchanged when no handler is set.
		/// </summary>
		public void NoFileFind(ref string fileName, ref short success)
		{
			if (m_NoFileFindDelegate != null) m_NoFileFindDelegate(ref fileName, ref success);
		}

		/// <summary>
		/// oldValue and newValue are both ref object, so a handler may replace either one or set
		/// cancel; AfterModify below receives only the entity and property id.
		/// </summary>
		public void BeforeModify(vdPrimary entity, short propertyId, ref object oldValue, ref object newValue, ref short cancel)
		{
			if (m_BeforeModifyDelegate != null) m_BeforeModifyDelegate(entity, propertyId, ref oldValue, ref newValue, ref cancel);
		}

		public void AfterModify(vdPrimary entity, short propertyId)
		{
			if (m_AfterModifyDelegate != null) m_AfterModifyDelegate(entity, propertyId);
		}

		public void FilterFigure(short action, vdFigure figure, ref short cancel)
		{
			if (m_FilterFigureDelegate != null) m_FilterFigureDelegate(action, figure, ref cancel);
		}

		public void MouseWheel(short keys, short delta, double x, double y, ref short cancel)
		{
			if (m_MouseWheelDelegate != null) m_MouseWheelDelegate(keys, delta, x, y, ref cancel);
		}

		/// <summary>
		/// Coordinates are read-only; only text flows back, so a handler's effect here is limited
		/// to rewriting that string.
		/// </summary>
		public void ChangeCoord(short kind, double x, double y, double z, ref string text)
		{
			if (m_ChangeCoordDelegate != null) m_ChangeCoordDelegate(kind, x, y, z, ref text);
		}

		public void SizeWindow(short width, short height, ref short cancel)
		{
			if (m_SizeWindowDelegate != null) m_SizeWindowDelegate(width, height, ref cancel);
		}

		public void DrawBackground(vdRender render, ref short cancel)
		{
			if (m_DrawBackgroundDelegate != null) m_DrawBackgroundDelegate(render, ref cancel);
		}

		/// <summary>
		/// measurement is input only; a handler returns its result by overwriting text, and with no
		/// handler text comes back as passed.
		/// </summary>
		public void DefaultDimTxt(double measurement, ref string text)
		{
			if (m_DefaultDimTxtDelegate != null) m_DefaultDimTxtDelegate(measurement, ref text);
		}

		/// <summary>
		/// JobPrompt, JobError, JobEnd and JobStart share one signature, so a single method with
		/// that shape can be attached to all four fields.
		/// </summary>
		public void JobPrompt(int jobId, int step, ref object value, ref short cancel)
		{
			if (m_JobPromptDelegate != null) m_JobPromptDelegate(jobId, step, ref value, ref cancel);
		}

		public void JobError(int jobId, int step, ref object value, ref short cancel)
		{
			if (m_JobErrorDelegate != null) m_JobErrorDelegate(jobId, step, ref value, ref cancel);
		}

		public void JobEnd(int jobId, int step, ref object value, ref short cancel)
		{
			if (m_JobEndDelegate != null) m_JobEndDelegate(jobId, step, ref value, ref cancel);
		}

		public void JobStart(int jobId, int step, ref object value, ref short cancel)
		{
			if (m_JobStartDelegate != null) m_JobStartDelegate(jobId, step, ref value, ref cancel);
		}

		public void ReadyStateChange()
		{
			if (m_ReadyStateChangeDelegate != null) m_ReadyStateChangeDelegate();
		}

		/// <summary>
		/// Has no cancel argument, so a handler here cannot signal anything back to the caller.
		/// </summary>
		public void DrawAfter(vdRender render)
		{
			if (m_DrawAfterDelegate != null) m_DrawAfterDelegate(render);
		}

		public void DrawAfterEntity(vdRender render, vdFigure figure)
		{
			if (m_DrawAfterEntityDelegate != null) m_DrawAfterEntityDelegate(render, figure);
		}

		public void MouseUp(short button, short shift, double x, double y)
		{
			if (m_MouseUpDelegate != null) m_MouseUpDelegate(button, shift, x, y);
		}

		public void MouseMove(short button, short shift, double x, double y)
		{
			if (m_MouseMoveDelegate != null) m_MouseMoveDelegate(button, shift, x, y);
		}

		/// <summary>
		/// Receives both render and figure plus a ref cancel; DrawAfterEntity above takes the same
		/// pair without cancel.
		/// </summary>
		public void EntityDraw(vdRender render, vdFigure figure, ref short cancel)
		{
			if (m_EntityDrawDelegate != null) m_EntityDrawDelegate(render, figure, ref cancel);
		}

		public void Draw(vdRender render, ref short cancel)
		{
			if (m_DrawDelegate != null) m_DrawDelegate(render, ref cancel);
		}

		public void MouseDown(short button, short shift, double x, double y)
		{
			if (m_MouseDownDelegate != null) m_MouseDownDelegate(button, shift, x, y);
		}

		/// <summary>
		/// Carries only two coordinates, with no button, shift state or cancel.
		/// </summary>
		public void LeftMouseButtonDown(double x, double y)
		{
			if (m_LeftMouseButtonDownDelegate != null) m_LeftMouseButtonDownDelegate(x, y);
		}

		/// <summary>
		/// Same two-coordinate shape as LeftMouseButtonDown; both return nothing to the caller.
		/// </summary>
		public void CoordMouseMove(double x, double y)
		{
			if (m_CoordMouseMoveDelegate != null) m_CoordMouseMoveDelegate(x, y);
		}
	}
}
