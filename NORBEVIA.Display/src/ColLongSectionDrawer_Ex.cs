/*
 * Draws one column long section into a CAD drawing area. Model-space member and rebar geometry is
 * mapped to page coordinates through one shared origin, scale and offset transform, and the class
 * registers the layers, text styles and dimension styles it needs. It then draws columns,
 * connected girders and braces, back cross girders, break lines, main and shear rebar, lead lines,
 * shear-zone dimensions, cross-section symbols and a framed title. The constructor captures the
 * prepared member tables and rebar draw units and derives the scale, offsets, horizontal extent
 * and the spacing SeprateDist. DrawLongSect opens a uniquely named XProp group, sets up layers and
 * styles, draws the members and then each column's rebar details and the title, and finally closes
 * the group and restores the earlier layer. The scale, SeprateDist, the text point options and
 * several style names are static, so every instance shares them and they hold whatever the latest
 * constructor or layer setup wrote.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.MathLib;
using MiviTro.Geometry;
using MiviTro.Professional.vdObjects;
using MiviTro.Professional.vdPrimaries;
using MiviTro.Professional.vdFigures;
using MiviTro.Professional.Constants;
using NORBEVIA.UIProcess.Base;
using NORBEVIA.Resource;

namespace NORBEVIA.Display
{
    /// <summary>
    /// This class takes care of drawing the long section of column.
    /// It can draw xElement only one at a time.
    /// Since it draws within the given rectangle region it can be called repeatedly to draw various .element in a page.
    /// </summary>
    public class ColLongSectionDrawer_Ex
    {
        /// <summary>
        /// The part drawing information.
        /// </summary>
        private PartColLongSectGenerationInfo_Ex _partDrawingInfo;

        /// <summary>
        /// Column members keyed by member key; its keys also drive the per-column rebar loop in
        /// DrawRebarDetails, and a key's position in its enumeration order sets the section-cut
        /// character in DrawColumnCrsSectionSymbol.
        /// </summary>
        private AbsDrawSectHorizontalMemberMap _drColumnTable;
        private AbsDrawSectVerticalMemberMap _drCrossGirderBackTable;
        private AbsDrawSectVerticalMemberMap _drCrossGirderFrontTable;
        private AbsDrawSectHorizontalMemberMap _drConnectedBraceTable;
        private AbsDrawSectHorizontalMemberMap _drConnectedGirderTable;
        /// <summary>
        /// Break-line polylines keyed by member key; a horizontal member with a non-null entry here
        /// gets a break line and, if it is a column, loses its dimension.
        /// </summary>
        private Dictionary<Int32, Point2DList> _drBreakLineTable;

        /// <summary>
        /// Rebar draw units keyed by column key; a column with no entry simply gets no main or
        /// shear rebar drawn, because every rebar method checks ContainsKey first.
        /// </summary>
        private Dictionary<Int32, MainRebarDrawUnit> _mapMainRebarDrawUnit;
        private Dictionary<Int32, ShearRebarDrawUnit> _mapShearRebarDrawUnit;

        // 치수관련
        internal static DrawingScale StructDrawingScale;
        /// <summary>
        /// Page bounds built from the start and end floor elevations; only its origin, insert point
        /// and model-to-origin distances are read afterwards, to seed _arrdDrawingOriginPt and
        /// _addVal.
        /// </summary>
        private DrawingBounds _structDrawingBounds;
        /// <summary>
        /// Static, so a second instance built later replaces the options the first one reads; the
        /// shear dimension offset stored here feeds both SeprateDist and DrawShearRebarDimensions.
        /// </summary>
        internal static DrawTextPointsAndOptions StructDrawTextPointsAndOptions;

        /// <summary>
        /// Contains a reference to m_pDrawingArea that was passed as an argument in the constructor.
        /// </summary>
        private DrawLib.VCadDrawTool _DrawArea;

        /// <summary>
        /// Points to the left-top corner of the drawing page, but in the model coordinate system in milimeter unit.
        /// </summary>
        private double[] _arrdDrawingOriginPt;

        /// <summary>
        /// Blob transform : 스케일
        /// </summary>
        private double[] _scale = new double[2];

        /// <summary>
        /// Blob transform : 원점 이동
        /// </summary>
        private double[] _addVal = new double[2];

        /// <summary>
        /// Ratio of drawing to actual size.
        /// </summary>
        private double[] _lineScale;

        /// <summary>
        /// Perpendicular distance from the base line.
        /// </summary>
        private double _locPerpDistFactor;

        /// <summary>
        /// Unique group name to this instance of ColLongSectionDrawer
        /// </summary>
        private string _sUniqueGroupName;

        /// <summary>
        /// 그리기 전에 사용되었던 Layer
        /// </summary>
        private string _sOldLayerName;

        /// <summary>
        /// for Convenience
        /// </summary>
        internal string LineLayerStyleName_MainRebar;
        internal string LineLayerStyleName_SideBar;
        internal string LineLayerStyleName_Stirrup;
        /// <summary>
        /// This name and the dimension style and text style names below are static and are written
        /// by SetAllLayerForColLongSectDraw, so they only hold valid names after DrawLongSect has
        /// started on some instance.
        /// </summary>
        internal static string LineLayerStyleName_Dim;
        internal static string DimensionStyleName_Dim;
        internal string TextLayerStyleName_Dim;
        internal static string TextStyleName_Dim;
        internal string TextLayerStyleName_Title;
        internal string TextStyleName_Title;
        internal string TextStyleName_Title_Grp;

        /// <summary>
        /// Rightmost and leftmost X over the column, connected girder and brace tables; _maxValueX
        /// is the common vertical line that shear dimensions and cross sections are lined up
        /// against.
        /// </summary>
        private double _maxValueX;
        private double _minValueX;
        /// <summary>
        /// Horizontal step between stacked rebar details and dimension lanes, in model units; see
        /// the constructor for how it is derived.
        /// </summary>
        internal static double SeprateDist;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="DrawArea"></param>
        /// <param name="drPartInfo"></param>
        /// <param name="drColumnTable"></param>
        /// <param name="drConnectedGirderTable"></param>
        /// <param name="drConnectedBraceTable"></param>
        /// <param name="drCrossGirderBackTable"></param>
        public ColLongSectionDrawer_Ex(DrawLib.VCadDrawTool DrawArea, PartColLongSectGenerationInfo_Ex drPartInfo,
                                       DrawingScale structDrawingScale,
            ref AbsDrawSectHorizontalMemberMap drColumnTable,
            ref AbsDrawSectVerticalMemberMap drCrossGirderBackTable,
            ref AbsDrawSectVerticalMemberMap drCrossGirderFrontTable,
            ref AbsDrawSectHorizontalMemberMap drConnectedBraceTable,
            ref AbsDrawSectHorizontalMemberMap drConnectedGirderTable,
            ref Dictionary<Int32, Point2DList> drBreakLineTable,
            ref Dictionary<Int32, MainRebarDrawUnit> mapMainRebarDrawUnit,
            ref Dictionary<Int32, ShearRebarDrawUnit> mapShearRebarDrawUnit)
        {
            // Assignment order matters: _partDrawingInfo must be set before
            // GenerateDrawingBoundsStruct, which reads its floor IDs, and
            // StructDrawTextPointsAndOptions must exist before SeprateDist reads its shear offset.
            _DrawArea = DrawArea;
            _partDrawingInfo = drPartInfo;
            // The bounds are built from the scale argument, not from the static field, because the
            // static is only assigned on the next line.
            _structDrawingBounds = GenerateDrawingBoundsStruct(structDrawingScale);
            StructDrawingScale = structDrawingScale;

            _drColumnTable = drColumnTable;
            _drCrossGirderBackTable = drCrossGirderBackTable;
            _drCrossGirderFrontTable = drCrossGirderFrontTable;
            _drConnectedBraceTable = drConnectedBraceTable;
            _drConnectedGirderTable = drConnectedGirderTable;
            _drBreakLineTable = drBreakLineTable;

            _mapMainRebarDrawUnit = mapMainRebarDrawUnit;
            _mapShearRebarDrawUnit = mapShearRebarDrawUnit;

            // Creating the text options here fixes the shear dimension offset to 20.0, which is
            // added into SeprateDist below.
            StructDrawTextPointsAndOptions = GenerateDrawTextPointsAndOptions();
            // Taking the extremes over three tables lets later dimension and section placement
            // clear every drawn member; GetMinXValue of the rebar units is computed separately
            // where rebar details are placed.
            _maxValueX = Math.Max(Math.Max(drColumnTable.GetMaxXValue(), drConnectedGirderTable.GetMaxXValue()),
                                                                               drConnectedBraceTable.GetMaxXValue());
            _minValueX = Math.Min(Math.Min(drColumnTable.GetMinXValue(), drConnectedGirderTable.GetMinXValue()),
                                                                               drConnectedBraceTable.GetMinXValue());

            _arrdDrawingOriginPt = new double[2] { _structDrawingBounds.m_Origin_X, _structDrawingBounds.m_Origin_Y };

            // Both axes use the same ratio; for example Scale_Detail 50 and Scale_Form 100 give
            // 0.5, so a 1000 mm model length becomes 500 page units before the offset is added in
            // TransCoordX.
            _scale[0] = StructDrawingScale.Scale_Detail / StructDrawingScale.Scale_Form; // X축방향
            _scale[1] = StructDrawingScale.Scale_Detail / StructDrawingScale.Scale_Form; // Y축방향

            // Page offset applied after scaling; the insert point plus the model-to-origin margin
            // pushes the whole drawing away from the page origin by that margin.
            _addVal[0] = _structDrawingBounds.m_InsertPt_X + _structDrawingBounds.m_ModelToOriginDist_X;
            _addVal[1] = _structDrawingBounds.m_InsertPt_Y + _structDrawingBounds.m_ModelToOriginDist_Y;

            bool bForDrawing = true; // Set whether you are drawing on page (1 : 100)

            // bForDrawing is fixed to true, so the line scale is the unit length factor on both
            // axes and the half-size branch is not taken.
            double one = ParaManager.Instance.UnitLengthFactor;
            _lineScale = bForDrawing ? new double[2] { 1.0 * one, 1.0 * one } : new double[2] { 0.5 * one, 0.5 * one };
            // With bForDrawing true, TranslateSize returns 1 divided by the detail/form ratio,
            // e.g. 1 / 0.5 = 2 for the scales above.
            _locPerpDistFactor = TranslateSize(1, StructDrawingScale.Scale_Detail / StructDrawingScale.Scale_Form, bForDrawing);

            // SeprateDist is the inner dimension extension plus spacing plus the shear offset, all
            // divided by Scale_Detail; with LengthC 3, DistanceD 2 and Scale_Detail 50 that is (3
            // + 2 + 20) / 50 = 0.5.
            double detailAndModelScaleFactor = 1 / StructDrawingScale.Scale_Detail;
            SeprateDist = (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * detailAndModelScaleFactor;
            SeprateDist += StructDrawTextPointsAndOptions.m_dShearDimOffsetFromMember * detailAndModelScaleFactor;
        }

        /// <summary>
        /// Use for UniqueGroupName.
        /// </summary>
        public string UniqueGroupName { get { return _sUniqueGroupName; } }

        /// <summary>
        /// Use for m_sOldLayerName.
        /// </summary>
        public string OldLayerName { get { return _sOldLayerName; } }

        /// <summary>
        /// 그림을 그리기에 앞서 그려질 객체들의 XPropName과 일치하는 고유의 Layer를 준비합니다.
        /// </summary>
        public void BeginUniqueXPropInDrawArea()
        {
            // The active layer is saved first so EndCurrentXPropInDrawArea can put it back after
            // all drawing has switched layers.
            _sOldLayerName = _DrawArea.GetActiveLayer();
            _sUniqueGroupName = ParaManager.Instance.DrawStyleInDrop.NextXPropGroupName;
            // The draw tool may rewrite the proposed group name through the ref argument so it
            // does not clash; the resulting name is what DrawTitle later selects to measure the
            // drawing's extent.
            _DrawArea.GetUniqueXPropName(ref _sUniqueGroupName);
            ParaManager.Instance.DrawStyleInDrop.SetCurrentXPropGroupName(_sUniqueGroupName);

            // Clearing before beginning ensures objects drawn from here on are tagged with this
            // group only, until EndXProp_MembKind is called.
            _DrawArea.ClearXProp_MembKind();
            _DrawArea.BeginXProp_MembKind(_sUniqueGroupName);
        }

        /// <summary>
        /// 그림을 그린 후 객체들을 등록할 XProp과 Layer에 대한 작업을 마칩니다.
        /// </summary>
        public void EndCurrentXPropInDrawArea()
        {
            // Must be paired with BeginUniqueXPropInDrawArea; DrawLongSect calls it after the try
            // block so it runs even when drawing threw and the exception was reported.
            _DrawArea.EndXProp_MembKind();
            // The layer that was active before drawing is active again.
            _DrawArea.SetActiveLayer(_sOldLayerName);
        }

        #region 각종 그리기 정보를 설정

        /// <summary>
        /// Builds the page bounds from the elevations of the start and end floors in the part info;
        /// both floors are read from the database by ID.
        /// </summary>
        private DrawingBounds GenerateDrawingBoundsStruct(DrawingScale structDrawingScale)
        {
            DrawingBounds result = new DrawingBounds();
            // These extreme values are placeholders that the floor elevations overwrite
            // immediately below.
            result.dBFLelevation = 100000000000;
            result.dRFLelevation = -100000000000;
            {
                Floor floorBF = null;
                Floor floorRF = null;
                DBManager.Instance.GetFloor(_partDrawingInfo.DrawStartFloorID, ref floorBF);
                DBManager.Instance.GetFloor(_partDrawingInfo.DrawEndFloorID, ref floorRF);

                result.dBFLelevation = floorBF.Elevation;
                result.dRFLelevation = floorRF.Elevation;
            }
            // Elevation difference times 1000; e.g. floors at 0 and 3.5 give 3500.
            double longTotLength = (result.dRFLelevation - result.dBFLelevation) * 1000; // [단위 : 내부 파일 단위 (단위 : mm)]

            // The section offset distance is divided by Scale_Form, so it becomes a page-size
            // margin used for both X and Y.
            double modelToOriginVal = TranslateSizeForCalulateBounds(ParaManager.Instance.AxisSymbleDim.OffDistance_Sect, structDrawingScale.Scale_Form);

            // The coordinate helpers return their argument unchanged, so the upper-left X is 0 and
            // the bottom-right Y is the total length multiplied by 1000 again.
            result.m_UL_X = TranslateCoordinateXForCalulateBounds(0);
            result.m_BR_Y = TranslateCoordinateYForCalulateBounds(longTotLength * 1000);
            result.XOrigin = result.m_UL_X;
            result.YOrigin = result.m_BR_Y;
            result.m_ModelToOriginDist_Y = modelToOriginVal; //위쪽에 이 값만큼 여유공간
            result.m_ModelToOriginDist_X = modelToOriginVal;

            return result;
        }

        /// <summary>
        /// 치수선 단차 지점, 치수보조선 시점 끝점 및... 치수선, 치수보조선 문자를 그리기 방향 등을 지정
        /// </summary>
        private DrawTextPointsAndOptions GenerateDrawTextPointsAndOptions()
        {
            // Fills the dimension and text placement options shared by all drawing in this class;
            // the empty lists and points are placeholders filled elsewhere.
            DrawTextPointsAndOptions result = new DrawTextPointsAndOptions();

            result.m_posDimLine = Pos.BotRight;
            result.m_posDimText = Pos.TopLeft;

            // 전단철근 부재 치수선 offset
            result.m_dShearDimOffsetFromMember

                = 20.0;

            // 주철근 외면 divided Line y좌표
            result.m_dRebarSectOffsetFromDim = 10.0;

            // No extra dimension line offset; the cut-point array holds six distances.
            result.m_dDimLineOffset = 0.0;
            result.m_arrdCutPointDistances = new double[6];
            result.m_listDimLineText = new List<string>();
            result.m_listPointsDimCutLines = new Point2DList();
            result.m_ptMainRebarMark = new Point2D();
            result.m_ptMainRebarLeaderEnd = new Point2D();
            result.m_sMainRebarMarkText = "";

            return result;
        }

        /// <summary>
        /// Divides a real size by the form scale, e.g. 500 with Scale_Form 100 gives 5.
        /// </summary>
        private double TranslateSizeForCalulateBounds(double size, double dScaleForm)
        {
            return size / dScaleForm;
        }

        /// <summary>
        /// Identity mapping, kept as a separate step so bound coordinates pass through one place.
        /// </summary>
        private double TranslateCoordinateXForCalulateBounds(double x)
        {
            return x;
        }

        private double TranslateCoordinateYForCalulateBounds(double y)
        {
            return y;
        }
        #endregion

        #region 각종 객체 그리기

        /// <summary>
        /// Draws Long Section.
        /// </summary>
        public bool DrawLongSect()
        {
            // Returns true only when every drawing step finished without an exception; a failure
            // shows the message and still closes the XProp group.
            bool result = false;
            BeginUniqueXPropInDrawArea();
            try
            {
                // Must run before any drawing, because it fills the layer and style name fields
                // that the rebar, dimension and text methods pass to the draw tool.
                SetAllLayerForColLongSectDraw();

                DrawHorizontalDrawingObjects(_drColumnTable, MemberType.Column);
                DrawHorizontalDrawingObjects(_drConnectedGirderTable, MemberType.ConnectedGirder);
                DrawHorizontalDrawingObjects(_drConnectedBraceTable, MemberType.ConnectedBrace);
                DrawVerticalDrawingObjects(_drCrossGirderBackTable);

                DrawRebarDetails();

                // The title goes last because DrawTitle measures the extent of everything already
                // in the group to place itself underneath.
                DrawTitle(_partDrawingInfo.DrawTitle, UniqueGroupName);

                result = true;
            }
            catch (Exception ex)
            {
                // Any exception inside drawing is shown to the user and swallowed, so the caller
                // only sees a false result.
                MessageBoxEx2.Show(ex.Message);
            }
            EndCurrentXPropInDrawArea();
            return result;
        }

        /// <summary>
        /// Draws every member of one horizontal table, each in its own draw-tool group keyed by
        /// member key, with text, outline, optional dimension and optional break line.
        /// </summary>
        private void DrawHorizontalDrawingObjects(AbsDrawSectHorizontalMemberMap drHzMembMap, MemberType memberType)
        {
            #region 객체의 공통적으로 사용될 속성 정의
            // The identifier text style is rescaled and possibly renamed once per table by
            // SetTextStyleEx, so every member's label uses the page-size height.
            TextStyle textstyleIdentifier = ParaManager.Instance.TextStyle_List[17];
            textstyleIdentifier = SetTextStyleEx(textstyleIdentifier);
            #endregion

            // Only the connected girder table yields keys here; for columns and braces the list is
            // empty and does not affect bDrawDim.
            T_Key_List girderKeyListForDim = GetGirderKeyListForDim(drHzMembMap, memberType);

            #region 각 부재 및 중추선 그리기를 수행
            foreach (int key in drHzMembMap.Keys)
            {
                AbsDrawSectHorizontalMember drHzMemb = drHzMembMap[key];
                var entityMemb = drHzMemb.AbstractEntity;

                TextLayerStyle textlayerstyle;
                LineLayerStyle linelayerstyle;
                // Members whose kind has no configured line and text layer styles are skipped
                // entirely, with no group created.
                if (Utils.GetAxisSecDrawLayerTextStyleByKind(drHzMemb.AbstractEntity.Kind, out linelayerstyle, out textlayerstyle) == false)
                    continue;
                #region 현재 sub-group의 선 & 문자 속성 설정
                // Line
                short[] arrshortLineType = new short[2] { linelayerstyle.LineType_Visable, linelayerstyle.LineType_Invisable };
                #endregion

                #region 객체 그리기
                int memb_key = drHzMemb.MemberKey;
                Utils.GetMemberKind(memb_key);

                // Group begin and end bracket everything drawn for this member, so the member's
                // text, outline and break line stay together.
                _DrawArea.BeginGroup((int)memb_key);
                {
                    // 파단선 여부 판단
                    Point2DList ptListBreakLine;
                    // A break line is drawn only when the table has an entry for this member and
                    // that entry is not null.
                    bool bDrawBreakLine = _drBreakLineTable.TryGetValue(drHzMemb.MemberKey, out ptListBreakLine) && ptListBreakLine != null;

                    // TEXT 그리기
                    SetTextLayer(textlayerstyle);
                    DrawMemberText(drHzMemb, textstyleIdentifier, textlayerstyle);

                    // LINE 그리기
                    SetLineLayer(linelayerstyle);

                    // Dimensions are drawn for a column without a break line, or for a connected
                    // girder chosen by GetGirderKeyListForDim; braces never get one here.
                    bool bDrawDim = ((memberType == MemberType.Column && !bDrawBreakLine)
                                     || (memberType == MemberType.ConnectedGirder
                                          && girderKeyListForDim.Contains(key)));
                    DrawMemberOutline(drHzMemb, arrshortLineType, memberType, bDrawDim);

                    // 파단선 그리기
                    if (bDrawBreakLine)
                    {
                        // Break line is drawn on the line layer set just above.
                        DrawLineBreak(ptListBreakLine);
                    }
                }
                _DrawArea.EndGroup();
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// 보 치수선 단차 지점을 가져옵니다.
        /// </summary>
        private T_Key_List GetGirderKeyListForDim(AbsDrawSectHorizontalMemberMap drHzMembMap, MemberType memberType)
        {
            // Selects which connected girders get a dimension: per floor, the girders in the map
            // whose keys are among that floor's span keys are gathered, and one is chosen from
            // them.
            var result = new T_Key_List();

            if (memberType == MemberType.ConnectedGirder)
            {
                // All floors in the database are checked, not only the floors between the part's
                // start and end.
                T_Floor_Map floorMap = new T_Floor_Map();
                DBManager.Instance.GetFloorAllDatas(ref floorMap);

                foreach (Floor eachFloor in floorMap.Values)
                {
                    T_Key_List girderKeyListUpToCurFloor = new T_Key_List();

                    // Keys keep the map's enumeration order, so with two girders the first and
                    // second are decided by that order.
                    foreach (int drHzMembMapKey in drHzMembMap.Keys)
                    {
                        if (eachFloor.BemSpanKeys.Contains(drHzMembMapKey))
                            girderKeyListUpToCurFloor.Add(drHzMembMapKey);
                    }

                    // With exactly two girders on a floor, the first wins when both its LU and LD
                    // Y values are at least the second's; otherwise the second wins, e.g. LU 10 vs
                    // 12 picks the second.
                    if (girderKeyListUpToCurFloor.Count == 2)
                    {
                        int firstGirderKey = girderKeyListUpToCurFloor[0];
                        int secondGirderKey = girderKeyListUpToCurFloor[1];
                        var firstGirder = drHzMembMap[firstGirderKey];
                        var secondGirder = drHzMembMap[secondGirderKey];

                        // Both corner tests must hold, so a girder that is higher at LU but lower
                        // at LD loses to the other one.
                        if (Constants.EqualGreaterthan(firstGirder.LU.y, secondGirder.LU.y)
                            && Constants.EqualGreaterthan(firstGirder.LD.y, secondGirder.LD.y))
                        {
                            result.Add(firstGirderKey); // 위쪽에 상대적으로 높은 보
                        }
                        else
                        {
                            result.Add(secondGirderKey); // 위쪽에 상대적으로 높은 보
                        }
                    }
                    else if (girderKeyListUpToCurFloor.Count == 1)
                        result.Add(girderKeyListUpToCurFloor[0]);
                    else
                    {
                        // 보의 받침과 부재연결처리에서 발생할 수 있음
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Draws each vertical member with its outline on the line layer and its label on the text
        /// layer, each member in its own group.
        /// </summary>
        private void DrawVerticalDrawingObjects(AbsDrawSectVerticalMemberMap drVcMembMap)
        {
            #region 객체의 공통적으로 사용될 속성 정의
            TextStyle textstyleIdentifier = ParaManager.Instance.TextStyle_List[17];
            #endregion

            #region 각 부재 및 중추선 그리기를 수행
            foreach (var key in drVcMembMap.Keys)
            {
                AbsDrawSectVerticalMember drVcMemb = drVcMembMap[key];
                TextLayerStyle textlayerstyle;
                LineLayerStyle linelayerstyle;

                // As with horizontal members, kinds without configured layer styles are skipped.
                if (Utils.GetAxisSecDrawLayerTextStyleByKind(drVcMemb.AbstractEntity.Kind, out linelayerstyle, out textlayerstyle) == false)
                    continue;
                #region 현재 sub-group의 선 & 문자 속성 설정
                // Line
                string layername_cv = SetLineLayer(linelayerstyle);
                string layername_t = SetTextLayer(textlayerstyle);
                #endregion

                #region 객체 그리기
                short[] arrshortLineType = new short[2] { linelayerstyle.LineType_Visable, linelayerstyle.LineType_Invisable };
                Utils.GetMemberKind(drVcMemb.MemberKey);

                _DrawArea.BeginGroup((int)drVcMemb.MemberKey);
                {
                    // The display option is changed on the member object before Draw, so the
                    // member's state is altered by this call.
                    drVcMemb.ModifyAllDisplayOption(2);
                    _DrawArea.SetActiveLayer(layername_cv);
                    // Vertical members draw themselves with the shared origin, scale and offset,
                    // so they line up with everything drawn through TransCoordX and TransCoordY.
                    drVcMemb.Draw(_DrawArea, _arrdDrawingOriginPt, _scale, _addVal, true, arrshortLineType, _lineScale);

                    _DrawArea.SetActiveLayer(layername_t);
                    DrawMemberText(drVcMemb, textstyleIdentifier, textlayerstyle);
                }
                _DrawArea.EndGroup();
                #endregion
            }
            #endregion
        }

        /// <summary>
        /// Draws the title centred under the group's current extent and frames it with a rectangle.
        /// </summary>
        private void DrawTitle(string strTitle, string sXPropName)
        {
            // An empty title draws nothing; a null title would throw on Length.
            if (strTitle.Length < 1)
                return;

            TextStyle textStyleTitle = ParaManager.Instance.TextStyle_Section[11];
            TextLayerStyle textLayerStyleTitle = ParaManager.Instance.TextLayerStyle_Section[25];

            TranslateSize(textStyleTitle.Height, StructDrawingScale.Scale_Form, true);
            // The style height is divided by Scale_Form, e.g. height 500 at Scale_Form 100 gives 5
            // page units.
            _DrawArea.AddTextStyle(textStyleTitle.Name, textStyleTitle.Font, TranslateSize(textStyleTitle.Height, StructDrawingScale.Scale_Form, true),
                                                        textStyleTitle.Underline, textStyleTitle.Bold, textStyleTitle.Italic);
            _DrawArea.AddLayer(textLayerStyleTitle.Name, textLayerStyleTitle.Color);

            // The extents come from every object tagged with the group name so far, so the title
            // sits below all members and rebar details.
            double[] limits = (double[])_DrawArea.MakeSelection(sXPropName).GetBoundExtends();
            double localPos = TranslateSize(30, StructDrawingScale.Scale_Form, true);

            // X is the midpoint of the extents' min and max X, and Y is the extents' lower Y minus
            // 30 / Scale_Form.
            double x = (limits[0] + limits[2]) / 2;
            double y = limits[1] - localPos;

            double angle = 0.0;

            int nTextAlignment = 23;
            VDrawI5.vdText txtObj = _DrawArea.DrawText(strTitle, x, y, textStyleTitle.Name, angle, nTextAlignment, textStyleTitle.Ratio);
            double[] points = (double[])txtObj.GetTextBox();

            double width = _DrawArea.GetTextWidth(txtObj);
            double height = _DrawArea.GetTextHeight(textStyleTitle.Name);

            // The frame is centred on the text: with text width 40 and height 5 it starts 27.5
            // left of x and 5 below y, and is 55 wide and 10 high.
            double x1 = x - width / 2 - height * 1.5;
            double y1 = y - height;
            double w = width + height * 3;
            double h = height * 2;

            _DrawArea.DrawRect(x1, y1, w, h);
        }

        /// <summary>
        /// Runs the rebar drawing steps per column in table order; the alternating flag places each
        /// column's detail group on alternating sides.
        /// </summary>
        private void DrawRebarDetails()
        {
            // The first column is treated as even; each later column flips the flag.
            bool even = true; // start with the first column

            foreach (Int32 colKey in _drColumnTable.Keys)
            {
                DrawMainRebarOutline(colKey);

                DrawMainRebarDimensions(colKey);

                DrawShearRebarOutline(colKey);

                DrawShearRebarDimensions(colKey);

                DrawColumnRebarSection(colKey);

                DrawMainRebarDetail(colKey, even);

                even = !even;
            }
        }

        /// <summary>
        /// Draws each main rebar outline as a smoothed polyline, then a filled circle at every bend
        /// mark of the same column.
        /// </summary>
        private bool DrawMainRebarOutline(int iColKey)
        {
            bool result = false;

            // Circle radius is 20 times the unit length factor, passed straight to the draw tool
            // without page scaling.
            double radius = 20.0 * ParaManager.Instance.UnitLengthFactor;
            SetActiveLayer(LineLayerStyleName_MainRebar);

            if (_mapMainRebarDrawUnit.ContainsKey((Int32)iColKey))
            {
                // MergePolyLine turns each stored outline into one polyline before smoothing, so
                // right-angle corners get arcs in DrawLineSmooth.
                foreach (Point2DList eachMainRebarOutline in _mapMainRebarDrawUnit[(Int32)iColKey].MainRebarOutlineList)
                {
                    DrawLineSmooth(eachMainRebarOutline.MergePolyLine());
                }

                // Bend marks are lists of points, each drawn as a filled circle; the radius is the
                // same as above.
                foreach (Point2DList eachMainRebarBendInwardmark in _mapMainRebarDrawUnit[(Int32)iColKey].MainRebarBendInwardmark)
                {
                    foreach (Point2D eachBendInwardmarkPt in eachMainRebarBendInwardmark)
                    {
                        DrawCircle(eachBendInwardmarkPt, radius, 1); // fill mode = 1
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 주철근 상세를 그립니다.
        /// 좌, 우측의 그릴 방향은 시공에서 외부라인 변환시 기본 도면 그리기 방식을 따랐습니다.
        /// </summary>
        /// <param name="iColKey">
        /// Column key.
        /// </param>
        /// <param name="even">
        /// Whether the column is at an even position in drawing order.
        /// </param>
        private bool DrawMainRebarDetail(int iColKey, bool even)
        {
            // Draws one detail per distinct rebar shape of a column, shifted sideways so the
            // details stand apart from the section and from each other.
            bool result = false; // default return value

            double radius = 20.0 * ParaManager.Instance.UnitLengthFactor;
            SetActiveLayer(LineLayerStyleName_MainRebar);

            // The leftmost lead-line end over all columns sets the starting shift; e.g. max X 5000
            // and min 4800 start the shift at -200.
            double minValueX = GetMinXValue();
            double firstCorrection = -(_maxValueX - minValueX);

            if (_mapMainRebarDrawUnit.ContainsKey((Int32)iColKey))
            {
                // Groups shape indices by IsSame so identical shapes are drawn once with their
                // count; the first index of each group is the one drawn.
                Dictionary<ColMainRebarShape, T_Key_List> sortedRebarShapes = new Dictionary<ColMainRebarShape, T_Key_List>();

                // sorting rebar shapes
                for (int index = 0; index < _mapMainRebarDrawUnit[(Int32)iColKey].MainRebarShapeList.Count; index++)
                {
                    ColMainRebarShape rebarShape = _mapMainRebarDrawUnit[(Int32)iColKey].MainRebarShapeList[index];
                    bool bIsExist = false;
                    string info = string.Empty;
                    foreach (ColMainRebarShape key in sortedRebarShapes.Keys)
                    {
                        // Each group's first index is only used here to look up a string that is
                        // not used afterwards.
                        int foundIdx = sortedRebarShapes[key][0];
                        info = string.Empty;
                        if (_mapMainRebarDrawUnit[(Int32)iColKey].MainRebarStringList.Count > foundIdx)
                            info = _mapMainRebarDrawUnit[(Int32)iColKey].MainRebarStringList[foundIdx];

                        // The first matching existing shape takes the index and the search stops,
                        // so an index is never placed in two groups.
                        if (rebarShape.IsSame(key))
                        {
                            bIsExist = true;
                            sortedRebarShapes[key].Add(index);
                            break;
                        }
                    }

                    if (bIsExist == false)
                    {
                        sortedRebarShapes.Add(rebarShape, new T_Key_List());
                        sortedRebarShapes[rebarShape].Add(index);
                    }
                }

                // draw
                {
                    int count = 0;

                    // The shape count used for placement is at least 2, so one shape is spaced as
                    // if there were two.
                    int shapeCnt = sortedRebarShapes.Count > 2 ? sortedRebarShapes.Count : 2; // at least two ( for initial correction )
                    // Odd columns start further left by SeprateDist times (count + 1.5) and then
                    // step right; with SeprateDist 10 and 3 shapes that is -45, then -35, -25, -15
                    // for the three details.
                    if (false == even)
                    {
                        firstCorrection += -SeprateDist * (shapeCnt + 1.5);
                    }

                    foreach (var rebarShape in sortedRebarShapes.Keys)
                    {
                        // True while count + 1 is below half the shape count; with 3 shapes the
                        // first detail gives 1 < 1.5 true and the rest false, and the inverse is
                        // passed as the left-face flag.
                        bool bIsHalf = (double)(count + 1) < (double)shapeCnt / 2.0 ? true : false;

                        T_Key_List indices = sortedRebarShapes[rebarShape];

                        // get rebar info
                        int foundIdx = indices[0];

                        if (_mapMainRebarDrawUnit[(Int32)iColKey].MainRebarStringList.Count > foundIdx)
                        {
                            string rebarInfo = _mapMainRebarDrawUnit[(Int32)iColKey].MainRebarStringList[foundIdx];

                            if (even)
                            {
                                firstCorrection += -SeprateDist;
                            }
                            else
                            {
                                firstCorrection += SeprateDist;
                            }

                            // Subtracting the rebar's own X position moves its outline to X zero
                            // before the column-wide shift is applied.
                            double diffCorrection = -_mapMainRebarDrawUnit[iColKey].MainRebarPosList[foundIdx].x; // x minus
                            Point2DList eachRebarOutline = _mapMainRebarDrawUnit[iColKey].MainRebarOutlineList[foundIdx].OffsetX(diffCorrection)
                                                                                                                      .OffsetX(firstCorrection);

                            // Shapes without a rebar string are skipped and do not advance count,
                            // so they do not move the remaining details.
                            DrawLineSmoothWithText(eachRebarOutline, rebarShape, indices.Count, rebarInfo, !bIsHalf, iColKey);

                            // draw circle
                            eachRebarOutline = _mapMainRebarDrawUnit[(Int32)iColKey].MainRebarBendInwardmark[foundIdx];
                            // The bend marks use the same index as the outline, so they must be
                            // stored in the same order as the outlines.
                            foreach (var point in eachRebarOutline)
                            {
                                // The mark circles are moved by the same shift as the outline.
                                DrawCircle(point.OffsetX(diffCorrection).OffsetX(firstCorrection), radius, 1); // fill mode = 1
                            }

                            count++;
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Returns the smallest X reached by any main rebar lead line across all columns, using the
        /// same extension as DrawLeadLine.
        /// </summary>
        private double GetMinXValue()
        {
            // With no mark info in any unit the result stays at double.MaxValue.
            var result = double.MaxValue;
            foreach (var eachRebarDrawUnit in _mapMainRebarDrawUnit.Values)
            {
                for (int index = 0; index < eachRebarDrawUnit.GetOutlineCount(); ++index)
                {
                    string text;
                    Point2D from;
                    Point2D to;
                    int widthDepthIndex;
                    int depthIndex;

                    if (eachRebarDrawUnit.GetOutlineMarkInfoUptoBoundary(index, out text, out from, out to, out widthDepthIndex, out depthIndex))
                    {
                        // Lead line step is 200 divided by the detail/form ratio times the unit
                        // factor; with ratio 0.5 and factor 1 that is 400.
                        double leadLineDim = 200.0 / (StructDrawingScale.Scale_Detail / StructDrawingScale.Scale_Form) * ParaManager.Instance.UnitLengthFactor;
                        double unitLengthFactor = ParaManager.Instance.UnitLengthFactor;

                        // The extension goes away from the start point: for depth index 1 and a
                        // leftward line the end moves left by 400 plus 800.
                        int oneDimen = from.x < to.x ? +1 : -1;
                        to = to.OffsetX(oneDimen * leadLineDim);
                        to = to.OffsetX(oneDimen * (leadLineDim * depthIndex * 2));
                        if (result > to.x)
                            result = to.x;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Draws a lead line with text for every main rebar outline that reports mark info for the
        /// column.
        /// </summary>
        private bool DrawMainRebarDimensions(Int32 iColKey)
        {
            bool result = false;

            SetActiveLayer(LineLayerStyleName_Dim);

            if (_mapMainRebarDrawUnit.ContainsKey((Int32)iColKey))
            {
                for (int index = 0; index < _mapMainRebarDrawUnit[iColKey].GetOutlineCount(); ++index)
                {
                    string text;
                    Point2D from;
                    Point2D to;
                    int widthDepthIndex;
                    int depthIndex;

                    // Only outlines with mark info get a lead line; the two indices set how far
                    // the line runs and how high the text sits.
                    if (_mapMainRebarDrawUnit[iColKey].GetOutlineMarkInfoUptoBoundary(index, out text, out from, out to, out widthDepthIndex, out depthIndex))
                    {
                        DrawLeadLine(from, to, widthDepthIndex, depthIndex, text);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Draws each stirrup segment of the column as a straight line on the stirrup layer.
        /// </summary>
        private bool DrawShearRebarOutline(Int32 iColKey)
        {
            bool result = false;

            SetActiveLayer(LineLayerStyleName_Stirrup);

            if (_mapShearRebarDrawUnit.ContainsKey((Int32)iColKey))
            {
                foreach (var eachLineSegmant in _mapShearRebarDrawUnit[(Int32)iColKey].ShearRebarSegments)
                {
                    DrawLine(eachLineSegmant.Value1, eachLineSegmant.Value2);
                }
            }

            return result;
        }

        /// <summary>
        /// Draws one dimension per shear zone, all lined up on a vertical line to the side of every
        /// member.
        /// </summary>
        private bool DrawShearRebarDimensions(Int32 iColKey)
        {
            bool result = false;

            double detailAndModelScaleFactor = 1 / StructDrawingScale.Scale_Detail;

            // 중심선
            double dimOffsetFromMember = 0.0;
            // The offset is the shear offset of 20 divided by Scale_Detail, e.g. 0.4 at
            // Scale_Detail 50.
            dimOffsetFromMember += StructDrawTextPointsAndOptions.m_dShearDimOffsetFromMember * detailAndModelScaleFactor;

            SetActiveLayer(LineLayerStyleName_Dim);

            if (_mapShearRebarDrawUnit.ContainsKey((Int32)iColKey))
            {
                var drawUnit = _mapShearRebarDrawUnit[(Int32)iColKey];

                for (int index = 0; index < drawUnit.GetShearZoneCount(); ++index)
                {
                    string text;
                    Point2D from;
                    Point2D to;

                    ColSectPart eachPart;
                    if (drawUnit.GetZoneDrawInfoProjectedOnRightBoundary(index, out text, out from, out to, out eachPart))
                    {
                        // Forcing both ends to _maxValueX puts every zone dimension on the same
                        // vertical line regardless of where the column is.
                        from.x = _maxValueX;
                        to.x = _maxValueX;

                        // The segment is then moved perpendicular to itself, towards the side that
                        // Pos.BotRight selects in OffsetLineSegmentOrthogonally.
                        OffsetLineSegmentOrthogonally(ref from, ref to, dimOffsetFromMember, Pos.BotRight);

                        DrawDimensionWithText(from, to, text, 1, DimensionStyleName_Dim, true);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Places the cross-section drawing and its cut symbol three SeprateDist to the side of the
        /// common X line; with shear data it also draws the hoop detail for each middle zone.
        /// </summary>
        private bool DrawColumnRebarSection(Int32 iColKey)
        {
            bool result = false;

            double detailAndModelScaleFactor = 1 / StructDrawingScale.Scale_Detail;
            double dimOffsetFromMember = 0.0;
            // Three lanes of SeprateDist keep the section clear of the shear dimensions drawn at
            // one lane.
            dimOffsetFromMember = SeprateDist * 3;

            // check if drawing all the way
            if (_mapShearRebarDrawUnit.ContainsKey((Int32)iColKey))
            {
                // get column angle
                Axis columnAxis = null;
                // The view angle comes from the axis the section is cut along and is passed on to
                // the section and hoop drawings.
                DBManager.Instance.GetAxis(_partDrawingInfo.DrawSectAlongAxisID, ref columnAxis);
                Double dAddAngle = Utils.CalcColRotationAngleForViewInDegrees(columnAxis);

                var drawUnit = _mapShearRebarDrawUnit[(Int32)iColKey];

                for (int index = 0; index < drawUnit.GetShearZoneCount(); ++index)
                {
                    string text;
                    Point2D from;
                    Point2D to;

                    ColSectPart eachPart;
                    if (drawUnit.GetZoneDrawInfoProjectedOnRightBoundary(index, out text, out from, out to, out eachPart))
                    {
                        // only middle part
                        if (eachPart != ColSectPart.Middle)
                            continue;

                        // Only middle zones reach here, and as in the shear dimensions their ends
                        // are moved to _maxValueX so the section centre lies on that line.
                        from.x = _maxValueX;
                        to.x = _maxValueX;

                        OffsetLineSegmentOrthogonally(ref from, ref to, dimOffsetFromMember, Pos.BotRight);

                        Point2D ptCenter = Utils.GetCenter(from, to);
                        // The section is centred on the midpoint of the offset zone segment.
                        DrawColumnRebarSection(iColKey, ptCenter, dAddAngle, eachPart);

                        Column curColumn = null;
                        DBManager.Instance.GetColumn(iColKey, ref curColumn);
                        BarSection curBarSecton = null;
                        DBManager.Instance.GetBarSection(curColumn.SecID, ref curBarSecton);

                        double heightMax = 0.0;
                        double widthMax = 0.0;

                        // Here the column's own angle is added to the view angle before the test;
                        // near 90 degrees the max height and width are read directly, otherwise
                        // they are swapped.
                        if (GMU.IsZero(Math.Abs(dAddAngle % 180 + curColumn.Angle) - 90))
                        {
                            // 단면회전각이 수직에 가깝이 때, 폭.높이를 뒤짚어서 그려준다.
                            heightMax = curBarSecton.GetMaxHeight();
                            widthMax = curBarSecton.GetMaxWidth();
                        }
                        else
                        {
                            // 단면회전각이 수평에 가깝이 때
                            heightMax = curBarSecton.GetMaxWidth();
                            widthMax = curBarSecton.GetMaxHeight();
                        }
                        // The true flag selects the label position used with a hoop detail next to
                        // the section.
                        DrawColumnCrsSectionSymbol(iColKey, ptCenter, widthMax, heightMax, true);


                        // 배근도
                        ptCenter.x += widthMax * StructDrawingScale.Scale_Cross / StructDrawingScale.Scale_Detail + (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * detailAndModelScaleFactor * 2;
                        // Before this call the centre was moved right by the section width scaled
                        // by Scale_Cross / Scale_Detail plus twice the inner dimension extension
                        // and spacing, so the hoop detail sits beside the section.
                        DrawColumnRebarSectionHoop(iColKey, ptCenter, dAddAngle, eachPart);
                    }
                }
            }
            else if (_drColumnTable.ContainsKey((Int32)iColKey))
            {
                // get column angle
                Axis columnAxis = null;
                DBManager.Instance.GetAxis(_partDrawingInfo.DrawSectAlongAxisID, ref columnAxis);
                Double dAddAngle = Utils.CalcColRotationAngleForViewInDegrees(columnAxis);

                // Without shear data the column's bottom edge is used, with both ends moved to
                // _maxValueX and offset like the other branch, and only the middle section is
                // drawn.
                Point2D from = _drColumnTable[(Int32)iColKey].LD;
                Point2D to = _drColumnTable[(Int32)iColKey].RD;

                from.x = _maxValueX;
                to.x = _maxValueX;

                OffsetLineSegmentOrthogonally(ref from, ref to, dimOffsetFromMember, Pos.BotRight);

                Point2D ptCenter = Utils.GetCenter(from, to);
                DrawColumnRebarSection(iColKey, ptCenter, dAddAngle, ColSectPart.Middle);

                Column curColumn = null;
                DBManager.Instance.GetColumn(iColKey, ref curColumn);
                BarSection curBarSecton = null;
                DBManager.Instance.GetBarSection(curColumn.SecID, ref curBarSecton);

                double heightMax = 0.0;
                double widthMax = 0.0;

                // This branch tests only the view angle, without the column's angle, when choosing
                // whether to swap width and height.
                if (GMU.IsZero(Math.Abs(dAddAngle % 180) - 90))
                {
                    // 단면회전각이 수직에 가깝이 때, 폭.높이를 뒤짚어서 그려준다.
                    heightMax = curBarSecton.GetMaxHeight();
                    widthMax = curBarSecton.GetMaxWidth();
                }
                else
                {
                    // 단면회전각이 수평에 가깝이 때
                    heightMax = curBarSecton.GetMaxWidth();
                    widthMax = curBarSecton.GetMaxHeight();
                }
                DrawColumnCrsSectionSymbol(iColKey, ptCenter, widthMax, heightMax, false);
            }

            return result;
        }

        /// <summary>
        /// Draws the cut line across the column with a matching character at each end, then a
        /// section label near the cross section; the previous layer is restored at the end.
        /// </summary>
        private void DrawColumnCrsSectionSymbol(Int32 iColKey, Point2D ptCenter, Double width, Double height, bool isRC)
        {
            string oldLayer = _DrawArea.GetActiveLayer();
            LineLayerStyle colSectSymbolStyle = ParaManager.Instance.LineLayerStyle_List[18];
            _DrawArea.AddLayer(colSectSymbolStyle.Name, colSectSymbolStyle.LineColor);

            // The character code is 65 plus the column's position in table key order, so
            // consecutive columns get consecutive characters.
            int index = 65;
            int[] keys = new int[_drColumnTable.Count];
            _drColumnTable.Keys.CopyTo(keys, 0);
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] == iColKey)
                {
                    index += i;
                    break;
                }
            }

            // If the key is not found the base code is used unchanged.
            string strChar = ((char)index).ToString();

            AbsDrawSectHorizontalMember member = _drColumnTable[iColKey];
            // Direction along the member from its upper-left to upper-right corner, used to place
            // the cut line halfway along that edge.
            Vector2D vec1 = new Vector2D(member.LU, member.RU).Normalize;

            //vec2 길이는 두께 / 부재와 깃점간 거리
            double dist2 = 250;

            // dist1 is the X distance from LU to LD, dist11 is half the Y distance from LU to RU,
            // and dist3 is passed to DrawLine with line type 1.
            double dist1 = member.LD.x - member.LU.x,dist12= member.RU.y - member.LU.y, dist11 = dist12/2, dist3 = 10;

            //좌하단
            Point2D pt1 = member.LU + vec1 * dist11 + vec1.RotateL90 * dist2;
            // The cut starts 250 to the left of the edge midpoint and runs to the right for the
            // member depth plus 500, so it overhangs 250 on each side.
            Point2D pt2 = pt1 + (dist1 + dist2 * 2) * vec1.RotateR90;
            _DrawArea.DrawLine(TransCoordX(pt1.x), TransCoordY(pt1.y), TransCoordX(pt2.x), TransCoordY(pt2.y), 1, dist3);

            Vector2D dir = new Vector2D(pt1, pt2);

            // The line direction is converted from radians to degrees before being passed as the
            // text angle.
            double angleInRadian = dir.GetAngle() * 180 / Math.PI; ;
            DrawText(strChar, pt1, TextStyleName_Dim, 21, angleInRadian);
            DrawText(strChar, pt2, TextStyleName_Dim, 21, angleInRadian);



            double modelScale = 1 / StructDrawingScale.Scale_Detail;
            // Label lift of 100 converted units divided by the X page scale, so it is in model
            // units.
            var textOffsetOnDimLine =  ParaManager.Instance.GetConvertedLength(100) / _scale[0];


            Point2D ptText;

            // With a hoop detail the label is placed at half width and half height scaled by
            // Scale_Cross / Scale_Detail plus half the extension spacing; otherwise it uses full
            // width and twice the spacing.
            if (isRC)
            {
                ptText = new Point2D(ptCenter.x + width / 2 * StructDrawingScale.Scale_Cross / StructDrawingScale.Scale_Detail, ptCenter.y + height / 2 * StructDrawingScale.Scale_Cross / StructDrawingScale.Scale_Detail + (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * modelScale/ 2 + textOffsetOnDimLine);
            }
            else
            {
                ptText = new Point2D(ptCenter.x + height / 2 * StructDrawingScale.Scale_Cross / StructDrawingScale.Scale_Detail, ptCenter.y + width * StructDrawingScale.Scale_Cross / StructDrawingScale.Scale_Detail + (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * modelScale * 2 + textOffsetOnDimLine);
            }
            // The translated format string receives the same character twice.
            var strNumber = string.Format(TC._K("SECTION_{0}-{1}"), strChar, strChar);
            
            DrawText(strNumber, ptText, TextStyleName_Dim, 21);
            _DrawArea.SetActiveLayer(oldLayer);
        }



        /// <summary>
        /// Draws the concrete section at the given model point after converting it to page
        /// coordinates; the cross scale relative to the form scale sets its size.
        /// </summary>
        private void DrawColumnRebarSection(Int32 iColKey, Point2D pt, Double dAddBetaAngleForDraw,
                                            ColSectPart colsecpart)
        {
            var column = _drColumnTable[(Int32)iColKey];

            double x = TransCoordX(pt.x);
            double y = TransCoordY(pt.y);

            // The section drawing uses Scale_Cross / Scale_Form, unlike members, which use
            // Scale_Detail / Scale_Form.
            DrawConcSection.Instance.DrawColSection(_DrawArea, iColKey, colsecpart, dAddBetaAngleForDraw, x, y, StructDrawingScale.Scale_Cross / StructDrawingScale.Scale_Form);
        }

        private void DrawColumnRebarSectionHoop(Int32 iColKey, Point2D pt, Double dAddBetaAngleForDraw,
                                            ColSectPart colsecpart)
        {
            var column = _drColumnTable[(Int32)iColKey];

            double x = TransCoordX(pt.x);
            double y = TransCoordY(pt.y);
            DrawConcSection.Instance.DrawColSectionHoop(_DrawArea, iColKey, colsecpart, dAddBetaAngleForDraw, x, y, StructDrawingScale.Scale_Cross / StructDrawingScale.Scale_Form);
        }

        /// <summary>
        /// Members draw themselves and receive _maxValueX and the dimension flag, so their
        /// dimensions line up with the shear dimensions.
        /// </summary>
        private void DrawMemberOutline(AbsDrawSectHorizontalMember drawObj, short[] lineType, MemberType memberType, bool drawDim)
        {
            drawObj.Draw(_DrawArea, _arrdDrawingOriginPt, _scale, _addVal, lineType, _lineScale, memberType, _maxValueX, drawDim);
        }

        /// <summary>
        /// Labels a horizontal member along its top edge from LU to RU, using the perpendicular
        /// offset factor from the constructor.
        /// </summary>
        private void DrawMemberText(AbsDrawSectHorizontalMember drawObj, TextStyle textstyleMemberText, TextLayerStyle textlayerstyleMemberText)
        {
            Point2D[] MemberLine = new Point2D[4];
            drawObj.GetLU2RU(ref MemberLine);
            drawObj.DrawText(MemberLine, true, _DrawArea, _arrdDrawingOriginPt, _scale, _addVal, _locPerpDistFactor,
                             textstyleMemberText, textlayerstyleMemberText);
        }

        /// <summary>
        /// Labels a vertical member only when its first point list has exactly four points, passing
        /// those four points as the member line.
        /// </summary>
        private void DrawMemberText(AbsDrawSectVerticalMember drawObj, TextStyle textstyleMemberText, TextLayerStyle textlayerstyleMemberText)
        {
            Point2DList MemberOutline = drawObj.GetPtList(0);
            // Null or non-four-point outlines leave the member without a label.
            if ((MemberOutline != null) && (MemberOutline.Count == 4))
            {
                string textstylename_member = SetTextStyle(textstyleMemberText);
                Point2D[] MemberLine = MemberOutline.GetRange(0, 4).ToArray();
                drawObj.DrawText(MemberLine, true, _DrawArea, _arrdDrawingOriginPt, _scale, _addVal, _locPerpDistFactor,
                                 textstylename_member, textlayerstyleMemberText);
            }
        }

        /// <summary>
        /// Draws a lead line: a hollow circle at the start, a line to the end, an extended
        /// horizontal line, a short upward tick and text rotated 90 degrees above it.
        /// </summary>
        private void DrawLeadLine(Point2D ptStart, Point2D ptEnd, Int32 iDepthIndex, Int32 iWidthIndex, string text)
        {
            SetActiveLayer(LineLayerStyleName_Dim);

            // draw lead line
            double leadLineDim = 200.0 / (StructDrawingScale.Scale_Detail / StructDrawingScale.Scale_Form) * ParaManager.Instance.UnitLengthFactor;

            double time = ParaManager.Instance.UnitLengthFactor;
            // Circle radius is 30 times the unit length factor, not page scaled.
            double leadLineCircleSize = 30 * time;

            DrawCircle(ptStart, leadLineCircleSize, 0); // fill mode = 0
            // The extension direction follows the sign of end X minus start X; equal X counts as
            // leftward.
            int oneDimen = ptStart.x < ptEnd.x ? +1 : -1;

            DrawLine(ptStart, ptEnd);
            // The end is pushed by one step plus two steps per width index; e.g. step 400 and
            // index 1 move it 1200.
            ptEnd = ptEnd.OffsetX(oneDimen * leadLineDim);
            ptEnd = ptEnd.OffsetX(oneDimen * (leadLineDim * iWidthIndex * 2));
            DrawLine(ptStart, ptEnd);
            // The vertical tick is one step long and the text starts above it.
            DrawLine(ptEnd, ptEnd.OffsetY(leadLineDim));

            // 문자 그리기
            SetActiveLayer(TextLayerStyleName_Dim);
            // Text height divided by the detail/form ratio, used to stack texts by depth index so
            // overlapping lead lines keep readable labels.
            double offset = _DrawArea.GetTextHeight(text, TextStyleName_Dim) / (StructDrawingScale.Scale_Detail / StructDrawingScale.Scale_Form);
            int textAlignment = 13;
            // The text sits one step above the extended end plus one text height per depth index.
            Point2D textPt = ptEnd.OffsetY(iDepthIndex * offset).OffsetY(leadLineDim);

            DrawText(text, textPt, TextStyleName_Dim, textAlignment, 90);
        }

        /// <summary>
        /// Converts the actual size to page size which is based on model size.
        /// </summary>
        /// <returns>Model size factored by the given scale.</returns>
        /// <param name="size">Size to convert</param>
        /// <param name="dScale_Form">Points at 1 : 1</param>
        /// <param name="bForDrawing">If true this method is called for drawing, o.w. it is called for the counter operation.</param>
        private double TranslateSize(double size, double dScale_Form, bool bForDrawing)
        {
            // For drawing, a size is divided by the form scale; otherwise it is multiplied by 100
            // and the unit length factor.
            if (bForDrawing == true)
                return size * (1 / dScale_Form);
            else
                return size * 100.0 * ParaManager.Instance.UnitLengthFactor; /* meter 단위 적용 */
        }

        /// <summary>
        /// Draws text centred between two model points, rotated to their direction, at a
        /// page-scaled height.
        /// </summary>
        private void DrawText(string str, Point2D ptFirst, Point2D ptSecond, TextStyle textstyle, TextLayerStyle textlayerstyle)
        {
            double height = TranslateSize(textstyle.Height, StructDrawingScale.Scale_Form, true);
            Point2D ptCenter = new Point2D((ptFirst.x + ptSecond.x) / 2, (ptFirst.y + ptSecond.y) / 2);
            Vector2D dir = new Vector2D(ptFirst, ptSecond);

            _DrawArea.DrawText(str,
                               TransCoordX(ptCenter.x),
                               TransCoordY(ptCenter.y),
                               textlayerstyle.Name,
                               height,
                               dir.GetAngle() * 180.0 / Math.PI,
                               21,
                               textstyle.Ratio);
        }
        /// <summary>
        /// Draws a break line as consecutive segments; fewer than two points draw nothing.
        /// </summary>
        protected void DrawLineBreak(Point2DList lineList)
        {
            for (int i = 0; i < lineList.Count - 1; i++)
            {
                _DrawArea.DrawLine(TransCoordX(lineList[i].x), TransCoordY(lineList[i].y),
                                   TransCoordX(lineList[i + 1].x), TransCoordY(lineList[i + 1].y));
            }
        }

        /// <summary>
        /// Draws unrotated text at a model point with ratio 1 in the named style.
        /// </summary>
        private void DrawText(string text, Point2D pt, string textStyleName, int justify)
        {
            _DrawArea.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y), textStyleName, 0, justify, 1);
        }

        /// <summary>
        /// Draws rotated text; in rebar display type 3 the full-width R marks are replaced by
        /// spaces and a symbol block from TOR2.dwg in the startup folder is inserted instead.
        /// </summary>
        private void DrawText(string text, Point2D pt, string textStyleName, int justify, double dAngle)
        {
            // The symbol path is taken only for display type 3 and a non-null text that contains
            // the full-width R.
            if(ParaManager.Instance.RebarDisplayType == 3 && text != null && text.Contains("Ｒ"))
            {
                var idxR = text.IndexOf('Ｒ');
                var widthDimen = 0.0;
                if (idxR != 0)
                {
                    var singleTxtArr = _DrawArea.GetTextWidthHeight(text.Substring(0, idxR), textStyleName);
                    widthDimen += singleTxtArr[0];
                }

                // All occurrences are replaced by two spaces, but only the position of the first
                // one offsets the symbol.
                text = text.Replace("Ｒ", "  ");
                var vdTxt = _DrawArea.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y), textStyleName, dAngle, justify, 1);
                // The block scale is the drawn text height divided by 100.
                var txtRatio = vdTxt.Height / 100;
                var ptTxts = (double[])vdTxt.GetTextBox();
                string fileName = System.Windows.Forms.Application.StartupPath + "\\TOR2.dwg";
                var blEmpty = _DrawArea.GetBlockFromFile(fileName, false);
                // The block goes at the text box's first corner, shifted right by the width of the
                // text before the first R.
                var vdIns = _DrawArea.InsertBlock(ptTxts[0] + widthDimen, ptTxts[1], ptTxts[0], blEmpty, txtRatio, txtRatio, 0);
                var arrDou = new double[2] { ptTxts[0], ptTxts[1] };
                // The block is rotated about the text box corner by the text angle converted from
                // degrees to radians, so it follows rotated text.
                vdIns.Rotate(arrDou, dAngle / 180 * Math.PI);
            }
            else
            {
                _DrawArea.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y), textStyleName, dAngle, justify, 1);
            }
        }
        #endregion

        #region 와이어로프 형상의 곡선 그리기

        /// <summary>
        /// 와이어 형상의 곡선 그리기
        /// </summary>
        /// <param name="ptList">
        /// 전체적으로 그릴 형상 정보
        /// </param>
        private void DrawLineSmooth(Point2DList ptList)
        {
            // Draws a polyline with every right-angle corner rounded by a small arc; other corners
            // stay sharp.
            if (ptList == null || ptList.Count < 2)
                return;

            Point2D pt1 = new Point2D();
            Point2D pt2 = new Point2D();
            Point2D pt3 = new Point2D();
            Point2D pt4 = new Point2D();
            Point2D pt5 = new Point2D();

            // Two points draw a single line here and again after the loop.
            if (ptList.Count == 2)
            {
                DrawLine(ptList[0], ptList[1]);
            }

            // The list grows inside the loop, so the bound is rechecked each pass against the
            // current count.
            for (int i = 0; i < ptList.Count - 2; i++)
            {
                bool bIsCCW = false;
                // GetArchedLinePoints succeeds only when the two segments meet at a right angle;
                // it returns the trimmed line end, the arc centre and the third point.
                if (GetArchedLinePoints(ptList[i], ptList[i + 1], ptList[i + 2], ref pt1, ref pt2, ref pt3, ref pt4, ref pt5, ref bIsCCW) == true)
                {
                    DrawLine(pt1, pt2);

                    if (bIsCCW == true)
                        DrawArc(pt5, pt3, pt2);
                    else
                        DrawArc(pt2, pt3, pt5);

                    // Inserting the third point and skipping one index makes the next corner start
                    // from the arc end; this changes the list the caller passed in.
                    ptList.Insert(i + 2, pt5);
                    i++;
                }
                else
                {
                    DrawLine(ptList[i], ptList[i + 1]);
                }
            }

            // The final segment is drawn from the last two points of the list as it stands after
            // the insertions.
            DrawLine(ptList[ptList.Count - 2], ptList[ptList.Count - 1]);
        }

        /// <summary>
        /// 와이어 형상의 곡선 그리기 with Text
        /// </summary>
        /// <param name="ptList">
        /// 전체적으로 그릴 형상 정보
        /// </param>
        /// <param name="lengthList">
        /// 각각의 선분 길이 리스트
        /// </param>
        private void DrawLineSmoothWithText(Point2DList ptList, T_Double_List lengthList, Int32 count, string rebarDia)
        {
            // When lengths and segments do not match, the shape is drawn without labels.
            if (lengthList.Count   != ptList.Count - 1)
            {
                DrawLineSmooth(ptList);
                return;
            }

            if (ptList == null || ptList.Count < 2)
                return;

            Point2D pt1 = new Point2D();
            Point2D pt2 = new Point2D();
            Point2D pt3 = new Point2D();
            Point2D pt4 = new Point2D();
            Point2D pt5 = new Point2D();


            // Mid-height of the shape; the total-length label goes at the first segment that
            // crosses it.
            double baseY = (ptList.Ymax.y + ptList.Ymin.y) / 2;


            #region 총 길이 구해서 그려줌 (후에 Loc를 정해야 함)
            double totalLength = 0.0;
            int lengthCount = 0;

            // Only positive lengths are counted, while all lengths are summed, including zero and
            // negative ones.
            foreach (var length in lengthList)
            {
                if (length > 0.0)
                    lengthCount++;

                totalLength += length;
            }

            // Label as count, diameter, then L = total; e.g. 4, D25 and 3500 give "4D25 L = 3500".
            string totalStr = string.Format("{0}{1} L = {2}", count, rebarDia, totalLength);


            // 그리기 시작
            if (lengthCount == 1 || ptList.Count == 2)
            {
                // A single nonzero length or a two-point shape gets the total label and the bare
                // total at the first point's X at mid-height, with no per-segment labels.
                Point2D ptText = new Point2D(ptList[0].x, baseY);
                DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                DrawText(totalLength.ToString(), ptText, TextStyleName_Dim, 24, 90);
                DrawLineSmooth(ptList);
                return;
            }
            #endregion
            // Set once the total label is placed, so it appears at most once inside the loop.
            bool bDrawnTotalLength = false;

            string strLength = string.Empty;
            int lengthIndex = 0;

            for (int i = 0; i < ptList.Count - 2; i++)
            {
                bool bIsCCW = false;
                if (GetArchedLinePoints(ptList[i], ptList[i + 1], ptList[i + 2], ref pt1, ref pt2, ref pt3, ref pt4, ref pt5, ref bIsCCW) == true)
                {
                    strLength = lengthList[lengthIndex].ToString();
                    lengthIndex++;

                    #region 총 길이 마크 출력조건
                    DrawLineWithText(pt1, pt2, strLength, true);
                    if (bDrawnTotalLength == false)
                    {
                        // A segment crosses mid-height when one end is below and the other at or
                        // above, or one above and the other at or below; e.g. Y 0 to 100 crosses
                        // 50.
                        if (pt1.y < baseY && pt2.y >= baseY ||
                            pt1.y > baseY && pt2.y <= baseY)
                        {
                            Point2D ptText = new Point2D(pt1.x, baseY);
                            DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                            bDrawnTotalLength = true;
                        }
                    } 
                    #endregion

                    if (bIsCCW == true)
                        DrawArc(pt5, pt3, pt2);
                    else
                        DrawArc(pt2, pt3, pt5);

                    // Same insert-and-skip step as DrawLineSmooth, so length indices advance once
                    // per drawn segment.
                    ptList.Insert(i + 2, pt5);
                    i++;
                }
                else
                {
                    pt1 = ptList[i];
                    pt2 = ptList[i + 1];

                    strLength = lengthList[lengthIndex].ToString();
                    lengthIndex++;

                    #region 총 길이 마크 출력조건

                    DrawLineWithText(pt1, pt2, strLength, true);
                    if (bDrawnTotalLength == false)
                    {
                        if (pt1.y < baseY && pt2.y >= baseY ||
                            pt1.y > baseY && pt2.y <= baseY)
                        {
                            Point2D ptText = new Point2D(pt1.x, baseY);
                            DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                            bDrawnTotalLength = true;
                        }
                    }
                    #endregion
                }
            }

            // 마지막 선분
            strLength = lengthList[lengthList.Count - 1].ToString();
            // The last segment is labelled with the last length regardless of how many lengths the
            // loop used.
            pt1 = ptList[ptList.Count - 2];
            pt2 = ptList[ptList.Count - 1];

            DrawLineWithText(pt1, pt2, strLength, true);
            if (bDrawnTotalLength == false)
            {
                if (pt1.y < baseY && pt2.y >= baseY ||
                    pt1.y > baseY && pt2.y <= baseY)
                {
                    Point2D ptText = new Point2D(pt1.x, baseY);
                    DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                }
            }
        }

        /// <summary>
        /// Draws one rebar detail from a shape's length list: the outline is rebuilt from the
        /// lengths, segments are labelled, a total label is placed, and short ticks mark where the
        /// column's start and end levels cross the rebar.
        /// </summary>
        private void DrawLineSmoothWithText(Point2DList ptList, ColMainRebarShape rebarShape, Int32 count, string rebarDia, bool isLeftFaceRebar, Int32 colKey)
        {
            // The tick half-width is SeprateDist divided by this value.
            const double seperateRestraint = 4.0;

            #region legacy code
            // A shape whose lengths do not match the segments is drawn unlabelled and without
            // ticks.
            if (rebarShape.LengthList.Count != ptList.Count - 1)
            {
                DrawLineSmooth(ptList);
                return;
            }
            #endregion

            T_Double_List lengthList = rebarShape.LengthList;

            // The outline is replaced through ref by points built from the shape's lengths when
            // the shape type and point count are recognised.
            bool isDone = CalcMainRebarDetailOutlinePtList(ref ptList, rebarShape, isLeftFaceRebar);

            if (isDone == false)
            {
                DrawLineSmooth(ptList);
            }

            Point2D centerStart;
            Point2D centerEnd;
            // Only RC and SRC column draw types give the start and end levels; any other type
            // returns after any fallback drawing, with no labels or ticks.
            if (this._drColumnTable[colKey] is DrawSectRcBeam)
            {
                DrawSectRcBeam column = this._drColumnTable[colKey] as DrawSectRcBeam;
                centerStart = (column.LU.y > column.LD.y) ? column.LU : column.LD;
                centerEnd = column.RightNodePoint;
            }
            else if (this._drColumnTable[colKey] is DrawSectSRCBeam)
            {
                DrawSectSRCBeam column = this._drColumnTable[colKey] as DrawSectSRCBeam;
                centerStart = (column.LU.y > column.LD.y) ? column.LU : column.LD;
                centerEnd = column.RightNodePoint;
            }
            else
                return;

            // Offsetting by 1 in X makes each candidate line horizontal, running through the
            // column's upper corner or its right node point.
            Point2D candStart = centerStart.OffsetX(1);
            Point2D candEnd = centerEnd.OffsetX(1);
            Point2D ptIntersect = new Point2D();
            // With SeprateDist 10 the ticks run 2.5 on each side of the crossing point.
            double restraint = SeprateDist / seperateRestraint;

            Point2D pt1 = new Point2D();
            Point2D pt2 = new Point2D();
            Point2D pt3 = new Point2D();
            Point2D pt4 = new Point2D();
            Point2D pt5 = new Point2D();

            double baseY = (ptList.Ymax.y + ptList.Ymin.y) / 2;

            #region Total Length 그리기
            // The total comes from the shape, converted to display units and rounded to the
            // drawing precision.
            double totalLength = rebarShape.GetTotalLength();
            int lengthCountExceptZero = rebarShape.GetLengthCountExceptZero();

            string totalStr = string.Format("{0}{1} L = {2}"
                                      , count
                                      , rebarShape.RebarDia
                                      , Round(ParaManager.Instance.GetConvertedLength(totalLength)));

            // 그리기 시작
            if (lengthCountExceptZero == 1)
            {
                // With one nonzero length the total label and total value sit side by side at the
                // first point's X, the second shifted right by 100 converted units over the page
                // scale.
                Point2D ptText = new Point2D(ptList[0].x, baseY);
                DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                ptText.x += ParaManager.Instance.GetConvertedLength(100) / _scale[0];
                DrawText(Round(ParaManager.Instance.GetConvertedLength(totalLength)), ptText, TextStyleName_Dim, 24, 90);
                DrawLineSmooth(ptList);

                string oldLayer = _DrawArea.GetActiveLayer();
                // Ticks are drawn after a layer is added from line layer style 17, with line type
                // 1, and the prior layer is restored after the ticks.
                LineLayerStyle phantomStyle = ParaManager.Instance.LineLayerStyle_List[17];
                _DrawArea.AddLayer(phantomStyle.Name, phantomStyle.LineType_Visable, phantomStyle.LineColor);
                // The check runs against the chord from the first to the last point, since a
                // single-length shape is straight.
                if (Geo2D.GetIntersectPointByExtendedFirstLine(centerStart, candStart,
                                                                ptList[0], ptList[ptList.Count - 1], ref ptIntersect) == true)
                {
                        DrawLine(ptIntersect.OffsetX(-restraint)
                                ,ptIntersect.OffsetX(restraint)
                                ,1);
                }
                if (Geo2D.GetIntersectPointByExtendedFirstLine(centerEnd, candEnd,
                                                               ptList[0], ptList[ptList.Count - 1], ref ptIntersect) == true)
                {
                        DrawLine(ptIntersect.OffsetX(-restraint)
                                ,ptIntersect.OffsetX(restraint)
                                ,1);
                }
                _DrawArea.SetActiveLayer(oldLayer);

                return;
            }
            #endregion

            #region 곡선면서 길이 보여주는 구간
            // 총 길이 마크 출력조건
            bool isDrawnTotal = false;

            string strLength = string.Empty;
            int lengthIndex = 0;

            // Walks the rebuilt outline like DrawLineSmooth, labelling each segment and checking
            // both levels against the segment just drawn.
            for (int i = 0; i < ptList.Count - 2; i++)
            {
                bool bIsCCW = false;
                if (GetArchedLinePoints(ptList[i], ptList[i + 1], ptList[i + 2], ref pt1, ref pt2, ref pt3, ref pt4, ref pt5, ref bIsCCW) == true)
                {
                    strLength = Round(ParaManager.Instance.GetConvertedLength(lengthList[lengthIndex]));
                    lengthIndex++;

                    #region 총 길이 마크 출력조건
                    // The first arched segment of a shape spliced at the first column floor level
                    // gets its text below the line instead of on it.
                    bool bDrawLineLeader = (rebarShape.Type == OutlineType.SplicedAtFirstColFloorLevel
                                            && i == 0) ? false : true;

                    DrawLineWithText(pt1, pt2, strLength, bDrawLineLeader);
                    if (isDrawnTotal == false)
                    {
                        if (pt1.y < baseY && pt2.y >= baseY ||
                            pt1.y > baseY && pt2.y <= baseY)
                        {
                            Point2D ptText = new Point2D(pt1.x, baseY);
                            DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                            isDrawnTotal = true;
                        }
                    }
                    #endregion

                    if (bIsCCW == true)
                        DrawArc(pt5, pt3, pt2);
                    else
                        DrawArc(pt2, pt3, pt5);

                    ptList.Insert(i + 2, pt5);
                    i++;
                }
                else
                {
                    pt1 = ptList[i];
                    pt2 = ptList[i + 1];

                    strLength = Round(ParaManager.Instance.GetConvertedLength(lengthList[lengthIndex]));
                    lengthIndex++;

                    #region 총 길이 마크 출력조건
                    // The last straight segment of an end U-bar is drawn without a length label;
                    // the count in the test is the current one, which grows as arcs insert points.
                    if (rebarShape.Type == OutlineType.EndColURebar && i == ptList.Count - 3)
                    {
                        DrawLine(pt1, pt2);
                    }
                    else
                    {
                        DrawLineWithText(pt1, pt2, strLength, true);
                    }

                    if (isDrawnTotal == false)
                    {
                        if (pt1.y < baseY && pt2.y >= baseY ||
                            pt1.y > baseY && pt2.y <= baseY)
                        {
                            Point2D ptText = new Point2D(pt1.x, baseY);
                            DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                            isDrawnTotal = true;
                        }
                    }
                    #endregion
                }

                // pt1 and pt2 hold the segment drawn this pass in both branches, so ticks follow
                // the trimmed line before an arc as well.
                if (Geo2D.GetIntersectPointByExtendedFirstLine(centerStart, candStart,
                                                                pt1, pt2, ref ptIntersect) == true)
                {
                        DrawLine(ptIntersect.OffsetX(-restraint)
                                        ,ptIntersect.OffsetX(restraint)
                                        ,1);
                }
                if (Geo2D.GetIntersectPointByExtendedFirstLine(centerEnd, candEnd,
                                                                pt1, pt2, ref ptIntersect) == true)
                {
                        DrawLine(ptIntersect.OffsetX(-restraint)
                                        , ptIntersect.OffsetX(restraint)
                                        , 1);
                }
            } 
            #endregion //곡선면서 길이 보여주는 구간

            // 마지막 선분
            strLength = Round(ParaManager.Instance.GetConvertedLength(lengthList[lengthList.Count - 1]));
            // The final segment takes the last length and the same tick checks before the
            // total-label check.
            pt1 = ptList[ptList.Count - 2];
            pt2 = ptList[ptList.Count - 1];

            DrawLineWithText(pt1, pt2, strLength, true);
            {
                if (Geo2D.GetIntersectPointByExtendedFirstLine(centerStart, candStart,
                                                                pt1, pt2, ref ptIntersect) == true)
                {
                        DrawLine(ptIntersect.OffsetX(-restraint)
                                ,ptIntersect.OffsetX(restraint)
                                ,1);
                }
                if (Geo2D.GetIntersectPointByExtendedFirstLine(centerEnd, candEnd,
                                                                pt1, pt2, ref ptIntersect) == true)
                {
                        DrawLine(ptIntersect.OffsetX(-restraint)
                                ,ptIntersect.OffsetX(restraint)
                                ,1);
                }
            }

            if (isDrawnTotal == false)
            {
                if (pt1.y < baseY && pt2.y >= baseY ||
                    pt1.y > baseY && pt2.y <= baseY)
                {
                    Point2D ptText = new Point2D(pt1.x, baseY);
                    DrawText(totalStr, ptText, TextStyleName_Dim, 21, 90);
                }
            }
        }

        /// <summary>
        /// Formats with as many decimals as the drawing precision; e.g. precision 1 turns 1234.56
        /// into "1234.6".
        /// </summary>
        private string Round(double length)
        {
            return length.ToString("F" + ParaManager.Instance.PreferenceDrawing.Precision.ToString());
        }

        /// <summary>
        /// Rebuilds a rebar outline from the shape's lengths for known shape type and point count
        /// pairs; returns false and leaves the list untouched for any other pair.
        /// </summary>
        private bool CalcMainRebarDetailOutlinePtList(ref Point2DList ptList, ColMainRebarShape rebarShape, bool isLeftFace)
        {
            Point2DList ptListAfter = new Point2DList();
            T_Double_List lengthList = rebarShape.LengthList;
            double oneDimen = isLeftFace ? 1 : -1;
            // The left-face flag sets the sign of horizontal legs: +1 moves them left by the
            // length and -1 moves them right.
            if (rebarShape.Type == OutlineType.SplicedAtFirstColFloorLevel && ptList.Count == 5)
            {
                ptListAfter.Add(ptList[0]);
                ptListAfter.Add(new Point2D(ptListAfter.Last.x - oneDimen * lengthList[0], ptListAfter.Last.y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptListAfter.Last.y + lengthList[1]));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptListAfter.Last.y + lengthList[2]));
                // Repeating the last point adds a zero-length final segment, keeping the point
                // count at one more than the number of lengths.
                ptListAfter.Add(ptListAfter.Last);
            }
            else if (rebarShape.Type == OutlineType.SplicedAtFirstColFloorLevel && ptList.Count == 4)
            {
                ptListAfter.Add(ptList[0]);
                ptListAfter.Add(new Point2D(ptListAfter.Last.x - oneDimen * lengthList[0], ptListAfter.Last.y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptListAfter.Last.y + lengthList[1]));
                ptListAfter.Add(ptListAfter.Last);
            }
            else if (rebarShape.Type == OutlineType.SplicedAtNextColFloorLevel && ptList.Count == 7)
            {
                // These types start from the second input point twice, so the first segment has
                // zero length, and copy the vertical levels of the later input points.
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[2]);
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptList[4].y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptList[5].y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptList[6].y));
                ptListAfter.Add(ptListAfter.Last);

            }
            else if (rebarShape.Type == OutlineType.SplicedAtNextColFloorLevelWithOffset && ptList.Count == 7)
            {
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[2]);
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptList[4].y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptList[5].y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptList[6].y));
                ptListAfter.Add(ptListAfter.Last);
            }
            else if (rebarShape.Type == OutlineType.EndColURebar && ptList.Count == 6)
            {
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[2]);
                // The end U-bar's horizontal leg always goes right by the third length, whatever
                // the face.
                ptListAfter.Add(new Point2D(ptListAfter.Last.x + lengthList[2], ptListAfter.Last.y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptList[4].y));
                ptListAfter.Add(ptListAfter.Last);
            }
            else if (rebarShape.Type == OutlineType.TerminateAtFloor_InsideJoint && ptList.Count == 5)
            {
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[2]);
                // Inside-joint hooks turn toward the face sign and outside-joint hooks turn the
                // other way, then drop by the fourth length.
                ptListAfter.Add(new Point2D(ptListAfter.Last.x + oneDimen * lengthList[2], ptList[3].y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptListAfter.Last.y - lengthList[3]));
            }
            else if (rebarShape.Type == OutlineType.TerminateAtFloor_OutsideJoint && ptList.Count == 5)
            {
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[2]);
                ptListAfter.Add(new Point2D(ptListAfter.Last.x - oneDimen * lengthList[2], ptList[3].y));
                ptListAfter.Add(new Point2D(ptListAfter.Last.x, ptListAfter.Last.y - lengthList[3]));
            }
            else if (rebarShape.Type == OutlineType.TerminateAtFloor_NoHook && ptList.Count == 3)
            {
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[2]);
            }
            else if (rebarShape.Type == OutlineType.SpliceRebar)
            {
                // Splice bars keep only the second and third input points, so the input needs at
                // least three points.
                ptListAfter.Add(ptList[1]);
                ptListAfter.Add(ptList[2]);
            }
            else
            {
                // Unmatched pairs return false with the list untouched.
                return false;
            }
            // The caller's variable now refers to the new list; the old list is not changed.
            ptList = ptListAfter;

            return true;
        }

        /// <summary>
        /// Draws an arc and, unless the text is empty or "0", puts the text at the endpoint
        /// vertically farther from the centre.
        /// </summary>
        private void DrawArcWithText(Point2D ptStart, Point2D ptCenter, Point2D ptEnd, string text)
        {
            DrawArc(ptStart, ptCenter, ptEnd);

            if (!string.IsNullOrEmpty(text) && text != "0")
            {
                // On a tie the end point is used; the text is justified above when that point is
                // higher than the centre, otherwise below.
                Point2D pt = (Math.Abs(ptCenter.y - ptStart.y) > Math.Abs(ptCenter.y - ptEnd.y)) ? ptStart : ptEnd;

                int justifying = (pt.y > ptCenter.y) ? 21 : 24; // Bottom-Canter : Top-Center
                _DrawArea.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y), TextStyleName_Dim, justifying);
            }
        }

        /// <summary>
        /// Draws consecutive segments of a list; null or fewer than two points draw nothing.
        /// </summary>
        private void DrawLine(Point2DList ptList)
        {
            if (ptList == null || ptList.Count < 2)
                return;

            for (int i = 0; i < ptList.Count - 1; i++)
            {
                DrawLine(ptList[i], ptList[i + 1]);
            }
        }

        private void DrawLine(Point2D pt1, Point2D pt2)
        {
            _DrawArea.DrawLine(TransCoordX(pt1.x), TransCoordY(pt1.y), TransCoordX(pt2.x), TransCoordY(pt2.y));
        }

        /// <summary>
        /// Converts both ends to page coordinates before passing the line type to the draw tool.
        /// </summary>
        private void DrawLine(Point2D pt1, Point2D pt2, short lineType)
        {
            Point2D pt1Tr = new Point2D(TransCoordX(pt1.x), TransCoordY(pt1.y));
            Point2D pt2Tr = new Point2D(TransCoordX(pt2.x), TransCoordY(pt2.y));

            _DrawArea.DrawLine(pt1Tr, pt2Tr, lineType);
        }

        /// <summary>
        /// Draws a segment and labels it with a numeric length; equal end points draw nothing.
        /// </summary>
        private void DrawLineWithText(Point2D pt1, Point2D pt2, string text, bool textOnLine)
        {
            if (pt1.Equals(pt2) == true)
                return;

            // Text offset of 100 converted units, added to page coordinates directly.
            double one = ParaManager.Instance.GetConvertedLength(100);

            DrawLine(pt1, pt2);

            // The text must parse as a number under current culture, otherwise double.Parse
            // throws; "0" draws the line without a label.
            if (!string.IsNullOrEmpty(text) && double.Parse(text) != 0)
            {
                Point2D pt = new Point2D((pt1.x + pt2.x) / 2, (pt1.y + pt2.y) / 2);

                double angRad = Geo2D.GetAngle(pt2.x - pt1.x
                                             , pt2.y - pt1.y);
                // Horizontal segments in either direction get unrotated text, on the line or one
                // offset below it.
                if (GMU2D.IsZero(angRad) || GMU2D.IsZero(angRad - Math.PI))
                {
                    if (textOnLine == true)
                    {
                        angRad = 0;
                        _DrawArea.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y), TextStyleName_Dim, angRad, 21, 1);
                    }
                    else
                    {
                        angRad = 0;
                        _DrawArea.DrawText(text, TransCoordX(pt.x), TransCoordY(pt.y) - one, TextStyleName_Dim, angRad, 24, 1);
                    }
                }
                else
                {
                    // Other segments get text rotated to the segment, shifted one offset right
                    // when going up and left when going down.
                    angRad *= 180 / Math.PI;

                    if (pt1.y <= pt2.y)
                        _DrawArea.DrawText(text, TransCoordX(pt.x) + one, TransCoordY(pt.y), TextStyleName_Dim, angRad, 24, 1);
                    else
                        _DrawArea.DrawText(text, TransCoordX(pt.x) - one, TransCoordY(pt.y), TextStyleName_Dim, angRad, 24, 1);
                }
            }
        }

        /// <summary>
        /// Computes the fillet for a right-angle corner at pt2; any other angle returns false so
        /// callers draw a straight segment.
        /// </summary>
        private bool GetArchedLinePoints(Point2D pt1, Point2D pt2, Point2D pt3
                                               , ref Point2D ptFirst, ref Point2D ptSecond, ref Point2D ptCenter, ref Point2D ptFourth, ref Point2D ptFifth
                                               , ref bool bIsCCW)
        {
            // Fillet size is 20 times the unit length factor.
            double displayOffset = ParaManager.Instance.UnitLengthFactor * 20.0;

            Vector2D vecTo2 = new Vector2D(pt2, pt1).Normalize * displayOffset;
            Vector2D vecTo3 = new Vector2D(pt2, pt3).Normalize * displayOffset;

            // The cross product sign sets bIsCCW, which callers use to choose the arc's start and
            // end order.
            bIsCCW = vecTo2.VectorProduct(vecTo3) < 0.0; // 반시계 방향?

            // A nonzero dot product means the corner is not square, which also covers straight
            // continuations, so no arc is made.
            if (GMU2D.IsZero(vecTo2 * vecTo3) != true) // Include the case of MakePI.
                return false;

            ptFirst = pt1;
            // Example: pt1 (0,0), pt2 (0,100), pt3 (100,100) with offset 20 give second point
            // (0,80) and fourth point (20,100).
            ptSecond = pt2.Offset(vecTo2.x, vecTo2.y);
            ptFourth = pt2.Offset(vecTo3.x, vecTo3.y);
            ptFifth = pt3;

            // For a square corner both helper points are pt2 plus both offsets, e.g. (20,80)
            // above, and the line intersection returns that point as the arc centre.
            Point2D ptIn = ptSecond.Offset(vecTo3.x, vecTo3.y);
            Point2D ptOut = ptFourth.Offset(vecTo2.x, vecTo2.y);

            ptCenter = new Point2D();
            if (Geo2D.GetIntersectPointByExtendedBothLine(ptSecond, ptIn, ptFourth, ptOut, ref ptCenter) != true)
                return false;

            return true;
        }

        /// <summary>
        /// Model points are converted and passed to the draw tool in centre, end, start order.
        /// </summary>
        private void DrawArc(Point2D ptStart, Point2D ptCenter, Point2D ptEnd)
        {
            _DrawArea.DrawArc(TransCoordX(ptCenter.x), TransCoordY(ptCenter.y),
                              TransCoordX(ptEnd.x), TransCoordY(ptEnd.y), TransCoordX(ptStart.x), TransCoordY(ptStart.y));
        }
        /// <summary>
        /// Only the centre is page converted; the radius is passed as given.
        /// </summary>
        protected void DrawCircle(Point2D p, double dRadius, short iFillMode)
        {
            _DrawArea.DrawCircle(TransCoordX(p.x), TransCoordY(p.y), dRadius, iFillMode);
        }

        /// <summary>
        /// 치수선을 그립니다.
        /// </summary>
        /// <param name="sPt">치수보조선 1지점</param>
        /// <param name="ePt">치수보조선 2지점</param>
        /// <param name="dimText">치수선 표현 문자열 (e.g. "300")</param>
        /// <param name="nLayer">단차</param>
		private void DrawDimension(Point2D sPt, Point2D ePt, string dimText, int nLayer, string dimStyleName
		    ,bool bTopSide)
        {
            // Extension length and spacing are scaled by 1 / Scale_Form, and the extension is
            // multiplied by the lane number nLayer.
            double InnerDetailScaleFactor = 1 / StructDrawingScale.Scale_Form;

            // In rebar display type 3 a dimension text containing the full-width R gets the same
            // block substitution as in DrawText, placed relative to the dimension's text position.
            if(ParaManager.Instance.RebarDisplayType == 3 && dimText != null && dimText.Contains("Ｒ"))
            {
                var idxR = dimText.IndexOf('Ｒ');
                var widthDimen = 0.0;
                var dimStyle = _DrawArea.VirtualVdraw.ActiveDocument.DimStyles.FindName(dimStyleName);
                if (idxR != 0)
                {
                    var singleTxtArr = _DrawArea.GetTextWidthHeight(dimText.Substring(0, idxR), dimStyle.TextStyle);
                    widthDimen += singleTxtArr[0];
                }

                dimText = dimText.Replace("Ｒ", "  ");
                var vdDim = _DrawArea.DrawDimension(
                        TransCoordX(sPt.x),
                        TransCoordY(sPt.y),
                        TransCoordX(ePt.x),
                        TransCoordY(ePt.y),
                        dimStyleName,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * InnerDetailScaleFactor,
                        ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * InnerDetailScaleFactor,
                        bTopSide,
                        dimText);
                var vertical = dimStyle.TextVerJust == VDrawI5.VdConstDimTextVerJust.DIMTEXT_CENTER ? 23 : 22;
                var dimArrDou = (double[])vdDim.TextPosition;
                string fileName = Application.StartupPath + "\\TOR2.dwg";
                var blEmpty = _DrawArea.GetBlockFromFile(fileName, false);
                
                // A temporary text at the origin gives the text box and height for block placement
                // and scale; it is erased after its height is read.
                var txtTmp = _DrawArea.DrawText(dimText, 0,0, dimStyle.TextStyle, vertical);
                var txtRatio = txtTmp.Height / 100;
                txtTmp.Erase();
                var ptTxts = (double[])txtTmp.GetTextBox();


                var vdIns = _DrawArea.InsertBlock(dimArrDou[0] + ptTxts[0] + widthDimen, 
                    dimArrDou[1] + ptTxts[1], dimArrDou[2], blEmpty, txtRatio, txtRatio, 0);
                vdIns.PenColor.CopyFrom(dimStyle.TextColor);

                var arrDou1 = (double[])vdDim.DefPoint1;
                var arrDou2 = (double[])vdDim.DefPoint2;
                
                // Calc Omega
                var omega = Geo2D.GetAngle(arrDou1[0] - arrDou2[0], arrDou1[1] - arrDou2[1]);
                // Angles past 90 degrees get another half turn added before the block is rotated
                // about the dimension's text position.
                if (omega > Math.PI / 2)
                    omega += Math.PI;
                vdIns.Rotate(vdDim.TextPosition, omega);

            }
            else
            {
                _DrawArea.DrawDimension(
                    TransCoordX(sPt.x),
                    TransCoordY(sPt.y),
                    TransCoordX(ePt.x),
                    TransCoordY(ePt.y),
                    dimStyleName,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * InnerDetailScaleFactor,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * InnerDetailScaleFactor,
                    bTopSide,
                    dimText);
            }
        }

        /// <summary>
        /// Draws a dimension without text, measures its displayed text, and draws dimText as
        /// separate text beside or below it depending on whether that text fits.
        /// </summary>
        private void DrawDimensionWithText(Point2D sPt, Point2D ePt, string dimText, int nLayer, string dimStyleName,
		    bool bTopSide)
        {
            if (sPt.Equals(ePt) == true)
                return;


            double InnerDetailScaleFactor = 1 / StructDrawingScale.Scale_Form;

            // Null text lets the dimension show its measured value, which is measured below.
            VDrawI5.vdDimension dim = _DrawArea.DrawDimension(TransCoordX(sPt.x),
					       TransCoordY(sPt.y),
					       TransCoordX(ePt.x),
					       TransCoordY(ePt.y),
					       dimStyleName,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC * nLayer * InnerDetailScaleFactor,
                    ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * InnerDetailScaleFactor,
					       bTopSide,
					       null);

            dim.Update();

            vdDimension innerObj = dim.WrapperObject as vdDimension;
            // An unregistered text object with the dimension's style measures text width without
            // adding it to the drawing.
            vdText innerText = new vdText();
            innerText.SetUnRegisterDocument(_DrawArea.VdfDocument);
            innerText.setDocumentDefaults();
            innerText.InitializeProperties();

            innerText.Style = innerObj.TextStyle;
            innerText.TextString = innerObj.GetDisplayedText();
            innerText.Update();
            double width = innerText.BoundingBox.Width;

            string strLayerStorage = _DrawArea.GetActiveLayer();
            SetActiveLayer(LineLayerStyleName_Dim);

            // The text counts as not fitting when the measurement is under 1.1 times text width
            // plus text gap; e.g. width 30 and gap 5 give 38.5.
            if (innerObj.Measurement < (width + innerObj.TextDist) * 1.1)
            {
                innerObj.TextMovement = VdConstDimTextMovement.vdAlignRightWithLeader;
                innerObj.TextHorRotation = VdConstDimTextHorRot.vdAlignHorizontal;
                double x = innerObj.DefPoint1.x + innerObj.TextDist
                          + (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * InnerDetailScaleFactor;
                double y = (innerObj.DefPoint1.y + innerObj.DefPoint2.y) / 2.0;
                // When it does not fit, the dimension's own text is moved out with a leader, and
                // dimText is drawn 100 converted units lower.
                innerObj.TextPosition = new gPoint(x + width / 2, y);
                innerObj.UsingDefaultTextPosition = false;
                innerObj.TextMovement = VdConstDimTextMovement.vdAlignRightWithLeader;
                x = innerObj.DefPoint1.x + innerObj.TextDist
                   + (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * InnerDetailScaleFactor;
                // Both X values computed in this branch are the same: first definition point plus
                // text gap plus the scaled extension and spacing.
                y = (innerObj.DefPoint1.y + innerObj.DefPoint2.y) / 2.0 - ParaManager.Instance.GetConvertedLength(100);

                TextLayerStyle textLayerStyle = ParaManager.Instance.TextLayerStyle_List[9];
                _DrawArea.AddLayer(textLayerStyle.Name, textLayerStyle.Color);
                int textAlignment = 14;
                _DrawArea.DrawText(dimText, x, y, innerObj.TextStyle.Name, 0, textAlignment, 1);
            }
            else
            {
                // When the measured value fits, dimText itself is measured again to choose its
                // orientation.
                innerText.TextString = dimText;
                innerText.Update();
                width = innerText.BoundingBox.Width;
                double x = innerObj.DefPoint1.x + innerObj.TextDist
                           + (ParaManager.Instance.ListDimStyle.Dim_Inner.LengthC + ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD) * InnerDetailScaleFactor;
                double y = (innerObj.DefPoint1.y + innerObj.DefPoint2.y) / 2.0;

                TextLayerStyle textLayerStyle = ParaManager.Instance.TextLayerStyle_List[9];
                _DrawArea.AddLayer(textLayerStyle.Name, textLayerStyle.Color);
                // A dimText that does not fit is drawn horizontally; one that fits is drawn
                // vertically at 90 degrees.
                if (innerObj.Measurement < (width + innerObj.TextDist) * 1.1)
                {
                    int textAlignment = 13;
                    _DrawArea.DrawText(dimText, x, y, innerObj.TextStyle.Name, 0, textAlignment, 1);
                }
                else
                {
                    int textAlignment = 24;
                    _DrawArea.DrawText(dimText, x, y, innerObj.TextStyle.Name, 90, textAlignment, 1);
                }
            }

            SetActiveLayer(strLayerStorage);
        }

        /// <summary>
        /// Moves both ends by a distance perpendicular to the segment; other Pos values move it
        /// along its own direction.
        /// </summary>
        private void OffsetLineSegmentOrthogonally(ref Point2D ptStart, ref Point2D ptEnd, double dDistance, Pos offsetDirection)
        {
            Vector2D vecPerp = new Vector2D(ptStart, ptEnd);

            // TopLeft rotates the direction left by 90 degrees and BotRight rotates it right.
            switch (offsetDirection)
            {
                case Pos.TopLeft:
                    vecPerp = vecPerp.RotateL90;
                    break;
                case Pos.BotRight:
                    vecPerp = vecPerp.RotateR90;
                    break;
                default:
                    break;
            }


            OffsetLineSegment(ref ptStart, ref ptEnd, dDistance, ref vecPerp);
        }

        /// <summary>
        /// Normalises the direction, scales it to the distance and shifts both points by it; the
        /// caller's vector is overwritten through ref.
        /// </summary>
        private void OffsetLineSegment(ref Point2D ptStart, ref Point2D ptEnd, double dDistance, ref Vector2D vecDirection)
        {
            vecDirection = vecDirection.Normalize * dDistance;

            ptStart = ptStart.Offset(vecDirection.x, vecDirection.y);
            ptEnd = ptEnd.Offset(vecDirection.x, vecDirection.y);
        }
        #endregion

        #region 좌표변환 관련 함수
        /// <summary>
        /// Maps a model X to page X: subtract the origin, scale, add the offset; e.g. origin 0,
        /// scale 0.5 and offset 100 map 1000 to 600.
        /// </summary>
        private double TransCoordX(double val)
        {
            return (val - _arrdDrawingOriginPt[0]) * _scale[0] + _addVal[0];
        }

        private double TransCoordY(double val)
        {
            return (val - _arrdDrawingOriginPt[1]) * _scale[1] + _addVal[1];
        }
        #endregion

        #region setting on all layers
        /// <summary>
        /// Layer들을 Default로 세팅해준다.
        /// </summary>
        private void SetAllLayerForColLongSectDraw()
        {
            // Registers every layer and style this class draws with and stores their names in the
            // name fields, which later methods require.
            LineLayerStyle lineLayerStyleSideBarOut = ParaManager.Instance.LineLayerStyle_List[3];
            LineLayerStyleName_MainRebar = SetLineLayer(lineLayerStyleSideBarOut);

            LineLayerStyle lineLayerStyleSideBarIn = ParaManager.Instance.LineLayerStyle_List[4];
            LineLayerStyleName_SideBar = SetLineLayer(lineLayerStyleSideBarIn);

            LineLayerStyle lineLayerStyleStir = ParaManager.Instance.LineLayerStyle_List[2];
            LineLayerStyleName_Stirrup = SetLineLayer(lineLayerStyleStir);

            LineLayerStyle lineLayerStyleAxis = ParaManager.Instance.LineLayerStyle_List[6];
            LineLayerStyleName_Dim = SetLineLayer(lineLayerStyleAxis);

            TextStyle textStyleAxis = ParaManager.Instance.TextStyle_List[15];
            TextStyleName_Dim = SetTextStyle(textStyleAxis);

            TextLayerStyle textLayerStyleAxis = ParaManager.Instance.TextLayerStyle_List[9];
            // Also sets TextLayerStyleName_Dim; it relies on SetTextStyle having just registered
            // the same style, since it only computes the name.
            DimensionStyleName_Dim = SetDimStyle(textStyleAxis, textLayerStyleAxis);

            TextLayerStyle textLayerStyleTitle = ParaManager.Instance.TextLayerStyle_List[10];
            TextLayerStyleName_Title = SetTextLayer(textLayerStyleTitle);

            TextStyle textStyleSectionTitle = ParaManager.Instance.TextStyle_List[17];
            // The _GRP style copies the section title style with height plus 1.
            TextStyle textStyleSectionTitleGrp =
                new TextStyle(textStyleSectionTitle.Name + "_GRP", textStyleSectionTitle.Font,
                              textStyleSectionTitle.Height + 1, textStyleSectionTitle.Underline, textStyleSectionTitle.Bold,
                              textStyleSectionTitle.Italic, textStyleSectionTitle.Ratio, textStyleSectionTitle.Description);

            TextStyleName_Title = SetTextStyle(textStyleSectionTitle);
            TextStyleName_Title_Grp = SetTextStyle(textStyleSectionTitleGrp);
        }

        /// <summary>
        /// Adds a line layer with visible line type, colour and weight, and returns its name for
        /// later SetActiveLayer calls.
        /// </summary>
        private string SetLineLayer(LineLayerStyle lineLayerStyle)
        {
            _DrawArea.AddLayer(lineLayerStyle.Name, lineLayerStyle.LineType_Visable,
                               lineLayerStyle.LineColor, lineLayerStyle.LineWeight);

            return lineLayerStyle.Name;
        }

        private string SetTextLayer(TextLayerStyle textLayerStyle)
        {
            _DrawArea.AddLayer(textLayerStyle.Name, textLayerStyle.Color);

            return textLayerStyle.Name;
        }
        /// <summary>
        /// Registers a text style at page height, the style height divided by Scale_Form, and
        /// returns the name actually used.
        /// </summary>
        private string SetTextStyle(TextStyle textStyle)
        {
            double detailAndModelScaleFactor = 1 / StructDrawingScale.Scale_Form;

            double height = textStyle.Height * detailAndModelScaleFactor;
            var name = textStyle.Name;
            // If a style of that name already has another height, the rounded height is appended;
            // Math.Round rounds half to even, so 2.5 gives 2 and 3.5 gives 4.
            if (Constants.NotEquals(_DrawArea.GetTextStyle(name).Height, height))
            {
                name = $"{name}{Math.Round(height)}";
            }

            _DrawArea.AddTextStyle(name, textStyle.Font, height,
                                   textStyle.Underline, textStyle.Bold, textStyle.Italic);
            return name;
        }
        /// <summary>
        /// Same registration as SetTextStyle, but returns a new TextStyle carrying the final name
        /// and the already-scaled height.
        /// </summary>
        private TextStyle SetTextStyleEx(TextStyle textStyle)
        {
            double detailAndModelScaleFactor = 1 / StructDrawingScale.Scale_Form;

            double height = textStyle.Height * detailAndModelScaleFactor;
            var name = textStyle.Name;
            if (Constants.NotEquals(_DrawArea.GetTextStyle(name).Height, height))
            {
                name = $"{name}{Math.Round(height)}";
            }
            _DrawArea.AddTextStyle(name, textStyle.Font, height,
                                   textStyle.Underline, textStyle.Bold, textStyle.Italic);

            // The returned style must not be scaled again by callers, since its height is already
            // page height.
            var newStyle = new TextStyle(name, textStyle.Font, height,
                                textStyle.Underline, textStyle.Bold, textStyle.Italic, textStyle.Ratio, textStyle.Description);
            return newStyle;
        }

        /// <summary>
        /// Registers a dimension style named after the scale and returns its name, using the text
        /// style name SetTextStyle produced.
        /// </summary>
        private string SetDimStyle(TextStyle textStyle, TextLayerStyle textLayerStyle)
        {
            double time = (ParaManager.Instance.UnitLengthFactor);
            // Detail over form over unit factor; e.g. 50, 100 and 1 give 0.5.
            double modelScale = StructDrawingScale.Scale_Detail / StructDrawingScale.Scale_Form / time;
            double detailAndModelScaleFactor = 1 / StructDrawingScale.Scale_Form;

            double height = textStyle.Height * detailAndModelScaleFactor;
            var name = textStyle.Name;
            if (Constants.NotEquals(_DrawArea.GetTextStyle(name).Height, height))
            {
                name = $"{name}{Math.Round(height)}";
            }

            // Sets the dimension text layer name as a side effect, so it is ready before any
            // dimension text is drawn.
            TextLayerStyleName_Dim = SetTextLayer(textLayerStyle);
            // The name holds round(100 / modelScale), e.g. 200 for 0.5, so different scales get
            // different styles.
            string dimStyleName = string.Format("ColLongSectDimStyle_{0}", Math.Round(1 / modelScale * 100));

            // 단위에 따른 치수 소숫점이 다름.
            Int16 dim = AxisDraw.GetDimDecimalPrecisionByUnit();
            _DrawArea.AddDimStyle(dimStyleName, name, height, 1, 0, 0,
                dim, textLayerStyle.Color,
                                  (int)ParaManager.Instance.ListDimStyle.Dim_Inner.MarkStyle,
                                  ParaManager.Instance.ListDimStyle.Dim_Inner.MarkSize * detailAndModelScaleFactor,
                                  ParaManager.Instance.ListDimStyle.Dim_Inner.LengthA * detailAndModelScaleFactor, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceD * detailAndModelScaleFactor, ParaManager.Instance.ListDimStyle.Dim_Inner.DistanceE * detailAndModelScaleFactor,
                                  1, 1 / modelScale
                                  , ParaManager.Instance.AxisSymbleDim.UseDivisionUnit
                                  ); // 기존 로직 유지
            return dimStyleName;
        }

        #endregion

        #region Simplification Function.
        /// <summary>
        /// Thin wrapper so layer switching goes through one call.
        /// </summary>
        private void SetActiveLayer(string lineLayerStyleName)
        {
            _DrawArea.SetActiveLayer(lineLayerStyleName);
        }

        /// <summary>
        /// Asks the draw tool to make its previous layer active again.
        /// </summary>
        private void RestoreLayer()
        {
            _DrawArea.RestorePreviousLayerToActiveLayer();
        }
        #endregion
    }
}
