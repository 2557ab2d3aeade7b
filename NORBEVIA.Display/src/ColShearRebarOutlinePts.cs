/*
 * Builds the elevation-view geometry and captions for a column's hoop reinforcement.
 * GenerateShearRebarDrawUnit finds the column drawing and checks the section shape. It then runs
 * one point builder twice: once for the drawn boundary, region-divider and stirrup lines as
 * segments, and once with forDim set for lines on the member ends plus one caption per spacing
 * region, whose first and second points it splits into two lists. The builder records whether the
 * clear depth counts as one spacing region, and GetShearRebarSectPartList reads that flag, so it
 * must run after a builder call for the same column.
 */
using NORBEVIA.MathLib;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Text;
using NORBEVIA.Code;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Rebar;
using DBMS.AppDB.DataClass.Section;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.Display
{
    internal class ColShearRebarOutlinePts : ColRebarOutlinePts_Base
    {
        /// <summary>
        /// Set by GenerateShearRebarDrawUnit from the drawing table; the builder reads its corner
        /// points LU, LD, RU and RD, so it must be set before any builder call.
        /// </summary>
        protected AbsDrawSectHorizontalMember _drColumn;
        List<LineSegment> _colShearRebarOutline;

        /// <summary>
        /// One caption per spacing region, in the order the builder visits the regions.
        /// </summary>
        List<String> _listShearRebarString;
        /// <summary>
        /// Holds the first point of every line in the forDim list, that is, the end derived from
        /// the LU/RU side.
        /// </summary>
        Point2DList _listShearRebarPtsProjectedOnLeftBoundary;
        /// <summary>
        /// Holds the second point of every line in the forDim list, the end derived from the LD/RD
        /// side.
        /// </summary>
        Point2DList _listShearRebarPtsProjectedOnRightBoundary;

        List<ColSectPart> _listShearRebarColSectPart;
        /// <summary>
        /// Written by the builder on each call; true when the hoop data gives equal spacing over
        /// the clear depth or when three times the section's larger dimension exceeds the clear
        /// length.
        /// </summary>
        bool _equalHoopSpacingInClearDepth;

        /// <summary>
        /// 전단철근 캡션을 위한 모서리 축 출력 선분<br/>
        /// GenerateShearRebarDrawUnit 호출로 생성
        /// </summary>
        public List<LineSegment> ColShearRebarOutline
        {
            get { return _colShearRebarOutline; }
        }

        public List<String> ListShearrebarString
        {
            get { return _listShearRebarString; }
        }

        /// <summary>
        /// 전단철근 출력 선분들 View에 Project시킨 선분들<br/>
        /// 각각의 선분 하나당 2개의 View Point를 가지고 있음
        /// </summary>
        public Point2DList ListShearRebarPtsProjectedOnLeftBoundary
        {
            get { return _listShearRebarPtsProjectedOnLeftBoundary; }
        }

        public Point2DList ListShearRebarPtsProjectedOnRightBoundary
        {
            get { return _listShearRebarPtsProjectedOnRightBoundary; }
        }

        public List<ColSectPart> ListShearRebarColSectPart
        {
            get { return _listShearRebarColSectPart; }
        }


        /// <summary>
        /// Replaces all four output lists for the given column key; on any failure an exception is
        /// thrown and the lists that were not yet rebuilt keep their previous values.
        /// </summary>
        public void GenerateShearRebarDrawUnit(int iColKey)
        {
            // get column from column table
            if (!_drColumnTable.TryGetValue(iColKey, out _drColumn))
                throw new System.Exception("Column not found in drawing column table.");

            BarSection section = null;
            if (!DBManager.Instance.GetBarSection(_drColumn.AbstractEntity.SecID, ref section))
                throw new Exception("Bar section not found");

            // Only rectangular RC, rectangular SRC and circular RC sections get past this check.
            if (!section.IsRecShapeRC() && !section.IsRecShapeSRC() && !section.IsCircleShapeRC()) // 지원가능한 단면 형상이 아님
                throw new Exception("Bar section shape not supported");


            // The non-dimension build keeps the first-column and joint offsets on the boundary
            // lines; its captions are discarded.
            if (!Utils.Convert(this.CreateShearRebarOutlinePointsList(iColKey), out _colShearRebarOutline))
                throw new System.Exception("Unable to convert Point2DList to LineSegment");


            // GetPointsAtIndex
            List<Point2DList> ptsLists = this.CreateShearRebarOutlinePointsListProjectedOnDrawObject(iColKey,out _listShearRebarString);
            // Index 0 is the first point of each two-point line in the forDim list.
            if(!Utils.GetPointsAtIndex(ptsLists, 0, out _listShearRebarPtsProjectedOnLeftBoundary))
                throw new System.Exception("Unable to retrieve shear rebar start points from list of lines");
            if(!Utils.GetPointsAtIndex(ptsLists, 1, out _listShearRebarPtsProjectedOnRightBoundary))
                throw new System.Exception("Unable to retrieve shear rebar end points from list of lines");

            // This list is built after the strings above and reuses their clear-depth decision,
            // so a maintainer must keep both with the same region order and count.
            _listShearRebarColSectPart = this.GetShearRebarSectPartList(iColKey);
        }



        private List<Point2DList> GetShearRebarPointList(int iColKey)
        {
            try
            {
                return CreateShearRebarOutlinePointsList(iColKey);
            }
            catch (Exception e)
            {
                MessageBoxEx2.Show(e.Message);
            }

            return new List<Point2DList>();
        }

        /// <summary>
        /// Dimension variant: the boundary lines sit on the member ends and the captions are
        /// returned.
        /// </summary>
        private List<Point2DList> CreateShearRebarOutlinePointsListProjectedOnDrawObject(int iColKey,out List<string> listShearRebarString)
        {
            return this.CreateShearRebarOutlinePointsList(iColKey, true, out listShearRebarString);
        }

        /// <summary>
        /// Drawing variant; the captions produced alongside are dropped.
        /// </summary>
        private List<Point2DList> CreateShearRebarOutlinePointsList(int iColKey)
        {
            List<string> listShearRebarString;
            return this.CreateShearRebarOutlinePointsList(iColKey, false, out listShearRebarString);
        }

        /// <summary>
        /// The order is EndI, Middle, EndJ and then BeamColumnConn, or Middle and then
        /// BeamColumnConn when the hoop spacing is equal over the clear depth, or Middle alone
        /// when it is equal throughout. Callers pair these
        /// entries by index with the label strings.
        /// </summary>
        private List<ColSectPart> GetShearRebarSectPartList(int iColKey)
        {
            // The three shapes of this list give one, two or four entries, matching the one, two
            // or four captions the builder writes for the same flags.
            List<ColSectPart> listShearRebarSectPart = new List<ColSectPart>();

            // retrieve column rebar structure
            ColumnRebar colBar = null;
            DBManager.Instance.GetColumnRebar(iColKey, ref colBar);

            // Example: equal spacing in clear depth but not throughout gives Middle then
            // BeamColumnConn; equal throughout gives Middle alone.
            if (_equalHoopSpacingInClearDepth || colBar.SecBar.HoopBar.EqualHoopThroughout())
            {
                listShearRebarSectPart.Add(ColSectPart.Middle);
            }
            else
            {
                listShearRebarSectPart.Add(ColSectPart.EndI);
                listShearRebarSectPart.Add(ColSectPart.Middle);
                listShearRebarSectPart.Add(ColSectPart.EndJ);
            }
            if (!colBar.SecBar.HoopBar.EqualHoopThroughout())
                listShearRebarSectPart.Add(ColSectPart.BeamColumnConn);
            return listShearRebarSectPart;
        }

        /// <summary>
        /// Builds "diameter/spacing" captions from the hoop data alone, EndJ before EndI.
        /// </summary>
        private List<string> GetShearRebarStringList(int iColKey)
        {
            // retrieve column rebar structure
            ColumnRebar colBar = null;
            DBManager.Instance.GetColumnRebar(iColKey, ref colBar);

            // outline list
            List<string> listShearRebarString = new List<string>();

            if (colBar.SecBar.HoopBar.EqualHoopInClearDepth())
            {
                listShearRebarString.Add(ParaManager.Instance.GetCurrentRebar(colBar.SecBar.HoopBar.Dia) + "/" + colBar.SecBar.HoopBar.Space.ToString());
            }
            else
            {
                listShearRebarString.Add(ParaManager.Instance.GetCurrentRebar(colBar.SecBar.HoopBar.Dia_EndJ) + "/" + colBar.SecBar.HoopBar.Space_EndJ.ToString());
                listShearRebarString.Add(ParaManager.Instance.GetCurrentRebar(colBar.SecBar.HoopBar.Dia) + "/" + colBar.SecBar.HoopBar.Space.ToString());
                listShearRebarString.Add(ParaManager.Instance.GetCurrentRebar(colBar.SecBar.HoopBar.Dia_EndI) + "/" + colBar.SecBar.HoopBar.Space_EndI.ToString());
            }
            listShearRebarString.Add(ParaManager.Instance.GetCurrentRebar(colBar.SecBar.HoopBar.Dia_Jnt) + "/" + colBar.SecBar.HoopBar.Space_Jnt.ToString());
            return listShearRebarString;
        }

        private List<Point2DList> CreateShearRebarOutlinePointsList(int iColKey, bool forDim,
            out List<string> listShearRebarString)
        {
            // retrieve min cover distance from code
            double minLeftCoverDist = ParaManager.Instance.ColumnCode.Cover_Outer; // cover_dist (gotten factored with Scale already)
            // outer
            double minRighCoverDist = ParaManager.Instance.ColumnCode.Cover_Outer; // cover_dist (gotten factored with Scale already)

            // Each holds the spacing used as the step along the stretch currently being filled,
            // reassigned per region below.
            double rebarDistFromLeftcolCenter; // distance of rebar from column center along left edge
            double rebarDistFromRightcolCenter; // distance of rebar from column center along right edge


            // retrieve column rebar structure
            ColumnRebar colBar = null;
            DBManager.Instance.GetColumnRebar(iColKey, ref colBar);


            double longDistBetweenTwoRow1StartPoints = Math.Max(colBar.SecBar.HoopBar.Space_EndI, colBar.SecBar.HoopBar.Space_EndJ); // longDistBetweenTwoRow1StartPoints : longitudinal distance that
                                                                                                                                     // separates two row 1 start points


            listShearRebarString = new List<string>();
            List<Point2DList> listOfRebarOutlineGroup = new List<Point2DList>();

            #region get distances from column center to end of outer main rebar at left edge and right edge
            double y;
            double colDepth = Math.Abs(_drColumn.RU.y - _drColumn.RD.y);
            double maxColBeamDepth = GetMaxHorzMemberDepthAtNode(_drColumn.AbstractEntity.NodeIDR);


            // extend along column edges from right node of column till the bottom is reached 
            Vector2D ortho_v = new Vector2D(_drColumn.LU, _drColumn.RU).Normalize;
            Vector2D column_width_v = new Vector2D(_drColumn.LU, _drColumn.LD).Normalize;
            Vector2D column_depth_v = new Vector2D(_drColumn.LD, _drColumn.RD).Normalize;
            Vector2D reverse_column_width_v = new Vector2D(_drColumn.LD, _drColumn.LU).Normalize;

            // The cover is turned into a signed amount across the column: the rotated LU-to-RU
            // direction, scaled by cover, is multiplied by the width direction (a scalar result)
            // and divided by that direction's length. The sign then says which way OffsetX must
            // move the LU/RU-side end, while the LD/RD-side end gets the opposite sign.
            Vector2D outwardOffsetDir = ortho_v.RotateR90 * minLeftCoverDist;
            minLeftCoverDist = outwardOffsetDir * column_width_v / column_width_v.AbsoluteValue;

            // Depth of the deepest horizontal member at the RU/RD-end node; the joint region
            // starts this far back from the RU/RD corners.
            y = this.GetMaxHorzMemberDepthAtNode(_drColumn.AbstractEntity.NodeIDR);

            #endregion
            #region Points defining outl
            Point2DList leftColEdge = new Point2DList(new Point2D[]
                {
                        (_drColumn.LU + longDistBetweenTwoRow1StartPoints / 2 * ortho_v).OffsetX(minLeftCoverDist),
                        (_drColumn.LD + longDistBetweenTwoRow1StartPoints / 2 * column_depth_v).OffsetX(-minLeftCoverDist)
                });
            Point2DList rightColEdge = new Point2DList(new Point2D[]
                {
                        (_drColumn.RU - (y + minRighCoverDist) * ortho_v).OffsetX(minLeftCoverDist),
                        (_drColumn.RD - (y + minRighCoverDist) * column_depth_v).OffsetX(-minLeftCoverDist)
                });
            Point2DList rightColEdge2 = new Point2DList(new Point2D[]
                {
                        (_drColumn.RU - (minRighCoverDist + 20) * ortho_v).OffsetX(minLeftCoverDist),
                        (_drColumn.RD - (minRighCoverDist + 20) * column_depth_v).OffsetX(-minLeftCoverDist)
                });

            Point2DList rebarPoints_OnEdgeOfLeftCol = new Point2DList(new Point2D[]
            {
                Utils.GetDivisionPoint(leftColEdge[0], rightColEdge[0], 0.25, 0.75),
                Utils.GetDivisionPoint(leftColEdge[1], rightColEdge[1], 0.25, 0.75),
            });
            Point2DList rebarPoints_OnEdgeOfRightCol = new Point2DList(new Point2D[]
            {
                Utils.GetDivisionPoint(leftColEdge[0], rightColEdge[0], 0.75, 0.25),
                Utils.GetDivisionPoint(leftColEdge[1], rightColEdge[1], 0.75, 0.25),
            });


            bool equalHoopSpacingInClearDepth = colBar.SecBar.HoopBar.EqualHoopInClearDepth();
            bool equalHoopSpacingThroughout = colBar.SecBar.HoopBar.EqualHoopThroughout();
            // IndexOf gives -1 for a key not in the column line, so such a column counts as
            // neither first nor last unless the list is empty.
            bool isFirstColumn = _listColLineColKeys.IndexOf(iColKey) == 0;
            bool isLastColumn = _listColLineColKeys.IndexOf(iColKey) == _listColLineColKeys.Count - 1;

            double final_column_width_left = colBar.SecBar.HoopBar.Space_EndI;
            double final_column_width_right = colBar.SecBar.HoopBar.Space_EndJ;
            // Interior columns pull the end boundary back by the joint spacing; the last column
            // pulls it back by the cover.
            double final_column_width_right_edgeOffset =
                !isLastColumn
                    ? colBar.SecBar.HoopBar.Space_Jnt
                    : minLeftCoverDist;

            // Only the first column shifts its start boundary, by the cover; the others start on
            // the corner.
            double final_column_width_left_edgeOffset =
                !isFirstColumn
                    ? 0
                    : minLeftCoverDist;

            // Start and end of the joint-region divider: the RU and RD corners moved back along
            // the edge by the horizontal member depth.
            Point2D column_width_left_edge = _drColumn.RU - y * ortho_v;
            Point2D column_width_right_edge = _drColumn.RD - y * column_depth_v;

            Point2DList leftColumnEdge = new Point2DList(new[]
            {
                _drColumn.LU.Offset(minLeftCoverDist, final_column_width_left_edgeOffset),
                _drColumn.LD.Offset(-minLeftCoverDist, final_column_width_left_edgeOffset),
            });
            Point2DList column_width_left_rebar = new Point2DList(new[]
            {
                column_width_left_edge.OffsetX(minLeftCoverDist),
                column_width_right_edge.OffsetX(-minLeftCoverDist)
            });
            Point2DList rightColumnEdge = new Point2DList(new[]
            {
                _drColumn.RU.Offset(minLeftCoverDist, -final_column_width_right_edgeOffset),
                _drColumn.RD.Offset(-minLeftCoverDist, -final_column_width_right_edgeOffset)
            });


            DBMS.AppDB.DataClass.Model.Column column = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetColumn(iColKey, ref column);
            BarSection oSection = null;
            DBMS.AppDB.DataClass.DBManager.Instance.GetBarSection(column.SecID, ref oSection);

            // Representative width: the larger of the section's maximum height and width.
            double oSectionMaxWidth = Math.Max(oSection.GetMaxHeight(), oSection.GetMaxWidth());   // 대표 너비

            // 기둥길이 
            double oLen = column_width_left_edge.GetDistance(_drColumn.LU);

            // 전단철근 기본지역 길이가 기둥 길이보다 길면 
            equalHoopSpacingInClearDepth = equalHoopSpacingInClearDepth || ((oSectionMaxWidth * 3) > oLen);
            // Kept for GetShearRebarSectPartList, which needs the same decision to order its parts
            // like the captions.
            _equalHoopSpacingInClearDepth = equalHoopSpacingInClearDepth;

            double unfactored_shearRebar_length_criticalRegion_I = colBar.SecBar.HoopBar.Length_EndJ;
            double unfactored_shearRebar_length_criticalRegion_J = colBar.SecBar.HoopBar.Length_EndI;
            double criticalRegionLength = RebarCode_IT.INST.GetColumnCriticalDist(oLen, oSectionMaxWidth, ParaManager.Instance.SeismicType); // 비내진 설계에서는 고려 안함.

            // 기본지역 길이 입력되지 않았을 때 최소치로 채워줌(입력 칸 자체가 없으니까)
            if (unfactored_shearRebar_length_criticalRegion_I == 0)
                unfactored_shearRebar_length_criticalRegion_I = Math.Ceiling(criticalRegionLength / final_column_width_right) * final_column_width_right;
            if (unfactored_shearRebar_length_criticalRegion_J == 0)
                unfactored_shearRebar_length_criticalRegion_J = Math.Ceiling(criticalRegionLength / final_column_width_left) * final_column_width_left;


            #endregion

            // Unit direction from the start boundary toward the joint divider, used to place the
            // two critical-region dividers.
            Vector2D col_depth_unit_v = new Vector2D(leftColumnEdge[0], column_width_left_rebar[0]).Normalize;


            // Divider ending the start-side critical region, measured from the LU/LD corners
            // without the first-column offset.
            Point2DList line_1 = new Point2DList(new[]
            {
                    _drColumn.LU.OffsetX(minLeftCoverDist) + col_depth_unit_v*unfactored_shearRebar_length_criticalRegion_J, 
                    _drColumn.LD.OffsetX(-minLeftCoverDist) + col_depth_unit_v * unfactored_shearRebar_length_criticalRegion_J

            });
            // Divider starting the end-side critical region, measured back from the joint divider.
            Point2DList line_2 = new Point2DList(new[]
            {
                    column_width_left_edge.OffsetX(minLeftCoverDist) - col_depth_unit_v*unfactored_shearRebar_length_criticalRegion_I,
	                column_width_right_edge.OffsetX(-minLeftCoverDist) - col_depth_unit_v * unfactored_shearRebar_length_criticalRegion_I

            });
            #region Lines
            // line_3 and line_7 are the cross lines at the LU/LD and RU/RD corners with only the
            // cover applied; the forDim build uses them in place of the offset boundaries.
            Point2DList line_3 = new Point2DList(new[]
            {
                   _drColumn.LU.OffsetX(minLeftCoverDist),
	            _drColumn.LD.OffsetX(-minLeftCoverDist)

            });


            // The joint divider, used by the forDim build in place of column_width_left_rebar,
            // which has the same points.
            Point2DList line_5 = new Point2DList(new[]
            {
                    column_width_left_edge.OffsetX(minLeftCoverDist),
	                column_width_right_edge.OffsetX(-minLeftCoverDist)

            });
            Point2DList line_7 = new Point2DList(new[]
            {
                _drColumn.RU.OffsetX(minLeftCoverDist),
	            _drColumn.RD.OffsetX(-minLeftCoverDist)

            });

            #endregion
            // Both branches add their lines in the same order (start, the two critical dividers,
            // joint divider, end) and stirrup lines follow, so the drawing and dimension lists
            // line up index by index.
            if (forDim)
            {
                listOfRebarOutlineGroup.Add(line_3);
                if (!equalHoopSpacingInClearDepth)
                {
                    listOfRebarOutlineGroup.Add(line_1);
                    listOfRebarOutlineGroup.Add(line_2);
                }
                if (!equalHoopSpacingThroughout)
                    listOfRebarOutlineGroup.Add(line_5);
                listOfRebarOutlineGroup.Add(line_7);
            }
            else
            {
                listOfRebarOutlineGroup.Add(leftColumnEdge);
                if (!equalHoopSpacingInClearDepth)
                {
                    listOfRebarOutlineGroup.Add(line_1);
                    listOfRebarOutlineGroup.Add(line_2);
                }
                if (!equalHoopSpacingThroughout)
                    listOfRebarOutlineGroup.Add(column_width_left_rebar);
                listOfRebarOutlineGroup.Add(rightColumnEdge);
            }

            // Equal throughout: one spacing over the whole length from the start to the end
            // boundary. Example: a distance of 2950 at spacing 300 gives ceiling 9.83 = 10, plus
            // 1, so 11 bars; the loop draws i = 1 to 9, as the two boundary lines already stand
            // for the end bars. A zero spacing gives 0 bars and no loop.
            if (equalHoopSpacingThroughout)
            {
                rebarDistFromLeftcolCenter = colBar.SecBar.HoopBar.Space;
                double length = Geo2D.GetDistance(leftColumnEdge[0], rightColumnEdge[0]);
                int numOfBars =
                    rebarDistFromLeftcolCenter == 0
                        ? 0
                        : (int)Math.Ceiling(Geo2D.GetDistance(leftColumnEdge[0], rightColumnEdge[0]) /
                                            rebarDistFromLeftcolCenter) + 1;

                listShearRebarString.Add(this.GetRebarString(numOfBars,
                    colBar.SecBar.HoopBar.Dia,
                    colBar.SecBar.HoopBar.Space));

                if (ParaManager.Instance.ColumnCode.ShowStirrup)
                {
                    for (int i = 1; i <= numOfBars - 2; i++)
                    {
                        // Each stirrup line steps both ends by the same amount, the first along
                        // the LU-RU edge and the second along the LD-RD edge.
                        Point2D point1 = new Point2D(leftColumnEdge[0]);
                        point1 += (rebarDistFromLeftcolCenter * i) * ortho_v;

                        Point2D point2 = new Point2D(leftColumnEdge[1]);
                        point2 += (rebarDistFromLeftcolCenter * i) * column_depth_v;

                        Point2DList lines = new Point2DList(new Point2D[] { point1, point2 });
                        listOfRebarOutlineGroup.Add(lines);
                    }
                }
            }
            else if (equalHoopSpacingInClearDepth)
            {
                rebarDistFromLeftcolCenter = colBar.SecBar.HoopBar.Space;
                int numOfBars =
                    rebarDistFromLeftcolCenter == 0
                        ? 0
                        : (int)Math.Floor(Geo2D.GetDistance(leftColumnEdge[0], column_width_left_rebar[0]) /
                                            rebarDistFromLeftcolCenter) + 1;

                listShearRebarString.Add(this.GetRebarString(numOfBars,
                    colBar.SecBar.HoopBar.Dia,
                    colBar.SecBar.HoopBar.Space));

                if (ParaManager.Instance.ColumnCode.ShowStirrup)
                {
                    for (int i = 1; i <= numOfBars - 2; i++)
                    {
                        Point2D point1 = new Point2D(leftColumnEdge[0]);
                        point1 += (rebarDistFromLeftcolCenter * i) * ortho_v;

                        Point2D point2 = new Point2D(leftColumnEdge[1]);
                        point2 += (rebarDistFromLeftcolCenter * i) * column_depth_v;

                        Point2DList lines = new Point2DList(new Point2D[] { point1, point2 });
                        listOfRebarOutlineGroup.Add(lines);
                    }
                }

                // Joint region, from the joint divider to the end boundary, at the joint spacing.
                rebarDistFromRightcolCenter = colBar.SecBar.HoopBar.Space_Jnt;
                numOfBars =
                    rebarDistFromRightcolCenter == 0
                        ? 0
                        : (int)Math.Floor(Geo2D.GetDistance(column_width_left_rebar[0], rightColumnEdge[0]) /
                                            rebarDistFromRightcolCenter) + 1;
                // GetRebarStringCenter formats exactly like GetRebarString.
                listShearRebarString.Add(GetRebarStringCenter(numOfBars,
                    colBar.SecBar.HoopBar.Dia_Jnt,
                    colBar.SecBar.HoopBar.Space_Jnt));

                if (ParaManager.Instance.ColumnCode.ShowStirrup)
                    for (int i = 1; i <= numOfBars - 2; i++)
                    {
                        Point2D point1 = new Point2D(column_width_left_rebar[0]);
                        point1 += (rebarDistFromRightcolCenter * i) * ortho_v;

                        Point2D point2 = new Point2D(column_width_left_rebar[1]);
                        point2 += (rebarDistFromRightcolCenter * i) * column_depth_v;

                        Point2DList lines = new Point2DList(new Point2D[] { point1, point2 });
                        listOfRebarOutlineGroup.Add(lines);
                    }
            }
            else
            {
                // critical region 1
                rebarDistFromLeftcolCenter = colBar.SecBar.HoopBar.Space_EndI;
                // Start-side critical region at the EndI spacing, counted from the start boundary
                // to line_1 with both ends included.
                int numOfBars =
                    rebarDistFromLeftcolCenter == 0
                        ? 0
                        : (int)Math.Floor(Geo2D.GetDistance(leftColumnEdge[0], line_1[0]) / rebarDistFromLeftcolCenter) + 1;

                listShearRebarString.Add(this.GetRebarString(numOfBars,
                    colBar.SecBar.HoopBar.Dia_EndI,
                    colBar.SecBar.HoopBar.Space_EndI));

                if (ParaManager.Instance.ColumnCode.ShowStirrup)
                    for (int i = 1; i <= numOfBars - 2; i++)
                    {
                        Point2D point1 = new Point2D(leftColumnEdge[0]);
                        point1 += (rebarDistFromLeftcolCenter * i) * ortho_v;

                        Point2D point2 = new Point2D(leftColumnEdge[1]);
                        point2 += (rebarDistFromLeftcolCenter * i) * column_depth_v;

                        Point2DList lines = new Point2DList(new Point2D[] { point1, point2 });
                        listOfRebarOutlineGroup.Add(lines);
                    }

                rebarDistFromLeftcolCenter = colBar.SecBar.HoopBar.Space;
                // Middle region: ceiling minus 1 counts only the bars strictly between line_1 and
                // line_2, whose divider bars belong to the end regions. Example: 1500 at spacing
                // 200 gives ceiling 7.5 = 8, minus 1, so 7.
                numOfBars =
                    rebarDistFromLeftcolCenter == 0
                        ? 0
                        : (int)Math.Ceiling(Geo2D.GetDistance(line_1[0], line_2[0]) / rebarDistFromLeftcolCenter) - 1;

                listShearRebarString.Add(GetRebarStringCenter(numOfBars,
                    colBar.SecBar.HoopBar.Dia,
                    colBar.SecBar.HoopBar.Space));

                // This loop does not use numOfBars; it keeps stepping while the next point's y
                // coordinate stays at or below line_2's. Only y is compared, so at an exact
                // multiple (1500 at 250) it also draws a line on line_2 itself.
                for (int i = 1;
                    ParaManager.Instance.ColumnCode.ShowStirrup &&
                    rebarDistFromLeftcolCenter != 0 &&
                    (line_1[0] + rebarDistFromLeftcolCenter * i * ortho_v).y <= line_2[0].y;
                    i++)
                {
                    Point2D point1 = new Point2D(line_1[0]);
                    point1 += (rebarDistFromLeftcolCenter * i) * ortho_v;

                    Point2D point2 = new Point2D(line_1[1]);
                    point2 += (rebarDistFromLeftcolCenter * i) * column_depth_v;

                    Point2DList lines = new Point2DList(new Point2D[] { point1, point2 });
                    listOfRebarOutlineGroup.Add(lines);
                }

                // critical region 2
                rebarDistFromLeftcolCenter = colBar.SecBar.HoopBar.Space_EndJ;
                // End-side critical region at the EndJ spacing, from line_2 to the joint divider
                // with both ends counted.
                numOfBars =
                    rebarDistFromLeftcolCenter == 0
                        ? 0
                        : (int)Math.Floor(Geo2D.GetDistance(line_2[0], column_width_left_rebar[0]) /
                                            rebarDistFromLeftcolCenter) + 1;

                listShearRebarString.Add(this.GetRebarString(numOfBars,
                    colBar.SecBar.HoopBar.Dia_EndJ,
                    colBar.SecBar.HoopBar.Space_EndJ));

                if (ParaManager.Instance.ColumnCode.ShowStirrup)
                    for (int i = 1; i <= numOfBars - 2; i++)
                    {
                        Point2D point1 = new Point2D(line_2[0]);
                        point1 += (rebarDistFromLeftcolCenter * i) * ortho_v;

                        Point2D point2 = new Point2D(line_2[1]);
                        point2 += (rebarDistFromLeftcolCenter * i) * column_depth_v;

                        Point2DList lines = new Point2DList(new Point2D[] { point1, point2 });
                        listOfRebarOutlineGroup.Add(lines);
                    }


                rebarDistFromRightcolCenter = colBar.SecBar.HoopBar.Space_Jnt;
                numOfBars =
                    rebarDistFromRightcolCenter == 0
                        ? 0
                        : (int)Math.Floor(Geo2D.GetDistance(column_width_left_rebar[0], rightColumnEdge[0]) /
                                            rebarDistFromRightcolCenter) + 1;

                listShearRebarString.Add(GetRebarStringCenter(numOfBars,
                    colBar.SecBar.HoopBar.Dia_Jnt,
                    colBar.SecBar.HoopBar.Space_Jnt));
                // As in the middle region, the loop is bounded by the y coordinate of the end
                // boundary rather than by the bar count.
                for (int i = 1;
                    ParaManager.Instance.ColumnCode.ShowStirrup &&
                    rebarDistFromRightcolCenter != 0 &&
                    (column_width_left_rebar[0] + rebarDistFromRightcolCenter * i * ortho_v).y <=
                    rightColumnEdge[0].y;
                    i++)
                {
                    Point2D point1 = new Point2D(column_width_left_rebar[0]);
                    point1 += (rebarDistFromRightcolCenter * i) * ortho_v;

                    Point2D point2 = new Point2D(column_width_left_rebar[1]);
                    point2 += (rebarDistFromRightcolCenter * i) * column_depth_v;

                    Point2DList lines = new Point2DList(new Point2D[] { point1, point2 });
                    listOfRebarOutlineGroup.Add(lines);
                }
            }


            return listOfRebarOutlineGroup;
        }
        /// <summary>
        /// Caption form is count, rebar name, a slash and the spacing converted to the current
        /// length unit; for example 9 bars give "9" followed by the rebar text, "/" and the spacing
        /// text.
        /// </summary>
        private string GetRebarString(int num, string dia, double length)
        {
            string str_rebar = ParaManager.Instance.GetCurrentRebar(dia);
            double str_length = ParaManager.Instance.GetConvertedLength(length);
            string str_lengthUnit = ParaManager.GetLengthStringUnitForSpace(str_length);

            return string.Format("{0}{1}/{2}", num, str_rebar, str_lengthUnit);
        }
        private string GetRebarStringCenter(int num, string dia, double length)
        {
            string str_rebar = ParaManager.Instance.GetCurrentRebar(dia);
            double str_length = ParaManager.Instance.GetConvertedLength(length);
            string str_lengthUnit = ParaManager.GetLengthStringUnitForSpace(str_length);

            return string.Format("{0}{1}/{2}", num, str_rebar, str_lengthUnit);
        }
    }
}
