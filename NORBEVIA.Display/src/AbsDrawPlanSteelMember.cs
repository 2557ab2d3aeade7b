using System;

using NORBEVIA.MathLib;
using DBMS.AppDB.DataClass;
using DBMS.AppDB.DataClass.Model;
using DBMS.AppDB.DataClass.Model.Enums;

namespace NORBEVIA.Display
{
    /// <summary>
    /// Steel beam or brace in a plan: the connection data of the member (end and inner connection
    /// types, pin and segment distances, connection shapes, stored per member in
    /// SteelMembDrawSetting) and the ends where the joints found a column or a girder. The
    /// subclass builds the shape object of its drawing type and hands it the outline.
    /// </summary>
    public abstract class AbsDrawPlanSteelMember : AbsDrawPlanHorizontalMember
    {
        protected int _drawingType;

        private SteelConnectTypeEnum _connectTypeEndL, _connectTypeEndR, _connectTypeInnL, _connectTypeInnR;
        private MembConnectShape _connectShapeL = MembConnectShape.NotDefined, _connectShapeR = MembConnectShape.NotDefined;
        private double _pinDistanceL, _pinDistanceR, _leftSegDistance, _rightSegDistance;
        private bool _existLeftColumn, _existRightColumn, _existLeftGirder, _existRightGirder;

        protected AbsDrawPlanSteelMember()
        {
            _materialType = "S";
        }

        protected AbsDrawPlanSteelMember(int membKey, HzEntity ent, int subDisplayMethod)
            : base(membKey, ent)
        {
            _materialType = "S";
            int drawingType = subDisplayMethod;
            SteelMembDrawSetting set = null;
            if (GetSteelMembDrawSetting(ref set) && set != null)
            {
                _connectTypeEndL = (SteelConnectTypeEnum)set.ConnectEndI;
                _connectTypeEndR = (SteelConnectTypeEnum)set.ConnectEndJ;
                _connectTypeInnL = (SteelConnectTypeEnum)set.ConnectInnI;
                _connectTypeInnR = (SteelConnectTypeEnum)set.ConnectInnJ;
                _leftSegDistance = set.SegDistI;
                _rightSegDistance = set.SegDistJ;
                _pinDistanceL = set.PinDistI;
                _pinDistanceR = set.PinDistJ;
                _connectShapeL = (MembConnectShape)set.ConnectShapeI;
                _connectShapeR = (MembConnectShape)set.ConnectShapeJ;
                if (set.DrawType == 1 || set.DrawType == 2) drawingType = (int)set.DrawType;
            }
            SetDrawingType(drawingType);
        }

        #region Properties
        public int DrawingType { get { return _drawingType; } }

        public SteelConnectTypeEnum ConnectTypeEndL { get { return _connectTypeEndL; } set { _connectTypeEndL = value; } }
        public SteelConnectTypeEnum ConnectTypeEndR { get { return _connectTypeEndR; } set { _connectTypeEndR = value; } }
        public SteelConnectTypeEnum ConnectTypeInnL { get { return _connectTypeInnL; } set { _connectTypeInnL = value; } }
        public SteelConnectTypeEnum ConnectTypeInnR { get { return _connectTypeInnR; } set { _connectTypeInnR = value; } }
        public MembConnectShape ConnectShapeL { get { return _connectShapeL; } set { _connectShapeL = value; } }
        public MembConnectShape ConnectShapeR { get { return _connectShapeR; } set { _connectShapeR = value; } }
        public double PinDistanceL { get { return _pinDistanceL; } }
        public double PinDistanceR { get { return _pinDistanceR; } }
        public double LeftSegDistance { get { return _leftSegDistance; } }
        public double RightSegDistance { get { return _rightSegDistance; } }

        /// <summary>Set by the column joints: a column stands at that end.</summary>
        public bool ExistLeftColumn { get { return _existLeftColumn; } }
        public bool ExistRightColumn { get { return _existRightColumn; } }
        /// <summary>Set by the steel joints: a girder meets that end.</summary>
        public bool ExistLeftGirder { get { return _existLeftGirder; } }
        public bool ExistRightGirder { get { return _existRightGirder; } }
        #endregion

        /// <summary>Builds the shape object of the given drawing type between the two node points.</summary>
        protected abstract void CreateShape(int type, Point2D ptI, Point2D ptJ);

        /// <summary>The section projected across the member, with the visibility of each width.</summary>
        protected abstract void GetSectionWidths(out double[] widths, out bool[] visibles);

        public override void SetDrawingType(int type)
        {
            _drawingType = type;
            Node nodeL = new Node();
            Node nodeR = new Node();
            DBManager.Instance.GetNode(_abstractEntity.NodeIDL, ref nodeL);
            DBManager.Instance.GetNode(_abstractEntity.NodeIDR, ref nodeR);
            CreateShape(type, new Point2D(nodeL.X, nodeL.Y), new Point2D(nodeR.X, nodeR.Y));
        }

        public override bool GetSteelMembDrawSetting(ref SteelMembDrawSetting set)
        {
            return DBManager.Instance.GetSteelMembDrawSetting(MemberKey, ref set);
        }

        /// <summary>
        /// Upper edge: the outermost section width on the upper side plus the eccentricity.
        /// </summary>
        public override double GetDistance_Up()
        {
            double[] widths;
            bool[] visibles;
            GetSectionWidths(out widths, out visibles);
            return widths[widths.Length - 1] + _abstractEntity.Ec;
        }

        public override double GetDistance_Dn()
        {
            double[] widths;
            bool[] visibles;
            GetSectionWidths(out widths, out visibles);
            return widths[0] + _abstractEntity.Ec;
        }

        public override void CalcInsideJointOneMember(Floor floor, int nodeKey)
        {
        }

        public override void CalcInsideJointOperateOneMember(ref AbsDrawPlanVerticalMember col, ref Point2D[] m1Pts, ref Point2D[] m2Pts,
            ref bool isAlreadyM2, ref int m1ColIndex, ref int m2ColIndex)
        {
        }

        protected void MarkColumn(int nodeKey, AbsDrawPlanVerticalMember col)
        {
            if (col == null) return;
            if (nodeKey == _abstractEntity.NodeIDL) _existLeftColumn = true;
            if (nodeKey == _abstractEntity.NodeIDR) _existRightColumn = true;
        }

        protected void MarkGirder(int nodeKey)
        {
            if (nodeKey == _abstractEntity.NodeIDL) _existLeftGirder = true;
            if (nodeKey == _abstractEntity.NodeIDR) _existRightGirder = true;
        }
    }
}
