/// 3차원 공간의 화면 카메라 뷰 조정 Option
internal enum eCameraMode
{
	/// <summary>
	/// Numbering starts at 1, so the zero default of an eCameraMode variable matches no named mode;
	/// later members count up by one.
	/// </summary>
	eMove = 1,
	eRotate,
	eZoom,
	eZoomWindow,
	eSelect,
	eWindowSelect
}

/// 3차원 공간의 객체 생성/수정/삭제 등의 Command
internal enum eObjectManagement
{
	/// <summary>
	/// Values run from 1 in declared order across all the groups, so inserting a member renumbers
	/// every command after it.
	/// </summary>
	cmdAddBeam = 1,
	cmdAddPolyBeam,
	cmdAddDiffSectPolyBeam,
	cmdAddWall,
	cmdAddOpeningWall,
	cmdAddSphere,
	cmdAddSlab,
    cmdAddReBar,
	cmdSetShrinkAxis,
	cmdSetFaceColor,
	cmdSetEdgeColor,
	cmdSetOpacity,

	cmdAddNode,
    cmdAddPoint3D,
    cmdAddLineStraight,
    cmdAddLineArc,
    cmdAddLineCircle,
    cmdAddText,
    cmdAddRectangle,
    cmdAddGuideLine,

    cmdCreatePlaneGroup,
    cmdAddLineStraightToPlaneGroup,
    cmdAddLineArcToPlaneGroup,
    cmdAddLineCircleToPlaneGroup,
    cmdAddTextToPlaneGroup,
    cmdAddRectangleToPlaneGroup,

	cmdModifyNode,
    cmdModifyPoint,
	cmdModifyAllNode,
    cmdModifyLine,
    cmdModifyPlaneGroupLine,

    cmdSetElemHide,
    cmdSetNodeHide,
    cmdSetPointHide,
    cmdSetTextHide,
    cmdSetLineHide,
    cmdSetPlaneGroupHide,
    cmdSetReBarHide,
    cmdSetGuideLineHide,
    cmdSetTextCodeHide,
    cmdSetLineCodeHide,
    cmdSetPlaneGroupCodeHide,

	cmdRemoveAll,
	cmdRemoveElement,
	cmdRemovePoint,
    cmdRemoveLine,
    cmdRemoveText,
    cmdRemoveRectangle,
    cmdRemovePlaneGroup,
    cmdRemoveReBar,
    cmdRemoveGuideLine,

	cmdSetObjectSnapMode,
	cmdSetModelingMode,

    cmdGetModelingPointsInfo,
    cmdSetGuideLineHightLight
}

// 픽셀 위치의 객체를 선택하여 정보 얻기
internal enum ePixelQuery
{
	/// <summary>
	/// Numbered from 1 like the other enums here: qryGetElemInfo is 1 and qryGetGuideLineInfo is
	/// 10.
	/// </summary>
	qryGetElemInfo = 1,
    qryGetNodeInfo,
    qryGetPointInfo,
    qryGetRebarInfo,
	qryGetPixel,
    qryGetElemInfomations,
    qryGetElemInfomationsEx,
    qryGetTextInfo,
    qryGetLineInfo,
    qryGetGuideLineInfo
}

/// 3차원 공간에서의 Viewing 관련 Command
internal enum eViewOperation
{
	/// <summary>
	/// Also numbered from 1; the blank lines group commands visually but do not break the sequence,
	/// so cmdPerspective is 5.
	/// </summary>
	cmdSetDeviceNotReset = 1,
	cmdSetBGColor,
	cmdSetFastDrawing,
	cmdSetCameraMode,

	cmdPerspective,
	cmdCameraView,
	cmdZoomIn,
	cmdZoomOut,
	cmdMouseWheel,
	cmdSetVolumeSize,

	cmdUpdateView,
	cmdUpdateVolume,

	cmdZoomFitting,
	cmdZoomWindow,

	cmdShowFace,
	cmdShowEdge,
	cmdShowNode,
	cmdShowOcclusionNode,

	cmdShrink,
	cmdDrawFrame,
	cmdSetObjectSpace,
	cmdSetScreenSpace,

	cmdSaveView,
	cmdLoadView,
	cmdActiveFont,
	cmdSetLineAttr,
	cmdSetFontSize,
	cmdSetTextColor,
	cmdSetTextAlign,
	cmdGetCameraMode,
	cmdKeyDown,
	cmdKeyUp

}
