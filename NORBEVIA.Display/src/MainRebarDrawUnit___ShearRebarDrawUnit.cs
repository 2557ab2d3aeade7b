/*
 * Holds the drawing data for a column's reinforcement elevation: main rebar outlines with their
 * labels and cutoff marks, and shear rebar zones projected onto the left and right boundaries.
 * Both classes keep the list objects passed to their constructors, so clipping, removal and
 * clearing change the caller's lists too. MainRebarDrawUnit keeps several lists that run in
 * parallel by outline index. It clips outlines to a band between a top and a bottom level, and it
 * builds one grouped label for all outlines that share a mark point. ShearRebarDrawUnit treats
 * zone i as the span between projected points i and i+1 and returns that span with the zone's
 * label and section part.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MiviTro.Geometry;
using NORBEVIA.MathLib;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Outline index o selects matching entries in the outline, bend-mark, mark, left/right
    /// boundary, position, label and shape lists, and RemoveOutlineAt keeps them aligned; the
    /// cutoff point and distance lists use their own index.
    /// </summary>
    public class MainRebarDrawUnit
    {
        List<Point2DList> _listMainRebarOutlineList;
        List<Point2DList> _listMainRebarBendInwardMark;
        readonly Point2DList _listMainRebarMark;
        readonly Point2DList _listPointOnLeftBoundary;
        readonly Point2DList _listPointOnRightBoundary;
        readonly Point2DList _listMainRebarPos;
        readonly List<Point2DList> _listmainRebarCutoffPoints;
        readonly List<string> _listCutoffDistString;
        readonly List<string> _listMainRebarString;
        /// <summary>
        /// Distance between the point returned by Xmax of the mark list and the point returned by
        /// Xmin of the left-boundary list, fixed at construction.
        /// </summary>
        readonly double _dDistRebarMarkLeftRight;
        readonly List<ColMainRebarShape> _listMainRebarShape;

        /// <summary>
        /// The fields keep the same list objects the caller passed, not copies.
        /// </summary>
        public MainRebarDrawUnit(
            ref List<Point2DList> listMainRebarOutlineList,
            ref List<Point2DList> listMainRebarBendInwardMark,
            ref Point2DList listMainRebarMark,
            ref Point2DList listPointOnLeftBoundary,
            ref Point2DList listPointOnRightBoundary,
            ref Point2DList listMainRebarPos,
            ref List<string> listMainRebarString,
            ref List<Point2DList> listMainRebarCutoffPoints,
            ref List<string> listCutoffDistances,
            ref List<ColMainRebarShape> listMainRebarShape)
        {
            _listMainRebarOutlineList = listMainRebarOutlineList;
            _listMainRebarMark = listMainRebarMark;
            _listMainRebarString = listMainRebarString;
            _listPointOnLeftBoundary = listPointOnLeftBoundary;
            _listMainRebarPos = listMainRebarPos;
            _listMainRebarBendInwardMark = listMainRebarBendInwardMark;
            _listPointOnRightBoundary = listPointOnRightBoundary;
            _listmainRebarCutoffPoints = listMainRebarCutoffPoints;
            _listCutoffDistString = listCutoffDistances;
            _dDistRebarMarkLeftRight = Geo2D.GetDistance(listMainRebarMark.Xmax, listPointOnLeftBoundary.Xmin);
            _listMainRebarShape = listMainRebarShape;
        }

        /// <summary>
        /// Walks outlines from last to first so that RemoveOutlineAt does not shift indices still
        /// to be visited. An outline lying wholly at or above the top level, or wholly at or below
        /// the bottom level, is removed from every parallel list. Vertices are split and trimmed
        /// only when isExeceptedColumn is true; otherwise surviving outlines keep their geometry,
        /// and only their bend marks are trimmed.
        /// </summary>
        public void BreakAndOmitOutlinesAboveAndBelowLevel(Point2D ptTop1, Point2D ptTop2, Point2D ptBot1, Point2D ptBot2, bool isExeceptedColumn = false)
        {
            for (int o = _listMainRebarOutlineList.Count - 1; o >= 0; o--)
            {
                Point2DList outline = _listMainRebarOutlineList[o];
                ColMainRebarShape outlineShape = _listMainRebarShape[o];
                // With the top level at y=3000, an outline whose lowest point is at y=3000 or
                // higher is dropped; touching the level counts as outside.
                if (Constants.EqualGreaterthan(outline.Ymin.y, ptTop1.y) || Constants.EqualLessthan(outline.Ymax.y, ptBot1.y))
                {
                    RemoveOutlineAt(o);
                }
                else
                {
                    for (int i = 0; i < outline.Count - 1; i++)
                    {
                        Point2D ptIntersect = default(Point2D);
                        // Only the first segment that meets the top level line gets the new
                        // vertex, because the loop breaks after inserting it.
                        if (Geo2D.GetIntersectPointByExtendedFirstLine(ptTop1, ptTop2, outline[i], outline[i + 1], ref ptIntersect))
                        {
                            if (isExeceptedColumn)
                            {
                                // Inserting at i+1 splits segment i in two, and a zero length
                                // entry goes into LengthList at i+1 so its count still tracks the
                                // segments.
                                outline.Insert(i + 1, ptIntersect);
                                outlineShape.LengthList.Insert(i + 1, new double());
                                break;
                            }
                        }
                    }
                    for (int i = 0; i < outline.Count - 1; i++)
                    {
                        Point2D ptIntersect = default(Point2D);
                        if (Geo2D.GetIntersectPointByExtendedFirstLine(ptBot1, ptBot2, outline[i], outline[i + 1], ref ptIntersect))
                        {
                            if (isExeceptedColumn)
                            {
                                // The bottom split also adds a vertex at i+1, but its zero length
                                // entry is inserted at i.
                                outline.Insert(i + 1, ptIntersect);
                                outlineShape.LengthList.Insert(i, new double());
                                break;
                            }
                        }
                    }
                    // Runs backwards so that RemoveAt does not skip the next vertex. The
                    // comparisons are strict, so the intersection points inserted above, which lie
                    // exactly on the levels, survive. A vertex above the top level drops
                    // LengthList entry i-1, and one below the bottom level drops entry i.
                    for (int i = outline.Count - 1; i >= 0; i--)
                        if (Constants.Greaterthan(outline[i].y, ptTop1.y) && isExeceptedColumn != false)
                        {
                            outline.RemoveAt(i);
                            outlineShape.LengthList.RemoveAt(i - 1);
                        }
                        else
                            if (Constants.Lessthan(outline[i].y, ptBot1.y))
                            {
                                if (isExeceptedColumn)
                                {
                                    outline.RemoveAt(i);
                                    outlineShape.LengthList.RemoveAt(i);
                                }
                            }
                    // Bend marks of this outline that lie strictly outside the band are removed
                    // whatever isExeceptedColumn is.
                    for (int i = _listMainRebarBendInwardMark[o].Count - 1; i >= 0; i--)
                    {
                        if (Constants.Greaterthan(_listMainRebarBendInwardMark[o][i].y, ptTop1.y))
                            _listMainRebarBendInwardMark[o].RemoveAt(i);
                        else if (Constants.Lessthan(_listMainRebarBendInwardMark[o][i].y, ptBot1.y))
                            _listMainRebarBendInwardMark[o].RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// These properties return the live lists, so callers see the effect of clipping and
        /// removal.
        /// </summary>
        public List<Point2DList> MainRebarOutlineList
        {
            get { return _listMainRebarOutlineList; }
        }
        public List<Point2DList> MainRebarBendInwardmark
        {
            get { return _listMainRebarBendInwardMark; }
        }
        public Point2DList MainRebarPosList
        {
            get { return _listMainRebarPos; }
        }

        public List<ColMainRebarShape> MainRebarShapeList
        {
            get { return _listMainRebarShape; }
        }

        public List<string> MainRebarStringList
        {
            get { return _listMainRebarString; }
        }

        public int GetCutoffCount()
        {
            return _listmainRebarCutoffPoints.Count;
        }

        public int GetOutlineCount()
        {
            return _listMainRebarOutlineList.Count;
        }


        /// <summary>
        /// The index is checked against the distance-string list, and the start and end are the
        /// first two points of the matching cutoff point list.
        /// </summary>
        public bool GetCutoffMarkInfo(int iCutoffIndex, ref string sCutoffString, ref Point2D ptCutoffStart, ref Point2D ptCutoffEnd)
        {
            if (iCutoffIndex < 0 || iCutoffIndex >= _listCutoffDistString.Count)
                return false;
            sCutoffString = _listCutoffDistString[iCutoffIndex];
            ptCutoffStart = _listmainRebarCutoffPoints[iCutoffIndex][0];
            ptCutoffEnd = _listmainRebarCutoffPoints[iCutoffIndex][1];
            return true;
        }
        /// <summary>
        /// All outputs get defaults first so every return path has them set. Returns false past the
        /// label count, or when the label is "NOMARK", in which case the points are still filled
        /// in. Outlines whose mark equals this one (Point2D.Equals) form a group. The depth index
        /// counts group members whose position y is lower than this outline's, so the topmost
        /// member gets 0. Only that member receives the combined label; the others get an empty
        /// string, so the group is labelled once.
        /// </summary>
        public bool GetOutlineMarkInfoUptoBoundary(int iOutlineIndex, out string sMainRebarString, out Point2D ptOnOutline, out Point2D ptOnBoundary, out int iDepthIndex, out int iWidthIndex)
        {
            ptOnOutline = new Point2D();
            ptOnBoundary = new Point2D();
            sMainRebarString = String.Empty;
            iDepthIndex = 0;
            iWidthIndex = 0;
            if (iOutlineIndex >= _listMainRebarString.Count)
                return false;
            sMainRebarString = _listMainRebarString[iOutlineIndex];
            ptOnOutline = _listMainRebarMark[iOutlineIndex];
            ptOnBoundary = _listPointOnLeftBoundary[iOutlineIndex];
            if (sMainRebarString.Equals("NOMARK"))
                return false;
            Dictionary<string, int> dictMapMarkString = new Dictionary<string, int>();
            for (int i = 0; i < _listMainRebarMark.Count; i++)
            {
                Point2D ptMark = _listMainRebarMark[i];
                if (ptMark.Equals(ptOnOutline))
                {
                    if (Constants.Greaterthan(_listMainRebarPos[iOutlineIndex].y, _listMainRebarPos[i].y))
                        iDepthIndex++;
                    // Counts outlines per label within the group; labels "A", "A", "B" give 2 for
                    // A and 1 for B.
                    if (dictMapMarkString.ContainsKey(_listMainRebarString[i]))
                        dictMapMarkString[_listMainRebarString[i]] = dictMapMarkString[_listMainRebarString[i]] + 1;
                    else
                        dictMapMarkString.Add(_listMainRebarString[i], 1);
                }
            }
            string sSubMarkString = String.Empty;
            // Builds "count-label" parts joined by " + " in the dictionary's enumeration order,
            // e.g. "2-A + 1-B".
            foreach (string s in dictMapMarkString.Keys)
            {
                int iNum;
                dictMapMarkString.TryGetValue(s, out iNum);
                if (sSubMarkString.Length == 0)
                    sSubMarkString += string.Format("{0}-{1}", iNum, s);
                else
                    sSubMarkString += string.Format(" + {0}-{1}", iNum, s);
            }

            // Collects distinct rounded x values of every mark across all outlines, not only this
            // group.
            List<double> listMarks = new List<double>();
            foreach (Point2D pt in _listMainRebarMark)
            {
                double dX = Math.Round(pt.x);
                if (!listMarks.Contains(dX))
                    listMarks.Add(dX);
            }

            listMarks.Sort();
            listMarks.Reverse();

            // Sorted descending, the width index is the 1-based position of this mark's rounded x.
            // Marks at x 100.4, 250 and 99.6 give [250, 100], so the mark at 100.4 gets 2.
            iWidthIndex = listMarks.IndexOf(Math.Round(ptOnOutline.x)) + 1;
            if (iDepthIndex == 0)
                sMainRebarString = sSubMarkString;
            else sMainRebarString = String.Empty;
            return true;
        }
        /// <summary>
        /// Clears the mark, label, left-boundary, position and cutoff lists but keeps the outlines,
        /// bend marks, right-boundary points and shapes. Afterwards GetOutlineMarkInfoUptoBoundary
        /// returns false and GetCutoffCount returns 0.
        /// </summary>
        public void ClearOutlineMarkInfo()
        {
            _listMainRebarMark.Clear();
            _listMainRebarString.Clear();
            _listPointOnLeftBoundary.Clear();
            _listMainRebarPos.Clear();
            _listmainRebarCutoffPoints.Clear();
            _listCutoffDistString.Clear();
        }
        /// <summary>
        /// Removes the same index from the eight per-outline lists; cutoff lists are left alone.
        /// </summary>
        void RemoveOutlineAt(int iOutlineIndex)
        {
            _listMainRebarOutlineList.RemoveAt(iOutlineIndex);
            _listMainRebarBendInwardMark.RemoveAt(iOutlineIndex);
            _listMainRebarMark.RemoveAt(iOutlineIndex);
            _listPointOnLeftBoundary.RemoveAt(iOutlineIndex);
            _listPointOnRightBoundary.RemoveAt(iOutlineIndex);
            _listMainRebarPos.RemoveAt(iOutlineIndex);
            _listMainRebarString.RemoveAt(iOutlineIndex);
            _listMainRebarShape.RemoveAt(iOutlineIndex);
        }
    }

    /// <summary>
    /// Zone i uses label i, section part i, and projected points i and i+1, so each point list
    /// needs one more entry than there are zones. The constructor keeps the caller's list objects.
    /// </summary>
    public class ShearRebarDrawUnit
    {
        readonly List<LineSegment> _listShearRebarSegments;
        readonly Point2DList _listShearRebarPtsProjectedOnLeftBoundary;
        readonly Point2DList _listShearRebarPtsProjectedOnRightBoundary;
        readonly List<string> _listShearRebarString;
        readonly List<ColSectPart> _listColSectPart;

        public List<LineSegment> ShearRebarSegments
        {
            get { return _listShearRebarSegments; }
        }

        public Point2DList ShearRebarPtsProjectedOnLeftBoundary
        {
            get { return _listShearRebarPtsProjectedOnLeftBoundary; }
        }

        public Point2DList ShearRebarPtsProjectedOnRightBoundary
        {
            get { return _listShearRebarPtsProjectedOnRightBoundary; }
        }

        public ShearRebarDrawUnit(ref List<LineSegment> listShearRebarSegments, ref Point2DList listShearRebarPtsProjectedOnLeftBoundary, ref Point2DList listShearRebarPtsProjectedOnRightBoundary, ref List<string> listShearRebarString
            , ref List<ColSectPart> listColSectPart)
        {
            _listShearRebarSegments = listShearRebarSegments;
            _listShearRebarPtsProjectedOnLeftBoundary = listShearRebarPtsProjectedOnLeftBoundary;
            _listShearRebarPtsProjectedOnRightBoundary = listShearRebarPtsProjectedOnRightBoundary;
            _listShearRebarString = listShearRebarString;
            _listColSectPart = listColSectPart;
        }

        /// <summary>
        /// The zone count comes from the section-part list, not from the label list.
        /// </summary>
        public int GetShearZoneCount()
        {
            return _listColSectPart.Count;
        }
        /// <summary>
        /// Returns false when zoneIndex is not below the label count, and then leaves the part as
        /// Middle. For zoneIndex 2, the span runs from left point 2 to left point 3.
        /// </summary>
        public bool GetZoneDrawInfoProjectedOnLeftBoundary(int zoneIndex, out String sShearRebarString, out Point2D ptZoneStart, out Point2D ptZoneEnd, out ColSectPart colSecpart)
        {
            ptZoneStart = new Point2D();
            ptZoneEnd = new Point2D();
            sShearRebarString = String.Empty;
            colSecpart = ColSectPart.Middle;
            if (_listShearRebarString.Count <= zoneIndex)
                return false;
            colSecpart = _listColSectPart[zoneIndex];
            sShearRebarString = _listShearRebarString[zoneIndex];
            ptZoneStart = _listShearRebarPtsProjectedOnLeftBoundary[zoneIndex];
            ptZoneEnd = _listShearRebarPtsProjectedOnLeftBoundary[zoneIndex + 1];
            return true;
        }
        /// <summary>
        /// Gives the midpoint, from Utils.GetCenter, of the same two left points that bound the
        /// zone in the overload above.
        /// </summary>
        public bool GetZoneDrawInfoProjectedOnLeftBoundary(int zoneIndex, out Point2D ptZoneCenter)
        {
            ptZoneCenter = new Point2D();
            if (_listShearRebarString.Count <= zoneIndex)
                return false;
            ptZoneCenter = Utils.GetCenter(_listShearRebarPtsProjectedOnLeftBoundary[zoneIndex], _listShearRebarPtsProjectedOnLeftBoundary[zoneIndex + 1]);
            return true;
        }
        /// <summary>
        /// Right-boundary counterpart of the left overload; the section part is read before the
        /// label-count check.
        /// </summary>
        public bool GetZoneDrawInfoProjectedOnRightBoundary(int zoneIndex, out String sShearRebarString, out Point2D ptZoneStart, out Point2D ptZoneEnd, out ColSectPart part)
        {
            ptZoneStart = new Point2D();
            ptZoneEnd = new Point2D();
            sShearRebarString = String.Empty;
            part = _listColSectPart[zoneIndex];
            if (_listShearRebarString.Count <= zoneIndex)
                return false;
            sShearRebarString = _listShearRebarString[zoneIndex];
            ptZoneStart = _listShearRebarPtsProjectedOnRightBoundary[zoneIndex];
            ptZoneEnd = _listShearRebarPtsProjectedOnRightBoundary[zoneIndex + 1];
            return true;
        }
        /// <summary>
        /// Midpoint of right points zoneIndex and zoneIndex+1, under the same label-count check.
        /// </summary>
        public bool GetZoneDrawInfoProjectedOnRightBoundary(int zoneIndex, out Point2D ptZoneCenter)
        {
            ptZoneCenter = new Point2D();
            if (_listShearRebarString.Count <= zoneIndex)
                return false;
            ptZoneCenter = Utils.GetCenter(_listShearRebarPtsProjectedOnRightBoundary[zoneIndex], _listShearRebarPtsProjectedOnRightBoundary[zoneIndex + 1]);
            return true;
        }
    }
}
