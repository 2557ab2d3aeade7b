/*
 * Builds the longitudinal-section drawing data for one column's reinforcement: one unit for the
 * main bars and one for the ties. The constructor only stores the axis section, draw tables and
 * key lists, and GetLongSectionRebarOutline is the entry point. For main bars, the members meeting
 * the column's top node are sorted into left, right, back and front girders and the next column.
 * Helpers that compare the two columns' sections and offsets feed a decider, which yields one
 * outline detail per bar. Each detail is drawn by a factory-chosen generator, and its results are
 * appended to parallel lists, so index i in every list describes the same bar.
 */
namespace NORBEVIA.Display
{
using System;
using System.Collections.Generic;

using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using MathLib;

internal class ColLongSectionRebarOutlineGenerator_Ex
{
    #region Member
    /// <summary>
    /// Axis section data; its AxisDir sets the view's horizontal direction, and its NodeHorzMemb
    /// maps a node ID to the member keys meeting at that node.
    /// </summary>
    private AxisSectDB _axisSectDB = null;
    /// <summary>
    /// Column draw entries keyed by member key; also used to find the column above through its
    /// NodeIDL.
    /// </summary>
    private AbsDrawSectHorizontalMemberMap _drColumnTable = null;
    /// <summary>
    /// In-plane girders; a girder counts as left or right depending on which of its end nodes is
    /// the column top.
    /// </summary>
    private AbsDrawSectHorizontalMemberMap _drConnectedGirderTable = null;
    /// <summary>
    /// Cross girders behind and in front of the section plane; they are tested after the in-plane
    /// girders and the columns.
    /// </summary>
    private AbsDrawSectVerticalMemberMap _drCrossGirderBackTable = null;
    private AbsDrawSectVerticalMemberMap _drCrossGirderFrontTable = null;
    /// <summary>
    /// Ordered column-line keys; a column not listed here cannot be drawn, and the first entry is
    /// flagged to the decider.
    /// </summary>
    private T_Key_List _listColLineColKeys = null;
    /// <summary>
    /// Passed unchanged to every outline generator.
    /// </summary>
    private T_Key_List _listTrimColKeys = null;
    #endregion

    // 생성자.
    // AxisSectDB, GirderMap, ColumnMap, ColLineKeyList만 있으면 각 기둥이 본체부 그림을 계산하는 과정에 있어
    // 다른 입력정보는 필요하지 않다. 
    public ColLongSectionRebarOutlineGenerator_Ex(ref AxisSectDB axisSectionDB, 
                                                  ref AbsDrawSectHorizontalMemberMap drColumnTable, 
                                                  ref AbsDrawSectHorizontalMemberMap drConnectedGirderTable,
                                                  ref AbsDrawSectHorizontalMemberMap drConnectedBraceTable, // Brace를 추가함.
                                                  ref AbsDrawSectVerticalMemberMap drCrossGirderBackTable,
                                                  ref AbsDrawSectVerticalMemberMap drCrossGirderFrontTable,
                                                  ref T_Key_List listColLineColKeys,
                                                  ref T_Key_List listTrimColKeys)
    {
        // Only the references are kept; all work happens in GetLongSectionRebarOutline, which can
        // be called for any column key in these tables.
        _axisSectDB = axisSectionDB;
        _drColumnTable = drColumnTable;
        _drConnectedGirderTable = drConnectedGirderTable;
        _drCrossGirderBackTable = drCrossGirderBackTable;
        _drCrossGirderFrontTable = drCrossGirderFrontTable;
        _listColLineColKeys = listColLineColKeys;
        _listTrimColKeys = listTrimColKeys;
    }

    /// <summary>
    /// 전달받은 기둥의 Key에 대하여, 
    /// (1) 주근에 대한 DrawUnit(RebarShape모음), 
    /// (2) 띠철근에 대한 DrawUnit을 생성한다.
    /// </summary>
    /// <param name="iColKey"></param>
    /// <param name="mainRebarDrawUnit"></param>
    /// <param name="shearRebarDrawUnit"></param>
    /// <returns>성공/실패=true/false 리턴, out 파라미터 값</returns>
    public bool GetLongSectionRebarOutline(int iColKey, out MainRebarDrawUnit mainRebarDrawUnit, out ShearRebarDrawUnit shearRebarDrawUnit)
    {
        // Both outputs start null so that a failure never hands back a half-built pair.
        mainRebarDrawUnit = null;
        shearRebarDrawUnit = null;

        try
        {
            // Main bars are built first; if the tie step throws, the finished main unit is
            // discarded too, so the caller gets both units or neither. An unknown column key also
            // ends here, as an exception from GetMainRebarOutlineDetail.
            mainRebarDrawUnit = GetMainRebarDrawUnit(iColKey);
            shearRebarDrawUnit = GetShearRebarDrawUnit(iColKey);
        }
        catch (Exception)
        {
            mainRebarDrawUnit = null;
            shearRebarDrawUnit = null;
        }

        // Both builders return newly constructed objects, so this is false only when an exception
        // was caught.
        return mainRebarDrawUnit != null && shearRebarDrawUnit != null;
    }

    // method: GetShearRebarDrawUnit 
    // 이 메서드는 띠철근에 대한 DrawUnit(ShearRebarDrawUnit) 생성시에 필요함.
    // 주근이 아니라 띠철근임에 유의.
    private ShearRebarDrawUnit GetShearRebarDrawUnit(int iColKey)
    {
        // A fresh generator per call; Initialize must run before GenerateShearRebarDrawUnit, and
        // the result properties are read only after generation.
        ColShearRebarOutlinePts tempShearRebarOutlinePts = new ColShearRebarOutlinePts();
        tempShearRebarOutlinePts.Initialize(ref _axisSectDB,
                                            ref _drColumnTable,
                                            ref _drConnectedGirderTable,
                                            ref _drCrossGirderBackTable,
                                            ref _drCrossGirderFrontTable,
                                            ref _listColLineColKeys,
                                            ref _listTrimColKeys);
        tempShearRebarOutlinePts.GenerateShearRebarDrawUnit(iColKey);

        List<LineSegment> shearRebarOutlineList = tempShearRebarOutlinePts.ColShearRebarOutline;
        List<string> shearRebarStringList = tempShearRebarOutlinePts.ListShearrebarString;
        Point2DList leftBoundaryPoints = tempShearRebarOutlinePts.ListShearRebarPtsProjectedOnLeftBoundary;
        Point2DList rightBoundaryPoints = tempShearRebarOutlinePts.ListShearRebarPtsProjectedOnRightBoundary;
        List<ColSectPart> sectPart = tempShearRebarOutlinePts.ListShearRebarColSectPart;

        return new ShearRebarDrawUnit(ref shearRebarOutlineList,
                                      ref leftBoundaryPoints,
                                      ref rightBoundaryPoints,
                                      ref shearRebarStringList,
                                      ref sectPart);
    }

    // method: GetMainRebarDrawUnit
    // 현재 기둥의 상단절점을 기준으로 연결되어 있는 부재(주위에 보를 파악한다)를 파악하여,
    // 각 기둥의 모든 주철근에 대한 정보를 DrawUnit(List로 구성)에 순차적으로 담은 후 해당 값을 리턴한다.
    private MainRebarDrawUnit GetMainRebarDrawUnit(int iColKey)
    {
        // Parallel result lists: AddMainRebarOutlineDetail appends one entry to each of them per
        // bar, so entry i in every list belongs to the i-th detail.
        List<Point2DList> mainRebarOutlineList = new List<Point2DList>();
        List<Point2DList> mainRebarOutlineForBendInward = new List<Point2DList>();
        List<string> mainRebarStringList = new List<string>();

        Point2DList mainRebarMarkList = new Point2DList();
        Point2DList mainRebarMarkProjectedPointOnLeftList = new Point2DList();
        Point2DList mainRebarMarkProjectedPointOnRightList = new Point2DList();
        Point2DList rebarPositionList = new Point2DList();

        List<Point2DList> cutoffPointsList = new List<Point2DList>();
        List<string> cutOffDistList = new List<string>();

        // Throws for an unknown column key; GetLongSectionRebarOutline catches it.
        List<MainRebarOutlineDetail> outlineDetail = GetMainRebarOutlineDetail(iColKey);
        List<ColMainRebarShape> mainRebarOutlineDetailList = new List<ColMainRebarShape>();
        // Distinct sort keys of the bar positions, later used to give each bar a horizontal index.
        List<double> offsetXRounded = new List<double>();

        foreach (MainRebarOutlineDetail detail in outlineDetail)
        {
            // Key = x rounded to one decimal plus a bias per position: 0.01 FrontBackLeft, 0.02
            // Left, 0.03 Right, 0.04 FrontBackRight, 0 otherwise. The bias keeps bars at the same
            // x on different sides apart and orders them inside one 0.1 step. Example: x = 123.456
            // rounds to 123.5, so a Left bar keys to about 123.52 and a Right bar at the same x to
            // about 123.53.
            double offsetX = Math.Round(detail._ptRebarPos.x, 1);
            MainRebarPositionInSection rebarPos = detail._posInSec;

            switch (rebarPos)
            {
                case MainRebarPositionInSection.Left:
                    offsetX += 0.02;
                    break;
                case MainRebarPositionInSection.Right:
                    offsetX += 0.03;
                    break;
                case MainRebarPositionInSection.FrontBackLeft:
                    offsetX += 0.01;
                    break;
                case MainRebarPositionInSection.FrontBackRight:
                    offsetX += 0.04;
                    break;
                default:
                    break;
            }

            // Bars sharing both rounded x and position share one key and therefore one index.
            if (!offsetXRounded.Contains(offsetX))
            {
                offsetXRounded.Add(offsetX);
            }
        }
        // After sorting, a key's position is the bar's index counted from the smallest x; in the
        // example the Left bar gets a smaller index than the Right bar.
        offsetXRounded.Sort();

        foreach (MainRebarOutlineDetail detail in outlineDetail)
        {
            // This must repeat the first loop's arithmetic exactly, because IndexOf compares
            // doubles for equality; changing one switch without the other makes IndexOf return -1.
            double offsetX = Math.Round(detail._ptRebarPos.x, 1);
            switch (detail._posInSec)
            {
                case MainRebarPositionInSection.Left:
                    offsetX += 0.02;
                    break;
                case MainRebarPositionInSection.Right:
                    offsetX += 0.03;
                    break;
                case MainRebarPositionInSection.FrontBackLeft:
                    offsetX += 0.01;
                    break;
                case MainRebarPositionInSection.FrontBackRight:
                    offsetX += 0.04;
                    break;
                default:
                    break;
            }
            int targetIndex = offsetXRounded.IndexOf(offsetX);

            // Appends this bar's results to every list at the same position.
            AddMainRebarOutlineDetail(iColKey,
                                      detail,
                                      ref mainRebarOutlineList,
                                      ref mainRebarOutlineForBendInward,
                                      ref mainRebarStringList,
                                      ref mainRebarMarkList,
                                      ref mainRebarMarkProjectedPointOnLeftList,
                                      ref mainRebarMarkProjectedPointOnRightList,
                                      ref rebarPositionList,
                                      ref cutoffPointsList,
                                      ref cutOffDistList,
                                      ref mainRebarOutlineDetailList,
                                       targetIndex);
        }

        // The constructor takes the lists in a different order from AddMainRebarOutlineDetail, so
        // keep each argument matched to its parameter.
        return new MainRebarDrawUnit(ref mainRebarOutlineList,
                                     ref mainRebarOutlineForBendInward,
                                     ref mainRebarMarkList,
                                     ref mainRebarMarkProjectedPointOnLeftList,
                                     ref mainRebarMarkProjectedPointOnRightList,
                                     ref rebarPositionList,
                                     ref mainRebarStringList,
                                     ref cutoffPointsList,
                                     ref cutOffDistList,
                                     ref mainRebarOutlineDetailList);
    }

    private List<MainRebarOutlineDetail> GetMainRebarOutlineDetail(int iColKey)
    {
        //ifcolkey존재하지 않으면, throw;
        if (!_drColumnTable.ContainsKey(iColKey))
        {
            // Both checks run before any lookup, so a missing key fails with a readable message
            // instead of a failed table access.
            throw new Exception("Draw column does not exist.");
        }

        //If (list가 colkey를 포함하지 않으면) throw;
        if (!_listColLineColKeys.Contains(iColKey))
        {
            throw new Exception("Column line table does not contain col key");
        }

        // Connections are found at the column's top, the NodeIDR end of its entity.
        int iNodeAtColumnTop = _drColumnTable[iColKey].AbstractEntity.NodeIDR;
        T_Key_List floorNameMap = new T_Key_List();
        DBManager.Instance.GetFloorAllKeys(ref floorNameMap);

        // Floor index is the position of the column's floor among all keys returned by
        // GetFloorAllKeys.
        int iColFloor = floorNameMap.IndexOf(DBManager.Instance.GetFloorFromUniqueID(iColKey));

        int iLeftGirderKey;
        int iRightGirderKey;
        int iBackGirderKey;
        int iFrontGirderKey;
        int iNextColKey;
        // Each out key is -1 when no member of that kind and of the same material type meets the
        // top node.
        ExistsMemberConnectedToColNode(iColKey, iNodeAtColumnTop,
                                       out iLeftGirderKey, out iRightGirderKey,
                                       out iBackGirderKey, out iFrontGirderKey, out iNextColKey);

        // Both helpers receive iNextColKey, which is -1 when no column sits above.
        ColLongSectionRebarComparisionHelper colComparer = GetColRebarComparisionHelper(iColKey, iNextColKey);
        ColLongSectionOffsetHelper_Ex offsetHelper = GetColumnOffsetHelper(iColKey, iNextColKey);

        ColMainRebarOutlineDecider outlineDecider = GetOutlineDecider(iColFloor, iColKey, iNextColKey,
                                                                      iLeftGirderKey, iRightGirderKey,
                                                                      iBackGirderKey, iFrontGirderKey,
                                                                      colComparer, offsetHelper);
        // One detail per main bar, naming its outline type, position in the section, start
        // position, X and Y offsets, diameter, location and grade.
        return outlineDecider.GetOutlineDetail();
    }

    private void AddMainRebarOutlineDetail(int iColKey,
                                           MainRebarOutlineDetail outlineDetail,
                                           ref List<Point2DList> listMainRebarOutlineList,
                                           ref List<Point2DList> listMainRebarBendInwardMark,
                                           ref List<string> listMainRebarString,
                                           ref Point2DList listMainRebarMark,
                                           ref Point2DList listPtOnLeftBoundary,
                                           ref Point2DList listPtOnRightBoundary,
                                           ref Point2DList listPtRebarPos,
                                           ref List<Point2DList> listCutoffPoints,
                                           ref List<string> listCutoffDist,
                                           ref List<ColMainRebarShape> listMainRebarShape,
                                           int xIndex)
    {
        // The factory picks the generator from the outline type; every generator gets the same
        // tables before it generates.
        ColMainRebarOutlinePts_Base rebarOutlinePoints = ColMainRebarOutlineFactory.GetOutline(outlineDetail._outlineType);
        rebarOutlinePoints.Initialize(ref _axisSectDB, ref _drColumnTable, ref _drConnectedGirderTable,
                                      ref _drCrossGirderBackTable, ref _drCrossGirderFrontTable,
                                      ref _listColLineColKeys, ref _listTrimColKeys);

        // xIndex is the sorted position index computed in GetMainRebarDrawUnit.
        rebarOutlinePoints.GenerateMainRebarOutlinePoints(iColKey, outlineDetail._posInSec, outlineDetail._posStart,
                                                          outlineDetail._dOffsetDistX, outlineDetail._dOffsetDistY,
                                                          outlineDetail._sRebarDia, outlineDetail._ptRebarPos,
                                                          outlineDetail._sRebarGrade, xIndex);

        listMainRebarOutlineList.Add(rebarOutlinePoints.MainRebarOutlinePoints);
        // Bars without a mark get the string NOMARK, so the string list keeps one entry per bar.
        listMainRebarString.Add(rebarOutlinePoints.ExistsRebarMark ? rebarOutlinePoints.MainRebarString : "NOMARK");
        listMainRebarMark.Add(rebarOutlinePoints.RebarMark);
        listPtOnLeftBoundary.Add(rebarOutlinePoints.RebarMarkOnLeftBoundary);
        listPtOnRightBoundary.Add(rebarOutlinePoints.RebarmarkOnRightBoundary);
        listPtRebarPos.Add(rebarOutlinePoints.RebarPos);
        listMainRebarBendInwardMark.Add(rebarOutlinePoints.RebarInwardBendMark);

        listCutoffPoints.Add(rebarOutlinePoints.RebarCutOffDistanceFromFloor);
        listCutoffDist.Add(rebarOutlinePoints.RebarCutoffLength);
        // The shape record pairs the outline type with the generated lengths and the bar string,
        // which is used even when no mark exists.
        listMainRebarShape.Add(new ColMainRebarShape(outlineDetail._outlineType, rebarOutlinePoints.RebarLengthList, rebarOutlinePoints.MainRebarString));
    }

    private ColMainRebarOutlineDecider GetOutlineDecider(int iFloorIndex,
                                                         int iColKey,
                                                         int iNextColKey,
                                                         int iLeftGirder,
                                                         int iRightGirder,
                                                         int iBackGirderKey,
                                                         int iFrontGirderKey,
                                                         ColLongSectionRebarComparisionHelper rebarComparer,
                                                         ColLongSectionOffsetHelper_Ex offsetHelper)
    {
        // The last argument is true only when this column is the first key in the column-line
        // list.
        return ColMainRebarOutlineDeciderFactory.GetDecider(iFloorIndex, iColKey, iNextColKey, iLeftGirder, iRightGirder, iBackGirderKey,
                                                           iFrontGirderKey, rebarComparer, offsetHelper, _listColLineColKeys.IndexOf(iColKey) == 0);
    }

    private ColLongSectionRebarComparisionHelper GetColRebarComparisionHelper(int iColKey, int iNextColKey)
    {
        ColSecRebarSection currentColSection = null;
        ColSecRebarSection nextColSection = null;

        // current, currentSecObj and currentColRebarMap are reused for the next column below, so
        // after that block they no longer describe iColKey.
        Column current = null;
        DBManager.Instance.GetColumn(iColKey, ref current);

        // The rotation is taken against the section axis in radians, unlike the degrees used in
        // GetColumnOffsetHelper.
        double dColRotAngle = Utils.CalcColAbsoluteRotateAngleForViewInRad(_axisSectDB.AxisDir, current);
        BarSection currentSecObj = null;
        DBManager.Instance.GetBarSection(current.SecID, ref currentSecObj);

        ColumnRebar currentColRebarMap = null;
        DBManager.Instance.GetColumnRebar(iColKey, ref currentColRebarMap);

        currentColSection = ColSecRebarSectionFactory.GetSectionRebarSection(currentSecObj, currentColRebarMap.SecBar,
                                                                             dColRotAngle, current.Ex, current.Ey);

        // With no column above, nextColSection stays null and the factory receives null as the
        // second section.
        if (iNextColKey != -1)
        {
            DBManager.Instance.GetColumn(iNextColKey, ref current);
            DBManager.Instance.GetColumnRebar(iNextColKey, ref currentColRebarMap);

            DBManager.Instance.GetBarSection(current.SecID, ref currentSecObj);
            dColRotAngle = Utils.CalcColAbsoluteRotateAngleForViewInRad(_axisSectDB.AxisDir, current);

            nextColSection = ColSecRebarSectionFactory.GetSectionRebarSection(currentSecObj, currentColRebarMap.SecBar,
                                                                              dColRotAngle, current.Ex, current.Ey);
        }

        return ColLongSectionRebarComparisionHelperFactory.GetComparer(currentColSection, nextColSection);
    }

    private ColLongSectionOffsetHelper_Ex GetColumnOffsetHelper(int iColKey, int iColKeyAbove)
    {
        ColLongSectionOffsetHelper_Ex offsetHelper = null;

        try
        {
            // X runs along the section axis; Y is X turned 90 degrees left, or right when the view
            // is down-right, so every Y value's sign depends on that setting.
            Vector2D XDir = _axisSectDB.AxisDir.Normalize;
            Vector2D YDir;
            if (Utils.IsSectionViewDownRight() == false)
                YDir = XDir.RotateL90.Normalize;
            else
                YDir = XDir.RotateR90.Normalize;

            Column col = null;
            DBManager.Instance.GetColumn(iColKey, ref col);
            BarSection currentSec = null;
            DBManager.Instance.GetBarSection(col.SecID, ref currentSec);
            // Ex and Ey form a vector that is later projected onto XDir and YDir by dot products.
            Vector2D colDim = new Vector2D(col.Ex, col.Ey);
            double dColRotAngle = Utils.CalcColAbsoluteRotateAngleForViewInDegrees(XDir, col);

            // Projected widths of the rotated section along each view axis turn the column into an
            // axis-aligned rectangle in the view.
            double dColWidthXDir = currentSec.GetProjectedWidth(dColRotAngle, XDir);
            double dColWidthYDir = currentSec.GetProjectedWidth(dColRotAngle, YDir);

            Column aboveColumn = null;
            // iColKeyAbove may be -1; any exception in this block yields zero offsets.
            DBManager.Instance.GetColumn(iColKeyAbove, ref aboveColumn);
            BarSection aboveSec = null;
            DBManager.Instance.GetBarSection(aboveColumn.SecID, ref aboveSec);
            Vector2D aboveColDim = new Vector2D(aboveColumn.Ex, aboveColumn.Ey);
            double dAboveColRotAngle = Utils.CalcColAbsoluteRotateAngleForViewInDegrees(XDir, aboveColumn);

            double dAboveColWidthXDir = aboveSec.GetProjectedWidth(dAboveColRotAngle, XDir);
            double dAboveColWidthYDir = aboveSec.GetProjectedWidth(dAboveColRotAngle, YDir);

            double dCenterToCenterXDir = colDim * XDir;
            double dCenterToCenterYDir = colDim * YDir;
            Vector2D CenterToCenter_Col2Col = new Vector2D(dCenterToCenterXDir, dCenterToCenterYDir);
            double dCenterToCenterXDirAbove = aboveColDim * XDir;
            double dCenterToCenterYDirAbove = aboveColDim * YDir;
            Vector2D CenterToCenter_CurrentCol2AboveCol = new Vector2D(dCenterToCenterXDirAbove, dCenterToCenterYDirAbove);

            // Each rectangle is centred at minus its own projected Ex/Ey vector, which puts the
            // corners of both columns in one frame.
            Point2D leftBottomCornerPointOfCurrent = new Point2D(-dColWidthXDir / 2, -dColWidthYDir / 2) - CenterToCenter_Col2Col;
            Point2D rightTopCornerPointOfCurrent = new Point2D(+dColWidthXDir / 2, +dColWidthYDir / 2) - CenterToCenter_Col2Col;

            Point2D leftBottomCornerPointOfAboveCol = new Point2D(-dAboveColWidthXDir / 2, -dAboveColWidthYDir / 2) - CenterToCenter_CurrentCol2AboveCol;
            Point2D rightTopCornerPointOfAboveCol = new Point2D(+dAboveColWidthXDir / 2, +dAboveColWidthYDir / 2) - CenterToCenter_CurrentCol2AboveCol;

            // Offsets are corner differences, above minus current, per side. Example with Ex = Ey
            // = 0 for both: a 600 wide column spans -300 to 300 and a 500 wide column above spans
            // -250 to 250, so dOffsetX = 50 and dOffsetXOnRightSide = -50.
            double dOffsetX = leftBottomCornerPointOfAboveCol.x - leftBottomCornerPointOfCurrent.x;
            double dOffsetXOnRightSide = rightTopCornerPointOfAboveCol.x - rightTopCornerPointOfCurrent.x;
            double dOffsetY = leftBottomCornerPointOfAboveCol.y - leftBottomCornerPointOfCurrent.y;
            double dOffsetYOnRightSide = rightTopCornerPointOfAboveCol.y - rightTopCornerPointOfCurrent.y;

            // The swaps exchange the sides, so in the example the helper receives -50 first and 50
            // second; the Y pair is exchanged the same way.
            Utils.Swap(ref dOffsetX, ref dOffsetXOnRightSide);
            Utils.Swap(ref dOffsetYOnRightSide, ref dOffsetY);

            offsetHelper = new ColLongSectionOffsetHelper_Ex(dOffsetX, dOffsetXOnRightSide, dOffsetY, dOffsetYOnRightSide);
        }
        catch (Exception)
        {
            // Zero offsets let drawing continue as if both columns lined up.
            offsetHelper = new ColLongSectionOffsetHelper_Ex(0, 0, 0, 0);
        }

        return offsetHelper;
    }

    //해당 phase에서는 기둥 옆에 보거더는 하나만 존재한다.
    //소스에서 오류를 줄이기 위해서 이러한 가정 하에 위와 같이 메서드를 작성하였다.
    //column과 girder가 이어져 있다는 것이 확인되면, Girder 또는 Column의 Key를 Out 파라미터를 통해 출력한다.
    //만약에 기둥 옆에 다른 부재가 존재하면 -1이 리턴된다.(예외처리)
    private void ExistsMemberConnectedToColNode(int iColKey, int iColTopNodeID,
                                               out int iLeftGirderKey, out int iRightGirderKey,
                                               out int iBackGirderKey, out int iFrontGirderKey,
                                               out int iNextColumnKey)
    {
        // Keys of every horizontal-map member at the top node; the column itself can appear here
        // and is skipped by the key check below.
        T_Key_List memberList = _axisSectDB.NodeHorzMemb[iColTopNodeID];

        //init
        iLeftGirderKey = iRightGirderKey = iFrontGirderKey = iBackGirderKey = iNextColumnKey = -1;

        // Tables are tested in order, so a key in several tables takes the first match; when
        // several members fit one slot, the last in memberList wins.
        foreach (int iKey in memberList)
        {
            if (_drConnectedGirderTable.ContainsKey(iKey))
            {
                // A girder ending (NodeIDR) at the node is the left girder and one starting
                // (NodeIDL) there is the right one; a girder touching the node at neither end is
                // ignored.
                if (_drConnectedGirderTable[iKey].AbstractEntity.NodeIDR == iColTopNodeID)
                {
                    iLeftGirderKey = iKey;
                }
                else if (_drConnectedGirderTable[iKey].AbstractEntity.NodeIDL == iColTopNodeID)
                {
                    iRightGirderKey = iKey;
                }
            }
            else if (_drColumnTable.ContainsKey(iKey))
            {
                // The column above starts at this node, so its NodeIDL must equal it.
                if (iKey != iColKey
                    && _drColumnTable[iKey].AbstractEntity.NodeIDL == iColTopNodeID)
                {
                    iNextColumnKey = iKey;
                }
            }
            else if (_drCrossGirderBackTable.ContainsKey(iKey))
            {
                // Back and front cross girders are taken without checking their end nodes.
                iBackGirderKey = iKey;
            }
            else if (_drCrossGirderFrontTable.ContainsKey(iKey))
            {
                iFrontGirderKey = iKey;
            }
        }

        {
            // Second pass: any found member whose material type differs from the column's is reset
            // to -1. If the column's own material is not found, members are compared with the
            // literal Empty; if a member's lookup fails, its key is kept.
            string targetCrossSym = "Empty";
            Material targetCrossSymMat = null;
            if (DBManager.Instance.GetMaterial(_drColumnTable[iColKey].AbstractEntity.MatID, ref targetCrossSymMat))
                targetCrossSym = targetCrossSymMat.Type;
            if (iLeftGirderKey != -1)
            {
                if (DBManager.Instance.GetMaterial(_drConnectedGirderTable[iLeftGirderKey].AbstractEntity.MatID, ref targetCrossSymMat))
                    if (targetCrossSymMat.Type != targetCrossSym)
                        iLeftGirderKey = -1;
            }
            if (iRightGirderKey != -1)
            {
                if (DBManager.Instance.GetMaterial(_drConnectedGirderTable[iRightGirderKey].AbstractEntity.MatID, ref targetCrossSymMat))
                    if (targetCrossSymMat.Type != targetCrossSym)
                        iRightGirderKey = -1;
            }
            if (iFrontGirderKey != -1)
            {
                if (DBManager.Instance.GetMaterial(_drCrossGirderFrontTable[iFrontGirderKey].AbstractEntity.MatID, ref targetCrossSymMat))
                    if (targetCrossSymMat.Type != targetCrossSym)
                        iFrontGirderKey = -1;
            }
            if (iBackGirderKey != -1)
            {
                if (DBManager.Instance.GetMaterial(_drCrossGirderBackTable[iBackGirderKey].AbstractEntity.MatID, ref targetCrossSymMat))
                    if (targetCrossSymMat.Type != targetCrossSym)
                        iBackGirderKey = -1;
            }
            if (iNextColumnKey != -1)
            {
                if (DBManager.Instance.GetMaterial(_drColumnTable[iNextColumnKey].AbstractEntity.MatID, ref targetCrossSymMat))
                    if (targetCrossSymMat.Type != targetCrossSym)
                        iNextColumnKey = -1;
            }
        }
    }
};
}
