/*
 * Defines plain holder classes, each named in its summary for one event, that carry that event's
 * arguments as public fields. Every constructor only copies its parameters into the matching
 * fields. It does no checking, conversion or defaulting, so a null string or object passed in is
 * stored as null. The classes have no other methods and share no state, so each instance stands
 * alone. Because the fields are public and writable, any code holding an instance can read or
 * overwrite a value after construction. A few fields are not constructor parameters and keep their
 * type defaults until something assigns them.
 */
namespace AxVDrawLib5
{
	
	/// <summary>
	/// Event information for _DVdrawEvents_DrawOsnapEvent.
	/// </summary>
	public class _DVdrawEvents_DrawOsnapEvent
	{
		public VDrawI5.vdRender render;
		public VDrawI5.VdConstOsnap osnapType;
		/// <summary>
		/// Cancel is a 16-bit integer rather than a bool. The class gives no meaning to particular
		/// values. Since the field is public, code holding the instance can change it after
		/// construction.
		/// </summary>
		public System.Int16 cancel;
		public _DVdrawEvents_DrawOsnapEvent(VDrawI5.vdRender render, VDrawI5.VdConstOsnap osnapType, System.Int16 cancel)
		{
			this.render = render;
			this.osnapType = osnapType;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_NeedHelpEvent.
	/// </summary>
	public class _DVdrawEvents_NeedHelpEvent
	{
		/// <summary>
		/// Both identifiers are plain 32-bit integers that nothing here checks against a range, so
		/// zero or negative values are stored as given.
		/// </summary>
		public System.Int32 dialogId;
		public System.Int32 childControlId;
		public _DVdrawEvents_NeedHelpEvent(System.Int32 dialogId, System.Int32 childControlId)
		{
			this.dialogId = dialogId;
			this.childControlId = childControlId;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_CommandIdEvent.
	/// </summary>
	public class _DVdrawEvents_CommandIdEvent
	{
		/// <summary>
		/// This single-field holder keeps cmdid exactly as passed, with no lookup or validation.
		/// </summary>
		public System.Int32 cmdid;
		public _DVdrawEvents_CommandIdEvent(System.Int32 cmdid)
		{
			this.cmdid = cmdid;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_GetPasswordEvent.
	/// </summary>
	public class _DVdrawEvents_GetPasswordEvent
	{
		/// <summary>
		/// drawingName and password are stored as the string references passed in, so an empty or
		/// null string is kept unchanged.
		/// </summary>
		public System.String drawingName;
		public System.String password;
		public System.Int16 cancel;
		public _DVdrawEvents_GetPasswordEvent(System.String drawingName, System.String password, System.Int16 cancel)
		{
			this.drawingName = drawingName;
			this.password = password;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_GetSaveFileFilterFormatEvent.
	/// </summary>
	public class _DVdrawEvents_GetSaveFileFilterFormatEvent
	{
		/// <summary>
		/// Carries one filter-format string as received; the class does not parse or split it.
		/// </summary>
		public System.String fileFilterFormats;
		public _DVdrawEvents_GetSaveFileFilterFormatEvent(System.String fileFilterFormats)
		{
			this.fileFilterFormats = fileFilterFormats;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_IsValidOpenFormatEvent.
	/// </summary>
	public class _DVdrawEvents_IsValidOpenFormatEvent
	{
		/// <summary>
		/// bvalid holds whatever the constructor receives, and the class never derives it from
		/// fileExtension, so the two values are independent.
		/// </summary>
		public System.String fileExtension;
		public System.Boolean bvalid;
		public _DVdrawEvents_IsValidOpenFormatEvent(System.String fileExtension, System.Boolean bvalid)
		{
			this.fileExtension = fileExtension;
			this.bvalid = bvalid;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_GetOpenFileFilterFormatEvent.
	/// </summary>
	public class _DVdrawEvents_GetOpenFileFilterFormatEvent
	{
		/// <summary>
		/// Has the same shape as the save-filter class above: one string, stored unchanged.
		/// </summary>
		public System.String fileFilterFormats;
		public _DVdrawEvents_GetOpenFileFilterFormatEvent(System.String fileFilterFormats)
		{
			this.fileFilterFormats = fileFilterFormats;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_NeedFileConvertEvent.
	/// </summary>
	public class _DVdrawEvents_NeedFileConvertEvent
	{
		public System.String fileToOpen;
		public System.String tempFileName;
		public VDrawI5.VdConstFileVer cadVer;
		/// <summary>
		/// success is copied from the argument; nothing here derives it from the file names or the
		/// version.
		/// </summary>
		public System.Boolean success;
		/// <summary>
		/// isOpen and documentObject are not constructor parameters, so a new instance has isOpen
		/// false and documentObject null until some code assigns them.
		/// </summary>
		public System.Boolean isOpen;
		public VDrawI5.vdDocument documentObject;
		public _DVdrawEvents_NeedFileConvertEvent(System.String fileToOpen, System.String tempFileName, VDrawI5.VdConstFileVer cadVer, System.Boolean success)
		{
			this.fileToOpen = fileToOpen;
			this.tempFileName = tempFileName;
			this.cadVer = cadVer;
			this.success = success;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_DrawOverAllEvent.
	/// </summary>
	public class _DVdrawEvents_DrawOverAllEvent
	{
		/// <summary>
		/// The same render-plus-cancel pair appears in the DrawBackground and Draw classes further
		/// down, and the three stay separate types with identical fields.
		/// </summary>
		public VDrawI5.vdRender render;
		public System.Int16 cancel;
		public _DVdrawEvents_DrawOverAllEvent(VDrawI5.vdRender render, System.Int16 cancel)
		{
			this.render = render;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_GetGripPointsEvent.
	/// </summary>
	public class _DVdrawEvents_GetGripPointsEvent
	{
		/// <summary>
		/// The entity and the grips list are stored as passed, and the class neither reads nor
		/// fills the list.
		/// </summary>
		public VDrawI5.vdFigure vdEntityObject;
		public VDrawI5.vdxyzlist grips;
		public System.Int16 cancel;
		public _DVdrawEvents_GetGripPointsEvent(VDrawI5.vdFigure vdEntityObject, VDrawI5.vdxyzlist grips, System.Int16 cancel)
		{
			this.vdEntityObject = vdEntityObject;
			this.grips = grips;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_DrawGripsExEvent.
	/// </summary>
	public class _DVdrawEvents_DrawGripsExEvent
	{
		public VDrawI5.vdFigure vdEntityObject;
		public VDrawI5.vdRender render;
		public System.Int16 cancel;
		public _DVdrawEvents_DrawGripsExEvent(VDrawI5.vdFigure vdEntityObject, VDrawI5.vdRender render, System.Int16 cancel)
		{
			this.vdEntityObject = vdEntityObject;
			this.render = render;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_MoveGripPointsAtExEvent.
	/// </summary>
	public class _DVdrawEvents_MoveGripPointsAtExEvent
	{
		public VDrawI5.vdFigure vdEntityObject;
		/// <summary>
		/// indexes is typed as Object, so any value, including an array or null, is stored without
		/// a type check, and readers must cast it themselves.
		/// </summary>
		public System.Object indexes;
		/// <summary>
		/// The three offsets are stored as separate doubles with no normalization. For example,
		/// arguments 1.5, 0 and -2 leave dx = 1.5, dy = 0 and dz = -2.
		/// </summary>
		public System.Double dx;
		public System.Double dy;
		public System.Double dz;
		public System.Int16 cancel;
		public _DVdrawEvents_MoveGripPointsAtExEvent(VDrawI5.vdFigure vdEntityObject, System.Object indexes, System.Double dx, System.Double dy, System.Double dz, System.Int16 cancel)
		{
			this.vdEntityObject = vdEntityObject;
			this.indexes = indexes;
			this.dx = dx;
			this.dy = dy;
			this.dz = dz;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_VDDragLeaveExEvent.
	/// </summary>
	public class _DVdrawEvents_VDDragLeaveExEvent
	{
		/// <summary>
		/// Drag-leave carries only the data object, unlike the drop, over and enter classes, which
		/// also carry a position, a drop effect and a cancel value.
		/// </summary>
		public VDrawI5.vdDataObject dataObject;
		public _DVdrawEvents_VDDragLeaveExEvent(VDrawI5.vdDataObject dataObject)
		{
			this.dataObject = dataObject;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_VDDragDropExEvent.
	/// </summary>
	public class _DVdrawEvents_VDDragDropExEvent
	{
		public VDrawI5.vdDataObject dataObject;
		public System.Double xpos;
		public System.Double ypos;
		/// <summary>
		/// The third coordinate is spelled zPos while the other two are xpos and ypos, so code that
		/// sets these fields by name has to match that spelling.
		/// </summary>
		public System.Double zPos;
		/// <summary>
		/// An enum field accepts any value of its underlying type by cast, so a dropEffect that
		/// matches no named member is stored just like a named one.
		/// </summary>
		public VDrawI5.VdDropEffect dropEffect;
		public System.Int16 cancel;
		public _DVdrawEvents_VDDragDropExEvent(VDrawI5.vdDataObject dataObject, System.Double xpos, System.Double ypos, System.Double zPos, VDrawI5.VdDropEffect dropEffect, System.Int16 cancel)
		{
			this.dataObject = dataObject;
			this.xpos = xpos;
			this.ypos = ypos;
			this.zPos = zPos;
			this.dropEffect = dropEffect;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_VDDragOverExEvent.
	/// </summary>
	public class _DVdrawEvents_VDDragOverExEvent
	{
		/// <summary>
		/// Field layout and constructor parameter order match the drag-drop class above exactly, so
		/// both can be filled from the same argument list.
		/// </summary>
		public VDrawI5.vdDataObject dataObject;
		public System.Double xpos;
		public System.Double ypos;
		public System.Double zPos;
		public VDrawI5.VdDropEffect dropEffect;
		public System.Int16 cancel;
		public _DVdrawEvents_VDDragOverExEvent(VDrawI5.vdDataObject dataObject, System.Double xpos, System.Double ypos, System.Double zPos, VDrawI5.VdDropEffect dropEffect, System.Int16 cancel)
		{
			this.dataObject = dataObject;
			this.xpos = xpos;
			this.ypos = ypos;
			this.zPos = zPos;
			this.dropEffect = dropEffect;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_VDDragEnterExEvent.
	/// </summary>
	public class _DVdrawEvents_VDDragEnterExEvent
	{
		/// <summary>
		/// This is the third class with this identical layout; only the type name tells the enter,
		/// over and drop cases apart.
		/// </summary>
		public VDrawI5.vdDataObject dataObject;
		public System.Double xpos;
		public System.Double ypos;
		public System.Double zPos;
		public VDrawI5.VdDropEffect dropEffect;
		public System.Int16 cancel;
		public _DVdrawEvents_VDDragEnterExEvent(VDrawI5.vdDataObject dataObject, System.Double xpos, System.Double ypos, System.Double zPos, VDrawI5.VdDropEffect dropEffect, System.Int16 cancel)
		{
			this.dataObject = dataObject;
			this.xpos = xpos;
			this.ypos = ypos;
			this.zPos = zPos;
			this.dropEffect = dropEffect;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_TimerEvent.
	/// </summary>
	public class _DVdrawEvents_TimerEvent
	{
		/// <summary>
		/// timerid is an Int32 while cancel is an Int16, and the constructor keeps each at its own
		/// width with no conversion between them.
		/// </summary>
		public System.Int32 timerid;
		public System.Int16 cancel;
		public _DVdrawEvents_TimerEvent(System.Int32 timerid, System.Int16 cancel)
		{
			this.timerid = timerid;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_CommandActionDrawEvent.
	/// </summary>
	public class _DVdrawEvents_CommandActionDrawEvent
	{
		/// <summary>
		/// The reference point and the current point sit in separate fields, and the class does not
		/// compare or combine them.
		/// </summary>
		public VDrawI5.vdRender render;
		public VDrawI5.VdConstCmdActions action;
		public VDrawI5.vdxyz referencePoint;
		public VDrawI5.vdxyz currentPoint;
		public System.Int16 cancel;
		public _DVdrawEvents_CommandActionDrawEvent(VDrawI5.vdRender render, VDrawI5.VdConstCmdActions action, VDrawI5.vdxyz referencePoint, VDrawI5.vdxyz currentPoint, System.Int16 cancel)
		{
			this.render = render;
			this.action = action;
			this.referencePoint = referencePoint;
			this.currentPoint = currentPoint;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_FilterPointEvent.
	/// </summary>
	public class _DVdrawEvents_FilterPointEvent
	{
		/// <summary>
		/// The coordinates are stored as given, and with no cancel field the class carries only the
		/// point.
		/// </summary>
		public System.Double x;
		public System.Double y;
		public System.Double z;
		public _DVdrawEvents_FilterPointEvent(System.Double x, System.Double y, System.Double z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_AfterAddEntityEvent.
	/// </summary>
	public class _DVdrawEvents_AfterAddEntityEvent
	{
		/// <summary>
		/// Unlike the AddEntity class further down, this class has no cancel field, only the
		/// entity.
		/// </summary>
		public VDrawI5.vdPrimary entity;
		public _DVdrawEvents_AfterAddEntityEvent(VDrawI5.vdPrimary entity)
		{
			this.entity = entity;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_ProgressBarPercentEvent.
	/// </summary>
	public class _DVdrawEvents_ProgressBarPercentEvent
	{
		/// <summary>
		/// percent is a 16-bit integer that the class does not clamp, so values below 0 or above
		/// 100 are kept as passed.
		/// </summary>
		public System.Int16 percent;
		public System.Int16 cancel;
		public _DVdrawEvents_ProgressBarPercentEvent(System.Int16 percent, System.Int16 cancel)
		{
			this.percent = percent;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_UpdateDlgDataEvent.
	/// </summary>
	public class _DVdrawEvents_UpdateDlgDataEvent
	{
		/// <summary>
		/// The class holds both a numeric value and a text string for one dialog item. The
		/// constructor sets both, and nothing here decides which one applies.
		/// </summary>
		public System.Int32 dlgItemID;
		public System.Int16 saveAndValidateFlag;
		public System.Double value;
		public System.String textString;
		public System.Int16 cancel;
		public _DVdrawEvents_UpdateDlgDataEvent(System.Int32 dlgItemID, System.Int16 saveAndValidateFlag, System.Double value, System.String textString, System.Int16 cancel)
		{
			this.dlgItemID = dlgItemID;
			this.saveAndValidateFlag = saveAndValidateFlag;
			this.value = value;
			this.textString = textString;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobLoopEvent.
	/// </summary>
	public class _DVdrawEvents_JobLoopEvent
	{
		/// <summary>
		/// Most job classes below use this 32-bit jobID, which each constructor copies unchanged.
		/// </summary>
		public System.Int32 jobID;
		public System.Int16 cancel;
		public _DVdrawEvents_JobLoopEvent(System.Int32 jobID, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobKeyPressEvent.
	/// </summary>
	public class _DVdrawEvents_JobKeyPressEvent
	{
		public System.Int32 jobID;
		public System.Int16 keyAscii;
		public System.Int16 cancel;
		public _DVdrawEvents_JobKeyPressEvent(System.Int32 jobID, System.Int16 keyAscii, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.keyAscii = keyAscii;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobKeyDownEvent.
	/// </summary>
	public class _DVdrawEvents_JobKeyDownEvent
	{
		public System.Int32 jobID;
		/// <summary>
		/// keyCode and shift are separate Int16 values that the class does not combine.
		/// </summary>
		public System.Int16 keyCode;
		public System.Int16 shift;
		public System.Int16 cancel;
		public _DVdrawEvents_JobKeyDownEvent(System.Int32 jobID, System.Int16 keyCode, System.Int16 shift, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.keyCode = keyCode;
			this.shift = shift;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobMouseDownEvent.
	/// </summary>
	public class _DVdrawEvents_JobMouseDownEvent
	{
		public System.Int32 jobID;
		/// <summary>
		/// button and shift are Int16 while x and y are doubles, so positions can hold fractional
		/// values.
		/// </summary>
		public System.Int16 button;
		public System.Int16 shift;
		public System.Double x;
		public System.Double y;
		public System.Int16 cancel;
		public _DVdrawEvents_JobMouseDownEvent(System.Int32 jobID, System.Int16 button, System.Int16 shift, System.Double x, System.Double y, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_KeyUpEvent.
	/// </summary>
	public class _DVdrawEvents_KeyUpEvent
	{
		/// <summary>
		/// The key-up, key-press and key-down classes have no job id and no cancel field, unlike
		/// the job key classes above.
		/// </summary>
		public System.Int16 keyCode;
		public System.Int16 shift;
		public _DVdrawEvents_KeyUpEvent(System.Int16 keyCode, System.Int16 shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_KeyPressEvent.
	/// </summary>
	public class _DVdrawEvents_KeyPressEvent
	{
		public System.Int16 keyAscii;
		public _DVdrawEvents_KeyPressEvent(System.Int16 keyAscii)
		{
			this.keyAscii = keyAscii;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_KeyDownEvent.
	/// </summary>
	public class _DVdrawEvents_KeyDownEvent
	{
		public System.Int16 keyCode;
		public System.Int16 shift;
		public _DVdrawEvents_KeyDownEvent(System.Int16 keyCode, System.Int16 shift)
		{
			this.keyCode = keyCode;
			this.shift = shift;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_VDDragOverEvent.
	/// </summary>
	public class _DVdrawEvents_VDDragOverEvent
	{
		/// <summary>
		/// format, keystate and effect are Int32 here, whereas the Ex drag classes use a
		/// vdDataObject and a VdDropEffect enum. data is an Object stored without any type check.
		/// </summary>
		public System.Int32 format;
		public System.Object data;
		public System.Int32 keystate;
		public System.Double xpos;
		public System.Double ypos;
		public System.Int32 effect;
		public _DVdrawEvents_VDDragOverEvent(System.Int32 format, System.Object data, System.Int32 keystate, System.Double xpos, System.Double ypos, System.Int32 effect)
		{
			this.format = format;
			this.data = data;
			this.keystate = keystate;
			this.xpos = xpos;
			this.ypos = ypos;
			this.effect = effect;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_VDDragDropEvent.
	/// </summary>
	public class _DVdrawEvents_VDDragDropEvent
	{
		/// <summary>
		/// The constructor puts effect before the positions, while the drag-over class above takes
		/// effect last, so arguments passed by position must follow each class's own order.
		/// </summary>
		public System.Int32 format;
		public System.Object data;
		public System.Int32 effect;
		public System.Double xpos;
		public System.Double ypos;
		public _DVdrawEvents_VDDragDropEvent(System.Int32 format, System.Object data, System.Int32 effect, System.Double xpos, System.Double ypos)
		{
			this.format = format;
			this.data = data;
			this.effect = effect;
			this.xpos = xpos;
			this.ypos = ypos;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_ScrollViewEvent.
	/// </summary>
	public class _DVdrawEvents_ScrollViewEvent
	{
		/// <summary>
		/// The scroll offsets are doubles stored as given; the class applies no limit or rounding.
		/// </summary>
		public System.Double dx;
		public System.Double dy;
		public System.Int16 cancel;
		public _DVdrawEvents_ScrollViewEvent(System.Double dx, System.Double dy, System.Int16 cancel)
		{
			this.dx = dx;
			this.dy = dy;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_EraseEntityEvent.
	/// </summary>
	public class _DVdrawEvents_EraseEntityEvent
	{
		public VDrawI5.vdPrimary entity;
		public System.Int16 cancel;
		public _DVdrawEvents_EraseEntityEvent(VDrawI5.vdPrimary entity, System.Int16 cancel)
		{
			this.entity = entity;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_AddEntityEvent.
	/// </summary>
	public class _DVdrawEvents_AddEntityEvent
	{
		/// <summary>
		/// This has the same entity-plus-cancel layout as the erase class above; only the type name
		/// separates adding from erasing.
		/// </summary>
		public VDrawI5.vdPrimary entity;
		public System.Int16 cancel;
		public _DVdrawEvents_AddEntityEvent(VDrawI5.vdPrimary entity, System.Int16 cancel)
		{
			this.entity = entity;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_OpenURLEvent.
	/// </summary>
	public class _DVdrawEvents_OpenURLEvent
	{
		/// <summary>
		/// uRLname is stored unchanged, and nothing here checks that it is well formed.
		/// </summary>
		public System.String uRLname;
		public System.Int16 cancel;
		public _DVdrawEvents_OpenURLEvent(System.String uRLname, System.Int16 cancel)
		{
			this.uRLname = uRLname;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_NoFileFindEvent.
	/// </summary>
	public class _DVdrawEvents_NoFileFindEvent
	{
		public System.String fileName;
		/// <summary>
		/// retvalue is an Int16 set from the constructor argument, and the class gives no meaning
		/// to its values.
		/// </summary>
		public System.Int16 retvalue;
		public _DVdrawEvents_NoFileFindEvent(System.String fileName, System.Int16 retvalue)
		{
			this.fileName = fileName;
			this.retvalue = retvalue;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_BeforeModifyEvent.
	/// </summary>
	public class _DVdrawEvents_BeforeModifyEvent
	{
		public VDrawI5.vdPrimary figure;
		public System.Int16 modificationType;
		/// <summary>
		/// newValue and exValue are both Object, so values of any type, or null, are stored without
		/// checks. The class keeps both and applies neither.
		/// </summary>
		public System.Object newValue;
		public System.Object exValue;
		public System.Int16 cancel;
		public _DVdrawEvents_BeforeModifyEvent(VDrawI5.vdPrimary figure, System.Int16 modificationType, System.Object newValue, System.Object exValue, System.Int16 cancel)
		{
			this.figure = figure;
			this.modificationType = modificationType;
			this.newValue = newValue;
			this.exValue = exValue;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_AfterModifyEvent.
	/// </summary>
	public class _DVdrawEvents_AfterModifyEvent
	{
		public VDrawI5.vdPrimary figure;
		/// <summary>
		/// The after-modify class keeps the figure and the modification type but has neither value
		/// field nor cancel.
		/// </summary>
		public System.Int16 modificationType;
		public _DVdrawEvents_AfterModifyEvent(VDrawI5.vdPrimary figure, System.Int16 modificationType)
		{
			this.figure = figure;
			this.modificationType = modificationType;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_FilterFigureEvent.
	/// </summary>
	public class _DVdrawEvents_FilterFigureEvent
	{
		/// <summary>
		/// Here jobID is an Int16, narrower than the Int32 jobID of the other job classes. An Int32
		/// id must be converted explicitly, and a value outside -32768 to 32767 does not fit.
		/// </summary>
		public System.Int16 jobID;
		public VDrawI5.vdFigure figure;
		public System.Int16 cancel;
		public _DVdrawEvents_FilterFigureEvent(System.Int16 jobID, VDrawI5.vdFigure figure, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.figure = figure;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_MouseWheelEvent.
	/// </summary>
	public class _DVdrawEvents_MouseWheelEvent
	{
		public System.Int16 flags;
		/// <summary>
		/// delta is an Int16 stored as passed, so its sign and size come entirely from the caller.
		/// </summary>
		public System.Int16 delta;
		public System.Double xpos;
		public System.Double ypos;
		public System.Int16 cancel;
		public _DVdrawEvents_MouseWheelEvent(System.Int16 flags, System.Int16 delta, System.Double xpos, System.Double ypos, System.Int16 cancel)
		{
			this.flags = flags;
			this.delta = delta;
			this.xpos = xpos;
			this.ypos = ypos;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_ChangeCoordEvent.
	/// </summary>
	public class _DVdrawEvents_ChangeCoordEvent
	{
		/// <summary>
		/// stype, the three coordinates and newString are set together, and the class does not
		/// build newString from the coordinates.
		/// </summary>
		public System.Int16 stype;
		public System.Double x;
		public System.Double y;
		public System.Double z;
		public System.String newString;
		public _DVdrawEvents_ChangeCoordEvent(System.Int16 stype, System.Double x, System.Double y, System.Double z, System.String newString)
		{
			this.stype = stype;
			this.x = x;
			this.y = y;
			this.z = z;
			this.newString = newString;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_SizeWindowEvent.
	/// </summary>
	public class _DVdrawEvents_SizeWindowEvent
	{
		/// <summary>
		/// cx and cy are Int16, so a size above 32767 cannot be held in these fields.
		/// </summary>
		public System.Int16 cx;
		public System.Int16 cy;
		public System.Int16 cancel;
		public _DVdrawEvents_SizeWindowEvent(System.Int16 cx, System.Int16 cy, System.Int16 cancel)
		{
			this.cx = cx;
			this.cy = cy;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_DrawBackgroundEvent.
	/// </summary>
	public class _DVdrawEvents_DrawBackgroundEvent
	{
		public VDrawI5.vdRender render;
		public System.Int16 cancel;
		public _DVdrawEvents_DrawBackgroundEvent(VDrawI5.vdRender render, System.Int16 cancel)
		{
			this.render = render;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_DefaultDimTxtEvent.
	/// </summary>
	public class _DVdrawEvents_DefaultDimTxtEvent
	{
		/// <summary>
		/// length is a double and dimText a string. The class does not format length into text, so
		/// the two stay independent.
		/// </summary>
		public System.Double length;
		public System.String dimText;
		public _DVdrawEvents_DefaultDimTxtEvent(System.Double length, System.String dimText)
		{
			this.length = length;
			this.dimText = dimText;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobPromptEvent.
	/// </summary>
	public class _DVdrawEvents_JobPromptEvent
	{
		/// <summary>
		/// The prompt, error, end and start classes share this jobID, statusCode, extraParam and
		/// cancel layout. The prompt class adds one field.
		/// </summary>
		public System.Int32 jobID;
		public System.Int32 statusCode;
		public System.Object extraParam;
		public System.Int16 cancel;
		/// <summary>
		/// The prompt text the handlers read (added for this build); the control that raises the
		/// event sets it, the COM callback carries none.
		/// </summary>
		public System.String promptText;
		/// <summary>
		/// The constructor takes four arguments and leaves promptText null, so any text must be
		/// assigned to the field after the instance is built.
		/// </summary>
		public _DVdrawEvents_JobPromptEvent(System.Int32 jobID, System.Int32 statusCode, System.Object extraParam, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.statusCode = statusCode;
			this.extraParam = extraParam;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobErrorEvent.
	/// </summary>
	public class _DVdrawEvents_JobErrorEvent
	{
		/// <summary>
		/// This has the same four fields and constructor order as the prompt class above, without
		/// promptText.
		/// </summary>
		public System.Int32 jobID;
		public System.Int32 statusCode;
		public System.Object extraParam;
		public System.Int16 cancel;
		public _DVdrawEvents_JobErrorEvent(System.Int32 jobID, System.Int32 statusCode, System.Object extraParam, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.statusCode = statusCode;
			this.extraParam = extraParam;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobEndEvent.
	/// </summary>
	public class _DVdrawEvents_JobEndEvent
	{
		public System.Int32 jobID;
		public System.Int32 statusCode;
		public System.Object extraParam;
		public System.Int16 cancel;
		public _DVdrawEvents_JobEndEvent(System.Int32 jobID, System.Int32 statusCode, System.Object extraParam, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.statusCode = statusCode;
			this.extraParam = extraParam;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_JobStartEvent.
	/// </summary>
	public class _DVdrawEvents_JobStartEvent
	{
		public System.Int32 jobID;
		public System.Int32 statusCode;
		public System.Object extraParam;
		public System.Int16 cancel;
		public _DVdrawEvents_JobStartEvent(System.Int32 jobID, System.Int32 statusCode, System.Object extraParam, System.Int16 cancel)
		{
			this.jobID = jobID;
			this.statusCode = statusCode;
			this.extraParam = extraParam;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_DrawAfterEvent.
	/// </summary>
	public class _DVdrawEvents_DrawAfterEvent
	{
		/// <summary>
		/// The render object is the only field, with no cancel value.
		/// </summary>
		public VDrawI5.vdRender render;
		public _DVdrawEvents_DrawAfterEvent(VDrawI5.vdRender render)
		{
			this.render = render;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_DrawAfterEntityEvent.
	/// </summary>
	public class _DVdrawEvents_DrawAfterEntityEvent
	{
		/// <summary>
		/// The class holds the render object and the entity but no cancel field, unlike the
		/// EntityDraw class below, which adds one.
		/// </summary>
		public VDrawI5.vdRender render;
		public VDrawI5.vdFigure vdEntityObject;
		public _DVdrawEvents_DrawAfterEntityEvent(VDrawI5.vdRender render, VDrawI5.vdFigure vdEntityObject)
		{
			this.render = render;
			this.vdEntityObject = vdEntityObject;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_MouseUpEvent.
	/// </summary>
	public class _DVdrawEvents_MouseUpEvent
	{
		/// <summary>
		/// The mouse-up, mouse-move and mouse-down classes share this layout of Int16 button and
		/// shift plus double x and y, with no cancel field.
		/// </summary>
		public System.Int16 button;
		public System.Int16 shift;
		public System.Double x;
		public System.Double y;
		public _DVdrawEvents_MouseUpEvent(System.Int16 button, System.Int16 shift, System.Double x, System.Double y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_MouseMoveEvent.
	/// </summary>
	public class _DVdrawEvents_MouseMoveEvent
	{
		public System.Int16 button;
		public System.Int16 shift;
		public System.Double x;
		public System.Double y;
		public _DVdrawEvents_MouseMoveEvent(System.Int16 button, System.Int16 shift, System.Double x, System.Double y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_EntityDrawEvent.
	/// </summary>
	public class _DVdrawEvents_EntityDrawEvent
	{
		/// <summary>
		/// This has the render and entity pair of the DrawAfterEntity class above, plus a cancel
		/// value.
		/// </summary>
		public VDrawI5.vdRender render;
		public VDrawI5.vdFigure vdEntityObject;
		public System.Int16 cancel;
		public _DVdrawEvents_EntityDrawEvent(VDrawI5.vdRender render, VDrawI5.vdFigure vdEntityObject, System.Int16 cancel)
		{
			this.render = render;
			this.vdEntityObject = vdEntityObject;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_DrawEvent.
	/// </summary>
	public class _DVdrawEvents_DrawEvent
	{
		public VDrawI5.vdRender render;
		public System.Int16 cancel;
		public _DVdrawEvents_DrawEvent(VDrawI5.vdRender render, System.Int16 cancel)
		{
			this.render = render;
			this.cancel = cancel;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_MouseDownEvent.
	/// </summary>
	public class _DVdrawEvents_MouseDownEvent
	{
		public System.Int16 button;
		public System.Int16 shift;
		public System.Double x;
		public System.Double y;
		public _DVdrawEvents_MouseDownEvent(System.Int16 button, System.Int16 shift, System.Double x, System.Double y)
		{
			this.button = button;
			this.shift = shift;
			this.x = x;
			this.y = y;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_LeftMouseButtonDownEvent.
	/// </summary>
	public class _DVdrawEvents_LeftMouseButtonDownEvent
	{
		/// <summary>
		/// The left-button-down and coordinate-move classes carry only a pair of double positions,
		/// with no button, shift or cancel field.
		/// </summary>
		public System.Double xpos;
		public System.Double ypos;
		public _DVdrawEvents_LeftMouseButtonDownEvent(System.Double xpos, System.Double ypos)
		{
			this.xpos = xpos;
			this.ypos = ypos;
		}
	}

	/// <summary>
	/// Event information for _DVdrawEvents_CoordMouseMoveEvent.
	/// </summary>
	public class _DVdrawEvents_CoordMouseMoveEvent
	{
		public System.Double xpos;
		public System.Double ypos;
		public _DVdrawEvents_CoordMouseMoveEvent(System.Double xpos, System.Double ypos)
		{
			this.xpos = xpos;
			this.ypos = ypos;
		}
	}
}
