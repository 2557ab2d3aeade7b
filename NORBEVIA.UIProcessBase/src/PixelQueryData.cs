/*
 * Declares the CAD command event delegate and enums naming display adapters, control kinds,
 * drawing kinds and UI update notices; every enum here is numbered from zero in declared order.
 */
namespace NORBEVIA.UIProcess.Base
{
    public delegate void CadCmdEventHandler(object sender, CadCmdEventArgs e);

    /// 3D 가시화 어댑터
    public enum DISPLAYTYPE
    {
        _PREFLOOR,
        _PREAXIS_,
        _PRETABLE,
        _PREMODEL,
        /// <summary>
        /// _NONE____ is 4, so a default DISPLAYTYPE value is _PREFLOOR, not _NONE____.
        /// </summary>
        _NONE____,
        _CADDRAW_,
        _CADTABLE,
        PRINTPREV,
        _PREAXISS, // 3D 전이다.
        _PREBOM__
    };

    /// <summary>
    /// The zero default is _PRE_CONTROL; _NONE is 2.
    /// </summary>
    public enum CONTROLTYPE { _PRE_CONTROL, _CAD_CONTROL, _NONE };

    public enum DWGTYPE
    {
        /// <summary>
        /// _NULL is 8, so an unset DWGTYPE reads as _PLAN.
        /// </summary>
        _PLAN, _SECTION, _LIST, _WALLREBARPLAN, _GENERAL, _VDF, _DWG, _COLLONGSECT, _NULL, _SLABREBAR
    };

    /// <summary> 도면 생성시 공통 옵션</summary>
    public enum D_UIUPDATE
    {
        _DEFAULT,
        _BUFFER_BEFORE,
        _BUFFER_AFTER,
        _UNIT,
        _DBDATA_ADD,
        _DBDATA_DEL,
        _CREATEDIALOG,
        _REMOVEDUIALL,
        _MODIFYREBAR,
        _MODIFY_UISTYLE,
        _CHANGEACTIVATEVIEW,
        _UPDATEVIEW_MEMBERTEXT,
        _UPDATEVIEW_AXISSYMBOL,
        _UPDATEVIEW_MEMBERSBYNODE,
        _CHANGE_LANGUAGE,
        _CHANGE_SHOWSLABCONDITION,

        // Notifications the views, panels and dialogs send or handle that have no counterpart
        // above.
        DRAGDROPCADVIEW,
        /// <summary>
        /// Numbering runs on from the block above, so DRAGDROPCADVIEW is 16 and NEW_PROJECT 17;
        /// inserting a member earlier shifts every later value.
        /// </summary>
        NEW_PROJECT,
        NEW_MDBASE,
        ModelFileOpen,
        RESET_FOR_LOAD_DATABASE,
        SWITCH_VIEW_TO_MODELING,
        SELECT_ACTIVE_VIEW_CHANGE,
        VIEW_ACTIVATE,
        VIEW_COLOR_CHANGE_PRE,
        CURRENT_FLOOR_CHANGED,
        AXIS_VECTOR_MODIFIED,
        AXIS_VECTOR_VIEW_MODIFIED_UI,
        OBJECT_HATCH,
        A_APPLY_START,
        UU_REDRAW,
        UU_CHANGE_BKCOLOR,
        UU_DESTROY_VIEW,
        UU_EDIT_FLOORMEMBERS,
        NOTIFYFORUSERINTERFACE,
        SHUTDOWN,
        USER,
        RECEIVE_COMMAND,
        D_UIUPDATE_REBAR_ARRANGEMENT,
        D_UIUPDATE_CREATE_WINDOW,
        D_UIUPDATE_CREATE_NEW_DOC,
        D_UIUPDATE_START_COMMAND,
        D_UIUPDATE_END_COMMAND,
        D_UIUPDATE_PRESELECT_COMMAND,
        D_UIUPDATE_PRESELECT_OPTION,
        D_UIUPDATE_SELECT_OPTION,
        D_UIUPDATE_SET_VIEWDLG,
        D_UIUPDATE_SELECT_PROP_EXIST_ENTITY,
        D_UIUPDATE_CLOSE_LEADLINE,
        D_UIUPDATE_DUMP_RESULT
    }
}
