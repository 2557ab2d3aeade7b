/*
 * Builds and draws the plan outline of a concrete horizontal member as two offset edges (upper and
 * lower) plus four optional mid-point polylines at the ends, then trims those edges where the
 * member meets a column or another beam. The constructor and InitializeMemberEnd place the four
 * corners perpendicular to the line between the member's two database nodes. The joint methods
 * then move corners and mid points and insert matching points into the column outline.
 * CalcVisibleHiddenLine splits each polyline against an upper column polygon and clears
 * per-segment display flags. The Draw overloads read those flags to choose styled, plain or no
 * line for each segment.
 */
using System;
using System.Windows.Forms;

using DrawLib;
using NORBEVIA.MathLib;
using DBMS.AppDB;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Settings;
using DBMS.AppDB.DataClass.Section;
using DBMS.AppDB.DataClass.Types;
using NORBEVIA.UIProcess.Base;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Plan drawing object for a concrete member whose outline is held as polylines. Corner
    /// properties are views onto the ends of those polylines, so every polyline must exist before
    /// any corner is set.
    /// </summary>
    public class DrawPlanRCHorizontalMemb : AbsDrawPlanHorizontalMember
    {
        #region Fields

        /// <summary>
        /// Upper edge, running from LU at index 0 to RU at the last index; joint and hidden-line
        /// steps may insert points between them.
        /// </summary>
        protected Point2DList _list_u;
        /// <summary>
        /// Lower edge, running from LD at index 0 to RD at the last index.
        /// </summary>
        protected Point2DList _list_d;
        /// <summary>
        /// Left-upper mid polyline: index 0 is LUM and the last entry always mirrors LU, because
        /// the LU setter writes it there too.
        /// </summary>
        protected Point2DList _list_lum;
        /// <summary>
        /// Left-lower mid polyline from LDM at index 0 to a copy of LD at the end, kept in step by
        /// the LD setter.
        /// </summary>
        protected Point2DList _list_ldm;
        /// <summary>
        /// Right-upper mid polyline from RUM at index 0 to a copy of RU at the end, kept in step by
        /// the RU setter.
        /// </summary>
        protected Point2DList _list_rum;
        /// <summary>
        /// Right-lower mid polyline from RDM at index 0 to a copy of RD at the end, kept in step by
        /// the RD setter.
        /// </summary>
        protected Point2DList _list_rdm;

        /// <summary>
        /// One flag per segment of _list_u; Draw reads entry i for the segment from point i to
        /// point i+1, where false means hidden.
        /// </summary>
        protected T_Bool_List _disp_u;
        /// <summary>
        /// Per-segment display flags for _list_d; the remaining flag lists follow the same
        /// per-segment rule for their own polylines.
        /// </summary>
        protected T_Bool_List _disp_d;
        protected T_Bool_List _disp_lum;
        protected T_Bool_List _disp_ldm;
        protected T_Bool_List _disp_rum;
        protected T_Bool_List _disp_rdm;
        #endregion

        #region Properties
        /// <summary>
        /// Left-upper corner. Setting it writes both the first point of the upper edge and the last
        /// point of the left-upper mid polyline, so the two stay joined.
        /// </summary>
        public override Point2D LU
        {
            get { return _list_u[0]; }
            set
            {
                _list_u[0] = value;
                _list_lum[_list_lum.Count - 1] = value;
            }
        }
        /// <summary>
        /// Right-upper corner. It is the last point of the upper edge and is copied to the end of
        /// the right-upper mid polyline.
        /// </summary>
        public override Point2D RU
        {
            get { return _list_u[_list_u.Count - 1]; }
            set
            {
                _list_u[_list_u.Count - 1] = value;
                _list_rum[_list_rum.Count - 1] = value;
            }
        }
        /// <summary>
        /// Left-lower corner. It is the first point of the lower edge and is copied to the end of
        /// the left-lower mid polyline.
        /// </summary>
        public override Point2D LD
        {
            get { return _list_d[0]; }
            set
            {
                _list_d[0] = value;
                _list_ldm[_list_ldm.Count - 1] = value;
            }
        }
        /// <summary>
        /// Right-lower corner. It is the last point of the lower edge and is copied to the end of
        /// the right-lower mid polyline.
        /// </summary>
        public override Point2D RD
        {
            get { return _list_d[_list_d.Count - 1]; }
            set
            {
                _list_d[_list_d.Count - 1] = value;
                _list_rdm[_list_rdm.Count - 1] = value;
            }
        }
        /// <summary>
        /// Start of the left-upper mid polyline. A point with NULL set marks that the mid polyline
        /// is absent, and drawing and hidden-line passes skip it.
        /// </summary>
        public Point2D LUM
        {
            get
            {
                return _list_lum[0];
            }
            set
            {
                _list_lum[0] = value;
            }
        }
        /// <summary>
        /// Start of the left-lower mid polyline; a NULL point disables it as with LUM.
        /// </summary>
        public Point2D LDM
        {
            get
            {
                return _list_ldm[0];
            }
            set
            {
                _list_ldm[0] = value;
            }
        }
        /// <summary>
        /// Start of the right-upper mid polyline; a NULL point disables it.
        /// </summary>
        public Point2D RUM
        {
            get
            {
                return _list_rum[0];
            }
            set
            {
                _list_rum[0] = value;
            }
        }
        /// <summary>
        /// Start of the right-lower mid polyline; a NULL point disables it.
        /// </summary>
        public Point2D RDM
        {
            get
            {
                return _list_rdm[0];
            }
            set
            {
                _list_rdm[0] = value;
            }
        }
        /// <summary>
        /// Replacing the list directly bypasses the corner setters, so the mid polylines' last
        /// points are not refreshed.
        /// </summary>
        public override Point2DList List_U
        {
            get { return _list_u; }
            set { _list_u = value; }
        }
        public override Point2DList List_D
        {
            get { return _list_d; }
            set { _list_d = value; }
        }
        public Point2DList List_LUM
        {
            get { return _list_lum; }
            set { _list_lum = value; }
        }
        public Point2DList List_LDM
        {
            get { return _list_ldm; }
            set { _list_ldm = value; }
        }
        public Point2DList List_RUM
        {
            get { return _list_rum; }
            set { _list_rum = value; }
        }
        public Point2DList List_RDM
        {
            get { return _list_rdm; }
            set { _list_rdm = value; }
        }

        /// <summary>
        /// Replaces the upper-edge display flags. For three fixed member keys it also shows a
        /// message with the key and the first flag.
        /// </summary>
        public T_Bool_List Disp_U
        {
            get { return _disp_u; }
            set
            {
                _disp_u = value;

                if (this.MemberKey == 20400023 ||
                    this.MemberKey == 20400028 ||
                    this.MemberKey == 20400029)
                {
                    MessageBoxEx2.Show(string.Format("{0}:{1}", MemberKey, _disp_u[0]));
                }
            }
        }
        public T_Bool_List Disp_D
        {
            get { return _disp_d; }
            set { _disp_d = value; }
        }
        public T_Bool_List Disp_LUM
        {
            get { return _disp_lum; }
            set { _disp_lum = value; }
        }
        public T_Bool_List Disp_LDM
        {
            get { return _disp_ldm; }
            set { _disp_ldm = value; }
        }
        public T_Bool_List Disp_RUM
        {
            get { return _disp_rum; }
            set { _disp_rum = value; }
        }
        public T_Bool_List Disp_RDM
        {
            get { return _disp_rdm; }
            set { _disp_rdm = value; }
        }

        /// <summary>
        /// Returns the closed outline counter-clockwise in index order: LDM, LD, RD, RDM, RUM, RU,
        /// LU, LUM, omitting any mid point whose NULL flag is set. With all four mid points null it
        /// yields just LD, RD, RU, LU. Only the corners are used, so points inserted inside the
        /// edge polylines do not appear.
        /// </summary>
        public override Point2DList PointList
        {
            get
            {
                Point2DList returnValue = new Point2DList();
                if (!this.LDM.NULL)
                {
                    returnValue.Add(this.LDM);
                }
                returnValue.Add(this.LD);
                returnValue.Add(this.RD);
                if (!this.RDM.NULL)
                {
                    returnValue.Add(this.RDM);
                }
                if (!this.RUM.NULL)
                {
                    returnValue.Add(this.RUM);
                }
                returnValue.Add(this.RU);
                returnValue.Add(this.LU);
                if (!this.LUM.NULL)
                {
                    returnValue.Add(this.LUM);
                }

                return returnValue;
            }
        }

        #endregion


        #region Constructors
        /// <summary>
        /// Creates empty two-point polylines with all corners at default points; no node geometry
        /// is read.
        /// </summary>
        public DrawPlanRCHorizontalMemb() 
        {
            Initialzie();
        }

        /// <summary>
        /// Reads both end nodes from the database and offsets their connecting line by the upper
        /// and lower distances to place the four corners. It then sets every mid point to a NULL
        /// point so that no mid polyline is drawn yet.
        /// </summary>
        public DrawPlanRCHorizontalMemb(int membKey, HzEntity ent)
            : base(membKey, ent)
        {
            // Must run before the corner setters below, because they index into the polylines it
            // creates.
            Initialzie();

            _materialType = "C";

            Node nodeLeft = new Node();
            Node nodeRigth = new Node();
            DBManager.Instance.GetNode(ent.NodeIDL, ref nodeLeft);
			DBManager.Instance.GetNode(ent.NodeIDR, ref nodeRigth);

            Point2D p0 = new Point2D(nodeLeft.X, nodeLeft.Y);
            Point2D p1 = new Point2D(nodeRigth.X, nodeRigth.Y);
            double up = GetDistance_Up();
            double dn = GetDistance_Dn();

            // The two left corners use p0 as the base point and the two right corners use p1, with
            // the side flag flipped so that both offsets land on the same side of the member line.
            this.LU = Geo2DOperations.GetVerticalPoint(p0, p1, up, true);
            this.RU = Geo2DOperations.GetVerticalPoint(p1, p0, up, false);
            this.LD = Geo2DOperations.GetVerticalPoint(p0, p1, dn, true);
            this.RD = Geo2DOperations.GetVerticalPoint(p1, p0, dn, false);

            Point2D nullPT = new Point2D();
            nullPT.NULL = true;
            this.LUM = nullPT;
            this.RUM = nullPT;
            this.LDM = nullPT;
            this.RDM = nullPT;
        }

        /// <summary>
        /// Rebuilds every polyline with two points and every flag list with a single true, giving
        /// one visible segment per polyline. Each mid polyline's second point is taken from the
        /// matching corner at call time.
        /// </summary>
        private void Initialzie()
        {
            this._list_u = new Point2DList();
            this._list_d = new Point2DList();
            this._list_lum = new Point2DList();
            this._list_ldm = new Point2DList();
            this._list_rum = new Point2DList();
            this._list_rdm = new Point2DList();

            this._list_u.Add(new Point2D());
            this._list_u.Add(new Point2D());
            this._list_d.Add(new Point2D());
            this._list_d.Add(new Point2D());
            this._list_lum.Add(new Point2D());
            this._list_lum.Add(this.LU);
            this._list_ldm.Add(new Point2D());
            this._list_ldm.Add(this.LD);
            this._list_rum.Add(new Point2D());
            this._list_rum.Add(this.RU);
            this._list_rdm.Add(new Point2D());
            this._list_rdm.Add(this.RD);

            this._disp_u = new T_Bool_List();
            this._disp_d = new T_Bool_List();
            this._disp_lum = new T_Bool_List();
            this._disp_ldm = new T_Bool_List();
            this._disp_rum = new T_Bool_List();
            this._disp_rdm = new T_Bool_List();

            this._disp_u.Add(true);
            this._disp_d.Add(true);
            this._disp_lum.Add(true);
            this._disp_ldm.Add(true);
            this._disp_rum.Add(true);
            this._disp_rdm.Add(true);
        }
        #endregion

        /// <summary>
        /// Resets one end of the member to its uncut geometry before the joint calculation is run
        /// again. MEMB_LEFT and MEMB_RIGTH rebuild only that end's mid polylines and corners,
        /// MEMB_RESET rebuilds everything, and any other position value changes nothing.
        /// </summary>
        public override void InitializeMemberEnd(int position)
        {
            Node nodeLeft = new Node();
            Node nodeRigth = new Node();

            DBManager.Instance.GetNode(_abstractEntity.NodeIDL, ref nodeLeft);
			DBManager.Instance.GetNode(_abstractEntity.NodeIDR, ref nodeRigth);
		
            Point2D p0 = new Point2D(nodeLeft.X, nodeLeft.Y);
            Point2D p1 = new Point2D(nodeRigth.X, nodeRigth.Y);
            double up = GetDistance_Up();
            double dn = GetDistance_Dn();
            Point2D nullPT = new Point2D();
            nullPT.NULL = true;

            switch (position)
            {
                case (int)E_Position.MEMB_LEFT:
                    // The mid polyline becomes [NULL point, LU]. The NULL start disables it, and
                    // the LU setter below replaces the second entry with the recomputed corner.
                    this._list_lum.Clear();
                    this._list_lum.Add(nullPT);
                    this._list_lum.Add(this.LU);

                    this._list_ldm.Clear();
                    this._list_ldm.Add(nullPT);
                    this._list_ldm.Add(this.LD);

                    this._disp_lum.Clear();
                    this._disp_lum.Add(true);
                    this._disp_ldm.Clear();
                    this._disp_ldm.Add(true);

                    this.LU = Geo2DOperations.GetVerticalPoint(p0, p1, up, true);
                    // Only the first upper-edge flag is reset. Segments added earlier by
                    // hidden-line splitting keep their flags.
                    this._disp_u[0] = true;
                    this.LD = Geo2DOperations.GetVerticalPoint(p0, p1, dn, true);
                    this._disp_d[0] = true;
                    break;
                case (int)E_Position.MEMB_RIGTH:
                    this._list_rum.Clear();
                    this._list_rum.Add(nullPT);
                    this._list_rum.Add(this.RU);

                    this._list_rdm.Clear();
                    this._list_rdm.Add(nullPT);
                    this._list_rdm.Add(this.RD);

                    this._disp_rum.Clear();
                    this._disp_rum.Add(true);
                    this._disp_rdm.Clear();
                    this._disp_rdm.Add(true);

                    this.RU = Geo2DOperations.GetVerticalPoint(p1, p0, up, false);
                    // Resets the flag of the last upper segment, the one ending at RU.
                    this._disp_u[this._disp_u.Count - 1] = true;
                    this.RD = Geo2DOperations.GetVerticalPoint(p1, p0, dn, false);
                    this._disp_d[this._disp_d.Count - 1] = true;

                    break;
                case (int)E_Position.MEMB_RESET:
                    // Recreates all polylines and flag lists, which drops every point and flag
                    // added by joint or hidden-line passes.
                    this.Initialzie();

                    this.LU = Geo2DOperations.GetVerticalPoint(p0, p1, up, true);
                    this.RU = Geo2DOperations.GetVerticalPoint(p1, p0, up, false);
                    this.LD = Geo2DOperations.GetVerticalPoint(p0, p1, dn, true);
                    this.RD = Geo2DOperations.GetVerticalPoint(p1, p0, dn, false);

                    this.LUM = nullPT;
                    this.RUM = nullPT;
                    this.LDM = nullPT;
                    this.RDM = nullPT;

                    break;
                default:
                    break;
            }
        }

        #region Methods

        #region Drawing

        /// <summary>
        /// Draws every segment of each polyline with the default line style, ignoring the display
        /// flags. Mid polylines are drawn only when their start point is not NULL.
        /// </summary>
        public override void Draw(VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal)
        {
            for (int i = 0; i < List_U.Count - 1; i++)
            {
                Point2D ptM = List_U[i];
                Point2D ptN = List_U[i + 1];

                DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
            }

            Point2D _lum = this.LUM;
            if (!_lum.NULL)
            {
                for (int i = 0; i < List_LUM.Count - 1; i++)
                {
                    Point2D ptM = List_LUM[i];
                    Point2D ptN = List_LUM[i + 1];

                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }
            }
            Point2D _rum = this.RUM;
            if (!_rum.NULL)
            {
                for (int i = 0; i < List_RUM.Count - 1; i++)
                {
                    Point2D ptM = List_RUM[i];
                    Point2D ptN = List_RUM[i + 1];

                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }
            }

            for (int i = 0; i < List_D.Count - 1; i++)
            {
                Point2D ptM = List_D[i];
                Point2D ptN = List_D[i + 1];

                bool disp = Disp_D[i];
                DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
            }
            Point2D _ldm = this.LDM;
            if (!_ldm.NULL)
            {
                for (int i = 0; i < List_LDM.Count - 1; i++)
                {
                    Point2D ptM = List_LDM[i];
                    Point2D ptN = List_LDM[i + 1];
                    bool disp = Disp_LDM[i];
                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }
                
                // Adds an explicit segment from LD to LDM on top of the left-lower mid polyline.
                DrawLineAsTranslatedCoord(DrawArea, this.LD, this.LDM, myP, scale, addVal);
            }
            if (!this.RDM.NULL)
            {
                for (int i = 0; i < List_RDM.Count - 1; i++)
                {
                    Point2D ptM = List_RDM[i];
                    Point2D ptN = List_RDM[i + 1];

                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }
            }


        }

        /// <summary>
        /// Draws each segment according to its display flag. A visible segment gets the chosen line
        /// type, a hidden one is drawn plainly only when isDownward is set, and otherwise it is
        /// omitted. The upper group uses the Down line type only when isDownward is set and
        /// BoundaryLU is false, and the lower group applies the same test with BoundaryRD.
        /// </summary>
        public override void Draw(VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal, bool isDownward, short[] lineType, double[] lineTypeScale)
        {
            short lineTypeValue = lineType[(int)E_LineTypePosition.PositionUp];
            // The else branch repeats the initial assignment, so the Up line type stays unless
            // both conditions hold.
            if (isDownward && !this.AbstractEntity.BoundaryLU)
            {
                lineTypeValue = lineType[(int)E_LineTypePosition.PositionDown];
            }
            else
            {
                lineTypeValue = lineType[(int)E_LineTypePosition.PositionUp];
            }

            for (int i = 0; i < List_U.Count - 1; i++)
            {
                Point2D ptM = List_U[i];
                Point2D ptN = List_U[i + 1];
                bool disp = this.Disp_U[i];
                if (disp)
                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal, lineTypeValue, lineTypeScale[(int)E_LineTypePosition.PositionUp]);
                else if (isDownward)
                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
            }

            Point2D _lum = this.LUM;
            if (!_lum.NULL)
            {
                for (int i = 0; i < List_LUM.Count - 1; i++)
                {
                    Point2D ptM = List_LUM[i];
                    Point2D ptN = List_LUM[i + 1];
                    bool disp = this.Disp_LUM[i];
                    if (disp)
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal, lineTypeValue, lineTypeScale[(int)E_LineTypePosition.PositionUp]);
                    else if (isDownward) 
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }
            }
            Point2D _rum = this.RUM;
            if (!_rum.NULL)
            {
                for (int i = 0; i < List_RUM.Count - 1; i++)
                {
                    Point2D ptM = List_RUM[i];
                    Point2D ptN = List_RUM[i + 1];
                    bool disp = this.Disp_RUM[i];
                    if (disp)
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal, lineTypeValue, lineTypeScale[(int)E_LineTypePosition.PositionUp]);
                    else if (isDownward) 
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }
            }

            // The line type is chosen again for the lower edge and its mid polylines, using the
            // right-lower boundary flag instead of the left-upper one.
            lineTypeValue = lineType[(int)E_LineTypePosition.PositionUp];
            if (isDownward && !this.AbstractEntity.BoundaryRD)
            {
                lineTypeValue = lineType[(int)E_LineTypePosition.PositionDown];
            }
            else
            {
                lineTypeValue = lineType[(int)E_LineTypePosition.PositionUp];
            }

            for (int i = 0; i < List_D.Count - 1; i++)
            {
                Point2D ptM = List_D[i];
                Point2D ptN = List_D[i + 1];
                bool disp = this.Disp_D[i];
                if (disp)
                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal, lineTypeValue, lineTypeScale[(int)E_LineTypePosition.PositionUp]);
                else if (isDownward)
                    DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
            }
            Point2D _ldm = this.LDM;
            if (!_ldm.NULL)
            {
                for (int i = 0; i < List_LDM.Count - 1; i++)
                {
                    Point2D ptM = List_LDM[i];
                    Point2D ptN = List_LDM[i + 1];
                    bool disp = this.Disp_LDM[i];
                    if (disp)
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal, lineTypeValue, lineTypeScale[(int)E_LineTypePosition.PositionUp]);
                    else if (isDownward) 
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }

                // The explicit LD to LDM segment always uses the styled line and has no display
                // flag of its own.
                DrawLineAsTranslatedCoord(DrawArea, this.LD, this.LDM, myP, scale, addVal, lineTypeValue, lineTypeScale[(int)E_LineTypePosition.PositionUp]);
            }
            if (!this.RDM.NULL)
            {
                for (int i = 0; i < List_RDM.Count - 1; i++)
                {
                    Point2D ptM = List_RDM[i];
                    Point2D ptN = List_RDM[i + 1];
                    bool disp = this.Disp_RDM[i];
                    if (disp)
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal, lineTypeValue, lineTypeScale[(int)E_LineTypePosition.PositionUp]);
                    else if (isDownward) 
                        DrawLineAsTranslatedCoord(DrawArea, ptM, ptN, myP, scale, addVal);
                }
            }
        }

        /// <summary>
        /// Places text at the midpoint of the LU to RD diagonal, rotated to the LU to RU direction
        /// converted from radians to degrees. For example, LU (0,0) and RU (0,10) give an angle of
        /// 90 if GetAngle measures from the x axis.
        /// </summary>
        protected void DrawText(VCadDrawTool DA, string text, double[] myP, double[] scale, double[] addVal)
        {
            Point2D p0 = new Point2D(RU.x - LU.x, RU.y - LU.y);
            double angle = Geo2D.GetAngle(p0) * 180 / Math.PI;

            Point2D ptM = LU;
            Point2D c = new Point2D((ptM.x + RD.x) / 2,
                                   (LU.y + RD.y) / 2);
            DA.DrawText(text,
                        TransCoord(c.x, myP[0], scale[0], addVal[0]),
                        TransCoord(c.y, myP[1], scale[1], addVal[1]),
                        "",
                        angle);
        }
        #endregion

        #region Crossing members

        /// <summary>
        /// Joint with no column or partner geometry. At the left node the left-upper mid point
        /// becomes LD, and otherwise the right-upper mid point becomes RD, which turns on that mid
        /// polyline. The floor argument is not read.
        /// </summary>
        public override void CalcInsideJointOneMember(Floor floor, int nodeKey)
        {
            if (this.AbstractEntity.NodeIDL == nodeKey)
            {
                this.LUM = this.LD;
            }
            else
            {
                this.RUM = this.RD;
            }
        }

        public override void CalcInsideJointOneMember(Floor floor, int nodeKey, ref AbsDrawPlanVerticalMember col)
        {
            CalcInsideJointOneMember(floor, nodeKey, ref col, false);
        }

        public override void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts,
                                                  ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
        {
            CalcInsideJointOperateOneMember(ref col, ref m1Pts, ref m2Pts, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex, false);
        }
        /// <summary>
        /// Fits one end of this member into a column. The edge arrays hold [far corner, near
        /// corner, near mid point], so the operate step can trace each edge toward the node. At the
        /// left end m1 is the upper edge and m2 the lower edge; at the right end the order is
        /// reversed. Results are copied back through the corner setters so that the mid polylines
        /// follow.
        /// </summary>
        public override void CalcInsideJointOneMember(Floor floor, int nodeKey, ref AbsDrawPlanVerticalMember col, bool exceptColumnCalculation)
        {
            bool isAlreadyM2 = false;
            int m1ColIndex = -1;
            int m2ColIndex = -1;

            if (this.AbstractEntity.NodeIDL == nodeKey)
            {
                Point2D[] point_m1 = new Point2D[3] { this.RU, this.LU, this.LUM };
                Point2D[] point_m2 = new Point2D[3] { this.RD, this.LD, this.LDM };
                CalcInsideJointOperateOneMember(ref col, ref point_m1, ref point_m2, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex, exceptColumnCalculation);
                this.LU = point_m1[1];
                this.LUM = point_m1[2];
                this.LD = point_m2[1];
                this.LDM = point_m2[2];
            }
            else
            {
                Point2D[] point_m1 = new Point2D[3] { this.LD, this.RD, this.RDM };
                Point2D[] point_m2 = new Point2D[3] { this.LU, this.RU, this.RUM };
                CalcInsideJointOperateOneMember(ref col, ref point_m1, ref point_m2, ref isAlreadyM2, ref m1ColIndex, ref m2ColIndex, exceptColumnCalculation);
                this.RD = point_m1[1];
                this.RDM = point_m1[2];
                this.RU = point_m2[1];
                this.RUM = point_m2[2];
            }

            // When column points were inserted, the column's segments between the two insertion
            // indices are switched to visible. When column work was skipped and the column is
            // steel, the whole column is switched to the RC display option instead.
            if (!exceptColumnCalculation)
            {
                col.ModifyDispOptionIntoVisibility(m1ColIndex, m2ColIndex, true);
            }
            else
            {
                if (col.MaterialType.Equals(E_MaterialType.S))
                {
                    col.ModifyAllDisplayOption((int)E_DisplayOptionAll.RC);
                }
            }
        }

        /// <summary>
        /// For each edge, finds where the line from far to near corner meets the column's inside
        /// polyline. If there is a hit, the near corner moves to it. With no hit,
        /// GetMiddleIntersectPointWithLongDistance supplies a new corner and a mid point. The point
        /// is inserted into the column unless column work is excluded.
        /// </summary>
        public override void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts,
                                                 ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex, bool exceptColumnCalculation)
        {
            bool ret = false;
            Point2D m1m = new Point2D();
            Point2D m2m = new Point2D();
            m1m.NULL = true;
            m2m.NULL = true;
            Point2DList colInsidePtlist = col.GetPtList((int)E_Position.POLYLINE_INSIDE);

            bool isCircleColumn = col.IsCircleShapeRC();

            int m1IntNum = CountIntersectPointFromMemberToColumn(isCircleColumn, colInsidePtlist,
                    m1Pts[0], m1Pts[1], true, ref m1m);
            if (m1IntNum == 0)
            {
                // m*middle = 지나는 point
                Point2D m1mb = new Point2D();
                m1mb.NULL = true;
                Point2D m1m_inv = new Point2D();
                m1m_inv.NULL = true;
                GetMiddleIntersectPointWithLongDistance(isCircleColumn, colInsidePtlist,
                    m1Pts[0], m1Pts[1], ref m1mb, ref m1m_inv);
                m1Pts[1] = m1mb;
                m1Pts[2] = m1m_inv;
                if (!exceptColumnCalculation)
                    col.Insert(m1m_inv, ref m1ColIndex);
            }
            else
            {
                m1Pts[1] = m1m;
                if (!exceptColumnCalculation)
                    col.Insert(m1m, ref m1ColIndex);
            }

            int m2IntNum = CountIntersectPointFromMemberToColumn(isCircleColumn, colInsidePtlist,
                    m2Pts[0], m2Pts[1], true, ref m2m);
            if (m2IntNum == 0)
            {
                // m*middle = 지나는 point
                Point2D m2mb = new Point2D();
                m2mb.NULL = true;
                Point2D m2m_inv = new Point2D();
                m2m_inv.NULL = true;
                GetMiddleIntersectPointWithLongDistance(isCircleColumn, colInsidePtlist,
                    m2Pts[0], m2Pts[1], ref m2mb, ref m2m_inv);
                m2Pts[1] = m2mb;
                m2Pts[2] = m2m_inv;
                if (!exceptColumnCalculation)
                    ret = col.Insert(m2m_inv, ref m2ColIndex);
            }
            else
            {
                m2Pts[1] = m2m;
                if (!exceptColumnCalculation)
                    ret = col.Insert(m2m, ref m2ColIndex);
            }

            // Only the second insert's result is checked. If it succeeded at or before m1's index,
            // m1 has shifted by one: with m1 at 3 and m2 inserted at 2, m1 becomes 4.
            if (!exceptColumnCalculation)
            {
                if (ret && m1ColIndex >= m2ColIndex)
                {
                    m1ColIndex++;
                }
            }
        }
        /// <summary>
        /// Dispatches on the partner's material: concrete is joined directly, SRC is reduced to one
        /// of its concrete parts, and steel uses the steel routine. Other materials do nothing.
        /// </summary>
        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            if (memb2.MaterialType == E_MaterialType.C)
            {
                // 콘크리트와 콘크리트, 
                CalcInsideJointForConcreteMemb(curNodeKey, beamElemKeyList, isDownward, ref memb2);
            }
            else if (memb2.MaterialType == E_MaterialType.SRC)
            {
                AbsDrawPlanHorizontalMember mb2 = null;
                double curAngle = GetAngle(curNodeKey, this.AbstractEntity);
                double angle = 0;
                // The search starts above 2π so that any concrete part touching the node qualifies
                // on the first match.
                double min = 100;

                DrawPlanSRCBeam src = memb2 as DrawPlanSRCBeam;
                foreach (DrawPlanRCBeam2 conc in src.Concretes)
                {
                    if (curNodeKey == conc.AbstractEntity.NodeIDL || curNodeKey == conc.AbstractEntity.NodeIDR)
                    {
                        angle = GetAngle(curNodeKey, conc.AbstractEntity);
                        // Counter-clockwise sweep from this member to the part, wrapped into (0,
                        // 2π]. With curAngle 1.0 and angle 0.5 the sweep is 2π−0.5 ≈ 5.78, while
                        // an identical angle gives 2π. The smallest sweep picks the neighbouring
                        // part.
                        double angle2 = angle - curAngle > 0 ? angle - curAngle : 2.0 * Math.PI + angle - curAngle;
                        if (angle2 < min)
                        {
                            min = angle2;
                            mb2 = conc;
                        }
                    }
                }

                CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref mb2);
            }
            else if (memb2.MaterialType == E_MaterialType.S)
            {
                CalcInsideJointForSteelMemb(curNodeKey, beamElemKeyList, isDownward, ref memb2);
            }
        }

        /// <summary>
        /// Trims the facing edges of two concrete members that share a node, without a column. One
        /// of four cases is chosen by which node is shared, and in each case this member's edge on
        /// that side and the partner's facing edge are passed to the sub step, together with the
        /// opposite edge of each member as the reference line to extend to.
        /// </summary>
        private void CalcInsideJointForConcreteMemb(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            DrawPlanRCHorizontalMemb rcMemb = memb2 as DrawPlanRCHorizontalMemb;
            if (rcMemb == null)
            {
                // 비정상적인 경우 - 교점 찾기 x
                int sharedKey = 0;
                // The shared node is taken as this member's left node if the partner uses it, and
                // otherwise as its right node, without checking that the partner actually uses
                // that node.
                if (AbstractEntity.NodeIDL == memb2.AbstractEntity.NodeIDL || AbstractEntity.NodeIDL == memb2.AbstractEntity.NodeIDR)
                {
                    sharedKey = AbstractEntity.NodeIDL;
                }
                else
                {
                    sharedKey = AbstractEntity.NodeIDR;
                }
                CalcInsideJointOneMember(null, sharedKey);
                return;
            }

            // 부재 배치 종류 확인
            bool arrangeLorTleg = true;
            bool isContBeam = false;
            bool isM2ContBeam = false;
            GetMemberArrangementInfo(beamElemKeyList, memb2, ref arrangeLorTleg,
                    ref isContBeam, ref isM2ContBeam);

            int m1NodeL = this.AbstractEntity.NodeIDL;
            int m1NodeR = this.AbstractEntity.NodeIDR;
            int m2NodeL = rcMemb.AbstractEntity.NodeIDL;
            int m2NodeR = rcMemb.AbstractEntity.NodeIDR;
            double distM1Up = GetDistance_Up();
            double distM1Dn = GetDistance_Dn();
            double distM2Up = rcMemb.GetDistance_Up();
            double distM2Dn = rcMemb.GetDistance_Dn();

            Point2D m1Max = new Point2D();
            m1Max.NULL = true;

            // Downward views force compare to 0, so both edges meet at their common intersection.
            // Otherwise the member with the greater section height wins, as decided by
            // CompareSection.
            int compare = isDownward ? 0 : CompareSection(this.AbstractEntity.SecID, rcMemb.AbstractEntity.SecID);

            Point2D mp1, mp2, mp2M, np1, np2, np2M;

            // 현재 부재가 left
            if (m1NodeR == m2NodeR)
            {
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;
                np1 = rcMemb.LU;
                np2 = rcMemb.RU;
                np2M = rcMemb.RUM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, isContBeam, isM2ContBeam, distM1Dn, distM2Up,
                    ref mp1, ref mp2, ref mp2M, 
                    this.LU, this.RU,
                    ref np1, ref np2, ref np2M,
                    rcMemb.LD, rcMemb.RD);
                this.LD = mp1;
                this.RD = mp2;
                this.RDM = mp2M;
                rcMemb.LU = np1;
                rcMemb.RU = np2;
                rcMemb.RUM = np2M;
            }
            // 현재 부재가 left
            else if (m1NodeR == m2NodeL)
            {
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;
                np1 = rcMemb.RD;
                np2 = rcMemb.LD;
                np2M = rcMemb.LDM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, isContBeam, isM2ContBeam, distM1Dn, distM2Dn,
                    ref mp1, ref mp2, ref mp2M, 
                    this.LU, this.RU,
                    ref np1, ref np2, ref np2M,
                    rcMemb.RU, rcMemb.LU);
                this.LD = mp1;
                this.RD = mp2;
                this.RDM = mp2M;
                rcMemb.RD = np1;
                rcMemb.LD = np2;
                rcMemb.LDM = np2M;
            }
            // 현재 부재가 right
            else if (m1NodeL == m2NodeL)
            {
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;
                np1 = rcMemb.RD;
                np2 = rcMemb.LD;
                np2M = rcMemb.LDM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, isContBeam, isM2ContBeam, distM1Up, distM2Dn,
                    ref mp1, ref mp2, ref mp2M,    
                    this.RD, this.LD,
                    ref np1, ref np2, ref np2M,
                    rcMemb.RU, rcMemb.LU);
                this.RU = mp1;
                this.LU = mp2;
                this.LUM = mp2M;
                rcMemb.RD = np1;
                rcMemb.LD = np2;
                rcMemb.LDM = np2M;
            }
            // 현재 부재가 right
            else if (m1NodeL == m2NodeR)
            {
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;
                np1 = rcMemb.LU;
                np2 = rcMemb.RU;
                np2M = rcMemb.RUM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorTleg, isContBeam, isM2ContBeam, distM1Up, distM2Up,
                    ref mp1, ref mp2, ref mp2M,    
                    this.RD, this.LD,
                    ref np1, ref np2, ref np2M,
                    rcMemb.LD, rcMemb.RD);
                this.RU = mp1;
                this.LU = mp2;
                this.LUM = mp2M;
                rcMemb.LU = np1;
                rcMemb.RU = np2;
                rcMemb.RUM = np2M;
            }
        }

        /// <summary>
        /// Treats a node with at most three beam elements as an L or T arrangement. A member counts
        /// as continuous when another element in the list has the same axis, section and Ec. With
        /// fewer than three elements, both continuity flags stay false.
        /// </summary>
        private void GetMemberArrangementInfo(T_Key_List beamElemKeyList, AbsDrawPlanHorizontalMember memb2,
            ref bool arrangeLorT, ref bool isContinuousBeam, ref bool isM2ContinuousBeam)
        {
            arrangeLorT = beamElemKeyList.Count <= 3 ? true : false;
            isContinuousBeam = false;
            isM2ContinuousBeam = false;

            if (beamElemKeyList.Count < 3)
            {
                isContinuousBeam = false;
            }
            else
            {
                BemEle beamElem = null;
                foreach (int key in beamElemKeyList)
                {
                    if (DBManager.Instance.GetBemEle(key, ref beamElem))
                    {
                        // The entity number is compared so that the member itself is not counted
                        // as its own continuation.
                        int num = DBMS.AppDB.DataClass.Const.GetEntityNumFromUniqueID(key);
                        if (num != this._abstractEntity.Num && beamElem.AxisID == this._abstractEntity.AxisID
                            && beamElem.SecID == this._abstractEntity.SecID
                            && GMU2D.IsZero(beamElem.Ec - this._abstractEntity.Ec))
                        {
                            isContinuousBeam = true;
                        }
                        if (num != memb2.AbstractEntity.Num && beamElem.AxisID == memb2.AbstractEntity.AxisID
                            && beamElem.SecID == memb2.AbstractEntity.SecID
                            && GMU2D.IsZero(beamElem.Ec - memb2.AbstractEntity.Ec))
                        {
                            isM2ContinuousBeam = true;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Joins this concrete member with a steel beam by running the concrete sub step against
        /// the steel beam's inner Type1 outline, returning early if either cast fails. With compare
        /// 0 and no arrangement or continuity flags, both edges are cut at their intersection. Only
        /// the steel beam's points are written back, and this member's outline is left as is.
        /// </summary>
        private void CalcInsideJointForSteelMemb(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward, ref AbsDrawPlanHorizontalMember memb2)
        {
            DrawPlanSteelBeam2 steelMemb = memb2 as DrawPlanSteelBeam2;
            if (steelMemb == null)
                return;

            DrawPlanSteelBeamType1 stBeam = steelMemb.SteelBeam as DrawPlanSteelBeamType1;
            if (stBeam == null)
                return;

            bool arrangeLorT = false;

            int m1NodeL = this.AbstractEntity.NodeIDL;
            int m1NodeR = this.AbstractEntity.NodeIDR;
            int m2NodeL = steelMemb.AbstractEntity.NodeIDL;
            int m2NodeR = steelMemb.AbstractEntity.NodeIDR;

            double distM1Up = GetDistance_Up();
            double distM1Dn = GetDistance_Dn();
            double distM2Up = steelMemb.GetDistance_Up();
            double distM2Dn = steelMemb.GetDistance_Dn();

            Point2D m1Max = new Point2D();
            m1Max.NULL = true;

            int compare = 0;
            bool isContBeam = false;
            bool isM2ContBeam = false;

            Point2D mp1, mp2, mp2M, np1, np2, np2M;

            // 현재 부재가 left
            if (m1NodeR == m2NodeR)
            {
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;
                np1 = stBeam.LU;
                np2 = stBeam.RU;
                np2M = stBeam.RUM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorT, isContBeam, isM2ContBeam, distM1Dn, distM2Up,
                    ref mp1, ref mp2, ref mp2M, 
                    this.LU, this.RU,
                    ref np1, ref np2, ref np2M,
                    stBeam.LD, stBeam.RD);
                stBeam.LU = np1;
                stBeam.RU = np2;
                stBeam.RUM = np2M;
            }
            // 현재 부재가 left
            else if (m1NodeR == m2NodeL)
            {
                mp1 = this.LD;
                mp2 = this.RD;
                mp2M = this.RDM;
                np1 = stBeam.RD;
                np2 = stBeam.LD;
                np2M = stBeam.LDM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorT, isContBeam, isM2ContBeam, distM1Dn, distM2Dn,
                    ref mp1, ref mp2, ref mp2M, 
                    this.LU, this.RU,
                    ref np1, ref np2, ref np2M, 
                    stBeam.RU, stBeam.LU);
                stBeam.RD = np1;
                stBeam.LD = np2;
                stBeam.LDM = np2M;
            }
            // 현재 부재가 right
            else if (m1NodeL == m2NodeL)
            {
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;
                np1 = stBeam.RD;
                np2 = stBeam.LD;
                np2M = stBeam.LDM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorT, isContBeam, isM2ContBeam, distM1Up, distM2Dn,
                    ref mp1, ref mp2, ref mp2M, 
                    this.RD, this.LD,
                    ref np1, ref np2, ref np2M,
                    stBeam.RU, stBeam.LU);
                stBeam.RD = np1;
                stBeam.LD = np2;
                stBeam.LDM = np2M;
            }
            // 현재 부재가 right
            else if (m1NodeL == m2NodeR)
            {
                mp1 = this.RU;
                mp2 = this.LU;
                mp2M = this.LUM;
                np1 = stBeam.LU;
                np2 = stBeam.RU;
                np2M = stBeam.RUM;
                CalcInsideJointForConcrete_Sub(compare, arrangeLorT, isContBeam, isM2ContBeam, distM1Up, distM2Up,
                    ref mp1, ref mp2, ref mp2M,
                    this.RD, this.LD,
                    ref np1, ref np2, ref np2M, 
                    stBeam.LD, stBeam.RD);
                stBeam.LU = np1;
                stBeam.RU = np2;
                stBeam.RUM = np2M;
            }
        }
        /// <summary>
        /// Same L-or-T test as the first line of GetMemberArrangementInfo: true for three or fewer
        /// beam elements.
        /// </summary>
        private bool IsMemberArrangeShapeLorTleg(T_Key_List beamElemKeyList)
        {
            if (beamElemKeyList.Count <= 3)
                return true;

            return false;
        }

        /// <summary>
        /// Compares the maximum heights of two sections and returns 1 if the first is taller, −1 if
        /// it is shorter, and 0 if they are equal within IsZero or either section is not found in
        /// the database.
        /// </summary>
        private int CompareSection(int sectKey1, int sectKey2)
        {
            BarSection kBS = null, jBS = null;
            if (!DBManager.Instance.GetBarSection(sectKey1, ref kBS)) 
                return 0;
			if (!DBManager.Instance.GetBarSection(sectKey2, ref jBS))
                return 0;

            double m = kBS.GetMaxHeight();
            double n = jBS.GetMaxHeight();
            if (GMU2D.IsZero(m - n))
                return 0;

            if (m > n)
                return 1;

            return -1;
        }

        /// <summary>
        /// Core trim for two facing edges. Each ref trio is [far point, near corner, near mid
        /// point], and mpD and npD are the opposite edges used as extension targets. When the edges
        /// are not almost straight-on and their extended lines intersect, the corners are moved
        /// toward that point by height and continuity rules and both mid points are cleared.
        /// Otherwise a mid point is added to step the wider edge across.
        /// </summary>
        private void CalcInsideJointForConcrete_Sub(int compare, bool arrangeLorTleg, bool isContBeam, bool isM2ContBeam, 
            double distM, double distN,
            ref Point2D mp1, ref Point2D mp2, ref Point2D mp2M, 
            Point2D mpD1, Point2D mpD2,
            ref Point2D np1, ref Point2D np2, ref Point2D np2M, 
            Point2D npD1, Point2D npD2)
        {
            #region CalcIntersectPoint
            Point2D pt = new Point2D();
            Point2D maxPt = new Point2D();
            maxPt.NULL = true;
            #endregion

            Point2D ptV = new Point2D();
            bool arrange = false;

            #region isNotZeroAngle

            Vector2D vecM = new Vector2D(mp2, mp1);
            Vector2D vecN = new Vector2D(np2, np1);

            // True when the two edge directions differ by π within 5°, meaning the members run
            // almost in one straight line. Their extended intersection would then be far away or
            // unstable, so the step path below is used instead.
            bool isNotZeroAngle = Math.Abs(Math.Abs(vecM.GetAngle() - vecN.GetAngle())
                - Math.PI) < 5.0 * Math.PI / 180.0;
            #endregion

            if (!isNotZeroAngle && Geo2D.GetIntersectPointByExtendedBothLine(mp1, mp2, np1, np2, ref ptV))
            {
                // 좌우에서 만나는 경우 - 교차점 찾기
                if (compare == 0)
                {
                    // Equal heights: both corners go to the intersection and both mid polylines
                    // are switched off.
                    mp2 = ptV;
                    mp2M = maxPt;

                    np2 = ptV;
                    np2M = maxPt;
                }
                else if (compare > 0)
                {
                    #region 연장 처리
                    // 약간 떼어내기 - this부재를 연장시켜 멤버2에 연결함
                    Point2D oldPt = np2;
                    np2 = ptV;

                    // 부재1이 기둥이나 T형 부재결합인 경우
                    if (arrangeLorTleg)
                    {
                        // 현재부재의 끝터치점을 기준부재에 닿게 연장시킨다.
                        if (Geo2D.Is_OnLine2D(mp1, mp2, ptV))
                        {
                            // If the intersection lies within this edge, this member is extended
                            // past it to the partner's opposite edge so that it reaches fully into
                            // the partner; otherwise it stops at the intersection.
                            Geo2D.GetIntersectPointByExtendedBothLine(mp1, mp2, npD1, npD2, ref pt);
                            mp2 = pt;
                        }
                        else
                            mp2 = ptV;
                    }
                    // 현재부재가 연속보가 아니고, 부재2가 연속보이면,
                    else if (!isContBeam && isM2ContBeam)
                    {
                        // Only the continuous partner keeps its corner and this member runs up to
                        // the intersection. In other combinations that are not L or T, this
                        // member's corner stays where it was.
                        np2 = oldPt;
                        mp2 = ptV;
                    }
                    #endregion
                }
                else
                {
                    #region 연장 처리
                    Point2D oldPt = mp2;
                    // Mirror of the taller-this-member branch with the roles swapped: the partner
                    // is extended to this member's opposite edge, or kept whole if only this
                    // member is continuous.
                    mp2 = ptV;

                    // 부재2가 기둥이나 L형, T형 부재결합인 경우
                    if (arrangeLorTleg)
                    {
                        // 현재부재의 끝터치점을 기준부재에 닿게 연장시킨다.
                        if (Geo2D.Is_OnLine2D(np1, np2, ptV))
                        {
                            Geo2D.GetIntersectPointByExtendedBothLine(np1, np2, mpD1, mpD2, ref pt);
                            np2 = pt;
                        }
                        else
                            np2 = ptV;
                    }
                    // 부재1이 연속보, 부재2는 연속보 단면이 아닐 때
                    else if (isContBeam && !isM2ContBeam)
                    {
                        // 부재 1이 연속보이고, 부재2가 연속보가 아니면
                        mp2 = oldPt;
                        np2 = ptV;
                    }
                    #endregion
                }

                // Runs for every compare value, so after an intersection both mid points are
                // always NULL.
                mp2M = maxPt;
                np2M = maxPt;
            }
            else
            {
                // Near-straight or parallel edges: the edge with the larger absolute offset gets a
                // mid point at the other edge's corner, which draws a step between the two widths.
                // For example, offsets 300 and 250 set mp2M to a copy of np2. With equal offsets,
                // the taller section takes the step, and if compare is also 0 nothing changes.
                double value1 = Math.Abs(distM);
                double value2 = Math.Abs(distN);

                if (GMU2D.IsZero(value1 - value2))
                {
                    if (compare > 0)
                    {
                        mp2M = new Point2D(np2);
                    }
                    else if (compare < 0)
                    {
                        np2M = new Point2D(mp2);
                    }
                }
                else
                {
                    if (value1 > value2)
                    {
                        mp2M = new Point2D(np2);
                    }
                    else
                    {
                        np2M = new Point2D(mp2);
                    }
                }
            }
        }

        /// <summary>
        /// Column-aware joint. Unless the partner is steel, it first runs the column-less joint
        /// with isDownward forced to true, so compare is 0, and then refines the result against the
        /// column. SRC partners are again reduced to the concrete part with the smallest
        /// counter-clockwise sweep.
        /// </summary>
        public override void CalcInsideJointForConcrete(int curNodeKey, T_Key_List beamElemKeyList, bool isDownward,
                                                        ref AbsDrawPlanHorizontalMember memb2, ref AbsDrawPlanVerticalMember col)
        {
            if (!memb2.MaterialType.Equals(E_MaterialType.S))
            {
                CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, true, ref memb2);
            }

            // 콘크리트와 콘크리트, 
            if (memb2.MaterialType.Equals(E_MaterialType.C))
            {
                CalcInsideJointForConcreteMemb(curNodeKey, beamElemKeyList, isDownward, ref memb2, ref col);
            }
            else if (memb2.MaterialType.Equals(E_MaterialType.SRC))
            {
                AbsDrawPlanHorizontalMember mb2 = null;
                double curAngle = GetAngle(curNodeKey, this.AbstractEntity);
                double angle = 0;
                double min = 100;

                DrawPlanSRCBeam src = memb2 as DrawPlanSRCBeam;
                foreach (DrawPlanRCBeam2 conc in src.Concretes)
                {
                    if (curNodeKey == conc.AbstractEntity.NodeIDL || curNodeKey == conc.AbstractEntity.NodeIDR)
                    {
                        angle = GetAngle(curNodeKey, conc.AbstractEntity);
                        double angle2 = angle - curAngle > 0 ? angle - curAngle : 2 * Math.PI + angle - curAngle;
                        if (angle2 < min)
                        {
                            min = angle2;
                            mb2 = conc;
                        }
                    }
                }

                CalcInsideJointForConcrete(curNodeKey, beamElemKeyList, isDownward, ref mb2, ref col);
            }
            else
            {
                // 콘크리트와 철골

                Point2D thisUNode, memb2UNode, thisMiddleNode;
                // Picks which edge of this member to protect from the column fit, using the sign
                // of GetLength for a partner corner measured against this member's upper edge. The
                // sign test is inverted at the right node because the edge direction is reversed
                // there.
                bool needDownEx = true;
                if (AbstractEntity.NodeIDL == curNodeKey)
                {
                    if (memb2.AbstractEntity.NodeIDL == curNodeKey)
                    {
                        if (Geo2D.GetLength(this.LU, this.RU, memb2.RU) > 0)
                            needDownEx = true;
                        else
                            needDownEx = false;
                    }
                    else if (memb2.AbstractEntity.NodeIDR == curNodeKey)
                    {
                        if (Geo2D.GetLength(this.LU, this.RU, memb2.LD) > 0)
                            needDownEx = true;
                        else
                            needDownEx = false;
                    }
                }
                else if (AbstractEntity.NodeIDR == curNodeKey)
                {
                    if (memb2.AbstractEntity.NodeIDL == curNodeKey)
                    {
                        if (Geo2D.GetLength(this.RU, this.LU, memb2.RU) > 0)
                            needDownEx = false;
                        else
                            needDownEx = true;
                    }
                    else if (memb2.AbstractEntity.NodeIDR == curNodeKey)
                    {
                        if (Geo2D.GetLength(this.LU, this.RU, memb2.LD) > 0)
                            needDownEx = false;
                        else
                            needDownEx = true;
                    }
                }

                if (needDownEx)
                {
                    thisUNode = this.LD;
                    memb2UNode = this.RD;
                    if (AbstractEntity.NodeIDL == curNodeKey)
                        thisMiddleNode = LDM;
                    else
                        thisMiddleNode = RDM;
                }
                else
                {
                    thisUNode = this.LU;
                    memb2UNode = this.RU;

                    if (AbstractEntity.NodeIDL == curNodeKey)
                        thisMiddleNode = LUM;
                    else
                        thisMiddleNode = RUM;
                }


                // Fits this member's end into the column. The edge and mid point saved above are
                // restored afterwards only when the partner's material is not S, so for a steel
                // partner the column-fitted points are kept.
                CalcInsideJointOneMember(null, curNodeKey, ref col);

                if (!memb2.MaterialType.Equals(E_MaterialType.S))
                {
                    if (needDownEx)
                    {
                        this.LD = thisUNode;
                        this.RD = memb2UNode;
                        if (AbstractEntity.NodeIDL == curNodeKey)
                            LDM = thisMiddleNode;
                        else
                            RDM = thisMiddleNode;
                    }
                    else
                    {
                        this.LU = thisUNode;
                        this.RU = memb2UNode;

                        if (AbstractEntity.NodeIDL == curNodeKey)
                            LUM = thisMiddleNode;
                        else
                            RUM = thisMiddleNode;
                    }
                }
            }
        }

        /// <summary>
        /// Fits the facing edges of two concrete members into a shared column. Each edge is tried
        /// once and, if the first call did not already handle the partner, once more with the roles
        /// swapped. Results go back through the corner setters. The column's display options are
        /// then updated from the inserted indices, the member's boundary flag for that end and
        /// whether walls are involved.
        /// </summary>
        private void CalcInsideJointForConcreteMemb(int curNodeKey, T_Key_List beamElemKeyList,
                                                    bool isDownward, ref AbsDrawPlanHorizontalMember memb2,
                                                    ref AbsDrawPlanVerticalMember col)
        {
            DrawPlanRCHorizontalMemb rcMemb = memb2 as DrawPlanRCHorizontalMemb;
            if (rcMemb == null)
            {
                // 비정상적인 경우 - 교점 찾기 x
                int sharedKey = 0;
                if (AbstractEntity.NodeIDL == memb2.AbstractEntity.NodeIDL || AbstractEntity.NodeIDL == memb2.AbstractEntity.NodeIDR)
                {
                    sharedKey = AbstractEntity.NodeIDL;
                }
                else
                {
                    sharedKey = AbstractEntity.NodeIDR;
                }
                CalcInsideJointOneMember(null, sharedKey, ref col);
                return;
            }

            int m1NodeL = this.AbstractEntity.NodeIDL;
            int m1NodeR = this.AbstractEntity.NodeIDR;
            int m2NodeL = rcMemb.AbstractEntity.NodeIDL;
            int m2NodeR = rcMemb.AbstractEntity.NodeIDR;

            Point2D m1Max = new Point2D();
            m1Max.NULL = true;

            bool isAlreadyM2 = false;
            int m1IndexInCol = -1;
            int m2IndexInCol = -1;
            bool isBoundaryOptionUse = false;

            // this 부재가 left
            if (m1NodeR == m2NodeR)
            {
                Point2D[] point_m1 = new Point2D[3] { this.LD, this.RD, this.RDM };
                Point2D[] point_m2 = new Point2D[3] { rcMemb.LU, rcMemb.RU, rcMemb.RUM };
                CalcInsideJointOperate(ref col, ref point_m1, ref point_m2, ref isAlreadyM2, ref m1IndexInCol, ref m2IndexInCol);

                // The swapped call gives the partner's edge its own first-pass treatment, and the
                // index arguments are swapped with it so each index stays tied to its own member.
                if (!isAlreadyM2)
                {
                    CalcInsideJointOperate(ref col, ref point_m2, ref point_m1, ref isAlreadyM2, ref m2IndexInCol, ref m1IndexInCol);
                }
                this.RD = point_m1[1];
                this.RDM = point_m1[2];
                rcMemb.RU = point_m2[1];
                rcMemb.RUM = point_m2[2];
                isBoundaryOptionUse = this.AbstractEntity.BoundaryRD;
            }
            else if (m1NodeR == m2NodeL)
            {
                Point2D[] point_m1 = new Point2D[3] { this.LD, this.RD, this.RDM };
                Point2D[] point_m2 = new Point2D[3] { rcMemb.RD, rcMemb.LD, rcMemb.LDM };
                CalcInsideJointOperate(ref col, ref point_m1, ref point_m2, ref isAlreadyM2, ref m1IndexInCol, ref m2IndexInCol);

                if (!isAlreadyM2)
                {
                    CalcInsideJointOperate(ref col, ref point_m2, ref point_m1, ref isAlreadyM2, ref m2IndexInCol, ref m1IndexInCol);
                }
                this.RD = point_m1[1];
                this.RDM = point_m1[2];
                rcMemb.LD = point_m2[1];
                rcMemb.LDM = point_m2[2];
                isBoundaryOptionUse = this.AbstractEntity.BoundaryRD;
            }
            else if (m1NodeL == m2NodeL)
            {
                Point2D[] point_m1 = new Point2D[3] { this.RU, this.LU, this.LUM };
                Point2D[] point_m2 = new Point2D[3] { rcMemb.RD, rcMemb.LD, rcMemb.LDM };
                CalcInsideJointOperate(ref col, ref point_m1, ref point_m2, ref isAlreadyM2, ref m1IndexInCol, ref m2IndexInCol);

                if (!isAlreadyM2)
                {
                    CalcInsideJointOperate(ref col, ref point_m2, ref point_m1, ref isAlreadyM2, ref m2IndexInCol, ref m1IndexInCol);
                }
                this.LU = point_m1[1];
                this.LUM = point_m1[2];
                rcMemb.LD = point_m2[1];
                rcMemb.LDM = point_m2[2];
                isBoundaryOptionUse = this.AbstractEntity.BoundaryLU;
            }
            else if (m1NodeL == m2NodeR)
            {
                Point2D[] point_m1 = new Point2D[3] { this.RU, this.LU, this.LUM };
                Point2D[] point_m2 = new Point2D[3] { rcMemb.LU, rcMemb.RU, rcMemb.RUM };
                CalcInsideJointOperate(ref col, ref point_m1, ref point_m2, ref isAlreadyM2, ref m1IndexInCol, ref m2IndexInCol);

                if (!isAlreadyM2)
                {
                    CalcInsideJointOperate(ref col, ref point_m2, ref point_m1, ref isAlreadyM2, ref m2IndexInCol, ref m1IndexInCol);
                }
                this.LU = point_m1[1];
                this.LUM = point_m1[2];
                rcMemb.RU = point_m2[1];
                rcMemb.RUM = point_m2[2];
                isBoundaryOptionUse = this.AbstractEntity.BoundaryLU;
            }

            // 벽체끼리 접할 경우의 보정
            if (Const.IsWallEle(this.MemberKey))
                isBoundaryOptionUse = true;

            // In non-downward views, or when either member is a wall, only the span between the
            // two inserted column points is set to visible.
            if (!isDownward || Const.IsWallEle(this.MemberKey) || Const.IsWallEle(rcMemb.MemberKey))
            {
                col.ModifyDispOptionIntoVisibility(m1IndexInCol, m2IndexInCol, isBoundaryOptionUse);
            }
            else
            {
                // In downward views, a column on the same floor switches wholly to the RC display
                // option. A column from another floor is first made fully displayed if all its
                // options are none, with the steel part of an SRC column reset, before the span
                // between the inserted points is made visible.
                int thisFloorNum = Const.GetFloorFromUniqueID(this.MemberKey);
                int colFloorNum = Const.GetFloorFromUniqueID(col.MemberKey);
                // 기둥과 부재가 같은 층인 경우
                if (thisFloorNum == colFloorNum)
                {
                    col.ModifyAllDisplayOption((int)E_DisplayOptionAll.RC);
                }
                else
                {
                    // 기둥이 하층 기둥인데 표시옵션이 모두 hidden인 경우, boundary + visibility option 처리
                    if (col.IsAllDisplayOptionNone())
                    {
                        col.ModifyAllDisplayOption((int)E_DisplayOptionAll.DISPLAY);
                        if (col.MaterialType.Equals(E_MaterialType.SRC))
                        {
                            DrawPlanSRCColumn src = col as DrawPlanSRCColumn;
                            src.ModifySteelDisplayOptionAll(0);
                        }
                    }
                    col.ModifyDispOptionIntoVisibility(m1IndexInCol, m2IndexInCol, isBoundaryOptionUse);
                }
            }
        }

        /// <summary>
        /// Fits edge m1 into the column and, when m1 cuts the column outline two or more times,
        /// fits edge m2 too. It sets isAlreadyM2 so that the caller skips its swapped second pass.
        /// The ColIndex values track where each edge's point sits in the column outline, and each
        /// one is shifted when an insert lands at or before it.
        /// </summary>
        protected override void CalcInsideJointOperate(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts,
                                                  ref Point2D[] m2Pts, ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
        {
            bool ret = false;
            Point2D m1m = new Point2D();
            m1m.NULL = true;

            Point2DList colInsidePtlist = col.GetPtList((int)E_Position.POLYLINE_INSIDE);
            bool isCircleColumn = col.IsCircleShapeRC();

            // 동일선상에 오는 수직교차보의 경우
            if (m1Pts[1].Equals(m2Pts[1]))
            {
                int m1IntNum = CountIntersectPointFromMemberToColumn(isCircleColumn, colInsidePtlist,
                    m1Pts[0], m1Pts[1], false, ref m1m);
                int m2IntNum = CountIntersectPointFromMemberToColumn(isCircleColumn, colInsidePtlist,
                    m2Pts[0], m2Pts[1], false, ref m1m);
                if (m1IntNum == 0 && m2IntNum == 0)
                    return;
            }
            int m1IntNum2 = CountIntersectPointFromMemberToColumn(isCircleColumn, colInsidePtlist,
                    m1Pts[0], m1Pts[1], true, ref m1m);

            switch (m1IntNum2)
            {
                // No hit for m1: it is changed only if m1 already has a mid point and m2 does hit
                // the column. m1 then gets a corner and mid point from
                // GetMiddleIntersectPointWithLongDistance, and the mid point is added to the
                // column.
                case 0:
                    if (!m1Pts[2].NULL)
                    {
                        // 소요 부재의 기준 위치에서 진행방향으로 폴리라인의 경계점을 찾아 
                        // 기준부재와 소요부재의 교점을 폴리라인의 경계점으로 수정한다.

                        Point2D newPoint = new Point2D();
                        newPoint.NULL = true;
                        int m2IntNum2 = CountIntersectPointFromMemberToColumn(isCircleColumn, colInsidePtlist,
                           m2Pts[0], m2Pts[1], true, ref newPoint);
                        if (m2IntNum2 > 0)
                        {
                            // m*middle = 지나는 point
                            Point2D m1mb = new Point2D();
                            m1mb.NULL = true;
                            Point2D m1m_inv = new Point2D();
                            m1m_inv.NULL = true;
                            GetMiddleIntersectPointWithLongDistance(isCircleColumn, colInsidePtlist,
                               m1Pts[0], m1Pts[1], ref m1mb, ref m1m_inv);
                            m1Pts[1] = m1mb;
                            m1Pts[2] = m1m_inv;
                            col.Insert(m1m_inv, ref m1ColIndex);
                        }
                    }
                    break;
                // One hit: the corner moves onto the column outline and the mid polyline is
                // switched off. A successful insert at or before m2's index pushes that index up
                // by one.
                case 1:
                    m1Pts[1] = m1m;
                    m1Pts[2].NULL = true;
                    if (col.Insert(m1m, ref m1ColIndex))
                    {
                        if (m2ColIndex >= m1ColIndex)
                        {
                            m2ColIndex++;
                        }
                    }
                    break;
                // Two or more hits: m1 is cut as in case 1, using the Insert overload that returns
                // the index directly. m2 is then handled here as in
                // CalcInsideJointOperateOneMember.
                default:
                    m1Pts[1] = m1m;
                    m1Pts[2].NULL = true;
                    m1ColIndex = col.Insert(m1m);

                    Point2D m2m2 = new Point2D();
                    m2m2.NULL = true;
                    int m2IntNum = CountIntersectPointFromMemberToColumn(isCircleColumn, colInsidePtlist,
                        m2Pts[0], m2Pts[1], true, ref m2m2);

                    ret = false;
                    if (m2IntNum == 0)
                    {
                        // m*middle = 지나는 point
                        Point2D m2mb = new Point2D();
                        m2mb.NULL = true;
                        Point2D m2m_inv = new Point2D();
                        m2m_inv.NULL = true;
                        GetMiddleIntersectPointWithLongDistance(isCircleColumn, colInsidePtlist,
                            m2Pts[0], m2Pts[1], ref m2mb, ref m2m_inv);

                        m2Pts[1] = m2mb;
                        m2Pts[2] = m2m_inv;
                        ret = col.Insert(m2m_inv, ref m2ColIndex);
                    }
                    else
                    {
                        m2Pts[1] = m2m2;
                        m2Pts[2].NULL = true;
                        ret = col.Insert(m2m2, ref m2ColIndex);
                    }
                    if (ret)
                    {
                        if (m1ColIndex >= m2ColIndex)
                        {
                            m1ColIndex++;
                        }
                    }
                    // Tells the caller that m2 has been fitted, so the caller skips the swapped
                    // second pass.
                    isAlreadyM2 = true;
                    break;
            }
        }
        #endregion

        #region Displaying

        /// <summary>
        /// Splits both edges against the upper column polygon and clears the flags of segments that
        /// fall inside it. A mid polyline is processed only when its start point is not NULL.
        /// </summary>
        public override void CalcVisibleHiddenLineFromColumn(Point2DList upCol)
        {
            CalcVisibleHiddenLine(upCol, ref this._list_u, ref this._disp_u);
            CalcVisibleHiddenLine(upCol, ref this._list_d, ref this._disp_d);
            Point2D _lum = this.LUM;
            if (!_lum.NULL)
            {
                CalcVisibleHiddenLine(upCol, ref this._list_lum, ref this._disp_lum);
            }
            Point2D _rum = this.RUM;
            if (!_rum.NULL)
            {
                CalcVisibleHiddenLine(upCol, ref this._list_rum, ref this._disp_rum);
            }

            Point2D _ldm = this.LDM;
            if (!_ldm.NULL)
            {
                CalcVisibleHiddenLine(upCol, ref this._list_ldm, ref this._disp_ldm);
            }
            if (!this.RDM.NULL)
            {
                CalcVisibleHiddenLine(upCol, ref this._list_rdm, ref this._disp_rdm);
            }
        }

        /// <summary>
        /// Clips one polyline against the closed polygon upCol. The chord between the polyline's
        /// original endpoints is intersected with every polygon edge. Each crossing is inserted
        /// through InsertPoint, which also updates the display flag list, and interior crossing
        /// positions are recorded. Segments inside the polygon then have their flags set to false,
        /// and segments outside keep their flags.
        /// </summary>
        protected override void CalcVisibleHiddenLine(Point2DList upCol, ref Point2DList ptList, ref T_Bool_List dispList)
        {
            Point2D crossPoint = new Point2D();
            T_Int_List crossPosList = new T_Int_List();
            int crossPos = -1;

            Point2D p1 = ptList[0], p2 = ptList[ptList.Count - 1];
            #region Intersect point
            for (int j = 0; j < upCol.Count; j++)
            {
                Point2D p3 = upCol[j];
                // The last polygon vertex pairs with vertex 0 so that the polygon is closed.
                Point2D p4 = upCol[j + 1 <= upCol.Count - 1 ? j + 1 : 0];

                bool ret = Geo2D.GetLineIntersectPoint2D(p1, p2, p3, p4, ref crossPoint);
                if (ret)
                {
                    // An insert at or before an earlier recorded crossing shifts that crossing one
                    // place right. For example, a recorded position 2 becomes 3 when a new point
                    // goes in at 2.
                    bool inserted = this.InsertPoint(crossPoint, ref crossPos, ref ptList, ref dispList);

                    if (inserted)
                    {
                        for (int i = 0; i < crossPosList.Count; i++)
                        {
                            if (crossPosList[i] >= crossPos)
                            {
                                crossPosList[i]++;
                            }
                        }
                    }

                    // Crossings at the polyline's ends do not split it, so they are not recorded.
                    if (crossPos != 0 && crossPos != ptList.Count - 1)
                    {
                        crossPosList.Add(crossPos);
                    }
                }
            }
            #endregion

            bool ret2 = false;
            // With no interior crossing, the polyline is either entirely inside or on the polygon
            // (ret2 true) or entirely outside, in which case nothing changes.
            if (crossPosList.Count < 1)
            {
                ret2 = true;
                for (int i = 0; i < ptList.Count; i++)
                {
                    ret2 &= ((Geo2D.IsInsidePoint(upCol, ptList[i])) ||
                            Geo2D.Is_OnLine2D(upCol, ptList[i], true));
                }
            }

            if (crossPosList.Count <= 0 && ret2 == false)
                return;

            #region DisplayOption Modify
            if (crossPosList.Count > 0)
            {
                // If the point before the first crossing is inside the polygon, the segment
                // leading into that crossing is hidden and the crossing is dropped from pairing.
                int crossPosAfter = crossPosList[0] - 1;
                // 부재 시작점 체크 (부재의 시작점이 기둥내부에 있다면 수정할 필요가 있음)
                if (crossPosAfter >= 0)
                {
                    Point2D myPtKN = ptList[crossPosAfter];
                    if (Geo2D.IsInsidePoint(upCol, myPtKN))
                    {
                        dispList[crossPosAfter] = false;
                        crossPosList.RemoveAt(0);
                    }
                }

                // The point after the last crossing is checked the same way, hiding the segment
                // that leaves that crossing.
                int crossPosBefore = crossPosList.Count - 1;
                if (crossPosBefore > -1 && crossPosList[crossPosBefore] + 1 <= ptList.Count - 1)
                {
                    int tmp1 = crossPosList[crossPosBefore] + 1;
                    Point2D myPtKN = ptList[tmp1];
                    if (Geo2D.IsInsidePoint(upCol, myPtKN))
                    {
                        dispList[tmp1 - 1] = false;
                        crossPosList.RemoveAt(crossPosBefore);
                    }
                }

                // The remaining crossings are paired as enter and exit, and every segment between
                // each pair is hidden. For example, for [A, X1, X2, B] with crossings 1 and 2,
                // segment 1 (X1 to X2) is hidden. An odd remaining count hides nothing further.
                if (crossPosList.Count % 2 == 0)
                {
                    for (int i = 0; i < crossPosList.Count; i += 2)
                    {
                        int st = crossPosList[i];
                        for (int j = crossPosList[i + 1], k = st; k < j; k++)
                        {
                            dispList[k] = false;
                        }
                    }
                    return;
                }

            }
            else if (ret2)
            {
                // The whole polyline is inside or on the column, so every segment is hidden.
                for (int i = 0; i < dispList.Count; i++)
                {
                    dispList[i] = false;
                }
                return;
            }
            #endregion
        }
        #endregion

        #endregion

        #region Methods - Override
        /// <summary>
        /// Lists the outline points from PointList separated by spaces, with a trailing space.
        /// </summary>
        public override string ToString()
        {
            string rst = string.Empty;
            foreach (Point2D pt in PointList)
            {
                rst += pt.ToString() + " ";
            }

            return rst;
        }

        public void DrawText(VCadDrawTool DrawArea, double[] myP, double[] scale, double[] addVal, TextLayerStyle textLayerStyle, TextStyle textStyle)
        {
        }

        /// <summary>
        /// Collects the outline sides that lie on a boundary. The lower side (LDM, LD, RD, RDM) is
        /// included when BoundaryRD is set, and the upper side in reverse (RUM, RU, LU, LUM) when
        /// BoundaryLU is set. A mid point is included only if its polyline's first display flag is
        /// true and the point is not NULL. With both flags off the list is empty.
        /// </summary>
        public override Point2DList GetContiousLinePoints()
        {
            Point2DList result = new Point2DList();

            if (this.AbstractEntity.BoundaryRD)
            {
                if (this.Disp_LDM[0])
                {
                    Point2D _ldm = this.LDM;
                    if (!_ldm.NULL)
                    {
                        result.Add(this.LDM);
                    }
                }
                result.Add(this.LD);
                result.Add(this.RD);
                if (this.Disp_RDM[0])
                {
                    Point2D _rdm = this.RDM;
                    if (!_rdm.NULL)
                    {
                        result.Add(this.RDM);
                    }
                }
            }

            if (this.AbstractEntity.BoundaryLU)
            {
                if (this.Disp_RUM[0])
                {
                    Point2D _rum = this.RUM;
                    if (!_rum.NULL)
                    {
                        result.Add(this.RUM);
                    }
                }
                result.Add(this.RU);
                result.Add(this.LU);
                if (this.Disp_LUM[0])
                {
                    if (!this.LUM.NULL)
                    {
                        result.Add(this.LUM);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the axis-aligned box [minX, minY, maxX, maxY] over the four corners only; mid
        /// points and inserted edge points are not considered.
        /// </summary>
        public override double[] GetBoundary()
        {
            double[] DrawbleScreenRange = new double[4];
            DrawbleScreenRange[0] = Math.Min(Math.Min(this.LU.x, this.LD.x), Math.Min(this.RU.x, this.RD.x));
            DrawbleScreenRange[1] = Math.Min(Math.Min(this.LU.y, this.LD.y), Math.Min(this.RU.y, this.RD.y));
            DrawbleScreenRange[2] = Math.Max(Math.Max(this.LU.x, this.LD.x), Math.Max(this.RU.x, this.RD.x));
            DrawbleScreenRange[3] = Math.Max(Math.Max(this.LU.y, this.LD.y), Math.Max(this.RU.y, this.RD.y));

            return DrawbleScreenRange;
        }
        #endregion
    }
}
