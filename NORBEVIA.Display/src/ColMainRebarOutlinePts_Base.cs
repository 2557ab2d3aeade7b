/*
 * Builds the drawn geometry of one column main bar: its outline polyline, inward bend marks, a
 * label point with left and right boundary points, cut-off points and a list of lengths.
 * GenerateMainRebarOutlinePoints reads material, bar and code parameters and stores the column
 * axis, splice length and start distance in protected fields. It then calls the three abstract
 * hooks, which subclasses implement by reading those fields. Next it searches the outline for a
 * label point, and last it shifts the outline, bend marks and label point sideways by the bar's x
 * position. Initialize from the inherited base must run first, because the column lookup uses its
 * tables.
 */
using System;
using DBMS.AppDB.DataClass.Model;

using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Types;

namespace NORBEVIA.Display
{
    /// <summary>
    /// The protected fields are the inputs shared with subclass hooks, and they are valid only
    /// after GenerateMainRebarOutlinePoints has filled them.
    /// </summary>
    internal abstract class ColMainRebarOutlinePts_Base : ColRebarOutlinePts_Base
    {
        protected int _iColKey;
        protected MainRebarPositionInSection _posInSec;
        protected MainRebarStartPosition _posStart;
        protected AbsDrawSectHorizontalMember _drColumn;

        protected NORBEVIA.MathLib.Point2D _ptBarPos;
        protected NORBEVIA.MathLib.Point2D _ptDrColumnBotCenter;
        protected NORBEVIA.MathLib.Point2D _ptDrColumnTopCenter;
        protected NORBEVIA.MathLib.Vector2D _vecColDir;
        protected NORBEVIA.MathLib.Vector2D _vecOutlineOffsetDir;
        protected NORBEVIA.MathLib.Vector2D _vecRebarStartMarkDir;
        protected NORBEVIA.MathLib.Vector2D _vecRebarEndMarkDir;

        protected uint _colFc;
        protected uint _BarFy;
        protected uint _BarDia;

        protected double _dFaceOffsetDistX;
        protected double _dFaceOffsetDistY;
        protected double _dSpliceLength;
        protected double _dMainRebarStartDistanceFromFloor;
        protected double _dMainRebarEndDistanceFromFloor;
        protected double _dMaxHorzMembDepthAtNode;
        protected double _dMaxHorzMembDepthAtBotNode;
        protected double _dRebarEndMarkDist;
        protected double _dMinBarSpacing;

        protected int _xPosIndex;


        /// <summary>
        /// The results below are written only by GenerateMainRebarOutlinePoints and exposed through
        /// read-only properties; before that call they are null or default.
        /// </summary>
        private NORBEVIA.MathLib.Point2DList _listRebarOutlinePoints;
        private NORBEVIA.MathLib.Point2DList _listRebarInwardBendMark;
        private String _sMainRebarString;

        private NORBEVIA.MathLib.Point2D _ptRebarMark;
        private NORBEVIA.MathLib.Point2D _ptRebarmarkOnLeftBoundary;
        private NORBEVIA.MathLib.Point2D _ptRebarmarkOnRightBoundary;
        private bool _bExistsRebarmark;

        private NORBEVIA.MathLib.Point2DList _listRebarCutoffDistFromFloor;
        private string _sCutoffLength;
        private T_Double_List _listRebarLength;

        /// <summary>
        /// The outline and bend marks returned here are shifted afterwards by adding the bar's x
        /// coordinate, while the cut-off points and lengths from the other two hooks are not
        /// shifted.
        /// </summary>
        protected abstract void GetRebarOutlinePoints(out NORBEVIA.MathLib.Point2DList listRebarOutlinePoints,
                                                      out NORBEVIA.MathLib.Point2DList listRebarInwardBendMark);

        protected abstract void GetRebarCutOffPoints(out NORBEVIA.MathLib.Point2DList listPoints, out string sCutoffLength);
        protected abstract void GetRebarLengthList(out T_Double_List rebarLengthList);
        public NORBEVIA.MathLib.Point2DList MainRebarOutlinePoints { get { return _listRebarOutlinePoints; } }
        public NORBEVIA.MathLib.Point2DList RebarInwardBendMark { get { return _listRebarInwardBendMark; } }
        public String MainRebarString { get { return _sMainRebarString; } }
        public NORBEVIA.MathLib.Point2D RebarMark { get { return _ptRebarMark; } }
        public NORBEVIA.MathLib.Point2D RebarMarkOnLeftBoundary { get { return _ptRebarmarkOnLeftBoundary; } }
        public NORBEVIA.MathLib.Point2D RebarmarkOnRightBoundary { get { return _ptRebarmarkOnRightBoundary; } }
        public NORBEVIA.MathLib.Point2D RebarPos { get { return _ptBarPos; } }
        public bool ExistsRebarMark { get { return _bExistsRebarmark; } }
        public NORBEVIA.MathLib.Point2DList RebarCutOffDistanceFromFloor { get { return _listRebarCutoffDistFromFloor; } }
        public string RebarCutoffLength { get { return _sCutoffLength; } }
        public T_Double_List RebarLengthList { get { return _listRebarLength; } }


        /// <summary>
        /// Runs the whole pipeline for one bar and keeps the results in this object, so one
        /// instance describes one bar at a time and calling again overwrites them. It throws
        /// Exception when the column key is missing from the drawing column table or when the
        /// column's material is not in the database.
        /// </summary>
        public void GenerateMainRebarOutlinePoints(int iColKey,
                                                   MainRebarPositionInSection posInSec,
                                                   MainRebarStartPosition posStart,
                                                   double dOffsetDistX,
                                                   double dOffsetDistY,
                                                   String sBarDia,
                                                   NORBEVIA.MathLib.Point2D ptBarPos,
                                                   String sBarGrade,
                                                   int xPosIndex)
        {
            _xPosIndex = xPosIndex;
            _iColKey = iColKey;
            _posInSec = posInSec;
            _posStart = posStart;
            _ptBarPos = ptBarPos;

            _drColumn = null;
            if (!_drColumnTable.TryGetValue(iColKey, out _drColumn))
            {
                throw new Exception("Column not found in drawing column table.");
            }

            #region Read required values
            Material material = null;
            if (!DBManager.Instance.GetMaterial(_drColumn.AbstractEntity.MatID, ref material))
            {
                throw new Exception("Column material does not exist in database");
            }

            // Strength, yield and diameter come from ParaManager lookups by grade and size names,
            // and the splice length below depends on all three.
            _colFc = ParaManager.Instance.GetConcFc(material.ConcreteGrade);
            _BarFy = ParaManager.Instance.GetRebarFy(sBarGrade);
            _BarDia = (uint)ParaManager.Instance.GetBarDia(sBarDia);
            _dFaceOffsetDistX = dOffsetDistX;
            _dFaceOffsetDistY = dOffsetDistY;
            // The bar end stops at the outer cover distance from the floor.
            _dMainRebarEndDistanceFromFloor = ParaManager.Instance.ColumnCode.Cover_Outer;
            // The end mark distance is 25 for diameters up to 36 and 0 above that; for example, a
            // 32 bar gets 25 and a 40 bar gets 0.
            _dRebarEndMarkDist = _BarDia <= 36 ? 25 : 0;
            _sMainRebarString = ParaManager.Instance.GetCurrentRebar(sBarDia);

            // The midpoint of the LU–LD edge serves as the bottom center and the midpoint of the
            // RU–RD edge as the top center. The unit vector between them is the column direction
            // that every mark direction uses.
            _ptDrColumnBotCenter = Utils.GetCenter(_drColumn.LU, _drColumn.LD);
            _ptDrColumnTopCenter = Utils.GetCenter(_drColumn.RU, _drColumn.RD);
            _vecColDir = new Vector2D(_ptDrColumnBotCenter, _ptDrColumnTopCenter).Normalize;

            // When the X face offset is zero, the offset direction is the zero vector, so offsets
            // along it vanish; otherwise it is the column direction turned left by 90 degrees.
            _vecOutlineOffsetDir = Constants.EqualsZero(_dFaceOffsetDistX) ? new Vector2D(0, 0) : _vecColDir.RotateL90;

            // Only Left and Right bars get a minimum spacing, equal to the bar diameter; other
            // positions get 0.
            _dMinBarSpacing = (_posInSec == MainRebarPositionInSection.Left
                                        || _posInSec == MainRebarPositionInSection.Right) ? _BarDia : 0.0;

            // Depths are taken at the column's NodeIDR end for the top and its NodeIDL end for the
            // bottom, matching how the top and bottom centers were picked.
            _dMaxHorzMembDepthAtNode = GetMaxHorzMemberDepthAtNode(_drColumn.AbstractEntity.NodeIDR);
            _dMaxHorzMembDepthAtBotNode = GetMaxHorzMemberDepthAtNode(_drColumn.AbstractEntity.NodeIDL);

            // With ductile detailing the tension splice table gives the length, otherwise the
            // column compression table does; either way the value is then rounded by
            // Utils.GetRoundOffLength.
            if (ParaManager.Instance.BeamCode.DuctileDetailing)
            {
                ParaManager.Instance.PreferenceDevelopSplice.SplTensionRebarMap.CurrentData.GetNormalRebarLength(_BarFy, _colFc, _BarDia, out _dSpliceLength);
            }
            else
            {
                ParaManager.Instance.PreferenceDevelopSplice.SplCompressionRebarMap.CurrentData.GetColumnRebarLength(_BarFy, _colFc, _BarDia, out _dSpliceLength);
            }
            _dSpliceLength = Utils.GetRoundOffLength(_dSpliceLength);
            #endregion

            // This must follow the splice length and node depth, because the mid-level start
            // distance uses both.
            _dMainRebarStartDistanceFromFloor = GetRebarOutlineStartDistance();

            _vecRebarStartMarkDir = GetRebarStartMarkDir();
            _vecRebarEndMarkDir = GetRebarEndMarkDir();

            // Lengths are computed before cut-off points, so a subclass's cut-off hook can already
            // read the length list.
            GetRebarOutlinePoints(out _listRebarOutlinePoints, out _listRebarInwardBendMark);


            GetRebarLengthList(out _listRebarLength);
            GetRebarCutOffPoints(out _listRebarCutoffDistFromFloor, out _sCutoffLength);


            // The label is searched on the outline before the x shift. Only the found label point
            // is shifted afterwards; the boundary points are not.
            _bExistsRebarmark = GetRebarMarkPt(ref _listRebarOutlinePoints,
                                               ref _ptRebarMark,
                                               ref _ptRebarmarkOnLeftBoundary,
                                               ref _ptRebarmarkOnRightBoundary);

            // Only a horizontal shift is applied and y stays 0, so each bar keeps its vertical
            // placement and moves to its own x.
            double dXOffset = _ptBarPos.x;
            double dYOffset = 0;
            
            Utils.Offset(ref _listRebarOutlinePoints, dXOffset, dYOffset);
            Utils.Offset(ref _listRebarInwardBendMark, dXOffset, dYOffset);
            Utils.Offset(ref _ptRebarMark, dXOffset, dYOffset);
        }

        /// <summary>
        /// Returns true when a horizontal line at a staggered height crosses the outline, and sets
        /// the label point at that crossing. The left boundary point is set even when the result is
        /// false.
        /// </summary>
        protected virtual bool GetRebarMarkPt(ref Point2DList listRebarOutlinePoints,
                                              ref Point2D ptRebarMark,
                                              ref Point2D ptRebarMarkOnLeftBoundary,
                                              ref Point2D ptRebarMarkOnRightBoundary)
        {
            bool bPointExists = false;

            // The clear column length is the axis length minus the deepest horizontal member at
            // the top node.
            double dTempColDepth = Geo2D.GetDistance(_ptDrColumnBotCenter, _ptDrColumnTopCenter) - GetMaxHorzMemberDepthAtNode(_drColumn.AbstractEntity.NodeIDR);

            // Staggering by bar index keeps labels apart; for example, a clear length of 3000
            // gives 3300 for index 0 and 3900 for index 2.
            dTempColDepth *= (1 + (_xPosIndex + 1) * 0.1);

            // The label sits at half that length along the LU–RU edge, or at five sixths of it
            // with ductile detailing; for example, 3300 gives 1650 or 2750.
            if (ParaManager.Instance.BeamCode.DuctileDetailing)
            {
                ptRebarMarkOnLeftBoundary = Geo2D.GetMovePointInLine(_drColumn.LU, _drColumn.RU, dTempColDepth / 2.0 * 5.0 / 3.0);
            }
            else
            {
                ptRebarMarkOnLeftBoundary = Geo2D.GetMovePointInLine(_drColumn.LU, _drColumn.RU, dTempColDepth / 2.0);
            }


            // A second point one unit along x defines a horizontal line through the left point,
            // and where that line meets the extended LD–RD edge gives the right boundary point.
            Geo2D.GetIntersectPointByExtendedBothLine(_drColumn.LD, _drColumn.RD, ptRebarMarkOnLeftBoundary, ptRebarMarkOnLeftBoundary.OffsetX(1.0), ref ptRebarMarkOnRightBoundary);


            // Segments are scanned in outline order, and the first one that the horizontal line
            // crosses gives the label; an outline with fewer than two points yields false.
            for (int i = 0; i < listRebarOutlinePoints.Count - 1; ++i)
            {
                if (Geo2D.GetIntersectPointByExtendedFirstLine(ptRebarMarkOnLeftBoundary,
                                                               ptRebarMarkOnRightBoundary.OffsetX(1.0),
                                                               listRebarOutlinePoints[i],
                                                               listRebarOutlinePoints[i + 1],
                                                               ref ptRebarMark))
                {
                    bPointExists = true;
                    break;
                }
            }

            return bPointExists;
        }

        /// <summary>
        /// Gives the direction of the start mark. It is zero for bars continued from mid level and
        /// for Left or Right bars; front and back bars get a perpendicular added to the reversed
        /// column direction, which is a diagonal pointing back along the column.
        /// </summary>
        private Vector2D GetRebarStartMarkDir()
        {
            Vector2D vecDir = new Vector2D(0, 0);
            switch (_posStart)
            {
                case MainRebarStartPosition.ContinuedFromMidLevel:
                    return vecDir;
                case MainRebarStartPosition.FloorLevel:
                case MainRebarStartPosition.ColumMidLevel:
                default:
                    switch (_posInSec)
                    {

                        case MainRebarPositionInSection.Left:
                        case MainRebarPositionInSection.Right:
                            return vecDir;
                        case MainRebarPositionInSection.FrontBackLeft:
                            vecDir = _vecColDir.RotateR90 + (-1) * _vecColDir; break;
                        case MainRebarPositionInSection.FrontBackRight:
                            vecDir = _vecColDir.RotateL90 + (-1) * _vecColDir; break;
                    }
                    return vecDir;
            }
        }

        /// <summary>
        /// Gives the direction of the end mark: the column direction plus its right perpendicular
        /// for left-side bars, plus its left perpendicular for right-side bars, and zero for any
        /// other position.
        /// </summary>
        private Vector2D GetRebarEndMarkDir()
        {
            Vector2D vecDir = new Vector2D(0, 0);
            switch (_posInSec)
            {
                case MainRebarPositionInSection.Left:
                case MainRebarPositionInSection.FrontBackLeft:
                    vecDir = _vecColDir.RotateR90 + _vecColDir; break;
                case MainRebarPositionInSection.Right:
                case MainRebarPositionInSection.FrontBackRight:
                    vecDir = _vecColDir.RotateL90 + _vecColDir; break;
            }

            return vecDir;
        }

        /// <summary>
        /// Gives the distance from the floor where the bar outline starts. Mid-level starts center
        /// a splice on the clear height; for example, axis 3600, node depth 600 and splice 1000
        /// give 3000/2 − 500 = 1000. Floor-level starts are 0 unless the special case below
        /// applies.
        /// </summary>
        private double GetRebarOutlineStartDistance()
        {
            double dDist = 0.0;
            switch (_posStart)
            {
                case MainRebarStartPosition.ContinuedFromMidLevel:
                case MainRebarStartPosition.ColumMidLevel:
                    {
                        dDist = (Geo2D.GetDistance(_ptDrColumnBotCenter, _ptDrColumnTopCenter) - _dMaxHorzMembDepthAtNode) / 2.0 - _dSpliceLength / 2.0;
                        break;
                    }
                case MainRebarStartPosition.FloorLevel:
                    {
                        T_Key_List listColLineKeys = new T_Key_List();
                        DBManager.Instance.GetColumnLineAllKeys(ref listColLineKeys);

                        // The loop stops at the first column line that contains this column, since
                        // only this column's position in that line matters.
                        foreach (int iColLineKey in listColLineKeys)
                        {
                            ColumnLine colLine = null;
                            DBManager.Instance.GetColumnLine(iColLineKey, ref colLine);

                            if (colLine.ColumnKeyList.Contains(_iColKey))
                            {
                                if (colLine.ColumnKeyList.IndexOf(_iColKey) == 0) // if bottom most column
                                {
                                    Column col = null;
                                    DBManager.Instance.GetColumn(_iColKey, ref col);

                                    int iNodeKey = col.NodeID;
                                    int iFloorKey = Const.GetFloorFromUniqueID(_iColKey);

                                    Floor floor = null;
                                    DBManager.Instance.GetFloor(iFloorKey, ref floor);

                                    // When beams span from the column's node on its floor, the
                                    // start stays 0; this break only leaves the column line loop.
                                    if (floor.NodeBemSpans.Contains(iNodeKey) &&
                                       floor.NodeBemSpans[iNodeKey] != null &&
                                       floor.NodeBemSpans[iNodeKey].Count > 0)
                                    {
                                        break;
                                    }

                                    // A bottom column with no beam spans at its node starts 75
                                    // above the floor.
                                    dDist = 75.0;
                                    break;
                                }
                                // A column above the bottom of its line keeps a start distance of
                                // 0.
                                break;
                            }
                        }
                        break;
                    }
                default:
                    break;
            }

            return dDist;
        }
    }
}
